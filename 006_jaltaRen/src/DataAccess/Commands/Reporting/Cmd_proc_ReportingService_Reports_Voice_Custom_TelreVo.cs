namespace jaltaRen.DataAccess.Commands.Reporting {
  using System.Data;
  using System.Data.SqlClient;
  using System.Data.SqlTypes;

  /// <summary>
  /// Command class for the proc_ReportingService_Reports_Voice_Custom_TelreVo stored procedure
  /// </summary>
  public class Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo {
  /// <summary>
  /// Constructs the Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo object
  /// </summary>
    public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo() :
      this(ConnectionUtilty.GetConnectionString())
     {
     }
    protected string _connectionString = string.Empty;
    /// <summary>
    /// Starts at 0 and keeps the last assigned value across calls on the same object, because it is
    /// only overwritten when a non-null return value arrives.
    /// </summary>
    protected int _returnValue;
    /// <summary>
    /// Starts at -1 and stays -1 until Execute, ExecuteDataSet or FillDataSet assigns it.
    /// ExecuteReader never changes it.
    /// </summary>
    protected int _recordsAffected = -1;
    protected SqlDateTime _startDate = SqlDateTime.Null;
    /// <summary>
    /// Each Set flag records that the matching property was assigned, even to Null. This is how a
    /// deliberate NULL is told apart from leaving the procedure's default in place.
    /// </summary>
    protected bool _startDateSet;
    protected SqlDateTime _endDate = SqlDateTime.Null;
    protected bool _endDateSet;
    protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
    protected bool _includeDataForMonSet;
    protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
    protected bool _includeDataForTueSet;
    protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
    protected bool _includeDataForWedSet;
    protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
    protected bool _includeDataForThuSet;
    protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
    protected bool _includeDataForFriSet;
    protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
    protected bool _includeDataForSatSet;
    protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
    protected bool _includeDataForSunSet;
    protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
    protected bool _fKHighTimeIntervalSet;
    protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
    protected bool _fKLowTimeIntervalSet;
    protected SqlGuid _fKQueueGroup1 = SqlGuid.Null;
    protected bool _fKQueueGroup1Set;
    protected SqlGuid _fKQueueGroup2 = SqlGuid.Null;
    protected bool _fKQueueGroup2Set;
    protected SqlGuid _fKQueueGroup3 = SqlGuid.Null;
    protected bool _fKQueueGroup3Set;
    protected SqlGuid _fKQueueGroup4 = SqlGuid.Null;
    protected bool _fKQueueGroup4Set;
    protected SqlGuid _fKQueueGroup5 = SqlGuid.Null;
    protected bool _fKQueueGroup5Set;
  /// <summary>
  /// Constructs the Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo object
  /// </summary>
  /// <param name="connectionString">The connectionstring to use</param>
    public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo(string connectionString) {
      // This is not validated. A null or bad connection string only fails when a connection is
      // created or opened in one of the Execute methods.
      ConnectionString = connectionString;
    }
    /// <summary>
    /// Gets or sets the connection string.
    /// </summary>
    /// <value>The connection string.</value>
    public string ConnectionString {
      get {
        return _connectionString;
      }
      set {
        _connectionString = value;
      }
    }
    /// <summary>
    /// Gets the return value of the stored procedure, available after the stored
    /// procedure has been called.
    /// </summary>
    /// <value>The return value of the stored procedure.</value>
    public int ReturnValue {
      get {
        return _returnValue;
      }
    }
    /// <summary>
    /// Gets the number of rows affected, available after the stored procedure
    /// has been called
    /// </summary>
    /// <value>The number of rows affected</value>
    public int RecordsAffected {
      get {
        return _recordsAffected;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_StartDate value of the store procedure.
  /// </summary>
    public SqlDateTime PIn_StartDate {
      get {
        return _startDate;
      }
      set {
        // Setting this property always marks it as set, so it cannot be reverted to "use the
        // procedure default" on this object. Create a new instance for that.
        _startDate = value;
        _startDateSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_EndDate value of the store procedure.
  /// </summary>
    public SqlDateTime PIn_EndDate {
      get {
        return _endDate;
      }
      set {
        _endDate = value;
        _endDateSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForMon value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForMon {
      get {
        return _includeDataForMon;
      }
      set {
        _includeDataForMon = value;
        _includeDataForMonSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForTue value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForTue {
      get {
        return _includeDataForTue;
      }
      set {
        _includeDataForTue = value;
        _includeDataForTueSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForWed value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForWed {
      get {
        return _includeDataForWed;
      }
      set {
        _includeDataForWed = value;
        _includeDataForWedSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForThu value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForThu {
      get {
        return _includeDataForThu;
      }
      set {
        _includeDataForThu = value;
        _includeDataForThuSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForFri value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForFri {
      get {
        return _includeDataForFri;
      }
      set {
        _includeDataForFri = value;
        _includeDataForFriSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForSat value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForSat {
      get {
        return _includeDataForSat;
      }
      set {
        _includeDataForSat = value;
        _includeDataForSatSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_IncludeDataForSun value of the store procedure.
  /// </summary>
    public SqlBoolean PIn_IncludeDataForSun {
      get {
        return _includeDataForSun;
      }
      set {
        _includeDataForSun = value;
        _includeDataForSunSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKHighTimeInterval value of the store procedure.
  /// </summary>
    public SqlInt32 PIn_FKHighTimeInterval {
      get {
        return _fKHighTimeInterval;
      }
      set {
        _fKHighTimeInterval = value;
        _fKHighTimeIntervalSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKLowTimeInterval value of the store procedure.
  /// </summary>
    public SqlInt32 PIn_FKLowTimeInterval {
      get {
        return _fKLowTimeInterval;
      }
      set {
        _fKLowTimeInterval = value;
        _fKLowTimeIntervalSet = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKQueueGroup1 value of the store procedure.
  /// </summary>
    public SqlGuid PIn_FKQueueGroup1 {
      get {
        return _fKQueueGroup1;
      }
      set {
        _fKQueueGroup1 = value;
        _fKQueueGroup1Set = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKQueueGroup2 value of the store procedure.
  /// </summary>
    public SqlGuid PIn_FKQueueGroup2 {
      get {
        return _fKQueueGroup2;
      }
      set {
        _fKQueueGroup2 = value;
        _fKQueueGroup2Set = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKQueueGroup3 value of the store procedure.
  /// </summary>
    public SqlGuid PIn_FKQueueGroup3 {
      get {
        return _fKQueueGroup3;
      }
      set {
        _fKQueueGroup3 = value;
        _fKQueueGroup3Set = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKQueueGroup4 value of the store procedure.
  /// </summary>
    public SqlGuid PIn_FKQueueGroup4 {
      get {
        return _fKQueueGroup4;
      }
      set {
        _fKQueueGroup4 = value;
        _fKQueueGroup4Set = true;
      }
    }
  /// <summary>
  /// Sets or gets the PIn_FKQueueGroup5 value of the store procedure.
  /// </summary>
    public SqlGuid PIn_FKQueueGroup5 {
      get {
        return _fKQueueGroup5;
      }
      set {
        _fKQueueGroup5 = value;
        _fKQueueGroup5Set = true;
      }
    }
    /// <summary>
    /// Executes the stored procedure, returning a SqlDataReader pointing at the
    /// result set.  The SqlDataReader is a forward-only read only data reader
    /// which has automatically been opened, and will be the only object using the
    /// associated SqlConnection.  To use the SqlDataReader, you should call its Read
    /// method until it returns false, then call its Close method.  After the SqlDataReader
    /// has been closed the ReturnValue will be available, as will any output
    /// parameters.
    /// </summary>
    /// <returns>A SqlDataReader pointing at the
    /// result set.</returns>
    public virtual SqlDataReader ExecuteReader() {
      // Stays null if anything before ExecuteReader throws. The exception then propagates, and
      // myConnection is disposed on that path.
      SqlDataReader myResults = null;
      SqlCommand myCommand = new SqlCommand();
      SqlConnection myConnection = new SqlConnection(ConnectionString);
      try {
        myCommand.Connection = myConnection;
        myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo]";
        myCommand.CommandType = CommandType.StoredProcedure;
        // The return value is added first. Parameters are bound by name for stored procedures, so
        // their order here does not affect the call.
        SqlParameter myParm = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        myParm.Direction = ParameterDirection.ReturnValue;
        SqlParameter myParm2 = myCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
        myParm2.Direction = ParameterDirection.Input;
        // A parameter is given a value if its property was ever set, even to SqlDateTime.Null, or
        // if it holds a non-null value. If the value is never set, Value stays null, and SqlClient
        // then omits the parameter so the procedure default applies. Explicitly setting a Null
        // property sends SQL NULL instead of the default.
        if (_startDateSet || !PIn_StartDate.IsNull) {
          myParm2.Value = PIn_StartDate;
        }
        SqlParameter myParm3 = myCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
        myParm3.Direction = ParameterDirection.Input;
        if (_endDateSet || !PIn_EndDate.IsNull) {
          myParm3.Value = PIn_EndDate;
        }
        SqlParameter myParm4 = myCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
        myParm4.Direction = ParameterDirection.Input;
        if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
          myParm4.Value = PIn_IncludeDataForMon;
        }
        SqlParameter myParm5 = myCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
        myParm5.Direction = ParameterDirection.Input;
        if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
          myParm5.Value = PIn_IncludeDataForTue;
        }
        SqlParameter myParm6 = myCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
        myParm6.Direction = ParameterDirection.Input;
        if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
          myParm6.Value = PIn_IncludeDataForWed;
        }
        SqlParameter myParm7 = myCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
        myParm7.Direction = ParameterDirection.Input;
        if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
          myParm7.Value = PIn_IncludeDataForThu;
        }
        SqlParameter myParm8 = myCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
        myParm8.Direction = ParameterDirection.Input;
        if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
          myParm8.Value = PIn_IncludeDataForFri;
        }
        SqlParameter myParm9 = myCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
        myParm9.Direction = ParameterDirection.Input;
        if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
          myParm9.Value = PIn_IncludeDataForSat;
        }
        SqlParameter myParm10 = myCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
        myParm10.Direction = ParameterDirection.Input;
        if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
          myParm10.Value = PIn_IncludeDataForSun;
        }
        // The high interval is added before the low interval. Only the names matter for binding,
        // so each value must go to the property with the matching name.
        SqlParameter myParm11 = myCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        myParm11.Direction = ParameterDirection.Input;
        if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
          myParm11.Value = PIn_FKHighTimeInterval;
        }
        SqlParameter myParm12 = myCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        myParm12.Direction = ParameterDirection.Input;
        if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
          myParm12.Value = PIn_FKLowTimeInterval;
        }
        // Queue groups that are never set are left out of the call entirely. This lets the
        // procedure treat unused group slots by its own default.
        SqlParameter myParm13 = myCommand.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
        myParm13.Direction = ParameterDirection.Input;
        if (_fKQueueGroup1Set || !PIn_FKQueueGroup1.IsNull) {
          myParm13.Value = PIn_FKQueueGroup1;
        }
        SqlParameter myParm14 = myCommand.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
        myParm14.Direction = ParameterDirection.Input;
        if (_fKQueueGroup2Set || !PIn_FKQueueGroup2.IsNull) {
          myParm14.Value = PIn_FKQueueGroup2;
        }
        SqlParameter myParm15 = myCommand.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
        myParm15.Direction = ParameterDirection.Input;
        if (_fKQueueGroup3Set || !PIn_FKQueueGroup3.IsNull) {
          myParm15.Value = PIn_FKQueueGroup3;
        }
        SqlParameter myParm16 = myCommand.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
        myParm16.Direction = ParameterDirection.Input;
        if (_fKQueueGroup4Set || !PIn_FKQueueGroup4.IsNull) {
          myParm16.Value = PIn_FKQueueGroup4;
        }
        SqlParameter myParm17 = myCommand.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
        myParm17.Direction = ParameterDirection.Input;
        if (_fKQueueGroup5Set || !PIn_FKQueueGroup5.IsNull) {
          myParm17.Value = PIn_FKQueueGroup5;
        }
        myConnection.Open();
        // The reader is opened with CommandBehavior.CloseConnection and the connection is not
        // disposed here, so the caller owns it: closing the reader is the only thing that closes
        // the connection. Disposing myConnection in the finally block would break the returned
        // reader.
        myResults = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
        // With a data reader, SQL Server sends the return value only after all result sets have
        // been read, so at this point myParm.Value is normally still null. The check is then
        // false, and ReturnValue keeps its previous value, which is 0 on a fresh object.
        if (myParm.Value != null && myParm.Value != System.DBNull.Value) {
          // Reading the return value again after the caller closes the reader would need myParm,
          // which is local to this method, so ReturnValue is not refreshed later by this class.
          _returnValue = (int)myParm.Value;
        }
      }
      catch {
        myConnection.Dispose();
        throw;
      }
      finally {
        // Disposing the command does not close the reader or its connection. The returned reader
        // stays usable after this runs.
        myCommand.Dispose();
      }
      return myResults;
    }
    /// <summary>
    /// Executes the stored procedure, filling the rows of the result set into
    /// a DataTable in a DataSet.  When this method returns, the SqlConnection has
    /// been closed.
    /// </summary>
    /// <returns>A DataSet containing the result set in Table[0]</returns>
    public virtual DataSet ExecuteDataSet() {
      DataSet ds = new DataSet();
      SqlCommand myCommand = new SqlCommand();
      SqlConnection myConnection = new SqlConnection(ConnectionString);
      try {
        myCommand.Connection = myConnection;
        myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo]";
        myCommand.CommandType = CommandType.StoredProcedure;
        SqlParameter myParm = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        myParm.Direction = ParameterDirection.ReturnValue;
        SqlParameter myParm2 = myCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
        myParm2.Direction = ParameterDirection.Input;
        if (_startDateSet || !PIn_StartDate.IsNull) {
          myParm2.Value = PIn_StartDate;
        }
        SqlParameter myParm3 = myCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
        myParm3.Direction = ParameterDirection.Input;
        if (_endDateSet || !PIn_EndDate.IsNull) {
          myParm3.Value = PIn_EndDate;
        }
        SqlParameter myParm4 = myCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
        myParm4.Direction = ParameterDirection.Input;
        if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
          myParm4.Value = PIn_IncludeDataForMon;
        }
        SqlParameter myParm5 = myCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
        myParm5.Direction = ParameterDirection.Input;
        if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
          myParm5.Value = PIn_IncludeDataForTue;
        }
        SqlParameter myParm6 = myCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
        myParm6.Direction = ParameterDirection.Input;
        if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
          myParm6.Value = PIn_IncludeDataForWed;
        }
        SqlParameter myParm7 = myCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
        myParm7.Direction = ParameterDirection.Input;
        if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
          myParm7.Value = PIn_IncludeDataForThu;
        }
        SqlParameter myParm8 = myCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
        myParm8.Direction = ParameterDirection.Input;
        if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
          myParm8.Value = PIn_IncludeDataForFri;
        }
        SqlParameter myParm9 = myCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
        myParm9.Direction = ParameterDirection.Input;
        if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
          myParm9.Value = PIn_IncludeDataForSat;
        }
        SqlParameter myParm10 = myCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
        myParm10.Direction = ParameterDirection.Input;
        if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
          myParm10.Value = PIn_IncludeDataForSun;
        }
        SqlParameter myParm11 = myCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        myParm11.Direction = ParameterDirection.Input;
        if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
          myParm11.Value = PIn_FKHighTimeInterval;
        }
        SqlParameter myParm12 = myCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        myParm12.Direction = ParameterDirection.Input;
        if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
          myParm12.Value = PIn_FKLowTimeInterval;
        }
        SqlParameter myParm13 = myCommand.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
        myParm13.Direction = ParameterDirection.Input;
        if (_fKQueueGroup1Set || !PIn_FKQueueGroup1.IsNull) {
          myParm13.Value = PIn_FKQueueGroup1;
        }
        SqlParameter myParm14 = myCommand.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
        myParm14.Direction = ParameterDirection.Input;
        if (_fKQueueGroup2Set || !PIn_FKQueueGroup2.IsNull) {
          myParm14.Value = PIn_FKQueueGroup2;
        }
        SqlParameter myParm15 = myCommand.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
        myParm15.Direction = ParameterDirection.Input;
        if (_fKQueueGroup3Set || !PIn_FKQueueGroup3.IsNull) {
          myParm15.Value = PIn_FKQueueGroup3;
        }
        SqlParameter myParm16 = myCommand.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
        myParm16.Direction = ParameterDirection.Input;
        if (_fKQueueGroup4Set || !PIn_FKQueueGroup4.IsNull) {
          myParm16.Value = PIn_FKQueueGroup4;
        }
        SqlParameter myParm17 = myCommand.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
        myParm17.Direction = ParameterDirection.Input;
        if (_fKQueueGroup5Set || !PIn_FKQueueGroup5.IsNull) {
          myParm17.Value = PIn_FKQueueGroup5;
        }
        myConnection.Open();
        SqlDataAdapter mySda = new SqlDataAdapter(myCommand);
        // SqlDataAdapter.Fill reads all result sets to the end, so the return value parameter is
        // populated by the time the next check runs.
        mySda.Fill(ds);
        // ds.Tables[0] throws IndexOutOfRangeException if the procedure returns no result set. A
        // result set with no rows gives 0.
        _recordsAffected = ds.Tables[0].Rows.Count;
        // The cast assumes the procedure returns an int. The return value parameter is declared
        // SqlDbType.Int, so a non-null value is boxed as an int.
        if (myParm.Value != null && myParm.Value != System.DBNull.Value) {
          _returnValue = (int)myParm.Value;
        }
      }
      finally {
        // Fill leaves the connection in the state it found it. Because it was opened explicitly
        // above, it must be closed here, and the check avoids closing one that failed to open.
        if (myConnection.State == ConnectionState.Open) {
          myConnection.Close();
        }
        myConnection.Dispose();
        myCommand.Dispose();
      }
      return ds;
    }
    /// <summary>
    /// Executes the stored procedure, filling the rows of the result set into
    /// a given named DataTable in a DataSet.  When this method returns, the
    /// SqlConnection has been closed.  A table with the given tableName will be
    /// added to the given ds, and the result set will be placed in it.  If a table
    /// with the given name already exists in the ds, it will be overwritten with
    /// this result set.
    /// </summary>
    /// <param name="ds">The DataSet to receive the result set in a table named tableName</param>
    /// <param name="tableName">The value to use as the TableName property of the table in ds containing the data</param>
    public virtual void FillDataSet(DataSet ds, string tableName) {
      // Both checks run before any connection is created, so invalid arguments never reach the
      // database.
      if (ds == null) {
        throw new System.ArgumentNullException("ds is null");
      }
      // An empty tableName is rejected as well as null. The exception's parameter name slot
      // carries the message text as written.
      if (tableName == null || tableName.Length == 0) {
        throw new System.ArgumentNullException("tableName is null or not specified");
      }
      SqlCommand myCommand = new SqlCommand();
      SqlConnection myConnection = new SqlConnection(ConnectionString);
      try {
        myCommand.Connection = myConnection;
        myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo]";
        myCommand.CommandType = CommandType.StoredProcedure;
        SqlParameter myParm = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        myParm.Direction = ParameterDirection.ReturnValue;
        SqlParameter myParm2 = myCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
        myParm2.Direction = ParameterDirection.Input;
        if (_startDateSet || !PIn_StartDate.IsNull) {
          myParm2.Value = PIn_StartDate;
        }
        SqlParameter myParm3 = myCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
        myParm3.Direction = ParameterDirection.Input;
        if (_endDateSet || !PIn_EndDate.IsNull) {
          myParm3.Value = PIn_EndDate;
        }
        SqlParameter myParm4 = myCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
        myParm4.Direction = ParameterDirection.Input;
        if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
          myParm4.Value = PIn_IncludeDataForMon;
        }
        SqlParameter myParm5 = myCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
        myParm5.Direction = ParameterDirection.Input;
        if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
          myParm5.Value = PIn_IncludeDataForTue;
        }
        SqlParameter myParm6 = myCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
        myParm6.Direction = ParameterDirection.Input;
        if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
          myParm6.Value = PIn_IncludeDataForWed;
        }
        SqlParameter myParm7 = myCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
        myParm7.Direction = ParameterDirection.Input;
        if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
          myParm7.Value = PIn_IncludeDataForThu;
        }
        SqlParameter myParm8 = myCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
        myParm8.Direction = ParameterDirection.Input;
        if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
          myParm8.Value = PIn_IncludeDataForFri;
        }
        SqlParameter myParm9 = myCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
        myParm9.Direction = ParameterDirection.Input;
        if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
          myParm9.Value = PIn_IncludeDataForSat;
        }
        SqlParameter myParm10 = myCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
        myParm10.Direction = ParameterDirection.Input;
        if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
          myParm10.Value = PIn_IncludeDataForSun;
        }
        SqlParameter myParm11 = myCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        myParm11.Direction = ParameterDirection.Input;
        if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
          myParm11.Value = PIn_FKHighTimeInterval;
        }
        SqlParameter myParm12 = myCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        myParm12.Direction = ParameterDirection.Input;
        if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
          myParm12.Value = PIn_FKLowTimeInterval;
        }
        SqlParameter myParm13 = myCommand.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
        myParm13.Direction = ParameterDirection.Input;
        if (_fKQueueGroup1Set || !PIn_FKQueueGroup1.IsNull) {
          myParm13.Value = PIn_FKQueueGroup1;
        }
        SqlParameter myParm14 = myCommand.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
        myParm14.Direction = ParameterDirection.Input;
        if (_fKQueueGroup2Set || !PIn_FKQueueGroup2.IsNull) {
          myParm14.Value = PIn_FKQueueGroup2;
        }
        SqlParameter myParm15 = myCommand.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
        myParm15.Direction = ParameterDirection.Input;
        if (_fKQueueGroup3Set || !PIn_FKQueueGroup3.IsNull) {
          myParm15.Value = PIn_FKQueueGroup3;
        }
        SqlParameter myParm16 = myCommand.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
        myParm16.Direction = ParameterDirection.Input;
        if (_fKQueueGroup4Set || !PIn_FKQueueGroup4.IsNull) {
          myParm16.Value = PIn_FKQueueGroup4;
        }
        SqlParameter myParm17 = myCommand.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
        myParm17.Direction = ParameterDirection.Input;
        if (_fKQueueGroup5Set || !PIn_FKQueueGroup5.IsNull) {
          myParm17.Value = PIn_FKQueueGroup5;
        }
        myConnection.Open();
        SqlDataAdapter mySda = new SqlDataAdapter(myCommand);
        // Fill(ds, tableName) adds the table if it is missing. Otherwise it merges rows into the
        // existing table, and rows whose primary key matches are updated.
        mySda.Fill(ds, tableName);
        // This counts the rows of the table named tableName, whatever other tables ds holds.
        _recordsAffected = ds.Tables[tableName].Rows.Count;
        if (myParm.Value != null && myParm.Value != System.DBNull.Value) {
          _returnValue = (int)myParm.Value;
        }
      }
      finally {
        if (myConnection.State == ConnectionState.Open) {
          myConnection.Close();
        }
        myConnection.Dispose();
        myCommand.Dispose();
      }
    }
    /// <summary>
    /// Executes the stored procedure, returning a strongly-typed collection
    /// of rows of the result set.  When this method returns, the SqlConnection
    /// has been closed.
    /// </summary>
    /// <returns>A collection of result set rows</returns>
    public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowCollection Execute() {
      // The collection is created before the query runs, so an empty result set returns an empty
      // collection, not null.
      Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowCollection myResults = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowCollection();
      SqlCommand myCommand = new SqlCommand();
      SqlConnection myConnection = new SqlConnection(ConnectionString);
      try {
        myCommand.Connection = myConnection;
        myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo]";
        myCommand.CommandType = CommandType.StoredProcedure;
        SqlParameter myParm = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
        myParm.Direction = ParameterDirection.ReturnValue;
        SqlParameter myParm2 = myCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
        myParm2.Direction = ParameterDirection.Input;
        if (_startDateSet || !PIn_StartDate.IsNull) {
          myParm2.Value = PIn_StartDate;
        }
        SqlParameter myParm3 = myCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
        myParm3.Direction = ParameterDirection.Input;
        if (_endDateSet || !PIn_EndDate.IsNull) {
          myParm3.Value = PIn_EndDate;
        }
        SqlParameter myParm4 = myCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
        myParm4.Direction = ParameterDirection.Input;
        if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
          myParm4.Value = PIn_IncludeDataForMon;
        }
        SqlParameter myParm5 = myCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
        myParm5.Direction = ParameterDirection.Input;
        if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
          myParm5.Value = PIn_IncludeDataForTue;
        }
        SqlParameter myParm6 = myCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
        myParm6.Direction = ParameterDirection.Input;
        if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
          myParm6.Value = PIn_IncludeDataForWed;
        }
        SqlParameter myParm7 = myCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
        myParm7.Direction = ParameterDirection.Input;
        if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
          myParm7.Value = PIn_IncludeDataForThu;
        }
        SqlParameter myParm8 = myCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
        myParm8.Direction = ParameterDirection.Input;
        if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
          myParm8.Value = PIn_IncludeDataForFri;
        }
        SqlParameter myParm9 = myCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
        myParm9.Direction = ParameterDirection.Input;
        if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
          myParm9.Value = PIn_IncludeDataForSat;
        }
        SqlParameter myParm10 = myCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
        myParm10.Direction = ParameterDirection.Input;
        if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
          myParm10.Value = PIn_IncludeDataForSun;
        }
        SqlParameter myParm11 = myCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
        myParm11.Direction = ParameterDirection.Input;
        if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
          myParm11.Value = PIn_FKHighTimeInterval;
        }
        SqlParameter myParm12 = myCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
        myParm12.Direction = ParameterDirection.Input;
        if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
          myParm12.Value = PIn_FKLowTimeInterval;
        }
        SqlParameter myParm13 = myCommand.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
        myParm13.Direction = ParameterDirection.Input;
        if (_fKQueueGroup1Set || !PIn_FKQueueGroup1.IsNull) {
          myParm13.Value = PIn_FKQueueGroup1;
        }
        SqlParameter myParm14 = myCommand.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
        myParm14.Direction = ParameterDirection.Input;
        if (_fKQueueGroup2Set || !PIn_FKQueueGroup2.IsNull) {
          myParm14.Value = PIn_FKQueueGroup2;
        }
        SqlParameter myParm15 = myCommand.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
        myParm15.Direction = ParameterDirection.Input;
        if (_fKQueueGroup3Set || !PIn_FKQueueGroup3.IsNull) {
          myParm15.Value = PIn_FKQueueGroup3;
        }
        SqlParameter myParm16 = myCommand.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
        myParm16.Direction = ParameterDirection.Input;
        if (_fKQueueGroup4Set || !PIn_FKQueueGroup4.IsNull) {
          myParm16.Value = PIn_FKQueueGroup4;
        }
        SqlParameter myParm17 = myCommand.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
        myParm17.Direction = ParameterDirection.Input;
        if (_fKQueueGroup5Set || !PIn_FKQueueGroup5.IsNull) {
          myParm17.Value = PIn_FKQueueGroup5;
        }
        myConnection.Open();
        SqlDataReader rdr = null;
        try {
          // There is no CloseConnection flag here, because the outer finally closes and disposes
          // the connection itself after the rows are copied.
          rdr = myCommand.ExecuteReader();
          while (rdr.Read()) {
            // Each row object is built from the reader's current position, so it must be created
            // before the next Read call advances the reader.
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow myItem = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow(rdr);
            myResults.Add(myItem);
          }
        }
        finally {
          if (rdr != null) {
            // If the reader was already closed, _recordsAffected keeps its previous value, -1 on a
            // fresh object.
            if (!rdr.IsClosed) {
              rdr.Close();
              // RecordsAffected is read only after Close, because SqlDataReader reports the final
              // count once the reader is closed. For a procedure that only selects, this is
              // usually -1, not the number of rows read.
              _recordsAffected = rdr.RecordsAffected;
             }
          }
        }
        // The return value is read here, after the reader is closed, because that is when SQL
        // Server has delivered it. This is the opposite of the order in ExecuteReader.
        if (myParm.Value != null && myParm.Value != System.DBNull.Value) {
          _returnValue = (int)myParm.Value;
        }
      }
      finally {
        if (myConnection.State == ConnectionState.Open) {
          myConnection.Close();
        }
        myConnection.Dispose();
        myCommand.Dispose();
      }
      return myResults;
    }
  /// <summary>
  /// Creates a new  object an fills the passed in parameters
  /// and executes the stored procedure, returning a SqlDataReader pointing at the
  /// result set.  The SqlDataReader is a forward-only read only data reader
  /// which has automatically been opened, and will be the only object using the
  /// associated SqlConnection.  To use the SqlDataReader, you should call its Read
  /// method until it returns false, then call its Close method.  After the SqlDataReader
  /// has been closed the ReturnValue of the procedure will be available, as will any
  /// output parameters
  /// </summary>
  /// <returns>The SqlDataReader pointing at the result set</returns>
    public static SqlDataReader ExecuteReader(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5) {
      // The default constructor reads ConnectionUtilty.GetConnectionString() first, and the next
      // line then replaces that value with the connectionString argument.
      Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo myParms = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo();
      myParms.ConnectionString = connectionString;
      // Every property is assigned, so every parameter is sent, and any Null argument is passed as
      // SQL NULL rather than omitted. This means these static overloads never fall back to
      // procedure defaults.
      myParms.PIn_StartDate = startDate;
      myParms.PIn_EndDate = endDate;
      myParms.PIn_IncludeDataForMon = includeDataForMon;
      myParms.PIn_IncludeDataForTue = includeDataForTue;
      myParms.PIn_IncludeDataForWed = includeDataForWed;
      myParms.PIn_IncludeDataForThu = includeDataForThu;
      myParms.PIn_IncludeDataForFri = includeDataForFri;
      myParms.PIn_IncludeDataForSat = includeDataForSat;
      myParms.PIn_IncludeDataForSun = includeDataForSun;
      myParms.PIn_FKHighTimeInterval = fKHighTimeInterval;
      myParms.PIn_FKLowTimeInterval = fKLowTimeInterval;
      myParms.PIn_FKQueueGroup1 = fKQueueGroup1;
      myParms.PIn_FKQueueGroup2 = fKQueueGroup2;
      myParms.PIn_FKQueueGroup3 = fKQueueGroup3;
      myParms.PIn_FKQueueGroup4 = fKQueueGroup4;
      myParms.PIn_FKQueueGroup5 = fKQueueGroup5;
      // The temporary object is not kept, so ReturnValue from this call cannot be read by the
      // caller. The returned reader also owns the open connection.
      return myParms.ExecuteReader();
    }
  /// <summary>
  /// Creates a new  object an fills the passed in parameters
  /// and executes the stored procedure, filling the rows of the result set into
  /// a DataTable in a DataSet.  When this method returns, the SqlConnection has
  /// been closed.
  /// </summary>
  /// <returns>A DataSet containing the result set in Table[0]</returns>
    public static DataSet ExecuteDataSet(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5) {
      Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo myParms = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo();
      myParms.ConnectionString = connectionString;
      myParms.PIn_StartDate = startDate;
      myParms.PIn_EndDate = endDate;
      myParms.PIn_IncludeDataForMon = includeDataForMon;
      myParms.PIn_IncludeDataForTue = includeDataForTue;
      myParms.PIn_IncludeDataForWed = includeDataForWed;
      myParms.PIn_IncludeDataForThu = includeDataForThu;
      myParms.PIn_IncludeDataForFri = includeDataForFri;
      myParms.PIn_IncludeDataForSat = includeDataForSat;
      myParms.PIn_IncludeDataForSun = includeDataForSun;
      myParms.PIn_FKHighTimeInterval = fKHighTimeInterval;
      myParms.PIn_FKLowTimeInterval = fKLowTimeInterval;
      myParms.PIn_FKQueueGroup1 = fKQueueGroup1;
      myParms.PIn_FKQueueGroup2 = fKQueueGroup2;
      myParms.PIn_FKQueueGroup3 = fKQueueGroup3;
      myParms.PIn_FKQueueGroup4 = fKQueueGroup4;
      myParms.PIn_FKQueueGroup5 = fKQueueGroup5;
      // ReturnValue and RecordsAffected are set on the temporary object only and are lost when
      // this method returns.
      return myParms.ExecuteDataSet();
    }
  /// <summary>
  /// Creates a new  object an fills the passed in parameters
  /// and executes the stored procedure, returning a strongly-typed collection
  /// of rows of the result set.  When this method returns, the SqlConnection
  /// has been closed.
  /// </summary>
  /// <returns>A collection of result set rows</returns>
    public static Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowCollection Execute(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5) {
      Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo myParms = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo();
      myParms.ConnectionString = connectionString;
      myParms.PIn_StartDate = startDate;
      myParms.PIn_EndDate = endDate;
      myParms.PIn_IncludeDataForMon = includeDataForMon;
      myParms.PIn_IncludeDataForTue = includeDataForTue;
      myParms.PIn_IncludeDataForWed = includeDataForWed;
      myParms.PIn_IncludeDataForThu = includeDataForThu;
      myParms.PIn_IncludeDataForFri = includeDataForFri;
      myParms.PIn_IncludeDataForSat = includeDataForSat;
      myParms.PIn_IncludeDataForSun = includeDataForSun;
      myParms.PIn_FKHighTimeInterval = fKHighTimeInterval;
      myParms.PIn_FKLowTimeInterval = fKLowTimeInterval;
      myParms.PIn_FKQueueGroup1 = fKQueueGroup1;
      myParms.PIn_FKQueueGroup2 = fKQueueGroup2;
      myParms.PIn_FKQueueGroup3 = fKQueueGroup3;
      myParms.PIn_FKQueueGroup4 = fKQueueGroup4;
      myParms.PIn_FKQueueGroup5 = fKQueueGroup5;
      // The row collection is the only result available to the caller. The return value and row
      // count stay on the discarded object.
      return myParms.Execute();
    }
  }
}
