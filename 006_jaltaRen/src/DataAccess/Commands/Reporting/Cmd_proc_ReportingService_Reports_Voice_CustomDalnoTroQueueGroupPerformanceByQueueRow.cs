/*
 * Maps one row of a ten-column result set onto nullable SqlTypes fields. Columns are read by
 * position from an already open SqlDataReader. Any column that is DBNull, or every column if the
 * reader is null or closed, keeps its Null default. The public properties then read or overwrite
 * each value.
 */
using System.Data;
using System.Data.SqlTypes;
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Text;
namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow Data Access Object (DAO) class

	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow
	{
		#region Private member fields
		/// <summary>
		/// Each field starts as its type's Null, so a value never loaded is distinguishable from
		/// zero or an empty string.
		/// </summary>
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _fullName = SqlString.Null;
		protected SqlInt32 _offered = SqlInt32.Null;
		protected SqlInt32 _dID = SqlInt32.Null;
		protected SqlInt32 _extExteralOut = SqlInt32.Null;
		protected SqlInt32 _totalCalls = SqlInt32.Null;
		protected SqlInt32 _totalAns = SqlInt32.Null;
        protected SqlDouble _avgTalk = SqlDouble.Null;
		protected SqlInt32 _totalAbd = SqlInt32.Null;
		protected SqlSingle _abdPercent = SqlSingle.Null;
		#endregion

		#region Constructors
		/// <summary>
		/// Leaves all fields Null, for filling through the setters.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow()
		{
		}

		/// <summary>
		/// The reader must already be positioned on a row by Read; this constructor does not
		/// advance it.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
        #endregion

		#region LoadFromReader method
		/// <summary>
		/// Columns are matched by ordinal 0 to 9, not by name, so the query's column order must
		/// match these indexes exactly.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if ((reader != null) && !reader.IsClosed)
			{
				// Each typed getter throws on DBNull, so the check guards every read; for example,
				// a null column 7 leaves AvgTalk.IsNull true.
				if (!reader.IsDBNull(0))
					_reporting = reader.GetString(0);
				if (!reader.IsDBNull(1))
					_fullName = reader.GetString(1);
				if (!reader.IsDBNull(2))
					_offered = reader.GetInt32(2);
				if (!reader.IsDBNull(3))
					_dID = reader.GetInt32(3);
				if (!reader.IsDBNull(4))
					_extExteralOut = reader.GetInt32(4);
				if (!reader.IsDBNull(5))
					_totalCalls = reader.GetInt32(5);
				if (!reader.IsDBNull(6))
					_totalAns = reader.GetInt32(6);
				// GetDouble and GetInt32 need matching SQL types (float, int), or the reader
				// throws InvalidCastException.
				if (!reader.IsDBNull(7))
					_avgTalk = reader.GetDouble(7);
				if (!reader.IsDBNull(8))
					_totalAbd = reader.GetInt32(8);
				// GetSqlSingle expects a SQL real column and returns the SqlSingle directly.
				if (!reader.IsDBNull(9))
					_abdPercent = reader.GetSqlSingle(9);
			}
		}
		#endregion

		#region Public Properties

		public SqlString Reporting
		{
			get	{ return _reporting; }
			set { _reporting = value; }
		}

		public SqlString FullName
		{
			get	{ return _fullName; }
			set { _fullName = value; }
		}

		public SqlInt32 Offered
		{
			get	{ return _offered; }
			set { _offered = value; }
		}

		public SqlInt32 DID
		{
			get	{ return _dID; }
			set { _dID = value; }
		}

		public SqlInt32 ExtExteralOut
		{
			get	{ return _extExteralOut; }
			set { _extExteralOut = value; }
		}

		public SqlInt32 TotalCalls
		{
			get	{ return _totalCalls; }
			set { _totalCalls = value; }
		}

		public SqlInt32 TotalAns
		{
			get	{ return _totalAns; }
			set { _totalAns = value; }
		}

		public SqlDouble AvgTalk
		{
			get	{ return _avgTalk; }
			set { _avgTalk = value; }
		}

		public SqlInt32 TotalAbd
		{
			get	{ return _totalAbd; }
			set { _totalAbd = value; }
		}

		public SqlSingle AbdPercent
		{
			get	{ return _abdPercent; }
			set { _abdPercent = value; }
		}

        #endregion
	}

	#endregion
}
