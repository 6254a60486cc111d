/*
 * Holds one time-off override record with four nullable fields: employee, time-off type, date and
 * value. It can be filled from the current row of an open SqlDataReader or set through its
 * properties.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.CCS.Common.Accrual
{
    [Serializable()]
    public class TimeOffOverrideRow
    {
        protected SqlGuid _employeeID = SqlGuid.Null;
        protected SqlGuid _timeOffTypeID = SqlGuid.Null;
        protected SqlDateTime _overrideDate = SqlDateTime.Null;
        protected SqlDouble _overrideValue = SqlDouble.Null;

        public TimeOffOverrideRow()
        {
        }

        /// <param name="reader"></param>	
        public TimeOffOverrideRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "reader", Justification = "Pattern-defined keyword usage.")]
        protected void LoadFromReader(SqlDataReader reader)
        {
            // If the reader is null or closed, nothing is read and all four fields stay Null.
            // Within a row, each DBNull column likewise leaves its field Null.
            if (reader != null && !reader.IsClosed)
            {
                // Reads columns by position, ordinals 0 to 3, so the query's column order must
                // match this order.
                if (!reader.IsDBNull(0))
                    this._employeeID = reader.GetGuid(0);

                if (!reader.IsDBNull(1))
                    this._timeOffTypeID = reader.GetGuid(1);

                if (!reader.IsDBNull(2))
                    this._overrideDate = reader.GetDateTime(2).Date;

                if (!reader.IsDBNull(3))
                    this._overrideValue = reader.GetDouble(3);

            }
        }


        public SqlGuid EmployeeID
        {
            get { return _employeeID; }
            set { _employeeID = value; }
        }
        public SqlGuid TimeOffTypeID
        {
            get { return _timeOffTypeID; }
            set { _timeOffTypeID = value; }
        }
        public SqlDateTime OverrideDate
        {
            get { return _overrideDate; }
            set { _overrideDate = value; }
        }
        public SqlDouble OverrideValue
        {
            get { return _overrideValue; }
            set { _overrideValue = value; }
        }
    }
}
