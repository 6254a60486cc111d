/*
 * Reads and saves schedule rows: a GUID key, a display name, queue and queue-group GUIDs, a
 * first-day-of-week byte, an active flag, creation and modification stamps with user names and
 * client GUIDs, and an annual start date. The adapter builder wires all four commands to one
 * connection and transaction. Insert and update share one upsert text keyed on ScheduleID, and
 * delete removes by that id. The Update overloads differ only in who creates and disposes the
 * connection.
 */
using System;

using System.Collections;

using System.Data;

using System.Data.Common;

using System.Data.SqlClient;



namespace jaltaRen.DataAccess.DataAdapters
{

	public partial class Tables
	{

		/// <summary>
		/// Builds the adapter on a new, unopened connection from ConnectionUtilty, so whoever calls
		/// this must dispose that connection, as the one-argument Update does.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_ScheduleAdapter()
		{
			return Get_tblCCS_ScheduleAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Uses the given connection with no transaction, so each saved row commits on its own.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_ScheduleAdapter(SqlConnection connection)
		{
			return Get_tblCCS_ScheduleAdapter(connection, null);
		}

		public static SqlDataAdapter Get_tblCCS_ScheduleAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Lists the thirteen columns under the same names the parameters bind to, so a table
			// filled by this select can be saved back through the same adapter.
			adapter.SelectCommand.CommandText = "SELECT [ScheduleID], [DisplayName], [QueueID], [QueueGroupID], [FirstDayOfScheduleW" +
				"eek], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
				"ClientId], [ModifiedByClientId], [AnnualStartDate] FROM tblCCS_Schedule";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// If a row with this ScheduleID exists, every other column is overwritten from the
			// DataRow, including CreatedOn and CreatedBy, so the stored creation stamp becomes
			// whatever the row carries. Otherwise all thirteen values are inserted, which means
			// adding a row whose id is already stored replaces it.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ScheduleID] FROM [tblCCS_Schedule] WHERE [ScheduleID] = @Schedule" +
				"ID) UPDATE [tblCCS_Schedule] SET [DisplayName] = @DisplayName, [QueueID] = @Queue" +
				"ID, [QueueGroupID] = @QueueGroupID, [FirstDayOfScheduleWeek] = @FirstDayOfSchedul" +
				"eWeek, [IsActive] = @IsActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy" +
				", [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @" +
				"CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [AnnualStartDate] " +
				"= @AnnualStartDate WHERE [ScheduleID] = @ScheduleID ELSE INSERT INTO [tblCCS_Sched" +
				"ule] ([ScheduleID], [DisplayName], [QueueID], [QueueGroupID], [FirstDayOfSchedule" +
				"Week], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedB" +
				"yClientId], [ModifiedByClientId], [AnnualStartDate]) VALUES (@ScheduleID, @Display" +
				"Name, @QueueID, @QueueGroupID, @FirstDayOfScheduleWeek, @IsActive, @CreatedOn, @Cr" +
				"eatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Annua" +
				"lStartDate);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter takes the current value of its same-named column, and a DBNull in the
			// row is sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueGroupID"));
			// TinyInt holds 0 to 255, so the row's value must fit that range.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FirstDayOfScheduleWeek", System.Data.SqlDbType.TinyInt, 1, "FirstDayOfScheduleWeek"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsActive", System.Data.SqlDbType.Bit, 1, "IsActive"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// CreatedBy and ModifiedBy allow 255 characters, against 50 for DisplayName.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AnnualStartDate", System.Data.SqlDbType.DateTime, 8, "AnnualStartDate"));
			// This runs the same upsert as the insert and matches on the row's current ScheduleID
			// only. There are no original-value parameters, so if a Modified row's ScheduleID was
			// changed, the row under the old id is left in place and the new id is updated or
			// inserted.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [ScheduleID] FROM [tblCCS_Schedule] WHERE [ScheduleID] = @Schedule" +
				"ID) UPDATE [tblCCS_Schedule] SET [DisplayName] = @DisplayName, [QueueID] = @Queue" +
				"ID, [QueueGroupID] = @QueueGroupID, [FirstDayOfScheduleWeek] = @FirstDayOfSchedul" +
				"eWeek, [IsActive] = @IsActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy" +
				", [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @" +
				"CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [AnnualStartDate] " +
				"= @AnnualStartDate WHERE [ScheduleID] = @ScheduleID ELSE INSERT INTO [tblCCS_Sched" +
				"ule] ([ScheduleID], [DisplayName], [QueueID], [QueueGroupID], [FirstDayOfSchedule" +
				"Week], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedB" +
				"yClientId], [ModifiedByClientId], [AnnualStartDate]) VALUES (@ScheduleID, @Display" +
				"Name, @QueueID, @QueueGroupID, @FirstDayOfScheduleWeek, @IsActive, @CreatedOn, @Cr" +
				"eatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Annua" +
				"lStartDate);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueGroupID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirstDayOfScheduleWeek", System.Data.SqlDbType.TinyInt, 1, "FirstDayOfScheduleWeek"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsActive", System.Data.SqlDbType.Bit, 1, "IsActive"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AnnualStartDate", System.Data.SqlDbType.DateTime, 8, "AnnualStartDate"));
			// Removes by ScheduleID alone, using the id the deleted row held. When no stored row
			// has that id, zero rows are affected and the adapter raises a concurrency error.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_Schedule] WHERE [ScheduleID] = @ScheduleID";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			return adapter;
		}

		/// <summary>
		/// Saves on a connection made just for this call, disposing the adapter first and then the
		/// connection, even on an exception. Without a transaction, rows written before a failing
		/// row are already committed.
		/// </summary>
		public static void Update_tblCCS_Schedule(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblCCS_ScheduleAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_Schedule(table, adapter);
			}
		}

		/// <summary>
		/// Use this form to save schedules in one transaction together with other tables' changes.
		/// Committing, rolling back and disposing remain the caller's job.
		/// </summary>
		public static void Update_tblCCS_Schedule(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblCCS_ScheduleAdapter(connection, transaction);
			Update_tblCCS_Schedule(table, adapter);
		}

		/// <summary>
		/// Every overload ends here. Rows saved without error have their changes accepted, so
		/// unchanged rows are skipped on a later call.
		/// </summary>
		public static void Update_tblCCS_Schedule(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
	}
}
