/*
 * Builds SqlDataAdapter objects that write the rows of a DataTable back to SQL Server tables, and
 * runs them. For the employee and preferences tables, the overloads of Get_...Adapter all lead to
 * a three-argument builder. That builder attaches a SELECT command, a DELETE by Pkey, and insert
 * and update commands that carry the same exists-then-update-else-insert batch, all bound to one
 * connection and transaction. The Update_... overloads pass a DataTable to SqlDataAdapter.Update,
 * which sends each added, modified or deleted row through the matching command. The no-argument
 * paths create and dispose their own connection, while the connection-and-transaction paths leave
 * opening, committing and disposal to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
        /// <summary>
        /// Writes pending row changes in a standalone call: the adapter's connection is disposed
        /// when the call returns, even if Update throws.
        /// </summary>
        public static void Update_tblConfig_Attributes_Mitai_Queue(DataTable table)
        {
            // The connection is taken from the returned adapter's SelectCommand, so this method
            // relies on that getter creating the connection itself.
            SqlDataAdapter adapter = Get_tblConfig_Attributes_Mitai_QueueAdapter();

            // Disposing the connection here suits the no-argument getter only, which creates a
            // connection no caller holds. The adapter is disposed first, then the connection,
            // because nested using blocks unwind in reverse order.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Calls the two-argument overload, which simply calls Update on the adapter.
                Update_tblConfig_Attributes_Mitai_Queue(table, adapter);
            }
        }

        /// <summary>
        /// Enlists the write in the caller's transaction. The caller still owns the connection and
        /// the transaction, so nothing is disposed here and any commit or rollback is left to the
        /// caller.
        /// </summary>
        public static void Update_tblConfig_Attributes_Mitai_Queue(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // SqlClient refuses to run a command on a connection that has a pending local
            // transaction unless the command's Transaction is set, so the getter copies the
            // transaction onto every command.
            SqlDataAdapter adapter = Get_tblConfig_Attributes_Mitai_QueueAdapter(connection, transaction);

            Update_tblConfig_Attributes_Mitai_Queue(table, adapter);
        }

        /// <summary>
        /// The shared end point for the Mitai queue overloads. A caller may pass an adapter it has
        /// built or adjusted itself.
        /// </summary>
        public static void Update_tblConfig_Attributes_Mitai_Queue(DataTable table, SqlDataAdapter adapter)
        {
            // SqlDataAdapter.Update opens a closed connection for the call and closes it
            // afterwards, and it leaves an open connection open. It skips Unchanged rows and
            // accepts the changes of each row that succeeds.
            adapter.Update(table);
        }
		/// <summary>
		/// Convenience overload: the adapter gets a new, unopened connection and no transaction.
		/// Whoever calls it owns that connection; the one-argument
		/// Update_tblConfig_Attributes_User_Employee disposes it through SelectCommand.Connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_User_EmployeeAdapter()
		{
			// The connection string comes from ConnectionUtilty. The connection is only
			// constructed here; Fill or Update opens it when needed.
			return Get_tblConfig_Attributes_User_EmployeeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// For callers that share a connection but not a transaction. The null transaction means
		/// the commands run outside any local transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_User_EmployeeAdapter(SqlConnection connection)
		{
			return Get_tblConfig_Attributes_User_EmployeeAdapter(connection, null);
		}

		/// <summary>
		/// Wires all four adapter commands to one connection and one transaction, so a Fill and a
		/// later Update made with this adapter hit the same session. A null transaction is allowed
		/// and leaves the commands outside any transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_User_EmployeeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// The adapter is built by hand, not through SqlCommandBuilder, so the SQL text below
			// fully sets what Update sends for each row state.
			SqlDataAdapter adapter                  = new SqlDataAdapter();
			adapter.SelectCommand                   = new SqlCommand();
			adapter.InsertCommand                   = new SqlCommand();
			adapter.UpdateCommand                   = new SqlCommand();
			adapter.DeleteCommand                   = new SqlCommand();

            // Lists every column that the insert and update parameters bind. A table filled
            // through this command therefore has the source columns that Update reads by name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [LoginUserName], [Password], [Created], [LastLogin], [FKRealtimeSite], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPrinter], [PrintLocally], [UseEmpEmailForReportDistribution], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [ForceChangePassword], [FailedLoginAttemptCount] FROM tblConfig_Attributes_User_Employee";
			adapter.SelectCommand.CommandType       = CommandType.Text;
			// The SELECT shares the connection with the write commands. Disposing
			// adapter.SelectCommand.Connection therefore releases the connection for all four
			// commands.
			adapter.SelectCommand.Connection        = connection;
            // Setting the transaction on the SELECT as well keeps a Fill inside the same
            // transaction as the writes when one is given.
            adapter.SelectCommand.Transaction       = transaction;

            // An upsert batch. If a row arrives as Added but its Pkey already exists, for example
            // Pkey G inserted earlier in the same session, the IF EXISTS branch updates the row
            // instead of raising a primary-key violation. Each branch touches one row, so Update
            // never sees a zero-row result from this command.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_User_Employee] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_User_Employee] SET [LoginUserName] = @LoginUserName, [Password] = @Password, [Created] = @Created, [LastLogin] = @LastLogin, [FKRealtimeSite] = @FKRealtimeSite, [FKSecurityRole] = @FKSecurityRole, [FKEmployee] = @FKEmployee, [MailServer] = @MailServer, [PreferredPrinter] = @PreferredPrinter, [PrintLocally] = @PrintLocally, [UseEmpEmailForReportDistribution] = @UseEmpEmailForReportDistribution, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [TemporaryPasswordCreated] = @TemporaryPasswordCreated, [ForceChangePassword] = @ForceChangePassword, [FailedLoginAttemptCount] = @FailedLoginAttemptCount WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_User_Employee] ([Pkey], [LoginUserName], [Password], [Created], [LastLogin], [FKRealtimeSite], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPrinter], [PrintLocally], [UseEmpEmailForReportDistribution], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [ForceChangePassword], [FailedLoginAttemptCount]) VALUES (@Pkey, @LoginUserName, @Password, @Created, @LastLogin, @FKRealtimeSite, @FKSecurityRole, @FKEmployee, @MailServer, @PreferredPrinter, @PrintLocally, @UseEmpEmailForReportDistribution, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @TemporaryPasswordCreated, @ForceChangePassword, @FailedLoginAttemptCount);";
            adapter.InsertCommand.CommandType       = CommandType.Text;
            adapter.InsertCommand.Connection        = connection;
            adapter.InsertCommand.Transaction       = transaction;
            // The four-argument SqlParameter constructor binds each parameter to the named
            // DataTable column as its source. Update fills it from the row's current value, and a
            // DBNull value is sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LoginUserName", SqlDbType.NVarChar, 50, "LoginUserName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 50, "Password"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastLogin", SqlDbType.DateTime, 8, "LastLogin"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealtimeSite", SqlDbType.UniqueIdentifier, 16, "FKRealtimeSite"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSecurityRole", SqlDbType.UniqueIdentifier, 16, "FKSecurityRole"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MailServer", SqlDbType.NVarChar, 100, "MailServer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PreferredPrinter", SqlDbType.NVarChar, 200, "PreferredPrinter"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PrintLocally", SqlDbType.Bit, 1, "PrintLocally"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@UseEmpEmailForReportDistribution", SqlDbType.Int, 4, "UseEmpEmailForReportDistribution"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TemporaryPasswordCreated", SqlDbType.DateTime, 8, "TemporaryPasswordCreated"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ForceChangePassword", SqlDbType.Bit, 1, "ForceChangePassword"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FailedLoginAttemptCount", SqlDbType.Int, 4, "FailedLoginAttemptCount"));

            // Same text as the insert batch. A Modified row whose Pkey was deleted from the
            // database in the meantime is inserted again, not reported as a concurrency conflict,
            // because the WHERE clause checks only Pkey and no original values.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_User_Employee] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_User_Employee] SET [LoginUserName] = @LoginUserName, [Password] = @Password, [Created] = @Created, [LastLogin] = @LastLogin, [FKRealtimeSite] = @FKRealtimeSite, [FKSecurityRole] = @FKSecurityRole, [FKEmployee] = @FKEmployee, [MailServer] = @MailServer, [PreferredPrinter] = @PreferredPrinter, [PrintLocally] = @PrintLocally, [UseEmpEmailForReportDistribution] = @UseEmpEmailForReportDistribution, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [TemporaryPasswordCreated] = @TemporaryPasswordCreated, [ForceChangePassword] = @ForceChangePassword, [FailedLoginAttemptCount] = @FailedLoginAttemptCount WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_User_Employee] ([Pkey], [LoginUserName], [Password], [Created], [LastLogin], [FKRealtimeSite], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPrinter], [PrintLocally], [UseEmpEmailForReportDistribution], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [ForceChangePassword], [FailedLoginAttemptCount]) VALUES (@Pkey, @LoginUserName, @Password, @Created, @LastLogin, @FKRealtimeSite, @FKSecurityRole, @FKEmployee, @MailServer, @PreferredPrinter, @PrintLocally, @UseEmpEmailForReportDistribution, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @TemporaryPasswordCreated, @ForceChangePassword, @FailedLoginAttemptCount);";
            adapter.UpdateCommand.CommandType       = CommandType.Text;
            adapter.UpdateCommand.Connection        = connection;
            adapter.UpdateCommand.Transaction       = transaction;
            // The parameter list repeats the insert list one for one. If a column is added, it
            // must be added to the SELECT, both SQL batches and both parameter lists.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LoginUserName", SqlDbType.NVarChar, 50, "LoginUserName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 50, "Password"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastLogin", SqlDbType.DateTime, 8, "LastLogin"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealtimeSite", SqlDbType.UniqueIdentifier, 16, "FKRealtimeSite"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSecurityRole", SqlDbType.UniqueIdentifier, 16, "FKSecurityRole"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MailServer", SqlDbType.NVarChar, 100, "MailServer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PreferredPrinter", SqlDbType.NVarChar, 200, "PreferredPrinter"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PrintLocally", SqlDbType.Bit, 1, "PrintLocally"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UseEmpEmailForReportDistribution", SqlDbType.Int, 4, "UseEmpEmailForReportDistribution"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TemporaryPasswordCreated", SqlDbType.DateTime, 8, "TemporaryPasswordCreated"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ForceChangePassword", SqlDbType.Bit, 1, "ForceChangePassword"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FailedLoginAttemptCount", SqlDbType.Int, 4, "FailedLoginAttemptCount"));

            // Deletes by primary key alone. If no row has that Pkey, the command affects zero
            // rows, and SqlDataAdapter.Update by default throws DBConcurrencyException for that
            // row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_User_Employee] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType       = CommandType.Text;
            adapter.DeleteCommand.Connection        = connection;
            adapter.DeleteCommand.Transaction       = transaction;
            // Bound to the Pkey column. For a Deleted row, Update reads the original row version,
            // since a deleted row has no current values.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The adapter is returned unopened and not executed. Disposing it and its connection
			// falls to the caller or to the Update_ wrappers.
			return adapter;
		}

		/// <summary>
		/// Standalone write: it builds the adapter with a new connection and disposes both when
		/// done. Each call opens its own connection, so several calls do not share a transaction.
		/// </summary>
		public static void Update_tblConfig_Attributes_User_Employee(DataTable table)
		{
            SqlDataAdapter adapter = Get_tblConfig_Attributes_User_EmployeeAdapter();

            // Disposal is safe because this method created the connection through the no-argument
            // getter, and no other code refers to it.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Attributes_User_Employee(table, adapter);
            }
		}

		/// <summary>
		/// Use this overload to group this table's writes with other work in one transaction. The
		/// connection passed in must be the one the transaction belongs to.
		/// </summary>
		public static void Update_tblConfig_Attributes_User_Employee(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_Attributes_User_EmployeeAdapter(connection, transaction);

            Update_tblConfig_Attributes_User_Employee(table, adapter);
		}

		/// <summary>
		/// Processes rows in the table's order. If a command throws, the rows before it have
		/// already been sent and accepted, unless the caller rolls back the surrounding
		/// transaction.
		/// </summary>
		public static void Update_tblConfig_Attributes_User_Employee(DataTable table, SqlDataAdapter adapter)
		{
            // Returns the affected-row count, which is discarded here. A failure surfaces only as
            // an exception.
            adapter.Update(table);
		}
		/// <summary>
		/// Preferences counterpart of the employee getter: it creates a connection owned by the
		/// caller and uses no transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_User_PreferencesAdapter()
		{
			return Get_tblConfig_Attributes_User_PreferencesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblConfig_Attributes_User_PreferencesAdapter(SqlConnection connection)
		{
			return Get_tblConfig_Attributes_User_PreferencesAdapter(connection, null);
		}

		/// <summary>
		/// Same shape as the employee builder but with eleven columns. The insert and update
		/// commands again share one upsert batch keyed on Pkey.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_User_PreferencesAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter                  = new SqlDataAdapter();
			adapter.SelectCommand                   = new SqlCommand();
			adapter.InsertCommand                   = new SqlCommand();
			adapter.UpdateCommand                   = new SqlCommand();
			adapter.DeleteCommand                   = new SqlCommand();

            // The column list must stay in step with the parameter lists below. Update reads each
            // value by source-column name, so a column missing from the filled table fails when
            // Update runs.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_User_Preferences";
			adapter.SelectCommand.CommandType       = CommandType.Text;
			adapter.SelectCommand.Connection        = connection;
            adapter.SelectCommand.Transaction       = transaction;

            // Upsert batch. A row keyed by an existing Pkey is overwritten in every listed column,
            // including CreatedOn and CreatedBy, with the values the DataTable holds.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_User_Preferences] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_User_Preferences] SET [FKUser] = @FKUser, [FKLanguage] = @FKLanguage, [ItemsToList] = @ItemsToList, [HammerEmployeeAssociation] = @HammerEmployeeAssociation, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_User_Preferences] ([Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKUser, @FKLanguage, @ItemsToList, @HammerEmployeeAssociation, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType       = CommandType.Text;
            adapter.InsertCommand.Connection        = connection;
            adapter.InsertCommand.Transaction       = transaction;
            // FKUser is bound like the other keys. Only Pkey decides whether the batch updates or
            // inserts.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            // FKLanguage and ItemsToList are sent as 4-byte ints, while FKUser is a
            // uniqueidentifier. The DataTable columns must hold values that convert to these
            // types.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ItemsToList", SqlDbType.Int, 4, "ItemsToList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HammerEmployeeAssociation", SqlDbType.Bit, 1, "HammerEmployeeAssociation"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Duplicate of the insert text, so Added and Modified rows follow the same upsert
            // path.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_User_Preferences] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_User_Preferences] SET [FKUser] = @FKUser, [FKLanguage] = @FKLanguage, [ItemsToList] = @ItemsToList, [HammerEmployeeAssociation] = @HammerEmployeeAssociation, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_User_Preferences] ([Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKUser, @FKLanguage, @ItemsToList, @HammerEmployeeAssociation, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType       = CommandType.Text;
            adapter.UpdateCommand.Connection        = connection;
            adapter.UpdateCommand.Transaction       = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ItemsToList", SqlDbType.Int, 4, "ItemsToList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HammerEmployeeAssociation", SqlDbType.Bit, 1, "HammerEmployeeAssociation"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Delete by Pkey alone. A Pkey with no matching row affects zero rows, which Update
            // reports as DBConcurrencyException by default.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_User_Preferences] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType       = CommandType.Text;
            adapter.DeleteCommand.Connection        = connection;
            adapter.DeleteCommand.Transaction       = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// Standalone preferences write that opens, uses and disposes a private connection.
		/// </summary>
		public static void Update_tblConfig_Attributes_User_Preferences(DataTable table)
		{
            SqlDataAdapter adapter = Get_tblConfig_Attributes_User_PreferencesAdapter();

            // Releases the connection that the no-argument getter created. The adapter, declared
            // inner, is disposed first.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Attributes_User_Preferences(table, adapter);
            }
		}

		/// <summary>
		/// Transactional variant: it creates no resources the caller does not control, and it
		/// disposes nothing.
		/// </summary>
		public static void Update_tblConfig_Attributes_User_Preferences(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_Attributes_User_PreferencesAdapter(connection, transaction);

            Update_tblConfig_Attributes_User_Preferences(table, adapter);
		}

		/// <summary>
		/// Shared end point for the preferences overloads. The adapter's commands decide which
		/// connection and transaction are used.
		/// </summary>
		public static void Update_tblConfig_Attributes_User_Preferences(DataTable table, SqlDataAdapter adapter)
		{
            adapter.Update(table);
		}
		/// <summary>
		/// Same convenience pattern for the billing period option table: a new connection from
		/// ConnectionUtilty and no transaction, owned by the caller.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CA_BillingPeriodOptionAdapter()
		{
			// The connection is created unopened and passed down the overload chain with a null
			// transaction.
			return Get_tblConfig_CA_BillingPeriodOptionAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Shares the caller's connection and passes a null transaction, so the commands run
		/// outside any local transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CA_BillingPeriodOptionAdapter(SqlConnection connection)
		{
			// Hands off to the connection-and-transaction overload, which builds the commands.
			return Get_tblConfig_CA_BillingPeriodOptionAdapter(connection, null);
		}
	}
}
