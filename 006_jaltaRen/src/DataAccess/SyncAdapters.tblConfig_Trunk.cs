/*
 * Builds a server-side sync adapter that lets the Microsoft.Synchronization runtime move rows of
 * the tblConfig_Trunk table between the server and its clients. The one factory method creates a
 * fresh SyncAdapter on every call, fills in eight SQL commands, and returns it. The write commands
 * apply client inserts, updates and deletes; the update and delete writes are guarded against
 * overwriting newer server changes. The incremental select commands pick out the changes made
 * inside the window between two timestamp anchors. Deletes are recorded in the shared
 * tblConfig_DeleteTracking table, keyed by table name and primary key, so that other clients can
 * read them back later.
 */
namespace jaltaRen.DataAccess {
    using System;
    using System.Data;
    using System.Data.SqlClient;


    public partial class SyncAdapters {
        /// <summary>
        /// Create and Get the adapter
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_TrunkAdapter() {
            // Each call returns a new adapter with its own command objects, so the caller owns the
            // result and callers never share state through this method.
            Microsoft.Synchronization.Data.Server.SyncAdapter tableAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // Every command slot is given its own SqlCommand before its text and parameters are
            // set below. No connection or transaction is set on any of these commands here.
            tableAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The runtime pairs this adapter with the sync table that has the same name, so the
            // string has to stay in step with the sync table configuration.
            tableAdapter.TableName = "tblConfig_Trunk";

            // The client's id is written into CreatedByClientId through @sync_client_id, not
            // through a row column. The incremental selects use that column to avoid echoing a row
            // back to the client that created it. The row count is copied into the output
            // parameter so the runtime can see whether the insert took effect.
            tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Trunk] ([Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Auto_Programmed, @FKNode, @isActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsEnabledForMitai, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            tableAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument form binds each parameter to the DataRow column named last, so its
            // value comes from the incoming change row. The size argument caps the string
            // parameters, for example 50 characters for Name and 255 for CreatedBy.
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Parameters named with the sync_ prefix have no source column; the synchronization
            // runtime fills them in by name. SqlClient matches parameters by name rather than by
            // the order they are added, so this one can sit last even though its placeholder falls
            // in the middle of the VALUES list.
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Declared as Output so that the value assigned from @@rowcount inside the batch is
            // read back after the command runs.
            System.Data.SqlClient.SqlParameter param51 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param51.Direction = System.Data.ParameterDirection.Output;
            tableAdapter.InsertCommand.Parameters.Add(param51);

            // The WHERE clause guards against lost updates. With @sync_force_write = 0 and an
            // anchor of 10:00, a server row whose ModifiedOn is 10:05 is left untouched and
            // @sync_row_count comes back as 0, which the runtime treats as a conflict. When
            // @sync_force_write is 1, the row is written whatever its ModifiedOn is.
            // ModifiedByClientId is stamped with the sending client's id, which is what lets the
            // incremental-update query keep this change from being sent back to that same client.
            tableAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Trunk] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [isActive] = @isActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsEnabledForMitai] = @IsEnabledForMitai, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tableAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
            // On update, CreatedByClientId is taken from the row's own column. It is not taken
            // from the session id, so the row's creator stays recorded as it was.
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor drive only the guard in the WHERE
            // clause; no column is set from either of them.
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter param52 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param52.Direction = System.Data.ParameterDirection.Output;
            tableAdapter.UpdateCommand.Parameters.Add(param52);

            // The guarded delete works the same way: zero rows deleted while the row is newer than
            // the anchor signals a conflict. @sync_row_count is captured straight after the
            // DELETE, before the tracking statements overwrite @@rowcount. The tracking row is
            // then inserted or updated so there is one entry per table and key, carrying the
            // deleting client's id. Other clients pick up the delete from this entry, and the
            // deleting client is filtered out. The tracking write runs only when the delete
            // affected a row.
            tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Trunk] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Trunk') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Trunk', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Trunk') AND ([DeletedRecordId1] = @Pkey) END END";
            tableAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // The delete needs only the key from the row. The other parameters are session values
            // used by the guard and by the tracking write.
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter param53 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param53.Direction = System.Data.ParameterDirection.Output;
            tableAdapter.DeleteCommand.Parameters.Add(param53);

            // The runtime runs this conflict lookup to fetch the tracking entry for a key. It
            // shows whether, and when, another client deleted that row on the server.
            tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Trunk') AND ([DeletedRecordId1] = @Pkey)";
            tableAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // This conflict lookup returns the full current server row for a key, so it can be
            // compared against the client's change when a guarded write affects no rows.
            tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Trunk WHERE ([Pkey] = @Pkey)";
            tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The window is open at the last anchor and closed at the new one. With a last anchor
            // of 09:00 and a new anchor of 10:00, a row created at 10:00 is returned. A row
            // created at exactly 09:00 is not returned, because the previous window already
            // covered it. Rows created by the requesting client are skipped, while a NULL
            // CreatedByClientId passes the IS NULL test.
            tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Trunk WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tableAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The insert selection needs the client id and both anchors. It takes no
            // @sync_initialized, so the first sync also receives all rows created inside the
            // window.
            tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Deletes are returned only once the client has been initialized. On a first sync,
            // @sync_initialized = 0 makes this query return nothing, since there is no earlier
            // state on the client to delete from. Like the insert and update queries, a NULL
            // DeletedByClientId passes the IS NULL test, so those entries are returned.
            tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Trunk') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Only the key, renamed to Pkey, and the deletion time are returned. That is what the
            // client needs to remove its copy of the row.
            tableAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This bit is the flag checked by the @sync_initialized = 1 term in the query above.
            // It is passed as 0 on a client's first sync.
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Rows created after the last anchor are excluded here because the incremental-insert
            // query already returns them. Without the CreatedOn condition, a row created and then
            // edited inside one window would be sent both as an insert and as an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Trunk WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tableAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The update selection uses the same client id and anchor pair as the insert
            // selection, so the same time window is applied to both queries.
            tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // The adapter is handed back fully built. Nothing further has to be configured on it,
            // apart from what the caller and the runtime supply when the commands execute.
            return tableAdapter;
        }
    }
}
