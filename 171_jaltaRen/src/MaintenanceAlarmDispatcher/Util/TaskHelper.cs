using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Diagnostics.Maintenance;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;

namespace jaltaRen.MaintenanceAlarmDispatcher.Util
{
    /// <summary>
    /// Keeps its inputs in static fields, so calls must not overlap. Each ShouldExecuteTask call
    /// replaces the parameters and handler that the helpers below read.
    /// </summary>
    public class TaskHelper
    {
        #region - members -
        private static List<TaskParameter> Parameters = null;
        #endregion

        #region - events -
        private static event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        #endregion

        /// <summary>
        /// This function checks config and returns a flag whether or not the task should be executed today or not
        /// based settings and current date
        /// DayOfMonth set only:
        ///     If current day of the month is equal to DayOfMonth, this function will return Shouldexecute as True
        /// DayOfWeek set only:
        ///     If current day of the week is equal to DayOfWeek, this function will return Shouldexecute as True. 
        ///     For any day of week, DayOfWeek set to Any.
        /// Returns true if the day in config also matches the current day's date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="parameters"></param>
        /// <param name="taskProgressStatus"></param>
        /// <returns></returns>
        public static bool ShouldExecuteTask(object sender, List<TaskParameter> parameters, EventHandler<TaskStatusEventArgs> taskProgressStatus)
        {
            Parameters = parameters;
            TaskProgressStatus = taskProgressStatus;

            // With neither DayOfMonth nor DayOfWeek set, the task runs. DayOfMonth wins when both
            // are set.
            bool shouldExecute = true;
            try
            {
                //if( day of month option has been set )
                if (!string.IsNullOrEmpty(GetParameterValue("DayOfMonth")))
                {
                    // Clamped to the month's last day, and 1 when the value does not parse. For
                    // example, 31 in a 30-day month becomes 30, so a monthly task still runs once.
                    // Zero or a negative number never matches.
                    int dayOfMonthValue = DayOfMonth;
                    OnTaskProgressStatus(sender, string.Format("Configured to run this day of the month: {0}", dayOfMonthValue));
                    shouldExecute = (System.DateTime.Now.Day == dayOfMonthValue);
                    OnTaskProgressStatus(sender, (shouldExecute ? 
                        "Current day of month matches. Task will run" : 
                        "Current day of month does not match. Task will not run"));
                }//else if( day of week option has been set) 
                /*Note: given the smaller unit of time, this check has to be an independent check, 
                 * else this will only check only on Mondays, which ignores the possibility that user may have specifically chosen some other day, 
                 * in which case, this function should not return as true.*/
                else if (!string.IsNullOrEmpty(GetParameterValue("DayOfWeek")))
                {
                    // A value that does not parse comes back as None, which stops the task below.
                    int dayOfWeekValue = (int)DayOfWeek;
                    OnTaskProgressStatus(sender, string.Format("Configured to run this day of the week: {0}",
                        Enum.GetName(typeof(jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek), dayOfWeekValue)));
                    if (dayOfWeekValue == (int)jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek.None)
                    {
                        //if the day is none, than we need not continue any further
                        shouldExecute = false;
                        OnTaskProgressStatus(sender, "Delete Tracking cleanup task will not run because None is selected for DayOfWeek");
                    }
                    else
                    {
                        shouldExecute = ((dayOfWeekValue == (int)jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek.Everyday) ||//any day of week
                            //else, the config day of week should match either one of the regular availables days except for Any or the customized Am and Pm
                            (dayOfWeekValue == (int)System.DateTime.Now.DayOfWeek));

                        OnTaskProgressStatus(sender, (shouldExecute ? 
                            "Current day of week matches. Task will run" : 
                            "Current day of week does not match. Task will not run"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the settings means the task is skipped.
                OnTaskProgressStatus(sender, string.Format("Error parsing the config options for DeleteTrackingCleanupTask. Task will not run. Error: {0}", ex));
                shouldExecute = false;
            }

            return shouldExecute;
        }


        /// <summary>
        /// Accessor method that returns value given a key from local parameters list
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string GetParameterValue(string key)
        {
            // A null or empty list, or a missing key, gives an empty string. Keys ignore case and
            // the first of any duplicates is used. Values are trimmed, so whitespace alone counts
            // as unset.
            string val = "";
            if ((Parameters != null) && (Parameters.Count > 0))
            {
                TaskParameter aTask = Parameters.Find(a => a.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));
                if (aTask != null)
                {
                    val = aTask.Value;
                }
            }

            return val.Trim();
        }
        

        /// <summary>
        /// This function gets the value set for DayOfMonth from, the config. If the value set in config is greater than the maximum 
        /// number of days of this month, the value is set as Today, in this case last day of the current month.
        /// Default value is 1 for every month, if nothing is set in the DB for this instance that would be the first of the month. 
        /// </summary>
        private static int DayOfMonth
        {
            get
            {
                int dayOfMonth = 1;
                string configValue = GetParameterValue("DayOfMonth");
                if (!string.IsNullOrEmpty(configValue))
                {
                    try
                    {
                        dayOfMonth = int.Parse(configValue);
                        // For 15 March, GetLastDayOfMonth gives 31 March. For 31 January in a
                        // non-leap year, AddMonths lands on 28 February, and subtracting 28 days
                        // gives 31 January.
                        int currentMonthLastDay = GetLastDayOfMonth(System.DateTime.Now).Day;
                        if (dayOfMonth > currentMonthLastDay)
                        {
                            dayOfMonth = currentMonthLastDay;
                        }
                    }
                    catch
                    {
                    }
                }

                return dayOfMonth;
            }
        }


        /// <summary>
        /// this routine is called when the proces status occurs.
        /// </summary>
        /// <param name="status"></param>
        private static void OnTaskProgressStatus(object sender, string status)
        {
            // Without a handler attached, nothing is logged either.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.Info, sender.GetType().ToString() + " - " + status);
                TaskProgressStatus(sender, new TaskStatusEventArgs(status));
            }

        }



        /// <summary>
        /// This function gets the value set for DayOfWeek in config. If nothing is set, default value is DayOfWeek.None.
        /// </summary>
        private static jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek DayOfWeek
        {
            get
            {
                jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek aDayOfWeek = jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek.None;
                string configValue = GetParameterValue("DayOfWeek");
                if (!string.IsNullOrEmpty(configValue))
                {
                    try
                    {
                        // Case-insensitive, so monday and Monday both parse; a number string also
                        // parses.
                        aDayOfWeek = (jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek)Enum.Parse(typeof(jaltaRen.Diagnostics.Maintenance.MaintenanceAndAlarmEnums.DayOfWeek), configValue, true);
                    }
                    catch
                    {
                    }
                }

                return aDayOfWeek;
            }
        }


        /// <summary>
        /// This function takes a date time parameter to calculate the last day of the month for the specified month
        /// </summary>
        /// <param name="dtDate">the date on which the calculation has to be made</param>
        /// <returns></returns>
        private static DateTime GetLastDayOfMonth(DateTime dtDate)
        {
            // set return value to the last day of the month
            // for any date passed in to the method

            // create a datetime variable set to the passed in date
            DateTime dtTo = dtDate;

            // overshoot the date by a month
            dtTo = dtTo.AddMonths(1);

            // remove all of the days in the next month
            // to get bumped down to the last day of the
            // previous month
            dtTo = dtTo.AddDays(-(dtTo.Day));

            // return the last day of the month
            return dtTo;

        }
    }
}
