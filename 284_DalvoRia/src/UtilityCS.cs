using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web;
using System.Diagnostics;
using System.Text;
using Newtonsoft.Json;
using jaltaRen.Configuration.UserPreferences.Business;

/// <summary>
/// Utility functions for the CCS.
/// </summary>
public class UtilityCS
{
    static public int GetHoursInOMRange(int startHour, int endHour)
    {
        //Possible values of start hour: (0-23)
        int defaultStartHr = 0;
        int defaultEndHr = 24;

        // Counts hours across midnight: start 22, end 6 gives (24-22)+(6-0) = 8.
        return (defaultEndHr - startHour) + (endHour - defaultStartHr);
    }

    /// <summary>
    /// Writes an error to the NT Event Log based on the error message given.
    /// </summary>
    /// <param name="sErrorMessage"></param>
    /// <param name="sStackTrace"></param>
    static public void WriteErrorToNTEventLog(string sErrorMessage, string sStackTrace, EventLogEntryType eventLogEntryTyp)
    {
        StringBuilder vSB = new StringBuilder();

        // Check for the source existence
        if (!EventLog.SourceExists(ConstantsCS.S_EVENT_LOG_SOURCE))
        {
            EventLog.CreateEventSource(ConstantsCS.S_EVENT_LOG_SOURCE, ConstantsCS.S_EVENT_LOG_NAME);
        }

        vSB.Append("Page error occured on: ");
        vSB.Append(HttpContext.Current.Request.FilePath);
        vSB.AppendLine("");
        vSB.Append("Message: ");
        vSB.Append(sErrorMessage);
        vSB.AppendLine("");
        vSB.Append("Stack Trace: ");
        vSB.Append(sStackTrace);

        // The entry type is taken from the eventLogEntryTyp argument.
        EventLog.WriteEntry(ConstantsCS.S_EVENT_LOG_SOURCE, vSB.ToString(), eventLogEntryTyp);
    }

    public static int GetUserLanguageCode()
    {
        IndividualUserPreferences vIndividualPrefs = new IndividualUserPreferences(DalvoRia.SiteConfigCS.GetConnectionStringFromRegistry(), DalvoRia.LoginHelperCS.GetSessionUserKey());
        return (int)vIndividualPrefs.LanguageKey;
    }

    public static void setSessionLangCode(string sNewCode)
    {
        // Set to new code
        HttpContext.Current.Session[ConstantsCS.SESSION_LANGUAGE_CODE] = sNewCode;
    }

    public static void WriteErrorToNTEventLog(Exception ex)
    {
        if (ex == null)
            return;
        
        StringBuilder vSB = new StringBuilder();

        // Check for the source existence
        if (!EventLog.SourceExists(ConstantsCS.S_EVENT_LOG_SOURCE))
        {
            EventLog.CreateEventSource(ConstantsCS.S_EVENT_LOG_SOURCE, ConstantsCS.S_EVENT_LOG_NAME);
        }

        vSB.Append("Page error occured on: ");
        vSB.AppendLine(HttpContext.Current.Request.FilePath);
        vSB.AppendLine("Message: ");
        vSB.AppendLine(ex.Message);
        vSB.Append("Stack Trace: ");
        vSB.Append(ex.StackTrace);

        EventLog.WriteEntry(ConstantsCS.S_EVENT_LOG_SOURCE, vSB.ToString(), System.Diagnostics.EventLogEntryType.Error);

        // Inner exceptions are written recursively, one event log entry each, outermost first.
        if (ex.InnerException != null)
        {
            WriteErrorToNTEventLog(ex.InnerException);
        }
    }
}

/// <summary>
/// Constants for the CCS System.
/// </summary>
public static class ConstantsCS
{
    public const string SESSION_LANGUAGE_CODE = "LangCode";									            // Stores current language code (now from db) - used to show current language on multi language screen
    public const string SESSION_USER_PREFERENCES = "UserPreferences";                                           // Stores user preferences
    public const string SESSION_ITEMS_TO_SHOW_IN_LIST = "ItemsToShowInList";                                    // When displaying a list 10, 20, 30, 40
    public const string SESSION_ROLE_PROPERTIES = "RoleProperties";                                             // Stores properties from the database (what an employee can or can not do)
    public const string SESSION_USER_KEY = "UserKey";													// Store the user key of the logged on controller / employee - if they are a human
    public const string SESSION_USER_NAME = "UserName";													// Store the user name of the logged on controller / employee
    public const string SESSION_EMPLOYEE_KEY = "EmployeeKey";                                           // Store the employee key - if employee is logged in, otherwise empty (otherwise this is a controller)
    public const string SESSION_ACTIVE_SCHEDULE_ID = "ActiveScheduleID";                                 // Chosen / Active schedule id
    public const string SESSION_ACTIVE_SCHEDULE_NAME = "ActiveScheduleName";                             // Chosen / Active schedule name
    public const string SESSION_ACTIVE_SCHEDULE_AUTOMATED_DIST = "ActiveScheduleAutomatedDist";          // stores whether the chosen schedule is based on an automated distribution number
    public const string SESSION_LAST_ERROR = "LastError";                                               // Last error message
    public const string SESSION_AUDIT_RECORD_KEY = "AuditPkey";                                         // The guid that represents the current record
    public const string SESSION_CONFIG_ERROR = "ConfigError";                                           // Store the error that a component has present during the configuration process
    public const string SESSION_USER_SECURITY_ROLE = "UserSecurityRoleID";                              // Stores the key of the selected user role
    public const string S_SESSION_TEMP_VARIABLE = "TempShyte";                                          // Temporary variable 
    public const string SESSION_SUPERVISOR_LICENSE_TYPE = "SupervisorLicenseType";                      // stores the license type for a supervisor
    public const string SESSION_EMPLOYEE_LICENSE_TYPE = "EmployeeLicenseType";                          // stores whether or not the employee has a mcc or voice license
    public const string SESSION_EMPLOYEE_ISINTEGRATED_CLIENT = "IsLicensedForIntegratedClient";          // stores the value for the (hardware) "isIntegratedClientDevice flag" on Employee screen
    public const string SESSION_CHANGE_PASSWORD_REQUIRED = "ChangePasswordRequired";                    // Forces the user to change there password upon login

    /// <summary>
    /// Equal to Guid.Empty in text form.
    /// </summary>
    public const string S_EMPTY_GUID = "00000000-0000-0000-0000-000000000000";

    public const string NO_SCHDULE = "00000000-0000-0000-0000-000000000000";

    public const string S_EVENT_LOG_SOURCE = "ZENVAFENWeb";
    public const string S_EVENT_LOG_NAME = "ContactCenterSuite";

    public const string S_ROOT_PROJECT_NAME = "ZENVAFENWeb";
    /// <summary>
    /// Paths below assume the site is installed under the /ZENVAFENWeb virtual directory.
    /// </summary>
    public const string S_ROOT_VIRTUAL_DIRECTORY = "/" + S_ROOT_PROJECT_NAME;
    public const string S_IMAGES_DIRECTORY = "/" + S_ROOT_PROJECT_NAME + "/images/";
    public const string S_CONFIG_DIR = "/" + S_ROOT_PROJECT_NAME + "/webforms/configuration/";
    public const string S_ROOT_XMLXSL_DIRECTORY = "/" + S_ROOT_PROJECT_NAME + "/xml-xsl/";           // no longer used

    /// <summary>
    /// App-relative "~" form, which must be resolved before use and not sent to the browser as is.
    /// </summary>
    public const string S_ACCESS_DENIED_PAGE = "~/webforms/AccessDenied.aspx"; //has to be a relative link to work correctly

    
    public const string S_PAGE_START = "/"+ S_ROOT_PROJECT_NAME + "/webforms/start.aspx";
    public const string S_PAGE_LOGIN = "/"+ S_ROOT_PROJECT_NAME + "/webforms/commonlogin.aspx";
    /// <summary>
    /// A const may use S_IDENTITYLOGIN_QUERYSTRINGVAL even though it is declared later, because
    /// constants are not set in order.
    /// </summary>
    public const string S_PAGE_LOGIN_AS_OTHER = "/" + S_ROOT_PROJECT_NAME + "/webforms/commonlogin.aspx?" + S_IDENTITYLOGIN_QUERYSTRINGVAL + "=" + "other";
    public const string S_PAGE_ERROR_HANDLER = "/"+ S_ROOT_PROJECT_NAME + "/webforms/errorhandler.aspx";
    public const string S_PAGE_ERROR_HANDLER_NO_HEADER = "/"+ S_ROOT_PROJECT_NAME + "/webforms/errorhandler_noheader.aspx";
    public const string S_PAGE_ACCESS_DENIED = "/" + S_ROOT_PROJECT_NAME + "/webforms/accessdenied.aspx";
    public const string S_PAGE_REPORTS_SUBMITTED = "/" + S_ROOT_PROJECT_NAME + "/webforms/reporting/reportssubmitted.aspx";
    public const string S_PAGE_BAD_BROWSER = "/" + S_ROOT_PROJECT_NAME + "/webforms/browsererror.aspx";
    
    public const string S_PAGE_TOP_REDIRECT = "/" + S_ROOT_PROJECT_NAME + "/WebForms/TopRedirect.aspx";
    public const string S_PAGE_NO_REPORTS_OR_DEVICES = "/"+ S_ROOT_PROJECT_NAME + "/webforms/reportlistempty.aspx";
    public const string S_PAGE_NO_DEVICES = "/" + S_ROOT_PROJECT_NAME + "/webforms/FRDevicesMissing.aspx";
    
    public const string S_TOP_REDIRECT = "ID_TopRedirect";

    public const string S_HTML_SPACE = "&nbsp;";

    // Common Login
    public const string S_IDENTITYLOGIN_QUERYSTRINGVAL = "IdentityLogin";

    /// <summary>
    /// Qualifier used when passing error strings to the Error handler page.
    /// </summary>
    public const string S_REDIRECT_QUALIFER = "redirecturl";

    // Cookies
    public const string S_COOKIE_NAME_TOKEN = "ZENVAFENWebEmployeePortalToken";                              // Cookie for storing the token
    public const string S_COOKIE_CHANGEPASSWORD_REQUIRED = "ChangePasswordRequired";                    // Cookie for storing whether the user must change the password
}
