/*
 * Shows agents in a paged, grouped grid built on CategoryPageBase. LoadState and ResetState give
 * the base a fresh AgentCollection, InitializeGrid sets up columns and search once, and
 * InitializeCustomCellModels attaches lookup browse cells to the employee, media server, COS, COR
 * and gateway reference columns. Group captions for the employee and media server columns are
 * built from lookup names and cached in m_cachedGroupCaptions, which OnDataSourceChanged clears on
 * refresh or when one of those three properties changes. Context menu items flip IsActive or
 * IsMitaiEnabled on the selected agents, and import and export run through a warning prompt, the
 * ImportCSV dialog or a CsvHelper writer.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using System.IO;
using System.Globalization;
using CsvHelper;
using YourSiteExplorer.ObjectModel.Types;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Grid page for Agent records; the rows live in the base's m_collection, which is replaced by
    /// an empty AgentCollection whenever state is loaded or reset.
    /// </summary>
    public class AgentCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Holds the designer-created components and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer holder for the four agent menu items; InitializeContextMenu adds the same items
        /// to GridContextMenu, and a ToolStripItem added to another strip leaves its old owner.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip extendedContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem markDeviceInactiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markDeviceActiveToolStripMenuItem;
        /// <summary>
        /// Panel around mnuImport; it hides itself when focus leaves it, through the handlers wired
        /// in hookEvents.
        /// </summary>
        private System.Windows.Forms.Panel pnlImportOptions;
        private System.Windows.Forms.MenuStrip mnuImport;
        /// <summary>
        /// Runs the base insert-or-update import without the warning prompt.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuItemInsertUpdate;
        /// <summary>
        /// Opens ImportCSV with the update-only mode forced.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuItemUpdateOnly;
        private System.Windows.Forms.ToolStripMenuItem enableMitaiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableMitaiToolStripMenuItem;

        /// <summary>
        /// Designer setup comes first so groupingFilteredList exists before its export event is
        /// subscribed; that subscription is made here, not in hookEvents, so unhookEvents never
        /// removes it.
        /// </summary>
        public AgentCategoryPage()
        {
            InitializeComponent();

            // Default grid order is last name ascending.
            this.m_defaultOrderByInfo = new OrderByInfo(Agent.Properties.LastName, ListSortDirection.Ascending);
            groupingFilteredList.ExportClicked += GroupingFilteredListExportClicked;
        }

        /// <summary>
        /// Binding is suspended and the empty AgentCollection is installed before base.LoadState,
        /// so the base loads into an agent collection rather than a previous one.
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;
            m_collection = new AgentCollection();

            base.LoadState();

            // Set again after the base call, so last-name ascending is the default in place when
            // LoadState returns.
            this.m_defaultOrderByInfo = new OrderByInfo(Agent.Properties.LastName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Swaps in a new empty collection before the base reset runs on it.
        /// </summary>
        public override void ResetState()
        {
            this.m_collection = new AgentCollection();
            base.ResetState();
        }

        /// <summary>
        /// Toolbar buttons are switched on before base.PageLoad so the base sees them as set.
        /// </summary>
        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = true;
            groupingFilteredList.ShowExportButton = true;
            groupingFilteredList.ShowFilterDropDown = true;
            base.PageLoad();
        }

        /// <summary>
        /// Page identity; also passed to ImportCSV.Initialize for the update-only import.
        /// </summary>
        public override Guid ID
        {
            get { return ObjectModel.App.AgentCategoryIdentifier; }
        }

        /// <summary>
        /// Initialize Grid's properties.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Column setup runs only once: if the page is already loaded or the grid is already
            // bound, adding columns and search columns again is skipped.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // BeginUpdate is paired with EndUpdate in the finally block so grid drawing resumes
            // even if column setup throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                // Search Columns
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["FirstName"]);
                // Text search covers first name, last name and the Reporting column.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["LastName"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                // UI Controls
                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;

                // Grid Name
                (groupingFilteredList.Grid.TableDescriptor).Name = Properties.Resources.Agent;

                // With the SIPCC license, the add button is hidden, so rows cannot be added from
                // the toolbar.
                if (App.LicenseInfo.IsLicensedForSIPCC)
                {
                    groupingFilteredList.ShowAddButton = false;
                }
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Each call binds an Agent reference ID column to a browse-button cell whose model gets
        /// its values from a lookup list, plus dialog info naming the title and the columns shown
        /// when browsing.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            // The employee browse dialog lists Reporting, first name and last name.
            AddLookupBrowseButtonCell(
                Agent.Properties.EmployeeRefId.Name,
                "EmployeeLookup",
                new LookupBrowseButtonCellModel<EmployeeCollection, Employee>(
                    groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<EmployeeCollection>,
                    Agent.Properties.EmployeeRefId.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectEmployeeTitle,
                    new[]
                    {
                        Employee.Properties.Reporting.Name,
                        Employee.Properties.FirstName.Name,
                        Employee.Properties.LastName.Name

                    }));

            // The two media server lambdas below capture this local, so they use the collection
            // reference fetched here rather than reading MediaServersAll again.
            MediaServerCollection whereIsDeviceMediaOnly = LookUpManager.MediaServersAll;

            AddLookupBrowseButtonCell(
                Agent.Properties.MediaServerRefId.Name,
                "MediaServerLookup",
                new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(
                    groupingFilteredList.Grid.TableModel,
                    () => LookupManagerEx.GetLookupValueList<MediaServerCollection>(whereIsDeviceMediaOnly),
                    Agent.Properties.MediaServerRefId.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectMediaServerTitle,
                    new[]
                    {
                        MediaServerBase.Properties.Name.Name
                    }));

            // Shares the full media server list with the primary column, but
            // OnBrowseButtonCellButtonClicked replaces the dialog data for this column before it
            // opens.
            AddLookupBrowseButtonCell(
               Agent.Properties.FailOverMediaServerRefId.Name,
               "FailOverMediaServerLookup",
               new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(
                   groupingFilteredList.Grid.TableModel,
                   () => LookupManagerEx.GetLookupValueList<MediaServerCollection>(whereIsDeviceMediaOnly),
                   Agent.Properties.FailOverMediaServerRefId.Name),
               new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectFailOverMediaServerTitle,
                   new[]
                    {
                        MediaServerBase.Properties.Name.Name
                    }));

            // COS and COR cells follow the same pattern, each listing only the Name column.
            AddLookupBrowseButtonCell(
                Agent.Properties.CosRefID.Name,
                "COSLookup",
                new LookupBrowseButtonCellModel<COSCollection, COS>(
                    groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<COSCollection>,
                    Agent.Properties.CosRefID.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectCOSTitle,
                    new[]
                    {
                        COS.Properties.Name.Name
                    }));

            AddLookupBrowseButtonCell(
                Agent.Properties.CorRefID.Name,
                "CORLookup",
                new LookupBrowseButtonCellModel<CORCollection, COR>(
                    groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<CORCollection>,
                    Agent.Properties.CorRefID.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectCORTitle,
                    new[]
                    {
                        COR.Properties.Name.Name
                    }));

            // Gateway cell uses its own collection type but reuses the media server dialog title.
            AddLookupBrowseButtonCell(
                Agent.Properties.GatewayMediaServerRefId.Name,
                "GatewayMediaServerLookup",
                new LookupBrowseButtonCellModel<GatewayMediaServerCollection, GatewayMediaServer>(
                    groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<GatewayMediaServerCollection>,
                    Agent.Properties.GatewayMediaServerRefId.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectMediaServerTitle,
                    new[]
                    {
                        GatewayMediaServer.Properties.Name.Name
                    }));

        }

        /// <summary>
        /// Narrows the choice list only for the failover media server cell, then always calls the
        /// base so the base opens the dialog with the replaced data source.
        /// </summary>
        protected override void OnBrowseButtonCellButtonClicked(object sender, ButtonEditCellClickedEventArgs e)
        {
            var gridTableCellStyleInfo = groupingFilteredList.Grid.TableModel[e.RowIndex, e.ColIndex];
            var record = groupingFilteredList.Grid.Table.CurrentRecord;
            // The current record is cast straight to Agent, so this handler expects the grid to
            // hold agents.
            var currentAgent = (Agent)record.GetData();

            // The as-cast yields null for any other cell model, such as the COS or employee cells,
            // which leaves them untouched.
            var link = gridTableCellStyleInfo.CellModel as LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>;

            IMediaServer currentMediaServer = currentAgent.GetMediaServerLookupValue();

            // The primary and failover media server cells share one generic model type, so the
            // bound property name is what picks out failover.
            if ((link != null) && (link.BoundPropertyName.Equals(Agent.Properties.FailOverMediaServerRefId.Name)))
            {
                MediaServerCollection whereCollection;

                // Example: an existing agent whose primary server is CallatorMCWin2008Server gets
                // only servers in the same cluster that pass WhereIsCallator5000Only; a new agent,
                // one with no primary server, or any other type gets every server whose
                // IsHistorical is false.
                if (!currentAgent.IsNew && (currentMediaServer != null) && (currentMediaServer.MediaServerType == NodeTypes.CallatorMCWin2008Server))
                {
                    whereCollection = new MediaServerCollection()
                        .Where(MediaServerBase.Properties.ClusterNameRefId, currentMediaServer.ClusterNameRefId)
                        .WhereIsCallator5000Only();
                }
                else
                {
                    whereCollection = new MediaServerCollection()
                        .Where(MediaServerBase.Properties.IsHistorical, false);
                }

                e.BrowseDialog.GroupingFilteredpagedList.DataSource = whereCollection;
            }

            base.OnBrowseButtonCellButtonClicked(sender, e);
        }

        /// <summary>
        /// Replaces the caption text for groups on MediaServerRefId, FailOverMediaServerRefId or
        /// EmployeeRefId with a header, a resolved name and a row count; other captions keep the
        /// base styling.
        /// </summary>
        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);

            if ((e.TableCellIdentity.TableCellType == GridTableCellType.CaptionSection)
                && (e.TableCellIdentity.GroupedColumn != null))
            {

                if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals
                        ("MediaServerRefId")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals
                           ("FailOverMediaServerRefId")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals
                           ("EmployeeRefId"))
                {
                    var caption = ((GridCaptionSection) e.TableCellIdentity.DisplayElement);
                    // The key joins the mapping name with the group's IDs, so equal values grouped
                    // under different columns get separate cache entries.
                    var cacheKey = string.Format("{0}:{1}", e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName,
                        e.TableCellIdentity.DisplayElement.ParentGroup.UniqueGroupIdsToString());

                    string groupCaption;

                    if (m_cachedGroupCaptions.TryGetValue(cacheKey, out groupCaption))
                    {
                        e.Style.Text = groupCaption;
                    }
                    else
                    {
                        // The group value is read from the group's first record, since every
                        // record in a group shares it; the unboxing cast requires the stored value
                        // to be a Guid.
                        Guid groupedById = (Guid) caption.ParentGroup.GetFirstRecord()
                            .GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);


                        var name = string.Empty;

                        var mappingName = e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName;

                        if (mappingName.Equals("MediaServerRefId") || mappingName.Equals("FailOverMediaServerRefId"))
                        {
                            var value = LookUpManager.MediaServersAll.FirstOrDefault(ms => ms.ID.Equals(groupedById));
                            // An ID with no matching media server, such as Guid.Empty for an
                            // unassigned agent, is shown as the NotAssigned resource text.
                            name = value == null ? Properties.Resources.NotAssigned : value.Name;
                        }
                        else if (mappingName.Equals("EmployeeRefId"))
                        {
                            var value = LookupManagerEx
                                .GetLookupValueList<EmployeeCollection>()
                                .FirstOrDefault(emp => emp.ID.Equals(groupedById));
                            name = value == null ? Properties.Resources.NotAssigned : value.Name;
                        }

                        // Example: header "Media Server", name "MS1" and three child rows give
                        // "Media Server: MS1 - 3" followed by the Agents resource text; exactly
                        // one row uses the Agent text instead.
                        e.Style.Text = string.Format("{0}: {1} - {2} {3}",
                            e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name]
                                .HeaderText,
                            name,
                            caption.ParentGroup.GetChildCount(),
                            caption.ParentGroup.GetChildCount() == 1 ? Properties.Resources.Agent : Properties.Resources.Agents);

                        // Add is reached only after TryGetValue missed, so the key is new here.
                        m_cachedGroupCaptions.Add(cacheKey, e.Style.Text);
                    }

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Appends the four agent items to the grid's context menu after the base items.
        /// </summary>
        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            GridContextMenu.Items.AddRange(new ToolStripItem[]
                                           {
                                               markDeviceInactiveToolStripMenuItem,
                                               markDeviceActiveToolStripMenuItem,
                                               enableMitaiToolStripMenuItem,
                                               disableMitaiToolStripMenuItem
                                           });
        }

        /// <summary>
        /// Exactly one item of each pair is shown, according to the current record's IsActive and
        /// IsMitaiEnabled; with no current record, or a non-Agent one, visibility stays as last
        /// set.
        /// </summary>
        protected override void GridContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            base.GridContextMenuStripOpening(sender, e);

            if (groupingFilteredList.Grid.Table.CurrentRecord != null)
            {
                if (groupingFilteredList.Grid.Table.CurrentRecord.GetData() is Agent anAgent)
                {
                    markDeviceInactiveToolStripMenuItem.Visible = anAgent.IsActive;
                    markDeviceActiveToolStripMenuItem.Visible = !anAgent.IsActive;
                    enableMitaiToolStripMenuItem.Visible = !anAgent.IsMitaiEnabled;
                    disableMitaiToolStripMenuItem.Visible = anAgent.IsMitaiEnabled;
                }
            }
        }

        /// <summary>
        /// Creates the agent and adds it to the data source before base.AddRowToGrid runs, so the
        /// base works with a row that already exists.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            var anAgent = Agent.New();
            anAgent.Name = string.Empty;

            // Populate the MasterAgentId to ID for new
            // agents.  This is done so that only one instrance of the number is created, rather than once when
            // new is called, and and another after this save.
            anAgent.MasterAgentRefId = anAgent.ID;
            DataSourceContainer.DataSource.Add(anAgent);

            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Keeps the caption cache in step with the data: any refresh, or an edit to one of the
        /// three grouped reference properties, discards every cached caption so the next paint
        /// rebuilds them.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if (e.ChangeType == ItemChangeType.Refresh)
            {
                m_cachedGroupCaptions.Clear();
            }

            if (e.ListChangedArgs != null
                && e.ListChangedArgs.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.ListChangedArgs.PropertyDescriptor.Name.Equals("EmployeeRefId")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("MediaServerRefId")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("FailOverMediaServerRefId"))
                {
                    m_cachedGroupCaptions.Clear();
                }
            }
        }

        /// <summary>
        /// Picks the delete confirmation text from the selected agents before the base shows it;
        /// agents with no media server are skipped.
        /// </summary>
        protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs e)
        {
            bool deleteInMedia = false;
            bool deleteInMediaSync = false;
            foreach (SelectedRecord selectedRow in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var anAgent = selectedRow.Record.GetData() as Agent;
                if ((anAgent != null)
                    && (anAgent.MediaServerRefId != Guid.Empty))
                {
                    var mediaServer = LookupManagerEx.GetMediaServerBaseLookupList()
                       .Where(ms => ms.ID.Equals(anAgent.MediaServerRefId))
                       .FirstOrDefault();

                    NodeTypes mediaServerType = mediaServer.MediaServerType;

                    // Once any selected agent's media server has sync enabled this flag stays true
                    // for the rest of the loop.
                    deleteInMediaSync |= MediaSyncUtil.SyncEnabledFor(mediaServer);

                    // The test reads the accumulated flag, so an agent is checked for media
                    // presence once any earlier or current server had sync enabled.
                    if (deleteInMediaSync)
                    {
                        if ((mediaServerType == NodeTypes.CallatorMCWin2008Server)
                            || (mediaServerType == NodeTypes.NortelCSWin2008Server))
                        {
                            // Only an agent that exists on a Callator or Nortel 2008 server sets
                            // deleteInMedia; the loop then stops because the message is already
                            // decided.
                            if (anAgent.ExistsOnMediaServer)
                            {
                                deleteInMedia = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Either flag switches the prompt to the ConfirmDeleteFrom3300 text; otherwise the
            // base default text is kept.
            if (deleteInMedia | deleteInMediaSync)
            {
                e.MessageBoxArgs.Text = Properties.Resources.ConfirmDeleteFrom3300;
            }

            base.OnGroupingFilteredListQueryConfirmDelete(sender, e);
        }

        /// <summary>
        /// Shows the agent import warning first; Cancel ends the import and OK continues into the
        /// base import.
        /// </summary>
        protected override void groupingFilteredList_ImportClicked(object sender, EventArgs e)
        {
            DialogResult localEvent = MessageBox.Show(Properties.Resources.WarningMCCAgentImportNotAllowed, Properties.Resources.AgentImport, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            if (localEvent == DialogResult.OK)
            {
                base.groupingFilteredList_ImportClicked(sender, e);
            }
        }

        /// <summary>
        /// Changes IsActive on each selected Agent object; non-Agent records are skipped and
        /// nothing is saved here.
        /// </summary>
        private void markDeviceInactiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (SelectedRecord selectedRow in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var anAgent = selectedRow.Record.GetData() as Agent;
                if (anAgent != null)
                {
                    anAgent.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Same as the inactive handler but sets IsActive to true.
        /// </summary>
        private void markDeviceActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (SelectedRecord selectedRow in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var anAgent = selectedRow.Record.GetData() as Agent;
                if (anAgent != null)
                {
                    anAgent.IsActive = true;
                }
            }
        }

        private void enableMitaiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleMitai(true);
        }

        private void disableMitaiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleMitai(false);
        }

        /// <summary>
        /// Sets IsMitaiEnabled to the given value on each selected Agent; records whose data is not
        /// an Agent are skipped.
        /// </summary>
        private void toggleMitai(bool toggle)
        {
            foreach (SelectedRecord selectedRow in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var anAgent = selectedRow.Record.GetData() as Agent;
                if (anAgent != null)
                {
                    anAgent.IsMitaiEnabled = toggle;
                }
            }
        }

        /// <summary>
        /// Leave and LostFocus both hide the panel, covering focus moving inside the form and focus
        /// leaving the control.
        /// </summary>
        private void pnlImportOptions_Leave(object sender, EventArgs e)
        {
            pnlImportOptions.Visible = false;
        }

        private void pnlImportOptions_LostFocus(object sender, EventArgs e)
        {
            pnlImportOptions.Visible = false;
        }

        /// <summary>
        /// Calls the base import directly, bypassing this class's override, so the warning prompt
        /// is not shown on this path.
        /// </summary>
        private void mnuItemInsertUpdate_Click_1(object sender, EventArgs e)
        {
            base.groupingFilteredList_ImportClicked(sender, e);
        }

        /// <summary>
        /// Runs the update-only import against the licensed column descriptions, the page
        /// collection and the page ID.
        /// </summary>
        private void mnuItemUpdateOnly_Click_1(object sender, EventArgs e)
        {
            ImportCSV dialog = new ImportCSV { HideOptionsAndForceUpdateOnly = true };
            dialog.Initialize(mLicensedColumnDescriptionCollection, m_collection, ID);

            DialogResult dr = dialog.ShowDialog();

            // Only a confirmed import resets the search so the grid reloads the changed agents.
            if (dr == DialogResult.OK)
            {
                PerformSearchReset();
            }
        }

        /// <summary>
        /// Exports only the selected rows; with nothing selected the list stays empty but the save
        /// dialog still opens.
        /// </summary>
        private void GroupingFilteredListExportClicked(object sender, EventArgs e)
        {
            List<CsvExportAgent> selectedAgents = new List<CsvExportAgent>();

            foreach (SelectedRecord selectedRow in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var anAgent = selectedRow.Record.GetData() as Agent;
                if (anAgent != null)
                {
                    // Each agent is wrapped in CsvExportAgent, whose shape CsvExportAgentMap maps
                    // to CSV columns.
                    CsvExportAgent thisExport = new CsvExportAgent(anAgent);
                    selectedAgents.Add(thisExport);
                }
            }

            // Suggests agent.csv and filters the dialog to .csv files.
            var saveFileDialog = new SaveFileDialog
            {
                FileName = "agent.csv"
            };
            saveFileDialog.Filter = @"CSV (Comma delimited) (*.csv)|*.csv";
            saveFileDialog.Title = @"Save Agents";
            var dialogResult = saveFileDialog.ShowDialog(App.ApplicationContext.MainForm);
            if (dialogResult == DialogResult.OK)
            {
                // The using blocks flush and close the file before the success message is shown,
                // so the message follows a completed write.
                using (var writer = new StreamWriter(saveFileDialog.FileName))
                using (CsvWriter csvFile = new global::CsvHelper.CsvWriter(writer, CultureInfo.InvariantCulture))
                {
                    csvFile.Context.RegisterClassMap<CsvExportAgentMap>();
                    csvFile.WriteRecords(selectedAgents);
                }

                MessageBox.Show(string.Format(Properties.Resources.FileExportedSuccessfully,
                    saveFileDialog.FileName), Properties.Resources.FileExportedSuccessfullyCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Adds the panel's focus handlers before the base hooks its own; unhookEvents removes the
        /// same pair, so the two methods must stay in step or handlers would be added twice.
        /// </summary>
        protected override void hookEvents()
        {
            pnlImportOptions.LostFocus += pnlImportOptions_LostFocus;
            pnlImportOptions.Leave += pnlImportOptions_Leave;
            base.hookEvents();
        }

        /// <summary>
        /// Removes exactly the handlers hookEvents added, then lets the base unhook its own.
        /// </summary>
        protected override void unhookEvents()
        {
            pnlImportOptions.LostFocus -= pnlImportOptions_LostFocus;
            pnlImportOptions.Leave -= pnlImportOptions_Leave;
            base.unhookEvents();
        }

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose call, then lets the base
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentCategoryPage));
            this.extendedContextMenuStrip = new ContextMenuStrip(this.components);
            this.markDeviceInactiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markDeviceActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlImportOptions = new System.Windows.Forms.Panel();
            this.mnuImport = new System.Windows.Forms.MenuStrip();
            this.mnuItemInsertUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemUpdateOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.enableMitaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableMitaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.extendedContextMenuStrip.SuspendLayout();
            this.pnlImportOptions.SuspendLayout();
            this.mnuImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.pnlImportOptions);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.pnlImportOptions, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.groupingFilteredList, 0);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.ShowSearchToolBar = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // extendedContextMenuStrip
            // 
            resources.ApplyResources(this.extendedContextMenuStrip, "extendedContextMenuStrip");
            this.extendedContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markDeviceInactiveToolStripMenuItem,
            this.markDeviceActiveToolStripMenuItem,
            this.enableMitaiToolStripMenuItem,
            this.disableMitaiToolStripMenuItem});
            this.extendedContextMenuStrip.Name = "contextMenuStrip";
            this.extendedContextMenuStrip.Tag = "do not attach";
            // 
            // markDeviceInactiveToolStripMenuItem
            // 
            this.markDeviceInactiveToolStripMenuItem.Name = "markDeviceInactiveToolStripMenuItem";
            resources.ApplyResources(this.markDeviceInactiveToolStripMenuItem, "markDeviceInactiveToolStripMenuItem");
            this.markDeviceInactiveToolStripMenuItem.Click += new System.EventHandler(this.markDeviceInactiveToolStripMenuItem_Click);
            // 
            // markDeviceActiveToolStripMenuItem
            // 
            this.markDeviceActiveToolStripMenuItem.Name = "markDeviceActiveToolStripMenuItem";
            resources.ApplyResources(this.markDeviceActiveToolStripMenuItem, "markDeviceActiveToolStripMenuItem");
            this.markDeviceActiveToolStripMenuItem.Click += new System.EventHandler(this.markDeviceActiveToolStripMenuItem_Click);
            // 
            // pnlImportOptions
            // 
            this.pnlImportOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.pnlImportOptions, "pnlImportOptions");
            this.pnlImportOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlImportOptions.Controls.Add(this.mnuImport);
            this.pnlImportOptions.Name = "pnlImportOptions";
            // 
            // mnuImport
            // 
            resources.ApplyResources(this.mnuImport, "mnuImport");
            this.mnuImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemInsertUpdate,
            this.mnuItemUpdateOnly});
            this.mnuImport.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuImport.Name = "mnuImport";
            // 
            // mnuItemInsertUpdate
            // 
            this.mnuItemInsertUpdate.Checked = true;
            this.mnuItemInsertUpdate.CheckOnClick = true;
            this.mnuItemInsertUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.mnuItemInsertUpdate, "mnuItemInsertUpdate");
            this.mnuItemInsertUpdate.Name = "mnuItemInsertUpdate";
            this.mnuItemInsertUpdate.Click += new System.EventHandler(this.mnuItemInsertUpdate_Click_1);
            // 
            // mnuItemUpdateOnly
            // 
            this.mnuItemUpdateOnly.Checked = true;
            this.mnuItemUpdateOnly.CheckOnClick = true;
            this.mnuItemUpdateOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.mnuItemUpdateOnly, "mnuItemUpdateOnly");
            this.mnuItemUpdateOnly.Name = "mnuItemUpdateOnly";
            this.mnuItemUpdateOnly.Click += new System.EventHandler(this.mnuItemUpdateOnly_Click_1);
            // 
            // enableMitaiToolStripMenuItem
            // 
            this.enableMitaiToolStripMenuItem.Name = "enableMitaiToolStripMenuItem";
            resources.ApplyResources(this.enableMitaiToolStripMenuItem, "enableMitaiToolStripMenuItem");
            this.enableMitaiToolStripMenuItem.Click += new System.EventHandler(this.enableMitaiToolStripMenuItem_Click);
            // 
            // disableMitaiToolStripMenuItem
            // 
            this.disableMitaiToolStripMenuItem.Name = "disableMitaiToolStripMenuItem";
            resources.ApplyResources(this.disableMitaiToolStripMenuItem, "disableMitaiToolStripMenuItem");
            this.disableMitaiToolStripMenuItem.Click += new System.EventHandler(this.disableMitaiToolStripMenuItem_Click);
            // 
            // AgentCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "AgentCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.extendedContextMenuStrip.ResumeLayout(false);
            this.pnlImportOptions.ResumeLayout(false);
            this.pnlImportOptions.PerformLayout();
            this.mnuImport.ResumeLayout(false);
            this.mnuImport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
