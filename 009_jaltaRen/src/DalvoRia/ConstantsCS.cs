/*
 * Gathers the string constants the web application shares: keys named for session entries, cookie
 * names, the event log source and name, and paths to its pages and folders. It has no methods or
 * state, and because each value is const it is copied into the using code at compile time, so a
 * change here only takes effect in assemblies rebuilt against it.
 */
using jaltaRen.Security;

namespace DalvoRia
{
	public static class ConstantsCS
	{
        /// <summary>
        /// Session key for user language cookie, set by login handler, used by the BasePage class.
        /// </summary>
        public const string SESSION_LANGUAGE_CODE = "LangCode";

        /// <summary>
        /// Used to hold OUR preferences in a variable so that we don't have to touch the DB all the time.
        /// </summary>
        public const string SESSION_USER_PREFERENCES = "UserPreferences";

        /// <summary>
        /// How many items you want in the AgentCallLists
        /// </summary>
        public const string SESSION_ITEMS_TO_SHOW_IN_LIST = "ItemsToShowInList";

        public const string SESSION_ROLE_PROPERTIES = "RoleProperties";

        public const string SESSION_USER_KEY = "UserKey";

        public const string SESSION_USER_NAME = "UserName";

        public const string SESSION_EMPLOYEE_KEY = "EmployeeKey";

        public const string SESSION_ACTIVE_SCHEDULE_ID = "ActiveScheduleID";

        public const string SESSION_ACTIVE_SCHEDULE_NAME = "ActiveScheduleName";

        public const string SESSION_ACTIVE_SCHEDULE_AUTOMATED_DIST = "ActiveScheduleAutomatedDist";

        public const string SESSION_LAST_ERROR = "LastError";

        public const string SESSION_AUDIT_RECORD_KEY = "AuditPkey";

        public const string SESSION_CONFIG_ERROR = "ConfigError";

        public const string SESSION_USER_SECURITY_ROLE = "UserSecurityRoleID";

        public const string SESSION_SUPERVISOR_LICENSE_TYPE = "SupervisorLicenseType";

        public const string SESSION_EMPLOYEE_LICENSE_TYPE = "EmployeeLicenseType";

		public const string SESSION_EMPLOYEE_ISINTEGRATED_CLIENT = "IsLicensedForIntegratedClient";

		public const string SESSION_ASSOCIATED_SITEID = "AssociatedSiteId";

        public const string SESSION_CHANGE_PASSWORD_REQUIRED = "ChangePasswordRequired";

        /// <summary>
        /// NO_SCHDULE further down holds the very same literal, so a value compared with either
        /// constant gives the same result.
        /// </summary>
        public const string S_EMPTY_GUID = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// Same text as SESSION_LANGUAGE_CODE, so the cookie and the session entry share one name,
        /// yet the constants are separate and editing one leaves the other unchanged.
        /// </summary>
        public const string S_COOKIE_NAME_LANGUAGE_PREFERENCE =
            "LangCode";

        /// <summary>
        /// Used to Store Reporting Day(s) session string on reporting pages.
        /// </summary>
        public const string S_COOKIE_REPORTING_DAY_STRING =
            "ZENVAFENWeb_REPORT_DAYS";

        /// <summary>
        /// Used to Store Reporting Start Interval session string on reporting pages.
        /// </summary>
        public const string S_COOKIE_REPORTING_START_INTERVAL =
            "ZENVAFENWeb_START_INTERVAL";

        /// <summary>
        /// Used to Store Reporting End Interval session string on reporting pages.
        /// </summary>
        public const string S_COOKIE_REPORTING_END_INTERVAL =
            "ZENVAFENWeb_END_INTERVAL";

        public const string S_COOKIE_NAME_TOKEN =
            "ZENVAFENWebEmployeePortalToken";

        #region CCALL World Changes
        /// <summary>
        /// Same text as SESSION_CHANGE_PASSWORD_REQUIRED, shared by cookie and session entry in the
        /// same way.
        /// </summary>
        public const string S_COOKIE_CHANGEPASSWORD_REQUIRED =
            "ChangePasswordRequired";
        #endregion

        public const string NO_SCHDULE = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Source and log names for the Windows event log; the source has the same text as
        /// S_ROOT_PROJECT_NAME but does not refer to it.
        /// </summary>
        public const string S_EVENT_LOG_SOURCE = "ZENVAFENWeb";
        public const string S_EVENT_LOG_NAME = "jaltaRen";

        #region CCALL application relatives
        /// <summary>
        /// Only S_ROOT_VIRTUAL_DIRECTORY is built from this value; the folder and page paths below
        /// spell the root out literally, so renaming the project here leaves them on the old root.
        /// </summary>
        public const string S_ROOT_PROJECT_NAME = "ZENVAFENWeb";

        /// <summary>
        /// "/ZENVAFENWeb"
        /// </summary>
        public const string S_ROOT_VIRTUAL_DIRECTORY = "/" + S_ROOT_PROJECT_NAME;
        public const string S_IMAGES_DIRECTORY = "/ZENVAFENWeb/images/";
        public const string S_CONFIG_DIR = "/ZENVAFENWeb/webforms/configuration/";
        public const string S_ROOT_XMLXSL_DIRECTORY = "/ZENVAFENWeb/xml-xsl/";
        /// <summary>
        /// Starts with ~, an application-relative path that ASP.NET resolves against the
        /// application root, whereas S_PAGE_ACCESS_DENIED is an absolute path with the same query
        /// string.
        /// </summary>
        public const string S_ACCESS_DENIED_PAGE = "~/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True";
		#endregion

		#region PAGE -- FULL PAGE PATH
        public const string S_PAGE_START =
            "/ZENVAFENWeb/webforms/start.aspx";

        public const string S_PAGE_LOGIN =
            "/ZENVAFENWeb/webforms/login.aspx";

        /// <summary>
        /// Adds the IdentityLogin query parameter, whose name is also held in
        /// S_IDENTITYLOGIN_QUERYSTRINGVAL, with the value other.
        /// </summary>
        public const string S_PAGE_LOGIN_AS_OTHER =
            "/ZENVAFENWeb/webforms/login.aspx?IdentityLogin=other";

        public const string S_PAGE_ERROR_HANDLER =
            "/ZENVAFENWeb/webforms/errorhandler.aspx";

        public const string S_PAGE_ERROR_HANDLER_NO_HEADER =
            "/ZENVAFENWeb/webforms/errorhandler_noheader.aspx";

        public const string S_PAGE_ACCESS_DENIED =
            "/ZENVAFENWeb/webforms/accessdenied.aspx?sectionPageHeadingDisabled=True";
        
        /// <summary>
        /// Query parameters are separated by the HTML entity &amp;amp; rather than a bare &amp;;
        /// inside HTML markup that decodes to &amp;, while a raw redirect would deliver the second
        /// parameter name with an amp; prefix. S_PAGE_NO_REPORTS_OR_DEVICES is written the same
        /// way.
        /// </summary>
        public const string S_PAGE_REPORTS_SUBMITTED =
			"/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&amp;sectionTitleKey=2";

        public const string S_PAGE_BAD_BROWSER =
            "/ZENVAFENWeb/webforms/browsererror.aspx";

        public const string S_PAGE_TOP_REDIRECT =
            "/ZENVAFENWeb/WebForms/TopRedirect.aspx";

        public const string S_PAGE_NO_REPORTS_OR_DEVICES =
           "/ZENVAFENWeb/webforms/reportlistempty.aspx?pageTitleKey=FlexibleReporting&amp;sectionTitleKey=3";

        public const string S_PAGE_NO_DEVICES =
"/ZENVAFENWeb/webforms/FRDevicesMissing.aspx";
        #endregion

        #region OTHERS
        public const string S_TOP_REDIRECT = "ID_TopRedirect";
		/// <summary>
		/// The HTML non-breaking space entity, which browsers render as a space that neither
		/// collapses nor wraps.
		/// </summary>
		public const string S_HTML_SPACE = "&nbsp;";
		public const string S_IDENTITYLOGIN_QUERYSTRINGVAL = "IdentityLogin";
	    public const string S_REDIRECT_QUALIFER = "redirecturl";
		#endregion		
	}
}
