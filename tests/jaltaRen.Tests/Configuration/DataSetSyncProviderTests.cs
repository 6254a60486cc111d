using System;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Framework.Common.SerializationServices;
using Microsoft.Synchronization.Data;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The changes a client's DataSetSyncProvider sends up (GetChanges): rows stamped by another
    /// client since the last received anchor, a new row marked Added so the server inserts it.
    /// </summary>
    public class DataSetSyncProviderTests
    {
        [Fact]
        public void Rows_another_client_changed_go_out_and_a_new_one_as_added()
        {
            var now = DateTime.UtcNow;
            var other = Guid.NewGuid();
            var data = new DataSet("DataSetSyncProviderTests");
            var table = data.Tables.Add("T");
            table.PrimaryKey = new[] { table.Columns.Add("Pkey", typeof(Guid)) };
            foreach (var name in new[] { "Created", "Modified" })
            {
                table.Columns.Add(name + "On", typeof(DateTime));
                table.Columns.Add(name + "ByClientId", typeof(Guid));
            }
            var deletes = data.Tables.Add("Deletes");
            deletes.Columns.Add("Tablename");
            deletes.Columns.Add("DeletedOn", typeof(DateTime));
            deletes.Columns.Add("DeletedByClientId", typeof(Guid));
            var modified = Guid.NewGuid();
            var added = Guid.NewGuid();
            table.Rows.Add(modified, now.AddHours(-2), other, now.AddMinutes(-10), other);
            table.Rows.Add(added, now.AddMinutes(-10), other, now.AddMinutes(-10), other);
            data.AcceptChanges();

            var provider = new DataSetSyncProvider(data, "Deletes");
            var metadata = new SyncGroupMetadata { GroupName = "G", NewAnchor = new SyncAnchor(now.AddMinutes(1).ToBytes()) };
            metadata.TablesMetadata.Add(new SyncTableMetadata("T", new SyncAnchor(now.AddHours(-1).ToBytes())));

            var changes = provider.GetChanges(metadata, new SyncSession { ClientId = Guid.NewGuid() }).DataSet.Tables["T"];

            Assert.Equal(2, changes.Rows.Count);
            Assert.Equal(DataRowState.Modified, changes.Rows.Find(modified).RowState);
            Assert.Equal(DataRowState.Added, changes.Rows.Find(added).RowState);
        }
    }
}
