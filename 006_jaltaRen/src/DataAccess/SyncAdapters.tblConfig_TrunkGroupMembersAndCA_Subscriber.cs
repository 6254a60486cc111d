/*
 * Builds two Sync Framework server adapters, each holding the SQL that moves rows of one table
 * between the server and a client database. Three commands write a client's inserts, updates and
 * deletes to the server. Updates and deletes are guarded by the client's last received anchor and
 * report the rows they touched through @sync_row_count. Two more commands return the server's side
 * of a row when a write conflicts, and three select the server changes made inside the anchor
 * window (last, new]. Deletes are written to the shared table tblConfig_DeleteTracking and read
 * back from it by the delete selects. The client-id columns are stamped with @sync_client_id so
 * that a client is never sent back its own inserts, edits or deletes.
 */
using Microsoft.Synchronization.Data.Server;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
   public partial class SyncAdapters
   {

      #region SyncAdapter: tblConfig_TrunkGroupMembersAdapter

      /// <summary>
      /// Builds the adapter for tblConfig_TrunkGroupMembers, whose rows are keyed by the pair
      /// FKTrunk and FKTrunkGroup; every command that targets a single row matches on both columns.
      /// Each call creates a new adapter with its own commands and parameters, so no state is
      /// shared between instances.
      /// </summary>
      public static SyncAdapter Get_tblConfig_TrunkGroupMembersAdapter()
      {
         // Adapter definition for tblConfig_TrunkGroupMembers
         SyncAdapter tblConfig_TrunkGroupMembersAdapter = new SyncAdapter();
         // All eight command slots are created before any text or parameter is set, because the
         // rest of the method dereferences each of them; dropping one of these lines would throw a
         // NullReferenceException further down.
         tblConfig_TrunkGroupMembersAdapter.InsertCommand = new SqlCommand();
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand = new SqlCommand();
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand = new SqlCommand();
         // The two conflict commands only read. They fetch the server's tracking row or current
         // row for a key, so a clash can be shown with the server version next to the client's.
         tblConfig_TrunkGroupMembersAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
         tblConfig_TrunkGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
         // The three incremental selects serve the download direction. The insert, update and
         // delete commands above apply uploaded client changes.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();

         // TableName ties this adapter to the synchronized table of the same name and must match
         // it exactly. The same literal also appears inside the tracking SQL below, which writes
         // and reads under that string.
         tblConfig_TrunkGroupMembersAdapter.TableName = "tblConfig_TrunkGroupMembers";

         #region tblConfig_TrunkGroupMembersAdapter.InsertCommand
         // CreatedByClientId is filled from the session's @sync_client_id, not from the uploaded
         // row, so the server records which client sent the row; the incremental inserts query
         // later skips exactly that client. ModifiedByClientId is still copied from the row.
         // Unlike update and delete, the insert has no anchor guard.
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_TrunkGroupMembers] ([FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKTrunk, @FKTrunkGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
         // Text type sends the string as an ad hoc batch, so the INSERT and the row-count
         // assignment run together in one round trip.
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.CommandType = CommandType.Text;

         // @FKTrunk - System.Guid
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
         // @FKTrunkGroup - System.Guid
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
         // @CreatedOn - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
         // @CreatedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
         // @ModifiedOn - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
         // @ModifiedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
         // @ModifiedByClientId - System.Guid
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
         // @sync_client_id - System.Guid
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_row_count hands @@rowcount back to the framework, which treats 0 as a failed
         // apply instead of success; that is how rejected writes surface as conflicts.
         SqlParameter tblConfig_TrunkGroupMembersAdapter_InsertCommand_RowCount_Parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
         // Output direction is what makes the value assigned inside the SQL readable after
         // execution; as an input parameter it would never come back.
         tblConfig_TrunkGroupMembersAdapter_InsertCommand_RowCount_Parameter.Direction = ParameterDirection.Output;
         tblConfig_TrunkGroupMembersAdapter.InsertCommand.Parameters.Add(tblConfig_TrunkGroupMembersAdapter_InsertCommand_RowCount_Parameter);

         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.UpdateCommand
         // Key columns appear only in WHERE, so an update never moves a membership to another key,
         // and ModifiedByClientId is restamped with the uploading client. The guard passes only
         // when the server row's ModifiedOn is not after the client's last anchor. For example,
         // with last anchor 10:00, a server row modified at 10:03 by another client gives 0 rows
         // and a conflict. At 09:58 the update goes through. Setting @sync_force_write to 1
         // bypasses the check.
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_TrunkGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";

         // Parameters without a source column (@sync_client_id, @sync_force_write,
         // @sync_last_received_anchor) are session values the framework fills; the others take
         // their value from the matching column of the uploaded row.
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.CommandType = CommandType.Text;

         // @FKTrunk - System.Guid
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
         // @FKTrunkGroup - System.Guid
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
         // @CreatedOn - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
         // @CreatedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
         // @ModifiedOn - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
         // @ModifiedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
         // @CreatedByClientId - System.Guid
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
         // @sync_client_id - System.Guid
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_force_write - System.Int32
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // For this command a 0 row count covers two cases alike: no row with the key pair exists
         // on the server, or the anchor guard refused the write.
         SqlParameter tblConfig_TrunkGroupMembersAdapter_UpdateCommand_RowCount_Parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
         tblConfig_TrunkGroupMembersAdapter_UpdateCommand_RowCount_Parameter.Direction = ParameterDirection.Output;
         tblConfig_TrunkGroupMembersAdapter.UpdateCommand.Parameters.Add(tblConfig_TrunkGroupMembersAdapter_UpdateCommand_RowCount_Parameter);
         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.DeleteCommand
         // Guarded by the same anchor rule as the update. The delete is then recorded in
         // tblConfig_DeleteTracking under the composite key, so it can be handed on to other
         // clients. IF NOT EXISTS keeps a single tracking row per key. A repeated delete
         // re-stamps DeletedByClientId and DeletedOn, so the delete is not returned to the client
         // that sent it. The tracking step runs only if the DELETE itself removed a row.
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_TrunkGroupMembers] WHERE ([FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_TrunkGroupMembers') AND ([DeletedRecordId1] = @FKTrunk) AND ([DeletedRecordId2] = @FKTrunkGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_TrunkGroupMembers', @FKTrunk, @FKTrunkGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_TrunkGroupMembers') AND ([DeletedRecordId1] = @FKTrunk) AND ([DeletedRecordId2] = @FKTrunkGroup) END END";

         // The DELETE and its tracking write travel as one batch, so the tracking step sees
         // @sync_row_count from the same execution. Nothing here opens a transaction around them.
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.CommandType = CommandType.Text;

         // @FKTrunk - System.Guid
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
         // @FKTrunkGroup - System.Guid
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
         // @sync_client_id - System.Guid
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_force_write - System.Int32
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_row_count is assigned right after the DELETE and is not reassigned by the
         // tracking INSERT or UPDATE. The value returned therefore counts only removed membership
         // rows, at most 1 for a key pair.
         SqlParameter tblConfig_TrunkGroupMembersAdapter_DeleteCommand_RowCount_Parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
         tblConfig_TrunkGroupMembersAdapter_DeleteCommand_RowCount_Parameter.Direction = ParameterDirection.Output;
         tblConfig_TrunkGroupMembersAdapter.DeleteCommand.Parameters.Add(tblConfig_TrunkGroupMembersAdapter_DeleteCommand_RowCount_Parameter);

         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.SelectConflictDeletedRowsCommand

         // Looks up the tracking entry for the key pair. A row found means the server copy was
         // deleted, and DeletedOn says when; no row means no delete is recorded. The id columns
         // keep their raw names here, unlike the aliased incremental deletes query.
         tblConfig_TrunkGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_TrunkGroupMembers') AND ([DeletedRecordId1] = @FKTrunk) AND ([DeletedRecordId2] = @FKTrunkGroup)";

         // Only the two key parameters are bound; this lookup needs no anchor or client id.
         tblConfig_TrunkGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;

         // @FKTrunk - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
         // @FKTrunkGroup - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.SelectConflictUpdatedRowsCommand

         // Returns the current server row with all eight columns, so a conflict can be shown with
         // the server version. The result is empty when no row has the key pair.
         tblConfig_TrunkGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TrunkGroupMembers WHERE ([FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup)";

         // Bound like the deleted-rows lookup, by the key columns of the row in conflict.
         tblConfig_TrunkGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;

         // @FKTrunk - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
         // @FKTrunkGroup - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand

         // Selects rows whose CreatedOn falls in the half-open window (last, new]. With last 10:00
         // and new 10:05, a row created at 10:00 was sent in the earlier window and is skipped,
         // while one at 10:05 is included. Rows created by the requesting client are skipped. The
         // IS NULL branch is needed because <> against NULL is never true, so rows with no creator
         // id would otherwise never be sent.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TrunkGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";

         // The three session parameters below carry no source column; each sync supplies the
         // client id and both anchors for the window.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;

         // @sync_client_id - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_new_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand

         // The tracking columns are aliased back to FKTrunk and FKTrunkGroup so the result carries
         // the table's key names. @sync_initialized = 1 makes the query return nothing on a
         // client's first sync. The DeletedOn window and the DeletedByClientId filter work like
         // the inserts query. A repeated delete that restamped DeletedOn moves the entry into the
         // newer window and hides it from the client that sent it.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [FKTrunk], [DeletedRecordId2] as [FKTrunkGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_TrunkGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";

         // @sync_initialized is declared Bit, so the comparison with 1 in the SQL tests a true
         // flag.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;

         // @sync_client_id - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_initialized - System.Int32
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_new_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
         #endregion

         #region tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand

         // CreatedOn <= last anchor leaves out rows created in this same window. A row both
         // inserted and edited since the last sync is already sent as an insert and must not
         // arrive twice. For example, a row created at 10:02 and modified at 10:04, in the window
         // (10:00, 10:05], goes out only through the inserts query.
         // A row's creating client gets no insert, so it still receives other clients' edits as updates.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TrunkGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";

         // @sync_client_id occurs four times in the query text; a single parameter object serves
         // every occurrence, since SQL Server binds named parameters by name.
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;

         // @sync_client_id - System.Guid
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_new_received_anchor - System.DateTime
         tblConfig_TrunkGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
         #endregion

         // The adapter is returned with no connection or transaction set on any command; nothing
         // in this method assigns either.
         return tblConfig_TrunkGroupMembersAdapter;
      }

      #endregion



      #region SyncAdapter: tblConfig_CA_SubscriberAdapter

      /// <summary>
      /// Builds the adapter for tblConfig_CA_Subscriber, keyed by the single Guid column Pkey.
      /// Anchor guards, row counts, client-id stamping and delete tracking follow the membership
      /// adapter above. The differences are the one-column key and the data columns Name, Reporting
      /// and FKSubscriberPlan, which are copied in every write.
      /// </summary>
      public static SyncAdapter Get_tblConfig_CA_SubscriberAdapter()
      {
         // Adapter definition for tblConfig_CA_Subscriber
         SyncAdapter tblConfig_CA_SubscriberAdapter = new SyncAdapter();
         // As above, all eight slots must exist before the regions below set their text and
         // parameters.
         tblConfig_CA_SubscriberAdapter.InsertCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.UpdateCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.DeleteCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
         tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();

         // The literal 'tblConfig_CA_Subscriber' also appears in the tracking SQL, where it is
         // both written and read, so a rename has to change every copy together.
         tblConfig_CA_SubscriberAdapter.TableName = "tblConfig_CA_Subscriber";

         #region tblConfig_CA_SubscriberAdapter.InsertCommand
         // CreatedByClientId again takes @sync_client_id, so the uploading client is left out of
         // the inserts query. Pkey comes from the uploaded row, so the key value is chosen on the
         // client.
         tblConfig_CA_SubscriberAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_CA_Subscriber] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSubscriberPlan, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
         // Name and Reporting are VarChar parameters of size 255 and 50. A longer input string is
         // cut to Size when sent, so a 60-character Reporting value arrives as its first 50
         // characters.
         tblConfig_CA_SubscriberAdapter.InsertCommand.CommandType = CommandType.Text;

         // @Pkey - System.Guid
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
         // @Name - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
         // @Reporting - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 50, "Reporting"));
         // @CreatedOn - System.DateTime
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
         // @CreatedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
         // @ModifiedOn - System.DateTime
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
         // @ModifiedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
         // @FKSubscriberPlan - System.Guid
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
         // @ModifiedByClientId - System.Guid
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
         // @sync_client_id - System.Guid
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // Row count for the insert; as with the membership adapter, it is read back through an
         // output parameter.
         SqlParameter tblConfig_CA_SubscriberAdapter_InsertCommand_RowCount_Parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
         tblConfig_CA_SubscriberAdapter_InsertCommand_RowCount_Parameter.Direction = ParameterDirection.Output;
         tblConfig_CA_SubscriberAdapter.InsertCommand.Parameters.Add(tblConfig_CA_SubscriberAdapter_InsertCommand_RowCount_Parameter);

         #endregion

         #region tblConfig_CA_SubscriberAdapter.UpdateCommand
         // Every non-key column, including CreatedOn and FKSubscriberPlan, is overwritten from the
         // uploaded row. Pkey itself is never changed. The guard is the same as the membership
         // update: a server row modified after the client's last anchor yields 0 rows unless
         // @sync_force_write is 1.
         tblConfig_CA_SubscriberAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_CA_Subscriber] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSubscriberPlan] = @FKSubscriberPlan, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";

         // Parameter order does not matter for Text commands with named parameters; each one is
         // matched by its @ name.
         tblConfig_CA_SubscriberAdapter.UpdateCommand.CommandType = CommandType.Text;

         // @Pkey - System.Guid
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
         // @Name - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
         // @Reporting - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 50, "Reporting"));
         // @CreatedOn - System.DateTime
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
         // @CreatedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
         // @ModifiedOn - System.DateTime
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
         // @ModifiedBy - System.String - Null values are not supported for String parameters.  Use empty string "" instead.
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
         // @FKSubscriberPlan - System.Guid
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
         // @CreatedByClientId - System.Guid
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
         // @sync_client_id - System.Guid
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_force_write - System.Int32
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // A result of 0 means no row has that Pkey, or the server row changed after the client's
         // last anchor.
         SqlParameter tblConfig_CA_SubscriberAdapter_UpdateCommand_RowCount_Parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
         tblConfig_CA_SubscriberAdapter_UpdateCommand_RowCount_Parameter.Direction = ParameterDirection.Output;
         tblConfig_CA_SubscriberAdapter.UpdateCommand.Parameters.Add(tblConfig_CA_SubscriberAdapter_UpdateCommand_RowCount_Parameter);
         #endregion

         #region tblConfig_CA_SubscriberAdapter.DeleteCommand
         // Same gate and delete tracking as the membership adapter, with one key column. An
         // existing tracking row keeps one entry per Pkey and has its DeletedByClientId and
         // DeletedOn updated.
         tblConfig_CA_SubscriberAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_Subscriber] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_Subscriber') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_CA_Subscriber', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_Subscriber') AND ([DeletedRecordId1] = @Pkey) END END";

         // This command has a single key parameter, and no CreatedByClientId or data columns are
         // bound, since the DELETE reads only the key and ModifiedOn.
         tblConfig_CA_SubscriberAdapter.DeleteCommand.CommandType = CommandType.Text;

         // @Pkey - System.Guid
         tblConfig_CA_SubscriberAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
         // @sync_client_id - System.Guid
         tblConfig_CA_SubscriberAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_force_write - System.Int32
         tblConfig_CA_SubscriberAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // Assigned straight after the DELETE, so the count ignores the tracking INSERT or UPDATE
         // that follows.
         SqlParameter tblConfig_CA_SubscriberAdapter_DeleteCommand_RowCount_Parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
         tblConfig_CA_SubscriberAdapter_DeleteCommand_RowCount_Parameter.Direction = ParameterDirection.Output;
         tblConfig_CA_SubscriberAdapter.DeleteCommand.Parameters.Add(tblConfig_CA_SubscriberAdapter_DeleteCommand_RowCount_Parameter);

         #endregion

         #region tblConfig_CA_SubscriberAdapter.SelectConflictDeletedRowsCommand

         // The tracking lookup matches on Tablename and DeletedRecordId1 only. DeletedRecordId2 is
         // never written for this table and is not read here.
         tblConfig_CA_SubscriberAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_Subscriber') AND ([DeletedRecordId1] = @Pkey)";

         // Bound by Pkey alone, like the other single-row commands of this adapter.
         tblConfig_CA_SubscriberAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;

         // @Pkey - System.Guid
         tblConfig_CA_SubscriberAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
         #endregion

         #region tblConfig_CA_SubscriberAdapter.SelectConflictUpdatedRowsCommand

         // Returns the full server row for the Pkey in conflict, or nothing if no row has that
         // key.
         tblConfig_CA_SubscriberAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Subscriber WHERE ([Pkey] = @Pkey)";

         // Text command with only the key parameter; no session values are needed to read the
         // current row.
         tblConfig_CA_SubscriberAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;

         // @Pkey - System.Guid
         tblConfig_CA_SubscriberAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
         #endregion

         #region tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand

         // Same window and creator filter as the membership inserts query. A row whose CreatedOn
         // equals the new anchor is included now and excluded next time, because the next window
         // starts above it.
         tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Subscriber WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";

         // Only session parameters are bound; the query returns many rows and reads no values from
         // a client row.
         tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;

         // @sync_client_id - System.Guid
         tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_new_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
         #endregion

         #region tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand

         // DeletedRecordId1 is aliased to Pkey so the delete carries the table's key name. No rows
         // are returned until @sync_initialized is 1, and a client's own deletes are filtered out
         // by DeletedByClientId.
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_Subscriber') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";

         // Same four session parameters as the membership delete select, here without a second key
         // column.
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;

         // @sync_client_id - System.Guid
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_initialized - System.Int32
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_new_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
         #endregion

         #region tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand

         // Rows created after the last anchor are left to the inserts query, so each new row is
         // sent only once per window.
         // A row's creating client gets no insert, so it still receives other clients' edits as updates.
         tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Subscriber WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";

         // As in the membership adapter, one @sync_client_id parameter serves all four of its uses
         // in the query.
         tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;

         // @sync_client_id - System.Guid
         tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
         // @sync_last_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
         // @sync_new_received_anchor - System.DateTime
         tblConfig_CA_SubscriberAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
         #endregion

         // Returns the completed adapter. Each call produces a fresh one, so several sync sessions
         // never share command or parameter objects.
         return tblConfig_CA_SubscriberAdapter;
      }

      #endregion

   }
}
