/*
 * Adds one value per record to a queue interval's spectrum buckets, with the spectrum type
 * choosing the value. Abandoned and interflowed spectra use the first time returned by their
 * credit check. OverallCompletedTalk uses the third ref argument of CreditComplete and
 * CompletedTalk the fourth. Each credited record raises TotalCalls and possibly MaxTimeTo, then
 * feeds CreditBuckets with the queue's bucket definition for that type. Exceptions are logged
 * rather than thrown, and the flag reached so far is returned.
 */
using System;
using System.Data.SqlClient;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCQueueSpectrumData : QueueSpectrumData
    {
        public string MessageIDofLastAbandonPeggedForSpectrum { get; set; }
        
        public MCCQueueSpectrumData(Device queue, DateTime date, SpectrumTypes type)
            : base(queue, date, type)
        {
            MessageIDofLastAbandonPeggedForSpectrum = null;
        }

        #region IStatsIntervalData Members

        public override bool CreditInterval(IRecord record)
        {
            bool bRecCredited = false;

            try
            {
                if (RecordHelper.IsMCC(record))
                {
                    if (Device == null)
                        return false;
                    
                    ALVOTORecord MCCRecord = record as ALVOTORecord;
                    
                    if (MCCRecord == null)
                        return false;

                    int TimeToAns = 0, TotalTimeInSecs = 0;
                    // -1 marks that no branch chose a value; it is only used when a branch has set
                    // bRecCredited.
                    int WaitTime = -1;
                    bool CountCompleted = false;

                    switch (SpectrumType)
                    {
                        case SpectrumTypes.Abandoned:
                            
                            if ((MCCRecord.CreditAbandonned(Device, ref CountCompleted, ref TimeToAns)) && CountCompleted)
                            {
                                // An abandoned record whose message ID equals the last abandoned
                                // ID pegged here is skipped, so repeated abandon records for one
                                // message count once in a row.
                                if (MessageIDofLastAbandonPeggedForSpectrum == null || MessageIDofLastAbandonPeggedForSpectrum != MCCRecord.Parser.MessageID)
                                {
                                    WaitTime = TimeToAns;
                                    bRecCredited = true;
                                }
                            }
                            break;
                        case SpectrumTypes.OverallCompletedTalk:
                            
                            // TimeToAns and TotalTimeInSecs receive CreditComplete's third and
                            // fourth ref values in that order; this spectrum buckets the third.
                            if ((MCCRecord.CreditComplete(Device, ref CountCompleted, ref TimeToAns, ref TotalTimeInSecs)) && CountCompleted)
                            {
                                WaitTime = TimeToAns;
                                bRecCredited = true;
                            }
                            break;
                        case SpectrumTypes.CompletedTalk:
                            
                            // Same call as above, but this spectrum buckets the fourth ref value.
                            if ((MCCRecord.CreditComplete(Device, ref CountCompleted, ref TimeToAns, ref TotalTimeInSecs)) && CountCompleted)
                            {
                                WaitTime = TotalTimeInSecs;
                                bRecCredited = true;
                            }
                            break;
                        case SpectrumTypes.Interflowed:
                            
                            if ((MCCRecord.CreditInterflowed(Device, ref CountCompleted, ref TimeToAns, ref TotalTimeInSecs)) && CountCompleted)
                            {
                                WaitTime = TimeToAns;
                                bRecCredited = true;
                            }
                            break;
                        default:
                            break;
                    };


                    if (bRecCredited)
                    {
                        TotalCalls++;
                        if (WaitTime > MaxTimeTo)
                            MaxTimeTo = WaitTime;
                        
                        // Buckets are defined by the queue's spectrum settings for this spectrum
                        // type.
                        SpectrumData.CreditBuckets(m_Columns, this.m_Queue.Spectrums[SpectrumType], WaitTime);
                        // The message ID is stored only after a successful abandoned credit, for
                        // the duplicate check above.
                        if(SpectrumType == SpectrumTypes.Abandoned && MessageIDofLastAbandonPeggedForSpectrum != MCCRecord.Parser.MessageID)
							MessageIDofLastAbandonPeggedForSpectrum = MCCRecord.Parser.MessageID;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }

            return bRecCredited;
        }
        #endregion
    }
}
