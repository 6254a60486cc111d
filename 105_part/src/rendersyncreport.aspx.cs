/*
 * Renders a synchronization report as an ASP.NET page. Page_Load reads a report name from the
 * query string, LoadXmlData fills the SyncData set ds from the matching XML file, and a
 * SyncReportTemplate built over ds turns filtered slices of its tables into grids that are added
 * to placeholder controls. When the report holds errors, only the warnings and errors sections are
 * rendered. Otherwise the summary, detail, violation and warning sections follow in a fixed order.
 * The single template is stateful and is set up again before each generateTable call, and the
 * anchors written by the header methods are the targets of the links from BuildHyperlinks.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using jaltaRen.BAL.Settings;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.ContactCenterManagement.Reporting;
using jaltaRen.Framework.ContactCenterManagement;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// Report data read from the XML file. It is null until LoadXmlData runs, and every generator
    /// method reads from it.
    /// </summary>
    private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.SyncData ds;
    /// <summary>
    /// Report name taken from the first syncreport query value. It is used both to locate the file
    /// and in the page title.
    /// </summary>
    private string filename;
    /// <summary>
    /// Number of rows in ds.Nodes, set in Page_Load before any generator runs.
    /// GenerateSummaryTables and GenerateViolationsSections loop over exactly this many nodes.
    /// </summary>
    private int numNodes;
    /// <summary>
    /// One template reused for every grid on the page. Each use sets table name, filter, grid ID
    /// and columns again, so anything not set again carries over from the previous generateTable
    /// call.
    /// </summary>
    private SyncReportTemplate syncTemp;

	public _Default()
	{
        // Stays null on requests without the syncreport key. Only the Page_Load branch that
        // creates the template goes on to call the generator methods.
        syncTemp = null;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
        // Only a query string with the "syncreport" key takes this branch. The report name must come from the
        // "syncreport" key, and only its first value is used.
        if (Request.QueryString.GetValues("syncreport") != null)
        {
            // Only the first value is kept when the key repeats, so ?syncreport=a&syncreport=b
            // loads report a.
            filename = Request.QueryString.GetValues("syncreport")[0];
            // Must run before the template is built, because it assigns ds, which the template
            // constructor receives.
            LoadXmlData(filename);
            syncTemp = new SyncReportTemplate(ds);

            // Check whether there were any report errors
            bool isReportErrors = false;
            // Any error row switches the page into the error-only layout below. BuildHyperlinks
            // makes the same test to choose its links.
            if (ds.ReportErrors.Rows.Count > 0)
            {
                isReportErrors = true;
            }
            // The title shows the report name as given, for example Synchronization Report run1
            // for ?syncreport=run1.
            Title = "Synchronization Report " + filename;

            // Last Performed
            if (ds.ReportDetails.Rows.Count > 0)
            {
                // Column 0 of the first ReportDetails row is shown as the last run and column 1 as
                // the elapsed time. Any later rows are ignored.
                lastperformed.Text = ds.ReportDetails.Rows[0].ItemArray[0].ToString();
                elapsedtime.Text = ds.ReportDetails.Rows[0].ItemArray[1].ToString();
            }
            else
            {
                // Without a ReportDetails row, both labels read unknown rather than staying empty.
                lastperformed.Text = "unknown";
                elapsedtime.Text = "unknown";
            }
            // Cached here because both the summary and the violations generators index ds.Nodes
            // from 0 up to this count.
            numNodes = ds.Nodes.Rows.Count;

            // Append the hyperlinks
            BuildHyperlinks();

            // Report any errors
            if (isReportErrors)
            {
                // Error layout: the warnings come first, then the errors header and grid. The
                // summary, details and violations sections are not rendered at all.
                GenerateReportWarningsHeader();
                GenerateReportWarningsSections();
                GenerateReportErrorsHeader();
                GenerateReportErrorsSections();
                // Added after GenerateReportErrorsHeader has put its heading table into the same
                // holder, so this sentence appears below the Errors heading.
                ReportErrorsHeaderHolder.Controls.Add(syncTemp.buildLiteral("Synchronization and Validation did not complete due to the following reason(s):<br>"));
            }
            else
            {
                // Add the summary header and tables
                GenerateSynchSummaryHeader();
                // Relies on numNodes, which has already been set above.
                GenerateSummaryTables();
                // Add the synchronization and violations details header
                GenerateSynchDetailsHeader();
                // Each generator appends to SynchDetailHolder, so the order of these calls is the
                // order in which the detail sections appear on the page.
                GenerateAgentGroupDetailsTables();
                GenerateAgentDetailsTables();
                GenerateEmployeeDetailsTables();
                GenerateExtensionDetailsTables();
                GenerateQueueDetailsTables();
                GenerateTrunkDetailsTables();
                GenerateTrunkGroupDetailsTables();
                GenerateTrunkGroupMembersDetailsTables();
                GenerateAgentGroupToQueueDetailsTables();
                GenerateAgentToAgentGroupDetailsTables();
                GenerateWarningDetailsTables();
                // Appends to ValidResultHolder and, when either violations table has rows, also
                // writes the caution text.
                GenerateViolationsSections();
                // Add the report warning section
                GenerateReportWarningsHeader();
                GenerateReportWarningsSections();
            }
        }
        else // No filename passed to page
        {
            // No data is loaded on this path, so ds and syncTemp stay unset and none of the
            // generator methods may be called.
            SynchParamsHolder.Controls.Add(new LiteralControl("<h2>No filename has been passed.</h2>"));
        }
	}

    #region Header Generating Methods

    /// <summary>
    /// Builds the hyperlinks to the hidden bookmarks
    /// </summary>
    private void BuildHyperlinks()
    {
        // The links point at anchor names written by the header methods: ReportWarnings and
        // ReportErrors in the error layout, and SyncSummary, SyncDetails and ValidResults
        // otherwise. The top-level test matches the one in Page_Load, so the links follow the
        // layout that is actually rendered.
        if (ds.ReportErrors.Rows.Count > 0)
        {
            // The Warnings link depends on ReportWarnings having rows.
            // GenerateReportWarningsHeader makes the same test before it writes the ReportWarnings
            // anchor.
            if (ds.ReportWarnings.Rows.Count > 0  )
            {
                hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<a href=\"#ReportWarnings\">Warnings</a>"));
                hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<br />"));
            }
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<a href=\"#ReportErrors\">Errors</a>"));
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<br />"));
        }
        else
        {
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<a href=\"#SyncSummary\">Synchronization Summary</a>"));
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<br />"));
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<a href=\"#SyncDetails\">Synchronization Details</a>"));
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<br />"));
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<a href=\"#ValidResults\">Violations</a>"));
            hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<br />"));
            if (ds.ReportWarnings.Rows.Count > 0)
            {
                hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<a href=\"#ReportWarnings\">Warnings</a>"));
                hyperlinkHolder.Controls.Add(syncTemp.buildLiteral("<br />"));
            }
        }
    }

    /// <summary>
    /// Builds the summary header
    /// </summary>
    private void GenerateSynchSummaryHeader()
    {
        // The anchor name SyncSummary is the target of the link built in BuildHyperlinks. The Top
        // links at both ends jump back to the top of the page.
        SynchSummaryHeaderHolder.Controls.Add(syncTemp.buildLiteral("<table border=\"0\" width=\"90%\"><tr><td width=\"10%\" style=\"text-align:left\"><a href=\"#top\"><h5>^ Top ^</h5></a></td><td width=\"80%\"><h2><a name=\"SyncSummary\">Synchronization Summary</a></h2></td><td width=\"10%\"><a href=\"#top\"><h5>^ Top ^</h5></a></td></tr></table>"));
    }

    /// <summary>
    /// Builds the synchronization details header
    /// </summary>
    private void GenerateSynchDetailsHeader()
    {
        // The header is written when any of the listed tables has rows. Each detail generator
        // still makes its own row check and may add nothing under this header.
        if(ds.WarningDetail.Rows.Count > 0 ||
           ds.Tables["Agent"].Rows.Count > 0 ||
           ds.Employee.Rows.Count > 0 ||
           ds.Queue.Rows.Count > 0 ||
           ds.AgentGroup.Rows.Count > 0 ||
           ds.Extension.Rows.Count > 0 ||
           ds.Trunk.Rows.Count > 0 ||
           ds.AgentToAgentGroupAssociation.Rows.Count > 0 ||
           ds.AgentGroupToQueueAssociation.Rows.Count > 0)
            SynchDetailsHeaderHolder.Controls.Add(syncTemp.buildLiteral("<table border=\"0\" width=\"90%\"><tr><td width=\"10%\" style=\"text-align:left\"><a href=\"#top\"><h5>^ Top ^</h5></a></td><td width=\"80%\"><h2><a name=\"SyncDetails\">Synchronization Details</a></h2></td><td width=\"10%\"><a href=\"#top\"><h5>^ Top ^</h5></a></td></tr></table>"));
    }

    /// <summary>
    /// Builds the errors header
    /// </summary>
    private void GenerateReportErrorsHeader()
    {
        // Same anchor pattern as the summary header. The name ReportErrors is the target of the
        // Errors link.
        if (ds.ReportErrors.Rows.Count > 0)
            ReportErrorsHeaderHolder.Controls.Add(syncTemp.buildLiteral("<table border=\"0\" width=\"90%\"><tr><td width=\"10%\" style=\"text-align:left\"><a href=\"#top\"><h5>^ Top ^</h5></a></td><td width=\"80%\"><h2><a name=\"ReportErrors\">Errors</a></h2></td><td width=\"10%\"><a href=\"#top\"><h5>^ Top ^</h5></a></td></tr></table>"));
    }

    /// <summary>
    /// Builds the warnings header
    /// </summary>
    private void GenerateReportWarningsHeader()
    {
        // Called in both layouts. Nothing is written when ReportWarnings is empty.
        if (ds.ReportWarnings.Rows.Count > 0)
            ReportWarningsHeaderHolder.Controls.Add(syncTemp.buildLiteral("<table border=\"0\" width=\"90%\"><tr><td width=\"10%\" style=\"text-align:left\"><a href=\"#top\"><h5>^ Top ^</h5></a></td><td width=\"80%\"><h2><a name=\"ReportWarnings\">Warnings</a></h2></td><td width=\"10%\"><a href=\"#top\"><h5>^ Top ^</h5></a></td></tr></table>"));
    }

    #endregion

    #region Tables Generating Methods

    /// <summary>
    /// Generates the sychronization summary, licensing summary, and warnings summary tables
    /// </summary>
    private void GenerateSummaryTables()
    {
        // Set when any licensing row has a negative value in column 2, which triggers the licence
        // warning at the end. The loop stops at the first such row: for values 4, 0 and -2 it is
        // set on the third row.
        bool exceededLicenses = false;
        foreach (DataRow row in ds.LicensingSummary.Rows)
        {
            if (Convert.ToInt32(row.ItemArray[2]) < 0)
            {
                exceededLicenses = true;
                break;
            }
        }

        // One block per media server node. The loop index i is appended to grid IDs such as
        // Devices0 and Devices1, so each node's grids get different IDs.
        for (int i = 0; i < numNodes; i++)
        {
            // Column 0 of a node row is its GUID, used in the filters below. Column 1 is the name
            // shown in the media server header.
            Guid currentNodeID = (Guid)ds.Nodes.Rows[i].ItemArray[0];

            bool hasDevicesRow = false, hasAssociationsRow = false, hasWarningsSummary = false;
            foreach (DataRow row in ds.SynchronizationSummary.Rows)
            {
                // Compares column 2 of each summary row with the category text. The scan covers
                // the whole table, so it answers whether any Devices row exists at all.
                if (row.ItemArray[2].Equals("Devices"))
                {
                    hasDevicesRow = true;
                    break;
                }
            }
            foreach (DataRow row in ds.SynchronizationSummary.Rows)
            {
                if (row.ItemArray[2].Equals("Associations"))
                {
                    hasAssociationsRow = true;
                    break;
                }
            }
            // The check counts the whole WarningsSummary table. The per-node filter is applied
            // only later, when the grid is built.
            if (ds.WarningsSummary.Rows.Count > 0)
                hasWarningsSummary = true;
            // The media server header and the trailing break are added only when at least one of
            // the three grids will be built.
            bool hasRows = hasAssociationsRow || hasDevicesRow || hasWarningsSummary;
            if(hasRows)
                SummaryHolder.Controls.Add(syncTemp.buildHeader("Media server: " + ds.Nodes.Rows[i].ItemArray[1]));
            if (hasDevicesRow)
            {
                // Devices table
                syncTemp.cleanTemplate(false);
                // The filter combines the node GUID and the category, for example Node = '<guid>'
                // AND Category = 'Devices'.
                syncTemp.setFilter("Node = '" + currentNodeID + "' AND Category = 'Devices'");
                syncTemp.setGridID("Devices" + i);
                syncTemp.setTableName("SynchronizationSummary");

                // Each addColumn passes a data column, a header text and a width. The three widths
                // here add up to 100 percent.
                syncTemp.addColumn("Type", "Devices", Unit.Percentage(70));
                syncTemp.addColumn("Added", "Added", Unit.Percentage(15));
                syncTemp.addColumn("Updated", "Updated", Unit.Percentage(15));

                // Devices rows are sorted by Type in ascending order. The Associations and
                // Warnings grids pass an empty sort string instead.
                SummaryHolder.Controls.Add(syncTemp.generateTable("Type ASC"));
            }
            if (hasAssociationsRow)
            {
                // Associations table
                syncTemp.cleanTemplate(false);
                syncTemp.setFilter("Node = '" + currentNodeID + "' AND Category = 'Associations'");
                syncTemp.setGridID("Associations" + i);
                syncTemp.setTableName("SynchronizationSummary");

                syncTemp.addColumn("Type", "Associations", Unit.Percentage(70));
                syncTemp.addColumn("Added", "Added", Unit.Percentage(15));
                syncTemp.addColumn("Updated", "Updated", Unit.Percentage(15));

                SummaryHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (hasWarningsSummary)
            {
                // Warnings
                syncTemp.cleanTemplate(false);
                // Only the node is filtered here, because this grid draws on WarningsSummary and
                // not on the categorised summary table.
                syncTemp.setFilter("Node = '" + currentNodeID + "'");
                syncTemp.setGridID("WarningSummary" + i);
                syncTemp.setTableName("WarningsSummary");

                syncTemp.addColumn("Category", "Warnings", Unit.Percentage(70));
                // The second column has an empty header text, so only the Warnings heading labels
                // this grid.
                syncTemp.addColumn("Value", "", Unit.Percentage(30));

                SummaryHolder.Controls.Add(syncTemp.generateTable(""));
            }
            // Add new line after each summary collection
            if(hasRows)
                SummaryHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }

        // Licensing summary
        SummaryHolder.Controls.Add(syncTemp.buildHeader("Licensing Summary"));
        // Licensing is one grid for the whole report, built after the node loop. Its empty filter
        // lets every row through.
        syncTemp.cleanTemplate(false);
        syncTemp.setFilter("");
        syncTemp.setGridID("LicensingSummary");
        syncTemp.setTableName("LicensingSummary");

        syncTemp.addColumn("Type", "License Type", Unit.Percentage(60));
        syncTemp.addColumn("Added", "Total Added", Unit.Percentage(20));
        syncTemp.addColumn("Remaining", "Remaining", Unit.Percentage(20));

        SummaryHolder.Controls.Add(syncTemp.generateTable(""));
        // The licence warning goes to a separate holder, SummaryWarningHolder, and is added only
        // when the first loop set exceededLicenses.
        SummaryHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        // If the employees exceeded
        if (exceededLicenses)
            SummaryWarningHolder.Controls.Add(syncTemp.buildLiteral("<font style=\"font-size:10pt;\">WARNING: You have exceeded the number of employee licenses you currently own.  This may be because the Synchronization and Validation tool created a new employee ID for each new agent ID. To resolve this problem<ul type=\"circle\"><li>Clear the This employee will be tracked in real-time and reporting check box, or</li><li>Delete the employee IDs not in use and associate employees with multiple agent IDs, or</li><li>Contact your Elderix Channel Partner to purchase more employee licenses</li></ul></font>"));
    }

    /// <summary>
    /// Counts agent rows by the modification code in column 5 and builds up to three grids (added,
    /// updated and deleted) under one Agents header. Codes other than the three AdUpDel values are
    /// not counted.
    /// </summary>
    private void GenerateAgentDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.Tables["Agent"].Rows)
        {
            // The cast requires column 5 to hold a boxed int. The case labels are the AdUpDel
            // values cast in the same way.
            switch ((int)row.ItemArray[5])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        // Nothing at all, not even the Agents header, is added when no row carries one of the
        // three codes.
        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            // The columns are added once here and shared by all three grids. Only the filter and
            // the grid ID change between the generateTable calls below.
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("Agent");

            syncTemp.addColumn("NodeName", "Media server", Unit.Percentage(10));
            syncTemp.addColumn("AgentID", "Agent ID", Unit.Percentage(10));
            syncTemp.addColumn("Reporting", "Reporting Number", Unit.Percentage(10));
            syncTemp.addColumn("FirstName", "First Name", Unit.Percentage(10));
            syncTemp.addColumn("LastName", "Last Name", Unit.Percentage(10));
            syncTemp.addColumn("FailOver", "Fail over media server", Unit.Percentage(10));
            syncTemp.addColumn("IsHotDesking", "Is Hot Desking", Unit.Percentage(10));
            syncTemp.addColumn("PushFlagID", "Read/Write", Unit.Percentage(10));
            syncTemp.addColumn("Identity", "Identity", Unit.Percentage(10));
            // Ten columns at 10 percent each fill the full width.
            syncTemp.addColumn("OperationTime", "Operation time", Unit.Percentage(10));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Agents"));
            if (numAdd > 0)
            {
                // The filter compares Modification with the numeric code in quotes. The grid ID
                // appends the enum member's name, giving AgentGridAdded.
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                syncTemp.setGridID("AgentGrid" + AdUpDel.Added);
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("AgentGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("AgentGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            // A single break closes the whole Agents section.
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Same three-grid pattern as the agent tables, with the modification code read from column 7
    /// of the Queue rows.
    /// </summary>
    private void GenerateQueueDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.Tables["Queue"].Rows)
        {
            switch ((int)row.ItemArray[7])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("Queue");

            // Nine columns whose widths add up to 100 percent.
            syncTemp.addColumn("NodeName", "Media server", Unit.Percentage(12));
            syncTemp.addColumn("Name", "Name", Unit.Percentage(12)); 
            syncTemp.addColumn("QDialable", "Dialable number", Unit.Percentage(12));
            syncTemp.addColumn("Reporting", "Reporting number", Unit.Percentage(12));
            syncTemp.addColumn("Priority", "Priority", Unit.Percentage(10));
            syncTemp.addColumn("Interflow", "Interflow priority", Unit.Percentage(12));
            syncTemp.addColumn("PushFlagID", "Read/Write", Unit.Percentage(10));
            syncTemp.addColumn("Identity", "Identity", Unit.Percentage(10));
            syncTemp.addColumn("OperationTime", "Operation time", Unit.Percentage(10));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Queues"));
            if (numAdd > 0)
            {
                // Here the code is appended without quotes. The grid IDs become QueueDetailsAdded,
                // QueueDetailsUpdated and QueueDetailsDeleted.
                syncTemp.setFilter("Modification = " + (int)AdUpDel.Added);
                syncTemp.setGridID("QueueDetails" + AdUpDel.Added);
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setFilter("Modification = " + (int)AdUpDel.Updated);
                syncTemp.setGridID("QueueDetails" + AdUpDel.Updated);
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setFilter("Modification = " + (int)AdUpDel.Deleted);
                syncTemp.setGridID("QueueDetails" + AdUpDel.Deleted);
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Agent group rows carry their modification code in column 4. Otherwise this follows the same
    /// layout as the agent tables.
    /// </summary>
    private void GenerateAgentGroupDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.Tables["AgentGroup"].Rows)
        {
            switch ((int)row.ItemArray[4])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("AgentGroup");

            // The widths 18, 18, 18, 16, 10, 10 and 10 add up to 100 percent.
            syncTemp.addColumn("NodeName", "Media server", Unit.Percentage(18));
            syncTemp.addColumn("Name", "Name", Unit.Percentage(18));
            syncTemp.addColumn("AGDialable", "Agent Group ID", Unit.Percentage(18));
            syncTemp.addColumn("Reporting", "Reporting number", Unit.Percentage(16));
            syncTemp.addColumn("PushFlagID", "Read/Write", Unit.Percentage(10));
            syncTemp.addColumn("Identity", "Identity", Unit.Percentage(10));
            syncTemp.addColumn("OperationTime", "Operation time", Unit.Percentage(10));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Agent Groups"));
            if (numAdd > 0)
            {
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                syncTemp.setGridID("AgentGroupGrid" + AdUpDel.Added);
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("AgentGroupGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("AgentGroupGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }

    }

    /// <summary>
    /// Extension rows carry their modification code in column 3 and are shown in three columns.
    /// </summary>
    private void GenerateExtensionDetailsTables()
    {
        int numUpd=0, numAdd=0, numDel=0;
        foreach (DataRow row in ds.Tables["Extension"].Rows)
        {
            switch ((int)row.ItemArray[3])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if(numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("Extension");

            syncTemp.addColumn("NodeName", "Media server", Unit.Percentage(20));
            syncTemp.addColumn("Reporting", "Reporting number", Unit.Percentage(40));
            syncTemp.addColumn("FailOver", "Fail over media server", Unit.Percentage(40));
            
            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Extensions"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("ExtensionGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("ExtensionGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("ExtensionGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Trunk rows carry their modification code in column 2 and are shown in two columns, node and
    /// reporting number.
    /// </summary>
    private void GenerateTrunkDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.Tables["Trunk"].Rows)
        {
            switch ((int)row.ItemArray[2])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("Trunk");

            syncTemp.addColumn("NodeName", "Media server", Unit.Percentage(40));
            syncTemp.addColumn("Reporting", "Reporting number", Unit.Percentage(60));
            
            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Trunks"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("TrunkGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("TrunkGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("TrunkGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Reads the typed TrunkGroup table directly, with the modification code in column 2. Page_Load
    /// calls it between the trunk and the trunk group member generators.
    /// </summary>
    private void GenerateTrunkGroupDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.TrunkGroup.Rows)
        {
            switch ((int)row.ItemArray[2])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("TrunkGroup");

            syncTemp.addColumn("NodeName", "Media server", Unit.Percentage(40));
            syncTemp.addColumn("Reporting", "Reporting number", Unit.Percentage(60));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Trunk groups"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("TrunkGroupGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("TrunkGroupGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("TrunkGroupGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Trunk group member rows have their code in column 2. They get five equal columns, starting
    /// with the association node rather than NodeName.
    /// </summary>
    private void GenerateTrunkGroupMembersDetailsTables()
    {
        int numUpd=0, numAdd=0, numDel=0;
        foreach (DataRow row in ds.TrunkGroupMember.Rows)
        {
            switch ((int)row.ItemArray[2])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("TrunkGroupMember");

            syncTemp.addColumn("AssociationNode", "Media Server", Unit.Percentage(20));
            syncTemp.addColumn("TrunkGroupName", "Trunk group name", Unit.Percentage(20));
            syncTemp.addColumn("TrunkNumber", "Trunk number", Unit.Percentage(20));
            syncTemp.addColumn("TrunkGroupNumber", "Trunk group number", Unit.Percentage(20));
            syncTemp.addColumn("PushFlagID", "Read/Write", Unit.Percentage(20));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Trunk group members"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("TrunkGroupMembersGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("TrunkGroupMembersGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("TrunkGroupMembersGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Agent-to-agent-group associations have their code in column 2. The grid IDs follow the
    /// pattern AgentToAgentGroupGridAdded.
    /// </summary>
    private void GenerateAgentToAgentGroupDetailsTables()
    {
        int numUpd=0, numAdd=0, numDel=0;
        foreach (DataRow row in ds.Tables["AgentToAgentGroupAssociation"].Rows)
        {
            switch ((int)row.ItemArray[2])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("AgentToAgentGroupAssociation");

            syncTemp.addColumn("AssociationNode", "Media Server", Unit.Percentage(20));
            syncTemp.addColumn("AgentGroupName", "Agent group name", Unit.Percentage(20));
            syncTemp.addColumn("AgentID", "Agent ID", Unit.Percentage(20));
            syncTemp.addColumn("AGDialable", "Agent group ID", Unit.Percentage(20));
            syncTemp.addColumn("PushFlagID", "Read/Write", Unit.Percentage(20));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Agent to Agent Group Associations"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("AgentToAgentGroupGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("AgentToAgentGroupGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("AgentToAgentGroupGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Agent-group-to-queue associations have their code in column 4. The first column shows the
    /// queue's node.
    /// </summary>
    private void GenerateAgentGroupToQueueDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.Tables["AgentGroupToQueueAssociation"].Rows)
        {
            switch ((int)row.ItemArray[4])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }

        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("AgentGroupToQueueAssociation");

            syncTemp.addColumn("QueueNode", "Media Server", Unit.Percentage(20));

            syncTemp.addColumn("QDialable", "Dialable number", Unit.Percentage(20));
            syncTemp.addColumn("AGDialable", "Agent group ID", Unit.Percentage(20));
            syncTemp.addColumn("AnswerByPosition", "Answer by position", Unit.Percentage(20));
            syncTemp.addColumn("PushFlagID", "Read/Write", Unit.Percentage(20));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Agent Group to Queue Associations"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("AgentGroupToQueueGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("AgentGroupToQueueGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("AgentGroupToQueueGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Employee rows have their code in column 4. This is the only detail grid without a media
    /// server column, and it uses four equal columns.
    /// </summary>
    private void GenerateEmployeeDetailsTables()
    {
        int numUpd = 0, numAdd = 0, numDel = 0;
        foreach (DataRow row in ds.Tables["Employee"].Rows)
        {
            switch ((int)row.ItemArray[4])
            {
                case (int)AdUpDel.Added:
                    numAdd++;
                    break;
                case (int)AdUpDel.Deleted:
                    numDel++;
                    break;
                case (int)AdUpDel.Updated:
                    numUpd++;
                    break;
            }
        }



        if (numAdd > 0 || numDel > 0 || numUpd > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setTableName("Employee");

            syncTemp.addColumn("Reporting", "Reporting number", Unit.Percentage(25));
            syncTemp.addColumn("FirstName", "First Name", Unit.Percentage(25));
            syncTemp.addColumn("LastName", "Last Name", Unit.Percentage(25));
            syncTemp.addColumn("IsRealtime", "Real-time user", Unit.Percentage(25));

            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Employees"));
            if (numAdd > 0)
            {
                syncTemp.setGridID("EmployeeGrid" + AdUpDel.Added);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Added + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Added"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numUpd > 0)
            {
                syncTemp.setGridID("EmployeeGrid" + AdUpDel.Updated);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Updated + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Updated"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            if (numDel > 0)
            {
                syncTemp.setGridID("EmployeeGrid" + AdUpDel.Deleted);
                syncTemp.setFilter("Modification = '" + (int)AdUpDel.Deleted + "'");
                SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Deleted"));
                SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
            }
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Builds one grid for each warning type that has at least one detail row, all under a single
    /// Warnings header. Detail rows are matched to types by comparing the GUID in column 0 of each
    /// table.
    /// </summary>
    private void GenerateWarningDetailsTables()
    {
        int numOfWarnings = ds.WarningType.Rows.Count;
        int total = 0;
        // rows[j] counts the detail rows of the j-th WarningType row. The grid loop below relies
        // on the same row order.
        int[] rows = new int[numOfWarnings];
        for (int i = 0; i < numOfWarnings; i++)
        {
            rows[i] = 0;
        }
        //determine if there is at least one occurrence of each warning
        foreach (DataRow row in ds.Tables["WarningDetail"].Rows)
        {
            // Each detail row is compared with every type. For example, with 3 types and 5 detail
            // rows all of the second type, rows ends as {0, 5, 0}.
            for (int i = ds.WarningType.Rows.Count, j = 0; j < i; j++)
                if ((Guid)row.ItemArray[0] == (Guid)ds.WarningType.Rows[j].ItemArray[0])
                    rows[j]++;

            // total counts every detail row, whether or not it matched a type, so the header can
            // appear even when no type grid follows.
            total++;
        }

        if (total > 0) // If there are warnings
        {
            SynchDetailHolder.Controls.Add(syncTemp.buildHeader("Warnings"));
            for (int i = 0; i < numOfWarnings; i++)
            {
                if (rows[i] > 0)
                {
                    Guid type = (Guid)ds.WarningType.Rows[i].ItemArray[0];
                    syncTemp.cleanTemplate(false);
                    syncTemp.setFilter("Type = '" + type + "'");
                    // Grid IDs use the type's index, for example WarningGrid1 for the second type.
                    syncTemp.setGridID("WarningGrid" + i);
                    syncTemp.setTableName("WarningDetail");

                    // The header of the first column is the type's name, taken from column 1 of
                    // WarningType.
                    syncTemp.addColumn("NodeName", (string)ds.Tables["WarningType"].Rows[i].ItemArray[1], Unit.Percentage(75));
                    syncTemp.addColumn("Value", "", Unit.Percentage(25));

                    SynchDetailHolder.Controls.Add(syncTemp.generateTable(""));
                }
            }
            // One break follows all the warning grids.
            SynchDetailHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// Renders validation results node by node. Each node gets a heading, then system-level grids
    /// per rule view, then device-level grids per rule view and rule, and a caution follows once at
    /// the end. Node GUIDs sit in column 3 of DeviceLevelViolations and in column 2 of
    /// SystemLevelViolations.
    /// </summary>
    private void GenerateViolationsSections()
    {
        for (int i = 0; i < numNodes; i++)
        {
            Guid currentNodeID = (Guid)ds.Nodes.Rows[i].ItemArray[0];

            // The device table is checked first. The system table is scanned only if no device row
            // matched this node.
            bool hasViolations = false;
            foreach (DataRow row in ds.DeviceLevelViolations.Rows)
            {
                if ((Guid)row.ItemArray[3] == currentNodeID)
                {
                    hasViolations = true;
                    break;
                }
            }
            if (!hasViolations)
            {
                foreach (DataRow row in ds.SystemLevelViolations.Rows)
                {
                    if ((Guid)row.ItemArray[2] == currentNodeID)
                    {
                        hasViolations = true;
                        break;
                    }
                }
            }
            if (hasViolations)
            {
                // The heading includes the node name from column 1 and carries the ValidResults
                // anchor that BuildHyperlinks links to.
                ValidResultHolder.Controls.Add(syncTemp.buildLiteral("<table border=\"0\" width=\"90%\"><tr><td width=\"10%\" style=\"text-align:left\"><a href=\"#top\"><h5>^ Top ^</h5></a></td><td width=\"80%\"><h2><a name=\"ValidResults\">Violations - " + ((DataRow)ds.Nodes.Rows[i]).ItemArray[1] + "</a></h2></td><td width=\"10%\"><a href=\"#top\"><h5>^ Top ^</h5></a></td></tr></table>"));
            }

            // Entered whenever the system table has any rows, even if none belong to this node. In
            // that case no grid is built and only the closing break is written.
            if (ds.SystemLevelViolations.Rows.Count > 0)
            {
                // Check whether system level violations not empty
                bool isViolations = false;
                foreach (DataRow row in ds.SystemLevelViolations.Rows)
                {
                    if ((Guid)row.ItemArray[2] == currentNodeID)
                    {
                        isViolations = true;
                        break;
                    }
                }

                // Add table
                if (isViolations)
                {
                    // Add System Level Label
                    ValidResultHolder.Controls.Add(syncTemp.buildHeader("System Level Violations"));
                }
                // Cache the number of rows in the table
                int[] rows = new int[ds.SystemLevelRuleViews.Rows.Count];
                // rows[j] will count this node's violations under the j-th system rule view.
                for (int j = 0; j < (int)ds.SystemLevelRuleViews.Rows.Count; j++)
                {
                    rows[j] = 0;
                }
                foreach (DataRow row in ds.SystemLevelViolations.Rows)
                {
                    // Only this node's rows are counted. Column 3 of a violation holds its rule
                    // view GUID, which is compared with column 0 of each SystemLevelRuleViews row.
                    if ((Guid)row.ItemArray[2] == currentNodeID)
                    {
                        //determine if there is at least one occurrence of each rule
                        for (int j = ds.SystemLevelRuleViews.Rows.Count, k = 0; k < j; k++)
                            if ((Guid)((DataRow)ds.SystemLevelRuleViews[k]).ItemArray[0] == (Guid)row.ItemArray[3])
                                rows[k]++;
                    }
                }
                // Grids follow the row order of SystemLevelRuleViews, and only views with a count
                // above zero get one.
                for (int j = 0; j < (int)ds.SystemLevelRuleViews.Rows.Count; j++)
                {
                    if (rows[j] > 0)
                    {
                        Guid systemRuleView = (Guid)ds.SystemLevelRuleViews.Rows[j].ItemArray[0];

                        syncTemp.cleanTemplate(false);
                        // The filter keys on both node and view. The grid ID joins the two
                        // indexes, so node 0 with view 3 gives SysLvlVio03.
                        syncTemp.setFilter("FKNode = '" + currentNodeID + "' AND FKView = '" + systemRuleView + "'");
                        syncTemp.setGridID("SysLvlVio" + i + j);
                        syncTemp.setTableName("SystemLevelViolations");

                        // The header of the first column is the rule view's name, taken from
                        // column 1.
                        syncTemp.addColumn("FieldName", (string)ds.SystemLevelRuleViews.Rows[j].ItemArray[1], Unit.Percentage(70));
                        syncTemp.addColumn("RecommendedValue", "Recommended", Unit.Percentage(15));
                        syncTemp.addColumn("DetectedValue", "Detected", Unit.Percentage(15));

                        ValidResultHolder.Controls.Add(syncTemp.generateTable(""));
                    }
                }

                ValidResultHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
            }


            if (ds.DeviceLevelViolations.Rows.Count > 0)
            {
                // Check whether device level violations not empty
                bool noViolations = false;
                // noViolations is set to true when any row's column 3 matches this node, and only
                // then is the device section built.
                foreach (DataRow row in ds.DeviceLevelViolations.Rows)
                {
                    if ((Guid)row.ItemArray[3] == currentNodeID)
                    {
                        noViolations = true;
                        break;
                    }
                }

                // Add table
                if (noViolations)
                {
                    ValidResultHolder.Controls.Add(syncTemp.buildHeader("Device Level Violations"));

                    // rows1 is indexed by rule view and rows by rule, and both start at zero.
                    int numOfRuleViews = ds.DeviceLevelRuleViews.Rows.Count;
                    int numOfRules = ds.DeviceLevelRules.Rows.Count;

                    // Cache the number of rows in the table
                    int[] rows1 = new int[numOfRuleViews];
                    int[] rows = new int[numOfRules];
                    zeroArray(rows1);
                    zeroArray(rows);

                    //determine if there is at least one occurrence of each rule
                    foreach (DataRow row in ds.DeviceLevelViolations.Rows)
                    {
                        // Counts this node's violations per rule view by comparing column 4 with
                        // column 0 of each rule view.
                        if ((Guid)row.ItemArray[3] == currentNodeID)
                        {
                            for (int j = 0; j < numOfRuleViews; j++)
                                if ((Guid)row.ItemArray[4] == (Guid)ds.DeviceLevelRuleViews.Rows[j].ItemArray[0])
                                    rows1[j]++;
                        }
                    }

                    // Show the results
                    for (int j = 0; j < numOfRuleViews; j++)
                    {
                        if (rows1[j] > 0)
                        {
                            // rule view id
                            Guid ruleView = (Guid)ds.DeviceLevelRuleViews.Rows[j].ItemArray[0];
                            // Writes one header for each rule view that has at least one match,
                            // titled with the view's name from column 1.
                            ValidResultHolder.Controls.Add(syncTemp.buildHeader((string)ds.DeviceLevelRuleViews.Rows[j].ItemArray[1]));
                            // rows is reused for every rule view, so it is reset here. Without the
                            // reset, counts from an earlier view would build grids for rules that
                            // have no rows under this view.
                            zeroArray(rows);

                            //determine if there is at least one occurrence of a rule with the rule view
                            foreach (DataRow row in ds.DeviceLevelViolations.Rows)
                            {
                                for (int k = 0; k < numOfRules; k++)
                                {
                                    // A row counts for rule k only when its view, its rule (column
                                    // 0) and its node all match.
                                    if (((Guid)row.ItemArray[4] == ruleView) && ((Guid)row.ItemArray[0] == (Guid)ds.DeviceLevelRules.Rows[k].ItemArray[0]) && (Guid)row.ItemArray[3] == currentNodeID)
                                        rows[k]++;
                                }
                            }

                            // Rules are visited in table order, and a grid is built only for rules
                            // counted under this view.
                            for (int k = 0; k < numOfRules; k++)
                            {
                                if (rows[k] > 0)
                                {
                                    Guid ruleGuid = (Guid)ds.DeviceLevelRules.Rows[k].ItemArray[0];

                                    syncTemp.cleanTemplate(false);
                                    // The three-part filter narrows the grid to one node, one view
                                    // and one rule. The grid ID set next joins the three indexes,
                                    // for example DeviceViolationsSub012 for node 0, view 1 and
                                    // rule 2.
                                    syncTemp.setFilter("FKNode = '" + currentNodeID + "' AND FKView = '" + ruleView + "' AND FKRule = '" + ruleGuid + "'");
                                    // need to accommodate for multiple device level rules sections
                                    syncTemp.setGridID("DeviceViolationsSub" + i + j + k);
                                    syncTemp.setTableName("DeviceLevelViolations");

                                    // The rule's name from column 1 heads the device column.
                                    syncTemp.addColumn("DeviceID", (string)ds.DeviceLevelRules.Rows[k].ItemArray[1], Unit.Percentage(50));
                                    syncTemp.addColumn("RecommendedValue", "Expected Value", Unit.Percentage(25));
                                    syncTemp.addColumn("DetectedValue", "Detected Value", Unit.Percentage(25));

                                    ValidResultHolder.Controls.Add(syncTemp.generateTable(""));
                                }
                            }
                        }
                    }
                }
                // This break is written whenever the device table has rows, mirroring the system
                // section.
                ValidResultHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
            }
        }

        // The caution tests the two whole tables rather than a single node, so it appears once
        // after all nodes.
        if (ds.SystemLevelViolations.Rows.Count > 0 || ds.DeviceLevelViolations.Rows.Count > 0)
        {
            ValidResultsWarningHolder.Controls.Add(syncTemp.buildLiteral("<font style=\"font-size:10pt;\">CAUTION: Invalid settings have been detected in your telephone system. These settings may impact the functionality of Contact Center Management, Call Accounting, and/or Intelligent Queue.</font>"));
            ValidResultsWarningHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    /// <summary>
    /// A single grid listing every ReportErrors row through an empty filter. It is reached only in
    /// the error layout.
    /// </summary>
    private void GenerateReportErrorsSections()
    {
        if (ds.ReportErrors.Rows.Count > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setFilter("");
            syncTemp.setGridID("ReportErrors");
            syncTemp.setTableName("ReportErrors");

            syncTemp.addColumn("Error", "Description", Unit.Percentage(100));

            ReportErrorsHolder.Controls.Add(syncTemp.generateTable(""));
        }
    }

    /// <summary>
    /// Used in both layouts. It adds a break after its grid, which the errors section does not.
    /// </summary>
    private void GenerateReportWarningsSections()
    {
        if (ds.ReportWarnings.Rows.Count > 0)
        {
            syncTemp.cleanTemplate(false);
            syncTemp.setFilter("");
            syncTemp.setGridID("ReportWarnings");
            syncTemp.setTableName("ReportWarnings");

            syncTemp.addColumn("Warning", "Description", Unit.Percentage(100));

            ReportWarningsHolder.Controls.Add(syncTemp.generateTable(""));
            ReportWarningsHolder.Controls.Add(syncTemp.buildLiteral("<br>"));
        }
    }

    #endregion Tables Generating Methods

    /// <summary>
    /// Fills a new SyncData from the file &lt;SyncDir&gt;\&lt;name&gt;.xml. Both paths are resolved
    /// with Path.GetFullPath before the prefix test, so a name such as ..\other resolves outside
    /// the directory and the request ends in HTTP 404 instead of a read.
    /// </summary>
    private void LoadXmlData(string filename)
    {
        // A fresh set is created on every call, so nothing from an earlier load remains.
        ds = new SyncData();
        string baseDir = Path.GetFullPath(Common.SyncDir + "\\");
        string fullPath = Path.GetFullPath(Common.SyncDir + "\\" + filename + ".xml");
        // The comparison ignores case. Because baseDir ends with a separator, a sibling directory
        // whose name starts with the same text does not pass.
        if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(404, "Synchronization report not found.");
        }
        // ReadXml loads the file into the typed tables. A missing or malformed file surfaces as an
        // exception from this call.
        ds.ReadXml(fullPath);
    }

    /// <summary>
    /// Sets every element to 0 and leaves an empty array unchanged. It resets counter arrays that
    /// are reused across loop passes.
    /// </summary>
    private static void zeroArray(int[] arr)
    {
        for (int i = arr.Length, j = 0; j < i; j++)
        {
            arr[j] = 0;
        }
    }
}
