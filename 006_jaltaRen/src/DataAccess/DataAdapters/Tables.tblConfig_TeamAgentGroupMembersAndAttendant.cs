/*
 * Builds SqlDataAdapter objects that move rows between DataTables and three SQL Server
 * configuration tables: a team-to-agent-group link table keyed by two GUIDs, and two attendant
 * tables keyed by a single GUID. Short overloads fill in a null transaction or a new connection
 * and hand off to one builder per table, which gives the select, insert, update and delete
 * commands the same connection and transaction. The matching Update_ overloads take a DataTable
 * and either build their own adapter and dispose its connection afterwards, or reuse a caller's
 * connection, transaction or ready adapter. Insert and update share one upsert statement, so a row
 * is written whether or not its key is already stored.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    ///Represents the entire database and encapsulates all access to it.
    ///</summary>
    public partial class Tables {

		  /// <summary>
		  /// Passes a null transaction, so the commands run on the given connection outside any
		  /// transaction; if that connection already has an open SqlTransaction, SqlClient refuses
		  /// to execute them.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_TeamAgentGroupMembersAdapter(SqlConnection connection) {return Get_tblConfig_TeamAgentGroupMembersAdapter(connection,null);}
		  /// <summary>
		  /// Builds one adapter whose four commands share the given connection and transaction; the
		  /// connection is not opened here, since DataAdapter.Update opens a closed connection
		  /// itself and closes it again. The select reads every row of the table with no filter,
		  /// while insert and update run the same text, so the row state only decides which command
		  /// object runs, not what SQL runs.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_TeamAgentGroupMembersAdapter(SqlConnection connection,SqlTransaction transaction) {
			   SqlDataAdapter adapter = new SqlDataAdapter();
			   // All four commands are created because DataAdapter.Update needs an insert, update
			   // or delete command for each row state it meets in the table.
			   adapter.SelectCommand = new SqlCommand();
			   adapter.InsertCommand = new SqlCommand();
			   adapter.UpdateCommand = new SqlCommand();
			   adapter.DeleteCommand = new SqlCommand();

			   // The column order here sets the column order of a new DataTable filled from this
			   // adapter; the insert and update parameters bind by column name, not by position.
			   adapter.SelectCommand.CommandText = "SELECT [FKTeam]" +
					   ", [FKAgentGroup]" +
					   ", [CreatedOn]" +
					   ", [CreatedBy]" +
					   ", [ModifiedOn]" +
					   ", [ModifiedBy]" +
					   ", [CreatedByClientId]" +
					   ", [ModifiedByClientId] FROM tblConfig_TeamAgentGroupMembers";
			   adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			   adapter.SelectCommand.Connection = connection;
    		  // Each command is enlisted in the transaction because SqlClient rejects a command on
    		  // a connection with a pending transaction unless the command carries that
    		  // transaction.
    		  adapter.SelectCommand.Transaction = transaction;
			   // Upsert keyed on the pair (FKTeam, FKAgentGroup): an Added row whose pair already
			   // exists updates the stored row instead of failing on the key. The UPDATE branch
			   // also overwrites CreatedOn, CreatedBy and CreatedByClientId with the row's values,
			   // so those must be filled in the DataTable even for existing rows, or NULL is
			   // written to them.
			   adapter.InsertCommand.CommandText = "IF EXISTS(" +
					   "SELECT [FKTeam] " +
					   ", [FKAgentGroup] " +
					   "FROM [tblConfig_TeamAgentGroupMembers] " +
					   "WHERE [FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup) " +
						"UPDATE [tblConfig_TeamAgentGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId " +
						"WHERE [FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup " +
						"ELSE " +
						"INSERT INTO [tblConfig_TeamAgentGroupMembers] ([FKTeam], [FKAgentGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKTeam, @FKAgentGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			   adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			   adapter.InsertCommand.Connection = connection;
    		  adapter.InsertCommand.Transaction = transaction;
			   // Each parameter reads the row column named in its last argument; the size caps
			   // what is sent, so a CreatedBy value of 300 characters reaches the server as its
			   // first 255.
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTeam", System.Data.SqlDbType.UniqueIdentifier, 16, "FKTeam"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			   // Same text as the insert command, so a Modified row whose pair was deleted from
			   // the table in the meantime is inserted again rather than raising a concurrency
			   // error. Key parameters take the row's current values, so changing FKTeam or
			   // FKAgentGroup in the DataTable writes under the new pair and leaves the row stored
			   // under the old pair in place.
			   adapter.UpdateCommand.CommandText = "IF EXISTS(" +
					   "SELECT [FKTeam] " +
					   ", [FKAgentGroup] " +
					   "FROM [tblConfig_TeamAgentGroupMembers] " +
					   "WHERE [FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup) " +
						"UPDATE [tblConfig_TeamAgentGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId " +
						"WHERE [FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup " +
						"ELSE " +
						"INSERT INTO [tblConfig_TeamAgentGroupMembers] ([FKTeam], [FKAgentGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKTeam, @FKAgentGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			   adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			   adapter.UpdateCommand.Connection = connection;
    		  adapter.UpdateCommand.Transaction = transaction;
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTeam", System.Data.SqlDbType.UniqueIdentifier, 16, "FKTeam"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			   // Deletes by the key pair alone, with no check of the other columns. If no stored
			   // row matches, zero rows are affected and DataAdapter.Update throws
			   // DBConcurrencyException for that row, because ContinueUpdateOnError is left false.
			   adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_TeamAgentGroupMembers] WHERE [FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup";
			   adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			   adapter.DeleteCommand.Connection = connection;
    		  adapter.DeleteCommand.Transaction = transaction;
			   adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKTeam", System.Data.SqlDbType.UniqueIdentifier, 16, "FKTeam"));
			   adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));

			   return adapter;
		  }

		  /// <summary>
		  /// Disposes the select command's connection when done; in a builder-made adapter all four
		  /// commands share that connection, so one using covers them all, and the adapter is
		  /// disposed in the nested using.
		  /// </summary>
		  public static void Update_tblConfig_TeamAgentGroupMembers(System.Data.DataTable table) {
			   SqlDataAdapter adapter = Get_tblConfig_TeamAgentGroupMembersAdapter();
			   using (adapter.SelectCommand.Connection)
			   using (adapter)
			   {
			       Update_tblConfig_TeamAgentGroupMembers(table,adapter);
			   }
		  }

		  /// <summary>
		  /// Updates the tblConfig_TeamAgentGroupMembers table from a data table
		  /// </summary>
		  public static void Update_tblConfig_TeamAgentGroupMembers(System.Data.DataTable table,SqlConnection connection,SqlTransaction transaction) {
			   // The caller keeps ownership: the connection and transaction are neither closed,
			   // committed nor rolled back here. Update accepts the changes of each row it writes,
			   // so if the caller later rolls back, the database reverts but the DataTable still
			   // shows those rows as unchanged.
			   SqlDataAdapter adapter = Get_tblConfig_TeamAgentGroupMembersAdapter(connection,transaction);
			   Update_tblConfig_TeamAgentGroupMembers(table,adapter);
		  }

		  /// <summary>
		  /// Updates the tblConfig_TeamAgentGroupMembers table from a data table using the spedified data adapter, opening and closing the connection if needed
		  /// </summary>
		  public static void Update_tblConfig_TeamAgentGroupMembers(System.Data.DataTable table,SqlDataAdapter adapter) {
			   // Sends each changed row by its RowState: Added rows run the insert command,
			   // Modified rows the update command and Deleted rows the delete command, while
			   // Unchanged rows are skipped. For example, a table with one Added, one Modified and
			   // two Unchanged rows runs the upsert twice and nothing else, and a second call with
			   // the same table sends nothing.
			   adapter.Update(table);
		  }
		  /// <summary>
		  /// Creates a new, unopened SqlConnection from the configured connection string; whoever
		  /// receives the adapter owns that connection and must dispose it, as the one-argument
		  /// Update_tblConfig_Traffic_Attendant overload does.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantAdapter() {return Get_tblConfig_Traffic_AttendantAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);}
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantAdapter(SqlConnection connection) {return Get_tblConfig_Traffic_AttendantAdapter(connection,null);}
		  /// <summary>
		  /// Same layout as the team-group builder, but keyed on the single GUID column Pkey, with
		  /// nine columns in the select, insert and update statements.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantAdapter(SqlConnection connection,SqlTransaction transaction) {
			   SqlDataAdapter adapter = new SqlDataAdapter();
			   adapter.SelectCommand = new SqlCommand();
			   adapter.InsertCommand = new SqlCommand();
			   adapter.UpdateCommand = new SqlCommand();
			   adapter.DeleteCommand = new SqlCommand();

			   adapter.SelectCommand.CommandText = "SELECT [Pkey]" +
					   ", [Reporting]" +
					   ", [Name]" +
					   ", [LastModified]" +
					   ", [FKNode]" +
					   ", [CreatedOn]" +
					   ", [CreatedBy]" +
					   ", [ModifiedBy]" +
					   ", [FKSite] FROM tblConfig_Traffic_Attendant";
			   adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			   adapter.SelectCommand.Connection = connection;
    		  adapter.SelectCommand.Transaction = transaction;
			   // Upsert on Pkey: an Added row with an existing Pkey overwrites that row, including
			   // its CreatedOn and CreatedBy. The statement does not generate a key, so new rows
			   // must carry a Pkey value; a NULL Pkey matches nothing in the EXISTS check and goes
			   // to the INSERT branch.
			   adapter.InsertCommand.CommandText = "IF EXISTS(" +
					   "SELECT [Pkey] " +
					   "FROM [tblConfig_Traffic_Attendant] " +
					   "WHERE [Pkey] = @Pkey) " +
						"UPDATE [tblConfig_Traffic_Attendant] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite " +
						"WHERE [Pkey] = @Pkey " +
						"ELSE " +
						"INSERT INTO [tblConfig_Traffic_Attendant] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
			   adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			   adapter.InsertCommand.Connection = connection;
    		  adapter.InsertCommand.Transaction = transaction;
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			   // Reporting and Name are sent as at most 50 characters, and CreatedBy and
			   // ModifiedBy as at most 255, so a 60-character Name reaches the server as its first
			   // 50.
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			   // Identical to the insert text; Pkey is read from the row's current value, so
			   // changing Pkey in the DataTable writes under the new value and leaves the row
			   // stored under the old Pkey untouched.
			   adapter.UpdateCommand.CommandText = "IF EXISTS(" +
					   "SELECT [Pkey] " +
					   "FROM [tblConfig_Traffic_Attendant] " +
					   "WHERE [Pkey] = @Pkey) " +
						"UPDATE [tblConfig_Traffic_Attendant] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite " +
						"WHERE [Pkey] = @Pkey " +
						"ELSE " +
						"INSERT INTO [tblConfig_Traffic_Attendant] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
			   adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			   adapter.UpdateCommand.Connection = connection;
    		  adapter.UpdateCommand.Transaction = transaction;
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			   // Deletes by Pkey only; a Deleted row whose Pkey is no longer stored affects zero
			   // rows, which DataAdapter.Update reports as DBConcurrencyException.
			   adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_Attendant] WHERE [Pkey] = @Pkey";
			   adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			   adapter.DeleteCommand.Connection = connection;
    		  adapter.DeleteCommand.Transaction = transaction;
			   adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			   return adapter;
		  }

		  /// <summary>
		  /// Each call uses a fresh connection from the parameterless getter, and the using on the
		  /// select command's connection disposes it once the update finishes or throws.
		  /// </summary>
		  public static void Update_tblConfig_Traffic_Attendant(System.Data.DataTable table) {
			   SqlDataAdapter adapter = Get_tblConfig_Traffic_AttendantAdapter();
			   using (adapter.SelectCommand.Connection)
			   using (adapter)
			   {
			       Update_tblConfig_Traffic_Attendant(table,adapter);
			   }
		  }

		  /// <summary>
		  /// Updates the tblConfig_Traffic_Attendant table from a data table
		  /// </summary>
		  public static void Update_tblConfig_Traffic_Attendant(System.Data.DataTable table,SqlConnection connection,SqlTransaction transaction) {
			   // Commands are bound to the caller's connection and transaction, so the write
			   // commits or rolls back with the rest of the caller's work; nothing is closed or
			   // committed here.
			   SqlDataAdapter adapter = Get_tblConfig_Traffic_AttendantAdapter(connection,transaction);
			   Update_tblConfig_Traffic_Attendant(table,adapter);
		  }

		  /// <summary>
		  /// Updates the tblConfig_Traffic_Attendant table from a data table using the spedified data adapter, opening and closing the connection if needed
		  /// </summary>
		  public static void Update_tblConfig_Traffic_Attendant(System.Data.DataTable table,SqlDataAdapter adapter) {
			   // Works with any adapter whose parameters match the table's columns; if the table
			   // holds rows of a state whose command is null on the adapter, Update throws
			   // InvalidOperationException.
			   adapter.Update(table);
		  }
		  /// <summary>
		  /// Creates a new, unopened SqlConnection from the configured connection string; the
		  /// adapter's user owns it and must dispose it.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantConsoleAdapter() {return Get_tblConfig_Traffic_AttendantConsoleAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);}
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantConsoleAdapter(SqlConnection connection) {return Get_tblConfig_Traffic_AttendantConsoleAdapter(connection,null);}
		  /// <summary>
		  /// Same statements as the attendant builder, pointed at
		  /// tblConfig_Traffic_AttendantConsole; the column names and parameter types match, so a
		  /// DataTable shaped for one of the two attendant tables binds to the other.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantConsoleAdapter(SqlConnection connection,SqlTransaction transaction) {
			   SqlDataAdapter adapter = new SqlDataAdapter();
			   adapter.SelectCommand = new SqlCommand();
			   adapter.InsertCommand = new SqlCommand();
			   adapter.UpdateCommand = new SqlCommand();
			   adapter.DeleteCommand = new SqlCommand();

			   adapter.SelectCommand.CommandText = "SELECT [Pkey]" +
					   ", [Reporting]" +
					   ", [Name]" +
					   ", [LastModified]" +
					   ", [FKNode]" +
					   ", [CreatedOn]" +
					   ", [CreatedBy]" +
					   ", [ModifiedBy]" +
					   ", [FKSite] FROM tblConfig_Traffic_AttendantConsole";
			   adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			   adapter.SelectCommand.Connection = connection;
    		  adapter.SelectCommand.Transaction = transaction;
			   // Upsert on Pkey for the console table; as with the attendant table, an existing
			   // row has every non-key column replaced by the row's values, creation fields
			   // included.
			   adapter.InsertCommand.CommandText = "IF EXISTS(" +
					   "SELECT [Pkey] " +
					   "FROM [tblConfig_Traffic_AttendantConsole] " +
					   "WHERE [Pkey] = @Pkey) " +
						"UPDATE [tblConfig_Traffic_AttendantConsole] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite " +
						"WHERE [Pkey] = @Pkey " +
						"ELSE " +
						"INSERT INTO [tblConfig_Traffic_AttendantConsole] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
			   adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			   adapter.InsertCommand.Connection = connection;
    		  adapter.InsertCommand.Transaction = transaction;
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			   adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			   // Same text as the insert command, so Modified and Added rows both end up in the
			   // upsert; a Modified row whose Pkey was removed from the table is inserted again.
			   adapter.UpdateCommand.CommandText = "IF EXISTS(" +
					   "SELECT [Pkey] " +
					   "FROM [tblConfig_Traffic_AttendantConsole] " +
					   "WHERE [Pkey] = @Pkey) " +
						"UPDATE [tblConfig_Traffic_AttendantConsole] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite " +
						"WHERE [Pkey] = @Pkey " +
						"ELSE " +
						"INSERT INTO [tblConfig_Traffic_AttendantConsole] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
			   adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			   adapter.UpdateCommand.Connection = connection;
    		  adapter.UpdateCommand.Transaction = transaction;
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			   adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			   // Deletes by Pkey only; zero affected rows make DataAdapter.Update throw
			   // DBConcurrencyException for that row.
			   adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_AttendantConsole] WHERE [Pkey] = @Pkey";
			   adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			   adapter.DeleteCommand.Connection = connection;
    		  adapter.DeleteCommand.Transaction = transaction;
			   adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			   return adapter;
		  }

		  /// <summary>
		  /// Builds an adapter with its own connection and disposes that connection and the adapter
		  /// afterwards, whether the update succeeds or throws.
		  /// </summary>
		  public static void Update_tblConfig_Traffic_AttendantConsole(System.Data.DataTable table) {
			   SqlDataAdapter adapter = Get_tblConfig_Traffic_AttendantConsoleAdapter();
			   using (adapter.SelectCommand.Connection)
			   using (adapter)
			   {
			       Update_tblConfig_Traffic_AttendantConsole(table,adapter);
			   }
		  }

		  /// <summary>
		  /// Updates the tblConfig_Traffic_AttendantConsole table from a data table
		  /// </summary>
		  public static void Update_tblConfig_Traffic_AttendantConsole(System.Data.DataTable table,SqlConnection connection,SqlTransaction transaction) {
			   // Binds the commands to the caller's connection and transaction; committing,
			   // rolling back and closing stay with the caller.
			   SqlDataAdapter adapter = Get_tblConfig_Traffic_AttendantConsoleAdapter(connection,transaction);
			   Update_tblConfig_Traffic_AttendantConsole(table,adapter);
		  }

		  /// <summary>
		  /// Updates the tblConfig_Traffic_AttendantConsole table from a data table using the spedified data adapter, opening and closing the connection if needed
		  /// </summary>
		  public static void Update_tblConfig_Traffic_AttendantConsole(System.Data.DataTable table,SqlDataAdapter adapter) {
			   // Row-by-row update through the given adapter; rows written without error have
			   // their changes accepted in the DataTable, while a failing row stops the call with
			   // an exception.
			   adapter.Update(table);
		  }
		  /// <summary>
		  /// Starts the adapter chain for tblConfig_Traffic_AttendantGroup with a new, unopened
		  /// connection that the adapter's user must dispose.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantGroupAdapter() {return Get_tblConfig_Traffic_AttendantGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);}
		  /// <summary>
		  /// Passes a null transaction, so the commands run on the given connection outside any
		  /// transaction.
		  /// </summary>
		  public static SqlDataAdapter Get_tblConfig_Traffic_AttendantGroupAdapter(SqlConnection connection) {return Get_tblConfig_Traffic_AttendantGroupAdapter(connection,null);}
    }
}
