/*
 * Holds one row of a result set with two text columns, two integer counts and eight floating-point
 * values, each kept as a nullable SqlTypes value. The reader constructor copies the current row's
 * columns by fixed position into the fields. Columns that are NULL, or a reader that is null or
 * closed, leave the matching fields Null. Public properties read and overwrite the fields freely
 * after loading.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using jaltaRen.DataAccess;
namespace jaltaRen.DataAccess.Commands.Reporting
{
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRow
	{
		/// <summary>
		/// Every field starts as Null, so a NULL column or a skipped load shows up as IsNull rather
		/// than as 0 or an empty string.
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
		/// Fields stay Null until they are set through the properties.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRow() {}
		
		/// <summary>
		/// The reader must already be on a row, since this constructor only reads and never calls
		/// Read.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRow(System.Data.SqlClient.SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		
		
		/// <summary>
		/// Columns are read by ordinal 0 to 11, so the query's column order and types must match
		/// this layout, because the typed getters do not convert between column types.
		/// </summary>
		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			// A null or closed reader is ignored without an exception, leaving the object fully
			// Null.
			if ( reader != null && !reader.IsClosed ) {
				// The IsDBNull check is needed because GetString and the other typed getters throw
				// on a NULL column.
				if ( !reader.IsDBNull(0) ) {
					_empReporting = (SqlString)reader.GetString(0);
				}
				
				if ( !reader.IsDBNull(1) ) {
					_extnName = (SqlString)reader.GetString(1);
				}
				
				if ( !reader.IsDBNull(2) ) {
					_aCD = (SqlInt32)reader.GetInt32(2);
				}
				
				if ( !reader.IsDBNull(3) ) {
					_nonACD = (SqlInt32)reader.GetInt32(3);
				}
				
				if ( !reader.IsDBNull(4) ) {
					// Ordinals 4 through 11 must be float columns, since GetDouble does not
					// convert from other numeric types.
					_aCDTotalTTA = (SqlDouble)reader.GetDouble(4);
				}
				
				if ( !reader.IsDBNull(5) ) {
					_aCDAvgAns = (SqlDouble)reader.GetDouble(5);
				}
				
				if ( !reader.IsDBNull(6) ) {
					_aCDTotalTalk = (SqlDouble)reader.GetDouble(6);
				}
				
				if ( !reader.IsDBNull(7) ) {
					_aCDAvgTalk = (SqlDouble)reader.GetDouble(7);
				}
				
				if ( !reader.IsDBNull(8) ) {
					_nonACDTotalTTA = (SqlDouble)reader.GetDouble(8);
				}
				
				if ( !reader.IsDBNull(9) ) {
					_nonACDAvgAns = (SqlDouble)reader.GetDouble(9);
				}
				
				if ( !reader.IsDBNull(10) ) {
					_nonACDTotalTalk = (SqlDouble)reader.GetDouble(10);
				}
				
				if ( !reader.IsDBNull(11) ) {
					_nonACDAvgTalk = (SqlDouble)reader.GetDouble(11);
				}
				
			}
		}
		#region Public Properties
		/// <summary>
		/// Callers should test IsNull before reading Value, which throws on a Null field.
		/// </summary>
		public SqlString EmpReporting {
			get { return _empReporting; }
			set { _empReporting = value; }
		}
		
		public SqlString ExtnName {
			get { return _extnName; }
			set { _extnName = value; }
		}
		
		public SqlInt32 ACD {
			get { return _aCD; }
			set { _aCD = value; }
		}
		
		public SqlInt32 NonACD {
			get { return _nonACD; }
			set { _nonACD = value; }
		}
		
		public SqlDouble ACDTotalTTA {
			get { return _aCDTotalTTA; }
			set { _aCDTotalTTA = value; }
		}
		
		public SqlDouble ACDAvgAns {
			get { return _aCDAvgAns; }
			set { _aCDAvgAns = value; }
		}
		
		public SqlDouble ACDTotalTalk {
			get { return _aCDTotalTalk; }
			set { _aCDTotalTalk = value; }
		}
		
		public SqlDouble ACDAvgTalk {
			get { return _aCDAvgTalk; }
			set { _aCDAvgTalk = value; }
		}
		
		public SqlDouble NonACDTotalTTA {
			get { return _nonACDTotalTTA; }
			set { _nonACDTotalTTA = value; }
		}
		
		public SqlDouble NonACDAvgAns {
			get { return _nonACDAvgAns; }
			set { _nonACDAvgAns = value; }
		}
		
		public SqlDouble NonACDTotalTalk {
			get { return _nonACDTotalTalk; }
			set { _nonACDTotalTalk = value; }
		}
		
		public SqlDouble NonACDAvgTalk {
			get { return _nonACDAvgTalk; }
			set { _nonACDAvgTalk = value; }
		}
		
		#endregion
	}
}
