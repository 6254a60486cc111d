/*
 * Builds two Sync Framework server adapters, one for tblConfig_CA_DigitPatterns and one for
 * tblConfig_DNDReasonCode, each a SyncAdapter whose eight SQL commands the sync runtime runs to
 * upload and download changes for that table. Both methods follow the same steps: create the
 * commands, give each its SQL text, then add parameters whose names match the @ placeholders in
 * that text. Downloads are limited to rows whose CreatedOn or ModifiedOn falls between the last
 * and new received anchors, and they skip rows the requesting client wrote itself. Deletes are
 * read back from tombstone rows in the shared tblConfig_DeleteTracking table. Uploads stamp
 * CreatedByClientId or ModifiedByClientId from @sync_client_id, change or delete only rows not
 * modified since the client's last anchor unless @sync_force_write is 1, and report the affected
 * row count through @sync_row_count.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new SyncAdapter for tblConfig_CA_DigitPatterns with every command built and
        /// given its parameters. No connection is set on any command here, so one has to be
        /// supplied before the commands run. Calling the method twice gives two independent
        /// adapters.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_DigitPatternsAdapter()
        {
            #region
            // The adapter's TableName and the 'tblConfig_CA_DigitPatterns' literals inside the
            // tombstone SQL are separate strings, so renaming the table means changing every one
            // of them.
            SyncAdapter SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter = new SyncAdapter();



            // Scratch variable that is reassigned to a new SqlParameter before each Add. A new
            // instance is needed every time because a SqlParameter already held by one
            // SqlParameterCollection cannot be added to another, so one @Pkey object could not be
            // shared by several commands.
            System.Data.SqlClient.SqlParameter _DMLSQLParameter;

            // Holds the @sync_row_count output parameter of each write command in turn. It is
            // rebuilt for every command for the same reason as the scratch parameter.
            System.Data.SqlClient.SqlParameter sync_row_count_Parameter;


            
            // All eight commands are created up front, so the sections below can set text and
            // parameters without null checks. The insert, update and delete commands apply
            // uploaded changes, and the five selects serve conflict lookup and incremental
            // downloads.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            
            // The two conflict commands fetch the server's current state for one key: the
            // tombstone for a deleted row, and the live row for an updated one.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            
            // Each of the three incremental selects works on a time window that starts after
            // @sync_last_received_anchor (exclusive) and ends at @sync_new_received_anchor
            // (inclusive).
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();



            // 
            // SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter
            // 
            
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.TableName = "tblConfig_CA_DigitPatterns";
            // 
            // InsertCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_DigitPatterns] ([Pkey], [Pattern], [FKRate], [FKCallTyp" +
    "e], [FKParent], [IsTollFraud], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
    "By], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Pattern, @FKRate" +
    ", @FKCallType, @FKParent, @IsTollFraud, @CreatedOn, @CreatedBy, @ModifiedOn, @Mo" +
    "difiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount" +
    ";";
            // In the INSERT just set, CreatedByClientId takes @sync_client_id rather than a row
            // column, so the uploading client is recorded as the creator. The incremental inserts
            // query later leaves out rows with that creator when the same client downloads, so the
            // client is not sent its own rows back. The trailing SET reads @@rowcount straight
            // after the INSERT, before any other statement can reset it.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Four-argument constructor: name, type, size and source column. The source column
            // binds the value to the uploaded DataRow field of that name, so a column renamed in
            // the table must be renamed here too. Size 16 is the byte width of a uniqueidentifier.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Size 50 caps the value sent for Pattern. SqlClient truncates a longer string input
            // to Size instead of failing, so a 60-character pattern would reach the table as its
            // first 50 characters.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pattern", System.Data.SqlDbType.NVarChar, 50, "Pattern");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKCallType", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallType");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKParent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKParent");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Bit with size 1 carries the boolean IsTollFraud flag; a true DataRow value is sent
            // as 1.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@IsTollFraud", System.Data.SqlDbType.Bit, 1, "IsTollFraud");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // ModifiedByClientId is taken from the row as uploaded, unlike CreatedByClientId,
            // which the SQL fills from @sync_client_id. That is why no @CreatedByClientId
            // parameter is added to the insert.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // No source column is given, so this value is not read from the row. It has to be
            // filled by name when the adapter runs, which Sync Services does for parameters whose
            // names start with @sync_.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Output Int that receives @@rowcount from the statement. A value of 1 means the row
            // was written, and 0 signals that nothing was applied.
            sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);

            // Direction Output lets the value assigned by SET @sync_row_count flow back to the
            // caller after execution. Left as Input, it would be sent in but never read back.
            sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.InsertCommand.Parameters.Add(sync_row_count_Parameter);

            // 
            // UpdateCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_DigitPatterns] SET [Pattern] = @Pattern, [FKRate] = @FKRate" +
    ", [FKCallType] = @FKCallType, [FKParent] = @FKParent, [IsTollFraud] = @IsTollFra" +
    "ud, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @Modified" +
    "On, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modif" +
    "iedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write =" +
    " 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowc" +
    "ount";
            // The UPDATE guard is optimistic concurrency: the row changes only if
            // @sync_force_write is 1 or the server's ModifiedOn is not later than the client's
            // last received anchor. Example: with the anchor at 10:00, server ModifiedOn at 10:05
            // and force write 0, no row matches and @sync_row_count is 0, so the newer server
            // change is not overwritten. Pkey appears only in the WHERE and never in the SET, so a
            // key cannot change through this command.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pattern", System.Data.SqlDbType.NVarChar, 50, "Pattern");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKCallType", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallType");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKParent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKParent");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@IsTollFraud", System.Data.SqlDbType.Bit, 1, "IsTollFraud");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // Unlike the insert, the update writes CreatedByClientId from the uploaded row, so the
            // creator stored on the server is whatever the row carries. ModifiedByClientId is set
            // from @sync_client_id inside the SQL.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // Stored in ModifiedByClientId, which lets the incremental updates query skip rows
            // whose last modifier is the downloading client.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // Bit flag read by the guard. Any value other than 1, including NULL, leaves the
            // decision to the ModifiedOn comparison.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // DateTime anchor compared against ModifiedOn. If it is NULL the comparison is
            // unknown, so without force write no row is updated.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);

            sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.UpdateCommand.Parameters.Add(sync_row_count_Parameter);

            // 
            // DeleteCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_DigitPatterns] WHERE ([Pkey] = @Pkey) AND (@sync_force" +
    "_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count " +
    "= @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConf" +
    "ig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_CA_DigitPatterns\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_CA_DigitPatterns\', @P" +
    "key, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Delet" +
    "edByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_CA_DigitPattern" +
    "s\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The DELETE uses the same guard as the update. Only when a row was actually removed
            // does it insert or update a tombstone in tblConfig_DeleteTracking, keyed by table
            // name and DeletedRecordId1. An existing tombstone for the same key is reused: its
            // DeletedByClientId is replaced and DeletedOn is reset to the column default, so a
            // repeat delete moves the tombstone into the newest download window instead of adding
            // a duplicate.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            // Recorded as DeletedByClientId on the tombstone, so the incremental deletes query can
            // skip that tombstone when this same client downloads.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            // With force write 0, a row modified on the server after this anchor is not deleted;
            // @sync_row_count stays at 0 and no tombstone is written.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            // Output count of rows removed by the DELETE statement. A tombstone INSERT or UPDATE
            // that follows does not change it, because the value is copied before those statements
            // run.
            sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);

            sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.DeleteCommand.Parameters.Add(sync_row_count_Parameter);

            // 
            // SelectConflictDeletedRowsCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
    "name = \'tblConfig_CA_DigitPatterns\') AND ([DeletedRecordId1] = @Pkey)";
            // Looks up the tombstone for one key so that a conflicting upload can be compared with
            // a server-side delete. The result is empty when the row was never removed through the
            // delete command.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Bound by source column to the Pkey of the conflicting row.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectConflictUpdatedRowsCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Pattern], [FKRate], [FKCallType], [FKParent], [IsTollFraud], [Cre" +
    "atedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
    "ByClientId] FROM tblConfig_CA_DigitPatterns WHERE ([Pkey] = @Pkey)";
            // Returns the live server row for the key, with every column the insert and update
            // write, so the two conflicting versions can be compared field by field.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectIncrementalInsertsCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Pattern], [FKRate], [FKCallType], [FKParent], [IsTollFraud], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_DigitPatterns WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";

            // Inserts to download are rows whose CreatedOn falls after the last anchor and up to
            // and including the new one, minus rows the requesting client created. Example: with
            // last 10:00 and new 11:00, a row created at 10:00 belonged to the previous window and
            // is skipped; one created at 11:00 is sent now and not again next time. The IS NULL
            // branch is needed because NULL <> @sync_client_id is unknown, so rows with no
            // recorded creator would otherwise be dropped.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;

            // The selects use only @sync_ session values, and none of them is bound to a row
            // column.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectIncrementalDeletesCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_DigitPatterns') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Tombstones are read back under the alias Pkey so that deleted keys line up with the
            // table's key column. They are returned only when @sync_initialized is 1, so a
            // client's first sync receives no deletes. They are also limited to tombstones with
            // DeletedOn inside the anchor window that were not written by the requesting client.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            // Bit flag. When it is 0 or NULL the whole WHERE is false and the query returns no
            // rows, whatever the anchors are.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectIncrementalUpdatesCommand
            // 
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Pattern], [FKRate], [FKCallType], [FKParent], [IsTollFraud], [Cre" +
    "atedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
    "ByClientId] FROM tblConfig_CA_DigitPatterns WHERE (([ModifiedOn] > @sync_last_re" +
    "ceived_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [Modi" +
    "fiedByClientId] is NULL))";
            // An update is downloaded when its ModifiedOn is in the same window and one of two
            // cases holds. In the first, the row existed before the window (CreatedOn at or before
            // the last anchor), so the inserts query did not just send it. In the second, the
            // requesting client created the row and another client modified it, a row the inserts
            // query withholds from its creator. Example: A creates a row at 10:10 and B edits it
            // at 10:20; on A's 10:00–11:00 sync the inserts query skips the row and this query
            // returns it.
            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The same session value as in the other selects, used three times in this query.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(_DMLSQLParameter);

            #endregion
            // The caller gets the only reference; nothing in this class keeps it.
            return SyncAdapter_tblConfig_CA_DigitPatterns_ServiceSyncAdapter;
        }

        /// <summary>
        /// Builds the adapter for tblConfig_DNDReasonCode in the same way as the digit patterns
        /// adapter. It differs in the columns Name, Reporting and FKSite, and in the table literal
        /// used for tombstones.
        /// </summary>
        public static SyncAdapter Get_tblConfig_DNDReasonCodeAdapter()
        {
            #region
            // tblConfig_DNDReasonCode appears in TableName and again inside the tombstone SQL of
            // the delete and select commands. All of them must agree for deletes of this table to
            // be recorded and read back under one name.
            SyncAdapter SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter = new SyncAdapter();



            System.Data.SqlClient.SqlParameter _DMLSQLParameter;

            System.Data.SqlClient.SqlParameter sync_row_count_Parameter;


            
            // Each command is a new SqlCommand that is not shared with the digit patterns adapter,
            // so parameters added here never collide with that adapter's collections.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();



            // 
            // SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter
            // 
            
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.TableName = "tblConfig_DNDReasonCode";
            // 
            // InsertCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_DNDReasonCode] ([Pkey], [Name], [Reporting], [CreatedOn],"+
    " [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
    "Id], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @Modifi" +
    "edOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row" +
    "_count = @@rowcount;";
            // As in the other insert, the creator column is filled from @sync_client_id, while
            // ModifiedByClientId and FKSite come from the uploaded row. The column list and the
            // VALUES list are matched by position, so a column added to one must be added at the
            // same position in the other.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Size 2 limits Reporting to two characters; SqlClient truncates a longer string to
            // its first two.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 2, "Reporting");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Read from the uploaded row's ModifiedByClientId field.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // FKSite is last in both lists of the INSERT. The parameter is matched by name, so its
            // place in this collection does not matter.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Filled at run time rather than from the row, and written into CreatedByClientId.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(_DMLSQLParameter);

            // Carries @@rowcount back out, which is 1 for a successful insert.
            sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);

            sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.InsertCommand.Parameters.Add(sync_row_count_Parameter);

            // 
            // UpdateCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_DNDReasonCode] SET [Name] = @Name, [Reporting] = @Reporting, " +
    "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn,"+
    " [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modified" +
    "ByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@s" +
    "ync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_r" +
    "ow_count = @@rowcount";
            // Same concurrency guard as the digit patterns update: without force write, a row
            // whose server ModifiedOn is later than the client's last received anchor is left
            // untouched and @sync_row_count returns 0. FKSite comes after ModifiedByClientId in
            // the SET list.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 2, "Reporting");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // On update, CreatedByClientId comes from the uploaded row.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // FKSite is the only column this table adds to the shared audit columns, and it can be
            // updated like any other.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // Written into ModifiedByClientId, so this client's own edit is skipped on its next
            // download.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            // When this flag is 1, the row is written regardless of its ModifiedOn, which lets a
            // resolved conflict be forced onto the server.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(_DMLSQLParameter);

            sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);

            sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.UpdateCommand.Parameters.Add(sync_row_count_Parameter);

            // 
            // DeleteCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DNDReasonCode] WHERE ([Pkey] = @Pkey) AND (@sync_force_wr" +
    "ite = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @" +
    "@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_" +
    "DeleteTracking] WHERE ([Tablename] = \'tblConfig_DNDReasonCode\') AND ([DeletedRec" +
    "ordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [D" +
    "eletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_DNDReasonCode\', @Pkey," +
    " @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedB" +
    "yClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_DNDReasonCode\') AND" +
    " ([DeletedRecordId1] = @Pkey) END END";
            // Delete plus tombstone insert or update for this table. The tombstone is written only
            // when @sync_row_count is above 0, so a blocked delete, or one for a missing key,
            // leaves tblConfig_DeleteTracking untouched.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            // Becomes DeletedByClientId on a new or reused tombstone.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.Parameters.Add(_DMLSQLParameter);

            // Count from the DELETE alone; it is 0 when the key is absent or the guard blocked the
            // delete.
            sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);

            sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.DeleteCommand.Parameters.Add(sync_row_count_Parameter);

            // 
            // SelectConflictDeletedRowsCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
    "ename = \'tblConfig_DNDReasonCode\') AND ([DeletedRecordId1] = @Pkey)";
            // Tombstone lookup for one DND reason code key, filtered on this table's literal so
            // that keys from other tables in the shared tracking table are not matched.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectConflictUpdatedRowsCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" +
    "ifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DND" +
    "ReasonCode WHERE ([Pkey] = @Pkey)";
            // Current server copy of one row, used when an upload conflicts with it.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectIncrementalInsertsCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" +
    "ifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DND" +
    "ReasonCode WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @" +
    "sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [Create" +
    "dByClientId] is NULL))";
            // Same creator-excluding insert window as for digit patterns. The window is tested on
            // CreatedOn, so a row uploaded with a CreatedOn older than the last anchor is never
            // returned here and reaches other clients only if its ModifiedOn falls inside a window
            // of the updates query.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectIncrementalDeletesCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DNDReasonCode') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Deleted keys for this table, returned only after initialization and only inside the
            // anchor window, leaving out tombstones written by the requesting client.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            // Same gating flag: 0 or NULL suppresses every tombstone, so a fresh client relies on
            // the inserts query alone.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(_DMLSQLParameter);

            // 
            // SelectIncrementalUpdatesCommand
            // 
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" +
    "ifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DND" +
    "ReasonCode WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <" +
    "= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND (" +
    "[ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Mirrors the digit patterns updates query: ModifiedOn in the window, a row older than
            // the window or created by the requester and changed by another client, and not last
            // modified by the requester. A row that another client both created and modified
            // inside one window goes out only through the inserts query, because its CreatedOn is
            // after the last anchor.
            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // Used both in the creator test and in the modifier exclusion.
            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(_DMLSQLParameter);

            _DMLSQLParameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);

            SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(_DMLSQLParameter);

            #endregion
            // Returned to the caller without being shared, like the other adapter.
            return SyncAdapter_tblConfig_DNDReasonCode_ServiceSyncAdapter;
        }
    }
}
