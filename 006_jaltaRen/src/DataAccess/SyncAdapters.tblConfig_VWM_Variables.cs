/*
 * Builds a Sync Framework SyncAdapter that tells a server-side sync provider how to read and write
 * the tblConfig_VWM_Variables table on SQL Server. Eight SqlCommands are created and each is given
 * text and parameters: three apply client changes (insert, update, delete), two fetch the server's
 * current state for one key when a client change fails, and three gather server-side inserts,
 * updates and deletes that fall between two anchor timestamps. Row parameters are bound by source
 * column to the incoming data row, while the @sync_ parameters carry session values such as the
 * client id and anchors. Each write reports how many rows it touched through @sync_row_count.
 * Deletes are recorded in the shared tblConfig_DeleteTracking table, keyed by table name and Pkey,
 * and the delete-selection and delete-conflict queries read that table.
 */
namespace jaltaRen.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using Microsoft.Synchronization.Data;
	using Microsoft.Synchronization.Data.Server;
	
	public partial class SyncAdapters
	{
		
	
		/// <summary>
		/// Static and stateless: every call builds a new adapter with new command objects, so two
		/// callers never share command text or parameter collections. No Connection is assigned to
		/// any command here.
		/// </summary>
		public static SyncAdapter Get_tblConfig_VWM_VariablesAdapter() 
		{
			SyncAdapter tblConfig_VWM_VariablesAdapter = new SyncAdapter();
			// All eight commands are created before any text is set, because each later statement
			// dereferences its command property and would throw on a null command.
			tblConfig_VWM_VariablesAdapter.InsertCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.UpdateCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.DeleteCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			tblConfig_VWM_VariablesAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The provider matches this name against the sync table it is processing. The same
			// name also appears as a string literal in the delete-tracking queries below, so a
			// rename has to change both.
			tblConfig_VWM_VariablesAdapter.TableName = "tblConfig_VWM_Variables";
			
			// The insert writes the session's client id into CreatedByClientId rather than a row
			// value, so the incremental insert query can later skip this row for the same client.
			// ModifiedByClientId, by contrast, comes from the incoming row. @@rowcount is captured
			// straight after the INSERT so the provider can tell whether a row was written.
			tblConfig_VWM_VariablesAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_Variables] ([Pkey], [Name], [Category], [Description], [" +
				"CategoryType], [VariableType], [IsReadOnly], [CreatedOn], [CreatedBy], [ModifiedO" +
				"n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [SendToScreenPop], [" +
				"ScreenPopDisplayName], [FormatDateType], [FormatTimeType], [FormatCurrencyType], " +
				"[MaskType], [NumberofCharactersToShow], [IsVisible], [FKSite], [IsSticky], [ShowOn" +
				"AgentToaster]) VALUES (@Pkey, @Name, @Category, @Description, @CategoryType, @Var" +
				"iableType, @IsReadOnly, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_c" +
				"lient_id, @ModifiedByClientId, @SendToScreenPop, @ScreenPopDisplayName, @FormatDa" +
				"teType, @FormatTimeType, @FormatCurrencyType, @MaskType, @NumberofCharactersToSho" +
				"w, @IsVisible, @FKSite, @IsSticky, @ShowOnAgentToaster) SET @sync_row_count = @@" +
				"rowcount;";
			tblConfig_VWM_VariablesAdapter.InsertCommand.CommandType = CommandType.Text;
			// Each row parameter names a source column, so its value is read from the column of
			// that name in the changed row. The size is the parameter's declared length, e.g. 16
			// bytes for a uniqueidentifier and 255 characters for Name.
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Category", SqlDbType.VarChar, 50, "Category"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, 255, "Description"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CategoryType", SqlDbType.SmallInt, 2, "CategoryType"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@VariableType", SqlDbType.SmallInt, 2, "VariableType"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsReadOnly", SqlDbType.Bit, 1, "IsReadOnly"));
			// CreatedOn and ModifiedOn are taken as sent in the row. The select queries compare
			// exactly these timestamps with the anchors, so the stored values decide which sync
			// window a change falls into.
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			// CreatedBy and ModifiedBy are bound as Unicode NVarChar, while the other text columns
			// here are VarChar.
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SendToScreenPop", SqlDbType.Bit, 1, "SendToScreenPop"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ScreenPopDisplayName", SqlDbType.VarChar, 255, "ScreenPopDisplayName"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FormatDateType", SqlDbType.Int, 4, "FormatDateType"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FormatTimeType", SqlDbType.Int, 4, "FormatTimeType"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FormatCurrencyType", SqlDbType.Int, 4, "FormatCurrencyType"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaskType", SqlDbType.Int, 4, "MaskType"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NumberofCharactersToShow", SqlDbType.Int, 4, "NumberofCharactersToShow"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsVisible", SqlDbType.Bit, 1, "IsVisible"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSticky", SqlDbType.Bit, 1, "IsSticky"));
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ShowOnAgentToaster", SqlDbType.Bit, 1, "ShowOnAgentToaster"));
			// No source column is given, so this value does not come from the row; the provider
			// supplies the current client's id. SqlClient binds parameters by name, so adding it
			// last is fine even though the SQL uses it in the middle of the VALUES list.
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Output parameter: after execution it holds the @@rowcount from the INSERT, which the
			// provider reads back. A value of 0 means no row was written.
			SqlParameter tblConfig_VWM_VariablesAdapterParam1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			tblConfig_VWM_VariablesAdapterParam1.Direction = ParameterDirection.Output;
			tblConfig_VWM_VariablesAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_VariablesAdapterParam1);

			// The WHERE clause makes the update conditional. It runs when forced, or when the
			// stored row has not changed since the client last received data. Example: with
			// @sync_last_received_anchor = 10:00, a stored ModifiedOn of 09:58 lets the update run
			// and @sync_row_count becomes 1. A stored 10:03 matches nothing, so the count is 0
			// unless @sync_force_write is 1. The check uses the stored value from before the SET.
			// ModifiedByClientId is set from the session client id, and Pkey is never changed.
			tblConfig_VWM_VariablesAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_Variables] SET [Name] = @Name, [Category] = @Category, [D" +
				"escription] = @Description, [CategoryType] = @CategoryType, [VariableType] = @Var" +
				"iableType, [IsReadOnly] = @IsReadOnly, [CreatedOn] = @CreatedOn, [CreatedBy] = @C" +
				"reatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClien" +
				"tId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [SendToScreenP" +
				"op] = @SendToScreenPop, [ScreenPopDisplayName] = @ScreenPopDisplayName, [FormatDat" +
				"eType] = @FormatDateType, [FormatTimeType] = @FormatTimeType, [FormatCurrencyType" +
				"] = @FormatCurrencyType, [MaskType] = @MaskType, [NumberofCharactersToShow] = @Num" +
				"berofCharactersToShow, [IsVisible] = @IsVisible, [FKSite] = @FKSite, [IsSticky] =" +
				" @IsSticky, [ShowOnAgentToaster] = @ShowOnAgentToaster WHERE ([Pkey] = @Pkey) AND" +
				" (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sy" +
				"nc_row_count = @@rowcount";
			tblConfig_VWM_VariablesAdapter.UpdateCommand.CommandType = CommandType.Text;
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Category", SqlDbType.VarChar, 50, "Category"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, 255, "Description"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CategoryType", SqlDbType.SmallInt, 2, "CategoryType"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@VariableType", SqlDbType.SmallInt, 2, "VariableType"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsReadOnly", SqlDbType.Bit, 1, "IsReadOnly"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Unlike the insert, the update takes CreatedByClientId from the row. It needs no
			// @ModifiedByClientId parameter, because that column is filled from @sync_client_id.
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SendToScreenPop", SqlDbType.Bit, 1, "SendToScreenPop"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScreenPopDisplayName", SqlDbType.VarChar, 255, "ScreenPopDisplayName"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FormatDateType", SqlDbType.Int, 4, "FormatDateType"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FormatTimeType", SqlDbType.Int, 4, "FormatTimeType"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FormatCurrencyType", SqlDbType.Int, 4, "FormatCurrencyType"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaskType", SqlDbType.Int, 4, "MaskType"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NumberofCharactersToShow", SqlDbType.Int, 4, "NumberofCharactersToShow"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsVisible", SqlDbType.Bit, 1, "IsVisible"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSticky", SqlDbType.Bit, 1, "IsSticky"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShowOnAgentToaster", SqlDbType.Bit, 1, "ShowOnAgentToaster"));
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Supplied by the provider. A value of 1 bypasses the ModifiedOn check, so the row is
			// written whatever changed on the server.
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			// Compared with the stored ModifiedOn. If either side is NULL the comparison is
			// unknown, and only a forced write can then match the row.
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// Each command gets its own output parameter object. A SqlParameter can belong to only
			// one collection at a time, so the insert's instance cannot be added here as well.
			SqlParameter tblConfig_VWM_VariablesAdapterParam2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			tblConfig_VWM_VariablesAdapterParam2.Direction = ParameterDirection.Output;
			tblConfig_VWM_VariablesAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_VariablesAdapterParam2);
			
			// The delete only removes the row when @sync_force_write is 1 or the stored ModifiedOn
			// is not newer than @sync_last_received_anchor. @sync_row_count is captured right
			// after the DELETE, before the tracking statements run. A later statement would
			// overwrite @@rowcount, so the count would stop reflecting the delete. The tracking
			// row is written only when a row was deleted. If a tracking entry for this Pkey
			// already exists, it is updated in place. This keeps at most one entry per table and
			// key, and records the client that deleted it last.
			tblConfig_VWM_VariablesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Variables] WHERE ([Pkey] = @Pkey) AND (@sync_force_wr" +
				"ite = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@" +
				"rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_Del" +
				"eteTracking] WHERE ([Tablename] = \'tblConfig_VWM_Variables\') AND ([DeletedRecordI" +
				"d1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [Deleted" +
				"RecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_Variables\', @Pkey, @sync_" +
				"client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId" +
				"] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_Variables\') AND ([DeletedR" +
				"ecordId1] = @Pkey) END END";
			tblConfig_VWM_VariablesAdapter.DeleteCommand.CommandType = CommandType.Text;
			// Only the key comes from the row. The delete and its tracking entry need nothing else
			// from the row besides the session values below.
			tblConfig_VWM_VariablesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_VWM_VariablesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_VWM_VariablesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblConfig_VWM_VariablesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter tblConfig_VWM_VariablesAdapterParam3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			tblConfig_VWM_VariablesAdapterParam3.Direction = ParameterDirection.Output;
			tblConfig_VWM_VariablesAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_VariablesAdapterParam3);
			
			// Lets the provider see whether the server has already deleted this key. It returns
			// the tracking entry and its DeletedOn, or no rows if the key was never recorded as
			// deleted.
			tblConfig_VWM_VariablesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
				"ename = \'tblConfig_VWM_Variables\') AND ([DeletedRecordId1] = @Pkey)";
			tblConfig_VWM_VariablesAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			// Bound to the Pkey column of the row whose change failed, so the lookup targets that
			// row's key.
			tblConfig_VWM_VariablesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			// Returns the full current server row for the key, with the same columns as the
			// incremental queries. A failed insert or update can then be compared with what the
			// server holds now. An empty result means the row is not on the server.
			tblConfig_VWM_VariablesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Category], [Description], [CategoryType], [VariableType]" +
				", [IsReadOnly], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByC" +
				"lientId], [ModifiedByClientId], [SendToScreenPop], [ScreenPopDisplayName], [Forma" +
				"tDateType], [FormatTimeType], [FormatCurrencyType], [MaskType], [NumberofCharacte" +
				"rsToShow], [IsVisible], [FKSite], [IsSticky], [ShowOnAgentToaster] FROM tblConfig" +
				"_VWM_Variables WHERE ([Pkey] = @Pkey)";
			tblConfig_VWM_VariablesAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			tblConfig_VWM_VariablesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			// Inserts are chosen by CreatedOn in the half-open window (last, new]. Example: with
			// last = 10:00 and new = 10:05, a row created at 10:02 is sent, but one created at
			// exactly 10:00 is not. Rows created by the requesting client are skipped. The IS NULL
			// test is needed because <> against a NULL CreatedByClientId yields unknown and would
			// drop the row.
			tblConfig_VWM_VariablesAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Category], [Description], [CategoryType], [VariableType]" +
				", [IsReadOnly], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByC" +
				"lientId], [ModifiedByClientId], [SendToScreenPop], [ScreenPopDisplayName], [Forma" +
				"tDateType], [FormatTimeType], [FormatCurrencyType], [MaskType], [NumberofCharacte" +
				"rsToShow], [IsVisible], [FKSite], [IsSticky], [ShowOnAgentToaster] FROM tblConfig" +
				"_VWM_Variables WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <" +
				"= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [Creat" +
				"edByClientId] is NULL))";
			tblConfig_VWM_VariablesAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			// All three parameters are session values without source columns. The two anchors
			// bound the window, and the client id filters out the client's own inserts.
			tblConfig_VWM_VariablesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_VWM_VariablesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblConfig_VWM_VariablesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			
			// Deletes are returned only when @sync_initialized is 1. On a first sync, the client
			// has no rows to remove yet, so nothing comes back. The window is half-open, (last,
			// new]. For example, with last = 10:00 and new = 10:05, a delete at 10:05 is sent now.
			// A delete at 10:00 was already sent in the previous window. Deletes whose
			// DeletedByClientId equals the requesting client are skipped, so a client does not get
			// its own deletes back. Rows with a NULL DeletedByClientId match the IS NULL test
			// and are returned.
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
				"HERE (Tablename = \'tblConfig_VWM_Variables\') AND ([DeletedByClientId] <> @sync_cli" +
				"ent_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor A" +
				"ND [DeletedOn] <= @sync_new_received_anchor)";
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Only the value 1 passes. Any other value, including NULL, makes the whole WHERE
			// clause false, so the query returns no deletes.
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblConfig_VWM_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			
			// A row counts as an update only if it was created at or before the last anchor. Rows
			// created inside the window are already returned by the incremental insert query, so
			// this condition stops them from being sent twice. ModifiedOn uses the same (last,
			// new] window as inserts. Rows last modified by the requesting client are excluded.
			// Rows with a NULL ModifiedByClientId are explicitly kept.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_VWM_VariablesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Category], [Description], [CategoryType], [VariableType]" +
				", [IsReadOnly], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByC" +
				"lientId], [ModifiedByClientId], [SendToScreenPop], [ScreenPopDisplayName], [Forma" +
				"tDateType], [FormatTimeType], [FormatCurrencyType], [MaskType], [NumberofCharacte" +
				"rsToShow], [IsVisible], [FKSite], [IsSticky], [ShowOnAgentToaster] FROM tblConfig" +
				"_VWM_Variables WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn]" +
				" <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
				"([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND " +
				"([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// Example with last = 10:00 and new = 10:05. A row created at 09:30 and modified at
			// 10:03 by another client is sent as an update. A row created at 10:01 and modified at
			// 10:03 is left to the insert query, unless the requester created it and another
			// client made the change.
			tblConfig_VWM_VariablesAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			tblConfig_VWM_VariablesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_VWM_VariablesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblConfig_VWM_VariablesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The adapter is returned fully configured; nothing here opens a connection or runs a
			// query.
			return tblConfig_VWM_VariablesAdapter;
		}
	}
}
