/*
 * Wraps schedule rows in Schedule objects and keeps a bindable ScheduleList in step with the
 * schedule table. ScheduleList starts with the rows whose IsLoaded is true, then handles the
 * table's RowChanged and RowDeleted in one handler. Added rows are appended, deleted rows removed,
 * and other actions only looked up; each is re-raised as ScheduleChanged with the action and the
 * affected Schedule. Schedule also lists the fixed or variable shift types linked to it through
 * the relation table.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class Schedule
    {
        private readonly ConfigurationData.tblScheduleRow m_scheduleDataRow;
        public Schedule(ConfigurationData.tblScheduleRow schedule)
        {
            if (schedule == null)
                throw new NullReferenceException("Schedule was passed in a null");
            m_scheduleDataRow = schedule;
        }

        public Guid ScheduleID
        {
            get { return m_scheduleDataRow.ScheduleID; }
        }

        public bool IsLoaded
        {
            get
            {
                // Read by column name from the row's current version.
                return (bool)m_scheduleDataRow["IsLoaded"];
            }
        }

        public bool IsValid
        {
            get
            {
                // False once the row has been deleted or detached. ScheduleList uses this to find
                // the entry for a deleted row, whose current values can no longer be read.
                return (m_scheduleDataRow.RowState != DataRowState.Deleted
                        && m_scheduleDataRow.RowState != DataRowState.Detached);
            }
        }

        public override string ToString()
        {
            return m_scheduleDataRow.DisplayName;
        }

        public List<ConfigurationData.tblShiftTypeRow> FixedShiftRows(ConfigurationData localData)
        {
            // Scans every shift type in localData and keeps those that have a relation row for
            // this schedule and IsFixed set. It works on the dataset passed in, not a shared
            // instance.
            List<ConfigurationData.tblShiftTypeRow> fixedShifts = new List<ConfigurationData.tblShiftTypeRow>();
            foreach (ConfigurationData.tblShiftTypeRow row in localData.tblShiftType.Rows)
            {
                if (localData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(m_scheduleDataRow.ScheduleID,
                    row.ShiftTypeID) != null && row.IsFixed)
                {
                    fixedShifts.Add(row);
                }
            }
            return fixedShifts;
        }

        public List<ConfigurationData.tblShiftTypeRow> VariableShiftRows(ConfigurationData localData)
        {
            // Same scan as FixedShiftRows, keeping the shift types whose IsFixed is false.
            List<ConfigurationData.tblShiftTypeRow> fixedShifts = new List<ConfigurationData.tblShiftTypeRow>();
            foreach (ConfigurationData.tblShiftTypeRow row in localData.tblShiftType.Rows)
            {
                if (localData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(m_scheduleDataRow.ScheduleID,
                    row.ShiftTypeID) != null && !row.IsFixed)
                {
                    fixedShifts.Add(row);
                }
            }
            return fixedShifts;
        }
    }

    public class ScheduleListArgs : EventArgs
    {
        private readonly DataRowAction m_action;
        private readonly Schedule m_schedule;

        public ScheduleListArgs(DataRowAction action, Schedule affectedSchedule)
        {
            m_action = action;
            m_schedule = affectedSchedule;
        }

        public DataRowAction Action { get { return m_action; } }
        public Schedule Schedule { get { return m_schedule; } }
    }

    public delegate void ScheduleListChangeHandler(object sender, ScheduleListArgs args);
    
    public class ScheduleList : System.ComponentModel.BindingList<Schedule>
    {
        private readonly ConfigurationData.tblScheduleDataTable m_scheduleDataTable;

        public event ScheduleListChangeHandler ScheduleChanged;

        public ScheduleList(ConfigurationData.tblScheduleDataTable schedules)
        {
            if (schedules == null)
                throw new NullReferenceException();
            m_scheduleDataTable = schedules;

            // Only rows marked IsLoaded enter the list at construction.
            foreach (ConfigurationData.tblScheduleRow row in m_scheduleDataTable)
            {
                Schedule s = new Schedule(row);
                if(s.IsLoaded)
                    this.Add(s);    
            }
            m_scheduleDataTable.RowChanged += m_scheduleDataTable_RowChanged;
            // One handler serves both events and tells them apart by e.Action.
            m_scheduleDataTable.RowDeleted += m_scheduleDataTable_RowChanged;
        }

        private void m_scheduleDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            ConfigurationData.tblScheduleRow scheduleRow = e.Row as ConfigurationData.tblScheduleRow;
            Schedule newSchedule = null;
            switch (e.Action)
            {
                case DataRowAction.Add:
                    // Rows added later are appended without the IsLoaded check the constructor
                    // applies.
                    newSchedule = new Schedule(scheduleRow);
                    break;
                case DataRowAction.Delete:
                    // The deleted row's ScheduleID can no longer be read, so the first entry whose
                    // row is no longer valid is taken as the deleted one.
                    foreach (var o in this)
                    {
                        if (o.IsValid == false)
                        {
                            newSchedule = o;
                            break;
                        }
                    }
                    break;
                default:
                    // Other actions, such as change, commit or rollback, find the matching valid
                    // entry by ID. newSchedule stays null if no entry is listed or the row is
                    // deleted or detached.
                    if (scheduleRow.RowState == DataRowState.Deleted || scheduleRow.RowState == DataRowState.Detached)
                        break;
                    foreach (var o in this)
                    {
                        if (o.IsValid && o.ScheduleID == scheduleRow.ScheduleID)
                        {
                            newSchedule = o;
                            break;
                        }
                    }
                    break;
            }
            switch (e.Action)
            {
                case DataRowAction.Delete:
                    this.Remove(newSchedule);
                    break;
                case DataRowAction.Add:
                    this.Add(newSchedule);
                    break;
                default:
                    break;
            }
            // Raised for every action, with the data table as sender; Schedule may be null when no
            // entry matched.
            ScheduleListArgs args = new ScheduleListArgs(e.Action, newSchedule);
            OnScheduleChanged(sender, args);
        }

        private void OnScheduleChanged(object sender, ScheduleListArgs args)
        {
            if (ScheduleChanged != null)
                ScheduleChanged(sender, args);
        }
    }
}
