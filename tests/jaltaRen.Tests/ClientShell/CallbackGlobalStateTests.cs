using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.WinForms.Monitors;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The callback monitor's state (268 CallbackGlobalState) tells its status bar which count changed:
    // a new total names the total, and only the total's own event fires.
    public class CallbackGlobalStateTests
    {
        [Fact]
        public void SettingTheTotalReportsTheTotalOnly()
        {
            var state = (CallbackGlobalState)FormatterServices.GetUninitializedObject(typeof(CallbackGlobalState));
            var names = new List<string>();
            int totals = 0, rejected = 0;
            state.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            state.TotalCallbackPropertyChange += (s, e) => totals++;
            state.RejectedCallbackCountPropertyChange += (s, e) => rejected++;

            state.TotalCallbackRequestCount = 7;

            Assert.Equal(new[] { "TotalCallbackRequestCount" }, names);
            Assert.Equal(1, totals);
            Assert.Equal(0, rejected);
        }
    }
}
