/*
 * Wraps the stored procedure [dbo].[proc_Forecasting_Queue_Group_Overmidnight] so callers can run
 * it and read its result rows. Each row carries a start time text plus an int and a double column
 * for each weekday, Monday to Sunday. A command instance holds six input values, each with a flag
 * recording whether it was assigned. Each of the four execute methods builds an identical
 * parameter list from those values. It then returns either a live reader, a DataSet, a DataSet
 * table filled in place, or a typed row collection, and stores the return value and a row count on
 * the instance. The static overloads create an instance, assign every input and run one of the
 * instance methods.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	using System.Data.SqlClient;
	using System.Text;

	/// <summary>Recordset class for [dbo].[proc_Forecasting_Queue_Group_Overmidnight].</summary>
	[System.Serializable]
	public class Cmd_proc_Forecasting_Queue_Group_OvermidnightRow
	{
		#region Constructors
		/// <summary>
		/// Leaves every field at its SQL Null default, so an empty row reports IsNull for all
		/// fifteen values until properties are set.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_Group_OvermidnightRow()
		{
		}
		/// <summary>
		/// The reader must already be positioned on a row (Read returned true); this constructor
		/// reads the current row only and never advances the reader.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_Group_OvermidnightRow( System.Data.SqlClient.SqlDataReader reader )
		{
			LoadFromReader( reader );
		}
		#endregion Constructors

		#region Fields
		/// <summary>
		/// Each field starts as the SqlTypes Null value, so a DBNull column or a skipped load stays
		/// distinguishable from a real zero or empty string.
		/// </summary>
		protected System.Data.SqlTypes.SqlString _starttime = System.Data.SqlTypes.SqlString.Null;
		/// <summary>
		/// Calls offered use SqlInt32 and manned agents use SqlDouble, matching the GetInt32 and
		/// GetDouble calls in LoadFromReader.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _monday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _monday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		protected System.Data.SqlTypes.SqlInt32 _tuesday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _tuesday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		protected System.Data.SqlTypes.SqlInt32 _wednesday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _wednesday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		protected System.Data.SqlTypes.SqlInt32 _thursday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _thursday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		protected System.Data.SqlTypes.SqlInt32 _friday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _friday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		protected System.Data.SqlTypes.SqlInt32 _saturday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _saturday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		protected System.Data.SqlTypes.SqlInt32 _sunday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlDouble _sunday_MannedAgents = System.Data.SqlTypes.SqlDouble.Null;
		#endregion Fields

		#region Methods
		/// <summary>
		/// Maps columns purely by ordinal: 0 is the start time, then each weekday from Monday to
		/// Sunday takes a pair, calls offered at the odd ordinal and manned agents at the following
		/// even one. For example, Thursday reads ordinals 7 and 8. Reordering the procedure's
		/// select list shifts every value into the wrong property.
		/// </summary>
		protected void LoadFromReader( System.Data.SqlClient.SqlDataReader reader )
		{
			// A null or closed reader is ignored rather than rejected, so the row keeps all its
			// Null defaults instead of throwing.
			if ( ( reader != null ) && !reader.IsClosed )
			{
				// Columns that are DBNull are skipped, so the field keeps its Null default. For
				// example, DBNull at ordinal 3 leaves Tuesday_CallsOffered.IsNull true.
				if ( !reader.IsDBNull( 0 ) ) { _starttime = reader.GetString( 0 ); }
				// GetInt32 and GetDouble do not convert, so a column of another SQL type at this
				// ordinal throws InvalidCastException from the reader.
				if ( !reader.IsDBNull( 1 ) ) { _monday_CallsOffered = reader.GetInt32( 1 ); }
				if ( !reader.IsDBNull( 2 ) ) { _monday_MannedAgents = reader.GetDouble( 2 ); }
				if ( !reader.IsDBNull( 3 ) ) { _tuesday_CallsOffered = reader.GetInt32( 3 ); }
				if ( !reader.IsDBNull( 4 ) ) { _tuesday_MannedAgents = reader.GetDouble( 4 ); }
				if ( !reader.IsDBNull( 5 ) ) { _wednesday_CallsOffered = reader.GetInt32( 5 ); }
				if ( !reader.IsDBNull( 6 ) ) { _wednesday_MannedAgents = reader.GetDouble( 6 ); }
				if ( !reader.IsDBNull( 7 ) ) { _thursday_CallsOffered = reader.GetInt32( 7 ); }
				if ( !reader.IsDBNull( 8 ) ) { _thursday_MannedAgents = reader.GetDouble( 8 ); }
				if ( !reader.IsDBNull( 9 ) ) { _friday_CallsOffered = reader.GetInt32( 9 ); }
				if ( !reader.IsDBNull( 10 ) ) { _friday_MannedAgents = reader.GetDouble( 10 ); }
				if ( !reader.IsDBNull( 11 ) ) { _saturday_CallsOffered = reader.GetInt32( 11 ); }
				if ( !reader.IsDBNull( 12 ) ) { _saturday_MannedAgents = reader.GetDouble( 12 ); }
				if ( !reader.IsDBNull( 13 ) ) { _sunday_CallsOffered = reader.GetInt32( 13 ); }
				if ( !reader.IsDBNull( 14 ) ) { _sunday_MannedAgents = reader.GetDouble( 14 ); }
			}
		}
		#endregion Methods

		#region Properties
		/// <summary>
		/// The lower-case property name mirrors the result column; renaming it changes the public
		/// surface that callers and data binding see.
		/// </summary>
		public System.Data.SqlTypes.SqlString starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Monday_CallsOffered
		{
			get { return _monday_CallsOffered; }
			set { _monday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Monday_MannedAgents
		{
			get { return _monday_MannedAgents; }
			set { _monday_MannedAgents = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Tuesday_CallsOffered
		{
			get { return _tuesday_CallsOffered; }
			set { _tuesday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Tuesday_MannedAgents
		{
			get { return _tuesday_MannedAgents; }
			set { _tuesday_MannedAgents = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Wednesday_CallsOffered
		{
			get { return _wednesday_CallsOffered; }
			set { _wednesday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Wednesday_MannedAgents
		{
			get { return _wednesday_MannedAgents; }
			set { _wednesday_MannedAgents = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Thursday_CallsOffered
		{
			get { return _thursday_CallsOffered; }
			set { _thursday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Thursday_MannedAgents
		{
			get { return _thursday_MannedAgents; }
			set { _thursday_MannedAgents = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Friday_CallsOffered
		{
			get { return _friday_CallsOffered; }
			set { _friday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Friday_MannedAgents
		{
			get { return _friday_MannedAgents; }
			set { _friday_MannedAgents = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Saturday_CallsOffered
		{
			get { return _saturday_CallsOffered; }
			set { _saturday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Saturday_MannedAgents
		{
			get { return _saturday_MannedAgents; }
			set { _saturday_MannedAgents = value; }
		}
		public System.Data.SqlTypes.SqlInt32 Sunday_CallsOffered
		{
			get { return _sunday_CallsOffered; }
			set { _sunday_CallsOffered = value; }
		}
		public System.Data.SqlTypes.SqlDouble Sunday_MannedAgents
		{
			get { return _sunday_MannedAgents; }
			set { _sunday_MannedAgents = value; }
		}
		#endregion Properties
	}

	/// <summary>Command class for [dbo].[proc_Forecasting_Queue_Group_Overmidnight].</summary>
	public class Cmd_proc_Forecasting_Queue_Group_Overmidnight
	{
		#region Constructors
		/// <summary>
		/// Chains to the string constructor with the value from
		/// ConnectionUtilty.GetConnectionString(), so that call runs whenever this constructor is
		/// used, including from the static helpers that replace the string afterwards.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_Group_Overmidnight() : this( ConnectionUtilty.GetConnectionString() )
		{
		}
		/// <summary>
		/// The connection string is only stored here; nothing connects until one of the execute
		/// methods opens a new connection.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_Group_Overmidnight( string connectionString )
		{
			this.ConnectionString = connectionString;
		}
		#endregion Constructors

		#region Fields
		/// <summary>
		/// Every execute method builds a fresh SqlConnection from this value, so changing it
		/// between calls takes effect on the next call.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Starts at -1 and keeps that value until ExecuteDataSet, FillDataSet or Execute assigns
		/// it. ExecuteReader never changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Defaults to 0 and is overwritten only when the return value parameter comes back with a
		/// non-null, non-DBNull value, so it can hold a result from an earlier call.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each Set flag becomes true on any assignment through the matching property, even an
		/// assignment of Null. The execute methods use the flag to choose between an explicit NULL
		/// and an unset parameter.
		/// </summary>
		protected bool _fKDeviceSet;
		protected System.Data.SqlTypes.SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;
		protected bool _startDateSet;
		protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected bool _endDateSet;
		protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected bool _fKLowTimeIntervalSet;
		protected System.Data.SqlTypes.SqlInt32 _fKLowTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		protected bool _fKHighTimeIntervalSet;
		protected System.Data.SqlTypes.SqlInt32 _fKHighTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		protected bool _fKReportPeriodIntervalSet;
		protected System.Data.SqlTypes.SqlInt32 _fKReportPeriodInterval = System.Data.SqlTypes.SqlInt32.Null;
		#endregion Fields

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
		public  System.Data.SqlTypes.SqlGuid PIn_FKDevice
		{
			get { return _fKDevice; }
			// Assigning SqlGuid.Null here still sets the flag, so the execute methods send an
			// explicit NULL rather than leaving the parameter value unset.
			set { _fKDevice = value; _fKDeviceSet = true; }
		}
		public  System.Data.SqlTypes.SqlDateTime PIn_StartDate
		{
			get { return _startDate; }
			set { _startDate = value; _startDateSet = true; }
		}
		public  System.Data.SqlTypes.SqlDateTime PIn_EndDate
		{
			get { return _endDate; }
			set { _endDate = value; _endDateSet = true; }
		}
		public  System.Data.SqlTypes.SqlInt32 PIn_FKLowTimeInterval
		{
			get { return _fKLowTimeInterval; }
			set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
		}
		public  System.Data.SqlTypes.SqlInt32 PIn_FKHighTimeInterval
		{
			get { return _fKHighTimeInterval; }
			set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
		}
		public  System.Data.SqlTypes.SqlInt32 PIn_FKReportPeriodInterval
		{
			get { return _fKReportPeriodInterval; }
			set { _fKReportPeriodInterval = value; _fKReportPeriodIntervalSet = true; }
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Builds the parameter list, opens the connection and returns an open reader over the
		/// result. It does not update RecordsAffected.
		/// </summary>
		public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
		{
			System.Data.SqlClient.SqlDataReader _result = null;
			System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection( ConnectionString );
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_Forecasting_Queue_Group_Overmidnight]";
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter myParameter;
				// The return value parameter is added first and kept in returnValueParameter so
				// its value can be read back after execution.
				myParameter = myCommand.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter returnValueParameter = myParameter;
				myParameter = myCommand.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				// The value is assigned when the property was set or holds a non-null value. When
				// neither holds, Value stays null, and SqlClient then lets the procedure use its
				// own default for that parameter. Example: a fresh instance with only
				// PIn_StartDate set sends @StartDate and leaves the other five without a value.
				if ( _fKDeviceSet || !PIn_FKDevice.IsNull ) { myParameter.Value = PIn_FKDevice; }
				myParameter = myCommand.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _startDateSet || !PIn_StartDate.IsNull ) { myParameter.Value = PIn_StartDate; }
				myParameter = myCommand.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _endDateSet || !PIn_EndDate.IsNull ) { myParameter.Value = PIn_EndDate; }
				myParameter = myCommand.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull ) { myParameter.Value = PIn_FKLowTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull ) { myParameter.Value = PIn_FKHighTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull ) { myParameter.Value = PIn_FKReportPeriodInterval; }
				// The connection is opened only after every parameter is added, so a failure while
				// building parameters never leaves a connection open.
				myConnection.Open();
				// CloseConnection ties the connection's lifetime to the returned reader. The
				// caller owns the reader and must close or dispose it. Doing so releases the
				// connection, so the finally block disposes the connection only if no reader was
				// returned.
				_result = myCommand.ExecuteReader( System.Data.CommandBehavior.CloseConnection );
				if ( ( returnValueParameter.Value != null ) && ( returnValueParameter.Value != System.DBNull.Value ) ) { _returnValue = (int)returnValueParameter.Value; }
			}
			finally
			{
				if ( _result == null ) { myConnection.Dispose(); }
				myCommand.Dispose();
			}
			return _result;
		}
		/// <summary>
		/// Fills a new DataSet with every result set the procedure returns, then closes the
		/// connection before returning, so the result stays usable with no open connection.
		/// </summary>
		public virtual System.Data.DataSet ExecuteDataSet()
		{
			System.Data.DataSet _result = new System.Data.DataSet();
			System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection( ConnectionString );
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_Forecasting_Queue_Group_Overmidnight]";
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter myParameter;
				myParameter = myCommand.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter returnValueParameter = myParameter;
				myParameter = myCommand.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKDeviceSet || !PIn_FKDevice.IsNull ) { myParameter.Value = PIn_FKDevice; }
				myParameter = myCommand.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _startDateSet || !PIn_StartDate.IsNull ) { myParameter.Value = PIn_StartDate; }
				myParameter = myCommand.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _endDateSet || !PIn_EndDate.IsNull ) { myParameter.Value = PIn_EndDate; }
				myParameter = myCommand.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull ) { myParameter.Value = PIn_FKLowTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull ) { myParameter.Value = PIn_FKHighTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull ) { myParameter.Value = PIn_FKReportPeriodInterval; }
				myConnection.Open();
				// Because the connection is already open, the adapter leaves it open after Fill,
				// and the finally block below closes it.
				System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter( myCommand );
				myAdapter.Fill( _result );
				// Only the first table's rows are counted. For example, 24 rows in the first
				// result set give RecordsAffected 24, and no result set at all gives 0.
				if ( _result.Tables.Count > 0 ) 
				{ 
					_recordsAffected = _result.Tables[0].Rows.Count;
				}
				else 
				{
					_recordsAffected = 0;
				}
				if ( ( returnValueParameter.Value != null ) && ( returnValueParameter.Value != System.DBNull.Value ) ) { _returnValue = (int)returnValueParameter.Value; }
			}
			finally
			{
				// Close runs only when the connection is still open, which also covers a failure
				// before Open; Dispose and the command's Dispose run in every case.
				if ( myConnection.State == System.Data.ConnectionState.Open ) { myConnection.Close(); }
				myConnection.Dispose();
				myCommand.Dispose();
			}
			return _result;
		}
		/// <summary>
		/// Loads the results into a caller-owned DataSet under tableName, so repeated calls or
		/// existing data in that table affect what the rows count below reports.
		/// </summary>
		public virtual void FillDataSet( System.Data.DataSet ds, string tableName )
		{
			// The checks run before any command or connection is created, so bad arguments never
			// reach the database.
			if ( ds == null )
			{
				throw new System.ArgumentNullException( "ds is null" );
			}
			// An empty table name is rejected the same way as null, both with
			// ArgumentNullException.
			if ( ( tableName == null ) || ( tableName.Length == 0 ) )
			{
				throw new System.ArgumentNullException( "tableName is null or not specified" );
			}
			System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection( ConnectionString );
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_Forecasting_Queue_Group_Overmidnight]";
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter myParameter;
				myParameter = myCommand.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter returnValueParameter = myParameter;
				myParameter = myCommand.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKDeviceSet || !PIn_FKDevice.IsNull ) { myParameter.Value = PIn_FKDevice; }
				myParameter = myCommand.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _startDateSet || !PIn_StartDate.IsNull ) { myParameter.Value = PIn_StartDate; }
				myParameter = myCommand.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _endDateSet || !PIn_EndDate.IsNull ) { myParameter.Value = PIn_EndDate; }
				myParameter = myCommand.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull ) { myParameter.Value = PIn_FKLowTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull ) { myParameter.Value = PIn_FKHighTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull ) { myParameter.Value = PIn_FKReportPeriodInterval; }
				myConnection.Open();
				System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter( myCommand );
				// The rows are filled into the table named tableName, and the count below reads
				// that same table, whatever other tables ds already held.
				myAdapter.Fill( ds, tableName );
				if ( ds.Tables.Contains( tableName ) ) 
				{ 
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				}
				else 
				{
					_recordsAffected = 0;
				}
				if ( ( returnValueParameter.Value != null ) && ( returnValueParameter.Value != System.DBNull.Value ) ) { _returnValue = (int)returnValueParameter.Value; }
			}
			finally
			{
				if ( myConnection.State == System.Data.ConnectionState.Open ) { myConnection.Close(); }
				myConnection.Dispose();
				myCommand.Dispose();
			}
		}
		/// <summary>
		/// Reads every row into a typed collection and closes the reader and connection before
		/// returning. An empty result gives an empty collection, not null.
		/// </summary>
		public virtual Cmd_proc_Forecasting_Queue_Group_OvermidnightRowCollection Execute()
		{
			Cmd_proc_Forecasting_Queue_Group_OvermidnightRowCollection _result = new Cmd_proc_Forecasting_Queue_Group_OvermidnightRowCollection();
			System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection( ConnectionString );
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_Forecasting_Queue_Group_Overmidnight]";
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter myParameter;
				myParameter = myCommand.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter returnValueParameter = myParameter;
				myParameter = myCommand.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKDeviceSet || !PIn_FKDevice.IsNull ) { myParameter.Value = PIn_FKDevice; }
				myParameter = myCommand.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _startDateSet || !PIn_StartDate.IsNull ) { myParameter.Value = PIn_StartDate; }
				myParameter = myCommand.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _endDateSet || !PIn_EndDate.IsNull ) { myParameter.Value = PIn_EndDate; }
				myParameter = myCommand.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull ) { myParameter.Value = PIn_FKLowTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull ) { myParameter.Value = PIn_FKHighTimeInterval; }
				myParameter = myCommand.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				myParameter.Direction = System.Data.ParameterDirection.Input;
				if ( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull ) { myParameter.Value = PIn_FKReportPeriodInterval; }
				myConnection.Open();
				// A plain ExecuteReader is used here because this method closes the connection
				// itself in its finally block.
				System.Data.SqlClient.SqlDataReader reader = myCommand.ExecuteReader();
				try
				{
					// Each Read moves to the next row, and the Row constructor reads that row
					// before the loop advances again.
					while ( reader.Read() )
					{
						// A new row object is created per record and copies the values out, so the
						// rows stay valid after the reader closes.
						Cmd_proc_Forecasting_Queue_Group_OvermidnightRow row = new Cmd_proc_Forecasting_Queue_Group_OvermidnightRow( reader );
						_result.Add( row );
					}
				}
				finally
				{
					// The reader is closed in the inner finally even when building a row throws,
					// so the connection can still be closed by the outer finally.
					if ( !reader.IsClosed ) 
					{
						reader.Close();
						// RecordsAffected is taken only after Close and only when this block did
						// the closing.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// The return value is read after the reader is closed, the point at which
				// SqlClient fills return and output parameters.
				if ( ( returnValueParameter.Value != null ) && ( returnValueParameter.Value != System.DBNull.Value ) ) { _returnValue = (int)returnValueParameter.Value; }
			}
			finally
			{
				if ( myConnection.State == System.Data.ConnectionState.Open ) { myConnection.Close(); }
				myConnection.Dispose();
				myCommand.Dispose();
			}
			return _result;
		}
		#endregion Methods

		#region Other
		/// <summary>
		/// Builds an exec text from the current input values and is not used by any execute method,
		/// which bind the same values as parameters instead.
		/// </summary>
		public override string ToString()
		{
			// The values follow the same order as the procedure parameters, separated by commas.
			System.Text.StringBuilder builder = new System.Text.StringBuilder("exec [dbo].[proc_Forecasting_Queue_Group_Overmidnight]");
			// The GUID and both dates are wrapped in single quotes. An unset SqlTypes value
			// formats as Null, so a fresh instance shows ' Null ' for each of these.
			builder.Append( string.Format( " '{0}' ,", PIn_FKDevice ) );
			builder.Append( string.Format( " '{0}' ,", PIn_StartDate ) );
			builder.Append( string.Format( " '{0}' ,", PIn_EndDate ) );
			// The three interval values are written without quotes. For example,
			// PIn_FKLowTimeInterval set to 5 appears as " 5 ,".
			builder.Append( string.Format( " {0} ,", PIn_FKLowTimeInterval ) );
			builder.Append( string.Format( " {0} ,", PIn_FKHighTimeInterval ) );
			builder.Append( string.Format( " {0} ", PIn_FKReportPeriodInterval ) );
			return builder.ToString();
		}
		#endregion Other

		#region Static
		/// <summary>
		/// Assigns all six inputs, which sets every Set flag, so a Null argument is sent as an
		/// explicit NULL instead of leaving the parameter value unset. The caller owns the returned
		/// reader and must close it to release the connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataReader ExecuteReader(
			string connectionString,
			System.Data.SqlTypes.SqlGuid fKDevice,
			System.Data.SqlTypes.SqlDateTime startDate,
			System.Data.SqlTypes.SqlDateTime endDate,
			System.Data.SqlTypes.SqlInt32 fKLowTimeInterval,
			System.Data.SqlTypes.SqlInt32 fKHighTimeInterval,
			System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval
		)
		{
			// The parameterless constructor runs first and the connection string is replaced on
			// the next line, so the passed connectionString is the one used for execution.
			Cmd_proc_Forecasting_Queue_Group_Overmidnight _cmd = new Cmd_proc_Forecasting_Queue_Group_Overmidnight();
			_cmd.ConnectionString = connectionString;
			// The assignment order does not matter, because the parameters are built only when the
			// instance method runs.
			_cmd.PIn_FKDevice = fKDevice;
			_cmd.PIn_StartDate = startDate;
			_cmd.PIn_EndDate = endDate;
			_cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			_cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			_cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return (System.Data.SqlClient.SqlDataReader)
				_cmd.ExecuteReader();
		}
		/// <summary>
		/// Runs the procedure once and returns the filled DataSet. The instance's ReturnValue and
		/// RecordsAffected are not reachable from here, since the instance is local to this method.
		/// </summary>
		public static System.Data.DataSet ExecuteDataSet(
			string connectionString,
			System.Data.SqlTypes.SqlGuid fKDevice,
			System.Data.SqlTypes.SqlDateTime startDate,
			System.Data.SqlTypes.SqlDateTime endDate,
			System.Data.SqlTypes.SqlInt32 fKLowTimeInterval,
			System.Data.SqlTypes.SqlInt32 fKHighTimeInterval,
			System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval
		)
		{
			Cmd_proc_Forecasting_Queue_Group_Overmidnight _cmd = new Cmd_proc_Forecasting_Queue_Group_Overmidnight();
			_cmd.ConnectionString = connectionString;
			_cmd.PIn_FKDevice = fKDevice;
			_cmd.PIn_StartDate = startDate;
			_cmd.PIn_EndDate = endDate;
			_cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			_cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			_cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return (System.Data.DataSet)
				_cmd.ExecuteDataSet();
		}
		/// <summary>
		/// Returns the typed row collection from the instance Execute. An empty result gives an
		/// empty collection, and database errors propagate to the caller after the connection is
		/// closed.
		/// </summary>
		public static Cmd_proc_Forecasting_Queue_Group_OvermidnightRowCollection Execute(
			string connectionString,
			System.Data.SqlTypes.SqlGuid fKDevice,
			System.Data.SqlTypes.SqlDateTime startDate,
			System.Data.SqlTypes.SqlDateTime endDate,
			System.Data.SqlTypes.SqlInt32 fKLowTimeInterval,
			System.Data.SqlTypes.SqlInt32 fKHighTimeInterval,
			System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval
		)
		{
			Cmd_proc_Forecasting_Queue_Group_Overmidnight _cmd = new Cmd_proc_Forecasting_Queue_Group_Overmidnight();
			_cmd.ConnectionString = connectionString;
			_cmd.PIn_FKDevice = fKDevice;
			_cmd.PIn_StartDate = startDate;
			_cmd.PIn_EndDate = endDate;
			_cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			_cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			_cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return (Cmd_proc_Forecasting_Queue_Group_OvermidnightRowCollection)
				_cmd.Execute();
		}
		#endregion Static
	}
}
