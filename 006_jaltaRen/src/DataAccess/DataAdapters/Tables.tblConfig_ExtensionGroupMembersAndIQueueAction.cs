/*
 * Builds SqlDataAdapter objects for configuration tables and writes the pending changes held in a
 * DataTable back to SQL Server through them. For the extension-group member, action and
 * action-group tables, the factory overloads narrow to one full factory that takes a connection
 * and a transaction and gives all four select, insert, update and delete commands that same pair.
 * Saving comes in three forms: one that creates and disposes its own connection, one that runs on
 * a caller's connection and transaction, and one that takes a ready adapter and calls Update on
 * it. The insert and update commands in the full factories are upserts keyed on the table's
 * primary key, so an Added row whose key is already stored overwrites that row instead of failing.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
        /// <summary>
        /// Saves through a connection and transaction the caller owns: the adapter is requested
        /// with them and handed to the two-argument overload, and nothing here opens, closes,
        /// commits or disposes either of them.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroup(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionGroupAdapter(connection, transaction);
            Update_tblConfig_ExtensionGroup(table, adapter);
        }
        /// <summary>
        /// SqlDataAdapter.Update walks the table and runs the insert, update or delete command for
        /// each Added, Modified or Deleted row; Unchanged rows send nothing, and the affected-row
        /// count that Update returns is discarded.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroup(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        /// <summary>
        /// Creates a fresh, unopened SqlConnection from the shared connection string and uses no
        /// transaction. Nothing else holds that connection, so whoever takes the adapter must
        /// dispose it through SelectCommand.Connection, as
        /// Update_tblConfig_ExtensionGroupMembers(DataTable) does.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionGroupMembersAdapter() {
            return Get_tblConfig_ExtensionGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// A null transaction means the commands run outside any transaction; if this connection
        /// already has a pending local transaction, SqlClient refuses to run a command that is not
        /// enlisted in it, so use the three-argument overload in that case.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionGroupMembersAdapter(SqlConnection connection) {
            return Get_tblConfig_ExtensionGroupMembersAdapter(connection, null);
        }
        /// <summary>
        /// All four commands get the same connection and transaction, so disposing
        /// SelectCommand.Connection covers every command. The connection is not opened here: Fill
        /// and Update open a closed connection for the length of the call and close it afterwards.
        /// A row is identified by the pair FKExtension and FKExtensionGroup, because the table has
        /// no single key column.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Reads every row with no filter or ordering. The column names match the source
            // columns of the parameters below, so a table filled by this select can be edited and
            // passed straight back to Update.
            adapter.SelectCommand.CommandText = "SELECT [FKExtension], [FKExtensionGroup], [CreatedOn], [CreatedBy], [ModifiedOn], " +
                "[ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_ExtensionG" +
                "roupMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on the key pair: if a row with the same FKExtension and FKExtensionGroup
            // exists, its audit columns are overwritten, CreatedOn and CreatedBy included;
            // otherwise a new row is inserted. Example: an Added row (E1, G1) while (E1, G1) is
            // already stored runs only the UPDATE branch and raises no key violation.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKExtension] , [FKExtensionGroup] FROM [tblConfig_ExtensionGrou" +
                "pMembers] WHERE [FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensi" +
                "onGroup) UPDATE [tblConfig_ExtensionGroupMembers] SET [CreatedOn] = @CreatedOn, " +
                "[CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy" +
                ", [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByCl" +
                "ientId WHERE [FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensionGr" +
                "oup ELSE INSERT INTO [tblConfig_ExtensionGroupMembers] ([FKExtension], [FKExtensi" +
                "onGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientI" +
                "d], [ModifiedByClientId]) VALUES (@FKExtension, @FKExtensionGroup, @CreatedOn, @C" +
                "reatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter is built from a name, a SQL type, a size and the DataTable column it
            // reads. With the default Current source version, an Added row supplies its present
            // values and a DBNull cell is sent as SQL NULL. SqlClient binds the parameters of a
            // text command by name, so the order of the Add calls need not follow the SQL.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Because this is an upsert too, a Modified row whose key pair no longer exists in the
            // table is inserted again. The command always reports at least one affected row, so the adapter
            // never sees a concurrency conflict on save.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_ExtensionGroupMembers] WHERE [FKExtension] = @Original_FKExtension AND [FKExtensionGroup] = @Original_FKExtensionGroup AND NOT ([FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensionGroup); " +
                "IF EXISTS(SELECT [FKExtension] , [FKExtensionGroup] FROM [tblConfig_ExtensionGrou" +
                "pMembers] WHERE [FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensi" +
                "onGroup) UPDATE [tblConfig_ExtensionGroupMembers] SET [CreatedOn] = @CreatedOn, " +
                "[CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy" +
                ", [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByCl" +
                "ientId WHERE [FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensionGr" +
                "oup ELSE INSERT INTO [tblConfig_ExtensionGroupMembers] ([FKExtension], [FKExtensi" +
                "onGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientI" +
                "d], [ModifiedByClientId]) VALUES (@FKExtension, @FKExtensionGroup, @CreatedOn, @C" +
                "reatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // The leading DELETE removes the row stored under the original pair only when the key
            // was edited; the NOT clause stops it from deleting the row that the following upsert
            // is about to update. Example: original (E1, G1) edited to (E1, G2) deletes (E1, G1)
            // and then updates or inserts (E1, G2), while an unedited (E1, G1) deletes nothing and
            // takes the UPDATE branch.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These two key parameters read the row's current values and drive the upsert half of
            // the command.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            // SourceVersion Original makes this parameter read the key as it was when the row was
            // loaded or last accepted, which is how the DELETE half finds the row under its old
            // pair. Without it, both versions would carry the edited key and the old copy would
            // stay in the table.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup")).SourceVersion = System.Data.DataRowVersion.Original;
            // The audit columns are written from current values each time a Modified row is saved,
            // so the stored CreatedOn and CreatedBy become whatever the DataTable holds; they are
            // not kept from the database.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deletes by the pair. For a Deleted row the adapter takes parameter values from the
            // row's original version, because its current version no longer exists. If the pair is
            // already gone, zero rows are affected and Update raises DBConcurrencyException for
            // that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExtensionGroupMembers] WHERE [FKExtension] = @FKExtension" +
                " AND [FKExtensionGroup] = @FKExtensionGroup";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            // The adapter is returned with its connection still unopened, and the caller owns
            // both.
            return adapter;
        }
        /// <summary>
        /// Saves on its own new connection with no transaction, so each row is written in its own
        /// implicit transaction. If the third of five changed rows fails, the first two stay saved
        /// in the database and are accepted in the DataTable, while the failing row and those after
        /// it keep their pending changes.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroupMembers(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionGroupMembersAdapter();
            // SelectCommand.Connection is the one object the factory put on every command. The
            // using blocks dispose the adapter first and this connection last, so the connection
            // is closed even when Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_ExtensionGroupMembers(table, adapter);
            }
        }
        /// <summary>
        /// Runs on the caller's connection and transaction, so several saves can be committed or
        /// rolled back as one; committing, rolling back and closing are left to the caller. A
        /// non-null transaction has to belong to this connection, or the commands fail.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionGroupMembersAdapter(connection, transaction);
            Update_tblConfig_ExtensionGroupMembers(table, adapter);
        }
        /// <summary>
        /// Accepts any adapter whose commands match this table's columns, such as one built by the
        /// factory above with a shared connection and transaction for several saves.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroupMembers(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        /// <summary>
        /// Same pattern as the members factory: a new, unopened connection from the shared
        /// connection string, no transaction, and ownership of the connection passed to whoever
        /// receives the adapter.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionAdapter() {
            return Get_tblConfig_IQueueActionAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Uses the given connection with no transaction, so it fails on a connection that has a
        /// pending local transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionAdapter(SqlConnection connection) {
            return Get_tblConfig_IQueueActionAdapter(connection, null);
        }
        /// <summary>
        /// Builds the four commands for the action table on the given connection and transaction.
        /// Rows are identified by the single GUID column Pkey.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns every action row with no filter; the column list matches the source columns
            // of the parameters below.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCl" +
                "ientId] FROM tblConfig_IQueueAction";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on Pkey: an Added row whose Pkey is already stored overwrites every other
            // column of that row, creation fields included, instead of failing on the duplicate
            // key.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueAction] WHERE [Pkey] = @Pkey) UPDAT" +
                "E [tblConfig_IQueueAction] SET [Reporting] = @Reporting, [Name] = @Name, [AutoPr" +
                "ogrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedOn] = " +
                "@CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = " +
                "@ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @Mo" +
                "difiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_IQueueAction] (" +
                "[Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId])" +
                " VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn," +
                " @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Pkey is sent as the DataTable holds it, so a new row must already carry its GUID;
            // the SQL does not generate one.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            // FKMediaServerID is written like any other column; a DBNull cell becomes SQL NULL.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaServerID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The update command has the same upsert text as the insert and matches only the
            // current Pkey, with no Original-version key parameter. A Modified row is therefore
            // written under whatever Pkey it now holds, and if its row was removed from the
            // database in the meantime it is inserted again instead of raising a concurrency
            // error.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueAction] WHERE [Pkey] = @Pkey) UPDAT" +
                "E [tblConfig_IQueueAction] SET [Reporting] = @Reporting, [Name] = @Name, [AutoPr" +
                "ogrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedOn] = " +
                "@CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = " +
                "@ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @Mo" +
                "difiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_IQueueAction] (" +
                "[Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId])" +
                " VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn," +
                " @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // Parameters mirror the insert command one for one, and all of them read current
            // values.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaServerID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Matches the Pkey from the deleted row's original version; a Pkey that is no longer
            // stored affects zero rows, which Update reports as DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueAction] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returned unopened; the caller owns the adapter and its connection.
            return adapter;
        }
        /// <summary>
        /// Saves on a new connection with no transaction, so each row is committed on its own; the
        /// adapter and the connection shared by all its commands are disposed on exit, even after
        /// an exception.
        /// </summary>
        public static void Update_tblConfig_IQueueAction(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_IQueueActionAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_IQueueAction(table, adapter);
            }
        }
        /// <summary>
        /// Runs inside the caller's transaction, so this table can be saved together with others
        /// and rolled back as one; the caller keeps ownership of the connection and the
        /// transaction.
        /// </summary>
        public static void Update_tblConfig_IQueueAction(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_IQueueActionAdapter(connection, transaction);
            Update_tblConfig_IQueueAction(table, adapter);
        }
        /// <summary>
        /// Works with any adapter whose commands match the action table's columns, such as one from
        /// the factory above.
        /// </summary>
        public static void Update_tblConfig_IQueueAction(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        /// <summary>
        /// A new, unopened connection from the shared connection string and no transaction; whoever
        /// receives the adapter owns that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionGroupAdapter() {
            return Get_tblConfig_IQueueActionGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Uses the given connection with no transaction, which fails if that connection has a
        /// pending local transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionGroupAdapter(SqlConnection connection) {
            return Get_tblConfig_IQueueActionGroupAdapter(connection, null);
        }
        /// <summary>
        /// Builds the four commands for the action-group table on one connection and transaction.
        /// It keys on the GUID Pkey like the action table, but has no media-server column.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionGroupAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Lists Name before Reporting, the reverse of the action table; Fill and Update match
            // columns by name, not position.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [AutoProgrammed], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCon" +
                "fig_IQueueActionGroup";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on Pkey: an existing group row is fully overwritten, CreatedOn and CreatedBy
            // included, otherwise a new row is inserted, so a duplicate Added row raises no key
            // violation.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueActionGroup] WHERE [Pkey] = @Pkey) " +
                "UPDATE [tblConfig_IQueueActionGroup] SET [Name] = @Name, [Reporting] = @Reportin" +
                "g, [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [CreatedBy] = @C" +
                "reatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClien" +
                "tId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey" +
                "] = @Pkey ELSE INSERT INTO [tblConfig_IQueueActionGroup] ([Pkey], [Name], [Reporti" +
                "ng], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @AutoProg" +
                "rammed, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Mod" +
                "ifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Parameters are bound by name and read the current values of the DataTable column
            // named last; a DBNull cell is sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Same upsert text as the insert, keyed only on the current Pkey: a Modified row
            // missing from the database is inserted again, and a row with an edited Pkey is
            // written under the new key.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueActionGroup] WHERE [Pkey] = @Pkey) " +
                "UPDATE [tblConfig_IQueueActionGroup] SET [Name] = @Name, [Reporting] = @Reportin" +
                "g, [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [CreatedBy] = @C" +
                "reatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClien" +
                "tId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey" +
                "] = @Pkey ELSE INSERT INTO [tblConfig_IQueueActionGroup] ([Pkey], [Name], [Reporti" +
                "ng], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @AutoProg" +
                "rammed, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Mod" +
                "ifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // No parameter uses the Original version, so every value here comes from the row as it
            // stands now.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deletes by the original Pkey of a Deleted row; a key that is already gone affects
            // zero rows and makes Update throw DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueActionGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returned unopened, and the caller owns it.
            return adapter;
        }
        /// <summary>
        /// Self-contained save: new connection, no transaction, each row committed on its own, and
        /// the adapter and connection disposed even when Update throws.
        /// </summary>
        public static void Update_tblConfig_IQueueActionGroup(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_IQueueActionGroupAdapter();
            // Disposing SelectCommand.Connection closes the connection every command of this
            // adapter uses.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_IQueueActionGroup(table, adapter);
            }
        }
        /// <summary>
        /// Uses the caller's connection and transaction, leaving commit, rollback and closing to
        /// the caller.
        /// </summary>
        public static void Update_tblConfig_IQueueActionGroup(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_IQueueActionGroupAdapter(connection, transaction);
            Update_tblConfig_IQueueActionGroup(table, adapter);
        }
        /// <summary>
        /// Runs Update with whatever commands the given adapter carries.
        /// </summary>
        public static void Update_tblConfig_IQueueActionGroup(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        /// <summary>
        /// Passes a new, unopened connection from the shared connection string and a null
        /// transaction to the two-argument overload; whoever receives the adapter is left to
        /// dispose that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionGroupMembersAdapter() {
            return Get_tblConfig_IQueueActionGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Forwards the caller's connection with a null transaction to the two-argument overload.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueActionGroupMembersAdapter(SqlConnection connection) {
            return Get_tblConfig_IQueueActionGroupMembersAdapter(connection, null);
        }
    }
}
