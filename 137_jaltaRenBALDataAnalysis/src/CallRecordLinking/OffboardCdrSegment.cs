/*
 * Builds and maintains one call-detail segment from an offboard conversation event. The
 * constructor runs Init, which sets the record key, the disposition and the parties according to
 * the event type, and then sets the conversation id and call type. Later events pass through
 * IsDuplicate to decide whether they belong to this segment, through UpdateDetails to extend end
 * times and tag them with the segment key, and through Close to set the note. Init and IsDuplicate
 * share the same event-type-to-disposition mapping.
 */
using System;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.Framework.Common.Logging;
using Exception = System.Exception;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public class OffboardCdrSegment : ConversationDetailSegment
    {
        public OffboardCdrSegment(CallEventData startData, ConvMetadata conv)
            : base(startData, conv)
        {
            // The as-cast yields null for other event kinds, so Init logs and returns early,
            // leaving key, disposition and parties unset, while ConvId and ConvType below are
            // still assigned.
            Init(startData as ConversationEventData);
            // Prefers the original global call id and falls back to the conversation's UniqueID
            // text when that id is null or empty.
            ConvId = !string.IsNullOrEmpty(conv.OriginalGlobalCallId) ? conv.OriginalGlobalCallId : conv.UniqueID.ToString();
            ConvType = conv.IsACD ? CallType.Acd : CallType.NonAcd;
        }

        private void Init(ConversationEventData startData)
        {
            if (startData == null)
            {
                Logger.Log(Level.Error, new Token(typeof (OffboardCdrSegment)), "Error during Cdr initialization. Event data is not Offboard.");
                return;
            }

            // UpdateDetails later copies this key into each event's SegmentId.
            UniqueId = RecordKeyGenerator.GetRecordKey(startData.ConversationEvent);

            SegmentDisposition = ConvertEventTypeCauseToDisposition(startData);

            //setting device specific values
            switch (startData.ConversationEvent.EventType)
            {
                case global::Elderix.PlatformGateway.Messaging.EventType.Queued:
                {
                    // A Queued event fills target and answering party only when its raw device is
                    // a Queue, and both refer to the queue itself.
                    if (startData.RawDevice is Queue)
                    {
                        ToId = startData.RawDevice.PKey;
                        ToName = startData.RawDevice.Name;
                        AnsweringId = startData.RawDevice.PKey;
                        AnsweringParty = startData.RawDevice.ID;
                    }

                    break;
                }
                case global::Elderix.PlatformGateway.Messaging.EventType.AgentAnswer:
                {
                    // On agent answer the raw device is the answering side, and the Caller device,
                    // when present, becomes the originator.
                    AnsweringId = startData.RawDevice.PKey;
                    AnsweringParty = startData.RawDevice.ID;
                    var originator = startData.ConversationEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Caller);
                    if (originator != null)
                    {
                        OriginatingId = originator.PKey;
                        OriginatingParty = originator.ID;
                    }
                    break;
                }
            }
            
        }

        public override void UpdateDetails(CallEventData data)
        {
            // Answering party is filled once, by the first Established event with a device, when
            // Init left it empty, for instance after a Queued event on a non-queue device.
            if (string.IsNullOrEmpty(AnsweringParty) && data.TraceEventType == CallEventDataType.Established && data.RawDevice != null)
            {
                AnsweringParty = data.RawDevice.ID;
                AnsweringId = data.RawDevice.PKey;
            }
            // Every update moves both end times forward, so the last event seen defines the end.
            ConvEndTime = data.EventTime;
            SegmentEndTime = data.EventTime;
            data.SegmentId = UniqueId;
        }

        public override void Close(CallEventData data)
        {
            var confData = data as ConversationEventData;
            if (confData != null)
            {
                switch (confData.ConversationEvent.EventType)
                {
                    // These event types close the segment without changing Note.
                    case global::Elderix.PlatformGateway.Messaging.EventType.Failed:
                    case global::Elderix.PlatformGateway.Messaging.EventType.AgentAnswer:
                    case global::Elderix.PlatformGateway.Messaging.EventType.ForcedAnswer:
                    case global::Elderix.PlatformGateway.Messaging.EventType.AccountCodeSuccess:
                        break;
                    case global::Elderix.PlatformGateway.Messaging.EventType.AgentTerminated:
                        if ((confData.RawDevice as Queue) != null)
                        {
                            DateTime agentEstablished;
                            // A missing or unparseable TimeAgentEstablished leaves
                            // DateTime.MinValue, so termination at a queue with no agent time is
                            // noted as abandoned before answer.
                            DateTime.TryParse(Conversation.GetData("TimeAgentEstablished"), out agentEstablished);
                            if (agentEstablished == DateTime.MinValue)
                                Note = ((int) CallRecordNote.AbandonedCallBeforeAnswered).ToString();
                        }
                        break;
                    case global::Elderix.PlatformGateway.Messaging.EventType.Terminated:
                        // Note holds the enum's numeric value as text.
                        Note = ((int)CallRecordNote.CallTerminated).ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// True when the event is this segment's own conversation event, or one that maps to the
        /// same disposition (account codes aside, each of which starts its own segment).
        /// </summary>
        public override bool IsDuplicate(CallEventData data)
        {
            var conversationEventData = data as ConversationEventData;
            if (conversationEventData == null)
            {
                return false;
            }
            // If EventData is not conversation data, the null-conditional yields null, which never
            // equals an int hash, so the check falls through.
            if ((EventData as ConversationEventData)?.ConversationEvent.GetHashCode() == conversationEventData.ConversationEvent.GetHashCode())
            {
                return true;
            }
            var disposition = ConvertEventTypeCauseToDisposition(conversationEventData);
            // Example: a segment started by Queued treats a later Queued event as duplicate, but
            // two AccountCodeSuccess events both map to AccountCode and return false, so each
            // starts its own segment.
            return disposition == SegmentDisposition && disposition != Disposition.AccountCode;
        }

        public override void Link(ConversationDetailSegment segment)
        {
            // Overwrites this segment's conversation id and start time with those of the linked
            // segment.
            ConvId = segment.ConvId;
            ConvStartTime = segment.ConvStartTime;
        }

        private Disposition ConvertEventTypeCauseToDisposition(ConversationEventData data)
        {
            switch (data.ConversationEvent.EventType)
            {
                case global::Elderix.PlatformGateway.Messaging.EventType.Queued:
                    return Disposition.Queued;
                case global::Elderix.PlatformGateway.Messaging.EventType.AgentAnswer:
                    return Disposition.AgentAnswer;
                case global::Elderix.PlatformGateway.Messaging.EventType.AccountCodeSuccess:
                    return Disposition.AccountCode;
                // Every other event type, including Failed and Terminated, maps to Unknown.
                default:
                    return Disposition.Unknown;
            }
        }
    }
}
