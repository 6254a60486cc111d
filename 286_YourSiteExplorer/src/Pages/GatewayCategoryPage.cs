/*
 * Shows gateways in a grouping grid that is sorted by name by default, and wraps each fresh
 * GatewayCollection in the base page's load and reset cycle. InitializeGrid sets the grid's
 * options, then loads the columns, then marks the Name column as searchable but not groupable.
 * SetGridToMode rewires the double-click and key-press handlers every time the layout changes.
 * AddRowToGrid puts a new Gateway into the shared data source before the base places the row.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;

    using Syncfusion.Windows.Forms.Grid.Grouping;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.SIP;

    /// <summary>
    /// Gateway Category Page
    /// </summary>
    public class GatewayCategoryPage : CategoryPageBase
    {
        #region Fields (1)

        /// <summary>
        /// Nothing in this class assigns this container, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Gateways category page.
        /// </summary>
        public GatewayCategoryPage()
            : base()
        {
            // This runs first so that the designer settings are in place before the default sort
            // is set.
            InitializeComponent();

            // The base page uses this default sort: gateway Name, ascending, so a gateway named
            // "A" lists before one named "B".
            this.m_defaultOrderByInfo = new OrderByInfo(
            Gateway.Properties.Name, ListSortDirection.Ascending);
        }

        #endregion Constructors

        #region Properties and Indexers (1)

        /// <summary>
        /// Gets the ID of the category.
        /// </summary>
        public override Guid ID
        {
            get
            {
                // The ID comes from a shared App constant, so every instance of this page reports
                // the same category ID.
                return YourSiteExplorer.ObjectModel.App.GatewayCategoryIdentifier;
            }
        }

        #endregion Properties

        #region Methods (11)

        /// <summary>
        /// Load State
        /// </summary>
        public override void LoadState()
        {
            // Binding is suspended and m_collection is replaced by a new empty GatewayCollection
            // before base.LoadState runs.
            this.BindingSuspended = true;
            this.m_collection = new jaltaRen.Configuration.BusinessObjects.SIP.GatewayCollection();
            base.LoadState();
        }

        /// <summary>
        /// Reset State
        /// </summary>
        public override void ResetState()
        {
            // The base resets first, then a new empty collection replaces the old one, so the page
            // always ends a reset with an empty GatewayCollection.
            base.ResetState();
            this.m_collection = new jaltaRen.Configuration.BusinessObjects.SIP.GatewayCollection();
        }

        /// <summary>
        /// Sets the appropriate data bindings for the grid.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Both add-new rows and drop-down cells are turned off, so the grid shows no inline
            // row for creating records.
            this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
            this.groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
            this.groupingFilteredList.Grid.AutoPopulateRelations = false;
            // With Reset, a change in sort position redraws the whole grid instead of moving a
            // single row.
            this.groupingFilteredList.Grid.BindToCurrencyManager = false;
            this.groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.Reset;
            this.groupingFilteredList.ShowCheckBoxesForEachRecord = false;
            this.groupingFilteredList.ShowSearchToolBar = true;
            this.groupingFilteredList.ShowGroupByToolBar = true;
            this.groupingFilteredList.Grid.TableDescriptor.Name = YourSiteExplorer.Properties.Resources.Gateway;

            // LoadColumns must come before the next two lines, because they look up the Name
            // column by its name in TableDescriptor.Columns.
            LoadColumns();

            // The Name column is excluded from group-by and included in the search filter.
            this.groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(groupingFilteredList.Grid.TableDescriptor.Columns[Gateway.Properties.Name.Name]);
            this.groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(groupingFilteredList.Grid.TableDescriptor.Columns[Gateway.Properties.Name.Name]);
        }

        /// <summary>
        /// Sets the grid to the specified display layout.
        /// </summary>
        /// <param name="displayLayout">The display layout.</param>
        public override void SetGridToMode(DisplayLayout displayLayout)
        {
            // The double-click handler is removed before it is added, so every call leaves exactly
            // one subscription, whatever the layout.
            this.groupingFilteredList.Grid.TableControl.CellDoubleClick -= new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.OnRecordDoubleClicked);
            this.groupingFilteredList.Grid.TableControl.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.OnRecordDoubleClicked);
            // In the Extended layout the key-press handler is only removed, so key presses there
            // never reach Grid_TableControlKeyPress.
            if (displayLayout == DisplayLayout.Extended)
            {
                this.groupingFilteredList.Grid.TableControlKeyPress -= new GridTableControlKeyPressEventHandler(Grid_TableControlKeyPress);
            }
            else
            {
                // The key-press handler is removed before it is added, so repeated non-extended
                // calls leave exactly one subscription.
                this.groupingFilteredList.Grid.TableControlKeyPress -= new GridTableControlKeyPressEventHandler(Grid_TableControlKeyPress);
                this.groupingFilteredList.Grid.TableControlKeyPress += new GridTableControlKeyPressEventHandler(Grid_TableControlKeyPress);
            }

            // Column appearance is reapplied on every layout switch, after the handlers have been
            // rewired.
            SetColumnAppearance();
        }

        /// <summary>
        /// Add New Row to the grid.
        /// </summary>
        /// <param name="pos">position to add the row.</param>
        protected override void AddRowToGrid(int pos)
        {
            // The new Gateway is added to the shared data source before base.AddRowToGrid(pos)
            // runs, so the base finds the item already present.
            Gateway holiday = Gateway.New();
            this.DataSourceContainer.DataSource.Add(holiday);
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Handles Data source changes
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
        }

        /// <summary>
        /// Handles the query of the cell style info.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void HandleTableQueryCellStyleInfo(Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);
        }

        /// <summary>
        /// Invoke Page Load
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();
            // This is set after base.PageLoad, so it is the final value even if the base changes
            // the import button.
            this.groupingFilteredList.ShowImportButton = false;


        }

        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each resource is loaded for this type, the header gets a flat
        /// RGB(153,180,209) background with a vertical linear style, and paging is turned on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GatewayCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = global::ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVertical;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // GatewaysCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "HolidayCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Methods
    }

}
