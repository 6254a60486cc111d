/*
 * Builds SqlDataAdapters for tblEnterpriseConfig_Site, tblEnterpriseConfig_Site_Priority and
 * tblEnterpriseConfig_Site_Speech, and pushes DataTable changes back to the database through them.
 * Each full factory gives the adapter a select, an insert, an update and a delete command, all
 * bound to one connection and transaction. The insert and update commands carry the same upsert
 * text: if the key exists the row is updated, otherwise it is inserted. Shorter overloads chain
 * down to the full one: with no arguments they open nothing but create a fresh SqlConnection from
 * ConnectionUtilty.GetConnectionString() with a null transaction. The one-argument Update methods
 * dispose that connection and adapter, while callers who pass their own connection and transaction
 * keep ownership of them.
 */
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        #region DataAdapter Factory methods
        /// <summary>
        /// Creates a data adapter for tblEnterpriseConfig_Site with the specified connection and transaction.
        /// </summary>
        /// <param name="connection">Data connection.</param>
        /// <param name="transaction">Prepared transaction.</param>
        /// <returns>SqlDataAdapter.</returns>
        public static SqlDataAdapter Get_tblEnterpriseConfig_SiteAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created first so that every later property assignment reaches
            // a non-null command.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // Columns are listed explicitly, 26 in all, and must stay in step with the 26
            // parameters below. There is no WHERE clause, so a Fill loads every row of the table.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase] FROM tblEnterpriseConfig_Site";
            adapter.SelectCommand.CommandType = CommandType.Text;
            // Each command needs both the connection and the transaction. If the connection holds
            // a pending local transaction, SqlCommand refuses to run unless its Transaction is set
            // to it. With a null transaction the commands run outside any transaction.
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // An upsert keyed on Pkey. A row added to the DataTable whose key already exists in
            // the database overwrites that row instead of failing on a duplicate key. CreatedOn
            // and CreatedBy are in the SET list as well, so they are overwritten by whatever the
            // DataTable row holds.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Site] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Site] SET [Name] = @Name, [IsSmartAlgorithmsEnabled] = @IsSmartAlgorithmsEnabled, [FKNodeToClockAgainst] = @FKNodeToClockAgainst, [FKEnterprise] = @FKEnterprise, [FKTimeZone] = @FKTimeZone, [MailServer] = @MailServer, [FKLanguage] = @FKLanguage, [FKSmtpServer] = @FKSmtpServer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [EnableCCCChat] = @EnableCCCChat, [FKCallbackSettings] = @FKCallbackSettings, [FKDefaultServer] = @FKDefaultServer, [VWMDefaultDestination] = @VWMDefaultDestination, [VWMDefaultDestinationType] = @VWMDefaultDestinationType, [IsAgentGreetingEnabled] = @IsAgentGreetingEnabled, [SetReasonCodeInCollaboration] = @SetReasonCodeInCollaboration, [VWMLicense] = @VWMLicense, [DaysBeforeResolvingCasesWaitingForCustomerInput] = @DaysBeforeResolvingCasesWaitingForCustomerInput, [DaysBeforeClosingResolvedCases] = @DaysBeforeClosingResolvedCases, [MaxDaysToSearchBackForReusableOpenCase] = @MaxDaysToSearchBackForReusableOpenCase WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Site] ([Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase]) VALUES (@Pkey, @Name, @IsSmartAlgorithmsEnabled, @FKNodeToClockAgainst, @FKEnterprise, @FKTimeZone, @MailServer, @FKLanguage, @FKSmtpServer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @EnableCCCChat, @FKCallbackSettings, @FKDefaultServer, @VWMDefaultDestination, @VWMDefaultDestinationType, @IsAgentGreetingEnabled, @SetReasonCodeInCollaboration, @VWMLicense, @DaysBeforeResolvingCasesWaitingForCustomerInput, @DaysBeforeClosingResolvedCases, @MaxDaysToSearchBackForReusableOpenCase);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter binds by SourceColumn to the DataTable column of the same name, so
            // the table passed to Update must use exactly these column names. For added rows the
            // adapter reads the current values.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // An explicit Size of 50 caps how much of a string value is sent, so a longer Name
            // reaches the server cut to 50 characters. MailServer is capped at 100 characters and
            // the user-name columns at 255.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSmartAlgorithmsEnabled", SqlDbType.Bit, 1, "IsSmartAlgorithmsEnabled"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNodeToClockAgainst", SqlDbType.UniqueIdentifier, 16, "FKNodeToClockAgainst"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEnterprise", SqlDbType.UniqueIdentifier, 16, "FKEnterprise"));
            // Int parameters use size 4, Bit size 1, UniqueIdentifier size 16 and DateTime size 8.
            // For these fixed-length types the size has no effect on the value sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTimeZone", SqlDbType.Int, 4, "FKTimeZone"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MailServer", SqlDbType.NVarChar, 100, "MailServer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSmtpServer", SqlDbType.UniqueIdentifier, 16, "FKSmtpServer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableCCCChat", SqlDbType.Bit, 1, "EnableCCCChat"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallbackSettings", SqlDbType.UniqueIdentifier, 16, "FKCallbackSettings"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDefaultServer", SqlDbType.UniqueIdentifier, 16, "FKDefaultServer"));
            // VWMDefaultDestination is the only VarChar parameter rather than NVarChar, so it is
            // sent as non-Unicode text.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestination", SqlDbType.VarChar, 255, "VWMDefaultDestination"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestinationType", SqlDbType.Int, 4, "VWMDefaultDestinationType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsAgentGreetingEnabled", SqlDbType.Bit, 1, "IsAgentGreetingEnabled"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SetReasonCodeInCollaboration", SqlDbType.Bit, 1, "SetReasonCodeInCollaboration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@VWMLicense", SqlDbType.Int, 4, "VWMLicense"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DaysBeforeResolvingCasesWaitingForCustomerInput", SqlDbType.Int, 4, "DaysBeforeResolvingCasesWaitingForCustomerInput"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DaysBeforeClosingResolvedCases", SqlDbType.Int, 4, "DaysBeforeClosingResolvedCases"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxDaysToSearchBackForReusableOpenCase", SqlDbType.Int, 4, "MaxDaysToSearchBackForReusableOpenCase"));
            // Same upsert text as the insert command. A modified row whose key has meanwhile been
            // deleted in the database is inserted again rather than affecting zero rows. As a
            // result, the adapter's zero-rows concurrency error does not arise for updates here.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Site] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Site] SET [Name] = @Name, [IsSmartAlgorithmsEnabled] = @IsSmartAlgorithmsEnabled, [FKNodeToClockAgainst] = @FKNodeToClockAgainst, [FKEnterprise] = @FKEnterprise, [FKTimeZone] = @FKTimeZone, [MailServer] = @MailServer, [FKLanguage] = @FKLanguage, [FKSmtpServer] = @FKSmtpServer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [EnableCCCChat] = @EnableCCCChat, [FKCallbackSettings] = @FKCallbackSettings, [FKDefaultServer] = @FKDefaultServer, [VWMDefaultDestination] = @VWMDefaultDestination, [VWMDefaultDestinationType] = @VWMDefaultDestinationType, [IsAgentGreetingEnabled] = @IsAgentGreetingEnabled, [SetReasonCodeInCollaboration] = @SetReasonCodeInCollaboration, [VWMLicense] = @VWMLicense, [DaysBeforeResolvingCasesWaitingForCustomerInput] = @DaysBeforeResolvingCasesWaitingForCustomerInput, [DaysBeforeClosingResolvedCases] = @DaysBeforeClosingResolvedCases, [MaxDaysToSearchBackForReusableOpenCase] = @MaxDaysToSearchBackForReusableOpenCase WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Site] ([Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase]) VALUES (@Pkey, @Name, @IsSmartAlgorithmsEnabled, @FKNodeToClockAgainst, @FKEnterprise, @FKTimeZone, @MailServer, @FKLanguage, @FKSmtpServer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @EnableCCCChat, @FKCallbackSettings, @FKDefaultServer, @VWMDefaultDestination, @VWMDefaultDestinationType, @IsAgentGreetingEnabled, @SetReasonCodeInCollaboration, @VWMLicense, @DaysBeforeResolvingCasesWaitingForCustomerInput, @DaysBeforeClosingResolvedCases, @MaxDaysToSearchBackForReusableOpenCase);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // Pkey feeds both the WHERE clause and the INSERT values. Because it is read from the
            // row's current value, changing a key in the DataTable leaves the old database row in
            // place and writes a row under the new key.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSmartAlgorithmsEnabled", SqlDbType.Bit, 1, "IsSmartAlgorithmsEnabled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNodeToClockAgainst", SqlDbType.UniqueIdentifier, 16, "FKNodeToClockAgainst"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEnterprise", SqlDbType.UniqueIdentifier, 16, "FKEnterprise"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTimeZone", SqlDbType.Int, 4, "FKTimeZone"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MailServer", SqlDbType.NVarChar, 100, "MailServer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSmtpServer", SqlDbType.UniqueIdentifier, 16, "FKSmtpServer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableCCCChat", SqlDbType.Bit, 1, "EnableCCCChat"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallbackSettings", SqlDbType.UniqueIdentifier, 16, "FKCallbackSettings"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDefaultServer", SqlDbType.UniqueIdentifier, 16, "FKDefaultServer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestination", SqlDbType.VarChar, 255, "VWMDefaultDestination"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestinationType", SqlDbType.Int, 4, "VWMDefaultDestinationType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsAgentGreetingEnabled", SqlDbType.Bit, 1, "IsAgentGreetingEnabled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SetReasonCodeInCollaboration", SqlDbType.Bit, 1, "SetReasonCodeInCollaboration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VWMLicense", SqlDbType.Int, 4, "VWMLicense"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DaysBeforeResolvingCasesWaitingForCustomerInput", SqlDbType.Int, 4, "DaysBeforeResolvingCasesWaitingForCustomerInput"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DaysBeforeClosingResolvedCases", SqlDbType.Int, 4, "DaysBeforeClosingResolvedCases"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxDaysToSearchBackForReusableOpenCase", SqlDbType.Int, 4, "MaxDaysToSearchBackForReusableOpenCase"));
            // Deletes by key only, comparing no other column. If no row has that key the delete
            // affects zero rows, and the adapter's Update then raises a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Site] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // For deleted rows the adapter takes this key from the row's original values, since a
            // deleted DataRow has no current version.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter is returned unopened and undisposed. The caller owns it and the
            // connection it references.
            return adapter;
        }
        #endregion
        #region Update methods
        /// <summary>
        /// Updates tblEnterpriseConfig_Site using a custom data adapter with the given data set.
        /// </summary>
        /// <param name="table">Data table to update.</param>
        public static void Update_tblEnterpriseConfig_Site(System.Data.DataTable table)
        {
            // The adapter's connection is disposed after the update, then the adapter itself.
            // Nothing opens the connection here: SqlDataAdapter.Update opens a closed connection
            // itself and closes it again when done.
            SqlDataAdapter adapter = Tables.Get_tblEnterpriseConfig_SiteAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Delegates to the adapter overload so all three Update variants share one code
                // path.
                Update_tblEnterpriseConfig_Site(table, adapter);
            }
        }
        /// <summary>
        /// Updates tblEnterpriseConfig_Site using a custom data adapter with the given data set and the specified connection and transaction.
        /// </summary>
        /// <param name="table">Data table to update.</param>
        /// <param name="connection">Data connection.</param>
        /// <param name="transaction">Prepared Database transaction.</param>
        public static void Update_tblEnterpriseConfig_Site(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The transaction must belong to the given connection. Neither object is disposed
            // here, so commit, rollback and closing stay with the caller.
            SqlDataAdapter adapter = Tables.Get_tblEnterpriseConfig_SiteAdapter(connection, transaction);
            Update_tblEnterpriseConfig_Site(table, adapter);
        }
        /// <summary>
        /// Updates tblEnterpriseConfig_Site using a custom data adapter with the given data set and data adapter.
        /// </summary>
        /// <param name="table">Data table to update.</param>
        /// <param name="adapter">Data adapter.</param>
        public static void Update_tblEnterpriseConfig_Site(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // Sends every Added, Modified and Deleted row through the matching command, walking
            // the rows in table order. Each successful row is accepted and becomes Unchanged. On a
            // failure, rows already sent remain written unless the caller's transaction is rolled
            // back.
            adapter.Update(table);
        }
        #endregion
        #region DataAdapter Factory methods
        /// <summary>
        /// Creates a data adapter for tblEnterpriseConfig_Site_Priority.
        /// </summary>
        /// <returns>SqlDataAdapter.</returns>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_PriorityAdapter()
        {
            // A new, unopened connection with no transaction. It is only released when the caller
            // disposes it, as the one-argument Update method does.
            return Get_tblEnterpriseConfig_Site_PriorityAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Creates a data adapter for tblEnterpriseConfig_Site_Priority with the specified connection.
        /// </summary>
        /// <param name="connection">Data connection.</param>
        /// <returns>SqlDataAdapter.</returns>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_PriorityAdapter(SqlConnection connection)
        {
            // Passes a null transaction, so the commands run outside any transaction. The
            // connection must therefore not have one pending.
            return Get_tblEnterpriseConfig_Site_PriorityAdapter(connection, null);
        }
        /// <summary>
        /// Creates a data adapter for tblEnterpriseConfig_Site_Priority with the specified connection and transaction.
        /// </summary>
        /// <param name="connection">Data connection.</param>
        /// <param name="transaction">Prepared transaction.</param>
        /// <returns>SqlDataAdapter.</returns>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_PriorityAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Same construction as the site adapter, keyed on FKSite, so the table holds one
            // priority row per site.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // Selects 11 columns with no filter, matching the 11 parameters on the insert and
            // update commands below.
            adapter.SelectCommand.CommandText = "SELECT [FKSite], [Priority1MediaType], [Priority2MediaType], [Priority3MediaType], [Priority4MediaType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Site_Priority";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // An upsert keyed on FKSite. Saving priorities for a site that already has a row
            // replaces all four priority values and the audit columns in that row.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKSite] FROM [tblEnterpriseConfig_Site_Priority] WHERE [FKSite] = @FKSite) UPDATE [tblEnterpriseConfig_Site_Priority] SET [Priority1MediaType] = @Priority1MediaType, [Priority2MediaType] = @Priority2MediaType, [Priority3MediaType] = @Priority3MediaType, [Priority4MediaType] = @Priority4MediaType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSite] = @FKSite ELSE INSERT INTO [tblEnterpriseConfig_Site_Priority] ([FKSite], [Priority1MediaType], [Priority2MediaType], [Priority3MediaType], [Priority4MediaType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSite, @Priority1MediaType, @Priority2MediaType, @Priority3MediaType, @Priority4MediaType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // FKSite is the key for matching and inserting. The four PriorityNMediaType columns
            // are plain Int values, sent as they are.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority1MediaType", SqlDbType.Int, 4, "Priority1MediaType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority2MediaType", SqlDbType.Int, 4, "Priority2MediaType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority3MediaType", SqlDbType.Int, 4, "Priority3MediaType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority4MediaType", SqlDbType.Int, 4, "Priority4MediaType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Identical to the insert text, so both added and modified rows end in exactly one row
            // per FKSite.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [FKSite] FROM [tblEnterpriseConfig_Site_Priority] WHERE [FKSite] = @FKSite) UPDATE [tblEnterpriseConfig_Site_Priority] SET [Priority1MediaType] = @Priority1MediaType, [Priority2MediaType] = @Priority2MediaType, [Priority3MediaType] = @Priority3MediaType, [Priority4MediaType] = @Priority4MediaType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSite] = @FKSite ELSE INSERT INTO [tblEnterpriseConfig_Site_Priority] ([FKSite], [Priority1MediaType], [Priority2MediaType], [Priority3MediaType], [Priority4MediaType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSite, @Priority1MediaType, @Priority2MediaType, @Priority3MediaType, @Priority4MediaType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The parameter list repeats the insert command's list. A column added to one must
            // also be added to the other and to both SQL statements.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority1MediaType", SqlDbType.Int, 4, "Priority1MediaType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority2MediaType", SqlDbType.Int, 4, "Priority2MediaType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority3MediaType", SqlDbType.Int, 4, "Priority3MediaType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority4MediaType", SqlDbType.Int, 4, "Priority4MediaType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Removes the row for one site. A missing key affects zero rows and makes Update throw
            // a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Site_Priority] WHERE [FKSite] = @FKSite";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The adapter is returned undisposed, as with the site adapter. Disposal is left to
            // the caller.
            return adapter;
        }
        #endregion
        #region Update methods
        /// <summary>
        /// Updates tblEnterpriseConfig_Site_Priority using a custom data adapter with the given data set.
        /// </summary>
        /// <param name="table">Data table to update.</param>
        public static void Update_tblEnterpriseConfig_Site_Priority(System.Data.DataTable table)
        {
            // The using blocks below dispose the connection and adapter after the single Update
            // call, so this adapter cannot be reused afterwards.
            SqlDataAdapter adapter = Tables.Get_tblEnterpriseConfig_Site_PriorityAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Delegates to the adapter overload, which performs the actual write.
                Update_tblEnterpriseConfig_Site_Priority(table, adapter);
            }
        }
        /// <summary>
        /// Updates tblEnterpriseConfig_Site_Priority using a custom data adapter with the given data set and the specified connection and transaction.
        /// </summary>
        /// <param name="table">Data table to update.</param>
        /// <param name="connection">Data connection.</param>
        /// <param name="transaction">Prepared Database transaction.</param>
        public static void Update_tblEnterpriseConfig_Site_Priority(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Uses the caller's connection and transaction, so these writes commit or roll back
            // with the rest of that transaction.
            SqlDataAdapter adapter = Tables.Get_tblEnterpriseConfig_Site_PriorityAdapter(connection, transaction);
            // The adapter is not disposed, but it owns nothing: the connection remains the
            // caller's.
            Update_tblEnterpriseConfig_Site_Priority(table, adapter);
        }
        /// <summary>
        /// Updates tblEnterpriseConfig_Site_Priority using a custom data adapter with the given data set and data adapter.
        /// </summary>
        /// <param name="table">Data table to update.</param>
        /// <param name="adapter">Data adapter.</param>
        public static void Update_tblEnterpriseConfig_Site_Priority(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // Throws on the first row that fails, leaving that row and any later rows unaccepted,
            // so they can be retried.
            adapter.Update(table);
        }
        #endregion
        #region DataAdapter Factory methods
        /// <summary>
        /// Creates a data adapter for tblEnterpriseConfig_Site_Speech.
        /// </summary>
        /// <returns>SqlDataAdapter.</returns>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_SpeechAdapter()
        {
            // Same pattern as the other parameterless factories: a fresh connection from the
            // configured string and no transaction.
            return Get_tblEnterpriseConfig_Site_SpeechAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Creates a data adapter for tblEnterpriseConfig_Site_Speech with the specified connection.
        /// </summary>
        /// <param name="connection">Data connection.</param>
        /// <returns>SqlDataAdapter.</returns>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_SpeechAdapter(SqlConnection connection)
        {
            // Delegates with a null transaction to the connection-and-transaction overload, which
            // builds the commands.
            return Get_tblEnterpriseConfig_Site_SpeechAdapter(connection, null);
        }
        #endregion
    }
}
