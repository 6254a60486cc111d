namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Wraps one call to the stored procedure proc_ReportingService_AddStandardReport; an instance
    /// holds the parameter values, and Execute sends them and records the outcome in ReturnValue
    /// and RecordsAffected.
    /// </summary>
    public class Cmd_proc_ReportingService_AddStandardReport
    {
        /// <summary> Creates a new Cmd_proc_ReportingService_AddStandardReport Instance. </summary>
        public Cmd_proc_ReportingService_AddStandardReport() : 
                this(ConnectionUtilty.GetConnectionString())
        {
        }
        
        /// <summary>
        /// Each instance keeps its own connection string, so different instances of this command
        /// can target different databases.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays zero until an Execute call gets a non-null return value from the procedure.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// -1 means Execute has not completed yet; it is only replaced once ExecuteNonQuery
        /// returns.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Each "Set" flag records that the matching PIn_ property was assigned, even if the value
        /// assigned was Null.
        /// </summary>
        protected bool _startDateSet;
        protected bool _endDateSet;
        protected bool _includeDataForMonSet;
        protected bool _includeDataForTueSet;
        protected bool _includeDataForWedSet;
        protected bool _includeDataForThuSet;
        protected bool _includeDataForFriSet;
        protected bool _includeDataForSatSet;
        protected bool _includeDataForSunSet;
        protected bool _overMidnightSet;
        protected bool _fKDeviceSet;
        protected bool _fKDeviceTypeSet;
        protected bool _fKLowTimeIntervalSet;
        protected bool _fKHighTimeIntervalSet;
        protected bool _fKReportPeriodIntervalSet;
        protected bool _fKBaseReportSet;
        /// <summary>
        /// Every parameter starts as SQL Null, so a property that is never assigned leaves its
        /// parameter without a value.
        /// </summary>
        protected SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected SqlBoolean _includeDataForMon = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlBoolean _overMidnight = System.Data.SqlTypes.SqlBoolean.Null;
        protected SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;
        protected SqlInt32 _fKDeviceType = System.Data.SqlTypes.SqlInt32.Null;
        protected SqlInt32 _fKLowTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected SqlInt32 _fKHighTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected SqlGuid _fKBaseReport = System.Data.SqlTypes.SqlGuid.Null;
        
        /// <summary> 
        /// Creates a new Cmd_proc_ReportingService_AddStandardReport object. 
        /// </summary>
        /// <param name="connectionString">
        /// The connection string that Execute will use for connecting to the database.
        /// </param>
        public Cmd_proc_ReportingService_AddStandardReport(string connectionString) {
            this.ConnectionString = connectionString;
        }
        
        /// <summary> Gets or Sets the connection string that Execute will use for connecting to the database. </summary>
        public string ConnectionString {
            get {
                return _connectionString;
            }
            set {
                _connectionString = value;
            }
        }
        
        /// <summary> Gets the value returned by calling Execute. </summary>
        public int ReturnValue {
            get {
                return _returnValue;
            }
        }
        
        /// <summary> Gets the number of records affected by calling Execute. </summary>
        public int RecordsAffected {
            get {
                return _recordsAffected;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@StartDate'</remarks>
        public SqlDateTime PIn_StartDate {
            get {
                return _startDate;
            }
            set {
                // The flag is set even when the value assigned is SqlDateTime.Null, so an explicit
                // Null is still passed as a value.
                _startDate = value;
                _startDateSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@EndDate'</remarks>
        public SqlDateTime PIn_EndDate {
            get {
                return _endDate;
            }
            set {
                _endDate = value;
                _endDateSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForMon'</remarks>
        public SqlBoolean PIn_IncludeDataForMon {
            get {
                return _includeDataForMon;
            }
            set {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForTue'</remarks>
        public SqlBoolean PIn_IncludeDataForTue {
            get {
                return _includeDataForTue;
            }
            set {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForWed'</remarks>
        public SqlBoolean PIn_IncludeDataForWed {
            get {
                return _includeDataForWed;
            }
            set {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForThu'</remarks>
        public SqlBoolean PIn_IncludeDataForThu {
            get {
                return _includeDataForThu;
            }
            set {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForFri'</remarks>
        public SqlBoolean PIn_IncludeDataForFri {
            get {
                return _includeDataForFri;
            }
            set {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForSat'</remarks>
        public SqlBoolean PIn_IncludeDataForSat {
            get {
                return _includeDataForSat;
            }
            set {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@IncludeDataForSun'</remarks>
        public SqlBoolean PIn_IncludeDataForSun {
            get {
                return _includeDataForSun;
            }
            set {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@OverMidnight'</remarks>
        public SqlBoolean PIn_OverMidnight {
            get {
                return _overMidnight;
            }
            set {
                _overMidnight = value;
                _overMidnightSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKDevice'</remarks>
        public SqlGuid PIn_FKDevice {
            get {
                return _fKDevice;
            }
            set {
                _fKDevice = value;
                _fKDeviceSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKDeviceType'</remarks>
        public SqlInt32 PIn_FKDeviceType {
            get {
                return _fKDeviceType;
            }
            set {
                _fKDeviceType = value;
                _fKDeviceTypeSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKLowTimeInterval'</remarks>
        public SqlInt32 PIn_FKLowTimeInterval {
            get {
                return _fKLowTimeInterval;
            }
            set {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKHighTimeInterval'</remarks>
        public SqlInt32 PIn_FKHighTimeInterval {
            get {
                return _fKHighTimeInterval;
            }
            set {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
        }

        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKReportPeriodInterval'</remarks>
        public SqlInt32 PIn_FKReportPeriodInterval {
            get  {
                return _fKReportPeriodInterval;
            }
            set {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKBaseReport'</remarks>
        public SqlGuid PIn_FKBaseReport {
            get {
                return _fKBaseReport;
            }
            set {
                _fKBaseReport = value;
                _fKBaseReportSet = true;
            }
        }

        /// <summary> Performs the actual call to the database </summary>
        public virtual void Execute() {
            // The command and connection are created before the try so that the finally block can
            // always dispose both, even when building parameters or opening the connection throws.
            SqlCommand localCommand = new SqlCommand();
            SqlConnection localConnection = new SqlConnection(this.ConnectionString);
            try
            {
                localCommand.Connection = localConnection;
                // The schema and procedure name are bracket-quoted, and
                // CommandType.StoredProcedure means the parameters below are bound by name, not by
                // position.
                localCommand.CommandText = "["+"dbo"+"]."+"["+"proc_ReportingService_AddStandardReport"+"]";
                localCommand.CommandType = System.Data.CommandType.StoredProcedure;
                
                // The return-value parameter is added first, and ADO.NET fills it only after the
                // procedure has finished.
                SqlParameter returnParameter = localCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;
                
                SqlParameter parameterStartDate = localCommand.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                parameterStartDate.Direction = System.Data.ParameterDirection.Input;
                // A value is bound only when the property was assigned or holds a non-null value;
                // otherwise Value stays unset, and a parameter with no value is left out of the
                // call, so the procedure's own default applies.
                if (_startDateSet || !this.PIn_StartDate.IsNull) {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                
                SqlParameter parameterEndDate = localCommand.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                parameterEndDate.Direction = System.Data.ParameterDirection.Input;
                if (_endDateSet || !this.PIn_EndDate.IsNull) {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                
                SqlParameter parameterIncludeDataForMon = localCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull) {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                
                SqlParameter parameterIncludeDataForTue = localCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull) {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                
                SqlParameter parameterIncludeDataForWed = localCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull) {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                
                SqlParameter parameterIncludeDataForThu = localCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull) {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                
                SqlParameter parameterIncludeDataForFri = localCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull) {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                
                SqlParameter parameterIncludeDataForSat = localCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull) {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                
                SqlParameter parameterIncludeDataForSun = localCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
                if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull) {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                
                SqlParameter parameterOverMidnight = localCommand.Parameters.Add("@OverMidnight", System.Data.SqlDbType.Bit);
                parameterOverMidnight.Direction = System.Data.ParameterDirection.Input;
                if (_overMidnightSet || !this.PIn_OverMidnight.IsNull) {
                    parameterOverMidnight.Value = this.PIn_OverMidnight;
                }
                
                SqlParameter parameterFKDevice = localCommand.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                parameterFKDevice.Direction = System.Data.ParameterDirection.Input;
                if (_fKDeviceSet || !this.PIn_FKDevice.IsNull) {
                    parameterFKDevice.Value = this.PIn_FKDevice;
                }
                
                SqlParameter parameterFKDeviceType = localCommand.Parameters.Add("@FKDeviceType", System.Data.SqlDbType.Int);
                parameterFKDeviceType.Direction = System.Data.ParameterDirection.Input;
                if (_fKDeviceTypeSet || !this.PIn_FKDeviceType.IsNull) {
                    parameterFKDeviceType.Value = this.PIn_FKDeviceType;
                }
                
                SqlParameter parameterFKLowTimeInterval = localCommand.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull) {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                
                SqlParameter parameterFKHighTimeInterval = localCommand.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull) {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                
                SqlParameter parameterFKReportPeriodInterval = localCommand.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int);
                parameterFKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull) {
                    parameterFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                
                SqlParameter parameterFKBaseReport = localCommand.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
                parameterFKBaseReport.Direction = System.Data.ParameterDirection.Input;
                if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull) {
                    parameterFKBaseReport.Value = this.PIn_FKBaseReport;
                }

                // The connection is opened as late as possible, after every parameter is in place,
                // so a failure while building parameters never holds a connection open.
                localConnection.Open();
                // The count comes from SQL Server and can be -1, for example when the procedure
                // uses SET NOCOUNT ON.
                _recordsAffected = localCommand.ExecuteNonQuery();
                // If the procedure returns nothing usable, _returnValue is left unchanged, so a
                // second Execute on the same instance can still show the earlier value.
                if ((returnParameter.Value != null)
                            && (returnParameter.Value != DBNull.Value)) {
                    _returnValue = ((int)(returnParameter.Value));
                }
            }
            finally {
                // Close is called only when the connection actually opened; Dispose runs either
                // way, and the connection is disposed before the command.
                if ((localConnection.State == System.Data.ConnectionState.Open)) {
                    localConnection.Close();
                }
                localConnection.Dispose();
                localCommand.Dispose();
            }
        }
        
        /// <summary>
        /// A static method to call any derived class command object.
        /// </summary>
        /// <param name="connectionString">
        /// The string to use to create a new connection.
        /// </param>
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlBoolean overMidnight, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlInt32 fKDeviceType, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval, System.Data.SqlTypes.SqlGuid fKBaseReport) {
            // Creating the command with the parameterless constructor reads the default connection
            // string, which is then overwritten by the argument on the next line.
            Cmd_proc_ReportingService_AddStandardReport command = new Cmd_proc_ReportingService_AddStandardReport();
            command.ConnectionString = connectionString;
            // Assigning every property marks them all as set, so through this overload even Null
            // arguments are sent as explicit values instead of being left to the procedure
            // defaults.
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_IncludeDataForMon = includeDataForMon;
            command.PIn_IncludeDataForTue = includeDataForTue;
            command.PIn_IncludeDataForWed = includeDataForWed;
            command.PIn_IncludeDataForThu = includeDataForThu;
            command.PIn_IncludeDataForFri = includeDataForFri;
            command.PIn_IncludeDataForSat = includeDataForSat;
            command.PIn_IncludeDataForSun = includeDataForSun;
            command.PIn_OverMidnight = overMidnight;
            command.PIn_FKDevice = fKDevice;
            command.PIn_FKDeviceType = fKDeviceType;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            command.PIn_FKBaseReport = fKBaseReport;
            command.Execute();
        }
    }
}
