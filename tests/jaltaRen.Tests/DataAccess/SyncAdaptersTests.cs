using System.Data;
using System.Data.SqlClient;
using System.Linq;
using jaltaRen.DataAccess;
using Microsoft.Synchronization.Data.Server;
using Xunit;

namespace jaltaRen.Tests.DataAccess
{
    // The enterprise config service syncs clients through SyncAdapters.InitializeSyncProvider:
    // one adapter a table, each holding the parameterised SqlCommands the server provider runs.
    public class SyncAdaptersTests
    {
        [Fact]
        public void InitializeSyncProviderRegistersOneAdapterPerTable()
        {
            var provider = new DbServerSyncProvider();
            SyncAdapters.InitializeSyncProvider(provider);

            Assert.True(provider.SyncAdapters.Count > 100);
            var names = provider.SyncAdapters.Select(a => a.TableName).ToList();
            Assert.DoesNotContain(names, string.IsNullOrEmpty);
            Assert.Equal(names.Count, names.Distinct().Count());
            Assert.NotNull(provider.SyncAdapters["tblConfig_Agent"]);
        }

        [Fact]
        public void AdapterCommandsStampTheClientAndReportAppliedRows()
        {
            SyncAdapter adapter = SyncAdapters.Get_tblConfig_Attributes_SMS_QueueAdapter();
            var insert = (SqlCommand)adapter.InsertCommand;
            var update = (SqlCommand)adapter.UpdateCommand;

            Assert.Equal("tblConfig_Attributes_SMS_Queue", adapter.TableName);
            Assert.StartsWith("INSERT INTO [tblConfig_Attributes_SMS_Queue]", insert.CommandText);
            Assert.Contains("@sync_client_id", insert.CommandText);
            Assert.Equal("Pkey", insert.Parameters["@Pkey"].SourceColumn);
            Assert.Equal(ParameterDirection.Output, insert.Parameters["@sync_row_count"].Direction);
            Assert.False(insert.Parameters.Contains("@CreatedByClientId"));

            // The update only applies over a row the client has seen, unless forced.
            Assert.Contains("[ModifiedOn] <= @sync_last_received_anchor", update.CommandText);
            Assert.Equal(ParameterDirection.Output, update.Parameters["@sync_row_count"].Direction);
            Assert.True(update.Parameters.Contains("@sync_force_write"));

            var deletes = (SqlCommand)adapter.SelectIncrementalDeletesCommand;
            Assert.Contains("tblConfig_DeleteTracking", deletes.CommandText);
            Assert.True(deletes.Parameters.Contains("@sync_initialized"));
        }
    }
}
