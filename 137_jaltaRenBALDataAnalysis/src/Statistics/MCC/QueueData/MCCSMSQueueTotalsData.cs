using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.MCC.QueueData
{
    /// <summary>
    /// Text-message queue totals; behaves exactly as the chat queue totals.
    /// </summary>
    public class MCCSMSQueueTotalsData : Mcc.QueueData.MCCChatQueueTotalsData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MCCSMSQueueTotalsData"/> class.
        /// </summary>
        /// <param name="queue">The queue.</param>
        /// <param name="date">The date.</param>
        public MCCSMSQueueTotalsData(Device queue, DateTime date)
            : base(queue, date)
        {            
        }
    }
}
