namespace ProfileCopier {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    public partial class MainForm {
        
        private IContainer components;
        
        private Button btnCopy;
        
        private TextBox txtSourceEmployeeReporting;
        
        private Label lblSourceEmployeeReporting;
        
        private TextBox txtDestinationEmployeeReportingNumbers;
        
        private TextBox txtConsoleOutput;
        
        private Label lblConsoleOutput;
        
        private ErrorProvider errorProvider;
        
        private CheckBox chkClearProfileBeforeCopy;
        
        private CheckedListBox lbProfileOptions;
        
        private Button btnSelectAll;
        
        private Button btnResetSelections;
        
        private CheckBox chkAllowSelectingFavQueues;
        
        private Label lblProfileOptions;

        private RadioButton rbSingleDestEmployee;

        private Label lblDestinationEndRange;

        private Label lblDestinationStartRange;

        private NumericUpDown numericUpDownEndRange;

        private NumericUpDown numericUpDownStartRange;

        private GroupBox groupBoxDestEmployee;

        private RadioButton rbCopyToAllEmployees;

        private RadioButton rbRangeDestEmpRepNumbers;

        private GroupBox gbOptions;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnCopy = new System.Windows.Forms.Button();
            this.txtSourceEmployeeReporting = new System.Windows.Forms.TextBox();
            this.lblSourceEmployeeReporting = new System.Windows.Forms.Label();
            this.txtDestinationEmployeeReportingNumbers = new System.Windows.Forms.TextBox();
            this.txtConsoleOutput = new System.Windows.Forms.TextBox();
            this.lblConsoleOutput = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lbProfileOptions = new System.Windows.Forms.CheckedListBox();
            this.chkClearProfileBeforeCopy = new System.Windows.Forms.CheckBox();
            this.btnResetSelections = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.chkAllowSelectingFavQueues = new System.Windows.Forms.CheckBox();
            this.lblProfileOptions = new System.Windows.Forms.Label();
            this.numericUpDownStartRange = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEndRange = new System.Windows.Forms.NumericUpDown();
            this.lblDestinationStartRange = new System.Windows.Forms.Label();
            this.lblDestinationEndRange = new System.Windows.Forms.Label();
            this.rbSingleDestEmployee = new System.Windows.Forms.RadioButton();
            this.rbRangeDestEmpRepNumbers = new System.Windows.Forms.RadioButton();
            this.groupBoxDestEmployee = new System.Windows.Forms.GroupBox();
            this.rbCopyToAllEmployees = new System.Windows.Forms.RadioButton();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndRange)).BeginInit();
            this.groupBoxDestEmployee.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCopy
            // 
            this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.Location = new System.Drawing.Point(12, 381);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(744, 39);
            this.btnCopy.TabIndex = 8;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // txtSourceEmployeeReporting
            // 
            this.errorProvider.SetIconAlignment(this.txtSourceEmployeeReporting, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.txtSourceEmployeeReporting.Location = new System.Drawing.Point(251, 12);
            this.txtSourceEmployeeReporting.Name = "txtSourceEmployeeReporting";
            this.txtSourceEmployeeReporting.Size = new System.Drawing.Size(138, 20);
            this.txtSourceEmployeeReporting.TabIndex = 1;
            this.txtSourceEmployeeReporting.TextChanged += new System.EventHandler(this.txtSourceEmployeeReporting_TextChanged);
            this.txtSourceEmployeeReporting.Validating += new System.ComponentModel.CancelEventHandler(this.txtSourceEmployeeReporting_Validating);
            // 
            // lblSourceEmployeeReporting
            // 
            this.lblSourceEmployeeReporting.AutoSize = true;
            this.lblSourceEmployeeReporting.Location = new System.Drawing.Point(28, 15);
            this.lblSourceEmployeeReporting.Name = "lblSourceEmployeeReporting";
            this.lblSourceEmployeeReporting.Size = new System.Drawing.Size(182, 13);
            this.lblSourceEmployeeReporting.TabIndex = 99;
            this.lblSourceEmployeeReporting.Text = "Source Employee Reporting Number:";
            // 
            // txtDestinationEmployeeReportingNumbers
            // 
            this.errorProvider.SetIconAlignment(this.txtDestinationEmployeeReportingNumbers, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.txtDestinationEmployeeReportingNumbers.Location = new System.Drawing.Point(248, 24);
            this.txtDestinationEmployeeReportingNumbers.Name = "txtDestinationEmployeeReportingNumbers";
            this.txtDestinationEmployeeReportingNumbers.Size = new System.Drawing.Size(281, 20);
            this.txtDestinationEmployeeReportingNumbers.TabIndex = 2;
            this.txtDestinationEmployeeReportingNumbers.TextChanged += new System.EventHandler(this.txtDestinationEmployeeReportingNumbers_TextChanged);
            this.txtDestinationEmployeeReportingNumbers.Validating += new System.ComponentModel.CancelEventHandler(this.txtDestinationEmployeeReportingNumbers_Validating);
            // 
            // txtConsoleOutput
            // 
            this.txtConsoleOutput.BackColor = System.Drawing.Color.Black;
            this.txtConsoleOutput.ForeColor = System.Drawing.Color.Lime;
            this.txtConsoleOutput.Location = new System.Drawing.Point(15, 439);
            this.txtConsoleOutput.Multiline = true;
            this.txtConsoleOutput.Name = "txtConsoleOutput";
            this.txtConsoleOutput.ReadOnly = true;
            this.txtConsoleOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtConsoleOutput.Size = new System.Drawing.Size(741, 141);
            this.txtConsoleOutput.TabIndex = 6;
            this.txtConsoleOutput.WordWrap = false;
            // 
            // lblConsoleOutput
            // 
            this.lblConsoleOutput.AutoSize = true;
            this.lblConsoleOutput.Location = new System.Drawing.Point(12, 423);
            this.lblConsoleOutput.Name = "lblConsoleOutput";
            this.lblConsoleOutput.Size = new System.Drawing.Size(42, 13);
            this.lblConsoleOutput.TabIndex = 7;
            this.lblConsoleOutput.Text = "Output:";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lbProfileOptions
            // 
            this.lbProfileOptions.CheckOnClick = true;
            this.lbProfileOptions.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.lbProfileOptions, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.lbProfileOptions.Items.AddRange(new object[] {
            "allowFilterMultiselect",
            "allowPickAndReplyOption",
            "allowPickOption",
            "allowReplyAllOption",
            "allowReplyOption",
            "chatClientUseLastReplyTemplateFolderLocation",
            "compactLeftNav",
            "contactsImportAfterError",
            "conversationToasterDelay",
            "Dashboards",
            "emailClearQuickReplyTemplatesAfterInsert",
            "emailExpandHeaders",
            "emailMobileView",
            "emailQuickReplyTemplates",
            "emailUseLastReplyTemplateFolderLocation",
            "enableAccessibilityEnhancements",
            "favoriteQueues",
            "featureTeacher",
            "filterOnlyShowMyItemsForOptions",
            "followUpToasterDelay",
            "historyGrid",
            "historyShowGrid",
            "hotDeskLoginSettings",
            "inboxAgentStat",
            "inboxChildHeight",
            "inboxChildWidth",
            "inboxGrid",
            "inboxShowGrid",
            "inboxSplitPaneId",
            "inboxWidth",
            "infoErrorToasterDelay",
            "lastClip",
            "lastReplyTemplateLocationChat",
            "lastReplyTemplateLocationEmail",
            "lastVisitedDashboard",
            "landingPage",
            "navigateToConversationOnAccept",
            "pastePlainTextEmail",
            "previouslyContacted",
            "queueGrid",
            "queueShowGrid",
            "quickClipFroms",
            "quickReplyTemplates",
            "requestHelpTimeOut",
            "searchForReusableCaseEmail",
            "showInboxSplitPane",
            "showSipAccept",
            "streamLogsToServer"});
            this.lbProfileOptions.Location = new System.Drawing.Point(263, 206);
            this.lbProfileOptions.Name = "lbProfileOptions";
            this.lbProfileOptions.Size = new System.Drawing.Size(387, 169);
            this.lbProfileOptions.Sorted = true;
            this.lbProfileOptions.TabIndex = 12;
            this.lbProfileOptions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbProfileOptions_ItemCheck);
            this.lbProfileOptions.SelectedIndexChanged += new System.EventHandler(this.lbProfileOptions_SelectedIndexChanged);
            this.lbProfileOptions.Validating += new System.ComponentModel.CancelEventHandler(this.lbProfileOptions_Validating);
            // 
            // chkClearProfileBeforeCopy
            // 
            this.chkClearProfileBeforeCopy.AutoSize = true;
            this.chkClearProfileBeforeCopy.Location = new System.Drawing.Point(9, 19);
            this.chkClearProfileBeforeCopy.Name = "chkClearProfileBeforeCopy";
            this.chkClearProfileBeforeCopy.Size = new System.Drawing.Size(154, 17);
            this.chkClearProfileBeforeCopy.TabIndex = 6;
            this.chkClearProfileBeforeCopy.Text = "Clear profile before copying";
            this.chkClearProfileBeforeCopy.UseVisualStyleBackColor = true;
            // 
            // btnResetSelections
            // 
            this.btnResetSelections.Location = new System.Drawing.Point(656, 234);
            this.btnResetSelections.Name = "btnResetSelections";
            this.btnResetSelections.Size = new System.Drawing.Size(75, 23);
            this.btnResetSelections.TabIndex = 13;
            this.btnResetSelections.Text = "Clear";
            this.btnResetSelections.UseVisualStyleBackColor = true;
            this.btnResetSelections.Click += new System.EventHandler(this.btnResetSelections_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(656, 206);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 14;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // chkAllowSelectingFavQueues
            // 
            this.chkAllowSelectingFavQueues.AutoCheck = false;
            this.chkAllowSelectingFavQueues.AutoSize = true;
            this.chkAllowSelectingFavQueues.Location = new System.Drawing.Point(9, 42);
            this.chkAllowSelectingFavQueues.Name = "chkAllowSelectingFavQueues";
            this.chkAllowSelectingFavQueues.Size = new System.Drawing.Size(179, 17);
            this.chkAllowSelectingFavQueues.TabIndex = 7;
            this.chkAllowSelectingFavQueues.Text = "Allow Copying Favourite Queues";
            this.chkAllowSelectingFavQueues.UseVisualStyleBackColor = true;
            this.chkAllowSelectingFavQueues.Click += new System.EventHandler(this.chkAllowSelectingFavQueues_Click);
            // 
            // lblProfileOptions
            // 
            this.lblProfileOptions.AutoSize = true;
            this.lblProfileOptions.Location = new System.Drawing.Point(260, 190);
            this.lblProfileOptions.Name = "lblProfileOptions";
            this.lblProfileOptions.Size = new System.Drawing.Size(191, 13);
            this.lblProfileOptions.TabIndex = 16;
            this.lblProfileOptions.Text = "Pick the Profile Data you want to copy:";
            // 
            // numericUpDownStartRange
            // 
            this.numericUpDownStartRange.Enabled = false;
            this.numericUpDownStartRange.Location = new System.Drawing.Point(275, 73);
            this.numericUpDownStartRange.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownStartRange.Name = "numericUpDownStartRange";
            this.numericUpDownStartRange.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownStartRange.TabIndex = 3;
            this.numericUpDownStartRange.ValueChanged += new System.EventHandler(this.numericUpDownStartRange_ValueChanged);
            this.numericUpDownStartRange.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownStartRange_Validating);
            // 
            // numericUpDownEndRange
            // 
            this.numericUpDownEndRange.Enabled = false;
            this.numericUpDownEndRange.Location = new System.Drawing.Point(409, 73);
            this.numericUpDownEndRange.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownEndRange.Name = "numericUpDownEndRange";
            this.numericUpDownEndRange.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownEndRange.TabIndex = 4;
            this.numericUpDownEndRange.ValueChanged += new System.EventHandler(this.numericUpDownEndRange_ValueChanged);
            this.numericUpDownEndRange.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownEndRange_Validating);
            // 
            // lblDestinationStartRange
            // 
            this.lblDestinationStartRange.AutoSize = true;
            this.lblDestinationStartRange.Enabled = false;
            this.lblDestinationStartRange.Location = new System.Drawing.Point(237, 75);
            this.lblDestinationStartRange.Name = "lblDestinationStartRange";
            this.lblDestinationStartRange.Size = new System.Drawing.Size(32, 13);
            this.lblDestinationStartRange.TabIndex = 98;
            this.lblDestinationStartRange.Text = "Start:";
            // 
            // lblDestinationEndRange
            // 
            this.lblDestinationEndRange.AutoSize = true;
            this.lblDestinationEndRange.Enabled = false;
            this.lblDestinationEndRange.Location = new System.Drawing.Point(371, 75);
            this.lblDestinationEndRange.Name = "lblDestinationEndRange";
            this.lblDestinationEndRange.Size = new System.Drawing.Size(29, 13);
            this.lblDestinationEndRange.TabIndex = 97;
            this.lblDestinationEndRange.Text = "End:";
            // 
            // rbSingleDestEmployee
            // 
            this.rbSingleDestEmployee.Checked = true;
            this.rbSingleDestEmployee.Location = new System.Drawing.Point(6, 19);
            this.rbSingleDestEmployee.Name = "rbSingleDestEmployee";
            this.rbSingleDestEmployee.Size = new System.Drawing.Size(229, 39);
            this.rbSingleDestEmployee.TabIndex = 23;
            this.rbSingleDestEmployee.TabStop = true;
            this.rbSingleDestEmployee.Text = "Enter single or comma delimited destination Employee Reporting Number(s):";
            this.rbSingleDestEmployee.UseVisualStyleBackColor = true;
            this.rbSingleDestEmployee.CheckedChanged += new System.EventHandler(this.rbSingleDestEmployee_CheckedChanged);
            // 
            // rbRangeDestEmpRepNumbers
            // 
            this.rbRangeDestEmpRepNumbers.Location = new System.Drawing.Point(6, 64);
            this.rbRangeDestEmpRepNumbers.Name = "rbRangeDestEmpRepNumbers";
            this.rbRangeDestEmpRepNumbers.Size = new System.Drawing.Size(229, 48);
            this.rbRangeDestEmpRepNumbers.TabIndex = 24;
            this.rbRangeDestEmpRepNumbers.Text = "Enter a range of destination employee reporting numbers: (source employee excluded" +
    " automatically)";
            this.rbRangeDestEmpRepNumbers.UseVisualStyleBackColor = true;
            this.rbRangeDestEmpRepNumbers.CheckedChanged += new System.EventHandler(this.rbRangeDestEmpRepNumbers_CheckedChanged);
            // 
            // groupBoxDestEmployee
            // 
            this.groupBoxDestEmployee.Controls.Add(this.rbCopyToAllEmployees);
            this.groupBoxDestEmployee.Controls.Add(this.txtDestinationEmployeeReportingNumbers);
            this.groupBoxDestEmployee.Controls.Add(this.rbRangeDestEmpRepNumbers);
            this.groupBoxDestEmployee.Controls.Add(this.rbSingleDestEmployee);
            this.groupBoxDestEmployee.Controls.Add(this.numericUpDownStartRange);
            this.groupBoxDestEmployee.Controls.Add(this.lblDestinationEndRange);
            this.groupBoxDestEmployee.Controls.Add(this.numericUpDownEndRange);
            this.groupBoxDestEmployee.Controls.Add(this.lblDestinationStartRange);
            this.groupBoxDestEmployee.Location = new System.Drawing.Point(3, 38);
            this.groupBoxDestEmployee.Name = "groupBoxDestEmployee";
            this.groupBoxDestEmployee.Size = new System.Drawing.Size(734, 149);
            this.groupBoxDestEmployee.TabIndex = 2;
            this.groupBoxDestEmployee.TabStop = false;
            this.groupBoxDestEmployee.Text = "Select how to enter destination employees:";
            // 
            // rbCopyToAllEmployees
            // 
            this.rbCopyToAllEmployees.AutoSize = true;
            this.rbCopyToAllEmployees.Location = new System.Drawing.Point(6, 110);
            this.rbCopyToAllEmployees.Name = "rbCopyToAllEmployees";
            this.rbCopyToAllEmployees.Size = new System.Drawing.Size(273, 17);
            this.rbCopyToAllEmployees.TabIndex = 5;
            this.rbCopyToAllEmployees.Text = "Copy to ALL employees (excluding source employee)";
            this.rbCopyToAllEmployees.UseVisualStyleBackColor = true;
            this.rbCopyToAllEmployees.CheckedChanged += new System.EventHandler(this.rbCopyToAllEmployees_CheckedChanged);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.chkClearProfileBeforeCopy);
            this.gbOptions.Controls.Add(this.chkAllowSelectingFavQueues);
            this.gbOptions.Location = new System.Drawing.Point(3, 206);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(254, 169);
            this.gbOptions.TabIndex = 26;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 586);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.groupBoxDestEmployee);
            this.Controls.Add(this.lblProfileOptions);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnResetSelections);
            this.Controls.Add(this.lbProfileOptions);
            this.Controls.Add(this.lblConsoleOutput);
            this.Controls.Add(this.txtConsoleOutput);
            this.Controls.Add(this.lblSourceEmployeeReporting);
            this.Controls.Add(this.txtSourceEmployeeReporting);
            this.Controls.Add(this.btnCopy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Web Ignite Profile Copier";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndRange)).EndInit();
            this.groupBoxDestEmployee.ResumeLayout(false);
            this.groupBoxDestEmployee.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
