using System;
using jaltaRen.CallControl.Events;
using Xunit;
using ClientArgs = jaltaRen.Client.CallControl;
using Toolkit = jaltaRen.CallControl.Toolkit;

namespace jaltaRen.Tests.CallControl
{
    // The CallControl Toolkit (078) hands a monitored device's call events to its programs by
    // wrapping the call control client's (140) event args, which wrap the MiTAI event (006).
    public class ToolkitEventTests
    {
        [Fact]
        public void CallClearedEventReachesTheToolkitWithCauseLineAndCallData()
        {
            var time = new DateTime(2026, 12, 13, 9, 30, 0);
            var cleared = new CallClearedEvent { EventCause = CallClearedCause.ClearInvoked, IsWorkTimerActive = true };
            cleared.DN = "2000";
            cleared.EventTime = time;

            var e = new Toolkit.CallClearedEventArgs(new ClientArgs.CallClearedEventArgs("1", cleared));

            Assert.Equal(CallClearedCause.ClearInvoked, e.EventCause);
            Assert.Equal("1", e.Line);
            Assert.True(e.IsWorkTimerActive);
            Assert.Equal("2000", e.DeviceNumber);
            Assert.Equal(time, e.EventTime);
        }

        [Fact]
        public void DeviceDroppedWithoutADroppedDeviceStillReadsAsAnEmptyDevice()
        {
            var dropped = new DeviceDroppedEvent { DroppedDevice = null };

            var e = new Toolkit.DeviceDroppedEventArgs(new ClientArgs.DeviceDroppedEventArgs("2", dropped));

            Assert.NotNull(e.DroppedDevice);
            Assert.Null(e.DroppedDevice.DeviceNumber);
            Assert.Equal("2", e.Line);
        }
    }
}
