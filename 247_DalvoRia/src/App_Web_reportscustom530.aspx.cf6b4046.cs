/*
 * Serves a request form for reports with the identifier ReportsCustom530. On first load it fills
 * the interval, language, agent-group, period and week-day controls from lookup calls, then
 * restores earlier day and interval choices from cookies. On submit, once page validation passes,
 * it builds one report per selected agent group, or one per group per day when the per-day box is
 * checked. Each report is added through the static ReportStandard.Add, and ReportStandard.Update
 * runs once after all of them. It then writes the chosen days and intervals back to cookies, so
 * the next first load restores them, and redirects to a confirmation page. A server-side check
 * rejects a start date later than the end date, and two radio buttons turn the interval comparison
 * validator on or off.
 */
#pragma warning disable 1591

namespace DalvoRia {
    
    
    /// <summary>
    /// reportscustom530 class.
    /// </summary>
    public class reportscustom530 : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState {
        
        private global::System.Web.UI.HtmlControls.HtmlTitle _titlePage;
        
        private DalvoRia.pageheader _pageheader;
        
        protected global::Microsoft.Web.UI.WebControls.Tab tab1;
        
        protected global::Microsoft.Web.UI.WebControls.Tab tab2;
        
        private global::Microsoft.Web.UI.WebControls.TabStrip _tsHoriz;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnAgentGroup;
        
        private global::System.Web.UI.WebControls.CheckBox _chkSelectAll;
        
        /// <summary>
        /// Multi-selection list of agent groups. In AddReport each selected item's value is parsed
        /// as a Guid and becomes the report's device key, so every item value must be a Guid
        /// string.
        /// </summary>
        private global::System.Web.UI.WebControls.ListBox _cboAgentGroup;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnDaysToInclude;
        
        /// <summary>
        /// Week-day checkboxes. AddReport reads items 0 to 6 by position as Sunday through
        /// Saturday, so the list must hold at least seven items in that order.
        /// </summary>
        private global::System.Web.UI.WebControls.CheckBoxList _listChkDays;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartDate;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndDate;
        
        /// <summary>
        /// Start date selector. The server date check compares its date part with the end selector,
        /// and the submit handler uses it as the first report date.
        /// </summary>
        private global::DualModeDateSelector _DualModeDateSelectorStart;
        
        /// <summary>
        /// End date selector. It is the upper bound for both the server date check and the per-day
        /// loop.
        /// </summary>
        private global::DualModeDateSelector _DualModeDateSelectorEnd;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartHour;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndHour;
        
        /// <summary>
        /// Start interval list, bound to the same table as the end list. Its selected value becomes
        /// each report's low time interval key.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList _cboStartInterval;
        
        /// <summary>
        /// End interval list. Its selected value becomes each report's high time interval key.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList _cboEndInterval;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnPeriodInterval;
        
        /// <summary>
        /// Period choices bound with Pkey values. The first item is selected at bind time, so
        /// AddReport finds a selected item on submit.
        /// </summary>
        private global::System.Web.UI.WebControls.RadioButtonList _rdoReportPeriodInteval;
        
        private global::System.Web.UI.WebControls.HyperLink _lnkReportMode;
        
        private global::System.Web.UI.WebControls.RadioButton _rdoDefault;
        
        /// <summary>
        /// When checked, ChangeIntervalValidator disables the interval comparison, and AddReport
        /// sets OverMidnight on every report.
        /// </summary>
        private global::System.Web.UI.WebControls.RadioButton _rdoOverMidnight;
        
        /// <summary>
        /// When checked, the submit handler splits the date range into single-day reports.
        /// </summary>
        private global::System.Web.UI.WebControls.CheckBox _chkPerDay;
        
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnOutputLanguage;
        
        private global::System.Web.UI.WebControls.DropDownList _cboOutputLanguage;
        
        /// <summary>
        /// Distribution control whose print flag, mail flag, contact keys and address AddReport
        /// copies onto each report.
        /// </summary>
        private DalvoRia.ReportDistributionSettings _ucMailDistribution;
        
        private global::Microsoft.Web.UI.WebControls.MultiPage _mpHoriz;
        
        private global::System.Web.UI.HtmlControls.HtmlInputSubmit _btnSubmit;
        
        private global::System.Web.UI.HtmlControls.HtmlInputReset _btnReset;
        
        /// <summary>
        /// Week-day validator. Page_Load points it at listChkDays on every request.
        /// </summary>
        private DalvoRia.PFCheckBoxListValidator _ucValWeekdays;
        
        private global::System.Web.UI.WebControls.RequiredFieldValidator _reqFieldQueue;
        
        /// <summary>
        /// Interval comparison validator. ChangeIntervalValidator switches it on and off.
        /// </summary>
        private global::System.Web.UI.WebControls.CompareValidator _compareValidateIntervals;
        
        private global::System.Web.UI.WebControls.CustomValidator _valContactSelection;
        
        /// <summary>
        /// Server validator. Its ServerValidate event runs customValidateDates_ServerValidate, and
        /// its error message is copied from MyServerValidator.
        /// </summary>
        private global::System.Web.UI.WebControls.CustomValidator _customValidateAllServer;
        
        private global::System.Web.UI.WebControls.ValidationSummary _ValidationSummary1;
        
        private global::System.Web.UI.HtmlControls.HtmlForm _Form1;
        
        private global::System.Web.UI.WebControls.LinkButton _lnkBtnToggleDist;
        
        /// <summary>
        /// Collects the header and error text for the date check. The constructor creates it once
        /// per page instance.
        /// </summary>
        protected DalvoRia.PFServerSideValidator MyServerValidator;
        
        /// <summary>
        /// Wires the lifecycle handlers so Page_Init and Page_Load run for each request. It also
        /// creates MyServerValidator before any validation event can use it.
        /// </summary>
        public reportscustom530() {
            this.Init += new System.EventHandler(this.Page_Init);
            this.Load += new System.EventHandler(this.Page_Load);
            this.MyServerValidator = new DalvoRia.PFServerSideValidator();
        }
        
        /// <summary>
        /// Gets the <see cref="reportscustom530.Profile"/> property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            // Casts the request's profile. An InvalidCastException results if the configured
            // profile is not a DefaultProfile.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Gets the <see cref="reportscustom530.ApplicationInstance"/> property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Casts the running application instance, which must be the global_asax type or
                // the cast throws.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.titlePage"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlTitle titlePage {
            get {
                return this._titlePage;
            }
            set {
                this._titlePage = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.pageheader"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual DalvoRia.pageheader pageheader {
            get {
                return this._pageheader;
            }
            set {
                this._pageheader = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.tsHoriz"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::Microsoft.Web.UI.WebControls.TabStrip tsHoriz {
            get {
                return this._tsHoriz;
            }
            set {
                this._tsHoriz = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnAgentGroup"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnAgentGroup {
            get {
                return this._spnAgentGroup;
            }
            set {
                this._spnAgentGroup = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.chkSelectAll"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkSelectAll {
            get {
                return this._chkSelectAll;
            }
            set {
                // Detaches the handler from the control being replaced before attaching it to the
                // new one. Reassigning the property therefore never leaves the handler subscribed
                // twice or still attached to a stale control, and assigning null just clears the
                // field.
                if ((this._chkSelectAll != null)) {
                    this._chkSelectAll.CheckedChanged -= new System.EventHandler(this.chkSelectAll_CheckedChanged);
                }
                this._chkSelectAll = value;
                if ((this._chkSelectAll != null)) {
                    this._chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.cboAgentGroup"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.ListBox cboAgentGroup {
            get {
                return this._cboAgentGroup;
            }
            set {
                this._cboAgentGroup = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnDaysToInclude"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude {
            get {
                return this._spnDaysToInclude;
            }
            set {
                this._spnDaysToInclude = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.listChkDays"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBoxList listChkDays {
            get {
                return this._listChkDays;
            }
            set {
                this._listChkDays = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnStartDate"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate {
            get {
                return this._spnStartDate;
            }
            set {
                this._spnStartDate = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnEndDate"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate {
            get {
                return this._spnEndDate;
            }
            set {
                this._spnEndDate = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.DualModeDateSelectorStart"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::DualModeDateSelector DualModeDateSelectorStart {
            get {
                return this._DualModeDateSelectorStart;
            }
            set {
                this._DualModeDateSelectorStart = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.DualModeDateSelectorEnd"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::DualModeDateSelector DualModeDateSelectorEnd {
            get {
                return this._DualModeDateSelectorEnd;
            }
            set {
                this._DualModeDateSelectorEnd = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnStartHour"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour {
            get {
                return this._spnStartHour;
            }
            set {
                this._spnStartHour = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnEndHour"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour {
            get {
                return this._spnEndHour;
            }
            set {
                this._spnEndHour = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.cboStartInterval"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboStartInterval {
            get {
                return this._cboStartInterval;
            }
            set {
                this._cboStartInterval = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.cboEndInterval"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboEndInterval {
            get {
                return this._cboEndInterval;
            }
            set {
                this._cboEndInterval = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnPeriodInterval"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnPeriodInterval {
            get {
                return this._spnPeriodInterval;
            }
            set {
                this._spnPeriodInterval = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.rdoReportPeriodInteval"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButtonList rdoReportPeriodInteval {
            get {
                return this._rdoReportPeriodInteval;
            }
            set {
                this._rdoReportPeriodInteval = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.lnkReportMode"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkReportMode {
            get {
                return this._lnkReportMode;
            }
            set {
                this._lnkReportMode = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.rdoDefault"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButton rdoDefault {
            get {
                return this._rdoDefault;
            }
            set {
                // Uses the same detach-then-attach pattern, so rdoDefault_CheckedChanged is
                // handled once for the currently assigned button.
                if ((this._rdoDefault != null)) {
                    this._rdoDefault.CheckedChanged -= new System.EventHandler(this.rdoDefault_CheckedChanged);
                }
                this._rdoDefault = value;
                if ((this._rdoDefault != null)) {
                    this._rdoDefault.CheckedChanged += new System.EventHandler(this.rdoDefault_CheckedChanged);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.rdoOverMidnight"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButton rdoOverMidnight {
            get {
                return this._rdoOverMidnight;
            }
            set {
                // Uses the same detach-then-attach pattern, so rdoOverMidnight_CheckedChanged
                // stays subscribed exactly once.
                if ((this._rdoOverMidnight != null)) {
                    this._rdoOverMidnight.CheckedChanged -= new System.EventHandler(this.rdoOverMidnight_CheckedChanged);
                }
                this._rdoOverMidnight = value;
                if ((this._rdoOverMidnight != null)) {
                    this._rdoOverMidnight.CheckedChanged += new System.EventHandler(this.rdoOverMidnight_CheckedChanged);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.chkPerDay"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkPerDay {
            get {
                return this._chkPerDay;
            }
            set {
                this._chkPerDay = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.spnOutputLanguage"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage {
            get {
                return this._spnOutputLanguage;
            }
            set {
                this._spnOutputLanguage = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.cboOutputLanguage"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboOutputLanguage {
            get {
                return this._cboOutputLanguage;
            }
            set {
                this._cboOutputLanguage = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.ucMailDistribution"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual DalvoRia.ReportDistributionSettings ucMailDistribution {
            get {
                return this._ucMailDistribution;
            }
            set {
                this._ucMailDistribution = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.mpHoriz"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::Microsoft.Web.UI.WebControls.MultiPage mpHoriz {
            get {
                return this._mpHoriz;
            }
            set {
                this._mpHoriz = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.btnSubmit"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit {
            get {
                return this._btnSubmit;
            }
            set {
                // Detach-then-attach keeps btnSubmit_ServerClick subscribed exactly once, to the
                // current button only.
                if ((this._btnSubmit != null)) {
                    this._btnSubmit.ServerClick -= new System.EventHandler(this.btnSubmit_ServerClick);
                }
                this._btnSubmit = value;
                if ((this._btnSubmit != null)) {
                    this._btnSubmit.ServerClick += new System.EventHandler(this.btnSubmit_ServerClick);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.btnReset"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputReset btnReset {
            get {
                return this._btnReset;
            }
            set {
                this._btnReset = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.ucValWeekdays"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual DalvoRia.PFCheckBoxListValidator ucValWeekdays {
            get {
                return this._ucValWeekdays;
            }
            set {
                this._ucValWeekdays = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.reqFieldQueue"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RequiredFieldValidator reqFieldQueue {
            get {
                return this._reqFieldQueue;
            }
            set {
                this._reqFieldQueue = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.compareValidateIntervals"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CompareValidator compareValidateIntervals {
            get {
                return this._compareValidateIntervals;
            }
            set {
                this._compareValidateIntervals = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.valContactSelection"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CustomValidator valContactSelection {
            get {
                return this._valContactSelection;
            }
            set {
                this._valContactSelection = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.customValidateAllServer"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CustomValidator customValidateAllServer {
            get {
                return this._customValidateAllServer;
            }
            set {
                // The handler wired here is customValidateDates_ServerValidate, so this validator
                // performs the start and end date check. Detaching first avoids a double
                // subscription on reassignment.
                if ((this._customValidateAllServer != null)) {
                    this._customValidateAllServer.ServerValidate -= new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidateDates_ServerValidate);
                }
                this._customValidateAllServer = value;
                if ((this._customValidateAllServer != null)) {
                    this._customValidateAllServer.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidateDates_ServerValidate);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.ValidationSummary1"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1 {
            get {
                return this._ValidationSummary1;
            }
            set {
                this._ValidationSummary1 = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.Form1"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlForm Form1 {
            get {
                return this._Form1;
            }
            set {
                this._Form1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="reportscustom530.lnkBtnToggleDist"/> property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.LinkButton lnkBtnToggleDist {
            get {
                return this._lnkBtnToggleDist;
            }
            set {
                this._lnkBtnToggleDist = value;
            }
        }
        
        /// <summary>
        /// Has an empty body. Page_Init calls it, so anything placed here runs during Init, before
        /// Load.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, System.EventArgs e) {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Links the week-day validator to its list on every request. On first load only, it binds
        /// all lookups, sets captions and restores stored choices; postbacks skip all of this
        /// binding.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            // This runs before the IsPostBack test because a submit's validation happens after
            // Load, and the validator must already know which list to check.
            this.ucValWeekdays.CheckBoxList = this.listChkDays;
            if (!this.IsPostBack) {
                this.BindAllIntervals();
                // Runs after BindAllIntervals so both lists already hold their items when the
                // stored intervals are applied to them.
                ReportHelper.SetCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
                this.BindOutputLanguages();
                this.BindAgentGroups();
                this.BindReportPeriodInterval();
                // Runs after BindOutputLanguages so the language list is populated when a
                // selection is made.
                Utility.SetSelectedOutputLanguage(this.cboOutputLanguage);
                this.SetUpFormLanguage();
                // Must follow SetUpFormLanguage, the only caller of BindWeekDays, because the day
                // list is empty until then. BindWeekDays checks every box, and the cookie day
                // string is applied on top of that all-checked default.
                Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), this.listChkDays);
            }
        }
        
        /// <summary>
        /// Binds both interval lists to one DataTable from the lookup call. Each DataBind builds
        /// its own item objects, so selecting in one list does not change the other.
        /// </summary>
        private void BindAllIntervals() {
            System.Data.DataTable intervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            this.cboStartInterval.DataSource = intervals;
            this.cboEndInterval.DataSource = intervals;
            this.cboStartInterval.DataBind();
            this.cboEndInterval.DataBind();
        }
        
        /// <summary>
        /// Fills the week-day checkboxes from the abbreviated-name lookup and shows them in a row
        /// with text to the right of each box. It then checks all of them, and AddReport maps
        /// positions 0 to 6 to Sunday through Saturday.
        /// </summary>
        private void BindWeekDays() {
            this.listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
            this.listChkDays.DataTextField = "WeekDayName";
            this.listChkDays.TextAlign = System.Web.UI.WebControls.TextAlign.Right;
            this.listChkDays.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            this.listChkDays.DataBind();
            Utility.CheckAllCheckBoxesForList(this.listChkDays);
        }
        
        /// <summary>
        /// Loads the agent groups for the session's security role. If the lookup returns null the
        /// list stays unbound and empty, and the submit handler then adds no reports.
        /// </summary>
        private void BindAgentGroups() {
            System.Data.DataTable agentGroups = jaltaRen.Security.Utility.GetAgentGroupsForReportingForRole(
                SiteConfig.getConnectionString(),
                LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key,
                jaltaRen.Lookup.NodeFamilies.AgentGroup);
            if (agentGroups != null) {
                // Sorting the default view, not the table itself, orders the bound items by
                // FullDeviceName: groups named B, A, C are listed A, B, C.
                agentGroups.DefaultView.Sort = "FullDeviceName";
                this.cboAgentGroup.DataSource = agentGroups.DefaultView;
                this.cboAgentGroup.DataBind();
            }
        }
        
        /// <summary>
        /// Binds the language lookup. Its item values must convert with Convert.ToInt32, because
        /// AddReport casts them to the Languages enum.
        /// </summary>
        private void BindOutputLanguages() {
            this.cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
            this.cboOutputLanguage.DataBind();
        }
        
        /// <summary>
        /// Copies localized strings from the resource class onto the tabs, labels, buttons,
        /// validators and page title, then binds the week days. It is public, and any caller should
        /// expect the day list to be rebound with every box checked.
        /// </summary>
        public void SetUpFormLanguage() {
            this.chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
            this.tab1.Text = Resources.ZENVAFENWebstrings._659;
            this.tab2.Text = Resources.ZENVAFENWebstrings._660;
            this.Page.Title = Resources.ZENVAFENWebstrings._4030;
            this.btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
            this.btnReset.Value = Resources.ZENVAFENWebstrings._81;
            this.spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            this.spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            this.spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
            this.spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
            this.spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
            this.spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
            this.spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
            this.spnAgentGroup.InnerHtml = Resources.ZENVAFENWebstrings._94;
            this.reqFieldQueue.ErrorMessage = Resources.ZENVAFENWebstrings._311;
            this.compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
            this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
            this.rdoDefault.Text = Resources.ZENVAFENWebstrings._515;
            this.rdoOverMidnight.Text = Resources.ZENVAFENWebstrings._516;
            this.lnkReportMode.Text = Resources.ZENVAFENWebstrings._517;
            this.lnkReportMode.ToolTip = Resources.ZENVAFENWebstrings._519;
            this.ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;
            this.chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
            // Rebinding here resets the day selection to all checked. Page_Load applies the cookie
            // day string only after this call returns.
            this.BindWeekDays();
        }
        
        /// <summary>
        /// Binds period choices with Pkey as value and ShortDescription as text, then selects the
        /// first one. An empty lookup result makes Items[0] throw ArgumentOutOfRangeException.
        /// </summary>
        private void BindReportPeriodInterval() {
            this.rdoReportPeriodInteval.DataSource = LookupHelper.getAllReportPeriodIntervals(false);
            this.rdoReportPeriodInteval.DataValueField = "Pkey";
            this.rdoReportPeriodInteval.DataTextField = "ShortDescription";
            this.rdoReportPeriodInteval.DataBind();
            this.rdoReportPeriodInteval.Items[0].Selected = true;
        }
        
        /// <summary>
        /// Compares only the date parts of the two selectors. Equal days pass whatever their times,
        /// and a start one day after the end fails. The collected message is copied to the visible
        /// validator whether or not the check failed.
        /// </summary>
        private void customValidateDates_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args) {
            bool isValid = true;
            // The header text is set on every validation, before any error is appended.
            this.MyServerValidator.HeaderText = ResourceHelper.getResString(241, new string[0]);
            if (System.DateTime.Compare(this.DualModeDateSelectorStart.SelectedDate.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) > 0) {
                this.MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313, new string[0]));
                isValid = false;
            }
            this.customValidateAllServer.ErrorMessage = this.MyServerValidator.ErrorMessage;
            args.IsValid = isValid;
        }
        
        /// <summary>
        /// Returns when any validator failed, so an inverted date range never reaches the report
        /// loop. Otherwise it queues reports, saves them with one Update call, stores the form
        /// choices in cookies and redirects.
        /// </summary>
        private void btnSubmit_ServerClick(object sender, System.EventArgs e) {
            if (!this.Page.IsValid) {
                return;
            }
            jaltaRen.Lookup.ReportIndentifiers reportIdentifier = jaltaRen.Lookup.ReportIndentifiers.ReportsCustom530;
            // Only selected groups produce reports. With none selected the loop adds nothing, but
            // the update, the cookie writes and the redirect still run.
            foreach (System.Web.UI.WebControls.ListItem agentGroup in this.cboAgentGroup.Items) {
                if (!agentGroup.Selected) {
                    continue;
                }
                if (!this.chkPerDay.Checked) {
                    // Without per-day mode each group gets one report, and the selector dates are
                    // passed unchanged, time part included.
                    this.AddReport(agentGroup, reportIdentifier, this.DualModeDateSelectorStart.SelectedDate, this.DualModeDateSelectorEnd.SelectedDate);
                } else {
                    // Per-day mode walks from the start day to the end day inclusive, giving one
                    // report per day with equal start and end dates. A three-day range with two
                    // selected groups yields six reports, and truncating to midnight keeps times
                    // of day from changing the count.
                    System.DateTime day = this.DualModeDateSelectorStart.SelectedDate.Date;
                    while (System.DateTime.Compare(day.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) <= 0) {
                        this.AddReport(agentGroup, reportIdentifier, day, day);
                        day = day.AddDays(1d);
                    }
                }
            }
            // Called once, after every Add in the loop, not once per report.
            jaltaRen.BAL.Client.ReportingServices.ReportStandard.Update();
            // Cookies are written only after a valid submit. Page_Load reads the day string and
            // the intervals back on the next first load.
            Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(this.listChkDays));
            ReportHelper.WriteCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
            // The current URL is encoded so its own query string survives, then passed as
            // redirecturl to the confirmation page.
            string redirectParameter = "&redirecturl=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Url.ToString());
            // Passing false lets the request finish normally instead of ending the response with a
            // ThreadAbortException.
            this.Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + redirectParameter, false);
        }
        
        /// <summary>
        /// Builds one report from the current form state plus the given group and dates, then adds
        /// it with ReportStandard.Add. Enum keys come from list values converted with
        /// Convert.ToInt32, which throws FormatException on non-numeric text. The group value must
        /// parse as a Guid.
        /// </summary>
        private void AddReport(System.Web.UI.WebControls.ListItem agentGroup, jaltaRen.Lookup.ReportIndentifiers reportIdentifier, System.DateTime startDate, System.DateTime endDate) {
            jaltaRen.BAL.Client.ReportingServices.ReportStandard report = new jaltaRen.BAL.Client.ReportingServices.ReportStandard();
            report.ReportIdentifier = reportIdentifier;
            report.StartDate = startDate;
            report.EndDate = endDate;
            // The high interval comes from the end list; the low interval, set further down, comes
            // from the start list.
            report.HighTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals)System.Convert.ToInt32(this.cboEndInterval.SelectedItem.Value);
            report.ReportPeriodIntervalKey = (jaltaRen.BAL.PeriodIntervals)System.Convert.ToInt32(this.rdoReportPeriodInteval.SelectedItem.Value);
            // Positions 0 to 6 map to Sunday through Saturday. A list with fewer than seven items
            // throws ArgumentOutOfRangeException here.
            report.IncludeDataForSun = this.listChkDays.Items[0].Selected;
            report.IncludeDataForMon = this.listChkDays.Items[1].Selected;
            report.IncludeDataForTue = this.listChkDays.Items[2].Selected;
            report.IncludeDataForWed = this.listChkDays.Items[3].Selected;
            report.IncludeDataForThu = this.listChkDays.Items[4].Selected;
            report.IncludeDataForFri = this.listChkDays.Items[5].Selected;
            report.IncludeDataForSat = this.listChkDays.Items[6].Selected;
            report.OutputLanguageKey = (jaltaRen.Lookup.Languages)System.Convert.ToInt32(this.cboOutputLanguage.SelectedItem.Value);
            report.DeviceKey = new System.Guid(agentGroup.Value);
            report.DeviceType = jaltaRen.BAL.DeviceTypes.AgentGroup;
            report.LowTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals)System.Convert.ToInt32(this.cboStartInterval.SelectedItem.Value);
            report.UserKey = LoginHelper.GetSessionUserKey();
            report.ExcelDistPrintOut = this.ucMailDistribution.PrintSelected;
            // Chart inclusion is always off for this report.
            report.ExcelDistIncludeChart = false;
            report.OverMidnight = this.rdoOverMidnight.Checked;
            // With mail chosen, the contact keys and address come from the distribution control
            // and the mail state is Pending. Otherwise they are cleared to Guid.Empty and an empty
            // string and the state is Off, so no mail values carry over.
            if (this.ucMailDistribution.MailSelected) {
                report.ExcelDistMailGroupKey = this.ucMailDistribution.ContactGroupKey;
                report.ExcelDistMailContactKey = this.ucMailDistribution.ContactKey;
                report.ExcelDistEmailSpecifiedAddress = this.ucMailDistribution.SpecificEmailAddress;
                report.ExcelMailStateKey = jaltaRen.Lookup.States.Pending;
            } else {
                report.ExcelDistMailGroupKey = System.Guid.Empty;
                report.ExcelDistMailContactKey = System.Guid.Empty;
                report.ExcelDistEmailSpecifiedAddress = string.Empty;
                report.ExcelMailStateKey = jaltaRen.Lookup.States.Off;
            }
            jaltaRen.BAL.Client.ReportingServices.ReportStandard.Add(report);
        }
        
        /// <summary>
        /// Either radio button changing re-evaluates the interval validator through the same
        /// method.
        /// </summary>
        private void rdoDefault_CheckedChanged(object sender, System.EventArgs e) {
            this.ChangeIntervalValidator();
        }
        
        private void rdoOverMidnight_CheckedChanged(object sender, System.EventArgs e) {
            this.ChangeIntervalValidator();
        }
        
        /// <summary>
        /// Enables the interval comparison only in default mode and only while the start list is
        /// enabled, so over-midnight mode turns it off. The non-short-circuit &amp; evaluates both
        /// operands but gives the same result as &amp;&amp;.
        /// </summary>
        private void ChangeIntervalValidator() {
            this.compareValidateIntervals.Enabled = this.rdoDefault.Checked & this.cboStartInterval.Enabled;
        }
        
        /// <summary>
        /// Selects or deselects every agent group to match the checkbox state, via the shared list
        /// helper.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e) {
            Utility.ToggleListBoxItemsSelected(this.cboAgentGroup, this.chkSelectAll.Checked);
        }
    }
}
