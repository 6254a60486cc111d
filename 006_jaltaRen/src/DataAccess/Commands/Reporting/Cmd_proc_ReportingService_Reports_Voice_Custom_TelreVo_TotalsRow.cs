/*
 * Holds one row of a reporting result set as nullable SQL-typed values, filled by column position
 * from an SqlDataReader or set through the properties. Each field starts as its type's Null and
 * stays Null when the reader is null or closed, or the column holds a database null.
 */
using System;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    [Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow
    {
        protected SqlString _dayOfWeek = SqlString.Null;
        protected SqlInt32 _offered = SqlInt32.Null;
        protected SqlInt32 _answered = SqlInt32.Null;
        protected SqlSingle _aNSPercentage = SqlSingle.Null;
        protected SqlSingle _callsAnsIn30Sec = SqlSingle.Null;
        protected SqlDouble _avgTTAns = SqlDouble.Null;
        protected SqlDouble _avgTalk = SqlDouble.Null;

        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow()
        {
        }
        /// <summary>
        /// Reads the reader's current row at once, so the caller must already have called Read on
        /// it; this class never advances the reader.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Columns are taken by ordinal 0 through 6, so the result set must return them in this
        /// order with matching types, or the typed getter throws an InvalidCastException.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                {
                    // The plain CLR value returned here converts implicitly to SqlString, as do
                    // the Int32 and Double reads below.
                    _dayOfWeek = reader.GetString(0);
                };
                if (!reader.IsDBNull(1))
                {
                    _offered = reader.GetInt32(1);
                };
                if (!reader.IsDBNull(2))
                {
                    _answered = reader.GetInt32(2);
                };
                if (!reader.IsDBNull(3))
                {
                    // Columns 3 and 4 are read with GetSqlSingle, which returns the SQL real value
                    // directly rather than going through a CLR float.
                    _aNSPercentage = reader.GetSqlSingle(3);
                };
                if (!reader.IsDBNull(4))
                {
                    _callsAnsIn30Sec = reader.GetSqlSingle(4);
                };
                if (!reader.IsDBNull(5))
                {
                    _avgTTAns = reader.GetDouble(5);
                };
                if (!reader.IsDBNull(6))
                {
                    _avgTalk = reader.GetDouble(6);
                };
            }
        }

        public SqlString DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }

        public SqlInt32 Offered
        {
            get { return _offered; }
            set { _offered = value; }
        }

        public SqlInt32 Answered
        {
            get { return _answered; }
            set { _answered = value; }
        }

        public SqlSingle ANSPercentage
        {
            get { return _aNSPercentage; }
            set { _aNSPercentage = value; }
        }

        public SqlSingle CallsAnsIn30Sec
        {
            get { return _callsAnsIn30Sec; }
            set { _callsAnsIn30Sec = value; }
        }

        public SqlDouble AvgTTAns
        {
            get { return _avgTTAns; }
            set { _avgTTAns = value; }
        }

        public SqlDouble AvgTalk
        {
            get { return _avgTalk; }
            set { _avgTalk = value; }
        }

    }
}
