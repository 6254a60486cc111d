/*
 * Holds one record of the voice business-line-by-queue report as nullable SQL-typed fields, filled
 * from a SqlDataReader positioned on that record. LoadFromReader maps the 22 result columns to
 * fields strictly by position, and each property returns or replaces its field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Reporting {
	/// <summary>
	/// Every field starts as Null, so a NULL column, or a row built with the parameterless
	/// constructor, reports IsNull instead of 0.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow {
		protected SqlString _queue = SqlString.Null;
		protected SqlString _fullName = SqlString.Null;
		protected SqlInt32 _offered = SqlInt32.Null;
		protected SqlInt32 _answered = SqlInt32.Null;
		protected SqlInt32 _answeredExtened = SqlInt32.Null;
		protected SqlInt32 _allAbandoned = SqlInt32.Null;
		protected SqlInt32 _interflowed = SqlInt32.Null;
		protected SqlInt32 _requeued = SqlInt32.Null;
		protected SqlDouble _occupancy = SqlDouble.Null;
		protected SqlDouble _avgCallTime = SqlDouble.Null;
		protected SqlInt32 _avgTTAns = SqlInt32.Null;
		protected SqlInt32 _avgTTAbd = SqlInt32.Null;
		protected SqlInt32 _avgTTInt = SqlInt32.Null;
		protected SqlDouble _totalTalk = SqlDouble.Null;
		protected SqlInt32 _avgTalk = SqlInt32.Null;
		protected SqlSingle _serviceLevel = SqlSingle.Null;
		protected SqlSingle _aBDPercentage = SqlSingle.Null;
		protected SqlDouble _totalTTANS = SqlDouble.Null;
		protected SqlDouble _totalTTABD = SqlDouble.Null;
		protected SqlDouble _totalTTINT = SqlDouble.Null;
		protected SqlDouble _serviceCount = SqlDouble.Null;
		protected SqlDouble _occupancy2 = SqlDouble.Null;

		public Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow() {}
		/// <summary>
		/// Expects a reader that has already been advanced with Read; only the current record is
		/// copied.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow(SqlDataReader reader) {
			LoadFromReader(reader);
		}
		/// <summary>
		/// Ordinals 0 to 21 must follow the procedure's column order. A column type that doesn't
		/// match its getter throws InvalidCastException, and a null or closed reader leaves every
		/// field Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {
			if (reader != null && !reader.IsClosed) {
				if (!reader.IsDBNull(0)) _queue = reader.GetString(0);
				if (!reader.IsDBNull(1)) _fullName = reader.GetString(1);
				// Columns 2 to 7, 10 to 12 and 14 must be SQL int, since GetInt32 does no
				// conversion from bigint, decimal or float.
				if (!reader.IsDBNull(2)) _offered = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) _answered = reader.GetInt32(3);
				if (!reader.IsDBNull(4)) _answeredExtened = reader.GetInt32(4);
				if (!reader.IsDBNull(5)) _allAbandoned = reader.GetInt32(5);
				if (!reader.IsDBNull(6)) _interflowed = reader.GetInt32(6);
				if (!reader.IsDBNull(7)) _requeued = reader.GetInt32(7);
				// GetDouble requires a SQL float column, and the double converts implicitly to
				// SqlDouble. The same holds for columns 9, 13 and 17 to 21.
				if (!reader.IsDBNull(8)) _occupancy = reader.GetDouble(8);
				if (!reader.IsDBNull(9)) _avgCallTime = reader.GetDouble(9);
				if (!reader.IsDBNull(10)) _avgTTAns = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) _avgTTAbd = reader.GetInt32(11);
				if (!reader.IsDBNull(12)) _avgTTInt = reader.GetInt32(12);
				if (!reader.IsDBNull(13)) _totalTalk = reader.GetDouble(13);
				if (!reader.IsDBNull(14)) _avgTalk = reader.GetInt32(14);
				// Columns 15 and 16 use GetSqlSingle, which returns a SqlSingle directly and
				// requires a SQL real column; a float column at these positions throws
				// InvalidCastException.
				if (!reader.IsDBNull(15)) _serviceLevel = reader.GetSqlSingle(15);
				if (!reader.IsDBNull(16)) _aBDPercentage = reader.GetSqlSingle(16);
				if (!reader.IsDBNull(17)) _totalTTANS = reader.GetDouble(17);
				if (!reader.IsDBNull(18)) _totalTTABD = reader.GetDouble(18);
				if (!reader.IsDBNull(19)) _totalTTINT = reader.GetDouble(19);
				if (!reader.IsDBNull(20)) _serviceCount = reader.GetDouble(20);
				if (!reader.IsDBNull(21)) _occupancy2 = reader.GetDouble(21);
			}
		}

		public SqlString Queue {
			get {
				return _queue;
			}
			set {
				_queue = value;
			}
		}
		public SqlString FullName {
			get {
				return _fullName;
			}
			set {
				_fullName = value;
			}
		}
		public SqlInt32 Offered {
			get {
				return _offered;
			}
			set {
				_offered = value;
			}
		}
		public SqlInt32 Answered {
			get {
				return _answered;
			}
			set {
				_answered = value;
			}
		}
		public SqlInt32 AnsweredExtened {
			get {
				return _answeredExtened;
			}
			set {
				_answeredExtened = value;
			}
		}
		public SqlInt32 AllAbandoned {
			get {
				return _allAbandoned;
			}
			set {
				_allAbandoned = value;
			}
		}
		public SqlInt32 Interflowed {
			get {
				return _interflowed;
			}
			set {
				_interflowed = value;
			}
		}
		public SqlInt32 Requeued {
			get {
				return _requeued;
			}
			set {
				_requeued = value;
			}
		}
		public SqlDouble Occupancy {
			get {
				return _occupancy;
			}
			set {
				_occupancy = value;
			}
		}
		public SqlDouble AvgCallTime {
			get {
				return _avgCallTime;
			}
			set {
				_avgCallTime = value;
			}
		}
		public SqlInt32 AvgTTAns {
			get {
				return _avgTTAns;
			}
			set {
				_avgTTAns = value;
			}
		}
		public SqlInt32 AvgTTAbd {
			get {
				return _avgTTAbd;
			}
			set {
				_avgTTAbd = value;
			}
		}
		public SqlInt32 AvgTTInt {
			get {
				return _avgTTInt;
			}
			set {
				_avgTTInt = value;
			}
		}
		public SqlDouble TotalTalk {
			get {
				return _totalTalk;
			}
			set {
				_totalTalk = value;
			}
		}
		public SqlInt32 AvgTalk {
			get {
				return _avgTalk;
			}
			set {
				_avgTalk = value;
			}
		}
		public SqlSingle ServiceLevel {
			get {
				return _serviceLevel;
			}
			set {
				_serviceLevel = value;
			}
		}
		public SqlSingle ABDPercentage {
			get {
				return _aBDPercentage;
			}
			set {
				_aBDPercentage = value;
			}
		}
		public SqlDouble TotalTTANS {
			get {
				return _totalTTANS;
			}
			set {
				_totalTTANS = value;
			}
		}
		public SqlDouble TotalTTABD {
			get {
				return _totalTTABD;
			}
			set {
				_totalTTABD = value;
			}
		}
		public SqlDouble TotalTTINT {
			get {
				return _totalTTINT;
			}
			set {
				_totalTTINT = value;
			}
		}
		public SqlDouble ServiceCount {
			get {
				return _serviceCount;
			}
			set {
				_serviceCount = value;
			}
		}
		/// <summary>
		/// Filled from column 21, separately from Occupancy, which comes from column 8.
		/// </summary>
		public SqlDouble Occupancy2 {
			get {
				return _occupancy2;
			}
			set {
				_occupancy2 = value;
			}
		}
	}
}
