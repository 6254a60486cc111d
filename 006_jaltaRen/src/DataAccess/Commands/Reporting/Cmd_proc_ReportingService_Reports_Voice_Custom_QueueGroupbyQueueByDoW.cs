/*
 * Calls the stored procedure
 * [dbo].[proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW] with thirteen input
 * parameters and reads back its integer return value. A caller sets the PIn_ properties, which
 * store each value together with a flag saying it was assigned, and then runs one of four instance
 * methods: an open SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a typed row
 * collection. Each run builds its own SqlCommand and SqlConnection from ConnectionString and
 * rebuilds the parameter list from the stored fields. After a run, ReturnValue and RecordsAffected
 * hold that run's results. Static overloads create an instance, assign every parameter and
 * delegate to the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    using jaltaRen.DataAccess;
    
    /// <summary>
    /// An instance keeps its parameter values between runs, so it can be executed again with the
    /// same or changed inputs. ReturnValue and RecordsAffected are plain fields, so two runs on one
    /// instance at the same time write to the same fields.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW
    {
        #region ---Constructors---
        
        /// <summary>
        /// Chains to the string constructor with the value from
        /// ConnectionUtilty.GetConnectionString(). The static helpers below use this constructor
        /// and then overwrite ConnectionString, so that lookup runs even when they are given an
        /// explicit connection string.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW() : 
                this(ConnectionUtilty.GetConnectionString())
        {
        }

        #endregion        
        
        #region ---Fields---
        
        /// <summary>
        /// Stays empty until a constructor assigns it. An empty or bad string is not rejected here;
        /// the failure shows up only when connection.Open() runs in one of the execute methods.
        /// </summary>
        protected string _connectionString = String.Empty;
        /// <summary>
        /// Starts at -1 and keeps that value until ExecuteDataSet, FillDataSet or Execute sets it.
        /// ExecuteReader never writes it, so after only reader calls it still reads -1.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Defaults to 0. It is overwritten only when the procedure's return parameter comes back
        /// with a non-null value, so otherwise it keeps the result of an earlier run.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Each *Set flag is raised by its property setter, even when the assigned value is Null.
        /// This lets the execute methods tell "explicitly set to NULL" (sent to the server as SQL
        /// NULL) apart from "never set" (parameter left without a value and not sent).
        /// </summary>
        protected bool _fKDeviceSet = false;
        protected SqlGuid _fKDevice = SqlGuid.Null;
        protected bool _startDateSet = false;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected bool _endDateSet = false;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected bool _includeDataForMonSet = false;
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected bool _includeDataForTueSet = false;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected bool _includeDataForWedSet = false;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected bool _includeDataForThuSet = false;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected bool _includeDataForFriSet = false;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected bool _includeDataForSatSet = false;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected bool _includeDataForSunSet = false;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected bool _fKHighTimeIntervalSet = false;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected bool _fKLowTimeIntervalSet = false;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected bool _fKReportPeriodIntervalSet = false;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        
        #endregion
        
        #region ---Constructors---
        
        public Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW(string connectionString)
        {
            // Stores the string without checking it. Nothing connects until an execute method
            // runs.
            this.ConnectionString = connectionString;
        }
        
        #endregion        
        
        #region ---Properties---
        
        /// <summary>
        /// Each execute method reads this when it builds its SqlConnection, so a change here
        /// affects only later runs, never a reader already returned.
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
        /// Read-only. It reflects the last run whose return parameter held a non-null value, and is
        /// 0 if no such run has happened yet.
        /// </summary>
        public int ReturnValue 
        {
            get 
            {
                return _returnValue;
            }
        }
        
        /// <summary>
        /// What this counts depends on the method that ran last. ExecuteDataSet and FillDataSet
        /// store a row count from the DataSet. Execute stores SqlDataReader.RecordsAffected, which
        /// counts rows changed, not rows read. ExecuteReader leaves it alone.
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
            set
            {
                _fKDevice = value;
                _fKDeviceSet = true;
            }
            get
            {
                return _fKDevice;
            }
        }
        
        public SqlDateTime PIn_StartDate
        {
            set
            {
                _startDate = value;
                _startDateSet = true;
            }
            get
            {
                return _startDate;
            }
        }
        
        public SqlDateTime PIn_EndDate
        {
            set
            {
                _endDate = value;
                _endDateSet = true;
            }
            get
            {
                return _endDate;
            }
        }
        
        /// <summary>
        /// Raises _includeDataForMonSet. True and False go out as Bit 1 and 0, and Null goes out as
        /// SQL NULL.
        /// </summary>
        public SqlBoolean PIn_IncludeDataForMon
        {
            set
            {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
            get
            {
                return _includeDataForMon;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForTue
        {
            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
            get
            {
                return _includeDataForTue;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForWed
        {
            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
            get
            {
                return _includeDataForWed;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForThu
        {
            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
            get
            {
                return _includeDataForThu;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForFri
        {
            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
            get
            {
                return _includeDataForFri;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForSat
        {
            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
            get
            {
                return _includeDataForSat;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForSun
        {
            set
            {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
            get
            {
                return _includeDataForSun;
            }
        }
        
        public SqlInt32 PIn_FKHighTimeInterval
        {
            set
            {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
            get
            {
                return _fKHighTimeInterval;
            }
        }
        
        public SqlInt32 PIn_FKLowTimeInterval
        {
            set
            {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
            get
            {
                return _fKLowTimeInterval;
            }
        }
        
        public SqlInt32 PIn_FKReportPeriodInterval
        {
            set
            {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
            get
            {
                return _fKReportPeriodInterval;
            }
        }
        
        #endregion
        
        #region ---Methods---
        
        /// <summary>
        /// Returns a live reader over the procedure's results. Because of
        /// CommandBehavior.CloseConnection, the caller owns the reader and closing it also closes
        /// the connection. On success the connection is neither closed nor disposed here. This
        /// method does not change RecordsAffected.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader results = null;
            // A fresh command and connection are made for each call, so runs on one instance share
            // no ADO.NET objects, only the parameter fields.
            SqlCommand command = new SqlCommand();
            SqlConnection connection = new SqlConnection(this.ConnectionString);
            
            try
            {
                command.Connection = connection;
                // The same procedure name and parameter list are built in all four instance
                // methods. Adding or renaming a parameter means changing each of them and the
                // three static helpers.
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW]";
                command.CommandType = CommandType.StoredProcedure;
                // The ReturnValue-direction parameter carries the procedure's integer RETURN
                // status. It is read after execution in every method.
                SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                parameterFKDevice.Direction = ParameterDirection.Input;
                // A value is assigned when the property was set, or when the field is non-null
                // (which matters only if a subclass writes the protected field directly).
                // Otherwise Value stays null, SqlClient omits the parameter, and the procedure's
                // own default applies. Example: PIn_FKDevice = SqlGuid.Null sets the flag, so
                // @FKDevice is sent as NULL; never touching the property leaves @FKDevice unsent.
                if(_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    parameterFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !this.PIn_StartDate.IsNull)
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !this.PIn_EndDate.IsNull)
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                if(_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                if(_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                if(_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                if(_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                if(_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                if(_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                if(_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                if(_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                if(_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if(_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    parameterFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                // The connection is opened only after every parameter is in place, so a bad
                // connection string fails here with the command fully built.
                connection.Open();
                // CommandBehavior.CloseConnection ties the connection's lifetime to the returned
                // reader, so the caller must close or dispose the reader to release the
                // connection; the finally block below disposes the connection only when no
                // reader was obtained.
                results = command.ExecuteReader(CommandBehavior.CloseConnection);
                // The null and DBNull checks skip the cast when the return parameter holds
                // nothing, so _returnValue keeps its previous value instead of throwing.
                if((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterReturnValue.Value));
                }
            }
            finally
            {
                // 4. Release resources.
                if(results == null)
                {
                    // This runs only when ExecuteReader never returned, for example because Open
                    // or execution threw. In that case no reader owns the connection, so it is
                    // disposed here. After a successful run the reader must keep it open.
                    connection.Dispose();
                }
                // The command is disposed in both the success and failure paths. The connection's
                // lifetime is governed by the reader or by the branch above.
                command.Dispose();
            }
            // The result is non-null whenever the method returns normally. Any failure reaches the
            // caller as an exception after the cleanup above.
            return results;
        }
        
        /// <summary>
        /// Runs the procedure and buffers every result set in a new DataSet, then closes the
        /// connection before returning, so the caller holds no open resources. RecordsAffected
        /// becomes the row count of the first table.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // A new DataSet is created on each call, so repeated runs never add rows to an earlier
            // result.
            DataSet results = new DataSet();
            SqlCommand command = new SqlCommand();
            SqlConnection connection = new SqlConnection(this.ConnectionString);
            
            try
            {
                command.Connection = connection;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW]";
                command.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                parameterFKDevice.Direction = ParameterDirection.Input;
                if(_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    parameterFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !this.PIn_StartDate.IsNull)
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !this.PIn_EndDate.IsNull)
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                if(_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                if(_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                if(_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                if(_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                if(_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                if(_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                if(_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                if(_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                if(_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if(_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    parameterFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                // The connection is opened explicitly, so SqlDataAdapter.Fill leaves it open. The
                // finally block is what closes it, whether Fill succeeds or throws.
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                // Fill adds one DataTable for each result set the procedure returns, named Table,
                // Table1 and so on.
                adapter.Fill(results);
                // Only the first table's rows are counted. If the procedure returns three result
                // sets of 10, 4 and 2 rows, RecordsAffected is 10. With no result set at all,
                // Tables[0] throws before the return value is read.
                _recordsAffected = (results.Tables[0].Rows.Count);
                // By now Fill has read every result, so the return parameter has been populated
                // and can be read.
                if((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterReturnValue.Value));
                }
            }
            finally
            {
                // 4. Release resources.
                if((connection.State == ConnectionState.Open))
                {
                    connection.Close();
                }
                connection.Dispose();
                command.Dispose();
            }
            return results;
        }
        
        /// <summary>
        /// Like ExecuteDataSet, but it fills a DataSet the caller supplies, under the given table
        /// name, so results can sit beside other tables the caller already holds.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both arguments are checked before any command or connection is created, so invalid
            // input opens nothing.
            if((ds == null))
            {
                throw new System.ArgumentNullException("ds is null");
            }
            // A null name and an empty name are both rejected, with the same exception type.
            if(((tableName == null) 
                        || (tableName.Length == 0)))
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand command = new SqlCommand();
            SqlConnection connection = new SqlConnection(this.ConnectionString);
            
            try
            {
                command.Connection = connection;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW]";
                command.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                parameterFKDevice.Direction = ParameterDirection.Input;
                if(_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    parameterFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !this.PIn_StartDate.IsNull)
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !this.PIn_EndDate.IsNull)
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                if(_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                if(_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                if(_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                if(_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                if(_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                if(_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                if(_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                if(_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                if(_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if(_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    parameterFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                // If ds already has a table called tableName, Fill adds rows to it rather than
                // replacing it. With no primary key, a table holding 5 rows plus 3 returned rows
                // ends at 8, and the count on the next line records 8. Extra result sets go to
                // tables named tableName1, tableName2 and so on.
                adapter.Fill(ds, tableName);
                // The count is taken from the table filled under the given name.
                _recordsAffected = (ds.Tables[tableName].Rows.Count);
                // The return value is read only after Fill has consumed every result, the same as
                // in ExecuteDataSet.
                if((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterReturnValue.Value));
                }
            }
            finally
            {
                // 4. Release resources.
                if((connection.State == ConnectionState.Open))
                {
                    connection.Close();
                }
                connection.Dispose();
                command.Dispose();
            }
        }
        
        /// <summary>
        /// Reads the procedure's rows one at a time into Cmd_proc_..._QueueGroupbyQueueByDoWRow
        /// objects and returns them in a collection. The connection is closed before returning, so
        /// the collection needs no open resources.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowCollection Execute()
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowCollection results = new Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowCollection();
            SqlCommand command = new SqlCommand();
            SqlConnection connection = new SqlConnection(this.ConnectionString);
            
            try
            {
                command.Connection = connection;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW]";
                command.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                parameterFKDevice.Direction = ParameterDirection.Input;
                if(_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    parameterFKDevice.Value = this.PIn_FKDevice;
                }
                SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !this.PIn_StartDate.IsNull)
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !this.PIn_EndDate.IsNull)
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;
                if(_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;
                if(_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;
                if(_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;
                if(_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;
                if(_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;
                if(_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;
                if(_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
                if(_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
                if(_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if(_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    parameterFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }
                connection.Open();
                // No CloseConnection behavior is requested here. The inner finally closes the
                // reader and the outer finally closes the connection, in that order.
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    // One row object is built per record, from the reader positioned on that
                    // record. An empty result gives an empty collection, not null. Only the first
                    // result set is read.
                    while(reader.Read())
                    {
                        Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow record = new Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow(reader);
                        results.Add(record);
                    }
                }
                finally
                {
                    // The reader is closed before RecordsAffected is read, because that count is
                    // final only after the reader closes. If the reader were already closed,
                    // _recordsAffected would keep its earlier value.
                    if (!(reader.IsClosed))
                    {
                        reader.Close();
                        // SqlDataReader.RecordsAffected counts rows inserted, updated or deleted,
                        // not rows returned. A pure SELECT therefore leaves -1 here even when the
                        // collection holds rows.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                // Because the reader is already closed, the return parameter has been filled by
                // this point, unlike in ExecuteReader.
                if((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterReturnValue.Value));
                }
            }
            finally
            {
                // 4. Release resources.
                if((connection.State == ConnectionState.Open))
                {
                    connection.Close();
                }
                connection.Dispose();
                command.Dispose();
            }
            return results;
        }
        
        /// <summary>
        /// Assigns all thirteen properties, so every Set flag is raised and every parameter is
        /// sent. A Null argument goes out as SQL NULL rather than leaving the parameter unsent. The
        /// returned reader owns its connection, and closing the reader closes it.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW command = new Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_IncludeDataForMon = includeDataForMon;
            command.PIn_IncludeDataForTue = includeDataForTue;
            command.PIn_IncludeDataForWed = includeDataForWed;
            command.PIn_IncludeDataForThu = includeDataForThu;
            command.PIn_IncludeDataForFri = includeDataForFri;
            command.PIn_IncludeDataForSat = includeDataForSat;
            command.PIn_IncludeDataForSun = includeDataForSun;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.ExecuteReader();
        }
        
        /// <summary>
        /// Builds a fully set command in the same way and returns a DataSet that is disconnected
        /// from the database. The temporary instance, with its ReturnValue and RecordsAffected, is
        /// discarded, so those results cannot be reached through this overload.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW command = new Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_IncludeDataForMon = includeDataForMon;
            command.PIn_IncludeDataForTue = includeDataForTue;
            command.PIn_IncludeDataForWed = includeDataForWed;
            command.PIn_IncludeDataForThu = includeDataForThu;
            command.PIn_IncludeDataForFri = includeDataForFri;
            command.PIn_IncludeDataForSat = includeDataForSat;
            command.PIn_IncludeDataForSun = includeDataForSun;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.ExecuteDataSet();
        }
        
        /// <summary>
        /// Same pattern, returning the row collection from the instance Execute. The procedure's
        /// return value and RecordsAffected are lost with the temporary instance.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW command = new Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_IncludeDataForMon = includeDataForMon;
            command.PIn_IncludeDataForTue = includeDataForTue;
            command.PIn_IncludeDataForWed = includeDataForWed;
            command.PIn_IncludeDataForThu = includeDataForThu;
            command.PIn_IncludeDataForFri = includeDataForFri;
            command.PIn_IncludeDataForSat = includeDataForSat;
            command.PIn_IncludeDataForSun = includeDataForSun;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.Execute();
        }
        #endregion
    }
}
