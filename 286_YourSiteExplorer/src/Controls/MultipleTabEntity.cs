/*
 * Lets the user pick one entity from several entity collections, each shown as a checkbox grid on
 * its own tab, and lets a grid cell use that picker as its drop-down. On Load, MultipleTabEntity
 * builds one GroupingFilteredPagedList per collection in Entities, titles the tabs from TabTitles
 * and adds columns from ColumnEntityMap. A loading panel covers everything until every grid has
 * raised DataLoaded. Ticking a row in one tab unchecks the other tabs, the OK button follows
 * whether anything is ticked, and an Add row opens a property page whose saved entity takes
 * priority over ticked rows. TabGridCellModel and TabGridCellRenderer host the control in a cell
 * drop-down: OnInitialize pushes the cell's current queue id into SelectedValue, and closing with
 * OK or Clear writes the name from GetSelectedRecord into the cell and runs the callbacks given to
 * the model.
 */
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.ComponentModel;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using GridGroupingControl = Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl;
using GridModel = Syncfusion.Windows.Forms.Grid.GridModel;
using GridRangeInfo = Syncfusion.Windows.Forms.Grid.GridRangeInfo;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using System.Collections.Concurrent;
using System.Threading;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Entities, TabTitles and ColumnEntityMap are all read in TabUser_Load, so they must be
    /// assigned before the control is first shown.
    /// </summary>
    public class MultipleTabEntity : UserControl
    {
        #region  Fields & Properties

        /// <summary>
        /// Set once the Add dialog is confirmed, which makes GetSelectedRecord return
        /// SelectedEntity. ClearFields resets it, and so does ticking any row.
        /// </summary>
        private bool m_entityAdded;
        /// <summary>
        /// Backing value for SelectedValue. It stays stored even when no grid contains a matching
        /// ID.
        /// </summary>
        private Guid m_selectedValue = Guid.Empty;
        /// <summary>
        /// Keyed by the collection instances from Entities. It is null before Load and again after
        /// Unload; while it is null, SetSelectedValue and ClearFields do nothing.
        /// </summary>
        public ConcurrentDictionary<IEntityCollection, GroupingFilteredPagedList> m_entityGridMapping;
        /// <summary>
        /// Fallback result of GetSelectedRecord when nothing is added or ticked. Its Name is
        /// overwritten with the NotAssigned resource in the constructor, so a cleared cell shows
        /// that text.
        /// </summary>
        public IEntity EmptyEntity { get; private set; }
        /// <summary>
        /// Covers the control from Load until the last grid reports DataLoaded, then it is removed
        /// and disposed.
        /// </summary>
        private LoadingStatusPanel mLoadingStatusPanel;
        /// <summary>
        /// Number of DataLoaded reports, guarded by mLock_DataLoaded. It is never reset, so the
        /// panel is taken away only once, when the count first equals the number of Entities.
        /// </summary>
        private int m_dataLoaded = 0;
        private readonly object mLock_DataLoaded = new object();
        /// <summary>
        /// Media server ID to display name, filled on demand while cells are drawn. Misses are
        /// cached as NotAssigned, and nothing clears the cache during the control's life.
        /// </summary>
        private Dictionary<Guid, string> m_cacheMediaServer = new Dictionary<Guid, string>();

        /// <summary>
        ///Selected entity by user
        /// </summary> 
        private IEntity SelectedEntity;

        /// <summary>
        /// The setter unticks everything first. If the grids do not exist yet, the value is only
        /// stored, and grid_DataLoaded applies it after all tabs have loaded.
        /// </summary>
        public Guid SelectedValue
        {
            get { return m_selectedValue; }
            set
            {
                ClearFields();
                m_selectedValue = value;
                SetSelectedValue();
            }
        }

        public IEntityCollection[] Entities { get; set; }

        /// <summary>
        /// Read by position in step with Entities, so it needs at least as many entries as there
        /// are collections.
        /// </summary>
        public string[] TabTitles { get; set; }

        /// <summary>
        /// TabGridCellModel turns this on when it is given a clear action.
        /// </summary>
        public bool ShowClearButton
        {
            get { return buttonClear.Visible; }
            set { buttonClear.Visible = value; }
        }

        /// <summary>
        /// SetColumnDescriptor matches entries to collections by runtime type, but the AddRow
        /// handler indexes this map with the grid's own collection object.
        /// </summary>
        public Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> ColumnEntityMap { get; set; }

        /// <summary>
        /// Assigns titles to the existing tabs in order; tabTitles must have at least as many
        /// entries as there are tabs.
        /// </summary>
        private void SetTitleTabPages(string[] tabTitles)
        {
            int index_ = 0;
            foreach (TabPage tabPage in tabControl1.TabPages)
                tabPage.Text = tabTitles[index_++];
        }

        /// <summary>
        /// Walks the mapping in its enumeration order. The first grid whose data source has an item
        /// with ID equal to SelectedValue gets that item ticked and its tab selected. If none
        /// matches, nothing is ticked.
        /// </summary>
        private void SetSelectedValue()
        {
            if (m_entityGridMapping != null)
                foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
                    if (m_entityGridMapping[entity_].DataSource.Where(c => c.ID == SelectedValue).Count() > 0)
                    {
                        m_entityGridMapping[entity_].CheckEntity(SelectedValue);
                        tabControl1.SelectedTab = FindTab(m_entityGridMapping[entity_]);
                        return;
                    }
        }

        /// <summary>
        /// Works because Load gives each tab exactly one control, its grid. Returns null if the
        /// grid sits on no tab.
        /// </summary>
        private TabPage FindTab(GroupingFilteredPagedList groupingFilteredPagedList)
        {
            foreach (TabPage tabPage in tabControl1.TabPages)
                if (tabPage.Controls[0] == groupingFilteredPagedList)
                    return tabPage;
            return null;
        }

        public delegate void DelegateGridHandler(GroupingFilteredPagedList grid);

        /// <summary>
        /// Only grids whose collection has exactly the runtime type T (not a subclass) get a new T
        /// as their data source. The mapping key stays the old collection instance.
        /// </summary>
        public void SetDataSource<T, C>()
            where T : EntityCollection<T, C>, new()
            where C : Entity<C>
        {
            foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
            {
                if (entity_.GetType() == typeof(T))
                {
                    m_entityGridMapping[entity_].DataSource = new T();
                }
            }
        }

        /// <summary>
        ///Fields/ColumnsDescriptor to filter grid
        /// </summary>
        private void SetColumnDescriptor()
        {
            // For each grid, finds the first ColumnEntityMap entry of the same collection type,
            // then adds its named columns and wires its Add row. A grid with no matching entry
            // gets neither columns nor an Add handler.
            GroupingFilteredPagedList gridFiltered_ = null;
            foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
            {
                foreach (KeyValuePair<IEntityCollection, BrowseDualEntityCollectionDialogMember> columns_ in ColumnEntityMap)
                {
                    if (entity_.GetType() == columns_.Key.GetType())
                    {
                        //Prepare Grid -> Columns descriptor
                        gridFiltered_ = m_entityGridMapping[entity_];
                        // Subscribed here rather than in Load, so only grids that have a column
                        // entry can open the Add dialog.
                        gridFiltered_.GroupingFilteredList.AddRow += new EventHandler<jaltaRen.CustomControls.Types.AddRowEventArgs>(GroupingFilteredList_AddRow);
                        foreach (string name_ in ColumnEntityMap[columns_.Key].Name)
                        {
                            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor column_ = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
                            column_.MappingName = name_;
                            column_.Name = name_;
                            // Header text is the resource whose key is the column name.
                            column_.HeaderText = Properties.Resources.ResourceManager.GetString(name_);

                            // Field cells are read-only and disabled, so the only input a row
                            // takes is its checkbox.
                            column_.ReadOnly = true;
                            column_.Appearance.AnyRecordFieldCell.Enabled = false;

                            gridFiltered_.TableDescriptor.Columns.Add(column_);

                            // The media server column is left out of filtering: its cells hold a
                            // Guid, which is only swapped for a name when drawn.
                            if (name_ != cMediaServerColumn)
                                gridFiltered_.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(column_);

                            // Set on every column pass, always to the same value from the entry.
                            gridFiltered_.GroupingFilteredList.ShowAddButton = columns_.Value.ShowAdd;
                        }
                        // The break below stops after the first matching entry, so a collection
                        // type never receives columns twice.
                        gridFiltered_.PageSize = App.Options.PageSize;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a property page to create an entity of the current tab's kind and, on OK, makes
        /// that new entity the control's result.
        /// </summary>
        void GroupingFilteredList_AddRow(object sender, jaltaRen.CustomControls.Types.AddRowEventArgs e)
        {
            //Find current tab
            DataPageBase dataPage_ = null;
            IEntityCollection entity_ = null;
            // Single throws unless exactly one grid is parented by the selected tab, which holds
            // as long as each tab carries one grid.
            entity_ = m_entityGridMapping.Single(g => g.Value.Parent == tabControl1.SelectedTab).Key;

            //Get type of Entity according to collection 
            Type itemType = App.GetDefaultUIEditorTypeFor(ColumnEntityMap[entity_].Type);

            // When no editor type is registered, dataPage_ is still null when the code below runs.
            if (itemType != null)
            {
                var filter = ColumnEntityMap[entity_].Filter;

                //Get constructor of Entity
                var constructors = itemType.GetConstructors().Where(ctr => ctr.GetParameters().Count() == 1);

                // With a filter, the editor is first built with the filter's result as its only
                // constructor argument. If it has no such constructor, the MissingMethodException
                // is logged and the parameterless constructor is used.
                if (filter != null)
                {
                    var filterObject = filter.Invoke();
                    try
                    {
                        dataPage_ = Activator.CreateInstance(itemType, new object[] { filterObject }) as DataPageBase;
                    }
                    catch (MissingMethodException ex)
                    {
                        Logger.Log(ex);
                        dataPage_ = Activator.CreateInstance(itemType) as DataPageBase;
                    }
                }
                else
                    dataPage_ = Activator.CreateInstance(itemType) as DataPageBase;
            }
            // The page edits the Entity configured for this collection in ColumnEntityMap, wrapped
            // in a BusinessObjectContainer.
            dataPage_.DataSourceContainer = new BusinessObjectContainer(ColumnEntityMap[entity_].Entity);
            // The form is disposed when the dialog closes, whichever button the user pressed.
            using (PropertyForm form = new PropertyForm(dataPage_))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The saved object is kept after the form closes; GetSelectedRecord returns it
                    // until a row is ticked or the fields are cleared.
                    SelectedEntity = form.PropertyControl.DataSource;
                    m_entityAdded = true;
                    // EntityAdded is raised with the grid's sender and AddRow arguments, not with
                    // this control.
                    EventsHelper.Fire(EntityAdded, sender, e);
                }
            }
        }

        public IEntity GetSelectedRecord()
        {
            // After a record is added through the property page, it takes priority over any ticked
            // row. m_entityAdded is reset when the fields are cleared or another row is ticked.
            if (m_entityAdded)
                return SelectedEntity;

            // The grids are set to single select and tick changes clear the other tabs, so the
            // first grid with a checked ID holds the pick. Its row data is returned as an IEntity.
            foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
                if (m_entityGridMapping[entity_].CheckedEntities.Count > 0)
                    return ((Element)m_entityGridMapping[entity_].GetRecordFor(m_entityGridMapping[entity_].CheckedEntities[0])).GetData() as IEntity;

            // With nothing added or ticked, the result is EmptyEntity, which for the two- and
            // three-argument constructors is never null.
            return EmptyEntity;
        }

        public MultipleTabEntity()
        {
            // Used by the designer; the other constructors chain through it so the child controls
            // exist before fields are set.
            InitializeComponent();
        }

        public MultipleTabEntity(IEntityCollection[] entities, IEntity emptyEntity) : this()
        {
            Entities = entities;
            EmptyEntity = emptyEntity;
            // This changes the caller's object, not a copy.
            EmptyEntity.Name = Properties.Resources.NotAssigned;
        }

        public MultipleTabEntity(IEntityCollection[] entities, IEntity emptyEntity, Filter filter) : this(entities, emptyEntity)
        {
            // Stored only; Load and the column setup do not read it.
            m_filter = filter;
        }

        private Filter m_filter;

        #endregion

        #region  Control Events

        /// <summary>
        /// Loading user control (GroupingFilteredPageList) for Tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabUser_Load(object sender, EventArgs e)
        {
            // A new mapping is built on every Load, so each Load creates a fresh grid and tab per
            // collection.
            m_entityGridMapping = new ConcurrentDictionary<IEntityCollection, GroupingFilteredPagedList>();
            int index_ = 0;
            foreach (IEntityCollection entity_ in Entities)
            {
                GroupingFilteredPagedList gridFiltered_ = new GroupingFilteredPagedList();
                // Tick changes, load completion and cell drawing are routed back into this
                // control; Unload removes the same handlers.
                gridFiltered_.CheckedEntitiesChanged += new GroupingFilteredPagedList.CheckedChangedHandler(gridFiltered_CheckedEntitiesChanged);
                gridFiltered_.DataLoaded += new GroupingFilteredPagedList.SenderHandler(grid_DataLoaded);
                gridFiltered_.GroupingFilteredList.Grid.QueryCellStyleInfo += Grid_QueryCellStyleInfo;
                gridFiltered_.ShowCheckBoxes = true;
                gridFiltered_.SortByColumnName = "Name";
                gridFiltered_.HeaderVisible = false;
                // Ticks and row selection are kept in sync, and only one row per grid can be
                // chosen.
                gridFiltered_.SynchronizeSelectedAndCheckedRecords = true;
                gridFiltered_.AllowMultiSelect = false;
                gridFiltered_.DataSource = entity_;
                // If a collection appears twice in Entities, TryAdd keeps only the first grid in
                // the mapping, but a second tab is still added.
                m_entityGridMapping.TryAdd(entity_, gridFiltered_);
                /* Creating TabPage to include user control (GroupingFilteredPageList) */
                TabPage tab_ = new TabPage();
                // Titles come from TabTitles by position, e.g. the third collection takes
                // TabTitles[2].
                tab_.Text = TabTitles[index_++];
                gridFiltered_.Dock = DockStyle.Fill;
                tab_.Controls.Add(gridFiltered_);
                tabControl1.TabPages.Add(tab_);
            }
            // Columns can only be added after every grid is in the mapping.
            SetColumnDescriptor();

            // Docked over the whole control and brought to the front, so it hides the tabs while
            // the grids load.
            mLoadingStatusPanel = new LoadingStatusPanel();
            mLoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            this.Controls.Add(mLoadingStatusPanel);
            mLoadingStatusPanel.Dock = DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();
            mLoadingStatusPanel.BackColor = System.Drawing.Color.Transparent;

            // Nothing is ticked yet at this point, so this disables OK.
            ToggleOkButton();
        }


        /// <summary>
        /// Detaches and disposes every grid found in the mapping. A failure on one grid is logged
        /// and the loop goes on. The mapping is then set to null; the tab pages themselves are left
        /// in the tab control.
        /// </summary>
        public void Unload()
        {
            try
            {
                Logger.Log(Level.Info, "Cleanup of resources in {0} ({1})", this.Name, this.ToString());

                foreach (var entity in Entities)
                {
                    if (m_entityGridMapping.ContainsKey(entity))
                    {
                        GroupingFilteredPagedList grouping;
                        if (m_entityGridMapping.TryRemove(entity, out grouping) && grouping != null)
                        {
                            Logger.Log(Level.Info, "Remove GroupingFilteredPagedList with DataSource {0}", grouping.DataSource == null ? "null" : grouping.DataSource.GetType().Name);
                            try
                            {
                                grouping.CheckedEntitiesChanged -= new GroupingFilteredPagedList.CheckedChangedHandler(gridFiltered_CheckedEntitiesChanged);
                                grouping.DataLoaded -= new GroupingFilteredPagedList.SenderHandler(grid_DataLoaded);
                                grouping.GroupingFilteredList.Grid.QueryCellStyleInfo -= Grid_QueryCellStyleInfo;
                                // AddRow was only subscribed for grids with a column entry.
                                // Removing it from the others has no effect.
                                grouping.GroupingFilteredList.AddRow -= GroupingFilteredList_AddRow;
                                grouping.Dispose();
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        }

                    }
                }

                m_entityGridMapping = null;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Replaces the raw media server Guid with a server name when a record, group caption or
        /// caption summary cell of that column is drawn. Setting Handled keeps that text.
        /// </summary>
        private void Grid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // The Guid is replaced with a server name in record cells, group caption and caption
            // summary cells.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.ExpandableGroupCaptionCell || e.TableCellIdentity.TableCellType == GridTableCellType.CaptionSummaryCell
                || e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
            {
                if (e.TableCellIdentity.Column != null && e.TableCellIdentity.Column.FieldDescriptor.MappingName.Equals(cMediaServerColumn))
                {
                    var rec = e.TableCellIdentity.DisplayElement.ParentRecord as GridRecord;
                    if (rec != null && rec.GetData() != null)
                    {
                        // The unboxing cast requires the field to hold a Guid.
                        Guid mediaServerId = (Guid)rec.GetValue(e.TableCellIdentity.Column.FieldDescriptor.MappingName);
                        var mediaServerName = string.Empty;
                        if (m_cacheMediaServer.ContainsKey(mediaServerId))
                            mediaServerName = m_cacheMediaServer[mediaServerId];
                        else
                        {
                            // On a cache miss the full lookup list is searched. An ID with no
                            // match is shown, and cached, as NotAssigned.
                            var mediaServer = LookupManagerEx.GetMediaServerBaseLookupList().Where(ms => ms.ID.Equals(mediaServerId)).FirstOrDefault();
                            mediaServerName = mediaServer == null ? Properties.Resources.NotAssigned : mediaServer.Name;
                            //cache this value
                            m_cacheMediaServer.Add(mediaServerId, mediaServerName);
                        }
                        e.Style.CellValue = string.Format("{0}", mediaServerName);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Counts completed grid loads under the lock, so overlapping reports each add one. For 3
        /// tabs the third report reaches 3 == Entities.Count() and is the only one that finishes
        /// the load.
        /// </summary>
        private void grid_DataLoaded(object aSender)
        {
            lock (mLock_DataLoaded)
            {
                var grid_ = aSender as GroupingFilteredPagedList;
                var dataType = grid_.DataSource.GetType().Name;

                m_dataLoaded++;

                Logger.Log(Level.Info, "Completed loading {0} out of {1} tabs, DataSource is {2}", m_dataLoaded, Entities.Count(), dataType);

                // Runs only on the exact match, so reports after that leave the panel alone.
                if (m_dataLoaded == Entities.Count())
                {
                    Thread.Sleep(1000);   //Once gridPaging will be done, if 1 second for the post process for class to complete.
                    // BeginInvoke moves the remaining work onto the control's UI thread, where the
                    // queued SelectedValue is applied and the panel is removed.
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        SetSelectedValue();

                        this.Controls.Remove(mLoadingStatusPanel);
                        Logger.Log(Level.Debug, "Dispose Panel ({0})", mLoadingStatusPanel.GetType().ToString());
                        // The field still points to the disposed panel afterwards.
                        mLoadingStatusPanel.Dispose();
                    }));
                }
            }

        }

        /// <summary>
        /// Keeps a single pick across all tabs. A newly ticked row clears the added entity and
        /// unticks the checked row in every other grid.
        /// </summary>
        void gridFiltered_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            // Ticking a row takes priority over an entity added through the property page.
            if (aAddedEntities != null && aAddedEntities.Count > 0)
                m_entityAdded = false;

            ToggleOkButton();

            //Find current tab
            IEntityCollection currentTab_ = null;
            bool finishedFinding = false;
            // The first grid that holds one of the newly ticked IDs is taken as the active one;
            // finishedFinding skips the remaining grids.
            foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
                if (!finishedFinding)
                    foreach (Guid value_ in aAddedEntities)
                        if (m_entityGridMapping[entity_].CheckedEntities.Contains(value_))
                        {
                            currentTab_ = entity_;
                            finishedFinding = true;
                            break;
                        }

            // Uncheck other Entities
            if (currentTab_ != null)
                foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
                    if (entity_ != currentTab_ && m_entityGridMapping[entity_].CheckedEntities.Count > 0)
                        m_entityGridMapping[entity_].UncheckEntity(m_entityGridMapping[entity_].CheckedEntities[0]);
        }

        /// <summary>
        /// OK is enabled only when at least one grid has a ticked entity. The loop stops at the
        /// first such grid.
        /// </summary>
        private void ToggleOkButton()
        {
            bool atLeastOneEntityChecked_ = false;

            foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
            {
                atLeastOneEntityChecked_ = m_entityGridMapping[entity_].CheckedEntities.Count > 0;
                if (atLeastOneEntityChecked_)
                    break;
            }

            buttonOK.Enabled = atLeastOneEntityChecked_;
        }

        /// <summary>
        /// The control does not close itself; the hosting cell renderer handles these events and
        /// closes the drop-down.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            EventsHelper.Fire(UserControlSave, sender, e);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            EventsHelper.Fire(UserControlCancel, sender, e);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            EventsHelper.Fire(UserControlClear, sender, e);
        }
        /// <summary>
        /// Clears the added entity and unticks the first checked row of each grid, which is the
        /// only one under single selection. Called before each new SelectedValue and by the Clear
        /// button.
        /// </summary>
        internal void ClearFields()
        {
            m_entityAdded = false;
            if (m_entityGridMapping != null)
            {
                foreach (IEntityCollection entity_ in m_entityGridMapping.Keys)
                {
                    if (m_entityGridMapping[entity_].CheckedEntities.Count > 0)
                        m_entityGridMapping[entity_].UncheckEntity(m_entityGridMapping[entity_].CheckedEntities[0]);
                }
            }
        }

        #endregion

        #region  External Events
        public event EventHandler UserControlSave;
        public event EventHandler UserControlCancel;
        public event EventHandler UserControlClear;
        public event EventHandler EntityAdded;
        #endregion

        #region  Component Designer Logic

        /// <summary>
        /// Standard designer disposal; the grids created in Load are children of the tab pages and
        /// are not handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Load is wired here to TabUser_Load, which builds the tabs at run time.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleTabEntity));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.buttonClear);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Name = "panelBottom";
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // MultipleTabEntity
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelBottom);
            this.Name = "MultipleTabEntity";
            this.Load += new System.EventHandler(this.TabUser_Load);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Mapping name of the column whose Guid values are drawn as media server names and kept
        /// out of filtering.
        /// </summary>
        private const string cMediaServerColumn = "MediaServerRefId";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }

    /// <summary>
    /// Cell model that pairs a grid cell type with one MultipleTabEntity picker, a clear callback
    /// and a value-changed callback, and creates the renderer that shows the picker as a drop-down.
    /// </summary>
    public class TabGridCellModel : GridStaticCellModel
    {
        internal MultipleTabEntity tabUser;
        /// <summary>
        /// Serialization constructor: the picker and both callbacks stay null here.
        /// </summary>
        protected TabGridCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            ButtonBarSize = new System.Drawing.Size(14, 14);
        }

		public TabGridCellModel(GridModel grid, MultipleTabEntity tabUser, Action<object> clearAction, Action<object, IEntity> cellChangingAction) : base(grid)
        {
            this.tabUser = tabUser;
            this.EvaluateClear = clearAction;
            this.EvaluateCellChanging = cellChangingAction;
            ButtonBarSize = new System.Drawing.Size(14, 14);

            // A clear callback switches on the picker's Clear button; without one the button keeps
            // its designer visibility.
            if (clearAction != null)
                tabUser.ShowClearButton = true;
        }

        public Action<object> EvaluateClear
        {
            get;
            private set;
        }

        public Action<object, IEntity> EvaluateCellChanging
        {
            get;
            private set;
        }

        /// <summary>
        /// The renderer receives this model so it can reach the picker and the callbacks.
        /// </summary>
        public override Syncfusion.Windows.Forms.Grid.GridCellRendererBase CreateRenderer(global::Syncfusion.Windows.Forms.Grid.GridControlBase control)
        {
            return new TabGridCellRenderer(control, this);
        }
    }

    /// <summary>
    /// Shows the model's picker inside the cell's drop-down. Save, Cancel and Clear from the picker
    /// close the drop-down, and a Done close writes the picked entity's name into the cell.
    /// </summary>
    public class TabGridCellRenderer : GridStaticCellRenderer
    {
        internal MultipleTabEntity tabUser;
        /// <summary>
        /// The picker is hidden until the drop-down opens, and its three button events are
        /// subscribed once for each renderer created.
        /// </summary>
        public TabGridCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel)
        {
            tabUser = ((TabGridCellModel)Model).tabUser;
            tabUser.Visible = false;
            DropDownPart = new GridDropDownCellImp(this);
            DropDownButton = new Syncfusion.Windows.Forms.Grid.GridCellComboBoxButton(this);
            tabUser.UserControlSave += new EventHandler(tab_UserControlSave);
            tabUser.UserControlCancel += new EventHandler(tab_UserControlCancel);
            tabUser.UserControlClear += new EventHandler(tab_UserControlClear);
        }

        #region  Private Functions
        private void tab_UserControlSave(object sender, EventArgs e)
        {
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Done);
        }

        private void tab_UserControlCancel(object sender, EventArgs e)
        {
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Canceled);
        }

        /// <summary>
        /// Clear unticks the picker, passes the current row's data to EvaluateClear when it is set,
        /// then closes as Done.
        /// </summary>
        private void tab_UserControlClear(object sender, EventArgs e)
        {
            tabUser.ClearFields();

            if (((TabGridCellModel)Model).EvaluateClear != null)
                ((TabGridCellModel)Model).EvaluateClear(((GridTableControl)((GridTableControl)Grid.Model.ActiveGridView.CurrentCell.Grid)).Table.CurrentRecord.GetData());

            // Closing as Done still runs DropDownContainerCloseDropDown, which writes
            // GetSelectedRecord into the cell. That value is EmptyEntity's name.
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Done);
        }

        #endregion

        /// <summary>
        /// Exposes the base container under its concrete drop-down type.
        /// </summary>
        public new GridDropDownContainer DropDownContainer => (GridDropDownContainer)base.DropDownContainer;

        /// <summary>
        /// The picker is added to the container only when the base class actually created one.
        /// </summary>
        protected override void InitializeDropDownContainer()
        {
            base.InitializeDropDownContainer();
            if (DropDownContainer != null)
                DropDownContainer.Controls.Add(tabUser);
        }

        /// <summary>
        /// Sizes the drop-down to the picker and makes the picker visible.
        /// </summary>
        public override void DropDownContainerShowingDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridCurrentCell currentCell_ = Grid.CurrentCell;
            DropDownContainer.Size = tabUser.Size;
            tabUser.Visible = true;
        }

        /// <summary>
        /// On a Done close whose change is allowed by NotifyCurrentCellChanging, the picked
        /// entity's Name becomes the cell value and EvaluateCellChanging gets the row data and the
        /// entity. A Canceled close changes nothing but still repaints the cell.
        /// </summary>
        public override void DropDownContainerCloseDropDown(object sender, PopupClosedEventArgs e)
        {
            if (e.PopupCloseType == PopupCloseType.Done)
            {
                if (NotifyCurrentCellChanging())
                {
                    GridTableControl tableControl = (GridTableControl)((GridTableControl)Grid.Model.ActiveGridView.CurrentCell.Grid);
                    IEntity empty_ = tabUser.GetSelectedRecord();

                    if (empty_ != null)
                    {
                        this.ControlValue = empty_.Name;
                        if (((TabGridCellModel)Model).EvaluateCellChanging != null)
                            ((TabGridCellModel)Model).EvaluateCellChanging(tableControl.Table.CurrentRecord.GetData(), empty_);
                    }
                    NotifyCurrentCellChanged();
                }
            }
            // Repaints the cell, including any cells it covers, so the new or restored text is
            // shown.
            Grid.InvalidateRange(GridRangeInfo.Cell(RowIndex, ColIndex), GridRangeOptions.MergeCoveredCells);
            base.DropDownContainerCloseDropDown(sender, e);
        }

        /// <summary>
        /// Same close behavior as tab_UserControlSave.
        /// </summary>
        void user_Save(object sender, EventArgs e)
        {
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Done);
        }

        /// <summary>
        /// Same close behavior as tab_UserControlCancel.
        /// </summary>
        void user_Cancel(object sender, EventArgs e)
        {
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Canceled);
        }

        /// <summary>
        /// Loads the picker with the current row's value before editing.
        /// </summary>
        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            base.OnInitialize(rowIndex, colIndex);
            GridTableControl tableControl = (GridTableControl)(((GridTableControl)Grid.Model.ActiveGridView.CurrentCell.Grid));

            // The current row's data must be a PromptMember whose Value is a PromptQueue. Its
            // QueueRefID is preselected in the picker.
            tabUser.SelectedValue = ((tableControl.Table.CurrentRecord.GetData() as PromptMember).Value as PromptQueue).QueueRefID;
        }
        /// <summary>
        /// Saving selected value.
        /// </summary>
        /// <returns></returns>
        protected override bool OnSaveChanges()
        {
            // Writes the picked entity's Name straight into the grid model cell. When nothing is
            // picked this is EmptyEntity's name.
            IEntity empty_ = tabUser.GetSelectedRecord();

            if (empty_ != null)
                Grid.Model[RowIndex, ColIndex].Text = empty_.Name;

            // Always reports success, even when no text was written.
            return true;
        }


    }
}
