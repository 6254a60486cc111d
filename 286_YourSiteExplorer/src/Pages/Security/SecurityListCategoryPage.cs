/*
 * Shows security lists in a filtered grid and adds new lists through a small pop-up menu of list
 * types instead of adding a blank row directly. LoadState chooses the collection the grid loads
 * from: when site-based security is on and the user is an enterprise admin, lists of type
 * RTMonitor are left out. The add button toggles the pop-up panel, and the panel's menu is rebuilt
 * on every opening so the RTMonitor choice follows the same security rule. Picking an item creates
 * a SecurityList of that type, adds it to the shared data source and only then calls the base row
 * add. Every way of closing the panel also empties the menu, and an empty menu is what marks the
 * panel as closed.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using YourSiteExplorer;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;

using jaltaRen.Configuration.BusinessObjects.Security;

using jaltaRen.CustomControls.CellModel;
using Grid = Syncfusion.Windows.Forms.Grid.Grouping;

#endregion

namespace YourSiteExplorer.Pages.Security
{
    public partial class SecurityListCategoryPage : CategoryPageBase
    {
        #region Data Members

        /// <summary>
        /// Holds components owned by this page; Dispose frees it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        public SecurityListCategoryPage()
        {
            // InitializeComponent fills mnuAdd with all six items; clearing them below leaves the
            // menu empty, which AddRowToGrid reads as "panel closed".
            InitializeComponent();
            // LostFocus and Leave both go to one handler, so the panel closes and its menu empties
            // whichever event fires first.
            pnlAddOptions.LostFocus += new EventHandler(OnPanelAddOptionsLostFocus);
            pnlAddOptions.Leave += new EventHandler(OnPanelAddOptionsLostFocus);
            mnuAdd.Items.Clear();
            pnlAddOptions.Visible = false;
            groupingFilteredList.EnableQuickSetup = false;
            groupingFilteredList.EnableEditButton = false;
        }

        #endregion

        #region Base Class Overrides

        public override Guid ID
        {
            get
            {
                // Identifier under which the application knows the security list category.
                return ObjectModel.App.SecurityListCategoryIdentifier;
            }
        }

        public override void LoadState()
        {
            // Binding is suspended before m_collection is replaced, and m_collection is assigned
            // before base.LoadState runs.
            BindingSuspended = true;

            // Example: with site-based security on and an enterprise admin, RTMonitor lists are
            // excluded; in every other case all list types load.
            if (YourSiteExplorer.ObjectModel.App.UsingSiteBasedSecurity() && YourSiteExplorer.ObjectModel.App.UserIsEnterpriseAdmin())
            {
                List<SecurityListType> notListTypes = new List<SecurityListType>();
                notListTypes.Add(SecurityListType.RTMonitor);
                m_collection = new SecurityListCollection().WhereNotIn<SecurityListType>(SecurityList.Properties.ListType, notListTypes);
            }
            else
            {
                m_collection = new SecurityListCollection();
            }
            base.LoadState();
        }
      
        public override void ResetState()
        {
            base.ResetState();
            // The unfiltered collection set here is replaced again by the next LoadState, which
            // reapplies the RTMonitor filter.
            m_collection = new SecurityListCollection();
        }

        #endregion

        /// <summary>
        /// Acts as a toggle and ignores pos. A first click finds the menu empty, fills it and shows
        /// the panel; a second click finds items, clears them and hides the panel.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            if (mnuAdd.Items.Count > 0)
            {
                mnuAdd.Items.Clear();
                pnlAddOptions.Visible = false;
            }
            else
            {
                mnuAdd.Items.Add(tsAddDeviceList);
                mnuAdd.Items.Add(tsAddProfileList);
                mnuAdd.Items.Add(tsAddUserList);
                mnuAdd.Items.Add(tsAddCardDesignList);
                // Adds the RTMonitor item unless site-based security is on and the user is an
                // enterprise admin, the same case in which LoadState hides RTMonitor lists.
                // Otherwise six items show instead of five.
                if (YourSiteExplorer.ObjectModel.App.UsingSiteBasedSecurity())
                {
                    if(!YourSiteExplorer.ObjectModel.App.UserIsEnterpriseAdmin())
                    {
                        mnuAdd.Items.Add(tsRTMonitorList);
                    }
                }
                else
                {
                    mnuAdd.Items.Add(tsRTMonitorList);
                }
                mnuAdd.Items.Add(tsAddReportList);
                // Places the panel at the grid's add button and brings it over the grid. Focus is
                // given so that leaving the panel later raises LostFocus or Leave and closes it.
                pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
                pnlAddOptions.Visible = true;
                pnlAddOptions.AutoSize = true;
                pnlAddOptions.BringToFront();
                pnlAddOptions.Focus();
            }
        }

        public override void PageLoad()
        {
            // Hides the import button before the base page load runs.
            groupingFilteredList.ShowImportButton = false;
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns and search are set up only once: nothing more is done once the page is
            // loaded or the grid already has a data source.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }
            
            // EndUpdate sits in finally so the grid leaves update mode even if loading the columns
            // throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {

                LoadColumns();


                // Searching covers only the Name and Description columns, looked up by these
                // literal column names.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Name"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Description"]);


                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;

                groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.SecurityList;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            // Registers the "ListTypeLookup" cell model, which shows SecurityListType values as
            // localized text.
            GridHelper.InitializeCellModel(this.groupingFilteredList.Grid, "ListTypeLookup", new LocalizedEnumCellModel<SecurityListType>(this.groupingFilteredList.Grid.TableModel));
        }

        private void OnPanelAddOptionsLostFocus(object sender, EventArgs args)
        {
            mnuAdd.Items.Clear();
            pnlAddOptions.Visible = false;
        }

        /// <summary>
        /// Passing false empties the menu and hides the panel; passing true only shows the panel
        /// and does not refill the menu.
        /// </summary>
        private void SetEnabledAddButton(bool enabled)
        {
            if (!enabled)
            {
                mnuAdd.Items.Clear();
            }
            pnlAddOptions.Visible = enabled;
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void openInNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            base.OpenEntityInNewWindow();
        }

        /// <summary>
        /// Each menu item handler passes its own SecurityListType to AddList.
        /// </summary>
        private void AddDeviceList_Click(object sender, EventArgs e)
        {
            AddList(SecurityListType.DeviceRights);
        }

        private void AddProfileList_Click(object sender, EventArgs e)
        {
            AddList(SecurityListType.ProfileRights);
        }

        private void tsAddUserList_Click(object sender, EventArgs e)
        {
            AddList(SecurityListType.UserRights);
        }

        private void tsAddReportList_Click(object sender, EventArgs e)
        {
            AddList(SecurityListType.Report);
        }

        /// <summary>
        /// Hides the panel, creates a list of the chosen type and adds it to the shared data
        /// source. It then calls the base AddRowToGrid with position 0, not this class's override,
        /// so the panel toggle is not re-entered.
        /// </summary>
        private void AddList(SecurityListType listType)
        {
            pnlAddOptions.Visible = false;
            SecurityList securityList = SecurityList.New();
            securityList.ListType = listType;
            DataSourceContainer.DataSource.Add(securityList);
            SetEnabledAddButton(false);
            base.AddRowToGrid(0);
        }


        private void tsAddCardDesignList_Click(object sender, EventArgs e)
        {
            AddList(SecurityListType.Card);

        }

        private void tsRTMonitorList_Click(object sender, EventArgs e)
        {
            AddList(SecurityListType.RTMonitor);
        }

        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityListCategoryPage));
            this.pnlAddOptions = new System.Windows.Forms.Panel();
            this.mnuAdd = new System.Windows.Forms.MenuStrip();
            this.tsAddDeviceList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddProfileList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddUserList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddCardDesignList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRTMonitorList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddReportList = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.pnlAddOptions.SuspendLayout();
            this.mnuAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.pnlAddOptions);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.groupingFilteredList, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.pnlAddOptions, 0);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.ShowQuickSetup = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.SystemColors.ActiveCaption;
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // pnlAddOptions
            // 
            this.pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
            this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddOptions.Controls.Add(this.mnuAdd);
            this.pnlAddOptions.Name = "pnlAddOptions";
            // 
            // mnuAdd
            // 
            resources.ApplyResources(this.mnuAdd, "mnuAdd");
            this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddDeviceList,
            this.tsAddProfileList,
            this.tsAddUserList,
            this.tsAddCardDesignList,
            this.tsRTMonitorList,
            this.tsAddReportList});
            this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAdd.Name = "mnuAdd";
            // 
            // tsAddDeviceList
            // 
            this.tsAddDeviceList.Name = "tsAddDeviceList";
            resources.ApplyResources(this.tsAddDeviceList, "tsAddDeviceList");
            this.tsAddDeviceList.Click += new System.EventHandler(this.AddDeviceList_Click);
            // 
            // tsAddProfileList
            // 
            this.tsAddProfileList.Name = "tsAddProfileList";
            resources.ApplyResources(this.tsAddProfileList, "tsAddProfileList");
            this.tsAddProfileList.Click += new System.EventHandler(this.AddProfileList_Click);
            // 
            // tsAddUserList
            // 
            this.tsAddUserList.Name = "tsAddUserList";
            resources.ApplyResources(this.tsAddUserList, "tsAddUserList");
            this.tsAddUserList.Click += new System.EventHandler(this.tsAddUserList_Click);
            // 
            // tsAddCardDesignList
            // 
            this.tsAddCardDesignList.Name = "tsAddCardDesignList";
            resources.ApplyResources(this.tsAddCardDesignList, "tsAddCardDesignList");
            this.tsAddCardDesignList.Click += new System.EventHandler(this.tsAddCardDesignList_Click);
            // 
            // tsRTMonitorList
            // 
            this.tsRTMonitorList.Name = "tsRTMonitorList";
            resources.ApplyResources(this.tsRTMonitorList, "tsRTMonitorList");
            this.tsRTMonitorList.Click += new System.EventHandler(this.tsRTMonitorList_Click);
            // 
            // tsAddReportList
            // 
            this.tsAddReportList.Name = "tsAddReportList";
            resources.ApplyResources(this.tsAddReportList, "tsAddReportList");
            this.tsAddReportList.Click += new System.EventHandler(this.tsAddReportList_Click);
            // 
            // SecurityListCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SecurityListCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.pnlAddOptions.ResumeLayout(false);
            this.pnlAddOptions.PerformLayout();
            this.mnuAdd.ResumeLayout(false);
            this.mnuAdd.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Pop-up panel that hosts mnuAdd; it is shown by AddRowToGrid and hidden when it loses
        /// focus or a list is added.
        /// </summary>
        private System.Windows.Forms.Panel pnlAddOptions;
        private System.Windows.Forms.MenuStrip mnuAdd;
        /// <summary>
        /// Menu items that AddRowToGrid adds in this order, each wired to a handler that calls
        /// AddList.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsAddDeviceList;
        private System.Windows.Forms.ToolStripMenuItem tsAddProfileList;
        private System.Windows.Forms.ToolStripMenuItem tsAddUserList;
        private System.Windows.Forms.ToolStripMenuItem tsAddCardDesignList;
        private System.Windows.Forms.ToolStripMenuItem tsRTMonitorList;
        private System.Windows.Forms.ToolStripMenuItem tsAddReportList;
        #endregion
    }
}
