/*
 * Builds SqlDataAdapter objects for several configuration tables and saves DataTable changes
 * through them. For each table, the factory overloads funnel into one that takes a connection and
 * a transaction and wires SELECT, INSERT, UPDATE and DELETE commands whose parameters bind to
 * DataRow columns by name. The Update overloads either build an adapter over a new connection from
 * the connection string and dispose it afterwards, or use the caller's connection and transaction;
 * all of them end in adapter.Update. The tables keyed by Pkey save Added and Modified rows with
 * the same upsert text, so the row state does not choose between insert and update. The member
 * link table's update also moves a row whose key pair changed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using jaltaRen.Common;

namespace jaltaRen.DataAccess.DataAdapters
{
    /// <summary>
    /// Contains static methods for building and updating data adapter objects.
    /// </summary>
    public partial class Tables
    {
        #region tblConfig_IQueueVoiceCallbackQueueGroup
        /// <summary>
        /// Creates the data adapter and supporting SQL code for the Config_IQueueVoiceCallbackQueueGroup table.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands get the same connection and transaction. When a transaction is
            // passed, every statement the adapter runs enlists in it. When it is null, each
            // statement commits on its own.
            SqlDataAdapter adp = new SqlDataAdapter();

            // Create the SELECT command protion of the data adapter

            adp.SelectCommand = new SqlCommand();
            // The eleven columns are listed explicitly, and this is the query Fill runs. The
            // parameters below bind to these names through their source column, so renaming a
            // column means changing this list, the upsert text and the matching parameters
            // together.
            adp.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Last_Modified], [AutoProgrammer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_IQueueVoiceCallbackQueueGroup";
            adp.SelectCommand.CommandType = CommandType.Text;
            adp.SelectCommand.Connection = connection;
            adp.SelectCommand.Transaction = transaction;

            // Create the INSERT command protion of the data adapter

            adp.InsertCommand = new SqlCommand();
            // This is an upsert keyed on Pkey: an existing key is overwritten column by column,
            // and otherwise the row is inserted. An Added row whose Pkey is already stored
            // therefore replaces that row instead of failing on a duplicate key, and CreatedOn and
            // CreatedBy are overwritten as well.
            adp.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueVoiceCallbackQueueGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_IQueueVoiceCallbackQueueGroup] SET [Reporting] = @Reporting, [Name] = @Name, [Last_Modified] = @Last_Modified, [AutoProgrammer] = @AutoProgrammer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_IQueueVoiceCallbackQueueGroup] ([Pkey], [Reporting], [Name], [Last_Modified], [AutoProgrammer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @Last_Modified, @AutoProgrammer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adp.InsertCommand.CommandType = CommandType.Text;
            adp.InsertCommand.Connection = connection;
            adp.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataRow column the value is read from when the adapter
            // runs. The size caps what is sent, so a string longer than the declared 50 or 255
            // characters is cut to that length.
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            // A Boolean column value goes to the server as bit, so true becomes 1 and false
            // becomes 0.
            adp.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammer", SqlDbType.Bit, 1, "AutoProgrammer"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Create the UPDATE command protion of the data adapter

            adp.UpdateCommand = new SqlCommand();
            // This text is identical to the INSERT. A Modified row whose Pkey has been removed
            // from the table is inserted again, and in every case the statement touches one row.
            // @Pkey uses the current version, so if a row's Pkey was edited, the write goes to the
            // new key and the row stored under the old key is left as it was.
            adp.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueVoiceCallbackQueueGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_IQueueVoiceCallbackQueueGroup] SET [Reporting] = @Reporting, [Name] = @Name, [Last_Modified] = @Last_Modified, [AutoProgrammer] = @AutoProgrammer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_IQueueVoiceCallbackQueueGroup] ([Pkey], [Reporting], [Name], [Last_Modified], [AutoProgrammer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @Last_Modified, @AutoProgrammer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adp.UpdateCommand.CommandType = CommandType.Text;
            adp.UpdateCommand.Connection = connection;
            adp.UpdateCommand.Transaction = transaction;
            // No SourceVersion is set, so the default Current applies and every parameter here
            // carries the row's edited values.
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammer", SqlDbType.Bit, 1, "AutoProgrammer"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Create the DELETE command protion of the data adapter

            adp.DeleteCommand = new SqlCommand();
            // The delete matches on Pkey alone and compares no other column. A row changed in the
            // database after it was loaded is still removed.
            adp.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueueGroup] WHERE [Pkey] = @Pkey";
            adp.DeleteCommand.CommandType = CommandType.Text;
            adp.DeleteCommand.Connection = connection;
            adp.DeleteCommand.Transaction = transaction;
            // A Deleted row has no current values, so the adapter fills this parameter from the
            // original version. If no row has that Pkey, the statement affects zero rows, and by
            // default the adapter raises DBConcurrencyException for that row.
            adp.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The adapter is returned with its connection untouched and not opened. Whoever
            // created the connection decides when it is closed.
            return adp;
        }

        /// <summary>
        /// Updates the tblConfig_IQueueVoiceCallbackQueueGroup data source using the current connection string.
        /// </summary>
        public static void Update_tblConfig_IQueueVoiceCallbackQueueGroup(DataTable table)
        {
            // Configure the data adapter
            SqlDataAdapter adapter = Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter();

            // Update the datasource using the shortcut method
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The using blocks dispose the adapter and then the connection, whether Update
                // returns or throws. The connection is never opened here; Update opens a closed
                // connection itself and closes it again when it finishes.
                Update_tblConfig_IQueueVoiceCallbackQueueGroup(table, adapter);
            }
        }

        /// <summary>
        /// Updates the tblConfig_IQueueVoiceCallbackQueueGroup data source using the provided connection and transaction.
        /// </summary>
        public static void Update_tblConfig_IQueueVoiceCallbackQueueGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Configure the data adapter
            SqlDataAdapter adapter = Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter(connection, transaction);

            // Update the datasource using the shortcut method
            Update_tblConfig_IQueueVoiceCallbackQueueGroup(table, adapter);
        }

        /// <summary>
        /// Updates the tblConfig_IQueueVoiceCallbackQueueGroup data source using the provided data adapter.
        /// </summary>
        public static void Update_tblConfig_IQueueVoiceCallbackQueueGroup(DataTable table, SqlDataAdapter adapter)
        {
            // The adapter runs the delete, insert or update command for each changed row according
            // to its RowState. On success it accepts that row's changes, so a second call with the
            // same table sends nothing. An empty or unchanged table runs no command. The count of
            // affected rows is discarded. On the connection-and-transaction path, the caller keeps
            // ownership of the connection and must commit or roll back.
            adapter.Update(table);
        }

        #endregion

        #region tblConfig_IQueueVoiceCallbackQueueGroupMembers
        /// <summary>
        /// Creates the data adapter using the current connection string.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter()
        {
            // This builds a new, unopened SqlConnection from
            // ConnectionUtilty.GetConnectionString() and passes no transaction. The connection
            // belongs to the caller, which the table-only Update overload handles by disposing
            // SelectCommand.Connection.
            return Tables.Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Creates the data adapter using the provided connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter(SqlConnection connection)
        {
            // A null transaction leaves every command outside a transaction. If the connection
            // already has a local transaction pending, SqlClient refuses to run commands that are
            // not enlisted in it.
            return Tables.Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter(connection, null);
        }

        /// <summary>
        /// Creates the data adapter and supporting SQL code for the Config_IQueueVoiceCallbackQueueGroupMembers table.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // This table has no single key column: a row is identified by its pair of queue and
            // group foreign keys, and every command below matches on both.
            SqlDataAdapter adp = new SqlDataAdapter();

            // Create the SELECT command protion of the data adapter

            adp.SelectCommand = new SqlCommand();
            // Eight columns are read and none of them is a Pkey. The two foreign keys together
            // form the identity the other commands use.
            adp.SelectCommand.CommandText = "SELECT [FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_IQueueVoiceCallbackQueueGroupMembers";
            adp.SelectCommand.CommandType = CommandType.Text;
            adp.SelectCommand.Connection = connection;
            adp.SelectCommand.Transaction = transaction;

            // Create the INSERT command protion of the data adapter

            adp.InsertCommand = new SqlCommand();
            // This is an upsert on the composite key. When the pair exists, only the audit columns
            // are rewritten. Both key values come from the row's current version, so changing
            // either key on a Modified row inserts a new pair; the update command first deletes
            // the old pair.
            adp.InsertCommand.CommandText = "IF EXISTS(SELECT [FKIQueueVoiceCallbackQueue] , [FKIQueueVoiceCallbackQueueGroup] FROM [tblConfig_IQueueVoiceCallbackQueueGroupMembers] WHERE [FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup) UPDATE [tblConfig_IQueueVoiceCallbackQueueGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup ELSE INSERT INTO [tblConfig_IQueueVoiceCallbackQueueGroupMembers] ([FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKIQueueVoiceCallbackQueue, @FKIQueueVoiceCallbackQueueGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adp.InsertCommand.CommandType = CommandType.Text;
            adp.InsertCommand.Connection = connection;
            adp.InsertCommand.Transaction = transaction;
            // Both key parameters read current values, which for an Added row are the only values
            // it has.
            adp.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Create the UPDATE command protion of the data adapter

            adp.UpdateCommand = new SqlCommand();
            // After deleting the original pair, this text is the same as the member INSERT. Keep
            // the two copies the same so Added and Modified rows are saved the same way.
            adp.UpdateCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueueGroupMembers] WHERE [FKIQueueVoiceCallbackQueue] = @Original_FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @Original_FKIQueueVoiceCallbackQueueGroup AND NOT ([FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup); IF EXISTS(SELECT [FKIQueueVoiceCallbackQueue] , [FKIQueueVoiceCallbackQueueGroup] FROM [tblConfig_IQueueVoiceCallbackQueueGroupMembers] WHERE [FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup) UPDATE [tblConfig_IQueueVoiceCallbackQueueGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup ELSE INSERT INTO [tblConfig_IQueueVoiceCallbackQueueGroupMembers] ([FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKIQueueVoiceCallbackQueue, @FKIQueueVoiceCallbackQueueGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // This batch runs as one command text, so the DELETE and the upsert see the same
            // parameter values. When a transaction is set, a failure in either part can be rolled
            // back together with the rest of the save.
            adp.UpdateCommand.CommandType = CommandType.Text;
            adp.UpdateCommand.Connection = connection;
            adp.UpdateCommand.Transaction = transaction;
            // These two current-version parameters carry the row's new key pair. The two
            // parameters that follow read the same columns as they were when loaded.
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));
            // SourceVersion Original makes this parameter read the key as loaded or last accepted.
            // For example, a row loaded as (Q1,G1) and edited to (Q2,G1) runs the DELETE on
            // (Q1,G1), then finds no (Q2,G1) and inserts it. If (Q2,G1) already exists, its audit
            // columns are rewritten and (Q1,G1) is still removed. With unchanged keys, the NOT
            // clause keeps the row, and only its audit columns change.
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue")).SourceVersion = DataRowVersion.Original;
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup")).SourceVersion = DataRowVersion.Original;
            // The audit columns are the only non-key values this table holds, and they are all the
            // upsert's UPDATE branch rewrites.
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Create the DELETE command protion of the data adapter

            adp.DeleteCommand = new SqlCommand();
            // Both keys must match. For a Deleted row the adapter supplies the original pair, and
            // a pair already gone affects zero rows, which raises the same concurrency exception
            // as a missing Pkey.
            adp.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueueGroupMembers] WHERE [FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup";
            adp.DeleteCommand.CommandType = CommandType.Text;
            adp.DeleteCommand.Connection = connection;
            adp.DeleteCommand.Transaction = transaction;
            adp.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            adp.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));

            // As with the other factories, the returned adapter neither opens nor owns the
            // connection it was given.
            return adp;
        }

        /// <summary>
        /// Updates the tblConfig_IQueueVoiceCallbackQueueGroupMembers data source using the current connection string.
        /// </summary>
        public static void Update_tblConfig_IQueueVoiceCallbackQueueGroupMembers(DataTable table)
        {
            // Configure the data adapter
            SqlDataAdapter adapter = Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter();

            // Update the datasource using the shortcut method
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The adapter and its new connection are disposed when this call ends. On failure,
                // rows sent earlier stay saved, because this path passes no transaction.
                Update_tblConfig_IQueueVoiceCallbackQueueGroupMembers(table, adapter);
            }
        }

        /// <summary>
        /// Updates the tblConfig_IQueueVoiceCallbackQueueGroupMembers data source using the provided connection and transaction.
        /// </summary>
        public static void Update_tblConfig_IQueueVoiceCallbackQueueGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Configure the data adapter
            SqlDataAdapter adapter = Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter(connection, transaction);

            // Update the datasource using the shortcut method
            Update_tblConfig_IQueueVoiceCallbackQueueGroupMembers(table, adapter);
        }

        /// <summary>
        /// Updates the tblConfig_IQueueVoiceCallbackQueueGroupMembers data source using the provided data adapter.
        /// </summary>
        public static void Update_tblConfig_IQueueVoiceCallbackQueueGroupMembers(DataTable table, SqlDataAdapter adapter)
        {
            // Rows are sent one at a time in table order. By default the first failure stops the
            // call, and rows already sent stay written unless the caller's transaction is rolled
            // back.
            adapter.Update(table);
        }

        #endregion

        #region tblConfig_IQueueWebCallbackQueue
        /// <summary>
        /// Creates the data adapter using the current connection string.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueAdapter()
        {
            // As in the other connection-string overloads, the new connection is created unopened
            // and passed with a null transaction.
            return Tables.Get_tblConfig_IQueueWebCallbackQueueAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Creates the data adapter using the provided connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueAdapter(SqlConnection connection)
        {
            // Reuses the caller's connection with no transaction, which suits reads or saves that
            // need no rollback.
            return Tables.Get_tblConfig_IQueueWebCallbackQueueAdapter(connection, null);
        }

        /// <summary>
        /// Creates the data adapter and supporting SQL code for the Config_IQueueWebCallbackQueue table.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Same command layout as the group table. This table stores AutoProgrammed and
            // FKMediaServerID instead of Last_Modified and AutoProgrammer.
            SqlDataAdapter adp = new SqlDataAdapter();

            // Create the SELECT command protion of the data adapter

            adp.SelectCommand = new SqlCommand();
            // Eleven columns are selected, and FKMediaServerID is the only foreign key read from
            // this table.
            adp.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_IQueueWebCallbackQueue";
            adp.SelectCommand.CommandType = CommandType.Text;
            adp.SelectCommand.Connection = connection;
            adp.SelectCommand.Transaction = transaction;

            // Create the INSERT command protion of the data adapter

            adp.InsertCommand = new SqlCommand();
            // The upsert has the same shape, keyed on Pkey. FKMediaServerID is written exactly as
            // the row holds it, and a DBNull in the row is sent as NULL.
            adp.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueWebCallbackQueue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_IQueueWebCallbackQueue] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_IQueueWebCallbackQueue] ([Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adp.InsertCommand.CommandType = CommandType.Text;
            adp.InsertCommand.Connection = connection;
            adp.InsertCommand.Transaction = transaction;
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            // The spelling differs from the group table's AutoProgrammer column, and both the SQL
            // text and this source column use AutoProgrammed.
            adp.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            // This is a uniqueidentifier of size 16, like every other key parameter in these
            // adapters.
            adp.InsertCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adp.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Create the UPDATE command protion of the data adapter

            adp.UpdateCommand = new SqlCommand();
            // This duplicates the INSERT text, so Added and Modified rows are saved the same way.
            // Changing the column list requires editing both copies and their parameter lists
            // together.
            adp.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueWebCallbackQueue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_IQueueWebCallbackQueue] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_IQueueWebCallbackQueue] ([Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adp.UpdateCommand.CommandType = CommandType.Text;
            adp.UpdateCommand.Connection = connection;
            adp.UpdateCommand.Transaction = transaction;
            // The current value of Pkey is used, so an edited key writes to the new key rather
            // than the loaded one.
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adp.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Create the DELETE command protion of the data adapter

            adp.DeleteCommand = new SqlCommand();
            // Only Pkey is matched, and the other columns of the stored row are not compared.
            adp.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueue] WHERE [Pkey] = @Pkey";
            adp.DeleteCommand.CommandType = CommandType.Text;
            adp.DeleteCommand.Connection = connection;
            adp.DeleteCommand.Transaction = transaction;
            // For Deleted rows the adapter reads the original Pkey, because no current version
            // exists.
            adp.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The adapter is returned unopened, and the caller keeps control of the connection's
            // lifetime.
            return adp;
        }

        /// <summary>
        /// Updates the tblConfig_IQueueWebCallbackQueue data source using the current connection string.
        /// </summary>
        public static void Update_tblConfig_IQueueWebCallbackQueue(DataTable table)
        {
            // Configure the data adapter
            SqlDataAdapter adapter = Get_tblConfig_IQueueWebCallbackQueueAdapter();

            // Update the datasource using the shortcut method
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The adapter is disposed first, then the connection taken from its SelectCommand,
                // once the save finishes or throws.
                Update_tblConfig_IQueueWebCallbackQueue(table, adapter);
            }
        }

        /// <summary>
        /// Updates the tblConfig_IQueueWebCallbackQueue data source using the provided connection and transaction.
        /// </summary>
        public static void Update_tblConfig_IQueueWebCallbackQueue(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Configure the data adapter
            SqlDataAdapter adapter = Get_tblConfig_IQueueWebCallbackQueueAdapter(connection, transaction);

            // Update the datasource using the shortcut method
            Update_tblConfig_IQueueWebCallbackQueue(table, adapter);
        }

        /// <summary>
        /// Updates the tblConfig_IQueueWebCallbackQueue data source using the provided data adapter.
        /// </summary>
        public static void Update_tblConfig_IQueueWebCallbackQueue(DataTable table, SqlDataAdapter adapter)
        {
            // Any error or zero-row delete surfaces here as an exception from Update, and no
            // result is returned to callers.
            adapter.Update(table);
        }

        #endregion

        #region tblConfig_IQueueWebCallbackQueueGroup
        /// <summary>
        /// Creates the data adapter using the current connection string.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueGroupAdapter()
        {
            // The connection is built from ConnectionUtilty.GetConnectionString() and not opened,
            // and the caller must dispose it.
            return Tables.Get_tblConfig_IQueueWebCallbackQueueGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Creates the data adapter using the provided connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueGroupAdapter(SqlConnection connection)
        {
            // A null transaction is passed, so the adapter's commands run outside any transaction
            // on the supplied connection.
            return Tables.Get_tblConfig_IQueueWebCallbackQueueGroupAdapter(connection, null);
        }

        #endregion
    }
}
