/*
 * Holds per-interval email statistics for one agent. Completed cases are counted as junk,
 * no-reply-needed or replied, and the record then goes to the shared base crediting, unless it is
 * spam and the email junk-subtraction setting is on. Flush writes the interval after the base
 * flush and keeps it dirty on failure.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

    public class MCCEmailAgentByPeriodData : MCCAgentByPeriodData {
        
        public MCCEmailAgentByPeriodData(Agent agent, DateTime date) : 
                base(agent, date) {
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
            bool complete = false;
            int workTimeSecs = 0;
            int endTimeSecs = 0;
            // Email uses its own junk setting, separate from the SMS setting used by chat,
            // OpenMedia and SMS.
            bool subtractCompletedStats = StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats;
            bool credited = false;
            if (rec.CreditComplete(Agent, ref complete, ref workTimeSecs, ref endTimeSecs))
            {
                if (complete)
                {
                    if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam)
                    {
                        Junk += 1;
                        credit = true;
                        if (subtractCompletedStats)
                        {
                            // Spam with the setting on is counted only in Junk. The base crediting
                            // is skipped and the method still returns true.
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
            // Returns true if a status counter changed here or the base credited the record.
            if (credited == false && base.CreditInterval(record))
            {
                credit = true;
            }
            return credit;
        }
        
        public override bool Flush() {
            if (!base.Flush())
            {
                return false;
            }
            if (Dirty)
            {
                // A failed write returns false and leaves Dirty set, so a later flush retries.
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
    }
}
