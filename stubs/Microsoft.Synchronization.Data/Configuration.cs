// Stand-in for Sync Services for ADO.NET (Microsoft.Synchronization.Data): the tables a SyncAgent
// synchronizes and the groups that are synchronized together.
using System.Collections.ObjectModel;

namespace Microsoft.Synchronization.Data
{
    public enum TableCreationOption
    {
        UploadExistingOrCreateNewTable
    }

    /// <summary>Tables of one group share one anchor and are sent in one change set.</summary>
    public class SyncGroup
    {
        public SyncGroup(string groupName) { GroupName = groupName; }
        public string GroupName { get; set; }
    }

    public class SyncTable
    {
        public SyncTable() { }
        public SyncTable(string tableName) { TableName = tableName; }
        public string TableName { get; set; }
        public TableCreationOption CreationOption { get; set; }
        public SyncGroup SyncGroup { get; set; }
    }

    public class SyncTableCollection : Collection<SyncTable> { }

    public class SyncConfiguration
    {
        private readonly SyncTableCollection mSyncTables = new SyncTableCollection();
        public SyncTableCollection SyncTables { get { return mSyncTables; } }
    }
}
