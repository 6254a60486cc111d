/*
 * A user control where a user picks a report type, devices, a date range, time-of-day bounds, a
 * period interval, weekdays, an output language and a render type, then saves one report request
 * for each selected device (and for each day when per-day is checked). On first load, Page_Load
 * reads the onDemand query value and binds every lookup list. It then binds the report list and
 * selects its first entry, which loads the RDL document whose capability flags decide which
 * parameters are offered and sent. The chosen report type and RDL document sit in plain instance
 * fields, which ASP.NET recreates on every request, so each handler that needs them rebuilds them
 * from cboReportType first. OnDemand, ReportStyle, DeviceType and ValidateIntervals live in
 * ViewState. On-demand requests carry their own dates and distribution choices; other requests
 * attach to the schedule stored in the session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using DalvoRia;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Rendering;
using Resources;
using jaltaRen.Configuration.BusinessObjects.Reporting;

public partial class VWMReports : System.Web.UI.UserControl
{
    #region Constants

    public const String CHECKED_ITEMS = "CHECKED_ITEMS";

    #endregion

    #region Properties

    /// <summary>
    /// Casts the request's profile to DefaultProfile, so a profile of any other type throws
    /// InvalidCastException on first access.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Defaults to true: the first read writes true into ViewState, so later reads and postbacks
    /// see the same value. SetProperties may overwrite it from the query string before BindOnDemand
    /// uses it.
    /// </summary>
    public bool OnDemand
    {
        get
        {
            if (this.ViewState["ReportsOnDemand"] == null)
                this.ViewState["ReportsOnDemand"] = true;
            return (bool)this.ViewState["ReportsOnDemand"];
        }
        set
        {
            this.ViewState["ReportsOnDemand"] = value;
        }
    }

    /// <summary>
    /// Defaults to 0 and, like OnDemand, stores that default in ViewState on first read.
    /// </summary>
    public int ReportStyle
    {
        get
        {
            if (this.ViewState["ReportStyle"] == null)
                this.ViewState["ReportStyle"] = (Int32)0;
            return (Int32)this.ViewState["ReportStyle"];
        }
        set
        {
            this.ViewState["ReportStyle"] = value;
        }
    }

    /// <summary>
    /// Defaults to 0. Page_Load and setDeviceType compare it with DeviceTypes.Report to decide
    /// whether the submit button starts enabled.
    /// </summary>
    public int DeviceType
    {
        get
        {
            if (this.ViewState["DeviceType"] == null)
                this.ViewState["DeviceType"] = (Int32)0;
            return (Int32)this.ViewState["DeviceType"];
        }
        set
        {
            this.ViewState["DeviceType"] = value;
        }
    }

    /// <summary>
    /// The getter reports the validator's current Enabled flag, while the setter also keeps a
    /// ViewState copy. ToggleValidators reapplies that copy at every PreRender, so it is the stored
    /// value that lasts across postbacks.
    /// </summary>
    public bool ValidateIntervals
    {
        get
            {
                // Return True if the end Comparison is Enabled, which is the last 
                // server side validtion comparison we had in place. Otherwise,
                // was set forma reportconfiguration page.
                return this.compareValidateIntervals.Enabled;
            }
        set
            {
                this.ViewState["ValidateIntervals"] = value;
                this.compareValidateIntervals.Enabled = value;
            }
    }

    #endregion

    #region Event Handlers

    #region VWM Controls
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden submitBox;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlAnchor aParameters;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlAnchor aDistribution;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl tabDistribution;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnReportType;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList cboReportType;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnDeviceTypeName;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected global::DalvoRia.usercontrols_FlexGridDeviceSelection ucDevices;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected global::DualModeDateSelector DualModeDateSelectorStart;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl calendarStart;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected global::DualModeDateSelector DualModeDateSelectorEnd;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl calendarEnd;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl calendar;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox chkPerDay;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl rowPerDay;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList cboStartInterval;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList cboEndInterval;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnPeriodInterval;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.RadioButtonList rdoReportPeriodInteval;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.CheckBoxList listChkDays;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList cboOutputLanguage;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl spnRenderType;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.RadioButtonList rdoRenderTypes;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected global::DalvoRia.ReportDistributionSettings ucMailDistribution;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl distribution;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputButton btnReset;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected global::DalvoRia.usercontrols_ScheduledFooterUC SchduledFooterControl;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl tblMain;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.UpdatePanel updatePanel;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.CompareValidator compareValidateIntervals;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.CustomValidator customValidateAllServer;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    /// <summary>
    /// VWM Control
    /// </summary>
    protected global::AjaxControlToolkit.UpdatePanelAnimationExtender upae;
    #endregion
    
    #region General Methods

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public void InitializeComponent()
    {
    }

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Runs InitializeComponent, whose body is empty, so this step has no effect on the control's
    /// state.
    /// </summary>
    private void Page_Init(object sender, EventArgs e)
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The classifier filters the list that BindReports loads, so it must be set before the first
    /// load. Assigning Custom throws a plain Exception, and the backing field is left unchanged.
    /// </summary>
    public jaltaRen.Lookup.ReportGroupClassifier ReportGroupType
    {
        get
        {
            return m_ReportGroupClassifier;
        }
        set
        {
            if (value == jaltaRen.Lookup.ReportGroupClassifier.Custom)
                throw new Exception("Custom not allowed by this user control.");
            m_ReportGroupClassifier = value;
        }
    }

    /// <summary>
    /// This family is passed both to the report lookup in BindReports and to
    /// ucDevices.MediaServerFamily, so the offered devices follow the same family as the offered
    /// reports.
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

    /// <summary>
    /// Only ever enables the button. Choosing mail while the button is disabled turns it on, but
    /// deselecting mail does not turn it off again.
    /// </summary>
    private void ucMailDistribution_DistributionChanged(object sender, EventArgs e)
    {
        if (btnSubmit.Disabled && ucMailDistribution.MailSelected)
            btnSubmit.Disabled = false;
    }

    private void Page_Load(object sender, System.EventArgs e)
    {
        DalvoRia.Utility.SetNoCacheForPage();

        // On the first load, the order matters. OnDemand must be read from the query string before
        // the visibility is bound. BindReportPeriodInterval runs after BindReports, so the
        // offered intervals follow the selected RDL document.
        if (!Page.IsPostBack)
        {
            this.SetProperties();
            this.BindOnDemand();
            this.BindStartAndEndIntervals();
            this.BindOutputLanguages();
            this.BindWeekDays();
            this.SetUpFormLanguage();
            this.BindReports();
            this.BindReportPeriodInterval();

            // Runs after BindStartAndEndIntervals, so both dropdowns already hold their items when
            // the cookie values are applied to them.
            DalvoRia.ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);

            // Report-type devices need no device date checks, so their submit button is enabled
            // from the start. For every other type, the postback branch below decides the button's
            // state.
            if (DeviceType == (int)DeviceTypes.Report) //Supress the Date isRequired required Validators
            {
                btnSubmit.Disabled = false;
            }
        }
        else
        {
            // The hidden submitBox field carries the button state from the browser. The value
            // "checked" maps to 1 and then to true, which enables the button; an empty value or
            // any other text disables it.
            string submitButtonState = this.submitBox.Value;

            if (this.DeviceType != (int)DeviceTypes.Report)
            {
                if (string.IsNullOrEmpty(submitButtonState))
                    this.btnSubmit.Disabled = true;
                else
                    this.btnSubmit.Disabled = !Convert.ToBoolean(submitButtonState == "checked" ? 1 : 0);
            }
            else { btnSubmit.Disabled = false; }
        }
    }

    /// <summary>
    /// Holds the report type chosen in cboReportType. It stays null on each request until
    /// SetSelectedReportType runs.
    /// </summary>
    global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportType mSelectedReportType;
    /// <summary>
    /// Enum.Parse accepts either the enum member name or its numeric value as text, and throws
    /// ArgumentException when the value matches neither. The device grid is then narrowed to the
    /// single device type of the chosen report.
    /// </summary>
    private void SetSelectedReportType()
    {
        ReportIndentifiers reportId = (ReportIndentifiers)Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedValue);

        mSelectedReportType = global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.GetByReportId(reportId);
        m_DeviceType = mSelectedReportType.ReportDeviceType;

        ucDevices.MediaServerFamily = (int)this.MediaServerFamilyForReports;
        ucDevices.DeviceTypes = new System.Collections.Generic.List<int> { (int)m_DeviceType };
    }

    /// <summary>
    /// Holds the parsed RDL document for mSelectedReportType. BindReportPeriodInterval checks it
    /// for null, and GetReportParameters reads its Supports* flags.
    /// </summary>
    RDLReport mSelectedRdlDoc;
    /// <summary>
    /// Needs mSelectedReportType to be set first, because the file name comes from its RdlDocument.
    /// That name is resolved under ~/Reporting/rdlLocation/ to a physical path.
    /// </summary>
    private void SetSelectedRdlDocument()
    {
        string rdlPath = Server.MapPath(System.IO.Path.Combine("~/Reporting/rdlLocation/", mSelectedReportType.RdlDocument));
        mSelectedRdlDoc = new RDLReport(rdlPath, false);
    }
 
    /// <summary>
    /// A negative index means nothing is selected, and then nothing changes. Otherwise the controls
    /// are enabled to match the new RDL document's flags, and the period list is rebound so its
    /// selection goes back to the first interval.
    /// </summary>
    public void cboReportType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (cboReportType.SelectedIndex >= 0)
        {
            SetSelectedReportType();
            SetSelectedRdlDocument();

            cboStartInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
            cboEndInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
            this.listChkDays.Enabled = mSelectedRdlDoc.SupportsDaysOfWeek;
            rdoReportPeriodInteval.Enabled = mSelectedRdlDoc.SupportsReportPeriod;
            this.BindReportPeriodInterval();
        }
    }

    // Private method to set the selected DeviceType in content panel
    private void setDeviceType(int value)
    {
        // Repeating a call with the current value does nothing: the button, the device grid and
        // the client script are only updated on a real change.
        if (this.DeviceType != value)
        {
            this.DeviceType = value;

            if (value == (int)DeviceTypes.Report) //Supress the Date isRequired required Validators
            {
                btnSubmit.Disabled = false;
            }
            else
            {
                btnSubmit.Disabled = true;
            }
            this.BindDeviceGrid(this.DeviceType);
            // Mirrors the server-side Disabled flag in the browser. For example, Disabled true
            // becomes "disabled=true"; the text is lowercased because bool.ToString gives "True",
            // which JavaScript does not accept.
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "enableSubmit", "<script>document.getElementById('ctl00_bodyContent_vwmReports_btnSubmit').disabled=" + btnSubmit.Disabled.ToString().ToLower() + "</script>", false);
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        this.ToggleValidators();
    }

    /// <summary>
    /// Because this runs at PreRender, after the event handlers, it overrides any change made
    /// directly to compareValidateIntervals.Enabled earlier in the same request.
    /// </summary>
    private void ToggleValidators()
    {
        // The interval comparison is enabled at every PreRender unless ValidateIntervals was set
        // to false.
        this.compareValidateIntervals.Enabled = this.ViewState["ValidateIntervals"] == null || (bool)this.ViewState["ValidateIntervals"];
    }

    /// <summary>
    /// Boolean.TryParse ignores case, so "False" gives OnDemand false. A value that does not parse,
    /// such as "no", leaves OnDemand at its current value, which is true by default.
    /// </summary>
    private void SetProperties()
    {
        if (Request.QueryString["onDemand"] != null)
        {
            bool status = true;
            bool result = Boolean.TryParse(System.Web.HttpContext.Current.Request.QueryString["onDemand"], out status);
            if (result)
            {
                this.OnDemand = status;
            }
        }
    }

    /// <summary>
    /// On-demand mode shows the calendars, the per-day row and the distribution controls. Scheduled
    /// mode hides them and shows the scheduled footer instead. Visible is kept in ViewState, so
    /// this needs to run only on first load.
    /// </summary>
    private void BindOnDemand()
    {
        this.calendar.Visible = OnDemand;
        this.calendar.Visible = OnDemand;
        this.distribution.Visible = OnDemand;
        this.rowPerDay.Visible = OnDemand;
        this.SchduledFooterControl.Visible = !OnDemand;
        this.tabDistribution.Visible = OnDemand;
    }

    private void BindOutputLanguages()
    {
        this.cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
        this.cboOutputLanguage.DataBind();
        DalvoRia.Utility.SetSelectedOutputLanguage(this.cboOutputLanguage);
    }

    /// <summary>
    /// If no report types are returned, the request is redirected to the access-denied page; the
    /// one-argument Response.Redirect ends the response there. Otherwise the first report is
    /// selected and its RDL document loaded, so that BindReportPeriodInterval, which runs next, can
    /// read its intervals.
    /// </summary>
    private void BindReports()
    {
        SubmitReportControllerVB ctlr = new SubmitReportControllerVB();
        IEnumerable<global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> reports = ctlr.GetReportsForDisplayByGroupClassifier(this.m_ReportGroupClassifier, this.MediaServerFamilyForReports);

        // Count() runs the enumeration once here, and DataBind runs it again.
        if (reports.Count() > 0)
        {
            this.cboReportType.DataSource = reports;
            this.cboReportType.DataBind();
            this.cboReportType.SelectedIndex = 0;
            SetSelectedReportType();
            SetSelectedRdlDocument();
        }
        else
        {
            this.Response.Redirect("/ZENVAFENWeb/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True");
        }
    }

    /// <summary>
    /// Points the device grid at the given device type, while keeping the media-server family used
    /// for reports.
    /// </summary>
    private void BindDeviceGrid(int deviceType)
    {
        ucDevices.MediaServerFamily = (int)this.MediaServerFamilyForReports;
        ucDevices.DeviceTypes = new System.Collections.Generic.List<int> { deviceType };
    }

    /// <summary>
    /// Both dropdowns are bound to the same DataTable, so the start and end lists offer identical
    /// intervals.
    /// </summary>
    private void BindStartAndEndIntervals()
    {
        DataTable dtIntervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
        cboStartInterval.DataSource = dtIntervals;
        cboEndInterval.DataSource = dtIntervals;
        cboStartInterval.DataBind();
        cboEndInterval.DataBind();
    }

    /// <summary>
    /// Shows only the intervals listed by the selected RDL document. When no document is loaded,
    /// intervals stays null and is passed that way to GetReportIntervals.
    /// </summary>
    private void BindReportPeriodInterval()
    {
        DataTable dtIntervals = null;
        string ColumnToDisplay = "ShortDescription";
        string ColumnForValue = "Pkey";
        StringCollection intervals = null;

        if (mSelectedRdlDoc != null)
            intervals = mSelectedRdlDoc.SupportedReportIntervals();

        dtIntervals = new SubmitReportControllerVB().GetReportIntervals(intervals,ColumnToDisplay, ColumnForValue, true);

        this.rdoReportPeriodInteval.DataSource = dtIntervals;
        this.rdoReportPeriodInteval.DataTextField = ColumnToDisplay;
        this.rdoReportPeriodInteval.DataValueField = ColumnForValue;
        this.rdoReportPeriodInteval.RepeatColumns = 3;
        this.rdoReportPeriodInteval.DataBind();
        // This selects the first period interval when GetReportIntervals returns at least one row.
        if (this.rdoReportPeriodInteval.Items.Count > 0)
            this.rdoReportPeriodInteval.Items[0].Selected = true;
    }

    /// <summary>
    /// Every weekday starts checked. The item order set here matters, because GetReportParameters
    /// reads the items by index.
    /// </summary>
    private void BindWeekDays()
    {
        listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
        listChkDays.DataTextField = "WeekDayName";
        listChkDays.TextAlign = TextAlign.Right;
        listChkDays.RepeatDirection = RepeatDirection.Horizontal;
        listChkDays.DataBind();
        DalvoRia.Utility.CheckAllCheckBoxesForList(listChkDays);
    }

    /// <summary>
    /// Every label, button caption and validator message is read from the ZENVAFENWebstrings
    /// resource class. Page_Load calls this once on first load.
    /// </summary>
    public void SetUpFormLanguage()
    {
        chkPerDay.Text = ZENVAFENWebstrings._1691;

        this.btnSubmit.Value = ZENVAFENWebstrings._80;
        this.btnReset.Value = ZENVAFENWebstrings._81;
        this.spnStartDate.InnerHtml = ZENVAFENWebstrings._280;
        this.spnEndDate.InnerHtml = ZENVAFENWebstrings._281;

        this.spnStartHour.InnerHtml = ZENVAFENWebstrings._284;
        this.spnEndHour.InnerHtml = ZENVAFENWebstrings._285;
        this.spnPeriodInterval.InnerHtml = ZENVAFENWebstrings._286;
        this.spnOutputLanguage.InnerHtml = ZENVAFENWebstrings._287;

        this.compareValidateIntervals.ErrorMessage = ZENVAFENWebstrings._312;

        this.ValidationSummary1.HeaderText = ZENVAFENWebstrings._241;

        aParameters.InnerText = ZENVAFENWebstrings._659;
        aDistribution.InnerText = ZENVAFENWebstrings._373;

        this.spnReportType.InnerHtml = ZENVAFENWebstrings._279;
        this.spnDaysToInclude.InnerHtml = ZENVAFENWebstrings._288;
        this.spnRenderType.InnerHtml = ZENVAFENWebstrings.RenderType;
    }

    /// <summary>
    /// Needs mSelectedRdlDoc to be loaded, and needs a selected item in every list whose parameter
    /// is added, because SelectedItem.Text is read directly.
    /// </summary>
    private Parameters GetReportParameters()
    {
        Parameters reportParms = new Parameters();

        if (mSelectedRdlDoc.SupportsReportPeriod)
        {
            reportParms.Add(new global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter
            {
                Name = "FKReportPeriodInterval",
                IsFilter = false,
                Value = this.rdoReportPeriodInteval.SelectedValue,
                Display = this.rdoReportPeriodInteval.SelectedItem.Text
            });
        }

        if (mSelectedRdlDoc.SupportsStartEndTimes)
        {
            reportParms.Add(new global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter
            {
                Name = "FKHighTimeInterval",
                IsFilter = false,
                Value = this.cboEndInterval.SelectedValue,
                Display = this.cboEndInterval.SelectedItem.Text
            });

            reportParms.Add(new global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter
            {
                Name = "FKLowTimeInterval",
                IsFilter = false,
                Value = this.cboStartInterval.SelectedValue,
                Display = this.cboStartInterval.SelectedItem.Text
            });
        }

        // Needs at least seven items. Item 0 is moved to the end of the CSV and each flag becomes
        // 1 or 0. For example, if only items 0 and 1 are checked, the result is "1,0,0,0,0,0,1".
        if (mSelectedRdlDoc.SupportsDaysOfWeek)
        {
            string strIncludeCsv =
                string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    Convert.ToInt16(listChkDays.Items[1].Selected),
                    Convert.ToInt16(listChkDays.Items[2].Selected),
                    Convert.ToInt16(listChkDays.Items[3].Selected),
                    Convert.ToInt16(listChkDays.Items[4].Selected),
                    Convert.ToInt16(listChkDays.Items[5].Selected),
                    Convert.ToInt16(listChkDays.Items[6].Selected),
                    Convert.ToInt16(listChkDays.Items[0].Selected));

            reportParms.Add(new global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter
            {
                Name = "IncludeDays",
                Value = strIncludeCsv,
                Display = strIncludeCsv,
                IsFilter = false
            });
        }


        return reportParms;
    }

    /// <summary>
    /// A null or empty result from the grid counts as no device selected.
    /// </summary>
    public bool CheckDeviceIsSelected()
    {
        Dictionary<global::System.Guid, string> devices = ucDevices.GetSelectedDevices();

        if (devices != null && devices.Count > 0)
            return true;

        return false;
    }

    /// <summary>
    /// Page.IsValid reflects the validators that ran before this handler. When no device is
    /// selected, nothing is saved and the alert is registered instead.
    /// </summary>
    public void btnSubmit_ServerClick(object sender, EventArgs e)
    {
        bool isADeviceSelected = CheckDeviceIsSelected();

        if (Page.IsValid)
        {
            if (isADeviceSelected)
            {
                SetSelectedReportType();
                SetSelectedRdlDocument();

                Parameters reportParms = GetReportParameters();

                if (!this.chkPerDay.Checked)
                    this.AddReport(reportParms, DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
                else
                {
                    // The do-while adds at least one report, even when the end date is before the
                    // start date. A start three days before the end gives four calls, each with
                    // the same single day as start and end.
                    DateTime day = DualModeDateSelectorStart.SelectedDate.Date;
                    do
                    {
                        this.AddReport(reportParms, day, day);
                        day = day.AddDays(1);
                    } while (day <= DualModeDateSelectorEnd.SelectedDate.Date);
                }

                // The current URL is URL-encoded and passed as redirecturl, so the confirmation
                // page can link back to this form.
                string redirect = string.Format("&{0}={1}", "redirecturl", HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Url.ToString()));

                // Redirect with false does not end the response, so
                // PrepareValidationErrorMessageScript below still runs. With a device selected, it
                // adds nothing.
                if (this.OnDemand)
                    this.Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + redirect, false);
                else
                    this.Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
            }
        }

        this.PrepareValidationErrorMessageScript(isADeviceSelected);
    }

    private void PrepareValidationErrorMessageScript(bool isADeviceSelected)
    {

        // The alert is registered as a startup script both through ClientScript and through
        // ScriptManager under the same key. This way it shows once on a full postback as well as on
        // a partial update inside the UpdatePanel.
        if (!isADeviceSelected)
        {
            StringBuilder functionscript = new StringBuilder();
            string alert1 = "alert('";
            string alert2 = "')";
            functionscript.Append(alert1);
            functionscript.Append(ZENVAFENWebstrings._241);
            functionscript.Append(ZENVAFENWebstrings._311);
            functionscript.Append(alert2);
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "VWMAlertMessage", functionscript.ToString(), true);
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "VWMAlertMessage", functionscript.ToString(), true);
        }
    }

    /// <summary>
    /// Saves one Report for each selected device, so an empty selection saves nothing. Every report
    /// in the loop is given the same Parameters instance, with its FKDevice entry rewritten before
    /// each save.
    /// </summary>
    private void AddReport(Parameters reportParms, DateTime StartDateTime, DateTime EndDateTime)
    {
        ReportSchedule report = null;
        Dictionary<Guid, string> devices = ucDevices.GetSelectedDevices();

        // The value from the dictionary might not be a device name
        // rather we could be using an alternate value.
        foreach (KeyValuePair<Guid, string> kvp in devices)
        {
            // FKDevice is added on the first pass only. Later passes, and later per-day calls that
            // reuse reportParms, overwrite its value and display text.
            global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter dev = reportParms.Find("FKDevice");

            if (dev != null)
            {
                dev.Value = kvp.Key.ToString();
                dev.Display = kvp.Value;

            }
            else
            {
                reportParms.Add(new global::jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter
                {
                    Name = "FKDevice",
                    Value = kvp.Key.ToString(),
                    Display = kvp.Value,
                    IsFilter = false
                });
            }


            global::jaltaRen.Configuration.BusinessObjects.Reporting.Report go = global::jaltaRen.Configuration.BusinessObjects.Reporting.Report.New();

            go.ReportParameters = reportParms;

            go.RDLDocument = this.mSelectedReportType.RdlDocument;
            go.ReportID = (int)this.mSelectedReportType.ReportId;
            go.User = LoginHelper.GetSessionUserKey();

            // An on-demand request has no schedule: Guid.Empty and a null name. It uses the
            // caller's dates, and FlatRequestDate keeps only the date part of RequestDate.
            if (this.OnDemand)
            {
                go.Schedule = Guid.Empty;
                go.ScheduleName = null;

                go.StartDate = StartDateTime;
                go.EndDate = EndDateTime;
                go.RequestDate = DateTime.Now;
                go.FlatRequestDate = go.RequestDate.Date;

                // Print and mail each get States.Scheduled only when chosen in ucMailDistribution;
                // otherwise they are set to States.Inactive.
                if (ucMailDistribution.PrintSelected)
                {
                    go.PrintReport = ucMailDistribution.PrintSelected;
                    go.PrintState = States.Scheduled;
                }
                else
                {
                    go.PrintState = States.Inactive;
                }

                if (ucMailDistribution.MailSelected)
                {
                    go.MailGroup = ucMailDistribution.ContactGroupKey;
                    go.MailContact = ucMailDistribution.ContactKey;
                    go.MailEmployee = ucMailDistribution.EmployeeKey;
                    go.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
                    go.MailState = States.Scheduled;
                }
                else
                {
                    go.MailState = States.Inactive;
                }
            }
            else
            {
                // Scheduled requests take their schedule from the session's active schedule ID and
                // ignore StartDateTime and EndDateTime. Their dates are set to
                // SqlDateTime.MinValue, the smallest value SQL Server's datetime type accepts.
                report = ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
                go.Schedule = report.ID;
                go.ScheduleName = report.Name;
                go.StartDate = SqlDateTime.MinValue.Value;
                go.EndDate = SqlDateTime.MinValue.Value;
                go.RequestDate = SqlDateTime.MinValue.Value;
                go.FlatRequestDate = SqlDateTime.MinValue.Value;

                // Mail recipients come from the schedule itself, not from ucMailDistribution,
                // whenever the schedule's mail state is anything other than Inactive.
                if (report.GetScheduledReportMailState() != States.Inactive)
                {
                    go.MailGroup = report.MailGroup;
                    go.MailContact = report.MailContact;
                    go.MailEmployee = report.MailEmployee;
                    go.MailSpecificAddress = report.MailAddress;
                    go.MailState = States.Scheduled;
                }
                else
                {
                    go.MailState = States.Inactive;
                }
            }

            go.State = States.Scheduled;
            // Enum.Parse accepts the selected item's value either as a Languages member name or as
            // its numeric value.
            go.Language = (Languages)System.Enum.Parse(typeof(Languages), cboOutputLanguage.SelectedItem.Value);
            go.Created = System.DateTime.Now;
            go.LastModified = System.DateTime.Now;
            go.Name = this.mSelectedReportType.Name;
            go.ForecastOptions = null;
            // The render type's selected value must be an integer; int.Parse throws if it is not.
            go.OutputType = int.Parse(this.rdoRenderTypes.SelectedValue);
            go.Save();
        }
    }

    #endregion

    #region Fields

    /// <summary>
    /// Set by SetSelectedReportType from the chosen report type. It is separate from the
    /// ViewState-backed DeviceType property.
    /// </summary>
    private DeviceTypes m_DeviceType;
    private ReportGroupClassifier m_ReportGroupClassifier;
    private NodeFamilies m_MediaServerFamilyForReports;
    private NodeFamilies m_MediaServerFamilyForDevices;
    private bool m_SupressEarliestReportDate;
    private bool m_IsExtensionCostAllocReport;

    #endregion
}
