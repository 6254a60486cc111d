/*
 * Shows the session user's generated-report statistics in a localized DataGrid that can be sorted
 * and paged. On the first request, Page_Load stores a default sort key and order in ViewState,
 * sets the breadcrumb from the query string, then localizes the grid and binds it. Later sort and
 * page postbacks read the current key and order back from ViewState, fetch the statistics again
 * into a sorted DataView, and rebind. The grid's event handlers are attached through the
 * grdReports property setter.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using jaltaRen.BAL.Client.ReportingServices;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

namespace DalvoRia;

public class reportsall : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState
{
    #region "  Private Constants  "

    /// <summary>
    /// The values run in the same order as the grid's columns: 1, 3, 5 and 7 are the sortable data
    /// columns used by the header handler, and 2, 4 and 6 are the link columns.
    /// </summary>
    private enum GRID_CELL_POSITIONS : int
    {
        gcp_Offset = 0,
        gcp_Date,
        gcp_ViewRod,
        gcp_ROD,
        gcp_ViewSched,
        gcp_Sched,
        gcp_ViewTotal,
        gcp_Total
    }

    #endregion

    #region "    M E M B E R S    "

    private DataGrid _grdReports;

    /// <summary>
    /// This is assigned only on the first request and is not kept afterwards, so every postback
    /// reads the sort key from ViewState instead.
    /// </summary>
    private string sDefaultSortExpression;

    #endregion

    public reportsall()
    {
        this.Init += Page_Init;
        this.Load += Page_Load;
    }

    protected virtual DataGrid grdReports
    {
        get { return _grdReports; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Handlers are removed from the old grid before the new one is stored, so that grid no
            // longer calls into this page.
            if (_grdReports != null)
            {
                _grdReports.PageIndexChanged -= grdReports_PageIndexChanged;
                _grdReports.ItemDataBound -= grdReports_ItemDataBound;
                _grdReports.SortCommand -= grdReports_SortCommand;
                _grdReports.Init -= grd_Init;
            }
            _grdReports = value;
            if (_grdReports != null)
            {
                _grdReports.PageIndexChanged += grdReports_PageIndexChanged;
                _grdReports.ItemDataBound += grdReports_ItemDataBound;
                _grdReports.SortCommand += grdReports_SortCommand;
                _grdReports.Init += grd_Init;
            }
        }
    }

    public new MasterPage Master
    {
        get { return (MasterPage)base.Master; }
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
    }

    private void Page_Init(object sender, EventArgs e)
    {
        InitializeComponent();
    }

    private void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // These ViewState entries must exist before SetUpFormLanguage runs, because it reads
            // SortKey from them; the default sort is FlatDate, descending.
            sDefaultSortExpression = "FlatDate";
            ViewState.Add("SortKey", sDefaultSortExpression);
            ViewState.Add("SortOrder", " DESC");
            SetBreadcrumbText();
            SetUpFormLanguage();
        }
    }

    private void SetBreadcrumbText()
    {
        // Both keys are required; if either one is missing, the master page header is left as it
        // is.
        if (Request.QueryString["pageTitleKey"] != null && Request.QueryString["sectionTitleKey"] != null)
        {
            string pageTitleKey = Request.QueryString["pageTitleKey"];
            string sectionTitleKey = Request.QueryString["sectionTitleKey"];
            Master.PageheaderControlTitle = pageTitleKey;
            Master.PageheaderControlSectionName = sectionTitleKey;
        }
    }

    private void Grid_SetDataSource(string sSortExpression)
    {
        ReportInbox inbox = new ReportInbox(LoginHelper.GetSessionUserKey(), Utility.getSessionLangCode());
        DSGeneratedReportStatistics.SummarizeStatisticsDataTable statistics = inbox.GetReportStatistics().SummarizeStatistics;
        DataView view = new DataView(statistics);
        // SortOrder is stored with a leading space, so the default gives "FlatDate" + " " + "
        // DESC", which is "FlatDate  DESC".
        view.Sort = sSortExpression + " " + ViewState["SortOrder"];
        grdReports.DataSource = view;
    }

    private void Grid_SetTextPropertiesForLanguage()
    {
        // Data columns 1, 3, 5 and 7 get header text, while columns 2, 4 and 6 are cast to
        // HyperLinkColumn to set their link text.
        grdReports.Columns[1].HeaderText = Resources.ZENVAFENWebstrings._444;
        grdReports.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._445;
        grdReports.Columns[5].HeaderText = Resources.ZENVAFENWebstrings._446;
        grdReports.Columns[7].HeaderText = Resources.ZENVAFENWebstrings._448;
        ((HyperLinkColumn)grdReports.Columns[2]).Text = Resources.ZENVAFENWebstrings._447;
        ((HyperLinkColumn)grdReports.Columns[4]).Text = Resources.ZENVAFENWebstrings._447;
        ((HyperLinkColumn)grdReports.Columns[6]).Text = Resources.ZENVAFENWebstrings._447;
        grdReports.PagerStyle.NextPageText = Resources.ZENVAFENWebstrings._416;
        grdReports.PagerStyle.PrevPageText = Resources.ZENVAFENWebstrings._415;
    }

    private void grdReports_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        // The DataSource is not kept between requests, so every page change fetches the statistics
        // again and rebinds.
        grdReports.CurrentPageIndex = e.NewPageIndex;
        Grid_SetDataSource(Convert.ToString(ViewState["SortKey"]));
        Grid_DataBind();
    }

    private void grdReports_SortCommand(object source, DataGridSortCommandEventArgs e)
    {
        // This runs before SortKey is overwritten, so the helper still sees the previous key next
        // to the new expression.
        GridHelper.CheckNeedForSortToggle(ViewState, e.SortExpression);
        ViewState["SortKey"] = e.SortExpression;
        // A new sort goes back to the first page.
        grdReports.CurrentPageIndex = 0;
        Grid_SetDataSource(e.SortExpression);
        Grid_DataBind();
    }

    private void grdReports_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            int[] sortableCells = { 1, 3, 5, 7 };
            foreach (int cellIndex in sortableCells)
            {
                // Assumes that each header cell's first control is the sort LinkButton.
                LinkButton sortLink = (LinkButton)e.Item.Cells[cellIndex].Controls[0];
                sortLink.CssClass = "SortLink";
                sortLink.ToolTip = ResourceHelper.getResString(443, new string[0]);
            }
        }
    }

    private void Grid_DataBind()
    {
        grdReports.DataBind();
    }

    public void SetUpFormLanguage()
    {
        Page.Title = Resources.ZENVAFENWebstrings._48;
        Grid_SetTextPropertiesForLanguage();
        Grid_SetDataSource(Convert.ToString(ViewState["SortKey"]));
        Grid_DataBind();
    }

    /// <summary>
    /// With 25 rows per page, 60 statistics rows give three pages, indexes 0 to 2.
    /// </summary>
    private void grd_Init(object sender, EventArgs e)
    {
        ((DataGrid)sender).PageSize = 25;
    }
}
