/*
 * Holds one row of a reporting stored procedure's result: a start-time string followed by five
 * integer measures for each day from Monday to Sunday, 36 columns in all. A row is built either
 * empty or from a SqlDataReader, which copies the columns by position into protected fields. Every
 * field starts as SQL null and stays null when its column is DBNull, so callers must test IsNull
 * before taking Value. The properties read and write those fields with no checks, so a row can
 * also be filled or changed by hand after loading.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Text;

	/// <summary>
	/// Serializable marks the type for the runtime's serializers, which act on the protected fields
	/// because the properties have no logic of their own.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRow
	{
		/// <summary>
		/// Filled from column 0 with GetString, so the procedure must return a character type
		/// there; any other SQL type makes the load throw InvalidCastException.
		/// </summary>
		protected 
		SqlString _starttime = SqlString.Null;

		/// <summary>
		/// Each day takes five consecutive columns in the same order, so day d (Monday = 0) starts
		/// at column 1 + 5d; Monday uses 1 to 5.
		/// </summary>
		protected 
		SqlInt32 _monday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _monday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _monday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _monday_CustomAgentsRequired = SqlInt32.Null;

		/// <summary>
		/// Read with GetInt32 like every day measure, so the column must be a SQL int; a bigint or
		/// decimal result throws instead of converting.
		/// </summary>
		protected 
		SqlInt32 _monday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Tuesday block, columns 6 to 10 (1 + 5 × 1).
		/// </summary>
		protected 
		SqlInt32 _tuesday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _tuesday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _tuesday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _tuesday_CustomAgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _tuesday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Wednesday block, columns 11 to 15 (1 + 5 × 2).
		/// </summary>
		protected 
		SqlInt32 _wednesday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _wednesday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _wednesday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _wednesday_CustomAgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _wednesday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Thursday block, columns 16 to 20.
		/// </summary>
		protected 
		SqlInt32 _thursday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _thursday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _thursday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _thursday_CustomAgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _thursday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Friday block, columns 21 to 25.
		/// </summary>
		protected 
		SqlInt32 _friday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _friday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _friday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _friday_CustomAgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _friday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Saturday block, columns 26 to 30.
		/// </summary>
		protected 
		SqlInt32 _saturday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _saturday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _saturday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _saturday_CustomAgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _saturday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Sunday block, columns 31 to 35; column 35 is the last one read, so a result set with
		/// fewer than 36 columns throws when the load reaches a missing ordinal.
		/// </summary>
		protected 
		SqlInt32 _sunday_CallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _sunday_AgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _sunday_CustomCallsOffered = SqlInt32.Null;

		protected 
		SqlInt32 _sunday_CustomAgentsRequired = SqlInt32.Null;

		protected 
		SqlInt32 _sunday_TotalTalkTime = SqlInt32.Null;

		/// <summary>
		/// Leaves all 36 fields as SQL null, for callers that fill the row through the setters.
		/// </summary>
		public 
		Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRow() {}

		/// <summary>
		/// Copies only the reader's current row and neither advances nor closes it, so the caller
		/// must call Read first and create one object for each row while looping.
		/// </summary>
		public 
		Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRow(SqlDataReader reader) {  LoadFromReader(reader); }

		/// <summary>
		/// A null or closed reader returns silently and leaves every field null, with no exception.
		/// Columns are matched by ordinal, not name, so adding, removing or reordering columns in
		/// the procedure's result shifts values into the wrong properties or throws a cast error. A
		/// DBNull column is skipped, not reset, so if a subclass calls this twice on one object, a
		/// null column keeps the value from the earlier row.
		/// </summary>
		protected 
		void LoadFromReader(SqlDataReader reader) { if( reader != null && !reader.IsClosed ) { if (!reader.IsDBNull(0)) _starttime = reader.GetString(0); if (!reader.IsDBNull(1)) _monday_CallsOffered = reader.GetInt32(1); if (!reader.IsDBNull(2)) _monday_AgentsRequired = reader.GetInt32(2); if (!reader.IsDBNull(3)) _monday_CustomCallsOffered = reader.GetInt32(3); if (!reader.IsDBNull(4)) _monday_CustomAgentsRequired = reader.GetInt32(4); if (!reader.IsDBNull(5)) _monday_TotalTalkTime = reader.GetInt32(5); if (!reader.IsDBNull(6)) _tuesday_CallsOffered = reader.GetInt32(6); if (!reader.IsDBNull(7)) _tuesday_AgentsRequired = reader.GetInt32(7); if (!reader.IsDBNull(8)) _tuesday_CustomCallsOffered = reader.GetInt32(8); if (!reader.IsDBNull(9)) _tuesday_CustomAgentsRequired = reader.GetInt32(9); if (!reader.IsDBNull(10)) _tuesday_TotalTalkTime = reader.GetInt32(10); if (!reader.IsDBNull(11)) _wednesday_CallsOffered = reader.GetInt32(11); if (!reader.IsDBNull(12)) _wednesday_AgentsRequired = reader.GetInt32(12); if (!reader.IsDBNull(13)) _wednesday_CustomCallsOffered = reader.GetInt32(13); if (!reader.IsDBNull(14)) _wednesday_CustomAgentsRequired = reader.GetInt32(14); if (!reader.IsDBNull(15)) _wednesday_TotalTalkTime = reader.GetInt32(15); if (!reader.IsDBNull(16)) _thursday_CallsOffered = reader.GetInt32(16); if (!reader.IsDBNull(17)) _thursday_AgentsRequired = reader.GetInt32(17); if (!reader.IsDBNull(18)) _thursday_CustomCallsOffered = reader.GetInt32(18); if (!reader.IsDBNull(19)) _thursday_CustomAgentsRequired = reader.GetInt32(19); if (!reader.IsDBNull(20)) _thursday_TotalTalkTime = reader.GetInt32(20); if (!reader.IsDBNull(21)) _friday_CallsOffered = reader.GetInt32(21); if (!reader.IsDBNull(22)) _friday_AgentsRequired = reader.GetInt32(22); if (!reader.IsDBNull(23)) _friday_CustomCallsOffered = reader.GetInt32(23); if (!reader.IsDBNull(24)) _friday_CustomAgentsRequired = reader.GetInt32(24); if (!reader.IsDBNull(25)) _friday_TotalTalkTime = reader.GetInt32(25); if (!reader.IsDBNull(26)) _saturday_CallsOffered = reader.GetInt32(26); if (!reader.IsDBNull(27)) _saturday_AgentsRequired = reader.GetInt32(27); if (!reader.IsDBNull(28)) _saturday_CustomCallsOffered = reader.GetInt32(28); if (!reader.IsDBNull(29)) _saturday_CustomAgentsRequired = reader.GetInt32(29); if (!reader.IsDBNull(30)) _saturday_TotalTalkTime = reader.GetInt32(30); if (!reader.IsDBNull(31)) _sunday_CallsOffered = reader.GetInt32(31); if (!reader.IsDBNull(32)) _sunday_AgentsRequired = reader.GetInt32(32); if (!reader.IsDBNull(33)) _sunday_CustomCallsOffered = reader.GetInt32(33); if (!reader.IsDBNull(34)) _sunday_CustomAgentsRequired = reader.GetInt32(34); if (!reader.IsDBNull(35)) _sunday_TotalTalkTime = reader.GetInt32(35); 
		}
		}


		/// <summary>
		/// The lowercase name differs from the other properties; renaming it changes the public
		/// member that callers bind to.
		/// </summary>
		public 
		SqlString starttime {
			// Returns SqlString.Null when column 0 was DBNull, and reading Value then throws
			// SqlNullValueException.
			get { return _starttime; }
			set { _starttime = value; }
		}

		/// <summary>
		/// Setting SqlInt32.Null clears the value; nothing keeps the Custom, Agents or TalkTime
		/// figures consistent with this one.
		/// </summary>
		public 
		SqlInt32 Monday_CallsOffered {
			get { return _monday_CallsOffered; }
			set { _monday_CallsOffered = value; }
		}

		public 
		SqlInt32 Monday_AgentsRequired {
			get { return _monday_AgentsRequired; }
			set { _monday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Monday_CustomCallsOffered {
			get { return _monday_CustomCallsOffered; }
			set { _monday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Monday_CustomAgentsRequired {
			get { return _monday_CustomAgentsRequired; }
			set { _monday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Like every day measure, comes back as SqlInt32.Null when its column was DBNull, so sums
		/// across days need a null check or the result becomes null.
		/// </summary>
		public 
		SqlInt32 Monday_TotalTalkTime {
			get { return _monday_TotalTalkTime; }
			set { _monday_TotalTalkTime = value; }
		}

		public 
		SqlInt32 Tuesday_CallsOffered {
			get { return _tuesday_CallsOffered; }
			set { _tuesday_CallsOffered = value; }
		}

		public 
		SqlInt32 Tuesday_AgentsRequired {
			get { return _tuesday_AgentsRequired; }
			set { _tuesday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Tuesday_CustomCallsOffered {
			get { return _tuesday_CustomCallsOffered; }
			set { _tuesday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Tuesday_CustomAgentsRequired {
			get { return _tuesday_CustomAgentsRequired; }
			set { _tuesday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Tuesday value from column 10, the last of that block.
		/// </summary>
		public 
		SqlInt32 Tuesday_TotalTalkTime {
			get { return _tuesday_TotalTalkTime; }
			set { _tuesday_TotalTalkTime = value; }
		}

		public 
		SqlInt32 Wednesday_CallsOffered {
			get { return _wednesday_CallsOffered; }
			set { _wednesday_CallsOffered = value; }
		}

		public 
		SqlInt32 Wednesday_AgentsRequired {
			get { return _wednesday_AgentsRequired; }
			set { _wednesday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Wednesday_CustomCallsOffered {
			get { return _wednesday_CustomCallsOffered; }
			set { _wednesday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Wednesday_CustomAgentsRequired {
			get { return _wednesday_CustomAgentsRequired; }
			set { _wednesday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Wednesday value from column 15.
		/// </summary>
		public 
		SqlInt32 Wednesday_TotalTalkTime {
			get { return _wednesday_TotalTalkTime; }
			set { _wednesday_TotalTalkTime = value; }
		}

		public 
		SqlInt32 Thursday_CallsOffered {
			get { return _thursday_CallsOffered; }
			set { _thursday_CallsOffered = value; }
		}

		public 
		SqlInt32 Thursday_AgentsRequired {
			get { return _thursday_AgentsRequired; }
			set { _thursday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Thursday_CustomCallsOffered {
			get { return _thursday_CustomCallsOffered; }
			set { _thursday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Thursday_CustomAgentsRequired {
			get { return _thursday_CustomAgentsRequired; }
			set { _thursday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Thursday value from column 20.
		/// </summary>
		public 
		SqlInt32 Thursday_TotalTalkTime {
			get { return _thursday_TotalTalkTime; }
			set { _thursday_TotalTalkTime = value; }
		}

		public 
		SqlInt32 Friday_CallsOffered {
			get { return _friday_CallsOffered; }
			set { _friday_CallsOffered = value; }
		}

		public 
		SqlInt32 Friday_AgentsRequired {
			get { return _friday_AgentsRequired; }
			set { _friday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Friday_CustomCallsOffered {
			get { return _friday_CustomCallsOffered; }
			set { _friday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Friday_CustomAgentsRequired {
			get { return _friday_CustomAgentsRequired; }
			set { _friday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Friday value from column 25.
		/// </summary>
		public 
		SqlInt32 Friday_TotalTalkTime {
			get { return _friday_TotalTalkTime; }
			set { _friday_TotalTalkTime = value; }
		}

		public 
		SqlInt32 Saturday_CallsOffered {
			get { return _saturday_CallsOffered; }
			set { _saturday_CallsOffered = value; }
		}

		public 
		SqlInt32 Saturday_AgentsRequired {
			get { return _saturday_AgentsRequired; }
			set { _saturday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Saturday_CustomCallsOffered {
			get { return _saturday_CustomCallsOffered; }
			set { _saturday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Saturday_CustomAgentsRequired {
			get { return _saturday_CustomAgentsRequired; }
			set { _saturday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Saturday value from column 30.
		/// </summary>
		public 
		SqlInt32 Saturday_TotalTalkTime {
			get { return _saturday_TotalTalkTime; }
			set { _saturday_TotalTalkTime = value; }
		}

		public 
		SqlInt32 Sunday_CallsOffered {
			get { return _sunday_CallsOffered; }
			set { _sunday_CallsOffered = value; }
		}

		public 
		SqlInt32 Sunday_AgentsRequired {
			get { return _sunday_AgentsRequired; }
			set { _sunday_AgentsRequired = value; }
		}

		public 
		SqlInt32 Sunday_CustomCallsOffered {
			get { return _sunday_CustomCallsOffered; }
			set { _sunday_CustomCallsOffered = value; }
		}

		public 
		SqlInt32 Sunday_CustomAgentsRequired {
			get { return _sunday_CustomAgentsRequired; }
			set { _sunday_CustomAgentsRequired = value; }
		}

		/// <summary>
		/// Sunday value from column 35, the final column of the row.
		/// </summary>
		public 
		SqlInt32 Sunday_TotalTalkTime {
			get { return _sunday_TotalTalkTime; }
			set { _sunday_TotalTalkTime = value; }
		}
	}
}
