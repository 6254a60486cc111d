/*
 * Builds the shared page header: the company and user name, a breadcrumb with section and page
 * titles, optional right-hand text, an alarm-status indicator and a menu whose items are shown or
 * hidden by licence. The constructor reads the supervisor licence from session and hooks Init and
 * Load. Init sets the thread cultures from the session language. On the first, non-postback Load,
 * the header applies query-string title overrides, localises every label in the cookie language,
 * and then sets menu visibility by licence, security role and site-based security. Hosting pages
 * must call the public setters before that first Load, because those values are read only then; on
 * postbacks only the right-hand text is re-applied, from ViewState.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration;
using jaltaRen.Common;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Common = jaltaRen.BAL.Settings.Common;

namespace DalvoRia
{
    /// <summary>
    /// All header state is held in instance fields, so each new instance starts with no title keys,
    /// both heading flags false and the override colour set to Red. Only the right-hand text is
    /// carried across postbacks, through ViewState.
    /// </summary>
    public class pageheader : System.Web.UI.UserControl
    {
        #region CONTROLS
        /// <summary>
        /// Backing fields for the header's markup controls. None is created in this class, so each
        /// must be assigned before Load runs, or the first use in Page_Load or the menu builders
        /// throws NullReferenceException.
        /// </summary>
        private HtmlAnchor _lnkHelpTopMenu;
        private HtmlAnchor _lnkLoginAgain;
        private HtmlGenericControl _divStatusGumpdrop;
        private HtmlGenericControl _spnCompanyName;
        private HtmlAnchor _reportsMenu;
        private HtmlAnchor _voiceMenu;
        private HtmlAnchor _voiceAgent;
        private HtmlAnchor _voiceExtension;
        private HtmlAnchor _voiceQueue;
        private HtmlAnchor _voiceTrunk;
        private HtmlAnchor _voiceEmployee;
        private HtmlAnchor _voiceDnis;
        private HtmlAnchor _voiceTeam;
        private HtmlAnchor _voiceForecasting;
        private HtmlAnchor _voiceAccountCodes;
        private HtmlAnchor _emailMenu;
        private HtmlAnchor _emailAgent;
        private HtmlAnchor _emailQueue;
        private HtmlAnchor _chatMenu;
        private HtmlAnchor _chatAgent;
        private HtmlAnchor _chatQueue;
        private HtmlAnchor _smsMenu;
        private HtmlAnchor _smsAgent;
        private HtmlAnchor _smsQueue;
        private HtmlAnchor _openMediaMenu;
        private HtmlAnchor _openMediaAgent;
        private HtmlAnchor _openMediaQueue;
        private HtmlAnchor _ivrMenu;
        private HtmlAnchor _ivrCallbacks;
        private HtmlAnchor _ivrPorts;
        private HtmlAnchor _ivrDnis;
        private HtmlAnchor _wfsMenu;
        private HtmlAnchor _wfsSchedules;
        private HtmlAnchor _wfsEmployeePortal;
        private HtmlAnchor _wfsAdherence;
        private HtmlAnchor _callAccountingMenu;
        private HtmlAnchor _caCarrierMenu;
        private HtmlAnchor _caAccountCodes;
        private HtmlAnchor _caAni;
        private HtmlAnchor _caExtension;
        private HtmlAnchor _caTrunk;
        private HtmlAnchor _caEmployee;
        private HtmlAnchor _caEmployeeDivision;
        private HtmlAnchor _caDnis;
        private HtmlAnchor _caPhoneNumber;
        private HtmlAnchor _caCarrierSubscriber;
        private HtmlAnchor _caEnterprise;
        private HtmlAnchor _caExtensionDivision;
        private HtmlAnchor _caSubscriberMenu;
        private HtmlAnchor _subscriberEmployee;
        private HtmlAnchor _subscriberDivision;
        private HtmlAnchor _subscriberSubscriber;
        private HtmlAnchor _trafficMenu;
        private HtmlAnchor _trafficAttendant;
        private HtmlAnchor _trafficDTMF;
        private HtmlAnchor _trafficRoute;
        private HtmlAnchor _trafficTrunk;
        private HtmlAnchor _mccMenu;
        private HtmlAnchor _mccQueue;
        private HtmlAnchor _mccEmployee;
        private HtmlAnchor _mccAgent;
        private HtmlAnchor _workflowMenu;
        private HtmlAnchor _workflowCondition;
        private HtmlAnchor _menuLifecycle;
        private HtmlAnchor _menuCDR;
        private HtmlAnchor _menuAdmin;
        private HtmlAnchor _adminEmployee;
        private HtmlAnchor _menuFlex;
        private HtmlAnchor _menuScheduled;
        private HtmlAnchor _menuCustom;
        private HtmlAnchor _reportInboxMenu;
        private HtmlAnchor _todaysReportsMenu;
        private HtmlAnchor _yesterdaysReportsMenu;
        private HtmlAnchor _allReportsMenu;
        private HtmlAnchor _inboxManagerMenu;
        private HtmlAnchor _myOptionsMenu;
        private HtmlAnchor _myPreferences;
        private HtmlAnchor _mySecurityRole;
        private HtmlAnchor _myPassword;
        private HtmlAnchor _contactsMenu;
        private HtmlAnchor _myContacts;
        private HtmlAnchor _myContactGroups;
        private HtmlAnchor _menuHelp;
        private HtmlAnchor _about;
        private HtmlAnchor _documentation;
        private HtmlAnchor _downloads;
        private HtmlAnchor _menuManagement;
        private HtmlGenericControl _spnRightText;
        private HtmlGenericControl _spnSectionName;
        private HtmlImage _spnSep;
        private HtmlGenericControl _spnPageName;
        private HtmlGenericControl _divBreadCrumb;
        #endregion

        #region CONSTANTS
        /// <summary>
        /// ViewState key shared by the RightHandHeadingText setter, which writes it, and Page_Load,
        /// which reads it back on every request.
        /// </summary>
        private const string RIGHT_HAND_TEXT = "RightHandText";
        #endregion

        #region MEMBER VARIABLES
        /// <summary>
        /// The page title key is resolved once by its setter and again in SetUpFormLanguage. The
        /// section key is stored only, and is resolved in SetUpFormLanguage.
        /// </summary>
        private string _PageTitleResourceKey;
        private string _SectionTitleResourceKey;
        private bool _MenuIsDisabled;
        /// <summary>
        /// When true, SetUpFormLanguage hides the whole breadcrumb div instead of filling it. The
        /// value comes from the setter or from a parseable sectionPageHeadingDisabled query-string
        /// value.
        /// </summary>
        private bool _SectionPageHeadingDisabled;
        /// <summary>
        /// A non-empty key makes SetUpFormLanguage replace the section title with that resource in
        /// _OverrideMessageColor. An empty key, the constructor default, means no override.
        /// </summary>
        private string _OverrideMessageKey;
        private string _OverrideMessageColor;
        private string _RightHandHeadingText;
        /// <summary>
        /// Filled from session in the constructor. The value None hides the reports menus and is
        /// one of the four conditions that gate call accounting.
        /// </summary>
        private EmployeeSupervisorLicenseType supervisorLicType;
        private bool employeeLic;
        /// <summary>
        /// Assigned only in the first-load branch of Page_Load. Every menu builder that
        /// dereferences it runs only on that path, so it stays null on postbacks.
        /// </summary>
        private LicenseInformation licMgr;
        private bool isNotSupervisor;
        #endregion

        #region PAGE EVENTS
        /// <summary>
        /// The licence values are read from session when the control is constructed, which is
        /// before Init and Load, so they reflect the session at that moment.
        /// </summary>
        public pageheader()
        {
            // Page_Init and Page_Load are private and run only through these subscriptions, so
            // removing either line silently skips that stage.
            Load += Page_Load;
            Init += Page_Init;
            _OverrideMessageKey = string.Empty;
            // Used only when an override message key is set; any CSS colour string passes through
            // unchecked.
            _OverrideMessageColor = "Red";
            supervisorLicType = LicenseHelper.GetSupervisorLicenseTypeFromSession();
            employeeLic = LicenseHelper.GetEmployeeLicenseFromSession();
            // Worked example: a session supervisor type of None gives true here, and BuildMainMenu
            // then hides the reports menu and the report inbox menu.
            isNotSupervisor = supervisorLicType == EmployeeSupervisorLicenseType.None;

        }

        /// <summary>
        /// This property and each protected virtual property below only reads or writes its backing
        /// field. The menu and heading code reaches the controls through them.
        /// </summary>
        protected virtual HtmlAnchor lnkHelpTopMenu
        {
            get { return _lnkHelpTopMenu; }
            set
            {
                _lnkHelpTopMenu = value;
            }
        }

        protected virtual HtmlAnchor lnkLoginAgain
        {
            get { return _lnkLoginAgain; }
            set
            {
                _lnkLoginAgain = value;
            }
        }

        protected virtual HtmlGenericControl divStatusGumpdrop
        {
            get { return _divStatusGumpdrop; }
            set
            {
                _divStatusGumpdrop = value;
            }
        }

        protected virtual HtmlGenericControl spnCompanyName
        {
            get { return _spnCompanyName; }
            set
            {
                _spnCompanyName = value;
            }
        }

        protected virtual HtmlAnchor reportsMenu
        {
            get { return _reportsMenu; }
            set
            {
                _reportsMenu = value;
            }
        }

        protected virtual HtmlAnchor voiceMenu
        {
            get { return _voiceMenu; }
            set
            {
                _voiceMenu = value;
            }
        }

        protected virtual HtmlAnchor voiceAgent
        {
            get { return _voiceAgent; }
            set
            {
                _voiceAgent = value;
            }
        }

        protected virtual HtmlAnchor voiceExtension
        {
            get { return _voiceExtension; }
            set
            {
                _voiceExtension = value;
            }
        }

        protected virtual HtmlAnchor voiceQueue
        {
            get { return _voiceQueue; }
            set
            {
                _voiceQueue = value;
            }
        }

        protected virtual HtmlAnchor voiceTrunk
        {
            get { return _voiceTrunk; }
            set
            {
                _voiceTrunk = value;
            }
        }

        protected virtual HtmlAnchor voiceEmployee
        {
            get { return _voiceEmployee; }
            set
            {
                _voiceEmployee = value;
            }
        }

        protected virtual HtmlAnchor voiceDnis
        {
            get { return _voiceDnis; }
            set
            {
                _voiceDnis = value;
            }
        }

        protected virtual HtmlAnchor voiceTeam
        {
            get { return _voiceTeam; }
            set
            {
                _voiceTeam = value;
            }
        }

        protected virtual HtmlAnchor voiceForecasting
        {
            get { return _voiceForecasting; }
            set
            {
                _voiceForecasting = value;
            }
        }

        protected virtual HtmlAnchor voiceAccountCodes
        {
            get { return _voiceAccountCodes; }
            set
            {
                _voiceAccountCodes = value;
            }
        }

        protected virtual HtmlAnchor emailMenu
        {
            get { return _emailMenu; }
            set
            {
                _emailMenu = value;
            }
        }

        protected virtual HtmlAnchor emailAgent
        {
            get { return _emailAgent; }
            set
            {
                _emailAgent = value;
            }
        }

        protected virtual HtmlAnchor emailQueue
        {
            get { return _emailQueue; }
            set
            {
                _emailQueue = value;
            }
        }

        protected virtual HtmlAnchor chatMenu
        {
            get { return _chatMenu; }
            set
            {
                _chatMenu = value;
            }
        }

        protected virtual HtmlAnchor chatAgent
        {
            get { return _chatAgent; }
            set
            {
                _chatAgent = value;
            }
        }

        protected virtual HtmlAnchor chatQueue
        {
            get { return _chatQueue; }
            set
            {
                _chatQueue = value;
            }
        }

        protected virtual HtmlAnchor smsMenu
        {
            get { return _smsMenu; }
            set
            {
                _smsMenu = value;
            }
        }

        protected virtual HtmlAnchor smsAgent
        {
            get { return _smsAgent; }
            set
            {
                _smsAgent = value;
            }
        }

        protected virtual HtmlAnchor smsQueue
        {
            get { return _smsQueue; }
            set
            {
                _smsQueue = value;
            }
        }

        protected virtual HtmlAnchor openMediaMenu
        {
            get { return _openMediaMenu; }
            set
            {
                _openMediaMenu = value;
            }
        }

        protected virtual HtmlAnchor openMediaAgent
        {
            get { return _openMediaAgent; }
            set
            {
                _openMediaAgent = value;
            }
        }

        protected virtual HtmlAnchor openMediaQueue
        {
            get { return _openMediaQueue; }
            set
            {
                _openMediaQueue = value;
            }
        }

        protected virtual HtmlAnchor ivrMenu
        {
            get { return _ivrMenu; }
            set
            {
                _ivrMenu = value;
            }
        }

        protected virtual HtmlAnchor ivrCallbacks
        {
            get { return _ivrCallbacks; }
            set
            {
                _ivrCallbacks = value;
            }
        }

        protected virtual HtmlAnchor ivrPorts
        {
            get { return _ivrPorts; }
            set
            {
                _ivrPorts = value;
            }
        }

        protected virtual HtmlAnchor ivrDnis
        {
            get { return _ivrDnis; }
            set
            {
                _ivrDnis = value;
            }
        }

        protected virtual HtmlAnchor wfsMenu
        {
            get { return _wfsMenu; }
            set
            {
                _wfsMenu = value;
            }
        }

        protected virtual HtmlAnchor wfsSchedules
        {
            get { return _wfsSchedules; }
            set
            {
                _wfsSchedules = value;
            }
        }

        protected virtual HtmlAnchor wfsEmployeePortal
        {
            get { return _wfsEmployeePortal; }
            set
            {
                _wfsEmployeePortal = value;
            }
        }

        protected virtual HtmlAnchor wfsAdherence
        {
            get { return _wfsAdherence; }
            set
            {
                _wfsAdherence = value;
            }
        }

        protected virtual HtmlAnchor callAccountingMenu
        {
            get { return _callAccountingMenu; }
            set
            {
                _callAccountingMenu = value;
            }
        }

        protected virtual HtmlAnchor caCarrierMenu
        {
            get { return _caCarrierMenu; }
            set
            {
                _caCarrierMenu = value;
            }
        }

        protected virtual HtmlAnchor caAccountCodes
        {
            get { return _caAccountCodes; }
            set
            {
                _caAccountCodes = value;
            }
        }

        protected virtual HtmlAnchor caAni
        {
            get { return _caAni; }
            set
            {
                _caAni = value;
            }
        }

        protected virtual HtmlAnchor caExtension
        {
            get { return _caExtension; }
            set
            {
                _caExtension = value;
            }
        }

        protected virtual HtmlAnchor caTrunk
        {
            get { return _caTrunk; }
            set
            {
                _caTrunk = value;
            }
        }

        protected virtual HtmlAnchor caEmployee
        {
            get { return _caEmployee; }
            set
            {
                _caEmployee = value;
            }
        }

        protected virtual HtmlAnchor caEmployeeDivision
        {
            get { return _caEmployeeDivision; }
            set
            {
                _caEmployeeDivision = value;
            }
        }

        protected virtual HtmlAnchor caDnis
        {
            get { return _caDnis; }
            set
            {
                _caDnis = value;
            }
        }

        protected virtual HtmlAnchor caPhoneNumber
        {
            get { return _caPhoneNumber; }
            set
            {
                _caPhoneNumber = value;
            }
        }

        protected virtual HtmlAnchor caCarrierSubscriber
        {
            get { return _caCarrierSubscriber; }
            set
            {
                _caCarrierSubscriber = value;
            }
        }

        protected virtual HtmlAnchor caEnterprise
        {
            get { return _caEnterprise; }
            set
            {
                _caEnterprise = value;
            }
        }

        protected virtual HtmlAnchor caExtensionDivision
        {
            get { return _caExtensionDivision; }
            set
            {
                _caExtensionDivision = value;
            }
        }

        protected virtual HtmlAnchor caSubscriberMenu
        {
            get { return _caSubscriberMenu; }
            set
            {
                _caSubscriberMenu = value;
            }
        }

        protected virtual HtmlAnchor subscriberEmployee
        {
            get { return _subscriberEmployee; }
            set
            {
                _subscriberEmployee = value;
            }
        }

        protected virtual HtmlAnchor subscriberDivision
        {
            get { return _subscriberDivision; }
            set
            {
                _subscriberDivision = value;
            }
        }

        protected virtual HtmlAnchor subscriberSubscriber
        {
            get { return _subscriberSubscriber; }
            set
            {
                _subscriberSubscriber = value;
            }
        }

        protected virtual HtmlAnchor trafficMenu
        {
            get { return _trafficMenu; }
            set
            {
                _trafficMenu = value;
            }
        }

        protected virtual HtmlAnchor trafficAttendant
        {
            get { return _trafficAttendant; }
            set
            {
                _trafficAttendant = value;
            }
        }

        protected virtual HtmlAnchor trafficDTMF
        {
            get { return _trafficDTMF; }
            set
            {
                _trafficDTMF = value;
            }
        }

        protected virtual HtmlAnchor trafficRoute
        {
            get { return _trafficRoute; }
            set
            {
                _trafficRoute = value;
            }
        }

        protected virtual HtmlAnchor trafficTrunk
        {
            get { return _trafficTrunk; }
            set
            {
                _trafficTrunk = value;
            }
        }

        protected virtual HtmlAnchor mccMenu
        {
            get { return _mccMenu; }
            set
            {
                _mccMenu = value;
            }
        }

        protected virtual HtmlAnchor mccQueue
        {
            get { return _mccQueue; }
            set
            {
                _mccQueue = value;
            }
        }

        protected virtual HtmlAnchor mccEmployee
        {
            get { return _mccEmployee; }
            set
            {
                _mccEmployee = value;
            }
        }

        protected virtual HtmlAnchor mccAgent
        {
            get { return _mccAgent; }
            set
            {
                _mccAgent = value;
            }
        }

        protected virtual HtmlAnchor workflowMenu
        {
            get { return _workflowMenu; }
            set
            {
                _workflowMenu = value;
            }
        }

        protected virtual HtmlAnchor workflowCondition
        {
            get { return _workflowCondition; }
            set
            {
                _workflowCondition = value;
            }
        }

        protected virtual HtmlAnchor menuLifecycle
        {
            get { return _menuLifecycle; }
            set
            {
                _menuLifecycle = value;
            }
        }

        protected virtual HtmlAnchor menuCDR
        {
            get { return _menuCDR; }
            set
            {
                _menuCDR = value;
            }
        }

        protected virtual HtmlAnchor menuAdmin
        {
            get { return _menuAdmin; }
            set
            {
                _menuAdmin = value;
            }
        }

        protected virtual HtmlAnchor adminEmployee
        {
            get { return _adminEmployee; }
            set
            {
                _adminEmployee = value;
            }
        }

        protected virtual HtmlAnchor menuFlex
        {
            get { return _menuFlex; }
            set
            {
                _menuFlex = value;
            }
        }

        protected virtual HtmlAnchor menuScheduled
        {
            get { return _menuScheduled; }
            set
            {
                _menuScheduled = value;
            }
        }

        protected virtual HtmlAnchor menuCustom
        {
            get { return _menuCustom; }
            set
            {
                _menuCustom = value;
            }
        }

        protected virtual HtmlAnchor reportInboxMenu
        {
            get { return _reportInboxMenu; }
            set
            {
                _reportInboxMenu = value;
            }
        }

        protected virtual HtmlAnchor todaysReportsMenu
        {
            get { return _todaysReportsMenu; }
            set
            {
                _todaysReportsMenu = value;
            }
        }

        protected virtual HtmlAnchor yesterdaysReportsMenu
        {
            get { return _yesterdaysReportsMenu; }
            set
            {
                _yesterdaysReportsMenu = value;
            }
        }

        protected virtual HtmlAnchor allReportsMenu
        {
            get { return _allReportsMenu; }
            set
            {
                _allReportsMenu = value;
            }
        }

        protected virtual HtmlAnchor inboxManagerMenu
        {
            get { return _inboxManagerMenu; }
            set
            {
                _inboxManagerMenu = value;
            }
        }

        protected virtual HtmlAnchor myOptionsMenu
        {
            get { return _myOptionsMenu; }
            set
            {
                _myOptionsMenu = value;
            }
        }

        protected virtual HtmlAnchor myPreferences
        {
            get { return _myPreferences; }
            set
            {
                _myPreferences = value;
            }
        }

        protected virtual HtmlAnchor mySecurityRole
        {
            get { return _mySecurityRole; }
            set
            {
                _mySecurityRole = value;
            }
        }

        protected virtual HtmlAnchor myPassword
        {
            get { return _myPassword; }
            set
            {
                _myPassword = value;
            }
        }

        protected virtual HtmlAnchor contactsMenu
        {
            get { return _contactsMenu; }
            set
            {
                _contactsMenu = value;
            }
        }

        protected virtual HtmlAnchor myContacts
        {
            get { return _myContacts; }
            set
            {
                _myContacts = value;
            }
        }

        protected virtual HtmlAnchor myContactGroups
        {
            get { return _myContactGroups; }
            set
            {
                _myContactGroups = value;
            }
        }

        protected virtual HtmlAnchor menuHelp
        {
            get { return _menuHelp; }
            set
            {
                _menuHelp = value;
            }
        }

        protected virtual HtmlAnchor about
        {
            get { return _about; }
            set
            {
                _about = value;
            }
        }

        protected virtual HtmlAnchor documentation
        {
            get { return _documentation; }
            set
            {
                _documentation = value;
            }
        }

        protected virtual HtmlAnchor downloads
        {
            get { return _downloads; }
            set
            {
                _downloads = value;
            }
        }

        protected virtual HtmlAnchor menuManagement
        {
            get { return _menuManagement; }
            set
            {
                _menuManagement = value;
            }
        }

        protected virtual HtmlGenericControl spnRightText
        {
            get { return _spnRightText; }
            set
            {
                _spnRightText = value;
            }
        }

        protected virtual HtmlGenericControl spnSectionName
        {
            get { return _spnSectionName; }
            set
            {
                _spnSectionName = value;
            }
        }

        protected virtual HtmlImage spnSep
        {
            get { return _spnSep; }
            set
            {
                _spnSep = value;
            }
        }

        protected virtual HtmlGenericControl spnPageName
        {
            get { return _spnPageName; }
            set
            {
                _spnPageName = value;
            }
        }

        protected virtual HtmlGenericControl divBreadCrumb
        {
            get { return _divBreadCrumb; }
            set
            {
                _divBreadCrumb = value;
            }
        }

        /// <summary>
        /// Casts the context profile to DefaultProfile; the cast throws InvalidCastException if the
        /// configured profile is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Empty body, but Page_Init still calls it after setting the thread cultures.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Sets both CurrentCulture, which drives number and date formatting, and CurrentUICulture
        /// from the session language code. A null or unknown code makes the CultureInfo constructor
        /// throw. On the first load SetUpFormLanguage later replaces only the UI culture with the
        /// cookie preference.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            // CODEGEN: This method call is required by the Web Form Designer
            // Do not modify it using the code editor.
            //culture
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Utility.getSessionLangCode());
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Utility.getSessionLangCode());
            InitializeComponent();
        }

        #endregion
        #region PUBLIC PROPERTIES AND METHODS

        /// <summary>
        /// Reads the active schedule name from session and passes it through RightHandHeadingText,
        /// so it is stored in ViewState. For example, a schedule named "Weekly" becomes the bold
        /// resource 381, then "&amp;nbsp;Weekly"; if this is called before the header's Load,
        /// Page_Load appends one more "&amp;nbsp;".
        /// </summary>
        public static void SetActiveScheduleNameToPageHeader(pageheader MyPageHeader)
        {
            MyPageHeader.RightHandHeadingText = ClientCodeHelper.HTMLBold(ResourceHelper.getResString(381)) + "&nbsp;" + ScheduledReportsHelper.getSessionActiveScheduleName();
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the name. The name is concatenated
        /// into HTML as given, with no encoding.
        /// </summary>
        public static void SetActiveScheduleNameToPageHeader(pageheader MyPageHeader, string sScheduleName)
        {
            MyPageHeader.RightHandHeadingText = ClientCodeHelper.HTMLBold(ResourceHelper.getResString(381)) + "&nbsp;" + sScheduleName;
        }

        /// <summary>
        /// Writes raw HTML into the page-name span at once. If set before the first Load,
        /// SetUpFormLanguage later overwrites it when a page title key is set, and clears it when
        /// an override message key is set.
        /// </summary>
        public string OverridePageTitleString
        {
            set
            {
                spnPageName.InnerHtml = value;
            }
        }

        /// <summary>
        /// Storing the text in ViewState lets Page_Load redisplay it on postbacks. Page_Load
        /// rewrites the span from ViewState plus "&amp;nbsp;" on every request. Text set after the
        /// header's Load therefore shows without the trailing space until the next request.
        /// </summary>
        public string RightHandHeadingText
        {
            set
            {
                _RightHandHeadingText = value;
                this.ViewState[RIGHT_HAND_TEXT] = _RightHandHeadingText;
                spnRightText.InnerHtml = _RightHandHeadingText;
            }
        }

        public string OverrideMessageColor
        {
            set
            {
                _OverrideMessageColor = value;
            }
        }

        /// <summary>
        /// Read only by SetUpFormLanguage on the first load, so it takes effect only when set
        /// before that Load.
        /// </summary>
        public string OverrideMessageKey
        {
            set
            {
                _OverrideMessageKey = value;
            }
        }

        /// <summary>
        /// Sets the Page Title to the specified string
        /// </summary>
        public string PageTitleResourceKey
        {
            // Resolved here under the UI culture Page_Init set from the session language.
            // SetUpFormLanguage resolves the same key again after switching to the cookie
            // language.
            set
            {
                _PageTitleResourceKey = value;
                spnPageName.InnerHtml = ResourceHelper.GetGlobalResource(value);
            }
        }

        /// <summary>
        /// Only stored; SetUpFormLanguage resolves it when the breadcrumb is built without an
        /// override message.
        /// </summary>
        public string SectionTitleResourceKey
        {
            set
            {
                _SectionTitleResourceKey = value;
            }
        }

        /// <summary>
        /// Takes effect only when set before the first Load. A parseable sectionPageHeadingDisabled
        /// query-string value replaces it in SetProperties.
        /// </summary>
        public bool SectionPageHeadingDisabled
        {
            set
            {
                _SectionPageHeadingDisabled = value;
            }
        }

        /// <summary>
        /// Sets whether or not the menu is disabled. This is generally used when a user is in the process
        /// of editing a form where pressing another top level menu will result in them abandoning their changes
        /// </summary>
        public bool MenuIsDisabled
        {
            set
            {
                _MenuIsDisabled = value;
            }
        }

        #endregion


        #region PAGE EVENTS
        /// <summary>
        /// The first request builds the whole header. Every request, postbacks included, then
        /// re-applies the right-hand text from ViewState.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Fetched before anything else on the first load, because BuildMainMenu and
                // BuildMenuByLicense dereference licMgr.
                licMgr = LicenseHelper.GetLicenseManager();
                try
                {
                    string username = LoginHelper.GetSessionUserName();
                    // Worked example: company "X" and user "u" render as "X (u)".
                    spnCompanyName.InnerHtml = licMgr.CompanyName + " (" + username + ")";
                }
                catch (Exception ex)
                {
                }
                // The order matters. SetProperties applies query-string keys before
                // SetUpFormLanguage builds the breadcrumb from them, and BuildMainMenu runs last
                // to set visibility on the controls that were just labelled.
                SetProperties();
                SetUpFormLanguage();
                BuildMainMenu();
            }
            //the header label is redisplayed from the viewState here
            try
            {
                // Runs on every request, postbacks included. Right-hand text set on the first load
                // is restored from ViewState, because the control is not rebuilt on postback. A
                // missing entry concatenates as empty, leaving just "&nbsp;". An exception message
                // is written straight into the response rather than thrown.
                spnRightText.InnerHtml = this.ViewState[RIGHT_HAND_TEXT] + "&nbsp;";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        private void SetProperties()
        {
            // Query-string values override any title keys a hosting page set before Load. For
            // example, ?pageTitleKey=371&sectionTitleKey=3 makes the page and section titles come
            // from those resource keys.
            if (Request.QueryString["pageTitleKey"] != null)
            {
                // The setter resolves the title immediately, and SetUpFormLanguage resolves it
                // again under the cookie culture.
                PageTitleResourceKey = Request.QueryString["pageTitleKey"];
            }
            if (Request.QueryString["sectionTitleKey"] != null)
            {
                SectionTitleResourceKey = Request.QueryString["sectionTitleKey"];
            }
            if (Request.QueryString["sectionPageHeadingDisabled"] != null)
            {
                // TryParse accepts "true" or "false" in any letter case. A value such as "1" or
                // "yes" fails and leaves the current flag unchanged.
                bool result;
                bool isValid = bool.TryParse(Request.QueryString["sectionPageHeadingDisabled"], out result);
                if (isValid)
                {
                    _SectionPageHeadingDisabled = result;
                }
            }
        }

        /// <summary>
        /// Switches the UI culture to the cookie language preference and assigns every menu label
        /// from the generated resource class, which looks strings up under that UI culture. It then
        /// builds the breadcrumb, the alarm indicator and the help link. CurrentCulture stays at
        /// the session value that Page_Init set.
        /// </summary>
        public void SetUpFormLanguage()
        {
            // This must come before the label assignments below, or they would be read in the
            // session language set by Page_Init instead of the cookie language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Cookies.GetCookieLanguageCodePreference());

            // The agent, queue, employee, extension and trunk entries of several channel menus
            // share the same resource strings, so changing one of those strings renames the item
            // in every menu that uses it.
            reportsMenu.InnerText = Resources.ZENVAFENWebstrings._385;
            voiceMenu.InnerText = Resources.ZENVAFENWebstrings._1237;
            voiceAgent.InnerText = Resources.ZENVAFENWebstrings._391;
            voiceExtension.InnerText = Resources.ZENVAFENWebstrings._397;
            voiceQueue.InnerText = Resources.ZENVAFENWebstrings._398;
            voiceTrunk.InnerText = Resources.ZENVAFENWebstrings._400;
            voiceEmployee.InnerText = Resources.ZENVAFENWebstrings._396;
            voiceDnis.InnerText = Resources.ZENVAFENWebstrings._395;
            voiceTeam.InnerText = Resources.ZENVAFENWebstrings._399;
            voiceForecasting.InnerText = Resources.ZENVAFENWebstrings._394;
            voiceAccountCodes.InnerText = Resources.ZENVAFENWebstrings._1891;

            emailMenu.InnerText = Resources.ZENVAFENWebstrings._1238;
            emailAgent.InnerText = Resources.ZENVAFENWebstrings._391;
            emailQueue.InnerText = Resources.ZENVAFENWebstrings._398;

            chatMenu.InnerText = Resources.ZENVAFENWebstrings._909;
            chatAgent.InnerText = Resources.ZENVAFENWebstrings._391;
            chatQueue.InnerText = Resources.ZENVAFENWebstrings._398;

            smsMenu.InnerText = Resources.ZENVAFENWebstrings.PageHeaderMenuSms;
            smsAgent.InnerText = Resources.ZENVAFENWebstrings._391;
            smsQueue.InnerText = Resources.ZENVAFENWebstrings._398;

            openMediaMenu.InnerText = Resources.ZENVAFENWebstrings.OpenMediaLabel;
            openMediaAgent.InnerText = Resources.ZENVAFENWebstrings._391;
            openMediaQueue.InnerText = Resources.ZENVAFENWebstrings._398;

            ivrMenu.InnerText = Resources.ZENVAFENWebstrings.Reporter_VWM;
            ivrCallbacks.InnerText = Resources.ZENVAFENWebstrings.VWM_CallbackReport_Title;
            // Under a SIPCC licence the ports item gets another label and a link to the ports
            // report. The link's pageTitleKey and sectionTitleKey values are read by the header's
            // SetProperties on the target page.
            if (LicenseHelper.GetLicenseManager().IsLicensedForSIPCC)
            {
                ivrPorts.InnerText = Resources.ZENVAFENWebstrings._371;
                ivrPorts.HRef = "/ZENVAFENWeb/webforms/reporting/vwm_reportsports.aspx?groupType=31&amp;reportNodeFamily=14&amp;deviceNodeFamily=12&amp;pageTitleKey=371&amp;sectionTitleKey=3";
            }
            else
            {
                // Without SIPCC only the label changes; the link stays as the markup declares it.
                ivrPorts.InnerText = Resources.ZENVAFENWebstrings.Reporter_VWM_Port;
            }
            ivrDnis.InnerText = Resources.ZENVAFENWebstrings.Reporter_VWM_DNIS;


            callAccountingMenu.InnerText = Resources.ZENVAFENWebstrings.CallAccounting;
            caCarrierMenu.InnerText = Resources.ZENVAFENWebstrings._2182;
            caAccountCodes.InnerText = Resources.ZENVAFENWebstrings._1891;
            caAni.InnerText = Resources.ZENVAFENWebstrings._1892;
            caExtension.InnerText = Resources.ZENVAFENWebstrings._397;
            caTrunk.InnerText = Resources.ZENVAFENWebstrings._400;
            caEmployee.InnerText = Resources.ZENVAFENWebstrings._396;
            caEmployeeDivision.InnerText = Resources.ZENVAFENWebstrings.EmployeeDivisionReports;
            caDnis.InnerText = Resources.ZENVAFENWebstrings.VWM_DNISReports;
            caPhoneNumber.InnerText = Resources.ZENVAFENWebstrings.menuPhoneNumberReports;
            caCarrierSubscriber.InnerText = Resources.ZENVAFENWebstrings._2332;
            caEnterprise.InnerText = Resources.ZENVAFENWebstrings._1893;
            caExtensionDivision.InnerText = Resources.ZENVAFENWebstrings.ExtnDivisionReports;
            caSubscriberMenu.InnerText = Resources.ZENVAFENWebstrings._2183;
            subscriberEmployee.InnerText = Resources.ZENVAFENWebstrings._396;
            subscriberDivision.InnerText = Resources.ZENVAFENWebstrings.EmployeeDivisionReports;
            subscriberSubscriber.InnerText = Resources.ZENVAFENWebstrings._2332;

            trafficMenu.InnerText = Resources.ZENVAFENWebstrings._2228;
            trafficAttendant.InnerText = Resources.ZENVAFENWebstrings._2283;
            trafficDTMF.InnerText = Resources.ZENVAFENWebstrings._2284;
            trafficRoute.InnerText = Resources.ZENVAFENWebstrings._2285;
            trafficTrunk.InnerText = Resources.ZENVAFENWebstrings._2286;


            mccMenu.InnerText = Resources.ZENVAFENWebstrings._1241;
            mccQueue.InnerText = Resources.ZENVAFENWebstrings._398;
            mccEmployee.InnerText = Resources.ZENVAFENWebstrings._396;
            mccAgent.InnerText = Resources.ZENVAFENWebstrings._391;

            workflowMenu.InnerText = Resources.ZENVAFENWebstrings.ReporterMenu_Workflow;
            workflowCondition.InnerText = Resources.ZENVAFENWebstrings.Reporter_VWM_Menu;

            menuLifecycle.InnerText = Resources.ZENVAFENWebstrings.LifeCycle;
            menuCDR.InnerText = Resources.ZENVAFENWebstrings.CDRReports;
            menuAdmin.InnerText = Resources.ZENVAFENWebstrings._2039;
            adminEmployee.InnerText = Resources.ZENVAFENWebstrings._396;
            menuFlex.InnerText = Resources.ZENVAFENWebstrings.FlexibleReporting;
            menuScheduled.InnerText = Resources.ZENVAFENWebstrings._42;
            menuCustom.InnerText = Resources.ZENVAFENWebstrings._402;

            wfsAdherence.InnerText = Resources.ZENVAFENWebstrings._2104;
            wfsSchedules.InnerText = Resources.ZENVAFENWebstrings._1886;
            wfsEmployeePortal.InnerText = Resources.ZENVAFENWebstrings.EmployeePortal;

            reportInboxMenu.InnerText = Resources.ZENVAFENWebstrings._4;
            todaysReportsMenu.InnerText = Resources.ZENVAFENWebstrings._44;
            yesterdaysReportsMenu.InnerText = Resources.ZENVAFENWebstrings._46;
            allReportsMenu.InnerText = Resources.ZENVAFENWebstrings._48;
            inboxManagerMenu.InnerText = Resources.ZENVAFENWebstrings._53;

            myOptionsMenu.InnerText = Resources.ZENVAFENWebstrings._13;
            myPreferences.InnerText = Resources.ZENVAFENWebstrings._250;
            mySecurityRole.InnerText = Resources.ZENVAFENWebstrings._18;
            myPassword.InnerText = Resources.ZENVAFENWebstrings._19;

            contactsMenu.InnerText = Resources.ZENVAFENWebstrings._605;
            myContacts.InnerText = Resources.ZENVAFENWebstrings._274;
            myContactGroups.InnerText = Resources.ZENVAFENWebstrings._275;

            menuHelp.InnerText = Resources.ZENVAFENWebstrings._12;
            about.InnerText = Resources.ZENVAFENWebstrings._73;
            documentation.InnerText = Resources.ZENVAFENWebstrings._70;
            downloads.InnerText = Resources.ZENVAFENWebstrings._1433;
            menuManagement.InnerText = Resources.ZENVAFENWebstrings.Management;

            // Three outcomes. When the heading is disabled, the breadcrumb div is hidden. With no
            // override key, it shows section and page titles with the separator. With an override
            // key, it shows only the coloured override message.
            if (!_SectionPageHeadingDisabled)
            {
                if (string.IsNullOrEmpty(_OverrideMessageKey))
                {
                    // The page title is re-resolved only for a non-empty key, so raw HTML from
                    // OverridePageTitleString survives when no key was given.
                    if (!string.IsNullOrEmpty(_PageTitleResourceKey))
                    {
                        spnPageName.InnerHtml = ResourceHelper.GetGlobalResource(_PageTitleResourceKey); ;
                    }
                    spnSectionName.InnerHtml = ResourceHelper.GetGlobalResource(_SectionTitleResourceKey);
                    spnSep.Visible = true;
                }
                else
                {
                    // Worked example: with an override key set and the default colour, the section
                    // span shows that message in Red, the page name is emptied and the separator
                    // image is hidden.
                    spnSectionName.InnerHtml = ResourceHelper.GetGlobalResource(_OverrideMessageKey);
                    spnSectionName.Style["COLOR"] = _OverrideMessageColor;
                    spnPageName.InnerHtml = "";
                    spnSep.Visible = false;
                }
            }
            else
            {
                divBreadCrumb.Visible = false;
            }

            // Shows the alarm indicator when the user has no associated site or holds the session
            // role with this fixed id. The non-short-circuit | evaluates both lookups every time.
            if (LoginHelper.GetAssociatedSiteId() == Guid.Empty | LoginHelper.GetSessionSecurityRoleId() == Guid.Parse("a555aa3b-71db-4bee-93bd-871a45322d36"))
            {
                // Placeholder {0} is the highest status read from the alarm feed at the
                // authenticated server's address and selects the AlarmStatus image. {1} is the
                // feed link opened in a new window, and {2} and {3} are the alt texts of the two
                // images.
                divStatusGumpdrop.InnerHtml = Resources.ZENVAFENWebstrings.EnterpriseAlarmStatusHeader + String.Format("&nbsp;<img src=\"/ZENVAFENWeb/images/AlarmStatus{0}.png\" alt=\"{2}\" style=\"border:0; vertical-align:middle\" width=\"12\" height=\"12\"/>&nbsp;<a href=\"{1}\" target=\"_blank\"><img src=\"/ZENVAFENWeb/images/feed-icon-28x28.png\" alt=\"{3}\" style=\"border:0; vertical-align:middle\" width=\"12\" height=\"12\"/></a>", AlarmUtil.GetHighestStatusFromFeed(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress), ConnectionUtil.CreateWebAlarmFeedUri(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress).AbsoluteUri, Resources.ZENVAFENWebstrings.EnterpriseAlarmStatus, Resources.ZENVAFENWebstrings.Rss);
            }
            else
            {
                divStatusGumpdrop.Visible = false;
            }

            // Worked example: a cookie preference of "fr-FR" gives
            // securityfreehelp.aspx?Culture=fr-FR.
            lnkHelpTopMenu.HRef = "/ZENVAFENWeb/webforms/help/securityfreehelp.aspx" + "?Culture=" + Cookies.GetCookieLanguageCodePreference();
        }

        /// <summary>
        /// Sets role- and licence-driven visibility. The reports menus and the management menu are
        /// handled here, the licence-based menus in BuildMenuByLicense, and the About and
        /// documentation links last.
        /// </summary>
        private void BuildMainMenu()
        {
            bool changePasswordRequired = false;
            if (Cookies.CookieExists("ChangePasswordRequired"))
            {
                // Boolean.Parse accepts only "true" or "false", ignoring letter case and
                // surrounding white space. Any other cookie value throws FormatException here,
                // which Page_Load does not catch.
                changePasswordRequired = Boolean.Parse(Cookies.GetCookie("ChangePasswordRequired"));
            }
            // Worked example: a supervisor whose cookie says a password change is required still
            // loses the reports and report inbox menus, because either condition alone hides them.
            if (isNotSupervisor | changePasswordRequired)
            {
                reportsMenu.Visible = false;
                reportInboxMenu.Visible = false;
            }
            else
            {
                reportsMenu.Visible = true;
                reportInboxMenu.Visible = true;
            }
            // The management menu needs the instance flag and the console access right on the
            // session role, and is then hidden only while a password change is required. The
            // non-short-circuit & reads the role properties even when the flag is false.
            if (Common.GCPInstance & SecurityHelperCS.GetSecurityRolePropertiesFromSession().AccessManagementConsole)
            {
                menuManagement.Visible = !changePasswordRequired;
            }
            else
            {
                menuManagement.Visible = false;
            }
            bool notSiteBasedSecurity = !LookUpManager.Enterprise.UseSiteBasedSecurity;
            // Sets the per-licence menus; this needs licMgr, which Page_Load assigned before this
            // call.
            BuildMenuByLicense();

            // About is shown, with a culture-specific link, only when this helper returns true;
            // otherwise it is hidden.
            if (Utility.NotSiteBasedSecurityOrIsEnterpriseAdmin())
            {
                string _about = "/ZENVAFENWeb/webforms/help/securityfreeabout.aspx" + "?Culture=" + Cookies.GetCookieLanguageCodePreference();
                about.HRef = _about;
                about.Visible = true;
            }
            else
            {
                about.Visible = false;
            }
            // The documentation link is set in every case and points to the same help page as the
            // top-menu help link.
            string _doc = "/ZENVAFENWeb/webforms/help/securityfreehelp.aspx" + "?Culture=" + Cookies.GetCookieLanguageCodePreference();
            documentation.HRef = _doc;
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Each top-level menu's visibility is a combination of licence flags, session role rights
        /// and site-based security. The non-short-circuit operators read every flag in each
        /// expression. Some submenus are then refined by the Build helpers.
        /// </summary>
        private void BuildMenuByLicense()
        {
            // The voice menu needs a voice or a Business Reporter licence. BuildVoiceReportMenu
            // then decides which of its items appear.
            voiceMenu.Visible = licMgr.IsLicensedForVoice | licMgr.IsLicensedForBusinessReporter;
            if (voiceMenu.Visible == true)
            {
                BuildVoiceReportMenu();
            }

            // Without MCC the MCC menu is hidden, and TurnOffMCCMenu also hides the email, chat,
            // SMS and open-media menus.
            mccMenu.Visible = licMgr.IsLicensedForMCC;
            if (!licMgr.IsLicensedForMCC)
            {
                TurnOffMCCMenu();
            }

            // IVR items other than ports are refined in BuildIVRReportingMenu only when the IVR
            // menu is shown.
            ivrMenu.Visible = licMgr.IsLicensedForIVR;
            if (licMgr.IsLicensedForIVR)
            {
                BuildIVRReportingMenu();
            }

            wfsMenu.Visible = licMgr.IsLicensedForWorkforceScheduling;

            // Site-based security turned on hides call accounting, traffic, lifecycle, CDR, admin,
            // custom and flexible reporting, whatever the licences say.
            bool notSiteBasedSecurity = !LookUpManager.Enterprise.UseSiteBasedSecurity;

            // Call accounting needs a supervisor licence, call accounting and ElderixCC licences,
            // and no site-based security, all four together.
            bool callAccountingMenuItem = (supervisorLicType != EmployeeSupervisorLicenseType.None) & licMgr.IsLicensedForCallAccounting & notSiteBasedSecurity & licMgr.IsLicensedForElderixCC;

            callAccountingMenu.Visible = callAccountingMenuItem;
            if (callAccountingMenuItem)
            {
                BuildCostingMenu();
            }

            // Worked example: traffic and ElderixCC licensed, no site-based security, but SIPCC
            // licensed gives false, because SIPCC alone hides traffic reporting.
            trafficMenu.Visible = licMgr.IsLicensedForTrafficReporting & licMgr.IsLicensedForElderixCC & notSiteBasedSecurity & !licMgr.IsLicensedForSIPCC;
            // Workflow is shown when either MCC or IVR is licensed.
            workflowMenu.Visible = licMgr.IsLicensedForMCC | licMgr.IsLicensedForIVR;
            // Lifecycle also needs the session role's lifecycle-report right on top of the same
            // licence and security conditions as traffic, apart from the traffic licence.
            menuLifecycle.Visible = LoginHelper.GetSessionSecurityRolePropertiesFromSession().MayAccessLifeCycleReports & licMgr.IsLicensedForElderixCC & notSiteBasedSecurity & !licMgr.IsLicensedForSIPCC;
            // CDR needs no site-based security, one of the licences checked in ShouldEnableCDR,
            // and the role's CDR-report right.
            menuCDR.Visible = notSiteBasedSecurity & ShouldEnableCDR() & LoginHelper.GetSessionSecurityRolePropertiesFromSession().MayAccessCDRReports;
            menuAdmin.Visible = notSiteBasedSecurity & !licMgr.IsLicensedForSIPCC;
            menuCustom.Visible = LicenseHelper.IsLicensedForCustomReports() & notSiteBasedSecurity & !licMgr.IsLicensedForSIPCC;
            // Flexible reporting needs both its own licence and the voice licence.
            menuFlex.Visible = (LicenseHelper.IsLicensedForFlexibleReporting() & licMgr.IsLicensedForVoice) && notSiteBasedSecurity;

            // Under Windows authentication the change-password item is hidden; otherwise its
            // markup visibility is left as it is.
            if (LookUpManager.Enterprise.AuthenticationType == AuthenticationType.Windows)
            {
                myPassword.Visible = false;
            }

        }

        /// <summary>
        /// Worked example: with only a Business Reporter licence, the queue, extension and trunk
        /// items show. Agent, DNIS, account codes and employee are hidden because voice is
        /// unlicensed, and team and forecasting are hidden because ElderixCC is absent.
        /// </summary>
        private void BuildVoiceReportMenu()
        {
            voiceMenu.Visible = true;

            if (licMgr.IsLicensedForVoice | licMgr.IsLicensedForBusinessReporter)
            {
                // The queue report is the one item every voice-menu licence combination gets.
                voiceQueue.Visible = true;

                voiceAgent.Visible = licMgr.IsLicensedForVoice;
                voiceDnis.Visible = licMgr.IsLicensedForVoice;
                voiceAccountCodes.Visible = licMgr.IsLicensedForVoice;
                voiceEmployee.Visible = licMgr.IsLicensedForVoice;

                // Extension and trunk reports need ElderixCC or Business Reporter.
                voiceExtension.Visible = licMgr.IsLicensedForElderixCC | licMgr.IsLicensedForBusinessReporter;
                voiceTrunk.Visible = licMgr.IsLicensedForElderixCC | licMgr.IsLicensedForBusinessReporter;
                // Team and forecasting need ElderixCC. A Business Reporter licence hides them unless
                // voice is also licensed; for example, ElderixCC with Business Reporter only gives
                // false. Forecasting is also hidden in the workgroup edition.
                voiceTeam.Visible = licMgr.IsLicensedForElderixCC & (!licMgr.IsLicensedForBusinessReporter | licMgr.IsLicensedForVoice);
                voiceForecasting.Visible = licMgr.IsLicensedForElderixCC & !licMgr.IsWorkgroupEdition & (!licMgr.IsLicensedForBusinessReporter | licMgr.IsLicensedForVoice);
            }
        }

        /// <summary>
        /// Enable cdr if licensed for email, open media, chat or sip
        /// </summary>
        /// <returns>Whether to enable CDR or not.</returns>
        private bool ShouldEnableCDR()
        {
            // Worked example: a chat licence alone returns true; with none of the four licences
            // the result stays false, and BuildMenuByLicense hides CDR.
            bool enable = false;
            if (licMgr.IsLicensedForEmail || licMgr.IsLicensedForOpenMedia || licMgr.IsLicensedForChat || licMgr.IsLicensedForSIPCC)
            {
                enable = true;
            }

            return enable;
        }

        private static bool NotTenantingAndEnterpriseAdmin()
        {
            bool enterpriseAdmin = ((LoginHelper.GetAssociatedSiteId() == Guid.Empty) || (LoginHelper.GetSessionSecurityRoleId() == Guid.Parse("a555aa3b-71db-4bee-93bd-871a45322d36")));
            return enterpriseAdmin;
        }

        /// <summary>
        /// Runs only when the call accounting menu is shown. Without the subscriber licence it
        /// hides the carrier-subscriber item and the subscriber submenu; otherwise it leaves both
        /// as the markup declares them.
        /// </summary>
        private void BuildCostingMenu()
        {
            if (!(licMgr.IsLicensedForCallAccountingSubscriber))
            {
                caCarrierSubscriber.Visible = false;
            }
            if (!(licMgr.IsLicensedForCallAccountingSubscriber))
            {
                caSubscriberMenu.Visible = false;
            }
        }

        private void BuildIVRReportingMenu()
        {
            // IVR callbacks and DNIS entries need ElderixCC or SIPCC on top of the IVR licence.
            ivrCallbacks.Visible = licMgr.IsLicensedForElderixCC | licMgr.IsLicensedForSIPCC;
            ivrDnis.Visible = licMgr.IsLicensedForElderixCC | licMgr.IsLicensedForSIPCC;
        }

        private void TurnOffVoiceMenuItems()
        {
            voiceMenu.Visible = false;
            voiceAgent.Visible = false;
            voiceAccountCodes.Visible = false;
            voiceDnis.Visible = false;
            voiceEmployee.Visible = false;
            voiceExtension.Visible = false;
            voiceForecasting.Visible = false;
            voiceQueue.Visible = false;
            voiceTeam.Visible = false;
            voiceTrunk.Visible = false;
        }

        /// <summary>
        /// Called only when MCC is not licensed, so each assignment writes false and hides that
        /// channel menu.
        /// </summary>
        private void TurnOffMCCMenu()
        {
            emailMenu.Visible = licMgr.IsLicensedForMCC;
            chatMenu.Visible = licMgr.IsLicensedForMCC;
            smsMenu.Visible = licMgr.IsLicensedForMCC;
            openMediaMenu.Visible = licMgr.IsLicensedForMCC;
        }
        #endregion

    }
}
