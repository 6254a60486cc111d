/*
 * Holds one result row of a stored procedure as four nullable SQL-typed values: digits, name,
 * start time and duration. The reader-taking constructor fills the row by column position from the
 * record the reader is currently on. Any column that is DB null keeps its SqlXxx.Null default.
 * Every value can also be read or replaced through its property.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    using global::System.Data.SqlClient;
    using global::System;
    using global::System.Data;
    using global::System.IO;
    using global::System.Data.SqlTypes;
    using global::System.Text;
    using global::System.Xml;

    /// <summary>
    /// Represents a single row of data from the stored procedure 'proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace'.
    /// </summary>
    [Serializable()]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRow {
        /// <summary>
        /// Constructs an unloaded object.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRow() {
        }

        /// <summary>
        /// Constructs an object loaded with a single record from a SqlDataReader.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRow(SqlDataReader reader) {
            // The reader must already be on a record (after Read returned true), because loading
            // does not advance it.
            LoadFromReader(reader);
        }

        /// <summary>
        /// Loads the current record of a datareader into this instance.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader) {
            // A null or closed reader loads nothing and throws nothing, so all four values stay
            // Null.
            if (reader != null && reader.IsClosed == false) {
                // Columns are read by ordinal 0 to 3, so the procedure's column order must match
                // this mapping.
                if (reader.IsDBNull(0) == false) {
                    this._digits = reader.GetString(0);
                }
                if (reader.IsDBNull(1) == false) {
                    this._name = reader.GetString(1);
                }
                if (reader.IsDBNull(2) == false) {
                    this._timeStarted = reader.GetDateTime(2);
                }
                if (reader.IsDBNull(3) == false) {
                    // GetDouble needs column 3 to be a SQL float, so another numeric type throws
                    // InvalidCastException.
                    this._duration = reader.GetDouble(3);        
                }
            }
        }

        /// <summary>
        /// These initializers run before the constructor body, which is why a skipped DB-null
        /// column ends up Null.
        /// </summary>
        protected SqlString _digits = SqlString.Null;
        protected SqlString _name = SqlString.Null;
        protected SqlDateTime _timeStarted = SqlDateTime.Null;
        protected SqlDouble _duration = SqlDouble.Null;

        public SqlString Digits {
            get { return this._digits; }
            set { this._digits = value; }
        }

        public SqlString Name {
            get { return this._name; }
            set { this._name = value; }
        }

        public SqlDateTime TimeStarted {
            get { return this._timeStarted; }
            set { this._timeStarted = value; }
        }    

        public SqlDouble Duration {
            get { return this._duration; }
            set { this._duration = value; }
        }
    }
}
