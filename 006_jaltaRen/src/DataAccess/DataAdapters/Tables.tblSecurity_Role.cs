/*
 * Builds a SqlDataAdapter that reads every row of tblSecurity_Role and writes DataTable changes
 * back to it, with all four of its commands bound to the caller's connection and transaction. Fill
 * runs the select command. Update sends each Added row through the insert command, each Modified
 * row through the update command and each Deleted row through the delete command. The insert and
 * update commands carry the same SQL text, which updates the row with a matching Pkey if one
 * exists and inserts it otherwise, so either command may do either operation. Parameters take
 * their values from the DataRow by source column name, so the DataTable's column names must match
 * the selected column names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
	/// <summary>
	/// Contains all of the Table Adapter methods
	/// </summary>
	public partial class Tables
	{
		/// <summary>
		/// Each call builds a new adapter with its own command and parameter objects, and nothing
		/// is cached between calls. The connection and transaction are only stored on the commands;
		/// they are not opened, checked or disposed here. The caller keeps owning them and must
		/// keep them alive until it has finished filling or updating. A null transaction is
		/// accepted and leaves the commands running outside any transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_RoleAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// The adapter starts with no commands, and all four are created and configured below
			// before it is returned, so the returned adapter always has a select, insert, update
			// and delete command.
			SqlDataAdapter dataAdapter = new SqlDataAdapter();

			// Instanciate the SelectCommand
			dataAdapter.SelectCommand = new SqlCommand();

			// Instanciate the InsertCommand
			dataAdapter.InsertCommand = new SqlCommand();

			// Instanciate the UpdateCommand (for the DataAdapter)
			dataAdapter.UpdateCommand = new SqlCommand();

			// Instanciate the DeleteCommand (for the DataAdapter)
			dataAdapter.DeleteCommand = new SqlCommand();

			// SQL SELECT statement used to populate the DataTble

			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [RoleName], [RoleDescription], [Created], [LastModified], [AccessMask], [AccessMask2], [FKReportList], [FKReportDeviceList], [FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], [FKSiteList], [MaxActivity], [FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], [IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], [MayManageGlobalCardDesigner], [FKCardDesignList], [MayManageLocalCardDesigner], [MayAccessLifeCycleReports], [MayManageEnterpriseConfig], [MayManageDeviceConfig], [RoleType], [FKAgentGroupPresenceDeviceList], [MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ManageVWMDeviceConfiguration], [ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], [MayViewOtherEmployeesOfSchedule], [MayTradeShifts], [MayRequestAvailabilityChanges], [MayRequestTimeOff], [MayManageVWMPromptDeviceConfiguration], [MayPickAndReplyContacts], [MayTransferContacts], [MayJunkContacts], [FKSite], [MayAccessCDRReports], [MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], [FKSilentMonitorDeviceList] FROM tblSecurity_Role";
			// Text command type sends the string as a SQL batch rather than as a stored procedure
			// name. The select has no WHERE clause, so Fill loads every row of the table, and an
			// empty table adds no rows. Filling the same DataTable twice appends the rows again
			// unless the DataTable has a primary key, in which case rows with the same key are
			// refreshed in place.
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			// Fill opens a closed connection itself and closes it again afterwards, but leaves an
			// already open connection open. When a transaction is passed, the connection is
			// already open, because a SqlTransaction only exists on an open connection.
			dataAdapter.SelectCommand.Connection = connection;
			// Each command gets the same transaction because SqlClient refuses to run a command on
			// a connection with a pending local transaction unless the command's Transaction
			// refers to that transaction. Leaving it unset on any of the four commands would make
			// that command throw InvalidOperationException when it runs.
			dataAdapter.SelectCommand.Transaction = transaction;

			// SQL INSERT statement used to insert new Role objects
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_Role] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_Role] SET [RoleName] = @RoleName, [RoleDescription] = @RoleDescription, [Created] = @Created, [LastModified] = @LastModified, [AccessMask] = @AccessMask, [AccessMask2] = @AccessMask2, [FKReportList] = @FKReportList, [FKReportDeviceList] = @FKReportDeviceList, [FKRealTimeGlobalProfileList] = @FKRealTimeGlobalProfileList, [FKRealTimeMonitorList] = @FKRealTimeMonitorList, [FKSiteList] = @FKSiteList, [MaxActivity] = @MaxActivity, [FKRealTimeUserChatList] = @FKRealTimeUserChatList, [FKRealTimeInteractiveDeviceList] = @FKRealTimeInteractiveDeviceList, [FKRealTimeDeviceList] = @FKRealTimeDeviceList, [IsSystem] = @IsSystem, [MayUseSoftPhone] = @MayUseSoftPhone, [MayUseManagementConsole] = @MayUseManagementConsole, [MayManageGlobalCardDesigner] = @MayManageGlobalCardDesigner, [FKCardDesignList] = @FKCardDesignList, [MayManageLocalCardDesigner] = @MayManageLocalCardDesigner, [MayAccessLifeCycleReports] = @MayAccessLifeCycleReports, [MayManageEnterpriseConfig] = @MayManageEnterpriseConfig, [MayManageDeviceConfig] = @MayManageDeviceConfig, [RoleType] = @RoleType, [FKAgentGroupPresenceDeviceList] = @FKAgentGroupPresenceDeviceList, [MayChangePresenceOfOtherAgents] = @MayChangePresenceOfOtherAgents, [MayChangePresenceOfOwnAgent] = @MayChangePresenceOfOwnAgent, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [ManageVWMDeviceConfiguration] = @ManageVWMDeviceConfiguration, [ManageVWMCallflowPortDeviceConfiguration] = @ManageVWMCallflowPortDeviceConfiguration, [MayAccessEmployeePortal] = @MayAccessEmployeePortal, [MayViewOtherEmployeesOfSchedule] = @MayViewOtherEmployeesOfSchedule, [MayTradeShifts] = @MayTradeShifts, [MayRequestAvailabilityChanges] = @MayRequestAvailabilityChanges, [MayRequestTimeOff] = @MayRequestTimeOff, [MayManageVWMPromptDeviceConfiguration] = @MayManageVWMPromptDeviceConfiguration, [MayPickAndReplyContacts] = @MayPickAndReplyContacts, [MayTransferContacts] = @MayTransferContacts, [MayJunkContacts] = @MayJunkContacts, [FKSite] = @FKSite, [MayAccessCDRReports] = @MayAccessCDRReports, [MaySeeSuggestions] = @MaySeeSuggestions, [MayEditContacts] = @MayEditContacts, [MayDeleteContacts] = @MayDeleteContacts, [MayImportContacts] = @MayImportContacts, [FKSilentMonitorDeviceList] = @FKSilentMonitorDeviceList WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_Role] ([Pkey], [RoleName], [RoleDescription], [Created], [LastModified], [AccessMask], [AccessMask2], [FKReportList], [FKReportDeviceList], [FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], [FKSiteList], [MaxActivity], [FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], [IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], [MayManageGlobalCardDesigner], [FKCardDesignList], [MayManageLocalCardDesigner], [MayAccessLifeCycleReports], [MayManageEnterpriseConfig], [MayManageDeviceConfig], [RoleType], [FKAgentGroupPresenceDeviceList], [MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ManageVWMDeviceConfiguration], [ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], [MayViewOtherEmployeesOfSchedule], [MayTradeShifts], [MayRequestAvailabilityChanges], [MayRequestTimeOff], [MayManageVWMPromptDeviceConfiguration], [MayPickAndReplyContacts], [MayTransferContacts], [MayJunkContacts], [FKSite], [MayAccessCDRReports], [MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], [FKSilentMonitorDeviceList]) VALUES (@Pkey, @RoleName, @RoleDescription, @Created, @LastModified, @AccessMask, @AccessMask2, @FKReportList, @FKReportDeviceList, @FKRealTimeGlobalProfileList, @FKRealTimeMonitorList, @FKSiteList, @MaxActivity, @FKRealTimeUserChatList, @FKRealTimeInteractiveDeviceList, @FKRealTimeDeviceList, @IsSystem, @MayUseSoftPhone, @MayUseManagementConsole, @MayManageGlobalCardDesigner, @FKCardDesignList, @MayManageLocalCardDesigner, @MayAccessLifeCycleReports, @MayManageEnterpriseConfig, @MayManageDeviceConfig, @RoleType, @FKAgentGroupPresenceDeviceList, @MayChangePresenceOfOtherAgents, @MayChangePresenceOfOwnAgent, @CreatedByClientId, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @ManageVWMDeviceConfiguration, @ManageVWMCallflowPortDeviceConfiguration, @MayAccessEmployeePortal, @MayViewOtherEmployeesOfSchedule, @MayTradeShifts, @MayRequestAvailabilityChanges, @MayRequestTimeOff, @MayManageVWMPromptDeviceConfiguration, @MayPickAndReplyContacts, @MayTransferContacts, @MayJunkContacts, @FKSite, @MayAccessCDRReports, @MaySeeSuggestions, @MayEditContacts, @MayDeleteContacts, @MayImportContacts, @FKSilentMonitorDeviceList);";
			// The insert text is an upsert rather than a plain INSERT. It first looks for a row
			// whose Pkey equals @Pkey and, if one exists, overwrites every other column of that
			// row, falling back to INSERT only when none is found. For example, if a DataRow added
			// locally with Pkey G is saved while the table already holds a row with Pkey G, that
			// row is updated in place instead of a second row with the same Pkey being inserted.
			dataAdapter.InsertCommand.CommandType = CommandType.Text;
			// The insert command shares the select's connection, so all reads and writes of one
			// adapter go over the same connection and, when one is passed, the same transaction.
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			// Each parameter is built from a name, a SQL type, a size and a source column. During
			// Update, the adapter copies the value of the named source column from the DataRow
			// into the parameter before it runs the command. Each name must match an @ name in the
			// command text exactly, and every @ name in the text must be added once, or SQL Server
			// rejects the batch for an undeclared variable. SqlClient binds parameters by name, so
			// the order of these Add calls does not matter.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For variable-length types, the size caps how much is sent. A RoleName of 60
			// characters is cut to its first 50 when the parameter is sent, without an error, and
			// a shorter value is sent as is.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RoleName", SqlDbType.NVarChar, 50, "RoleName"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RoleDescription", SqlDbType.NVarChar, 50, "RoleDescription"));
			// For fixed-length types such as DateTime, UniqueIdentifier, BigInt, Int and Bit, the
			// size given is the type's own width and does not change the value sent.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			// AccessMask is sent as a 64-bit BigInt, but AccessMask2 below is a 32-bit Int. The
			// value in the AccessMask2 column therefore has to fit the signed 32-bit range,
			// -2,147,483,648 to 2,147,483,647, while AccessMask can hold any 64-bit value.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AccessMask", SqlDbType.BigInt, 8, "AccessMask"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AccessMask2", SqlDbType.Int, 4, "AccessMask2"));
			// The FK columns are sent as uniqueidentifier values taken from the DataRow. A DBNull
			// in any of them is sent as SQL NULL, so whether an empty link is allowed is decided
			// by the table, not by this code.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKReportList", SqlDbType.UniqueIdentifier, 16, "FKReportList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKReportDeviceList", SqlDbType.UniqueIdentifier, 16, "FKReportDeviceList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealTimeGlobalProfileList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeGlobalProfileList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealTimeMonitorList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeMonitorList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSiteList", SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxActivity", SqlDbType.Int, 4, "MaxActivity"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealTimeUserChatList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeUserChatList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealTimeInteractiveDeviceList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeInteractiveDeviceList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealTimeDeviceList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeDeviceList"));
			// Bit parameters send a DataRow value of true as 1 and false as 0, and a DBNull as
			// NULL.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSystem", SqlDbType.Bit, 1, "IsSystem"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayUseSoftPhone", SqlDbType.Bit, 1, "MayUseSoftPhone"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayUseManagementConsole", SqlDbType.Bit, 1, "MayUseManagementConsole"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayManageGlobalCardDesigner", SqlDbType.Bit, 1, "MayManageGlobalCardDesigner"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCardDesignList", SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayManageLocalCardDesigner", SqlDbType.Bit, 1, "MayManageLocalCardDesigner"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayAccessLifeCycleReports", SqlDbType.Bit, 1, "MayAccessLifeCycleReports"));
			// Unlike the May columns sent as bits, MayManageEnterpriseConfig,
			// MayManageDeviceConfig and MayManageVWMPromptDeviceConfiguration are sent as 32-bit
			// integers. They therefore carry any int value the DataRow holds, not only 0 or 1.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayManageEnterpriseConfig", SqlDbType.Int, 4, "MayManageEnterpriseConfig"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayManageDeviceConfig", SqlDbType.Int, 4, "MayManageDeviceConfig"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RoleType", SqlDbType.Int, 4, "RoleType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroupPresenceDeviceList", SqlDbType.UniqueIdentifier, 16, "FKAgentGroupPresenceDeviceList"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayChangePresenceOfOtherAgents", SqlDbType.Bit, 1, "MayChangePresenceOfOtherAgents"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayChangePresenceOfOwnAgent", SqlDbType.Bit, 1, "MayChangePresenceOfOwnAgent"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// CreatedOn and ModifiedOn, like Created and LastModified, are written from whatever
			// the DataRow holds. Nothing in these commands stamps the current time, so the caller
			// has to set these values before calling Update.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			// CreatedBy and ModifiedBy allow up to 255 characters, against 50 for RoleName and
			// RoleDescription, and longer text is cut in the same way.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ManageVWMDeviceConfiguration", SqlDbType.Int, 4, "ManageVWMDeviceConfiguration"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ManageVWMCallflowPortDeviceConfiguration", SqlDbType.Int, 4, "ManageVWMCallflowPortDeviceConfiguration"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayAccessEmployeePortal", SqlDbType.Bit, 1, "MayAccessEmployeePortal"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayViewOtherEmployeesOfSchedule", SqlDbType.Bit, 1, "MayViewOtherEmployeesOfSchedule"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayTradeShifts", SqlDbType.Bit, 1, "MayTradeShifts"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayRequestAvailabilityChanges", SqlDbType.Bit, 1, "MayRequestAvailabilityChanges"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayRequestTimeOff", SqlDbType.Bit, 1, "MayRequestTimeOff"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayManageVWMPromptDeviceConfiguration", SqlDbType.Int, 4, "MayManageVWMPromptDeviceConfiguration"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayPickAndReplyContacts", SqlDbType.Bit, 1, "MayPickAndReplyContacts"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayTransferContacts", SqlDbType.Bit, 1, "MayTransferContacts"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayJunkContacts", SqlDbType.Bit, 1, "MayJunkContacts"));
			// FKSite is a single uniqueidentifier column, separate from FKSiteList. Both are
			// written independently, and nothing here keeps them consistent with each other.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayAccessCDRReports", SqlDbType.Bit, 1, "MayAccessCDRReports"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaySeeSuggestions", SqlDbType.Bit, 1, "MaySeeSuggestions"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayEditContacts", SqlDbType.Bit, 1, "MayEditContacts"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayDeleteContacts", SqlDbType.Bit, 1, "MayDeleteContacts"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MayImportContacts", SqlDbType.Bit, 1, "MayImportContacts"));
			// This is the last @ name in the insert text. A column added to the SELECT and to both
			// upsert statements also needs a parameter here and in the update list below;
			// otherwise the batch fails on an undeclared variable.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSilentMonitorDeviceList", SqlDbType.UniqueIdentifier, 16, "FKSilentMonitorDeviceList"));

			// SQL UPDATE statement used to update Role objects in the Store
			dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_Role] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_Role] SET [RoleName] = @RoleName, [RoleDescription] = @RoleDescription, [Created] = @Created, [LastModified] = @LastModified, [AccessMask] = @AccessMask, [AccessMask2] = @AccessMask2, [FKReportList] = @FKReportList, [FKReportDeviceList] = @FKReportDeviceList, [FKRealTimeGlobalProfileList] = @FKRealTimeGlobalProfileList, [FKRealTimeMonitorList] = @FKRealTimeMonitorList, [FKSiteList] = @FKSiteList, [MaxActivity] = @MaxActivity, [FKRealTimeUserChatList] = @FKRealTimeUserChatList, [FKRealTimeInteractiveDeviceList] = @FKRealTimeInteractiveDeviceList, [FKRealTimeDeviceList] = @FKRealTimeDeviceList, [IsSystem] = @IsSystem, [MayUseSoftPhone] = @MayUseSoftPhone, [MayUseManagementConsole] = @MayUseManagementConsole, [MayManageGlobalCardDesigner] = @MayManageGlobalCardDesigner, [FKCardDesignList] = @FKCardDesignList, [MayManageLocalCardDesigner] = @MayManageLocalCardDesigner, [MayAccessLifeCycleReports] = @MayAccessLifeCycleReports, [MayManageEnterpriseConfig] = @MayManageEnterpriseConfig, [MayManageDeviceConfig] = @MayManageDeviceConfig, [RoleType] = @RoleType, [FKAgentGroupPresenceDeviceList] = @FKAgentGroupPresenceDeviceList, [MayChangePresenceOfOtherAgents] = @MayChangePresenceOfOtherAgents, [MayChangePresenceOfOwnAgent] = @MayChangePresenceOfOwnAgent, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [ManageVWMDeviceConfiguration] = @ManageVWMDeviceConfiguration, [ManageVWMCallflowPortDeviceConfiguration] = @ManageVWMCallflowPortDeviceConfiguration, [MayAccessEmployeePortal] = @MayAccessEmployeePortal, [MayViewOtherEmployeesOfSchedule] = @MayViewOtherEmployeesOfSchedule, [MayTradeShifts] = @MayTradeShifts, [MayRequestAvailabilityChanges] = @MayRequestAvailabilityChanges, [MayRequestTimeOff] = @MayRequestTimeOff, [MayManageVWMPromptDeviceConfiguration] = @MayManageVWMPromptDeviceConfiguration, [MayPickAndReplyContacts] = @MayPickAndReplyContacts, [MayTransferContacts] = @MayTransferContacts, [MayJunkContacts] = @MayJunkContacts, [FKSite] = @FKSite, [MayAccessCDRReports] = @MayAccessCDRReports, [MaySeeSuggestions] = @MaySeeSuggestions, [MayEditContacts] = @MayEditContacts, [MayDeleteContacts] = @MayDeleteContacts, [MayImportContacts] = @MayImportContacts, [FKSilentMonitorDeviceList] = @FKSilentMonitorDeviceList WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_Role] ([Pkey], [RoleName], [RoleDescription], [Created], [LastModified], [AccessMask], [AccessMask2], [FKReportList], [FKReportDeviceList], [FKRealTimeGlobalProfileList], [FKRealTimeMonitorList], [FKSiteList], [MaxActivity], [FKRealTimeUserChatList], [FKRealTimeInteractiveDeviceList], [FKRealTimeDeviceList], [IsSystem], [MayUseSoftPhone], [MayUseManagementConsole], [MayManageGlobalCardDesigner], [FKCardDesignList], [MayManageLocalCardDesigner], [MayAccessLifeCycleReports], [MayManageEnterpriseConfig], [MayManageDeviceConfig], [RoleType], [FKAgentGroupPresenceDeviceList], [MayChangePresenceOfOtherAgents], [MayChangePresenceOfOwnAgent], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ManageVWMDeviceConfiguration], [ManageVWMCallflowPortDeviceConfiguration], [MayAccessEmployeePortal], [MayViewOtherEmployeesOfSchedule], [MayTradeShifts], [MayRequestAvailabilityChanges], [MayRequestTimeOff], [MayManageVWMPromptDeviceConfiguration], [MayPickAndReplyContacts], [MayTransferContacts], [MayJunkContacts], [FKSite], [MayAccessCDRReports], [MaySeeSuggestions], [MayEditContacts], [MayDeleteContacts], [MayImportContacts], [FKSilentMonitorDeviceList]) VALUES (@Pkey, @RoleName, @RoleDescription, @Created, @LastModified, @AccessMask, @AccessMask2, @FKReportList, @FKReportDeviceList, @FKRealTimeGlobalProfileList, @FKRealTimeMonitorList, @FKSiteList, @MaxActivity, @FKRealTimeUserChatList, @FKRealTimeInteractiveDeviceList, @FKRealTimeDeviceList, @IsSystem, @MayUseSoftPhone, @MayUseManagementConsole, @MayManageGlobalCardDesigner, @FKCardDesignList, @MayManageLocalCardDesigner, @MayAccessLifeCycleReports, @MayManageEnterpriseConfig, @MayManageDeviceConfig, @RoleType, @FKAgentGroupPresenceDeviceList, @MayChangePresenceOfOtherAgents, @MayChangePresenceOfOwnAgent, @CreatedByClientId, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @ManageVWMDeviceConfiguration, @ManageVWMCallflowPortDeviceConfiguration, @MayAccessEmployeePortal, @MayViewOtherEmployeesOfSchedule, @MayTradeShifts, @MayRequestAvailabilityChanges, @MayRequestTimeOff, @MayManageVWMPromptDeviceConfiguration, @MayPickAndReplyContacts, @MayTransferContacts, @MayJunkContacts, @FKSite, @MayAccessCDRReports, @MaySeeSuggestions, @MayEditContacts, @MayDeleteContacts, @MayImportContacts, @FKSilentMonitorDeviceList);";
			// The update text is the same upsert as the insert text. A Modified row whose Pkey no
			// longer exists in the table, for example because another connection deleted it after
			// Fill, is inserted again rather than skipped. The WHERE clause matches on Pkey only
			// and compares no original column values. A save therefore overwrites every column
			// with the DataRow's current values, whatever changed in the database since the row
			// was loaded.
			dataAdapter.UpdateCommand.CommandType = CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			// The update command needs its own parameter objects. A SqlParameter can belong to
			// only one parameter collection, and adding the insert command's instances here would
			// throw ArgumentException. @Pkey is both the key tested by IF EXISTS and the value
			// inserted. A DBNull Pkey matches no row in that test, so the batch takes the insert
			// branch.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// These parameters keep the default source version, Current, so an update writes the
			// row's edited values. The original values loaded by Fill are not sent anywhere in
			// this command.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RoleName", SqlDbType.NVarChar, 50, "RoleName"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RoleDescription", SqlDbType.NVarChar, 50, "RoleDescription"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AccessMask", SqlDbType.BigInt, 8, "AccessMask"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AccessMask2", SqlDbType.Int, 4, "AccessMask2"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKReportList", SqlDbType.UniqueIdentifier, 16, "FKReportList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKReportDeviceList", SqlDbType.UniqueIdentifier, 16, "FKReportDeviceList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealTimeGlobalProfileList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeGlobalProfileList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealTimeMonitorList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeMonitorList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSiteList", SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxActivity", SqlDbType.Int, 4, "MaxActivity"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealTimeUserChatList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeUserChatList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealTimeInteractiveDeviceList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeInteractiveDeviceList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealTimeDeviceList", SqlDbType.UniqueIdentifier, 16, "FKRealTimeDeviceList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSystem", SqlDbType.Bit, 1, "IsSystem"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayUseSoftPhone", SqlDbType.Bit, 1, "MayUseSoftPhone"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayUseManagementConsole", SqlDbType.Bit, 1, "MayUseManagementConsole"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayManageGlobalCardDesigner", SqlDbType.Bit, 1, "MayManageGlobalCardDesigner"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCardDesignList", SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayManageLocalCardDesigner", SqlDbType.Bit, 1, "MayManageLocalCardDesigner"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayAccessLifeCycleReports", SqlDbType.Bit, 1, "MayAccessLifeCycleReports"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayManageEnterpriseConfig", SqlDbType.Int, 4, "MayManageEnterpriseConfig"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayManageDeviceConfig", SqlDbType.Int, 4, "MayManageDeviceConfig"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RoleType", SqlDbType.Int, 4, "RoleType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroupPresenceDeviceList", SqlDbType.UniqueIdentifier, 16, "FKAgentGroupPresenceDeviceList"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayChangePresenceOfOtherAgents", SqlDbType.Bit, 1, "MayChangePresenceOfOtherAgents"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayChangePresenceOfOwnAgent", SqlDbType.Bit, 1, "MayChangePresenceOfOwnAgent"));
			// The update branch also sets CreatedByClientId, CreatedOn and CreatedBy, so saving a
			// modified row replaces them with the row's current values. They stay unchanged only
			// if the row still holds the values that Fill loaded.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ManageVWMDeviceConfiguration", SqlDbType.Int, 4, "ManageVWMDeviceConfiguration"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ManageVWMCallflowPortDeviceConfiguration", SqlDbType.Int, 4, "ManageVWMCallflowPortDeviceConfiguration"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayAccessEmployeePortal", SqlDbType.Bit, 1, "MayAccessEmployeePortal"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayViewOtherEmployeesOfSchedule", SqlDbType.Bit, 1, "MayViewOtherEmployeesOfSchedule"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayTradeShifts", SqlDbType.Bit, 1, "MayTradeShifts"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayRequestAvailabilityChanges", SqlDbType.Bit, 1, "MayRequestAvailabilityChanges"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayRequestTimeOff", SqlDbType.Bit, 1, "MayRequestTimeOff"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayManageVWMPromptDeviceConfiguration", SqlDbType.Int, 4, "MayManageVWMPromptDeviceConfiguration"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayPickAndReplyContacts", SqlDbType.Bit, 1, "MayPickAndReplyContacts"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayTransferContacts", SqlDbType.Bit, 1, "MayTransferContacts"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayJunkContacts", SqlDbType.Bit, 1, "MayJunkContacts"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayAccessCDRReports", SqlDbType.Bit, 1, "MayAccessCDRReports"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaySeeSuggestions", SqlDbType.Bit, 1, "MaySeeSuggestions"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayEditContacts", SqlDbType.Bit, 1, "MayEditContacts"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayDeleteContacts", SqlDbType.Bit, 1, "MayDeleteContacts"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MayImportContacts", SqlDbType.Bit, 1, "MayImportContacts"));
			// Every parameter in this list mirrors one in the insert list with the same name, type
			// and size. When a column's type or length changes, both lists and the SELECT have to
			// change together; otherwise inserts and updates start sending the column differently.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSilentMonitorDeviceList", SqlDbType.UniqueIdentifier, 16, "FKSilentMonitorDeviceList"));

			// SQL DELETE statement used to delete Role objects from the Store
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_Role] WHERE [Pkey] = @Pkey";
			// The delete command removes by key only. If no row with that Pkey exists, for example
			// because it was already deleted elsewhere, the command affects zero rows. The adapter
			// then reports a concurrency violation by throwing DBConcurrencyException, unless
			// ContinueUpdateOnError is set on the adapter.
			dataAdapter.DeleteCommand.CommandType = CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			// The delete command is bound to the same transaction as the other commands. When a
			// transaction is passed and the caller rolls it back, deletions made by Update are
			// undone together with the inserts and updates from the same call.
			dataAdapter.DeleteCommand.Transaction = transaction;
			// For a deleted DataRow, the adapter reads @Pkey from the row's original values,
			// because a deleted row no longer has current ones. A row that was added and then
			// deleted before Update is removed from the table, so it never reaches this command.
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The caller owns the returned adapter and its four commands. Disposing them does not
			// close the connection or end the transaction that were passed in, and those stay with
			// the caller.
			return dataAdapter;
		}
	}
}
