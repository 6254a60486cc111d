/*
 * Builds SqlDataAdapters that read whole tables and write DataTable changes back, for the
 * ApplicationConfigurationSettings and tblConfig_WorkLoad tables, plus the convenience factories
 * for tblConfig_WorkLoadMediaType. The shorter factory overloads fill in a connection or a null
 * transaction and pass on to the (connection, transaction) factory, which binds all four commands
 * to that one connection and transaction. Each table's Update_ overloads follow one of two paths
 * to the same adapter.Update call. One path builds its own adapter and disposes it along with its
 * connection. The other uses a caller-owned connection and transaction, which it leaves open and
 * uncommitted.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		public static SqlDataAdapter Get_ApplicationConfigurationSettingsAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// The same connection and transaction are assigned to all four commands, so one Update
			// call reads and writes inside a single transaction scope when the caller passes one.
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// With no WHERE clause, a Fill loads every row. Column order here matches the
			// parameter lists below, but parameters are bound by source column name, not by
			// position.
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM ApplicationConfigurationSettings";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// Insert and update share this upsert text, so the outcome does not depend on
			// RowState. For example, a row marked Added whose Pkey already exists becomes an
			// UPDATE instead of failing with a duplicate key. A Modified row whose Pkey has been
			// deleted meanwhile is inserted again. Either branch affects one row, so the adapter
			// sees success in both cases.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [ApplicationConfigurationSettings] WHERE [Pkey] = @Pkey) UPDATE [ApplicationConfigurationSettings] SET [Application] = @Application, [SectionGroup] = @SectionGroup, [Name] = @Name, [Value] = @Value, [Description] = @Description, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [ApplicationConfigurationSettings] ([Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Application, @SectionGroup, @Name, @Value, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter's last argument is the DataTable column its value is read from for
			// the row being saved. A table lacking any of these columns makes Update fail for that
			// row.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Application", SqlDbType.NVarChar, 255, "Application"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SectionGroup", SqlDbType.NVarChar, 255, "SectionGroup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			// Size -1 declares nvarchar(max), so Value is not truncated at 255 characters like the
			// other text columns.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.NVarChar, -1, "Value"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 255, "Description"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// This is kept identical to the insert text above. A column added to one statement
			// must be added to both, and to both parameter lists, or the two paths will write
			// different columns.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [ApplicationConfigurationSettings] WHERE [Pkey] = @Pkey) UPDATE [ApplicationConfigurationSettings] SET [Application] = @Application, [SectionGroup] = @SectionGroup, [Name] = @Name, [Value] = @Value, [Description] = @Description, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [ApplicationConfigurationSettings] ([Pkey], [Application], [SectionGroup], [Name], [Value], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Application, @SectionGroup, @Name, @Value, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Application", SqlDbType.NVarChar, 255, "Application"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SectionGroup", SqlDbType.NVarChar, 255, "SectionGroup"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.NVarChar, -1, "Value"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 255, "Description"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Delete matches on Pkey only. If the row is already gone, zero rows are affected, and
			// DataAdapter.Update then throws DBConcurrencyException by default.
			adapter.DeleteCommand.CommandText = @"DELETE FROM [ApplicationConfigurationSettings] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// Self-contained save: the adapter comes from the parameterless factory, and both it and
		/// the connection on its select command are disposed when the save finishes, even if it
		/// throws.
		/// </summary>
		public static void Update_ApplicationConfigurationSettings(DataTable table)
		{
			SqlDataAdapter adapter = Get_ApplicationConfigurationSettingsAdapter();
			// The connection belongs to this method on this path, so it is disposed here. The
			// inner using disposes the adapter first, then this outer one closes the connection.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_ApplicationConfigurationSettings(table, adapter);
			}
		}

		/// <summary>
		/// The caller owns the connection and transaction. Nothing is disposed, committed or rolled
		/// back here, so the caller must commit for the changes to persist.
		/// </summary>
		public static void Update_ApplicationConfigurationSettings(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_ApplicationConfigurationSettingsAdapter(connection, transaction);
			Update_ApplicationConfigurationSettings(table, adapter);
		}

		/// <summary>
		/// Update runs the insert, update or delete command for each Added, Modified or Deleted row
		/// and skips Unchanged ones. It opens a closed connection and closes it again afterwards.
		/// By default the first failing row throws, and rows already sent stay written unless a
		/// transaction was supplied and is rolled back.
		/// </summary>
		public static void Update_ApplicationConfigurationSettings(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		/// <summary>
		/// Creates a new connection that nothing here closes or disposes. A caller that uses this
		/// adapter directly owns that connection, as Update_tblConfig_WorkLoad(DataTable) shows by
		/// wrapping it in using.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_WorkLoadAdapter()
		{
			return Get_tblConfig_WorkLoadAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// A null transaction means each command runs on its own, so a failed Update leaves earlier
		/// rows saved.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_WorkLoadAdapter(SqlConnection connection)
		{
			return Get_tblConfig_WorkLoadAdapter(connection, null);
		}

		/// <summary>
		/// This follows the same layout as the ApplicationConfigurationSettings factory: a
		/// full-table select, a shared upsert for insert and update, and a delete by Pkey.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_WorkLoadAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// IsDefault and FKSite come last here and in both statements below. They are matched
			// by name, so the order only matters for readability.
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite] FROM tblConfig_WorkLoad";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// As with the other table, an Added row with an existing Pkey updates that row, and a
			// Modified row with a missing Pkey is inserted.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_WorkLoad] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_WorkLoad] SET [Name] = @Name, [ApplyRuleToOutgoingVoiceCall] = @ApplyRuleToOutgoingVoiceCall, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsDefault] = @IsDefault, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_WorkLoad] ([Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite]) VALUES (@Pkey, @Name, @ApplyRuleToOutgoingVoiceCall, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsDefault, @FKSite);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			// Bit with size 1 maps the boolean columns. A DBNull in the row is sent as SQL NULL,
			// so the table's own constraints decide whether nulls are allowed.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ApplyRuleToOutgoingVoiceCall", SqlDbType.Bit, 1, "ApplyRuleToOutgoingVoiceCall"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
			// FKSite is sent as a uniqueidentifier taken from the row's FKSite column.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// This must stay in step with the insert text above, since either command may run for
			// a given row depending on its RowState.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_WorkLoad] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_WorkLoad] SET [Name] = @Name, [ApplyRuleToOutgoingVoiceCall] = @ApplyRuleToOutgoingVoiceCall, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsDefault] = @IsDefault, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_WorkLoad] ([Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite]) VALUES (@Pkey, @Name, @ApplyRuleToOutgoingVoiceCall, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsDefault, @FKSite);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ApplyRuleToOutgoingVoiceCall", SqlDbType.Bit, 1, "ApplyRuleToOutgoingVoiceCall"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// A Deleted row whose Pkey no longer exists affects zero rows, which by default makes
			// Update throw DBConcurrencyException.
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_WorkLoad] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// The factory builds a new connection, and this method disposes it together with the
		/// adapter after the save, whether the save succeeds or throws.
		/// </summary>
		public static void Update_tblConfig_WorkLoad(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_WorkLoadAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_WorkLoad(table, adapter);
			}
		}

		/// <summary>
		/// Lets a tblConfig_WorkLoad save join a transaction that other saves also use. The caller
		/// must commit or roll back and then dispose the connection.
		/// </summary>
		public static void Update_tblConfig_WorkLoad(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_WorkLoadAdapter(connection, transaction);
			Update_tblConfig_WorkLoad(table, adapter);
		}

		/// <summary>
		/// This is the shared end point of both Update_tblConfig_WorkLoad paths. Rows that save
		/// successfully are accepted, so they turn Unchanged and a repeated call does not resend
		/// them.
		/// </summary>
		public static void Update_tblConfig_WorkLoad(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		public static SqlDataAdapter Get_tblConfig_WorkLoadMediaTypeAdapter()
		{
			// The connection created here is left for the caller to dispose. The cast gives the
			// null a static type of SqlTransaction, which fixes which overload receives it.
			return Get_tblConfig_WorkLoadMediaTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}

		public static SqlDataAdapter Get_tblConfig_WorkLoadMediaTypeAdapter(SqlConnection connection)
		{
			// The caller's connection is passed on with no transaction, so each row's command
			// commits on its own.
			return Get_tblConfig_WorkLoadMediaTypeAdapter(connection, (SqlTransaction)null);
		}
	}
}
