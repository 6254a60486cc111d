/*
 * Wraps calls to the stored procedure
 * [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByANITrace] in one class. A caller sets
 * any of thirteen typed input properties and then runs one of four instance methods. Each method
 * builds its own connection and command, adds the return-value parameter and the thirteen inputs,
 * and returns an open reader, a new DataSet, tables filled into a caller's DataSet, or a typed row
 * collection. Each property setter raises a flag, and that flag together with the stored value
 * decides whether a parameter carries a value or goes out with none. ReturnValue and
 * RecordsAffected keep what the most recent run that set them stored, and three static overloads
 * create an instance, set all thirteen inputs and call the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    #region Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace

    /// <summary>
    /// One instance holds the input values, their set flags and the last results. None of the four
    /// execute methods clears the flags, so an input set before one run is sent again on every
    /// later run of the same instance unless it is reassigned. Reusing an instance for a different
    /// report therefore means reassigning each input that should change, and no public member
    /// returns an input to the never-set state.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace
    {
        protected int _returnValue;

        /// <summary>
        /// Each of the thirteen *Set flags starts false, turns true on any write through its
        /// property, including a write of the type's Null, and never goes back to false. The
        /// execute methods read it to tell an input deliberately set to Null from one that was
        /// never touched.
        /// </summary>
        protected bool _fKDeviceSet;

        protected bool _startDateSet;

        protected bool _endDateSet;

        protected bool _includeDataForMonSet;

        protected bool _includeDataForTueSet;

        protected bool _includeDataForWedSet;

        protected bool _includeDataForThuSet;

        protected bool _includeDataForFriSet;

        protected bool _includeDataForSatSet;

        protected bool _includeDataForSunSet;

        protected bool _fKHighTimeIntervalSet;

        protected bool _fKLowTimeIntervalSet;

        protected bool _fKReportPeriodIntervalSet;

        /// <summary>
        /// Gets the connection string from ConnectionUtilty.GetConnectionString() and passes it to
        /// the string constructor, so both constructors store it through the ConnectionString
        /// setter.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace() : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Replaced by either constructor before any method can run; the execute methods hand it
        /// unchanged to a new SqlConnection on every call.
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 until an execute method stores a count. ExecuteReader never writes it, so after
        /// that method it still shows whatever the previous run left.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Each input field starts as its type's Null. While both that value and its flag are
        /// unchanged, the matching parameter is added to the command without a value.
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

        /// <summary>
        /// Only stores the string. No connection is opened or checked until one of the execute
        /// methods runs, so a bad string surfaces there rather than here.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Each execute method reads this again when it builds its connection, so changing it
        /// between two runs on the same instance sends the second run to the new target.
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
        /// Read-only to callers. ExecuteReader, ExecuteDataSet, FillDataSet and Execute set it when
        /// the procedure's return parameter holds a non-null int after the call.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// ExecuteDataSet stores a row count of the first table here, and FillDataSet one of the
        /// table named tableName. Execute stores the reader's RecordsAffected, which counts rows
        /// changed rather than rows read, so the meaning depends on which method ran last.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }

        public SqlGuid PIn_FKDevice
        {
            get
            {
                return _fKDevice;
            }

            set
            {
                _fKDevice = value;
                _fKDeviceSet = true;
            }
        }

        /// <summary>
        /// The value is stored as given. Any range check belongs to SqlDateTime itself, which fails
        /// when a DateTime outside its supported range is converted, before this setter is reached.
        /// </summary>
        public SqlDateTime PIn_StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                _startDate = value;
                _startDateSet = true;
            }
        }

        /// <summary>
        /// Nothing here or before the call compares this with PIn_StartDate, so an end earlier than
        /// the start reaches the procedure unchanged.
        /// </summary>
        public SqlDateTime PIn_EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;
                _endDateSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForMon
        {
            get
            {
                return _includeDataForMon;
            }

            set
            {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForTue
        {
            get
            {
                return _includeDataForTue;
            }

            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForWed
        {
            get
            {
                return _includeDataForWed;
            }

            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForThu
        {
            get
            {
                return _includeDataForThu;
            }

            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForFri
        {
            get
            {
                return _includeDataForFri;
            }

            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForSat
        {
            get
            {
                return _includeDataForSat;
            }

            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
        }

        public SqlBoolean PIn_IncludeDataForSun
        {
            get
            {
                return _includeDataForSun;
            }

            set
            {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
        }

        /// <summary>
        /// Stored as given. The class checks no order between this and PIn_FKLowTimeInterval, so a
        /// low value above the high one goes to the procedure as is.
        /// </summary>
        public SqlInt32 PIn_FKHighTimeInterval
        {
            get
            {
                return _fKHighTimeInterval;
            }

            set
            {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
        }

        public SqlInt32 PIn_FKLowTimeInterval
        {
            get
            {
                return _fKLowTimeInterval;
            }

            set
            {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
        }

        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get
            {
                return _fKReportPeriodInterval;
            }

            set
            {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
        }

        /// <summary>
        /// Returns an open reader that owns the connection through CommandBehavior.CloseConnection.
        /// The caller must close or dispose the reader, or the connection stays open. When a reader
        /// is returned, only the command is disposed here.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            // Stays null unless ExecuteReader returns. The finally block reads it to choose
            // between disposing the connection and leaving it to the reader.
            SqlDataReader reader = null;
            SqlCommand sqlComm = new SqlCommand();
            // Disposed in this method only if no reader is returned. Otherwise its lifetime is tied to the returned reader.
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                sqlComm.Connection = conn;
                // With CommandType.StoredProcedure this text is taken as the procedure name, so
                // SqlClient issues a procedure call and passes the parameters below by name rather
                // than embedding them in text.
                sqlComm.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByANITrace]";
                sqlComm.CommandType = CommandType.StoredProcedure;
                // Direction ReturnValue makes this parameter receive the integer the procedure
                // returns; it is never sent as input.
                SqlParameter sqlParam_1 = sqlComm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                sqlParam_1.Direction = ParameterDirection.ReturnValue;
                SqlParameter sqlParam_2 = sqlComm.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                sqlParam_2.Direction = ParameterDirection.Input;
                // The value is attached when the property was written, even with SqlGuid.Null
                // (sent as SQL NULL), or when the protected field holds a non-null value stored
                // without the setter. Otherwise Value stays null and SqlClient treats @FKDevice as
                // not supplied, so the procedure's own default applies, or the call fails if it
                // has none.
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
                    sqlParam_2.Value = PIn_FKDevice;
                }

                SqlParameter sqlParam_3 = sqlComm.Parameters.Add("@StartDate", SqlDbType.DateTime);
                sqlParam_3.Direction = ParameterDirection.Input;
                // Each remaining input is decided by the same test on its own. For example, with
                // only PIn_StartDate written, @StartDate carries that date while the other twelve
                // inputs go out with no value.
                if (_startDateSet || !PIn_StartDate.IsNull)
                {
                    sqlParam_3.Value = PIn_StartDate;
                }

                SqlParameter sqlParam_4 = sqlComm.Parameters.Add("@EndDate", SqlDbType.DateTime);
                sqlParam_4.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull)
                {
                    sqlParam_4.Value = PIn_EndDate;
                }

                // A SqlBoolean true or false goes out as bit 1 or 0; SqlBoolean.Null written
                // through the setter goes out as NULL.
                SqlParameter sqlParam_5 = sqlComm.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                sqlParam_5.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
                {
                    sqlParam_5.Value = PIn_IncludeDataForMon;
                }

                SqlParameter sqlParam_6 = sqlComm.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                sqlParam_6.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
                {
                    sqlParam_6.Value = PIn_IncludeDataForTue;
                }

                SqlParameter sqlParam_7 = sqlComm.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                sqlParam_7.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
                {
                    sqlParam_7.Value = PIn_IncludeDataForWed;
                }

                SqlParameter sqlParam_8 = sqlComm.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                sqlParam_8.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
                {
                    sqlParam_8.Value = PIn_IncludeDataForThu;
                }

                SqlParameter sqlParam_9 = sqlComm.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                sqlParam_9.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
                {
                    sqlParam_9.Value = PIn_IncludeDataForFri;
                }

                SqlParameter sqlParam_10 = sqlComm.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                sqlParam_10.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
                {
                    sqlParam_10.Value = PIn_IncludeDataForSat;
                }

                SqlParameter sqlParam_11 = sqlComm.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                sqlParam_11.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
                {
                    sqlParam_11.Value = PIn_IncludeDataForSun;
                }

                // The three interval keys go out as SQL int, and the class applies no range or
                // order checks to them.
                SqlParameter sqlParam_12 = sqlComm.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                sqlParam_12.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
                {
                    sqlParam_12.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter sqlParam_13 = sqlComm.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                sqlParam_13.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
                {
                    sqlParam_13.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter sqlParam_14 = sqlComm.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                sqlParam_14.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
                {
                    sqlParam_14.Value = PIn_FKReportPeriodInterval;
                }

                // Opening here, after every parameter is in place, means a failure to connect
                // leaves reader null, so the finally block disposes the connection.
                conn.Open();
                // If this throws, no reader is returned and the finally block disposes the
                // connection as well as the command.
                reader = sqlComm.ExecuteReader(CommandBehavior.CloseConnection);
                if ((sqlParam_1.Value != null) && (sqlParam_1.Value != DBNull.Value))
                {
                    _returnValue = ((int)(sqlParam_1.Value));
                }
            }
            finally
            {
                if (reader == null)
                {
                    conn.Dispose();
                }

                // Disposing the command does not close the connection, which stays with the
                // returned reader until the caller closes it.
                sqlComm.Dispose();
            }

            return reader;
        }

        /// <summary>
        /// Runs the procedure once and returns a DataSet owned by the caller, with each result set
        /// as its own table under the adapter's default names Table, Table1 and so on. The
        /// connection is closed before the method returns.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // A new DataSet is made on every call, so results of separate runs never mix.
            // FillDataSet is the path for loading into an existing DataSet.
            DataSet dataSet = new DataSet();
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                sqlComm.Connection = conn;
                sqlComm.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByANITrace]";
                sqlComm.CommandType = CommandType.StoredProcedure;
                SqlParameter sqlParam_1 = sqlComm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                sqlParam_1.Direction = ParameterDirection.ReturnValue;
                SqlParameter sqlParam_2 = sqlComm.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                sqlParam_2.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
                    sqlParam_2.Value = PIn_FKDevice;
                }

                SqlParameter sqlParam_3 = sqlComm.Parameters.Add("@StartDate", SqlDbType.DateTime);
                sqlParam_3.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull)
                {
                    sqlParam_3.Value = PIn_StartDate;
                }

                SqlParameter sqlParam_4 = sqlComm.Parameters.Add("@EndDate", SqlDbType.DateTime);
                sqlParam_4.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull)
                {
                    sqlParam_4.Value = PIn_EndDate;
                }

                SqlParameter sqlParam_5 = sqlComm.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                sqlParam_5.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
                {
                    sqlParam_5.Value = PIn_IncludeDataForMon;
                }

                SqlParameter sqlParam_6 = sqlComm.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                sqlParam_6.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
                {
                    sqlParam_6.Value = PIn_IncludeDataForTue;
                }

                SqlParameter sqlParam_7 = sqlComm.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                sqlParam_7.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
                {
                    sqlParam_7.Value = PIn_IncludeDataForWed;
                }

                SqlParameter sqlParam_8 = sqlComm.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                sqlParam_8.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
                {
                    sqlParam_8.Value = PIn_IncludeDataForThu;
                }

                SqlParameter sqlParam_9 = sqlComm.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                sqlParam_9.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
                {
                    sqlParam_9.Value = PIn_IncludeDataForFri;
                }

                SqlParameter sqlParam_10 = sqlComm.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                sqlParam_10.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
                {
                    sqlParam_10.Value = PIn_IncludeDataForSat;
                }

                SqlParameter sqlParam_11 = sqlComm.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                sqlParam_11.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
                {
                    sqlParam_11.Value = PIn_IncludeDataForSun;
                }

                SqlParameter sqlParam_12 = sqlComm.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                sqlParam_12.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
                {
                    sqlParam_12.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter sqlParam_13 = sqlComm.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                sqlParam_13.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
                {
                    sqlParam_13.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter sqlParam_14 = sqlComm.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                sqlParam_14.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
                {
                    sqlParam_14.Value = PIn_FKReportPeriodInterval;
                }

                // Fill leaves an already open connection open, so opening it here keeps it under
                // this method's control, and the finally block closes it.
                conn.Open();
                // The adapter runs sqlComm as its select command, so the parameters built above
                // are the ones sent.
                SqlDataAdapter sqlDA = new SqlDataAdapter(sqlComm);
                sqlDA.Fill(dataSet);
                // If the procedure returns no result set, Tables is empty and this indexing
                // throws, though the finally block still closes the connection. With two result
                // sets of 5 and 3 rows, RecordsAffected becomes 5.
                _recordsAffected = dataSet.Tables[0].Rows.Count;
                // By now Fill has consumed all results and closed its reader, so SqlClient has
                // filled in the return parameter.
                if ((sqlParam_1.Value != null) && (sqlParam_1.Value != DBNull.Value))
                {
                    _returnValue = ((int)(sqlParam_1.Value));
                }
            }
            finally
            {
                // Runs after success and after failure. When Open itself failed the state is
                // Closed, and only the two Dispose calls act.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }

                conn.Dispose();
                sqlComm.Dispose();
            }

            return dataSet;
        }

        /// <summary>
        /// Loads the procedure's results into a DataSet the caller already owns, under a table name
        /// the caller picks, instead of returning a new one. It stores ReturnValue and
        /// RecordsAffected as ExecuteDataSet does.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both argument checks run before any command or connection is created, so a bad
            // argument never opens a connection.
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }

            // An empty name is rejected the same way as null, each with ArgumentNullException,
            // while a name made only of spaces passes.
            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

            SqlCommand sqlComm = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                sqlComm.Connection = conn;
                sqlComm.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByANITrace]";
                sqlComm.CommandType = CommandType.StoredProcedure;
                SqlParameter sqlParam_1 = sqlComm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                sqlParam_1.Direction = ParameterDirection.ReturnValue;
                SqlParameter sqlParam_2 = sqlComm.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                sqlParam_2.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
                    sqlParam_2.Value = PIn_FKDevice;
                }

                SqlParameter sqlParam_3 = sqlComm.Parameters.Add("@StartDate", SqlDbType.DateTime);
                sqlParam_3.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull)
                {
                    sqlParam_3.Value = PIn_StartDate;
                }

                SqlParameter sqlParam_4 = sqlComm.Parameters.Add("@EndDate", SqlDbType.DateTime);
                sqlParam_4.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull)
                {
                    sqlParam_4.Value = PIn_EndDate;
                }

                SqlParameter sqlParam_5 = sqlComm.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                sqlParam_5.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
                {
                    sqlParam_5.Value = PIn_IncludeDataForMon;
                }

                SqlParameter sqlParam_6 = sqlComm.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                sqlParam_6.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
                {
                    sqlParam_6.Value = PIn_IncludeDataForTue;
                }

                SqlParameter sqlParam_7 = sqlComm.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                sqlParam_7.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
                {
                    sqlParam_7.Value = PIn_IncludeDataForWed;
                }

                SqlParameter sqlParam_8 = sqlComm.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                sqlParam_8.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
                {
                    sqlParam_8.Value = PIn_IncludeDataForThu;
                }

                SqlParameter sqlParam_9 = sqlComm.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                sqlParam_9.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
                {
                    sqlParam_9.Value = PIn_IncludeDataForFri;
                }

                SqlParameter sqlParam_10 = sqlComm.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                sqlParam_10.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
                {
                    sqlParam_10.Value = PIn_IncludeDataForSat;
                }

                SqlParameter sqlParam_11 = sqlComm.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                sqlParam_11.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
                {
                    sqlParam_11.Value = PIn_IncludeDataForSun;
                }

                SqlParameter sqlParam_12 = sqlComm.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                sqlParam_12.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
                {
                    sqlParam_12.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter sqlParam_13 = sqlComm.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                sqlParam_13.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
                {
                    sqlParam_13.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter sqlParam_14 = sqlComm.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                sqlParam_14.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
                {
                    sqlParam_14.Value = PIn_FKReportPeriodInterval;
                }

                conn.Open();
                SqlDataAdapter sqlDA = new SqlDataAdapter(sqlComm);
                // The first result set goes into the table named tableName and any further ones
                // into tableName1, tableName2 and so on. If ds already holds a table named
                // tableName, the new rows are merged into it, so the count below includes rows it
                // held before.
                sqlDA.Fill(ds, tableName);
                // This counts the table named tableName, the table just filled, even if ds already
                // held tables.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
                // Read after Fill has consumed and closed the results, by which time SqlClient has
                // set the return parameter.
                if ((sqlParam_1.Value != null) && (sqlParam_1.Value != DBNull.Value))
                {
                    _returnValue = ((int)(sqlParam_1.Value));
                }
            }
            finally
            {
                // Same cleanup as ExecuteDataSet: the connection is closed only if Open succeeded,
                // then connection and command are disposed whether or not Fill threw.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }

                conn.Dispose();
                sqlComm.Dispose();
            }
        }

        /// <summary>
        /// Reads the first result set record by record into a typed row collection and closes
        /// everything before returning, so no reader or connection outlives the call.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRowCollection Execute()
        {
            // Created before the call, so a procedure that returns no rows yields an empty
            // collection rather than null.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRowCollection rowsToReturn = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRowCollection();
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                sqlComm.Connection = conn;
                sqlComm.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByANITrace]";
                sqlComm.CommandType = CommandType.StoredProcedure;
                SqlParameter sqlParam_1 = sqlComm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                sqlParam_1.Direction = ParameterDirection.ReturnValue;
                SqlParameter sqlParam_2 = sqlComm.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                sqlParam_2.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
                    sqlParam_2.Value = PIn_FKDevice;
                }

                SqlParameter sqlParam_3 = sqlComm.Parameters.Add("@StartDate", SqlDbType.DateTime);
                sqlParam_3.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull)
                {
                    sqlParam_3.Value = PIn_StartDate;
                }

                SqlParameter sqlParam_4 = sqlComm.Parameters.Add("@EndDate", SqlDbType.DateTime);
                sqlParam_4.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull)
                {
                    sqlParam_4.Value = PIn_EndDate;
                }

                SqlParameter sqlParam_5 = sqlComm.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                sqlParam_5.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
                {
                    sqlParam_5.Value = PIn_IncludeDataForMon;
                }

                SqlParameter sqlParam_6 = sqlComm.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                sqlParam_6.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
                {
                    sqlParam_6.Value = PIn_IncludeDataForTue;
                }

                SqlParameter sqlParam_7 = sqlComm.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                sqlParam_7.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
                {
                    sqlParam_7.Value = PIn_IncludeDataForWed;
                }

                SqlParameter sqlParam_8 = sqlComm.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                sqlParam_8.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
                {
                    sqlParam_8.Value = PIn_IncludeDataForThu;
                }

                SqlParameter sqlParam_9 = sqlComm.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                sqlParam_9.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
                {
                    sqlParam_9.Value = PIn_IncludeDataForFri;
                }

                SqlParameter sqlParam_10 = sqlComm.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                sqlParam_10.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
                {
                    sqlParam_10.Value = PIn_IncludeDataForSat;
                }

                SqlParameter sqlParam_11 = sqlComm.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                sqlParam_11.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
                {
                    sqlParam_11.Value = PIn_IncludeDataForSun;
                }

                SqlParameter sqlParam_12 = sqlComm.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                sqlParam_12.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
                {
                    sqlParam_12.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter sqlParam_13 = sqlComm.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                sqlParam_13.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
                {
                    sqlParam_13.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter sqlParam_14 = sqlComm.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                sqlParam_14.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
                {
                    sqlParam_14.Value = PIn_FKReportPeriodInterval;
                }

                conn.Open();
                // Uses plain ExecuteReader without CloseConnection, because this method closes the
                // connection itself in the outer finally once reading is done.
                SqlDataReader reader = sqlComm.ExecuteReader();
                try
                {
                    // Only the first result set is walked; any further ones are left unread and
                    // discarded when the reader closes.
                    while (reader.Read())
                    {
                        // Each row is built while the reader sits on its record, before the next
                        // Read moves on.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRow aRow = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRow(reader);
                        rowsToReturn.Add(aRow);
                    }
                }
                finally
                {
                    // Closes the reader whether the loop ended or threw; the IsClosed test skips
                    // both steps for a reader that is already closed.
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                        // Read after Close, when the reader's total is final. If the loop threw,
                        // the value is still stored before the exception reaches the caller.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }

                // Read only after the reader was closed in the inner finally, since SqlClient
                // fills return and output parameters once the results are fully consumed.
                if ((sqlParam_1.Value != null) && (sqlParam_1.Value != DBNull.Value))
                {
                    _returnValue = ((int)(sqlParam_1.Value));
                }
            }
            finally
            {
                // Closes the connection only when Open succeeded, then disposes connection and
                // command on every path, including an exception from Read or a row constructor.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }

                conn.Dispose();
                sqlComm.Dispose();
            }

            return rowsToReturn;
        }

        /// <summary>
        /// Builds a throwaway instance, writes all thirteen inputs and returns its reader, which
        /// the caller must close to release the connection. Because every setter runs, every flag
        /// is true and each parameter is sent, so passing SqlInt32.Null for an interval sends NULL
        /// instead of leaving the procedure's default. The caller cannot read that instance's
        /// ReturnValue or RecordsAffected.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // The default constructor first asks ConnectionUtilty.GetConnectionString() for a
            // string, which the next line replaces with the argument.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace();
            cmd.ConnectionString = connectionString;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            SqlDataReader myResults = cmd.ExecuteReader();
            return myResults;
        }

        /// <summary>
        /// Same pattern as the static ExecuteReader, delegating to the instance ExecuteDataSet. The
        /// DataSet comes back with the connection already closed, and the instance's ReturnValue
        /// and RecordsAffected are lost with it.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace();
            cmd.ConnectionString = connectionString;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            DataSet myResults = cmd.ExecuteDataSet();
            return myResults;
        }

        /// <summary>
        /// Same pattern, delegating to the instance Execute. The caller gets only the row
        /// collection, and the return code and record count stay on the discarded instance.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITrace();
            cmd.ConnectionString = connectionString;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // Runs with every flag set, so all thirteen parameters carry values, with Null ones
            // sent as SQL NULL.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRowCollection coll = cmd.Execute();
            return coll;
        }
    }

    #endregion
}
