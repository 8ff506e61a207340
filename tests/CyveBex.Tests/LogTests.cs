/*
 * Checks the log writer against the day's files it creates. It covers info entries with and
 * without exceptions, one exception written through two methods to both the service log and the
 * error log, a lone info entry carrying the machine's address, and a text log line that holds
 * braces.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace CyveBex.Tests
{
    [Collection("stand-ins")]
    public class LogTests
    {
        [Fact]
        public void The_log_creates_the_days_files_then_appends_each_entry_and_exception_under_its_columns()
        {
            // The error log path comes from the service log path by swapping its prefix, so both
            // of the day's files are deleted first and everything read later was written by these
            // calls.
            var errorLogPath = StandIns.LogPath().Replace("ServiceLog_", "ErrorLog_");
            foreach (var path in new[] { StandIns.LogPath(), errorLogPath })
                if (File.Exists(path))
                    File.Delete(path);
            var log = new clsCommon();

            // The aggregate's two inner messages are expected joined by " | ", as the first
            // expected row shows.
            log.WriteLogInfoDetails("created", "user1001", "1001", new AggregateException(new TimeoutException("slow"), new InvalidOperationException("lost")));
            // A null user, property and exception are each expected to appear as "None" in their
            // columns.
            log.WriteLogInfoDetails("appended", null, null, null);
            log.WriteLogInfoDetails("appended with error", null, null, new InvalidOperationException("boom"));
            // an exception after the day's first entries, in the service log and in the error log
            Exception thrown;
            // Throwing and catching gives the exception a StackTrace and TargetSite, which a
            // merely constructed exception leaves null, so the comparison below has real values to
            // match.
            try { throw new ArgumentException("bad"); }
            catch (ArgumentException ex) { thrown = ex; }
            log.WriteLogInfo("failed", null, null, null, thrown);
            log.WriteError(thrown);

            // Each entry is flattened to its field values, minus DateTime, joined by "/". The
            // comparison therefore also checks the order of the columns.
            var entries = StandIns.LogEntries().Select(e => string.Join("/", e.Elements().Where(f => f.Name != "DateTime").Select(f => f.Value))).ToArray();
            Assert.Equal(new[]
            {
                "created/user1001/1001/System.AggregateException/slow | lost",
                "appended/None/None/None/None",
                "appended with error/None/None/System.InvalidOperationException/boom",
            }, entries);
            foreach (var path in new[] { StandIns.LogPath(), errorLogPath })
            {
                var error = XDocument.Load(path).Root.Element("ErrorLog");
                Assert.Equal(new[] { "System.ArgumentException", "bad", thrown.TargetSite.ToString(), thrown.StackTrace },
                    new[] { "ExceptionType", "ExceptionMessage", "TargetSite", "StackTrace" }.Select(column => (string)error.Element(column)));
            }

            // an info entry of WriteLogInfo holds the machine's address; its entry is no row that the others can read, so the file goes
            log.WriteLogInfo("info", "user1001", null, "1001", null);
            var address = (string)XDocument.Load(StandIns.LogPath()).Root.Element("IPAddress");
            File.Delete(StandIns.LogPath());
            Assert.True(IPAddress.TryParse(address, out _));

            // the text log keeps a text with braces as it is
            var textLog = ConfigurationManager.AppSettings["LogFile"];
            File.Delete(textLog);
            // "{0}" goes in with no arguments, and the test expects it kept as literal text rather
            // than treated as a format item.
            log.fWriteToLog("{0} synced ", EventLogEntryType.Information);
            Assert.StartsWith("{0} synced ", File.ReadAllText(textLog));
        }
    }
}
