/*
 * Builds Sync Framework server adapters for two tables, each holding eight SQL Server commands
 * that apply client changes to the server and select server changes for a client. Each method
 * returns a new SyncAdapter with fresh SqlCommand objects and no connection attached, so nothing
 * is shared between calls. Change detection is by time: CreatedOn and ModifiedOn mark inserts and
 * updates, while deletes leave rows in tblConfig_DeleteTracking that the delete, conflict and
 * incremental delete queries all read. The client id written when a change is applied is filtered
 * out when changes are selected, so a client does not get its own changes back. The second method
 * follows the first's pattern with a single-column key.
 */
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.Common;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        
        /// <summary>
        /// Builds the adapter for the member table, whose key is the pair FKEmployee and
        /// FKEmployeeGroup; every WHERE clause and tombstone lookup below matches on both columns,
        /// so a change to one member row never touches another row of the same group or employee.
        /// </summary>
        public static SyncAdapter Get_tblConfig_EmployeeGroupMembersAdapter()
        {
            SyncAdapter SyncAdapter0 = new SyncAdapter();
            // Each of the eight slots gets its own SqlCommand; the IDbCommand casts only match the
            // adapter's property types, while the T-SQL text and SqlParameter objects set below
            // tie the commands to SQL Server.
            SyncAdapter0.InsertCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.UpdateCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.DeleteCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectConflictDeletedRowsCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectConflictUpdatedRowsCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectIncrementalInsertsCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectIncrementalDeletesCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectIncrementalUpdatesCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            // The adapter is matched to the synchronized table by this name, so it has to equal
            // the table name the sync group uses.
            SyncAdapter0.TableName = "tblConfig_EmployeeGroupMembers";
            // Applies a client's new row. CreatedByClientId comes from @sync_client_id rather than
            // from the row, stamping the server row with the uploading client; the incremental
            // insert query later skips rows carrying that id, so the same client does not download
            // its own insert. The row count is captured in the same batch directly after the
            // INSERT, since any following statement resets @@rowcount.
            SyncAdapter0.InsertCommand.CommandText = "INSERT INTO [tblConfig_EmployeeGroupMembers] ([FKEmployee], [FKEmployeeGroup], [Cre" +
                "atedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId]) VALUES (@FKEmployee, @FKEmployeeGroup, @CreatedOn, @CreatedBy, @Mod" +
                "ifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count " +
                "= @@rowcount;";
            SyncAdapter0.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Parameters with a source column take their value from the matching column of the
            // changed row; sizes follow the column types, 16 bytes for a uniqueidentifier and 8
            // for datetime, and NVarChar 255 caps CreatedBy and ModifiedBy. SqlClient binds by
            // name, so the order of the Add calls does not matter.
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The @sync_ parameters carry no source column; they are filled by name from session
            // values, not from the row.
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output parameter receiving @@rowcount; a value of 0 tells the caller that nothing
            // was applied.
            System.Data.SqlClient.SqlParameter SqlParameter0 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            SqlParameter0.Direction = System.Data.ParameterDirection.Output;
            SyncAdapter0.InsertCommand.Parameters.Add(SqlParameter0);
            // Applies a client edit only if the server row has not changed since the client last
            // downloaded, meaning ModifiedOn is at or before @sync_last_received_anchor, or when
            // @sync_force_write is 1. Example: last anchor 10:00, server row modified at 10:20;
            // the guard fails, no row changes, @sync_row_count is 0 and the edit is reported as
            // not applied. The key columns are not in the SET list, so only the audit columns
            // change. ModifiedByClientId is set to the uploading client, which keeps this edit out
            // of that client's next update download.
            SyncAdapter0.UpdateCommand.CommandText = "UPDATE [tblConfig_EmployeeGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] " +
                "= @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedBy" +
                "ClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([F" +
                "KEmployee] = @FKEmployee AND [FKEmployeeGroup] = @FKEmployeeGroup) AND (@sync_fo" +
                "rce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_cou" +
                "nt = @@rowcount";
            SyncAdapter0.UpdateCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is copied back from the row so an update keeps the row's original
            // creator, which the incremental update query's creator clause reads.
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When this bit is 1 the anchor guard is bypassed and the write happens whatever the
            // server's ModifiedOn is.
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter SqlParameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            SqlParameter1.Direction = System.Data.ParameterDirection.Output;
            SyncAdapter0.UpdateCommand.Parameters.Add(SqlParameter1);
            // Deletes under the same anchor guard as the update, then records a tombstone only if
            // a row was actually removed; when @sync_row_count is 0 no tracking row is written.
            // There is at most one tombstone per table and key pair: a first delete inserts it,
            // and a later delete of the same key, for instance after the row was inserted again,
            // updates the existing one with the new client id and resets DeletedOn to the column
            // default. Because incremental deletes filter on DeletedOn inside the anchor window, a
            // tombstone is only sent if that default falls in a later window.
            SyncAdapter0.DeleteCommand.CommandText = "DELETE FROM [tblConfig_EmployeeGroupMembers] WHERE ([FKEmployee] = @FKEmployee AND" +
                " [FKEmployeeGroup] = @FKEmployeeGroup) AND (@sync_force_write = 1 OR ([ModifiedO" +
                "n] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXIST" +
                "S(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_Dele" +
                "teTracking] WHERE ([Tablename] = \'tblConfig_EmployeeGroupMembers\') AND ([Deleted" +
                "RecordId1] = @FKEmployee) AND ([DeletedRecordId2] = @FKEmployeeGroup)) BEGIN INS" +
                "ERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedR" +
                "ecordId2], [DeletedByClientId]) VALUES (\'tblConfig_EmployeeGroupMembers\', @FKEmp" +
                "loyee, @FKEmployeeGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_Delete" +
                "Tracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblCon" +
                "fig_EmployeeGroupMembers\') AND ([DeletedRecordId1] = @FKEmployee) AND ([DeletedRe" +
                "cordId2] = @FKEmployeeGroup) END END";
            SyncAdapter0.DeleteCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            // @sync_client_id becomes DeletedByClientId, which the incremental delete query uses
            // to keep the deleting client from receiving its own delete.
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter SqlParameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            SqlParameter2.Direction = System.Data.ParameterDirection.Output;
            SyncAdapter0.DeleteCommand.Parameters.Add(SqlParameter2);
            // Looks up the tombstone for a key, so that when an apply touched no row a deleted
            // server row can be told apart from one that was changed; DeletedOn gives the deletion
            // time.
            SyncAdapter0.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_Delete" +
                "Tracking WHERE (Tablename = \'tblConfig_EmployeeGroupMembers\') AND ([DeletedRecor" +
                "dId1] = @FKEmployee) AND ([DeletedRecordId2] = @FKEmployeeGroup)";
            SyncAdapter0.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Only the two key columns are bound, both taken from the row that failed to apply.
            SyncAdapter0.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            SyncAdapter0.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            // Returns the current server row for the key, with every column the insert and update
            // use, for comparison with the client's change.
            SyncAdapter0.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKEmployee], [FKEmployeeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeGr" +
                "oupMembers WHERE ([FKEmployee] = @FKEmployee AND [FKEmployeeGroup] = @FKEmployee" +
                "Group)";
            SyncAdapter0.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            SyncAdapter0.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            // Selects rows created in the half-open window after @sync_last_received_anchor up to
            // and including @sync_new_received_anchor, so a row created exactly at the old anchor
            // was sent in the previous window and is not sent again. The IS NULL branch is needed
            // because NULL <> @sync_client_id is unknown, which would drop rows that have no
            // creating client.
            SyncAdapter0.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKEmployee], [FKEmployeeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeGr" +
                "oupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @" +
                "sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [Create" +
                "dByClientId] is NULL))";
            SyncAdapter0.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The three session values bound here are the query's only inputs; it reads no columns
            // of a changed row.
            SyncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SyncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns tombstones shaped like the table's key, aliasing DeletedRecordId1 and
            // DeletedRecordId2 back to the key column names so the client can find the rows to
            // delete. The @sync_initialized = 1 term makes the whole predicate false for an
            // uninitialized client; example: a sync with initialized 0 returns nothing even if
            // tombstones exist in the window.
            SyncAdapter0.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKEmployee], [DeletedRecordId2] as [FKEmployeeGroup" +
                "], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_Employ" +
                "eeGroupMembers\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initial" +
                "ized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_n" +
                "ew_received_anchor)";
            SyncAdapter0.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Bit from the session; 0 switches off the delete query above.
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // CreatedOn <= @sync_last_received_anchor keeps rows created inside the current window
            // out of the update set. Take a last anchor of 10:00 and a new anchor of 11:00, with a
            // row created at 10:30 and edited at 10:45: it is sent once, as an insert, and not
            // also as an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            SyncAdapter0.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKEmployee], [FKEmployeeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeGr" +
                "oupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= " +
                "@sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([M" +
                "odifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Worked case for the update filter, window 10:00 to 11:00: client A creates a row at
            // 10:30 and client B edits it at 10:45, leaving CreatedByClientId A and
            // ModifiedByClientId B. For A, CreatedOn is after the last anchor, but the creator
            // clause holds and ModifiedByClientId differs from A, so A gets the row as an update;
            // for B the outer ModifiedByClientId test fails, so B does not get its own edit back.
            // A row with a NULL creator made inside the window matches neither branch and arrives
            // only as an insert.
            SyncAdapter0.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SyncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return SyncAdapter0;
        }
        
        /// <summary>
        /// Builds the adapter for the response table, keyed by the single column Pkey; its
        /// tombstones use only DeletedRecordId1, so every lookup here matches on the table name and
        /// that one column.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Exchange_ResponseAdapter()
        {
            SyncAdapter SyncAdapter0 = new SyncAdapter();
            SyncAdapter0.InsertCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.UpdateCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.DeleteCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectConflictDeletedRowsCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectConflictUpdatedRowsCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectIncrementalInsertsCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectIncrementalDeletesCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            SyncAdapter0.SelectIncrementalUpdatesCommand = (System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand());
            // As with the member adapter, this has to equal the synchronized table's name.
            SyncAdapter0.TableName = "tblConfig_Exchange_Response";
            // Same shape as the member insert, with the template columns Description, Body, isHTML
            // and Last_Modified added; Pkey comes from the client row, so client and server hold
            // the same key after upload.
            SyncAdapter0.InsertCommand.CommandText = "INSERT INTO [tblConfig_Exchange_Response] ([Pkey], [Description], [Body], [isHTML" +
                "], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Creat" +
                "edByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Description, @Body, @isHTML" +
                ", @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client" +
                "_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            SyncAdapter0.InsertCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For variable-length types the parameter size limits what is sent, so a Description
            // longer than 50 characters is cut to that length.
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
            // NText at the ntext maximum size, so the parameter does not limit the length of Body.
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Body", System.Data.SqlDbType.NText, 1073741823, "Body"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isHTML", System.Data.SqlDbType.Bit, 1, "isHTML"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Fills CreatedByClientId in the statement above, so it has no source column.
            SyncAdapter0.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter SqlParameter0 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            SqlParameter0.Direction = System.Data.ParameterDirection.Output;
            SyncAdapter0.InsertCommand.Parameters.Add(SqlParameter0);
            // Same anchor guard as the member update; here the SET list also carries the four
            // template columns and leaves Pkey untouched. A zero row count results both when the
            // guard fails and when no row has this Pkey; the conflict selects below tell these
            // apart by checking the live table and the tombstones.
            SyncAdapter0.UpdateCommand.CommandText = @"UPDATE [tblConfig_Exchange_Response] SET [Description] = @Description, [Body] = @Body, [isHTML] = @isHTML, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            SyncAdapter0.UpdateCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Body", System.Data.SqlDbType.NText, 1073741823, "Body"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isHTML", System.Data.SqlDbType.Bit, 1, "isHTML"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            SyncAdapter0.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter SqlParameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            SqlParameter1.Direction = System.Data.ParameterDirection.Output;
            SyncAdapter0.UpdateCommand.Parameters.Add(SqlParameter1);
            // Single-key form of the member delete: the tombstone is matched and written on
            // Tablename and DeletedRecordId1 only. With @sync_force_write 0 and a server row
            // modified after the last anchor, nothing is deleted and no tombstone is written, so
            // the row stays in place and the count of 0 reports the delete as not applied.
            SyncAdapter0.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Exchange_Response] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Exchange_Response') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Exchange_Response', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Exchange_Response') AND ([DeletedRecordId1] = @Pkey) END END";
            SyncAdapter0.DeleteCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            SyncAdapter0.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter SqlParameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            SqlParameter2.Direction = System.Data.ParameterDirection.Output;
            SyncAdapter0.DeleteCommand.Parameters.Add(SqlParameter2);
            // Returns the tombstone and its deletion time for this Pkey, if one exists.
            SyncAdapter0.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_Exchange_Response\') AND ([DeletedRecordId1] = @Pkey)";
            SyncAdapter0.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the whole live row, Body included, for the key that failed to apply.
            SyncAdapter0.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Description], [Body], [isHTML], [Last_Modified], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId" +
                "] FROM tblConfig_Exchange_Response WHERE ([Pkey] = @Pkey)";
            SyncAdapter0.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Same half-open window and creator filter as the member insert query. Example: last
            // anchor 10:00, new anchor 11:00; a template created at 11:00 by another client is
            // included, while one created at 10:00 is not, since it fell in the previous window.
            SyncAdapter0.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Description], [Body], [isHTML], [Last_Modified], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId" +
                "] FROM tblConfig_Exchange_Response WHERE (([CreatedOn] > @sync_last_received_anch" +
                "or AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @syn" +
                "c_client_id OR [CreatedByClientId] is NULL))";
            SyncAdapter0.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SyncAdapter0.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Aliases DeletedRecordId1 to Pkey so each returned row carries the key of the
            // template to remove; as for members, an uninitialized client receives no deletes, and
            // a delete made by this client is filtered out by DeletedByClientId.
            SyncAdapter0.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_Exchange_Response\') AND ([DeletedByClientId] <> @sync" +
                "_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anc" +
                "hor AND [DeletedOn] <= @sync_new_received_anchor)";
            SyncAdapter0.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SyncAdapter0.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created inside the current window are left to the insert query, so a template
            // that is both created and edited in one window reaches the client only once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            SyncAdapter0.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Description], [Body], [isHTML], [Last_Modified], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId" +
                "] FROM tblConfig_Exchange_Response WHERE (([ModifiedOn] > @sync_last_received_an" +
                "chor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByCli" +
                "entId] is NULL))";
            // The outer ModifiedByClientId test keeps a client from receiving its own edits, and
            // its IS NULL branch keeps rows that no client modified, which <> alone would drop.
            // The window bounds match the insert query, so an edit at exactly the old anchor was
            // already sent in the previous window.
            SyncAdapter0.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            SyncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SyncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SyncAdapter0.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return SyncAdapter0;
        }
    }
}
