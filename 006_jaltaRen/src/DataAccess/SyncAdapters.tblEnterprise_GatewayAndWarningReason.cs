/*
 * Builds Sync Framework server-side SyncAdapters for two tables, each pairing SQL that applies a
 * client's uploaded inserts, updates and deletes with SQL that selects the server changes to
 * download. Uploaded updates and deletes touch a row only when it has not changed since the
 * client's last received anchor or a forced write is requested. Each apply batch reports its
 * affected-row count through @sync_row_count. Successful deletes record the key in the shared
 * tblConfig_DeleteTracking table, which the delete-download and delete-conflict queries read back.
 * Download queries take CreatedOn, ModifiedOn or DeletedOn inside the anchor window and skip
 * changes stamped with the requesting client's own id.
 */
namespace jaltaRen.DataAccess {
    
    
    public partial class SyncAdapters {
        
        /// <summary>
        ///Represents a SyncAdapter object used for synchronizing the Enterprise_Gateway table.
        ///</summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterprise_GatewayAdapter() {
            // Each call creates a new adapter with its own command objects, so one caller can
            // change or dispose its adapter without affecting another. The method reads no fields
            // and needs no prior setup.
            global::Microsoft.Synchronization.Data.Server.SyncAdapter tblEnterprise_GatewayAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are allocated before any is configured. The later lines set
            // CommandText and Parameters on these objects and would throw a NullReferenceException
            // if a command were left null. No Connection or Transaction is assigned to any of them
            // here.
            tblEnterprise_GatewayAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            tblEnterprise_GatewayAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // TableName is set on its own and is not read by the SQL below, which repeats
            // 'tblEnterprise_Gateway' as literals. The delete batch writes that literal into
            // tblConfig_DeleteTracking and both tracking queries filter on it. Renaming the table
            // means changing all of these strings together, or recorded deletes stop being found.
            tblEnterprise_GatewayAdapter.TableName ="tblEnterprise_Gateway";
            // The VALUES list is positional: CreatedByClientId lines up with @sync_client_id and
            // ModifiedByClientId with @ModifiedByClientId. A new column has to be added at the
            // same position in both lists and given a matching parameter below.
            tblEnterprise_GatewayAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterprise_Gateway] ([Pkey], [Name], [Proxy], [IsProtocolUDP], [Us" +
                "ername], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Creat" +
                "edByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Proxy, @IsProtocolUD" +
                "P, @Username, @Password, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_" +
                "client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // CommandType.Text runs each CommandText as an ad hoc batch. The insert and update
            // batches rely on this to run SET @sync_row_count = @@rowcount right after the data
            // statement, while @@rowcount still holds that statement's count.
            tblEnterprise_GatewayAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // The fourth constructor argument is the source column, so at apply time the parameter
            // takes its value from the uploaded row's Pkey column. Parameters built without a
            // source column, such as @sync_client_id, get no row value and are matched by name to
            // session values the sync provider supplies.
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For NVarChar parameters the size 255 caps how much text is sent: SqlClient sends at
            // most 255 characters of a longer value. The same cap applies to Proxy, Username,
            // Password, CreatedBy and ModifiedBy here and in the update command.
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Proxy", global::System.Data.SqlDbType.NVarChar, 255, "Proxy"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsProtocolUDP", global::System.Data.SqlDbType.Bit, 1, "IsProtocolUDP"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Username", global::System.Data.SqlDbType.NVarChar, 255, "Username"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Password", global::System.Data.SqlDbType.NVarChar, 255, "Password"));
            // CreatedOn and ModifiedOn are stored exactly as the client sent them. The anchor
            // comparisons in the download and conflict queries therefore use the timestamps the
            // uploading client wrote, not a server clock.
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The insert takes ModifiedByClientId from the uploaded row but fills
            // CreatedByClientId from @sync_client_id, so this command always records the uploading
            // client as the creator and needs no @CreatedByClientId parameter.
            // SelectIncrementalInsertsCommand filters on that column so a client's own inserts are
            // not sent back to it.
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This is the id of the client whose upload is being applied. The update and delete
            // commands use the same session value for ModifiedByClientId and DeletedByClientId.
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // The output parameter is held in a local so its Direction can be set before it joins
            // the collection. After execution its Value is the @@rowcount of the INSERT, which is
            // 1 when the row was added.
            global::System.Data.SqlClient.SqlParameter tblEnterprise_GatewayInsertCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output direction lets the provider read the count back after the batch runs. A zero
            // count is how the apply step learns that the row was not written.
            tblEnterprise_GatewayInsertCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            tblEnterprise_GatewayAdapter.InsertCommand.Parameters.Add(tblEnterprise_GatewayInsertCommand_sync_row_count);
            // Every column except Pkey is overwritten. ModifiedByClientId is set from
            // @sync_client_id, the reverse of the insert, so the last uploading client becomes the
            // recorded modifier. The WHERE adds a concurrency check: the row is written only if
            // @sync_force_write is 1 or the server's ModifiedOn is no later than
            // @sync_last_received_anchor.
            tblEnterprise_GatewayAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterprise_Gateway] SET [Name] = @Name, [Proxy] = @Proxy, [IsProtocolUD" +
                "P] = @IsProtocolUDP, [Username] = @Username, [Password] = @Password, [CreatedOn" +
                "] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy" +
                "] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] =" +
                " @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedO" +
                "n] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // Worked case of the check above: the client last received changes up to 10:00. If the
            // server row was modified at 09:58, the update applies and @sync_row_count is 1. If
            // another client changed it at 10:03, ModifiedOn exceeds the anchor, no row matches
            // and the count is 0, which the provider treats as a conflict unless the write is
            // retried with @sync_force_write = 1. A missing Pkey also yields 0.
            tblEnterprise_GatewayAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // @Pkey only locates the row; Pkey is not in the SET list, so an update never changes
            // a row's key.
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Proxy", global::System.Data.SqlDbType.NVarChar, 255, "Proxy"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsProtocolUDP", global::System.Data.SqlDbType.Bit, 1, "IsProtocolUDP"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Username", global::System.Data.SqlDbType.NVarChar, 255, "Username"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Password", global::System.Data.SqlDbType.NVarChar, 255, "Password"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Only the update takes @CreatedByClientId from the uploaded row, so an update can
            // replace the recorded creator with whatever the client's row holds. The creator
            // filters in the download queries then act on that stored value.
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write has no source column. At 1 the OR is true whatever ModifiedOn
            // holds, so the row is overwritten whenever the key exists.
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            // If @sync_last_received_anchor is NULL, ModifiedOn <= anchor is unknown, so the
            // update matches nothing unless @sync_force_write is 1.
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // This is the same output pattern as the insert. Here a count of 0 covers both a
            // missing key and a failed concurrency check, and the two conflict queries below are
            // what tell these apart.
            global::System.Data.SqlClient.SqlParameter tblEnterprise_GatewayUpdateCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            tblEnterprise_GatewayUpdateCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            tblEnterprise_GatewayAdapter.UpdateCommand.Parameters.Add(tblEnterprise_GatewayUpdateCommand_sync_row_count);
            // The tracking table holds at most one row per table name and key: if a row for this
            // key already exists, its DeletedByClientId and DeletedOn are overwritten, so a
            // delete, re-insert and second delete of the same key reuse that row instead of
            // adding a duplicate.
            tblEnterprise_GatewayAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblEnterprise_Gateway] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterprise_Gateway') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterprise_Gateway', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterprise_Gateway') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete batch above applies the update's concurrency check, then writes to
            // tblConfig_DeleteTracking only when @sync_row_count is above 0. A delete that matched
            // nothing leaves the tracking table untouched. DeletedRecordId1 stores the Pkey and
            // DeletedByClientId the uploading client. DeletedOn takes its column default on a new
            // tracking row and is reset with DEFAULT on an existing one.
            tblEnterprise_GatewayAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Only the key is bound from the uploaded row; no other column of the deleted row is
            // passed to the server.
            tblEnterprise_GatewayAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterprise_GatewayAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblEnterprise_GatewayAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            tblEnterprise_GatewayAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // @sync_row_count is set right after the DELETE and before the tracking INSERT or
            // UPDATE, so it reports the deleted-row count, not the tracking statement's count.
            global::System.Data.SqlClient.SqlParameter tblEnterprise_GatewayDeleteCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            tblEnterprise_GatewayDeleteCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            tblEnterprise_GatewayAdapter.DeleteCommand.Parameters.Add(tblEnterprise_GatewayDeleteCommand_sync_row_count);
            // Returns the tracking row for this key, if any, so a zero-count update or delete can
            // be classed as hitting a row the server has already deleted. It reads the same
            // Tablename literal the delete batch writes.
            tblEnterprise_GatewayAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblEnterprise_Gateway\') AND ([DeletedRecordId1] = @Pkey)";
            tblEnterprise_GatewayAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            tblEnterprise_GatewayAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current row for the key with the same twelve columns as the
            // download queries, so the server version can be set beside the client's change when a
            // conflict is resolved. An empty result means the key is absent from the table.
            tblEnterprise_GatewayAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Proxy], [IsProtocolUDP], [Username], [Password], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblEnterprise_Gateway WHERE ([Pkey] = @Pkey)";
            tblEnterprise_GatewayAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            tblEnterprise_GatewayAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Rows whose CreatedOn lies in the half-open window (last anchor, new anchor] are
            // downloaded, so a row stamped exactly at an anchor goes out in one sync only. With
            // anchors 10:00 and 10:05, CreatedOn 10:00 belonged to the previous window and 10:05
            // belongs to this one. The IS NULL test is needed because CreatedByClientId <>
            // @sync_client_id is unknown for NULL, which would drop rows with no recorded creator.
            tblEnterprise_GatewayAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Proxy], [IsProtocolUDP], [Username], [Password], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblEnterprise_Gateway WHERE (([CreatedOn] > @sync_last_received_ancho" +
                "r AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync" +
                "_client_id OR [CreatedByClientId] is NULL))";
            // Unlike the delete query, this one has no @sync_initialized test. A client whose last
            // anchor precedes every CreatedOn therefore receives all rows through this query.
            tblEnterprise_GatewayAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            tblEnterprise_GatewayAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblEnterprise_GatewayAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            tblEnterprise_GatewayAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The key is aliased as [Pkey] so the result column matches the name used by the table
            // and by the DeleteCommand's @Pkey source column. The DeletedOn window mirrors the
            // insert query. Deletes made by the requesting client are skipped, with the same IS
            // NULL handling for DeletedByClientId.
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblEnterprise_Gateway\') AND ([DeletedByClientId] <> @sync_cli" +
                "ent_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor " +
                "AND [DeletedOn] <= @sync_new_received_anchor)";
            // When @sync_initialized is 0, the AND makes the whole WHERE false and no delete rows
            // are returned. Once it is 1, only tracking rows with DeletedOn inside the anchor
            // window are sent.
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            tblEnterprise_GatewayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // A row counts as an update only if it existed at the last anchor (CreatedOn <=
            // @sync_last_received_anchor). A row both created and modified inside the window is
            // sent once, by the insert query. For example, with anchors 10:00 and 10:05, a row
            // created at 10:02 and edited at 10:04 comes only from
            // SelectIncrementalInsertsCommand.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblEnterprise_GatewayAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Proxy], [IsProtocolUDP], [Username], [Password], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblEnterprise_Gateway WHERE (([ModifiedOn] > @sync_last_received_anch" +
                "or AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientI" +
                "d] is NULL))";
            // Worked case of the creator branch: client A creates a row at 10:01 and client B
            // edits it at 10:03. For A's sync with anchors 10:00 and 10:05, the insert query skips
            // the row because A created it, while this query returns it because CreatedByClientId
            // is A and ModifiedByClientId is B. For B's sync the outer filter drops it. A NULL
            // ModifiedByClientId makes that branch unknown, leaving only the CreatedOn test.
            tblEnterprise_GatewayAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            tblEnterprise_GatewayAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblEnterprise_GatewayAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            tblEnterprise_GatewayAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The caller receives a fully configured adapter. Nothing here registers it with a
            // provider, so the caller decides where it is used.
            return tblEnterprise_GatewayAdapter;
        }
        
        /// <summary>
        ///Represents a SyncAdapter object used for synchronizing the WarningReason table.
        ///</summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_WarningReasonAdapter() {
            // Follows the same layout as Get_tblEnterprise_GatewayAdapter, but with only Pkey,
            // Name, the two timestamps, the two user names and the two client ids. The filters,
            // anchors and tracking logic are written out again rather than shared, so a change to
            // the sync rules in one method must be copied into the other for both tables to behave
            // alike.
            global::Microsoft.Synchronization.Data.Server.SyncAdapter tblConfig_WarningReasonAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            tblConfig_WarningReasonAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            tblConfig_WarningReasonAdapter.TableName = "tblConfig_WarningReason";
            // As in the Gateway insert, CreatedByClientId comes from @sync_client_id rather than
            // from the row. @sync_row_count reports 1 when the row was added.
            tblConfig_WarningReasonAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_WarningReason] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfig_WarningReasonAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The parameter size caps Name at 255 characters sent, as for the Gateway text
            // columns.
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter tblConfig_WarningReasonInsertCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            tblConfig_WarningReasonInsertCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            tblConfig_WarningReasonAdapter.InsertCommand.Parameters.Add(tblConfig_WarningReasonInsertCommand_sync_row_count);
            // The concurrency rule matches the Gateway update. With a last received anchor of
            // 10:00, a server row last modified at 10:03 is not overwritten and @sync_row_count
            // comes back 0 unless @sync_force_write is 1. ModifiedByClientId is stamped from
            // @sync_client_id and CreatedByClientId is copied from the row.
            tblConfig_WarningReasonAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_WarningReason] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [C" +
                "reatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, " +
                "[CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id " +
                "WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_" +
                "received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_WarningReasonAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // @CreatedByClientId is read from the uploaded row only in this update; the insert has
            // no such parameter.
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter tblConfig_WarningReasonUpdateCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            tblConfig_WarningReasonUpdateCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            tblConfig_WarningReasonAdapter.UpdateCommand.Parameters.Add(tblConfig_WarningReasonUpdateCommand_sync_row_count);
            // There is one tracking row per table name and key, whose DeletedByClientId and
            // DeletedOn are refreshed on each later delete. The 'tblConfig_WarningReason' literal must match
            // TableName.
            tblConfig_WarningReasonAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_WarningReason] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_WarningReason') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_WarningReason', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_WarningReason') AND ([DeletedRecordId1] = @Pkey) END END";
            // The batch above sets @sync_row_count straight after the DELETE, so the tracking
            // INSERT or UPDATE never changes the reported count. Nothing is tracked when the
            // concurrency check or a missing key leaves the count at 0.
            tblConfig_WarningReasonAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Only the key is bound from the row; DeletedByClientId in the tracking table is
            // filled from @sync_client_id.
            tblConfig_WarningReasonAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_WarningReasonAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_WarningReasonAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            tblConfig_WarningReasonAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter tblConfig_WarningReasonDeleteCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            tblConfig_WarningReasonDeleteCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            tblConfig_WarningReasonAdapter.DeleteCommand.Parameters.Add(tblConfig_WarningReasonDeleteCommand_sync_row_count);
            // Returns the tracking row for a key that failed to update or delete, which lets a
            // server-side delete be told apart from a concurrent edit.
            tblConfig_WarningReasonAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_WarningReason\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_WarningReasonAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current eight columns for the key so the server and client
            // versions can be compared. An empty result means the key is not in the table.
            tblConfig_WarningReasonAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId] FROM tblConfig_WarningReason WHERE ([Pkey" +
                "] = @Pkey)";
            tblConfig_WarningReasonAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Uses the same half-open window as the Gateway insert query. With anchors 10:00 and
            // 10:05, a row created at 10:05 is sent now and one created at 10:00 was sent by the
            // previous sync. Rows with a NULL CreatedByClientId are kept by the IS NULL test.
            tblConfig_WarningReasonAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId] FROM tblConfig_WarningReason WHERE (([Cre" +
                "atedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_ancho" +
                "r) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_WarningReasonAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_WarningReasonAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            tblConfig_WarningReasonAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // When @sync_initialized is 0, no deletes are returned. Otherwise only tracking rows
            // for 'tblConfig_WarningReason' are sent, and only those with DeletedOn in the window
            // and a deleter other than the requesting client. DeletedRecordId1 is renamed to Pkey
            // to match the delete command's source column.
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_WarningReason\') AND ([DeletedByClientId] <> @sync_c" +
                "lient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            tblConfig_WarningReasonAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Rows created in the same window count as inserts, not updates, so each change is
            // sent only once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_WarningReasonAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId] FROM tblConfig_WarningReason WHERE (([Mod" +
                "ifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anc" +
                "hor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @" +
                "sync_client_id OR [ModifiedByClientId] is NULL))";
            // Worked case with anchors 10:00 and 10:05: a row created at 09:50 and edited at 10:04
            // by another client is returned here. If the requesting client made that 10:04 edit
            // itself, the outer ModifiedByClientId filter drops it. A row edited at exactly 10:00
            // was already returned by the previous sync's window.
            tblConfig_WarningReasonAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            tblConfig_WarningReasonAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_WarningReasonAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            tblConfig_WarningReasonAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // As with the Gateway adapter, the caller owns the returned object and its eight
            // commands.
            return tblConfig_WarningReasonAdapter;
        }
    }
}
