// Stand-in for CSLA .NET: Csla.Data.SafeDataReader, a data reader that reads database nulls as
// empty values (null, "", 0, false, MinValue) instead of throwing.
using System;
using System.Data;

namespace Csla.Data
{
    public class SafeDataReader : IDataReader
    {
        private readonly IDataReader _reader;

        public SafeDataReader(IDataReader dataReader) { _reader = dataReader; }

        protected IDataReader DataReader => _reader;

        /// <summary>True when the result has a column of that name.</summary>
        public bool FieldExists(string name)
        {
            for (int i = 0; i < _reader.FieldCount; i++)
                if (string.Equals(_reader.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        public object GetValue(int i) => _reader.IsDBNull(i) ? null : _reader.GetValue(i);
        public object GetValue(string name) => GetValue(_reader.GetOrdinal(name));
        public string GetString(int i) => _reader.IsDBNull(i) ? string.Empty : _reader.GetString(i);
        public string GetString(string name) => GetString(_reader.GetOrdinal(name));
        public int GetInt32(int i) => _reader.IsDBNull(i) ? 0 : _reader.GetInt32(i);
        public int GetInt32(string name) => GetInt32(_reader.GetOrdinal(name));
        public long GetInt64(int i) => _reader.IsDBNull(i) ? 0 : _reader.GetInt64(i);
        public short GetInt16(int i) => _reader.IsDBNull(i) ? (short)0 : _reader.GetInt16(i);
        public bool GetBoolean(int i) => !_reader.IsDBNull(i) && _reader.GetBoolean(i);
        public bool GetBoolean(string name) => GetBoolean(_reader.GetOrdinal(name));
        public byte GetByte(int i) => _reader.IsDBNull(i) ? (byte)0 : _reader.GetByte(i);
        public char GetChar(int i) => _reader.IsDBNull(i) ? char.MinValue : _reader.GetChar(i);
        public DateTime GetDateTime(int i) => _reader.IsDBNull(i) ? DateTime.MinValue : _reader.GetDateTime(i);
        public DateTime GetDateTime(string name) => GetDateTime(_reader.GetOrdinal(name));
        public decimal GetDecimal(int i) => _reader.IsDBNull(i) ? 0 : _reader.GetDecimal(i);
        public double GetDouble(int i) => _reader.IsDBNull(i) ? 0 : _reader.GetDouble(i);
        public float GetFloat(int i) => _reader.IsDBNull(i) ? 0 : _reader.GetFloat(i);
        public Guid GetGuid(int i) => _reader.IsDBNull(i) ? Guid.Empty : _reader.GetGuid(i);
        public Guid GetGuid(string name) => GetGuid(_reader.GetOrdinal(name));
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
            => _reader.IsDBNull(i) ? 0 : _reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
            => _reader.IsDBNull(i) ? 0 : _reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);

        public object this[int i] => GetValue(i);
        public object this[string name] => GetValue(name);
        public int Depth => _reader.Depth;
        public bool IsClosed => _reader.IsClosed;
        public int RecordsAffected => _reader.RecordsAffected;
        public int FieldCount => _reader.FieldCount;
        public void Close() => _reader.Close();
        public DataTable GetSchemaTable() => _reader.GetSchemaTable();
        public bool NextResult() => _reader.NextResult();
        public bool Read() => _reader.Read();
        public IDataReader GetData(int i) => _reader.GetData(i);
        public string GetDataTypeName(int i) => _reader.GetDataTypeName(i);
        public Type GetFieldType(int i) => _reader.GetFieldType(i);
        public string GetName(int i) => _reader.GetName(i);
        public int GetOrdinal(string name) => _reader.GetOrdinal(name);
        public int GetValues(object[] values) => _reader.GetValues(values);
        public bool IsDBNull(int i) => _reader.IsDBNull(i);
        public void Dispose() => _reader.Dispose();
    }
}
