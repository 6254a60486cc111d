/*
 * Builds and runs SqlDataAdapter objects that copy changes in a DataTable to
 * tblConfig_QueueAnnouncement_RecordedAnnouncement. The connection-and-transaction factory
 * attaches the same connection and transaction to the select, insert, update and delete commands,
 * so a batch either runs on its own or inside a transaction the caller already opened. The Update
 * overloads differ only in who owns the connection: the one-argument form disposes the connection
 * and adapter it uses, while the others leave cleanup to the caller. The last two factories build
 * adapters for tblAction_VWM_CallbackRequest by passing a null transaction to a fuller overload.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public partial class Tables
    {
        
        /// <summary>
        /// Builds a fresh adapter on every call, so commands and parameters are never shared
        /// between callers; a null transaction is accepted and simply leaves the commands outside
        /// any transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // The split literals join into one string; the query has no WHERE clause, so a Fill
            // loads every row of the table.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKQueueAnnouncement], [FKRecordedAnnouncement], [PlayOrder], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblConfig_QueueAnnouncement_RecordedAnnouncement";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Both the insert and update commands run this same upsert: if a row with @Pkey exists
            // it is updated, otherwise it is inserted. An Added row whose Pkey is already stored
            // therefore overwrites that row, including CreatedOn and CreatedBy, instead of failing
            // with a duplicate key.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueAnnouncement_RecordedAnnouncement] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueAnnouncement_RecordedAnnouncement] SET [FKQueueAnnouncement] = @FKQueueAnnouncement, [FKRecordedAnnouncement] = @FKRecordedAnnouncement, [PlayOrder] = @PlayOrder, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueAnnouncement_RecordedAnnouncement] ([Pkey], [FKQueueAnnouncement], [FKRecordedAnnouncement], [PlayOrder], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKQueueAnnouncement, @FKRecordedAnnouncement, @PlayOrder, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter's last argument names the DataTable column whose value the adapter
            // copies in for each changed row; the sizes follow the SQL types (16 bytes for
            // uniqueidentifier, 4 for int, 8 for datetime, 255 characters for the nvarchar audit
            // names).
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKQueueAnnouncement"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRecordedAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKRecordedAnnouncement"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PlayOrder", SqlDbType.Int, 4, "PlayOrder"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueAnnouncement_RecordedAnnouncement] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueAnnouncement_RecordedAnnouncement] SET [FKQueueAnnouncement] = @FKQueueAnnouncement, [FKRecordedAnnouncement] = @FKRecordedAnnouncement, [PlayOrder] = @PlayOrder, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueAnnouncement_RecordedAnnouncement] ([Pkey], [FKQueueAnnouncement], [FKRecordedAnnouncement], [PlayOrder], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKQueueAnnouncement, @FKRecordedAnnouncement, @PlayOrder, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKQueueAnnouncement"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRecordedAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKRecordedAnnouncement"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PlayOrder", SqlDbType.Int, 4, "PlayOrder"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // A delete that matches no row affects zero records, which SqlDataAdapter.Update
            // reports as a DBConcurrencyException unless ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueAnnouncement_RecordedAnnouncement] WHERE [Pkey] = @Pk" +
                "ey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// Disposes both the adapter and the connection found on its select command when the update
        /// finishes or throws; the adapter comes from the parameterless factory overload.
        /// </summary>
        public static void Update_tblConfig_QueueAnnouncement_RecordedAnnouncement(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter();
            // The outer using releases the connection after the inner using has released the
            // adapter, so the adapter's commands never outlive their connection.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueAnnouncement_RecordedAnnouncement(table, adapter);
            }
        }
        
        /// <summary>
        /// Leaves the connection and transaction open and undisposed; the caller commits or rolls
        /// back, and an exception during the update propagates with the transaction still pending.
        /// </summary>
        public static void Update_tblConfig_QueueAnnouncement_RecordedAnnouncement(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter(connection, transaction);
            Update_tblConfig_QueueAnnouncement_RecordedAnnouncement(table, adapter);
        }
        
        public static void Update_tblConfig_QueueAnnouncement_RecordedAnnouncement(DataTable table, SqlDataAdapter adapter)
        {
            // Runs the insert, update or delete command for each row according to its RowState and
            // skips Unchanged rows; a closed connection is opened for the call and closed again
            // afterwards, while an open one stays open.
            adapter.Update(table);
        }
        
        public static SqlDataAdapter Get_tblAction_VWM_CallbackRequestAdapter()
        {
            // Opens nothing itself: the new SqlConnection is built from
            // ConnectionUtilty.GetConnectionString() and passed on with no transaction, and
            // whoever receives the adapter must dispose it.
            return Get_tblAction_VWM_CallbackRequestAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        public static SqlDataAdapter Get_tblAction_VWM_CallbackRequestAdapter(SqlConnection connection)
        {
            // Uses the caller's connection with a null transaction, so commands run outside any
            // transaction unless one is assigned to them later.
            return Get_tblAction_VWM_CallbackRequestAdapter(connection, null);
        }
    }
}
