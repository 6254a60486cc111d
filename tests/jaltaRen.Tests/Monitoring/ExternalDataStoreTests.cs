using System;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.ServerAgent.Alarms;
using Xunit;

namespace jaltaRen.Tests.Monitoring
{
    /// <summary>
    /// The monitoring agent's value store as its expiry pass runs: a nonzero value older than the
    /// AlarmTimeout setting (a day) is set back to 0.
    /// </summary>
    public class ExternalDataStoreTests
    {
        private static readonly Type cStore = typeof(ExternalDataStoreShim).Assembly.GetType("jaltaRen.Monitoring.ServerAgent.Alarms.ExternalDataStore");

        [Fact]
        public void ExpiryClearsTwoStaleAlarmsThatShareAClassifier()
        {
            var lIds = new[] { Guid.NewGuid(), Guid.NewGuid() };
            foreach (Guid lId in lIds)
                cStore.GetMethod("SetValue").Invoke(null, new object[] { lId, "host,disk", new Triple<double, string, DateTime>(1, string.Empty, DateTime.Now.AddDays(-2)) });

            cStore.GetMethod("ClearExpiredAlarms").Invoke(null, null);

            foreach (Guid lId in lIds)
                Assert.Equal(0d, ((Triple<double, string, DateTime>)cStore.GetMethod("GetValue").Invoke(null, new object[] { lId, "host,disk" })).Item1);
        }
    }
}
