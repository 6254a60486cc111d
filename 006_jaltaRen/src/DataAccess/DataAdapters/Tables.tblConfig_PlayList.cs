/*
 * Builds and runs SqlDataAdapter objects that write DataTable changes to three SQL Server tables,
 * plus the default and connection-only overloads for a fourth. For each table, a Get_*Adapter
 * method creates SELECT, INSERT, UPDATE and DELETE commands and binds them all to one connection
 * and optional transaction. The matching Update_* overloads pass that adapter to adapter.Update,
 * which runs one command per changed row according to its RowState. The insert and update commands
 * share one upsert statement keyed on Pkey, so both an added and a modified row end up stored
 * whether or not that Pkey is already in the table. The single-argument Update_* overloads own and
 * dispose their connection; the others leave the connection and transaction with the caller.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class Tables
    {
        /// <summary>
        /// Builds the adapter for tblConfig_PlayList with all four commands on the given connection
        /// and transaction; transaction may be null, but if the connection already has an open
        /// transaction, SqlClient requires this same transaction on each command or execution
        /// throws.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created before any of them is set up, so every property
            // assignment below refers to an existing command.
            SqlDataAdapter adapter1 = new SqlDataAdapter();
            adapter1.SelectCommand = new SqlCommand();
            adapter1.InsertCommand = new SqlCommand();
            adapter1.UpdateCommand = new SqlCommand();
            adapter1.DeleteCommand = new SqlCommand();
            // The select lists the same eleven columns that the upsert parameters map, so a
            // DataTable filled through this adapter has the source columns that Update reads.
            adapter1.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderName] FROM tblConfig_PlayList";
            adapter1.SelectCommand.CommandType = CommandType.Text;
            adapter1.SelectCommand.Connection = connection;
            // Each command gets the same connection and transaction, so one adapter.Update call
            // runs every row's statement inside one transaction when one is given.
            adapter1.SelectCommand.Transaction = transaction;
            // The statement checks for the Pkey first, then updates every non-key column, or
            // inserts the full row if the key is absent. Example: an Added row whose Pkey already
            // exists overwrites that row instead of failing on a duplicate key.
            adapter1.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayList] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_PlayList] SET " +
                "[Name] = @Name, [Description] = @Description, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite, [FolderName] = @FolderName WHERE [Pkey] = @Pkey EL" +
                "SE INSERT INTO [tblConfig_PlayList] ([Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderNam" +
                "e]) VALUES (@Pkey, @Name, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite, @FolderName);";
            adapter1.InsertCommand.CommandType = CommandType.Text;
            adapter1.InsertCommand.Connection = connection;
            adapter1.InsertCommand.Transaction = transaction;
            // The fourth argument is the DataTable column the adapter reads each row's value from;
            // 0x10 is the 16-byte size of a uniqueidentifier.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            // Name goes as non-Unicode varchar of at most 255 characters, and SqlClient cuts a
            // longer value to that size before sending; for example, a 300-character name is
            // stored as its first 255 characters.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 0xff, "Name"));
            // Size -1 sends Description as varchar(max), so its length is not cut.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, -1, "Description"));
            // DateTime parameters have a fixed 8-byte size, so the 8 only matches the type and
            // limits nothing.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            // CreatedBy, ModifiedBy and FolderName go as Unicode nvarchar capped at 255
            // characters, unlike Name and Description.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 0x10, "FKSite"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FolderName", SqlDbType.NVarChar, 0xff, "FolderName"));
            // The update command uses the same upsert as the insert command, so a Modified row
            // whose Pkey is no longer in the table is inserted again rather than affecting zero
            // rows.
            adapter1.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayList] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_PlayList] SET " +
                "[Name] = @Name, [Description] = @Description, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite, [FolderName] = @FolderName WHERE [Pkey] = @Pkey EL" +
                "SE INSERT INTO [tblConfig_PlayList] ([Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderNam" +
                "e]) VALUES (@Pkey, @Name, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite, @FolderName);";
            adapter1.UpdateCommand.CommandType = CommandType.Text;
            adapter1.UpdateCommand.Connection = connection;
            adapter1.UpdateCommand.Transaction = transaction;
            // These parameters repeat the insert command's list by name, type, size and source
            // column; both lists must change together with the shared statement text.
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 0xff, "Name"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, -1, "Description"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 0x10, "FKSite"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FolderName", SqlDbType.NVarChar, 0xff, "FolderName"));
            // The delete matches on Pkey alone, so it removes the row whatever its other columns
            // now hold; no column values are compared.
            adapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayList] WHERE [Pkey] = @Pkey";
            adapter1.DeleteCommand.CommandType = CommandType.Text;
            adapter1.DeleteCommand.Connection = connection;
            adapter1.DeleteCommand.Transaction = transaction;
            // For a deleted DataRow the adapter reads Pkey from the row's original values, which
            // are the only ones it still has.
            adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            // The adapter is returned unopened; the connection is opened later, either by the
            // caller or by adapter.Update when it finds the connection closed.
            return adapter1;
        }

        /// <summary>
        /// Writes all pending changes in the table using a connection the method creates and owns,
        /// with no transaction, so each row's statement commits on its own.
        /// </summary>
        public static void Update_tblConfig_PlayList(DataTable table)
        {
            // The adapter comes from the parameterless overload, and its connection is then
            // reached through SelectCommand, because all four commands share that one connection
            // object.
            SqlDataAdapter adapter1 = Get_tblConfig_PlayListAdapter();
            // The outer using disposes the connection and the inner one disposes the adapter, both
            // even when Update throws; disposal runs in reverse order, adapter first.
            using (adapter1.SelectCommand.Connection)
            using (adapter1)
            {
                // Runs the shared Update path with this owned adapter.
                Update_tblConfig_PlayList(table, adapter1);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction and disposes neither, so the caller must
        /// commit or roll back and close the connection afterwards.
        /// </summary>
        public static void Update_tblConfig_PlayList(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // A new adapter is built on every call, so the commands are never reused between
            // calls.
            SqlDataAdapter adapter1 = Get_tblConfig_PlayListAdapter(connection, transaction);
            Update_tblConfig_PlayList(table, adapter1);
        }

        /// <summary>
        /// Every Update_tblConfig_PlayList overload ends here, and a caller with a ready adapter
        /// can call it directly.
        /// </summary>
        public static void Update_tblConfig_PlayList(DataTable table, SqlDataAdapter adapter)
        {
            // Runs InsertCommand for each Added row, UpdateCommand for each Modified row and
            // DeleteCommand for each Deleted row, then accepts the changes. Example: a table with
            // one row of each kind gives one upsert-insert, one upsert-update and one delete. A
            // DELETE that affects no rows raises DBConcurrencyException, which this method does
            // not catch.
            adapter.Update(table);
        }

        /// <summary>
        /// Builds a tblConfig_PlayListComputerMembers adapter on a new, unopened connection made
        /// from ConnectionUtilty.GetConnectionString(), with no transaction; the caller then owns
        /// that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListComputerMembersAdapter()
        {
            // Nothing here opens the new connection; it stays closed until something uses it.
            return Get_tblConfig_PlayListComputerMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Forwards with a null transaction, which SqlClient accepts only if no transaction is open
        /// on the connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListComputerMembersAdapter(SqlConnection connection)
        {
            return Get_tblConfig_PlayListComputerMembersAdapter(connection, null);
        }

        /// <summary>
        /// Builds the adapter for tblConfig_PlayListComputerMembers the same way as the play-list
        /// adapter, binding all four commands to one connection and transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListComputerMembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter1 = new SqlDataAdapter();
            adapter1.SelectCommand = new SqlCommand();
            adapter1.InsertCommand = new SqlCommand();
            adapter1.UpdateCommand = new SqlCommand();
            adapter1.DeleteCommand = new SqlCommand();
            // The select returns the nine columns that the upsert and delete parameters read by
            // name.
            adapter1.SelectCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], " +
                "[ModifiedByClientId] FROM tblConfig_PlayListComputerMembers";
            adapter1.SelectCommand.CommandType = CommandType.Text;
            adapter1.SelectCommand.Connection = connection;
            adapter1.SelectCommand.Transaction = transaction;
            // This upsert keyed on Pkey updates FKPlayList, FKComputer and the audit columns when
            // the row exists and inserts it otherwise, so the same statement serves both Added and
            // Modified rows.
            adapter1.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayListComputerMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_PlayListComp" +
                "uterMembers] SET [FKPlayList] = @FKPlayList, [FKComputer] = @FKComputer, [CreatedOn] = @CreatedOn, [CreatedBy] =" +
                " @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [" +
                "ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_PlayListComputerMember" +
                "s] ([Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId]" +
                ", [ModifiedByClientId]) VALUES (@Pkey, @FKPlayList, @FKComputer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy" +
                ", @CreatedByClientId, @ModifiedByClientId);";
            adapter1.InsertCommand.CommandType = CommandType.Text;
            adapter1.InsertCommand.Connection = connection;
            adapter1.InsertCommand.Transaction = transaction;
            // Pkey, FKPlayList and FKComputer are all 16-byte uniqueidentifier values taken from
            // the row's columns of the same names.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 0x10, "FKPlayList"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 0x10, "FKComputer"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
            // This text is the same as the insert command's text; edit both together or Added and
            // Modified rows will be written differently.
            adapter1.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayListComputerMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_PlayListComp" +
                "uterMembers] SET [FKPlayList] = @FKPlayList, [FKComputer] = @FKComputer, [CreatedOn] = @CreatedOn, [CreatedBy] =" +
                " @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [" +
                "ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_PlayListComputerMember" +
                "s] ([Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId]" +
                ", [ModifiedByClientId]) VALUES (@Pkey, @FKPlayList, @FKComputer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy" +
                ", @CreatedByClientId, @ModifiedByClientId);";
            adapter1.UpdateCommand.CommandType = CommandType.Text;
            adapter1.UpdateCommand.Connection = connection;
            adapter1.UpdateCommand.Transaction = transaction;
            // This list matches the insert command's parameter list entry for entry, as the shared
            // statement requires.
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 0x10, "FKPlayList"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 0x10, "FKComputer"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
            // Removes the membership row by Pkey alone; the play list and the computer row it
            // points to are left in place.
            adapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayListComputerMembers] WHERE [Pkey] = @Pkey";
            adapter1.DeleteCommand.CommandType = CommandType.Text;
            adapter1.DeleteCommand.Connection = connection;
            adapter1.DeleteCommand.Transaction = transaction;
            adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            // The adapter is returned with its connection not yet opened.
            return adapter1;
        }

        /// <summary>
        /// Disposes the connection taken from the adapter's select command once the update ends, so
        /// the table is written with a connection that lives only for this call.
        /// </summary>
        public static void Update_tblConfig_PlayListComputerMembers(DataTable table)
        {
            SqlDataAdapter adapter1 = Get_tblConfig_PlayListComputerMembersAdapter();
            // Disposing the connection here is safe for every command, because all four share it.
            using (adapter1.SelectCommand.Connection)
            using (adapter1)
            {
                Update_tblConfig_PlayListComputerMembers(table, adapter1);
            }
        }

        /// <summary>
        /// The caller keeps the connection and transaction; the new adapter is not disposed here.
        /// </summary>
        public static void Update_tblConfig_PlayListComputerMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter1 = Get_tblConfig_PlayListComputerMembersAdapter(connection, transaction);
            Update_tblConfig_PlayListComputerMembers(table, adapter1);
        }

        /// <summary>
        /// Every membership Update overload ends here; an Added row whose Pkey already exists
        /// overwrites that row instead of causing a key violation.
        /// </summary>
        public static void Update_tblConfig_PlayListComputerMembers(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// Creates the tblConfig_PlayListQueueMembers adapter on a new connection from
        /// ConnectionUtilty.GetConnectionString(), with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListQueueMembersAdapter()
        {
            return Get_tblConfig_PlayListQueueMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on the given
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListQueueMembersAdapter(SqlConnection connection)
        {
            return Get_tblConfig_PlayListQueueMembersAdapter(connection, null);
        }

        /// <summary>
        /// Builds the adapter for tblConfig_PlayListQueueMembers like the other builders, with
        /// FKQueue where the computer-member adapter has FKComputer.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListQueueMembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter1 = new SqlDataAdapter();
            adapter1.SelectCommand = new SqlCommand();
            adapter1.InsertCommand = new SqlCommand();
            adapter1.UpdateCommand = new SqlCommand();
            adapter1.DeleteCommand = new SqlCommand();
            adapter1.SelectCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKQueue], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [M" +
                "odifiedByClientId] FROM tblConfig_PlayListQueueMembers";
            adapter1.SelectCommand.CommandType = CommandType.Text;
            adapter1.SelectCommand.Connection = connection;
            adapter1.SelectCommand.Transaction = transaction;
            // This upsert keyed on Pkey sets FKPlayList, FKQueue and the audit columns, or inserts
            // all nine columns when the Pkey is absent.
            adapter1.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayListQueueMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_PlayListQueueMem" +
                "bers] SET [FKPlayList] = @FKPlayList, [FKQueue] = @FKQueue, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [Mo" +
                "difiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId]" +
                " = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_PlayListQueueMembers] ([Pkey], [FKPlayList" +
                "], [FKQueue], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VA" +
                "LUES (@Pkey, @FKPlayList, @FKQueue, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modified" +
                "ByClientId);";
            adapter1.InsertCommand.CommandType = CommandType.Text;
            adapter1.InsertCommand.Connection = connection;
            adapter1.InsertCommand.Transaction = transaction;
            // The parameter names must match the @ names in the statement text, and each source
            // column must exist in the DataTable passed to Update.
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 0x10, "FKPlayList"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 0x10, "FKQueue"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
            adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
            // This text is the same upsert as the insert command's, so Added and Modified
            // queue-member rows follow one path.
            adapter1.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayListQueueMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_PlayListQueueMem" +
                "bers] SET [FKPlayList] = @FKPlayList, [FKQueue] = @FKQueue, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [Mo" +
                "difiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId]" +
                " = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_PlayListQueueMembers] ([Pkey], [FKPlayList" +
                "], [FKQueue], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VA" +
                "LUES (@Pkey, @FKPlayList, @FKQueue, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modified" +
                "ByClientId);";
            adapter1.UpdateCommand.CommandType = CommandType.Text;
            adapter1.UpdateCommand.Connection = connection;
            adapter1.UpdateCommand.Transaction = transaction;
            // This list matches the insert command's parameter list in name, type and size.
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 0x10, "FKPlayList"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 0x10, "FKQueue"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
            adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
            // The delete is keyed only on Pkey, so deleting a membership does not touch the play
            // list or the queue it links.
            adapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayListQueueMembers] WHERE [Pkey] = @Pkey";
            adapter1.DeleteCommand.CommandType = CommandType.Text;
            adapter1.DeleteCommand.Connection = connection;
            adapter1.DeleteCommand.Transaction = transaction;
            adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
            return adapter1;
        }

        /// <summary>
        /// Owns the connection for this one call and disposes it and the adapter even if a row
        /// fails to save.
        /// </summary>
        public static void Update_tblConfig_PlayListQueueMembers(DataTable table)
        {
            SqlDataAdapter adapter1 = Get_tblConfig_PlayListQueueMembersAdapter();
            // The connection is taken from SelectCommand because the parameterless builder creates
            // it internally and returns only the adapter.
            using (adapter1.SelectCommand.Connection)
            using (adapter1)
            {
                Update_tblConfig_PlayListQueueMembers(table, adapter1);
            }
        }

        /// <summary>
        /// Runs the queue-member update within the caller's transaction, so a failure can be rolled
        /// back together with other tables' changes on the same transaction.
        /// </summary>
        public static void Update_tblConfig_PlayListQueueMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter1 = Get_tblConfig_PlayListQueueMembersAdapter(connection, transaction);
            Update_tblConfig_PlayListQueueMembers(table, adapter1);
        }

        /// <summary>
        /// Every queue-member Update overload ends here, with a single adapter.Update call over the
        /// whole table.
        /// </summary>
        public static void Update_tblConfig_PlayListQueueMembers(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// Gives the song-member adapter a new connection built from
        /// ConnectionUtilty.GetConnectionString(); the caller must dispose that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListSongMembersAdapter()
        {
            // The transaction argument is null, so each statement commits on its own.
            return Get_tblConfig_PlayListSongMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the given connection with no transaction; this fails at execution if the connection
        /// already has an open transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListSongMembersAdapter(SqlConnection connection)
        {
            // Forwards to the three-argument overload, which binds all commands to this
            // connection.
            return Get_tblConfig_PlayListSongMembersAdapter(connection, null);
        }
    }
}
