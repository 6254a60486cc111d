/*
 * Quick setup panel for extension divisions. The Run handler reads the start and end numbers and
 * the prefix and postfix text, and combines them with the site from ClientContext into a
 * QuickSetupInfoExtensionDivision. It then selects ExtensionDivisionCollection.QuickSetUp as the
 * work to run and passes control to the base page's Run handler. The header shows the divisions
 * quick setup heading and image.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace YourSiteExplorer.Pages
{
    public class ExtensionDivisionQuickSetupPage : QuickSetupBasePage
    {
        private System.ComponentModel.IContainer components;

        public ExtensionDivisionQuickSetupPage()
            : this(true)
        {
        }

        /// <summary>
        /// With initialize false, the designer layout in this class is not applied, and the same
        /// flag is passed to the base constructor.
        /// </summary>
        public ExtensionDivisionQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }

        protected override void updateHeader()
        {
            this.kryptonHeader.Values.Heading = Properties.Resources.ExtensionDivisions + " " + Properties.Resources.QuickSetup_Text;
            this.kryptonHeader.Values.Image = Properties.Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // The status message is assigned before validation, so it is set even when the input
            // is rejected.
            this.mQuickSetupStatusMessage = Properties.Resources.QuickSetupDivisionsProcessing;

            // Text that is not a whole number within the int range leaves the run unstarted.
            int end;
            int begin;
            if (!int.TryParse(this.txtEnd.Text, out end) || !int.TryParse(txtStart.Text, out begin))
            {
                return;
            }

            int numOfRecordsToCreate = end - begin + 1;

            // Both texts have already parsed as int, so these conversions give the same values.
            // The length argument counts characters as typed: "007" gives 3, while the start value
            // is 7.
            this.mQuickSetupInfo = new QuickSetupInfoExtensionDivision(
                        System.Convert.ToInt32(this.txtStart.Text),
                        System.Convert.ToInt32(this.txtEnd.Text),
                        this.txtPrefix.Text,
                        this.txtPostfix.Text,
                        this.txtStart.Text.Length,
                        jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite);

            // These fields are filled in before the base handler is called, so they hold this
            // page's values when it runs.
            this.mQuickSetupFunc = ExtensionDivisionCollection.QuickSetUp;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionDivisionQuickSetupPage));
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
            this.btnRun.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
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
            this.kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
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
            // ExtensionDivisionQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionDivisionQuickSetupPage";
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
