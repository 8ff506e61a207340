/*
 * Runs stub servers under mono for integration tests: one API stub shared across the whole run
 * through an xUnit collection fixture, and a SQL Server stub per test seeded from a JSON file.
 * Tests read that file back afterwards to see what the service saved. Parallel test runs are
 * switched off, so the fixed ports and shared data files are never used by two tests at once.
 * Helpers read today's XML service log and poll a condition until a deadline.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyveBex.Tests
{
    /// <summary>
    /// Test classes in this collection share one ApiStandIn, built before the first of them runs
    /// and disposed after the last.
    /// </summary>
    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<ApiStandIn> { }

    // The property-management API stand-in, for the whole run, with the tests' api-data.json
    public class ApiStandIn : IDisposable
    {
        public const int Port = 15081;
        /// <summary>
        /// Started in the field initializer, so building the fixture blocks until the stub reports
        /// it is listening.
        /// </summary>
        readonly Process process = StandIns.Start("ZalraViaApiStub.exe", "api-data.json", Port);

        public void Dispose() => StandIns.Stop(process);
    }

    // Each test's SQL Server stand-in, seeded with its properties
    public abstract class StandIns : IDisposable
    {
        protected static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        readonly string melrenoFile = Path.Combine(Folder, "melreno-test.json");
        Process melreno;

        protected static JObject Property(string id, DateTime start, DateTime end, string password = "secret") => new JObject
        {
            ["UserId"] = "user" + id,
            ["Password"] = password,
            ["PropertyId"] = id,
            ["BaseUrl"] = "http://127.0.0.1:" + ApiStandIn.Port,
            ["ChainPropertyId"] = "50",
            ["Startdate"] = start,
            ["EndDate"] = end,
        };

        // The port of the Test connection string's Data Source
        protected static readonly int MelrenoPort = int.Parse(new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Test"].ConnectionString).DataSource.Split(',')[1]);

        protected void StartMelreno(params JObject[] properties)
        {
            // Rewritten at each start, so the stub sees only this test's properties, under a
            // property_details array.
            File.WriteAllText(melrenoFile, new JObject { ["property_details"] = new JArray(properties) }.ToString());
            melreno = Start("SqlServerStub.exe", melrenoFile, MelrenoPort);
        }

        /// <summary>
        /// Parsed again on every access, so it shows whatever the stub has written to the file
        /// since it started.
        /// </summary>
        protected JObject Melreno => JObject.Parse(File.ReadAllText(melrenoFile));

        /// <summary>
        /// Single throws if no window or more than one window has this id.
        /// </summary>
        protected JObject Window(string propertyId) => Melreno["property_details"].Cast<JObject>().Single(p => (string)p["PropertyId"] == propertyId);

        // The lists of the property's rows in a melreno table, in the order they were saved
        protected IEnumerable<string> Lists(string table, string propertyId) =>
            (Melreno[table] ?? new JArray()).Where(row => (string)row["PropertyId"] == propertyId).Select(row => (string)row["List"]).Distinct();

        // Today's service log, Logs/ServiceLog_<date>.xml beside the service's assemblies
        public static string LogPath(string folder = null) =>
            Path.Combine(folder ?? Folder, "Logs", "ServiceLog_" + DateTime.Now.Date.ToShortDateString().Replace('/', '_') + ".xml");

        public static List<XElement> LogEntries(string folder = null) =>
            File.Exists(LogPath(folder)) ? XDocument.Load(LogPath(folder)).Root.Elements("AccessLog").ToList() : new List<XElement>();

        public static void WaitUntil(Func<bool> condition)
        {
            // The condition is tried about every 100 ms, and any exception counts as not yet met.
            for (var deadline = DateTime.Now.AddSeconds(90); DateTime.Now < deadline; Thread.Sleep(100))
                try
                {
                    if (condition())
                        return;
                }
                catch (Exception) { } // a log or data file caught while it is being written
            throw new TimeoutException("condition not met in 90 seconds");
        }

        // mono <stub>.exe <data file> <port>, back once it says it listens
        public static Process Start(string exe, string dataFile, int port)
        {
            var process = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Folder, exe)}\" \"{Path.Combine(Folder, dataFile)}\" {port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // ReadLine blocks until the stub's first line; if the stub exits first, the null line
            // fails the assertion.
            Assert.Contains("listening", process.StandardOutput.ReadLine());
            return process;
        }

        public static void Stop(Process process)
        {
            // Waiting for the exit means the process has ended before another stub starts on the
            // same port.
            process.Kill();
            process.WaitForExit();
        }

        public void Dispose()
        {
            // Null when the test never called StartMelreno.
            if (melreno != null)
                Stop(melreno);
        }
    }
}
