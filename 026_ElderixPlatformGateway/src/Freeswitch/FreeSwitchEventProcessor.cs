/*
 * Turns FreeSWITCH event data into ConversationEvent objects for the gateway, one event per
 * instance. GetFsEvent parses the raw text into a key/value map, reads the first entry's value as
 * the event name, picks a builder for that name, and then applies shared adjustments such as
 * IsNative and dropping ringing or unbridge events aimed at a conference destination.
 * GetFsEventWithKey works instead on a map handed to the constructor. Most builders start from
 * CreateBaseConversation, which resolves call ids, direction, device numbers and override
 * variables into a DeviceIds list in a fixed order, and then change cause, type and devices. The
 * static sLinkedCalls map is shared by all instances: CHANNEL_CREATE stores a channel's variables
 * there, outbound ringing legs take override values from it, and hangup-type events remove the
 * entry.
 */
using Elderix.PlatformGateway.Utils;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Workflow.Common.MRCP;
using System.Text;
using System.Text.RegularExpressions;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// Holds the data for one event in mParsedData, while sLinkedCalls carries values between
    /// events of different channels.
    /// </summary>
    public class FreeSwitchEventProcessor
    {
        /// <summary>
        /// Raw event text, assigned only by the string constructor and parsed by GetFsEvent;
        /// instances built from a dictionary leave it unset.
        /// </summary>
        private readonly string mRawData;
        /// <summary>
        /// The key/value view of the current event that every Generate method reads through
        /// GetValue. GetFsEvent assigns it from the parsed raw text before reading it, so a
        /// dictionary passed to the other constructor is only read by GetFsEventWithKey.
        /// </summary>
        private IDictionary<string, string> mParsedData;

        /// <summary>
        /// Variables of channels seen in CHANNEL_CREATE, keyed by that event's ConnectionID.CallId
        /// (the active-party call id) and holding its PropertyBag. CreateBaseConversation reads
        /// override entries from it for outbound ringing legs and blanks them, and hangup-type
        /// events remove the whole entry. Being static, it is shared by every instance in the
        /// process.
        /// </summary>
        private static IDictionary<string, IDictionary<string, string>> sLinkedCalls;

        /// <summary>
        /// Creates the shared linked-call map once, before any instance or static member is used.
        /// </summary>
        static FreeSwitchEventProcessor()
        {
            sLinkedCalls = new Dictionary<string, IDictionary<string, string>>();
        }

        /// <summary>
        /// Keeps the raw text for GetFsEvent and starts with an empty map, so any GetValue lookup
        /// before parsing finds nothing and returns an empty string.
        /// </summary>
        public FreeSwitchEventProcessor(string rawData)
        {
            this.mRawData = rawData;
            this.mParsedData = new Dictionary<string, string>();
        }

        /// <summary>
        /// Holds the caller's dictionary itself rather than a copy, so later changes the caller
        /// makes to it are visible here; the empty dictionary created first is replaced by the next
        /// assignment.
        /// </summary>
        public FreeSwitchEventProcessor(IDictionary<string, string> keyvaluedata)
        {
            this.mParsedData = new Dictionary<string, string>();
            this.mParsedData = keyvaluedata;
        }

        /// <summary>
        /// Builds an event only when the upper-cased key is present in the map. "CALLSTATE" gives
        /// the API call-state event, and "CHANNEL-CALL-STATE" gives a bare CreateBaseConversation
        /// result whose cause and type are left as that builder leaves them. Any other key, or a
        /// key missing from the map, returns null; a null key throws inside the try, is logged, and
        /// also returns null.
        /// </summary>
        public ConversationEvent GetFsEventWithKey(string key)
        {
            ConversationEvent fSEvent = null;
            try
            {
                var k = key.ToUpperInvariant();
                if (mParsedData.ContainsKey(k))
                {
                    switch (k)
                    {
                        case "CALLSTATE":
                            fSEvent = this.GenerateCallStateFromApiEvent();
                            break;
                        case "CHANNEL-CALL-STATE":
                            fSEvent = this.CreateBaseConversation();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fSEvent;
        }

        /// <summary>
        /// Extract the data from the Freeswitch event and set it to the ConversationEvent.
        /// </summary>
        /// <returns>Returns FreeSwitch ConversationEvent.</returns>
        public ConversationEvent GetFsEvent()
        {
            ConversationEvent fSEvent = null;
            try
            {
                // Replaces any map given to the constructor with the freshly parsed raw text, then
                // dumps every pair at DEBUG level before the event name is examined.
                mParsedData = mRawData.ParseFSEvent();
                LogAllParsedData(mParsedData);
                // An empty parse yields no event: the else branch logs an error and the method
                // returns null.
                if (mParsedData.Count >= 1)
                {
                    // The first parsed entry's value is used as the event name everywhere below.
                    // RE_SCHEDULE and HEARTBEAT only skip this INFO receipt log; they still reach
                    // the switch like any other name.
                    if (mParsedData.ElementAt(0).Value.ToUpperInvariant() != "RE_SCHEDULE"
                        && mParsedData.ElementAt(0).Value.ToUpperInvariant() != "HEARTBEAT")
                    {
                        string callId = "N/A";
                        // Scans all keys for one that contains either call-id key name, ignoring
                        // case, and then reads the value by the exact key through GetValue. When
                        // both kinds are present, whichever matching key is enumerated last
                        // decides the logged id; with neither, the log shows "N/A".
                        foreach (var pair in this.mParsedData)
                        {
                            if (pair.Key.Contains(FreeSwitchEventKeys.OriginatorCallId, StringComparison.OrdinalIgnoreCase))
                            {
                                callId = GetValue(FreeSwitchEventKeys.OriginatorCallId, this.mParsedData);
                            }
                            else if (pair.Key.Contains(FreeSwitchEventKeys.FreeSwitchOriginatingCallid, StringComparison.OrdinalIgnoreCase))
                            {
                                callId = GetValue(FreeSwitchEventKeys.FreeSwitchOriginatingCallid, this.mParsedData);
                            }
                        }
     
                        // Logs the whole first pair, so both its key and the event name appear.
                        Logger.Log(this,Level.INFO, "Received Freeswitch EventName: [{0}] - CallId: [{1}]", this.mParsedData.ElementAt(0), callId);
                    }
                    switch (mParsedData.ElementAt(0).Value.ToUpperInvariant())
                    {
                        // These event names are recognised but produce no ConversationEvent, so
                        // GetFsEvent returns null for them.
                        case "API":
                        case "CALL_UPDATE":
                        case "CHANNEL_EXECUTE":
                        case "CHANNEL_HOLD":
                        case "CHANNEL_OUTGOING":
                        case "CHANNEL_PROGRESS":
                        case "CHANNEL_PROGRESS_MEDIA":
                        case "CHANNEL_STATE":
                        case "CHANNEL_UNHOLD":
                        case "CHANNEL_UUID":
                        case "CODEC":
                        case "HEARTBEAT":
                        case "PRESENCE_IN":
                        case "RECORD_START":
                        case "RECORD_STOP":
                        case "RE_SCHEDULE":
                        case "SERVER_DISCONNECTED":
                        case "SHUTDOWN":
                        case "CHANNEL_ORIGINATE":
                            break;

                        case "CHANNEL_ANSWER":
                            fSEvent = this.GenerateAnswered();
                            break;

                        case "UNIMRCP::PROFILE_OPEN":
                        case "UNIMRCP::PROFILE_CLOSE":
                            fSEvent = this.GenerateMrcpProfileEvent();
                            break;

                        case "BACKGROUND_JOB":
                            fSEvent = this.GenerateBackgroundJobResponseEvent();
                            break;

                        // A bridge normally leaves DeviceState as ExitCallQueue. A custom state
                        // variable of exactly "UNHELD" (case-sensitive) switches it to ACTIVE
                        // instead.
                        case "CHANNEL_BRIDGE":
                            fSEvent = this.GenerateBridgeEvent(EventType.Bridge);
                            if (this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableState), this.mParsedData) == "UNHELD")
                            {
                                fSEvent.DeviceState = DeviceState.ACTIVE;
                            }

                            break;

                        case "CHANNEL_UNBRIDGE":
                            fSEvent = this.GenerateBridgeEvent(EventType.Unbridge);
                            break;

                        // GenerateCallStateEvent turns NORMAL_CLEARING on an NWEvent channel into
                        // Idle. For this event name such results are dropped by returning null at
                        // once, which also skips the IsNative and conference checks below.
                        case "CHANNEL_CALLSTATE":
                            fSEvent = this.GenerateCallStateEvent();
                            if (fSEvent != null && fSEvent.DeviceState == DeviceState.Idle)
                            {
                                return null;
                            }

                            break;

                        case "CHANNEL_CREATE":
                            fSEvent = this.GenerateChannelCreateEvent();
                            break;

                        // Hangup-type events also remove the call's entry from the shared
                        // linked-call map, using the same ConnectionID.CallId key that
                        // CHANNEL_CREATE used to add it. Removing an absent key does nothing.
                        case "CHANNEL_DESTROY":
                        case "CHANNEL_HANGUP":
                        case "CHANNEL_HANGUP_COMPLETE":
                            fSEvent = this.GenerateCallStateEvent();
                            if (fSEvent.ConnectionID != null)
                            {
                                sLinkedCalls.Remove(fSEvent.ConnectionID.CallId);
                            }
                            
                            break;

                        case "CHANNEL_EXECUTE_COMPLETE":
                            fSEvent = this.GenerateExecuteResponse();
                            break;

                        // An unpark reuses the call-state builder and then marks the call
                        // ExitCallQueue, overriding whatever state that builder chose.
                        case "CHANNEL_UNPARK":
                            fSEvent = this.GenerateCallStateEvent();
                            fSEvent.DeviceState = DeviceState.ExitCallQueue;
                            Logger.Log(this, Level.INFO, "CHANNEL_UNPARK - CallID: [{0}]", fSEvent.ConnectionID.CallId);
                            break;

                        // The custom called-device-type variable picks the builder. Empty gives a
                        // Delivered call-received event, and "Queue" or "Endpoint" gives a Queued
                        // path event. Any other value, or a builder that returns null, falls
                        // through to the call-state fallback below.
                        case "CHANNEL_PARK":
                            string calledDeviceType = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableCalledDeviceType), this.mParsedData);
                            if (string.IsNullOrEmpty(calledDeviceType))
                            {
                                fSEvent = this.GenerateCallReceivedEvent();
                            }
                            else if (calledDeviceType == "Queue" || calledDeviceType == "Endpoint")
                            {
                                fSEvent = this.GeneratePathQueuedEvent();
                                string destNumber = GetValue(FreeSwitchEventKeys.CallerDestinationNumber, this.mParsedData);
                                // When the dialed number is itself an endpoint or queue, the
                                // called device's Id is replaced with its device number.
                                // FirstOrDefault expects CreateBaseConversation to have added a
                                // CalledDevice entry.
                                if (FSHelper.IsEndpointOrQueue(destNumber))
                                {
                                    fSEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.CalledDevice).Id = destNumber.GetDeviceNumber();
                                }

                                // Only raises IsAcdCall. A call already flagged by the base
                                // builder stays ACD; otherwise the flag becomes true just for the
                                // "Queue" type, so "Endpoint" never sets it here.
                                if (!fSEvent.IsAcdCall)
                                {
                                    fSEvent.IsAcdCall = calledDeviceType == "Queue";
                                }
                            }

                            // Fallback for parks that are neither a first arrival nor a queue or
                            // endpoint park. The call-state event is relabelled Held with
                            // DeviceState HELD when the custom state is exactly "HOLD", and Paused
                            // otherwise.
                            if (fSEvent == null)
                            {
                                fSEvent = this.GenerateCallStateEvent();
                                if (GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableState), this.mParsedData) == "HOLD")
                                {
                                    fSEvent.DeviceState = DeviceState.HELD;
                                    fSEvent.EventType = EventType.Held;
                                }
                                else
                                {
                                    fSEvent.DeviceState = DeviceState.Paused;
                                }
                            }

                            // Every park event's ConferenceID is overwritten with the custom
                            // in-conference variable, which is an empty string when absent. This
                            // replaces the conference id that CreateBaseConversation read.
                            string conferenceId = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsInConference), this.mParsedData);
                            fSEvent.ConferenceID = conferenceId;
                            
                            break;

                        case "DETECTED_SPEECH":
                            fSEvent = this.GenerateRecognitionCompleteEvent();
                            break;

                        case "DTMF":
                            fSEvent = this.GenerateDtmfEvent();
                            break;

                        case "PLAYBACK_START":
                            fSEvent = this.GenerateAudioMediaEvent(AudioMediaStatus.Playing);
                            break;

                        case "PLAYBACK_STOP":
                            fSEvent = this.GenerateAudioMediaEvent(AudioMediaStatus.PlaybackComplete);
                            break;

                        case "CONFERENCE::MAINTENANCE":
                            fSEvent = this.GenerateConferenceEvent();
                            break;

                        case "SOFIA::REGISTER_FAILURE":
                            fSEvent = this.GenerateRegisterFailure();
                            break;

                        // Unlisted event names are logged and produce null.
                        default:
                            Logger.Log(this,Level.INFO, "{0} - Unhandled Event: {1}", this, this.mParsedData.ElementAt(0).Value.ToUpperInvariant());
                            break;
                    }
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "{0} - Failed to generate ConversationEvent- Parsed Data did NOT contain any key/value Pair.", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            // Post-processing applies to every non-null result, including events built without
            // CreateBaseConversation. IsNative is recomputed from the custom variable and is true
            // only for the text "true" in any case.
            if (fSEvent != null)
            {
                fSEvent.IsNative =
                    string.Equals(
                    GetValue(
                        FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsNative),
                        this.mParsedData),
                    "true",
                    StringComparison.InvariantCultureIgnoreCase);

                string destination = GetValue(FreeSwitchEventKeys.CallerDestinationNumber, this.mParsedData);
                // An event whose caller destination contains "conference", in any case, is
                // discarded when it is RINGING or an unbridge. For example, a RINGING event with
                // destination "conference-42" returns null, while an ACTIVE one passes through.
                if (destination != null && destination.ToLower().Contains("conference"))
                {
                    if (fSEvent.DeviceState == DeviceState.RINGING || fSEvent.EventType == EventType.Unbridge)
                    {
                        Logger.Log(this, Level.INFO, "Setting FSEvent to null as this is not needed due to ringing or unbridge in a conference");
                        fSEvent = null;
                    }
                }
            }


            return fSEvent;
        }

        /// <summary>
        /// Handles MRCP profile open and close notifications. The base event is relabelled with the
        /// Event type, the profile name goes into UserData, and the open or close status and the
        /// resource type are only logged. The status comes from the subclass text:
        /// "unimrcp::profile_open" gives "OPEN", and a subclass with neither marker leaves it
        /// empty.
        /// </summary>
        private ConversationEvent GenerateMrcpProfileEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                fsEvent = this.CreateBaseConversation();
                fsEvent.Cause = EventCause.conference;
                fsEvent.EventType = EventType.Event;

                string eventKey = GetValue(FreeSwitchEventKeys.EventSubclass, this.mParsedData);
                string mrcpProfileStatus = string.Empty;
                if (eventKey.ToUpper().Contains("PROFILE_OPEN"))
                {
                    mrcpProfileStatus = "OPEN";
                }
                else if (eventKey.ToUpper().Contains("PROFILE_CLOSE"))
                {
                    mrcpProfileStatus = "CLOSE";
                }

                string mrcpProfileName = GetValue("MRCP-PROFILE", this.mParsedData);
                fsEvent.UserData = mrcpProfileName;
                string mrcpResourceType = GetValue("MRCP-RESOURCE-TYPE", this.mParsedData);

                Logger.Log(this,Level.INFO,
                    "GenerateMrcpProfileEvent - CallID: [{0}] - TimeStamp: [{1}] - Cause [{2}] - MRCP Profile [{3}]," +
                    " Status [{4}]  - MRCP Resource [{5}]", fsEvent.ConnectionID.CallId,
                    fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    fsEvent.Cause.ToString(), mrcpProfileName, mrcpProfileStatus, mrcpResourceType);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Answer events start from the base event and are reported as Queued with AnswerEventCause
        /// and DeviceState ACTIVE. First the LocalOrCalled entry takes the CallingDevice's number.
        /// On outbound legs whose caller number equals the override-calling-device variable, it
        /// takes the other party's number instead. The SIP header checks below can then add a
        /// NewDestination device or mark the answer as redirected.
        /// </summary>
        private ConversationEvent GenerateAnswered()
        {
            ConversationEvent fsEvent = new ConversationEvent();
            try
            {
                fsEvent = this.CreateBaseConversation();

                DeviceId eventDestinationDevice = fsEvent.DeviceIds.FirstOrDefault(d => d.DeviceType == DeviceType.LocalOrCalled);
                DeviceId localOrCalledDevice = fsEvent.DeviceIds.FirstOrDefault(d => d.DeviceType == DeviceType.CallingDevice);
                if (eventDestinationDevice != null)
                {
                    eventDestinationDevice.Id = localOrCalledDevice.Id;
                }

                // Contains is case-sensitive, so only a lower-case "outbound" in the
                // caller-direction value matches.
                if (GetValue(FreeSwitchEventKeys.CallerDirection, this.mParsedData).Contains("outbound")
                    && GetValue(FreeSwitchEventKeys.CallerNumber, this.mParsedData) == GetValue("VARIABLE_X-ELDERIX-OVERRIDECALLINGDEVICE", this.mParsedData))
                {
                    eventDestinationDevice.Id = GetValue(FreeSwitchEventKeys.OtherPartyNumber, this.mParsedData);
                }

                fsEvent.Cause = EventCause.AnswerEventCause;

                fsEvent.EventType = EventType.Queued;

                // sipRecoverCntact holds the SIP_TO_USER number and sipContactUri holds the
                // SIP_RECOVER_CONTACT number, each passed through FSHelper.GetDeviceNumber.
                // maxForwardValue only has to be non-empty.
                string sipRecoverCntact = FSHelper.GetDeviceNumber(GetValue("VARIABLE_SIP_TO_USER", mParsedData));
                string sipContactUri = FSHelper.GetDeviceNumber(GetValue("VARIABLE_SIP_RECOVER_CONTACT", mParsedData));
                string maxForwardValue = FSHelper.GetDeviceNumber(GetValue("VARIABLE_MAX_FORWARDS", mParsedData));
                if (!string.IsNullOrEmpty(sipRecoverCntact))
                {
                    var deviceIdLocalOrCalled = fsEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.CalledDevice);

                    var localOrCalled = deviceIdLocalOrCalled != null ? deviceIdLocalOrCalled.Id : "";
                    // If the SIP To user differs from the called device's number, it is added as a
                    // NewDestination device that reuses the called device's call id. For example,
                    // called device 2001 and SIP To user 2005 add a NewDestination of 2005.
                    if (localOrCalled != sipRecoverCntact)
                    {
                        fsEvent.DeviceIds.Add(new DeviceId
                        {
                            DeviceType = DeviceType.NewDestination,
                            Id = sipRecoverCntact,
                            DeviceCallid = deviceIdLocalOrCalled.DeviceCallid
                        });
                    }
                    else if (localOrCalled == sipRecoverCntact && sipRecoverCntact != sipContactUri && !string.IsNullOrEmpty(maxForwardValue) && Regex.IsMatch(sipContactUri, @"^\+?\d+$"))
                    {
                        // This branch runs when the To user matches the called number but the
                        // recover-contact number differs, Max-Forwards is present, and the contact
                        // is all digits with an optional leading plus. The contact is then
                        // compared with the SIP destination URL number. For example, called 2001,
                        // To user 2001, contact 3005 and destination URL 2001 give cause
                        // redirected and an EventDestination Id of 3005. A contact such as "3005x"
                        // fails the pattern and changes nothing.
                        string variableSipDestinationUrl = FSHelper.GetDeviceNumber(GetValue("VARIABLE_SIP_DESTINATION_URL", this.mParsedData));
                        if (!string.IsNullOrEmpty(sipContactUri) && !string.IsNullOrEmpty(variableSipDestinationUrl) && sipContactUri != variableSipDestinationUrl)
                        {
                            fsEvent.Cause = EventCause.redirected;
                            var deviceIdEventDestinationDevice = fsEvent.DeviceIds.FirstOrDefault(x => x.DeviceType == DeviceType.EventDestination);
                            if (deviceIdEventDestinationDevice != null)
                            {
                                Logger.Log(this,Level.INFO, "The SIP_TO_USER {0} is different than  sip_contact_user {1} overriding answered device with {2} from {3}-- SIP_DESTINATION_URL {4}", variableSipDestinationUrl, sipContactUri, sipContactUri, deviceIdEventDestinationDevice.Id, variableSipDestinationUrl);
                                deviceIdEventDestinationDevice.Id = sipContactUri;
                            }
                        }
                    }
                }

                // Time is recomputed from the EventDateTimestamp value exactly as the base builder
                // does it. A missing or unparsable value leaves 0, which gives the Unix epoch.
                double eventTimestamp;
                double.TryParse(GetValue(FreeSwitchEventKeys.EventDateTimestamp, this.mParsedData), out eventTimestamp);
                var time = GetDateTime(eventTimestamp);
                fsEvent.Time = time;
                fsEvent.Media = MediaFamilyType.Voice;
                fsEvent.MediaType = MediaType.Audio;
                fsEvent.DeviceState = DeviceState.ACTIVE;
                // IsRemovingHold is set again with the same test the base builder uses.
                fsEvent.IsRemovingHold =
                    string.Equals(
                    GetValue(
                        FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomIsRemovingHold),
                        this.mParsedData),
                    "true",
                    StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // The log indexes DeviceIds[0] and [1], which CreateBaseConversation fills as the
            // calling and called devices.
            Logger.Log(this,Level.INFO,
                "GenerateAnswered - CallID: [{0}] - TimeStamp: [{1}] - CallState: [{2}] - CallerName: [{3}] - Ani: [{4}]" +
                " - Dnis: [{5}] - CallDirection: [{6}] - FreeSwitchOriginatingCallid: [{7}] - OtherPartyDeviceCallId: [{8}] ",
                fsEvent.ConnectionID.CallId,
                fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                fsEvent.DeviceState,
                fsEvent.DeviceIds[0].CLID,
                fsEvent.ConnectionID.DeviceId,
                fsEvent.DeviceIds[1].Id,
                fsEvent.CallDirection,
                fsEvent.FreeSwitchOriginatingCallid,
                fsEvent.DeviceIds[1].DeviceCallid);

            return fsEvent;

        }

        /// <summary>
        /// Chooses the number of the device that started the call: the destination number when the
        /// custom initial-direction-outbound flag is true, otherwise the ANI. The channel's
        /// direction matters only when that flag variable is absent or empty; an outbound channel
        /// then uses the override calling device if one is set. For example, flag empty, direction
        /// Outbound, ANI 1001 and override 2002 give 2002, while flag "false" gives 1001 regardless
        /// of the override.
        /// </summary>
        private string GetInitatingDeviceDN(CallDirection callDirection, IDictionary<string, string> mParsedData, CallDirection direction, string isInbound, bool isInitialDirectionOutbound, string overrideCallingDevice)
        {
            string deviceId = isInitialDirectionOutbound
                ? GetValue(FreeSwitchEventKeys.DestinationNumber, mParsedData)
                : GetValue(FreeSwitchEventKeys.AniVariable, mParsedData);

            if (string.IsNullOrEmpty(isInbound))
            {
                // Reassigning the parameter only affects this test; the caller's variable is
                // unchanged.
                isInitialDirectionOutbound = direction == CallDirection.Outbound;
                if (isInitialDirectionOutbound)
                {
                    deviceId = string.IsNullOrEmpty(overrideCallingDevice) ? deviceId : overrideCallingDevice;
                }
            }

            return deviceId;
        }

        /// <summary>
        /// Get the destination number and domain from the parsed data
        /// </summary>
        /// <param name="mParsedData"></param>
        /// <param name="destinationNumber">The destination number.</param>
        /// <param name="domain">The domain.</param>
        private void GetDestinationAndDomain(IDictionary<string, string> mParsedData, out string destinationNumber, out string domain)
        {
            // The domain prefers the caller's network address. Only when that is empty does it
            // fall back to the SIP From host on inbound calls or the SIP To host otherwise,
            // matching "inbound" case-sensitively.
            domain = GetValue(FreeSwitchEventKeys.CallerNetworkAddress, mParsedData);
            if (string.IsNullOrEmpty(domain))
            {
                var callDirection = GetValue(FreeSwitchEventKeys.CallerDirection, mParsedData);
                if (callDirection.Contains("inbound"))
                {
                    domain = GetValue(FreeSwitchEventKeys.SipFromHost, mParsedData);
                }
                else
                {
                    domain = GetValue(FreeSwitchEventKeys.SipToHost, mParsedData);
                }
                Logger.Log(this,Level.INFO, "GetDestinationAndDomain. Assigned domain from SIP_TO_HOST or SIP_FROM_HOST field={0} callDirection={1}", domain, callDirection);
            }

            // The WebRTC dialed user and domain can replace the destination number and domain.
            // This needs the WebRTC value to parse as a boolean and both dialed fields to be
            // non-empty, and it then changes both out values together.
            destinationNumber = GetValue(FreeSwitchEventKeys.DestinationNumber, mParsedData);
            var webRtcValue = GetValue(FreeSwitchEventKeys.WebRtcValue, mParsedData);
            bool webRtcFlag = false;
            if (Boolean.TryParse(webRtcValue, out webRtcFlag))
            {
                var webRtcDialedUser = GetValue(FreeSwitchEventKeys.WebRtcDialedUser, mParsedData);
                var webRtcDialedDomain = GetValue(FreeSwitchEventKeys.WebRtcDialedDomain, mParsedData);
                if (!string.IsNullOrEmpty(webRtcDialedUser) && !string.IsNullOrEmpty(webRtcDialedDomain))
                {
                    Logger.Log(this, Level.INFO, " WebRTC Changing DestinationNumber to use [{0}] from [{1}] and Originating IP Address to [{2}] from [{3}]",
                        webRtcDialedUser, destinationNumber, webRtcDialedDomain, domain);
                    destinationNumber = webRtcDialedUser;
                    domain = webRtcDialedDomain;
                }
            }
        }

        /// <summary>
        /// Handles queue or endpoint park events. The base event becomes Queued with
        /// PathQueuedCause, and the called device's call id is set to the custom initial call id
        /// when one exists.
        /// </summary>
        private ConversationEvent GeneratePathQueuedEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                fsEvent = this.CreateBaseConversation();
                fsEvent.Cause = EventCause.PathQueuedCause;
                fsEvent.EventType = EventType.Queued;
                string initialCallId = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableInitialCallId), this.mParsedData);
                if (!string.IsNullOrEmpty(initialCallId))
                {
                    fsEvent.DeviceIds.FirstOrDefault(f => f.DeviceType == DeviceType.CalledDevice).DeviceCallid =
                        initialCallId;
                }

                Logger.Log(this,Level.INFO,
                    "GeneratePathQueuedEvent - CallID: [{0}] - TimeStamp: [{1}] - CallState: [{2}] - CallerName: [{3}] - Ani: [{4}]" +
                    " - Dnis: [{5}] - CallDirection: [{6}] - FreeSwitchOriginatingCallid: [{7}] - OtherPartyDeviceCallId: [{8}] - OriginatingIPAddress: [{9}]",
                    fsEvent.ConnectionID.CallId,
                    fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    fsEvent.DeviceState,
                    fsEvent.DeviceIds[0].CLID,
                    fsEvent.ConnectionID.DeviceId,
                    fsEvent.DeviceIds[1].Id,
                    fsEvent.CallDirection,
                    fsEvent.FreeSwitchOriginatingCallid,
                    fsEvent.DeviceIds[1].DeviceCallid,
                    fsEvent.OriginatingIPAddress);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Handles first-arrival park events, where no called-device type is set. The base event
        /// becomes Delivered with AnswerEventCause and is otherwise unchanged. The log's Ani field
        /// is the LocalOrCalled entry's call id at DeviceIds[2].
        /// </summary>
        private ConversationEvent GenerateCallReceivedEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                fsEvent = this.CreateBaseConversation();
                fsEvent.Cause = EventCause.AnswerEventCause;
                fsEvent.EventType = EventType.Delivered;

                Logger.Log(this,Level.INFO,
                    "GenerateCallReceivedEvent - CallID: [{0}] - TimeStamp: [{1}] - CallState: [{2}] - CallerName: [{3}] - Ani: [{4}]" +
                    " - Dnis: [{5}] - CallDirection: [{6}] - FreeSwitchOriginatingCallid: [{7}] - OtherPartyDeviceCallId: [{8}] - OriginatingIPAddress: [{9}]",
                    fsEvent.ConnectionID.CallId,
                    fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    fsEvent.DeviceState,
                    fsEvent.DeviceIds[0].CLID,
                    fsEvent.DeviceIds[2].DeviceCallid,
                    fsEvent.DeviceIds[1].Id,
                    fsEvent.CallDirection,
                    fsEvent.FreeSwitchOriginatingCallid,
                    fsEvent.DeviceIds[1].DeviceCallid,
                    fsEvent.OriginatingIPAddress);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Builds a call-state event from an API call-list row rather than a channel event, so it
        /// does not use CreateBaseConversation and carries no PropertyBag. GetValue upper-cases the
        /// lower-case keys used here, so "uuid" reads "UUID". The uuid becomes the connection id,
        /// the global call id and the calling device's call id. The "dest" number becomes the
        /// connection's and the called device's Id.
        /// </summary>
        private ConversationEvent GenerateCallStateFromApiEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                string callState = this.GetValue("callstate", this.mParsedData);
                string conferenceId = GetValue(FreeSwitchEventKeys.ConferenceID, this.mParsedData);
                string callId = this.GetValue("uuid", this.mParsedData);
                string created = this.GetValue("created", this.mParsedData);
                // Convert.ToDateTime parses "created" with the current culture, and the result is
                // converted to UTC. An empty value uses the current UTC time; unparsable text
                // throws, is logged, and makes the method return null.
                var time = string.IsNullOrEmpty(created)
                    ? DateTime.UtcNow
                    : Convert.ToDateTime(created).ToUniversalTime();
                string cIdName = GetValue("cid_name", this.mParsedData);
                string deviceNumber = this.GetValue("dest", this.mParsedData).GetDeviceNumber();
                string callingDeviceNumber = string.Empty;
                CallDirection callDirection;
                // The direction decides where the calling number comes from. An unparsable
                // direction is only warned about and leaves the calling number empty. A "park"
                // destination (exact case) takes the callee number and name; otherwise cid_num is
                // used.
                if (!Enum.TryParse(this.GetValue("Direction", this.mParsedData), true, out callDirection))
                {
                    Logger.Log(this, Level.WARN, "{0} - Unknown Caller-Direction [{1}] in event", this, callDirection);
                }
                else if (GetValue("Dest", this.mParsedData) == "park")
                {
                    callingDeviceNumber = (GetValue("CALLEE_NUM", this.mParsedData)).GetDeviceNumber();
                    cIdName = GetValue("CALLEE_NAME", this.mParsedData);
                }
                else
                {
                    callingDeviceNumber =
                        (GetValue("cid_num", this.mParsedData)).GetDeviceNumber();
                }

                string originatingipaddress = this.GetValue("IP_ADDR", this.mParsedData);

                // This is the uuid of the other party.
                string otherPartyCallId = GetValue(FreeSwitchEventKeys.OtherPartyCallId, this.mParsedData);
                // When the other-party key is missing, the "b_uuid" column is used instead; both
                // may be empty.
                if (string.IsNullOrEmpty(otherPartyCallId))
                {
                    otherPartyCallId = GetValue("b_uuid", this.mParsedData);
                }

                DeviceState deviceState;
                // The state name must match a DeviceState member exactly, case included, because
                // this TryParse overload does not ignore case; anything else becomes UNKNOWN.
                if (!Enum.TryParse(callState, out deviceState))
                {
                    deviceState = DeviceState.UNKNOWN;
                }
                // Fills the event in one initializer: CallState type with the parsed state, the
                // uuid on both the connection and the global linkage, and two devices in the same
                // Calling and Called order the base builder uses.
                fsEvent = new ConversationEvent
                {
                    Time = time,
                    Media = MediaFamilyType.Voice,
                    Cause = EventCause.conference,
                    EventType = EventType.CallState,
                    DeviceState = deviceState,
                    OriginatingIPAddress = originatingipaddress,
                    CallDirection = callDirection,
                    ConferenceID = conferenceId,
                    ConnectionID = new ConnectionId
                    {
                        CallId = callId,
                        DeviceId = deviceNumber
                    },
                    CallLinkageData =
                        new ConversationLinkageData
                        {
                            GlobalCallId = callId,
                        },
                    DeviceIds = new List<DeviceId>
                            {
                            new DeviceId()
                                {
                                    DeviceType = DeviceType.CallingDevice,
                                    Id = callingDeviceNumber,
                                    CLID = cIdName,
                                    DeviceCallid = callId // this is GCID
                                },
                                new DeviceId()
                                {
                                    DeviceType = DeviceType.CalledDevice,
                                    Id = deviceNumber,
                                    DeviceCallid = otherPartyCallId,

                                }
                                }
                };

                // A destination containing "eavesdrop" adds an Eavesdropper device whose call id
                // is the text after the last "eavesdrop:". For "eavesdrop:abc-123" that is
                // "abc-123"; text without that exact marker is used whole.
                string destination = GetValue("dest", this.mParsedData);

                if (destination.Contains("eavesdrop"))
                {
                    fsEvent.DeviceIds.Add(new DeviceId()
                    {
                        DeviceType = DeviceType.Eavesdropper,
                        Id = GetValue("callee_num", this.mParsedData),
                        CLID = GetValue("callee_name", this.mParsedData),
                        DeviceCallid = destination.Split(new string[] { "eavesdrop:" }, StringSplitOptions.None).Last(),
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return fsEvent;
        }

        /// <summary>
        /// Records the new channel's variables in the shared map under its connection call id,
        /// replacing any older entry with the same id, so a later outbound ringing leg can take its
        /// override values. The event is then labelled NetworkReached, and its calling and
        /// LocalOrCalled call ids are filled from custom variables.
        /// </summary>
        private ConversationEvent GenerateChannelCreateEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                fsEvent = this.CreateBaseConversation();
                if (fsEvent.ConnectionID != null)
                {
                    if (sLinkedCalls.ContainsKey(fsEvent.ConnectionID.CallId))
                    {
                        sLinkedCalls[fsEvent.ConnectionID.CallId] = fsEvent.PropertyBag;
                    }
                    else
                    {
                        sLinkedCalls.Add(fsEvent.ConnectionID.CallId, fsEvent.PropertyBag);
                    }
                }
                fsEvent.Cause = EventCause.conference;
                fsEvent.EventType = EventType.NetworkReached;
                var originatingdevice = string.IsNullOrEmpty(
                    GetValue(
                        FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice),
                        this.mParsedData));
                // The flag is true when no override calling device is set. Only then does the
                // custom calling call id, if present, replace the calling device's call id.
                if (originatingdevice)
                {
                    var originatingDevice = fsEvent.DeviceIds.FirstOrDefault(device => device.DeviceType == DeviceType.CallingDevice);
                    string callingCallId = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomCallingCallId), this.mParsedData);
                    if (originatingDevice != null && !string.IsNullOrEmpty(callingCallId))
                    {
                        originatingDevice.DeviceCallid = callingCallId;
                    }
                }

                var localOrCalled = fsEvent.DeviceIds.FirstOrDefault(device => device.DeviceType == DeviceType.LocalOrCalled);
                if (localOrCalled != null)
                {
                    // Always overwritten, even with an empty string when the initial-call-id
                    // variable is absent.
                    localOrCalled.DeviceCallid = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableInitialCallId), this.mParsedData);
                }

                Logger.Log(this,Level.INFO,
                "GenerateChannelCreateEvent - CallID: [{0}] - TimeStamp: [{1}] - CallState: [{2}] - CallDirection: [{3}] - FreeSwitchOriginatingCallid: [{4}] - OtherLoopbackLegUuid: [{5}]",
                fsEvent.ConnectionID.CallId,
                fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                fsEvent.DeviceState,
                fsEvent.CallDirection,
                fsEvent.FreeSwitchOriginatingCallid,
                fsEvent.OtherLoopbackLegUuid);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Builds Bridge and Unbridge events from the base event. The first part picks the cause
        /// and adjusts holding and parked devices for each type. The second part, shared by both
        /// types, rewrites the connection and device entries from the bridge A and B unique ids and
        /// the callee fields; the swap variable decides which leg's id the connection carries.
        /// </summary>
        private ConversationEvent GenerateBridgeEvent(EventType eventType)
        {
            ConversationEvent fsEvent = null;
            try
            {
                fsEvent = this.CreateBaseConversation();
                fsEvent.Cause = EventCause.conference;
                // For bridges, HoldingDevice entries added by the base builder are removed. The
                // cause becomes consultation when the custom consultation-transfer variable is
                // "true" in any case.
                if (eventType == EventType.Bridge)
                {
                    fsEvent.EventType = EventType.Bridge;
                    fsEvent.DeviceState = DeviceState.ExitCallQueue;

                    if (string.Equals(GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomConsulationTransfer), this.mParsedData), "true", StringComparison.InvariantCultureIgnoreCase))
                    {
                        fsEvent.Cause = EventCause.consultation;
                    }

                    fsEvent.DeviceIds.RemoveAll(d => d.DeviceType == DeviceType.HoldingDevice);
                }
                else
                {
                    fsEvent.EventType = EventType.Unbridge;
                    string answerState = this.GetValue(FreeSwitchEventKeys.AnswerState, this.mParsedData);
                    string bridgeHangupCause = this.GetValue("VARIABLE_BRIDGE_HANGUP_CAUSE", this.mParsedData);
                    string ignoreBridgeClear = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomIgnoreBridgeClear), this.mParsedData);
                    var destinationNumber = this.GetValue(FreeSwitchEventKeys.CallerDestinationNumber, this.mParsedData);
                    Logger.Log(this,Level.INFO, "Unbridge: CallId:[{0}] bridgeHangupCause:[{1}] answerState:[{2}] callerDestination: [{3}]", fsEvent.ConnectionID.CallId, bridgeHangupCause, answerState, destinationNumber);
                    // Unbridge causes are chosen in this order when the answer state is "hangup"
                    // (any case) or a bridge hangup cause exists: PICKED_OFF gives callPickup, an
                    // ignore-bridge-clear flag of "true" gives CaptureAbortedCause, custom state
                    // "hold" with destination "park" gives overflow, and anything else gives
                    // normal. An unbridge with neither a hangup answer state nor a bridge cause is
                    // overflow.
                    if (answerState.ToLower() == "hangup" || !string.IsNullOrEmpty(bridgeHangupCause))
                    {
                        if (bridgeHangupCause == "PICKED_OFF")
                        {
                            fsEvent.Cause = EventCause.callPickup;
                        }
                        else if (ignoreBridgeClear == "true")
                        {
                            fsEvent.Cause = EventCause.CaptureAbortedCause;
                        }
                        else if (string.Equals(this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableState), this.mParsedData), "hold", StringComparison.InvariantCultureIgnoreCase) &&
                             string.Equals(this.GetValue(FreeSwitchEventKeys.DestinationNumber, this.mParsedData), "park", StringComparison.InvariantCultureIgnoreCase))
                        {
                            fsEvent.Cause = EventCause.overflow;
                        }
                        else
                        {
                            fsEvent.Cause = EventCause.normal; 

                            // Within the normal case, a channel not in hangup state whose bridge
                            // ended with ORIGINATOR_CANCEL or NORMAL_CLEARING becomes overflow
                            // when its caller destination is "park". For example, answer state
                            // "answered", cause NORMAL_CLEARING and destination "park" give
                            // overflow. All parsed data is then logged at INFO.
                            if (answerState.ToLower() != "hangup" && !string.IsNullOrEmpty(bridgeHangupCause))
                            {
                                if (bridgeHangupCause.ToUpper() == "ORIGINATOR_CANCEL" || bridgeHangupCause.ToUpper() == "NORMAL_CLEARING")
                                {
                                    if (!string.IsNullOrEmpty(destinationNumber) && destinationNumber.ToLower() == "park")
                                    {
                                        Logger.Log(this,Level.INFO, "UnBridge EventCause is park and not NormalClearing due to callerdestination and reason on cause, outputting variables");
                                        fsEvent.Cause = EventCause.overflow;
                                    }
                                }
                                
                            }

                            this.LogAllParsedData(this.mParsedData, Level.INFO);
                        }
                    }
                    else
                    {
                        fsEvent.Cause = EventCause.overflow;
                    }

                    // If the base event has no HoldingDevice, one is added from the custom
                    // holding-device variable with the connection's call id. A warning is logged
                    // whether or not that variable exists.
                    var destinationDeviceId = fsEvent.DeviceIds.FirstOrDefault(d => d.DeviceType == DeviceType.HoldingDevice);
                    if (destinationDeviceId == null)
                    {
                        var holdingDevice = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableHoldingDevice), this.mParsedData);
                        Logger.Log(this,Level.WARN, "Could not find holding device on the unbridge holding device custom value is [{0}]", holdingDevice);
                        if (!string.IsNullOrEmpty(holdingDevice))
                        {
                            fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.HoldingDevice, Id = holdingDevice, DeviceCallid = fsEvent.ConnectionID != null ? fsEvent.ConnectionID.CallId : "" });
                        }
                    }

                    // A custom queue id adds a ParkedPark device tied to the same connection call
                    // id.
                    string queueId = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableQueueId), mParsedData);
                    if (!string.IsNullOrEmpty(queueId))
                    {
                        fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.ParkedPark, Id = queueId, DeviceCallid = fsEvent.ConnectionID != null ? fsEvent.ConnectionID.CallId : "" });
                    }
                }

                string bridgeBDeviceName = GetValue(FreeSwitchEventKeys.CalleeName, mParsedData);
                string bridgeBDeviceNumber = GetValue(FreeSwitchEventKeys.CalleeNumber, mParsedData);
                string bridgeAUniqueId = GetValue(FreeSwitchEventKeys.BridgeAUniqueId, mParsedData);
                string bridgeBUniqueId = GetValue(FreeSwitchEventKeys.BridgeBUniqueId, mParsedData);
                // Swap is true when the custom swap variable holds the B leg's unique id. Without
                // swap, the connection takes B's id and the callee number; with swap, it takes A's
                // id and the calling device's number. For example, A uuid-a, B uuid-b, swap
                // variable uuid-b and calling device 1001 give ConnectionID uuid-a with device
                // 1001.
                bool swap = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableSwaper), mParsedData) == bridgeBUniqueId;
                // In this method the CalledDevice entry plays bridge side A and the CallingDevice
                // entry plays side B.
                DeviceId bridgeADevice = fsEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.CalledDevice);
                DeviceId bridgeBDevice = fsEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.CallingDevice);

                var callidUniqueId = bridgeBUniqueId;
                var callidDeviceIdNumber = bridgeBDeviceNumber;

                if (swap)
                {
                    callidUniqueId = bridgeAUniqueId;
                    callidDeviceIdNumber = bridgeBDevice != null ? bridgeBDevice.Id : callidDeviceIdNumber; // swaping so overwrite
                }

                // When a called device exists, the connection is rewritten and the called device's
                // name becomes the callee name. Its number becomes the callee number unless that
                // number is an endpoint or queue, and its call id becomes the B unique id. Its
                // final number and name, with the name falling back to the number, are then copied
                // to EventDestination. Without a called device, ConnectionID keeps the base values
                // and EventDestination takes the raw callee fields.
                if (bridgeADevice != null)
                {
                    fsEvent.ConnectionID.CallId = callidUniqueId;
                    fsEvent.ConnectionID.DeviceId = callidDeviceIdNumber;
                    if (bridgeADevice.CLID != bridgeBDeviceName)
                    {
                        bridgeADevice.CLID = bridgeBDeviceName;
                    }

                    if (!FSHelper.IsEndpointOrQueue(bridgeBDeviceNumber))
                    {
                        bridgeADevice.Id = bridgeBDeviceNumber;
                        bridgeADevice.CLID = bridgeBDeviceName;
                    }

                    bridgeBDeviceNumber = bridgeADevice.Id;
                    bridgeBDeviceName = bridgeADevice.CLID;
                    bridgeADevice.DeviceCallid = bridgeBUniqueId;
                    if (string.IsNullOrEmpty(bridgeBDeviceName))
                    {
                        bridgeBDeviceName = bridgeBDeviceNumber;
                    }
                }

                var destinationDevice9 = fsEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.EventDestination);
                if (destinationDevice9 != null)
                {
                    destinationDevice9.Id = bridgeBDeviceNumber;
                    destinationDevice9.CLID = bridgeBDeviceName;
                    destinationDevice9.DeviceCallid = bridgeBUniqueId;
                }

                // The calling device gets the A unique id and uses its number when its name is
                // empty. The custom "name|number" variable can override both: "Front Desk|1001"
                // sets CLID "Front Desk" and Id "1001", while text with no bar or more than one
                // bar is ignored.
                if (bridgeBDevice != null)
                {
                    bridgeBDevice.DeviceCallid = bridgeAUniqueId;
                    if (string.IsNullOrEmpty(bridgeBDevice.CLID))
                    {
                        bridgeBDevice.CLID = bridgeBDevice.Id;
                    }

                    string useCallerNameAndNumber = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomUseCallerNameAndNumber), mParsedData);
                    if (!string.IsNullOrEmpty(useCallerNameAndNumber))
                    {
                        List<string> split = useCallerNameAndNumber.Split('|').ToList();
                        if (split.Count == 2)
                        {
                            Logger.Log(this, Level.WARN, "Using Name [{0}] and Number [{1}] for Bridge due to special case", split[0], split[1]);
                            bridgeBDevice.Id = split[1];
                            bridgeBDevice.CLID = split[0];
                        }
                    }
                }

                // Both raw unique ids are stored unchanged on the event, whatever swap decided for
                // the connection.
                fsEvent.BridgeAUniqueId = GetValue(FreeSwitchEventKeys.BridgeAUniqueId, this.mParsedData);
                fsEvent.BridgeBUniqueId = GetValue(FreeSwitchEventKeys.BridgeBUniqueId, this.mParsedData);

                // Lists every device entry in the log line so the final device mapping can be
                // traced.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine();

                foreach (var value in fsEvent.DeviceIds)
                {
                    stringBuilder.AppendLine($"DeviceType [{value.DeviceType}] Id [{value.Id}] DeviceName [{value.CLID}]");
                }
                     
                Logger.Log(this,Level.INFO,
                    "GenerateBridgeEvent - CallID: [{0}] - TimeStamp: [{1}] - Cause: [{2}] - EventType: [{3}] - BridgeAUniqueId: [{4}] - BridgeBUniqueId: [{5}] DeviceIdInfo [{6}]",
                    fsEvent.ConnectionID.CallId,
                    fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    fsEvent.Cause,
                    eventType,
                    fsEvent.BridgeAUniqueId,
                    fsEvent.BridgeBUniqueId, 
                    stringBuilder.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Builds hangup-style call-state events. The base event becomes ConnectionCleared, and the
        /// hangup cause maps to an EventCause, staying conference when no cause is present. When a
        /// cause exists or the channel is Paused, the device list is rebuilt as just the releasing
        /// device and the calling device. Unpark, park and conference mute reuse this builder and
        /// then override state and type.
        /// </summary>
        private ConversationEvent GenerateCallStateEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                fsEvent = this.CreateBaseConversation();
                fsEvent.Cause = EventCause.conference;
                fsEvent.EventType = EventType.ConnectionCleared;
                string cause = this.GetValue(FreeSwitchEventKeys.HangupCause, this.mParsedData);
                switch (cause.ToUpperInvariant())
                {
                    case "USER_BUSY":
                        fsEvent.Cause = EventCause.busy;
                        break;
                    case "CALL_REJECTED":
                        fsEvent.Cause = EventCause.CallRejectedCause;
                        break;
                    case "NORMAL_CLEARING":
                        fsEvent.Cause = EventCause.normal;
                        // NORMAL_CLEARING on a channel in the NWEvent state becomes Idle.
                        // GetFsEvent drops such results for CHANNEL_CALLSTATE, and the
                        // custom-hangup step below turns them into CallCleared.
                        if (fsEvent.DeviceState == DeviceState.NWEvent)
                        {
                            fsEvent.DeviceState = DeviceState.Idle;
                            Logger.Log(this,Level.INFO, "GenerateCallStateEvent -Setting HangUp DeviceState to Hangup because this is a blind transfer with a custom patch");

                        }
                        break;
                    case "ORIGINATOR_CANCEL":
                        fsEvent.Cause = EventCause.callCancelled;
                        break;
                    case "NO_USER_RESPONSE":
                        fsEvent.Cause = EventCause.FWConflictObjectSecondary;
                        break;
                    case "ATTENDED_TRANSFER":
                        fsEvent.Cause = EventCause.AttendedtransferCause;
                        break;
                    case "NO_ANSWER":
                        fsEvent.Cause = EventCause.NoAnswer;
                        break;
                    case "NO_ROUTE_DESTINATION":
                        fsEvent.Cause = EventCause.NoRouteDestination;
                        break;
                    case "PICKED_OFF":
                        fsEvent.Cause = EventCause.callPickup;
                        break;
                    default:
                        // Unknown non-empty causes become Unknown and are logged; an empty cause
                        // keeps the conference cause.
                        if (!string.IsNullOrEmpty(cause))
                        {
                            fsEvent.Cause = EventCause.Unknown;
                            Logger.Log(this,Level.INFO, "GenerateCallStateEvent - HangUp Cause {0} .", cause);
                        }
                        break;
                }

                // The releasing number comes from the caller number for ORIGINATOR_CANCEL and from
                // the channel name otherwise, both through GetDeviceNumber. All base devices are
                // cleared, including any holding or transfer entries, and the connection's device
                // id is synced to the releasing number. For example, a channel name giving 1001
                // and a caller number 2002 produce ReleasingDevice 1001, CallingDevice 2002 and
                // ConnectionID.DeviceId 1001.
                if (!string.IsNullOrEmpty(cause) || fsEvent.DeviceState == DeviceState.Paused)
                {
                    // Override the CallID and DeviceID

                    var channelName = string.Empty;
                    if (cause == "ORIGINATOR_CANCEL")
                    {
                        channelName = this.GetValue(FreeSwitchEventKeys.CallerNumber, this.mParsedData).GetDeviceNumber();
                    }
                    else
                    {
                        channelName = this.GetValue(FreeSwitchEventKeys.ChannelName, this.mParsedData).GetDeviceNumber();
                    }

                    fsEvent.ConfMemberId = this.GetValue(FreeSwitchEventKeys.ConferenceMemberId, this.mParsedData).GetDeviceNumber();
                    fsEvent.DeviceIds.Clear();
                    fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.ReleasingDevice, Id = channelName.GetDeviceNumber() });

                    var otherDeviceNumber = this.GetValue(FreeSwitchEventKeys.CallerNumber, this.mParsedData).GetDeviceNumber();

                    Logger.Log(this,Level.INFO,
                        "GenerateCallStateEvent - {0} event. channelName: [{1}] ReleasingDevice [{2}] OtherDevice [{3}]",
                        fsEvent.DeviceState.ToString(), channelName, channelName.GetDeviceNumber(), otherDeviceNumber);
                    // At this point DeviceIds holds only the releasing device, so FirstOrDefault
                    // finds it.
                    var firstddeviceId = fsEvent.DeviceIds.FirstOrDefault().Id;
                    if (fsEvent.ConnectionID.DeviceId != firstddeviceId)
                    {
                        Logger.Log(this,Level.INFO, "GenerateCallStateEvent Overwriting Device ID from [{0}] to [{1}]", fsEvent.ConnectionID.DeviceId, firstddeviceId);
                        fsEvent.ConnectionID.DeviceId = firstddeviceId;
                    }

                    fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.CallingDevice, Id = otherDeviceNumber.GetDeviceNumber() });
                }

                // A custom hangup flag that parses as true, on an event with a hangup cause, sets
                // cause APICommandCause and type Disconnected, or CallCleared when the state was
                // set to Idle above. Non-boolean or false values change nothing.
                string isHangupString = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableHangup), this.mParsedData);
                bool hangup;
                if (bool.TryParse(isHangupString, out hangup))
                {
                    if (hangup)
                    {
                        if (!string.IsNullOrEmpty(cause))
                        {
                            fsEvent.Cause = EventCause.APICommandCause;
                            fsEvent.EventType = EventType.Disconnected;
                            if (fsEvent.DeviceState == DeviceState.Idle)
                            {
                                fsEvent.EventType = EventType.CallCleared;
                            }
                        }
                    }
                }

                Logger.Log(this,Level.INFO,
                    "GenerateCallStateEvent - CallID: [{0}] - TimeStamp: [{1}] - DeviceState: [{2}] - Cause: [{3}]" +
                    "- CallDirection: [{4}] - FreeSwitchOriginatingCallid: [{5}] - EventType: [{6}]",
                    fsEvent.ConnectionID.CallId,
                    fsEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    fsEvent.DeviceState,
                    fsEvent.Cause,
                    fsEvent.CallDirection,
                    fsEvent.FreeSwitchOriginatingCallid,
                    fsEvent.EventType);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Puts the digit text from the event into a DTMF object on the base event. The base event
        /// is built before the try, so only the digit lookup and the log are guarded.
        /// </summary>
        private ConversationEvent GenerateDtmfEvent()
        {
            ConversationEvent fSEvent = this.CreateBaseConversation();
            try
            {
                string dtmfDigit = this.GetValue(FreeSwitchEventKeys.DtmfDigit, this.mParsedData);

                fSEvent.Dtmf = new DTMF() { dtmfChar = dtmfDigit };
                fSEvent.EventType = EventType.DTMF;
                Logger.Log(this,Level.INFO, "GenerateDTMFEvent - CallID: [{0}] - TimeStamp: [{1}] DTMF generated", fSEvent.ConnectionID.CallId, fSEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fSEvent;
        }

        /// <summary>
        /// Builds playback events directly, without the base builder. They carry only the
        /// originator call id, the conference id, IsNative, the time and a single CalledDevice
        /// entry with no number. The file path comes from the current-application key, and the
        /// response text is only logged. Playback start, playback stop and the PlaybackError from
        /// GenerateExecuteResponse all use it.
        /// </summary>
        private ConversationEvent GenerateAudioMediaEvent(AudioMediaStatus audioMediaState)
        {
            ConversationEvent fSEvent = null;
            try
            {
                string callId = this.GetValue(FreeSwitchEventKeys.OriginatorCallId, this.mParsedData);

                double eventTimestamp = 0;
                // An unparsable timestamp leaves 0, so the event time is the Unix epoch.
                double.TryParse(this.GetValue(FreeSwitchEventKeys.EventDateTimestamp, this.mParsedData), out eventTimestamp);
                var time = GetDateTime(eventTimestamp);
                string event_response = this.GetValue(FreeSwitchEventKeys.CurrentApplicationResponse, this.mParsedData);
                fSEvent = new ConversationEvent
                {
                    Time = time,
                    Media = MediaFamilyType.Voice,
                    Cause = EventCause.conference,
                    EventType = EventType.MediaCallQualityChanged,
                    AudioMediaState = audioMediaState,
                    PlaybackFilePath = this.GetValue(FreeSwitchEventKeys.CurrentApplication, this.mParsedData),
                    IsNative = string.Equals(GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsNative), this.mParsedData), "true", StringComparison.InvariantCultureIgnoreCase),
                    ConferenceID = GetValue(FreeSwitchEventKeys.ConferenceID, this.mParsedData),
                    ConnectionID = new ConnectionId
                    {
                        CallId = callId
                    },
                    CallLinkageData =
                        new ConversationLinkageData
                        {
                            GlobalCallId = callId
                        },
                    DeviceIds = new List<DeviceId>
                            {
                                new DeviceId
                                {
                                    DeviceType = DeviceType.CalledDevice
                                }
                            }
                };

                Logger.Log(this,Level.INFO, "GenerateAudioMediaEvent - CallID: [{0}] - TimeStamp: [{1}] - AudioMediaState: [{2}] AudioFile: [{3}] Reason [{4}]", callId, time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"), audioMediaState.ToString(), fSEvent.PlaybackFilePath, event_response);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fSEvent;
        }

        /// <summary>
        /// Turns registration failures into Failed events with UnavailableCause. The TO-USER value
        /// fills the connection's device id and both device entries, and TO-HOST becomes the
        /// originating IP address. There is no try block here, so an exception reaches GetFsEvent's
        /// catch and the result is null.
        /// </summary>
        private ConversationEvent GenerateRegisterFailure()
        {
            double eventTimestamp = 0;
            double.TryParse(
                this.GetValue(FreeSwitchEventKeys.EventDateTimestamp, this.mParsedData),
                out eventTimestamp);
            var time = GetDateTime(eventTimestamp);
            string orignatingipaddress = this.GetValue("TO-HOST", this.mParsedData);
            var fsEvent = new ConversationEvent
            {
                Time = time,
                Media = MediaFamilyType.Voice,
                EventType = EventType.Failed,
                Cause = EventCause.UnavailableCause, 
                PlaybackFilePath = string.Empty,
                AudioMediaState = (AudioMediaStatus)(-1),
                ConnectionIDs = new List<ConnectionId>(),
                OriginatingIPAddress = orignatingipaddress,
                ConnectionID = new ConnectionId
                {
                    CallId = this.GetValue(FreeSwitchEventKeys.OriginatorCallId, this.mParsedData),
                    DeviceId = this.GetValue("TO-USER", this.mParsedData)
                    },
                            DeviceIds = new List<DeviceId>
                        {
                            new DeviceId()
                                {
                                    DeviceType = DeviceType.CallingDevice,
                                    Id = GetValue("TO-USER", this.mParsedData)
                                },
                                new DeviceId()
                                {
                                    DeviceType = DeviceType.CalledDevice,
                                    Id = GetValue("TO-USER", this.mParsedData)
                                }
                        }
                    };
            
            return fsEvent;
        }


        /// <summary>
        /// Handles conference maintenance events by conference action. The default result is a
        /// CallState event with conference cause. play-file becomes ConfPlaybackComplete, or
        /// ConfPlaybackError with the error value as StatusCode; play-file-done becomes Stop;
        /// add-member becomes Conferenced with the member's party and id. Mute and unmute replace
        /// the event with a call-state event marked Held or Retrieved, and unknown actions return
        /// the default event.
        /// </summary>
        private ConversationEvent GenerateConferenceEvent()
        {
            ConversationEvent conferenceEvent = null;
            try
            {
                string action = this.GetValue(FreeSwitchEventKeys.ConferenceAction, this.mParsedData);
                double timeStamp = 0;
                double.TryParse(this.GetValue(FreeSwitchEventKeys.EventDateTimestamp, this.mParsedData), out timeStamp);
                var time = GetDateTime(timeStamp);
                conferenceEvent = new ConversationEvent
                {
                    Time = time,
                    Media = MediaFamilyType.Voice,
                    EventType = EventType.CallState,
                    Cause = EventCause.conference,
                    PlaybackFilePath = string.Empty,
                    AudioMediaState = (AudioMediaStatus)(-1),
                    ConferenceID = GetValue(FreeSwitchEventKeys.ConferenceID, this.mParsedData),
                    ConnectionIDs = new List<ConnectionId>(),
                    ConnectionID = new ConnectionId
                    {
                        CallId = GetValue(FreeSwitchEventKeys.OriginatorCallId, this.mParsedData)
                    },
                    DeviceIds = new List<DeviceId>()
                };

                // Actions are compared in lower case, so "Add-Member" also matches.
                if (!string.IsNullOrEmpty(action))
                {
                    if (action.ToLower() == "play-file")
                    {
                        // The conference error value decides success: any non-empty text counts as
                        // an error and is kept verbatim as StatusCode.
                        string status = GetValue(FreeSwitchEventKeys.ConferenceError, this.mParsedData);
                        if (string.IsNullOrEmpty(status))
                        {
                            conferenceEvent.EventType = EventType.MediaCallQualityChanged;
                            conferenceEvent.AudioMediaState = AudioMediaStatus.ConfPlaybackComplete;
                            conferenceEvent.PlaybackFilePath = GetValue(FreeSwitchEventKeys.ConferenceFile, this.mParsedData);
                        }
                        else
                        {
                            conferenceEvent.EventType = EventType.MediaCallQualityChanged;
                            conferenceEvent.AudioMediaState = AudioMediaStatus.ConfPlaybackError;
                            conferenceEvent.StatusCode = status;
                        }
                    }
                    else if (action.ToLowerInvariant() == "play-file-done")
                    {
                        conferenceEvent.EventType = EventType.MediaCallQualityChanged;
                        conferenceEvent.AudioMediaState = AudioMediaStatus.Stop;
                        conferenceEvent.PlaybackFilePath = GetValue(FreeSwitchEventKeys.ConferenceFile, this.mParsedData);
                    }
                    else if (action.ToLowerInvariant() == "add-member")
                    {
                        conferenceEvent.EventType = EventType.Conferenced;
                        conferenceEvent.Cause = EventCause.ConferenceEnteredCause;
                        conferenceEvent.ConferencedParty = this.GetValue(FreeSwitchEventKeys.ConferencedParty, this.mParsedData).GetDeviceNumber();
                        conferenceEvent.ConfMemberId = this.GetValue(FreeSwitchEventKeys.ConferenceMemberId, this.mParsedData).GetDeviceNumber();
                    }
                    else if (action.ToLowerInvariant() == "mute-member")
                    {
                        // The mute branch discards the event built above and starts from
                        // GenerateCallStateEvent, then adds a HoldingDevice for the muted party.
                        // Because that builder can clear the device list, the holding entry may
                        // sit beside just the releasing and calling devices.
                        conferenceEvent = this.GenerateCallStateEvent();
                        conferenceEvent.DeviceState = DeviceState.HELD;
                        conferenceEvent.EventType = EventType.Held;
                        conferenceEvent.ConferencedParty = this.GetValue(FreeSwitchEventKeys.ConferencedParty, this.mParsedData).GetDeviceNumber();
                        conferenceEvent.DeviceIds.Add(new DeviceId(DeviceType.HoldingDevice, conferenceEvent.ConferencedParty));
                    }
                    else if (action.ToLowerInvariant() == "unmute-member")
                    {
                        conferenceEvent = this.GenerateCallStateEvent();
                        conferenceEvent.DeviceState = DeviceState.ACTIVE;
                        conferenceEvent.EventType = EventType.Retrieved;
                        conferenceEvent.ConferencedParty = this.GetValue(FreeSwitchEventKeys.ConferencedParty, this.mParsedData).GetDeviceNumber();
                        // Every device entry, whatever its type, gets the unmuted party's number,
                        // and so does the connection.
                        conferenceEvent.DeviceIds.ForEach(d => d.Id = conferenceEvent.ConferencedParty);
                        conferenceEvent.ConnectionID.DeviceId = conferenceEvent.ConferencedParty;
                    }
                }

                // Only events whose type changed from the default CallState are logged, so
                // unrecognised or missing actions leave no log line.
                if (conferenceEvent.EventType != EventType.CallState)
                {
                    Logger.Log(this,Level.INFO,
                   "GenerateConferenceEvent - TimeStamp: [{0}] - ConferenceID: [{1}] - EventType: [{2}] - EventCause: [{3}]" +
                   "AudioMediaState: [{4}] AudioFile: [{5}], ConferencedParty: [{6}]",
                   time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                   conferenceEvent.ConferenceID,
                   conferenceEvent.EventType.ToString(),
                   conferenceEvent.Cause.ToString(),
                   conferenceEvent.AudioMediaState.ToString(),
                   conferenceEvent.AudioMediaState == AudioMediaStatus.ConfPlaybackError ? conferenceEvent.StatusCode : conferenceEvent.PlaybackFilePath,
                   conferenceEvent.ConferencedParty);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return conferenceEvent;
        }

        /// <summary>
        /// Routes CHANNEL_EXECUTE_COMPLETE by application, and the first match wins:
        /// speech-detection completions, then speak, then wait-for-silence, then failed playback.
        /// Anything else becomes a generic MediaCallQualityChanged event with the custom device
        /// state, the call and conference ids, and no devices.
        /// </summary>
        private ConversationEvent GenerateExecuteResponse()
        {
            string application = this.GetValue(FreeSwitchEventKeys.Application, this.mParsedData);
            string appResponse = this.GetValue(FreeSwitchEventKeys.ApplicationResponse, this.mParsedData);
            string appData = this.GetValue(FreeSwitchEventKeys.ApplicationData, this.mParsedData);
            string answerState = this.GetValue(FreeSwitchEventKeys.AnswerState, this.mParsedData);
            string bridgeHangupCause = this.GetValue("VARIABLE_BRIDGE_HANGUP_CAUSE", this.mParsedData);

            // The play-and-detect-speech constant matches in any case. The detect-speech constant
            // uses the default case-sensitive comparison and also needs application data "stop" in
            // any case.
            if (string.Equals(
                application,
                FreeSwitchApplications.PlayAndDetectSpeech,
                StringComparison.InvariantCultureIgnoreCase)
                || (string.Equals(application, FreeSwitchApplications.DetectSpeech) && string.Equals(appData, "stop", StringComparison.InvariantCultureIgnoreCase)))
            {
                return this.GenerateRecognitionCompleteEvent();
            }

            if (string.Equals(application, FreeSwitchApplications.Speak, StringComparison.InvariantCultureIgnoreCase))
            {
                return this.GenerateSpeakCompleteEvent();
            }

            if (string.Equals(application, FreeSwitchApplications.WaitForSilence, StringComparison.InvariantCultureIgnoreCase))
            {
                return this.GenerateWaitForSilenceEvent();
            } 
            
            // Playback counts as failed only when the response is not exactly "FILE PLAYED", the
            // answer state is not "hangup" and there is no bridge hangup cause. For example, an
            // empty response on a live channel gives PlaybackError, while the same response after
            // hangup falls through to the generic event.
            if (string.Equals(application, FreeSwitchApplications.Playback, StringComparison.InvariantCultureIgnoreCase) && appResponse != "FILE PLAYED"
                && answerState != "hangup" && string.IsNullOrEmpty(bridgeHangupCause))
            {
                Logger.Log(this,Level.WARN, "PlaybackError being generated due to appResponse [{0}] AnswerState:[{1}] BridgeHangupCause", appResponse, answerState, bridgeHangupCause);
                return this.GenerateAudioMediaEvent(AudioMediaStatus.PlaybackError);
            }
            string callId = this.GetValue(FreeSwitchEventKeys.OriginatorCallId, this.mParsedData);
            // The generic result is built directly rather than from the base event, so it has no
            // devices, time or direction set here.
            return new ConversationEvent()
            {
                DeviceState = this.GetCustomDeviceState(this.mParsedData),
                AudioMediaState = (AudioMediaStatus)(-1),
                EventType = EventType.MediaCallQualityChanged,
                DeviceIds = new List<DeviceId>(),
                IsNative =
                        string.Equals(
                        GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsNative), this.mParsedData),
                        "true",
                        StringComparison.InvariantCultureIgnoreCase),
                ConnectionIDs = new List<ConnectionId>(),
                ConnectionID = new ConnectionId()
                {
                    CallId = callId
                },
                ConferenceID = GetValue(FreeSwitchEventKeys.ConferenceID, this.mParsedData)
            };
        }

        /// <summary>
        /// Maps the Channel-Call-State value to a DeviceState, ignoring case. On a failed parse,
        /// TryParse leaves the enum's default value, which is returned after a warning. UserBusy is
        /// reported as RINGING.
        /// </summary>
        private DeviceState GetDeviceState(IDictionary<string, string> mParsedData)
        {
            string deviceState = this.GetValue(FreeSwitchEventKeys.ChannelCallState, mParsedData);
            DeviceState deviceEventState;
            if (!Enum.TryParse(deviceState, true, out deviceEventState))
            {
                Logger.Log(this,Level.WARN, "{0} - Unknown Channel-Call-State [{1}] in event", this, deviceState);
            }

            if (deviceEventState == DeviceState.UserBusy)
            {
                deviceEventState = DeviceState.RINGING;
            }

            return deviceEventState;
        }

        /// <summary>
        /// Maps the custom state variable, ignoring case: UNHELD to ACTIVE, HOLD to HELD, TRANSFER
        /// to DeviceStateWork. GetValue returns an empty string for a missing key, so an absent
        /// variable reaches the default branch and gives Connected like any other text.
        /// </summary>
        private DeviceState GetCustomDeviceState(IDictionary<string, string> mParsedData)
        {
            string state = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableState), mParsedData);
            if (state != null)
            {
                switch (state.ToUpper())
                {
                    case "UNHELD":
                        return DeviceState.ACTIVE;
                    case "HOLD":
                        return DeviceState.HELD;
                    case "TRANSFER":
                        return DeviceState.DeviceStateWork;
                    default:
                        return DeviceState.Connected;
                }
            }
           
            return DeviceState.Connected;
        }

        /// <summary>
        /// Builds background-job replies without the base builder. They carry the job id, command,
        /// argument, status and result in BgApiResponse, with no connection id set. The status is
        /// OK when the command-status text contains "OK" in any case, and ERROR otherwise,
        /// including when it is missing.
        /// </summary>
        private ConversationEvent GenerateBackgroundJobResponseEvent()
        {
            ConversationEvent fsEvent = null;
            try
            {
                string jobUuid = this.GetValue(FreeSwitchEventKeys.JobUuid, this.mParsedData);
                string jobCommand = this.GetValue(FreeSwitchEventKeys.JobCommand, this.mParsedData);
                string jobCommandArg = this.GetValue(FreeSwitchEventKeys.JobCommandArg, this.mParsedData);

                JobStatus jobStatus = JobStatus.ERROR; 
                if(this.GetValue(FreeSwitchEventKeys.CommandStatus, this.mParsedData).Contains(JobStatus.OK.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    jobStatus = JobStatus.OK;
                }
                string jobCommandResult = this.GetValue(FreeSwitchEventKeys.CommandResult, this.mParsedData);

                double eventTimestamp = 0;
                double.TryParse(this.GetValue(FreeSwitchEventKeys.EventDateTimestamp, this.mParsedData), out eventTimestamp);
                var time = GetDateTime(eventTimestamp);
                fsEvent = new ConversationEvent
                {
                    Time = time,
                    Media = MediaFamilyType.Voice,
                    Cause = EventCause.MRCPEventCause,
                    EventType = EventType.ThirdPartyCallAttempt,
                    DeviceIds = new List<DeviceId>(),
                    ConnectionIDs = new List<ConnectionId>(),
                    ConferenceID = GetValue(FreeSwitchEventKeys.ConferenceID, this.mParsedData),
                    OriginatingIPAddress = GetValue(FreeSwitchEventKeys.CallerNetworkAddress, this.mParsedData),
                    BgApiResponse = new BackgroundJobResponse()
                    {
                        JobID = jobUuid,
                        JobCommand = jobCommand,
                        JobArg = jobCommandArg,
                        JobStatus = jobStatus,
                        JobResult = jobCommandResult
                    }
                };

                Logger.Log(this,Level.INFO,
                    "GenerateBackgroundJobResponseEvent - JobId: [{0}] - TimeStamp: [{1}] - JobCmd: [{2}] - JobArg: [{3}] - JobCmdStatus: [{4}] - JobCmdResult: [{5}]",
                    jobUuid,
                    time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    jobCommand,
                    jobCommandArg,
                    jobStatus,
                    jobCommandResult);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Core builder used by most event types. It resolves direction, destination and domain,
        /// DNIS, state, override variables (from this event or the linked-call map) and
        /// silent-monitor ids. It fills ConnectionID, CallLinkageData and a DeviceIds list that
        /// starts with four entries in a fixed order. Failures are logged and the partly filled
        /// event is still returned, so ConnectionID or DeviceIds may be unset.
        /// </summary>
        private ConversationEvent CreateBaseConversation()
        {
            ConversationEvent fsEvent = new ConversationEvent();
            // The first step copies only entries whose key starts with "VARIABLE_"
            // (case-sensitive) into PropertyBag. That bag is what CHANNEL_CREATE stores in the
            // linked-call map and what outbound ringing legs search later.
            try
            {
                // Extract the metadata from the event
                fsEvent.PropertyBag = this.mParsedData.Where(x => x.Key.StartsWith("VARIABLE_")).ToDictionary(x => x.Key, x => x.Value);

                // callId is the originator call id and becomes the global call id.
                // originatingDevice holds the active-party call id, which is used as
                // ConnectionID.CallId and as the linked-call key.
                string callId = this.GetValue(FreeSwitchEventKeys.OriginatorCallId, this.mParsedData); 
                string originatingDevice = this.GetValue(FreeSwitchEventKeys.ActivePartyCallId, this.mParsedData);
                string initiatingDeviceName = this.GetValue(FreeSwitchEventKeys.AniName, this.mParsedData);
                string otherPartyCallId = this.GetValue(FreeSwitchEventKeys.OtherPartyCallId, this.mParsedData);
                string callDirection = this.GetValue(FreeSwitchEventKeys.CallerDirection, this.mParsedData);

                string freeSwitchHostIP = this.GetValue(FreeSwitchEventKeys.FSHostIP, this.mParsedData);

                string destinationDeviceId = string.Empty;
                string originatingipaddress = string.Empty;
                CallDirection enumCallDirection;
                // An unparsable direction is only warned about. The event keeps the CallDirection
                // its constructor gave it, and enumCallDirection stays at the enum default, which
                // the Outbound checks below then see.
                if (Enum.TryParse(callDirection, true, out enumCallDirection))
                {
                    fsEvent.CallDirection = enumCallDirection;
                }
                else
                {
                    Logger.Log(this,Level.WARN, "{0} - Unknown Caller-Direction [{1}] in event", this, callDirection);
                }

                fsEvent.HostIP = freeSwitchHostIP;  // IP address of the FS Server

                this.GetDestinationAndDomain(this.mParsedData, out destinationDeviceId, out originatingipaddress);
                // DNIS starts from the DNIS variable, or from the callee number on outbound legs.
                // It is replaced by the destination number when empty, or when the dialplan ran,
                // the destination is not "park" and the custom state is not HELD. For example,
                // inbound, dialplan executed, destination 2001 and state Connected give DNIS 2001
                // even if the DNIS variable says 3000.
                string dnisValue = this.GetValue(FreeSwitchEventKeys.DnisVariable, this.mParsedData);
                if (enumCallDirection == CallDirection.Outbound)
                {
                    dnisValue = this.GetValue(FreeSwitchEventKeys.CalleeNumber, this.mParsedData);
                }

                bool executedDialPlan = false;
                bool.TryParse(this.GetValue(FreeSwitchEventKeys.ExecutedDialPlan, this.mParsedData), out executedDialPlan);
                var customvariableState = GetCustomDeviceState(this.mParsedData);
                if (string.IsNullOrEmpty(dnisValue) || (executedDialPlan && destinationDeviceId != "park" && customvariableState != DeviceState.HELD))
                {
                    dnisValue = destinationDeviceId;
                }

                string isInboundString = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsInitialDirectionOutbound), this.mParsedData);
                bool isInitialDirectionOutbound = string.Equals(isInboundString, "true", StringComparison.InvariantCultureIgnoreCase);

                string dnis = this.GetValue(FreeSwitchEventKeys.CallerNumber, this.mParsedData);
                double eventTimestamp;
                double.TryParse(this.GetValue(FreeSwitchEventKeys.EventDateTimestamp, this.mParsedData), out eventTimestamp);
                var time = GetDateTime(eventTimestamp);
                fsEvent.FreeSwitchOriginatingCallid = this.GetValue(FreeSwitchEventKeys.FreeSwitchOriginatingCallid, this.mParsedData);
                fsEvent.OtherLoopbackLegUuid = this.GetValue(FreeSwitchEventKeys.OtherLoopbackLegUuid, this.mParsedData);
                fsEvent.IsAcdCall = string.Equals(GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsAcd), this.mParsedData), "true", StringComparison.InvariantCultureIgnoreCase);
                fsEvent.Time = time;
                fsEvent.Media = MediaFamilyType.Voice;
                fsEvent.MediaType = MediaType.Audio;
                fsEvent.OriginatingIPAddress = originatingipaddress;
                fsEvent.IsNative = string.Equals(GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableIsNative), this.mParsedData), "true", StringComparison.InvariantCultureIgnoreCase);
                Guid siteId = Guid.Empty;
                Guid.TryParse(this.GetValue(FreeSwitchEventKeys.CallerContext, this.mParsedData), out siteId);
                fsEvent.SiteId = siteId;

                // Strips everything up to and including the first colon, so "sip:1001" becomes
                // "1001". dnisValue may already hold the unstripped value, which is only passed
                // through GetDeviceNumber later.
                if (destinationDeviceId.Contains(":"))
                {
                    destinationDeviceId = destinationDeviceId.Remove(0, destinationDeviceId.IndexOf(":") + 1);
                }

                // A ringing channel whose destination is an endpoint or queue reports that
                // destination as DNIS, taking precedence over the rules above.
                fsEvent.DeviceState = this.GetDeviceState(this.mParsedData);
                if (fsEvent.DeviceState == DeviceState.RINGING && FSHelper.IsEndpointOrQueue(destinationDeviceId))
                {
                    Logger.Log(this,Level.INFO, "Setting the destination number [{0}] to the called number [{1}] because most likely the queue is overflow and ringing", destinationDeviceId, dnisValue);
                    dnisValue = destinationDeviceId;
                }

                // A "park" destination number forces Paused, overriding the parsed channel state
                // and therefore the ringing checks below.
                if (this.GetValue(FreeSwitchEventKeys.DestinationNumber, this.mParsedData) == "park")
                {
                    fsEvent.DeviceState = DeviceState.Paused;
                }

                fsEvent.IsRemovingHold =
                    string.Equals(GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomIsRemovingHold), this.mParsedData), "true", StringComparison.InvariantCultureIgnoreCase);

                string moDnis = GetValue(FreeSwitchEventKeys.CallerName, this.mParsedData);
                string dest = GetValue(FreeSwitchEventKeys.CalleeName, this.mParsedData);

                var dnisnumber = enumCallDirection == CallDirection.Outbound ? dnis : destinationDeviceId;

                string overrideCallingDevice = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice), this.mParsedData);
                string overrideCalledDevice = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice), this.mParsedData);
                string transferringDeviceNumber = this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableTransferringDeviceNumber), this.mParsedData);
                // Override variables count only on legs flagged as initially outbound. On other
                // legs they are cleared here and can only come back from the linked-call map
                // below; the transferring device number is kept either way.
                if (!isInitialDirectionOutbound)
                {
                    overrideCallingDevice = string.Empty;
                    overrideCalledDevice = string.Empty;
                }

                bool surpressProcessingNativeEvent = false;
                // SurpressProcessingNativeEvent follows the consultation-transfer variable when it
                // parses as a boolean, and otherwise keeps its default.
                if (Boolean.TryParse(GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomConsulationTransfer), this.mParsedData), out surpressProcessingNativeEvent))
                {
                    fsEvent.SurpressProcessingNativeEvent = surpressProcessingNativeEvent;
                }

                // Outbound ringing legs are marked ignorable when the initial-direction-outbound
                // flag is set, and they look up the map entry stored under this leg's active-party
                // call id. Each override still empty here is taken from that stored PropertyBag
                // under the upper-cased variable key and then blanked there, so it is handed out
                // once. For example, an override calling device of 5000 stored at channel creation
                // fills this leg and leaves an empty string for any later leg.
                if (fsEvent.DeviceState == DeviceState.RINGING && enumCallDirection == CallDirection.Outbound)
                {
                    fsEvent.IgnoreEvent = isInitialDirectionOutbound;

                    if (sLinkedCalls.ContainsKey(originatingDevice))
                    {
                        string overrideCallingKey = FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice).ToUpper();
                        string overrideCalledKey = FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice).ToUpper();
                        string transferringDeviceKey = FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableTransferringDeviceNumber).ToUpper();
                        if (string.IsNullOrEmpty(overrideCallingDevice))
                        {
                            if (sLinkedCalls[originatingDevice].ContainsKey(overrideCallingKey))
                            {
                                overrideCallingDevice = sLinkedCalls[originatingDevice][overrideCallingKey];
                                sLinkedCalls[originatingDevice][overrideCallingKey] = "";
                            }
                        }

                        if (string.IsNullOrEmpty(overrideCalledDevice))
                        {
                            if (sLinkedCalls[originatingDevice].ContainsKey(overrideCalledKey))
                            {
                                overrideCalledDevice = sLinkedCalls[originatingDevice][overrideCalledKey];
                                sLinkedCalls[originatingDevice][overrideCalledKey] = "";
                            }
                        }

                        if (string.IsNullOrEmpty(transferringDeviceNumber))
                        {
                            if (sLinkedCalls[originatingDevice].ContainsKey(transferringDeviceKey))
                            {
                                transferringDeviceNumber = sLinkedCalls[originatingDevice][transferringDeviceKey];
                                sLinkedCalls[originatingDevice][transferringDeviceKey] = "";
                            }
                        }
                    }
                }


                // Outbound legs start the DNIS number from the caller number, but a
                // dialplan-routed non-ACD outbound leg uses the destination instead; inbound legs
                // use the destination. A non-empty override calling device then wins outright and
                // is not passed through GetDeviceNumber.
                if (enumCallDirection == CallDirection.Outbound && executedDialPlan && !fsEvent.IsAcdCall)
                {
                    dnisnumber = destinationDeviceId;
                }

                dnisnumber = !string.IsNullOrEmpty(overrideCallingDevice) ? overrideCallingDevice : FSHelper.GetDeviceNumber(dnisnumber);

                // The silent-monitor agent and supervisor call ids are read here and applied to
                // the devices after the list is built.
                fsEvent.ElderixSilentMonitorAgentCallId = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixSilentMonitorAgentCallId), this.mParsedData);
                string supervisorCallId = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixSilentMonitorSupervisorCallId), this.mParsedData);
                fsEvent.ConferenceID = GetValue(FreeSwitchEventKeys.ConferenceID, this.mParsedData);
                // The connection pairs the active-party call id with the chosen DNIS number, while
                // CallLinkageData carries the originator call id as the global call id.
                fsEvent.ConnectionID = new ConnectionId
                {
                    CallId = originatingDevice,
                    DeviceId = dnisnumber
                };
                fsEvent.CallLinkageData =
                    new ConversationLinkageData
                    {
                        GlobalCallId = callId,
                    };
                    // The order Calling, Called, LocalOrCalled, EventDestination is relied on by
                    // log lines that index DeviceIds[0], [1] and [2]. Overrides replace the
                    // calling and called numbers, while EventDestination always uses the DNIS
                    // value. The LocalOrCalled call-id test reads fsEvent.EventType, which this
                    // method has not assigned, so it sees the value a new ConversationEvent starts
                    // with.
                    fsEvent.DeviceIds = new List<DeviceId>
                        {
                            new DeviceId()
                                {
                                    DeviceType = DeviceType.CallingDevice,
                                    Id = string.IsNullOrEmpty(overrideCallingDevice) ? dnis.GetDeviceNumber() : overrideCallingDevice.GetDeviceNumber(),
                                    CLID = moDnis,
                                    DeviceCallid = otherPartyCallId
                                },
                                new DeviceId()
                                {
                                    DeviceType = DeviceType.CalledDevice,
                                    Id = string.IsNullOrEmpty(overrideCalledDevice) ? dnisValue.GetDeviceNumber() : overrideCalledDevice.GetDeviceNumber(),
                                    CLID = dest,
                                    DeviceCallid = originatingDevice
                                },
                                new DeviceId()
                                {
                                    DeviceType = DeviceType.LocalOrCalled,
                                    Id = GetInitatingDeviceDN(fsEvent.CallDirection, this.mParsedData, fsEvent.CallDirection, isInboundString, isInitialDirectionOutbound, overrideCallingDevice),
                                    CLID = initiatingDeviceName,
                                    DeviceCallid = (enumCallDirection == CallDirection.Outbound && (fsEvent.EventType == EventType.Delivered || fsEvent.EventType == EventType.Queued)) ? string.Empty : callId
                                },
                                new DeviceId()
                                {
                                    DeviceType = DeviceType.EventDestination,
                                    Id = dnisValue.GetDeviceNumber(),
                                    CLID = dest,
                                    DeviceCallid = otherPartyCallId
                                }
                        };
                    

                    // A custom transferring device adds a TransferConference entry. Its call id is
                    // the initial call id on outbound legs and the originator call id otherwise.
                    if (!string.IsNullOrEmpty(transferringDeviceNumber))
                {
                    fsEvent.DeviceIds.Add(
                        new DeviceId()
                        {
                            DeviceType = DeviceType.TransferConference,
                            Id = transferringDeviceNumber,
                            DeviceCallid = enumCallDirection == CallDirection.Outbound ? 
                                this.GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableInitialCallId), this.mParsedData) 
                                : callId
                        });
                }

                // A HoldingDevice comes from the custom holding variable when the custom state is
                // HELD, or else from the channel name when the parsed channel state is HELD. The
                // first uses the originator call id, the second the active-party call id.
                string holdingDevice = GetValue(FSHelper.AppendVariable(FreeSwitchEventKeys.ElderixCustomVariableHoldingDevice), this.mParsedData);
                if (!string.IsNullOrEmpty(holdingDevice) && GetCustomDeviceState(this.mParsedData) == DeviceState.HELD)
                {
                    fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.HoldingDevice, Id = holdingDevice, DeviceCallid = callId });
                }
                else if (fsEvent.DeviceState == DeviceState.HELD)
                {
                    string holdChannelNumber = GetValue(FreeSwitchEventKeys.ChannelName, this.mParsedData).GetDeviceNumber();
                    fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.HoldingDevice, Id = holdChannelNumber, DeviceCallid = originatingDevice });
                }

                // On silent-monitor legs, the event destination and the called device take the
                // supervisor call id, and the calling device takes the agent call id. An
                // Eavesdropper entry is added from the caller number and name with the
                // active-party call id.
                if (!string.IsNullOrEmpty(fsEvent.ElderixSilentMonitorAgentCallId))
                {
                    var destinationDevice = fsEvent.DeviceIds.FirstOrDefault(x => x.DeviceType == DeviceType.EventDestination);
                    if (destinationDevice != null)
                    {
                        destinationDevice.DeviceCallid = supervisorCallId;
                    }

                    var bridgeBDevice = fsEvent.DeviceIds.FirstOrDefault(x => x.DeviceType == DeviceType.CalledDevice);
                    if (bridgeBDevice != null)
                    {
                        bridgeBDevice.DeviceCallid = supervisorCallId;
                    }

                    var bridgeADevice = fsEvent.DeviceIds.FirstOrDefault(x => x.DeviceType == DeviceType.CallingDevice);
                    if (bridgeADevice != null)
                    {
                        bridgeADevice.DeviceCallid = fsEvent.ElderixSilentMonitorAgentCallId;
                    }

                    fsEvent.DeviceIds.Add(new DeviceId { DeviceType = DeviceType.Eavesdropper, Id = dnis.GetDeviceNumber(), CLID = moDnis, DeviceCallid = originatingDevice });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fsEvent;
        }

        /// <summary>
        /// Speak completion reuses the base event and only sets PlaybackComplete as the media state
        /// and SpeakComplete as the type.
        /// </summary>
        private ConversationEvent GenerateSpeakCompleteEvent()
        {
            ConversationEvent audioMediaEvent = this.CreateBaseConversation();
            audioMediaEvent.AudioMediaState = AudioMediaStatus.PlaybackComplete;
            audioMediaEvent.EventType = EventType.SpeakComplete;
            return audioMediaEvent;
        }

        /// <summary>
        /// Wait-for-silence completion returns the base event typed EventDebug; the application
        /// response is only logged at DEBUG.
        /// </summary>
        private ConversationEvent GenerateWaitForSilenceEvent()
        {
            ConversationEvent waitForSilenceEvent = this.CreateBaseConversation();
            waitForSilenceEvent.EventType = EventType.EventDebug;
            string responseString = this.GetValue(FreeSwitchEventKeys.ApplicationResponse, this.mParsedData);
            Logger.Log(this, Level.DEBUG, "Received GenerateWaitForSilenceEvent - response={0}", responseString);
            return waitForSilenceEvent;
        }

        /// <summary>
        /// Handles speech recognition results, from DETECTED_SPEECH events or from execute-complete
        /// of the detect applications. It returns a DetectSpeech event whose Cause and Speech list
        /// come from either a completion cause code or a parsed recognition result. A "closed"
        /// speech type returns null, which GetFsEvent passes on. A final NORMAL_CLEARING hangup
        /// cause overrides whatever cause was derived.
        /// </summary>
        private ConversationEvent GenerateRecognitionCompleteEvent()
        {
            Logger.Log(this,Level.DEBUG, "Received GenerateRecognizeCompleteEvent");
            ConversationEvent recogCompleteEvent = this.CreateBaseConversation();
            recogCompleteEvent.EventType = Messaging.EventType.DetectSpeech;
            try
            {
                EventCause eventCause = EventCause.RecognitionUnknownCause;
                List<SpeechInterpretation> speech = new List<SpeechInterpretation>();
                string eventName = this.GetValue(FreeSwitchEventKeys.EventName, this.mParsedData);
                string detectedSpeechResult = null;
                if (string.Equals(eventName, "DETECTED_SPEECH", StringComparison.InvariantCultureIgnoreCase))
                {
                    string speechType = this.GetValue(FreeSwitchEventKeys.SpeechType, this.mParsedData);
                    // The speech-type checks ignore case. "begin-speaking" reports
                    // RecognitionStartCause with an empty result, so nothing is parsed below.
                    if (!string.IsNullOrEmpty(speechType) && string.Equals(speechType, "closed", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return null;
                    }
                    else if (!string.IsNullOrEmpty(speechType) && string.Equals(speechType, "begin-speaking", StringComparison.InvariantCultureIgnoreCase))
                    {
                        detectedSpeechResult = string.Empty;
                        eventCause = EventCause.RecognitionStartCause;
                    }
                    else
                    {
                        // Otherwise the result is the first entry whose value mentions
                        // "interpretation", joined as key followed by value, or null when none
                        // does.
                        detectedSpeechResult =
                            this.mParsedData.Where(
                                p => p.Value.Contains("interpretation", StringComparison.InvariantCultureIgnoreCase))
                                .Select(s => s.Key + s.Value).FirstOrDefault();
                    }

                    // When there is no result, a completion cause is padded to three digits before
                    // lookup, so "2" becomes "002". A NoMatch mapping adds one NOMATCH
                    // interpretation with confidence 0.
                    string cause = this.GetValue(FreeSwitchEventKeys.SpeechCompletionCause, this.mParsedData);
                    if (string.IsNullOrEmpty(detectedSpeechResult) && !string.IsNullOrEmpty(cause))
                    {
                        eventCause = RecogCompletionCauseToEventCause(MRCPHelper.GetRecognitionCompletionCause(cause.PadLeft(3, '0')));
                        if (eventCause == EventCause.RecognitionNoMatchCause)
                        {
                            speech.Add(new SpeechInterpretation()
                            {
                                Input = "NOMATCH",
                                Confidence = 0
                            });
                        }
                    }
                }
                else
                {
                    string application = this.GetValue(FreeSwitchEventKeys.Application, this.mParsedData);
                    string appData = this.GetValue(FreeSwitchEventKeys.ApplicationData, this.mParsedData);
                    // On execute-complete events, detect-speech with data "stop" gives StopCause
                    // and no result is read. Otherwise the result comes from the detect-speech
                    // result key, falling back to its variable form.
                    if (application.ToLowerInvariant() == FreeSwitchApplications.DetectSpeech && appData.ToLowerInvariant() == "stop")
                    {
                        eventCause = EventCause.StopCause;
                    }
                    else
                    {
                        detectedSpeechResult = this.GetValue(FreeSwitchEventKeys.DetectSpeechResult, this.mParsedData);
                        if (string.IsNullOrEmpty(detectedSpeechResult))
                        {
                            detectedSpeechResult = this.GetValue(FreeSwitchEventKeys.VariableDetectSpeechResult, this.mParsedData);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(detectedSpeechResult))
                {
                    // A result that carries a "Completion-Cause:" header is treated as a cause
                    // code: the label is removed, the text trimmed, and its first three characters
                    // used, so "Completion-Cause: 002" gives "002". Fewer than three remaining
                    // characters make Substring throw; the catch logs it and returns the event
                    // without Cause or Speech set here.
                    if (detectedSpeechResult.Contains("Completion-Cause:"))
                    {
                        eventCause = RecogCompletionCauseToEventCause(MRCPHelper.GetRecognitionCompletionCause(detectedSpeechResult.Replace("Completion-Cause:", "").Trim().Substring(0, 3)));
                        if (eventCause == EventCause.RecognitionNoMatchCause)
                        {
                            speech.Add(new SpeechInterpretation()
                            {
                                Input = "NOMATCH",
                                Confidence = 0
                            });
                        }
                    }
                    else
                    {
                        // Any other result is parsed as recognition output. At least one
                        // interpretation gives RecognitionSuccessCause with that list; none gives
                        // RecognitionErrorCause with an empty list.
                        List<SpeechInterpretation> speechInterpretationList = MRCPHelper.ParseRecognitionResult(detectedSpeechResult);
                        if (speechInterpretationList != null && speechInterpretationList.Count > 0)
                        {
                            eventCause = EventCause.RecognitionSuccessCause;
                            speech = speechInterpretationList;
                        }
                        else
                        {
                            eventCause = EventCause.RecognitionErrorCause;
                        }
                    }
                }

                // A NORMAL_CLEARING hangup cause (exact case) replaces any recognition cause with
                // normal, while the speech list is kept.
                if(GetValue(FreeSwitchEventKeys.HangupCause, mParsedData) == "NORMAL_CLEARING")
                {
                    eventCause = EventCause.normal;
                }

                recogCompleteEvent.Cause = eventCause;
                recogCompleteEvent.Speech = speech;
                // The log shows the single interpretation and its confidence, "multiple" for
                // several successful ones, or blank otherwise.
                Logger.Log(this,Level.INFO,
                    "GenerateRecognizeCompleteEvent - CallID: [{0}] - TimeStamp: [{1}] - Cause [{2}] - Speech: [{3}] - Confidence: [{4}]",
                    recogCompleteEvent.ConnectionID.CallId,
                    recogCompleteEvent.Time.ToString("MM/dd/yyyy hh:mm:ss.fff tt"),
                    eventCause.ToString(),
                    speech.Count == 1 ? speech[0].Input : eventCause == EventCause.RecognitionSuccessCause ? "multiple" : string.Empty,
                    speech.Count == 1 ? speech[0].Confidence : 0);
            }
            catch (Exception ex)
            {
                Logger.Log(this,Level.ERROR, "Error generating RecognizeComplete event - CallID: [{0}]", recogCompleteEvent.ConnectionID.CallId);
                Logger.Log(ex);
            }

            return recogCompleteEvent;
        }

        /// <summary>
        /// Converts MRCP completion causes to event causes. Both timeout kinds become NoInput,
        /// max-speech timeout becomes Timeout, and anything unlisted becomes Unknown.
        /// </summary>
        private static EventCause RecogCompletionCauseToEventCause(RecogCompletionCause cause)
        {
            switch (cause)
            {
                case RecogCompletionCause.Success:
                    return EventCause.RecognitionSuccessCause;
                case RecogCompletionCause.Timeout:
                case RecogCompletionCause.SilenceTimeout:
                    return EventCause.RecognitionNoInputCause;
                case RecogCompletionCause.MaxSpeechTimeout:
                    return EventCause.RecognitionTimeoutCause;
                case RecogCompletionCause.NoMatch:
                    return EventCause.RecognitionNoMatchCause;
                default:
                    return EventCause.RecognitionUnknownCause;
            }
        }

        /// <summary>
        /// Every lookup goes through here. The key is upper-cased with the invariant culture and
        /// looked up exactly, so entries are found only under their upper-case form unless the
        /// map's comparer ignores case. A missing key gives an empty string rather than null, so
        /// callers can call Contains and ToLower on absent keys. A null key or map is logged and
        /// also gives an empty string.
        /// </summary>
        private string GetValue(string key, IDictionary<string, string> data)
        {
            var val = string.Empty;
            try
            {
                key = key.ToUpperInvariant();
                if (data.ContainsKey(key))
                {
                    val = data[key];
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return val;
        }

        /// <summary>
        /// Converts a timestamp in microseconds since the Unix epoch by dividing by one million
        /// first. For example, 1,500,000 becomes 1.5 seconds after the epoch, and 0 becomes the
        /// epoch itself. The result has unspecified kind; if AddSeconds overflows, the catch logs
        /// it and the current local time is returned.
        /// </summary>
        private static DateTime GetDateTime(double timeStamp)
        {
            var result = DateTime.Now;

            try
            {
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                result = epoch.AddSeconds(timeStamp / 1000000);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return result;
        }

        /// <summary>
        /// Dumps every parsed pair with the event's call id when the logger accepts the level,
        /// which is DEBUG by default and INFO for unbridges. Any key containing
        /// VARIABLE_DIGITS_DIALED, ignoring case, is written as asterisks instead of its value.
        /// </summary>
        private void LogAllParsedData(IDictionary<string, string> parsedData, Level level = Level.DEBUG)
        {
            if (Logger.ShouldLog(level))
            {
                try
                {
                    string callId = GetValue(FreeSwitchEventKeys.OriginatorCallId, parsedData);
                    foreach (KeyValuePair<string, string> pair in parsedData)
                    {
                        if (pair.Key.ToUpper().Contains("VARIABLE_DIGITS_DIALED"))
                        {
                            Logger.Log(this,level, "CallId: [{0}] - [{1}] = [{2}]", callId, pair.Key, "******");
                        }
                        else
                        {
                            Logger.Log(this,level, "CallId: [{0}] - [{1}] = [{2}]", callId, pair.Key, pair.Value);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
        }
    }
}
