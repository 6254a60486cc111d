/*
 * Builds the SqlDataAdapter for tblWallBoarder_Message rows, keyed by the Pkey GUID, and saves a
 * DataTable's changes through it. The convenience builders supply a new connection from the
 * connection string or a null transaction, then hand off to the full builder. The Update overloads
 * all end in one call to SqlDataAdapter.Update, using either an adapter they own or one tied to
 * the caller's connection.
 */
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters {
    /// <summary>
    /// Represents a collection of data table adapters (Typed DataSet).
    /// </summary>    
    public partial class Tables {

        /// <summary>
        /// Returns an adapter that holds an unopened connection; the caller disposes that
        /// connection through the SelectCommand when done.
        /// </summary>
        public static SqlDataAdapter Get_tblWallBoarder_MessageAdapter() {
            return Get_tblWallBoarder_MessageAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static SqlDataAdapter Get_tblWallBoarder_MessageAdapter(SqlConnection connection) {
            return Get_tblWallBoarder_MessageAdapter(connection, null);
        }
        
        /// <summary>
        /// Gets a standard data adapter for the [dbo].[tblWallBoarder_Message] table.
        /// </summary>
        public static SqlDataAdapter Get_tblWallBoarder_MessageAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // Loads all four columns of every row, with no filter.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [MessageContents], [Name], [FKSite] FROM tblWallBoarder_Message";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // This is an upsert on Pkey: an Added row is written as an UPDATE when its Pkey
            // already exists and as an INSERT otherwise, so saving it twice still leaves one row.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Message] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_Message] SET [MessageContents] = @MessageContents, [Name] = @Name, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_Message] ([Pkey], [MessageContents], [Name], [FKSite]) VALUES (@Pkey, @MessageContents, @Name, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // MessageContents accepts up to 2500 characters and Name only 20; a 30-character Name
            // is sent as its first 20 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MessageContents", SqlDbType.NVarChar, 2500, "MessageContents"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 20, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // This is the same statement as the insert, so Modified rows are also upserted on
            // Pkey.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Message] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_Message] SET [MessageContents] = @MessageContents, [Name] = @Name, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_Message] ([Pkey], [MessageContents], [Name], [FKSite]) VALUES (@Pkey, @MessageContents, @Name, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MessageContents", SqlDbType.NVarChar, 2500, "MessageContents"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 20, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Deletes by Pkey only. A key that is already gone affects zero rows, and Update
            // raises a concurrency error.
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblWallBoarder_Message] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        public static void Update_tblWallBoarder_Message(DataTable table) {
            SqlDataAdapter adapter = Get_tblWallBoarder_MessageAdapter();
            // The using blocks dispose both the connection and the adapter when the save ends,
            // even if Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblWallBoarder_Message(table, adapter);
            }
        }		
        
        /// <summary>
        /// Runs inside the caller's connection and transaction and disposes neither of them.
        /// </summary>
        public static void Update_tblWallBoarder_Message(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblWallBoarder_MessageAdapter(connection, transaction);
            Update_tblWallBoarder_Message(table, adapter);
        }

        public static void Update_tblWallBoarder_Message(DataTable table, SqlDataAdapter adapter) {
            // Update runs the insert, update or delete command for each changed row and marks each
            // saved row Unchanged.
            adapter.Update(table);
        }
    }
}
