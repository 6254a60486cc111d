using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <remarks>
	/// This class is generated automatically by DbGen.
	/// Cmd_proc_ReportingService_GetReportStateCounts Procedure 
	/// </remarks>
	[Serializable]
	public class Cmd_proc_ReportingService_GetReportStateCountsRow
	{
		#region Internal Data Members
	
		/// <summary>
		/// Every count starts as SqlInt32.Null, so a row built with the default constructor reports
		/// no values until they are set.
		/// </summary>
		protected SqlInt32 _total = SqlInt32.Null;
		protected SqlInt32 _pending = SqlInt32.Null;
		protected SqlInt32 _complete = SqlInt32.Null;
		protected SqlInt32 _failed = SqlInt32.Null;
		protected SqlInt32 _noData = SqlInt32.Null;
		protected SqlInt32 _dataLimitExceeded = SqlInt32.Null;
		#endregion

		#region Construction
		public Cmd_proc_ReportingService_GetReportStateCountsRow()
		{
		}
		
		public Cmd_proc_ReportingService_GetReportStateCountsRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}	
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Columns are read by ordinal 0 through 5. A DBNull column leaves its field at
		/// SqlInt32.Null rather than zero, so callers can tell "no value" from a count of 0. A null
		/// or closed reader leaves every field Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
				{
					// GetInt32 needs the column to be SQL int. Any other type throws an
					// InvalidCastException.
					_total = reader.GetInt32(0);
				}
				
				if (!reader.IsDBNull(1))
				{
					_pending = reader.GetInt32(1);
				}
				
				if (!reader.IsDBNull(2))
				{
					_complete = reader.GetInt32(2);
				}
				
				if (!reader.IsDBNull(3))
				{
					_failed = reader.GetInt32(3);
				}
				
				if (!reader.IsDBNull(4))
				{
					_noData = reader.GetInt32(4);
				}
				
				if (!reader.IsDBNull(5))
				{
					_dataLimitExceeded = reader.GetInt32(5);
				}
			}
		}
		#endregion

		#region Column Wrappers
		public SqlInt32 Total
		{
			get { return _total; }
			set { _total = value; }
		}
		
		public SqlInt32 Pending
		{
			get { return _pending; }
			set { _pending = value; }
		}
		
		public SqlInt32 Complete
		{
			get { return _complete; }
			set { _complete = value; }
		}
		
		public SqlInt32 Failed
		{
			get { return _failed; }
			set { _failed = value; }
		}
		
		public SqlInt32 NoData
		{
			get { return _noData; }
			set { _noData = value; }
		}
		
		public SqlInt32 DataLimitExceeded
		{
			get { return _dataLimitExceeded; }
			set { _dataLimitExceeded = value; }
		}
		#endregion
	}

	/// <summary>
	/// This class is generated automatically by the DbGen.
	/// </summary>
	public class Cmd_proc_ReportingService_GetReportStateCounts {	
		#region Constructors
		/// <summary>
		/// Stays 0 until a run finishes and the procedure gives back a non-null return value. A
		/// later run overwrites it.
		/// </summary>
		protected int _returnValue;
		
		public Cmd_proc_ReportingService_GetReportStateCounts() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 means no run has set a count yet.
		/// </summary>
		protected int _recordsAffected = -1;
		
		/// <summary>
		/// Creates command object with a supplied connection string.
		/// It is important to notice here that the .Net pattern for this kind of commands is not to validate data on 
		/// the client side, so any invalid values should produce and SQL ERROR.
		/// </summary>
		/// <param name="connectionString">Connection String to the database</param>
		public Cmd_proc_ReportingService_GetReportStateCounts(string connectionString) 
		{
			ConnectionString = connectionString;
		}
		#endregion

		#region Properties 
		public string ConnectionString 
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		#endregion

		#region Methods

		///<summary>
		/// This method opens a database connection and executes
		/// the stored procedure.  It returns a <see cref="SqlDataReader"/>
		/// instance that the caller is expected to either process
		/// or assign to a typed collection via enumeration.  The 
		/// connection is closed when the returned SqlDataReader
		/// instance is closed or disposed.
		/// </summary>
		///<exception cref="SqlException"> when a data related error occurs</exception> 
		///<exception cref="Exception"> when a unexpected error occurs</exception> 
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader rdr = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection cxn = new SqlConnection(ConnectionString);
			try 
			{
				cmd.Connection = cxn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetReportStateCounts]";
				cmd.CommandType = CommandType.StoredProcedure;
				// The procedure takes no inputs. Only its return value is bound, and each run
				// builds a fresh command.
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				cxn.Open();	
				// CloseConnection ties the connection's lifetime to the returned reader. The
				// caller must close or dispose the reader, or the connection stays open.
				rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// The cast to int is safe only because the parameter was declared SqlDbType.Int.
				if (returnParameter.Value != null && returnParameter.Value != DBNull.Value)
				{
					_returnValue = (int)returnParameter.Value;
				}
				
			}
			catch
			{
				cxn.Dispose();
				throw;
			}
			finally
			{
				// Disposing the command here does not close the connection or the reader that was
				// handed back.
				cmd.Dispose();
				// the connection is not closed here, because when
				// the reader is returned and closed, the conn.
				// will also be closed.
			}
			return rdr;
		}
		
		///<summary>
		/// This method creates an unopened database connection and 
		/// executes the stored procedure, handling the opening and
		/// closing of the connection.  <see cref="DataSet"/>.
		/// </summary>
		///<exception cref="SqlException"> when a data related error occurs</exception> 
		///<exception cref="Exception"> when a unexpected error occurs</exception> 
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cxn = new SqlConnection(ConnectionString);
			
			try 
			{
				cmd.Connection = cxn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetReportStateCounts]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				cxn.Open();
				// Fill works on the already open connection and leaves it open. The finally block
				// closes it.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// RecordsAffected here is the row count of the first table in the set, not a count
				// reported by the server.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (returnParameter.Value != null && returnParameter.Value != DBNull.Value)
				{
					_returnValue = (int)returnParameter.Value;
				}
				
			}
			finally
			{
				// The connection is closed only if Open succeeded. Dispose runs either way, so a
				// failed Open or Fill leaks nothing.
				if (cxn.State == ConnectionState.Open)
				{
					cxn.Close();
				}
				cxn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}
		///<summary>
		/// This method creates and opens database connection and 
		/// executes the stored procedure, handling the closing of the
		/// connection.  The dataSet passed in is filled with a <see cref="DataSet"/>.
		/// </summary>
		///<exception cref="SqlException"> when a data related error occurs</exception> 
		///<exception cref="ArgumentNullException"> when the DataSet is null</exception> 
		///<exception cref="Exception"> when a unexpected error occurs</exception> 
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null)
			{
				// The message text goes in as the parameter name, since this overload takes only a
				// name.
				throw new ArgumentNullException("ds is null");
			}
			
			// An empty table name is rejected the same way as null.
			if (tableName == null || tableName.Length == 0)			
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			
			SqlCommand cmd = new SqlCommand();
			SqlConnection cxn = new SqlConnection(ConnectionString);
			
			try 
			{
				cmd.Connection = cxn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetReportStateCounts]";				
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				cxn.Open();				
				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds, tableName);
				// The count is taken from the table that tableName names.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				if (returnParameter.Value != null && returnParameter.Value != DBNull.Value)
				{
					_returnValue = (int)returnParameter.Value;
				}
				
			}
			finally
			{
				if (cxn.State == ConnectionState.Open)
				{
					cxn.Close();
				}
				cxn.Dispose();
				cmd.Dispose();
			}						
		}
		
		///<summary>
		/// This method opens a database connection and executes
		/// the stored procedure.  It returns a strongly typed 
		/// collection of <see cref="Cmd_proc_ReportingService_GetReportStateCountsRowCollection"/>
		/// instances.  The
		/// connection is closed after all records have been read 
		/// into the object collection.
		/// </summary>
		///<exception cref="SqlException"> when a data related error occurs</exception> 
		///<exception cref="Exception"> when a unexpected error occurs</exception> 
		public virtual Cmd_proc_ReportingService_GetReportStateCountsRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetReportStateCountsRowCollection coll = new Cmd_proc_ReportingService_GetReportStateCountsRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cxn = new SqlConnection(ConnectionString);
			try 
			{
				cmd.Connection = cxn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetReportStateCounts]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				cxn.Open();
				SqlDataReader reader = cmd.ExecuteReader();
				try 
				{
					// Zero rows gives an empty collection, not null.
					while (reader.Read())
					{
						// Each row reads its six counts by position, so the procedure's column
						// order must stay total, pending, complete, failed, no data and data-limit
						// exceeded.
						Cmd_proc_ReportingService_GetReportStateCountsRow Item = new Cmd_proc_ReportingService_GetReportStateCountsRow(reader);
						coll.Add(Item);
					}
				} 
				finally 
				{
					if (!reader.IsClosed) 
					{
						reader.Close();
						// RecordsAffected is read after Close because its count is final only once
						// the reader has been closed. It stays -1 if the reader was already closed
						// before this block.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// The return value is read only after the reader has been closed, because SQL
				// Server sends the return parameter after all result rows, so it is filled in only
				// once the reader is done.
				if (returnParameter.Value != null && returnParameter.Value != DBNull.Value)
				{
					_returnValue = (int)returnParameter.Value;
				}
				
			}
			finally
			{
				if (cxn.State == ConnectionState.Open)
				{
					cxn.Close();
				}
				cxn.Dispose();
				cmd.Dispose();
			}
			return coll;
		}
		
		
		///<summary>
		/// This method wraps the ExecuteReader method
		///</summary>
		///<param name="connectionString">Connection string to the database.</param>
		public static SqlDataReader ExecuteReader(string connectionString)
		{
			// The default connection string from the parameterless constructor is replaced by the
			// one supplied before the run.
			Cmd_proc_ReportingService_GetReportStateCounts cmd = new Cmd_proc_ReportingService_GetReportStateCounts();
			cmd.ConnectionString = connectionString;
			return cmd.ExecuteReader();
		}

		///<summary>
		/// This method wraps the ExecuteDataSet method
		///</summary>
		///<param name="connectionString">Connection string to the database.</param>
		public static DataSet ExecuteDataSet(string connectionString)
		{
			Cmd_proc_ReportingService_GetReportStateCounts cmd = new Cmd_proc_ReportingService_GetReportStateCounts();
			cmd.ConnectionString = connectionString;
			return cmd.ExecuteDataSet();
		}
		
		///<summary>
		/// This method wraps the Execute method
		///</summary>
		///<param name="connectionString">Connection string to the database.</param>
		public static Cmd_proc_ReportingService_GetReportStateCountsRowCollection Execute(string connectionString)
		{
			Cmd_proc_ReportingService_GetReportStateCounts cmd = new Cmd_proc_ReportingService_GetReportStateCounts();
			cmd.ConnectionString = connectionString;
			return cmd.Execute();
		}
		
		#endregion Methods
	}
}
