using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class VoiceQueueIntervalDataMgr : QueueIntervalDataMgr
    {
        public new Queue MyQueue { get; set; }

        public VoiceQueueIntervalDataMgr(Queue queue)
            : base(queue)
        {
            this.MyQueue = queue;
        }

        protected override QueueByPeriodData CreditACD(IRecord record, ref bool ByPeriodChanged)
        {
            QueueByPeriodData qbp = null;
            // Only credit the things that QueueIntervalDataMgr does
            IACDRecord record1 = ((IACDRecord)record);
            if (record1.Parser.IsQueueEvent)
            {
                qbp = GetCreateQueueInterval(record1.ACDTime);
                if (qbp != null)
                {
                    // Credit the current queue with application      
                    ByPeriodChanged = qbp.CreditInterval(record);

                    // Min/max agents use the live available count taken after the event has been
                    // credited.
                    qbp.CreditMinMaxAgentStats(MyQueue.QueueNow.DevicesAvailable.Count);

                    // Credit any intervals previous to this one with the value found from the
                    // LastKnowDevicesAvailableCount that we credited after the event
                    CreditPastIntervals(qbp.IntervalTime);
                }
                // Saved even when no interval could be found, so the next fill-in uses the latest
                // count.
                MyQueue.QueueNow.LastKnownDevicesAvailableCount = MyQueue.QueueNow.DevicesAvailable.Count;
            }
            return qbp;
        }


        public override void CreditAgentShift(jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            QueueTotals.CreditAgentShift(intervalArgs);
            QueueByPeriodData qbp = null;

            if (AgentStateHelper.IsQueueOccupancyState(intervalArgs.StateCredited))
            {
                qbp = GetCreateQueueInterval(intervalArgs.Interval.IntervalTime);
                // Occupancy is added only for queue occupancy states; the interval created here is
                // reused by the switch below.
                if(qbp != null)//in case IntervalTime is nul
                    qbp.Occupancy += intervalArgs.StateDuration;
            }

            switch (intervalArgs.StateCredited)
            {
                case AgentStates.answered:                        
                        if (qbp == null)
                           qbp = GetCreateQueueInterval(intervalArgs.Interval.IntervalTime);

                        if (qbp != null)
                        {
                            // Answered calls are counted only when the state is pegged both in
                            // general and per queue; the duration is always added.
                            if (intervalArgs.StatePegCount && intervalArgs.StatePegACDCountByQueue)
                                qbp.AnsACDByAgentCount++;

                            qbp.AnsACDByAgentDuration += intervalArgs.StateDuration;
                        }
                    break;
                case AgentStates.held:
                        if (qbp == null)
                            qbp = GetCreateQueueInterval(intervalArgs.Interval.IntervalTime);

                        if (qbp != null)
                        {
                            if (intervalArgs.StatePegCount)
                                qbp.HoldACDByAgentCount++;

                            qbp.HoldACDByAgentDuration += intervalArgs.StateDuration;
                        }
                    break;
                case AgentStates.Worktimer:
                        if (qbp == null)
                            qbp = GetCreateQueueInterval(intervalArgs.Interval.IntervalTime);

                        if (qbp != null)
                        {
                            if (intervalArgs.StatePegCount)
                                qbp.WkTimerByAgentCount++;

                            qbp.WkTimerByAgentDuration += intervalArgs.StateDuration;

                            // do not credit agent work state as internal roll call if there are none
                            // define agent's last queue
                            jaltaRen.BAL.DataAnalysis.Devices.Queue LastQueue = null;
                            // The agent's last queue is chosen in order: associated queue, then
                            // work timer queue, then last credited queue.
                            if (intervalArgs.Agent.AssocQueue != null)
                                LastQueue = intervalArgs.Agent.AssocQueue;
                            else if (intervalArgs.Agent.WorktimerQueue != null)
                                LastQueue = intervalArgs.Agent.WorktimerQueue;
                            else if ((intervalArgs.Agent as Statistics.Agents.AgAgent).LastCreditedQueue != null)
                                LastQueue = (intervalArgs.Agent as Statistics.Agents.AgAgent).LastCreditedQueue;

                            if (LastQueue == null && intervalArgs.Agent.AssocQueue != null)
                                LastQueue = intervalArgs.Agent.AssocQueue;

                            // Work timer time counts as internal ACD and in the answered total
                            // only when that queue includes work timer and is this queue.
                            if ((LastQueue != null) && (LastQueue.IncludeWorkTimer == true) && (LastQueue.PKey == this.Device.PKey))
                            {
                                qbp.InternalACDDuration += intervalArgs.StateDuration;
                                qbp.AnsACDByAgentDuration += intervalArgs.StateDuration; // show in All Call
                                QueueTotals.CreditWorktimerAsInternalACD(intervalArgs.StateDuration);
                            }
                        }
                    break;
                case AgentStates.DND:
                        if (qbp == null)
                            qbp = GetCreateQueueInterval(intervalArgs.Interval.IntervalTime);

                        if (qbp != null)
                        {
                            if (intervalArgs.StatePegCount)
                                qbp.DNDCount++;

                            qbp.DNDDuration += intervalArgs.StateDuration;
                        }
                    break;
                case AgentStates.making_call:
                    if (qbp == null)
                        qbp = GetCreateQueueInterval(intervalArgs.Interval.IntervalTime);

                        if (qbp != null)
                        {
                            if (intervalArgs.StatePegCount)
                                qbp.MKBCount++;

                            qbp.MKBDuration += intervalArgs.StateDuration;
                        }
                    break;
                default:
                    break;
            }
        }

        protected override IntervalData CreateIntervalData(System.DateTime date)
        {
            return new VoiceQueueByPeriodData((jaltaRen.BAL.DataAnalysis.Devices.Device)this.MyQueue, date);
        }

        public override void CreditMinMaxAgent(DateTime time)
        {
            QueueByPeriodData qbp = null;
            qbp = GetCreateQueueInterval(time);
            if (qbp != null)
            {
                qbp.CreditMinMaxAgentStats(MyQueue.QueueNow.DevicesAvailable.Count);

                // Credit any intervals previous to this one with the value found from the
                // LastKnowDevicesAvailableCount that we credited after the event
                CreditPastIntervals(qbp.IntervalTime);
            }
            // Updated whether or not an interval was found, as in CreditACD.
            MyQueue.QueueNow.LastKnownDevicesAvailableCount = MyQueue.QueueNow.DevicesAvailable.Count;
        }

        /// <summary>
        /// Fills intervals between the last interval with queue events and time that had no queue
        /// events, copying the earlier interval's maximum calls waiting and longest waiting and the
        /// last known available count. The first call only records time.
        /// </summary>
        private void CreditPastIntervals(DateTime time)
        {
            // A time at or before the last credited interval changes nothing, so out-of-order
            // records never move the marker back.
            if (DateTime.MinValue != base.m_LastCreditedQueueEventInterval && time > m_LastCreditedQueueEventInterval)
            {
                // Only credit intervals if the record is in a new interval
                if (m_LastCreditedQueueEventInterval != time)
                {
                    QueueByPeriodData qbp = GetCreateQueueInterval(m_LastCreditedQueueEventInterval);

                    // For the previous queue event interval, credit any intervals
                    // that lack queue statististics
                    QueueByPeriodData currentQbp = qbp;
                    if (qbp != null)
                    {
                        // An interval with all four figures zero is not carried forward.
                        if (qbp.MaxCW != 0 || qbp.MaxLW != 0 || qbp.MinAgents != 0 || qbp.MaxAgents != 0)
                        {
                            // Limit the number of iterations so the system doesn't get stuck
                            // in a highly infinite loop, 96 = 24 hours
                            for (int i = 0; i < 96; i++)
                            {
                                currentQbp = GetCreateNextQueueInterval(currentQbp.IntervalTime);

                                // Stop crediting when the next interval is the current interval,
                                // and when an interval with queue event statistics is encountered
                                // because that interval already has the latest statistics
                                if (currentQbp == null || currentQbp.IntervalTime == time || currentQbp.QueueEventStatsUpdated)
                                    break;

                                currentQbp.CreditQueueEventStats(
                                    qbp.MaxCW,
                                    qbp.MaxLW,
                                    MyQueue.QueueNow.LastKnownDevicesAvailableCount,
                                    MyQueue.QueueNow.LastKnownDevicesAvailableCount);
                            }
                        }
                    }

                    // Credit these values to the last credited interval so we stop as soon as
                    // we find another interval with queue event statistics
                    m_LastCreditedQueueEventInterval = time;
                }
            }
            else if (DateTime.MinValue == base.m_LastCreditedQueueEventInterval)
            {
                // Set the time of the first credited interval
                m_LastCreditedQueueEventInterval = time;
            }
        }
    }
}
