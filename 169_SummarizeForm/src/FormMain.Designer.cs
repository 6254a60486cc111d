namespace SummarizeForm
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.buttonSummarize = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.chkCosting = new System.Windows.Forms.CheckBox();
            this.chkDeviceByPeriod = new System.Windows.Forms.CheckBox();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.chkAgentTrace = new System.Windows.Forms.CheckBox();
            this.chkDeviceByDevice = new System.Windows.Forms.CheckBox();
            this.chkRTSA = new System.Windows.Forms.CheckBox();
            this.chkTraffic = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUseRealtimeFiling = new System.Windows.Forms.CheckBox();
            this.checkBoxAdvancedTraceStatistics = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxUseLicense = new System.Windows.Forms.CheckBox();
            this.numericUpDownDaysBeforeFlush = new System.Windows.Forms.NumericUpDown();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorkerSummary = new System.ComponentModel.BackgroundWorker();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageStandard = new System.Windows.Forms.TabPage();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageOLAPAnalysis = new System.Windows.Forms.TabPage();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxOLAPAnalysis = new System.Windows.Forms.CheckBox();
            this.textBoxSSASServer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonBuild = new System.Windows.Forms.Button();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.linkLabelViewLog = new System.Windows.Forms.LinkLabel();
            this.buttonPurgeAll = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridViewAdvancedSettings = new System.Windows.Forms.DataGridView();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exists = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.advancedSummarizeSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxLoggingLevel = new System.Windows.Forms.ComboBox();
            this.tabPageHealthCheck = new System.Windows.Forms.TabPage();
            this.linkLabelHealthCheckLog = new System.Windows.Forms.LinkLabel();
            this.checkBoxRunHealthCheck = new System.Windows.Forms.CheckBox();
            this.dataGridViewHealthCheck = new System.Windows.Forms.DataGridView();
            this.validatorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.healthCheckResultsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonExit = new System.Windows.Forms.Button();
            this.backgroundWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.backgroundWorkerOlap = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorkerHealthCheck = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorkerUpdateLocation = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysBeforeFlush)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageStandard.SuspendLayout();
            this.tabPageOLAPAnalysis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPageAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdvancedSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedSummarizeSettingsBindingSource)).BeginInit();
            this.tabPageHealthCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHealthCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.healthCheckResultsBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSummarize
            // 
            this.buttonSummarize.Location = new System.Drawing.Point(362, 386);
            this.buttonSummarize.Name = "buttonSummarize";
            this.buttonSummarize.Size = new System.Drawing.Size(75, 23);
            this.buttonSummarize.TabIndex = 2;
            this.buttonSummarize.Text = "Summarize";
            this.buttonSummarize.Click += new System.EventHandler(this.buttonSummarize_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(7, 364);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(340, 23);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "<status>";
            // 
            // chkCosting
            // 
            this.chkCosting.AutoSize = true;
            this.chkCosting.Checked = true;
            this.chkCosting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCosting.Location = new System.Drawing.Point(30, 76);
            this.chkCosting.Name = "chkCosting";
            this.chkCosting.Size = new System.Drawing.Size(100, 17);
            this.chkCosting.TabIndex = 4;
            this.chkCosting.Text = "Call Accounting";
            // 
            // chkDeviceByPeriod
            // 
            this.chkDeviceByPeriod.AutoSize = true;
            this.chkDeviceByPeriod.Location = new System.Drawing.Point(30, 53);
            this.chkDeviceByPeriod.Name = "chkDeviceByPeriod";
            this.chkDeviceByPeriod.Size = new System.Drawing.Size(107, 17);
            this.chkDeviceByPeriod.TabIndex = 6;
            this.chkDeviceByPeriod.Text = "Device by Period";
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(6, 386);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(341, 23);
            this.pbProgress.TabIndex = 17;
            // 
            // chkAgentTrace
            // 
            this.chkAgentTrace.AutoSize = true;
            this.chkAgentTrace.Location = new System.Drawing.Point(265, 53);
            this.chkAgentTrace.Name = "chkAgentTrace";
            this.chkAgentTrace.Size = new System.Drawing.Size(116, 17);
            this.chkAgentTrace.TabIndex = 18;
            this.chkAgentTrace.Text = "Agent Event Trace";
            // 
            // chkDeviceByDevice
            // 
            this.chkDeviceByDevice.AutoSize = true;
            this.chkDeviceByDevice.Location = new System.Drawing.Point(143, 53);
            this.chkDeviceByDevice.Name = "chkDeviceByDevice";
            this.chkDeviceByDevice.Size = new System.Drawing.Size(111, 17);
            this.chkDeviceByDevice.TabIndex = 19;
            this.chkDeviceByDevice.Text = "Device by Device";
            // 
            // chkRTSA
            // 
            this.chkRTSA.AutoSize = true;
            this.chkRTSA.Location = new System.Drawing.Point(143, 76);
            this.chkRTSA.Name = "chkRTSA";
            this.chkRTSA.Size = new System.Drawing.Size(116, 17);
            this.chkRTSA.TabIndex = 20;
            this.chkRTSA.Text = "Adherance (RTSA)";
            // 
            // chkTraffic
            // 
            this.chkTraffic.AutoSize = true;
            this.chkTraffic.Checked = true;
            this.chkTraffic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTraffic.Location = new System.Drawing.Point(265, 76);
            this.chkTraffic.Name = "chkTraffic";
            this.chkTraffic.Size = new System.Drawing.Size(56, 17);
            this.chkTraffic.TabIndex = 21;
            this.chkTraffic.Text = "Traffic";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRealtimeFiling);
            this.groupBox1.Controls.Add(this.checkBoxAdvancedTraceStatistics);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.checkBoxUseLicense);
            this.groupBox1.Controls.Add(this.numericUpDownDaysBeforeFlush);
            this.groupBox1.Controls.Add(this.chkTraffic);
            this.groupBox1.Controls.Add(this.chkDeviceByPeriod);
            this.groupBox1.Controls.Add(this.chkDeviceByDevice);
            this.groupBox1.Controls.Add(this.chkRTSA);
            this.groupBox1.Controls.Add(this.chkAgentTrace);
            this.groupBox1.Controls.Add(this.chkCosting);
            this.groupBox1.Location = new System.Drawing.Point(17, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 171);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Advanced summarize options";
            // 
            // chkUseRealtimeFiling
            // 
            this.chkUseRealtimeFiling.AutoSize = true;
            this.chkUseRealtimeFiling.Location = new System.Drawing.Point(5, 135);
            this.chkUseRealtimeFiling.Name = "chkUseRealtimeFiling";
            this.chkUseRealtimeFiling.Size = new System.Drawing.Size(211, 17);
            this.chkUseRealtimeFiling.TabIndex = 33;
            this.chkUseRealtimeFiling.Text = "Use Realtime Filing (bulk filing disabled)";
            this.chkUseRealtimeFiling.UseVisualStyleBackColor = true;
            this.chkUseRealtimeFiling.CheckedChanged += new System.EventHandler(this.chkUseRealtimeFiling_CheckedChanged);
            // 
            // checkBoxAdvancedTraceStatistics
            // 
            this.checkBoxAdvancedTraceStatistics.AutoSize = true;
            this.checkBoxAdvancedTraceStatistics.Location = new System.Drawing.Point(5, 112);
            this.checkBoxAdvancedTraceStatistics.Name = "checkBoxAdvancedTraceStatistics";
            this.checkBoxAdvancedTraceStatistics.Size = new System.Drawing.Size(444, 17);
            this.checkBoxAdvancedTraceStatistics.TabIndex = 32;
            this.checkBoxAdvancedTraceStatistics.Text = "Advanced Trace Statistics (Full trace output used for troubleshooting and OLAP ana" +
    "lysis)";
            this.checkBoxAdvancedTraceStatistics.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(223, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(156, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "Number of days before flushing:";
            this.label6.Visible = false;
            // 
            // checkBoxUseLicense
            // 
            this.checkBoxUseLicense.AutoSize = true;
            this.checkBoxUseLicense.Checked = true;
            this.checkBoxUseLicense.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseLicense.Location = new System.Drawing.Point(5, 23);
            this.checkBoxUseLicense.Name = "checkBoxUseLicense";
            this.checkBoxUseLicense.Size = new System.Drawing.Size(160, 17);
            this.checkBoxUseLicense.TabIndex = 8;
            this.checkBoxUseLicense.Text = "Use current machine license";
            this.checkBoxUseLicense.UseVisualStyleBackColor = true;
            this.checkBoxUseLicense.CheckedChanged += new System.EventHandler(this.checkBoxUseLicense_CheckedChanged);
            // 
            // numericUpDownDaysBeforeFlush
            // 
            this.numericUpDownDaysBeforeFlush.Location = new System.Drawing.Point(404, 19);
            this.numericUpDownDaysBeforeFlush.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownDaysBeforeFlush.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDownDaysBeforeFlush.Name = "numericUpDownDaysBeforeFlush";
            this.numericUpDownDaysBeforeFlush.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownDaysBeforeFlush.TabIndex = 30;
            this.numericUpDownDaysBeforeFlush.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDownDaysBeforeFlush.Visible = false;
            // 
            // backgroundWorkerSummary
            // 
            this.backgroundWorkerSummary.WorkerReportsProgress = true;
            this.backgroundWorkerSummary.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSummary_DoWork);
            this.backgroundWorkerSummary.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerProgressChanged);
            this.backgroundWorkerSummary.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSummary_RunWorkerCompleted);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageStandard);
            this.tabControlMain.Controls.Add(this.tabPageOLAPAnalysis);
            this.tabControlMain.Controls.Add(this.tabPageAdvanced);
            this.tabControlMain.Controls.Add(this.tabPageHealthCheck);
            this.tabControlMain.Location = new System.Drawing.Point(6, 61);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(516, 295);
            this.tabControlMain.TabIndex = 29;
            // 
            // tabPageStandard
            // 
            this.tabPageStandard.Controls.Add(this.dateTimePickerEnd);
            this.tabPageStandard.Controls.Add(this.label5);
            this.tabPageStandard.Controls.Add(this.dateTimePickerStart);
            this.tabPageStandard.Controls.Add(this.label4);
            this.tabPageStandard.Controls.Add(this.groupBox1);
            this.tabPageStandard.Location = new System.Drawing.Point(4, 22);
            this.tabPageStandard.Name = "tabPageStandard";
            this.tabPageStandard.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStandard.Size = new System.Drawing.Size(508, 269);
            this.tabPageStandard.TabIndex = 0;
            this.tabPageStandard.Text = "Standard";
            this.tabPageStandard.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Location = new System.Drawing.Point(282, 36);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerEnd.TabIndex = 32;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(279, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "To:";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Location = new System.Drawing.Point(17, 36);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerStart.TabIndex = 31;
            this.dateTimePickerStart.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "From:";
            // 
            // tabPageOLAPAnalysis
            // 
            this.tabPageOLAPAnalysis.Controls.Add(this.buttonTestConnection);
            this.tabPageOLAPAnalysis.Controls.Add(this.pictureBox2);
            this.tabPageOLAPAnalysis.Controls.Add(this.label9);
            this.tabPageOLAPAnalysis.Controls.Add(this.checkBoxOLAPAnalysis);
            this.tabPageOLAPAnalysis.Controls.Add(this.textBoxSSASServer);
            this.tabPageOLAPAnalysis.Controls.Add(this.label2);
            this.tabPageOLAPAnalysis.Controls.Add(this.buttonBuild);
            this.tabPageOLAPAnalysis.Location = new System.Drawing.Point(4, 22);
            this.tabPageOLAPAnalysis.Name = "tabPageOLAPAnalysis";
            this.tabPageOLAPAnalysis.Size = new System.Drawing.Size(508, 269);
            this.tabPageOLAPAnalysis.TabIndex = 2;
            this.tabPageOLAPAnalysis.Text = "OLAP Analysis";
            this.tabPageOLAPAnalysis.UseVisualStyleBackColor = true;
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.Enabled = false;
            this.buttonTestConnection.Location = new System.Drawing.Point(388, 130);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(105, 23);
            this.buttonTestConnection.TabIndex = 7;
            this.buttonTestConnection.Text = "Test Connection";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(19, 13);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(73, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(421, 65);
            this.label9.TabIndex = 5;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // checkBoxOLAPAnalysis
            // 
            this.checkBoxOLAPAnalysis.AutoSize = true;
            this.checkBoxOLAPAnalysis.Location = new System.Drawing.Point(19, 83);
            this.checkBoxOLAPAnalysis.Name = "checkBoxOLAPAnalysis";
            this.checkBoxOLAPAnalysis.Size = new System.Drawing.Size(324, 17);
            this.checkBoxOLAPAnalysis.TabIndex = 4;
            this.checkBoxOLAPAnalysis.Text = "Enable OLAP analysis (Will be processed when summary is run)";
            this.checkBoxOLAPAnalysis.UseVisualStyleBackColor = true;
            this.checkBoxOLAPAnalysis.CheckedChanged += new System.EventHandler(this.checkBoxOLAPAnalysis_CheckedChanged);
            // 
            // textBoxSSASServer
            // 
            this.textBoxSSASServer.Enabled = false;
            this.textBoxSSASServer.Location = new System.Drawing.Point(279, 104);
            this.textBoxSSASServer.Name = "textBoxSSASServer";
            this.textBoxSSASServer.Size = new System.Drawing.Size(214, 20);
            this.textBoxSSASServer.TabIndex = 3;
            this.textBoxSSASServer.Text = "localhost";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SQL Analysis Server:";
            // 
            // buttonBuild
            // 
            this.buttonBuild.Enabled = false;
            this.buttonBuild.Location = new System.Drawing.Point(388, 159);
            this.buttonBuild.Name = "buttonBuild";
            this.buttonBuild.Size = new System.Drawing.Size(105, 23);
            this.buttonBuild.TabIndex = 1;
            this.buttonBuild.Text = "Build Cube";
            this.buttonBuild.UseVisualStyleBackColor = true;
            this.buttonBuild.Click += new System.EventHandler(this.buttonBuild_Click);
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.linkLabelViewLog);
            this.tabPageAdvanced.Controls.Add(this.buttonPurgeAll);
            this.tabPageAdvanced.Controls.Add(this.linkLabel1);
            this.tabPageAdvanced.Controls.Add(this.buttonClearAll);
            this.tabPageAdvanced.Controls.Add(this.label8);
            this.tabPageAdvanced.Controls.Add(this.dataGridViewAdvancedSettings);
            this.tabPageAdvanced.Controls.Add(this.label7);
            this.tabPageAdvanced.Controls.Add(this.comboBoxLoggingLevel);
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdvanced.Size = new System.Drawing.Size(508, 269);
            this.tabPageAdvanced.TabIndex = 3;
            this.tabPageAdvanced.Text = "Advanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // linkLabelViewLog
            // 
            this.linkLabelViewLog.AutoSize = true;
            this.linkLabelViewLog.Location = new System.Drawing.Point(200, 20);
            this.linkLabelViewLog.Name = "linkLabelViewLog";
            this.linkLabelViewLog.Size = new System.Drawing.Size(30, 13);
            this.linkLabelViewLog.TabIndex = 40;
            this.linkLabelViewLog.TabStop = true;
            this.linkLabelViewLog.Text = "View";
            this.linkLabelViewLog.Click += new System.EventHandler(this.linkLabelViewLog_Click);
            // 
            // buttonPurgeAll
            // 
            this.buttonPurgeAll.Location = new System.Drawing.Point(351, 15);
            this.buttonPurgeAll.Name = "buttonPurgeAll";
            this.buttonPurgeAll.Size = new System.Drawing.Size(142, 23);
            this.buttonPurgeAll.TabIndex = 39;
            this.buttonPurgeAll.Text = "Purge All Data";
            this.buttonPurgeAll.UseVisualStyleBackColor = true;
            this.buttonPurgeAll.Click += new System.EventHandler(this.buttonPurgeAll_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(10, 51);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(100, 13);
            this.linkLabel1.TabIndex = 38;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Advanced Settings:";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Location = new System.Drawing.Point(418, 240);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 37;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(116, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(336, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Modification of these settings will significantly affect the summarize run";
            // 
            // dataGridViewAdvancedSettings
            // 
            this.dataGridViewAdvancedSettings.AllowUserToAddRows = false;
            this.dataGridViewAdvancedSettings.AllowUserToDeleteRows = false;
            this.dataGridViewAdvancedSettings.AutoGenerateColumns = false;
            this.dataGridViewAdvancedSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAdvancedSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.descriptionDataGridViewTextBoxColumn,
            this.Exists,
            this.valueDataGridViewTextBoxColumn});
            this.dataGridViewAdvancedSettings.DataSource = this.advancedSummarizeSettingsBindingSource;
            this.dataGridViewAdvancedSettings.Location = new System.Drawing.Point(13, 78);
            this.dataGridViewAdvancedSettings.Name = "dataGridViewAdvancedSettings";
            this.dataGridViewAdvancedSettings.RowHeadersWidth = 20;
            this.dataGridViewAdvancedSettings.Size = new System.Drawing.Size(480, 156);
            this.dataGridViewAdvancedSettings.TabIndex = 34;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 200;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Exists
            // 
            this.Exists.DataPropertyName = "Exists";
            this.Exists.HeaderText = "Exists";
            this.Exists.Name = "Exists";
            this.Exists.Width = 40;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
            this.valueDataGridViewTextBoxColumn.HeaderText = "Value";
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            // 
            // advancedSummarizeSettingsBindingSource
            // 
            this.advancedSummarizeSettingsBindingSource.DataSource = typeof(SummarizeForm.AdvancedSummarizeSettings);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "Logging Level:";
            // 
            // comboBoxLoggingLevel
            // 
            this.comboBoxLoggingLevel.FormattingEnabled = true;
            this.comboBoxLoggingLevel.Location = new System.Drawing.Point(93, 17);
            this.comboBoxLoggingLevel.Name = "comboBoxLoggingLevel";
            this.comboBoxLoggingLevel.Size = new System.Drawing.Size(101, 21);
            this.comboBoxLoggingLevel.TabIndex = 32;
            this.comboBoxLoggingLevel.SelectionChangeCommitted += new System.EventHandler(this.comboBoxLoggingLevel_SelectionChangeCommitted);
            // 
            // tabPageHealthCheck
            // 
            this.tabPageHealthCheck.Controls.Add(this.linkLabelHealthCheckLog);
            this.tabPageHealthCheck.Controls.Add(this.checkBoxRunHealthCheck);
            this.tabPageHealthCheck.Controls.Add(this.dataGridViewHealthCheck);
            this.tabPageHealthCheck.Location = new System.Drawing.Point(4, 22);
            this.tabPageHealthCheck.Name = "tabPageHealthCheck";
            this.tabPageHealthCheck.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHealthCheck.Size = new System.Drawing.Size(508, 269);
            this.tabPageHealthCheck.TabIndex = 4;
            this.tabPageHealthCheck.Text = "Health Check";
            this.tabPageHealthCheck.UseVisualStyleBackColor = true;
            // 
            // linkLabelHealthCheckLog
            // 
            this.linkLabelHealthCheckLog.AutoSize = true;
            this.linkLabelHealthCheckLog.Enabled = false;
            this.linkLabelHealthCheckLog.Location = new System.Drawing.Point(368, 247);
            this.linkLabelHealthCheckLog.Name = "linkLabelHealthCheckLog";
            this.linkLabelHealthCheckLog.Size = new System.Drawing.Size(119, 13);
            this.linkLabelHealthCheckLog.TabIndex = 35;
            this.linkLabelHealthCheckLog.TabStop = true;
            this.linkLabelHealthCheckLog.Text = "View Health Check Log";
            this.linkLabelHealthCheckLog.Click += new System.EventHandler(this.linkLabelHealthCheckLog_Click);
            // 
            // checkBoxRunHealthCheck
            // 
            this.checkBoxRunHealthCheck.AutoSize = true;
            this.checkBoxRunHealthCheck.Location = new System.Drawing.Point(19, 19);
            this.checkBoxRunHealthCheck.Name = "checkBoxRunHealthCheck";
            this.checkBoxRunHealthCheck.Size = new System.Drawing.Size(138, 17);
            this.checkBoxRunHealthCheck.TabIndex = 2;
            this.checkBoxRunHealthCheck.Text = "Run Health Check Tool";
            this.checkBoxRunHealthCheck.UseVisualStyleBackColor = true;
            // 
            // dataGridViewHealthCheck
            // 
            this.dataGridViewHealthCheck.AllowUserToAddRows = false;
            this.dataGridViewHealthCheck.AllowUserToDeleteRows = false;
            this.dataGridViewHealthCheck.AutoGenerateColumns = false;
            this.dataGridViewHealthCheck.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.validatorDataGridViewTextBoxColumn,
            this.Details,
            this.Result});
            this.dataGridViewHealthCheck.DataSource = this.healthCheckResultsBindingSource;
            this.dataGridViewHealthCheck.Location = new System.Drawing.Point(19, 42);
            this.dataGridViewHealthCheck.Name = "dataGridViewHealthCheck";
            this.dataGridViewHealthCheck.ReadOnly = true;
            this.dataGridViewHealthCheck.RowHeadersWidth = 20;
            this.dataGridViewHealthCheck.Size = new System.Drawing.Size(472, 202);
            this.dataGridViewHealthCheck.TabIndex = 34;
            this.dataGridViewHealthCheck.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHealthCheck_CellDoubleClick);
            // 
            // validatorDataGridViewTextBoxColumn
            // 
            this.validatorDataGridViewTextBoxColumn.DataPropertyName = "Validator";
            this.validatorDataGridViewTextBoxColumn.HeaderText = "Validator";
            this.validatorDataGridViewTextBoxColumn.Name = "validatorDataGridViewTextBoxColumn";
            this.validatorDataGridViewTextBoxColumn.ReadOnly = true;
            this.validatorDataGridViewTextBoxColumn.Width = 150;
            // 
            // Details
            // 
            this.Details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Details.DataPropertyName = "Details";
            this.Details.HeaderText = "Details";
            this.Details.Name = "Details";
            this.Details.ReadOnly = true;
            this.Details.Width = 64;
            // 
            // Result
            // 
            this.Result.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Result.DataPropertyName = "Result";
            this.Result.HeaderText = "Result";
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.Width = 62;
            // 
            // healthCheckResultsBindingSource
            // 
            this.healthCheckResultsBindingSource.DataSource = typeof(System.ComponentModel.BindingList<HealthCheckResult>);
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(443, 386);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 30;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // backgroundWorkerLoading
            // 
            this.backgroundWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoading_DoWork);
            this.backgroundWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoading_RunWorkerCompleted);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(534, 55);
            this.panel1.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(78, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(316, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data Processor Summarize Utility";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SummarizeForm.Properties.Resources.data_replace1;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(58, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // backgroundWorkerOlap
            // 
            this.backgroundWorkerOlap.WorkerReportsProgress = true;
            this.backgroundWorkerOlap.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerOlap_DoWork);
            this.backgroundWorkerOlap.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerProgressChanged);
            this.backgroundWorkerOlap.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerOlap_RunWorkerCompleted);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn1.HeaderText = "Value";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // backgroundWorkerHealthCheck
            // 
            this.backgroundWorkerHealthCheck.WorkerReportsProgress = true;
            this.backgroundWorkerHealthCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerHealthCheck_DoWork);
            this.backgroundWorkerHealthCheck.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerProgressChanged);
            this.backgroundWorkerHealthCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerHealthCheck_RunWorkerCompleted);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Result";
            this.dataGridViewTextBoxColumn4.HeaderText = "Result";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.Width = 50;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn3.HeaderText = "Value";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "Result";
            this.dataGridViewImageColumn1.HeaderText = "Result";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn1.Width = 62;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn5.HeaderText = "Value";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Result";
            this.dataGridViewTextBoxColumn7.HeaderText = "Result";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn6.HeaderText = "Value";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Result";
            this.dataGridViewTextBoxColumn9.HeaderText = "Result";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn8.HeaderText = "Value";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // backgroundWorkerUpdateLocation
            // 
            this.backgroundWorkerUpdateLocation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpdateLocation_DoWork);
            this.backgroundWorkerUpdateLocation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUpdateLocation_RunWorkerCompleted);
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Result";
            this.dataGridViewTextBoxColumn10.HeaderText = "Result";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormMain
            // 
            this.AcceptButton = this.buttonSummarize;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(534, 426);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.buttonSummarize);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Processor Summarize Utility";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysBeforeFlush)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageStandard.ResumeLayout(false);
            this.tabPageStandard.PerformLayout();
            this.tabPageOLAPAnalysis.ResumeLayout(false);
            this.tabPageOLAPAnalysis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdvancedSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedSummarizeSettingsBindingSource)).EndInit();
            this.tabPageHealthCheck.ResumeLayout(false);
            this.tabPageHealthCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHealthCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.healthCheckResultsBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSummarize;
        private System.DateTime start;
        private System.DateTime end;
        private System.DateTime endDate;
        private System.DateTime startDate;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.CheckBox chkCosting;
        private System.Windows.Forms.CheckBox chkDeviceByPeriod;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.CheckBox chkAgentTrace;
        private System.Windows.Forms.CheckBox chkDeviceByDevice;
        private System.Windows.Forms.CheckBox chkRTSA;
        private System.Windows.Forms.CheckBox chkTraffic;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSummary;
        private System.Windows.Forms.CheckBox checkBoxUseLicense;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageStandard;
        private System.Windows.Forms.TabPage tabPageOLAPAnalysis;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.NumericUpDown numericUpDownDaysBeforeFlush;
        private System.Windows.Forms.Label label6;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLoading;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxLoggingLevel;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private AdvancedSummarizeSettings settings;
        private System.Windows.Forms.DataGridView dataGridViewAdvancedSettings;
        private System.Windows.Forms.BindingSource advancedSummarizeSettingsBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Exists;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button buttonBuild;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSSASServer;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxOLAPAnalysis;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.Button buttonPurgeAll;
        private System.ComponentModel.BackgroundWorker backgroundWorkerOlap;
        private System.Windows.Forms.LinkLabel linkLabelViewLog;
        private System.Windows.Forms.CheckBox checkBoxAdvancedTraceStatistics;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.TabPage tabPageHealthCheck;
        private System.Windows.Forms.CheckBox checkBoxRunHealthCheck;
        private System.Windows.Forms.DataGridView dataGridViewHealthCheck;
        private System.Windows.Forms.BindingSource healthCheckResultsBindingSource;
        private System.ComponentModel.BackgroundWorker backgroundWorkerHealthCheck;
        private jaltaRen.Validation.HealthCheckValidator.ValidationEngine.SummarizeValidationEngine engine;
        private jaltaRen.BAL.DataAnalysis.Replay.Replay replay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.LinkLabel linkLabelHealthCheckLog;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
        private System.Windows.Forms.DataGridViewTextBoxColumn validatorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Details;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpdateLocation;
        private System.Windows.Forms.CheckBox chkUseRealtimeFiling;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
