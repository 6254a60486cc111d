/*
 * Builds a SqlDataAdapter that reads every row of tblSmtpServers and writes DataTable changes back
 * to it, then offers three ways to run that write. Get_tblSmtpServersAdapter wires select, insert,
 * update and delete commands to one connection and transaction. The Update_tblSmtpServers
 * overloads differ only in who supplies the adapter and who disposes it. All of them end in
 * adapter.Update, which picks the command for each row from its row state. The second region holds
 * two shorthand factories for tblStatus_ExchangeDiagnostics that fill in a default connection or a
 * null transaction and pass the call on.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters 
{
	public partial class Tables 
	{
		#region tblSmtpServersAdapter
		
		/// <summary>
		/// Creates data adapter for tblSmtpServers.
		/// </summary>
		/// <param name="connection">Database connection</param>
		/// <param name="transaction">Transaction for database</param>
		/// <returns>Data adapter instance </returns>
		public static SqlDataAdapter Get_tblSmtpServersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Each of the four commands is created before its properties are set below. Setting
			// CommandText on a command property that was never assigned would throw a
			// NullReferenceException.
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			dataAdapter.SelectCommand = new SqlCommand();
			dataAdapter.InsertCommand = new SqlCommand();
			dataAdapter.UpdateCommand = new SqlCommand();
			dataAdapter.DeleteCommand = new SqlCommand();
			
			//SELECT Command
			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [SmtpServerName], [SmtpPort], [EnableSSL], [Username], [Password], [FromEmailAddress], [IsDefault], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSMTPAutheticationRequired], [FromName], [Domain], [IncommingServerName], [IncommingServerProtocol], [IsServerActive], [MailServerName], [OutgoingConnectionTimeout], [IncommingPort], [IncommingEnableTLS], [IncommingConnectionTimeout], [IncommingUsername], [IncommingPassword], [IncommingDomain], [IncommingUserInfoSameAsOutgoingUserInfo], [IncommingFolder], [EmailAliases], [FKSite], [OAuthClientId], [OAuthTenantId], [OAuthClientSecret], [OAuthServer], [OAuthUsername], [EnableRebexTestIncomingConnectionLogs], [EnableRebexTestOutgoingConnectionLogs], [OutgoingServerProtocol], [OAuthServiceAccountKey] FROM tblSmtpServers";
			// The select has no WHERE clause, so Fill loads the whole table. Its 41 columns give
			// the DataTable the column names that the SourceColumn of every insert and update
			// parameter points at. A column dropped here cannot supply a parameter value on
			// Update.
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			// All four commands get the same connection and transaction. SqlClient rejects a
			// command run on a connection with a pending local transaction unless that command
			// carries the transaction, so all of them must be set together.
			dataAdapter.SelectCommand.Connection = connection;
			// A null transaction is allowed, and then each statement commits on its own.
			dataAdapter.SelectCommand.Transaction = transaction;
			
			//Insert Command
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSmtpServers] WHERE [Pkey] = @Pkey) UPDATE [tblSmtpServers] SET [SmtpServerName] = @SmtpServerName, [SmtpPort] = @SmtpPort, [EnableSSL] = @EnableSSL, [Username] = @Username, [Password] = @Password, [FromEmailAddress] = @FromEmailAddress, [IsDefault] = @IsDefault, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsSMTPAutheticationRequired] = @IsSMTPAutheticationRequired, [FromName] = @FromName, [Domain] = @Domain, [IncommingServerName] = @IncommingServerName, [IncommingServerProtocol] = @IncommingServerProtocol, [IsServerActive] = @IsServerActive, [MailServerName] = @MailServerName, [OutgoingConnectionTimeout] = @OutgoingConnectionTimeout, [IncommingPort] = @IncommingPort, [IncommingEnableTLS] = @IncommingEnableTLS, [IncommingConnectionTimeout] = @IncommingConnectionTimeout, [IncommingUsername] = @IncommingUsername, [IncommingPassword] = @IncommingPassword, [IncommingDomain] = @IncommingDomain, [IncommingUserInfoSameAsOutgoingUserInfo] = @IncommingUserInfoSameAsOutgoingUserInfo, [IncommingFolder] = @IncommingFolder, [EmailAliases] = @EmailAliases, [FKSite] = @FKSite, [OAuthClientId] = @OAuthClientId, [OAuthTenantId] = @OAuthTenantId, [OAuthClientSecret] = @OAuthClientSecret, [OAuthServer] = @OAuthServer, [OAuthUsername] = @OAuthUsername, [EnableRebexTestIncomingConnectionLogs] = @EnableRebexTestIncomingConnectionLogs, [EnableRebexTestOutgoingConnectionLogs] = @EnableRebexTestOutgoingConnectionLogs, [OutgoingServerProtocol] = @OutgoingServerProtocol, [OAuthServiceAccountKey] = @OAuthServiceAccountKey WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSmtpServers] ([Pkey], [SmtpServerName], [SmtpPort], [EnableSSL], [Username], [Password], [FromEmailAddress], [IsDefault], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSMTPAutheticationRequired], [FromName], [Domain], [IncommingServerName], [IncommingServerProtocol], [IsServerActive], [MailServerName], [OutgoingConnectionTimeout], [IncommingPort], [IncommingEnableTLS], [IncommingConnectionTimeout], [IncommingUsername], [IncommingPassword], [IncommingDomain], [IncommingUserInfoSameAsOutgoingUserInfo], [IncommingFolder], [EmailAliases], [FKSite], [OAuthClientId], [OAuthTenantId], [OAuthClientSecret], [OAuthServer], [OAuthUsername], [EnableRebexTestIncomingConnectionLogs], [EnableRebexTestOutgoingConnectionLogs], [OutgoingServerProtocol], [OAuthServiceAccountKey]) VALUES (@Pkey, @SmtpServerName, @SmtpPort, @EnableSSL, @Username, @Password, @FromEmailAddress, @IsDefault, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsSMTPAutheticationRequired, @FromName, @Domain, @IncommingServerName, @IncommingServerProtocol, @IsServerActive, @MailServerName, @OutgoingConnectionTimeout, @IncommingPort, @IncommingEnableTLS, @IncommingConnectionTimeout, @IncommingUsername, @IncommingPassword, @IncommingDomain, @IncommingUserInfoSameAsOutgoingUserInfo, @IncommingFolder, @EmailAliases, @FKSite, @OAuthClientId, @OAuthTenantId, @OAuthClientSecret, @OAuthServer, @OAuthUsername, @EnableRebexTestIncomingConnectionLogs, @EnableRebexTestOutgoingConnectionLogs, @OutgoingServerProtocol, @OAuthServiceAccountKey);";
			// The insert text set above is an upsert. It updates the row when its Pkey already
			// exists and inserts it otherwise. A row added in the DataTable whose key is already
			// stored therefore overwrites the stored row instead of failing on a duplicate key.
			dataAdapter.InsertCommand.CommandType = CommandType.Text;
			// Text lets the batch of IF EXISTS, UPDATE and INSERT run as one statement. No stored
			// procedure is involved.
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			// Each parameter takes its value from the DataTable column named as the fourth
			// argument, using the row's current values. @Pkey is read three times in the SQL: in
			// the EXISTS check, in the UPDATE WHERE clause and in the INSERT values.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For NVarChar parameters the size is the largest length sent. For example, a
			// 250-character server name would be cut to 200 characters instead of raising an
			// error.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SmtpServerName", SqlDbType.NVarChar, 200, "SmtpServerName"));
			// For fixed-length types such as Int, Bit and UniqueIdentifier the size argument only
			// repeats the type's storage size. It does not change the value sent.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SmtpPort", SqlDbType.Int, 4, "SmtpPort"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableSSL", SqlDbType.Bit, 1, "EnableSSL"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Username", SqlDbType.NVarChar, 100, "Username"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 200, "Password"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FromEmailAddress", SqlDbType.NVarChar, 200, "FromEmailAddress"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
			// CreatedOn and CreatedBy are written on every upsert, not only on insert. The UPDATE
			// branch overwrites them with whatever the row holds, so the row must carry the
			// original creation values.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSMTPAutheticationRequired", SqlDbType.Bit, 1, "IsSMTPAutheticationRequired"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FromName", SqlDbType.NVarChar, 100, "FromName"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Domain", SqlDbType.NVarChar, 100, "Domain"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingServerName", SqlDbType.NVarChar, 200, "IncommingServerName"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingServerProtocol", SqlDbType.NVarChar, 20, "IncommingServerProtocol"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsServerActive", SqlDbType.Bit, 1, "IsServerActive"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MailServerName", SqlDbType.NVarChar, 200, "MailServerName"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OutgoingConnectionTimeout", SqlDbType.Int, 4, "OutgoingConnectionTimeout"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingPort", SqlDbType.Int, 4, "IncommingPort"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingEnableTLS", SqlDbType.Bit, 1, "IncommingEnableTLS"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingConnectionTimeout", SqlDbType.Int, 4, "IncommingConnectionTimeout"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingUsername", SqlDbType.NVarChar, 100, "IncommingUsername"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingPassword", SqlDbType.NVarChar, 200, "IncommingPassword"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingDomain", SqlDbType.NVarChar, 100, "IncommingDomain"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingUserInfoSameAsOutgoingUserInfo", SqlDbType.Bit, 1, "IncommingUserInfoSameAsOutgoingUserInfo"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IncommingFolder", SqlDbType.NVarChar, 300, "IncommingFolder"));
			// A size of -1 maps to nvarchar(max), so EmailAliases is never cut off the way the
			// sized string parameters are.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailAliases", SqlDbType.NVarChar, -1, "EmailAliases"));
			// FKSite is sent like any other column. This adapter does not check whether the site
			// exists, so that rule is left to the database.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OAuthClientId", SqlDbType.NVarChar, 255, "OAuthClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OAuthTenantId", SqlDbType.NVarChar, 255, "OAuthTenantId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OAuthClientSecret", SqlDbType.NVarChar, 255, "OAuthClientSecret"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OAuthServer", SqlDbType.NVarChar, 255, "OAuthServer"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OAuthUsername", SqlDbType.NVarChar, 255, "OAuthUsername"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableRebexTestIncomingConnectionLogs", SqlDbType.Bit, 1, "EnableRebexTestIncomingConnectionLogs"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableRebexTestOutgoingConnectionLogs", SqlDbType.Bit, 1, "EnableRebexTestOutgoingConnectionLogs"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OutgoingServerProtocol", SqlDbType.NVarChar, 20, "OutgoingServerProtocol"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@OAuthServiceAccountKey", SqlDbType.NVarChar, 255, "OAuthServiceAccountKey"));

			//Update Command
			dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSmtpServers] WHERE [Pkey] = @Pkey) UPDATE [tblSmtpServers] SET [SmtpServerName] = @SmtpServerName, [SmtpPort] = @SmtpPort, [EnableSSL] = @EnableSSL, [Username] = @Username, [Password] = @Password, [FromEmailAddress] = @FromEmailAddress, [IsDefault] = @IsDefault, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsSMTPAutheticationRequired] = @IsSMTPAutheticationRequired, [FromName] = @FromName, [Domain] = @Domain, [IncommingServerName] = @IncommingServerName, [IncommingServerProtocol] = @IncommingServerProtocol, [IsServerActive] = @IsServerActive, [MailServerName] = @MailServerName, [OutgoingConnectionTimeout] = @OutgoingConnectionTimeout, [IncommingPort] = @IncommingPort, [IncommingEnableTLS] = @IncommingEnableTLS, [IncommingConnectionTimeout] = @IncommingConnectionTimeout, [IncommingUsername] = @IncommingUsername, [IncommingPassword] = @IncommingPassword, [IncommingDomain] = @IncommingDomain, [IncommingUserInfoSameAsOutgoingUserInfo] = @IncommingUserInfoSameAsOutgoingUserInfo, [IncommingFolder] = @IncommingFolder, [EmailAliases] = @EmailAliases, [FKSite] = @FKSite, [OAuthClientId] = @OAuthClientId, [OAuthTenantId] = @OAuthTenantId, [OAuthClientSecret] = @OAuthClientSecret, [OAuthServer] = @OAuthServer, [OAuthUsername] = @OAuthUsername, [EnableRebexTestIncomingConnectionLogs] = @EnableRebexTestIncomingConnectionLogs, [EnableRebexTestOutgoingConnectionLogs] = @EnableRebexTestOutgoingConnectionLogs, [OutgoingServerProtocol] = @OutgoingServerProtocol, [OAuthServiceAccountKey] = @OAuthServiceAccountKey WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSmtpServers] ([Pkey], [SmtpServerName], [SmtpPort], [EnableSSL], [Username], [Password], [FromEmailAddress], [IsDefault], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSMTPAutheticationRequired], [FromName], [Domain], [IncommingServerName], [IncommingServerProtocol], [IsServerActive], [MailServerName], [OutgoingConnectionTimeout], [IncommingPort], [IncommingEnableTLS], [IncommingConnectionTimeout], [IncommingUsername], [IncommingPassword], [IncommingDomain], [IncommingUserInfoSameAsOutgoingUserInfo], [IncommingFolder], [EmailAliases], [FKSite], [OAuthClientId], [OAuthTenantId], [OAuthClientSecret], [OAuthServer], [OAuthUsername], [EnableRebexTestIncomingConnectionLogs], [EnableRebexTestOutgoingConnectionLogs], [OutgoingServerProtocol], [OAuthServiceAccountKey]) VALUES (@Pkey, @SmtpServerName, @SmtpPort, @EnableSSL, @Username, @Password, @FromEmailAddress, @IsDefault, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsSMTPAutheticationRequired, @FromName, @Domain, @IncommingServerName, @IncommingServerProtocol, @IsServerActive, @MailServerName, @OutgoingConnectionTimeout, @IncommingPort, @IncommingEnableTLS, @IncommingConnectionTimeout, @IncommingUsername, @IncommingPassword, @IncommingDomain, @IncommingUserInfoSameAsOutgoingUserInfo, @IncommingFolder, @EmailAliases, @FKSite, @OAuthClientId, @OAuthTenantId, @OAuthClientSecret, @OAuthServer, @OAuthUsername, @EnableRebexTestIncomingConnectionLogs, @EnableRebexTestOutgoingConnectionLogs, @OutgoingServerProtocol, @OAuthServiceAccountKey);";
			// The update text is the same upsert as the insert text. A modified row whose Pkey was
			// deleted from the table meanwhile is inserted again instead of affecting zero rows.
			// Changing one of the two SQL strings without the other makes added and modified rows
			// behave differently.
			dataAdapter.UpdateCommand.CommandType = CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			// The update parameter list mirrors the insert list column for column. Any column
			// added to the SQL text needs a matching parameter in both lists, or SqlClient reports
			// an undeclared variable.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SmtpServerName", SqlDbType.NVarChar, 200, "SmtpServerName"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SmtpPort", SqlDbType.Int, 4, "SmtpPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableSSL", SqlDbType.Bit, 1, "EnableSSL"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Username", SqlDbType.NVarChar, 100, "Username"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 200, "Password"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FromEmailAddress", SqlDbType.NVarChar, 200, "FromEmailAddress"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSMTPAutheticationRequired", SqlDbType.Bit, 1, "IsSMTPAutheticationRequired"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FromName", SqlDbType.NVarChar, 100, "FromName"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Domain", SqlDbType.NVarChar, 100, "Domain"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingServerName", SqlDbType.NVarChar, 200, "IncommingServerName"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingServerProtocol", SqlDbType.NVarChar, 20, "IncommingServerProtocol"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsServerActive", SqlDbType.Bit, 1, "IsServerActive"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MailServerName", SqlDbType.NVarChar, 200, "MailServerName"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OutgoingConnectionTimeout", SqlDbType.Int, 4, "OutgoingConnectionTimeout"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingPort", SqlDbType.Int, 4, "IncommingPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingEnableTLS", SqlDbType.Bit, 1, "IncommingEnableTLS"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingConnectionTimeout", SqlDbType.Int, 4, "IncommingConnectionTimeout"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingUsername", SqlDbType.NVarChar, 100, "IncommingUsername"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingPassword", SqlDbType.NVarChar, 200, "IncommingPassword"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingDomain", SqlDbType.NVarChar, 100, "IncommingDomain"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingUserInfoSameAsOutgoingUserInfo", SqlDbType.Bit, 1, "IncommingUserInfoSameAsOutgoingUserInfo"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IncommingFolder", SqlDbType.NVarChar, 300, "IncommingFolder"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailAliases", SqlDbType.NVarChar, -1, "EmailAliases"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OAuthClientId", SqlDbType.NVarChar, 255, "OAuthClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OAuthTenantId", SqlDbType.NVarChar, 255, "OAuthTenantId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OAuthClientSecret", SqlDbType.NVarChar, 255, "OAuthClientSecret"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OAuthServer", SqlDbType.NVarChar, 255, "OAuthServer"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OAuthUsername", SqlDbType.NVarChar, 255, "OAuthUsername"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableRebexTestIncomingConnectionLogs", SqlDbType.Bit, 1, "EnableRebexTestIncomingConnectionLogs"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableRebexTestOutgoingConnectionLogs", SqlDbType.Bit, 1, "EnableRebexTestOutgoingConnectionLogs"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OutgoingServerProtocol", SqlDbType.NVarChar, 20, "OutgoingServerProtocol"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@OAuthServiceAccountKey", SqlDbType.NVarChar, 255, "OAuthServiceAccountKey"));

			//Delete Command
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblSmtpServers] WHERE [Pkey] = @Pkey";
			// The delete removes rows by primary key alone and compares no other column. A row
			// deleted in the DataTable removes the stored row even if another writer has changed
			// it since the Fill.
			dataAdapter.DeleteCommand.CommandType = CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			// @Pkey is the only delete parameter. It is bound to the Pkey column of the deleted
			// DataTable row.
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			// The caller receives the adapter together with the connection and transaction it was
			// given. Disposing either of them stays the caller's job.
			return dataAdapter;
		}
		
		/// <summary>
		/// Updates table in database.
		/// </summary>
		/// <param name="table">DataTable to persist</param>
		public static void Update_tblSmtpServers(DataTable table)
		{
			// The adapter comes from the overload that takes no arguments, so the connection it
			// carries is not one the caller holds a reference to.
			SqlDataAdapter dataAdapter = Get_tblSmtpServersAdapter();
			// The two using blocks close that connection and release the adapter after the update,
			// even if it throws. The inner adapter is disposed first, then the connection held by
			// its select command.
			using (dataAdapter.SelectCommand.Connection)
			using (dataAdapter)
			{
				// This overload passes no transaction, so each row's statement commits on its own.
				// A failure partway leaves the rows already written in the table.
				Update_tblSmtpServers(table, dataAdapter);
			}
		}

		/// <summary>
		/// Updates table in database.
		/// </summary>
		/// <param name="table">DataTable to persist</param>
		/// <param name="connection">Database connection</param>
		/// <param name="transaction">Transaction for database</param>
		public static void Update_tblSmtpServers(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// This overload builds a new adapter on the caller's connection and transaction but
			// never disposes it. The connection and transaction stay open for the caller to
			// commit, roll back or reuse.
			SqlDataAdapter dataAdapter = Get_tblSmtpServersAdapter(connection, transaction);
			// When a transaction is supplied, every row written here is committed or rolled back
			// together with the caller's other work on that transaction.
			Update_tblSmtpServers(table, dataAdapter);
		}
	
		/// <summary>
		/// Updates table in database.
		/// </summary>
		/// <param name="table">DataTable to persist</param>
		/// <param name="adapter">DataAdapter</param>
		public static void Update_tblSmtpServers(DataTable table, SqlDataAdapter adapter)
		{
			// adapter.Update runs the insert command for Added rows, the update command for
			// Modified rows and the delete command for Deleted rows. Unchanged rows send nothing.
			// If the connection is closed, the adapter opens it for the call and closes it again.
			// When a command reports zero affected rows, for example deleting a Pkey that is
			// already gone, the adapter throws DBConcurrencyException unless ContinueUpdateOnError
			// is set. Rows that succeed have their changes accepted, so calling Update again on
			// the same table writes nothing new.
			adapter.Update(table);
		}
		
		#endregion
		
		#region tblStatus_ExchangeDiagnosticsAdapter
		
		/// <summary>
		/// Creates data adapter for tblStatus_ExchangeDiagnostics.
		/// </summary>
		/// <returns>Data adapter instance </returns>
		public static SqlDataAdapter Get_tblStatus_ExchangeDiagnosticsAdapter()
		{
			// Each call creates a new SqlConnection from ConnectionUtilty.GetConnectionString()
			// and leaves it unopened. No transaction is passed, so the caller must dispose that
			// connection, for example through the adapter's SelectCommand.Connection.
			return Get_tblStatus_ExchangeDiagnosticsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		
		/// <summary>
		/// Creates data adapter for tblStatus_ExchangeDiagnostics.
		/// </summary>
		/// <param name="connection">Database connection</param>
		/// <returns>Data adapter instance </returns>
		public static SqlDataAdapter Get_tblStatus_ExchangeDiagnosticsAdapter(SqlConnection connection)
		{
			// Passing null as the transaction makes the commands run outside any transaction on
			// the given connection. The caller keeps ownership of that connection.
			return Get_tblStatus_ExchangeDiagnosticsAdapter(connection, null);
		}
		#endregion
		
	}
}
