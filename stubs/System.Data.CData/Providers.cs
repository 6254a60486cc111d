// Stand-in for the CData/RSSBus ADO.NET providers (commercial cloud-data drivers that no registry
// serves): the shells every provider's named classes derive from. A connection keeps its connection
// string and runtime licence but can't open, so schema reads, commands and adapter fills fail with
// NotSupportedException; commands keep their text, type and parameters.
using System.Collections;
using System.Data.Common;

namespace System.Data.CData
{
    public abstract class ProviderConnection : DbConnection
    {
        private string database = "";
        protected ProviderConnection(string connectionString) { ConnectionString = connectionString; }
        public string RuntimeLicense { get; set; }
        public override string ConnectionString { get; set; }
        public override string Database => database;
        public override string DataSource => "";
        public override string ServerVersion => "";
        public override ConnectionState State => ConnectionState.Closed;
        public override void ChangeDatabase(string databaseName) { database = databaseName; }
        public override void Close() { }
        public override void Open() { throw Unavailable(); }
        public override DataTable GetSchema(string collectionName) { throw Unavailable(); }
        public override DataTable GetSchema(string collectionName, string[] restrictionValues) { throw Unavailable(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw Unavailable(); }
        protected override DbCommand CreateDbCommand() { throw Unavailable(); }
        internal static Exception Unavailable() { return new NotSupportedException("The CData provider for this data source is not installed."); }
    }

    public abstract class ProviderCommand : IDbCommand
    {
        protected ProviderCommand() { }
        protected ProviderCommand(string text, IDbConnection connection) { CommandText = text; Connection = connection; }
        public IDbConnection Connection { get; set; }
        public IDbTransaction Transaction { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public CommandType CommandType { get; set; } = CommandType.Text;
        public ParameterList Parameters { get; } = new ParameterList();
        IDataParameterCollection IDbCommand.Parameters => Parameters;
        public UpdateRowSource UpdatedRowSource { get; set; }
        public void Cancel() { }
        public IDbDataParameter CreateParameter() { return new ProviderParameter(null, null); }
        public int ExecuteNonQuery() { throw ProviderConnection.Unavailable(); }
        public IDataReader ExecuteReader() { throw ProviderConnection.Unavailable(); }
        public IDataReader ExecuteReader(CommandBehavior behavior) { throw ProviderConnection.Unavailable(); }
        public object ExecuteScalar() { throw ProviderConnection.Unavailable(); }
        public void Prepare() { }
        public void Dispose() { }
    }

    public class ParameterList : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get { return this[IndexOf(parameterName)]; }
            set { this[IndexOf(parameterName)] = value; }
        }
        public bool Contains(string parameterName) { return IndexOf(parameterName) >= 0; }
        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(((IDataParameter)this[i]).ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
        public void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
    }

    public class ProviderParameter : IDbDataParameter
    {
        public ProviderParameter(string name, object value) { ParameterName = name; Value = value; }
        public DbType DbType { get; set; } = DbType.String;
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public bool IsNullable => true;
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public object Value { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
    }

    public abstract class ProviderDataAdapter : DbDataAdapter
    {
        protected ProviderDataAdapter(IDbCommand command) { ((IDbDataAdapter)this).SelectCommand = command; }
    }
}
