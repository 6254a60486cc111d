/*
 * Wraps one conversation event from the platform gateway in the call-linking view that the base
 * class works with. The constructor stores the event, media and time, then picks the primary and
 * secondary devices. It then lower-cases the call ids the event carries into both the inherited
 * callIds collection and a SIPGlobalCallId, and derives a record key from the event. After that,
 * TraceEventType maps event type and cause to a trace category. IsSegmentCloseEvent,
 * IsCallEndEvent and IgnoreForTrace apply their rule tables only on offboard media.
 * UpdateCallParticipants adds or removes each affected device in a caller-owned map of device key
 * to device id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
using EventCause = Elderix.PlatformGateway.Messaging.EventCause;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using jaltaRen.BAL.DataAnalysis.Properties;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// A conversation event can affect a list of devices, so participant changes are applied per
    /// device in UpdateCallParticipants, and the single-device joined and left flags only log and
    /// return false.
    /// </summary>
    public class ConversationEventData : CallEventData
    {
        /// <summary>
        /// Every derived property and helper reads this event; within this class it is assigned
        /// only in the constructor.
        /// </summary>
        public ConvEvent ConversationEvent { get; private set; }
        /// <summary>
        /// Receives the same lower-cased call ids as callIds. It also keeps the calling and called
        /// leg ids, taken from the CallERId and ACDQueue device entries.
        /// </summary>
        public SIPGlobalCallId SipGcid { get; private set; }
        public bool OtherPartyRetrievedOnBridgeEvt { get; set; }

        public override bool IsParticipantJoinedEvent
        {
            get
            {
                // Reaching this getter is logged at Critical level and it always answers false.
                // Conversation events must go through UpdateCallParticipants instead.
                Logger.Log(Level.Critical, "IsParticipantJoinedEvent should not be called for ConversationEventData since the event may contain a list of devices not just one.");
                return false;
            }
        }

        protected override bool IsParticipantLeftEvent
        {
            get
            {
                // Same guard as the joined flag: logged at Critical and always false.
                Logger.Log(Level.Critical, "IsParticipantLeftEvent should not be called for ConversationEventData since the event may contain a list of devices not just one.");
                return false;
            }
        }

        public override bool ShouldAddSecondaryDevice
        {
            get
            {
                bool shouldAdd = false;
                // The media-server check runs before the event type is looked at, so a media
                // server is refused even on CallCleared or Delivered.
                if (ConversationEvent.PrimaryDevice is MediaServer)
                {
                    // never add mediaserver as participant
                    return false;
                }

                // Only CallCleared and Delivered ask for the secondary device to be added. For
                // example, Delivered with an employee primary gives true, while Held with the same
                // primary gives false.
                switch (ConversationEvent.EventType)
                {
                    case EventType.CallCleared:
                    case EventType.Delivered:
                        shouldAdd = true;
                        break;
                }
                return shouldAdd;
            }
        }

        /// <summary>
        /// Each device in AffectedDevices is checked on its own, so one event can add some entries
        /// and remove others. The map belongs to the caller and is changed in place.
        /// </summary>
        public override void UpdateCallParticipants(IDictionary<Guid, string> callParticipants, ConvMetadata metaDataInfo)
        {
            foreach (var device in ConversationEvent.AffectedDevices)
            {
                CheckCallParticipant(device, callParticipants, metaDataInfo);
            }
        }


        /// <summary>
        /// Check if the device is/isn't part of the call based on the device and event type, if it is then add/remove the device from the device guid and callID map
        /// </summary>
        private void CheckCallParticipant(Device device, IDictionary<Guid, string> callParticipants, ConvMetadata metaDataInfo)
        {
            // Both flags start false and are filled through ref by EventAffectsMe. A null device,
            // or a false return, leaves the map untouched.
            bool deviceLeft = false;
            bool deviceJoined = false;
            if (device != null && device.EventAffectsMe(ConversationEvent, ref deviceJoined, ref deviceLeft))
            {
                // Trace lines go out at Verbose when the linker-trace setting is on, otherwise at
                // Diagnostic. ShouldLog guards the formatting of the metadata string.
                Level level = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Verbose : Level.Diagnostic;

                // If EventAffectsMe reports both joined and left, joined wins, because the else-if
                // then skips the removal.
                if (deviceJoined)
                {
                    // A repeated join is ignored and the first stored id is kept, so Add never
                    // sees a duplicate key here.
                    if (!callParticipants.ContainsKey(device.PKey))
                    {
                        callParticipants.Add(device.PKey, device.ID);
                        if (Logger.ShouldLog(level))
                        {
                            Logger.Log(level, "LinkerTrace CheckCallParticipant Add {0} - Count {1} - {2}", device.ID, callParticipants.Count, metaDataInfo.ToString());
                        }
                    }
                }
                else if (deviceLeft)
                {
                    // Removing a key that is not in the map changes nothing, so a leave for a
                    // device that never joined is harmless. The trace line is still written.
                    callParticipants.Remove(device.PKey);
                    if (Logger.ShouldLog(level))
                    {
                        Logger.Log(level, "LinkerTrace CheckCallParticipant Remove {0} - Count {1} - {2}", device.ID, callParticipants.Count, metaDataInfo.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Maps the gateway event type onto a trace category, refined by event cause or device
        /// state for several types. Any type not listed falls to Unknown. GetEventCause returns
        /// this same value as an int.
        /// </summary>
        public override CallEventDataType TraceEventType
        {
            get
            {
                switch (ConversationEvent.EventType)
                {
                    case EventType.AgentWorkTimeRemove:
                        return CallEventDataType.RemWorktimer;
                    case EventType.JoinACDGroupReq:
                        return CallEventDataType.JoinGroup;
                    case EventType.LeaveACDGroupReq:
                        return CallEventDataType.LeaveGroup;
                    case EventType.AgentLoginReq:
                        return CallEventDataType.AgentLogin;
                    case EventType.AgentLogoutReq:
                        return CallEventDataType.AgentLogout;
                    case EventType.AgentDoNotDisturbRemove:
                        return CallEventDataType.AgtRemDnd;
                    case EventType.MNRemove:
                        return CallEventDataType.RemMkb;
                    case EventType.AgentDoNotDisturbSet:
                        return CallEventDataType.AgtSetDnd;
                    case EventType.MNSet:
                        return CallEventDataType.SetMkb;
                    case EventType.Ringing:
                        return CallEventDataType.Ringing;
                    case EventType.CallCleared:
                        // Requeue causes are tested before the agent-decline causes, and any other
                        // cause is a plain CallCleared. For example, cause CancelOffer gives
                        // AgentDeclined, and cause Requeue gives Requeued.
                        if (ConversationEvent.EventCause == EventCause.Requeue || ConversationEvent.EventCause == EventCause.END_QUEUING)
                        {
                            return CallEventDataType.Requeued;
                        }
                        if (ConversationEvent.EventCause == EventCause.CancelOffer || ConversationEvent.EventCause == EventCause.NO_ACD_AGENTS)
                        {
                            return CallEventDataType.AgentDeclined;
                        }
                        return CallEventDataType.CallCleared;
                    case EventType.CallState:
                        // CallState is decided by device state alone: Idle counts as cleared,
                        // RINGING as ringing, and any other state is Unknown.
                        if (ConversationEvent.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.Idle)
                        {
                            return CallEventDataType.CallCleared;
                        }
                        else if (ConversationEvent.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.RINGING)
                        {
                            return CallEventDataType.Ringing;
                        }

                        return CallEventDataType.Unknown;
                    case EventType.Conferenced:
                        return CallEventDataType.Conferenced;
                    case EventType.Delivered:
                        // Delivered events split by cause. A parked call counts as abandoned, and
                        // newCall or Requeue as diverted. Any cause not named here ends as
                        // Dequeued.
                        if (ConversationEvent.EventCause == EventCause.CallParked)
                        {
                            return CallEventDataType.Abandoned;
                        }
                        else if (ConversationEvent.EventCause == EventCause.newCall || ConversationEvent.EventCause == EventCause.Requeue)
                        {
                            return CallEventDataType.Diverted;
                        }
                        else if (ConversationEvent.EventCause == EventCause.callNotAnswered)
                        {
                            return CallEventDataType.Unavailable;
                        }
                        return CallEventDataType.Dequeued;
                    case EventType.OriginatedDevice:
                        return CallEventDataType.Ringing;
                    case EventType.CallInformation:
                        return CallEventDataType.Requeued;
                    case EventType.DialToneOn:
                        return CallEventDataType.Established;
                    case EventType.Offered:
                        // Offered gets a category only when IsOutbound says the call goes out; an
                        // inbound offer is Unknown.
                        if (IsOutbound())
                        {
                            return CallEventDataType.Originated;
                        }

                        return CallEventDataType.Unknown;
                    case EventType.NetworkReached:
                        return CallEventDataType.Failed;
                    case EventType.Held:
                        return CallEventDataType.Held;
                    case EventType.ServiceInitiatedReq:
                        return CallEventDataType.Originated;
                    case EventType.Diverted:
                        // A diversion caused by CancelOffer or timeout is reported as a requeue;
                        // any other cause as Queued.
                        if (ConversationEvent.EventCause == EventCause.CancelOffer || ConversationEvent.EventCause == EventCause.timeout)
                        {
                            return CallEventDataType.Requeued;
                        }

                        return CallEventDataType.Queued;
                    case EventType.QueueDoNotDisturbRemove:
                        return CallEventDataType.QueueRemDnd;
                    case EventType.QueueDoNotDisturbSet:
                        return CallEventDataType.QueueSetDnd;
                    case EventType.Retrieved:
                        return CallEventDataType.Retrieved;
                    case EventType.SetAccountCode:
                        return CallEventDataType.SetAccountCode;
                    case EventType.Transferred:
                        return CallEventDataType.Transferred;
                    case EventType.WorkTimer:
                        // WorkTimer reports removal only for WorkTimeDeleted; every other cause
                        // reads as setting the timer.
                        if (ConversationEvent.EventCause == EventCause.WorkTimeDeleted)
                        {
                            return CallEventDataType.RemWorktimer;
                        }
                        return CallEventDataType.SetWorktimer;
                    case EventType.Network:
                        // Network is the reverse of Offered: outbound gives Unknown and anything
                        // else gives Ringing.
                        if (IsOutbound())
                        {
                             return CallEventDataType.Unknown;
                        }
                        return CallEventDataType.Ringing;
                    case EventType.AriCallDumpedCallNode:
                        // As in SipIgnoreForTrace and SipCallEnd, only the
                        // ANSWERING_AGENT_IS_UNAVAILABLE cause gives this type a meaning.
                        if (ConversationEvent.EventCause == EventCause.ANSWERING_AGENT_IS_UNAVAILABLE)
                        {
                            return CallEventDataType.CallCleared;
                        }
                        return CallEventDataType.Unknown;
                    case EventType.AriNewCall:
                        return CallEventDataType.Bridged;
                    default:
                        return CallEventDataType.Unknown;
                }
            }
        }

        /// <summary>
        /// Segment close, call end and trace-ignore rules apply only on offboard (SIP) media
        /// nodes. On any other node all three properties are false.
        /// </summary>
        public override bool IsSegmentCloseEvent
        {
            // The && short-circuits, so the Sip rule methods, which read metadata and agent state,
            // run only for offboard media.
            get { return Media.NodeType.IsOffboardMedia() && SipSegmentClose(); }
        }

        public override bool IsCallEndEvent
        {
            get { return Media.NodeType.IsOffboardMedia() && SipCallEnd(); }
        }

        public override bool IgnoreForTrace { get { return Media.NodeType.IsOffboardMedia() && SipIgnoreForTrace(); } }

        public ConversationEventData(ConvEvent cEvent)
        {
            // SipGcid must exist before ExtractCallIds adds ids to it.
            SipGcid = new SIPGlobalCallId();

            // Assigned first because ExtractDevice, ExtractCallIds and the record key all read the
            // property, not the parameter.
            ConversationEvent = cEvent;
            Media = cEvent.Media;
            EventTime = cEvent.EventTime;

            // Devices are picked before the call ids; the record key is computed last, once the
            // event is fully stored.
            ExtractDevice();
            ExtractCallIds();

            UniqueEventPkey = RecordKeyGenerator.GetRecordKey(ConversationEvent);
        }

        /// <summary>
        /// True only when the primary device is an Employee whose active voice agent is a ConvAgent
        /// on an MveSipPbx media server and whose overriding state is Worktimer. Any missing link
        /// in that chain gives false. SipIgnoreForTrace uses this to drop parked Delivered events.
        /// </summary>
        private bool IsCancelDuringWorktimer()
        {
            var device = ConversationEvent.PrimaryDevice;
            if (device != null)
            {
                var employee = device as Employee;
                if (employee != null)
                {
                    var agent = employee.ActiveVoiceAgent as ConvAgent;
                    if (agent != null && agent.MediaServer.PBXType == PbxType.MveSipPbx)
                    {
                        return agent.GetOverridingState() == AgentStates.Worktimer;
                    }
                }
            }
            return false;
        }

        public override int GetEventCause()
        {
            // Returns the trace category as an int, not the gateway EventCause value.
            return (int)TraceEventType;
        }

        public override int GetEventType()
        {
            // Reports the primary device's type number, or 0 when no primary device was found.
            if (RawDevice != null)
            {
                return (int)RawDevice.Type;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// With an ACDQueue entry, the call counts as internal when caller and called id entries
        /// are both present with equal Id. For example, caller 2001 and called 2001 give true.
        /// Without a queue entry, it instead counts as internal when the Employee entry's ConvAgent
        /// is in the LogIn overriding state.
        /// </summary>
        public bool IsInternalToQueue()
        {
            var callingId = ConversationEvent.GetDeviceIdByType(DeviceType.CallERId);
            var calledId = ConversationEvent.GetDeviceIdByType(DeviceType.CalledId);
            var queue = ConversationEvent.GetDeviceByType(DeviceType.ACDQueue) as Queue;

            var isInternal = false;

            if (queue != null)
            {
                if ((callingId != null) && (calledId != null) && (callingId.Id == calledId.Id))
                {
                    isInternal = true;
                }
            }
            else
            {
                var employee = ConversationEvent.GetDeviceByType(DeviceType.Employee) as Employee;
                if (employee != null)
                {
                    var agent = employee.ActiveVoiceAgent as ConvAgent;
                    if (agent != null)
                    {
                        if (agent.GetOverridingState() == AgentStates.LogIn)
                        {
                            isInternal = true;
                        }
                    }
                }
            }

            return isInternal;
        }

        public bool IsACD()
        {
            // IsACD only appears to be findable from the metadata on monitoring events.
            return ConversationEvent.ConversationMetadata.IsACD;
        }

        public bool IsOutbound()
        {
            // The called side is taken from the ACDQueue entry, not from the CalledId entry.
            var calling = ConversationEvent.GetDeviceIdByType(DeviceType.CallERId);
            var called = ConversationEvent.GetDeviceIdByType(DeviceType.ACDQueue);

            // A queue entry, when present, decides the result on its own; a bare caller id is
            // considered only when no queue entry exists.
            if (called != null)
            {
                // If the metadata names the queue entry's id as a queue or endpoint, the call is
                // inbound, and the checks below are not reached.
                if (ConversationEvent.ConversationMetadata.IsQueueOrEndpoint(ConversationEvent, called.Id))
                {
                    return false;
                }

                // A native event whose queue entry carries the ANI is treated as outbound.
                if (ConversationEvent.IsNative 
                    && ConversationEvent.ConversationMetadata != null 
                    && called.Id == ConversationEvent.ConversationMetadata.ANI)
                {
                    return true;
                }

                // When the caller id equals the ANI and the caller is an employee with a
                // ConvAgent, the agent's own IsOutbound decides. Any other case with a queue entry
                // returns false.
                if (calling != null && calling.Id == ConversationEvent.ConversationMetadata.ANI)
                {
                    var employee = ConversationEvent.GetDeviceByType(DeviceType.CallERId) as Employee;
                    if (employee != null)
                    {
                        var agent = employee.ActiveVoiceAgent as ConvAgent;
                        if (agent != null)
                        {
                            return agent.IsOutbound();
                        }
                    }
                }
                return false;
            }

            // With no queue entry, the presence of any caller id marks the call outbound. For
            // example, a lone CallERId entry gives true, and no entries at all give false.
            if (calling != null)
            {
                return true;
            }

            return false;
        }

        private void ExtractDevice()
        {
            // The primary may stay null; SipIgnoreForTrace and GetEventType both handle a null
            // RawDevice.
            RawDevice = GetPrimaryDeviceFromConversationEvent(ConversationEvent);
            SecondaryDevice = GetSecondaryDeviceFromConversationEvent(ConversationEvent);
        }

        private void ExtractCallIds()
        {
            // Every id is lower-cased with the invariant culture before it is stored, so later
            // lookups match regardless of case. The global call id is added without a null or
            // empty check.
            callIds.Add(ConversationEvent.GlobalCallId.ToLowerInvariant());
            SipGcid.AddCallId(ConversationEvent.GlobalCallId.ToLowerInvariant());

            if (ConversationEvent.DeviceIDs != null)
            {
                foreach (DeviceId id in ConversationEvent.DeviceIDs)
                {
                    // Device entries without a call id are skipped entirely, including for the leg
                    // assignments.
                    if (!string.IsNullOrEmpty(id.DeviceCallid))
                    {
                        callIds.Add(id.DeviceCallid.ToLowerInvariant());
                        SipGcid.AddCallId(id.DeviceCallid.ToLowerInvariant());
                        // Leg ids keep their original case, unlike the ids added to the
                        // collections. A later entry of the same type overwrites an earlier one.
                        if (id.DeviceType == DeviceType.ACDQueue)
                        {
                            SipGcid.calledleg = id.DeviceCallid;
                        }

                        if (id.DeviceType == DeviceType.CallERId)
                        {
                            SipGcid.callingleg = id.DeviceCallid;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(ConversationEvent.OriginalCallId))
            {
                // OriginalCallId may hold a comma-separated list. Pieces are neither trimmed nor
                // filtered, so "a, b" stores "a" and " b", and "a,,b" also stores an empty id.
                if (ConversationEvent.OriginalCallId.Contains(","))
                {
                    foreach (string originalCallId in ConversationEvent.OriginalCallId.Split(','))
                    {
                        callIds.Add(originalCallId.ToLowerInvariant());
                        SipGcid.AddCallId(originalCallId.ToLowerInvariant());
                    }
                }
                else
                {
                    callIds.Add(ConversationEvent.OriginalCallId.ToLowerInvariant());
                    SipGcid.AddCallId(ConversationEvent.OriginalCallId.ToLowerInvariant());
                }
            }

            // The single ConnectionID contributes its CallId whenever the object is present. The
            // ConnectionIDs list below only contributes non-empty ids.
            if (ConversationEvent.ConnectionID != null)
            {
                callIds.Add(ConversationEvent.ConnectionID.CallId.ToLowerInvariant());
                SipGcid.AddCallId(ConversationEvent.ConnectionID.CallId.ToLowerInvariant());
            }

            if (!string.IsNullOrEmpty(ConversationEvent.TransferId))
            {
                callIds.Add(ConversationEvent.TransferId.ToLowerInvariant());
                SipGcid.AddCallId(ConversationEvent.TransferId.ToLowerInvariant());
            }

            if (ConversationEvent.ConnectionIDs != null)
            {
                foreach (ConnectionId cId in ConversationEvent.ConnectionIDs)
                {
                    if (!string.IsNullOrEmpty(cId.CallId))
                    {
                        callIds.Add(cId.CallId.ToLowerInvariant());
                        SipGcid.AddCallId(cId.CallId.ToLowerInvariant());
                    }
                }
            }
        }

        private static Device GetPrimaryDeviceFromConversationEvent(ConvEvent cEvent)
        {
            var device = cEvent.PrimaryDevice;
            // The fallback applies only to DialToneOn events that lack a primary device. It tries
            // the queue entry first, then the caller entry. Other event types keep a null primary
            // as is.
            if (cEvent.PrimaryDevice == null && cEvent.EventType == EventType.DialToneOn)
            {
                device = cEvent.GetDeviceByType(DeviceType.ACDQueue);

                if (device == null)
                {
                    device = cEvent.GetDeviceByType(DeviceType.CallERId);
                }
            }

            return device;
        }

        private static Device GetSecondaryDeviceFromConversationEvent(ConvEvent cEvent)
        {
            // The secondary device is taken as is, with no fallback.
            return cEvent.SecondaryDevice;
        }

        private bool SipIgnoreForTrace()
        {
            bool ignoreForTrace = false;

            // A missing primary device starts the result at true. The switch can still reset it to
            // false, for example for OriginatedDevice, or for Offered when the call is outbound.
            if (RawDevice == null) { ignoreForTrace = true; }

            switch (ConversationEvent.EventType)
            {
                // Network events and the connection-level event types below are never traced.
                case EventType.Network:
                    ignoreForTrace = true;
                    break;
                case EventType.Ringing:
                case EventType.Established:
                case EventType.ConnectionCleared:
                case EventType.ConnectedRetrieved:
                case EventType.OriginatedConnection:
                case EventType.ConnectionNotAvailable:
                case EventType.ConnectionBridged:
                case EventType.ConnectionPartyDropped:
                case EventType.AriNewCall:
                    ignoreForTrace = true;
                    break;
                case EventType.AriCallDumpedCallNode:
                    // Matches TraceEventType: the event is kept only when an answering agent was
                    // unavailable.
                    ignoreForTrace = (ConversationEvent.EventCause != EventCause.ANSWERING_AGENT_IS_UNAVAILABLE);
                    break;
                case EventType.CallState:
                    // Any state other than Idle is ignored first. RINGING is then looked at again:
                    // if the call is not self-calling, it is kept only when the primary is a
                    // StatisticsEmployee. An Idle state leaves the starting value, so Idle with no
                    // primary stays ignored.
                    if (ConversationEvent.DeviceState != global::Elderix.PlatformGateway.Messaging.DeviceState.Idle)
                    {
                        ignoreForTrace = true;
                    }

                    // RONA on enterprise where it appears as a REM to an agent followed by a ring.
                    if (ConversationEvent.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.RINGING)
                    {
                        if (!ConversationEvent.ConversationMetadata.IsSelfCalling())
                        {
                            if (ConversationEvent.PrimaryDevice != null && (ConversationEvent.PrimaryDevice is StatisticsEmployee))
                            {
                                ignoreForTrace = false;
                            }
                            else
                            {
                                ignoreForTrace = true;
                            }
                        }
                    }
                    break;
                case EventType.OriginatedDevice:
                    // Only an outbound, self-calling origination is dropped. Every other
                    // OriginatedDevice event is traced, even without a primary device.
                    if (IsOutbound())
                    {   
                        if (ConversationEvent.ConversationMetadata != null 
                            && ConversationEvent.ConversationMetadata.IsSelfCalling())
                        {
                            ignoreForTrace = true;
                        }
                        else
                        {
                           ignoreForTrace = false; 
                        }
                    }
                    else
                    {
                        ignoreForTrace = false;
                    }
                    break;
                case EventType.Offered:
                    // An Offered event is traced only for outbound calls, which mirrors
                    // TraceEventType returning Unknown for inbound offers.
                    if (IsOutbound())
                    {
                        ignoreForTrace = false;
                    }
                    else
                    {
                        ignoreForTrace = true;
                    }
                    break;
                case EventType.DialToneOn:
                    // A self-calling dial tone returns true at once and skips the device checks
                    // below.
                    if (ConversationEvent.ConversationMetadata.IsSelfCalling())
                    {
                        return true;
                    }
                    // The queue entry and the caller entry are read as employees. Process owner is
                    // the id of the Employee entry.
                    var secDevice = ConversationEvent.GetDeviceByType(DeviceType.ACDQueue) as Employee;
                    var primaryDevice = ConversationEvent.GetDeviceByType(DeviceType.CallERId) as Employee;
                    var processOwnerId = ConversationEvent.GetDeviceIdByType(DeviceType.Employee);

                    if (secDevice != null)
                    {
                        //if the agent didn't handle the call, the primaryDevice and secondary device is the same agent
                        //and then update the agent's state into RONA and then enqueue the call to the queue again
                        if (primaryDevice == secDevice)
                        {
                            // When the same agent sits on both sides, the event is kept only when
                            // a process owner is present and the cause is CallRetrieved.
                            if (processOwnerId != null && ConversationEvent.EventCause == EventCause.CallRetrieved)
                            {
                                ignoreForTrace = false;
                            }
                            else
                            {
                                ignoreForTrace = true;
                            }
                        }
                    }
                    else if (primaryDevice == null )
                    {
                        // In this case, maybe the terminating device is an outside number, ignore the event if this can't be identified to a device.
                        ignoreForTrace = true;
                    }
                    
                    break;
                case EventType.Diverted:
                    // A diversion caused by a busy ACD agent is never traced.
                    if (ConversationEvent.EventCause == EventCause.ACDAgentBusy)
                    {
                        ignoreForTrace = true;
                    }
                    break;
                case EventType.Delivered:
                    // A parked delivery is dropped only while the agent is in work time on an
                    // MveSipPbx, as decided by IsCancelDuringWorktimer.
                    if (ConversationEvent.EventCause == EventCause.CallParked && IsCancelDuringWorktimer())
                    {
                        ignoreForTrace = true;
                    }
                    break;
                default:
                    break;
            }

            return ignoreForTrace;
        }

        /// <summary>
        /// Decides whether the event ends the call. Event types not listed, and causes not listed
        /// under CallCleared or Delivered, give false.
        /// </summary>
        private bool SipCallEnd()
        {
            bool callEnd = false;

            switch (ConversationEvent.EventType)
            {
                case EventType.AgentWorkTimeRemove:
                    callEnd = true;
                    break;
                case EventType.CallCleared:
                case EventType.Delivered:
                    // CallCleared and Delivered share one cause table. For example, Delivered with
                    // callNotAnswered ends the call.
                    switch (ConversationEvent.EventCause)
                    {
                        case EventCause.CallParked:
                        case EventCause.callNotAnswered:
                            callEnd = true;
                            break;
                        case EventCause.WorkTimeDeleted:
                            // Work-time deletion ends the call only when there is no queue, or the
                            // queue has wrap-up time disabled. A queue with wrap-up enabled gives
                            // false.
                            callEnd = (ConversationEvent.ConversationMetadata.Queue == null || !ConversationEvent.ConversationMetadata.Queue.IsWrapUpTimeEnabled);
                            break;
                        case EventCause.SelfRelease:
                            // SelfRelease and NoAvailableWorkItem end the call only on native
                            // events.
                            if (ConversationEvent.IsNative)
                            {
                                callEnd = true;
                            }
                            break;
                        case EventCause.NoAvailableWorkItem:
                            if (ConversationEvent.IsNative)
                            {
                                callEnd = true;
                            }
                            break;
                    }
                    break;
                case EventType.CallState:
                    // An Idle device ends the call only when the metadata says the call is not
                    // ACD.
                    if (ConversationEvent.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.Idle && !ConversationEvent.ConversationMetadata.IsACD)
                    {
                        callEnd = true;
                    }
                    break;
                case EventType.AriCallDumpedCallNode:
                    if (ConversationEvent.EventCause == EventCause.ANSWERING_AGENT_IS_UNAVAILABLE)
                    {
                        callEnd = (ConversationEvent.ConversationMetadata.Queue == null || !ConversationEvent.ConversationMetadata.Queue.IsWrapUpTimeEnabled);
                    }
                    break;
                case EventType.WorkTimer:
                    // Unlike WorkTimeDeleted under CallCleared, this ends the call regardless of
                    // the queue's wrap-up setting.
                    if (ConversationEvent.EventCause == EventCause.WorkTimeDeleted)
                    {
                        callEnd = true;
                    }
                    break;
            }

            return callEnd;
        }

        /// <summary>
        /// Decides whether the event closes the current segment. This table differs from
        /// SipCallEnd: for example, Delivered with WorkTimeDeleted can end the call without closing
        /// a segment.
        /// </summary>
        private bool SipSegmentClose()
        {
            bool segmentClose = false;

            // These event types close a segment whatever their cause.
            switch (ConversationEvent.EventType)
            {
                case EventType.CallCleared:
                case EventType.Diverted:
                case EventType.Conferenced:
                case EventType.CallInformation:
                case EventType.DialToneOn:
                case EventType.Held:
                case EventType.Retrieved:
                case EventType.Transferred:
                case EventType.AgentWorkTimeRemove:
                case EventType.SetAccountCode:
                case EventType.WorkTimer:
                    segmentClose = true;
                    break;
                case EventType.CallState:
                    // Idle closes only for non-ACD calls. RINGING then closes regardless of ACD,
                    // and this second check overrides the first.
                    if (ConversationEvent.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.Idle && !ConversationEvent.ConversationMetadata.IsACD)
                    {
                        segmentClose = true;
                    }

                    // RONA on enterprise where it appears as a REM to an agent followed by a ring.
                    if (ConversationEvent.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.RINGING)
                    {
                        segmentClose = true;
                    }
                    break;
                case EventType.AriCallDumpedCallNode:
                    // Same condition as in SipCallEnd, so for this type segment close and call end
                    // always agree.
                    segmentClose = ( ConversationEvent.EventCause == EventCause.ANSWERING_AGENT_IS_UNAVAILABLE
                        && (ConversationEvent.ConversationMetadata.Queue == null || !ConversationEvent.ConversationMetadata.Queue.IsWrapUpTimeEnabled) );
                    break;
                case EventType.Delivered:
                    // Only these four Delivered causes close a segment; any other cause leaves it
                    // open.
                    if (ConversationEvent.EventCause == EventCause.CallParked || ConversationEvent.EventCause == EventCause.newCall || ConversationEvent.EventCause == EventCause.NOT_PERMITTED || ConversationEvent.EventCause == EventCause.callNotAnswered)
                    {
                        segmentClose = true;
                    }
                    break;
                case EventType.Network:
                    // Network is set false explicitly, the same result as any type not listed.
                    segmentClose = false;
                    break;
                case EventType.OriginatedDevice:
                    // Every origination closes a segment, whether or not IgnoreForTrace drops it.
                    segmentClose = true;
                    break;
            }

            return segmentClose;
        }
    }
}
