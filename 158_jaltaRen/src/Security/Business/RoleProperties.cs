/*
 * Holds one role's permission set as individual flags, numeric permission levels and a group of
 * device, report, user, site and card-design lists, and converts the flags to and from a packed
 * 64-bit access mask. The internal setters fill the key, dates and masks. GetBoolsForBits expands
 * the stored mask into flags, and SetBitsForBools packs the flags back into a fresh mask.
 * CreateLists builds every list from the stored connection string. EnforceAccessChain then clears
 * dependent flags and list keys wherever a parent permission is off, so it needs CreateLists to
 * have run first.
 */
using System;
namespace jaltaRen.Security.Business
{

	/// <summary>
	/// Both constructors set the same defaults. Every flag they touch starts true except IsSystem,
	/// and MaxActivity starts at 3. Fields they skip keep false, 0 or null: the employee-portal and
	/// schedule flags, the presence flags, the numeric permission levels, RoleType and FKSite.
	/// </summary>
	public class RoleProperties
	{
		protected bool _AccessWebSite;
		protected bool _AccessReporting;
		protected bool _ManageYourSiteConfiguration;
		protected bool _ManageEnterpriseConfiguration;
		protected bool _ManageEnterpriseWideDevices;
		protected bool _ManageSecurity;
		protected bool _AccessSuperAuditor;
		protected bool _ManageWallBoards;
		protected bool _AccessACDInspector;
		protected bool _AccessSMDRInspector;
		protected bool _AccessACDLink;
		protected bool _ManageContacts;
		protected bool _CreateRealTimeMonitors;
		protected bool _CreatePersonalRealTimeProfiles;
		protected bool _MarkRealTimeProfilesGlobal;
		protected bool _AccessRealTimeChat;
		protected bool _ManageRealTimeInteractive;
		protected bool _Manage6120People;
		protected bool _Access6120CCS;
		protected bool _Manage6120CCS;
		protected bool _Access6125RTA;
		protected bool _Manage6125RTA;
		protected bool _Manage6110Logins;
		protected bool _accessCCC;
		protected bool _ManageLoogedInUserInRealTimeInteractive;
		protected Guid _Key;
		protected string _Name;
		protected string _Description;
		protected DateTime _Created;
		protected DateTime _LastModified;
		/// <summary>
		/// Packed form of the flags, with one bit per Role.RoleBitPositions value. Each position's
		/// enum value is used directly as its bit mask, not as a shift count.
		/// </summary>
		protected long _AccessMask_1;
		/// <summary>
		/// Second mask word. SetAccessMask2 narrows a long into it, and SetBitsForBools resets it
		/// to 0 without setting any bits in it.
		/// </summary>
		protected int _AccessMask_2;
		/// <summary>
		/// Not part of either mask; it is carried only as this field and its property.
		/// </summary>
		protected short _MaxActivity;
		protected bool _ManageForecasting;
		protected bool _ManageServerAlarms;
		protected bool _ConfigureServerAlarms;
		protected bool _IsSystem;
		protected bool _AccessSoftPhone;
		protected bool _AccessManagementConsole;
		protected bool _ManageGlobalCardDesigner;
		protected bool _ManageLocalCardDesigner;
		protected bool _AccessLifeCycleReports;
		/// <summary>
		/// These lists stay null until CreateLists runs. Both the list properties and
		/// EnforceAccessChain read them directly.
		/// </summary>
		protected ReportList _List_ReportList;
		protected DeviceList _List_ReportDevices;
		protected RealTimeMonitorList _List_RealTimeMonitorList;
		protected RealTimeGlobalProfileList _List_RealTimeGlobalProfileList;
		protected SiteList _List_YourSiteSiteList;
		protected UserList _List_RealTimeChatUserList;
		protected CardDesignList _List_CardDesignList;
		protected DeviceList _List_RealTimeInteractiveDeviceList;
		protected DeviceList _List_RealTimeDeviceList;
		/// <summary>
		/// Numeric permission levels. EnforceAccessChain treats 0 in this field,
		/// DeviceConfigPermission and the three VWM levels as having no configuration rights.
		/// SetBitsForBools derives the enterprise-wide-devices bit from DeviceConfigPermission
		/// being nonzero.
		/// </summary>
		protected int _EnterpriseConfigPermission;
		protected int _DeviceConfigPermission;
		protected int _RoleType;
		protected bool mMayChangePresenceOfOwnAgent;
		protected bool mMayChangePresenceOfOtherAgents;
		protected DeviceList mAgentGroupPresenceDevices;
		protected int mVWMCallflowPortDeviceConfigPermission;
		protected int mVWMDeviceConfigPermission;
		protected int mVWMPromptDeviceConfigPermission;
		protected bool _AccessEmployeePortal;
		protected bool _MayViewOtherEmployessInSchedule;
		protected bool _MayTradeShifts;
		protected bool _MayRequestTimeOff;
		protected bool _MayRequestChangesToAvailability;
		protected Guid mFKSite;
		protected bool _MayPickAndReplyContacts;
		protected bool _MayTransferContacts;
		protected bool _MayJunkContacts;
		protected bool _MayEditContacts;
		protected bool _MayDeleteContacts;
		protected bool _MayImportContacts;
		protected DeviceList mSilentMonitorDevices;
		protected bool _MayAccessCDRReports;
		/// <summary>
		/// Set only by the string constructor. With the parameterless constructor it keeps its
		/// default of null, and CreateLists passes whatever it holds to every list.
		/// </summary>
		protected string m_ConnectionString;
		protected bool _MaySeeSuggestions;
		/// <summary>
		/// Applies the same flag defaults as the parameterless constructor and also stores the
		/// connection string that CreateLists later hands to each list.
		/// </summary>
		public RoleProperties(string sConnectionString)
		{
			this._AccessWebSite = true;
			this._AccessReporting = true;
			this._ManageYourSiteConfiguration = true;
			this._ManageEnterpriseConfiguration = true;
			this._ManageEnterpriseWideDevices = true;
			this._ManageSecurity = true;
			this._AccessSuperAuditor = true;
			this._ManageWallBoards = true;
			this._AccessACDInspector = true;
			this._AccessSMDRInspector = true;
			this._AccessACDLink = true;
			this._ManageContacts = true;
			this._CreateRealTimeMonitors = true;
			this._CreatePersonalRealTimeProfiles = true;
			this._MarkRealTimeProfilesGlobal = true;
			this._AccessRealTimeChat = true;
			this._ManageRealTimeInteractive = true;
			this._Manage6120People = true;
			this._Access6120CCS = true;
			this._Manage6120CCS = true;
			this._Access6125RTA = true;
			this._Manage6125RTA = true;
			this._Manage6110Logins = true;
			this._accessCCC = true;
			this._ManageLoogedInUserInRealTimeInteractive = true;
			this._MaxActivity = 3;
			this._ManageForecasting = true;
			this._ManageServerAlarms = true;
			this._ConfigureServerAlarms = true;
			this._IsSystem = false;
			this._AccessSoftPhone = true;
			this._AccessManagementConsole = true;
			this._ManageGlobalCardDesigner = true;
			this._ManageLocalCardDesigner = true;
			this._AccessLifeCycleReports = true;
			this._MayPickAndReplyContacts = true;
			this._MayTransferContacts = true;
			this._MayJunkContacts = true;
			this._MayEditContacts = true;
			this._MayDeleteContacts = true;
			this._MayImportContacts = true;
			this._MayAccessCDRReports = true;
			this._MaySeeSuggestions = true;
			this.m_ConnectionString = sConnectionString;
		}

		/// <summary>
		/// Key, Created, LastModified and both masks have read-only public properties. These
		/// protected internal setters are therefore how code in the same assembly or a subclass
		/// fills them.
		/// </summary>
		protected internal void SetKey(Guid iKey)
		{
			this._Key = iKey;
		}

		protected internal void SetCreated(DateTime datCreated)
		{
			this._Created = datCreated;
		}

		protected internal void SetLastModified(DateTime datLastModified)
		{
			this._LastModified = datLastModified;
		}

		/// <summary>
		/// Only stores the value. The flags keep their current values until GetBoolsForBits is
		/// called to expand this mask.
		/// </summary>
		protected internal void SetAccessMask1(long iMaskValue)
		{
			this._AccessMask_1 = iMaskValue;
		}

		protected internal void SetAccessMask2(long iMaskValue)
		{
			// Uses a checked conversion, so a value outside the int range, such as 2147483648,
			// throws OverflowException instead of wrapping to a negative number.
			this._AccessMask_2 = checked((int)iMaskValue);
		}

		/// <summary>
		/// Not stored in either mask, so GetBoolsForBits and SetBitsForBools leave it unchanged.
		/// EnforceAccessChain clears it when AccessCCC is false and restores it when IsSystem is
		/// true.
		/// </summary>
		public bool AccessManagementConsole
		{
			get
			{
				return this._AccessManagementConsole;
			}
			set
			{
				this._AccessManagementConsole = value;
			}
		}

		public bool AccessSoftPhone
		{
			get
			{
				return this._AccessSoftPhone;
			}
			set
			{
				this._AccessSoftPhone = value;
			}
		}

		/// <summary>
		/// This and the other list getters return null until CreateLists has run. They return the
		/// same instance each time, so changes made through them affect this role.
		/// </summary>
		public DeviceList List_RealTimeDeviceList
		{
			get
			{
				return this._List_RealTimeDeviceList;
			}
		}

		public DeviceList List_RealTimeInteractiveDeviceList
		{
			get
			{
				return this._List_RealTimeInteractiveDeviceList;
			}
		}

		public CardDesignList List_CardDesignList
		{
			get
			{
				return this._List_CardDesignList;
			}
		}

		public UserList List_RealTimeChatUserList
		{
			get
			{
				return this._List_RealTimeChatUserList;
			}
		}

		public SiteList List_YourSiteSiteList
		{
			get
			{
				return this._List_YourSiteSiteList;
			}
		}

		public RealTimeGlobalProfileList List_RealTimeGlobalProfileList
		{
			get
			{
				return this._List_RealTimeGlobalProfileList;
			}
		}

		public RealTimeMonitorList List_RealTimeMonitorList
		{
			get
			{
				return this._List_RealTimeMonitorList;
			}
		}

		public DeviceList List_ReportDeviceList
		{
			get
			{
				return this._List_ReportDevices;
			}
		}

		/// <summary>
		/// Its Key is set to Guid.Empty by EnforceAccessChain when AccessCCC is false.
		/// </summary>
		public DeviceList SilentMonitorDevices
		{
			get
			{
				return this.mSilentMonitorDevices;
			}
		}

		/// <summary>
		/// Its Key is set to Guid.Empty by EnforceAccessChain when MayChangePresenceOfOtherAgents
		/// is false.
		/// </summary>
		public DeviceList AgentGroupPresenceDevices
		{
			get
			{
				return this.mAgentGroupPresenceDevices;
			}
		}

		public ReportList List_ReportList
		{
			get
			{
				return this._List_ReportList;
			}
		}

		/// <summary>
		/// Read-only here. It is filled through SetKey and stays Guid.Empty until then.
		/// </summary>
		public Guid Key
		{
			get
			{
				return this._Key;
			}
		}

		/// <summary>
		/// Defaults to 3 in both constructors and is not packed into either mask.
		/// </summary>
		public short MaxActivity
		{
			get
			{
				return this._MaxActivity;
			}
			set
			{
				this._MaxActivity = value;
			}
		}

		public int AccessMask_2
		{
			get
			{
				return this._AccessMask_2;
			}
		}

		public long AccessMask_1
		{
			get
			{
				return this._AccessMask_1;
			}
		}

		public DateTime LastModified
		{
			get
			{
				return this._LastModified;
			}
		}

		public DateTime Created
		{
			get
			{
				return this._Created;
			}
		}

		public bool ManageLoogedInUserInRealTimeInteractive
		{
			get
			{
				return this._ManageLoogedInUserInRealTimeInteractive;
			}
			set
			{
				this._ManageLoogedInUserInRealTimeInteractive = value;
			}
		}

		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this._Description = value;
			}
		}

		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		/// <summary>
		/// When true, EnforceAccessChain forces AccessSoftPhone and AccessManagementConsole back
		/// on, even if the AccessCCC rule just cleared them.
		/// </summary>
		public bool IsSystem
		{
			get
			{
				return this._IsSystem;
			}
			set
			{
				this._IsSystem = value;
			}
		}

		/// <summary>
		/// When false, EnforceAccessChain clears these flags: auditor, forecasting, console, both
		/// inspectors, softphone, monitor and personal-profile creation, interactive management and
		/// chat. It also empties the silent-monitor list key.
		/// </summary>
		public bool AccessCCC
		{
			get
			{
				return this._accessCCC;
			}
			set
			{
				this._accessCCC = value;
			}
		}

		/// <summary>
		/// When false, EnforceAccessChain also clears ConfigureServerAlarms.
		/// </summary>
		public bool ManageServerAlarms
		{
			get
			{
				return this._ManageServerAlarms;
			}
			set
			{
				this._ManageServerAlarms = value;
			}
		}

		public bool ConfigureServerAlarms
		{
			get
			{
				return this._ConfigureServerAlarms;
			}
			set
			{
				this._ConfigureServerAlarms = value;
			}
		}

		public bool ManageForecasting
		{
			get
			{
				return this._ManageForecasting;
			}
			set
			{
				this._ManageForecasting = value;
			}
		}

		/// <summary>
		/// When false, EnforceAccessChain clears reporting, contacts, CDR reports, life-cycle
		/// reports and ACD link.
		/// </summary>
		public bool AccessWebSite
		{
			get
			{
				return this._AccessWebSite;
			}
			set
			{
				this._AccessWebSite = value;
			}
		}

		public bool AccessReporting
		{
			get
			{
				return this._AccessReporting;
			}
			set
			{
				this._AccessReporting = value;
			}
		}

		/// <summary>
		/// EnforceAccessChain can turn this off by itself when the role holds no configuration
		/// level or related management flag. Once it is off, the dependent management flags and the
		/// site list key are cleared.
		/// </summary>
		public bool ManageYourSiteConfiguration
		{
			get
			{
				return this._ManageYourSiteConfiguration;
			}
			set
			{
				this._ManageYourSiteConfiguration = value;
			}
		}

		public bool ManageEnterpriseConfiguration
		{
			get
			{
				return this._ManageEnterpriseConfiguration;
			}
			set
			{
				this._ManageEnterpriseConfiguration = value;
			}
		}

		/// <summary>
		/// When packing, SetBitsForBools takes this position's bit from DeviceConfigPermission
		/// rather than from this flag. EnforceAccessChain also clears the flag whenever
		/// ManageEnterpriseConfiguration is false.
		/// </summary>
		public bool ManageEnterpriseWideDevices
		{
			get
			{
				return this._ManageEnterpriseWideDevices;
			}
			set
			{
				this._ManageEnterpriseWideDevices = value;
			}
		}

		public bool ManageSecurity
		{
			get
			{
				return this._ManageSecurity;
			}
			set
			{
				this._ManageSecurity = value;
			}
		}

		public bool AccessSuperAuditor
		{
			get
			{
				return this._AccessSuperAuditor;
			}
			set
			{
				this._AccessSuperAuditor = value;
			}
		}

		public bool ManageWallBoards
		{
			get
			{
				return this._ManageWallBoards;
			}
			set
			{
				this._ManageWallBoards = value;
			}
		}

		public bool AccessACDInspector
		{
			get
			{
				return this._AccessACDInspector;
			}
			set
			{
				this._AccessACDInspector = value;
			}
		}

		public bool AccessSMDRInspector
		{
			get
			{
				return this._AccessSMDRInspector;
			}
			set
			{
				this._AccessSMDRInspector = value;
			}
		}

		public bool AccessACDLink
		{
			get
			{
				return this._AccessACDLink;
			}
			set
			{
				this._AccessACDLink = value;
			}
		}

		public bool ManageContacts
		{
			get
			{
				return this._ManageContacts;
			}
			set
			{
				this._ManageContacts = value;
			}
		}

        public bool Manage6110Logins
		{
			get
			{
				return this._Manage6110Logins;
			}
			set
			{
				this._Manage6110Logins = value;
			}
		}

		/// <summary>
		/// When false, EnforceAccessChain also clears personal-profile creation and both
		/// card-designer flags, and empties the monitor and card-design list keys.
		/// </summary>
		public bool CreateRealTimeMonitors
		{
			get
			{
				return this._CreateRealTimeMonitors;
			}
			set
			{
				this._CreateRealTimeMonitors = value;
			}
		}

		public bool CreatePersonalRealTimeProfiles
		{
			get
			{
				return this._CreatePersonalRealTimeProfiles;
			}
			set
			{
				this._CreatePersonalRealTimeProfiles = value;
			}
		}

		public bool MarkRealTimeProfilesGlobal
		{
			get
			{
				return this._MarkRealTimeProfilesGlobal;
			}
			set
			{
				this._MarkRealTimeProfilesGlobal = value;
			}
		}

		public bool AccessRealTimeChat
		{
			get
			{
				return this._AccessRealTimeChat;
			}
			set
			{
				this._AccessRealTimeChat = value;
			}
		}

		public bool ManageRealTimeInteractive
		{
			get
			{
				return this._ManageRealTimeInteractive;
			}
			set
			{
				this._ManageRealTimeInteractive = value;
			}
		}

		public bool Manage6120People
		{
			get
			{
				return this._Manage6120People;
			}
			set
			{
				this._Manage6120People = value;
			}
		}

		public bool Access6120CCS
		{
			get
			{
				return this._Access6120CCS;
			}
			set
			{
				this._Access6120CCS = value;
			}
		}

		/// <summary>
		/// EnforceAccessChain copies this value into Access6120CCS, so the access flag ends up
		/// equal to it whatever it was set to.
		/// </summary>
		public bool Manage6120CCS
		{
			get
			{
				return this._Manage6120CCS;
			}
			set
			{
				this._Manage6120CCS = value;
			}
		}

		/// <summary>
		/// When false, EnforceAccessChain also clears Manage6125RTA.
		/// </summary>
		public bool Access6125RTA
		{
			get
			{
				return this._Access6125RTA;
			}
			set
			{
				this._Access6125RTA = value;
			}
		}

		public bool Manage6125RTA
		{
			get
			{
				return this._Manage6125RTA;
			}
			set
			{
				this._Manage6125RTA = value;
			}
		}

		public bool ManageGlobalCardDesigner
		{
			get
			{
				return this._ManageLocalCardDesigner;
			}
			set
			{
				this._ManageLocalCardDesigner = value;
			}
		}

		public bool ManageLocalCardDesigner
		{
			get
			{
				return this._ManageGlobalCardDesigner;
			}
			set
			{
				this._ManageGlobalCardDesigner = value;
			}
		}

		/// <summary>
		/// Backed by _AccessLifeCycleReports. It is not in the mask and is cleared by
		/// EnforceAccessChain when AccessWebSite is false.
		/// </summary>
		public bool MayAccessLifeCycleReports
		{
			get
			{
				return this._AccessLifeCycleReports;
			}
			set
			{
				this._AccessLifeCycleReports = value;
			}
		}

		public bool MayAccessCDRReports
		{
			get
			{
				return this._MayAccessCDRReports;
			}
			set
			{
				this._MayAccessCDRReports = value;
			}
		}

		public bool MaySeeSuggestions
		{
			get
			{
				return this._MaySeeSuggestions;
			}
			set
			{
				this._MaySeeSuggestions = value;
			}
		}

		public int EnterpriseConfigPermission
		{
			get
			{
				return this._EnterpriseConfigPermission;
			}
			set
			{
				this._EnterpriseConfigPermission = value;
			}
		}

		public int DeviceConfigPermission
		{
			get
			{
				return this._DeviceConfigPermission;
			}
			set
			{
				this._DeviceConfigPermission = value;
			}
		}

		public int RoleType
		{
			get
			{
				return this._RoleType;
			}
			set
			{
				this._RoleType = value;
			}
		}

		/// <summary>
		/// Neither presence flag is set by the constructors or stored in the masks, so both start
		/// false.
		/// </summary>
		public bool MayChangePresenceOfOwnAgent
		{
			get
			{
				return this.mMayChangePresenceOfOwnAgent;
			}
			set
			{
				this.mMayChangePresenceOfOwnAgent = value;
			}
		}

		public bool MayChangePresenceOfOtherAgents
		{
			get
			{
				return this.mMayChangePresenceOfOtherAgents;
			}
			set
			{
				this.mMayChangePresenceOfOtherAgents = value;
			}
		}

		/// <summary>
		/// Left false by both constructors. While it is false, EnforceAccessChain clears the
		/// availability, time-off, shift-trade and schedule-view flags.
		/// </summary>
		public bool AccessEmployeePortal
		{
			get
			{
				return this._AccessEmployeePortal;
			}
			set
			{
				this._AccessEmployeePortal = value;
			}
		}

		public bool MayViewOtherEmployessInSchedule
		{
			get
			{
				return this._MayViewOtherEmployessInSchedule;
			}
			set
			{
				this._MayViewOtherEmployessInSchedule = value;
			}
		}

		public bool MayRequestTimeOff
		{
			get
			{
				return this._MayRequestTimeOff;
			}
			set
			{
				this._MayRequestTimeOff = value;
			}
		}

		public bool MayTradeShifts
		{
			get
			{
				return this._MayTradeShifts;
			}
			set
			{
				this._MayTradeShifts = value;
			}
		}

		/// <summary>
		/// The contact-handling flags default to true and have no mask bit, so GetBoolsForBits and
		/// SetBitsForBools never change them.
		/// </summary>
		public bool MayPickAndReplyContacts
		{
			get
			{
				return this._MayPickAndReplyContacts;
			}
			set
			{
				this._MayPickAndReplyContacts = value;
			}
		}

		public bool MayTransferContacts
		{
			get
			{
				return this._MayTransferContacts;
			}
			set
			{
				this._MayTransferContacts = value;
			}
		}

		public bool MayJunkContacts
		{
			get
			{
				return this._MayJunkContacts;
			}
			set
			{
				this._MayJunkContacts = value;
			}
		}

		public bool MayEditContacts
		{
			get
			{
				return this._MayEditContacts;
			}
			set
			{
				this._MayEditContacts = value;
			}
		}

		public bool MayDeleteContacts
		{
			get
			{
				return this._MayDeleteContacts;
			}
			set
			{
				this._MayDeleteContacts = value;
			}
		}

		public bool MayImportContacts
		{
			get
			{
				return this._MayImportContacts;
			}
			set
			{
				this._MayImportContacts = value;
			}
		}

		public bool MayRequestChangesToAvailability
		{
			get
			{
				return this._MayRequestChangesToAvailability;
			}
			set
			{
				this._MayRequestChangesToAvailability = value;
			}
		}

		/// <summary>
		/// The three VWM levels join EnforceAccessChain's test for removing site configuration. A
		/// nonzero value in any of them keeps that flag.
		/// </summary>
		public int VWMDeviceConfigPermission
		{
			get
			{
				return this.mVWMDeviceConfigPermission;
			}
			set
			{
				this.mVWMDeviceConfigPermission = value;
			}
		}

		public int VWMCallflowPortDeviceConfigPermission
		{
			get
			{
				return this.mVWMCallflowPortDeviceConfigPermission;
			}
			set
			{
				this.mVWMCallflowPortDeviceConfigPermission = value;
			}
		}

		public int VWMPromptDeviceConfigPermission
		{
			get
			{
				return this.mVWMPromptDeviceConfigPermission;
			}
			set
			{
				this.mVWMPromptDeviceConfigPermission = value;
			}
		}

		/// <summary>
		/// Not set by either constructor, so it stays Guid.Empty until assigned.
		/// </summary>
		public Guid FKSite
		{
			get
			{
				return this.mFKSite;
			}
			set
			{
				this.mFKSite = value;
			}
		}

		/// <summary>
		/// Sets the same flag defaults as the string constructor but never assigns
		/// m_ConnectionString.
		/// </summary>
		public RoleProperties()
		{
			this._AccessWebSite = true;
			this._AccessReporting = true;
			this._ManageYourSiteConfiguration = true;
			this._ManageEnterpriseConfiguration = true;
			this._ManageEnterpriseWideDevices = true;
			this._ManageSecurity = true;
			this._AccessSuperAuditor = true;
			this._ManageWallBoards = true;
			this._AccessACDInspector = true;
			this._AccessSMDRInspector = true;
			this._AccessACDLink = true;
			this._ManageContacts = true;
			this._CreateRealTimeMonitors = true;
			this._CreatePersonalRealTimeProfiles = true;
			this._MarkRealTimeProfilesGlobal = true;
			this._AccessRealTimeChat = true;
			this._ManageRealTimeInteractive = true;
			this._Manage6120People = true;
			this._Access6120CCS = true;
			this._Manage6120CCS = true;
			this._Access6125RTA = true;
			this._Manage6125RTA = true;
			this._Manage6110Logins = true;
			this._accessCCC = true;
			this._ManageLoogedInUserInRealTimeInteractive = true;
			this._MaxActivity = 3;
			this._ManageForecasting = true;
			this._ManageServerAlarms = true;
			this._ConfigureServerAlarms = true;
			this._IsSystem = false;
			this._AccessSoftPhone = true;
			this._AccessManagementConsole = true;
			this._ManageGlobalCardDesigner = true;
			this._ManageLocalCardDesigner = true;
			this._AccessLifeCycleReports = true;
			this._MayPickAndReplyContacts = true;
			this._MayTransferContacts = true;
			this._MayJunkContacts = true;
			this._MayEditContacts = true;
			this._MayDeleteContacts = true;
			this._MayImportContacts = true;
			this._MayAccessCDRReports = true;
			this._MaySeeSuggestions = true;
		}

		/// <summary>
		/// Creates a new instance of every list from m_ConnectionString, replacing any held before.
		/// The five DeviceList fields each get their own instance. EnforceAccessChain sets Key on
		/// these objects, so this must run before it.
		/// </summary>
		protected internal void CreateLists()
		{
			this._List_ReportList = new ReportList(this.m_ConnectionString);
			this._List_ReportDevices = new DeviceList(this.m_ConnectionString);
			this._List_RealTimeMonitorList = new RealTimeMonitorList(this.m_ConnectionString);
			this._List_RealTimeGlobalProfileList = new RealTimeGlobalProfileList(this.m_ConnectionString);
			this._List_YourSiteSiteList = new SiteList(this.m_ConnectionString);
			this._List_RealTimeChatUserList = new UserList(this.m_ConnectionString);
			this._List_CardDesignList = new CardDesignList(this.m_ConnectionString);
			this._List_RealTimeInteractiveDeviceList = new DeviceList(this.m_ConnectionString);
			this._List_RealTimeDeviceList = new DeviceList(this.m_ConnectionString);
			this.mSilentMonitorDevices = new DeviceList(this.m_ConnectionString);
			this.mAgentGroupPresenceDevices = new DeviceList(this.m_ConnectionString);
		}

		/// <summary>
		/// Overwrites only the flags that have a bit position, reading each from the stored
		/// _AccessMask_1. Flags without a position keep their current values, including softphone,
		/// console, card designer, contact handling, CDR, employee portal and presence. Call it
		/// after SetAccessMask1 so it reads the loaded mask.
		/// </summary>
		protected internal void GetBoolsForBits()
		{
			this._AccessWebSite = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessWebSite);
			this._AccessReporting = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessReporting);
			this._ManageYourSiteConfiguration = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageYourSiteConfiguration);
			this._ManageEnterpriseConfiguration = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageEnterpriseConfiguration);
			this._ManageEnterpriseWideDevices = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageEnterpriseWideDevices);
			this._ManageSecurity = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageSecurity);
			this._AccessSuperAuditor = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessSuperAuditor);
			this._ManageWallBoards = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageWallBoards);
			this._AccessACDInspector = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessACDInspector);
			this._AccessSMDRInspector = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessSMDRInspector);
			this._AccessACDLink = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessACDLink);
			this._ManageContacts = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageContacts);
			this._CreateRealTimeMonitors = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.CreateRealTimeMonitors);
			this._CreatePersonalRealTimeProfiles = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.CreatePersonalRealTimeProfiles);
			this._MarkRealTimeProfilesGlobal = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.MarkRealTimeProfilesGlobal);
			this._AccessRealTimeChat = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessRealTimeChat);
			this._ManageRealTimeInteractive = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageRealTimeInteractive);
			this._Manage6120People = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.Manage6120People);
			this._Access6120CCS = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.Access6120CCS);
			this._Manage6120CCS = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.Manage6120CCS);
			this._Access6125RTA = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.Access6125RTA);
			this._Manage6125RTA = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.Manage6125RTA);
			this._Manage6110Logins = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.Manage6110Logins);
			this._ManageLoogedInUserInRealTimeInteractive = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageLoggedInUserInRealTimeInteractive);
			this._accessCCC = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.AccessCCC);
			this._ManageForecasting = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageForecasting);
			this._ManageServerAlarms = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ManageServerAlarms);
			this._ConfigureServerAlarms = this.GetBooleanFromSingleBit(this._AccessMask_1, Role.RoleBitPositions.ConfigureServerAlarms);
		}

		/// <summary>
		/// Rebuilds the masks from scratch. They are zeroed first because SetSingleBitInMask can
		/// only add bits; without the reset, a bit from an earlier pack would survive its flag
		/// being turned off.
		/// </summary>
		protected internal void SetBitsForBools()
		{
			this._AccessMask_1 = 0L;
			this._AccessMask_2 = 0;
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessWebSite, Role.RoleBitPositions.AccessWebSite);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessReporting, Role.RoleBitPositions.AccessReporting);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageYourSiteConfiguration, Role.RoleBitPositions.ManageYourSiteConfiguration);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageEnterpriseConfiguration, Role.RoleBitPositions.ManageEnterpriseConfiguration);
			// This bit follows DeviceConfigPermission, not _ManageEnterpriseWideDevices. For
			// example, a level of 2 sets the bit while a level of 0 leaves it clear, whatever the
			// flag holds.
			this.SetSingleBitInMask(ref this._AccessMask_1, this._DeviceConfigPermission != 0, Role.RoleBitPositions.ManageEnterpriseWideDevices);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageSecurity, Role.RoleBitPositions.ManageSecurity);
			// Passing false adds nothing. Since the mask was just zeroed, this position and
			// AccessAgentAdvisor below stay clear in the packed result.
			this.SetSingleBitInMask(ref this._AccessMask_1, false, Role.RoleBitPositions.AccessSuperAdvisor);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessSuperAuditor, Role.RoleBitPositions.AccessSuperAuditor);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageWallBoards, Role.RoleBitPositions.ManageWallBoards);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessACDInspector, Role.RoleBitPositions.AccessACDInspector);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessSMDRInspector, Role.RoleBitPositions.AccessSMDRInspector);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessACDLink, Role.RoleBitPositions.AccessACDLink);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageContacts, Role.RoleBitPositions.ManageContacts);
			this.SetSingleBitInMask(ref this._AccessMask_1, false, Role.RoleBitPositions.AccessAgentAdvisor);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._CreateRealTimeMonitors, Role.RoleBitPositions.CreateRealTimeMonitors);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._CreatePersonalRealTimeProfiles, Role.RoleBitPositions.CreatePersonalRealTimeProfiles);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._MarkRealTimeProfilesGlobal, Role.RoleBitPositions.MarkRealTimeProfilesGlobal);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._AccessRealTimeChat, Role.RoleBitPositions.AccessRealTimeChat);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageRealTimeInteractive, Role.RoleBitPositions.ManageRealTimeInteractive);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._Manage6120People, Role.RoleBitPositions.Manage6120People);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._Access6120CCS, Role.RoleBitPositions.Access6120CCS);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._Manage6120CCS, Role.RoleBitPositions.Manage6120CCS);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._Access6125RTA, Role.RoleBitPositions.Access6125RTA);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._Manage6125RTA, Role.RoleBitPositions.Manage6125RTA);
            this.SetSingleBitInMask(ref this._AccessMask_1, this._Manage6110Logins, Role.RoleBitPositions.Manage6110Logins);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageLoogedInUserInRealTimeInteractive, Role.RoleBitPositions.ManageLoggedInUserInRealTimeInteractive);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._accessCCC, Role.RoleBitPositions.AccessCCC);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageForecasting, Role.RoleBitPositions.ManageForecasting);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ManageServerAlarms, Role.RoleBitPositions.ManageServerAlarms);
			this.SetSingleBitInMask(ref this._AccessMask_1, this._ConfigureServerAlarms, Role.RoleBitPositions.ConfigureServerAlarms);
		}

		/// <summary>
		/// Treats the enum value itself as the bit. With a mask of 6 and a position value of 4, 6
		/// &amp; 4 = 4, which is nonzero, so the result is true; a position value of 1 gives 0 and
		/// false. A position value covering several bits returns true if any one of them is set.
		/// </summary>
		protected bool GetBooleanFromSingleBit(long iMask, Role.RoleBitPositions eBitPos)
		{
			return (iMask & (long)eBitPos) != 0L;
		}

		/// <summary>
		/// ORs the bit in only when the option is true and never clears one, so the result depends
		/// on the caller starting from a zeroed mask. For example, mask 2 with position 4 becomes 6
		/// when true and stays 2 when false.
		/// </summary>
		protected void SetSingleBitInMask(ref long iMask, bool bMaskOption, Role.RoleBitPositions eMaskPos)
		{
			if (bMaskOption)
			{
				iMask |= (long)eMaskPos;
			}
		}

		/// <summary>
		/// Applies the dependency rules in a fixed order, so a parent turned off in an earlier
		/// check cascades into later ones. List keys are cleared by setting them to Guid.Empty. It
		/// changes flags only and leaves the masks alone, so call SetBitsForBools afterwards if the
		/// cleared flags should reach the packed mask.
		/// </summary>
		protected internal void EnforceAccessChain()
		{
			if (!this._AccessWebSite)
			{
				this._AccessReporting = false;
				this._ManageContacts = false;
				this._MayAccessCDRReports = false;
				this._AccessLifeCycleReports = false;
				this._AccessACDLink = false;
			}
			// This clears CreateRealTimeMonitors before the monitor check further down. Losing CCC
			// access therefore also removes card-designer rights and empties the monitor and
			// card-design list keys.
			if (!this._accessCCC)
			{
				this._AccessSuperAuditor = false;
				this._ManageForecasting = false;
				this._AccessManagementConsole = false;
				this._AccessACDInspector = false;
				this._AccessSMDRInspector = false;
				this._AccessSoftPhone = false;
				this._CreateRealTimeMonitors = false;
				this._CreatePersonalRealTimeProfiles = false;
				this._ManageRealTimeInteractive = false;
				this._AccessRealTimeChat = false;
				// Goes through the SilentMonitorDevices property. If CreateLists has not run, the
				// list is null and this line throws NullReferenceException.
				this.SilentMonitorDevices.Key = Guid.Empty;
			}
			// Site configuration is removed only when all five levels are 0 and wallboards,
			// security and 6110 logins are all off. It reads those three flags before the next
			// block can clear them. The non-short-circuit & evaluates every operand, and each is a
			// plain field or property read.
			if (this.EnterpriseConfigPermission == 0 & this.DeviceConfigPermission == 0 & this.VWMDeviceConfigPermission == 0 & this.VWMCallflowPortDeviceConfigPermission == 0 & this.VWMPromptDeviceConfigPermission == 0 & !this._ManageWallBoards & !this._ManageSecurity & !this._Manage6110Logins)
			{
				this._ManageYourSiteConfiguration = false;
			}
			// Example: a role with every level at 0 and no wallboards, security or 6110 logins
			// loses site configuration above. Here it then loses enterprise configuration, which
			// clears ManageEnterpriseWideDevices below, and the site list key is emptied.
			if (!this._ManageYourSiteConfiguration)
			{
				this._Manage6110Logins = false;
				this._Manage6120People = false;
				this._ManageSecurity = false;
				this._ManageEnterpriseConfiguration = false;
				this._ManageWallBoards = false;
			}
			// Rules for the schedule, shift-trade and time-off permissions, which only matter
			// while the employee portal is on.
			if (!this._AccessEmployeePortal)
			{
				this._MayRequestChangesToAvailability = false;
				this._MayRequestTimeOff = false;
				this._MayTradeShifts = false;
				this._MayViewOtherEmployessInSchedule = false;
			}
			// Runs after the site-configuration cascade, so an enterprise-configuration flag
			// cleared there also removes enterprise-wide devices here.
			if (!this._ManageEnterpriseConfiguration)
			{
				this._ManageEnterpriseWideDevices = false;
			}
			if (!this._ManageYourSiteConfiguration)
			{
				this._List_YourSiteSiteList.Key = Guid.Empty;
			}
			// Reporting may already have been cleared by the AccessWebSite rule. In that case the
			// report list and report device keys are emptied here as well.
			if (!this._AccessReporting)
			{
				this._List_ReportDevices.Key = Guid.Empty;
				this._List_ReportList.Key = Guid.Empty;
			}
			if (!this._CreateRealTimeMonitors)
			{
				this._List_RealTimeMonitorList.Key = Guid.Empty;
				this._CreatePersonalRealTimeProfiles = false;
				this._ManageGlobalCardDesigner = false;
				this._ManageLocalCardDesigner = false;
				this._List_CardDesignList.Key = Guid.Empty;
			}
			if (!this.MayChangePresenceOfOtherAgents)
			{
				this.AgentGroupPresenceDevices.Key = Guid.Empty;
			}
			if (!this._AccessRealTimeChat)
			{
				this._List_RealTimeChatUserList.Key = Guid.Empty;
			}
			if (!this._ManageRealTimeInteractive)
			{
				this._List_RealTimeInteractiveDeviceList.Key = Guid.Empty;
			}
			// Makes Access6120CCS an exact copy of Manage6120CCS: true when managing is allowed
			// and false otherwise, regardless of its earlier value.
			if (this._Manage6120CCS)
			{
				this._Access6120CCS = true;
			}
			else
			{
				this._Access6120CCS = false;
			}
			if (!this._Access6125RTA)
			{
				this._Manage6125RTA = false;
			}
			if (!this._ManageServerAlarms)
			{
				this._ConfigureServerAlarms = false;
			}
			// Runs last, so a system role keeps softphone and console access even when the CCC
			// rule above has just cleared them.
			if (this._IsSystem)
			{
				this._AccessSoftPhone = true;
				this._AccessManagementConsole = true;
			}
		}

	}

}
