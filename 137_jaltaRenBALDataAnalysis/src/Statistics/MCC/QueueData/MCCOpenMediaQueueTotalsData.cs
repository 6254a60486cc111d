/*
 * OpenMedia queue totals reuse the chat queue totals class unchanged, with no members of their
 * own.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

    public class MCCOpenMediaQueueTotalsData : MCCChatQueueTotalsData { 
        public MCCOpenMediaQueueTotalsData(Device queue, DateTime date) : 
                base(queue, date) { 
        }
    }
}
