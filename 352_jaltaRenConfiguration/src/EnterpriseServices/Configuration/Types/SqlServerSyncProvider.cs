/*
 * Server-side Sync Framework provider that takes its connection from ConnectionUtilty, passes
 * itself to SyncAdapters.InitializeSyncProvider for setup, and then installs the command that
 * supplies each session's new anchor.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;
using jaltaRen.DataAccess;



namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    public class SqlServerSyncProvider : DbServerSyncProvider
    {
        public SqlServerSyncProvider()
        {
            Connection = ConnectionUtilty.CreateConnection();
            jaltaRen.DataAccess.SyncAdapters.InitializeSyncProvider(this);

            InitializeNewAnchorCommand();
        }

        private void InitializeNewAnchorCommand()
        {
            SelectNewAnchorCommand = new SqlCommand();
            // The new anchor is the server's current UTC time, written into the output parameter
            // @sync_new_received_anchor, which the provider reads back as the received anchor.
            SelectNewAnchorCommand.CommandText = "Select @sync_new_received_anchor = GETUTCDATE()";
            SelectNewAnchorCommand.CommandType = CommandType.Text;
            var spParam = new SqlParameter("@sync_new_received_anchor",
                                           SqlDbType.DateTime);
            // Without Output direction, the value from GETUTCDATE() would not reach the provider.
            spParam.Direction = ParameterDirection.Output;
            SelectNewAnchorCommand.Parameters.Add(spParam);
        }
    }
}
