/*
 * Pre filter that decides from event type, device state and cause which conversation events go on:
 * false passes the event and true drops it. A listed set of types always passes. Three types pass
 * only in certain states or with certain causes, and any type not named in the switch is dropped.
 */
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public class RequiredEventTypesFilter : PreFilter
    {
        protected override bool DoInstanceFilter(ConversationEvent cEvent)
        {
            // Default true means any EventType value not named below is dropped.
            bool retVal = true;
            switch (cEvent.EventType)
            {
                case EventType.All:
                case EventType.Call:
                case EventType.Flow:
                case EventType.HighLevelEvent:
                case EventType.LowLevelEvent:
                case EventType.Media:
                case EventType.WM:
                case EventType.InfoRequest:
                case EventType.InfoResponse:
                case EventType.LocalEvent:
                case EventType.LogEvent:
                case EventType.CallControl:
                case EventType.MediaStream:
                case EventType.Session:
                case EventType.SessionList:
                case EventType.VoiceConference:
                case EventType.State:
                case EventType.MonitoredDevice:
                case EventType.Configuration:
                case EventType.CallControlResponse:
                case EventType.Exception:
                case EventType.AgentState:
                case EventType.QueueState:
                case EventType.Ringing:
                case EventType.Login:
                case EventType.DNDChange:
                case EventType.ProfileChange:
                case EventType.AddBuddy:
                case EventType.Password:
                case EventType.BuddyListState:
                case EventType.ModifyBuddy:
                case EventType.ChatRoom:
                case EventType.ChatUser:
                case EventType.Conference:
                case EventType.Consult:
                case EventType.CTIAccess:
                case EventType.Federation:
                case EventType.FederationAccess:
                case EventType.FileTransfer:
                case EventType.AuthMode:
                case EventType.FeaturedToggle:
                case EventType.Image:
                case EventType.IM:
                    {
                        retVal = false;
                        break;
                    }

                // Failed call-control responses pass only in the General or Not_Established state;
                // every other state is dropped.
                case EventType.CallControlFailedResponse:
                    {
                        if ((cEvent.DeviceState == DeviceState.General)
                            || (cEvent.DeviceState == DeviceState.Not_Established))
                        {
                            retVal = false;
                        }
                        else
                        {
                            retVal = true;
                        }
                        break;
                    }
                // Connection events pass only when Bypassed, General or Deferred, so a Routing
                // connection, for example, is dropped here.
                case EventType.Connection:
                    {
                        if ((cEvent.DeviceState == DeviceState.Bypassed) || (cEvent.DeviceState == DeviceState.General) || (cEvent.DeviceState == DeviceState.Deferred))
                        {
                            retVal = false;
                        }
                        else
                        {
                            retVal = true;
                        }

                        break;
                    }
                // CTI control events are dropped when the cause is TwoBGood and pass with every
                // other cause.
                case EventType.CTIControl:
                    {
                        if(cEvent.Cause == EventCause.TwoBGood)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }

                        break;
                    }
            }
            return retVal;
        }
    }
}
