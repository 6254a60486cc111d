using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Data
{
    // The loads and checks ServerUpdateManager runs on the scheduling data: opening schedules,
    // reading one employee again, the end of an abandoned update, and the database check for
    // colliding time events after an update.
    public partial class SchedulingData
    {
        /// <summary>
        /// Opens the schedules: each is marked loaded, and the time events of their employees in
        /// every loaded date span are read from the database.
        /// </summary>
        public void LoadSchedules(Guid[] scheduleIDs)
        {
            SchedulesLoading?.Invoke(scheduleIDs);

            foreach (Guid scheduleID in scheduleIDs)
            {
                if (TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID) == null)
                {
                    TimeEventData.tblLoadedSchedule.AddtblLoadedScheduleRow(scheduleID).AcceptChanges();
                }
            }

            var opened = new HashSet<Guid>(scheduleIDs);
            List<Guid> employees = ConfigurationData.tblScheduleEmployeeRelation
                .Where(row => row.RowState != DataRowState.Deleted && opened.Contains(row.ScheduleID))
                .Select(row => row.EmployeeID).Distinct().ToList();
            foreach (KeyValuePair<DateTime, DateTime> span in LoadedDateTimeSpans.ToList())
            {
                foreach (Guid employeeID in employees)
                {
                    LoadEmployeeTimeEventsWithoutSynchronizingLists(employeeID, span.Key, span.Value);
                }
            }
            SynchTimeEventList();

            SchedulesLoaded?.Invoke(scheduleIDs);
        }

        /// <summary>
        /// Loads the date span: it joins the loaded spans, and the time events of the loaded
        /// schedules' employees between the dates are read from the database.
        /// </summary>
        public void LoadDateTimeSpans(DateTime startDateTime, DateTime endDateTime)
        {
            SpanLoading?.Invoke();

            if (!LoadedDateTimeSpans.Any(span => span.Key <= startDateTime && endDateTime <= span.Value))
            {
                if (LoadedDateTimeSpans.ContainsKey(startDateTime))
                    LoadedDateTimeSpans[startDateTime] = endDateTime > LoadedDateTimeSpans[startDateTime] ? endDateTime : LoadedDateTimeSpans[startDateTime];
                else
                    LoadedDateTimeSpans.Add(startDateTime, endDateTime);

                var loaded = new HashSet<Guid>(TimeEventData.tblLoadedSchedule.Where(row => row.RowState != DataRowState.Deleted).Select(row => row.ScheduleID));
                List<Guid> employees = ConfigurationData.tblScheduleEmployeeRelation
                    .Where(row => row.RowState != DataRowState.Deleted && loaded.Contains(row.ScheduleID))
                    .Select(row => row.EmployeeID).Distinct().ToList();
                for (int i = 0; i < employees.Count; i++)
                {
                    LoadEmployeeTimeEventsWithoutSynchronizingLists(employees[i], startDateTime, endDateTime);
                    SpanLoadingProgress?.Invoke(i + 1, employees.Count);
                }
                SynchTimeEventList();
            }

            SpanLoaded?.Invoke();
        }

        /// <summary>
        /// Reads the configuration (schedules, employees, shift, time-off and break types …) from
        /// the database into ConfigurationData, as the remote data access manager loads it.
        /// </summary>
        public void LoadConfigurationData()
        {
            RemoteDataAccessManager.LoadRemoteConfigurationData();
        }

        /// <summary>
        /// Whether the date lies within a date span already loaded.
        /// </summary>
        public bool IsWithinLoadedTimeSpans(DateTime date)
        {
            return LoadedDateTimeSpans.Any(span => span.Key <= date && date <= span.Value);
        }

        /// <summary>
        /// Reads the employees and the employee's time events in the loaded date spans again.
        /// </summary>
        public void LoadOrRefreshEmployeeData(Guid employeeID)
        {
            RemoteDataAccessManager.LoadEmployeeTableData();
            foreach (KeyValuePair<DateTime, DateTime> span in LoadedDateTimeSpans.ToList())
            {
                LoadEmployeeTimeEventsWithoutSynchronizingLists(employeeID, span.Key, span.Value);
            }
            SynchTimeEventList();
        }

        /// <summary>
        /// Reads the employee's shifts of the loaded schedules between the dates (those not held
        /// here yet, with their breaks and jobs) into the local data.
        /// </summary>
        public void LoadEmployeesShiftData(Guid employeeID, DateTime startDateTime, DateTime endDateTime)
        {
            List<Guid> schedules = TimeEventData.tblLoadedSchedule.Where(row => row.RowState != DataRowState.Deleted).Select(row => row.ScheduleID).ToList();
            if (schedules.Count == 0)
                return;
            foreach (DataTable table in RemoteDataAccessManager.LoadEmployeesShiftData(employeeID, startDateTime, endDateTime, schedules))
            {
                TimeEventData.Merge(table, true, MissingSchemaAction.Ignore);
            }
            SynchTimeEventList();
        }

        /// <summary>
        /// An update ended in an unhandled exception and its changes are about to be rolled back:
        /// listeners of a mass change are told that it is over.
        /// </summary>
        public void AbortUpdate(DataUpdateType updateType)
        {
            Logger.Log(Level.Warning, "Update {0} aborted", updateType);
            OnTimeEventMassChangesCompleted();
        }

        /// <summary>
        /// Asks the database, for each loaded primary time event, for the events of the same
        /// employee that overlap it. True when any does; with removeCollisions their IDs go to the
        /// server as a time event collisions update.
        /// </summary>
        public bool ValidateDatabaseAgainstTimeEventCollisions(bool removeCollisions)
        {
            var collisions = new List<Guid>();
            foreach (TimeEventData.tblPrimaryTimeEventRow row in TimeEventData.tblPrimaryTimeEvent.Where(row => row.RowState != DataRowState.Deleted && row.EventType != (byte)EventType.Shadow).ToList())
            {
                foreach (TimeEventData.tblPrimaryTimeEventRow conflict in RemoteDataAccessManager.GetTimeEventConflicts(row.StartDateTime, row.EndDateTime, row.EmployeeID, row.TimeEventID))
                {
                    if (conflict.TimeEventID != row.TimeEventID && !collisions.Contains(conflict.TimeEventID))
                    {
                        Logger.Log(Level.Error, "Time event {0} of employee {1} collides with {2} in the database", row.TimeEventID, row.EmployeeID, conflict.TimeEventID);
                        collisions.Add(conflict.TimeEventID);
                    }
                }
            }
            if (removeCollisions && collisions.Count > 0)
            {
                ServerUpdateManager.SendTimeEventCollisionsUpdate(collisions.ToArray());
            }
            return collisions.Count > 0;
        }
    }
}
