/*
 * Builds the Sync Framework server adapter for tblConfig_AccountCode from eight text SQL commands.
 * The insert, update and delete commands apply a client's changes and report @@rowcount through
 * @sync_row_count. The update and delete only touch rows not changed since the client's last
 * received anchor, unless force-write is set. Two conflict selects read the server's current row
 * or its delete-tracking entry by Pkey. Three incremental selects return what was created, changed
 * or deleted between the last and new anchors, leaving out changes the requesting client made
 * itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{
        
		/// <summary>
		/// Each call builds and returns a fresh adapter with its own commands and parameters, so
		/// callers never share them. No connection is assigned to any command here.
		/// </summary>
		public static SyncAdapter Get_tblConfig_AccountCodeAdapter()
		{
			SyncAdapter sa = new SyncAdapter();
			sa.InsertCommand = new SqlCommand();
			sa.UpdateCommand = new SqlCommand();
			sa.DeleteCommand = new SqlCommand();
			sa.SelectConflictDeletedRowsCommand = new SqlCommand();
			sa.SelectConflictUpdatedRowsCommand = new SqlCommand();
			sa.SelectIncrementalInsertsCommand = new SqlCommand();
			sa.SelectIncrementalDeletesCommand = new SqlCommand();
			sa.SelectIncrementalUpdatesCommand = new SqlCommand();
			// TableName is the name the sync runtime uses to pair this adapter with the client's
			// table of the same name.
			sa.TableName = "tblConfig_AccountCode";
			// On insert the row's CreatedByClientId is ignored and @sync_client_id is stored
			// instead, so the applying client is recorded as creator. ModifiedByClientId is copied
			// from the row. There is no anchor test, so inserts are not checked by time.
			sa.InsertCommand.CommandText = "INSERT INTO [tblConfig_AccountCode] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEnabled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @FKEmployee, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsClassificationCodeEnabled, @sync_client_id, @ModifiedByClientId, @CategoryPath, @FKSite) SET @sync_row_count = @@rowcount;";
			sa.InsertCommand.CommandType = CommandType.Text;
			// The four-argument form binds each parameter to the DataRow column named last. The
			// sizes are 16 bytes for uniqueidentifier, 8 for datetime, and the column widths for
			// nvarchar.
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@IsClassificationCodeEnabled", SqlDbType.Bit, 1, "IsClassificationCodeEnabled"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// A size of -1 makes this nvarchar(max), so CategoryPath has no length limit here.
			sa.InsertCommand.Parameters.Add(new SqlParameter("@CategoryPath", SqlDbType.NVarChar, -1, "CategoryPath"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// No source column is given, so the value does not come from the row. The sync runtime
			// fills it with the client id as a session variable.
			sa.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// The output parameter carries @@rowcount taken right after the INSERT. A zero tells
			// the runtime the insert did not apply.
			SqlParameter parameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter1.Direction = ParameterDirection.Output;
			sa.InsertCommand.Parameters.Add(parameter1);
			// The update reverses the insert's rule: CreatedByClientId comes from the row and
			// ModifiedByClientId becomes @sync_client_id. Take a last anchor of 10:00 and a server
			// row with ModifiedOn 10:03. The WHERE fails, no row changes and @sync_row_count comes
			// back 0, so the write counts as a conflict unless @sync_force_write is 1.
			sa.UpdateCommand.CommandText = "UPDATE [tblConfig_AccountCode] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [FKEmployee] = @FKEmployee, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsClassificationCodeEnabled] = @IsClassificationCodeEnabled, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [CategoryPath] = @CategoryPath, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			sa.UpdateCommand.CommandType = CommandType.Text;
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsClassificationCodeEnabled", SqlDbType.Bit, 1, "IsClassificationCodeEnabled"));
			// The update binds @CreatedByClientId, while the insert binds @ModifiedByClientId. In
			// each case the other id is taken from @sync_client_id.
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CategoryPath", SqlDbType.NVarChar, -1, "CategoryPath"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// With @sync_force_write set to 1 the ModifiedOn test is skipped, and the client's
			// values overwrite the server row.
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter parameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter2.Direction = ParameterDirection.Output;
			sa.UpdateCommand.Parameters.Add(parameter2);
			// The delete uses the same anchor and force-write guard as the update. The tombstone
			// upsert runs only when a row was deleted. There is one tracking row per table and
			// Pkey, so a repeated delete overwrites DeletedByClientId and DeletedOn.
			sa.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AccountCode] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_AccountCode') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_AccountCode', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_AccountCode') AND ([DeletedRecordId1] = @Pkey) END END";
			sa.DeleteCommand.CommandType = CommandType.Text;
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// In the delete, @sync_client_id is used only to stamp the tombstone's
			// DeletedByClientId.
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter parameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter3.Direction = ParameterDirection.Output;
			sa.DeleteCommand.Parameters.Add(parameter3);
			// The query returns the tombstone for a key. When no tracking row exists, it returns
			// nothing, which means the row was never recorded as deleted.
			sa.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AccountCode') AND ([DeletedRecordId1] = @Pkey)";
			sa.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			sa.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The query returns the server's current copy of the row, with the same columns as the
			// incremental selects. It comes back empty once the row is gone.
			sa.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEnabled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite] FROM tblConfig_AccountCode WHERE ([Pkey] = @Pkey)";
			sa.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			sa.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The window is open at the last anchor and closed at the new one. With anchors 10:00
			// and 10:05, a row created at exactly 10:00 is left out because the previous window
			// ended at 10:00 inclusive. A row created at 10:05 is included. Rows with a NULL
			// CreatedByClientId pass because of the IS NULL test, since <> against NULL is never
			// true.
			sa.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEnabled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite] FROM tblConfig_AccountCode WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			sa.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Deletes are returned only when @sync_initialized is 1, so a client's first sync
			// receives none. Rows with a NULL DeletedByClientId are kept by the IS NULL test, but
			// deletes made by the requesting client are not.
			sa.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AccountCode') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			// DeletedRecordId1 is aliased as [Pkey], so each tombstone row carries the same key
			// column name as the table rows.
			sa.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The CreatedOn <= last anchor test keeps rows created inside this window out of the
			// updates, because the inserts query already sends them. For example, with anchors
			// 10:00 and 10:05, a row created at 10:02 and edited at 10:04 goes out only as an
			// insert.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			sa.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEnabled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite] FROM tblConfig_AccountCode WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			sa.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The adapter is returned with all eight command slots filled. Each command's
			// parameter list holds the names its SQL text uses.
			return sa;
		}
	}
}
