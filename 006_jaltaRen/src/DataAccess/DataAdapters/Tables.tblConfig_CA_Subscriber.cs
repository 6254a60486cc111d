/*
 * Builds SqlDataAdapters that load and save rows of three tables: a subscriber table keyed by one
 * Pkey GUID, and two membership tables each keyed by a pair of GUIDs. It also adds
 * connection-supplying overloads for a group adapter. Each Get…Adapter method creates select,
 * insert, update and delete commands that all share the one connection and transaction it is
 * given. Each table's Update overloads end in adapter.Update, either on an adapter they build and
 * dispose themselves or on one bound to the caller's connection and transaction. The insert and
 * update texts are upserts, so a row's DataRowState picks which command runs but an existing key
 * does not make a write collide.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    using System.Data;
    using System.Data.SqlClient;
    public partial class Tables {
        /// <summary>
        /// Builds the subscriber adapter around the caller's connection and transaction and neither
        /// opens nor disposes them, so the caller owns both. A null transaction leaves the commands
        /// outside any explicit transaction. A transaction that is passed must belong to this same
        /// connection, because SqlCommand throws when asked to execute with a transaction from
        /// another connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberAdapter(SqlConnection connection, SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Selects the whole table with no filter, so Fill loads every subscriber row. The ten
            // column names become the DataTable columns that the parameters below map to by name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifi" +
    "edBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId] FROM tblConf" +
    "ig_CA_Subscriber";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // All four commands get the same connection and transaction, so a Fill followed by an
            // Update through this adapter runs inside one transaction when one is supplied.
            adapter.SelectCommand.Transaction = transaction;
            // Upsert text: if a row with @Pkey exists, its columns are overwritten, and otherwise
            // a new row is inserted. An Added DataRow whose Pkey is already stored therefore
            // replaces the stored values instead of failing on a duplicate key.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_Subscriber] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_Subscriber] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSubscriberPlan] = @FKSubscriberPlan, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_Subscriber] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSubscriberPlan, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument is the source column: when the adapter runs this command for a
            // row, it copies that row's Pkey value into @Pkey. Size 16 is the byte width of a
            // GUID.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For variable-length strings, Size caps what is sent. A 300-character Name reaches
            // the server as its first 255 characters rather than raising an error.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            // Reporting is capped the same way at 50 characters, so a 60-character value keeps
            // only its first 50.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.VarChar, 50, "Reporting"));
            // Size 8 is the storage width of SQL Server datetime and does not limit the value
            // itself.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
            // The client-id audit columns are GUIDs mapped the same way, and a DBNull in the row
            // is sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The update text is the same upsert, matched on the row's current Pkey only. No
            // original-version parameter is bound, so the row written is the one holding the Pkey
            // value the DataRow carries now.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_Subscriber] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_Subscriber] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSubscriberPlan] = @FKSubscriberPlan, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_Subscriber] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSubscriberPlan], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSubscriberPlan, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These parameters keep the default Current source version, so a Modified row sends
            // its edited values.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.VarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deletes by Pkey alone. For a Deleted row the adapter reads @Pkey from the row's
            // Original version, since a deleted row has no current values. If nothing matches,
            // zero rows are affected and adapter.Update raises DBConcurrencyException unless
            // ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_Subscriber] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter is returned unexecuted, with its connection in whatever state the caller
            // left it. SqlDataAdapter opens a closed connection for Fill or Update and closes it
            // again afterwards.
            return adapter;
        }
        /// <summary>
        /// Self-contained save: takes an adapter from the parameterless overload, writes the
        /// table's pending changes, then disposes the adapter's connection and the adapter even if
        /// Update throws.
        /// </summary>
        public static void Update_tblConfig_CA_Subscriber(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberAdapter();
            // The connection is reached through the select command because all four commands share
            // it. The nested usings dispose the adapter first and the connection last.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_Subscriber(table, adapter);
            }
        }
        /// <summary>
        /// Saves within the caller's connection and transaction and disposes nothing, so the caller
        /// commits or rolls back and closes the connection. Passing one transaction to several
        /// tables' Update overloads makes their writes commit or roll back together.
        /// </summary>
        public static void Update_tblConfig_CA_Subscriber(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberAdapter(connection, transaction);
            Update_tblConfig_CA_Subscriber(table, adapter);
        }
        /// <summary>
        /// Every other Update overload for this table ends here.
        /// </summary>
        public static void Update_tblConfig_CA_Subscriber(DataTable table, SqlDataAdapter adapter) {
            // Rows are sent one at a time by RowState: Added rows use the insert text, Modified
            // rows the update text and Deleted rows the delete text, while Unchanged rows are
            // skipped. After each successful row the adapter calls AcceptChanges on it, so a
            // second call with the same table sends nothing. A failing row throws and stops the
            // loop, leaving that row and later ones with their changes pending.
            adapter.Update(table);
        }
        /// <summary>
        /// Builds the account-code membership adapter on a new connection from
        /// ConnectionUtilty.GetConnectionString() with no transaction. The connection is not opened
        /// here, and the caller owns and must dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter() {
            return Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Binds the adapter to a caller-owned connection without a transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter(SqlConnection connection) {
            return Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter(connection, null);
        }
        /// <summary>
        /// Same layout as the subscriber adapter, but the table's key is the pair FKSubscriber plus
        /// FKAccountCode, so every command matches on both columns.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter(SqlConnection connection, SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKSubscriber], [FKAccountCode], [CreatedOn], [CreatedBy], [ModifiedOn], [M" +
    "odifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Subscribe" +
    "rAccountCodeMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on the key pair. An existing pair only gets its six audit columns
            // overwritten, because the key columns are the match criteria and nothing else is left
            // to set. A new pair is inserted with all eight columns.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKSubscriber] , [FKAccountCode] FROM [tblConfig_CA_SubscriberAccountCodeMembers] WHERE [FKSubscriber] = @FKSubscriber AND [FKAccountCode] = @FKAccountCode) UPDATE [tblConfig_CA_SubscriberAccountCodeMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriber] = @FKSubscriber AND [FKAccountCode] = @FKAccountCode ELSE INSERT INTO [tblConfig_CA_SubscriberAccountCodeMembers] ([FKSubscriber], [FKAccountCode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriber, @FKAccountCode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Insert parameters read the row's Current values whatever their SourceVersion says,
            // so both key values come from the row as it stands.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Same text as the insert command, after a DELETE of the original pair. Changing a key
            // column on a Modified row is a move: the statement looks up the new pair and inserts
            // it if absent, and the old pair is deleted.
            adapter.UpdateCommand.CommandText = @"DELETE FROM [tblConfig_CA_SubscriberAccountCodeMembers] WHERE [FKSubscriber] = @Original_FKSubscriber AND [FKAccountCode] = @Original_FKAccountCode AND NOT ([FKSubscriber] = @FKSubscriber AND [FKAccountCode] = @FKAccountCode); IF EXISTS(SELECT [FKSubscriber] , [FKAccountCode] FROM [tblConfig_CA_SubscriberAccountCodeMembers] WHERE [FKSubscriber] = @FKSubscriber AND [FKAccountCode] = @FKAccountCode) UPDATE [tblConfig_CA_SubscriberAccountCodeMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriber] = @FKSubscriber AND [FKAccountCode] = @FKAccountCode ELSE INSERT INTO [tblConfig_CA_SubscriberAccountCodeMembers] ([FKSubscriber], [FKAccountCode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriber, @FKAccountCode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // When the key pair is unchanged, the NOT clause makes the leading DELETE match
            // nothing, and the statement becomes the plain upsert. Example: with original (S1, A1)
            // and current (S1, A2), the DELETE removes (S1, A1) and then (S1, A2) is inserted. If
            // (S1, A2) already existed, its audit columns are overwritten instead, merging the two
            // rows into one.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These two read the key pair as currently edited and drive the upsert half of the
            // text.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
            // SourceVersion Original makes these read the key pair as it was loaded or last
            // accepted. The leading DELETE needs that pair to find the stored row after a key
            // edit.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deletes one membership pair, with both parameters taking the Deleted row's Original
            // values. A pair that is already gone yields zero affected rows, which adapter.Update
            // reports as DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberAccountCodeMembers] WHERE [FKSubscriber] = @FK" +
    "Subscriber AND [FKAccountCode] = @FKAccountCode";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
            return adapter;
        }
        /// <summary>
        /// Self-contained save for the account-code memberships. The parameterless overload
        /// supplies a new connection with no transaction, so each row's statement commits on its
        /// own and a failure leaves earlier rows saved. The usings dispose the connection and the
        /// adapter even if Update throws.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberAccountCodeMembers(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter();
            // Disposing the shared connection closes it, whether or not Update left it open.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_SubscriberAccountCodeMembers(table, adapter);
            }
        }
        /// <summary>
        /// Uses the caller's connection and transaction and disposes nothing, so the caller decides
        /// on commit, rollback and closing.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberAccountCodeMembers(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter(connection, transaction);
            Update_tblConfig_CA_SubscriberAccountCodeMembers(table, adapter);
        }
        /// <summary>
        /// Runs the membership commands row by row, so a Modified row with a changed key pair goes
        /// through the move logic of the update text.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberAccountCodeMembers(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        /// <summary>
        /// Same pattern as the account-code overload: a new unopened connection and a null
        /// transaction, with disposal left to the caller.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberExtensionMembersAdapter() {
            return Get_tblConfig_CA_SubscriberExtensionMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberExtensionMembersAdapter(SqlConnection connection) {
            return Get_tblConfig_CA_SubscriberExtensionMembersAdapter(connection, null);
        }
        /// <summary>
        /// Extension memberships mirror the account-code memberships, with FKExtension in place of
        /// FKAccountCode as the second half of the key.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberExtensionMembersAdapter(SqlConnection connection, SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" +
    "ifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberE" +
    "xtensionMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on FKSubscriber plus FKExtension. An existing pair only gets its audit
            // columns refreshed, and a new pair is inserted whole.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKSubscriber] , [FKExtension] FROM [tblConfig_CA_SubscriberExtensionMembers] WHERE [FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension) UPDATE [tblConfig_CA_SubscriberExtensionMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension ELSE INSERT INTO [tblConfig_CA_SubscriberExtensionMembers] ([FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriber, @FKExtension, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Kept identical to the insert text after a leading DELETE. A changed key on a Modified
            // row inserts the new pair and deletes the old pair.
            adapter.UpdateCommand.CommandText = @"DELETE FROM [tblConfig_CA_SubscriberExtensionMembers] WHERE [FKSubscriber] = @Original_FKSubscriber AND [FKExtension] = @Original_FKExtension AND NOT ([FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension); IF EXISTS(SELECT [FKSubscriber] , [FKExtension] FROM [tblConfig_CA_SubscriberExtensionMembers] WHERE [FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension) UPDATE [tblConfig_CA_SubscriberExtensionMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension ELSE INSERT INTO [tblConfig_CA_SubscriberExtensionMembers] ([FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriber, @FKExtension, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // Example: original (S1, E1) and current (S2, E1) removes (S1, E1) and writes (S2,
            // E1). With an unchanged pair, the DELETE's NOT clause matches nothing and only the
            // audit columns are updated.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            // These original-version copies of the key pair are read only by the leading DELETE,
            // to find the row as it was stored before the edit.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deletes one extension pair using the Deleted row's Original key values. Zero matches
            // surface as DBConcurrencyException from adapter.Update.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberExtensionMembers] WHERE [FKSubscriber] = @FKSu" +
    "bscriber AND [FKExtension] = @FKExtension";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            return adapter;
        }
        /// <summary>
        /// Builds, uses and disposes its own adapter and connection in the same way as the other
        /// tables' single-argument saves.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberExtensionMembers(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberExtensionMembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_SubscriberExtensionMembers(table, adapter);
            }
        }
        /// <summary>
        /// Runs inside the caller's connection and transaction and leaves both open and undisposed.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberExtensionMembers(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberExtensionMembersAdapter(connection, transaction);
            Update_tblConfig_CA_SubscriberExtensionMembers(table, adapter);
        }
        /// <summary>
        /// Common end point for the extension-membership saves, where the row-by-row RowState
        /// dispatch happens.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberExtensionMembers(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        /// <summary>
        /// Builds the group adapter on a new, unopened connection from
        /// ConnectionUtilty.GetConnectionString() with no transaction. The caller disposes the
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberGroupAdapter() {
            return Get_tblConfig_CA_SubscriberGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Builds the group adapter on a caller-owned connection, with the transaction left null.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberGroupAdapter(SqlConnection connection) {
            return Get_tblConfig_CA_SubscriberGroupAdapter(connection, null);
        }
    }
}
