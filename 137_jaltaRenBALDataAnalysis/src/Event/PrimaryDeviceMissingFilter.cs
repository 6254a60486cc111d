using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    /// <summary>
    /// Flags events whose primary device could not be resolved, or whose queued event is not on a
    /// queue.
    /// </summary>
    public class PrimaryDeviceMissingFilter : PostFilter
    {
        protected override bool DoInstanceFilter(ConvEvent cEvent)
        {
            // Filter out any system events and ACMReports
            // Although some of these could be useful filtering them out
            // makes life easier when analyzing anonymous calls.
            if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.SystemFailure || cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.SystemRunning)
                return false;

            if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.AcmReport)
                return false;

            if (cEvent.PrimaryDevice == null)
                return true;

            // A queued event on a device other than a queue is treated like a missing primary
            // device.
            if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Queued && !(cEvent.PrimaryDevice is Queue))
                return true;

            return false;
        }
    }
}
