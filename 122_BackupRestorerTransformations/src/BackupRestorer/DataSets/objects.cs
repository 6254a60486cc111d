/*
 * Restores the rows of a DataTable into the SQL Server table of the same name and provides helpers
 * for embedded SQL scripts. RestoreTable runs the whole restore on one connection and transaction:
 * it turns IDENTITY_INSERT on when a column is an identity, fits the DataTable to the destination
 * columns and fills required nulls from server defaults. It then inserts each row with a
 * parameterized command and reports every insert through a delegate. SQLInsertString renders a row
 * as literal INSERT text, which InsertRows writes only to the optional debug log. SQLScripts reads
 * embedded resources, runs script text batch by batch on GO lines, and copies a resource to disk.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BackupRestorer.DataSets
{
  /// <summary>
  /// The constructor already queries the server through CheckIdentity, so the connection must be
  /// open and the transaction usable when the object is created, even though Restore calls
  /// SetupConnection again.
  /// </summary>
  internal class RestoreTable
  {
    /// <summary>
    /// Names of DataTable columns with no match among the destination's columns, gathered and then
    /// removed by ValidateDataTableColumns.
    /// </summary>
    private readonly ArrayList _columnList = new ArrayList();
    private readonly SqlConnection m_Conn;

    private readonly DataTable m_DataTable;
    private readonly SqlTransaction m_DBTransaction;

    /// <summary>
    /// Called after every inserted row with the running count (1, 2, 3, ...) and the table name.
    /// </summary>
    private readonly dg_RowInserted m_DGRowInserted;
    /// <summary>
    /// Read only inside InsertRows, so it has to be set before Restore is called to take effect.
    /// </summary>
    private bool m_EnableDebugLogging;
    private readonly string m_LogFileName;

    /// <summary>
    /// Set once in the constructor and used by Restore to decide whether the inserts are wrapped in
    /// IDENTITY_INSERT ON and OFF.
    /// </summary>
    private readonly bool m_TableHasIdentity;

    public RestoreTable(DataTable MyTable, SqlConnection MyConn, dg_RowInserted MyRowInsertedDelegate,
                        SqlTransaction MyDBTransaction, string sLogFileName)
    {
      m_DataTable = MyTable;
      m_Conn = MyConn;
      m_DGRowInserted = MyRowInsertedDelegate;
      m_DBTransaction = MyDBTransaction;
      // Runs one server query per column until the first identity column is found.
      m_TableHasIdentity = HasIdentityColumn();
      m_LogFileName = sLogFileName;
    }

    public bool EnableDebugLogging
    {
      get { return m_EnableDebugLogging; }
      set { m_EnableDebugLogging = value; }
    }

    /// <summary>
    /// The order matters: identity insert has to be on before any row carrying explicit identity
    /// values is inserted. An exception from InsertRows propagates before the OFF statement runs.
    /// The return value is null on every path.
    /// </summary>
    public object Restore()
    {
      SetupConnection();
      if (m_TableHasIdentity)
      {
        SetIndentityInsertOn();
      }
      InsertRows();

      // SQL Server allows IDENTITY_INSERT on only one table per session, so switching it off lets
      // the next table restored on this connection switch it on.
      if (!m_TableHasIdentity)
        return null;

      SetIndentityInsertOff();
      return null;
    }

    /// <summary>
    /// COLUMNPROPERTY returns 1 for an identity column, 0 for other columns, and NULL when the
    /// table or column is not found. IsNull maps that NULL to 0, so an unknown column counts as not
    /// identity.
    /// </summary>
    private bool CheckIdentity(string sColName)
    {
      var SQL = "SELECT IsNull(columnproperty(object_id('pf_tempdb_4568..' + @TableName), @ColumnName,'ISIDENTITY'),0)";
      using (var myCommand = new SqlCommand(SQL) {Transaction = m_DBTransaction, Connection = m_Conn})
      {
        myCommand.Parameters.AddWithValue("@TableName", m_DataTable.TableName);
        myCommand.Parameters.AddWithValue("@ColumnName", sColName);
        return Convert.ToInt32(myCommand.ExecuteScalar()) == 1;
      }
    }

    /// <summary>
    /// Strips every leading '(' and trailing ')', so "((0))" becomes "0".
    /// </summary>
    private static string getDefaultValue(string value)
    {
      return value.TrimStart('(').TrimEnd(')');
    }
  

    private bool HasIdentityColumn()
    {
      // Select is lazy and Any stops at the first true, so columns after the first identity column
      // are never queried.
      return m_DataTable.Columns.Cast<DataColumn>().Select(current => CheckIdentity(current.ColumnName)).Any(flag => flag);
    }

    private void InsertRows()
    {
      StreamWriter LogWriter = null;
      if (m_EnableDebugLogging)
        LogWriter = File.AppendText(m_LogFileName);

      try
      {
      // Remove columns from the datatable that do not exist on the database
      // Doing this will allow us to migrate data from older schemas to current
      // this process may corrupt some data within the tables
      // if that happens the restore will fail, rollback the transaction and
      // notify the user
      ValidateDataTableColumns();

      // If the destination already has a TBLENTERPRISE_COMPUTER row with PKEY 1, the first backup
      // row with Pkey 1 is dropped, so that row is not inserted a second time.
      if (m_DataTable.TableName.ToUpper() == "TBLENTERPRISE_COMPUTER")
      {
        var dataRows = m_DataTable.Select("Pkey = 1");
        if (dataRows.Length != 0 && NotAssignedComputerExists())
        {
          m_DataTable.Rows.Remove(dataRows[0]);
        }
      }

      var iRowCount = 0;
      // The removal above happens before this loop because changing Rows while a foreach runs over
      // it throws.
      foreach (DataRow row in m_DataTable.Rows)
      {
        // The literal text is built for every row, including when logging is off, because
        // SQLInsertString builds it in its constructor.
        var MyInsert = new SQLInsertString(row).ToString();

        if (LogWriter != null)
        {
          LogWriter.WriteLine(MyInsert);
        }

        // Runs inside m_DBTransaction. A failing insert throws out of the loop, and the rows
        // inserted so far remain pending in the caller's transaction.
        using (var MyCommand = CreateInsertCommand(row))
        {
          MyCommand.ExecuteNonQuery();
        }

        iRowCount++;
        m_DGRowInserted(iRowCount, m_DataTable.TableName);
      }

      }
      finally
      {
      // The writer is closed whether or not an insert throws.
      if (LogWriter != null)
        LogWriter.Close();
      }
    }

    /// <summary>
    /// The default text is appended to SELECT as it stands, for example "(getdate())" gives "SELECT
    /// (getdate())". ExecuteScalar returns DBNull.Value when the expression yields NULL.
    /// </summary>
    private object EvaluateDefault(string defaultText)
    {
      using (var myCommand = new SqlCommand("SELECT " + defaultText) {Transaction = m_DBTransaction, Connection = m_Conn})
      {
        return myCommand.ExecuteScalar();
      }
    }

    private SqlCommand CreateInsertCommand(DataRow row)
    {
      var columnNames = new StringBuilder();
      var values = new StringBuilder();
      var command = new SqlCommand {Connection = m_Conn, Transaction = m_DBTransaction};

      foreach (DataColumn column in m_DataTable.Columns)
      {
        if (columnNames.Length > 0)
        {
          columnNames.Append(", ");
          values.Append(", ");
        }
        columnNames.Append(QuoteName(column.ColumnName));

        var value = row[column];
        if (value == DBNull.Value)
        {
          values.Append("NULL");
        }
        else
        {
          // The char is converted so that the parameter is sent as a one-character string.
          if (value is char)
          {
            value = value.ToString();
          }
          var parameterName = "@p" + command.Parameters.Count;
          command.Parameters.AddWithValue(parameterName, value);
          values.Append(parameterName);
        }
      }

      command.CommandText = "INSERT INTO " + QuoteName(m_DataTable.TableName) + " (" + columnNames + ") VALUES (" + values + ")";
      return command;
    }

    /// <summary>
    /// Brackets the name and doubles any closing bracket, so "a]b" becomes "[a]]b]".
    /// </summary>
    private static string QuoteName(string name)
    {
      return "[" + name.Replace("]", "]]") + "]";
    }

    /// <summary>
    /// Counts destination rows with PKEY 1 in the current transaction, so rows inserted earlier in
    /// the same transaction are counted as well.
    /// </summary>
    private bool NotAssignedComputerExists()
    {
      using (var MyCommand = new SqlCommand("SELECT COUNT(*) FROM TBLENTERPRISE_COMPUTER WHERE PKEY = 1", m_Conn) {Transaction = m_DBTransaction})
      {
        return Convert.ToInt16(MyCommand.ExecuteScalar()) > 0;
      }
    }

    private void SetIndentityInsertOff()
    {
      using (var MyCommand = new SqlCommand("SET IDENTITY_INSERT " + QuoteName(m_DataTable.TableName) + " OFF", m_Conn) {Transaction = m_DBTransaction})
      {
        MyCommand.ExecuteNonQuery();
      }
    }

    private void SetIndentityInsertOn()
    {
      using (var MyCommand = new SqlCommand("SET IDENTITY_INSERT " + QuoteName(m_DataTable.TableName) + " ON", m_Conn) {Transaction = m_DBTransaction})
      {
        MyCommand.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Open is called in every state other than Open, including Broken.
    /// </summary>
    private void SetupConnection()
    {
      if (m_Conn.State != ConnectionState.Open)
      {
        m_Conn.Open();
      }
    }

    /// <summary>
    /// Makes the DataTable fit the destination in two steps. First it removes the columns the
    /// destination lacks. Then, for non-nullable destination columns that have a default, it
    /// replaces each DBNull cell with the default evaluated on the server.
    /// </summary>
    private void ValidateDataTableColumns()
    {
      var SQL = "SELECT column_name,IS_NULLABLE,COLUMN_DEFAULT,DATA_TYPE" +
                " FROM INFORMATION_SCHEMA.columns" +
                " WHERE table_name = @TableName";

      var tableSelectCommand = new SqlCommand(SQL) {Transaction = m_DBTransaction, Connection = m_Conn};
      tableSelectCommand.Parameters.AddWithValue("@TableName", m_DataTable.TableName);

      var MyAdapter = new SqlDataAdapter(tableSelectCommand);
      var DestColumns = new DataTable();
      MyAdapter.Fill(DestColumns);

      // DefaultView.Find searches by the sort key, so the view must be sorted on column_name
      // before Find is called.
      DestColumns.DefaultView.Sort = "column_name ASC";

      // some of the backup schemas have columns that do not exist in their
      // restore schema this generally is an issue with the DataAdapter,
      // remove the extra columns before populating
      foreach (DataColumn MyColumn in m_DataTable.Columns)
      {
        if (DestColumns.DefaultView.Find(MyColumn.ColumnName) == -1)
        {
          _columnList.Add(MyColumn.ColumnName);
        }
      }

      // Columns are removed in a separate loop because removing them while a foreach runs over
      // Columns throws.
      foreach (string sColumnName in _columnList)
      {
        m_DataTable.Columns.Remove(sColumnName);
      }

      foreach (DataColumn MyColumn in m_DataTable.Columns)
      {
        // Every remaining column exists on the destination after the removal step, so the filtered
        // view has a row at index 0.
        DestColumns.DefaultView.RowFilter = string.Format("column_name='{0}'", MyColumn.ColumnName);

        // Nullable columns keep their nulls. A non-nullable column without a default also keeps
        // its nulls, so the insert then fails inside the transaction.
        if (DestColumns.DefaultView[0]["IS_NULLABLE"].ToString().Trim().ToUpper().Equals("NO")
            && DestColumns.DefaultView[0]["COLUMN_DEFAULT"] != DBNull.Value)
        {
          // EvaluateDefault runs once for each null cell, so a time-based default is evaluated
          // separately for each row.
          for (var i = 0; i < m_DataTable.Rows.Count; i++)
          {
            if (m_DataTable.Rows[i][MyColumn.ColumnName] == DBNull.Value)
            {
              if (DestColumns.DefaultView[0]["DATA_TYPE"].ToString().ToUpper() == "BIT")
              {
                // For bit columns the default is evaluated on the server and converted to bit, for
                // example "((1))" gives true and "((0))" gives false.
                m_DataTable.Rows[i][MyColumn.ColumnName] = EvaluateDefault("CONVERT(bit, " + DestColumns.DefaultView[0]["COLUMN_DEFAULT"] + ")");
              }
              else
              {
              
                // Other types receive the default evaluated on the server, so a default such as
                // "(getdate())" is stored as the current date.
                m_DataTable.Rows[i][MyColumn.ColumnName] = EvaluateDefault(DestColumns.DefaultView[0]["COLUMN_DEFAULT"].ToString());
              }
            }
          }
        }
        // The filter is cleared after each column, so the view is unfiltered when the method
        // returns.
        DestColumns.DefaultView.RowFilter = string.Empty;
      }
    }

    /// <summary>
    /// The signature of the m_DGRowInserted callback: the running row count and the table name.
    /// </summary>
    public delegate void dg_RowInserted(int iRowCounter, string sTableName);
  }

  /// <summary>
  /// Builds the text once in the constructor. The prefix added by ToString, SET DATEFORMAT mdy,
  /// makes SQL Server read the month-first date literals from GetDateTimeString correctly.
  /// </summary>
  public class SQLInsertString
  {
    private readonly DataColumnCollection m_Columns;
    private readonly DataRow m_DataRow;
    private readonly string m_SQLInsertString;
    private readonly string m_TableName;

    /// <summary>
    ///     Creates a new version of SQLInsertSTring with MyRow as the template row
    /// </summary>
    /// <param name="MyRow"> </param>
    public SQLInsertString(DataRow MyRow)
    {
      m_DataRow = MyRow;
      m_Columns = MyRow.Table.Columns;
      m_TableName = MyRow.Table.TableName;

      // Built only once, so changes made to the row later are not reflected.
      m_SQLInsertString = BuildInsert();
    }

    /// <summary>
    ///     Returns an INSERT string that can be executed
    ///     to insert the specified row
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return "SET DATEFORMAT mdy " + m_SQLInsertString;
    }

    /// <summary>
    /// Each column name and each value is followed by ", ", and the final two characters are
    /// removed after each list, so "[A], [B], " becomes "[A], [B]".
    /// </summary>
    private string BuildInsert()
    {
      var MyBuilder = new StringBuilder();

      MyBuilder.Append("INSERT INTO ");
      MyBuilder.Append(QuoteName(m_TableName));
      MyBuilder.Append(" (");

      // Add all columns to column list
      foreach (DataColumn column in m_Columns)
      {
        MyBuilder.Append(QuoteName(column.ColumnName));
        MyBuilder.Append(", ");
      }

      MyBuilder.Remove(MyBuilder.Length - 2, 2);
      MyBuilder.Append(") VALUES (");

      foreach (DataColumn column in m_Columns)
      {
        string cellValue;
        var quote = false;

        if (m_DataRow[column.ColumnName] == DBNull.Value)
        {
          cellValue = "NULL";
        }
        else
        {
          // Strings, DateTimes, chars and Guids are wrapped in single quotes. Numbers, bools and
          // NULL are written bare.
          quote = NeedsQuote(column.DataType);
          if (quote)
          {
            MyBuilder.Append("'");
          }

          if (column.DataType == typeof (bool))
          {
            // A bool is written as 1 or 0, so true gives "1".
            cellValue = Math.Abs(Convert.ToInt32(m_DataRow[column.ColumnName])).ToString();
          }
          else if (column.DataType == typeof (DateTime))
          {
            cellValue = GetDateTimeString(Convert.ToDateTime(m_DataRow[column.ColumnName]));
          }
          else if (column.DataType == typeof (Guid))
          {
            cellValue = m_DataRow[column.ColumnName].ToString();
          }
          else if ((column.DataType == typeof (decimal)) || (column.DataType == typeof (double)))
          {
            // Doubles are converted to decimal and written with en-US formatting, at most six
            // decimals and no group separator, so 1234.5678901 gives "1234.56789". A double
            // outside the decimal range throws OverflowException here.
            var decTempVar = Convert.ToDecimal(m_DataRow[column.ColumnName]);
            var culture = new CultureInfo("en-US");
            cellValue = decTempVar.ToString("0.######", culture.NumberFormat);
          }
          else
            cellValue = m_DataRow[column.ColumnName].ToString();
        }

        // Single quotes are doubled only for string and char columns, so O'Neil is written as
        // 'O''Neil'.
        if (NeedsReplace(column.DataType))
        {
          cellValue = cellValue.Replace("'", "''");
        }
        MyBuilder.Append(cellValue);

        if (quote)
        {
          MyBuilder.Append("'");
        }

        MyBuilder.Append(", ");
      }

      MyBuilder.Remove(MyBuilder.Length - 2, 2);
      MyBuilder.Append(")");

      return MyBuilder.ToString();
    }

    /// <summary>
    /// Writes month/day/year hour:minute:second.millisecond with no zero padding and a 24-hour
    /// clock. For example, month 3, day 7, 14:05:09 gives "3/7/&lt;year&gt; 14:5:9.&lt;ms&gt;".
    /// </summary>
    private static string GetDateTimeString(DateTime MyDate)
    {
      var MyBuilder = new StringBuilder();

      MyBuilder.Append(MyDate.Month.ToString());
      MyBuilder.Append("/");
      MyBuilder.Append(MyDate.Day.ToString());
      MyBuilder.Append("/");
      MyBuilder.Append(MyDate.Year.ToString());
      MyBuilder.Append(" ");
      MyBuilder.Append(MyDate.Hour.ToString());
      MyBuilder.Append(":");
      MyBuilder.Append(MyDate.Minute.ToString());
      MyBuilder.Append(":");
      MyBuilder.Append(MyDate.Second.ToString());
      MyBuilder.Append(".");
      MyBuilder.Append(MyDate.Millisecond.ToString());

      return MyBuilder.ToString();
    }

    private static string QuoteName(string name)
    {
      return "[" + name.Replace("]", "]]") + "]";
    }

    private static bool NeedsQuote(Type MyType)
    {
      return (MyType == typeof (string) || MyType == typeof (DateTime) || MyType == typeof (char) ||
              MyType == typeof (Guid));
    }

    private static bool NeedsReplace(Type MyType)
    {
      return (MyType == typeof (string) || MyType == typeof (char));
    }
  }

  /// <summary>
  /// The constants hold the file names of embedded SQL scripts, which are meant for the GetSql
  /// overloads.
  /// </summary>
  public class SQLScripts
  {
    public const string SCRIPT_PFCreate6110ConfigTable = "PFCreate6110ConfigTable.sql";

    public const string SCRIPT_PFCreate6110Database = "PFCreate6110Database.sql";

    public const string SCRIPT_PFCreate6110Functions = "PFCreate6110Functions.sql";

    public const string SCRIPT_PFCreate6110Inserts = "PFCreate6110Inserts.sql";

    public const string SCRIPT_PFCreate6110StoredProcedures = "PFCreate6110StoredProcedures.sql";

    public const string SCRIPT_PFCreate6110Tables = "PFCreate6110Tables.sql";

    public const string SCRIPT_PFCreate6110Triggers = "PFCreate6110Triggers.sql";

    public const string SCRIPT_PFCreate6110Views = "PFCreate6110Views.sql";

    public const string SCRIPT_PFCreate6120Functions = "PFCreate6120Functions.sql";

    public const string SCRIPT_PFCreate6120StoredProcedures = "PFCreate6120StoredProcedures.sql";

    public const string SCRIPT_PFCreate6120Tables = "PFCreate6120Tables.sql";

    public const string SCRIPT_PFCreate6120Triggers = "PFCreate6120Triggers.sql";

    public const string SCRIPT_PFCreate6120Views = "PFCreate6120Views.sql";

    public const string SCRIPT_PFDrop6110ZENVAFENObjects = "PFDrop6110ZENVAFENObjects.sql";

    public const string SCRIPT_PFDrop6120Triggers = "PFDrop6120Triggers.sql";

    public const string SCRIPT_UpgradeReportsV4toV4 = "UpgradeReportsV4toV4.sql";

   

    #region Methods

    /// <summary>
    /// sqlScript is the script text itself. A line that reads GO after trimming, in any case, ends
    /// a batch, and that batch runs on the connection. Text after the last GO line is never
    /// executed.
    /// </summary>
    public void ExecuteSQLFile(string sqlScript, SqlConnection connection)
    {
      var SQLCommand = new StringBuilder();

      Trace.WriteLine(string.Format("{0}\t{1} Trying to Get resource Stream from Assembly",
                                    DateTime.Now, GetType()));
      Trace.WriteLine(string.Format("{0}\t{1} Getting file names", DateTime.Now, GetType()));

      foreach (var name in GetFileNames())
      {
        Trace.WriteLine(string.Format("{0}\t{1} Name:{2}", DateTime.Now, GetType(), name));
      }

      using (var readerMyStream = new StringReader(sqlScript))
      {
        using (var cmd = new SqlCommand())
        {
          cmd.CommandType = CommandType.Text;
          cmd.Connection = connection;
          while (readerMyStream.Peek() > -1)
          {
            // The lines of a batch are joined again with CRLF, so multi-line statements keep their
            // line breaks.
            var Line = readerMyStream.ReadLine();
            if (Line.Trim().ToUpper() == "GO")
            {
              cmd.CommandText = SQLCommand.ToString();
              cmd.ExecuteNonQuery();
              SQLCommand = new StringBuilder();
            }
            else
            {
              SQLCommand.Append(Line);
              SQLCommand.Append("\r\n");
            }
          }
        }
      }
    }

    /// <summary>
    /// Lists the manifest resource names of this assembly, which both ExecuteSQLFile and
    /// GetSql(Name) write to the trace.
    /// </summary>
    public string[] GetFileNames()
    {
      Trace.WriteLine(string.Format("{0}\t{1} Getting file names from assembly", DateTime.Now, GetType()));

      var assem = Assembly.GetExecutingAssembly();

      return assem.GetManifestResourceNames();
    }

    /// <summary>
    ///   Gets the SQL script based on the specified name.
    /// </summary>
    /// <param name="Name"> The name. </param>
    /// <returns> </returns>
    public string GetSql(string Name)
    {
      string SQL;

      // Any exception, including a missing resource, is traced with its message and stack and then
      // rethrown unchanged.
      try
      {
        Trace.WriteLine(string.Format("{0}\t{1} Get SQL function Called: Parameter Name:{2}", DateTime.Now,
                                      GetType(),
                                      Name));

        var assem = Assembly.GetExecutingAssembly();

        Trace.WriteLine(string.Format("{0}\t{1} Trying to Get resource Stream from Assembly", DateTime.Now,
                                      GetType()));
        Trace.WriteLine(string.Format("{0}\t{1} Getting file names", DateTime.Now, GetType()));

        foreach (var name in GetFileNames())
        {
          Trace.WriteLine(string.Format("{0}\t{1} Name:{2}", DateTime.Now, GetType(), name));
        }

        // The resource name has to match "jaltaRen." plus Name exactly. A missing resource gives a
        // null stream, and the StreamReader then throws.
        var M = assem.GetManifestResourceStream("jaltaRen." + Name);

        Trace.WriteLine(string.Format("{0}\t{1} Reading contents of stream", DateTime.Now, GetType()));

        SQL = new StreamReader(M).ReadToEnd();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(string.Format("{0}\t{1} Exception occured: {2} Stack:{3}", DateTime.Now,
                                      GetType(), ex.Message, ex.StackTrace));

        throw;
      }

      return SQL;
    }

    /// <summary>
    /// The resource name is prefixed with the namespace of this class's type. The bytes are copied
    /// to FilePath plus FileName, and the method always returns null because SQL is never assigned.
    /// </summary>
    public string GetSql(string FileName, string FilePath)
    {
      string SQL = null;

      Trace.WriteLine(string.Format("{0}\t{1}-Getting file stream from assembly. File:{2} Path:{3}", DateTime.Now,
                                    GetType(), FileName, FilePath));

      var assem = Assembly.GetExecutingAssembly();

      Trace.WriteLine(string.Format("{0}\t{1}-Getting file stream from assembly", DateTime.Now, GetType()));

      var myStream = assem.GetManifestResourceStream(GetType(), FileName);

      Trace.WriteLine(string.Format("{0}\t{1}-Creating new byte buffer", DateTime.Now, GetType()));

      // The buffer holds exactly the stream length and is filled by repeated Read calls.
      var buffer = new byte[(int) myStream.Length];

      Trace.WriteLine(string.Format("{0}\t{1}-Reading stream into byte buffer", DateTime.Now, GetType()));

      // A Read call can return fewer bytes than asked for, so the loop repeats until the buffer is
      // full or Read returns 0.
      for (var read = 0; read < buffer.Length;)
      {
        var count = myStream.Read(buffer, read, buffer.Length - read);
        if (count <= 0)
          break;
        read += count;
      }

      // Makes sure the path ends in a separator before FileName is appended, so "C:\tmp" and
      // "a.sql" give "C:\tmp\a.sql".
      if (!FilePath.EndsWith(@"\"))
      {
        FilePath = FilePath + @"\";
      }

      Trace.WriteLine(string.Format("{0}\t{1}-Calling Save File on byte buffer", DateTime.Now, GetType()));

      SaveFile(buffer, FilePath + FileName);

      return SQL;
    }

    /// <summary>
    ///   Save The file to disk
    /// </summary>
    /// <param name="FileData"> The file data. </param>
    /// <param name="sFilePath"> The s file path. </param>
    public void SaveFile(byte[] FileData, string sFilePath)
    {
      Trace.WriteLine(string.Format("{0}\t{1}-Trying to save file", DateTime.Now, GetType()));

      // FileMode.Create replaces an existing file. Errors are traced and then rethrown.
      try
      {
        using (var MyStream = new FileStream(sFilePath, FileMode.Create, FileAccess.Write))
        {
          MyStream.Write(FileData, 0, FileData.Length);
        }

        Trace.WriteLine(string.Format("{0}\t{1}-File Saved To Local File System", DateTime.Now, GetType()));
      }
      catch (Exception ex)
      {
        Trace.WriteLine(string.Format("{0}\t{1}Error Saving File to Disk: {2}", DateTime.Now, GetType(),
                                      ex.Message));
        throw;
      }
    }

    #endregion
  }
}
