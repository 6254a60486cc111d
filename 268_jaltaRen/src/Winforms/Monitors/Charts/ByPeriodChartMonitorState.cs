/*
 * Keeps the time window for a chart of a device's data over time and the last known media server
 * time, and turns them into a row filter and sort. Changing any window setting calls
 * UpdateDataView, but only when the value actually changes. A server time event also calls it the
 * first time a time arrives, and after that only when the clock moves into a different quarter
 * hour. GetRowFilter works out StartTime from the interval type and keeps rows for the first
 * displayed device after it. Subclasses decide which time events count and how to read the time
 * from them, and load the media servers, which Initialize does before base initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Base class for chart monitors that chart data over a period of time
    /// </summary>
    [Serializable]
    public abstract class ByPeriodChartMonitorState : ChartMonitorState, IByPeriodChartMonitorState
    {
        #region Private members

        /// <summary>
        /// Width of one chart interval in minutes; used for quarter-hour rollover checks and for
        /// the interval-count window. GetRowFilter also rounds to 15 directly.
        /// </summary>
        private const int cNumMinutesPerInterval = 15;

        /// <summary>
        /// Serialization keys; the deserializing constructor and GetObjectData must use the same
        /// names or a saved state can't be read back.
        /// </summary>
        private const string INTERVAL_TYPE = "IntervalType";
        private const string HOURS_TO_CHART = "HoursToChart";
        private const string INTERVALS_TO_CHART = "IntervalsToChart";
        private const string FIXED_START_TIME = "FixedStartTime";

        private DateTime mFixedStartTime;
        private eXAxisIntervalType mIntervalType;
        private int mIntervalsToChart = 8;
        private int mHoursToChart = 2;
        /// <summary>
        /// DateTime.MinValue means no server time has been received yet. It isn't serialized, so a
        /// restored state starts without one again.
        /// </summary>
        private DateTime mMediaServerTime = DateTime.MinValue;

        /// <summary>
        /// These lists are static, so every instance of every subclass returns the same list
        /// objects from HiddenColumns and ForceDoubleColumns.
        /// </summary>
        private static readonly IList<string> mHiddenColumns = new List<string> { "PKey", "Interval", "IntervalTime" };
        private static readonly IList<string> mForceDoubleColumns = new List<string>
            {
                "HandleByOnePercent",
                "HandleByTwoPercent",
                "HandleByThreePercent",
                "HandleByFourPercent",
                "ServiceLevelPercentToday",
                "HandlePercent"
            };

        #endregion

        #region ctor

        protected ByPeriodChartMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand,
            SerializationFormatter = true)]
        protected ByPeriodChartMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            // Reads the four window settings written by GetObjectData. The media server time and
            // StartTime are not restored.
            mIntervalType = (eXAxisIntervalType)si.GetValue(INTERVAL_TYPE, typeof(eXAxisIntervalType));
            mIntervalsToChart = (int)si.GetValue(INTERVALS_TO_CHART, typeof(int));
            mHoursToChart = (int)si.GetValue(HOURS_TO_CHART, typeof(int));
            mFixedStartTime = (DateTime)si.GetValue(FIXED_START_TIME, typeof(DateTime));
        }

        protected ByPeriodChartMonitorState()
        {
        }

        protected ByPeriodChartMonitorState(Guid taskId)
            : base(taskId)
        {
        }

        protected ByPeriodChartMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        protected ByPeriodChartMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        protected ByPeriodChartMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        #endregion

        #region IByPeriodChartMonitorState

        public DateTime FixedStartTime
        {
            get { return mFixedStartTime; }
            set
            {
                // Refreshes the view only on a real change, so setting the same value again costs
                // nothing.
                if (!mFixedStartTime.Equals(value))
                {
                    mFixedStartTime = value;
                    UpdateDataView();
                }
            }
        }

        public int HoursToChart
        {
            get { return mHoursToChart; }
            set
            {
                if (!mHoursToChart.Equals(value))
                {
                    mHoursToChart = value;
                    UpdateDataView();
                }
            }
        }

        public int IntervalsToChart
        {
            get { return mIntervalsToChart; }
            set
            {
                if (!mIntervalsToChart.Equals(value))
                {
                    mIntervalsToChart = value;
                    UpdateDataView();
                }
            }
        }

        public eXAxisIntervalType IntervalType
        {
            get { return mIntervalType; }
            set
            {
                if (!mIntervalType.Equals(value))
                {
                    mIntervalType = value;
                    UpdateDataView();
                }
            }
        }

        public DateTime StartTime { get; set; }

        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.MediaServer; }
        }

        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get { return new List<DeviceTypes> { DisplayedDeviceType }; }
        }

        public void OnServerTimeElapsed(object aSender, MediaTimeChangedEventArgs aArgs)
        {
            if (ShouldUpdateMediaServerTime(aArgs))
            {
                // The first time value always triggers a refresh, because there is no earlier
                // interval to compare with.
                if (mMediaServerTime == DateTime.MinValue)
                {
                    mMediaServerTime = GetMediaServerTimeFrom(aArgs);
                    UpdateDataView();
                }
                else
                {
                    // Integer division maps the minute to its quarter of the hour. For example,
                    // 10:14 gives 0 and 10:15 gives 1, so moving from the first to the second
                    // causes a refresh, while 10:16 after 10:15 does not.
                    var lPreviousIntervalMinute = mMediaServerTime.Minute / cNumMinutesPerInterval;

                    mMediaServerTime = GetMediaServerTimeFrom(aArgs);
                    var lCurrentIntervalMinute = mMediaServerTime.Minute / cNumMinutesPerInterval;

                    if (lPreviousIntervalMinute != lCurrentIntervalMinute)
                    {
                        UpdateDataView();
                    }
                }
            }
        }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);

            aInfo.AddValue(INTERVAL_TYPE, mIntervalType);
            aInfo.AddValue(INTERVALS_TO_CHART, mIntervalsToChart);
            aInfo.AddValue(HOURS_TO_CHART, mHoursToChart);
            aInfo.AddValue(FIXED_START_TIME, mFixedStartTime);
        }

        public void ByPeriodStateChangedHandler(object aSender, EventArgs aArgs)
        {
            // A MethodInvoker takes no arguments, so this binds to the private parameterless
            // overload, not back to this method. The refresh then runs through
            // CccObjectModel.Invoke instead of inline.
            CccObjectModel.Invoke(new System.Windows.Forms.MethodInvoker(ByPeriodStateChangedHandler));
        }

        #endregion

        protected override IList<string> HiddenColumns
        {
            get { return mHiddenColumns; }
        }

        protected override IList<string> ForceDoubleColumns
        {
            get { return mForceDoubleColumns; }
        }

        protected DateTime MediaServerTime
        {
            get { return mMediaServerTime; }
        }

        #region Abstract members

        protected abstract bool ShouldUpdateMediaServerTime(MediaTimeChangedEventArgs aArgs);
        protected abstract DateTime GetMediaServerTimeFrom(MediaTimeChangedEventArgs aArgs);
        protected abstract void LoadMediaServers();

        #endregion

        #region ChartMonitorState overrides

        protected override string GetRowFilter()
        {
            // Rounds the server time down to its quarter hour, so 10:37 becomes 10:30. While no
            // time has arrived this stays DateTime.MinValue, the check below fails, and StartTime
            // keeps its previous value.
            var lCurrentInterval = new DateTime(mMediaServerTime.Year, mMediaServerTime.Month, mMediaServerTime.Day, mMediaServerTime.Hour, mMediaServerTime.Minute/15*15, 0);
            if (lCurrentInterval > DateTime.MinValue)
            {
                switch (mIntervalType)
                {
                    case eXAxisIntervalType.VariableTime:
                    default:
                        // Goes back HoursToChart hours. For example, 10:30 with 2 hours gives
                        // 08:30. The guard avoids stepping below DateTime.MinValue, which AddHours
                        // would reject with an exception.
                        StartTime = lCurrentInterval > DateTime.MinValue.AddHours(mHoursToChart)
                            ? lCurrentInterval.AddHours(-mHoursToChart)
                            : DateTime.MinValue;

                        break;

                    case eXAxisIntervalType.FixedTime:
                        // Uses the current interval's date with the time of day of FixedStartTime;
                        // its date part is ignored. For example, a fixed 07:00 on a day whose
                        // interval is 10:30 gives 07:00 that day.
                        StartTime = new DateTime(lCurrentInterval.Year, lCurrentInterval.Month, lCurrentInterval.Day, FixedStartTime.Hour,
                                                 FixedStartTime.Minute, FixedStartTime.Second);
                        break;

                    case eXAxisIntervalType.Interval:
                        // Window length in minutes. The default 8 intervals gives 120 minutes.
                        var lMinutes = mIntervalsToChart * cNumMinutesPerInterval;

                        StartTime = lCurrentInterval > DateTime.MinValue.AddMinutes(lMinutes)
                                       ? lCurrentInterval.AddHours(-mHoursToChart)
                                       : DateTime.MinValue;
                        // StartTime ends as the current interval minus that many minutes. For
                        // example, 10:30 with 8 intervals gives 08:30.
                        StartTime = lCurrentInterval.AddMinutes(-lMinutes);
                        break;
                }
            }

            // The filter uses a strict greater-than, so a row stamped exactly at StartTime is left
            // out. Only the first displayed device's key is matched, and the date is written using
            // DeviceData.Locale's date format.
            return string.Format("Pkey = '{0}' AND IntervalTime > '{1}'", GetDisplayedDevices().FirstOrDefault(),
                                 StartTime.ToString(DeviceData.Locale.DateTimeFormat));
        }

        protected override string GetSort()
        {
            return "IntervalTime ASC";
        }

        protected override void Initialize()
        {
            // Media servers are loaded before base initialization so that the base setup already
            // sees them.
            LoadMediaServers();
            base.Initialize();
        }

        #endregion

        #region Private methods

        private void ByPeriodStateChangedHandler()
        {
            UpdateDataView();
            // Refreshes the view before notifying listeners, so anyone handling DATAVIEWUPDATED
            // reads the refreshed data.
            FireStateChanged(DATAVIEWUPDATED);
        }

        #endregion
    }
}
