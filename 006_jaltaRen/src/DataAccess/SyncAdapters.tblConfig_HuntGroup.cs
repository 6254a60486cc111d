/*
 * Builds a SyncAdapter for the tblConfig_HuntGroup table that applies uploaded client changes to
 * the server and lists server changes for a client to download. The insert, update and delete
 * commands stamp the acting client into the ClientId columns. The three incremental selects later
 * use those columns to skip a client's own changes. Every download query filters on CreatedOn,
 * ModifiedOn or DeletedOn against the half-open window (@sync_last_received_anchor,
 * @sync_new_received_anchor]. Deletes leave a row in tblConfig_DeleteTracking, keyed by the
 * table-name literal and the deleted Pkey, which the delete and conflict selects both read.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Each call returns a new adapter with its own command objects, so callers share no state.
        /// No connection or transaction is set on any command here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_HuntGroupAdapter()
        {
            SyncAdapter sa = new SyncAdapter();
            // All eight commands must exist before the lines below set their text and parameters,
            // or those assignments would throw a NullReferenceException.
            sa.InsertCommand = new SqlCommand();
            sa.UpdateCommand = new SqlCommand();
            sa.DeleteCommand = new SqlCommand();
            sa.SelectConflictDeletedRowsCommand = new SqlCommand();
            sa.SelectConflictUpdatedRowsCommand = new SqlCommand();
            sa.SelectIncrementalInsertsCommand = new SqlCommand();
            sa.SelectIncrementalDeletesCommand = new SqlCommand();
            sa.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name is also written as a literal inside several SQL strings below,
            // so renaming the table means changing every one of them.
            sa.TableName = "tblConfig_HuntGroup";
            // CreatedByClientId is filled from @sync_client_id and not from the row, so each
            // uploaded insert is stamped with the uploading client. The insert query below filters
            // on that stamp, so the client does not get its own row back. @sync_row_count takes
            // @@rowcount right after the INSERT, giving 1 on success and 0 if nothing was written.
            sa.InsertCommand.CommandText = "INSERT INTO [tblConfig_HuntGroup] ([Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKFailover]) VALUES (@Pkey, @Name, @Mode, @Dialable, @FKCallflow, @FKCOS, @Priority, @Type, @PhaseTimerRing, @PortState, @FKNode, @ExistsOnPBX, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKFailover) SET @sync_row_count = @@rowcount;";
            sa.InsertCommand.CommandType = CommandType.Text;
            // The four-argument constructor binds each parameter to the DataRow column named last,
            // so the values come from the uploaded row being applied.
            sa.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@Mode", SqlDbType.Int, 4, "Mode"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.VarChar, 50, "Dialable"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@FKCOS", SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, "Priority"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, "Type"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@PhaseTimerRing", SqlDbType.Int, 4, "PhaseTimerRing"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@PortState", SqlDbType.Int, 4, "PortState"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            sa.InsertCommand.Parameters.Add(new SqlParameter("@FKFailover", SqlDbType.UniqueIdentifier, 16, "FKFailover"));
            // @sync_client_id has no source column; its value comes from the sync session, not
            // from the row.
            sa.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier, 0));
            SqlParameter aRParameter = new SqlParameter("@sync_row_count", SqlDbType.Int, 0);
            // Output direction is what lets the row count set in the SQL be read back after the
            // command runs.
            aRParameter.Direction = ParameterDirection.Output;
            sa.InsertCommand.Parameters.Add(aRParameter);
            // This is the mirror of the insert: CreatedByClientId comes from the row, while
            // ModifiedByClientId is stamped with @sync_client_id. The anchor guard rejects a
            // change to a row modified on the server after the client's last download. For
            // example, with an anchor of 09:00 and a server ModifiedOn of 09:30, no row matches
            // and @sync_row_count is 0. When @sync_force_write is 1, the guard is skipped and the
            // row is overwritten. ModifiedOn is then set to the client's value.
            sa.UpdateCommand.CommandText = "UPDATE [tblConfig_HuntGroup] SET [Name] = @Name, [Mode] = @Mode, [Dialable] = @Dialable, [FKCallflow] = @FKCallflow, [FKCOS] = @FKCOS, [Priority] = @Priority, [Type] = @Type, [PhaseTimerRing] = @PhaseTimerRing, [PortState] = @PortState, [FKNode] = @FKNode, [ExistsOnPBX] = @ExistsOnPBX, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKFailover] = @FKFailover WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            sa.UpdateCommand.CommandType = CommandType.Text;
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@Mode", SqlDbType.Int, 4, "Mode"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.VarChar, 50, "Dialable"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKCOS", SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, "Priority"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, "Type"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@PhaseTimerRing", SqlDbType.Int, 4, "PhaseTimerRing"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@PortState", SqlDbType.Int, 4, "PortState"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Only the update binds @CreatedByClientId to the row; the insert fills that column
            // from @sync_client_id.
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailover", SqlDbType.UniqueIdentifier, 16, "FKFailover"));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier, 0));
            // @sync_force_write and @sync_last_received_anchor are session values with no source
            // column, and the guard in the WHERE clause reads them.
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit, 0));
            sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime, 0));
            // Each command gets its own @sync_row_count parameter object, because one SqlParameter
            // cannot sit in two collections.
            SqlParameter aRParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int, 0);
            aRParameter1.Direction = ParameterDirection.Output;
            sa.UpdateCommand.Parameters.Add(aRParameter1);
            // The delete uses the same anchor guard as the update, so a row changed on the server
            // after the last anchor leaves a row count of 0 and is reported as a conflict. The
            // tracking entry is written only when the delete removed a row. The IF NOT EXISTS
            // branch keeps at most one tracking row per key and refreshes DeletedByClientId and
            // DeletedOn on a repeat delete.
            sa.DeleteCommand.CommandText = "DELETE FROM [tblConfig_HuntGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_HuntGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_HuntGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_HuntGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            sa.DeleteCommand.CommandType = CommandType.Text;
            // The delete binds only the key from the row, plus the same session values the update
            // guard uses.
            sa.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier, 0));
            sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit, 0));
            sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime, 0));
            SqlParameter aRParameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int, 0);
            aRParameter2.Direction = ParameterDirection.Output;
            sa.DeleteCommand.Parameters.Add(aRParameter2);
            // This returns the tracking entry for one key, so a client change aimed at a row
            // already deleted on the server can be matched with its DeletedOn time.
            sa.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_HuntGroup') AND ([DeletedRecordId1] = @Pkey)";
            sa.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            sa.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // This returns the server's current copy of one row by Pkey, with the same columns as
            // the incremental selects, for comparison with a rejected client change.
            sa.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKFailover] FROM tblConfig_HuntGroup WHERE ([Pkey] = @Pkey)";
            sa.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            sa.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // A row is sent as an insert when its CreatedOn falls in the window. With anchors
            // 10:00 and 11:00, a row created at 11:00 is included and one created at 10:00 is not.
            // The IS NULL test is needed because `<>` against NULL is unknown in SQL, so rows with
            // no creating client would otherwise be dropped.
            sa.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKFailover] FROM tblConfig_HuntGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            sa.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier, 0));
            sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime, 0));
            sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime, 0));
            // DeletedRecordId1 is aliased to [Pkey] so each result row carries the table's key
            // column name. When @sync_initialized is 0, the AND makes the query return nothing.
            // The DeletedByClientId test skips deletes made by the requesting client, and its IS
            // NULL branch keeps rows with no recorded client.
            sa.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_HuntGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            sa.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier, 0));
            // @sync_initialized is a bit. Only the value 1 lets tracked deletes through.
            sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit, 0));
            sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime, 0));
            sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime, 0));
            // ModifiedOn must fall in the half-open window (last anchor, new anchor], and
            // CreatedOn must be at or before the last anchor. A row created inside the window is
            // therefore sent only as an insert, even if it was also edited. For example, with
            // anchors 10:00 and 11:00, a row created at 10:15 and modified at 10:40 is picked up
            // by the insert query and not here.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            sa.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKFailover] FROM tblConfig_HuntGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            sa.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // These three session values feed the window and client filters in the query above. No
            // row columns are bound, because this command reads server rows and does not apply a
            // client row.
            sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier, 0));
            sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime, 0));
            sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime, 0));
            // The caller receives a fully configured adapter. Any connection must be supplied by
            // whatever executes these commands.
            return sa;
        }
    }
}
