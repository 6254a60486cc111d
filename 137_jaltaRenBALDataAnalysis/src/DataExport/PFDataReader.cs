/*
 * Reads a delimited text file one line at a time into a DataRow shaped like a named table of
 * DSData, and serves that row through the IDataReader and IDataRecord getters. The factories pick
 * the field delimiter from the table name. The constructor opens the file, flags the primary key
 * columns and picks one parser per column. Read supports two line layouts: positional values,
 * handled by those parsers, or "name:;:;value" pairs matched to columns by name. WriteXml reads
 * the rest of the file into a fresh DSData table, writes it as XML, then reopens the file so it
 * can be read again from the start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.DataExport
{
  public class PFDataReader : IDataReader
  {
    /// <summary>
    /// Literal text that marks a missing value in positional lines; such a field is skipped, so its
    /// column keeps whatever the fresh row holds.
    /// </summary>
    private const string m_NullField = "NULL";
    readonly DataTable m_Table;
    /// <summary>
    /// Row for the line just read; each successful Read replaces it with a new detached row, and
    /// every getter reads from it.
    /// </summary>
    DataRow m_current;
    /// <summary>
    /// Set to null by Close, and IsClosed reports exactly that.
    /// </summary>
    StreamReader m_File;
    readonly string m_fileName;
    private readonly int m_FieldCount;
    readonly char m_Splitter;

    #region Base_ColumnValue_Data_Elements 

    /// <summary>
    /// Separates a column name from its value; if a line contains it anywhere, Read parses the
    /// whole line by column name instead of by position.
    /// </summary>
    private static readonly string ColumnValueSplitter = ":;:;";
    /// <summary>
    /// One flag per column ordinal, true when the column is in the table's primary key; the
    /// constructor fills it before the parsers are chosen.
    /// </summary>
    private List<bool> m_IsPrimaryKeyColumn = new List<bool>();

    #endregion

    #region Factory

    /// <summary>
    /// The file read is named exactly like the table, inside path; a table name missing from a new
    /// DSData throws ArgumentException.
    /// </summary>
    public static PFDataReader CreateDataReader(string path, string table)
    {
      DSData ds = new DSData();

      if (!ds.Tables.Contains(table))
      {
        throw new ArgumentException(String.Format("table {0} not found in dataset", table));
      }

      return new PFDataReader(ds.Tables[table], Path.Combine(path, table), GetSplitter(table));
    }

    /// <summary>
    /// Same as the overload above, but the file name is given separately from the table name.
    /// </summary>
    public static PFDataReader CreateDataReader(string path, string table, string filename)
    {
      DSData ds = new DSData();

      if (!ds.Tables.Contains(table))
      {
        throw new ArgumentException(String.Format("table {0} not found in dataset", table));
      }

      return new PFDataReader(ds.Tables[table], Path.Combine(path, filename), GetSplitter(table));
    }

    #endregion Factory
    
    /// <summary>
    /// '|' for the staging table, the box-drawing bar '│' for the four trace and performance
    /// tables, and a comma for every other table.
    /// </summary>
    private static char GetSplitter(string table)
    {
      switch (table)
      {
        case "tblData_TrafficAnalysis_StagingZone":
          return '|';
        case "tblData_CA_Trace":
        case "tblData_VWM_CallbackPerformanceByPeriod":
        case "tblData_VWM_ConditionTrace":
        case "tblData_VWM_PortTrace":
          return '│';
        default:
          return ',';
      }
    }

    /// <summary>
    /// Lets a value carry a comma through comma-split lines; Read turns it back into "," before
    /// storing.
    /// </summary>
    public static readonly string TAG_COMMA = "<COMMA>";
    private static string GetColumnValueSplitter()
    {
      return ColumnValueSplitter;
    }

    private static Type GUID_TYPE = typeof(Guid);

    #region column parsers

    /// <summary>
    /// Arguments are the column ordinal, the raw field text and the row to write into.
    /// </summary>
    private delegate void parserDelegate(ref int columnIndex, ref string value, ref DataRow m_current);

    /// <summary>
    /// Indexed by column ordinal, so Read calls parserDelegates[x] for the x-th field.
    /// </summary>
    private List<parserDelegate> parserDelegates = new List<parserDelegate>(); 

    /// <summary>
    /// Reads m_current and m_IsPrimaryKeyColumn, so it must run after both are set, which is why
    /// the constructor calls it last. Key columns get special handling only when their type is
    /// Guid; other key columns are stored as text.
    /// </summary>
    private void initColumnParsers()
    {
      for (int colCount = 0; colCount < FieldCount; colCount++)
      {
        if (!m_IsPrimaryKeyColumn[colCount])
        {
          if (m_current.Table.Columns[colCount].DataType == typeof(System.DateTime))
          {
            parserDelegates.Add(parseDateTime);
          }
          else if (m_current.Table.Columns[colCount].DataType == typeof(int))
          {
            parserDelegates.Add(parseInt);
          }
          else if (m_current.Table.Columns[colCount].DataType == typeof(double))
          {
            parserDelegates.Add(parseDouble);
          }
          else if (m_current.Table.Columns[colCount].DataType == typeof(System.Guid))
          {
            parserDelegates.Add(parseGuid);
          }
          else
          {
            parserDelegates.Add(parseString);
          }
        }
        else
        {
          if (m_current.Table.Columns[colCount].DataType == typeof(Guid))
          {
            parserDelegates.Add(parseGuidPrimaryColumn);
          }
          else
          {
            parserDelegates.Add(parseString);
          }
        }
      }
    }

    /// <summary>
    /// Empty text leaves the column unset; other text must match "MM/dd/yyyy HH:mm:ss" exactly
    /// under invariant culture, or ParseExact throws.
    /// </summary>
    private static void parseDateTime(ref int x, ref string value, ref DataRow row)
    {
      if (!String.IsNullOrEmpty(value))
      {
        row[x] = DateTime.ParseExact(value, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Empty text becomes 0; anything that is not an integer makes Int32.Parse throw.
    /// </summary>
    private static void parseInt(ref int x, ref string value, ref DataRow row)
    {
      row[x] = (String.IsNullOrEmpty(value) ? 0 : Int32.Parse(value));
    }

    /// <summary>
    /// Empty text becomes 0; otherwise the current culture is tried first, and only if it rejects
    /// the text are the separators guessed from the text itself.
    /// </summary>
    private static void parseDouble(ref int x, ref string value, ref DataRow row)
    {
      if (String.IsNullOrEmpty(value)) { row[x] = 0; return; }

      double d;
      if (Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out d))
      {
        row[x] = d;
        return;
      }

      // The culture's format is cloned so that overwriting the separators leaves its other
      // settings in place.
      System.Globalization.NumberFormatInfo NumberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
      // work around for custom cultures
      int iCommaIndex = value.IndexOf(",", StringComparison.Ordinal);
      int iDotIndex = value.IndexOf(".", StringComparison.Ordinal);
      int iSpaceIndex = value.IndexOf(" ", StringComparison.Ordinal);
      // if comma is found after dot
      if (iCommaIndex > iDotIndex)
      {
        // Example: in "1.234,5" the comma (index 5) comes after the dot (index 1), so the comma is
        // the decimal separator; the dot is after the missing space (-1), so it is the group
        // separator, giving 1234.5.
        NumberFormat.NumberDecimalSeparator = ",";
        NumberFormat.NumberGroupSeparator = ((iDotIndex > iSpaceIndex) ? "." : " ");
      }
      else
      {
        // Example: in "1,234.5" the comma (1) is before the dot (5), giving decimal "." and group
        // "," and the value 1234.5. Text with neither a comma nor a dot also lands here, since
        // both indices are -1.
        NumberFormat.NumberDecimalSeparator = ".";
        NumberFormat.NumberGroupSeparator = ((iCommaIndex > iSpaceIndex) ? "," : " ");
      }
      row[x] = Double.Parse(value, NumberFormat);
    }

    /// <summary>
    /// Empty text leaves the column unset; any other text is assigned to the Guid column as is.
    /// </summary>
    private static void parseGuid(ref int x, ref string value, ref DataRow row)
    {
      if (!String.IsNullOrEmpty(value))
      {
        row[x] = value;
      }
    }

    /// <summary>
    /// Also used for key columns that are not Guid.
    /// </summary>
    private static void parseString(ref int x,
      ref string value, ref DataRow row)
    {
      row[x] = value;
    }

    /// <summary>
    /// Text that is not a Guid, or that parses to Guid.Empty, is replaced by a new random Guid, so
    /// the key column always receives a non-empty Guid.
    /// </summary>
    private static void parseGuidPrimaryColumn(
     ref int x, ref string value, ref DataRow row)
    {
      try
      {
        Guid val = new Guid(value);
        if (Guid.Empty != val)
        {
          row[x] = val;
        }
        else
        {
          row[x] = System.Guid.NewGuid();
        }
      }
      catch
      {
        row[x] = System.Guid.NewGuid();
        return;
      }
    }
    #endregion

    #region Constructor/Destructor

    /// <summary>
    /// File.OpenText runs here, so a missing file fails at construction. m_current is created
    /// before the flag loop and initColumnParsers because both reach the table through it.
    /// </summary>
    public PFDataReader(DataTable dataTable, String fileName, char splitter)
    {
      m_Table = dataTable;
      m_FieldCount = m_Table.Columns.Count;
      m_current = m_Table.NewRow();
      m_fileName = fileName;
      m_File = File.OpenText(m_fileName);

      m_Splitter = splitter;

      for (int x = 0; x < m_FieldCount; x++)
      {
        m_IsPrimaryKeyColumn.Add(
          Array.Exists<DataColumn>(m_current.Table.PrimaryKey,
          c => c == m_current.Table.Columns[x]));
      }

      initColumnParsers();
    }

    #endregion Constructor/Destructor

    #region IDataReader Members

    /// <summary>
    /// Once the stream is gone, a second call returns at once.
    /// </summary>
    public void Close()
    {
      if (m_File == null) return;
      m_File.Close();
      m_File.Dispose();
      m_File = null;
    }

    public int Depth
    {
      get
      {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    /// <summary>
    /// Returns the source DataTable itself, whose columns define the row layout.
    /// </summary>
    public DataTable GetSchemaTable()
    {
      return m_Table;
    }

    public bool IsClosed
    {
      get
      {
        return m_File == null;
      }
    }

    public bool NextResult()
    {
      throw new Exception("The method or operation is not implemented.");
    }


    /// <summary>
    /// Returns null when either argument is null or empty. A first pass counts the splitters so the
    /// array gets count + 1 slots. Empty segments become null. Example: "a||b" with "|" gives count
    /// 2 and {"a", null, "b"}; "a|" gives {"a", null}.
    /// </summary>
    public string[] SplitString(string Input, string Splitter)
    {
      if (String.IsNullOrEmpty(Input) || String.IsNullOrEmpty(Splitter))
        return null;

      string sTempString = Input;
      int iCount = 0;
      int iSplitterIndex = 0;
      while (true)
      {
        iSplitterIndex = sTempString.IndexOf(Splitter);
        if (iSplitterIndex == -1)
          break;
        ++iCount;
        sTempString = sTempString.Substring(iSplitterIndex + Splitter.Length);
      }
      string[] arrMultipleColumns = new string[iCount + 1];
      sTempString = Input;

      for (int iColumnIndex = 0; iColumnIndex < iCount + 1; ++iColumnIndex)
      {
        iSplitterIndex = sTempString.IndexOf(Splitter);
        if (iSplitterIndex != -1)
        {
          // A splitter at the start of what is left means an empty segment, stored as null.
          arrMultipleColumns[iColumnIndex] = (iSplitterIndex != 0) ? sTempString.Substring(0, iSplitterIndex) : null;
          sTempString = sTempString.Substring(iSplitterIndex + Splitter.Length);
        }
        // After the last splitter, any remaining text fills the final slot.
        if ((iSplitterIndex == -1) && (sTempString.Length > 0))
          arrMultipleColumns[iColumnIndex] = sTempString;
      }

      return arrMultipleColumns;
    }

    /// <summary>
    /// Returns false at end of file and also on a blank line, since ReadLine's null and "" are both
    /// caught by IsNullOrEmpty; lines after a blank one are never reached.
    /// </summary>
    public bool Read()
    {
      string ColumnName;
      string data = m_File.ReadLine();

      if (!String.IsNullOrEmpty(data))
      {
        m_Table.Clear();
        m_current = m_Table.NewRow();

        string columnSplitterValue = GetColumnValueSplitter();

        // Positional layout: the x-th field goes to column x through the parser chosen for it in
        // the constructor.
        if (!data.Contains(columnSplitterValue))
        {
          string[] parts = data.Split(m_Splitter);
          // A count mismatch is only logged and does not stop the read; fields beyond FieldCount
          // are ignored.
          if (parts.Length != FieldCount)
          {
            Logger.Log(Level.Warning,
              "Number of values [{0}] does not match number of columns [{1}] in line [{2}] for file [{3}].",
              parts.Length, FieldCount, data, m_fileName);
          }

          for (int x = 0; x < FieldCount; x++)
          {
            string value = parts[x];
            if (value != m_NullField)
            {
              // In this layout the placeholder is replaced before parsing, whatever the column
              // type.
              if (!string.IsNullOrEmpty(value)
                && value.Contains(TAG_COMMA))
              {
                value = value.Replace(TAG_COMMA, ",");
              }
              parserDelegates[x](ref x, ref value, ref m_current);
            }
          }
          return true;
        }

        // Named layout: fields are split by the table's delimiter, then each field by the marker.
        // Example with ',': "Id:;:;5,Name:;:;x" gives name "Id", value "5", then name "Name",
        // value "x".
        string[] vals = data.Split(m_Splitter);
        string[] valsSub = null;

        ColumnName = string.Empty;
        string val = string.Empty;
        try
        {
          for (int x = 0; x < vals.Length; x++)
          {
            // A field without the marker splits into a single element, so reading valsSub[1]
            // throws and the catch below reports it.
            valsSub = vals[x].Split(new string[] { columnSplitterValue }, StringSplitOptions.None);
            if (valsSub == null)
            {
              return false;
            }
            ColumnName = valsSub[0];
            val = valsSub[1];

            if (!Array.Exists<DataColumn>(m_current.Table.PrimaryKey,
              c => c == m_current.Table.Columns[ColumnName]))
            {
              // An unknown name is not a key column, so it reaches this check and is reported as
              // missing.
              if (m_current.Table.Columns[ColumnName] == null)
                throw new Exception(String.Format("Column {0} not found in the dataset {1} ",
                  ColumnName, m_current.Table.TableName));

              if (m_current.Table.Columns[ColumnName].DataType == typeof(System.DateTime))
              {
                if (!String.IsNullOrEmpty(val))
                {
                  m_current[ColumnName] = DateTime.ParseExact(val, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
              }
              else if (m_current.Table.Columns[ColumnName].DataType == typeof(int))
              {
                m_current[ColumnName] = (String.IsNullOrEmpty(val) ? 0 : Int32.Parse(val));
              }
              else if (m_current.Table.Columns[ColumnName].DataType == typeof(double))
              {
                // Same rules as parseDouble; continue moves on to the next field once the value is
                // stored.
                if (String.IsNullOrEmpty(val)) { m_current[ColumnName] = 0; continue; }

                double d;
                if (Double.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out d))
                {
                  m_current[ColumnName] = d;
                  continue;
                }

                System.Globalization.NumberFormatInfo NumberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();

                // work around for custom cultures
                int iCommaIndex = val.IndexOf(",", StringComparison.Ordinal);
                int iDotIndex = val.IndexOf(".", StringComparison.Ordinal);
                int iSpaceIndex = val.IndexOf(" ", StringComparison.Ordinal);
                // if comma is found after dot
                if (iCommaIndex > iDotIndex)
                {
                  NumberFormat.NumberDecimalSeparator = ",";
                  NumberFormat.NumberGroupSeparator = ((iDotIndex > iSpaceIndex) ? "." : " ");
                }
                else
                {
                  NumberFormat.NumberDecimalSeparator = ".";
                  NumberFormat.NumberGroupSeparator = ((iCommaIndex > iSpaceIndex) ? "," : " ");
                }
                m_current[ColumnName] = Double.Parse(val, NumberFormat);
              }
              else if (m_current.Table.Columns[ColumnName].DataType == typeof(System.Guid))
              {
                if (!String.IsNullOrEmpty(val))
                {
                  m_current[ColumnName] = val;
                }
              }
              else if (m_current.Table.Columns[ColumnName].DataType == typeof(decimal))
              {
                // Decimal columns: empty text becomes 0.0, and other text is parsed as double with
                // the current culture only, without the separator fallback.
                m_current[ColumnName] = (String.IsNullOrEmpty(val) ? 0.0 : double.Parse(val));
              }
              else
              {
                // In this layout only these string columns get the comma placeholder replaced.
                m_current[ColumnName] = val.Replace(TAG_COMMA, ",");
              }
            }
            else
            {
              // Guid keys follow the same rules as parseGuidPrimaryColumn: invalid text or
              // Guid.Empty gives a new random Guid.
              if (m_current.Table.Columns[ColumnName].DataType == GUID_TYPE)
              {
                try
                {
                  Guid newGuid = new Guid(val);
                  if (Guid.Empty != newGuid)
                  {
                    m_current[ColumnName] = newGuid;
                  }
                  else
                  {
                    m_current[ColumnName] = System.Guid.NewGuid();
                  }
                  continue;
                }
                catch
                {
                  m_current[ColumnName] = System.Guid.NewGuid();
                  continue;
                }
              }
              else
              {
                // Key columns of other types take the raw text.
                m_current[ColumnName] = val;
              }
            }
          }
        }
        catch (Exception e)
        {
          // ColumnName and val hold the last field reached before the failure, so the message
          // shows the column and value that broke, and the original exception is kept as the inner
          // one.
          throw new Exception(String.Format("Problem processing column {0} with value {1} in table {2} \n The data line is as follows: {3} \n Original exception message : {4} ",  
            ColumnName.ToString(), val.ToString(), m_current.Table.TableName, data.ToString(),e.Message), e);
        }
        return true;
      }

      return false;
    }

    /// <summary>
    /// -1 is what IDataReader uses for a reader that changes no records.
    /// </summary>
    public int RecordsAffected
    {
      get
      {
        return -1;
      }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Close();
    }

    #endregion IDisposable Members

    #region IDataRecord Members

    public int FieldCount
    {
      get { return m_FieldCount; }
    }

    public bool GetBoolean(int i)
    {
      return Convert.ToBoolean(m_current[i]);
    }

    public byte GetByte(int i)
    {
      return Convert.ToByte(m_current[i]);
    }

    public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public char GetChar(int i)
    {
      return Convert.ToChar(m_current[i]);
    }

    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public IDataReader GetData(int i)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public string GetDataTypeName(int i)
    {
      // Gives the runtime type of the stored value, so a column left unset reports DBNull;
      // GetFieldType gives the column's declared type.
      return m_current[i].GetType().Name;
    }

    public DateTime GetDateTime(int i)
    {
      return Convert.ToDateTime(m_current[i]);
    }

    public decimal GetDecimal(int i)
    {
      return Convert.ToDecimal(m_current[i]);
    }

    public double GetDouble(int i)
    {
      return Convert.ToDouble(m_current[i]);
    }

    public Type GetFieldType(int i)
    {
      return m_Table.Columns[i].DataType;
    }

    public float GetFloat(int i)
    {
      return Convert.ToSingle(m_current[i]);
    }

    public Guid GetGuid(int i)
    {
      // Goes through the value's string form, which covers columns that hold either a Guid or its
      // text.
      return new Guid(Convert.ToString(m_current[i]));
    }

    public Int16 GetInt16(int i)
    {
      return Convert.ToInt16(m_current[i]);
    }

    public int GetInt32(int i)
    {
      return Convert.ToInt32(m_current[i]);
    }

    public Int64 GetInt64(int i)
    {
      return Convert.ToInt64(m_current[i]);
    }

    public string GetName(int i)
    {
      return m_Table.Columns[i].ColumnName;
    }

    public int GetOrdinal(string name)
    {
      return m_Table.Columns[name].Ordinal;
    }

    public string GetString(int i)
    {
      return Convert.ToString(m_current[i]);
    }

    public object GetValue(int i)
    {
      return m_current[i];
    }

    /// <summary>
    /// Copies as many values as fit in the array and reports how many were copied.
    /// </summary>
    public int GetValues(object[] values)
    {
      // Copies the smaller of the array length and the field count; the rest of a longer array is
      // left untouched.
      int count = System.Math.Min(values.Length, m_FieldCount);
      Array.Copy(m_current.ItemArray, values, count);
      return count;
    }

    /// <summary>
    /// True for columns the line left unset and that have no default value.
    /// </summary>
    public bool IsDBNull(int i)
    {
      return m_current.IsNull(i);
    }

    public object this[string name]
    {
      get { return m_current[name]; }
    }

    public object this[int i]
    {
      get { return m_current[i]; }
    }

    #endregion IDataRecord Members

    #region Other

    /// <summary>
    /// Starts from wherever the reader stands, so rows already read are not written.
    /// </summary>
    public void WriteXml(String fileName)
    {
      DSData ds = new DSData();
      // Turning constraint checks off lets rows with generated or duplicate values load without
      // throwing.
      ds.EnforceConstraints = false;
      DataTable destTable = ds.Tables[m_Table.TableName];

      while (this.Read())
      {
        // Passing false leaves the loaded rows in the Added state instead of accepting them.
        destTable.LoadDataRow(m_current.ItemArray, false);
      }
      destTable.WriteXml(fileName);

      Logger.Log(Level.Debug, "From Summary {0} Writing {1} rows to {2}", 
        m_Table.TableName, destTable.Rows.Count, fileName);

      destTable.Clear();

      // Reopening the file moves the reader back to the first line, so it can be read again after
      // the export.
      m_File.Dispose();
      m_File = File.OpenText(m_fileName);
    }

    #endregion
  }
}
