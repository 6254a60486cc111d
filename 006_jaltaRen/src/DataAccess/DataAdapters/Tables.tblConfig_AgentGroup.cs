/*
 * Builds SqlDataAdapter objects for the agent group, agent group member and member skill level
 * tables, and writes DataTable changes back through them. Each factory attaches select, insert,
 * update and delete commands to one connection and an optional transaction. For the first two
 * tables, Update overloads either build a short-lived adapter that owns its connection, reuse a
 * caller's connection and transaction, or take an adapter that is already built. Insert and update
 * run the same upsert statement, so a row's DataRowState only decides which command fires, not
 * whether SQL inserts or updates. With a null transaction, each command runs on its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		#region Get_tblConfig_AgentGroup

		/// <summary>
		/// Builds a fully wired adapter for tblConfig_AgentGroup. All four commands share the given
		/// connection and transaction, so a caller that has begun a transaction on the connection
		/// must pass it here; SqlClient rejects a command on such a connection unless the command's
		/// Transaction is set. The adapter neither opens nor disposes the connection, so the caller
		/// owns it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentGroupAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Selects every column with no WHERE clause, so filling from this adapter loads the
			// whole table. The column names match the source columns of the parameters below, so a
			// filled table can be sent straight back through Update.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite] FROM tblConfig_AgentGroup";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
    
			// Upsert keyed on Pkey: if a row with that key exists, every other column is
			// overwritten; otherwise a new row is inserted with the given Pkey. An Added DataRow
			// whose key already exists therefore updates the stored row instead of failing on a
			// duplicate key. Because Pkey is taken from the row, the caller must fill it in before
			// calling Update.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AgentGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AgentGroup] SET [Name] = @Name, [Dialable] = @Dialable, [Last_Modified] = @Last_Modified, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [FKFailOver] = @FKFailOver, [RealTimeEventsEnabled] = @RealTimeEventsEnabled, [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn] = @QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [GroupUsesSkills] = @GroupUsesSkills, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsEnabledForVoice] = @IsEnabledForVoice, [IsEnabledForChat] = @IsEnabledForChat, [IsEnabledForOpenMedia] = @IsEnabledForOpenMedia, [IsEnabledForEmail] = @IsEnabledForEmail, [IsEnabledForSMS] = @IsEnabledForSMS, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AgentGroup] ([Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite]) VALUES (@Pkey, @Name, @Dialable, @Last_Modified, @Reporting, @Auto_Programmed, @FKNode, @FKFailOver, @RealTimeEventsEnabled, @QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn, @ExistsOnPBX, @LastModifiedIdentity, @GroupUsesSkills, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsEnabledForVoice, @IsEnabledForChat, @IsEnabledForOpenMedia, @IsEnabledForEmail, @IsEnabledForSMS, @FKSite);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter's source column binds it to the DataRow column of the same name when
			// Update runs, and a DBNull in the row is sent as SQL NULL. For NVarChar the size caps
			// what is sent, so a Name of 60 characters goes out as its first 50. For
			// UniqueIdentifier, DateTime and Bit, the sizes 16, 8 and 1 just match their fixed
			// widths.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Dialable", System.Data.SqlDbType.NVarChar, 50, "Dialable"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKFailOver", System.Data.SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RealTimeEventsEnabled", System.Data.SqlDbType.Bit, 1, "RealTimeEventsEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", System.Data.SqlDbType.Bit, 1, "QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", System.Data.SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@GroupUsesSkills", System.Data.SqlDbType.Bit, 1, "GroupUsesSkills"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForVoice", System.Data.SqlDbType.Bit, 1, "IsEnabledForVoice"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForChat", System.Data.SqlDbType.Bit, 1, "IsEnabledForChat"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsEnabledForOpenMedia"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForEmail", System.Data.SqlDbType.Bit, 1, "IsEnabledForEmail"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForSMS", System.Data.SqlDbType.Bit, 1, "IsEnabledForSMS"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
    
			// Same upsert text as the insert command. A Modified row whose Pkey no longer exists
			// in the table is therefore inserted again rather than affecting zero rows. No
			// original values are compared, so the last write wins.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AgentGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AgentGroup] SET [Name] = @Name, [Dialable] = @Dialable, [Last_Modified] = @Last_Modified, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [FKFailOver] = @FKFailOver, [RealTimeEventsEnabled] = @RealTimeEventsEnabled, [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn] = @QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [GroupUsesSkills] = @GroupUsesSkills, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsEnabledForVoice] = @IsEnabledForVoice, [IsEnabledForChat] = @IsEnabledForChat, [IsEnabledForOpenMedia] = @IsEnabledForOpenMedia, [IsEnabledForEmail] = @IsEnabledForEmail, [IsEnabledForSMS] = @IsEnabledForSMS, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AgentGroup] ([Pkey], [Name], [Dialable], [Last_Modified], [Reporting], [Auto_Programmed], [FKNode], [FKFailOver], [RealTimeEventsEnabled], [QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn], [ExistsOnPBX], [LastModifiedIdentity], [GroupUsesSkills], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEnabledForVoice], [IsEnabledForChat], [IsEnabledForOpenMedia], [IsEnabledForEmail], [IsEnabledForSMS], [FKSite]) VALUES (@Pkey, @Name, @Dialable, @Last_Modified, @Reporting, @Auto_Programmed, @FKNode, @FKFailOver, @RealTimeEventsEnabled, @QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn, @ExistsOnPBX, @LastModifiedIdentity, @GroupUsesSkills, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsEnabledForVoice, @IsEnabledForChat, @IsEnabledForOpenMedia, @IsEnabledForEmail, @IsEnabledForSMS, @FKSite);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// This list must stay identical to the insert command's list. Adding a column means
			// changing the SELECT, both statements and both parameter lists together.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Dialable", System.Data.SqlDbType.NVarChar, 50, "Dialable"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailOver", System.Data.SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RealTimeEventsEnabled", System.Data.SqlDbType.Bit, 1, "RealTimeEventsEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", System.Data.SqlDbType.Bit, 1, "QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", System.Data.SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@GroupUsesSkills", System.Data.SqlDbType.Bit, 1, "GroupUsesSkills"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForVoice", System.Data.SqlDbType.Bit, 1, "IsEnabledForVoice"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForChat", System.Data.SqlDbType.Bit, 1, "IsEnabledForChat"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsEnabledForOpenMedia"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForEmail", System.Data.SqlDbType.Bit, 1, "IsEnabledForEmail"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForSMS", System.Data.SqlDbType.Bit, 1, "IsEnabledForSMS"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
    
			// Deletes by Pkey alone. If no row has that key, the command affects zero rows, and
			// DataAdapter.Update by default reports that as a DBConcurrencyException, which stops
			// the remaining rows.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentGroup] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// Self-contained save that uses the connection the parameterless factory attaches. The
		/// using blocks dispose that connection and the adapter even if Update throws. Update opens
		/// the closed connection itself and closes it afterwards. With no transaction, rows already
		/// written stay written if a later row fails.
		/// </summary>
		public static void Update_tblConfig_AgentGroup(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_AgentGroupAdapter();
			// Disposing the SelectCommand's connection is enough here because each factory gives
			// all four commands that same connection.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AgentGroup(table, adapter);
			}
		}
    
		/// <summary>
		/// Joins a caller's unit of work: the caller opens the connection, owns the transaction and
		/// decides whether to commit or roll back. Nothing is disposed here, so the caller's
		/// connection stays usable afterwards.
		/// </summary>
		public static void Update_tblConfig_AgentGroup(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_AgentGroupAdapter(connection, transaction);
			Update_tblConfig_AgentGroup(table, adapter);
		}
    
		/// <summary>
		/// Single point where rows are written. Update walks the table's rows, runs insert, update
		/// or delete according to each row's DataRowState, skips Unchanged rows and by default
		/// calls AcceptChanges on each row it writes. Example: a table holding one Added, one
		/// Modified and one Deleted row sends the upsert twice and the delete once, then leaves all
		/// three rows accepted.
		/// </summary>
		public static void Update_tblConfig_AgentGroup(System.Data.DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		#endregion

		#region Get_tblConfig_AgentGroupMembers

		/// <summary>
		/// Creates a new, unopened connection from ConnectionUtilty.GetConnectionString() with no
		/// transaction. Whoever takes this adapter must dispose that connection, as the
		/// one-argument Update overload below does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentGroupMembersAdapter()
		{
			return Get_tblConfig_AgentGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Uses the caller's connection with a null transaction. If a transaction is pending on
		/// that connection, commands from this adapter are rejected when they run.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentGroupMembersAdapter(SqlConnection connection)
		{
			return Get_tblConfig_AgentGroupMembersAdapter(connection, null);
		}

		/// <summary>
		/// Same wiring as the agent group factory, for tblConfig_AgentGroupMembers rows holding
		/// FKAgent, FKAgentGroup, SkillLevel, Presence and the audit columns. Connection and
		/// transaction ownership stay with the caller.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Loads every membership row without a filter. Any narrowing by agent or group has to
			// happen on the filled DataTable.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKAgent], [FKAgentGroup], [SkillLevel], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Presence] FROM tblConfig_AgentGroupMembers";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
    
			// Upsert on Pkey, as for agent groups. FKAgentGroup is written like any other column,
			// so a Modified row with a different group value just overwrites it. Nothing here
			// checks that an FKAgent and FKAgentGroup pair appears only once.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AgentGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AgentGroupMembers] SET [FKAgent] = @FKAgent, [FKAgentGroup] = @FKAgentGroup, [SkillLevel] = @SkillLevel, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [Presence] = @Presence WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AgentGroupMembers] ([Pkey], [FKAgent], [FKAgentGroup], [SkillLevel], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Presence]) VALUES (@Pkey, @FKAgent, @FKAgentGroup, @SkillLevel, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Presence);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgent"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			// SkillLevel and Presence are sent as 32-bit Int, so a row value must convert to that
			// type when Update binds it.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SkillLevel", System.Data.SqlDbType.Int, 4, "SkillLevel"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Presence", System.Data.SqlDbType.Int, 4, "Presence"));
    
			// Same upsert text and the same eleven parameters as the insert command. Keep the two
			// in step when columns change.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AgentGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AgentGroupMembers] SET [FKAgent] = @FKAgent, [FKAgentGroup] = @FKAgentGroup, [SkillLevel] = @SkillLevel, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [Presence] = @Presence WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AgentGroupMembers] ([Pkey], [FKAgent], [FKAgentGroup], [SkillLevel], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Presence]) VALUES (@Pkey, @FKAgent, @FKAgentGroup, @SkillLevel, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Presence);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgent"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SkillLevel", System.Data.SqlDbType.Int, 4, "SkillLevel"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Presence", System.Data.SqlDbType.Int, 4, "Presence"));
    
			// Deletes by Pkey only. A key that is already gone affects zero rows, which Update by
			// default turns into a DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentGroupMembers] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// Self-contained save for membership rows. The adapter gets a fresh connection from the
		/// parameterless factory, and both are disposed by the using blocks when Update finishes or
		/// throws.
		/// </summary>
		public static void Update_tblConfig_AgentGroupMembers(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_AgentGroupMembersAdapter();
			// Releases the connection the parameterless factory created, which the insert, update
			// and delete commands also share.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AgentGroupMembers(table, adapter);
			}
		}
    
		/// <summary>
		/// Saves within the caller's open connection and transaction. A rollback by the caller
		/// undoes these writes along with the rest of its work.
		/// </summary>
		public static void Update_tblConfig_AgentGroupMembers(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_AgentGroupMembersAdapter(connection, transaction);
			Update_tblConfig_AgentGroupMembers(table, adapter);
		}
    
		/// <summary>
		/// Runs the adapter's commands for each changed row, in the same way as the agent group
		/// overload.
		/// </summary>
		public static void Update_tblConfig_AgentGroupMembers(System.Data.DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		#endregion

		#region Get_tblConfig_AgentGroupMembers_SkillLevel

		/// <summary>
		/// Parameterless variant: builds a new connection from the connection string with no
		/// transaction and hands both on to the two-argument overload, which builds the commands.
		/// The caller must dispose the connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentGroupMembers_SkillLevelAdapter()
		{
			return Get_tblConfig_AgentGroupMembers_SkillLevelAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Reuses the caller's connection with a null transaction, so this fits only a connection
		/// with no pending transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentGroupMembers_SkillLevelAdapter(SqlConnection connection)
		{
			return Get_tblConfig_AgentGroupMembers_SkillLevelAdapter(connection, null);
		}
		#endregion
	}
}
