// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader: reads delimited records from a TextReader as
// an IDataReader (quoted fields may hold the delimiter, doubled quotes and line breaks).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader : IDataReader
    {
        private readonly TextReader _reader;
        private readonly bool _hasHeaders;
        private readonly char _delimiter;
        private string[] _headers;
        private string[] _fields = new string[0];
        private bool _closed;

        public CsvReader(TextReader reader, bool hasHeaders) : this(reader, hasHeaders, ',') { }

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
            _hasHeaders = hasHeaders;
            _delimiter = delimiter;
        }

        /// <summary>Reads the next record; false at the end of the text.</summary>
        public bool ReadNextRecord()
        {
            if (_hasHeaders && _headers == null)
            {
                _headers = ParseRecord();
                if (_headers == null) return false;
            }
            var record = ParseRecord();
            if (record == null) return false;
            _fields = record;
            return true;
        }

        private string[] ParseRecord()
        {
            int c = _reader.Read();
            while (c == '\r' || c == '\n') c = _reader.Read();
            if (c == -1) return null;
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (; c != -1; c = _reader.Read())
            {
                if (quoted)
                {
                    if (c != '"') field.Append((char)c);
                    else if (_reader.Peek() == '"') field.Append((char)_reader.Read());
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == _delimiter) { fields.Add(field.ToString()); field.Clear(); }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && _reader.Peek() == '\n') _reader.Read();
                    break;
                }
                else field.Append((char)c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        public string[] GetFieldHeaders() => _headers ?? new string[0];
        public int FieldCount => _fields.Length;
        public string this[int field] => _fields[field];
        object IDataRecord.this[int i] => _fields[i];
        object IDataRecord.this[string name] => _fields[GetOrdinal(name)];
        public bool Read() => ReadNextRecord();
        public bool IsClosed => _closed;
        public void Close() { _closed = true; _reader.Dispose(); }
        public void Dispose() => Close();
        public int Depth => 0;
        public int RecordsAffected => -1;
        public bool NextResult() => false;
        public string GetName(int i) => GetFieldHeaders()[i];
        public int GetOrdinal(string name) => Array.IndexOf(GetFieldHeaders(), name);
        public string GetString(int i) => _fields[i];
        public object GetValue(int i) => _fields[i];
        public int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, _fields.Length);
            Array.Copy(_fields, values, n);
            return n;
        }
        public bool IsDBNull(int i) => false;
        public Type GetFieldType(int i) => typeof(string);
        public string GetDataTypeName(int i) => typeof(string).FullName;
        public bool GetBoolean(int i) => bool.Parse(_fields[i]);
        public byte GetByte(int i) => byte.Parse(_fields[i]);
        public char GetChar(int i) => _fields[i][0];
        public DateTime GetDateTime(int i) => DateTime.Parse(_fields[i]);
        public decimal GetDecimal(int i) => decimal.Parse(_fields[i]);
        public double GetDouble(int i) => double.Parse(_fields[i]);
        public float GetFloat(int i) => float.Parse(_fields[i]);
        public Guid GetGuid(int i) => Guid.Parse(_fields[i]);
        public short GetInt16(int i) => short.Parse(_fields[i]);
        public int GetInt32(int i) => int.Parse(_fields[i]);
        public long GetInt64(int i) => long.Parse(_fields[i]);
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => throw new NotSupportedException();
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => throw new NotSupportedException();
        public IDataReader GetData(int i) => throw new NotSupportedException();
        public DataTable GetSchemaTable() => throw new NotSupportedException();
    }
}
