/*
 * Builds a Sync Framework SyncAdapter that connects the tblConfig_MakeBusyReasonCode table to
 * eight parameterized SQL commands. Three commands apply a client's uploaded inserts, updates and
 * deletes to the server. Two fetch the server's current row or tombstone for a key when a conflict
 * must be resolved. Three select the rows created, modified or deleted between two anchors for
 * download. Changes are tracked through the CreatedOn and ModifiedOn datetime columns and the
 * creating and modifying client ids, and deletes leave tombstones in tblConfig_DeleteTracking,
 * which the delete, conflict and download queries all read.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
#pragma warning disable 1591


    public partial class SyncAdapters
    {

        /// <summary>
        /// Every call builds a new adapter with new SqlCommand objects, so nothing is shared
        /// between callers. None of the commands gets a Connection here, so whoever runs them must
        /// supply one.
        /// </summary>
        public static SyncAdapter Get_tblConfig_MakeBusyReasonCodeAdapter()
        {
            SyncAdapter syncAdapter_tblConfig_MakeBusyReasonCode = new SyncAdapter();


            // Each command object must exist before its CommandText and Parameters are set below;
            // without this the later assignments would throw NullReferenceException.
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand = new SqlCommand();
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand = new SqlCommand();
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand = new SqlCommand();
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictUpdatedRowsCommand = new SqlCommand();
            // Only the incremental select commands and the three apply commands are created; no
            // other adapter commands are set in this method.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalUpdatesCommand = new SqlCommand();
            
            // The adapter is matched to a sync table by this name, so it must equal the table name
            // the sync group uses.
            syncAdapter_tblConfig_MakeBusyReasonCode.TableName = "tblConfig_MakeBusyReasonCode";
            
            // CreatedByClientId is filled from @sync_client_id rather than from the row, so the
            // uploading client is recorded as the creator. SelectIncrementalInsertsCommand then
            // leaves that row out of this client's own downloads. @sync_row_count carries
            // @@rowcount back, so 0 tells the framework the insert did not apply.
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.CommandText = "INSERT INTO [tblConfig_MakeBusyReasonCode] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @Mo" +
                "difiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_r" +
                "ow_count = @@rowcount;";
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.CommandType = CommandType.Text;
            // The four-argument constructor binds each parameter to the DataRow column named last
            // (its SourceColumn), so that name must match the synced schema. The sizes follow the
            // column widths: Name is 50 characters, Reporting 2, CreatedBy and ModifiedBy 255.
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 2, "Reporting"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is taken from the row here, while CreatedByClientId has no
            // parameter in this command because the SQL uses @sync_client_id for it.
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // This parameter has no source column; the framework fills it by name with the current
            // client's id.
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // The output direction lets the framework read the affected-row count after the
            // command runs.
            SqlParameter param35 = new SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param35.Direction = ParameterDirection.Output;
            syncAdapter_tblConfig_MakeBusyReasonCode.InsertCommand.Parameters.Add(param35);
            // Every non-key column is overwritten, but ModifiedByClientId gets @sync_client_id, so
            // the uploader becomes the last modifier and the update query does not send the row
            // back to it. The write happens only when forced or when the server's ModifiedOn is at
            // or before the client's last anchor. Example: with a last anchor of 10:00, a server
            // row edited at 10:03 gives 0 rows and is reported as a conflict. A Pkey that does not
            // exist also gives 0.
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.CommandText = "UPDATE [tblConfig_MakeBusyReasonCode] SET [Name] = @Name, [Reporting] = @Reporting" +
                ", [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [Create" +
                "dOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modifie" +
                "dBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId" +
                "] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_wr" +
                "ite = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@" +
                "rowcount";
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.CommandType = CommandType.Text;
            // Pkey is used only in the WHERE clause to find the row; the key itself is never
            // changed by this update.
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 2, "Reporting"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, CreatedByClientId comes from the row value the client sends, so
            // the creator recorded on the server is whatever the client holds.
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1 the anchor check is skipped; the framework sets it when
            // a resolved conflict is retried with a forced write.
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            // The anchor is typed DateTime because it is compared with the DateTime ModifiedOn
            // column, so the anchor source must produce datetime values.
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            SqlParameter param36 = new SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param36.Direction = ParameterDirection.Output;
            syncAdapter_tblConfig_MakeBusyReasonCode.UpdateCommand.Parameters.Add(param36);
            // Deletes only when forced or when the server row was last modified at or before the
            // client's last anchor; otherwise the row count stays 0 and Sync Framework treats it
            // as a conflict. The tombstone is written or refreshed only when a row was deleted,
            // so a record with this key is kept in tblConfig_DeleteTracking with the deleting
            // client's id.
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_MakeBusyReasonCode] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_MakeBusyReasonCode') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_MakeBusyReasonCode', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_MakeBusyReasonCode') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.CommandType = CommandType.Text;
            // Deleting needs only the key from the row; the other values are not read.
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            SqlParameter param37 = new SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param37.Direction = ParameterDirection.Output;
            syncAdapter_tblConfig_MakeBusyReasonCode.DeleteCommand.Parameters.Add(param37);
            // Returns the tombstone and its DeletedOn time for one key, so the framework can
            // detect that the server already deleted a row the client is changing.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
                "ame = \'tblConfig_MakeBusyReasonCode\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Reads the server's current version of a single row by key; the framework uses it as
            // the server side of an insert or update conflict.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClie" +
                "ntId], [FKSite] FROM tblConfig_MakeBusyReasonCode WHERE ([Pkey] = @Pkey)";
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is open below and closed above, so consecutive syncs fit together without
            // overlap. Example: with anchors 10:00 and 10:05, a row created at exactly 10:05 is
            // sent now and is not sent again in the 10:05 to 10:10 window. A row with a null
            // CreatedByClientId is still included, because a <> comparison with NULL is never true
            // and needs its own branch.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_MakeBusyReasonCode WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // The anchor and client parameters have no source column; the framework supplies them
            // by name for each download.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Returns nothing on a first sync (@sync_initialized = 0), since a new client has no
            // rows to remove. Like the insert and update queries there is an IS NULL branch, so
            // a tombstone whose DeletedByClientId is null is still selected.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_MakeBusyReasonCode') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is a bit the framework supplies and is compared only with 1 in the
            // query.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // A row counts as an update only if it existed before the last anchor (CreatedOn <=
            // last anchor); rows created inside the window are left to the insert query, so one
            // row is never sent as both insert and update. Example: last anchor 10:00, new anchor
            // 10:05, a row created 09:00 and edited 10:02 is an update; one created 10:01 and
            // edited 10:03 is an insert only.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_MakeBusyReasonCode WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter_tblConfig_MakeBusyReasonCode.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The caller receives a fully configured adapter, but nothing has been executed yet.
            return syncAdapter_tblConfig_MakeBusyReasonCode;
        }


    }
#pragma warning restore 1591
}
