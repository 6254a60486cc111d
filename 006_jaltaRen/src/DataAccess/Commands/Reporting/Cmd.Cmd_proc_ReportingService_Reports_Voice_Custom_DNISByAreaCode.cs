/*
 * Wraps one SQL Server stored procedure call in a reusable command object. A caller either sets
 * the PIn_ properties on an instance and calls one of its four execute methods, or calls a static
 * overload that does both steps. Each execute method opens its own connection from
 * ConnectionString and builds a fresh SqlCommand with a return-value parameter plus thirteen
 * inputs. Every input is copied from the instance's backing fields at that moment. The results
 * come back as an open SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a typed
 * row collection, and ReturnValue and RecordsAffected are stored on the instance for the caller to
 * read afterwards.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    #region CommandObject class

    /// <summary>
    /// Holds one set of procedure arguments plus the outcome of the last run, so one instance is
    /// not meant to be shared between concurrent calls. Each execute method creates and disposes
    /// its own connection and command, so an instance can be run again with changed properties.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode {

        #region Constructors

        /// <summary>
        /// Chains to the string constructor with the value from
        /// ConnectionUtilty.GetConnectionString(), so a parameterless instance is usable without
        /// further setup; ConnectionString can still be replaced before executing.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode() : this(ConnectionUtilty.GetConnectionString()) {
        }

        #endregion //Constructors

        #region Properties

        protected int _returnValue;

        /// <summary>
        /// Read when an execute method creates its SqlConnection, not at construction, so changing
        /// it later affects the next run.
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Starts at -1 and is only written by ExecuteDataSet, FillDataSet and Execute;
        /// ExecuteReader leaves it as it was.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Each argument is kept as a pair: a Set flag and a SqlTypes value starting at Null. The
        /// flag records whether a property setter ever ran, which lets the execute methods tell
        /// "never touched" apart from "explicitly set to Null".
        /// </summary>
        protected bool _fKDeviceSet = false;
        /// <summary>
        /// Sent as a uniqueidentifier; SqlGuid.Null as the start value means an untouched device
        /// argument is both unset and null.
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;
        protected bool _startDateSet = false;
        /// <summary>
        /// Start and end of the reporting range, sent as SQL datetime; SqlDateTime only holds dates
        /// SQL Server's datetime type accepts, so out-of-range values fail when assigned, before
        /// any database call.
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected bool _endDateSet = false;
        protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected bool _includeDataForMonSet = false;
        /// <summary>
        /// The seven day flags are sent as bit parameters, one per weekday, each with its own Set
        /// flag so any subset can be left untouched.
        /// </summary>
        protected System.Data.SqlTypes.SqlBoolean _includeDataForMon = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _includeDataForTueSet = false;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForTue = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _includeDataForWedSet = false;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForWed = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _includeDataForThuSet = false;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForThu = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _includeDataForFriSet = false;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForFri = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _includeDataForSatSet = false;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForSat = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _includeDataForSunSet = false;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForSun = System.Data.SqlTypes.SqlBoolean.Null;
        protected bool _fKHighTimeIntervalSet = false;
        /// <summary>
        /// The three SqlInt32 arguments below are sent as int parameters; their Null start values
        /// follow the same unset rule as the other arguments.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32 _fKHighTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _fKLowTimeIntervalSet = false;
        protected System.Data.SqlTypes.SqlInt32 _fKLowTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected bool _fKReportPeriodIntervalSet = false;
        protected System.Data.SqlTypes.SqlInt32 _fKReportPeriodInterval = System.Data.SqlTypes.SqlInt32.Null;

        /// <summary>
        /// Plain field access with no validation; a null or empty string is only rejected when the
        /// SqlConnection is created or opened.
        /// </summary>
        public string ConnectionString {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// Read-only to callers; only the execute methods change it.
        /// </summary>
        public int ReturnValue {
            get { return _returnValue; }
        }
        /// <summary>
        /// Holds a row count from ExecuteDataSet or FillDataSet, or the reader's RecordsAffected
        /// from Execute, so its meaning depends on which method ran last.
        /// </summary>
        public int RecordsAffected {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Every PIn_ setter stores the value and marks its flag, even when the value is Null.
        /// Assigning SqlGuid.Null here therefore makes the execute methods assign the parameter,
        /// while never calling the setter leaves it unassigned.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKDevice {
            get { return _fKDevice; }
            set {
                _fKDevice = value;
                _fKDeviceSet = true;
            }
        }

        public System.Data.SqlTypes.SqlDateTime PIn_StartDate {
            get { return _startDate; }
            set {
                _startDate = value;
                _startDateSet = true;
            }
        }

        public System.Data.SqlTypes.SqlDateTime PIn_EndDate {
            get { return _endDate; }
            set {
                _endDate = value;
                _endDateSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForMon {
            get { return _includeDataForMon; }
            set {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForTue {
            get { return _includeDataForTue; }
            set {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForWed {
            get { return _includeDataForWed; }
            set {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForThu {
            get { return _includeDataForThu; }
            set {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForFri {
            get { return _includeDataForFri; }
            set {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSat {
            get { return _includeDataForSat; }
            set {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
        }

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSun {
            get { return _includeDataForSun; }
            set {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
        }

        /// <summary>
        /// Same store-and-flag pattern as the other PIn_ properties; the getter returns Null until
        /// a value is set.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 PIn_FKHighTimeInterval {
            get { return _fKHighTimeInterval; }
            set {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_FKLowTimeInterval {
            get { return _fKLowTimeInterval; }
            set {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_FKReportPeriodInterval {
            get { return _fKReportPeriodInterval; }
            set {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
        }

        #endregion //Properties

        #region Methods

        #region Execute

        /// <summary>
        /// Just stores the string through the property; no connection is opened until an execute
        /// method runs.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode(string connectionString) {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Returns an open reader over the procedure's results. The caller owns it and must close
        /// or dispose it, because that also closes the connection this method opened.
        /// </summary>
        public virtual SqlDataReader ExecuteReader() {
            SqlDataReader reader = null;
            // Command and connection are created before the try so the finally block can always
            // reach them, including when parameter setup or Open throws.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {

                //Initialize Connection & Command Object
                cmd.Connection = cn;
                // Bracketed, schema-qualified name used with CommandType.StoredProcedure; the
                // parameter names below must match the procedure's declared parameters.
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode]";
                cmd.CommandType = CommandType.StoredProcedure;

                //Setup Parameters

                System.Data.SqlClient.SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // Added first and marked ReturnValue so SQL Server's integer RETURN result has
                // somewhere to land; it is not passed as an argument.
                prm.Direction = ParameterDirection.ReturnValue;

                // Each input is added with its name and SQL type, but its Value is only assigned
                // when the guard below passes.
                System.Data.SqlClient.SqlParameter param0 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param0.Direction = ParameterDirection.Input;
                // The guard passes when the setter ran or the value is non-null. Example: setting
                // PIn_FKDevice = SqlGuid.Null gives flag true, so the null is assigned; never
                // touching it gives flag false and IsNull true, so Value stays unassigned.
                if ((_fKDeviceSet == true || (this.PIn_FKDevice.IsNull == false))) {
                    param0.Value = this.PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter param1 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param1.Direction = ParameterDirection.Input;
                if ((_startDateSet == true || (this.PIn_StartDate.IsNull == false))) {
                    param1.Value = this.PIn_StartDate;
                }
                System.Data.SqlClient.SqlParameter param2 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if ((_endDateSet == true || (this.PIn_EndDate.IsNull == false))) {
                    param2.Value = this.PIn_EndDate;
                }
                // The weekday bits follow the same guard; setting some days and not others sends
                // values only for the days whose flags are set or whose values are non-null.
                System.Data.SqlClient.SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param3.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet == true || (this.PIn_IncludeDataForMon.IsNull == false))) {
                    param3.Value = this.PIn_IncludeDataForMon;
                }
                System.Data.SqlClient.SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet == true || (this.PIn_IncludeDataForTue.IsNull == false))) {
                    param4.Value = this.PIn_IncludeDataForTue;
                }
                System.Data.SqlClient.SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet == true || (this.PIn_IncludeDataForWed.IsNull == false))) {
                    param5.Value = this.PIn_IncludeDataForWed;
                }
                System.Data.SqlClient.SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet == true || (this.PIn_IncludeDataForThu.IsNull == false))) {
                    param6.Value = this.PIn_IncludeDataForThu;
                }
                System.Data.SqlClient.SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet == true || (this.PIn_IncludeDataForFri.IsNull == false))) {
                    param7.Value = this.PIn_IncludeDataForFri;
                }
                System.Data.SqlClient.SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet == true || (this.PIn_IncludeDataForSat.IsNull == false))) {
                    param8.Value = this.PIn_IncludeDataForSat;
                }
                System.Data.SqlClient.SqlParameter param9 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet == true || (this.PIn_IncludeDataForSun.IsNull == false))) {
                    param9.Value = this.PIn_IncludeDataForSun;
                }
                // The interval arguments are int parameters under the same
                // assign-only-when-set-or-non-null rule.
                System.Data.SqlClient.SqlParameter param10 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param10.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet == true || (this.PIn_FKHighTimeInterval.IsNull == false))) {
                    param10.Value = this.PIn_FKHighTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param11 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet == true || (this.PIn_FKLowTimeInterval.IsNull == false))) {
                    param11.Value = this.PIn_FKLowTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param12 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet == true || (this.PIn_FKReportPeriodInterval.IsNull == false))) {
                    param12.Value = this.PIn_FKReportPeriodInterval;
                }

                //Execute Command	
                cn.Open();
                // CommandBehavior.CloseConnection ties the connection's lifetime to the reader,
                // which is why the connection is not closed here on success.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Guards the cast. If the return parameter holds null or DBNull at this point,
                // _returnValue is left unchanged.
                if (((prm.Value != null)
                            && (prm.Value != System.DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // A null reader means ExecuteReader never returned, for example because Open or
                // the call threw, so nothing else owns the connection and it is disposed here; on
                // success the reader owns it.
                if ((reader == null)) {
                    cn.Dispose();
                }
                // Disposing the command does not close the connection, so the returned reader
                // stays usable.
                cmd.Dispose();
            }
            return reader;
        }

        /// <summary>
        /// Runs the procedure and buffers every result set into a new DataSet, closing the
        /// connection before returning, so nothing stays open for the caller.
        /// </summary>
        public virtual DataSet ExecuteDataSet() {

            // A fresh DataSet per call; the caller's earlier results are never reused or merged.
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {

                //Initialize Connection & Command Object
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode]";
                cmd.CommandType = CommandType.StoredProcedure;

                //Setup Parameters

                System.Data.SqlClient.SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;

                System.Data.SqlClient.SqlParameter param0 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param0.Direction = ParameterDirection.Input;
                if ((_fKDeviceSet == true || (this.PIn_FKDevice.IsNull == false))) {
                    param0.Value = this.PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter param1 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param1.Direction = ParameterDirection.Input;
                if ((_startDateSet == true || (this.PIn_StartDate.IsNull == false))) {
                    param1.Value = this.PIn_StartDate;
                }
                System.Data.SqlClient.SqlParameter param2 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if ((_endDateSet == true || (this.PIn_EndDate.IsNull == false))) {
                    param2.Value = this.PIn_EndDate;
                }
                System.Data.SqlClient.SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param3.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet == true || (this.PIn_IncludeDataForMon.IsNull == false))) {
                    param3.Value = this.PIn_IncludeDataForMon;
                }
                System.Data.SqlClient.SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet == true || (this.PIn_IncludeDataForTue.IsNull == false))) {
                    param4.Value = this.PIn_IncludeDataForTue;
                }
                System.Data.SqlClient.SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet == true || (this.PIn_IncludeDataForWed.IsNull == false))) {
                    param5.Value = this.PIn_IncludeDataForWed;
                }
                System.Data.SqlClient.SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet == true || (this.PIn_IncludeDataForThu.IsNull == false))) {
                    param6.Value = this.PIn_IncludeDataForThu;
                }
                System.Data.SqlClient.SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet == true || (this.PIn_IncludeDataForFri.IsNull == false))) {
                    param7.Value = this.PIn_IncludeDataForFri;
                }
                System.Data.SqlClient.SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet == true || (this.PIn_IncludeDataForSat.IsNull == false))) {
                    param8.Value = this.PIn_IncludeDataForSat;
                }
                System.Data.SqlClient.SqlParameter param9 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet == true || (this.PIn_IncludeDataForSun.IsNull == false))) {
                    param9.Value = this.PIn_IncludeDataForSun;
                }
                System.Data.SqlClient.SqlParameter param10 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param10.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet == true || (this.PIn_FKHighTimeInterval.IsNull == false))) {
                    param10.Value = this.PIn_FKHighTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param11 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet == true || (this.PIn_FKLowTimeInterval.IsNull == false))) {
                    param11.Value = this.PIn_FKLowTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param12 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet == true || (this.PIn_FKReportPeriodInterval.IsNull == false))) {
                    param12.Value = this.PIn_FKReportPeriodInterval;
                }

                //Execute Command
                cn.Open();
                // The connection is already open, so Fill leaves it open and the finally block
                // closes it; Fill creates one table per result set.
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd);
                sqlDataAdapter.Fill(ds);
                // Counts rows of the first result table only. If the procedure returns no result
                // set, there is no table 0 and this indexing throws, skipping the return value
                // read.
                _recordsAffected = ds.Tables[0].Rows.Count;
                // Fill has read and closed its reader by now, so the return value can be read from
                // the parameter.
                if (((prm.Value != null)
                            && (prm.Value != System.DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Closes only when Open succeeded, then disposes both objects whether the run
                // succeeded or threw.
                if ((cn.State == ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Like ExecuteDataSet, but fills the caller's DataSet under the given table name, so
        /// results can be added next to tables already loaded.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName) {

            // Both arguments are checked before any connection or command is created, so invalid
            // input costs no database round trip.
            if ((ds == null)) {
                throw new System.ArgumentNullException("ds is null");
            }
            if (((tableName == null)
                        || (tableName.Length == 0))) {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {

                //Initialize Connection & Command Object
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode]";
                cmd.CommandType = CommandType.StoredProcedure;

                //Setup Parameters

                System.Data.SqlClient.SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;

                System.Data.SqlClient.SqlParameter param0 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param0.Direction = ParameterDirection.Input;
                if ((_fKDeviceSet == true || (this.PIn_FKDevice.IsNull == false))) {
                    param0.Value = this.PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter param1 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param1.Direction = ParameterDirection.Input;
                if ((_startDateSet == true || (this.PIn_StartDate.IsNull == false))) {
                    param1.Value = this.PIn_StartDate;
                }
                System.Data.SqlClient.SqlParameter param2 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if ((_endDateSet == true || (this.PIn_EndDate.IsNull == false))) {
                    param2.Value = this.PIn_EndDate;
                }
                System.Data.SqlClient.SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param3.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet == true || (this.PIn_IncludeDataForMon.IsNull == false))) {
                    param3.Value = this.PIn_IncludeDataForMon;
                }
                System.Data.SqlClient.SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet == true || (this.PIn_IncludeDataForTue.IsNull == false))) {
                    param4.Value = this.PIn_IncludeDataForTue;
                }
                System.Data.SqlClient.SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet == true || (this.PIn_IncludeDataForWed.IsNull == false))) {
                    param5.Value = this.PIn_IncludeDataForWed;
                }
                System.Data.SqlClient.SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet == true || (this.PIn_IncludeDataForThu.IsNull == false))) {
                    param6.Value = this.PIn_IncludeDataForThu;
                }
                System.Data.SqlClient.SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet == true || (this.PIn_IncludeDataForFri.IsNull == false))) {
                    param7.Value = this.PIn_IncludeDataForFri;
                }
                System.Data.SqlClient.SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet == true || (this.PIn_IncludeDataForSat.IsNull == false))) {
                    param8.Value = this.PIn_IncludeDataForSat;
                }
                System.Data.SqlClient.SqlParameter param9 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet == true || (this.PIn_IncludeDataForSun.IsNull == false))) {
                    param9.Value = this.PIn_IncludeDataForSun;
                }
                System.Data.SqlClient.SqlParameter param10 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param10.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet == true || (this.PIn_FKHighTimeInterval.IsNull == false))) {
                    param10.Value = this.PIn_FKHighTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param11 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet == true || (this.PIn_FKLowTimeInterval.IsNull == false))) {
                    param11.Value = this.PIn_FKLowTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param12 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet == true || (this.PIn_FKReportPeriodInterval.IsNull == false))) {
                    param12.Value = this.PIn_FKReportPeriodInterval;
                }

                //Execute Command
                cn.Open();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd);
                // Fill with a table name maps the first result set to that name; if the table
                // already exists, rows are added to it rather than replacing it.
                sqlDataAdapter.Fill(ds, tableName);
                // Reads the table filled here, found by tableName, so other tables already in
                // the caller's DataSet do not affect the count.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
                // Read after Fill has finished reading, as in ExecuteDataSet; the guard again
                // skips null or DBNull.
                if (((prm.Value != null)
                            && (prm.Value != System.DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                if ((cn.State == ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Reads every row into a typed collection and closes the connection before returning, so
        /// the caller gets fully buffered rows and no open reader.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRowCollection Execute() {

            // Created before the try, so a procedure that returns no rows yields an empty
            // collection, not null.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRowCollection collection = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRowCollection();

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {
                //Initialize Connection & Command Object
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode]";
                cmd.CommandType = CommandType.StoredProcedure;

                //Setup Parameters

                System.Data.SqlClient.SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;

                System.Data.SqlClient.SqlParameter param0 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param0.Direction = ParameterDirection.Input;
                if ((_fKDeviceSet == true || (this.PIn_FKDevice.IsNull == false))) {
                    param0.Value = this.PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter param1 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param1.Direction = ParameterDirection.Input;
                if ((_startDateSet == true || (this.PIn_StartDate.IsNull == false))) {
                    param1.Value = this.PIn_StartDate;
                }
                System.Data.SqlClient.SqlParameter param2 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if ((_endDateSet == true || (this.PIn_EndDate.IsNull == false))) {
                    param2.Value = this.PIn_EndDate;
                }
                System.Data.SqlClient.SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param3.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet == true || (this.PIn_IncludeDataForMon.IsNull == false))) {
                    param3.Value = this.PIn_IncludeDataForMon;
                }
                System.Data.SqlClient.SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet == true || (this.PIn_IncludeDataForTue.IsNull == false))) {
                    param4.Value = this.PIn_IncludeDataForTue;
                }
                System.Data.SqlClient.SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet == true || (this.PIn_IncludeDataForWed.IsNull == false))) {
                    param5.Value = this.PIn_IncludeDataForWed;
                }
                System.Data.SqlClient.SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet == true || (this.PIn_IncludeDataForThu.IsNull == false))) {
                    param6.Value = this.PIn_IncludeDataForThu;
                }
                System.Data.SqlClient.SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet == true || (this.PIn_IncludeDataForFri.IsNull == false))) {
                    param7.Value = this.PIn_IncludeDataForFri;
                }
                System.Data.SqlClient.SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet == true || (this.PIn_IncludeDataForSat.IsNull == false))) {
                    param8.Value = this.PIn_IncludeDataForSat;
                }
                System.Data.SqlClient.SqlParameter param9 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet == true || (this.PIn_IncludeDataForSun.IsNull == false))) {
                    param9.Value = this.PIn_IncludeDataForSun;
                }
                System.Data.SqlClient.SqlParameter param10 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param10.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet == true || (this.PIn_FKHighTimeInterval.IsNull == false))) {
                    param10.Value = this.PIn_FKHighTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param11 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet == true || (this.PIn_FKLowTimeInterval.IsNull == false))) {
                    param11.Value = this.PIn_FKLowTimeInterval;
                }
                System.Data.SqlClient.SqlParameter param12 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet == true || (this.PIn_FKReportPeriodInterval.IsNull == false))) {
                    param12.Value = this.PIn_FKReportPeriodInterval;
                }

                //Execute Command
                cn.Open();
                // No CloseConnection behavior here; the using block closes the reader, and the
                // finally block closes the connection.
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        // Each row object is built from the reader at its current position, so it
                        // must take what it needs before the next Read moves on.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRow r = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRow(reader);
                        collection.Add(r);
                    }
                    // Close has to happen before RecordsAffected is read; afterwards the using
                    // block's dispose of an already closed reader has no further effect.
                    if (!reader.IsClosed) {
                        reader.Close();
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                // Read after the using block has closed the reader, once the return value is
                // available; a null or DBNull value leaves _returnValue unchanged.
                if (((prm.Value != null)
                            && (prm.Value != System.DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Same cleanup as ExecuteDataSet: close if open, then dispose connection and
                // command regardless of outcome.
                if ((cn.State == ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }

            return collection;
        }

        /// <summary>
        /// One-call form of the instance ExecuteReader. The reader it returns still owns the
        /// connection and must be closed by the caller.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval) {

            // The parameterless constructor reads the utility connection string first, and the
            // next line then overwrites it with the argument.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode obj = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode();
            obj.ConnectionString = connectionString;
            // Going through the setters marks every flag as set, so all thirteen parameters are
            // assigned even when an argument is Null. Null arguments therefore reach the procedure
            // as NULL and are never left unassigned.
            obj.PIn_FKDevice = fKDevice;
            obj.PIn_StartDate = startDate;
            obj.PIn_EndDate = endDate;
            obj.PIn_IncludeDataForMon = includeDataForMon;
            obj.PIn_IncludeDataForTue = includeDataForTue;
            obj.PIn_IncludeDataForWed = includeDataForWed;
            obj.PIn_IncludeDataForThu = includeDataForThu;
            obj.PIn_IncludeDataForFri = includeDataForFri;
            obj.PIn_IncludeDataForSat = includeDataForSat;
            obj.PIn_IncludeDataForSun = includeDataForSun;
            obj.PIn_FKHighTimeInterval = fKHighTimeInterval;
            obj.PIn_FKLowTimeInterval = fKLowTimeInterval;
            obj.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // The temporary instance is dropped after the call, so the return value it captured
            // cannot be read by the caller.
            return obj.ExecuteReader();
        }

        /// <summary>
        /// One-call form of ExecuteDataSet; every argument is marked as set, as in the reader
        /// overload, and the connection is closed before this returns.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval) {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode obj = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode();
            obj.ConnectionString = connectionString;
            obj.PIn_FKDevice = fKDevice;
            obj.PIn_StartDate = startDate;
            obj.PIn_EndDate = endDate;
            obj.PIn_IncludeDataForMon = includeDataForMon;
            obj.PIn_IncludeDataForTue = includeDataForTue;
            obj.PIn_IncludeDataForWed = includeDataForWed;
            obj.PIn_IncludeDataForThu = includeDataForThu;
            obj.PIn_IncludeDataForFri = includeDataForFri;
            obj.PIn_IncludeDataForSat = includeDataForSat;
            obj.PIn_IncludeDataForSun = includeDataForSun;
            obj.PIn_FKHighTimeInterval = fKHighTimeInterval;
            obj.PIn_FKLowTimeInterval = fKLowTimeInterval;
            obj.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // ReturnValue and RecordsAffected land on the temporary instance, so only the DataSet
            // comes back.
            return obj.ExecuteDataSet();
        }

        /// <summary>
        /// One-call form of Execute with every argument marked as set; returns the buffered row
        /// collection, empty when the procedure yields no rows.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCodeRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval) {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode obj = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode();
            obj.ConnectionString = connectionString;
            obj.PIn_FKDevice = fKDevice;
            obj.PIn_StartDate = startDate;
            obj.PIn_EndDate = endDate;
            obj.PIn_IncludeDataForMon = includeDataForMon;
            obj.PIn_IncludeDataForTue = includeDataForTue;
            obj.PIn_IncludeDataForWed = includeDataForWed;
            obj.PIn_IncludeDataForThu = includeDataForThu;
            obj.PIn_IncludeDataForFri = includeDataForFri;
            obj.PIn_IncludeDataForSat = includeDataForSat;
            obj.PIn_IncludeDataForSun = includeDataForSun;
            obj.PIn_FKHighTimeInterval = fKHighTimeInterval;
            obj.PIn_FKLowTimeInterval = fKLowTimeInterval;
            obj.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // As with the other static overloads, the return value and record count stay on the
            // discarded instance.
            return obj.Execute();
        }

        #endregion

        #endregion //Methods

    }

    #endregion //CommandObject class
}
