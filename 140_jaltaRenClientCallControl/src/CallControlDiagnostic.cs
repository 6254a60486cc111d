/*
 * Formats call control events into multi-line text for tracing, with one static logEvent overload
 * for each event argument type. Each overload picks a line, an event name, a state, a cause and a
 * call ID, turns any extra fields into key/value pairs, and passes them through logEventData to
 * logData. logData always returns the formatted text but writes it to the log only when
 * LoggingEnabled is set. CallControlClient sets that flag from configuration. Device and
 * conference member details are flattened into pipe-separated name|value strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Client.CallControl
{
    /// <summary>
    /// diagnostic helpers for formatting and logging call control events
    /// </summary>
    public class CallControlDiagnostic
    {
        #region define 
        /// <summary>
        /// Shared call ID of -1, used for events that are not tied to a call, such as feature,
        /// agent and extension-in-use events.
        /// </summary>
        static CallID s_callIDNotSpecified = new CallID(-1);
        private static bool s_loggingEnabled = false;
        /// <summary>
        /// Only code in this assembly can change the flag; CallControlClient sets it from the
        /// configuration's LoggingEnabled value.
        /// </summary>
        public static bool LoggingEnabled
        {
            get { return s_loggingEnabled; }
            internal set { s_loggingEnabled = value; }
        }
        #endregion

        #region logging
        /// <summary>
        /// helper method for trace/logging of call cleared event
        /// </summary>
        /// <param name="eventData">Call cleared event</param>
        /// <returns>string representation of event</returns>
        public static string logEvent(CallClearedEventArgs eventData)
        {
            KeyValuePair<string, string> kvCleared = new KeyValuePair<string, string>("WorkTimerActive", eventData.IsWorkTimerActive.ToString());
            return logEventData(eventData.Line, eventData.CallEventData, "CallCleared",
                eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvCleared);
        }
        /// <summary>
        /// Builds the pairs array directly and calls logData, not logEventData, because the
        /// variable-length member list is already an array.
        /// </summary>
        public static string logEvent(CallConferencedEventArgs eventData)
        {
            // Two fixed header pairs followed by one pair per member: with MembersCount 3 the
            // array has 5 slots, and Member0..Member2 fill slots 2..4.
            KeyValuePair<string, string> [] members=new KeyValuePair<string,string>[eventData.MembersCount+2];
            members[0] = new KeyValuePair<string, string>("MemberCount", eventData.MembersCount.ToString());
            members[1] = new KeyValuePair<string, string>("MemberDataLost", eventData.MemberDataLost.ToString());
            // Members must hold at least MembersCount entries or the indexing below throws; a null
            // entry is written as "null".
            for (int i = 0; i < eventData.MembersCount; i++)
            {
                members[i + 2] = new KeyValuePair<string, string>(string.Format("Member{0}",i), logConferenceMemberInfo(eventData.Members[i]));
            }
            return logData(eventData.Line, eventData.CallEventData, "CallConferenced", eventData.EventState.ToString(), 
                eventData.Cause.ToString(), eventData.CallID, members);
        }
        /// <summary>
        /// Produces one line such as
        /// "DeviceName|x|DeviceType|y|DN|z|RemDeviceExt|..|RemDeviceName|..|RemNetExt|..", or
        /// "null" for a missing member.
        /// </summary>
        private static string logConferenceMemberInfo(ConferenceMember member)
        {
            if (member != null)
            {
                StringBuilder sbMember = new StringBuilder();
                sbMember.AppendFormat("DeviceName|{0}", member.DeviceName);
                sbMember.AppendFormat("|DeviceType|{0}", member.DeviceType);
                sbMember.AppendFormat("|DN|{0}", member.DN);
                sbMember.AppendFormat("|RemDeviceExt|{0}", member.RemoteDeviceExtension);
                sbMember.AppendFormat("|RemDeviceName|{0}", member.RemoteDeviceName);
                sbMember.AppendFormat("|RemNetExt|{0}", member.RemoteNetworkExtension);
                return sbMember.ToString();
            }
            return "null";
        }
        public static string logEvent(CallDivertedEventArgs eventData)
        {
            KeyValuePair<string, string> kvDiverted = new KeyValuePair<string, string>("NewDestination", logBaseDeviceInfo(eventData.NewDestination));
            return logEventData(eventData.Line, eventData.CallEventData, "CallDiverted", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvDiverted);
        }
        /// <summary>
        /// Writes the fields shared by all devices and then, for ANI and External domains only, the
        /// trunk fields of the matching subclass; any other domain gets just the shared fields.
        /// </summary>
        private static string logBaseDeviceInfo(BaseDevice device)
        {
            if (device != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("DeviceDomain|{0}", device.DeviceDomain);
                sb.AppendFormat("|DialedDigits|{0}", device.DialedDigits);
                sb.AppendFormat("|DN|{0}", device.Dn);
                sb.AppendFormat("|Name|{0}", device.Name);
                // The domain must match the runtime type, because the as-cast yields null for any
                // other subclass and the trunk field reads would then throw.
                switch (device.DeviceDomain)
                {
                    case DeviceDomain.ANI:
                        {
                            ANIDevice ani = device as ANIDevice;
                            sb.AppendFormat("|TrunkName|{0}", ani.TrunkName);
                            sb.AppendFormat("|TrunkNumber|{0}", ani.TrunkNumber);
                            sb.AppendFormat("|IsDNComplete|{0}", ani.IsDNComplete);
                            break;
                        }
                    case DeviceDomain.External:
                        {

                            ExternalDevice ed = device as ExternalDevice;
                            sb.AppendFormat("|TrunkName|{0}", ed.TrunkName);
                            sb.AppendFormat("|TrunkNumber|{0}", ed.TrunkNumber);
                            sb.AppendFormat("|CallLineCat|{0}", ed.CallingLineCategory);
                            break;
                        }
                }
                return sb.ToString();
            }
            return "null";


        }
        /// <summary>
        /// Logs the dialed digits together with the original destination and the ringing party,
        /// each flattened by logBaseDeviceInfo.
        /// </summary>
        public static string logEvent(CallDeliveredEventArgs eventData)
        {
            #region define
            KeyValuePair<string, string> kvDeliver = new KeyValuePair<string, string>("DialedDigits", eventData.DialedDigits);
            KeyValuePair<string, string> kvOriginal = new KeyValuePair<string, string>("OriginalDestination", logBaseDeviceInfo(eventData.OriginalDestination));
            KeyValuePair<string, string> kvRinging = new KeyValuePair<string, string>("RingingParty", logBaseDeviceInfo(eventData.RingingParty));
            return logEventData(eventData.Line, eventData.CallEventData, "CallDelivered",
                eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvDeliver, kvOriginal, kvRinging);
            #endregion
        }

        public static string logEvent(CallEstablishedEventArgs eventData)
        {
            KeyValuePair<string, string> kvEstablished = new KeyValuePair<string, string>("ConnectedDevice", logBaseDeviceInfo(eventData.ConnectedDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "CallEstablished", eventData.EventState.ToString(),
                eventData.Cause.ToString(), eventData.CallID, kvEstablished);
        }
        public static string logEvent(CallFailedEventArgs eventData)
        {
            KeyValuePair<string, string> kvCalledDevice = new KeyValuePair<string, string>("CalledDevice", logBaseDeviceInfo(eventData.CalledDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "CallFailed", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvCalledDevice);
        }
        public static string logEvent(CallHeldEventArgs eventData)
        {
            return logEventData(eventData.Line, eventData.CallEventData, "CallHeld", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID);
        }
        public static string logEvent(CallOriginatedEventArgs eventData)
        {
            return logEventData(eventData.Line, eventData.CallEventData, "CallOriginated", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID);
        }
        public static string logEvent(CallQueuedEventArgs eventData)
        {
            KeyValuePair<string, string> kvWaiting = new KeyValuePair<string, string>("WaitingDevice", logBaseDeviceInfo(eventData.WaitingDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "CallQueued", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvWaiting);
        }
        public static string logEvent(CallReceivedEventArgs eventData)
        {
            #region define
            KeyValuePair<string, string> kvACD = new KeyValuePair<string, string>("ACDGroup", logBaseDeviceInfo(eventData.ACDAgentGroup));
            KeyValuePair<string, string> kvCallingDevice = new KeyValuePair<string, string>("CallingDevice", logBaseDeviceInfo(eventData.CallingDevice));
            KeyValuePair<string, string> kvDialedDigits = new KeyValuePair<string, string>("DialedDigits", eventData.DialedDigits);
            KeyValuePair<string, string> kvOriginalDest = new KeyValuePair<string, string>("OriginalDest", logBaseDeviceInfo(eventData.OriginalDest));
            return logEventData(eventData.Line, eventData.CallEventData, "CallReceived", eventData.EventState.ToString(),
                eventData.Cause.ToString(), eventData.CallID, kvACD, kvCallingDevice, kvDialedDigits, kvOriginalDest);
            #endregion
        }
        /// <summary>
        /// The agent group is labelled "ACDGroup" in the output, the same key used for
        /// CallReceived.
        /// </summary>
        public static string logEvent(CallRetreivedEventArgs eventData)
        {
            #region define
            KeyValuePair<string, string> kvPhysical = new KeyValuePair<string, string>("ACDGroup", logBaseDeviceInfo(eventData.AgentGroup));
            KeyValuePair<string, string> kvTenant = new KeyValuePair<string, string>("ConnectedDevice", logBaseDeviceInfo(eventData.ConnectedDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "CallRetreived",
                eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvPhysical, kvTenant);
            #endregion
        }
        /// <summary>
        /// The cause slot holds the fixed text "TransferInvoked" instead of a value read from the
        /// event.
        /// </summary>
        public static string logEvent(CallTransferredEventArgs eventData)
        {
            KeyValuePair<string, string> kvCallTransferred = new KeyValuePair<string, string>("WorkTimerActive", eventData.IsWorkTimerActive.ToString());
            return logEventData(eventData.Line, eventData.CallEventData, "CallTransferred",
                 eventData.EventState.ToString(), "TransferInvoked", eventData.CallID, kvCallTransferred);
        }
        public static string logEvent(ConferenceHeldEventArgs eventData)
        {
            KeyValuePair<string, string> kvHolding = new KeyValuePair<string, string>("HoldingDevice", logBaseDeviceInfo(eventData.HoldingDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "ConferenceHeld", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvHolding);
        }
        public static string logEvent(DeviceDroppedEventArgs eventData)
        {
            KeyValuePair<string, string> kvWorkTimerActive = new KeyValuePair<string, string>("WorkTimerActive", eventData.IsWorkTimerActive.ToString());
            KeyValuePair<string, string> kvDropped = new KeyValuePair<string, string>("DroppedDevice", logBaseDeviceInfo(eventData.DroppedDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "DeviceDropped",
                eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvWorkTimerActive, kvDropped);
        }
        /// <summary>
        /// Uses the fixed text "ExtensionInUse" as the cause and the shared -1 call ID, because
        /// only the using device is logged.
        /// </summary>
        public static string logEvent(ExtensionInUseEventArgs eventData)
        {
            KeyValuePair<string, string> kvDevice = new KeyValuePair<string, string>("UsingDevice", logBaseDeviceInfo(eventData.UsingDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "ExtensionInUse", eventData.EventState.ToString(), "ExtensionInUse", s_callIDNotSpecified, kvDevice);
        }
        /// <summary>
        /// The cause slot holds the fixed text "RemotePartyUpdated", while the call ID comes from
        /// the event.
        /// </summary>
        public static string logEvent(RemotePartyUpdatedEventArgs eventData)
        {
            KeyValuePair<string, string> kvConnected = new KeyValuePair<string, string>("ConnectedDevice", logBaseDeviceInfo(eventData.ConnectedDevice));
            return logEventData(eventData.Line, eventData.CallEventData, "RemotePartyUpdated", eventData.EventState.ToString(), "RemotePartyUpdated", eventData.CallID, kvConnected);
        }
        public static string logEvent(AccountCodeSetEventArgs eventData)
        {
            KeyValuePair<string, string> kvAcctCode = new KeyValuePair<string, string>("AccountCode", eventData.AcctCode);
            return logEventData(eventData.Line, eventData.CallEventData, "AccountCodeSet", eventData.EventState.ToString(), eventData.Cause.ToString(), eventData.CallID, kvAcctCode);
        }
        /// <summary>
        /// Agent events have no line, so the DN field is empty, the login flag becomes
        /// FeatureEnabled or FeatureDisabled, and the agent value fills the cause slot.
        /// </summary>
        public static string logEvent(ACDAgentEventArgs eventData)
        {
            return logEventData(string.Empty, eventData.CallEventData, "ACDAgentAgentFeature",
                eventData.AgentLoggedIn ? "FeatureEnabled" : "FeatureDisabled", eventData.ACDAgent, s_callIDNotSpecified);
        }
        /// <summary>
        /// The feature name fills the cause slot and the enabled flag becomes FeatureEnabled or
        /// FeatureDisabled in the state slot; the MKB code is the only extra pair.
        /// </summary>
        public static string logEvent(ActivateFeatureEventArgs eventData)
        {
            KeyValuePair<string, string> kvMKB = new KeyValuePair<string, string>("MKB Code", eventData.MKBCode);
            return logEventData(string.Empty, eventData.CallEventData, "FeatureActivate", eventData.Enabled ? "FeatureEnabled" : "FeatureDisabled",
                eventData.Feature.ToString(), s_callIDNotSpecified, kvMKB);
        }
        /// <summary>
        /// Same layout as feature activation, with the forwarding type as the cause and the
        /// destination as the extra pair.
        /// </summary>
        public static string logEvent(ForwardingChangedEventArgs eventData)
        {
            KeyValuePair<string, string> kvDestination = new KeyValuePair<string, string>("Destination", eventData.Destination);
            return logEventData(string.Empty, eventData.CallEventData, "ForwardFeatureActivate", eventData.Enabled ? "FeatureEnabled" : "FeatureDisabled",
                eventData.ForwardingType.ToString(), s_callIDNotSpecified, kvDestination);
        }
        /// <summary>
        /// Uses call ID 0 rather than the shared -1 value.
        /// </summary>
        public static string logEvent(ResilientDeviceEventArgs eventData)
        {
            return logEventData(string.Empty, eventData.CallEventData, "ResilientDevice",
                 eventData.EventState.ToString(), eventData.Cause.ToString(), new CallID(0));
        }
        /// <summary>
        /// Takes its state from the event's State property and leaves the cause line empty.
        /// </summary>
        public static string logEvent(UserIDEventArgs eventData)
        {
            #region define
            KeyValuePair<string, string> kvUserID = new KeyValuePair<string, string>("HotDeskingUser", eventData.HotDeskingUser);
            KeyValuePair<string, string> kvRegDN = new KeyValuePair<string, string>("RegistrationDN", eventData.RegistrationDN);
            return logEventData(string.Empty, eventData.CallEventData, "UserIDChanged", eventData.State.ToString(), string.Empty, s_callIDNotSpecified, kvUserID, kvRegDN);
            #endregion
        }
        /// <summary>
        /// Generic fallback for any event: the caller supplies the event name, the state and cause
        /// lines read "NilState" and "NilCause", and the call ID is -1.
        /// </summary>
        public static string logEvent(string strEvent, CallEventArgs eventData)
        {
            return logEventData(string.Empty, eventData.CallEventData, strEvent, "NilState", "NilCause", s_callIDNotSpecified);
        }
        /// <summary>
        /// Writes the header and message to the log at Info level, regardless of LoggingEnabled.
        /// </summary>
        public static void logEvent(string strHeader, string strMessage)
        {
            Logger.Log(Level.Info, "{0} {1}", strHeader, strMessage);
        }

        /// <summary>
        /// params wrapper, so overloads can pass zero or more pairs inline; with none, logData
        /// receives an empty array and writes no extra lines.
        /// </summary>
        private static string logEventData(string strLine, BaseCallControlEvent eventData, 
            string strEvent, string strEventState, string strEventCause, CallID callID, params KeyValuePair<string, string> [] otherValues)
        {

            return logData(strLine, eventData, strEvent, strEventState, strEventCause, callID, otherValues);
        }
        /// <summary>
        /// Output layout: "Time: t, DN: line, Event: name", then state, cause and "CallID = n" on
        /// their own lines, then one line per extra pair. Example: a held call with ID 7 yields the
        /// header followed by the state line, the cause line and "CallID = 7".
        /// </summary>
        private static string logData(string strLine, BaseCallControlEvent eventData,
            string strEvent, string strEventState, string strEventCause, CallID callID, KeyValuePair<string, string>[] otherValues)
        {
            // The builder starts with a newline, so the details begin on the line after the header
            // built below.
            StringBuilder sbEventInfo = new StringBuilder(System.Environment.NewLine);
            sbEventInfo.AppendLine(strEventState);
            sbEventInfo.AppendLine(strEventCause);
            sbEventInfo.AppendFormat("CallID = {0}", callID.ID);
            sbEventInfo.AppendLine();
            for (int i = 0; i < otherValues.Length; i++)
            {
                // KeyValuePair.ToString renders each pair as "[key, value]".
                sbEventInfo.AppendLine(otherValues[i].ToString());
            }
            // eventData must not be null, since its EventTime is read here.
            string str = string.Format(@"Time: {0}, DN: {1}, Event: {2}{3}", eventData.EventTime, strLine, strEvent, sbEventInfo.ToString());
            // The text is built and returned even when logging is off, so callers can use it for
            // their own tracing.
            if (LoggingEnabled)
            {
                Logger.Log(Level.Info, "Received CallControl event - event received {0}", str);
            }
            sbEventInfo = null;
            return str;
        }
        #endregion
    }
}
