/*
 * Builds the SyncAdapter that synchronizes the tblConfig_Employee table, using the server-side
 * sync classes and SQL Server commands. One static factory method creates eight commands. Three of
 * them apply client inserts, updates and deletes. Two read the current server state of a single
 * row for conflict checks. Three return the server changes that fall between two anchors.
 * Parameters named after table columns take their values from the matching column of the row being
 * applied, while the @sync_ parameters carry session values such as the client id and anchors.
 * Deletes are recorded in tblConfig_DeleteTracking, which the deleted-row queries read back.
 */
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
public partial class SyncAdapters 
{

    /// <summary>
    /// Each call returns a new adapter with its own command and parameter objects, so callers share
    /// no state between calls. No connection or transaction is assigned to any command here, so the
    /// adapter has to be given one before it can run.
    /// </summary>
    public static SyncAdapter Get_tblConfig_EmployeeAdapter() 
    {
        // All eight command slots are filled before any text is set, because the assignments below
        // write straight into these objects, for example tableAdapter.InsertCommand.CommandText.
        // Leaving a slot unassigned would make its first property assignment throw a
        // NullReferenceException.
        SyncAdapter tableAdapter = new SyncAdapter();
        tableAdapter.InsertCommand = new SqlCommand();
        tableAdapter.UpdateCommand = new SqlCommand();
        tableAdapter.DeleteCommand = new SqlCommand();
        // These two commands read the server's current copy or tombstone of a single row by Pkey,
        // so that a client change that did not apply can be compared with it.
        tableAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
        tableAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand(); 
        // These three commands build the download side. Each one filters by a time window on a row
        // timestamp and by the requesting client's id.
        tableAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
        tableAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
        tableAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
        // This name must match the table named in the SQL text below. The delete, conflict-delete
        // and incremental-delete commands also hard-code 'tblConfig_Employee' as the Tablename
        // value in tblConfig_DeleteTracking, so renaming the table means changing all of these
        // literals together.
        tableAdapter.TableName = "tblConfig_Employee";
        //Command: InsertCommand
        tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Employee] ([Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], [Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], [Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], [SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled], [CloudLinkChatEnabled]) VALUES (@Pkey, @FirstName, @LastName, @MiddleName, @Suffix, @Reporting, @Active_Date, @Auto_Programmed, @Last_Modified, @EmailAddress, @IsScheduled, @IsSupervisor, @SubscriberPlanID, @NickName, @SupervisorID, @IsActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Phone, @StreetAddress, @ZipPostal, @Pager, @StateProvince, @City, @Country, @BirthDate, @Fax, @BusinessPhone, @ECName, @ECRelationship, @ECPhone, @sync_client_id, @ModifiedByClientId, @AssociatedIdentity, @ExistsInAD, @TelephonyEndPointType, @SupervisorLicenseType, @FKWorkLoad, @HasLicenseForMCC, @HasLicenseForVoice, @HasLicenseForScreenPop, @PhotoUrl, @SipAddress, @LineURI, @CloudlinkId, @IsMaySeeAllQueuesEnabled, @CloudLinkChatEnabled) SET @sync_row_count = @@rowcount;";
        // The insert runs the INSERT and then SET @sync_row_count = @@rowcount as one text batch.
        // The output parameter therefore reports 1 when the row was inserted and 0 when it was
        // not.
        tableAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
        // Each column parameter uses the (name, type, size, sourceColumn) constructor, so at apply
        // time its value is read from the column of the same name in the incoming row. SqlClient
        // binds parameters by name, so their order in this collection does not have to follow the
        // column order in the SQL text.
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FirstName", System.Data.SqlDbType.NVarChar, 50, "FirstName"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LastName", System.Data.SqlDbType.NVarChar, 50, "LastName"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MiddleName", System.Data.SqlDbType.NVarChar, 50, "MiddleName"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Suffix", System.Data.SqlDbType.NVarChar, 15, "Suffix"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
        // DateTime parameters are declared with size 8 and Bit parameters with size 1, matching
        // the storage of those SQL types. The NVarChar sizes give the maximum length sent for each
        // text column, for example 320 for EmailAddress and 15 for Suffix.
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Active_Date", System.Data.SqlDbType.DateTime, 8, "Active_Date"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailAddress", System.Data.SqlDbType.NVarChar, 320, "EmailAddress"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsScheduled", System.Data.SqlDbType.Bit, 1, "IsScheduled"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSupervisor", System.Data.SqlDbType.Bit, 1, "IsSupervisor"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SubscriberPlanID", System.Data.SqlDbType.UniqueIdentifier, 16, "SubscriberPlanID"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NickName", System.Data.SqlDbType.NVarChar, 50, "NickName"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorID", System.Data.SqlDbType.UniqueIdentifier, 16, "SupervisorID"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsActive", System.Data.SqlDbType.Bit, 1, "IsActive"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Phone", System.Data.SqlDbType.NVarChar, 50, "Phone"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@StreetAddress", System.Data.SqlDbType.NVarChar, 512, "StreetAddress"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ZipPostal", System.Data.SqlDbType.NVarChar, 10, "ZipPostal"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pager", System.Data.SqlDbType.NVarChar, 50, "Pager"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@StateProvince", System.Data.SqlDbType.NVarChar, 50, "StateProvince"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@City", System.Data.SqlDbType.NVarChar, 50, "City"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Country", System.Data.SqlDbType.UniqueIdentifier, 16, "Country"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@BirthDate", System.Data.SqlDbType.DateTime, 8, "BirthDate"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Fax", System.Data.SqlDbType.NVarChar, 50, "Fax"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@BusinessPhone", System.Data.SqlDbType.NVarChar, 50, "BusinessPhone"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ECName", System.Data.SqlDbType.NVarChar, 50, "ECName"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ECRelationship", System.Data.SqlDbType.NVarChar, 50, "ECRelationship"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ECPhone", System.Data.SqlDbType.NVarChar, 50, "ECPhone"));
        // In the insert, ModifiedByClientId is copied from the incoming row. CreatedByClientId is
        // not taken from the row; the INSERT fills that column from @sync_client_id, which is why
        // this collection has no @CreatedByClientId parameter.
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AssociatedIdentity", System.Data.SqlDbType.NVarChar, 255, "AssociatedIdentity"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsInAD", System.Data.SqlDbType.Bit, 1, "ExistsInAD"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TelephonyEndPointType", System.Data.SqlDbType.Int, 4, "TelephonyEndPointType"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorLicenseType", System.Data.SqlDbType.Int, 4, "SupervisorLicenseType"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKWorkLoad", System.Data.SqlDbType.UniqueIdentifier, 16, "FKWorkLoad"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HasLicenseForMCC", System.Data.SqlDbType.Bit, 1, "HasLicenseForMCC"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HasLicenseForVoice", System.Data.SqlDbType.Bit, 1, "HasLicenseForVoice"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HasLicenseForScreenPop", System.Data.SqlDbType.Bit, 1, "HasLicenseForScreenPop"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PhotoUrl", System.Data.SqlDbType.NVarChar, 512, "PhotoUrl"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SipAddress", System.Data.SqlDbType.NVarChar, 250, "SipAddress"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LineURI", System.Data.SqlDbType.NVarChar, 250, "LineURI"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CloudlinkId", System.Data.SqlDbType.NVarChar, 320, "CloudlinkId"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsMaySeeAllQueuesEnabled", System.Data.SqlDbType.Bit, 1, "IsMaySeeAllQueuesEnabled"));
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CloudLinkChatEnabled", System.Data.SqlDbType.Bit, 1, "CloudLinkChatEnabled"));
        // This parameter has no source column, so its value comes from the sync session rather
        // than from the row. Because it is stored as CreatedByClientId, the incremental insert
        // query later skips this row for the same client, so the client does not download the row
        // it uploaded.
        tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // The output parameter must keep the name @sync_row_count, because the batch assigns
        // @@rowcount to it. A result of 0 is how this command signals that the row was not
        // applied.
        SqlParameter parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        parameter.Direction = System.Data.ParameterDirection.Output;
        tableAdapter.InsertCommand.Parameters.Add(parameter);
        //Command: UpdateCommand
        tableAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Employee] SET [FirstName] = @FirstName, [LastName] = @LastName, [MiddleName] = @MiddleName, [Suffix] = @Suffix, [Reporting] = @Reporting, [Active_Date] = @Active_Date, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [EmailAddress] = @EmailAddress, [IsScheduled] = @IsScheduled, [IsSupervisor] = @IsSupervisor, [SubscriberPlanID] = @SubscriberPlanID, [NickName] = @NickName, [SupervisorID] = @SupervisorID, [IsActive] = @IsActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Phone] = @Phone, [StreetAddress] = @StreetAddress, [ZipPostal] = @ZipPostal, [Pager] = @Pager, [StateProvince] = @StateProvince, [City] = @City, [Country] = @Country, [BirthDate] = @BirthDate, [Fax] = @Fax, [BusinessPhone] = @BusinessPhone, [ECName] = @ECName, [ECRelationship] = @ECRelationship, [ECPhone] = @ECPhone, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [AssociatedIdentity] = @AssociatedIdentity, [ExistsInAD] = @ExistsInAD, [TelephonyEndPointType] = @TelephonyEndPointType, [SupervisorLicenseType] = @SupervisorLicenseType, [FKWorkLoad] = @FKWorkLoad, [HasLicenseForMCC] = @HasLicenseForMCC, [HasLicenseForVoice] = @HasLicenseForVoice, [HasLicenseForScreenPop] = @HasLicenseForScreenPop, [PhotoUrl] = @PhotoUrl, [SipAddress] = @SipAddress, [LineURI] = @LineURI, [CloudlinkId] = @CloudlinkId, [IsMaySeeAllQueuesEnabled] = @IsMaySeeAllQueuesEnabled, [CloudLinkChatEnabled] = @CloudLinkChatEnabled WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        // The update applies only when the server's stored ModifiedOn is not later than the
        // client's last received anchor, or when @sync_force_write is 1. For example, with an
        // anchor of 10:00 and a stored ModifiedOn of 10:15, the WHERE matches nothing and
        // @sync_row_count is 0, unless force write is set. Inside the WHERE clause, [ModifiedOn]
        // means the value stored before this update, not the new @ModifiedOn.
        tableAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
        // @Pkey is used only in the WHERE clause, because Pkey is not in the SET list, so an
        // update can never change a row's key.
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirstName", System.Data.SqlDbType.NVarChar, 50, "FirstName"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastName", System.Data.SqlDbType.NVarChar, 50, "LastName"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiddleName", System.Data.SqlDbType.NVarChar, 50, "MiddleName"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Suffix", System.Data.SqlDbType.NVarChar, 15, "Suffix"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Active_Date", System.Data.SqlDbType.DateTime, 8, "Active_Date"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailAddress", System.Data.SqlDbType.NVarChar, 320, "EmailAddress"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsScheduled", System.Data.SqlDbType.Bit, 1, "IsScheduled"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSupervisor", System.Data.SqlDbType.Bit, 1, "IsSupervisor"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SubscriberPlanID", System.Data.SqlDbType.UniqueIdentifier, 16, "SubscriberPlanID"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NickName", System.Data.SqlDbType.NVarChar, 50, "NickName"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorID", System.Data.SqlDbType.UniqueIdentifier, 16, "SupervisorID"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsActive", System.Data.SqlDbType.Bit, 1, "IsActive"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Phone", System.Data.SqlDbType.NVarChar, 50, "Phone"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@StreetAddress", System.Data.SqlDbType.NVarChar, 512, "StreetAddress"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ZipPostal", System.Data.SqlDbType.NVarChar, 10, "ZipPostal"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pager", System.Data.SqlDbType.NVarChar, 50, "Pager"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@StateProvince", System.Data.SqlDbType.NVarChar, 50, "StateProvince"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@City", System.Data.SqlDbType.NVarChar, 50, "City"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Country", System.Data.SqlDbType.UniqueIdentifier, 16, "Country"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@BirthDate", System.Data.SqlDbType.DateTime, 8, "BirthDate"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Fax", System.Data.SqlDbType.NVarChar, 50, "Fax"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@BusinessPhone", System.Data.SqlDbType.NVarChar, 50, "BusinessPhone"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ECName", System.Data.SqlDbType.NVarChar, 50, "ECName"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ECRelationship", System.Data.SqlDbType.NVarChar, 50, "ECRelationship"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ECPhone", System.Data.SqlDbType.NVarChar, 50, "ECPhone"));
        // The update is the reverse of the insert. CreatedByClientId is copied from the incoming
        // row, while ModifiedByClientId is set from @sync_client_id in the SET clause, so this
        // collection has no @ModifiedByClientId parameter.
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AssociatedIdentity", System.Data.SqlDbType.NVarChar, 255, "AssociatedIdentity"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsInAD", System.Data.SqlDbType.Bit, 1, "ExistsInAD"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TelephonyEndPointType", System.Data.SqlDbType.Int, 4, "TelephonyEndPointType"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorLicenseType", System.Data.SqlDbType.Int, 4, "SupervisorLicenseType"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKWorkLoad", System.Data.SqlDbType.UniqueIdentifier, 16, "FKWorkLoad"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasLicenseForMCC", System.Data.SqlDbType.Bit, 1, "HasLicenseForMCC"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasLicenseForVoice", System.Data.SqlDbType.Bit, 1, "HasLicenseForVoice"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasLicenseForScreenPop", System.Data.SqlDbType.Bit, 1, "HasLicenseForScreenPop"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PhotoUrl", System.Data.SqlDbType.NVarChar, 512, "PhotoUrl"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SipAddress", System.Data.SqlDbType.NVarChar, 250, "SipAddress"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LineURI", System.Data.SqlDbType.NVarChar, 250, "LineURI"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CloudlinkId", System.Data.SqlDbType.NVarChar, 320, "CloudlinkId"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsMaySeeAllQueuesEnabled", System.Data.SqlDbType.Bit, 1, "IsMaySeeAllQueuesEnabled"));
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CloudLinkChatEnabled", System.Data.SqlDbType.Bit, 1, "CloudLinkChatEnabled"));
        // The session client id is stored as ModifiedByClientId. The incremental update query then
        // leaves this change out of the same client's next download.
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // When this bit is 1, the ModifiedOn guard is bypassed and the row with this Pkey is
        // overwritten whatever its timestamp. When it is 0, the guard decides.
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        // The anchor is typed as DateTime because it is compared directly with the ModifiedOn
        // column. Anchors for this table must therefore be datetime values on the same clock as
        // ModifiedOn.
        tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        // Each command gets its own output parameter object. One SqlParameter cannot be in two
        // parameter collections at once, so parameter, parameter2 and parameter3 cannot be merged.
        SqlParameter parameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        parameter2.Direction = System.Data.ParameterDirection.Output;
        tableAdapter.UpdateCommand.Parameters.Add(parameter2);
        //Command: DeleteCommand
        tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Employee] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF (@sync_row_count > 0) BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_Employee\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_Employee\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Employee\') AND ([DeletedRecordId1] = @Pkey) END END";
        // The delete above uses the same ModifiedOn guard and force-write rule as the update, and
        // it sets @sync_row_count before the tracking step. The tracking step runs only when that
        // count is above 0. If no tracking entry exists for this Pkey, one is inserted; if one exists,
        // DeletedByClientId and DeletedOn are updated. This keeps at most one entry per table and Pkey, and
        // it records the client that deleted the row so the incremental delete query can skip that
        // client.
        tableAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
        // Only Pkey is taken from the deleted row. The guard and the tracking entry need no other
        // column, and the tracking batch reuses @Pkey as DeletedRecordId1.
        tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        // The session client id is written to DeletedByClientId in the tracking table, whether the
        // tracking entry is inserted or updated.
        tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        // The batch reads @sync_row_count inside the SQL itself, to decide whether to write a
        // tracking entry, and also returns it to the caller. A guarded delete that matches nothing
        // therefore leaves the tracking table unchanged and reports 0.
        SqlParameter parameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        parameter3.Direction = System.Data.ParameterDirection.Output;
        tableAdapter.DeleteCommand.Parameters.Add(parameter3);
        //Command: SelectConflictDeletedRowsCommand
        tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_Employee\') AND ([DeletedRecordId1] = @Pkey)";
        // The query returns the tombstone for one Pkey from tblConfig_DeleteTracking. It returns
        // no rows if the server has no delete recorded for that key.
        tableAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
        // This @Pkey takes its value from the Pkey column of the change being checked, just like
        // the apply commands.
        tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        //Command: SelectConflictUpdatedRowsCommand
        tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], [Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], [Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], [SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled], [CloudLinkChatEnabled] FROM tblConfig_Employee WHERE ([Pkey] = @Pkey)";
        // The query returns the full current server row for one Pkey, with the same column list as
        // the incremental queries. It returns nothing if the row no longer exists.
        tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
        tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        //Command: SelectIncrementalInsertsCommand
        tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], [Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], [Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], [SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled], [CloudLinkChatEnabled] FROM tblConfig_Employee WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
        // The window is open at the last anchor and closed at the new anchor. For example, with
        // windows 08:00–09:00 and then 09:00–10:00, a row created at exactly 09:00 is sent only in
        // the first window, because the second one requires CreatedOn > 09:00. The IS NULL test is
        // needed because CreatedByClientId <> @sync_client_id is unknown, not true, when the
        // column is NULL, so such rows would otherwise be dropped.
        tableAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        // The query has no row-bound parameters; all three values come from the sync session.
        tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
        //Command: SelectIncrementalDeletesCommand
        tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_Employee\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
        // The condition @sync_initialized = 1 makes the query return no rows when the flag is 0,
        // so a session without that flag receives no deletes at all. DeletedRecordId1 is aliased
        // to [Pkey] so each result row carries the key under the same name the table's other
        // commands use.
        tableAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // This bit gates the whole result, as described above. It is the only session value here
        // that does not take part in a column comparison.
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
        // The delete window uses the DeletedOn value stored in tblConfig_DeleteTracking, and the
        // tracking update sets DeletedOn to DEFAULT each time a Pkey is deleted again. A repeated
        // delete of the same Pkey therefore moves its tombstone into the current window rather
        // than leaving a second entry.
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
        //Command: SelectIncrementalUpdatesCommand
        tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FirstName], [LastName], [MiddleName], [Suffix], [Reporting], [Active_Date], [Auto_Programmed], [Last_Modified], [EmailAddress], [IsScheduled], [IsSupervisor], [SubscriberPlanID], [NickName], [SupervisorID], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Phone], [StreetAddress], [ZipPostal], [Pager], [StateProvince], [City], [Country], [BirthDate], [Fax], [BusinessPhone], [ECName], [ECRelationship], [ECPhone], [CreatedByClientId], [ModifiedByClientId], [AssociatedIdentity], [ExistsInAD], [TelephonyEndPointType], [SupervisorLicenseType], [FKWorkLoad], [HasLicenseForMCC], [HasLicenseForVoice], [HasLicenseForScreenPop], [PhotoUrl], [SipAddress], [LineURI], [CloudlinkId], [IsMaySeeAllQueuesEnabled], [CloudLinkChatEnabled] FROM tblConfig_Employee WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
        // Incremental updates require CreatedOn <= the last anchor, so a row created inside the
        // current window is sent only as an insert, not also as an update. For example, with a
        // last anchor of 09:00, a row created at 09:30 and modified at 09:45 is sent once, as an
        // insert. As with inserts, IS NULL keeps rows that have no modifying client, and rows the
        // requesting client changed itself are left out.
        // A row's creating client gets no insert, so it still receives other clients' edits as updates.
        tableAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
        // For example, with a last anchor of 09:00 and a new anchor of 10:00, suppose client A
        // creates a row at 09:30 and client B modifies it at 09:45. For B, the row fails both
        // branches of the CreatedOn test and is left out. For A, the row passes the second branch
        // (created by A, modified by someone else), so A receives it as an update.
        tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
        // The returned adapter is fully configured for tblConfig_Employee, apart from the
        // connection that each command still needs before it runs.
        return tableAdapter;
    }

}
}
