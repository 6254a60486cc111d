/*
 * Runs the stored procedure proc_ReportingService_GetSingleStandardReport with one optional GUID
 * parameter and hands back its result four ways: as an open reader, as a new DataSet, as rows
 * added to a caller's DataSet table, or as a collection of typed row objects. Every execution
 * method builds its own SqlCommand and SqlConnection, adds the same return-value and input
 * parameters, opens the connection and copies the procedure's integer return code into the
 * instance. The collection path builds one row object per reader record, and each row copies 41
 * columns by fixed position into SqlTypes fields. The static overloads create a throwaway
 * instance, set the connection string and parameter, and delegate to the matching instance method.
 * The only state kept between calls is the connection string, the parameter with its "set" flag,
 * and the last ReturnValue and RecordsAffected.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// One result record held as SqlTypes values. Every field starts as its type's Null, so a
	/// column that comes back as DB NULL stays Null instead of throwing. If the reader passed in is
	/// null or closed, all fields stay Null.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleStandardReportRow
	{
		#region Member Variables

		/// <summary>
		/// The fields follow the column ordinals 0 to 40 that LoadFromReader reads, from _pkey at 0
		/// to _excelMailContactName at 40.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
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
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected SqlBoolean _overMidnight = SqlBoolean.Null;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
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
		/// Leaves every field at Null, so a row can be built by hand through the setters.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleStandardReportRow()
		{
		}

		/// <summary>
		/// Copies the reader's current record, so the caller must already have called Read and got
		/// true, as Execute does before each construction.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleStandardReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

        #endregion

        #region Public Properties

        /// <summary>
        /// Setters change only this in-memory copy; nothing here writes back to the database.
        /// </summary>
        public SqlGuid Pkey
		{
			get { return _pkey; }
			set { _pkey = value; }
		}

		public SqlInt32 FKReport
		{
			get { return _fKReport; }
			set { _fKReport = value; }
		}

		public SqlGuid FKSchedule
		{
			get { return _fKSchedule; }
			set { _fKSchedule = value; }
		}

		public SqlDateTime RequestDate
		{
			get { return _requestDate; }
			set { _requestDate = value; }
		}

		public SqlDateTime FlatRequestDate
		{
			get { return _flatRequestDate; }
			set { _flatRequestDate = value; }
		}

		public SqlGuid FKUser
		{
			get { return _fKUser; }
			set { _fKUser = value; }
		}

		public SqlInt32 FKState
		{
			get { return _fKState; }
			set { _fKState = value; }
		}

		public SqlInt32 FKOutputLanguage
		{
			get { return _fKOutputLanguage; }
			set { _fKOutputLanguage = value; }
		}

		public SqlString DataSetFileName
		{
			get { return _dataSetFileName; }
			set { _dataSetFileName = value; }
		}

		public SqlBoolean ExcelDistIncludeChart
		{
			get { return _excelDistIncludeChart; }
			set { _excelDistIncludeChart = value; }
		}

		public SqlGuid ExcelDistFKMailGroup
		{
			get { return _excelDistFKMailGroup; }
			set { _excelDistFKMailGroup = value; }
		}

		public SqlBoolean ExcelDistPrintOut
		{
			get { return _excelDistPrintOut; }
			set { _excelDistPrintOut = value; }
		}

		public SqlInt32 ExcelDistFKPrintState
		{
			get { return _excelDistFKPrintState; }
			set { _excelDistFKPrintState = value; }
		}

		public SqlInt32 ExcelDistFKMailState
		{
			get { return _excelDistFKMailState; }
			set { _excelDistFKMailState = value; }
		}

		public SqlGuid ExcelDistFKMailContact
		{
			get { return _excelDistFKMailContact; }
			set { _excelDistFKMailContact = value; }
		}

		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get { return _excelDistEmailSpecifiedAddress; }
			set { _excelDistEmailSpecifiedAddress = value; }
		}

		public SqlDateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		public SqlDateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		public SqlBoolean IncludeDataForMon
		{
			get { return _includeDataForMon; }
			set { _includeDataForMon = value; }
		}

		public SqlBoolean IncludeDataForTue
		{
			get { return _includeDataForTue; }
			set { _includeDataForTue = value; }
		}

		public SqlBoolean IncludeDataForWed
		{
			get { return _includeDataForWed; }
			set { _includeDataForWed = value; }
		}

		public SqlBoolean IncludeDataForThu
		{
			get { return _includeDataForThu; }
			set { _includeDataForThu = value; }
		}

		public SqlBoolean IncludeDataForFri
		{
			get { return _includeDataForFri; }
			set { _includeDataForFri = value; }
		}

		public SqlBoolean IncludeDataForSat
		{
			get { return _includeDataForSat; }
			set { _includeDataForSat = value; }
		}

		public SqlBoolean IncludeDataForSun
		{
			get { return _includeDataForSun; }
			set { _includeDataForSun = value; }
		}

		public SqlBoolean OverMidnight
		{
			get { return _overMidnight; }
			set { _overMidnight = value; }
		}

		public SqlGuid FKDevice
		{
			get { return _fKDevice; }
			set { _fKDevice = value; }
		}

		public SqlInt32 FKDeviceType
		{
			get { return _fKDeviceType; }
			set { _fKDeviceType = value; }
		}

		public SqlInt32 FKHighTimeInterval
		{
			get { return _fKHighTimeInterval; }
			set { _fKHighTimeInterval = value; }
		}

		public SqlInt32 FKLowTimeInterval
		{
			get { return _fKLowTimeInterval; }
			set { _fKLowTimeInterval = value; }
		}

		public SqlInt32 FKReportPeriodInterval
		{
			get { return _fKReportPeriodInterval; }
			set { _fKReportPeriodInterval = value; }
		}

		public SqlGuid FKBaseReport
		{
			get { return _fKBaseReport; }
			set { _fKBaseReport = value; }
		}

		public SqlString ScheduleName
		{
			get { return _scheduleName; }
			set { _scheduleName = value; }
		}

		public SqlString LoginUserName
		{
			get { return _loginUserName; }
			set { _loginUserName = value; }
		}

		public SqlString ExcelMailGroupName
		{
			get { return _excelMailGroupName; }
			set { _excelMailGroupName = value; }
		}

		public SqlString Reporting
		{
			get { return _reporting; }
			set { _reporting = value; }
		}

		public SqlString FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}

		public SqlString LastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}

		public SqlString MediaServerName
		{
			get { return _mediaServerName; }
			set { _mediaServerName = value; }
		}

		public SqlInt32 FKNodeFamily
		{
			get { return _fKNodeFamily; }
			set { _fKNodeFamily = value; }
		}

		public SqlString ExcelMailContactName
		{
			get { return _excelMailContactName; }
			set { _excelMailContactName = value; }
		}

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads by position, not by column name, so the procedure's select list must keep exactly
        /// this order and these SQL types. If a column is moved or retyped, the typed getter for
        /// that ordinal throws. If the result has fewer than 41 columns, the read past the end
        /// throws. Columns beyond ordinal 40 are ignored.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is not an error here: the method returns quietly and the row
			// keeps all Null values.
			if(reader != null && !reader.IsClosed)
			{
				// A NULL column leaves the field at its initial Null. This is also why a row
				// reused after a previous load would keep old values for columns that are NULL
				// now.
				if (!reader.IsDBNull(0))
					_pkey = reader.GetSqlGuid(0);

				if (!reader.IsDBNull(1))
					_fKReport = reader.GetSqlInt32(1);

				if (!reader.IsDBNull(2))
					_fKSchedule = reader.GetSqlGuid(2);

				if (!reader.IsDBNull(3))
					_requestDate = reader.GetSqlDateTime(3);

				if (!reader.IsDBNull(4))
					_flatRequestDate = reader.GetSqlDateTime(4);

				if (!reader.IsDBNull(5))
					_fKUser = reader.GetSqlGuid(5);

				if (!reader.IsDBNull(6))
					_fKState = reader.GetSqlInt32(6);

				if (!reader.IsDBNull(7))
					_fKOutputLanguage = reader.GetSqlInt32(7);

				if (!reader.IsDBNull(8))
					_dataSetFileName = reader.GetSqlString(8);

				if (!reader.IsDBNull(9))
					_excelDistIncludeChart = reader.GetSqlBoolean(9);

				if (!reader.IsDBNull(10))
					_excelDistFKMailGroup = reader.GetSqlGuid(10);

				if (!reader.IsDBNull(11))
					_excelDistPrintOut = reader.GetSqlBoolean(11);

				if (!reader.IsDBNull(12))
					_excelDistFKPrintState = reader.GetSqlInt32(12);

				if (!reader.IsDBNull(13))
					_excelDistFKMailState = reader.GetSqlInt32(13);

				if (!reader.IsDBNull(14))
					_excelDistFKMailContact = reader.GetSqlGuid(14);

				if (!reader.IsDBNull(15))
					_excelDistEmailSpecifiedAddress = reader.GetSqlString(15);

				if (!reader.IsDBNull(16))
					_startDate = reader.GetSqlDateTime(16);

				if (!reader.IsDBNull(17))
					_endDate = reader.GetSqlDateTime(17);

				// Ordinals 18 to 24 hold the seven day flags, read in order Monday through Sunday.
				if (!reader.IsDBNull(18))
					_includeDataForMon = reader.GetSqlBoolean(18);

				if (!reader.IsDBNull(19))
					_includeDataForTue = reader.GetSqlBoolean(19);

				if (!reader.IsDBNull(20))
					_includeDataForWed = reader.GetSqlBoolean(20);

				if (!reader.IsDBNull(21))
					_includeDataForThu = reader.GetSqlBoolean(21);

				if (!reader.IsDBNull(22))
					_includeDataForFri = reader.GetSqlBoolean(22);

				if (!reader.IsDBNull(23))
					_includeDataForSat = reader.GetSqlBoolean(23);

				if (!reader.IsDBNull(24))
					_includeDataForSun = reader.GetSqlBoolean(24);

				if (!reader.IsDBNull(25))
					_overMidnight = reader.GetSqlBoolean(25);

				// Ordinal 26 is a GUID and ordinal 27 an int, so a swap of these two columns in
				// the procedure would make both reads throw.
				if (!reader.IsDBNull(26))
					_fKDevice = reader.GetSqlGuid(26);

				if (!reader.IsDBNull(27))
					_fKDeviceType = reader.GetSqlInt32(27);

				if (!reader.IsDBNull(28))
					_fKHighTimeInterval = reader.GetSqlInt32(28);

				if (!reader.IsDBNull(29))
					_fKLowTimeInterval = reader.GetSqlInt32(29);

				if (!reader.IsDBNull(30))
					_fKReportPeriodInterval = reader.GetSqlInt32(30);

				if (!reader.IsDBNull(31))
					_fKBaseReport = reader.GetSqlGuid(31);

				if (!reader.IsDBNull(32))
					_scheduleName = reader.GetSqlString(32);

				if (!reader.IsDBNull(33))
					_loginUserName = reader.GetSqlString(33);

				if (!reader.IsDBNull(34))
					_excelMailGroupName = reader.GetSqlString(34);

				if (!reader.IsDBNull(35))
					_reporting = reader.GetSqlString(35);

				if (!reader.IsDBNull(36))
					_firstName = reader.GetSqlString(36);

				if (!reader.IsDBNull(37))
					_lastName = reader.GetSqlString(37);

				if (!reader.IsDBNull(38))
					_mediaServerName = reader.GetSqlString(38);

				// Ordinal 39 is the only int among the trailing string columns, so its position
				// between 38 and 40 must be kept.
				if (!reader.IsDBNull(39))
					_fKNodeFamily = reader.GetSqlInt32(39);

				if (!reader.IsDBNull(40))
					_excelMailContactName = reader.GetSqlString(40);
			}
        }

        #endregion
    }

    public class Cmd_proc_ReportingService_GetSingleStandardReport
    {
        #region Member Variables

        /// <summary>
        /// Set by either constructor; the parameterless one takes it from
        /// ConnectionUtilty.GetConnectionString.
        /// </summary>
        protected string _connectionString = String.Empty;
        /// <summary>
        /// Stays 0 until a call reads a non-null return parameter. It is never reset, so after a
        /// call whose return value is null it still holds the previous call's code.
        /// </summary>
        protected int _returnValue = 0;
        /// <summary>
        /// -1 until ExecuteDataSet, FillDataSet or Execute sets it; ExecuteReader never changes it.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Turned true by the PIn_FKBaseReport setter even when SqlGuid.Null is assigned. This lets
        /// an explicit Null reach the procedure as a parameter value, while a never-touched
        /// parameter is left without a value.
        /// </summary>
        protected bool _fKBaseReportSet = false;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the string constructor, so every instance begins with a connection string even
        /// when the static helpers replace it right away.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleStandardReport() : this(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString())
        {
        }

        public Cmd_proc_ReportingService_GetSingleStandardReport(string connectionString)
        {
            ConnectionString = connectionString;
        }

        #endregion

        #region PublicProperties

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public int ReturnValue
        {
            get { return _returnValue; }
        }

        /// <summary>
        /// The meaning differs by path: ExecuteDataSet and FillDataSet store a table's row count,
        /// while Execute stores the reader's RecordsAffected.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Assigning any value, including SqlGuid.Null, marks the parameter as chosen for every
        /// later execution of this instance.
        /// </summary>
        public SqlGuid PIn_FKBaseReport
        {
            get { return _fKBaseReport; }
            set { _fKBaseReport = value; _fKBaseReportSet = true; }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Returns an open reader whose connection closes when the reader is closed, so the caller
        /// must close or dispose it to release the connection. RecordsAffected is not updated on
        /// this path.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader retValue = null;
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                command.Connection = cn;
                // The schema-qualified name with CommandType.StoredProcedure makes SqlClient call
                // the procedure rather than parse text.
                command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardReport]";
                command.CommandType = CommandType.StoredProcedure;

                // Adding a ReturnValue parameter is what lets the integer from the procedure's
                // RETURN statement be read after execution.
                SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterFKBaseReport.Direction = ParameterDirection.Input;
                // The value is assigned if it was explicitly set or is non-null. Otherwise Value
                // stays unassigned and ADO.NET sends no value, so the procedure relies on its own
                // default for @FKBaseReport, if it declares one.
                if (_fKBaseReportSet || (!PIn_FKBaseReport.IsNull))
                    parameterFKBaseReport.Value = PIn_FKBaseReport;


                cn.Open();


                // CommandBehavior.CloseConnection ties the connection's life to the reader, since
                // this method returns before the caller is done reading.
                retValue = command.ExecuteReader(CommandBehavior.CloseConnection);
                if (returnValue.Value != null && returnValue.Value != DBNull.Value)
                    _returnValue = (int)returnValue.Value;

            }
            catch
            {
                // On any failure no reader reaches the caller to close the connection, so it is
                // closed here before the exception is rethrown with its stack intact.
                cn.Close();
                throw;
            }
            finally
            {
                // Only the command is disposed. The open connection stays alive until the returned
                // reader is closed. If ExecuteReader throws, the catch block above closes it.
                command.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// Loads every result set of the procedure into a new DataSet, then closes the connection
        /// before returning it.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet retValue = new DataSet();
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardReport]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterFKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || (!PIn_FKBaseReport.IsNull))
                    parameterFKBaseReport.Value = PIn_FKBaseReport;


                // Because the connection is opened before Fill, the adapter leaves it open
                // afterwards, and the finally block is what closes it.
                cn.Open();


                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(retValue);

                // Counts only the first table. Two result sets of 3 and 5 rows give 3. If the
                // procedure returns no result set, Tables has no entry 0 and this line throws.
                _recordsAffected = retValue.Tables[0].Rows.Count;

                // By now Fill has read the whole result, which is when SqlClient has the return
                // value available.
                if (returnValue.Value != null && returnValue.Value != DBNull.Value)
                    _returnValue = (int)returnValue.Value;

            }
            finally
            {
                // Runs on success and on failure, closing and disposing both objects so no
                // connection is left open.
                if (cn.State == ConnectionState.Open)
                    cn.Close();
                cn.Dispose();
                command.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// Adds the procedure's result into the caller's DataSet under tableName instead of
        /// creating a new one. A null DataSet, or a null or empty table name, throws before any
        /// database work.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            if (ds == null)
                throw (new ArgumentNullException("ds is null"));

            if (tableName == null || tableName.Length == 0)
                throw (new ArgumentNullException("tableName is null or not specified"));

            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardReport]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterFKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || (!PIn_FKBaseReport.IsNull))
                    parameterFKBaseReport.Value = PIn_FKBaseReport;


                cn.Open();


                SqlDataAdapter adapter = new SqlDataAdapter(command);
                // If tableName already exists in ds, Fill adds the new rows to it. With no primary
                // key, a table that held 2 rows plus 3 returned rows ends with 5, and that 5 is
                // what is stored below. Any further result sets go into tables named tableName1,
                // tableName2 and so on.
                adapter.Fill(ds, tableName);

                // Counts the rows of the table named tableName, even if ds already held other
                // tables.
                _recordsAffected = ds.Tables[tableName].Rows.Count;

                if (returnValue.Value != null && returnValue.Value != DBNull.Value)
                    _returnValue = (int)returnValue.Value;



            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
                cn.Dispose();
                command.Dispose();
            }
        }

        /// <summary>
        /// Reads every record into a new collection. An empty result gives an empty collection
        /// rather than null.
        /// </summary>
        public virtual Cmd_proc_ReportingService_GetSingleStandardReportRowCollection Execute()
        {
            Cmd_proc_ReportingService_GetSingleStandardReportRowCollection retValue = new Cmd_proc_ReportingService_GetSingleStandardReportRowCollection();

            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardReport]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                parameterFKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || (!PIn_FKBaseReport.IsNull))
                    parameterFKBaseReport.Value = PIn_FKBaseReport;


                cn.Open();


                // Uses a plain reader without CloseConnection, because the outer finally block
                // closes the connection itself.
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    // Each successful Read moves to the next record, and the row constructor
                    // copies that record before the loop moves on.
                    while (reader.Read())
                    {
                        Cmd_proc_ReportingService_GetSingleStandardReportRow row = new Cmd_proc_ReportingService_GetSingleStandardReportRow(reader);
                        retValue.Add(row);
                    }
                }
                finally
                {
                    // The reader is closed before RecordsAffected is read and before the return
                    // value below. The figure counts rows changed, inserted or deleted by the
                    // procedure, not the rows added to the collection.
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                        _recordsAffected = reader.RecordsAffected;
                    }
                }

                // Read only after the reader has been closed, which is when SqlClient fills in
                // return and output parameters.
                if (returnValue.Value != null && returnValue.Value != DBNull.Value)
                    _returnValue = (int)returnValue.Value;



            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
                cn.Dispose();
                command.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// A one-call form of ExecuteReader. The temporary instance is dropped, so its ReturnValue
        /// cannot be read afterwards, and the caller still owns closing the returned reader.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_GetSingleStandardReport cmdSqlServer = new Cmd_proc_ReportingService_GetSingleStandardReport();
            cmdSqlServer.ConnectionString = connectionString;
            // Going through the setter marks the parameter as set, so even SqlGuid.Null is sent as
            // an explicit value.
            cmdSqlServer.PIn_FKBaseReport = fKBaseReport;
            return cmdSqlServer.ExecuteReader();
        }

        /// <summary>
        /// A one-call form of ExecuteDataSet. The return code and row count stay on the discarded
        /// instance; only the DataSet comes back.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_GetSingleStandardReport cmdSqlServer = new Cmd_proc_ReportingService_GetSingleStandardReport();
            cmdSqlServer.ConnectionString = connectionString;
            cmdSqlServer.PIn_FKBaseReport = fKBaseReport;
            return cmdSqlServer.ExecuteDataSet();
        }

        /// <summary>
        /// A one-call form of Execute. Only the collection comes back; ReturnValue and
        /// RecordsAffected are lost with the temporary instance.
        /// </summary>
        public static Cmd_proc_ReportingService_GetSingleStandardReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
        {

            Cmd_proc_ReportingService_GetSingleStandardReport cmdSqlServer = new Cmd_proc_ReportingService_GetSingleStandardReport();
            cmdSqlServer.ConnectionString = connectionString;
            cmdSqlServer.PIn_FKBaseReport = fKBaseReport;
            return cmdSqlServer.Execute();
        }
        #endregion

    }
}
