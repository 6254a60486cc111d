/*
 * Builds and runs SqlDataAdapter objects that move rows between an in-memory DataTable and the
 * tblConfig_COR table. The adapter factory binds select, upsert and delete commands to one
 * caller-given connection and transaction. Their parameters pull values from the DataTable columns
 * of the same name. The Update overloads differ only in who owns the adapter and connection: one
 * builds and disposes its own, one uses the caller's connection and transaction, and one takes a
 * ready adapter. All three end in a single adapter.Update call. Two further overloads supply
 * either a fresh connection from the connection string or a null transaction to the COS adapter
 * factory.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    /// <summary>
    /// Data adapters for database tables
    /// </summary>
    public partial class Tables
    {
        #region Methods (6) 

        // Public Methods (6) 

        public static SqlDataAdapter Get_tblConfig_CORAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            // All four commands share the given connection and transaction, so a batch of changes
            // sent through this adapter commits or rolls back together when a transaction is
            // passed; with a null transaction each command runs on its own.
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // The select has no WHERE, so a Fill through this adapter loads every row, with
            // columns in the order listed here.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_COR";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Insert is written as an upsert: if a row with the same Pkey already exists it is
            // overwritten rather than failing on the key, e.g. an Added DataRow whose Pkey is
            // already stored updates that stored row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_COR] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_COR] SET [Name] = @Name, [ClassRestrictionGroup] = @ClassRestrictionGroup, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_COR] ([Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @ClassRestrictionGroup, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument is the source column: during Update each parameter takes the
            // current value of that column from the row being sent, and the size caps what is
            // sent, so Name carries at most 50 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClassRestrictionGroup", SqlDbType.NVarChar, 168, "ClassRestrictionGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // This is the same text as the insert, so a Modified row whose Pkey was removed from
            // the database in the meantime is inserted again instead of affecting zero rows.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_COR] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_COR] SET [Name] = @Name, [ClassRestrictionGroup] = @ClassRestrictionGroup, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_COR] ([Pkey], [Name], [ClassRestrictionGroup], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @ClassRestrictionGroup, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClassRestrictionGroup", SqlDbType.NVarChar, 168, "ClassRestrictionGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Rows are matched by key only and no other column is compared; if the key is already
            // gone the statement affects zero rows, which the adapter reports as a
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_COR] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The caller owns the returned adapter; the connection is not opened here.
            return adapter;
        }

        public static void Update_tblConfig_COR(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_CORAdapter();
            // Both using blocks dispose the connection and the adapter after the update, even when
            // it throws; the adapter itself opens a closed connection around Update and closes it
            // again.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_COR(table, adapter);
            }
        }

        /// <summary>
        /// Connection, transaction and adapter stay with the caller, so several tables can be saved
        /// in one transaction that the caller commits or rolls back.
        /// </summary>
        public static void Update_tblConfig_COR(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_CORAdapter(connection, transaction);
            Update_tblConfig_COR(table, adapter);
        }

        public static void Update_tblConfig_COR(DataTable table, SqlDataAdapter adapter)
        {
            // Each changed row is sent by its RowState: Added rows through InsertCommand, Modified
            // rows through UpdateCommand and Deleted rows through DeleteCommand. Unchanged rows
            // are skipped. Rows sent without error are accepted, so calling again with the same
            // table sends nothing.
            adapter.Update(table);
        }

        public static SqlDataAdapter Get_tblConfig_COSAdapter()
        {
            // A new, unopened connection is built from the configured connection string and passed
            // on with no transaction.
            return Get_tblConfig_COSAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        public static SqlDataAdapter Get_tblConfig_COSAdapter(SqlConnection connection)
        {
            // The commands run on the given connection outside any transaction.
            return Get_tblConfig_COSAdapter(connection, (SqlTransaction)null);
        }
        #endregion Methods 
    }
}
