/*
 * Collects the settings for a standard report on DNIS devices or DNIS device groups and, on
 * submit, queues one or more report requests before redirecting to a confirmation page. The host
 * page sets ReportIdentifier, DeviceType and EnableInterval. Page_Load then fills every list on
 * the first request and restores earlier choices from cookies. Two change handlers keep the
 * mail-distribution inputs consistent with each other, and server and client validators check the
 * dates and contact choices. btnSubmit_ServerClick turns the form into ReportStandard objects,
 * either one per selected device or one per day of the range, and then calls Update once. It also
 * saves the day and interval choices back to cookies for the next visit.
 */
using jaltaRen.Contact.Data;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Data;
using jaltaRen.Security;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DalvoRia
{
    /// <summary>
    /// Plain instance fields keep no value between requests. The host must therefore set
    /// ReportIdentifier and DeviceType on the postback too, because btnSubmit_ServerClick reads
    /// them on that postback.
    /// </summary>
    public class CustomDNISReports : UserControl
    {
        private jaltaRen.Lookup.ReportIndentifiers m_eReportID;
        private jaltaRen.Lookup.DeviceTypes m_eDeviceType;
        private bool m_bEnableInterval;
        private bool m_bIsRunOnDemandReport;

        /// <summary>
        /// Handlers are wired here rather than with AutoEventWireup. MyServerValidator is created
        /// per control instance, so error messages appended to it last only for the current
        /// request.
        /// </summary>
        public CustomDNISReports()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
            MyServerValidator = new PFServerSideValidator();
        }

        /// <summary>
        /// The two tab captions are filled from resource strings in SetUpFormLanguage.
        /// </summary>
        protected global::Microsoft.Web.UI.WebControls.Tab tab1;
        protected global::Microsoft.Web.UI.WebControls.Tab tab2;

        private global::Microsoft.Web.UI.WebControls.TabStrip _tsHoriz;

        protected global::Microsoft.Web.UI.WebControls.TabStrip tsHoriz
        {
            get
            {
                return _tsHoriz;
            }
            set
            {
                _tsHoriz = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnDNIS;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDNIS
        {
            get
            {
                return _spnDNIS;
            }
            set
            {
                _spnDNIS = value;
            }
        }

        private global::System.Web.UI.WebControls.ListBox _cboDNIS;

        protected global::System.Web.UI.WebControls.ListBox cboDNIS
        {
            get
            {
                return _cboDNIS;
            }
            set
            {
                _cboDNIS = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnDaysToInclude;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude
        {
            get
            {
                return _spnDaysToInclude;
            }
            set
            {
                _spnDaysToInclude = value;
            }
        }

        private global::System.Web.UI.WebControls.CheckBoxList _listChkDays;

        protected global::System.Web.UI.WebControls.CheckBoxList listChkDays
        {
            get
            {
                return _listChkDays;
            }
            set
            {
                _listChkDays = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartDate;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate
        {
            get
            {
                return _spnStartDate;
            }
            set
            {
                _spnStartDate = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndDate;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate
        {
            get
            {
                return _spnEndDate;
            }
            set
            {
                _spnEndDate = value;
            }
        }

        private global::DualModeDateSelector _DualModeDateSelectorStart;

        protected global::DualModeDateSelector DualModeDateSelectorStart
        {
            get
            {
                return _DualModeDateSelectorStart;
            }
            set
            {
                _DualModeDateSelectorStart = value;
            }
        }

        private global::DualModeDateSelector _DualModeDateSelectorEnd;

        protected global::DualModeDateSelector DualModeDateSelectorEnd
        {
            get
            {
                return _DualModeDateSelectorEnd;
            }
            set
            {
                _DualModeDateSelectorEnd = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartHour;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour
        {
            get
            {
                return _spnStartHour;
            }
            set
            {
                _spnStartHour = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndHour;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour
        {
            get
            {
                return _spnEndHour;
            }
            set
            {
                _spnEndHour = value;
            }
        }

        private global::System.Web.UI.WebControls.DropDownList _cboStartInterval;

        protected global::System.Web.UI.WebControls.DropDownList cboStartInterval
        {
            get
            {
                return _cboStartInterval;
            }
            set
            {
                _cboStartInterval = value;
            }
        }

        private global::System.Web.UI.WebControls.DropDownList _cboEndInterval;

        protected global::System.Web.UI.WebControls.DropDownList cboEndInterval
        {
            get
            {
                return _cboEndInterval;
            }
            set
            {
                _cboEndInterval = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnPeriodInterval;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnPeriodInterval
        {
            get
            {
                return _spnPeriodInterval;
            }
            set
            {
                _spnPeriodInterval = value;
            }
        }

        private global::System.Web.UI.WebControls.RadioButtonList _rdoReportPeriodInteval;

        protected global::System.Web.UI.WebControls.RadioButtonList rdoReportPeriodInteval
        {
            get
            {
                return _rdoReportPeriodInteval;
            }
            set
            {
                _rdoReportPeriodInteval = value;
            }
        }

        private global::Microsoft.Web.UI.WebControls.PageView _pvBasic;

        protected global::Microsoft.Web.UI.WebControls.PageView pvBasic
        {
            get
            {
                return _pvBasic;
            }
            set
            {
                _pvBasic = value;
            }
        }

        private global::System.Web.UI.WebControls.CheckBox _chkPerDay;

        protected global::System.Web.UI.WebControls.CheckBox chkPerDay
        {
            get
            {
                return _chkPerDay;
            }
            set
            {
                _chkPerDay = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnOutputLanguage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage
        {
            get
            {
                return _spnOutputLanguage;
            }
            set
            {
                _spnOutputLanguage = value;
            }
        }

        private global::System.Web.UI.WebControls.DropDownList _cboOutputLanguage;

        protected global::System.Web.UI.WebControls.DropDownList cboOutputLanguage
        {
            get
            {
                return _cboOutputLanguage;
            }
            set
            {
                _cboOutputLanguage = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnExcelDistribution;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnExcelDistribution
        {
            get
            {
                return _spnExcelDistribution;
            }
            set
            {
                _spnExcelDistribution = value;
            }
        }

        private global::System.Web.UI.WebControls.CheckBox _chkExcelMail;

        /// <summary>
        /// The setter moves the CheckedChanged handler from the old control to the new one.
        /// Delegates built from the same method on the same instance compare equal, so -= removes
        /// the subscription that the previous set added.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chkExcelMail
        {
            get
            {
                return _chkExcelMail;
            }
            set
            {
                EventHandler eventHandler = new EventHandler(chkExcelMail_CheckedChanged);
                if (_chkExcelMail != null)
                {
                    _chkExcelMail.CheckedChanged -= eventHandler;
                }

                _chkExcelMail = value;
                if (_chkExcelMail != null)
                {
                    _chkExcelMail.CheckedChanged += eventHandler;
                }
            }
        }

        private global::System.Web.UI.WebControls.CheckBoxList _MailToContactsOptionList;

        /// <summary>
        /// The setter uses the same detach-then-attach pattern as chkExcelMail, so
        /// SelectedIndexChanged reaches MailToContactsOptionList_SelectedIndexChanged on whichever
        /// list instance is current.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBoxList MailToContactsOptionList
        {
            get
            {
                return _MailToContactsOptionList;
            }
            set
            {
                EventHandler eventHandler = new EventHandler(MailToContactsOptionList_SelectedIndexChanged);
                if (_MailToContactsOptionList != null)
                {
                    _MailToContactsOptionList.SelectedIndexChanged -= eventHandler;
                }

                _MailToContactsOptionList = value;
                if (_MailToContactsOptionList != null)
                {
                    _MailToContactsOptionList.SelectedIndexChanged += eventHandler;
                }
            }
        }

        private global::System.Web.UI.WebControls.DropDownList _cboContactGroups;

        protected global::System.Web.UI.WebControls.DropDownList cboContactGroups
        {
            get
            {
                return _cboContactGroups;
            }
            set
            {
                _cboContactGroups = value;
            }
        }

        private global::System.Web.UI.WebControls.DropDownList _cboContacts;

        protected global::System.Web.UI.WebControls.DropDownList cboContacts
        {
            get
            {
                return _cboContacts;
            }
            set
            {
                _cboContacts = value;
            }
        }

        private global::System.Web.UI.WebControls.TextBox _txtSpecifyEmailAddress;

        protected global::System.Web.UI.WebControls.TextBox txtSpecifyEmailAddress
        {
            get
            {
                return _txtSpecifyEmailAddress;
            }
            set
            {
                _txtSpecifyEmailAddress = value;
            }
        }

        private global::System.Web.UI.WebControls.CheckBox _chkExcelprint;

        protected global::System.Web.UI.WebControls.CheckBox chkExcelprint
        {
            get
            {
                return _chkExcelprint;
            }
            set
            {
                _chkExcelprint = value;
            }
        }

        private global::Microsoft.Web.UI.WebControls.PageView _pvAdvanced;

        protected global::Microsoft.Web.UI.WebControls.PageView pvAdvanced
        {
            get
            {
                return _pvAdvanced;
            }
            set
            {
                _pvAdvanced = value;
            }
        }

        private global::Microsoft.Web.UI.WebControls.MultiPage _mpHoriz;

        protected global::Microsoft.Web.UI.WebControls.MultiPage mpHoriz
        {
            get
            {
                return _mpHoriz;
            }
            set
            {
                _mpHoriz = value;
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlInputSubmit _btnSubmit;

        /// <summary>
        /// The setter hooks ServerClick to btnSubmit_ServerClick, which is the only place reports
        /// are created.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit
        {
            get
            {
                return _btnSubmit;
            }
            set
            {
                EventHandler eventHandler = new EventHandler(btnSubmit_ServerClick);
                if (_btnSubmit != null)
                {
                    _btnSubmit.ServerClick -= eventHandler;
                }

                _btnSubmit = value;
                if (_btnSubmit != null)
                {
                    _btnSubmit.ServerClick += eventHandler;
                }
            }
        }

        private global::System.Web.UI.HtmlControls.HtmlInputReset _btnReset;

        protected global::System.Web.UI.HtmlControls.HtmlInputReset btnReset
        {
            get
            {
                return _btnReset;
            }
            set
            {
                _btnReset = value;
            }
        }

        /// <summary>
        /// Page_Load points this validator at listChkDays on every request. The assignment is not
        /// persisted, so the validator would have no list to check on a postback without it.
        /// </summary>
        private DalvoRia.PFCheckBoxListValidator _ucValWeekdays;

        protected DalvoRia.PFCheckBoxListValidator ucValWeekdays
        {
            get
            {
                return _ucValWeekdays;
            }
            set
            {
                _ucValWeekdays = value;
            }
        }

        private global::System.Web.UI.WebControls.RequiredFieldValidator _reqFieldDNISGroup;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFieldDNISGroup
        {
            get
            {
                return _reqFieldDNISGroup;
            }
            set
            {
                _reqFieldDNISGroup = value;
            }
        }

        private global::System.Web.UI.WebControls.CompareValidator _compareValidateIntervals;

        protected global::System.Web.UI.WebControls.CompareValidator compareValidateIntervals
        {
            get
            {
                return _compareValidateIntervals;
            }
            set
            {
                _compareValidateIntervals = value;
            }
        }

        private global::System.Web.UI.WebControls.CustomValidator _valContactSelection;

        protected global::System.Web.UI.WebControls.CustomValidator valContactSelection
        {
            get
            {
                return _valContactSelection;
            }
            set
            {
                _valContactSelection = value;
            }
        }

        /// <summary>
        /// Page_Load binds this validator to MailToContactsOptionList on every request.
        /// chkExcelMail_CheckedChanged switches it on and off with the mail option.
        /// </summary>
        private DalvoRia.PFCheckBoxListValidator _ucValMailOptions;

        protected DalvoRia.PFCheckBoxListValidator ucValMailOptions
        {
            get
            {
                return _ucValMailOptions;
            }
            set
            {
                _ucValMailOptions = value;
            }
        }

        private global::System.Web.UI.WebControls.CustomValidator _customValidateAllServer;

        /// <summary>
        /// The setter wires ServerValidate to customValidateDates_ServerValidate. The date check
        /// therefore runs through this validator and contributes to Page.IsValid.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator customValidateAllServer
        {
            get
            {
                return _customValidateAllServer;
            }
            set
            {
                ServerValidateEventHandler serverValidateEventHandler = new ServerValidateEventHandler(customValidateDates_ServerValidate);
                if (_customValidateAllServer != null)
                {
                    _customValidateAllServer.ServerValidate -= serverValidateEventHandler;
                }

                _customValidateAllServer = value;
                if (_customValidateAllServer != null)
                {
                    _customValidateAllServer.ServerValidate += serverValidateEventHandler;
                }
            }
        }

        private global::System.Web.UI.WebControls.ValidationSummary _ValidationSummary1;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1
        {
            get
            {
                return _ValidationSummary1;
            }
            set
            {
                _ValidationSummary1 = value;
            }
        }

        //Profile is not available automatically in usercontrols. Add this property for convenience.
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        //ApplicationInstance is not available by default. Create this Property as a wrapper.
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Gathers the header and error text for the date check. customValidateDates_ServerValidate
        /// copies its ErrorMessage onto customValidateAllServer.
        /// </summary>
        protected PFServerSideValidator MyServerValidator;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// The InitializeComponent body is empty, so Init does no work beyond this call.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Any int is cast to the enum without a range check and is copied onto every
        /// ReportStandard built on submit.
        /// </summary>
        public int ReportIdentifier
        {
            set
            {
                m_eReportID = (jaltaRen.Lookup.ReportIndentifiers)value;
            }
        }

        /// <summary>
        /// Decides which DNIS query BindDNIS runs and which caption SetUpFormLanguage shows. Every
        /// value other than DNISDevice takes the group query.
        /// </summary>
        public int DeviceType
        {
            set
            {
                m_eDeviceType = (jaltaRen.Lookup.DeviceTypes)value;
            }
        }

        /// <summary>
        /// Read only on the first request, when Page_Load passes it to SetIntervalEnabled. On later
        /// requests the enabled state comes from the control itself.
        /// </summary>
        public bool EnableInterval
        {
            set
            {
                m_bEnableInterval = value;
            }
        }

        /// <summary>
        /// Validator targets are set before the IsPostBack check because they are needed on every
        /// request, including the submit postback that validates.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            ucValMailOptions.CheckBoxList = MailToContactsOptionList;
            ucValWeekdays.CheckBoxList = listChkDays;

            // Binding runs only on the first request. Postbacks keep the list items and selections
            // in view state, and rebinding would discard the user's choices.
            if (!IsPostBack)
            {
                SetIntervalEnabled(m_bEnableInterval);
                BindAllIntervals();

                // Runs after BindAllIntervals, so both combos already hold their items when they
                // are handed over for cookie restoration.
                ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);

                BindOutputLanguages();

                BindDNIS();
                BindContactGroups();

                BindReportPeriodInterval();

                // set the selected output language
                Utility.SetSelectedOutputLanguage(cboOutputLanguage);

                // SetUpFormLanguage ends with BindWeekDays, which checks every day. The cookie
                // restore below must come after it, or the saved day choices would be overwritten.
                SetUpFormLanguage();

                // get previously saved values for day of week to include
                Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
            }

            // Runs on postbacks as well, because a registered client script block has to be
            // registered again on each request to be rendered.
            WriteClientScript();
        }

        /// <summary>
        /// Toggles only the period radio list. BindReportPeriodInterval still preselects its first
        /// item, so a value exists for submit even when the list is disabled.
        /// </summary>
        private void SetIntervalEnabled(bool bValue)
        {
            rdoReportPeriodInteval.Enabled = bValue;
        }

        /// <summary>
        /// Uses a ListControl local because Utility.BindData takes it by ref, then casts the result
        /// back to DropDownList. Both lists are limited to the session user's entries. The change
        /// handlers later look up an item with value "0" in each list and select it, so each bound
        /// list must include such an item.
        /// </summary>
        private void BindContactGroups()
        {
            EmailContactGroup objContactGroup = new EmailContactGroup(SiteConfig.getConnectionString());
            EmailContact objContact = new EmailContact(SiteConfig.getConnectionString());

            ListControl listControl = cboContactGroups;
            DataTable dataTable = objContactGroup.getAll(LoginHelper.GetSessionUserKey(), false);
            Utility.BindData(ref listControl, ref dataTable, true, Resources.ZENVAFENWebstrings._2042);
            cboContactGroups = (DropDownList)listControl;

            listControl = cboContacts;

            dataTable = objContact.getAll(LoginHelper.GetSessionUserKey(), false);
            Utility.BindData(ref listControl, ref dataTable, true, Resources.ZENVAFENWebstrings._2043);
            cboContacts = (DropDownList)listControl;
        }

        /// <summary>
        /// Both interval combos share one data source and offer the same choices. Submit converts
        /// their selected values to int and casts them to TimeIntervals.
        /// </summary>
        private void BindAllIntervals()
        {
            var allTimeIntervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());

            cboStartInterval.DataSource = allTimeIntervals;
            cboEndInterval.DataSource = allTimeIntervals;

            cboStartInterval.DataBind();
            cboEndInterval.DataBind();
        }

        /// <summary>
        /// Only a text field is set, so each item's value equals its text. Submit reads Items[0] to
        /// Items[6] by position as Sunday to Saturday, so the lookup must return seven days in that
        /// order. Fewer items would make the indexing throw on submit.
        /// </summary>
        private void BindWeekDays()
        {
            listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();

            listChkDays.DataTextField = "WeekDayName";
            listChkDays.TextAlign = TextAlign.Right;
            listChkDays.RepeatDirection = RepeatDirection.Horizontal;

            listChkDays.DataBind();

            // Starts with every day included. On the first request Page_Load then applies any
            // saved cookie string over these checks.
            Utility.CheckAllCheckBoxesForList(listChkDays);
        }

        /// <summary>
        /// Binds through DefaultView so the Sort expression takes effect. Submit parses each
        /// selected item's Value with new Guid, so the bound values must be GUID strings.
        /// </summary>
        private void BindDNIS()
        {
            DataTable allDNIS;
            // Single devices are ordered by FKNode and then Reporting. Groups are ordered by
            // FullDeviceName. Both queries are scoped to the security role key taken from the
            // session.
            if (m_eDeviceType == jaltaRen.Lookup.DeviceTypes.DNISDevice)
            {
                allDNIS = jaltaRen.Security.Utility.GetDNISForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.DNKey);
                allDNIS.DefaultView.Sort = "FKNode, Reporting";

                cboDNIS.DataSource = allDNIS.DefaultView;
            }
            else
            {
                // If group, Get the DNIS Groups for the security role
                //for the given security role, pull all the device groups for the role including groups attached to folders contained this role	
                allDNIS = jaltaRen.Security.Utility.GetDNISGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.DNKey);
                allDNIS.DefaultView.Sort = "FullDeviceName";

                cboDNIS.DataSource = allDNIS.DefaultView;
            }

            cboDNIS.DataBind();
        }

        /// <summary>
        /// Submit converts the selected value to int and casts it to Languages, so the bound values
        /// must be numeric.
        /// </summary>
        private void BindOutputLanguages()
        {
            cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
            cboOutputLanguage.DataBind();
        }

        /// <summary>
        /// Public and callable on its own. Because it finishes with BindWeekDays, each call rebinds
        /// the day list and checks every day again. It writes Items[0], Items[1] and Items[3] of
        /// MailToContactsOptionList, so that list must hold at least four items. Index 2 keeps its
        /// declared text.
        /// </summary>
        public void SetUpFormLanguage()
        {
            MailToContactsOptionList.Items[0].Text = Resources.ZENVAFENWebstrings._2021;
            MailToContactsOptionList.Items[1].Text = Resources.ZENVAFENWebstrings._2019;
            MailToContactsOptionList.Items[3].Text = Resources.ZENVAFENWebstrings._2020;

            ucValMailOptions.ErrorMessage = Resources.ZENVAFENWebstrings._2205;
            valContactSelection.ErrorMessage = Resources.ZENVAFENWebstrings._206;

            chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;

            tab1.Text = Resources.ZENVAFENWebstrings._659;
            tab2.Text = Resources.ZENVAFENWebstrings._660;

            btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
            btnReset.Value = Resources.ZENVAFENWebstrings._81;

            spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._226;
            spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._227;
            spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;

            spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._87;
            spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;

            // A DeviceType that is neither DNISDevice nor DNISDeviceGroup leaves the DNIS caption
            // as it is in markup.
            if (m_eDeviceType == jaltaRen.Lookup.DeviceTypes.DNISDevice)
                spnDNIS.InnerHtml = Resources.ZENVAFENWebstrings._106;
            else if (m_eDeviceType == jaltaRen.Lookup.DeviceTypes.DNISDeviceGroup)
                spnDNIS.InnerHtml = Resources.ZENVAFENWebstrings._107;

            spnExcelDistribution.InnerHtml = Resources.ZENVAFENWebstrings._292;
            chkExcelMail.Text = Resources.ZENVAFENWebstrings._293;
            chkExcelprint.Text = Resources.ZENVAFENWebstrings._294;

            reqFieldDNISGroup.ErrorMessage = Resources.ZENVAFENWebstrings._311;
            compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;

            ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
            ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;

            // Runs last, so the weekday items are rebuilt after all captions and validator
            // messages have been set.
            BindWeekDays();
        }

        /// <summary>
        /// Item values are the Pkey column, which submit converts to int. Selecting Items[0]
        /// guarantees that SelectedItem is not null on submit, but it throws if the lookup returns
        /// no rows.
        /// </summary>
        private void BindReportPeriodInterval()
        {
            rdoReportPeriodInteval.DataSource = LookupHelper.getAllReportPeriodIntervals(false);

            rdoReportPeriodInteval.DataValueField = "Pkey";
            rdoReportPeriodInteval.DataTextField = "ShortDescription";

            rdoReportPeriodInteval.DataBind();
            rdoReportPeriodInteval.Items[0].Selected = true;
        }

        /// <summary>
        /// Compares only the calendar dates, so the time of day never matters. For example, a start
        /// on day 5 and an end on day 3 gives CompareTo == 1, the message is appended and the
        /// validator fails. Equal days give 0 and pass. ErrorMessage is copied even when the check
        /// passes.
        /// </summary>
        private void customValidateDates_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            bool valid = true;

            // Sets the header on each validation so the summary text is present whenever a message
            // is appended below.
            MyServerValidator.HeaderText = ResourceHelper.getResString(241);

            if (DualModeDateSelectorStart.SelectedDate.Date.CompareTo(DualModeDateSelectorEnd.SelectedDate.Date) == 1)
            {
                MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
                valid = false;
            }

            customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
            args.IsValid = valid;
        }


        /// <summary>
        /// Nothing is queued unless every enabled validator passed. The mail validators are
        /// disabled by chkExcelMail_CheckedChanged while mail distribution is off.
        /// </summary>
        private void btnSubmit_ServerClick(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                jaltaRen.BAL.Client.ReportingServices.ReportStandard objReport;
                string strRedirectURLString;

                //Check to see if a report per day is needed. 
                if (!chkPerDay.Checked)
                {
                    //Get all selected DNIS
                    foreach (ListItem li in cboDNIS.Items)
                    {
                        if (li.Selected)
                        {
                            objReport = new jaltaRen.BAL.Client.ReportingServices.ReportStandard();

                            objReport.ReportIdentifier = m_eReportID;
                            objReport.DeviceType = (jaltaRen.BAL.DeviceTypes)m_eDeviceType;

                            // The device key is parsed from the item value, and a value that is
                            // not a GUID throws here.
                            objReport.DeviceKey = new System.Guid(li.Value);

                            objReport.StartDate = DualModeDateSelectorStart.SelectedDate;
                            objReport.EndDate = DualModeDateSelectorEnd.SelectedDate;

                            // The end interval becomes HighTimeIntervalKey and the start interval
                            // becomes LowTimeIntervalKey, which is set further down.
                            objReport.HighTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cboEndInterval.SelectedItem.Value));
                            objReport.ReportPeriodIntervalKey = (jaltaRen.BAL.PeriodIntervals)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(rdoReportPeriodInteval.SelectedItem.Value));

                            // The seven flags map list positions 0 to 6 to Sunday through
                            // Saturday, matching the order BindWeekDays binds.
                            objReport.IncludeDataForSun = listChkDays.Items[0].Selected;
                            objReport.IncludeDataForMon = listChkDays.Items[1].Selected;
                            objReport.IncludeDataForTue = listChkDays.Items[2].Selected;
                            objReport.IncludeDataForWed = listChkDays.Items[3].Selected;
                            objReport.IncludeDataForThu = listChkDays.Items[4].Selected;
                            objReport.IncludeDataForFri = listChkDays.Items[5].Selected;
                            objReport.IncludeDataForSat = listChkDays.Items[6].Selected;

                            objReport.OutputLanguageKey = (jaltaRen.Lookup.Languages)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value));
                            objReport.LowTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cboStartInterval.SelectedItem.Value));
                            objReport.UserKey = LoginHelper.GetSessionUserKey();

                            objReport.ExcelDistPrintOut = chkExcelprint.Checked;
                            objReport.ExcelDistIncludeChart = false;

                            if (chkExcelMail.Checked)
                            {
                                // The group and contact lists keep "0" as the entry for no choice,
                                // which is stored as an empty key instead of being parsed as a
                                // Guid.
                                objReport.ExcelDistMailGroupKey = cboContactGroups.SelectedItem.Value == "0" ? System.Guid.Empty : new Guid(cboContactGroups.SelectedItem.Value);
                                objReport.ExcelDistMailContactKey = cboContacts.SelectedValue == "0" ? System.Guid.Empty : new Guid(cboContacts.SelectedValue);
                                objReport.ExcelDistEmailSpecifiedAddress = txtSpecifyEmailAddress.Text;
                                objReport.ExcelMailStateKey = jaltaRen.Lookup.States.Pending;
                            }
                            else
                            {
                                // With mail distribution off, the keys and address are cleared and
                                // the mail state is MarkedForDelete instead of Pending. Print-out
                                // is still taken from chkExcelprint.
                                objReport.ExcelDistMailGroupKey = System.Guid.Empty;
                                objReport.ExcelDistMailContactKey = System.Guid.Empty;
                                objReport.ExcelDistEmailSpecifiedAddress = string.Empty;
                                objReport.ExcelMailStateKey = jaltaRen.Lookup.States.MarkedForDelete;
                            }

                            jaltaRen.BAL.Client.ReportingServices.ReportStandard.Add(objReport);
                        }
                    }
                }
                else
                {
                    //For per day reports, get all dates within the range.
                    DateTime dtCurDate = DualModeDateSelectorStart.SelectedDate.Date;

                    // The end date is compared without its time part, so the last day is always
                    // included. A start after the end would run the loop zero times.
                    while (DateTime.Compare(dtCurDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) <= 0)
                    {
                        objReport = new jaltaRen.BAL.Client.ReportingServices.ReportStandard();

                        objReport.ReportIdentifier = m_eReportID;
                        objReport.DeviceType = (jaltaRen.BAL.DeviceTypes)m_eDeviceType;

                        //DNIS Groups are allowed to go down one level to all the sub DNIS. In this case, the cboDNIS.SelectedItem is only going to have one item.
                        objReport.DeviceKey = new System.Guid(cboDNIS.SelectedItem.Value);

                        objReport.StartDate = dtCurDate;
                        objReport.EndDate = dtCurDate;

                        objReport.HighTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cboEndInterval.SelectedItem.Value));
                        objReport.ReportPeriodIntervalKey = (jaltaRen.BAL.PeriodIntervals)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(rdoReportPeriodInteval.SelectedItem.Value));

                        objReport.IncludeDataForSun = listChkDays.Items[0].Selected;
                        objReport.IncludeDataForMon = listChkDays.Items[1].Selected;
                        objReport.IncludeDataForTue = listChkDays.Items[2].Selected;
                        objReport.IncludeDataForWed = listChkDays.Items[3].Selected;
                        objReport.IncludeDataForThu = listChkDays.Items[4].Selected;
                        objReport.IncludeDataForFri = listChkDays.Items[5].Selected;
                        objReport.IncludeDataForSat = listChkDays.Items[6].Selected;

                        objReport.OutputLanguageKey = (jaltaRen.Lookup.Languages)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value));
                        objReport.LowTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cboStartInterval.SelectedItem.Value));
                        objReport.UserKey = LoginHelper.GetSessionUserKey();

                        objReport.ExcelDistPrintOut = chkExcelprint.Checked;
                        objReport.ExcelDistIncludeChart = false;

                        if (chkExcelMail.Checked)
                        {
                            // Applies the same "0"-to-empty-key rule as the per-device branch.
                            // Both branches must be kept identical when the mail fields change.
                            objReport.ExcelDistMailGroupKey = cboContactGroups.SelectedItem.Value == "0" ? System.Guid.Empty : new Guid(cboContactGroups.SelectedItem.Value);
                            objReport.ExcelDistMailContactKey = cboContacts.SelectedValue == "0" ? System.Guid.Empty : new Guid(cboContacts.SelectedValue);
                            objReport.ExcelDistEmailSpecifiedAddress = txtSpecifyEmailAddress.Text;
                            objReport.ExcelMailStateKey = jaltaRen.Lookup.States.Pending;
                        }
                        else
                        {
                            objReport.ExcelDistMailGroupKey = System.Guid.Empty;
                            objReport.ExcelDistMailContactKey = System.Guid.Empty;
                            objReport.ExcelDistEmailSpecifiedAddress = string.Empty;
                            objReport.ExcelMailStateKey = jaltaRen.Lookup.States.MarkedForDelete;
                        }

                        jaltaRen.BAL.Client.ReportingServices.ReportStandard.Add(objReport);

                        // Advancing by one day steps dtCurDate through every date, including month
                        // and year boundaries, until it passes the end date.
                        dtCurDate = dtCurDate.AddDays(1);
                    }
                }

                // Called once after every Add, so all reports from one submit are handled in a
                // single Update call.
                jaltaRen.BAL.Client.ReportingServices.ReportStandard.Update();

                // The day and interval choices are saved only after a valid submit. These cookies
                // are what Page_Load restores on the next first request.
                Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(listChkDays));

                // save option to cookie for next time this page is visited
                ReportHelper.WriteCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);

                // The current URL is encoded and appended as redirecturl. Passing false to
                // Redirect leaves the response running instead of ending the request right away.
                strRedirectURLString = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
                Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + strRedirectURLString, false);
            }
        }

        /// <summary>
        /// Enabling mail selects option 0 (contact groups) and clears the contact and address
        /// inputs. Disabling it also resets the group combo and turns off both mail validators, so
        /// Page.IsValid ignores the mail rules. The enabled state of cboContacts and
        /// txtSpecifyEmailAddress is left to MailToContactsOptionList_SelectedIndexChanged.
        /// </summary>
        private void chkExcelMail_CheckedChanged(object sender, EventArgs e)
        {
            MailToContactsOptionList.Enabled = chkExcelMail.Checked;

            if(chkExcelMail.Checked)
            {
                MailToContactsOptionList.Items[0].Selected = true;
                cboContactGroups.Enabled = true;

                // The current selection is cleared before the "0" item is selected, because a
                // DropDownList fails to render with more than one item selected.
                if (cboContacts.SelectedItem != null)
                    cboContacts.SelectedItem.Selected = false;
                // FindByValue returns null when no "0" item exists, so this line needs the entry
                // that BindContactGroups binds.
                cboContacts.Items.FindByValue("0").Selected = true;

                txtSpecifyEmailAddress.Text = string.Empty;

                ucValMailOptions.Enabled = true;
                valContactSelection.Enabled = true;
            }
            else
            {
                MailToContactsOptionList.Items[0].Selected = true;
                cboContactGroups.Enabled = false;

                if (cboContacts.SelectedItem != null)
                    cboContacts.SelectedItem.Selected = false;
                cboContacts.Items.FindByValue("0").Selected = true;

                if (cboContactGroups.SelectedItem != null)
                    cboContactGroups.SelectedItem.Selected = false;
                cboContactGroups.Items.FindByValue("0").Selected = true;

                txtSpecifyEmailAddress.Text = string.Empty;

                ucValMailOptions.Enabled = false;
                valContactSelection.Enabled = false;
            }
        }

        /// <summary>
        /// Each option index drives one input: 1 drives cboContacts, 0 drives cboContactGroups and
        /// 3 drives txtSpecifyEmailAddress. An unchecked option resets its combo to "0", or clears
        /// its text, and disables it, so submit never sends a stale key for an option that was
        /// turned off.
        /// </summary>
        protected void MailToContactsOptionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MailToContactsOptionList.Items[1].Selected)
            {
                cboContacts.Enabled = true;
            }
            else
            {
                // The "0" item is fetched before the old selection is cleared. It must exist, or
                // the Selected assignment below throws on a null item.
                ListItem list = cboContacts.Items.FindByValue("0");

                if (cboContacts.SelectedItem != null)
                    cboContacts.SelectedItem.Selected = false;

                list.Selected = true;
                cboContacts.Enabled = false;
            }

            if (MailToContactsOptionList.Items[0].Selected)
            {
                cboContactGroups.Enabled = true;
            }
            else
            {
                ListItem list = cboContactGroups.Items.FindByValue("0");

                if (cboContactGroups.SelectedItem != null)
                    cboContactGroups.SelectedItem.Selected = false;

                list.Selected = true;
                cboContactGroups.Enabled = false;
            }

            if (MailToContactsOptionList.Items[3].Selected)
            {
                txtSpecifyEmailAddress.Enabled = true;
            }
            else
            {
                txtSpecifyEmailAddress.Text = string.Empty;
                txtSpecifyEmailAddress.Enabled = false;
            }
        }

        /// <summary>
        /// Emits fnValidateContactSolution for the browser. It locates the option inputs by the
        /// list's ClientID plus the item suffixes _0, _1 and _3, matching the indexes the server
        /// handlers use. For example, with option 1 checked and cboContacts left at "0", the
        /// function sets IsValid to false and returns.
        /// </summary>
        private void WriteClientScript()
        {
            var clientScriptString = string.Empty;
            clientScriptString += "<SCRIPT Language='JavaScript'>";
            clientScriptString += "function fnValidateContactSolution(source, arguments)";
            clientScriptString += "{";
            clientScriptString += "     arguments.IsValid=true;";
            clientScriptString += " \tif(document.all." + MailToContactsOptionList.ClientID + "_0.checked)";
            clientScriptString += " \t{";
            // In JavaScript, the string "0" compared with == 0 is true, so the combo's "0" entry
            // counts as no selection.
            clientScriptString += " \t\tif(document.all." + cboContactGroups.ClientID + ".value == 0)";
            clientScriptString += " \t\t{";
            clientScriptString += " \t\t\targuments.IsValid=false;";
            clientScriptString += " \t\t\treturn;";
            clientScriptString += " \t\t}";
            clientScriptString += " \t}";
            clientScriptString += " \tif(document.all." + MailToContactsOptionList.ClientID + "_1.checked)";
            clientScriptString += " \t{";
            clientScriptString += " \t\tif(document.all." + cboContacts.ClientID + ".value == 0)";
            clientScriptString += " \t\t{";
            clientScriptString += " \t\t\targuments.IsValid=false;";
            clientScriptString += " \t\t\treturn;";
            clientScriptString += " \t\t}";
            clientScriptString += " \t}";
            clientScriptString += " \tif(document.all." + MailToContactsOptionList.ClientID + "_3.checked)";
            clientScriptString += " \t{";
            clientScriptString += " \t\tif(document.all." + txtSpecifyEmailAddress.ClientID + ".value == '')";
            clientScriptString += " \t\t{";
            clientScriptString += " \t\t\targuments.IsValid=false;";
            clientScriptString += " \t\t\treturn;";
            clientScriptString += " \t\t}";
            clientScriptString += " \t}";
            clientScriptString += " }";
            clientScriptString += "</SCRIPT>";

            // The type and key pair is fixed, so only one block with this key is rendered on a
            // page. A second instance of this control on the same page would not emit its own
            // script.
            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "valContacts", clientScriptString.ToString());
        }
    }
}
