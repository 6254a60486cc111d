// ReSharper disable InconsistentNaming

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    #region [ cmd_ReportingService_UpdateBaseReportDataSetFileName ] 
    /// <summary>
    /// Wraps one call to [dbo].[proc_ReportingService_UpdateBaseReportDataSetFileName]. A caller
    /// sets the two PIn_ properties, calls Execute, then reads ReturnValue and RecordsAffected from
    /// the same instance. Each Execute opens and closes its own connection, so the instance holds
    /// only parameter values and the last results, and it can be executed again with changed
    /// inputs.
    /// </summary>
    public class Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName
    {
        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Filled by the constructors. The setter stores whatever it is given, null included, with
        /// no check until Execute passes it to the SqlConnection constructor.
        /// </summary>
        protected string                    _connectionString       = string.Empty;
        /// <summary>
        /// Stays 0 until an Execute gets a non-null return value. A later Execute whose return
        /// value is null or DBNull leaves the previous number in place.
        /// </summary>
        protected int                       _returnValue;
        /// <summary>
        /// -1 until ExecuteNonQuery completes. ExecuteNonQuery itself returns -1 when the procedure
        /// reports no row counts (for example under SET NOCOUNT ON), so -1 after a run does not by
        /// itself mean the call failed.
        /// </summary>
        protected int                       _recordsAffected        = -1;

        protected SqlString _dataSetFileName = SqlString.Null;
        /// <summary>
        /// Same starting pair as the file name: null value, flag false, so an untouched key is not
        /// sent at all.
        /// </summary>
        protected SqlGuid _pkey = SqlGuid.Null;

        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName(string connectionString) {
            // Assigns through the property, exactly as setting ConnectionString later would. The
            // parameterless constructor also lands here, so ConnectionUtilty.GetConnectionString()
            // runs even when the caller overwrites the string afterwards.
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Read/Write. Gets or sets the ConnectionString property.
        /// </summary>
        public string ConnectionString {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Gets the ReturnValue property.
        /// </summary>
        public int ReturnValue {
            get { return _returnValue; }
        }

        /// <summary>
        /// Gets the RecordsAffected property.
        /// </summary>
        public int RecordsAffected {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Becomes true whenever the setter runs, even with SqlString.Null, so Execute can tell an
        /// explicit NULL from a value never assigned. Nothing resets it, so once set the parameter
        /// is sent on every later Execute of this instance.
        /// </summary>
        protected bool _dataSetFileNameSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlString PIn_DataSetFileName {
            get { return _dataSetFileName; }
            set {
                _dataSetFileName    = value;
                _dataSetFileNameSet = true;
            }
        }

        protected bool _pkeySet = false;      
        public SqlGuid PIn_Pkey {
            get { return _pkey; }
            set {
                _pkey    = value;
                _pkeySet = true;
            }
        }


        /// <summary>
        /// Executes the command.
        /// </summary>
        public virtual void Execute()
        {
            // Command and connection are created per call and disposed in the finally block, so no
            // open connection outlives Execute. Closing returns the physical connection to the
            // ADO.NET pool when pooling is on.
            SqlCommand cmd          = new SqlCommand();
            SqlConnection conn      = new SqlConnection(this.ConnectionString);

            try {

                cmd.Connection       = conn;
                // With CommandType.StoredProcedure, SqlClient binds parameters by name. The order
                // of the Add calls below therefore does not matter, but each name must match one
                // the procedure declares.
                cmd.CommandText      = "[dbo].[proc_ReportingService_UpdateBaseReportDataSetFileName]";
                cmd.CommandType      = CommandType.StoredProcedure;

                // Filled from the procedure's RETURN statement only after ExecuteNonQuery has
                // finished; before that its Value is null.
                SqlParameter _return = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _return.Direction    = ParameterDirection.ReturnValue;

                SqlParameter DataSetFileName   = cmd.Parameters.Add("@DataSetFileName", SqlDbType.NVarChar);
                DataSetFileName.Direction      = ParameterDirection.Input;
                // For variable-length input, Size caps what is transmitted, so a file name longer
                // than 255 characters is cut to its first 255 rather than raising an error here.
                DataSetFileName.Size           = 255;
                // True when the setter was called or the value is non-null. Never set: the flag is
                // false and IsNull is true, so Value stays null and the procedure's own default is
                // used, or SQL Server reports a missing parameter if it has none. Set to
                // SqlString.Null: the flag is true, Value becomes SqlString.Null, and it is sent
                // as SQL NULL. Set to "a": it is sent as N'a'.
                if ((_dataSetFileNameSet == true)
                    || (!PIn_DataSetFileName.IsNull))
                {
                    DataSetFileName.Value = PIn_DataSetFileName;
                }

                // uniqueidentifier is a fixed 16-byte type, so no Size is set.
                SqlParameter Pkey   = cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier);
                Pkey.Direction      = ParameterDirection.Input;

                if ((_pkeySet == true)
                    || (!PIn_Pkey.IsNull))
                {
                    Pkey.Value = PIn_Pkey;
                }
                
                // The connection opens only after every parameter is built. Any SqlException from
                // Open or ExecuteNonQuery propagates to the caller after the finally block runs,
                // leaving _recordsAffected and _returnValue at their earlier values.
                conn.Open();

                _recordsAffected = cmd.ExecuteNonQuery();

                // Guards against a missing return value. The cast matches the parameter, which is
                // declared as SqlDbType.Int.
                if ((_return.Value != null)
                    && (_return.Value != DBNull.Value))
                {
                    _returnValue = (System.Int32)_return.Value;
                }

            }
            finally {
                // If Open threw, the state is not Open and Close is skipped. Dispose still runs
                // for both objects either way.
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(string connectionString,SqlString dataSetFileName,SqlGuid pkey) {
            // The instance is local, so ReturnValue and RecordsAffected are dropped when this
            // returns; callers that need them must use an instance. It is built with the
            // parameterless constructor, and then the given connection string replaces the default
            // one.
            Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName cmd    = new Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName();        
            cmd.ConnectionString     = connectionString;
            // Assigning through the setters marks both parameters as set. A SqlString.Null or
            // SqlGuid.Null argument therefore goes to the procedure as an explicit NULL and is
            // never omitted, unlike the instance path, where an untouched property is left out.
            cmd.PIn_DataSetFileName      = dataSetFileName;
            cmd.PIn_Pkey      = pkey;

            cmd.Execute();
        }
    }
    #endregion 
    #region [ cmd_ReportingService_UpdateBaseReportState ] 
    public class Cmd_proc_ReportingService_UpdateBaseReportState
    {
        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateBaseReportState class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateBaseReportState()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        protected string                    _connectionString       = string.Empty;
        protected int                       _returnValue;
        protected int                       _recordsAffected        = -1;

        protected SqlInt32 _fKState = SqlInt32.Null;
        protected SqlGuid _pkey = SqlGuid.Null;

        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateBaseReportState class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateBaseReportState(string connectionString) {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Read/Write. Gets or sets the ConnectionString property.
        /// </summary>
        public string ConnectionString {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Gets the ReturnValue property.
        /// </summary>
        public int ReturnValue {
            get { return _returnValue; }
        }

        /// <summary>
        /// Gets the RecordsAffected property.
        /// </summary>
        public int RecordsAffected {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Set by every assignment to PIn_FKState and never cleared, so reusing an instance keeps
        /// sending the last state given.
        /// </summary>
        protected bool _fKStateSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlInt32 PIn_FKState {
            get { return _fKState; }
            set {
                _fKState    = value;
                _fKStateSet = true;
            }
        }

        protected bool _pkeySet = false;      
        public SqlGuid PIn_Pkey {
            get { return _pkey; }
            set {
                _pkey    = value;
                _pkeySet = true;
            }
        }


        /// <summary>
        /// Executes the command.
        /// </summary>
        public virtual void Execute()
        {
            // A fresh command and connection per call, released in finally, so repeated Execute
            // calls share nothing but this object's fields.
            SqlCommand cmd          = new SqlCommand();
            SqlConnection conn      = new SqlConnection(this.ConnectionString);

            try {

                cmd.Connection       = conn;
                cmd.CommandText      = "[dbo].[proc_ReportingService_UpdateBaseReportState]";
                cmd.CommandType      = CommandType.StoredProcedure;

                SqlParameter _return = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _return.Direction    = ParameterDirection.ReturnValue;

                SqlParameter FKState   = cmd.Parameters.Add("@FKState", SqlDbType.Int);
                FKState.Direction      = ParameterDirection.Input;
                // Trace: PIn_FKState = 3 sets the flag, and the SqlInt32 3 is sent as int 3.
                // PIn_FKState = SqlInt32.Null is sent as NULL. Never assigned, it is omitted so
                // the procedure's default applies.
                if ((_fKStateSet == true)
                    || (!PIn_FKState.IsNull))
                {
                    FKState.Value = PIn_FKState;
                }

                SqlParameter Pkey                  = cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier);
                Pkey.Direction                     = ParameterDirection.Input;
                // Same rule for the key: an assigned SqlGuid.Null is sent as NULL, while an
                // untouched key is not sent at all.
                if ((_pkeySet == true)
                    || (!PIn_Pkey.IsNull))
                {
                    Pkey.Value = PIn_Pkey;
                }
                
                // Parameters are complete before the connection opens. Exceptions from here on go
                // to the caller after cleanup.
                conn.Open();

                _recordsAffected = cmd.ExecuteNonQuery();

                if ((_return.Value != null)
                    && (_return.Value != DBNull.Value))
                {
                    // Kept only when the procedure produced a return value; otherwise the value
                    // from any earlier run stays.
                    _returnValue = (System.Int32)_return.Value;
                }

            }
            finally {
                // Close only when Open succeeded; both objects are disposed regardless of how the
                // try block ended.
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(string connectionString,SqlInt32 fKState,SqlGuid pkey) {
            // A throwaway instance: the parameterless constructor runs, its connection string is
            // replaced, and results are not returned.
            Cmd_proc_ReportingService_UpdateBaseReportState cmd    = new Cmd_proc_ReportingService_UpdateBaseReportState();        
            cmd.ConnectionString     = connectionString;
            // Both setters run, so null arguments become explicit NULL parameters instead of
            // omitted ones.
            cmd.PIn_FKState      = fKState;
            cmd.PIn_Pkey      = pkey;

            cmd.Execute();
        }
    }
    #endregion 
    #region [ cmd_ReportingService_UpdateDistributedReports ] 
    /// <summary>
    /// One-call wrapper for [dbo].[proc_ReportingService_UpdateDistributedReports], with a
    /// uniqueidentifier report key and two int states. It also offers a ToString that renders the
    /// call as exec text from the current property values.
    /// </summary>
    public class Cmd_proc_ReportingService_UpdateDistributedReports
    {
        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateDistributedReports class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateDistributedReports()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        protected string                    _connectionString       = string.Empty;
        protected int                       _returnValue;
        protected int                       _recordsAffected        = -1;

        /// <summary>
        /// The three inputs each start null with a false flag, so an instance where none is
        /// assigned calls the procedure with no input parameters at all.
        /// </summary>
        protected SqlGuid _fKReport = SqlGuid.Null;
        protected SqlInt32 _fKMailState = SqlInt32.Null;
        protected SqlInt32 _fKPrintState = SqlInt32.Null;

        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateDistributedReports class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateDistributedReports(string connectionString) {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Read/Write. Gets or sets the ConnectionString property.
        /// </summary>
        public string ConnectionString {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Gets the ReturnValue property.
        /// </summary>
        public int ReturnValue {
            get { return _returnValue; }
        }

        /// <summary>
        /// Gets the RecordsAffected property.
        /// </summary>
        public int RecordsAffected {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Tracks whether PIn_FKReport was ever assigned. It stays true for the life of the
        /// instance.
        /// </summary>
        protected bool _fKReportSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlGuid PIn_FKReport {
            get { return _fKReport; }
            set {
                _fKReport    = value;
                _fKReportSet = true;
            }
        }

        protected bool _fKMailStateSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlInt32 PIn_FKMailState {
            get { return _fKMailState; }
            set {
                _fKMailState    = value;
                _fKMailStateSet = true;
            }
        }

        /// <summary>
        /// Same set-tracking for the print state. Assigning SqlInt32.Null still marks it for
        /// sending as NULL.
        /// </summary>
        protected bool _fKPrintStateSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlInt32 PIn_FKPrintState {
            get { return _fKPrintState; }
            set {
                _fKPrintState    = value;
                _fKPrintStateSet = true;
            }
        }


        /// <summary>
        /// Executes the command.
        /// </summary>
        public virtual void Execute()
        {
            // Per-call command and connection, disposed in finally, as in the other wrappers.
            SqlCommand cmd          = new SqlCommand();
            SqlConnection conn      = new SqlConnection(this.ConnectionString);

            try {

                cmd.Connection       = conn;
                cmd.CommandText      = "[dbo].[proc_ReportingService_UpdateDistributedReports]";
                cmd.CommandType      = CommandType.StoredProcedure;

                SqlParameter _return = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _return.Direction    = ParameterDirection.ReturnValue;

                SqlParameter FKReport      = cmd.Parameters.Add("@FKReport", SqlDbType.UniqueIdentifier);
                FKReport.Direction         = ParameterDirection.Input;
                // An assigned key is sent even when it is SqlGuid.Null; an unassigned one is
                // omitted.
                if ((_fKReportSet == true)
                    || (!PIn_FKReport.IsNull))
                {
                    FKReport.Value = PIn_FKReport;
                }

                SqlParameter FKMailState   = cmd.Parameters.Add("@FKMailState", SqlDbType.Int);
                FKMailState.Direction      = ParameterDirection.Input;
                // Trace: PIn_FKMailState = 2 sends 2; never assigned sends nothing for
                // @FKMailState.
                if ((_fKMailStateSet == true)
                    || (!PIn_FKMailState.IsNull))
                {
                    FKMailState.Value = PIn_FKMailState;
                }
                
                SqlParameter FKPrintState   = cmd.Parameters.Add("@FKPrintState", SqlDbType.Int);
                FKPrintState.Direction      = ParameterDirection.Input;
                // Same rule for @FKPrintState, so each of the three inputs is independently sent,
                // sent as NULL, or omitted.
                if ((_fKPrintStateSet == true)
                    || (!PIn_FKPrintState.IsNull))
                {
                    FKPrintState.Value = PIn_FKPrintState;
                }
                
                // All three parameters are bound before opening, and errors propagate after the
                // finally block.
                conn.Open();

                _recordsAffected = cmd.ExecuteNonQuery();

                if ((_return.Value != null)
                    && (_return.Value != DBNull.Value))
                {
                    // Set only when a non-null return value came back.
                    _returnValue = (System.Int32)_return.Value;
                }

            }
            finally {
                // Skips Close when Open never succeeded; disposal always follows.
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Builds text from the property values alone, ignoring the set flags, and Execute does not
        /// use it. Example: a key g, mail state 1 and print state 2 give "exec
        /// [dbo].[proc_ReportingService_UpdateDistributedReports] 'g' , 1 , 2 ". An unassigned
        /// SqlTypes value renders through its ToString, which for a null SqlTypes value is "Null".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("exec [dbo].[proc_ReportingService_UpdateDistributedReports]");

            // The key is wrapped in quotes and followed by a comma; the two ints below are written
            // bare.
            sb.Append(string.Format(" '{0}' ,", PIn_FKReport));
            sb.Append(string.Format(" {0} ,", PIn_FKMailState));
            // The last argument has no trailing comma, so the text ends with a space.
            sb.Append(string.Format(" {0} ", PIn_FKPrintState));

            return sb.ToString();
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(string connectionString,SqlGuid fKReport,SqlInt32 fKMailState,SqlInt32 fKPrintState) {
            // The local instance discards ReturnValue and RecordsAffected. All three setters run,
            // so null arguments go as explicit NULLs.
            Cmd_proc_ReportingService_UpdateDistributedReports cmd    = new Cmd_proc_ReportingService_UpdateDistributedReports();        
            cmd.ConnectionString     = connectionString;
            cmd.PIn_FKReport      = fKReport;
            cmd.PIn_FKMailState      = fKMailState;
            cmd.PIn_FKPrintState      = fKPrintState;

            cmd.Execute();
        }
    }
    #endregion 
    #region [ cmd_ReportingService_UpdateReportSchedule ] 
    /// <summary>
    /// One-call wrapper for [dbo].[proc_ReportingService_UpdateReportSchedule], carrying thirteen
    /// inputs of string, datetime, guid, int and bit types. Each input is independently omitted,
    /// sent as NULL, or sent as a value, depending on whether its property was assigned.
    /// </summary>
    public class Cmd_proc_ReportingService_UpdateReportSchedule
    {
        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateReportSchedule class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateReportSchedule()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Connection string, filled by the constructors and read only when Execute creates the
        /// SqlConnection.
        /// </summary>
        protected string                    _connectionString       = string.Empty;
        protected int                       _returnValue;
        /// <summary>
        /// Same -1 sentinel as the other wrappers, overwritten by the row count of each successful
        /// Execute.
        /// </summary>
        protected int                       _recordsAffected        = -1;

        protected SqlString _name = SqlString.Null;
        /// <summary>
        /// SqlDateTime only holds dates from 1753-01-01 through 9999-12-31. Building an
        /// out-of-range value throws in the caller, before anything reaches this command.
        /// </summary>
        protected SqlDateTime _runNextDate = SqlDateTime.Null;
        protected SqlDateTime _fromDate = SqlDateTime.Null;
        protected SqlGuid _fKUser = SqlGuid.Null;
        protected SqlInt32 _fKRunTime = SqlInt32.Null;
        protected SqlInt32 _fKTimeSpan = SqlInt32.Null;
        protected SqlInt32 _fKStartInterval = SqlInt32.Null;
        /// <summary>
        /// SqlBoolean goes to a bit parameter: true as 1, false as 0, or Null as NULL once
        /// assigned.
        /// </summary>
        protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
        protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
        protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
        protected SqlGuid _pKey = SqlGuid.Null;
        protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
        protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;

        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_UpdateReportSchedule class.
        /// </summary>
        public Cmd_proc_ReportingService_UpdateReportSchedule(string connectionString) {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Read/Write. Gets or sets the ConnectionString property.
        /// </summary>
        public string ConnectionString {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Gets the ReturnValue property.
        /// </summary>
        public int ReturnValue {
            get { return _returnValue; }
        }

        /// <summary>
        /// Gets the RecordsAffected property.
        /// </summary>
        public int RecordsAffected {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// This and the following flags let a caller of the instance path assign only the fields it
        /// wants to change. Every untouched input is left out of the call, so the procedure's
        /// defaults apply to those.
        /// </summary>
        protected bool _nameSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlString PIn_Name {
            get { return _name; }
            set {
                _name    = value;
                _nameSet = true;
            }
        }

        /// <summary>
        /// Marks PIn_RunNextDate as assigned, which is the only way to send an explicit NULL date.
        /// </summary>
        protected bool _runNextDateSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlDateTime PIn_RunNextDate {
            get { return _runNextDate; }
            set {
                _runNextDate    = value;
                _runNextDateSet = true;
            }
        }

        protected bool _fromDateSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlDateTime PIn_FromDate {
            get { return _fromDate; }
            set {
                _fromDate    = value;
                _fromDateSet = true;
            }
        }

        /// <summary>
        /// Set-tracking for the user key, with the same omit-versus-NULL distinction as every other
        /// input here.
        /// </summary>
        protected bool _fKUserSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlGuid PIn_FKUser {
            get { return _fKUser; }
            set {
                _fKUser    = value;
                _fKUserSet = true;
            }
        }

        protected bool _fKRunTimeSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlInt32 PIn_FKRunTime {
            get { return _fKRunTime; }
            set {
                _fKRunTime    = value;
                _fKRunTimeSet = true;
            }
        }

        protected bool _fKTimeSpanSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlInt32 PIn_FKTimeSpan {
            get { return _fKTimeSpan; }
            set {
                _fKTimeSpan    = value;
                _fKTimeSpanSet = true;
            }
        }

        protected bool _fKStartIntervalSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlInt32 PIn_FKStartInterval {
            get { return _fKStartInterval; }
            set {
                _fKStartInterval    = value;
                _fKStartIntervalSet = true;
            }
        }

        /// <summary>
        /// Flags for the three Excel distribution inputs are separate, so the chart, print-out and
        /// mail-group settings can be sent independently.
        /// </summary>
        protected bool _excelDistIncludeChartSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlBoolean PIn_ExcelDistIncludeChart {
            get { return _excelDistIncludeChart; }
            set {
                _excelDistIncludeChart    = value;
                _excelDistIncludeChartSet = true;
            }
        }

        protected bool _excelDistFKMailGroupSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlGuid PIn_ExcelDistFKMailGroup {
            get { return _excelDistFKMailGroup; }
            set {
                _excelDistFKMailGroup    = value;
                _excelDistFKMailGroupSet = true;
            }
        }

        protected bool _excelDistPrintOutSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlBoolean PIn_ExcelDistPrintOut {
            get { return _excelDistPrintOut; }
            set {
                _excelDistPrintOut    = value;
                _excelDistPrintOutSet = true;
            }
        }

        protected bool _pKeySet = false;      
        public SqlGuid PIn_PKey {
            get { return _pKey; }
            set {
                _pKey    = value;
                _pKeySet = true;
            }
        }

        protected bool _excelDistFKMailContactSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlGuid PIn_ExcelDistFKMailContact {
            get { return _excelDistFKMailContact; }
            set {
                _excelDistFKMailContact    = value;
                _excelDistFKMailContactSet = true;
            }
        }

        protected bool _excelDistEmailSpecifiedAddressSet = false;
        
        /// <summary>
        /// Read/Write. 
        /// </summary>
        public SqlString PIn_ExcelDistEmailSpecifiedAddress {
            get { return _excelDistEmailSpecifiedAddress; }
            set {
                _excelDistEmailSpecifiedAddress    = value;
                _excelDistEmailSpecifiedAddressSet = true;
            }
        }


        /// <summary>
        /// Executes the command.
        /// </summary>
        public virtual void Execute()
        {
            // Per-call command and connection. Only the fields of this instance carry over between
            // Execute calls.
            SqlCommand cmd          = new SqlCommand();
            SqlConnection conn      = new SqlConnection(this.ConnectionString);

            try {

                cmd.Connection       = conn;
                cmd.CommandText      = "[dbo].[proc_ReportingService_UpdateReportSchedule]";
                cmd.CommandType      = CommandType.StoredProcedure;

                SqlParameter _return = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _return.Direction    = ParameterDirection.ReturnValue;

                // Declared VarChar, a non-Unicode type, unlike the NVarChar file name in the first
                // wrapper. Size 255 cuts longer names to their first 255 characters before
                // sending.
                SqlParameter Name   = cmd.Parameters.Add("@Name", SqlDbType.VarChar);
                Name.Direction      = ParameterDirection.Input;
                Name.Size           = 255;
                if ((_nameSet == true)
                    || (!PIn_Name.IsNull))
                {
                    Name.Value = PIn_Name;
                }
                
                // Sent as SQL datetime, which stores times in steps of about 3.33 ms, so
                // fractional milliseconds may come back rounded.
                SqlParameter RunNextDate   = cmd.Parameters.Add("@RunNextDate", SqlDbType.DateTime);
                RunNextDate.Direction      = ParameterDirection.Input;
                if ((_runNextDateSet == true)
                    || (!PIn_RunNextDate.IsNull))
                {
                    RunNextDate.Value = PIn_RunNextDate;
                }
                
                SqlParameter FromDate   = cmd.Parameters.Add("@FromDate", SqlDbType.DateTime);
                FromDate.Direction      = ParameterDirection.Input;
                if ((_fromDateSet == true)
                    || (!PIn_FromDate.IsNull))
                {
                    FromDate.Value = PIn_FromDate;
                }
                
                SqlParameter FKUser         = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                FKUser.Direction            = ParameterDirection.Input;
                // Trace: PIn_FKUser set to a guid sends that guid; set to SqlGuid.Null sends NULL;
                // untouched leaves @FKUser out.
                if ((_fKUserSet == true)
                    || (!PIn_FKUser.IsNull))
                {
                    FKUser.Value = PIn_FKUser;
                }
                
                SqlParameter FKRunTime   = cmd.Parameters.Add("@FKRunTime", SqlDbType.Int);
                FKRunTime.Direction      = ParameterDirection.Input;
                // The three int lookups below follow the same rule, each checked against its own
                // flag.
                if ((_fKRunTimeSet == true)
                    || (!PIn_FKRunTime.IsNull))
                {
                    FKRunTime.Value = PIn_FKRunTime;
                }
                
                SqlParameter FKTimeSpan   = cmd.Parameters.Add("@FKTimeSpan", SqlDbType.Int);
                FKTimeSpan.Direction      = ParameterDirection.Input;
                if ((_fKTimeSpanSet == true)
                    || (!PIn_FKTimeSpan.IsNull))
                {
                    FKTimeSpan.Value = PIn_FKTimeSpan;
                }
                
                SqlParameter FKStartInterval   = cmd.Parameters.Add("@FKStartInterval", SqlDbType.Int);
                FKStartInterval.Direction      = ParameterDirection.Input;
                if ((_fKStartIntervalSet == true)
                    || (!PIn_FKStartInterval.IsNull))
                {
                    FKStartInterval.Value = PIn_FKStartInterval;
                }
                
                // Bit parameter for SqlBoolean. The schedule's print-out flag uses the same type a
                // few lines further on.
                SqlParameter ExcelDistIncludeChart   = cmd.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Bit);
                ExcelDistIncludeChart.Direction      = ParameterDirection.Input;
                if ((_excelDistIncludeChartSet == true)
                    || (!PIn_ExcelDistIncludeChart.IsNull))
                {
                    ExcelDistIncludeChart.Value = PIn_ExcelDistIncludeChart;
                }
                
                SqlParameter ExcelDistFKMailGroup      = cmd.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier);
                ExcelDistFKMailGroup.Direction         = ParameterDirection.Input;
                if ((_excelDistFKMailGroupSet == true)
                    || (!PIn_ExcelDistFKMailGroup.IsNull))
                {
                    ExcelDistFKMailGroup.Value = PIn_ExcelDistFKMailGroup;
                }
                
                SqlParameter ExcelDistPrintOut   = cmd.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit);
                ExcelDistPrintOut.Direction      = ParameterDirection.Input;
                if ((_excelDistPrintOutSet == true)
                    || (!PIn_ExcelDistPrintOut.IsNull))
                {
                    ExcelDistPrintOut.Value = PIn_ExcelDistPrintOut;
                }
                
                // Bound by the name @PKey. The local variable name does not matter to SqlClient,
                // only the parameter name does.
                SqlParameter Pkey   = cmd.Parameters.Add("@PKey", SqlDbType.UniqueIdentifier);
                Pkey.Direction      = ParameterDirection.Input;
                if ((_pKeySet == true)
                    || (!PIn_PKey.IsNull))
                {
                    Pkey.Value = PIn_PKey;
                }
                
                SqlParameter ExcelDistFKMailContact      = cmd.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier);
                ExcelDistFKMailContact.Direction         = ParameterDirection.Input;
                if ((_excelDistFKMailContactSet == true)
                    || (!PIn_ExcelDistFKMailContact.IsNull))
                {
                    ExcelDistFKMailContact.Value = PIn_ExcelDistFKMailContact;
                }
                
                // VarChar with Size 255: an address longer than 255 characters is cut to its first
                // 255 when sent.
                SqlParameter ExcelDistEmailSpecifiedAddress   = cmd.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar);
                ExcelDistEmailSpecifiedAddress.Direction      = ParameterDirection.Input;
                ExcelDistEmailSpecifiedAddress.Size           = 255;
                if ((_excelDistEmailSpecifiedAddressSet == true)
                    || (!PIn_ExcelDistEmailSpecifiedAddress.IsNull))
                {
                    ExcelDistEmailSpecifiedAddress.Value = PIn_ExcelDistEmailSpecifiedAddress;
                }
                
                // Opens only after all thirteen inputs and the return parameter are in place.
                // Failures propagate to the caller after cleanup.
                conn.Open();

                _recordsAffected = cmd.ExecuteNonQuery();

                if ((_return.Value != null)
                    && (_return.Value != DBNull.Value))
                {
                    // Kept only when a return value came back; otherwise the previous run's value
                    // remains.
                    _returnValue = (System.Int32)_return.Value;
                }

            }
            finally {
                // Close is skipped if Open failed, and disposal of both objects always follows.
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(string connectionString,SqlString name,SqlDateTime runNextDate,SqlDateTime fromDate,SqlGuid fKUser,SqlInt32 fKRunTime,SqlInt32 fKTimeSpan,SqlInt32 fKStartInterval,SqlBoolean excelDistIncludeChart,SqlGuid excelDistFKMailGroup,SqlBoolean excelDistPrintOut,SqlGuid pKey,SqlGuid excelDistFKMailContact,SqlString excelDistEmailSpecifiedAddress) {
            // The local instance discards the results. All thirteen setters run, so every
            // parameter is sent, with null arguments as explicit NULLs. To leave an input to the
            // procedure's default, use an instance and skip that property.
            Cmd_proc_ReportingService_UpdateReportSchedule cmd    = new Cmd_proc_ReportingService_UpdateReportSchedule();        
            cmd.ConnectionString     = connectionString;
            cmd.PIn_Name      = name;
            cmd.PIn_RunNextDate      = runNextDate;
            cmd.PIn_FromDate      = fromDate;
            cmd.PIn_FKUser      = fKUser;
            cmd.PIn_FKRunTime      = fKRunTime;
            cmd.PIn_FKTimeSpan      = fKTimeSpan;
            cmd.PIn_FKStartInterval      = fKStartInterval;
            cmd.PIn_ExcelDistIncludeChart      = excelDistIncludeChart;
            cmd.PIn_ExcelDistFKMailGroup      = excelDistFKMailGroup;
            cmd.PIn_ExcelDistPrintOut      = excelDistPrintOut;
            cmd.PIn_PKey      = pKey;
            cmd.PIn_ExcelDistFKMailContact      = excelDistFKMailContact;
            cmd.PIn_ExcelDistEmailSpecifiedAddress      = excelDistEmailSpecifiedAddress;

            cmd.Execute();
        }
    }
    #endregion 
} // end namespace
