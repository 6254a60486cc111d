/*
 * Runs the proc_ReportingService_GetSingleReportSchedule stored procedure for one schedule ID and
 * returns its result in one of four forms: an open reader, a new DataSet, rows added to a caller's
 * DataSet, or a collection of typed row objects. Each instance method builds its own SqlCommand
 * and SqlConnection from the stored connection string. It sends the ID only when it was assigned
 * or is non-null, and copies a non-null @RETURN_VALUE into ReturnValue. The row class copies one
 * reader row into nullable SQL-typed fields by column position. The static helpers wrap
 * construction, parameter setup and one call.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	
	// <summary>
	// The Cmd_proc_ReportingService_GetSingleReportScheduleRow class represents a
	// single row in the Cmd_proc_ReportingService_GetSingleReportScheduleRowCollection collection.
	//
	// <para>
	// The Cmd_proc_ReportingService_GetSingleReportScheduleRowCollection collection contains the result returned by the proc_ReportingService_GetSingleReportSchedule
	// stored procedure.
	// </para>
	// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleReportScheduleRow
	{
		/// <summary>
		/// Every field starts as its type's Null. A column that is DB null, or a row never loaded,
		/// therefore reads back as Null rather than a default such as Guid.Empty or 0.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
		protected SqlString _name = SqlString.Null;
		protected SqlDateTime _runNextDate = SqlDateTime.Null;
		protected SqlDateTime _fromDate = SqlDateTime.Null;
		protected SqlGuid _fKUser = SqlGuid.Null;
		protected SqlInt32 _fKRunTime = SqlInt32.Null;
		protected SqlInt32 _fKTimeSpan = SqlInt32.Null;
		protected SqlInt32 _fKStartInterval = SqlInt32.Null;
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlInt32 _scheduleType = SqlInt32.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _runTimeDescription = SqlString.Null;
		protected SqlString _timeSpanDescription = SqlString.Null;
		protected SqlString _startTime = SqlString.Null;
		protected SqlString _mailGroupName = SqlString.Null;
		
		/// <summary>
		/// Leaves every field Null, so values come only from the property setters.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleReportScheduleRow()
		{
		}
		
		/// <summary>
		/// Copies the reader's current row, so the caller must already have called Read and must
		/// not advance the reader until this returns.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleReportScheduleRow(SqlDataReader reader)
		{
			LoadFromReader( reader );
		}
		
		//<summary>
		// Loads a row from a SqlDataReader into this class instance.
		//<summary>
		protected void LoadFromReader( SqlDataReader reader)
		{
			// A null or closed reader is ignored, which leaves every field Null instead of
			// throwing.
			if (reader != null && !reader.IsClosed) 
			{
				// Columns are read by position 0 to 18, so the procedure's select list must keep
				// this order and these types; a typed getter used on a column of another type
				// throws.
				if (!reader.IsDBNull(0)) {
					// The Guid converts implicitly to SqlGuid; a DB null skips the assignment and
					// keeps the Null default.
					_pkey = reader.GetGuid(0);
				}
				if (!reader.IsDBNull(1)) {
					_name = reader.GetString(1);
				}
				if (!reader.IsDBNull(2)) {
					_runNextDate = reader.GetDateTime(2);
				}
				if (!reader.IsDBNull(3)) {
					_fromDate = reader.GetDateTime(3);
				}
				if (!reader.IsDBNull(4)) {
					_fKUser = reader.GetGuid(4);
				}
				if (!reader.IsDBNull(5)) {
					_fKRunTime = reader.GetInt32(5);
				}
				if (!reader.IsDBNull(6)) {
					_fKTimeSpan = reader.GetInt32(6);
				}
				if (!reader.IsDBNull(7)) {
					_fKStartInterval = reader.GetInt32(7);
				}
				if (!reader.IsDBNull(8)) {
					_excelDistIncludeChart = reader.GetBoolean(8);
				}
				if (!reader.IsDBNull(9)) {
					_excelDistFKMailGroup = reader.GetGuid(9);
				}
				if (!reader.IsDBNull(10)) {
					_excelDistPrintOut = reader.GetBoolean(10);
				}
				if (!reader.IsDBNull(11)) {
					_excelDistFKMailContact = reader.GetGuid(11);
				}
				if (!reader.IsDBNull(12)) {
					_excelDistEmailSpecifiedAddress = reader.GetString(12);
				}
				if (!reader.IsDBNull(13)) {
					_scheduleType = reader.GetInt32(13);
				}
				if (!reader.IsDBNull(14)) {
					_loginUserName = reader.GetString(14);
				}
				if (!reader.IsDBNull(15)) {
					_runTimeDescription = reader.GetString(15);
				}
				if (!reader.IsDBNull(16)) {
					_timeSpanDescription = reader.GetString(16);
				}
				if (!reader.IsDBNull(17)) {
					_startTime = reader.GetString(17);
				}
				if (!reader.IsDBNull(18)) {
					_mailGroupName = reader.GetString(18);
				}
			}
		}
		
		/// <summary>
		/// The properties pass the fields through unchanged, so callers should check IsNull before
		/// reading Value, since Value on a Null SQL type throws.
		/// </summary>
		public SqlGuid Pkey
		{
			get
			{
				return _pkey;
			}
			set 
			{ 
				_pkey = value;
			}
		}
		public SqlString Name
		{
			get
			{
				return _name;
			}
			set 
			{ 
				_name = value;
			}
		}
		public SqlDateTime RunNextDate
		{
			get
			{
				return _runNextDate;
			}
			set 
			{ 
				_runNextDate = value;
			}
		}
		public SqlDateTime FromDate
		{
			get
			{
				return _fromDate;
			}
			set 
			{ 
				_fromDate = value;
			}
		}
		public SqlGuid FKUser
		{
			get
			{
				return _fKUser;
			}
			set 
			{ 
				_fKUser = value;
			}
		}
		public SqlInt32 FKRunTime
		{
			get
			{
				return _fKRunTime;
			}
			set 
			{ 
				_fKRunTime = value;
			}
		}
		public SqlInt32 FKTimeSpan
		{
			get
			{
				return _fKTimeSpan;
			}
			set 
			{ 
				_fKTimeSpan = value;
			}
		}
		public SqlInt32 FKStartInterval
		{
			get
			{
				return _fKStartInterval;
			}
			set 
			{ 
				_fKStartInterval = value;
			}
		}
		public SqlBoolean ExcelDistIncludeChart
		{
			get
			{
				return _excelDistIncludeChart;
			}
			set 
			{ 
				_excelDistIncludeChart = value;
			}
		}
		public SqlGuid ExcelDistFKMailGroup
		{
			get
			{
				return _excelDistFKMailGroup;
			}
			set 
			{ 
				_excelDistFKMailGroup = value;
			}
		}
		public SqlBoolean ExcelDistPrintOut
		{
			get
			{
				return _excelDistPrintOut;
			}
			set 
			{ 
				_excelDistPrintOut = value;
			}
		}
		public SqlGuid ExcelDistFKMailContact
		{
			get
			{
				return _excelDistFKMailContact;
			}
			set 
			{ 
				_excelDistFKMailContact = value;
			}
		}
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get
			{
				return _excelDistEmailSpecifiedAddress;
			}
			set 
			{ 
				_excelDistEmailSpecifiedAddress = value;
			}
		}
		public SqlInt32 ScheduleType
		{
			get
			{
				return _scheduleType;
			}
			set 
			{ 
				_scheduleType = value;
			}
		}
		public SqlString LoginUserName
		{
			get
			{
				return _loginUserName;
			}
			set 
			{ 
				_loginUserName = value;
			}
		}
		public SqlString RunTimeDescription
		{
			get
			{
				return _runTimeDescription;
			}
			set 
			{ 
				_runTimeDescription = value;
			}
		}
		public SqlString TimeSpanDescription
		{
			get
			{
				return _timeSpanDescription;
			}
			set 
			{ 
				_timeSpanDescription = value;
			}
		}
		public SqlString StartTime
		{
			get
			{
				return _startTime;
			}
			set 
			{ 
				_startTime = value;
			}
		}
		public SqlString MailGroupName
		{
			get
			{
				return _mailGroupName;
			}
			set 
			{ 
				_mailGroupName = value;
			}
		}
	}
	
	//<summary>
	// Represents the parameters and results of the proc_ReportingService_GetSingleReportSchedule stored procedure.
	//<summary>
	public class Cmd_proc_ReportingService_GetSingleReportSchedule
	{
		/// <summary>
		/// Read at each execute call, so a change takes effect on the next call.
		/// </summary>
		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until an execute method sets it. ExecuteDataSet and FillDataSet store the
		/// number of rows returned, while Execute stores the reader's RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;
		
		protected SqlGuid _scheduleID = SqlGuid.Null;
		/// <summary>
		/// Records that PIn_ScheduleID was assigned, even to SqlGuid.Null, so an explicit null can
		/// be told apart from a property never touched.
		/// </summary>
		protected bool _scheduleIDSet = false;
		
		protected int _returnValue;
		
		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleReportSchedule() : 
				this(ConnectionUtilty.GetConnectionString())
		{ 
		}
		
		public Cmd_proc_ReportingService_GetSingleReportSchedule(string connectionString)
		{
			this.ConnectionString = connectionString;
		}
		
		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
			
			set
			{
				_connectionString = value;
			}
		}
		
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}
		
		//<summary>
		// Number of records affected by the SQL statement.
		//<summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>
		/// Setting this, even to SqlGuid.Null, marks the ID as supplied for every later execute
		/// call on this instance.
		/// </summary>
		public SqlGuid PIn_ScheduleID
		{
			set 
			{ 
				_scheduleID = value;
				_scheduleIDSet = true;
			}
			get
			{
				return _scheduleID;
			}
		}
		
		/// <summary>
		/// Builds the same command as the other execute methods and returns the reader positioned
		/// before the first row. It does not update RecordsAffected.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{			
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				// Configure command
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleReportSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter p;
				SqlParameter returnParam;
				
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;
				p = cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				// Example: a new instance with no ID assigned fails both tests and leaves p.Value
				// unset. After PIn_ScheduleID = SqlGuid.Null the flag is true, so Null is assigned
				// and goes out as a database NULL.
				if (_scheduleIDSet || !(PIn_ScheduleID.IsNull)) 
				{
					p.Value = PIn_ScheduleID;
				}
				cn.Open();
				// CommandBehavior.CloseConnection hands the connection to the reader, so the
				// caller must close or dispose the returned reader to release it; this method
				// closes the connection only when no reader is returned.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				
				// Get return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value) {
					_returnValue = (int) returnParam.Value;
				}
				
			}
			finally
			{
				// A null reader means the connection open or the command failed, so the connection
				// is disposed here; otherwise the returned reader owns it.
				if (reader == null) {
					cn.Dispose();
				}
				cmd.Dispose();
			}
			return reader;
		}
		
		/// <summary>
		/// Loads every result set of the procedure into a new DataSet and returns it, with the
		/// connection closed before returning.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				// Configure command
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleReportSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter p;
				SqlParameter returnParam;
				
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;
				p = cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_scheduleIDSet || !(PIn_ScheduleID.IsNull)) 
				{
					p.Value = PIn_ScheduleID;
				}
				cn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// Counts only the first table's rows, for example 1 when the schedule is found and
				// 0 when it is not, so it reflects rows returned rather than rows changed.
				_recordsAffected = ds.Tables[0].Rows.Count;
				
				// Get return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value) {
					_returnValue = (int) returnParam.Value;
				}
				
			}
			finally
			{
				// The connection was opened before Fill, so the adapter leaves it open and it has
				// to be closed here.
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}
		
		/// <summary>
		/// Adds the procedure's result to the caller's DataSet under tableName instead of creating
		/// a new DataSet. Both arguments are checked before any connection is made.
		/// </summary>
		public virtual void FillDataSet(System.Data.DataSet ds, string tableName)
		{
			if (ds == null) 
			{
				throw new System.ArgumentNullException("ds is null");
			}
			else if (tableName == null || tableName.Length == 0) 
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}
			
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				// Configure command
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleReportSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter p;
				SqlParameter returnParam;
				
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;
				p = cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_scheduleIDSet || !(PIn_ScheduleID.IsNull)) 
				{
					p.Value = PIn_ScheduleID;
				}
				cn.Open();				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// The first result set fills the table named tableName, which is created if the
				// DataSet does not have it.
				da.Fill(ds, tableName);
				// Counts rows in the table named tableName.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				
				// Get return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value) {
					_returnValue = (int) returnParam.Value;
				}
				
			}
			finally
			{
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
		
		/// <summary>
		/// Turns each result row into a new row object and returns them as a collection, which is
		/// empty when the procedure returns no rows.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleReportScheduleRowCollection Execute()
		{
			
			Cmd_proc_ReportingService_GetSingleReportScheduleRowCollection collection = new Cmd_proc_ReportingService_GetSingleReportScheduleRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				// Configure command
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleReportSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter p;
				SqlParameter returnParam;
				
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;
				
				p = cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_scheduleIDSet || !(PIn_ScheduleID.IsNull)) 
				{
					p.Value = PIn_ScheduleID;
				}
				cn.Open();							
				// Uses plain ExecuteReader because the outer finally block closes the connection
				// itself.
				SqlDataReader _reader = cmd.ExecuteReader();
				try
				{
					while( _reader.Read() ) 
					{				 
						Cmd_proc_ReportingService_GetSingleReportScheduleRow row = new Cmd_proc_ReportingService_GetSingleReportScheduleRow(_reader);
						collection.Add(row);
					}
				}
				finally
				{
					// The IsClosed check avoids a second Close, and RecordsAffected is read after
					// Close, once the reader has its final count.
					if (!_reader.IsClosed) 
					{
						_reader.Close();
						_recordsAffected = _reader.RecordsAffected;
					}
				}
				// Get return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value) {
						_returnValue = (int) returnParam.Value;
				} 
				
			}
			finally
			{
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return collection;
		}
		
		
		/// <summary>
		/// Builds a new instance, replaces its connection string with the given one and sets the
		/// ID, which marks it as supplied. The caller must close the returned reader to release its
		/// connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid scheduleID)
		{
			Cmd_proc_ReportingService_GetSingleReportSchedule cmd = new Cmd_proc_ReportingService_GetSingleReportSchedule();
			cmd.ConnectionString = connectionString;
			cmd.PIn_ScheduleID = scheduleID;
			return cmd.ExecuteReader();
		}
		
		/// <summary>
		/// Same setup as the static ExecuteReader; the connection is already closed when the
		/// DataSet comes back.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid scheduleID)
		{
			Cmd_proc_ReportingService_GetSingleReportSchedule cmd = new Cmd_proc_ReportingService_GetSingleReportSchedule();
			cmd.ConnectionString = connectionString;
			cmd.PIn_ScheduleID = scheduleID;
			return cmd.ExecuteDataSet();
		}
		
		/// <summary>
		/// Same setup, returning the typed row collection with the connection already closed.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleReportScheduleRowCollection Execute(string connectionString, SqlGuid scheduleID)
		{
			Cmd_proc_ReportingService_GetSingleReportSchedule cmd = new Cmd_proc_ReportingService_GetSingleReportSchedule();
			cmd.ConnectionString = connectionString;
			cmd.PIn_ScheduleID = scheduleID;
			return cmd.Execute();
		}
		
	}
}
