using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.CCS.Common.Accrual
{
    /// <summary>
    /// An employee's own overrides of a time-off type's accrual (annual amount and carry-over in
    /// ticks, accrual percentage), read by column name; a NULL override leaves the type's setting.
    /// </summary>
    [Serializable()]
    public class EmployeeTimeOffTypeRelationRow
    {
        public EmployeeTimeOffTypeRelationRow() { }

        public EmployeeTimeOffTypeRelationRow(SqlDataReader reader)
        {
            EmployeeID = AccrualRecord.Read(reader, "EmployeeID", SqlGuid.Null, r => r.GetSqlGuid);
            TimeOffTypeID = AccrualRecord.Read(reader, "TimeOffTypeID", SqlGuid.Null, r => r.GetSqlGuid);
            FixedAnnualAccrualAmountOverride = AccrualRecord.Read(reader, "FixedAnnualAccrualAmountOverride", SqlInt64.Null, r => r.GetSqlInt64);
            PercentAccrualAmountOverride = AccrualRecord.Read(reader, "PercentAccrualAmountOverride", SqlDouble.Null, r => r.GetSqlDouble);
            CarryOverAmountOverride = AccrualRecord.Read(reader, "CarryOverAmountOverride", SqlInt64.Null, r => r.GetSqlInt64);
        }

        public SqlGuid EmployeeID { get; set; }
        public SqlGuid TimeOffTypeID { get; set; }
        public SqlInt64 FixedAnnualAccrualAmountOverride { get; set; }
        public SqlDouble PercentAccrualAmountOverride { get; set; }
        public SqlInt64 CarryOverAmountOverride { get; set; }
    }

    /// <summary>The employee's time-off type relations that the select procedure returned, in order.</summary>
    [Serializable()]
    public class EmployeeTimeOffTypeRelationRowCollection : List<EmployeeTimeOffTypeRelationRow>, IEmployeeTimeOffTypeRelationRowList
    {
        bool IEmployeeTimeOffTypeRelationRowList.IsFixedSize { get { return false; } }
        bool IEmployeeTimeOffTypeRelationRowList.IsReadOnly { get { return false; } }
        bool IEmployeeTimeOffTypeRelationRowCollection.IsSynchronized { get { return false; } }
        object IEmployeeTimeOffTypeRelationRowCollection.SyncRoot { get { return this; } }
        int IEmployeeTimeOffTypeRelationRowList.Add(EmployeeTimeOffTypeRelationRow value) { Add(value); return Count - 1; }
        void IEmployeeTimeOffTypeRelationRowList.Remove(EmployeeTimeOffTypeRelationRow value) { Remove(value); }
        IEmployeeTimeOffTypeRelationRowEnumerator IEmployeeTimeOffTypeRelationRowCollection.GetEnumerator() { return new Enumerator(this); }

        private sealed class Enumerator : IEmployeeTimeOffTypeRelationRowEnumerator
        {
            private readonly EmployeeTimeOffTypeRelationRowCollection mRows;
            private int mIndex = -1;
            public Enumerator(EmployeeTimeOffTypeRelationRowCollection rows) { mRows = rows; }
            public bool MoveNext() { return ++mIndex < mRows.Count; }
            public EmployeeTimeOffTypeRelationRow Current { get { return mRows[mIndex]; } }
            public void Reset() { mIndex = -1; }
        }
    }
}
