/*
 * Post filter that returns true, dropping the event, for events with no known device, while
 * letting a listed set of event kinds through whatever devices they have.
 */
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public class DeviceMissingFilter : PostFilter
    {
        /// <summary>
        /// The listed types and routing connections always pass with false. Any other event with at
        /// least one device is dropped only if it is call control whose primary device is not a
        /// Queue. An event with no device is dropped. For example, a non-routing connection event
        /// with a device passes, and the same event with no device is dropped.
        /// </summary>
        protected override bool DoInstanceFilter(ConvEvent cEvent)
        {
            //if we do not know what the device is and it's not a connectionEvent or callEvent then don't process.
            switch (cEvent.EventType)
            {
                case EventType.Call:
                case EventType.WM:
                case EventType.VoiceConference:
                case EventType.AddBuddy:
                case EventType.BuddyListState:
                case EventType.ModifyBuddy:
                case EventType.Conference:
                case EventType.Consult:
                case EventType.CTIAccess:
                case EventType.Federation:
                case EventType.FederationAccess:
                case EventType.FileTransfer:
                case EventType.Image:
                case EventType.IM:
                    {
                        return false;
                    }
                case EventType.Connection:
                    {
                        if(cEvent.DeviceState == DeviceState.Routing)
                        {
                            return false;
                        }

                        break;
                    }
            }

            if (cEvent.HasAtleastOneDevice)
            {
                return cEvent.EventType == EventType.CallControl && (cEvent.PrimaryDevice is Queue) == false;
            }

            return true;
        }
    }
}
