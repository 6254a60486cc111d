/*
 * Builds the server-side Sync Framework adapter for tblConfig_QueueControlPlan_DecisionTree, a
 * table keyed by the pair FKPlan and ConditionNumber. The adapter carries SQL text for applying a
 * client's inserts, updates and deletes, for reading the server row or tombstone during a conflict
 * check, and for selecting changes made between the last and the new received anchor. Changes are
 * found by comparing the CreatedOn and ModifiedOn datetimes with those anchors. The client-id
 * columns stamped on each write keep a client's own changes from being sent back to it. Deleted
 * keys are kept in the shared tblConfig_DeleteTracking table, filtered by a Tablename literal.
 */
namespace jaltaRen.DataAccess {
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
    /// <summary>
    ///Configure the DbSyncAdapters for the Server
    ///</summary>
    public partial class SyncAdapters {
        
        public static SyncAdapter Get_tblConfig_QueueControlPlan_DecisionTreeAdapter() {
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The same table name also appears as a literal Tablename filter in the delete,
            // conflict-deleted and incremental-delete SQL below, so renaming the table means
            // changing all four places; otherwise tombstones would be written or read under a name
            // that no longer matches.
            syncAdapter.TableName = "tblConfig_QueueControlPlan_DecisionTree";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, so the
            // server records which client applied the insert, and the incremental inserts query
            // below then skips that row for the same client. ModifiedByClientId is copied from the
            // row as sent. @sync_row_count receives @@rowcount, so it is 1 when the row went in.
            syncAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_QueueControlPlan_DecisionTree] ([FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPlan, @FKVariableToEvaluate, @FKOperator, @ValueToEvaluate, @DecisionTreeLogical, @ConditionNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each parameter is built with a name, SQL type, size and source column, so when the
            // command runs for a DataRow the value is read from the column of that name; renaming
            // a column on either side breaks the binding. Sizes follow the types: 16 for
            // uniqueidentifier, 4 for int, 8 for datetime and 255 for the nvarchar audit names.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlan"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKVariableToEvaluate", System.Data.SqlDbType.Int, 4, "FKVariableToEvaluate"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOperator", System.Data.SqlDbType.Int, 4, "FKOperator"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueToEvaluate", System.Data.SqlDbType.Int, 4, "ValueToEvaluate"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DecisionTreeLogical", System.Data.SqlDbType.Int, 4, "DecisionTreeLogical"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column, so its value never comes from the row; the
            // insert has no @CreatedByClientId parameter because the SQL uses this one in its
            // place.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // An output parameter is needed so the SQL can hand back its row count. Each command
            // gets its own SqlParameter instance, because SqlClient rejects adding a parameter
            // that already belongs to another command's collection.
            System.Data.SqlClient.SqlParameter paramsync_row_count = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramsync_row_count.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(paramsync_row_count);
            // The key columns appear only in the WHERE clause, so an update can change every other
            // column but cannot move a row to another FKPlan or ConditionNumber. Here
            // ModifiedByClientId is stamped from @sync_client_id, the mirror of the insert. The
            // anchor test refuses to overwrite a server row changed after the client last synced:
            // with a last anchor of 10:00, a server row modified at 10:03 is not touched and
            // @sync_row_count is 0, unless @sync_force_write is 1.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_QueueControlPlan_DecisionTree] SET [FKVariableToEvaluate] = @FKVar" +
                "iableToEvaluate, [FKOperator] = @FKOperator, [ValueToEvaluate] = @ValueToEvalua" +
                "te, [DecisionTreeLogical] = @DecisionTreeLogical, [CreatedOn] = @CreatedOn, [Cre" +
                "atedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [C" +
                "reatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id W" +
                "HERE ([FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber) AND (@sync_fo" +
                "rce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_cou" +
                "nt = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlan"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKVariableToEvaluate", System.Data.SqlDbType.Int, 4, "FKVariableToEvaluate"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOperator", System.Data.SqlDbType.Int, 4, "FKOperator"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueToEvaluate", System.Data.SqlDbType.Int, 4, "ValueToEvaluate"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DecisionTreeLogical", System.Data.SqlDbType.Int, 4, "DecisionTreeLogical"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The update binds CreatedByClientId from the row and takes ModifiedByClientId from
            // @sync_client_id, the reverse of the insert's bindings.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor have no source column; they feed
            // only the WHERE clause that decides whether the row may be overwritten.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter paramsync_row_count1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramsync_row_count1.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(paramsync_row_count1);
            // The delete only runs when forced or when the row has not changed since the last
            // anchor, as in the update. The tombstone is keyed by table name, FKPlan and
            // ConditionNumber. An existing tombstone is reused and its DeletedByClientId and
            // DeletedOn are restamped, so each key has at most one tombstone. The tombstone step
            // comes after @sync_row_count is set, so its own @@rowcount does not replace the
            // delete's count.
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueControlPlan_DecisionTree] WHERE ([FKPlan] = @FKPlan AN" +
                "D [ConditionNumber] = @ConditionNumber) AND (@sync_force_write = 1 OR ([Modified" +
                "On] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXIS" +
                "TS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordIdTypeInt2] FROM [tblCo" +
                "nfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_QueueControlPlan_DecisionTr" +
                "ee\') AND ([DeletedRecordId1] = @FKPlan) AND ([DeletedRecordIdTypeInt2] = @Condit" +
                "ionNumber)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedR" +
                "ecordId1], [DeletedRecordIdTypeInt2], [DeletedByClientId]) VALUES (\'tblConfig_Que" +
                "ueControlPlan_DecisionTree\', @FKPlan, @ConditionNumber, @sync_client_id) END ELS" +
                "E BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_" +
                "id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_QueueControlPlan_DecisionTree\') AND ([DeletedR" +
                "ecordId1] = @FKPlan) AND ([DeletedRecordIdTypeInt2] = @ConditionNumber) END END";
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // The delete binds only the two key columns; no other value from the row is read, and
            // the same two keys are written into the tombstone.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlan"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter paramsync_row_count2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramsync_row_count2.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(paramsync_row_count2);
            // Reads the tombstone for one key from the shared tracking table, so a conflict check
            // can see whether and when the server deleted that row; an empty result means no
            // tombstone exists. Unlike the incremental delete query, the key columns are not
            // aliased back to FKPlan and ConditionNumber here.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordIdTypeInt2], [DeletedOn] FROM tblConfig_" +
                "DeleteTracking WHERE (Tablename = \'tblConfig_QueueControlPlan_DecisionTree\') AND" +
                " ([DeletedRecordId1] = @FKPlan AND ([DeletedRecordIdTypeInt2] = @ConditionNumbe" +
                "r))";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlan"));
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            // Returns the current server row for one FKPlan and ConditionNumber pair, with the
            // same column list as the incremental selects, so a conflicting row has the same shape
            // as a row sent during a normal download. An empty result means the server has no such
            // row.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [Decisio" +
                "nTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                "iedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueControlPlan" +
                "_DecisionTree WHERE ([FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber" +
                ")";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlan"));
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConditionNumber", System.Data.SqlDbType.Int, 4, "ConditionNumber"));
            // Picks rows created after the last anchor up to and including the new one: with
            // anchors 10:00 and 10:05, a row created at 10:00 is left out and one created at 10:05
            // is sent. Rows created by the requesting client are skipped, and the IS NULL branch
            // is needed because a NULL CreatedByClientId compared with <> yields unknown, which
            // would otherwise drop rows no client stamped.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueControlPlan_DecisionTree WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // All three values have no source column; the window bounds and the requesting
            // client's id are supplied per download, not read from a row.
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Keys are aliased back to FKPlan and ConditionNumber so the client can match its
            // rows. When @sync_initialized is 0, no deletes are returned, so a first sync receives
            // none. DeletedByClientId has a NULL branch, so tombstones without a client id are
            // still selected.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKPlan], [DeletedRecordIdTypeInt2] as [ConditionNumbe" +
                "r], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_Queue" +
                "ControlPlan_DecisionTree\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@syn" +
                "c_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <" +
                "= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is declared as Bit and is only compared with 1 in the SQL, so a
            // NULL value also makes the query return no tombstones.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The condition CreatedOn <= last anchor leaves out rows created inside the window,
            // because the insert selection already returns them. For example, with a last anchor
            // of 10:00 and a new anchor of 10:05, a row created at 10:02 and modified at 10:04 is
            // sent once, as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [Decisio" +
                "nTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                "iedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueControlPlan" +
                "_DecisionTree WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] " +
                "<= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND " +
                "([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The final condition skips edits the requesting client made itself, and its IS NULL
            // branch keeps rows whose ModifiedByClientId was never set, since NULL <> a client id
            // is unknown and would filter them out. Within a 10:00 to 10:05 window, an older row
            // edited by another client at 10:04 is sent, while the same edit by the requesting
            // client is not.
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The returned adapter is fully configured apart from any connection; none of its
            // eight commands is run here.
            return syncAdapter;
        }
    }
}
