/*
 * Builds a Sync Framework server-side SyncAdapter for the tblSmtpServers table, so that a sync
 * session can push client changes into the server table and pull server changes back to a client.
 * The apply commands insert, update and delete rows. Update and delete take effect only when the
 * server row is not newer than the client's last anchor, unless the session forces the write.
 * Deletes leave a record in tblConfig_DeleteTracking, and the delete-related selects read that
 * table back. The incremental selects pick rows by CreatedOn, ModifiedOn or DeletedOn within the
 * anchor window and skip the requesting client's own changes. Each call returns a new, fully wired
 * adapter with nothing shared between calls.
 */
namespace jaltaRen.DataAccess
{
    using System;

    public partial class SyncAdapters
    {

        /// <summary>
        /// Returns a new adapter with all eight commands set, each with CommandType.Text, plus the
        /// table name. Connection is not set here. Callers can change or add to the returned
        /// instance without affecting later calls.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblSmtpServersAdapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter tablesyncAdapter;

            // The adapter starts with no commands. Each command object is created before its
            // CommandText and Parameters are used further down, so these assignments must stay
            // ahead of the sections below.
            tablesyncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();

            // The three apply commands run when changes uploaded from a client are written to the
            // server table.
            tablesyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tablesyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tablesyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

            // The two conflict selects fetch the server's current state of one row by Pkey when an
            // apply reports a conflict. The three incremental selects enumerate server changes
            // inside the anchor window for download.
            tablesyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tablesyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tablesyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tablesyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tablesyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            
            // The table name must match the name the client side uses for this table, so the
            // uploaded and downloaded rows pair up with this adapter.
            tablesyncAdapter.TableName = "tblSmtpServers";
            // Insert Command
            tablesyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblSmtpServers] ([Pkey], [SmtpServerName], [SmtpPort], [EnableSSL]" +
    ", [Username], [Password], [FromEmailAddress], [IsDefault], [CreatedOn], [CreatedB" +
    "y], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSMT" +
    "PAutheticationRequired], [FromName], [Domain], [IncommingServerName], [Incomming" +
    "ServerProtocol], [IsServerActive], [MailServerName], [OutgoingConnectionTimeout]" +
    ", [IncommingPort], [IncommingEnableTLS], [IncommingConnectionTimeout], [Incommin" +
    "gUsername], [IncommingPassword], [IncommingDomain], [IncommingUserInfoSameAsOutg" +
    "oingUserInfo], [IncommingFolder], [EmailAliases], [FKSite], [OAuthClientId], [OAu" +
    "thTenantId], [OAuthClientSecret], [OAuthServer], [OAuthUsername], [EnableRebexTe" +
    "stIncomingConnectionLogs], [EnableRebexTestOutgoingConnectionLogs], [OutgoingServ" +
    "erProtocol], [OAuthServiceAccountKey]) VALUES (@Pkey, @SmtpServerName, @SmtpPort" +
    ", @EnableSSL, @Username, @Password, @FromEmailAddress, @IsDefault, @CreatedOn, @" +
    "CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @IsSMT" +
    "PAutheticationRequired, @FromName, @Domain, @IncommingServerName, @IncommingServ" +
    "erProtocol, @IsServerActive, @MailServerName, @OutgoingConnectionTimeout, @Incom" +
    "mingPort, @IncommingEnableTLS, @IncommingConnectionTimeout, @IncommingUsername, " +
    "@IncommingPassword, @IncommingDomain, @IncommingUserInfoSameAsOutgoingUserInfo, " +
    "@IncommingFolder, @EmailAliases, @FKSite, @OAuthClientId, @OAuthTenantId, @OAuth" +
    "ClientSecret, @OAuthServer, @OAuthUsername, @EnableRebexTestIncomingConnectionLo" +
    "gs, @EnableRebexTestOutgoingConnectionLogs, @OutgoingServerProtocol, @OAuthServiceAccountKey) SET @sync_row_count = @@rowcount;";
            // The CreatedByClientId column is filled from @sync_client_id, not from the uploaded
            // row, so the server records which client created the row. ModifiedByClientId, in
            // contrast, is copied from the row's own value. The trailing SET copies @@rowcount
            // into the output parameter, and the framework reads it to decide whether the insert
            // applied: 1 means success, 0 means failure or conflict.
            tablesyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each parameter is built from name, SqlDbType, size and source column. The source
            // column tells the framework which column of the uploaded DataRow supplies the value,
            // so the names here must match the columns the client sends.
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SmtpServerName", System.Data.SqlDbType.NVarChar, 200, "SmtpServerName"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SmtpPort", System.Data.SqlDbType.Int, 4, "SmtpPort"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableSSL", System.Data.SqlDbType.Bit, 1, "EnableSSL"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Username", System.Data.SqlDbType.NVarChar, 100, "Username"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Password", System.Data.SqlDbType.NVarChar, 200, "Password"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FromEmailAddress", System.Data.SqlDbType.NVarChar, 200, "FromEmailAddress"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsDefault", System.Data.SqlDbType.Bit, 1, "IsDefault"));
            // Size 8 for DateTime matches the fixed storage size of SQL Server datetime. For
            // fixed-size types the size has no effect on the value sent.
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // This parameter is bound to the row's ModifiedByClientId column. The insert has no
            // @CreatedByClientId parameter, because that column is filled from the session client
            // id instead.
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSMTPAutheticationRequired", System.Data.SqlDbType.Bit, 1, "IsSMTPAutheticationRequired"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FromName", System.Data.SqlDbType.NVarChar, 100, "FromName"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Domain", System.Data.SqlDbType.NVarChar, 100, "Domain"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingServerName", System.Data.SqlDbType.NVarChar, 200, "IncommingServerName"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingServerProtocol", System.Data.SqlDbType.NVarChar, 20, "IncommingServerProtocol"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsServerActive", System.Data.SqlDbType.Bit, 1, "IsServerActive"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MailServerName", System.Data.SqlDbType.NVarChar, 200, "MailServerName"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OutgoingConnectionTimeout", System.Data.SqlDbType.Int, 4, "OutgoingConnectionTimeout"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingPort", System.Data.SqlDbType.Int, 4, "IncommingPort"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingEnableTLS", System.Data.SqlDbType.Bit, 1, "IncommingEnableTLS"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingConnectionTimeout", System.Data.SqlDbType.Int, 4, "IncommingConnectionTimeout"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingUsername", System.Data.SqlDbType.NVarChar, 100, "IncommingUsername"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingPassword", System.Data.SqlDbType.NVarChar, 200, "IncommingPassword"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingDomain", System.Data.SqlDbType.NVarChar, 100, "IncommingDomain"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingUserInfoSameAsOutgoingUserInfo", System.Data.SqlDbType.Bit, 1, "IncommingUserInfoSameAsOutgoingUserInfo"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingFolder", System.Data.SqlDbType.NVarChar, 300, "IncommingFolder"));
            // A size of -1 on an NVarChar parameter is the SqlClient convention for nvarchar(max),
            // so EmailAliases text of any length is passed without truncation.
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailAliases", System.Data.SqlDbType.NVarChar, -1, "EmailAliases"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthClientId", System.Data.SqlDbType.NVarChar, 255, "OAuthClientId"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthTenantId", System.Data.SqlDbType.NVarChar, 255, "OAuthTenantId"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthClientSecret", System.Data.SqlDbType.NVarChar, 255, "OAuthClientSecret"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthServer", System.Data.SqlDbType.NVarChar, 255, "OAuthServer"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthUsername", System.Data.SqlDbType.NVarChar, 255, "OAuthUsername"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableRebexTestIncomingConnectionLogs", System.Data.SqlDbType.Bit, 1, "EnableRebexTestIncomingConnectionLogs"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableRebexTestOutgoingConnectionLogs", System.Data.SqlDbType.Bit, 1, "EnableRebexTestOutgoingConnectionLogs"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OutgoingServerProtocol", System.Data.SqlDbType.NVarChar, 20, "OutgoingServerProtocol"));
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthServiceAccountKey", System.Data.SqlDbType.NVarChar, 255, "OAuthServiceAccountKey"));
            // This parameter has no source column. The framework fills parameters named @sync_…
            // from session values by name, here with the id of the client whose changes are being
            // applied.
            tablesyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output parameter receiving @@rowcount. Without it the framework cannot tell a
            // successful insert from one that affected nothing.
            System.Data.SqlClient.SqlParameter pick_up_parameter7 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            pick_up_parameter7.Direction = System.Data.ParameterDirection.Output;
            tablesyncAdapter.InsertCommand.Parameters.Add(pick_up_parameter7);

            // Update Command
            tablesyncAdapter.UpdateCommand.CommandText = "UPDATE [tblSmtpServers] SET [SmtpServerName] = @SmtpServerName, [SmtpPort] = @Sm" +
    "tpPort, [EnableSSL] = @EnableSSL, [Username] = @Username, [Password] = @Passwo" +
    "rd, [FromEmailAddress] = @FromEmailAddress, [IsDefault] = @IsDefault, [CreatedOn]" +
    " = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy]" +
    " = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = " +
    "@sync_client_id, [IsSMTPAutheticationRequired] = @IsSMTPAutheticationRequired, [" +
    "FromName] = @FromName, [Domain] = @Domain, [IncommingServerName] = @IncommingSer" +
    "verName, [IncommingServerProtocol] = @IncommingServerProtocol, [IsServerActive] " +
    "= @IsServerActive, [MailServerName] = @MailServerName, [OutgoingConnectionTimeou" +
    "t] = @OutgoingConnectionTimeout, [IncommingPort] = @IncommingPort, [IncommingEnab" +
    "leTLS] = @IncommingEnableTLS, [IncommingConnectionTimeout] = @IncommingConnection" +
    "Timeout, [IncommingUsername] = @IncommingUsername, [IncommingPassword] = @Incomm" +
    "ingPassword, [IncommingDomain] = @IncommingDomain, [IncommingUserInfoSameAsOutgo" +
    "ingUserInfo] = @IncommingUserInfoSameAsOutgoingUserInfo, [IncommingFolder] = @In" +
    "commingFolder, [EmailAliases] = @EmailAliases, [FKSite] = @FKSite, [OAuthClientI" +
    "d] = @OAuthClientId, [OAuthTenantId] = @OAuthTenantId, [OAuthClientSecret] = @OAu" +
    "thClientSecret, [OAuthServer] = @OAuthServer, [OAuthUsername] = @OAuthUsername, " +
    "[EnableRebexTestIncomingConnectionLogs] = @EnableRebexTestIncomingConnectionLogs" +
    ", [EnableRebexTestOutgoingConnectionLogs] = @EnableRebexTestOutgoingConnectionLog" +
    "s, [OutgoingServerProtocol] = @OutgoingServerProtocol, [OAuthServiceAccountKey] " +
    "= @OAuthServiceAccountKey WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([Modifie" +
    "dOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // Every column except Pkey is overwritten. Pkey appears only in the WHERE clause, and
            // ModifiedByClientId is set to the applying client. The row changes only when
            // @sync_force_write is 1 or the server's ModifiedOn is not later than the client's
            // last received anchor. Example: anchor 10:00 and server ModifiedOn 10:05 with
            // force_write 0 match no row, so @sync_row_count is 0 and the change is reported as a
            // conflict. A retry with force_write 1 then overwrites the row. A missing Pkey also
            // gives a row count of 0.
            tablesyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // Bound to the row's Pkey column and used only to locate the row. The key itself is
            // never updated by this command.
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SmtpServerName", System.Data.SqlDbType.NVarChar, 200, "SmtpServerName"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SmtpPort", System.Data.SqlDbType.Int, 4, "SmtpPort"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableSSL", System.Data.SqlDbType.Bit, 1, "EnableSSL"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Username", System.Data.SqlDbType.NVarChar, 100, "Username"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Password", System.Data.SqlDbType.NVarChar, 200, "Password"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FromEmailAddress", System.Data.SqlDbType.NVarChar, 200, "FromEmailAddress"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsDefault", System.Data.SqlDbType.Bit, 1, "IsDefault"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the uploaded row. A
            // client that sends a null or different creator id therefore rewrites the creator
            // recorded on the server.
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSMTPAutheticationRequired", System.Data.SqlDbType.Bit, 1, "IsSMTPAutheticationRequired"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FromName", System.Data.SqlDbType.NVarChar, 100, "FromName"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Domain", System.Data.SqlDbType.NVarChar, 100, "Domain"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingServerName", System.Data.SqlDbType.NVarChar, 200, "IncommingServerName"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingServerProtocol", System.Data.SqlDbType.NVarChar, 20, "IncommingServerProtocol"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsServerActive", System.Data.SqlDbType.Bit, 1, "IsServerActive"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MailServerName", System.Data.SqlDbType.NVarChar, 200, "MailServerName"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OutgoingConnectionTimeout", System.Data.SqlDbType.Int, 4, "OutgoingConnectionTimeout"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingPort", System.Data.SqlDbType.Int, 4, "IncommingPort"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingEnableTLS", System.Data.SqlDbType.Bit, 1, "IncommingEnableTLS"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingConnectionTimeout", System.Data.SqlDbType.Int, 4, "IncommingConnectionTimeout"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingUsername", System.Data.SqlDbType.NVarChar, 100, "IncommingUsername"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingPassword", System.Data.SqlDbType.NVarChar, 200, "IncommingPassword"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingDomain", System.Data.SqlDbType.NVarChar, 100, "IncommingDomain"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingUserInfoSameAsOutgoingUserInfo", System.Data.SqlDbType.Bit, 1, "IncommingUserInfoSameAsOutgoingUserInfo"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncommingFolder", System.Data.SqlDbType.NVarChar, 300, "IncommingFolder"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailAliases", System.Data.SqlDbType.NVarChar, -1, "EmailAliases"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthClientId", System.Data.SqlDbType.NVarChar, 255, "OAuthClientId"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthTenantId", System.Data.SqlDbType.NVarChar, 255, "OAuthTenantId"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthClientSecret", System.Data.SqlDbType.NVarChar, 255, "OAuthClientSecret"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthServer", System.Data.SqlDbType.NVarChar, 255, "OAuthServer"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthUsername", System.Data.SqlDbType.NVarChar, 255, "OAuthUsername"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableRebexTestIncomingConnectionLogs", System.Data.SqlDbType.Bit, 1, "EnableRebexTestIncomingConnectionLogs"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableRebexTestOutgoingConnectionLogs", System.Data.SqlDbType.Bit, 1, "EnableRebexTestOutgoingConnectionLogs"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OutgoingServerProtocol", System.Data.SqlDbType.NVarChar, 20, "OutgoingServerProtocol"));
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OAuthServiceAccountKey", System.Data.SqlDbType.NVarChar, 255, "OAuthServiceAccountKey"));
            // Used only in the SET list, to stamp ModifiedByClientId with the applying client. The
            // incremental update select depends on that stamp to keep this change from being sent
            // back to the same client.
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Bit flag supplied by the framework, usually set to 1 when a conflict is resolved in
            // favour of the client. It bypasses the ModifiedOn check in the WHERE clause.
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The client's last received anchor. The WHERE clause compares it with ModifiedOn, so
            // the server must store ModifiedOn in the same clock the anchors are taken from, or
            // the conflict check misjudges rows.
            tablesyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Output row count for the update. A value of 0 covers both a missing row and a row
            // newer than the anchor, and the conflict select decides between these cases.
            System.Data.SqlClient.SqlParameter pick_up_parameter8 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            pick_up_parameter8.Direction = System.Data.ParameterDirection.Output;
            tablesyncAdapter.UpdateCommand.Parameters.Add(pick_up_parameter8);

            // Delete Command
            tablesyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblSmtpServers] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([Modi" +
    "fiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblSmtpServers\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] " +
    ", [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblSmtpServers\', @Pkey, @sync_c" +
    "lient_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId" +
    "] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblSmtpServers\') AND ([DeletedRecordId1] =" +
    " @Pkey) END END";
            // The delete uses the same force_write and anchor guard as the update. Only if a row
            // was removed does it record a tombstone in tblConfig_DeleteTracking, keyed by table
            // name and DeletedRecordId1. If one already exists for this Pkey, it replaces
            // DeletedByClientId and resets DeletedOn to the column default, so a repeated delete
            // reappears in later delete windows. When the guard blocks the delete, the tracking
            // table is left untouched and the row count stays 0.
            tablesyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is sent for a delete, because the statement needs no other column of
            // the row.
            tablesyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tablesyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tablesyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tablesyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The row count is captured right after the DELETE, before the tombstone statements
            // run, so it reflects the table row removed and not the tracking insert or update.
            System.Data.SqlClient.SqlParameter pick_up_parameter9 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            pick_up_parameter9.Direction = System.Data.ParameterDirection.Output;
            tablesyncAdapter.DeleteCommand.Parameters.Add(pick_up_parameter9);

            // Conflict Deleted Row Select Command
            tablesyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablena" +
    "me = \'tblSmtpServers\') AND ([DeletedRecordId1] = @Pkey)";
            // After an apply conflict, the framework uses this select to check whether the row was
            // deleted on the server. It returns the tombstone's Pkey and DeletedOn, or no row if
            // none exists.
            tablesyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tablesyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Conflict Updated Row Select Command
            tablesyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [SmtpServerName], [SmtpPort], [EnableSSL], [Username], [Password], [" +
    "FromEmailAddress], [IsDefault], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
    "By], [CreatedByClientId], [ModifiedByClientId], [IsSMTPAutheticationRequired], [F" +
    "romName], [Domain], [IncommingServerName], [IncommingServerProtocol], [IsServerA" +
    "ctive], [MailServerName], [OutgoingConnectionTimeout], [IncommingPort], [Incommin" +
    "gEnableTLS], [IncommingConnectionTimeout], [IncommingUsername], [IncommingPasswor" +
    "d], [IncommingDomain], [IncommingUserInfoSameAsOutgoingUserInfo], [IncommingFolde" +
    "r], [EmailAliases], [FKSite], [OAuthClientId], [OAuthTenantId], [OAuthClientSecre" +
    "t], [OAuthServer], [OAuthUsername], [EnableRebexTestIncomingConnectionLogs], [Ena" +
    "bleRebexTestOutgoingConnectionLogs], [OutgoingServerProtocol], [OAuthServiceAccou" +
    "ntKey] FROM tblSmtpServers WHERE ([Pkey] = @Pkey)";
            // Returns the server's full current row for the conflicting key, with every column the
            // incremental selects return, so the conflict data has the same shape as a normal
            // download. It returns no row if the key does not exist.
            tablesyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tablesyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Insert Row Select Change Command
            tablesyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [SmtpServerName], [SmtpPort], [EnableSSL], [Username], [Password], [" +
    "FromEmailAddress], [IsDefault], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
    "By], [CreatedByClientId], [ModifiedByClientId], [IsSMTPAutheticationRequired], [F" +
    "romName], [Domain], [IncommingServerName], [IncommingServerProtocol], [IsServerA" +
    "ctive], [MailServerName], [OutgoingConnectionTimeout], [IncommingPort], [Incommin" +
    "gEnableTLS], [IncommingConnectionTimeout], [IncommingUsername], [IncommingPasswor" +
    "d], [IncommingDomain], [IncommingUserInfoSameAsOutgoingUserInfo], [IncommingFolde" +
    "r], [EmailAliases], [FKSite], [OAuthClientId], [OAuthTenantId], [OAuthClientSecre" +
    "t], [OAuthServer], [OAuthUsername], [EnableRebexTestIncomingConnectionLogs], [Ena" +
    "bleRebexTestOutgoingConnectionLogs], [OutgoingServerProtocol], [OAuthServiceAccou" +
    "ntKey] FROM tblSmtpServers WHERE (([CreatedOn] > @sync_last_received_anchor AND [" +
    "CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client" +
    "_id OR [CreatedByClientId] is NULL))";
            // Rows count as inserts when CreatedOn lies in the half-open window after the last
            // anchor and up to the new anchor. Example: with last 10:00 and new 11:00, a row
            // created at 10:00 is excluded because it was covered by the previous window, while
            // rows created at 10:30 or 11:00 are included. Rows created by the requesting client
            // are skipped. The explicit IS NULL test is needed because the comparison with <>
            // yields unknown for a null CreatedByClientId, which would otherwise drop rows with no
            // recorded creator.
            tablesyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The requesting client's id, used only to exclude rows that client created itself.
            tablesyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tablesyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tablesyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Delete Row Select Change Command
            tablesyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHE" +
    "RE (Tablename = \'tblSmtpServers\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND " +
    "(@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [Deleted" +
    "On] <= @sync_new_received_anchor)";
            // Deletes are returned only when @sync_initialized is 1, so a client's first sync
            // downloads no deletes at all. DeletedRecordId1 is aliased as Pkey so the framework
            // can match each tombstone to the key column of tblSmtpServers. The DeletedByClientId
            // filter, with its own IS NULL test, skips deletes made by the requesting client.
            tablesyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tablesyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Set by the framework according to whether this client has synchronized the table
            // before. With 0 the whole WHERE clause is false.
            tablesyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tablesyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tablesyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Update Row Select Change Command
            tablesyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [SmtpServerName], [SmtpPort], [EnableSSL], [Username], [Password], [" +
    "FromEmailAddress], [IsDefault], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
    "By], [CreatedByClientId], [ModifiedByClientId], [IsSMTPAutheticationRequired], [F" +
    "romName], [Domain], [IncommingServerName], [IncommingServerProtocol], [IsServerA" +
    "ctive], [MailServerName], [OutgoingConnectionTimeout], [IncommingPort], [Incommin" +
    "gEnableTLS], [IncommingConnectionTimeout], [IncommingUsername], [IncommingPasswor" +
    "d], [IncommingDomain], [IncommingUserInfoSameAsOutgoingUserInfo], [IncommingFolde" +
    "r], [EmailAliases], [FKSite], [OAuthClientId], [OAuthTenantId], [OAuthClientSecre" +
    "t], [OAuthServer], [OAuthUsername], [EnableRebexTestIncomingConnectionLogs], [Ena" +
    "bleRebexTestOutgoingConnectionLogs], [OutgoingServerProtocol], [OAuthServiceAccou" +
    "ntKey] FROM tblSmtpServers WHERE (([ModifiedOn] > @sync_last_received_anchor AND" +
    " [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] i" +
    "s NULL))";
            // A row counts as an update when ModifiedOn lies in the window and it was created
            // before the window, since rows created inside the window are already sent by the
            // insert select. The exception is a row the requesting client created, and so did not
            // receive as an insert, that a different client then modified. Example: last 10:00 and
            // new 11:00, with a row created by client A at 10:15 and modified by client B at
            // 10:40. For A it qualifies as an update, and for B it is skipped by the final
            // ModifiedByClientId filter. For any other client it is not an update, because it
            // arrives through the insert select.
            tablesyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The requesting client's id. It appears three times in the update filter: as the
            // creator test, in the modifier inequality inside the exception, and in the final
            // modifier exclusion.
            tablesyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tablesyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tablesyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The returned adapter has no connection and no sync session attached. The caller adds
            // it to a server sync provider, which supplies the connection and the @sync_… values
            // at run time.
            return tablesyncAdapter;
        }

    }
}
