using System;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// An employee without workload settings has no exclusions: voice is not excluded for them.
    /// </summary>
    public class WorkloadExclusionTests
    {
        [Fact]
        public void VoiceIsNotExcludedWithoutWorkloadSettings()
        {
            var employee = new StatisticsEmployee(Guid.NewGuid(), null, "1001", "Employee 1001", null);
            MethodInfo check = typeof(jaltaRen.Services.EnterpriseServer.Utility).GetMethod("ShouldVoiceBeExcluded", BindingFlags.Static | BindingFlags.NonPublic);

            bool excluded = (bool)check.Invoke(null, new object[] { employee, null });

            Assert.False(excluded);
        }
    }
}
