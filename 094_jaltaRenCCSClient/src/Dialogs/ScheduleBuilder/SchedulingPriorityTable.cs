/*
 * Wraps a DataTable with a fixed schema keyed by employee ID that holds a priority number, a
 * reporting string and a full name for each employee. Callers fill it with Add, empty it with
 * Clear and read or bind the underlying table through Table.
 */
using System;
using System.Data;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    public class SchedulingPriorityTable
    {
        #region Private Member Variables
        DataTable m_employeePriorityTable;
        #endregion
        public SchedulingPriorityTable(string tableName)
        {
            this.m_employeePriorityTable = new DataTable(tableName);
            // Columns.Add returns the new column, so EmployeeID is created and made the primary
            // key in one step. Because of this key, adding a second row with the same ID throws
            // ConstraintException.
            this.m_employeePriorityTable.PrimaryKey = new DataColumn[] { m_employeePriorityTable.Columns.Add("EmployeeID", typeof(Guid)) };
            this.m_employeePriorityTable.Columns.Add("PriorityNumber", typeof(Int32));
            m_employeePriorityTable.Columns.Add("Reporting", typeof(string));
            m_employeePriorityTable.Columns.Add("FullName", typeof(string));
        }

        public DataTable Table
        {
            get
            {
                return this.m_employeePriorityTable;
            }
        }
        public void Clear()
        {
            this.m_employeePriorityTable.Rows.Clear();
        }

        /// <summary>
        /// The array must follow the column order set in the constructor. Priority is passed as
        /// object, and the DataTable must be able to convert it to Int32.
        /// </summary>
        public void Add(Guid employeeID, object priority, string reporting, string fullName)
        {
            m_employeePriorityTable.Rows.Add(new object[] { employeeID, priority, reporting, fullName });
        }
    }
}
