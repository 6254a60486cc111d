/*
 * Builds Sync Framework SyncAdapter objects for two lookup tables, tblLookup_Country and
 * tblLookup_NodeType, each from its own static factory method of the partial SyncAdapters class.
 * Each adapter pairs SQL that applies a client's inserts, updates and deletes on the server with
 * SQL that selects the server changes a client should download between two anchors. Change
 * detection relies on each row's CreatedOn and ModifiedOn columns and its client-id columns.
 * Deletes are recorded as tombstones in the shared tblConfig_DeleteTracking table, keyed by table
 * name and integer key. The two methods have the same layout and differ in their table name and in
 * one column: Code for countries, FKNodeFamily for node types.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
    
    public partial class SyncAdapters
    {
        
        public static SyncAdapter Get_tblLookup_CountryAdapter()
        {
            // A separate adapter and separate SqlCommand and parameter objects are built on each
            // call, so changing one returned adapter does not affect adapters returned by other
            // calls.
            SyncAdapter tblLookup_CountryAdapter = new SyncAdapter();
            // The commands are created before any CommandText, CommandType or parameter is set,
            // because every later line dereferences these properties.
            tblLookup_CountryAdapter.InsertCommand = new SqlCommand();
            tblLookup_CountryAdapter.UpdateCommand = new SqlCommand();
            tblLookup_CountryAdapter.DeleteCommand = new SqlCommand();
            tblLookup_CountryAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblLookup_CountryAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblLookup_CountryAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblLookup_CountryAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // TableName identifies the table to the sync runtime. The delete, conflict and
            // delete-query SQL below repeat the same name as a string literal in their
            // tblConfig_DeleteTracking filters, so a rename has to change both places.
            tblLookup_CountryAdapter.TableName = "tblLookup_Country";
            // The insert fills CreatedByClientId from @sync_client_id, the client whose change is
            // being applied, while ModifiedByClientId comes from the incoming row. The inserts
            // query below filters on CreatedByClientId, so a row uploaded by client A is not
            // offered back to A as an insert. @sync_row_count is set from @@rowcount immediately
            // after the INSERT, before another statement could reset it.
            tblLookup_CountryAdapter.InsertCommand.CommandText = "INSERT INTO [tblLookup_Country] ([PKey], [Name], [Code], [CreatedOn], [CreatedBy" +
                "], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (" +
                "@PKey, @Name, @Code, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_clie" +
                "nt_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // CommandType.Text sends the string as a batch of SQL statements, not as the name of a
            // stored procedure.
            tblLookup_CountryAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // A parameter built with a source column, here PKey, takes its value from that column
            // of the row being applied. The sizes follow the SqlDbType widths: 4 bytes for Int, 8
            // for DateTime and 16 for UniqueIdentifier.
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            // Code is sent as NVarChar with Size 2. For variable-length types, Size caps how much
            // of the value the parameter carries, so a longer code would not reach the server in
            // full.
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 2, "Code"));
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is bound by name from the row. The order of the Add calls does
            // not matter, because the batch refers to its parameters by name.
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column. Like the other @sync_ parameters, its value is
            // supplied by the sync session for the client being synchronized, not by the row.
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is an output parameter, so the count set inside the batch comes back
            // to the caller after execution.
            System.Data.SqlClient.SqlParameter paramInsert_tblLookup_CountrySyncrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramInsert_tblLookup_CountrySyncrowcount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_CountryAdapter.InsertCommand.Parameters.Add(paramInsert_tblLookup_CountrySyncrowcount);
            // The update is guarded: it changes the row only when @sync_force_write is 1 or the
            // server's ModifiedOn is not later than the client's last received anchor. Example:
            // the client last received changes at 10:00 and the server row was modified at 10:03;
            // with force write 0 the WHERE matches nothing, @sync_row_count is 0 and the server
            // copy is kept. ModifiedByClientId is set to @sync_client_id, so the updates query
            // will not send this change back to the same client.
            tblLookup_CountryAdapter.UpdateCommand.CommandText = "UPDATE [tblLookup_Country] SET [Name] = @Name, [Code] = @Code, [CreatedOn] = @Cre" +
                "atedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @Mod" +
                "ifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_c" +
                "lient_id WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @s" +
                "ync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblLookup_CountryAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 2, "Code"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the incoming row, while
            // the applying client is recorded through @sync_client_id in ModifiedByClientId.
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write is a bit: 1 lets the update overwrite the row whatever its
            // ModifiedOn, and 0 keeps the anchor check in force.
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor is declared as DateTime because it is compared with ModifiedOn, so the
            // anchors passed in have to be date-time values.
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The row count is captured in the same batch right after the UPDATE, because
            // @@rowcount reflects only the statement just before it.
            System.Data.SqlClient.SqlParameter paramUpdate_tblLookup_CountrySyncrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramUpdate_tblLookup_CountrySyncrowcount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_CountryAdapter.UpdateCommand.Parameters.Add(paramUpdate_tblLookup_CountrySyncrowcount);
            // The delete only runs when the server row has not changed since the client's last
            // received anchor, or when @sync_force_write is 1. A @sync_row_count of 0 tells Sync
            // Framework that a conflict occurred rather than a delete. The tombstone step keeps at
            // most one tracking row per table and key. If a row for that key already exists,
            // DeletedByClientId is reassigned, so the client that deleted last is the one left out
            // of the next delete download. DeletedOn is reset to its default by the update branch.
            tblLookup_CountryAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblLookup_Country] WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblLookup_Country') AND ([DeletedRecordIdTypeInt1] = @PKey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES ('tblLookup_Country', @PKey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblLookup_Country') AND ([DeletedRecordIdTypeInt1] = @PKey) END END";
            // Only the key is bound from the row. The guard values, the tombstone's client and the
            // row count all travel in session parameters.
            tblLookup_CountryAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_CountryAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            tblLookup_CountryAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_CountryAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblLookup_CountryAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The output count is the number of rows the DELETE removed. It is set before the
            // tracking IF block runs, so the later INSERT or UPDATE on tblConfig_DeleteTracking
            // does not change what is reported.
            System.Data.SqlClient.SqlParameter paramDel_tblLookup_CountrySyncrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramDel_tblLookup_CountrySyncrowcount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_CountryAdapter.DeleteCommand.Parameters.Add(paramDel_tblLookup_CountrySyncrowcount);
            // Looks up the tombstone for one key in tblConfig_DeleteTracking together with its
            // DeletedOn. This lets a write that found no row be told apart from one that met a row
            // already deleted on the server.
            tblLookup_CountryAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE" +
                " (Tablename = \'tblLookup_Country\') AND ([DeletedRecordIdTypeInt1] = @PKey)";
            tblLookup_CountryAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_CountryAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            // Returns the server's current copy of the row with the given PKey, so a guarded
            // update or delete that changed nothing can be compared with it. An empty result means
            // no row with that key exists.
            tblLookup_CountryAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [PKey], [Name], [Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_Country WHERE ([PKey" +
                "] = @PKey)";
            tblLookup_CountryAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_CountryAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            // New rows are chosen by CreatedOn inside the window (last, new], where the lower
            // bound is exclusive and the upper bound inclusive. With a window from 10:00 to 10:05,
            // a row created at 10:00 is skipped and one created at 10:05 is sent. Rows created by
            // the requesting client are left out. A NULL CreatedByClientId passes through the
            // explicit IS NULL test, because <> alone is never true against NULL.
            tblLookup_CountryAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [PKey], [Name], [Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_Country WHERE (([Cr" +
                "eatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_ancho" +
                "r) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblLookup_CountryAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // These parameters carry no source column, since the query reads the server table
            // rather than a client row.
            tblLookup_CountryAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_CountryAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_CountryAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletes come from the tombstone table, with DeletedRecordIdTypeInt1 renamed to PKey
            // so the result carries the adapter's key column. When @sync_initialized is 0, the AND
            // makes the whole filter false and no deletes are returned. Otherwise the same (last,
            // new] window applies to DeletedOn, and the client recorded as the deleter is skipped.
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordIdTypeInt1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblLookup_Country') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_CountryAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // CreatedOn <= last anchor excludes rows created inside the current window. Those rows
            // already travel as inserts, so a row created and then edited between 10:00 and 10:05
            // is sent once, as an insert, not as both an insert and an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblLookup_CountryAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [PKey], [Name], [Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_Country WHERE (([Mo" +
                "difiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anc" +
                "hor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @" +
                "sync_client_id OR [ModifiedByClientId] is NULL))";
            tblLookup_CountryAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // Example for a window from 10:00 to 10:05: client A creates a row at 10:01 and client
            // B edits it at 10:03. A receives it from this query as an update, because
            // CreatedByClientId is A and ModifiedByClientId is B. B is skipped, since
            // ModifiedByClientId equals B. A third client C receives it only through the inserts
            // query. A row created inside the window with a NULL CreatedByClientId never passes
            // the equality and goes out only as an insert.
            tblLookup_CountryAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_CountryAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_CountryAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The caller receives an adapter with every command's text and parameters set. No
            // connection is assigned to any command here.
            return tblLookup_CountryAdapter;
        }
        
        /// <summary>
        /// Builds the tblLookup_NodeType adapter the same way as the country adapter, with
        /// FKNodeFamily, an Int, in place of Code, and with tombstones filed under the literal
        /// 'tblLookup_NodeType'.
        /// </summary>
        public static SyncAdapter Get_tblLookup_NodeTypeAdapter()
        {
            SyncAdapter tblLookup_NodeTypeAdapter = new SyncAdapter();
            // As in the country factory, the commands are created first because every following
            // line sets properties on them.
            tblLookup_NodeTypeAdapter.InsertCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.UpdateCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.DeleteCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblLookup_NodeTypeAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The tblConfig_DeleteTracking filters below repeat this name as a literal. The two
            // must agree, or this table's tombstones will not be found by its own delete and
            // conflict queries.
            tblLookup_NodeTypeAdapter.TableName = "tblLookup_NodeType";
            // CreatedByClientId is again filled from @sync_client_id, not from the row, so the
            // inserts query can later skip the uploading client.
            tblLookup_NodeTypeAdapter.InsertCommand.CommandText = "INSERT INTO [tblLookup_NodeType] ([PKey], [Name], [FKNodeFamily], [CreatedOn], [Cre" +
                "atedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VA" +
                "LUES (@PKey, @Name, @FKNodeFamily, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedB" +
                "y, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblLookup_NodeTypeAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            // FKNodeFamily is bound as a 4-byte Int from the row's column of the same name. It is
            // the one parameter where this table's list differs from the country table's.
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNodeFamily", System.Data.SqlDbType.Int, 4, "FKNodeFamily"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter paramInsert_tblLookup_NodeTypeSyncrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramInsert_tblLookup_NodeTypeSyncrowcount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_NodeTypeAdapter.InsertCommand.Parameters.Add(paramInsert_tblLookup_NodeTypeSyncrowcount);
            // This is the same guarded update as for the country table. Example: last received
            // anchor 09:00, server row modified at 09:30 and force write 0, so no row is updated
            // and @sync_row_count reports 0. With force write 1, the same call overwrites the row.
            tblLookup_NodeTypeAdapter.UpdateCommand.CommandText = "UPDATE [tblLookup_NodeType] SET [Name] = @Name, [FKNodeFamily] = @FKNodeFamily, [" +
                "CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [" +
                "ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByC" +
                "lientId] = @sync_client_id WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR (" +
                "[ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblLookup_NodeTypeAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNodeFamily", System.Data.SqlDbType.Int, 4, "FKNodeFamily"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The force-write flag and the last received anchor are the two inputs to the guard in
            // the WHERE clause.
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // @@rowcount is copied into the output parameter directly after the UPDATE, while it
            // still holds that statement's count.
            System.Data.SqlClient.SqlParameter paramUpdate_tblLookup_NodeTypeSyncrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramUpdate_tblLookup_NodeTypeSyncrowcount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_NodeTypeAdapter.UpdateCommand.Parameters.Add(paramUpdate_tblLookup_NodeTypeSyncrowcount);
            // The delete batch has the same shape as the country one: a guarded DELETE, the row
            // count captured, and then an insert or update of the tombstone under
            // 'tblLookup_NodeType'. The tombstone step runs only when a row was actually removed,
            // so a delete stopped by the guard leaves no tombstone.
            tblLookup_NodeTypeAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblLookup_NodeType] WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblLookup_NodeType') AND ([DeletedRecordIdTypeInt1] = @PKey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES ('tblLookup_NodeType', @PKey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblLookup_NodeType') AND ([DeletedRecordIdTypeInt1] = @PKey) END END";
            tblLookup_NodeTypeAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only @PKey comes from the row, because the batch needs none of the deleted row's
            // other columns.
            tblLookup_NodeTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            tblLookup_NodeTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_NodeTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblLookup_NodeTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter paramDel_tblLookup_NodeTypeSyncrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            paramDel_tblLookup_NodeTypeSyncrowcount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_NodeTypeAdapter.DeleteCommand.Parameters.Add(paramDel_tblLookup_NodeTypeSyncrowcount);
            // Finds the tombstone for the given key among this table's entries. Tombstones of
            // other tables with the same integer key are excluded by the Tablename filter.
            tblLookup_NodeTypeAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE" +
                " (Tablename = \'tblLookup_NodeType\') AND ([DeletedRecordIdTypeInt1] = @PKey)";
            tblLookup_NodeTypeAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_NodeTypeAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            // Reads the server's current copy of one node type row by key, including FKNodeFamily,
            // for comparison when a guarded write changed nothing.
            tblLookup_NodeTypeAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [PKey], [Name], [FKNodeFamily], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_NodeType WHERE ([PKey] = @PKey)";
            tblLookup_NodeTypeAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_NodeTypeAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey"));
            // Uses the same (last, new] window on CreatedOn as the country inserts. Example: with
            // last anchor 08:00 and new anchor 08:10, a row created at 08:00 is skipped, a row
            // created at 08:10 is sent, and rows uploaded by the requesting client are skipped
            // either way.
            tblLookup_NodeTypeAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [PKey], [Name], [FKNodeFamily], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_NodeType WH" +
                "ERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_rec" +
                "eived_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] " +
                "is NULL))";
            tblLookup_NodeTypeAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_NodeTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_NodeTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_NodeTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Reads the shared tombstone table filtered to 'tblLookup_NodeType'. With
            // @sync_initialized at 0 no rows are returned, and a tombstone whose DeletedByClientId
            // is NULL still qualifies through the IS NULL test.
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTrac" +
                "king WHERE (Tablename = \'tblLookup_NodeType\') AND ([DeletedByClientId] <> @sync_" +
                "client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_NodeTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created inside the window are left out here, because the insert query already
            // sends them.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblLookup_NodeTypeAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [PKey], [Name], [FKNodeFamily], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_NodeType WH" +
                "ERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_re" +
                "ceived_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClie" +
                "ntId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblLookup_NodeTypeAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // Worked case for the CreatedOn branch, with a window from 12:00 to 12:10. A row
            // created at 11:50 and modified at 12:05 by another client is sent here as an update.
            // The same row created at 12:02 instead goes out as an insert to any client that did
            // not create it.
            tblLookup_NodeTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_NodeTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_NodeTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Nothing is cached between calls, so a second call returns an equal but separate
            // adapter.
            return tblLookup_NodeTypeAdapter;
        }
    }
}
