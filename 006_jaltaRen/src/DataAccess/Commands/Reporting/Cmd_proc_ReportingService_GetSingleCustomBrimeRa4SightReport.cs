/*
 * Wraps one SQL Server stored procedure, passed a single uniqueidentifier input, behind a command
 * object and a typed row class. A caller sets PIn_FKBaseReport and ConnectionString, then chooses
 * one of four ways to run it. ExecuteReader returns an open reader, ExecuteDataSet and FillDataSet
 * load rows through a SqlDataAdapter, and Execute turns every record into a
 * Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow by column position. Each run
 * builds its own connection and command, so only the input value, ReturnValue and RecordsAffected
 * live on the instance between calls. The static overloads build a throwaway instance, set both
 * values and run the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;



namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Holds one result record as SqlTypes values, so a database NULL stays distinguishable from a
    /// default such as 0 or false. Each field starts as its type's Null, and only a non-NULL column
    /// replaces it.
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow
    {
        /// <summary>
        /// Leaves every field at Null, so values can then be assigned through the properties
        /// without any reader.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow()
        {
            // Empty Constructor
        }   

        /// <summary>
        /// Copies the reader's current record without calling Read. The caller must already have
        /// advanced the reader onto a row, as Execute does in its loop.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        
        /// <summary>
        /// Maps columns strictly by ordinal, 0 through 37, onto the 38 fields in declaration order,
        /// so the procedure's column order is part of the contract. Adding, removing or reordering
        /// a column shifts every later value, and a column whose type no longer matches its typed
        /// getter makes that getter throw.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or already closed reader is treated as nothing to read: the method returns
            // quietly, the row keeps all Null values, and no exception is raised.
            SqlDataReader tmpReader = null;
            if ((reader != null) && (!reader.IsClosed))
                tmpReader = reader;
        
            if (tmpReader != null)
            {
                // Each column is checked with IsDBNull before its typed getter, so a NULL column
                // is skipped and its field keeps the Null it was initialised with. For example, if
                // column 4 is NULL, FlatRequestDate.IsNull is true afterwards.
                if (!tmpReader.IsDBNull(0))
                    _pkey = tmpReader.GetSqlGuid(0);
                if (!tmpReader.IsDBNull(1))
                    _fKReport = tmpReader.GetSqlInt32(1);
                if (!tmpReader.IsDBNull(2))
                    _fKSchedule = tmpReader.GetSqlGuid(2);
                if (!tmpReader.IsDBNull(3))
                    _requestDate = tmpReader.GetSqlDateTime(3);
                if (!tmpReader.IsDBNull(4))
                    _flatRequestDate = tmpReader.GetSqlDateTime(4);
                if (!tmpReader.IsDBNull(5))
                    _fKUser = tmpReader.GetSqlGuid(5);
                if (!tmpReader.IsDBNull(6))
                    _fKState = tmpReader.GetSqlInt32(6);
                if (!tmpReader.IsDBNull(7))
                    _fKOutputLanguage = tmpReader.GetSqlInt32(7);
                if (!tmpReader.IsDBNull(8))
                    _dataSetFileName = tmpReader.GetSqlString(8);
                if (!tmpReader.IsDBNull(9))
                    _excelDistIncludeChart = tmpReader.GetSqlBoolean(9);
                if (!tmpReader.IsDBNull(10))
                    _excelDistFKMailGroup = tmpReader.GetSqlGuid(10);
                if (!tmpReader.IsDBNull(11))
                    _excelDistPrintOut = tmpReader.GetSqlBoolean(11);
                if (!tmpReader.IsDBNull(12))
                    _excelDistFKPrintState = tmpReader.GetSqlInt32(12);
                if (!tmpReader.IsDBNull(13))
                    _excelDistFKMailState = tmpReader.GetSqlInt32(13);
                if (!tmpReader.IsDBNull(14))
                    _excelDistFKMailContact = tmpReader.GetSqlGuid(14);
                if (!tmpReader.IsDBNull(15))
                    _excelDistEmailSpecifiedAddress = tmpReader.GetSqlString(15);
                if (!tmpReader.IsDBNull(16))
                    _overMidnight = tmpReader.GetSqlBoolean(16);
                if (!tmpReader.IsDBNull(17))
                    _startDate = tmpReader.GetSqlDateTime(17);
                if (!tmpReader.IsDBNull(18))
                    _endDate = tmpReader.GetSqlDateTime(18);
                if (!tmpReader.IsDBNull(19))
                    _includeDataForMon = tmpReader.GetSqlBoolean(19);
                if (!tmpReader.IsDBNull(20))
                    _includeDataForTue = tmpReader.GetSqlBoolean(20);
                if (!tmpReader.IsDBNull(21))
                    _includeDataForWed = tmpReader.GetSqlBoolean(21);
                if (!tmpReader.IsDBNull(22))
                    _includeDataForThu = tmpReader.GetSqlBoolean(22);
                if (!tmpReader.IsDBNull(23))
                    _includeDataForFri = tmpReader.GetSqlBoolean(23);
                if (!tmpReader.IsDBNull(24))
                    _includeDataForSat = tmpReader.GetSqlBoolean(24);
                if (!tmpReader.IsDBNull(25))
                    _includeDataForSun = tmpReader.GetSqlBoolean(25);
                if (!tmpReader.IsDBNull(26))
                    _fKInterval_StartHour = tmpReader.GetSqlInt32(26);
                if (!tmpReader.IsDBNull(27))
                    _fKInterval_EndHour = tmpReader.GetSqlInt32(27);
                if (!tmpReader.IsDBNull(28))
                    _fKReportPeriodInterval = tmpReader.GetSqlInt32(28);
                if (!tmpReader.IsDBNull(29))
                    _fKQueue = tmpReader.GetSqlGuid(29);
                if (!tmpReader.IsDBNull(30))
                    _fKBaseReport = tmpReader.GetSqlGuid(30);
                if (!tmpReader.IsDBNull(31))
                    _scheduleName = tmpReader.GetSqlString(31);
                if (!tmpReader.IsDBNull(32))
                    _loginUserName = tmpReader.GetSqlString(32);
                if (!tmpReader.IsDBNull(33))
                    _excelMailGroupName = tmpReader.GetSqlString(33);
                if (!tmpReader.IsDBNull(34))
                    _reporting = tmpReader.GetSqlString(34);
                if (!tmpReader.IsDBNull(35))
                    _deviceName = tmpReader.GetSqlString(35);
                if (!tmpReader.IsDBNull(36))
                    _mediaServerName = tmpReader.GetSqlString(36);
                if (!tmpReader.IsDBNull(37))
                    _excelMailContactName = tmpReader.GetSqlString(37);
            }
        }

        /// <summary>
        /// Initialised to Null so that a row built by the empty constructor, or a column skipped in
        /// LoadFromReader, reports IsNull rather than a default value.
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
        protected SqlBoolean _overMidnight = SqlBoolean.Null;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected SqlInt32 _fKInterval_StartHour = SqlInt32.Null;
        protected SqlInt32 _fKInterval_EndHour = SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        protected SqlGuid _fKQueue = SqlGuid.Null;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        protected SqlString _scheduleName = SqlString.Null;
        protected SqlString _loginUserName = SqlString.Null;
        protected SqlString _excelMailGroupName = SqlString.Null;
        protected SqlString _reporting = SqlString.Null;
        protected SqlString _deviceName = SqlString.Null;
        protected SqlString _mediaServerName = SqlString.Null;
        protected SqlString _excelMailContactName = SqlString.Null;
        /// <summary>
        /// The properties below are plain pass-throughs with no validation or conversion. Setting
        /// one changes only this in-memory row, not the database.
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
        public SqlBoolean OverMidnight
        {
            get { return _overMidnight; }
            set { _overMidnight = value; }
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
        public SqlInt32 FKInterval_StartHour
        {
            get { return _fKInterval_StartHour; }
            set { _fKInterval_StartHour = value; }
        }
        public SqlInt32 FKInterval_EndHour
        {
            get { return _fKInterval_EndHour; }
            set { _fKInterval_EndHour = value; }
        }
        public SqlInt32 FKReportPeriodInterval
        {
            get { return _fKReportPeriodInterval; }
            set { _fKReportPeriodInterval = value; }
        }
        public SqlGuid FKQueue
        {
            get { return _fKQueue; }
            set { _fKQueue = value; }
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
        public SqlString DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        public SqlString MediaServerName
        {
            get { return _mediaServerName; }
            set { _mediaServerName = value; }
        }
        public SqlString ExcelMailContactName
        {
            get { return _excelMailContactName; }
            set { _excelMailContactName = value; }
        }
    }



    /// <summary>
    /// Each instance holds the connection string, the one input value and the results of the last
    /// run. Those results are instance state that every run overwrites, so they belong to whichever
    /// call finished last.
    /// </summary>
    public class Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport
    {
        /// <summary>
        /// Chains to the string constructor with whatever ConnectionUtilty.GetConnectionString
        /// returns. The static helpers also go through here before replacing the connection string
        /// with their own argument.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport()
            : this(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString())
            // Empty Constructor
        { }
        /// <summary>
        /// Starts empty, but both constructors assign it, so it holds whatever string was passed in
        /// or fetched. It is only read when a run creates its SqlConnection.
        /// </summary>
        protected string _connectionString = String.Empty;
        public Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport(string connectionString)
        {
            ConnectionString = connectionString;
        }
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// Stays 0 on a fresh instance. A run updates it only when the procedure's return parameter
        /// comes back non-null; otherwise the previous run's value remains.
        /// </summary>
        public int ReturnValue
        { 
            get { return _returnValue; }
        }
        /// <summary>
        /// A value of -1 means no row count was recorded. It starts there and ExecuteReader never
        /// changes it. Execute updates it only when its reader was still open at cleanup.
        /// </summary>
        public int RecordsAffected
        { 
            get { return _recordsAffected; }
        }
        protected int _returnValue;
        protected int _recordsAffected = -1;

        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        /// <summary>
        /// Records whether the property was ever assigned, so an explicit SqlGuid.Null can be told
        /// apart from an untouched property.
        /// </summary>
        protected bool _fKBaseReportSet = false;
        public SqlGuid PIn_FKBaseReport
        {
            get { return _fKBaseReport; }
            set { _fKBaseReport = value; _fKBaseReportSet = true; }
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it. If Open or ExecuteReader
        /// throws, the connection is disposed before the exception propagates.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            // Declared outside the try so the finally block can see whether a reader was handed
            // out and decide who owns the connection.
            SqlDataReader _rdr = null;
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _cn = new SqlConnection(ConnectionString);
            try
            {
               _cmd.Connection = _cn;
               _cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBrimeRa4SightReport]";
               _cmd.CommandType = CommandType.StoredProcedure;
               
               // Parameters
               SqlParameter _prm__RETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
               _prm__RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                
               SqlParameter _prm__FKBaseReport = _cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
               _prm__FKBaseReport.Direction = ParameterDirection.Input;
                // True when the property was assigned or holds a non-null Guid, so only a
                // never-assigned Null skips the assignment.
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                    _prm__FKBaseReport.Value = PIn_FKBaseReport;

                _cn.Open();
                // CommandBehavior.CloseConnection hands the open connection to the returned
                // reader, so the caller must close or dispose the reader to release it. The
                // finally block here disposes the connection only when no reader was returned.
                _rdr = _cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // Copies whatever the return parameter holds at this point. Null and DBNull leave
                // ReturnValue unchanged.
                if ((_prm__RETURN_VALUE.Value != null) && (_prm__RETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)_prm__RETURN_VALUE.Value;
            }
            finally
            {
                // When a reader was returned, the connection must stay open for the caller, so
                // only the path without a reader disposes it. The command is disposed either way.
                if (_rdr == null)
                    _cn.Dispose();
                _cmd.Dispose();
            }
            return _rdr;
        }
        
        /// <summary>
        /// Runs the procedure into a new DataSet whose first table receives the first result set,
        /// and reports that table's row count as RecordsAffected.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet _ds = new DataSet();
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _cn = new SqlConnection(ConnectionString);
            try
            {
               _cmd.Connection = _cn;
               _cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBrimeRa4SightReport]";
               _cmd.CommandType = CommandType.StoredProcedure;
               
               // Parameters
               SqlParameter _prm__RETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
               _prm__RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                
               SqlParameter _prm__FKBaseReport = _cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
               _prm__FKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                    _prm__FKBaseReport.Value = PIn_FKBaseReport;

                // The connection is opened before Fill, so the adapter leaves it open and the
                // finally block is what closes it.
                _cn.Open();
                SqlDataAdapter _adap = new SqlDataAdapter(_cmd);
                _adap.Fill(_ds);
                // Counts only Tables[0], so rows in any further result sets are not included. If
                // the procedure returns no result set, this indexer throws before ReturnValue is
                // read.
                _recordsAffected = _ds.Tables[0].Rows.Count;

                if ((_prm__RETURN_VALUE.Value != null) && (_prm__RETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)_prm__RETURN_VALUE.Value;
            }
            finally
            {
                // Close is needed only when Open succeeded. If Open threw, the state is not Open
                // and only Dispose runs.
                if (_cn.State == ConnectionState.Open) 
                    _cn.Close();
                _cn.Dispose();
                _cmd.Dispose();
            }
            return _ds;
        }
        
        
        /// <summary>
        /// Adds the procedure's rows to the caller's DataSet under tableName instead of creating a
        /// new DataSet. Nothing is returned; the results surface through ds, RecordsAffected and
        /// ReturnValue.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both checks run before any connection is created, so bad arguments never reach the
            // database. An empty tableName is rejected just like null.
            if (ds == null)
                throw new ArgumentNullException("ds is null");
            if ((tableName == null) || (tableName.Length == 0))
                throw new ArgumentNullException("tableName is null or not specified");
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _cn = new SqlConnection(ConnectionString);
            try
            {
               _cmd.Connection = _cn;
               _cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBrimeRa4SightReport]";
               _cmd.CommandType = CommandType.StoredProcedure;
               
               // Parameters
               SqlParameter _prm__RETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
               _prm__RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                
               SqlParameter _prm__FKBaseReport = _cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
               _prm__FKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                    _prm__FKBaseReport.Value = PIn_FKBaseReport;

                _cn.Open();
                SqlDataAdapter _adap = new SqlDataAdapter(_cmd);
                // When a table called tableName already exists, Fill adds to it. Without a primary
                // key on that table, 3 existing rows plus 1 new row make the count below 4, not 1.
                _adap.Fill(ds, tableName);
                // This reads the table named tableName, even if the caller's DataSet already held
                // other tables.
                _recordsAffected = ds.Tables[tableName].Rows.Count;

                if ((_prm__RETURN_VALUE.Value != null) && (_prm__RETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)_prm__RETURN_VALUE.Value;
            }
            finally
            {
               if (_cn.State == ConnectionState.Open) 
                   _cn.Close();
               _cn.Dispose();
               _cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Reads each record into a typed row object and collects them, closing the reader and
        /// connection before returning, so the caller gets detached data.
        /// </summary>
        public virtual Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRowCollection Execute()
        {
            Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRowCollection _result = new Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRowCollection();
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _cn = new SqlConnection(ConnectionString);
            try
            {
               _cmd.Connection = _cn;
               _cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBrimeRa4SightReport]";
               _cmd.CommandType = CommandType.StoredProcedure;
               
               // Parameters
               SqlParameter _prm__RETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
               _prm__RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                
               SqlParameter _prm__FKBaseReport = _cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
               _prm__FKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                    _prm__FKBaseReport.Value = PIn_FKBaseReport;

                _cn.Open();
                // Uses plain ExecuteReader without CommandBehavior.CloseConnection, because here
                // this method, not the caller, owns the connection and closes it in the outer
                // finally.
                SqlDataReader _rdr = _cmd.ExecuteReader();
                try
                {
                   
                    // Reads only the first result set. Each Read moves the reader to the next
                    // record, which the row constructor then copies by ordinal.
                    while (_rdr.Read())
                    {
                        Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow _row = new Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow(_rdr);
                        _result.Add(_row);
                    }
                }
                finally
                {
                    // The reader is closed before the return value is read because SqlClient fills
                    // return and output parameters only after the reader is closed.
                    // RecordsAffected is taken after Close, once it is final.
                    if (!_rdr.IsClosed)
                    {
                        _rdr.Close();
                        _recordsAffected = _rdr.RecordsAffected;   
                    }
                }

                // Runs after the inner finally, so the reader is already closed when the parameter
                // is inspected.
                if ((_prm__RETURN_VALUE.Value != null) && (_prm__RETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)_prm__RETURN_VALUE.Value;
            }
            finally
            {
                if (_cn.State == ConnectionState.Open) 
                    _cn.Close();
                _cn.Dispose();
                _cmd.Dispose();
            }
            // Returns an empty collection, not null, when the procedure yields no rows.
            return _result;
        }

        /// <summary>
        /// The instance built here is discarded after the call, so the caller cannot read its
        /// ReturnValue or RecordsAffected. Assigning fKBaseReport through the property sets the
        /// flag, so even SqlGuid.Null is passed explicitly.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport command = new Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport();
            command.ConnectionString = connectionString;
            command.PIn_FKBaseReport = fKBaseReport;
            
            return command.ExecuteReader();
        }
        
        /// <summary>
        /// Follows the same pattern as the reader overload, but the DataSet is detached and the
        /// connection already closed when it is returned.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport command = new Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport();
            command.ConnectionString = connectionString;
            command.PIn_FKBaseReport = fKBaseReport;
            
            return command.ExecuteDataSet();
        }
        /// <summary>
        /// Follows the same pattern, returning the typed rows. The row count and return value of
        /// this run are lost with the discarded instance.
        /// </summary>
        public static Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport command = new Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport();
            command.ConnectionString = connectionString;
            command.PIn_FKBaseReport = fKBaseReport;
            
            return command.Execute();
        }

    }
}
