/*
 * Builds the server-side sync adapter for the ApplicationConfigurationSettings table, filling
 * eight SqlCommands that the sync runtime runs with its own @sync_ parameter values. The insert,
 * update and delete commands apply changes sent by a client. The two conflict selects read the
 * server's current row or tombstone for one Pkey. The three incremental selects list the server
 * changes that fall between two DateTime anchors. Rows are stamped with the id of the client that
 * created, modified or deleted them, and the selects use those stamps to hold back a client's own
 * changes. Deletes leave tombstones in tblConfig_DeleteTracking, keyed by table name and Pkey.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data.Server;

    public partial class SyncAdapters
    {
        
	    /// <summary>
	    /// Each call builds and returns a new adapter, so callers share no command objects.
	    /// </summary>
	    public static SyncAdapter Get_ApplicationConfigurationSettingsAdapter()
	    {
		    // Adapter to sync [dbo].[ApplicationConfigurationSettings].
var _adapter = new SyncAdapter();

// Declare command objects
_adapter.InsertCommand = new SqlCommand();
_adapter.UpdateCommand = new SqlCommand();
_adapter.DeleteCommand = new SqlCommand();
_adapter.SelectConflictDeletedRowsCommand = new SqlCommand();
_adapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
_adapter.SelectIncrementalInsertsCommand = new SqlCommand();
_adapter.SelectIncrementalDeletesCommand = new SqlCommand();
_adapter.SelectIncrementalUpdatesCommand = new SqlCommand();
// The table name is set as a literal here, and the tombstone SQL below repeats the same literal.
_adapter.TableName = "ApplicationConfigurationSettings";

// Insert Command
_adapter.InsertCommand.CommandText = @"INSERT INTO [ApplicationConfigurationSettings] ([Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Application, @SectionGroup, @Name, @Value, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
_adapter.InsertCommand.CommandType = CommandType.Text;
// Parameters are bound to DataRow columns by source column name. CreatedByClientId is not read
// from the row: the insert stores @sync_client_id in that column, so the inserts query later skips
// the row for the client that sent it.
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@Application", SqlDbType.NVarChar, 255, "Application"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@SectionGroup", SqlDbType.NVarChar, 255, "SectionGroup"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
// A size of -1 declares NVARCHAR(MAX), so Value has no length cap, unlike the 255-character text
// columns.
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.NVarChar, -1, "Value"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 255, "Description"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
// This parameter has no source column; the sync runtime supplies the id of the client whose
// changes are being applied.
_adapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
// The SQL copies @@rowcount into this output parameter, and the sync runtime reads it back; a
// count of 0 means the change was not applied.
var p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
p1.Direction = ParameterDirection.Output;
_adapter.InsertCommand.Parameters.Add(p1);

// Update Command
_adapter.UpdateCommand.CommandText = @"UPDATE [ApplicationConfigurationSettings] SET [Application] = @Application, [SectionGroup] = @SectionGroup, [Name] = @Name, [Value] = @Value, [Description] = @Description, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
// The update only applies when force write is 1 or the server row's ModifiedOn is at or before the
// client's last received anchor. For example, with an anchor of 10:00 and a server ModifiedOn of
// 10:05, no row matches, @sync_row_count is 0, and the change is treated as a conflict. ModifiedOn
// comes from the client's row, and ModifiedByClientId is set to the sending client.
_adapter.UpdateCommand.CommandType = CommandType.Text;
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Application", SqlDbType.NVarChar, 255, "Application"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SectionGroup", SqlDbType.NVarChar, 255, "SectionGroup"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.NVarChar, -1, "Value"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 255, "Description"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
// When this bit is 1, the ModifiedOn check is skipped and the row is written whatever its server
// timestamp.
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
var p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
p2.Direction = ParameterDirection.Output;
_adapter.UpdateCommand.Parameters.Add(p2);

// Delete Command
_adapter.DeleteCommand.CommandText = @"DELETE FROM [ApplicationConfigurationSettings] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'ApplicationConfigurationSettings') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('ApplicationConfigurationSettings', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'ApplicationConfigurationSettings') AND ([DeletedRecordId1] = @Pkey) END END";
// The delete uses the same anchor guard. A tombstone is written only when a row was actually
// removed: a new tracking row is added, or an existing one for the same Pkey gets the new client
// id and its DeletedOn reset to the column default. The reset lets a later deletes query pick up
// the tombstone again.
_adapter.DeleteCommand.CommandType = CommandType.Text;
_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
var p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
p3.Direction = ParameterDirection.Output;
_adapter.DeleteCommand.Parameters.Add(p3);

// SelectConflictDeletedRows Command
_adapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'ApplicationConfigurationSettings') AND ([DeletedRecordId1] = @Pkey)";
// The query reads the tombstone for one Pkey and returns its DeletedOn, so the runtime can see
// when a conflicting server row has already been deleted.
_adapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
_adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

// SelectConflictUpdatedRows Command
_adapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM ApplicationConfigurationSettings WHERE ([Pkey] = @Pkey)";
// The query returns the full current server row for one Pkey; it supplies the server side of an
// update or delete conflict.
_adapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
_adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

// SelectIncrementalInserts Command
_adapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM ApplicationConfigurationSettings WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
// The window is exclusive at the last anchor and inclusive at the new one. For example, with a
// last anchor of 09:00 and a new one of 10:00, a row created at 10:00 is sent and one created at
// 09:00 is not. The IS NULL branch is needed because a comparison of NULL with <> never matches,
// so rows with no creating client would otherwise be dropped.
_adapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

// SelectIncrementalDeletes Command
_adapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'ApplicationConfigurationSettings') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
// Because of the @sync_initialized = 1 test, a client that has not been initialized yet gets no
// deletes at all. Otherwise tombstones use the same anchor window and client filter as inserts,
// with DeletedRecordId1 aliased as Pkey to match the table's key column.
_adapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

// SelectIncrementalUpdates Command
_adapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM ApplicationConfigurationSettings WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
// Rows created after the last anchor are left out here because the inserts query already returns
// them. For example, a row created and then edited within the same window is sent once, as an
// insert. Rows last modified by the requesting client are excluded so it does not receive its own
// changes back.
// A row's creating client gets no insert, so it still receives other clients' edits as updates.
_adapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
// These three parameter names must match the @ names used in the updates query text above, since
// the runtime sets their values by name.
_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
// No Connection or Transaction is set on any command here.
return _adapter;
	    }
    }
}
