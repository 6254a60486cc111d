/*
 * Abstract base for queue interval managers. It wraps the IntervalDataMgr get-or-create lookups
 * typed as QueueByPeriodData, and sends conversation credits both to the interval containing the
 * call's offer time and to the running QueueTotals. ACDDateChanged resets the totals for a new
 * day, and RecoverState rebuilds intervals from saved state. The virtual credit hooks do nothing
 * unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public abstract class StatsQueueIntervalDataMgr : IntervalDataMgr
    {
        public QueueTotalsData QueueTotals { get; protected set; }

        protected StatsQueueIntervalDataMgr(Device device) : base(device)
        {
        }

        public abstract IntervalData CreditInterval(IRecord record);

        /// <summary>
        /// Returns null for DateTime.MinValue instead of creating an interval. So a conversation
        /// with no offer time gets no interval credit but is still credited to the totals.
        /// </summary>
        public QueueByPeriodData GetCreateQueueInterval(DateTime time)
        {
            if (!time.Equals(DateTime.MinValue))
            {
                return GetCreateInterval(time) as QueueByPeriodData;
            }

            return null;
        }

        public QueueByPeriodData GetCreateNextQueueInterval(DateTime time)
        {
            return GetCreateNextInterval(time) as QueueByPeriodData;
        }

        public QueueByPeriodData GetCreatePreviousQueueInterval(DateTime time)
        {
            return GetCreatePreviousInterval(time) as QueueByPeriodData;
        }

        public void ACDDateChanged()
        {
            // Locking on the totals object keeps the reset from overlapping any other code that
            // locks the same object.
            lock (QueueTotals)
            {
                Logger.Log(Level.INFORMATIONAL, "StatsQueueIntervalDataMgr::ACDDateChanged() - Queue [{0}] totals being reset for new day.", m_Device.Name);

                QueueTotals.ResetStats();
            }
        }

        /// <summary>
        /// Uses the time the call was offered to the given queue to choose the interval; the
        /// overload below uses the owning device instead.
        /// </summary>
        public void CreditConversation(ConvMetadata linkedCall, Queue queue)
        {
            var period = GetCreateQueueInterval(linkedCall.GetTimeOfferedTodevice(queue));

            if (period != null)
            {
                period.CreditConversation(linkedCall, queue);
            }

            QueueTotals.CreditConversation(linkedCall, queue);
        }

        public void CreditConversation(ConvMetadata linkedCall)
        {
            var period = GetCreateQueueInterval(linkedCall.GetTimeOfferedTodevice(m_Device));

			if (period != null)
			{
				period.CreditConversation(linkedCall);
			}

            QueueTotals.CreditConversation(linkedCall);
        }

        public void Audit()
        {
            QueueTotals.Audit();
        }

        public virtual void CreditInterval(VWMQueue record)
        {
        }

        public virtual void CreditAgentShift(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
        }

        public virtual void CreditMinMaxAgent(DateTime time)
        {
        }

        /// <summary>
        /// Each saved entry restores the interval at its IntervalTime, creating that interval if it
        /// does not exist yet.
        /// </summary>
        public void RecoverState(List<QueueByPeriodStateData> dataList)
        {
            foreach (var data in dataList)
            {
                GetCreateInterval(data.IntervalTime).RecoverState(data);
            }
        }
    }
}
