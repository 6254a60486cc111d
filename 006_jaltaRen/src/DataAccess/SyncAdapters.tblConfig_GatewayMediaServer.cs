/*
 * Builds a Sync Services server-side SyncAdapter that moves rows of tblConfig_GatewayMediaServer
 * between the server and its clients. Three apply commands (insert, update, delete) write incoming
 * client changes. They stamp the client id into the creator or modifier column, and for deletes
 * into tblConfig_DeleteTracking. Each reports @@rowcount through @sync_row_count. Three
 * incremental selects pick out server inserts, updates and tombstones whose timestamps fall
 * between the last and new received anchors and that did not come from the requesting client. Two
 * conflict selects return the current row or its tombstone by key.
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
        /// Creates an instance of the SyncAdapter for tblConfig_GatewayMediaServer
        /// </summary>
        public static SyncAdapter Get_tblConfig_GatewayMediaServerAdapter()
        {
            // Each call builds a new adapter with its own eight command objects. They are created
            // first so that the statements below can set their text and parameters.
            SyncAdapter syncAdapter0 = new SyncAdapter();
            syncAdapter0.InsertCommand = new SqlCommand();
            syncAdapter0.UpdateCommand = new SqlCommand();
            syncAdapter0.DeleteCommand = new SqlCommand();
            syncAdapter0.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter0.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter0.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter0.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter0.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The adapter is matched to its sync table by this name, so it has to stay equal to
            // the table name the sync schema uses.
            syncAdapter0.TableName = "tblConfig_GatewayMediaServer";
            // CreatedByClientId is filled from @sync_client_id, the id of the client applying the
            // change, rather than from the row. This is what lets the inserts select skip rows a
            // client created itself. @@rowcount is read straight after the INSERT, so it is 1 when
            // the row went in.
            syncAdapter0.InsertCommand.CommandText = @"INSERT INTO [tblConfig_GatewayMediaServer] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack]) 
VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @ServerType, @ServerDomain, @ServerPort, @ConsumerId, @SharedSecret, @AdminUsername, @AdminPassword, @OauthToken, @OauthTokenSecret, @JwtIssuer, @WriteBack)
SET @sync_row_count = @@rowcount;";
            syncAdapter0.InsertCommand.CommandType = CommandType.Text;
            // A parameter built with a fourth argument takes its value from that column of the row
            // being applied. String values longer than the given size are cut to that size when
            // sent.
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
            // ModifiedByClientId is taken from the incoming row here, unlike CreatedByClientId,
            // which comes from the client id.
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ServerDomain", SqlDbType.NVarChar, 255, "ServerDomain"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ServerPort", SqlDbType.Int, 4, "ServerPort"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@ConsumerId", SqlDbType.NVarChar, 255, "ConsumerId"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@SharedSecret", SqlDbType.NVarChar, 255, "SharedSecret"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@AdminUsername", SqlDbType.NVarChar, 255, "AdminUsername"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@AdminPassword", SqlDbType.NVarChar, 255, "AdminPassword"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@OauthToken", SqlDbType.NVarChar, 255, "OauthToken"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@OauthTokenSecret", SqlDbType.NVarChar, 255, "OauthTokenSecret"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@JwtIssuer", SqlDbType.NVarChar, 255, "JwtIssuer"));
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@WriteBack", SqlDbType.Bit, 1, "WriteBack"));
            // The sync_ parameters have no source column. The sync runtime supplies their values
            // by name for each apply.
            syncAdapter0.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // As an output parameter, the affected-row count can be read back after execution. A
            // count of zero is taken by the runtime as a failed apply, which leads it to the
            // conflict selects.
            SqlParameter parameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter1.Direction = ParameterDirection.Output;
            syncAdapter0.InsertCommand.Parameters.Add(parameter1);
            // The update applies only when the server row has not changed since the client last
            // received changes, or when a write is forced. For example, with a last anchor of
            // 10:00 and a server ModifiedOn of 10:20, no row matches and the count is 0. With
            // @sync_force_write = 1, the same update goes through. Pkey is only matched, never
            // set, and ModifiedByClientId is stamped from the client id.
            syncAdapter0.UpdateCommand.CommandText = @"UPDATE [tblConfig_GatewayMediaServer] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [ServerType] = @ServerType, [ServerDomain] = @ServerDomain, [ServerPort] = @ServerPort, [ConsumerId] = @ConsumerId, [SharedSecret] = @SharedSecret, [AdminUsername] = @AdminUsername, [AdminPassword] = @AdminPassword, [OauthToken] = @OauthToken, [OauthTokenSecret] = @OauthTokenSecret, [JwtIssuer] = @JwtIssuer, [WriteBack] = @WriteBack WHERE (([Pkey] = @Pkey) AND ((@sync_force_write = 1) OR (([ModifiedOn] <= @sync_last_received_anchor))))
SET @sync_row_count = @@rowcount";
            syncAdapter0.UpdateCommand.CommandType = CommandType.Text;
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
            // CreatedByClientId comes from the row, so an update carries the original creator
            // forward unchanged.
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@ServerDomain", SqlDbType.NVarChar, 255, "ServerDomain"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@ServerPort", SqlDbType.Int, 4, "ServerPort"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@ConsumerId", SqlDbType.NVarChar, 255, "ConsumerId"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@SharedSecret", SqlDbType.NVarChar, 255, "SharedSecret"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@AdminUsername", SqlDbType.NVarChar, 255, "AdminUsername"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@AdminPassword", SqlDbType.NVarChar, 255, "AdminPassword"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@OauthToken", SqlDbType.NVarChar, 255, "OauthToken"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@OauthTokenSecret", SqlDbType.NVarChar, 255, "OauthTokenSecret"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@JwtIssuer", SqlDbType.NVarChar, 255, "JwtIssuer"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@WriteBack", SqlDbType.Bit, 1, "WriteBack"));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter0.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter2.Direction = ParameterDirection.Output;
            syncAdapter0.UpdateCommand.Parameters.Add(parameter2);
            // @sync_row_count is captured right after the DELETE, before the tracking statements
            // run. If it came after them, @@rowcount would report the tracking insert or update
            // instead. The tracking row is upserted only when the delete removed a row, so
            // DeletedByClientId names the last client whose delete applied for this key.
            syncAdapter0.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_GatewayMediaServer] WHERE (([Pkey] = @Pkey) AND ((@sync_force_write = 1) OR (([ModifiedOn] <= @sync_last_received_anchor))))
SET @sync_row_count = @@rowcount;
IF @sync_row_count > 0
BEGIN
IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_GatewayMediaServer') AND ([DeletedRecordId1] = @Pkey))
BEGIN
INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) 
VALUES ('tblConfig_GatewayMediaServer', @Pkey, @sync_client_id)
END
ELSE
BEGIN
UPDATE [tblConfig_DeleteTracking] 
SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT 
WHERE ([Tablename] = 'tblConfig_GatewayMediaServer') AND ([DeletedRecordId1] = @Pkey)
END
END";
            syncAdapter0.DeleteCommand.CommandType = CommandType.Text;
            // The delete needs only the key and the sync values. The same @Pkey is stored as
            // DeletedRecordId1 in the tracking table.
            syncAdapter0.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter0.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter0.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter0.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter3.Direction = ParameterDirection.Output;
            syncAdapter0.DeleteCommand.Parameters.Add(parameter3);
            // Returns the tombstone for the key, so the runtime can see when the server deleted a
            // row that the client changed. An empty result means no tracking record exists for
            // that key.
            syncAdapter0.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_GatewayMediaServer') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter0.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter0.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server copy of the row, with all columns, for comparison with
            // the client's conflicting change.
            syncAdapter0.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack] FROM tblConfig_GatewayMediaServer WHERE ([Pkey] = @Pkey)";
            syncAdapter0.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter0.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The lower anchor is exclusive and the upper one inclusive, so back-to-back windows
            // do not overlap. For example, with anchors 10:00 and 11:00, a row created at 11:00 is
            // sent now and not again in the window that starts at 11:00. A row created at 10:30 by
            // client A is sent to every client except A.
            syncAdapter0.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack] FROM tblConfig_GatewayMediaServer WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND (([CreatedByClientId] <> @sync_client_id) OR ([CreatedByClientId] is NULL)))";
            syncAdapter0.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            syncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // @sync_initialized = 1 suppresses deletes on a first sync, when the client has
            // nothing to delete. As with inserts and updates, a NULL DeletedByClientId also
            // matches here. The key column is aliased to Pkey so it lines up with the table
            // schema.
            syncAdapter0.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_GatewayMediaServer') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter0.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            syncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // "CreatedOn <= last anchor" excludes rows created within this window, since the
            // inserts select already sends them. For example, with anchors 10:00 and 11:00, a row
            // created at 10:30 and edited at 10:45 goes out only as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter0.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack] FROM tblConfig_GatewayMediaServer WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND (([ModifiedByClientId] <> @sync_client_id) OR ([ModifiedByClientId] is NULL)))";
            syncAdapter0.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // Under SQL null rules, a row with a NULL ModifiedByClientId fails the <> test, so
            // only the IS NULL branch lets it through. The client's own last edit is never echoed
            // back to it.
            syncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // The commands carry no connection or transaction here, so whoever uses the adapter
            // supplies them.
            return syncAdapter0;
        }
    }
}
