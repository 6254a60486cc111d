/*
 * Builds the server-side Sync Framework adapter that moves rows of tblConfig_QueueAnnouncement
 * between server and clients. The adapter has eight SQL commands in three groups. Three apply a
 * client's inserts, updates and deletes, and three download the server changes that fall inside an
 * anchor window. The last two read back the server's current row or tombstone for a key when a
 * write lands on zero rows. Creator and modifier client ids are stamped from the session's
 * @sync_client_id, and the download queries test those ids so a client's own changes are not sent
 * back to it. Deletes are recorded in the shared tblConfig_DeleteTracking table under this table's
 * name.
 */
namespace jaltaRen.DataAccess {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data.Server;
    
    public partial class SyncAdapters {
        
        /// <summary>
        /// Creates and returns a new adapter on each call, with every command's text, type and
        /// parameters set. Nothing is shared between calls, so callers can change the returned
        /// adapter without affecting others.
        /// </summary>
        public static SyncAdapter Get_tblConfig_QueueAnnouncementAdapter() {
            SyncAdapter tblConfig_QueueAnnouncementAdapter = new SyncAdapter();
            // All eight commands must exist before the lines below set CommandText and Parameters
            // on them. Those lines would throw a NullReferenceException on an unset property. They
            // are created as SqlCommand objects and stored through the IDbCommand type the
            // adapter's properties use.
            tblConfig_QueueAnnouncementAdapter.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // This name ties the adapter to the table whose changes it handles. The same string
            // also appears as a literal inside the delete, tombstone and conflict SQL below, so
            // renaming the table means changing every copy.
            tblConfig_QueueAnnouncementAdapter.TableName = "tblConfig_QueueAnnouncement";
            // The insert writes @sync_client_id into CreatedByClientId and ignores the row's own
            // creator value. This records which client created the row, which the incremental
            // inserts query later tests so the row is not sent back to that client. @@rowcount is
            // copied into @sync_row_count, so a successful single-row insert reports 1.
            tblConfig_QueueAnnouncementAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_QueueAnnouncement] ([Pkey], [Name], [Comment], [FKWelcomeGreeting" +
                "], [FKEstimatedWaitTimeMessage], [FKQueueClosedAnnouncement], [FKCallLoadAnnounce" +
                "ment], [CallLoad], [TimeBeforeNextAnnouncement], [TimeBetweenCallLoadAnnouncement" +
                "s], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [M" +
                "odifiedByClientId], [RepeatLastAnnouncementIndefinitely], [FKDialOutOfQueueAvail" +
                "ability], [FKDialOutOfQueueConfiguration]) VALUES (@Pkey, @Name, @Comment, @FKWe" +
                "lcomeGreeting, @FKEstimatedWaitTimeMessage, @FKQueueClosedAnnouncement, @FKCallL" +
                "oadAnnouncement, @CallLoad, @TimeBeforeNextAnnouncement, @TimeBetweenCallLoadAnno" +
                "uncements, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @M" +
                "odifiedByClientId, @RepeatLastAnnouncementIndefinitely, @FKDialOutOfQueueAvailabi" +
                "lity, @FKDialOutOfQueueConfiguration) SET @sync_row_count = @@rowcount;";
            // Text means the SQL above runs as a batch as written, not as a stored procedure name.
            // The later SET statement depends on running in that same batch.
            tblConfig_QueueAnnouncementAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The fourth constructor argument is the source column: the value comes from the
            // changed row's column of that name. SqlClient binds named parameters by name, so the
            // order of these Add calls does not need to match the column order in the SQL.
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.VarChar, 255, "Comment"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKWelcomeGreeting", System.Data.SqlDbType.UniqueIdentifier, 16, "FKWelcomeGreeting"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKEstimatedWaitTimeMessage", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEstimatedWaitTimeMessage"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKQueueClosedAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueClosedAnnouncement"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKCallLoadAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallLoadAnnouncement"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CallLoad", System.Data.SqlDbType.Int, 4, "CallLoad"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@TimeBeforeNextAnnouncement", System.Data.SqlDbType.Int, 4, "TimeBeforeNextAnnouncement"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@TimeBetweenCallLoadAnnouncements", System.Data.SqlDbType.Int, 4, "TimeBetweenCallLoadAnnouncements"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"))));
            // ModifiedByClientId is taken from the row as sent, while CreatedByClientId comes from
            // the session. A newly inserted row therefore keeps whatever modifier id the client
            // supplied.
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@RepeatLastAnnouncementIndefinitely", System.Data.SqlDbType.Bit, 1, "RepeatLastAnnouncementIndefinitely"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKDialOutOfQueueAvailability", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueAvailability"))));
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKDialOutOfQueueConfiguration", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueConfiguration"))));
            // No source column is given, so this value is not read from the row; the sync session
            // supplies it. It is the only source of CreatedByClientId in the insert.
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier))));
            // The row count has to be an Output parameter. Otherwise the value that SET
            // @sync_row_count assigns inside the batch would not be readable after the command
            // runs.
            SqlParameter tblConfig_QueueAnnouncementAdapter_InsertCommand_RowCount = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_QueueAnnouncementAdapter_InsertCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            tblConfig_QueueAnnouncementAdapter.InsertCommand.Parameters.Add(tblConfig_QueueAnnouncementAdapter_InsertCommand_RowCount);
            // The update never changes Pkey, which is used only to find the row.
            // ModifiedByClientId is set from the session, so the incremental updates query will
            // not echo this change to the client that made it. The guard works like this: with a
            // last received anchor of 10:00 and a server ModifiedOn of 10:02, no row matches and
            // the count is 0 unless @sync_force_write is 1. ModifiedOn itself is set from the
            // incoming row's value, and later update downloads are windowed on it.
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_QueueAnnouncement] SET [Name] = @Name, [Comment] = @Comment, [FKW" +
                "elcomeGreeting] = @FKWelcomeGreeting, [FKEstimatedWaitTimeMessage] = @FKEstimated" +
                "WaitTimeMessage, [FKQueueClosedAnnouncement] = @FKQueueClosedAnnouncement, [FKCal" +
                "lLoadAnnouncement] = @FKCallLoadAnnouncement, [CallLoad] = @CallLoad, [TimeBeforeN" +
                "extAnnouncement] = @TimeBeforeNextAnnouncement, [TimeBetweenCallLoadAnnouncements" +
                "] = @TimeBetweenCallLoadAnnouncements, [CreatedOn] = @CreatedOn, [CreatedBy] = @Cre" +
                "atedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientI" +
                "d] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [RepeatLastAnno" +
                "uncementIndefinitely] = @RepeatLastAnnouncementIndefinitely, [FKDialOutOfQueueAvai" +
                "lability] = @FKDialOutOfQueueAvailability, [FKDialOutOfQueueConfiguration] = @FKDi" +
                "alOutOfQueueConfiguration WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([" +
                "ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // The update binds the same row columns as the insert, except that the row's
            // CreatedByClientId replaces the row's ModifiedByClientId. This is because the
            // modifier now comes from the session.
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.VarChar, 255, "Comment"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKWelcomeGreeting", System.Data.SqlDbType.UniqueIdentifier, 16, "FKWelcomeGreeting"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKEstimatedWaitTimeMessage", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEstimatedWaitTimeMessage"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKQueueClosedAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueClosedAnnouncement"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKCallLoadAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallLoadAnnouncement"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CallLoad", System.Data.SqlDbType.Int, 4, "CallLoad"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@TimeBeforeNextAnnouncement", System.Data.SqlDbType.Int, 4, "TimeBeforeNextAnnouncement"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@TimeBetweenCallLoadAnnouncements", System.Data.SqlDbType.Int, 4, "TimeBetweenCallLoadAnnouncements"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"))));
            // CreatedByClientId is written back from the row unchanged, so the creator recorded at
            // insert time survives only if the client returns the same value.
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@RepeatLastAnnouncementIndefinitely", System.Data.SqlDbType.Bit, 1, "RepeatLastAnnouncementIndefinitely"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKDialOutOfQueueAvailability", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueAvailability"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@FKDialOutOfQueueConfiguration", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueConfiguration"))));
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier))));
            // When @sync_force_write is 1, the ModifiedOn guard is bypassed and the row is
            // overwritten even if the server changed it after the anchor.
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit))));
            // If ModifiedOn is NULL on the server row, the comparison with this anchor is unknown
            // under SQL's three-valued logic. Such a row is then written only when force write is
            // 1.
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime))));
            // This output count is separate from the insert's and delete's count parameters. Each
            // command needs its own SqlParameter instance, since a parameter object belongs to
            // only one command's collection.
            SqlParameter tblConfig_QueueAnnouncementAdapter_UpdateCommand_RowCount = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_QueueAnnouncementAdapter_UpdateCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            tblConfig_QueueAnnouncementAdapter.UpdateCommand.Parameters.Add(tblConfig_QueueAnnouncementAdapter_UpdateCommand_RowCount);
            // The delete uses the same ModifiedOn-versus-anchor guard as the update, so a row
            // changed on the server after the client's last download is not removed silently; a
            // zero row count reports the conflict. The tombstone write that follows runs only
            // when the delete hit a row, and it either inserts a tracking entry or re-points an
            // existing one to the deleting client, so each key keeps at most one tracking row for
            // this table.
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueAnnouncement] WHERE ([Pkey] = @Pkey) AND (@sync_force_w" +
                "rite = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @" +
                "@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_D" +
                "eleteTracking] WHERE ([Tablename] = \'tblConfig_QueueAnnouncement\') AND ([Deleted" +
                "RecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [" +
                "DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_QueueAnnouncement\', @Pk" +
                "ey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Deleted" +
                "ByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_QueueAnnouncement\')" +
                " AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only Pkey is bound from the row, because the delete and its tombstone need nothing
            // but the key, the deleting client and the guard values.
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"))));
            // The session client id becomes the tombstone's DeletedByClientId. The incremental
            // deletes query then uses it to avoid sending a client its own deletion.
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier))));
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit))));
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime))));
            SqlParameter tblConfig_QueueAnnouncementAdapter_DeleteCommand_RowCount = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_QueueAnnouncementAdapter_DeleteCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            tblConfig_QueueAnnouncementAdapter.DeleteCommand.Parameters.Add(tblConfig_QueueAnnouncementAdapter_DeleteCommand_RowCount);
            // Reads the tombstone for one key when the runtime has to classify a write that
            // reported zero rows. An empty result means no deletion is recorded for that key in
            // this table. The key comes back under its tombstone column name, DeletedRecordId1.
            tblConfig_QueueAnnouncementAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablena" +
                "me = \'tblConfig_QueueAnnouncement\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_QueueAnnouncementAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Pkey is the only filter here, so a key that has been deleted and tracked more than
            // once still has one tombstone, as the delete batch's insert-or-update keeps it.
            tblConfig_QueueAnnouncementAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"))));
            // Returns the server's current copy of one row, with the same column list as the
            // download queries, so a conflicting row has the table's full shape. It returns
            // nothing when the key does not exist on the server.
            tblConfig_QueueAnnouncementAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKWelcomeGreeting], [FKEstimatedWaitTimeMessage" +
                "], [FKQueueClosedAnnouncement], [FKCallLoadAnnouncement], [CallLoad], [TimeBefore" +
                "NextAnnouncement], [TimeBetweenCallLoadAnnouncements], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RepeatLas" +
                "tAnnouncementIndefinitely], [FKDialOutOfQueueAvailability], [FKDialOutOfQueueConf" +
                "iguration] FROM tblConfig_QueueAnnouncement WHERE ([Pkey] = @Pkey)";
            tblConfig_QueueAnnouncementAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_QueueAnnouncementAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"))));
            // New rows are those whose CreatedOn falls in the half-open window (last anchor, new
            // anchor]. Consecutive windows (10:00, 10:05] and (10:05, 10:10] neither overlap nor
            // leave a gap. A row created at exactly 10:05 is sent once, in the first window. Rows
            // created by the requesting client are excluded, and a NULL creator is treated as
            // another client's row.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKWelcomeGreeting], [FKEstimatedWaitTimeMessage" +
                "], [FKQueueClosedAnnouncement], [FKCallLoadAnnouncement], [CallLoad], [TimeBefore" +
                "NextAnnouncement], [TimeBetweenCallLoadAnnouncements], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RepeatLas" +
                "tAnnouncementIndefinitely], [FKDialOutOfQueueAvailability], [FKDialOutOfQueueConf" +
                "iguration] FROM tblConfig_QueueAnnouncement WHERE (([CreatedOn] > @sync_last_rec" +
                "eived_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientI" +
                "d] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // All three values are session parameters with no source column. The sync session
            // fills them for each download.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalInsertsCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier))));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalInsertsCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime))));
            // The new anchor caps the window, so rows created after it was taken wait for the next
            // sync instead of being read twice.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalInsertsCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime))));
            // Deletes are read from the shared tombstone table, filtered to this table name. The
            // @sync_initialized = 1 condition returns nothing on a client's first sync, since a
            // fresh client has no rows to delete. The key is aliased to Pkey so the result matches
            // the table's schema. Like the insert and update queries, a NULL DeletedByClientId
            // passes the IS NULL test and is returned.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHE" +
                "RE (Tablename = \'tblConfig_QueueAnnouncement\') AND ([DeletedByClientId] <> @sync_" +
                "client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            // Like the other selects, this runs as plain text SQL. The table name is embedded as a
            // literal in the query.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier))));
            // The value is compared with 1 in the SQL. Both 0 and NULL make the whole condition
            // fail, so no tombstones are returned unless the session passes 1.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit))));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime))));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalDeletesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime))));
            // Updates are rows modified inside the anchor window but created at or before the last
            // anchor. Rows created inside the window are excluded here because the insert query
            // already returns them; dropping the CreatedOn condition would send a new row as both
            // an insert and an update. Rows last modified by the requesting client are skipped so
            // its own edits are not echoed back, and a NULL ModifiedByClientId counts as someone
            // else's change.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKWelcomeGreeting], [FKEstimatedWaitTimeMessage" +
                "], [FKQueueClosedAnnouncement], [FKCallLoadAnnouncement], [CallLoad], [TimeBefore" +
                "NextAnnouncement], [TimeBetweenCallLoadAnnouncements], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RepeatLas" +
                "tAnnouncementIndefinitely], [FKDialOutOfQueueAvailability], [FKDialOutOfQueueConf" +
                "iguration] FROM tblConfig_QueueAnnouncement WHERE (([ModifiedOn] > @sync_last_re" +
                "ceived_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [Modifi" +
                "edByClientId] is NULL))";
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The updates query takes the same three session values as the inserts query but not
            // @sync_initialized. A client's first sync can therefore still receive updates from
            // this query.
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier))));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime))));
            tblConfig_QueueAnnouncementAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(((System.Data.IDataParameter)(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime))));
            // No Connection is assigned to any command here. Each command needs one before it can
            // run.
            return tblConfig_QueueAnnouncementAdapter;
        }
    }
}
