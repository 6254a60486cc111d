/*
 * Queue variant for queues served outside this node. After the normal load, it re-reads the queue
 * row by key, forces queue control on, and takes the control plan and business-hour schedule from
 * that row. When the schedule is reevaluated, a queue that is now outside business hours and not
 * yet marked closed for them gets a DND request. The request carries a reason describing the
 * schedule check. Moving back into business hours triggers nothing in this override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Reflection;

namespace jaltaRen.QueueControlLib
{
    internal class OffBoardQueue : MitaiQueue
    {
        public OffBoardQueue(ObjectLinkerMgr objectLinker, ICallControlDevice callControlInterface, Guid queuePkey)
            : base(objectLinker, callControlInterface, queuePkey)
        {
        }

        protected override void LoadFromYourSite()
        {
            // Runs first so the fields set below overwrite whatever the base load produced.
            base.LoadFromYourSite();

            this.InitialUpdateSucceeded = false;
            //
            //  These guys did not exist on dsYourSite, so LoadFromYourSite did not load them.
            //  They're special, can only be "written" to, so we kinda 'fake' them out by
            //  making them look exactly like off-board queues that exist ...
            //
            DSYourSite.tblConfig_QueueRow[] rows = m_ObjectLinker.Yoursite.tblConfig_Queue.Select(String.Format("Pkey='{0}'", this.m_queuePkey)) as DSYourSite.tblConfig_QueueRow[];
            // If there's no data... not much we can do at this point but complain:
            if (rows.Length == 0)
            {
                // A missing row ends the load with an exception instead of leaving the queue with
                // base defaults.
                throw new Exception(String.Format("Unable to find Queue: {0}", m_queuePkey));
            }
            DSYourSite.tblConfig_QueueRow row = rows[0];
            m_bQueueControlEnabled = true;

            // Guid.Empty stands for no control plan when the column is null. Without a
            // business-hour profile, the parameterless QueueControlSchedule is used.
            m_nAssociatedPlanID = (row.IsFKQueueControlPlanNull() ? Guid.Empty : row.FKQueueControlPlan);
            this.m_QueueSchedule = !row.IsFKBusinessHourProfileForRealTimeAndReportingNull() ? new QueueControlSchedule(this.m_ObjectLinker,
                row.FKBusinessHourProfileForRealTimeAndReporting) : new QueueControlSchedule();
        }


        public override void ReevaluateSchedule(jaltaRen.BAL.DataAnalysis.Devices.Queue queue)
        {
            bool bNowInBusinessHours = IsWithinBusinessHours();

            // Original Queue State = In Business Hours
            if (!bNowInBusinessHours && !queue.QueueNow.IsClosedDueToBusinessHours)
            {
                // The reason text formats the end as the following interval. The log line below
                // records the raw start, end and current interval values.
                string strReason = String.Format("CROSSED BUSINESS HOURS: START:{0} END:{1} DOW ENABLED:{2} DATE EXCLUDED:{3} CURRENT:{4}",
                        QueueControlSchedule.GetTimeStringFromInterval(m_QueueSchedule.GetStartTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek)),
                        QueueControlSchedule.GetTimeStringFromInterval(m_QueueSchedule.GetEndTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek) + 1),
                        m_QueueSchedule.IsDayOfWeekEnabled(m_CurrentMediaTime.DayOfWeek),
                        m_QueueSchedule.IsDateExcluded(m_CurrentMediaTime),
                        m_CurrentMediaTime.TimeOfDay);

                LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("QUEUE CROSSED SCHEDULE THRESHOLD OUT OF BUSINESS HOURS - Queue: {0} - Stats: [S:{1}][E:{2}][C:{3}][Date:{4}][DoW-Enabled:{5}][DateExcluded:{6}]",
                    this,
                    m_QueueSchedule.GetStartTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek),
                    m_QueueSchedule.GetEndTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek),
                    QueueControlSchedule.CalculateInterval(m_CurrentMediaTime),
                    m_CurrentMediaTime,
                    m_QueueSchedule.IsDayOfWeekEnabled(m_CurrentMediaTime.DayOfWeek),
                    m_QueueSchedule.IsDateExcluded(m_CurrentMediaTime)));

                  // The queue itself is passed as sender, so the DND log names it as the source of
                  // the request.
                  SetDND(this, strReason);
            }
        }
    }
}
