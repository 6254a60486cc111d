/*
 * Wraps one ALVOTORecord as a call event. The constructor copies the media and record time, picks
 * the raw and secondary devices, adds the message id as the event's only call id, and builds a
 * unique key. The classification properties read either the parser's FunctionCode string
 * (participant joined or left, segment close) or its parsed EventType (call end, trace type,
 * ignore flag), and MccCdrSegment uses them to open, extend and close segments. Convert turns the
 * parsed record into a DraleLio raw reporting event.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using Elderix.DraleLio.Reporting;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Implements <see href="CallEventData"/> for MCC conversations
    /// </summary>
    public class MCCEventData : CallEventData
    {
        /// <summary>
        /// Gets the MCC record
        /// </summary>
        public ALVOTORecord MccRecord { get; private set; }

        /// <summary>
        /// Gets if the event is participant joined by participant type
        /// </summary>
        public override bool IsParticipantJoinedEvent
        {
            get
            {
                bool retVal = false;

                // Only RINGACD, QACDDELIVERED, PARKREFRESH and SETWT count as joins. The match is
                // exact and case-sensitive, and any other code, including null, gives false.
                var eventType = MccRecord.Parser.FunctionCode;

                switch (eventType)
                {
                    case "RINGACD":
                    case "QACDDELIVERED":
                    case "PARKREFRESH":
                    case "SETWT":
                        retVal = true;
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets if the event is a participant left event
        /// </summary>
        protected override bool IsParticipantLeftEvent
        {
            get
            {
                bool retVal = false;

                switch (MccRecord.Parser.FunctionCode)
                {
                    case "AGTDECLINED":
                    case "AGTFORCEFWDACD":
                    case "REQUEUEACD":
                    case "QACDCLEARED":
                    case "REMWT":
                        retVal = true;
                        break;

                    // QCOMPLETE counts as leaving only when there is no queue or its wrap-up time
                    // is off, the same condition IsCallEndEvent applies to CallCleared.
                    case "QCOMPLETE":
                        retVal = MccRecord.Queue == null || !MccRecord.Queue.IsWrapUpTimeEnabled;
                        break;
                }

                return retVal;
            }
        }
         


        /// <summary>
        /// Gets if an event is a segment close event by segment type
        /// </summary>
        public override bool IsSegmentCloseEvent
        {
            get
            {
                bool retVal = false;
                switch (MccRecord.Parser.FunctionCode)
                {
                    case "AGTDECLINED":
                    case "EMAILPARK":
                    case "SYSFORCEFWDACD":
                    case "REQUEUEACD":
                    case "QCOMPLETE":
                    case "ANSACD":
                    case "REMWT":
                    case "SETWT":
                    case "PARKREFRESH":
                    case "HOLDACD":
                    case "HOLDRETRIEVE":
                        retVal = true;
                        break;
                    // A cleared queue delivery closes the segment only when the record is
                    // unavailable or interflowed, or its status is RoutingFailure or Picked; any
                    // other clear leaves the segment open.
                    case "QACDCLEARED":
                        if (MccRecord.IsUnavailable || MccRecord.IsInterflowed ||
                            MccRecord.Parser.CaseHandledStatus == MCCHandledStatus.RoutingFailure ||
                            MccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Picked)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                        break;
                    case "QACDDELIVERED":
                    case "RINGACD":
                        retVal = true;
                        break;
                    // Listed explicitly but left false, the same result as any code not listed.
                    case "AGTFORCEFWDACD":
                    case "IDLE":
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets if an event is a call end event
        /// </summary>
        public override bool IsCallEndEvent
        {
            get
            {
                bool retVal = false;
                // Unlike the properties above, this one tests the parsed event type rather than
                // the function code.
                switch (TraceEventType)
                {
                    case CallEventDataType.CallCleared:
                        // With wrap-up enabled, CallCleared does not end the call; RemWorktimer,
                        // which always counts as an end below, can end it instead.
                        if (MccRecord.Queue == null || !MccRecord.Queue.IsWrapUpTimeEnabled)
                        {
                            retVal = true;
                        }
                        break;
                    
                    case CallEventDataType.Transferred:
                        // A transfer ends the call only when it goes to an external party;
                        // transfers to other devices keep it open.
                        if (MccRecord.Parser.ToDeviceType == DeviceTypes.ExternalParty)
                        {
                            retVal = true;
                        }

                        break;

                    case CallEventDataType.Failed:
                    case CallEventDataType.RemWorktimer:
                    case CallEventDataType.Abandoned:
                        retVal = true;
                        break;

                    default:
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets the trace event type
        /// </summary>
        public override CallEventDataType TraceEventType
        {
            get 
            {
                // Read from the parser on every access rather than stored on this object.
                return MccRecord.Parser.EventType;
            }
        }

        /// <summary>
        /// Gets if the statistic should be ignored
        /// </summary>
        public override bool IgnoreForTrace
        {
            get 
            { 
                return TraceEventType == CallEventDataType.AgentResponse || TraceEventType == CallEventDataType.CustomerResponse; 
            }
        }

        /// <summary>
        /// Gets the time the event was offered
        /// </summary>
        public override DateTime OfferedToSystemTime
        {
            get
            {
                // For queue-delivered events, the offered time is the parser's original offered
                // time; every other event uses EventTime, which the constructor sets from the
                // record time.
                return MccRecord.Parser.IsQueueDeliveredEvent ? MccRecord.Parser.OriginalOfferedTime : this.EventTime;
            }
        }

        /// <summary>
        /// Constructs a new <see href="McceventData"/>
        /// </summary>
        /// <param name="record">The MCC record</param>
        public MCCEventData(ALVOTORecord record)
        {
            // MccRecord has to be assigned first, because ExtractDevice, ExtractCallIds and the
            // key generator all read it.
            this.MccRecord = record;
            this.Media = record.Media;
            this.EventTime = record.Parser.RecordTime;
            this.ExtractDevice();
            this.ExtractCallIds();

            // MccCdrSegment.Init copies this key into the segment's UniqueId.
            this.UniqueEventPkey = RecordKeyGenerator.GetRecordKey(this.MccRecord);
        }

        /// <summary>
        /// Gets the event type
        /// </summary>
        /// <returns>The event type</returns>
        public override int GetEventType()
        {
            // The event type reported here is the raw device's type as an integer, or 0 when no
            // device was picked.
            if (this.RawDevice != null)
            {
                return (int)this.RawDevice.Type;
            }

            return 0;
        }

        /// <summary>
        /// Gets the event cause
        /// </summary>
        /// <returns>The event cause</returns>
        public override int GetEventCause()
        {
            // The cause is the numeric value of the parsed event type.
            return (int)TraceEventType;
        }

        /// <summary>
        /// Converts the event data into an DRALELIO raw reporting event
        /// </summary>
        /// <returns>The resulting message</returns>
        public DralelioRawReportingEvent Convert()
        {
            // Returns null when the record or its parser is missing; otherwise the translator's
            // result is cast directly to DralelioRawReportingEvent.
            DralelioRawReportingEvent retVal = null;

            if (this.MccRecord != null && this.MccRecord.Parser != null)
            {
                retVal =(DralelioRawReportingEvent) Engine.MCCToDralelioReportingEventTranslator.ToDralelioRawReportingEvent
                    (this.MccRecord.Parser);
            }

            return retVal;
        }

        /// <summary>
        /// Extracts the device from the message
        /// </summary>
        private void ExtractDevice()
        {
            // Agent events, and queue-answered events that have an agent, make the agent the raw
            // device and the queue the secondary device; other queue events swap them. An event of
            // neither kind leaves both unassigned here, which makes MccCdrSegment.Init log an
            // error and stop.
            if (this.MccRecord.Parser.IsAgentEvent || (this.MccRecord.Parser.IsQueueAnsweredEvent && this.MccRecord.Agent != null))
            {
                this.RawDevice = this.MccRecord.Agent;
                this.SecondaryDevice = this.MccRecord.Queue;
            }
            else if (this.MccRecord.Parser.IsQueueEvent)
            {
                this.RawDevice = this.MccRecord.Queue;
                this.SecondaryDevice = this.MccRecord.Agent;
            }
        }

        /// <summary>
        /// Extracts the call IDs from the message
        /// </summary>
        private void ExtractCallIds()
        {
            // Only one id is added, the parser's message id, which is also the segment's ConvId.
            this.callIds.Add(this.MccRecord.Parser.MessageID);
        }
    }
}
