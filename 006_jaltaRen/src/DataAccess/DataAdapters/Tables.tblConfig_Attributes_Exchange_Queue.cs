/*
 * Builds a SqlDataAdapter that reads every column of tblConfig_Attributes_Exchange_Queue and
 * writes DataTable changes back to that table. The factory pairs a SELECT of the whole table with
 * insert and update commands that run the same key-checked upsert, plus a delete keyed on Pkey.
 * All four commands share one connection and an optional transaction. The Update overloads either
 * create their own connection and dispose it afterwards, or borrow the caller's connection and
 * transaction, and then pass the table to a shared overload that runs the adapter. The trailing
 * overloads obtain the OpenMedia queue adapter, and one of them creates its connection from the
 * configured connection string.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		/// <summary>
		/// Creates the adapter but neither opens the connection nor commits anything. The caller
		/// owns the connection and transaction and decides when they are closed, committed or
		/// rolled back. The transaction may be null. If it is not null, it must belong to the same
		/// connection, because SqlClient refuses to run a command on a connection with a pending
		/// local transaction unless that command carries the transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_Exchange_QueueAdapter(SqlConnection connection, SqlTransaction transaction)
		{
		
			// Each command is a separate SqlCommand object, so its connection, transaction and
			// parameters must be set one by one. Changing one command does not change the others.
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			
			// Has no WHERE clause, so Fill loads every row of the table. Its column names match
			// the SourceColumn names used by the insert and update parameters, which lets a filled
			// table be written back without column mappings.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime]" + 
				", [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal]" + 
				", [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKQueue], [DeviceIsOk]" + 
				", [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [IsSMSQueue]" + 
				", [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy]" + 
				", [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEmailSignEnabled]" + 
				", [EmailSignFilePath], [RequeueOnLogout], [AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddressIsNotDefined] " +
				"FROM tblConfig_Attributes_Exchange_Queue";
			// This command and the three below each get the same connection and transaction. A
			// command left without the transaction would fail once a transaction is open on that
			// connection.
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			
			// This acts as an upsert rather than a plain insert. If a row with @Pkey already
			// exists, every column is overwritten. Otherwise a new row is inserted with the key
			// supplied by the DataRow, so the database does not generate Pkey here and the row
			// must carry it. An added row whose key is already stored therefore updates that row
			// instead of raising a duplicate-key error. The literal is split in the middle of
			// identifiers, so check the joined text after any edit.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Exchange_Queue] WHERE [Pkey] = @Pkey) UPD" + 
				"ATE [tblConfig_Attributes_Exchange_Queue] SET [PublicMailAddress] = @PublicMailAddre" + 
				"ss, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [In" +
				"terflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut]" +
				" = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsI" +
				"nterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterf" +
				"lowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQ" +
				"ueue, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @Devi" +
				"ceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [ModemCOMPort] = @ModemCOMPort" +
				", [ModemPhoneNumber] = @ModemPhoneNumber, [IsSMSQueue] = @IsSMSQueue, [SMSFinderSe" +
				"rver] = @SMSFinderServer, [SMSUsername] = @SMSUsername, [SMSPassword] = @SMSPassw" +
				"ord, [SMSRemotePort] = @SMSRemotePort, [CreatedOn] = @CreatedOn, [CreatedBy] = @Cr" +
				"eatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientI" +
				"d] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsEmailSignE" +
				"nabled] = @IsEmailSignEnabled, [EmailSignFilePath] = @EmailSignFilePath, [Requeue" +
				"OnLogout] = @RequeueOnLogout, [AllowPickFromAddress] = @AllowPickFromAddress, [Use" +
				"MailServerFromAddressWhenQueueAddressIsNotDefined] = @UseMailServerFromAddressWhen" +
				"QueueAddressIsNotDefined WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attribut" +
				"es_Exchange_Queue] ([Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeUR" +
				"L], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime" +
				"], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflo" +
				"wQueue], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMP" +
				"ort], [ModemPhoneNumber], [IsSMSQueue], [SMSFinderServer], [SMSUsername], [SMSPass" +
				"word], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Crea" +
				"tedByClientId], [ModifiedByClientId], [IsEmailSignEnabled], [EmailSignFilePath], [" +
				"RequeueOnLogout], [AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddres" +
				"sIsNotDefined]) VALUES (@Pkey, @PublicMailAddress, @PublicFolderName, @BackOfficeU" +
				"RL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @" +
				"IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue," +
				" @FKQueue, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @ModemCOMPort, @Modem" +
				"PhoneNumber, @IsSMSQueue, @SMSFinderServer, @SMSUsername, @SMSPassword, @SMSRemote" +
				"Port, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modifi" +
				"edByClientId, @IsEmailSignEnabled, @EmailSignFilePath, @RequeueOnLogout, @AllowPick" +
				"FromAddress, @UseMailServerFromAddressWhenQueueAddressIsNotDefined);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter names its DataRow column as SourceColumn. During Update the adapter
			// copies each row's value into the matching parameter, so a renamed DataTable column
			// must be renamed here too.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For NVarChar and VarChar parameters, Size limits how much of the value is sent. A
			// PublicFolderName longer than 50 characters, for example, is not sent in full. For
			// Int, Bit, UniqueIdentifier and DateTime parameters, the size simply matches the
			// fixed width of the type.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 50, "PublicFolderName"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsInterflowExternal", SqlDbType.Bit, 1, "IsInterflowExternal")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExternalInterflowPoint", SqlDbType.NVarChar, 255, "ExternalInterflowPoint")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent")); 
			// The modem and SMS fields are VarChar rather than NVarChar, so their values go to the
			// server as non-Unicode text.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModemCOMPort", SqlDbType.VarChar, 10, "ModemCOMPort")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModemPhoneNumber", SqlDbType.VarChar, 30, "ModemPhoneNumber")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSMSQueue", SqlDbType.Bit, 1, "IsSMSQueue")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSFinderServer", SqlDbType.VarChar, 30, "SMSFinderServer")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSUsername", SqlDbType.VarChar, 20, "SMSUsername")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSPassword", SqlDbType.VarChar, 20, "SMSPassword")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSRemotePort", SqlDbType.VarChar, 20, "SMSRemotePort")); 
			// Both the insert and update branches of the upsert write CreatedOn, CreatedBy and
			// CreatedByClientId. Whatever values the DataRow holds for them replace the stored
			// ones on every save.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEmailSignEnabled", SqlDbType.Bit, 1, "IsEmailSignEnabled"));
			// EmailSignFilePath is the widest text parameter, at 500 characters.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailSignFilePath", SqlDbType.NVarChar, 500, "EmailSignFilePath"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequeueOnLogout", SqlDbType.Bit, 1, "RequeueOnLogout")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AllowPickFromAddress", SqlDbType.Bit, 1, "AllowPickFromAddress")); 
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@UseMailServerFromAddressWhenQueueAddressIsNotDefined", SqlDbType.Bit, 1, "UseMailServerFromAddressWhenQueueAddressIsNotDefined")); 
			
			// Uses the same upsert as the insert command, so a modified row whose Pkey is no
			// longer in the table is inserted again rather than affecting zero rows. Keep the two
			// texts in step when adding or removing a column.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Exchange_Queue] WHERE [Pkey] = @Pkey) UP" + 
				"DATE [tblConfig_Attributes_Exchange_Queue] SET [PublicMailAddress] = @PublicMailAdd" + 
				"ress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [I" +
				"nterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut]" +
				" = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsIn" +
				"terflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterfl" +
				"owPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQue" +
				"ue, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @Device" +
				"LastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [ModemCOMPort] = @ModemCOMPort, [" +
				"ModemPhoneNumber] = @ModemPhoneNumber, [IsSMSQueue] = @IsSMSQueue, [SMSFinderServer" +
				"] = @SMSFinderServer, [SMSUsername] = @SMSUsername, [SMSPassword] = @SMSPassword, [" +
				"SMSRemotePort] = @SMSRemotePort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy" +
				", [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @Cr" +
				"eatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsEmailSignEnabled] =" +
				" @IsEmailSignEnabled, [EmailSignFilePath] = @EmailSignFilePath, [RequeueOnLogout] =" +
				" @RequeueOnLogout, [AllowPickFromAddress] = @AllowPickFromAddress, [UseMailServerFro" +
				"mAddressWhenQueueAddressIsNotDefined] = @UseMailServerFromAddressWhenQueueAddressIs" +
				"NotDefined WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Exchange_Qu" +
				"eue] ([Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [Interflow" +
				"Time], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflow" +
				"External], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKQueu" +
				"e], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhon" +
				"eNumber], [IsSMSQueue], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemote" +
				"Port], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [" +
				"ModifiedByClientId], [IsEmailSignEnabled], [EmailSignFilePath], [RequeueOnLogout], " +
				"[AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddressIsNotDefined]) VAL" +
				"UES (@Pkey, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @InterflowTime," +
				" @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal," +
				" @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKQueue, @DeviceIs" +
				"Ok, @DeviceLastTested, @MaxRouteToAgent, @ModemCOMPort, @ModemPhoneNumber, @IsSMSQu" +
				"eue, @SMSFinderServer, @SMSUsername, @SMSPassword, @SMSRemotePort, @CreatedOn, @Cre" +
				"atedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsEmailS" +
				"ignEnabled, @EmailSignFilePath, @RequeueOnLogout, @AllowPickFromAddress, @UseMailSer" +
				"verFromAddressWhenQueueAddressIsNotDefined);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// This parameter list repeats the insert command's list, with the same names, types,
			// sizes and source columns. The two lists must change together with the SQL above.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 50, "PublicFolderName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsInterflowExternal", SqlDbType.Bit, 1, "IsInterflowExternal")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExternalInterflowPoint", SqlDbType.NVarChar, 255, "ExternalInterflowPoint")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModemCOMPort", SqlDbType.VarChar, 10, "ModemCOMPort")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModemPhoneNumber", SqlDbType.VarChar, 30, "ModemPhoneNumber")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSMSQueue", SqlDbType.Bit, 1, "IsSMSQueue")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSFinderServer", SqlDbType.VarChar, 30, "SMSFinderServer")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSUsername", SqlDbType.VarChar, 20, "SMSUsername")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSPassword", SqlDbType.VarChar, 20, "SMSPassword")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSRemotePort", SqlDbType.VarChar, 20, "SMSRemotePort")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEmailSignEnabled", SqlDbType.Bit, 1, "IsEmailSignEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailSignFilePath", SqlDbType.NVarChar, 500, "EmailSignFilePath"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequeueOnLogout", SqlDbType.Bit, 1, "RequeueOnLogout")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AllowPickFromAddress", SqlDbType.Bit, 1, "AllowPickFromAddress")); 
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UseMailServerFromAddressWhenQueueAddressIsNotDefined", SqlDbType.Bit, 1, "UseMailServerFromAddressWhenQueueAddressIsNotDefined")); 
			
			// Matches on Pkey alone, so a deleted DataRow removes the stored row whatever its
			// other columns now hold. If no row has that key, zero rows are affected, and by
			// default the adapter then throws DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_Exchange_Queue] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			// The returned adapter keeps references to the caller's connection and transaction.
			// Use it only while both are still valid.
			return adapter;
		}
		
		/// <summary>
		/// A standalone save that needs no connection from the caller. It takes an adapter from the
		/// parameterless factory and then disposes both the adapter and the connection of its
		/// select command when the save ends, including when the save throws.
		/// </summary>
		public static void Update_tblConfig_Attributes_Exchange_Queue(DataTable table)
		{
		
			SqlDataAdapter adapter = Tables.Get_tblConfig_Attributes_Exchange_QueueAdapter();
			// The four commands share one connection, so disposing the connection of the select
			// command closes it for all of them. The inner using disposes the adapter first and
			// the connection afterwards.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Tables.Update_tblConfig_Attributes_Exchange_Queue(table, adapter);
			}

		}

		/// <summary>
		/// Use this overload when the save must join an existing transaction. The connection and
		/// transaction are not disposed here, so the caller still commits or rolls back and closes
		/// the connection.
		/// </summary>
		public static void Update_tblConfig_Attributes_Exchange_Queue(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
		
			SqlDataAdapter adapter = Tables.Get_tblConfig_Attributes_Exchange_QueueAdapter(connection, transaction);
			Tables.Update_tblConfig_Attributes_Exchange_Queue(table, adapter);

		}

		/// <summary>
		/// All save paths end in this overload, so the shared behaviour lives here. It accepts any
		/// adapter, not only one built by the factory in this file.
		/// </summary>
		public static void Update_tblConfig_Attributes_Exchange_Queue(DataTable table, SqlDataAdapter adapter)
		{
			// The adapter runs the insert, update or delete command for each added, modified or
			// deleted row, and skips unchanged rows. It opens the connection if it is closed and
			// closes it again afterwards. By default it accepts the changes of each row once that
			// row is saved. The count of rows it returns is discarded.
			adapter.Update(table);
		}

		/// <summary>
		/// Creates a new connection whose owner is the caller, who must dispose it, for example
		/// through the SelectCommand's connection as the Exchange save does. No transaction is
		/// attached.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_OpenMedia_QueueAdapter()
		{
		
			// The connection is created but not opened. An adapter opens it itself during Fill or
			// Update if it is still closed.
			SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
			return Get_tblConfig_Attributes_OpenMedia_QueueAdapter(connection, null);
		}

		/// <summary>
		/// Uses the caller's connection with a null transaction, so the commands run outside any
		/// explicit transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_OpenMedia_QueueAdapter(SqlConnection connection)
		{
		
			return Get_tblConfig_Attributes_OpenMedia_QueueAdapter(connection, null);
		}
	}
}
