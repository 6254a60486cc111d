/*
 * Holds one result row of the named stored procedure as ten nullable SQL-typed values. The reader
 * constructor passes the reader to LoadFromReader, which copies columns 0 to 9 by ordinal into the
 * fields. A column that is DB null leaves its field as Null. The properties expose each field for
 * reading and writing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region ROW
	/// <summary>
	/// Title: proc.ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRow
	{
		#region Public Fields
		/// <summary>
		/// Fields start as Null, so a DB null column, or a null or closed reader, leaves the
		/// property Null instead of zero or empty.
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

		#region Constructors and Related
		public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRow(){}		
		/// <summary>
		/// Reads the reader's current record only; the caller must already have called Read, since
		/// this never advances the reader.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRow(SqlDataReader reader)
		{
			this.LoadFromReader(reader);
		}
		
		/// <summary>
		/// Columns are taken by ordinal, so the result set must keep this order and these types; a
		/// mismatched getter throws InvalidCastException rather than converting.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped without error, leaving every field Null.
			if (reader != null && !reader.IsClosed)
			{
				if(!reader.IsDBNull(0))
				{
					this._reporting = reader.GetString(0);
				}
				if(!reader.IsDBNull(1))
				{
					this._fullName = reader.GetString(1);
				}
				if(!reader.IsDBNull(2))
				{
					this._offered = reader.GetInt32(2);
				}
				if(!reader.IsDBNull(3))
				{
					this._dID = reader.GetInt32(3);
				}
				if(!reader.IsDBNull(4))
				{
					this._extExteralOut = reader.GetInt32(4);
				}
				if(!reader.IsDBNull(5))
				{
					this._totalCalls = reader.GetInt32(5);
				}
				if(!reader.IsDBNull(6))
				{
					this._totalAns = reader.GetInt32(6);
				}
				if(!reader.IsDBNull(7))
				{
					this._avgTalk = reader.GetDouble(7);
				}
				if(!reader.IsDBNull(8))
				{
					this._totalAbd = reader.GetInt32(8);
				}
				if(!reader.IsDBNull(9))
				{
					// Read through GetSqlSingle, so this column must be a SQL real.
					this._abdPercent = reader.GetSqlSingle(9);
				}
			}
		}
		#endregion
	  			  
		#region Public Properties
	  			  	  
		/// <summary>
		/// Properties pass straight through to the fields with no checks, so callers may assign
		/// Null.
		/// </summary>
		public SqlString Reporting
		{
			get { return this._reporting; }
			set { this._reporting = value; }
		}
	  			  	  
		public SqlString FullName
		{
			get { return this._fullName; }
			set { this._fullName = value; }
		}
	  			  	  
		public SqlInt32 Offered
		{
			get { return this._offered; }
			set { this._offered = value; }
		}
	  			  	  
		public SqlInt32 DID
		{
			get { return this._dID; }
			set { this._dID = value; }
		}
	  			  	  
		public SqlInt32 ExtExteralOut
		{
			get { return this._extExteralOut; }
			set { this._extExteralOut = value; }
		}
	  			  	  
		public SqlInt32 TotalCalls
		{
			get { return this._totalCalls; }
			set { this._totalCalls = value; }
		}
	  			  	  
		public SqlInt32 TotalAns
		{
			get { return this._totalAns; }
			set { this._totalAns = value; }
		}
	  			  	  
		public SqlDouble AvgTalk
		{
			get { return this._avgTalk; }
			set { this._avgTalk = value; }
		}
	  			  	  
		public SqlInt32 TotalAbd
		{
			get { return this._totalAbd; }
			set { this._totalAbd = value; }
		}
	  			  	  
		public SqlSingle AbdPercent
		{
			get { return this._abdPercent; }
			set { this._abdPercent = value; }
		}
		#endregion
	}
	#endregion
}
