// Stand-in for Sync Services for ADO.NET (Microsoft.Synchronization.SyncAgent): runs one
// synchronization between a local (client) provider and a remote (server) provider, group by group.
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Synchronization.Data;

namespace Microsoft.Synchronization
{
    public class SyncAgent : IDisposable
    {
        private readonly SyncConfiguration mConfiguration = new SyncConfiguration();

        public SyncConfiguration Configuration { get { return mConfiguration; } }
        public ClientSyncProvider LocalProvider { get; set; }
        public ServerSyncProvider RemoteProvider { get; set; }

        /// <summary>
        /// For each group of the configured tables: the local changes made since the last received
        /// anchor go up to the server, then the server's changes up to its new anchor come down and
        /// the local provider moves every table of the group to that anchor.
        /// </summary>
        public void Synchronize()
        {
            if (LocalProvider == null || RemoteProvider == null)
                throw new InvalidOperationException("LocalProvider and RemoteProvider must be set before Synchronize.");

            var lSession = new SyncSession { ClientId = LocalProvider.ClientId, SessionId = Guid.NewGuid() };
            foreach (SyncGroupMetadata lGroup in BuildGroups())
            {
                LocalProvider.BeginTransaction(lSession);
                try
                {
                    Upload(lGroup, lSession);

                    SyncContext lDownload = RemoteProvider.GetChanges(lGroup, lSession);
                    lGroup.NewAnchor = lDownload.NewAnchor;
                    LocalProvider.ApplyChanges(lGroup, lDownload.DataSet, lSession);
                    LocalProvider.EndTransaction(true, lSession);
                }
                catch
                {
                    LocalProvider.EndTransaction(false, lSession);
                    throw;
                }
            }
        }

        private void Upload(SyncGroupMetadata aGroup, SyncSession aSession)
        {
            // A table that has never received an anchor holds nothing the server has not got.
            foreach (SyncTableMetadata lTable in aGroup.TablesMetadata)
            {
                if (lTable.LastReceivedAnchor == null || lTable.LastReceivedAnchor.Anchor == null) return;
            }

            SyncContext lUpload = LocalProvider.GetChanges(aGroup, aSession);
            if (lUpload != null && lUpload.DataSet != null && HasRows(lUpload.DataSet))
            {
                RemoteProvider.ApplyChanges(aGroup, lUpload.DataSet, aSession);
            }
        }

        private static bool HasRows(DataSet aDataSet)
        {
            foreach (DataTable lTable in aDataSet.Tables)
            {
                if (lTable.Rows.Count > 0) return true;
            }
            return false;
        }

        /// <summary>Tables keep their configured order; a table without a group is a group of its own.</summary>
        private IEnumerable<SyncGroupMetadata> BuildGroups()
        {
            var lGroups = new List<SyncGroupMetadata>();
            var lByGroup = new Dictionary<SyncGroup, SyncGroupMetadata>();
            foreach (SyncTable lTable in mConfiguration.SyncTables)
            {
                SyncGroupMetadata lMetadata;
                if (lTable.SyncGroup == null || !lByGroup.TryGetValue(lTable.SyncGroup, out lMetadata))
                {
                    lMetadata = new SyncGroupMetadata { GroupName = lTable.SyncGroup != null ? lTable.SyncGroup.GroupName : lTable.TableName };
                    lGroups.Add(lMetadata);
                    if (lTable.SyncGroup != null) lByGroup.Add(lTable.SyncGroup, lMetadata);
                }
                lMetadata.TablesMetadata.Add(new SyncTableMetadata(lTable.TableName, LocalProvider.GetTableReceivedAnchor(lTable.TableName)));
            }
            return lGroups;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (RemoteProvider != null) RemoteProvider.Dispose();
            if (LocalProvider != null) LocalProvider.Dispose();
        }
    }
}
