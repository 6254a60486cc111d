/*
 * Builds SqlDataAdapter objects that map rows of in-memory DataTables to the
 * tblServiceRegistration and tblServices_Queueing tables, and writes table changes back through
 * them. Each factory creates all four commands and binds them to one shared connection and
 * optional transaction. The insert and update commands run the same upsert batch. The key column
 * decides whether a row is updated or inserted, so a row's RowState only picks which command runs,
 * not which SQL statement executes. Each Update_ method with only a table, or with a connection
 * and transaction, builds an adapter and passes it to the overload that takes an adapter, where
 * the actual write happens.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class Tables
    {
        /// <summary>
        /// Wires the select, insert, update and delete commands to the same connection and
        /// transaction. SqlClient requires the transaction to belong to that connection, or
        /// executing a command throws. A null transaction runs each statement on its own.
        /// </summary>
        public static SqlDataAdapter Get_tblServiceRegistrationAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();

            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

            // Fill uses this query with no WHERE clause, so it loads every registration row. It
            // returns exactly the four columns the parameters below bind to.
            dataAdapter.SelectCommand.CommandText = "SELECT [ServiceIdentifier], [ListeningUri], [IsListening], [IsUserService] FROM tblServiceRegistration";
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // An upsert batch keyed on ServiceIdentifier. For example, an Added row whose
            // identifier already exists in the table overwrites that record's other three columns
            // instead of failing on a duplicate key.
            dataAdapter.InsertCommand.CommandText = 
                "IF EXISTS(SELECT [ServiceIdentifier] FROM [tblServiceRegistration] WHERE [ServiceIdentifier] = @ServiceIdentifier) " +
	            "UPDATE [tblServiceRegistration] SET [ListeningUri] = @ListeningUri, [IsListening] = @IsListening, [IsUserService] = @IsUserService WHERE [ServiceIdentifier] = @ServiceIdentifier " +
	            "ELSE " +
	            "INSERT INTO [tblServiceRegistration] ([ServiceIdentifier], [ListeningUri], [IsListening], [IsUserService]) VALUES (@ServiceIdentifier, @ListeningUri, @IsListening, @IsUserService);";
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // The last argument is the DataTable column the adapter reads for each row. The column
            // names in the table passed to Update must match these names.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceIdentifier", System.Data.SqlDbType.NVarChar, 255, "ServiceIdentifier"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ListeningUri", System.Data.SqlDbType.NVarChar, 255, "ListeningUri"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsListening", System.Data.SqlDbType.Bit, 1, "IsListening"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsUserService", System.Data.SqlDbType.Bit, 1, "IsUserService"));
            // The same batch as the insert command. A Modified row whose identifier has been
            // removed from the database is inserted again rather than affecting zero records.
            dataAdapter.UpdateCommand.CommandText = 
                "IF EXISTS(SELECT [ServiceIdentifier] FROM [tblServiceRegistration] WHERE [ServiceIdentifier] = @ServiceIdentifier) " +
	            "UPDATE [tblServiceRegistration] SET [ListeningUri] = @ListeningUri, [IsListening] = @IsListening, [IsUserService] = @IsUserService WHERE [ServiceIdentifier] = @ServiceIdentifier " +
	            "ELSE " +
	            "INSERT INTO [tblServiceRegistration] ([ServiceIdentifier], [ListeningUri], [IsListening], [IsUserService]) VALUES (@ServiceIdentifier, @ListeningUri, @IsListening, @IsUserService);";
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceIdentifier", System.Data.SqlDbType.NVarChar, 255, "ServiceIdentifier"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ListeningUri", System.Data.SqlDbType.NVarChar, 255, "ListeningUri"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsListening", System.Data.SqlDbType.Bit, 1, "IsListening"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsUserService", System.Data.SqlDbType.Bit, 1, "IsUserService"));
            // Deletes by identifier only, with no check on the other columns. If the record is
            // already gone, the command affects zero records. DbDataAdapter treats a zero-record
            // delete as a concurrency error.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblServiceRegistration] WHERE [ServiceIdentifier] = @ServiceIdentifier";
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceIdentifier", System.Data.SqlDbType.NVarChar, 255, "ServiceIdentifier"));



            return dataAdapter;
        }
        /// <summary>
        /// Used when the caller has no connection of its own. The nested using blocks dispose the
        /// adapter and then its select connection, even if Update throws. Disposing that connection
        /// covers all four commands only when they share it, as the factory above sets up.
        /// </summary>
        public static void Update_tblServiceRegistration(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblServiceRegistrationAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblServiceRegistration(table, adapter);
            }
            return;
        }
        /// <summary>
        /// The caller keeps ownership of the connection and transaction, so neither is disposed
        /// here. Committing or rolling back the transaction after the call is left to the caller.
        /// </summary>
        public static void Update_tblServiceRegistration(DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblServiceRegistrationAdapter(connection, transaction);
            Update_tblServiceRegistration(table, adapter);
            return;
        }
        /// <summary>
        /// Every other Update_tblServiceRegistration overload ends up here.
        /// </summary>
        public static void Update_tblServiceRegistration(DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // DbDataAdapter.Update runs the insert, update or delete command for each Added,
            // Modified or Deleted row and skips Unchanged rows. It opens a closed connection for
            // the call and closes it again afterwards. By default it accepts changes on each row
            // it writes successfully.
            adapter.Update(table);
            return;
        }

        public static SqlDataAdapter Get_tblServices_QueueingAdapter()
        {
            // Creates a new, unopened connection from the configured connection string and passes
            // no transaction. The caller must dispose this connection, which
            // Update_tblServices_Queueing(DataTable) does.
            return Get_tblServices_QueueingAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Enlists in no transaction. Each command commits on its own when it executes.
        /// </summary>
        public static SqlDataAdapter Get_tblServices_QueueingAdapter(SqlConnection connection)
        {
            return Get_tblServices_QueueingAdapter(connection, null);
        }
        /// <summary>
        /// Same layout as the registration factory, but keyed on the Identifier column, which holds
        /// uniqueidentifier values.
        /// </summary>
        public static SqlDataAdapter Get_tblServices_QueueingAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();

            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

            // Loads every queue item, including both NText payload columns. Filling from this
            // query can pull a large amount of data for a long queue.
            dataAdapter.SelectCommand.CommandText = "SELECT [Identifier], [QueueID], [RequestData], [ResponseData], [CreatedTimeStamp], [LastUpdatedTimeStamp], [Priority], [CustomStatus], [MarkedForDeletion], [TTL], [ItemStatus], [ExecutionTime], [User] FROM tblServices_Queueing";
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // An upsert keyed on Identifier that writes all twelve other columns, CreatedTimeStamp
            // included. An update can therefore change the creation time to whatever value the row
            // holds. [User] is bracketed because USER is a reserved word in T-SQL.
            dataAdapter.InsertCommand.CommandText =
                "IF EXISTS(SELECT [Identifier] FROM [tblServices_Queueing] WHERE [Identifier] = @Identifier) " +
                "UPDATE [tblServices_Queueing] SET [QueueID] = @QueueID, [RequestData] = @RequestData, [ResponseData] = @ResponseData, [CreatedTimeStamp] = @CreatedTimeStamp, [LastUpdatedTimeStamp] = @LastUpdatedTimeStamp, [Priority] = @Priority, [CustomStatus] = @CustomStatus, [MarkedForDeletion] = @MarkedForDeletion, [TTL] = @TTL, [ItemStatus] = @ItemStatus, [ExecutionTime] = @ExecutionTime, [User] = @User WHERE [Identifier] = @Identifier " +
                "ELSE " +
                "INSERT INTO [tblServices_Queueing] ([Identifier], [QueueID], [RequestData], [ResponseData], [CreatedTimeStamp], [LastUpdatedTimeStamp], [Priority], [CustomStatus], [MarkedForDeletion], [TTL], [ItemStatus], [ExecutionTime], [User]) VALUES (@Identifier, @QueueID, @RequestData, @ResponseData, @CreatedTimeStamp, @LastUpdatedTimeStamp, @Priority, @CustomStatus, @MarkedForDeletion, @TTL, @ItemStatus, @ExecutionTime, @User);";
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // The size 16 matches the byte length of a GUID.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Identifier", System.Data.SqlDbType.UniqueIdentifier, 16, "Identifier"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@QueueID", System.Data.SqlDbType.NVarChar, 50, "QueueID"));
            // 1073741823 is 2^30 − 1, the largest number of characters an ntext value can hold.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequestData", System.Data.SqlDbType.NText, 1073741823, "RequestData"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseData", System.Data.SqlDbType.NText, 1073741823, "ResponseData"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedTimeStamp", System.Data.SqlDbType.DateTime, 8, "CreatedTimeStamp"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastUpdatedTimeStamp", System.Data.SqlDbType.DateTime, 8, "LastUpdatedTimeStamp"));
            // TinyInt holds 0 to 255. A Priority, CustomStatus or ItemStatus value outside that
            // range cannot convert, and the row's write fails.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.TinyInt, 1, "Priority"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CustomStatus", System.Data.SqlDbType.TinyInt, 1, "CustomStatus"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MarkedForDeletion", System.Data.SqlDbType.Bit, 1, "MarkedForDeletion"));
            // TTL is sent as a 64-bit integer. The code gives no unit for it.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TTL", System.Data.SqlDbType.BigInt, 8, "TTL"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ItemStatus", System.Data.SqlDbType.TinyInt, 1, "ItemStatus"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExecutionTime", System.Data.SqlDbType.DateTime, 8, "ExecutionTime"));
            // User is varchar rather than nvarchar. Characters outside the database code page may
            // not survive the round trip, and values longer than 50 characters exceed the declared
            // size.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@User", System.Data.SqlDbType.VarChar, 50, "User"));
            // Identical to the insert batch, so either RowState path works whether or not the
            // Identifier already exists.
            dataAdapter.UpdateCommand.CommandText =
                "IF EXISTS(SELECT [Identifier] FROM [tblServices_Queueing] WHERE [Identifier] = @Identifier) " +
                "UPDATE [tblServices_Queueing] SET [QueueID] = @QueueID, [RequestData] = @RequestData, [ResponseData] = @ResponseData, [CreatedTimeStamp] = @CreatedTimeStamp, [LastUpdatedTimeStamp] = @LastUpdatedTimeStamp, [Priority] = @Priority, [CustomStatus] = @CustomStatus, [MarkedForDeletion] = @MarkedForDeletion, [TTL] = @TTL, [ItemStatus] = @ItemStatus, [ExecutionTime] = @ExecutionTime, [User] = @User WHERE [Identifier] = @Identifier " +
                "ELSE " +
                "INSERT INTO [tblServices_Queueing] ([Identifier], [QueueID], [RequestData], [ResponseData], [CreatedTimeStamp], [LastUpdatedTimeStamp], [Priority], [CustomStatus], [MarkedForDeletion], [TTL], [ItemStatus], [ExecutionTime], [User]) VALUES (@Identifier, @QueueID, @RequestData, @ResponseData, @CreatedTimeStamp, @LastUpdatedTimeStamp, @Priority, @CustomStatus, @MarkedForDeletion, @TTL, @ItemStatus, @ExecutionTime, @User);";
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Identifier", System.Data.SqlDbType.UniqueIdentifier, 16, "Identifier"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@QueueID", System.Data.SqlDbType.NVarChar, 50, "QueueID"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequestData", System.Data.SqlDbType.NText, 1073741823, "RequestData"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseData", System.Data.SqlDbType.NText, 1073741823, "ResponseData"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedTimeStamp", System.Data.SqlDbType.DateTime, 8, "CreatedTimeStamp"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastUpdatedTimeStamp", System.Data.SqlDbType.DateTime, 8, "LastUpdatedTimeStamp"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.TinyInt, 1, "Priority"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CustomStatus", System.Data.SqlDbType.TinyInt, 1, "CustomStatus"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MarkedForDeletion", System.Data.SqlDbType.Bit, 1, "MarkedForDeletion"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TTL", System.Data.SqlDbType.BigInt, 8, "TTL"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ItemStatus", System.Data.SqlDbType.TinyInt, 1, "ItemStatus"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExecutionTime", System.Data.SqlDbType.DateTime, 8, "ExecutionTime"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@User", System.Data.SqlDbType.VarChar, 50, "User"));
            // Only the Identifier value is bound. Other column values in a deleted row play no
            // part in the delete.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblServices_Queueing] WHERE [Identifier] = @Identifier";
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Identifier", System.Data.SqlDbType.UniqueIdentifier, 16, "Identifier"));



            return dataAdapter;
        }
        /// <summary>
        /// The table-only overload owns the connection that the parameterless factory creates. The
        /// using blocks close it and dispose the adapter when the update finishes or throws.
        /// </summary>
        public static void Update_tblServices_Queueing(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblServices_QueueingAdapter();
            // All four commands share this connection, so disposing it here releases the
            // connection for the whole adapter.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblServices_Queueing(table, adapter);
            }
            return;
        }
        /// <summary>
        /// The adapter built here is not disposed, and the connection stays with the caller. This
        /// lets several table updates run inside one caller-managed transaction.
        /// </summary>
        public static void Update_tblServices_Queueing(DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblServices_QueueingAdapter(connection, transaction);
            Update_tblServices_Queueing(table, adapter);
            return;
        }
        /// <summary>
        /// The adapter path that the other two Update_tblServices_Queueing overloads reach. Passing
        /// an adapter lets a caller tweak commands or handle row events before the write.
        /// </summary>
        public static void Update_tblServices_Queueing(DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Rows are written one at a time in table order. An exception stops the loop: earlier
            // rows keep their accepted changes, and later rows stay pending.
            adapter.Update(table);
            return;
        }
        public static SqlDataAdapter Get_tblSmtpServersAdapter()
        {
            // Opens no connection, only creates one; the caller must dispose it. The cast on null
            // makes the call resolve to the overload whose second parameter is a SqlTransaction.
            return Get_tblSmtpServersAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }
        /// <summary>
        /// Passes a typed null so overload resolution picks the connection-and-transaction form.
        /// The resulting commands join no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblSmtpServersAdapter(SqlConnection connection)
        {
            return Get_tblSmtpServersAdapter(connection, (SqlTransaction)null);
        }

    }
}
