using System.Security.Claims;
using System.Security.Principal;

namespace jaltaRen.EnterpriseServices.Management
{
    /**
     * This class defines constant values used for authorization claims and authorization 
     * claim processing.  These constants are often used in policies or controllers for 
     * the applications.
     */
    public class AuthorizationConsts
    {
        /** Common claim property for an application name */
        public const string c_APPLICATION = "application";

        /** Common claim property for an application scope */
        public const string c_SCOPE = "scope";

        /** Common claim property for an application operation */
        public const string c_OPERATION = "operation";

        /** Common claim property for an unrestricted scope */
        public const string c_UNRESTRICTED = "unrestricted";

        /** APPLICAITON: Contact Center Control */
        public const string c_APPLICATIONCCC = "CCC";

        /** APPLICATION: Flexecutive Application */
        public const string c_APPLICATIONFLEX = "FLEX";

        /** APPLICATION: YSE Application */
        public const string c_APPLICATIONYSE = "YSE";

        /** APPLICATION: WebService Application */
        public const string c_APPLICATIONWS = "WS";

        /** APPLICATION: EmployeePortal application */
        public const string c_APPLICATIONEP = "EmployeePortal";

        /** APPLICATION: VWM Application */
        public const string c_APPLICATIONVWM = "VWM";

        /** SCOPE: Profile management scope */
        public const string c_SCOPEPROFILE = "Profile";

        /** SCOPE: Real time monitoring and management scope */
        public const string c_SCOPEREALTIME = "RealTime";

        /** SCOPE: Administration scope to include data security and report scheduling */
        public const string c_SCOPEADMINISTRATION = "Administration";

        /** SCOPE: Chat management scope */
        public const string c_SCOPECHAT = "Chat";

        /** SCOPE: Softphone scope */
        public const string c_SCOPESOFTPHONE = "Softphone";

        /** SCOPE: Auditor scope */
        public const string c_SCOPEAUDITOR = "Auditor";

        /** SCOPE: defines if employee based filtering is in place */
        public const string cScopeEmployeeBasedFiltering = "UsesEmployeeFiltering";

        /** SCOPE: Indicates that the user may view the schedules for other employees */
        public const string c_SCOPE_MAY_VIEW_OTHER_EMPLOYEES_OF_SCHEDULE = "MayViewOtherEmployeesOfSchedule";

        /** SCOPE: Indicates that the user may trade shifts */
        public const string c_SCOPE_MAY_TRADE_SHIFTS = "MayTradeShifts";

        /** SCOPE: Indicates that the user may request availability changes */
        public const string c_SCOPE_MAY_REQUEST_AVAILABILITY_CHANGES = "MayRequestAvailabilityChanges";

        /** SCOPE: Indicates that the user may request time off */
        public const string c_SCOPE_MAY_REQUEST_TIMEOFF = "MayRequestTimeoff";

        /**
         * SCOPE: Defines a Virtual Workforce Management scope 
         */
        public const string c_SCOPEVWM = "VWM";

        /** SCOPE YSE: Enterprise control application */
        public const string c_SCOPEYSEENTERPRISE = "Enterprise";

        /** SCOPE YSE: Device control application */
        public const string c_SCOPEYSEDEVICE = "Device";

        /** uuid prefix for applicable Operations */
        public const string c_OPPREFIX = "uuid://";

        /** OPERATION: Prefix for Monitor scoped operations */
        public const string c_OPTYPEMONITOR = "MONITOR/";

        /** OPERATION: Prefix for device scoped operations */
        public const string c_OPTYPEDEVICE = "DEVICE/";

        /** OPERATION: Prefix for device group scoped operations */
        public const string c_OPTYPEDEVICEGROUP = "DEVICEGROUP/";

        /** OPERATION: Prefix for general operations */
        public const string c_OPTYPEOPERATION = "OPERATION/";

        /** OPERATION: Prefix for profile scoped operations */
        public const string c_OPTYPEPROFILE = "PROFILE/";

        /** OPERATION: Prefix for Management console scoped operations */
        public const string c_OPTYPEMANAGMENTCONSOLE = "MANAGEMENTCONSOLE/";

        /** OPERATION: Prefix for network monitor scoped operations */
        public const string c_OPTYPENETWORKMONITOR = "NETWORKMONITOR/";

        /** OPERATION: Prefix for chat scoped operations */
        public const string c_OPTYPECHAT = "CHAT/";

        /** OPERATION: Prefix for card design scoped operations */
        public const string cOpTypeCardDesign = "CardDesign/";

        /** OPERATION: Prefix for presence scoped operations */
        public const string cOpTypePresence = "Presence/";

        /** OPERATION: Allows for managing personal profile information */
        public const string c_OPMANAGEPERSONALPROFILE = "uuid://OPERATION/managepersonalprofile";

        /** OPERATION: Allows for managing of global profile information */
        public const string c_OPMANAGEGLOBALPROFILE = "uuid://OPERATION/manageglobalprofile";

        /** OPERATION: Allows for unrestricted management of profiles */
        public const string c_OPPROFILEACCESSUNRESTRICTED = "uuid://PROFILE/unrestricted";

        /** OPERATION: Defines the prefix for the owner of the profile */
        public const string c_OPPROFILEACCESS = "uuid://" + c_OPTYPEPROFILE;

        /** OPERATION: Real time monitoring and management operation type */
        public const string c_OPDEVICECONTROL = "uuid://OPERATION/devicecontrol";

        /** OPERATION: Real time monitoring and management only for current user */
        public const string c_OPDEVICECONTROLCURRENTUSER = "uuid://OPERATION/devicecontrolcurrentuser";

        /** OPERATION: Defines the prefix for access to control a device of the type */
        public const string c_OPDEVICEACCESS = "uuid://" + c_OPTYPEDEVICE;

        /** OPERATION: Defines access to unrestricted device control */
        public const string c_OPDEVICEACCESSUNRESTRICTED = "uuid://" + c_OPTYPEDEVICE + c_UNRESTRICTED;

        /** OPERATION: Defines access to unrestricted monitor control */
        public const string c_OPMONITORACCESSUNRESTRICTED = "uuid://" + c_OPTYPEMONITOR + c_UNRESTRICTED;

        /** OPERATION: Defines the prefix for access to control a monitor of the type */
        public const string c_OPMONITORACCESS = "uuid://" + c_OPTYPEMONITOR;

        /** OPERATION: View server alarms */
        public const string c_OPSERVERALARMACCESS = "uuid://OPERATION/serveralarms";

        /** OPERATION: Management console access */
        public const string c_OPMANAGEMENTCONSOLEACCESS = "uuid://" + c_OPTYPEMANAGMENTCONSOLE;

        /** OPERATION: Network monitor access */
        public const string c_OPNETWORKMONITORACCESS = "uuid://" + c_OPTYPENETWORKMONITOR;

        /** OPERATION: Login management */
        public const string c_OPERATIONMAYMANAGELOGINS = "uuid://OPERATION/maymanagelogins";

        /** OPERATION: Enterprise change management */
        public const string c_OPERATIONENTERPRISECHANGEMANAGEMENT = "uuid://OPERATION/enterprisechangemanagment";

        /** OPERATION: Device change management */
        public const string c_OPERATIONDEVICECHANGEMANAGEMENT = "uuid://OPERATION/devicechangemanagment";

        /** OPERATION: Defines unrestricted chat access */
        public const string c_OPCHATACCESSUNRESTRICTED = "uuid://" + c_OPTYPECHAT + "unrestricted";

        /** OPERATION: Defines the prefix for chat access to of the type */
        public const string c_OPCHATACCESS = "uuid://" + c_OPTYPECHAT;

        /** OPERATION: Defines rights to manage card designs */
        public const string c_OPMANAGECARDDESIGNS = "uuid://OPERATION/managecarddesigns";

        /** OPERATION: Defines ability to manage personal card designs */
        public const string cOpManagePersonalCardDesigns = "uuid://OPERATION/ManagePersonalCardDesigns";

        /** OPERATION: Defines the prefix for card design access to of the type */
        public const string cOpCardDesignAccess = "uuid://" + cOpTypeCardDesign;

        /** OPERATION: Defines unrestricted card design access */
        public const string cOpCardDesignAccessUnrestricted = "uuid://" + cOpTypeCardDesign + c_UNRESTRICTED;

        /** APP-WORKSPACE: Device configuration UI */
        public const string c_APPLICATIONYSE_DEVICECONFIG = "DeviceConfiguration";

        /** APP-WORKSPACE: Enterprise configuration UI */
        public const string c_APPLICATIONYSE_ENTERPRISECONFIG = "EnterpriseConfiguration";

        /** APP-WORKSPACE: VWM Device configuration UI */
        public const string c_APPLICATIONYSE_VWMDEVICECONFIG = "VWMDeviceConfiguration";

        /** APP-WORKSPACE: VWM port device configuration UI */
        public const string c_APPLICATIONYSE_VWMPORTCALLFLOWDEVICECONFIG = "VWMPortCallflowDeviceConfiguration";

        /** OPERATION: Can the employee control their own presence */
        public const string cCanControlSelfPresence = "uuid://OPERATION/CanControlSelfPresence";

        /** OPERATION: Can the employee control the presence of others */
        public const string cCanControlOthersPresence = "uuid://OPERATION/CanControlOthersPresence";

        /** OPERATION: Operation type for presence */
        public const string cPresenceControl = "uuid://" + cOpTypePresence;

        /** OPERATION: Can the employee control all presence unrestricted */
        public const string cPresenceControlUnrestricted = cPresenceControl + c_UNRESTRICTED;
    }
}
