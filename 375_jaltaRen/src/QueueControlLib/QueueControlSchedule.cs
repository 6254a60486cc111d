using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using jaltaRen.BAL.DataAnalysis.ObjectLinker;

using DSConfigYourSite = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using System.Collections;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// Schedule that drives queue control process
    /// Each day of the week has start interval, end interval and enabled fields
    /// Day of the week must have enabled == true for the rest of fields to matter.
    /// Start time interval of 00:00 and end interval of 96 creates erlier 24x7 schedule
    /// Time interval = 15 mins that has (0-95) possibe values, i.e. total 96 elements.
    /// </summary>
    public struct ScheduleDay
    {
        /// <summary>
        /// Zero-based 15-minute interval index; 0 is 00:00.
        /// </summary>
        public int StartTimeInterval;
        /// <summary>
        /// Inclusive end interval; it may be smaller than the start, which marks a window running
        /// past midnight.
        /// </summary>
        public int EndTimeInterval;
        public bool DayEnabled;

        public ScheduleDay(int startInterval, int endInterval, bool dayEnabled)
        {
            this.StartTimeInterval = startInterval;
            this.EndTimeInterval = endInterval;
            this.DayEnabled = dayEnabled;
        }

        public override string ToString()
        {
            return String.Format("Start:[{0}] End:[{1}] Enabled:[{2}]", StartTimeInterval, EndTimeInterval, DayEnabled);
        }
    }

    /// <summary>
    /// Schedule of queue control, there must be an "active" (saved in YOurSite schedule on queue storage object and then applied to queue)
    /// schedule in order for selective queue control to work, else queue will be put in queue control schedule AT ALL TIMES, because algorithm
    /// defaults to no open "business hours".
    /// </summary>
    public class QueueControlSchedule
    {
        /// <summary>
        /// Access to queue controller
        /// </summary>
        protected ObjectLinkerMgr m_ObjectLinker;

        /// <summary>
        /// Internal weekly schedule
        /// </summary>
        protected ScheduleDay[] m_arrSchedule;
        public ScheduleDay[] Schedule
        {
            get{ return m_arrSchedule; }
        }

        protected Guid m_nScheduleID = Guid.Empty;
        public Guid ScheduleID
        {
            get { return m_nScheduleID; }
        }

        protected string m_strScheduleDescription = "";

        public string Description
        {
            get { return m_strScheduleDescription; }
        }

        //Days that queue control should be disabled
        protected Hashtable m_htExclusionDays;

        /// <summary>
        /// An empty schedule ID builds the 24/7 schedule rather than loading one.
        /// </summary>
        public QueueControlSchedule() : this(null, Guid.Empty) { }
        public QueueControlSchedule(ObjectLinkerMgr objectLinker, Guid scheduleID)
        {
            //Store the schedule weekly plan
            m_arrSchedule = new ScheduleDay[7];
            m_htExclusionDays = new Hashtable();
            m_nScheduleID = scheduleID;
            m_ObjectLinker = objectLinker;

            // Both paths throw on failure, so a constructed schedule always has all seven days
            // set.
            if (scheduleID == Guid.Empty)
            {
                //This algorithm works differently in mitai, because mitai signals queue's state changes -- in this case, 
                //we always want to queue to be open, because if its closed, it will automatically be swithced back to open
                //every time its closed artificially


                //This case overrides all the times stored in schedule storage objecting YOurSite and
                //makes new schedule active that opens and closes at the same time every day of the week.
                if (!BuildTwentyFourSevenSchedule())
                {
                    throw new Exception("Failed to create default 24/7 schedule");
                }
            }
            else if (!LoadFromYourSite()) //Load what's available in YOurSite otherwise...
            {
                throw new Exception("Failed load schedule");
            }
        }

        /// <summary>
        /// Calculates a 15-minute interval
        /// </summary>
        /// <param name="interval">Time interval index</param>
        /// <returns>Equivalent TimeSpan</returns>
        public static TimeSpan CalculateTimeSpanFromInterval(int interval)
        {
            if (interval < 0)
                throw new ArgumentException("INTERVAL MUST BE POSITIVE NUMBER", "interval");
            // Interval 96 gives exactly 24 hours, so the end of a full-day schedule converts
            // without error.
            return TimeSpan.FromMinutes(interval * 15);
        }

        /// <summary>
        /// Converts time interval into a human readable time string
        /// </summary>
        /// <param name="interval">The time interval</param>
        /// <returns>String of the form 00:00:00</returns>
        public static string GetTimeStringFromInterval(int interval)
        {
            if (interval < 0)
                throw new ArgumentException("INTERVAL MUST BE POSITIVE NUMBER", "interval");
            int hours, minutes, seconds;
            // Integer division splits total minutes into hours and remainder: interval 38 is 570
            // minutes, so 9 hours and 30 minutes, "09:30:00". Interval 97 gives "24:15:00", not
            // wrapped to a new day.
            hours = ((interval * 15) / 60);
            minutes = (interval * 15) - (hours * 60);
            seconds = 0;
            return (String.Format("{0}:{1}:{2}", hours.ToString("00"), minutes.ToString("00"), seconds.ToString("00")));
        }

        /// <summary>
        /// Calculates the interval in 15-minute increments from a timespan.
        /// </summary>
        /// <param name="span">The TimeSpan</param>
        /// <returns>Zero-based index that represents the 15-minute interval</returns>
        public static int CalculateInterval(TimeSpan span)
        {
            // Days of the span are ignored, so the result stays within 0 to 95 for any span.
            return ((span.Hours * 60 + span.Minutes) / 15);
        }

        /// <summary>
        /// Calculates the interval in 15-minute increments from a datetime.
        /// </summary>
        /// <param name="time">The datetime</param>
        /// <returns>Zero-based index that represents the 15-minute interval</returns>
        public static int CalculateInterval(DateTime time)
        {
            int minutes = time.Hour * 60 + time.Minute;
            // Seconds are dropped, so every time inside a 15-minute block maps to the same index.
            return (minutes / 15); //force a set between 0 and 95
        }

        public int GetStartTimeIntervalForDay(DayOfWeek day)
        {
            // The array index follows DayOfWeek numbering, Sunday 0 to Saturday 6.
            return m_arrSchedule[(int)day].StartTimeInterval;
        }

        public int GetEndTimeIntervalForDay(DayOfWeek day)
        {
            return m_arrSchedule[(int)day].EndTimeInterval;
        }

        public TimeSpan GetStartTimeForDay(DayOfWeek day)
        {
            return CalculateTimeSpanFromInterval(m_arrSchedule[(int)day].StartTimeInterval);
        }

        public TimeSpan GetEndTimeForDay(DayOfWeek day)
        {
            // One interval is added because the stored end is inclusive; an end of 71 yields
            // 18:00.
            return CalculateTimeSpanFromInterval(System.Math.Min(m_arrSchedule[(int)day].EndTimeInterval + 1, 96));
        }

        public bool IsDayOfWeekEnabled(DayOfWeek mediaDayOfWeek)
        {
            return m_arrSchedule[(int)mediaDayOfWeek].DayEnabled;
        }

        public bool IsDateExcluded(DateTime mediaDate)
        {
            // Lookup is by calendar day only, so any time of an excluded date matches.
            return m_htExclusionDays.ContainsKey(GetExclusionDateKey(mediaDate));
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(50);
            sb.AppendFormat("Desc:[{0}]\r\n", m_strScheduleDescription);
            for (int i = 0; i != 7; i++)
            {
                sb.AppendFormat("DOW:[{0}]\r\n{1}\r\n", (DayOfWeek)i, m_arrSchedule[i]);
            }

            sb.Append("\r\nExclusion Days:\r\n");
            // Values hold the original loaded DateTime, while the keys are the date strings.
            foreach (DateTime exday in m_htExclusionDays.Values)
            {
                sb.AppendFormat("  {0}", exday.ToShortDateString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Load the schedule from YOurSite
        /// </summary>
        /// <returns></returns>
        protected bool LoadFromYourSite()
        {
            try
            {
                DSConfigYourSite.tblConfig_ScheduleRow scheduleObject = m_ObjectLinker.Yoursite.tblConfig_Schedule.FindByPkey(m_nScheduleID);
                m_strScheduleDescription = scheduleObject.Description;
                SetScheduleDay(DayOfWeek.Sunday, scheduleObject.FKSunStartTime, scheduleObject.FKSunEndTime, scheduleObject.IsSunEnabled);
                SetScheduleDay(DayOfWeek.Monday, scheduleObject.FKMonStartTime, scheduleObject.FKMonEndTime, scheduleObject.IsMonEnabled);
                SetScheduleDay(DayOfWeek.Tuesday, scheduleObject.FKTuesStartTime, scheduleObject.FKTuesEndTime, scheduleObject.IsTueEnabled);
                SetScheduleDay(DayOfWeek.Wednesday, scheduleObject.FKWedStartTime, scheduleObject.FKWedEndTime, scheduleObject.IsWedEnabled);
                SetScheduleDay(DayOfWeek.Thursday, scheduleObject.FKThursStartTime, scheduleObject.FKThursEndTime ,scheduleObject.IsThuEnabled);
                SetScheduleDay(DayOfWeek.Friday, scheduleObject.FKFriStartTime, scheduleObject.FKFriEndTime, scheduleObject.IsFriEnabled);
                SetScheduleDay(DayOfWeek.Saturday, scheduleObject.FKSatStartTime, scheduleObject.FKSatEndTime, scheduleObject.IsSatEnabled);

                //Load in all the exlusion days
                if(!scheduleObject.IsFKExclusionDaysListNull()) {
                    DSConfigYourSite.tblConfig_Schedule_ExclusionDaysListRow excludeListObject = scheduleObject.tblConfig_Schedule_ExclusionDaysListRow;
                    LoggingGateway.LogComment(MethodBase.GetCurrentMethod(),
                    String.Format("Loading Exclusion Day List: {0}\r\nKey: {1}",
                        excludeListObject.Name,
                        excludeListObject.PKey));

                    DSConfigYourSite.tblConfig_Schedule_ExclusionDaysRow[] listElements = excludeListObject.GettblConfig_Schedule_ExclusionDaysRows();
                    foreach(DSConfigYourSite.tblConfig_Schedule_ExclusionDaysRow elem in listElements)
                    {
                        // Assigning by key rather than Add lets two rows for the same day collapse
                        // into one entry instead of throwing.
                        m_htExclusionDays[GetExclusionDateKey(elem.ExcludeDay)] = elem.ExcludeDay;
                        LoggingGateway.LogComment(MethodBase.GetCurrentMethod(),
                        String.Format("Exclusion Day Loaded: {0}",
                            elem.ExcludeDay));
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LoggingGateway.LogError(MethodBase.GetCurrentMethod(),
                    String.Format("FAILED TO LOAD SCHEDULE FROM YOURSITE: {0}", e.Message),
                    e);
                // Any failure, including a schedule ID not found, is logged and reported as false
                // so the constructor throws.
                return false;
            }
        }

        /// <summary>
        /// This produces a 24/7 schedule
        /// </summary>
        protected bool BuildTwentyFourSevenSchedule()
        {
            try
            {
                m_nScheduleID = Guid.Empty;
                m_strScheduleDescription = "Generated default 24/7 schedule";
                // End 96 lies past the last interval 95, so every interval from 0 on is inside;
                // start 0 is never greater than end, so no overnight spill is produced.
                SetScheduleDay(DayOfWeek.Sunday, 0, 96, true);
                SetScheduleDay(DayOfWeek.Monday, 0, 96, true);
                SetScheduleDay(DayOfWeek.Tuesday, 0, 96, true);
                SetScheduleDay(DayOfWeek.Wednesday, 0, 96, true);
                SetScheduleDay(DayOfWeek.Thursday, 0, 96, true);
                SetScheduleDay(DayOfWeek.Friday, 0, 96, true);
                SetScheduleDay(DayOfWeek.Saturday, 0, 96, true);

                return true;
            }
            catch (Exception e)
            {
                LoggingGateway.LogError(MethodBase.GetCurrentMethod(), 
                    String.Format("FAILED TO BUILD DEFAULT 24/7 SCHEDULE: {0}", e.Message), 
                    e);
                return false;
            }
        }

        /// <summary>
        /// Provides a key to look up exclusion dates in exclusion list
        /// </summary>
        /// <param name="date">The date for which we want a key</param>
        /// <returns></returns>
        protected string GetExclusionDateKey(DateTime date)
        {
            // The time part is dropped so that exclusion matching works per calendar day.
            return date.ToString("yyyyMMdd");
        }

        protected void SetScheduleDay(DayOfWeek day, int startTime, int endTime, bool dayEnabled)
        {
            m_arrSchedule[(int)day].StartTimeInterval = startTime;
            m_arrSchedule[(int)day].EndTimeInterval = endTime;
            m_arrSchedule[(int)day].DayEnabled = dayEnabled;
        } 
    }
}
