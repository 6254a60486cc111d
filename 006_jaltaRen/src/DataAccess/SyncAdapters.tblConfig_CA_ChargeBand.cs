/*
 * Builds the SyncAdapter that tells a DbServerSyncProvider how to read and write the
 * tblConfig_CA_ChargeBand table on SQL Server. Each call returns a fresh adapter with eight text
 * commands. Three apply client changes (insert, update, delete). Two fetch the server's current
 * row or tombstone for a key. Three select server changes that fall between the last and new
 * received anchors. Change tracking rests on the CreatedOn and ModifiedOn datetimes, the
 * CreatedByClientId and ModifiedByClientId columns, and the shared tblConfig_DeleteTracking table
 * keyed by table name and record id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{

	/// <summary>
	/// SyncAdapters to use with DbServerSyncProvider.
	/// </summary>
	public partial class SyncAdapters
	{


		/// <summary>
		/// Holds no state and takes no input, so every call builds its commands and parameter
		/// objects from scratch and callers never share them.
		/// </summary>
		public static SyncAdapter Get_tblConfig_CA_ChargeBandAdapter()
		{
			SyncAdapter adapter1 = new SyncAdapter();
			adapter1.InsertCommand = new SqlCommand();
			adapter1.UpdateCommand = new SqlCommand();
			adapter1.DeleteCommand = new SqlCommand();
			adapter1.SelectConflictDeletedRowsCommand = new SqlCommand();
			adapter1.SelectConflictUpdatedRowsCommand = new SqlCommand();
			adapter1.SelectIncrementalInsertsCommand = new SqlCommand();
			adapter1.SelectIncrementalDeletesCommand = new SqlCommand();
			adapter1.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The SQL text below repeats this table name in every query and in the tombstone
			// filters, so a rename has to change all of them together.
			adapter1.TableName = "tblConfig_CA_ChargeBand";
			// CreatedByClientId is filled from @sync_client_id, the client applying the change,
			// not from the row, while ModifiedByClientId comes from the row's own column. The
			// trailing SET copies @@rowcount into the output parameter so the provider can see how
			// many rows were written.
			adapter1.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_ChargeBand] ([Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKTimeSlot, @FKRate, @FirstCost, @FirstCostIntervalSeconds, @SubsequentCost, @SubsequentCostIntervalSeconds, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			adapter1.InsertCommand.CommandType = CommandType.Text;
			// Each column parameter binds by source column name, so the same-named DataRow column
			// supplies its value. Sizes are bytes or characters: 0x10 for a 16-byte
			// uniqueidentifier, 8 for money and datetime, 4 for int, and 0xff for up to 255
			// characters.
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKTimeSlot", SqlDbType.UniqueIdentifier, 0x10, "FKTimeSlot"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 0x10, "FKRate"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FirstCost", SqlDbType.Money, 8, "FirstCost"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@FirstCostIntervalSeconds", SqlDbType.Int, 4, "FirstCostIntervalSeconds"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@SubsequentCost", SqlDbType.Money, 8, "SubsequentCost"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@SubsequentCostIntervalSeconds", SqlDbType.Int, 4, "SubsequentCostIntervalSeconds"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 0x10, "ModifiedByClientId"));
			// This parameter has no source column, so its value comes from the sync session rather
			// than the row; in the INSERT it lands in CreatedByClientId.
			adapter1.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Marked as output so its value can be read back after execution to tell whether the
			// write took effect.
			SqlParameter parameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter3.Direction = ParameterDirection.Output;
			adapter1.InsertCommand.Parameters.Add(parameter3);
			// The row is overwritten only when @sync_force_write is 1 or the server copy has not
			// changed since the client's last received anchor. Example: the anchor is 10:00 and
			// another client edited the row, giving ModifiedOn 10:03. The WHERE fails, @@rowcount
			// is 0, and @sync_row_count reports that nothing was applied. CreatedByClientId comes
			// from the row, while ModifiedByClientId is stamped with the session client id.
			adapter1.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_ChargeBand] SET [FKTimeSlot] = @FKTimeSlot, [FKRate] = @FKRate, [FirstCost] = @FirstCost, [FirstCostIntervalSeconds] = @FirstCostIntervalSeconds, [SubsequentCost] = @SubsequentCost, [SubsequentCostIntervalSeconds] = @SubsequentCostIntervalSeconds, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			adapter1.UpdateCommand.CommandType = CommandType.Text;
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKTimeSlot", SqlDbType.UniqueIdentifier, 0x10, "FKTimeSlot"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 0x10, "FKRate"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FirstCost", SqlDbType.Money, 8, "FirstCost"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@FirstCostIntervalSeconds", SqlDbType.Int, 4, "FirstCostIntervalSeconds"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@SubsequentCost", SqlDbType.Money, 8, "SubsequentCost"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@SubsequentCostIntervalSeconds", SqlDbType.Int, 4, "SubsequentCostIntervalSeconds"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 0xff, "CreatedBy"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 0xff, "ModifiedBy"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 0x10, "CreatedByClientId"));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// These two parameters carry no source column; together they drive the force-or-anchor
			// guard in the WHERE clause.
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			adapter1.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter parameter6 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter6.Direction = ParameterDirection.Output;
			adapter1.UpdateCommand.Parameters.Add(parameter6);
			// The tracking row is written only when the DELETE matched a row, and @sync_row_count
			// reflects only the base-table delete. Exactly one tracking entry is kept per table
			// and key. A repeated delete reassigns DeletedByClientId and DeletedOn, so the same
			// client does not receive its own delete back.
			adapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_ChargeBand] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_ChargeBand') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_CA_ChargeBand', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_ChargeBand') AND ([DeletedRecordId1] = @Pkey) END END";
			adapter1.DeleteCommand.CommandType = CommandType.Text;
			// Only the key is bound from the row, since the delete and its tombstone need no other
			// column values.
			adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
			adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			adapter1.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter parameter7 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter7.Direction = ParameterDirection.Output;
			adapter1.DeleteCommand.Parameters.Add(parameter7);
			// Reads the tombstone for one key, so a caller can tell whether a server row that an
			// apply failed to match was deleted, and when.
			adapter1.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_ChargeBand') AND ([DeletedRecordId1] = @Pkey)";
			adapter1.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			adapter1.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
			// Returns the server's current copy of the row for a key, giving the server side of an
			// update or delete that the anchor guard rejected.
			adapter1.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_ChargeBand WHERE ([Pkey] = @Pkey)";
			adapter1.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			adapter1.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 0x10, "Pkey"));
			// The window is half-open: CreatedOn must be after the last anchor and at or before
			// the new one. With anchors 10:00 and 10:05, a row created at 10:00 is excluded,
			// because the previous sync whose new anchor was 10:00 already covered it, and a row
			// created at 10:05 is included. Rows the requesting client created are not echoed back
			// to it, and rows with a NULL CreatedByClientId go to every client.
			adapter1.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_ChargeBand WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			adapter1.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			adapter1.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			adapter1.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			adapter1.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Deletes are sent only when @sync_initialized is 1, so a client's first sync receives
			// no tombstones. A NULL DeletedByClientId passes the IS NULL test, so such entries are
			// still selected.
			adapter1.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_ChargeBand') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			adapter1.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			// When @sync_initialized is passed as 0, the result is empty whatever the anchors are.
			adapter1.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			adapter1.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			adapter1.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			adapter1.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Updates only pick up rows created at or before the last anchor, so a row created and
			// then modified within the same window is sent once, as an insert. Rows last modified
			// by the requesting client are skipped unless ModifiedByClientId is NULL.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			adapter1.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_ChargeBand WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// Uses the same client id and anchor pair as the insert and delete selects, so within
			// one sync each change falls into a single window.
			adapter1.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			adapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			adapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			adapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// No connection or transaction is assigned to any command here, so whatever executes
			// them has to provide one.
			return adapter1;
		}

	}
}
