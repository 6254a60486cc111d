/*
 * Runs the stored procedure [dbo].[proc_ReportingService_AddCustomTelreVo] over a SqlConnection
 * that each Execute call opens and disposes itself. It passes seventeen inputs: two DateTime
 * dates, seven Bit day switches, five UniqueIdentifier queue-group keys, two Int time-interval
 * keys and one UniqueIdentifier base-report key. Callers either fill the PIn_ properties and call
 * the instance Execute, or call the static Execute, which builds an instance, fills every input
 * and runs it in one step. Each setter raises a flag that Execute reads while building the
 * parameter list, so a property assigned after Execute only affects the next run. After a run,
 * ReturnValue and RecordsAffected expose the procedure's RETURN code and the count reported by
 * ExecuteNonQuery.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Reporting 
{ 
    /// <summary>
    /// Wraps one call to the stored procedure [dbo].[proc_ReportingService_AddCustomTelreVo].
    /// Set the input properties, then call Execute. Each input has a matching Set flag. The flag
    /// decides whether a SQL NULL is sent explicitly or the parameter is left for the procedure's
    /// own default. An instance keeps its values and flags after Execute, so running it again
    /// resends the same inputs.
    /// </summary>
    public class Cmd_proc_ReportingService_AddCustomTelreVo
    {
        #region Constructor
    
        /// <summary>
        /// Gets the connection string from ConnectionUtilty.GetConnectionString(). The static
        /// Execute also goes through this constructor and then replaces the string, so that lookup
        /// runs even when a caller supplies its own string.
        /// </summary>
        public Cmd_proc_ReportingService_AddCustomTelreVo()
            : this(ConnectionUtilty.GetConnectionString())
        {}
        
        /// <summary>
        /// Stores the string as given and makes no connection. A malformed string only shows up
        /// when Execute constructs or opens its SqlConnection.
        /// </summary>
        public Cmd_proc_ReportingService_AddCustomTelreVo(string connectionString)
        {
            ConnectionString = connectionString;
        }
        
        #endregion
    
        #region Parameter Properties
    
        /// <summary>
        /// Execute reads this each time it creates a SqlConnection, so changing ConnectionString
        /// between runs points the next run at another database.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until the first Execute completes. After that it holds whatever ExecuteNonQuery
        /// returned for the last run that did not throw.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Starts at 0 and changes only when a run yields a non-null RETURN value, so 0 can mean
        /// either "never run" or a procedure that returned 0.
        /// </summary>
        protected int _returnValue;
        
        /// <summary>
        /// Every input field starts as its SqlTypes Null. Execute treats that as nothing to send
        /// while the matching Set flag is still false.
        /// </summary>
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        /// <summary>
        /// The seven day fields are independent. Sending Monday as false while leaving Tuesday
        /// unset is a valid combination, and any rule across days is up to the procedure.
        /// </summary>
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected SqlGuid _fKQueueGroup1 = SqlGuid.Null;
        protected SqlGuid _fKQueueGroup2 = SqlGuid.Null;
        protected SqlGuid _fKQueueGroup3 = SqlGuid.Null;
        protected SqlGuid _fKQueueGroup4 = SqlGuid.Null;
        protected SqlGuid _fKQueueGroup5 = SqlGuid.Null;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        
            /// <summary>
            /// One flag per input field, and in this class only the property setters raise them.
            /// Assigning a Null through a property is therefore how a caller asks for an explicit
            /// SQL NULL instead of the procedure default.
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
            protected bool _fKQueueGroup1Set;
            protected bool _fKQueueGroup2Set;
            protected bool _fKQueueGroup3Set;
            protected bool _fKQueueGroup4Set;
            protected bool _fKQueueGroup5Set;
            protected bool _fKLowTimeIntervalSet;
            protected bool _fKHighTimeIntervalSet;
            protected bool _fKBaseReportSet;

        #endregion

        #region Connection Properties
    
        /// <summary>
        /// The value is not validated or trimmed. The next Execute uses it as it stands.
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

        public int ReturnValue
        {
            get
            {
               return _returnValue;
            }
        }
        
        /// <summary>
        /// Mirrors the count from ExecuteNonQuery. If the procedure runs with SET NOCOUNT ON, the
        /// reported count is -1 even after a successful run, so -1 alone does not show that Execute
        /// was never called.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
               return _recordsAffected;
            }
        }
        
        #endregion
    
        #region Input Properties
        /// <summary>
        /// Intent: StartDate
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_StartDate
        /// </remarks>
        public SqlDateTime PIn_StartDate
        {
            get
            {
                return _startDate;
            }
        
            // SqlDateTime itself rejects dates outside the SQL Server datetime range, so any value
            // reaching this setter already fits the DateTime parameter that Execute declares.
            set
            {
                _startDate = value;
                // The flag is raised even when value is SqlDateTime.Null. That is what makes
                // Execute send @StartDate as NULL rather than leave it without a value.
                _startDateSet = true;
            }
        }
        /// <summary>
        /// Intent: EndDate
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_EndDate
        /// </remarks>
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
        /// <summary>
        /// Intent: IncludeDataForMon
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForMon
        /// </remarks>
        public SqlBoolean PIn_IncludeDataForMon
        {
            get
            {
                return _includeDataForMon;
            }
        
            set
            {
                _includeDataForMon = value;
                // Setting SqlBoolean.False sends 0 for @IncludeDataForMon. Never setting it sends
                // nothing and leaves the choice to the procedure.
                _includeDataForMonSet = true;
            }
        }
        /// <summary>
        /// Intent: IncludeDataForTue
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForTue
        /// </remarks>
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
        /// <summary>
        /// Intent: IncludeDataForWed
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForWed
        /// </remarks>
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
        /// <summary>
        /// Intent: IncludeDataForThu
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForThu
        /// </remarks>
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
        /// <summary>
        /// Intent: IncludeDataForFri
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForFri
        /// </remarks>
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
        /// <summary>
        /// Intent: IncludeDataForSat
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForSat
        /// </remarks>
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
        /// <summary>
        /// Intent: IncludeDataForSun
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_IncludeDataForSun
        /// </remarks>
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
        /// Intent: FKQueueGroup1
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKQueueGroup1
        /// </remarks>
        public SqlGuid PIn_FKQueueGroup1
        {
            get
            {
                return _fKQueueGroup1;
            }
        
            set
            {
                _fKQueueGroup1 = value;
                // Marks slot 1 as set independently of the other four slots; no ordering or
                // uniqueness among the five keys is checked here.
                _fKQueueGroup1Set = true;
            }
        }
        /// <summary>
        /// Intent: FKQueueGroup2
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKQueueGroup2
        /// </remarks>
        public SqlGuid PIn_FKQueueGroup2
        {
            get
            {
                return _fKQueueGroup2;
            }
        
            set
            {
                _fKQueueGroup2 = value;
                _fKQueueGroup2Set = true;
            }
        }
        /// <summary>
        /// Intent: FKQueueGroup3
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKQueueGroup3
        /// </remarks>
        public SqlGuid PIn_FKQueueGroup3
        {
            get
            {
                return _fKQueueGroup3;
            }
        
            set
            {
                _fKQueueGroup3 = value;
                _fKQueueGroup3Set = true;
            }
        }
        /// <summary>
        /// Intent: FKQueueGroup4
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKQueueGroup4
        /// </remarks>
        public SqlGuid PIn_FKQueueGroup4
        {
            get
            {
                return _fKQueueGroup4;
            }
        
            set
            {
                _fKQueueGroup4 = value;
                _fKQueueGroup4Set = true;
            }
        }
        /// <summary>
        /// Intent: FKQueueGroup5
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKQueueGroup5
        /// </remarks>
        public SqlGuid PIn_FKQueueGroup5
        {
            get
            {
                return _fKQueueGroup5;
            }
        
            set
            {
                _fKQueueGroup5 = value;
                _fKQueueGroup5Set = true;
            }
        }
        /// <summary>
        /// Intent: FKLowTimeInterval
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKLowTimeInterval
        /// </remarks>
        public SqlInt32 PIn_FKLowTimeInterval
        {
            get
            {
                return _fKLowTimeInterval;
            }
        
            set
            {
                _fKLowTimeInterval = value;
                // Low and high intervals are sent as separate Int parameters. Nothing in this
                // class compares them, so any rule that low must not exceed high belongs to the
                // procedure.
                _fKLowTimeIntervalSet = true;
            }
        }
        /// <summary>
        /// Intent: FKHighTimeInterval
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKHighTimeInterval
        /// </remarks>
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
        /// <summary>
        /// Intent: FKBaseReport
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKBaseReport
        /// </remarks>
        public SqlGuid PIn_FKBaseReport
        {
            get
            {
                return _fKBaseReport;
            }
        
            set
            {
                _fKBaseReport = value;
                _fKBaseReportSet = true;
            }
        }
        #endregion
    
        #region Execute Methods
    
        /// <summary>
        /// Execute [dbo].[proc_ReportingService_AddCustomTelreVo]
        /// </summary>
        public virtual void Execute()
        {
            // Both objects are created ahead of the try so the finally block can reach them
            // whatever happens inside it.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                // Bracketed, schema-qualified name. With CommandType.StoredProcedure, SqlClient
                // issues an RPC call and matches parameters by name, not by the order in which
                // they are added.
                cmd.CommandText = @"[dbo].[proc_ReportingService_AddCustomTelreVo]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Its position in the collection does not matter. Its name is never sent;
                // SqlClient fills its Value with the procedure's RETURN code once the call
                // finishes.
                SqlParameter parRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                    // Each input carries an explicit SqlDbType, so the type sent matches the
                    // procedure's declaration instead of being inferred from the SqlTypes value.
                    SqlParameter parPIn_StartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    parPIn_StartDate.Direction = ParameterDirection.Input;
                    // Sends the value when the property was assigned, or when the field holds a
                    // non-null value without its flag, which only a derived class writing the
                    // protected field can produce. Example: on a fresh instance where only
                    // PIn_StartDate was set, parPIn_EndDate.Value stays null and SqlClient sends
                    // @EndDate as DEFAULT; if the procedure has no default for it, the call fails
                    // with a missing-parameter error.
                    if (_startDateSet || !PIn_StartDate.IsNull)
                    {
                        // A SqlTypes Null assigned here reaches the server as SQL NULL, which
                        // differs from the unassigned null Value described above.
                        parPIn_StartDate.Value = PIn_StartDate;
                    }
                    SqlParameter parPIn_EndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    parPIn_EndDate.Direction = ParameterDirection.Input;
                    if (_endDateSet || !PIn_EndDate.IsNull)
                    {
                        parPIn_EndDate.Value = PIn_EndDate;
                    }
                    SqlParameter parPIn_IncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                    parPIn_IncludeDataForMon.Direction = ParameterDirection.Input;
                    if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
                    {
                        parPIn_IncludeDataForMon.Value = PIn_IncludeDataForMon;
                    }
                    SqlParameter parPIn_IncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                    parPIn_IncludeDataForTue.Direction = ParameterDirection.Input;
                    if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
                    {
                        parPIn_IncludeDataForTue.Value = PIn_IncludeDataForTue;
                    }
                    SqlParameter parPIn_IncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                    parPIn_IncludeDataForWed.Direction = ParameterDirection.Input;
                    if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
                    {
                        parPIn_IncludeDataForWed.Value = PIn_IncludeDataForWed;
                    }
                    SqlParameter parPIn_IncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                    parPIn_IncludeDataForThu.Direction = ParameterDirection.Input;
                    if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
                    {
                        parPIn_IncludeDataForThu.Value = PIn_IncludeDataForThu;
                    }
                    SqlParameter parPIn_IncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                    parPIn_IncludeDataForFri.Direction = ParameterDirection.Input;
                    if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
                    {
                        parPIn_IncludeDataForFri.Value = PIn_IncludeDataForFri;
                    }
                    SqlParameter parPIn_IncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                    parPIn_IncludeDataForSat.Direction = ParameterDirection.Input;
                    if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
                    {
                        parPIn_IncludeDataForSat.Value = PIn_IncludeDataForSat;
                    }
                    SqlParameter parPIn_IncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                    parPIn_IncludeDataForSun.Direction = ParameterDirection.Input;
                    if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
                    {
                        parPIn_IncludeDataForSun.Value = PIn_IncludeDataForSun;
                    }
                    SqlParameter parPIn_FKQueueGroup1 = cmd.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
                    parPIn_FKQueueGroup1.Direction = ParameterDirection.Input;
                    if (_fKQueueGroup1Set || !PIn_FKQueueGroup1.IsNull)
                    {
                        parPIn_FKQueueGroup1.Value = PIn_FKQueueGroup1;
                    }
                    SqlParameter parPIn_FKQueueGroup2 = cmd.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
                    parPIn_FKQueueGroup2.Direction = ParameterDirection.Input;
                    if (_fKQueueGroup2Set || !PIn_FKQueueGroup2.IsNull)
                    {
                        parPIn_FKQueueGroup2.Value = PIn_FKQueueGroup2;
                    }
                    SqlParameter parPIn_FKQueueGroup3 = cmd.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
                    parPIn_FKQueueGroup3.Direction = ParameterDirection.Input;
                    if (_fKQueueGroup3Set || !PIn_FKQueueGroup3.IsNull)
                    {
                        parPIn_FKQueueGroup3.Value = PIn_FKQueueGroup3;
                    }
                    SqlParameter parPIn_FKQueueGroup4 = cmd.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
                    parPIn_FKQueueGroup4.Direction = ParameterDirection.Input;
                    if (_fKQueueGroup4Set || !PIn_FKQueueGroup4.IsNull)
                    {
                        parPIn_FKQueueGroup4.Value = PIn_FKQueueGroup4;
                    }
                    SqlParameter parPIn_FKQueueGroup5 = cmd.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
                    parPIn_FKQueueGroup5.Direction = ParameterDirection.Input;
                    if (_fKQueueGroup5Set || !PIn_FKQueueGroup5.IsNull)
                    {
                        parPIn_FKQueueGroup5.Value = PIn_FKQueueGroup5;
                    }
                    SqlParameter parPIn_FKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                    parPIn_FKLowTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
                    {
                        parPIn_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                    }
                    SqlParameter parPIn_FKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                    parPIn_FKHighTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
                    {
                        parPIn_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                    }
                    // The last input. The same three-way rule applies here: flag set means send,
                    // non-null field means send, otherwise leave it to the procedure default.
                    SqlParameter parPIn_FKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                    parPIn_FKBaseReport.Direction = ParameterDirection.Input;
                    if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
                    {
                        parPIn_FKBaseReport.Value = PIn_FKBaseReport;
                    }
                
                // Opened only after all parameters are built, so the connection is held just for
                // the ExecuteNonQuery call. If Open throws, the finally block still runs.
                cn.Open();

                // A server error thrown here skips the rest of the try and propagates to the
                // caller, leaving RecordsAffected and ReturnValue at their previous values.
                this._recordsAffected = cmd.ExecuteNonQuery();
                
                // The return parameter is read only after ExecuteNonQuery has finished. The check
                // keeps the int unboxing below from being applied to null or DBNull.
                if (parRETURN_VALUE.Value != null && parRETURN_VALUE.Value != DBNull.Value)
                {
                    // Unboxes straight to int, which matches the SqlDbType.Int declared for
                    // @RETURN_VALUE.
                    this._returnValue = (int)parRETURN_VALUE.Value;
                }
            
            }
            finally
            {
                // Open may have thrown, so the state is checked before Close. Dispose below runs
                // either way.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            
                // Both objects are disposed after every call, so an instance holds no connection
                // between Execute calls and can be run again with new property values.
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Execute [dbo].[proc_ReportingService_AddCustomTelreVo]
        /// </summary>
        /// <param name="startDate">@StartDate</param>
        /// <param name="endDate">@EndDate</param>
        /// <param name="includeDataForMon">@IncludeDataForMon</param>
        /// <param name="includeDataForTue">@IncludeDataForTue</param>
        /// <param name="includeDataForWed">@IncludeDataForWed</param>
        /// <param name="includeDataForThu">@IncludeDataForThu</param>
        /// <param name="includeDataForFri">@IncludeDataForFri</param>
        /// <param name="includeDataForSat">@IncludeDataForSat</param>
        /// <param name="includeDataForSun">@IncludeDataForSun</param>
        /// <param name="fKQueueGroup1">@FKQueueGroup1</param>
        /// <param name="fKQueueGroup2">@FKQueueGroup2</param>
        /// <param name="fKQueueGroup3">@FKQueueGroup3</param>
        /// <param name="fKQueueGroup4">@FKQueueGroup4</param>
        /// <param name="fKQueueGroup5">@FKQueueGroup5</param>
        /// <param name="fKLowTimeInterval">@FKLowTimeInterval</param>
        /// <param name="fKHighTimeInterval">@FKHighTimeInterval</param>
        /// <param name="fKBaseReport">@FKBaseReport</param>
        public static void Execute(System.String connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlGuid fKBaseReport)
        {
            // Created with the parameterless constructor, so the instance is exactly this type and
            // the call at the end runs this class's Execute, not an override.
            Cmd_proc_ReportingService_AddCustomTelreVo sp = new Cmd_proc_ReportingService_AddCustomTelreVo();
            
            // Replaces the string the constructor looked up, so only the caller's connectionString
            // is used for this run.
            sp.ConnectionString = connectionString;
            
            // Every input is assigned, so every Set flag becomes true and all seventeen parameters
            // are sent. A Null argument goes out as SQL NULL, which means the procedure's own
            // defaults never apply on this path.
            sp.PIn_StartDate = startDate;
            sp.PIn_EndDate = endDate;
            sp.PIn_IncludeDataForMon = includeDataForMon;
            sp.PIn_IncludeDataForTue = includeDataForTue;
            sp.PIn_IncludeDataForWed = includeDataForWed;
            sp.PIn_IncludeDataForThu = includeDataForThu;
            sp.PIn_IncludeDataForFri = includeDataForFri;
            sp.PIn_IncludeDataForSat = includeDataForSat;
            sp.PIn_IncludeDataForSun = includeDataForSun;
            sp.PIn_FKQueueGroup1 = fKQueueGroup1;
            sp.PIn_FKQueueGroup2 = fKQueueGroup2;
            sp.PIn_FKQueueGroup3 = fKQueueGroup3;
            sp.PIn_FKQueueGroup4 = fKQueueGroup4;
            sp.PIn_FKQueueGroup5 = fKQueueGroup5;
            sp.PIn_FKLowTimeInterval = fKLowTimeInterval;
            sp.PIn_FKHighTimeInterval = fKHighTimeInterval;
            sp.PIn_FKBaseReport = fKBaseReport;
            
            // The instance is dropped after this call, so this path does not return ReturnValue or
            // RecordsAffected. Use an instance when those results are needed.
            sp.Execute();
            
        }
        #endregion
    }
}
