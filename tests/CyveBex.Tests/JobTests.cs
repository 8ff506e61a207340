using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace CyveBex.Tests
{
    [Collection("stand-ins")]
    public class JobTests : StandIns
    {
        // The window of the tests' api-data.json: its records dated 2026-12-01 fall inside it
        static readonly DateTime WindowStart = new DateTime(2026, 12, 1), WindowEnd = new DateTime(2026, 12, 2);

        [Fact]
        public void Upload_saves_every_known_module_of_each_property_and_moves_its_window_on()
        {
            // 1002's password holds a quote and a backslash
            StartMelreno(Property("1001", WindowStart, WindowEnd), Property("1002", WindowStart, WindowEnd, password: "se\"cr\\et"));

            new clsPowerBIService().Upload();

            // Module is AP|AR|XX|GL|BN|INV: the unknown XX is skipped
            foreach (var id in new[] { "1001", "1002" })
            {
                Assert.Equal(new[] { "APMaster", "APTransaction", "ARMaster", "GLMaster", "BankMaster" }, Lists("accounts_bi", id));
                Assert.Equal(new[] { "Item" }, Lists("inv_bi", id));
                // The window moves on by one day: Startdate takes the old EndDate, 2026-12-02, and
                // EndDate becomes 2026-12-03.
                Assert.Equal(WindowEnd, (DateTime)Window(id)["Startdate"]);
                Assert.Equal(WindowEnd.AddDays(1), (DateTime)Window(id)["EndDate"]);
            }
            // only the records dated within the window were fetched
            Assert.Equal(new[] { "in", "in" }, Melreno["accounts_bi"].Where(row => (string)row["List"] == "APTransaction").Select(row => (string)row["Row"]["DocumentNo"]));
            // text is saved as the API gave it, and each call's connection is closed
            Assert.Equal("Chef's rice", (string)Melreno["inv_bi"].First(row => (string)row["PropertyId"] == "1001")["Row"]["ItemDesc"]);
            Assert.DoesNotContain(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(), c => c.State == TcpState.Established && c.RemoteEndPoint.Port == MelrenoPort);
        }

        [Fact]
        public void Upload_keeps_the_window_of_a_property_whose_save_answers_N_and_goes_on_to_the_next()
        {
            // 1003 is a user of the API that holds no data for it
            StartMelreno(Property("1003", WindowStart, WindowEnd), Property("1001", WindowStart, WindowEnd));
            // The log file keeps entries from earlier tests, so only entries written after this
            // count are looked at.
            int logged = LogEntries().Count;

            new clsPowerBIService().Upload();

            Assert.Single(LogEntries().Skip(logged), e => e.Element("Info").Value == "Service Executes before ds:" && e.Element("propertyID").Value == "1003");
            Assert.Empty(Lists("accounts_bi", "1003").Concat(Lists("inv_bi", "1003")));
            Assert.Equal(WindowStart, (DateTime)Window("1003")["Startdate"]);
            Assert.Equal(WindowEnd, (DateTime)Window("1003")["EndDate"]);
            Assert.Equal(new[] { "Item" }, Lists("inv_bi", "1001"));
            Assert.Equal(WindowEnd, (DateTime)Window("1001")["Startdate"]);
        }

        [Fact]
        public void Upload_logs_a_wrong_password_as_a_service_exception_and_moves_no_window()
        {
            // the retry after three minutes is left out of the test run
            typeof(clsPowerBIService).GetField("cnt", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
            StartMelreno(Property("1001", WindowStart, WindowEnd, password: "wrong"));
            int logged = LogEntries().Count;

            new clsPowerBIService().Upload();

            Assert.Contains(LogEntries().Skip(logged), e => e.Element("Info").Value == "Service Exception:" && e.Element("ErrorType").Value != "None");
            Assert.Empty(Lists("accounts_bi", "1001"));
            Assert.Equal(WindowEnd, (DateTime)Window("1001")["EndDate"]);

            // a later run that fails is retried too: it waits the three minutes
            int exceptions = LogEntries().Count(e => e.Element("Info").Value == "Service Exception:");
            var later = new Thread(new clsPowerBIService().Upload);
            later.Start();
            WaitUntil(() => LogEntries().Count(e => e.Element("Info").Value == "Service Exception:") > exceptions);
            // Still running after two seconds means the thread is in the three-minute wait before
            // the retry.
            Assert.False(later.Join(2000));
            // Ends the waiting run so that it does not go on into later tests.
            later.Abort();
        }

        [Fact]
        public void A_last_sync_more_than_a_day_behind_brings_a_catch_up_run_in_daily_mode()
        {
            // DAILY at 00:00, so the daily run is tomorrow; a catch-up waits IntervalMinutes 0
            StartMelreno(Property("1001", DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-2)));
            var service = new clsPowerBIService();

            service.ScheduleService();
            var first = service.Schedular;
            // Schedular is replaced only once the next run has been scheduled, which happens after
            // the run ends.
            WaitUntil(() => service.Schedular != first); // the run is over and the next one scheduled
            service.Schedular.Dispose();

            Assert.Equal(DateTime.Today.AddDays(-1), (DateTime)Window("1001")["EndDate"]);
        }

        [Fact]
        public void Mono_service_starts_the_service_whose_interval_run_syncs_and_SIGTERM_stops_it()
        {
            // synced up to today: no catch-up, and in DAILY mode no run before tomorrow
            StartMelreno(Property("1001", DateTime.Today.AddDays(-1), DateTime.Today));
            var folder = Path.Combine(Folder, "service");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // A separate folder gives the service its own config and its own log, apart from those
            // of the test run.
            foreach (var file in Directory.GetFiles(Folder, "*.dll").Append(Path.Combine(Folder, "CyveBex.exe")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // the tests' settings in INTERVAL mode, every minute
            var config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            config.Descendants("add").Single(setting => (string)setting.Attribute("key") == "Mode").SetAttributeValue("value", "INTERVAL");
            config.Descendants("add").Single(setting => (string)setting.Attribute("key") == "IntervalMinutes").SetAttributeValue("value", "1");
            config.Save(Path.Combine(folder, "CyveBex.exe.config"));

            // --no-daemon keeps mono-service in the foreground, so service.Id is the process that
            // the SIGTERM reaches.
            var service = Process.Start(new ProcessStartInfo("mono-service", $"--no-daemon -d:{folder} -l:{Path.Combine(folder, "CyveBex.lock")} CyveBex.exe") { UseShellExecute = false });
            // scheduled at the start and again after the run, a minute later
            WaitUntil(() => LogEntries(folder).Count(e => e.Element("Info").Value == "ScheduleService_ag") == 2 && LogEntries(folder).Last().Element("Info").Value == "GetLastSyncDate");
            Assert.Equal(DateTime.Today, (DateTime)Window("1001")["Startdate"]);
            Assert.Equal(new[] { "Item" }, Lists("inv_bi", "1001"));
            Thread.Sleep(1000); // for the timer to be set after that last entry
            Process.Start("kill", "-TERM " + service.Id).WaitForExit();

            // Fails if the service has not exited within 30 seconds of SIGTERM.
            Assert.True(service.WaitForExit(30000));
            Assert.Equal("Service stopped", LogEntries(folder).Last().Element("Info").Value);
        }
    }
}
