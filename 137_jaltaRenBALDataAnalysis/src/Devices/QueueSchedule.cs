/*
 * Holds a weekly queue schedule as seven day entries, each with a start and end index of 15-minute
 * slots and an enabled flag, plus a set of excluded calendar dates. Load chooses the source: an
 * empty ID builds an all-days-enabled default, and any other ID reads the schedule row and its
 * optional exclusion list from the configuration dataset. Load throws if either path fails. The
 * static helpers convert between slot indices, TimeSpan and clock strings, and the accessors use
 * them to answer per-day and per-date questions.
 */
using System;
using System.Collections.Generic;
using System.Text;


using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// Value type, so QueueSchedule changes each element in place through its array index rather
    /// than through a copied local.
    /// </summary>
    struct ScheduleDay
    {
        /// <summary>
        /// 15min interval per day (i.e. 0-95)
        /// </summary>
        public Int32 StartTimeInterval;
        /// <summary>
        /// 15min interval per day (i.e. 0-95)
        /// </summary>
        public Int32 EndTimeInterval;
        /// <summary>
        /// Is day enabled
        /// </summary>
        public bool DayEnabled;

        public ScheduleDay(int startInterval,int endInterval, bool dayEnabled)
        {
            StartTimeInterval = startInterval;
            EndTimeInterval = endInterval;
            DayEnabled = dayEnabled;
        }
        public override string ToString()
        {
            return string.Format("[Start:{0}] [End:{1}] [Enabled:{2}]", StartTimeInterval, EndTimeInterval, DayEnabled);
        }
    }
    /// <summary>
    /// Queue schedule class
    /// </summary>
    class QueueSchedule
    {
        #region Private

        /// <summary>
        /// Seven entries indexed by (int)DayOfWeek, so Sunday is 0 and Saturday is 6.
        /// </summary>
        protected ScheduleDay[] m_arrSchedule;
        /// <summary>
        /// Keyed by the yyyyMMdd string from GetExclusionDateKey; the values keep the original
        /// DateTime so ToString can print them.
        /// </summary>
        protected Dictionary<string, DateTime> m_htExclusionDays;
        /// <summary>
        /// Guid.Empty makes Load build the generated 24/7 schedule instead of reading the dataset.
        /// </summary>
        protected Guid m_nScheduleID = Guid.Empty;
        protected string m_strScheduleDescription = "";

        #endregion

        #region Properties

        /// <summary>
        /// Schedule for each day of the week
        /// </summary>
        public ScheduleDay[]    Schedule
        {
            get { return m_arrSchedule; }
        }
        /// <summary>
        /// pKey to schedule in database
        /// </summary>
        public Guid     ScheduleID
        {
            get{return m_nScheduleID;}
        }
        /// <summary>
        /// Description associated to schedule
        /// </summary>
        public string   Description
        {
            get { return m_strScheduleDescription; }
        }
    
        #endregion

        #region Constructor

        /// <summary>
        /// Sets default to empty 
        /// </summary>
        public QueueSchedule() : this (Guid.Empty)
        {
        }
        /// <summary>
        /// Sets schedule here
        /// </summary>
        /// <param name="scheduleID">pKey of the schedule in database</param>
        public QueueSchedule(Guid scheduleID)
        {
            // A new array holds default structs, with start 0, end 0 and disabled, until Load
            // fills it.
            m_arrSchedule = new ScheduleDay[7];
            m_htExclusionDays = new Dictionary<String, DateTime>();
            m_nScheduleID = scheduleID;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Converts a slot index to its offset from midnight, for example 34 * 15 = 510 minutes,
        /// which is 8:30. A negative index throws.
        /// </summary>
        public static TimeSpan    CalculateTimeSpanFromInterval(int interval)
        {
            if (interval < 0)
            {
                throw new ArgumentException("INTERVAL MUST BE POSITIVE NUMBER", "interval");
            }
            return TimeSpan.FromMinutes(interval * 15);
        }
        /// <summary>
        /// Example: interval 38 gives 570 minutes, span = 570 / 60 = 9 and minuteSpan = 570 - 540 =
        /// 30, so the result is "09:30:00". Hours are not wrapped at 24, and seconds are always
        /// zero.
        /// </summary>
        public static String GetTimeStringFromInterval(int interval)
        {
            if (interval < 0)
            {
                throw new ArgumentException("INTERVAL MUST BE POSITIVE NUMBER", "interval");
            }

            int span;
            int minuteSpan;
            int secondSpan;
        
            // then figure out the number of hours that is
            span = ((interval *15) / 60);
            // then after figuring out the hours, substract the # of hours from
            //    the # of minutes to get the # of extra minutes leftover
            minuteSpan = (interval*15) - span*60;

            secondSpan = 0;
            
            return string.Format("{0}:{1}:{2}",span.ToString("00"),minuteSpan.ToString("00"),secondSpan.ToString("00"));
        }
        /// <summary>
        /// The cast truncates TotalMinutes before the integer division, so 8:29:50 gives 509 / 15 =
        /// 33. That is the slot starting at 8:15.
        /// </summary>
        public static Int32       CalculateInterval(TimeSpan span)
        {
            return (int)span.TotalMinutes / 15;
        }
        /// <summary>
        /// Uses only the hour and minute, so the date and seconds are ignored; 23:59 gives 1439 /
        /// 15 = 95.
        /// </summary>
        public static Int32       CalculateInterval(DateTime time)
        {
            return (time.Hour * 60 + time.Minute) / 15;
        }

        #endregion

        #region Accessor Methods

        public Int32    GetStartTimeIntervalForDay(DayOfWeek day)
        {
            return m_arrSchedule[(int)day].StartTimeInterval;
        }

        public Int32    GetEndTimeIntervalForDay(DayOfWeek day)
        {
            return m_arrSchedule[(int)day].EndTimeInterval;
        }

        public TimeSpan   GetStartTimeForDay(DayOfWeek day)
        {
            return QueueSchedule.CalculateTimeSpanFromInterval(m_arrSchedule[(int)day].StartTimeInterval);
        }

        /// <summary>
        /// Adds one so the result is the end of the last slot rather than its start. For example,
        /// end slot 35 gives 36 * 15 = 540 minutes, which is 9:00.
        /// </summary>
        public TimeSpan   GetEndTimeForDay(DayOfWeek day)
        {
            return QueueSchedule.CalculateTimeSpanFromInterval(m_arrSchedule[(int)day].EndTimeInterval + 1);
        }

        public bool IsDayOfWeekEnabled(DayOfWeek mediaDayOfWeek)
        {
            return m_arrSchedule[(int)mediaDayOfWeek].DayEnabled;
        }

        /// <summary>
        /// The key holds only the date, so any time of day on an excluded date matches.
        /// </summary>
        public bool IsDateExcluded(DateTime mediaDate)
        {
            return m_htExclusionDays.ContainsKey(GetExclusionDateKey(mediaDate));
        }

        #endregion

        public override string ToString()
        {
            StringBuilder s = new StringBuilder(50);
            s.AppendFormat ("[ID:{0}] [Desc:{1}]\r\n",m_nScheduleID, m_strScheduleDescription);
            // Casting the index back to DayOfWeek prints the day name in the same order the array
            // is indexed.
            for (int index = 0; index != 7; ++index)
            {
                s.AppendFormat("[DOW:{0}]\r\n{1}\r\n", ((DayOfWeek)index).ToString(), m_arrSchedule[index].ToString());
            }
            s.Append("\r\nExclusion Days:\r\n");
            foreach (DateTime date in m_htExclusionDays.Values)
            {
                s.AppendFormat("  {0}", date.ToShortDateString());
            }
            return s.ToString();
        }
        /// <summary>
        /// Resets the ID and clears old exclusions before loading, so dates from a previous
        /// schedule do not carry over. Day entries are overwritten by whichever builder runs.
        /// </summary>
        public void Load(System.Guid scheduleID)
        {
            m_nScheduleID = scheduleID;
            m_htExclusionDays.Clear();

            if (ScheduleID == Guid.Empty)
            {
                if (!BuildTwentyFourSevenSchedule())
                {
                    throw new Exception("Failed to create default 24/7 schedule");
                }
            }
            else
            {
                if (!LoadFromYourSite())
                {
                    throw new Exception("Failed load schedule");
                }
            }
        }
        #region Protected Methods

        protected bool  LoadFromYourSite()
        {
            bool retVal = false;
            try
            {
                // If no row has this key, reading Description fails. The catch below then returns
                // false, and Load turns that into an exception.
                DSYourSite.tblConfig_ScheduleRow sched = Global.YoursiteDS.tblConfig_Schedule.FindByPkey(this.m_nScheduleID);

                m_strScheduleDescription = sched.Description;

                //Sunday
                SetScheduleDay(DayOfWeek.Sunday, sched.FKSunStartTime, sched.FKSunEndTime, sched.IsSunEnabled);
                //Monday
                SetScheduleDay(DayOfWeek.Monday, sched.FKMonStartTime, sched.FKMonEndTime, sched.IsMonEnabled);
                //Tuesday
                SetScheduleDay(DayOfWeek.Tuesday, sched.FKTuesStartTime, sched.FKTuesEndTime, sched.IsTueEnabled);
                //Wednesday
                SetScheduleDay(DayOfWeek.Wednesday, sched.FKWedStartTime, sched.FKWedEndTime, sched.IsWedEnabled);
                //Thursday
                SetScheduleDay(DayOfWeek.Thursday, sched.FKThursStartTime, sched.FKThursEndTime, sched.IsThuEnabled);
                //Friday
                SetScheduleDay(DayOfWeek.Friday, sched.FKFriStartTime, sched.FKFriEndTime, sched.IsFriEnabled);
                //Saturday
                SetScheduleDay(DayOfWeek.Saturday, sched.FKSatStartTime, sched.FKSatEndTime, sched.IsSatEnabled);

                // The exclusion list is optional; when the foreign key is null the schedule has no
                // excluded dates.
                if (!sched.IsFKExclusionDaysListNull())
                {
                    DSYourSite.tblConfig_Schedule_ExclusionDaysListRow exclusionList = sched.tblConfig_Schedule_ExclusionDaysListRow;


                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "QueueSchedule - Load  - Loading Exclusion Day List: {0}\r\nKey: {1}", exclusionList.Name, exclusionList.PKey);
                    foreach (DSYourSite.tblConfig_Schedule_ExclusionDaysRow exclusionDay in exclusionList.GettblConfig_Schedule_ExclusionDaysRows())
                    {
                        // Rows for the same calendar date fold into one key, so duplicates are
                        // kept only once.
                        if (!m_htExclusionDays.ContainsKey(GetExclusionDateKey(exclusionDay.ExcludeDay)))
                            m_htExclusionDays[GetExclusionDateKey(exclusionDay.ExcludeDay)] = exclusionDay.ExcludeDay;
                        if (Logger.ShouldLog(Level.VERBOSE))
                            Logger.Log(Level.VERBOSE, "QueueSchedule - Load  - Exclusion Day Loaded: {0}", exclusionDay.ExcludeDay);
                    }
                }

                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "FAILED TO LOAD SCHEDULE FROM YOURSITE: {0} {1}", e.Message, e.StackTrace);
                retVal = false;
            }
            return retVal;
        }


        protected bool  BuildTwentyFourSevenSchedule()
        {
            bool retVal = false;
            try
            {
                // Sets the ID and description itself, so the default schedule is consistent
                // whichever caller runs it.
                m_nScheduleID = Guid.Empty ;
                m_strScheduleDescription = "Generated default 24/7 schedule";

                //Sunday
                SetScheduleDay(DayOfWeek.Sunday, 0, 96, true);
                //Monday
                SetScheduleDay(DayOfWeek.Monday, 0, 96, true);
                //Tuesday
                SetScheduleDay(DayOfWeek.Tuesday, 0, 96, true);
                //Wednesday
                SetScheduleDay(DayOfWeek.Wednesday, 0, 96, true);
                //Thursday
                SetScheduleDay(DayOfWeek.Thursday, 0, 96, true);
                //Friday
                SetScheduleDay(DayOfWeek.Friday, 0, 96, true);
                //Saturday
                SetScheduleDay(DayOfWeek.Saturday, 0, 96, true);

                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "FAILED TO BUILD DEFAULT 24/7 SCHEDULE: {0} {1}", e.Message, e.StackTrace);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Drops the time of day so that every DateTime on the same calendar date produces the same
        /// key.
        /// </summary>
        protected String GetExclusionDateKey(DateTime date)
        {
            return date.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Writes through the array index because ScheduleDay is a struct; editing a copy taken
        /// from the array would leave the stored entry unchanged.
        /// </summary>
        protected void  SetScheduleDay(DayOfWeek day, int startTime, int endTime, bool dayEnabled)
        {
            m_arrSchedule[(int)day].StartTimeInterval = startTime;
            m_arrSchedule[(int)day].EndTimeInterval = endTime;
            m_arrSchedule[(int)day].DayEnabled = dayEnabled;
        }

        #endregion
    }
}
