/*
 * Builds the Sync Framework server-side SyncAdapter that moves rows of tblEnterprise_Computer
 * between the server and clients, using hand-written T-SQL with named parameters. Three apply
 * commands write a client's inserts, updates and deletes. Each reports the rows it touched through
 * the @sync_row_count output parameter, which tells the framework whether the change was applied.
 * Two conflict selects fetch the current server row, or its delete-tracking entry, by Pkey. Three
 * incremental selects return the changes made in the anchor window after the last received anchor,
 * up to and including the new one. They leave out changes the requesting client made itself,
 * judged by the CreatedByClientId, ModifiedByClientId and DeletedByClientId columns. Deletes are
 * recorded in tblConfig_DeleteTracking, which holds rows for any table under its Tablename.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter on every call, with nothing cached or shared. No Connection or
        /// Transaction is set on any command here, so they must be supplied before the commands can
        /// run.
        /// </summary>
        public static SyncAdapter Get_tblEnterprise_ComputerAdapter()
        {
            SyncAdapter _tblEnterprise_ComputerSyncAdapter = new SyncAdapter();
            // All eight command objects are created first because each CommandText and Parameters
            // assignment below would throw a NullReferenceException on a null command.
            _tblEnterprise_ComputerSyncAdapter.InsertCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name also appears as a string literal inside the delete, conflict and
            // tracking SQL below, so renaming the table means changing every copy.
            _tblEnterprise_ComputerSyncAdapter.TableName = "tblEnterprise_Computer";
            // CreatedByClientId is filled from @sync_client_id and not from the incoming row, so
            // the server records which client sent the insert. SelectIncrementalInsertsCommand
            // uses that value to avoid sending the row back to the same client. ModifiedByClientId
            // is copied from the row as the client sent it. A successful insert leaves
            // @sync_row_count at 1.
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.CommandText = @"INSERT INTO [tblEnterprise_Computer] ([Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders]) VALUES (@Pkey, @ComputerName, @ComputerIP, @ExchangeRouterInboundPort, @CallsWaitingIntervalSeconds, @PollingDelayMilliseconds, @AlternateDomainRoot, @DiagnosticsIntervalMinutes, @MiXMLUsername, @MiXMLPassword, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @AppTypeValue, @Domain, @MitaiBindingIP, @MaxAllowedConcurrentUpdateDownloaders) SET @sync_row_count = @@rowcount;";
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            // The fourth argument is the source DataTable column that supplies each value.
            // SqlClient binds parameters by name, so their order in the collection does not have
            // to match the SQL. The sizes match the column lengths: 16 bytes for a
            // uniqueidentifier, 4 for an int and 8 for a datetime.
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ComputerName", SqlDbType.NVarChar, 50, "ComputerName"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ComputerIP", SqlDbType.NVarChar, 50, "ComputerIP"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExchangeRouterInboundPort", SqlDbType.Int, 4, "ExchangeRouterInboundPort"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CallsWaitingIntervalSeconds", SqlDbType.Int, 4, "CallsWaitingIntervalSeconds"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PollingDelayMilliseconds", SqlDbType.Int, 4, "PollingDelayMilliseconds"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AlternateDomainRoot", SqlDbType.NVarChar, 255, "AlternateDomainRoot"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DiagnosticsIntervalMinutes", SqlDbType.Int, 4, "DiagnosticsIntervalMinutes"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MiXMLUsername", SqlDbType.NVarChar, 50, "MiXMLUsername"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MiXMLPassword", SqlDbType.NVarChar, 50, "MiXMLPassword"));
            // CreatedOn and ModifiedOn are the timestamps every anchor comparison below uses, so a
            // client row must reach the server with them already set.
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AppTypeValue", SqlDbType.Int, 4, "AppTypeValue"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Domain", SqlDbType.NVarChar, 300, "Domain"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MitaiBindingIP", SqlDbType.NVarChar, 50, "MitaiBindingIP"));
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxAllowedConcurrentUpdateDownloaders", SqlDbType.Int, 4, "MaxAllowedConcurrentUpdateDownloaders"));
            // This parameter has no source column. The framework fills it with the id of the
            // client being synchronized, and the insert stores that id as CreatedByClientId.
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter tblEnterprise_ComputerInsert_RowCountParam = new SqlParameter("@sync_row_count", SqlDbType.Int);
            // The output direction lets the framework read @@rowcount back after the command runs.
            // A value of 0 means the change was not applied.
            tblEnterprise_ComputerInsert_RowCountParam.Direction = ParameterDirection.Output;
            _tblEnterprise_ComputerSyncAdapter.InsertCommand.Parameters.Add(tblEnterprise_ComputerInsert_RowCountParam);
            // Pkey is only matched in the WHERE and never set. ModifiedByClientId takes the
            // sending client's id, and CreatedByClientId is copied from the row. Unless the write
            // is forced, the update only applies when the server row was last modified at or
            // before the client's last received anchor. For example, with an anchor of 10:00 and a
            // server ModifiedOn of 10:05, no row matches, @sync_row_count is 0, and the framework
            // treats the change as a conflict. A missing Pkey also gives a count of 0.
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.CommandText = @"UPDATE [tblEnterprise_Computer] SET [ComputerName] = @ComputerName, [ComputerIP] = @ComputerIP, [ExchangeRouterInboundPort] = @ExchangeRouterInboundPort, [CallsWaitingIntervalSeconds] = @CallsWaitingIntervalSeconds, [PollingDelayMilliseconds] = @PollingDelayMilliseconds, [AlternateDomainRoot] = @AlternateDomainRoot, [DiagnosticsIntervalMinutes] = @DiagnosticsIntervalMinutes, [MiXMLUsername] = @MiXMLUsername, [MiXMLPassword] = @MiXMLPassword, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [AppTypeValue] = @AppTypeValue, [Domain] = @Domain, [MitaiBindingIP] = @MitaiBindingIP, [MaxAllowedConcurrentUpdateDownloaders] = @MaxAllowedConcurrentUpdateDownloaders WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ComputerName", SqlDbType.NVarChar, 50, "ComputerName"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ComputerIP", SqlDbType.NVarChar, 50, "ComputerIP"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExchangeRouterInboundPort", SqlDbType.Int, 4, "ExchangeRouterInboundPort"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallsWaitingIntervalSeconds", SqlDbType.Int, 4, "CallsWaitingIntervalSeconds"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PollingDelayMilliseconds", SqlDbType.Int, 4, "PollingDelayMilliseconds"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AlternateDomainRoot", SqlDbType.NVarChar, 255, "AlternateDomainRoot"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DiagnosticsIntervalMinutes", SqlDbType.Int, 4, "DiagnosticsIntervalMinutes"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiXMLUsername", SqlDbType.NVarChar, 50, "MiXMLUsername"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiXMLPassword", SqlDbType.NVarChar, 50, "MiXMLPassword"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The update maps CreatedByClientId from the row, whereas the insert takes it from
            // @sync_client_id.
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AppTypeValue", SqlDbType.Int, 4, "AppTypeValue"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Domain", SqlDbType.NVarChar, 300, "Domain"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MitaiBindingIP", SqlDbType.NVarChar, 50, "MitaiBindingIP"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxAllowedConcurrentUpdateDownloaders", SqlDbType.Int, 4, "MaxAllowedConcurrentUpdateDownloaders"));
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When this bit is 1, the ModifiedOn test in the WHERE is skipped, so the client's row
            // overwrites the server row whatever its timestamp.
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // The anchor is sent as a datetime, so the anchor values must compare directly with
            // the datetime ModifiedOn column.
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter tblEnterprise_ComputerUpdate_RowCountParam = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterprise_ComputerUpdate_RowCountParam.Direction = ParameterDirection.Output;
            _tblEnterprise_ComputerSyncAdapter.UpdateCommand.Parameters.Add(tblEnterprise_ComputerUpdate_RowCountParam);
            // @sync_row_count is captured straight after the DELETE, so it reflects only the row
            // removal and not the tracking statements that follow. The framework uses a count of 0
            // to detect a conflict. The tracking entry is written or refreshed only if the
            // DELETE matched a row. The IF NOT EXISTS keeps at most one tracking row per table and
            // key. On a repeat delete DeletedByClientId changes, and DeletedOn is set to DEFAULT
            // by this statement.
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblEnterprise_Computer] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterprise_Computer') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterprise_Computer', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterprise_Computer') AND ([DeletedRecordId1] = @Pkey) END END";
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            // The delete only needs the key and the sync values. The row's other columns play no
            // part in matching or in tracking.
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter tblEnterprise_ComputerDelete_RowCountParam = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterprise_ComputerDelete_RowCountParam.Direction = ParameterDirection.Output;
            _tblEnterprise_ComputerSyncAdapter.DeleteCommand.Parameters.Add(tblEnterprise_ComputerDelete_RowCountParam);
            // Returns the delete-tracking entry for one key. It lets the framework tell whether a
            // row that an update or delete failed to match has been deleted on the server.
            // Tablename is filtered because the tracking table is shared by many tables.
            _tblEnterprise_ComputerSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterprise_Computer') AND ([DeletedRecordId1] = @Pkey)";
            _tblEnterprise_ComputerSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tblEnterprise_ComputerSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server version of one row, with the same column list as the
            // incremental selects. This way a conflict is reported with a complete row the client
            // can apply.
            _tblEnterprise_ComputerSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders] FROM tblEnterprise_Computer WHERE ([Pkey] = @Pkey)";
            _tblEnterprise_ComputerSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tblEnterprise_ComputerSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window excludes the last anchor and includes the new one. With last 10:00 and
            // new 10:05, a row created exactly at 10:00 is left out because an earlier sync
            // already covered it, and one created at 10:05 is included. A client's own inserts are
            // skipped. The IS NULL test keeps rows with no CreatedByClientId, since comparing NULL
            // with <> yields unknown and would drop them.
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders] FROM tblEnterprise_Computer WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // The framework fills these three parameters for each sync session. They have no
            // source columns.
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // DeletedRecordId1 is aliased to Pkey so the result carries the table's key column
            // name. When @sync_initialized is 0, no deletes are returned at all. The same window
            // and client exclusion as for inserts apply, here to DeletedOn and DeletedByClientId,
            // with the same IS NULL handling.
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterprise_Computer') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // This bit gates the whole delete query, as described above, so it must be supplied
            // along with the anchors.
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Applies the same window to ModifiedOn. The CreatedOn <= last anchor test stops a row
            // that was both created and changed inside the window from being sent twice. For
            // example, a row created at 10:03 and modified at 10:04 goes only as an insert, while
            // a row created at 09:00 and modified at 10:04 goes as an update. As with inserts, the
            // NULL check keeps rows with no ModifiedByClientId from being dropped by the <>
            // comparison.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders] FROM tblEnterprise_Computer WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // The query above uses @sync_client_id in three places and the last anchor twice. A
            // single parameter of each name serves every occurrence.
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblEnterprise_ComputerSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The caller receives a fully configured adapter. Apart from the sync-supplied values,
            // all of its parameters are bound to columns by name.
            return _tblEnterprise_ComputerSyncAdapter;
        }
    }
}
