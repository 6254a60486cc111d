/*
 * Builds two server-side SyncAdapter objects for Sync Services for ADO.NET, one for tblConfig_COR
 * and one for tblConfig_SystemOptions. Each adapter holds parameterized T-SQL for three jobs:
 * applying a client's inserts, updates and deletes; reading back the server row or tombstone when
 * an apply touches no row; and selecting changes to send down between two anchors. Both follow one
 * scheme: CreatedOn and ModifiedOn are compared with DateTime anchors, and CreatedByClientId,
 * ModifiedByClientId and DeletedByClientId record which client made a change so the selects skip a
 * client's own changes. Deletes are recorded in the shared tblConfig_DeleteTracking table, keyed
 * by a table-name literal and Pkey. Each method builds fresh commands on every call, keeps no
 * state and sets no connection on the commands.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_CORAdapter()
        {
            global::Microsoft.Synchronization.Data.Server.SyncAdapter tableSyncAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            // InsertCommand
            tableSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // CreatedByClientId is filled from @sync_client_id, not from the row, so an uploaded
            // insert is stamped with the uploading client's id. The incremental inserts query
            // later filters on that id, so the row is not sent back to the client that created it.
            // The SET comes directly after the INSERT so that @@rowcount is read before any later
            // statement can reset it.
            tableSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_COR] ([Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn]" +
                ", [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @ClassRe" +
                "strictionGroup, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET " +
                "@sync_row_count = @@rowcount;";
            tableSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument constructor sets name, type, size and source column. Renaming a
            // column therefore means changing both the SQL text and the source column string here,
            // or the value will not be bound.
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClassRestrictionGroup", System.Data.SqlDbType.NVarChar, 168, "ClassRestrictionGroup"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is copied from the uploaded row on insert, whereas the update
            // command below always replaces it with @sync_client_id.
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The insert has no @CreatedByClientId parameter, so a value in the row's own
            // CreatedByClientId column is not written on insert; this session value takes its
            // place.
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter tableSyncAdapterParameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            // Output direction lets the value set by SET @sync_row_count = @@rowcount flow back
            // after execution. A count of 0 is how the sync runtime learns that the change was not
            // applied.
            tableSyncAdapterParameter1.Direction = System.Data.ParameterDirection.Output;
            tableSyncAdapter.InsertCommand.Parameters.Add(tableSyncAdapterParameter1);
            // UpdateCommand
            tableSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // The anchor guard lets the update through only if the server row has not changed
            // since this client last downloaded, or if @sync_force_write is 1. Example: with
            // @sync_last_received_anchor at 10:00, a server row with ModifiedOn 09:58 is
            // overwritten. A row with ModifiedOn 10:02 is left untouched, @sync_row_count becomes
            // 0, and the runtime treats the change as a conflict.
            tableSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_COR] SET [Name] = @Name, [ClassRestrictionGroup] = @ClassRestrictio" +
                "nGroup, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modifi" +
                "edBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey]" +
                " = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcoun" +
                "t";
            tableSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // Pkey is used only in the WHERE clause, so an update never changes a row's key.
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClassRestrictionGroup", System.Data.SqlDbType.NVarChar, 168, "ClassRestrictionGroup"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update binds @CreatedByClientId from the row, so the server
            // keeps whatever creating-client id the client sends for that column.
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A force write of 1 short-circuits the OR, so the ModifiedOn comparison no longer
            // matters and the row is written whenever the key exists.
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor is typed DateTime because it is compared directly with the stored
            // ModifiedOn values; anchors passed to this adapter must be comparable with those
            // timestamps.
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Each write command gets its own output parameter object, because one SqlParameter
            // cannot belong to two parameter collections at once.
            SqlParameter tableSyncAdapterParameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableSyncAdapterParameter2.Direction = System.Data.ParameterDirection.Output;
            tableSyncAdapter.UpdateCommand.Parameters.Add(tableSyncAdapterParameter2);
            // DeleteCommand
            tableSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The tombstone step runs only if the DELETE removed a row, because the IF does
            // test @sync_row_count. A record in tblConfig_DeleteTracking is therefore neither added
            // nor re-stamped with this client when the anchor guard left the row in place.
            // The IF NOT EXISTS / UPDATE pair keeps one tracking row per table and key; deleting
            // the same key twice re-stamps DeletedByClientId and DeletedOn and adds no duplicate.
            tableSyncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_COR] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_COR') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_COR', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_COR') AND ([DeletedRecordId1] = @Pkey) END END";
            // Text command type sends the DELETE and its tracking IF blocks to the server as one
            // batch in a single round trip.
            tableSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound from the row, because the delete matches on Pkey and the
            // tombstone stores just the key, the table name and the deleting client.
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // This value is written to DeletedByClientId, which the incremental deletes query uses
            // so the client does not receive its own delete back.
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tableSyncAdapterParameter3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableSyncAdapterParameter3.Direction = System.Data.ParameterDirection.Output;
            tableSyncAdapter.DeleteCommand.Parameters.Add(tableSyncAdapterParameter3);
            // SelectConflictDeletedRows
            tableSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // When a client's update or delete affects no row, this lookup checks for a tombstone
            // with the same key. A returned row shows that the server had already deleted the
            // record, and DeletedOn says when.
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename" +
                " = \'tblConfig_COR\') AND ([DeletedRecordId1] = @Pkey)";
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Pkey is bound from the row being applied, so the lookup targets the same record as
            // the client's change.
            tableSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectConflictUpdatedRows
            tableSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // Returns the server's current copy of one row by key, with the same column list as
            // the incremental selects. No anchor filter applies, so the row is returned however
            // recently it changed.
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_COR WHERE ([Pkey] = @Pkey)";
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectIncrementalInsertsCommand
            tableSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            // Rows are chosen by CreatedOn in a window that excludes the last anchor and includes
            // the new one. Example: with anchors 10:00 and 10:05, a row created at exactly 10:00
            // was sent in the earlier window and is skipped, while a row created at 10:05 is sent
            // now. The IS NULL branch is needed because NULL <> @sync_client_id is not true;
            // without it, rows with no creating client id would never be sent.
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_COR WHERE (([CreatedOn] > " +
                "@sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_" +
                "id OR [CreatedByClientId] is NULL))";
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The parameters are listed in a different order from their use in the SQL; SqlClient
            // binds by name, so the order here does not matter.
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalDeletesCommand
            tableSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            // @sync_initialized = 1 makes the query return nothing on a client's first sync, when
            // there is no earlier data on the client to delete. There is an IS NULL branch here,
            // so tracking rows with a NULL DeletedByClientId, which fail the <> test, are still
            // returned. The key is aliased to [Pkey] so it lines up with the table's key column.
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE" +
                " (Tablename = \'tblConfig_COR\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [" +
                "DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Deleted keys come only from the tracking table, filtered by the table-name literal,
            // because the deleted rows no longer exist in tblConfig_COR itself.
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized appears only in this query and not in the inserts or updates
            // queries, so a first sync still downloads inserts and updates.
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Example: with anchors 10:00 and 10:05, a tombstone with DeletedOn 10:02 written by
            // another client is returned. A tombstone carrying this client's own id in
            // DeletedByClientId is not returned, whatever its time.
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalUpdatesCommand
            tableSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // CreatedOn <= @sync_last_received_anchor keeps rows created inside this window out of
            // the update set, so they reach the client once, through the inserts query. Example:
            // with a window of 10:00 to 10:05, a row created at 10:03 and edited at 10:04 is
            // returned only as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_COR WHERE (([ModifiedOn] > " +
                "@sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // A row created inside the window by this client whose ModifiedByClientId is NULL
            // passes neither OR branch, because NULL <> @sync_client_id is not true. That row is
            // therefore not returned to its creator as an update.
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // TableName
            tableSyncAdapter.TableName = "tblConfig_COR";
            // The TableName assigned just above must match the name the client side uses for this
            // table, because the sync runtime pairs adapters with tables by that name. A new
            // adapter is built and returned on every call.
            return tableSyncAdapter;
        }
        /// <summary>
        /// Builds the same kind of adapter for tblConfig_SystemOptions, with the same anchor,
        /// client-id and tombstone rules as the tblConfig_COR adapter. Only the column list
        /// differs: it adds two Bit flags, two Int values and two NVarChar(255) access code
        /// columns.
        /// </summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_SystemOptionsAdapter()
        {
            global::Microsoft.Synchronization.Data.Server.SyncAdapter tableSyncAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            // InsertCommand
            tableSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // As in the other insert, CreatedByClientId takes @sync_client_id and
            // ModifiedByClientId takes the row's value. VALUES is positional here, with @FKNode
            // after @ModifiedBy, so a column added to the list needs its parameter at the matching
            // position.
            tableSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_SystemOptions] ([Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away" +
                "_Codes], [ACD_Real_Time_Event_Feature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn" +
                "], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAcces" +
                "sCode]) VALUES (@Pkey, @ACD2000_LastLogOn, @ACD_MB_Walk_Away_Codes, @ACD_Real_Time_Event_Feature_Level, @ACD_MB_Lo" +
                "gin_Reason_Code, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKNode, @sync_client_id, @ModifiedByClientId," +
                " @RegistrationAccessCode, @ReplacementAccessCode) SET @sync_row_count = @@rowcount;";
            tableSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Bit parameters are given size 1 and Int parameters size 4, matching the storage
            // sizes of those SQL Server types. For fixed-size types, SqlClient does not use Size.
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD2000_LastLogOn", System.Data.SqlDbType.Bit, 1, "ACD2000_LastLogOn"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD_MB_Walk_Away_Codes", System.Data.SqlDbType.Bit, 1, "ACD_MB_Walk_Away_Codes"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD_Real_Time_Event_Feature_Level", System.Data.SqlDbType.Int, 4, "ACD_Real_Time_Event_Feature_Level"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD_MB_Login_Reason_Code", System.Data.SqlDbType.Int, 4, "ACD_MB_Login_Reason_Code"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RegistrationAccessCode", System.Data.SqlDbType.NVarChar, 255, "RegistrationAccessCode"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReplacementAccessCode", System.Data.SqlDbType.NVarChar, 255, "ReplacementAccessCode"));
            tableSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The counter in these local names continues from the COR method, running from 4 to 6
            // here. The names are local only and mean nothing across methods.
            SqlParameter tableSyncAdapterParameter4 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableSyncAdapterParameter4.Direction = System.Data.ParameterDirection.Output;
            tableSyncAdapter.InsertCommand.Parameters.Add(tableSyncAdapterParameter4);
            // UpdateCommand
            tableSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // Uses the same anchor guard as the COR update. Example: with @sync_force_write 0 and
            // an anchor of 10:00, an upload for a row the server last changed at 10:04 updates
            // nothing and returns 0 in @sync_row_count. Retried with @sync_force_write 1, the same
            // statement overwrites every listed column and stamps ModifiedByClientId with the
            // uploader's id.
            tableSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_SystemOptions] SET [ACD2000_LastLogOn] = @ACD2000_LastLogOn, [ACD_" +
                "MB_Walk_Away_Codes] = @ACD_MB_Walk_Away_Codes, [ACD_Real_Time_Event_Feature_Level] = @ACD_Real_Time_Event_Featur" +
                "e_Level, [ACD_MB_Login_Reason_Code] = @ACD_MB_Login_Reason_Code, [CreatedOn] = @CreatedOn, [CreatedBy] = @Create" +
                "dBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKNode] = @FKNode, [CreatedByClientId] = @CreatedBy" +
                "ClientId, [ModifiedByClientId] = @sync_client_id, [RegistrationAccessCode] = @RegistrationAccessCode, [Replacemen" +
                "tAccessCode] = @ReplacementAccessCode WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync" +
                "_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tableSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD2000_LastLogOn", System.Data.SqlDbType.Bit, 1, "ACD2000_LastLogOn"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD_MB_Walk_Away_Codes", System.Data.SqlDbType.Bit, 1, "ACD_MB_Walk_Away_Codes"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD_Real_Time_Event_Feature_Level", System.Data.SqlDbType.Int, 4, "ACD_Real_Time_Event_Feature_Level"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACD_MB_Login_Reason_Code", System.Data.SqlDbType.Int, 4, "ACD_MB_Login_Reason_Code"));
            // CreatedOn and CreatedBy are also rewritten from the uploaded row, so each update
            // carries the whole row, not just the columns that changed.
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RegistrationAccessCode", System.Data.SqlDbType.NVarChar, 255, "RegistrationAccessCode"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReplacementAccessCode", System.Data.SqlDbType.NVarChar, 255, "ReplacementAccessCode"));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // This update takes no @sync_new_received_anchor; only the lower anchor matters when
            // checking whether the server row changed after the client's last download.
            tableSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tableSyncAdapterParameter5 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableSyncAdapterParameter5.Direction = System.Data.ParameterDirection.Output;
            tableSyncAdapter.UpdateCommand.Parameters.Add(tableSyncAdapterParameter5);
            // DeleteCommand
            tableSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // As with the other delete, the row count is captured before the tracking statements,
            // and the tombstone is written or re-stamped only if the DELETE removed a row.
            tableSyncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_SystemOptions] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_SystemOptions') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_SystemOptions', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_SystemOptions') AND ([DeletedRecordId1] = @Pkey) END END";
            // The table name appears once as the DELETE target and three times as string literals
            // in the tracking statements, so renaming the table means editing all four places.
            tableSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tableSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tableSyncAdapterParameter6 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableSyncAdapterParameter6.Direction = System.Data.ParameterDirection.Output;
            tableSyncAdapter.DeleteCommand.Parameters.Add(tableSyncAdapterParameter6);
            // SelectConflictDeletedRows
            tableSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // Matches only tombstones written with the literal 'tblConfig_SystemOptions', so a
            // tombstone for the same Pkey under the COR table name is never taken as a conflict
            // here.
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename" +
                " = \'tblConfig_SystemOptions\') AND ([DeletedRecordId1] = @Pkey)";
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectConflictUpdatedRows
            tableSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // The column list here and in the two incremental selects is the same and in the same
            // order, so a conflict row and a downloaded row share one shape.
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away_Codes], [ACD_Real_Time_Event_Fe" +
                "ature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [Crea" +
                "tedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAccessCode] FROM tblConfig_SystemOpt" +
                "ions WHERE ([Pkey] = @Pkey)";
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectIncrementalInsertsCommand
            tableSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            // Example: a row uploaded by client A gets CreatedByClientId A through the insert
            // command. When A syncs, the <> test drops that row; client B, whose window covers its
            // CreatedOn, receives it as an insert.
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away_Codes], [ACD_Real_Time_Event_Fe" +
                "ature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [Crea" +
                "tedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAccessCode] FROM tblConfig_SystemOpt" +
                "ions WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([Create" +
                "dByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalDeletesCommand
            tableSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            // Example: with anchors 10:00 and 10:05 and @sync_initialized 1, a tombstone with
            // DeletedOn 10:02 and DeletedByClientId B is returned to client A under the column
            // name Pkey. With @sync_initialized 0, the same tombstone is not returned.
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE" +
                " (Tablename = \'tblConfig_SystemOptions\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized " +
                "= 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalUpdatesCommand
            tableSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // Example, window 10:00 to 10:05: client A inserts a row at 10:03 and client B edits
            // it at 10:04. For A, the CreatedByClientId = A and ModifiedByClientId = B branch
            // matches, so A gets B's edit as an update. For B, CreatedOn is after the anchor and
            // the creator is not B, so B gets the row only through the inserts query.
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away_Codes], [ACD_Real_Time_Event_Fe" +
                "ature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [Crea" +
                "tedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAccessCode] FROM tblConfig_SystemOpt" +
                "ions WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL" +
                "))";
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The inserts and updates queries split the same window between them. A row sent to a
            // client as an insert in one window is never also sent to that client as an update in
            // that window, because a row created inside the window qualifies as an update only for
            // its own creator, who is excluded from the inserts.
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // TableName
            tableSyncAdapter.TableName = "tblConfig_SystemOptions";
            // As with the COR adapter, each call returns a separate instance, so changes a caller
            // makes to its commands or parameters affect only that instance.
            return tableSyncAdapter;
        }
    }
}
#pragma warning restore 1591
