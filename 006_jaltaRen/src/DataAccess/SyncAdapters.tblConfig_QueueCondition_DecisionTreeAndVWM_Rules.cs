/*
 * Builds server-side Sync Services for ADO.NET adapters for two configuration tables. Each table
 * has its own static factory in this part of the SyncAdapters class, and each adapter comes back
 * fully configured with eight SQL commands. Three commands apply a client's uploaded inserts,
 * updates and deletes. Two read the server's current row or tombstone when an apply reports a
 * conflict. Three select what changed on the server between two DateTime anchors for download.
 * Both tables share tblConfig_DeleteTracking, where the delete commands write tombstones that the
 * download and conflict queries read back, filtered by a table-name literal.
 */
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter for tblConfig_QueueCondition_DecisionTree, whose rows are
        /// identified by the pair FKQueueCondition and ConditionNumber. Every key-based command
        /// below matches on both columns together, and the delete tracking stores the pair as
        /// DeletedRecordId1 and DeletedRecordIdTypeInt2. Nothing is cached, so each call builds and
        /// returns a separate instance with its own commands and parameters.
        /// </summary>
        public static SyncAdapter Get_tblConfig_QueueCondition_DecisionTreeAdapter()
        {
            // Each command object is assigned to its adapter property first, and the later lines
            // then set its text and parameters in place. No connection is set on any command here,
            // and none is executed in this method.
            SyncAdapter tblConfig_QueueCondition_DecisionTreeAdapter = new SyncAdapter();
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The sync session matches the adapter to the client table by TableName. The same
            // literal is repeated inside every SQL text and tracking filter below, so renaming the
            // table means changing it in all of them.
            tblConfig_QueueCondition_DecisionTreeAdapter.TableName = "tblConfig_QueueCondition_DecisionTree";
            // Applies a row the client inserted. Unlike the update, CreatedByClientId is filled
            // from @sync_client_id rather than from the row, so the uploading client is recorded
            // as creator; that is what lets the incremental inserts query skip sending this row
            // back to it. There is no anchor condition here, so an insert is not gated the way
            // updates and deletes are.
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_QueueCondition_DecisionTree] ([FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueueCondition, @FKVariableToEvaluate, @FKOperator, @ValueToEvaluate, @DecisionTreeLogical, @ConditionNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // A parameter built with a fourth argument takes its value from the uploaded row's
            // column of that name, typed to match the table, for example NVarChar 50 for
            // ValueToEvaluate. SqlClient binds text-command parameters by name, so the order they
            // are added in need not follow their order in the SQL.
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKVariableToEvaluate", System.Data.SqlDbType.Int, 4, "FKVariableToEvaluate"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOperator", System.Data.SqlDbType.Int, 4, "FKOperator"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueToEvaluate", System.Data.SqlDbType.NVarChar, 50, "ValueToEvaluate"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DecisionTreeLogical", System.Data.SqlDbType.Int, 4, "DecisionTreeLogical"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            // CreatedOn is stored exactly as the client supplies it, and the incremental inserts
            // query later decides what to download by this value alone.
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // On insert, ModifiedByClientId comes from the row as uploaded, not from the session,
            // so it keeps whatever the client sent, including NULL.
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column. Its value is the id of the client running the
            // session, supplied by the sync provider like the other @sync_ values.
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The row-count parameter is built separately so its direction can be set to Output
            // before it is added. @@rowcount is copied into it at the end of the INSERT, and a
            // value of 0 tells the provider the row was not applied.
            System.Data.SqlClient.SqlParameter tblConfig_QueueCondition_DecisionTreeAdapter_InsertCommand_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_QueueCondition_DecisionTreeAdapter_InsertCommand_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_QueueCondition_DecisionTreeAdapter.InsertCommand.Parameters.Add(tblConfig_QueueCondition_DecisionTreeAdapter_InsertCommand_Parameter1);
            // Applies a client's edit only if the server row has not changed since the client's
            // last download, unless @sync_force_write is 1. Example: the client last received up
            // to 10:00 and another client's edit set the server's ModifiedOn to 10:02. The test
            // 10:02 <= 10:00 fails, nothing is updated, @sync_row_count is 0 and the provider sees
            // a conflict. The key columns appear only in the WHERE clause, so an update never
            // rewrites a key.
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_QueueCondition_DecisionTree] SET [FKVariableToEvaluate] = @FKVariableToEvaluate, [FKOperator] = @FKOperator, [ValueToEvaluate] = @ValueToEvaluate, [DecisionTreeLogical] = @DecisionTreeLogical, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKQueueCondition] = @FKQueueCondition AND [ConditionNumber] = @ConditionNumber) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKVariableToEvaluate", System.Data.SqlDbType.Int, 4, "FKVariableToEvaluate"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOperator", System.Data.SqlDbType.Int, 4, "FKOperator"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueToEvaluate", System.Data.SqlDbType.NVarChar, 50, "ValueToEvaluate"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DecisionTreeLogical", System.Data.SqlDbType.Int, 4, "DecisionTreeLogical"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            // ModifiedOn is written from the client's row. Later update and delete checks compare
            // this column with the last received anchor, and the incremental updates window
            // filters on it.
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is passed back from the row as the client holds it, so an update
            // keeps the original creator; only ModifiedByClientId is stamped with the editing
            // client.
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When the provider sets @sync_force_write to 1, the anchor test is bypassed and the
            // client's values overwrite the server row whatever its ModifiedOn. This is the path a
            // conflict retried with force-write takes.
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Only the last received anchor is bound. The check asks whether the server changed
            // after the client's last download, so it has no upper bound and needs no new anchor.
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_QueueCondition_DecisionTreeAdapter_UpdateCommand_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_QueueCondition_DecisionTreeAdapter_UpdateCommand_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_QueueCondition_DecisionTreeAdapter.UpdateCommand.Parameters.Add(tblConfig_QueueCondition_DecisionTreeAdapter_UpdateCommand_Parameter1);
            // Deletes under the same anchor and force-write rule as the update, and writes a
            // tombstone only when a row was actually removed, so a delete that hits a conflict
            // leaves no trace. The count must be captured straight after the DELETE because the IF
            // EXISTS test and the tracking INSERT or UPDATE each change @@rowcount. The tracking
            // INSERT omits DeletedOn, so both branches leave that timestamp to the column default,
            // which is what the incremental deletes window compares.
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueCondition_DecisionTree] WHERE ([FKQueueCondition" +
    "] = @FKQueueCondition AND [ConditionNumber] = @ConditionNumber) AND (@sync_forc" +
    "e_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_coun" +
    "t = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [Deleted" +
    "RecordIdTypeInt2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConf" +
    "ig_QueueCondition_DecisionTree\') AND ([DeletedRecordId1] = @FKQueueCondition) AN" +
    "D ([DeletedRecordIdTypeInt2] = @ConditionNumber)) BEGIN INSERT INTO [tblConfig_" +
    "DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordIdTypeInt2], " +
    "[DeletedByClientId]) VALUES (\'tblConfig_QueueCondition_DecisionTree\', @FKQueueC" +
    "ondition, @ConditionNumber, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_" +
    "DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] =" +
    " \'tblConfig_QueueCondition_DecisionTree\') AND ([DeletedRecordId1] = @FKQueueCon" +
    "dition) AND ([DeletedRecordIdTypeInt2] = @ConditionNumber) END END";
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the two key columns and the session values are bound, because the delete and
            // its tombstone need no other row data.
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_QueueCondition_DecisionTreeAdapter_DeleteCommand_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_QueueCondition_DecisionTreeAdapter_DeleteCommand_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_QueueCondition_DecisionTreeAdapter.DeleteCommand.Parameters.Add(tblConfig_QueueCondition_DecisionTreeAdapter_DeleteCommand_Parameter1);
            // Reads the tombstone for one key pair from the shared tracking table, for conflict
            // handling. The Tablename filter keeps it from matching a tombstone another table
            // wrote with the same identifier values. DeletedOn is returned along with the ids.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordIdTypeInt2], [DeletedOn] FROM tblConf" +
    "ig_DeleteTracking WHERE (Tablename = \'tblConfig_QueueCondition_DecisionTree\') AN" +
    "D ([DeletedRecordId1] = @FKQueueCondition AND ([DeletedRecordIdTypeInt2] = @Con" +
    "ditionNumber))";
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // These key parameters map to the uploaded row's columns, so the lookup uses the key
            // of the row that failed to apply.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            // Returns the server's current copy of one row by both key columns, with the same
            // column list as the incremental selects, so it can serve as the server side of a
            // conflict.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueCondition_DecisionTree WHERE ([FKQueueCondition] = @FKQueueCondition AND [ConditionNumber] = @ConditionNumber)";
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            // Selects rows created in the half-open window after the last anchor up to and
            // including the new one, leaving out rows this client created itself. Example: with
            // last anchor 10:00 and new anchor 10:05, a row another client created at 10:03 is
            // sent, but one created at exactly 10:00 is not, since it belonged to the window
            // ending at 10:00. Consecutive windows therefore neither overlap nor leave gaps. The
            // IS NULL branch keeps rows with no recorded creator.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvalua" +
    "te], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [Modif" +
    "iedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_" +
    "QueueCondition_DecisionTree WHERE (([CreatedOn] > @sync_last_received_anchor A" +
    "ND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_" +
    "client_id OR [CreatedByClientId] is NULL))";
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The incremental selects bind only session values, never row columns; the provider
            // supplies the client id and both anchors for each download.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The new anchor caps the window, so a row created after the session fixed that anchor
            // is picked up by the next window instead of being read twice.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletions are sent only when @sync_initialized is 1, so a first sync never downloads
            // tombstones for rows it never had. Deletions made by the requesting client are
            // excluded. The comparison has an IS NULL branch, so a tracking row whose
            // DeletedByClientId is NULL still matches and is sent.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKQueueCondition], [DeletedRecordIdTypeInt2] as " +
    "[ConditionNumber], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename =" +
    " \'tblConfig_QueueCondition_DecisionTree\') AND ([DeletedByClientId] <> @sync_cli" +
    "ent_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor" +
    " AND [DeletedOn] <= @sync_new_received_anchor)";
            // The aliases return DeletedRecordId1 and DeletedRecordIdTypeInt2 under the names
            // FKQueueCondition and ConditionNumber, so each tombstone carries the same key columns
            // as a table row and can be matched to the client's copy.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is bound only on the deletes query, since the insert and update
            // selects do not test it.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // A row counts as an update only if it was created at or before the last anchor. Rows
            // created inside the current window are already sent by the incremental inserts query,
            // so this condition keeps a new row from being sent twice. A NULL ModifiedByClientId
            // is accepted explicitly, because <> against NULL would otherwise drop the row.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvalua" +
    "te], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [Modif" +
    "iedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_" +
    "QueueCondition_DecisionTree WHERE (([ModifiedOn] > @sync_last_received_anchor " +
    "AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClien" +
    "tId] is NULL))";
            // Example with last anchor 10:00 and new anchor 10:05: a row created at 09:00 by
            // client A and modified at 10:02 by client B is sent to A. ModifiedOn falls in the
            // window, CreatedOn is before it and the modifier is not A. It is not sent to B, whose
            // own edit is filtered out by the ModifiedByClientId test.
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_QueueCondition_DecisionTreeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The adapter is returned with no connection on its commands; when added to a server
            // sync provider, it uses that provider's connection.
            return tblConfig_QueueCondition_DecisionTreeAdapter;
        }
        /// <summary>
        /// Returns a new adapter for tblConfig_VWM_Rules, keyed by the single GUID column Pkey. It
        /// follows the same pattern as the decision tree adapter, but every key-based command and
        /// each tombstone use Pkey alone, so DeletedRecordIdTypeInt2 is never written for this
        /// table.
        /// </summary>
        public static SyncAdapter Get_tblConfig_VWM_RulesAdapter()
        {
            // As above, every command object is created first so the following assignments can
            // configure each one in place.
            SyncAdapter tblConfig_VWM_RulesAdapter = new SyncAdapter();
            tblConfig_VWM_RulesAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_RulesAdapter.TableName = "tblConfig_VWM_Rules";
            // Applies a client-inserted rule. CreatedByClientId takes @sync_client_id, while
            // ModifiedByClientId, Type, Groupings and FKSite come from the uploaded row. As with
            // the decision tree, inserts carry no anchor condition.
            tblConfig_VWM_RulesAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_VWM_Rules] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @Type, @Groupings, @FKSite) SET @sync_row_count = @@rowcount;";
            tblConfig_VWM_RulesAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            // Groupings is bound as non-Unicode VarChar with size 8000, the largest fixed length
            // SQL Server allows for varchar, unlike Name which is NVarChar.
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groupings", System.Data.SqlDbType.VarChar, 8000, "Groupings"));
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The creator id comes from the session, so this client's own inserts are filtered out
            // of its later incremental inserts download.
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output count set from @@rowcount at the end of the INSERT; 0 means nothing was
            // written.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_RulesAdapter_InsertCommand_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_RulesAdapter_InsertCommand_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_VWM_RulesAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_RulesAdapter_InsertCommand_Parameter1);
            // Same rule as the decision tree update, keyed on Pkey: the row changes only if
            // force-write is on or the server's ModifiedOn is at or before the client's last
            // received anchor. Example: last anchor 10:00 and server ModifiedOn 09:58, so the
            // update runs and @sync_row_count is 1. Had ModifiedOn been 10:01, nothing would
            // change and the count would be 0. Pkey is only in the WHERE clause, so it is never
            // rewritten.
            tblConfig_VWM_RulesAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_Rules] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [Cr" +
    "eatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy," +
    " [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_" +
    "id, [Type] = @Type, [Groupings] = @Groupings, [FKSite] = @FKSite WHERE ([Pkey]" +
    " = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_an" +
    "chor)) SET @sync_row_count = @@rowcount";
            tblConfig_VWM_RulesAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId, Type, Groupings and FKSite all come from the row, so an edit can
            // change a rule's site and type but keeps the creator the client holds.
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groupings", System.Data.SqlDbType.VarChar, 8000, "Groupings"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // These two session values feed only the conflict check in the WHERE clause; neither
            // is written to the row.
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_VWM_RulesAdapter_UpdateCommand_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_RulesAdapter_UpdateCommand_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_VWM_RulesAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_RulesAdapter_UpdateCommand_Parameter1);
            // Tombstones for this table are keyed by Pkey alone, and the row count is taken before
            // the tracking statements run. A repeat delete of the same Pkey updates
            // DeletedByClientId and DeletedOn.
            tblConfig_VWM_RulesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Rules] WHERE ([Pkey] = @Pkey) AND (@sync_force_wri" +
    "te = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @" +
    "@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig" +
    "_DeleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_Rules\') AND ([DeletedRecord" +
    "Id1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [Del" +
    "etedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_Rules\', @Pkey, @sync" +
    "_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClie" +
    "ntId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_Rules\') AND ([Deleted" +
    "RecordId1] = @Pkey) END END";
            tblConfig_VWM_RulesAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // The delete binds only the key and session values. The tombstone stores
            // @sync_client_id as DeletedByClientId, so the deleting client is left out of the
            // incremental deletes it later downloads.
            tblConfig_VWM_RulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_RulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_VWM_RulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_VWM_RulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_VWM_RulesAdapter_DeleteCommand_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_RulesAdapter_DeleteCommand_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_VWM_RulesAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_RulesAdapter_DeleteCommand_Parameter1);
            // Looks up this table's tombstone for one Pkey. The Tablename filter is what separates
            // it from the decision tree's tombstones in the same tracking table.
            tblConfig_VWM_RulesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Ta" +
    "blename = \'tblConfig_VWM_Rules\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_VWM_RulesAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Reads the server's current row by Pkey, with the same columns as the incremental
            // selects, for conflict handling.
            tblConfig_VWM_RulesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [" +
    "CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite] FROM tb" +
    "lConfig_VWM_Rules WHERE ([Pkey] = @Pkey)";
            tblConfig_VWM_RulesAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Same window and creator rule as the decision tree inserts: CreatedOn must be after
            // the last anchor and at or before the new one. Rows the requesting client created are
            // skipped, while a NULL creator is still sent.
            tblConfig_VWM_RulesAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite] FROM tblConfig_VWM_Rules WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_VWM_RulesAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_VWM_RulesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_VWM_RulesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
    " WHERE (Tablename = \'tblConfig_VWM_Rules\') AND ([DeletedByClientId] <> @sync_cli" +
    "ent_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
    "r AND [DeletedOn] <= @sync_new_received_anchor)";
            // DeletedRecordId1 is aliased to Pkey so each tombstone comes back under the table's
            // key column name.
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_VWM_RulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created inside the current window are excluded so they travel only as inserts.
            // A NULL ModifiedByClientId is still sent.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_VWM_RulesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [" +
    "CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite] FROM tb" +
    "lConfig_VWM_Rules WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Modifi" +
    "edOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NUL" +
    "L))";
            // Example with last anchor 10:00 and new anchor 10:05: client A creates a rule at
            // 10:01 and client B edits it at 10:04. A receives it as an update through the creator
            // branch. Every other client, B included, receives it only as an insert, because its
            // CreatedOn lies inside the window; B is also excluded from updates as the last
            // modifier.
            tblConfig_VWM_RulesAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_RulesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_VWM_RulesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_VWM_RulesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // A fresh instance is returned on each call, as with the decision tree adapter.
            return tblConfig_VWM_RulesAdapter;
        }
    }
}
