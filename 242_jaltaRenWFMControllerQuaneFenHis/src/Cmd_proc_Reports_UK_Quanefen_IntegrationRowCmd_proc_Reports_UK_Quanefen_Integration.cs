/*
 * Runs one reporting stored procedure and turns its results into a Q-Max text file for each
 * collection period. A command class holds seven optional input values and a connection string,
 * and runs the procedure in one of four ways: as an open reader, into a new data set, into a data
 * set the caller supplies, or as a list of row objects read by column position. Each run builds a
 * new command and connection and stores the procedure's return value and a row count on the
 * instance. Each path except the reader path disposes its connection before returning; the reader
 * path leaves the connection's closing to the reader. The singleton collector uses the data set
 * path: for each queue device it queries one interval of one day and writes one line per device
 * between a header line and a trailer line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using PF_Core = jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.WFM.Controller.QuaneFen.Historical
{
	/// <summary>
	/// Holds one result row as SQL types, so a database null stays distinct from zero. Every field
	/// starts as Null, and the reader constructor overwrites only the columns that are not null.
	/// </summary>
	[Serializable]
	public class Cmd_proc_Reports_UK_Quanefen_IntegrationRow	
	{
		/// <summary>
		/// Columns 0 through 4 of the result map to these five fields in this order. A reordered
		/// result set would load wrong values, or throw when a column's type does not match its Get
		/// call.
		/// </summary>
		protected SqlDateTime _flatDate = SqlDateTime.Null;
		protected SqlInt32 _runOnDemand = SqlInt32.Null;
		protected SqlInt32 _scheduled = SqlInt32.Null;
		protected SqlInt32 _offSet = SqlInt32.Null;
		protected SqlInt32 _total = SqlInt32.Null;
		
		public Cmd_proc_Reports_UK_Quanefen_IntegrationRow()
		{
		}
		
		/// <summary>
		/// Reads the reader's current row, so the caller must already have called Read. The reader
		/// is neither advanced nor closed here.
		/// </summary>
		public Cmd_proc_Reports_UK_Quanefen_IntegrationRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped without an exception and leaves every value Null.
			if (reader !=null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
				{
					_flatDate = reader.GetDateTime(0);
				}
				
				if (!reader.IsDBNull(1))
				{
					_runOnDemand = reader.GetInt32(1);
				}
				
				if (!reader.IsDBNull(2))
				{
					_scheduled = reader.GetInt32(2);
				}
				
				if (!reader.IsDBNull(3))
				{
					_offSet = reader.GetInt32(3);
				}
				
				if (!reader.IsDBNull(4))
				{
					_total = reader.GetInt32(4);
				}
			}
		}
		
		public SqlDateTime FlatDate
		{
			get { return _flatDate; }
			set { _flatDate = value; }
		}
		
		public SqlInt32 RunOnDemand
		{
			get { return _runOnDemand; }
			set { _runOnDemand = value; }
		}
		
		public SqlInt32 Scheduled
		{
			get { return _scheduled; }
			set { _scheduled = value; }
		}
		
		public SqlInt32 OffSet
		{
			get { return _offSet; }
			set { _offSet = value; }
		}
		
		public SqlInt32 Total
		{
			get { return _total; }
			set { _total = value; }
		}
	
	} // End Cmd_proc_Reports_UK_Quanefen_IntegrationRow Class

	/// <summary>
	/// Wraps the stored procedure: set the PIn_ properties, then call one of the execute methods.
	/// ReturnValue and RecordsAffected describe the last call made on this instance and are not
	/// reset before the next call.
	/// </summary>
	public class Cmd_proc_Reports_UK_Quanefen_Integration
	{		
		/// <summary>
		/// Takes its connection string from the shared utility. The static helpers below also go
		/// through this constructor and then replace the string.
		/// </summary>
		public Cmd_proc_Reports_UK_Quanefen_Integration() : this(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()) {}
		
		protected string _connectionString = string.Empty;
		
		public Cmd_proc_Reports_UK_Quanefen_Integration(string connectionString)
		{		
			ConnectionString = connectionString;
		}
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		
		/// <summary>
		/// Stays 0 until a call finds a non-null return value. If a later call gets none, it keeps
		/// the value from the earlier call.
		/// </summary>
		protected int _returnValue;
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		
		/// <summary>
		/// Stays -1 until a call sets it. ExecuteReader never sets it, and the other three methods
		/// each count in a different way, described at each method.
		/// </summary>
		protected int _recordsAffected = -1;
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		
		
		protected SqlGuid _fKDevice = SqlGuid.Null;
		/// <summary>
		/// Becomes true on any assignment through the property, even of SqlGuid.Null. This is how
		/// an explicit null is told apart from a value never set. Each Set flag below works the
		/// same way.
		/// </summary>
		protected bool _fKDeviceSet = false;
		
		public SqlGuid PIn_FKDevice
		{
			get { return _fKDevice; }
			set { _fKDevice = value; _fKDeviceSet = true; }
		}
		
		protected SqlBoolean _isGroup = SqlBoolean.Null;
		protected bool _isGroupSet = false;
		
		public SqlBoolean PIn_IsGroup
		{
			get { return _isGroup; }
			set { _isGroup = value; _isGroupSet = true; }
		}
		
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _startDateSet = false;
		
		public SqlDateTime PIn_StartDate
		{
			get { return _startDate; }
			set { _startDate = value; _startDateSet = true; }
		}
		
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _endDateSet = false;
		
		public SqlDateTime PIn_EndDate
		{
			get { return _endDate; }
			set { _endDate = value; _endDateSet = true; }
		}
		
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected bool _fKHighTimeIntervalSet = false;
		
		public SqlInt32 PIn_FKHighTimeInterval
		{
			get { return _fKHighTimeInterval; }
			set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
		}
		
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected bool _fKLowTimeIntervalSet = false;
		
		public SqlInt32 PIn_FKLowTimeInterval
		{
			get { return _fKLowTimeInterval; }
			set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
		}
		
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		protected bool _fKReportPeriodIntervalSet = false;
		
		public SqlInt32 PIn_FKReportPeriodInterval
		{
			get { return _fKReportPeriodInterval; }
			set { _fKReportPeriodInterval = value; _fKReportPeriodIntervalSet = true; }
		}
		
		/// <summary>
		/// Returns a reader over a connection that is still open. CommandBehavior.CloseConnection
		/// makes closing the reader close the connection, so the caller owns the reader and must
		/// close or dispose it.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				// The command timeout is taken from the connection's ConnectionTimeout, in
				// seconds, instead of the command's default.
				cmd.CommandTimeout = conn.ConnectionTimeout;
				cmd.CommandText = "[dbo].[proc_Reports_UK_Quanefen_Integration]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// The return value parameter is added first. ADO.NET fills it from the status the
				// procedure returns.
				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				
				// Input Parameter @FKDevice			
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				// A parameter gets a value when its property was assigned or its field is not
				// null. The second test covers a subclass that writes the protected field without
				// setting the flag. Otherwise the parameter is added with no value assigned.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}
					
				// Input Parameter @IsGroup			
				SqlParameter parameterIsGroup = cmd.Parameters.Add("@IsGroup", SqlDbType.Bit);
				parameterIsGroup.Direction = ParameterDirection.Input;
				if (_isGroupSet || !PIn_IsGroup.IsNull)
				{
					parameterIsGroup.Value = PIn_IsGroup;
				}
					
				// Input Parameter @StartDate			
				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}
					
				// Input Parameter @EndDate			
				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}
					
				// Input Parameter @FKHighTimeInterval			
				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
					
				// Input Parameter @FKLowTimeInterval			
				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
					
				// Input Parameter @FKReportPeriodInterval			
				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				// The connection opens only after every parameter is built, so an exception while
				// building them never leaves a connection open.
				conn.Open();
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				
				if (parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterRETURN_VALUE.Value);
				}

			}
			finally
			{
				// The connection is disposed here only when no reader was produced, such as when
				// Open or ExecuteReader throws. On success, the returned reader owns the
				// connection.
				if (reader == null)
				{
					conn.Dispose();
				}
				cmd.Dispose();
			}
			
			return reader;
		} // End ExecuteReader
		
		/// <summary>
		/// Runs the procedure into a new data set, where each result set becomes a table named by
		/// the adapter. The connection is closed and disposed before the method returns.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandTimeout = conn.ConnectionTimeout;
				cmd.CommandText = "[dbo].[proc_Reports_UK_Quanefen_Integration]";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandTimeout = conn.ConnectionTimeout;
				
				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				
				// Input Parameter @FKDevice			
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}
					
				// Input Parameter @IsGroup			
				SqlParameter parameterIsGroup = cmd.Parameters.Add("@IsGroup", SqlDbType.Bit);
				parameterIsGroup.Direction = ParameterDirection.Input;
				if (_isGroupSet || !PIn_IsGroup.IsNull)
				{
					parameterIsGroup.Value = PIn_IsGroup;
				}
					
				// Input Parameter @StartDate			
				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}
					
				// Input Parameter @EndDate			
				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}
					
				// Input Parameter @FKHighTimeInterval			
				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
					
				// Input Parameter @FKLowTimeInterval			
				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
					
				// Input Parameter @FKReportPeriodInterval			
				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				conn.Open();
				// The adapter leaves the connection in the open state it found it in, so the
				// finally block below does the closing.
				new SqlDataAdapter(cmd).Fill(ds);
				// Counts only the rows of the first table. If the procedure returns no result set,
				// Tables[0] throws and the return value is never read.
				_recordsAffected = ds.Tables[0].Rows.Count;
				
				if (parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterRETURN_VALUE.Value);
				}

			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
			
			return ds;
		} // End ExecuteDataSet	
		
		/// <summary>
		/// Loads the procedure's results into the caller's data set under tableName. A null data
		/// set, or a null or empty name, throws before any connection is created.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			
			if (tableName == null|| tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
				
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandTimeout = conn.ConnectionTimeout;
				cmd.CommandText = "[dbo].[proc_Reports_UK_Quanefen_Integration]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				
				// Input Parameter @FKDevice			
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}
					
				// Input Parameter @IsGroup			
				SqlParameter parameterIsGroup = cmd.Parameters.Add("@IsGroup", SqlDbType.Bit);
				parameterIsGroup.Direction = ParameterDirection.Input;
				if (_isGroupSet || !PIn_IsGroup.IsNull)
				{
					parameterIsGroup.Value = PIn_IsGroup;
				}
					
				// Input Parameter @StartDate			
				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}
					
				// Input Parameter @EndDate			
				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}
					
				// Input Parameter @FKHighTimeInterval			
				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
					
				// Input Parameter @FKLowTimeInterval			
				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
					
				// Input Parameter @FKReportPeriodInterval			
				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				conn.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				// If a table of that name already exists, Fill adds the rows to it, merging by
				// primary key if one is defined. Any further result sets go to tables named
				// tableName1, tableName2 and so on.
				dataAdapter.Fill(ds, tableName);
				// Counts the rows of the requested table, whatever tables the data set held before.
				_recordsAffected = ds.Tables.Contains(tableName) ? ds.Tables[tableName].Rows.Count : 0;
				if (parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterRETURN_VALUE.Value);
				}

			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
			
		} // End FillDataSet	
		
		/// <summary>
		/// Builds one row object per row of the first result set only. No NextResult call is made,
		/// so later result sets are not read.
		/// </summary>
		public virtual Cmd_proc_Reports_UK_Quanefen_IntegrationRowCollection Execute()
		{
			Cmd_proc_Reports_UK_Quanefen_IntegrationRowCollection items = new Cmd_proc_Reports_UK_Quanefen_IntegrationRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandTimeout = conn.ConnectionTimeout;
				cmd.CommandText = "[dbo].[proc_Reports_UK_Quanefen_Integration]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				
				// Input Parameter @FKDevice			
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}
					
				// Input Parameter @IsGroup			
				SqlParameter parameterIsGroup = cmd.Parameters.Add("@IsGroup", SqlDbType.Bit);
				parameterIsGroup.Direction = ParameterDirection.Input;
				if (_isGroupSet || !PIn_IsGroup.IsNull)
				{
					parameterIsGroup.Value = PIn_IsGroup;
				}
					
				// Input Parameter @StartDate			
				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}
					
				// Input Parameter @EndDate			
				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}
					
				// Input Parameter @FKHighTimeInterval			
				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
					
				// Input Parameter @FKLowTimeInterval			
				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
					
				// Input Parameter @FKReportPeriodInterval			
				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				conn.Open();
				// This reader is opened without CloseConnection, so the outer finally block still
				// closes the connection itself.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						Cmd_proc_Reports_UK_Quanefen_IntegrationRow item = new Cmd_proc_Reports_UK_Quanefen_IntegrationRow(reader);
						items.Add(item);
					}
					
				}
				finally
				{
					// RecordsAffected is read after Close. It therefore counts the rows changed by
					// the procedure's statements, not the rows added to items, and it is -1 when
					// the procedure only selects.
					if (!reader.IsClosed)
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// The return value is read after the reader has been closed, which is when ADO.NET
				// makes it available.
				if (parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterRETURN_VALUE.Value);
				}

			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
			
			return items;
		} // End Execute	
		
		// static methods
		// Static ExecuteReader Method 
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlBoolean isGroup, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Each static helper builds a new instance and assigns all seven values, so every Set
			// flag becomes true and a Null argument is sent as a database null. The instance is
			// then discarded, so its ReturnValue and RecordsAffected cannot be read by the caller.
			Cmd_proc_Reports_UK_Quanefen_Integration cmd = new Cmd_proc_Reports_UK_Quanefen_Integration();
			cmd.ConnectionString = connectionString;
			
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_IsGroup = isGroup;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return cmd.ExecuteReader();
		} // ExecuteReader

		// Static ExecuteDataSet Method 
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlBoolean isGroup, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_Reports_UK_Quanefen_Integration cmd = new Cmd_proc_Reports_UK_Quanefen_Integration();
			cmd.ConnectionString = connectionString;
			
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_IsGroup = isGroup;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return cmd.ExecuteDataSet();
		} // ExecuteDataSet
	
		// Static Execute Method 
		public static Cmd_proc_Reports_UK_Quanefen_IntegrationRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlBoolean isGroup, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_Reports_UK_Quanefen_Integration cmd = new Cmd_proc_Reports_UK_Quanefen_Integration();
			cmd.ConnectionString = connectionString;
			
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_IsGroup = isGroup;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return cmd.Execute();
		} // Execute
		
	} // End Cmd_proc_Reports_UK_Quanefen_Integration Class
	
	/// <summary>
	/// Singleton collector that writes one Q-Max file per period. CalculateInterval, m_ReportFolder
	/// and m_QueueDevices are not declared here and come from the base class.
	/// </summary>
	public class QUANEFENHistoricalDataCollector : jaltaRen.WFM.Controller.Common.HistoricalDataCollector
	{
		static private QUANEFENHistoricalDataCollector m_Instance;

		private QUANEFENHistoricalDataCollector()
		{
		}

		/// <summary>
		/// Created on first access. Because the constructor is private, this property is the only
		/// way to obtain an instance.
		/// </summary>
		static public QUANEFENHistoricalDataCollector Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new QUANEFENHistoricalDataCollector();
				}
				return m_Instance;
			}
		}

		/// <summary>
		/// Builds the file for the period that starts at periodStart. Only
		/// isTimeToCollectDemandData changes the output; when it is false, the file holds just the
		/// header line and the trailer line.
		/// </summary>
		protected override void CollectData(DateTime periodStart, bool isTimeToCollectDemandData, bool isTimeToCollectNonDemandData)
		{
			System.IO.StreamWriter xmlFile = null;
			try 
			{
				int flatInterval = CalculateInterval(periodStart);
				// The procedure takes the zero-based interval while the file name and scheduler
				// use the one-based one, so both values are kept; passing quanefenInterval to the
				// procedure would shift every queue by one interval.
				int quanefenInterval = flatInterval + 1; //Q-Max intervals are one-based (i.e., from 1 - 48) whereas PFQ intervals are zero-based (i.e., from 0 - 47)

				string fileName;
				fileName = m_ReportFolder;
				// Adds a separator only when the folder lacks one, so a configured folder works
				// with or without a trailing separator.
				if (! (fileName).EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					fileName = fileName + System.IO.Path.DirectorySeparatorChar;
				}
				// For example, periodStart on day 45 of its year with CalculateInterval returning
				// 9 gives quanefenInterval 10 and the file name Q-Max04510.TXT inside the report
				// folder.
				fileName = fileName + "Q-Max" + periodStart.DayOfYear.ToString("000") + quanefenInterval.ToString("00") + ".TXT";
				// CreateText replaces any file with the same name, so a second run for the same
				// period overwrites the first file.
				xmlFile = System.IO.File.CreateText(fileName);

				xmlFile.WriteLine("Q-Max, 0");
			
				if (isTimeToCollectDemandData) 
				{
					DataSet ds;
					foreach (KeyValuePair<Guid, jaltaRen.WFM.Controller.Common.Types.QueueDevice> device in m_QueueDevices)
					{
						// Each device gets its own command using the default connection string, so
						// one query runs per device per period.
						Cmd_proc_Reports_UK_Quanefen_Integration cmd = new Cmd_proc_Reports_UK_Quanefen_Integration();
						cmd.PIn_FKDevice = device.Key;
						cmd.PIn_IsGroup = false;
						// The start and end dates are both the period's day, and the high and low
						// intervals are both the zero-based interval, which limits each query to
						// that single interval.
						cmd.PIn_StartDate = periodStart.Date;
						cmd.PIn_EndDate = periodStart.Date;
						cmd.PIn_FKHighTimeInterval = flatInterval;
						cmd.PIn_FKLowTimeInterval = flatInterval;
						cmd.PIn_FKReportPeriodInterval = 1;
						ds = cmd.ExecuteDataSet();
						// Only the first row is written, using columns 2 through 5 by position,
						// and any further rows are ignored. A row with fewer than six columns
						// throws, which ends the whole file through the catch block.
						if (ds.Tables[0].Rows.Count != 0)
						{
							// The date and time come from periodStart, not from the data. For
							// example, month 3, day 5, hour 9 and minute 30 are printed as the
							// year followed by 0305, then 09:30.
							xmlFile.WriteLine("Q-Max, 1, {0}{1:00}{2:00}, {3:00}:{4:00}, \"{5}\", {6}, {7}, {8}",
								periodStart.Year,
								periodStart.Month,
								periodStart.Day,
								periodStart.Hour,
								periodStart.Minute,
								ds.Tables[0].Rows[0].ItemArray[2].ToString(),
								ds.Tables[0].Rows[0].ItemArray[3].ToString(),
								ds.Tables[0].Rows[0].ItemArray[4].ToString(),
								ds.Tables[0].Rows[0].ItemArray[5].ToString());
						}
						else
						{
							//since no contact was found, we will set the valu to 0 in Q-Max report
							xmlFile.WriteLine("Q-Max, 1, {0}{1:00}{2:00}, {3:00}:{4:00}, \"{5}\", {6}, {7}, {8}",
								periodStart.Year,
								periodStart.Month,
								periodStart.Day,
								periodStart.Hour,
								periodStart.Minute,
								device.Value.Reporting,
								"0",
								"0",
								"0");
						}
					} //End foreach
				}
				
				// The trailer is written only when nothing has thrown. A file closed by the catch
				// block has no trailer line.
				xmlFile.WriteLine("Q-Max, 9");			
				xmlFile.Close();
			}
			catch(Exception ex) 
			{
				// Any failure, including one query failing, is logged and swallowed; the writer is
				// then closed and the file may hold only part of the records.
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, string.Format("Q-Max connector failed to create historical data file. Error message: {0}.", ex.ToString()));
				// xmlFile is still null when the failure came before the writer was created, for
				// example in CalculateInterval or in CreateText itself.
				if (xmlFile != null)
				{
					xmlFile.Close();
				}
			}
		}

		protected override void SendCollectedDataToFTPServer()
		{
		} // end of SendCollectedDataToFTPServer()
	}
	
	/// <summary>
	/// Typed collection contract for rows, following the non-generic collection members but using
	/// the row type in place of object.
	/// </summary>
	public interface ICmd_proc_Reports_UK_Quanefen_IntegrationRowCollection 
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(Cmd_proc_Reports_UK_Quanefen_IntegrationRow[] array, int arrayIndex);
		ICmd_proc_Reports_UK_Quanefen_IntegrationRowEnumerator GetEnumerator();
	}

	/// <summary>
	/// Extends the collection contract with list operations typed like the non-generic IList,
	/// including an indexer that reads and replaces rows by position.
	/// </summary>
	public interface ICmd_proc_Reports_UK_Quanefen_IntegrationRowList : ICmd_proc_Reports_UK_Quanefen_IntegrationRowCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		int Add(Cmd_proc_Reports_UK_Quanefen_IntegrationRow value);
		void Clear();
		bool Contains(Cmd_proc_Reports_UK_Quanefen_IntegrationRow value);
		int IndexOf(Cmd_proc_Reports_UK_Quanefen_IntegrationRow value);
		void Insert(int index, Cmd_proc_Reports_UK_Quanefen_IntegrationRow value);
		void Remove(Cmd_proc_Reports_UK_Quanefen_IntegrationRow value);
		void RemoveAt(int index);
		Cmd_proc_Reports_UK_Quanefen_IntegrationRow this[int index] { get; set; }
	}

	/// <summary>
	/// Enumerator contract following the non-generic IEnumerator, with Current typed as a row.
	/// </summary>
	public interface ICmd_proc_Reports_UK_Quanefen_IntegrationRowEnumerator
	{
		Cmd_proc_Reports_UK_Quanefen_IntegrationRow Current { get; }
		bool MoveNext();
		void Reset();
	}
} // End jaltaRen.WFM.Controller.QuaneFen.Historical Namespace
