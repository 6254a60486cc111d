/*
 * Quick setup panel for extension groups. Run checks that start and end parse as int, and shows a
 * warning box titled with the page heading when either does not. It then builds a
 * QuickSetupInfoExtensionGroup from start, end, prefix, postfix, the start text length and the
 * site from ClientContext. Finally it selects ExtensionGroupCollection.QuickSetUp and hands off to
 * the base Run handler.
 */
using System;
using System.Windows.Forms;
using System.Text;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Pages
{
    public class ExtensionGroupQuickSetupPage : QuickSetupBasePage
    {
        private System.ComponentModel.IContainer components;

        public ExtensionGroupQuickSetupPage() : this(true) { }

        /// <summary>
        /// InitializeComponent runs only when initialize is true, and the flag is also passed to
        /// the base constructor.
        /// </summary>
        public ExtensionGroupQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }

        protected override void updateHeader()
        {
            this.kryptonHeader.Values.Heading = Properties.Resources.ExtensionGroups + " " + Properties.Resources.QuickSetup_Text;
            this.kryptonHeader.Values.Image = Properties.Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Set before validation, so it changes even when the warning is shown and the run
            // stops.
            this.mQuickSetupStatusMessage = Properties.Resources.QuickSetupExtensionGroupsProcessing;

            // Non-numeric input and values outside the int range are rejected here.
            int end;
            int begin;
            if (!int.TryParse(this.txtEnd.Text, out end) || !int.TryParse(txtStart.Text, out begin))
            {
                // Because || stops at the first failure, start is not parsed when end fails, but
                // either failure gives this one warning.
                MessageBox.Show("Please enter whole numbers for the start and end values.", this.kryptonHeader.Values.Heading, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int numOfRecordsToCreate = end - begin + 1;

            // Start and end were parsed above, so Convert returns the same numbers. The length
            // argument is the typed width: "0010" gives 4, while start is 10.
            this.mQuickSetupInfo = new QuickSetupInfoExtensionGroup(
                        System.Convert.ToInt32(this.txtStart.Text),
                        System.Convert.ToInt32(this.txtEnd.Text),
                        this.txtPrefix.Text,
                        this.txtPostfix.Text,
                        this.txtStart.Text.Length,
                        jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite);

            // Assigned before base.RunButtonClicked, so the base handler sees this page's info and
            // function when it runs.
            this.mQuickSetupFunc = ExtensionGroupCollection.QuickSetUp;

            base.RunButtonClicked(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionGroupQuickSetupPage));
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
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.TopMiddle;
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
            // ExtensionGroupQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionGroupQuickSetupPage";
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
