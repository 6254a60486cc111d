/*
 * Represents a queue group device whose statistics are built from its member queues. The
 * constructor wires four views: current-state data that also serves as the queue's now-data,
 * running totals, per-period interval data, and visual data. Records pass the base device check
 * first and then fan out to the current-state data, totals and intervals; call control events go
 * to the visual and current-state data, and extension and agent shift changes are forwarded to the
 * interval manager. On an ACD date change each affected member queue's totals are subtracted from
 * the group's.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.CallControl.Events;

    public class StatisticsQueueGrp : QueueGrp
    {
        private AgentStateChanged m_AgentStateChangedDelegate;

        private readonly QueueGroupVisualData m_visualQueueData;

        public IData VisualQueueData => m_visualQueueData;

        /// <summary>
        /// True as soon as one member queue credits by event; false when there are no queues or the
        /// dictionary is null.
        /// </summary>
        public override bool IsCredittingEventBased
        {
            get
            {
                if (m_Queues != null)
                {
                    foreach (Queue queue in m_Queues.Values)
                    {
                        if (queue.IsCredittingEventBased)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public StatisticsQueueGrp(Guid pKey,
            MediaServer mediaServer,
            string iD,
            string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            m_AgentStateChangedDelegate = OnAgentStateChanged;
            QueueGroupNow = new StatsQueueGroupNowData(this);
            // QueueNow and QueueGroupNow point at the same object, so crediting one is seen
            // through the other.
            QueueNow = QueueGroupNow;
            QueueTotals = new StatisticsQueueGroupTotalsData(this, DateTime.MinValue);

            // The interval manager is cast back to its group type in OnExtnStateChanged and
            // OnAgentShiftCredited, so it must stay a StatisticsQueueGroupIntervalDataMgr.
            this.IntervalData = new StatisticsQueueGroupIntervalDataMgr(this);

            m_visualQueueData = new QueueGroupVisualData(this, deviceMgr);
        }

        public override bool Load()
        {
            if (base.Load())
            {
                // Visual data is loaded only after the base load succeeds, and then given the
                // member queues.
                m_visualQueueData.Load();
                m_visualQueueData.AddQueues(m_Queues.Values);
                return true;
            }
            return false;
        }

        public override bool CreditDevice(IRecord record)
        {
            // A record rejected by the base device is not passed on. Otherwise now-data takes ACD
            // and MCC records only, while totals and intervals get every record, and the result is
            // true whatever they report.
            if (!base.CreditDevice(record))
            {
                return false;
            }

            //Credit the QueueGroupNow with the record
            if (RecordHelper.IsACD(record) || RecordHelper.IsMCC(record))
            {
                QueueGroupNow.Credit(record);
            }

            QueueTotals.CreditInterval(record);
            IntervalData.CreditInterval(record);
            return true;
        }

        public void OnExtnStateChanged(VoiceExtn extn, AgentStates oldState, AgentStates newState, DateTime oldStateStartTime, DateTime newStateStartTime)
        {
            // Current-state data is updated first, then the interval manager splits the elapsed
            // time across periods.
            QueueGroupNow.ExtensionStateChanged(extn, oldState, newState);
            ((StatisticsQueueGroupIntervalDataMgr)IntervalData).OnExtnStateChanged(extn, oldState, newState, oldStateStartTime, newStateStartTime);
        }

        public void CreditWorktimerAsInternalACD(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            if (intervalArgs.StateCredited == AgentStates.Worktimer)
            {
                QueueTotals.CreditWorktimerAsInternalACD(intervalArgs.StateDuration);
            }
        }

        public void OnAgentShiftCredited(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            ((StatisticsQueueGroupIntervalDataMgr)IntervalData).OnAgentShiftCredited(intervalArgs);
        }

        public override bool CreditDevice(BaseCallControlEvent callControlEvent)
        {
            // Both views receive every call control event and the method returns true regardless.
            m_visualQueueData.Credit(callControlEvent);
            QueueGroupNow.Credit(callControlEvent);
            return true;
        }

        public override void ACDDateChanged(MediaServer mediaServer)
        {
            // Only queues on the media server whose date changed are subtracted, so queues on
            // other servers keep their share. Mkb, occupancy and worktimer are not listed because
            // the group totals compute them from members on each read.
            foreach (Queue queue in Queues.Values)
            {
                if (queue.MediaServer == mediaServer)
                {
                    var queueTotalData = queue.QueueTotals;
                    if (queueTotalData != null)
                    {
                        QueueTotals.InternalACDCount = UpdateCount(QueueTotals.InternalACDCount, queueTotalData.InternalACDCount);
                        QueueTotals.ExternalACDCount = UpdateCount(QueueTotals.ExternalACDCount, queueTotalData.ExternalACDCount);
                        QueueTotals.AbandonedCount = UpdateCount(QueueTotals.AbandonedCount, queueTotalData.AbandonedCount);
                        QueueTotals.ShortAbandonedCount = UpdateCount(QueueTotals.ShortAbandonedCount, queueTotalData.ShortAbandonedCount);
                        QueueTotals.ShortTalkCount = UpdateCount(QueueTotals.ShortTalkCount, queueTotalData.ShortTalkCount);
                        QueueTotals.InterflowCount = UpdateCount(QueueTotals.InterflowCount, queueTotalData.InterflowCount);
                        QueueTotals.RequeueCount = UpdateCount(QueueTotals.RequeueCount, queueTotalData.RequeueCount);
                        QueueTotals.TotalTTAbd = UpdateCount(QueueTotals.TotalTTAbd, queueTotalData.TotalTTAbd);
                        QueueTotals.TotalTTAns = UpdateCount(QueueTotals.TotalTTAns, queueTotalData.TotalTTAns);
                        QueueTotals.ServiceCount = UpdateCount(QueueTotals.ServiceCount, queueTotalData.ServiceCount);
                        QueueTotals.Ans1Count = UpdateCount(QueueTotals.Ans1Count, queueTotalData.Ans1Count);
                        QueueTotals.Ans2Count = UpdateCount(QueueTotals.Ans2Count, queueTotalData.Ans2Count);
                        QueueTotals.Ans3Count = UpdateCount(QueueTotals.Ans3Count, queueTotalData.Ans3Count);
                        QueueTotals.Ans4Count = UpdateCount(QueueTotals.Ans4Count, queueTotalData.Ans4Count);
                        QueueTotals.InternalACDDuration = UpdateCount(QueueTotals.InternalACDDuration, queueTotalData.InternalACDDuration);
                        QueueTotals.ExternalACDDuration = UpdateCount(QueueTotals.ExternalACDDuration, queueTotalData.ExternalACDDuration);
                        QueueTotals.TotalUnavailable = UpdateCount(QueueTotals.TotalUnavailable, queueTotalData.TotalUnavailable);
                    }
                }
            }
            m_visualQueueData.ACDDateChanged();
        }

        /// <summary>
        /// Subtracts delta and floors the result at zero, e.g. 10 and 4 give 6 while 3 and 5 give 0
        /// rather than -2.
        /// </summary>
        private int UpdateCount(int current, int delta)
        {
            var newValue = current - delta;
            if (newValue <= 0)
            {
                return 0;
            }
            return newValue;
        }

        public override void AuditDevice()
        {
            // Audits the current-state lists, totals, intervals and visual data in turn.
            QueueGroupNow.AuditStateLists(false);
            QueueTotals.Audit();
            IntervalData.Audit();
            m_visualQueueData.AuditDevice();
        }

        public void UpdateCallsWaitingStats()
        {
            QueueGroupNow.CalculateCallAndLongestWaitingData(false);
        }
    }
}
