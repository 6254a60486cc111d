/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetSingleStartEndDateReport] with one
 * uniqueidentifier argument, @FKBaseReport, and returns its rows in one of four shapes: a live
 * SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a collection of typed row
 * objects. Each execution method builds a fresh connection and command from ConnectionString and
 * the PIn_FKBaseReport value. It also records the procedure's RETURN code and a row or record
 * count on the instance. The row class copies the 24 result columns by position into SqlTypes
 * fields, so the procedure's column order must match LoadFromReader. The static overloads wrap
 * construct, set the parameter and execute in one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace jaltaRen.DataAccess.Commands.Reporting
{
  /// <summary>
  /// Holds one row of the procedure's result set in memory; Execute creates one instance per row
  /// read.
  /// </summary>
  [Serializable]
  public class Cmd_proc_ReportingService_GetSingleStartEndDateReportRow
  {
      /// <summary>
      /// Every field starts as its SqlTypes Null, so a column that came back as DBNull, or was
      /// never loaded, reads as IsNull rather than a value such as 0 or an empty GUID.
      /// </summary>
      protected SqlGuid _pkey = SqlGuid.Null;
	  protected SqlInt32 _fKReport = SqlInt32.Null;
	  protected SqlGuid _fKSchedule = SqlGuid.Null;
	  protected SqlDateTime _requestDate = SqlDateTime.Null;
	  protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
	  protected SqlGuid _fKUser = SqlGuid.Null;
	  protected SqlInt32 _fKState = SqlInt32.Null;
	  protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
	  protected SqlString _dataSetFileName = SqlString.Null;
	  protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
	  protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
	  protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
	  protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
	  protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
	  protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
	  protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
	  protected SqlGuid _fKBaseReport = SqlGuid.Null;
	  protected SqlDateTime _startDate = SqlDateTime.Null;
	  protected SqlDateTime _endDate = SqlDateTime.Null;
	  protected SqlString _scheduleName = SqlString.Null;
	  protected SqlString _loginUserName = SqlString.Null;
	  protected SqlString _excelMailGroupName = SqlString.Null;
	  protected SqlInt32 _fKNodeFamily = SqlInt32.Null;
	  protected SqlString _excelMailContactName = SqlString.Null;
	

      /// <summary>
      /// Leaves all 24 fields Null; a caller can fill them through the property setters.
      /// </summary>
      public Cmd_proc_ReportingService_GetSingleStartEndDateReportRow()
      {
      }

      /// <summary>
      /// The reader must already be positioned on a row by Read; this copies the current row only
      /// and does not advance the reader.
      /// </summary>
      public Cmd_proc_ReportingService_GetSingleStartEndDateReportRow(SqlDataReader reader)
      {
          LoadFromReader(reader);
      }

      /// <summary>
      /// Maps columns purely by ordinal, 0 through 23, never by name. If the procedure's select
      /// list is reordered, values land in the wrong properties, or a typed getter such as
      /// GetSqlGuid throws InvalidCastException when the column type no longer matches. A null or
      /// closed reader loads nothing and raises no error, so every field stays Null.
      /// </summary>
      protected void LoadFromReader(SqlDataReader reader)
      {
          if (reader != null && reader.IsClosed == false)
          {
              // Each column is checked for DBNull before the typed getter is called; for example,
              // a NULL in column 6 leaves FKState as SqlInt32.Null instead of assigning a value.
              if (reader.IsDBNull(0) == false)
              _pkey = reader.GetSqlGuid(0);
              if (reader.IsDBNull(1) == false)
              _fKReport = reader.GetSqlInt32(1);
              if (reader.IsDBNull(2) == false)
              _fKSchedule = reader.GetSqlGuid(2);
              if (reader.IsDBNull(3) == false)
              _requestDate = reader.GetSqlDateTime(3);
              if (reader.IsDBNull(4) == false)
              _flatRequestDate = reader.GetSqlDateTime(4);
              if (reader.IsDBNull(5) == false)
              _fKUser = reader.GetSqlGuid(5);
              if (reader.IsDBNull(6) == false)
              _fKState = reader.GetSqlInt32(6);
              if (reader.IsDBNull(7) == false)
              _fKOutputLanguage = reader.GetSqlInt32(7);
              if (reader.IsDBNull(8) == false)
              _dataSetFileName = reader.GetSqlString(8);
              if (reader.IsDBNull(9) == false)
              _excelDistIncludeChart = reader.GetSqlBoolean(9);
              if (reader.IsDBNull(10) == false)
              _excelDistFKMailGroup = reader.GetSqlGuid(10);
              if (reader.IsDBNull(11) == false)
              _excelDistPrintOut = reader.GetSqlBoolean(11);
              if (reader.IsDBNull(12) == false)
              _excelDistFKPrintState = reader.GetSqlInt32(12);
              if (reader.IsDBNull(13) == false)
              _excelDistFKMailState = reader.GetSqlInt32(13);
              if (reader.IsDBNull(14) == false)
              _excelDistFKMailContact = reader.GetSqlGuid(14);
              if (reader.IsDBNull(15) == false)
              _excelDistEmailSpecifiedAddress = reader.GetSqlString(15);
              if (reader.IsDBNull(16) == false)
              _fKBaseReport = reader.GetSqlGuid(16);
              if (reader.IsDBNull(17) == false)
              _startDate = reader.GetSqlDateTime(17);
              if (reader.IsDBNull(18) == false)
              _endDate = reader.GetSqlDateTime(18);
              if (reader.IsDBNull(19) == false)
              _scheduleName = reader.GetSqlString(19);
              if (reader.IsDBNull(20) == false)
              _loginUserName = reader.GetSqlString(20);
              if (reader.IsDBNull(21) == false)
              _excelMailGroupName = reader.GetSqlString(21);
              if (reader.IsDBNull(22) == false)
              _fKNodeFamily = reader.GetSqlInt32(22);
              if (reader.IsDBNull(23) == false)
              _excelMailContactName = reader.GetSqlString(23);
          }
      }
      
      /// <summary>
      /// The properties pass straight through to the fields; setting one changes only this object
      /// and writes nothing back to the database.
      /// </summary>
      public SqlGuid Pkey
      {
          get{ return _pkey; }
          set{ _pkey = value; }
      }

      public SqlInt32 FKReport
      {
          get{ return _fKReport; }
          set{ _fKReport = value; }
      }

      public SqlGuid FKSchedule
      {
          get{ return _fKSchedule; }
          set{ _fKSchedule = value; }
      }

      public SqlDateTime RequestDate
      {
          get{ return _requestDate; }
          set{ _requestDate = value; }
      }

      public SqlDateTime FlatRequestDate
      {
          get{ return _flatRequestDate; }
          set{ _flatRequestDate = value; }
      }

      public SqlGuid FKUser
      {
          get{ return _fKUser; }
          set{ _fKUser = value; }
      }

      public SqlInt32 FKState
      {
          get{ return _fKState; }
          set{ _fKState = value; }
      }

      public SqlInt32 FKOutputLanguage
      {
          get{ return _fKOutputLanguage; }
          set{ _fKOutputLanguage = value; }
      }

      public SqlString DataSetFileName
      {
          get{ return _dataSetFileName; }
          set{ _dataSetFileName = value; }
      }

      public SqlBoolean ExcelDistIncludeChart
      {
          get{ return _excelDistIncludeChart; }
          set{ _excelDistIncludeChart = value; }
      }

      public SqlGuid ExcelDistFKMailGroup
      {
          get{ return _excelDistFKMailGroup; }
          set{ _excelDistFKMailGroup = value; }
      }

      public SqlBoolean ExcelDistPrintOut
      {
          get{ return _excelDistPrintOut; }
          set{ _excelDistPrintOut = value; }
      }

      public SqlInt32 ExcelDistFKPrintState
      {
          get{ return _excelDistFKPrintState; }
          set{ _excelDistFKPrintState = value; }
      }

      public SqlInt32 ExcelDistFKMailState
      {
          get{ return _excelDistFKMailState; }
          set{ _excelDistFKMailState = value; }
      }

      public SqlGuid ExcelDistFKMailContact
      {
          get{ return _excelDistFKMailContact; }
          set{ _excelDistFKMailContact = value; }
      }

      public SqlString ExcelDistEmailSpecifiedAddress
      {
          get{ return _excelDistEmailSpecifiedAddress; }
          set{ _excelDistEmailSpecifiedAddress = value; }
      }

      public SqlGuid FKBaseReport
      {
          get{ return _fKBaseReport; }
          set{ _fKBaseReport = value; }
      }

      public SqlDateTime StartDate
      {
          get{ return _startDate; }
          set{ _startDate = value; }
      }

      public SqlDateTime EndDate
      {
          get{ return _endDate; }
          set{ _endDate = value; }
      }

      public SqlString ScheduleName
      {
          get{ return _scheduleName; }
          set{ _scheduleName = value; }
      }

      public SqlString LoginUserName
      {
          get{ return _loginUserName; }
          set{ _loginUserName = value; }
      }

      public SqlString ExcelMailGroupName
      {
          get{ return _excelMailGroupName; }
          set{ _excelMailGroupName = value; }
      }

      public SqlInt32 FKNodeFamily
      {
          get{ return _fKNodeFamily; }
          set{ _fKNodeFamily = value; }
      }

      public SqlString ExcelMailContactName
      {
          get{ return _excelMailContactName; }
          set{ _excelMailContactName = value; }
      }

  }
  
  /// <summary>
  /// This class is used to execute the proc_ReportingService_GetSingleStartEndDateReport procedure
  /// </summary>
  public class Cmd_proc_ReportingService_GetSingleStartEndDateReport
  {

      #region members

      /// <summary>
      /// Read each time an execution method creates its SqlConnection, so changing it affects only
      /// later calls.
      /// </summary>
      protected string _connectionString = string.Empty;
      /// <summary>
      /// The procedure's RETURN code from the most recent call that produced a non-null value; it
      /// is 0 before any such call.
      /// </summary>
      protected int _returnValue;
      /// <summary>
      /// -1 means no count has been recorded yet. ExecuteDataSet, FillDataSet and Execute update
      /// it, and ExecuteReader never does.
      /// </summary>
      protected int _recordsAffected = -1;
      /// <summary>
      /// Records that PIn_FKBaseReport was assigned, so an explicit SqlGuid.Null can be told apart
      /// from a value that was never set.
      /// </summary>
      protected bool _fKBaseReportSet;
      protected SqlGuid _fKBaseReport = SqlGuid.Null;

      #endregion

      /// <summary>
      /// Default constructor
      /// </summary>
      public Cmd_proc_ReportingService_GetSingleStartEndDateReport()
        : this(ConnectionUtilty.GetConnectionString())
      {
      }

      /// <summary>
      /// A constructor that takes a connection string
      /// </summary>
      public Cmd_proc_ReportingService_GetSingleStartEndDateReport(string connectionString)
      {
          // The value is not checked here; an empty or malformed string only fails when a method
          // opens the connection.
          ConnectionString = connectionString;
      }

      /// <summary>
      /// Returns or sets the connection string
      /// </summary>
      public string ConnectionString
      {
          get{ return _connectionString; }
          set{ _connectionString = value; }
      }

      /// <summary>
      /// Gets the return value
      /// </summary>
      public int ReturnValue
      {
          // Updated by an execution method only when the return parameter comes back non-null.
          get{ return _returnValue; }
      }

      /// <summary>
      /// Gets the RecordsAffected value
      /// </summary>
      public int RecordsAffected
      {
          // The meaning depends on the method that last set it: ExecuteDataSet and FillDataSet
          // store the number of rows in the filled table, while Execute stores the reader's
          // RecordsAffected.
          get{ return _recordsAffected; }
      }

        /// <summary>
        /// The @FKBaseReport parameter
        /// Size = 16, Precision = 0, Scale = 0
        /// </summary>
        public SqlGuid PIn_FKBaseReport
        {
            // Any assignment sets the flag, including SqlGuid.Null, and the flag is never cleared,
            // so later calls on this instance keep sending the value.
            get{ return _fKBaseReport; }
            set 
            {
                _fKBaseReport = value;
                _fKBaseReportSet = true;
            }
        }

      /// <summary>
      /// Executes the proc_ReportingService_GetSingleStartEndDateReport stored procedure and returns the results as an SqlDataReader
      /// </summary>
      public virtual SqlDataReader ExecuteReader()
      {
          // Stays null unless ExecuteReader succeeds; the finally block uses this to decide
          // whether to dispose the connection.
          SqlDataReader results = null;
          
          SqlCommand selectCommand = new SqlCommand();
          // Not wrapped in a using block, because on success the connection's lifetime passes to
          // the returned reader.
          SqlConnection cn = new SqlConnection(ConnectionString);

          try
          {
              selectCommand.Connection = cn;
              selectCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleStartEndDateReport]";
              selectCommand.CommandType = CommandType.StoredProcedure;
              
              SqlParameter p;
              SqlParameter returnParameter;
              // A ReturnValue parameter captures the integer from the procedure's RETURN
              // statement.
              returnParameter = selectCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
              returnParameter.Direction = ParameterDirection.ReturnValue;
              p = selectCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
              p.Direction = ParameterDirection.Input;
    		  // When the value was never assigned and is still Null, p.Value stays null, so
    		  // SqlClient sends no argument and the procedure's own default for @FKBaseReport
    		  // applies. When the value was assigned, even as SqlGuid.Null, it is sent, and
    		  // SqlGuid.Null becomes SQL NULL.
    		  if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
    		  {
                  p.Value = PIn_FKBaseReport;
              }
              
              cn.Open();
              // With CommandBehavior.CloseConnection, closing the returned reader also closes cn,
              // so the caller must close or dispose the reader to release the connection.
              results = selectCommand.ExecuteReader(CommandBehavior.CloseConnection);
              
              // _returnValue is overwritten only when the parameter holds a value; otherwise it
              // keeps whatever an earlier call on this instance left there.
              if (returnParameter.Value != null && !(returnParameter.Value == System.DBNull.Value))
                  _returnValue = (int)returnParameter.Value;                          
          }
          finally
          {
              // The connection is left open when a reader was returned, because the open reader
              // still needs it. If Open or ExecuteReader throws, cn is disposed here.
              if (results == null)
                  cn.Dispose();
              selectCommand.Dispose();
          }

          return results;
      }

      /// <summary>
      /// Executes the proc_ReportingService_GetSingleStartEndDateReport stored procedure and returns the results in a DataSet
      /// </summary>
      public virtual DataSet ExecuteDataSet()
      {
          // A new DataSet is created on each call, so results from earlier calls are never mixed
          // in.
          DataSet ds = new DataSet();
                    
          SqlCommand selectCommand = new SqlCommand();
          SqlConnection cn = new SqlConnection(ConnectionString);
          
          try
          {
              selectCommand.Connection = cn;
              selectCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleStartEndDateReport]";
              selectCommand.CommandType = CommandType.StoredProcedure;
              
              SqlParameter p;
              SqlParameter returnParameter;
              returnParameter = selectCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
              returnParameter.Direction = ParameterDirection.ReturnValue;
              p = selectCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
              p.Direction = ParameterDirection.Input;
    		  if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
    		  {
                  p.Value = PIn_FKBaseReport;
              }
              
              cn.Open();
                
              // The adapter is given a connection that is already open, so Fill leaves it open and
              // the finally block below closes it.
              SqlDataAdapter da = new SqlDataAdapter(selectCommand);
              da.Fill(ds);
              // Only the first table is counted. If the procedure returns three rows in its first
              // result set, RecordsAffected becomes 3, and rows in any further result sets are not
              // included.
              _recordsAffected = ds.Tables[0].Rows.Count;
              
              if (returnParameter.Value != null && !(returnParameter.Value == System.DBNull.Value))
                  _returnValue = (int)returnParameter.Value;                          
          }
          finally
          {
              // Closing first and then disposing releases the connection on both the success path
              // and the exception path.
              if (cn.State == ConnectionState.Open)
                  cn.Close();
              cn.Dispose();
              selectCommand.Dispose();
          }
          
          return ds;
      }

      /// <summary>
      /// Fills a DataSet with  the results from the proc_ReportingService_GetSingleStartEndDateReport stored procedure - results are put into a table called 'TableName'
      /// </summary>
      /// <param name="ds">the DataSet to fill</param>
      /// <param name="tableName">the name of the table</param>
      public virtual void FillDataSet(DataSet ds, string tableName)
      {
          // Both arguments are checked before any connection is created, so bad input never
          // reaches the database.
          if (ds == null)
              throw new System.ArgumentNullException("ds is null");
          if (tableName == null || tableName.Length == 0)
              throw new System.ArgumentNullException("tableName is null or not specified");
          
          SqlCommand selectCommand = new SqlCommand();
          SqlConnection cn = new SqlConnection(ConnectionString);

          try
          {
              selectCommand.Connection = cn;
              selectCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleStartEndDateReport]";
              selectCommand.CommandType = CommandType.StoredProcedure;
              
              SqlParameter p;
              SqlParameter returnParameter;
              returnParameter = selectCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
              returnParameter.Direction = ParameterDirection.ReturnValue;
              p = selectCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
              p.Direction = ParameterDirection.Input;
    		  if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
    		  {
                  p.Value = PIn_FKBaseReport;
              }
              
              cn.Open();
              SqlDataAdapter da = new SqlDataAdapter(selectCommand);
              // If ds already contains a table named tableName, Fill adds the new rows to it, so
              // the count below also includes rows that were already there.
              da.Fill(ds, tableName);
              // This counts the table named tableName, even if the DataSet already holds other
              // tables.
              _recordsAffected = ds.Tables[tableName].Rows.Count;
              
              if (returnParameter.Value != null && !(returnParameter.Value == System.DBNull.Value))
                  _returnValue = (int)returnParameter.Value;                          
          }
          finally
          {
              if (cn.State == ConnectionState.Open)
                  cn.Close();
              cn.Dispose();
              selectCommand.Dispose();
          }
      }
 
      /// <summary>
      /// Executes the proc_ReportingService_GetSingleStartEndDateReport stored procedure and returns the results as a Cmd_proc_ReportingService_GetSingleStartEndDateReportRowCollection
      /// </summary>
      public virtual Cmd_proc_ReportingService_GetSingleStartEndDateReportRowCollection Execute()
      {
          // Stays empty when the procedure returns no rows; it is returned, not null.
          Cmd_proc_ReportingService_GetSingleStartEndDateReportRowCollection results = new Cmd_proc_ReportingService_GetSingleStartEndDateReportRowCollection();
          
          SqlCommand selectCommand = new SqlCommand();
          SqlConnection cn = new SqlConnection(ConnectionString);

          try
          {
              selectCommand.Connection = cn;
              selectCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleStartEndDateReport]";
              selectCommand.CommandType = CommandType.StoredProcedure;
              
              SqlParameter p;
              SqlParameter returnParameter;
              returnParameter = selectCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
              returnParameter.Direction = ParameterDirection.ReturnValue;
              p = selectCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
              p.Direction = ParameterDirection.Input;
    		  if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
    		  {
                  p.Value = PIn_FKBaseReport;
              }
              
              cn.Open();
              // CloseConnection is not used here, because the outer finally closes and disposes cn
              // itself.
              SqlDataReader reader = selectCommand.ExecuteReader();
              try
              {
                  // Each successful Read moves to the next row and the row constructor copies it;
                  // with zero rows the loop never runs.
                  while (reader.Read())
                  {
                      Cmd_proc_ReportingService_GetSingleStartEndDateReportRow row = new Cmd_proc_ReportingService_GetSingleStartEndDateReportRow(reader);
                      results.Add(row);
                  }
              }
              finally
              {
                  // This inner finally closes the reader even if building a row throws, before the
                  // outer finally closes the connection.
                  if (reader.IsClosed == false)
                  {
                      reader.Close();
                      // SqlDataReader sets RecordsAffected only after it is closed, which is why
                      // it is read after Close. It counts rows changed by the procedure's
                      // statements, not the rows returned.
                      _recordsAffected = reader.RecordsAffected;        
                  }
              }
              
              // Return and output parameter values are filled in only after the reader is closed,
              // so this check must come after the inner finally.
              if (returnParameter.Value != null && !(returnParameter.Value == System.DBNull.Value))
                  _returnValue = (int)returnParameter.Value;                          
          }
          finally
          {
              // The State check avoids calling Close when Open itself failed and the connection
              // never opened.
              if (cn.State == ConnectionState.Open)
                  cn.Close();
              cn.Dispose();
              selectCommand.Dispose();
          }
          
          return results;
      }

      // ********************** STATIC METHODS ***********************
      /// <summary>
      /// Executes the proc_ReportingService_GetSingleStartEndDateReport stored procedure and returns the results as a SqlDataReader
      /// </summary>
      /// <param name="connectionString">the connection string</param>
      public static SqlDataReader ExecuteReader(String connectionString, SqlGuid fKBaseReport)
      {
          // The default constructor first asks ConnectionUtilty for a connection string, and the
          // passed one then replaces it. Assigning PIn_FKBaseReport sets the flag, so the argument
          // is always sent, and SqlGuid.Null is passed as SQL NULL rather than left to the
          // procedure's default. ReturnValue is left on a temporary instance that the caller
          // cannot reach.
          Cmd_proc_ReportingService_GetSingleStartEndDateReport procedure = new Cmd_proc_ReportingService_GetSingleStartEndDateReport();
          procedure.ConnectionString = connectionString;
          procedure.PIn_FKBaseReport = fKBaseReport;
          return procedure.ExecuteReader();
      }

      /// <summary>
      /// Executes the proc_ReportingService_GetSingleStartEndDateReport stored procedure and returns the results in a DataSet
      /// </summary>
      /// <param name="connectionString">the connection string</param>
      public static DataSet ExecuteDataSet(String connectionString, SqlGuid fKBaseReport)
      {
          // Works the same way as the static ExecuteReader, but returns a filled DataSet; the
          // temporary instance's RecordsAffected and ReturnValue are discarded.
          Cmd_proc_ReportingService_GetSingleStartEndDateReport procedure = new Cmd_proc_ReportingService_GetSingleStartEndDateReport();
          procedure.ConnectionString = connectionString;
          procedure.PIn_FKBaseReport = fKBaseReport;
          return procedure.ExecuteDataSet();
      }

      /// <summary>
      /// Executes the proc_ReportingService_GetSingleStartEndDateReport stored procedure and returns the results as a Cmd_proc_ReportingService_GetSingleStartEndDateReportRowCollection
      /// </summary>
      /// <param name="connectionString">the connection string</param>
      public static Cmd_proc_ReportingService_GetSingleStartEndDateReportRowCollection Execute(String connectionString, SqlGuid fKBaseReport)
      {
          // Works the same way as the other static helpers, returning the typed row collection
          // from the instance Execute method.
          Cmd_proc_ReportingService_GetSingleStartEndDateReport procedure = new Cmd_proc_ReportingService_GetSingleStartEndDateReport();
          procedure.ConnectionString = connectionString;
          procedure.PIn_FKBaseReport = fKBaseReport;
          return procedure.Execute();
      }
  }
}
