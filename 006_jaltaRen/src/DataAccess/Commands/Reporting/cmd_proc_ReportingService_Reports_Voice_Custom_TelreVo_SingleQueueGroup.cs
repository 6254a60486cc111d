using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Provides a strong-typed way of executing 
    ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup
    {
        /// <summary>
        /// These flags record whether each parameter was assigned through its setter. They decide
        /// whether a value is sent at all, so the procedure's own default can apply to any
        /// parameter the caller never touched.
        /// </summary>
        protected int _returnValue;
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
        protected bool _fKDeviceSet;
        
        
        /// <summary>
        /// Initializes a new instance of the
        ///     <see cref="Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/> class.
        /// </summary>
        ///<remarks>
        /// <para>
        ///     Uses <see cref="ConnectionUtilty.GetConnectionString()"/> for database connection.
        /// </para>
        /// </remarks>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup()
            : this(ConnectionUtilty.GetConnectionString()) 
        {
        }
        
        
        /// <summary>
        /// Initializes a new instance of the
        ///     <see cref="Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/> class.
        /// </summary>
        /// <param name="connectionString">
        ///     The database connection string to use when 
        ///     executing <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </param>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup(string connectionString) 
        {
            // The connection string is stored as given. It is not checked until a connection
            // opens, so an empty or null string fails at execution time, not here.
            this.ConnectionString = connectionString;
        }
        
        
        protected string _connectionString = string.Empty;

        /// <summary>
        /// This stays at -1 until ExecuteDataSet, FillDataSet or Execute stores a count.
        /// ExecuteReader never updates it.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// SqlDateTime only holds dates from 1753-01-01 through 9999-12-31, which matches the
        /// SqlDbType.DateTime parameter it feeds. Assigning a DateTime outside that range throws
        /// when it is converted, before any call is made.
        /// </summary>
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
        /// The high and low interval values are passed through unchanged. Nothing here checks that
        /// low is below high, or that either one refers to an existing row.
        /// </summary>
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;

        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;

        protected SqlGuid _fKDevice = SqlGuid.Null;



        /// <summary>
        /// Each execute call reads this value when it builds its own connection. Changing it
        /// affects later calls only.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }
            set
            {
                this._connectionString = value;
            }
        }
        
        /// <summary>
        ///     Gets the return value of the database command object.
        /// </summary>
        /// <remarks>
        ///     Use this property to retrieve the return value from <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </remarks>
        public int ReturnValue
        {
            get
            {
                return this._returnValue;
            }
        }
        
        /// <summary>
        ///     Gets the number of rows processed by the procedure call.
        /// </summary>
        /// <remarks>
        ///     Use this property to determine the number of records affected by 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </remarks>
        public int RecordsAffected
        {
            get
            {
                return this._recordsAffected;
            }
        }


        
        /// <summary>
        ///     Gets or sets the @StartDate parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlDateTime.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlDateTime PIn_StartDate
        {
            get
            {
                return this._startDate;
            }
            set
            {
                this._startDate = value;
                // Assigning any value, including SqlDateTime.Null, marks the parameter as set.
                // From then on an explicit NULL is sent in place of the procedure default, and
                // there is no way to clear the flag again.
                this._startDateSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @EndDate parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlDateTime.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlDateTime PIn_EndDate
        {
            get
            {
                return this._endDate;
            }
            set
            {
                this._endDate = value;
                this._endDateSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForMon parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForMon
        {
            get
            {
                return this._includeDataForMon;
            }
            set
            {
                this._includeDataForMon = value;
                // As with every day flag, assigning SqlBoolean.Null sends NULL to the procedure
                // rather than leaving the parameter out.
                this._includeDataForMonSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForTue parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForTue
        {
            get
            {
                return this._includeDataForTue;
            }
            set
            {
                this._includeDataForTue = value;
                this._includeDataForTueSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForWed parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForWed
        {
            get
            {
                return this._includeDataForWed;
            }
            set
            {
                this._includeDataForWed = value;
                this._includeDataForWedSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForThu parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForThu
        {
            get
            {
                return this._includeDataForThu;
            }
            set
            {
                this._includeDataForThu = value;
                this._includeDataForThuSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForFri parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForFri
        {
            get
            {
                return this._includeDataForFri;
            }
            set
            {
                this._includeDataForFri = value;
                this._includeDataForFriSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForSat parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForSat
        {
            get
            {
                return this._includeDataForSat;
            }
            set
            {
                this._includeDataForSat = value;
                this._includeDataForSatSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @IncludeDataForSun parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlBoolean.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForSun
        {
            get
            {
                return this._includeDataForSun;
            }
            set
            {
                this._includeDataForSun = value;
                this._includeDataForSunSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @FKHighTimeInterval parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlInt32.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlInt32 PIn_FKHighTimeInterval
        {
            get
            {
                return this._fKHighTimeInterval;
            }
            set
            {
                this._fKHighTimeInterval = value;
                // The set flag persists on the instance. Reusing one instance for several calls
                // sends the last assigned value each time.
                this._fKHighTimeIntervalSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @FKLowTimeInterval parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlInt32.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlInt32 PIn_FKLowTimeInterval
        {
            get
            {
                return this._fKLowTimeInterval;
            }
            set
            {
                this._fKLowTimeInterval = value;
                this._fKLowTimeIntervalSet = true;
            }
        }
        
        /// <summary>
        ///     Gets or sets the @FKDevice parameter of 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     This parameter may be set to 
        ///     <see cref="SqlGuid.Null"/> to indicate that
        ///     it will be set to NULL within the database.
        /// </para>
        /// <para>
        ///     If this property is not set, the database Default() value will
        ///     be used.
        /// </para>
        /// </remarks>
        public SqlGuid PIn_FKDevice
        {
            get
            {
                return this._fKDevice;
            }
            set
            {
                this._fKDevice = value;
                this._fKDeviceSet = true;
            }
        }



        /// <summary>
        ///     Executes command text against the connection 
        ///     and builds a SqlDataReader.
        /// </summary>
        /// <returns>
        ///     A <see cref="SqlDataReader"/> object.
        /// </returns>
        /// <remarks>
        /// <para>
        ///     Use this method to execute 
        ///     <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </para>
        /// </remarks>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader oDataReader = null;
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {   
                cmd.Connection = cn;
                // The procedure name must match the database object exactly. All four execute
                // methods repeat it, so a rename has to change each copy.
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup]";
                    cmd.CommandType = CommandType.StoredProcedure;
                
                        
                // This parameter is added first and captures the procedure's RETURN value. Its
                // name does not bind to any procedure argument.
                SqlParameter ret_val = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    ret_val.Direction = ParameterDirection.ReturnValue;
                        

                SqlParameter param0 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    param0.Direction = ParameterDirection.Input;
                        // A parameter whose Value stays null is not sent for a stored procedure
                        // call, so the database default is used. The IsNull test adds nothing
                        // beyond the flag, because the fields change only through the setters,
                        // which always set the flag.
                        if (this._startDateSet || (!this.PIn_StartDate.IsNull))
                        {
                            param0.Value = this.PIn_StartDate;
                        }


                SqlParameter param1 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    param1.Direction = ParameterDirection.Input;
                        if (this._endDateSet || (!this.PIn_EndDate.IsNull))
                        {
                            param1.Value = this.PIn_EndDate;
                        }


                SqlParameter param2 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    param2.Direction = ParameterDirection.Input;
                        if (this._includeDataForMonSet || (!this.PIn_IncludeDataForMon.IsNull))
                        {
                            param2.Value = this.PIn_IncludeDataForMon;
                        }


                SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    param3.Direction = ParameterDirection.Input;
                        if (this._includeDataForTueSet || (!this.PIn_IncludeDataForTue.IsNull))
                        {
                            param3.Value = this.PIn_IncludeDataForTue;
                        }


                SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    param4.Direction = ParameterDirection.Input;
                        if (this._includeDataForWedSet || (!this.PIn_IncludeDataForWed.IsNull))
                        {
                            param4.Value = this.PIn_IncludeDataForWed;
                        }


                SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    param5.Direction = ParameterDirection.Input;
                        if (this._includeDataForThuSet || (!this.PIn_IncludeDataForThu.IsNull))
                        {
                            param5.Value = this.PIn_IncludeDataForThu;
                        }


                SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    param6.Direction = ParameterDirection.Input;
                        if (this._includeDataForFriSet || (!this.PIn_IncludeDataForFri.IsNull))
                        {
                            param6.Value = this.PIn_IncludeDataForFri;
                        }


                SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    param7.Direction = ParameterDirection.Input;
                        if (this._includeDataForSatSet || (!this.PIn_IncludeDataForSat.IsNull))
                        {
                            param7.Value = this.PIn_IncludeDataForSat;
                        }


                SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    param8.Direction = ParameterDirection.Input;
                        if (this._includeDataForSunSet || (!this.PIn_IncludeDataForSun.IsNull))
                        {
                            param8.Value = this.PIn_IncludeDataForSun;
                        }


                // The high and low interval parameters are bound by name, not by position, so
                // their order in the collection does not matter.
                SqlParameter param9 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    param9.Direction = ParameterDirection.Input;
                        if (this._fKHighTimeIntervalSet || (!this.PIn_FKHighTimeInterval.IsNull))
                        {
                            param9.Value = this.PIn_FKHighTimeInterval;
                        }


                SqlParameter param10 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    param10.Direction = ParameterDirection.Input;
                        if (this._fKLowTimeIntervalSet || (!this.PIn_FKLowTimeInterval.IsNull))
                        {
                            param10.Value = this.PIn_FKLowTimeInterval;
                        }


                // SqlDbType.UniqueIdentifier accepts the SqlGuid as it stands. A SqlGuid.Null
                // assigned through the setter is sent as NULL.
                SqlParameter param11 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    param11.Direction = ParameterDirection.Input;
                        if (this._fKDeviceSet || (!this.PIn_FKDevice.IsNull))
                        {
                            param11.Value = this.PIn_FKDevice;
                        }
                
                
                cn.Open();
                    // The connection stays open after this method returns and closes when the
                    // reader is closed. The finally block below leaves it alone once a reader exists.
                    oDataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                        if (ret_val.Value != null && ret_val.Value != DBNull.Value)
                        {
                            // This is an unboxing cast, so the value must be a boxed int.
                            // SqlDbType.Int return parameters come back that way.
                            this._returnValue = (int) ret_val.Value;
                        }
            }
            finally
            {
                if (oDataReader == null)
                {
                    cn.Dispose();
                }
                cmd.Dispose();
            }
             
            return oDataReader;
        }
        
        
        /// <summary>
        ///     Executes command text against the connection and
        ///     Satisfies the specified <c cref="DataSet"/>
        ///     with retrieved.
        /// </summary>
        /// <returns>
        ///     A <c cref="DataSet"/> object.
        /// </returns>
        /// <remarks>
        /// Use this method to execute <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </remarks>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet ds = new DataSet();

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup]";
                    cmd.CommandType = CommandType.StoredProcedure;
                
                        
                SqlParameter ret_val = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    ret_val.Direction = ParameterDirection.ReturnValue;
                        

                SqlParameter param0 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    param0.Direction = ParameterDirection.Input;
                        if (this._startDateSet || (!this.PIn_StartDate.IsNull))
                        {
                            param0.Value = this.PIn_StartDate;
                        }


                SqlParameter param1 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    param1.Direction = ParameterDirection.Input;
                        if (this._endDateSet || (!this.PIn_EndDate.IsNull))
                        {
                            param1.Value = this.PIn_EndDate;
                        }


                SqlParameter param2 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    param2.Direction = ParameterDirection.Input;
                        if (this._includeDataForMonSet || (!this.PIn_IncludeDataForMon.IsNull))
                        {
                            param2.Value = this.PIn_IncludeDataForMon;
                        }


                SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    param3.Direction = ParameterDirection.Input;
                        if (this._includeDataForTueSet || (!this.PIn_IncludeDataForTue.IsNull))
                        {
                            param3.Value = this.PIn_IncludeDataForTue;
                        }


                SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    param4.Direction = ParameterDirection.Input;
                        if (this._includeDataForWedSet || (!this.PIn_IncludeDataForWed.IsNull))
                        {
                            param4.Value = this.PIn_IncludeDataForWed;
                        }


                SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    param5.Direction = ParameterDirection.Input;
                        if (this._includeDataForThuSet || (!this.PIn_IncludeDataForThu.IsNull))
                        {
                            param5.Value = this.PIn_IncludeDataForThu;
                        }


                SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    param6.Direction = ParameterDirection.Input;
                        if (this._includeDataForFriSet || (!this.PIn_IncludeDataForFri.IsNull))
                        {
                            param6.Value = this.PIn_IncludeDataForFri;
                        }


                SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    param7.Direction = ParameterDirection.Input;
                        if (this._includeDataForSatSet || (!this.PIn_IncludeDataForSat.IsNull))
                        {
                            param7.Value = this.PIn_IncludeDataForSat;
                        }


                SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    param8.Direction = ParameterDirection.Input;
                        if (this._includeDataForSunSet || (!this.PIn_IncludeDataForSun.IsNull))
                        {
                            param8.Value = this.PIn_IncludeDataForSun;
                        }


                SqlParameter param9 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    param9.Direction = ParameterDirection.Input;
                        if (this._fKHighTimeIntervalSet || (!this.PIn_FKHighTimeInterval.IsNull))
                        {
                            param9.Value = this.PIn_FKHighTimeInterval;
                        }


                SqlParameter param10 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    param10.Direction = ParameterDirection.Input;
                        if (this._fKLowTimeIntervalSet || (!this.PIn_FKLowTimeInterval.IsNull))
                        {
                            param10.Value = this.PIn_FKLowTimeInterval;
                        }


                SqlParameter param11 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    param11.Direction = ParameterDirection.Input;
                        if (this._fKDeviceSet || (!this.PIn_FKDevice.IsNull))
                        {
                            param11.Value = this.PIn_FKDevice;
                        }
                
                
                // SqlDataAdapter.Fill would open and close a closed connection by itself. Because
                // it is opened here first, it stays open until the finally block.
                cn.Open();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    // Each result set the procedure returns becomes its own table, named Table,
                    // Table1 and so on.
                    da.Fill(ds);
                    // This requires at least one result set. If the procedure returns none,
                    // Tables[0] throws an IndexOutOfRangeException and the return value is not
                    // stored.
                    this._recordsAffected = ds.Tables[0].Rows.Count;

                        if (ret_val.Value != null && ret_val.Value != DBNull.Value)
                        {
                            this._returnValue = (int) ret_val.Value;
                        }
            }
            finally
            {
                // Close is only called while the connection is open, for example after a failure
                // between Open and the end of the try block. Dispose follows in every case.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }

            return ds;
        }
        
        /// <summary>
        ///     Executes command text against the connection and
        ///     Satisfies the specified <c cref="DataSet"/> with retrieved records.
        /// </summary>
        /// <param name="ds">A <c cref="DataSet"/>.</param>
        /// <param name="tableName">The specific table to reference.</param>
        /// <remarks>
        /// Use this method to execute <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/> 
        /// and direct results to a specific <see cref="DataSet"/>
        /// </remarks>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            if (ds == null)
            {   
                // The text passed here becomes the ArgumentNullException parameter name, not its
                // message.
                throw new ArgumentNullException("ds is null");
            }
            else if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }
                

            

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup]";
                    cmd.CommandType = CommandType.StoredProcedure;
                
                        
                SqlParameter ret_val = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    ret_val.Direction = ParameterDirection.ReturnValue;
                        

                SqlParameter param0 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    param0.Direction = ParameterDirection.Input;
                        if (this._startDateSet || (!this.PIn_StartDate.IsNull))
                        {
                            param0.Value = this.PIn_StartDate;
                        }


                SqlParameter param1 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    param1.Direction = ParameterDirection.Input;
                        if (this._endDateSet || (!this.PIn_EndDate.IsNull))
                        {
                            param1.Value = this.PIn_EndDate;
                        }


                SqlParameter param2 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    param2.Direction = ParameterDirection.Input;
                        if (this._includeDataForMonSet || (!this.PIn_IncludeDataForMon.IsNull))
                        {
                            param2.Value = this.PIn_IncludeDataForMon;
                        }


                SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    param3.Direction = ParameterDirection.Input;
                        if (this._includeDataForTueSet || (!this.PIn_IncludeDataForTue.IsNull))
                        {
                            param3.Value = this.PIn_IncludeDataForTue;
                        }


                SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    param4.Direction = ParameterDirection.Input;
                        if (this._includeDataForWedSet || (!this.PIn_IncludeDataForWed.IsNull))
                        {
                            param4.Value = this.PIn_IncludeDataForWed;
                        }


                SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    param5.Direction = ParameterDirection.Input;
                        if (this._includeDataForThuSet || (!this.PIn_IncludeDataForThu.IsNull))
                        {
                            param5.Value = this.PIn_IncludeDataForThu;
                        }


                SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    param6.Direction = ParameterDirection.Input;
                        if (this._includeDataForFriSet || (!this.PIn_IncludeDataForFri.IsNull))
                        {
                            param6.Value = this.PIn_IncludeDataForFri;
                        }


                SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    param7.Direction = ParameterDirection.Input;
                        if (this._includeDataForSatSet || (!this.PIn_IncludeDataForSat.IsNull))
                        {
                            param7.Value = this.PIn_IncludeDataForSat;
                        }


                SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    param8.Direction = ParameterDirection.Input;
                        if (this._includeDataForSunSet || (!this.PIn_IncludeDataForSun.IsNull))
                        {
                            param8.Value = this.PIn_IncludeDataForSun;
                        }


                SqlParameter param9 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    param9.Direction = ParameterDirection.Input;
                        if (this._fKHighTimeIntervalSet || (!this.PIn_FKHighTimeInterval.IsNull))
                        {
                            param9.Value = this.PIn_FKHighTimeInterval;
                        }


                SqlParameter param10 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    param10.Direction = ParameterDirection.Input;
                        if (this._fKLowTimeIntervalSet || (!this.PIn_FKLowTimeInterval.IsNull))
                        {
                            param10.Value = this.PIn_FKLowTimeInterval;
                        }


                SqlParameter param11 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    param11.Direction = ParameterDirection.Input;
                        if (this._fKDeviceSet || (!this.PIn_FKDevice.IsNull))
                        {
                            param11.Value = this.PIn_FKDevice;
                        }
                
                
                cn.Open();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    // The rows are loaded into the table named tableName in the caller's DataSet.
                    // If that table already exists, Fill adds to the rows it already holds.
                    da.Fill(ds, tableName);
                    // The count is read from the table named tableName.
                    this._recordsAffected = ds.Tables[tableName].Rows.Count;

                        if (ret_val.Value != null && ret_val.Value != DBNull.Value)
                        {
                            this._returnValue = (int) ret_val.Value;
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
        ///     Executes command text against the connection and
        ///     Satisfies the specified <see cref="Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection"/>.
        /// </summary>
        /// <returns>
        ///     A <see cref = "Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection"/> object.
        /// </returns>
        /// <remarks>
        /// Use this method to execute <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>.
        /// </remarks>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection Execute()
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection();

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup]";
                    cmd.CommandType = CommandType.StoredProcedure;
                
                        
                SqlParameter ret_val = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    ret_val.Direction = ParameterDirection.ReturnValue;
                        

                SqlParameter param0 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    param0.Direction = ParameterDirection.Input;
                        if (this._startDateSet || (!this.PIn_StartDate.IsNull))
                        {
                            param0.Value = this.PIn_StartDate;
                        }


                SqlParameter param1 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    param1.Direction = ParameterDirection.Input;
                        if (this._endDateSet || (!this.PIn_EndDate.IsNull))
                        {
                            param1.Value = this.PIn_EndDate;
                        }


                SqlParameter param2 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    param2.Direction = ParameterDirection.Input;
                        if (this._includeDataForMonSet || (!this.PIn_IncludeDataForMon.IsNull))
                        {
                            param2.Value = this.PIn_IncludeDataForMon;
                        }


                SqlParameter param3 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    param3.Direction = ParameterDirection.Input;
                        if (this._includeDataForTueSet || (!this.PIn_IncludeDataForTue.IsNull))
                        {
                            param3.Value = this.PIn_IncludeDataForTue;
                        }


                SqlParameter param4 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    param4.Direction = ParameterDirection.Input;
                        if (this._includeDataForWedSet || (!this.PIn_IncludeDataForWed.IsNull))
                        {
                            param4.Value = this.PIn_IncludeDataForWed;
                        }


                SqlParameter param5 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    param5.Direction = ParameterDirection.Input;
                        if (this._includeDataForThuSet || (!this.PIn_IncludeDataForThu.IsNull))
                        {
                            param5.Value = this.PIn_IncludeDataForThu;
                        }


                SqlParameter param6 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    param6.Direction = ParameterDirection.Input;
                        if (this._includeDataForFriSet || (!this.PIn_IncludeDataForFri.IsNull))
                        {
                            param6.Value = this.PIn_IncludeDataForFri;
                        }


                SqlParameter param7 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    param7.Direction = ParameterDirection.Input;
                        if (this._includeDataForSatSet || (!this.PIn_IncludeDataForSat.IsNull))
                        {
                            param7.Value = this.PIn_IncludeDataForSat;
                        }


                SqlParameter param8 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    param8.Direction = ParameterDirection.Input;
                        if (this._includeDataForSunSet || (!this.PIn_IncludeDataForSun.IsNull))
                        {
                            param8.Value = this.PIn_IncludeDataForSun;
                        }


                SqlParameter param9 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    param9.Direction = ParameterDirection.Input;
                        if (this._fKHighTimeIntervalSet || (!this.PIn_FKHighTimeInterval.IsNull))
                        {
                            param9.Value = this.PIn_FKHighTimeInterval;
                        }


                SqlParameter param10 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    param10.Direction = ParameterDirection.Input;
                        if (this._fKLowTimeIntervalSet || (!this.PIn_FKLowTimeInterval.IsNull))
                        {
                            param10.Value = this.PIn_FKLowTimeInterval;
                        }


                SqlParameter param11 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                    param11.Direction = ParameterDirection.Input;
                        if (this._fKDeviceSet || (!this.PIn_FKDevice.IsNull))
                        {
                            param11.Value = this.PIn_FKDevice;
                        }
                
                
                cn.Open();
                    // No CloseConnection flag is used here, because this method closes the
                    // connection itself in the outer finally block.
                    SqlDataReader rdr = cmd.ExecuteReader();
                    try
                    {
                        while (rdr.Read())
                        {
                            // Each row is built from the reader's current record, so it has to be
                            // built before the next Read call moves the reader on.
                            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow(rdr);
                            
                            coll.Add(row);
                        }
                    }
                    finally
                    {
                        // The reader is closed before RecordsAffected is read, so the value covers
                        // every statement the procedure ran. If the reader was already closed, the
                        // earlier count is kept.
                        if (! rdr.IsClosed)
                        {
                            rdr.Close();
                            this._recordsAffected = rdr.RecordsAffected;
                        }
                    }

                        // This check runs after the reader has been closed in the inner finally
                        // block.
                        if (ret_val.Value != null && ret_val.Value != DBNull.Value)
                        {
                            this._returnValue = (int) ret_val.Value;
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

            return coll;
        }




        /// <summary>
        /// Executes 
        /// <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>
        /// against a database, returning a 
        /// <see cref="SqlDataReader"/>.
        /// </summary>
        /// <param name="connectionString">
        ///     The database connection.
        /// </param>
        /// <returns>
        ///     A 
        ///     <see cref="SqlDataReader"/>.
        /// </returns>
        public static SqlDataReader ExecuteReader(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKDevice)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup();
            
                
                
                cmd.ConnectionString = connectionString;
                     // Every parameter is assigned here, so every set flag becomes true. Each
                     // SqlXxx.Null argument is then sent as an explicit NULL, and the procedure's
                     // own defaults never apply through these static helpers.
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
                     cmd.PIn_FKDevice = fKDevice;
            // The caller owns the returned reader, and closing it closes the connection. The
            // ReturnValue of the temporary instance cannot be reached after this call.
            return cmd.ExecuteReader();
        }
        
        /// <summary>
        /// Executes 
        /// <see cref="jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup"/>
        /// against a database, returning a 
        /// <see cref="DataSet"/>.
        /// </summary>
        /// <param name="connectionString">
        ///     The database connection.
        /// </param>
        /// <returns>
        ///     A 
        ///     <see cref="DataSet"/>.
        /// </returns>
        public static DataSet ExecuteDataSet(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKDevice)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup();
            
                
                
                cmd.ConnectionString = connectionString;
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
                     cmd.PIn_FKDevice = fKDevice;
            // The temporary instance is dropped after the call, so its ReturnValue and
            // RecordsAffected are lost. Use an instance directly when those are needed.
            return cmd.ExecuteDataSet();
        }
                
        /// <summary>
        /// Gets an instance of
        ///     <see cref="Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection"/>.
        /// </summary>
        /// <param name="connectionString">
        /// The database connection.
        /// </param>
        /// <returns>
        ///     A <see cref="Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection"/> object.
        /// </returns>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection Execute(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKDevice)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroup();
            
                cmd.ConnectionString = connectionString;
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
                     cmd.PIn_FKDevice = fKDevice;
            // Every row is read and the connection closed before this returns. Only the collection
            // survives, without the return value or the affected count.
            return cmd.Execute();
        }
        
        
    }
}
