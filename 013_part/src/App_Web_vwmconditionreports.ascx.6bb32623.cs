#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.DataAccess;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Rendering;


/// <summary>
/// VWMConditionReports class.
/// </summary>
public class VWMConditionReports : global::System.Web.UI.UserControl {
    
    public const string CheckedItems = "CheckedItems";
    
    private const string Ascending = " ASC";
    
    private const string Descending = " DESC";
    
    private const string NameField = "Name";
    
    private const string TypenameField = "TypeName";
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden submitBox;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlAnchor aParameters;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabParameters;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlAnchor aDistribution;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabDistribution;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnReportType;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboReportType;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDeviceTypeName;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CallFlowFilterLabel;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboCallFlow;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl BranchLabel;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkShowAll;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlIframe iframeNoConditions;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNoConditions;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView gridDevice;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden selectedItemCount;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDevices;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::DualModeDateSelector DualModeDateSelectorStart;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::DualModeDateSelector DualModeDateSelectorEnd;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl calendar;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkPerDay;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl rowPerDay;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboOutputLanguage;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnRenderType;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rdoRenderTypes;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl parameters;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::DalvoRia.ReportDistributionSettings ucMailDistribution;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl distribution;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::DalvoRia.usercontrols_ScheduledFooterUC SchduledFooterControl;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnReset;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.UpdatePanel updatePanel;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.CustomValidator customValidateAllServer;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::AjaxControlToolkit.UpdatePanelAnimationExtender upae;
    
    private ReportType mSelectedReportType;
    
    private RDLReport mSelectedRdlDoc;
    
    private DeviceTypes m_DeviceType;
    
    private ReportGroupClassifier m_ReportGroupClassifier;
    
    private NodeFamilies m_MediaServerFamilyForReports;
    
    private NodeFamilies m_MediaServerFamilyForDevices;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    public string SortDirection {
        get {
            // The default is stored the first time it is read, so later postbacks see the same
            // value.
            if (this.ViewState["vwmDeviceSortDirection"] == null) {
                this.ViewState["vwmDeviceSortDirection"] = Ascending;
            }
            return (string)this.ViewState["vwmDeviceSortDirection"];
        }
        set {
            this.ViewState["vwmDeviceSortDirection"] = value;
        }
    }
    
    public string SortExpression {
        get {
            // The default sort column is Name, which SQL already orders by.
            if (this.ViewState["vwmDeviceSortExpression"] == null) {
                this.ViewState["vwmDeviceSortExpression"] = NameField;
            }
            return (string)this.ViewState["vwmDeviceSortExpression"];
        }
        set {
            this.ViewState["vwmDeviceSortExpression"] = value;
        }
    }
    
    /// <summary>
    /// Defaults to on demand. The query string changes it only when "onDemand" parses as a bool, so
    /// "yes" leaves the default in place.
    /// </summary>
    public bool OnDemand {
        get {
            if (this.ViewState["vwmConditionsReportsOnDemand"] == null) {
                this.ViewState["vwmConditionsReportsOnDemand"] = true;
            }
            return (bool)this.ViewState["vwmConditionsReportsOnDemand"];
        }
        set {
            this.ViewState["vwmConditionsReportsOnDemand"] = value;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    public void InitializeComponent() {
    }
    
    private void Page_Init(object sender, EventArgs e) {
        InitializeComponent();
    }
    
    public ReportGroupClassifier ReportGroupType {
        get {
            return m_ReportGroupClassifier;
        }
        set {
            // The Custom group is rejected with an exception; any other classifier is stored as
            // given.
            if (value == ReportGroupClassifier.Custom) {
                throw new Exception("Custom not allowed by this user control.");
            }
            m_ReportGroupClassifier = value;
        }
    }
    
    public NodeFamilies MediaServerFamilyForReports {
        get {
            return m_MediaServerFamilyForReports;
        }
        set {
            m_MediaServerFamilyForReports = value;
        }
    }
    
    public NodeFamilies MediaServerFamilyForDevices {
        get {
            return m_MediaServerFamilyForDevices;
        }
        set {
            m_MediaServerFamilyForDevices = value;
        }
    }
    
    private void Page_Load(object sender, EventArgs e) {
        DalvoRia.Utility.SetNoCacheForPage();
        // Lists are bound only on the first load; later postbacks rely on view state.
        // mSelectedReportType is a plain field, though, so every postback handler has to call
        // SetSelectedReportType before using it.
        if (!IsPostBack) {
            SetProperties();
            BindOnDemand();
            BindOutputLanguages();
            BindReports();
            // BindCallFlow must come before BindConditions's last call, because
            // LoadConditionsOrBranches reads cboCallFlow's index. BindReports already binds
            // conditions once through the report-type handler.
            BindCallFlow();
            BindConditions();
            SetUpFormLanguage();
        }
    }
    
    private void ucMailDistribution_DistributionChanged(object sender, EventArgs e) {
        // Submit may have been disabled by an empty conditions grid. Choosing mail turns it back
        // on.
        if (!btnSubmit.Enabled && ucMailDistribution.MailSelected) {
            btnSubmit.Enabled = true;
        }
    }
    
    private void BindCallFlow() {
        CallflowCollection callflows = GetLicensedCallflows();
        cboCallFlow.DataSource = callflows;
        cboCallFlow.DataTextField = NameField;
        cboCallFlow.DataValueField = "ID";
        cboCallFlow.DataBind();
        cboCallFlow.Items.Insert(0, Resources.ZENVAFENWebstrings.AnyCallFlow);
        cboCallFlow.SelectedIndex = 0;
    }
    
    /// <summary>
    /// Which call flows are listed depends on the licence. Both IVR and multimedia give all visible
    /// workflows, one of them filters to its section, and neither gives an empty collection.
    /// </summary>
    private CallflowCollection GetLicensedCallflows() {
        jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation license = DalvoRia.LicenseHelperCS.GetLicenseManager();
        CallflowCollection callflows = new CallflowCollection();
        if (license.IsLicensedForIVR && license.IsLicensedForMCC) {
            callflows = new CallflowCollection().GetAllVisibleWorkflows()
                .OrderBy(Callflow.Properties.Name, System.ComponentModel.ListSortDirection.Ascending)
                .Load();
        } else if (license.IsLicensedForIVR) {
            callflows = new CallflowCollection().GetAllVisibleWorkflows()
                .Where(CallflowCollection.WhereClauseByIvrSection(DalvoRia.LicenseHelperCS.GetLicenseManager()))
                .OrderBy(Callflow.Properties.Name, System.ComponentModel.ListSortDirection.Ascending)
                .Load();
        } else if (license.IsLicensedForMCC) {
            callflows = new CallflowCollection().GetAllVisibleWorkflows()
                .Where(CallflowCollection.WhereClauseByMultimediaSection())
                .OrderBy(Callflow.Properties.Name, System.ComponentModel.ListSortDirection.Ascending)
                .Load();
        }
        return callflows;
    }
    
    private DataTable LoadConditionsOrBranches() {
        DataTable table = new DataTable();
        string query = string.Empty;
        string callflowIds = string.Empty;
        string functionName = string.Empty;
        // Index 0 is the "any call flow" item inserted by BindCallFlow. In that case all licensed
        // call flows with EnableValidationRule set are joined with commas, for example "id1,id2".
        // If none qualify, the string stays empty, no query runs, and the empty table shows the
        // no-conditions frame.
        if (cboCallFlow.SelectedIndex > 0) {
            callflowIds = cboCallFlow.SelectedValue;
        } else if (cboCallFlow.SelectedIndex == 0) {
            CallflowCollection callflows = GetLicensedCallflows();
            if (callflows.Count > 0) {
                callflowIds = string.Join(",", callflows.Cast<Callflow>().Where(i => i.EnableValidationRule).Select(c => c.ID.ToString()).ToArray());
            }
        }
        if (mSelectedReportType.ReportId == ReportIndentifiers.VWMConditionByBranch || mSelectedReportType.ReportId == ReportIndentifiers.VWMConditionByBranchTrend) {
            functionName = "UDF_GetConditionByBranch";
        } else if (mSelectedReportType.ReportId == ReportIndentifiers.VWMBranchByCondition) {
            functionName = "UDF_GetBranchByCondition";
        }
        // The query runs only when there are call flow IDs. The function name is formatted into
        // the text, and it stays empty for report types other than the three handled. The IDs go
        // in through the @callflows parameter and are split server-side on commas.
        if (!string.IsNullOrWhiteSpace(callflowIds)) {
            query = string.Format("SELECT DISTINCT result.Name, result.ConditionType, result.TypeName\r\n"
                + "                        FROM listToStringTable(@callflows,',') as callflows\r\n"
                + "                        CROSS APPLY {0}(callflows.listValue, '{1}') AS result\r\n"
                + "                        ORDER BY result.Name {1}", functionName, SortDirection == Ascending ? "ASC" : "DESC");
        }
        if (query.Length > 0) {
            using (SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString())) {
                using (SqlCommand command = new SqlCommand(query, connection)) {
                    // A missing app setting turns into 0 through Convert.ToInt32(null). For
                    // SqlCommand, 0 means no timeout limit.
                    command.CommandTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["VWMConditionReportsSqlTimeout"]);
                    // Size -1 maps the parameter to nvarchar(max), so a long comma list of GUIDs
                    // is not cut short.
                    command.Parameters.Add("@callflows", SqlDbType.NVarChar, -1).Value = callflowIds;
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    adapter.Fill(table);
                }
            }
        }
        // Column 1 is ConditionType from the SELECT. Its numeric value is replaced by a display
        // name in TypeName, so that column never holds what the database returned.
        foreach (DataRow row in table.Rows) {
            row[TypenameField] = getConditionType(Convert.ToInt32(row[1]));
        }
        // SQL orders only by Name, so the TypeName sort is done in memory on the localized text
        // written just above. ToTable copies the sorted view into a new table.
        if (SortExpression == TypenameField) {
            table.DefaultView.Sort = string.Concat("TypeName ", SortDirection);
            table = table.DefaultView.ToTable();
        }
        return table;
    }
    
    public void cboReportType_SelectedIndexChanged(object sender, EventArgs e) {
        if (cboReportType.SelectedIndex >= 0) {
            SetSelectedReportType();
            SetSelectedRdlDocument();
            SetBranchLabelText();
            Session.Remove(CheckedItems);
            gridDevice.Columns[1].HeaderText = getColumnHeader();
            gridDevice.Columns[2].HeaderText = Resources.ZENVAFENWebstrings.ConditionType;
            BindConditions();
        }
    }
    
    public void cboCallFlow_SelectedIndexChanged(object sender, EventArgs e) {
        SetSelectedReportType();
        SetSelectedRdlDocument();
        BindConditions();
    }
    
    /// <summary>
    /// If no ConditionType member matches, this returns null, the Value of a default KeyValuePair.
    /// </summary>
    private string getConditionType(int conditionType) {
        List<KeyValuePair<Enum, string>> values = ResourceEnumConverter.GetValues(typeof(ConditionType));
        KeyValuePair<Enum, string> match = values.Find(c => (int)(ConditionType)c.Key == conditionType);
        return match.Value;
    }
    
    private string getColumnHeader() {
        if (mSelectedReportType.ReportId == ReportIndentifiers.VWMConditionByBranch || mSelectedReportType.ReportId == ReportIndentifiers.VWMConditionByBranchTrend) {
            return Resources.ZENVAFENWebstrings.ConditionName;
        }
        if (mSelectedReportType.ReportId == ReportIndentifiers.VWMBranchByCondition) {
            return Resources.ZENVAFENWebstrings.BranchName;
        }
        return string.Empty;
    }
    
    /// <summary>
    /// The order matters. The page's checkbox state is saved before rebinding and restored after
    /// it, since the rebind clears every chkMark. The report type is set again because
    /// mSelectedReportType is not kept across postbacks.
    /// </summary>
    protected void gridDevice_PageIndexChanging(object sender, GridViewPageEventArgs e) {
        gridDevice.PageIndex = e.NewPageIndex;
        SetSelectedReportType();
        SetCheckedStateToSession();
        BindConditions();
        LoadCheckedStateFromSession();
    }
    
    private void BindConditions() {
        if (cboReportType.SelectedIndex >= 0) {
            DataTable table = LoadConditionsOrBranches();
            if (table.Rows.Count <= 0) {
                iframeNoConditions.Visible = true;
                divDevices.Visible = false;
                // The message page is loaded in the iframe, with the VWMConditions text passed as
                // the query value.
                iframeNoConditions.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", Resources.ZENVAFENWebstrings.VWMConditions);
                chkShowAll.Enabled = false;
                // With no rows there is nothing to pick, so "show all" and submit are both
                // disabled.
                btnSubmit.Enabled = false;
                return;
            }
            iframeNoConditions.Visible = false;
            divDevices.Visible = true;
            gridDevice.DataSource = table;
            gridDevice.DataMember = NameField;
            gridDevice.DataBind();
            chkShowAll.Enabled = true;
            btnSubmit.Enabled = true;
        }
    }
    
    protected void chkShowAll_CheckedChanged(object sender, EventArgs e) {
        SetSelectedReportType();
        SetCheckedStateToSession();
        BindConditions();
        LoadCheckedStateFromSession();
    }
    
    /// <summary>
    /// Keeps selections from other grid pages in the session list. Names shown on the current page
    /// are removed first, so a box the user has just unchecked drops out, and the checked ones are
    /// then added back. Callers must run this before rebinding, because BindConditions replaces the
    /// rows whose checkboxes are being read.
    /// </summary>
    private void SetCheckedStateToSession() {
        List<string> checkedItems = Session[CheckedItems] as List<string>;
        if (checkedItems == null) {
            checkedItems = new List<string>();
        }
        foreach (GridViewRow row in gridDevice.Rows) {
            string name = row.Cells[1].Text;
            if (checkedItems.Contains(name)) {
                checkedItems.Remove(name);
            }
        }
        foreach (GridViewRow row in gridDevice.Rows) {
            string name = row.Cells[1].Text;
            CheckBox mark = (CheckBox)row.FindControl("chkMark");
            if (mark.Checked && !checkedItems.Contains(name)) {
                checkedItems.Add(name);
            }
        }
        Session[CheckedItems] = checkedItems;
    }
    
    private void LoadCheckedStateFromSession() {
        if (Session[CheckedItems] != null) {
            List<string> checkedItems = Session[CheckedItems] as List<string>;
            if (checkedItems != null && checkedItems.Count > 0) {
                foreach (GridViewRow row in gridDevice.Rows) {
                    string name = row.Cells[1].Text;
                    // Empty cell text is skipped, so blank names never get checked.
                    if (!string.IsNullOrEmpty(name) && checkedItems.Contains(name)) {
                        CheckBox mark = (CheckBox)row.FindControl("chkMark");
                        mark.Checked = true;
                    }
                }
            }
        }
    }
    
    private bool AnyDeviceIsSelected() {
        return GetSelectedDevices().Count > 0;
    }
    
    protected void gridDevice_Sorting(object sender, GridViewSortEventArgs e) {
        // The direction flips on every sort click, even when a different column is clicked. From
        // ascending, clicking TypeName then Name gives DESC and then ASC.
        SortDirection = SortDirection == Ascending ? Descending : Ascending;
        SortExpression = e.SortExpression;
        SetSelectedReportType();
        SetCheckedStateToSession();
        BindConditions();
        LoadCheckedStateFromSession();
    }
    
    private void SetProperties() {
        if (Request.QueryString["onDemand"] != null) {
            bool onDemand = true;
            bool parsed = bool.TryParse(Request.QueryString["onDemand"], out onDemand);
            if (parsed) {
                OnDemand = onDemand;
            }
        }
    }
    
    private void BindOnDemand() {
        // Date range, distribution and per-day options show only for on-demand requests. Scheduled
        // requests show the schedule footer instead.
        calendar.Visible = OnDemand;
        calendar.Visible = OnDemand;
        distribution.Visible = OnDemand;
        rowPerDay.Visible = OnDemand;
        SchduledFooterControl.Visible = !OnDemand;
        tabDistribution.Visible = OnDemand;
    }
    
    private void BindOutputLanguages() {
        cboOutputLanguage.DataSource = DalvoRia.LookupHelper.getAllLanguages();
        cboOutputLanguage.DataBind();
        DalvoRia.Utility.SetSelectedOutputLanguage(cboOutputLanguage);
    }
    
    private void SetSelectedReportType() {
        // This throws if the selected value is not a ReportIndentifiers name.
        ReportIndentifiers reportId = (ReportIndentifiers)Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedValue);
        mSelectedReportType = ReportType.GetByReportId(reportId);
        m_DeviceType = mSelectedReportType.ReportDeviceType;
    }
    
    private void SetSelectedRdlDocument() {
        // The RDL file name is resolved under ~/Reporting/rdlLocation/ on the server.
        string rdlPath = Server.MapPath(Path.Combine("~/Reporting/rdlLocation/", mSelectedReportType.RdlDocument));
        mSelectedRdlDoc = new RDLReport(rdlPath, false);
    }
    
    private void BindReports() {
        DalvoRia.SubmitReportControllerVB controller = new DalvoRia.SubmitReportControllerVB();
        IEnumerable<ReportType> reports = controller.GetReportsForDisplayByGroupClassifier(m_ReportGroupClassifier, m_MediaServerFamilyForReports);
        // If the user can see no report of this group, they are sent to the access-denied page
        // instead of getting an empty form.
        if (reports.Count() > 0) {
            cboReportType.DataSource = reports;
            cboReportType.DataBind();
            cboReportType.SelectedIndex = 0;
            SetSelectedReportType();
            SetSelectedRdlDocument();
            // The handler is called with null arguments only to set the grid headers and label and
            // to bind the conditions. It does not read its arguments.
            cboReportType_SelectedIndexChanged(null, null);
            return;
        }
        Response.Redirect("/ZENVAFENWeb/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True");
    }
    
    public void SetUpFormLanguage() {
        chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
        btnSubmit.Text = Resources.ZENVAFENWebstrings._80;
        btnReset.Text = Resources.ZENVAFENWebstrings._81;
        spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
        spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
        spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
        ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
        aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
        aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
        spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
        spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
        CallFlowFilterLabel.InnerHtml = Resources.ZENVAFENWebstrings.CallflowFilter;
        chkShowAll.Text = Resources.ZENVAFENWebstrings.ShowAll;
        SetBranchLabelText();
    }
    
    private Parameters GetReportParameters() {
        Parameters reportParameters = new Parameters();
        // "Any call flow" sends Guid.Empty as FKDevice. Its display name is whatever
        // Callflow.GetByID returns for that ID.
        Guid callflowId = cboCallFlow.SelectedIndex > 0 ? new Guid(cboCallFlow.SelectedValue) : Guid.Empty;
        Callflow callflow = Callflow.GetByID(callflowId);
        reportParameters.Add(new ReportParameter { Name = "FKDevice", Value = callflowId.ToString(), Display = callflow.Name });
        // Names are joined with "|"; for example, A and B become "A|B". The same text is used as
        // both value and display.
        string devices = string.Join("|", GetSelectedDevices());
        reportParameters.Add(new ReportParameter { Name = "FKDevices", Value = devices, Display = devices });
        return reportParameters;
    }
    
    private void SetBranchLabelText() {
        if (mSelectedReportType.ReportId == ReportIndentifiers.VWMConditionByBranch || mSelectedReportType.ReportId == ReportIndentifiers.VWMConditionByBranchTrend) {
            BranchLabel.InnerHtml = Resources.ZENVAFENWebstrings.ConditionLabel;
            return;
        }
        if (mSelectedReportType.ReportId == ReportIndentifiers.VWMBranchByCondition) {
            BranchLabel.InnerHtml = Resources.ZENVAFENWebstrings.BranchConditionLabel;
        }
    }
    
    public void btnSubmit_ServerClick(object sender, EventArgs e) {
        if (this.Page.IsValid) {
            SetSelectedReportType();
            SetSelectedRdlDocument();
            if (chkPerDay.Checked) {
                DateTime start = DualModeDateSelectorStart.SelectedDate.Date;
                // Per-day mode queues one report per calendar day, from 00:00:00 to 23:59:59. A
                // start of the 1st and an end of the 3rd gives three reports. If the end date is
                // before the start, no report is queued.
                DateTime end = start.Date + new TimeSpan(23, 59, 59);
                while (start <= DualModeDateSelectorEnd.SelectedDate.Date) {
                    AddReport(start, end);
                    start = start.AddDays(1d);
                    end = end.AddDays(1d);
                }
            } else {
                // Without per-day mode, one report covers the range, and its end is the end date
                // at midnight, not at 23:59:59.
                AddReport(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date);
            }
            // The current URL is URL-encoded and passed on, so the submitted page can link back
            // here.
            string redirectParameter = string.Format("&{0}={1}", "redirecturl", HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString()));
            if (OnDemand) {
                // Passing false keeps the response from ending here. The return is what stops the
                // scheduled redirect below from also running.
                Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + redirectParameter, false);
                return;
            }
            Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
        }
    }
    
    private void AddReport(DateTime startDate, DateTime endDate) {
        Parameters reportParameters = GetReportParameters();
        Report report = Entity<Report>.New();
        report.ReportParameters = reportParameters;
        report.RDLDocument = mSelectedReportType.RdlDocument;
        report.ReportID = (int)mSelectedReportType.ReportId;
        report.User = DalvoRia.LoginHelper.GetSessionUserKey();
        if (OnDemand) {
            report.Schedule = Guid.Empty;
            report.ScheduleName = null;
            report.StartDate = startDate;
            report.EndDate = endDate;
            report.RequestDate = DateTime.Now;
            // FlatRequestDate is the request date with the time removed.
            report.FlatRequestDate = report.RequestDate.Date;
            if (ucMailDistribution.PrintSelected) {
                report.PrintReport = ucMailDistribution.PrintSelected;
                report.PrintState = States.Pending;
            } else {
                report.PrintState = States.None;
            }
            if (ucMailDistribution.MailSelected) {
                report.MailGroup = ucMailDistribution.ContactGroupKey;
                report.MailContact = ucMailDistribution.ContactKey;
                report.MailEmployee = ucMailDistribution.EmployeeKey;
                report.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
                report.MailState = States.Pending;
            } else {
                report.MailState = States.None;
            }
        } else {
            // The schedule comes from the session's active schedule ID. Print and mail settings
            // are copied from it, not from the distribution control, which is hidden when not on
            // demand.
            ReportSchedule schedule = Entity<ReportSchedule>.GetByID(DalvoRia.ScheduledReportsHelper.getSessionActiveScheduleID());
            report.Schedule = schedule.ID;
            report.ScheduleName = schedule.Name;
            // Scheduled reports take their range from the schedule, so the dates are set to the
            // smallest value SQL datetime can store. DateTime.MinValue would fall outside that
            // range.
            report.StartDate = SqlDateTime.MinValue.Value;
            report.EndDate = SqlDateTime.MinValue.Value;
            report.RequestDate = SqlDateTime.MinValue.Value;
            report.FlatRequestDate = SqlDateTime.MinValue.Value;
            if (schedule.GetScheduledReportPrintState() != States.None) {
                report.PrintReport = schedule.PrintReport;
                report.PrintState = States.Pending;
            } else {
                report.PrintState = States.None;
            }
            if (schedule.GetScheduledReportMailState() != States.None) {
                report.MailGroup = schedule.MailGroup;
                report.MailContact = schedule.MailContact;
                report.MailEmployee = schedule.MailEmployee;
                report.MailSpecificAddress = schedule.MailAddress;
                report.MailState = States.Pending;
            } else {
                report.MailState = States.None;
            }
        }
        report.State = States.Pending;
        // This throws if the language value is not a Languages name.
        report.Language = (Languages)Enum.Parse(typeof(Languages), cboOutputLanguage.SelectedItem.Value);
        report.Created = DateTime.Now;
        report.LastModified = DateTime.Now;
        report.Name = mSelectedReportType.Name;
        report.ForecastOptions = null;
        // This throws if no render type is selected or the value is not an integer.
        report.OutputType = int.Parse(rdoRenderTypes.SelectedValue);
        report.Save();
    }
    
    private List<string> GetSelectedDevices() {
        List<string> selected = new List<string>();
        // "Show all" returns an empty list, so FKDevices becomes an empty string rather than a
        // list of every name.
        if (chkShowAll.Checked) {
            return selected;
        }
        if (Session[CheckedItems] != null) {
            // Session names from other pages are merged with the boxes checked on this page.
            // Distinct then removes any repeats.
            selected.AddRange(Session[CheckedItems] as List<string>);
        }
        for (int index = 0; index < gridDevice.Rows.Count; index++) {
            if (((CheckBox)gridDevice.Rows[index].FindControl("chkMark")).Checked && !selected.Contains(gridDevice.Rows[index].Cells[1].Text)) {
                selected.Add(gridDevice.Rows[index].Cells[1].Text);
            }
        }
        return selected.Distinct().ToList();
    }
    
    /// <summary>
    /// While "show all" is on, the row boxes and the header box are disabled, since their values
    /// are ignored.
    /// </summary>
    protected void gridDevice_RowDataBound(object sender, GridViewRowEventArgs e) {
        if (e.Row.RowType == DataControlRowType.DataRow) {
            CheckBox mark = (CheckBox)e.Row.FindControl("chkMark");
            mark.Enabled = !chkShowAll.Checked;
            return;
        }
        if (e.Row.RowType == DataControlRowType.Header) {
            CheckBox markAll = (CheckBox)e.Row.FindControl("chkAll");
            markAll.Enabled = !chkShowAll.Checked;
        }
    }
    
    public VWMConditionReports() {
    }
}

#pragma warning restore 1591
