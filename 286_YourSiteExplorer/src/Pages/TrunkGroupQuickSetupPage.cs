/*
 * Creates a numbered range of trunk groups on one media server in a single run. The user picks the
 * server through a browse dialog, and the choice is kept in mMediaServer. The run handler checks
 * the start and end numbers and the server, then fills the inherited quick-setup fields: the
 * status message, a QuickSetupInfoTrunkGroup and TrunkGroupCollection.QuickSetUp. It then hands
 * off to the base handler. LoadState sets whether the two option check boxes are visible from the
 * license before the base load.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using System.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.QuickSetup;
    using YourSiteExplorer.Controls;
    using System.ComponentModel;
    using YourSiteExplorer.Properties;

    public class TrunkGroupQuickSetupPage : QuickSetupBasePage
    {
        #region Fields

        /// <summary>
        /// Stays null until a server is picked in the browse dialog. The run handler refuses to
        /// run while it is null.
        /// </summary>
        private MediaServerBase mMediaServer;

        private System.Windows.Forms.Label labelMediaServer;
        private System.Windows.Forms.CheckBox chkCostCalls;
        private System.Windows.Forms.CheckBox chkIntraSwitch;
        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;
        private System.Windows.Forms.FlowLayoutPanel mMediaServerPanel;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;

        #endregion // Fields

        #region Constructors

        public TrunkGroupQuickSetupPage()
            : this(true)
        {
        }

        public TrunkGroupQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }
        #endregion

        #region Methods

        public override void LoadState()
        {
            BindingSuspended = true;
            // Both check boxes are visible only if the license covers Business Reporter or Call
            // Accounting. The run handler still reads their Checked values when they are hidden.
            this.chkCostCalls.Visible = this.chkIntraSwitch.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForBusinessReporter || YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForCallAccounting;

            base.LoadState();
        }

        protected override void updateHeader()
        {
            // The heading is the trunk group text, a space, then the quick setup text.
            kryptonHeader.Values.Heading = Resources.TrunkGroup + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // The || short-circuits, so if the start text fails to parse, the end text is not
            // parsed and the warning is shown.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }


            // The server check comes after the number check, so a bad number is reported first.
            // Returning early leaves the quick-setup fields as they were.
            if (mMediaServer == null)
            {
                MessageBox.Show(this, Resources.RequiredFieldMediaServer, kryptonHeader.Values.Heading,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            mQuickSetupStatusMessage = Resources.QuickSetupTrunkGroupProcessing;
            // The count includes both ends of the range, e.g. start 5 and end 9 give 9 - 5 + 1 =
            // 5.
            int totalTrunkGroup = end - start + 1;
            // Only the server's ID is passed, not the object. The last argument is the length of
            // the typed start text, so "007" passes 3 even though start parses to 7.
            mQuickSetupInfo = new QuickSetupInfoTrunkGroup(start, end, 
                                                                    txtPrefix.Text, txtPostfix.Text, mMediaServer.ID, chkIntraSwitch.Checked, chkCostCalls.Checked,
                                                                    txtStart.Text.Length);
            mQuickSetupFunc = TrunkGroupCollection.QuickSetUp;

            

            // The status message, info and function are all assigned before the base handler is
            // called.
            base.RunButtonClicked(sender, e);
        }

         private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
         {
             // The dialog lists only the Name column, and the using block disposes it whether or
             // not a choice is made.
             using (var browseDialog = new YourSiteExplorer.Dialogs.BrowseEntityCollectionDialog(Resources.SelectMediaServerTitle, new string[1] { MediaServerBase.Properties.Name.FieldName }))
             {
                 // When a server was chosen before, it is pre-checked and checked rows are sorted
                 // first, so the current choice is easy to see.
                 if (mMediaServer != null)
                 {
                     browseDialog.GroupingFilteredpagedList.CheckEntity(mMediaServer.ID);
                     browseDialog.GroupingFilteredpagedList.SortByChecked = true;
                 }
                 browseDialog.Entity = Entity<MediaServerBase>.New();
                 // Only servers that are not historical and that pass WhereIsDeviceMediaOnly are
                 // offered.
                 browseDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsNotHistorical().WhereIsDeviceMediaOnly();
                 browseDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                 browseDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
 
                 if (browseDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                 {
                     // The as cast gives null if the selected record is not a MediaServerBase. In
                     // that case the field is reset to null and the text is cleared. Cancelling
                     // the dialog leaves both unchanged.
                     this.mMediaServer = browseDialog.GetSelectedRecord() as MediaServerBase;
                     ucMediaServer.TextName.Text = this.mMediaServer == null ? String.Empty : this.mMediaServer.Name;
                 }
             }
         }

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                    components.Dispose();
            }
            finally
            {
                // The base dispose runs in finally, so it happens even if disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }

        #endregion

        #endregion  // Methods

        #region Private Member Variables

        /// <summary>
        /// Builds the General tab: the media server label and picker sit in a flow panel, next to
        /// the two check boxes. Layout is suspended on every container until all children are
        /// added. The picker's LaunchSelectionDialog event is wired to the handler above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrunkGroupQuickSetupPage));
            tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            labelMediaServer = new Label();
            chkCostCalls = new System.Windows.Forms.CheckBox();
            chkIntraSwitch = new System.Windows.Forms.CheckBox();
            mMediaServerPanel = new System.Windows.Forms.FlowLayoutPanel();
            pnlTab.SuspendLayout();
            panelContentContainer.SuspendLayout();
            tabControlAdv.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            mMediaServerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // pnlGeneral
            // 
            resources.ApplyResources(pnlGeneral, "pnlGeneral");
            // 
            // btnRun
            // 
            resources.ApplyResources(btnRun, "btnRun");
            // 
            // pnlTab
            // 
            pnlTab.Controls.Add(this.tabControlAdv);
            resources.ApplyResources(pnlTab, "pnlTab");
            pnlTab.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HeaderForm;
            kryptonHeader.Values.Description = Resources.Text_FormPromptlistEditor1;
            kryptonHeader.Values.Heading = Resources.Text_FormPromptlistEditor1;
            kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(tabControlAdv, "tabControlAdv");
            tabControlAdv.Controls.Add(tabPageGeneral);
            tabControlAdv.Name = "tabControlAdv";
            tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageGeneral
            // 
            tabPageGeneral.Controls.Add(this.mMediaServerPanel);
            tabPageGeneral.Controls.Add(this.chkCostCalls);
            tabPageGeneral.Controls.Add(this.chkIntraSwitch);
            resources.ApplyResources(tabPageGeneral, "tabPageGeneral");
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.ThemesEnabled = false;
            // 
            // ucMediaServer
            // 
            resources.ApplyResources(ucMediaServer, "ucMediaServer");
            ucMediaServer.Name = "ucMediaServer";
            ucMediaServer.ShowClearButton = false;
            ucMediaServer.LaunchSelectionDialog += ucMediaServer_LaunchSelectionDialog;
            // 
            // labelMediaServer
            // 
            resources.ApplyResources(labelMediaServer, "labelMediaServer");
            labelMediaServer.BackColor = System.Drawing.Color.Transparent;
            labelMediaServer.MinimumSize = new System.Drawing.Size(0, 25);
            labelMediaServer.Name = "labelMediaServer";
            // 
            // chkCostCalls
            // 
            resources.ApplyResources(chkCostCalls, "chkCostCalls");
            chkCostCalls.Name = "chkCostCalls";
            chkCostCalls.Tag = "CostCalls";
            chkCostCalls.UseVisualStyleBackColor = true;
            // 
            // chkIntraSwitch
            // 
            resources.ApplyResources(chkIntraSwitch, "chkIntraSwitch");
            chkIntraSwitch.Name = "chkIntraSwitch";
            chkIntraSwitch.Tag = "IsIntraSwitch";
            chkIntraSwitch.UseVisualStyleBackColor = true;
            // 
            // mMediaServerPanel
            // 
            resources.ApplyResources(mMediaServerPanel, "mMediaServerPanel");
            mMediaServerPanel.Controls.Add(this.labelMediaServer);
            mMediaServerPanel.Controls.Add(this.ucMediaServer);
            mMediaServerPanel.Name = "mMediaServerPanel";
            //
            // TrunkGroupQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "TrunkGroupQuickSetupPage";
            pnlTab.ResumeLayout(false);
            panelContentContainer.ResumeLayout(false);
            tabControlAdv.ResumeLayout(false);
            tabPageGeneral.ResumeLayout(false);
            tabPageGeneral.PerformLayout();
            mMediaServerPanel.ResumeLayout(false);
            mMediaServerPanel.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
