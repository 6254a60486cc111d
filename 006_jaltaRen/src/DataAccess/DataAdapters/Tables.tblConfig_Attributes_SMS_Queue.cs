/*
 * Builds a SqlDataAdapter whose four commands read and write the tblConfig_Attributes_SMS_Queue
 * table, and uses it to save the added, changed and deleted rows of a DataTable. Control runs from
 * the Update_tblConfig_Attributes_SMS_Queue overloads down to SqlDataAdapter.Update. Those
 * overloads either build an adapter on a caller's connection and transaction or take one that is
 * ready-made. Each write parameter is bound to a DataTable column of the same name, so the table
 * being saved must carry those column names. The Mitai-named methods at the end only pick a
 * connection and pass it on with no transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		#region tblConfig_Attributes_SMS_Queue
		#region Get_tblConfig_Attributes_SMS_QueueAdapter overloads
		/// <summary>
		/// The connection and transaction are stored on all four commands, but nothing here opens,
		/// commits or disposes them; the caller keeps ownership of both. When a transaction is
		/// given, it must belong to the given connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_SMS_QueueAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = new System.Data.SqlClient.SqlDataAdapter();

			/// SelectCommand
			/// 
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			// Reads all 30 columns of every row with no WHERE clause, so Fill loads the whole
			// table. The column names match the source columns bound below, which lets a filled
			// DataTable be saved back without any column mapping.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_Queue";
			// Text means each string is sent as an ad-hoc SQL batch rather than as a stored
			// procedure name.
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// The transaction is set on every command, not just one, because SqlClient rejects a
			// command on a connection with a pending local transaction unless that command's
			// Transaction is set to it.
			adapter.SelectCommand.Transaction = transaction;

			/// InsertCommand
			/// 
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			// Runs as an upsert. If a row with @Pkey exists, the other 29 columns are overwritten;
			// otherwise a new row is inserted with all 30. An Added DataRow whose Pkey is already
			// stored therefore updates that row instead of failing on a duplicate key. The UPDATE
			// branch also writes CreatedOn, CreatedBy and CreatedByClientId, so the DataRow's
			// values replace the stored ones.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_SMS_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_SMS_Queue] SET [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKResponse] = @FKResponse, [FKResponseOutsideHours] = @FKResponseOutsideHours, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [ModemCOMPort] = @ModemCOMPort, [ModemPhoneNumber] = @ModemPhoneNumber, [SMSFinderServer] = @SMSFinderServer, [SMSUsername] = @SMSUsername, [SMSPassword] = @SMSPassword, [SMSRemotePort] = @SMSRemotePort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_SMS_Queue] ([Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKResponse, @FKResponseOutsideHours, @FKQueue, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @ModemCOMPort, @ModemPhoneNumber, @SMSFinderServer, @SMSUsername, @SMSPassword, @SMSRemotePort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter is built from a name, an SQL type, a size and a source column. Update
			// copies the current value of that column from each row being saved. These 30
			// parameters cover every placeholder in the text above; a placeholder added to the SQL
			// without a matching parameter makes the command fail when it runs.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For string parameters the size is a limit, and SqlClient truncates a longer value to
			// it. For example, a 60-character PublicFolderName on the next line is sent as its
			// first 50 characters, and a 300-character value here is cut to 255.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 50, "PublicFolderName"));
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
			// Size 8 is the storage size of SQL datetime. A .NET DateTime outside that type's
			// range, such as DateTime.MinValue, fails when the command runs.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
			// These six VarChar parameters carry non-Unicode text, with sizes counted in bytes.
			// For example, ModemCOMPort is capped at 10 and SMSUsername at 20.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemCOMPort", System.Data.SqlDbType.VarChar, 10, "ModemCOMPort"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemPhoneNumber", System.Data.SqlDbType.VarChar, 30, "ModemPhoneNumber"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSFinderServer", System.Data.SqlDbType.VarChar, 30, "SMSFinderServer"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSUsername", System.Data.SqlDbType.VarChar, 20, "SMSUsername"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSPassword", System.Data.SqlDbType.VarChar, 20, "SMSPassword"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSRemotePort", System.Data.SqlDbType.VarChar, 20, "SMSRemotePort"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			/// UpdateCommand
			/// 
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			// This is the same text as the insert command. A Modified row whose Pkey was removed
			// from the database is inserted again instead of affecting zero rows. Either branch
			// affects one row, so Update raises no concurrency error for these rows. The match
			// uses the row's current Pkey, so changing Pkey in a DataRow writes under the new key
			// and leaves the old stored row in place.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_SMS_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_SMS_Queue] SET [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKResponse] = @FKResponse, [FKResponseOutsideHours] = @FKResponseOutsideHours, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [ModemCOMPort] = @ModemCOMPort, [ModemPhoneNumber] = @ModemPhoneNumber, [SMSFinderServer] = @SMSFinderServer, [SMSUsername] = @SMSUsername, [SMSPassword] = @SMSPassword, [SMSRemotePort] = @SMSRemotePort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_SMS_Queue] ([Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKResponse, @FKResponseOutsideHours, @FKQueue, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @ModemCOMPort, @ModemPhoneNumber, @SMSFinderServer, @SMSUsername, @SMSPassword, @SMSRemotePort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// This list mirrors the insert command's parameters one for one. Both lists must stay
			// in step with the shared SQL text when a column is added or resized.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 50, "PublicFolderName"));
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
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemCOMPort", System.Data.SqlDbType.VarChar, 10, "ModemCOMPort"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemPhoneNumber", System.Data.SqlDbType.VarChar, 30, "ModemPhoneNumber"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSFinderServer", System.Data.SqlDbType.VarChar, 30, "SMSFinderServer"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSUsername", System.Data.SqlDbType.VarChar, 20, "SMSUsername"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSPassword", System.Data.SqlDbType.VarChar, 20, "SMSPassword"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSRemotePort", System.Data.SqlDbType.VarChar, 20, "SMSRemotePort"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			/// DeleteCommand
			/// 
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			// Deletes by Pkey alone and compares no other columns, so a row changed elsewhere
			// since it was read is still deleted. If no stored row has that Pkey, the command
			// affects zero rows and Update throws DBConcurrencyException for that row, unless
			// ContinueUpdateOnError is set.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_SMS_Queue] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// Nothing has run against the database yet; the commands execute only when Fill or
			// Update is called on the returned adapter.
			return adapter;
		}
		#endregion

		/// <summary>
		/// For callers with no connection of their own. It takes an adapter from the no-argument
		/// overload, saves the table through it, and then disposes both that adapter and the
		/// connection on its SelectCommand, so neither outlives the call.
		/// </summary>
		public static void Update_tblConfig_Attributes_SMS_Queue(System.Data.DataTable table)
		{
			var adapter = Get_tblConfig_Attributes_SMS_QueueAdapter();
			// The using blocks unwind in reverse order: the adapter is disposed first, then the
			// connection. The connection is closed even when Update throws.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_Attributes_SMS_Queue(table, adapter);
			}
		}

		/// <summary>
		/// For saving inside a caller's unit of work. The commands run on the given connection and
		/// transaction, and neither is closed, committed or disposed here, so the caller decides
		/// whether the written rows become permanent. The adapter built here is not disposed
		/// either.
		/// </summary>
		public static void Update_tblConfig_Attributes_SMS_Queue(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			var adapter = Get_tblConfig_Attributes_SMS_QueueAdapter(connection, transaction);
			Update_tblConfig_Attributes_SMS_Queue(table, adapter);
		}

		/// <summary>
		/// All three overloads end here, so a caller that builds an adapter once can pass it in for
		/// many tables.
		/// </summary>
		public static void Update_tblConfig_Attributes_SMS_Queue(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			// SqlDataAdapter.Update walks the table and sends Added rows through InsertCommand,
			// Modified rows through UpdateCommand and Deleted rows through DeleteCommand. It
			// accepts each row's changes once that row succeeds. Unchanged rows send nothing, so
			// an unmodified table makes no round trips. A closed connection is opened for the call
			// and closed again after it. An error stops at the failing row, and earlier rows stay
			// written and accepted.
			adapter.Update(table);
		}
		#endregion
		
		#region Get_tblConfig_Attributes_Mitai_QueueAdapter overloads
		/// <summary>
		/// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString() with no
		/// transaction. The connection is not opened here, and whoever receives the adapter owns it
		/// and must dispose it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_Mitai_QueueAdapter()
		{
			return Get_tblConfig_Attributes_Mitai_QueueAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Uses the caller's connection without a transaction. If that connection has a pending
		/// local transaction, SqlClient rejects the commands because none of them is given it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_Mitai_QueueAdapter(SqlConnection connection)
		{
			return Get_tblConfig_Attributes_Mitai_QueueAdapter(connection, null);
		}
		#endregion

	}
}
