using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Configuration;
using jaltaRen.Monitoring.ServerAgent.Alarms;
using Xunit;

namespace jaltaRen.Tests.Monitoring
{
    /// <summary>
    /// An alarm rule of the monitoring agent taken through its evaluator and change manager as
    /// AlarmServer drives them: the config change to both, then each tick
    /// ProcessStatuses(GetStatuses()), with the value a check wrote to the external data store.
    /// </summary>
    public class AlarmEvaluatorTests
    {
        private static object Create(string aName) =>
            Activator.CreateInstance(typeof(ExternalDataStoreShim).Assembly.GetType("jaltaRen.Monitoring.ServerAgent.Alarms." + aName), true);

        private static object Call(object aTarget, string aMethod, params object[] aArgs) =>
            aTarget.GetType().GetMethod(aMethod).Invoke(aTarget, aArgs);

        [Fact]
        public void ExternalAlarmRaisesOnceAndClearsWhenTheCheckStopsAlerting()
        {
            var lId = Guid.NewGuid();
            var lAlarm = new AlarmConfiguration(lId, "SMA0001 test alarm", string.Empty, ClassifierType.External,
                new[] { new Threshold<double>(TimeSpan.Zero, 1, AlarmSeverity.Major, true, true, true) }, true, DateTimeOffset.MinValue, false, null);
            object lEvaluator = Create("AlarmEvaluator"), lChanges = Create("AlarmChangeManager");
            Call(lEvaluator, "ChangeAlarms", new[] { lAlarm }, null);
            Call(lChanges, "ChangeAlarms", new[] { lAlarm }, null);
            Func<List<AlarmStatus>> lTick = () => (List<AlarmStatus>)Call(lChanges, "ProcessStatuses", Call(lEvaluator, "GetStatuses"));

            new ExternalDataStoreShim().SetValue(lId, "host,IIS Error", true);
            var lRaised = Assert.Single(lTick());
            Assert.Equal(AlarmSeverity.Major, lRaised.Severity);
            Assert.Equal("host,IIS Error", lRaised.Classifier);
            Assert.Empty(lTick());

            new ExternalDataStoreShim().SetValue(lId, "host,IIS Error", false);
            Assert.Equal(AlarmSeverity.Normal, Assert.Single(lTick()).Severity);
            Assert.Equal(AlarmSeverity.Normal, ((List<AlarmStatus>)Call(lChanges, "GetCurrentStatuses")).Single().Severity);
        }
    }
}
