/*
 * Builds a Microsoft Sync Framework SyncAdapter that maps the tblConfig_DNIS table onto eight
 * parameterized SQL Server commands: one each to insert, update and delete a row, two that look up
 * a single key when a change cannot be applied, and three that select what changed on the server.
 * Parameters named @sync_ take their values from the sync session, while every other parameter
 * reads the column named as its source column in the changed row. Change detection compares the
 * CreatedOn and ModifiedOn datetimes against the last and new received anchors. The client id
 * columns keep a client's own changes from being sent back to it. Deletions are recorded in the
 * shared tblConfig_DeleteTracking table, keyed by table name and DeletedRecordId1, and both the
 * deleted-row lookup and the incremental deletes select read them back from there.
 */
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess
{
  public partial class SyncAdapters
  {
    /// <summary>
    /// Every call builds a new adapter and new commands, so each caller owns its instance. No
    /// connection is set on any command here, so they cannot run until one is assigned.
    /// </summary>
    public static SyncAdapter Get_tblConfig_DNISAdapter()
    {
      SyncAdapter syncAdapter1 = new SyncAdapter();
      // The casts are needed because the SyncAdapter command properties are typed as IDbCommand,
      // while the commands are SQL Server specific.
      syncAdapter1.InsertCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.UpdateCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.DeleteCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.SelectConflictDeletedRowsCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.SelectConflictUpdatedRowsCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.SelectIncrementalInsertsCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.SelectIncrementalDeletesCommand = (IDbCommand) new SqlCommand();
      syncAdapter1.SelectIncrementalUpdatesCommand = (IDbCommand) new SqlCommand();
      // TableName is what pairs this adapter with the table of the same name in a sync session, so
      // it has to match the name used for this table elsewhere in the sync setup.
      syncAdapter1.TableName = "tblConfig_DNIS";

      // CreatedByClientId is filled from @sync_client_id rather than from the row, which stamps
      // the row with the uploading client. The incremental inserts select depends on that stamp to
      // skip the creator. A @sync_row_count of 0 reports that nothing was inserted.
      syncAdapter1.InsertCommand.CommandText = "INSERT INTO [tblConfig_DNIS] ([Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault]) VALUES (@Pkey, @Name, @Service_Level, @Short_Abd, @Reporting, @Auto_Programmed, @Last_Modified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @PhoneNumber, @UseAsDefault) SET @sync_row_count = @@rowcount;";

      syncAdapter1.InsertCommand.CommandType = CommandType.Text;

      // The four-argument constructor gives name, type, size and source column. The source column
      // binds the parameter to the row column of that name, so renaming a column means changing
      // both the SQL text and this last argument.
      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Service_Level", SqlDbType.Int, 4, "Service_Level"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Short_Abd", SqlDbType.Int, 4, "Short_Abd"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@PhoneNumber", SqlDbType.NVarChar, 50, "PhoneNumber"));

      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@UseAsDefault", SqlDbType.Bit, 1, "UseAsDefault"));

      // With no source column, this parameter is not read from the row and is filled from the
      // session.
      syncAdapter1.InsertCommand.Parameters.Add((object) new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));

      SqlParameter sqlParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
      // Output direction lets the value set by "SET @sync_row_count = @@rowcount" be read back
      // after the command runs.
      sqlParameter1.Direction = ParameterDirection.Output;
      syncAdapter1.InsertCommand.Parameters.Add((object) sqlParameter1);

      // The update applies only when the server row has not changed since the client last received
      // changes, unless @sync_force_write is 1. For example, with a last anchor of 10:00 and a
      // server ModifiedOn of 10:20, the WHERE fails, 0 rows change and @sync_row_count reports 0,
      // which is how the conflict becomes visible. ModifiedOn itself is written from the incoming
      // row.
      syncAdapter1.UpdateCommand.CommandText = "UPDATE [tblConfig_DNIS] SET [Name] = @Name, [Service_Level] = @Service_Level, [Short_Abd] = @Short_Abd, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [PhoneNumber] = @PhoneNumber, [UseAsDefault] = @UseAsDefault WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";

      syncAdapter1.UpdateCommand.CommandType = CommandType.Text;

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Service_Level", SqlDbType.Int, 4, "Service_Level"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Short_Abd", SqlDbType.Int, 4, "Short_Abd"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

      // Unlike the insert, the update writes CreatedByClientId from the row's own value, while
      // ModifiedByClientId is stamped with @sync_client_id.
      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@PhoneNumber", SqlDbType.NVarChar, 50, "PhoneNumber"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@UseAsDefault", SqlDbType.Bit, 1, "UseAsDefault"));

      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));

      // A value of 1 bypasses the anchor test, so the row is overwritten whatever its ModifiedOn.
      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@sync_force_write", SqlDbType.Bit));

      // The anchor is typed DateTime because it is compared directly with the ModifiedOn column.
      syncAdapter1.UpdateCommand.Parameters.Add((object) new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));

      SqlParameter sqlParameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
      sqlParameter2.Direction = ParameterDirection.Output;
      syncAdapter1.UpdateCommand.Parameters.Add((object) sqlParameter2);

      // The delete is conditional on the same anchor test as the update, and the tracking row is
      // written or refreshed only when a row was actually removed. Keeping one tracking row
      // per key, and overwriting DeletedByClientId on repeats, stops duplicates and makes the
      // latest deleting client the one excluded from the incremental delete feed.
      syncAdapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DNIS] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_DNIS') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_DNIS', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_DNIS') AND ([DeletedRecordId1] = @Pkey) END END";

      syncAdapter1.DeleteCommand.CommandType = CommandType.Text;

      // Only the key is read from the row, because the delete and the tracking write need no other
      // column.
      syncAdapter1.DeleteCommand.Parameters.Add((object) new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

      syncAdapter1.DeleteCommand.Parameters.Add((object) new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));

      syncAdapter1.DeleteCommand.Parameters.Add((object) new SqlParameter("@sync_force_write", SqlDbType.Bit));

      syncAdapter1.DeleteCommand.Parameters.Add((object) new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));

      // @@rowcount is captured straight after the DELETE, before any tracking statement runs, so
      // the count returned reflects the table delete and not the tracking insert or update.
      SqlParameter sqlParameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
      sqlParameter3.Direction = ParameterDirection.Output;
      syncAdapter1.DeleteCommand.Parameters.Add((object) sqlParameter3);

      // When an apply affects no row, this lookup shows whether the key was deleted on the server
      // by returning its tracking row, if one exists.
      syncAdapter1.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DNIS') AND ([DeletedRecordId1] = @Pkey)";
      syncAdapter1.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
      syncAdapter1.SelectConflictDeletedRowsCommand.Parameters.Add((object) new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

      // This lookup returns the current server copy of the row by key. Its column list matches the
      // incremental selects, so a conflicting row has the same shape as a normally downloaded one.
      syncAdapter1.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault] FROM tblConfig_DNIS WHERE ([Pkey] = @Pkey)";
      syncAdapter1.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
      syncAdapter1.SelectConflictUpdatedRowsCommand.Parameters.Add((object) new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

      // The window is open at the last anchor and closed at the new one. With anchors 10:00 and
      // 11:00, a row created at exactly 10:00 was sent in the previous window and is skipped,
      // while one created at 11:00 is sent now. The IS NULL branch is needed because "<>
      // @sync_client_id" is never true for a NULL creator, so without it those rows would reach no
      // client.
      syncAdapter1.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault] FROM tblConfig_DNIS WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
      syncAdapter1.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      // These parameters have no source column and are left without values here. They are matched
      // to session variables by their exact names, so their spelling must not change.
      SqlParameter sqlParameter4 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
      syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add((object) sqlParameter4);
      SqlParameter sqlParameter5 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
      syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add((object) sqlParameter5);
      SqlParameter sqlParameter6 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
      syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add((object) sqlParameter6);

      // When @sync_initialized is 0 nothing is returned, so a client that has not yet finished a
      // first sync receives no deletes. As with the inserts and updates selects, a NULL
      // DeletedByClientId is allowed through here.
      syncAdapter1.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DNIS') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
      syncAdapter1.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
      SqlParameter sqlParameter7 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
      syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add((object) sqlParameter7);
      // A bit that is tested against 1 inside the WHERE clause.
      SqlParameter sqlParameter8 = new SqlParameter("@sync_initialized", SqlDbType.Bit);
      syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add((object) sqlParameter8);
      // The deletes use the same open-then-closed anchor window as the inserts, applied to
      // DeletedOn. The tracking UPDATE resets DeletedOn to its default, so a repeated delete of
      // the same key can fall into a later window again.
      SqlParameter sqlParameter9 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
      syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add((object) sqlParameter9);
      SqlParameter sqlParameter10 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
      syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add((object) sqlParameter10);

      // The CreatedOn test keeps a row that was both created and modified inside the current
      // window out of the updates, since the inserts select already delivers it. For example, with
      // anchors 10:00 and 11:00, a row created at 10:30 and changed at 10:45 arrives only as an
      // insert.
      // A row's creating client gets no insert, so it still receives other clients' edits as updates.
      syncAdapter1.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault] FROM tblConfig_DNIS WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
      // The outer ModifiedByClientId test drops rows whose latest change came from the receiving
      // client. A row last changed by the server side, with a NULL ModifiedByClientId, is still
      // sent to every client.
      syncAdapter1.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
      SqlParameter sqlParameter11 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
      syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add((object) sqlParameter11);
      SqlParameter sqlParameter12 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
      syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add((object) sqlParameter12);
      SqlParameter sqlParameter13 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
      syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add((object) sqlParameter13);
      // The returned adapter has all eight commands and their parameters set, but no connection.
      return syncAdapter1;
    }
  }
}
