using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis;


namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// Each Queue
    /// </summary>
    public abstract class QueueControlQueue : Queue, ICallControlDevice
    {
        /// <summary>
        /// Popular Device Control interface methods
        /// </summary>
        #region ICallControlDevice
        public abstract void CheckPendingOperations();
        public abstract void NotifyMessage(OperationReturnMessage message);
        public abstract void PurgePendingOperations();
        public abstract void SetDND(object sender, string reason);
        public abstract void RemDND(object sender, string reason);
        public abstract void ReevaluateSchedule(jaltaRen.BAL.DataAnalysis.Devices.Queue queue);
        public abstract void SendPendingRequest();
        #endregion

        /// <summary>
        /// The schedule that is used to control queue
        /// </summary>
        protected QueueControlSchedule m_QueueSchedule;

        protected bool m_bQueueControlEnabled;
        /// <summary>
        /// This field is set depending on the value of m_QueueControlEnabled field. 
        /// </summary>
        public bool QueueControlEnabled
        {
            get
            {
                return m_bQueueControlEnabled;
            }
        }

        protected Guid m_nAssociatedPlanID;
        public Guid AssociatedPlanID
        {
            get
            {
                return m_nAssociatedPlanID;
            }
        }

        /// <summary>
        /// Business hours state of the previous schedule iteration
        /// </summary>
        protected bool m_bPreviousRunWithinBusHours;

        public bool InitialUpdateSucceeded { get; set; }

        /// <summary>
        /// Access the queue current stats
        /// </summary>
        public StatsQueueNowData QueueNowStats
        {
            get
            {
                return m_VoiceQueueStats.QueueNow;
            }
        }

        #region Manual Set / Rem DND Support
        public bool ManuallySetDND { get; set; }
        public bool ManuallyRemDND { get; set; }
        #endregion

        /// <summary>
        /// Construct an instance of the queue, needed for serialization
        /// </summary>
        protected QueueControlQueue()
        {
            this.ManuallySetDND = false;
            this.ManuallyRemDND = false;
        }

        protected QueueControlQueue(ObjectLinkerMgr objectLinker, Guid queueID)
            : base(objectLinker, queueID)
        {
            this.ManuallySetDND = false;
            this.ManuallyRemDND = false;
        }

        protected QueueControlQueue(ObjectLinkerMgr objectLinker, Guid media, string dialable)
            : base(objectLinker, media, dialable)
        {
            this.ManuallySetDND = false;
            this.ManuallyRemDND = false;
        }

        /// <summary>
        /// Queue class will run the queue algorithm to check against itself
        /// </summary>
        public void ExecuteSchedule(QueueControlDeviceManager mgr)
        {
            // UpdateStats result values of -1 and above count as usable media time; anything lower
            // skips the whole iteration, leaving the previous business-hours state and the reload
            // flag untouched.
            var result = this.UpdateStats();
            if ((int)result >= -1)
            {
                if (!this.InitialUpdateSucceeded)
                {
                    LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("BASELINE MEDIA TIME RECEIVED FOR QUEUE: {0}", this));

                    // This is necessary to prevent queues from sending duplicate Dnds on engine startup.
                    // There are isues with the initial cached dnds (set here) conflicting with what gets processed from the records (i.e. break table message that was processed and cached).
                    // This setting refreshes things to prevent the duplicate state.
                    if (!WasReloaded)
                    {
                        // Seeding the previous state with the opposite of the current one makes
                        // the first valid iteration always register a crossing, so one forced DND
                        // or RemDND is cached. A reloaded queue skips the seeding because the
                        // reload path below forces the same thing anyway.
                        this.m_bPreviousRunWithinBusHours = !this.IsWithinBusinessHours();
                    }
                    // Set only once a usable media time has arrived, so the baseline is never
                    // taken from an invalid time.
                    this.InitialUpdateSucceeded = true;
                }

                // Track the current state
                var inBusHours = this.IsWithinBusinessHours();

                // Check if schedule crossed business hours since last iteration
                bool bCrossed = this.CrossedBusinessHoursThreshold(inBusHours);

                // Track everything
                this.m_bPreviousRunWithinBusHours = inBusHours;

                // If the schedule was crossed or the queue got reloaded, do a forced Dnd/Remove Dnd based on current threshold state
                if (bCrossed || this.WasReloaded)
                {
                    // Check if the queue got reloaded; this is an odd case because we have more details we can log when the reload happens
                    if (this.WasReloaded)
                    {
                        // Reset the plans affecting this queue; only done when the queue got reloaded
                        mgr.ResetPlansAffectingQueue(this.QueueID);
                        // Cleared here so the plan reset and forced state happen once per reload,
                        // not on every later iteration.
                        this.WasReloaded = false;
                    }

                    // Build a log comment
                    string sDoSComment = String.Format("CROSSED BUSINESS HOURS: START:{0} END:{1} DOW ENABLED:{2} DATE EXCLUDED:{3} CURRENT:{4}",
                        QueueControlSchedule.GetTimeStringFromInterval(
                        this.m_QueueSchedule.GetStartTimeIntervalForDay(this.m_CurrentMediaTime.DayOfWeek)),
                        QueueControlSchedule.GetTimeStringFromInterval(
                        this.m_QueueSchedule.GetEndTimeIntervalForDay(this.m_CurrentMediaTime.DayOfWeek) + 1),
                        this.m_QueueSchedule.IsDayOfWeekEnabled(this.m_CurrentMediaTime.DayOfWeek),
                        this.m_QueueSchedule.IsDateExcluded(this.m_CurrentMediaTime),
                        this.m_CurrentMediaTime.TimeOfDay);

                    // Check current state
                    if (inBusHours)
                    {
                        // Force Remove DND if we are in business hours
                        // Cache the change instead of sending it immediately
#pragma warning disable CS0618 // Type or member is obsolete
                        mgr.CacheRemDnd(this, this, sDoSComment);
#pragma warning restore CS0618 // Type or member is obsolete
                    }
                    else
                    {
                        // Force Set DND if we are not in business hours
                        // Cache the change instead of sending it immediately
#pragma warning disable CS0618 // Type or member is obsolete
                        mgr.CacheSetDnd(this, this, sDoSComment);
#pragma warning restore CS0618 // Type or member is obsolete
                    }

                    // Track this for historical forensics if we see questionable activity in the future
                    LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(),
                        String.Format("QUEUE CROSSED SCHEDULE THRESHOLD {0} BUSINESS HOURS - Queue: {1} - [S:{2}][E:{3}][C:{4}][Date:{5}][DoW-Enabled:{6}][DateExcluded:{7}]",
                        (inBusHours ? "INTO" : "OUT OF"),
                        this,
                        this.m_QueueSchedule.GetStartTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek),
                        this.m_QueueSchedule.GetEndTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek),
                        QueueControlSchedule.CalculateInterval(m_CurrentMediaTime), //Current time interval index
                        this.m_CurrentMediaTime, //Current date
                        this.m_QueueSchedule.IsDayOfWeekEnabled(this.m_CurrentMediaTime.DayOfWeek),
                        this.m_QueueSchedule.IsDateExcluded(this.m_CurrentMediaTime)));
                }
            }
            else
            {
                LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), "Media time is invalid.  Skip schedule processing iteration");
            }
        }

        public bool IsDayEnabled()
        {
            return m_QueueSchedule.IsDayOfWeekEnabled(m_CurrentMediaTime.DayOfWeek);
        }

        private bool IsPreviousDayEnabled()
        {
            // Adding 7 before the modulo keeps the result non-negative: for Sunday (0), (7 + 0 -
            // 1) % 7 = 6, which is Saturday.
            return m_QueueSchedule.IsDayOfWeekEnabled((DayOfWeek)((7 + (int)m_CurrentMediaTime.DayOfWeek - 1) % 7));
        }

        public bool IsDateExcluded()
        {
            return m_QueueSchedule.IsDateExcluded(m_CurrentMediaTime);
        }

        private bool IsPreviousDateExcluded()
        {
            // The exclusion check for yesterday uses the calendar date one day back, so an
            // excluded date also cancels its overnight spill into the next morning.
            return m_QueueSchedule.IsDateExcluded(m_CurrentMediaTime.AddDays(-1));
        }

        /// <summary>
        /// The flag returned by this method signifies whether queue should stay in DND state or not;
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsWithinBusinessHours()
        {
            // The interval index runs from 0 to 95 for any time of day; 23:59 gives (23*60+59)/15
            // = 95.
            int currentTimeIntervalIndex = QueueControlSchedule.CalculateInterval(m_CurrentMediaTime);
            //Check if we're within current days business hours
            bool isWithinBusHrs = WithinCurrentDaysBusinessHours(currentTimeIntervalIndex);
            //Current time's not within business hours.
            //Check if we're spilling into previous days overnight business hours
            if (!isWithinBusHrs)
            {
                // Only consulted when today's own window does not match, so an enabled,
                // non-excluded today never hides yesterday's overnight tail, and a disabled or
                // excluded today still allows it.
                isWithinBusHrs = WithinPreviousDaysOvernightBusinessHours(currentTimeIntervalIndex);
            }
            return isWithinBusHrs;  
        }

        private bool WithinCurrentDaysBusinessHours(int currentTimeInterval)
        {   
                    
            //Check if current day is enabled or excluded
            //This could short-circuit evaluating expression
            if (IsDateExcluded() || !IsDayEnabled())
            {
                // An excluded or disabled day has no business hours of its own, whatever its start
                // and end intervals say.
                return false;
            }

            //Get start and end time intervals from the schedule
            int busHrStart = m_QueueSchedule.GetStartTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek);

            //If the time is before business hours, we're not in business hours, save computation time
            if (currentTimeInterval < busHrStart)
                return false;

            // End intervals are inclusive: an end of 71 covers 17:45 to 18:00, which is why
            // displayed end times add one interval.
            int busHrEnd = m_QueueSchedule.GetEndTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek);

            //Handle case where start is greater than end with OR check where current time is before midnight
            bool isWithinBusHrs = (busHrStart > busHrEnd || currentTimeInterval <= busHrEnd);
            // When start is greater than end the window runs past midnight, so any time at or
            // after start counts. With start 88 and end 8, 23:00 (interval 92) is inside.
            return isWithinBusHrs;
        }

        private bool WithinPreviousDaysOvernightBusinessHours(int currentTimeInterval)
        {
            //Check if we're spilling into the previous day
            //Check if previous day is enabled or excluded           
            //This could short-circuit evaluating expression
            if (IsPreviousDateExcluded() || !IsPreviousDayEnabled())
            {
                return false;
            }

            //Get the previous day's of the week
            DayOfWeek previousDay = (DayOfWeek)((7 + (int)m_CurrentMediaTime.DayOfWeek - 1) % 7);

            //Get business hour start and end time from the schedule
            int busHrStart = m_QueueSchedule.GetStartTimeIntervalForDay(previousDay);
            int busHrEnd = m_QueueSchedule.GetEndTimeIntervalForDay(previousDay);

            //Handle case where after midnight but time is less than end of business hours
            bool ysdOvernightState = (currentTimeInterval <= busHrEnd && busHrStart > busHrEnd);
            // Only an overnight window (start greater than end) spills into today; with start 88
            // and end 8, 01:30 (interval 6) is inside, 02:15 (interval 9) is not. A same-day
            // window of yesterday never matches here.
            return ysdOvernightState;
        }

        public void EnforceQueueControl(jaltaRen.BAL.DataAnalysis.Devices.Queue queue)
        {
            //Check if device is enabled
            if (Global.IsOnDemandSummarizeMode || !Global.IsRunningInLiveRealtimeMode || !jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.EnforceQueueControl || !QueueControlEnabled)
            {
                // Enforcement runs only against live real-time data with the global setting on and
                // control enabled for this queue; in any other mode it does nothing.
                return;
            }

            //Check if queue is closed and is within business hour
            if (queue.QueueNow.IsClosed && this.IsWithinBusinessHours())
            {
                string comment = String.Format("Enforcing queue [{0}-{1}] control schedule INSIDE business hours (RemDND): start:{2} end:{3} DOW enabled:{4} date excluded:{5} current:{6}",
                    queue.GetMediaID(),
                    queue.ID,
                    QueueControlSchedule.GetTimeStringFromInterval(
                        this.m_QueueSchedule.GetStartTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek)),
                    QueueControlSchedule.GetTimeStringFromInterval(
                        this.m_QueueSchedule.GetEndTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek) + 1),
                    this.m_QueueSchedule.IsDayOfWeekEnabled(this.m_CurrentMediaTime.DayOfWeek),
                    this.m_QueueSchedule.IsDateExcluded(this.m_CurrentMediaTime),
                    this.m_CurrentMediaTime.TimeOfDay);
                // Sent directly instead of cached, unlike the forced changes in ExecuteSchedule.
                RemDND(this, comment);
                LoggingGateway.LogEvent(System.Reflection.MethodBase.GetCurrentMethod(), comment);
            }
            else if (!queue.QueueNow.IsClosed && !this.IsWithinBusinessHours())
            {
                string comment = String.Format("Enforcing queue [{0}-{1}] control schedule OUTSIDE business hours (SetDND): start:{2} end:{3} DOW enabled:{4} date excluded:{5} current:{6}",
                    queue.GetMediaID(),
                    queue.ID,
                    QueueControlSchedule.GetTimeStringFromInterval(
                        this.m_QueueSchedule.GetStartTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek)),
                    QueueControlSchedule.GetTimeStringFromInterval(
                        this.m_QueueSchedule.GetEndTimeIntervalForDay(m_CurrentMediaTime.DayOfWeek) + 1),
                    this.m_QueueSchedule.IsDayOfWeekEnabled(this.m_CurrentMediaTime.DayOfWeek),
                    this.m_QueueSchedule.IsDateExcluded(this.m_CurrentMediaTime),
                    this.m_CurrentMediaTime.TimeOfDay);
                SetDND(this, comment);
                LoggingGateway.LogEvent(System.Reflection.MethodBase.GetCurrentMethod(), comment);
            }
        }

        /// <summary>
        /// This method sets the alarm as soon as it detects hat queue is in DND state
        /// </summary>
        /// <param name="aQueue">The queue object requested to check for alarm</param>
        public void UpdateQueueControlAlarm(jaltaRen.BAL.DataAnalysis.Devices.Queue aQueue)
        {
            if( Global.IsRunningInLiveRealtimeMode && this.QueueControlEnabled)
            {
                // The alarm is raised on a mismatch in either direction and cleared when the
                // observed state matches the schedule.
                bool bQueueInDNDButShouldBeUp = aQueue.QueueNow.IsClosed && this.IsWithinBusinessHours();
                bool bQueueInUpStateButShouldBeInDND = !aQueue.QueueNow.IsClosed && !this.IsWithinBusinessHours();
                jaltaRen.Services.EnterpriseServer.RealTime.AlarmWrapper.UpdateQueueControlAlarm(aQueue, bQueueInDNDButShouldBeUp || bQueueInUpStateButShouldBeInDND);
            }            
        }
        public virtual bool ConfirmationRequired { get; set; }
        public virtual MediaServer MediaServer { get; set; }

        public override string ToString()
        {
            string schedule = this.m_QueueSchedule != null ? this.m_QueueSchedule.Description : "NONE";
            return String.Format("{0} QC:[{1}] Schedule:[{2}]", base.ToString(), this.m_bQueueControlEnabled, schedule);
        }

        /// <summary>
        /// Compare previous and new business hour states for change.
        /// </summary>
        /// <param name="BusinessHoursState">The desired state</param>
        /// <returns>True if out of schedule, false otherwise</returns>
        protected bool CrossedBusinessHoursThreshold(bool BusinessHoursState)
        {
            //Make sure to reverse the state
            return !this.m_bPreviousRunWithinBusHours == BusinessHoursState;
        }

        /// <summary>
        /// Notification raised by the QueueControlDeviceManager when a forced DND is sent to the queue.
        /// </summary>
        /// <param name="msg">The message that was actually sent</param>
        public virtual void NotifyUserCommand(DeviceCtrlMsg msg) { }

        /// <summary>
        /// Notification raised by the QueueControlDeviceManager when the engine successfully detects an actual queue state.
        /// </summary>
        public virtual void NotifyQueueStateReceived( QueueControlAction action, DateTime acdTime) { }
    }
}
