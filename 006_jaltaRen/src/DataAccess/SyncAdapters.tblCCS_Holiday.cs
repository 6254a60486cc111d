/*
 * Builds a Sync Framework server-side SyncAdapter for the tblCCS_Holiday table. It attaches the
 * SQL and parameters for eight commands: applying client inserts, updates and deletes; looking up
 * server rows during conflicts; and selecting server changes that fall between two anchors.
 * Parameters bound to a source column take their value from the DataRow column of that name. The
 * @sync_ parameters have no source column and are filled in by the sync provider for each session.
 * The method keeps no state and builds a new adapter on every call.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;

namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{

		
		/// <summary>
		/// Create tblCCS_HolidayAdapter
		/// </summary>
		public static SyncAdapter Get_tblCCS_HolidayAdapter()
		{
		    SyncAdapter tblCCS_HolidayAdapter = new SyncAdapter();
            
			   
			// All eight commands are created before any is configured, because the lines below set
			// properties on them directly and would throw a NullReferenceException on a command
			// still left null.
			tblCCS_HolidayAdapter.InsertCommand = new SqlCommand();
			tblCCS_HolidayAdapter.UpdateCommand = new SqlCommand();
			tblCCS_HolidayAdapter.DeleteCommand = new SqlCommand();
			tblCCS_HolidayAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			tblCCS_HolidayAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			tblCCS_HolidayAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			tblCCS_HolidayAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The server sync provider pairs this adapter with the sync table of the same name, so
			// this string has to match the table name used elsewhere in the sync setup.
			tblCCS_HolidayAdapter.TableName = "tblCCS_Holiday";
			// 
			// tblCCS_HolidayAdapter_Insert
			// 
			tblCCS_HolidayAdapter.InsertCommand.CommandText = @"INSERT INTO [tblCCS_Holiday] ([HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [CalculationType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [FKSIte], [DayOffset]) VALUES (@HolidayID, @DisplayName, @Type, @Enabled, @IsEveryDate, @Day, @Month, @IsEveryPattern, @Count, @Marker, @MarkerMonth, @IsCalculated, @CalculationType, @sync_client_id, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @FKSIte, @DayOffset) SET @sync_row_count = @@rowcount;";
			// CreatedByClientId is not taken from the incoming row but from @sync_client_id. A row
			// inserted by a client is therefore stamped with that client's id.
			// SelectIncrementalInserts later skips rows with that creator, so the client is not
			// sent its own insert back.
			tblCCS_HolidayAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			// In each parameter, the third argument is the declared size and the fourth is the
			// DataRow column the value is read from. HolidayID is the key that every later command
			// matches on.
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 50, "Type"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Enabled", System.Data.SqlDbType.Bit, 1, "Enabled"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEveryDate", System.Data.SqlDbType.Bit, 1, "IsEveryDate"));
			// TinyInt holds 0 to 255, so Day, Month, Count, Marker, MarkerMonth and
			// CalculationType must fit that range or the row fails to apply.
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Day", System.Data.SqlDbType.TinyInt, 1, "Day"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Month", System.Data.SqlDbType.TinyInt, 1, "Month"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEveryPattern", System.Data.SqlDbType.Bit, 1, "IsEveryPattern"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Count", System.Data.SqlDbType.TinyInt, 1, "Count"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Marker", System.Data.SqlDbType.TinyInt, 1, "Marker"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MarkerMonth", System.Data.SqlDbType.TinyInt, 1, "MarkerMonth"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsCalculated", System.Data.SqlDbType.Bit, 1, "IsCalculated"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CalculationType", System.Data.SqlDbType.TinyInt, 1, "CalculationType"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSIte", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSIte"));
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DayOffset", System.Data.SqlDbType.Int, 4, "DayOffset"));
			// Has no source column: the provider supplies the id of the client whose change is
			// being applied.
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// An output parameter that the SQL fills from @@rowcount. The sync provider reads it
			// after execution, and a value of 0 means the change was not applied, which is treated
			// as a conflict or error rather than success.
			SqlParameter tblCCS_HolidayAdapter_InsertCommand_param_sync_row_count = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			tblCCS_HolidayAdapter_InsertCommand_param_sync_row_count.Direction = System.Data.ParameterDirection.Output;
			tblCCS_HolidayAdapter.InsertCommand.Parameters.Add(tblCCS_HolidayAdapter_InsertCommand_param_sync_row_count);
			// 
			// tblCCS_HolidayAdapter_Update
			// 
			tblCCS_HolidayAdapter.UpdateCommand.CommandText = @"UPDATE [tblCCS_Holiday] SET [DisplayName] = @DisplayName, [Type] = @Type, [Enabled] = @Enabled, [IsEveryDate] = @IsEveryDate, [Day] = @Day, [Month] = @Month, [IsEveryPattern] = @IsEveryPattern, [Count] = @Count, [Marker] = @Marker, [MarkerMonth] = @MarkerMonth, [IsCalculated] = @IsCalculated, [CalculationType] = @CalculationType, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSIte] = @FKSIte, [DayOffset] = @DayOffset WHERE ([HolidayID] = @HolidayID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			tblCCS_HolidayAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 50, "Type"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Enabled", System.Data.SqlDbType.Bit, 1, "Enabled"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEveryDate", System.Data.SqlDbType.Bit, 1, "IsEveryDate"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Day", System.Data.SqlDbType.TinyInt, 1, "Day"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Month", System.Data.SqlDbType.TinyInt, 1, "Month"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEveryPattern", System.Data.SqlDbType.Bit, 1, "IsEveryPattern"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Count", System.Data.SqlDbType.TinyInt, 1, "Count"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Marker", System.Data.SqlDbType.TinyInt, 1, "Marker"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MarkerMonth", System.Data.SqlDbType.TinyInt, 1, "MarkerMonth"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsCalculated", System.Data.SqlDbType.Bit, 1, "IsCalculated"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CalculationType", System.Data.SqlDbType.TinyInt, 1, "CalculationType"));
			// Unlike the insert, the update copies CreatedByClientId from the row, so it keeps
			// whatever creator value the client sends.
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSIte", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSIte"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DayOffset", System.Data.SqlDbType.Int, 4, "DayOffset"));
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// Set to 1 when the provider retries a change as a forced write. The anchor check is
			// then bypassed and the client's version replaces the server row.
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			// Compared directly with the ModifiedOn column, so the anchor and the stored
			// timestamps must be DateTime values on the same time scale.
			tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			SqlParameter tblCCS_HolidayAdapter_UpdateCommand_param_sync_row_count = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			tblCCS_HolidayAdapter_UpdateCommand_param_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblCCS_HolidayAdapter.UpdateCommand.Parameters.Add(tblCCS_HolidayAdapter_UpdateCommand_param_sync_row_count);
			// 
			// tblCCS_HolidayAdapter_Delete
			// 
			tblCCS_HolidayAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblCCS_Holiday] WHERE ([HolidayID] = @HolidayID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblCCS_Holiday') AND ([DeletedRecordId1] = @HolidayID)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblCCS_Holiday', @HolidayID, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblCCS_Holiday') AND ([DeletedRecordId1] = @HolidayID) END END";
			tblCCS_HolidayAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			// A delete needs only the key plus the session values. Other columns of the deleted
			// row are not sent.
			tblCCS_HolidayAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
			tblCCS_HolidayAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblCCS_HolidayAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			tblCCS_HolidayAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			SqlParameter tblCCS_HolidayAdapter_DeleteCommand_param_sync_row_count = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			tblCCS_HolidayAdapter_DeleteCommand_param_sync_row_count.Direction = System.Data.ParameterDirection.Output;
			tblCCS_HolidayAdapter.DeleteCommand.Parameters.Add(tblCCS_HolidayAdapter_DeleteCommand_param_sync_row_count);
			// 
			// tblCCS_HolidayAdapter_SelectConflictDeletedRows
			// 
			tblCCS_HolidayAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_Holiday') AND ([DeletedRecordId1] = @HolidayID)";
			tblCCS_HolidayAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_HolidayAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
			// 
			// tblCCS_HolidayAdapter_SelectConflictUpdatedRows
			// 
			tblCCS_HolidayAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [CalculationType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [FKSIte], [DayOffset] FROM tblCCS_Holiday WHERE ([HolidayID] = @HolidayID)";
			tblCCS_HolidayAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_HolidayAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
			// 
			// tblCCS_HolidayAdapter_SelectIncrementalInserts
			// 
			tblCCS_HolidayAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [CalculationType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [FKSIte], [DayOffset] FROM tblCCS_Holiday WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			tblCCS_HolidayAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_HolidayAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblCCS_HolidayAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblCCS_HolidayAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// 
			// tblCCS_HolidayAdapter_SelectIncrementalDeletes
			// 
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [HolidayID], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_Holiday') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblCCS_HolidayAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// 
			// tblCCS_HolidayAdapter_SelectIncrementalUpdates
			// 
			tblCCS_HolidayAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [CalculationType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [FKSIte], [DayOffset] FROM tblCCS_Holiday WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			tblCCS_HolidayAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_HolidayAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblCCS_HolidayAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblCCS_HolidayAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

			// No Connection is assigned to any of these commands, so each one needs a connection
			// before it can execute.
			return tblCCS_HolidayAdapter;
		}
		
	}
}
