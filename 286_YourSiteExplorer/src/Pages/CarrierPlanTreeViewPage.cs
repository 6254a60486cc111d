/*
 * Shows a carrier plan's digit patterns in a tree, with a toolbar for searching, adding, deleting
 * and CSV-importing patterns. LoadState hands the page's data container to the tree control, runs
 * the base load, then hides the editing buttons if the data's section is configured read-only.
 * Typing in the search box restarts a 2000 ms timer, and the search runs only when it ticks.
 * Before a save, an open tree label edit is ended, and the save is cancelled if the tree then
 * reports a node validation error. Import targets the selected pattern, or the plan's outbound
 * root when no pattern is selected.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Windows.Forms.Controls;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
#endregion

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Provides a TreeView of the whole carrier plan.
    /// </summary>
    public class CarrierPlanTreeViewPage : DataPageBase
    {
        /// <summary>
        /// Tree control that holds the plan. Loading, search, add and delete are all delegated to
        /// it.
        /// </summary>
        protected YourSiteExplorer.Controls.PlanTreeViewControl carrierPlanTreeViewControl;

        /// <summary>
        /// Set while the reset button clears the search box, so the TextChanged raised by that
        /// clearing does not start a search.
        /// </summary>
        private bool pauseSearch;

        #region Control Events

        /// <summary>
        /// Initializes a new instance of the <see cref="CarrierPlanTreeViewPage" /> class.
        /// </summary>
        public CarrierPlanTreeViewPage()
            : base()
        {
            // Must run first, because the following lines use toolstrip items that
            // InitializeComponent creates.
            InitializeComponent();

            toolStripTextBoxSearch.ToolTipText = Properties.Resources.SearchDigitPatternToolTip;
            ToolStripTextBoxDisposeHelper.CreateToolStripDisposeHelpers(toolStripSearch);

            // Delete starts disabled. Only the selection-changed handler enables it, once a
            // pattern other than the outbound root is selected.
            toolStripButtonDelete.Enabled = false;

        }

        /// <summary>
        /// Refreshes the UI from the object model state.
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;
            
            if (DataSourceContainer != null)
            {
                // The container is cast with `as`, so the tree control receives null when it is
                // not a BusinessObjectContainer.
                carrierPlanTreeViewControl.LoadState((object)DataSourceContainer as BusinessObjectContainer);
            }

            // The tree is loaded before the base load and before the read-only checks below.
            base.LoadState();

            // Enterprise-section data is governed by EnterpriseReadOnlyEnabled. Device, call
            // accounting, CCS and intelligent queue data is governed by DeviceReadOnlyEnabled.
            // Data from any other section never hides the buttons.
            if (DataSource != null &&
                App.GetSectionForType(DataSource.GetType()).ID == App.EnterpriseSectionIdentifier)
            {
                if (App.EnterpriseReadOnlyEnabled)
                {
                    executeReadOnlyHiding();
                }
            }
            else if (DataSource != null &&
                (App.GetSectionForType(DataSource.GetType()).ID == App.DeviceSectionIdentifier ||
                App.GetSectionForType(DataSource.GetType()).ID == App.CallAccountingSectionIdentifier ||
                App.GetSectionForType(DataSource.GetType()).ID == App.CCSSectionIdentifier ||
                App.GetSectionForType(DataSource.GetType()).ID == App.IntelligentQueueSectionIdentifier))
            {
                if (App.DeviceReadOnlyEnabled)
                {
                    executeReadOnlyHiding();
                }
            }            
        }

        /// <summary>
        /// Hides the buttons as well as disabling them. The selection handler can later set Delete
        /// to enabled, but it still stays invisible.
        /// </summary>
        private void executeReadOnlyHiding()
        {
            toolStripButtonAdd.Enabled = false;
            toolStripButtonDelete.Enabled = false;
            toolStripButtonImport.Enabled = false;
            toolStripButtonAdd.Visible = false;
            toolStripButtonDelete.Visible = false;
            toolStripButtonImport.Visible = false;
        }

       

        /// <summary>
        /// Resets the UI to visual defaults.
        /// </summary>
        public override void ResetState()
        {
            // The base page is reset first, then the tree control.
            base.ResetState();
            carrierPlanTreeViewControl.ResetState();
        }

        /// <summary>
        /// Clears the grey placeholder when the box gains focus. TextChanged is detached around the
        /// clear, so removing the placeholder does not start a search.
        /// </summary>
        private void toolStripTextBoxSearch_Enter(object sender, EventArgs e)
        {
            if (toolStripTextBoxSearch.Text == Resources.Search)
            {
                toolStripTextBoxSearch.TextChanged -= new EventHandler(toolStripTextBoxSearch_TextChanged);
                toolStripTextBoxSearch.Text = string.Empty;
                toolStripTextBoxSearch.ForeColor = Color.Black;
                toolStripButtonResetSearch.Visible = true;
                toolStripTextBoxSearch.TextChanged += new EventHandler(toolStripTextBoxSearch_TextChanged);
            }
        }

        /// <summary>
        /// Puts the grey placeholder back if the user leaves the box empty, and hides the reset
        /// button again.
        /// </summary>
        private void toolStripTextBoxSearch_Leave(object sender, EventArgs e)
        {
            if (toolStripTextBoxSearch.Text == string.Empty)
            {
                toolStripTextBoxSearch.ForeColor = SystemColors.InactiveCaptionText;
                toolStripTextBoxSearch.Text = Resources.Search;
                toolStripButtonResetSearch.Visible = false;
            }
        }

        /// <summary>
        /// Debounces typing. Each change stops the timer and, if allowed, restarts it, so the
        /// search runs 2000 ms after the last keystroke. For example, typing "44" then "441" within
        /// two seconds runs one search, for "441".
        /// </summary>
        private void toolStripTextBoxSearch_TextChanged(object sender, EventArgs e)
        {
            tmr_Search.Stop();
            // Start the timer for refreshing the search...
            if (!pauseSearch &&
                !(toolStripTextBoxSearch.Text == Resources.Search && toolStripTextBoxSearch.ForeColor != Color.Black))
            {
                tmr_Search.Start();
            }
        }

        /// <summary>
        /// Cancels any pending search, then clears the box with pauseSearch set. The finally block
        /// clears the flag even if setting the text or focus throws.
        /// </summary>
        private void toolStripButtonResetSearch_Click(object sender, EventArgs e)
        {
            tmr_Search.Stop();

            pauseSearch = true;
            try
            {
                toolStripTextBoxSearch.Text = string.Empty;
                toolStripTextBoxSearch.Focus();
            }
            finally
            {
                pauseSearch = false;
            }
        }

        /// <summary>
        /// Stopping the timer first means each burst of typing produces exactly one search.
        /// </summary>
        private void tmr_Search_Tick_1(object sender, EventArgs e)
        {
            tmr_Search.Stop();
            performSearch();
        }

        /// <summary>
        /// Any open label edit is ended before a new pattern is added. The node checked is the
        /// selected node when exactly one node is selected, otherwise the selection base node.
        /// </summary>
        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            TreeNodeAdv nodeAdv = this.carrierPlanTreeViewControl.TreeViewControl.SelectedNodes.Count == 1 ? this.carrierPlanTreeViewControl.TreeViewControl.SelectedNode : this.carrierPlanTreeViewControl.TreeViewControl.SelectionBaseNode;
            if (nodeAdv != null && nodeAdv.IsEditing)
			{
				this.carrierPlanTreeViewControl.TreeViewControl.EndEdit();
			}
            carrierPlanTreeViewControl.AddNewDigitPattern();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            carrierPlanTreeViewControl.DeleteSelectedDigitPattern();
        }

        // prevents deletion of 'All patterns'
        private void carrierPlanTreeViewControl_SelectedEntityChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // Only the first selected item is compared with the outbound root, and it is cast
            // directly to DigitPattern. An empty selection, or the root as the first item,
            // disables Delete.
            if (e.SelectedItems.Count == 0 || ((DigitPattern)e.SelectedItems[0]).ID == carrierPlanTreeViewControl.PlanEntity.GetOutboundPatternRoot().ID)
            {
                toolStripButtonDelete.Enabled = false;
            }
            else
            {
                toolStripButtonDelete.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the application's before-save notification.
        /// </summary>
        /// <param name="e">A <see cref="YourSiteExplorer.ObjectModel.Types.BeforeSaveEventArgs" />
        /// that contains the event data.</param>
        protected override void App_BeforeSave(object sender, ObjectModel.Types.BeforeSaveEventArgs e)
        {
            // Runs only while a tree label edit is open. Other cases go straight to the base
            // handler.
            if (carrierPlanTreeViewControl.TreeViewControl.IsEditing)
            {
                // The tab is looked up using the ID of the category that owns this page's data
                // source.
                Category cat = App.Categories.FindByID(App.GetCategoryIDForDatasource(this.DataSource));
                Tab tab = App.Tabs.FindByID(cat.ID);
                if (tab != null)
                {
                    // The tab's page may be either page type, and each exposes its grouping grid
                    // differently. Whichever cast succeeds gets EndUpdate(true) on its grid.
                    DataSplitLayoutPageBase datasplitPage = tab.Page as DataSplitLayoutPageBase;
                    CategoryPageBase catPage = tab.Page as CategoryPageBase;

                    if (datasplitPage != null)
                    {
                        datasplitPage.CategoryPage.GroupingFilteredList.Grid.EndUpdate(true);
                    }
                    if (catPage != null)
                    {
                        catPage.GroupingFilteredList.Grid.EndUpdate(true);
                    }

                }

                // After the tree edit is ended, LastKnownNodeValidationError is checked. A
                // non-empty value cancels the save and clears its response.
                carrierPlanTreeViewControl.TreeViewControl.EndEdit(false);

                if (!string.IsNullOrEmpty(carrierPlanTreeViewControl.LastKnownNodeValidationError))
                {
                    e.Cancel = true;
                    e.BeforeSaveResponse = null;
                }
            }

            // The base handler runs in every case, including when the save was cancelled above.
            base.App_BeforeSave(sender, e);
        }

        /// <summary>
        /// Imports the CSV to digit pattern.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            // Import is refused while the plan has unsaved changes or is invalid. The user is
            // warned and the dialog is never opened.
            if (DataSource.IsDirty || !DataSource.IsValid)
            {
                MessageBox.Show(Properties.Resources.WarningDigitPatternImport,
                                Properties.Resources.WarningMessageTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return;
            }

            Dialogs.ImportCSV importCSV = new Dialogs.ImportCSV();

            // Each mapping pairs an import field name with the label shown for it. "Pattern",
            // "CallTypeRefId", "costperminute" and "costinterval" are literal names, while the
            // rest come from Rate and ChargeBand property metadata.
            List<Dialogs.ImportCSV.Mapping> columns = new List<YourSiteExplorer.Dialogs.ImportCSV.Mapping>
            {
				new Dialogs.ImportCSV.Mapping("Pattern", Properties.Resources.DigitPattern),
                new Dialogs.ImportCSV.Mapping("CallTypeRefId", Properties.Resources.CallType), //for accessing default types
                new Dialogs.ImportCSV.Mapping(Rate.Properties.Name.Name, Properties.Resources.RateNameFriendlyName),
                new Dialogs.ImportCSV.Mapping(Rate.Properties.CostBoundaryCostSurcharge.Name, Rate.Properties.CostBoundaryCostSurcharge.FriendlyName),
                new Dialogs.ImportCSV.Mapping(Rate.Properties.SurchargePerCall.Name, Rate.Properties.SurchargePerCall.FriendlyName),
                new Dialogs.ImportCSV.Mapping(Rate.Properties.RoundToCostInterval.Name, Rate.Properties.RoundToCostInterval.FriendlyName),
                new Dialogs.ImportCSV.Mapping(Rate.Properties.CostBoundaryDuration.Name, Rate.Properties.CostBoundaryDuration.FriendlyName),
                new Dialogs.ImportCSV.Mapping(Rate.Properties.CostBoundaryPercentSurcharge.Name, Rate.Properties.CostBoundaryPercentSurcharge.FriendlyName),
                new Dialogs.ImportCSV.Mapping("costperminute", Resources.CostPerMinute),
                new Dialogs.ImportCSV.Mapping("costinterval", Resources.CostInterval),
                new Dialogs.ImportCSV.Mapping(ChargeBand.Properties.FirstCost.Name, ChargeBand.Properties.FirstCost.FriendlyName),
                new Dialogs.ImportCSV.Mapping(ChargeBand.Properties.FirstCostInterval.Name, ChargeBand.Properties.FirstCostInterval.FriendlyName),
                new Dialogs.ImportCSV.Mapping(ChargeBand.Properties.SubsequentCostIncrement.Name, ChargeBand.Properties.SubsequentCostIncrement.FriendlyName),
                new Dialogs.ImportCSV.Mapping(ChargeBand.Properties.SubsequentCostInterval.Name, ChargeBand.Properties.SubsequentCostInterval.FriendlyName),
            };

            // Rows must supply a rate name. Every other column is optional.
            importCSV.AddManditoryField(Rate.Properties.Name.Name, Properties.Resources.RateNameFriendlyName);

            DigitPattern root;
            TreeNodeAdv selectedDigitNode = carrierPlanTreeViewControl.TreeViewControl.SelectedNode;

            // A selected pattern node becomes the import target, so imported patterns are added
            // beneath it rather than beneath the root.
            if (selectedDigitNode != null &&
                selectedDigitNode.TagObject != null &&
                selectedDigitNode.TagObject is DigitPattern)
            {
                root = selectedDigitNode.TagObject as DigitPattern;
            }
            else
            {
                root = ((CarrierPlan)DataSource).GetOutboundPatternRoot(); //this gets the root automatically, but if selected node happens to be a pattern we need to add existing patterns to that pattern not to the root.
            }

            // The dialog receives this collection as the place to add imported patterns, so it
            // must exist before Initialize.
            if (root.Children == null)
            {
                root.Children = new DigitPatternCollection();
            }

            importCSV.Initialize(columns.ToArray(), (IEntityCollection)root.Children, root);

            DialogResult importResult = importCSV.ShowDialog();

            // The container is refreshed only after a confirmed import. A cancelled dialog leaves
            // the view as it was.
            if (importResult == DialogResult.OK)
            {
                DataSourceContainer.Refresh();
                System.Threading.Thread.Sleep(0);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Searches the tree through DigitTreeView using the raw box text.
        /// </summary>
        private void performSearch()
        {
            DigitTreeView.PerformSearch(toolStripTextBoxSearch.Text);
        }

        /// <summary>
        /// The search box and tree events are wired here rather than in InitializeComponent. The
        /// reset, add, delete and import clicks and the timer tick are wired in InitializeComponent
        /// instead.
        /// </summary>
        protected override void hookEvents()
        {
            carrierPlanTreeViewControl.SelectedEntityChanged += new EventHandler<SelectedItemChangedEventArgs>(carrierPlanTreeViewControl_SelectedEntityChanged);
            toolStripTextBoxSearch.Enter += new EventHandler(toolStripTextBoxSearch_Enter);
            toolStripTextBoxSearch.Leave += new EventHandler(toolStripTextBoxSearch_Leave);
            toolStripTextBoxSearch.TextChanged += new EventHandler(toolStripTextBoxSearch_TextChanged);

            base.hookEvents();
        }

        /// <summary>
        /// Removes the same handlers hookEvents adds. The tree control is null-checked before its
        /// handler is removed.
        /// </summary>
        protected override void unhookEvents()
        {
            toolStripTextBoxSearch.TextChanged -= new EventHandler(toolStripTextBoxSearch_TextChanged);
            toolStripTextBoxSearch.Enter -= new EventHandler(toolStripTextBoxSearch_Enter);
            toolStripTextBoxSearch.Leave -= new EventHandler(toolStripTextBoxSearch_Leave);

            if (carrierPlanTreeViewControl != null)
            {
                carrierPlanTreeViewControl.SelectedEntityChanged -= new EventHandler<SelectedItemChangedEventArgs>(carrierPlanTreeViewControl_SelectedEntityChanged);
            }
            base.unhookEvents();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the search timer, because the timer is created
            // with this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarrierPlanTreeViewPage));
            this.informationBarControlActual = new InformationDisplayControl();
            this.carrierPlanTreeViewControl = new YourSiteExplorer.Controls.PlanTreeViewControl();
            this.toolStripSearch = new System.Windows.Forms.ToolStrip();
            this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonResetSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.tmr_Search = new System.Windows.Forms.Timer(this.components);
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.toolStripSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // informationBarControl
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.carrierPlanTreeViewControl);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");

            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");

            this.informationBarControlActual.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.informationBarControlActual, "informationBarControlActual");
            this.informationBarControlActual.ErrorBackColor = System.Drawing.Color.Red;
            this.informationBarControlActual.HighlightBackColorError = System.Drawing.Color.Red;
            this.informationBarControlActual.HighlightBackColorInformation = System.Drawing.SystemColors.Highlight;
            this.informationBarControlActual.HighlightBackColorWarning = System.Drawing.Color.Yellow;
            this.informationBarControlActual.HighlightForeColorError = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControlActual.HighlightForeColorInformation = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControlActual.HighlightForeColorWarning = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControlActual.HighlightLinkLabelColor = System.Drawing.Color.Gray;
            this.informationBarControlActual.Icon = null;
            this.informationBarControlActual.InformationBackColor = System.Drawing.Color.White;
            this.informationBarControlActual.Name = "informationBarControlActual";
            this.informationBarControlActual.NormalBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControlActual.NormalForeColor = System.Drawing.SystemColors.ControlText;
            this.informationBarControlActual.NormalLinkLabelColor = System.Drawing.Color.Blue;
            this.informationBarControlActual.WarningBackColor = System.Drawing.Color.Yellow;
            // 
            // carrierPlanTreeViewControl
            // 
            this.carrierPlanTreeViewControl.AddedNode = null;
            resources.ApplyResources(this.carrierPlanTreeViewControl, "carrierPlanTreeViewControl");
            this.carrierPlanTreeViewControl.EntityContainer = null;
            this.carrierPlanTreeViewControl.Name = "carrierPlanTreeViewControl";
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.CanOverflow = false;
            resources.ApplyResources(this.toolStripSearch, "toolStripSearch");
            this.toolStripSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxSearch,
            this.toolStripButtonResetSearch,
            this.toolStripButtonAdd,
            this.toolStripButtonDelete,
            this.toolStripButtonImport});
            this.toolStripSearch.Name = "toolStripSearch";
            // 
            // toolStripTextBoxSearch
            // 
            this.toolStripTextBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxSearch.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripTextBoxSearch.Margin = new System.Windows.Forms.Padding(-1);
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            resources.ApplyResources(toolStripTextBoxSearch, "toolStripTextBoxSearch");
            // 
            // toolStripButtonResetSearch
            // 
            this.toolStripButtonResetSearch.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonResetSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonResetSearch.Image = YourSiteExplorer.Properties.Resources.exitword_icon_16;
            resources.ApplyResources(toolStripButtonResetSearch, "toolStripButtonResetSearch");
            this.toolStripButtonResetSearch.Name = "toolStripButtonResetSearch";
            this.toolStripButtonResetSearch.Click += new EventHandler(toolStripButtonResetSearch_Click);
            // 
            // toolStripButtonAdd
            // 
            resources.ApplyResources(toolStripButtonAdd, "toolStripButtonAdd");
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
            // 
            // toolStripButtonDelete
            // 
            resources.ApplyResources(toolStripButtonDelete, "toolStripButtonDelete");
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);

            // 
            // toolStripButtonImport
            // 
            resources.ApplyResources(toolStripButtonImport, "toolStripButtonImport");
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            this.toolStripButtonImport.Click += new System.EventHandler(this.toolStripButtonImport_Click);
            // 
            // tmr_Search
            // 
            this.tmr_Search.Interval = 2000;
            this.tmr_Search.Tick += new System.EventHandler(this.tmr_Search_Tick_1);
            // 
            // CarrierPlanTreeViewPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripSearch);
            this.HeaderVisible = false;
            this.Name = "CarrierPlanTreeViewPage";
            this.ShowInformationBar = false;
            this.Controls.SetChildIndex(this.panelBaseHeader, 0);
            this.Controls.SetChildIndex(this.toolStripSearch, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.toolStripSearch.ResumeLayout(false);
            this.toolStripSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Exposes the tree control, which performSearch goes through.
        /// </summary>
        public YourSiteExplorer.Controls.PlanTreeViewControl DigitTreeView
        {
            get { return carrierPlanTreeViewControl; }
        }
        private System.Windows.Forms.ToolStrip toolStripSearch;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
        private System.Windows.Forms.ToolStripButton toolStripButtonResetSearch;
        /// <summary>
        /// Search debounce timer, with a 2000 ms interval set in InitializeComponent. It is stopped
        /// on each keystroke and on each tick.
        /// </summary>
        private System.Windows.Forms.Timer tmr_Search;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        /// <summary>
        /// Information display created and styled in InitializeComponent, but not added to any
        /// control collection there.
        /// </summary>
        private InformationDisplayControl informationBarControlActual;
        private System.Windows.Forms.ToolStripButton toolStripButtonImport;
    }
}
