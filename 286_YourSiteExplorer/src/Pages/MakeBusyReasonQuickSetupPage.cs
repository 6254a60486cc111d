/*
 * Quick setup page that creates a range of make-busy reasons from start and end numbers, a prefix
 * and a postfix. When Run is clicked, it checks that both numbers parse. It then fills
 * mQuickSetupStatusMessage, mQuickSetupInfo and mQuickSetupFunc, and leaves the actual run to the
 * base class.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using MakeBusyReasonQuickSetupType = jaltaRen.Configuration.BusinessObjects.QuickSetup.QuickSetupInfoMakeBusyReason;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.Messages;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Quick Setup for Make Busy Reason.
    /// </summary>
    public class MakeBusyReasonQuickSetupPage : QuickSetupBasePage
    {
        #region [ Variables ]
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region [ Constructors ]
        /// <summary>
        /// Chains to the bool constructor with true, so the designer layout is always built.
        /// </summary>
        public MakeBusyReasonQuickSetupPage()
            : this(true)
        {
        }

        public MakeBusyReasonQuickSetupPage(bool initialize) : base(initialize)
        {
            // With false, InitializeComponent is skipped and the page keeps only what the base
            // class sets up.
            if (initialize)
                InitializeComponent();
        }
        #endregion

        #region [ Methods ]
        #region [ Method Overrides ]
        #region [ System ]
        protected override void updateHeader()
        {
            // Sets the heading from resources, overriding the heading set in InitializeComponent.
            kryptonHeader.Values.Heading = Resources.MakeBusyReason + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }
        #endregion
        #region [ Event ]
        protected override void RunButtonClicked(object sender, System.EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // Both values must parse as int. Text such as "1.5", "abc", an empty box or a number
            // out of int range stops the run.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // The method returns before any quick setup field is set, so values from an
                // earlier run stay in place.
                return;
            }

            // Set the QuickSetup status message.
            mQuickSetupStatusMessage = Resources.QuickSetupMakeBusyReasonsProcessing;

            // Create the QuickSetupInfo object that will be used in the QuickSetup.AddSequentially method.
            mQuickSetupInfo = new MakeBusyReasonQuickSetupType(start, end, txtPrefix.Text, txtPostfix.Text, txtStart.Text.Length, ClientContext.AssociatedSite);

            // Set the QuickSetup to do work for MakeBusyReasons.
            mQuickSetupFunc = MakeBusyReasonCollection.QuickSetUp;

            // Continue on down the derived classes RunButtonClicked.
            base.RunButtonClicked(sender, e);
        }
        #endregion
        #region [ system ]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #endregion

        #region [ Designer Generated Code ]
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeBusyReasonQuickSetupPage));
            this.pnlGeneral.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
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
            resources.ApplyResources(this.pnlTab, "pnlTab");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MakeBusyReasonQuickSetupPage";
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
