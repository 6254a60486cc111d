/*
 * Edits the Name and Reporting fields of one MakeBusyReason through bound text boxes, and shows
 * its name in the page header. Just before a save, it removes one leading zero from the Reporting
 * code.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class MakeBusyReasonPage : DataPageBase
    {
        #region [ Variables ]
        private System.ComponentModel.IContainer components = null;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelReporting;
        private TextBox textBoxReporting;
        private TableLayoutPanel tableLayoutPanel1;
        #endregion

        #region [ Properties ]
        public MakeBusyReason DataSource
        { 
            // The as cast gives null when the base data source is missing or is not a
            // MakeBusyReason, and the methods below check for that null.
            get { return base.DataSource as MakeBusyReason; }
        }
        #endregion

        #region [ Constructors ]
        public MakeBusyReasonPage()
        {
            InitializeComponent();
        }
        #endregion

        #region [ Methods ]
        #region [ System ]
        public override void ResetState()
        {
            base.ResetState();

            // reset state of ui elements
            textBoxName.Text = string.Empty;
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            
            // add all bound controls for this page
            AddBoundControl(new BindingInfo(textBoxName, "Name"));
            // labelReporting is passed along with the Reporting binding, which the plain Name
            // binding does not have.
            AddBoundControl(new BindingInfo(textBoxReporting, "Reporting", false, true, labelReporting));

            base.LoadState();
        }
        #endregion
        #region [ Updating ]
        protected override void updateHeader()
        {
            // When a reason is bound, its Name becomes the header text; otherwise the base header
            // is used.
            if (DataSource != null)
                base.updateHeader(false, DataSource.Name, string.Empty);
            else
                base.updateHeader();
        }
        #endregion
        #region [ App_BeforeSave ]
        /// <summary>
        /// Only one zero is removed, and only when the code is longer than one character: "05"
        /// becomes "5", "005" becomes "05", and "0" stays "0". A null Reporting value is left
        /// unchanged.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // Strip a leading 0 digit from the custom reason code
            if (DataSource != null && DataSource.Reporting != null && DataSource.Reporting.Length > 1)
                DataSource.Reporting = DataSource.Reporting.StartsWith("0") ? DataSource.Reporting.Substring(1, DataSource.Reporting.Length - 1) : DataSource.Reporting;

            base.App_BeforeSave(sender, e);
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

        #region [ Designer Generated Code ]
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeBusyReasonPage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.textBoxReporting = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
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
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            this.textBoxReporting.Tag = "Reporting";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelReporting, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReporting, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MakeBusyReasonPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
