namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    public class AuthorizationConsts
    {
        //Namespaces
        public const string c_APPLICATION = "application";
        public const string c_SCOPE = "scope";
        public const string c_OPERATION = "operation";
        /// <summary>
        /// Every identifier below that ends in "unrestricted" is built from this constant, so
        /// changing it changes all of them at once.
        /// </summary>
        public const string c_UNRESTRICTED = "unrestricted";

        //Capabilitiies
        //Application
        public const string c_APPLICATIONCCC = "CCC";
        public const string c_APPLICATIONSALESFORCE = "Salesforce";
        public const string c_APPLICATIONCTITOOLKIT = "CTIToolkit";
        public const string c_APPLICATIONFLEX = "FLEX";
        public const string c_APPLICATIONIGNITE = "IgniteMCC";
        public const string c_APPLICATIONYSE = "YSE";
        public const string c_APPLICATIONWS = "WS";
        public const string c_APPLICATIONEP = "EmployeePortal";
        /// <summary>
        /// This holds the same text, "VWM", as c_SCOPEVWM below, so code that has only the string
        /// value cannot tell which of the two it came from.
        /// </summary>
        public const string c_APPLICATIONVWM = "VWM";
        public const string cForecastingApplication = "Forecasting";
        public const string cDataInspectorsApplication = "DataInspectors";
        public const string ZENVAFENWebApplication = "ZENVAFENWeb";

        //Scope
        public const string c_SCOPEPROFILE = "Profile";
        public const string c_SCOPEREALTIME = "RealTime";
        public const string c_SCOPEADMINISTRATION = "Administration";
        public const string c_SCOPECHAT = "Chat";
        public const string c_SCOPESOFTPHONE = "Softphone";
        public const string c_SCOPEAUDITOR = "Auditor";
        public const string cScopeEmployeeBasedFiltering = "UsesEmployeeFiltering";
        public const string c_SCOPEVWM = "VWM";
        public const string cAcdInspectorScope = "AcdInspector";
        public const string cSmdrInspectorScope = "SmdrInspector";
        public const string c_SCOPEYSEENTERPRISE = "Enterprise";
        public const string c_SCOPEYSEDEVICE = "Device";
        public const string c_SCOPEIGNITEACTIONS = "Actions";

        public const string c_SCOPE_MAY_VIEW_OTHER_EMPLOYEES_OF_SCHEDULE = "MayViewOtherEmployeesOfSchedule";
        public const string c_SCOPE_MAY_TRADE_SHIFTS = "MayTradeShifts";
        public const string c_SCOPE_MAY_REQUEST_AVAILABILITY_CHANGES = "MayRequestAvailabilityChanges";
        public const string c_SCOPE_MAY_REQUEST_TIMEOFF = "MayRequestTimeoff";

        // Operation Prefixes
        public const string c_OPPREFIX = "uuid://";
        /// <summary>
        /// Each type segment ends in a slash, so prefix + segment + name needs no separator.
        /// cOpTypeCardDesign and cOpTypePresence use mixed case where the other segments are upper
        /// case, and the identifiers built from them keep that casing.
        /// </summary>
        public const string c_OPTYPEMONITOR = "MONITOR/";
        public const string c_OPTYPEDEVICE = "DEVICE/";
        public const string c_OPTYPEDEVICEGROUP = "DEVICEGROUP/";
        public const string c_OPTYPEOPERATION = "OPERATION/";
        public const string c_OPTYPEPROFILE = "PROFILE/";
        /// <summary>
        /// The constant name and its value are spelled differently. Only the value,
        /// "MANAGEMENTCONSOLE/", goes into c_OPMANAGEMENTCONSOLEACCESS.
        /// </summary>
        public const string c_OPTYPEMANAGMENTCONSOLE = "MANAGEMENTCONSOLE/";
        public const string c_OPTYPENETWORKMONITOR = "NETWORKMONITOR/";
        public const string c_OPTYPECHAT = "CHAT/";
        public const string cOpTypeCardDesign = "CardDesign/";
        public const string cOpTypePresence = "Presence/";
        public const string c_OPTYPESILENTMONITOR = "SilentMonitor/";

        //Operations
        //Profile
        public const string c_OPMANAGEPERSONALPROFILE = c_OPPREFIX + c_OPTYPEOPERATION + "managepersonalprofile";
        public const string c_OPMANAGEGLOBALPROFILE = c_OPPREFIX + c_OPTYPEOPERATION + "manageglobalprofile";
        public const string c_OPPROFILEACCESS = c_OPPREFIX + c_OPTYPEPROFILE;
        public const string c_OPPROFILEACCESSUNRESTRICTED = c_OPPREFIX + c_OPTYPEPROFILE + c_UNRESTRICTED;

        //Device
        public const string c_OPDEVICECONTROL = c_OPPREFIX + c_OPTYPEOPERATION + "devicecontrol";
        public const string c_OPDEVICECONTROLCURRENTUSER = c_OPPREFIX + c_OPTYPEOPERATION + "devicecontrolcurrentuser";
        public const string c_OPDEVICEACCESS = c_OPPREFIX + c_OPTYPEDEVICE;
        public const string c_OPDEVICEACCESSUNRESTRICTED = c_OPPREFIX + c_OPTYPEDEVICE + c_UNRESTRICTED;

        //Monitor
        public const string c_OPMONITORACCESSUNRESTRICTED = c_OPPREFIX + c_OPTYPEMONITOR + c_UNRESTRICTED;
        public const string c_OPMONITORACCESS = c_OPPREFIX + c_OPTYPEMONITOR;

        public const string c_OPSERVERALARMACCESS = c_OPPREFIX + c_OPTYPEOPERATION + "serveralarms";

        /// <summary>
        /// The management console and network monitor segments have only these access prefixes;
        /// neither has an unrestricted form here.
        /// </summary>
        public const string c_OPMANAGEMENTCONSOLEACCESS = c_OPPREFIX + c_OPTYPEMANAGMENTCONSOLE;
        public const string c_OPNETWORKMONITORACCESS = c_OPPREFIX + c_OPTYPENETWORKMONITOR;

        //OperationAccess
        public const string c_OPERATIONMAYMANAGELOGINS = c_OPPREFIX + c_OPTYPEOPERATION + "maymanagelogins";
        public const string c_OPERATIONENTERPRISECHANGEMANAGEMENT = c_OPPREFIX + c_OPTYPEOPERATION + "enterprisechangemanagment";
        public const string c_OPERATIONDEVICECHANGEMANAGEMENT = c_OPPREFIX + c_OPTYPEOPERATION + "devicechangemanagment";
        public const string c_OPERATIONMAYMANAGEWFS = c_OPPREFIX + c_OPTYPEOPERATION + "maymanagewfs";

        //chat
        public const string c_OPCHATACCESSUNRESTRICTED = c_OPPREFIX + c_OPTYPECHAT + c_UNRESTRICTED;
        public const string c_OPCHATACCESS = c_OPPREFIX + c_OPTYPECHAT;

        //Chat Contacts
        public const string c_OPERATIONMAYPICKANDREPLYCONTACTS = c_OPPREFIX + c_OPTYPEOPERATION + "maypickandreplycontacts";
        public const string c_OPERATIONMAYTRANSFERCONTACTS = c_OPPREFIX + c_OPTYPEOPERATION + "maytransfercontacts";
        public const string c_OPERATIONMAYJUNKCONTACTS = c_OPPREFIX + c_OPTYPEOPERATION + "mayjunkcontacts";
        public const string c_OPERATIONMAYEDITCONTACTS = c_OPPREFIX + c_OPTYPEOPERATION + "mayeditcontacts";
        public const string c_OPERATIONMAYDELETECONTACTS = c_OPPREFIX + c_OPTYPEOPERATION + "maydeletecontacts";
        public const string c_OPERATIONMAYIMPORTCONTACTS = c_OPPREFIX + c_OPTYPEOPERATION + "mayimportcontacts";


        // Silent Monitoring
        public const string c_OPSILENTMONITOR = c_OPPREFIX + c_OPTYPESILENTMONITOR;
        public const string c_OPSILENTMONITORUNRESTRICTED = c_OPPREFIX + c_OPTYPESILENTMONITOR + c_UNRESTRICTED;
        public const string c_OPMANAGECARDDESIGNS = c_OPPREFIX + c_OPTYPEOPERATION + "managecarddesigns";
        public const string cOpManagePersonalCardDesigns = c_OPPREFIX + c_OPTYPEOPERATION + "ManagePersonalCardDesigns";
        public const string cOpCardDesignAccess = c_OPPREFIX + cOpTypeCardDesign;
        public const string cOpCardDesignAccessUnrestricted = c_OPPREFIX + cOpTypeCardDesign + c_UNRESTRICTED;

        //Applications
        public const string c_APPLICATIONYSE_DEVICECONFIG = "DeviceConfiguration";
        public const string c_APPLICATIONYSE_ENTERPRISECONFIG = "EnterpriseConfiguration";

        // VWM
        public const string c_APPLICATION_VWMDEVICECONFIG = "VWMDeviceConfiguration";
        public const string c_APPLICATION_VWMPORTCALLFLOWDEVICECONFIG = "VWMPortCallflowDeviceConfiguration";
        public const string c_APPLICATION_VWMPROMPTDEVICECONFIG = "VWMPromptDeviceConfiguration";

        // Presence
        public const string cCanControlSelfPresence = c_OPPREFIX + c_OPTYPEOPERATION + "CanControlSelfPresence";
        public const string cCanControlOthersPresence = c_OPPREFIX + c_OPTYPEOPERATION + "CanControlOthersPresence";
        public const string cPresenceControl = c_OPPREFIX + cOpTypePresence;
        public const string cPresenceControlUnrestricted = c_OPPREFIX + cOpTypePresence + c_UNRESTRICTED;
        /// <summary>
        /// A bare "self" value, not built from the prefix or from any type segment.
        /// </summary>
        public const string cSelf = "self";
    }
}
