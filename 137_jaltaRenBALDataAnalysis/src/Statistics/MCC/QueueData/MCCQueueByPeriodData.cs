/*
 * Collects one interval's statistics for a queue from ALVOTORecord events and writes them out
 * through Flush. CreditInterval tests each record against a chain of exclusive Credit* checks:
 * delivered, interflowed, unavailable, answered, completed, then requeued. Only the first check
 * that matches updates its counters; the two transfer checks then run on their own. Answered and
 * completed records go through CalculateStats. For web chat and email queues it uses the queue's
 * shared MCCMessages map, keyed by message ID, to count a message once and decide whether later
 * time to answer goes into TotalTTAns. Every setter marks Dirty, and Flush only writes while Dirty
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using System.Data.SqlClient;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using Csla;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    /// <summary>
    /// Abstract; the interval manager builds the concrete email, open media, web chat or SMS
    /// subclass based on the queue's media node type.
    /// </summary>
    public abstract class MCCQueueByPeriodData : QueueByPeriodData
    {
        #region Database Fields

        /// <summary>
        /// Backing fields for the counters below; every property setter also sets Dirty, so even
        /// assigning the same value makes the next Flush write.
        /// </summary>
        private int m_Handled;
        private int m_TotalDurationSecs;
        private int m_ShortDurationCount;
        private int m_HandledByFirstOrUnKnownAgentGroup;
        private int m_HandledBySecondAgentGroup;
        private int m_HandledByThirdAgentGroup;
        private int m_HandledByFourthAgentGroup;
        private int m_HandledByNotAnAgentAssocToThisQueue;

        private int m_InterflowedTotalDurationSecs;
        private int m_ReQueued;
        private int m_TransferredToThisQueue;
        private int m_TransferredToAnotherQueue;
        private int m_TransferredToAnotherAgent;
        private int m_TransferredToNotAnAgentOrQueue;
        private int m_MaxWaiting;
        private int m_MaxWaitingTimeInSecs;
        private int m_MaxAgentsActive;
        private int m_MaxAgentsMkBusy;
        private int m_MaxAgentsIdle;
        private int m_AgentsTotalAvailableMannedTimeSecs;
        private int m_Completed;
        private int m_CompletedDurationSecs;
        private int m_DeliveredToQueue;
        private int m_MinAgentsLoggedIn;
        private int m_MaxAgentsLoggedIn;
        private int m_MaxAgentsSystemMkBusy;
        private int m_HoldDurationSecs;
        private int m_NoReply;
        private int m_ContinuingFromAnExistingCase;
        private int m_Junk;
        private int m_RepliedToCount;
        // Total time in Seconds taken to ready messages before answering them
        private int m_ReadingTimeToAnswerSecs;

        #endregion
        #region Public Properties

        /// <summary>
        /// Set to null by ResetStats together with the counters.
        /// </summary>
        public string MessageIDofLastAbandonPegged { get; set; }

        /// <summary>
        /// Returns Completed + InterflowCount as total offered.
        /// </summary>
        public override int Offered { get { return Completed + InterflowCount; } }
        /// <summary>
        /// Reporting Requirement: How many cases were handled by agents or queued.
        /// This number is a total of cases handled by the active agent and placed back on queue,
        /// great for trend sheet needs.
        /// </summary>
        public virtual int Handled { get { return m_Handled; } set { Dirty = true; m_Handled = value; } }
        /// <summary>
        /// Backed by m_TotalDurationSecs. CreditCompleted adds each completed duration here. The
        /// interval manager also adds Completed-state agent time here when the queue includes the
        /// work timer.
        /// </summary>
        public int HandledTotalDurationSecs { get { return m_TotalDurationSecs; } set { Dirty = true; m_TotalDurationSecs = value; } }
        /// <summary>
        /// Counted in CreditCompleted when a pegged completion's duration is below the queue's
        /// ShortACDTalk. For example, ShortACDTalk 10 and a duration of 8 counts; a duration of 10
        /// does not.
        /// </summary>
        public int ShortDurationCount { get { return m_ShortDurationCount; } set { Dirty = true; m_ShortDurationCount = value; } }
        /// <summary>
        /// CreditAnsByGroup adds to this when the tracked group value is 1, is 0, or cannot be
        /// parsed, because TryParse then leaves 0.
        /// </summary>
        public int HandledByFirstOrUnKnownAgentGroup { get { return m_HandledByFirstOrUnKnownAgentGroup; } set { Dirty = true; m_HandledByFirstOrUnKnownAgentGroup = value; } }
        public int HandledBySecondAgentGroup { get { return m_HandledBySecondAgentGroup; } set { Dirty = true; m_HandledBySecondAgentGroup = value; } }
        public int HandledByThirdAgentGroup { get { return m_HandledByThirdAgentGroup; } set { Dirty = true; m_HandledByThirdAgentGroup = value; } }
        /// <summary>
        /// Gets every group value other than 0 to 3, including negative numbers.
        /// </summary>
        public int HandledByFourthAgentGroup { get { return m_HandledByFourthAgentGroup; } set { Dirty = true; m_HandledByFourthAgentGroup = value; } }
        public int HandledByNotAnAgentAssocToThisQueue { get { return m_HandledByNotAnAgentAssocToThisQueue; } set { Dirty = true; m_HandledByNotAnAgentAssocToThisQueue = value; } }

        /// <summary>
        /// CreditInterval adds the duration returned for interflowed records here, whether or not
        /// CountCompleted was set.
        /// </summary>
        public int InterflowedTotalDurationSecs { get { return m_InterflowedTotalDurationSecs; } set { Dirty = true; m_InterflowedTotalDurationSecs = value; } }
        /// <summary>
        /// Counted only when CreditRequeued reports CountCompleted.
        /// </summary>
        public int ReQueued { get { return m_ReQueued; } set { Dirty = true; m_ReQueued = value; } }
        /// <summary>
        /// The four transfer counters are set by CreditInterval's transfer checks. Outgoing
        /// transfers are split by the parser's ToDeviceType.
        /// </summary>
        public int TransferredToThisQueue { get { return m_TransferredToThisQueue; } set { Dirty = true; m_TransferredToThisQueue = value; } }
        public int TransferredToAnotherQueue { get { return m_TransferredToAnotherQueue; } set { Dirty = true; m_TransferredToAnotherQueue = value; } }
        public int TransferredToAnotherAgent { get { return m_TransferredToAnotherAgent; } set { Dirty = true; m_TransferredToAnotherAgent = value; } }
        public int TransferredToNotAnAgentOrQueue { get { return m_TransferredToNotAnAgentOrQueue; } set { Dirty = true; m_TransferredToNotAnAgentOrQueue = value; } }
        public int MaxWaiting { get { return m_MaxWaiting; } set { Dirty = true; m_MaxWaiting = value; } }
        public int MaxWaitingTimeInSecs { get { return m_MaxWaitingTimeInSecs; } set { Dirty = true; m_MaxWaitingTimeInSecs = value; } }
        public int MaxAgentsActive { get { return m_MaxAgentsActive; } set { Dirty = true; m_MaxAgentsActive = value; } }
        public int MaxAgentsMkBusy { get { return m_MaxAgentsMkBusy; } set { Dirty = true; m_MaxAgentsMkBusy = value; } }
        public int MaxAgentsIdle { get { return m_MaxAgentsIdle; } set { Dirty = true; m_MaxAgentsIdle = value; } }
        public int AgentsTotalAvailableMannedTimeSecs { get { return m_AgentsTotalAvailableMannedTimeSecs; } set { Dirty = true; m_AgentsTotalAvailableMannedTimeSecs = value; } }

        /// <summary>
        /// Reporting Requirement: Count of cases retrieved from queue(s) and handled. This value
        /// excludes cases that were abandoned and answered.
        /// </summary>
        public int Completed { get { return m_Completed; } set { Dirty = true; m_Completed = value; } }
        /// <summary>
        /// Fed from three places: CalculateStats, the requeue branch of CreditInterval, and agent
        /// shift credits in the interval manager.
        /// </summary>
        public int CompletedDurationSecs { get { return m_CompletedDurationSecs; } set { Dirty = true; m_CompletedDurationSecs = value; } }
        /// <summary>
        /// Counted in the delivered branch. Its running value also drives the removal of
        /// MCCMessages entries.
        /// </summary>
        public int DeliveredToQueue { get { return m_DeliveredToQueue; } set { Dirty = true; m_DeliveredToQueue = value; } }
        public int MinAgentsLoggedIn { get { return m_MinAgentsLoggedIn; } set { Dirty = true; m_MinAgentsLoggedIn = value; } }
        public int MaxAgentsLoggedIn { get { return m_MaxAgentsLoggedIn; } set { Dirty = true; m_MaxAgentsLoggedIn = value; } }
        public int MaxAgentsSystemMkBusy { get { return m_MaxAgentsSystemMkBusy; } set { Dirty = true; m_MaxAgentsSystemMkBusy = value; } }
        /// <summary>
        /// Gets hold time from both requeued records and completed records.
        /// </summary>
        public int HoldDurationSecs { get { return m_HoldDurationSecs; } set { Dirty = true; m_HoldDurationSecs = value; } }
        public int RepliedToCount { get { return m_RepliedToCount; } set { Dirty = true; m_RepliedToCount = value; } }
        public int NoReply { get { return m_NoReply; } set { Dirty = true; m_NoReply = value; } }

        /// <summary>
        /// Counted on delivery when either the case status or the message status is a ringing
        /// continuation.
        /// </summary>
        public int ContinuingFromAnExistingCase { get { return m_ContinuingFromAnExistingCase; } set { Dirty = true; m_ContinuingFromAnExistingCase = value; } }
        public int Junk { get { return m_Junk; } set { Dirty = true; m_Junk = value; } }
        /// <summary>
        /// Accumulated by CreditAnswered as whole seconds between the offer to an agent and the
        /// answer.
        /// </summary>
        public int ReadingTimeToAnswerSecs { get { return m_ReadingTimeToAnswerSecs; } set { Dirty = true; m_ReadingTimeToAnswerSecs = value; } }
        #endregion

        /// <summary>
        /// Every instance reports itself as queue interval data.
        /// </summary>
        public override DataTypes Type
        {
            get
            {
                return DataTypes.QueueInterval;
            }
        }

        /// <summary>
        /// Splits Completed into integer percentages for the four agent groups. Completed must be
        /// non-zero, or the division throws. Groups one to three are computed directly and
        /// truncated. The fourth group only receives the remainder, added to the first non-zero
        /// group in the order fourth, first, second, third. Example: Completed 4 with one in each
        /// group gives 25, 25, 25, so 75 in total. The 25 left over goes to ans4Perc because the
        /// fourth group is non-zero.
        /// </summary>
        public override void GetAnswerPercentages(out int ans1Perc, out int ans2Perc, out int ans3Perc, out int ans4Perc)
        {
            int total = 0;
            ans1Perc = HandledByFirstOrUnKnownAgentGroup * 100 / this.Completed;
            ans2Perc = HandledBySecondAgentGroup * 100 / this.Completed;
            ans3Perc = HandledByThirdAgentGroup * 100 / this.Completed;
            ans4Perc = 0;
            total = ans1Perc + ans2Perc + ans3Perc;
            // If every group count is zero the remainder is dropped and all four results are 0.
            // Example: Completed 3 split 1, 1, 1 with no fourth group gives 33 each. The spare 1
            // then lifts ans1Perc to 34.
            if (total < 100)
            {
                int extraPerc = 100 - total;
                if (HandledByFourthAgentGroup > 0)
                    ans4Perc = extraPerc;
                else if (HandledByFirstOrUnKnownAgentGroup > 0)
                    ans1Perc = ans1Perc + extraPerc;
                else if (HandledBySecondAgentGroup > 0)
                    ans2Perc = ans2Perc + extraPerc;
                else if (HandledByThirdAgentGroup > 0)
                    ans3Perc = ans3Perc + extraPerc;
            }
        }

        #region Constructors

        /// <summary>
        /// m_Queue is assigned only when the device is an MCCQueue. CreditInterval reads
        /// m_Queue.ServiceLevel and CreditAnswered reads m_Queue.StatisticManager.
        /// </summary>
        public MCCQueueByPeriodData(Device queue, DateTime date)
            : base(queue, date)
        {
            if (queue is MCCQueue)
                m_Queue = queue as MCCQueue;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears every counter, then lets the base class clear its own;
        /// ShortDuration-style totals held by the base are not reset here.
        /// </summary>
        public override void ResetStats()
        {
            Completed = 0;
            // InterflowCount belongs to the base class but is cleared here explicitly, since
            // Offered is Completed plus InterflowCount.
            InterflowCount = 0;
            Handled = 0;
            HandledTotalDurationSecs = 0;
            ShortDurationCount = 0;
            HandledByFirstOrUnKnownAgentGroup = 0;
            HandledBySecondAgentGroup = 0;
            HandledByThirdAgentGroup = 0;
            HandledByFourthAgentGroup = 0;
            HandledByNotAnAgentAssocToThisQueue = 0;
            InterflowedTotalDurationSecs = 0;
            ReQueued = 0;
            TransferredToThisQueue = 0;
            TransferredToAnotherQueue = 0;
            TransferredToAnotherAgent = 0;
            TransferredToNotAnAgentOrQueue = 0;
            MaxWaiting = 0;
            MaxWaitingTimeInSecs = 0;
            MaxAgentsActive = 0;
            MaxAgentsMkBusy = 0;
            MaxAgentsIdle = 0;
            AgentsTotalAvailableMannedTimeSecs = 0;
            CompletedDurationSecs = 0;
            DeliveredToQueue = 0;
            MinAgentsLoggedIn = 0;
            MaxAgentsLoggedIn = 0;
            MaxAgentsSystemMkBusy = 0;
            HoldDurationSecs = 0;
            RepliedToCount = 0;
            NoReply = 0;
            ContinuingFromAnExistingCase = 0;
            Junk = 0;
            ReadingTimeToAnswerSecs = 0;
            MessageIDofLastAbandonPegged = null;
            // Every setter call above has marked the object Dirty before the base reset runs.
            base.ResetStats();
        }
        /// <summary>
        /// The else-if order decides precedence. A record that counts as delivered is never tested
        /// for interflow, answer, completion or requeue. The transfer checks below run regardless
        /// of which branch matched. The method returns true only if a branch actually credited
        /// something; an outgoing transfer alone leaves the result false.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            // Non-MCC records, and MCC records that are not ALVOTORecord, return false so the
            // manager reports nothing credited.
            if (!RecordHelper.IsMCC(record))
                return false;

            ALVOTORecord MCCRecord = record as ALVOTORecord;
            if (MCCRecord == null)
                return false;

            // Duration and TimeToAns are filled only by the Credit* calls that take them by ref.
            // The answered branch therefore passes zeros to CalculateStats.
            int Duration = 0; // TotalTimeInSecs
            int TimeToAns = 0;
            bool CountCompleted = false;
            bool CreditSucess = false;

            if (MCCRecord.CreditDelivered(this.Device))
            {
                DeliveredToQueue++;
                if (MCCRecord.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_ContinuingCase ||
                              MCCRecord.Parser.MsgHandledStatus == MCCHandledStatus.Ringing_ContinuingMsg)
                    ContinuingFromAnExistingCase++;
                CreditSucess = true;
                // DeliveredToQueue counts every delivery in this interval, not per message, so
                // this runs for every delivery after the interval's first. Removing the message
                // from the queue's map makes CalculateStats treat its next answer as a first
                // sighting and count it again.
                if (DeliveredToQueue > 1 && MCCRecord.Queue == this.Device)
                {
                    MCCRecord.Queue.MCCMessages.Remove(MCCRecord.Parser.MessageID);
                }
            }
            else if (MCCRecord.CreditInterflowed(this.Device, ref CountCompleted, ref Duration, ref TimeToAns))
            {
                // ServiceCount and the interflow duration are credited even when CountCompleted is
                // false. Only InterflowCount depends on it. The service test is strict: with a
                // ServiceLevel of 20, a time to answer of 20 is not counted.
                if (CountCompleted)
                    InterflowCount++;
                if (TimeToAns < m_Queue.ServiceLevel)
                    ServiceCount++;
                InterflowedTotalDurationSecs += Duration;
                CreditSucess = true;
            }
            else if (MCCRecord.CreditUnavailable(this.Device))
            {
                UnavailableCount++;
                CreditSucess = true;
            }
            else if (MCCRecord.CreditAnswered(this.Device, ref CountCompleted)) // queue  answered only
            {
                // For answers at queue level, CalculateStats is called with PegCountCompleted
                // false and PegCountAnswered true. It therefore raises Handled rather than
                // Completed, with zero time and duration.
                if (CountCompleted)
                {
                    CalculateStats(MCCRecord, (MCCQueue)Device, TimeToAns, Duration, false, CountCompleted);
                    CreditSucess = true;
                    CreditAnswered(MCCRecord);
                }
            }
            else if (MCCRecord.CreditComplete(this.Device, ref CountCompleted, ref Duration, ref TimeToAns)) // agent answered 
            {
                // CreditCompleted decides success. It returns false when the record's queue is not
                // an MCCQueue.
                CreditSucess = CreditCompleted(MCCRecord, CountCompleted, Duration, TimeToAns);
            }
            else if (MCCRecord.CreditRequeued(this.Device, ref CountCompleted))
            {
                // Duration stays 0 from the requeue check. GetMsgDuration then fills it and the
                // hold time before both are added.
                if (CountCompleted)
                {
                    ReQueued++;
                    CreditSucess = true;
                    int holdDuration = 0;
                    MCCAgentMsgState.GetMsgDuration(MCCRecord, ref Duration, ref holdDuration);
                    HoldDurationSecs += holdDuration;
                    CompletedDurationSecs += Duration;
                }
            }

            // Does not set CreditSucess, so a record that only transfers out of this queue still
            // returns false from CreditInterval.
            if (MCCRecord.CreditTransferredFrom(this.Device))
            {
                switch (MCCRecord.Parser.ToDeviceType)
                {
                    case DeviceTypes.ACDAgent: TransferredToAnotherAgent++; break;
                    case DeviceTypes.ACDQueue: TransferredToAnotherQueue++; break;
                    default: TransferredToNotAnAgentOrQueue++; break;
                }
            }
            if (MCCRecord.CreditTransferredIn(this.Device))
            {
                TransferredToThisQueue++;
                CreditSucess = true;
            }

            return CreditSucess;
        }

        /// <summary>
        /// Returns true whether or not the write worked. Dirty is cleared only on success, so a
        /// failed write is attempted again on the next Flush.
        /// </summary>
        public override bool Flush()
        {
            if (!Dirty)
                return true;

            bool bResult = Device.StatisticManager.VoiceDeviceStatStream.UpdateMCCQueueByPeriodStats(this);
            if (bResult)
                Dirty = false;
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one agent-handled record to the totals. Duration may first be reduced by the
        /// agent's logged-out park time, and all later uses see the adjusted value.
        /// HandledTotalDurationSecs and ExternalACDDuration get the duration even when the
        /// completion is not pegged. Only ExternalACDCount and ShortDurationCount require
        /// PegCountCompleted.
        /// </summary>
        protected virtual bool CreditCompleted(ALVOTORecord MCCRecord, bool PegCountCompleted, int Duration, int TimeToAns)
        {
            bool rCount = true;
            // If the message is parked for some time, that time should not be counted to the
            // call answered by the agent
            // e.g in case of chat the the chat is transferred to another agent. Upon transfer the
            // chat event goes back to queue with park time set to some value and thereby
            // agent2 who is handling it cannot get the actual time that he is occupied with the chat.
            // In order to get that time, we need to exclude the holdDuration from the calculations of durations.
            int holdDurationSecs = 0;
            // Fills holdDurationSecs by ref; it is added to HoldDurationSecs at the end only if
            // positive.
            MCCAgentMsgState.GetMsgHoldDuration(MCCRecord, ref holdDurationSecs);
            MCCAgent agent = MCCRecord.Agent as MCCAgent;
            // With no MCCAgent on the record, Duration is used as passed in.
            if(agent != null)
                agent.GetCompletedDurationWithoutLoggedOutParkTime(MCCRecord.Parser.AnsweredTime, 
                    MCCRecord.Parser.MessageID, ref Duration, MCCRecord.Parser.CaseHandledStatus);

            // Thresholds come from the record's own queue, not from this interval's Device. When
            // that queue is missing, the method returns false before any counter changes.
            MCCQueue queue = MCCRecord.Queue as MCCQueue;
            if (queue == null)
                return false;

            if (PegCountCompleted)
            {
                ExternalACDCount++;
                if (Duration < queue.ShortACDTalk)
                    ShortDurationCount++;
            }
            // Calls CalculateStats with PegCountAnswered false, so agent completions never raise
            // Handled.
            CalculateStats(MCCRecord, queue, TimeToAns, Duration, PegCountCompleted, false);
            HandledTotalDurationSecs += Duration;
            ExternalACDDuration += Duration;
            if (holdDurationSecs > 0)
                HoldDurationSecs += holdDurationSecs;
            return rCount;
        }
        /// <summary>
        /// Only agent answer events add reading time. The time is RecordTime minus the tracked
        /// TimeOfferedToAgent, truncated to whole seconds: offered at 10:00:00 and answered at
        /// 10:00:45.7 adds 45. Nothing is added if there is no tracking entry or the offer time is
        /// still DateTime.MinValue.
        /// </summary>
        private void CreditAnswered(ALVOTORecord MCCRecord)
        {
            if (MCCRecord.Parser.IsAgentAnswerEvent)
            {
                ConvMetadata cld = this.m_Queue.StatisticManager.CallTracking.GetCall(MCCRecord.Parser.MessageID);

                if (cld != null && cld.TimeOfferedToAgent != DateTime.MinValue)
                {
                    TimeSpan span = MCCRecord.Parser.RecordTime - cld.TimeOfferedToAgent;
                    ReadingTimeToAnswerSecs = ReadingTimeToAnswerSecs + (int)span.TotalSeconds;
                }
            }
        }
        /// <summary>
        /// Credits one agent group counter from the tracking entry's "LastAgentGroupAnsBy" value.
        /// Web chat records answered at queue level with no agent and a spam status are excluded.
        /// </summary>
        private void CreditAnsByGroup(ALVOTORecord record)
        {
            bool isSpam = false;
            ConvMetadata callLinkingData = this.Device.StatisticManager.CallTracking.GetCall(record.Parser.MessageID);

            if (record.Parser.IsQueueAnsweredEvent && record.Agent == null && record.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam
                && record.Media != null && record.Media.NodeType == NodeTypes.MCCWebChat)
            {
                isSpam = true;
            }
            // If no tracking entry exists, no group is counted. Group counts can then add up to
            // less than Completed, which lowers the percentages from GetAnswerPercentages.
            if (callLinkingData != null && !isSpam)
            {
                int lastAgentGroupAnsBy = 0;
                int.TryParse(callLinkingData.GetData("LastAgentGroupAnsBy"), out lastAgentGroupAnsBy);
                switch (lastAgentGroupAnsBy)
                {
                    case 0:
                    case 1:
                        HandledByFirstOrUnKnownAgentGroup++;
                        break;
                    case 2:
                        HandledBySecondAgentGroup++;
                        break;
                    case 3:
                        HandledByThirdAgentGroup++;
                        break;
                    default:
                        HandledByFourthAgentGroup++;
                        break;
                }
            }
        }
        /// <summary>
        /// Web chat and email use the queue-wide MCCMessages map so a message is counted once
        /// across records. Other media count on each record, driven by the peg flags and
        /// MCCRecord.IsCompleted.
        /// </summary>
        private void CalculateStats(ALVOTORecord MCCRecord, MCCQueue queue, int TimeToAns, int Duration, bool PegCountCompleted, bool PegCountAnswered)
        {
            if (queue.MediaServer.NodeType == NodeTypes.MCCWebChat ||
                queue.MediaServer.NodeType == NodeTypes.MCCEmail)
            {
                MCCMessageData data = null;
                // On a first sighting, Handled and Completed follow their peg flags. Time to
                // answer, service level, duration and group credit are added only when
                // PegCountCompleted is set.
                if (!queue.MCCMessages.ContainsKey(MCCRecord.Parser.MessageID))
                {
                    if (PegCountAnswered)
                        Handled++;
                    if (PegCountCompleted)
                    {
                        Completed++;
                        TotalTTAns += TimeToAns;
                        if (TimeToAns < queue.ServiceLevel)
                            ServiceCount++;
                        CompletedDurationSecs += Duration;
                        CreditAnsByGroup(MCCRecord);
                        // A map entry is created only for completions delivered to an agent.
                        // Messages with any other destination take this first-sighting path again
                        // on their next record.
                        if (MCCRecord.Parser.ToDeviceType == DeviceTypes.ACDAgent)
                        {
                            data = new MCCMessageData()
                            {
                                SeqNumber = MCCRecord.Parser.SeqNumber,
                                PegNext = false,
                                PegCurrent = true
                            };
                            queue.MCCMessages.Add(MCCRecord.Parser.MessageID, data);
                        }
                    }
                }
                else
                {
                    // If the message is seen again with the same sequence number, only time to
                    // answer is added, and only if PegCurrent. A new sequence number counts its
                    // time only if PegNext was set, meaning the previous record went to a queue.
                    // For example, seq 1 to an agent stores {1, current, not next}. Then seq 2 to
                    // a queue clears PegCurrent and sets PegNext. Then seq 3 adds its time to
                    // answer.
                    data = queue.MCCMessages[MCCRecord.Parser.MessageID];
                    if (data != null && data.SeqNumber == MCCRecord.Parser.SeqNumber)
                    {
                        if (data.PegCurrent)
                        {
                            TotalTTAns += TimeToAns;
                        }
                    }
                    else
                    {
                        if (data.PegNext)
                        {
                            TotalTTAns += TimeToAns;
                            data.PegCurrent = true;
                        }
                        else
                            data.PegCurrent = false;
                        data.SeqNumber = MCCRecord.Parser.SeqNumber;
                        data.PegNext = MCCRecord.Parser.ToDeviceType == DeviceTypes.ACDQueue;
                        queue.MCCMessages[MCCRecord.Parser.MessageID] = data;
                    }
                }
            }
            else
            {
                if (PegCountAnswered)
                    Handled++;
                if (PegCountCompleted)
                    Completed++;
                if (MCCRecord.IsCompleted)
                {
                    TotalTTAns += TimeToAns;
                    if (TimeToAns < queue.ServiceLevel)
                        ServiceCount++;
                    CompletedDurationSecs += Duration;
                    CreditAnsByGroup(MCCRecord);
                }
            }
        }

        #endregion
    }
}
