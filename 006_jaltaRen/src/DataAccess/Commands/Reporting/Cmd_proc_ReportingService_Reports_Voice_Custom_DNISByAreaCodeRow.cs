/*
 * Holds one row of a report result: two nullable strings and fifteen nullable doubles. A row is
 * either read from a SqlDataReader already positioned on a row, or built empty and filled through
 * the properties. Columns are read by position (0 to 16), so the query's column order must match
 * the order of the fields here.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System;

	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRow {
		/// <summary>
		/// Every field starts as its SqlType's Null, so a column that was DB null, or a row that
		/// was never loaded, reads back as Null rather than an empty string or 0.
		/// </summary>
		protected SqlString _aNI = SqlString.Null;
		protected SqlString _name = SqlString.Null;
		protected SqlDouble _offered = SqlDouble.Null;
		protected SqlDouble _aCD = SqlDouble.Null;
		protected SqlDouble _longAbd = SqlDouble.Null;
		protected SqlDouble _iflow = SqlDouble.Null;
		protected SqlDouble _nonACD = SqlDouble.Null;
		protected SqlDouble _nonACDAbd = SqlDouble.Null;
		protected SqlDouble _aCDTalk = SqlDouble.Null;
		protected SqlDouble _avgACDTalk = SqlDouble.Null;
		protected SqlDouble _avgACDTTA = SqlDouble.Null;
		protected SqlDouble _avgACDTTAb = SqlDouble.Null;
		protected SqlDouble _avgACDTTIf = SqlDouble.Null;
		protected SqlDouble _nonACDTalk = SqlDouble.Null;
		protected SqlDouble _avgNonACDTalk = SqlDouble.Null;
		protected SqlDouble _avgNonACDTTA = SqlDouble.Null;
		protected SqlDouble _avgNonACDTTAb = SqlDouble.Null;



		/// <summary>
		/// Leaves every value Null, for callers that fill the row through the setters.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRow() {
		}



		/// <summary>
		/// The caller must already have called Read() on the reader and still owns it; this
		/// constructor neither advances nor closes it.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRow(SqlDataReader reader) {
			LoadFromReader(reader);
		}




		/// <summary>
		/// A null or closed reader is skipped silently and every value stays Null. GetString and
		/// GetDouble do no type conversion, so a column whose SQL type is not a string or a float
		/// throws InvalidCastException here.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {
			if (reader != null && !reader.IsClosed) {
				// IsDBNull is tested first because the typed getters throw on a DB null instead of
				// returning a default value.
				if (!reader.IsDBNull(0)) {
					// The plain string is converted implicitly to a non-null SqlString.
					_aNI = reader.GetString(0);
				}
				if (!reader.IsDBNull(1)) {
					_name = reader.GetString(1);
				}
				if (!reader.IsDBNull(2)) {
					// A value of 0 read from the database is stored as 0, not Null, so Null and 0
					// remain distinguishable.
					_offered = reader.GetDouble(2);
				}
				if (!reader.IsDBNull(3)) {
					_aCD = reader.GetDouble(3);
				}
				if (!reader.IsDBNull(4)) {
					_longAbd = reader.GetDouble(4);
				}
				if (!reader.IsDBNull(5)) {
					_iflow = reader.GetDouble(5);
				}
				if (!reader.IsDBNull(6)) {
					_nonACD = reader.GetDouble(6);
				}
				if (!reader.IsDBNull(7)) {
					_nonACDAbd = reader.GetDouble(7);
				}
				if (!reader.IsDBNull(8)) {
					_aCDTalk = reader.GetDouble(8);
				}
				if (!reader.IsDBNull(9)) {
					_avgACDTalk = reader.GetDouble(9);
				}
				if (!reader.IsDBNull(10)) {
					_avgACDTTA = reader.GetDouble(10);
				}
				if (!reader.IsDBNull(11)) {
					_avgACDTTAb = reader.GetDouble(11);
				}
				if (!reader.IsDBNull(12)) {
					_avgACDTTIf = reader.GetDouble(12);
				}
				if (!reader.IsDBNull(13)) {
					_nonACDTalk = reader.GetDouble(13);
				}
				if (!reader.IsDBNull(14)) {
					_avgNonACDTalk = reader.GetDouble(14);
				}
				if (!reader.IsDBNull(15)) {
					_avgNonACDTTA = reader.GetDouble(15);
				}
				if (!reader.IsDBNull(16)) {
					_avgNonACDTTAb = reader.GetDouble(16);
				}
			}
		}




		/// <summary>
		/// The setters store the value as given, with no checks; assigning SqlString.Null marks the
		/// value as absent.
		/// </summary>
		public SqlString ANI {
			get {
				return _aNI;
			}
			set {
				_aNI = value;
			}
		}



		public SqlString Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}



		public SqlDouble Offered {
			get {
				return _offered;
			}
			set {
				_offered = value;
			}
		}



		public SqlDouble ACD {
			get {
				return _aCD;
			}
			set {
				_aCD = value;
			}
		}



		public SqlDouble LongAbd {
			get {
				return _longAbd;
			}
			set {
				_longAbd = value;
			}
		}



		public SqlDouble Iflow {
			get {
				return _iflow;
			}
			set {
				_iflow = value;
			}
		}



		public SqlDouble NonACD {
			get {
				return _nonACD;
			}
			set {
				_nonACD = value;
			}
		}



		public SqlDouble NonACDAbd {
			get {
				return _nonACDAbd;
			}
			set {
				_nonACDAbd = value;
			}
		}



		public SqlDouble ACDTalk {
			get {
				return _aCDTalk;
			}
			set {
				_aCDTalk = value;
			}
		}



		public SqlDouble AvgACDTalk {
			get {
				return _avgACDTalk;
			}
			set {
				_avgACDTalk = value;
			}
		}



		public SqlDouble AvgACDTTA {
			get {
				return _avgACDTTA;
			}
			set {
				_avgACDTTA = value;
			}
		}



		public SqlDouble AvgACDTTAb {
			get {
				return _avgACDTTAb;
			}
			set {
				_avgACDTTAb = value;
			}
		}



		public SqlDouble AvgACDTTIf {
			get {
				return _avgACDTTIf;
			}
			set {
				_avgACDTTIf = value;
			}
		}



		public SqlDouble NonACDTalk {
			get {
				return _nonACDTalk;
			}
			set {
				_nonACDTalk = value;
			}
		}



		public SqlDouble AvgNonACDTalk {
			get {
				return _avgNonACDTalk;
			}
			set {
				_avgNonACDTalk = value;
			}
		}



		public SqlDouble AvgNonACDTTA {
			get {
				return _avgNonACDTTA;
			}
			set {
				_avgNonACDTTA = value;
			}
		}



		/// <summary>
		/// Maps column 16, the last column that LoadFromReader reads.
		/// </summary>
		public SqlDouble AvgNonACDTTAb {
			get {
				return _avgNonACDTTAb;
			}
			set {
				_avgNonACDTTAb = value;
			}
		}
	}
}
