/*
 * Extends completed-case crediting for an email queue with delivery outcome counts. When PegCount
 * is set, the record's CaseHandledStatus adds to replied, no-reply or junk counters. When the
 * global setting asks to subtract junk, a junk case also undoes one Handled count and is kept out
 * of the base completed crediting.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCEmailQueueByPeriodData : MCCQueueByPeriodData
    {
        public MCCEmailQueueByPeriodData(Queue queue, DateTime date)
            : base(queue, date)
        {
        }

        protected override bool CreditCompleted(ALVOTORecord MCCRecord, bool PegCount, int Duration, int TimeToAns)
        {
            bool bPegged = false;
            // The flag is read from global settings on every call, so a settings change takes
            // effect on the next record.
            bool bSubtractJunk = GlobalStats.StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats;
            bool bSkipBasePegging = false;
            if (PegCount)
            {
                // Track delivery statistics 
                if (MCCHandledStatus.Answered_With_Reply == MCCRecord.Parser.CaseHandledStatus)
                {
                    RepliedToCount++;
                    bPegged = true;
                }
                else if (MCCHandledStatus.Reject_No_Reply == MCCRecord.Parser.CaseHandledStatus)
                {
                    NoReply++;
                    bPegged = true;
                }
                else if (MCCHandledStatus.Answered_No_Reply_Spam == MCCRecord.Parser.CaseHandledStatus)
                {
                    Junk++;
                    bPegged = true;

                    if (bSubtractJunk)
                    {
                        bSkipBasePegging = true;
                        // Decrementing Handled and skipping the base call together keep a junk
                        // email out of the completed statistics.
                        Handled--;
                    }
                }
            }

            // Since these classes are BusEnts, we need to make sure to save this information when committed
            if (!bSkipBasePegging)
            {
                // The base crediting still runs when PegCount is false, so bPegged can be true
                // without any delivery counter changing.
                if (base.CreditCompleted(MCCRecord, PegCount, Duration, TimeToAns))
                {
                    bPegged = true;
                }
            }

            return bPegged;
        }
    }
}
