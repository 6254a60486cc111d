/*
 * Builds one conversation detail segment for a multimedia contact from MCCEventData. The
 * constructor calls the base and then Init, which takes the conversation id, unique id and
 * disposition from the starting event and fills the destination, answering party and current queue
 * according to the event type. As later events arrive, IsDuplicate decides whether an event
 * repeats this segment's disposition, UpdateDetails extends the end times and fills the answering
 * party, and Close stores a handled-status code in Note. Init and IsDuplicate both rely on the
 * static ConvertEventTypeCauseToDisposition mapping.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Implements the <see href="ConversationDetailSegment"/> for MCC converations
    /// </summary>
    public class MccCdrSegment : ConversationDetailSegment
    {
        /// <summary>
        /// Constructs a new <see href="MccCdrSegment"/>
        /// </summary>
        /// <param name="startData">The input event data</param>
        /// <param name="conv">The parent conversation <see href="ConvMetadata"/></param>
        public MccCdrSegment(CallEventData startData, ConvMetadata conv, ConversationDetailSegment previousSegment)
            : base(startData, conv, previousSegment)
        {
            // Init runs after the base constructor has finished, so its assignments are the last
            // ones made during construction.
            Init(startData as MCCEventData);
        }

        /// <summary>
        /// Acts only when the case status is Ringing_Agent_ForceForward. If FromName is empty, it
        /// copies FromName and FromAddress from the parser together. If OriginatingParty is empty
        /// and the parser has a ToName, it copies that as well. Fields that already hold a value
        /// are kept.
        /// </summary>
        private void ValidateDetails(CallEventData data)
        {
            // A direct cast: null data stays null and fails the check below, while data of another
            // type throws InvalidCastException.
            MCCEventData mccData = (MCCEventData)data;
            if (mccData != null && mccData.MccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_Agent_ForceForward)
            {
                if (string.IsNullOrEmpty(this.FromName))
                {
                    this.FromName = mccData.MccRecord.Parser.FromName;
                    this.FromAddress = mccData.MccRecord.Parser.FromAddress;
                }

                if (string.IsNullOrEmpty(this.OriginatingParty) && !string.IsNullOrEmpty(mccData.MccRecord.Parser.ToName))
                {
                    this.OriginatingParty = mccData.MccRecord.Parser.ToName;
                }
            }
        }

        /// <summary>
        /// Returns if the segment is a duplicate
        /// </summary>
        /// <param name="data">The input event data</param>
        /// <returns>If the segment is a duplicate</returns>
        public override bool IsDuplicate(CallEventData data)
        {
            // A repeat is reported only when the new event maps to the same disposition as this
            // segment. Account-code events never count as repeats, so each code can get its own
            // segment. A repeated Queued event, for example a Picked event after a Queued one
            // (both map to Queued), is merged through ValidateDetails and still returns false.
            // Non-MCC data returns false.
            var retVal = false;

            var mccData = data as MCCEventData;

            if (mccData != null)
            {
                var disp = ConvertEventTypeCauseToDisposition(mccData);
                if (disp == this.SegmentDisposition)
                {
                    if (disp == Disposition.AccountCode)
                    {
                        // ignore duplicate account codes and allow valid distinct codes
                    }
                    else if (disp == Disposition.Queued)
                    {
                        this.ValidateDetails(data);
                        retVal = false;
                    }
                    else
                    {
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Updates the local segment field values from the other segment field values
        /// </summary>
        public void UpdateFromData(ConversationDetailSegment queuedEvent)
        {
            // Update external party values
            if (string.IsNullOrEmpty(this.FromAddress) && !string.IsNullOrEmpty(queuedEvent.FromAddress))
            {
                this.FromAddress = queuedEvent.FromAddress;
            }

            // Each field is taken from the other segment only when it is empty here and present
            // there, and the two fields are checked separately, so values already set are never
            // overwritten.
            if (string.IsNullOrEmpty(this.FromName) && !string.IsNullOrEmpty(queuedEvent.FromName))
            {
                this.FromName = queuedEvent.FromName;
            }
        }

        /// <summary>
        /// Links another segment to this segment
        /// </summary>
        /// <param name="segment">The input segment</param>
        public override void Link(ConversationDetailSegment segment)
        {
            // Adopts the other segment's conversation id and start time only; every other field of
            // this segment is left as it is.
            this.ConvId = segment.ConvId;
            this.SegmentStartTime = segment.SegmentStartTime;
        }

        /// <summary>
        /// Closes the segment
        /// </summary>
        /// <param name="data">The input event data</param>
        public override void Close(CallEventData data)
        {
            // Between them, the two conditions accept every CallCleared event: the end-event check
            // covers a missing queue or wrap-up turned off, and the second clause covers a missing
            // queue or wrap-up turned on. The else branch is therefore reached only by events that
            // neither end the call nor clear it.
            var mccData = data as MCCEventData;
            if (mccData.IsCallEndEvent ||
                (mccData.TraceEventType == CallEventDataType.CallCleared &&
                (mccData.MccRecord.Queue == null || mccData.MccRecord.Queue.IsWrapUpTimeEnabled)))
            {
                if (this.SegmentDisposition == Disposition.Transfer)
                {
                    // Note holds the enum's integer value as text. Dispositions other than
                    // Transfer and Complete leave Note unchanged in this branch.
                    this.Note = ((int)MCCHandledStatus.Transfer).ToString();
                }
                else if (this.SegmentDisposition == Disposition.Complete)
                {
                    this.Note = ((int)mccData.MccRecord.Parser.CaseHandledStatus).ToString();
                }
            }
            else if (this.SegmentDisposition == Disposition.Complete)
            { 
               // When the closing event does not end the call, a Complete segment takes its status
               // from its own EventData, but only when that record has no queue or its queue has
               // wrap-up enabled.
               MCCEventData currentEvent = (MCCEventData)this.EventData;
               if (currentEvent.MccRecord.Queue == null || currentEvent.MccRecord.Queue.IsWrapUpTimeEnabled)
               {
                   this.Note = ((int)currentEvent.MccRecord.Parser.CaseHandledStatus).ToString();
               }
            }
        }

        /// <summary>
        /// Updates the segment information from the input event data
        /// </summary>
        /// <param name="data">The input event data</param>
        public override void UpdateDetails(CallEventData data)
        {
            // Only the first participant-joined event that carries a device sets the answering
            // party; later joins do not replace it.
            if (string.IsNullOrEmpty(this.AnsweringParty) && data.IsParticipantJoinedEvent && data.RawDevice != null)
            {
                this.AnsweringParty = data.RawDevice.ID;
                this.AnsweringId = data.RawDevice.PKey;
            }

            // ConvEndTime moves to each event's time whatever the disposition, unlike
            // SegmentEndTime below.
            this.ConvEndTime = data.EventTime;

            // Account-code and agent-decline segments keep their end time, and so does a Ringing
            // segment when a Picked event arrives. A SetAccountCode event ends other segments at
            // the parser's AccountCodeStart instead of the event time; e.g. a queued segment that
            // receives a code recorded at time T, which started at S, ends at S.
            if (this.SegmentDisposition != Disposition.AccountCode && this.SegmentDisposition != Disposition.AgentDecline &&
                (this.SegmentDisposition != Disposition.Ringing || data.TraceEventType != CallEventDataType.Picked))
            {
                this.SegmentEndTime = data.TraceEventType == CallEventDataType.SetAccountCode
                    ? ((MCCEventData)data).MccRecord.Parser.AccountCodeStart
                    : data.EventTime;
            }

            // Stamps the event with this segment's id, tying the event to the segment that
            // absorbed it.
            data.SegmentId = this.UniqueId;
            // On Picked, the answering party becomes the secondary device when there is one,
            // replacing any value set above.
            if (data.TraceEventType == CallEventDataType.Picked)
            {
                this.Note = ((int)MCCHandledStatus.Picked).ToString();
                if (data.SecondaryDevice != null)
                {
                    AnsweringId = data.SecondaryDevice.PKey;
                    AnsweringParty = data.SecondaryDevice.ID;
                }
            }
        }

        /// <summary>
        /// Initializes the segment from the input starting data
        /// </summary>
        /// <param name="startData">The input starting event data</param>
        private void Init(MCCEventData startData)
        {
            // ConvId is the message id, the same value MCCEventData adds as its single call id.
            this.ConvId = startData.MccRecord.Parser.MessageID;
            this.UniqueId = startData.UniqueEventPkey;

            // Disposition, ConvId and UniqueId are set before the device check, so even a segment
            // that returns early carries them.
            this.SegmentDisposition = ConvertEventTypeCauseToDisposition(startData);

            // Without a raw device, the error is logged and ConvType, the parties and the current
            // queue are all left unset.
            if (startData != null && startData.RawDevice == null)
            {
                Logger.Log(Level.Exception, new Token(typeof(MccCdrSegment)), "Error during Cdr initialization. Event data has no base device - Media [{0}] MessageId [{1}]", startData.Media.Name, ConvId);
                return;
            }
          
            this.ConvType = CallType.Acd;

            // Each event type fills the destination (To) and answering fields in its own way;
            // types with no case here, such as Dequeued, leave them unset.
            switch (startData.TraceEventType)
            {
                // The queue is both destination and answering party; ToName takes the queue's Name
                // while AnsweringParty takes its ID.
                case CallEventDataType.Queued:
                    if (startData.MccRecord.Queue != null)
                    {
                        this.ToId = startData.MccRecord.Queue.PKey;
                        this.ToName = startData.MccRecord.Queue.Name;
                        this.AnsweringId = startData.MccRecord.Queue.PKey;
                        this.AnsweringParty = startData.MccRecord.Queue.ID;
                    }

                    break;

                case CallEventDataType.Picked:
                    // The queue fills the destination only when the record carries one.
                    if (startData.MccRecord.Queue != null)
                    {
                        this.ToId = startData.MccRecord.Queue.PKey;
                        this.ToName = startData.MccRecord.Queue.Name;
                    }

                    // The record's ToDevice becomes the answering party only when there is no
                    // secondary device. AnsweringId is not set here.
                    if (startData.SecondaryDevice == null && startData.MccRecord.ToDevice != null)
                    {
                        this.AnsweringParty = startData.MccRecord.ToDevice.ID;
                    }

                    if(startData !=null && startData.MccRecord!=null)
                    {
                        Note = ((int)startData.MccRecord.Parser.CaseHandledStatus).ToString();
                    }

                    break;

                // The answering party is the record's ToDevice, or, for an external destination,
                // the raw ToDevice string from the parser, which leaves AnsweringId unset. The
                // record's agent becomes the destination.
                case CallEventDataType.Transferred:
                    if (startData.MccRecord.ToDevice != null)
                    {
                        this.AnsweringId = startData.MccRecord.ToDevice.PKey;
                        this.AnsweringParty = startData.MccRecord.ToDevice.ID;
                    }
                    else if (startData.MccRecord.Parser.ToDeviceType == DeviceTypes.ExternalParty)
                    {
                        this.AnsweringParty = startData.MccRecord.Parser.ToDevice;
                    }

                    if (startData.MccRecord.Agent != null)
                    {
                        this.ToId = startData.MccRecord.Agent.PKey;
                        this.ToName = startData.MccRecord.Agent.ID;
                    }

                    break;

                // The agent answers and the queue is the destination for answer, hold and retrieve
                // alike.
                case CallEventDataType.Established:
                case CallEventDataType.Held:
                case CallEventDataType.Retrieved:
                    if (startData.MccRecord.Agent != null)
                    {
                        this.AnsweringId = startData.MccRecord.Agent.PKey;
                        this.AnsweringParty = startData.MccRecord.Agent.ID;
                    }

                    if (startData.MccRecord.Queue != null)
                    {
                        this.ToId = startData.MccRecord.Queue.PKey;
                        this.ToName = startData.MccRecord.Queue.Name;
                    }

                    break;

                // The segment's times come from the parser, running from AccountCodeStart to
                // RecordTime, not from the event time.
                case CallEventDataType.SetAccountCode:
                    if (startData.MccRecord.AccountCode != null)
                    {
                        this.AccountCodePkey = startData.MccRecord.AccountCode.PKey;
                        this.AccountCodeReporting = startData.MccRecord.AccountCode.ID;
                    }

                    this.SegmentStartTime = startData.MccRecord.Parser.AccountCodeStart;
                    this.SegmentEndTime = startData.MccRecord.Parser.RecordTime;

                    if (startData.MccRecord.Agent != null)
                    {
                        this.AnsweringId = startData.MccRecord.Agent.PKey;
                        this.AnsweringParty = startData.MccRecord.Agent.ID;
                    }

                    break;

                // A work-timer segment inherits the previous segment's queue key and reporting
                // name when those are set, but only if the record has an agent. The queue block
                // after the switch replaces them when the record carries its own queue.
                case CallEventDataType.SetWorktimer:
                    if (startData.MccRecord.Agent != null)
                    {
                        this.AnsweringId = startData.MccRecord.Agent.PKey;
                        this.AnsweringParty = startData.MccRecord.Agent.ID;

                        if (this.PreviousSegment != null)
                        {
                            if (!this.PreviousSegment.CurrentQueueKey.Equals(Guid.Empty))
                            {
                                this.CurrentQueueKey = this.PreviousSegment.CurrentQueueKey;
                            }

                            if (!string.IsNullOrEmpty(this.PreviousSegment.CurrentQueueReporting))
                            {
                                this.CurrentQueueReporting = this.PreviousSegment.CurrentQueueReporting;
                            }
                        }
                    }

                    break;

                case CallEventDataType.CallCleared:
                case CallEventDataType.Abandoned:
                    if (startData.MccRecord.Agent != null)
                    {
                        this.AnsweringId = startData.MccRecord.Agent.PKey;
                        this.AnsweringParty = startData.MccRecord.Agent.ID;
                    }

                    break;

                // The roles are the reverse of the Queued case: the agent is the destination and
                // the queue is the answering party.
                case CallEventDataType.Requeued:
                case CallEventDataType.AgentDeclined:
                    if (startData.MccRecord.Agent != null)
                    {
                        this.ToId = startData.MccRecord.Agent.PKey;
                        this.ToName = startData.MccRecord.Agent.ID;
                    }

                    if (startData.MccRecord.Queue != null)
                    {
                        this.AnsweringId = startData.MccRecord.Queue.PKey;
                        this.AnsweringParty = startData.MccRecord.Queue.ID;
                    }

                    break;

                case CallEventDataType.Diverted:
                case CallEventDataType.Unavailable:
                    if (startData.MccRecord.Queue != null)
                    {
                        // Here ToName takes the queue's ID, whereas the Queued case uses its Name.
                        this.ToName = startData.MccRecord.Queue.ID;
                        this.ToId = startData.MccRecord.Queue.PKey;
                    }

                    break;

                case CallEventDataType.Failed:
                case CallEventDataType.EmailParked:
                case CallEventDataType.ParkRefresh:
                    if (startData.RawDevice != null)
                    {
                        this.AnsweringId = startData.RawDevice.PKey;
                        this.AnsweringParty = startData.RawDevice.ID;
                    }

                    break;
                case CallEventDataType.Ringing:
                    {
                        // Ringing only counts the raw device as answering when it is an MCCAgent,
                        // and only takes queue details when the secondary device is an MCCQueue.
                        if (startData.RawDevice != null && startData.RawDevice is Statistics.Mcc.MCCAgent)
                        {
                            this.AnsweringId = startData.RawDevice.PKey;
                            this.AnsweringParty = startData.RawDevice.ID;
                        }

                        if (startData.SecondaryDevice != null && startData.SecondaryDevice is Statistics.Mcc.MCCQueue)
                        {
                            // The values are read from MccRecord.Queue, not from SecondaryDevice.
                            // In the agent-event path of MCCEventData.ExtractDevice,
                            // SecondaryDevice is that same queue object.
                            this.ToName = startData.MccRecord.Queue.ID;
                            this.ToId = startData.MccRecord.Queue.PKey;
                            this.CurrentQueueKey = startData.MccRecord.Queue.PKey;
                            this.CurrentQueueReporting = startData.MccRecord.Queue.ID;
                        }

                        this.SegmentDisposition = Disposition.Ringing;                     
                        break;
                    }
            }


            // A queue on the record always sets the current queue last, overriding the values a
            // work-timer segment inherited.
            if (startData.MccRecord.Queue != null)
            {
                this.CurrentQueueKey = startData.MccRecord.Queue.PKey;
                this.CurrentQueueReporting = startData.MccRecord.Queue.ID;
            }

            // The caller ID is used for FromName only when no earlier step has filled it.
            if (string.IsNullOrEmpty(this.FromName) && startData.MccRecord != null &&
                startData.MccRecord.Parser != null &&
                !String.IsNullOrEmpty(startData.MccRecord.Parser.CallerID))
            {
                this.FromName = startData.MccRecord.Parser.CallerID;
            }
        }

        /// <summary>
        /// Converts an event type cause into a segment disposition
        /// </summary>
        /// <param name="data">The input event data</param>
        /// <returns>The resulting disposition</returns>
        public static Disposition ConvertEventTypeCauseToDisposition(CallEventData data)
        {
            // Several event types share a disposition: Picked and Queued give Queued; Established,
            // Retrieved and ParkRefresh give AgentAnswer; CallCleared and Dequeued give Complete.
            // IsDuplicate relies on this sharing. Any type not listed, such as RemWorktimer, gives
            // Unknown.
            switch (data.TraceEventType)
            {
                case CallEventDataType.Abandoned:
                    return Disposition.Abandon;
                case CallEventDataType.AgentDeclined:
                    return Disposition.AgentDecline;
                case CallEventDataType.CallCleared:
                    return Disposition.Complete;
                case CallEventDataType.Diverted:
                    return Disposition.Interflow;
                case CallEventDataType.EmailParked:
                    return Disposition.EmailPark;
                case CallEventDataType.Established:
                    return Disposition.AgentAnswer;
                case CallEventDataType.Failed:
                    return Disposition.Failed;
                case CallEventDataType.Held:
                    return Disposition.Hold;
                case CallEventDataType.Retrieved:
                    return Disposition.AgentAnswer;
                case CallEventDataType.ParkRefresh:
                    return Disposition.AgentAnswer;
                case CallEventDataType.Picked:
                    return Disposition.Queued;
                case CallEventDataType.Queued:
                    return Disposition.Queued;
                case CallEventDataType.Requeued:
                    return Disposition.Requeue;
                case CallEventDataType.SetAccountCode:
                    return Disposition.AccountCode;
                case CallEventDataType.SetWorktimer:
                    return Disposition.Worktimer;
                case CallEventDataType.Transferred:
                    return Disposition.Transfer;
                case CallEventDataType.Unavailable:
                    return Disposition.Unavailable;
                case CallEventDataType.Ringing:
                    return Disposition.Ringing;
                case CallEventDataType.Dequeued:
                    return Disposition.Complete;
                default:
                    return Disposition.Unknown;
            }
        }
    }
}
