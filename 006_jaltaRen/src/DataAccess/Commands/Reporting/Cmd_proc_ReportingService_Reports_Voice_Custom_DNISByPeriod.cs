  /*
   * Runs the stored procedure [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByPeriod] with
   * a device id, a date range, seven per-weekday bit flags and three integer interval keys, and
   * returns its rows in one of four shapes: an open SqlDataReader, a new DataSet, rows added to a
   * caller's DataSet under a chosen table name, or a typed row collection. Callers either set the
   * PIn_ properties on an instance and then call one execute method, or pass every value to a
   * static overload that does both steps. Each execute method builds a new SqlCommand with a
   * return-value parameter plus the same thirteen input parameters, opens its own connection from
   * ConnectionString, and copies the procedure's return value into ReturnValue when it arrives.
   * Parameter values and their Set flags live on the instance and are never reset, so repeated
   * calls on one object send the same values again. Row counts go to RecordsAffected, which
   * ExecuteReader leaves untouched.
   */
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using System.Data.SqlTypes;

  namespace jaltaRen.DataAccess.Commands.Reporting
  {
      /// <summary>
      /// Holds the inputs for one stored procedure and runs it; all state sits in instance fields,
      /// so an instance that is reused keeps its earlier parameters, return value and row count
      /// until each is overwritten.
      /// </summary>
      public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod
      {               
          /// <summary>
          /// Starts at 0 and is written only when the return-value parameter comes back non-null,
          /// so after a call where it did not arrive it still shows 0 or the value left by an
          /// earlier call.
          /// </summary>
          protected int _returnValue;
        
          /// <summary>
          /// One flag per input parameter, switched on by the matching PIn_ setter whatever value
          /// is assigned, Null included, and never switched off. A flag that is on makes every
          /// execute method give that parameter a Value, so an explicit Null is sent to the
          /// procedure as DB NULL instead of leaving the parameter without a value.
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
          /// Takes its connection string from ConnectionUtilty.GetConnectionString() and passes it
          /// to the string constructor; the static overloads use this constructor and then replace
          /// ConnectionString, so that call runs even when its result is not used.
          /// </summary>
          public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod() : this(ConnectionUtilty.GetConnectionString())
          {                                        
          }                
        
          /// <summary>
          /// Both constructors assign this through the ConnectionString property, so the empty
          /// initial value is replaced before any execute method can read it.
          /// </summary>
          protected string _connectionString = string.Empty;
          /// <summary>
          /// Holds -1 until a call completes. ExecuteDataSet stores the row count of the first
          /// table, FillDataSet that of the table named tableName. Execute stores the reader's
          /// RecordsAffected.
          /// </summary>
          protected int _recordsAffected = -1;
        
          /// <summary>
          /// Every input starts as its type's Null. Together with the Set flags this tells apart a
          /// parameter that was never touched (Null, flag off) from one explicitly set to Null
          /// (Null, flag on).
          /// </summary>
          protected SqlGuid _fKDevice = SqlGuid.Null;
          protected SqlDateTime _startDate = SqlDateTime.Null;
          protected SqlDateTime _endDate = SqlDateTime.Null;
          protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
          protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
          protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
          protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
          protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
          protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
          protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
          protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
          protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
          protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        
          /// <summary>
          /// Stores the string without checking it; a malformed string fails only when an execute
          /// method constructs its SqlConnection, and a wrong database fails only when that
          /// connection is opened.
          /// </summary>
          public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod(string connectionString)
          {
              ConnectionString = connectionString;
          }
        
          /// <summary>
          /// Each execute method reads this when it creates its connection, so changing it between
          /// calls sends later calls to the new target while earlier readers keep their own
          /// connection.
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
          /// Read-only to callers; only the execute methods write it, and only when the procedure's
          /// return value is present.
          /// </summary>
          public int ReturnValue
          {
              get
              {
                  return _returnValue;
              }
          }
        
          /// <summary>
          /// Shows -1 until ExecuteDataSet, FillDataSet or Execute writes it, and keeps the last
          /// written count across later calls, including calls to ExecuteReader.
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
          /// <summary>
          /// Sent as SqlDbType.DateTime. SqlDateTime itself rejects values outside the SQL Server
          /// datetime range when it is constructed, so an out-of-range date fails in the caller
          /// before this setter runs.
          /// </summary>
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
          /// <summary>
          /// Each weekday property follows the same pattern: the SqlBoolean is sent as a bit, True
          /// as 1 and False as 0, and assigning SqlBoolean.Null sends DB NULL because the flag is
          /// turned on.
          /// </summary>
          public SqlBoolean PIn_IncludeDataForMon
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
          /// Sent as SqlDbType.Int. No setter here checks the value or compares it with
          /// PIn_FKLowTimeInterval; whatever integer is assigned is passed through.
          /// </summary>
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
          /// Sent as SqlDbType.Int with the same set-flag rule as the other inputs.
          /// </summary>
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
          /// <summary>
          /// Sent as SqlDbType.Int with the same set-flag rule as the other inputs.
          /// </summary>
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
        
          /// <summary>
          /// Returns a reader that is still open on its own connection; the connection closes when
          /// the caller closes or disposes the reader, so the caller owns it and must release it.
          /// ReturnValue may stay unchanged, and RecordsAffected is not written.
          /// </summary>
          public virtual SqlDataReader ExecuteReader()
          {
              SqlDataReader rdr = null;
          
              // The command and connection are created before the try, so a malformed connection
              // string throws from the SqlConnection constructor before any cleanup is needed.
              SqlCommand cmd = new SqlCommand();
              SqlConnection cnn = new SqlConnection(this.ConnectionString);
              try
              {
                  cmd.Connection = cnn;
                  // Runs the named procedure directly; with CommandType.StoredProcedure the
                  // parameter names below must match the procedure's own parameter names.
                  cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByPeriod]";
                  cmd.CommandType = CommandType.StoredProcedure;
                  // Added first with ReturnValue direction, so after execution its Value holds the
                  // integer the procedure returns, or stays null if it has not arrived yet.
                  SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                  prm.Direction = ParameterDirection.ReturnValue;
                  SqlParameter prm1 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                  prm1.Direction = ParameterDirection.Input;
                  // Gives the parameter a value when the setter ran or when the field is non-Null,
                  // which also covers a subclass writing the protected field directly. Example:
                  // never set, field SqlGuid.Null, flag false, so Value stays null and ADO.NET
                  // sends no @FKDevice; the procedure then uses its declared default or, if it has
                  // none, rejects the call. Set to SqlGuid.Null, the flag is true and DB NULL is
                  // sent.
                  if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                  {
                      prm1.Value = this.PIn_FKDevice;
                  }
                  SqlParameter prm2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                  prm2.Direction = ParameterDirection.Input;
                  if (_startDateSet || !this.PIn_StartDate.IsNull)
                  {
                      prm2.Value = this.PIn_StartDate;
                  }
                  SqlParameter prm3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                  prm3.Direction = ParameterDirection.Input;
                  if (_endDateSet || !this.PIn_EndDate.IsNull)
                  {
                      prm3.Value = this.PIn_EndDate;
                  }
                  // The seven weekday parameters use the same rule one by one, so a caller can set
                  // some days explicitly and leave the others to the procedure's defaults.
                  SqlParameter prm4 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                  prm4.Direction = ParameterDirection.Input;
                  if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                  {
                      prm4.Value = this.PIn_IncludeDataForMon;
                  }
                  SqlParameter prm5 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                  prm5.Direction = ParameterDirection.Input;
                  if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                  {
                      prm5.Value = this.PIn_IncludeDataForTue;
                  }
                  SqlParameter prm6 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                  prm6.Direction = ParameterDirection.Input;
                  if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                  {
                      prm6.Value = this.PIn_IncludeDataForWed;
                  }
                  SqlParameter prm7 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                  prm7.Direction = ParameterDirection.Input;
                  if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                  {
                      prm7.Value = this.PIn_IncludeDataForThu;
                  }
                  SqlParameter prm8 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                  prm8.Direction = ParameterDirection.Input;
                  if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                  {
                      prm8.Value = this.PIn_IncludeDataForFri;
                  }
                  SqlParameter prm9 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                  prm9.Direction = ParameterDirection.Input;
                  if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                  {
                      prm9.Value = this.PIn_IncludeDataForSat;
                  }
                  SqlParameter prm10 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                  prm10.Direction = ParameterDirection.Input;
                  if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                  {
                      prm10.Value = this.PIn_IncludeDataForSun;
                  }
                  // The three interval keys are added in the order high, low, report period, each
                  // with the same set-flag rule.
                  SqlParameter prm11 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                  prm11.Direction = ParameterDirection.Input;
                  if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                  {
                      prm11.Value = this.PIn_FKHighTimeInterval;
                  }
                  SqlParameter prm12 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                  prm12.Direction = ParameterDirection.Input;
                  if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                  {
                      prm12.Value = this.PIn_FKLowTimeInterval;
                  }
                  SqlParameter prm13 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                  prm13.Direction = ParameterDirection.Input;
                  if (_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                  {
                      prm13.Value = this.PIn_FKReportPeriodInterval;
                  }
              
                  // The connection is opened only after every parameter is built, so exceptions
                  // while building parameters leave nothing open.
                  cnn.Open();
                  // CloseConnection ties the connection's lifetime to the reader: closing the
                  // reader closes the connection, which is why this method cannot close it itself.
                  rdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);                
                  // SQL Server sends the return value after the result rows, so with the reader
                  // just opened this parameter may still be null; the check then leaves
                  // _returnValue at its earlier value instead of failing the cast.
                  if (prm.Value != null && prm.Value != System.DBNull.Value)
                  {
                      _returnValue = (int)prm.Value;
                  }
              
              }
              finally
              {
                  // Disposing the command does not close the connection, which the returned reader
                  // still needs. When no reader was created, nothing else will close it.
                  if (rdr == null)
                  {
                      cnn.Dispose();
                  }
                  cmd.Dispose();
              }
          
              // Reached only when ExecuteReader succeeded; if opening or executing threw, the
              // finally block has already disposed the connection and the exception propagates
              // instead.
              return rdr;
          }
        
          /// <summary>
          /// Runs the procedure into a new DataSet that is fully loaded before returning, so the
          /// connection is closed on return. RecordsAffected is set to the row count of the first
          /// result set only.
          /// </summary>
          public virtual DataSet ExecuteDataSet()
          {
              // A new DataSet per call; it is returned only if everything in the try succeeds.
              DataSet ds = new DataSet();
              SqlCommand cmd = new SqlCommand();
              SqlConnection cnn = new SqlConnection(this.ConnectionString);
              try
              {
                                                                                                                
                  cmd.Connection = cnn;
                  cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByPeriod]";
                  cmd.CommandType = CommandType.StoredProcedure;
                  SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                  prm.Direction = ParameterDirection.ReturnValue;
                  SqlParameter prm1 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                  prm1.Direction = ParameterDirection.Input;
                  // Same parameter rule as in ExecuteReader: a value is sent when the setter ran
                  // or the field is non-Null, otherwise the parameter is left without a value.
                  if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                  {
                      prm1.Value = this.PIn_FKDevice;
                  }
                  SqlParameter prm2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                  prm2.Direction = ParameterDirection.Input;
                  if (_startDateSet || !this.PIn_StartDate.IsNull)
                  {
                      prm2.Value = this.PIn_StartDate;
                  }
                  SqlParameter prm3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                  prm3.Direction = ParameterDirection.Input;
                  if (_endDateSet || !this.PIn_EndDate.IsNull)
                  {
                      prm3.Value = this.PIn_EndDate;
                  }
                  SqlParameter prm4 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                  prm4.Direction = ParameterDirection.Input;
                  if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                  {
                      prm4.Value = this.PIn_IncludeDataForMon;
                  }
                  SqlParameter prm5 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                  prm5.Direction = ParameterDirection.Input;
                  if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                  {
                      prm5.Value = this.PIn_IncludeDataForTue;
                  }
                  SqlParameter prm6 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                  prm6.Direction = ParameterDirection.Input;
                  if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                  {
                      prm6.Value = this.PIn_IncludeDataForWed;
                  }
                  SqlParameter prm7 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                  prm7.Direction = ParameterDirection.Input;
                  if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                  {
                      prm7.Value = this.PIn_IncludeDataForThu;
                  }
                  SqlParameter prm8 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                  prm8.Direction = ParameterDirection.Input;
                  if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                  {
                      prm8.Value = this.PIn_IncludeDataForFri;
                  }
                  SqlParameter prm9 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                  prm9.Direction = ParameterDirection.Input;
                  if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                  {
                      prm9.Value = this.PIn_IncludeDataForSat;
                  }
                  SqlParameter prm10 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                  prm10.Direction = ParameterDirection.Input;
                  if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                  {
                      prm10.Value = this.PIn_IncludeDataForSun;
                  }
                  SqlParameter prm11 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                  prm11.Direction = ParameterDirection.Input;
                  if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                  {
                      prm11.Value = this.PIn_FKHighTimeInterval;
                  }
                  SqlParameter prm12 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                  prm12.Direction = ParameterDirection.Input;
                  if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                  {
                      prm12.Value = this.PIn_FKLowTimeInterval;
                  }
                  SqlParameter prm13 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                  prm13.Direction = ParameterDirection.Input;
                  if (_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                  {
                      prm13.Value = this.PIn_FKReportPeriodInterval;
                  }
              
                  // Opened explicitly before Fill; Fill then leaves the connection open, and the
                  // finally block below closes it.
                  cnn.Open();
                  // The adapter uses cmd as its SelectCommand, so it runs the procedure with the
                  // parameters built above.
                  SqlDataAdapter da = new SqlDataAdapter(cmd);
                  // Each result set becomes its own table with the adapter's default names.
                  // Example: a procedure returning two result sets yields tables "Table" and
                  // "Table1".
                  da.Fill(ds);               
                  // Counts only the first table's rows, so rows in any later result set are not
                  // included. If the procedure returns no result set, the DataSet has no tables
                  // and this indexer throws.
                  _recordsAffected = ds.Tables[0].Rows.Count;
                  // Fill has finished reading every result set by now, so the return-value
                  // parameter has been filled if the procedure returned one.
                  if (prm.Value != null && prm.Value != System.DBNull.Value)
                  {
                      _returnValue = (int)prm.Value;
                  }
              
              }
              finally
              {
                  // Closes before disposing; this runs whether Fill succeeded or threw, so the
                  // connection is released in both cases.
                  if (cnn.State == ConnectionState.Open)
                  {
                      cnn.Close();
                  }
                  cnn.Dispose();
                  cmd.Dispose();
              }
          
              // The caller owns the returned DataSet; nothing here holds a reference to it.
              return ds;
          }

          /// <summary>
          /// Loads the procedure's rows into a DataSet the caller supplies, under tableName. If a
          /// table with that name already exists, Fill adds the rows to it rather than replacing
          /// it, refreshing rows whose primary key matches when the table has one.
          /// </summary>
          public virtual void FillDataSet(DataSet ds, string tableName)
          {
              // Both arguments are checked before any command or connection is created, so a bad
              // argument costs no database work.
              if (ds == null)
              {
                  throw new ArgumentNullException("ds is null");
              }
              // An empty name is rejected the same way as a null one.
              if (tableName == null || tableName.Length == 0)
              {
                  throw new ArgumentNullException("tableName is null or not specified");
              }
              SqlCommand cmd = new SqlCommand();
              SqlConnection cnn = new SqlConnection(this.ConnectionString);
              try
              {
                  cmd.Connection = cnn;
                  cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByPeriod]";
                  cmd.CommandType = CommandType.StoredProcedure;
                  SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                  prm.Direction = ParameterDirection.ReturnValue;
                  SqlParameter prm1 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                  prm1.Direction = ParameterDirection.Input;
                  if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                  {
                      prm1.Value = this.PIn_FKDevice;
                  }
                  SqlParameter prm2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                  prm2.Direction = ParameterDirection.Input;
                  if (_startDateSet || !this.PIn_StartDate.IsNull)
                  {
                      prm2.Value = this.PIn_StartDate;
                  }
                  SqlParameter prm3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                  prm3.Direction = ParameterDirection.Input;
                  if (_endDateSet || !this.PIn_EndDate.IsNull)
                  {
                      prm3.Value = this.PIn_EndDate;
                  }
                  SqlParameter prm4 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                  prm4.Direction = ParameterDirection.Input;
                  if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                  {
                      prm4.Value = this.PIn_IncludeDataForMon;
                  }
                  SqlParameter prm5 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                  prm5.Direction = ParameterDirection.Input;
                  if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                  {
                      prm5.Value = this.PIn_IncludeDataForTue;
                  }
                  SqlParameter prm6 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                  prm6.Direction = ParameterDirection.Input;
                  if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                  {
                      prm6.Value = this.PIn_IncludeDataForWed;
                  }
                  SqlParameter prm7 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                  prm7.Direction = ParameterDirection.Input;
                  if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                  {
                      prm7.Value = this.PIn_IncludeDataForThu;
                  }
                  SqlParameter prm8 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                  prm8.Direction = ParameterDirection.Input;
                  if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                  {
                      prm8.Value = this.PIn_IncludeDataForFri;
                  }
                  SqlParameter prm9 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                  prm9.Direction = ParameterDirection.Input;
                  if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                  {
                      prm9.Value = this.PIn_IncludeDataForSat;
                  }
                  SqlParameter prm10 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                  prm10.Direction = ParameterDirection.Input;
                  if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                  {
                      prm10.Value = this.PIn_IncludeDataForSun;
                  }
                  SqlParameter prm11 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                  prm11.Direction = ParameterDirection.Input;
                  if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                  {
                      prm11.Value = this.PIn_FKHighTimeInterval;
                  }
                  SqlParameter prm12 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                  prm12.Direction = ParameterDirection.Input;
                  if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                  {
                      prm12.Value = this.PIn_FKLowTimeInterval;
                  }
                  SqlParameter prm13 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                  prm13.Direction = ParameterDirection.Input;
                  if (_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                  {
                      prm13.Value = this.PIn_FKReportPeriodInterval;
                  }
              
                  cnn.Open();
                  SqlDataAdapter da = new SqlDataAdapter(cmd);
                  // The first result set goes into tableName and any further ones into numbered
                  // names. Example: tableName "Report" with two result sets fills "Report" and
                  // "Report1".
                  da.Fill(ds, tableName);               
                  // Reads the count from the table that was just filled under tableName.
                  _recordsAffected = ds.Tables[tableName].Rows.Count;
                  // Read after Fill has consumed all results, so the return value is present if
                  // the procedure set one.
                  if (prm.Value != null && prm.Value != System.DBNull.Value)
                  {
                      _returnValue = (int)prm.Value;
                  }
              
              }
              finally
              {
                  // Runs whether Fill succeeded or threw; the caller's DataSet may already hold
                  // some rows if the failure came partway through.
                  if (cnn.State == ConnectionState.Open)
                  {
                      cnn.Close();
                  }
                  cnn.Dispose();
                  cmd.Dispose();
              }
          }
        
          /// <summary>
          /// Reads every row of the first result set into a new collection and closes the
          /// connection before returning, so the caller gets plain objects with no open database
          /// resources.
          /// </summary>
          public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRowCollection Execute()
          {
              // Created before the call so that a procedure returning no rows yields an empty
              // collection rather than null.
              Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRowCollection();
          
              SqlCommand cmd = new SqlCommand();
              SqlConnection cnn = new SqlConnection(this.ConnectionString);
              try
              {
                  cmd.Connection = cnn;
                  cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByPeriod]";
                  cmd.CommandType = CommandType.StoredProcedure;
                  SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                  prm.Direction = ParameterDirection.ReturnValue;
                  SqlParameter prm1 = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                  prm1.Direction = ParameterDirection.Input;
                  if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
                  {
                      prm1.Value = this.PIn_FKDevice;
                  }
                  SqlParameter prm2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                  prm2.Direction = ParameterDirection.Input;
                  if (_startDateSet || !this.PIn_StartDate.IsNull)
                  {
                      prm2.Value = this.PIn_StartDate;
                  }
                  SqlParameter prm3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                  prm3.Direction = ParameterDirection.Input;
                  if (_endDateSet || !this.PIn_EndDate.IsNull)
                  {
                      prm3.Value = this.PIn_EndDate;
                  }
                  SqlParameter prm4 = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                  prm4.Direction = ParameterDirection.Input;
                  if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                  {
                      prm4.Value = this.PIn_IncludeDataForMon;
                  }
                  SqlParameter prm5 = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                  prm5.Direction = ParameterDirection.Input;
                  if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                  {
                      prm5.Value = this.PIn_IncludeDataForTue;
                  }
                  SqlParameter prm6 = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                  prm6.Direction = ParameterDirection.Input;
                  if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                  {
                      prm6.Value = this.PIn_IncludeDataForWed;
                  }
                  SqlParameter prm7 = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                  prm7.Direction = ParameterDirection.Input;
                  if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                  {
                      prm7.Value = this.PIn_IncludeDataForThu;
                  }
                  SqlParameter prm8 = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                  prm8.Direction = ParameterDirection.Input;
                  if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                  {
                      prm8.Value = this.PIn_IncludeDataForFri;
                  }
                  SqlParameter prm9 = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                  prm9.Direction = ParameterDirection.Input;
                  if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                  {
                      prm9.Value = this.PIn_IncludeDataForSat;
                  }
                  SqlParameter prm10 = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                  prm10.Direction = ParameterDirection.Input;
                  if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                  {
                      prm10.Value = this.PIn_IncludeDataForSun;
                  }
                  SqlParameter prm11 = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                  prm11.Direction = ParameterDirection.Input;
                  if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                  {
                      prm11.Value = this.PIn_FKHighTimeInterval;
                  }
                  SqlParameter prm12 = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                  prm12.Direction = ParameterDirection.Input;
                  if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                  {
                      prm12.Value = this.PIn_FKLowTimeInterval;
                  }
                  SqlParameter prm13 = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                  prm13.Direction = ParameterDirection.Input;
                  if (_fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                  {
                      prm13.Value = this.PIn_FKReportPeriodInterval;
                  }
              
                  cnn.Open();
                  // Opened without CloseConnection, so closing this reader leaves the connection
                  // open and the outer finally block is what closes it.
                  SqlDataReader rdr = cmd.ExecuteReader();
                  try
                  {
                      // Walks the first result set only; any later result sets the procedure
                      // returns are never read.
                      while(rdr.Read())
                      {
                          // Each row is built from the reader while it is positioned on the
                          // current record, before the next Read moves it on.
                          Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRow(rdr);
                          coll.Add(row);
                      }
                  }
                  finally
                  {
                      // The reader is closed before the return value is read below, because SQL
                      // Server fills the return-value parameter only after all results have been
                      // consumed.
                      if(!rdr.IsClosed)
                      {
                          rdr.Close();
                          // RecordsAffected is read after Close, when its value is final; it
                          // reports rows changed by the procedure's statements, not the number of
                          // rows read into the collection.
                          _recordsAffected = rdr.RecordsAffected;
                      }
                  }
                  // Reached after the reader is closed, so here the return-value parameter holds
                  // the procedure's result if it produced one.
                  if (prm.Value != null && prm.Value != System.DBNull.Value)
                  {
                      _returnValue = (int)prm.Value;
                  }
              
              }
              finally
              {
                  // Closes and disposes the connection after the reader is done, whether reading
                  // finished or threw.
                  if (cnn.State == ConnectionState.Open)
                  {
                      cnn.Close();
                  }
                  cnn.Dispose();
                  cmd.Dispose();
              }
          
              // Holds one row per record of the first result set, in the order the procedure
              // returned them.
              return coll;
          }
        
          /// <summary>
          /// Builds a temporary instance, assigns every input and returns its open reader; the
          /// caller must close the reader to release the connection. The instance is discarded, so
          /// its ReturnValue cannot be read by the caller.
          /// </summary>
          public static SqlDataReader ExecuteReader(
              string connectionString
              , SqlGuid fKDevice
              , SqlDateTime startDate
              , SqlDateTime endDate
              , SqlBoolean includeDataForMon
              , SqlBoolean includeDataForTue
              , SqlBoolean includeDataForWed
              , SqlBoolean includeDataForThu
              , SqlBoolean includeDataForFri
              , SqlBoolean includeDataForSat
              , SqlBoolean includeDataForSun
              , SqlInt32 fKHighTimeInterval
              , SqlInt32 fKLowTimeInterval
              , SqlInt32 fKReportPeriodInterval
              )
          {
              // The default constructor reads ConnectionUtilty.GetConnectionString(), and the next
              // line then replaces that value with connectionString.
              Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod _cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod();
              _cmd.ConnectionString = connectionString;
        
              // Every setter runs, so every Set flag is on and each argument, including a Null
              // one, is sent as a value. Unlike the instance route, a Null argument here reaches
              // the procedure as DB NULL and never falls back to the procedure's default.
              _cmd.PIn_FKDevice = fKDevice;
              _cmd.PIn_StartDate = startDate;
              _cmd.PIn_EndDate = endDate;
              _cmd.PIn_IncludeDataForMon = includeDataForMon;
              _cmd.PIn_IncludeDataForTue = includeDataForTue;
              _cmd.PIn_IncludeDataForWed = includeDataForWed;
              _cmd.PIn_IncludeDataForThu = includeDataForThu;
              _cmd.PIn_IncludeDataForFri = includeDataForFri;
              _cmd.PIn_IncludeDataForSat = includeDataForSat;
              _cmd.PIn_IncludeDataForSun = includeDataForSun;
              _cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
              _cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
              _cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
              // Hands the reader straight to the caller; the temporary instance plays no further
              // part.
              return _cmd.ExecuteReader();
          }
        
          /// <summary>
          /// Same steps as the static ExecuteReader but returns a fully loaded DataSet; the
          /// RecordsAffected and ReturnValue stored on the temporary instance are lost when it is
          /// discarded.
          /// </summary>
          public static DataSet ExecuteDataSet(
              string connectionString
              , SqlGuid fKDevice
              , SqlDateTime startDate
              , SqlDateTime endDate
              , SqlBoolean includeDataForMon
              , SqlBoolean includeDataForTue
              , SqlBoolean includeDataForWed
              , SqlBoolean includeDataForThu
              , SqlBoolean includeDataForFri
              , SqlBoolean includeDataForSat
              , SqlBoolean includeDataForSun
              , SqlInt32 fKHighTimeInterval
              , SqlInt32 fKLowTimeInterval
              , SqlInt32 fKReportPeriodInterval
              )
          {
              Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod _cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod();
              _cmd.ConnectionString = connectionString;
        
              // As in the other static overloads, assigning through the setters turns on every Set
              // flag, so Null arguments are sent as DB NULL.
              _cmd.PIn_FKDevice = fKDevice;
                _cmd.PIn_StartDate = startDate;
                _cmd.PIn_EndDate = endDate;
                _cmd.PIn_IncludeDataForMon = includeDataForMon;
                _cmd.PIn_IncludeDataForTue = includeDataForTue;
                _cmd.PIn_IncludeDataForWed = includeDataForWed;
                _cmd.PIn_IncludeDataForThu = includeDataForThu;
                _cmd.PIn_IncludeDataForFri = includeDataForFri;
                _cmd.PIn_IncludeDataForSat = includeDataForSat;
                _cmd.PIn_IncludeDataForSun = includeDataForSun;
                _cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
                _cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
                _cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
              // The connection has been closed inside ExecuteDataSet by the time this returns.
              return _cmd.ExecuteDataSet();
          }
        
          /// <summary>
          /// Same steps as the other static overloads but returns the row collection; the counts
          /// and return value held on the temporary instance are not passed back.
          /// </summary>
          public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRowCollection Execute(
              string connectionString
              , SqlGuid fKDevice
              , SqlDateTime startDate
              , SqlDateTime endDate
              , SqlBoolean includeDataForMon
              , SqlBoolean includeDataForTue
              , SqlBoolean includeDataForWed
              , SqlBoolean includeDataForThu
              , SqlBoolean includeDataForFri
              , SqlBoolean includeDataForSat
              , SqlBoolean includeDataForSun
              , SqlInt32 fKHighTimeInterval
              , SqlInt32 fKLowTimeInterval
              , SqlInt32 fKReportPeriodInterval
              )
          {
              Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod _cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriod();
              _cmd.ConnectionString = connectionString;
        
              // Every argument is assigned through its setter, so every parameter is sent, with
              // Null arguments going out as DB NULL.
              _cmd.PIn_FKDevice = fKDevice;
                _cmd.PIn_StartDate = startDate;
                _cmd.PIn_EndDate = endDate;
                _cmd.PIn_IncludeDataForMon = includeDataForMon;
                _cmd.PIn_IncludeDataForTue = includeDataForTue;
                _cmd.PIn_IncludeDataForWed = includeDataForWed;
                _cmd.PIn_IncludeDataForThu = includeDataForThu;
                _cmd.PIn_IncludeDataForFri = includeDataForFri;
                _cmd.PIn_IncludeDataForSat = includeDataForSat;
                _cmd.PIn_IncludeDataForSun = includeDataForSun;
                _cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
                _cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
                _cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
              // The connection is closed before this returns, and only the collection survives the
              // call.
              return _cmd.Execute();
          }
      }
  }
