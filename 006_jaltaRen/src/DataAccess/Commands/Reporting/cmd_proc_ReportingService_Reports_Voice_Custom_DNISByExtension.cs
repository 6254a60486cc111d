/*
 * Calls the stored procedure [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByExtension]
 * through SqlClient and returns its results in one of four forms: a live data reader, a new
 * DataSet, rows added to a caller's DataSet, or a typed row collection. Callers set the thirteen
 * PIn_ properties first, and each setter also records a flag. Every execute method then builds a
 * new connection and command, adds a return-value parameter and the same thirteen input
 * parameters, opens the connection and runs the procedure. A parameter gets a value only if its
 * property was set or holds a non-null value. The return code and a row count are kept in instance
 * fields that persist between calls, and static overloads build an instance, set every property
 * and call the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    /// <summary>
    /// Each instance holds one set of inputs and can be executed any number of times. The inputs,
    /// set flags, ReturnValue and RecordsAffected all persist across calls, so two calls running at
    /// once on the same instance share and overwrite those fields. Nothing clears a set flag, so
    /// once a property has been assigned, its parameter gets a value on every later call.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension
    {

        /// <summary>
        /// Holds the procedure's integer return code from the last call that produced one. It
        /// starts at zero and is overwritten only when the return-value parameter comes back as
        /// neither null nor DBNull, so a call that yields no code leaves the earlier value in
        /// place.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// There is one flag per input property; its setter sets it to true and nothing sets it
        /// back. The execute methods read these flags to tell a parameter the caller assigned, even
        /// to a SqlTypes Null, from one still at its initial Null. Only an assigned parameter is
        /// certain to get a value on the command.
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
        /// Takes its connection string from ConnectionUtilty.GetConnectionString() and passes it to
        /// the string constructor. The static helpers call this constructor and then replace
        /// ConnectionString with their own argument, so that lookup still runs for them.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Read only when an execute method creates its SqlConnection, so a change affects the next
        /// call and never a call already running.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until a call assigns it, and ExecuteReader never changes it. ExecuteDataSet and
        /// FillDataSet store the row count of a DataTable. Execute stores
        /// SqlDataReader.RecordsAffected, which counts rows changed by insert, update or delete
        /// statements and is -1 when the procedure only selects, so the same property means
        /// different things depending on the last method called.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// A Null value together with a false flag is the state in which the guard in each execute
        /// method leaves the parameter's Value unassigned.
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;
        protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForMon = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForTue = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForWed = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForThu = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForFri = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForSat = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlBoolean _includeDataForSun = System.Data.SqlTypes.SqlBoolean.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKHighTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKLowTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKReportPeriodInterval = System.Data.SqlTypes.SqlInt32.Null;

        /// <summary>
        /// Stores the string as given, without checking it. An empty or malformed string shows up
        /// only inside an execute method, when the SqlConnection is created or opened.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension(string connectionString)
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
        /// Only the execute methods write the backing field. See _returnValue for when it keeps an
        /// earlier value.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// Its meaning depends on which execute method ran last; see _recordsAffected for the three
        /// cases.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }

        public System.Data.SqlTypes.SqlGuid PIn_FKDevice
        {
            get
            {
                return _fKDevice;
            }
            set
            {
                _fKDevice = value;
                // The flag is set after the value, and setting the same value twice has no further
                // effect.
                _fKDeviceSet = true;
            }
        }

        public System.Data.SqlTypes.SqlDateTime PIn_StartDate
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

        public System.Data.SqlTypes.SqlDateTime PIn_EndDate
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForMon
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForTue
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForWed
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForThu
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForFri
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSat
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

        public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSun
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

        public System.Data.SqlTypes.SqlInt32 PIn_FKHighTimeInterval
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

        public System.Data.SqlTypes.SqlInt32 PIn_FKLowTimeInterval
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

        public System.Data.SqlTypes.SqlInt32 PIn_FKReportPeriodInterval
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
        /// Runs the procedure and returns an open reader positioned before the first row. The
        /// caller owns the reader and must close or dispose it; because it was opened with
        /// CommandBehavior.CloseConnection, that also closes the connection created here. This
        /// method does not touch RecordsAffected.
        /// </summary>
        public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
        {
            System.Data.SqlClient.SqlDataReader tmpReader = null;
            // A new command is created on every call, so parameters never carry over from an
            // earlier execution; only the instance's properties and flags do.
            System.Data.SqlClient.SqlCommand objCommand = new System.Data.SqlClient.SqlCommand();
            // This connection is disposed here only if no reader is returned. Otherwise its
            // lifetime passes to the returned reader.
            System.Data.SqlClient.SqlConnection objConnection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);


            try
            {
                objCommand.Connection = objConnection;
                // The schema-qualified name is used with CommandType.StoredProcedure, so SqlClient
                // binds the parameters below by name rather than by their place in any SQL text.
                objCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByExtension]";
                objCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // add return value parameter
                System.Data.SqlClient.SqlParameter objReturnValueParam = objCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                // ReturnValue direction lets SqlClient place the procedure's integer return code
                // in this parameter. It is not passed to the procedure as an argument.
                objReturnValueParam.Direction = System.Data.ParameterDirection.ReturnValue;

                // Each input is added as a typed parameter whose SqlDbType matches its SqlTypes
                // property, here UniqueIdentifier for a SqlGuid. Input is also the default
                // direction, so the next line states it explicitly rather than changing it.
                System.Data.SqlClient.SqlParameter prmFKDevice = objCommand.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                // The flag covers values assigned through the setter. The IsNull test also covers
                // a non-null value written straight into the protected field by a derived class.
                // When both fail, Value stays null and SqlClient sends no value, so the
                // procedure's own default for that parameter applies; if the procedure has no
                // default, the call fails.
                if ((this._fKDeviceSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKDevice)).IsNull)))
                {
                    // The SqlGuid itself is stored. SqlClient accepts SqlTypes values directly and
                    // sends SqlGuid.Null as SQL NULL.
                    prmFKDevice.Value = this.PIn_FKDevice;
                }

                // DateTime is the SQL type used for both date bounds, matching the SqlDateTime
                // range noted at PIn_StartDate.
                System.Data.SqlClient.SqlParameter prmStartDate = objCommand.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._startDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_StartDate)).IsNull)))
                {
                    prmStartDate.Value = this.PIn_StartDate;
                }

                System.Data.SqlClient.SqlParameter prmEndDate = objCommand.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._endDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_EndDate)).IsNull)))
                {
                    prmEndDate.Value = this.PIn_EndDate;
                }

                // The day flags are sent as Bit; SqlBoolean true and false become 1 and 0, and an
                // explicitly assigned SqlBoolean.Null becomes NULL.
                System.Data.SqlClient.SqlParameter prmIncludeDataForMon = objCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForMonSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForMon)).IsNull)))
                {
                    prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForTue = objCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForTueSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForTue)).IsNull)))
                {
                    prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForWed = objCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForWedSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForWed)).IsNull)))
                {
                    prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForThu = objCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForThuSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForThu)).IsNull)))
                {
                    prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForFri = objCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForFriSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForFri)).IsNull)))
                {
                    prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSat = objCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSatSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSat)).IsNull)))
                {
                    prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSun = objCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSunSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSun)).IsNull)))
                {
                    prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }

                // The three interval inputs are sent as Int; any SqlInt32 value, negative or zero
                // included, passes through unchanged.
                System.Data.SqlClient.SqlParameter prmFKHighTimeInterval = objCommand.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKHighTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKHighTimeInterval)).IsNull)))
                {
                    prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKLowTimeInterval = objCommand.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKLowTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKLowTimeInterval)).IsNull)))
                {
                    prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKReportPeriodInterval = objCommand.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKReportPeriodIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKReportPeriodInterval)).IsNull)))
                {
                    prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                // The connection is opened only after every parameter is built, so an exception
                // while building parameters happens on a closed connection, which the finally
                // block then disposes.
                objConnection.Open();
                // CloseConnection ties the connection to the reader, so the connection closes when
                // the caller closes the reader. If this call throws, tmpReader stays null and the
                // finally block disposes the connection.
                tmpReader = objCommand.ExecuteReader(CommandBehavior.CloseConnection);

                // Both null and DBNull are excluded before the unboxing cast, which would throw on
                // either. When either is found, _returnValue keeps the value from an earlier call.
                if ((objReturnValueParam.Value != null && objReturnValueParam.Value != System.DBNull.Value))
                {
                    _returnValue = (int)objReturnValueParam.Value;
                }
            }
            finally
            {
                // The command is disposed, and the connection too if no reader was returned.
                // Disposing the command does not close the reader or the connection the caller receives.
                if (tmpReader == null)
                {
                    objConnection.Dispose();
                }
                objCommand.Dispose();
            }
            // On normal completion this is the open reader; any failure leaves the method as an
            // exception rather than a null return.
            return tmpReader;
        }

        /// <summary>
        /// Runs the procedure and buffers every result set into a new DataSet. The connection is
        /// closed before returning, so the caller has only the DataSet to handle. Parameters are
        /// handled exactly as in ExecuteReader.
        /// </summary>
        public virtual System.Data.DataSet ExecuteDataSet()
        {
            // Created before the try block; if the call fails, the exception propagates and this
            // DataSet is dropped.
            System.Data.DataSet tmpDataSet = new System.Data.DataSet();
            System.Data.SqlClient.SqlCommand objCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection objConnection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);


            try
            {
                objCommand.Connection = objConnection;
                objCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByExtension]";
                objCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // add return value parameter
                System.Data.SqlClient.SqlParameter objReturnValueParam = objCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                objReturnValueParam.Direction = System.Data.ParameterDirection.ReturnValue;

                // Parameters are built exactly as in the other execute methods. A change to a
                // parameter's name, type or guard has to be made in all four of them.
                System.Data.SqlClient.SqlParameter prmFKDevice = objCommand.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKDeviceSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKDevice)).IsNull)))
                {
                    prmFKDevice.Value = this.PIn_FKDevice;
                }

                System.Data.SqlClient.SqlParameter prmStartDate = objCommand.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._startDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_StartDate)).IsNull)))
                {
                    prmStartDate.Value = this.PIn_StartDate;
                }

                System.Data.SqlClient.SqlParameter prmEndDate = objCommand.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._endDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_EndDate)).IsNull)))
                {
                    prmEndDate.Value = this.PIn_EndDate;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForMon = objCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForMonSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForMon)).IsNull)))
                {
                    prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForTue = objCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForTueSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForTue)).IsNull)))
                {
                    prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForWed = objCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForWedSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForWed)).IsNull)))
                {
                    prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForThu = objCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForThuSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForThu)).IsNull)))
                {
                    prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForFri = objCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForFriSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForFri)).IsNull)))
                {
                    prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSat = objCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSatSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSat)).IsNull)))
                {
                    prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSun = objCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSunSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSun)).IsNull)))
                {
                    prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }

                System.Data.SqlClient.SqlParameter prmFKHighTimeInterval = objCommand.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKHighTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKHighTimeInterval)).IsNull)))
                {
                    prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKLowTimeInterval = objCommand.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKLowTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKLowTimeInterval)).IsNull)))
                {
                    prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKReportPeriodInterval = objCommand.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKReportPeriodIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKReportPeriodInterval)).IsNull)))
                {
                    prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                // DataAdapter.Fill leaves a connection in the state it found it. Because the
                // connection is opened here, it stays open after Fill, and the finally block is
                // what closes it.
                objConnection.Open();
                // The adapter uses the fully parameterised command as its select command, so the
                // Fill below runs the same procedure call.
                System.Data.SqlClient.SqlDataAdapter tmpAdapter = new System.Data.SqlClient.SqlDataAdapter(objCommand);
                // Each result set becomes its own DataTable. With no table mappings, the adapter
                // names them Table, Table1, Table2 and so on.
                tmpAdapter.Fill(tmpDataSet);
                // Only the first result table is counted. If the procedure returns three rows in
                // its first result set and ten in a second, RecordsAffected becomes 3. If it
                // returns no result set, Tables has no entry 0, this line throws, and _returnValue
                // is not updated.
                _recordsAffected = tmpDataSet.Tables[0].Rows.Count;

                // Read after Fill has consumed all results; a null or DBNull value leaves
                // _returnValue unchanged.
                if ((objReturnValueParam.Value != null && objReturnValueParam.Value != System.DBNull.Value))
                {
                    _returnValue = (int)objReturnValueParam.Value;
                }
            }
            finally
            {
                // Closes the connection only if it reached the Open state, which also covers a
                // failure during Open or Fill. Both objects are disposed whatever happened.
                if (objConnection.State == System.Data.ConnectionState.Open)
                {
                    objConnection.Close();
                }
                objConnection.Dispose();
                objCommand.Dispose();
            }

            return tmpDataSet;
        }

        /// <summary>
        /// Works like ExecuteDataSet but loads the results into a caller's DataSet under tableName
        /// and leaves the rest of that DataSet alone. The caller keeps ownership of ds, and both
        /// arguments are checked before any database work starts.
        /// </summary>
        public virtual void FillDataSet(System.Data.DataSet ds, string tableName)
        {
            // A null DataSet is rejected before any connection or command is created.
            if ((ds == null))
            {
                throw new System.ArgumentNullException("ds is null");
            }
            // An empty string is rejected as well as null, so the results always go into a named
            // table.
            if (((tableName == null) || (tableName.Length == 0)))
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            // The command and connection are created only after validation, so invalid arguments
            // leave nothing to dispose.
            System.Data.SqlClient.SqlCommand objCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection objConnection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);


            try
            {
                objCommand.Connection = objConnection;
                objCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByExtension]";
                objCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // add return value parameter
                System.Data.SqlClient.SqlParameter objReturnValueParam = objCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                objReturnValueParam.Direction = System.Data.ParameterDirection.ReturnValue;

                // Parameters are built exactly as in ExecuteReader and ExecuteDataSet.
                System.Data.SqlClient.SqlParameter prmFKDevice = objCommand.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKDeviceSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKDevice)).IsNull)))
                {
                    prmFKDevice.Value = this.PIn_FKDevice;
                }

                System.Data.SqlClient.SqlParameter prmStartDate = objCommand.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._startDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_StartDate)).IsNull)))
                {
                    prmStartDate.Value = this.PIn_StartDate;
                }

                System.Data.SqlClient.SqlParameter prmEndDate = objCommand.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._endDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_EndDate)).IsNull)))
                {
                    prmEndDate.Value = this.PIn_EndDate;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForMon = objCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForMonSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForMon)).IsNull)))
                {
                    prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForTue = objCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForTueSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForTue)).IsNull)))
                {
                    prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForWed = objCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForWedSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForWed)).IsNull)))
                {
                    prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForThu = objCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForThuSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForThu)).IsNull)))
                {
                    prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForFri = objCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForFriSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForFri)).IsNull)))
                {
                    prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSat = objCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSatSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSat)).IsNull)))
                {
                    prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSun = objCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSunSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSun)).IsNull)))
                {
                    prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }

                System.Data.SqlClient.SqlParameter prmFKHighTimeInterval = objCommand.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKHighTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKHighTimeInterval)).IsNull)))
                {
                    prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKLowTimeInterval = objCommand.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKLowTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKLowTimeInterval)).IsNull)))
                {
                    prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKReportPeriodInterval = objCommand.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKReportPeriodIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKReportPeriodInterval)).IsNull)))
                {
                    prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                objConnection.Open();
                System.Data.SqlClient.SqlDataAdapter tmpAdapter = new System.Data.SqlClient.SqlDataAdapter(objCommand);
                // The first result set goes into tableName, and later result sets go into tables
                // named tableName1, tableName2 and so on. If tableName already exists, rows are
                // appended to it. If that table has a primary key, incoming rows whose key matches
                // an existing row update that row instead.
                tmpAdapter.Fill(ds, tableName);
                // Counts the table named tableName, including any rows it held before the call.
                _recordsAffected = ds.Tables[tableName].Rows.Count;

                // Same guard as in the other methods: a missing code leaves ReturnValue at its
                // earlier value.
                if ((objReturnValueParam.Value != null && objReturnValueParam.Value != System.DBNull.Value))
                {
                    _returnValue = (int)objReturnValueParam.Value;
                }
            }
            finally
            {
                // Closes and disposes only the connection created here; ds and its tables are not
                // affected by this cleanup.
                if (objConnection.State == System.Data.ConnectionState.Open)
                {
                    objConnection.Close();
                }
                objConnection.Dispose();
                objCommand.Dispose();
            }
        }

        /// <summary>
        /// Runs the procedure and copies each row of the first result set into a typed row object.
        /// The rows are returned in a new collection, which is empty when no rows come back. The
        /// reader is opened without CloseConnection because this method closes the reader and then
        /// the connection itself.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRowCollection Execute()
        {
            // Created before any database work and returned even when it holds no rows.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRowCollection tmpCollection = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRowCollection();
            System.Data.SqlClient.SqlCommand objCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection objConnection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);


            try
            {
                objCommand.Connection = objConnection;
                objCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByExtension]";
                objCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // add return value parameter
                System.Data.SqlClient.SqlParameter objReturnValueParam = objCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                objReturnValueParam.Direction = System.Data.ParameterDirection.ReturnValue;

                // Parameters are built exactly as in the other three execute methods.
                System.Data.SqlClient.SqlParameter prmFKDevice = objCommand.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                prmFKDevice.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKDeviceSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKDevice)).IsNull)))
                {
                    prmFKDevice.Value = this.PIn_FKDevice;
                }

                System.Data.SqlClient.SqlParameter prmStartDate = objCommand.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                prmStartDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._startDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_StartDate)).IsNull)))
                {
                    prmStartDate.Value = this.PIn_StartDate;
                }

                System.Data.SqlClient.SqlParameter prmEndDate = objCommand.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                prmEndDate.Direction = System.Data.ParameterDirection.Input;
                if ((this._endDateSet || !(((System.Data.SqlTypes.INullable)(this.PIn_EndDate)).IsNull)))
                {
                    prmEndDate.Value = this.PIn_EndDate;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForMon = objCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                prmIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForMonSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForMon)).IsNull)))
                {
                    prmIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForTue = objCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                prmIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForTueSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForTue)).IsNull)))
                {
                    prmIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForWed = objCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                prmIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForWedSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForWed)).IsNull)))
                {
                    prmIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForThu = objCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                prmIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForThuSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForThu)).IsNull)))
                {
                    prmIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForFri = objCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                prmIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForFriSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForFri)).IsNull)))
                {
                    prmIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSat = objCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                prmIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSatSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSat)).IsNull)))
                {
                    prmIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }

                System.Data.SqlClient.SqlParameter prmIncludeDataForSun = objCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                prmIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if ((this._includeDataForSunSet || !(((System.Data.SqlTypes.INullable)(this.PIn_IncludeDataForSun)).IsNull)))
                {
                    prmIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }

                System.Data.SqlClient.SqlParameter prmFKHighTimeInterval = objCommand.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                prmFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKHighTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKHighTimeInterval)).IsNull)))
                {
                    prmFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKLowTimeInterval = objCommand.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                prmFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKLowTimeIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKLowTimeInterval)).IsNull)))
                {
                    prmFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                System.Data.SqlClient.SqlParameter prmFKReportPeriodInterval = objCommand.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                prmFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if ((this._fKReportPeriodIntervalSet || !(((System.Data.SqlTypes.INullable)(this.PIn_FKReportPeriodInterval)).IsNull)))
                {
                    prmFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                objConnection.Open();
                // Only the first result set is walked. Read moves through its rows and never
                // advances to a later result set.
                System.Data.SqlClient.SqlDataReader objDataReader = objCommand.ExecuteReader();
                try
                {
                    while (objDataReader.Read())
                    {
                        // Each row object is built from the reader while it sits on the current
                        // row, before the next Read moves it on.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRow tmpRow = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRow(objDataReader);
                        tmpCollection.Add(tmpRow);
                    }
                }
                finally
                {
                    // The IsClosed test avoids a second Close. RecordsAffected is read after
                    // Close, when SqlDataReader reports its final count.
                    if (objDataReader.IsClosed == false)
                    {
                        objDataReader.Close();
                        // If the reader was already closed, this assignment is skipped and the
                        // field keeps its earlier value.
                        _recordsAffected = objDataReader.RecordsAffected;
                    }
                }

                // The return-value parameter is checked only after the reader is closed, which is
                // when SqlClient fills it.
                if ((objReturnValueParam.Value != null && objReturnValueParam.Value != System.DBNull.Value))
                {
                    _returnValue = (int)objReturnValueParam.Value;
                }
            }
            finally
            {
                // The connection is closed here, after the reader, because the reader was opened
                // without CloseConnection.
                if (objConnection.State == System.Data.ConnectionState.Open)
                {
                    objConnection.Close();
                }
                objConnection.Dispose();
                objCommand.Dispose();
            }
            // Reached only when no exception occurred; the collection then holds one row object
            // per row read.
            return tmpCollection;
        }

        /// <summary>
        /// Builds an instance, assigns all thirteen inputs and returns the open reader, which the
        /// caller must close to release the connection. Because every property is assigned, every
        /// set flag becomes true and each parameter gets a value. A SqlTypes Null argument
        /// therefore reaches the procedure as SQL NULL rather than falling back to its default. The
        /// instance is not returned, so its ReturnValue cannot be read afterwards.
        /// </summary>
        public static System.Data.SqlClient.SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval)
        {
            // The parameterless constructor still calls ConnectionUtilty.GetConnectionString()
            // before the next line replaces its result.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension procCommand = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension();
            procCommand.ConnectionString = connectionString;
            procCommand.PIn_FKDevice = fKDevice;
            procCommand.PIn_StartDate = startDate;
            procCommand.PIn_EndDate = endDate;
            procCommand.PIn_IncludeDataForMon = includeDataForMon;
            procCommand.PIn_IncludeDataForTue = includeDataForTue;
            procCommand.PIn_IncludeDataForWed = includeDataForWed;
            procCommand.PIn_IncludeDataForThu = includeDataForThu;
            procCommand.PIn_IncludeDataForFri = includeDataForFri;
            procCommand.PIn_IncludeDataForSat = includeDataForSat;
            procCommand.PIn_IncludeDataForSun = includeDataForSun;
            procCommand.PIn_FKHighTimeInterval = fKHighTimeInterval;
            procCommand.PIn_FKLowTimeInterval = fKLowTimeInterval;
            procCommand.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // The instance goes out of scope once the reader is returned; the reader and its
            // connection are all the caller keeps.
            return procCommand.ExecuteReader();
        }

        /// <summary>
        /// Same pattern as the reader overload, but it returns a DataSet and leaves no open
        /// connection behind. Every input is again sent explicitly, and the instance's ReturnValue
        /// and RecordsAffected are discarded with it.
        /// </summary>
        public static System.Data.DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension procCommand = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension();
            procCommand.ConnectionString = connectionString;
            procCommand.PIn_FKDevice = fKDevice;
            procCommand.PIn_StartDate = startDate;
            procCommand.PIn_EndDate = endDate;
            procCommand.PIn_IncludeDataForMon = includeDataForMon;
            procCommand.PIn_IncludeDataForTue = includeDataForTue;
            procCommand.PIn_IncludeDataForWed = includeDataForWed;
            procCommand.PIn_IncludeDataForThu = includeDataForThu;
            procCommand.PIn_IncludeDataForFri = includeDataForFri;
            procCommand.PIn_IncludeDataForSat = includeDataForSat;
            procCommand.PIn_IncludeDataForSun = includeDataForSun;
            procCommand.PIn_FKHighTimeInterval = fKHighTimeInterval;
            procCommand.PIn_FKLowTimeInterval = fKLowTimeInterval;
            procCommand.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // Any exception from ExecuteDataSet passes straight to the caller; nothing here
            // catches it.
            return procCommand.ExecuteDataSet();
        }

        /// <summary>
        /// Same pattern for the typed row collection: every input is sent explicitly, and the
        /// caller gets the rows but neither the return code nor the affected count.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtensionRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension procCommand = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByExtension();
            procCommand.ConnectionString = connectionString;
            procCommand.PIn_FKDevice = fKDevice;
            procCommand.PIn_StartDate = startDate;
            procCommand.PIn_EndDate = endDate;
            procCommand.PIn_IncludeDataForMon = includeDataForMon;
            procCommand.PIn_IncludeDataForTue = includeDataForTue;
            procCommand.PIn_IncludeDataForWed = includeDataForWed;
            procCommand.PIn_IncludeDataForThu = includeDataForThu;
            procCommand.PIn_IncludeDataForFri = includeDataForFri;
            procCommand.PIn_IncludeDataForSat = includeDataForSat;
            procCommand.PIn_IncludeDataForSun = includeDataForSun;
            procCommand.PIn_FKHighTimeInterval = fKHighTimeInterval;
            procCommand.PIn_FKLowTimeInterval = fKLowTimeInterval;
            procCommand.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // The instance, with its ReturnValue and RecordsAffected, is dropped once the
            // collection is returned.
            return procCommand.Execute();
        }
    }
}
