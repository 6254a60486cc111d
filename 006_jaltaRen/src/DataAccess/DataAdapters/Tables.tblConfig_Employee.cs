/*
 * Builds an ADO.NET SqlDataAdapter over the tblConfig_Employee table and offers overloads that
 * write a DataTable's pending row changes back through it. The select command reads the whole
 * table, and both the insert and the update command run the same statement: an update when the
 * Pkey already exists, otherwise an insert. The delete command removes by Pkey. The Update
 * overloads all end in the one that takes an adapter; they differ only in who supplies the
 * connection and transaction and who disposes them. The ExtensionMembers overloads pass a new
 * connection from ConnectionUtilty, or the caller's connection, with no transaction, to a further
 * overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Nothing is opened or executed here. SqlDataAdapter.Fill and Update open a closed
        /// connection for the length of the call and close it afterwards, and they leave an already
        /// open connection open. All four commands get the same connection and transaction, so one
        /// Update call runs every write inside that transaction. When a transaction is passed it
        /// must belong to this connection. When null is passed while the connection has a pending
        /// transaction, SqlCommand throws instead of running.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_EmployeeAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The adapter picks a command for each row from its RowState: Added rows use
            // InsertCommand, Modified rows use UpdateCommand and Deleted rows use DeleteCommand.
            // Unchanged rows send nothing, so each command only needs the parameters for its own
            // statement.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // There is no WHERE clause, so Fill loads every row. The 49 selected columns have the
            // same names as the SourceColumn values of the write parameters. With the default
            // table mappings, a table filled from this adapter therefore already has every column
            // those parameters read.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], " +
                                                    "[Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], " +
                                                    "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], " +
                                                    "[Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], " +
                                                    "[SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled]," +
                                                    "[CloudLinkChatEnabled] FROM tblConfig_Employee";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // The insert is guarded by an existence check on Pkey. Example: an Added row whose
            // Pkey G already exists takes the UPDATE branch and overwrites the other 48 columns of
            // G, so no duplicate-key error is raised. A new Pkey takes the ELSE branch and inserts
            // all 49 columns. Either branch affects one row, which the adapter counts as success.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Employee] WHERE [Pkey] = @Pkey) " +
                                                    "UPDATE [tblConfig_Employee] SET [FirstName] = @FirstName, [LastName] = @LastName, [MiddleName] = @MiddleName, [Suffix] = @Suffix, [Reporting] = @Reporting, " +
                                                    "[Active_Date] = @Active_Date, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [EmailAddress] = @EmailAddress, [IsScheduled] = @IsScheduled," +
                                                    "[IsSupervisor] = @IsSupervisor, [SubscriberPlanID] = @SubscriberPlanID, [NickName] = @NickName, [SupervisorID] = @SupervisorID, [IsActive] = @IsActive," +
                                                    "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Phone] = @Phone, [StreetAddress] = @StreetAddress, [ZipPostal] = @ZipPostal," +
                                                    "[Pager] = @Pager, [StateProvince] = @StateProvince, [City] = @City, [Country] = @Country, [BirthDate] = @BirthDate, [Fax] = @Fax, [BusinessPhone] = @BusinessPhone, [ECName] = @ECName," +
                                                    "[ECRelationship] = @ECRelationship, [ECPhone] = @ECPhone, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [AssociatedIdentity] = @AssociatedIdentity, " +
                                                    "[ExistsInAD] = @ExistsInAD, [TelephonyEndPointType] = @TelephonyEndPointType, [SupervisorLicenseType] = @SupervisorLicenseType, [FKWorkLoad] = @FKWorkLoad, [HasLicenseForMCC] = @HasLicenseForMCC," +
                                                    "[HasLicenseForVoice] = @HasLicenseForVoice, [HasLicenseForScreenPop] = @HasLicenseForScreenPop, [PhotoUrl] = @PhotoUrl, [SipAddress] = @SipAddress, [LineURI] = @LineURI, [CloudlinkId] = @CloudlinkId," +
                                                    "[IsMaySeeAllQueuesEnabled] = @IsMaySeeAllQueuesEnabled, [CloudLinkChatEnabled] = @CloudLinkChatEnabled" +
                                                    " WHERE [Pkey] = @Pkey ELSE " +
                                                    "INSERT " +
                                                        "INTO [tblConfig_Employee] ([Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], [Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], [Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], [SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled], [CloudLinkChatEnabled]) " +
                                                        "VALUES (@Pkey, @FirstName, @LastName, @MiddleName, @Suffix, @Reporting, @Active_Date, @Auto_Programmed, @Last_Modified, @EmailAddress, @IsScheduled, @IsSupervisor, @SubscriberPlanID, @NickName, @SupervisorID, @IsActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Phone, @StreetAddress, @ZipPostal, @Pager, @StateProvince, @City, @Country, @BirthDate, @Fax, @BusinessPhone, @ECName, @ECRelationship, @ECPhone, @CreatedByClientId, @ModifiedByClientId, @AssociatedIdentity, @ExistsInAD, @TelephonyEndPointType, @SupervisorLicenseType, @FKWorkLoad, @HasLicenseForMCC, @HasLicenseForVoice, @HasLicenseForScreenPop, @PhotoUrl, @SipAddress, @LineURI, @CloudlinkId, @IsMaySeeAllQueuesEnabled, @CloudLinkChatEnabled);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The arguments are parameter name, SQL type, size and the DataTable column to read
            // for each row. For inserted rows the adapter always reads the row's Current values,
            // and a DBNull value is sent as SQL NULL. SqlClient binds by name, so the order of the
            // collection does not need to match the statement. The DataTable must contain a column
            // with each of these names.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.NVarChar, 50, "FirstName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.NVarChar, 50, "LastName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MiddleName", SqlDbType.NVarChar, 50, "MiddleName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Suffix", SqlDbType.NVarChar, 15, "Suffix"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Active_Date", SqlDbType.DateTime, 8, "Active_Date"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailAddress", SqlDbType.NVarChar, 320, "EmailAddress"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsScheduled", SqlDbType.Bit, 1, "IsScheduled"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSupervisor", SqlDbType.Bit, 1, "IsSupervisor"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SubscriberPlanID", SqlDbType.UniqueIdentifier, 16, "SubscriberPlanID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@NickName", SqlDbType.NVarChar, 50, "NickName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorID", SqlDbType.UniqueIdentifier, 16, "SupervisorID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsActive", SqlDbType.Bit, 1, "IsActive"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Phone", SqlDbType.NVarChar, 50, "Phone"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@StreetAddress", SqlDbType.NVarChar, 512, "StreetAddress"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ZipPostal", SqlDbType.NVarChar, 10, "ZipPostal"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pager", SqlDbType.NVarChar, 50, "Pager"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@StateProvince", SqlDbType.NVarChar, 50, "StateProvince"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.NVarChar, 50, "City"));
            // Country is sent as a UniqueIdentifier, like the other Guid-typed columns here, so
            // the DataTable's Country column is expected to hold Guid values or DBNull rather than
            // text.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Country", SqlDbType.UniqueIdentifier, 16, "Country"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BirthDate", SqlDbType.DateTime, 8, "BirthDate"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Fax", SqlDbType.NVarChar, 50, "Fax"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BusinessPhone", SqlDbType.NVarChar, 50, "BusinessPhone"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ECName", SqlDbType.NVarChar, 50, "ECName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ECRelationship", SqlDbType.NVarChar, 50, "ECRelationship"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ECPhone", SqlDbType.NVarChar, 50, "ECPhone"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@AssociatedIdentity", SqlDbType.NVarChar, 255, "AssociatedIdentity"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsInAD", SqlDbType.Bit, 1, "ExistsInAD"));
            // Both type columns here are sent as four-byte integers. Whatever the DataTable holds
            // in them must convert to Int32.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TelephonyEndPointType", SqlDbType.Int, 4, "TelephonyEndPointType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorLicenseType", SqlDbType.Int, 4, "SupervisorLicenseType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKWorkLoad", SqlDbType.UniqueIdentifier, 16, "FKWorkLoad"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HasLicenseForMCC", SqlDbType.Bit, 1, "HasLicenseForMCC"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HasLicenseForVoice", SqlDbType.Bit, 1, "HasLicenseForVoice"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HasLicenseForScreenPop", SqlDbType.Bit, 1, "HasLicenseForScreenPop"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PhotoUrl", SqlDbType.NVarChar, 512, "PhotoUrl"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SipAddress", SqlDbType.NVarChar, 250, "SipAddress"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LineURI", SqlDbType.NVarChar, 250, "LineURI"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CloudlinkId", SqlDbType.NVarChar, 320, "CloudlinkId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsMaySeeAllQueuesEnabled", SqlDbType.Bit, 1, "IsMaySeeAllQueuesEnabled"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CloudLinkChatEnabled", SqlDbType.Bit, 1, "CloudLinkChatEnabled"));
            // The update uses the same upsert text as the insert. Its parameters read Current
            // values (the SourceVersion default), so a changed Pkey is matched by its new value.
            // Example: a row loaded with Pkey A and edited to B finds no B, so the ELSE branch
            // inserts B and A stays in the table. In the same way, a Modified row whose record has
            // been removed from the database is inserted again instead of raising a concurrency
            // exception.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Employee] WHERE [Pkey] = @Pkey) " +
                                                    "UPDATE [tblConfig_Employee] SET [FirstName] = @FirstName, [LastName] = @LastName, [MiddleName] = @MiddleName, [Suffix] = @Suffix, [Reporting] = @Reporting, " +
                                                    "[Active_Date] = @Active_Date, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [EmailAddress] = @EmailAddress, [IsScheduled] = @IsScheduled," +
                                                    "[IsSupervisor] = @IsSupervisor, [SubscriberPlanID] = @SubscriberPlanID, [NickName] = @NickName, [SupervisorID] = @SupervisorID, [IsActive] = @IsActive," +
                                                    "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Phone] = @Phone, [StreetAddress] = @StreetAddress, [ZipPostal] = @ZipPostal," +
                                                    "[Pager] = @Pager, [StateProvince] = @StateProvince, [City] = @City, [Country] = @Country, [BirthDate] = @BirthDate, [Fax] = @Fax, [BusinessPhone] = @BusinessPhone, [ECName] = @ECName," +
                                                    "[ECRelationship] = @ECRelationship, [ECPhone] = @ECPhone, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [AssociatedIdentity] = @AssociatedIdentity, " +
                                                    "[ExistsInAD] = @ExistsInAD, [TelephonyEndPointType] = @TelephonyEndPointType, [SupervisorLicenseType] = @SupervisorLicenseType, [FKWorkLoad] = @FKWorkLoad, [HasLicenseForMCC] = @HasLicenseForMCC," +
                                                    "[HasLicenseForVoice] = @HasLicenseForVoice, [HasLicenseForScreenPop] = @HasLicenseForScreenPop, [PhotoUrl] = @PhotoUrl, [SipAddress] = @SipAddress, [LineURI] = @LineURI, [CloudlinkId] = @CloudlinkId," +
                                                    "[IsMaySeeAllQueuesEnabled] = @IsMaySeeAllQueuesEnabled, [CloudLinkChatEnabled] = @CloudLinkChatEnabled" +
                                                    " WHERE [Pkey] = @Pkey ELSE " +
                                                    "INSERT INTO [tblConfig_Employee] ([Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], [Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], [Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], [SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled], [CloudLinkChatEnabled]) " +
                                                        "VALUES (@Pkey, @FirstName, @LastName, @MiddleName, @Suffix, @Reporting, @Active_Date, @Auto_Programmed, @Last_Modified, @EmailAddress, @IsScheduled, @IsSupervisor, @SubscriberPlanID, @NickName, @SupervisorID, @IsActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Phone, @StreetAddress, @ZipPostal, @Pager, @StateProvince, @City, @Country, @BirthDate, @Fax, @BusinessPhone, @ECName, @ECRelationship, @ECPhone, @CreatedByClientId, @ModifiedByClientId, @AssociatedIdentity, @ExistsInAD, @TelephonyEndPointType, @SupervisorLicenseType, @FKWorkLoad, @HasLicenseForMCC, @HasLicenseForVoice, @HasLicenseForScreenPop, @PhotoUrl, @SipAddress, @LineURI, @CloudlinkId, @IsMaySeeAllQueuesEnabled, @CloudLinkChatEnabled);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These duplicate the insert parameters as separate objects because a SqlParameter can
            // belong to only one collection. Adding the same instance to a second command throws
            // ArgumentException.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.NVarChar, 50, "FirstName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.NVarChar, 50, "LastName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiddleName", SqlDbType.NVarChar, 50, "MiddleName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Suffix", SqlDbType.NVarChar, 15, "Suffix"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Active_Date", SqlDbType.DateTime, 8, "Active_Date"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailAddress", SqlDbType.NVarChar, 320, "EmailAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsScheduled", SqlDbType.Bit, 1, "IsScheduled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSupervisor", SqlDbType.Bit, 1, "IsSupervisor"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SubscriberPlanID", SqlDbType.UniqueIdentifier, 16, "SubscriberPlanID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NickName", SqlDbType.NVarChar, 50, "NickName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorID", SqlDbType.UniqueIdentifier, 16, "SupervisorID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsActive", SqlDbType.Bit, 1, "IsActive"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Phone", SqlDbType.NVarChar, 50, "Phone"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StreetAddress", SqlDbType.NVarChar, 512, "StreetAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ZipPostal", SqlDbType.NVarChar, 10, "ZipPostal"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pager", SqlDbType.NVarChar, 50, "Pager"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StateProvince", SqlDbType.NVarChar, 50, "StateProvince"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.NVarChar, 50, "City"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Country", SqlDbType.UniqueIdentifier, 16, "Country"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BirthDate", SqlDbType.DateTime, 8, "BirthDate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Fax", SqlDbType.NVarChar, 50, "Fax"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BusinessPhone", SqlDbType.NVarChar, 50, "BusinessPhone"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ECName", SqlDbType.NVarChar, 50, "ECName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ECRelationship", SqlDbType.NVarChar, 50, "ECRelationship"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ECPhone", SqlDbType.NVarChar, 50, "ECPhone"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AssociatedIdentity", SqlDbType.NVarChar, 255, "AssociatedIdentity"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsInAD", SqlDbType.Bit, 1, "ExistsInAD"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TelephonyEndPointType", SqlDbType.Int, 4, "TelephonyEndPointType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorLicenseType", SqlDbType.Int, 4, "SupervisorLicenseType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKWorkLoad", SqlDbType.UniqueIdentifier, 16, "FKWorkLoad"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasLicenseForMCC", SqlDbType.Bit, 1, "HasLicenseForMCC"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasLicenseForVoice", SqlDbType.Bit, 1, "HasLicenseForVoice"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasLicenseForScreenPop", SqlDbType.Bit, 1, "HasLicenseForScreenPop"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PhotoUrl", SqlDbType.NVarChar, 512, "PhotoUrl"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SipAddress", SqlDbType.NVarChar, 250, "SipAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LineURI", SqlDbType.NVarChar, 250, "LineURI"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CloudlinkId", SqlDbType.NVarChar, 320, "CloudlinkId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsMaySeeAllQueuesEnabled", SqlDbType.Bit, 1, "IsMaySeeAllQueuesEnabled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CloudLinkChatEnabled", SqlDbType.Bit, 1, "CloudLinkChatEnabled"));
            // When the Pkey is already gone, the delete affects zero rows. The adapter treats zero
            // affected rows as a concurrency violation and throws DBConcurrencyException, unless
            // ContinueUpdateOnError is set on the adapter.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Employee] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // A deleted row has no Current version. For delete statements the adapter reads the
            // parameter from the row's Original values, so this binds the key the row had when it
            // was loaded or last accepted.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The caller receives the adapter unexecuted and owns both it and the connection it
            // was given. This method disposes neither.
            return adapter;
        }

        public static void Update_tblConfig_Employee(DataTable table)
        {
            // The parameterless overload supplies both the adapter and its connection. This method
            // therefore owns them and disposes them before it returns.
            SqlDataAdapter adapter = Get_tblConfig_EmployeeAdapter();
            // The connection is read from the select command once, here, and only that instance is
            // disposed. The adapter is disposed first, then the connection, even when Update
            // throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Delegates to the adapter overload, so the row handling and the exceptions are
                // the same as for the other entry points.
                Update_tblConfig_Employee(table, adapter);
            }
        }

        public static void Update_tblConfig_Employee(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // This builds a new adapter around the caller's connection and transaction. Neither
            // the adapter nor the connection is disposed here, and the transaction is neither
            // committed nor rolled back. That is left to the caller, who can run several table
            // updates in one transaction this way.
            SqlDataAdapter adapter = Get_tblConfig_EmployeeAdapter(connection, transaction);
            Update_tblConfig_Employee(table, adapter);
        }

        public static void Update_tblConfig_Employee(DataTable table, SqlDataAdapter adapter)
        {
            // Rows are processed in the table's order, and AcceptChanges is called on each row
            // after its command succeeds. If a row fails partway, the earlier rows are already
            // Unchanged and the failing row and those after it stay pending. Without a
            // transaction, the earlier writes also stay in the database. An empty table, or one
            // with no changes, runs no commands. The affected-row count returned by Update is
            // discarded.
            adapter.Update(table);
        }

        public static SqlDataAdapter Get_tblConfig_EmployeeExtensionMembersAdapter()
        {
            // Each call creates a new SqlConnection from ConnectionUtilty.GetConnectionString()
            // and passes no transaction. The connection is not disposed here, so it lives as long
            // as whatever holds the returned adapter.
            return Get_tblConfig_EmployeeExtensionMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static SqlDataAdapter Get_tblConfig_EmployeeExtensionMembersAdapter(SqlConnection connection)
        {
            // Reuses the caller's connection with no transaction. If that connection has a
            // transaction pending, commands left with a null Transaction are rejected by
            // SqlCommand when they run.
            return Get_tblConfig_EmployeeExtensionMembersAdapter(connection, null);
        }
    }
}
