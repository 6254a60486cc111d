// Stand-in for the CData/RSSBus providers' connection-string helpers (served by no registry), as the
// provider's connection string builders call them (328 SAPConnectionStringBuilder.ConnectionString):
// a writer that joins key/value pairs into one connection string, quoting where a value needs it, and
// a reader that hands back a connection string's pairs one at a time, in order. Quoting and parsing
// are ADO.NET's own (DbConnectionStringBuilder).
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace System.Data.CData
{
    public class ConnectionStringEntry
    {
        public ConnectionStringEntry(string key, string value) { Key = key; Value = value; }

        public string Key { get; }

        public string Value { get; }
    }

    public class ConnectionStringBuilder
    {
        private readonly StringBuilder text = new StringBuilder();

        public void Add(string key, string value)
        {
            DbConnectionStringBuilder.AppendKeyValuePair(text, key, value ?? "");
        }

        public override string ToString() => text.ToString();
    }

    public class ConnectionStringParser
    {
        private readonly Queue<ConnectionStringEntry> entries = new Queue<ConnectionStringEntry>();

        public ConnectionStringParser(string connectionString)
        {
            var parsed = new DbConnectionStringBuilder { ConnectionString = connectionString };
            foreach (string key in parsed.Keys)
            {
                entries.Enqueue(new ConnectionStringEntry(key, Convert.ToString(parsed[key])));
            }
        }

        /// <summary>The next pair, or null once every pair has been read.</summary>
        public ConnectionStringEntry Next() => entries.Count > 0 ? entries.Dequeue() : null;
    }
}
