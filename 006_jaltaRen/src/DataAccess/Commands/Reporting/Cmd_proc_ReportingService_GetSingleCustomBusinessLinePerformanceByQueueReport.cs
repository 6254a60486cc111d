/*
 * Runs the stored procedure
 * [dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport] with one
 * uniqueidentifier input, @FKBaseReport. It hands the result back in one of four forms: an open
 * SqlDataReader, a new DataSet, rows added to a table in the caller's DataSet, or a typed row
 * collection. Each instance method builds its own SqlConnection and SqlCommand from
 * ConnectionString, so one instance can be run repeatedly after PIn_FKBaseReport is set. After a
 * run, ReturnValue and RecordsAffected hold the procedure's return code and a row count. The
 * static overloads create a fresh instance, set its connection string and parameter, and delegate
 * to the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	public class Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport
	{

		/// <summary>
		/// Stays 0 unless a run finds a non-null return-value parameter; a value from an earlier
		/// run is kept if a later run finds none.
		/// </summary>
		protected int 		_returnValue = (int)0;
		/// <summary>
		/// Records that the PIn_FKBaseReport setter has run, so an explicitly assigned SqlGuid.Null
		/// is still placed on the parameter instead of being left unassigned.
		/// </summary>
		protected bool		_fKBaseReportSet = false;

		/// <summary>
		/// The default connection string comes from ConnectionUtilty; the static helpers use this
		/// constructor and then overwrite ConnectionString.
		/// </summary>
		public  Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		protected string	_connectionString = string.Empty ;
		/// <summary>
		/// Is -1 until a run sets it; ExecuteDataSet and FillDataSet store a table's row count,
		/// while Execute stores the closed reader's RecordsAffected.
		/// </summary>
		protected int 		_recordsAffected = (int)-1;
		protected SqlGuid	_fKBaseReport = SqlGuid.Null;

		public Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport(string connectionString)
		{
			this.ConnectionString = connectionString;
		}
		
		public string ConnectionString
		{
			get {return _connectionString; }
			set {_connectionString = value ;}
		}

		public int ReturnValue
		{
			get {return _returnValue;}
		}

		public int RecordsAffected
		{
			get {return _recordsAffected;}
		}

		public SqlGuid PIn_FKBaseReport
		{
			get {return _fKBaseReport ; }
			set
			{
				_fKBaseReport = value ;
				_fKBaseReportSet = true ;
			}
		}

		/// <summary>
		/// Returns the reader still open and bound to its connection through
		/// CommandBehavior.CloseConnection, so the caller must close or dispose the reader to
		/// release the connection.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{ 
			SqlDataReader reader = null ;

			SqlCommand customCommand = new SqlCommand();
			SqlConnection thisConnection = new SqlConnection(ConnectionString);
			try
			{ 
				customCommand.Connection = thisConnection;
				customCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport]" ;
				customCommand.CommandType = CommandType.StoredProcedure ;
				SqlParameter paramRETURN_VALUE = customCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport = customCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				// Worked cases: if the property was never set, the field is Null and the flag
				// false, so Value stays unassigned; if it was set to SqlGuid.Null, the flag is
				// true and SqlGuid.Null is assigned; if it was set to a real Guid, the Guid is
				// assigned either way.
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				thisConnection.Open();
				reader = customCommand.ExecuteReader(CommandBehavior.CloseConnection);
				if (paramRETURN_VALUE.Value != null && (! (paramRETURN_VALUE.Value == System.DBNull.Value)))
					_returnValue = (int)paramRETURN_VALUE.Value;
			}
			finally
			{
				// Once a reader exists it owns the connection, so the connection is disposed here
				// only when no reader was produced, for example when Open or ExecuteReader throws;
				// the command is disposed in every case.
				if (reader == null)
				{
					thisConnection.Dispose();
				}
				customCommand.Dispose();
			}
			return reader;
		}

		/// <summary>
		/// Fills a brand-new DataSet and closes the connection before returning, so the result
		/// holds no open database resources.
		/// </summary>
		public virtual DataSet ExecuteDataSet() 
		{
			DataSet ds = new DataSet() ;
			SqlCommand customCommand = new SqlCommand();
			SqlConnection thisConnection = new SqlConnection(ConnectionString);
			try
			{ 
				customCommand.Connection = thisConnection;
				customCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport]" ;
				customCommand.CommandType = CommandType.StoredProcedure ;
				SqlParameter paramRETURN_VALUE = customCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport = customCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				// Because the connection is already open, the adapter leaves it open after Fill
				// and the finally block is what closes it.
				thisConnection.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(customCommand);
				dataAdapter.Fill(ds);
				// Counts only the first result table; Tables[0] throws if the procedure returned
				// no result set at all.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (paramRETURN_VALUE.Value != null && (! (paramRETURN_VALUE.Value == System.DBNull.Value)))
					_returnValue = (int)paramRETURN_VALUE.Value;
			}
			finally
			{
				if (thisConnection.State == ConnectionState.Open)
				{
					thisConnection.Close();
				}
				thisConnection.Dispose();
				customCommand.Dispose();
			}
			return ds;
		}
	
		/// <summary>
		/// Appends the results to a caller-owned DataSet under tableName. A null ds, or a null or
		/// empty tableName, throws ArgumentNullException before any connection is created.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName) 
		{ 
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand customCommand = new SqlCommand();
			SqlConnection thisConnection = new SqlConnection(ConnectionString);
			try
			{ 
				customCommand.Connection = thisConnection;
				customCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport]" ;
				customCommand.CommandType = CommandType.StoredProcedure ;
				SqlParameter paramRETURN_VALUE = customCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport = customCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				thisConnection.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(customCommand);
				// The rows are filled into tableName, and the count below reads that same table.
				dataAdapter.Fill(ds, tableName);
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (paramRETURN_VALUE.Value != null && (! (paramRETURN_VALUE.Value == System.DBNull.Value)))
					_returnValue = (int)paramRETURN_VALUE.Value;
			}
			finally
			{
				if (thisConnection.State == ConnectionState.Open)
				{
					thisConnection.Close();
				}
				thisConnection.Dispose();
				customCommand.Dispose();
			}
		}

		/// <summary>
		/// Copies every row into a row object while the connection is open and then closes
		/// everything, so the returned collection does not depend on the reader or connection.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRowCollection Execute()
		{ 
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRowCollection rowList = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRowCollection() ;
			SqlDataReader reader = null ;

			SqlCommand customCommand = new SqlCommand();
			SqlConnection thisConnection = new SqlConnection(ConnectionString);
			try
			{ 
				customCommand.Connection = thisConnection;
				customCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport]" ;
				customCommand.CommandType = CommandType.StoredProcedure ;
				SqlParameter paramRETURN_VALUE = customCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport = customCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				thisConnection.Open();
				reader = customCommand.ExecuteReader() ;
				try
				{
					while (reader.Read())
					{
						// The row constructor copies all columns at the reader's current position,
						// so each object stays valid after Read moves on.
						Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow aRow = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow( reader ) ;
						rowList.Add( aRow ) ;
					}
				}
				finally
				{
					  // The reader is closed before RecordsAffected is taken and before the
					  // return-value parameter is checked below.
					  if (! reader.IsClosed )
					  {
							reader.Close() ;           
							this._recordsAffected = reader.RecordsAffected ;
					  }
				}
				if (paramRETURN_VALUE.Value != null && (! (paramRETURN_VALUE.Value == System.DBNull.Value)))
					_returnValue = (int)paramRETURN_VALUE.Value;
			}
			finally
			{
				if (thisConnection.State == ConnectionState.Open)
				{
					thisConnection.Close();
				}
				thisConnection.Dispose();
				customCommand.Dispose();
			}
			return rowList;
		}

		/// <summary>
		/// Each static helper creates an instance through the default constructor, replaces its
		/// connection string with the given one, sets the parameter and runs.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport() ;
			cmd.ConnectionString = connectionString ;
			cmd.PIn_FKBaseReport = fKBaseReport ;
			return cmd.ExecuteReader() ;
		}

		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport() ;
			cmd.ConnectionString = connectionString ;
			cmd.PIn_FKBaseReport = fKBaseReport ;
			return cmd.ExecuteDataSet() ;
		}

		public static Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport() ;
			cmd.ConnectionString = connectionString ;
			cmd.PIn_FKBaseReport = fKBaseReport ;
			return cmd.Execute() ;
		}
	}
}
