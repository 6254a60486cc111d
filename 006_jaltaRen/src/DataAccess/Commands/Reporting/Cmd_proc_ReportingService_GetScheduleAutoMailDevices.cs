/*
 * Wraps the stored procedure [dbo].[proc_ReportingService_GetScheduleAutoMailDevices], which takes
 * one schedule GUID and returns rows of four columns. Callers set PIn_ScheduleID on a command
 * instance and then run one of four execution shapes: a live reader, a new DataSet, a named table
 * in an existing DataSet, or a typed collection built by the row class reading columns by ordinal.
 * Each execution creates and disposes its own SqlCommand and connection, and stores the
 * procedure's return value on the instance. The static helpers create an instance, set the
 * connection string and ID, and run a single shape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRow
	/// <summary>
	/// Holds one result row. Every field starts as a SQL null, so a DBNull column leaves its field
	/// Null instead of throwing on the typed getter.
	/// </summary>
	[System.Serializable]
	public class Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRow
	{
		protected SqlGuid _fKReportSchedule = SqlGuid.Null;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected SqlGuid _fKGuidDevice = SqlGuid.Null;

		public Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRow()
		{
		}
		
		public Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRow( SqlDataReader reader )
		{
			this.LoadFromReader( reader );
		}

		/// <summary>
		/// Columns are read by ordinal 0 to 3, so the procedure's column order must stay as
		/// schedule GUID, device GUID, device type int, then the last GUID. The reader must already
		/// be positioned on a row by Read. A null or closed reader leaves all four fields Null.
		/// </summary>
		protected void LoadFromReader( SqlDataReader reader )
		{
			if( reader != null && !reader.IsClosed )
			{
				if( !reader.IsDBNull( 0 ) )
					_fKReportSchedule = reader.GetSqlGuid( 0 );

				if( !reader.IsDBNull( 1 ) )
					_fKDevice = reader.GetSqlGuid( 1 );

				if( !reader.IsDBNull( 2 ) )
					_fKDeviceType = reader.GetSqlInt32( 2 );

				if( !reader.IsDBNull( 3 ) )
					_fKGuidDevice = reader.GetSqlGuid( 3 );

			}
		}

		public SqlGuid FKReportSchedule
		{
			get{ return _fKReportSchedule; }
			set{ _fKReportSchedule = value; }
		}
		public SqlGuid FKDevice
		{
			get{ return _fKDevice; }
			set{ _fKDevice = value; }
		}
		public SqlInt32 FKDeviceType
		{
			get{ return _fKDeviceType; }
			set{ _fKDeviceType = value; }
		}
		public SqlGuid FKGuidDevice
		{
			get{ return _fKGuidDevice; }
			set{ _fKGuidDevice = value; }
		}
	}
	#endregion

	public class Cmd_proc_ReportingService_GetScheduleAutoMailDevices
	{
		#region Constructors
		/// <summary>
		/// The connection string comes from ConnectionUtilty.GetConnectionString(). The static
		/// helpers use this constructor and then overwrite ConnectionString, so that lookup still
		/// runs on every helper call.
		/// </summary>
		public Cmd_proc_ReportingService_GetScheduleAutoMailDevices() : this( ConnectionUtilty.GetConnectionString() )
		{
		}
		
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute sets it. ExecuteReader never
		/// changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Keeps the value from the last execution that received one, because reusing an instance
		/// does not reset it.
		/// </summary>
		protected int _returnValue = 0;
		/// <summary>
		/// Records that the caller assigned the parameter, even when the value assigned is
		/// SqlGuid.Null.
		/// </summary>
		protected bool _scheduleIDSet = false;
		protected SqlGuid _scheduleID = SqlGuid.Null;

		public Cmd_proc_ReportingService_GetScheduleAutoMailDevices( string connectionString )
		{
			ConnectionString = connectionString;
		}
		#endregion
		#region Properties
		public string ConnectionString
		{
			get{ return _connectionString; }
			set{ _connectionString = value; }
		}
		
		public int ReturnValue
		{
			get{ return _returnValue; }
		}
		
		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}
		
		public SqlGuid PIn_ScheduleID
		{
			get {return _scheduleID;}
			set 
			{ 
				_scheduleID = value;
				_scheduleIDSet = true;
			}
		}
		#endregion
		#region ExecuteReader
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null; 
			SqlCommand cmd = new SqlCommand();

			SqlConnection conn = new SqlConnection( ConnectionString );
			
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetScheduleAutoMailDevices]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter param;
				param = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramPIn_ScheduleID = cmd.Parameters.Add( "@ScheduleID", SqlDbType.UniqueIdentifier );
				paramPIn_ScheduleID.Direction = ParameterDirection.Input;
				// On a fresh instance nothing is assigned here. After PIn_ScheduleID =
				// SqlGuid.Null, the flag is true, so SqlGuid.Null is assigned explicitly.
				if( this._scheduleIDSet || !this.PIn_ScheduleID.IsNull )
				{
					paramPIn_ScheduleID.Value = this.PIn_ScheduleID;
				}
				conn.Open();
				// CloseConnection ties the connection's lifetime to the reader. The caller owns
				// the returned reader, and closing it closes the connection.
				reader = cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( param.Value != null && param.Value != DBNull.Value )
				{
					_returnValue = (int)param.Value;
				}

			}
			finally
			{
				// The command is always disposed here; the connection stays open only when a reader
				// is handed back to the caller.
				if( reader == null )
				{
					// Reaching this branch with a null reader means Open or ExecuteReader threw.
					// The connection is freed here because no reader will ever close it.
					conn.Dispose();
				}
				cmd.Dispose();
			}
			
			//conn closed by reader.Close()
			
			return reader;
		}
		#endregion
		#region ExecuteDataSet
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();

			SqlCommand cmd = new SqlCommand();

			SqlConnection conn = new SqlConnection( ConnectionString );

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetScheduleAutoMailDevices]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter param;
				param = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramPIn_ScheduleID = cmd.Parameters.Add( "@ScheduleID", SqlDbType.UniqueIdentifier );
				paramPIn_ScheduleID.Direction = ParameterDirection.Input;
				if( this._scheduleIDSet || !this.PIn_ScheduleID.IsNull )
				{
					paramPIn_ScheduleID.Value = this.PIn_ScheduleID;
				}
				conn.Open();
				// The connection is already open, so the adapter leaves it open after Fill. The
				// finally block below closes it.
				new SqlDataAdapter( cmd ).Fill( ds );

				// Counts only the first table's rows. For example, three devices for the schedule
				// give 3.
				_recordsAffected = ds.Tables[0].Rows.Count;
				
				if( param.Value != null && param.Value != DBNull.Value )
				{
					_returnValue = (int)param.Value;
				}

			}
			finally
			{
				if( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				
				cmd.Dispose();
			}

			return ds;
		}
		#endregion
		#region FillDataSet
		/// <summary>
		/// Appends the procedure's rows to the caller's DataSet under tableName. If that table
		/// already exists, the count below is its total rows. For example, 2 existing rows plus 3
		/// fetched give 5.
		/// </summary>
		public virtual void FillDataSet( DataSet ds, string tableName )
		{
			if( ds == null )
			{
				throw new ArgumentNullException( "ds is null" );
			}
			
			if( tableName == null || tableName.Length == 0 )
			{
				throw new ArgumentNullException( "tableName is null or not specified" );
			}

			SqlCommand cmd = new SqlCommand();

			SqlConnection conn = new SqlConnection( ConnectionString );

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetScheduleAutoMailDevices]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter param;
				param = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramPIn_ScheduleID = cmd.Parameters.Add( "@ScheduleID", SqlDbType.UniqueIdentifier );
				paramPIn_ScheduleID.Direction = ParameterDirection.Input;
				if( this._scheduleIDSet || !this.PIn_ScheduleID.IsNull )
				{
					paramPIn_ScheduleID.Value = this.PIn_ScheduleID;
				}
				conn.Open();

				SqlDataAdapter da = new SqlDataAdapter( cmd );
				da.Fill( ds, tableName );

				_recordsAffected = ds.Tables[tableName].Rows.Count;

				if( param.Value != null && param.Value != DBNull.Value )
				{
					_returnValue = (int)param.Value;
				}
			}
			finally
			{
				// The connection is closed and disposed whether Fill succeeded or threw. The
				// caller's DataSet keeps whatever rows were filled before any failure.
				if( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				
				cmd.Dispose();
			}
		}
		#endregion

		#region Execute
		public virtual Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRowCollection collection = new Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRowCollection();

			SqlCommand cmd = new SqlCommand();

			SqlConnection conn = new SqlConnection( ConnectionString );
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetScheduleAutoMailDevices]";
				cmd.CommandType = CommandType.StoredProcedure;
				
			
				SqlParameter param;
				param = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramPIn_ScheduleID = cmd.Parameters.Add( "@ScheduleID", SqlDbType.UniqueIdentifier );
				paramPIn_ScheduleID.Direction = ParameterDirection.Input;
				if( this._scheduleIDSet || !this.PIn_ScheduleID.IsNull )
				{
					paramPIn_ScheduleID.Value = this.PIn_ScheduleID;
				}
				conn.Open();
				// Unlike ExecuteReader, this call does not pass CloseConnection. The outer finally
				// closes the connection after the rows are copied.
				SqlDataReader reader = cmd.ExecuteReader();
			
				try
				{
					while( reader.Read() )
					{
						// Copies the four columns at the current position, so no row object
						// depends on the reader after this loop.
						Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRow row = new Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRow( reader );

						collection.Add( row );

					}
				}
				finally
				{
					// The reader is closed even if building a row throws partway through. Rows
					// added before the failure stay in the collection, but the exception still
					// propagates to the caller.
					if ( !reader.IsClosed )
					{
						reader.Close();
						// Read after Close. It is the count SQL Server reports for inserts,
						// updates and deletes, not the number of rows read in the loop.
						this._recordsAffected = reader.RecordsAffected;
					}
				}

				// Return and output parameters are filled in once the reader has been closed,
				// which is why this check comes after the inner finally.
				if( param.Value != null && param.Value != DBNull.Value )
				{
					_returnValue = (int)param.Value;
				}

			}
			finally
			{
				if( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				
				cmd.Dispose();
			}

			return collection;
		}
		#endregion

		#region Static execute implementation methods

		/// <summary>
		/// Each static helper always assigns scheduleID through the property, so the parameter is
		/// sent even when scheduleID is SqlGuid.Null.
		/// </summary>
		public static SqlDataReader ExecuteReader( string connectionString
			, SqlGuid scheduleID)
		{
			
			Cmd_proc_ReportingService_GetScheduleAutoMailDevices cmd = new Cmd_proc_ReportingService_GetScheduleAutoMailDevices();

			cmd.ConnectionString = connectionString;
			cmd.PIn_ScheduleID = scheduleID;

			return cmd.ExecuteReader();
		}

		public static DataSet ExecuteDataSet( string connectionString
			, SqlGuid scheduleID)
		{
			
			Cmd_proc_ReportingService_GetScheduleAutoMailDevices cmd = new Cmd_proc_ReportingService_GetScheduleAutoMailDevices();

			cmd.ConnectionString = connectionString;
			cmd.PIn_ScheduleID = scheduleID;

			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Returns the typed collection. The return value and record count stay on the discarded
		/// instance and cannot be read by the caller.
		/// </summary>
		public static Cmd_proc_ReportingService_GetScheduleAutoMailDevicesRowCollection Execute( string connectionString
			, SqlGuid scheduleID)
		{
			
			Cmd_proc_ReportingService_GetScheduleAutoMailDevices cmd = new Cmd_proc_ReportingService_GetScheduleAutoMailDevices();

			cmd.ConnectionString = connectionString;
			cmd.PIn_ScheduleID = scheduleID;

			return cmd.Execute();
		}
		#endregion
	}
}
