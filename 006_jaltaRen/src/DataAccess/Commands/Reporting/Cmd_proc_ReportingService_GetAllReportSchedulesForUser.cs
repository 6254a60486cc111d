/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetAllReportSchedulesForUser] for one
 * user GUID and returns its result in one of four forms: a live data reader, a new DataSet, rows
 * added to a caller's DataSet, or a collection of typed row objects. Each instance method builds
 * its own command and connection and adds the return-value and @FKUser parameters the same way.
 * Each one stores the procedure's return code, and some store a row count, in fields that the
 * properties read back. The row class copies one reader record by column position. Static
 * overloads create an instance, set the connection string and user, then call the matching
 * instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace jaltaRen.DataAccess.Commands.Reporting
{
/// <summary>
/// Holds one record of the procedure's result set as nullable SQL types, so a database NULL stays
/// distinct from a default value such as Guid.Empty or 0.
/// </summary>
[Serializable()]
public class Cmd_proc_ReportingService_GetAllReportSchedulesForUserRow
{
    /// <summary>
    /// Every field starts as its type's Null, and it stays Null when the matching column is NULL or
    /// when no reader is loaded.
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

    public Cmd_proc_ReportingService_GetAllReportSchedulesForUserRow()
    {
    }

    /// <summary>
    /// The reader must already be on a row, as it is inside a Read() loop; this constructor reads
    /// only the current record and never advances the reader.
    /// </summary>
    public Cmd_proc_ReportingService_GetAllReportSchedulesForUserRow(SqlDataReader reader)
    {
        LoadFromReader(reader);
    }

    /// <summary>
    /// Reads columns by ordinal 0 to 13, so the procedure's column order must match this sequence
    /// exactly. A reordered or inserted column would fill the wrong field or fail on the typed
    /// getter. A null or closed reader is ignored and leaves every field Null.
    /// </summary>
    protected void LoadFromReader(SqlDataReader reader)
    {
        if ((reader != null) && (!reader.IsClosed))
        {
            // The typed getters throw on a NULL column, so each one is guarded by IsDBNull, and
            // the field keeps its Null default instead.
            if (!reader.IsDBNull(0))
                _pkey = (SqlGuid) reader.GetGuid(0);
            if (!reader.IsDBNull(1))
                _name = (SqlString) reader.GetString(1);
            if (!reader.IsDBNull(2))
                _runNextDate = (SqlDateTime) reader.GetDateTime(2);
            if (!reader.IsDBNull(3))
                _fromDate = (SqlDateTime) reader.GetDateTime(3);
            if (!reader.IsDBNull(4))
                _fKUser = (SqlGuid) reader.GetGuid(4);
            if (!reader.IsDBNull(5))
                _fKRunTime = (SqlInt32) reader.GetInt32(5);
            if (!reader.IsDBNull(6))
                _fKTimeSpan = (SqlInt32) reader.GetInt32(6);
            if (!reader.IsDBNull(7))
                _fKStartInterval = (SqlInt32) reader.GetInt32(7);
            if (!reader.IsDBNull(8))
                _excelDistIncludeChart = (SqlBoolean) reader.GetBoolean(8);
            if (!reader.IsDBNull(9))
                _excelDistFKMailGroup = (SqlGuid) reader.GetGuid(9);
            if (!reader.IsDBNull(10))
                _excelDistPrintOut = (SqlBoolean) reader.GetBoolean(10);
            if (!reader.IsDBNull(11))
                _excelDistFKMailContact = (SqlGuid) reader.GetGuid(11);
            if (!reader.IsDBNull(12))
                _excelDistEmailSpecifiedAddress = (SqlString) reader.GetString(12);
            // Column 13 is the last ordinal read; any extra columns the procedure returns are
            // ignored.
            if (!reader.IsDBNull(13))
                _scheduleType = (SqlInt32) reader.GetInt32(13);
        }
    }

    public SqlGuid Pkey {
        get {
            return _pkey;
        }
        set {
            _pkey = value;
        }
    }

    public SqlString Name {
        get {
            return _name;
        }
        set {
            _name = value;
        }
    }

    public SqlDateTime RunNextDate {
        get {
            return _runNextDate;
        }
        set {
            _runNextDate = value;
        }
    }

    public SqlDateTime FromDate {
        get {
            return _fromDate;
        }
        set {
            _fromDate = value;
        }
    }

    public SqlGuid FKUser {
        get {
            return _fKUser;
        }
        set {
            _fKUser = value;
        }
    }

    public SqlInt32 FKRunTime {
        get {
            return _fKRunTime;
        }
        set {
            _fKRunTime = value;
        }
    }

    public SqlInt32 FKTimeSpan {
        get {
            return _fKTimeSpan;
        }
        set {
            _fKTimeSpan = value;
        }
    }

    public SqlInt32 FKStartInterval {
        get {
            return _fKStartInterval;
        }
        set {
            _fKStartInterval = value;
        }
    }

    public SqlBoolean ExcelDistIncludeChart {
        get {
            return _excelDistIncludeChart;
        }
        set {
            _excelDistIncludeChart = value;
        }
    }

    public SqlGuid ExcelDistFKMailGroup {
        get {
            return _excelDistFKMailGroup;
        }
        set {
            _excelDistFKMailGroup = value;
        }
    }

    public SqlBoolean ExcelDistPrintOut {
        get {
            return _excelDistPrintOut;
        }
        set {
            _excelDistPrintOut = value;
        }
    }

    public SqlGuid ExcelDistFKMailContact {
        get {
            return _excelDistFKMailContact;
        }
        set {
            _excelDistFKMailContact = value;
        }
    }

    public SqlString ExcelDistEmailSpecifiedAddress {
        get {
            return _excelDistEmailSpecifiedAddress;
        }
        set {
            _excelDistEmailSpecifiedAddress = value;
        }
    }

    public SqlInt32 ScheduleType {
        get {
            return _scheduleType;
        }
        set {
            _scheduleType = value;
        }
    }
}

/// <summary>
/// Wraps one call of the stored procedure. The caller sets ConnectionString and PIn_FKUser, then
/// calls one execute method; ReturnValue and RecordsAffected then describe that call.
/// </summary>
public class Cmd_proc_ReportingService_GetAllReportSchedulesForUser
{
    protected int _returnValue;
    /// <summary>
    /// Records whether the PIn_FKUser setter has been called. This lets an explicitly assigned
    /// SqlGuid.Null still be sent as the parameter value, while an untouched Null is never
    /// assigned.
    /// </summary>
    protected bool _fKUserSet = false;

    /// <summary>
    /// Takes its default connection string from ConnectionUtilty; the static helpers below
    /// overwrite it immediately afterwards.
    /// </summary>
    public Cmd_proc_ReportingService_GetAllReportSchedulesForUser() : this(ConnectionUtilty.GetConnectionString())
    {
    }

    protected string _connectionString = string.Empty;
    /// <summary>
    /// Stays -1 until ExecuteDataSet, FillDataSet or Execute assigns a count; ExecuteReader never
    /// changes it.
    /// </summary>
    protected int _recordsAffected = -1;
    protected SqlGuid _fKUser = SqlGuid.Null;

    public Cmd_proc_ReportingService_GetAllReportSchedulesForUser(string connectionString)
    {
        ConnectionString = connectionString;
    }

    public string ConnectionString {
        get {
            return _connectionString;
        }
        set {
            _connectionString = value;
        }
    }

    public int ReturnValue {
        get {
            return _returnValue;
        }
    }

    public int RecordsAffected {
        get {
            return _recordsAffected;
        }
    }

    /// <summary>
    /// Any assignment, including SqlGuid.Null, marks the parameter as set for later calls.
    /// </summary>
    public SqlGuid PIn_FKUser {
        get {
            return _fKUser;
        }
        set {
            _fKUser = value;
            _fKUserSet = true;
        }
    }

    /// <summary>
    /// The command is disposed here. The connection is disposed only when no reader is returned.
    /// </summary>
    public virtual SqlDataReader ExecuteReader()
    {
        SqlDataReader reader = null;
        SqlCommand cmd = new SqlCommand();
        SqlConnection con = new SqlConnection(ConnectionString);
        try {
            cmd.Connection = con;
            cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForUser]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnParameter, parameter;
            // The return-value parameter receives the integer from the procedure's RETURN
            // statement, which is later copied into _returnValue when it is present.
            returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            returnParameter.Direction = ParameterDirection.ReturnValue;
            parameter = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
            parameter.Direction = ParameterDirection.Input;
            // The value is assigned when the setter was used or the stored GUID is non-null. With
            // a fresh instance and no assignment, the parameter's Value is left unassigned.
            if ((_fKUserSet || (!PIn_FKUser.IsNull)))
                parameter.Value = PIn_FKUser;
            con.Open();
            // With CloseConnection, closing the returned reader also closes the connection, so the
            // caller owns the reader and must close it to release the connection.
            reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if ((returnParameter.Value != null) && (returnParameter.Value != System.DBNull.Value))
                _returnValue = (int) returnParameter.Value;
        }
        finally {
            // A null reader means Open or ExecuteReader threw, so the connection is disposed here.
            // A reader that was returned keeps its connection open for the caller.
            if (reader == null)
                con.Dispose();
            cmd.Dispose();
        }
        return reader;
    }

    public virtual DataSet ExecuteDataSet()
    {
        DataSet result = new DataSet();
        SqlCommand cmd = new SqlCommand();
        SqlConnection con = new SqlConnection(ConnectionString);
        try {
            cmd.Connection = con;
            cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForUser]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnParameter, parameter;
            returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            returnParameter.Direction = ParameterDirection.ReturnValue;
            parameter = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
            parameter.Direction = ParameterDirection.Input;
            if ((_fKUserSet || (!PIn_FKUser.IsNull)))
                parameter.Value = PIn_FKUser;
            con.Open();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            // Fill creates a new table for each result set the procedure returns, naming them
            // Table, Table1 and so on in the new DataSet.
            adapter.Fill(result);
            // Only the first table is counted. If the procedure returned no result set, the
            // DataSet has no tables and this indexing throws, which skips the return-value read
            // below.
            _recordsAffected = result.Tables[0].Rows.Count;
            if ((returnParameter.Value != null) && (returnParameter.Value != System.DBNull.Value))
                _returnValue = (int) returnParameter.Value;
        }
        finally {
            // Close is only called when Open succeeded; Dispose runs in every case.
            if (con.State == ConnectionState.Open)
                con.Close();
            con.Dispose();
            cmd.Dispose();
        }
        return result;
    }

    /// <summary>
    /// Fills the caller's DataSet rather than a new one, so existing tables and rows in ds are kept
    /// and merged with by Fill.
    /// </summary>
    public virtual void FillDataSet(DataSet ds, string tableName)
    {
        if ((ds == null)) {
            throw new System.ArgumentNullException("ds is null");
        }
        if ((tableName == null) || (tableName.Length == 0)) {
            throw new System.ArgumentNullException("tableName is null or not specified");
        }
        SqlCommand cmd = new SqlCommand();
        SqlConnection con = new SqlConnection(ConnectionString);
        try {
            cmd.Connection = con;
            cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForUser]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnParameter, parameter;
            returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            returnParameter.Direction = ParameterDirection.ReturnValue;
            parameter = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
            parameter.Direction = ParameterDirection.Input;
            if ((_fKUserSet || (!PIn_FKUser.IsNull)))
                parameter.Value = PIn_FKUser;
            con.Open();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            // The first result set is mapped to tableName; any further result sets get tableName
            // with 1, 2 and so on appended.
            adapter.Fill(ds, tableName);
            // Counts rows in tableName when it exists, falling back to the first table otherwise.
            // The count includes rows that were already in the caller's table before this call.
            _recordsAffected = ds.Tables.Contains(tableName) ? ds.Tables[tableName].Rows.Count : ds.Tables[0].Rows.Count;
            if ((returnParameter.Value != null) && (returnParameter.Value != System.DBNull.Value))
                _returnValue = (int) returnParameter.Value;
        }
        finally {
            if (con.State == ConnectionState.Open)
                con.Close();
            con.Dispose();
            cmd.Dispose();
        }
    }

    public virtual Cmd_proc_ReportingService_GetAllReportSchedulesForUserRowCollection Execute()
    {
        Cmd_proc_ReportingService_GetAllReportSchedulesForUserRowCollection result = new Cmd_proc_ReportingService_GetAllReportSchedulesForUserRowCollection();
        SqlCommand cmd = new SqlCommand();
        SqlConnection con = new SqlConnection(ConnectionString);
        try {
            cmd.Connection = con;
            cmd.CommandText = "[dbo].[proc_ReportingService_GetAllReportSchedulesForUser]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnParameter, parameter;
            returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            returnParameter.Direction = ParameterDirection.ReturnValue;
            parameter = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
            parameter.Direction = ParameterDirection.Input;
            if ((_fKUserSet || (!PIn_FKUser.IsNull)))
                parameter.Value = PIn_FKUser;
            con.Open();
            // This reader is opened without CloseConnection; the connection is closed by the outer
            // finally instead, after the reader is done.
            SqlDataReader reader = cmd.ExecuteReader();
            try {
                // Each Read() moves to the next record, and a new row object copies it, so the
                // collection ends with one row per record in the first result set.
                while (reader.Read())
                {
                    Cmd_proc_ReportingService_GetAllReportSchedulesForUserRow row = new Cmd_proc_ReportingService_GetAllReportSchedulesForUserRow(reader);
                    result.Add(row);
                }
            }
            finally {
                // The reader is closed before RecordsAffected is read, so the value reflects the
                // whole executed batch once all results are processed.
                if (!reader.IsClosed)
                {
                    reader.Close();
                    _recordsAffected = reader.RecordsAffected;
                }
            }
            // SqlClient fills output and return-value parameters only after the reader is closed,
            // which is why this read comes after the inner finally.
            if ((returnParameter.Value != null) && (returnParameter.Value != System.DBNull.Value))
                _returnValue = (int) returnParameter.Value;
        }
        finally {
            if (con.State == ConnectionState.Open)
                con.Close();
            con.Dispose();
            cmd.Dispose();
        }
        return result;
    }

    /// <summary>
    /// Creates a command with the default connection string, replaces it with connectionString, and
    /// sets PIn_FKUser. Because the setter marks the parameter as set, a SqlGuid.Null argument is
    /// sent as a database NULL.
    /// </summary>
    public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKUser)
    {
        Cmd_proc_ReportingService_GetAllReportSchedulesForUser cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForUser();
        cmd.ConnectionString = connectionString;
        cmd.PIn_FKUser = fKUser;
        return cmd.ExecuteReader();
    }

    public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKUser)
    {
        Cmd_proc_ReportingService_GetAllReportSchedulesForUser cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForUser();
        cmd.ConnectionString = connectionString;
        cmd.PIn_FKUser = fKUser;
        return cmd.ExecuteDataSet();
    }

    /// <summary>
    /// Returns the typed rows; the instance, and with it ReturnValue and RecordsAffected, is
    /// discarded, so callers needing those values must use an instance instead.
    /// </summary>
    public static Cmd_proc_ReportingService_GetAllReportSchedulesForUserRowCollection Execute(string connectionString, SqlGuid fKUser)
    {
        Cmd_proc_ReportingService_GetAllReportSchedulesForUser cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForUser();
        cmd.ConnectionString = connectionString;
        cmd.PIn_FKUser = fKUser;
        return cmd.Execute();
    }
}
}
