/*
 * Runs one SQL Server stored procedure that takes thirteen input parameters and returns a code. It
 * gives back the results in one of four forms: a live reader, a new DataSet, tables added to a
 * caller's DataSet, or a typed row collection. Callers set the PIn_ properties, which record both
 * the value and the fact that it was set, and then call one execute method. Every execute method
 * builds a fresh command and connection, adds the parameters in the same order under the same rule
 * for assigning values, and stores the return code afterwards; all except ExecuteReader also store
 * a count. The static overloads create an instance, set the connection string and every parameter,
 * and run the matching instance method in one call. Parameter values persist on an instance
 * between calls, so it can be run again with only some of them changed.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    /// <summary>
    /// An instance is not tied to one connection, since every execute method opens and disposes its
    /// own. ReturnValue and RecordsAffected reflect only the most recent call that wrote them.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport
    {
        #region -- Protected Members --

        /// <summary>
        /// Read afresh by each execute method when it builds its SqlConnection, so a change takes
        /// effect on the next call. No check is made here for null or empty text.
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds the procedure's return code from the latest call that produced one. It starts at 0
        /// and is left unchanged when a call's return parameter comes back null or DBNull, so a
        /// value from an earlier call can survive.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Stays -1 until an execute method stores a count. ExecuteDataSet stores the row count of
        /// the first table and FillDataSet that of tableName. Execute stores the reader's
        /// RecordsAffected.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Each ...Set flag turns true the first time its PIn_ setter runs and is never reset. It
        /// tells a parameter the caller never touched apart from one deliberately set to SQL NULL,
        /// and the execute methods read it to decide whether to assign a parameter value.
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

        /// <summary>
        /// The three interval fields are sent as Int parameters under their own names. They carry
        /// whatever numbers the caller supplies; no range check is made here.
        /// </summary>
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;

        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;

        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;

        #endregion

        #region -- Public Members --

        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString(). The static
        /// overloads use this constructor and then overwrite ConnectionString with their own
        /// argument.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport() : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Stores the string through the property; no connection is opened until an execute method
        /// runs.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport(string connectionString)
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

        /// <summary>
        /// Read-only to callers; see _returnValue for when it changes.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// ExecuteReader never writes the underlying field, so after that call this still shows the
        /// count from an earlier call, or -1.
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
        /// Runs the procedure and returns an open SqlDataReader, which the caller must close or
        /// dispose. The reader is opened with CommandBehavior.CloseConnection, so closing it also
        /// closes the connection made here.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader _result = null;
            // A new command and connection are made per call, so calls on one instance share only
            // the parameter fields, ConnectionString and the two result fields.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _conn = new SqlConnection(this.ConnectionString);
            try
            {
                _cmd.Connection = _conn;
                // The procedure name is written out in each of the four execute methods, so a
                // rename must change all of them.
                _cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport]";
                _cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The return-value parameter is added first and receives the procedure's RETURN
                // code; no value is ever sent through it.
                SqlParameter _prmRETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                _prmRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                SqlParameter _prmFKDevice = _cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                _prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                // A parameter gets a value when its flag is set or its field is non-null; the
                // second test covers a subclass that writes the protected field directly.
                // Otherwise Value stays null, SqlClient treats the parameter as not supplied, and
                // the procedure's default applies, or SQL Server reports it missing if it has
                // none. Example: a fresh instance with only PIn_StartDate set assigns @StartDate
                // and none of the other twelve inputs.
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    // The SqlGuid itself is assigned, and SqlClient sends SqlGuid.Null as SQL
                    // NULL.
                    _prmFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter _prmStartDate = _cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                _prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    _prmStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter _prmEndDate = _cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                _prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    _prmEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter _prmIncludeDataForMon = _cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                _prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    _prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter _prmIncludeDataForTue = _cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                _prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    _prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter _prmIncludeDataForWed = _cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                _prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    _prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter _prmIncludeDataForThu = _cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                _prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    _prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter _prmIncludeDataForFri = _cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                _prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    _prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter _prmIncludeDataForSat = _cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    _prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter _prmIncludeDataForSun = _cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    _prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter _prmFKHighTimeInterval = _cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                _prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    _prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter _prmFKLowTimeInterval = _cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                _prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    _prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter _prmFKReportPeriodInterval = _cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                _prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    _prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                // Opened here because ExecuteReader needs an open connection; from this point the
                // returned reader governs when the connection closes.
                _conn.Open();
                // CloseConnection hands the connection to the reader, which is why the success
                // path neither closes nor disposes _conn.
                _result = _cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Skipped when the return parameter holds null or DBNull, which leaves ReturnValue
                // as it was.
                if ((_prmRETURN_VALUE.Value != null) && (_prmRETURN_VALUE.Value != System.DBNull.Value))
                {
                    this._returnValue = ((int)(_prmRETURN_VALUE.Value));
                }
            }
            catch
            {
                // On any failure the connection is disposed here, since no reader exists to close
                // it; the exception is then rethrown unchanged.
                _conn.Dispose();
                throw;
            }
            finally
            {
                // Disposing the command does not close the returned reader or its connection.
                _cmd.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Runs the procedure and loads every result set into a new DataSet, one table per result
        /// set, which the adapter names Table, Table1 and so on. The connection is closed before
        /// returning, so the DataSet stands apart from the database.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // Created up front. If the procedure returns no result set it stays empty, but the
            // count step below then throws.
            DataSet _result = new DataSet();
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _conn = new SqlConnection(this.ConnectionString);
            try
            {
                _cmd.Connection = _conn;
                _cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport]";
                _cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter _prmRETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                _prmRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                SqlParameter _prmFKDevice = _cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                _prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    _prmFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter _prmStartDate = _cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                _prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    _prmStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter _prmEndDate = _cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                _prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    _prmEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter _prmIncludeDataForMon = _cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                _prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    _prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter _prmIncludeDataForTue = _cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                _prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    _prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter _prmIncludeDataForWed = _cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                _prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    _prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter _prmIncludeDataForThu = _cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                _prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    _prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter _prmIncludeDataForFri = _cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                _prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    _prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter _prmIncludeDataForSat = _cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    _prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter _prmIncludeDataForSun = _cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    _prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter _prmFKHighTimeInterval = _cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                _prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    _prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter _prmFKLowTimeInterval = _cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                _prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    _prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter _prmFKReportPeriodInterval = _cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                _prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    _prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                // Opened before Fill so that the adapter leaves it open, which makes the finally
                // block the one place it is closed.
                _conn.Open();
                // The adapter uses the already built command, with all its parameters, as its
                // select command.
                SqlDataAdapter _adapter = new SqlDataAdapter(_cmd);
                _adapter.Fill(_result);
                // Counts only the first table's rows. With no result set, Tables is empty and this
                // indexer throws, though the finally block still closes the connection. Example:
                // result sets of 48 and 3 rows give RecordsAffected 48.
                this._recordsAffected = _result.Tables[0].Rows.Count;
                // Read after Fill has consumed all results, which is when SqlClient fills in the
                // return parameter.
                if ((_prmRETURN_VALUE.Value != null) && (_prmRETURN_VALUE.Value != System.DBNull.Value))
                {
                    this._returnValue = ((int)(_prmRETURN_VALUE.Value));
                }
            }
            finally
            {
                // The state check lets this block run whether the failure came before or after
                // Open.
                if ((_conn.State == ConnectionState.Open))
                {
                    _conn.Close();
                }
                // The connection and command are disposed on success and failure alike; the
                // returned DataSet depends on neither.
                _conn.Dispose();
                _cmd.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Works like ExecuteDataSet but loads into the caller's DataSet under tableName, and any
        /// further result sets go into tables named tableName1, tableName2 and so on. Nothing is
        /// returned; ReturnValue and RecordsAffected report the outcome.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both checks run before any command or connection is created, so bad arguments never
            // reach the database.
            if ((ds == null))
            {
                throw new System.ArgumentNullException("ds is null");
            }
            // An empty name is rejected with the same exception type as a null one.
            if (((tableName == null)
                        || (tableName.Length == 0)))
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _conn = new SqlConnection(this.ConnectionString);
            try
            {
                _cmd.Connection = _conn;
                _cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport]";
                _cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter _prmRETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                _prmRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                SqlParameter _prmFKDevice = _cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                _prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    _prmFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter _prmStartDate = _cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                _prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    _prmStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter _prmEndDate = _cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                _prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    _prmEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter _prmIncludeDataForMon = _cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                _prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    _prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter _prmIncludeDataForTue = _cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                _prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    _prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter _prmIncludeDataForWed = _cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                _prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    _prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter _prmIncludeDataForThu = _cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                _prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    _prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter _prmIncludeDataForFri = _cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                _prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    _prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter _prmIncludeDataForSat = _cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    _prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter _prmIncludeDataForSun = _cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    _prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter _prmFKHighTimeInterval = _cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                _prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    _prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter _prmFKLowTimeInterval = _cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                _prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    _prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter _prmFKReportPeriodInterval = _cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                _prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    _prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                _conn.Open();
                SqlDataAdapter _adapter = new SqlDataAdapter(_cmd);
                // Rows are appended to any existing table of that name, so the count taken next
                // includes rows that were already there. If that table has a primary key, matching
                // rows are updated in place instead.
                _adapter.Fill(ds, tableName);
                // The count is taken from the table named tableName, which holds the first result
                // set.
                this._recordsAffected = ds.Tables[tableName].Rows.Count;
                // Read after Fill has closed its reader, so the return code is available at this
                // point.
                if ((_prmRETURN_VALUE.Value != null) && (_prmRETURN_VALUE.Value != System.DBNull.Value))
                {
                    this._returnValue = ((int)(_prmRETURN_VALUE.Value));
                }
            }
            finally
            {
                // Same closing steps as ExecuteDataSet: the connection is closed only if it is
                // open, then both objects are disposed whatever happened.
                if ((_conn.State == ConnectionState.Open))
                {
                    _conn.Close();
                }
                _conn.Dispose();
                _cmd.Dispose();
            }
        }

        /// <summary>
        /// Runs the procedure and turns each record of the first result set into a row object,
        /// collected in read order. The connection is closed before returning, so the collection
        /// can be used after the call.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRowCollection Execute()
        {
            // Created before the call, so an empty result still yields an empty collection, not
            // null.
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRowCollection _result = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRowCollection();
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _conn = new SqlConnection(this.ConnectionString);
            try
            {
                _cmd.Connection = _conn;
                _cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport]";
                _cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter _prmRETURN_VALUE = _cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                _prmRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                SqlParameter _prmFKDevice = _cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                _prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    _prmFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter _prmStartDate = _cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                _prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    _prmStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter _prmEndDate = _cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                _prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    _prmEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter _prmIncludeDataForMon = _cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                _prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    _prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter _prmIncludeDataForTue = _cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                _prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    _prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter _prmIncludeDataForWed = _cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                _prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    _prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter _prmIncludeDataForThu = _cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                _prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    _prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter _prmIncludeDataForFri = _cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                _prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    _prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter _prmIncludeDataForSat = _cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    _prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter _prmIncludeDataForSun = _cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                _prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    _prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter _prmFKHighTimeInterval = _cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                _prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    _prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter _prmFKLowTimeInterval = _cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                _prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    _prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter _prmFKReportPeriodInterval = _cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                _prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    _prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                _conn.Open();
                // No CloseConnection here, because this method owns the connection and closes it
                // in the outer finally.
                SqlDataReader _reader = _cmd.ExecuteReader();
                try
                {
                    // Each loop pass builds a new row object, so the collection holds separate
                    // objects rather than one reused instance.
                    Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRow row = default(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRow);
                    // Read() walks only the first result set; any later result sets are not read.
                    // With zero records the loop never runs.
                    while (_reader.Read())
                    {
                        // The row constructor receives the reader positioned on the current
                        // record, so it must take what it needs before the next Read().
                        row = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRow(_reader);
                        _result.Add(row);
                    }
                }
                finally
                {
                    // The inner finally closes the reader even if a row constructor throws, which
                    // frees the connection for the outer finally.
                    if (!_reader.IsClosed)
                    {
                        _reader.Close();
                        // Read after Close, when the value is final. It counts rows changed by
                        // insert, update or delete statements, not rows read, and is -1 if none
                        // ran.
                        this._recordsAffected = _reader.RecordsAffected;
                    }
                }
                // The return code is read only once the reader is closed, since that is when
                // SqlClient fills return and output parameters.
                if ((_prmRETURN_VALUE.Value != null) && (_prmRETURN_VALUE.Value != System.DBNull.Value))
                {
                    this._returnValue = ((int)(_prmRETURN_VALUE.Value));
                }
            }
            finally
            {
                if ((_conn.State == ConnectionState.Open))
                {
                    _conn.Close();
                }
                _conn.Dispose();
                _cmd.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Builds a throwaway instance, sets all thirteen parameters and the connection string, and
        /// returns that instance's reader, which the caller closes to close the connection. Because
        /// every setter runs, every parameter is sent, and a Null argument reaches the procedure as
        /// SQL NULL rather than falling back to its default.
        /// </summary>
        public static System.Data.SqlClient.SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // The parameterless constructor first reads ConnectionUtilty.GetConnectionString(),
            // and the next line replaces that value with the argument.
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport _cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport();
            _cmd.ConnectionString = connectionString;
            _cmd.PIn_FKDevice = fKDevice;
            _cmd.PIn_StartDate = startDate;
            _cmd.PIn_EndDate = endDate;
            _cmd.PIn_IncludeDataForMon = includeDataForMon;
            _cmd.PIn_IncludeDataForTue = includeDataForTue;
            _cmd.PIn_IncludeDataForWed = includeDataForWed;
            _cmd.PIn_IncludeDataForThu = includeDataForThu;
            _cmd.PIn_IncludeDataForFri = includeDataForFri;
            _cmd.PIn_IncludeDataForSat = includeDataForSat;
            _cmd.PIn_IncludeDataForSun = includeDataForSun;
            _cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            _cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            _cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // The instance is not handed back, so the caller of this overload cannot read its
            // ReturnValue.
            return _cmd.ExecuteReader();
        }

        public static System.Data.DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport _cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport();
            _cmd.ConnectionString = connectionString;
            _cmd.PIn_FKDevice = fKDevice;
            _cmd.PIn_StartDate = startDate;
            _cmd.PIn_EndDate = endDate;
            _cmd.PIn_IncludeDataForMon = includeDataForMon;
            _cmd.PIn_IncludeDataForTue = includeDataForTue;
            _cmd.PIn_IncludeDataForWed = includeDataForWed;
            _cmd.PIn_IncludeDataForThu = includeDataForThu;
            _cmd.PIn_IncludeDataForFri = includeDataForFri;
            _cmd.PIn_IncludeDataForSat = includeDataForSat;
            _cmd.PIn_IncludeDataForSun = includeDataForSun;
            _cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            _cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            _cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // ReturnValue and RecordsAffected stay on the discarded instance; use the instance
            // method to read them.
            return _cmd.ExecuteDataSet();
        }

        /// <summary>
        /// One-call form of Execute, in which every argument is sent and Nulls go as SQL NULL. The
        /// whole first result set is read into the returned collection, and the connection is
        /// closed before the method returns.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport _cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport();
            _cmd.ConnectionString = connectionString;
            _cmd.PIn_FKDevice = fKDevice;
            _cmd.PIn_StartDate = startDate;
            _cmd.PIn_EndDate = endDate;
            _cmd.PIn_IncludeDataForMon = includeDataForMon;
            _cmd.PIn_IncludeDataForTue = includeDataForTue;
            _cmd.PIn_IncludeDataForWed = includeDataForWed;
            _cmd.PIn_IncludeDataForThu = includeDataForThu;
            _cmd.PIn_IncludeDataForFri = includeDataForFri;
            _cmd.PIn_IncludeDataForSat = includeDataForSat;
            _cmd.PIn_IncludeDataForSun = includeDataForSun;
            _cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            _cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            _cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // As with the other static overloads, the counts and return code set by this call stay
            // on the discarded instance.
            return _cmd.Execute();
        }
        #endregion
    }
}
