/*
 * Edits one account code through name and reporting number text boxes and a classification code
 * check box bound to the data source. LoadState also adjusts the owning tab and the check box's
 * visibility. Bindings are registered first and base.LoadState loads them. Only after that is the
 * check box shown or hidden from the loaded Reporting value.
 */
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Common;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Page for account codes.
    /// </summary>
    public class AccountCodePage : DataPageBase
    {
        public AccountCode DataSource
        {
            get
            {
                // Null when the base data source is not an AccountCode; LoadState dereferences it
                // without a check, so it must be one by then.
                return base.DataSource as AccountCode;
            }
        }
        #region Data Members

        private IContainer components;
        private TextBox textBoxReportingNumber;
        private Label lblReportingNumber;
        private Label labelName;
        private TextBox textBoxName;
        private CheckBox chkClassificationCode;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountCodePage()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// Loads data to all bound controls.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            AddBoundControl(new BindingInfo(textBoxName, AccountCode.Properties.Name.Name, true, true, labelName));
            AddBoundControl(new BindingInfo(textBoxReportingNumber, AccountCode.Properties.Reporting.Name, false, true, lblReportingNumber));
            // Given only the control, this binding names no property; the check box's Tag is
            // IsClassificationCodeEnabled.
            AddBoundControl(new BindingInfo(chkClassificationCode));
            
            var page = ObjectModel.App.Tabs.FindTabForPage(this);
            // The tab may not be found, so it is checked for null. When present, its closing
            // notification is disabled exactly when the account code is managed by an employee.
            if (page != null) page.DisableNotifyOnClosing = DataSource.IsManagedByEmployee;
            
            base.LoadState();
            // Runs after base.LoadState. A Reporting of exactly "-1" hides the check box, while
            // any other value, such as "0" or null, shows it.
            chkClassificationCode.Visible = DataSource.Reporting != "-1";
        }

        /// <summary>
        /// Positions the cursor to the firstcontrol after data has been loaded.
        /// </summary>
        public override void FocusFirstControl()
        {
            textBoxName.Focus();
        }

        /// <summary>
        /// Resets All Controls
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            textBoxName.Text = string.Empty;
            // Only the two text boxes are cleared here; the check box is not reset.
            textBoxReportingNumber.Text = string.Empty;
        }

        #endregion

        #region Methods (Protected)

        /// <summary>
        /// Releases the resources used by the <see cref="AccountCodePage"/> class.
        /// </summary>
        /// <param name="disposing">Indicates whether to release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCodePage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.lblReportingNumber = new System.Windows.Forms.Label();
            this.textBoxReportingNumber = new System.Windows.Forms.TextBox();
            this.chkClassificationCode = new System.Windows.Forms.CheckBox();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.ButtonListItem;
            this.kryptonHeader.TabStop = false;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.chkClassificationCode);
            this.panelContentContainer.Controls.Add(this.textBoxReportingNumber);
            this.panelContentContainer.Controls.Add(this.lblReportingNumber);
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Tag = "Name";
            // 
            // lblReportingNumber
            // 
            resources.ApplyResources(this.lblReportingNumber, "lblReportingNumber");
            this.lblReportingNumber.Name = "lblReportingNumber";
            // 
            // textBoxReportingNumber
            // 
            resources.ApplyResources(this.textBoxReportingNumber, "textBoxReportingNumber");
            this.textBoxReportingNumber.Name = "textBoxReportingNumber";
            this.textBoxReportingNumber.Tag = "Reporting";
            // 
            // chkClassificationCode
            // 
            resources.ApplyResources(this.chkClassificationCode, "chkClassificationCode");
            this.chkClassificationCode.Name = "chkClassificationCode";
            this.chkClassificationCode.Tag = "IsClassificationCodeEnabled";
            this.chkClassificationCode.UseVisualStyleBackColor = true;
            // 
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccountCodePage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
