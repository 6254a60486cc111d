using System;
using System.Collections.Generic;
using System.Reflection;
using jaltaRen.WinForms.Monitors.CCSMonitors;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The adherence grid reads an employee's time from the last clock tick of the employee's node.
    public class AdherenceGridMonitorStateTests
    {
        [Fact]
        public void AnEmployeeWhoseNodeHasNotTickedHasNoTimeYet()
        {
            var state = new AdherenceGridMonitorState(Guid.NewGuid());
            var employee = Guid.NewGuid();
            var nodes = (IDictionary<Guid, int>)typeof(AdherenceGridMonitorState)
                .GetField("m_nodeByEmployee", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(state);
            nodes[employee] = 3;

            var time = typeof(AdherenceGridMonitorState).GetMethod("GetCurrentTime", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(state, new object[] { employee });

            Assert.Equal(DateTime.MinValue, time);
        }
    }
}
