/*
 * Loads a multimedia queue's control settings from the queue row alone, never from a MiTAI
 * attribute row. Queue control is forced on, and the plan and schedule come from the queue row's
 * own columns. Everything else is inherited from MitaiQueue.
 */
using System;
using System.Data;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.RTStream;

namespace jaltaRen.QueueControlLib
{
    internal class MultiMediaQueue : MitaiQueue
    {
        public MultiMediaQueue(ObjectLinkerMgr objectLinker, ICallControlDevice callControlInterface, Guid queuePkey)
                            : base(objectLinker, callControlInterface, queuePkey)
        {
        }

        protected override void LoadFromYourSite()
        {
            // The base load returns early for this type, so the plan and schedule set below are
            // not overwritten.
            base.LoadFromYourSite();

            InitialUpdateSucceeded = false;
            DataRow[] queues = m_ObjectLinker.Yoursite.tblConfig_Queue.Select(String.Format("Pkey='{0}'", m_queuePkey)) as
                DSYourSite.tblConfig_QueueRow[];

            // The queue row is looked up again here and a missing one throws.
            if (queues.Length == 0)
                throw new Exception(String.Format("Unable to find Queue: {0}", m_queuePkey));

            DSYourSite.tblConfig_QueueRow queue = queues[0] as
                DSYourSite.tblConfig_QueueRow;

            // Queue control is always enabled for this type, regardless of any configuration flag.
            m_bQueueControlEnabled = true;

            // As in the MiTAI load, a null plan column becomes Guid.Empty and a missing
            // business-hour profile gives the default schedule.
            if (queue.IsFKQueueControlPlanNull())
                m_nAssociatedPlanID = Guid.Empty;
            else
                m_nAssociatedPlanID = queue.FKQueueControlPlan;
            if (!queue.IsFKBusinessHourProfileForRealTimeAndReportingNull())
                m_QueueSchedule = new jaltaRen.QueueControlLib.QueueControlSchedule(m_ObjectLinker, queue.FKBusinessHourProfileForRealTimeAndReporting);
            else
                m_QueueSchedule = new jaltaRen.QueueControlLib.QueueControlSchedule();
        }
    }
}
