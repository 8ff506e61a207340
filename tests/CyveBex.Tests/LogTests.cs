using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CyveBex.Tests
{
    [Collection("stand-ins")]
    public class LogTests
    {
        [Fact]
        public void WriteLogInfoDetails_creates_the_days_log_then_appends_each_entry_with_its_exception()
        {
            if (File.Exists(StandIns.LogPath()))
                File.Delete(StandIns.LogPath());
            var log = new clsCommon();

            log.WriteLogInfoDetails("created", "user1001", "1001", new AggregateException(new TimeoutException("slow"), new InvalidOperationException("lost")));
            log.WriteLogInfoDetails("appended", null, null, null);
            log.WriteLogInfoDetails("appended with error", null, null, new InvalidOperationException("boom"));

            var entries = StandIns.LogEntries().Select(e => string.Join("/", e.Elements().Where(f => f.Name != "DateTime").Select(f => f.Value))).ToArray();
            Assert.Equal(new[]
            {
                "created/user1001/1001/System.AggregateException/slow | lost",
                "appended/None/None/None/None",
                "appended with error/None/None/System.InvalidOperationException/boom",
            }, entries);
        }
    }
}
