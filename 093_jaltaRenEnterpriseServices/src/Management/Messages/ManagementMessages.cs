/*
 * Defines the request and response messages for management operations: licence violations, process
 * control, login and logout, software registration, security roles, server information,
 * maintenance and property changes. Every class carries an XmlType attribute with one shared
 * namespace and a type name equal to its class name, which is how XmlSerializer names it on the
 * wire. The classes only hold data in private fields or auto-properties behind public read/write
 * properties, with no logic beyond one computed flag. Constructors or field initializers set
 * defaults only where the zero value of a type is not wanted. Instances share no state.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using jaltaRen.EnterpriseServices.Management.Types;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;

#endregion

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    /// <summary>
    /// Days is a plain int with no range check, so zero or negative values pass through unchanged
    /// and any limit is left to whoever handles the request.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetLicenseViolationDataRequest")]
    public class GetLicenseViolationDataRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private int m_Days;

        public int Days
        {
            get { return m_Days; }
            set { m_Days = value; }
        }
    }
    /// <summary>
    /// The reply carries a single DSLicenseViolation object, which stays null until the handler
    /// assigns it.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetLicenseViolationDataResponse")]
    public class GetLicenseViolationDataResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private jaltaRen.EnterpriseServices.Management.Types.DSLicenseViolation m_Data;

        public jaltaRen.EnterpriseServices.Management.Types.DSLicenseViolation LicenseViolationData
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    }

    /// <summary>
    /// Declares no members, so its serialized form holds only what its base class supplies; the
    /// other empty message classes below are the same.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetLoggedInServicesRequest")]
    public class GetLoggedInServicesRequest : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetLoggedInServicesResponse")]
    public class GetLoggedInServicesResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    /// <summary>
    /// Both flags default to false, so a newly built request sets neither GetAllProcesses nor
    /// GetRemote unless the sender turns them on.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetProcessesRequest")]
    public class GetProcessesRequest : jaltaRen.EnterpriseServices.Messages.Response
    {
        private bool m_getRemote;
        private bool m_getAllProcesses;

        public bool GetAllProcesses
        {
            get { return m_getAllProcesses; }
            set { m_getAllProcesses = value; }
        }

        public bool GetRemote
        {
            get { return m_getRemote; }
            set { m_getRemote = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetProcessesResponse")]
    public class GetProcessesResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private List<ServiceProcessInfo> m_ServiceProcessInfo;

        /// <summary>
        /// The getter hands back the same list object the response holds, so changes a caller makes
        /// to it show up in the response; it is null until a list is assigned.
        /// </summary>
        public List<ServiceProcessInfo> ServiceProcessInfo
        {
            get { return m_ServiceProcessInfo; }
            set
            {
                if (m_ServiceProcessInfo == null)
                    m_ServiceProcessInfo = new List<ServiceProcessInfo>();

                m_ServiceProcessInfo = value;
            }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetSecurityConfigurationRequest")]
    public class GetSecurityConfigurationRequest : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetSecurityConfigurationResponse")]
    public class GetSecurityConfigurationResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    /// <summary>
    /// Roles is an array of Guids that stays null until set; nothing here checks for an empty array
    /// or repeated Guids.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetSecurityRoleOperationsRequest")]
    public class GetSecurityRoleOperationsRequest : jaltaRen.EnterpriseServices.Messages.Response
    {
        private Guid[] m_roles;

        public Guid[] Roles
        {
            get { return m_roles; }
            set { m_roles = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetSecurityRoleOperationsResponse")]
    public class GetSecurityRoleOperationsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until the handler assigns the DSAuthorization result.
        /// </summary>
        private jaltaRen.EnterpriseServices.Management.Types.DSAuthorization m_authorizationData;

        public jaltaRen.EnterpriseServices.Management.Types.DSAuthorization AuthorizationData
        {
            get { return m_authorizationData; }
            set { m_authorizationData = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetSecurityRolesRequest")]
    public class GetSecurityRolesRequest : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetSecurityRolesResponse")]
    public class GetSecurityRolesResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetServerInfoRequest")]
    public class GetServerInfoRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetServerInfoResponse")]
    public class GetServerInfoResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private SystemInfo m_si;

        /// <summary>
        /// SI returns the stored SystemInfo reference as it is and stays null until the handler
        /// fills it.
        /// </summary>
        public SystemInfo SI
        {
            get { return m_si; }
            set { m_si = value; }
        }
    }

    /// <summary>
    /// Most members are auto-implemented properties, so they start at the language defaults (false
    /// for the Booleans, null for the strings and EndPoint) unless the constructor or a field
    /// initializer says otherwise.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LoginRequest")]
    public class LoginRequest : Request
    {
        public Boolean IsUserLogin { get; set; }
        public String Username { get; set; }
        /// <summary>
        /// PasswordHash is stored exactly as given; nothing in this class produces or checks a
        /// hash.
        /// </summary>
        public String PasswordHash { get; set; }
        public EndPoint EndPoint { get; set; }
        public Boolean SendLoginEvent { get; set; }
        public Boolean IsIdentityLogin { get; set; }
        public String Version { get; set; }
        public String ApplicationName { get; set; }

        #region PerformRegisterEndPointOnSecurityService
        /// <summary>
        /// Unlike the other Boolean flags, this one defaults to true through its field initializer,
        /// so a sender must set it to false explicitly. Because XmlSerializer builds the object
        /// with the parameterless constructor before applying the elements it finds, a message
        /// without this element also arrives as true.
        /// </summary>
        public bool PerformRegisterEndPointOnSecurityService
        {
            get { return mPerformRegisterEndPointOnSecurityService; }
            set { mPerformRegisterEndPointOnSecurityService = value; }
        }
        private bool mPerformRegisterEndPointOnSecurityService = true;
        #endregion

        /// <summary>
        /// Version starts as an empty string rather than null, so a receiver can call string
        /// members on it without a null check, and XmlSerializer writes it as an empty element
        /// instead of leaving it out.
        /// </summary>
        public LoginRequest()
        {
            Version = String.Empty;
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LoginResponse")]
    public class LoginResponse : Response
    {
        /// <summary>
        /// ReachedEndpoints is created in the constructor, so a new response already has an empty
        /// list that handlers can add to; the public setter can still replace it, including with
        /// null.
        /// </summary>
        public List<string> ReachedEndpoints { get; set; }
        private Identity m_identity;
        private jaltaRen.EnterpriseServices.Management.Types.LoginStatus m_status;

        public LoginResponse()
            : base()
        {

            this.ReachedEndpoints = new List<string>();
        }

        public Identity Identity
        {
            get { return m_identity; }
            set { m_identity = value; }
        }

        /// <summary>
        /// Until set, Status holds whichever LoginStatus member has the value zero, as for any enum
        /// field.
        /// </summary>
        public jaltaRen.EnterpriseServices.Management.Types.LoginStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LogoutRequest")]
    public class LogoutRequest : Request
    {
        private Identity m_identity;
        /// <summary>
        /// Defaults to false, so no logout event is requested unless the sender sets it.
        /// </summary>
        private bool m_sendLogoutEvent; // tells if the ES services should send event for logout

        /// <summary>
        /// Null until the sender assigns an Identity.
        /// </summary>
        public Identity Identity
        {
            get { return m_identity; }
            set { m_identity = value; }
        }

        public bool SendLogoutEvent
        {
            get { return m_sendLogoutEvent; }
            set { m_sendLogoutEvent = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LogoutResponse")]
    public class LogoutResponse : Response
    {
        private DateTime m_logoutTime;

        /// <summary>
        /// Holds DateTime.MinValue until the handler sets a time.
        /// </summary>
        public DateTime LogoutTime
        {
            get { return m_logoutTime; }
            set { m_logoutTime = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RegisterSoftwareRequest")]
    public class RegisterSoftwareRequest : Request
    {
        /// <summary>
        /// The serial number is stored as given, with no format or null check.
        /// </summary>
        private string m_SerialNum;
        private jaltaRen.EnterpriseServices.Management.Types.RegistrationType m_RegAs;

        public String SerialNumber
        {
            get { return m_SerialNum; }
            set { m_SerialNum = value; }
        }

        /// <summary>
        /// Starts at the RegistrationType member whose value is zero until the sender chooses one.
        /// </summary>
        public jaltaRen.EnterpriseServices.Management.Types.RegistrationType RegisterSoftwareAs
        {
            get { return m_RegAs; }
            set { m_RegAs = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RegisterSoftwareResponse")]
    public class RegisterSoftwareResponse : Response
    {
        private jaltaRen.EnterpriseServices.Management.Types.InstallErrorResults m_installErrorResults;

        /// <summary>
        /// Computed on every read and never stored; XmlIgnore keeps it out of the XML, so a
        /// receiver derives it again from HasErrors, which comes from the base Response, and from
        /// InstallErrorResults. For example, HasErrors false with InstallErrorResults NoError gives
        /// true, while HasErrors true gives false whatever the install result is.
        /// </summary>
        [XmlIgnore()]
        public bool RegistrationSuccessful
        {
            get { return (!this.HasErrors && m_installErrorResults == jaltaRen.EnterpriseServices.Management.Types.InstallErrorResults.NoError); }
        }

        /// <summary>
        /// This is the value that goes into the XML; RegistrationSuccessful is derived from it
        /// together with HasErrors.
        /// </summary>
        public jaltaRen.EnterpriseServices.Management.Types.InstallErrorResults InstallErrorResults
        {
            get { return m_installErrorResults; }
            set { m_installErrorResults = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReloadLicenseInformationRequest")]
    public class ReloadLicenseInformationRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReloadLicenseInformationResponse")]
    public class ReloadLicenseInformationResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }


    /// <summary>
    /// Describes one violation: its type, the employee concerned and the date it happened.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReportLicenseViolationRequest")]
    public class ReportLicenseViolationRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private jaltaRen.EnterpriseServices.Management.Types.ViolationType m_ViolationType;
        private Guid m_EmployeeID;
        private DateTime m_DateOfViolation;

        public jaltaRen.EnterpriseServices.Management.Types.ViolationType ViolationType
        {
            get { return m_ViolationType; }
            set { m_ViolationType = value; }
        }

        public Guid EmployeeID
        {
            get { return m_EmployeeID; }
            set { m_EmployeeID = value; }
        }

        public DateTime DateOfViolation
        {
            get { return m_DateOfViolation; }
            set { m_DateOfViolation = value; }
        }

        /// <summary>
        /// Setting NoViolation and Guid.Empty means an unfilled request reports no violation
        /// against no employee. DateOfViolation is not set here and stays DateTime.MinValue until
        /// the sender fills it.
        /// </summary>
        public ReportLicenseViolationRequest()
        {
            m_ViolationType = jaltaRen.EnterpriseServices.Management.Types.ViolationType.NoViolation;
            m_EmployeeID = Guid.Empty;
        }
    }


    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReportLicenseViolationResponse")]
    public class ReportLicenseViolationResponse : jaltaRen.EnterpriseServices.Messages.Response
    {

    }

    /// <summary>
    /// Processes is null until assigned and both flags default to false. Nothing in this class
    /// stops a sender from setting both flags, or from leaving Processes null with both flags
    /// false, so handlers have to decide how to treat those combinations.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RestartRequest")]
    public class RestartRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private List<string> m_processes;
        private bool m_restartAllLocalServices;
        private bool m_restartRemoteService;

        /// <summary>
        /// The getter returns the stored list reference, so later edits by the caller change the
        /// request.
        /// </summary>
        public List<string> Processes
        {
            get { return m_processes; }
            set { m_processes = value; }
        }

        public bool RestartAllLocalServices
        {
            get { return m_restartAllLocalServices; }
            set { m_restartAllLocalServices = value; }
        }

        public bool RestartRemoteService
        {
            get { return m_restartRemoteService; }
            set { m_restartRemoteService = value; }
        }
    }

    /// <summary>
    /// IsStarted and RemoteMessageSent are independent flags, and both stay false until the handler
    /// sets them.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RestartResponse")]
    public class RestartResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private bool m_isStarted;
        private bool m_remotemessageSent;

        public bool IsStarted
        {
            get { return m_isStarted; }
            set { m_isStarted = value; }
        }

        public bool RemoteMessageSent
        {
            get { return m_remotemessageSent; }
            set { m_remotemessageSent = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RunMaintenanceRequest")]
    public class RunMaintenanceRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RunMaintenanceResponse")]
    public class RunMaintenanceResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ScheduleMaintenanceRequest")]
    public class ScheduleMaintenanceRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ScheduleMaintenanceResponse")]
    public class ScheduleMaintenanceResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    /// <summary>
    /// All three values are strings and null until set, so a property of any type has to be carried
    /// as text; nothing here checks that ProcessName or PropertyName is present.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "SetPropertyRequest")]
    public class SetPropertyRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private String m_processName;
        private String m_propertyName;
        private String m_propertyValue;

        public string ProcessName
        {
            get { return m_processName; }
            set { m_processName = value; }
        }

        public string PropertyName
        {
            get { return m_propertyName; }
            set { m_propertyName = value; }
        }

        public string PropertyValue
        {
            get { return m_propertyValue; }
            set { m_propertyValue = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "SetPropertyResponse")]
    public class SetPropertyResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    /// <summary>
    /// Same shape as RestartRequest without the remote flag: an explicit process list and a flag
    /// for all local services, with the list null and the flag false by default.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StartRequest")]
    public class StartRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private List<string> m_processes;
        private bool m_startAllLocalServices;

        public List<string> Processes
        {
            get { return m_processes; }
            set { m_processes = value; }
        }

        public bool StartAllLocalServices
        {
            get { return m_startAllLocalServices; }
            set { m_startAllLocalServices = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StartResponse")]
    public class StartResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// False until the handler reports a start.
        /// </summary>
        private bool m_isStarted;

        public bool IsStarted
        {
            get { return m_isStarted; }
            set { m_isStarted = value; }
        }
    }

    /// <summary>
    /// Processes is null until assigned and StopAllLocalProcesses defaults to false; this class
    /// does not check how the two are combined.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StopRequest")]
    public class StopRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private List<string> m_processes;
        private bool m_stopAllLocalProcesses;

        public List<string> Processes
        {
            get { return m_processes; }
            set { m_processes = value; }
        }

        public bool StopAllLocalProcesses
        {
            get { return m_stopAllLocalProcesses; }
            set { m_stopAllLocalProcesses = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StopResponse")]
    public class StopResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private bool m_isStopped;

        /// <summary>
        /// False until the handler reports that the processes stopped.
        /// </summary>
        public bool IsStopped
        {
            get { return m_isStopped; }
            set { m_isStopped = value; }
        }
    }

    /// <summary>
    /// Declares no members of its own, so this message carries only inherited data.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "UpdateSecurityRoleOperationsRequest")]
    public class UpdateSecurityRoleOperationsRequest : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "UpdateSecurityRoleOperationsResponse")]
    public class UpdateSecurityRoleOperationsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }
}
