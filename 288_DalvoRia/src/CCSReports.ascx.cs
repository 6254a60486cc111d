/*
 * Builds a user control that requests CCS reports either on demand or as part of a report
 * schedule, and saves Report records from the chosen options. On the first request, Page_Load
 * reads the onDemand query value, binds the lookup lists and the report types, then runs
 * cboReportType_SelectedIndexChanged to set up the date, interval, device and filter inputs for
 * the first report. The selected ReportType and its loaded RDL document live only in fields for
 * the current request, so each handler that needs them resolves them again from cboReportType. On
 * submit, page validation checks dates and selections. GetReportParameters then turns the form
 * into a Parameters list driven by the RDL document's Supports flags, and SubmitReports saves
 * reports for the selected device type before redirecting to a confirmation page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using States = jaltaRen.Lookup.States;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using jaltaRen.Reporting.Rendering;
using System.Collections.Specialized;
using System.IO;

namespace DalvoRia
{

    /// <summary>
    /// OnDemand is the only setting this class stores in ViewState, so it is the only one that
    /// survives postbacks on its own. Every other piece of report state is rebuilt from the
    /// controls on each request.
    /// </summary>
    public class CCSReports : System.Web.UI.UserControl
    {
        #region Controls
        protected HtmlInputHidden submitBox;
        protected HtmlAnchor aParameters;
        protected HtmlAnchor aFilters;
        protected HtmlGenericControl tabFilters;
        protected HtmlAnchor aDistribution;
        protected HtmlGenericControl tabDistribution;
        protected HtmlGenericControl spnReportType;
        protected DropDownList cboReportType;
        protected WFSDeviceGrid ucDevices;
        protected HtmlGenericControl spnStartDate;
        protected global::DualModeDateSelector DualModeDateSelectorStart;
        protected HtmlGenericControl calendarStart;
        protected HtmlGenericControl spnEndDate;
        protected global::DualModeDateSelector DualModeDateSelectorEnd;
        protected HtmlGenericControl calendarEnd;
        protected HtmlGenericControl calendarControls;
        protected HtmlGenericControl spnStartHour;
        protected DropDownList cboStartInterval;
        protected HtmlGenericControl spnEndHour;
        protected DropDownList cboEndInterval;
        protected HtmlGenericControl spnPeriodInterval;
        protected RadioButtonList rdoReportPeriodInteval;
        protected HtmlGenericControl spnOutputLanguage;
        protected DropDownList cboOutputLanguage;
        protected HtmlGenericControl spnRenderType;
        protected RadioButtonList rdoRenderTypes;
        protected HtmlGenericControl spnDescription;
        protected HtmlGenericControl filterLabel;
        protected HtmlGenericControl spanName;
        protected HtmlInputCheckBox chkAllCoverage;
        protected CheckBoxList chkNameCoverage;
        protected HtmlTableRow SummaryCoverage_Name;
        protected HtmlGenericControl divCoverageSummary;
        protected HtmlGenericControl spn_Notes;
        protected HtmlInputCheckBox chkNotes;
        protected HtmlTableRow ShowNotes;
        protected HtmlGenericControl spn_UnavailTypes;
        protected HtmlInputCheckBox chkUnavailableAllNone;
        protected HtmlTableRow ShowUnavailable;
        protected HtmlGenericControl spn_ShiftTypes;
        protected HtmlInputCheckBox chkShiftAllNone;
        protected CheckBoxList chkShiftTypes;
        protected HtmlTableRow ShowShiftTypes;
        protected HtmlGenericControl spn_BreakTypes;
        protected HtmlInputCheckBox chkBreakAllNone;
        protected CheckBoxList chkBreakTypes;
        protected HtmlTableRow ShowBreaks;
        protected HtmlGenericControl spn_TimeOfftypes;
        protected HtmlInputCheckBox chkTimeOffAllNone;
        protected CheckBoxList chkTimeOffTypes;
        protected HtmlTableRow ShowTimeOffTypes;
        protected HtmlGenericControl spn_Jobs;
        protected HtmlInputCheckBox chkFilterJobs;
        protected CheckBoxList chkJobs;
        protected HtmlTableRow ShowJobTypes;
        protected HtmlGenericControl divDetailedScheduleByEmployee;
        protected ReportDistributionSettings ucMailDistribution;
        protected HtmlGenericControl distribution;
        protected usercontrols_ScheduledFooterUC schedreportsfooter;
        protected HtmlInputSubmit btnSubmit;
        protected HtmlInputReset btnReset;
        protected HtmlInputHidden checkedItems;
        protected CompareValidator compareValidateIntervals;
        protected CustomValidator customValidateAllServer;
        protected ValidationSummary ValidationSummary1;
        protected CustomValidator customValidateSubmitButton;
        protected CustomValidator customValidateEventsRequired;
        #endregion

        /// <summary>
        /// Hooks Page_Init and Page_Load by hand. Page_Init then attaches the control event
        /// handlers, which must be in place before postback events are raised or those handlers
        /// never fire.
        /// </summary>
        public CCSReports()
        {
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        #region Session Objects
        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            // Casts the request's profile to DefaultProfile. The cast throws InvalidCastException
            // if a different profile class is configured.
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Gets the application instance. Global.asax
        /// </summary>
        /// <value>The application instance.</value>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        /// <summary>
        /// Defaults to true the first time it is read with nothing stored, and writes that default
        /// into ViewState so later postbacks see the same value. SetProperties may overwrite it
        /// from the query string, but only on the first request.
        /// </summary>
        public bool OnDemand
        {
            get
            {
                if (this.ViewState["ReportsOnDemand"] == null)
                {
                    this.ViewState["ReportsOnDemand"] = true;
                }

                return Convert.ToBoolean(this.ViewState["ReportsOnDemand"]);
            }
            set { this.ViewState["ReportsOnDemand"] = value; }
        }

        #region Web Form Designer generated code

        /// <summary>
        /// Routes customValidateAllServer to customValidateDates_ServerValidate, not to
        /// ServerSubmitValidate. The device grid's EnableSubmitButton event toggles the submit
        /// button through ucDevices_EnableSubmitButton.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.cboReportType.SelectedIndexChanged += new System.EventHandler(this.cboReportType_SelectedIndexChanged);
            this.ucDevices.EnableSubmitButton += new WFSDeviceGrid.EnableSubmitButtonEventHandler(this.ucDevices_EnableSubmitButton);
            this.customValidateAllServer.ServerValidate += new ServerValidateEventHandler(this.customValidateDates_ServerValidate);
            this.btnSubmit.ServerClick += new System.EventHandler(this.btnSubmit_ServerClick);
        }

        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Setting Custom throws, so this setter never stores Custom. BindReports passes the stored
        /// value to the controller to pick which report types appear.
        /// </summary>
        public jaltaRen.Lookup.ReportGroupClassifier ReportGroupType
        {
            get { 
                return m_ReportGroupClassifier;
            }
            set
            {
                if (value == ReportGroupClassifier.Custom)
                {
                    throw new Exception("Custom not allowed by this user control.");
                }
                else
                {
                    m_ReportGroupClassifier = value;
                }
            }
        }

        /// <summary>
        /// Passed together with the group classifier to GetReportsForDisplayByGroupClassifier in
        /// BindReports to filter the report list.
        /// </summary>
        public NodeFamilies MediaServerFamilyForReports
        {
            get { return m_MediaServerFamilyForReports; }
            set { m_MediaServerFamilyForReports = value; }
        }

        public NodeFamilies MediaServerFamilyForDevices
        {
            get { return m_MediaServerFamilyForDevices; }
            set { m_MediaServerFamilyForDevices = value; }
        }



        private DeviceTypes mDeviceType;
        /// <summary>
        /// mSelectedRdlDoc and mSelectedReportType are ordinary fields, so they start empty on
        /// every request and must be filled before use in that request. BindReports fills them on
        /// the first request, cboReportType_SelectedIndexChanged fills them when the list changes,
        /// and customValidateDates_ServerValidate fills them during validation of a submit.
        /// </summary>
        private RDLReport mSelectedRdlDoc;
        private ReportType mSelectedReportType;
        /// <summary>
        /// Collects error messages across the validation handlers. Its ErrorMessage is copied into
        /// customValidateAllServer so that one validator carries all of the text.
        /// </summary>
        protected PFServerSideValidator MyServerValidator = new PFServerSideValidator();
        private ReportGroupClassifier m_ReportGroupClassifier;
        private NodeFamilies m_MediaServerFamilyForReports;
        private NodeFamilies m_MediaServerFamilyForDevices;

        /// <summary>
        /// These defaults of 5 are overwritten in every Page_Load with the actual item counts of
        /// the three check box lists.
        /// </summary>
        public int breakCount = 5;
        public int shiftCount = 5;
        public int timeOffCount = 5;
        public int checkedItemsTotal = 0;


        private void Page_Load(object sender, EventArgs e)
        {
            Utility.SetNoCacheForPage();

            // Binding happens only on the first request. On postbacks the controls keep the items
            // and selections that view state restored.
            if (!IsPostBack)
            {
                // SetProperties must run first, because BindOnDemand, BindDeviceTypes and the
                // visibility check below all read OnDemand.
                SetProperties();
                BindOnDemand();
                BindStartAndEndIntervals();
                BindOutputLanguages();
                // SetUpFormLanguage also binds the report list and sets the selected report, which
                // the handler call below relies on. The handler never reads its arguments, so null
                // is passed for both.
                SetUpFormLanguage();
                cboReportType_SelectedIndexChanged(null,null);

                // In a scheduled distribution the device grid is hidden and submit is enabled at
                // once, and ServerSubmitValidate skips its device check in that mode. In every
                // other case submit starts disabled until the device grid raises
                // EnableSubmitButton.
                if (!OnDemand && ScheduledReportsHelper.getSessionActiveScheduleType() == jaltaRen.Lookup.ReportScheduleTypes.Distribution)
                {
                    this.ucDevices.Visible = false;
                    this.btnSubmit.Disabled = false;
                }
                else
                {
                    this.ucDevices.Visible = true;
                    this.btnSubmit.Disabled = true;
                }
            }

            // The counts are refreshed on every request, postbacks included, from whatever items
            // the lists currently hold.
            breakCount = chkBreakTypes.Items.Count;
            shiftCount = chkShiftTypes.Items.Count;
            timeOffCount = chkTimeOffTypes.Items.Count;
        }

        #region Page Workflow

        

        /// <summary>
        /// Only a present onDemand query value changes OnDemand. "false" in any letter case yields
        /// false, and a value bool.TryParse rejects, such as "yes", falls back to true.
        /// </summary>
        private void SetProperties()
        {
            if (Request.QueryString["onDemand"] != null)
            {
                var strOnDemand = Request.QueryString["onDemand"];
                if (!Boolean.TryParse(strOnDemand, out bool _blnOnDemand))
                    _blnOnDemand = true;

                OnDemand = _blnOnDemand;
            }
        }
        /// <summary>
        /// Fills the filter tab for the two reports that have one. Summary coverage gets one check
        /// box per SummaryCoverageTypes name, with translated text. Detailed schedule by employee
        /// gets shift, break, time-off and job type lists loaded from the store. Each bound item
        /// starts selected, so an untouched filter covers every event.
        /// </summary>
        private void FilterTab()
        {
            // Each row pairs a key in pkey with a label in text.
            DataTable FilterDt = new DataTable();
            FilterDt.Columns.Add("pkey", System.Type.GetType("System.String"));
            FilterDt.Columns.Add("text", System.Type.GetType("System.String"));

            DataRow FilterRow;

            // Load Summary Coverage Values to the CheckBox
            if (mSelectedReportType.ReportId == ReportIndentifiers.SupervisorSummaryCoverage)
            {
                // Labels are translated into the session's lookup language, while the untranslated
                // enum name serves as the key.
                SummaryCoverageNames StrSummaryNames = new SummaryCoverageNames(Utility.GetLookupLanguageEnumForSessionLangCode());

                foreach (string CovType in Enum.GetNames(typeof(SummaryCoverageTypes)))
                {
                    FilterRow = FilterDt.NewRow();
                    FilterRow["pkey"] = CovType;
                    FilterRow["text"] = ((TranslatorBase)StrSummaryNames).getSingleStringValueForKey(CovType);
                    FilterDt.Rows.Add(FilterRow);
                }

                divCoverageSummary.Visible = true;
                divDetailedScheduleByEmployee.Visible = false;
                chkNameCoverage.DataSource = FilterDt;
                chkNameCoverage.DataBind();

                // The coverage all box and every coverage item start checked.
                chkAllCoverage.Checked = true;
                for (int i = 0; i <= (chkNameCoverage.Items.Count - 1); i++)
                {
                    chkNameCoverage.Items[i].Selected = true;
                }
            }
            // Load Event Shift values to the CheckBox
            else if (mSelectedReportType.ReportId == ReportIndentifiers.DetailedScheduleByEmployee)
            {
                EventShiftNames ShiftNames = new EventShiftNames(Utility.GetLookupLanguageEnumForSessionLangCode());
                // Shift Events
                foreach (string ShiftType in Enum.GetNames(typeof(EventShiftType)))
                {
                    FilterRow = FilterDt.NewRow();
                    FilterRow["pkey"] = ShiftType.Substring(0, 1).ToUpper();
                    FilterRow["text"] =  ((TranslatorBase)ShiftNames).getSingleStringValueForKey(ShiftType);
                    FilterDt.Rows.Add(FilterRow);
                }
                // Shows the employee schedule filters and hides the coverage ones; the branch
                // above does the reverse.
                divCoverageSummary.Visible = false;
                divDetailedScheduleByEmployee.Visible = true;

                // Each type collection is loaded ordered by its Name property, so the check boxes
                // appear in that order.
                ShiftTypeCollection StrShiftsTable = new ShiftTypeCollection();
                ((EntityCollection<ShiftTypeCollection, ShiftType>)StrShiftsTable.OrderBy(jaltaRen.Configuration.BusinessObjects.CCS.ShiftType.Properties.Name)).Load();

                // ServerSubmitValidateEvents parses the selected values of these lists as Guids
                // through GetCheckBoxFilter.
                chkShiftTypes.DataSource = StrShiftsTable;
                chkShiftTypes.DataBind();

                // chkShiftAllNone starts checked, which GetReportParameters reads as no shift
                // filtering.
                chkShiftAllNone.Checked = true;
                for (int i = 0; i <= (chkShiftTypes.Items.Count - 1); i++)
                {
                    chkShiftTypes.Items[i].Selected = true;
                }

                BreakTypeCollection StrBreaksTable = new BreakTypeCollection();
                ((EntityCollection<BreakTypeCollection, BreakType>)StrBreaksTable.OrderBy(jaltaRen.Configuration.BusinessObjects.CCS.BreakType.Properties.Name)).Load();

                chkBreakTypes.DataSource = StrBreaksTable;
                chkBreakTypes.DataBind();
                for (int i = 0; i <= (chkBreakTypes.Items.Count - 1); i++)
                {
                    chkBreakTypes.Items[i].Selected = true;
                }
                TimeOffCollection StrTimeOffTable = new TimeOffCollection();
                ((EntityCollection<TimeOffCollection, TimeOff>)StrTimeOffTable.OrderBy(jaltaRen.Configuration.BusinessObjects.CCS.TimeOff.Properties.Name)).Load();

                chkTimeOffTypes.DataSource = StrTimeOffTable;
                chkTimeOffTypes.DataBind();
                for (int i = 0; i <= (chkTimeOffTypes.Items.Count - 1); i++)
                {
                    chkTimeOffTypes.Items[i].Selected = true;
                }
                JobTypeCollection StrJobTable = new JobTypeCollection();
                ((EntityCollection<JobTypeCollection, JobType>)StrJobTable.OrderBy(jaltaRen.Configuration.BusinessObjects.CCS.JobType.Properties.Name)).Load();

                chkJobs.DataSource = StrJobTable;
                chkJobs.DataBind();
                for (int i = 0; i <= (chkJobs.Items.Count - 1); i++)
                {
                    chkJobs.Items[i].Selected = true;
                }
            }
        }
        /// <summary>
        /// On-demand requests show the date pickers, the distribution panel and its tab. Scheduled
        /// requests hide them and show the scheduled-reports footer instead, because
        /// PrepareReportForSubmission takes dates and delivery settings from the report schedule in
        /// that mode.
        /// </summary>
        private void BindOnDemand()
        {
            calendarControls.Visible = OnDemand;
            distribution.Visible = OnDemand;
            schedreportsfooter.Visible = !OnDemand;
            tabDistribution.Visible = OnDemand;
        }
        /// <summary>
        /// The chosen item's value is later converted to an int and cast to Languages in
        /// PrepareReportForSubmission, so the bound values must be numeric strings. The initial
        /// selection is left to Utility.SetSelectedOutputLanguage.
        /// </summary>
        private void BindOutputLanguages()
        {
            this.cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
            this.cboOutputLanguage.DataBind();
            Utility.SetSelectedOutputLanguage(this.cboOutputLanguage);
        }
        private void BindRenderTypes()
        {
            DataRow objDataRow;
            DataTable tbl = new DataTable();
            tbl.Columns.Add("pkey", System.Type.GetType("System.Int32"));
            tbl.Columns.Add("text", System.Type.GetType("System.String"));

            RenderTypes obj = null;
            obj = new RenderTypes(Utility.GetLookupLanguageEnumForSessionLangCode());
            int i;
            foreach (int value in Enum.GetValues(typeof(RenderTypes)))
            {
                i = value;
                if (i > 0)
                {
                    objDataRow = tbl.NewRow();
                    objDataRow["pkey"] = i;
                    objDataRow["text"] = ((TranslatorBase)obj).getSingleStringValueForKey(i);
                    tbl.Rows.Add(objDataRow);
                }
            }
            this.rdoReportPeriodInteval.DataSource = tbl;
            this.rdoReportPeriodInteval.DataTextField = "text";
            this.rdoReportPeriodInteval.DataValueField = "Pkey";
            this.rdoReportPeriodInteval.DataBind();
            this.rdoReportPeriodInteval.Items[0].Selected = true;
        }
        /// <summary>
        /// Start and end lists are bound to the same DataTable, fetched once on the first request,
        /// so both offer identical entries.
        /// </summary>
        private void BindStartAndEndIntervals()
        {
            DataTable dt = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            this.cboStartInterval.DataSource = dt;
            this.cboEndInterval.DataSource = dt;
            this.cboStartInterval.DataBind();
            this.cboEndInterval.DataBind();
        }
        /// <summary>
        /// Resolves the selected type's RdlDocument under ~/Reporting/rdlLocation/ to a physical
        /// path and loads it. For a document "x.rdl", the path is "~/Reporting/rdlLocation/x.rdl"
        /// before mapping. mSelectedReportType must already be set. The loaded document's Supports
        /// flags decide which inputs are enabled and which parameters are sent.
        /// </summary>
        private void SetSelectedRdlDocument()
        {
            string rdlDoc = System.IO.Path.Combine("~/Reporting/rdlLocation/", this.mSelectedReportType.RdlDocument);
            rdlDoc = Server.MapPath(rdlDoc);
            mSelectedRdlDoc = new RDLReport(rdlDoc, false);
        }
        /// <summary>
        /// Loads the report types that the group classifier and the reporting family allow. With
        /// none, the request goes to the access-denied page; Response.Redirect with one argument
        /// ends the response, so the lines after it run only when at least one report was bound.
        /// </summary>
        private void BindReports()
        {

            SubmitReportControllerVB controller = new SubmitReportControllerVB();
            IEnumerable<ReportType> reportTypes = controller.GetReportsForDisplayByGroupClassifier(m_ReportGroupClassifier, MediaServerFamilyForReports);

            if (reportTypes.Count() > 0)
            {
                cboReportType.DataSource = reportTypes;
                cboReportType.DataBind();
            }
            else
            {
                Response.Redirect("/ZENVAFENWeb/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True");
            }

            // The first report becomes the selection and its RDL document is loaded. The list is
            // also stored in the application Cache under tableReports, which is shared across all
            // requests.
            cboReportType.Items[0].Selected = true;
            mSelectedReportType = reportTypes.ElementAtOrDefault(0);
            mDeviceType = mSelectedReportType.ReportDeviceType;
            this.SetSelectedRdlDocument();
            Cache["tableReports"] = reportTypes;

        }
        /// <summary>
        /// Asks the controller for the intervals the loaded RDL document supports. During
        /// SetUpFormLanguage on the first request no document is loaded yet, so null is passed.
        /// cboReportType_SelectedIndexChanged binds the list again once the report is known.
        /// </summary>
        private void BindReportPeriodInterval()
        {
            DataTable reportPeriodIntervals = null;

            string textField = "ShortDescription";
            string valueField = "Pkey";
            StringCollection supportedIntervals = null;

            if (this.mSelectedRdlDoc != null)
            {
                supportedIntervals = mSelectedRdlDoc.SupportedReportIntervals();
            }
            SubmitReportControllerVB controller = new SubmitReportControllerVB();
            reportPeriodIntervals = controller.GetReportIntervals(supportedIntervals, textField, valueField, true);

            rdoReportPeriodInteval.DataSource = reportPeriodIntervals;
            rdoReportPeriodInteval.DataTextField = textField;
            rdoReportPeriodInteval.DataValueField = valueField;
            rdoReportPeriodInteval.DataBind();
            // Items[0] throws if the controller returned no rows.
            rdoReportPeriodInteval.Items[0].Selected = true;


        }
        /// <summary>
        /// Sets each label, button and validator message from the web string resources, then binds
        /// the period intervals and the report list. It is public and rebinds data, so calling it
        /// again resets the report selection to the first entry.
        /// </summary>
        public void SetUpFormLanguage()
        {
            btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
            btnReset.Value = Resources.ZENVAFENWebstrings._81;
            spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
            spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
            spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
            spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
            compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
            ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
            customValidateSubmitButton.ErrorMessage = Resources.ZENVAFENWebstrings.NoDeviceSelected;
            customValidateEventsRequired.ErrorMessage = Resources.ZENVAFENWebstrings.NoEventsSelected;

            aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
            aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
            aFilters.InnerText = Resources.ZENVAFENWebstrings.Filter;

            spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
            spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
            spn_TimeOfftypes.InnerHtml = Resources.ZENVAFENWebstrings.TimeOffTypes;
            spn_BreakTypes.InnerHtml = Resources.ZENVAFENWebstrings.BreakTypes;
            spn_ShiftTypes.InnerHtml = Resources.ZENVAFENWebstrings.ShiftTypes;
            spn_Notes.InnerHtml = Resources.ZENVAFENWebstrings.ShowNotes;
            spn_UnavailTypes.InnerHtml = Resources.ZENVAFENWebstrings.ShowUnavailable;
            spanName.InnerHtml = Resources.ZENVAFENWebstrings.Name;
            spnDescription.InnerHtml = Resources.ZENVAFENWebstrings.WFSFilterString;
            spn_Jobs.InnerHtml = Resources.ZENVAFENWebstrings.JobTypes;
            
           

            // BindReports runs last: it fills mSelectedReportType and mSelectedRdlDoc, which the
            // caller's next step, cboReportType_SelectedIndexChanged, depends on.
            BindReportPeriodInterval();
            BindReports();
        }
        /// <summary>
        /// Chooses the device type numbers the device grid offers. On-demand use, or a session
        /// schedule of type OnDemand, gets type 3 alone for SupervisorSummaryCoverage and types 0
        /// through 3 for any other report. A distribution schedule gets type 3 alone, and any other
        /// schedule type leaves the list empty.
        /// </summary>
        private void BindDeviceTypes(ReportIndentifiers reportId)
        {
            List<int> deviceTypes = new List<int>();
            if (OnDemand || ScheduledReportsHelper.getSessionActiveScheduleType() == jaltaRen.Lookup.ReportScheduleTypes.OnDemand)
            {
                if (reportId == ReportIndentifiers.SupervisorSummaryCoverage)
                    deviceTypes.Add(3);
                else
                {
                    deviceTypes.Add(0);
                    deviceTypes.Add(1);
                    deviceTypes.Add(2);
                    deviceTypes.Add(3);
                }
            }
            else if (ScheduledReportsHelper.getSessionActiveScheduleType() == jaltaRen.Lookup.ReportScheduleTypes.Distribution)
            {
                deviceTypes.Add(3);
            }

            this.ucDevices.SupportedDeviceTypes = deviceTypes;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Reconfigures the form for the chosen report. Enum.Parse accepts either the member name
        /// or its numeric string, so both forms of SelectedValue map to the same
        /// ReportIndentifiers. Device selections are cleared because the supported device types may
        /// change. With no selection, the earlier mSelectedReportType is kept, which on the first
        /// request is the one BindReports set.
        /// </summary>
        private void cboReportType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (this.cboReportType.SelectedIndex >= 0)
            {
                this.mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers)Convert.ToInt32(System.Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedValue)));
                SetSelectedRdlDocument();
                BindDeviceTypes(mSelectedReportType.ReportId);
                this.ucDevices.ClearAllCheckBoxes();
                // Time-of-day and period inputs are enabled only when the RDL document supports
                // them, which matches the flags GetReportParameters checks before sending those
                // values.
                this.cboStartInterval.Enabled = this.mSelectedRdlDoc.SupportsStartEndTimes;
                this.cboEndInterval.Enabled = this.mSelectedRdlDoc.SupportsStartEndTimes;
                this.rdoReportPeriodInteval.Enabled = this.mSelectedRdlDoc.SupportsReportPeriod;
                this.ToggleCalendarVisible();
            }

            // Summary coverage spans a single date: the end picker is hidden, and
            // customValidateDates_ServerValidate copies the start date into it.
            if (this.mSelectedReportType.ReportId == ReportIndentifiers.SupervisorSummaryCoverage)
            {
                this.DualModeDateSelectorEnd.Visible = false;
                this.spnEndDate.Visible = false;
            }
            else
            {
                this.DualModeDateSelectorEnd.Visible = true;
                this.spnEndDate.Visible = true;
            }
            BindReportPeriodInterval();

            // SupportsFilterTab also shows or hides the Filters link, so it must run on every
            // report change, not only when the tab gets filled.
            if (SupportsFilterTab())
            {
                FilterTab();
            }
        }
        /// <summary>
        /// Returns true only for SupervisorSummaryCoverage and DetailedScheduleByEmployee, reading
        /// the answer back from the Disabled state it just set on aFilters.
        /// </summary>
        private bool SupportsFilterTab()
        {
            if (mSelectedReportType.ReportId == ReportIndentifiers.SupervisorSummaryCoverage || mSelectedReportType.ReportId == ReportIndentifiers.DetailedScheduleByEmployee)
            {
                this.aFilters.Disabled = false;
                this.aFilters.Visible = true;
            }
            else
            {
                this.aFilters.Disabled = true;
                this.aFilters.Visible = false;
            }
            return !aFilters.Disabled;
        }
        private void ToggleCalendarVisible()
        {
            // For this report the end date follows the start date and the calendars are hidden.
            if (this.mSelectedReportType.ReportId == ReportIndentifiers.WinterSchedulePerformanceIndicator)
            {
                this.DualModeDateSelectorEnd.SelectedDate = this.DualModeDateSelectorStart.SelectedDate;
                this.calendarControls.Visible = false;
            }
            else
            {
                // Every other report shows the calendars only on demand, matching BindOnDemand.
                this.calendarControls.Visible = OnDemand;
            }
        }
        /// <summary>
        /// Fails when the start date falls after the end date, comparing only the date parts. A
        /// start at 14:00 and an end at 08:00 on the same day pass, while a start one day after the
        /// end fails. It also sets mSelectedReportType and mSelectedRdlDoc, which SubmitReports
        /// later uses in the same request.
        /// </summary>
        private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
        {
            bool dateRangeValid = true;

            //This is needed because server validation runs before report type set in page workflow.
            mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers)Convert.ToInt32(System.Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedValue)));
            this.SetSelectedRdlDocument();

            this.MyServerValidator.HeaderText = ResourceHelper.getResString(241);

            if (mSelectedReportType.ReportId == ReportIndentifiers.SupervisorSummaryCoverage)
            {
                // Forcing the end date to equal the start date means summary coverage can never
                // fail the range check below.
                DualModeDateSelectorEnd.SelectedDate = DualModeDateSelectorStart.SelectedDate;
            }

            //If start date is greater than end date.
            if (DateTime.Compare(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1)
            {
                MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
                dateRangeValid = false;
            }

            // The combined message is copied whether or not this check failed, so any text already
            // appended by ServerSubmitValidate in the same request is kept.
            customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
            args.IsValid = dateRangeValid;
        }

        /// <summary>
        /// Fails only when no event of any kind would be reported: no shift, break, time-off or job
        /// type is selected and the unavailable box is unchecked. A single selected job type, for
        /// example, is enough to pass. Because &amp; is used, every list is walked, and each
        /// selected value must parse as a Guid.
        /// </summary>
        public void ServerSubmitValidateEvents(object sender, ServerValidateEventArgs args)
        {
            if (GetCheckBoxFilter(chkShiftTypes).Count <= 0 & !chkUnavailableAllNone.Checked & GetCheckBoxFilter(chkBreakTypes).Count <= 0
                & GetCheckBoxFilter(chkTimeOffTypes).Count <= 0 & GetCheckBoxFilter(chkJobs).Count <= 0)
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }

        /// <summary>
        /// Registers the combined error text as a startup script under the key AlertMessage. The
        /// true argument makes ScriptManager wrap it in script tags, and a second registration with
        /// the same key and type in one request is ignored.
        /// </summary>
        private void PrepareValidationErrorMessageScript()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.customValidateAllServer.ErrorMessage);

            ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "AlertMessage", sb.ToString(), true);
        }

        /// <summary>
        /// Requires at least one selected device outside a scheduled distribution. On failure,
        /// resource 311 is appended to the shared message and copied into customValidateAllServer.
        /// </summary>
        public void ServerSubmitValidate(object sender, ServerValidateEventArgs args)
        {
            //The submit button is enabled in Schedule Distribution, so we do the validation that was disabled in ScheduledReportsDistribution.aspx.cs
            if (!OnDemand && ScheduledReportsHelper.getSessionActiveScheduleType() == jaltaRen.Lookup.ReportScheduleTypes.Distribution)
            {
                args.IsValid = true;
            }
            else if (this.ucDevices.GetSelectedDevices().Count <= 0)
            {
                args.IsValid = false;
                this.MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(311));
                customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
            }
            else
            {
                args.IsValid = true;
            }
        }

        /// <summary>
        /// Page.IsValid reflects every validator run for this postback. When it is false nothing is
        /// saved, and the error text is sent to the browser as script instead.
        /// </summary>
        private void btnSubmit_ServerClick(System.Object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                SubmitReports();
            }
            else
            {
                PrepareValidationErrorMessageScript();
            }
        }


        #endregion

        /// <summary>
        /// Adds a parameter only for features the loaded RDL document declares, so a report never
        /// receives parameters it does not support. For each event family, a checked all/none box
        /// sends the Filter flag False with an empty list. Otherwise it sends True, with the
        /// selected keys as Value and their labels as Display, both built by GetSelectedEvents.
        /// </summary>
        private Parameters GetReportParameters()
        {
            Parameters parms = new Parameters();

            if (mSelectedRdlDoc.SupportsStartEndTimes)
            {
                // High takes the end interval and low the start interval; Display carries the
                // visible text of each choice.
                parms.Add(new ReportParameter() { Name = "FKHighTimeInterval", IsFilter = false, Value = this.cboEndInterval.SelectedValue, Display = this.cboEndInterval.SelectedItem.Text });
                parms.Add(new ReportParameter() { Name = "FKLowTimeInterval", IsFilter = false, Value = this.cboStartInterval.SelectedValue, Display = this.cboStartInterval.SelectedItem.Text });
            }

            if (mSelectedRdlDoc.SupportsReportPeriod)
            {
                parms.Add(new ReportParameter() { Name = "FKReportPeriodInterval", Value = this.rdoReportPeriodInteval.SelectedValue, Display = this.rdoReportPeriodInteval.SelectedItem.Text, IsFilter = false });
            }

            if (mSelectedRdlDoc.SupportsFilterUnavailableEvents)
            {
                // The flag is inverted: a checked box sends "False" and an unchecked one sends
                // "True".
                parms.Add(new ReportParameter() { Name = "FilterUnavailableEvents", Value = Convert.ToString(!this.chkUnavailableAllNone.Checked), Display = this.spn_UnavailTypes.InnerText, IsFilter = false });
            }

            if (mSelectedRdlDoc.SupportsFilterNotes)
            {
                parms.Add(new ReportParameter() { Name = "FilterNotes", Value = Convert.ToString(this.chkNotes.Checked), Display = this.spn_Notes.InnerText, IsFilter = false });
            }

            if (mSelectedRdlDoc.SupportsFilterShiftEvents)
            {
                if (chkShiftAllNone.Checked)
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterShiftEvents", Value = Convert.ToString(false), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSShiftEvents", Value = String.Empty, Display = String.Empty, IsFilter = false });
                }
                else
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterShiftEvents", Value = Convert.ToString(true), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSShiftEvents", Value = GetSelectedEvents(this.chkShiftTypes, false), Display = GetSelectedEvents(this.chkShiftTypes, true), IsFilter = false });
                }
            }
            if (mSelectedRdlDoc.SupportsFilterBreakEvents)
            {
                if (chkBreakAllNone.Checked)
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterBreakEvents", Value = Convert.ToString(false), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSBreakEvents", Value = String.Empty, Display = String.Empty, IsFilter = false });
                }
                else
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterBreakEvents", Value = Convert.ToString(true), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSBreakEvents", Value = GetSelectedEvents(this.chkBreakTypes, false), Display = GetSelectedEvents(this.chkBreakTypes, true), IsFilter = false });
                }
            }
            if (mSelectedRdlDoc.SupportsFilterTimeOffEvents)
            {
                if (chkTimeOffAllNone.Checked)
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterTimeOffEvents", Value = Convert.ToString(false), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSTimeOffEvents", Value = String.Empty, Display = String.Empty, IsFilter = false });
                }
                else
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterTimeOffEvents", Value = Convert.ToString(true), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSTimeOffEvents", Value = GetSelectedEvents(this.chkTimeOffTypes, false), Display = GetSelectedEvents(this.chkTimeOffTypes, true), IsFilter = false });
                }
            }

            if (mSelectedRdlDoc.SupportsFilterJobEvents)
            {
                // chkFilterJobs plays the all/none role for jobs: when checked, WFSFilterJobEvents
                // is False and the job list is empty.
                if (chkFilterJobs.Checked)
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterJobEvents", Value = Convert.ToString(false), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSJobEvents", Value = String.Empty, Display = String.Empty, IsFilter = false });
                }
                else
                {
                    parms.Add(new ReportParameter() { Name = "WFSFilterJobEvents", Value = Convert.ToString(true), IsFilter = false });
                    parms.Add(new ReportParameter() { Name = "WFSJobEvents", Value = GetSelectedEvents(this.chkJobs, false), Display = GetSelectedEvents(this.chkJobs, true), IsFilter = false });
                }
            }

            return parms;
        }
        /// <summary>
        /// Joins the Value, or the Text when display is true, of each selected item with commas,
        /// putting each new item in front. Selecting A, B and C of four items yields "C,B,A". With
        /// nothing selected the result stays null.
        /// </summary>
        private string GetSelectedEvents(System.Web.UI.WebControls.CheckBoxList chkGroup, bool display)
        {
            int cnt = 0;
            string strResult = null;

            foreach (ListItem chk in chkGroup.Items)
            {
                if (chk.Selected)
                {
                    cnt += 1;
                    string strTemp;

                    if (display)
                    {
                        strTemp = chk.Text;
                    }
                    else
                    {
                        strTemp = chk.Value;
                    }

                    if (string.IsNullOrEmpty(strResult))
                    {
                        strResult = strTemp;
                    }
                    else
                    {
                        strResult = strTemp + "," + strResult;
                    }
                }
            }

            // When every item is selected, an empty string is returned, the same list sent when
            // the all/none box is checked. An empty list also yields an empty string, since 0
            // equals its count.
            if (cnt == chkGroup.Items.Count)
            {
                strResult = string.Empty;
            }

            return strResult;
        }

        /// <summary>
        /// Saves one report covering all selected employees rather than one report per employee.
        /// The device label and id list are built from the employees loaded for the selected ids.
        /// </summary>
        private void AddEmployeeReport(Parameters parms)
        {
            Report report = PrepareReportForSubmission();
            List<Guid> deviceList = ucDevices.GetSelectedDevices();
            WFSDeviceGrid.AvailableDeviceTypes deviceType = ucDevices.GetSelectedDeviceType();
            string deviceNames;
            EmployeeCollection employees = new EmployeeCollection();

            employees = ((EntityCollection<EmployeeCollection, Employee>)employees.WhereIn<Guid>(Employee.Properties.ID, deviceList)).Load();

            string employeeIds = string.Empty;
            deviceNames = string.Empty;

            foreach (Employee employee in employees)
            {
                // Each employee is prepended: after two employees, the names read "R2 - F2 L2, R1
                // - F1 L1, " and the ids read "id2,id1,".
                deviceNames = string.Format("{0} - {1} {2}, {3}", employee.Reporting, employee.FirstName, employee.LastName, deviceNames);
                employeeIds = string.Format("{0},{1}", employee.ID, employeeIds);
            }

            // Labels over 100 characters are cut by getTeaserString to their first 45 characters
            // plus "...".
            if (deviceNames.Length > 100)
                deviceNames = getTeaserString(deviceNames);

            // Drops the comma left after the last id, so "id2,id1," becomes "id2,id1". With no
            // employees the list stays empty.
            if (employeeIds.EndsWith(","))
            {
                employeeIds = employeeIds.Substring(0, employeeIds.Length - 1);
            }

            parms.Add(new ReportParameter() { Name = "DeviceType", Value = Convert.ToString(7), Display = "Employee" });
            parms.Add(new ReportParameter() { Name = "FKDevice", Value = employeeIds, Display = deviceNames, IsFilter = false });

            report.ReportParameters = parms;
            report.Save();
        }
        /// <summary>
        /// Saves one report per selected employee group that loads from the store, so an id with no
        /// matching record produces no report. The same parms instance is assigned to every report.
        /// </summary>
        private void AddEmployeeGroupReports(Parameters parms)
        {
            List<Guid> deviceList = ucDevices.GetSelectedDevices();
            EmployeeGroupCollection employeeGroups = new EmployeeGroupCollection();

            ((EntityCollection<EmployeeGroupCollection, EmployeeGroup>)employeeGroups.WhereIn<Guid>(EmployeeGroup.Properties.ID, deviceList)).Load();

            foreach (EmployeeGroup employeeGroup in employeeGroups)
            {
                Report report = PrepareReportForSubmission();

                // The first pass adds FKDevice and DeviceType. Later passes find FKDevice and
                // overwrite its Value and Display with the next group.
                ReportParameter rp = parms.Find("FKDevice");

                if (rp != null)
                {
                    rp.Value = employeeGroup.ID.ToString();
                    rp.Display = string.Format("{0}-{1}", employeeGroup.Reporting, employeeGroup.Name);
                }
                else
                {
                    parms.Add(new ReportParameter() { Name = "FKDevice", Value = employeeGroup.ID.ToString(), Display = string.Format("{0}-{1}", employeeGroup.Reporting, employeeGroup.Name) });
                    parms.Add(new ReportParameter() { Name = "DeviceType", Value = Convert.ToString(8), Display = "Employee Group" });
                }

                report.ReportParameters = parms;
                report.Save();
            }
        }

        /// <summary>
        /// Keeps at most 45 characters and always appends "...". A 120-character string becomes 45
        /// characters plus the ellipsis, and a 30-character one keeps all 30 plus it.
        /// </summary>
        private string getTeaserString(string employees)
        {
            string result;
            var maxLength = employees.Length > 45 ? 45 : employees.Length;
            result = employees.Substring(0, maxLength) + "...";
            return result;
        }

        /// <summary>
        /// In a scheduled distribution, a single report is saved with the shared parameters and no
        /// device. Otherwise one report is saved per selected id, each looked up with
        /// Schedule.GetByID, reusing parms the same way AddEmployeeGroupReports does. The first
        /// schedule's Display is its name, and later ones are written as id-name.
        /// </summary>
        private void AddScheduleReports(Parameters parms)
        {
            Report report;
            Schedule schedule;
            if (!OnDemand && ScheduledReportsHelper.getSessionActiveScheduleType() == jaltaRen.Lookup.ReportScheduleTypes.Distribution)
            {
                report = PrepareReportForSubmission();
                report.ReportParameters = parms;
                report.Save();
            }
            else
            {
                List<Guid> deviceList = ucDevices.GetSelectedDevices();

                foreach (Guid id in deviceList)
                {
                    Report newReport = PrepareReportForSubmission();
                    schedule = Schedule.GetByID(id);

                    ReportParameter rp = parms.Find("FKDevice");

                    if (rp != null)
                    {
                        rp.Value = schedule.ID.ToString();
                        rp.Display = string.Format("{0}-{1}", schedule.ID.ToString(), schedule.Name);
                    }
                    else
                    {
                        parms.Add(new ReportParameter() { Name = "FKDevice", Value = schedule.ID.ToString(), Display = schedule.Name });
                        parms.Add(new ReportParameter() { Name = "DeviceType", Value = "28", Display = "Schedule" }); 
                    }

                    newReport.ReportParameters = parms;
                    newReport.Save();
                }
            }
        }

        /// <summary>
        /// Follows the per-item pattern of AddEmployeeGroupReports, but over the employees loaded
        /// for the selected ids, with Display built from Reporting and Name.
        /// </summary>
        private void AddSupervisorReports(Parameters parms)
        {
            List<Guid> deviceList = ucDevices.GetSelectedDevices();
            EmployeeCollection employees = new EmployeeCollection();
            
            employees = ((EntityCollection<EmployeeCollection, Employee>)employees.WhereIn<Guid>(Employee.Properties.ID, deviceList)).Load();

            foreach (Employee employee in employees)
            {
                Report report = PrepareReportForSubmission();

                ReportParameter rp = parms.Find("FKDevice");

                if (rp != null)
                {
                    rp.Value = employee.ID.ToString();
                    rp.Display = string.Format("{0}-{1}", employee.Reporting, employee.Name);
                }
                else
                {
                    parms.Add(new ReportParameter() { Name = "FKDevice", Value = employee.ID.ToString(), Display = string.Format("{0}-{1}", employee.Reporting, employee.Name) });
                    parms.Add(new ReportParameter() { Name = "DeviceType", Value = Convert.ToString(44), Display = "Supervisor" });
                }

                report.ReportParameters = parms;
                report.Save();
            }
        }
        /// <summary>
        /// Creates an unsaved Report holding the fields common to every submission; callers then
        /// set parameters and call Save. On demand, it takes dates from the pickers, stamps the
        /// request time and copies print and mail choices from the distribution control. Otherwise
        /// it loads the session's active ReportSchedule, copies its delivery settings and sets all
        /// four dates to SqlDateTime.MinValue, the lowest value a SQL Server datetime holds.
        /// </summary>
        private Report PrepareReportForSubmission()
        {
            Report report = Report.New();
            report.RDLDocument = mSelectedReportType.RdlDocument;
            report.ReportID = (Int32)mSelectedReportType.ReportId;
            report.User = LoginHelper.GetSessionUserKey();

            if (OnDemand)
            {
                report.Schedule = Guid.Empty;
                report.ScheduleName = null;
                report.StartDate = Convert.ToDateTime(DualModeDateSelectorStart.SelectedDate.ToString());
                report.EndDate = Convert.ToDateTime(DualModeDateSelectorEnd.SelectedDate.ToString());
                report.RequestDate = DateTime.Now;
                // FlatRequestDate keeps the request day with the time set to midnight.
                report.FlatRequestDate = report.RequestDate.Date;

                // PrintReport is assigned only when printing was chosen; otherwise only PrintState
                // records Disabled.
                if (ucMailDistribution.PrintSelected)
                {
                    report.PrintReport = ucMailDistribution.PrintSelected;
                    report.PrintState = States.Enabled;
                }
                else
                {
                    report.PrintState = States.Disabled;
                }


                if (ucMailDistribution.MailSelected)
                {
                    report.MailGroup = ucMailDistribution.ContactGroupKey;
                    report.MailContact = ucMailDistribution.ContactKey;
                    report.MailEmployee = ucMailDistribution.EmployeeKey;
                    report.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
                    report.MailState = States.Enabled;
                }
                else
                {
                    report.MailState = States.Disabled;
                }
            }
            else
            {
                ReportSchedule schedule = ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
                report.Schedule = schedule.ID;
                report.ScheduleName = schedule.Name;

                report.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                report.EndDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                report.RequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                report.FlatRequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

                // Print and mail are enabled whenever the schedule's state is anything other than
                // Disabled.
                if (schedule.GetScheduledReportPrintState() != States.Disabled)
                {
                    report.PrintReport = schedule.PrintReport;
                    report.PrintState = States.Enabled;
                }
                else
                {
                    report.PrintState = States.Disabled;
                }

                if (schedule.GetScheduledReportMailState() != States.Disabled)
                {
                    report.MailGroup = schedule.MailGroup;
                    report.MailContact = schedule.MailContact;
                    report.MailEmployee = schedule.MailEmployee;
                    report.MailSpecificAddress = schedule.MailAddress;
                    report.MailState = States.Enabled;
                }
                else
                {
                    report.MailState = States.Disabled;
                }
            }

            report.State = States.Enabled;
            // The language and render type values must be integer strings, since Convert.ToInt32
            // throws FormatException otherwise. Validate runs before the report is returned.
            report.Language = (Languages)Convert.ToInt32(this.cboOutputLanguage.SelectedItem.Value);
            report.Created = DateTime.Now;
            report.LastModified = DateTime.Now;
            report.Name = this.mSelectedReportType.Name;
            report.ForecastOptions = null;
            report.OutputType = Convert.ToInt32(this.rdoRenderTypes.SelectedValue);
            report.Validate();

            return report;
        }
        /// <summary>
        /// Builds the parameters once and hands them to the saver for the grid's selected device
        /// type. Any other device type saves nothing but still redirects. Both redirects pass
        /// false, so no exception ends the response and the remaining page lifecycle still runs.
        /// </summary>
        private void SubmitReports()
        {
            Parameters reportParms = GetReportParameters();
            // Enum.Equals also compares the enum type, so only AvailableDeviceTypes values can
            // match the branches below.
            Enum deviceType = ucDevices.GetSelectedDeviceType();


            if (deviceType.Equals(WFSDeviceGrid.AvailableDeviceTypes.Employee))
            {
                AddEmployeeReport(reportParms);
            }
            else if (deviceType.Equals(WFSDeviceGrid.AvailableDeviceTypes.EmployeeGroup))
            {
                AddEmployeeGroupReports(reportParms);
            }
            else if (deviceType.Equals(WFSDeviceGrid.AvailableDeviceTypes.Schedule))
            {
                AddScheduleReports(reportParms);
            }
            else if (deviceType.Equals(WFSDeviceGrid.AvailableDeviceTypes.Supervisor))
            {
                AddSupervisorReports(reportParms);
            }

            // On demand, the current URL is URL-encoded into redirecturl for the confirmation
            // page. Scheduled use goes to the scheduled confirmation page without it.
            if (OnDemand)
            {
                string urlParam = string.Format("&{0}={1}", "redirecturl", System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Url.ToString()));
                Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2"  + urlParam, false);
            }
            else
            {
                Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
            }
        }

        #region Helpers

        /// <summary>
        /// Maps each selected item's value, parsed as a Guid, to its text. A value that is not a
        /// Guid throws FormatException, and a repeated Guid throws ArgumentException from
        /// SortedDictionary.Add. No selection returns an empty dictionary, which
        /// ServerSubmitValidateEvents counts as none chosen.
        /// </summary>
        private SortedDictionary<Guid, string> GetCheckBoxFilter(System.Web.UI.WebControls.CheckBoxList chkGroup)
        {
            var d = new SortedDictionary<Guid, string>();
            foreach (ListItem chk in chkGroup.Items)
            {
                if (chk.Selected)
                {
                    d.Add(new Guid(chk.Value), chk.Text);
                }
            }
            return d;

        }
        /// <summary>
        /// The event argument is a disable flag: true disables submit and false enables it.
        /// Page_Load sets the initial state.
        /// </summary>
        private void ucDevices_EnableSubmitButton(bool disableState)
        {
            this.btnSubmit.Disabled = disableState;
        }
        #endregion
    }
}
