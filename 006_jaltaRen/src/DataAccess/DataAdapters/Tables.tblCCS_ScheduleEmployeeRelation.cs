/*
 * Reads and saves the links between schedules and employees, each keyed by the pair of ScheduleID
 * and EmployeeID and carrying creation and modification stamps. The adapter builder binds select,
 * upsert, re-key and delete commands to one connection and transaction. Its update command first
 * removes the row stored under the pair's original values, unless that pair is unchanged, and then
 * upserts the current pair. The Update overloads save a DataTable either on a new connection they
 * dispose or on a caller's connection and transaction.
 */
using System;


using System.Data;

using System.Data.Common;

using System.Data.SqlClient;



namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		public static SqlDataAdapter Get_tblCCS_ScheduleEmployeeRelationAdapter()
		{
			return Get_tblCCS_ScheduleEmployeeRelationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblCCS_ScheduleEmployeeRelationAdapter(SqlConnection connection)
		{
			return Get_tblCCS_ScheduleEmployeeRelationAdapter(connection, null);
		}

		public static SqlDataAdapter Get_tblCCS_ScheduleEmployeeRelationAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Returns both key columns and the six stamp columns, which the parameters below bind
			// to by name.
			adapter.SelectCommand.CommandText = "SELECT [ScheduleID], [EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
				"By], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_ScheduleEmployeeRelati" +
				"on";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// This is an upsert keyed on both columns: when an Added link is already stored, only
			// its four stamps and two client ids are overwritten, so adding the same
			// schedule-employee pair twice leaves one row.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ScheduleID]" +
				" , [EmployeeID] FROM [tblCCS_ScheduleEmployeeRelation] WHERE [ScheduleID] = @Sche" +
				"duleID AND [EmployeeID] = @EmployeeID) UPDATE [tblCCS_ScheduleEmployeeRelation] SE" +
				"T [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn," +
				" [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedBy" +
				"ClientId] = @ModifiedByClientId WHERE [ScheduleID] = @ScheduleID AND [EmployeeID]" +
				" = @EmployeeID ELSE INSERT INTO [tblCCS_ScheduleEmployeeRelation] ([ScheduleID], [" +
				"EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClien" +
				"tId], [ModifiedByClientId]) VALUES (@ScheduleID, @EmployeeID, @CreatedOn, @Created" +
				"By, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// The NOT clause keeps the delete from removing a pair whose keys did not change. For
			// example, a row changed from (S1, E1) to (S1, E2) deletes (S1, E1) and then inserts
			// or updates (S1, E2). A row whose keys stay (S1, E1) with only ModifiedOn changed
			// skips the delete, and the UPDATE branch writes the new stamps onto the existing row.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_ScheduleEmployeeRelation] WHERE [ScheduleID] = @Original_ScheduleID AND [EmployeeID] = @Original_EmployeeID AND NOT ([ScheduleID] = @ScheduleID AND [EmployeeID] = @EmployeeID); " +
				"IF EXISTS(SELECT [ScheduleID] , [EmployeeID] FROM [tblCCS_ScheduleEmployeeRelation] W" +
				"HERE [ScheduleID] = @ScheduleID AND [EmployeeID] = @EmployeeID) UPDATE [tblCCS_Sc" +
				"heduleEmployeeRelation] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [" +
				"ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @Cre" +
				"atedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [ScheduleID] = @" +
				"ScheduleID AND [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_ScheduleEmploye" +
				"eRelation] ([ScheduleID], [EmployeeID], [CreatedOn], [CreatedBy], [ModifiedOn], [M" +
				"odifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@ScheduleID, @Emplo" +
				"yeeID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modi" +
				"fiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			// Add returns the parameter it added, so SourceVersion is set in the same statement.
			// Original makes these read the key values the row held before its edit, which the
			// delete step needs.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID")).SourceVersion = System.Data.DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = System.Data.DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes the link by both keys as they were before the row was deleted. If that pair
			// is not stored, zero rows are affected and the adapter raises a concurrency error.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ScheduleEmployeeRelation] WHERE [ScheduleID] = @ScheduleID AND" +
				" [EmployeeID] = @EmployeeID";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			return adapter;
		}

		/// <summary>
		/// Update opens the new connection and closes it afterwards, and the using blocks dispose
		/// the adapter and then the connection even when the save throws.
		/// </summary>
		public static void Update_tblCCS_ScheduleEmployeeRelation(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblCCS_ScheduleEmployeeRelationAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_ScheduleEmployeeRelation(table, adapter);
			}
		}

		/// <summary>
		/// The adapter built here is not disposed. The caller keeps owning the connection and the
		/// transaction, which must have been started on that connection.
		/// </summary>
		public static void Update_tblCCS_ScheduleEmployeeRelation(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblCCS_ScheduleEmployeeRelationAdapter(connection, transaction);
			Update_tblCCS_ScheduleEmployeeRelation(table, adapter);
		}

		/// <summary>
		/// A failing row stops the save by throwing unless ContinueUpdateOnError is set on the
		/// adapter.
		/// </summary>
		public static void Update_tblCCS_ScheduleEmployeeRelation(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
	}
}
