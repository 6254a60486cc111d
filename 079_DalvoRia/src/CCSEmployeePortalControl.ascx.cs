/*
 * Lets a signed-in user choose an employee-portal report type, the devices to report on, a date
 * and time range, filters, an output language and a render type, and then saves one or more report
 * records before redirecting to a confirmation page. On the first request Page_Load reads the
 * query string, binds the lookup lists and the report list, and then runs
 * cboReportType_SelectedIndexChanged by hand. That call loads the RDL definition for the selected
 * report type, fills the filter tab and sets the device-type filter. On submit,
 * btnSubmit_ServerClick builds one shared Parameters set. The employee, group, supervisor and
 * schedule passes then rewrite its device entries and save a report for each device, or for each
 * device on each day. PrepareSingleReport fills every saved report from the form when the report
 * runs on demand, or from the session's active schedule when it is scheduled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Rendering;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Reporting;
namespace DalvoRia
{
    /// <summary>
    /// Child controls live in private fields behind protected virtual properties. Setters that
    /// attach event handlers first detach them from the control they replace, so assigning a new
    /// control never leaves a handler on the old one.
    /// </summary>
    public class CCSEmployeePortalControl : System.Web.UI.UserControl
    {
        #region Private Instance Member Variables
        // ******** Declarations ********
        private DeviceTypes mDeviceType;
        /// <summary>
        /// Parsed RDL definition of the selected report type. Its SupportsFilterShiftEvents,
        /// SupportsDaysOfWeek and SupportsStartEndTimes flags decide which inputs are enabled and
        /// which parameters are emitted. It is an ordinary instance field, so each request starts
        /// without it until SetSelectedRdlDocument runs.
        /// </summary>
        private RDLReport mSelectedRdlDoc;
        /// <summary>
        /// Report type resolved from cboReportType's selected value. It supplies the RDL file name,
        /// the report id and the name that PrepareSingleReport copies into every saved report, so
        /// it must be set before FilterTab, SetSelectedRdlDocument or PrepareSingleReport runs.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.Reporting.ReportType mSelectedReportType;
        /// <summary>
        /// Collects the error messages of customValidateDates_ServerValidate, which copies its
        /// ErrorMessage onto customValidateAllServer.
        /// </summary>
        protected PFServerSideValidator MyServerValidator;
        /// <summary>
        /// Session key under which SetCheckedItems expects an ArrayList of checked items.
        /// </summary>
        public const string CHECKED_ITEMS = "CHECKED_ITEMS";
        /// <summary>
        /// Starts at 5 in the constructor. FilterTab replaces it with the number of shift types
        /// loaded, but only when the report supports shift-event filtering.
        /// </summary>
        public int shiftCount;
        public int statusCount;
        public int checkedItemsTotal;
        #endregion

        #region Public Members
        // event hookup
        public CCSEmployeePortalControl()
        {
            // Attaching the handlers here, rather than through markup, means InitializeComponent
            // runs during Init and the form setup runs during Load of every request.
            this.Init += this.Page_Init;
            this.Load += this.Page_Load;
            // One validator instance for each control instance, so error messages build up only
            // within a single request.
            MyServerValidator = new PFServerSideValidator();
            // These two flags start false. In the shown code they are set only here.
            m_SupressEarliestReportDate = false;
            m_IsExtensionCostAllocReport = false;
            shiftCount = 5;
            statusCount = 5;
            checkedItemsTotal = 0;
        }
        // To be able so access to the shared app object
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                // The explicit cast throws InvalidCastException if the running application object
                // is not the generated global application type.
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        // the profile is strongly typed
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // Same cast pattern for the request's profile object.
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        #endregion

        #region Web Form Designer generated Controls
        /// <summary>
        /// Empty method. DebuggerStepThrough makes the debugger step over it.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        /// <summary>
        /// Init handler attached in the constructor. It only calls the empty InitializeComponent.
        /// </summary>
        private void Page_Init(object sender, System.EventArgs e)
        {
            // CODEGEN: This method call is required by the Web Form Designer
            // Do not modify it using the code editor.
            InitializeComponent();
        }
        #endregion

        #region Configuration Vars

        /// <summary>
        /// Report group classifier that BindReports passes to the controller to choose which
        /// reports appear in cboReportType.
        /// </summary>
        public jaltaRen.Lookup.ReportGroupClassifier ReportGroupType
        {
            get
            {
                return m_ReportGroupClassifier;
            }
            set
            {
                // Custom is rejected with an exception. A groupType query value of Custom
                // therefore throws out of SetProperties and Page_Load.
                if (value == jaltaRen.Lookup.ReportGroupClassifier.Custom)
                {
                    throw new Exception("Custom not allowed by this user control.");
                }
                m_ReportGroupClassifier = value;
            }
        }

        /// <summary>
        /// Node family that BindReports uses with the group classifier when listing reports. It is
        /// set from the reportNodeFamily query value.
        /// </summary>
        public jaltaRen.Lookup.NodeFamilies MediaServerFamilyForReports
        {
            get
            {
                return m_MediaServerFamilyForReports;
            }
            set
            {
                m_MediaServerFamilyForReports = value;
            }
        }

        /// <summary>
        /// Set from the deviceNodeFamily query value in SetProperties.
        /// </summary>
        public jaltaRen.Lookup.NodeFamilies MediaServerFamilyForDevices
        {
            get
            {
                return m_MediaServerFamilyForDevices;
            }
            set
            {
                m_MediaServerFamilyForDevices = value;
            }
        }

        #endregion
        #region Page Events

        /// <summary>
        /// Hidden field read on every postback. Only the exact value "checked" enables the submit
        /// button, and only when the device type is not ACSMediaServer.
        /// </summary>
        private HtmlInputHidden _submitBox;
        protected virtual HtmlInputHidden submitBox
        {
            get { return _submitBox; }
            set { _submitBox = value; }
        }

        private HtmlAnchor _aParameters;
        protected virtual HtmlAnchor aParameters
        {
            get { return _aParameters; }
            set { _aParameters = value; }
        }

        private HtmlAnchor _aFilters;
        protected virtual HtmlAnchor aFilters
        {
            get { return _aFilters; }
            set { _aFilters = value; }
        }

        private HtmlGenericControl _tabFilters;
        protected virtual HtmlGenericControl tabFilters
        {
            get { return _tabFilters; }
            set { _tabFilters = value; }
        }

        private HtmlAnchor _aDistribution;
        protected virtual HtmlAnchor aDistribution
        {
            get { return _aDistribution; }
            set { _aDistribution = value; }
        }

        private HtmlGenericControl _tabDistribution;
        protected virtual HtmlGenericControl tabDistribution
        {
            get { return _tabDistribution; }
            set { _tabDistribution = value; }
        }

        private HtmlGenericControl _spnReportType;
        protected virtual HtmlGenericControl spnReportType
        {
            get { return _spnReportType; }
            set { _spnReportType = value; }
        }

        private DropDownList _cboReportType;
        /// <summary>
        /// Swaps the SelectedIndexChanged subscription to whichever dropdown is assigned, so
        /// changing the report type on a postback reaches cboReportType_SelectedIndexChanged.
        /// </summary>
        protected virtual DropDownList cboReportType
        {
            get { return _cboReportType; }
            set
            {
                if (_cboReportType != null)
                {
                    _cboReportType.SelectedIndexChanged -= cboReportType_SelectedIndexChanged;
                }
                _cboReportType = value;
                if (_cboReportType != null)
                {
                    _cboReportType.SelectedIndexChanged += cboReportType_SelectedIndexChanged;
                }
            }
        }

        private usercontrols_FlexGridDeviceSelection _ucDevices;
        /// <summary>
        /// Device selector used by the submit passes through GetSelectedDevicesForPortal. Its two
        /// events are wired to handlers that have empty bodies here.
        /// </summary>
        protected virtual usercontrols_FlexGridDeviceSelection ucDevices
        {
            get { return _ucDevices; }
            set
            {
                if (_ucDevices != null)
                {
                    _ucDevices.EventSetCheckedItems -= ucDevices_EventSetCheckedItems;
                    _ucDevices.ReBindCCSEmployee -= ucDevices_ReBindCCSEmployee;
                }
                _ucDevices = value;
                if (_ucDevices != null)
                {
                    _ucDevices.EventSetCheckedItems += ucDevices_EventSetCheckedItems;
                    _ucDevices.ReBindCCSEmployee += ucDevices_ReBindCCSEmployee;
                }
            }
        }

        private HtmlGenericControl _spnStartDate;
        protected virtual HtmlGenericControl spnStartDate
        {
            get { return _spnStartDate; }
            set { _spnStartDate = value; }
        }

        private DualModeDateSelector _DualModeDateSelectorStart;
        /// <summary>
        /// SelectedDate supplies both the date, used for range checks and the per-day loop, and the
        /// time of day, used for per-day report times.
        /// </summary>
        protected virtual DualModeDateSelector DualModeDateSelectorStart
        {
            get { return _DualModeDateSelectorStart; }
            set { _DualModeDateSelectorStart = value; }
        }

        private HtmlGenericControl _calendarStart;
        protected virtual HtmlGenericControl calendarStart
        {
            get { return _calendarStart; }
            set { _calendarStart = value; }
        }

        private HtmlGenericControl _spnEndDate;
        protected virtual HtmlGenericControl spnEndDate
        {
            get { return _spnEndDate; }
            set { _spnEndDate = value; }
        }

        private DualModeDateSelector _DualModeDateSelectorEnd;
        protected virtual DualModeDateSelector DualModeDateSelectorEnd
        {
            get { return _DualModeDateSelectorEnd; }
            set { _DualModeDateSelectorEnd = value; }
        }

        private HtmlGenericControl _calendarEnd;
        protected virtual HtmlGenericControl calendarEnd
        {
            get { return _calendarEnd; }
            set { _calendarEnd = value; }
        }

        private HtmlGenericControl _calendarControls;
        protected virtual HtmlGenericControl calendarControls
        {
            get { return _calendarControls; }
            set { _calendarControls = value; }
        }

        private HtmlGenericControl _spnStartHour;
        protected virtual HtmlGenericControl spnStartHour
        {
            get { return _spnStartHour; }
            set { _spnStartHour = value; }
        }

        private DropDownList _cboStartInterval;
        /// <summary>
        /// Bound to the same interval table as cboEndInterval and enabled only when the RDL
        /// supports start and end times. The first request restores both selections from cookies.
        /// </summary>
        protected virtual DropDownList cboStartInterval
        {
            get { return _cboStartInterval; }
            set { _cboStartInterval = value; }
        }

        private HtmlGenericControl _spnEndHour;
        protected virtual HtmlGenericControl spnEndHour
        {
            get { return _spnEndHour; }
            set { _spnEndHour = value; }
        }

        private DropDownList _cboEndInterval;
        protected virtual DropDownList cboEndInterval
        {
            get { return _cboEndInterval; }
            set { _cboEndInterval = value; }
        }

        private HtmlGenericControl _spnDaysToInclude;
        protected virtual HtmlGenericControl spnDaysToInclude
        {
            get { return _spnDaysToInclude; }
            set { _spnDaysToInclude = value; }
        }

        private CheckBoxList _listChkDays;
        /// <summary>
        /// Week-day checkboxes. GetReportParameters reads items by position 0 to 6, so the list
        /// must hold at least seven items.
        /// </summary>
        protected virtual CheckBoxList listChkDays
        {
            get { return _listChkDays; }
            set { _listChkDays = value; }
        }

        private CheckBox _chkPerDay;
        /// <summary>
        /// When checked on an on-demand report, submit saves a separate set of reports for each
        /// calendar day in the selected range.
        /// </summary>
        protected virtual CheckBox chkPerDay
        {
            get { return _chkPerDay; }
            set { _chkPerDay = value; }
        }

        private HtmlGenericControl _rowPerDay;
        protected virtual HtmlGenericControl rowPerDay
        {
            get { return _rowPerDay; }
            set { _rowPerDay = value; }
        }

        private HtmlGenericControl _spnOutputLanguage;
        protected virtual HtmlGenericControl spnOutputLanguage
        {
            get { return _spnOutputLanguage; }
            set { _spnOutputLanguage = value; }
        }

        private DropDownList _cboOutputLanguage;
        protected virtual DropDownList cboOutputLanguage
        {
            get { return _cboOutputLanguage; }
            set { _cboOutputLanguage = value; }
        }

        private HtmlGenericControl _spnRenderType;
        protected virtual HtmlGenericControl spnRenderType
        {
            get { return _spnRenderType; }
            set { _spnRenderType = value; }
        }

        private RadioButtonList _rdoRenderTypes;
        /// <summary>
        /// Selected value is converted to an integer and stored as each report's OutputType.
        /// </summary>
        protected virtual RadioButtonList rdoRenderTypes
        {
            get { return _rdoRenderTypes; }
            set { _rdoRenderTypes = value; }
        }

        private HtmlGenericControl _spn_ShiftType;
        protected virtual HtmlGenericControl spn_ShiftType
        {
            get { return _spn_ShiftType; }
            set { _spn_ShiftType = value; }
        }

        private CheckBoxList _chkEmpPortalShiftTypes;
        /// <summary>
        /// Shift types loaded from the database in FilterTab. Their selection becomes the
        /// WFSShiftEvents parameters.
        /// </summary>
        protected virtual CheckBoxList chkEmpPortalShiftTypes
        {
            get { return _chkEmpPortalShiftTypes; }
            set { _chkEmpPortalShiftTypes = value; }
        }

        private HtmlGenericControl _div2;
        protected virtual HtmlGenericControl div2
        {
            get { return _div2; }
            set { _div2 = value; }
        }

        private HtmlGenericControl _typeCollection_EmpPortal;
        /// <summary>
        /// Container shown only for the DirectAndTradedBidParticipation and EmpPointsPerMonth
        /// report types.
        /// </summary>
        protected virtual HtmlGenericControl typeCollection_EmpPortal
        {
            get { return _typeCollection_EmpPortal; }
            set { _typeCollection_EmpPortal = value; }
        }

        private HtmlGenericControl _spn_Status;
        protected virtual HtmlGenericControl spn_Status
        {
            get { return _spn_Status; }
            set { _spn_Status = value; }
        }

        private CheckBoxList _chkEmpPortalStatusTypes;
        /// <summary>
        /// Status checkboxes rebuilt by FilterTab. Their checked values become the Status
        /// parameter.
        /// </summary>
        protected virtual CheckBoxList chkEmpPortalStatusTypes
        {
            get { return _chkEmpPortalStatusTypes; }
            set { _chkEmpPortalStatusTypes = value; }
        }

        private HtmlGenericControl _div4;
        protected virtual HtmlGenericControl div4
        {
            get { return _div4; }
            set { _div4 = value; }
        }

        private HtmlGenericControl _divEmployeePortal;
        protected virtual HtmlGenericControl divEmployeePortal
        {
            get { return _divEmployeePortal; }
            set { _divEmployeePortal = value; }
        }

        private ReportDistributionSettings _ucMailDistribution;
        /// <summary>
        /// Print and mail choices for on-demand reports. Scheduled reports take these settings from
        /// the active schedule instead.
        /// </summary>
        protected virtual ReportDistributionSettings ucMailDistribution
        {
            get { return _ucMailDistribution; }
            set { _ucMailDistribution = value; }
        }

        private HtmlGenericControl _distribution;
        protected virtual HtmlGenericControl distribution
        {
            get { return _distribution; }
            set { _distribution = value; }
        }

        private usercontrols_ScheduledFooterUC _schedreportsfooter;
        /// <summary>
        /// Footer shown only for scheduled reports, that is when OnDemand is false.
        /// </summary>
        protected virtual usercontrols_ScheduledFooterUC schedreportsfooter
        {
            get { return _schedreportsfooter; }
            set { _schedreportsfooter = value; }
        }

        private HtmlInputSubmit _btnSubmit;
        /// <summary>
        /// Wires ServerClick to btnSubmit_ServerClick, which saves the reports and redirects.
        /// </summary>
        protected virtual HtmlInputSubmit btnSubmit
        {
            get { return _btnSubmit; }
            set
            {
                if (_btnSubmit != null)
                {
                    _btnSubmit.ServerClick -= btnSubmit_ServerClick;
                }
                _btnSubmit = value;
                if (_btnSubmit != null)
                {
                    _btnSubmit.ServerClick += btnSubmit_ServerClick;
                }
            }
        }

        private HtmlInputReset _btnReset;
        protected virtual HtmlInputReset btnReset
        {
            get { return _btnReset; }
            set { _btnReset = value; }
        }

        private HtmlInputHidden _checkedItems;
        /// <summary>
        /// Hidden field with its own property. It is not read in this class.
        /// </summary>
        protected virtual HtmlInputHidden checkedItems
        {
            get { return _checkedItems; }
            set { _checkedItems = value; }
        }

        private HtmlGenericControl _tblMain;
        protected virtual HtmlGenericControl tblMain
        {
            get { return _tblMain; }
            set { _tblMain = value; }
        }

        private UpdatePanel _updatePanel;
        protected virtual UpdatePanel updatePanel
        {
            get { return _updatePanel; }
            set { _updatePanel = value; }
        }

        private CompareValidator _compareValidateIntervals;
        protected virtual CompareValidator compareValidateIntervals
        {
            get { return _compareValidateIntervals; }
            set { _compareValidateIntervals = value; }
        }

        private CustomValidator _customValidateAllServer;
        /// <summary>
        /// Wires ServerValidate to the date checks in customValidateDates_ServerValidate.
        /// Page.IsValid in btnSubmit_ServerClick then reflects that result.
        /// </summary>
        protected virtual CustomValidator customValidateAllServer
        {
            get { return _customValidateAllServer; }
            set
            {
                if (_customValidateAllServer != null)
                {
                    _customValidateAllServer.ServerValidate -= customValidateDates_ServerValidate;
                }
                _customValidateAllServer = value;
                if (_customValidateAllServer != null)
                {
                    _customValidateAllServer.ServerValidate += customValidateDates_ServerValidate;
                }
            }
        }

        private ValidationSummary _ValidationSummary1;
        protected virtual ValidationSummary ValidationSummary1
        {
            get { return _ValidationSummary1; }
            set { _ValidationSummary1 = value; }
        }

        private CustomValidator _customValidateSubmitButton;
        /// <summary>
        /// Its error message is set to the no-device text in SetUpFormLanguage.
        /// </summary>
        protected virtual CustomValidator customValidateSubmitButton
        {
            get { return _customValidateSubmitButton; }
            set { _customValidateSubmitButton = value; }
        }

        private AjaxControlToolkit.UpdatePanelAnimationExtender _upae;
        protected virtual AjaxControlToolkit.UpdatePanelAnimationExtender upae
        {
            get { return _upae; }
            set { _upae = value; }
        }

        #region Private Helper Methods

        /// <summary>

        /// Page load Page_Load.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Caching is turned off on every request, before the postback branch.
            Utility.SetNoCacheForPage();
            // The order of the first-request setup matters. SetProperties must run before
            // BindOnDemand because OnDemand comes from the query string. SetUpFormLanguage binds
            // the report list through BindReports, and that must happen before the handler call
            // below reads cboReportType.SelectedIndex.
            if (!IsPostBack)
            {
                this.SetProperties();
                this.BindOnDemand();
                this.BindStartAndEndIntervals();
                this.BindOutputLanguages();
                this.SetUpFormLanguage();
                // Called directly with null arguments, which the handler never reads. This fills
                // the filters and device types for the report selected by default after binding.
                this.cboReportType_SelectedIndexChanged(null, null);
                // Restoring cookie values has to follow BindStartAndEndIntervals, or the dropdowns
                // would have no items to select.
                ReportHelper.SetCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
                if (mDeviceType == DeviceTypes.ACSMediaServer)
                {
                    this.btnSubmit.Disabled = false;
                }
            }
            else
            {
                // legacy controls
                string strSubmitBox = submitBox.Value;
                // On postbacks the browser-set hidden value decides the button state. A null or
                // empty value disables submit, "checked" enables it, and any other text, including
                // "Checked" with a capital letter, disables it because string equality here is
                // case-sensitive.
                if (mDeviceType != DeviceTypes.ACSMediaServer)
                {
                    if (string.IsNullOrEmpty(strSubmitBox))
                    {
                        this.btnSubmit.Disabled = true;
                    }
                    else
                    {
                        bool blnSubmitBox = false;
                        if (strSubmitBox == "checked")
                        {
                            blnSubmitBox = true;
                        }
                        this.btnSubmit.Disabled = !blnSubmitBox;
                    }
                }
                else
                {
                    this.btnSubmit.Disabled = false;
                }
            }

            // The non-short-circuit & evaluates getSessionActiveScheduleType even when OnDemand is
            // true. The device selector is hidden only for a scheduled report whose active
            // schedule is monthly.
            if (!OnDemand & ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Monthly)
            {
                ucDevices.Visible = false;
            }
            else
            {
                ucDevices.Visible = true;
            }
        }

        /// <summary>
        /// Reads the optional query values into the configuration properties. Enum.Parse is
        /// case-sensitive, throws ArgumentException for an unknown name, and also accepts a numeric
        /// string such as "3" even if no member has that value.
        /// </summary>
        private void SetProperties()
        {
            if (Request.QueryString["groupType"] != null)
            {
                this.ReportGroupType = (jaltaRen.Lookup.ReportGroupClassifier)Enum.Parse(typeof(jaltaRen.Lookup.ReportGroupClassifier), Request.QueryString["groupType"]);
            }
            if (Request.QueryString["reportNodeFamily"] != null)
            {
                this.MediaServerFamilyForReports = (jaltaRen.Lookup.NodeFamilies)Enum.Parse(typeof(jaltaRen.Lookup.NodeFamilies), Request.QueryString["reportNodeFamily"]);
            }
            if (Request.QueryString["deviceNodeFamily"] != null)
            {
                this.MediaServerFamilyForDevices = (jaltaRen.Lookup.NodeFamilies)Enum.Parse(typeof(jaltaRen.Lookup.NodeFamilies), Request.QueryString["deviceNodeFamily"]);
            }
            // Boolean.TryParse accepts "true" or "false" in any case. On failure it writes false,
            // so the fallback below is what turns values like "yes" or an empty "onDemand=" into
            // true.
            if (Request.QueryString["onDemand"] != null)
            {
                string test = Request.QueryString["onDemand"];
                bool onDemandValue = this.OnDemand;
                bool parsed = Boolean.TryParse(test, out onDemandValue);
                this.OnDemand = onDemandValue;
                if (!parsed)
                    this.OnDemand = true;
            }
        }

        /// <summary>
        /// Stored in view state so the on-demand or scheduled mode survives postbacks. The first
        /// read of a missing value stores true, so an absent query value means on-demand.
        /// </summary>
        public bool OnDemand
        {
            get
            {
                if (this.ViewState["ReportsOnDemand"] == null)
                {
                    this.ViewState["ReportsOnDemand"] = true;
                }
                return Conversions.ToBoolean(this.ViewState["ReportsOnDemand"]);
            }
            set
            {
                this.ViewState["ReportsOnDemand"] = value;
            }
        }

        /// <summary>
        /// A missing session entry leaves submit enabled, and an empty ArrayList disables it. Any
        /// other type stored under the key makes the cast throw InvalidCastException.
        /// </summary>
        private void SetCheckedItems()
        {
            if (this.Session[CHECKED_ITEMS] == null)
            {
                this.btnSubmit.Disabled = false;
            }
            else
            {
                this.btnSubmit.Disabled = !(((ArrayList)this.Session[CHECKED_ITEMS]).Count != 0);
            }
        }

        /// <summary>
        /// Rebuilds the filter tab for the current report type. mSelectedRdlDoc and
        /// mSelectedReportType must already be set, because both are dereferenced.
        /// </summary>
        private void FilterTab()
        {
            DataTable dtbl = new DataTable();
            DataColumn newColumn;
            newColumn = new DataColumn();
            newColumn.DataType = Type.GetType("System.String");
            newColumn.ColumnName = "pkey";
            dtbl.Columns.Add(newColumn);
            newColumn = new DataColumn();
            newColumn.DataType = Type.GetType("System.String");
            newColumn.ColumnName = "text";
            dtbl.Columns.Add(newColumn);

            ShiftTypeCollection shiftTypeCollection;

            // Populate Events (WFSFilterByEvent)
            if(mSelectedRdlDoc.SupportsFilterShiftEvents)
            {
                shiftTypeCollection = new ShiftTypeCollection();
                shiftTypeCollection.OrderBy (ShiftType.Properties.Name).Load();
                chkEmpPortalShiftTypes.DataSource = shiftTypeCollection;
                chkEmpPortalShiftTypes.DataBind();
                shiftCount = shiftTypeCollection.Count;
                int i;
                for (i = 0; i <= this.chkEmpPortalShiftTypes.Items.Count - 1; i++)
                    this.chkEmpPortalShiftTypes.Items[i].Selected = true;
            }

            // Populate Statuses WFSFilterByStatus
            chkEmpPortalStatusTypes.Items.Clear();
            // Item values are the integer enum values as strings, and GetReportParameters sends
            // those numbers. The Declined status is labelled with the Denied text.
            chkEmpPortalStatusTypes.Items.Add(new ListItem(Resources.ZENVAFENWebstrings.Approved, Conversions.ToString((int)PortalEventStatuses.Approved)));
            chkEmpPortalStatusTypes.Items.Add(new ListItem(Resources.ZENVAFENWebstrings.Denied, Conversions.ToString((int)PortalEventStatuses.Declined)));
            chkEmpPortalStatusTypes.Items.Add(new ListItem(Resources.ZENVAFENWebstrings.Pending, Conversions.ToString((int)PortalEventStatuses.Pending)));
            // The bid participation report adds three more statuses. The Disabled status is
            // labelled as an empty bid.
            if (mSelectedReportType.ReportId == ReportIndentifiers.DirectAndTradedBidParticipation)
            {
                chkEmpPortalStatusTypes.Items.Add(new ListItem(Resources.PageCommon.BidRejected, Conversions.ToString((int)PortalEventStatuses.Rejected)));
                chkEmpPortalStatusTypes.Items.Add(new ListItem(Resources.ZENVAFENWebstrings.Traded, Conversions.ToString((int)PortalEventStatuses.Traded)));
                chkEmpPortalStatusTypes.Items.Add(new ListItem(Resources.ZENVAFENWebstrings.EmptyBid, Conversions.ToString((int)PortalEventStatuses.Disabled)));
            }

            // Populate results
            int j;
            // Every status starts selected, so a user who changes nothing submits the full
            // comma-separated status list.
            for (j = 0; j <= this.chkEmpPortalStatusTypes.Items.Count - 1; j++)
                this.chkEmpPortalStatusTypes.Items[j].Selected = true;
            // Uses the non-short-circuit |, so both report id comparisons are evaluated before the
            // container's visibility is set.
            if (mSelectedReportType.ReportId == ReportIndentifiers.DirectAndTradedBidParticipation | mSelectedReportType.ReportId == ReportIndentifiers.EmpPointsPerMonth)
            {
                typeCollection_EmpPortal.Visible = true;
            }
            else
            {
                typeCollection_EmpPortal.Visible = false;
            }
        }

        /// <summary>
        /// Marks every option of an HtmlSelect as selected. With no options the loop body never
        /// runs.
        /// </summary>
        private void selectAllDDL(HtmlSelect ddl)
        {
            int i;
            for (i = 0; i <= ddl.Items.Count - 1; i++)
                ddl.Items[i].Selected = true;
        }

        /// <summary>
        /// Handler subscribed in the ucDevices setter with an empty body, so raising this event has
        /// no effect here.
        /// </summary>
        private void ucDevices_ReBindCCSEmployee(object sender, string sortExp)
        {
        }

        /// <summary>
        /// Also subscribed in the ucDevices setter and also empty.
        /// </summary>
        private void ucDevices_EventSetCheckedItems(object sender, string sortExp)
        {
        }

        /// <summary>
        /// Shows the calendar, distribution tab and per-day row only for on-demand reports, and the
        /// schedule footer only for scheduled ones.
        /// </summary>
        private void BindOnDemand()
        {
            this.calendarControls.Visible = OnDemand;
            this.tabDistribution.Visible = OnDemand;
            this.rowPerDay.Visible = OnDemand;
            this.schedreportsfooter.Visible = !OnDemand;
            this.tabDistribution.Visible = OnDemand;
        }

        /// <summary>
        /// Binds all languages first so that SetSelectedOutputLanguage has items to pick from.
        /// </summary>
        private void BindOutputLanguages()
        {
            this.cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
            this.cboOutputLanguage.DataBind();
            Utility.SetSelectedOutputLanguage(this.cboOutputLanguage);
        }

        /// <summary>
        /// A single DataTable feeds both dropdowns, so start and end offer the same intervals in
        /// the same order.
        /// </summary>
        private void BindStartAndEndIntervals()
        {
            DataTable dtbl;
            dtbl = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            this.cboStartInterval.DataSource = dtbl;
            this.cboEndInterval.DataSource = dtbl;
            this.cboStartInterval.DataBind();
            this.cboEndInterval.DataBind();
        }

        /// <summary>
        /// Binds the report list and selects its first entry. With no reports the user goes to the
        /// access-denied page. The one-argument Response.Redirect ends the request, so nothing
        /// after it runs.
        /// </summary>
        private void BindReports()
        {
            SubmitReportControllerVB controller = new SubmitReportControllerVB();



            var reports = controller.GetReportsForDisplayByGroupClassifier(m_ReportGroupClassifier, m_MediaServerFamilyForReports);
            if(reports.Count() > 0)
            {
                this.cboReportType.DataSource = reports;
                this.cboReportType.DataBind();
                // populate the mSelectedRdlDoc
                mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers)Conversions.ToInteger(Enum.Parse(typeof(ReportIndentifiers), this.cboReportType.SelectedValue)));
                this.SetSelectedRdlDocument();
            }
            else
            {
                Response.Redirect("/ZENVAFENWeb/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True");
            }
        }

        /// <summary>
        /// Binds abbreviated weekday names, then restores the last-used days from a cookie. On the
        /// first request this runs inside SetUpFormLanguage, before
        /// cboReportType_SelectedIndexChanged sets Enabled from the RDL, so the check sees the
        /// list's enabled state as it stood before that handler.
        /// </summary>
        private void BindWeekDays()
        {
            this.listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
            this.listChkDays.DataTextField = "WeekDayName";
            this.listChkDays.TextAlign = TextAlign.Right;
            this.listChkDays.RepeatDirection = RepeatDirection.Horizontal;
            this.listChkDays.DataBind();
            if (this.listChkDays.Enabled == true)
            {
                Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), this.listChkDays);
            }
        }
        // page specific methods
        public void SetUpFormLanguage()
        {
            // Add the Resource Strings for the ASPX elements in this control
            this.chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
            this.btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
            this.btnReset.Value = Resources.ZENVAFENWebstrings._81;
            this.spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            this.spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            this.spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
            this.spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
            this.spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
            this.compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
            this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
            this.customValidateSubmitButton.ErrorMessage = Resources.ZENVAFENWebstrings.NoDeviceSelected;


            // Tabs
            this.aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
            this.aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
            this.aFilters.InnerText = Resources.ZENVAFENWebstrings.Filter;


            // Parameter tab
            this.spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
            this.spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
            this.spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
            this.spn_Status.InnerHtml = Resources.ZENVAFENWebstrings._455;// Shift Status (optional)
            // InnerHtml is used so that the label renders in bold markup.
            this.spn_ShiftType.InnerHtml = string.Format("<b>{0}</b>", Resources.ZENVAFENWebstrings.ShiftTypes);


            // Setup the datasources.
            BindReports();
            this.BindWeekDays();
        }
        // used to populate the groupclassification for a selected cboReportType item.
        private void SetSelectedRdlDocument()
        {
            string fullPath = Server.MapPath(System.IO.Path.Combine("~/Reporting/rdlLocation/", this.mSelectedReportType.RdlDocument));
            this.mSelectedRdlDoc = new RDLReport(fullPath, false);
        }

        /// <summary>
        /// Resolves the newly selected report type and its RDL, then enables or disables the time
        /// and day inputs to match what the RDL supports. SelectedIndex is -1 when nothing is
        /// selected, which skips the resolution.
        /// </summary>
        private void cboReportType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboReportType.SelectedIndex >= 0)
            {
                this.mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers)Conversions.ToInteger(Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedValue)));
                this.SetSelectedRdlDocument();
                this.ucDevices.LoadCheckedStateFromSession();
                if (!object.ReferenceEquals(this.mSelectedReportType, null))
                {
                    this.cboStartInterval.Enabled = this.mSelectedRdlDoc.SupportsStartEndTimes;
                    this.cboEndInterval.Enabled = this.mSelectedRdlDoc.SupportsStartEndTimes;
                    this.listChkDays.Enabled = this.mSelectedRdlDoc.SupportsDaysOfWeek;
                    // we need some type of setter. the List<Int> is the filter for the list of devicetypes
                    var types = new List<int>();
                    types.Add((int)DeviceTypes.Employee);
                    types.Add((int)DeviceTypes.EmployeeGroup);
                    types.Add((int)DeviceTypes.SupervisorDevice);
                    types.Add((int)DeviceTypes.ScheduleDevice);
                    // The device-type filter is pushed to the selector only on the first request.
                    // A report type change on a postback keeps the existing filter.
                    if (!this.Page.IsPostBack)
                        setDeviceType(types);
                }
            }

            // always show
            this.ucDevices.Visible = true;
            this.DualModeDateSelectorEnd.Visible = true;
            this.spnEndDate.Visible = true;
            this.FilterTab();
            ucDevices.ClearAllCheckBoxes();
        }

        /// <summary>
        /// Validate that the Start Date is not after the End Date,
        /// and that Break Adherence does not go past a week.
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="args">args</param>    
        private void customValidateDates_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            bool bIsValid = true;
            MyServerValidator.HeaderText = ResourceHelper.getResString((int)PageWideResourceKeysEnum.CustomValidationErrorsEncountered);

            // Display error message if Start Date is greater then the End Date
            if (DateTime.Compare(this.DualModeDateSelectorStart.SelectedDate.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) == 1)
            {
                this.MyServerValidator.AppendErrorMessage(ResourceHelper.getResString((int)DDLHeaderResourceTextEnum.INVALID_DURATION_ERROR));
                bIsValid = false;
            }

            // For the report type whose selected value equals this fixed identifier, the range is
            // capped at seven days. For example, 1st to 8th is 7 days and passes, while 1st to 9th
            // is 8 days and fails.
            if (string.CompareOrdinal(cboReportType.SelectedItem.Value, "84573BAD-EC37-4580-96E9-8155CD88FEC4") == 0)
            {
                TimeSpan timeSpan = (this.DualModeDateSelectorEnd.SelectedDate.Date - this.DualModeDateSelectorStart.SelectedDate.Date);
                if (timeSpan.TotalDays > 7)
                {
                    this.MyServerValidator.AppendErrorMessage(Resources.ZENVAFENWebstrings.MaxOneWeekReport);
                    bIsValid = false;
                }
            }

            // Copies the accumulated messages onto the page validator so that the validation
            // summary shows every message from this request.
            this.customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
            args.IsValid = bIsValid;
        }

        /// <summary>
        /// Marks every submission valid without inspecting it.
        /// </summary>
        public void ServerSubmitValidate(object sender, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            args.IsValid = true;
        }

        private void btnSubmit_ServerClick(object sender, System.EventArgs e)
        {
            // The report type and RDL are resolved again because instance fields are not kept
            // between requests.
            if (this.Page.IsValid == true)
            {
                this.mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers)Conversions.ToInteger(Enum.Parse(typeof(ReportIndentifiers), this.cboReportType.SelectedValue)));
                this.SetSelectedRdlDocument();
                // first, we need to add all parameters for all reports.
                var reportParms = this.GetReportParameters();
                // which we need to submit an app
                if (!OnDemand & ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Monthly)
                {
                    AddSupervisorReports(reportParms);
                }
                else
                {
                    if (!this.chkPerDay.Checked)
                    {
                        AddEmployeeReport(reportParms);
                        AddEmployeeGroupReports(reportParms);
                        AddSupervisorReports(reportParms);
                        AddScheduleReports(reportParms);
                    }
                    else
                    {
                        // The per-day loop steps one day at a time from the start date to the end
                        // date, inclusive. For a range from the 3rd at 08:00 to the 5th at 17:00,
                        // it saves reports for the 3rd, 4th and 5th, each running from 08:00 to
                        // 17:00 on its day.
                        for (DateTime d = DualModeDateSelectorStart.SelectedDate.Date, end = DualModeDateSelectorEnd.SelectedDate.Date; d.Date <= end; d = d.AddDays(1))
                        {
                            mPerDayDate = d;
                            AddEmployeeReport(reportParms);
                            AddEmployeeGroupReports(reportParms);
                            AddSupervisorReports(reportParms);
                            AddScheduleReports(reportParms);
                        }
                        // Reset so that later calls to PrepareSingleReport fall back to the full
                        // selected range.
                        mPerDayDate = null;
                    }
                }
                // Remembers the chosen days in a cookie for BindWeekDays on later visits.
                if (mSelectedRdlDoc.SupportsDaysOfWeek)
                {
                    Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(this.listChkDays));
                }
                // The current URL is URL-encoded, and only the on-demand confirmation page
                // receives it. Passing false to Response.Redirect lets the request finish normally
                // instead of ending it at once.
                string redirecturl = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
                if (OnDemand)
                {
                    Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=" + (int)ReportPageResourceKeysEnum.ReportsMenuCreateReport + "&sectionTitleKey=" + (int)SectionHeadingResourceKeysEnum.DrillDownReports + redirecturl, false);
                }
                else
                {
                    Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=" + (int)ReportPageResourceKeysEnum.ReportsMenuScheduleReport + "&sectionTitleKey=" + (int)SectionHeadingResourceKeysEnum.ScheduledReports, false);
                }
            }
        }

        /// <summary>
        /// Returns the selected values, or texts when display is true, joined by prepending.
        /// Selecting A then C gives "C,A," with a trailing comma. When every item is selected,
        /// including an empty list, it returns an empty string.
        /// </summary>
        private string GetSelectedEvents(CheckBoxList chkGroup, bool display)
        {
            int selectedItems = 0;
            string selValue, selItems;
            selValue = "";
            selItems = "";
            foreach (ListItem li in chkGroup.Items)
            {
                if (li.Selected)
                {
                    selectedItems = selectedItems + 1;
                    if (display)
                    {
                        selValue = li.Text + "," + selValue;
                    }
                    else
                    {
                        selValue = li.Value + "," + selValue;
                    }
                }
            }
            // *This should be Events Based Only, remove All Events Selection, Done to properly compare the number of Events needed.
            if (selectedItems == chkGroup.Items.Count)
            {
                selValue = string.Empty;
            }
            selItems = selValue;
            return selItems;
        }


        /// <summary>
        /// Builds the parameters shared by all reports in one submission: shift events when
        /// supported, the status filter always, and included days when supported.
        /// </summary>
        private Parameters GetReportParameters()
        {
            Parameters currentParameters = new Parameters();
            // ******** SHIFT TYPES(EVENTS)
            if(mSelectedRdlDoc.SupportsFilterShiftEvents)
            {
                var shiftTypeSelected = GetSelectedEvents(chkEmpPortalShiftTypes, false);
                // WFSFilterShiftEvents is "True" only when some but not all shift types are
                // selected. With 4 types and 2 selected, it is "True" and the count is "4".
                // Selecting all 4 or none gives "False" with an empty event list.
                var bolSelected = false;
                if (shiftTypeSelected.Length > 0)
                {
                    bolSelected = true;
                }
                currentParameters.Add(new ReportParameter { Name = "WFSFilterShiftEvents", Value = Conversions.ToString(bolSelected), IsFilter = false });
                currentParameters.Add(new ReportParameter { Name = "WFSShiftEvents", Value = shiftTypeSelected, Display = GetSelectedEvents(chkEmpPortalShiftTypes, true), IsFilter = false });
                currentParameters.Add(new ReportParameter { Name = "WFSShiftEventsCount", Value = Conversions.ToString(chkEmpPortalShiftTypes.Items.Count), Display = Conversions.ToString(chkEmpPortalShiftTypes.Items.Count), IsFilter = false });
            }

            // ******** EVENT STATUSES  (APPROVAL...ETC)
            // We need the reports to show the approval codes separated by the ,. To do this we use then in a where in
            string selValue, selItems;
            selValue = "";
            selItems = "";
            // Each selected status is prepended, so list items A, B, C with A and C selected
            // produce "C,A" once the trailing comma below is removed.
            foreach (ListItem li in chkEmpPortalStatusTypes.Items)
            {
                // Handle the way we need to display the string.
                if (li.Selected)
                {
                    selValue = string.Format("{0},{1}", li.Value, selValue);
                    selItems = string.Format("{0},{1}", li.Text, selItems);
                }
            }
            // does this string end in a comma
            if (selValue.EndsWith(","))
                selValue = selValue.Substring(0, selValue.Length - 1);
            if (selItems.EndsWith(","))
                selItems = selItems.Substring(0, selItems.Length - 1);
            // Status is always added, even when empty, with both the numeric values and their
            // display texts.
            currentParameters.Add(new ReportParameter { Name = "Status", Value = selValue, Display = selItems });

            // ******** DAYS
            if(mSelectedRdlDoc.SupportsDaysOfWeek)
            {
                string dow;
                // Emits one 1 or 0 for each item, in the order 1 to 6 and then 0, so the first
                // checkbox ends up last. With only items 0 and 1 checked the value is
                // "1,0,0,0,0,0,1". Fewer than seven items throws ArgumentOutOfRangeException.
                dow = string.Format("{0},{1},{2},{3},{4},{5},{6}", Convert.ToInt16(listChkDays.Items[1].Selected), Convert.ToInt16(listChkDays.Items[2].Selected), Convert.ToInt16(listChkDays.Items[3].Selected), Convert.ToInt16(listChkDays.Items[4].Selected), Convert.ToInt16(listChkDays.Items[5].Selected), Convert.ToInt16(listChkDays.Items[6].Selected), Convert.ToInt16(listChkDays.Items[0].Selected));
                currentParameters.Add(new ReportParameter { Name = "IncludeDays", Value = dow, Display = dow, IsFilter = false });
            }

            return currentParameters;
        }

        /// <summary>
        /// All selected employees share one report. The report is prepared up front but saved only
        /// when at least one employee is selected.
        /// </summary>
        private void AddEmployeeReport(Parameters reportParms)
        {
            var currReport = PrepareSingleReport(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
            // ******** Employees (both calendar and standard)
            var deviceTypes = ucDevices.GetSelectedDevicesForPortal();
            List<Guid> selectedDevices = deviceTypes.Where(kp => kp.Value == (int)DeviceTypes.Employee).Select(kp => kp.Key).ToList();
            // We need to associate the device with the report. To do this we need the associating key and its type
            string devicestring, devicestringlabel;
            if (selectedDevices.Count > 0)
            {
                var employeecoll = new EmployeeCollection();
                employeecoll = employeecoll.WhereIn(Employee.Properties.ID, selectedDevices).Load();
                devicestring = string.Empty;
                devicestringlabel = string.Empty;
                // Ids and "Reporting-First Last" labels are prepended, so they appear in reverse
                // load order, each with a trailing comma that the next lines remove.
                foreach (var employee in employeecoll)
                {
                    devicestring = string.Format("{0},{1}", employee.ID, devicestring);
                    devicestringlabel = string.Format("{0}-{1} {2},{3}", employee.Reporting, employee.FirstName, employee.LastName, devicestringlabel);
                }
                if (devicestring.EndsWith(","))
                {
                    devicestring = devicestring.Substring(0, devicestring.Length - 1);
                }
                if (devicestringlabel.EndsWith(","))
                {
                    devicestringlabel = devicestringlabel.Substring(0, devicestringlabel.Length - 1);
                }
                // This adds to, or updates, the shared parameter set. The group, supervisor and schedule passes
                // that follow find this FKDevice and overwrite it instead of adding another.
                SetReportParameter(reportParms, "FKDevice", devicestring, devicestringlabel);
                SetReportParameter(reportParms, "DeviceType", Conversions.ToString((int)DeviceTypes.Employee), "Employee");
                currReport.ReportParameters = reportParms;
                currReport.Save();
            }
        }

        /// <summary>
        /// Saves one report per selected employee group. The shared DeviceType is set once, and
        /// FKDevice is overwritten with each group's id and "Reporting - Name" label before that
        /// group's save.
        /// </summary>
        private void AddEmployeeGroupReports(Parameters reportParms)
        {
            var deviceTypes = ucDevices.GetSelectedDevicesForPortal();
            List<Guid> selectedDevices = deviceTypes.Where(kp => kp.Value == (int)DeviceTypes.EmployeeGroup).Select(kp => kp.Key).ToList();
            if (selectedDevices.Count > 0)
            {
                var groupcoll = new EmployeeGroupCollection();
                groupcoll = groupcoll.WhereIn(EmployeeGroup.Properties.ID, selectedDevices).Load();
                // ******** EMPLOYEE GROUPS

                // set the devicetype. it will be the same
                SetReportParameter(reportParms, "DeviceType", Conversions.ToString((int)DeviceTypes.EmployeeGroup), "EmployeeGroup");

                foreach (var group in groupcoll)
                {
                    // We need to associate the device with the report. To do this we need the associating key and its type
                    var currReport = PrepareSingleReport(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
                    // FKDevice may already exist from the employee pass, in which case it is
                    // overwritten rather than duplicated.
                    var parmFKDevice = reportParms.Find("FKDevice");
                    var deviceLabel = string.Format("{0} - {1}", group.Reporting, group.Name);
                    // first check to see if we need to add or just update
                    if (parmFKDevice != null)
                    {
                        parmFKDevice.Value = group.ID.ToString();
                        parmFKDevice.Display = deviceLabel;
                    }
                    else
                    {
                        reportParms.Add(new ReportParameter { Name = "FKDevice", Value = group.ID.ToString(), Display = deviceLabel });
                    }
                    // associate
                    currReport.ReportParameters = reportParms;
                    // save it
                    currReport.Save();
                }
            }
        }

        /// <summary>
        /// Saves supervisor reports, or, for a monthly scheduled report, one report carrying only
        /// the shared parameters.
        /// </summary>
        private void AddSupervisorReports(Parameters reportParms)
        {
            // ******** SUPERVISORS
            var deviceTypes = ucDevices.GetSelectedDevicesForPortal();
            if (!OnDemand & ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Monthly)
            {
                var currReport = PrepareSingleReport(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
                currReport.ReportParameters = reportParms;
                currReport.Save();
            }
            else
            {
                // Supervisors are selector entries typed SupervisorDevice, but their ids are
                // looked up as employees, one report each.
                List<Guid> selectedDevices = deviceTypes.Where(kp => kp.Value == (int)DeviceTypes.SupervisorDevice).Select(kp => kp.Key).ToList();
                if (selectedDevices.Count > 0)
                {
                    var Employeecoll = new EmployeeCollection();

                    // to fit our SP, we need to find these guys.
                    Employeecoll = Employeecoll.WhereIn(Employee.Properties.ID, selectedDevices).Load();

                    // set the devicetype. it will be the same
                    SetReportParameter(reportParms, "DeviceType", Conversions.ToString((int)DeviceTypes.SupervisorDevice), "Supervisor");

                    foreach (var employee in Employeecoll)
                    {
                        // We need to associate the device with the report. To do this we need the associating key and its type
                        var currReport = PrepareSingleReport(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
                        var parmFKDevice = reportParms.Find("FKDevice");
                        var deviceLabel = string.Format("{0} - {1} {2}", employee.Reporting, employee.FirstName, employee.LastName);
                        // first check to see if we need to add or just update
                        if (parmFKDevice != null)
                        {
                            parmFKDevice.Value = employee.ID.ToString();
                            parmFKDevice.Display = deviceLabel;
                        }
                        else
                        {
                            reportParms.Add(new ReportParameter { Name = "FKDevice", Value = employee.ID.ToString(), Display = deviceLabel });
                        }
                        // associate
                        currReport.ReportParameters = reportParms;
                        // save it
                        currReport.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Saves one report per selected schedule. Ids whose Schedule.GetByID lookup returns null
        /// are skipped without saving.
        /// </summary>
        private void AddScheduleReports(Parameters reportParms)
        {
            // ******** SCHEDULES
            var deviceTypes = ucDevices.GetSelectedDevicesForPortal();
            List<Guid> selectedDevices = deviceTypes.Where(kp => kp.Value == (int)DeviceTypes.ScheduleDevice).Select(kp => kp.Key).ToList();
            jaltaRen.Configuration.BusinessObjects.CCS.Schedule schd;
            string deviceLabel;
            if (selectedDevices.Count > 0)
            {
                // set the devicetype. it will be the same
                SetReportParameter(reportParms, "DeviceType", Conversions.ToString((int)DeviceTypes.ScheduleDevice), "EmployeeGroup");
                foreach (var specificSchedule in selectedDevices)
                {
                    schd = jaltaRen.Configuration.BusinessObjects.CCS.Schedule.GetByID(specificSchedule);
                    if (schd != null)
                    {
                        // We need to associate the device with the report. To do this we need the associating key and its type
                        var currReport = PrepareSingleReport(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
                        var parmFKDevice = reportParms.Find("FKDevice");
                        deviceLabel = string.Format("{0}", schd.Name);
                        // first check to see if we need to add or just update
                        if (parmFKDevice != null)
                        {
                            parmFKDevice.Value = schd.ID.ToString();
                            parmFKDevice.Display = deviceLabel;
                        }
                        else
                        {
                            reportParms.Add(new ReportParameter { Name = "FKDevice", Value = schd.ID.ToString(), Display = deviceLabel });
                        }
                        // associate
                        currReport.ReportParameters = reportParms;
                        // save it
                        currReport.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Has an empty body, so calling it does nothing.
        /// </summary>
        private void SubmitOnDemand()
        {
        }

        /// <summary>
        /// Updates the entry that Find returns for the name, or appends a new one. Repeated calls
        /// therefore keep a single parameter under each name.
        /// </summary>
        private static void SetReportParameter(Parameters reportParms, string name, string value, string display)
        {
            var parm = reportParms.Find(name);
            if (parm != null)
            {
                parm.Value = value;
                parm.Display = display;
            }
            else
            {
                reportParms.Add(new ReportParameter { Name = name, Value = value, Display = display });
            }
        }

        /// <summary>
        /// For monthly scheduled reports the device selector is hidden. Otherwise the selector gets
        /// the device-type filter, and submit starts disabled until a later postback's hidden value
        /// enables it.
        /// </summary>
        private void setDeviceType(List<int> value)
        {
            if (!OnDemand & ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Monthly)
            {
                ucDevices.Visible = false;
            }
            else
            {
                ucDevices.DeviceTypes = value;
                this.btnSubmit.Disabled = true;
            }
        }

        private jaltaRen.Lookup.DeviceTypes m_DeviceType;
        private jaltaRen.Lookup.ReportGroupClassifier m_ReportGroupClassifier;
        private jaltaRen.Lookup.NodeFamilies m_MediaServerFamilyForReports;
        private jaltaRen.Lookup.NodeFamilies m_MediaServerFamilyForDevices;
        private bool m_SupressEarliestReportDate;
        private bool m_IsExtensionCostAllocReport;
        /// <summary>
        /// Set only inside the per-day loop of btnSubmit_ServerClick. While it holds a value,
        /// PrepareSingleReport uses it as the day for start and end times.
        /// </summary>
        private DateTime? mPerDayDate;
        /// <summary>
        /// Builds an unsaved report of the selected type for the current user. Callers attach the
        /// parameters and call Save. The timing and distribution settings come from the form for
        /// on-demand reports and from the session's active schedule otherwise.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.Reporting.Report PrepareSingleReport(DateTime dStartDate, DateTime dEndDate)
        {
            // we need to prepare the base data of a Report. this will start the foundation for all inheriting reports, including our own.
            var tmpReport = Report.New();
            tmpReport.RDLDocument = mSelectedReportType.RdlDocument;
            // only set it to one
            tmpReport.ReportID = (int)mSelectedReportType.ReportId;
            tmpReport.User = LoginHelper.GetSessionUserKey();
            if (OnDemand)
            {
                tmpReport.Schedule = Guid.Empty;
                tmpReport.ScheduleName = null;
                // In per-day mode the day comes from mPerDayDate and the times from the selectors.
                // A day of the 4th with a 08:00 start gives a StartDate of the 4th at 08:00.
                if (mPerDayDate.HasValue)
                {
                    tmpReport.StartDate = mPerDayDate.Value.Add(DualModeDateSelectorStart.SelectedDate.TimeOfDay);
                    tmpReport.EndDate = mPerDayDate.Value.Add(DualModeDateSelectorEnd.SelectedDate.TimeOfDay);
                }
                else
                {
                    // The full selected values go through their default string form and back,
                    // which keeps the date and time down to the second.
                    tmpReport.StartDate = Conversions.ToDate(DualModeDateSelectorStart.SelectedDate.ToString());
                    tmpReport.EndDate = Conversions.ToDate(DualModeDateSelectorEnd.SelectedDate.ToString());
                }
                tmpReport.RequestDate = DateTime.Now;
                tmpReport.FlatRequestDate = tmpReport.RequestDate.Date;
                // PrintReport is assigned only when print is selected. Otherwise it keeps whatever
                // Report.New set.
                if (ucMailDistribution.PrintSelected)
                {
                    tmpReport.PrintReport = ucMailDistribution.PrintSelected;
                    tmpReport.PrintState = States.Activate;
                }
                else
                {
                    tmpReport.PrintState = States.Deactivate;
                }
                // The contact group, contact, employee and specific address are copied only when
                // mail is selected. Otherwise only MailState changes.
                if (ucMailDistribution.MailSelected)
                {
                    tmpReport.MailGroup = ucMailDistribution.ContactGroupKey;
                    tmpReport.MailContact = ucMailDistribution.ContactKey;
                    tmpReport.MailEmployee = ucMailDistribution.EmployeeKey;
                    tmpReport.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
                    tmpReport.MailState = States.Activate;
                }
                else
                {
                    tmpReport.MailState = States.Deactivate;
                }
            }
            else
            {
                // The active schedule id is read from the session, and the report records its id
                // and name.
                var activeSchedule = ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
                tmpReport.Schedule = activeSchedule.ID;
                tmpReport.ScheduleName = activeSchedule.Name;
                // nullout the reguest dates, because this is a scheudle report.
                tmpReport.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                tmpReport.EndDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                tmpReport.RequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                tmpReport.FlatRequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                // Print and mail follow the schedule's own states. Any state other than Deactivate
                // counts as active.
                if (activeSchedule.GetScheduledReportPrintState() != States.Deactivate)
                {
                    tmpReport.PrintReport = activeSchedule.PrintReport;
                    tmpReport.PrintState = States.Activate;
                }
                else
                {
                    tmpReport.PrintState = States.Deactivate;
                }
                if (activeSchedule.GetScheduledReportMailState() != States.Deactivate)
                {
                    tmpReport.MailGroup = activeSchedule.MailGroup;
                    tmpReport.MailContact = activeSchedule.MailContact;
                    tmpReport.MailEmployee = activeSchedule.MailEmployee;
                    tmpReport.MailSpecificAddress = activeSchedule.MailAddress;
                    tmpReport.MailState = States.Activate;
                }
                else
                {
                    tmpReport.MailState = States.Deactivate;
                }
            }

            tmpReport.State = jaltaRen.Lookup.States.Activate;
            // The language and output type are integer conversions of the selected values. An
            // empty render-type value makes Conversions.ToInteger throw InvalidCastException.
            tmpReport.Language = (jaltaRen.Lookup.Languages)Conversions.ToInteger(this.cboOutputLanguage.SelectedItem.Value);
            tmpReport.Created = DateTime.Now;
            tmpReport.LastModified = System.DateTime.Now;
            tmpReport.Name = mSelectedReportType.Name;
            tmpReport.ForecastOptions = null;
            tmpReport.OutputType = Conversions.ToInteger(this.rdoRenderTypes.SelectedValue);
            // Validated here, before the caller assigns parameters and saves.
            tmpReport.Validate();
            return tmpReport;
        }

        #endregion
        #endregion
    }
}
