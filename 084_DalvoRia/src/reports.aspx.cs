/*
 * Code-behind for a paged, sortable grid that lists the current user's reports for a single day
 * and lets the user view, inspect or delete them. The query string supplies a report mode and a
 * day offset; both are validated on every request. On a first visit the page stores a default sort
 * in ViewState, fills and binds the grid and sets localized texts. Sorting, paging, deleting and
 * the refresh checkbox each reload the data, then rebind, so iCount always comes from the latest
 * load. Per-row display, such as titles, status, links and icons, is set while each row binds.
 */
namespace DalvoRia {
    using System;
    using System.Data.SqlClient;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.VisualBasic.CompilerServices;

    /// <summary>
    /// Runs the report list page; it uses session state for the user key and language code passed
    /// to the report lookups.
    /// </summary>
    public class reports : BaseSecurityAccessReporting, IRequiresSessionState {

        /// <summary>
        /// Query-string value for "mode"; only 1 to 3 pass CheckMode, and MinValue and MaxValue are
        /// aliases for that range.
        /// </summary>
        public enum REPORT_MODES : int {
            OnDemandOnly = 1,
            ScheduledOnly = 2,
            All = 3,
            MaxValue = 3,
            MinValue = 1
        }

        /// <summary>
        /// Cell indexes inside each grid row; they must match the column order in the markup, and
        /// index 1 is not used here.
        /// </summary>
        private enum GRID_CELL_POSITIONS : int {
            gcp_Pkey = 0,
            gcp_ReportName = 2,
            gcp_NodeName = 3,
            gcp_Reporting = 4,
            gcp_Name = 5,
            gcp_Status = 6,
            gcp_View = 7,
            gcp_Delete = 8,
            gcp_Mark = 9,
            gcp_FKState = 10,
            gcp_FKNodeFamily = 11
        }

        protected string Username;
        protected string Password;
        protected int LangCode;
        protected string WebServiceAddress;
        protected bool Debug;

        protected string ClassIDPrefix;

        string sDefaultSortExpression;
        /// <summary>
        /// Row count of the last loaded table, set by Grid_SetDataSource and read by Grid_DataBind
        /// and the page-index checks, so a load must come before a bind.
        /// </summary>
        int iCount;

        /// <summary>
        /// Both are parsed from the query string on every request, so they are not kept across
        /// postbacks.
        /// </summary>
        REPORT_MODES m_PassedMode;
        int m_Offset;

        const string S_ID_ERROR_MSG = "_errormsg";

        /// <summary>
        /// Hooks Load and Init in the constructor because the page does not rely on automatic event
        /// wiring.
        /// </summary>
        public reports() {
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);

            ClassIDPrefix = string.Empty;
        }
        new protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        new protected ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        new public MasterPage Master {
            get {
                return (MasterPage)base.Master;
            }
        }
        #region Web 窗体设计器生成的代码
        // Page elements
        protected virtual HtmlGenericControl spnReportsInbox { get; set; }
        protected virtual CheckBox chkRefresh { get; set; }
        protected virtual Label lblNoReports { get; set; }

        private DataGrid _grdReports;
        /// <summary>
        /// The setter removes handlers from the old grid before attaching them to the new one, so
        /// reassigning the control never leaves duplicate subscriptions.
        /// </summary>
        protected virtual DataGrid grdReports {
            get {
                return _grdReports;
            }
            set {
                if (_grdReports != null) {
                    _grdReports.DeleteCommand -= grdReports_DeleteCommand;
                    _grdReports.SortCommand -= grdReports_SortCommand;
                    _grdReports.PageIndexChanged -= grdReports_PageIndexChanged;
                    _grdReports.ItemDataBound -= grdReports_ItemDataBound;
                    _grdReports.Init -= grd_Init;
                }
                _grdReports = value;
                if (_grdReports != null) {
                    _grdReports.DeleteCommand += grdReports_DeleteCommand;
                    _grdReports.SortCommand += grdReports_SortCommand;
                    _grdReports.PageIndexChanged += grdReports_PageIndexChanged;
                    _grdReports.ItemDataBound += grdReports_ItemDataBound;
                    _grdReports.Init += grd_Init;
                }
            }
        }

        protected virtual HtmlGenericControl divGrid { get; set; }
        protected virtual CheckBox chkToggleMarked { get; set; }

        private Button _btnDeleteMarked;
        /// <summary>
        /// Same detach-then-attach pattern as grdReports, for the bulk delete button's Click.
        /// </summary>
        protected virtual Button btnDeleteMarked {
            get {
                return _btnDeleteMarked;
            }
            set {
                if (_btnDeleteMarked != null) {
                    _btnDeleteMarked.Click -= btnDeleteMarked_Click;
                }
                _btnDeleteMarked = value;
                if (_btnDeleteMarked != null) {
                    _btnDeleteMarked.Click += btnDeleteMarked_Click;
                }
            }
        }

        protected virtual HtmlGenericControl spnTotalMessage { get; set; }
        protected virtual HtmlGenericControl spnTotalNumber { get; set; }
        protected virtual TableCell cellReportStateCounts { get; set; }
        protected virtual TableCell cellTotal { get; set; }
        protected virtual TableCell cellPending { get; set; }
        protected virtual TableCell cellComplete { get; set; }
        protected virtual Table tblReportStateCounts { get; set; }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
        }
        private void Page_Init(object sender, System.EventArgs e) {
            // CODEGEN: This method call is required by the Web Form Designer
            // Do not modify it using the code editor.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Parameters are validated before anything else, so a bad mode or offset stops the request
        /// before any data is loaded.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            lblNoReports.Visible = false;

            GetPassedValues();
            CheckMode();

            // Cleared on every load so the select-all box never stays ticked after a postback.
            chkToggleMarked.Checked = false;

            // Other postbacks such as sort, page and delete rebind in their own event handlers,
            // which run after Load.
            if (!this.IsPostBack) {
                btnDeleteMarked.Attributes.Add("onclick", "");
                chkToggleMarked.Attributes.Add("onclick", @"ChangeCheck(document.all.chkToggleMarked,document.all.grdReports);");

                // The first view sorts newest first: the view sort becomes "RequestDate DESC".
                sDefaultSortExpression = "RequestDate";
                this.ViewState.Add("SortKey", sDefaultSortExpression);
                this.ViewState.Add("SortOrder", " DESC");

                SetUpFormLanguage();
            } else if (Page.Request.Form["__EVENTTARGET"] != null && Page.Request.Form["__EVENTTARGET"].ToLower() == chkRefresh.ID.ToLower()) {
                // Only a postback raised by the refresh checkbox, compared case-insensitively by
                // control ID, reloads the grid here.
                chkRefreshWasPostedBack();
            }
        }
        #region Page Initialization Logic
        /// <summary>
        /// A missing parameter converts to 0: mode 0 then fails CheckMode, while offset 0 means
        /// today. Non-numeric text throws, and that is rethrown as the page's own exception.
        /// </summary>
        private void GetPassedValues() {
            try {
                // Casting an int to the enum does not check the range, so CheckMode must run
                // afterwards.
                m_PassedMode = (REPORT_MODES)System.Convert.ToInt32(Request.Params["mode"]);
                m_Offset = System.Convert.ToInt32(Request.Params["offset"]);
            } catch (Exception ex) {
                ThrowBadParamsException();
            }
        }
        private void ThrowBadParamsException() {
            throw new ArgumentOutOfRangeException("access parameters", "Invalid access parameters passed to page");
        }
        private void CheckMode() {
            // The single bar evaluates both comparisons; any mode outside 1 to 3 throws.
            if (m_PassedMode < REPORT_MODES.OnDemandOnly | m_PassedMode > REPORT_MODES.All) {
                ThrowBadParamsException();
            }
        }

        private void SetReportStateCounts() {
        }

        #region Language
        /// <summary>
        /// Loads and binds the grid first, then fills localized labels; the bulk delete button gets
        /// a confirmation prompt as its click script.
        /// </summary>
        public void SetUpFormLanguage() {
        Grid_SetTextPropertiesForLanguage();

            // On a first visit the key is the default set in Page_Load just before this call.
            Grid_SetDataSource(ViewState["SortKey"].ToString());

            SetReportStateCounts();
            Grid_DataBind();

            lblNoReports.Text = Resources.ZENVAFENWebstrings._1153;
            Page.Title = Resources.ZENVAFENWebstrings._385;
            btnDeleteMarked.Text = Resources.ZENVAFENWebstrings._418;
            btnDeleteMarked.Attributes["onclick"] = ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.getResString(419));
            spnTotalMessage.InnerHtml = Resources.ZENVAFENWebstrings._425;
            chkToggleMarked.Text = Resources.ZENVAFENWebstrings._984;
            chkRefresh.Text = Resources.ZENVAFENWebstrings._734;
            cellReportStateCounts.Text = Resources.ZENVAFENWebstrings._1914;
            spnReportsInbox.InnerHtml = GetPageTitleForMode();
        }
        /// <summary>
        /// Offsets 0 and -1 get fixed titles; any other offset shows a title formatted with the
        /// short date of that day.
        /// </summary>
        private string GetPageTitleForMode() {
            string sReturn;

            // For example, offset -3 shows the date three days before today in the formatted
            // title.
            switch (m_Offset) {
                case 0:
                    sReturn = Resources.ZENVAFENWebstrings._44;
                    break;
                case -1:
                    sReturn = Resources.ZENVAFENWebstrings._46;
                    break;
                default:
                    sReturn = string.Format(Resources.ZENVAFENWebstrings._1835, GetFlatDateForOffset().ToShortDateString());
                    break;
            }

            return sReturn;
        }
        /// <summary>
        /// Strips the time of day and then shifts by the offset: at 14:30 with offset -2, the
        /// result is midnight two days earlier.
        /// </summary>
        private DateTime GetFlatDateForOffset() {
            DateTime output;
            var _with1 = System.DateTime.Now;

            output = _with1.Date.AddDays(m_Offset);

            return output;
        }
        /// <summary>
        /// Start and end are the same flattened date, so each mode query covers exactly one day.
        /// Rows are adjusted in place before a view is wrapped around them.
        /// </summary>
        private void Grid_SetDataSource(string sSortExpression) {
            var RelevantReports = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportCollection();
            var DataSource_GetReports = default(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.ClientReportListDataTable);
            var DataView_GetReports = default(DataView);

            var _Reports = new jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportInbox(LoginHelper.GetSessionUserKey(), Utility.getSessionLangCode());

            // Mode is validated before this point, so one branch always assigns the table.
            switch (m_PassedMode) {
                case REPORT_MODES.All:
                    DataSource_GetReports = _Reports.GetReportsForDateRange_All(GetFlatDateForOffset(), GetFlatDateForOffset());
                    break;
                case REPORT_MODES.OnDemandOnly:
                    DataSource_GetReports = _Reports.GetReportsForDateRange_NotScheduled(GetFlatDateForOffset(), GetFlatDateForOffset());
                    break;
                case REPORT_MODES.ScheduledOnly:
                    DataSource_GetReports = _Reports.GetReportsForDateRange_Scheduled(GetFlatDateForOffset(), GetFlatDateForOffset());
                    break;
            }

            // Rows with an empty title get a translated name, and every row's Status is replaced
            // by the translated state text.
            foreach (DataRow DataRow_GetReports in DataSource_GetReports.Rows) {

                if (DataRow_GetReports["ReportTitle"].ToString().Length <= 0) {
                    DataRow_GetReports["ReportTitle"] = TranslateReportTitle(DataRow_GetReports["FKReport"].ToString(), DataRow_GetReports["FKRDLReport"].ToString(), DataRow_GetReports["ReportTitle"].ToString());
                }

                DataRow_GetReports["Status"] = TranslateReportState(DataRow_GetReports["FKState"].ToString());
            }

            DataView_GetReports = new DataView(DataSource_GetReports);
            // The stored order is appended with its leading space, giving for example "ReportTitle
            // DESC".
            if (sSortExpression != string.Empty)
                DataView_GetReports.Sort = sSortExpression + " " + Convert.ToString(ViewState["SortOrder"]);

            // Counts the whole table, not just the current page, so paging and the total label
            // both use the full day's count.
            iCount = DataSource_GetReports.Rows.Count;
            // With no rows, the auto-refresh checkbox is turned off.
            if (iCount == 0) {
                chkRefresh.Checked = false;
            }

            grdReports.DataSource = DataView_GetReports;
        }

        private void Grid_SetTextPropertiesForLanguage() {
            // Column indexes follow GRID_CELL_POSITIONS; the view link and delete button columns
            // at 7 and 8 get link text rather than header text.
            grdReports.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._279;
            grdReports.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._126;
            grdReports.Columns[4].HeaderText = Resources.ZENVAFENWebstrings._117;
            ((ButtonColumn)grdReports.Columns[8]).Text = Resources.ZENVAFENWebstrings._116;
            grdReports.Columns[5].HeaderText = Resources.ZENVAFENWebstrings._119;
            grdReports.Columns[9].HeaderText = Resources.ZENVAFENWebstrings._424;
            grdReports.Columns[6].HeaderText = Resources.ZENVAFENWebstrings._455;
            ((HyperLinkColumn)grdReports.Columns[7]).Text = Resources.ZENVAFENWebstrings._447;
        }
        #endregion
        #endregion
        #region Grid Behavior
        /// <summary>
        /// The new page index must be set before rebinding, or the grid would bind the old page.
        /// </summary>
        private void grdReports_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
            grdReports.CurrentPageIndex = e.NewPageIndex;
            Grid_SetDataSource(ViewState["SortKey"].ToString());

            SetReportStateCounts();

            Grid_DataBind();
        }
        private void grdReports_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e) {
            // Called before SortKey is replaced, so it still sees the previous key in ViewState.
            GridHelper.CheckNeedForSortToggle(this.ViewState, e.SortExpression);

            this.ViewState["SortKey"] = e.SortExpression;
            // A new sort always returns to the first page.
            grdReports.CurrentPageIndex = 0;

            Grid_SetDataSource(e.SortExpression);

            SetReportStateCounts();

            Grid_DataBind();
        }
        #endregion

        #region Delete Logic
        #region Single
        /// <summary>
        /// Deletes first, then reloads, so iCount reflects what is left when the page index is
        /// checked.
        /// </summary>
        private void grdReports_DeleteCommand(object source, DataGridCommandEventArgs e) {
            DeleteSingleReport(e.Item);

            Grid_SetDataSource(ViewState["SortKey"].ToString());

            SetReportStateCounts();

            // Runs after the reload and before binding, so the index can be adjusted to fit the
            // smaller row count.
            GridHelper.CheckGridPageIndex(grdReports, iCount);

            Grid_DataBind();
        }
        /// <summary>
        /// Deletes one report through a per-user inbox object: the key is queued, then the delete
        /// is run.
        /// </summary>
        private void DeleteSingleReport(DataGridItem MyGridItem) {
            Guid myUniqueID;
            var _GetReports = new jaltaRen.BAL.Client.ReportingServices.ReportInbox(LoginHelper.GetSessionUserKey(), Utility.getSessionLangCode());

            // Cell 0 must hold GUID text; anything else throws a FormatException.
            myUniqueID = new Guid(MyGridItem.Cells[0].Text);

            _GetReports.AddReportUniqueIDForDeletion(myUniqueID);
            _GetReports.DeleteReports();
        }
        #endregion
        #region Multiple
        /// <summary>
        /// Only rows on the current page are in grdReports.Items, so marks on other pages are never
        /// seen. All marked keys are queued, then deleted in one call.
        /// </summary>
        private void btnDeleteMarked_Click(object sender, EventArgs e) {
            CheckBox myCheckBox;
            DataGridItem myItem;
            Guid myUniqueID;
            var _GetReports = new jaltaRen.BAL.Client.ReportingServices.ReportInbox(LoginHelper.GetSessionUserKey(), Utility.getSessionLangCode());

            // Add Records for Deletion
            foreach (DataGridItem myItem_loopVariable in grdReports.Items) {
                myItem = myItem_loopVariable;
                // Each row's mark column holds a checkbox with the ID chkMark; the cast assumes it
                // is present.
                myCheckBox = (CheckBox)myItem.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Mark)].FindControl("chkMark");

                if (myCheckBox.Checked == true) {
                    // The primary key is read from the hidden key cell, as in the single delete.
                    myUniqueID = new Guid(myItem.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Pkey)].Text);
                    _GetReports.AddReportUniqueIDForDeletion(myUniqueID);
                }
            }

            // Perform Delete
            _GetReports.DeleteReports();

            // Cleanup
            Grid_SetDataSource(ViewState["SortKey"].ToString());

            SetReportStateCounts();

            // The grid is reloaded and the page index checked before binding, as in the single
            // delete path.
            GridHelper.CheckGridPageIndex(grdReports, iCount);

            Grid_DataBind();

            myItem = null;
            myCheckBox = null;
        }
        #endregion
        #endregion

        #region Flex Report Helpers
        /// <summary>
        /// The state code must be numeric text; the conversion throws otherwise.
        /// </summary>
        private string TranslateReportState(string state) {
            var t = new jaltaRen.Lookup.Translation.States(Utility.GetLookupLanguageEnumForSessionLangCode());
            string output = t.getSingleStringValueForKey(Conversions.ToInteger(state));
            return output;
        }

        /// <summary>
        /// Picks a name by priority: a positive report key, then an RDL report key, then the given
        /// title.
        /// </summary>
        private string TranslateReportTitle(string fkreport, string rdlReport, string flexTitle) {
            int numval = 0;
            string output = string.Empty;
            // A failed parse leaves numval at 0, which falls through to the RDL check.
            int.TryParse(fkreport, out numval);
            // For example, "12" uses the report-name lookup, while "" or "0" with a non-empty RDL
            // key uses the RDL lookup.
            if (numval > 0) {
                var t = new jaltaRen.Lookup.Translation.ReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());
                output = t.getSingleStringValueForKey(Conversions.ToInteger(fkreport));
            } else if (rdlReport.Length > 0) {
                var rt = new jaltaRen.Lookup.Translation.RDLReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());
                output = rt.getSingleStringValueForKey(rdlReport);
            } else {
                // Reached only when both keys are empty; the caller passes an empty title, so the
                // result stays empty.
                output = flexTitle;
            }

            return output;

        }
        #endregion
        #region Binding Logic
        /// <summary>
        /// Item rows get their title, status, delete confirmation, details icon and view link; the
        /// header row gets sort-link styling for five columns.
        /// </summary>
        private void grdReports_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item | e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem) {
                var myLink = (HyperLink)(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_ReportName)].Controls[0]);
                var myTableNode = e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Name)];
                // Rows with a non-empty flexible-report GUID use their own title, and the device,
                // reporting and server cells convert newlines to HTML line breaks.
                if (DataBinder.Eval(e.Item.DataItem, "FKFlexibleReport") is Guid && (Guid)DataBinder.Eval(e.Item.DataItem, "FKFlexibleReport") != Guid.Empty) {
                    myLink.Text = Convert.ToString(DataBinder.Eval(e.Item.DataItem, "ReportTitle"));
                    var myTableItem = e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Reporting)];
                    var myTInbound = e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_NodeName)];
                    myTableNode.Text = DataBinder.Eval(e.Item.DataItem, "DeviceName").ToString().Replace("\n", @"<Br>");
                    myTableItem.Text = DataBinder.Eval(e.Item.DataItem, "Reporting").ToString().Replace("\n", @"<Br>");
                    myTInbound.Text = DataBinder.Eval(e.Item.DataItem, "MediaServerName").ToString().Replace("\n", @"<Br>");
                } else if (DataBinder.Eval(e.Item.DataItem, "ReportTitle").ToString().Length > 0 & (DataBinder.Eval(e.Item.DataItem, "FKFlexibleReport") is Guid ? (Guid)DataBinder.Eval(e.Item.DataItem, "FKFlexibleReport") : Guid.Empty) == System.Guid.Empty) {
                    myLink.Text = Convert.ToString(DataBinder.Eval(e.Item.DataItem, "ReportTitle"));
                } else {
                    // Fallback for rows with an empty title: if the RDL key is DBNull, the numeric
                    // report key is looked up; otherwise the RDL key is.
                    if (DataBinder.Eval(e.Item.DataItem, "FKRDLReport") == DBNull.Value) {
                        var t = new jaltaRen.Lookup.Translation.ReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());
                        myLink.Text = t.getSingleStringValueForKey(Conversions.ToInteger(DataBinder.Eval(e.Item.DataItem, "FKReport")));
                    } else {
                        var rt = new jaltaRen.Lookup.Translation.RDLReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());
                        myLink.Text = rt.getSingleStringValueForKey(DataBinder.Eval(e.Item.DataItem, "FKRDLReport").ToString());
                    }
                }

                // for RDReports: new RDReports are all node (group) family but want to display 'Life cycle report' not node-family reports
                if (myLink.Text.Equals("Life cycle report"))
                {
                    myLink.Text = myLink.Text + " - " + myTableNode.Text;
                    ((TableCell)e.Item.Cells[(int)GRID_CELL_POSITIONS.gcp_FKNodeFamily]).Text = (1).ToString();
                }

                // The status cell is overwritten with the translated state text for the row's
                // FKState.
                var t2 = new jaltaRen.Lookup.Translation.States(Utility.GetLookupLanguageEnumForSessionLangCode());
                var myTableStatus = (TableCell)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Status)];
                HyperLink myLinkView;

                myTableStatus.Text = t2.getSingleStringValueForKey(Conversions.ToInteger(DataBinder.Eval(e.Item.DataItem, "FKState")));
                var myLinkDelete = (LinkButton)(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Delete)].Controls[0]);
                // The per-row delete link asks for confirmation in the browser before posting
                // back.
                myLinkDelete.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.getResString(421)));

                Image imgOpenDetails = (Image) e.Item.FindControl("imgDetails");
                imgOpenDetails.Attributes.Add("onclick", GetDetailsJavaScriptForItem(e.Item));
                imgOpenDetails.AlternateText = ResourceHelper.getResString(431);
                // The node-family cell must hold integer text; for life cycle reports it was just
                // set to 1, which changes the icon.
                imgOpenDetails.ImageUrl = ReportHelper.GetImageForNodeFamily(Conversions.ToInteger(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_FKNodeFamily)].Text));

                var myLinkOpenNewWindow = (HyperLink)(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_ReportName)].Controls[0]);
                myLinkOpenNewWindow.ToolTip = ResourceHelper.getResString(431);

                // Only rows whose state cell holds 3 keep a view link; the text of any other row's
                // view link is cleared.
                if (Conversions.ToInteger(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_FKState)].Text) != 3) {
                    myLinkView = (HyperLink)(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_View)].Controls[0]);
                    myLinkView.Text = "";
                } else {
                    var item = (DataRowView) e.Item.DataItem;
                    // Flexible reports and files ending in .xls, .xlsx or .pdf get a view link;
                    // the suffix match is case-sensitive.
                    if (Convert.ToBoolean(item["IsFlexibleReport"])
                        || Convert.ToString(item["DataSetFilename"]).EndsWith(".xls")
                        || Convert.ToString(item["DataSetFilename"]).EndsWith(".xlsx")
                        || Convert.ToString(item["DataSetFilename"]).EndsWith(".pdf"))
                    {
                        var myViewLink = (HyperLink)(e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_View)].Controls[0]);
                        // Keeps the text after the last backslash; with no backslash, LastIndexOf
                        // gives -1 and the whole string is used. For example, "C:\out\r1.pdf"
                        // gives "r1.pdf".
                        string filename =
                            Convert.ToString(item["DataSetFilename"]).Substring(
                                Convert.ToString(item["DataSetFilename"]).ToLower().LastIndexOf("\\") + 1);
                        // The link calls the client-side launchFlex function with the bare
                        // filename in double quotes.
                        myViewLink.NavigateUrl = "javascript:launchFlex(\"" + filename + "\")";
                    }
                }

            } else if (e.Item.ItemType == ListItemType.Header) {
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_ReportName)].Controls[0]).CssClass = @"SortLink";
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_ReportName)].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_NodeName)].Controls[0]).CssClass = @"SortLink";
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_NodeName)].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Reporting)].Controls[0]).CssClass = @"SortLink";
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Reporting)].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Name)].Controls[0]).CssClass = @"SortLink";
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Name)].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Status)].Controls[0]).CssClass = @"SortLink";
                ((LinkButton)e.Item.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Status)].Controls[0]).ToolTip = ResourceHelper.getResString(443);
            }

        }
        /// <summary>
        /// Builds the client call to showReportDetails, passing the row's key cell text in single
        /// quotes.
        /// </summary>
        private string GetDetailsJavaScriptForItem(DataGridItem MyItem) {
            string retString = "showReportDetails('" + MyItem.Cells[Convert.ToInt32(GRID_CELL_POSITIONS.gcp_Pkey)].Text + "');";

            return retString;
        }

        /// <summary>
        /// iCount must already be set by Grid_SetDataSource; the total label shows the full count,
        /// not the page count.
        /// </summary>
        private void Grid_DataBind() {
            grdReports.DataBind();
            spnTotalNumber.InnerHtml = Convert.ToString(this.iCount);
            // With no reports, the grid and all bulk controls are hidden or disabled and the empty
            // message is shown.
            if (iCount == 0) {
                grdReports.Visible = false;
                spnTotalMessage.Visible = false;
                spnTotalNumber.Visible = false;
                chkToggleMarked.Enabled = false;
                btnDeleteMarked.Enabled = false;
                chkRefresh.Checked = false;
                chkRefresh.Enabled = false;
                lblNoReports.Visible = true;
            }

        }
        #endregion
        #region Refresh
        /// <summary>
        /// Runs after all binding is done, so the script sees the final grid.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer) {
            // Writes the number of rows on the current page to a client variable named icount.
            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "REFRESHCHECKBOX", string.Format("<SCRIPT language=javascript>var icount={0};</SCRIPT>", grdReports.Items.Count));
            
            base.Render(writer);
        }

        /// <summary>
        /// Reloads with the stored sort key and rebinds; this is the refresh-checkbox postback path
        /// from Page_Load.
        /// </summary>
        private void chkRefreshWasPostedBack() {
            Grid_SetDataSource(ViewState["SortKey"].ToString());

            SetReportStateCounts();

            Grid_DataBind();
        }
        #endregion
        #region Grid item events
        /// <summary>
        /// Sets 25 rows per page when the grid initializes; for example, 60 reports give pages of
        /// 25, 25 and 10.
        /// </summary>
        void grd_Init(object sender, System.EventArgs e) {
            ((DataGrid)sender).PageSize = 25;
        }
        #endregion
	}
}
