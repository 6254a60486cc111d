/*
 * Builds SqlDataAdapter objects for membership tables, each of which links a device list to a
 * group through a pair of uniqueidentifier foreign keys, and saves DataTable changes through them.
 * When the caller gives no connection or transaction, the Get overloads supply a new connection or
 * a null transaction. They end in a two-argument builder that attaches one connection and
 * transaction to the select, insert, update and delete commands. Each Update overload finishes in
 * SqlDataAdapter.Update, either on an adapter it builds and disposes with its connection, or on
 * the caller's connection and transaction. Warning 1591 is silenced for the public members.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.DataAdapters {
    
    
    public partial class Tables {
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // All four command objects exist before any is configured, so each section below only
            // fills in text, command type, the shared connection and transaction, and parameters.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            dataAdapter.SelectCommand.CommandText = @"SELECT [FKExtensionGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_ExtensionGroup_Members";
            // The query above has no WHERE clause, so a Fill through this adapter loads every row
            // of the table; its seven columns are the same ones the insert and update parameters
            // write back.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            // Each command in this builder receives this same connection and transaction. A null
            // transaction leaves the commands outside any explicit transaction; a non-null one
            // must have been started on this connection, or SqlClient refuses to execute the
            // command.
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKExtensionGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_ExtensionGroup_Members] WHERE [FKExtensionGroup] = @FKExtensionGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_ExtensionGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKExtensionGroup] = @FKExtensionGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_ExtensionGroup_Members] ([FKExtensionGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKExtensionGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            // The insert text above is an upsert keyed on FKExtensionGroup plus FKDeviceList. When
            // that pair is already stored, only Pkey, the two timestamps and the two user columns
            // are overwritten; otherwise a full row is added. So a new DataRow for group G and
            // device list D, with (G, D) already in the table, rewrites that row instead of adding
            // a second one. Two added DataRows with the same pair end as one stored row holding
            // the later row's values.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // Each parameter's last argument names the DataTable column it is read from, and for
            // an added row the adapter takes the current values. The two key parameters steer the
            // IF EXISTS branch and the WHERE clauses.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            // The size of 255 bounds the text sent for CreatedBy and ModifiedBy; a longer string
            // is truncated to 255 characters rather than rejected.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // 
            // UpdateCommand
            // 
            dataAdapter.UpdateCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_ExtensionGroup_Members] WHERE [FKExtensionGroup] = @Original_FKExtensionGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKExtensionGroup] = @FKExtensionGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKExtensionGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_ExtensionGroup_Members] WHERE [FKExtensionGroup] = @FKExtensionGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_ExtensionGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKExtensionGroup] = @FKExtensionGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_ExtensionGroup_Members] ([FKExtensionGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKExtensionGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            // The update text above works in two steps. It first deletes the row stored under the
            // key the DataRow had before editing, and the NOT clause limits that to rows whose key
            // actually changed. It then upserts at the current key. Trace: a row loaded as (G, D1)
            // and edited to (G, D2) deletes (G, D1), then inserts (G, D2), or updates it in place
            // if (G, D2) was already stored, merging the two. A row with only ModifiedOn edited
            // keeps (G, D1), skips the delete and updates in place.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            // These seven parameters read the row's current values and feed the upsert half of the
            // batch, with the same bindings the insert command uses.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The Original_ parameters read the same key columns from the row's Original version,
            // the values it had when loaded or last accepted, which is how the delete step still
            // finds the old row after its key has been edited. Without this SourceVersion they
            // would read the current key, and the delete's WHERE clause could never match.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup")).SourceVersion = System.Data.DataRowVersion.Original;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = System.Data.DataRowVersion.Original;
            // 
            // DeleteCommand
            // 
            dataAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_ExtensionGroup_Members] WHERE [FKExtensionGroup] = @FKExtensionGroup AND [FKDeviceList] = @FKDeviceList";
            // The delete above matches on the key pair alone, with no comparison of Pkey or
            // timestamps, so it removes whatever is stored under that pair. If nothing matches,
            // zero rows are affected and SqlDataAdapter.Update raises DBConcurrencyException for
            // that row unless ContinueUpdateOnError is set.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            // For a deleted row the adapter reads these key parameters from its Original version,
            // since a deleted DataRow has no current values.
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            // Nothing here opens the connection. Fill and Update open a closed connection for the
            // duration of the call and close it again, so the caller only needs to open it to
            // share it across calls or to start a transaction.
            return dataAdapter;
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_ExtensionGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_ExtensionGroup_Members(System.Data.DataTable table) {
            // This overload builds its own adapter and is responsible for releasing it, unlike the
            // overload that takes a connection and transaction.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter();
            // Disposing SelectCommand.Connection releases the connection the other commands use
            // too, since the builders in this file hand all four commands one connection object.
            // The using blocks unwind in reverse, disposing the adapter before the connection, and
            // both run even when Update throws.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                // Delegates to the adapter overload, which does the actual row-by-row save.
                Update_tblSecurity_DeviceList_ExtensionGroup_Members(table, dataAdapter);
            }
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_ExtensionGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_ExtensionGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // The caller's connection and transaction are used but never disposed here, so several
            // tables can be saved inside one transaction that the caller later commits or rolls
            // back.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_ExtensionGroup_Members(table, dataAdapter);
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_ExtensionGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_ExtensionGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // Update walks the table's changed rows: Added rows go to the insert command, Modified
            // rows to the update command and Deleted rows to the delete command, while unchanged
            // rows are skipped. An empty table, or one with no pending changes, sends nothing. By
            // default each row's changes are accepted once its command succeeds, so the current
            // values become the new Original ones and a deleted row leaves the table.
            adapter.Update(table);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter() {
            // Creates a fresh, closed connection from the shared connection string and passes a
            // null transaction. Whoever receives the adapter owns that connection and must dispose
            // it, as the single-argument update overload below does.
            return Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection) {
            // Fills in a null transaction, so the commands run on the given connection outside any
            // explicit transaction.
            return Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter(connection, null);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // Builds the same set of commands as the extension-group builder, but for the table
            // keyed by FKDeviceList plus FKIQueueActionGroup; here FKDeviceList comes first in
            // every column list and WHERE clause.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            dataAdapter.SelectCommand.CommandText = @"SELECT [FKDeviceList], [FKIQueueActionGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_iQueueActionGroup_Members";
            // The select above loads all rows unfiltered, in the column order the DataTable will
            // receive.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            // Connection and transaction are shared by all four commands, so disposing one
            // command's connection ends it for the others too.
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKDeviceList] , [FKIQueueActionGroup] FROM [tblSecurity_DeviceList_iQueueActionGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueActionGroup] = @FKIQueueActionGroup) UPDATE [tblSecurity_DeviceList_iQueueActionGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueActionGroup] = @FKIQueueActionGroup ELSE INSERT INTO [tblSecurity_DeviceList_iQueueActionGroup_Members] ([FKDeviceList], [FKIQueueActionGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKIQueueActionGroup, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            // Upsert on the (FKDeviceList, FKIQueueActionGroup) pair: an existing pair has its
            // Pkey, timestamps and user columns replaced and a new pair is inserted, so re-adding
            // an existing membership overwrites it.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // Parameter names must match the @ placeholders in the text above, and each source
            // column is looked up by name in the DataTable, spelled FKIQueueActionGroup with a
            // capital I.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKIQueueActionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueActionGroup"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The timestamps are written exactly as the DataRow holds them; nothing in these
            // commands fills CreatedOn or ModifiedOn from the server clock.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // 
            // UpdateCommand
            // 
            dataAdapter.UpdateCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_iQueueActionGroup_Members] WHERE [FKDeviceList] = @Original_FKDeviceList AND [FKIQueueActionGroup] = @Original_FKIQueueActionGroup AND NOT ([FKDeviceList] = @FKDeviceList AND [FKIQueueActionGroup] = @FKIQueueActionGroup); IF EXISTS(SELECT [FKDeviceList] , [FKIQueueActionGroup] FROM [tblSecurity_DeviceList_iQueueActionGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueActionGroup] = @FKIQueueActionGroup) UPDATE [tblSecurity_DeviceList_iQueueActionGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueActionGroup] = @FKIQueueActionGroup ELSE INSERT INTO [tblSecurity_DeviceList_iQueueActionGroup_Members] ([FKDeviceList], [FKIQueueActionGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKIQueueActionGroup, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            // The update uses the same two steps: it deletes at the original pair when that
            // differs from the current pair, then upserts at the current pair. Trace with device
            // list D and action groups A1 and A2: a row moved from (D, A1) to (D, A2) removes (D,
            // A1) and writes (D, A2), while a row whose key is untouched hits only the UPDATE
            // branch.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKIQueueActionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueActionGroup"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The Original_ parameters carry the pre-edit key, so the delete step can find the row
            // as it is stored before this batch runs.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = System.Data.DataRowVersion.Original;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKIQueueActionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueActionGroup")).SourceVersion = System.Data.DataRowVersion.Original;
            // 
            // DeleteCommand
            // 
            dataAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_iQueueActionGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueActionGroup] = @FKIQueueActionGroup";
            // Deletion is by key pair only; a row already gone from the database leaves zero rows
            // affected, which the adapter reports as a concurrency failure.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKIQueueActionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueActionGroup"));
            return dataAdapter;
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_iQueueActionGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_iQueueActionGroup_Members(System.Data.DataTable table) {
            // Uses the parameterless builder, so the adapter runs on a new connection with no
            // transaction, and this method disposes both when done.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter();
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                // With no transaction, each row is committed as its command runs. If the third of
                // five changed rows fails, Update stops and throws by default; the first two stay
                // written in the database and the rest stay pending in the table.
                Update_tblSecurity_DeviceList_iQueueActionGroup_Members(table, dataAdapter);
            }
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_iQueueActionGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_iQueueActionGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // Passing the caller's transaction ties these writes to it; the caller keeps ownership
            // and must commit, roll back and dispose it.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblSecurity_DeviceList_iQueueActionGroup_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_iQueueActionGroup_Members(table, dataAdapter);
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_iQueueActionGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_iQueueActionGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // A thin wrapper over SqlDataAdapter.Update that lets callers reuse one adapter for
            // several saves; it returns nothing, so the affected row count is not passed back.
            adapter.Update(table);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter() {
            // Built the same way as the action-group parameterless builder: a new closed
            // connection from the connection string and a null transaction, both left for the
            // caller to release.
            return Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection) {
            // Defaults the transaction to null and delegates to the two-argument builder.
            return Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter(connection, null);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // Builds the commands for the table keyed by FKDeviceList plus
            // FKiQueueVoiceCallBackQueueGroup. The second key is spelled with a lowercase i,
            // unlike FKIQueueActionGroup, and every parameter and source column here uses that
            // spelling.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            dataAdapter.SelectCommand.CommandText = @"SELECT [FKDeviceList], [FKiQueueVoiceCallBackQueueGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members";
            // The select is unfiltered, so a Fill loads the whole table in these seven columns.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKDeviceList] , [FKiQueueVoiceCallBackQueueGroup] FROM [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @FKiQueueVoiceCallBackQueueGroup) UPDATE [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @FKiQueueVoiceCallBackQueueGroup ELSE INSERT INTO [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] ([FKDeviceList], [FKiQueueVoiceCallBackQueueGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKiQueueVoiceCallBackQueueGroup, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            // Upsert on the (FKDeviceList, FKiQueueVoiceCallBackQueueGroup) pair: if device list D
            // is already a member of group V, the insert rewrites that row's non-key columns
            // instead of adding another.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKiQueueVoiceCallBackQueueGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKiQueueVoiceCallBackQueueGroup"));
            // Pkey is written as a plain value and is not part of the lookup; the stored row is
            // found only by the two foreign keys, so a Pkey that differs from the stored one
            // replaces it.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // 
            // UpdateCommand
            // 
            dataAdapter.UpdateCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] WHERE [FKDeviceList] = @Original_FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @Original_FKiQueueVoiceCallBackQueueGroup AND NOT ([FKDeviceList] = @FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @FKiQueueVoiceCallBackQueueGroup); IF EXISTS(SELECT [FKDeviceList] , [FKiQueueVoiceCallBackQueueGroup] FROM [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @FKiQueueVoiceCallBackQueueGroup) UPDATE [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @FKiQueueVoiceCallBackQueueGroup ELSE INSERT INTO [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] ([FKDeviceList], [FKiQueueVoiceCallBackQueueGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKiQueueVoiceCallBackQueueGroup, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            // The update again deletes, then upserts: the old pair is removed only when the key
            // was edited, and the new pair is inserted or updated. Moving D from group V1 to V2
            // deletes (D, V1) and writes (D, V2); if (D, V2) already existed, that row takes this
            // row's values and the two memberships become one.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKiQueueVoiceCallBackQueueGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKiQueueVoiceCallBackQueueGroup"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // These read the row's Original key values, while the other seven parameters use the
            // default Current version.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = System.Data.DataRowVersion.Original;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKiQueueVoiceCallBackQueueGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKiQueueVoiceCallBackQueueGroup")).SourceVersion = System.Data.DataRowVersion.Original;
            // 
            // DeleteCommand
            // 
            dataAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKiQueueVoiceCallBackQueueGroup] = @FKiQueueVoiceCallBackQueueGroup";
            // Deletes by key pair only, using the original values of a deleted row; zero affected
            // rows makes Update report a concurrency error for that row.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKiQueueVoiceCallBackQueueGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKiQueueVoiceCallBackQueueGroup"));
            // Nothing is executed yet; the commands run only when Fill or Update is called on the
            // returned adapter.
            return dataAdapter;
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members(System.Data.DataTable table) {
            // A self-contained save: it builds an adapter on a fresh connection, runs the update
            // and disposes both the adapter and the connection.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter();
            // Disposing the select command's connection is enough, since all four commands hold
            // the same connection object.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members(table, dataAdapter);
            }
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // Builds a fresh adapter on every call; the connection and transaction remain the
            // caller's to manage.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members(table, dataAdapter);
        }
        
        /// <summary>
        ///Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members method
        ///</summary>
        public static void Update_tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // One command is sent per changed row; because the insert and update commands are
            // upserts, saving a row whose key pair is already stored updates that row rather than
            // adding another.
            adapter.Update(table);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter() {
            // Creates a new closed connection from the connection string and passes a null
            // transaction; the caller owns the connection and must dispose it.
            return Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        ///Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter method
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection) {
            // Defaults the transaction to null, so the commands run on the given connection
            // without an explicit transaction.
            return Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter(connection, null);
        }
    }
}
