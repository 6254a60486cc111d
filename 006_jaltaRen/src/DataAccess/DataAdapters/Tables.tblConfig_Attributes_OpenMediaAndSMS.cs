/*
 * Builds SqlDataAdapter objects that read and write three configuration tables by primary key
 * `Pkey`, and pushes the changes in a DataTable back to the database. Each table's factory
 * overloads narrow down to one that creates four text commands (select, insert, update, delete)
 * bound to one shared connection and transaction. The Update overloads either build an adapter on
 * a fresh connection and dispose it afterward, or reuse a caller's connection and transaction. All
 * of them end in `adapter.Update`, which sends each changed row to the command that matches its
 * RowState. The insert and update commands share one upsert batch, so a row is written whether or
 * not its `Pkey` already exists.
 */
namespace jaltaRen.DataAccess.DataAdapters
{

	public partial class Tables
	{
		/// <summary>
		/// Wires every command to the given connection and transaction and never opens the
		/// connection, because DbDataAdapter opens a closed connection itself during Fill or Update
		/// and closes it again. The caller keeps ownership of the connection. `transaction` may be
		/// null only when the connection has no pending local transaction.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Attributes_OpenMedia_QueueAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			// All four commands are created because Update runs InsertCommand for Added rows,
			// UpdateCommand for Modified rows and DeleteCommand for Deleted rows. If a table held
			// such a row and its command were missing, Update would throw
			// InvalidOperationException.
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			// No WHERE and no ORDER BY, so Fill loads the whole table in whatever order the server
			// returns. The selected column names become the DataTable column names, and they match
			// the SourceColumn names of the parameters below, so a filled table can be passed
			// straight back to Update without column mappings.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime]" +
				", [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [Exter" +
				"nalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResp" +
				"onseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressFor" +
				"EmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], " +
				"[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCo" +
				"nfig_Attributes_OpenMedia_Queue";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// SqlCommand refuses to run on a connection that has a pending local transaction
			// unless its Transaction property is that transaction. For that reason each of the
			// four commands gets the same `transaction`.
			adapter.SelectCommand.Transaction = transaction;
			// Upsert batch: if a row with this `Pkey` exists, every other column is overwritten,
			// otherwise a new row is inserted. So an Added row whose `Pkey` is already stored
			// replaces the stored row instead of creating a second one with the same key.
			// `CreatedOn`, `CreatedBy` and `CreatedByClientId` are written from the DataRow in
			// both branches, so the row must carry the original creation values or they are
			// replaced.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_OpenMedia_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_OpenMedia_Queue] SET [PublicMailAddress] = @PublicMailAddress, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKResponse] = @FKResponse, [FKResponseOutsideHours] = @FKResponseOutsideHours, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [EmailAddressForEmailReplies] = @EmailAddressForEmailReplies, [GFIReplyCommands] = @GFIReplyCommands, [MaxRouteToAgent] = @MaxRouteToAgent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_OpenMedia_Queue] ([Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressForEmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicMailAddress, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKResponse, @FKResponseOutsideHours, @FKQueue, @DeviceIsOk, @DeviceLastTested, @EmailAddressForEmailReplies, @GFIReplyCommands, @MaxRouteToAgent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Arguments are parameter name, SQL type, size and source column. For each row, the
			// adapter copies that column's value into the parameter. The sizes 16, 4, 1 and 8 are
			// the fixed widths of uniqueidentifier, int, bit and datetime. For NVarChar, Size caps
			// how many characters are sent, so a 300-character `PublicMailAddress` reaches the
			// server cut to 255.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowTime", System.Data.SqlDbType.Int, 4, "InterflowTime"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequeueTime", System.Data.SqlDbType.Int, 4, "RequeueTime"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HoldRequeueTimeOut", System.Data.SqlDbType.Int, 4, "HoldRequeueTimeOut"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NonAvailableRequeueTime", System.Data.SqlDbType.Int, 4, "NonAvailableRequeueTime"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsInterflowExternal", System.Data.SqlDbType.Bit, 1, "IsInterflowExternal"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExternalInterflowPoint", System.Data.SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseEnabled", System.Data.SqlDbType.Bit, 1, "ResponseEnabled"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInterflowQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKResponse", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponse"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKResponseOutsideHours", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideHours"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
			// SqlDbType.DateTime cannot hold DateTime.MinValue. A row carrying it in
			// `DeviceLastTested`, `CreatedOn` or `ModifiedOn` makes the update throw instead of
			// storing a value.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailAddressForEmailReplies", System.Data.SqlDbType.NVarChar, 255, "EmailAddressForEmailReplies"));
			// `GFIReplyCommands` is the only column sent with a 1024-character cap. The other text
			// columns stop at 255.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GFIReplyCommands", System.Data.SqlDbType.NVarChar, 1024, "GFIReplyCommands"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Same batch as InsertCommand. A Modified row whose `Pkey` was deleted in the database
			// is inserted again rather than affecting zero rows, so this command does not raise
			// DBConcurrencyException. Only `Pkey` is matched and original values are never
			// compared, so the last writer's values win.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_OpenMedia_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_OpenMedia_Queue] SET [PublicMailAddress] = @PublicMailAddress, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKResponse] = @FKResponse, [FKResponseOutsideHours] = @FKResponseOutsideHours, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [EmailAddressForEmailReplies] = @EmailAddressForEmailReplies, [GFIReplyCommands] = @GFIReplyCommands, [MaxRouteToAgent] = @MaxRouteToAgent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_OpenMedia_Queue] ([Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressForEmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicMailAddress, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKResponse, @FKResponseOutsideHours, @FKQueue, @DeviceIsOk, @DeviceLastTested, @EmailAddressForEmailReplies, @GFIReplyCommands, @MaxRouteToAgent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// The parameters are new instances rather than the insert command's, because a
			// SqlParameter can belong to only one parameter collection. Adding the same object
			// twice throws ArgumentException. Names and source columns must stay identical to the
			// insert list, since both commands run the same SQL.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowTime", System.Data.SqlDbType.Int, 4, "InterflowTime"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequeueTime", System.Data.SqlDbType.Int, 4, "RequeueTime"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HoldRequeueTimeOut", System.Data.SqlDbType.Int, 4, "HoldRequeueTimeOut"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NonAvailableRequeueTime", System.Data.SqlDbType.Int, 4, "NonAvailableRequeueTime"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsInterflowExternal", System.Data.SqlDbType.Bit, 1, "IsInterflowExternal"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExternalInterflowPoint", System.Data.SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseEnabled", System.Data.SqlDbType.Bit, 1, "ResponseEnabled"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInterflowQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKResponse", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponse"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKResponseOutsideHours", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideHours"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailAddressForEmailReplies", System.Data.SqlDbType.NVarChar, 255, "EmailAddressForEmailReplies"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GFIReplyCommands", System.Data.SqlDbType.NVarChar, 1024, "GFIReplyCommands"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Matches on `Pkey` alone. If the row is already gone, zero rows are affected, and by
			// default the adapter throws DBConcurrencyException for that row and stops.
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Attributes_OpenMedia_Queue] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// Only the key is needed, so this is the delete command's single parameter.
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The adapter holds references to `connection` and `transaction` but disposes neither.
			// Whoever supplied them stays responsible for them.
			return adapter;
		}
		
		/// <summary>
		/// Self-contained write: takes an adapter from the parameterless factory overload, runs the
		/// update and then disposes the connection and adapter. No transaction is set, so each
		/// row's command commits on its own. If a later row fails, the rows already sent stay
		/// written.
		/// </summary>
		public static void Update_tblConfig_Attributes_OpenMedia_Queue(System.Data.DataTable table)
		{
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Attributes_OpenMedia_QueueAdapter();
			// Disposes the connection the factory attached. All four commands share that one
			// connection, so disposing it through `SelectCommand` covers every command. The
			// connection is disposed after the adapter, because using blocks unwind in reverse
			// order.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_Attributes_OpenMedia_Queue(table, adapter);
			}
		}
		
		/// <summary>
		/// For callers that manage their own connection and transaction. Several tables can be
		/// written inside one transaction by calling these overloads in turn. Nothing here commits,
		/// rolls back or disposes, which is left to the caller.
		/// </summary>
		public static void Update_tblConfig_Attributes_OpenMedia_Queue(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Attributes_OpenMedia_QueueAdapter(connection, transaction);
			Update_tblConfig_Attributes_OpenMedia_Queue(table, adapter);
		}
		
		/// <summary>
		/// `adapter.Update` walks the table's rows, skips Unchanged rows and runs the command that
		/// matches each row's state. If the connection is closed it opens it and closes it again.
		/// After each row succeeds it calls AcceptChanges on that row. A table with no changes runs
		/// no command, and a null table throws ArgumentNullException.
		/// </summary>
		public static void Update_tblConfig_Attributes_OpenMedia_Queue(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}


		/// <summary>
		/// Creates an unopened connection from `ConnectionUtilty.GetConnectionString()` with no
		/// transaction. The adapter does not dispose it, so the caller must, as the one-argument
		/// Update does through `SelectCommand.Connection`.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Attributes_SMS_AgentGroupAdapter()
		{
			return Get_tblConfig_Attributes_SMS_AgentGroupAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}


		/// <summary>
		/// Passes a null transaction. Use this only when `connection` has no pending local
		/// transaction, or every command will be rejected when it runs.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Attributes_SMS_AgentGroupAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblConfig_Attributes_SMS_AgentGroupAdapter(connection, null);
		}


		/// <summary>
		/// Same construction as the open-media queue adapter, applied to a twelve-column table. All
		/// four commands share `connection` and `transaction`, and the insert and update commands
		/// run one upsert on `Pkey`.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Attributes_SMS_AgentGroupAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			// Reads every row with no filter or order. The column names here become the DataTable
			// columns that the parameters below read from by SourceColumn.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], " +
				"[DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Creat" +
				"edByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_AgentGroup";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// The adjacent string literals are constants, so the compiler joins them into one
			// string. Several splits fall inside identifiers, such as `@Pu` + `blicFolderName`, so
			// any edit must keep the joined text intact. Like the queue batch, an existing `Pkey`
			// is updated, including the created-by columns, and a missing one is inserted.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_SMS_AgentGroup] WHERE [Pkey] =" +
				" @Pkey) UPDATE [tblConfig_Attributes_SMS_AgentGroup] SET [PublicFolderName] = @Pu" +
				"blicFolderName, [BackOfficeURL] = @BackOfficeURL, [FKAgentGroup] = @FKAgentGroup" +
				", [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn" +
				"] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy" +
				"] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] =" +
				" @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_" +
				"SMS_AgentGroup] ([Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [De" +
				"viceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
				"y], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicFolderName, " +
				"@BackOfficeURL, @FKAgentGroup, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @Crea" +
				"tedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Every `@name` in the batch needs a parameter here with the same name. If one is
			// missing, SQL Server rejects the batch when it runs rather than when this method
			// builds it.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 255, "PublicFolderName"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			// The bit parameter takes the row's boolean; a DBNull value is sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Identical to the insert batch, so Modified rows use the same upsert. A row deleted
			// in the database meanwhile is recreated rather than reported as a concurrency
			// conflict.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_SMS_AgentGroup] WHERE [Pkey] =" +
				" @Pkey) UPDATE [tblConfig_Attributes_SMS_AgentGroup] SET [PublicFolderName] = @Pu" +
				"blicFolderName, [BackOfficeURL] = @BackOfficeURL, [FKAgentGroup] = @FKAgentGroup" +
				", [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn" +
				"] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy" +
				"] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] =" +
				" @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_" +
				"SMS_AgentGroup] ([Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [De" +
				"viceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
				"y], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicFolderName, " +
				"@BackOfficeURL, @FKAgentGroup, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @Crea" +
				"tedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// Separate parameter objects again, since a SqlParameter cannot be shared between two
			// commands' collections.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 255, "PublicFolderName"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes by key only. Deleting a `Pkey` that no longer exists affects zero rows, and
			// by default the adapter then throws DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_SMS_AgentGroup] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		
		/// <summary>
		/// Opens nothing itself. The adapter's Update opens the fresh connection, and the using
		/// blocks dispose the connection and adapter even when the update throws. Each row commits
		/// separately because no transaction is attached.
		/// </summary>
		public static void Update_tblConfig_Attributes_SMS_AgentGroup(System.Data.DataTable table)
		{
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Attributes_SMS_AgentGroupAdapter();
			// `SelectCommand.Connection` is the connection created by the parameterless factory,
			// and all four commands share it.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_Attributes_SMS_AgentGroup(table, adapter);
			}
		}
		
		/// <summary>
		/// Runs inside the caller's transaction, so the caller's commit or rollback decides whether
		/// these rows persist. The connection is left as the adapter found it.
		/// </summary>
		public static void Update_tblConfig_Attributes_SMS_AgentGroup(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Attributes_SMS_AgentGroupAdapter(connection, transaction);
			Update_tblConfig_Attributes_SMS_AgentGroup(table, adapter);
		}
		
		/// <summary>
		/// Shared final step for both agent-group overloads. Rows are processed in table order, and
		/// the first failing row stops the update with an exception; earlier rows have already had
		/// AcceptChanges called.
		/// </summary>
		public static void Update_tblConfig_Attributes_SMS_AgentGroup(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}


		/// <summary>
		/// Same pattern as the other parameterless factories: a new unopened connection from
		/// `ConnectionUtilty.GetConnectionString()` and a null transaction. The caller must dispose
		/// the connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Attributes_SMS_QueueAdapter()
		{
			return Get_tblConfig_Attributes_SMS_QueueAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}


		/// <summary>
		/// Forwards with a null transaction, so `connection` must not have a pending local
		/// transaction when the returned adapter's commands run.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Attributes_SMS_QueueAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblConfig_Attributes_SMS_QueueAdapter(connection, null);
		}
	}
}
