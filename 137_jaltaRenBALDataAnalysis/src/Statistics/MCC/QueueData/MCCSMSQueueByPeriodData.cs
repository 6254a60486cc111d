using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.MCC.QueueData
{
    /// <summary>
    /// Text-message queue statistics by period, built on the chat queue statistics with counts
    /// split by how a case was handled.
    /// </summary>
    public class MCCSMSQueueByPeriodData : Mcc.QueueData.MCCChatQueueByPeriodData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MCCSMSQueueByPeriodData" /> class.
        /// </summary>
        /// <param name="queue">The queue.</param>
        /// <param name="date">The date.</param>
        public MCCSMSQueueByPeriodData(Device queue, DateTime date)
            : base(queue, date)
        {
        }

        /// <summary>
        /// Credits the completed case.
        /// </summary>
        /// <param name="MCCRecord">The MCC record.</param>
        /// <param name="PegCount">if set to <c>true</c> [peg count].</param>
        /// <param name="Duration">The duration.</param>
        /// <param name="TimeToAns">The time to ans.</param>
        /// <returns></returns>
        protected override bool CreditCompleted(Engine.ALVOTORecord MCCRecord, bool PegCount, int Duration, int TimeToAns)
        {
            bool base_peggedtrue = false;


            // The handled-status counters move only when PegCount is set; a status outside the
            // three listed adds nothing here.
            if (PegCount)
            {
                if(Engine.MCCHandledStatus.Answered_With_Reply == MCCRecord.Parser.CaseHandledStatus )
                {
                    RepliedToCount++;
                    base_peggedtrue = true;
                }
                else if(Engine.MCCHandledStatus.Answered_No_Reply == MCCRecord.Parser.CaseHandledStatus )
                {
                    NoReply++;
                    base_peggedtrue = true;
                }
                else if(Engine.MCCHandledStatus.Answered_No_Reply_Spam == MCCRecord.Parser.CaseHandledStatus)
                {
                    Junk++;
                    base_peggedtrue = true;
                }
            }

            // The base credit always runs, and the record counts as credited if either this class
            // or the base pegged it.
            if(base.CreditCompleted(MCCRecord, PegCount, Duration, TimeToAns ))
            {
                base_peggedtrue = true;
            }

            return base_peggedtrue;
            
        }
    }
}
