/*
 * Holds one result row of five columns (a start time string, three integer counts and a double),
 * each kept as a nullable SQL type and filled by position from a SqlDataReader.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting {
	#region Row Definition
	[System.Serializable()]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow {

		/// <summary>
		/// Each field starts as Null, so a database NULL column leaves it Null instead of throwing.
		/// </summary>
		protected SqlString _starttime = SqlString.Null;
		protected SqlInt32 _offered = SqlInt32.Null;
		protected SqlInt32 _answered = SqlInt32.Null;
		protected SqlInt32 _abandoned = SqlInt32.Null;
		protected SqlDouble _avgAgents = SqlDouble.Null;

		#region Constructors

		public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow() {}

		/// <summary>
		/// Reads only the reader's current row, so the caller must already have called Read on it.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow( SqlDataReader reader) { this.LoadFromReader( reader ); }

		#endregion

		#region Methods

		protected void LoadFromReader( SqlDataReader reader ) {

			// A null or closed reader leaves every field Null without raising an error.
			if ( reader != null && ! reader.IsClosed ) {

				// Columns are read by ordinal 0 to 4, so the query's column order and types must
				// match exactly.
				if ( ! reader.IsDBNull(0) ) _starttime = reader.GetString(0);
				if ( ! reader.IsDBNull(1) ) _offered = reader.GetInt32(1);
				if ( ! reader.IsDBNull(2) ) _answered = reader.GetInt32(2);
				if ( ! reader.IsDBNull(3) ) _abandoned = reader.GetInt32(3);
				if ( ! reader.IsDBNull(4) ) _avgAgents = reader.GetDouble(4);
			}
		}
		#endregion

		#region Data Elements
		public SqlString starttime {
			get { return _starttime; }
			set { _starttime = value; } }
		public SqlInt32 Offered {
			get { return _offered; }
			set { _offered = value; } }
		public SqlInt32 Answered {
			get { return _answered; }
			set { _answered = value; } }
		public SqlInt32 Abandoned {
			get { return _abandoned; }
			set { _abandoned = value; } }
		public SqlDouble AvgAgents {
			get { return _avgAgents; }
			set { _avgAgents = value; } }
		#endregion
	}
	#endregion

}
