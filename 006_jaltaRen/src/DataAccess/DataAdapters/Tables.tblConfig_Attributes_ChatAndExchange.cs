/*
 * Builds SqlDataAdapter objects for three configuration tables, one chat-queue table and two
 * Exchange tables, and writes DataTable changes back through them. Each full factory wires four
 * commands: a SELECT of the whole table, one upsert statement shared by the insert and update
 * commands, and a delete keyed on Pkey. All four commands share the caller's connection and
 * optional transaction. The Update overloads take a DataTable plus nothing, a connection and
 * transaction, or a ready adapter, and every one of them ends in SqlDataAdapter.Update. The
 * parameterless factories build a new, unopened connection from
 * ConnectionUtilty.GetConnectionString, and only the DataTable-only Update overloads dispose what
 * they create.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{

    public partial class Tables
    {
    #region SqlAdapter Static Methods

        /// <summary>
        /// Configures the SqlDataAdapter object's Connection, DataAdapter, InsertCommand,
        /// DeleteCommand, UpdateCommand, and CommandText properties. 
        /// </summary>
		/// <param name="connection">A SqlConnection object that represents the connection to your
		/// SQL Server database.</param>
        public static SqlDataAdapter Get_tblConfig_Attributes_Chat_QueueAdapter(SqlConnection connection)
        {
            // Passing null leaves every command outside an explicit transaction, so each statement
            // the adapter runs commits on its own.
            return Get_tblConfig_Attributes_Chat_QueueAdapter(connection, null);
        }

        /// <summary>
        /// Configures the SqlDataAdapter object's Connection, DataAdapter, InsertCommand,
        /// DeleteCommand, UpdateCommand, and CommandText properties. 
        /// </summary>
		/// <param name="connection">A SqlConnection object that represents the connection to your
		/// SQL Server database.</param>
		/// <param name="transaction">A SqlTransaction object that represents the transaction in
        /// which the generated SqlCommand objects will execute.</param>
        public static SqlDataAdapter Get_tblConfig_Attributes_Chat_QueueAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created first so that each one can be bound to the same
            // connection and transaction. If a caller later replaces a command on the returned
            // adapter, it must repeat that binding. Otherwise SqlClient refuses to run a command
            // whose transaction does not match the one pending on its connection.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // With no WHERE clause, Fill loads every row. The selected column names are the ones
            // the parameters' source columns below expect to find in the DataTable.
            string SelectCommandText = "SELECT [Pkey], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [TranscriptEmailAddress], [ProvideTranscript], [FKResponseInsideBusinessHours], [FKResponseOutsideBusinessHours], [FKInterflowQueue], [FKQueue], [ResponseEnabled], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_Chat_Queue";
            adapter.SelectCommand.CommandText = SelectCommandText;
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            

            // This is an upsert. When a row with @Pkey already exists, its 23 other columns are
            // overwritten; otherwise a new row is inserted. So a DataRow marked Added whose Pkey
            // is already stored replaces the stored row instead of failing on a duplicate key.
            string InsertCommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Chat_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_Chat_Queue] SET [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [TranscriptEmailAddress] = @TranscriptEmailAddress, [ProvideTranscript] = @ProvideTranscript, [FKResponseInsideBusinessHours] = @FKResponseInsideBusinessHours, [FKResponseOutsideBusinessHours] = @FKResponseOutsideBusinessHours, [FKInterflowQueue] = @FKInterflowQueue, [FKQueue] = @FKQueue, [ResponseEnabled] = @ResponseEnabled, [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Chat_Queue] ([Pkey], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [TranscriptEmailAddress], [ProvideTranscript], [FKResponseInsideBusinessHours], [FKResponseOutsideBusinessHours], [FKInterflowQueue], [FKQueue], [ResponseEnabled], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @TranscriptEmailAddress, @ProvideTranscript, @FKResponseInsideBusinessHours, @FKResponseOutsideBusinessHours, @FKInterflowQueue, @FKQueue, @ResponseEnabled, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandText = InsertCommandText;
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataTable column the parameter reads. Under the
            // default Current source version, the value sent is the row's current value. Sizes
            // follow the column types: 16 bytes for uniqueidentifier, 4 for int, 8 for datetime, 1
            // for bit, and a character count for nvarchar.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TranscriptEmailAddress", SqlDbType.NVarChar, 255, "TranscriptEmailAddress"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ProvideTranscript", SqlDbType.Bit, 1, "ProvideTranscript"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseInsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseInsideBusinessHours"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideBusinessHours"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));
            // PublicFolderName is declared with size 50 here, while the agent-group factory
            // declares the same-named parameter with 255.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 50, "PublicFolderName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // This is the same text as the insert command, so a Modified row whose Pkey has
            // vanished from the table is inserted again. The match uses the current Pkey rather
            // than the original. For example, a row loaded with Pkey A and edited to B runs the
            // upsert for B, which inserts B and leaves A in place. Only Pkey is compared, so any
            // changes others made since Fill are overwritten, CreatedOn and CreatedBy included.
            string UpdateCommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Chat_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_Chat_Queue] SET [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [TranscriptEmailAddress] = @TranscriptEmailAddress, [ProvideTranscript] = @ProvideTranscript, [FKResponseInsideBusinessHours] = @FKResponseInsideBusinessHours, [FKResponseOutsideBusinessHours] = @FKResponseOutsideBusinessHours, [FKInterflowQueue] = @FKInterflowQueue, [FKQueue] = @FKQueue, [ResponseEnabled] = @ResponseEnabled, [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Chat_Queue] ([Pkey], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [TranscriptEmailAddress], [ProvideTranscript], [FKResponseInsideBusinessHours], [FKResponseOutsideBusinessHours], [FKInterflowQueue], [FKQueue], [ResponseEnabled], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @TranscriptEmailAddress, @ProvideTranscript, @FKResponseInsideBusinessHours, @FKResponseOutsideBusinessHours, @FKInterflowQueue, @FKQueue, @ResponseEnabled, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandText = UpdateCommandText;
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The update parameters repeat the insert list one for one, because both commands run
            // the same SQL. Each command needs its own parameter objects, since a SqlParameter can
            // belong to only one collection.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TranscriptEmailAddress", SqlDbType.NVarChar, 255, "TranscriptEmailAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ProvideTranscript", SqlDbType.Bit, 1, "ProvideTranscript"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseInsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseInsideBusinessHours"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideBusinessHours"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 50, "PublicFolderName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Deleting a Pkey that is already gone affects zero rows. SqlDataAdapter.Update treats
            // that as a concurrency violation and throws DBConcurrencyException unless
            // ContinueUpdateOnError is set.
            string DeleteCommandText = "DELETE FROM [tblConfig_Attributes_Chat_Queue] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandText = DeleteCommandText;
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Only the key is bound for deletes; none of the row's other columns are sent.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The adapter is returned with its connection untouched. Fill and Update open a closed
            // connection themselves and close it again afterwards, but leave an already open
            // connection open.
            return adapter;
        }
        
        /// <summary>
        /// Writes the table's pending changes through an adapter from the parameterless factory. It
        /// then disposes that adapter and its connection, whether Update returns or throws.
        /// </summary>
        public static void Update_tblConfig_Attributes_Chat_Queue(DataTable table)
        {
            // The using blocks below take ownership of this adapter and of its SelectCommand's
            // connection, so neither may be kept or reused after the call.
            SqlDataAdapter adapter = Get_tblConfig_Attributes_Chat_QueueAdapter();

            // Update the table.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // If Update throws, the exception still passes through both using blocks, so the
                // connection and adapter are disposed before the caller sees it.
                Update_tblConfig_Attributes_Chat_Queue(table, adapter);
            }
        }
        
        /// <summary>
        /// Runs the update on the caller's connection and inside the caller's transaction. Nothing
        /// here commits, rolls back or disposes, so the caller keeps that duty. The transaction
        /// must have been started on this same connection.
        /// </summary>
        public static void Update_tblConfig_Attributes_Chat_Queue(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // A fresh adapter with new commands is built on every call, and it is not disposed
            // here.
            SqlDataAdapter adapter = Get_tblConfig_Attributes_Chat_QueueAdapter(connection, transaction);

            // Update the table.
            Update_tblConfig_Attributes_Chat_Queue(table, adapter);
        }
        
        /// <summary>
        /// Update picks a command for each row by its RowState: Added rows run InsertCommand,
        /// Modified rows UpdateCommand, Deleted rows DeleteCommand, and Unchanged rows are skipped.
        /// With default adapter settings, each successful row has its changes accepted, so a second
        /// call with the same table sends nothing. The adapter is used as given, so it must be one
        /// built for this table's columns.
        /// </summary>
        public static void Update_tblConfig_Attributes_Chat_Queue(DataTable table, SqlDataAdapter adapter)
        {
            // Update the table.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Reads the connection string on each call and wraps it in a new connection that the
        /// returned adapter's commands share. The caller owns that connection and must dispose it,
        /// as the DataTable-only Update overload does.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_Attributes_Exchange_AgentGroupAdapter()
        {
            string ConnectionString = ConnectionUtilty.GetConnectionString();
            // The connection is created but not opened; the adapter opens it when Fill or Update
            // runs.
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);
            // A null transaction means each command the adapter runs commits by itself.
            return Get_tblConfig_Attributes_Exchange_AgentGroupAdapter(sqlConnection, null);
        }
        
        /// <summary>
        /// Configures the SqlDataAdapter object's Connection, DataAdapter, InsertCommand,
        /// DeleteCommand, UpdateCommand, and CommandText properties. 
        /// </summary>
		/// <param name="connection">A SqlConnection object that represents the connection to your
		/// SQL Server database.</param>
        public static SqlDataAdapter Get_tblConfig_Attributes_Exchange_AgentGroupAdapter(SqlConnection connection)
        {
            // The connection is used as given and need not be open yet.
            return Get_tblConfig_Attributes_Exchange_AgentGroupAdapter(connection, null);
        }

        /// <summary>
        /// Configures the SqlDataAdapter object's Connection, DataAdapter, InsertCommand,
        /// DeleteCommand, UpdateCommand, and CommandText properties. 
        /// </summary>
		/// <param name="connection">A SqlConnection object that represents the connection to your
		/// SQL Server database.</param>
		/// <param name="transaction">A SqlTransaction object that represents the transaction in
        /// which the generated SqlCommand objects will execute.</param>
        public static SqlDataAdapter Get_tblConfig_Attributes_Exchange_AgentGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Built the same way as the chat-queue adapter: four commands, every one tied to the
            // same connection and transaction.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Reads twelve columns from every row, and the write commands below send all twelve
            // back.
            string SelectCommandText = "SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_Exchange_AgentGroup";
            adapter.SelectCommand.CommandText = SelectCommandText;
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            

            // Upsert, as for the chat queue. An existing Pkey gets its 11 other columns
            // overwritten and a missing one is inserted, so an Added row with a stored key never
            // raises a duplicate-key error.
            string InsertCommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Exchange_AgentGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_Exchange_AgentGroup] SET [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [FKAgentGroup] = @FKAgentGroup, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Exchange_AgentGroup] ([Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicFolderName, @BackOfficeURL, @FKAgentGroup, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandText = InsertCommandText;
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Declared with size 255 here, whereas the chat-queue factory declares
            // PublicFolderName with 50.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 255, "PublicFolderName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Same SQL as the insert, matched on the current Pkey only. Editing the key therefore
            // inserts a new row, and changes others made since Fill are overwritten.
            string UpdateCommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Exchange_AgentGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_Exchange_AgentGroup] SET [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [FKAgentGroup] = @FKAgentGroup, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Exchange_AgentGroup] ([Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicFolderName, @BackOfficeURL, @FKAgentGroup, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandText = UpdateCommandText;
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These are separate parameter objects from the insert command's, with the same names,
            // types, sizes and source columns.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 255, "PublicFolderName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // As with the chat queue, deleting a key that no longer exists affects zero rows and
            // makes Update throw DBConcurrencyException by default.
            string DeleteCommandText = "DELETE FROM [tblConfig_Attributes_Exchange_AgentGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandText = DeleteCommandText;
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Returned unopened; the caller or the adapter decides when the connection opens.
            return adapter;
        }
        
        /// <summary>
        /// Uses a self-made adapter and connection and disposes both after the update, even when it
        /// throws.
        /// </summary>
        public static void Update_tblConfig_Attributes_Exchange_AgentGroup(DataTable table)
        {
            // This factory passes a null transaction, so nothing groups the row writes into one
            // transaction.
            SqlDataAdapter adapter = Get_tblConfig_Attributes_Exchange_AgentGroupAdapter();

            // Update the table.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Each row's command commits by itself here. For example, if the third changed row
                // fails, the first two stay written in the database and keep their accepted state
                // in the DataTable.
                Update_tblConfig_Attributes_Exchange_AgentGroup(table, adapter);
            }
        }
        
        /// <summary>
        /// The caller supplies the connection and transaction, and must commit or roll back and
        /// dispose them; this method does none of that.
        /// </summary>
        public static void Update_tblConfig_Attributes_Exchange_AgentGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // A new adapter is built for every call and left undisposed; its commands hold
            // references to the caller's connection and transaction.
            SqlDataAdapter adapter = Get_tblConfig_Attributes_Exchange_AgentGroupAdapter(connection, transaction);

            // Update the table.
            Update_tblConfig_Attributes_Exchange_AgentGroup(table, adapter);
        }
        
        /// <summary>
        /// Only a thin pass-through to Update, so any adapter works as long as its commands'
        /// parameters name columns present in the table.
        /// </summary>
        public static void Update_tblConfig_Attributes_Exchange_AgentGroup(DataTable table, SqlDataAdapter adapter)
        {
            // Update the table.
            adapter.Update(table);
        }

        /// <summary>
        /// Builds the connection inline from the configured connection string, without opening it.
        /// Ownership passes to the caller through the returned adapter's commands.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_Attributes_Exchange_QueueAdapter()
        {
            // The null argument runs every command outside an explicit transaction.
            return Get_tblConfig_Attributes_Exchange_QueueAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Configures the SqlDataAdapter object's Connection, DataAdapter, InsertCommand,
        /// DeleteCommand, UpdateCommand, and CommandText properties. 
        /// </summary>
		/// <param name="connection">A SqlConnection object that represents the connection to your
		/// SQL Server database.</param>
        public static SqlDataAdapter Get_tblConfig_Attributes_Exchange_QueueAdapter(SqlConnection connection)
        {
            // Hands on to the two-argument overload with a null transaction, so the commands join
            // no transaction on the given connection.
            return Get_tblConfig_Attributes_Exchange_QueueAdapter(connection, null);
        }
    }
    #endregion
}
