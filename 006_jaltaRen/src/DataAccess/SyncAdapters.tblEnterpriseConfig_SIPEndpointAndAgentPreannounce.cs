/*
 * Builds server-side Sync Framework SyncAdapter objects for two configuration tables. Each adapter
 * carries eight SqlCommands: three apply a client's inserts, updates and deletes; two read back a
 * row when a write conflicts; three select the server's inserts, updates and deletes that fall
 * between the last and new received anchors. Both methods follow the same pattern of creating the
 * commands, naming the table, then setting SQL text and parameters. The only state they share is
 * tblConfig_DeleteTracking. Each delete command writes to it, keyed by table name and record key,
 * and the conflict and incremental-delete queries read from it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {

        /// <summary>
        /// Returns a new adapter for tblEnterpriseConfig_SIPEndpoint on each call, so callers can
        /// configure or dispose the result without affecting other callers. All change detection
        /// compares CreatedOn, ModifiedOn and DeletedOn against DateTime anchors, and the client-id
        /// columns stop a client from receiving its own changes back.
        /// </summary>
        public static SyncAdapter Get_tblEnterpriseConfig_SIPEndpointAdapter() {
            // All eight commands are created before any CommandText or Parameters is set. The
            // assignments below dereference these properties, so removing one of these lines would
            // make its configuration throw a NullReferenceException.
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new SqlCommand();
            syncAdapter.UpdateCommand = new SqlCommand();
            syncAdapter.DeleteCommand = new SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name also appears as a string literal inside the delete,
            // conflict-delete and incremental-delete SQL as the Tablename key in
            // tblConfig_DeleteTracking. If the table is renamed, every one of those literals must
            // change with it, or tracked deletes will not be found.
            syncAdapter.TableName = "tblEnterpriseConfig_SIPEndpoint";

            // syncAdapter.InsertCommand
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_SIPEndpoint] ([Pkey], [Name], [FKNode], [Expression]" +
                ", [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mod" +
                "ifiedByClientId]) VALUES (@Pkey, @Name, @FKNode, @Expression, @CreatedOn, @Create" +
                "dBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_r" +
                "ow_count = @@rowcount;";
            // The insert fills CreatedByClientId from @sync_client_id, not from the row. The new
            // row is therefore stamped with the client that applied it, which is how the
            // incremental-inserts query below avoids sending that row back to the same client.
            // ModifiedByClientId is copied from the incoming row instead.
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
            // The four-argument parameters bind to a DataRow column named by the last argument.
            // The sizes are 16 bytes for uniqueidentifier, 8 for datetime and 250 characters for
            // the nvarchar columns. Longer strings are truncated by the parameter rather than
            // rejected.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Expression", SqlDbType.NVarChar, 250, "Expression"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so its value is supplied when the command runs
            // instead of being read from the row being applied.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The SQL text copies @@rowcount into this output parameter. A value of 0 is how the
            // apply step learns that no row was written, for example when a duplicate Pkey makes
            // the insert fail to take effect.
            SqlParameter sqlParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sqlParameter1.Direction = ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(sqlParameter1);
            // syncAdapter.UpdateCommand
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_SIPEndpoint] SET [Name] = @Name, [FKNode] = @FKNode, [E" +
                "xpression] = @Expression, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [M" +
                "odifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @Cre" +
                "atedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND" +
                " (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @syn" +
                "c_row_count = @@rowcount";
            // The WHERE clause writes only when forced or when the server copy has not changed
            // since the client's last received anchor. Example: anchor 10:00 and server ModifiedOn
            // 10:05 gives 0 rows, so @sync_row_count is 0 and the write is treated as a conflict.
            // A retry with @sync_force_write = 1 overwrites regardless. ModifiedByClientId is
            // stamped with the applying client.
            syncAdapter.UpdateCommand.CommandType = CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Expression", SqlDbType.NVarChar, 250, "Expression"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Bit flag tested as @sync_force_write = 1. Any other value, including NULL, leaves
            // the anchor check in charge.
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // Compared with ModifiedOn using <=, so a server edit made exactly at the anchor time
            // still counts as already seen and does not block the update.
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter sqlParameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sqlParameter2.Direction = ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(sqlParameter2);
            // syncAdapter.DeleteCommand
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_SIPEndpoint] WHERE ([Pkey] = @Pkey) AND (@sync_force" +
                "_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count =" +
                " @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig" +
                "_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfig_SIPEndpoint\') AND ([D" +
                "eletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablenam" +
                "e] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblEnterpriseConfig_SIPEnd" +
                "point\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] " +
                "SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConf" +
                "ig_SIPEndpoint\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete uses the same force/anchor guard as the update. Only when a row was
            // actually removed is a tombstone kept in tblConfig_DeleteTracking. A new tombstone is
            // inserted, or an existing one for the same key is updated. The update resets
            // DeletedOn to its column default and sets the deleting client, so a repeated delete
            // of a reused key lands in a new anchor window instead of adding a second tombstone.
            syncAdapter.DeleteCommand.CommandType = CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter sqlParameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sqlParameter3.Direction = ParameterDirection.Output;
            // Because the tracking statements run after the row count is captured, @sync_row_count
            // reflects only the DELETE. A guard that blocks the delete yields 0 and writes no
            // tombstone.
            syncAdapter.DeleteCommand.Parameters.Add(sqlParameter3);
            // syncAdapter.SelectConflictDeletedRowsCommand
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblEnterpriseConfig_SIPEndpoint\') AND ([DeletedRecordId1] = @Pkey)";
            // Looks up the tombstone for one key. The result lets a failed update or delete be
            // classified as clashing with a server-side delete.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // syncAdapter.SelectConflictUpdatedRowsCommand
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [FKNode], [Expression], [CreatedOn], [CreatedBy], [ModifiedO" +
                "n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCon" +
                "fig_SIPEndpoint WHERE ([Pkey] = @Pkey)";
            // Reads the current server copy of one row by Pkey. This is the row that is compared
            // against the client's change when the anchor guard above rejected it.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // syncAdapter.SelectIncrementalInsertsCommand
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [FKNode], [Expression], [CreatedOn], [CreatedBy], [Modified" +
                "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCo" +
                "nfig_SIPEndpoint WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn" +
                "] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [C" +
                "reatedByClientId] is NULL))";
            // A row counts as a new insert when CreatedOn falls in the half-open window (last
            // anchor, new anchor]. Example: last 10:00 and new 11:00 picks up 10:30 and 11:00 but
            // not 10:00. The explicit IS NULL branch is needed because NULL <> @sync_client_id is
            // unknown in SQL, which would otherwise hide rows with no creator recorded.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // syncAdapter.SelectIncrementalDeletesCommand
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblEnterpriseConfig_SIPEndpoint\') AND ([DeletedByClientId] <> @" +
                "sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received" +
                "_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Returns tombstones renamed to Pkey so they match the table's key column. The
            // @sync_initialized = 1 condition makes the query return nothing until the client has
            // synchronized once, and tombstones written by the requesting client are skipped the
            // same way as in the inserts query.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // syncAdapter.SelectIncrementalUpdatesCommand
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [FKNode], [Expression], [CreatedOn], [CreatedBy], [Modifie" +
                "dOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseC" +
                "onfig_SIPEndpoint WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Modified" +
                "On] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) A" +
                "ND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // A row counts as an update when ModifiedOn is in the window and it was not already
            // sent as an insert in this window. That holds when CreatedOn is at or before the last
            // anchor. It also holds when the row was created by this client but last modified by
            // another, because the inserts query never returns a client's own creations. Changes
            // made by the requesting client itself are excluded.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // Nothing is executed here. The adapter only holds command definitions and parameter
            // shapes; connections and parameter values are supplied later by whatever runs the
            // synchronization.
            return syncAdapter;


        }

        /// <summary>
        /// Builds the adapter for tblConfig_AgentPreannounce. It has the same eight commands,
        /// anchor windows, force-write guard and delete tracking as the SIP endpoint adapter above,
        /// but with the columns FKEmployee, FKQueue, IsDefault and Name, and with 255-character
        /// string parameters.
        /// </summary>
        public static SyncAdapter Get_tblConfig_AgentPreannounceAdapter() {
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new SqlCommand();
            syncAdapter.UpdateCommand = new SqlCommand();
            syncAdapter.DeleteCommand = new SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This name is also embedded as the Tablename literal in this method's delete,
            // conflict-delete and incremental-delete SQL, so the two must stay identical.
            syncAdapter.TableName = "tblConfig_AgentPreannounce";

            // syncAdapter.InsertCommand
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_AgentPreannounce] ([Pkey], [FKEmployee], [FKQueue], [IsDefaul" +
                "t], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClien" +
                "tId], [ModifiedByClientId]) VALUES (@Pkey, @FKEmployee, @FKQueue, @IsDefault, @Na" +
                "me, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedB" +
                "yClientId) SET @sync_row_count = @@rowcount;";
            // As in the other adapter, CreatedByClientId is taken from @sync_client_id so that the
            // incremental-inserts query can skip rows this client created itself.
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            // IsDefault is sent as a one-byte bit parameter bound to the IsDefault column of the
            // incoming row.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
            // Name, CreatedBy and ModifiedBy use size 255 here, unlike the 250 used by the SIP
            // endpoint adapter. The sizes must match this table's columns, not the other table's.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The output row count reports 0 when the insert did not take effect, which marks the
            // row as not applied.
            SqlParameter sqlParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sqlParameter1.Direction = ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(sqlParameter1);
            // syncAdapter.UpdateCommand
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_AgentPreannounce] SET [FKEmployee] = @FKEmployee, [FKQueue] = @F" +
                "KQueue, [IsDefault] = @IsDefault, [Name] = @Name, [CreatedOn] = @CreatedOn, [Cre" +
                "atedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [C" +
                "reatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id W" +
                "HERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_r" +
                "eceived_anchor)) SET @sync_row_count = @@rowcount";
            // Same optimistic guard as before: the write proceeds only when @sync_force_write is 1
            // or the server ModifiedOn is not later than the client's last received anchor.
            // Otherwise @sync_row_count is 0 and the change becomes a conflict.
            syncAdapter.UpdateCommand.CommandType = CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is overwritten from the incoming row on update, so the creator
            // stamp that the incremental queries rely on comes from whatever value that row
            // carries.
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter sqlParameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sqlParameter2.Direction = ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(sqlParameter2);
            // syncAdapter.DeleteCommand
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentPreannounce] WHERE ([Pkey] = @Pkey) AND (@sync_force_w" +
                "rite = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @" +
                "@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_D" +
                "eleteTracking] WHERE ([Tablename] = \'tblConfig_AgentPreannounce\') AND ([DeletedRe" +
                "cordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [D" +
                "eletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_AgentPreannounce\', @Pke" +
                "y, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedB" +
                "yClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_AgentPreannounce\') A" +
                "ND ([DeletedRecordId1] = @Pkey) END END";
            // Deletes under the same guard, and only on success creates or refreshes this table's
            // tombstone in tblConfig_DeleteTracking. A refresh resets DeletedOn to its column
            // default and records the deleting client.
            syncAdapter.DeleteCommand.CommandType = CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter sqlParameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sqlParameter3.Direction = ParameterDirection.Output;
            // Reports only the DELETE's row count. A delete that is blocked by the guard returns 0
            // and leaves tblConfig_DeleteTracking untouched.
            syncAdapter.DeleteCommand.Parameters.Add(sqlParameter3);
            // syncAdapter.SelectConflictDeletedRowsCommand
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_AgentPreannounce\') AND ([DeletedRecordId1] = @Pkey)";
            // Finds this table's tombstone for one key, so that a rejected write can be recognized
            // as clashing with a server delete.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // syncAdapter.SelectConflictUpdatedRowsCommand
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKEmployee], [FKQueue], [IsDefault], [Name], [CreatedOn], [Created" +
                "By], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM t" +
                "blConfig_AgentPreannounce WHERE ([Pkey] = @Pkey)";
            // Returns the server's current version of the row, which is used to compare against
            // the client's rejected change.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // syncAdapter.SelectIncrementalInsertsCommand
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKEmployee], [FKQueue], [IsDefault], [Name], [CreatedOn], [Created" +
                "By], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tb" +
                "lConfig_AgentPreannounce WHERE (([CreatedOn] > @sync_last_received_anchor AND [Cr" +
                "eatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_i" +
                "d OR [CreatedByClientId] is NULL))";
            // New rows are those whose CreatedOn lies in (last anchor, new anchor] and that were
            // not created by the requesting client. Rows with a NULL creator are still included
            // through the explicit IS NULL test.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // syncAdapter.SelectIncrementalDeletesCommand
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_AgentPreannounce\') AND ([DeletedByClientId] <> @sync_" +
                "client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anch" +
                "or AND [DeletedOn] <= @sync_new_received_anchor)";
            // Tombstones for this table, excluding the requesting client's own deletes. Nothing is
            // returned until @sync_initialized is 1, and DeletedOn must lie in (last anchor, new
            // anchor].
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // syncAdapter.SelectIncrementalUpdatesCommand
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKEmployee], [FKQueue], [IsDefault], [Name], [CreatedOn], [Create" +
                "dBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM " +
                "tblConfig_AgentPreannounce WHERE (([ModifiedOn] > @sync_last_received_anchor AND" +
                " [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is" +
                " NULL))";
            // Updates are rows modified in the window that either existed before the last anchor
            // or were created by this client and then modified by another. The outer test drops
            // edits made by the requesting client, so it never receives its own changes.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // Returns a fresh adapter. Because it is not cached, edits a caller makes to its
            // commands do not affect later calls.
            return syncAdapter;
        }
    }
}
