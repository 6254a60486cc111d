/*
 * Runs one stored procedure with seven input parameters and returns its results in one of three
 * forms: a live SqlDataReader, a buffered DataSet, or a collection of typed rows built by the row
 * class. The command object stores each input value next to a flag that records whether it was
 * assigned. Every execute method builds the same parameter list from these, opens its own
 * connection, runs the procedure and stores the return value and a row count in instance fields.
 * Each run creates and releases its own command and connection, so one instance can be run
 * repeatedly, and ReturnValue and RecordsAffected reflect the latest run. The static helpers fill
 * in every parameter on a new instance and run it once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace jaltaRen.DataAccess.Commands.Reporting
{
  /// <summary>
  /// Holds one record of the procedure's result. Each field starts as its Sql type's Null and stays
  /// Null when the column is DBNull, so callers should test IsNull rather than compare against zero
  /// or an empty string.
  /// </summary>
  [Serializable()]
  public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow {
    #region - PROTECTED PROPERTIES -
    protected SqlString _starttime = SqlString.Null;
    protected SqlInt32 _offered = SqlInt32.Null;
    protected SqlInt32 _answered = SqlInt32.Null;
    protected SqlInt32 _abandoned = SqlInt32.Null;
    protected SqlDouble _avgAgents = SqlDouble.Null;
    #endregion
    #region - CONSTRUCTION -
    public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow() {}
    /// <summary>
    /// The reader must already be positioned on a record, which means Read has returned true, as in
    /// Execute. The constructor does not advance it.
    /// </summary>
    public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow(SqlDataReader reader)
    {
      LoadFromReader(reader);
    }
    /// <summary>
    /// Columns are read by ordinal 0 to 4, so the column order of the result set matters. The names
    /// in the trailing comments are never checked. The typed getters do not convert: a column of
    /// another SQL type makes GetString, GetInt32 or GetDouble throw InvalidCastException.
    /// </summary>
    protected void LoadFromReader(SqlDataReader reader)
    {
      // A null or closed reader leaves every field Null and raises no error.
      if ((null != reader) &&
          (! reader.IsClosed))
      {
        if (! reader.IsDBNull(0))//starttime
          _starttime = reader.GetString(0);
        if (! reader.IsDBNull(1))//Offered
          _offered = reader.GetInt32(1);
        if (! reader.IsDBNull(2))//Answered
          _answered = reader.GetInt32(2);
        if (! reader.IsDBNull(3))//Abandoned
          _abandoned = reader.GetInt32(3);
        if (! reader.IsDBNull(4))//AvgAgents
          _avgAgents = reader.GetDouble(4);
      }      
    }
    #endregion

    #region - PUBLIC PROPERTIES -
    /// <summary>
    /// Holds column 0 exactly as text. Nothing here parses it into a time.
    /// </summary>
    public SqlString starttime
    {
      get
      {
        return _starttime;
      }
      set
      {
        _starttime = value;
      }
    }
    public SqlInt32 Offered
    {
      get
      {
        return _offered;
      }
      set
      {
        _offered = value;
      }
    }
    public SqlInt32 Answered
    {
      get
      {
        return _answered;
      }
      set
      {
        _answered = value;
      }
    }
    public SqlInt32 Abandoned
    {
      get
      {
        return _abandoned;
      }
      set
      {
        _abandoned = value;
      }
    }
    public SqlDouble AvgAgents
    {
      get
      {
        return _avgAgents;
      }
      set
      {
        _avgAgents = value;
      }
    }
    #endregion
  }
  /// <summary>
  /// Wraps a single stored procedure call. Set the PIn_ properties, then call one of the execute
  /// methods and read ReturnValue and RecordsAffected afterwards.
  /// </summary>
  public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay {
    #region - CONSTRUCTION -
    public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay() : 
      this(ConnectionUtilty.GetConnectionString()) {}
    #endregion

    #region - PUBLIC PROPERTIES -
    /// <summary>
    /// The connection string is only passed to new SqlConnection instances inside the execute
    /// methods, and it is not checked before that point.
    /// </summary>
    protected string _connectionString = String.Empty;
    /// <summary>
    /// Stays 0 until a run finds a non-null return value. It is not reset between runs, so a run
    /// that yields no value keeps the earlier number.
    /// </summary>
    protected int _returnValue = (int)0;
    /// <summary>
    /// Stays -1 until a run sets it. ExecuteReader never changes it.
    /// </summary>
    protected int _recordsAffected = (int)(-1);
    /// <summary>
    /// Each parameter has a value field and a Set flag. The flag separates "never assigned" from
    /// "assigned Null": an assigned Null is sent as SQL NULL, while a parameter that was never
    /// assigned keeps a null Value and is not sent.
    /// </summary>
    protected bool _fKDeviceSet = false;
    protected SqlGuid _fKDevice = SqlGuid.Null;
    protected bool _startDateSet = false;
    protected SqlDateTime _startDate = SqlDateTime.Null;
    protected bool _endDateSet = false;
    protected SqlDateTime _endDate = SqlDateTime.Null;
    protected bool _fKDaySet = false;
    protected SqlInt32 _fKDay = SqlInt32.Null;
    protected bool _fKHighTimeIntervalSet = false;
    protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
    protected bool _fKLowTimeIntervalSet = false;
    protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
    protected bool _fKReportPeriodIntervalSet = false;
    protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
    /// <summary>
    /// A malformed string is only detected later, when an execute method constructs the
    /// SqlConnection.
    /// </summary>
    public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay(string connectionString) {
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
    /// Only updated when the return parameter holds a value after a run.
    /// </summary>
    public int ReturnValue        // stored procedure Return Value
    {
      get
      {
        return _returnValue;
      }
    }
    /// <summary>
    /// The meaning depends on the method that ran. ExecuteDataSet stores the row count of the first
    /// table, FillDataSet stores Fill's count, and Execute stores reader.RecordsAffected.
    /// </summary>
    public int RecordsAffected
    {
      get
      {
        return _recordsAffected;
      }
    }
    /// <summary>
    /// The setter raises the flag, and nothing ever clears it, so the value is sent on every later
    /// run of this instance.
    /// </summary>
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
    public SqlInt32 PIn_FKDay
    {
      get
      {
        return _fKDay;
      }
      set
      {
        _fKDay = value;
        _fKDaySet = true;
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
    #endregion

    #region - EXECUTION -
    /// <summary>
    /// The caller owns the returned reader. Because of CommandBehavior.CloseConnection, closing or
    /// disposing the reader also closes the connection. Once a reader exists, the connection is
    /// not disposed in the finally block, so the reader stays usable.
    /// </summary>
    public virtual SqlDataReader ExecuteReader()
    {
      // The reader is declared outside the try block so that the finally block can tell whether a
      // reader took over the connection.
      SqlDataReader reader = null;
      SqlCommand cmd = new SqlCommand();
      SqlConnection conn = new SqlConnection(this.ConnectionString);
      try
      {
        cmd.Connection = conn;
        cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay]";
        cmd.CommandType = CommandType.StoredProcedure;

        SqlParameter p;
        // The return parameter is added with ReturnValue direction so that SqlClient fills it from
        // the procedure's RETURN statement.
        SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        returnParam.Direction = ParameterDirection.ReturnValue;
        p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
        p.Direction = ParameterDirection.Input;
        // The value is sent when it was assigned or is non-null. Example: if the property was
        // never touched, the flag is false and the field is Null, so p.Value stays null, the
        // parameter is omitted and the procedure's default applies. After PIn_FKDevice =
        // SqlGuid.Null the flag is true, so SQL NULL is sent.
        if ((_fKDeviceSet) ||
            (! this.PIn_FKDevice.IsNull))
          p.Value = this.PIn_FKDevice;

        p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_startDateSet) ||
            (! this.PIn_StartDate.IsNull))
          p.Value = this.PIn_StartDate;

        p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_endDateSet) ||
            (! this.PIn_EndDate.IsNull))
          p.Value = this.PIn_EndDate;

        p = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKDaySet) ||
            (! this.PIn_FKDay.IsNull))
          p.Value = this.PIn_FKDay;

        p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKHighTimeIntervalSet) ||
            (! this.PIn_FKHighTimeInterval.IsNull))
          p.Value = this.PIn_FKHighTimeInterval;

        p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKLowTimeIntervalSet) ||
            (! this.PIn_FKLowTimeInterval.IsNull))
          p.Value = this.PIn_FKLowTimeInterval;

        p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKReportPeriodIntervalSet) ||
            (! this.PIn_FKReportPeriodInterval.IsNull))
          p.Value = this.PIn_FKReportPeriodInterval;

        // If Open or ExecuteReader throws, reader stays null, and the finally block then disposes
        // the connection.
        conn.Open();

        reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
        // The check keeps the int cast from running on null or DBNull. In those cases _returnValue
        // keeps its previous value.
        if ((returnParam.Value != null) &&
            (returnParam.Value != System.DBNull.Value))
          _returnValue = (int)returnParam.Value;

      }
      finally
      {
        // reader is null only when an exception occurred before ExecuteReader returned. In that
        // case nothing else owns the connection.
        if (null == reader)
          conn.Dispose();
        // The command is disposed in every case. Only the reader, and through it the connection,
        // leave this method.
        cmd.Dispose();
      }        
      return reader;
    }
    /// <summary>
    /// Buffers every result set into a new DataSet, named Table, Table1 and so on by the adapter's
    /// default naming. The connection is closed before returning, so the result stays usable
    /// without it.
    /// </summary>
    public virtual DataSet ExecuteDataSet()
    {
      DataSet ds = new DataSet();
      SqlCommand cmd = new SqlCommand();
      SqlConnection conn = new SqlConnection(this.ConnectionString);
      try
      {
        cmd.Connection = conn;
        cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay]";
        cmd.CommandType = CommandType.StoredProcedure;

        SqlParameter p;
        SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        returnParam.Direction = ParameterDirection.ReturnValue;
        p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
        p.Direction = ParameterDirection.Input;
        if ((_fKDeviceSet) ||
            (! this.PIn_FKDevice.IsNull))
          p.Value = this.PIn_FKDevice;

        p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_startDateSet) ||
            (! this.PIn_StartDate.IsNull))
          p.Value = this.PIn_StartDate;

        p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_endDateSet) ||
            (! this.PIn_EndDate.IsNull))
          p.Value = this.PIn_EndDate;

        p = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKDaySet) ||
            (! this.PIn_FKDay.IsNull))
          p.Value = this.PIn_FKDay;

        p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKHighTimeIntervalSet) ||
            (! this.PIn_FKHighTimeInterval.IsNull))
          p.Value = this.PIn_FKHighTimeInterval;

        p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKLowTimeIntervalSet) ||
            (! this.PIn_FKLowTimeInterval.IsNull))
          p.Value = this.PIn_FKLowTimeInterval;

        p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKReportPeriodIntervalSet) ||
            (! this.PIn_FKReportPeriodInterval.IsNull))
          p.Value = this.PIn_FKReportPeriodInterval;

        conn.Open();

        // Fill runs on the connection that is already open and leaves it open, which is why the
        // finally block closes it.
        SqlDataAdapter da = new SqlDataAdapter(cmd);
        da.Fill(ds);
        // Only the first table is counted: result sets of 24 and 3 rows give 24. If the procedure
        // returns no result set, Tables[0] throws, and the exception propagates after cleanup.
        _recordsAffected = ds.Tables[0].Rows.Count;

        if ((returnParam.Value != null) &&
            (returnParam.Value != System.DBNull.Value))
          _returnValue = (int)returnParam.Value;

      }
      finally
      { 
        // Close runs only if Open succeeded. Dispose runs whether or not it did.
        if (conn.State == System.Data.ConnectionState.Open)
          conn.Close();
        conn.Dispose();
        cmd.Dispose();
      }        
      return ds;
    }
    /// <summary>
    /// Loads the results into the caller's DataSet under tableName. Further result sets go into
    /// tables with a number appended, for example Day1 and Day2 after Day.
    /// </summary>
    public virtual void FillDataSet(DataSet ds, string tableName)
    {
      // Both arguments are checked before any command or connection is created, so bad arguments
      // never reach the server.
      if (null == ds)
        throw new System.ArgumentNullException("ds is null");
      if ((null == tableName) ||
          (tableName.Length == 0))
        throw new System.ArgumentNullException("tableName is null or not specified");

      SqlCommand cmd = new SqlCommand();
      SqlConnection conn = new SqlConnection(this.ConnectionString);
      try
      {
        cmd.Connection = conn;
        cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay]";
        cmd.CommandType = CommandType.StoredProcedure;

        SqlParameter p;
        SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        returnParam.Direction = ParameterDirection.ReturnValue;
        p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
        p.Direction = ParameterDirection.Input;
        if ((_fKDeviceSet) ||
            (! this.PIn_FKDevice.IsNull))
          p.Value = this.PIn_FKDevice;

        p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_startDateSet) ||
            (! this.PIn_StartDate.IsNull))
          p.Value = this.PIn_StartDate;

        p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_endDateSet) ||
            (! this.PIn_EndDate.IsNull))
          p.Value = this.PIn_EndDate;

        p = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKDaySet) ||
            (! this.PIn_FKDay.IsNull))
          p.Value = this.PIn_FKDay;

        p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKHighTimeIntervalSet) ||
            (! this.PIn_FKHighTimeInterval.IsNull))
          p.Value = this.PIn_FKHighTimeInterval;

        p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKLowTimeIntervalSet) ||
            (! this.PIn_FKLowTimeInterval.IsNull))
          p.Value = this.PIn_FKLowTimeInterval;

        p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKReportPeriodIntervalSet) ||
            (! this.PIn_FKReportPeriodInterval.IsNull))
          p.Value = this.PIn_FKReportPeriodInterval;

        conn.Open();

        SqlDataAdapter da = new SqlDataAdapter(cmd);
        // Fill returns the number of rows added or refreshed in tableName by this call.
        _recordsAffected = da.Fill(ds, tableName);

        if ((returnParam.Value != null) &&
            (returnParam.Value != System.DBNull.Value))
          _returnValue = (int)returnParam.Value;

      }
      finally
      {
        if (conn.State == System.Data.ConnectionState.Open)
          conn.Close();
        conn.Dispose();
        cmd.Dispose();
      }        
    }
    /// <summary>
    /// Copies every record of the first result set into typed rows. The connection is closed before
    /// the collection is returned.
    /// </summary>
    public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowCollection Execute()
    {
      Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowCollection();
      SqlCommand cmd = new SqlCommand();
      SqlConnection conn = new SqlConnection(this.ConnectionString);
      try
      {
        cmd.Connection = conn;
        cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay]";
        cmd.CommandType = CommandType.StoredProcedure;

        SqlParameter p;
        SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        returnParam.Direction = ParameterDirection.ReturnValue;
        p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
        p.Direction = ParameterDirection.Input;
        if ((_fKDeviceSet) ||
            (! this.PIn_FKDevice.IsNull))
          p.Value = this.PIn_FKDevice;

        p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_startDateSet) ||
            (! this.PIn_StartDate.IsNull))
          p.Value = this.PIn_StartDate;

        p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
        p.Direction = ParameterDirection.Input;
        if ((_endDateSet) ||
            (! this.PIn_EndDate.IsNull))
          p.Value = this.PIn_EndDate;

        p = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKDaySet) ||
            (! this.PIn_FKDay.IsNull))
          p.Value = this.PIn_FKDay;

        p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKHighTimeIntervalSet) ||
            (! this.PIn_FKHighTimeInterval.IsNull))
          p.Value = this.PIn_FKHighTimeInterval;

        p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKLowTimeIntervalSet) ||
            (! this.PIn_FKLowTimeInterval.IsNull))
          p.Value = this.PIn_FKLowTimeInterval;

        p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
        p.Direction = ParameterDirection.Input;
        if ((_fKReportPeriodIntervalSet) ||
            (! this.PIn_FKReportPeriodInterval.IsNull))
          p.Value = this.PIn_FKReportPeriodInterval;

        conn.Open();

        // CloseConnection is not needed here because the outer finally block closes the connection
        // itself.
        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          while (reader.Read())
          {
            // Each row copies the current record at once, so moving the reader forward does not
            // alter rows already added.
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow(reader);
            coll.Add(row);
          }
        }
        finally
        {
          // Closing the reader finishes the remaining results, after which RecordsAffected is
          // final. It counts rows changed by INSERT, UPDATE or DELETE statements and is -1 when
          // only SELECT statements ran.
          if (! reader.IsClosed)
          {
            reader.Close();
            _recordsAffected = reader.RecordsAffected;
          }
        }


        // The return value is read only after the reader is closed, because SqlClient sets return
        // and output parameters once the reader closes.
        if ((returnParam.Value != null) &&
            (returnParam.Value != System.DBNull.Value))
          _returnValue = (int)returnParam.Value;

      }
      finally
      {
        // The connection was opened without CloseConnection, so it must be closed and disposed
        // here whether or not reading succeeded.
        if (conn.State == System.Data.ConnectionState.Open)
          conn.Close();
        conn.Dispose();
        cmd.Dispose();
      }        
      return coll;
    }
    #endregion

    #region - STATIC METHODS -
    /// <summary>
    /// The default constructor runs first, and its connection string is then replaced. All seven
    /// setters are called, so every parameter is sent, and passing SqlInt32.Null sends SQL NULL
    /// instead of using the procedure default. The instance is discarded, so ReturnValue and
    /// RecordsAffected cannot be read; use an instance to get them.
    /// </summary>
    static public SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKDay, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
    {
      Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay command = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay();
      command.ConnectionString = connectionString;
      command.PIn_FKDevice = fKDevice;
      command.PIn_StartDate = startDate;
      command.PIn_EndDate = endDate;
      command.PIn_FKDay = fKDay;
      command.PIn_FKHighTimeInterval = fKHighTimeInterval;
      command.PIn_FKLowTimeInterval = fKLowTimeInterval;
      command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
      // The caller owns the returned reader, just as with the instance method.
      return command.ExecuteReader();
    }
    /// <summary>
    /// Same set-up as the static ExecuteReader, but the results are buffered, so no connection
    /// remains open afterwards.
    /// </summary>
    static public DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKDay, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
    {
      Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay command = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay();
      command.ConnectionString = connectionString;
      command.PIn_FKDevice = fKDevice;
      command.PIn_StartDate = startDate;
      command.PIn_EndDate = endDate;
      command.PIn_FKDay = fKDay;
      command.PIn_FKHighTimeInterval = fKHighTimeInterval;
      command.PIn_FKLowTimeInterval = fKLowTimeInterval;
      command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
      return command.ExecuteDataSet();
    }
    /// <summary>
    /// Same set-up, returning the typed row collection. The connection is closed before the
    /// collection comes back.
    /// </summary>
    static public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowCollection  Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKDay, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
    {
      Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay command = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDay();
      command.ConnectionString = connectionString;
      command.PIn_FKDevice = fKDevice;
      command.PIn_StartDate = startDate;
      command.PIn_EndDate = endDate;
      command.PIn_FKDay = fKDay;
      command.PIn_FKHighTimeInterval = fKHighTimeInterval;
      command.PIn_FKLowTimeInterval = fKLowTimeInterval;
      command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
      return command.Execute();
    }
    #endregion
  }
}
