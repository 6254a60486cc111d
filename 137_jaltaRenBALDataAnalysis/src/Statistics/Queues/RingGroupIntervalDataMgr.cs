/*
 * Manages ring group interval data. It creates RingGroupByPeriodData intervals and splits each
 * extension state change into closing the old state and opening the new one, also adding occupancy
 * seconds to the running queue totals. ACD records are not credited; CreditACD returns null.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class RingGroupIntervalDataMgr : QueueIntervalDataMgr
    {
        public RingGroup MyRingGroup { get; set; }
        public RingGroupIntervalDataMgr(RingGroup queue)
            : base(queue)
        {
            MyRingGroup = queue;
        }

        protected override QueueByPeriodData CreditACD(IRecord record, ref bool ByPeriodChanged)
        {
            return null;
        }

        /// <summary>
        /// The whole old-state duration is credited to the interval containing the old state's
        /// start time, even when the change happens in a later interval. The new state is opened in
        /// the interval containing its own start time. A MinValue old start time skips the close; a
        /// MinValue new start time skips the open.
        /// </summary>
        public void ExtensionStateChanged(Device sender, AgentStates oldState, DateTime oldStateStartTime, AgentStates newState, DateTime newStateStartTime)
        {
            var key = sender.MakeKey();

            if (!oldStateStartTime.Equals(DateTime.MinValue))
            {
                // The as cast holds because CreateIntervalData only produces
                // RingGroupByPeriodData.
                var duration = (GetCreateInterval(oldStateStartTime) as RingGroupByPeriodData).CreditOldExtensionState(sender.MakeKey(), oldState, oldStateStartTime, newStateStartTime);
                if (AgentStateHelper.IsQueueOccupancyState(oldState))
                {
                    QueueTotals.TotalOccupancy += duration;
                }
            }
            else if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "State changed but the old state start time is min time, hopefully just starting up..");
            }

            if (!newStateStartTime.Equals(DateTime.MinValue))
            {
                (GetCreateInterval(newStateStartTime) as RingGroupByPeriodData).CreditNewExtensionState(key, newState, newStateStartTime);
            }
            else
            {
                Logger.Log(Level.ERROR, "State changed but the new state start time is min time.");
            }
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new RingGroupByPeriodData(MyRingGroup, date);
        }
    }
}
