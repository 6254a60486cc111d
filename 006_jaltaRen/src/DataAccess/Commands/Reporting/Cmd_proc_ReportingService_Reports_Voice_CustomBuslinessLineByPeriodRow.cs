/*
 * Holds one row of a voice reporting result set as nullable SQL-typed values, filled by column
 * position from a SqlDataReader. Every field starts as its type's Null. The reader constructor
 * overwrites only the columns that are not DBNull, so a database NULL stays Null instead of
 * becoming zero. The caller must already have moved the reader onto a row, because the class never
 * calls Read itself. The properties pass each field through unchanged for get and set.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Text;
using jaltaRen.DataAccess.Commands;



namespace jaltaRen.DataAccess.Commands.Reporting {

	[Serializable()]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRow {

		/// <summary>
		/// Starting each field at Null lets callers tell a missing value from a real zero by
		/// checking IsNull, both for NULL columns and for rows built with the parameterless
		/// constructor.
		/// </summary>
		protected SqlString _starttime = SqlString.Null;
		protected SqlSingle _serviceLevel = SqlSingle.Null;
		protected SqlDouble _avgTTAns = SqlDouble.Null;
		protected SqlInt32 _totalCalls = SqlInt32.Null;
		protected SqlInt32 _blockedCalls = SqlInt32.Null;
		protected SqlInt32 _blockedCalls2 = SqlInt32.Null;
		protected SqlInt32 _answered = SqlInt32.Null;
		protected SqlInt32 _allAbandoned = SqlInt32.Null;
		protected SqlInt32 _overFlowMax = SqlInt32.Null;
		protected SqlInt32 _overFlowDND = SqlInt32.Null;
		protected SqlSingle _ansPerc = SqlSingle.Null;
		protected SqlSingle _abdPerc = SqlSingle.Null;
		protected SqlDouble _avgTTAbd = SqlDouble.Null;
		protected SqlDouble _avgTalk = SqlDouble.Null;
		protected SqlDouble _avgMKBusy = SqlDouble.Null;
		protected SqlDouble _avgCallTime = SqlDouble.Null;
		protected SqlInt32 _avgAgents = SqlInt32.Null;
		protected SqlSingle _occupancyPer = SqlSingle.Null;
		protected SqlDouble _totalActualHrs = SqlDouble.Null;
		protected SqlDouble _occupancy = SqlDouble.Null;

		/// <summary>
		/// Leaves every value Null, for building a row by hand through the property setters.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRow() {
		}

		/// <summary>
		/// Copies the reader's current row at once, so the object does not change when the reader
		/// moves to the next row later.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRow(SqlDataReader reader) {
			LoadFromReader(reader);
		}

		/// <summary>
		/// Columns are mapped strictly by ordinal, 0 through 19, so the result set must return them
		/// in exactly this order. If the reader is null or closed, nothing is read and every field
		/// stays Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {
			if (reader != null && !reader.IsClosed) {
				if (!reader.IsDBNull(0)) {
					// GetString needs a character column, and the string converts implicitly to
					// SqlString.
					this._starttime = (SqlString)reader.GetString(0);
				}
				if (!reader.IsDBNull(1)) {
					// GetSqlSingle needs a SQL real column. Ordinals 1, 10, 11 and 17 are read
					// this way, while the float-like ordinals 2, 12–15, 18 and 19 use GetDouble,
					// which needs a SQL float.
					this._serviceLevel = reader.GetSqlSingle(1);
				}
				if (!reader.IsDBNull(2)) {
					this._avgTTAns = (SqlDouble)reader.GetDouble(2);
				}
				if (!reader.IsDBNull(3)) {
					// GetInt32 does not widen or narrow, so a bigint or smallint column here
					// throws InvalidCastException instead of converting.
					this._totalCalls = (SqlInt32)reader.GetInt32(3);
				}
				if (!reader.IsDBNull(4)) {
					this._blockedCalls = (SqlInt32)reader.GetInt32(4);
				}
				if (!reader.IsDBNull(5)) {
					this._blockedCalls2 = (SqlInt32)reader.GetInt32(5);
				}
				if (!reader.IsDBNull(6)) {
					this._answered = (SqlInt32)reader.GetInt32(6);
				}
				if (!reader.IsDBNull(7)) {
					this._allAbandoned = (SqlInt32)reader.GetInt32(7);
				}
				if (!reader.IsDBNull(8)) {
					this._overFlowMax = (SqlInt32)reader.GetInt32(8);
				}
				if (!reader.IsDBNull(9)) {
					this._overFlowDND = (SqlInt32)reader.GetInt32(9);
				}
				if (!reader.IsDBNull(10)) {
					this._ansPerc = reader.GetSqlSingle(10);
				}
				if (!reader.IsDBNull(11)) {
					this._abdPerc = reader.GetSqlSingle(11);
				}
				if (!reader.IsDBNull(12)) {
					this._avgTTAbd = (SqlDouble)reader.GetDouble(12);
				}
				if (!reader.IsDBNull(13)) {
					this._avgTalk = (SqlDouble)reader.GetDouble(13);
				}
				if (!reader.IsDBNull(14)) {
					this._avgMKBusy = (SqlDouble)reader.GetDouble(14);
				}
				if (!reader.IsDBNull(15)) {
					this._avgCallTime = (SqlDouble)reader.GetDouble(15);
				}
				if (!reader.IsDBNull(16)) {
					this._avgAgents = (SqlInt32)reader.GetInt32(16);
				}
				if (!reader.IsDBNull(17)) {
					this._occupancyPer = reader.GetSqlSingle(17);
				}
				if (!reader.IsDBNull(18)) {
					this._totalActualHrs = (SqlDouble)reader.GetDouble(18);
				}
				if (!reader.IsDBNull(19)) {
					this._occupancy = (SqlDouble)reader.GetDouble(19);
				}
			}
		}

		/// <summary>
		/// Keeps the start time as the raw string from column 0, without parsing it into a date.
		/// </summary>
		public SqlString starttime { get { return _starttime; } set { _starttime = value; } }
		public SqlSingle ServiceLevel { get { return _serviceLevel; } set { _serviceLevel = value; } }
		public SqlDouble AvgTTAns { get { return _avgTTAns; } set { _avgTTAns = value; } }
		public SqlInt32 TotalCalls { get { return _totalCalls; } set { _totalCalls = value; } }
		public SqlInt32 BlockedCalls { get { return _blockedCalls; } set { _blockedCalls = value; } }
		public SqlInt32 BlockedCalls2 { get { return _blockedCalls2; } set { _blockedCalls2 = value; } }
		public SqlInt32 Answered { get { return _answered; } set { _answered = value; } }
		public SqlInt32 AllAbandoned { get { return _allAbandoned; } set { _allAbandoned = value; } }
		public SqlInt32 OverFlowMax { get { return _overFlowMax; } set { _overFlowMax = value; } }
		public SqlInt32 OverFlowDND { get { return _overFlowDND; } set { _overFlowDND = value; } }
		public SqlSingle AnsPerc { get { return _ansPerc; } set { _ansPerc = value; } }
		public SqlSingle AbdPerc { get { return _abdPerc; } set { _abdPerc = value; } }
		public SqlDouble AvgTTAbd { get { return _avgTTAbd; } set { _avgTTAbd = value; } }
		public SqlDouble AvgTalk { get { return _avgTalk; } set { _avgTalk = value; } }
		public SqlDouble AvgMKBusy { get { return _avgMKBusy; } set { _avgMKBusy = value; } }
		public SqlDouble AvgCallTime { get { return _avgCallTime; } set { _avgCallTime = value; } }
		/// <summary>
		/// AvgAgents is read as an int, unlike the other averages, which are doubles.
		/// </summary>
		public SqlInt32 AvgAgents { get { return _avgAgents; } set { _avgAgents = value; } }
		public SqlSingle OccupancyPer { get { return _occupancyPer; } set { _occupancyPer = value; } }
		public SqlDouble TotalActualHrs { get { return _totalActualHrs; } set { _totalActualHrs = value; } }
		public SqlDouble Occupancy { get { return _occupancy; } set { _occupancy = value; } }
	}
}
