/*
 * Defines shared management data types. They cover SMTP server settings, a snapshot of a machine's
 * operating system, memory, drives, CPU, network adapters and SQL Servers, a user's identity with
 * roles, language and licensing flags, a process identity, and a description of a service process
 * with its status. Most are plain property bags mapped for XmlSerializer through XmlType.
 * UserIdentity and ProcessIdentity also carry DataContract attributes and derive from Identity.
 * UserIdentity adds two computed members: Culture, built lazily from LanguageCode, and
 * DefaultSecurityRole, taken from the first role id.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using jaltaRen.Configuration.EnterpriseServices;
using System.Security.Cryptography;
using jaltaRen.Configuration.EnterpriseServices.Management;
using System.Security.AccessControl;
using System.Globalization;
using Microsoft.Win32;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    #region SMTPServer

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    public class SMTPServer
    {
        Guid m_SMTPkey;
        /// <summary>
        /// Server name, user name, password and from address start as empty strings, but
        /// SMTPFromName and SMTPDomain start null. Readers of these properties must allow for both.
        /// The port starts at 0, and the SSL, default and authentication flags start false.
        /// </summary>
        string m_SMTPServerName = string.Empty;
        int m_SMTPPort;
        bool m_SMTPEnableSSL;
        string m_SMTPUsername = string.Empty;
        string m_SMTPPassword = string.Empty;
        string m_SMTPFromEmailAddress = string.Empty;
        bool m_SMTPIsDefault;
        string m_SMTPFromName;
        string m_SMTPDomain;
        bool m_SMTPIsAuthenticationRequired;

        public SMTPServer()
        {
            ;
        }

        public Guid SMTPKey
        {
            get { return m_SMTPkey; }
            set { m_SMTPkey = value; }
        }
        public string SMTPServerName
        {
            get { return m_SMTPServerName; }
            set { m_SMTPServerName = value; }
        }
        public int SMTPPort
        {
            get { return m_SMTPPort; }
            set { m_SMTPPort = value; }
        }
        public bool SMTPEnableSSL
        {
            get { return m_SMTPEnableSSL; }
            set { m_SMTPEnableSSL = value; }
        }
        public string SMTPUsername
        {
            get { return m_SMTPUsername; }
            set { m_SMTPUsername = value; }
        }
        public string SMTPPassword
        {
            get { return m_SMTPPassword; }
            set { m_SMTPPassword = value; }
        }
        public string SMTPFromEmailAddress
        {
            get { return m_SMTPFromEmailAddress; }
            set { m_SMTPFromEmailAddress = value; }
        }
        public bool SMTPIsDefault
        {
            get { return m_SMTPIsDefault; }
            set { m_SMTPIsDefault = value; }
        }

        public string SMTPFromName
        {
            get { return m_SMTPFromName; }
            set { m_SMTPFromName = value; }
        }

        public string SMTPDomain
        {
            get { return m_SMTPDomain; }
            set { m_SMTPDomain = value; }
        }

        public bool SMTPIsAuthenticationRequired
        {
            get { return m_SMTPIsAuthenticationRequired; }
            set { m_SMTPIsAuthenticationRequired = value; }
        }

    }


    #endregion
    #region SystemInfo

    /// <summary>
    /// KnownType adds Version and PlatformID, the types of the version and platform members inside
    /// OperatingSystem, to the data contract serializer's known types for this class.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    [KnownType(typeof(Version))]
    [KnownType(typeof(PlatformID))]
    public class SystemInfo
    {
        private OperatingSystem m_os;
        private DriveInfo[] m_driveInfo;
        private bool m_Network;
        private string m_ComputerName;
        private string m_osVersion;
        /// <summary>
        /// Memory sizes are unsigned 64-bit values, so they can never be negative. Their unit is
        /// whatever the code filling this snapshot uses.
        /// </summary>
        private UInt64 m_availablePhysicalMemory;
        private UInt64 m_availableVirtualMemory;
        private string m_osFullName;
        private string m_osPlatform;
        private UInt64 m_totalPhysicalMemory;
        private UInt64 m_totalVirtualMemory;
        /// <summary>
        /// CPU details are kept as strings, so a consumer that does arithmetic on values such as
        /// clock speed or load must parse them first.
        /// </summary>
        private string m_cpuID;
        private string m_cpuType;
        private string m_cpuStatus;
        private string m_cpuVersion;
        private string m_cpuUpgradeMethod;
        private string m_cpuMaxClockSpeed;
        private string m_cpuFamily;
        private string m_cpuL2Cache;
        private string m_cpuLoad;
        /// <summary>
        /// The SQL Server list and the NIC address list are null until assigned. An empty array and
        /// null are distinct states.
        /// </summary>
        private string[] m_sqlServers;
        string[] m_arrayofNICAddress;

        public System.OperatingSystem OS
        {
            get { return m_os; }
            set { m_os = value; }
        }

        public DriveInfo[] DriveInfo
        {
            get { return m_driveInfo; }
            set { m_driveInfo = value; }
        }
        public string ComputerName
        {
            get { return m_ComputerName; }
            set { m_ComputerName = value; }

        }
        public bool Network
        {
            get { return m_Network; }
            set { m_Network = value; }

        }

        public UInt64 AvailablePhysicalMemory
        {
            get { return m_availablePhysicalMemory; }
            set { m_availablePhysicalMemory = value; }
        }
        public UInt64 AvailableVirtualMemory
        {
            get { return m_availableVirtualMemory; }
            set { m_availableVirtualMemory = value; }
        }
        public string OSFullName
        {
            get { return m_osFullName; }
            set { m_osFullName = value; }
        }
        public string[] ArrayofNICAddress
        {
            get { return m_arrayofNICAddress; }
            set { m_arrayofNICAddress = value; }
        }
        public string OSPlatform
        {
            get { return m_osPlatform; }
            set { m_osPlatform = value; }
        }
        public string OSVersion
        {
            get { return m_osVersion; }
            set { m_osVersion = value; }
        }
        public UInt64 TotalPhysicalMemory
        {
            get { return m_totalPhysicalMemory; }
            set { m_totalPhysicalMemory = value; }
        }

        public UInt64 TotalVirtualMemory
        {
            get { return m_totalVirtualMemory; }
            set { m_totalVirtualMemory = value; }
        }

        public string CpuID
        {
            get { return m_cpuID; }
            set { m_cpuID = value; }
        }

        public string CpuType
        {
            get { return m_cpuType; }
            set { m_cpuType = value; }
        }

        public string CpuStatus
        {
            get { return m_cpuStatus; }
            set { m_cpuStatus = value; }
        }

        public string CpuVersion
        {
            get { return m_cpuVersion; }
            set { m_cpuVersion = value; }
        }

        public string CpuUpgradeMethod
        {
            get { return m_cpuUpgradeMethod; }
            set { m_cpuUpgradeMethod = value; }
        }

        public string CpuMaxClockSpeed
        {
            get { return m_cpuMaxClockSpeed; }
            set { m_cpuMaxClockSpeed = value; }
        }
        public string CpuFamily
        {
            get { return m_cpuFamily; }
            set { m_cpuFamily = value; }
        }

        public string CpuL2Cache
        {
            get { return m_cpuL2Cache; }
            set { m_cpuL2Cache = value; }
        }
        public string CpuLoad
        {
            get { return m_cpuLoad; }
            set { m_cpuLoad = value; }
        }


        public string[] SqlServers
        {
            get { return m_sqlServers; }
            set { m_sqlServers = value; }
        }

    }

    #endregion
    #region UserIdentity

    /// <summary>
    /// Serves XmlSerializer through XmlType and the data contract serializer through DataContract
    /// with an explicit namespace. KnownType registers GregorianCalendar with the data contract
    /// serializer.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    [KnownType(typeof(System.Globalization.GregorianCalendar))]
    [DataContractAttribute(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Types")]
    public class UserIdentity : Identity, Framework.Common.Security.IPasswordStore
    {
        /// <summary>
        /// Field initializers give empty strings, LanguageId 1 and LanguageCode "en-US" when the
        /// object is built with new or by XmlSerializer. The data contract serializer runs neither
        /// constructors nor initializers, so a payload missing these members leaves them null or 0.
        /// </summary>
        string mFirstName = string.Empty;
        string mLastName = string.Empty;
        string mEmail = string.Empty;
        string mMailServer = string.Empty;

        Guid mUserId;
        Guid[] mSecurityRoleIDs;
        Guid mEmployeeID;
        Guid mRealTimeSite;
        string mMiddleName = string.Empty;
        string mReportingNumber = string.Empty;

        int mLanguageId = 1;
        string mLanguageCode = "en-US";

        System.Globalization.CultureInfo mCulture;
        public UserIdentity()
        {
            // false is already the default for bool, so this assignment does not change
            // IsRealTime's starting value.
            IsRealTime = false;
        }

        [DataMemberAttribute]
        public bool IsCCSEnabled { get; set; }

        [DataMemberAttribute]
        public string FirstName
        {
            get { return mFirstName; }
            set { mFirstName = value; }
        }

        [DataMemberAttribute]
        public string SharedFlexFolder { get; set; }

        [DataMemberAttribute]
        public string LastName
        {
            get { return mLastName; }
            set { mLastName = value; }
        }

        [DataMemberAttribute]
        public string MiddleName
        {
            get { return mMiddleName; }
            set { mMiddleName = value; }
        }

        [DataMemberAttribute]
        public string Email
        {
            get { return mEmail; }
            set { mEmail = value; }
        }

        [DataMemberAttribute]
        public string MailServer
        {
            get { return mMailServer; }
            set { mMailServer = value; }
        }

        [DataMemberAttribute]
        public SMTPServer SMTPServer { get; set; }

        [DataMemberAttribute]
        public Guid[] AgentIDs { get; set; }

        [DataMemberAttribute]
        public Guid UserID
        {
            get { return mUserId; }
            set { mUserId = value; }
        }

        [DataMemberAttribute]
        public Guid[] SecurityRoleIDs
        {
            get { return mSecurityRoleIDs; }
            set { mSecurityRoleIDs = value; }
        }

        [DataMemberAttribute]
        public Guid EmployeeID
        {
            get { return mEmployeeID; }
            set { mEmployeeID = value; }
        }

        [DataMemberAttribute]
        public string ReportingNumber
        {
            get { return mReportingNumber; }
            set { mReportingNumber = value; }
        }

        [DataMemberAttribute]
        public Guid RealTimeSite
        {
            get { return mRealTimeSite; }
            set { mRealTimeSite = value; }
        }
        [DataMemberAttribute]
        public bool IsRealTime { get; set; }

        [DataMemberAttribute]
        public int LanguageID
        {
            get { return mLanguageId; }
            set { mLanguageId = value; }
        }

        [DataMemberAttribute]
        public string LanguageCode
        {
            get { return mLanguageCode; }
            set { mLanguageCode = value; }
        }

        [DataMemberAttribute]
        public bool PrintLocally { get; set; }

        [DataMemberAttribute]
        public Int32 UseEmpEmailForReportDistribution { get; set; }

        [DataMemberAttribute]
        public string PreferredPrinter { get; set; }

        [XmlIgnore]
        public System.Globalization.CultureInfo Culture
        {
            // The culture is created from mLanguageCode on first read and cached in mCulture, so
            // changing LanguageCode afterwards does not change it; with the default code the
            // result is en-US. If the code is null or not a recognized culture name, the
            // CultureInfo constructor throws, and since nothing is cached it throws again on every
            // read.
            get { return mCulture ?? (mCulture = new System.Globalization.CultureInfo(mLanguageCode)); }
        }

        [DataMemberAttribute]
        public string ExchangePublicFolderName { get; set; }

        [XmlIgnore]
        public Guid DefaultSecurityRole
        {
            // Returns the first entry of SecurityRoleIDs, or Guid.Empty when the array is null or
            // empty. For example, {A, B} gives A, and an empty array gives Guid.Empty. No sorting
            // is applied, so array order alone decides the default.
            get
            {
                Guid defaultRole = Guid.Empty;
                if (mSecurityRoleIDs != null && mSecurityRoleIDs.Length > 0)
                {
                    defaultRole = mSecurityRoleIDs[0];
                }
                return defaultRole;
            }
        }


        [DataMemberAttribute]
        public DSAuthorization AuthorizationData { get; set; }

        [DataMemberAttribute]
        public bool IsUsingLCS { get; set; }
        [DataMemberAttribute]
        public bool IsChatEnabled { get; set; }


        /// <summary>
        /// Order 2 members are written after this class's members that have no explicit order,
        /// sorted alphabetically: EmployeeHasIntegratedClientLicense, EmployeeSupervisorLicense,
        /// HasLicenseForMCC, then HasLicenseForVoice. SipAddress, with Order 3, comes after them.
        /// </summary>
        [DataMemberAttribute(Order = 2)]
        public bool HasLicenseForMCC { get; set; }

        [DataMemberAttribute(Order = 2)]
        public bool HasLicenseForVoice { get; set; }

        [DataMemberAttribute(Order = 2)]
        public Int32 EmployeeSupervisorLicense { get; set; }

        [DataMemberAttribute(Order = 2)]
        public bool EmployeeHasIntegratedClientLicense { get; set; }

        [DataMemberAttribute(Order = 3)]
        public string SipAddress { get; set; }

        [DataMemberAttribute()]
        public string EncryptedPassword { get; set; }
    }

    #endregion

    #region ProcessIdentity

    /// <summary>
    /// Adds nothing to Identity. It declares its own XmlType and the same data contract namespace
    /// that UserIdentity uses.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    [DataContractAttribute(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Types")]
    public class ProcessIdentity : Identity
    {
        public ProcessIdentity()
        {
            ;
        }
    }

    #endregion

    #region ServiceProcessInfo

    /// <summary>
    /// Describes one service or process. Fields the chosen constructor does not set keep their
    /// defaults: null strings, SystemStatus 0 and false flags.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    public class ServiceProcessInfo
    {
        String m_Name;
        String m_ServiceName;
        String m_Status;
        int m_SystemStatus;
        bool m_isLocal;
        bool m_isRemote;
        String m_description;
        String m_friendlyName;

        public ServiceProcessInfo() { }

        /// <summary>
        /// This shortest overload leaves Status null and SystemStatus 0. All three overloads take
        /// isRemote before isLocal, and because both are bool, swapped arguments compile without
        /// error.
        /// </summary>
        public ServiceProcessInfo(String name, String serviceName, bool isRemote, bool isLocal
            , String description, String friendlyName)
        {
            m_Name = name;
            m_ServiceName = serviceName;
            m_isLocal = isLocal;
            m_isRemote = isRemote;
            m_description = description;
            m_friendlyName = friendlyName;
        }
        /// <summary>
        /// Adds Status to the previous overload's values; SystemStatus still stays 0.
        /// </summary>
        public ServiceProcessInfo(String name, String serviceName, String status
            , bool isRemote, bool isLocal, String description, String friendlyName)
        {
            m_Name = name;
            m_ServiceName = serviceName;
            m_Status = status;
            m_isLocal = isLocal;
            m_isRemote = isRemote;
            m_description = description;
            m_friendlyName = friendlyName;
        }
        /// <summary>
        /// The only overload that sets all eight fields, including the integer SystemStatus next to
        /// the text Status.
        /// </summary>
        public ServiceProcessInfo(String name, String serviceName, String status, int systemStatus
            , bool isRemote, bool isLocal, String description, String friendlyName)
        {
            m_Name = name;
            m_ServiceName = serviceName;
            m_Status = status;
            m_SystemStatus = systemStatus;
            m_isLocal = isLocal;
            m_isRemote = isRemote;
            m_description = description;
            m_friendlyName = friendlyName;
        }

        public bool IsRemote
        {
            get { return m_isRemote; }
            set { m_isRemote = value; }
        }

        public bool IsLocal
        {
            get { return m_isLocal; }
            set { m_isLocal = value; }
        }

        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public String Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        public String ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        public string FriendlyName
        {
            get { return m_friendlyName; }
            set { m_friendlyName = value; }
        }

        public int SystemStatus
        {
            get { return m_SystemStatus; }
            set { m_SystemStatus = value; }
        }
    }
    #endregion
}
