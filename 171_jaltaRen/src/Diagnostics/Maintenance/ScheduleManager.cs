/*
 * Computes a daily six-hour maintenance window and raises start and finish events around it.
 * LoadMaintenanceSchedule reads the offset from the enterprise configuration, or keeps the
 * default, and then calls createScheduleTimes. That method places the window today or tomorrow and
 * sets the two ScheduledEvent objects to its times. When the finish event elapses, the in-window
 * flag is cleared and the next window is computed, so the cycle repeats. A configuration change
 * reloads everything. Nothing is armed until LoadMaintenanceSchedule is first called.
 */
using System;
using System.Linq;

using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance
{
    public  class ScheduleManager
    {
        /// <summary>
        /// Counted in 15-minute steps after midnight, so 8 gives 120 minutes and a window from
        /// 02:00 to 08:00.
        /// </summary>
        private const int c_DEFAULTMAINTMINTUES = 8;

        public event EventHandler<System.Timers.ElapsedEventArgs> ScheduleStarted;
        public event EventHandler<System.Timers.ElapsedEventArgs> ScheduleFinished;

        /// <summary>
        /// Offset in 15-minute units read from the enterprise configuration; it is reset to the
        /// default at the start of each load.
        /// </summary>
        private int m_maintMins = 0;

        private DateTime m_startTime;
        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        private DateTime m_endTime;
        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// Set by the start handler and cleared by the finish handler; createScheduleTimes checks
        /// it so a reload inside the window does not raise a second start.
        /// </summary>
        private bool m_inSchedule = false;
        public bool InSchedule
        {
            get { return m_inSchedule; }
        }

        
        /// <summary>
        /// Created once and reused on every recalculation, so their Elapsed handlers are attached
        /// only once.
        /// </summary>
        private ScheduledEvent m_startedEvent;
        private ScheduledEvent m_finishedEvent;

        jaltaRen.Configuration.BusinessObjects.Enterprise m_enterprise;


        protected void OnScheduleStarted(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (ScheduleStarted != null)
            {
                ScheduleStarted(sender, e);
            }
            m_inSchedule = true;
        }


        /// <summary>
        /// Clearing the flag before recomputing lets the next window be scheduled as a fresh start
        /// rather than being treated as already running.
        /// </summary>
        protected void OnScheduleFinished(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (ScheduleFinished != null)
            {
                ScheduleFinished(sender, e);
            }
            m_inSchedule = false;
            createScheduleTimes();
        }


        public void LoadMaintenanceSchedule()
        {
            m_maintMins = c_DEFAULTMAINTMINTUES;
            try
            {
                // The DataChanged handler is attached only on the first fetch; later reloads
                // replace the object without subscribing again.
                if( m_enterprise == null)
                {
                    m_enterprise = jaltaRen.Configuration.BusinessObjects.Enterprise.Get();
                    m_enterprise.DataChanged += Enterprise_EntityDataChanged;
                }
                else
                {
                    m_enterprise = jaltaRen.Configuration.BusinessObjects.Enterprise.Get();
                }
                m_maintMins = (int)m_enterprise.MaintMinutes;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Alert,
                "Error Gettting maintenance minutes from server failed. Using defaults {0}", ex);
            }
            finally
            {
                // Runs even when the fetch fails, so a schedule is always built, using the default
                // offset in that case.
                createScheduleTimes();
            }
        }

        private void createScheduleTimes()
        {
            // get today at midnight
            var midnight = DateTime.Now.Date;

            // figure out our offset based on the user preferences.
            int offsetMinutes =  (m_maintMins * 15);
            TimeSpan offset = new TimeSpan(0,0, offsetMinutes, 0);
            
            //add our offset ot get our start time.
            DateTime defaultstartTime = midnight.Add(offset);
            DateTime defaultendTime = defaultstartTime.AddHours(6);

            bool inSchedule = false;
            // With the window at 02:00–08:00, a time of 05:00 is inside it, 01:00 gives today's
            // window, and 09:00 moves both times to tomorrow.
            if (DateTime.Now > defaultstartTime && DateTime.Now < defaultendTime)
            {
                m_startTime = defaultstartTime;
                m_endTime = defaultendTime;
                inSchedule = true;
            }
            else if (defaultstartTime > DateTime.Now)
            {
                m_startTime = defaultstartTime;
                m_endTime = defaultendTime;
            }
            else
            {
                m_startTime = defaultstartTime.AddDays(1);
                m_endTime = defaultendTime.AddDays(1);
            }


            if (m_startedEvent == null)
            {
                m_startedEvent = new ScheduledEvent();
                m_startedEvent.Elapsed += OnScheduleStarted;
            }


            if (m_finishedEvent == null)
            {
                m_finishedEvent = new ScheduledEvent();
                m_finishedEvent.Elapsed += OnScheduleFinished;
            }
            // The end time is set in every case, including inside the window, so a finish always
            // follows a start.
            m_finishedEvent.Time = m_endTime;

            if (inSchedule)
            {
                Logger.Log(Level.Medium,"Maintenance Schedule Set. We are in the schedule");
                // Inside the window, start fires right away (once per window) with null ElapsedEventArgs
                // instead of arming the start timer. Handlers must accept a null e.
                if (!m_inSchedule)
                {
                    OnScheduleStarted(this, null);
                }
                return;
            }
            else
            {
                // The start time is set only when outside the window; inside it, the start was
                // raised directly above.
                m_startedEvent.Time = m_startTime;
                Logger.Log(Level.Medium, "Maintenance Schedule Set. Next Start Time : " + m_startTime.ToString());
            }
            
        }

        /// <summary>
        /// Any server-side change to the enterprise data rebuilds the schedule with the new offset.
        /// </summary>
        private void Enterprise_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            Logger.Log(Level.Medium,"Enterprise_EntityDataChanged Event Reveived from server. Reloading Configuration Info for maintenance");
            LoadMaintenanceSchedule();
        }
    }
}
