/*
 * Extends queue period data for ring groups with per-extension state timing. Each extension key
 * maps to a StateDurationRecord. CreditNewExtensionState opens a state at a given time, and
 * CreditOldExtensionState closes it, adding the duration to per-state totals and counts. When the
 * closed state is an occupancy state, the rounded seconds are also added to this interval's
 * Occupancy. RingGroupIntervalDataMgr calls close then open, often on two different interval
 * objects when a change crosses an interval boundary.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class RingGroupByPeriodData : QueueByPeriodData
    {
        /// <summary>
        /// Tracks one extension's open state. A StartTime of DateTime.MinValue means no state is
        /// open, and UNAVAILABLE is the placeholder state.
        /// </summary>
        protected class StateDurationRecord
        {
            public DateTime StartTime { get; protected set; }
            public AgentStates CurrentState { get; protected set; }
            public String Key { get; protected set; }
            public TimeSpan ExtnOccupancy { get; protected set; }

            public Dictionary<AgentStates, TimeSpan> ExtnStateDurations { get; protected set; }
            public Dictionary<AgentStates, int> ExtnStateCounts { get; protected set; }

            public StateDurationRecord(String key)
            {
                Key = key;
                StartTime = DateTime.MinValue;
                CurrentState = AgentStates.UNAVAILABLE;
                ExtnOccupancy = new TimeSpan(0);
                ExtnStateDurations = new Dictionary<AgentStates, TimeSpan>();
                ExtnStateCounts = new Dictionary<AgentStates, int>();
            }

            /// <summary>
            /// When a state is open, the elapsed time is added to that state's duration and count,
            /// and to ExtnOccupancy for occupancy states. For example, a start at 10:00:00 and an
            /// exit at 10:00:45 returns 45. The record is always reset to closed; with nothing
            /// open, it returns 0 and records nothing.
            /// </summary>
            public double ExitState(DateTime time)
            {
                double result = 0;
                if (!StartTime.Equals(DateTime.MinValue))
                {
                    var duration = time - StartTime;

                    if (AgentStateHelper.IsQueueOccupancyState(CurrentState))
                    {
                        ExtnOccupancy += duration;
                    }

                    if (ExtnStateDurations.ContainsKey(CurrentState))
                    {
                        ExtnStateDurations[CurrentState] += duration;
                        ExtnStateCounts[CurrentState] += 1;
                    }
                    else
                    {
                        ExtnStateDurations[CurrentState] = duration;
                        ExtnStateCounts[CurrentState] = 1;
                    }

                    result = duration.TotalSeconds;
                }

                StartTime = DateTime.MinValue;
                CurrentState = AgentStates.UNAVAILABLE;

                return result;
            }

            /// <summary>
            /// Overwrites any open state without accumulating it, so callers must call ExitState
            /// first or the open time is lost.
            /// </summary>
            public void EnterState(DateTime time, AgentStates newState)
            {
                CurrentState = newState;
                StartTime = time;
            }
        }

        /// <summary>
        /// One record per extension, keyed by the device's MakeKey(), created the first time a new
        /// state is credited.
        /// </summary>
        private Dictionary<String, StateDurationRecord> mStateDurations;
        public Queue MyQueue { get; set; }

        public RingGroupByPeriodData(Queue queue, DateTime date)
            : base(queue, date)
        {
            MyQueue = queue;
            mStateDurations = new Dictionary<string, StateDurationRecord>();
        }

        protected RingGroupByPeriodData(RingGroupByPeriodData cloneMe) : base(cloneMe)
        {
        }

        /// <summary>
        /// Either operand being null throws. The result takes c1's queue and interval time, and
        /// only the base queue totals are summed; per-extension records are not combined.
        /// </summary>
        public static RingGroupByPeriodData operator +(RingGroupByPeriodData c1, RingGroupByPeriodData c2)
		{
            if (c1 == null)
			    throw new ArgumentNullException("c1");
            if (c2 == null)
			    throw new ArgumentNullException("c2");
            var result = new RingGroupByPeriodData(c1.MyQueue, c1.IntervalTime);
            Plus(c1, c2, result);
            return result;
        }

        public static void Plus(RingGroupByPeriodData c1, RingGroupByPeriodData c2, RingGroupByPeriodData result)
        {
            QueueByPeriodData.Plus(c1, c2, result);
		}

        /// <summary>
        /// Start times more than 2 seconds apart, or a mismatched state, are only logged; the
        /// record is closed anyway. The seconds are rounded with Math.Round, so 44.6 gives 45 and
        /// 44.5 gives 44. An unknown key returns 0 and adds no occupancy.
        /// </summary>
        public int CreditOldExtensionState(String key, AgentStates oldState, DateTime oldStateStartTime, DateTime oldStateExitTime)
        {
            var result = 0;
            if (mStateDurations.ContainsKey(key) && mStateDurations[key] != null)
            {
                var record = mStateDurations[key];
                if (System.Math.Abs((record.StartTime - oldStateStartTime).TotalSeconds) > 2)
                {
                    Logger.Log(Level.INFORMATIONAL, "The period data's start time does not agree with the state start " +
                            "time as recorded by the extension, this can occur when an agent logs into the extension and leaves.");
                }

                if (oldState != record.CurrentState)
                {
                    Logger.Log(Level.INFORMATIONAL, "The period data's state record does not agree with the state as recorded " +
                            "by the extension, this can occur when an agent logs into the extension and leaves.");
                }

                result = (int)System.Math.Round(record.ExitState(oldStateExitTime));

                if (AgentStateHelper.IsQueueOccupancyState(oldState))
                {
                    Occupancy += result;
                }
            }
            else if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "Did not have a state duration recorder for the specified time period.");
            }

            return result;
        }

        public void CreditNewExtensionState(String key, AgentStates newState, DateTime time)
        {
            StateDurationRecord record;

            if (mStateDurations.ContainsKey(key) && mStateDurations[key] != null)
            {
                record = mStateDurations[key];
            }
            else
            {
                record = new StateDurationRecord(key);
                mStateDurations[key] = record;
            }

            record.EnterState(time, newState);
        }

        /// <summary>
        /// SMDR interval records are never credited to ring group period data.
        /// </summary>
        protected override bool CreditIntervalSMDR(Queue queue, IRecord record)
        {
            return false;
        }

        internal RingGroupByPeriodData Clone()
        {
            return new RingGroupByPeriodData(this);
        }
    }
}
