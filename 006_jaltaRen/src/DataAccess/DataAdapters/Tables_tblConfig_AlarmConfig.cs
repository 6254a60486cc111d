/*
 * Builds a SqlDataAdapter for tblConfig_AlarmConfig and uses it to write a DataTable's pending
 * changes back to the database. The three-argument Get method puts one connection and an optional
 * transaction on four commands: a select of all eighteen columns, an insert and an update that
 * share the same upsert text keyed on Pkey, and a delete by Pkey. The shorter Get overloads pass
 * through to it, supplying a new connection from the configured connection string and a null
 * transaction when none is given. Each Update overload ends in adapter.Update and differs only in
 * who creates and disposes the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// The new connection is not opened here; when Update runs on a closed connection, the
		/// adapter opens it for the call and closes it again. Whoever receives this adapter is
		/// responsible for disposing it and its connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AlarmConfigAdapter()
		{
			return Get_tblConfig_AlarmConfigAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// No transaction is attached, so this overload suits a connection with no open
		/// transaction; SqlCommand refuses to execute on a connection whose pending transaction the
		/// command does not carry.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AlarmConfigAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblConfig_AlarmConfigAdapter(connection, null);
		}
		/// <summary>
		/// Transaction may be null. All four commands get the same connection and transaction
		/// objects, so reads and writes run on one session, and opening, closing and disposing that
		/// connection stays with the caller.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AlarmConfigAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// The column names in this select list match the SourceColumn names of the parameters
			// below, so a DataTable filled by this adapter can be saved back through it without
			// mappings.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmConfig";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Used for Added rows. The IF EXISTS check on Pkey makes it an upsert: an added row
			// whose Pkey is already in the table updates that record instead of failing on a
			// duplicate key. CreatedBy and CreatedOn are also overwritten from the row, so the row
			// must carry the creation values to keep.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmConfig] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmConfig] SET [FKEmployeeID] = @FKEmployeeID, [Expression] = @Expression, [IsSoundEnabled] = @IsSoundEnabled, [IsToasterEnabled] = @IsToasterEnabled, [NotifyHttpURL] = @NotifyHttpURL, [Name] = @Name, [IsEnabled] = @IsEnabled, [IsAlarmingPerInteractionEnabled] = @IsAlarmingPerInteractionEnabled, [IsBusinessHoursEnabled] = @IsBusinessHoursEnabled, [Threshold] = @Threshold, [MediaServerIds] = @MediaServerIds, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmConfig] ([Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKEmployeeID, @Expression, @IsSoundEnabled, @IsToasterEnabled, @NotifyHttpURL, @Name, @IsEnabled, @IsAlarmingPerInteractionEnabled, @IsBusinessHoursEnabled, @Threshold, @MediaServerIds, @CreatedBy, @CreatedOn, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The fourth argument names the DataTable column that the adapter reads for this
			// parameter; if the table lacks any of these eighteen columns, Update throws.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Expression", System.Data.SqlDbType.NText, 0x3FFFFFFF, "Expression"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSoundEnabled", System.Data.SqlDbType.Bit, 1, "IsSoundEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsToasterEnabled", System.Data.SqlDbType.Bit, 1, "IsToasterEnabled"));
			// With size 255, at most 255 characters of NotifyHttpURL or Name are sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@NotifyHttpURL", System.Data.SqlDbType.NVarChar, 255, "NotifyHttpURL"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabled", System.Data.SqlDbType.Bit, 1, "IsEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsAlarmingPerInteractionEnabled", System.Data.SqlDbType.Bit, 1, "IsAlarmingPerInteractionEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsBusinessHoursEnabled", System.Data.SqlDbType.Bit, 1, "IsBusinessHoursEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Threshold", System.Data.SqlDbType.Int, 4, "Threshold"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaServerIds", System.Data.SqlDbType.NText, 0x3FFFFFFF, "MediaServerIds"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.VarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Used for Modified rows with the same text as the insert, so a modified row whose
			// record was deleted meanwhile is inserted again instead of affecting zero rows.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmConfig] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmConfig] SET [FKEmployeeID] = @FKEmployeeID, [Expression] = @Expression, [IsSoundEnabled] = @IsSoundEnabled, [IsToasterEnabled] = @IsToasterEnabled, [NotifyHttpURL] = @NotifyHttpURL, [Name] = @Name, [IsEnabled] = @IsEnabled, [IsAlarmingPerInteractionEnabled] = @IsAlarmingPerInteractionEnabled, [IsBusinessHoursEnabled] = @IsBusinessHoursEnabled, [Threshold] = @Threshold, [MediaServerIds] = @MediaServerIds, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmConfig] ([Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKEmployeeID, @Expression, @IsSoundEnabled, @IsToasterEnabled, @NotifyHttpURL, @Name, @IsEnabled, @IsAlarmingPerInteractionEnabled, @IsBusinessHoursEnabled, @Threshold, @MediaServerIds, @CreatedBy, @CreatedOn, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// Parameters read the row's Current values, so if Pkey was edited in the DataTable,
			// the WHERE clause looks up the new key and inserts a new record, leaving the old one
			// in place.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Expression", System.Data.SqlDbType.NText, 0x3FFFFFFF, "Expression"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSoundEnabled", System.Data.SqlDbType.Bit, 1, "IsSoundEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsToasterEnabled", System.Data.SqlDbType.Bit, 1, "IsToasterEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NotifyHttpURL", System.Data.SqlDbType.NVarChar, 255, "NotifyHttpURL"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabled", System.Data.SqlDbType.Bit, 1, "IsEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsAlarmingPerInteractionEnabled", System.Data.SqlDbType.Bit, 1, "IsAlarmingPerInteractionEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsBusinessHoursEnabled", System.Data.SqlDbType.Bit, 1, "IsBusinessHoursEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Threshold", System.Data.SqlDbType.Int, 4, "Threshold"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaServerIds", System.Data.SqlDbType.NText, 0x3FFFFFFF, "MediaServerIds"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.VarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Used for Deleted rows and matches on Pkey alone. If no record has that Pkey, zero
			// rows are affected and the adapter raises a DBConcurrencyException for that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AlarmConfig] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		/// <summary>
		/// Both the connection and the adapter are disposed on exit, even if Update throws; the
		/// connection is reached through SelectCommand because every command holds that same
		/// object.
		/// </summary>
		public static void Update_tblConfig_AlarmConfig(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_AlarmConfigAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AlarmConfig(table, adapter);
			}
		}
		/// <summary>
		/// Nothing is disposed here, and committing or rolling back the transaction is left to the
		/// caller.
		/// </summary>
		public static void Update_tblConfig_AlarmConfig(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_AlarmConfigAdapter(connection, transaction);
			Update_tblConfig_AlarmConfig(table, adapter);
		}
		/// <summary>
		/// Each Added, Modified and Deleted row goes through its matching command, and rows that
		/// succeed have their changes accepted; Unchanged rows send no SQL. The affected-row count
		/// returned by Update is discarded.
		/// </summary>
		public static void Update_tblConfig_AlarmConfig(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
	}
}
