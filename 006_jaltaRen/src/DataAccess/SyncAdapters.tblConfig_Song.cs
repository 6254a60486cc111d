/*
 * Builds the Sync Framework adapter that moves rows of the tblConfig_Song table between this SQL
 * Server database and a sync client. One method creates eight text commands: three apply a
 * client's inserts, updates and deletes, two read current state when a change conflicts, and three
 * read changes that fall between two timestamps, the last and new received anchors. Deleted rows
 * are kept as entries in tblConfig_DeleteTracking, so the delete command writes there and the
 * delete-related reads query it. Client ids are stamped on created, modified and deleted rows so
 * that each read command can leave out changes the requesting client made itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{

	/// <summary>
	/// SyncAdapters can be used with any data access technology, such as DataSet or Object Relational Mapping (ORM) framework 
	/// including Entity Framework or LInq to SQL. SyncAdapters contain the Database Manipulation Language (DML) statements
	/// used to apply the changes and retrieve the incremental changes from the database.
	/// </summary>
	public partial class SyncAdapters
	{

		/// <summary>
		/// Each call returns a new, fully configured adapter, so callers share no command or
		/// parameter objects; the command text and parameter lists are fixed and depend on no
		/// input.
		/// </summary>
		public static SyncAdapter Get_tblConfig_SongAdapter()
		{
			SyncAdapter syncAdapter = new SyncAdapter();
			syncAdapter.InsertCommand = new SqlCommand();
			syncAdapter.UpdateCommand = new SqlCommand();
			syncAdapter.DeleteCommand = new SqlCommand();
			syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// Names the table this adapter serves; the delete-tracking queries below match on the
			// same 'tblConfig_Song' literal.
			syncAdapter.TableName = "tblConfig_Song";


            #region tblConfig_Song_InsertCommand
            // CreatedByClientId is filled from @sync_client_id rather than a row column, so an
            // inserted row is stamped with the client that sent it. The incremental insert select
            // then skips it for that client. @sync_row_count reports how many rows the insert
            // affected.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Song] ([Pkey], [Name], [CreatedOn], [CreatedBy], "
                                                    + "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite]) "
                                                    + "VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @Length, @ExistsOnDisk, @FKSite) "
					+ "SET @sync_row_count = @@rowcount;";
			syncAdapter.InsertCommand.CommandType = CommandType.Text;
			// One variable is reused for every parameter of every command; each Add takes the
			// current object before the variable is replaced.
			SqlParameter parameter = null;
			// The four-argument form gives name, type, size and source column, so the value is
			// read from the row's Pkey column when the command is applied.
			parameter = new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16
				, "Pkey");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16
				, "ModifiedByClientId");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@Length", System.Data.SqlDbType.NVarChar, 10, "Length"
				);
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"
				);
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16
				, "FKSite");
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			// No source column is given, so this value comes from the sync session, not from the
			// row being applied.
			parameter = new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			// Output parameter that the command text fills from @@rowcount after the write.
			parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			syncAdapter.InsertCommand.Parameters.Add(parameter);
			#endregion

            #region tblConfig_Song_UpdateCommand
			// The update changes a row only when forced or when its ModifiedOn is not after the
			// last received anchor. With an anchor of 10:00, a row modified on the server at 10:05
			// is left alone and @sync_row_count comes back 0. ModifiedByClientId is set from
			// @sync_client_id, so the client's own change is not sent back to it.
			syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Song] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, "
				+ "[ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, "
				+ "[ModifiedByClientId] = @sync_client_id, [Length] = @Length, [ExistsOnDisk] = @ExistsOnDisk, [FKSite] = @FKSite " 
				+ "WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR "
				+ "([ModifiedOn] <= @sync_last_received_anchor)) "
				+ "SET @sync_row_count = @@rowcount";
			syncAdapter.UpdateCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16
				, "Pkey");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			// The update binds CreatedByClientId from the row, whereas the insert took it from the
			// session id.
			parameter = new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16
				, "CreatedByClientId");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@Length", System.Data.SqlDbType.NVarChar, 10, "Length"
				);
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"
				);
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16
				, "FKSite");
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			// When 1, this bit overrides the anchor check and the write goes through regardless of
			// ModifiedOn.
			parameter = new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			// Compared against ModifiedOn in the WHERE clause, so both must use the same clock for
			// the check to hold.
			parameter = new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			syncAdapter.UpdateCommand.Parameters.Add(parameter);
            #endregion

			#region tblConfig_Song_DeleteCommand
			// The delete only removes the row when forced or when it has not been modified since
			// the last anchor; the tracking row is written only when a row was removed, and a
			// repeated delete updates the existing tracking entry rather than inserting a
			// duplicate.
			syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Song] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR "
				+ "([ModifiedOn] <= @sync_last_received_anchor)) "
				+ "SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] "
				+ "FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Song') AND ([DeletedRecordId1] = @Pkey)) "
				+ "BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], "
				+ "[DeletedByClientId]) VALUES ('tblConfig_Song', @Pkey, @sync_client_id) "
				+ "END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET "
				+ "[DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT " 
                + "WHERE ([Tablename] = 'tblConfig_Song') AND ([DeletedRecordId1] = @Pkey) END END";
			syncAdapter.DeleteCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16
				, "Pkey");
			syncAdapter.DeleteCommand.Parameters.Add(parameter);
			// Stored as DeletedByClientId in the tracking table, which the incremental delete
			// select uses to leave out this client's own deletes.
			parameter = new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
			syncAdapter.DeleteCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);
			syncAdapter.DeleteCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.DeleteCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			syncAdapter.DeleteCommand.Parameters.Add(parameter);

			#endregion

            #region tblConfig_Song_DeleteConflictCommand
			// Reads the tracking entry for one key, letting the sync runtime see whether and when
			// a row it tried to change was deleted.
			syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] "
				+ "FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Song') AND ([DeletedRecordId1] = @Pkey)";
			syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16
				, "Pkey");
			syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(parameter);

            #endregion

            #region tblConfig_Song_ConflictUpdateCommand
			// Returns the current server copy of one row by key, with the same columns the
			// incremental selects return.
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], "
				+ "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite] "
				+ "FROM tblConfig_Song WHERE ([Pkey] = @Pkey)";
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16
				, "Pkey");
			syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(parameter);

            #endregion

            #region tblConfig_Song_SelectIncrementalInsertsCommand
			// Picks rows created inside the half-open window (last, new]. With last 09:00 and new
			// 10:00, a row created at 10:00 is included and one created at 09:00 is not, because
			// the previous window already covered it. The explicit IS NULL test is needed because
			// <> against NULL is not true, so rows with no creator would otherwise drop out.
			syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], "
				+ "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite] "
				+ "FROM tblConfig_Song WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) "
				+ "AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(parameter);

            #endregion

            #region tblConfig_Song_SelectIncrementalDeletesCommand
			// Reports tracked deletes of this table inside the same window, renaming
			// DeletedRecordId1 to Pkey. Because @sync_initialized must be 1, a first sync returns
			// no deletes at all. Deletes stamped with the requesting client are left out unless
			// the stamp is NULL.
			syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] "
				+ "FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Song') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) "
				+ "AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit);
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(parameter);

            #endregion

            #region tblConfig_Song_SelectIncrementalUpdatesCommand
			// A row modified inside the window counts as an update if it was created on or before
			// the last anchor, so it is not also returned by the insert select. It also counts if
			// this client created it and another client then modified it. Example: with last
			// 09:00, a row created 08:00 and modified 09:30 by another client is returned. A row
			// modified by this client is left out.
			syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], "
				+ "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite] "
				+ "FROM tblConfig_Song WHERE (([ModifiedOn] > @sync_last_received_anchor AND "
				+ "[ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR "
				+ "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) "
				+ "AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			parameter = new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(parameter);
			parameter = new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(parameter);
            #endregion
        
			// All eight commands have their text and parameters set before the adapter is handed
			// back.
			return syncAdapter;
		} 
		
	}
}
