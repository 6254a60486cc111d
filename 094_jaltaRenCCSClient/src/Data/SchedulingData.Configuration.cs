using System;
using System.Collections.Generic;
using System.Data;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// The client's configuration sends and mass deletes (094's dialogs call them): the change is
    /// made in the loaded data, then the server update begun by the dialog is sent.
    /// </summary>
    public partial class SchedulingData
    {
        public event MassDeleteProgressHandler MassDeleteProgress;
        public event EventHandler MassDeleteCompleted;
        public event EventHandler SelectingEmployeesForSchedules;
        public event EventHandler SelectedEmployeesForSchedules;

        /// <summary>Raised by the employee selection before and after it sends the schedules' employees.</summary>
        public void FireSelectingEmployeesForSchedules() => SelectingEmployeesForSchedules?.Invoke(this, EventArgs.Empty);

        public void FireSelectedEmployeesForSchedules() => SelectedEmployeesForSchedules?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Loads the time events of several employees over one span (the mass time-off dialog's
        /// conflict check), then brings the list of primary time events up to date once.
        /// </summary>
        public void LoadEmployeeTimeEvents(Guid[] employeeIDs, DateTime startDateTime, DateTime endDateTime)
        {
            foreach (Guid employeeID in employeeIDs)
            {
                LoadEmployeeTimeEventsWithoutSynchronizingLists(employeeID, startDateTime, endDateTime);
            }
            SynchTimeEventList();
        }

        /// <summary>
        /// Merges a dialog's configuration changes into the loaded configuration and sends them.
        /// Time events whose shift or time-off type was deleted, and breaks and jobs whose type was
        /// deleted, go with it as cascading deletes.
        /// </summary>
        public void SendConfigurationData(DataUpdateType updateType, ConfigurationData changes)
        {
            List<Guid> cascadingPrimaryDeletes = new List<Guid>();
            List<Guid> cascadingEmbeddedDeletes = new List<Guid>();

            if (changes != null)
            {
                FireConfigurationChangingEvent();
                ConfigurationData.Merge(changes);

                HashSet<Guid> shiftTypes = deletedIDs(changes.tblShiftType, "ShiftTypeID");
                HashSet<Guid> timeOffTypes = deletedIDs(changes.tblTimeOffType, "TimeOffTypeID");
                HashSet<Guid> embeddedTypes = deletedIDs(changes.tblBreakType, "BreakTypeID");
                embeddedTypes.UnionWith(deletedIDs(changes.tblJobType, "JobTypeID"));

                foreach (TimeEventData.tblShiftTimeEventRow row in TimeEventData.tblShiftTimeEvent)
                {
                    if (row.RowState != DataRowState.Deleted && shiftTypes.Contains(row.ShiftTypeID))
                    {
                        cascadingPrimaryDeletes.Add(row.TimeEventID);
                    }
                }
                foreach (TimeEventData.tblTimeOffTimeEventRow row in TimeEventData.tblTimeOffTimeEvent)
                {
                    if (row.RowState != DataRowState.Deleted && timeOffTypes.Contains(row.TimeOffTypeID))
                    {
                        cascadingPrimaryDeletes.Add(row.TimeEventID);
                    }
                }
                foreach (TimeEventData.tblEmbeddedTimeEventRow row in TimeEventData.tblEmbeddedTimeEvent)
                {
                    if (row.RowState != DataRowState.Deleted && embeddedTypes.Contains(row.EventTypeID))
                    {
                        cascadingEmbeddedDeletes.Add(row.TimeEventID);
                    }
                }
                FireConfigurationChangedEvent();
            }

            ServerUpdateManager.SendConfigurationServerUpdate(updateType, cascadingPrimaryDeletes.ToArray(), cascadingEmbeddedDeletes.ToArray());
        }

        /// <summary>
        /// The same send, for a dialog that also names schedules left with no business hours (it
        /// writes no hours rows for them): their business hours leave the loaded configuration,
        /// and the deletes go with the changes.
        /// </summary>
        public void SendConfigurationData(DataUpdateType updateType, ConfigurationData changes, Guid[] schedulesWithNoBusinessHours)
        {
            HashSet<Guid> schedules = new HashSet<Guid>(schedulesWithNoBusinessHours);
            foreach (ConfigurationData.tblScheduleBusinessHoursRow row in ConfigurationData.tblScheduleBusinessHours.Select())
            {
                if (schedules.Contains(row.ScheduleID))
                {
                    row.Delete();
                }
            }
            SendConfigurationData(updateType, changes);
        }

        private static HashSet<Guid> deletedIDs(DataTable table, string keyColumn)
        {
            HashSet<Guid> ids = new HashSet<Guid>();
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    ids.Add((Guid)row[keyColumn, DataRowVersion.Original]);
                }
            }
            return ids;
        }

        /// <summary>
        /// Deletes the loaded time events of a schedule from startDate to the end of endDate and
        /// sends the mass delete. eventTypes holds unlocked/locked pairs for shifts, time off,
        /// unavailables, breaks and jobs (0 to 9). Null ID lists leave that choice open.
        /// </summary>
        public void MassDelete(DateTime startDate, DateTime endDate, Guid scheduleID, bool[] eventTypes, bool deleteRecurring,
            Guid[] employeeIDs, Guid[] shiftTypeIDs, Guid[] breakTypeIDs, Guid[] jobTypeIDs)
        {
            Dictionary<Guid, object> deletedPrimary = new Dictionary<Guid, object>();
            Dictionary<Guid, object> deletedEmbedded = new Dictionary<Guid, object>();
            DateTime endExclusive = endDate.Date.AddDays(1);

            HashSet<Guid> scheduleEmployees = new HashSet<Guid>();
            foreach (ConfigurationData.tblScheduleEmployeeRelationRow relation in ConfigurationData.tblScheduleEmployeeRelation)
            {
                if (relation.RowState != DataRowState.Deleted && relation.ScheduleID == scheduleID)
                {
                    scheduleEmployees.Add(relation.EmployeeID);
                }
            }
            HashSet<Guid> employees = employeeIDs == null ? null : new HashSet<Guid>(employeeIDs);

            List<TimeEventData.tblPrimaryTimeEventRow> candidates = new List<TimeEventData.tblPrimaryTimeEventRow>();
            foreach (TimeEventData.tblPrimaryTimeEventRow row in TimeEventData.tblPrimaryTimeEvent)
            {
                if (row.RowState != DataRowState.Deleted && row.StartDateTime >= startDate.Date && row.StartDateTime < endExclusive
                    && (employees == null || employees.Contains(row.EmployeeID))
                    && (deleteRecurring || row.IsRecurrenceIDNull()))
                {
                    candidates.Add(row);
                }
            }

            OnTimeEventMassChangesStarting();
            int current = 0;
            foreach (TimeEventData.tblPrimaryTimeEventRow row in candidates)
            {
                current++;
                bool locked = !row.IsLockedNull() && row.Locked;
                int lockIndex = locked ? 1 : 0;

                switch ((EventType)row.EventType)
                {
                    case EventType.Shift:
                        TimeEventData.tblShiftTimeEventRow shift = TimeEventData.tblShiftTimeEvent.FindByTimeEventID(row.TimeEventID);
                        if (shift == null || shift.ScheduleID != scheduleID)
                        {
                            break;
                        }
                        if (eventTypes[0 + lockIndex] && (shiftTypeIDs == null || Array.IndexOf(shiftTypeIDs, shift.ShiftTypeID) >= 0))
                        {
                            deleteWithEmbedded(row, deletedPrimary, deletedEmbedded);
                            break;
                        }
                        foreach (TimeEventData.tblEmbeddedTimeEventRow embedded in TimeEventData.tblEmbeddedTimeEvent.Select(string.Format("ParentShiftID = '{0}'", row.TimeEventID)))
                        {
                            bool isBreak = embedded.EventType == (byte)EventType.Break;
                            bool isJob = embedded.EventType == (byte)EventType.Job;
                            if ((isBreak && eventTypes[6 + lockIndex] && (breakTypeIDs == null || Array.IndexOf(breakTypeIDs, embedded.EventTypeID) >= 0))
                                || (isJob && eventTypes[8 + lockIndex] && (jobTypeIDs == null || Array.IndexOf(jobTypeIDs, embedded.EventTypeID) >= 0)))
                            {
                                deletedEmbedded[embedded.TimeEventID] = null;
                                embedded.Delete();
                            }
                        }
                        break;
                    case EventType.Timeoff:
                        if (eventTypes[2 + lockIndex] && scheduleEmployees.Contains(row.EmployeeID))
                        {
                            deleteWithEmbedded(row, deletedPrimary, deletedEmbedded);
                        }
                        break;
                    case EventType.Unavailable:
                        if (eventTypes[4 + lockIndex] && scheduleEmployees.Contains(row.EmployeeID))
                        {
                            deleteWithEmbedded(row, deletedPrimary, deletedEmbedded);
                        }
                        break;
                }
                MassDeleteProgress?.Invoke(current, candidates.Count);
            }

            SynchTimeEventList();
            OnTimeEventMassChangesCompleted();
            ServerUpdateManager.SendMassDeleteUpdate(startDate, endDate, scheduleID, eventTypes, deleteRecurring, deletedPrimary, deletedEmbedded);
            MassDeleteCompleted?.Invoke(this, EventArgs.Empty);
        }

        private void deleteWithEmbedded(TimeEventData.tblPrimaryTimeEventRow row, Dictionary<Guid, object> deletedPrimary, Dictionary<Guid, object> deletedEmbedded)
        {
            foreach (TimeEventData.tblEmbeddedTimeEventRow embedded in TimeEventData.tblEmbeddedTimeEvent.Select(string.Format("ParentShiftID = '{0}'", row.TimeEventID)))
            {
                deletedEmbedded[embedded.TimeEventID] = null;
                embedded.Delete();
            }
            deletedPrimary[row.TimeEventID] = null;
            row.Delete();
        }
    }
}
