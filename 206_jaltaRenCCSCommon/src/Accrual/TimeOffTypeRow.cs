using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.CCS.Common.Accrual
{
    /// <summary>
    /// One time-off type with its accrual settings (tblCCS_TimeOffType), read by column name from
    /// the select procedure's record. Amounts of time are in ticks; columns that are NULL stay
    /// their Sql*.Null defaults.
    /// </summary>
    [Serializable()]
    public class TimeOffTypeRow
    {
        public TimeOffTypeRow() { }

        public TimeOffTypeRow(SqlDataReader reader)
        {
            TimeOffTypeID = AccrualRecord.Read(reader, "TimeOffTypeID", SqlGuid.Null, r => r.GetSqlGuid);
            IsScheduleableAmountLimited = AccrualRecord.Read(reader, "IsScheduleableAmountLimited", SqlBoolean.Null, r => r.GetSqlBoolean);
            IsFixedAnnualAmount = AccrualRecord.Read(reader, "IsFixedAnnualAmount", SqlBoolean.Null, r => r.GetSqlBoolean);
            FixedAnnualAmount = AccrualRecord.Read(reader, "FixedAnnualAmount", SqlInt64.Null, r => r.GetSqlInt64);
            IsFixedAnnualAmountAccrued = AccrualRecord.Read(reader, "IsFixedAnnualAmountAccrued", SqlBoolean.Null, r => r.GetSqlBoolean);
            FixedAnnualAmountAccrualMethod = AccrualRecord.Read(reader, "FixedAnnualAmountAccrualMethod", SqlInt32.Null, r => r.GetSqlInt32);
            WorkedHoursPercentAmount = AccrualRecord.Read(reader, "WorkedHoursPercentAmount", SqlDouble.Null, r => r.GetSqlDouble);
            IsFixedCarryOver = AccrualRecord.Read(reader, "IsFixedCarryOver", SqlBoolean.Null, r => r.GetSqlBoolean);
            FixedCarryOverAmount = AccrualRecord.Read(reader, "FixedCarryOverAmount", SqlInt64.Null, r => r.GetSqlInt64);
            PercentCarryOverAmount = AccrualRecord.Read(reader, "PercentCarryOverAmount", SqlDouble.Null, r => r.GetSqlDouble);
        }

        public SqlGuid TimeOffTypeID { get; set; }
        public SqlBoolean IsScheduleableAmountLimited { get; set; }
        public SqlBoolean IsFixedAnnualAmount { get; set; }
        public SqlInt64 FixedAnnualAmount { get; set; }
        public SqlBoolean IsFixedAnnualAmountAccrued { get; set; }
        public SqlInt32 FixedAnnualAmountAccrualMethod { get; set; }
        public SqlDouble WorkedHoursPercentAmount { get; set; }
        public SqlBoolean IsFixedCarryOver { get; set; }
        public SqlInt64 FixedCarryOverAmount { get; set; }
        public SqlDouble PercentCarryOverAmount { get; set; }
    }

    /// <summary>The time-off types that the select procedure returned, in order.</summary>
    [Serializable()]
    public class TimeOffTypeRowCollection : List<TimeOffTypeRow>, ITimeOffTypeRowList
    {
        bool ITimeOffTypeRowList.IsFixedSize { get { return false; } }
        bool ITimeOffTypeRowList.IsReadOnly { get { return false; } }
        bool ITimeOffTypeRowCollection.IsSynchronized { get { return false; } }
        object ITimeOffTypeRowCollection.SyncRoot { get { return this; } }
        int ITimeOffTypeRowList.Add(TimeOffTypeRow value) { Add(value); return Count - 1; }
        void ITimeOffTypeRowList.Remove(TimeOffTypeRow value) { Remove(value); }
        ITimeOffTypeRowEnumerator ITimeOffTypeRowCollection.GetEnumerator() { return new Enumerator(this); }

        private sealed class Enumerator : ITimeOffTypeRowEnumerator
        {
            private readonly TimeOffTypeRowCollection mRows;
            private int mIndex = -1;
            public Enumerator(TimeOffTypeRowCollection rows) { mRows = rows; }
            public bool MoveNext() { return ++mIndex < mRows.Count; }
            public TimeOffTypeRow Current { get { return mRows[mIndex]; } }
            public void Reset() { mIndex = -1; }
        }
    }

    /// <summary>Reads one column of an accrual record by name; NULL gives the column's null value.</summary>
    internal static class AccrualRecord
    {
        public static T Read<T>(SqlDataReader reader, string column, T nullValue, Func<SqlDataReader, Func<int, T>> getter)
        {
            int ordinal = reader.GetOrdinal(column);
            return reader.IsDBNull(ordinal) ? nullValue : getter(reader)(ordinal);
        }
    }
}
