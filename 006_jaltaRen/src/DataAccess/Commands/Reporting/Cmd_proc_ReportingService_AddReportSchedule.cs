/*
 * Calls the stored procedure [dbo].[proc_ReportingService_AddReportSchedule] with fourteen inputs,
 * from @Pkey through @ScheduleType. The inputs are held as SqlTypes fields, each paired with a Set
 * flag that its property setter raises. The instance Execute turns the fields into SqlParameters,
 * opens a connection only for the call, and stores the RETURN code and the row count. The static
 * Execute builds a throwaway instance, assigns all fourteen inputs and runs it. Two of the inputs,
 * @Name and @ExcelDistEmailSpecifiedAddress, are VarChar parameters with a fixed Size of 255.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Reporting 
{ 
    /// <summary>
    /// An instance holds one set of inputs and can be run repeatedly. An input assigned a Null
    /// counts as set and is sent as SQL NULL, while an input never assigned is sent without a value
    /// so the procedure's default applies.
    /// </summary>
    public class Cmd_proc_ReportingService_AddReportSchedule
    {
        #region Constructor
    
        /// <summary>
        /// Looks up the connection string through ConnectionUtilty.GetConnectionString(). Callers
        /// can still change ConnectionString before Execute to target another database.
        /// </summary>
        public Cmd_proc_ReportingService_AddReportSchedule()
            : this(ConnectionUtilty.GetConnectionString())
        {}
        
        /// <summary>
        /// No connection is made here. The string is only parsed when Execute constructs its
        /// SqlConnection.
        /// </summary>
        public Cmd_proc_ReportingService_AddReportSchedule(string connectionString)
        {
            ConnectionString = connectionString;
        }
        
        #endregion
    
        #region Parameter Properties
    
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until a call completes without throwing.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Not reset at the start of Execute, so after a failed call it still holds the previous
        /// run's code, or 0 if there was none.
        /// </summary>
        protected int _returnValue;
        
        /// <summary>
        /// All fourteen fields are inputs only. Apart from the RETURN code and the row count,
        /// nothing the procedure produces is read back by this class.
        /// </summary>
        protected SqlGuid _pkey = SqlGuid.Null;
        protected SqlString _name = SqlString.Null;
        protected SqlDateTime _runNextDate = SqlDateTime.Null;
        protected SqlDateTime _fromDate = SqlDateTime.Null;
        protected SqlGuid _fKUser = SqlGuid.Null;
        protected SqlInt32 _fKRunTime = SqlInt32.Null;
        protected SqlInt32 _fKTimeSpan = SqlInt32.Null;
        protected SqlInt32 _fKStartInterval = SqlInt32.Null;
        protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
        protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
        protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
        protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
        protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
        protected SqlInt32 _scheduleType = SqlInt32.Null;
        
            /// <summary>
            /// A flag is true from the first assignment of its property. From then on Execute sends
            /// that input on every run, whether its value is Null or not.
            /// </summary>
            protected bool _pkeySet;
            protected bool _nameSet;
            protected bool _runNextDateSet;
            protected bool _fromDateSet;
            protected bool _fKUserSet;
            protected bool _fKRunTimeSet;
            protected bool _fKTimeSpanSet;
            protected bool _fKStartIntervalSet;
            protected bool _excelDistIncludeChartSet;
            protected bool _excelDistFKMailGroupSet;
            protected bool _excelDistPrintOutSet;
            protected bool _excelDistFKMailContactSet;
            protected bool _excelDistEmailSpecifiedAddressSet;
            protected bool _scheduleTypeSet;

        #endregion

        #region Connection Properties
    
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
        /// Holds the RETURN code of the last run that produced one.
        /// </summary>
        public int ReturnValue
        {
            get
            {
               return _returnValue;
            }
        }
        
        /// <summary>
        /// Holds the ExecuteNonQuery count of the last completed run. It is -1 before any run, and
        /// also when the procedure suppresses row counts.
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
        /// Intent: Pkey
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_Pkey
        /// </remarks>
        public SqlGuid PIn_Pkey
        {
            get
            {
                return _pkey;
            }
        
            set
            {
                _pkey = value;
                // Setting PIn_Pkey to SqlGuid.Null still marks it set, so Execute sends @Pkey as
                // NULL instead of leaving it unsent.
                _pkeySet = true;
            }
        }
        /// <summary>
        /// Intent: Name
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_Name
        /// </remarks>
        public SqlString PIn_Name
        {
            get
            {
                return _name;
            }
        
            set
            {
                // No length check here; Execute caps the parameter at 255 characters when it is
                // sent.
                _name = value;
                _nameSet = true;
            }
        }
        /// <summary>
        /// Intent: RunNextDate
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_RunNextDate
        /// </remarks>
        public SqlDateTime PIn_RunNextDate
        {
            get
            {
                return _runNextDate;
            }
        
            set
            {
                // Stored as given. Any relation to PIn_FromDate, such as one preceding the other,
                // is not checked in this class.
                _runNextDate = value;
                _runNextDateSet = true;
            }
        }
        /// <summary>
        /// Intent: FromDate
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FromDate
        /// </remarks>
        public SqlDateTime PIn_FromDate
        {
            get
            {
                return _fromDate;
            }
        
            set
            {
                _fromDate = value;
                _fromDateSet = true;
            }
        }
        /// <summary>
        /// Intent: FKUser
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKUser
        /// </remarks>
        public SqlGuid PIn_FKUser
        {
            get
            {
                return _fKUser;
            }
        
            set
            {
                _fKUser = value;
                _fKUserSet = true;
            }
        }
        /// <summary>
        /// Intent: FKRunTime
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKRunTime
        /// </remarks>
        public SqlInt32 PIn_FKRunTime
        {
            get
            {
                return _fKRunTime;
            }
        
            set
            {
                _fKRunTime = value;
                _fKRunTimeSet = true;
            }
        }
        /// <summary>
        /// Intent: FKTimeSpan
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKTimeSpan
        /// </remarks>
        public SqlInt32 PIn_FKTimeSpan
        {
            get
            {
                return _fKTimeSpan;
            }
        
            set
            {
                _fKTimeSpan = value;
                _fKTimeSpanSet = true;
            }
        }
        /// <summary>
        /// Intent: FKStartInterval
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_FKStartInterval
        /// </remarks>
        public SqlInt32 PIn_FKStartInterval
        {
            get
            {
                return _fKStartInterval;
            }
        
            set
            {
                _fKStartInterval = value;
                _fKStartIntervalSet = true;
            }
        }
        /// <summary>
        /// Intent: ExcelDistIncludeChart
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_ExcelDistIncludeChart
        /// </remarks>
        public SqlBoolean PIn_ExcelDistIncludeChart
        {
            get
            {
                return _excelDistIncludeChart;
            }
        
            set
            {
                // The Excel distribution inputs are independent. Example: assigning both
                // PIn_ExcelDistFKMailGroup and PIn_ExcelDistFKMailContact sends both keys, and the
                // procedure decides how they combine.
                _excelDistIncludeChart = value;
                _excelDistIncludeChartSet = true;
            }
        }
        /// <summary>
        /// Intent: ExcelDistFKMailGroup
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_ExcelDistFKMailGroup
        /// </remarks>
        public SqlGuid PIn_ExcelDistFKMailGroup
        {
            get
            {
                return _excelDistFKMailGroup;
            }
        
            set
            {
                _excelDistFKMailGroup = value;
                _excelDistFKMailGroupSet = true;
            }
        }
        /// <summary>
        /// Intent: ExcelDistPrintOut
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_ExcelDistPrintOut
        /// </remarks>
        public SqlBoolean PIn_ExcelDistPrintOut
        {
            get
            {
                return _excelDistPrintOut;
            }
        
            set
            {
                _excelDistPrintOut = value;
                _excelDistPrintOutSet = true;
            }
        }
        /// <summary>
        /// Intent: ExcelDistFKMailContact
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_ExcelDistFKMailContact
        /// </remarks>
        public SqlGuid PIn_ExcelDistFKMailContact
        {
            get
            {
                return _excelDistFKMailContact;
            }
        
            set
            {
                _excelDistFKMailContact = value;
                _excelDistFKMailContactSet = true;
            }
        }
        /// <summary>
        /// Intent: ExcelDistEmailSpecifiedAddress
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_ExcelDistEmailSpecifiedAddress
        /// </remarks>
        public SqlString PIn_ExcelDistEmailSpecifiedAddress
        {
            get
            {
                return _excelDistEmailSpecifiedAddress;
            }
        
            set
            {
                // Stored as given, with no format check on the address before Execute sends it.
                _excelDistEmailSpecifiedAddress = value;
                _excelDistEmailSpecifiedAddressSet = true;
            }
        }
        /// <summary>
        /// Intent: ScheduleType
        /// </summary>
        /// <remarks>
        /// Old Style Intent: PIn_ScheduleType
        /// </remarks>
        public SqlInt32 PIn_ScheduleType
        {
            get
            {
                return _scheduleType;
            }
        
            set
            {
                _scheduleType = value;
                _scheduleTypeSet = true;
            }
        }
        #endregion
    
        #region Execute Methods
    
        /// <summary>
        /// Execute [dbo].[proc_ReportingService_AddReportSchedule]
        /// </summary>
        public virtual void Execute()
        {
            // Created before the try so the finally block can release them however the call ends.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                // With CommandType.StoredProcedure, SqlClient binds the parameters below by name,
                // so the order they are added in does not have to match the procedure's
                // declaration.
                cmd.CommandText = @"[dbo].[proc_ReportingService_AddReportSchedule]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // The RETURN code arrives through this parameter only after the call finishes, so
                // it is read after ExecuteNonQuery.
                parRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                    SqlParameter parPIn_Pkey = cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier);
                    parPIn_Pkey.Direction = ParameterDirection.Input;
                    // There are three cases. If the flag is true, the field is sent as it is and a
                    // Null becomes SQL NULL. If the flag is false but the field is non-null, which
                    // only a subclass writing the protected field can cause, the field is also
                    // sent. If the flag is false and the field is Null, Value stays null and the
                    // procedure default is used.
                    if (_pkeySet || !PIn_Pkey.IsNull)
                    {
                        parPIn_Pkey.Value = PIn_Pkey;
                    }
                    // VarChar is sent as non-Unicode text, so characters that the database's code
                    // page cannot represent are not preserved.
                    SqlParameter parPIn_Name = cmd.Parameters.Add("@Name", SqlDbType.VarChar);
                    parPIn_Name.Direction = ParameterDirection.Input;
                    // Size caps what is sent. Example: a 300-character name reaches the procedure
                    // as its first 255 characters, truncated by SqlClient rather than rejected.
                    parPIn_Name.Size = 255;
                    if (_nameSet || !PIn_Name.IsNull)
                    {
                        parPIn_Name.Value = PIn_Name;
                    }
                    SqlParameter parPIn_RunNextDate = cmd.Parameters.Add("@RunNextDate", SqlDbType.DateTime);
                    parPIn_RunNextDate.Direction = ParameterDirection.Input;
                    if (_runNextDateSet || !PIn_RunNextDate.IsNull)
                    {
                        parPIn_RunNextDate.Value = PIn_RunNextDate;
                    }
                    SqlParameter parPIn_FromDate = cmd.Parameters.Add("@FromDate", SqlDbType.DateTime);
                    parPIn_FromDate.Direction = ParameterDirection.Input;
                    if (_fromDateSet || !PIn_FromDate.IsNull)
                    {
                        parPIn_FromDate.Value = PIn_FromDate;
                    }
                    SqlParameter parPIn_FKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                    parPIn_FKUser.Direction = ParameterDirection.Input;
                    if (_fKUserSet || !PIn_FKUser.IsNull)
                    {
                        parPIn_FKUser.Value = PIn_FKUser;
                    }
                    SqlParameter parPIn_FKRunTime = cmd.Parameters.Add("@FKRunTime", SqlDbType.Int);
                    parPIn_FKRunTime.Direction = ParameterDirection.Input;
                    if (_fKRunTimeSet || !PIn_FKRunTime.IsNull)
                    {
                        parPIn_FKRunTime.Value = PIn_FKRunTime;
                    }
                    SqlParameter parPIn_FKTimeSpan = cmd.Parameters.Add("@FKTimeSpan", SqlDbType.Int);
                    parPIn_FKTimeSpan.Direction = ParameterDirection.Input;
                    if (_fKTimeSpanSet || !PIn_FKTimeSpan.IsNull)
                    {
                        parPIn_FKTimeSpan.Value = PIn_FKTimeSpan;
                    }
                    SqlParameter parPIn_FKStartInterval = cmd.Parameters.Add("@FKStartInterval", SqlDbType.Int);
                    parPIn_FKStartInterval.Direction = ParameterDirection.Input;
                    if (_fKStartIntervalSet || !PIn_FKStartInterval.IsNull)
                    {
                        parPIn_FKStartInterval.Value = PIn_FKStartInterval;
                    }
                    SqlParameter parPIn_ExcelDistIncludeChart = cmd.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Bit);
                    parPIn_ExcelDistIncludeChart.Direction = ParameterDirection.Input;
                    if (_excelDistIncludeChartSet || !PIn_ExcelDistIncludeChart.IsNull)
                    {
                        parPIn_ExcelDistIncludeChart.Value = PIn_ExcelDistIncludeChart;
                    }
                    SqlParameter parPIn_ExcelDistFKMailGroup = cmd.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier);
                    parPIn_ExcelDistFKMailGroup.Direction = ParameterDirection.Input;
                    if (_excelDistFKMailGroupSet || !PIn_ExcelDistFKMailGroup.IsNull)
                    {
                        parPIn_ExcelDistFKMailGroup.Value = PIn_ExcelDistFKMailGroup;
                    }
                    SqlParameter parPIn_ExcelDistPrintOut = cmd.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit);
                    parPIn_ExcelDistPrintOut.Direction = ParameterDirection.Input;
                    if (_excelDistPrintOutSet || !PIn_ExcelDistPrintOut.IsNull)
                    {
                        parPIn_ExcelDistPrintOut.Value = PIn_ExcelDistPrintOut;
                    }
                    SqlParameter parPIn_ExcelDistFKMailContact = cmd.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier);
                    parPIn_ExcelDistFKMailContact.Direction = ParameterDirection.Input;
                    if (_excelDistFKMailContactSet || !PIn_ExcelDistFKMailContact.IsNull)
                    {
                        parPIn_ExcelDistFKMailContact.Value = PIn_ExcelDistFKMailContact;
                    }
                    SqlParameter parPIn_ExcelDistEmailSpecifiedAddress = cmd.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar);
                    parPIn_ExcelDistEmailSpecifiedAddress.Direction = ParameterDirection.Input;
                    // Uses the same 255-character cap as @Name, so a longer address is cut off
                    // instead of raising an error.
                    parPIn_ExcelDistEmailSpecifiedAddress.Size = 255;
                    if (_excelDistEmailSpecifiedAddressSet || !PIn_ExcelDistEmailSpecifiedAddress.IsNull)
                    {
                        parPIn_ExcelDistEmailSpecifiedAddress.Value = PIn_ExcelDistEmailSpecifiedAddress;
                    }
                    SqlParameter parPIn_ScheduleType = cmd.Parameters.Add("@ScheduleType", SqlDbType.Int);
                    parPIn_ScheduleType.Direction = ParameterDirection.Input;
                    // Uses the same send-or-default rule as every other input. An unset
                    // @ScheduleType is left to the procedure's default.
                    if (_scheduleTypeSet || !PIn_ScheduleType.IsNull)
                    {
                        parPIn_ScheduleType.Value = PIn_ScheduleType;
                    }
                
                // Opened only once the parameter list is complete, which keeps the connection open
                // just for the call itself.
                cn.Open();

                // A server error here propagates to the caller and leaves RecordsAffected and
                // ReturnValue unchanged from the previous run.
                this._recordsAffected = cmd.ExecuteNonQuery();
                
                // Guards the unboxing below against a null or DBNull value.
                if (parRETURN_VALUE.Value != null && parRETURN_VALUE.Value != DBNull.Value)
                {
                    this._returnValue = (int)parRETURN_VALUE.Value;
                }
            
            }
            finally
            {
                // Close runs only if Open succeeded; disposal follows in every case.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            
                // Nothing is kept open between calls, so the instance can be reused after changing
                // its properties.
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Execute [dbo].[proc_ReportingService_AddReportSchedule]
        /// </summary>
        /// <param name="pkey">@Pkey</param>
        /// <param name="name">@Name</param>
        /// <param name="runNextDate">@RunNextDate</param>
        /// <param name="fromDate">@FromDate</param>
        /// <param name="fKUser">@FKUser</param>
        /// <param name="fKRunTime">@FKRunTime</param>
        /// <param name="fKTimeSpan">@FKTimeSpan</param>
        /// <param name="fKStartInterval">@FKStartInterval</param>
        /// <param name="excelDistIncludeChart">@ExcelDistIncludeChart</param>
        /// <param name="excelDistFKMailGroup">@ExcelDistFKMailGroup</param>
        /// <param name="excelDistPrintOut">@ExcelDistPrintOut</param>
        /// <param name="excelDistFKMailContact">@ExcelDistFKMailContact</param>
        /// <param name="excelDistEmailSpecifiedAddress">@ExcelDistEmailSpecifiedAddress</param>
        /// <param name="scheduleType">@ScheduleType</param>
        public static void Execute(System.String connectionString, SqlGuid pkey, SqlString name, SqlDateTime runNextDate, SqlDateTime fromDate, SqlGuid fKUser, SqlInt32 fKRunTime, SqlInt32 fKTimeSpan, SqlInt32 fKStartInterval, SqlBoolean excelDistIncludeChart, SqlGuid excelDistFKMailGroup, SqlBoolean excelDistPrintOut, SqlGuid excelDistFKMailContact, SqlString excelDistEmailSpecifiedAddress, SqlInt32 scheduleType)
        {
            // Created with the parameterless constructor, so this runs the base Execute even when
            // subclasses override it.
            Cmd_proc_ReportingService_AddReportSchedule sp = new Cmd_proc_ReportingService_AddReportSchedule();
            
            // Overrides the string that the constructor looked up.
            sp.ConnectionString = connectionString;
            
            // Every input is assigned, so all fourteen flags are set and every parameter is sent.
            // Null arguments go out as SQL NULL, which means the procedure defaults never apply on
            // this path.
            sp.PIn_Pkey = pkey;
            sp.PIn_Name = name;
            sp.PIn_RunNextDate = runNextDate;
            sp.PIn_FromDate = fromDate;
            sp.PIn_FKUser = fKUser;
            sp.PIn_FKRunTime = fKRunTime;
            sp.PIn_FKTimeSpan = fKTimeSpan;
            sp.PIn_FKStartInterval = fKStartInterval;
            sp.PIn_ExcelDistIncludeChart = excelDistIncludeChart;
            sp.PIn_ExcelDistFKMailGroup = excelDistFKMailGroup;
            sp.PIn_ExcelDistPrintOut = excelDistPrintOut;
            sp.PIn_ExcelDistFKMailContact = excelDistFKMailContact;
            sp.PIn_ExcelDistEmailSpecifiedAddress = excelDistEmailSpecifiedAddress;
            sp.PIn_ScheduleType = scheduleType;
            
            // The instance is discarded afterwards, so this path does not return the RETURN code
            // or the row count. Use an instance to read them.
            sp.Execute();
            
        }
        #endregion
    }
}
