/*
 * Rolling last-X-minutes window for a queue group whose fresh slots are group period objects.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    public class StatisticsQueueGroupLastXMinuteData : QueueLastXMinuteData
    {
        private QueueGrp mQueueGrp;

        public StatisticsQueueGroupLastXMinuteData(QueueGrp queueGrp, int size)
            : base(queueGrp, size)
        {
            this.mQueueGrp = queueGrp;
        }

        /// <summary>
        /// Uses the group given to the constructor, and falls back to the base Queue cast to a
        /// group when that was null; the cast yields null if Queue is not a group.
        /// </summary>
        protected override QueueByPeriodData CreateNewData(DateTime now)
        {
            if (mQueueGrp != null)
            {
                return new StatisticsQueueGroupByPeriodData(mQueueGrp, now);
            }
            else
            {
                return new StatisticsQueueGroupByPeriodData(this.Queue as QueueGrp, now);
            }
        }
    }
}
