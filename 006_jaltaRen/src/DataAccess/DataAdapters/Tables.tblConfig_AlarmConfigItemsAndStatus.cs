/*
 * Builds SqlDataAdapter objects for four tables and saves DataTable changes back through them. For
 * each writable table, a builder that takes a connection and a transaction wires select, insert,
 * update and delete commands to that one connection and transaction. Shorter overloads supply a
 * new connection made from ConnectionUtilty.GetConnectionString(), a null transaction, or both.
 * The Update_ methods come in three forms: one owns and disposes its adapter and connection, one
 * runs inside the caller's connection and transaction, and one just calls Update on a given
 * adapter. The insert and update commands of each writable table run the same upsert keyed on
 * Pkey, and delete matches Pkey alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters 
{
	/// <summary>
	/// Helper methods to auto-generate data adapters.
	/// </summary>
	public partial class Tables 
	{
		/// <summary>
		/// Builds a new adapter whose four commands all share the given connection and transaction;
		/// nothing is opened here. The connection may stay closed, because Fill and Update open a
		/// closed connection for the call and close it afterwards. Each parameter takes its value
		/// from the row column named in its last argument, so the DataTable being saved needs
		/// columns with exactly these names.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AlarmConfigItemsAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			
			// All four commands are created before any is configured, so the lines below can set
			// their properties without null checks.
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// SelectCommand
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKAlarmID], [DeviceType], [DeviceID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmConfigItems";
			// The select has no WHERE or ORDER BY, so Fill loads every row of the table in
			// whatever order the server returns.
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// SqlClient refuses to run a command on a connection with an active transaction unless
			// the command is enlisted in it, so every command gets the same transaction. With
			// null, each statement commits on its own.
			adapter.SelectCommand.Transaction = transaction;
			
			// InsertCommand
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmConfigItems] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmConfigItems] SET [FKAlarmID] = @FKAlarmID, [DeviceType] = @DeviceType, [DeviceID] = @DeviceID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmConfigItems] ([Pkey], [FKAlarmID], [DeviceType], [DeviceID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @DeviceType, @DeviceID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// The insert text is an upsert. If a row with this Pkey exists, all nine other columns
			// are overwritten; otherwise a new row is inserted. Example: a row added client-side
			// with a Pkey already in the database goes through this command and becomes an UPDATE
			// that also replaces CreatedOn and CreatedBy, instead of failing on a duplicate key.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Parameters are named, so SqlClient binds them by name and the order of these Add
			// calls need not follow the SQL. The sizes given for UniqueIdentifier, Int and
			// DateTime equal their fixed storage widths.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAlarmID", SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceType", SqlDbType.Int, 4, "DeviceType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceID", SqlDbType.UniqueIdentifier, 16, "DeviceID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			// For NVarChar the size 50 caps what is sent, so a longer string is cut to 50
			// characters before it reaches the server.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// UpdateCommand
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmConfigItems] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmConfigItems] SET [FKAlarmID] = @FKAlarmID, [DeviceType] = @DeviceType, [DeviceID] = @DeviceID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmConfigItems] ([Pkey], [FKAlarmID], [DeviceType], [DeviceID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @DeviceType, @DeviceID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// This is the same upsert text as the insert command. A row in Modified state whose
			// Pkey has since been removed from the table is therefore inserted again rather than
			// skipped. Either branch changes one row, which is the count the adapter expects for a
			// successful update.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// These parameters repeat the insert list one for one. A change to any column has to
			// be made in both lists and in both SQL strings.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAlarmID", SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceType", SqlDbType.Int, 4, "DeviceType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceID", SqlDbType.UniqueIdentifier, 16, "DeviceID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// DeleteCommand
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AlarmConfigItems] WHERE [Pkey] = @Pkey";
			// Delete matches on Pkey alone and ignores every other value held in the row. If no
			// row has that Pkey, zero rows are affected and the adapter reports a concurrency
			// error for that row.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}

		/// <summary>
		/// Saves the table with an adapter from the no-argument overload, then disposes the adapter
		/// and its connection. The connection is taken from SelectCommand because all four commands
		/// share that one object. The using blocks release both even if Update throws.
		/// </summary>
		public static void Update_tblConfig_AlarmConfigItems(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_AlarmConfigItemsAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AlarmConfigItems(table, adapter);
			}
		}

		/// <summary>
		/// Runs inside the caller's connection and transaction. The adapter built here is not
		/// disposed and nothing is committed, so the caller decides on commit or rollback and
		/// closes the connection.
		/// </summary>
		public static void Update_tblConfig_AlarmConfigItems(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_AlarmConfigItemsAdapter(connection, transaction);
			Update_tblConfig_AlarmConfigItems(table, adapter);
		}

		/// <summary>
		/// Update walks the table and sends the insert command for Added rows, the update command
		/// for Modified rows and the delete command for Deleted rows; Unchanged rows send nothing.
		/// Each row that succeeds has its changes accepted. The first failing row throws and stops
		/// the rest. The row count that Update returns is discarded.
		/// </summary>
		public static void Update_tblConfig_AlarmConfigItems(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		public static SqlDataAdapter Get_tblConfig_AlarmSharingAdapter()
		{
			// Creates a new, unopened SqlConnection on every call and passes no transaction.
			// Whoever takes the adapter must dispose that connection, as the one-argument
			// Update_tblConfig_AlarmSharing does.
			return Get_tblConfig_AlarmSharingAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblConfig_AlarmSharingAdapter(SqlConnection connection)
		{
			// Uses the caller's connection with a null transaction. If that connection already has
			// an active transaction, SqlClient rejects these commands, so the three-argument form
			// is the one to use then.
			return Get_tblConfig_AlarmSharingAdapter(connection, null);
		}

		/// <summary>
		/// Builds the adapter for the table with FKAlarmID, FKEmployeeID and IsRead columns,
		/// following the same pattern and upsert rules as the config items builder.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AlarmSharingAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// SelectCommand
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKAlarmID], [FKEmployeeID], [IsRead], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmSharing";
			// With no filter, Fill reads every row of tblConfig_AlarmSharing.
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			
			// InsertCommand
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmSharing] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmSharing] SET [FKAlarmID] = @FKAlarmID, [FKEmployeeID] = @FKEmployeeID, [IsRead] = @IsRead, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmSharing] ([Pkey], [FKAlarmID], [FKEmployeeID], [IsRead], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @FKEmployeeID, @IsRead, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// Upsert on Pkey: an added row whose Pkey already exists overwrites FKAlarmID,
			// FKEmployeeID, IsRead and the Created and Modified columns.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAlarmID", SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			// Bit carries a bool column. A DBNull in IsRead is sent as NULL, so the database
			// column decides whether that is accepted.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsRead", SqlDbType.Bit, 1, "IsRead"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// UpdateCommand
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmSharing] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmSharing] SET [FKAlarmID] = @FKAlarmID, [FKEmployeeID] = @FKEmployeeID, [IsRead] = @IsRead, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmSharing] ([Pkey], [FKAlarmID], [FKEmployeeID], [IsRead], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @FKEmployeeID, @IsRead, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// This text is kept identical to the insert text; changing one without the other would
			// make Added and Modified rows save differently.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAlarmID", SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsRead", SqlDbType.Bit, 1, "IsRead"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// DeleteCommand
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AlarmSharing] WHERE [Pkey] = @Pkey";
			// Deletes by Pkey only; a Pkey already gone affects zero rows and surfaces as a
			// concurrency error.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}

		/// <summary>
		/// Owns the whole lifetime of the adapter. Its new connection starts closed, Update opens
		/// and closes it, and the using blocks dispose it together with the adapter. The
		/// transaction is null, so each row commits on its own, and a failure part way through
		/// leaves earlier rows saved.
		/// </summary>
		public static void Update_tblConfig_AlarmSharing(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_AlarmSharingAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AlarmSharing(table, adapter);
			}
		}

		public static void Update_tblConfig_AlarmSharing(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// The caller's connection and transaction are only borrowed: the adapter is left for
			// garbage collection, and the connection stays open or closed as it was.
			SqlDataAdapter adapter = Get_tblConfig_AlarmSharingAdapter(connection, transaction);
			Update_tblConfig_AlarmSharing(table, adapter);
		}

		public static void Update_tblConfig_AlarmSharing(DataTable table, SqlDataAdapter adapter)
		{
			// Sends the pending row changes through whichever commands the given adapter carries.
			adapter.Update(table);
		}

		public static SqlDataAdapter Get_tblConfig_AlarmStatusAdapter()
		{
			// A new connection per call, with no transaction. The one-argument
			// Update_tblConfig_AlarmStatus disposes it after saving.
			return Get_tblConfig_AlarmStatusAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblConfig_AlarmStatusAdapter(SqlConnection connection)
		{
			// Uses a null transaction, so it cannot be used on a connection that has an active
			// transaction.
			return Get_tblConfig_AlarmStatusAdapter(connection, null);
		}

		/// <summary>
		/// Builds the adapter for the alarm status table, which has more columns than the other
		/// two: the IsAlarming flag, two trigger times and the AlarmedConfigItems text field.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AlarmStatusAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// SelectCommand
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmStatus";
			// Fill loads all rows of tblConfig_AlarmStatus; the column order here follows the
			// table, with CreatedBy before CreatedOn.
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			
			// InsertCommand
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmStatus] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmStatus] SET [FKAlarmID] = @FKAlarmID, [FKEmployeeID] = @FKEmployeeID, [IsAlarming] = @IsAlarming, [LastTimeAlarmTriggered] = @LastTimeAlarmTriggered, [LastTimeClearTriggered] = @LastTimeClearTriggered, [AlarmedConfigItems] = @AlarmedConfigItems, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmStatus] ([Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @FKEmployeeID, @IsAlarming, @LastTimeAlarmTriggered, @LastTimeClearTriggered, @AlarmedConfigItems, @CreatedBy, @CreatedOn, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// Upsert on Pkey. When the Pkey already exists, all twelve non-key columns are
			// overwritten, including both trigger times.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAlarmID", SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsAlarming", SqlDbType.Bit, 1, "IsAlarming"));
			// DateTime parameters send DBNull as NULL, so a trigger time that was never set in the
			// row stays NULL in the table.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastTimeAlarmTriggered", SqlDbType.DateTime, 8, "LastTimeAlarmTriggered"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastTimeClearTriggered", SqlDbType.DateTime, 8, "LastTimeClearTriggered"));
			// The NText size 1073741823 is 2^30 - 1, the largest character count an ntext value
			// can hold, so the string is not cut short.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AlarmedConfigItems", SqlDbType.NText, 1073741823, "AlarmedConfigItems"));
			// In this table CreatedBy is VarChar 255 rather than the NVarChar 50 used elsewhere,
			// so values longer than 255 characters are cut when sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.VarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// UpdateCommand
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AlarmStatus] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AlarmStatus] SET [FKAlarmID] = @FKAlarmID, [FKEmployeeID] = @FKEmployeeID, [IsAlarming] = @IsAlarming, [LastTimeAlarmTriggered] = @LastTimeAlarmTriggered, [LastTimeClearTriggered] = @LastTimeClearTriggered, [AlarmedConfigItems] = @AlarmedConfigItems, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AlarmStatus] ([Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @FKEmployeeID, @IsAlarming, @LastTimeAlarmTriggered, @LastTimeClearTriggered, @AlarmedConfigItems, @CreatedBy, @CreatedOn, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// Identical upsert text to the insert command, so Added and Modified rows reach the
			// table the same way.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAlarmID", SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsAlarming", SqlDbType.Bit, 1, "IsAlarming"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastTimeAlarmTriggered", SqlDbType.DateTime, 8, "LastTimeAlarmTriggered"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastTimeClearTriggered", SqlDbType.DateTime, 8, "LastTimeClearTriggered"));
			// The NText size must match the insert parameter, or modified rows could send less
			// text than added rows.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AlarmedConfigItems", SqlDbType.NText, 1073741823, "AlarmedConfigItems"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.VarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// DeleteCommand
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AlarmStatus] WHERE [Pkey] = @Pkey";
			// The delete needs only the key; AlarmedConfigItems and the other columns play no
			// part.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}

		public static void Update_tblConfig_AlarmStatus(DataTable table)
		{
			// Disposes the new connection and the adapter after Update, even when a row fails part
			// way.
			SqlDataAdapter adapter = Get_tblConfig_AlarmStatusAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AlarmStatus(table, adapter);
			}
		}

		public static void Update_tblConfig_AlarmStatus(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// Runs inside the caller's transaction, so a rollback by the caller undoes every row
			// saved here.
			SqlDataAdapter adapter = Get_tblConfig_AlarmStatusAdapter(connection, transaction);
			Update_tblConfig_AlarmStatus(table, adapter);
		}

		public static void Update_tblConfig_AlarmStatus(DataTable table, SqlDataAdapter adapter)
		{
			// Sends Added, Modified and Deleted rows through the upsert and delete commands built
			// above.
			adapter.Update(table);
		}

		public static SqlDataAdapter Get_tblLookup_AlarmDeviceTypeAdapter()
		{
			// A new connection from ConnectionUtilty.GetConnectionString() with no transaction;
			// the caller must dispose it.
			return Get_tblLookup_AlarmDeviceTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblLookup_AlarmDeviceTypeAdapter(SqlConnection connection)
		{
			// Passes a null transaction to the three-argument builder.
			return Get_tblLookup_AlarmDeviceTypeAdapter(connection, null);
		}

		/// <summary>
		/// Only the select command gets text, a connection and a transaction. The insert, update
		/// and delete commands are created but left empty, so Fill is the only operation here with
		/// SQL to run.
		/// </summary>
		public static SqlDataAdapter Get_tblLookup_AlarmDeviceTypeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// SelectCommand
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmDeviceType";
			// Fill reads every row of tblLookup_AlarmDeviceType, including Name and the Created
			// and Modified columns.
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			return adapter;
		}

	}
}
