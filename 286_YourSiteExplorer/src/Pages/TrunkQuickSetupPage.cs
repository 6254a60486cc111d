/*
 * Creates a numbered range of trunks in one run for a media server chosen through the shared
 * voice-only browse dialog. The selection is kept in mMediaServer. The run handler parses start
 * and end, then fills the inherited quick-setup fields with the status message, a
 * QuickSetupInfoTrunk and TrunkCollection.QuickSetUp. It then calls the base handler.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.QuickSetup;
    using YourSiteExplorer.Controls;
    using System.ComponentModel;
    using YourSiteExplorer.Properties;
    using YourSiteExplorer.Utils;

    public class TrunkQuickSetupPage : QuickSetupBasePage
    {
        #region Fields

        private Label lblMediaServer;
        /// <summary>
        /// Holds the server last chosen in the browse dialog. It is passed as the whole object, not
        /// an ID, to QuickSetupInfoTrunk.
        /// </summary>
        private MediaServerBase mMediaServer;

        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private System.Windows.Forms.TableLayoutPanel tlpGeneral;

        #endregion // Fields

        #region Constructors

        public TrunkQuickSetupPage()
            : this(true)
        {
        }

        public TrunkQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }
        #endregion

        #region Methods

        

        protected override void updateHeader()
        {
            // The heading is the trunk text, a space, then the quick setup text.
            kryptonHeader.Values.Heading = Resources.Trunk + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // Both values must parse as int. The || short-circuits, so a bad start text skips
            // parsing the end text.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }


            mQuickSetupStatusMessage = Resources.QuickSetupTrunkProcessing;
            // The count includes both ends, e.g. start 1 and end 24 give 24 - 1 + 1 = 24.
            int totalTrunks = (end - start + 1);
            // The last argument is the length of the typed start text, e.g. "001" gives 3 while
            // start is 1.
            mQuickSetupInfo = new QuickSetupInfoTrunk(start, end,
                                                        txtPrefix.Text, txtPostfix.Text, mMediaServer, txtStart.Text.Length);
            mQuickSetupFunc = TrunkCollection.QuickSetUp;

            base.RunButtonClicked(sender, e);
        }

        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The dialog opens from the current choice. A null result, such as a cancel, keeps the
            // previous server.
            var mediaServer = BrowseEntityUtil.ShowBrowseDialogFor(mMediaServer, BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if(mediaServer != null)
            {
                this.mMediaServer = mediaServer;
                ucMediaServer.TextName.Text = this.mMediaServer == null ? String.Empty : this.mMediaServer.Name;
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
                base.Dispose(disposing);
            }
        }

        #endregion

        #endregion  // Methods

        #region Private Member Variables

        /// <summary>
        /// Builds the General tab with the media server label and picker in row 0 of tlpGeneral, at
        /// columns 0 and 1. The timer and tab control get paired BeginInit and EndInit calls around
        /// the setup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrunkQuickSetupPage));
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tlpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.tabControlAdv);
            resources.ApplyResources(this.pnlTab, "pnlTab");
            this.pnlTab.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HeaderForm;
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
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageGeneral);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tlpGeneral);
            this.tabPageGeneral.Image = null;
            this.tabPageGeneral.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ShowCloseButton = true;
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // ucMediaServer
            // 
            this.ucMediaServer.CustomHandlingOfClear = false;
            resources.ApplyResources(ucMediaServer, "ucMediaServer");
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButton = false;
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            ucMediaServer.LaunchSelectionDialog += ucMediaServer_LaunchSelectionDialog;
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";
            // 
            // tlpGeneral
            // 
            resources.ApplyResources(this.tlpGeneral, "tlpGeneral");
            this.tlpGeneral.Controls.Add(this.lblMediaServer, 0, 0);
            this.tlpGeneral.Controls.Add(ucMediaServer, 1, 0);
            this.tlpGeneral.Name = "tlpGeneral";
            // 
            // TrunkQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "TrunkQuickSetupPage";
            this.pnlTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
