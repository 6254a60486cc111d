/*
 * Wraps one call to the stored procedure
 * dbo.proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight. The
 * procedure takes a device GUID, a start and an end date, seven weekday bit flags and three
 * integer keys, and returns result rows plus an integer return code. Callers either set the PIn_
 * properties on an instance and then call ExecuteReader, ExecuteDataSet, FillDataSet or Execute,
 * or use a static overload, which builds an instance with every input assigned and forwards to the
 * matching instance method. Each property setter also raises a paired flag, and every execute
 * method reads those flags to decide which parameters carry a value. ReturnValue and
 * RecordsAffected reflect whichever call last updated them on that instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Holds the parameter values between calls, so one instance can be set up once and executed
    /// several times. Nothing clears the values or their flags, so each run sends whatever was set
    /// before. Each execute method opens its own SqlConnection, so instances never share a
    /// connection.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight
    {
        #region Protected Fields
        /// <summary>
        /// Connection string that every execute method passes to a new SqlConnection. Set it
        /// through a constructor or the ConnectionString property before executing.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Last integer returned by the procedure. It stays 0 until an execute method reads a
        /// non-null return parameter, and no call resets it at the start, so a call that yields no
        /// return code leaves the previous one in place.
        /// </summary>
        protected int _returnValue = default;
        /// <summary>
        /// -1 means no method has stored a count yet. ExecuteDataSet and FillDataSet overwrite it
        /// after a successful fill, and Execute overwrites it when it closes its reader.
        /// ExecuteReader never touches it.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Each parameter value starts as the SQL Null of its SqlTypes type. A Null is sent to the
        /// server only if its property was assigned (see the flags below); otherwise the parameter
        /// is left without a value.
        /// </summary>
        protected SqlGuid _fKDevice = SqlGuid.Null;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;

        #endregion
        #region Parameter Set Fields
        /// <summary>
        /// One flag per parameter, raised by the property setter and never lowered. The execute
        /// methods send a parameter when its flag is true or its field is non-null. So assigning
        /// Null through the property (for example PIn_FKDevice = SqlGuid.Null) still sends an
        /// explicit SQL NULL, while a never-assigned parameter gets no value at all.
        /// </summary>
        protected bool _fKDeviceSet = false;
        protected bool _startDateSet = false;
        protected bool _endDateSet = false;
        protected bool _includeDataForMonSet = false;
        protected bool _includeDataForTueSet = false;
        protected bool _includeDataForWedSet = false;
        protected bool _includeDataForThuSet = false;
        protected bool _includeDataForFriSet = false;
        protected bool _includeDataForSatSet = false;
        protected bool _includeDataForSunSet = false;
        protected bool _fKHighTimeIntervalSet = false;
        protected bool _fKLowTimeIntervalSet = false;
        protected bool _fKReportPeriodIntervalSet = false;

        #endregion
        #region Constructors
        /// <summary>
        /// Takes the connection string from ConnectionUtilty.GetConnectionString and passes it to
        /// the other constructor. The static helpers also use this constructor and then replace
        /// that string with the one they were given.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight() : this(ConnectionUtilty.GetConnectionString())
        {
        }
        /// <summary>
        /// Only stores the string. No connection is opened or checked until an execute method runs.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight(string connectionString)
        {
            ConnectionString = connectionString;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Can be changed between calls, because each execute method reads it only when it builds
        /// its SqlConnection.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Return code captured by the latest call that found a non-null return parameter. There is
        /// no setter, so only the execute methods change it.
        /// </summary>
        public int ReturnValue
        {
            get { return _returnValue; }
        }

        /// <summary>
        /// Read-only. Its meaning depends on the method last called: first-table row count for
        /// ExecuteDataSet, the row count of the table named tableName for FillDataSet, and the
        /// reader's RecordsAffected for Execute.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Each PIn_ property pairs a value with its Set flag. The setter writes both, but the
        /// getter returns only the value, so reading a property cannot tell an assigned Null from
        /// one that was never touched.
        /// </summary>
        public SqlGuid PIn_FKDevice
        {
            get { return _fKDevice; }
            set { _fKDevice = value; _fKDeviceSet = true; }
        }

        public SqlDateTime PIn_StartDate
        {
            get { return _startDate; }
            set { _startDate = value; _startDateSet = true; }
        }

        public SqlDateTime PIn_EndDate
        {
            get { return _endDate; }
            set { _endDate = value; _endDateSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForMon
        {
            get { return _includeDataForMon; }
            set { _includeDataForMon = value; _includeDataForMonSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForTue
        {
            get { return _includeDataForTue; }
            set { _includeDataForTue = value; _includeDataForTueSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForWed
        {
            get { return _includeDataForWed; }
            set { _includeDataForWed = value; _includeDataForWedSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForThu
        {
            get { return _includeDataForThu; }
            set { _includeDataForThu = value; _includeDataForThuSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForFri
        {
            get { return _includeDataForFri; }
            set { _includeDataForFri = value; _includeDataForFriSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForSat
        {
            get { return _includeDataForSat; }
            set { _includeDataForSat = value; _includeDataForSatSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForSun
        {
            get { return _includeDataForSun; }
            set { _includeDataForSun = value; _includeDataForSunSet = true; }
        }

        public SqlInt32 PIn_FKHighTimeInterval
        {
            get { return _fKHighTimeInterval; }
            set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
        }

        public SqlInt32 PIn_FKLowTimeInterval
        {
            get { return _fKLowTimeInterval; }
            set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
        }

        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get { return _fKReportPeriodInterval; }
            set { _fKReportPeriodInterval = value; _fKReportPeriodIntervalSet = true; }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Runs the procedure and returns an open SqlDataReader positioned before the first row.
        /// The connection is not disposed here: CommandBehavior.CloseConnection hands it to the
        /// reader, so the caller must close or dispose the reader to release it. RecordsAffected is
        /// not updated by this method.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = null;
            using (SqlCommand cmd = new SqlCommand())
            {
                // Not wrapped in a using block, because the returned reader owns this connection
                // after a successful call. The catch below disposes it only when ExecuteReader
                // throws.
                SqlConnection conn = new SqlConnection(ConnectionString);


                cmd.Connection = conn;
                // Procedure name in the dbo schema. The same text is repeated in all four execute
                // methods, so a rename must be made in each of them.
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Return-value parameter for the procedure's RETURN code. SqlClient matches stored
                // procedure parameters by name, so the order in which they are added does not
                // affect binding.
                var _parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                // The thirteen input parameters below all follow one pattern. The same list is
                // rebuilt in ExecuteDataSet, FillDataSet and Execute, so a change to the
                // procedure's signature has to be repeated in all four blocks.
                var _parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                _parameterFKDevice.Direction = ParameterDirection.Input;
                // Sends the value when the setter ran or the field holds a non-null value; the
                // IsNull test also covers a subclass writing the protected field directly. If both
                // are false, Value stays unassigned and SqlClient treats the parameter as not
                // supplied. The procedure then uses its own default for it, or fails if it
                // declares none.
                if (_fKDeviceSet || (!PIn_FKDevice.IsNull))
                {
                    _parameterFKDevice.Value = PIn_FKDevice;
                }
                // SqlDbType.DateTime has the same range and precision as SqlDateTime, so values
                // set through PIn_StartDate and PIn_EndDate pass without conversion.
                var _parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                _parameterStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet || (!PIn_StartDate.IsNull))
                {
                    _parameterStartDate.Value = PIn_StartDate;
                }
                var _parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                _parameterEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || (!PIn_EndDate.IsNull))
                {
                    _parameterEndDate.Value = PIn_EndDate;
                }
                // The seven weekday flags go out as bit parameters. A SqlBoolean that was assigned
                // Null is sent as SQL NULL rather than false.
                var _parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                _parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || (!PIn_IncludeDataForMon.IsNull))
                {
                    _parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                var _parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                _parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || (!PIn_IncludeDataForTue.IsNull))
                {
                    _parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                var _parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                _parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || (!PIn_IncludeDataForWed.IsNull))
                {
                    _parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                var _parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                _parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || (!PIn_IncludeDataForThu.IsNull))
                {
                    _parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                var _parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                _parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || (!PIn_IncludeDataForFri.IsNull))
                {
                    _parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                var _parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                _parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || (!PIn_IncludeDataForSat.IsNull))
                {
                    _parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                var _parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                _parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || (!PIn_IncludeDataForSun.IsNull))
                {
                    _parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                // The three trailing parameters are plain ints. No range check is applied to them
                // before they are sent.
                var _parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                _parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || (!PIn_FKHighTimeInterval.IsNull))
                {
                    _parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }
                var _parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                _parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || (!PIn_FKLowTimeInterval.IsNull))
                {
                    _parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                var _parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                _parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || (!PIn_FKReportPeriodInterval.IsNull))
                {
                    _parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }

                // Opened explicitly, because SqlCommand.ExecuteReader requires an already open
                // connection.
                conn.Open();
                try
                {
                    // With CloseConnection, closing the reader also closes the connection. Without
                    // it, the connection would stay open after the caller finishes with the
                    // reader.
                    reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch
                {
                    // On failure there is no reader to own the connection, so it is disposed here
                    // before the exception is rethrown unchanged.
                    conn.Dispose();
                    throw;
                }
                // Copies the procedure's return code into ReturnValue only if the parameter holds
                // something other than null or DBNull. Otherwise ReturnValue keeps what an earlier
                // call stored.
                if ((!(_parameterReturnValue.Value == null)) && (!(_parameterReturnValue.Value == DBNull.Value)))
                {
                    _returnValue = (int)_parameterReturnValue.Value;
                }
            }

            return reader;
        }

        /// <summary>
        /// Runs the procedure and loads every result set it returns into a new DataSet, which is
        /// returned even when its tables are empty. The connection is opened and closed within this
        /// call, so nothing stays open afterwards.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // Fill names the tables it adds Table, Table1, Table2 and so on, in result-set order.
            DataSet resultSet = new DataSet();

            using (SqlCommand cmd = new SqlCommand())
            {
                // Released in the finally block rather than through using, so it is closed and
                // disposed whether Fill succeeds or throws.
                SqlConnection conn = new SqlConnection(ConnectionString);

                try
                {
                    cmd.Connection = conn;
                    cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight]";
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    _parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                    var _parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    _parameterFKDevice.Direction = ParameterDirection.Input;
                    if (_fKDeviceSet || (!PIn_FKDevice.IsNull))
                    {
                        _parameterFKDevice.Value = PIn_FKDevice;
                    }
                    var _parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    _parameterStartDate.Direction = ParameterDirection.Input;
                    if (_startDateSet || (!PIn_StartDate.IsNull))
                    {
                        _parameterStartDate.Value = PIn_StartDate;
                    }
                    var _parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    _parameterEndDate.Direction = ParameterDirection.Input;
                    if (_endDateSet || (!PIn_EndDate.IsNull))
                    {
                        _parameterEndDate.Value = PIn_EndDate;
                    }
                    var _parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    _parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                    if (_includeDataForMonSet || (!PIn_IncludeDataForMon.IsNull))
                    {
                        _parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
                    }
                    var _parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    _parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                    if (_includeDataForTueSet || (!PIn_IncludeDataForTue.IsNull))
                    {
                        _parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
                    }
                    var _parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    _parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                    if (_includeDataForWedSet || (!PIn_IncludeDataForWed.IsNull))
                    {
                        _parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
                    }
                    var _parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    _parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                    if (_includeDataForThuSet || (!PIn_IncludeDataForThu.IsNull))
                    {
                        _parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
                    }
                    var _parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    _parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                    if (_includeDataForFriSet || (!PIn_IncludeDataForFri.IsNull))
                    {
                        _parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
                    }
                    var _parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    _parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                    if (_includeDataForSatSet || (!PIn_IncludeDataForSat.IsNull))
                    {
                        _parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
                    }
                    var _parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    _parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                    if (_includeDataForSunSet || (!PIn_IncludeDataForSun.IsNull))
                    {
                        _parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
                    }
                    var _parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    _parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKHighTimeIntervalSet || (!PIn_FKHighTimeInterval.IsNull))
                    {
                        _parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                    }
                    var _parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    _parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKLowTimeIntervalSet || (!PIn_FKLowTimeInterval.IsNull))
                    {
                        _parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                    }
                    var _parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                    _parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                    if (_fKReportPeriodIntervalSet || (!PIn_FKReportPeriodInterval.IsNull))
                    {
                        _parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                    }

                    // Opened before Fill so it stays open until the return parameter has been
                    // read; Fill leaves an already open connection open.
                    conn.Open();
                    // Fill reads every result set before it returns, so the return parameter can
                    // be checked afterwards.
                    new SqlDataAdapter(cmd).Fill(resultSet);

                    // Counts only the first table: with two result sets of 5 and 3 rows,
                    // RecordsAffected becomes 5. If the procedure returns no result set, Tables[0]
                    // does not exist and this line throws IndexOutOfRangeException; the finally
                    // block still closes the connection.
                    _recordsAffected = resultSet.Tables[0].Rows.Count;

                    // Same guard as in ExecuteReader: ReturnValue changes only for a return code
                    // that is neither null nor DBNull.
                    if ((!(_parameterReturnValue.Value == null)) && (!(_parameterReturnValue.Value == DBNull.Value)))
                    {
                        _returnValue = (int)_parameterReturnValue.Value;
                    }
                }
                finally
                {
                    // Close runs only if the connection reached the Open state, which it does not
                    // if Open itself threw. Dispose runs in every case.
                    if ((!(conn == null)) && (conn.State == ConnectionState.Open))
                    {
                        conn.Close();
                    }

                    conn.Dispose();
                    cmd.Dispose();
                }
            }

            return resultSet;
        }

        /// <summary>
        /// Runs the procedure into a DataSet the caller supplies, under the given table name, so
        /// results can be added to an existing DataSet. Like ExecuteDataSet, it opens and closes
        /// its own connection.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both argument checks run before any connection is created, so bad arguments fail
            // without touching the database.
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            // An empty table name is rejected the same way as null, with ArgumentNullException.
            if ((tableName == null) || (tableName.Length == 0))
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

            using (SqlCommand cmd = new SqlCommand())
            {
                SqlConnection conn = new SqlConnection(ConnectionString);

                try
                {
                    cmd.Connection = conn;
                    cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight]";
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    _parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                    var _parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    _parameterFKDevice.Direction = ParameterDirection.Input;
                    if (_fKDeviceSet || (!PIn_FKDevice.IsNull))
                    {
                        _parameterFKDevice.Value = PIn_FKDevice;
                    }
                    var _parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    _parameterStartDate.Direction = ParameterDirection.Input;
                    if (_startDateSet || (!PIn_StartDate.IsNull))
                    {
                        _parameterStartDate.Value = PIn_StartDate;
                    }
                    var _parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    _parameterEndDate.Direction = ParameterDirection.Input;
                    if (_endDateSet || (!PIn_EndDate.IsNull))
                    {
                        _parameterEndDate.Value = PIn_EndDate;
                    }
                    var _parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    _parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                    if (_includeDataForMonSet || (!PIn_IncludeDataForMon.IsNull))
                    {
                        _parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
                    }
                    var _parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    _parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                    if (_includeDataForTueSet || (!PIn_IncludeDataForTue.IsNull))
                    {
                        _parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
                    }
                    var _parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    _parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                    if (_includeDataForWedSet || (!PIn_IncludeDataForWed.IsNull))
                    {
                        _parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
                    }
                    var _parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    _parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                    if (_includeDataForThuSet || (!PIn_IncludeDataForThu.IsNull))
                    {
                        _parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
                    }
                    var _parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    _parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                    if (_includeDataForFriSet || (!PIn_IncludeDataForFri.IsNull))
                    {
                        _parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
                    }
                    var _parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    _parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                    if (_includeDataForSatSet || (!PIn_IncludeDataForSat.IsNull))
                    {
                        _parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
                    }
                    var _parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    _parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                    if (_includeDataForSunSet || (!PIn_IncludeDataForSun.IsNull))
                    {
                        _parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
                    }
                    var _parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    _parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKHighTimeIntervalSet || (!PIn_FKHighTimeInterval.IsNull))
                    {
                        _parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                    }
                    var _parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    _parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKLowTimeIntervalSet || (!PIn_FKLowTimeInterval.IsNull))
                    {
                        _parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                    }
                    var _parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                    _parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                    if (_fKReportPeriodIntervalSet || (!PIn_FKReportPeriodInterval.IsNull))
                    {
                        _parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                    }

                    conn.Open();
                    // Any later result sets go into tables named tableName1, tableName2 and so on.
                    // If ds already has a table with this name, the new rows are added to it. For
                    // example, 10 existing rows, no primary key and 5 fetched rows give a table of
                    // 15, and that is the count stored below.
                    new SqlDataAdapter(cmd).Fill(ds, tableName);

                    // Reads the table named tableName, which holds the first result set.
                    _recordsAffected = ds.Tables[tableName].Rows.Count;

                    // Handles the return code as the other methods do: a null or DBNull return
                    // parameter leaves ReturnValue as it was.
                    if ((!(_parameterReturnValue.Value == null)) && (!(_parameterReturnValue.Value == DBNull.Value)))
                    {
                        _returnValue = (int)_parameterReturnValue.Value;
                    }
                }
                finally
                {
                    // Same cleanup as ExecuteDataSet: close the connection if it is open, then
                    // dispose the connection and the command.
                    if ((!(conn == null)) && (conn.State == ConnectionState.Open))
                    {
                        conn.Close();
                    }

                    conn.Dispose();
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the procedure and turns each row of its first result set into a typed row object.
        /// The rows are returned in a new collection, which is empty when the procedure returns no
        /// rows. Later result sets are not read, since the loop never moves to another result.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRowCollection Execute()
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRowCollection returnRows = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRowCollection();

            // Declared once outside the loop, but each iteration assigns a freshly constructed
            // row, so every entry in the collection is a separate object.
            Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRow row = default;

            using (SqlCommand cmd = new SqlCommand())
            {
                SqlConnection conn = new SqlConnection(ConnectionString);

                try
                {
                    cmd.Connection = conn;
                    cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight]";
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    _parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                    var _parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    _parameterFKDevice.Direction = ParameterDirection.Input;
                    if (_fKDeviceSet || (!PIn_FKDevice.IsNull))
                    {
                        _parameterFKDevice.Value = PIn_FKDevice;
                    }
                    var _parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    _parameterStartDate.Direction = ParameterDirection.Input;
                    if (_startDateSet || (!PIn_StartDate.IsNull))
                    {
                        _parameterStartDate.Value = PIn_StartDate;
                    }
                    var _parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    _parameterEndDate.Direction = ParameterDirection.Input;
                    if (_endDateSet || (!PIn_EndDate.IsNull))
                    {
                        _parameterEndDate.Value = PIn_EndDate;
                    }
                    var _parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    _parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                    if (_includeDataForMonSet || (!PIn_IncludeDataForMon.IsNull))
                    {
                        _parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
                    }
                    var _parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    _parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                    if (_includeDataForTueSet || (!PIn_IncludeDataForTue.IsNull))
                    {
                        _parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
                    }
                    var _parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    _parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                    if (_includeDataForWedSet || (!PIn_IncludeDataForWed.IsNull))
                    {
                        _parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
                    }
                    var _parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    _parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                    if (_includeDataForThuSet || (!PIn_IncludeDataForThu.IsNull))
                    {
                        _parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
                    }
                    var _parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    _parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                    if (_includeDataForFriSet || (!PIn_IncludeDataForFri.IsNull))
                    {
                        _parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
                    }
                    var _parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    _parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                    if (_includeDataForSatSet || (!PIn_IncludeDataForSat.IsNull))
                    {
                        _parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
                    }
                    var _parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    _parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                    if (_includeDataForSunSet || (!PIn_IncludeDataForSun.IsNull))
                    {
                        _parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
                    }
                    var _parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    _parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKHighTimeIntervalSet || (!PIn_FKHighTimeInterval.IsNull))
                    {
                        _parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                    }
                    var _parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    _parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKLowTimeIntervalSet || (!PIn_FKLowTimeInterval.IsNull))
                    {
                        _parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                    }
                    var _parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                    _parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                    if (_fKReportPeriodIntervalSet || (!PIn_FKReportPeriodInterval.IsNull))
                    {
                        _parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                    }

                    conn.Open();
                    // Plain ExecuteReader without CloseConnection: the outer finally block closes
                    // the connection, not the reader.
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            // Read returns false after the last row of the first result set, which
                            // ends the loop.
                            while (reader.Read())
                            {
                                // The row constructor reads the current record from the reader, so
                                // it must run before the next Read moves the reader on.
                                row = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRow(reader);
                                returnRows.Add(row);
                            }
                        }
                        finally
                        {
                            // The count is taken only after Close, once the reader has finished
                            // the batch. If the loop threw, the reader is still closed here and
                            // the count is stored before the exception moves on.
                            if (!reader.IsClosed)
                            {
                                reader.Close();
                                // This is the reader's count of rows changed by the batch, not the
                                // number of rows read. Use the returned collection's Count for the
                                // number of rows.
                                _recordsAffected = reader.RecordsAffected;
                            }
                        }
                    }

                    // Checked after the reader is closed, when SqlClient has filled the return
                    // parameter. A null or DBNull value leaves ReturnValue unchanged.
                    if ((!(_parameterReturnValue.Value == null)) && (!(_parameterReturnValue.Value == DBNull.Value)))
                    {
                        _returnValue = (int)_parameterReturnValue.Value;
                    }
                }
                finally
                {
                    if ((!(conn == null)) && (conn.State == ConnectionState.Open))
                    {
                        conn.Close();
                    }

                    conn.Dispose();
                    cmd.Dispose();
                }
            }

            return returnRows;
        }


        #endregion
        #region Static Methods

        /// <summary>
        /// Shortcut that sets all thirteen inputs in one call and returns ExecuteReader's result.
        /// As with the instance method, the caller must close the reader to free the connection.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // The object initializer assigns every property, so every Set flag becomes true and
            // each parameter is sent; Null arguments go out as SQL NULL rather than being omitted.
            // The parameterless constructor runs first, and its connection string is then replaced
            // by connectionString.
            Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight()
            {
                ConnectionString = connectionString,
                PIn_FKDevice = fKDevice,
                PIn_StartDate = startDate,
                PIn_EndDate = endDate,
                PIn_IncludeDataForMon = includeDataForMon,
                PIn_IncludeDataForTue = includeDataForTue,
                PIn_IncludeDataForWed = includeDataForWed,
                PIn_IncludeDataForThu = includeDataForThu,
                PIn_IncludeDataForFri = includeDataForFri,
                PIn_IncludeDataForSat = includeDataForSat,
                PIn_IncludeDataForSun = includeDataForSun,
                PIn_FKHighTimeInterval = fKHighTimeInterval,
                PIn_FKLowTimeInterval = fKLowTimeInterval,
                PIn_FKReportPeriodInterval = fKReportPeriodInterval
            };

            // ReturnValue stays on this temporary instance, so the caller cannot read it.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Same setup as the static ExecuteReader, but returns the DataSet built by ExecuteDataSet.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight()
            {
                ConnectionString = connectionString,
                PIn_FKDevice = fKDevice,
                PIn_StartDate = startDate,
                PIn_EndDate = endDate,
                PIn_IncludeDataForMon = includeDataForMon,
                PIn_IncludeDataForTue = includeDataForTue,
                PIn_IncludeDataForWed = includeDataForWed,
                PIn_IncludeDataForThu = includeDataForThu,
                PIn_IncludeDataForFri = includeDataForFri,
                PIn_IncludeDataForSat = includeDataForSat,
                PIn_IncludeDataForSun = includeDataForSun,
                PIn_FKHighTimeInterval = fKHighTimeInterval,
                PIn_FKLowTimeInterval = fKLowTimeInterval,
                PIn_FKReportPeriodInterval = fKReportPeriodInterval
            };

            // The return code and row count captured on the temporary instance are lost once it
            // goes out of scope. Use an instance if ReturnValue or RecordsAffected is needed.
            return cmd.ExecuteDataSet();
        }

        /// <summary>
        /// Same setup again, forwarding to the instance Execute and returning its row collection.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnightRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight()
            {
                ConnectionString = connectionString,
                PIn_FKDevice = fKDevice,
                PIn_StartDate = startDate,
                PIn_EndDate = endDate,
                PIn_IncludeDataForMon = includeDataForMon,
                PIn_IncludeDataForTue = includeDataForTue,
                PIn_IncludeDataForWed = includeDataForWed,
                PIn_IncludeDataForThu = includeDataForThu,
                PIn_IncludeDataForFri = includeDataForFri,
                PIn_IncludeDataForSat = includeDataForSat,
                PIn_IncludeDataForSun = includeDataForSun,
                PIn_FKHighTimeInterval = fKHighTimeInterval,
                PIn_FKLowTimeInterval = fKLowTimeInterval,
                PIn_FKReportPeriodInterval = fKReportPeriodInterval
            };

            // As with the other static helpers, ReturnValue and RecordsAffected stay on the
            // temporary instance and never reach the caller.
            return cmd.Execute();
        }

        #endregion
    }
}
