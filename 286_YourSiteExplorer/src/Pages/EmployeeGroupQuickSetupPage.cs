/*
 * Provides a page that sets up employee groups in bulk from a start number, an end number, a
 * prefix and a postfix. Pressing Run checks that both numbers parse as integers, then fills the
 * status message, the setup info and the setup function inherited from the base page, and only
 * after that calls the base click handler. When the numbers are refused, nothing is set and the
 * base handler is not called.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class EmployeeGroupQuickSetupPage : QuickSetupBasePage
    {
        private System.ComponentModel.IContainer components;

        #region Init
        public EmployeeGroupQuickSetupPage()
            : this(true)
        { }

        /// <summary>
        /// The flag goes to the base constructor, and InitializeComponent runs only when it is
        /// true, so passing false leaves this page's controls without the resources applied below.
        /// </summary>
        public EmployeeGroupQuickSetupPage(Boolean initialize)
            : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }
        #endregion

        #region Local Method

        /// <summary>
        /// Updates the header.
        /// </summary>
        protected override void updateHeader()
        {
            // The heading joins two resource strings with a single space, so it is built again
            // each time the header updates.
            kryptonHeader.Values.Heading = Resources.EmployeeGroup + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        /// <summary>
        /// Runs the button clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // Because || stops early, end is parsed only when start parses. If start is "12a", end
            // is never read and the warning is shown.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // Returning here keeps the inherited setup fields and the base run untouched.
                return;
            }

            mQuickSetupStatusMessage = Resources.QuickSetupEmployeeGroupsProcessing;
            
            // The length of txtStart.Text is passed as the digit width, so a start typed as "007"
            // gives width 3.
            mQuickSetupInfo = new QuickSetupInfoEmployeeGroup(start, 
                                                              end, 
                                                              txtPrefix.Text, 
                                                              txtPostfix.Text, 
                                                              txtStart.Text.Length, 
                                                              ClientContext.AssociatedSite);
            // The method group is stored as the function to run on the info built just above.
            mQuickSetupFunc = EmployeeGroupCollection.QuickSetUp;
            // The base handler runs last, after all three inherited fields have been assigned.
            base.RunButtonClicked(sender, e);
        }
        #endregion

        #region Disposable Method
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only when it is set. Base
            // disposal runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeGroupQuickSetupPage));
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
            // EmployeeGroupQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeGroupQuickSetupPage";
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
