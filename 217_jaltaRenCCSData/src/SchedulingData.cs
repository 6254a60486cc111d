using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// The scheduling data of this process, one instance: the time events and the configuration the
    /// CCS business objects read, and the list of primary time events over the time event tables.
    /// </summary>
    public partial class SchedulingData
    {
        private static readonly SchedulingData s_instance = new SchedulingData();

        private SchedulingData()
        {
            TimeEventData = new TimeEventData();
            ConfigurationData = new ConfigurationData();
            PrimaryTimeEventList = new PrimaryTimeEventList<PrimaryTimeEvent>(TimeEventData.tblPrimaryTimeEvent, TimeEventData.tblEmbeddedTimeEvent);
        }

        public static SchedulingData Instance => s_instance;

        public TimeEventData TimeEventData { get; }

        public ConfigurationData ConfigurationData { get; }

        /// <summary>The ACD setup (queues, agent groups, agents) of the schedules' queues, loaded on demand.</summary>
        public ACDConfigurationData ACDConfigurationData { get; } = new ACDConfigurationData();

        public PrimaryTimeEventList<PrimaryTimeEvent> PrimaryTimeEventList { get; }

        private FilteredPrimaryTimeEventList m_filteredPrimaryTimeEventList;

        /// <summary>
        /// The primary time events within the dates the timebar view shows (its SetFilterRange),
        /// following PrimaryTimeEventList; made on first use, once the instance stands.
        /// </summary>
        public FilteredPrimaryTimeEventList FilteredPrimaryTimeEventList
        {
            get
            {
                if (m_filteredPrimaryTimeEventList == null)
                {
                    m_filteredPrimaryTimeEventList = new FilteredPrimaryTimeEventList();
                    m_filteredPrimaryTimeEventList.Setup();
                }
                return m_filteredPrimaryTimeEventList;
            }
        }

        /// <summary>True while the client shows an agent request to accept or reject: the time events are then not edited.</summary>
        public bool IsInAcceptRejectMode { get; set; }

        /// <summary>
        /// The date spans whose time events are loaded: start, end.
        /// </summary>
        public SortedList<DateTime, DateTime> LoadedDateTimeSpans { get; } = new SortedList<DateTime, DateTime>();

        /// <summary>The schedules the user opened last, most recent first (the main form's recent list).</summary>
        public RecentSchedules RecentSchedules { get; } = new RecentSchedules();

        /// <summary>The employees the client's employee list shows, set by that list.</summary>
        public List<Guid> VisibleEmployeeList { get; set; } = new List<Guid>();

        /// <summary>
        /// True while a loaded schedule is one the configuration marks inactive.
        /// </summary>
        public bool IsInactiveScheduleLoaded =>
            TimeEventData.tblLoadedSchedule.Any(loaded => ConfigurationData.tblSchedule.FindByScheduleID(loaded.ScheduleID)?.IsActive == false);

        /// <summary>
        /// Drops the employees' time events (with their shift, time off, shadow and embedded rows)
        /// from the local data, as if they had never been loaded: nothing is sent to the database.
        /// </summary>
        public void UnloadEmployeeTimeeventData(Guid[] employeeIDs)
        {
            var unloaded = new HashSet<Guid>(employeeIDs);
            foreach (var primary in TimeEventData.tblPrimaryTimeEvent.Where(row => row.RowState != System.Data.DataRowState.Deleted && unloaded.Contains(row.EmployeeID)).ToList())
            {
                foreach (var shift in primary.GettblShiftTimeEventRows())
                {
                    foreach (var embedded in shift.GettblEmbeddedTimeEventRows()) TimeEventData.tblEmbeddedTimeEvent.RemovetblEmbeddedTimeEventRow(embedded);
                    TimeEventData.tblShiftTimeEvent.RemovetblShiftTimeEventRow(shift);
                }
                foreach (var timeOff in primary.GettblTimeOffTimeEventRows()) TimeEventData.tblTimeOffTimeEvent.RemovetblTimeOffTimeEventRow(timeOff);
                foreach (var shadow in primary.GettblShadowTimeEventRows()) TimeEventData.tblShadowTimeEvent.RemovetblShadowTimeEventRow(shadow);
                TimeEventData.tblPrimaryTimeEvent.RemovetblPrimaryTimeEventRow(primary);
            }
        }

        /// <summary>
        /// Loads the employee's time events of the loaded schedules between the dates from the
        /// database into the local data (rows changed here keep their changes), then brings the
        /// list of primary time events up to date.
        /// </summary>
        public void LoadEmployeeTimeEvents(Guid employeeID, DateTime startDateTime, DateTime endDateTime)
        {
            LoadEmployeeTimeEventsWithoutSynchronizingLists(employeeID, startDateTime, endDateTime);
            SynchTimeEventList();
        }

        /// <summary>The same load, leaving the list of primary time events to a later SynchTimeEventList.</summary>
        public void LoadEmployeeTimeEventsWithoutSynchronizingLists(Guid employeeID, DateTime startDateTime, DateTime endDateTime)
        {
            List<Guid> schedules = TimeEventData.tblLoadedSchedule.Where(row => row.RowState != System.Data.DataRowState.Deleted).Select(row => row.ScheduleID).ToList();
            if (schedules.Count == 0)
                return;
            TimeEventData.Merge(RemoteDataAccessManager.LoadEmployeeScheduleData(employeeID, startDateTime, endDateTime, schedules), true);
        }

        /// <summary>
        /// Brings PrimaryTimeEventList in step with the primary time event table: a business object
        /// for each row that has none (a shift, time off or unavailable time), none for a row that
        /// is no longer in the table.
        /// </summary>
        public void SynchTimeEventList()
        {
            var kept = PrimaryTimeEventList.Cast<PrimaryTimeEvent>().Where(item => item.RowState != System.Data.DataRowState.Detached).ToList();
            if (kept.Count != PrimaryTimeEventList.Count)
            {
                PrimaryTimeEventList.Clear();
                foreach (PrimaryTimeEvent item in kept) PrimaryTimeEventList.Add(item);
            }
            foreach (TimeEventData.tblPrimaryTimeEventRow row in TimeEventData.tblPrimaryTimeEvent.Where(row => row.RowState != System.Data.DataRowState.Deleted).ToList())
            {
                if (PrimaryTimeEventList.FindByTimeEventID(row.TimeEventID) != null)
                    continue;
                switch ((jaltaRen.CCS.Common.EventType)row.EventType)
                {
                    case jaltaRen.CCS.Common.EventType.Shift: PrimaryTimeEventList.Add(new ShiftTimeEvent(row)); break;
                    case jaltaRen.CCS.Common.EventType.Timeoff: PrimaryTimeEventList.Add(new TimeOffTimeEvent(row)); break;
                    case jaltaRen.CCS.Common.EventType.Unavailable: PrimaryTimeEventList.Add(new UnavailableTimeEvent(row)); break;
                }
            }
        }

        public event SchedulesLoadedEventHandler SchedulesLoading;
        public event SchedulesLoadedEventHandler SchedulesLoaded;
        public event SpanLoadedEventHandler SpanLoading;
        public event SpanLoadedEventHandler SpanLoaded;
        /// <summary>Raised by LoadDateTimeSpans after each employee's time events of the span are read: done, of all.</summary>
        public event SpanLoadingProgressHandler SpanLoadingProgress;
        public event TimeEventMassChangesEventHandler TimeEventMassChangesStarting;
        public event TimeEventMassChangesEventHandler TimeEventMassChangesCompleted;
        public event EventHandler ConfigurationChanging;
        public event EventHandler ConfigurationChanged;
        public event EventHandler ConfigurationLoading;
        public event EventHandler ConfigurationLoaded;

        /// <summary>Tells the listeners that many time events are about to change at once.</summary>
        public void OnTimeEventMassChangesStarting() => TimeEventMassChangesStarting?.Invoke();

        public void OnTimeEventMassChangesCompleted() => TimeEventMassChangesCompleted?.Invoke();

        public void FireConfigurationChangingEvent() => ConfigurationChanging?.Invoke(this, EventArgs.Empty);

        public void FireConfigurationChangedEvent() => ConfigurationChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>Around RemoteDataAccessManager.LoadRemoteConfigurationData, which fills every configuration table anew.</summary>
        public void FireConfigurationLoadingEvent() => ConfigurationLoading?.Invoke(this, EventArgs.Empty);

        public void FireConfigurationLoadedEvent() => ConfigurationLoaded?.Invoke(this, EventArgs.Empty);
    }
}
