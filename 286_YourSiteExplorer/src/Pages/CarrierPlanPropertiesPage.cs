using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one carrier plan (as SubscriberPlanPage for subscriber plans): its name and
    /// minimum duration to cost, the inbound and outbound digit-pattern pages, the internal pattern
    /// root, and the trunk groups that use the plan.
    /// </summary>
    public class CarrierPlanPropertiesPage : DataPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControlMain;
        private TabPage tabGeneral;
        private TabPage tabInbound;
        private TabPage tabOutbound;
        private TabPage tabInternal;
        private TabPage tabTrunkGroups;
        private Label lblName;
        private TextBox txtName;
        private Label lblMinDurationToCost;
        private NumericUpDown numMinDurationToCost;
        private CarrierPlanInboundSplitLayoutPage carrierPlanInboundSplitLayoutPage;
        private CarrierPlanOutboundSplitLayoutPage carrierPlanOutboundSplitLayoutPage;
        private DigitPatternPropertiesPage internalPropertyPage;
        private DualGridMembershipControl dualGridTrunkGroupMembershipControl;

        public CarrierPlanPropertiesPage()
        {
            InitializeComponent();
        }

        public CarrierPlan DataSource
        {
            get { return base.DataSource as CarrierPlan; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, CarrierPlan.Properties.Name.Name, false, true, lblName));
            AddBoundControl(new BindingInfo(numMinDurationToCost, CarrierPlan.Properties.MinDurationToCost.Name, false, true, lblMinDurationToCost));

            if (DataSource != null)
            {
                // The inbound and outbound pages share this page's container, as a child container;
                // the internal pattern page gets its own, built from the plan's internal root.
                AddBoundControl(new BindingInfo(carrierPlanOutboundSplitLayoutPage, false, true, false, tabOutbound));
                carrierPlanOutboundSplitLayoutPage.DataSourceContainer = DataSourceContainer;
                carrierPlanOutboundSplitLayoutPage.DataSourceContainer.IsChildContainer = true;
                carrierPlanOutboundSplitLayoutPage.LoadState();

                AddBoundControl(new BindingInfo(carrierPlanInboundSplitLayoutPage, false, true, false, tabInbound));
                carrierPlanInboundSplitLayoutPage.DataSourceContainer = DataSourceContainer;
                carrierPlanInboundSplitLayoutPage.DataSourceContainer.IsChildContainer = true;
                carrierPlanInboundSplitLayoutPage.LoadState();

                AddBoundControl(new BindingInfo(internalPropertyPage, false, true, false, tabInternal));
                internalPropertyPage.InitializeControls();
                internalPropertyPage.DataSourceContainer = new BusinessObjectContainer(DataSource.GetInternalPatternRoot());
                internalPropertyPage.LoadState();

                RefreshMembershipControls();
            }
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            txtName.Text = string.Empty;
            numMinDurationToCost.Value = 0;
            carrierPlanInboundSplitLayoutPage.ResetState();
            carrierPlanOutboundSplitLayoutPage.ResetState();
            internalPropertyPage.ResetState();
            dualGridTrunkGroupMembershipControl.GridMembers.Grid.DataSource = null;
            dualGridTrunkGroupMembershipControl.GridNonMembers.Grid.DataSource = null;
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        /// <summary>
        /// The page of the selected tab (the rate calculator follows the outbound page or the
        /// internal pattern page); the general and trunk group tabs give this page.
        /// </summary>
        public IEntityPage GetSelectedSubPage()
        {
            if (tabControlMain.SelectedTab == tabInbound)
                return carrierPlanInboundSplitLayoutPage;
            if (tabControlMain.SelectedTab == tabOutbound)
                return carrierPlanOutboundSplitLayoutPage;
            if (tabControlMain.SelectedTab == tabInternal)
                return internalPropertyPage;
            return this;
        }

        /// <summary>
        /// Reloads the trunk groups that use the plan and those that don't.
        /// </summary>
        public void RefreshMembershipControls()
        {
            if (DataSource == null)
                return;
            dualGridTrunkGroupMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedTrunkGroups();
            dualGridTrunkGroupMembershipControl.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedTrunkGroups();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tabControlMain = new TabControl { Name = "tabControlMain", Dock = DockStyle.Fill };
            tabGeneral = new TabPage { Name = "tabGeneral", Text = "General" };
            tabInbound = new TabPage { Name = "tabInbound", Text = "Inbound" };
            tabOutbound = new TabPage { Name = "tabOutbound", Text = "Outbound" };
            tabInternal = new TabPage { Name = "tabInternal", Text = "Internal" };
            tabTrunkGroups = new TabPage { Name = "tabTrunkGroups", Text = "Trunk groups" };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new System.Drawing.Point(12, 15), AutoSize = true };
            txtName = new TextBox { Name = "txtName", Location = new System.Drawing.Point(170, 12), Width = 250 };
            lblMinDurationToCost = new Label { Name = "lblMinDurationToCost", Text = "Minimum duration to cost (s)", Location = new System.Drawing.Point(12, 43), AutoSize = true };
            numMinDurationToCost = new NumericUpDown { Name = "numMinDurationToCost", Location = new System.Drawing.Point(170, 40), Maximum = 86400 };
            carrierPlanInboundSplitLayoutPage = new CarrierPlanInboundSplitLayoutPage { Name = "carrierPlanInboundSplitLayoutPage", Dock = DockStyle.Fill, HeaderVisible = false };
            carrierPlanOutboundSplitLayoutPage = new CarrierPlanOutboundSplitLayoutPage { Name = "carrierPlanOutboundSplitLayoutPage", Dock = DockStyle.Fill, HeaderVisible = false };
            internalPropertyPage = new DigitPatternPropertiesPage { Name = "internalPropertyPage", Dock = DockStyle.Fill, HeaderVisible = false };
            dualGridTrunkGroupMembershipControl = new DualGridMembershipControl { Name = "dualGridTrunkGroupMembershipControl", Dock = DockStyle.Fill, ReadOnly = true };

            panelContentContainer.SuspendLayout();
            SuspendLayout();
            tabGeneral.Controls.AddRange(new Control[] { lblName, txtName, lblMinDurationToCost, numMinDurationToCost });
            tabInbound.Controls.Add(carrierPlanInboundSplitLayoutPage);
            tabOutbound.Controls.Add(carrierPlanOutboundSplitLayoutPage);
            tabInternal.Controls.Add(internalPropertyPage);
            tabTrunkGroups.Controls.Add(dualGridTrunkGroupMembershipControl);
            tabControlMain.TabPages.AddRange(new[] { tabGeneral, tabInbound, tabOutbound, tabInternal, tabTrunkGroups });
            panelContentContainer.Controls.Add(tabControlMain);
            kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.SelectCarrierPlanTitle;
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.SelectCarrierPlanTitle;
            kryptonHeader.Values.Image = null;
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CarrierPlanPropertiesPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
