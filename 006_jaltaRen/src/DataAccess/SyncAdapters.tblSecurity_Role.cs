/*
 * Builds a Sync Services server adapter that moves rows of tblSecurity_Role between the server
 * database and sync clients. Three write commands apply a client's changes: a plain insert, a
 * guarded update, and a guarded delete that also records a tombstone in tblConfig_DeleteTracking.
 * Two conflict queries fetch, by Pkey, either the server's current row or its tombstone. Three
 * incremental queries select server-side inserts, updates and deletes whose timestamps fall
 * between the last and new received anchors. The sync framework supplies the @sync_ session values
 * and reads @sync_row_count back, while every other parameter takes its value from the DataRow
 * column of the same name. The creator, modifier and deleter client ids written by the commands
 * are what later let the selects leave a client's own changes out of what it receives.
 */
namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Builds and returns a fully configured adapter on every call, with nothing cached. Each
        /// caller therefore owns its own command and parameter objects and can change them without
        /// affecting any other caller. The method only builds the commands and runs no SQL itself.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblSecurity_RoleAdapter()
        {
            // All five command slots and the three incremental select slots below are filled on
            // this one object. It is the only object the method hands back.
            Microsoft.Synchronization.Data.Server.SyncAdapter adapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // The same table name literal is repeated inside the delete, tombstone and select SQL
            // below. Renaming the table means changing every copy, or tombstones would be written
            // under one name and searched for under another.
            adapter.TableName = "tblSecurity_Role";

            // InsertCommand
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // CreatedByClientId is filled from @sync_client_id rather than from a row value, so
            // the server records which client created the row, and SelectIncrementalInsertsCommand
            // will not send the row back to that client. ModifiedByClientId, by contrast, comes
            // from the row's own column. @@rowcount is copied into @sync_row_count directly after
            // the INSERT, because any statement placed between them would reset @@rowcount and
            // misreport the result.
            adapter.InsertCommand.CommandText = "INSERT INTO [tblSecurity_Role] ([Pkey], [RoleName], [RoleDescription], " +
                "[Created], [LastModified], [AccessMask], [AccessMask2], [FKReportList], [FKReportDeviceList], " +
                "[FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], [FKSiteList], [MaxActivity], " +
                "[FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], " +
                "[IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], [MayManageGlobalCardDesigner], " +
                "[FKCardDesignList], [MayManageLocalCardDesigner], [MayAccessLifeCycleReports], " +
                "[MayManageEnterpriseConfig], [MayManageDeviceConfig], [RoleType], [FKAgentGroupPresenceDeviceList], " +
                "[MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], [CreatedByClientId], " +
                "[ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ManageVWMDeviceConfiguration], " +
                "[ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], [MayViewOtherEmployeesOfSchedule], " +
                "[MayTradeShifts], [MayRequestAvailabilityChanges], [MayRequestTimeOff], [MayManageVWMPromptDeviceConfiguration], " +
                "[MayPickAndReplyContacts], [MayTransferContacts], [MayJunkContacts], [FKSite], [MayAccessCDRReports], " +
                "[MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], [FKSilentMonitorDeviceList]) " +
                "VALUES (@Pkey, @RoleName, @RoleDescription, @Created, @LastModified, @AccessMask, @AccessMask2, @FKReportList, " +
                "@FKReportDeviceList, @FKRealTimeGlobalProfileList, @FKRealTimeMonitorList, @FKSiteList, @MaxActivity, " +
                "@FKRealTimeUserChatList, @FKRealTimeInteractiveDeviceList, @FKRealTimeDeviceList, @IsSystem, " +
                "@MayUseSoftPhone, @MayUseManagementConsole, @MayManageGlobalCardDesigner, @FKCardDesignList, " +
                "@MayManageLocalCardDesigner, @MayAccessLifeCycleReports, @MayManageEnterpriseConfig, @MayManageDeviceConfig, " +
                "@RoleType, @FKAgentGroupPresenceDeviceList, @MayChangePresenceOfOtherAgents, @MayChangePresenceOfOwnAgent, " +
                "@sync_client_id, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @ManageVWMDeviceConfiguration, " +
                "@ManageVWMCallflowPortDeviceConfiguration, @MayAccessEmployeePortal, @MayViewOtherEmployeesOfSchedule, " +
                "@MayTradeShifts, @MayRequestAvailabilityChanges, @MayRequestTimeOff, @MayManageVWMPromptDeviceConfiguration, " +
                "@MayPickAndReplyContacts, @MayTransferContacts, @MayJunkContacts, @FKSite, @MayAccessCDRReports, " +
                "@MaySeeSuggestions, @MayEditContacts, @MayDeleteContacts, @MayImportContacts, @FKSilentMonitorDeviceList) " +
                "SET @sync_row_count = @@rowcount;";
            // Text lets one command carry the whole batch, the INSERT followed by the SET, in a
            // single round trip.
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each SqlParameter(name, type, size, sourceColumn) takes its value from the DataRow
            // column named in the last argument. SqlClient binds parameters by name, so the order
            // of these Add calls does not matter, but each name must match a placeholder in the
            // SQL text exactly. Pkey is taken from the row and not generated by the server, so the
            // same key identifies the row on both sides.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Size 50 limits what is sent for this string. SqlClient cuts longer values to this
            // size, so a 60-character name would be stored as its first 50 characters.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoleName", System.Data.SqlDbType.NVarChar, 50, "RoleName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoleDescription", System.Data.SqlDbType.NVarChar, 50, "RoleDescription"));
            // Created and LastModified are copied as plain data. Only CreatedOn and ModifiedOn
            // take part in the anchor comparisons further down.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Created", System.Data.SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            // AccessMask is a 64-bit BigInt and AccessMask2 a 32-bit Int. A value beyond the Int32
            // range fits only in AccessMask.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessMask", System.Data.SqlDbType.BigInt, 8, "AccessMask"));
            // The size argument for fixed-length types such as Int, BigInt, DateTime and
            // UniqueIdentifier matches the type's storage width and has no limiting effect.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessMask2", System.Data.SqlDbType.Int, 4, "AccessMask2"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKReportList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKReportList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKReportDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKReportDeviceList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeGlobalProfileList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeGlobalProfileList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeMonitorList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeMonitorList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSiteList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
            // MaxActivity is passed as a whole 32-bit number straight from the row. This command
            // applies no range check to it.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxActivity", System.Data.SqlDbType.Int, 4, "MaxActivity"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeUserChatList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeUserChatList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeInteractiveDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeInteractiveDeviceList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeDeviceList"));
            // Bit parameters carry boolean flags. A DBNull value in the row is sent as SQL NULL,
            // so the column's own nullability decides whether the insert succeeds.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSystem", System.Data.SqlDbType.Bit, 1, "IsSystem"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayUseSoftPhone", System.Data.SqlDbType.Bit, 1, "MayUseSoftPhone"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayUseManagementConsole", System.Data.SqlDbType.Bit, 1, "MayUseManagementConsole"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageGlobalCardDesigner", System.Data.SqlDbType.Bit, 1, "MayManageGlobalCardDesigner"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCardDesignList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageLocalCardDesigner", System.Data.SqlDbType.Bit, 1, "MayManageLocalCardDesigner"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayAccessLifeCycleReports", System.Data.SqlDbType.Bit, 1, "MayAccessLifeCycleReports"));
            // MayManageEnterpriseConfig and MayManageDeviceConfig are typed Int rather than Bit,
            // like the ManageVWM columns further down. They can therefore hold more values than 0
            // and 1, even though most permission columns here are Bit flags.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageEnterpriseConfig", System.Data.SqlDbType.Int, 4, "MayManageEnterpriseConfig"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageDeviceConfig", System.Data.SqlDbType.Int, 4, "MayManageDeviceConfig"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoleType", System.Data.SqlDbType.Int, 4, "RoleType"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroupPresenceDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroupPresenceDeviceList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayChangePresenceOfOtherAgents", System.Data.SqlDbType.Bit, 1, "MayChangePresenceOfOtherAgents"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayChangePresenceOfOwnAgent", System.Data.SqlDbType.Bit, 1, "MayChangePresenceOfOwnAgent"));
            // The insert has no @CreatedByClientId parameter, because that column is filled from
            // @sync_client_id. ModifiedByClientId is written exactly as the row holds it.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            // CreatedBy and ModifiedBy allow 255 characters, against 50 for the role name and
            // description. Longer text is cut to that size in the same way.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ManageVWMDeviceConfiguration", System.Data.SqlDbType.Int, 4, "ManageVWMDeviceConfiguration"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ManageVWMCallflowPortDeviceConfiguration", System.Data.SqlDbType.Int, 4, "ManageVWMCallflowPortDeviceConfiguration"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayAccessEmployeePortal", System.Data.SqlDbType.Bit, 1, "MayAccessEmployeePortal"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayViewOtherEmployeesOfSchedule", System.Data.SqlDbType.Bit, 1, "MayViewOtherEmployeesOfSchedule"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayTradeShifts", System.Data.SqlDbType.Bit, 1, "MayTradeShifts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayRequestAvailabilityChanges", System.Data.SqlDbType.Bit, 1, "MayRequestAvailabilityChanges"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayRequestTimeOff", System.Data.SqlDbType.Bit, 1, "MayRequestTimeOff"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageVWMPromptDeviceConfiguration", System.Data.SqlDbType.Int, 4, "MayManageVWMPromptDeviceConfiguration"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayPickAndReplyContacts", System.Data.SqlDbType.Bit, 1, "MayPickAndReplyContacts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayTransferContacts", System.Data.SqlDbType.Bit, 1, "MayTransferContacts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayJunkContacts", System.Data.SqlDbType.Bit, 1, "MayJunkContacts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayAccessCDRReports", System.Data.SqlDbType.Bit, 1, "MayAccessCDRReports"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaySeeSuggestions", System.Data.SqlDbType.Bit, 1, "MaySeeSuggestions"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayEditContacts", System.Data.SqlDbType.Bit, 1, "MayEditContacts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayDeleteContacts", System.Data.SqlDbType.Bit, 1, "MayDeleteContacts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayImportContacts", System.Data.SqlDbType.Bit, 1, "MayImportContacts"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSilentMonitorDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSilentMonitorDeviceList"));
            // This parameter has no source column. The sync framework sets it per session to the
            // id of the client whose changes are being applied, and the insert stores it in
            // CreatedByClientId.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is an output parameter: the batch assigns @@rowcount to it, and the sync
            // framework reads it after execution. A value of 0 is how an apply reports that no row
            // was written. The same local variable is reused for the update and delete output
            // parameters below, each time holding a new object.
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            // Without Output direction the value set inside the batch would never come back to the
            // caller, and the framework could not tell success from failure.
            parameter.Direction = System.Data.ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(parameter);

            // UpdateCommand
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // Every column except Pkey is rewritten, and Pkey stays the match key.
            // ModifiedByClientId is set from @sync_client_id rather than the row, which later lets
            // SelectIncrementalUpdatesCommand leave the change out for the client that sent it.
            // The guard accepts the write only if the server row has not changed since this
            // client's last received anchor, unless @sync_force_write is 1. Example: with a last
            // anchor of 10:00 and a server ModifiedOn of 10:03, nothing matches and
            // @sync_row_count is 0; with force write 1, the same row is overwritten. A missing
            // Pkey also yields 0.
            adapter.UpdateCommand.CommandText = "UPDATE [tblSecurity_Role] SET [RoleName] = @RoleName, [RoleDescription] = " +
                "@RoleDescription, [Created] = @Created, [LastModified] = @LastModified, [AccessMask] = @AccessMask, " +
                "[AccessMask2] = @AccessMask2, [FKReportList] = @FKReportList, [FKReportDeviceList] = @FKReportDeviceList, " +
                "[FKRealTimeGlobalProfileList] = @FKRealTimeGlobalProfileList, [FKRealTimeMonitorList] = @FKRealTimeMonitorList, " +
                "[FKSiteList] = @FKSiteList, [MaxActivity] = @MaxActivity, [FKRealTimeUserChatList] = @FKRealTimeUserChatList, " +
                "[FKRealTimeInteractiveDeviceList] = @FKRealTimeInteractiveDeviceList, [FKRealTimeDeviceList] = @FKRealTimeDeviceList, " +
                "[IsSystem] = @IsSystem, [MayUseSoftPhone] = @MayUseSoftPhone, [MayUseManagementConsole] = @MayUseManagementConsole, " +
                "[MayManageGlobalCardDesigner] = @MayManageGlobalCardDesigner, [FKCardDesignList] = @FKCardDesignList, " +
                "[MayManageLocalCardDesigner] = @MayManageLocalCardDesigner, [MayAccessLifeCycleReports] = @MayAccessLifeCycleReports, " +
                "[MayManageEnterpriseConfig] = @MayManageEnterpriseConfig, [MayManageDeviceConfig] = @MayManageDeviceConfig, " +
                "[RoleType] = @RoleType, [FKAgentGroupPresenceDeviceList] = @FKAgentGroupPresenceDeviceList, " +
                "[MayChangePresenceOfOtherAgents] = @MayChangePresenceOfOtherAgents, " +
                "[MayChangePresenceOfOwnAgent] = @MayChangePresenceOfOwnAgent, " +
                "[CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, " +
                "[CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, " +
                "[ModifiedBy] = @ModifiedBy, [ManageVWMDeviceConfiguration] = @ManageVWMDeviceConfiguration, " +
                "[ManageVWMCallflowPortDeviceConfiguration] = @ManageVWMCallflowPortDeviceConfiguration, " +
                "[MayAccessEmployeePortal] = @MayAccessEmployeePortal, " +
                "[MayViewOtherEmployeesOfSchedule] = @MayViewOtherEmployeesOfSchedule, [MayTradeShifts] = @MayTradeShifts, " +
                "[MayRequestAvailabilityChanges] = @MayRequestAvailabilityChanges, [MayRequestTimeOff] = @MayRequestTimeOff, " +
                "[MayManageVWMPromptDeviceConfiguration] = @MayManageVWMPromptDeviceConfiguration, [MayPickAndReplyContacts] = @MayPickAndReplyContacts, " +
                "[MayTransferContacts] = @MayTransferContacts, [MayJunkContacts] = @MayJunkContacts, [FKSite] = @FKSite, " +
                "[MayAccessCDRReports] = @MayAccessCDRReports, [MaySeeSuggestions] = @MaySeeSuggestions, [MayEditContacts] = @MayEditContacts, " +
                "[MayDeleteContacts] = @MayDeleteContacts, [MayImportContacts] = @MayImportContacts, " +
                "[FKSilentMonitorDeviceList] = @FKSilentMonitorDeviceList " +
                "WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                "SET @sync_row_count = @@rowcount";
            // The UPDATE and the SET that captures @@rowcount run as one text batch, the same way
            // as the insert.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // Pkey appears only in the WHERE clause, so an update can never change a row's key.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoleName", System.Data.SqlDbType.NVarChar, 50, "RoleName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoleDescription", System.Data.SqlDbType.NVarChar, 50, "RoleDescription"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Created", System.Data.SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            // The update command gets its own set of parameters, identical in type and size to the
            // insert's, because a SqlParameter object cannot belong to two commands.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessMask", System.Data.SqlDbType.BigInt, 8, "AccessMask"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessMask2", System.Data.SqlDbType.Int, 4, "AccessMask2"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKReportList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKReportList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKReportDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKReportDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeGlobalProfileList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeGlobalProfileList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeMonitorList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeMonitorList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSiteList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxActivity", System.Data.SqlDbType.Int, 4, "MaxActivity"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeUserChatList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeUserChatList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeInteractiveDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeInteractiveDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRealTimeDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealTimeDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSystem", System.Data.SqlDbType.Bit, 1, "IsSystem"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayUseSoftPhone", System.Data.SqlDbType.Bit, 1, "MayUseSoftPhone"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayUseManagementConsole", System.Data.SqlDbType.Bit, 1, "MayUseManagementConsole"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageGlobalCardDesigner", System.Data.SqlDbType.Bit, 1, "MayManageGlobalCardDesigner"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCardDesignList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageLocalCardDesigner", System.Data.SqlDbType.Bit, 1, "MayManageLocalCardDesigner"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayAccessLifeCycleReports", System.Data.SqlDbType.Bit, 1, "MayAccessLifeCycleReports"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageEnterpriseConfig", System.Data.SqlDbType.Int, 4, "MayManageEnterpriseConfig"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageDeviceConfig", System.Data.SqlDbType.Int, 4, "MayManageDeviceConfig"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoleType", System.Data.SqlDbType.Int, 4, "RoleType"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroupPresenceDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroupPresenceDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayChangePresenceOfOtherAgents", System.Data.SqlDbType.Bit, 1, "MayChangePresenceOfOtherAgents"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayChangePresenceOfOwnAgent", System.Data.SqlDbType.Bit, 1, "MayChangePresenceOfOwnAgent"));
            // Unlike the insert, the update passes CreatedByClientId from the row, so whatever
            // creator id the client sends replaces the stored one.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // ModifiedOn is taken from the row rather than set by the server. The timestamp the
            // client sends therefore decides which anchor window later picks the change up, and
            // what the next guarded update or delete compares against.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ManageVWMDeviceConfiguration", System.Data.SqlDbType.Int, 4, "ManageVWMDeviceConfiguration"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ManageVWMCallflowPortDeviceConfiguration", System.Data.SqlDbType.Int, 4, "ManageVWMCallflowPortDeviceConfiguration"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayAccessEmployeePortal", System.Data.SqlDbType.Bit, 1, "MayAccessEmployeePortal"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayViewOtherEmployeesOfSchedule", System.Data.SqlDbType.Bit, 1, "MayViewOtherEmployeesOfSchedule"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayTradeShifts", System.Data.SqlDbType.Bit, 1, "MayTradeShifts"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayRequestAvailabilityChanges", System.Data.SqlDbType.Bit, 1, "MayRequestAvailabilityChanges"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayRequestTimeOff", System.Data.SqlDbType.Bit, 1, "MayRequestTimeOff"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayManageVWMPromptDeviceConfiguration", System.Data.SqlDbType.Int, 4, "MayManageVWMPromptDeviceConfiguration"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayPickAndReplyContacts", System.Data.SqlDbType.Bit, 1, "MayPickAndReplyContacts"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayTransferContacts", System.Data.SqlDbType.Bit, 1, "MayTransferContacts"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayJunkContacts", System.Data.SqlDbType.Bit, 1, "MayJunkContacts"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayAccessCDRReports", System.Data.SqlDbType.Bit, 1, "MayAccessCDRReports"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaySeeSuggestions", System.Data.SqlDbType.Bit, 1, "MaySeeSuggestions"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayEditContacts", System.Data.SqlDbType.Bit, 1, "MayEditContacts"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayDeleteContacts", System.Data.SqlDbType.Bit, 1, "MayDeleteContacts"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MayImportContacts", System.Data.SqlDbType.Bit, 1, "MayImportContacts"));
            // There is no @ModifiedByClientId parameter here, because that column is filled from
            // @sync_client_id in the SET list.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSilentMonitorDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSilentMonitorDeviceList"));
            // The framework sets this value, and it is written into ModifiedByClientId.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A value of 1 skips the ModifiedOn check, so the row is written even when the server
            // copy changed after the anchor. Any other value, including NULL, leaves the check in
            // force.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // This is the upper bound of what the client has already received. A row whose
            // ModifiedOn equals it exactly still passes, because the test is <=. If the anchor is
            // NULL, the comparison is unknown, so without force write nothing is updated.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This creates a new output parameter object for the update command, reusing the local
            // variable.
            parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            adapter.UpdateCommand.Parameters.Add(parameter);

            // DeleteCommand
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The delete uses the same guard as the update, then records a tombstone only when a
            // row was actually removed. IF NOT EXISTS means this batch never adds a second
            // tombstone for the same table and key. A first deletion inserts one, leaving
            // DeletedOn to its column default. A later deletion of a re-created key updates the
            // existing tombstone, resetting DeletedOn to the default and recording the new
            // deleting client. When @sync_row_count is 0, no tombstone is touched. @@rowcount is
            // saved first because the tombstone statements would overwrite it.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_Role] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR " +
                "([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT " +
                "[Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblSecurity_Role') " +
                "AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , " +
                "[DeletedRecordId1], [DeletedByClientId]) VALUES ('tblSecurity_Role', @Pkey, @sync_client_id) END ELSE " +
                "BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE " +
                "([Tablename] = 'tblSecurity_Role') AND ([DeletedRecordId1] = @Pkey) END END";
            // The DELETE, the count capture and the conditional tombstone statements all run as
            // one text batch.
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is mapped from the row, because the delete needs no other column
            // values.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Stored as DeletedByClientId, so SelectIncrementalDeletesCommand does not report the
            // deletion back to the client that made it.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // As in the update, 1 removes the row even if the server copy changed after the
            // client's last anchor.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // This anchor is compared against the server row's ModifiedOn, not against any
            // tombstone time.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            // Without this output, the framework could not see that a guarded delete matched
            // nothing.
            adapter.DeleteCommand.Parameters.Add(parameter);

            // SelectConflictDeletedRowsCommand
            adapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // Returns the tombstone for a key, if there is one. An empty result means this
            // tracking table holds no deletion for that row. When a write reports @sync_row_count
            // 0, this lets a deletion on the server be told apart from an edit on the server.
            adapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE " +
                "(Tablename = 'tblSecurity_Role') AND ([DeletedRecordId1] = @Pkey)";
            // The query text is written inline with no tracking-table alias, so the column names
            // must match tblConfig_DeleteTracking exactly.
            adapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // The key comes from the row whose apply failed.
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // SelectConflictUpdatedRowsCommand
            adapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // Returns the server's current copy of the row with every column, so a failed insert,
            // update or delete can be compared against what the server holds. No rows back means
            // the key is absent from tblSecurity_Role.
            adapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [RoleName], [RoleDescription], [Created], [LastModified], " +
                "[AccessMask], [AccessMask2], [FKReportList], [FKReportDeviceList], [FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], " +
                "[FKSiteList], [MaxActivity], [FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], " +
                "[IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], [MayManageGlobalCardDesigner], [FKCardDesignList], " +
                "[MayManageLocalCardDesigner], [MayAccessLifeCycleReports], [MayManageEnterpriseConfig], [MayManageDeviceConfig], " +
                "[RoleType], [FKAgentGroupPresenceDeviceList], [MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], " +
                "[CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], " +
                "[ManageVWMDeviceConfiguration], [ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], " +
                "[MayViewOtherEmployeesOfSchedule], [MayTradeShifts], [MayRequestAvailabilityChanges], [MayRequestTimeOff], " +
                "[MayManageVWMPromptDeviceConfiguration], [MayPickAndReplyContacts], [MayTransferContacts], [MayJunkContacts], " +
                "[FKSite], [MayAccessCDRReports], [MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], " +
                "[FKSilentMonitorDeviceList] FROM tblSecurity_Role WHERE ([Pkey] = @Pkey)";
            // This is a single SELECT, with no row count output because it writes nothing.
            adapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            // The lookup is by primary key only, so it returns at most one row.
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // SelectIncrementalInsertsCommand
            adapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            // Sends rows created inside the half-open window from the last anchor, exclusive, to
            // the new anchor, inclusive. Example: with a last anchor of 10:00 and a new one of
            // 10:05, a row created at 10:05 is included and one created at 10:00 is not; the
            // previous window ended on 10:00 and already included it, so two windows sharing a
            // boundary never both return a row. Rows created by the requesting client are left
            // out. The explicit IS NULL keeps rows with no creator id, since <> against NULL is
            // never true. Each row is sent with its current values, including later edits.
            adapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [RoleName], [RoleDescription], [Created], [LastModified], " +
                "[AccessMask], [AccessMask2], [FKReportList], [FKReportDeviceList], [FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], " +
                "[FKSiteList], [MaxActivity], [FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], " +
                "[IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], [MayManageGlobalCardDesigner], [FKCardDesignList], [MayManageLocalCardDesigner], " +
                "[MayAccessLifeCycleReports], [MayManageEnterpriseConfig], [MayManageDeviceConfig], [RoleType], [FKAgentGroupPresenceDeviceList], " +
                "[MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], " +
                "[CreatedBy], [ModifiedBy], [ManageVWMDeviceConfiguration], [ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], " +
                "[MayViewOtherEmployeesOfSchedule], [MayTradeShifts], [MayRequestAvailabilityChanges], [MayRequestTimeOff], [MayManageVWMPromptDeviceConfiguration], [MayPickAndReplyContacts], [MayTransferContacts], [MayJunkContacts], [FKSite], [MayAccessCDRReports], [MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], [FKSilentMonitorDeviceList] FROM tblSecurity_Role WHERE " +
                "(([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Only the three session parameters are bound here, and none of them maps to a row
            // column.
            adapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // This is the requesting client's id, used to drop rows that the same client created.
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is the lower bound of the window and is exclusive.
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This is the inclusive upper bound of the window. All three incremental selects use
            // it as their upper limit, so inserts, updates and deletes are cut off at the same
            // moment.
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // SelectIncrementalDeletesCommand
            adapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            // DeletedRecordId1 is returned under the name Pkey so the rows carry the table's key
            // column name. Deletions made by the requesting client are dropped, while tombstones
            // with a NULL DeletedByClientId are kept, just as in the inserts query. The window
            // test on DeletedOn uses the same half-open bounds, and the @sync_initialized = 1 term
            // means a client that has not yet synchronized receives no deletions.
            adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE " +
                "(Tablename = 'tblSecurity_Role') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND " +
                "[DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // This is a single SELECT against the tracking table; tblSecurity_Role itself is not
            // read.
            adapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // This id is compared against DeletedByClientId, which DeleteCommand stamped from the
            // same session parameter.
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A value of 0 or NULL makes the whole WHERE clause false, so the query returns an
            // empty set.
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            // Tombstones with DeletedOn exactly equal to the last anchor belonged to the previous
            // window and are excluded here.
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This is the inclusive upper bound on DeletedOn.
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // SelectIncrementalUpdatesCommand
            adapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // CreatedOn <= last anchor keeps rows that are new in this window out of the update
            // set, so each row is sent only once, as an insert. Example: with last anchor 10:00
            // and new anchor 10:05, a row created at 10:02 and edited at 10:04 is returned only by
            // the inserts query.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            adapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [RoleName], [RoleDescription], [Created], [LastModified], [AccessMask], " +
                "[AccessMask2], [FKReportList], [FKReportDeviceList], [FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], [FKSiteList], [MaxActivity], " +
                "[FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], [IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], " +
                "[MayManageGlobalCardDesigner], [FKCardDesignList], [MayManageLocalCardDesigner], [MayAccessLifeCycleReports], [MayManageEnterpriseConfig], " +
                "[MayManageDeviceConfig], [RoleType], [FKAgentGroupPresenceDeviceList], [MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], " +
                "[CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ManageVWMDeviceConfiguration], " +
                "[ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], [MayViewOtherEmployeesOfSchedule], [MayTradeShifts], " +
                "[MayRequestAvailabilityChanges], [MayRequestTimeOff], [MayManageVWMPromptDeviceConfiguration], [MayPickAndReplyContacts], [MayTransferContacts], " +
                "[MayJunkContacts], [FKSite], [MayAccessCDRReports], [MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], " +
                "[FKSilentMonitorDeviceList] FROM tblSecurity_Role WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) " +
                "AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The last clause of the query drops rows whose ModifiedByClientId is the requesting
            // client, so edits that UpdateCommand stamped with that client's id are not echoed
            // back. Rows with a NULL ModifiedByClientId pass. A row that came in through
            // InsertCommand keeps whatever ModifiedByClientId the row carried, so whether it is
            // filtered here depends on that value.
            adapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // This id is used three times in the query: for the creator test, the modifier test in
            // the nested clause, and the final exclusion.
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This bound is used twice: as the exclusive lower limit on ModifiedOn, and as the
            // cutoff that separates old rows from rows created in this window.
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This is the inclusive upper bound on ModifiedOn, the same upper bound the inserts
            // and deletes queries use.
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Nothing runs here. The commands execute only when the caller's sync session invokes
            // them with a connection and the session values.
            return adapter;
        }
    }
}
