/*
 * Builds an email queue spectrum, a distribution of cases over time buckets, for one spectrum
 * type. For each MCC record it picks a value by SpectrumType: time to answer for ActiveTime,
 * handled duration for HandledTime and duration for ActiveTimeInterflow. If the record is
 * accepted, it raises TotalCalls, tracks the largest value in MaxTimeTo and credits the value into
 * the queue's bucket columns. Exceptions are logged and the record then counts as not accepted,
 * unless it was accepted before the exception.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCEmailQueueSpectrumData : MCCQueueSpectrumData
    {
        public MCCEmailQueueSpectrumData(Device queue, DateTime date, SpectrumTypes type)
            : base(queue, date, type)
        {
        }

        public override bool CreditInterval(IRecord record)
        {
            bool accepted = false;
            bool PegCount = false;
            try
            {
                if (record.IsMCC())
                {
                    if (Device == null)
                    {
                        return false;
                    }

                    ALVOTORecord MCCRecord = record as ALVOTORecord;
                    if (MCCRecord == null)
                    {
                        return false;
                    }

                    int duration = 0;
                    int timeToAns = 0;
                    int pegIndex = -1;

                    // A junk case is one whose CaseHandledStatus is Answered_No_Reply_Spam.
                    bool bIgnoreJunkEmail = (MCCHandledStatus.Answered_No_Reply_Spam == MCCRecord.Parser.CaseHandledStatus);
                    bool bSubtractJunkEmailStats = GlobalStats.StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats;

                    switch (SpectrumType)
                    {
                        case SpectrumTypes.ActiveTime:
                            // ActiveTime buckets the time to answer that CreditComplete returns
                            // through ref.
                            if (MCCRecord.CreditComplete(Device, ref PegCount, ref duration, ref timeToAns) && PegCount)
                            {
                                // Junk is left out only when it is junk and the subtract setting
                                // is on. Every other completed, pegged case is accepted.
                                if (!bIgnoreJunkEmail || !bSubtractJunkEmailStats)
                                {
                                    pegIndex = timeToAns;
                                    accepted = true;
                                }
                            }
                            break;
                        case SpectrumTypes.HandledTime:
                            {
                                if (MCCRecord.CreditComplete(Device, ref PegCount, ref duration, ref timeToAns) && PegCount)
                                {
                                    if (!bIgnoreJunkEmail || !bSubtractJunkEmailStats)
                                    {
                                        // For MCCAgent records the duration is recomputed through
                                        // ref to exclude park time while the agent was logged out,
                                        // before it is bucketed.
                                        if (MCCRecord.Agent is MCCAgent)
                                        {
                                            (MCCRecord.Agent as MCCAgent).GetCompletedDurationWithoutLoggedOutParkTime(MCCRecord.Parser.RecordTime, MCCRecord.Parser.MessageID, ref duration, MCCRecord.Parser.MsgHandledStatus);
                                        }
                                        pegIndex = duration;
                                        accepted = true;
                                    }
                                }
                            }
                            break;
                        case SpectrumTypes.ActiveTimeInterflow:
                            // Interflow records are bucketed by duration and have no junk filter.
                            if (MCCRecord.CreditInterflowed(Device, ref PegCount, ref duration, ref timeToAns) && PegCount)
                            {
                                pegIndex = duration;
                                accepted = true;
                            }
                            break;
                        default:
                            break;
                    }

                    if (accepted)
                    {
                        TotalCalls++;
                        // MaxTimeTo only rises, giving the largest value credited so far.
                        if (pegIndex > MaxTimeTo)
                        {
                            MaxTimeTo = pegIndex;
                        }
                        // The bucket layout comes from the queue's spectrum definition for this
                        // SpectrumType, so m_Queue must define one for it.
                        SpectrumData.CreditBuckets(m_Columns, m_Queue.Spectrums[SpectrumType], pegIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so one bad record does not stop processing of the
                // rest.
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }

            return accepted;
        }
    }
}
