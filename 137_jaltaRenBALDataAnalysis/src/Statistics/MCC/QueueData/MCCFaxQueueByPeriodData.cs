/*
 * Fax-queue by-period data that takes its counters from the MCC email-queue class; its Flush saves
 * through the statistic manager's MCC queue by-period update.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCFaxQueueByPeriodData : MCCEmailQueueByPeriodData
    {
        public MCCFaxQueueByPeriodData(Queue queue, DateTime date)
            : base(queue, date)
        {
        }

        /// <summary>
        /// Flush the data
        /// </summary>

        public override bool Flush()
        {
            // No update is attempted when the data is clean. A failed update still returns true
            // but keeps Dirty set for a later Flush.
            if (Dirty && Device.StatisticManager.VoiceDeviceStatStream.UpdateMCCQueueByPeriodStats((MCCQueueByPeriodData)this))
            {
                Dirty = false;
            }
            return true;
        }
    }
}
