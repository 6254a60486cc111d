/*
 * Builds an account-code quick setup request from the start, end, prefix and postfix fields, plus
 * an optional employee ID start and increment, and passes it to the shared quick setup run. On
 * Run, the handler checks the number fields, fills the shared request field and the function
 * field, and only then calls the base handler. Those two fields are the hand-off, so they must be
 * set before the base call. The checkbox handler enables the two employee numeric controls only
 * while the box is ticked.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Account Code Quick Setup Page.
    /// </summary>
    public class AccountCodeQuickSetupPage : QuickSetupBasePage
    {
        #region [ Private Members ]
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Tab Control.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;

        /// <summary>
        /// Employee Tab Page.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAssociates;

        /// <summary>
        /// Group Box - Employee.
        /// </summary>
        private GroupBox gbEmployee;

        /// <summary>
        /// Create Employee Check Box.
        /// </summary>
        private System.Windows.Forms.CheckBox chkCreateEmployee;

        /// <summary>
        /// Number Increment - Employee ID Numberic Up Down.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numIncrEmpID;

        /// <summary>
        /// Employee ID Increment Label.
        /// </summary>
        private System.Windows.Forms.Label lblIncrementEmpID;

        /// <summary>
        /// Start Number Employee ID Numeric Up Down.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numStartEmpID;

        /// <summary>
        /// Employee ID Start Label.
        /// </summary>
        private System.Windows.Forms.Label lblStartEmpID;

        #endregion

        #region [ Constructor ]
        // Constructor
        public AccountCodeQuickSetupPage()
            : this(true) { }
        /// <summary>
        /// When initialize is false, both this class and the base skip building controls, so the
        /// controls used by the handlers below are never created.
        /// </summary>
        public AccountCodeQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
			InitializeComponent();
        }
        #endregion
        #region [ General Method(s) ]

        /// <summary>
        /// overrides the format of the header in the base class.
        /// </summary>
        protected override void updateHeader()
        {
            // The heading is two resource strings joined by one space.
            kryptonHeader.Values.Heading = Properties.Resources.AccountCode + " " + Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Properties.Resources.QuickSetupImg32x32;
        }
        
        /// <summary>
        /// Builds the account code quick setup request from the page's
        /// fields and runs the quick setup.
        /// </summary>
        /// <param name="sender">Run button sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            Int32 pStartNo;
            Int32 pEndNo;
            // Both texts must parse, and the second is checked only if the first succeeds. For
            // example, "12a" is rejected, while "007" parses as 7 and its text length of 3 is also
            // passed in the request.
            if (!Int32.TryParse(txtStart.Text, out pStartNo) || !Int32.TryParse(txtEnd.Text, out pEndNo))
            {
                MessageBox.Show(this, "Start and End must be whole numbers.");
                // Returning here leaves the request and function fields unchanged and skips the
                // base run.
                return;
            }

            // The status message is set before the base handler runs, which sits at the end of
            // this method.
            mQuickSetupStatusMessage = Properties.Resources.QuickSetupAccountCodesProcessing;

            // These stay 0 when employee creation is off, and the request is still built with
            // those zeros.
            Int32 pStartEmpNo = 0;
            Int32 pEmpIncr = 0;

            if (chkCreateEmployee.Checked)
            {
                // The designer limits the start to at most 1,000,000 and the increment to 1
                // through 1,000,000, so both decimals fit in an Int32.
                pStartEmpNo = Convert.ToInt32(numStartEmpID.Value);
                pEmpIncr = Convert.ToInt32(numIncrEmpID.Value);
            }

            // The start and end text were parsed and checked at the top of this handler.
            mQuickSetupInfo = new QuickSetupInfoAccountCode(pStartNo, //Start
                                                            pEndNo, //End
                                                            txtPrefix.Text, //Prefix
                                                            txtPostfix.Text, //Postfix
                                                            pStartEmpNo,
                                                            pEmpIncr,
                                                            txtStart.Text.Length, // The length of the "start number" field is what droups the leading zeros, not the "pad left 3" field.
                                                            ClientContext.AssociatedSite);

            // The cast chooses the QuickSetUp method group as this delegate type, matching the
            // request built above.
            mQuickSetupFunc = (Func<IQuickSetupInfo, QuickSetUpResponse>)AccountCodeCollection.QuickSetUp;

            // This call must come last, so the request and function fields are already set when
            // the base handler runs.
            base.RunButtonClicked(sender, e);
        }

        private void chkCreateEmployee_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the controls is only visual. When the box is unchecked, the Run handler
            // ignores their values anyway.
            numIncrEmpID.Enabled = chkCreateEmployee.Checked;
            numStartEmpID.Enabled = chkCreateEmployee.Checked;
        }
        #endregion

        #region [ Tidy Up and Destroy ]
        // Clean up and reset
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (null != components)
                {
                    // components is null unless something assigns it, so the check avoids a null
                    // call.
                    components.Dispose();
                }
            }

            // Runs whether disposing is true or false, so the base releases its own resources in
            // both cases.
            base.Dispose(disposing);
        }
        #endregion
        #region [ Designer Generated ] 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCodeQuickSetupPage));
			this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
			this.tabPageAssociates = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.gbEmployee = new System.Windows.Forms.GroupBox();
			this.chkCreateEmployee = new System.Windows.Forms.CheckBox();
			this.numIncrEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.lblIncrementEmpID = new System.Windows.Forms.Label();
			this.numStartEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.lblStartEmpID = new System.Windows.Forms.Label();
			this.pnlTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
			this.tabControlAdv.SuspendLayout();
			this.tabPageAssociates.SuspendLayout();
			this.gbEmployee.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numIncrEmpID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartEmpID)).BeginInit();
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
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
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
			// 
			// tabControlAdv
			// 
			resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
			this.tabControlAdv.Controls.Add(this.tabPageAssociates);
			this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
			this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
			// 
			// tabPageAssociates
			// 
			resources.ApplyResources(this.tabPageAssociates, "tabPageAssociates");
			this.tabPageAssociates.Controls.Add(this.gbEmployee);
			this.tabPageAssociates.Image = null;
			this.tabPageAssociates.ImageSize = new System.Drawing.Size(16, 16);
			this.tabPageAssociates.Name = "tabPageAssociates";
			this.tabPageAssociates.ShowCloseButton = true;
			this.tabPageAssociates.ThemesEnabled = false;
			// 
			// gbEmployee
			// 
			this.gbEmployee.Controls.Add(this.chkCreateEmployee);
			this.gbEmployee.Controls.Add(this.numIncrEmpID);
			this.gbEmployee.Controls.Add(this.lblIncrementEmpID);
			this.gbEmployee.Controls.Add(this.numStartEmpID);
			this.gbEmployee.Controls.Add(this.lblStartEmpID);
			this.gbEmployee.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.gbEmployee, "gbEmployee");
			this.gbEmployee.Name = "gbEmployee";
			this.gbEmployee.TabStop = false;
			// 
			// chkCreateEmployee
			// 
			resources.ApplyResources(this.chkCreateEmployee, "chkCreateEmployee");
			this.chkCreateEmployee.Name = "chkCreateEmployee";
			this.chkCreateEmployee.UseVisualStyleBackColor = true;
			this.chkCreateEmployee.CheckedChanged += new System.EventHandler(this.chkCreateEmployee_CheckedChanged);
			// 
			// numIncrEmpID
			// 
			resources.ApplyResources(this.numIncrEmpID, "numIncrEmpID");
			this.numIncrEmpID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numIncrEmpID.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.numIncrEmpID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numIncrEmpID.Name = "numIncrEmpID";
			this.numIncrEmpID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lblIncrementEmpID
			// 
			resources.ApplyResources(this.lblIncrementEmpID, "lblIncrementEmpID");
			this.lblIncrementEmpID.Name = "lblIncrementEmpID";
			// 
			// numStartEmpID
			// 
			resources.ApplyResources(this.numStartEmpID, "numStartEmpID");
			this.numStartEmpID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numStartEmpID.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.numStartEmpID.Name = "numStartEmpID";
			// 
			// lblStartEmpID
			// 
			resources.ApplyResources(this.lblStartEmpID, "lblStartEmpID");
			this.lblStartEmpID.Name = "lblStartEmpID";
			// 
			// AccountCodeQuickSetupPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AccountCodeQuickSetupPage";
			this.pnlTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
			this.panelContentContainer.ResumeLayout(false);
			this.panelBaseHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
			this.tabControlAdv.ResumeLayout(false);
			this.tabPageAssociates.ResumeLayout(false);
			this.gbEmployee.ResumeLayout(false);
			this.gbEmployee.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numIncrEmpID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartEmpID)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
