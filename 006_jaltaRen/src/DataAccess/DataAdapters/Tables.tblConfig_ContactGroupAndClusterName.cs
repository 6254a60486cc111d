/*
 * Builds SqlDataAdapters that read and write three tables (contact groups, contact group members
 * and cluster names), plus the first entry points for a computer table, and pushes changed
 * DataTable rows back through them. Each table follows one pattern: a full factory wires SELECT,
 * INSERT, UPDATE and DELETE commands to one connection and optional transaction, shorter overloads
 * fill in defaults, and three Update overloads hand a DataTable to SqlDataAdapter.Update. Inserts
 * and updates share one upsert statement keyed on Pkey, so a row is saved whether or not that key
 * already exists. Callers either pass their own connection and transaction, or let the
 * single-argument Update open and dispose its own connection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Every command gets the same connection and transaction, so a row save can join a
		/// caller's open transaction; passing null for the transaction runs each command on its
		/// own.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ContactGroupAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter Adapter = new SqlDataAdapter();

			// All four commands are created up front because SqlDataAdapter.Update throws when it
			// meets an added, modified or deleted row whose matching command is missing.
			Adapter.SelectCommand = new SqlCommand();
			Adapter.InsertCommand = new SqlCommand();
			Adapter.UpdateCommand = new SqlCommand();
			Adapter.DeleteCommand = new SqlCommand();

			// Lists every column with no WHERE clause, so a Fill loads the whole table; the
			// parameters below bind by these same column names.
			Adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Description], [FKUser], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_ContactGroup";
			Adapter.SelectCommand.CommandType = CommandType.Text;
			Adapter.SelectCommand.Connection = connection;
			Adapter.SelectCommand.Transaction = transaction;

			// The insert text is an upsert. If a row with this Pkey already exists it is
			// overwritten, otherwise it is inserted, so re-sending an added row does not hit a
			// duplicate-key error.
			Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ContactGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ContactGroup] SET [Name] = @Name, [Description] = @Description, [FKUser] = @FKUser, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ContactGroup] ([Pkey], [Name], [Description], [FKUser], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Description, @FKUser, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			Adapter.InsertCommand.CommandType = CommandType.Text;
			Adapter.InsertCommand.Connection = connection;
			Adapter.InsertCommand.Transaction = transaction;
			// The fourth argument is the DataTable source column. Update copies each row's value
			// from that column into the parameter, so a renamed column in the DataTable would
			// break the binding.
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Name and Description are sized 50 characters. A SqlParameter with a fixed Size
			// truncates longer strings before sending, so text past 50 characters is cut rather
			// than rejected.
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
			// The DateTime size of 8 matches SQL Server's 8-byte datetime storage.
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// The text is the same as the insert text, so a modified row whose Pkey is no longer
			// in the table is inserted again instead of updating zero rows.
			Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ContactGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ContactGroup] SET [Name] = @Name, [Description] = @Description, [FKUser] = @FKUser, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ContactGroup] ([Pkey], [Name], [Description], [FKUser], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Description, @FKUser, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			Adapter.UpdateCommand.CommandType = CommandType.Text;
			Adapter.UpdateCommand.Connection = connection;
			Adapter.UpdateCommand.Transaction = transaction;
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// Deletes match on Pkey alone, with no check of the other columns, so a delete
			// succeeds even if another writer changed the row first.
			Adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ContactGroup] WHERE [Pkey] = @Pkey";
			Adapter.DeleteCommand.CommandType = CommandType.Text;
			Adapter.DeleteCommand.Connection = connection;
			Adapter.DeleteCommand.Transaction = transaction;
			// Only the key is bound, because the statement needs nothing else. If the row is
			// already gone, zero rows are affected, and with default settings Update raises a
			// concurrency exception.
			Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The caller owns the returned adapter and the connection it was given. Nothing here
			// opens or disposes them.
			return Adapter;
		}

		/// <summary>
		/// Self-contained save: gets an adapter from the parameterless factory and disposes it when
		/// done.
		/// </summary>
		public static void Update_tblConfig_ContactGroup(DataTable table)
		{
			SqlDataAdapter Adapter = Get_tblConfig_ContactGroupAdapter();
			// The select command's connection is the one every command shares, so disposing it
			// releases the connection for the whole adapter. Update opens a closed connection
			// itself and closes it again afterwards.
			using (Adapter.SelectCommand.Connection)
			using (Adapter)
			{
				// Runs with no transaction. Rows saved before a failing row stay committed.
				Update_tblConfig_ContactGroup(table, Adapter);
			}
		}

		/// <summary>
		/// Use this overload when the save must commit or roll back with other work. The
		/// transaction must belong to the given connection, or executing the commands will fail.
		/// </summary>
		public static void Update_tblConfig_ContactGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter Adapter = Get_tblConfig_ContactGroupAdapter(connection, transaction);
			// The adapter is not disposed here, and the connection and transaction stay open for
			// the caller to commit, roll back and close.
			Update_tblConfig_ContactGroup(table, Adapter);
		}

		/// <summary>
		/// Lets callers reuse one configured adapter, for example after changing its commands or
		/// handlers.
		/// </summary>
		public static void Update_tblConfig_ContactGroup(DataTable table, SqlDataAdapter adapter)
		{
			// Sends added rows through InsertCommand, modified rows through UpdateCommand and
			// deleted rows through DeleteCommand. Successful rows have their changes accepted, and
			// the first failing row stops the call by default.
			adapter.Update(table);
		}


		/// <summary>
		/// Opens nothing. It only creates a connection from ConnectionUtilty's connection string,
		/// which the caller or the single-argument Update must dispose.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ContactGroupMembersAdapter()
		{
			return Get_tblConfig_ContactGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Same as the full factory with no transaction. The commands run on the given connection
		/// one by one.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ContactGroupMembersAdapter(SqlConnection connection)
		{
			return Get_tblConfig_ContactGroupMembersAdapter(connection, null);
		}

		/// <summary>
		/// Same pattern as the contact group factory, but this table has no site column. Each
		/// member row links one contact group to a contact and an employee by their Guid keys.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ContactGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter Adapter = new SqlDataAdapter();

			Adapter.SelectCommand = new SqlCommand();
			Adapter.InsertCommand = new SqlCommand();
			Adapter.UpdateCommand = new SqlCommand();
			Adapter.DeleteCommand = new SqlCommand();

			// FKContactGroup, FKContact and FKEmployee are the columns that link a member to its
			// group, contact and employee.
			Adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKContactGroup], [FKContact], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_ContactGroupMembers";
			Adapter.SelectCommand.CommandType = CommandType.Text;
			Adapter.SelectCommand.Connection = connection;
			Adapter.SelectCommand.Transaction = transaction;

			// Upsert keyed on Pkey. The UPDATE branch rewrites all non-key columns, including the
			// link columns, so moving a member to another group is a plain update of
			// FKContactGroup.
			Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ContactGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ContactGroupMembers] SET [FKContactGroup] = @FKContactGroup, [FKContact] = @FKContact, [FKEmployee] = @FKEmployee, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ContactGroupMembers] ([Pkey], [FKContactGroup], [FKContact], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKContactGroup, @FKContact, @FKEmployee, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			Adapter.InsertCommand.CommandType = CommandType.Text;
			Adapter.InsertCommand.Connection = connection;
			Adapter.InsertCommand.Transaction = transaction;
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Every key and link column is a 16-byte uniqueidentifier, so the DataTable columns
			// must hold Guid values or DBNull.
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKContactGroup", SqlDbType.UniqueIdentifier, 16, "FKContactGroup"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKContact", SqlDbType.UniqueIdentifier, 16, "FKContact"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// The text is the same as the insert text, so added and modified rows are handled
			// alike.
			Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ContactGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ContactGroupMembers] SET [FKContactGroup] = @FKContactGroup, [FKContact] = @FKContact, [FKEmployee] = @FKEmployee, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ContactGroupMembers] ([Pkey], [FKContactGroup], [FKContact], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKContactGroup, @FKContact, @FKEmployee, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			Adapter.UpdateCommand.CommandType = CommandType.Text;
			Adapter.UpdateCommand.Connection = connection;
			Adapter.UpdateCommand.Transaction = transaction;
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKContactGroup", SqlDbType.UniqueIdentifier, 16, "FKContactGroup"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKContact", SqlDbType.UniqueIdentifier, 16, "FKContact"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Removes one membership row by its own Pkey. The linked group, contact and employee
			// rows are untouched.
			Adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ContactGroupMembers] WHERE [Pkey] = @Pkey";
			Adapter.DeleteCommand.CommandType = CommandType.Text;
			Adapter.DeleteCommand.Connection = connection;
			Adapter.DeleteCommand.Transaction = transaction;
			Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return Adapter;
		}

		/// <summary>
		/// Like the contact group save: it uses a fresh connection and no transaction, and both the
		/// connection and the adapter are disposed when it returns or throws.
		/// </summary>
		public static void Update_tblConfig_ContactGroupMembers(DataTable table)
		{
			SqlDataAdapter Adapter = Get_tblConfig_ContactGroupMembersAdapter();
			// Disposing the shared connection here also covers the insert, update and delete
			// commands, which point at the same object.
			using (Adapter.SelectCommand.Connection)
			using (Adapter)
			{
				Update_tblConfig_ContactGroupMembers(table, Adapter);
			}
		}

		/// <summary>
		/// This overload leaves the adapter undisposed and the connection and transaction in the
		/// caller's hands.
		/// </summary>
		public static void Update_tblConfig_ContactGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter Adapter = Get_tblConfig_ContactGroupMembersAdapter(connection, transaction);
			Update_tblConfig_ContactGroupMembers(table, Adapter);
		}

		/// <summary>
		/// Only the DataTable's row states decide which command runs, so rows whose state is
		/// Unchanged are skipped.
		/// </summary>
		public static void Update_tblConfig_ContactGroupMembers(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}


		/// <summary>
		/// Creates a new, unopened connection with no transaction for the cluster name table.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_ClusterNameAdapter()
		{
			// The connection created here is owned by whoever receives the adapter.
			return Get_tblEnterprise_ClusterNameAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblEnterprise_ClusterNameAdapter(SqlConnection connection)
		{
			return Get_tblEnterprise_ClusterNameAdapter(connection, null);
		}

		/// <summary>
		/// Cluster names are the smallest of the three shapes: a key, a name and the audit columns
		/// shared by all the tables.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_ClusterNameAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter Adapter = new SqlDataAdapter();

			Adapter.SelectCommand = new SqlCommand();
			Adapter.InsertCommand = new SqlCommand();
			Adapter.UpdateCommand = new SqlCommand();
			Adapter.DeleteCommand = new SqlCommand();

			// Eight columns. A DataTable filled from this query matches the parameter mappings
			// below.
			Adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterprise_ClusterName";
			Adapter.SelectCommand.CommandType = CommandType.Text;
			Adapter.SelectCommand.Connection = connection;
			Adapter.SelectCommand.Transaction = transaction;

			// Upsert keyed on Pkey, as for the other tables. The ELSE INSERT branch needs a
			// caller-supplied Pkey, because the statement generates none.
			Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterprise_ClusterName] WHERE [Pkey] = @Pkey) UPDATE [tblEnterprise_ClusterName] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterprise_ClusterName] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			Adapter.InsertCommand.CommandType = CommandType.Text;
			Adapter.InsertCommand.Connection = connection;
			Adapter.InsertCommand.Transaction = transaction;
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Name here is sized 255, unlike the 50-character names in the contact group table, so
			// longer strings are truncated at 255 only.
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// The text is the same as the insert text, so an update for a missing key inserts the
			// row.
			Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterprise_ClusterName] WHERE [Pkey] = @Pkey) UPDATE [tblEnterprise_ClusterName] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterprise_ClusterName] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			Adapter.UpdateCommand.CommandType = CommandType.Text;
			Adapter.UpdateCommand.Connection = connection;
			Adapter.UpdateCommand.Transaction = transaction;
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Key-only delete, with the same zero-rows behaviour as the other delete commands.
			Adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterprise_ClusterName] WHERE [Pkey] = @Pkey";
			Adapter.DeleteCommand.CommandType = CommandType.Text;
			Adapter.DeleteCommand.Connection = connection;
			Adapter.DeleteCommand.Transaction = transaction;
			Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return Adapter;
		}

		/// <summary>
		/// Uses its own connection with no transaction, disposed on exit.
		/// </summary>
		public static void Update_tblEnterprise_ClusterName(DataTable table)
		{
			SqlDataAdapter Adapter = Get_tblEnterprise_ClusterNameAdapter();
			// The connection is disposed even if Update throws partway, but rows written before
			// the failure stay in the database.
			using (Adapter.SelectCommand.Connection)
			using (Adapter)
			{
				Update_tblEnterprise_ClusterName(table, Adapter);
			}
		}

		/// <summary>
		/// Joins the caller's transaction so the cluster name changes can roll back with other
		/// work.
		/// </summary>
		public static void Update_tblEnterprise_ClusterName(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter Adapter = Get_tblEnterprise_ClusterNameAdapter(connection, transaction);
			Update_tblEnterprise_ClusterName(table, Adapter);
		}

		/// <summary>
		/// A thin forwarder: all row routing and parameter binding happens inside
		/// SqlDataAdapter.Update.
		/// </summary>
		public static void Update_tblEnterprise_ClusterName(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}


		/// <summary>
		/// Follows the same default-filling pattern as the other tables, deferring to the
		/// three-argument factory for this table.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_ComputerAdapter()
		{
			// The new connection is closed and unowned. The receiver must dispose it or pass the
			// adapter to code that does.
			return Get_tblEnterprise_ComputerAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Forwards with a null transaction, so the commands run on the given connection without a
		/// transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_ComputerAdapter(SqlConnection connection)
		{
			return Get_tblEnterprise_ComputerAdapter(connection, null);
		}
	}
}
