/*
 * Lists subscriber plans in a grid and offers a pop-up menu with two ways to add one: as a blank
 * plan, or seeded from a stored carrier plan. LoadState replaces the collection and rebuilds the
 * Advanced submenu from the carrier plans before the base load. Clicking the grid's add button
 * only shows the pop-up panel; the menu handlers create the plan. Each handler clears the plan's
 * name, adds it to the shared DataSourceContainer.DataSource and calls AddRowToGrid(0). The panel
 * hides itself when it is left or loses focus.
 */
using System;

using System.Windows.Forms;

using YourSiteExplorer.ObjectModel;

using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects;
namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// SubscriberPlan category page.
    /// </summary>
    public class SubscriberPlanCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlAddOptions;
        private MenuStrip mnuAdd;
        private ToolStripMenuItem tsAddBasicPlan;
        private ToolStripMenuItem advancedToolStripMenuItem;

        /// <summary>
        /// The display layout option supported by the class.
        /// </summary>
        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
          // Horizontal only; the split layout page that hosts this page reports both Horizontal
          // and Vertical.
          get { return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Horizontal; }
        }


        /// <summary>
        /// Creates an instance of the <see cref="SubscriberPlanCategoryPage"/> class.
        /// </summary>
        public SubscriberPlanCategoryPage()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Category page identifier.
        /// </summary>
        public override Guid ID
        {
            get { return App.SubscriberPlanCategoryIdentifier; }
        }

        /// <summary>
        /// Load the editor state for the form.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new SubscriberPlanCollection();
            // The carrier plan list is read again on every load, so the Advanced submenu shows
            // plans added since the last load.
            LoadAdvancedMenu();
            base.LoadState();
        }

        /// <summary>
        /// Reset the editor state for the form.
        /// </summary>
        public override void ResetState()
        {
            // Unlike LoadState, a reset does not rebuild the Advanced submenu.
            m_collection = new SubscriberPlanCollection();
            base.ResetState();
        }

        protected override void OnBeforeAddRow(object sender, jaltaRen.CustomControls.Types.AddRowEventArgs e)
        {
            base.OnBeforeAddRow(sender, e);
            // Keeps the current selection while the add pop-up is open; the menu handlers clear it
            // themselves once a plan type is chosen.
            e.ClearAllSelectedAndCheckedRecords = false;
        }

        protected override void OnAddRow(object sender, jaltaRen.CustomControls.Types.AddRowEventArgs e)
        {
            // Shows the add options panel over the list's add button instead of adding a row.
            // Focusing it lets the Leave and LostFocus handlers hide it when the user clicks
            // elsewhere.
            pnlAddOptions.Location = this.groupingFilteredList.AddButtonLocation;
            pnlAddOptions.Visible = true;
            pnlAddOptions.Focus();
        }

        public override void PageLoad()
        {
            base.PageLoad();
            groupingFilteredList.ShowImportButton = false;
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Grid setup runs once: it is skipped when the page is already loaded or the grid
            // already has a data source.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;
            // EndUpdate sits in the finally block so grid drawing resumes even if LoadColumns
            // throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.SubscriberPlan;
                groupingFilteredList.Grid.AllowDrop = false;
                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;
            }

            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        private void addBasicPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Basic plan: the new plan has no copied settings, only an empty name.
            pnlAddOptions.Visible = false;
            this.GroupingFilteredList.ClearAllSelectedAndCheckedRecords();
            SubscriberPlan lSubsriberPlan =  SubscriberPlan.New();
            lSubsriberPlan.Name = string.Empty;
            DataSourceContainer.DataSource.Add(lSubsriberPlan);
            AddRowToGrid(0);
        }

        private void LoadAdvancedMenu()
        {
            // Existing items are cleared first so reloading does not duplicate entries. A null or
            // empty result produces a single placeholder item.
            CarrierPlanCollection lCarrierPlans = new CarrierPlanCollection().Load();
            advancedToolStripMenuItem.DropDownItems.Clear();
            if (lCarrierPlans == null || lCarrierPlans.Count == 0)
            {
                // The placeholder has no Click handler, so choosing it does nothing.
                ToolStripMenuItem lMenuItem = new ToolStripMenuItem();
                lMenuItem.Name = Properties.Resources.NoCarrierPlansDefined;
                lMenuItem.Text = Properties.Resources.NoCarrierPlansDefined;
                advancedToolStripMenuItem.DropDownItems.Add(lMenuItem);
            }
            else
            {
                foreach (CarrierPlan lCarrierPlan in lCarrierPlans)
                {
                    ToolStripMenuItem lMenuItem = new ToolStripMenuItem();
                    lMenuItem.Click += new EventHandler(addAdvancedCarrierPlan_Click);
                    lMenuItem.Name = lCarrierPlan.Name;
                    lMenuItem.Text = lCarrierPlan.Name;
                    // The click handler casts this Tag back to a Guid to find the carrier plan.
                    lMenuItem.Tag = lCarrierPlan.ID;
                    advancedToolStripMenuItem.DropDownItems.Add(lMenuItem);
                }
            }
        }

        void addAdvancedCarrierPlan_Click(object sender, EventArgs e)
        {
            // sender is the item built in LoadAdvancedMenu, whose Tag holds a carrier plan ID.
            ToolStripMenuItem lMenuItem = sender as ToolStripMenuItem;
            LoadAdvancedSubsriberPlan((Guid)lMenuItem.Tag);
        }

        private void LoadAdvancedSubsriberPlan(Guid id)
        {
            pnlAddOptions.Visible = false;
            this.GroupingFilteredList.ClearAllSelectedAndCheckedRecords();
            // The carrier plan is fetched again by ID. The name is cleared after copying, so the
            // new plan never starts with a carrier plan's name.
            CarrierPlan lCarrierPlan = CarrierPlan.GetByID(id);
            SubscriberPlan lSp = SubscriberPlan.New();
            copyFromCarrierPlan(lCarrierPlan, lSp);
            lSp.Name = string.Empty;
            DataSourceContainer.DataSource.Add(lSp);
            AddRowToGrid(0);
        }

        private void copyFromCarrierPlan(CarrierPlan aCarrierPlan, SubscriberPlan aSubscriberPlan)
        {

            // Copies the minimum costing duration, then the outbound, inbound and internal
            // digit-pattern trees root to root, then the inbound DNIS settings.
            aSubscriberPlan.MinDurationToCostTime = aCarrierPlan.MinDurationToCostTime;
            copyPattern(aCarrierPlan.GetOutboundPatternRoot(), aSubscriberPlan.GetOutboundPatternRoot());
            copyPattern(aCarrierPlan.GetInboundPatternRoot(), aSubscriberPlan.GetInboundPatternRoot());
            copyPattern(aCarrierPlan.GetInternalPatternRoot(), aSubscriberPlan.GetInternalPatternRoot());
            copyCarrierPlanDNISToSubscriberPlan(aCarrierPlan, aSubscriberPlan);
        }

        private void copyPattern(DigitPattern aSource, DigitPattern aTarget)
        {
            // Copies the node's fields, then for each source child creates a new node, parents it
            // to the target and appends it before recursing. A source root with children A and B,
            // where A has child A1, yields two new target children, the first with one child.
            // Existing target children are kept and the new ones are appended after them. A null
            // Children collection ends the recursion.
            aTarget.Pattern = aSource.Pattern;
            aTarget.CallTypeRefId = aSource.CallTypeRefId;
            aTarget.RateRefId = aSource.RateRefId;
            if (aSource.Children == null)
                return;
            foreach (DigitPattern dp in aSource.Children)
            {
                DigitPattern dpTarget = DigitPattern.New();
                dpTarget.SetParent(aTarget);
                // The target's child collection is created lazily, only when the first child is
                // added.
                if (aTarget.Children == null)
                    aTarget.Children = new DigitPatternCollection();
                aTarget.Children.Add(dpTarget);
                copyPattern(dp, dpTarget);

            }
        }

        private void copyCarrierPlanDNISToSubscriberPlan(CarrierPlan cp, SubscriberPlan sp)
        {
            DNISCollection lSPDNISCollection = new DNISCollection();
            // The empty collection only serves to call GetAllDNISWithSubscriberPlanOrNull, whose
            // result replaces it.
            lSPDNISCollection = lSPDNISCollection.GetAllDNISWithSubscriberPlanOrNull(sp.ID);
            foreach (DNIS cpDNIS in cp.GetInboundDNISCollection())
            {
                DNIS lSPDNIS = lSPDNISCollection.Find(delegate(DNIS dnis) { return dnis.ID == cpDNIS.ID; });

                // Only DNIS entries found in the plan's list that also carry a rate on the carrier
                // side are updated. They take the carrier's call type and rate and are pointed at
                // this plan; all others are left as loaded.
                if ((lSPDNIS != null) && (cpDNIS.GetRate() != null))
                {
                    lSPDNIS.SetCallType(cpDNIS.GetCallType());
                    lSPDNIS.SetRate(cpDNIS.GetRate());
                    lSPDNIS.SubscriberPlanRefId = sp.ID;
                }
            }
            // The whole loaded collection is attached to the plan, including entries that were not
            // updated.
            sp.SetInboundDNISCollection(lSPDNISCollection);
        }
        
        private void pnlAddOptions_Leave(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        private void pnlAddOptions_LostFocus(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        protected override void hookEvents()
        {
            // Both handlers only hide the panel. Leave and LostFocus together cover focus moving
            // within the page and leaving it.
            pnlAddOptions.LostFocus += new EventHandler(pnlAddOptions_LostFocus);
            pnlAddOptions.Leave += new EventHandler(pnlAddOptions_Leave);
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            // Removing with a new delegate works because delegates to the same method and instance
            // compare equal.
            pnlAddOptions.LostFocus -= new EventHandler(pnlAddOptions_LostFocus);
            pnlAddOptions.Leave -= new EventHandler(pnlAddOptions_Leave);
            base.unhookEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       

        #region Designer generated code

        /// <summary>
        /// Only the Basic item is wired here; the Advanced item's sub-items and handlers come from
        /// LoadAdvancedMenu. The final SetChildIndex calls leave pnlAddOptions at index 0, the top
        /// of the z-order, so it draws above the list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberPlanCategoryPage));
            this.pnlAddOptions = new System.Windows.Forms.Panel();
            this.mnuAdd = new System.Windows.Forms.MenuStrip();
            this.tsAddBasicPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelContentContainer.SuspendLayout();
            this.pnlAddOptions.SuspendLayout();
            this.mnuAdd.SuspendLayout();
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
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialDown;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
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
            this.tsAddBasicPlan,
            this.advancedToolStripMenuItem});
            this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.AllowMerge = false;
            // 
            // tsAddBasicPlan
            // 
            this.tsAddBasicPlan.Checked = true;
            this.tsAddBasicPlan.CheckOnClick = true;
            this.tsAddBasicPlan.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsAddBasicPlan, "tsAddBasicPlan");
            this.tsAddBasicPlan.Name = "tsAddBasicPlan";
            this.tsAddBasicPlan.Click += new System.EventHandler(this.addBasicPlanToolStripMenuItem_Click);
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.Checked = true;
            this.advancedToolStripMenuItem.CheckOnClick = true;
            this.advancedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            resources.ApplyResources(this.advancedToolStripMenuItem, "advancedToolStripMenuItem");
            // 
            // SubscriberPlanCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddOptions);
            this.HeaderVisible = true;
            this.Name = "SubscriberPlanCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.Controls.SetChildIndex(this.pnlAddOptions, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.pnlAddOptions.ResumeLayout(false);
            this.pnlAddOptions.PerformLayout();
            this.mnuAdd.ResumeLayout(false);
            this.mnuAdd.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
