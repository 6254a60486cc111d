/*
 * Builds a Sync Framework server SyncAdapter for the tblConfig_Region table from parameterized
 * T-SQL. The insert, update and delete commands apply a client's changes; the two conflict selects
 * read the server's current row or tombstone for one Pkey; the three incremental selects list
 * server changes between two anchors. The update and delete commands are guarded by comparing
 * ModifiedOn with @sync_last_received_anchor. Deletes write tombstones to
 * tblConfig_DeleteTracking, which the deletes and conflict-deleted queries read back. The
 * client-id columns let the incremental queries skip changes made by the requesting client.
 */
namespace jaltaRen.DataAccess
{

	using System;
	using System.Data;
	using System.Data.SqlClient;
    using Microsoft.Synchronization.Data.Server;

	using System.Data.Common;

	public partial class SyncAdapters
	{
		/// <summary>
		/// Each call creates a new adapter with new SqlCommand objects and returns it. No
		/// connection or transaction is set on any command here.
		/// </summary>
		public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_RegionAdapter() { 
		    Microsoft.Synchronization.Data.Server.SyncAdapter tblConfig_RegionAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();

			// Command & Table Setup
			tblConfig_RegionAdapter.InsertCommand = new SqlCommand();
			// All eight commands must be created before the blocks below, because each block sets
			// CommandText and Parameters on the object it finds here.
			tblConfig_RegionAdapter.UpdateCommand = new SqlCommand();
			tblConfig_RegionAdapter.DeleteCommand = new SqlCommand();
			tblConfig_RegionAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			tblConfig_RegionAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			tblConfig_RegionAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			tblConfig_RegionAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The tombstone SQL below uses the literal 'tblConfig_Region' in its Tablename
			// filters. Renaming the table means changing those strings as well as this value.
			tblConfig_RegionAdapter.TableName = "tblConfig_Region";

			// Insert Command
			tblConfig_RegionAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Region] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			// CreatedByClientId is filled from @sync_client_id and not from the row. This stamps
			// the inserting client so the inserts query skips sending the row back to it.
			// ModifiedByClientId is still copied from the row.
			tblConfig_RegionAdapter.InsertCommand.CommandType = CommandType.Text;
			// The fourth argument is the source column, so the value comes from the DataRow column
			// of that name. The sizes are 16 for uniqueidentifier, 8 for datetime and 255 for the
			// string columns.
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// This parameter has no source column, so its value comes from the sync session and
			// not from the row.
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Output direction lets the value set by SET @sync_row_count = @@rowcount reach the
			// caller. A value of 0 means the insert did not take effect.
			SqlParameter tblConfig_RegioninsrowcountParam = new SqlParameter("@sync_row_count", SqlDbType.Int);
			tblConfig_RegioninsrowcountParam.Direction = ParameterDirection.Output;
			tblConfig_RegionAdapter.InsertCommand.Parameters.Add(tblConfig_RegioninsrowcountParam);

			// Update Command
			tblConfig_RegionAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Region] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			// The row is written only if force write is 1 or the server's ModifiedOn is no later
			// than the last received anchor. For example, with the anchor at 10:00 and the server
			// row edited at 10:03, nothing is updated and @sync_row_count is 0. ModifiedByClientId
			// is set to the sending client, while ModifiedOn comes from the row.
			tblConfig_RegionAdapter.UpdateCommand.CommandType = CommandType.Text;
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// This parameter is used only by the update, which copies CreatedByClientId from the
			// row. The insert sets that column from @sync_client_id instead.
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// When this bit is 1, the anchor guard is bypassed and the client's values overwrite
			// the server row.
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			// The anchor is compared with the ModifiedOn datetime column, so it is typed DateTime
			// here and in every query below.
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter tblConfig_Regionupdrowcount_Param = new SqlParameter("@sync_row_count", SqlDbType.Int);
			tblConfig_Regionupdrowcount_Param.Direction = ParameterDirection.Output;
			tblConfig_RegionAdapter.UpdateCommand.Parameters.Add(tblConfig_Regionupdrowcount_Param);

			// Delete Command
			tblConfig_RegionAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Region] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Region') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Region', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Region') AND ([DeletedRecordId1] = @Pkey) END END";
			// A tombstone is written or updated only when the guarded DELETE removed a row. IF
			// NOT EXISTS keeps one tracking row per Pkey, and a repeat delete resets DeletedOn and
			// changes DeletedByClientId. That column lets the deletes query skip the client that
			// made the delete.
			tblConfig_RegionAdapter.DeleteCommand.CommandType = CommandType.Text;
			// Only the key is read from the deleted row. The other inputs are session values.
			tblConfig_RegionAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_RegionAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_RegionAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblConfig_RegionAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// @sync_row_count is set directly after the DELETE, before the tombstone statements
			// run. So it reports the deleted rows and not the tracking-table writes.
			SqlParameter tblConfig_Regiondelrowcount_Param = new SqlParameter("@sync_row_count", SqlDbType.Int);
			tblConfig_Regiondelrowcount_Param.Direction = ParameterDirection.Output;
			tblConfig_RegionAdapter.DeleteCommand.Parameters.Add(tblConfig_Regiondelrowcount_Param);
			// Conflict Select Deleted Rows Command
			tblConfig_RegionAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Region') AND ([DeletedRecordId1] = @Pkey)";
			// The Tablename filter restricts matches in the tracking table to this table's
			// tombstones. The Pkey comes from the row being applied.
			tblConfig_RegionAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_RegionAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// Conflict Select Updates Command
			tblConfig_RegionAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Region WHERE ([Pkey] = @Pkey)";
			// The column list is the same as in the incremental selects, so the server row
			// returned here has the same shape as rows sent during sync.
			tblConfig_RegionAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_RegionAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Incremental Select Inserts Command
			tblConfig_RegionAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Region WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			// The window is open at the last anchor and closed at the new one, so a row whose
			// CreatedOn equals an anchor is sent in one window only. For example, with anchors
			// 10:00 and 10:05, a row created at 10:05 is sent now. The next window starts after
			// 10:05 and excludes it. A NULL creator fails the <> test, so IS NULL lets such rows
			// through.
			tblConfig_RegionAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_RegionAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblConfig_RegionAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblConfig_RegionAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

			// Incremental Select Delete Rows Command
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Region') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			// Nothing is returned while @sync_initialized is 0, so a client's first sync gets no
			// deletes. Tombstones with a NULL DeletedByClientId fail the <> test but match IS NULL.
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// This bit gates the whole deletes query, as the comment above explains.
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblConfig_RegionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

			// Incremental Select Updates Command
			tblConfig_RegionAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Region WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// CreatedOn <= last anchor leaves out rows created inside this window, so a new row is
			// sent once as an insert and not again as an update. For example, with anchors 10:00
			// and 10:05, a row created at 10:02 and edited at 10:04 goes only through the inserts
			// query.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_RegionAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			// The last clause drops rows the requesting client modified last. A row created by
			// that client and then edited by another client passes, and arrives as an update.
			tblConfig_RegionAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblConfig_RegionAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblConfig_RegionAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

			// The caller receives the adapter with no connection attached.
			return tblConfig_RegionAdapter;
		}
	}
}
