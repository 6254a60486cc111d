/*
 * Copies one row of a SqlDataReader result into nullable SQL-typed fields, which public properties
 * then expose for reading or overwriting. The caller positions the reader on a row, and the reader
 * constructor reads every column of that row by ordinal. Any column that is NULL, or every column
 * if the reader is null or closed, keeps the field's Null default.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRow
	{
		// constructors
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRow(){}
		/// <summary>
		/// Reads whatever row the reader is on now and does not call Read, so the caller must
		/// advance the reader first and again for each further row.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRow(SqlDataReader reader){ LoadFromReader(reader); }
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped without an exception, which leaves every property
			// IsNull.
			if((reader != null) && (!reader.IsClosed))
			{
				// Columns are read by position, so the result set must return them in exactly this
				// order from 0 to 11. The typed getters do not convert values, and a column at
				// that ordinal of another SQL type throws InvalidCastException.
				if(!reader.IsDBNull(0)) _empReporting = reader.GetString(0);
				if(!reader.IsDBNull(1)) _extnName = reader.GetString(1);
				if(!reader.IsDBNull(2)) _aCD = reader.GetInt32(2);
				if(!reader.IsDBNull(3)) _nonACD = reader.GetInt32(3);
				if(!reader.IsDBNull(4)) _aCDTotalTTA = reader.GetDouble(4);
				if(!reader.IsDBNull(5)) _aCDAvgAns = reader.GetDouble(5);
				if(!reader.IsDBNull(6)) _aCDTotalTalk = reader.GetDouble(6);
				if(!reader.IsDBNull(7)) _aCDAvgTalk = reader.GetDouble(7);
				if(!reader.IsDBNull(8)) _nonACDTotalTTA = reader.GetDouble(8);
				if(!reader.IsDBNull(9)) _nonACDAvgAns = reader.GetDouble(9);
				if(!reader.IsDBNull(10)) _nonACDTotalTalk = reader.GetDouble(10);
				if(!reader.IsDBNull(11)) _nonACDAvgTalk = reader.GetDouble(11);
			}
		}
		#region Columns
		/// <summary>
		/// The Null defaults let a NULL column be told apart from a real empty string, a 0 count or
		/// a 0.0 time.
		/// </summary>
		protected SqlString _empReporting = SqlString.Null;
		protected SqlString _extnName = SqlString.Null;
		protected SqlInt32 _aCD = SqlInt32.Null;
		protected SqlInt32 _nonACD = SqlInt32.Null;
		protected SqlDouble _aCDTotalTTA = SqlDouble.Null;
		protected SqlDouble _aCDAvgAns = SqlDouble.Null;
		protected SqlDouble _aCDTotalTalk = SqlDouble.Null;
		protected SqlDouble _aCDAvgTalk = SqlDouble.Null;
		protected SqlDouble _nonACDTotalTTA = SqlDouble.Null;
		protected SqlDouble _nonACDAvgAns = SqlDouble.Null;
		protected SqlDouble _nonACDTotalTalk = SqlDouble.Null;
		protected SqlDouble _nonACDAvgTalk = SqlDouble.Null;
		/// <summary>
		/// The setters do no checking, so any value, Null included, can replace what the reader
		/// loaded.
		/// </summary>
		public SqlString EmpReporting{ get{ return _empReporting; }  set{ _empReporting = value; } }
		public SqlString ExtnName{ get{ return _extnName; }  set{ _extnName = value; } }
		public SqlInt32 ACD{ get{ return _aCD; }  set{ _aCD = value; } }
		public SqlInt32 NonACD{ get{ return _nonACD; }  set{ _nonACD = value; } }
		public SqlDouble ACDTotalTTA{ get{ return _aCDTotalTTA; }  set{ _aCDTotalTTA = value; } }
		public SqlDouble ACDAvgAns{ get{ return _aCDAvgAns; }  set{ _aCDAvgAns = value; } }
		public SqlDouble ACDTotalTalk{ get{ return _aCDTotalTalk; }  set{ _aCDTotalTalk = value; } }
		public SqlDouble ACDAvgTalk{ get{ return _aCDAvgTalk; }  set{ _aCDAvgTalk = value; } }
		public SqlDouble NonACDTotalTTA{ get{ return _nonACDTotalTTA; }  set{ _nonACDTotalTTA = value; } }
		public SqlDouble NonACDAvgAns{ get{ return _nonACDAvgAns; }  set{ _nonACDAvgAns = value; } }
		public SqlDouble NonACDTotalTalk{ get{ return _nonACDTotalTalk; }  set{ _nonACDTotalTalk = value; } }
		public SqlDouble NonACDAvgTalk{ get{ return _nonACDAvgTalk; }  set{ _nonACDAvgTalk = value; } }
		#endregion
	}
}
