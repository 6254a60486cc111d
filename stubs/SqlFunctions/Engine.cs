// Stand-in for named types of the provider engine that 182's fragments (namespace SqlFunctions) call,
// served by no registry: the contract a value formatter implements (its help and its evaluation of the
// attribute's values with the script's arguments), the engine's error with its code, the helpers
// that write and read an integer of 1 to 8 bytes in either byte order, a growing byte buffer and its
// decoding, and the engine's SQLite connection, handed on to System.Data.SQLite. Only the members called.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace SqlFunctions
{
    public interface IFormatter
    {
        string GetHelpXml();
        string Evaluate(string[] original, string[] args);
    }

    [Serializable]
    public class Asn1Exception : Exception
    {
        public Asn1Exception(string message) : base(message) { }

        public Asn1Exception(Exception inner) : base(inner.Message, inner) { }

        public Asn1Exception(int code, string message) : base(message) { Code = code; }

        public int Code { get; }
    }

    public static class ByteArrayUtils
    {
        public static void WriteBigEndian(long v, byte[] s, int pos, int length)
        {
            for (int i = pos + length - 1; i >= pos; i--, v >>= 8) s[i] = (byte)v;
        }

        public static long ReadBigEndian(byte[] s, int pos, int length)
        {
            long v = 0;
            for (int i = pos; i < pos + length; i++) v = (v << 8) | s[i];
            return v;
        }

        public static void WriteLittleEndian(long v, byte[] s, int pos, int length)
        {
            for (int i = pos; i < pos + length; i++, v >>= 8) s[i] = (byte)v;
        }

        public static long ReadLittleEndian(byte[] s, int pos, int length)
        {
            long v = 0;
            for (int i = pos + length - 1; i >= pos; i--) v = (v << 8) | s[i];
            return v;
        }
    }

    public class ByteAccumulator
    {
        private readonly MemoryStream bytes = new MemoryStream();

        public void Append(byte value) => bytes.WriteByte(value);

        public byte[] ToArray() => bytes.ToArray();
    }

    public static class StringUtil2
    {
        /// <summary>Decodes with the system's default encoding.</summary>
        public static string FromBytes(byte[] bytes) => Encoding.Default.GetString(bytes);
    }

    /// <summary>A SQLite connection on a "data source=file:path" connection string.</summary>
    public class CsharpSqliteConnection : DbConnection
    {
        private readonly SQLiteConnection connection;

        public CsharpSqliteConnection(string connectionString)
        {
            var builder = new SQLiteConnectionStringBuilder(connectionString);
            if (builder.DataSource.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) builder.DataSource = builder.DataSource.Substring(5);
            connection = new SQLiteConnection(builder.ConnectionString);
        }

        public override string ConnectionString { get => connection.ConnectionString; set => connection.ConnectionString = value; }
        public override string Database => connection.Database;
        public override string DataSource => connection.DataSource;
        public override string ServerVersion => connection.ServerVersion;
        public override ConnectionState State => connection.State;
        public override void ChangeDatabase(string databaseName) => connection.ChangeDatabase(databaseName);
        public override void Open() => connection.Open();
        public override void Close() => connection.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => connection.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => connection.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) connection.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The base of the engine's object pair link (ObjectPairLink): keeps the two objects it is given.</summary>
    public abstract class HttpClientBase
    {
        protected readonly object First;
        protected readonly object Second;

        protected HttpClientBase(object first, object second) { First = first; Second = second; }
    }
}
