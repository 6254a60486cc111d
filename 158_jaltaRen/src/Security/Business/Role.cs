/*
 * Loads, inserts, updates and deletes one security role record, keeping all of its values in a
 * RoleProperties bag that shares this object's connection string. The keyed constructor reads the
 * role's row at once, while the unkeyed constructor leaves a bag with no key set for a role that
 * does not exist yet. Save inserts when the bag's key is Guid.Empty and updates otherwise, and on
 * insert it stores the new key back in the bag. Reading turns the two stored access masks into
 * boolean flags, and saving turns the flags back into mask bits, with EnforceAccessChain run on
 * both paths. CreateDefaultSecurityRole builds a new role, sets a long list of permissions, marks
 * it as the default and inserts it.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using jaltaRen.Security.Data;
using jaltaRen.ResourceManagerNS;
using System.Runtime.CompilerServices;

namespace jaltaRen.Security.Business
{
    /// <summary>
    /// Wraps one security role row, and the constructor that is called decides whether a row is
    /// read from the database.
    /// </summary>
    public class Role
	{
        #region Role Bit Positions

        /// <summary>
        /// Each member is a single power-of-two bit, so flags can be combined with OR and tested
        /// with AND. The values start at 2, which leaves bit 0 unused. The long base type is
        /// required because the highest value, 8589934592, is 2 to the power 33.
        /// </summary>
        public enum RoleBitPositions : long
        {
            AccessWebSite = 2L,
            AccessReporting = 4L,
            ManageYourSiteConfiguration = 8L,
            ManageEnterpriseConfiguration = 16L,
            ManageEnterpriseWideDevices = 32L,
            ManageSecurity = 64L,
            AccessSuperAdvisor = 128L,
            AccessSuperAuditor = 256L,
            ManageWallBoards = 512L,
            AccessACDInspector = 1024L,
            AccessSMDRInspector = 2048L,
            AccessACDLink = 4096L,
            ManageContacts = 8192L,
            AccessAgentAdvisor = 16384L,
            CreateRealTimeMonitors = 32768L,
            CreatePersonalRealTimeProfiles = 65536L,
            MarkRealTimeProfilesGlobal = 131072L,
            AccessRealTimeChat = 262144L,
            ManageRealTimeInteractive = 524288L,
            Manage6120People = 1048576L,
            Access6120CCS = 2097152L,
            Manage6120CCS = 4194304L,
            Access6125RTA = 8388608L,
            Manage6125RTA = 16777216L,
            Manage6110Logins = 33554432L,
            ManageLoggedInUserInRealTimeInteractive = 67108864L,
            AccessCCC = 134217728L,
            ManageForecasting = 268435456L,
            ManageServerAlarms = 536870912L,
            ConfigureServerAlarms = 1073741824L,
            /// <summary>
            /// 2147483648 is 2 to the power 31, one more than the largest signed 32-bit integer, so
            /// this member and every member after it only fit because the enum is long.
            /// </summary>
            ManageVWMDeviceConfiguration = 2147483648L,
            ManageVWMCallflowPortDeviceConfiguration = 4294967296L,
            ManageVWMPromptConfiguration = 8589934592L
        }
        #endregion // Role Bit Positions

        /// <summary>
        /// Set before the bag is created, because CreateProperties passes it to RoleProperties.
        /// Each load, save and delete also builds its own DataAccess from it.
        /// </summary>
        protected string m_DBConnectionString;
		protected RoleProperties _PropertyBag;
        /// <summary>
        /// Set only by CreateDefaultSecurityRole. It is sent only with AddSecurityRole, so for a
        /// role that already has a key it has no effect.
        /// </summary>
        private bool _isDefaultRole = false;

        /// <summary>
        /// The order matters. The connection string must be set before CreateProperties builds the
        /// bag, and CreateLists must run before LoadRole, because LoadRole assigns Key on the list
        /// objects. SetKey must come before LoadRole, since the row is looked up by that key.
        /// </summary>
        public Role(string sDBConnectionString, Guid iKey)
            : base()
        {
            this.SetDBConnectionString(sDBConnectionString);
            this.CreateProperties();
            this._PropertyBag.CreateLists();
            this._PropertyBag.SetKey(iKey);
            this.LoadRole();
        }

        /// <summary>
        /// No key is set and nothing is read, so whether a later Save inserts depends on the bag's
        /// initial key being Guid.Empty.
        /// </summary>
        public Role(string sDBConnectionString)
            : base()
        {
            this.SetDBConnectionString(sDBConnectionString);
            this.CreateProperties();
            this._PropertyBag.CreateLists();
        }

        protected void CreateProperties()
        {
            this._PropertyBag = new RoleProperties(this.m_DBConnectionString);
        }

        /// <summary>
        /// Throws InvalidOperationException when the bag's key is Guid.Empty. Delete calls it
        /// before any database work starts.
        /// </summary>
        protected void CheckForDefaultRole()
        {
			if (_PropertyBag.Key.Equals(Guid.Empty))
            {
                throw new InvalidOperationException("The default Security Role may not be changed.");
            }
        }
        /// <summary>
        /// Reads only the first row of the result. If no row comes back, Rows[0] throws and the bag
        /// is left partly filled. Scalar columns go through the VB Conversions helpers, and each
        /// nullable foreign key column goes through the IIf pattern that follows.
        /// </summary>
        protected void LoadRole()
        {
            Data.DataAccess objDataAccess = new Data.DataAccess(this.m_DBConnectionString);
            var row = objDataAccess.GetIndividualSecurityRole(this._PropertyBag.Key).Rows[0];

            _PropertyBag.IsSystem = Conversions.ToBoolean(row["IsSystem"]);
            // Both masks are stored before GetBoolsForBits runs at the end, so the per-permission
            // booleans it derives come from these values.
            _PropertyBag.SetAccessMask1(Conversions.ToLong(row["AccessMask"]));
            _PropertyBag.SetAccessMask2(Conversions.ToLong(row["AccessMask2"]));
            _PropertyBag.SetCreated(Conversions.ToDate(row["Created"]));
            _PropertyBag.Description = Conversions.ToString(row["RoleDescription"]);
            _PropertyBag.SetLastModified(Conversions.ToDate(row["LastModified"]));
            _PropertyBag.MaxActivity = Conversions.ToShort(row["MaxActivity"]);
            _PropertyBag.Name = Conversions.ToString(row["RoleName"]);
            // IIf evaluates both branches and returns an object, and the cast unboxes it to Guid.
            // A DBNull column becomes Guid.Empty; for example, a null FKCardDesignList leaves
            // List_CardDesignList.Key at Guid.Empty. Any other value is cast directly, so it must
            // already be a Guid.
            _PropertyBag.List_CardDesignList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKCardDesignList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKCardDesignList"]));
            _PropertyBag.List_RealTimeChatUserList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKRealTimeUserChatList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKRealTimeUserChatList"]));
            _PropertyBag.List_RealTimeDeviceList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKRealTimeDeviceList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKRealTimeDeviceList"]));
            _PropertyBag.List_RealTimeGlobalProfileList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKRealTimeGlobalProfileList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKRealTimeGlobalProfileList"]));
            _PropertyBag.List_RealTimeInteractiveDeviceList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKRealTimeInteractiveDeviceList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKRealTimeInteractiveDeviceList"]));
            _PropertyBag.List_RealTimeMonitorList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKRealTimeMonitorList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKRealTimeMonitorList"]));
            _PropertyBag.List_ReportDeviceList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKReportDeviceList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKReportDeviceList"]));
            _PropertyBag.List_ReportList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKReportList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKReportList"]));
            _PropertyBag.List_YourSiteSiteList.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKSiteList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKSiteList"]));
            _PropertyBag.AccessSoftPhone = Conversions.ToBoolean(row["MayUseSoftPhone"]);
            _PropertyBag.AccessManagementConsole = Conversions.ToBoolean(row["MayUseManagementConsole"]);
            _PropertyBag.ManageGlobalCardDesigner = Conversions.ToBoolean(row["MayManageGlobalCardDesigner"]);
            _PropertyBag.ManageLocalCardDesigner = Conversions.ToBoolean(row["MayManageLocalCardDesigner"]);
            _PropertyBag.MayAccessLifeCycleReports = Conversions.ToBoolean(row["MayAccessLifeCycleReports"]);
            // These permission columns are read as integers rather than booleans, so a permission
            // can have more than two levels; CreateDefaultSecurityRole sets them to 2.
            _PropertyBag.EnterpriseConfigPermission = Conversions.ToInteger(row["MayManageEnterpriseConfig"]);
            _PropertyBag.DeviceConfigPermission = Conversions.ToInteger(row["MayManageDeviceConfig"]);
            _PropertyBag.RoleType = Conversions.ToInteger(row["RoleType"]);
            _PropertyBag.MayChangePresenceOfOwnAgent = Conversions.ToBoolean(row["MayChangePresenceOfOwnAgent"]);
            _PropertyBag.MayChangePresenceOfOtherAgents = Conversions.ToBoolean(row["MayChangePresenceOfOtherAgents"]);
            // Follows the same DBNull-to-Guid.Empty pattern as the List_ keys above.
            _PropertyBag.AgentGroupPresenceDevices.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKAgentGroupPresenceDeviceList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKAgentGroupPresenceDeviceList"]));
            _PropertyBag.VWMCallflowPortDeviceConfigPermission = Conversions.ToInteger(row["ManageVWMCallflowPortDeviceConfiguration"]);
            _PropertyBag.VWMDeviceConfigPermission = Conversions.ToInteger(row["ManageVWMDeviceConfiguration"]);
            _PropertyBag.VWMPromptDeviceConfigPermission = Conversions.ToInteger(row["MayManageVWMPromptDeviceConfiguration"]);
            _PropertyBag.AccessEmployeePortal = Conversions.ToBoolean(row["MayAccessEmployeePortal"]);
            _PropertyBag.MayRequestChangesToAvailability = Conversions.ToBoolean(row["MayRequestAvailabilityChanges"]);
            _PropertyBag.MayRequestTimeOff = Conversions.ToBoolean(row["MayRequestTimeOff"]);
            _PropertyBag.MayTradeShifts = Conversions.ToBoolean(row["MayTradeShifts"]);
            _PropertyBag.MayViewOtherEmployessInSchedule = Conversions.ToBoolean(row["MayViewOtherEmployeesOfSchedule"]);
            _PropertyBag.MayPickAndReplyContacts = Conversions.ToBoolean(row["MayPickAndReplyContacts"]);
            _PropertyBag.MayTransferContacts = Conversions.ToBoolean(row["MayTransferContacts"]);
            _PropertyBag.MayJunkContacts = Conversions.ToBoolean(row["MayJunkContacts"]);
            _PropertyBag.MayAccessCDRReports = Conversions.ToBoolean(row["MayAccessCDRReports"]);
            _PropertyBag.MaySeeSuggestions = Conversions.ToBoolean(row["MaySeeSuggestions"]);
            _PropertyBag.MayEditContacts = Conversions.ToBoolean(row["MayEditContacts"]);
            _PropertyBag.MayDeleteContacts = Conversions.ToBoolean(row["MayDeleteContacts"]);
            _PropertyBag.MayImportContacts = Conversions.ToBoolean(row["MayImportContacts"]);
            _PropertyBag.SilentMonitorDevices.Key = (Guid)Interaction.IIf(RuntimeHelpers.GetObjectValue(row["FKSilentMonitorDeviceList"]) == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(row["FKSilentMonitorDeviceList"]));
            // From here the row is no longer used; the remaining steps work only on the bag.
            row = null;
            // This must follow both SetAccessMask calls. Run earlier, it would derive the booleans
            // from masks that are not loaded yet.
            _PropertyBag.GetBoolsForBits();
            // Runs last, so any adjustments it makes win over the flags just derived from the
            // masks.
            _PropertyBag.EnforceAccessChain();
        }

        protected void SetDBConnectionString(string sDBConnectionString)
        {
            this.m_DBConnectionString = sDBConnectionString;
        }

		/// <summary>
		/// Returns the live bag rather than a copy, so callers change this role's values through it
		/// before calling Save.
		/// </summary>
		public RoleProperties PropertyBag
		{
			get
			{
				return _PropertyBag;
			}
		}
		/// <summary>
		/// EnforceAccessChain runs before SetBitsForBools, so the masks written to the database
		/// reflect any flags it changes. Both steps run before the key check, so inserts and
		/// updates store the same adjusted state.
		/// </summary>
		public void Save()
		{
			Data.DataAccess objDataAccess = new Data.DataAccess(this.m_DBConnectionString);
			this._PropertyBag.EnforceAccessChain();
			this._PropertyBag.SetBitsForBools();
			var objKey = this._PropertyBag.Key;

            // Guid.Empty is what marks a role as not yet saved.
            if (objKey.Equals(Guid.Empty))
            {
                // Created and LastModified both get the current time. FKSite and _isDefaultRole
                // are sent only on this insert path. The "as Guid?" cast turns a null or non-Guid
                // return value into Guid.Empty, and in that case the key stays empty and the next
                // Save inserts again.
                this._PropertyBag.SetKey((objDataAccess.AddSecurityRole(this._PropertyBag.Name, 
                    this._PropertyBag.Description, DateAndTime.Now, DateAndTime.Now, this._PropertyBag.AccessMask_1,
                    this._PropertyBag.AccessMask_2,
                    this._PropertyBag.List_ReportList.Key, this._PropertyBag.List_ReportDeviceList.Key,
                    this._PropertyBag.List_RealTimeGlobalProfileList.Key, this._PropertyBag.List_RealTimeMonitorList.Key,
                    this._PropertyBag.List_YourSiteSiteList.Key, this._PropertyBag.MaxActivity,
                    this._PropertyBag.List_CardDesignList.Key, this._PropertyBag.List_RealTimeChatUserList.Key,
                    this._PropertyBag.List_RealTimeInteractiveDeviceList.Key, this._PropertyBag.List_RealTimeDeviceList.Key,
                    this._isDefaultRole, this._PropertyBag.AccessSoftPhone, this._PropertyBag.AccessManagementConsole, this._PropertyBag.ManageGlobalCardDesigner,
                    this._PropertyBag.ManageLocalCardDesigner, this._PropertyBag.MayAccessLifeCycleReports, this._PropertyBag.EnterpriseConfigPermission,
                    this._PropertyBag.DeviceConfigPermission, this._PropertyBag.RoleType, this._PropertyBag.MayChangePresenceOfOwnAgent,
                    this._PropertyBag.MayChangePresenceOfOtherAgents, this._PropertyBag.AgentGroupPresenceDevices.Key,
                    this._PropertyBag.VWMDeviceConfigPermission, this._PropertyBag.VWMCallflowPortDeviceConfigPermission,
                    this._PropertyBag.AccessEmployeePortal, this._PropertyBag.MayViewOtherEmployessInSchedule, this._PropertyBag.MayTradeShifts,
                    this._PropertyBag.MayRequestTimeOff, this._PropertyBag.MayRequestChangesToAvailability, this._PropertyBag.VWMPromptDeviceConfigPermission, 
                    this._PropertyBag.MayPickAndReplyContacts, this._PropertyBag.MayTransferContacts, this._PropertyBag.MayJunkContacts, 
                    this._PropertyBag.MayAccessCDRReports, this._PropertyBag.FKSite, this._PropertyBag.MaySeeSuggestions, this._PropertyBag.MayEditContacts, 
                    this._PropertyBag.MayDeleteContacts, this._PropertyBag.MayImportContacts, this._PropertyBag.SilentMonitorDevices.Key) as Guid?) ?? Guid.Empty);
            }
            else
			{
				// Only LastModified is refreshed, so the stored creation time stays the same.
				// FKSite and the default-role flag are not part of this call.
				objDataAccess.UpdateSecurityRole(this._PropertyBag.Key, this._PropertyBag.Name, this._PropertyBag.Description, DateAndTime.Now, 
                    this._PropertyBag.AccessMask_1, this._PropertyBag.AccessMask_2, this._PropertyBag.List_ReportList.Key, this._PropertyBag.List_ReportDeviceList.Key,
                    this._PropertyBag.List_RealTimeGlobalProfileList.Key, this._PropertyBag.List_RealTimeMonitorList.Key, this._PropertyBag.List_YourSiteSiteList.Key,
                    this._PropertyBag.MaxActivity, this._PropertyBag.List_CardDesignList.Key, this._PropertyBag.List_RealTimeChatUserList.Key,
                    this._PropertyBag.List_RealTimeInteractiveDeviceList.Key, this._PropertyBag.List_RealTimeDeviceList.Key,
                    this._PropertyBag.AccessSoftPhone, this._PropertyBag.AccessManagementConsole, this._PropertyBag.ManageGlobalCardDesigner,
                    this._PropertyBag.ManageLocalCardDesigner, this._PropertyBag.MayAccessLifeCycleReports, this._PropertyBag.EnterpriseConfigPermission,
                    this._PropertyBag.DeviceConfigPermission, this._PropertyBag.RoleType, this._PropertyBag.MayChangePresenceOfOwnAgent,
                    this._PropertyBag.MayChangePresenceOfOtherAgents, this._PropertyBag.AgentGroupPresenceDevices.Key,
                    this._PropertyBag.VWMDeviceConfigPermission, this._PropertyBag.VWMCallflowPortDeviceConfigPermission,
                    this._PropertyBag.AccessEmployeePortal, this._PropertyBag.MayViewOtherEmployessInSchedule, this._PropertyBag.MayTradeShifts,
                    this._PropertyBag.MayRequestTimeOff, this._PropertyBag.MayRequestChangesToAvailability,
                    this._PropertyBag.VWMPromptDeviceConfigPermission, this._PropertyBag.MayPickAndReplyContacts, this._PropertyBag.MayTransferContacts,
                    this._PropertyBag.MayJunkContacts, this._PropertyBag.MayAccessCDRReports, this._PropertyBag.MaySeeSuggestions, this._PropertyBag.MayEditContacts,
                    this._PropertyBag.MayDeleteContacts, this._PropertyBag.MayImportContacts, this._PropertyBag.SilentMonitorDevices.Key);
			}
		}
		/// <summary>
		/// The key check runs before DataAccess is created, so a role whose key is Guid.Empty
		/// throws without contacting the database.
		/// </summary>
		public void Delete()
		{
			this.CheckForDefaultRole();
			Data.DataAccess objDataAccess = new Data.DataAccess(this.m_DBConnectionString);
			objDataAccess.DeleteSecurityRole(this._PropertyBag.Key);
		}
        /// <summary>
        /// Uses the unkeyed constructor, so nothing is read and Save takes the insert path when the
        /// key starts out empty. The Name and Description come from resource strings "1" and "2".
        /// The integer permissions are set to 2 and RoleType to 3, and those values are written
        /// unchanged unless EnforceAccessChain alters them.
        /// </summary>
        public static void CreateDefaultSecurityRole(string ConnStr)
        {
            var objSecurityRole = new Role(ConnStr);
            jaltaRen.ResourceManagerNS.PFResourceManager objResource = new jaltaRen.ResourceManagerNS.PFResourceManager();
            var RoleProps = objSecurityRole.PropertyBag;

            // Only the properties assigned below are set; any permission not listed here keeps
            // whatever default value the new bag starts with.
            RoleProps.AccessACDInspector = true;
            RoleProps.AccessACDLink = true;
            RoleProps.AccessRealTimeChat = true;
            RoleProps.AccessReporting = true;
            RoleProps.AccessSMDRInspector = true;
            RoleProps.AccessSuperAuditor = true;
            RoleProps.AccessWebSite = true;
            RoleProps.CreatePersonalRealTimeProfiles = true;
            RoleProps.CreateRealTimeMonitors = true;
            RoleProps.Description = objResource.GetString("2");
            RoleProps.Name = objResource.GetString("1");
            RoleProps.Manage6120CCS = true;
            RoleProps.Manage6120People = true;
            RoleProps.Manage6125RTA = true;
            RoleProps.ManageContacts = true;
            RoleProps.ManageEnterpriseConfiguration = true;
            RoleProps.ManageEnterpriseWideDevices = true;
            RoleProps.ManageRealTimeInteractive = true;
            RoleProps.ManageSecurity = true;
            RoleProps.ManageWallBoards = true;
            RoleProps.ManageYourSiteConfiguration = true;
            RoleProps.MarkRealTimeProfilesGlobal = true;
            RoleProps.Manage6110Logins = true;
            RoleProps.ManageLoogedInUserInRealTimeInteractive = true;
            RoleProps.AccessCCC = true;
            RoleProps.ManageForecasting = true;
            RoleProps.ManageServerAlarms = true;
            RoleProps.ConfigureServerAlarms = true;
            RoleProps.AccessSoftPhone = true;
            RoleProps.AccessManagementConsole = true;
            RoleProps.ManageGlobalCardDesigner = true;
            RoleProps.ManageLocalCardDesigner = true;
            RoleProps.MayAccessLifeCycleReports = true;
            RoleProps.EnterpriseConfigPermission = 2;
            RoleProps.DeviceConfigPermission = 2;
            RoleProps.RoleType = 3;
            RoleProps.VWMCallflowPortDeviceConfigPermission = 2;
            RoleProps.VWMDeviceConfigPermission = 2;
            RoleProps.AccessEmployeePortal = true;
            RoleProps.MayViewOtherEmployessInSchedule = true;
            RoleProps.MayTradeShifts = true;
            RoleProps.MayRequestTimeOff = true;
            RoleProps.MayRequestChangesToAvailability = true;
            RoleProps.VWMPromptDeviceConfigPermission = 2;
            RoleProps.MayPickAndReplyContacts = true;
            RoleProps.MayTransferContacts = true;
            RoleProps.MayJunkContacts = true;
            RoleProps.MayAccessCDRReports = true;
            RoleProps.MaySeeSuggestions = true;
            RoleProps.MayEditContacts = true;
            RoleProps.MayDeleteContacts = true;
            RoleProps.MayImportContacts = true;

            // This private field can be set here because the static method belongs to the same
            // class. It reaches the database only through the insert call inside Save.
            objSecurityRole._isDefaultRole = true;

            // Save runs EnforceAccessChain before writing, so the stored role can differ from the
            // flags set above if that method changes any of them.
            objSecurityRole.Save();
        }
    }
}
