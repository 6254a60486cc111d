/*
 * Builds server-side sync adapters for two configuration tables. Each adapter is a SyncAdapter
 * whose eight SqlCommands apply a client's inserts, updates and deletes to the server and select
 * the server changes that client has not yet received. Both factory methods follow one plan. The
 * write commands report @sync_row_count, so a caller can tell an applied change from a skipped
 * one. The incremental selects pick rows whose CreatedOn, ModifiedOn or DeletedOn falls after the
 * last received anchor and at or before the new one. Deletions leave a tombstone in the shared
 * tblConfig_DeleteTracking table, keyed by a Tablename literal, and client id columns let each
 * select skip a client's own changes.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess {
    
    
    /// <summary>
    /// Represents a set of data sync'ing adapters that are used to synchronize data between a client database and a server database. 
    /// </summary>
    public partial class SyncAdapters {


/// <summary>
/// Returns a newly built adapter for tblConfig_VWM_ConditionBranches with all eight command slots
/// filled. Nothing is cached or shared between calls. No command here is given a connection or a
/// transaction.
/// </summary>
public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_VWM_ConditionBranchesAdapter() 
{
    Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_VWM_ConditionBranchesAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
    // Every slot is created before any CommandText or Parameters access below. Those later lines
    // dereference the property, so an unset slot would throw a NullReferenceException.
    _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();


    // This name ties the adapter to its sync table. It is also the literal that the tombstone SQL
    // below writes into and filters on in tblConfig_DeleteTracking.
    _tblConfig_VWM_ConditionBranchesAdapter.TableName = "tblConfig_VWM_ConditionBranches";


            // CreatedByClientId is filled from @sync_client_id, the client applying the change,
            // not from the row. ModifiedByClientId, by contrast, comes from the row. That creator
            // stamp is what the inserts query later uses to avoid sending the row back to the
            // client that uploaded it. After a successful insert, @sync_row_count holds 1.
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_ConditionBranches] ([Pkey], [ConditionFriendlyName], [BranchFriendlyName], " +
                    "[BranchSystemName], [FKCallflow], [FKSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], " +
                    "[CreatedByClientId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite]) VALUES (@Pkey, " +
                    "@ConditionFriendlyName, @BranchFriendlyName, @BranchSystemName, @FKCallflow, @FKSubroutine, @CreatedOn, @CreatedBy, " +
                    "@ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @ConditionType, @ConditionSystemName, @FKSite) SET @sync_row_count" +
                    " = @@rowcount;"; // Inserts the values into the table.
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument constructor takes a name, a type, a size and a source column. The
            // source column makes the value come from the same-named column of the row being
            // applied. UniqueIdentifier takes 16 bytes, DateTime 8 and Int 4, while NVarChar and
            // VarChar sizes are character limits.
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionFriendlyName", System.Data.SqlDbType.NVarChar, 1024, "ConditionFriendlyName"));
            // BranchFriendlyName and BranchSystemName are bound as VarChar, not NVarChar, so their
            // values travel as non-Unicode text of at most 255 characters.
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BranchFriendlyName", System.Data.SqlDbType.VarChar, 255, "BranchFriendlyName"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BranchSystemName", System.Data.SqlDbType.VarChar, 255, "BranchSystemName"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionType", System.Data.SqlDbType.Int, 4, "ConditionType"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionSystemName", System.Data.SqlDbType.NVarChar, 1024, "ConditionSystemName"));
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // This parameter has no source column. Its value is the session's client id, supplied
            // by the sync runtime rather than read from the row.
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The SQL sets @sync_row_count and reads nothing from it. Declaring it Output is what
            // carries the count back to the caller after execution; an input-only parameter would
            // not return the SET value.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_ConditionBranches_InsertCommand_rowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_ConditionBranches_InsertCommand_rowcount.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_ConditionBranchesAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_ConditionBranches_InsertCommand_rowcount);
            // The WHERE guard applies a client's update only if the server row has not changed
            // since the anchor that client last received, or if @sync_force_write is 1. With a
            // last anchor of 10:00, a server ModifiedOn of 09:58 passes and the count is 1. A
            // ModifiedOn of 10:03 matches nothing, so the count is 0 unless force write is set.
            // ModifiedByClientId is stamped with the applying client.
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_ConditionBranches] SET [ConditionFriendlyName] = @ConditionFriendlyName, [BranchFriendlyN" +
                    "ame] = @BranchFriendlyName, [BranchSystemName] = @BranchSystemName, [FKCallflow] = @" +
                    "FKCallflow, [FKSubroutine] = @FKSubroutine, [CreatedOn] = @CreatedOn, [CreatedBy] = " +
                    "@CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClien" +
                    "tId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [ConditionType] =" +
                    " @ConditionType, [ConditionSystemName] = @ConditionSystemName, [FKSite] = @FKSite W" +
                    "HERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                    "SET @sync_row_count = @@rowcount";
            // With CommandType.Text, SqlClient binds parameters by name. The order of the Add
            // calls below therefore does not have to follow the order of the placeholders in the
            // SQL.
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionFriendlyName", System.Data.SqlDbType.NVarChar, 1024, "ConditionFriendlyName"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BranchFriendlyName", System.Data.SqlDbType.VarChar, 255, "BranchFriendlyName"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BranchSystemName", System.Data.SqlDbType.VarChar, 255, "BranchSystemName"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert command, this one takes CreatedByClientId from the incoming row.
            // The original creator stamp is therefore carried through rather than replaced by the
            // updating client.
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionType", System.Data.SqlDbType.Int, 4, "ConditionType"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionSystemName", System.Data.SqlDbType.NVarChar, 1024, "ConditionSystemName"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1, the ModifiedOn test is skipped and the incoming values
            // overwrite the server row whatever its modification time. Like the other sync
            // parameters, it has no source column.
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor is compared directly against ModifiedOn. Both are DateTime, so they must
            // be on the same clock for the guard to mean "changed since last download".
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The output count is 0 when either the key is missing or the anchor guard rejected
            // the update. The count alone does not say which of the two happened.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_ConditionBranches_UpdateCommand_rowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_ConditionBranches_UpdateCommand_rowcount.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_ConditionBranchesAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_ConditionBranches_UpdateCommand_rowcount);
            // The delete and the tracking write run as one batch. @sync_row_count is captured
            // straight after the DELETE, before the tracking statements change @@rowcount, so it
            // reports only whether the table row was removed. The tombstone is written only when
            // that count is not 0. An existing tombstone for the same Pkey is updated rather than
            // duplicated, so each table and key pair has at most one tracking row.
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_ConditionBranches] WHERE ([Pkey] = @Pkey) AND (@sync_force_wri" +
                    "te = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowco" +
                    "unt; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTrac" +
                    "king] WHERE ([Tablename] = \'tblConfig_VWM_ConditionBranches\') AND ([DeletedRecordId1] = @Pkey)" +
                    ") BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [" +
                    "DeletedByClientId]) VALUES (\'tblConfig_VWM_ConditionBranches\', @Pkey, @sync_client_id) END EL" +
                    "SE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_i" +
                    "d, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_ConditionBranches\') AND ([DeletedRecordId1] = @Pkey) END" +
                    " END"; // Removes a record from the tblConfig_VWM_ConditionBranches and then records the deletion in the tracking table.
            // Only Pkey is taken from the row, because the key and the anchor guard are all the
            // delete needs. If the guard fails because the server row changed after the anchor,
            // nothing is deleted, the count stays 0 and no tombstone is written.
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The same client id becomes DeletedByClientId in the tombstone. The deletes query
            // uses that value to avoid sending a client its own deletions.
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Force write and anchor have the same meaning as in the update command, so a delete
            // and an update of the same row face the same conflict test.
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The count is taken from the DELETE itself. A value of 1 therefore means the table
            // row was removed, not that the tracking row was written.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_ConditionBranches_DeleteCommand_rowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_ConditionBranches_DeleteCommand_rowcount.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_ConditionBranchesAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_ConditionBranches_DeleteCommand_rowcount);
            // Looks up the tombstone for one Pkey of this table and returns its key and DeletedOn.
            // The result is empty when no deletion of that key was recorded.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_" +
                    "VWM_ConditionBranches\') AND ([DeletedRecordId1] = @Pkey)";
            // The @Pkey value comes from the row in question, bound by source column like the
            // write commands.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server version of one row by Pkey. Its column list is the same
            // as the incremental selects, so the conflicting server row has the same shape as a
            // downloaded one.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [ConditionFriendlyName], [BranchFriendlyName], [BranchSystemName], [FKCallflow], [F" +
                    "KSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClien" +
                    "tId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite] FROM tblConfig_VWM_ConditionBranches WHERE ([Pkey] = @Pkey)";
            _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_ConditionBranchesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is half-open on CreatedOn: after the last anchor, up to and including the
            // new one. With a last anchor of 10:00 and a new one of 10:05, CreatedOn 10:00 is
            // excluded because the previous window sent it, and 10:05 is included. The explicit IS
            // NULL arm keeps rows with no creator id, since NULL <> @sync_client_id is not true.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [ConditionFriendlyName], [BranchFriendlyName], [BranchSystemName], [FKCallflow], [F" +
                    "KSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClien" +
                    "tId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite] FROM tblConfig_VWM_ConditionBranches WHERE (([CreatedOn] > @s" +
                    "ync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByCli" +
                    "entId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // These three values are session values without source columns. All three select
            // queries use the same names, so one session's values give inserts, updates and
            // deletes the same window.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // DeletedRecordId1 is aliased as Pkey so that deleted rows come back keyed like table
            // rows. Because of the @sync_initialized = 1 term, a session with that flag at 0
            // receives no deletions at all. The DeletedOn window and the client-id filter, with
            // its IS NULL arm, work like those on the inserts query.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tb" +
                    "lConfig_VWM_ConditionBranches\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_init" +
                    "ialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is a Bit with no source column. Only its value 1 lets any
            // tombstone through.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Only rows created at or before the last anchor count as updates. A row both created
            // and edited in the current window is sent once, by the inserts query, and not again
            // here. With last anchor 10:00, new anchor 10:05, CreatedOn 09:00 and ModifiedOn
            // 10:02, the row is an update. With CreatedOn 10:01 it is only an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [ConditionFriendlyName], [BranchFriendlyName], [BranchSystemName], [FKCallflow], [F" +
                    "KSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClien" +
                    "tId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite] FROM tblConfig_VWM_ConditionBranches WHERE (([ModifiedOn] > @" +
                    "sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is" +
                    " NULL))";
            // Besides the creation rule explained above, the query drops rows whose
            // ModifiedByClientId is the requesting client. Because the update command stamps that
            // column with the applying client, a client is never sent back its own edit. The IS
            // NULL arm keeps rows with no modifier id.
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_ConditionBranchesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
    // Every command carries its text, type and parameters. The caller decides when and against
    // which connection they run.
    return _tblConfig_VWM_ConditionBranchesAdapter;
    }

/// <summary>
/// Returns a newly built adapter for tblConfig_VWM_CallflowSubroutineMembers. It follows the same
/// plan as the adapter above, over nine columns: the two foreign keys, Pkey, and the creation,
/// modification and client-id columns.
/// </summary>
public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_VWM_CallflowSubroutineMembersAdapter() 
{
    // Each call creates new command objects, so changing one returned adapter does not affect
    // another.
    Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_VWM_CallflowSubroutineMembersAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();


    // This name must match the Tablename literal used in the delete, conflict-deleted and
    // incremental-deletes SQL below. Otherwise tombstones would be written under one name and read
    // under another.
    _tblConfig_VWM_CallflowSubroutineMembersAdapter.TableName = "tblConfig_VWM_CallflowSubroutineMembers";


            // FKCallflow and FKSubroutine precede Pkey in both the column list and the values
            // list. CreatedByClientId again takes @sync_client_id instead of a row value, which
            // keeps this client's new rows out of its own inserts download. After a successful
            // insert, @sync_row_count is 1.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_CallflowSubroutineMembers] ([FKCallflow], [FKSubroutine], [Pkey], " +
                    "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES" +
                    " (@FKCallflow, @FKSubroutine, @Pkey, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id" +
                    ", @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // All three key columns are UniqueIdentifier with size 16, and each is read from the
            // same-named column of the incoming row.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is the only client-id column the insert reads from the row. The
            // creator id is set from the session instead.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The session client id, with no source column, is what fills CreatedByClientId in the
            // SQL above.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Declared Output so the count set after the INSERT reaches the caller.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_CallflowSubroutineMembers_InsertCommand_rowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_CallflowSubroutineMembers_InsertCommand_rowcount.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_CallflowSubroutineMembers_InsertCommand_rowcount);
            // The guard uses <=, so a server ModifiedOn equal to the anchor still counts as
            // unchanged. With a last anchor of 14:00, a ModifiedOn of 14:00 lets the update
            // through with count 1, while 14:01 gives count 0 unless @sync_force_write is 1. The
            // foreign keys are overwritten too, so an update can move a member to another callflow
            // or subroutine.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_CallflowSubroutineMembers] SET [FKCallflow] = @FKCallflow, [FKSubroutine] =" +
                    " @FKSubroutine, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = " +
                    "@ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                    "[ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write" +
                    " = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // Parameters are bound by name, so their order here need not match the SET list.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The creator id is copied from the row, keeping the first creator while
            // ModifiedByClientId is set to the current client.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Force write 1 skips the ModifiedOn check and applies the incoming values
            // unconditionally.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A count of 0 here means the key was missing or the anchor guard rejected the change.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_CallflowSubroutineMembers_UpdateCommand_rowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_CallflowSubroutineMembers_UpdateCommand_rowcount.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_CallflowSubroutineMembers_UpdateCommand_rowcount);
            // This uses the same tombstone batch as the first adapter, with this table's name as
            // the literal in the NOT EXISTS test, the INSERT and the UPDATE. The three literals
            // must agree, or the existence check would miss the tombstone that the INSERT wrote
            // and add a second one for the key.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallflowSubroutineMembers] WHERE ([Pkey] = @Pkey) AND (@sync_forc" +
                    "e_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = " +
                    "@@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_De" +
                    "leteTracking] WHERE ([Tablename] = \'tblConfig_VWM_CallflowSubroutineMembers\') AND ([DeletedRecordId1] " +
                    "= @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecord" +
                    "Id1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_CallflowSubroutineMembers\', @Pkey, @sync_clie" +
                    "nt_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @" +
                    "sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_CallflowSubroutineMembers\') AND ([DeletedRecordI" +
                    "d1] = @Pkey) END END";
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is needed from the row. The remaining parameters are session values
            // that drive the guard and the tombstone owner.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // This client id is written as DeletedByClientId, so the incremental deletes query can
            // skip tombstones this client caused.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Force write and the anchor together decide whether the delete may proceed, exactly
            // as for the update.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The count reflects only the DELETE. Zero means no tombstone was written or
            // refreshed.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_CallflowSubroutineMembers_DeleteCommand_rowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_CallflowSubroutineMembers_DeleteCommand_rowcount.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_CallflowSubroutineMembers_DeleteCommand_rowcount);
            // Returns this table's tombstone for one Pkey along with its DeletedOn time, or no row
            // if that key has no recorded deletion.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_" +
                    "VWM_CallflowSubroutineMembers\') AND ([DeletedRecordId1] = @Pkey)";
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server row for one Pkey, in the same column order as the inserts
            // and updates queries.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKCallflow], [FKSubroutine], [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                    "y], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_VWM_CallflowSubroutineMembers WHERE ([Pkey] = @" +
                    "Pkey)";
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // This uses the same half-open CreatedOn window as the first adapter. With a last
            // anchor of 08:00 and a new one of 08:30, a row created at 08:15 by another client is
            // sent, while one created at 08:15 with CreatedByClientId equal to the requesting
            // client is not. Rows with a NULL creator id are always kept when in the window.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKCallflow], [FKSubroutine], [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                    "iedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_VWM_CallflowSubroutineMembers WHERE (([CreatedOn] " +
                    "> @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByCli" +
                    "entId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The client id and the two anchors come from the session; none is bound to a row
            // column.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Only tombstones tagged with this table's name are read, with the key aliased to
            // Pkey. Nothing is returned unless @sync_initialized is 1. The DeletedOn window and
            // the client filter work as in the first adapter's deletes query.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tb" +
                    "lConfig_VWM_CallflowSubroutineMembers\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_" +
                    "initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_" +
                    "anchor)";
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The @sync_initialized bit gates the whole deletes result for the session.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The CreatedOn <= last anchor test keeps newly created rows out of this query,
            // because the inserts query already sends them once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKCallflow], [FKSubroutine], [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                    "iedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_VWM_CallflowSubroutineMembers WHERE (([ModifiedOn] " +
                    "> @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId]" +
                    " is NULL))";
            // Besides the creation rule noted above, rows whose ModifiedByClientId equals the
            // requesting client are left out, so a client's own edits do not come back to it. A
            // NULL modifier id is kept by the explicit IS NULL test.
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_CallflowSubroutineMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
    // The adapter is handed back fully configured. Running its commands, and opening any
    // connection they need, is left to the caller.
    return _tblConfig_VWM_CallflowSubroutineMembersAdapter;
    }
    }
}


#pragma warning restore 1591
