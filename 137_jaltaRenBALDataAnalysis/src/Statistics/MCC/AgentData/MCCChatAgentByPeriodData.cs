/*
 * Holds per-interval chat statistics for one agent and is also the base for the OpenMedia and SMS
 * interval classes. It counts completed cases by handled status and then defers to the shared base
 * crediting. Its junk handling reads the SMS setting, so that setting governs chat, OpenMedia and
 * SMS alike. Flush writes the interval only after the base flush succeeds.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

    public class MCCChatAgentByPeriodData : MCCAgentByPeriodData {
        
        private int m_Abandonned;
        private int m_TotalTimeToAbandon;

        public int Abandonned {
            get {
                return this.m_Abandonned;
            }
            set {
                // Every setter marks the interval dirty so the next Flush writes it.
                this.Dirty = true;
                this.m_Abandonned = value;
            }
        }

        public int TotalTimeToAbandon {
            get {
                return this.m_TotalTimeToAbandon;
            }
            set {
                this.Dirty = true;
                this.m_TotalTimeToAbandon = value;
            }
        }

        public MCCChatAgentByPeriodData(Agent agent, DateTime date) : 
                base(agent, date) {
        }

        public override bool Flush() {
            // A failed base flush stops here and the interval's own write is skipped.
            if (!base.Flush())
            {
                return false;
            }
            if (Dirty)
            {
                // On a failed write the object stays dirty and returns false, so a later Flush
                // retries.
                if (Device.StatisticManager.VoiceDeviceStatStream.UpdateMCCAgentByPeriodStats(this))
                {
                    Dirty = false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public override bool CreditInterval(IRecord record) {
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
            // When set, spam cases are counted only as Junk and the base crediting is skipped.
            bool subtractCompletedStats = StatisticGlobal.Settings.SubtractJunkSMSStatsFromCompletedStats;
            bool credited = false;
            // The counters change only when CreditComplete accepts the record for this agent and
            // reports the case as completed.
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
                            // Blocks base crediting. For spam with the setting on, Junk goes up by
                            // 1, the base is skipped, and the method returns true.
                            credited = true;
                        }
                    }
                    else if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply)
                    {
                        NoReplyNeeded += 1;
                        credit = true;
                    }
                    else if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_With_Reply)
                    {
                        RepliedCount += 1;
                        credit = true;
                    }
                }
            }
            // With the setting off, spam is counted as Junk and also passes through the base
            // crediting.
            if (credited == false && base.CreditInterval(record))
            {
                credit = true;
            }
            return credit;
        }
    }
}
