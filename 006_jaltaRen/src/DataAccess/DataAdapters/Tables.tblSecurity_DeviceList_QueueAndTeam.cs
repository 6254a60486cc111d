/*
 * Builds SqlDataAdapter objects that read and write link tables pairing a device list with another
 * entity (a web callback queue group, a queue group, a team or a trunk group), each keyed by two
 * uniqueidentifier columns. For each table a Get…Adapter overload with connection and transaction
 * sets up the select, insert, update and delete commands, and the shorter overloads supply a new
 * connection from ConnectionUtilty.GetConnectionString() or a null transaction. The Update_
 * methods funnel into a two-argument form that calls adapter.Update, which sends each changed
 * DataRow to the matching command. The one-argument Update_ overloads dispose the adapter and its
 * connection, while overloads given a connection leave it and its transaction to the caller.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Builds the adapter for the device list to web callback queue group link table. All four
		/// commands share the given connection and transaction, either of which may be null, and
		/// nothing is opened or executed here. The pair FKDeviceList, FKIQueueWebCallbackQueueGroup
		/// acts as the row key in every write statement, while Pkey is written like an ordinary
		/// column.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// No command builder is used, and every command text and parameter list is written out
			// by hand. A new column must therefore be added to the select, to both upsert texts
			// and to both parameter lists.
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// The select has no WHERE clause, so filling from this adapter loads every row of the
			// table.
			adapter.SelectCommand.CommandText = "SELECT [FKDeviceList], [FKIQueueWebCallbackQueueGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Insert is an upsert keyed on the two foreign keys. For a new row (D, Q) when (D, Q)
			// already exists, the IF EXISTS branch overwrites Pkey, the dates and the user names
			// instead of failing on a duplicate; otherwise the INSERT adds the row. Under the
			// default ANSI null setting a NULL key matches nothing, so such a row always takes the
			// INSERT branch.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKDeviceList] , [FKIQueueWebCallbackQueueGroup] FROM [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup) UPDATE [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup ELSE INSERT INTO [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] ([FKDeviceList], [FKIQueueWebCallbackQueueGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKIQueueWebCallbackQueueGroup, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter binds by source column name to the row's current value.
			// UniqueIdentifier takes 16 bytes and DateTime takes 8.
			SqlParameter parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			// With Size 255 on the NVarChar parameters, a longer CreatedBy or ModifiedBy value is
			// cut to 255 characters when it is sent.
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Update first deletes the row stored under the original key pair, but only when the
			// key changed, and then runs the same upsert as the insert text. Example: a row read
			// as (D1, Q1) and edited to (D1, Q2) deletes (D1, Q1), because NOT (D1 = D1 AND Q1 =
			// Q2) is true, and then updates or inserts (D1, Q2). With an unchanged key the NOT
			// clause is false, nothing is deleted and the upsert updates the row in place.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] WHERE [FKDeviceList] = @Original_FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @Original_FKIQueueWebCallbackQueueGroup AND NOT ([FKDeviceList] = @FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup); IF EXISTS(SELECT [FKDeviceList] , [FKIQueueWebCallbackQueueGroup] FROM [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup) UPDATE [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup ELSE INSERT INTO [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] ([FKDeviceList], [FKIQueueWebCallbackQueueGroup], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKIQueueWebCallbackQueueGroup, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// These seven parameters carry current values and feed the upsert part of the update
			// text.
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// The Original_ parameters read DataRowVersion.Original, the key values the row had
			// when it was loaded or last accepted. This lets the delete step find the stored row
			// even after its keys were edited in the DataTable.
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "FKDeviceList", DataRowVersion.Original, null));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "FKIQueueWebCallbackQueueGroup", DataRowVersion.Original, null));
			// Delete removes the one row matching the key pair. If no row matches, the adapter
			// sees zero affected rows and, unless ContinueUpdateOnError is set, throws
			// DBConcurrencyException and stops processing the remaining rows.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// Only the two key columns take part in the match, so the other column values of a
			// deleted row are ignored.
			parameter = adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			return adapter;
		}
		/// <summary>
		/// Writes the table's changes through the adapter from the parameterless overload. The
		/// using blocks then dispose the adapter and the connection held by its select command.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter();
			// Disposing the connection here closes it whether Update returns or throws.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members(table, adapter);
			}
		}
		/// <summary>
		/// Runs on the caller's connection and transaction. Nothing here opens, commits or disposes
		/// them, so commit, rollback and the connection's lifetime stay with the caller. A non-null
		/// transaction must belong to that same connection, or SqlClient rejects the commands when
		/// they run.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_MembersAdapter(connection, transaction);
			Update_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members(table, adapter);
		}
		/// <summary>
		/// Shared end point of the Update_ overloads. It accepts any adapter, so an adapter built
		/// elsewhere needs commands whose parameters match this table's columns.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members(DataTable table, SqlDataAdapter adapter)
		{
			// adapter.Update picks a command from each row's RowState: Added rows use the insert
			// text, Modified rows the update text and Deleted rows the delete text, while
			// Unchanged rows are skipped. If the connection is closed, Update opens it for the
			// call and closes it again. Each row that succeeds is accepted, so its current values
			// become its new original values.
			adapter.Update(table);
		}
		/// <summary>
		/// Builds the queue group adapter on a new, unopened connection with no transaction.
		/// Disposing that connection is left to whoever receives the adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter()
		{
			return Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Uses the caller's connection without a transaction, so each statement commits on its
		/// own.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter(SqlConnection connection)
		{
			return Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter(connection, null);
		}
		/// <summary>
		/// Same command shapes as the web callback queue group adapter, for the table keyed by
		/// FKQueueGroup and FKDeviceList. In these statements FKQueueGroup is listed first, which
		/// has no effect on matching.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Column order in the select sets the column order of a table filled by this adapter.
			// The write commands bind by column name, so they do not depend on that order.
			adapter.SelectCommand.CommandText = "SELECT [FKQueueGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_QueueGroup_Members";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Example: adding a row (G, D) when the table already holds (G, D) makes IF EXISTS
			// true. Pkey, both dates and both user names are then overwritten with this row's
			// values, including CreatedOn and CreatedBy.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKQueueGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_QueueGroup_Members] WHERE [FKQueueGroup] = @FKQueueGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_QueueGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKQueueGroup] = @FKQueueGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_QueueGroup_Members] ([FKQueueGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKQueueGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// SqlClient binds parameters by name, so the order in which they are added need not
			// follow their order in the text.
			SqlParameter parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// The update text is the insert text preceded by a delete of the original pair, so
			// unless a key changed, the row state decides only which command object is used.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_QueueGroup_Members] WHERE [FKQueueGroup] = @Original_FKQueueGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKQueueGroup] = @FKQueueGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKQueueGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_QueueGroup_Members] WHERE [FKQueueGroup] = @FKQueueGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_QueueGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKQueueGroup] = @FKQueueGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_QueueGroup_Members] ([FKQueueGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKQueueGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// These two are the only parameters that read the original row version; every other
			// parameter reads current values. Only Modified rows reach this command, and such rows
			// always have an original version to read.
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKQueueGroup", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "FKQueueGroup", DataRowVersion.Original, null));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "FKDeviceList", DataRowVersion.Original, null));
			// The delete matches on both keys, so a removed membership is identified only by its
			// (FKQueueGroup, FKDeviceList) pair.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_QueueGroup_Members] WHERE [FKQueueGroup] = @FKQueueGroup AND [FKDeviceList] = @FKDeviceList";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			parameter = adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
			parameter = adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			return adapter;
		}
		/// <summary>
		/// Uses the parameterless overload, so the connection is new and the transaction is null.
		/// Each row's statement commits separately, and an exception part way through leaves the
		/// rows already sent saved.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_QueueGroup_Members(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter();
			// The nested using statements dispose in reverse order: the adapter first, then the
			// connection that all four commands share.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_DeviceList_QueueGroup_Members(table, adapter);
			}
		}
		/// <summary>
		/// To save this table's changes in one transaction with other tables, pass the same
		/// connection and transaction to each Update_ overload.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_QueueGroup_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_QueueGroup_MembersAdapter(connection, transaction);
			Update_tblSecurity_DeviceList_QueueGroup_Members(table, adapter);
		}
		/// <summary>
		/// Update's count of processed rows is discarded here; failures reach the caller only as
		/// exceptions.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_QueueGroup_Members(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		/// <summary>
		/// Team adapter on a new connection from the connection string, with no transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_Team_MembersAdapter()
		{
			return Get_tblSecurity_DeviceList_Team_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		public static SqlDataAdapter Get_tblSecurity_DeviceList_Team_MembersAdapter(SqlConnection connection)
		{
			return Get_tblSecurity_DeviceList_Team_MembersAdapter(connection, null);
		}
		/// <summary>
		/// Team link table adapter, with the same upsert and key-move statements as the other two,
		/// keyed by FKTeam and FKDeviceList.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_Team_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			adapter.SelectCommand.CommandText = "SELECT [FKTeam], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_Team_Members";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Because the insert overwrites on a matching pair, saving the same team membership
			// twice leaves one row holding the later values instead of raising a key violation.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKTeam] , [FKDeviceList] FROM [tblSecurity_DeviceList_Team_Members] WHERE [FKTeam] = @FKTeam AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_Team_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKTeam] = @FKTeam AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_Team_Members] ([FKTeam], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKTeam, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			SqlParameter parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			parameter = adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// If a row's FKTeam changes from T1 to T2, the delete removes (T1, D) and the upsert
			// writes (T2, D). If (T2, D) already existed, it is overwritten, and the table still
			// holds a single row for that pair.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_Team_Members] WHERE [FKTeam] = @Original_FKTeam AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKTeam] = @FKTeam AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKTeam] , [FKDeviceList] FROM [tblSecurity_DeviceList_Team_Members] WHERE [FKTeam] = @FKTeam AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_Team_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKTeam] = @FKTeam AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_Team_Members] ([FKTeam], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKTeam, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Original values come from the DataRow itself. A row whose edits were already
			// accepted before saving carries its new keys as originals, so the delete step then
			// removes nothing.
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKTeam", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "FKTeam", DataRowVersion.Original, null));
			parameter = adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "FKDeviceList", DataRowVersion.Original, null));
			// Team memberships are deleted by pair alone, and a pair absent from the table ends in
			// the adapter's zero-rows concurrency exception.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_Team_Members] WHERE [FKTeam] = @FKTeam AND [FKDeviceList] = @FKDeviceList";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			parameter = adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
			parameter = adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			return adapter;
		}
		/// <summary>
		/// One-call save of team memberships: builds an adapter on its own connection, applies the
		/// changes and disposes both.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_Team_Members(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_Team_MembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_DeviceList_Team_Members(table, adapter);
			}
		}
		/// <summary>
		/// Team save on the caller's connection and transaction, which stay open and uncommitted
		/// afterwards.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_Team_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_Team_MembersAdapter(connection, transaction);
			Update_tblSecurity_DeviceList_Team_Members(table, adapter);
		}
		/// <summary>
		/// Applies the table's pending changes through the given adapter's commands.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_Team_Members(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		/// <summary>
		/// Trunk group adapter on a new connection from the connection string with no transaction,
		/// forwarded to the connection-and-transaction overload.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter()
		{
			return Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Trunk group adapter on the caller's connection, forwarded with a null transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter(SqlConnection connection)
		{
			return Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter(connection, null);
		}
	}
}
