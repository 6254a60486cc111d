/*
 * Builds SqlDataAdapter objects for three SQL Server tables and writes a DataTable's pending
 * changes back to them. For each table, a factory method sets up a SELECT of every column plus
 * insert, update and delete commands, all on one connection and an optional transaction. The
 * Update overloads hand a DataTable to that adapter, which picks a command for each row from the
 * row's state. The insert and update commands run the same upsert batch keyed on Pkey, so a row's
 * state only decides between upsert and delete. Callers either let the one-argument Update open
 * and dispose its own connection, or pass their own connection and transaction and keep control of
 * them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		#region UpdateAdapters (tblConfig_VWM_Prompts)
		/// <summary>
		/// Sets up all four commands on the given connection and transaction without opening the
		/// connection. If the transaction is not null, it must belong to that connection, because
		/// SqlCommand will not run with a transaction from another connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PromptsAdapter(SqlConnection connection
		, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			
			adapter.SelectCommand = new SqlCommand();
			
			adapter.InsertCommand = new SqlCommand();
			
			adapter.UpdateCommand = new SqlCommand();
			
			adapter.DeleteCommand = new SqlCommand();
			
			// Reads every column that the write commands bind, under the same names, so a table
			// filled through this adapter matches the source columns bound below. There is no
			// WHERE clause, so a Fill reads the whole table.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Description], [Category], [Delay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSystem], [FKSite] FROM tblConfig_VWM_Prompts";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			
			
			// Insert runs an upsert rather than a plain INSERT. If a row with the same Pkey is
			// already stored, its other twelve columns are overwritten; otherwise the row is
			// inserted. So a row added in memory with a Pkey that already exists in the table
			// changes the stored row instead of raising a key error.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Prompts] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Prompts] SET [Name] = @Name, [Description] = @Description, [Category] = @Category, [Delay] = @Delay, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsSystem] = @IsSystem, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Prompts] ([Pkey], [Name], [Description], [Category], [Delay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSystem], [FKSite]) VALUES (@Pkey, @Name, @Description, @Category, @Delay, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsSystem, @FKSite);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
		
			
			// The fourth argument names the DataTable column each row's value is read from, so the
			// table given to Update must have columns with exactly these names. Each parameter
			// name must also match a placeholder in the SQL text above.
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier
				, 16
				, "Pkey"));
			
			// For NVarChar the size, here 255, is the declared length in characters that the
			// parameter is sent with. The same sizes are repeated for the update command below, so
			// both paths send values alike.
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Name", SqlDbType.NVarChar
				, 255
				, "Name"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Description", SqlDbType.NVarChar
				, 1024
				, "Description"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Category", SqlDbType.NVarChar
				, 50
				, "Category"));
			
			// Fixed-size types carry their byte width as the size: 4 for Int, 8 for DateTime, 16
			// for UniqueIdentifier and 1 for Bit.
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Delay", SqlDbType.Int
				, 4
				, "Delay"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@CreatedOn", SqlDbType.DateTime
				, 8
				, "CreatedOn"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@CreatedBy", SqlDbType.NVarChar
				, 255
				, "CreatedBy"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ModifiedOn", SqlDbType.DateTime
				, 8
				, "ModifiedOn"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ModifiedBy", SqlDbType.NVarChar
				, 255
				, "ModifiedBy"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "CreatedByClientId"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "ModifiedByClientId"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@IsSystem", SqlDbType.Bit
				, 1
				, "IsSystem"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier
				, 16
				, "FKSite"));
			
			// The update text is the same upsert as the insert, so a Modified row whose Pkey no
			// longer exists in the table is inserted again rather than affecting zero rows. It
			// needs its own parameter collection because a SqlParameter can belong to only one
			// command's collection.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Prompts] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Prompts] SET [Name] = @Name, [Description] = @Description, [Category] = @Category, [Delay] = @Delay, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsSystem] = @IsSystem, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Prompts] ([Pkey], [Name], [Description], [Category], [Delay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSystem], [FKSite]) VALUES (@Pkey, @Name, @Description, @Category, @Delay, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsSystem, @FKSite);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
		
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier
				, 16
				, "Pkey"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Name", SqlDbType.NVarChar
				, 255
				, "Name"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Description", SqlDbType.NVarChar
				, 1024
				, "Description"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Category", SqlDbType.NVarChar
				, 50
				, "Category"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Delay", SqlDbType.Int
				, 4
				, "Delay"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@CreatedOn", SqlDbType.DateTime
				, 8
				, "CreatedOn"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@CreatedBy", SqlDbType.NVarChar
				, 255
				, "CreatedBy"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ModifiedOn", SqlDbType.DateTime
				, 8
				, "ModifiedOn"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ModifiedBy", SqlDbType.NVarChar
				, 255
				, "ModifiedBy"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "CreatedByClientId"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "ModifiedByClientId"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@IsSystem", SqlDbType.Bit
				, 1
				, "IsSystem"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier
				, 16
				, "FKSite"));
			
			// Deleted rows are removed by key alone, so only Pkey is bound. If no stored row has
			// that key, the command affects zero rows, which the adapter treats as a concurrency
			// failure by default.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Prompts] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			
			
			adapter.DeleteCommand.Parameters.Add(
				new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier
				, 16
				, "Pkey"));
			
			
			// The adapter comes back unused: nothing reaches the database until Fill or Update is
			// called on it.
			return adapter;
		}
		
		/// <summary>
		/// Saves the table's pending changes on a connection of its own. The two using statements
		/// dispose the connection and the adapter when the update finishes or throws. With no
		/// transaction, each row's command commits on its own, so a failure part way through leaves
		/// the earlier rows saved.
		/// </summary>
		public static void Update_tblConfig_VWM_Prompts(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_VWM_PromptsAdapter();
			// The connection is taken from the select command because all four commands share it.
			// The adapter opens it for the update and closes it again if it was closed beforehand.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_VWM_Prompts(table, adapter);
			}
		}			
		
		/// <summary>
		/// Runs the update inside the caller's connection and transaction and leaves both open, so
		/// committing or rolling back, and disposing, stay with the caller. This lets several
		/// tables be written in one transaction.
		/// </summary>
		public static void Update_tblConfig_VWM_Prompts(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_VWM_PromptsAdapter(connection, transaction);
			Update_tblConfig_VWM_Prompts(table, adapter);
		}
			
		// May be passed an initialised adapter.
		public static void Update_tblConfig_VWM_Prompts(DataTable table, SqlDataAdapter adapter)
		{
			// DbDataAdapter.Update sends Added rows through InsertCommand, Modified rows through
			// UpdateCommand and Deleted rows through DeleteCommand, skips Unchanged rows, and
			// calls AcceptChanges on each row that succeeds. For example, a table with 2 added, 1
			// modified and 1 deleted row runs four commands. By default it throws on the first
			// failing row.
			adapter.Update(table);
		}
		#endregion
		
		#region UpdateAdapters (tblConfig_VWM_PromptMembers)
		/// <summary>
		/// Builds the adapter on a new, unopened connection from
		/// ConnectionUtilty.GetConnectionString, with no transaction. Whoever receives the adapter
		/// owns that connection and must dispose it, as the one-argument Update below does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PromptMembersAdapter()
		{
			return Get_tblConfig_VWM_PromptMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		
		/// <summary>
		/// Uses the caller's connection with no transaction, so each command commits on its own.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PromptMembersAdapter(SqlConnection connection)
		{
			return Get_tblConfig_VWM_PromptMembersAdapter(connection, null);
		}
		
		/// <summary>
		/// Same shape as the prompt adapter above: one SELECT of all fourteen columns, one upsert
		/// batch used for both insert and update, and a delete by Pkey, all sharing the given
		/// connection and transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PromptMembersAdapter(SqlConnection connection
		, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			
			adapter.SelectCommand = new SqlCommand();
			
			adapter.InsertCommand = new SqlCommand();
			
			adapter.UpdateCommand = new SqlCommand();
			
			adapter.DeleteCommand = new SqlCommand();
			
			// The column names here are the source columns bound below, so a table filled from
			// this SELECT can be passed straight back to Update.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk] FROM tblConfig_VWM_PromptMembers";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			
			
			// If a row with the same Pkey exists, all thirteen other columns, FKPrompt included,
			// are overwritten. So re-saving a member with a known key moves it under whatever
			// prompt its row now names.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_PromptMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_PromptMembers] SET [FKPrompt] = @FKPrompt, [Name] = @Name, [ValueMember] = @ValueMember, [LanguageType] = @LanguageType, [PromptType] = @PromptType, [Priority] = @Priority, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [ExistsOnDisk] = @ExistsOnDisk WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_PromptMembers] ([Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk]) VALUES (@Pkey, @FKPrompt, @Name, @ValueMember, @LanguageType, @PromptType, @Priority, @CreatedByClientId, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @ExistsOnDisk);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
		
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier
				, 16
				, "Pkey"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@FKPrompt", SqlDbType.UniqueIdentifier
				, 16
				, "FKPrompt"));
			
			// A size of -1 declares nvarchar(max), so Name and ValueMember are not held to a
			// declared length the way the prompt table's string columns are.
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Name", SqlDbType.NVarChar
				, -1
				, "Name"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ValueMember", SqlDbType.NVarChar
				, -1
				, "ValueMember"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@LanguageType", SqlDbType.Int
				, 4
				, "LanguageType"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@PromptType", SqlDbType.Int
				, 4
				, "PromptType"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@Priority", SqlDbType.Int
				, 4
				, "Priority"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "CreatedByClientId"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "ModifiedByClientId"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@CreatedOn", SqlDbType.DateTime
				, 8
				, "CreatedOn"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ModifiedOn", SqlDbType.DateTime
				, 8
				, "ModifiedOn"));
			
			// CreatedBy and ModifiedBy are sent as non-Unicode VarChar here, while the prompt
			// table sends them as NVarChar. The update command below uses the same types as this
			// one.
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@CreatedBy", SqlDbType.VarChar
				, 255
				, "CreatedBy"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ModifiedBy", SqlDbType.VarChar
				, 255
				, "ModifiedBy"));
			
			adapter.InsertCommand.Parameters.Add(
				new SqlParameter("@ExistsOnDisk", SqlDbType.Bit
				, 1
				, "ExistsOnDisk"));
			
			// Mirrors the insert text exactly. A change to either SQL string or its parameters has
			// to be made in both, or Added and Modified rows would be written differently.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_PromptMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_PromptMembers] SET [FKPrompt] = @FKPrompt, [Name] = @Name, [ValueMember] = @ValueMember, [LanguageType] = @LanguageType, [PromptType] = @PromptType, [Priority] = @Priority, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [ExistsOnDisk] = @ExistsOnDisk WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_PromptMembers] ([Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk]) VALUES (@Pkey, @FKPrompt, @Name, @ValueMember, @LanguageType, @PromptType, @Priority, @CreatedByClientId, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @ExistsOnDisk);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
		
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier
				, 16
				, "Pkey"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@FKPrompt", SqlDbType.UniqueIdentifier
				, 16
				, "FKPrompt"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Name", SqlDbType.NVarChar
				, -1
				, "Name"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ValueMember", SqlDbType.NVarChar
				, -1
				, "ValueMember"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@LanguageType", SqlDbType.Int
				, 4
				, "LanguageType"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@PromptType", SqlDbType.Int
				, 4
				, "PromptType"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@Priority", SqlDbType.Int
				, 4
				, "Priority"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "CreatedByClientId"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier
				, 16
				, "ModifiedByClientId"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@CreatedOn", SqlDbType.DateTime
				, 8
				, "CreatedOn"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ModifiedOn", SqlDbType.DateTime
				, 8
				, "ModifiedOn"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@CreatedBy", SqlDbType.VarChar
				, 255
				, "CreatedBy"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ModifiedBy", SqlDbType.VarChar
				, 255
				, "ModifiedBy"));
			
			adapter.UpdateCommand.Parameters.Add(
				new SqlParameter("@ExistsOnDisk", SqlDbType.Bit
				, 1
				, "ExistsOnDisk"));
			
			// Deleting a member removes one row by Pkey; the prompt row it points to through
			// FKPrompt is left as it is.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_PromptMembers] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			
			
			adapter.DeleteCommand.Parameters.Add(
				new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier
				, 16
				, "Pkey"));
			
			
			return adapter;
		}
		
		/// <summary>
		/// Same self-contained path as for prompts: a fresh connection and adapter, both disposed
		/// when the update ends or throws.
		/// </summary>
		public static void Update_tblConfig_VWM_PromptMembers(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_VWM_PromptMembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_VWM_PromptMembers(table, adapter);
			}
		}			
		
		/// <summary>
		/// Runs on the caller's connection and transaction. Using this together with the matching
		/// prompt overload on one transaction lets prompts and their members be committed or rolled
		/// back together.
		/// </summary>
		public static void Update_tblConfig_VWM_PromptMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_VWM_PromptMembersAdapter(connection, transaction);
			Update_tblConfig_VWM_PromptMembers(table, adapter);
		}
			
		// May be passed an initialised adapter.
		public static void Update_tblConfig_VWM_PromptMembers(DataTable table, SqlDataAdapter adapter)
		{
			// Row states, not the SQL, choose the command here; both upsert paths bind the current
			// values of each row.
			adapter.Update(table);
		}
		#endregion
		
		#region UpdateAdapters (tblConfig_CA_ChargeBand)
		/// <summary>
		/// Returns a charge-band adapter on a new, unopened connection with no transaction; the
		/// caller must dispose that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CA_ChargeBandAdapter()
		{
			return Get_tblConfig_CA_ChargeBandAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		
		/// <summary>
		/// Passes a null transaction along with the caller's connection, so the commands run
		/// outside any transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CA_ChargeBandAdapter(SqlConnection connection)
		{
			return Get_tblConfig_CA_ChargeBandAdapter(connection, null);
		}
		#endregion
	}
}
