/*
 * Holds one result record from a stored procedure in nullable SqlTypes fields and exposes each as
 * a read/write property. The reader constructor reads columns by position, 0 through 18, into
 * these fields. Every field starts as the Null of its SqlType, and loading overwrites only the
 * columns that are not DBNull, so a database NULL stays Null on the object. The caller must have
 * moved the SqlDataReader onto a row before constructing. The class never advances, closes or
 * keeps the reader.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Drawing.Imaging;


namespace jaltaRen.DataAccess.Commands.Reporting {
    /// <summary>
    /// Represents a Row from the stored procedure "proc_ZENVAFENReporting_Reports_Voice_Custom_QueueGroupbyQueueByDoW".
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow {


        /// <summary>
        /// Each field is tied to a fixed column ordinal in LoadFromReader, so the procedure's
        /// column order must match the order of these declarations. Starting at Null lets a missing
        /// or NULL column be told apart from a real zero or empty string.
        /// </summary>
        protected System.Data.SqlTypes.SqlString _reporting = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _name = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKDayOfWeek = System.Data.SqlTypes.SqlInt32.Null;
        /// <summary>
        /// Column 3 is read with GetDateTime, so it must come back as a SQL date/time type.
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _unknown_3 = System.Data.SqlTypes.SqlDateTime.Null;
        /// <summary>
        /// Columns 4 to 18 are read with GetDouble, which does no conversion. A real, decimal or
        /// int column in any of these positions throws InvalidCastException instead of being
        /// widened.
        /// </summary>
        protected System.Data.SqlTypes.SqlDouble _avgAgents = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _makeBusyDuration = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _aCDDuration = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _shiftDuration = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgIdleTime = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgACDDuration = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgMkBByCalls = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _totalACDCount = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _callsTrans = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _callsAbd = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _abdPercert = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _ansdLess30Percent = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _servicePercent = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgTTA = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _maxTTA = System.Data.SqlTypes.SqlDouble.Null;

        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow class.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow() {
        }
              
                
        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow class.
        /// </summary>
        /// <param name="reader">The reader containing the data for this object.</param>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow(SqlDataReader reader) {
            // If the reader is null or already closed, LoadFromReader skips everything and the
            // object keeps all fields Null without an error.
            LoadFromReader(reader);
        }

        /// <summary>
        /// Loads the DAO object from an open DataReader.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader) {
            // The guard covers only null and closed readers. An open reader not yet on a row, for
            // example before the first Read, makes IsDBNull throw InvalidOperationException.
            if (reader != null && !reader.IsClosed) {
                // Each column is checked with IsDBNull before its typed getter, because GetString
                // and the other getters throw on a database NULL.
                if (!reader.IsDBNull(0)) {
                    // The CLR string is converted to SqlString explicitly. An empty string ""
                    // becomes a non-null SqlString, so it differs from the Null left for a NULL
                    // column.
                    _reporting = (SqlString)reader.GetString(0);
                }
                
                if (!reader.IsDBNull(1)) {
                    _name = (SqlString)reader.GetString(1);
                }
                
                if (!reader.IsDBNull(2)) {
                    // GetInt32 needs an int column. A smallint or tinyint here throws
                    // InvalidCastException rather than converting.
                    _fKDayOfWeek = (SqlInt32)reader.GetInt32(2);
                }
                
                if (!reader.IsDBNull(3)) {
                    _unknown_3 = (SqlDateTime)reader.GetDateTime(3);
                }
                
                if (!reader.IsDBNull(4)) {
                    _avgAgents = (SqlDouble)reader.GetDouble(4);
                }
                
                if (!reader.IsDBNull(5)) {
                    _makeBusyDuration = (SqlDouble)reader.GetDouble(5);
                }
                
                if (!reader.IsDBNull(6)) {
                    _aCDDuration = (SqlDouble)reader.GetDouble(6);
                }
                
                if (!reader.IsDBNull(7)) {
                    _shiftDuration = (SqlDouble)reader.GetDouble(7);
                }
                
                if (!reader.IsDBNull(8)) {
                    _avgIdleTime = (SqlDouble)reader.GetDouble(8);
                }
                
                if (!reader.IsDBNull(9)) {
                    _avgACDDuration = (SqlDouble)reader.GetDouble(9);
                }
                
                if (!reader.IsDBNull(10)) {
                    _avgMkBByCalls = (SqlDouble)reader.GetDouble(10);
                }
                
                if (!reader.IsDBNull(11)) {
                    // This column is stored as a double like the others, so the value keeps any
                    // fractional part the procedure returns.
                    _totalACDCount = (SqlDouble)reader.GetDouble(11);
                }
                
                if (!reader.IsDBNull(12)) {
                    _callsTrans = (SqlDouble)reader.GetDouble(12);
                }
                
                if (!reader.IsDBNull(13)) {
                    _callsAbd = (SqlDouble)reader.GetDouble(13);
                }
                
                if (!reader.IsDBNull(14)) {
                    _abdPercert = (SqlDouble)reader.GetDouble(14);
                }
                
                if (!reader.IsDBNull(15)) {
                    _ansdLess30Percent = (SqlDouble)reader.GetDouble(15);
                }
                
                if (!reader.IsDBNull(16)) {
                    _servicePercent = (SqlDouble)reader.GetDouble(16);
                }
                
                if (!reader.IsDBNull(17)) {
                    _avgTTA = (SqlDouble)reader.GetDouble(17);
                }
                
                if (!reader.IsDBNull(18)) {
                    // Column 18 is the last one read. A result set with fewer than 19 columns
                    // throws IndexOutOfRangeException at the first missing ordinal, after the
                    // earlier fields have already been filled.
                    _maxTTA = (SqlDouble)reader.GetDouble(18);
                }
                
            }
        }
        #region Public Properties

		/// <summary>Gets or sets the reporting.</summary>
        /// <value>The reporting.</value>
		public SqlString Reporting {
			get {
				// Returns the struct as stored. Callers should test IsNull before reading Value,
				// since Value on SqlString.Null throws SqlNullValueException.
				return _reporting;
			}
			set {
				// No validation is done, and assigning SqlString.Null clears the value back to the
				// state of a NULL column.
				_reporting = value;
			}
		}
			                              		
		/// <summary>Gets or sets the name.</summary>
        /// <value>The name.</value>
		public SqlString Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
			                              		
		/// <summary>
		/// Pass-through for column 2. As with the other properties, check IsNull before using
		/// Value.
		/// </summary>
		public SqlInt32 FKDayOfWeek {
			get {
				return _fKDayOfWeek;
			}
			set {
				_fKDayOfWeek = value;
			}
		}
			                              		
		/// <summary>Gets or sets the unknown_3.</summary>
        /// <value>The unknown_3.</value>
		public SqlDateTime Unknown_3 {
			// Returns column 3 as loaded, or SqlDateTime.Null when the column was NULL or the
			// reader could not be read.
			get {
				return _unknown_3;
			}
			set {
				// Any SqlDateTime is accepted, including Null, and nothing here checks it against
				// the other fields.
				_unknown_3 = value;
			}
		}
			                              		
		/// <summary>Gets or sets the avg agents.</summary>
        /// <value>The avg agents.</value>
		public SqlDouble AvgAgents {
			get {
				return _avgAgents;
			}
			set {
				_avgAgents = value;
			}
		}
			                              		
		/// <summary>Gets or sets the make busy duration.</summary>
        /// <value>The make busy duration.</value>
		public SqlDouble MakeBusyDuration {
			get {
				return _makeBusyDuration;
			}
			set {
				_makeBusyDuration = value;
			}
		}
			                              		
		/// <summary>Gets or sets the ACD duration.</summary>
        /// <value>The ACD duration.</value>
		public SqlDouble ACDDuration {
			get {
				return _aCDDuration;
			}
			set {
				_aCDDuration = value;
			}
		}
			                              		
		/// <summary>Gets or sets the shift duration.</summary>
        /// <value>The shift duration.</value>
		public SqlDouble ShiftDuration {
			get {
				return _shiftDuration;
			}
			set {
				_shiftDuration = value;
			}
		}
			                              		
		/// <summary>Gets or sets the avg idle time.</summary>
        /// <value>The avg idle time.</value>
		public SqlDouble AvgIdleTime {
			get {
				return _avgIdleTime;
			}
			set {
				_avgIdleTime = value;
			}
		}
			                              		
		/// <summary>Gets or sets the avg ACD duration.</summary>
        /// <value>The avg ACD duration.</value>
		public SqlDouble AvgACDDuration {
			get {
				return _avgACDDuration;
			}
			set {
				_avgACDDuration = value;
			}
		}
			                              		
		/// <summary>
		/// Pass-through for column 10, read with GetDouble like the other numeric columns.
		/// </summary>
		public SqlDouble AvgMkBByCalls {
			get {
				return _avgMkBByCalls;
			}
			set {
				_avgMkBByCalls = value;
			}
		}
			                              		
		/// <summary>Gets or sets the total ACD count.</summary>
        /// <value>The total ACD count.</value>
		public SqlDouble TotalACDCount {
			// The count is exposed as SqlDouble, so callers needing a whole number must convert it
			// themselves, for example with (int)TotalACDCount.Value after an IsNull check.
			get {
				return _totalACDCount;
			}
			set {
				_totalACDCount = value;
			}
		}
			                              		
		/// <summary>Gets or sets the calls trans.</summary>
        /// <value>The calls trans.</value>
		public SqlDouble CallsTrans {
			get {
				return _callsTrans;
			}
			set {
				_callsTrans = value;
			}
		}
			                              		
		/// <summary>Gets or sets the calls abd.</summary>
        /// <value>The calls abd.</value>
		public SqlDouble CallsAbd {
			get {
				return _callsAbd;
			}
			set {
				_callsAbd = value;
			}
		}
			                              		
		/// <summary>
		/// Pass-through for column 14. Nothing in this class recomputes it from CallsAbd or
		/// TotalACDCount, so it holds exactly what the procedure returned.
		/// </summary>
		public SqlDouble AbdPercert {
			get {
				return _abdPercert;
			}
			set {
				_abdPercert = value;
			}
		}
			                              		
		/// <summary>
		/// Pass-through for column 15, stored without any scaling or range check.
		/// </summary>
		public SqlDouble AnsdLess30Percent {
			get {
				return _ansdLess30Percent;
			}
			set {
				_ansdLess30Percent = value;
			}
		}
			                              		
		/// <summary>
		/// Pass-through for column 16. Values set here are not checked against any range.
		/// </summary>
		public SqlDouble ServicePercent {
			get {
				return _servicePercent;
			}
			set {
				_servicePercent = value;
			}
		}
			                              		
		/// <summary>
		/// Pass-through for column 17, read from the reader only when that column is not NULL.
		/// </summary>
		public SqlDouble AvgTTA {
			get {
				return _avgTTA;
			}
			set {
				_avgTTA = value;
			}
		}
			                              		
		/// <summary>Gets or sets the max TTA.</summary>
        /// <value>The max TTA.</value>
		public SqlDouble MaxTTA {
			// Returns column 18, the last ordinal read by LoadFromReader, or SqlDouble.Null when
			// it was NULL.
			get {
				return _maxTTA;
			}
			set {
				// Setting this does not affect AvgTTA or any other field, since every property
				// here stores its own value independently.
				_maxTTA = value;
			}
		}	                    
        #endregion
	}
}
