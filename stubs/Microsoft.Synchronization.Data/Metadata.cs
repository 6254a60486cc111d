// Stand-in for Sync Services for ADO.NET (Microsoft.Synchronization.Data): the values that a
// sync session carries between the agent and its providers, serializable for WCF and ASMX.
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Synchronization.Data
{
    /// <summary>An anchor: a serialized point in a table's change history.</summary>
    [Serializable]
    public class SyncAnchor
    {
        public SyncAnchor() { }
        public SyncAnchor(byte[] anchor) { Anchor = anchor; }
        public byte[] Anchor { get; set; }
    }

    /// <summary>Who takes part in one synchronization.</summary>
    [Serializable]
    public class SyncSession
    {
        public Guid ClientId { get; set; }
        public int OriginatorId { get; set; }
        public Guid SessionId { get; set; }
    }

    [Serializable]
    public class SyncTableMetadata
    {
        public SyncTableMetadata() { }
        public SyncTableMetadata(string tableName, SyncAnchor lastReceivedAnchor)
        {
            TableName = tableName;
            LastReceivedAnchor = lastReceivedAnchor;
        }
        public string TableName { get; set; }
        public SyncAnchor LastReceivedAnchor { get; set; }
    }

    [Serializable]
    public class SyncGroupMetadata
    {
        private readonly Collection<SyncTableMetadata> mTablesMetadata = new Collection<SyncTableMetadata>();
        public string GroupName { get; set; }
        /// <summary>The anchor that the changes of this session end at; set once the server has sent it.</summary>
        public SyncAnchor NewAnchor { get; set; }
        public Collection<SyncTableMetadata> TablesMetadata { get { return mTablesMetadata; } }
    }

    [Serializable]
    public class SyncGroupProgress
    {
        public SyncGroupProgress() { }
        public SyncGroupProgress(string groupName) { GroupName = groupName; }
        /// <summary>The progress of the group a data set of changes belongs to.</summary>
        public SyncGroupProgress(SyncGroupMetadata groupMetadata, DataSet dataSet) : this(groupMetadata.GroupName) { }
        public string GroupName { get; set; }
    }

    /// <summary>The changes of one group, and the anchor they end at.</summary>
    [Serializable]
    public class SyncContext
    {
        public DataSet DataSet { get; set; }
        public SyncGroupProgress GroupProgress { get; set; }
        public SyncAnchor NewAnchor { get; set; }
    }

    /// <summary>The columns of the tables asked for, as empty tables.</summary>
    [Serializable]
    public class SyncSchema
    {
        public DataSet SchemaDataSet { get; set; }
    }

    /// <summary>The tables a server provider serves.</summary>
    [Serializable]
    public class SyncServerInfo
    {
        private readonly Collection<string> mTableNames = new Collection<string>();
        public Collection<string> TableNames { get { return mTableNames; } }
    }
}
