/*
 * Builds a Sync Framework server-side SyncAdapter for the tblConfig_VWM_Subroutine table out of
 * eight parameterised SQL commands. Three apply client uploads (insert, update and delete), two
 * fetch the server's copy of a row when a conflict is examined, and three select the inserts,
 * updates and deletes a client should download. Uploads stamp rows with the uploading client's id,
 * and the download queries filter that id back out, so a client is not sent its own changes.
 * Change windows come from DateTime anchors. These are compared with CreatedOn and ModifiedOn, and
 * with DeletedOn on the tombstones in tblConfig_DeleteTracking, which the delete command writes
 * and the delete query reads.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
namespace jaltaRen.DataAccess
{
public partial class SyncAdapters
{
    /// <summary>
    /// Returns a new, fully configured adapter on every call; nothing is cached or shared between
    /// calls. No connection is assigned to any command here, so the commands hold only SQL text and
    /// parameters.
    /// </summary>
    public static SyncAdapter Get_tblConfig_VWM_SubroutineAdapter()
    {
        // Every command slot is filled with an empty SqlCommand first, so the CommandText and
        // Parameters assignments below never hit a null command.
        SyncAdapter tblConfig_VWM_SubroutineSyncAdapter = new SyncAdapter();
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
        // TableName is the name the sync runtime uses to pair this adapter with the synchronised
        // table; the table name is also repeated as a literal in the tombstone SQL below.
        tblConfig_VWM_SubroutineSyncAdapter.TableName = "tblConfig_VWM_Subroutine";
        // CreatedByClientId is filled from @sync_client_id rather than from the row, so the server
        // records which client uploaded the insert. The incremental insert query later excludes
        // rows with that id, so the uploader does not receive its own row back. @sync_row_count is
        // set from @@rowcount, and the runtime reads it to tell whether the insert took effect.
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_VWM_Subroutine] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCalls], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Visible, @sync_client_id, @ModifiedByClientId, @ExistsOnDisk, @Type, @EnableValidationRule, @ReadOnly, @LatestFileName, @ContinuouslyExecute, @SimultaneousCalls, @FKSite); 
SET @sync_row_count = @@rowcount;";
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
        // The fourth constructor argument is the source column, so each value is read from the
        // DataRow column of the same name. SqlClient binds by parameter name, so the order in
        // which parameters are added does not matter.
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Visible", System.Data.SqlDbType.Bit, 1, "Visible"));
        // ModifiedByClientId, unlike CreatedByClientId, is taken from the uploaded row, so on
        // insert it keeps whatever value the client sent.
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableValidationRule", System.Data.SqlDbType.Bit, 1, "EnableValidationRule"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReadOnly", System.Data.SqlDbType.Bit, 1, "ReadOnly"));
        // LatestFileName is bound as VarChar, while the other text columns use NVarChar.
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LatestFileName", System.Data.SqlDbType.VarChar, 255, "LatestFileName"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContinuouslyExecute", System.Data.SqlDbType.Bit, 1, "ContinuouslyExecute"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimultaneousCalls", System.Data.SqlDbType.Int, 4, "SimultaneousCalls"));
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
        // Session parameters such as @sync_client_id have no source column; the runtime supplies
        // their values by name when it runs the command.
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // Declared as Output so that after execution the runtime can read the value the SQL
        // assigned to @sync_row_count.
        System.Data.SqlClient.SqlParameter tblConfig_VWM_SubroutineSyncroniza_19 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        tblConfig_VWM_SubroutineSyncroniza_19.Direction = System.Data.ParameterDirection.Output;
        tblConfig_VWM_SubroutineSyncAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_SubroutineSyncroniza_19);
        // The WHERE clause applies the client's change only if the server row has not been
        // modified since the client's last download, unless @sync_force_write = 1. For example,
        // with a last received anchor of 10:00 and a server ModifiedOn of 10:03, no row matches
        // and @sync_row_count is 0. ModifiedByClientId is set to the uploader's id, which hides
        // this edit from that same client in the incremental updates query.
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_VWM_Subroutine] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Visible] = @Visible, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [ExistsOnDisk] = @ExistsOnDisk, [Type] = @Type, [EnableValidationRule] = @EnableValidationRule, [ReadOnly] = @ReadOnly, [LatestFileName] = @LatestFileName, [ContinuouslyExecute] = @ContinuouslyExecute, [SimultaneousCalls] = @SimultaneousCalls, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND ( @sync_force_write = 1  OR ( [ModifiedOn]  <= @sync_last_received_anchor ) ) 
SET @sync_row_count = @@rowcount";
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Visible", System.Data.SqlDbType.Bit, 1, "Visible"));
        // On update, CreatedByClientId is copied from the uploaded row, unlike the insert, where
        // it comes from @sync_client_id.
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableValidationRule", System.Data.SqlDbType.Bit, 1, "EnableValidationRule"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReadOnly", System.Data.SqlDbType.Bit, 1, "ReadOnly"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LatestFileName", System.Data.SqlDbType.VarChar, 255, "LatestFileName"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContinuouslyExecute", System.Data.SqlDbType.Bit, 1, "ContinuouslyExecute"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimultaneousCalls", System.Data.SqlDbType.Int, 4, "SimultaneousCalls"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // @sync_force_write and @sync_last_received_anchor feed the conflict guard in the WHERE
        // clause. The anchor is DateTime so it compares directly with the ModifiedOn column.
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        // Each command gets its own @sync_row_count object, because a SqlParameter cannot belong
        // to more than one SqlParameterCollection at a time.
        System.Data.SqlClient.SqlParameter tblConfig_VWM_SubroutineSyncroniza_20 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        tblConfig_VWM_SubroutineSyncroniza_20.Direction = System.Data.ParameterDirection.Output;
        tblConfig_VWM_SubroutineSyncAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_SubroutineSyncroniza_20);
        // @sync_row_count is captured straight after the DELETE and before the tracking
        // statements, which would otherwise replace @@rowcount. The tombstone step runs only if
        // the DELETE removed a row. An existing tombstone for the same Pkey has DeletedByClientId
        // and DeletedOn refreshed, so there is at most one tombstone per Tablename and Pkey.
        // DeletedOn is set only to its default here and comes from the table's own definition.
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_VWM_Subroutine] WHERE ([Pkey] = @Pkey) AND ( @sync_force_write = 1  OR ( [ModifiedOn]  <= @sync_last_received_anchor ) )
SET @sync_row_count = @@rowcount;

IF @sync_row_count > 0
BEGIN
IF NOT EXISTS (SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_VWM_Subroutine') AND ([DeletedRecordId1] = @Pkey))
BEGIN
INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_VWM_Subroutine', @Pkey, @sync_client_id)
END
ELSE
BEGIN
UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_VWM_Subroutine') AND ([DeletedRecordId1] = @Pkey) 
END
END";
        // The delete needs only the key plus session values; the row's other columns play no part
        // in locating or tombstoning it.
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        System.Data.SqlClient.SqlParameter tblConfig_VWM_SubroutineSyncroniza_21 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        tblConfig_VWM_SubroutineSyncroniza_21.Direction = System.Data.ParameterDirection.Output;
        tblConfig_VWM_SubroutineSyncAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_SubroutineSyncroniza_21);
        // Returns the tombstone for one key, letting the runtime see whether a row that a client
        // tried to change has already been deleted on the server. The key column keeps its name
        // DeletedRecordId1 here and is not aliased.
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_VWM_Subroutine') AND ([DeletedRecordId1] = @Pkey)";
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
        // @Pkey is bound to the Pkey column of the client's row, so the lookup uses the key of the
        // change being examined.
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        // Returns the server's current copy of one row, with the same column list as the download
        // queries, for use when examining an update conflict. An empty result means the row is not
        // on the server.
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Subroutine WHERE ([Pkey] = @Pkey)";
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
        tblConfig_VWM_SubroutineSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        // The window is half-open: greater than the last anchor and at most the new anchor, so
        // consecutive syncs neither overlap nor leave gaps. With anchors 10:00 and 10:05, a row
        // created at exactly 10:05 is sent now and not again in the next window (10:05, 10:10].
        // The IS NULL branch is needed because <> against NULL is unknown in SQL and would
        // otherwise drop rows with no recorded creator.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Subroutine WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        // All three values are session parameters supplied by the runtime; none of them is bound
        // to a row column.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
        // @sync_initialized = 1 means a client's first sync receives no deletes, since it has no
        // earlier copy to remove rows from. Like the insert and update queries, there is an IS
        // NULL clause, so a tombstone with a NULL DeletedByClientId is also sent.
        // DeletedRecordId1 is aliased to Pkey so the runtime can match the tombstone to the row
        // key.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_VWM_Subroutine') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
        // Query text ends here; the parameters below must match the names used in it.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // @sync_initialized is a Bit. While it is 0, the AND condition is false for every
        // tombstone, so the query returns no rows whatever the anchors are.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
        // These anchors bound DeletedOn with the same half-open window the insert and update
        // queries use, so a tombstone stamped on a boundary is sent exactly once.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
        // CreatedOn <= @sync_last_received_anchor keeps a row created and then edited within the
        // same window out of the updates. That row is already sent by the insert query, so it must
        // not arrive twice. For example, with anchors 10:00 and 10:05, a row created at 10:02 and
        // modified at 10:04 goes only as an insert. IS NULL is included for the same reason as in
        // the insert query.
        // A row's creating client gets no insert, so it still receives other clients' edits as updates.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Subroutine WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
        // Query text ends here; the parameter list below supplies every name it uses.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
        // @sync_client_id appears twice in the WHERE clause: once to let the row's creator receive
        // other clients' edits, and once to drop edits made by the requesting client itself.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // The two anchors must be the same pair used by the insert query in the same sync, or the
        // created-versus-modified split above would no longer partition rows cleanly.
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tblConfig_VWM_SubroutineSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
        // The caller receives the adapter with every command configured but nothing executed.
        return tblConfig_VWM_SubroutineSyncAdapter;
    }
}
}
