/*
 * Builds a Microsoft Sync Framework server SyncAdapter for the tblConfig_AgentGroup table, holding
 * parameterized SQL for applying client inserts, updates and deletes, for fetching the server rows
 * that conflict with them, and for selecting incremental inserts, updates and deletes to send to a
 * client. Download queries select rows whose CreatedOn, ModifiedOn or tombstone DeletedOn falls in
 * the half-open window after the last received anchor and up to the new one, and leave out rows
 * the requesting client wrote itself. Upload commands compare the server row's ModifiedOn with the
 * last anchor and report success through the @sync_row_count output. Deletes are kept as
 * tombstones in tblConfig_DeleteTracking, which the conflict and incremental-delete queries read
 * back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess {
    public partial class SyncAdapters {
        /// <summary>
        /// Returns a new, fully configured adapter on each call, so callers share no state through
        /// it. The same table name appears in every SQL string and in the tombstone Tablename
        /// filters, so renaming the table means changing all of them together.
        /// </summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_AgentGroupAdapter() {
            // All eight commands are created before any of them is configured, so each CommandText
            // and Parameters call below has an object to work on. No connection or transaction is
            // set on them here.
            global::Microsoft.Synchronization.Data.Server.SyncAdapter _Value = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            _Value.InsertCommand = new SqlCommand();
            _Value.UpdateCommand = new SqlCommand();
            _Value.DeleteCommand = new SqlCommand();
            _Value.SelectConflictDeletedRowsCommand = new SqlCommand();
            _Value.SelectConflictUpdatedRowsCommand = new SqlCommand();
            _Value.SelectIncrementalInsertsCommand = new SqlCommand();
            _Value.SelectIncrementalDeletesCommand = new SqlCommand();
            _Value.SelectIncrementalUpdatesCommand = new SqlCommand();
            // TableName ties this adapter to the table of that name in the sync session, and it
            // matches the literal used as Tablename in the delete-tracking SQL.
            _Value.TableName = "tblConfig_AgentGroup";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, so a row
            // inserted through this command is stamped with the uploading client's id. The
            // incremental-insert query later uses that stamp to keep the row from being sent back
            // to the same client. There is no anchor guard, so an insert is not conflict-checked
            // by time.
            _Value.InsertCommand.CommandText = "INSERT INTO [tblConfig_AgentGroup] ([Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite]) VALUES (@Pkey, @Name, @Dialable, @Last_Modified, @Reporting, @Auto_Programmed, @FKNode, @FKFailOver, @RealTimeEventsEnabled, @QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn, @ExistsOnPBX, @LastModifiedIdentity, @GroupUsesSkills, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @IsEnabledForVoice, @IsEnabledForChat, @IsEnabledForOpenMedia, @IsEnabledForEmail, @IsEnabledForSMS, @FKSite) SET @sync_row_count = @@rowcount;";
            _Value.InsertCommand.CommandType = CommandType.Text;
            // The fourth argument is the source column. It lets the adapter copy each changed
            // row's value into the parameter, and the size caps NVarChar values at 50 or 255
            // characters. SqlClient binds text-command parameters by name, so the order of these
            // Add calls does not matter.
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.NVarChar, 50, "Dialable"));
            // Last_Modified is only carried as data. The sync windows and conflict checks in this
            // adapter use CreatedOn and ModifiedOn instead.
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@RealTimeEventsEnabled", SqlDbType.Bit, 1, "RealTimeEventsEnabled"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", SqlDbType.Bit, 1, "QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@GroupUsesSkills", SqlDbType.Bit, 1, "GroupUsesSkills"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // In the insert, ModifiedByClientId is taken from the row as uploaded, while
            // CreatedByClientId comes from the session id added below.
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForVoice", SqlDbType.Bit, 1, "IsEnabledForVoice"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForChat", SqlDbType.Bit, 1, "IsEnabledForChat"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForOpenMedia", SqlDbType.Bit, 1, "IsEnabledForOpenMedia"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForEmail", SqlDbType.Bit, 1, "IsEnabledForEmail"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForSMS", SqlDbType.Bit, 1, "IsEnabledForSMS"));
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // This and every other @sync_ parameter has no source column, so it is not read from
            // the row. Its value has to come from the sync session by parameter name.
            _Value.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @@rowcount is copied to this output right after the statement. A count of 0 is how
            // the adapter learns that the change was not applied.
            SqlParameter pSyncRowCountInsert = new SqlParameter("@sync_row_count", SqlDbType.Int);
            pSyncRowCountInsert.Direction = ParameterDirection.Output;
            _Value.InsertCommand.Parameters.Add(pSyncRowCountInsert);
            // The WHERE clause applies a client's update only when @sync_force_write is 1 or the
            // server row has not been modified since the client's last download. For example, with
            // a last received anchor of 10:00, a server row with ModifiedOn 09:58 is updated, but
            // one modified at 10:02 matches nothing. @sync_row_count then becomes 0 unless the
            // write is forced. ModifiedByClientId is set from the session id, which is the
            // counterpart of the CreatedByClientId stamping done by the insert.
            _Value.UpdateCommand.CommandText = "UPDATE [tblConfig_AgentGroup] SET [Name] = @Name, [Dialable] = @Dialable, [Last_Modified] = @Last_Modified, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [FKFailOver] = @FKFailOver, [RealTimeEventsEnabled] = @RealTimeEventsEnabled, [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn] = @QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [GroupUsesSkills] = @GroupUsesSkills, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [IsEnabledForVoice] = @IsEnabledForVoice, [IsEnabledForChat] = @IsEnabledForChat, [IsEnabledForOpenMedia] = @IsEnabledForOpenMedia, [IsEnabledForEmail] = @IsEnabledForEmail, [IsEnabledForSMS] = @IsEnabledForSMS, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _Value.UpdateCommand.CommandType = CommandType.Text;
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.NVarChar, 50, "Dialable"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@RealTimeEventsEnabled", SqlDbType.Bit, 1, "RealTimeEventsEnabled"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", SqlDbType.Bit, 1, "QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@GroupUsesSkills", SqlDbType.Bit, 1, "GroupUsesSkills"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update takes CreatedByClientId from the row and has no
            // @ModifiedByClientId parameter, because that column is written from @sync_client_id.
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForVoice", SqlDbType.Bit, 1, "IsEnabledForVoice"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForChat", SqlDbType.Bit, 1, "IsEnabledForChat"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForOpenMedia", SqlDbType.Bit, 1, "IsEnabledForOpenMedia"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForEmail", SqlDbType.Bit, 1, "IsEnabledForEmail"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForSMS", SqlDbType.Bit, 1, "IsEnabledForSMS"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When these two are set, they decide whether the ModifiedOn guard can be bypassed and
            // which point in time it compares against. The same pair appears on the delete
            // command.
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _Value.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter pSyncRowCountUpdate = new SqlParameter("@sync_row_count", SqlDbType.Int);
            pSyncRowCountUpdate.Direction = ParameterDirection.Output;
            _Value.UpdateCommand.Parameters.Add(pSyncRowCountUpdate);
            // The delete and its tombstone run in one batch. The row count is captured right after
            // the DELETE, because the later tracking statements would overwrite @@rowcount. The
            // tombstone is written or refreshed only when the DELETE removed a row. If a tombstone
            // already exists for this key, DeletedByClientId and DeletedOn are updated, so the table keeps
            // at most one entry per key from this command.
            _Value.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_AgentGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_AgentGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_AgentGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            // Only @Pkey is mapped from the deleted row. The rest of the delete batch is driven by
            // the session parameters, and its guard works like the update's: if the row was
            // modified after the last anchor and the write is not forced, nothing is deleted and
            // no tombstone is written.
            _Value.DeleteCommand.CommandType = CommandType.Text;
            _Value.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _Value.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _Value.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _Value.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter pSyncRowCountDelete = new SqlParameter("@sync_row_count", SqlDbType.Int);
            pSyncRowCountDelete.Direction = ParameterDirection.Output;
            _Value.DeleteCommand.Parameters.Add(pSyncRowCountDelete);
            // Returns the tombstone for a key, if there is one, so a conflicting client change can
            // be matched against a server-side delete and its DeletedOn time.
            _Value.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_AgentGroup\') AND ([DeletedRecordId1] = @Pkey)";
            _Value.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _Value.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the full current server row for one key, using the same column list as the
            // download queries, so a conflicting server version can be compared with the client's
            // change.
            _Value.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite] FROM tblConfig_AgentGroup WHERE ([Pkey] = @Pkey)";
            _Value.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _Value.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is open at the last anchor and closed at the new one. With a last anchor
            // of 10:00 and a new one of 10:05, a row created at exactly 10:00 belongs to the
            // earlier sync and one created at 10:05 to this one, so back-to-back windows neither
            // repeat nor skip a row. Rows stamped with the caller's own CreatedByClientId are
            // skipped. A NULL creator is allowed through, because "<>" with NULL never matches.
            _Value.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite] FROM tblConfig_AgentGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _Value.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            _Value.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _Value.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _Value.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The tombstone key is aliased as Pkey, so deletes arrive with the table's key column
            // name. When @sync_initialized is not 1, the query returns no rows at all, so a client
            // that has not been initialized receives no deletes. Tombstones written by the calling
            // client are filtered out in the same way as in the insert query.
            _Value.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_AgentGroup\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _Value.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            _Value.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _Value.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            _Value.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _Value.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // A row is reported as an update only if ModifiedOn falls in the window and CreatedOn
            // is at or before the last anchor. A row created in the same window is sent once, as
            // an insert. For example, with a last anchor of 10:00 and a new anchor of 10:05, a row
            // created at 09:00 and modified at 10:03 is an update, but a row created at 10:01 and
            // modified at 10:03 comes only from the insert query. Rows whose ModifiedByClientId
            // matches the caller are left out, so a client does not get its own edits back. A NULL
            // ModifiedByClientId is let through explicitly, because "<>" against NULL is never
            // true.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _Value.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite] FROM tblConfig_AgentGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The caller's client id appears three times in the update query. It lets the creating
            // client receive other clients' later edits, and it still hides the caller's own
            // edits.
            _Value.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            _Value.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _Value.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _Value.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The adapter is returned unattached. Whatever calls this method has to add it to a
            // sync provider and supply the session values the @sync_ parameters expect.
            return _Value;
        }
    }
}
