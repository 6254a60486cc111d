using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Generated from proc_ReportingService_GetSingleSingleDeviceReport.
	/// </summary>
	[Serializable()]
	public class Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow
	{
		#region Members

		/// <summary>
		/// Every member starts as its Sql type's Null. A row built without a reader, or from a NULL
		/// column, reports IsNull rather than a default value.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
		/// <summary>
		/// Each member maps to one column ordinal in LoadFromReader. Adding or reordering a column
		/// means changing both places together.
		/// </summary>
		protected SqlInt32 _fKReport = SqlInt32.Null;
		protected SqlGuid _fKSchedule = SqlGuid.Null;
		protected SqlDateTime _requestDate = SqlDateTime.Null;
		protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
		protected SqlGuid _fKUser = SqlGuid.Null;
		protected SqlInt32 _fKState = SqlInt32.Null;
		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
		protected SqlString _dataSetFileName = SqlString.Null;
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _firstName = SqlString.Null;
		protected SqlString _lastName = SqlString.Null;
		protected SqlString _mediaServerName = SqlString.Null;
		protected SqlInt32 _fKNodeFamily = SqlInt32.Null;
		protected SqlString _excelMailContactName = SqlString.Null;

		#endregion

		#region Constructors

		/// <summary>
		///  Initializes a new instance of Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow()
		{
		}

		/// <summary>
		///  Initializes a new instance of Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow.
		/// </summary>
		/// <param name="reader">The input SqlDataReader.</param>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow(SqlDataReader reader)
		{
			// This reads only the reader's current record. The caller must already have called
			// Read and must advance the reader itself.
			LoadFromReader(reader);
		}

		#endregion

		#region Overloaded Methods

		/// <summary>
		///  Loads the values of the current row of the input SqlDataReader into the related members.
		/// </summary>
		/// <param name="reader">The input SqlDataReader.</param>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every member at its Null default instead of throwing.
			if (reader != null && !reader.IsClosed)
			{
				// Ordinals 0 to 27 must follow the column order of the procedure's result set. A
				// DBNull column leaves the matching member at Null.
				if (!reader.IsDBNull(0))
				{
					_pkey = reader.GetGuid(0);
				}
				if (!reader.IsDBNull(1))
				{
					_fKReport = reader.GetInt32(1);
				}
				if (!reader.IsDBNull(2))
				{
					_fKSchedule = reader.GetGuid(2);
				}
				if (!reader.IsDBNull(3))
				{
					_requestDate = reader.GetDateTime(3);
				}
				if (!reader.IsDBNull(4))
				{
					_flatRequestDate = reader.GetDateTime(4);
				}
				if (!reader.IsDBNull(5))
				{
					_fKUser = reader.GetGuid(5);
				}
				if (!reader.IsDBNull(6))
				{
					_fKState = reader.GetInt32(6);
				}
				if (!reader.IsDBNull(7))
				{
					_fKOutputLanguage = reader.GetInt32(7);
				}
				if (!reader.IsDBNull(8))
				{
					_dataSetFileName = reader.GetString(8);
				}
				if (!reader.IsDBNull(9))
				{
					_excelDistIncludeChart = reader.GetBoolean(9);
				}
				if (!reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = reader.GetGuid(10);
				}
				if (!reader.IsDBNull(11))
				{
					_excelDistPrintOut = reader.GetBoolean(11);
				}
				if (!reader.IsDBNull(12))
				{
					_excelDistFKPrintState = reader.GetInt32(12);
				}
				if (!reader.IsDBNull(13))
				{
					_excelDistFKMailState = reader.GetInt32(13);
				}
				if (!reader.IsDBNull(14))
				{
					_excelDistFKMailContact = reader.GetGuid(14);
				}
				if (!reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				}
				if (!reader.IsDBNull(16))
				{
					_fKBaseReport = reader.GetGuid(16);
				}
				if (!reader.IsDBNull(17))
				{
					_fKDevice = reader.GetGuid(17);
				}
				if (!reader.IsDBNull(18))
				{
					_fKDeviceType = reader.GetInt32(18);
				}
				if (!reader.IsDBNull(19))
				{
					_scheduleName = reader.GetString(19);
				}
				if (!reader.IsDBNull(20))
				{
					_loginUserName = reader.GetString(20);
				}
				if (!reader.IsDBNull(21))
				{
					_excelMailGroupName = reader.GetString(21);
				}
				if (!reader.IsDBNull(22))
				{
					_reporting = reader.GetString(22);
				}
				if (!reader.IsDBNull(23))
				{
					_firstName = reader.GetString(23);
				}
				if (!reader.IsDBNull(24))
				{
					_lastName = reader.GetString(24);
				}
				if (!reader.IsDBNull(25))
				{
					_mediaServerName = reader.GetString(25);
				}
				if (!reader.IsDBNull(26))
				{
					_fKNodeFamily = reader.GetInt32(26);
				}
				if (!reader.IsDBNull(27))
				{
					_excelMailContactName = reader.GetString(27);
				}
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the Pkey column.
		/// </summary>
		public SqlGuid Pkey
		{
			// The property accessors only get and set the backing fields, with no checks or
			// conversion.
			get
			{
				return _pkey;
			}
			set
			{
				_pkey = value;
			}
		}

		/// <summary>
		///  (Type: Int, Primary Key) The value in this property will be inserted into the FKReport column.
		/// </summary>
		public SqlInt32 FKReport
		{
			get
			{
				return _fKReport;
			}
			set
			{
				_fKReport = value;
			}
		}

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the FKSchedule column.
		/// </summary>
		public SqlGuid FKSchedule
		{
			get
			{
				return _fKSchedule;
			}
			set
			{
				_fKSchedule = value;
			}
		}

		/// <summary>
		///  (Type: DateTime) The value in this property will be inserted into the RequestDate column.
		/// </summary>
		public SqlDateTime RequestDate
		{
			get
			{
				return _requestDate;
			}
			set
			{
				_requestDate = value;
			}
		}

		/// <summary>
		///  (Type: DateTime) The value in this property will be inserted into the FlatRequestDate column.
		/// </summary>
		public SqlDateTime FlatRequestDate
		{
			get
			{
				return _flatRequestDate;
			}
			set
			{
				_flatRequestDate = value;
			}
		}

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the FKUser column.
		/// </summary>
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

		/// <summary>
		///  (Type: Int) The value in this property will be inserted into the FKState column.
		/// </summary>
		public SqlInt32 FKState
		{
			get
			{
				return _fKState;
			}
			set
			{
				_fKState = value;
			}
		}

		/// <summary>
		///  (Type: Int) The value in this property will be inserted into the FKOutputLanguage column.
		/// </summary>
		public SqlInt32 FKOutputLanguage
		{
			get
			{
				return _fKOutputLanguage;
			}
			set
			{
				_fKOutputLanguage = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 260) The value in this property will be inserted into the DataSetFileName column.
		/// </summary>
		public SqlString DataSetFileName
		{
			get
			{
				return _dataSetFileName;
			}
			set
			{
				_dataSetFileName = value;
			}
		}

		/// <summary>
		///  (Type: Bit) The value in this property will be inserted into the ExcelDistIncludeChart column.
		/// </summary>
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

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the ExcelDistFKMailGroup column.
		/// </summary>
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

		/// <summary>
		///  (Type: Bit) The value in this property will be inserted into the ExcelDistPrintOut column.
		/// </summary>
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

		/// <summary>
		///  (Type: Int) The value in this property will be inserted into the ExcelDistFKPrintState column.
		/// </summary>
		public SqlInt32 ExcelDistFKPrintState
		{
			get
			{
				return _excelDistFKPrintState;
			}
			set
			{
				_excelDistFKPrintState = value;
			}
		}

		/// <summary>
		///  (Type: Int) The value in this property will be inserted into the ExcelDistFKMailState column.
		/// </summary>
		public SqlInt32 ExcelDistFKMailState
		{
			get
			{
				return _excelDistFKMailState;
			}
			set
			{
				_excelDistFKMailState = value;
			}
		}

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the ExcelDistFKMailContact column.
		/// </summary>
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

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the ExcelDistEmailSpecifiedAddress column.
		/// </summary>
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

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the FKBaseReport column.
		/// </summary>
		public SqlGuid FKBaseReport
		{
			get
			{
				return _fKBaseReport;
			}
			set
			{
				_fKBaseReport = value;
			}
		}

		/// <summary>
		///  (Type: UniqueIdentifier) The value in this property will be inserted into the FKDevice column.
		/// </summary>
		public SqlGuid FKDevice
		{
			get
			{
				return _fKDevice;
			}
			set
			{
				_fKDevice = value;
			}
		}

		/// <summary>
		///  (Type: Int) The value in this property will be inserted into the FKDeviceType column.
		/// </summary>
		public SqlInt32 FKDeviceType
		{
			get
			{
				return _fKDeviceType;
			}
			set
			{
				_fKDeviceType = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the ScheduleName column.
		/// </summary>
		public SqlString ScheduleName
		{
			get
			{
				return _scheduleName;
			}
			set
			{
				_scheduleName = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the LoginUserName column.
		/// </summary>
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

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the ExcelMailGroupName column.
		/// </summary>
		public SqlString ExcelMailGroupName
		{
			get
			{
				return _excelMailGroupName;
			}
			set
			{
				_excelMailGroupName = value;
			}
		}

		/// <summary>
		///  (Type: VarChar -1) The value in this property will be inserted into the Reporting column.
		/// </summary>
		public SqlString Reporting
		{
			get
			{
				return _reporting;
			}
			set
			{
				_reporting = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the FirstName column.
		/// </summary>
		public SqlString FirstName
		{
			get
			{
				return _firstName;
			}
			set
			{
				_firstName = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the LastName column.
		/// </summary>
		public SqlString LastName
		{
			get
			{
				return _lastName;
			}
			set
			{
				_lastName = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the MediaServerName column.
		/// </summary>
		public SqlString MediaServerName
		{
			get
			{
				return _mediaServerName;
			}
			set
			{
				_mediaServerName = value;
			}
		}

		/// <summary>
		///  (Type: Int) The value in this property will be inserted into the FKNodeFamily column.
		/// </summary>
		public SqlInt32 FKNodeFamily
		{
			get
			{
				return _fKNodeFamily;
			}
			set
			{
				_fKNodeFamily = value;
			}
		}

		/// <summary>
		///  (Type: VarChar 255) The value in this property will be inserted into the ExcelMailContactName column.
		/// </summary>
		public SqlString ExcelMailContactName
		{
			get
			{
				return _excelMailContactName;
			}
			set
			{
				_excelMailContactName = value;
			}
		}

		#endregion
	} // End of class

	/// <summary>
	///  This Command Wrapper Class encapsulates access to the database stored procedure named: proc_ReportingService_GetSingleSingleDeviceReport and all of it's parameters.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleSingleDeviceReport
	{
		#region Members

		protected int _returnValue;
		/// <summary>
		/// This records whether PIn_FKBaseReport was ever assigned, even to Null. The execute
		/// methods use it to decide whether the parameter gets a value.
		/// </summary>
		protected bool _fKBaseReportSet;

		#endregion

		#region Constructors

		/// <summary>
		///  Initializes a new instance of Cmd_proc_ReportingService_GetSingleSingleDeviceReport.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceReport():this(ConnectionUtilty.GetConnectionString())
		{
		}

		/// <summary>
		///  Initializes a new instance of Cmd_proc_ReportingService_GetSingleSingleDeviceReport.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceReport(string connectionString)
		{
		    // The value is stored as given and is first used when a command runs.
		    ConnectionString = connectionString;
		}

		#endregion

		#region Private Members

		/// <summary>
		/// ConnectionString is passed to SqlConnection unchanged. The default constructor fills it
		/// from ConnectionUtilty.GetConnectionString.
		/// </summary>
		protected string _connectionString = String.Empty;
		/// <summary>
		/// This stays -1 until an execute method that counts rows has completed.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;

		#endregion

		#region Public Properties

		/// <summary>
		///  Gets or sets the database connection string.  If it is set to string.Empty or null, the connection string is pulled from the application's .config file.
		/// </summary>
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

		/// <summary>
		///  [Required, Primary Key] (Type: UniqueIdentifier) The value in this property will be used by the executed command as the input value for the FKBaseReport parameter.
		/// </summary>
		public SqlGuid PIn_FKBaseReport
		{
			get
			{
				return _fKBaseReport;
			}
			set
			{
				_fKBaseReport = value;
				// Any assignment marks the parameter as set, including an assignment of
				// SqlGuid.Null.
				_fKBaseReportSet = true;
			}
		}

		/// <summary>
		///  Returns the result of an underlying executed command's ordinal return value parameter -- This isn't valid until after a successful execution.
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		/// <summary>
		///  Returns the number of records impacted by an underlying executed command. -- This isn't valid until after a successful execution.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		#endregion

		#region Overloaded Methods

	    /// <summary>
	    /// This returns a live reader. Its connection closes only when the caller closes the
	    /// reader.
	    /// </summary>
	    public virtual SqlDataReader ExecuteReader()
	    {
            //Declare the return variable and the command object
            SqlDataReader resultReader = null;
            // A new command and connection are built on every call, so one instance can be
            // executed repeatedly.
            SqlCommand cmd = new SqlCommand();

            //Init local connection with input connection string
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                //Setup the command object
                cmd.Connection = cn;
                // The schema-qualified, bracketed name is sent as the stored procedure to run.
                cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceReport]";
                cmd.CommandType = CommandType.StoredProcedure;

                // The return value parameter must be added so the procedure's RETURN result can be
                // read back after execution.
                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                // The name must match the procedure's parameter name exactly.
                SqlParameter parameterPKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterPKBaseReport.Direction = ParameterDirection.Input;
                // Unlike a plain null check, the flag also sends an explicitly assigned
                // SqlGuid.Null as a database NULL. When the property was never set and is still
                // Null, the parameter keeps no value.
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                {
                    parameterPKBaseReport.Value = PIn_FKBaseReport;
                }

                //Open connection and execute the command
                cn.Open();
                // With CloseConnection, closing the returned reader also closes the connection.
                // That is why the finally block below disposes only the command and leaves the
                // connection open. The caller owns the reader and must close it.
                resultReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // The return value is copied only when the server supplied one. Otherwise
                // _returnValue keeps its previous value, which is 0 on a fresh instance.
                if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)parameterReturnValue.Value;
                }
            }
            catch
            {
                cn.Dispose();
                throw;
            }
            finally
            {
                // Only the command is disposed here. Disposing or closing the connection would
                // invalidate the reader handed back to the caller.
                cmd.Dispose();
            }
            return resultReader;
	    }

        /// <summary>
        /// The whole result set is buffered in memory and the connection is released before the
        /// method returns.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {

            //Declare the return variable and the command object
            DataSet resultSet = new DataSet();
            SqlCommand cmd = new SqlCommand();

            //Init local connection with input connection string
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                //Setup the command object
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceReport]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                // The parameter is typed UniqueIdentifier, matching the SqlGuid property it is
                // filled from.
                SqlParameter parameterPKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterPKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                {
                    parameterPKBaseReport.Value = PIn_FKBaseReport;
                }

                //Open connection and execute the command
                cn.Open();
                // Fill runs the command on the connection that is already open and leaves it open.
                // The finally block closes it.
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                dataAdapter.Fill(resultSet);
                // The count is the number of rows in the first filled table. An empty result gives
                // 0. Tables[0] throws if the procedure returned no result set.
                _recordsAffected = resultSet.Tables[0].Rows.Count;

                if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)parameterReturnValue.Value;
                }
            }
            finally
            {
                // The connection is closed only if it is open, because Open or Fill may have
                // failed before or during opening.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            return resultSet;
        }

        /// <summary>
        /// This fills a DataSet that the caller supplies, under a caller-chosen table name, and
        /// opens and closes its own connection.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {

            // Both checks run before any connection is made, so invalid arguments never reach the
            // database.
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            // An empty table name is rejected the same way as a null one.
            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

            SqlCommand cmd = new SqlCommand();

            //Init local connection with input connection string
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                //Setup the command object
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceReport]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterPKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterPKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                {
                    parameterPKBaseReport.Value = PIn_FKBaseReport;
                }

                //Open connection and execute the command
                cn.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                // Rows are added to the caller's DataSet under tableName. The DataSet is not
                // cleared first.
                dataAdapter.Fill(ds, tableName);
                // This counts rows in the table of ds that was filled under tableName.
                _recordsAffected = ds.Tables[tableName].Rows.Count;

                if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)parameterReturnValue.Value;
                }
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        ///  Executes the stored procedure and returns the results in a Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection.
        /// </summary>
        /// <returns>Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection</returns>
        public virtual Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection Execute()
        {

            //Declare the return variable and the command object
            Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection resultColl = new Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection();
            SqlCommand cmd = new SqlCommand();

            //Init local connection with input connection string
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                //Setup the command object
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceReport]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterPKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterPKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                {
                    parameterPKBaseReport.Value = PIn_FKBaseReport;
                }

                //Open connection and execute the command
                cn.Open();
                // No CloseConnection flag is used here. The connection stays under this method's
                // control and is closed in the outer finally block.
                SqlDataReader rdr = cmd.ExecuteReader();
                try
                {
                    // Each record becomes one typed row. A procedure returning no records yields
                    // an empty collection, not null.
                    while (rdr.Read())
                    {
                        Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow myRow = new Cmd_proc_ReportingService_GetSingleSingleDeviceReportRow(rdr);
                        resultColl.Add(myRow);
                    }
                }
                finally
                {
                    // Always call Close when done reading.
                    if (!rdr.IsClosed)
                    {
                        rdr.Close();
                        // This is read after Close so the reader reports its final count for the
                        // batch.
                        _recordsAffected = rdr.RecordsAffected;
                    }
                }

                if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)parameterReturnValue.Value;
                }
            }
            finally
            {
                // Open or ExecuteReader may throw before the connection opens, so its state is
                // checked before closing.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            return resultColl;
        }

		#endregion

		#region Static Methods

		/// <summary>
		///  Static 'On-the-fly' executor method: This method will construct an instance of this class, pass the input parameter arguments into the corresponding public properties, execute the command's ExecuteReader method and return a vaild SqlDataReader object.
		/// </summary>
		/// <param name="connectionString">The connection string to use to execute this command.</param>
		/// <param name="fKBaseReport">(Type: UniqueIdentifier), (Primary Key): Argument value that will be used in this stored procedure's execution for the input parameter FKBaseReport.</param>
		/// <returns>A valid and open SqlDataReader object.  It is the caller's responsibility to close the SqlDataReader object after it is done being used.  (Preferrably in a finally block)</returns>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			// The default constructor reads the configured connection string, and the next line
			// replaces it. An empty or null argument therefore does not fall back to the
			// configured value.
			Cmd_proc_ReportingService_GetSingleSingleDeviceReport cmd = new Cmd_proc_ReportingService_GetSingleSingleDeviceReport();
			cmd.ConnectionString = connectionString;
			// Assigning through the property marks the parameter as set, so even SqlGuid.Null is
			// sent as NULL.
			cmd.PIn_FKBaseReport = fKBaseReport;
			// The reader keeps its connection open until the caller closes the reader.
			return cmd.ExecuteReader();
		}

		/// <summary>
		///  Static 'On-the-fly' executor method: This method will construct an instance of this class, pass the input parameter arguments into the corresponding public properties, execute the command's ExecuteDataSet method and return a vaild DataSet object.
		/// </summary>
		/// <param name="connectionString">The connection string to use to execute this command.</param>
		/// <param name="fKBaseReport">(Type: UniqueIdentifier), (Primary Key): Argument value that will be used in this stored procedure's execution for the input parameter FKBaseReport.</param>
		/// <returns>A valid and open DataSet object.</returns>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			// A separate instance is created per call, so ReturnValue and RecordsAffected are not
			// available to the caller.
			Cmd_proc_ReportingService_GetSingleSingleDeviceReport cmd = new Cmd_proc_ReportingService_GetSingleSingleDeviceReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		///  Static 'On-the-fly' executor method: This method will construct an instance of this class, pass the input parameter arguments into the corresponding public properties, execute the command's Execute method and return a vaild Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection object.
		/// </summary>
		/// <param name="connectionString">The connection string to use to execute this command.</param>
		/// <param name="fKBaseReport">(Type: UniqueIdentifier), (Primary Key): Argument value that will be used in this stored procedure's execution for the input parameter FKBaseReport.</param>
		/// <returns>Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection</returns>
		public static Cmd_proc_ReportingService_GetSingleSingleDeviceReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			// A separate instance is created per call, so ReturnValue and RecordsAffected are not
			// available to the caller.
			Cmd_proc_ReportingService_GetSingleSingleDeviceReport cmd = new Cmd_proc_ReportingService_GetSingleSingleDeviceReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}

		#endregion
	} // End of class
} // End of namespace
