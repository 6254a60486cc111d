/*
 * Builds server-side Sync Framework SyncAdapter objects, one for an employee payroll table and one
 * for a table linking schedules to employees. Each adapter gets SQL text to apply a client's
 * inserts, updates and deletes, to read the server's current row or tombstone for a key when a
 * write is not applied, and to list the server changes that fall between two anchors. Both tables
 * use the same scheme. CreatedOn and ModifiedOn bound the change windows, and CreatedByClientId
 * and ModifiedByClientId keep a client's own changes from being sent back to it. Deletes are
 * recorded as rows in tblConfig_DeleteTracking, keyed by table name and up to two record ids. The
 * two methods share no state and can be called in any order, and each call builds new command and
 * parameter objects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization;

namespace jaltaRen.DataAccess
{
		public partial class SyncAdapters
		{

            
#region Adapter Get Methods 



		/// <summary>
		/// Returns a new adapter for tblCCS_EmployeePayroll, whose single key column is EmployeeID;
		/// every key match and tombstone lookup below uses that column alone.
		/// </summary>
		public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblCCS_EmployeePayrollAdapter ()
		{
			// All eight commands are created before any text is assigned, because the later lines
			// set CommandText and Parameters on these properties, so each must already hold a
			// command; no connection or transaction is set on any of them here.
			SyncAdapter tblCCS_EmployeePayrollAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
			tblCCS_EmployeePayrollAdapter.InsertCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.UpdateCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.DeleteCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.SelectConflictDeletedRowsCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.SelectConflictUpdatedRowsCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
			tblCCS_EmployeePayrollAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
			// TableName ties this adapter to the sync table of the same name; the same literal
			// also appears inside the tombstone queries below, so renaming the table means
			// changing both places.
			tblCCS_EmployeePayrollAdapter.TableName = "tblCCS_EmployeePayroll";
		
			// CreatedByClientId is filled from @sync_client_id rather than from the row, so the
			// server records which client uploaded the insert, while ModifiedByClientId and both
			// timestamps come from the row as sent; @@rowcount is 1 after this single-row insert
			// succeeds.
			tblCCS_EmployeePayrollAdapter.InsertCommand.CommandText = "INSERT INTO [tblCCS_EmployeePayroll] ([EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@EmployeeID, @IsFullTime, @PayType, @PayPeriod, @HourlySalary, @TypicalWeeklyHours, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			// Text means CommandText is sent as a batch of SQL statements rather than a procedure
			// name, which is why the trailing SET runs in the same batch and can read the INSERT's
			// @@rowcount.
			tblCCS_EmployeePayrollAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			// Each row parameter is built as (name, type, size, source column), so its value is
			// read from the DataRow column named in the fourth argument; sizes follow the types:
			// 16 bytes for uniqueidentifier, 1 for bit and tinyint, 8 for float, bigint and
			// datetime, and 255 characters for the name columns.
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFullTime", SqlDbType.Bit, 1, "IsFullTime"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayType", SqlDbType.TinyInt, 1, "PayType"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayPeriod", SqlDbType.TinyInt, 1, "PayPeriod"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HourlySalary", SqlDbType.Float, 8, "HourlySalary"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TypicalWeeklyHours", SqlDbType.BigInt, 8, "TypicalWeeklyHours"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// The @sync_ parameters have no source column; the sync provider fills them by name
			// for the current session, here with the uploading client's id.
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// @sync_row_count is the output parameter the provider reads after execution to learn
			// how many rows the statement changed; a value of 0 tells it the change was not
			// applied.
			System.Data.SqlClient.SqlParameter tblCCS_EmployeePayrollParam1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", SqlDbType.Int);
			tblCCS_EmployeePayrollParam1.Direction = ParameterDirection.Output;
			tblCCS_EmployeePayrollAdapter.InsertCommand.Parameters.Add(tblCCS_EmployeePayrollParam1);


			// The update applies only if the server row has not changed since the client's last
			// download: ModifiedOn must be at or before @sync_last_received_anchor unless
			// @sync_force_write is 1. For example, with a last anchor of 10:00, a server row with
			// ModifiedOn 10:05 matches nothing, so @sync_row_count is 0 and the change is not
			// applied. EmployeeID only locates the row and is never rewritten. ModifiedByClientId
			// is set to the uploading client, while ModifiedOn and CreatedByClientId are copied
			// from the incoming row.
			tblCCS_EmployeePayrollAdapter.UpdateCommand.CommandText = "UPDATE [tblCCS_EmployeePayroll] SET [IsFullTime] = @IsFullTime, [PayType] = @PayType, [PayPeriod] = @PayPeriod, [HourlySalary] = @HourlySalary, [TypicalWeeklyHours] = @TypicalWeeklyHours, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([EmployeeID] = @EmployeeID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			tblCCS_EmployeePayrollAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFullTime", SqlDbType.Bit, 1, "IsFullTime"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayType", SqlDbType.TinyInt, 1, "PayType"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayPeriod", SqlDbType.TinyInt, 1, "PayPeriod"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HourlySalary", SqlDbType.Float, 8, "HourlySalary"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TypicalWeeklyHours", SqlDbType.BigInt, 8, "TypicalWeeklyHours"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Unlike the insert, the update binds CreatedByClientId from the row and binds no
			// @ModifiedByClientId, because the SQL sets ModifiedByClientId from @sync_client_id.
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// @sync_force_write and @sync_last_received_anchor have no source column and feed only
			// the WHERE guard; a force write of 1 skips the ModifiedOn check entirely, so the row
			// is overwritten whatever its server timestamp.
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			System.Data.SqlClient.SqlParameter tblCCS_EmployeePayrollParam2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", SqlDbType.Int);
			tblCCS_EmployeePayrollParam2.Direction = ParameterDirection.Output;
			tblCCS_EmployeePayrollAdapter.UpdateCommand.Parameters.Add(tblCCS_EmployeePayrollParam2);


			// The tombstone is written only if the DELETE matched a row, and
			// @sync_row_count is captured before it, so the count reports only rows removed from
			// the payroll table. If a tombstone for this EmployeeID already exists,
			// DeletedByClientId and DeletedOn are overwritten, keeping one tracking row per key.
			tblCCS_EmployeePayrollAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeePayroll] WHERE ([EmployeeID] = @EmployeeID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblCCS_EmployeePayroll') AND ([DeletedRecordId1] = @EmployeeID)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblCCS_EmployeePayroll', @EmployeeID, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblCCS_EmployeePayroll') AND ([DeletedRecordId1] = @EmployeeID) END END";
			// On the first delete of a key the tombstone insert leaves DeletedOn to the column
			// default, and a repeat delete resets it with DEFAULT, so both paths take it from the
			// column default rather than from the row; the incremental deletes query windows on
			// that value.
			tblCCS_EmployeePayrollAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			// The delete binds only the key and the session values, since the statement reads
			// nothing else from the row. It uses the same anchor guard as the update, so a server
			// row changed after the client's last download is neither deleted nor tombstoned, and
			// the count comes back 0.
			tblCCS_EmployeePayrollAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_EmployeePayrollAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeePayrollAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblCCS_EmployeePayrollAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			System.Data.SqlClient.SqlParameter tblCCS_EmployeePayrollParam3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", SqlDbType.Int);
			tblCCS_EmployeePayrollParam3.Direction = ParameterDirection.Output;
			tblCCS_EmployeePayrollAdapter.DeleteCommand.Parameters.Add(tblCCS_EmployeePayrollParam3);


			// Returns the tombstone for one EmployeeID, or no rows if none is recorded. After a
			// write that matched no row, the provider can use it to tell a row deleted on the
			// server apart from one changed there.
			tblCCS_EmployeePayrollAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_EmployeePayroll') AND ([DeletedRecordId1] = @EmployeeID)";
			tblCCS_EmployeePayrollAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_EmployeePayrollAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));


			// Reads the server's current copy of the row for one key, with the same columns as the
			// incremental selects, so it can serve as the server side of an update or delete
			// conflict; it returns nothing if the key is absent.
			tblCCS_EmployeePayrollAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_EmployeePayroll WHERE ([EmployeeID] = @EmployeeID)";
			tblCCS_EmployeePayrollAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_EmployeePayrollAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));

			// Inserts are rows whose CreatedOn lies in (last anchor, new anchor]. The lower bound
			// is exclusive and the upper inclusive, so consecutive windows never overlap: with
			// windows (09:00, 09:30] and (09:30, 10:00], a row created at 09:30 is sent once, in
			// the first. Rows the requesting client created are left out so its own inserts are
			// not echoed back, but rows with no recorded creator are still sent.
			tblCCS_EmployeePayrollAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_EmployeePayroll WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			tblCCS_EmployeePayrollAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_EmployeePayrollAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeePayrollAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// @sync_new_received_anchor is the inclusive upper bound of this download; all three
			// selects are bound to the same session values, so the inserts, updates and deletes
			// for one download cover the same window.
			tblCCS_EmployeePayrollAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

			// Deleted keys come from the tombstones, with DeletedRecordId1 renamed to EmployeeID
			// so the result carries the table's key column name. @sync_initialized must be 1, so a
			// client that has not yet synchronized this table gets no deletes. The same client
			// filter and (last, new] window as the inserts query apply, here to DeletedOn and
			// DeletedByClientId.
			tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [EmployeeID], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_EmployeePayroll') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
					tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// If @sync_initialized is 0 or NULL, the comparison is not true and the WHERE clause
			// matches no tombstone at all.
			tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", SqlDbType.Bit));
			tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_EmployeePayrollAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

			// Updates are rows modified inside the window (last anchor, new anchor] that were
			// created at or before the last anchor. A row created and then edited in the same
			// window is therefore sent once, as an insert, and never as an update too. For
			// example, with a window of (10:00, 10:30], a row created at 10:10 and edited at 10:20
			// appears only in the inserts query. Rows last modified by the requesting client are
			// left out, but a NULL ModifiedByClientId is included explicitly, because `<>` against
			// NULL is never true.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblCCS_EmployeePayrollAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_EmployeePayroll WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
					tblCCS_EmployeePayrollAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			// The updates query binds no @sync_initialized, so unlike deletes it can return rows
			// on a first synchronization; only the anchors and the client id decide its result.
			tblCCS_EmployeePayrollAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeePayrollAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_EmployeePayrollAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));


			
			// The adapter is returned with no connection set. Each call builds separate command
			// and parameter objects, so changing one returned adapter does not affect another.
			return tblCCS_EmployeePayrollAdapter;
		}
		/// <summary>
		/// Returns a new adapter for tblCCS_ScheduleEmployeeRelation, whose key is the pair
		/// ScheduleID and EmployeeID. Its commands follow the payroll adapter's pattern, except
		/// that every key match, tombstone lookup and tombstone write uses both columns.
		/// </summary>
		public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblCCS_ScheduleEmployeeRelationAdapter ()
		{
			// All eight commands are created first, as for payroll, because the lines below set
			// properties on each of them.
			SyncAdapter tblCCS_ScheduleEmployeeRelationAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictDeletedRowsCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictUpdatedRowsCommand  = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
			tblCCS_ScheduleEmployeeRelationAdapter.TableName = "tblCCS_ScheduleEmployeeRelation";
		
			// As in the payroll insert, CreatedByClientId comes from @sync_client_id; the row
			// supplies both key columns and the audit fields, which are the only other columns
			// written.
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.CommandText = "INSERT INTO [tblCCS_ScheduleEmployeeRelation] ([ScheduleID], [EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@ScheduleID, @EmployeeID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Output parameter that receives @@rowcount, read the same way as in the payroll
			// commands; 0 reports that nothing was inserted.
			System.Data.SqlClient.SqlParameter tblCCS_ScheduleEmployeeRelationParam4 = new System.Data.SqlClient.SqlParameter("@sync_row_count", SqlDbType.Int);
			tblCCS_ScheduleEmployeeRelationParam4.Direction = ParameterDirection.Output;
			tblCCS_ScheduleEmployeeRelationAdapter.InsertCommand.Parameters.Add(tblCCS_ScheduleEmployeeRelationParam4);


			// Both key columns appear only in the WHERE clause, so an update can change just the
			// audit columns: this adapter cannot move an assignment to another schedule or
			// employee by an update, only by a delete and a separate insert. The anchor and
			// force-write guard works as in the payroll update, so a pair changed on the server
			// after the client's last anchor is left untouched with a count of 0.
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.CommandText = "UPDATE [tblCCS_ScheduleEmployeeRelation] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([ScheduleID] = @ScheduleID AND [EmployeeID] = @EmployeeID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// CreatedByClientId is copied from the row and ModifiedByClientId is set from
			// @sync_client_id in the SQL, matching the payroll update.
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			System.Data.SqlClient.SqlParameter tblCCS_ScheduleEmployeeRelationParam5 = new System.Data.SqlClient.SqlParameter("@sync_row_count", SqlDbType.Int);
			tblCCS_ScheduleEmployeeRelationParam5.Direction = ParameterDirection.Output;
			tblCCS_ScheduleEmployeeRelationAdapter.UpdateCommand.Parameters.Add(tblCCS_ScheduleEmployeeRelationParam5);


			// Tombstones for this table fill DeletedRecordId1 with ScheduleID and DeletedRecordId2
			// with EmployeeID, and the existence check and the reset both match on the two
			// columns. Deleting one employee from a schedule therefore leaves the tombstone of
			// another employee on the same schedule alone. DeletedOn again comes from the column
			// default on both the insert and the update path.
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ScheduleEmployeeRelation] WHERE ([ScheduleID] = @ScheduleID AND [EmployeeID] = @EmployeeID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblCCS_ScheduleEmployeeRelation') AND ([DeletedRecordId1] = @ScheduleID) AND ([DeletedRecordId2] = @EmployeeID)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblCCS_ScheduleEmployeeRelation', @ScheduleID, @EmployeeID, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblCCS_ScheduleEmployeeRelation') AND ([DeletedRecordId1] = @ScheduleID) AND ([DeletedRecordId2] = @EmployeeID) END END";
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			// Both key parameters are bound from the row; if either arrived NULL, the equality
			// tests would never be true, so nothing would be deleted and the count would be 0.
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			System.Data.SqlClient.SqlParameter tblCCS_ScheduleEmployeeRelationParam6 = new System.Data.SqlClient.SqlParameter("@sync_row_count", SqlDbType.Int);
			tblCCS_ScheduleEmployeeRelationParam6.Direction = ParameterDirection.Output;
			tblCCS_ScheduleEmployeeRelationAdapter.DeleteCommand.Parameters.Add(tblCCS_ScheduleEmployeeRelationParam6);


			// Looks up the tombstone by both key columns and returns an empty set when this pair
			// has no recorded delete.
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_ScheduleEmployeeRelation') AND ([DeletedRecordId1] = @ScheduleID) AND ([DeletedRecordId2] = @EmployeeID)";
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));


			// Returns the server's current row for the pair, or nothing if the pair is absent, as
			// the server side of a conflict.
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [ScheduleID], [EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_ScheduleEmployeeRelation WHERE ([ScheduleID] = @ScheduleID AND [EmployeeID] = @EmployeeID)";
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));

			// Uses the same creator filter and (last, new] window on CreatedOn as the payroll
			// inserts query.
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [ScheduleID], [EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_ScheduleEmployeeRelation WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

			// Both tombstone ids are renamed to the key column names so each row lines up with the
			// table's composite key; @sync_initialized must again be 1 for any tombstone to be
			// returned.
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [ScheduleID], [DeletedRecordId2] as [EmployeeID], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_ScheduleEmployeeRelation') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
					tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", SqlDbType.Bit));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

			// The window rules match the payroll updates query: ModifiedOn must fall in (last,
			// new] and CreatedOn must be <= last, so an assignment created in this window is sent
			// only as an insert.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [ScheduleID], [EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_ScheduleEmployeeRelation WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
					// As with payroll, no @sync_initialized is bound for updates; only the two
					// anchors and the client id are used.
					tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_ScheduleEmployeeRelationAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));


			
			// Returned without a connection, like the payroll adapter, and independent of any
			// other adapter built by this class.
			return tblCCS_ScheduleEmployeeRelationAdapter;
		}

            
            #endregion
        }
}
