using System;
using Xunit;
using CallManager = jaltaRen.CallRecording.BrariTo.CallManager;

namespace jaltaRen.Tests.CallRecording
{
    public class CallManagerTests
    {
        // A call that starts on an extension before the stop of the previous call there has been
        // processed is the call in progress; the two matches no longer throw.
        [Fact]
        public void NewCallOnAnExtensionBeforeTheOldOneStopsIsTheCallInProgress()
        {
            using (var manager = new CallManager())
            {
                manager.AddCall(DateTime.Now, 11, "Ext 2001");
                manager.AddCall(DateTime.Now, 12, "Ext 2001");

                Assert.Equal(12u, manager.GetCallInProgress("2001"));
            }
        }
    }
}
