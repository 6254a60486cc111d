// Stand-in for Sync Services for ADO.NET (Microsoft.Synchronization.Data.Server.SyncAdapter): the
// commands that select and apply one table's changes on the server.
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Synchronization.Data.Server
{
    /// <summary>
    /// Holds one table's commands. Parameters named @sync_client_id, @sync_last_received_anchor,
    /// @sync_new_received_anchor, @sync_initialized and @sync_force_write are filled by the provider
    /// for each session; @sync_row_count is read back; any other parameter takes its SourceColumn
    /// from the row being applied.
    /// </summary>
    public class SyncAdapter
    {
        public SyncAdapter() { }
        public SyncAdapter(string tableName) { TableName = tableName; }

        public string TableName { get; set; }
        public IDbCommand InsertCommand { get; set; }
        public IDbCommand UpdateCommand { get; set; }
        public IDbCommand DeleteCommand { get; set; }
        public IDbCommand SelectConflictDeletedRowsCommand { get; set; }
        public IDbCommand SelectConflictUpdatedRowsCommand { get; set; }
        public IDbCommand SelectIncrementalInsertsCommand { get; set; }
        public IDbCommand SelectIncrementalUpdatesCommand { get; set; }
        public IDbCommand SelectIncrementalDeletesCommand { get; set; }
    }

    public class SyncAdapterCollection : Collection<SyncAdapter>
    {
        /// <summary>The adapter for the table, or null.</summary>
        public SyncAdapter this[string tableName]
        {
            get
            {
                foreach (SyncAdapter lAdapter in this)
                {
                    if (string.Equals(lAdapter.TableName, tableName, System.StringComparison.OrdinalIgnoreCase)) return lAdapter;
                }
                return null;
            }
        }
    }
}
