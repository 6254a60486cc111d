/*
 * Builds SqlDataAdapter objects for the tblConfig_QueueGroup and tblConfig_QueueGroupMembers
 * tables and pushes a DataTable's pending changes back to the database through them. Each factory
 * attaches four text commands (select, insert, update, delete) to one caller-supplied connection
 * and transaction, and maps every parameter to a DataTable column by name. The insert and update
 * commands are upserts, so a row is written whether or not its key already exists. The Update
 * overloads all end in adapter.Update: one builds and disposes its own adapter, one uses a
 * caller's connection and transaction, and one takes a ready adapter.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    /// <summary>
    /// Represents tables within a database.
    /// </summary>
    public partial class Tables
    {
        #region tblConfig_QueueGroup
        /// <summary>
        /// Creates a new data adapter used to populate the tblConfig_QueueGroup dataTable.
        /// </summary>
        /// <param name="connection">The SqlConnection used to retrieve data.</param>
        /// <param name="transaction">the Sql transaction used to manage the transaction.</param>
        /// <returns>Sql data adapter.</returns>
        public static SqlDataAdapter Get_tblConfig_QueueGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Four separate SqlCommand objects are created so each row state the adapter meets
            // (added, modified, deleted) has its own SQL and parameter set, while the select
            // command serves Fill.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // The column list is explicit, so a DataTable filled here has exactly these fourteen
            // columns, and each parameter below names one of them as its source column.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsVirtual], [IsUnified], [FKSite] FROM tblConfig_QueueGroup";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // A null transaction means the commands run without one; when the connection has a
            // pending local transaction, SqlClient refuses to run a command whose Transaction is
            // not set to it, so every command gets the same value.
            adapter.SelectCommand.Transaction = transaction;
            
            // Upsert keyed on Pkey: if a row with @Pkey already exists its other thirteen columns
            // are overwritten, otherwise a new row is inserted. Adding a DataRow whose Pkey is
            // already stored therefore updates that row instead of failing on a duplicate key.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsVirtual] = @IsVirtual, [IsUnified] = @IsUnified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsVirtual], [IsUnified], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsVirtual, @IsUnified, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The four-argument SqlParameter form sets type, size and source column; during Update
            // the adapter copies the current value of column "Pkey" from each row into @Pkey.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // NVarChar sizes of 50 and 255 bound the text sent for Name, Reporting, CreatedBy and
            // ModifiedBy; SqlClient sends at most Size characters of a longer string.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            // DateTime columns are sent as SQL datetime, which has a narrower range and coarser
            // precision than .NET DateTime.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsVirtual", SqlDbType.Bit, 1, "IsVirtual"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsUnified", SqlDbType.Bit, 1, "IsUnified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // The update text matches the insert text, so a modified row is also upserted by its
            // current Pkey value; if no stored row has that Pkey, the row is inserted.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsVirtual] = @IsVirtual, [IsUnified] = @IsUnified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsVirtual], [IsUnified], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsVirtual, @IsUnified, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The update parameters mirror the insert list name for name, and each row's current
            // column values are read.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsVirtual", SqlDbType.Bit, 1, "IsVirtual"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsUnified", SqlDbType.Bit, 1, "IsUnified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // Deletes by key alone, so a deleted DataRow removes the stored row whatever its other
            // columns hold; when no row matches, zero rows are affected, which DataAdapter.Update
            // reports as a concurrency error by default.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter is returned unopened; it opens a closed connection itself for Fill or
            // Update and closes it again afterwards.
            return adapter;
        }
        /// <summary>
        /// Inserts, updates or deletes the provided data table.
        /// </summary>
        /// <param name="table">The data table used to update the database.</param>
        public static void Update_tblConfig_QueueGroup(DataTable table)
        {
            // Uses the parameterless factory, and the two using blocks below dispose both the
            // adapter and its select command's connection when the update ends.
            SqlDataAdapter adapter = Get_tblConfig_QueueGroupAdapter();
            // Nested usings dispose in reverse order, so the adapter is disposed first and the
            // connection after it, even if Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Delegates to the adapter-taking overload so all three entry points share one
                // update path.
                Update_tblConfig_QueueGroup(table, adapter);
            }
        }
        /// <summary>
        /// Inserts, updates or deletes the provided data table.
        /// </summary>
        /// <param name="table">The data table used to update the database.</param>
        /// <param name="connection">The connection used to update the database.</param>
        /// <param name="transaction">The transaction used to update the database.</param>
        public static void Update_tblConfig_QueueGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The caller keeps ownership of the connection and transaction: nothing here disposes
            // them or commits, so the caller commits or rolls back once this and any related
            // updates finish.
            SqlDataAdapter adapter = Get_tblConfig_QueueGroupAdapter(connection, transaction);
            // Passing the caller's transaction lets several table updates be committed or rolled
            // back together.
            Update_tblConfig_QueueGroup(table, adapter);
        }
        /// <summary>
        /// Inserts, updates or deletes the provided data table.
        /// </summary>
        /// <param name="table">The data table used to update the database.</param>
        /// <param name="adapter">The SqlDataAdapter used to update the database.</param>
        public static void Update_tblConfig_QueueGroup(DataTable table, SqlDataAdapter adapter)
        {
            // Walks the table's rows by RowState: Added rows run InsertCommand, Modified rows
            // UpdateCommand and Deleted rows DeleteCommand, while Unchanged rows are skipped.
            // Successful rows have their changes accepted by default, so a second call with no new
            // edits sends nothing.
            adapter.Update(table);
        }
        #endregion

        #region tblConfig_QueueGroupMembers
        /// <summary>
        /// Creates a new data adapter used to populate the tblConfig_QueueGroupMembers dataTable.
        /// </summary>
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblConfig_QueueGroupMembersAdapter()
        {
            // Builds a new connection from the configured connection string with no transaction;
            // whoever receives the adapter is responsible for disposing that connection.
            return Get_tblConfig_QueueGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Creates a new data adapter used to populate the tblConfig_QueueGroupMembers dataTable.
        /// </summary>
        /// <param name="connection">The SqlConnection used to retrieve data.</param>
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblConfig_QueueGroupMembersAdapter(SqlConnection connection)
        {
            // Forwards with a null transaction, for work on a connection that has no local
            // transaction open.
            return Get_tblConfig_QueueGroupMembersAdapter(connection, null);
        }
        /// <summary>
        /// Creates a new data adapter used to populate the tblConfig_QueueGroupMembers dataTable.
        /// </summary>
        /// <param name="connection">The SqlConnection used to retrieve data.</param>
        /// <param name="transaction">the Sql transaction used to manage the transaction.</param>
        /// <returns>Sql data adapter.</returns>
        public static SqlDataAdapter Get_tblConfig_QueueGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The member table has no single key column; a row is identified by the FKQueue and
            // FKQueueGroup pair.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Selects the two key columns and six audit columns, which are the eight source
            // columns the parameters below refer to.
            adapter.SelectCommand.CommandText = "SELECT [FKQueue], [FKQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueGroupMembers";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Upsert on the composite key: if the (FKQueue, FKQueueGroup) pair exists, only the
            // six audit columns are updated, otherwise all eight columns are inserted.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKQueue] , [FKQueueGroup] FROM [tblConfig_QueueGroupMembers] WHERE [FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup) UPDATE [tblConfig_QueueGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup ELSE INSERT INTO [tblConfig_QueueGroupMembers] ([FKQueue], [FKQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueue, @FKQueueGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Both key parameters read current values, so the upsert targets the pair the row
            // holds now.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Handles a change to either key column. It first deletes the row at the original pair
            // unless that pair equals the new one, then upserts at the new pair. Example: a row
            // read as (Q1, G1) and edited to (Q1, G2) deletes (Q1, G1), then updates (Q1, G2) if
            // present or inserts it. If only audit columns changed, the NOT clause matches nothing
            // and only the update runs.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_QueueGroupMembers] WHERE [FKQueue] = @Original_FKQueue AND [FKQueueGroup] = @Original_FKQueueGroup AND NOT ([FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup); IF EXISTS(SELECT [FKQueue] , [FKQueueGroup] FROM [tblConfig_QueueGroupMembers] WHERE [FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup) UPDATE [tblConfig_QueueGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup ELSE INSERT INTO [tblConfig_QueueGroupMembers] ([FKQueue], [FKQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueue, @FKQueueGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // @FKQueue and @FKQueueGroup carry the row's current key values, used by the upsert
            // half of the command.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            // SourceVersion Original makes the adapter read the value the row had when it was
            // filled or last accepted, which is what the leading DELETE needs to find the stored
            // row.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup")).SourceVersion = DataRowVersion.Original;
            // The audit columns go only to the upsert half; the DELETE uses key parameters alone.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Deletes by the composite key; if the pair is already gone no row is affected, which
            // Update treats as a concurrency error by default.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueGroupMembers] WHERE [FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Two key parameters here against one for the queue group table, matching the
            // composite key in the WHERE clause.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            // The four commands share one connection and transaction, so the member deletes and
            // upserts of one Update call stay in the same transaction when one was given.
            return adapter;
        }
        /// <summary>
        /// Inserts, updates or deletes the provided data table.
        /// </summary>
        /// <param name="table">The data table used to update the database.</param>
        public static void Update_tblConfig_QueueGroupMembers(DataTable table)
        {
            // Same ownership as the queue group overload: the adapter and its connection are
            // created here and disposed when the using blocks exit.
            SqlDataAdapter adapter = Get_tblConfig_QueueGroupMembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueGroupMembers(table, adapter);
            }
        }
        /// <summary>
        /// Inserts, updates or deletes the provided data table.
        /// </summary>
        /// <param name="table">The data table used to update the database.</param>
        /// <param name="connection">The connection used to update the database.</param>
        /// <param name="transaction">The transaction used to update the database.</param>
        public static void Update_tblConfig_QueueGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The caller's connection and transaction are neither disposed nor committed here, so
            // member changes can be written in the same transaction as queue group changes.
            SqlDataAdapter adapter = Get_tblConfig_QueueGroupMembersAdapter(connection, transaction);
            Update_tblConfig_QueueGroupMembers(table, adapter);
        }
        /// <summary>
        /// Inserts, updates or deletes the provided data table.
        /// </summary>
        /// <param name="table">The data table used to update the database.</param>
        /// <param name="adapter">The SqlDataAdapter used to update the database.</param>
        public static void Update_tblConfig_QueueGroupMembers(DataTable table, SqlDataAdapter adapter)
        {
            // Rows are sent one at a time; unless ContinueUpdateOnError is set, a failing row
            // stops the loop and raises an exception, and earlier rows stay written unless the
            // caller rolls back a surrounding transaction.
            adapter.Update(table);
        }
        #endregion

        #region tblConfig_QueueSpectrums
        /// <summary>
        /// Creates a new data adapter used to populate the tblConfig_QueueSpectrums dataTable.
        /// </summary>
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblConfig_QueueSpectrumsAdapter()
        {
            // Creates a fresh connection from the configured connection string with no transaction
            // and hands both to the two-argument overload; the caller owns and disposes that
            // connection.
            return Get_tblConfig_QueueSpectrumsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Creates a new data adapter used to populate the tblConfig_QueueSpectrums dataTable.
        /// </summary>
        /// <param name="connection">The SqlConnection used to retrieve data.</param>
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblConfig_QueueSpectrumsAdapter(SqlConnection connection)
        {
            // Passes a null transaction, so commands on this connection run outside any local
            // transaction.
            return Get_tblConfig_QueueSpectrumsAdapter(connection, null);
        }
        #endregion

    }
}
