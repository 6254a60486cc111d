/*
 * Collects the options for bulk-creating agents and packs them into a QuickSetupInfoAgent that
 * AgentCollection.QuickSetUp processes. LoadState binds the media server selector and gives it a
 * way to turn an ID into a display name. The browse handler stores the chosen server in
 * mMediaServer and in ucMediaServer.Value. CheckValidationRules reads both before anything can
 * run. RunButtonClicked turns the control values into the setup record, names the function and
 * status message, and then hands over to the base page. The checkbox handlers only enable or
 * disable the inputs that belong to each checkbox.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages {
    /// <summary>
    /// Quick setup page for creating agents
    /// </summary>
    public class AgentQuickSetupPage : QuickSetupBasePage { 
        /// <summary>
        /// Null until the browse dialog returns a server; this is the only place it is set.
        /// Validation needs it to be non-null, and RunButtonClicked passes it on as is.
        /// </summary>
        private global::jaltaRen.Configuration.BusinessObjects.MediaServerBase mMediaServer;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbEmployee;
        private System.Windows.Forms.CheckBox chkCreateEmployee;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numIncrEmpID;
        private System.Windows.Forms.Label lblIncrementEmpID;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numStartEmpID;
        private System.Windows.Forms.Label lblStartEmpID;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private System.Windows.Forms.ComboBox cmbFailover;
        private System.Windows.Forms.Label lblFailover;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoResilient;
        private System.Windows.Forms.RadioButton rdoCosted;
        private System.Windows.Forms.RadioButton rdoNone;
        private System.Windows.Forms.Label lblExtLicensesCAremaining;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageExtAssoc;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numericUpDownExt3;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numericUpDownExt4;
        private System.Windows.Forms.Label label3;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBox3;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBox2;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numericUpDownExt5;
        private System.Windows.Forms.Label label11;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numericUpDownExt6;
        private System.Windows.Forms.Label label12;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkCreateAgentEmployee;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numericUpDownEmp;
        private System.Windows.Forms.Label label4;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numIncrAgentEmpID;
        private System.Windows.Forms.Label label5;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv3;
        private System.Windows.Forms.Label lblMediaServer;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkAppendAgentReportPrefix;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtReportingPostfix;
        private System.Windows.Forms.TextBox txtReportingPrefix;
        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;
        private System.Windows.Forms.CheckBox checkBoxRealTimeMonitoring;
        private System.Windows.Forms.FlowLayoutPanel mGeneralLayoutPanel;

        /// <summary>
        /// Default constructor
        /// </summary>
        public AgentQuickSetupPage() : this(true) { }

        /// <summary>
        /// Constructor control whether to initialize the control or not
        /// </summary>
        /// <param name="initialize">true if control is to be initialized, false if it is not</param>
        public AgentQuickSetupPage(bool initialize) : base(initialize) {
            // Passing false skips InitializeComponent, so every designer-created control field on
            // this page stays null.
            if (initialize)
                InitializeComponent();
        }


        /// <summary>
        /// Changes the title, caption and bitmap for the dialog to Agent quick setup
        /// </summary>
        protected override void updateHeader()
        {
            // The heading is the Agent resource string, a single space, then the quick setup text.
            kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Agent + " " + global::YourSiteExplorer.Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = global::YourSiteExplorer.Properties.Resources.QuickSetupImg32x32;
        }

        /// <summary>
        /// Creates a QuickSetupInfo element with Agent data filled in
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {

            // Both values stay 0 when employee creation is unchecked. When it is checked, the
            // start comes from numIncrAgentEmpID (0 to 1,000,000) and the increment from
            // numericUpDownEmp (1 to 1,000,000). Both convert to int without overflow.
            int employeeStart = 0;
            int incrEmployee = 0; ;
            if (chkCreateAgentEmployee.Checked)
            {
                employeeStart = Convert.ToInt32(numIncrAgentEmpID.Value);
                incrEmployee = Convert.ToInt32(numericUpDownEmp.Value);
            }

            // The prefix and postfix are empty strings unless the append checkbox is ticked. The
            // checkbox state is also passed on as its own flag.
            var reportingPrefix = "";
            var reportingPostfix = "";
            if (chkAppendAgentReportPrefix.Checked)
            {
                reportingPrefix = txtReportingPrefix.Text;
                reportingPostfix = txtReportingPostfix.Text;
            }

            // Convert.ToInt32 throws a FormatException if txtStart or txtEnd holds text that is
            // not an integer, and an OverflowException if the number is out of int range. The last
            // argument is the inverse of the real-time monitoring checkbox, so a ticked box sends
            // false.
            mQuickSetupInfo = new QuickSetupInfoAgent(Convert.ToInt32(txtStart.Text),
                                                            Convert.ToInt32(txtEnd.Text),
                                                            txtPrefix.Text,
                                                            txtPostfix.Text,
                                                            Guid.Empty,
                                                            Guid.Empty,
                                                            true,
                                                            true,
                                                            Agent.EmptyAgent,
                                                            employeeStart, /* Employee start */
                                                            incrEmployee, /* Employee increment */
                                                            mMediaServer,
                                                            chkAppendAgentReportPrefix.Checked,
                                                            reportingPrefix,
                                                            reportingPostfix,
                                                            !checkBoxRealTimeMonitoring.Checked
                                                            );
            // The setup record, the function and the status message are all assigned before the
            // base handler is called at the end.
            mQuickSetupFunc = AgentCollection.QuickSetUp;
            mQuickSetupStatusMessage = global::YourSiteExplorer.Properties.Resources.QuickSetupAgentProcessing;
            base.RunButtonClicked(sender, e);
        }

        /// <summary>
        /// Returns the first failing rule, or null when all pass. The order is: base rules, then a
        /// media server is present, then a default extension COS for ICP3300 servers, then a
        /// positive default COR.
        /// </summary>
        protected override ValidationError CheckValidationRules(Control aControl)
        {
            var ve = base.CheckValidationRules(aControl);
            if (ve != null)
                return ve;

            // Both the control value and the stored server object must be present. Either an empty
            // Guid or a null field fails, which also keeps the checks below from dereferencing
            // null.
            if (ucMediaServer.Value.Equals(Guid.Empty) || mMediaServer == null)
                return new ValidationError(global::YourSiteExplorer.Properties.Resources.RequiredFieldMediaServer);

            // Only ICP3300MediaServer instances get the COS check. Other server types go straight
            // to the COR test.
            var ipwave = mMediaServer as ICP3300MediaServer;
            if (ipwave != null)
                if (ipwave.GetCosOptionsCollection().FindDefaultForType(CosDefaultType.Extension) == null)
                    return new ValidationError(global::YourSiteExplorer.Properties.Resources.MandatoryCOS);

            // A DefaultCOR of 0 or below is rejected, so 1 is the smallest value that passes.
            if (mMediaServer.DefaultCOR <= 0)
                return new ValidationError(global::YourSiteExplorer.Properties.Resources.MandatoryCOR);

            return null;
        }

        /// <summary>
        /// Loads the state
        /// </summary>
        public override void LoadState() {
            // BindingSuspended is set before the base state is loaded. It is not cleared again in
            // this method.
            BindingSuspended = true;
            base.LoadState();
            
            // Gets a display name for an ID by searching the media server lookup list.
            ucMediaServer.DisplayMemberFunc = (id) =>
            {
                return LookupManagerEx.GetLookupValueList<MediaServerCollection>()
                                        .FindNameByID(id);
            };

            // Binds the selector to the ID property of MediaServerBase, so the bound value is a
            // server ID rather than a server object.
            AddBoundControl(new BindingInfo(ucMediaServer, MediaServerBase.Properties.ID.Name));


        }

        /// <summary>
        /// Edits to either reporting text box are reported to the page through ControlChanged.
        /// </summary>
        private void OnReportingFix_TextChanged(object sender, EventArgs e) {
            ControlChanged(sender, e);
        }

        /// <summary>
        /// Keeps both numeric inputs in step with the checkbox. RunButtonClicked still reads the
        /// checkbox itself before it uses their values.
        /// </summary>
        private void chkCreateAgentEmployee_CheckedChanged(object sender, EventArgs e) {
            numIncrAgentEmpID.Enabled = chkCreateAgentEmployee.Checked;
            numericUpDownEmp.Enabled = chkCreateAgentEmployee.Checked;
        }

        /// <summary>
        /// Enables or disables the reporting prefix and postfix boxes to match the append checkbox.
        /// </summary>
        private void chkAppendAgentReportPrefix_CheckedChanged(object sender, EventArgs e) {
            txtReportingPrefix.Enabled = chkAppendAgentReportPrefix.Checked;
            txtReportingPostfix.Enabled = chkAppendAgentReportPrefix.Checked;
        }

        /// <summary>
        /// The dialog opens with the current server preselected and shows only voice-capable
        /// servers. A null result leaves mMediaServer and the selector unchanged. Otherwise the
        /// field, the shown name and the Value are updated together, and then a change is
        /// signalled.
        /// </summary>
        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e) {
            var result = BrowseEntityUtil.ShowBrowseDialogFor(mMediaServer, BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if (result != null) {
                //Assign the result from browse as the media server
                mMediaServer = (MediaServerBase) result;
                ucMediaServer.TextName.Text = mMediaServer.Name;
                ucMediaServer.Value = mMediaServer.ID;
                ControlChanged(sender, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Frees the designer's component container when disposing is true. The base class is
            // always disposed afterwards.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the page's controls. The tab control added to pnlTab holds three pages: the media
        /// server selector with the monitoring checkbox, the agent employee ID inputs, and the
        /// reporting prefix and postfix. Layout is suspended until every property has been applied.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentQuickSetupPage));
            this.gbEmployee = new System.Windows.Forms.GroupBox();
            this.chkCreateEmployee = new System.Windows.Forms.CheckBox();
            this.numIncrEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblIncrementEmpID = new System.Windows.Forms.Label();
            this.numStartEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblStartEmpID = new System.Windows.Forms.Label();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cmbFailover = new System.Windows.Forms.ComboBox();
            this.lblFailover = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoResilient = new System.Windows.Forms.RadioButton();
            this.rdoCosted = new System.Windows.Forms.RadioButton();
            this.rdoNone = new System.Windows.Forms.RadioButton();
            this.lblExtLicensesCAremaining = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabPageExtAssoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.numericUpDownExt3 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownExt4 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageAdv1 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.tabPageAdv2 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.numericUpDownExt5 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownExt6 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label12 = new System.Windows.Forms.Label();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdv3 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.checkBoxRealTimeMonitoring = new System.Windows.Forms.CheckBox();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.tabPageAdv4 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkCreateAgentEmployee = new System.Windows.Forms.CheckBox();
            this.numericUpDownEmp = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label4 = new System.Windows.Forms.Label();
            this.numIncrAgentEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageAdv5 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtReportingPostfix = new System.Windows.Forms.TextBox();
            this.txtReportingPrefix = new System.Windows.Forms.TextBox();
            this.chkAppendAgentReportPrefix = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.mGeneralLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTab.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.gbEmployee.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageExtAssoc.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageAdv1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPageAdv2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabControlAdv.SuspendLayout();
            this.tabPageAdv3.SuspendLayout();
            this.tabPageAdv4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPageAdv5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.mGeneralLayoutPanel.SuspendLayout();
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
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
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
            // 
            // numIncrEmpID
            // 
            resources.ApplyResources(this.numIncrEmpID, "numIncrEmpID");
            this.numIncrEmpID.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numIncrEmpID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numIncrEmpID.Name = "numIncrEmpID";
            this.numIncrEmpID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblIncrementEmpID
            // 
            resources.ApplyResources(this.lblIncrementEmpID, "lblIncrementEmpID");
            this.lblIncrementEmpID.Name = "lblIncrementEmpID";
            // 
            // numStartEmpID
            // 
            resources.ApplyResources(this.numStartEmpID, "numStartEmpID");
            this.numStartEmpID.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numStartEmpID.Name = "numStartEmpID";
            // 
            // lblStartEmpID
            // 
            resources.ApplyResources(this.lblStartEmpID, "lblStartEmpID");
            this.lblStartEmpID.Name = "lblStartEmpID";
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.cmbFailover);
            this.tabPageGeneral.Controls.Add(this.lblFailover);
            this.tabPageGeneral.Controls.Add(this.groupBox1);
            this.tabPageGeneral.Controls.Add(this.label1);
            this.tabPageGeneral.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // cmbFailover
            // 
            this.cmbFailover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFailover.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFailover, "cmbFailover");
            this.cmbFailover.Name = "cmbFailover";
            // 
            // lblFailover
            // 
            resources.ApplyResources(this.lblFailover, "lblFailover");
            this.lblFailover.Name = "lblFailover";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoResilient);
            this.groupBox1.Controls.Add(this.rdoCosted);
            this.groupBox1.Controls.Add(this.rdoNone);
            this.groupBox1.Controls.Add(this.lblExtLicensesCAremaining);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdoResilient
            // 
            resources.ApplyResources(this.rdoResilient, "rdoResilient");
            this.rdoResilient.Name = "rdoResilient";
            this.rdoResilient.TabStop = true;
            this.rdoResilient.UseVisualStyleBackColor = true;
            // 
            // rdoCosted
            // 
            resources.ApplyResources(this.rdoCosted, "rdoCosted");
            this.rdoCosted.Name = "rdoCosted";
            this.rdoCosted.TabStop = true;
            this.rdoCosted.UseVisualStyleBackColor = true;
            // 
            // rdoNone
            // 
            resources.ApplyResources(this.rdoNone, "rdoNone");
            this.rdoNone.Checked = true;
            this.rdoNone.Name = "rdoNone";
            this.rdoNone.TabStop = true;
            this.rdoNone.UseVisualStyleBackColor = true;
            // 
            // lblExtLicensesCAremaining
            // 
            resources.ApplyResources(this.lblExtLicensesCAremaining, "lblExtLicensesCAremaining");
            this.lblExtLicensesCAremaining.Name = "lblExtLicensesCAremaining";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // tabPageExtAssoc
            // 
            this.tabPageExtAssoc.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPageExtAssoc, "tabPageExtAssoc");
            this.tabPageExtAssoc.Name = "tabPageExtAssoc";
            this.tabPageExtAssoc.ThemesEnabled = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.numericUpDownExt3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.numericUpDownExt4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // numericUpDownExt3
            // 
            resources.ApplyResources(this.numericUpDownExt3, "numericUpDownExt3");
            this.numericUpDownExt3.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownExt3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownExt3.Name = "numericUpDownExt3";
            this.numericUpDownExt3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDownExt4
            // 
            resources.ApplyResources(this.numericUpDownExt4, "numericUpDownExt4");
            this.numericUpDownExt4.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownExt4.Name = "numericUpDownExt4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabPageAdv1
            // 
            this.tabPageAdv1.Controls.Add(this.comboBox2);
            this.tabPageAdv1.Controls.Add(this.label6);
            this.tabPageAdv1.Controls.Add(this.groupBox3);
            this.tabPageAdv1.Controls.Add(this.label10);
            this.tabPageAdv1.Controls.Add(this.comboBox3);
            resources.ApplyResources(this.tabPageAdv1, "tabPageAdv1");
            this.tabPageAdv1.Name = "tabPageAdv1";
            this.tabPageAdv1.ThemesEnabled = false;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.Name = "comboBox3";
            // 
            // tabPageAdv2
            // 
            this.tabPageAdv2.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabPageAdv2, "tabPageAdv2");
            this.tabPageAdv2.Name = "tabPageAdv2";
            this.tabPageAdv2.ThemesEnabled = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBox2);
            this.groupBox4.Controls.Add(this.numericUpDownExt5);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.numericUpDownExt6);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // numericUpDownExt5
            // 
            resources.ApplyResources(this.numericUpDownExt5, "numericUpDownExt5");
            this.numericUpDownExt5.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownExt5.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownExt5.Name = "numericUpDownExt5";
            this.numericUpDownExt5.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numericUpDownExt6
            // 
            resources.ApplyResources(this.numericUpDownExt6, "numericUpDownExt6");
            this.numericUpDownExt6.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownExt6.Name = "numericUpDownExt6";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageAdv3);
            this.tabControlAdv.Controls.Add(this.tabPageAdv4);
            this.tabControlAdv.Controls.Add(this.tabPageAdv5);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageAdv3
            // 
            this.tabPageAdv3.Controls.Add(this.mGeneralLayoutPanel);
            this.tabPageAdv3.Controls.Add(this.checkBoxRealTimeMonitoring);
            resources.ApplyResources(this.tabPageAdv3, "tabPageAdv3");
            this.tabPageAdv3.Name = "tabPageAdv3";
            this.tabPageAdv3.ThemesEnabled = false;
            // 
            // checkBoxRealTimeMonitoring
            // 
            resources.ApplyResources(this.checkBoxRealTimeMonitoring, "checkBoxRealTimeMonitoring");
            this.checkBoxRealTimeMonitoring.Name = "checkBoxRealTimeMonitoring";
            this.checkBoxRealTimeMonitoring.UseVisualStyleBackColor = true;
            // 
            // ucMediaServer
            // 
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButton = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblMediaServer.Name = "lblMediaServer";
            // 
            // tabPageAdv4
            // 
            this.tabPageAdv4.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tabPageAdv4, "tabPageAdv4");
            this.tabPageAdv4.Name = "tabPageAdv4";
            this.tabPageAdv4.ThemesEnabled = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkCreateAgentEmployee);
            this.groupBox5.Controls.Add(this.numericUpDownEmp);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.numIncrAgentEmpID);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // chkCreateAgentEmployee
            // 
            resources.ApplyResources(this.chkCreateAgentEmployee, "chkCreateAgentEmployee");
            this.chkCreateAgentEmployee.Name = "chkCreateAgentEmployee";
            this.chkCreateAgentEmployee.UseVisualStyleBackColor = true;
            this.chkCreateAgentEmployee.CheckedChanged += new System.EventHandler(this.chkCreateAgentEmployee_CheckedChanged);
            // 
            // numericUpDownEmp
            // 
            resources.ApplyResources(this.numericUpDownEmp, "numericUpDownEmp");
            this.numericUpDownEmp.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownEmp.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEmp.Name = "numericUpDownEmp";
            this.numericUpDownEmp.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numIncrAgentEmpID
            // 
            resources.ApplyResources(this.numIncrAgentEmpID, "numIncrAgentEmpID");
            this.numIncrAgentEmpID.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numIncrAgentEmpID.Name = "numIncrAgentEmpID";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tabPageAdv5
            // 
            this.tabPageAdv5.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPageAdv5, "tabPageAdv5");
            this.tabPageAdv5.Name = "tabPageAdv5";
            this.tabPageAdv5.ThemesEnabled = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtReportingPostfix);
            this.groupBox6.Controls.Add(this.txtReportingPrefix);
            this.groupBox6.Controls.Add(this.chkAppendAgentReportPrefix);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // txtReportingPostfix
            // 
            resources.ApplyResources(this.txtReportingPostfix, "txtReportingPostfix");
            this.txtReportingPostfix.Name = "txtReportingPostfix";
            this.txtReportingPostfix.Tag = "Dialable";
            this.txtReportingPostfix.TextChanged += new System.EventHandler(this.OnReportingFix_TextChanged);
            // 
            // txtReportingPrefix
            // 
            resources.ApplyResources(this.txtReportingPrefix, "txtReportingPrefix");
            this.txtReportingPrefix.Name = "txtReportingPrefix";
            this.txtReportingPrefix.Tag = "Dialable";
            this.txtReportingPrefix.TextChanged += new System.EventHandler(this.OnReportingFix_TextChanged);
            // 
            // chkAppendAgentReportPrefix
            // 
            resources.ApplyResources(this.chkAppendAgentReportPrefix, "chkAppendAgentReportPrefix");
            this.chkAppendAgentReportPrefix.Name = "chkAppendAgentReportPrefix";
            this.chkAppendAgentReportPrefix.UseVisualStyleBackColor = true;
            this.chkAppendAgentReportPrefix.CheckedChanged += new System.EventHandler(this.chkAppendAgentReportPrefix_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mGeneralLayoutPanel
            // 
            this.mGeneralLayoutPanel.Controls.Add(this.lblMediaServer);
            this.mGeneralLayoutPanel.Controls.Add(this.ucMediaServer);
            resources.ApplyResources(this.mGeneralLayoutPanel, "mGeneralLayoutPanel");
            this.mGeneralLayoutPanel.Name = "mGeneralLayoutPanel";
            // 
            // AgentQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AgentQuickSetupPage";
            this.pnlTab.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.gbEmployee.ResumeLayout(false);
            this.gbEmployee.PerformLayout();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageExtAssoc.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageAdv1.ResumeLayout(false);
            this.tabPageAdv1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPageAdv2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageAdv3.ResumeLayout(false);
            this.tabPageAdv3.PerformLayout();
            this.tabPageAdv4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPageAdv5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.mGeneralLayoutPanel.ResumeLayout(false);
            this.mGeneralLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
