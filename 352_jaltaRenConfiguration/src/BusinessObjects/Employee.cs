/*
 * Holds one employee's configuration record, loaded from the vw_Employee view, on top of the Csla
 * framework. The record covers personal details, login and licensing flags, work-time limits and
 * cloudlink settings. Most setters go through SetPropertyValue with a key from Properties. The
 * static constructor runs once per type: it sets the table and device type, prepares the
 * Properties keys and registers converters between in-memory values and the integers the store
 * holds. Related collections load on first access and are then cached in fields. IsDirty and
 * IsValid combine the base state with whichever of those cached children and assignment helpers
 * exist.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Csla.Security;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.DataPortalClient;

using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public partial class Employee : Entity<Employee>
    {
        //_________________________________________________________________
        #region Constructor/Destructor

        private Employee() { }

        /// <summary>
        /// Builds an employee bound to an existing identifier; it is internal, so only code in this
        /// assembly can create one this way.
        /// </summary>
        internal Employee(Guid id) : base(id) { }

        /// <summary>
        /// Creates a new instance of the <see cref="Employee"/> class.
        /// </summary>
        /// <param name="aResult">The query result containing the data for this object.</param>
        /// <param name="aIsChild">A flag indicating whether this object is a child object.</param>
        public Employee(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Runs once before the first use of Employee, so every instance shares the table name,
        /// device type and converter registrations set here. Properties.Initialize is called before
        /// the Register calls, and each of those calls reads a member of Properties.
        /// </summary>
        static Employee()
        {
            // Reads come from this view, while mRootTable below names a separate table.
            SetTableName("vw_Employee");
            mDeviceType = Lookup.DeviceTypes.Employee;

            Properties.Initialize();

            // One shared converter instance receives every registration below. Each registration
            // pairs a property key with a function that turns the value into its stored form and a
            // function that turns it back.
            PropertyConverter lPropertyConverter = PropertyConverter.GetInstance();

            // Time spans are stored as a tick count. For example, eight hours is 8 × 3600 ×
            // 10,000,000 = 288,000,000,000 ticks, and TicksToTimespan turns that count back into a
            // TimeSpan.
            lPropertyConverter.Register(Properties.MinimumTimeBetweenShifts, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);

            // Each minimum and maximum limit (daily, weekly, monthly and yearly) uses the same
            // tick conversion as the shift gap above.
            lPropertyConverter.Register(Properties.MinimumDailyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);
            lPropertyConverter.Register(Properties.MaximumDailyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);

            lPropertyConverter.Register(Properties.MinimumWeeklyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);
            lPropertyConverter.Register(Properties.MaximumWeeklyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);

            lPropertyConverter.Register(Properties.MinimumMonthlyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);
            lPropertyConverter.Register(Properties.MaximumMonthlyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);

            lPropertyConverter.Register(Properties.MinimumYearlyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);
            lPropertyConverter.Register(Properties.MaximumYearlyWorkTime, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);

            // Typical weekly hours are also held as a TimeSpan and stored as ticks.
            lPropertyConverter.Register(Properties.TypicalWeeklyHours, (TimeSpan aTimeSpan) => aTimeSpan.Ticks, TicksToTimespan);

            // The flag is stored as an integer: true becomes 1 and false becomes 0. On the way
            // back, Convert.ToBoolean turns any nonzero integer into true, so a stored 2 also
            // reads as true.
            lPropertyConverter.Register(Properties.UseEmployeeEmailForReportDistribution, (bool aBool) =>  Convert.ToInt32(aBool), (int aInt) => Convert.ToBoolean(aInt));
            // Both enums are stored as their underlying integer. The integer is cast straight back
            // on read, so a stored number with no named member still gives an enum value.
            lPropertyConverter.Register(Properties.SupervisorLicense, (EmployeeSupervisorLicenseType aType) => (int)aType, (int aInt) => (EmployeeSupervisorLicenseType)aInt);
            lPropertyConverter.Register(Properties.TelephonyEndPoint, (TelephonyEndPointType aType) => (int)aType, (int aInt) => (TelephonyEndPointType)aInt);
            // A stored 0 reads back as English_UnitedStates, the same value mLanguage starts with.
            // For example, 0 becomes English_UnitedStates, while 7 becomes (Lookup.Languages)7.
            lPropertyConverter.Register(Properties.Language, (Lookup.Languages aType) => (int)aType, (int aInt) => (Lookup.Languages)(aInt == 0 ? (int)Lookup.Languages.English_UnitedStates : aInt));
        }

        #endregion

        //_________________________________________________________________
        #region Generic Methods

        private const string mRootTable = "tblConfig_Employee";
        /// <summary>
        /// These strings are the property names passed to SetPropertyValue or exposed through the
        /// static accessors below.
        /// </summary>
        private const string mAssignedAgentsProperty = "AssignedAgent";
        private const string mUnassignedAgentsProperty = "UnassignedAgent";
        private const string mCloudlinkChatProperty = "CloudlinkChat";
        private const string mForceChangePasswordWhenPasswordIsResetProperty = "ForceChangePasswordWhenPasswordIsReset";
        private const string mCloudlinkChatEnabledProperty = "CloudlinkChatEnabled";
        private const string mModifiedByCloudlinkProxyProperty = "ModifiedByCloudlinkProxy";
        private const string mNumberOfMccAssignedAgents = "NumberOfMCCAssignedAgents";
        private const string mAssignedAvailability = "AssignedAvailibility";
        /// <summary>
        /// Names the table of extension members. It is internal and static, so other types in this
        /// assembly can refer to it.
        /// </summary>
        internal static readonly string ExtensionMembershipTable = "tblConfig_EmployeeExtensionMembers";
        /// <summary>
        /// Exposes the assigned-agents property name so callers outside the class can refer to it
        /// without the private constant.
        /// </summary>
        public static string AssignedAgentsProperty
        {
            get { return mAssignedAgentsProperty; }
        }
        /// <summary>
        /// Exposes the unassigned-agents property name in the same way.
        /// </summary>
        public static string UnassignedAgentsProperty
        {
            get { return mUnassignedAgentsProperty; }
        }

        /// <summary>
        /// Exposes the property name that the forced-password-change-on-reset flag would be
        /// reported under.
        /// </summary>
        public static string ForceChangePasswordWhenPasswordIsResetProperty
        {
            get { return mForceChangePasswordWhenPasswordIsResetProperty; }
        }

        /// <summary>
        /// Exposes the property name that CloudlinkChatEnabled passes to SetPropertyValue.
        /// </summary>
        public static string CloudlinkChatEnabledProperty
        {
            get { return mCloudlinkChatEnabledProperty; }
        }

        #endregion

        #region RelatedEntities

        /// <summary>
        /// Browsable(false) hides these collection properties from designer property grids. Each
        /// one passes through to the Assigned or Unassigned side of its assignment helper.
        /// </summary>
        [Browsable(false)]
        public ExtensionCollection AssignedExtensions
        {
            get { return ExtensionAssignmentHelper.Assigned; }
        }
        [Browsable(false)]
        public ExtensionCollection UnassignedExtensions
        {
            get { return ExtensionAssignmentHelper.Unassigned; }
        }

        [Browsable(false)]
        public AgentCollection AssignedAgents
        {
            get { return AgentAssignmentHelper.Assigned; }
        }
        
        /// <summary>
        /// Unlike the collections around it, this is a plain stored count. It is set through
        /// SetPropertyValue under the name NumberOfMCCAssignedAgents, and nothing here computes it
        /// from the agent collections.
        /// </summary>
        [Browsable(false)]
        public int NumberOfMCCAssignedAgents
        {
            get
            {
                return mNumberOfMccAgents;
            }

            set
            {
                SetPropertyValue(ref mNumberOfMccAgents, value, mNumberOfMccAssignedAgents);
            }
        }
        [Browsable(false)]
        public AgentCollection UnassignedAgents
        {
            get { return AgentAssignmentHelper.Unassigned; }
        }

        [Browsable(false)]
        public AccountCodeCollection AssignedAccountCodes
        {
            get { return AccountCodeAssignmentHelper.Assigned; }
        }
        [Browsable(false)]
        public AccountCodeCollection UnassignedAccountCodes
        {
            get { return AccountCodeAssignmentHelper.Unassigned; }
        }

        /// <summary>
        /// The three helper fields are excluded from Csla n-level undo, so CancelEdit does not
        /// restore them. IsDirty checks only their Assigned side. IsValid also checks only
        /// Assigned, and it requires all three fields to be non-null.
        /// </summary>
        [Csla.NotUndoable]
        private AssignmentHelper<ExtensionCollection, Extension> mExtensionAssignmentHelper;

        [Csla.NotUndoable]
        private AssignmentHelper<AgentCollection, Agent> mAgentAssignmentHelper;

        [Csla.NotUndoable]
        private AssignmentHelper<AccountCodeCollection, AccountCode> mAccountCodeAssignmentHelper;

        /// <summary>
        /// NonSerialized fields are not carried through serialization, so on a deserialized copy
        /// these temporary collections start as null.
        /// </summary>
        [NonSerialized]
        [Csla.NotUndoable]
        private ExtensionCollection mTempAssignedExtensions;

        [NonSerialized]
        [Csla.NotUndoable]
        private AgentCollection mTempAssignedAgents;

        [NonSerialized]
        [Csla.NotUndoable]
        private AccountCodeCollection mTempAssignedAccountCodes;

        #endregion

        #region Status

        /// <summary>
        /// Inactive wins over every other state. Only an active employee goes on to the IsRealTime
        /// check, which chooses between Reporting and RealtimeReporting.
        /// </summary>
        public AssociationStatus AssociationStatus
        {
            get 
            {
                if (!this.IsActive) 
                    return AssociationStatus.Inactive;

                if (!IsRealTime()) 
                    return AssociationStatus.Reporting;

                return AssociationStatus.RealtimeReporting;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each read calls the private parameterless constructor, so every call returns a separate
        /// new object with the field defaults below.
        /// </summary>
        public static Employee EmptyEmployee
        {
            get { return new Employee(); }
        }

        #endregion

        #region Employee Related Entities

        #region Calculated Properties

        /// <summary>
        /// Looks the supervisor's name up from the cached employee lookup list on every read, using
        /// SupervisorID; nothing is stored on this object.
        /// </summary>
        [PropertyMetadataAttribute("")]
        public string SupervisorName
        {
            get
            {
                return LookupManagerEx.GetLookupValueList<EmployeeCollection>().FindNameByID(SupervisorID);
            }
        }

        /// <summary>
        /// Stays null until AssignedOvertime is first read. After that the loaded collection is
        /// reused, and IsDirty and IsValid start taking it into account.
        /// </summary>
        [Csla.NotUndoable]
        private OvertimeCollection mOvertimeAssignmentsCollection;

        /// <summary>
        /// Gets the assigned overtime.
        /// </summary>
        /// <value>The assigned overtime.</value>
        [Browsable(false)]
        public OvertimeCollection AssignedOvertime
        {
            // The ?? assignment loads the overtime assignments only once. Later reads return the
            // same collection until the field is cleared.
            get { return mOvertimeAssignmentsCollection ?? (mOvertimeAssignmentsCollection = GetOvertimeAssignments()); }
        }

        /// <summary>
        /// The link metadata ties the display name to the Site table through FKRealtimeSite. The
        /// getter resolves the name from the cached site lookup list using SiteRefId, not
        /// mRealTimeSiteRefId.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("RealtimeSiteName")]
        [LinkPropertyMetadata("Name", "tblEnterpriseConfig_Site", "Pkey", "FKRealtimeSite")]
        public string RealtimeSiteName
        {
            get
            {
                return LookupManagerEx.GetLookupValueList<SiteCollection>().FindNameByID(this.SiteRefId);
            }
        }
        
        /// <summary>
        /// Resolved on each read from the security-role lookup list by SecurityRoleRefId; the
        /// mSecurityRole field is not used here.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadataAttribute("")]
        public string SecurityRoleName
        {
            get
            {
                return LookupManagerEx.GetLookupValueList<SecurityRoleCollection>().FindNameByID(SecurityRoleRefId);
            }
        }

        /// <summary>
        /// This is a plain auto-property: it does not go through SetPropertyValue and is not part
        /// of the Properties keys.
        /// </summary>
        [Browsable(false)]
        public bool AutoGenerateReporting
        {
            get;
            set;
        }
        #endregion

        #region Availability
        /// <summary>
        /// Gets the availability assignments collection.
        /// </summary>
        /// <value>The availability assignments collection.</value>
        [Csla.NotUndoable]
        private AvailabilityCollection mAvailabilityAssignmentsCollection;
        /// <summary>
        /// Loads the availability assignments the first time it is read and caches them in the
        /// field above. It has no Browsable(false) attribute, unlike the other assignment
        /// collections.
        /// </summary>
        public AvailabilityCollection AssignedAvailability
        {
            get { return mAvailabilityAssignmentsCollection ?? (mAvailabilityAssignmentsCollection = GetAvailabilityAssignments()); }
        }

        #endregion

        #region Time Off
        [Csla.NotUndoable]
        private EmployeeTimeOffCollection mTimeOffAssignmentsCollection;

        [Csla.NotUndoable]
        private EmployeeTimeOffAmountOverrideCollection mEmployeeTimeOffAmountOverrideCollection;

        /// <summary>
        /// Gets the time off assignments collection.
        /// </summary>
        /// <value>The time off assignments collection.</value>
        [Browsable(false)]
        public EmployeeTimeOffCollection AssignedTimeOff
        {
            // Loads time-off assignments on first read; once the field is set, later reads skip
            // GetTimeOffAssignments.
            get { return mTimeOffAssignmentsCollection ?? (mTimeOffAssignmentsCollection = GetTimeOffAssignments()); }
        }

        [Browsable(false)]
        public EmployeeTimeOffAmountOverrideCollection AssignedTimeOffAmountOverride
        {
            // The time-off amount overrides load and cache separately from the time-off
            // assignments, so reading one does not load the other.
            get { return mEmployeeTimeOffAmountOverrideCollection ?? (mEmployeeTimeOffAmountOverrideCollection = GetTimeOffAmountOverride()); }
        }
        #endregion
        
        #region Skill
        [Csla.NotUndoable]
        private EmployeeSkillCollection mSkillAssignmentsCollection;

        /// <summary>
        /// Gets the skill assignments collection.
        /// </summary>
        /// <value>The skill assignments collection.</value>
        [Browsable(false)]
        public EmployeeSkillCollection AssignedSkill
        {
            // Loads skill assignments on first read and caches them for IsDirty and IsValid.
            get { return mSkillAssignmentsCollection ?? (mSkillAssignmentsCollection = GetSkillAssignments()); }
        }
        #endregion

        #endregion

        /// <summary>
        /// The object counts as dirty when the base is dirty or when any loaded child is dirty. For
        /// the three helpers, only the Assigned side is checked. A collection that was never loaded
        /// counts as clean. For example, if the base is clean and only the cached skill collection
        /// is dirty, the negated conjunction gives true.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return !(!base.IsDirty && (mOvertimeAssignmentsCollection == null || !mOvertimeAssignmentsCollection.IsDirty) && (mAvailabilityAssignmentsCollection == null || !mAvailabilityAssignmentsCollection.IsDirty) && (mTimeOffAssignmentsCollection == null || !mTimeOffAssignmentsCollection.IsDirty) && (mEmployeeTimeOffAmountOverrideCollection == null || !mEmployeeTimeOffAmountOverrideCollection.IsDirty) && (mSkillAssignmentsCollection == null || !mSkillAssignmentsCollection.IsDirty) && (mExtensionAssignmentHelper == null || !mExtensionAssignmentHelper.Assigned.IsDirty) && (mAccountCodeAssignmentHelper == null || !mAccountCodeAssignmentHelper.Assigned.IsDirty) && (mAgentAssignmentHelper == null || !mAgentAssignmentHelper.Assigned.IsDirty));
            }
        }

        /// <summary>
        /// Lazily loaded collections that are still null do not affect validity. The three
        /// assignment-helper fields, however, must be non-null for the result to be true, so an
        /// employee whose helpers were never created reports itself as invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && (mOvertimeAssignmentsCollection == null || mOvertimeAssignmentsCollection.IsValid) && (mAvailabilityAssignmentsCollection == null || mAvailabilityAssignmentsCollection.IsValid) && (mTimeOffAssignmentsCollection == null || mTimeOffAssignmentsCollection.IsValid) && (mEmployeeTimeOffAmountOverrideCollection == null || mEmployeeTimeOffAmountOverrideCollection.IsValid) && (mSkillAssignmentsCollection == null || mSkillAssignmentsCollection.IsValid) && (mExtensionAssignmentHelper != null && mExtensionAssignmentHelper.Assigned.IsValid) && (mAccountCodeAssignmentHelper != null && mAccountCodeAssignmentHelper.Assigned.IsValid) && (mAgentAssignmentHelper != null && mAgentAssignmentHelper.Assigned.IsValid);
            }
        }

        #region Business Properties

        /// <summary>
        /// This fixed default differs from the sentinel that ActiveDate tests, so a new object
        /// keeps it rather than picking up the current time.
        /// </summary>
        private DateTime mActiveDate = new DateTime(2007, 1, 1);

        private string mAddressPhone;

        private bool mAutoProgrammed;

        private DateTime mBirthDate;

        /// <summary>
        /// Starts as a literal placeholder text rather than null or empty.
        /// </summary>
        private string mBackOfficeUrl = "not set";

        private string mBusinessPhone;

        private string mCity;


        private Guid mCountry;

        /// <summary>
        /// The email and both name fields start as an empty string, so Name and EmailAddress can
        /// concatenate or trim them without a null check.
        /// </summary>
        private string mEmailAddress = string.Empty;

        private string mEmergencyContactName;

        private string mEmergencyContactPhone;

        private string mEmergencyContactRelationship;

        private bool mExistsIdAd;

        private string mFax;

        private string mFirstName = string.Empty;

        private DateTime mFixedCarryOverDate;

        /// <summary>
        /// The hire date is taken from the clock when the object is constructed, including objects
        /// made through EmptyEmployee.
        /// </summary>
        private DateTime mHiredDate = DateTime.Now;

        private bool mHasLicenseForMcc;

        private bool mHasLicenseForVoice;

        private bool mHasLicenseForScreenPop;

        private double mHourlySalary;

        private bool mIsActive = true;

        private bool mIsFixedCarryOverDate;

        private bool mIsFullTime;

        private bool mIsScheduled;

        private bool mIsSupervisor;

        private Lookup.Languages mLanguage = Lookup.Languages.English_UnitedStates;

        private string mLastName = string.Empty;

        private DateTime mLastlogin = new DateTime(2007, 1, 1);

        private string mLineUri = string.Empty;

        private string mMailServer;

        private AgentCollection mAgentCollectionToDelete;

        /// <summary>
        /// This collection starts empty, while mAgentCollectionToDelete starts as null.
        /// </summary>
        private AgentCollection mNewlyAddedAgentCollection = new AgentCollection();

        private string mMiddleName;

        private TimeSpan mMinimumTimeBetweenShifts;

        /// <summary>
        /// The eight minimum and maximum limits start at TimeSpan.MinValue. The shift gap and
        /// typical weekly hours start at TimeSpan.Zero instead.
        /// </summary>
        private TimeSpan mMaximumDailyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMaximumMonthlyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMaximumWeeklyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMaximumYearlyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMinimumDailyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMinimumMonthlyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMinimumWeeklyWorkTime = TimeSpan.MinValue;

        private TimeSpan mMinimumYearlyWorkTime = TimeSpan.MinValue;

        private string mNickName;

        private int mNumberOfMccAgents;

        private string mPager;
        
        private string mPassword;

        private byte mPayPeriod;

        private byte mPayType;

        private string mPreferredprinter;

        private bool mPrintLocally;

        private Sites mRealtimeSite;

        private string mReporting = string.Empty;

        private int mSchedulingPriorityNumber;

        /// <summary>
        /// Like mSupervisor, the cached related object is excluded from undo, while its identifier
        /// field mSecurityroleRefId is not.
        /// </summary>
        [Csla.NotUndoable]
        private SecurityRole mSecurityRole;
        
        private Guid mSecurityroleRefId;

        private string mSipAddress = string.Empty;

        private string mStateProvince;

        private string mStreetAddress;

        private Guid mSubscriberPlanID;

        private string mSuffix;

        [Csla.NotUndoable]
        private Employee mSupervisor;

        private Guid mSupervisorID;

        private EmployeeSupervisorLicenseType mSupervisorLicense;

        private TelephonyEndPointType mTelephonyEndPoint;

        private TimeSpan mTypicalWeeklyHours;

        private bool mUseEmployeeEmailForReportDistribution;

        private string mUsername;

        private Guid mWorkLoadId;

        private string mZipPostalCode;

        private Guid mRealTimeSiteRefId;
        private string mPhotoUrl;

        #endregion

        #region Business Properties for cloudlink

        /// <summary>
        /// These cloudlink fields are part of the undo state like the other business fields.
        /// </summary>
        private string mCloudlinkId;
        private bool mCloudlinkChatEnabled;
        private bool mModifiedByCloudlinkProxy;

        #endregion Business Properties for cloudlink

        #region Business Properties for Cradle
        private bool mIsMaySeeAllQueuesEnabled;
        #endregion

        #region Business Properties/FW

        /// <summary>
        /// None of these fields has a property in the code here; only the flag's property name is
        /// exposed, through ForceChangePasswordWhenPasswordIsResetProperty.
        /// </summary>
        private string mAssociatedIdentity;
        private bool mForceChangePassword;
        private bool mForceChangePasswordWhenPasswordIsReset;
        private int mFailedLoginAttemptCount;
        private DateTime mTemporaryPasswordCreated;

        #endregion FW

        #region Properties

        [PropertyMetadata("Phone")]
        public string Phone
        {
            get { return mAddressPhone; }
            set { SetPropertyValue(ref mAddressPhone, value, Properties.Phone); }
        }

        [PropertyMetadata("StreetAddress")]
        public string StreetAddress
        {
            get { return mStreetAddress; }
            set { SetPropertyValue(ref mStreetAddress, value, Properties.StreetAddress); }
        }

        [PropertyMetadata("ZipPostal")]
        public string ZipPostal
        {
            get { return mZipPostalCode; }
            set { SetPropertyValue(ref mZipPostalCode, value, Properties.ZipPostal); }
        }

        [PropertyMetadata("Pager")]
        public string Pager
        {
            get { return mPager; }
            set { SetPropertyValue(ref mPager, value, Properties.Pager); }
        }

        [PropertyMetadata("StateProvince")]
        public string StateProvince
        {
            get { return mStateProvince; }
            set { SetPropertyValue(ref mStateProvince, value, Properties.StateProvince); }
        }

        [PropertyMetadata("City")]
        public string City
        {
            get { return mCity; }
            set { SetPropertyValue(ref mCity, value, Properties.City); }
        }

        [PropertyMetadata("Country")]
        public Guid Country
        {
            get { return mCountry; }
            set { SetPropertyValue(ref mCountry, value, Properties.Country); }
        }

        [PropertyMetadata("BirthDate")]
        public DateTime BirthDate
        {
            get { return mBirthDate; }
            set { SetPropertyValue(ref mBirthDate, value, Properties.BirthDate); }
        }

        [PropertyMetadata("Fax")]
        public string Fax
        {
            get { return mFax; }
            set { SetPropertyValue(ref mFax, value, Properties.Fax); }
        }

        [PropertyMetadata("BusinessPhone")]
        public string BusinessPhone
        {
            get { return mBusinessPhone; }
            set { SetPropertyValue(ref mBusinessPhone, value, Properties.BusinessPhone); }
        }

        [PropertyMetadata("ECName")]
        public string ECName
        {
            get { return mEmergencyContactName; }
            set { SetPropertyValue(ref mEmergencyContactName, value, Properties.ECName); }
        }

        [PropertyMetadata("ECRelationship")]
        public string ECRelationship
        {
            get { return mEmergencyContactRelationship; }
            set { SetPropertyValue(ref mEmergencyContactRelationship, value, Properties.ECRelationship); }
        }

        [PropertyMetadata("ECPhone")]
        public string ECPhone
        {
            get { return mEmergencyContactPhone; }
            set { SetPropertyValue(ref mEmergencyContactPhone, value, Properties.ECPhone); }
        }

        [PropertyMetadata("FirstName")]
        public string FirstName
        {
            get { return mFirstName; }
            set { SetPropertyValue(ref mFirstName, value, Properties.FirstName); }
        }

        [PropertyMetadata("PrintLocally")]
        public bool PrintLocally
        {
            get { return mPrintLocally; }
            set { SetPropertyValue(ref mPrintLocally, value, Properties.PrintLocally); }
        }

        /// <summary>
        /// FieldType declares the stored column as int. The bool-to-int converter registered in the
        /// static constructor handles the conversion between the two.
        /// </summary>
        [PropertyMetadata("UseEmpEmailForReportDistribution", FieldType = typeof(int))]
        public bool UseEmployeeEmailForReportDistribution
        {
            get { return mUseEmployeeEmailForReportDistribution; }
            set { SetPropertyValue(ref mUseEmployeeEmailForReportDistribution, value, Properties.UseEmployeeEmailForReportDistribution); }
        }

        [PropertyMetadata("LoginUserName")]
        public string Username
        {
            get { return mUsername; }
            set { SetPropertyValue(ref mUsername, value, Properties.Username); }
        }

        [PropertyMetadata("Password")]
        public string Password
        {
            get { return mPassword; }
            set { SetPropertyValue(ref mPassword, value, Properties.Password); }
        }

        [PropertyMetadata("LastName")]
        public string LastName
        {
            get { return mLastName; }
            set { SetPropertyValue(ref mLastName, value, Properties.LastName); }
        }

        [PropertyMetadata("MiddleName")]
        public string MiddleName
        {
            get { return mMiddleName; }
            set { SetPropertyValue(ref mMiddleName, value, Properties.MiddleName); }
        }

        [PropertyMetadata("Suffix")]
        public string Suffix
        {
            get { return mSuffix; }
            set { SetPropertyValue(ref mSuffix, value, Properties.Suffix); }
        }

        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return mReporting; }
            set { SetPropertyValue(ref mReporting, value, Properties.Reporting); }
        }

        [PropertyMetadata("IsActive")]
        public bool IsActive
        {
            get { return mIsActive; }
            set { SetPropertyValue(ref mIsActive, value, Properties.IsActive); }
        }

        /// <summary>
        /// The getter turns null into an empty string. The setter trims, and maps null to empty,
        /// before SetPropertyValue compares values, so "  x  " is stored as "x".
        /// </summary>
        [PropertyMetadata("EmailAddress")]
        public string EmailAddress
        {
            get { return string.IsNullOrEmpty(mEmailAddress) ? string.Empty : mEmailAddress; }
            set { SetPropertyValue(ref mEmailAddress, (value ?? string.Empty).Trim(), Properties.EmailAddress); }
        }

        /// <summary>
        /// When the stored value is the sentinel tested here, the first read replaces it with the
        /// current time. That assignment is made directly to the field rather than through
        /// SetPropertyValue, and later reads return the same time.
        /// </summary>
        [PropertyMetadata("Active_Date")]
        public DateTime ActiveDate
        {
            get
            {
                if (mActiveDate == new DateTime(1900, 1, 1))
                    mActiveDate = DateTime.Now;

                return mActiveDate;
            }
            set { SetPropertyValue(ref mActiveDate, value, Properties.ActiveDate); }
        }

        /// <summary>
        /// This setter passes a literal name instead of a Properties key, and the metadata column
        /// name is empty.
        /// </summary>
        [PropertyMetadata("")]
        public bool AutoProgrammed
        {
            get { return mAutoProgrammed; }
            set { SetPropertyValue(ref mAutoProgrammed, value, "AutoProgrammed"); }
        }

        [PropertyMetadata("IsScheduled")]
        public bool IsScheduled
        {
            get { return mIsScheduled; }
            set { SetPropertyValue(ref mIsScheduled, value, Properties.IsScheduled); }
        }

        [PropertyMetadata("IsSupervisor")]
        public bool IsSupervisor
        {
            get { return mIsSupervisor; }
            set { SetPropertyValue(ref mIsSupervisor, value, Properties.IsSupervisor); }
        }

        /// <summary>
        /// The getter is built from the first and last names and never reads what the setter passes
        /// to base.Name. If both names are empty it returns an empty string. If only the first name
        /// is "Ann", it returns "Ann " with a trailing space.
        /// </summary>
        [PropertyMetadata("Name")]
        public override string Name
        {
            get
            {
                if (string.IsNullOrEmpty(mFirstName) && string.IsNullOrEmpty(mLastName))
                    return string.Empty;

                return mFirstName + " " + mLastName;
            }
            set { base.Name = value; }
        }

        [PropertyMetadata("NickName")]
        public string NickName
        {
            get { return mNickName; }
            set { SetPropertyValue(ref mNickName, value, Properties.NickName); }
        }

        [PropertyMetadata("SupervisorID")]
        public Guid SupervisorID
        {
            get { return mSupervisorID; }
            set { SetPropertyValue(ref mSupervisorID, value, Properties.SupervisorID, Properties.SupervisorID); }
        }

        [PropertyMetadata("SubscriberPlanID")]
        public Guid SubscriberPlanID
        {
            get { return mSubscriberPlanID; }
            set { SetPropertyValue(ref mSubscriberPlanID, value, Properties.SubscriberPlanID); }
        }

        [PropertyMetadata("CloudlinkId")]
        public string CloudlinkId
        {
            get { return mCloudlinkId; }
            set { SetPropertyValue(ref mCloudlinkId, value, Properties.CloudlinkId); }
        }

        [PropertyMetadata("CloudlinkChatEnabled")]
        public bool CloudlinkChatEnabled
        {
            get { return mCloudlinkChatEnabled; }
            set { SetPropertyValue(ref mCloudlinkChatEnabled, value, mCloudlinkChatEnabledProperty); }
        }

        /// <summary>
        /// This property has no PropertyMetadata attribute, unlike its neighbours, and its setter
        /// uses the private name constant.
        /// </summary>
        public bool ModifiedByCloudlinkProxy
        {
            get { return mModifiedByCloudlinkProxy; }
            set { SetPropertyValue(ref mModifiedByCloudlinkProxy, value, mModifiedByCloudlinkProxyProperty); }
        }

        [PropertyMetadata("HiredDate")]
        public DateTime HiredDate
        {
            get { return mHiredDate; }
            set { SetPropertyValue(ref mHiredDate, value, Properties.HiredDate); }
        }

        [PropertyMetadata("SchedulingPriorityNumber")]
        public int SchedulingPriorityNumber
        {
            get { return mSchedulingPriorityNumber; }
            set { SetPropertyValue(ref mSchedulingPriorityNumber, value, Properties.SchedulingPriorityNumber); }
        }

        [PropertyMetadata("IsFixedCarryOverDate")]
        public bool IsFixedCarryOverDate
        {
            get { return mIsFixedCarryOverDate; }
            set { SetPropertyValue(ref mIsFixedCarryOverDate, value, Properties.IsFixedCarryOverDate); }
        }

        /// <summary>
        /// This property has no field of its own. It reads and writes the negation of
        /// IsFixedCarryOverDate, so setting it to true stores false in mIsFixedCarryOverDate
        /// through that property's setter.
        /// </summary>
        public bool IsHiredCarryOverDate
        {
            get { return !IsFixedCarryOverDate; }
            set { IsFixedCarryOverDate = !value; }
        }

        /// <summary>
        /// Holds the carry-over date that applies when IsFixedCarryOverDate is true; it is kept
        /// whatever that flag's value.
        /// </summary>
        [PropertyMetadata("FixedCarryOverDate")]
        public DateTime FixedCarryOverDate
        {
            get { return mFixedCarryOverDate; }
            set { SetPropertyValue(ref mFixedCarryOverDate, value, Properties.FixedCarryOverDate); }
        }

        //_________________________________________________________________
        #region Methods

        private const string mConfigService = "ConfigService.exe";

        #endregion Methods

        #endregion Properties
    }
}
