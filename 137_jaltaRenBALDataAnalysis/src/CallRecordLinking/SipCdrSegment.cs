/*
 * Turns conversation events into detail-record segments. Each event is classified into a
 * Disposition, and the answering, originating, destination, sender and current-queue fields are
 * then filled in the way that disposition needs, often falling back to the previous segment. The
 * constructor takes the conversation ID from the previous segment or from the conversation's
 * unique ID, joins the global call IDs within a length cap, and runs Init. Later events pass
 * through IsDuplicate, UpdateDetails and Close. A private work-timer flag, shared by
 * UpdateDetails, ShouldUpdateConvEnd and UpdateSegmentEndTime, decides whether end times may still
 * move. EndConversation finally swaps the conversation ID for the oldest or original call ID.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using System;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public class SipCdrSegment : ConversationDetailSegment
    {
        /// <summary>
        /// Becomes true on the first RemWorktimer update, or through UpdateSegmentEndTime with
        /// isWTEndEvent; nothing in this class sets it back to false.
        /// </summary>
        private bool WTIsMarkedComplete;
        /// <summary>
        /// Maximum length of the space-joined GlobalCallIds string; anything longer is cut to
        /// exactly this many characters.
        /// </summary>
        private int MaxSqlGlobalCallIDLength = 4000;
        public SipCdrSegment(CallEventData startData, ConvMetadata conv, ConversationDetailSegment previousSegment)
            : base(startData, conv, previousSegment)
        {
            // The result is null when startData is not a ConversationEventData; Init then logs an
            // error and leaves the segment fields at their defaults.
            ConversationEventData OffboardCallEvent = startData as ConversationEventData;
            // A chained segment keeps the ID of the one before it, so every segment of a
            // conversation shares one ID until another method replaces it.
            ConvId = previousSegment == null ? conv.UniqueID.ToString() : previousSegment.ConvId; 
            // Set before Init because Init overrides ConvType for OffHook, Ringing, Complete and
            // CalledPartyAnswer segments.
            ConvType = conv.IsACD ? CallType.Acd : CallType.Normal;
            Init(OffboardCallEvent);
            // IDs such as A1 and B2 become "A1 B2"; the separators count toward the length cap.
            GlobalCallIds = String.Join(" ", conv.GlobalCallIDs);
            if (GlobalCallIds.Length > MaxSqlGlobalCallIDLength)
            {
                GlobalCallIds = GlobalCallIds.Substring(0,MaxSqlGlobalCallIDLength);
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, $"SipCdrSegment ctor GlobalCallIds Field > {MaxSqlGlobalCallIDLength}, truncating to fit the database for ConvID {ConvId}");
                }
            }
            
            // A classification code overrides whatever disposition Init derived from the event
            // type.
            if (IsClassificationCode)
            {
                SegmentDisposition = Disposition.ClassificationCode;
            }
        }
        /// <summary>
        /// Only ConvId changes; the old and new values are logged at verbose level.
        /// </summary>
        public void UpdateConversationID(string conversationID)
        {
            string previousConvId = ConvId;
            ConvId = conversationID;
            if (Logger.ShouldLog(Level.Verbose))
            {
                Logger.Log(Level.Verbose, $"SipCdrSegment.UpdateConversationId Updating conversationid for event [{SegmentDisposition}] from [{previousConvId}] to [{conversationID}]");
            }
        }
        /// <summary>
        /// Treats the event as a repeat when it has the same hash as this segment's event, or when
        /// it maps to the same disposition under the rules below; non-conversation events are never
        /// duplicates.
        /// </summary>
        public override bool IsDuplicate(CallEventData data)
        {
            bool bReturn = false;
            ConversationEventData conversationEventData = data as ConversationEventData;
            if (conversationEventData != null)
            {
                // Equal hashes of the underlying conversation events count as a duplicate at once,
                // before any disposition logic runs.
                if ((EventData as ConversationEventData).ConversationEvent.GetHashCode() == conversationEventData.ConversationEvent.GetHashCode())
                {
                    return true;
                }
                Disposition disposition = ConvertEventTypeCauseToDisposition(conversationEventData);
                // Account-code events are never duplicates by disposition. Complete and Worktimer
                // events repeat only when their device is this segment's answering party, while
                // every other matching disposition repeats outright.
                if (disposition == SegmentDisposition && disposition != Disposition.AccountCode)
                {
                    if (disposition == Disposition.Complete || disposition == Disposition.Worktimer)
                    {
                        bReturn = data.Device != null && data.Device.UniqueId == AnsweringId;
                    }
                    else
                    {
                        bReturn = true;
                    }
                }
                
                var isConvEventNative = conversationEventData.ConversationEvent.IsNative;
                var convEventType = conversationEventData.ConversationEvent.EventType;
                var evtType = (EventData as ConversationEventData).ConversationEvent.EventType;
                var isCurrEvtNative = (EventData as ConversationEventData).ConversationEvent.IsNative;
                // Uses the incoming event's disposition. Same event type but differing native
                // flags marks a Complete or OffHook event as a duplicate, even when the
                // answering-party check above returned false.
                if (disposition == Disposition.Complete || disposition == Disposition.OffHook)
                {
                    if (evtType == convEventType && isConvEventNative != isCurrEvtNative)
                    {
                        bReturn = true;
                    }
                }
            }
            return bReturn;
        }
        // 72365: Linking the start worktimer event from outboud conversation to answer inbound ACD by replacing the ConvID of outbound call with an ACD ConvID
        public void LinkStartWorkTimerToAnswerACD(string answerACDConvID)
        {
            // Unlike Link, only the conversation ID is replaced; the start time and the parties
            // stay as they were.
            ConvId = answerACDConvID;
        }
        public override void Link(ConversationDetailSegment segment)
        {
            // Both the ID and the conversation start time are adopted, so the two segments report
            // as one conversation.
            ConvId = segment.ConvId;
            ConvStartTime = segment.ConvStartTime;
        }

        private void Init(ConversationEventData startData)
        {
            // Reached when the constructor's event was not a ConversationEventData; UniqueId,
            // SegmentDisposition and the queue fields then keep their defaults.
            if (startData == null)
            {
                Logger.Log(Level.Error, new Token(typeof(SipCdrSegment)), "Error during Cdr initialization. Event data is not Offboard.");
                return;
            }

            UniqueId = RecordKeyGenerator.GetRecordKey(startData.ConversationEvent);
            SegmentDisposition = ConvertEventTypeCauseToDisposition(startData);
            // Each branch fills only the fields that its disposition can supply; fields that are
            // not set keep their default values or the values from the constructor.
            switch (SegmentDisposition)
            {
                case Disposition.Worktimer:
                    FromAddress = startData.ConversationEvent.ConversationMetadata.GetData("FromAddress");
                    FromName = GetEscapedCommaString(startData.ConversationEvent.ConversationMetadata.GetData("FromName"));
                    ToName = GetEscapedCommaString(startData.ConversationEvent.ConversationMetadata.GetData("ToName"));
                    ToId = startData.ConversationEvent.ConversationMetadata.GetToId();
                    // With a previous segment, the participant device becomes the answering party,
                    // and the sender is inherited only when both FromAddress and FromName are
                    // empty.
                    if (PreviousSegment != null)
                    {
                        Device device = startData.GetParticipantDevice();
                        AnsweringId = device.PKey;
                        AnsweringParty = device.ID;
                        if (string.IsNullOrEmpty(FromAddress) && string.IsNullOrEmpty(FromName))
                        {
                            FromAddress = PreviousSegment.FromAddress;
                            FromName = PreviousSegment.FromName;
                        }
                    }
                    break;
                case Disposition.AgentDecline:
                case Disposition.Requeue:
                case Disposition.AgentAnswer:
                case Disposition.Abandon:
                case Disposition.Failed:
                case Disposition.Conference:
                case Disposition.CalledPartyAnswer:
                    // in case of an agent decline, the agent device is replaced with a SecondaryDevice of type extn
                    global::Elderix.PlatformGateway.Messaging.DeviceId deviceId = startData.ConversationEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.AGENT);
                    // A ConvAgent device ID, when present, replaces the AGENT device ID.
                    var agentConvAgentDeviceId = startData.ConversationEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.ConvAgent);
                    if (agentConvAgentDeviceId != null)
                    {
                        deviceId = agentConvAgentDeviceId;
                    }

                    if (deviceId != null)
                    {
                        AnsweringId = deviceId.DevicePkey;
                        AnsweringParty = deviceId.Id;
                    }
                    // In the case of Agent Decline, we want the answering agent to have a populated answering device PKey and PCGID
                    // we capture actual Agent PKey/Id on previous segments (AgentOutQueue, AgentRing, etc.)
                    // we capture the Extn PKey/Id on AgentDecline segments
                    // the Agent.Id and Extn.Id are not the same in this case, we need to store the Extn Id and associated Extn Pkey here
                    else if (SegmentDisposition == Disposition.AgentDecline)
                    {
                        Device extnDevice = startData.ConversationEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Extn);
                        // AgentDecline without any device ID records the extension, or the raw
                        // device when the event has no extension.
                        AnsweringId = extnDevice != null ? extnDevice.PKey : startData.RawDevice.PKey; // if there's no extn device, use the raw agent device Pkey
                        AnsweringParty = extnDevice != null ? extnDevice.ID : startData.RawDevice.ID;// if there's no extn device, use the raw agent device Id
                    }
                    else
                    {
                        // Other dispositions without a device ID fall back to the raw device.
                        AnsweringId = startData.RawDevice.PKey;
                        AnsweringParty = startData.RawDevice.ID;
                    }
                    // A called-party answer keeps the call type of the segment it follows.
                    if (SegmentDisposition == Disposition.CalledPartyAnswer && PreviousSegment != null)
                    {
                        ConvType = PreviousSegment.ConvType;
                    }
                    break;
                case Disposition.AccountCode:
                    // Nothing is recorded unless the secondary device is an AccCode; the answering
                    // party is set only when a raw device exists.
                    if (startData.SecondaryDevice is AccCode)
                    {
                        AccountCodePkey = startData.SecondaryDevice.PKey;
                        AccountCodeReporting = startData.SecondaryDevice.ID;
                        if (startData.RawDevice != null)
                        {
                            AnsweringId = startData.RawDevice.PKey;
                            AnsweringParty = startData.RawDevice.ID;
                        }
                    }
                    break;
                case Disposition.Complete:
                    // An outbound completion keeps the previous segment's answering party, while
                    // other completions use the raw device; a completion with no previous segment
                    // sets nothing.
                    if (PreviousSegment != null)
                    {
                        ConvType = PreviousSegment.ConvType;
                        if (ConvType == CallType.Outbound)
                        {
                            AnsweringId = PreviousSegment.AnsweringId;
                            AnsweringParty = PreviousSegment.AnsweringParty;
                        }
                        else if (startData.RawDevice != null)
                        {
                            AnsweringId = startData.RawDevice.PKey;
                            AnsweringParty = startData.RawDevice.ID;
                        }
                    }
                    break;
                case Disposition.Hold:
                    if (startData.RawDevice != null)
                    {
                        AnsweringId = startData.RawDevice.PKey;
                        AnsweringParty = startData.RawDevice.ID;
                    }
                    break;
                case Disposition.Interflow:
                    // A divert that follows a short queued segment becomes Unavailable. Example:
                    // the caller was queued for 4 s and the queue's ShortAbdn is 5, so the
                    // disposition becomes Unavailable; at 6 s it stays Interflow.
                    if (PreviousSegment != null && PreviousSegment.SegmentDisposition == Disposition.Queued && startData.RawDevice is Queue)
                    {
                        if ((PreviousSegment.SegmentEndTime - PreviousSegment.SegmentStartTime).TotalSeconds < ((Queue)startData.RawDevice).ShortAbdn)
                        {
                            SegmentDisposition = Disposition.Unavailable;
                        }
                    }
                    ToName = startData.RawDevice.ID;
                    ToId = startData.RawDevice.PKey;
                    AnsweringId = startData.RawDevice.PKey;
                    AnsweringParty = startData.RawDevice.ID;
                    break;
                case Disposition.Unavailable:
                    ToName = startData.RawDevice.ID;
                    ToId = startData.RawDevice.PKey;
                    AnsweringId = startData.RawDevice.PKey;
                    AnsweringParty = startData.RawDevice.ID;
                    break;
                case Disposition.OffHook:
                    // An off-hook segment is always reported as outbound.
                    ConvType = CallType.Outbound;
                    if (startData.ConversationEvent.GlobalCallId.Contains("72414"))
                    {
                        System.Diagnostics.Trace.WriteLine("why two queued events");
                    }
                    Device answeringOrCallingDevice = startData.ConversationEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.AGENT);
                    Device origOrCalledDevice = startData.ConversationEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Extn);
                    // For an inbound platform call the Extn device is the originator and the AGENT
                    // device is the destination, and the answering fields are left alone.
                    // Otherwise the AGENT device is both the answering party and the destination,
                    // and the Extn device is the sender and originator.
                    if (startData.ConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.PlatformInboundCall)
                    {
                        if (origOrCalledDevice != null)
                        {
                            OriginatingId = origOrCalledDevice.PKey;
                            OriginatingParty = origOrCalledDevice.ID;
                        }
                        if (answeringOrCallingDevice != null)
                        {
                            ToId = answeringOrCallingDevice.PKey;
                            ToName = GetEscapedCommaString(answeringOrCallingDevice.Name);
                        }
                    }
                    else
                    {
                        if (answeringOrCallingDevice != null)
                        {
                            AnsweringId = answeringOrCallingDevice.PKey;
                            AnsweringParty = answeringOrCallingDevice.ID;
                            ToId = answeringOrCallingDevice.PKey;
                            ToName = GetEscapedCommaString(answeringOrCallingDevice.Name);
                        }
                        if (origOrCalledDevice != null)
                        {
                            FromAddress = origOrCalledDevice.ID;
                            FromName = GetEscapedCommaString(origOrCalledDevice.Name);
                            OriginatingId = origOrCalledDevice.PKey;
                            OriginatingParty = origOrCalledDevice.ID;
                        }
                    }
                    break;
                case Disposition.Queued:
                    if (startData.RawDevice is Queue)
                    {
                        ToId = startData.RawDevice.PKey;
                        ToName = startData.RawDevice.Name;
                        AnsweringId = startData.RawDevice.PKey;
                        AnsweringParty = startData.RawDevice.ID;
                    }
                    break;
                case Disposition.Transfer: //because of the cti add party availability fix for 36649, there are some cdr segments of type transfer that are populated with ConvAgents'
                    if (startData.SecondaryDevice != null)
                    {
                        AnsweringId = startData.SecondaryDevice.PKey;
                        AnsweringParty = startData.SecondaryDevice.ID;
                    }
                    else
                    {
                        global::Elderix.PlatformGateway.Messaging.DeviceId participantDeviceId = startData.ConversationEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Participant);
                        if (participantDeviceId != null)
                        {
                            AnsweringParty = participantDeviceId.Id;
                        }
                    }
                    ToId = AnsweringId;
                    ToName = AnsweringParty;
                    break;
                case Disposition.Ringing:
                    global::Elderix.PlatformGateway.Messaging.DeviceId calledDeviceId = startData.ConversationEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.AGENT);
                    global::Elderix.PlatformGateway.Messaging.DeviceId originatingOrCallingDeviceId = startData.ConversationEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Extn);
                    // FromAddress is filled from the Extn device only when it is still empty.
                    if (string.IsNullOrEmpty(FromAddress) && originatingOrCallingDeviceId != null)
                    {
                        FromAddress = originatingOrCallingDeviceId.Id;
                    }
                    if (startData.IsOutbound())
                    {
                        ConvType = CallType.Outbound;
                        // When a Queue device is present, the queue is the destination and the
                        // Extn device is the originator.
                        global::Elderix.PlatformGateway.Messaging.DeviceId callingDeviceId = startData.ConversationEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Queue);
                        if (callingDeviceId != null)
                        {
                            ToId = callingDeviceId.DevicePkey;
                            ToName = string.IsNullOrEmpty(callingDeviceId.CLID) ? callingDeviceId.Id : GetEscapedCommaString(callingDeviceId.CLID);
                            if (originatingOrCallingDeviceId != null)
                            {
                                OriginatingId = originatingOrCallingDeviceId.DevicePkey;
                                OriginatingParty = string.IsNullOrEmpty(originatingOrCallingDeviceId.CLID) ? originatingOrCallingDeviceId.Id : GetEscapedCommaString(originatingOrCallingDeviceId.CLID);
                            }

                        }
                        else
                        {
                            // The clid extn/agent is used for the party on the other end of the phone rather the exten/agent making the call; It will generally be populated for only the 
                            // participant to whom you are talking
                            if (calledDeviceId != null)
                            {
                                ToId = calledDeviceId.DevicePkey;
                                // A CLID of "Outbound Call" is treated like a missing CLID, so the
                                // device ID is used as the name.
                                ToName = (string.IsNullOrEmpty(calledDeviceId.CLID) || calledDeviceId.CLID == "Outbound Call") ? 
                                    calledDeviceId.Id : GetEscapedCommaString(calledDeviceId.CLID);
                            }

                            if (originatingOrCallingDeviceId != null)
                            {
                                OriginatingId = originatingOrCallingDeviceId.DevicePkey;
                                OriginatingParty = originatingOrCallingDeviceId.Id;
                            }
                        }
                    }
                    else // for an inbound customer call we need to differentiate between the acd and terimal consult NT tables

                    {
                        var isAcdForPartition = false;
                        // For a total consult, if a call becomes an acd call after being a terminal consult then we should 
                        // set the type of the cdr segment to acd.  this will allow the post call summaries to record the 
                        // proper acd time.
                        if (startData.RawDevice != null && startData.RawDevice is StatisticsEmployee)
                        {
                            if ((startData.RawDevice as StatisticsEmployee).ActiveVoiceAgent is ConvAgent)
                            {
                                ConvAgent agent = ((startData.RawDevice as StatisticsEmployee).ActiveVoiceAgent as ConvAgent);
                                // A consultation call or an active ACD line state on the agent
                                // turns the segment into ACD and ties it to the called device.
                                isAcdForPartition = agent.HasConsultationCall() || agent.HasActiveAcdLineState();
                                if (isAcdForPartition)
                                {
                                    ConvType = CallType.Acd;
                                }
                            }

                            if (isAcdForPartition && calledDeviceId != null)
                            {
                                // tie to the terminal consult call partition
                                ToId = calledDeviceId.DevicePkey;
                                ToName = (string.IsNullOrEmpty(calledDeviceId.CLID) || calledDeviceId.CLID == "Outbound Call") ? calledDeviceId.Id : GetEscapedCommaString(calledDeviceId.CLID);
                            }
                            else
                            {
                                // tie to the acd call partition...
                                ToId = startData.RawDevice.PKey;
                                ToName = startData.RawDevice.ID;
                            }
                        }
                        
                    }
                    break;
                // Unknown dispositions fill nothing here, although the queue lookup below still
                // runs.
                case Disposition.Unknown: //if type is unknown, do not do anything but continue return and use default assignment.
                default:
                    break;
            }
            // Runs after every disposition branch, so the current queue is derived from the raw
            // device whatever the disposition.
            SetCurrentQueueFromRawDevice(startData);
        }

        public override void UpdateDetails(CallEventData data)
        {
            bool bShouldUpdateEndSegmentTime = true;
            // On a Worktimer segment, only the first RemWorktimer event moves the segment end.
            // Example: SetWorktimer at 10:00 and RemWorktimer at 10:02 set the end to 10:02; a
            // second RemWorktimer at 10:03, or any other event, leaves it there.
            if (SegmentDisposition == Disposition.Worktimer)
            {
                if (data.TraceEventType == CallEventDataType.RemWorktimer)
                {
                    if (!WTIsMarkedComplete)
                    {
                        WTIsMarkedComplete = true;
                    }
                    else if (WTIsMarkedComplete)
                    {
                        bShouldUpdateEndSegmentTime = false;
                    }
                }
                else
                {
                    bShouldUpdateEndSegmentTime = false;
                }
            }
            // A queued event points the destination at the queue device and turns an answered
            // segment back into Queued.
            if (data.TraceEventType == CallEventDataType.Queued)
            {
                if (data.RawDevice != null)
                {
                    ToId = data.RawDevice.PKey;
                    ToName = data.RawDevice.Name;
                    if (SegmentDisposition == Disposition.AgentAnswer || SegmentDisposition == Disposition.CalledPartyAnswer)
                    {
                        SegmentDisposition = Disposition.Queued;
                    }
                }
            }
            // Checked after the work-timer flag may have been set above, so the first RemWorktimer
            // event already counts as complete.
            if (ShouldUpdateConvEnd(data))
            {
                ConvEndTime = data.EventTime;
            }
            if (bShouldUpdateEndSegmentTime)
            {
                SegmentEndTime = data.EventTime;
            }
            // Tags the event with this segment's key so later processing can tie it back to the
            // segment.
            data.SegmentId = UniqueId;
        }
        private bool ShouldUpdateConvEnd(CallEventData data)
        {
            bool bShouldUpdateConvEnd = true;
            // Once the work timer is complete and the end still matches the previous segment,
            // later different times do not move the conversation end; without a previous
            // segment the end always moves.
            if (SegmentDisposition == Disposition.Worktimer && WTIsMarkedComplete && PreviousSegment != null && ConvEndTime.Equals(PreviousSegment.ConvEndTime) && !ConvEndTime.Equals(data.EventTime))
            {
                // Example: ConvEndTime 10:05 equals the previous segment's end and the event is at
                // 10:07, so the end stays 10:05; an event at exactly 10:05 still updates it, with
                // no visible change.
                bShouldUpdateConvEnd = false;
            }
            return bShouldUpdateConvEnd;
        }
        //Because of the way we are writing AgentWork times now, in some cases we need to override base class behavior and manually update segment end time (PF-7429, PF-7618, PF-7487, PF-7490)
        public void UpdateSegmentEndTime(DateTime endTime, bool isWTEndEvent = false)
        {
            // The flag only goes from false to true; the default argument leaves it unchanged. The
            // segment end is set in every case, on any disposition.
            if(!WTIsMarkedComplete & isWTEndEvent == true)
            {
                WTIsMarkedComplete = isWTEndEvent;
            }
            SegmentEndTime = endTime;
        }

        public override void Close(CallEventData data)
        {
            ConversationEventData convData = data as ConversationEventData;
            // Only an Interflow segment that receives a Diverted event changes; every other
            // combination makes Close do nothing.
            if (convData != null && SegmentDisposition == Disposition.Interflow)
            {
                if (convData.TraceEventType == CallEventDataType.Diverted)
                {
                    //update answerparty to the destination divert queue. We should not wait for the disposition to change .
                    AnsweringParty = convData.RawDevice.ID;
                    AnsweringId = convData.RawDevice.PKey;             
                }
            }
        }
        private void SetCurrentQueueFromRawDevice(CallEventData startData)
        {
            // Any exception during the lookup is logged as a warning and leaves the queue fields
            // as they were.
            try
            {
                if (startData == null)
                {
                    return;
                }
                if (startData.RawDevice != null)
                {
                    // An employee reports the queue associated with its active voice agent, and a
                    // queue device reports itself; any other raw device leaves the fields
                    // unchanged.
                    StatisticsEmployee employee = startData.RawDevice as StatisticsEmployee;
                    if (employee != null)
                    {
                        if (employee.ActiveVoiceAgent != null && employee.ActiveVoiceAgent.AssocQueue != null)
                        {
                            CurrentQueueReporting = employee.ActiveVoiceAgent.AssocQueue.ID;
                            CurrentQueueKey = employee.ActiveVoiceAgent.AssocQueue.PKey;
                        }
                    }
                    else
                    {
                        Queue queue = startData.RawDevice as Queue;
                        if (queue != null)
                        {
                            CurrentQueueReporting = queue.ID;
                            CurrentQueueKey = queue.PKey;
                        }
                    }
                }
                // update for PF-7280, the raw device may have been an agent with no queue. In that case try the queue attached to the secondary device
                if (ConvType == CallType.Acd)
                {
                    // The secondary device is tried only on ACD segments that have no queue yet
                    // and whose answering party is set, differs from the raw device and equals the
                    // secondary device's ID.
                    if (CurrentQueueKey.Equals(Guid.Empty) &&
                        string.IsNullOrEmpty(CurrentQueueReporting) &&
                        !string.IsNullOrEmpty(AnsweringParty) &&
                        AnsweringParty != startData.RawDevice.ID &&
                        startData.SecondaryDevice != null &&
                        startData.SecondaryDevice.ID.Equals(AnsweringParty))
                    {
                        StatisticsEmployee employee = startData.SecondaryDevice as StatisticsEmployee;
                        if (employee != null)
                        {
                            if (employee.ActiveVoiceAgent != null && employee.ActiveVoiceAgent.AssocQueue != null)
                            {
                                CurrentQueueReporting = employee.ActiveVoiceAgent.AssocQueue.ID;
                                CurrentQueueKey = employee.ActiveVoiceAgent.AssocQueue.PKey;
                            }
                        }
                        else
                        {
                            Queue queue = startData.SecondaryDevice as Queue;
                            if (queue != null)
                            {
                                CurrentQueueReporting = queue.ID;
                                CurrentQueueKey = queue.PKey;
                            }
                        }
                    }

                }
        
            }
            catch (Exception err)
            {
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, string.Format("SipCdrSegment.SetCurrentQueueFromRawDevice Unable to determine current queue at this time [{0}]", err.ToString()));
                }
            }
        }

        public override void EndConversation(CallEventData data)
        {
            // The base end-of-conversation handling runs first; the conversation ID is replaced
            // afterwards.
            base.EndConversation(data);
            ConversationEventData convData = data as ConversationEventData;
            if (convData != null)
            {
                // The event's own metadata is preferred; a non-conversation event falls back to
                // the segment's Conversation.
                ConvId = GetConvId(convData.ConversationEvent.ConversationMetadata);
            }
            else
            {
                ConvId = GetConvId(Conversation);
            }
        }

        /// <summary>
        /// Picks the first non-empty value in order: OldestCallId, then OriginalGlobalCallId, then
        /// UniqueID as a string. Example: an empty oldest ID and an original ID of X give X.
        /// </summary>
        private static string GetConvId(ConvMetadata data)
        {
            if (string.IsNullOrEmpty(data.OldestCallId))
            {
                if (string.IsNullOrEmpty(data.OriginalGlobalCallId))
                {
                    return data.UniqueID.ToString();
                }
                return data.OriginalGlobalCallId;
            }
            return data.OldestCallId;
        }

        /// <summary>
        /// Shared by Init and IsDuplicate, so both classify an event the same way; unmapped event
        /// types give Unknown.
        /// </summary>
        public static Disposition ConvertEventTypeCauseToDisposition(ConversationEventData data)
        {
            switch (data.TraceEventType)
            {
                case CallEventDataType.Abandoned: return Disposition.Abandon;
                case CallEventDataType.AgentDeclined:return Disposition.AgentDecline;
                case CallEventDataType.CallCleared: return Disposition.Complete;
                case CallEventDataType.Conferenced: return Disposition.Conference;
                case CallEventDataType.Diverted:
                    // A divert to a queue outside its business hours at the event time becomes
                    // Unavailable; any other divert is Interflow.
                    if(data.RawDevice is Queue && !((Queue)data.RawDevice).IsWithinBusinessHours(data.EventTime))
                    {
                        return Disposition.Unavailable;
                    }
                    return Disposition.Interflow;
                case CallEventDataType.Established:
                    {
                        // Non-outbound calls stay AgentAnswer. Outbound calls become OffHook when
                        // internal to a queue, CalledPartyAnswer when not ACD, and AgentAnswer
                        // when ACD.
                        Disposition ret = Disposition.AgentAnswer;
                        if (data.IsOutbound())
                        {
                            if (data.IsInternalToQueue())
                            {
                                ret = Disposition.OffHook;
                            }
                            else if (!data.IsACD())
                            {
                                ret = Disposition.CalledPartyAnswer;
                            }
                            else
                            {
                                ret = Disposition.AgentAnswer;
                            }
                        }
                        return ret;
                    }
                case CallEventDataType.Failed: return Disposition.Failed;
                case CallEventDataType.Held: return Disposition.Hold;
                case CallEventDataType.Originated: return Disposition.OffHook;
                case CallEventDataType.Queued: return Disposition.Queued;
                case CallEventDataType.Requeued: return Disposition.Requeue;
                case CallEventDataType.Bridged:
                    // A bridge counts as an agent answer only when the other party was retrieved
                    // on that bridge event; otherwise it is Unknown.
                    if (!data.OtherPartyRetrievedOnBridgeEvt)
                    {
                        return Disposition.Unknown;
                    }
                    return Disposition.AgentAnswer;
                case CallEventDataType.Retrieved: return Disposition.AgentAnswer;
                case CallEventDataType.SetAccountCode: return Disposition.AccountCode;
                case CallEventDataType.SetWorktimer: return Disposition.Worktimer;
                case CallEventDataType.Transferred: return Disposition.Transfer;
                case CallEventDataType.Unavailable: return Disposition.Unavailable;
                case CallEventDataType.Ringing: return Disposition.Ringing;
                default: return Disposition.Unknown;
            }
        }
    }
}
