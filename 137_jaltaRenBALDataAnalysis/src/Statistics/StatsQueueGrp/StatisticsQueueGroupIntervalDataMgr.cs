/*
 * Manages the per-period statistics of a queue group, routing each record to the period its
 * timestamp falls in and creating periods on demand through the inherited interval lookup.
 * Queue-event ACD records also carry the last credited period's peak waiting and agent figures
 * forward into skipped periods. Extension state changes and agent shift credits arrive from the
 * group device and are split across periods by time. The factory override makes the inherited
 * manager build group-specific period objects, which the typed lookups here rely on.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.Framework.Common.Logging;
    public class StatisticsQueueGroupIntervalDataMgr : StatsQueueIntervalDataMgr
    {
        /// <summary>
        /// Start time of the latest period that received a queue-event ACD credit;
        /// DateTime.MinValue until the first one, which disables backfill.
        /// </summary>
        private DateTime m_LastCreditedQueueEventInterval;

        public QueueGrp MyQueueGrp { get; set; }

        public StatisticsQueueGroupIntervalDataMgr(QueueGrp queueGrp)
            : base(queueGrp)
        {
            MyQueueGrp = queueGrp;
            // Replaces the totals object set by the base constructor with the group version, which
            // sums member queues.
            QueueTotals = new StatisticsQueueGroupTotalsData(queueGrp, DateTime.MinValue);
        }

        /// <summary>
        /// Returns the credited period, or null when no period was found or the period declined the
        /// record.
        /// </summary>
        public override IntervalData CreditInterval(IRecord record)
        {
            var bCredited = false;
            StatisticsQueueGroupByPeriodData interval = null;
            if (RecordHelper.IsACD(record))
            {
                var acdRecord = (IACDRecord)record;
                if (acdRecord.Parser.IsQueueEvent)
                {
                    interval = GetCreateQueueGroupInterval(acdRecord.ACDTime);
                    if (interval != null)
                    {
                        bCredited = interval.CreditInterval(record);
                        // Backfill runs only when an earlier queue-event period is known and this
                        // record lands in a later period; a record for an earlier period updates
                        // neither the stats nor the marker.
                        if (DateTime.MinValue != m_LastCreditedQueueEventInterval && interval.IntervalTime > m_LastCreditedQueueEventInterval)
                        {
                            if (m_LastCreditedQueueEventInterval != interval.IntervalTime)
                            {
                                //backfill stats
                                var lastInterval = GetCreateQueueGroupInterval(m_LastCreditedQueueEventInterval);
                                var interval2 = lastInterval;
                                if (lastInterval != null)
                                {
                                    // Nothing is copied when all four figures of the last period
                                    // are zero.
                                    if (lastInterval.MaxCW != 0 || lastInterval.MaxLW != 0 ||
                                        lastInterval.MinAgents != 0 || lastInterval.MaxAgents != 0)
                                    {
                                        // Walks forward at most 96 periods, copying the last
                                        // period's peak calls waiting, longest waiting and agent
                                        // range into each, and stops at the current period, a
                                        // missing period, or one already holding its own
                                        // queue-event figures. With 15-minute periods, last 10:00
                                        // and current 10:45, the 10:15 and 10:30 periods get the
                                        // 10:00 values.
                                        for (var i = 0; i < 96; i++)
                                        {
                                            interval2 = GetCreateNextQueueGroupInterval(interval2.IntervalTime);
                                            if (interval2 == null || interval2.IntervalTime == interval.IntervalTime || interval2.QueueEventStatsUpdated)
                                            {
                                                break;
                                            }
                                            interval2.CreditQueueEventStats(lastInterval.MaxCW, lastInterval.MaxLW, lastInterval.MinAgents, lastInterval.MaxAgents);
                                        }
                                    }
                                }
                                // The marker advances even when nothing was copied.
                                m_LastCreditedQueueEventInterval = interval.IntervalTime;
                            }
                        }
                        else if (interval.IntervalTime > m_LastCreditedQueueEventInterval)
                        {
                           m_LastCreditedQueueEventInterval = interval.IntervalTime;
                        }
                    }
                }
            }
            else if (RecordHelper.IsSMDR(record))
            {
                var smdrRecord = RecordHelper.SMDRCast(record);
                // SMDR and MCC records are placed by their parser record time and do not take part
                // in backfill.
                interval = GetCreateQueueGroupInterval(smdrRecord.Parser.RecordTime);
                if (interval != null)
                {
                    bCredited = interval.CreditInterval(record);
                }
            }
            else if (RecordHelper.IsMCC(record))
            {
                var mccRecord = record as ALVOTORecord;
                if (mccRecord != null)
                {
                    interval = GetCreateQueueGroupInterval(mccRecord.Parser.RecordTime);
                    if (interval != null)
                    {
                        bCredited = interval.CreditInterval(record);
                    }
                }
            }
            return !bCredited ? null : interval;
        }

        public override void CreditInterval(VWMQueue record)
        {
        }

        public void OnExtnStateChanged(VoiceExtn extn, AgentStates oldState, AgentStates newState, DateTime oldStateStartTime, DateTime newStateStartTime)
        {
            // Without both start times no duration can be computed, so the change is ignored.
            if (oldStateStartTime == DateTime.MinValue || newStateStartTime == DateTime.MinValue) return;

            //get the duration from the old to new state
            var nTmpDuration = (int)(newStateStartTime - oldStateStartTime).TotalSeconds;

            //extension state durations should never be negative to the database
            if (nTmpDuration < 0)
            {
                Logger.Log(Level.WARN, new Token(typeof(StatisticsQueueGroupIntervalDataMgr)), "OnExtnStateChanged - Time went backwards.");
                nTmpDuration = 0;
            }

            //the new time is 15 minute increment. For 19:48 it should be 19:45
            var newIncrementTime = new DateTime(newStateStartTime.Year, newStateStartTime.Month, newStateStartTime.Day, newStateStartTime.Hour, (newStateStartTime.Minute - (newStateStartTime.Minute % 15)), 0);

            //old time never passed a 15 min increment, so update the request time's 15 min inc interval.
            if (oldStateStartTime >= newIncrementTime)
            {
                // The whole duration goes to the period containing the old start, because both
                // starts fall within the same quarter hour.
                var statsQueueGroupByPeriodData = this.GetCreateInterval(oldStateStartTime, false) as StatisticsQueueGroupByPeriodData;
                statsQueueGroupByPeriodData.CreditExtensionState(oldState, nTmpDuration);
            }
            else if (oldStateStartTime < newIncrementTime)
            { //old time is less than the new state's 15 min increment, so there are multi-15 min bucket to break out
                  //a few seconds at the end of the new state get subtracted from the last interval
                var deltaSeconds = (int)(newStateStartTime.TimeOfDay.TotalSeconds - newIncrementTime.TimeOfDay.TotalSeconds);
                // Example: old state 19:20:00 and new state 19:48:30 give 1710 seconds; the 19:45
                // period gets the 210 seconds past its start, leaving 1500.
                var statsQueueGroupByPeriodData = this.GetCreateInterval(newStateStartTime, false) as StatisticsQueueGroupByPeriodData;
                // All seconds are credited to oldState, since the span from the old start to the
                // new start was spent in that state.
                statsQueueGroupByPeriodData.CreditExtensionState(oldState, deltaSeconds);
                nTmpDuration -= deltaSeconds;

                //next go back in time till we get to the old state and add it to the 15, 30, 45 intervals
                while (nTmpDuration > 0)
                {
                    // Each step moves one period back; continuing the example, 19:30 gets 900 and
                    // 19:15 gets the remaining 600, after which the count goes negative and the
                    // loop ends.
                    statsQueueGroupByPeriodData = this.GetCreatePreviousInterval(statsQueueGroupByPeriodData.IntervalTime) as StatisticsQueueGroupByPeriodData;

                    //don't add more than 900 seconds in a 15 minute interval
                    var nDuration = Math.Min(nTmpDuration, 900);
                    statsQueueGroupByPeriodData.CreditExtensionState(oldState, nDuration);
                    nTmpDuration -= 900;
                }
            }
        }

         public void OnAgentShiftCredited(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            StatisticsQueueGroupByPeriodData interval = null;
            interval = GetCreateInterval(intervalArgs.Interval.IntervalTime, false) as StatisticsQueueGroupByPeriodData;
            // Returns without crediting when the lookup yields no group period.
            if (interval == null) { return; }

            if (AgentStateHelper.IsQueueOccupancyState(intervalArgs.StateCredited))
            {
                interval.Occupancy += intervalArgs.StateDuration;
            }

            switch (intervalArgs.StateCredited)
            {
                // Post-call work is credited to the answered-by-agent figures.
                case AgentStates.PostCallWork:
                    // In each state case the count rises only when StatePegCount is set, while the
                    // duration always accumulates.
                    if (intervalArgs.StatePegCount)
                        interval.AnsACDByAgentCount++;
                    interval.AnsACDByAgentDuration += intervalArgs.StateDuration;
                    break;

                case AgentStates.CallOnHold:
                    if (intervalArgs.StatePegCount)
                        interval.HoldACDByAgentCount++;
                    interval.HoldACDByAgentDuration += intervalArgs.StateDuration;
                    break;

                case AgentStates.Worktimer:
                    if (intervalArgs.StatePegCount)
                        interval.WkTimerByAgentCount++;
                    interval.WkTimerByAgentDuration += intervalArgs.StateDuration;

                    if ((intervalArgs.Agent is VoiceAgent))
                    {
                        VoiceQueue assocQueue = null;
                        assocQueue = (intervalArgs.Agent as VoiceAgent).AssocQueue as VoiceQueue;
                        // When the agent's associated voice queue includes work timer, its seconds
                        // also count as internal ACD and answered-by-agent time, and the group
                        // totals are told through the device.
                        if (assocQueue != null && assocQueue.IncludeWorkTimer)
                       {
                            interval.InternalACDDuration += intervalArgs.StateDuration;
                            interval.AnsACDByAgentDuration += intervalArgs.StateDuration;

                            if (interval.Device is StatisticsQueueGrp)
                                (interval.Device as StatisticsQueueGrp).CreditWorktimerAsInternalACD(intervalArgs);
                        }
                    }
                    break;

                case AgentStates.DND:
                    if (intervalArgs.StatePegCount)
                        interval.DNDCount++;
                    interval.DNDDuration += intervalArgs.StateDuration;
                    break;

                case AgentStates.MKB:
                    if (intervalArgs.StatePegCount)
                        interval.MKBCount++;
                    interval.MKBDuration += intervalArgs.StateDuration;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Typed wrapper over the inherited lookup; it yields null if the stored period is not a
        /// group period.
        /// </summary>
        public StatisticsQueueGroupByPeriodData GetCreateQueueGroupInterval(DateTime time)
        {
            return GetCreateInterval(time, false) as StatisticsQueueGroupByPeriodData;
        }

        public StatisticsQueueGroupByPeriodData GetCreateNextQueueGroupInterval(DateTime time)
        {
            return GetCreateNextInterval(time) as StatisticsQueueGroupByPeriodData;
        }

        public StatisticsQueueGroupByPeriodData GetCreatePreviousQueueGroupInterval(DateTime time)
        {
            return GetCreatePreviousInterval(time) as StatisticsQueueGroupByPeriodData;
        }

        /// <summary>
        /// Called by the inherited manager when it needs a new period, so the periods it creates
        /// for this group are of the group type.
        /// </summary>
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new StatisticsQueueGroupByPeriodData(MyQueueGrp, date);
        }
    }
}
