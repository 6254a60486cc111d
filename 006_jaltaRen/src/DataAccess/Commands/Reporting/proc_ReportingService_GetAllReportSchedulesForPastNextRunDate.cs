using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// This file represents the base data command methods for Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow.
	/// </summary>
	[Serializable()]
    public class Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow
	{
		/// <summary>
		/// Every field starts as its SqlTypes null, so a column that is not loaded reads as IsNull
		/// rather than a default value such as Guid.Empty or 0.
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
    
		/// <summary>
		/// Public constructor for Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow.
		/// </summary>
		public Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow()
		{
		}

		/// <summary>
		/// Loads the object from a database data reader.
		/// </summary>
		/// <param name="reader">SqlDataReader that contains the records.</param>
		public Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow(System.Data.SqlClient.SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Loads this object from the SqlDataReader.
		/// </summary>
		/// <param name="reader">SqlDataReader - base class</param>
		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			// A null or closed reader leaves every field at its SQL null default. The caller must
			// already have advanced the reader with Read.
			if (reader != null && !reader.IsClosed)
			{
				#region //If Reader is Not Null Then
 				// Columns are read by position 0 to 13, so the procedure's select list must keep
 				// this order and these types; a reordered or retyped column throws
 				// InvalidCastException. A DBNull column keeps the field's SQL null instead of
 				// throwing.
 				if (!reader.IsDBNull(0))
				{
					_pkey = reader.GetGuid(0);
				}
 				if (!reader.IsDBNull(1))
				{
					_name = reader.GetString(1);
				}
 				if (!reader.IsDBNull(2))
				{
					_runNextDate = reader.GetDateTime(2);
				}
 				if (!reader.IsDBNull(3))
				{
					_fromDate = reader.GetDateTime(3);
				}
 				if (!reader.IsDBNull(4))
				{
					_fKUser = reader.GetGuid(4);
				}
 				if (!reader.IsDBNull(5))
				{
					_fKRunTime = reader.GetInt32(5);
				}
 				if (!reader.IsDBNull(6))
				{
					_fKTimeSpan = reader.GetInt32(6);
				}
 				if (!reader.IsDBNull(7))
				{
					_fKStartInterval = reader.GetInt32(7);
				}
 				if (!reader.IsDBNull(8))
				{
					_excelDistIncludeChart = reader.GetBoolean(8);
				}
 				if (!reader.IsDBNull(9))
				{
					_excelDistFKMailGroup = reader.GetGuid(9);
				}
 				if (!reader.IsDBNull(10))
				{
					_excelDistPrintOut = reader.GetBoolean(10);
				}
 				if (!reader.IsDBNull(11))
				{
					_excelDistFKMailContact = reader.GetGuid(11);
				}
 				if (!reader.IsDBNull(12))
				{
					_excelDistEmailSpecifiedAddress = reader.GetString(12);
				}
				if (!reader.IsDBNull(13))
				{
					_scheduleType = reader.GetInt32(13);
				}
				#endregion
			}
		}

		#region //Property Methods 
		/// <summary>
		/// A unique identifier to easily identify a specific record in the ScheduledReport Table
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlGuid Pkey
		{
			set { _pkey = value; }
			get { return (System.Data.SqlTypes.SqlGuid)_pkey; }
		}
		/// <summary>
		/// The name for the User Report Schedule.
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlString Name
		{
			set { _name = value; }
			get { return (System.Data.SqlTypes.SqlString)_name; }
		}
		/// <summary>
		/// The RunNextDate is the Next Day to Schedul
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlDateTime RunNextDate
		{
			set { _runNextDate = value; }
			get { return (System.Data.SqlTypes.SqlDateTime)_runNextDate; }
		}
		/// <summary>
		/// The From Date for the Report To Search
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlDateTime FromDate
		{
			set { _fromDate = value; }
			get { return (System.Data.SqlTypes.SqlDateTime)_fromDate; }
		}
		/// <summary>
		/// Foreign Key to the User Table.
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlGuid FKUser
		{
			set { _fKUser = value; }
			get { return (System.Data.SqlTypes.SqlGuid)_fKUser; }
		}
		/// <summary>
		/// Foreign Key to the Run Time Table (for when the report should start running)
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlInt32 FKRunTime
		{
			set { _fKRunTime = value; }
			get { return (System.Data.SqlTypes.SqlInt32)_fKRunTime; }
		}
		/// <summary>
		/// Foreign Key to the Time Span Table (which determines how long the report should run until)
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlInt32 FKTimeSpan
		{
			set { _fKTimeSpan = value; }
			get { return (System.Data.SqlTypes.SqlInt32)_fKTimeSpan; }
		}
		/// <summary>
		/// Foreign Key to the Start Interval Table 
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlInt32 FKStartInterval
		{
			set { _fKStartInterval = value; }
			get { return (System.Data.SqlTypes.SqlInt32)_fKStartInterval; }
		}
		/// <summary>
		///	Indicates if the chart should be included
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlBoolean ExcelDistIncludeChart
		{
			set { _excelDistIncludeChart = value; }
			get { return (System.Data.SqlTypes.SqlBoolean)_excelDistIncludeChart; }
		}
		/// <summary>
		///	A foreign key to the Mail Group that will receive the Email
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailGroup
		{
			set { _excelDistFKMailGroup = value; }
			get { return (System.Data.SqlTypes.SqlGuid)_excelDistFKMailGroup; }
		}
		/// <summary>
		///	Indicates if the report should be printed
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlBoolean ExcelDistPrintOut
		{
			set { _excelDistPrintOut = value; }
			get { return (System.Data.SqlTypes.SqlBoolean)_excelDistPrintOut; }
		}
		/// <summary>
		///	A foreign key to the Mail Contact that will receive the Email
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailContact
		{
			set { _excelDistFKMailContact = value; }
			get { return (System.Data.SqlTypes.SqlGuid)_excelDistFKMailContact; }
		}
		/// <summary>
		///	The email address where the report should be sent "i.e.  user1@mail.example;user2@mail.example"
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public System.Data.SqlTypes.SqlString ExcelDistEmailSpecifiedAddress
		{
			set { _excelDistEmailSpecifiedAddress = value; }
			get { return (System.Data.SqlTypes.SqlString)_excelDistEmailSpecifiedAddress; }
		}

        /// <summary>
        /// Type of schedule report, E.G., Report Schedule, Custom Date Agg. Stats etc.
        /// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
        public SqlInt32 ScheduleType
        {
            set { _scheduleType = value; }
            get { return (System.Data.SqlTypes.SqlInt32)_scheduleType; }
        }
        #endregion
	}
    public class Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
	{
		/// <summary>
		/// Stays 0 until an execute call receives a non-null return value; each instance keeps the
		/// value from its latest such run.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Tracks whether PIn_CurrentServerDate was assigned at all, so an explicit null can be
		/// told apart from never setting it.
		/// </summary>
		protected bool _currentServerDateSet;

		/// <summary>
		/// Public construtor for Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </summary>
        public Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate()
            : this(ConnectionUtilty.GetConnectionString())
		{
		}
		/// <summary>
		/// The parameterless constructor replaces this default with
		/// ConnectionUtilty.GetConnectionString().
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 until one of the execute methods sets it; ExecuteReader never changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		protected System.Data.SqlTypes.SqlDateTime _currentServerDate = System.Data.SqlTypes.SqlDateTime.Null;
		/// <summary>
		/// Public construtor for Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </summary>
		/// <param name="connectionString">The connection string to override the default connection string in config.</param>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
        public Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate(string connectionString)
		{
			ConnectionString = connectionString;
		}
		/// <summary>
		/// Gets and Sets the connection string to override the default connection string in config.
		/// </summary>
		public string ConnectionString
		{
			set { _connectionString = value; }
			get { return _connectionString; }
		}
		/// <summary>
		/// Gets the Return value of this stored procedure.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		/// <summary>
		/// Gets the number of rows affected by this stored procedure.
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		/// <summary>
		/// PIn_CurrentServerDate: The Current Date on the Server
		/// </summary>
		/// <remarks>
		///	Modified By:  proc_ReportingService_GetAllReportSchedulesForPastNextRunDate
		/// </remarks>
		public SqlDateTime PIn_CurrentServerDate
		{
			set
			{
				_currentServerDate = value;
				// The flag stays set once any value has been assigned, including SqlDateTime.Null,
				// and there is no way to clear it.
				_currentServerDateSet = true;
			}
			get { return _currentServerDate; }
		}
		/// <summary>
		/// Executes SQL: proc_ReportingService_GetAllReportSchedulesForPastNextRunDate and builds a SqlDataReader.
		/// </summary>
		/// <returns>
		/// A SqlDataReader containing the results.
		/// </returns>
		public virtual SqlDataReader ExecuteReader()
		{
		    SqlDataReader reader = null;
		    SqlCommand cmd = new SqlCommand();
		    SqlConnection cn = new SqlConnection(ConnectionString);
		    try
		    {
		        cmd.Connection = cn;
		        cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForPastNextRunDate]";
		        cmd.CommandType = CommandType.StoredProcedure;
		        SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
		        returnValue.Direction = ParameterDirection.ReturnValue;
		        SqlParameter pIn_CurrentServerDate = cmd.Parameters.Add("@CurrentServerDate", SqlDbType.DateTime);
		        pIn_CurrentServerDate.Direction = ParameterDirection.Input;
		        // The parameter gets a value only when the property was assigned (even to
		        // SqlDateTime.Null) or holds a non-null date. Otherwise Value stays unset and
		        // ADO.NET omits the parameter, so the procedure falls back to its own default for
		        // @CurrentServerDate.
		        if(_currentServerDateSet || (!PIn_CurrentServerDate.IsNull))
		        {
		            pIn_CurrentServerDate.Value = PIn_CurrentServerDate;
		        }
		        cn.Open();
		        // CommandBehavior.CloseConnection hands the open connection to the reader, so the
		        // caller must close or dispose the reader to release it. The connection is not
		        // disposed here for that reason; disposing it would leave the returned reader
		        // unusable.
		        reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
		        // With a reader the return value is not populated until the reader is closed, so
		        // at this point it is normally null and ReturnValue keeps its earlier value.
		        if(returnValue.Value != null && returnValue.Value != DBNull.Value)
		        {
		            _returnValue = ((int)returnValue.Value);
		        }
		    }
		    finally
		    {
		        // Only the command is disposed; the connection stays open for the reader. If Open
		        // or ExecuteReader throws, the connection is disposed here.
		        if (reader == null)
		        {
		            cn.Dispose();
		        }
		        cmd.Dispose();
		    }
		    return reader;
		}

		/// <summary>
		/// Executes SQL: proc_ReportingService_GetAllReportSchedulesForPastNextRunDate and builds a DataSet.
		/// </summary>
		/// <returns>
		/// A DataSet containing the results.
		/// </returns>
		public virtual System.Data.DataSet ExecuteDataSet()
		{
		    System.Data.DataSet ds = new System.Data.DataSet();
		    SqlCommand cmd = new SqlCommand();
		    SqlConnection cn = new SqlConnection(ConnectionString);
		    try
		    {
		        cmd.Connection = cn;
		        cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForPastNextRunDate]";
		        cmd.CommandType = CommandType.StoredProcedure;
		        SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
		        returnValue.Direction = ParameterDirection.ReturnValue;
		       	SqlParameter pIn_CurrentServerDate = cmd.Parameters.Add("@CurrentServerDate", SqlDbType.DateTime);
		        pIn_CurrentServerDate.Direction = ParameterDirection.Input;
		        if(_currentServerDateSet || (!PIn_CurrentServerDate.IsNull))
		        {
		            pIn_CurrentServerDate.Value = PIn_CurrentServerDate;
		        }
		        cn.Open();
		        // Fill uses the connection opened above and leaves it open, so the finally block
		        // closes it.
		        SqlDataAdapter da = new SqlDataAdapter(cmd);
		        da.Fill(ds);
		        // RecordsAffected here is the row count of the first table in the set, not the
		        // server's affected-row count; with no result set it is 0.
		        if (ds.Tables.Count > 0)
		            _recordsAffected = ds.Tables[0].Rows.Count;
		        else
		            _recordsAffected = 0;
		        if (returnValue.Value != null && returnValue.Value != DBNull.Value)
		        {
		            _returnValue = ((int)returnValue.Value);
		        }
		    }
		    finally
		    {
		        // Close only when Open succeeded; Dispose runs either way so a failed open still
		        // releases the connection object.
		        if (cn.State == System.Data.ConnectionState.Open)
		        {
		            cn.Close();
		        }
		        cn.Dispose();
		        cmd.Dispose();
		    }
		    return ds;
		}

		/// <summary>
		/// Executes SQL: proc_ReportingService_GetAllReportSchedulesForPastNextRunDate and fills the given DataSet.
		/// </summary>
		/// <param name="ds"> The DataSet to fill with data.</param>
		/// <param name="tableName">The name of the table to fill.</param>
		public virtual void FillDataSet(System.Data.DataSet ds, string tableName)
		{
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			// An empty name is rejected as well as null, since Fill needs a source table name.
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForPastNextRunDate]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				returnValue.Direction = ParameterDirection.ReturnValue;
			       	SqlParameter pIn_CurrentServerDate = cmd.Parameters.Add("@CurrentServerDate", SqlDbType.DateTime);
				pIn_CurrentServerDate.Direction = ParameterDirection.Input;
				if(_currentServerDateSet || (!PIn_CurrentServerDate.IsNull))
				{
					pIn_CurrentServerDate.Value = PIn_CurrentServerDate;
				}
				cn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds, tableName);
				// Counts rows in the table named tableName, even when the given set already held
				// other tables; with no such table it is 0.
				if (ds.Tables.Contains(tableName))
		    			_recordsAffected = ds.Tables[tableName].Rows.Count;
				else
		    			_recordsAffected = 0;
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = ((int)returnValue.Value);
				}
			}
			finally
			{
				if (cn.State == System.Data.ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
		/// <summary>
		/// Executes SQL and returns a recordset in Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection
		/// </summary>
		/// <returns>
		/// A Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection containing the results.
		/// </returns>
		public virtual Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection Execute()
		{
		    Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection coll = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection();
		    System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
		    System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConnectionString);
		    try
		    {
		        cmd.Connection = cn;
		        cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForPastNextRunDate]";
		        cmd.CommandType = CommandType.StoredProcedure;
		        SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
		        returnValue.Direction = ParameterDirection.ReturnValue;
		       	SqlParameter pIn_CurrentServerDate = cmd.Parameters.Add("@CurrentServerDate", SqlDbType.DateTime);
		        pIn_CurrentServerDate.Direction = ParameterDirection.Input;
		        if(_currentServerDateSet || (!PIn_CurrentServerDate.IsNull))
		        {
		            pIn_CurrentServerDate.Value = PIn_CurrentServerDate;
		        }
		        cn.Open();
		        SqlDataReader reader = cmd.ExecuteReader();
		        try
		        {
		            while (reader.Read())
		            {
		                Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow row = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRow(reader);
		                coll.Add(row);
		            }
		        }
		        finally
		        {
		            // Rows are read before the return value is checked because output and return
		            // parameters arrive only after the reader has been consumed and closed.
		            if (! reader.IsClosed)
		            {
		                reader.Close();
		                // RecordsAffected is read after Close so it reports the final count; for a
		                // plain SELECT it is -1, unlike the row count the dataset methods store.
		                _recordsAffected = reader.RecordsAffected;
		            }
		        }
		        // Read after the reader is closed so the procedure's return value is available; a
		        // null or DBNull leaves ReturnValue unchanged from any earlier run.
		        if(returnValue.Value != null && returnValue.Value != DBNull.Value)
		        {
		            _returnValue = ((int)returnValue.Value);
		        }
		    }
		    finally
		    {
		        if (cn.State == System.Data.ConnectionState.Open)
		        {
		            cn.Close();
		        }
		        cn.Dispose();
		        cmd.Dispose();
		    }
		    return coll;
		}
		/// <summary>
		/// Builds a sql script for debugging SQL: proc_ReportingService_GetAllReportSchedulesForPastNextRunDate in SQL Server.
		/// </summary>
		/// <returns>
		/// A string containing SQL script.
		/// </returns>
		public override string ToString()
		{
		    StringBuilder sqlScript = new StringBuilder("set dateformat mdy;exec [dbo].[proc_ReportingService_GetAllReportSchedulesForPastNextRunDate]");
		    // PIn_CurrentServerDate.Value throws SqlNullValueException when the date is null, so
		    // this script can only be built after a date has been set. The mdy dateformat prefix
		    // matches the MM/dd/yyyy format written here, e.g. 03/07/2024 14:05:00 is read as 7
		    // March.
		    sqlScript.Append(String.Format(" '{0}' ", PIn_CurrentServerDate.Value.ToString("MM/dd/yyyy HH:mm:ss")));
		    return sqlScript.ToString();
		}
		/// <summary>
		/// Executes SQL: proc_ReportingService_GetAllReportSchedulesForPastNextRunDate and builds a SqlDataReader.
		/// </summary>
		/// <returns>
		/// A SqlDataReader containing the results.
		/// </returns>
		public static SqlDataReader ExecuteReader(string connectionString, SqlDateTime currentServerDate)
		{
			// The parameterless constructor first reads the default connection string; it is then
			// replaced by the one passed in.
			Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate();
			cmd.ConnectionString = connectionString;
			// Assigning through the property sets the flag, so the parameter is sent even when
			// currentServerDate is SqlDateTime.Null.
			cmd.PIn_CurrentServerDate = currentServerDate;
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Executes SQL: proc_ReportingService_GetAllReportSchedulesForPastNextRunDate and builds a DataSet.
		/// </summary>
		/// <returns>
		/// A DataSet containing the results.
		/// </returns>
		public static System.Data.DataSet ExecuteDataSet(string connectionString, SqlDateTime currentServerDate)
		{
			Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate();
			cmd.ConnectionString = connectionString;
			cmd.PIn_CurrentServerDate = currentServerDate;
			return cmd.ExecuteDataSet();
		}
		/// <summary>
		/// Executes SQL and returns a recordset in Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection
		/// </summary>
		/// <returns>
		/// A Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection containing the results.
		/// </returns>
		public static Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDateRowCollection Execute(string connectionString, SqlDateTime currentServerDate)
		{
			Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate();
			cmd.ConnectionString = connectionString;
			cmd.PIn_CurrentServerDate = currentServerDate;
			return cmd.Execute();
		}
	}
}
