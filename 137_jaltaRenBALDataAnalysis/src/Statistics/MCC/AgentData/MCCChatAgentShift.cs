using System;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    /// <summary>
    /// Shift statistics for chat agents; open-media and SMS shifts inherit from it.
    /// </summary>
    public class MCCChatAgentShift : MCCAgentShift
    {
        //Total number of chat sessions in this shift that were abandoned, because the agent did not 
        //reply within the Short Abandoned Time.
        int m_ChatSessionsShortAbandons;

        //Total number of chat sessions in this shift that were completed because the customer disconnected 
        //after the agent replied but before the Wrap-Up Time timer expired.
        int m_ChatSessionsLongAbandons;

        //Total of all case seconds that exceeded 'Short Abandoned Time'
        int m_ChatSessionsLongAbandonsTimeToAbandonTotalSecs;

        //Number of chat sessions that were abandoned by the customer before the service Threshold was reached.
        int m_ChatSessionsAbandonedBeforeServiceThresholdTime;

        public int ShortAbandon
        {
            get { return this.m_ChatSessionsShortAbandons; }
            set
            {
                this.Dirty = true;
                this.m_ChatSessionsShortAbandons = value;
            }
        }

        public int LongAbandon
        {
            get { return this.m_ChatSessionsLongAbandons; }
            set
            {
                this.Dirty = true;
                this.m_ChatSessionsLongAbandons = value;
            }
        }
        //This statistic maps to the ChatSessionsLongAbandonsTimeToAbandonTotalSecs in the Realtime/historical API docs
        public int TTAbdn
        {
            get { return this.m_ChatSessionsLongAbandonsTimeToAbandonTotalSecs; }
            set
            {
                this.Dirty = true;
                this.m_ChatSessionsLongAbandonsTimeToAbandonTotalSecs = value;
            }
        }

        //The total number of sessions abandoned before the Service Threshold timer was exceeded.
        public int AbandonedBeforeServiceThresholdTime
        {
            get { return this.m_ChatSessionsAbandonedBeforeServiceThresholdTime; }
            set
            {
                this.Dirty = true;
                this.m_ChatSessionsAbandonedBeforeServiceThresholdTime = value;
            }
        }

        public MCCChatAgentShift(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
        }

        /// <summary>
        /// Returns true even when the write fails; Dirty then stays set so the next flush tries
        /// again.
        /// </summary>
        public override bool Flush()
        {
            if (!this.IsValidToFlush)
            {
                return false;
            }

            // Shift totals are finalized before the write so the stored values are complete.
            FinalizeMccAgentIntervalShiftStats();

            if (Dirty && Agent.StatisticManager.VoiceDeviceStatStream.UpdateMCCAgentEvents(this))
            {
                Dirty = false;
            }

            return true;
        }

        /// <summary>
        /// Mirrors the chat interval crediting; the shift field is NoReply where the interval uses
        /// NoReplyNeeded.
        /// </summary>
        public override bool CreditRecord(IRecord record)
        {
            if (!record.IsMCC())
            {
                return false;
            }
            ALVOTORecord rec = record as ALVOTORecord;
            if (rec == null)
            {
                return false;
            }
            bool credit = false;
            bool completed = false;
            int workTimeSecs = 0;
            int endTimeSecs = 0;
            bool subtractCompletedStats = StatisticGlobal.Settings.SubtractJunkSMSStatsFromCompletedStats;
            bool credited = false;
            if (rec.CreditComplete(Agent, ref completed, ref workTimeSecs, ref endTimeSecs))
            {
                if (completed)
                {
                    if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam)
                    {
                        Junk += 1;
                        credit = true;
                        if (subtractCompletedStats)
                        {
                            // A junk case with subtraction turned on bypasses the base shift
                            // crediting, so it is counted only as Junk.
                            credited = true;
                        }
                    }

                    else if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply)
                    {
                        NoReply += 1;
                        credit = true;
                    }
                    else if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_With_Reply)
                    {
                        RepliedCount += 1;
                        credit = true;
                    }
                }
            }
            if (credited == false && base.CreditRecord(record))
            {
                credit = true;
            }
            return credit;
        }
    }
}
