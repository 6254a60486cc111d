/*
 * Creates the SqlDataAdapter for tblSubscriptions, keyed by the SubscriptionID GUID, and uses it
 * to write a DataTable's pending changes. The parameterless builder makes a new connection from
 * the configured connection string, and the one-argument builder adds no transaction. Both then
 * call the three-argument builder, which wires all four commands to that connection. The Update
 * overloads either own the adapter and its connection for a single call or reuse the caller's
 * connection and transaction.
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
        /// The new connection is not opened here. Whoever takes this adapter owns the connection
        /// and must dispose it, as Update_tblSubscriptions(DataTable) does through the
        /// SelectCommand's connection.
        /// </summary>
        public static SqlDataAdapter Get_tblSubscriptionsAdapter() {
            return Get_tblSubscriptionsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// A null transaction only works on a connection that has no pending local transaction;
        /// while one is open, SqlCommand refuses to run unless its Transaction is set.
        /// </summary>
        public static SqlDataAdapter Get_tblSubscriptionsAdapter(SqlConnection connection) {
            return Get_tblSubscriptionsAdapter(connection, null);
        }
        
        /// <summary>
        /// Gets a standard data adapter for the [dbo].[tblSubscriptions] table.
        /// </summary>
        public static SqlDataAdapter Get_tblSubscriptionsAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Insert and update get separate SqlCommand objects and parameter sets even though
            // their text is the same, because a SqlParameter can belong to only one parameter
            // collection.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = @"SELECT [SubscriptionID], [EventName], [DeliveryMode], [EndTo], [Created], [Expires], [FilterExpression] FROM tblSubscriptions";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Update runs this once for each Added row. The IF EXISTS branch updates a
            // SubscriptionID that is already stored, for example a row saved before but still
            // marked Added locally; otherwise the ELSE branch inserts all seven columns.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [SubscriptionID] FROM [tblSubscriptions] WHERE [SubscriptionID] = @SubscriptionID) UPDATE [tblSubscriptions] SET [EventName] = @EventName, [DeliveryMode] = @DeliveryMode, [EndTo] = @EndTo, [Created] = @Created, [Expires] = @Expires, [FilterExpression] = @FilterExpression WHERE [SubscriptionID] = @SubscriptionID ELSE INSERT INTO [tblSubscriptions] ([SubscriptionID], [EventName], [DeliveryMode], [EndTo], [Created], [Expires], [FilterExpression]) VALUES (@SubscriptionID, @EventName, @DeliveryMode, @EndTo, @Created, @Expires, @FilterExpression);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SubscriptionID", SqlDbType.UniqueIdentifier, 16, "SubscriptionID"));
            // NVarChar sizes count characters: EventName and EndTo are sent with up to 225
            // characters, DeliveryMode and FilterExpression with up to 255, and longer strings are
            // cut to those lengths.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EventName", SqlDbType.NVarChar, 225, "EventName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeliveryMode", SqlDbType.NVarChar, 255, "DeliveryMode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EndTo", SqlDbType.NVarChar, 225, "EndTo"));
            // Created and Expires are sent as SQL datetime, whose range begins in 1753, so a value
            // such as DateTime.MinValue fails when the row is saved.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Expires", SqlDbType.DateTime, 8, "Expires"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FilterExpression", SqlDbType.NVarChar, 255, "FilterExpression"));
            // This is identical to the insert text, so a Modified row whose SubscriptionID is no
            // longer stored is inserted again instead of failing.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [SubscriptionID] FROM [tblSubscriptions] WHERE [SubscriptionID] = @SubscriptionID) UPDATE [tblSubscriptions] SET [EventName] = @EventName, [DeliveryMode] = @DeliveryMode, [EndTo] = @EndTo, [Created] = @Created, [Expires] = @Expires, [FilterExpression] = @FilterExpression WHERE [SubscriptionID] = @SubscriptionID ELSE INSERT INTO [tblSubscriptions] ([SubscriptionID], [EventName], [DeliveryMode], [EndTo], [Created], [Expires], [FilterExpression]) VALUES (@SubscriptionID, @EventName, @DeliveryMode, @EndTo, @Created, @Expires, @FilterExpression);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SubscriptionID", SqlDbType.UniqueIdentifier, 16, "SubscriptionID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EventName", SqlDbType.NVarChar, 225, "EventName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeliveryMode", SqlDbType.NVarChar, 255, "DeliveryMode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EndTo", SqlDbType.NVarChar, 225, "EndTo"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Expires", SqlDbType.DateTime, 8, "Expires"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FilterExpression", SqlDbType.NVarChar, 255, "FilterExpression"));
            // Only SubscriptionID identifies the row to delete and no other column is compared, so
            // the delete succeeds even if the stored row changed after it was read.
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblSubscriptions] WHERE [SubscriptionID] = @SubscriptionID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@SubscriptionID", SqlDbType.UniqueIdentifier, 16, "SubscriptionID"));
            return adapter;
        }
        
        public static void Update_tblSubscriptions(DataTable table) {
            SqlDataAdapter adapter = Get_tblSubscriptionsAdapter();
            // Disposing the SelectCommand's connection closes the connection that this method's
            // adapter created, since all four commands hold that same connection.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSubscriptions(table, adapter);
            }
        }		
        
        /// <summary>
        /// The caller keeps ownership of the connection and transaction and nothing is disposed, so
        /// commit or rollback stays with the caller.
        /// </summary>
        public static void Update_tblSubscriptions(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblSubscriptionsAdapter(connection, transaction);
            Update_tblSubscriptions(table, adapter);
        }

        public static void Update_tblSubscriptions(DataTable table, SqlDataAdapter adapter) {
            // Rows are processed one at a time by RowState. An exception on one row leaves the
            // rows already saved in the database unless the surrounding transaction is rolled
            // back.
            adapter.Update(table);
        }
    }
}
