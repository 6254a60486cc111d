/*
 * Counts one email agent shift. Completed cases are tallied by handled status and, unless junk is
 * subtracted, the record also reaches the shared shift crediting. Flush is gated by
 * IsValidToFlush, finalizes the interval shift stats and writes the shift.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public class MCCEmailAgentShift : MCCAgentShift
    {
        public MCCEmailAgentShift(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
        }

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
            // Email uses the email junk setting, not the SMS one.
            bool subtractCompletedStats = StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats;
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
                            credited = true;
                        }
                    }

                    else if (rec.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply)
                    {
                        // The shift counts unanswered cases in NoReply, while the interval class
                        // uses NoReplyNeeded.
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
            // With the junk setting on, a spam case is counted only as Junk and is not credited
            // again by the base.
            if (credited == false && base.CreditRecord(record))
            {
                credit = true;
            }
            return credit;
        }

        public override bool Flush()
        {
            if (!this.IsValidToFlush)
            {
                // A shift that is not ready to flush reports false and is not finalized.
                return false;
            }

            FinalizeMccAgentIntervalShiftStats();

            // A failed write leaves Dirty set, but the method still returns true, unlike the
            // interval classes.
            if (Dirty && Agent.StatisticManager.VoiceDeviceStatStream.UpdateMCCAgentEvents(this))
            {
                Dirty = false;
            }

            return true;
        }
    }
}
