/*
 * Builds a SqlDataAdapter whose four commands read, upsert and delete rows of
 * tblStatus_ExchangeDiagnostics, keyed by the Pkey GUID, and sends a DataTable's pending changes
 * through it. The builder binds every command to one connection and one optional transaction. The
 * Update overloads either build that adapter themselves or take a ready one. All of them end in
 * SqlDataAdapter.Update, which picks the insert, update or delete command for each row from its
 * RowState.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters {
    
    /// <summary>
    /// Represents a collection of data table adapters (Typed DataSet).
    /// </summary>    
    public partial class Tables {
        
        /// <summary>
        /// Gets a standard data adapter for the [dbo].[tblStatus_ExchangeDiagnostics] table.
        /// </summary>
        public static SqlDataAdapter Get_tblStatus_ExchangeDiagnosticsAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Each of the four commands is created on its own and must be given the same
            // connection and transaction; a command left without them cannot run when Update
            // reaches a row of its kind.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // The select has no parameters and no filter, so filling a table with this adapter
            // loads every row of the table.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKEmployee], [FKQueue], [FKAgentGroup], [Reporting], [TestStarted], [FKMediaServer] FROM tblStatus_ExchangeDiagnostics";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // The statement checks for the key first: a row added locally whose Pkey is already
            // stored updates that stored row instead of adding a second row with the same key, so
            // re-sending a row still marked Added does no harm.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblStatus_ExchangeDiagnostics] WHERE [Pkey] = @Pkey) UPDATE [tblStatus_ExchangeDiagnostics] SET [FKEmployee] = @FKEmployee, [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [Reporting] = @Reporting, [TestStarted] = @TestStarted, [FKMediaServer] = @FKMediaServer WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblStatus_ExchangeDiagnostics] ([Pkey], [FKEmployee], [FKQueue], [FKAgentGroup], [Reporting], [TestStarted], [FKMediaServer]) VALUES (@Pkey, @FKEmployee, @FKQueue, @FKAgentGroup, @Reporting, @TestStarted, @FKMediaServer);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter names its DataTable source column, so Update copies that column's
            // value from the row being saved; size 16 for GUIDs and 8 for DateTime match those
            // types' fixed byte lengths.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            // The parameter's Size is fixed at 255, so a longer Reporting string is sent cut to
            // 255 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 255, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TestStarted", SqlDbType.DateTime, 8, "TestStarted"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKMediaServer"));
            // This is the same text as the insert statement, so a Modified row whose Pkey has been
            // deleted from the database in the meantime is inserted again rather than reported as
            // a concurrency conflict.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblStatus_ExchangeDiagnostics] WHERE [Pkey] = @Pkey) UPDATE [tblStatus_ExchangeDiagnostics] SET [FKEmployee] = @FKEmployee, [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [Reporting] = @Reporting, [TestStarted] = @TestStarted, [FKMediaServer] = @FKMediaServer WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblStatus_ExchangeDiagnostics] ([Pkey], [FKEmployee], [FKQueue], [FKAgentGroup], [Reporting], [TestStarted], [FKMediaServer]) VALUES (@Pkey, @FKEmployee, @FKQueue, @FKAgentGroup, @Reporting, @TestStarted, @FKMediaServer);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 255, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TestStarted", SqlDbType.DateTime, 8, "TestStarted"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKMediaServer"));
            // The delete matches on Pkey alone. If the row is already gone the statement affects
            // zero rows, which Update treats as a concurrency error and throws unless
            // ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblStatus_ExchangeDiagnostics] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        public static void Update_tblStatus_ExchangeDiagnostics(DataTable table) {
            SqlDataAdapter adapter = Get_tblStatus_ExchangeDiagnosticsAdapter();
            // The connection on the SelectCommand is the one all four commands share; it and the
            // adapter are both disposed when the save ends, even on an exception.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblStatus_ExchangeDiagnostics(table, adapter);
            }
        }		
        
        /// <summary>
        /// Use this overload to make the save part of the caller's transaction; the caller keeps
        /// ownership of the connection and transaction, and nothing is disposed here.
        /// </summary>
        public static void Update_tblStatus_ExchangeDiagnostics(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblStatus_ExchangeDiagnosticsAdapter(connection, transaction);
            Update_tblStatus_ExchangeDiagnostics(table, adapter);
        }

        public static void Update_tblStatus_ExchangeDiagnostics(DataTable table, SqlDataAdapter adapter) {
            // Update skips Unchanged rows, runs the matching command for each Added, Modified or
            // Deleted row and then accepts that row's changes. It opens a closed connection and
            // closes it again afterwards. If one row fails, rows before it stay written unless the
            // transaction is rolled back.
            adapter.Update(table);
        }
    }
}
