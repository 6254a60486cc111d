/*
 * Holds one interval's statistics for an agent paired with a queue and credits MCC records into
 * them. For MCC records, Credit runs the base crediting and then CreditSMDR, which tests hold,
 * requeue, answered, account code and completion in that order and credits only the first match.
 * Completions go through CreditCompleted, which applies the short-duration, service-level and
 * junk-subtraction rules. Flush pushes dirty data through the voice device stat stream and clears
 * Dirty only when that update succeeds. NodeFamily maps the agent's media server node type to a
 * number.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public class MCCAgentByQueueIntervalData : DeviceByDeviceIntervalData, IMCCDeviceByDeviceIntervalData
    {
        #region Fields
        /// <summary>
        /// Backing fields for the counters. Apart from Junk and NoReplyNeeded, their setters raise
        /// Dirty on every assignment.
        /// </summary>
        int m_Handled;
        int m_Completed;
        int m_Requeued;
        int m_Junk;
        int m_NoReplyNeeded;
        int m_RepliedCount;
        int m_AccountCodes;
        int m_HoldCount;
        int m_ShortDurationCount;

        /// <summary>
        /// Durations and time-to-answer values are summed into running totals by each credit.
        /// </summary>
        int m_TimeToAnswerTotalDurationSecs;
        int m_TimeToAnswerBeforeServiceThresholdTime;
        int m_TotalDurationSecs;
        int m_CompletedDurationSecs;
        int m_HoldDurationSecs;

        int m_TimeToAnswerSpam;
        int m_TimeToAnswerSpamBeforeServiceThresholdTime;
        #endregion

        #region Properties

        /// <summary>
        /// Has no counter of its own. It always equals Completed, including when junk completions
        /// are skipped.
        /// </summary>
        public int Offered
        {
            get
            {
                return Completed;
            }
        }

        public int Handled
        {
            get { return m_Handled; }
            set
            {
                Dirty = true;
                m_Handled = value;
            }
        }

        public int TimeToAnswerTotalDurationSecs
        {
            get { return m_TimeToAnswerTotalDurationSecs; }
            set
            {
                Dirty = true;
                m_TimeToAnswerTotalDurationSecs = value;
            }
        }

        public int TimeToAnswerBeforeServiceThresholdTime
        {
            get { return m_TimeToAnswerBeforeServiceThresholdTime; }
            set
            {
                Dirty = true;
                m_TimeToAnswerBeforeServiceThresholdTime = value;
            }
        }

        /// <summary>
        /// Backed by m_TotalDurationSecs. Both CreditCompleted and the requeue path add to it
        /// alongside CompletedDurationSecs.
        /// </summary>
        public int HandledTotalDurationSecs
        {
            get { return m_TotalDurationSecs; }
            set
            {
                Dirty = true;
                m_TotalDurationSecs = value;
            }
        }

        public int ShortDurationCount
        {
            get { return m_ShortDurationCount; }
            set
            {
                Dirty = true;
                m_ShortDurationCount = value;
            }
        }

        public int Requeued
        {
            get { return m_Requeued; }
            set
            {
                Dirty = true;
                m_Requeued = value;
            }
        }

        public int Completed
        {
            get { return m_Completed; }
            set
            {
                Dirty = true;
                m_Completed = value;
            }
        }

        public int CompletedDurationSecs
        {
            get { return m_CompletedDurationSecs; }
            set
            {
                Dirty = true;
                m_CompletedDurationSecs = value;
            }
        }

        public int HoldDurationSecs
        {
            get { return m_HoldDurationSecs; }
            set
            {
                Dirty = true;
                m_HoldDurationSecs = value;
            }
        }

        /// <summary>
        /// Junk and NoReplyNeeded do not set Dirty, so a change to one of these alone is not
        /// flushed until some other counter changes.
        /// </summary>
        public int Junk
        {
            get { return m_Junk; }
            set { m_Junk = value; }
        }

        public int NoReplyNeeded
        {
            get { return m_NoReplyNeeded; }
            set { m_NoReplyNeeded = value; }
        }

        public int RepliedCount
        {
            get { return m_RepliedCount; }
            set
            {
                Dirty = true;
                m_RepliedCount = value;
            }
        }

        public int Hold
        {
            get { return m_HoldCount; }
            set
            {
                Dirty = true;
                m_HoldCount = value;
            }
        }

        public int AccountCodes
        {
            get { return m_AccountCodes; }
            set
            {
                Dirty = true;
                m_AccountCodes = value;
            }
        }

        public int TimeToAnswerSpam
        {
            get { return m_TimeToAnswerSpam; }
            set
            {
                Dirty = true;
                m_TimeToAnswerSpam = value;
            }
        }

        public int TimeToAnswerSpamBeforeServiceThresholdTime
        {
            get { return m_TimeToAnswerSpamBeforeServiceThresholdTime; }
            set
            {
                Dirty = true;
                m_TimeToAnswerSpamBeforeServiceThresholdTime = value;
            }
        }

        public override DataTypes Type
        {
            get { return DataTypes.MCCDeviceByDevice; }
        }

        #endregion
        /// <summary>
        /// Rejects any device whose Type is not Agent. The queue argument is not checked here.
        /// </summary>
        public MCCAgentByQueueIntervalData(DateTime data, Device agent, Device queue)
            : base(data, agent, queue)
		{
            if (DeviceTypes.Agent != agent.Type)
            {
                throw new Exception("Agent device passed in is not an agent");
            }
        }

        #region DeviceByDeviceData
        /// <summary>
        /// base.Credit runs first for every record. For MCC records its result is replaced by
        /// CreditSMDR's result, so the return value reflects only this class's crediting.
        /// </summary>
        public override bool Credit(IRecord record)
        {
            bool result = base.Credit(record);

            if (RecordHelper.IsMCC(record))
            {
                result = CreditSMDR(record);
            }

            return result;
        }

        /// <summary>
        /// Returns false without pushing anything when the base flush fails. When the stat stream
        /// update fails, Dirty stays true, so the same data is sent again on a later flush.
        /// </summary>
        public override bool Flush(DateTime time)
        {
            if (!base.Flush(time))
            {
                return false;
            }

            if (Dirty)
            {
                if (Device.StatisticManager.VoiceDeviceStatStream.UpdateMCCDeviceByDeviceStats(this))
                {
                    Dirty = false;
                }
            }

            return true;
        }
        #endregion
        #region private methods

        /// <summary>
        /// The Credit* checks are exclusive. A record matched as a hold is never tested as a
        /// requeue, answer, account code or completion, so this order decides which counter a
        /// record lands in.
        /// </summary>
        private bool CreditSMDR(IRecord record)
        {
            if (null == Device)
            {
                return false;
            }

            ALVOTORecord MCCRecord = record as ALVOTORecord;

            if (null == MCCRecord)
            {
                return false;
            }

            // The Credit* calls fill these through ref.
            int duration = 0, timetoans = 0;
            bool pegCount = false;
            bool result = false;

            if (MCCRecord.CreditHold(Device, ref pegCount))
            {
                if (pegCount)
                {
                    Hold = Hold + 1;
                    result = true;
                }
            }
            else if (MCCRecord.CreditRequeued(Device, ref pegCount))
            {
                if (pegCount)
                {
                    Requeued = Requeued + 1;
                    result = true;
                }

                // On a queue-answered requeue, the message's total duration goes into both handled
                // and completed time even when pegCount is false, but hold time is added only when
                // pegCount is true. For example, a 120-second message with 15 seconds of hold and
                // pegCount true adds 120 to each duration total and 15 to HoldDurationSecs.
                if (MCCRecord.Parser.IsQueueAnsweredEvent)
                {
                    duration = MCCRecord.Parser.MessageDurationTotalSecs;

                    int holdDuration = 0;
                    MCCAgentMsgState.GetMsgHoldDuration(MCCRecord, ref holdDuration);

                    this.HandledTotalDurationSecs = this.HandledTotalDurationSecs + duration;
                    this.CompletedDurationSecs = this.CompletedDurationSecs + duration;

                    if (holdDuration > 0)
                    {
                        if (pegCount)
                        {
                            HoldDurationSecs = HoldDurationSecs + holdDuration;
                        }
                    }
                }
            }
            else if (MCCRecord.CreditAnswered(Device, ref pegCount))
            {
                if (pegCount)
                {
                    Handled = Handled + 1;
                    result = true;
                }
            }
            else if (MCCRecord.CreditAccountCode(Device, ref pegCount, ref duration))
            {
                if (pegCount)
                {
                    AccountCodes = AccountCodes + 1;
                    result = true;
                }
            }
            else if (MCCRecord.CreditComplete(Device, ref pegCount, ref duration, ref timetoans))
            {
                // The completion result ignores pegCount. CreditCompleted returns true whenever
                // both the record's queue and its agent are MCC types.
                result = CreditCompleted(MCCRecord, pegCount, duration, timetoans);
            }

            return result;
        }

        /// <summary>
        /// Returns false and touches no counter when the record's queue or agent is not an MCC
        /// type, and returns true otherwise. The agent adjusts Duration for logged-out park time
        /// before any counting.
        /// </summary>
        private bool CreditCompleted(ALVOTORecord MCCRecord, bool PegCount, int Duration, int TimeToAns)
        {
            Int32 holdDuration = 0;
            MCCAgentMsgState.GetMsgHoldDuration(MCCRecord, ref holdDuration);

            MCCQueue mccQueue = MCCRecord.Queue as MCCQueue;
            MCCAgent mccAgent = MCCRecord.Agent as MCCAgent;

            if (mccQueue == null || mccAgent == null)
            {
                return false;
            }

            mccAgent.GetCompletedDurationWithoutLoggedOutParkTime(MCCRecord.Parser.AnsweredTime, MCCRecord.Parser.MessageID, ref Duration, MCCRecord.Parser.CaseHandledStatus);

            // Junk subtraction depends on the media server type. Email nodes use the email
            // setting, while CMS SMS and native message-queue nodes share the SMS setting.
            bool jnmEmailSubtract = (mccAgent.MediaServer.NodeType == NodeTypes.Avaya_CMS_Email && StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats);
            bool jnmSMSSubtract = (mccAgent.MediaServer.NodeType == NodeTypes.Avaya_CMS_SMS && StatisticGlobal.Settings.SubtractJunkSMSStatsFromCompletedStats);
            bool jnmSMSSubtractNative = (mccAgent.MediaServer.NodeType == NodeTypes.Avaya_Native_MsgQueue && StatisticGlobal.Settings.SubtractJunkSMSStatsFromCompletedStats);

            bool junkEmailOrSMSOrNativeSMSSubtract = jnmEmailSubtract || jnmSMSSubtract || jnmSMSSubtractNative;

            // True only for an Answered_No_Reply_Spam case on a node whose subtraction setting is
            // on. For example, on an email node with SubtractJunkEmailStatsFromCompletedStats
            // enabled, a counted junk case adds nothing to Completed or the duration totals. It
            // still adds to Junk and time-to-answer, and it lowers Handled by one.
            bool skipCompletedStats =

            junkEmailOrSMSOrNativeSMSSubtract &&
            MCCRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam;

            if (!skipCompletedStats && PegCount)
            {
                Completed = Completed + 1;

                // The comparison is strict. With ShortACDTalk 20, a duration of 19 is short and 20
                // is not. Short counts follow Completed, so a skipped or uncounted case never adds
                // one.
                if (Duration < mccQueue.ShortACDTalk)
                {
                    ShortDurationCount = ShortDurationCount + 1;
                }
            }

            // Time-to-answer and service level are credited for every completion, regardless of
            // pegCount or junk skipping. With ServiceLevel 30, an answer at 29 counts as within it
            // and one at 30 does not.
            if (TimeToAns < mccQueue.ServiceLevel)
            {
                TimeToAnswerBeforeServiceThresholdTime = TimeToAnswerBeforeServiceThresholdTime + 1;
            }

            TimeToAnswerTotalDurationSecs = TimeToAnswerTotalDurationSecs + TimeToAns;

            if (!skipCompletedStats)
            {
                CompletedDurationSecs = CompletedDurationSecs + Duration;
                HandledTotalDurationSecs = HandledTotalDurationSecs + Duration;

                if (holdDuration > 0)
                {
                    HoldDurationSecs = HoldDurationSecs + holdDuration;
                }
            }
            
            // The three handled statuses are exclusive, and any other status adds to none of these
            // counters.
            if (PegCount)
            {
                if (MCCRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_With_Reply)
                {
                    RepliedCount = RepliedCount + 1;
                }
                else if (MCCRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply)
                {
                    NoReplyNeeded = NoReplyNeeded + 1;
                }
                else if (MCCRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam)
                {
                    Junk = Junk + 1;

                    if (junkEmailOrSMSOrNativeSMSSubtract)
                    {
                        // Decrements Handled with no floor, so it can drop below zero when no
                        // answer was credited to this interval.
                        Handled = Handled - 1;
                    }
                }
            }

            // Junk time-to-answer is tracked separately, whatever pegCount is and however the
            // subtraction settings are set.
            if (MCCRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam)
            {
                TimeToAnswerSpam = TimeToAnswerSpam + TimeToAns;

                if (TimeToAns < mccQueue.ServiceLevel)
                {
                    TimeToAnswerSpamBeforeServiceThresholdTime = TimeToAnswerSpamBeforeServiceThresholdTime + 1;
                }
            }


            return true;
        }

        #endregion
        /// <summary>
        /// Returns 2 for CMS email nodes, 4 for native message-queue nodes, 7 for any other node
        /// type including CMS SMS, and 0 when the device or its media server is null.
        /// </summary>
        public int NodeFamily
        {
            get
            {
                int iNodeFamily = 2;
                if ((Device != null) && (Device.MediaServer != null))
                {
                    switch (Device.MediaServer.NodeType)
                    {
                        case NodeTypes.Avaya_CMS_Email:
                            iNodeFamily = 2;
                            break;

                        case NodeTypes.Avaya_Native_MsgQueue:
                            iNodeFamily = 4;
                            break;

                        default:
                            iNodeFamily = 7;
                            break;
                    }
                    
                }
                else
                {
                    iNodeFamily = 0;
                }

                return iNodeFamily;
            }
        }
    }
}
