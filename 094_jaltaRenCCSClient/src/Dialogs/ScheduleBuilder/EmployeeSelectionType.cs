/*
 * Selection table for employees, with reporting, name, hire date, salary, availability, priority
 * and full-time columns added after the base ID and IsSelected columns. It also keeps a running
 * count of selected rows. A RowChanged handler, hooked in the constructor, updates that count when
 * rows are added or changed. Clear resets the count together with the rows. Unhook and Hook let
 * callers stop and restart counting around bulk work. UpdateFromPreferences changes rows only
 * through SetSelected, which writes only when the value differs.
 */
using System;
using System.Data;

using jaltaRen.CCS.Client.Data.ScheduleBuilder;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    #region Employee Selection Type
    /// <summary>
    /// This class stores the selection Table for employees.
    /// </summary>
    public class EmployeeSelectionType : ElementSelectionType
    {
        /// <summary>
        /// Positions follow the column order: EmployeeID and IsSelected from the base constructor,
        /// then the seven columns added here.
        /// </summary>
        public enum Columns
        {
            EmployeeID,
            IsSelected,
            Reporting,
            FullName,
            HiredDate,
            HourlySalary,
            Availability,
            PriorityNumber,
            IsFullTime,
        }

        public const string c_TableName = "EmployeeSelectionDataTable";

        public const string c_ColumnEmployeeID = "EmployeeID";
        public const string c_ColumnReporting = "Reporting";
        public const string c_ColumnFullName = "FullName";
        public const string c_ColumnHiredDate = "HiredDate";
        public const string c_ColumnHourlySalary = "HourlySalary";
        public const string c_ColumnAvailability = "Availability";
        public const string c_ColumnPriorityNumber = "PriorityNumber";
        public const string c_ColumnIsFullTime = "IsFullTime";

        /// <summary>
        /// Kept up to date by the RowChanged handler rather than recounted from the rows, so it is
        /// correct only while the handler is hooked.
        /// </summary>
        private int m_selectedCount = 0;
        public override string ColumnTypeID { get { return c_ColumnEmployeeID; } }
        public int SelectedCount { get { return m_selectedCount; } }

        
        /// <summary>
        /// Clears the rows through the base class and sets the count back to zero so it matches the
        /// empty table.
        /// </summary>
        internal override void Clear()
        {
            base.Clear();
            m_selectedCount = 0;
        }

        public EmployeeSelectionType(string tableName)
            : base(tableName)
        {
            // Build the table - define the columns
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnReporting, typeof( string ) );
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnFullName, typeof( string ) );
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnHiredDate, typeof( DateTime ) );
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnHourlySalary, typeof( float ) );
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnAvailability, typeof( double ) );
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnPriorityNumber, typeof( int ) );
            m_elementTypeSelectionDataTable.Columns.Add( c_ColumnIsFullTime, typeof( bool ) );

            // Hooked at construction, so every row add and change from now on adjusts the selected
            // count.
            m_elementTypeSelectionDataTable.RowChanged
                += new DataRowChangeEventHandler( m_employeeSelectionDataTable_RowChanged );
        }

        /// <summary>
        /// This method toggles the hook to the RowChanged listener.  Listening must be turned
        /// off before the table may be fully cleared.
        /// </summary>
        public void UnhookTableListener()
        {
            // Works because a new delegate for the same method on the same instance matches the
            // one added. While unhooked, selection changes are not counted.
            m_elementTypeSelectionDataTable.RowChanged -= new DataRowChangeEventHandler( m_employeeSelectionDataTable_RowChanged );
        }

        /// <summary>
        /// This methods toggles the hook to the RowChanged listener.  Listening must be turned off
        /// before the table may be fully cleared - then back on for proper updating.
        /// </summary>
        public void HookTableListener()
        {
            // Hooking again without unhooking first subscribes the handler twice, so each change
            // would then be counted twice.
            m_elementTypeSelectionDataTable.RowChanged += new DataRowChangeEventHandler( m_employeeSelectionDataTable_RowChanged );
        }

        public void Add(ConfigurationData.tblEmployeeRow employeeRow, bool isSelected, ConfigurationData.tblEmployeeSchedulingProfileRow profileRow, ConfigurationData.tblEmployeePayrollRow payrollRow, double availabilityOverTheWeek)
        {
            // Values are positional in column order. Hire date, salary, priority and full-time are
            // stored as null when the source field is null. profileRow and payrollRow must both be
            // non-null. Adding the row raises RowChanged, which counts it if isSelected is true.
            m_elementTypeSelectionDataTable.Rows.Add( new object[] { employeeRow.EmployeeID, isSelected, employeeRow.Reporting, employeeRow.FullName, 
                                                                     ( profileRow.IsHiredDateNull() ? null : (object)profileRow.HiredDate ),  
                                                                     ( payrollRow.IsHourlySalaryNull() ? null : (object)payrollRow.HourlySalary ), availabilityOverTheWeek, 
                                                                     ( profileRow.IsSchedulingPriorityNumberNull() ? null : (object)profileRow.SchedulingPriorityNumber ),
                                                                     ( payrollRow.IsIsFullTimeNull() ? null : (object)payrollRow.IsFullTime ) } );
        }

        /// <summary>
        /// This method takes an employeePreferences and make the employees in the input empolyeePreferences selected, and deselects
        /// the employees listed as unselected in the empolyeePreferences. Employees in neither list are selected.
        /// </summary>
        /// <param name="selectedShifts"></param>
        public override void UpdateFromPreferences( CheckedPreferences selectedShifts )
        {
            // Example: a selected row listed in SelectedElements is skipped, and an unselected row
            // listed in UnselectedElements is skipped. An unselected row in neither list becomes
            // selected, and a selected row listed as unselected is deselected.
            foreach (DataRow row in m_elementTypeSelectionDataTable.Rows)
            {
                if (((bool)row[ColumnIsSelected]) && (selectedShifts.SelectedElements.Contains((Guid)row[ColumnTypeID])))
                    continue;
                if ((!(bool)row[ColumnIsSelected]) && (selectedShifts.UnselectedElements.Contains((Guid)row[ColumnTypeID])))
                    continue;
                // Uses SetSelected, so rows whose value already matches are not written and do not
                // raise a Change event.
                SetSelected( row, !selectedShifts.UnselectedElements.Contains((Guid)row[ColumnTypeID]) );
            } // foreach
        } // UpdateFromPreferences

        #region Selected Count Methods

        private void m_employeeSelectionDataTable_RowChanged( object sender , DataRowChangeEventArgs e )
        {
            switch ( e.Action )
            {
                // A Change adds or removes one depending on the new IsSelected value. This keeps
                // the count right only when each change actually flips IsSelected, which
                // SetSelected and SetAllSelected guarantee for their own writes.
                case DataRowAction.Change:
                    if ( (bool)e.Row[ c_ColumnIsSelected ] == true )
                    {
                        IncrementSelectedCount();
                    }
                    else
                    {
                        DecrementSelectedCount();
                    }
                    break;
                case DataRowAction.Add:
                    // The type check is there because IsSelected may be empty on a new row; only a
                    // row added as true is counted.
                    if ( e.Row[ c_ColumnIsSelected ] is bool && (bool)e.Row[ c_ColumnIsSelected ] )
                    {
                        IncrementSelectedCount();
                    }
                    break;
            }
        }

        private void IncrementSelectedCount()
        {
            // The count is capped at the row count; going past it is logged and ignored.
            if ( m_selectedCount < Count )
            {
                m_selectedCount++;
            }
            else
            {
                Logger.Log( Level.Error, "Attempted to set the selected count more than total count = {0}", Count ); 
            }
        }

        private void DecrementSelectedCount()
        {
            // The count never drops below zero; an extra decrement is logged and ignored.
            if ( m_selectedCount > 0 )
            {
                m_selectedCount--;
            }
            else
            {
                Logger.Log( Level.Error, "Attempted to set the selected count less than zero" ); 
            }
        }
        #endregion

        /// <summary>
        /// This method exists instead of simply calling row[ColumnIsSelected] = selected
        /// because the column may not exist.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="selected"></param>
        public void SetSelected( System.Data.DataRow row, bool selected )
        {
            // Returns without doing anything when the row's table has no IsSelected column.
            if ( !row.Table.Columns.Contains( ColumnIsSelected ) )
            {
                return;
            }
            // Writes only when the value differs, so a Change event (and a count update) happens
            // only on a real flip.
            if ( (bool)row[ColumnIsSelected] != selected )
            {
                row[ColumnIsSelected] = selected;
            }
        }
    } // EmployeeSelectionType 
    #endregion
}
