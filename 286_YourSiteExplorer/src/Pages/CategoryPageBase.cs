/*
 * Hosts a grid page that lists the entities of one category and runs its life cycle. The
 * constructor builds a background worker, a full-size loading panel and a data-source timer, and
 * puts the grid into edit mode. LoadState applies filter and sort to the collection, starts the
 * worker with the UI culture and turns off editing controls for read-only sections. PageShown ends
 * the edit mode. Refresh calls ResetState, PageLoad, erases the data, then calls LoadState and
 * Activate and reapplies any search or filter. Paste and open-in-new-window act on the clipboard
 * and on the grid's current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Windows.Forms.Controls;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class CategoryPageBase : DesignModeUserControl, IEntityPage, IUniqueID
    {
        private const string OpenContextMenuItemName = "OpenContextMenuItem";
        private const int RowHeightIndex = 1;

        /// <summary>
        /// ThreadStatic gives each thread its own slot, so a thread sees null here until code on
        /// that thread assigns a painter.
        /// </summary>
        [ThreadStatic]
        private static Syncfusion.Windows.Forms.IconPaint iconPainter;

        #region Shared constants

        protected const string cFileSyncColumn = "FileSyncStatus";
        protected const string UTCConverter = "UTCConverter";

        #endregion

        /// <summary>
        /// Auto-reset: each Set releases one waiting thread and then the handle closes again.
        /// ResetState and Activate both signal it, so a waiter is not left blocked when the page is
        /// reset or reactivated.
        /// </summary>
        private readonly EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        protected System.Timers.Timer mDataSourceChangedTimer;
        private BackgroundWorker mBackgroundWorker;
        /// <summary>
        /// Both this field and mDataSourceChangedTimer are left for derived pages; the timer is
        /// created by initializeDataSourceChangedTimer in the constructor.
        /// </summary>
        protected GridColumnDescriptorCollection mLicensedColumnDescriptionCollection;
        private readonly LoadingStatusPanel mLoadingStatusPanel;
        private IBusinessObjectContainer m_categoryContainer;
        protected IEntityCollection m_collection;
        protected OrderByInfo m_defaultOrderByInfo;
        private bool m_gridWasEmptyBeforeAdd;
        private bool m_pagingcontrol;
        protected bool m_skipSelectionReset;
        protected PagingControl pagingControl;

        private System.ComponentModel.IContainer components;
        protected InformationDisplayControl informationBarControl;
        protected Panel panelContentContainer;
        protected GroupingFilteredList groupingFilteredList;
        protected System.Windows.Forms.ToolStripMenuItem openInNewWindowToolStripMenuItem;
        protected ToolStripMenuItem columnOptionsToolStripMenuItem;
        private ContextMenuStrip gridContextMenuStrip;
        private ToolStripMenuItem autosizeColumnHeadersToolStripMenuItem;
        private ToolStripMenuItem headerRowHeightToolStripMenuItem;
        private ToolStripMenuItem columnWidthsToolStripMenuItem;
        private ToolStripMenuItem headerRowHeightAndColumnWidthsToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;

        private List<InvalidCell> m_InvalidCells = new List<InvalidCell>();
        /// <summary>
        /// Caches group captions by key; Refresh empties it so captions are rebuilt against the
        /// reloaded data.
        /// </summary>
        protected Dictionary<string, string> m_cachedGroupCaptions = new Dictionary<string, string>();
        protected int m_currentPage = 1;
        private bool m_fillLastColumn = true;
        protected KryptonHeader kryptonHeader;
        /// <summary>
        /// IDs of entities added since the last reset; ResetState clears the list.
        /// </summary>
        private List<Guid> m_newItems = new List<Guid>();
        private List<string> m_standardColumns = new List<string>();

        public CategoryPageBase()
        {
            InitializeComponent();
            // The loading panel fills the whole control and is brought to the front, so it covers
            // the grid until the background load finishes.
            mLoadingStatusPanel = new LoadingStatusPanel(Resources.Loading)
            {
                ProgressBar =
                {
                    Style = ProgressBarStyle.Marquee,
                    Visible = true
                }
            };
            Controls.Add(mLoadingStatusPanel);
            mLoadingStatusPanel.Dock = DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();

            // Gives the open item a fixed name so it can be found in the menu's items by that
            // name.
            openInNewWindowToolStripMenuItem.Name = OpenContextMenuItemName;

            // The worker is created here for the first load. LoadState swaps in a new one when
            // this one is still busy.
            mBackgroundWorker = new BackgroundWorker();
            mBackgroundWorker.DoWork += mBackgroundWorkerOnDoWork;
            mBackgroundWorker.RunWorkerCompleted += mBackgroundWorkerOnRunWorkerCompleted;
            mBackgroundWorker.WorkerSupportsCancellation = true;
            mBackgroundWorker.WorkerReportsProgress = true;

            initializeDataSourceChangedTimer();

            groupingFilteredList.Grid.ContextMenuStrip = gridContextMenuStrip;

            // The grid and the paging control stay in edit mode from construction until PageShown
            // calls EndEdit(true). Changes made during loading are batched until then.
            groupingFilteredList.BeginEdit();
            if (pagingControl != null)
            {
                pagingControl.BeginEdit();
            }

            // Column sorting in the grid is reported to OnSortedColumnsChanged.
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changed += OnSortedColumnsChanged;
        }
        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GridWasEmptyBeforeAdd
        {
            get => m_gridWasEmptyBeforeAdd;
            set => m_gridWasEmptyBeforeAdd = value;
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<InvalidCell> InvalidCells
        {
            get => m_InvalidCells;
            set => m_InvalidCells = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OrderByInfo DefaultOrderByInfo
        {
            get => m_defaultOrderByInfo;
            set => m_defaultOrderByInfo = value;
        }

        public virtual GroupingFilteredList GroupingFilteredList => groupingFilteredList;

        public bool FillLastColumn
        {
            get => m_fillLastColumn;
            set => m_fillLastColumn = value;
        }

        public GridColSizeHelper ColumnSizeHelper { get; private set; }

        public List<string> StandardColumns
        {
            get => m_standardColumns;
            set => m_standardColumns = value;
        }

        public virtual EventWaitHandle WaitHandle => waitHandle;

        /// <summary>
        /// Cast throws InvalidCastException if any selected item is not an IEntity. Each
        /// enumeration asks the grid again for its selection.
        /// </summary>
        public IEnumerable<IEntity> Selected => groupingFilteredList.GetAllSelectedItems().Cast<IEntity>();

        /// <summary>
        /// Setting this to true builds the paging control. Setting it to false only changes the
        /// flag and leaves an existing paging control in place.
        /// </summary>
        [DefaultValue(typeof(bool), "False")]
        public bool UsePagingControl
        {
            get => m_pagingcontrol;
            set
            {
                m_pagingcontrol = value;
                if (m_pagingcontrol)
                {
                    InitialzePagingControl();
                }
            }
        }

        #endregion

        /// <summary>
        /// Null when no container is set or the container is not a Category; LoadState checks for
        /// null before using the section checks.
        /// </summary>
        public YourSiteExplorer.ObjectModel.Types.Category DataSource => DataSourceContainer as YourSiteExplorer.ObjectModel.Types.Category;

        [DefaultValue(true)]
        public bool HeaderVisible
        {
            get => kryptonHeader.Visible;
            set => kryptonHeader.Visible = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BindingSuspended { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<WhereInfo> SearchAndFilterWhereClause { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumns { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsProcessingSelectedRecords { get; set; }

        #region IEntityPage Members

        /// <summary>
        ///     Occurs when is refreshed.
        /// </summary>
        public event EventHandler Refreshed;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsClosing { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PageIsDirty { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded { get; set; }

        public virtual DisplayLayout PageLayout => DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IBusinessObjectContainer DataSourceContainer
        {
            get => m_categoryContainer;
            // Old handlers are detached before the field changes and new ones attached after.
            // Events from a replaced container then no longer reach this page, and the header is
            // redrawn for the new one.
            set
            {
                unhookContainerEvents();
                m_categoryContainer = value;
                hookContainerEvents();
                updateHeader();
            }
        }

        public bool SupressDataSourceChangedHandle { get; set; }

        /// <summary>
        ///     Load the entity page with relevant information.
        /// </summary>
        public virtual void LoadState()
        {
            // Kept true for the whole load and reset in the finally block, even after a
            // communication error.
            BindingSuspended = true;
            try
            {
                ColumnSizeHelper = new GridColSizeHelper();

                App.ShowLoadingProgress(null, new ShowLoadingProgressEventArgs());
                if (m_collection != null)
                {
                    // Name ascending is stored as the default order on every load; the search
                    // filter and any column sort chosen by the user are then applied to the
                    // collection.
                    m_defaultOrderByInfo = new OrderByInfo(m_collection.GetChildPropertyInfoByName("Name"), ListSortDirection.Ascending);

                    m_collection.Where(SearchAndFilterWhereClause);
                    if (ColumnSortOrderByColumns != null && ColumnSortOrderByColumns.Any())
                    {
                        m_collection.OrderBy(ColumnSortOrderByColumns);
                    }
                }

                // RunWorkerAsync throws while a BackgroundWorker is busy, and CancelAsync only
                // requests a stop. So a fresh worker with the same handlers replaces the running
                // one, and the old one finishes on its own.
                if (mBackgroundWorker.IsBusy)
                {
                    mBackgroundWorker.CancelAsync();
                    mBackgroundWorker = PageUtil.CreateBackgroundWorker(mBackgroundWorkerOnDoWork, mBackgroundWorkerOnRunWorkerCompleted);
                }

                InvalidCells.Clear();

                // The grid is set up and the loading panel shown before the worker starts, so the
                // panel covers the grid while the data loads. The UI culture is handed to the
                // worker because the worker thread does not take it from this thread.
                InitializeGrid();
                ShowLoadingPanel();
                mBackgroundWorker.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
                HeaderVisible = false;
                hookEvents();
                IsLoaded = true;

#pragma warning disable 618
                // Warning 618 (use of obsolete members) is suppressed for this block. The
                // read-only checks run only when the container is a Category and pick the rule by
                // the category's section.
                if (DataSource != null)
                {
                    if (DataSource.Section.ID == App.EnterpriseSectionIdentifier)
                    {
                        if (App.EnterpriseReadOnlyEnabled)
                        {
                            ExecuteReadOnlyHiding();
                        }
                    }
                    else if ((DataSource.Section.ID == App.DeviceSectionIdentifier ||
                             DataSource.Section.ID == App.CallAccountingSectionIdentifier ||
                             (DataSource.Section.ID == App.CCSSectionIdentifier && App.WfsNoAccessEnabled)))
                    {
                        if (App.DeviceReadOnlyEnabled)
                        {
                            ExecuteReadOnlyHiding();
                        }
                        else if ((DataSource.ID == App.AgentCategoryIdentifier ||
                                DataSource.ID == App.AgentGroupCategoryIdentifier) &&
                                App.IsBusinessReporterWithHistoricalMediaServer)
                        {
                            ExecuteReadOnlyHiding();
                        }
                    }
                    else if (DataSource.Section.ID == App.IntelligentQueueSectionIdentifier)
                    {
                        // The three VWM flags are tried in order and the first match hides
                        // editing. The extension-only supervisor case is reached only when none of
                        // them matched.
                        if (App.VwmPortCallflowDeviceReadOnlyEnabled &&
                            App.c_VwmDevicesControlledByPortCallflowFlag.Contains(DataSource.ID))
                        {
                            ExecuteReadOnlyHiding();
                        }
                        else if (App.VwmDeviceReadOnlyEnabled &&
                            App.c_VwmDevicesControlledByDeviceFlag.Contains(DataSource.ID))
                        {
                            ExecuteReadOnlyHiding();
                        }
                        else if (App.VwmPromptDeviceReadOnlyEnabled &&
                            App.c_VwmDevicesControlledByPromptFlag.Contains(DataSource.ID))
                        {
                            ExecuteReadOnlyHiding();
                        }
                        else if (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.ExtensionOnly)
                        {
                            // Extension-only supervisors may still edit existing extensions but
                            // cannot add, delete, import, set up quickly or record.
                            if (!App.VwmDeviceReadOnlyEnabled && DataSource.ID == App.ExtensionCategoryIdentifier)
                            {
                                groupingFilteredList.ShowAddButton = false;
                                groupingFilteredList.ShowDeleteButton = false;
                                groupingFilteredList.ShowEditButton = true;
                                groupingFilteredList.ShowImportButton = false;
                                groupingFilteredList.EnableQuickSetup = false;
                                groupingFilteredList.EnableImportButton = false;
                                groupingFilteredList.ShowRecordingButton = false;
                            }
                        }
                    }
                    // Export is turned off for every page that has a Category data source,
                    // whatever its section.
                    groupingFilteredList.EnableExportButton = false;
                }
#pragma warning restore 618
            }
            catch (EndpointNotFoundException excep)
            {
                // Only endpoint failures are caught here: the error is logged and shown to the
                // user. Any other exception propagates after BindingSuspended is reset.
                var strBuilder = new StringBuilder();
                strBuilder.AppendLine(Resources.ErrorCommunication);
                strBuilder.AppendLine(excep.Message);
                Logger.Log(Level.Error, "RunWorkerCompleted {0}", excep);
                MessageBox.Show(strBuilder.ToString(), Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                BindingSuspended = false;
            }
        }

        private void ShowLoadingPanel()
        {
            mLoadingStatusPanel.Visible = true;
            mLoadingStatusPanel.BringToFront();
        }

        /// <summary>
        ///     Activate the entity page.
        /// </summary>
        public virtual void PageShown()
        {
            groupingFilteredList.EndEdit(true);
            if (pagingControl != null)
            {
                pagingControl.EndEdit(true);
            }
        }

        /// <summary>
        ///     Reset the state of the entity page.
        /// </summary>
        public virtual void ResetState()
        {
            BindingSuspended = true;

            // Stopping the timer keeps a pending data-source-changed tick from running against a
            // page that is being reset.
            if (mDataSourceChangedTimer != null)
            {
                mDataSourceChangedTimer.Stop();
            }

            // Releases one thread waiting on the handle before events are unhooked.
            waitHandle.Set();

            unhookEvents();

            m_newItems.Clear();

            BindingSuspended = false;
        }

        public virtual void Activate()
        {
            if (pagingControl != null)
            {
                // The paging control is taken out, given the current filter-bar and paging-bar
                // options from App.Options, and added back to the controls.
                Controls.Remove(pagingControl);
                pagingControl.ShowFilterByBar = App.Options.FilterBar;
                pagingControl.ShowPagingBar = App.Options.PagingBar;
                Controls.Add(pagingControl);
            }

            waitHandle.Set();
        }

        public override void Refresh()
        {
            // Order matters: ResetState unhooks events first, so erasing the data below does not
            // reach handlers. LoadState then rehooks them and restarts the load.
            ResetState();
            PageLoad();
            m_cachedGroupCaptions.Clear();

            var entityCollection = DataSourceContainer.DataSource as IEntityCollection;
            if (entityCollection != null)
            {
                // Agent group pages also drop all saved agent page state before their collection
                // is erased.
                if (this is AgentGroupCategoryPage)
                {
                    App.RemoveAllAgentPageStateInfo();
                }
                // Entity collections are erased with EraseAll; any other data source is emptied
                // with Clear.
                entityCollection.EraseAll();
            }
            else
            {
                DataSourceContainer.DataSource.Clear();
            }

            // Unbinding the grid before LoadState stops it from showing the erased collection
            // while the new load runs.
            groupingFilteredList.Grid.DataSource = null;
            LoadState();
            Activate();
            SetGridToMode(App.Options.DisplayLayout);
            PageIsDirty = false;

            // An active search is run again first; otherwise a non-empty paging filter is
            // reapplied by clicking it. At most one of the two runs.
            if (groupingFilteredList.IsSearchActive())
            {
                groupingFilteredList.ExecuteSearch();
            }
            else if (pagingControl != null && !string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                pagingControl.PerformClick(pagingControl.CurrentFilterString);
            }

            App.RefreshingTabs(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empty hook for derived pages, called by Refresh after the reset and before the data is
        /// erased.
        /// </summary>
        public virtual void PageLoad()
        {
        }
        #endregion

        #region IUniqueID Members

        /// <summary>
        ///     Gets Unique ID for the entity.
        /// </summary>
        public virtual Guid ID => Guid.Empty;

        /// <summary>
        /// Returns early when the page is closing or disposed, or has no container. Otherwise it
        /// looks up the tab whose ID matches the container and hides that tab's loading panel;
        /// errors are logged, not thrown.
        /// </summary>
        public virtual void SelectFirstRecord()
        {
            if (IsClosing || IsDisposed)
            {
                return;
            }

            try
            {
                if (DataSourceContainer == null)
                {
                    return;
                }
                Tab tab = App.Tabs.FindByID(DataSourceContainer.ID);
                tab?.HidePageLoadingStatusPanel();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Error trying to select first record. {0}", exception);
            }
        }
        #endregion

        public event EventHandler<EventArgs> ForceSelectedRecordsChanged;

        public event EventHandler<Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlKeyPressEventArgs> StandardCategoryPageTabCaught;

        public event EventHandler<OpeningEntityInNewWindowEventArgs> OpeningEntityInNewWindow;
        public event EventHandler<OpenedEntityInNewWindowEventArgs> OpenedEntityInNewWindow;

        public event EventHandler<EventArgs> AddedEntity;
        /// <summary>
        /// The AddedEntity event is raised after the grid's add-row click has run.
        /// </summary>
        public void AddRow()
        {
            groupingFilteredList.PerformAddRowClick();
            OnAddedEntity(this, EventArgs.Empty);
        }

        public virtual void ChangeLoadout()
        {
            // nothing by default.  
        }

        /// <summary>
        /// Hides the four audit columns (creator, last modifier and their times) by removing them
        /// from the visible columns.
        /// </summary>
        public void RemoveTimeUserFields()
        {
            groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("CreatedBy");
            groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("LastModifiedBy");
            groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("Created");
            groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("LastModified");
        }

        /// <summary>
        /// For each selected row, the ID column is used to look up the container. Lookups that are
        /// not a BusinessObjectContainer are skipped, and a handler may cancel the open through the
        /// event args.
        /// </summary>
        public virtual void OpenEntityInNewWindow()
        {
            foreach (SelectedRecord selectedRecord in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var entityId = (Guid)selectedRecord.Record.GetValue("ID");
                var businessObjectContainer = App.BusinessObjectContainers.FindByID(entityId) as BusinessObjectContainer;
                if (businessObjectContainer != null)
                {
                    var eventArgs = new OpeningEntityInNewWindowEventArgs(businessObjectContainer);
                    OnOpeningEntityInNewWindow(this, eventArgs);
                    if (!eventArgs.Cancel)
                    {
                        // The finally block hides the progress indicator even if Show throws. The
                        // opened event is raised only after a successful show.
                        try
                        {
                            App.ShowLoadingProgress(this, new ShowLoadingProgressEventArgs($"{Resources.Loading}...{businessObjectContainer.Name}"));
                            businessObjectContainer.Show();
                        }
                        finally
                        {
                            App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
                        }


                        OnOpenedEntityInNewWindow(this, new OpenedEntityInNewWindowEventArgs(businessObjectContainer));
                    }
                }
            }

            // When the loop finishes, the selection is cleared and listeners are told the selected
            // records changed.
            groupingFilteredList.Grid.Table.SelectedRecords.Clear();
            OnForceSelectedRecordsChanged(this, new EventArgs());
        }

        /// <summary>
        /// Returns false when pasting one more media server would exceed the licence count. Only
        /// non-historical servers of the matching kind in the current data source are counted. With
        /// 3 SIP licences and 3 non-historical SIP servers, 3 &lt; 4 gives false; with 2 servers, 3
        /// &lt; 3 is false, so the paste is allowed. SIP servers are checked before the general
        /// media server branch, and all other entities return true.
        /// </summary>
        private bool ValidateIfMediaServer(IEntity copy, IEntityCollection currentDataSource)
        {
            if (copy is SIPMediaServer)
            {
                var mediasServers = currentDataSource.Where(entity => entity is SIPMediaServer && !((SIPMediaServer)entity).IsHistorical).ToList();
                if (App.LicenseInfo.TotalSIPMediaServerLicenses < (mediasServers.Count + 1))
                {
                    return false;
                }
            }
            else if (copy is MediaServerBase)
            {
                var mediasServers = currentDataSource.Where(entity => entity is VoiceMediaServerBase && !((VoiceMediaServerBase)entity).IsHistorical).ToList();
                if (App.LicenseInfo.TotalVoiceMediaServerLicenses < (mediasServers.Count + 1))
                {
                    return false;
                }
            }

            return true;
        }

        public void PerformPaste()
        {
            try
            {
                IDataObject copyData = Clipboard.GetDataObject();
                if (copyData != null)
                {
                    // Clears the existing selection and checks first, so the later Validate call
                    // on Selected covers only what the paste selects.
                    groupingFilteredList.ClearAllSelectedAndCheckedRecords();

                    // Entity copies are read from the custom "copyItems" clipboard format. When
                    // there are none, the clipboard's plain text is tried as delimited rows.
                    var copyItems = copyData.GetData("copyItems") as List<IEntity>;
                    var currentDataSource = groupingFilteredList.Grid.DataSource as IEntityCollection;
                    if (copyItems != null && copyItems.Count > 0)
                    {
                        FilterIfSiteBasedSecurity(ref copyItems);

                        // Each clipboard item is duplicated with Copy, so the clipboard list
                        // itself is never added. ListWired is cleared on each copy before it is
                        // added.
                        foreach (IEntity copiedEntity in copyItems.Select(copiedItem => copiedItem.Copy()))
                        {
                            copiedEntity.ListWired = false;

                            // A licence failure stops the loop at that item; copies added earlier
                            // in the same paste stay in the data source.
                            if (!ValidateIfMediaServer(copiedEntity, currentDataSource))
                            {
                                Logger.Log(Level.Exception, Resources.ErrorFriendlyMediaServerLicenseViolation);
                                MessageBox.Show(this, Resources.ErrorMSLicenseViolationMsg, Resources.ErrorMSLicenseViolationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            DataSourceContainer.DataSource.Add(copiedEntity);
                            groupingFilteredList.SetActiveRecord(0);
                        }
                    }
                    else
                    {
                        var textFormat = Clipboard.GetDataObject().GetData(DataFormats.StringFormat) as string;

                        if (!string.IsNullOrEmpty(textFormat))
                        {
                            // Text counts as a table only if it has a CRLF line break and a tab or
                            // comma. Tab wins when both are present: "a,b\tc\r\n" is split on
                            // tabs, and "a,b\r\n" on commas.
                            bool containsTabDeliminatedText = textFormat.Contains("\r\n") && (textFormat.Contains("\t") || textFormat.Contains(","));
                            if (containsTabDeliminatedText)
                            {
                                char delimiter = char.Parse(",");
                                if (textFormat.Contains("\t"))
                                {
                                    delimiter = char.Parse("\t");
                                }

                                using (var reader = new System.IO.StringReader(textFormat))
                                {
                                    // Each visible column, in display order, is mapped to its
                                    // MappingName, so pasted fields fill those properties in
                                    // order. Duplicates are skipped and rows are imported for the
                                    // client's associated site.
                                    m_collection.ImportFromCSV(
                                        groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Cast<GridVisibleColumnDescriptor>()
                                            .Select(col => groupingFilteredList.Grid.TableDescriptor.Columns[col.Name].MappingName)
                                            .ToArray(), reader, delimiter, ImportDuplicatesAction.Skip, ClientContext.AssociatedSite, false);
                                }
                            }
                        }
                    }
                }

                // Runs validation on every selected entity after either paste path.
                Selected.ForEach(entity => entity.Validate());
            }
            catch (Exception exception)
            {
                // Any exception from clipboard access, copying or import is logged and shown as an
                // incompatible-paste message instead of being thrown.
                Logger.Log(Level.Exception, "Friendly warning: User attempted to paste items into a destination that is not compatible! Exception:{0}", exception);
                MessageBox.Show(this, Resources.UnableToPasteErrorMessageContent, Resources.UnableToPasteErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With site-based security on, only items whose SiteRefId equals
        /// ClientContext.AssociatedSite are kept; when AssociatedSite is Guid.Empty every item is
        /// kept. Because of ref, the caller's variable is set to the new filtered list and the
        /// original list is left unchanged.
        /// </summary>
        private static void FilterIfSiteBasedSecurity(ref List<IEntity> copyItems)
        {
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                copyItems = copyItems.Where(entity => ((entity.SiteRefId == ClientContext.AssociatedSite) || (ClientContext.AssociatedSite == Guid.Empty))).ToList();
            }
        }
    }
}
