/*
 * Builds Sync Framework SyncAdapter objects for two SQL Server tables. One table is keyed by the
 * pair FKSubscriberGroup and FKSubscriber, the other by the single column Pkey. Each static method
 * makes a fresh adapter whose SqlCommand objects apply incoming inserts, updates and deletes,
 * fetch the server's copy of a row for conflict checks, and select changes inside an anchor
 * window. Row parameters are bound by source column to the row being applied, while the @sync_
 * parameters have no source column and get their values from the synchronization session. Both
 * tables share tblConfig_DeleteTracking for tombstones: DeleteCommand writes them, and the
 * conflict and incremental delete selects read them. CreatedOn, ModifiedOn and the two client-id
 * columns decide which window a row falls into and whose own changes are kept from coming back to
 * it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess {
    public partial class SyncAdapters {
        /// <summary>
        /// Synchronization adapter for table tblConfig_CA_SubscriberGroup_Members
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_SubscriberGroup_MembersAdapter() {
            // A new adapter is built and returned on every call, and no field keeps it, so each
            // caller gets its own instance with no shared state. Every command slot is filled with
            // an empty SqlCommand first, because the lines below set CommandText, CommandType and
            // Parameters on these objects directly.
            SyncAdapter _tblConfig_CA_SubscriberGroup_MembersAdapter = new SyncAdapter();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictDeletedRowsCommand
                = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictUpdatedRowsCommand
                = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            _tblConfig_CA_SubscriberGroup_MembersAdapter.TableName = "tblConfig_CA_SubscriberGroup_Members";
            // The inserted row's CreatedByClientId is taken from @sync_client_id, not from the
            // incoming row, so the applying session is recorded as the creator.
            // SelectIncrementalInsertsCommand later uses that value to keep the row from going
            // back to the same client. ModifiedByClientId, by contrast, is copied from the row.
            // After the insert, @sync_row_count holds @@rowcount, which is 1 when the row was
            // written.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_SubscriberGroup_Members] ([FKSubscriberGroup], [FKSubscriber"
                    + "], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [" +
                    "ModifiedByClientId]) VALUES (@FKSubscriberGroup, @FKSubscriber, @CreatedOn, @Crea" +
                    "tedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_" +
                    "row_count = @@rowcount;";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.CommandType = CommandType.Text;
            // Each row parameter is given a name, SQL type, size and source column. The source
            // column makes the value come from the same-named column of the row being applied. The
            // sizes are 16 bytes for a uniqueidentifier, 8 for a datetime and 255 for an nvarchar.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column, so it is not read from the row. It carries the
            // session's client identifier, which the SQL writes into CreatedByClientId.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @sync_row_count is declared Output so its value can be read back after the command
            // runs. Because the SQL sets it from @@rowcount, a value of 0 shows that nothing was
            // written.
            SqlParameter _tblConfig_CA_SubscriberGroup_MembersAdapter_parameter1
                = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _tblConfig_CA_SubscriberGroup_MembersAdapter_parameter1.Direction
                = ParameterDirection.Output;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.InsertCommand.Parameters.Add(_tblConfig_CA_SubscriberGroup_MembersAdapter_parameter1);
            // Only the non-key columns are set; the two key columns appear only in the WHERE
            // clause. ModifiedByClientId is set from @sync_client_id, which marks the applying
            // client as the last modifier, while CreatedByClientId comes from the row. The guard
            // lets the update through only when it is forced or the server copy was not changed
            // after the client's last received anchor. Example: with an anchor of 10:00, a server
            // ModifiedOn of 09:58 is updated and the row count is 1, while a ModifiedOn of 10:03
            // gives 0 unless @sync_force_write is 1.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_SubscriberGroup_Members] SET [CreatedOn] = @CreatedOn, [Cre" +
                    "atedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [C" +
                    "reatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id W" +
                    "HERE ([FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber" +
                    ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET" +
                    " @sync_row_count = @@rowcount";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.CommandType = CommandType.Text;
            // Both key parameters must match for the composite key to select one row. If either is
            // absent on the server, the update touches nothing and @sync_row_count is 0.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1, the ModifiedOn comparison is skipped, so the incoming
            // values overwrite the server row even if it changed after the anchor. When it is 0,
            // the timestamp guard alone decides.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // This anchor is the only time bound the update uses. It is compared with the server
            // row's ModifiedOn, not with the incoming row's value.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The update gets its own output parameter object, separate from the insert's. A
            // single SqlParameter cannot belong to two commands' parameter collections at once.
            SqlParameter _tblConfig_CA_SubscriberGroup_MembersAdapter_parameter2
                = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _tblConfig_CA_SubscriberGroup_MembersAdapter_parameter2.Direction
                = ParameterDirection.Output;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.UpdateCommand.Parameters.Add(_tblConfig_CA_SubscriberGroup_MembersAdapter_parameter2);
            // Deletion happens only if nobody changed the row after this client last received it
            // (ModifiedOn <= last received anchor) or the write is forced. @sync_row_count records
            // the rows removed, so 0 means the row was missing or changed too recently. The
            // tombstone below is written only when a row was deleted.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberGroup_Members] WHERE ([FKSubscriberGroup] = " +
                    "@FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber) AND (@sync_force_write = " +
                    "1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount" +
                    "; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [" +
                    "tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_CA_SubscriberGroup_Mem" +
                    "bers\') AND ([DeletedRecordId1] = @FKSubscriberGroup) AND ([DeletedRecordId2] = @" +
                    "FKSubscriber)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [Delet" +
                    "edRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES (\'tblConfig_CA_Subs" +
                    "criberGroup_Members\', @FKSubscriberGroup, @FKSubscriber, @sync_client_id) END EL" +
                    "SE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client" +
                    "_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_CA_SubscriberGroup_Members\') AND ([DeletedRec" +
                    "ordId1] = @FKSubscriberGroup) AND ([DeletedRecordId2] = @FKSubscriber) END END";
            // The delete binds only the two key columns from the row. Everything else it needs is
            // a session value: the client id for the tombstone, plus the force flag and anchor for
            // the guard.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.CommandType = CommandType.Text;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The delete's row count is set before the tombstone branch runs. It therefore reports
            // the rows removed from the table, not the rows written to tblConfig_DeleteTracking.
            SqlParameter _tblConfig_CA_SubscriberGroup_MembersAdapter_parameter3
                = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _tblConfig_CA_SubscriberGroup_MembersAdapter_parameter3.Direction
                = ParameterDirection.Output;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.DeleteCommand.Parameters.Add(_tblConfig_CA_SubscriberGroup_MembersAdapter_parameter3);
            // Looks up the tombstone for one composite key and returns its DeletedOn. An empty
            // result means no delete is recorded for that key. Here the columns keep the tracking
            // table's names DeletedRecordId1 and DeletedRecordId2, unlike the incremental delete
            // select, which aliases them back to the key names.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_Delet" +
                    "eTracking WHERE (Tablename = \'tblConfig_CA_SubscriberGroup_Members\') AND ([Delet" +
                    "edRecordId1] = @FKSubscriberGroup) AND ([DeletedRecordId2] = @FKSubscriber)";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            // Returns the server's current copy of the row with all eight columns, matched on both
            // key parts. The result is empty when the row is not present.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKSubscriberGroup], [FKSubscriber], [CreatedOn], [CreatedBy], [Modified" +
                    "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Su" +
                    "bscriberGroup_Members WHERE ([FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubs" +
                    "criber] = @FKSubscriber)";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            // Selects rows created inside the window (last anchor, new anchor], where the lower
            // bound is exclusive and the upper bound inclusive. This means a row stamped exactly
            // at an anchor belongs to one window only. Example: with anchors 10:00 and 10:05,
            // CreatedOn 10:00 fell in the previous window and 10:05 falls in this one. Rows this
            // client created are left out. A NULL creator is admitted explicitly, because a
            // comparison with NULL using <> is not true.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKSubscriberGroup], [FKSubscriber], [CreatedOn], [CreatedBy], [Modified" +
                    "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Su" +
                    "bscriberGroup_Members WHERE (([CreatedOn] > @sync_last_received_anchor AND [Creat" +
                    "edOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id O" +
                    "R [CreatedByClientId] is NULL))";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // None of the select parameters has a source column. All three values come from the
            // session, not from a row.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Tombstones are returned only when @sync_initialized is 1, so a first synchronization
            // receives no deletes. Key columns are aliased back to the table's own key names so
            // the receiving side can match rows. Like the other change queries, a NULL
            // DeletedByClientId is admitted here.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKSubscriberGroup], [DeletedRecordId2] as [FKSubsc" +
                    "riber], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_C" +
                    "A_SubscriberGroup_Members\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sy" +
                    "nc_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <" +
                    "= @sync_new_received_anchor)";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @sync_initialized is a Bit compared with 1 in the WHERE clause. Any value other than
            // 1 makes the query return no rows.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // An update is a row modified inside the window (last anchor, new anchor] that already
            // existed before the window began (CreatedOn <= last anchor). A row both created and
            // modified inside one window is sent only once, as an insert. Example: last anchor
            // 10:00, new anchor 10:05; a row created 10:02 and modified 10:04 is an insert, and a
            // row created 09:00 and modified 10:04 is an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKSubscriberGroup], [FKSubscriber], [CreatedOn], [CreatedBy], [Modified" +
                    "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Su" +
                    "bscriberGroup_Members WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Modi" +
                    "fiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL" +
                    "))";
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // The same three session values as the insert select define the window. Here they are
            // compared against ModifiedOn, with CreatedOn used only to separate updates from
            // inserts.
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_CA_SubscriberGroup_MembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The returned adapter holds eight commands. Each @sync_ parameter is declared on
            // every command that refers to it in its SQL.
            return _tblConfig_CA_SubscriberGroup_MembersAdapter;
        }

        /// <summary>
        /// Synchronization adapter for table tblEnterprise_ClusterName
        /// </summary>
        public static SyncAdapter Get_tblEnterprise_ClusterNameAdapter() {
            // Same construction as the composite-key adapter, but for a table with one key column,
            // Pkey. Again a new instance is created on every call and handed to the caller.
            SyncAdapter _tblEnterprise_ClusterNameAdapter = new SyncAdapter();
            _tblEnterprise_ClusterNameAdapter.InsertCommand = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.UpdateCommand = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.DeleteCommand = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.SelectConflictDeletedRowsCommand
                = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.SelectConflictUpdatedRowsCommand
                = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            _tblEnterprise_ClusterNameAdapter.TableName = "tblEnterprise_ClusterName";
            // Name and the audit columns are inserted from the row. CreatedByClientId is taken
            // from @sync_client_id, which records the applying client as the creator. The row
            // count output is 1 when the insert succeeds.
            _tblEnterprise_ClusterNameAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterprise_ClusterName] ([Pkey], [Name], [CreatedOn], [CreatedBy" +
                    "], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (" +
                    "@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, " +
                    "@ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            _tblEnterprise_ClusterNameAdapter.InsertCommand.CommandType = CommandType.Text;
            // Pkey is bound from the row, so the server row keeps the key the row arrived with.
            // The insert generates no new key of its own.
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name is bound as nvarchar with size 255, the same declaration used for the CreatedBy
            // and ModifiedBy text columns.
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter _tblEnterprise_ClusterNameAdapter_parameter1
                = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _tblEnterprise_ClusterNameAdapter_parameter1.Direction
                = ParameterDirection.Output;
            _tblEnterprise_ClusterNameAdapter.InsertCommand.Parameters.Add(_tblEnterprise_ClusterNameAdapter_parameter1);
            // Name and the audit columns are overwritten, and ModifiedByClientId is set to the
            // applying client. The update lands only if it is forced or the stored ModifiedOn is
            // no later than the last received anchor. Otherwise @sync_row_count stays 0 and no
            // column changes.
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterprise_ClusterName] SET [Name] = @Name, [CreatedOn] = @CreatedOn" +
                    ", [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedB" +
                    "y, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_" +
                    "id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_la" +
                    "st_received_anchor)) SET @sync_row_count = @@rowcount";
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.CommandType = CommandType.Text;
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The force flag and the anchor feed only the WHERE guard; Pkey alone selects the row.
            // A missing Pkey and a failed guard both leave the row count at 0.
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter _tblEnterprise_ClusterNameAdapter_parameter2
                = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _tblEnterprise_ClusterNameAdapter_parameter2.Direction
                = ParameterDirection.Output;
            _tblEnterprise_ClusterNameAdapter.UpdateCommand.Parameters.Add(_tblEnterprise_ClusterNameAdapter_parameter2);
            // The tombstone for this table uses only DeletedRecordId1, because the key is the
            // single column Pkey. It is written or re-stamped only when the guarded delete removed
            // a row.
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterprise_ClusterName] WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                    "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = " +
                    "@@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_" +
                    "DeleteTracking] WHERE ([Tablename] = \'tblEnterprise_ClusterName\') AND ([DeletedRe" +
                    "cordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [De" +
                    "letedRecordId1], [DeletedByClientId]) VALUES (\'tblEnterprise_ClusterName\', @Pkey," +
                    " @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByC" +
                    "lientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterprise_ClusterName\') AND (" +
                    "[DeletedRecordId1] = @Pkey) END END";
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.CommandType = CommandType.Text;
            // The delete binds only Pkey from the row. The client id, force flag and anchor come
            // from the session.
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter _tblEnterprise_ClusterNameAdapter_parameter3
                = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _tblEnterprise_ClusterNameAdapter_parameter3.Direction
                = ParameterDirection.Output;
            _tblEnterprise_ClusterNameAdapter.DeleteCommand.Parameters.Add(_tblEnterprise_ClusterNameAdapter_parameter3);
            // Returns the tombstone's DeletedOn for one Pkey, or no rows if none is recorded.
            // DeletedRecordId1 is returned under its tracking-table name.
            _tblEnterprise_ClusterNameAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Ta" +
                    "blename = \'tblEnterprise_ClusterName\') AND ([DeletedRecordId1] = @Pkey)";
            _tblEnterprise_ClusterNameAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tblEnterprise_ClusterNameAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Fetches the server's current row by Pkey with every column, so it can be compared
            // with the incoming change. It returns nothing if the row is absent.
            _tblEnterprise_ClusterNameAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [C" +
                    "reatedByClientId], [ModifiedByClientId] FROM tblEnterprise_ClusterName WHERE ([Pk" +
                    "ey] = @Pkey)";
            _tblEnterprise_ClusterNameAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tblEnterprise_ClusterNameAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Same window rule as the other table's insert select: CreatedOn must be after the
            // last anchor and no later than the new anchor. Rows whose CreatedByClientId equals
            // the requesting client are excluded, while a NULL creator is still returned.
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [C" +
                    "reatedByClientId], [ModifiedByClientId] FROM tblEnterprise_ClusterName WHERE (([C" +
                    "reatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anch" +
                    "or) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Aliases DeletedRecordId1 back to Pkey, so each tombstone carries the key name of the
            // table's own rows. Rows are filtered on Tablename, because other tables share the
            // tracking table. Deletes made by the requesting client are left out, while tombstones
            // with no client id are kept.
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
                    " WHERE (Tablename = \'tblEnterprise_ClusterName\') AND ([DeletedByClientId] <> @syn" +
                    "c_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anc" +
                    "hor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @sync_initialized gates the whole delete window. Unless it is 1, the select returns
            // nothing regardless of the anchors.
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // An update must have existed before the window opened (CreatedOn <= last anchor).
            // This keeps a row created and edited inside the same window from also being sent as
            // an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [C" +
                    "reatedByClientId], [ModifiedByClientId] FROM tblEnterprise_ClusterName WHERE (([M" +
                    "odifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_an" +
                    "chor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> " +
                    "@sync_client_id OR [ModifiedByClientId] is NULL))";
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // All three parameters come from the session. The anchors bound ModifiedOn and
            // CreatedOn, and the client id filters out both creations and edits made by the
            // requesting client.
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblEnterprise_ClusterNameAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Returns the adapter with all eight commands configured. Each call to this method
            // builds a separate set of command objects.
            return _tblEnterprise_ClusterNameAdapter;
        }
    }
}
