namespace jaltaRen.Reporting
{
	partial class frmMain
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.wziardCtrl = new Syncfusion.Windows.Forms.Tools.WizardControl();
			this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblSelectedReportType = new System.Windows.Forms.Label();
			this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
			this.pageSelectCreateorModify = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.rbModify = new System.Windows.Forms.RadioButton();
			this.rbNewReport = new System.Windows.Forms.RadioButton();
			this.pageModifyReport = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lstReports = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboAvailableDevices = new System.Windows.Forms.ComboBox();
			this.pageReportParameters = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.label23 = new System.Windows.Forms.Label();
			this.chkOvermidnight = new System.Windows.Forms.CheckBox();
			this.chkSupportsDoW = new System.Windows.Forms.CheckBox();
			this.chkSupportIntervals = new System.Windows.Forms.CheckBox();
			this.pageSelectedDataColumns = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.groupingFilteredSelectedList = new jaltaRen.CustomControls.GroupingFilteredList();
			this.lblInstructions = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.pageReportTypeSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.picTrace = new System.Windows.Forms.PictureBox();
			this.labTrace = new System.Windows.Forms.Label();
			this.rbTrace = new System.Windows.Forms.RadioButton();
			this.picByDevice = new System.Windows.Forms.PictureBox();
			this.labByDevice = new System.Windows.Forms.Label();
			this.rbByDevice = new System.Windows.Forms.RadioButton();
			this.picByPeriod = new System.Windows.Forms.PictureBox();
			this.labByPeriod = new System.Windows.Forms.Label();
			this.rbByPeriod = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.pageDeviceOrPeriod = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.pagePeriodOrDevice = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.rbPerfByDev = new System.Windows.Forms.RadioButton();
			this.perfByPeriodDetails = new System.Windows.Forms.Label();
			this.rbPerfByPeriod = new System.Windows.Forms.RadioButton();
			this.perfByPeriodOrByDev = new System.Windows.Forms.Label();
			this.pageSelectDeviceTypes = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.treeDevices = new System.Windows.Forms.TreeView();
			this.label24 = new System.Windows.Forms.Label();
			this.pageSelectNewReportData = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.groupingFilteredList = new jaltaRen.CustomControls.GroupingFilteredList();
			this.labRequiredFields = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.pageSelectAgentEvents = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.label9 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.rbEventTrace = new System.Windows.Forms.RadioButton();
			this.rbEventSummary = new System.Windows.Forms.RadioButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.lblDescriptionFrmMain = new System.Windows.Forms.Label();
			this.lblDescriptionFrmMain.Visible = false;
			((System.ComponentModel.ISupportInitialize)(this.wziardCtrl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wziardCtrl.GridBagLayout)).BeginInit();
			this.wziardCtrl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			this.wizardContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelectCreateorModify)).BeginInit();
			this.pageSelectCreateorModify.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageModifyReport)).BeginInit();
			this.pageModifyReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageReportParameters)).BeginInit();
			this.pageReportParameters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelectedDataColumns)).BeginInit();
			this.pageSelectedDataColumns.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageReportTypeSelection)).BeginInit();
			this.pageReportTypeSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picTrace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picByDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picByPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pageDeviceOrPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pagePeriodOrDevice)).BeginInit();
			this.pagePeriodOrDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelectDeviceTypes)).BeginInit();
			this.pageSelectDeviceTypes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelectNewReportData)).BeginInit();
			this.pageSelectNewReportData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelectAgentEvents)).BeginInit();
			this.pageSelectAgentEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// wziardCtrl
			// 
			this.wziardCtrl.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wziardCtrl.BackButton.Anchor")));
			this.wziardCtrl.BackButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wziardCtrl.BackButton.ImeMode")));
			this.wziardCtrl.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wziardCtrl.BackButton.Location")));
			this.wziardCtrl.BackButton.Name = "backButton";
			this.wziardCtrl.BackButton.Text = resources.GetString("wziardCtrl.BackButton.Text");
			this.wziardCtrl.Banner = null;
			this.wziardCtrl.BannerPanel = this.gradientPanel1;
			this.wziardCtrl.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wziardCtrl.CancelButton.Anchor")));
			this.wziardCtrl.CancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wziardCtrl.CancelButton.ImeMode")));
			this.wziardCtrl.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wziardCtrl.CancelButton.Location")));
			this.wziardCtrl.CancelButton.Name = "cancelButton";
			this.wziardCtrl.CancelButton.Text = resources.GetString("wziardCtrl.CancelButton.Text");
			this.wziardCtrl.CancelButton.Click += new System.EventHandler(this.wziardCtrl_CancelButton_Click);
			this.wziardCtrl.Controls.Add(this.wizardContainer1);
			this.wziardCtrl.Controls.Add(this.gradientPanel1);
			this.wziardCtrl.Description = this.lblDescription;
			resources.ApplyResources(this.wziardCtrl, "wziardCtrl");
			this.wziardCtrl.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wziardCtrl.FinishButton.Anchor")));
			this.wziardCtrl.FinishButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wziardCtrl.FinishButton.ImeMode")));
			this.wziardCtrl.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wziardCtrl.FinishButton.Location")));
			this.wziardCtrl.FinishButton.Name = "finishButton";
			this.wziardCtrl.FinishButton.Text = resources.GetString("wziardCtrl.FinishButton.Text");
			this.wziardCtrl.FinishButton.Visible = ((bool)(resources.GetObject("wziardCtrl.FinishButton.Visible")));
			this.wziardCtrl.FinishButton.Click += new System.EventHandler(this.wziardCtrl_FinishButton_Click);
			this.wziardCtrl.GridBagLayout.ContainerControl = this.wziardCtrl;
			this.wziardCtrl.HelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wziardCtrl.HelpButton.ImeMode")));
			this.wziardCtrl.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wziardCtrl.HelpButton.Location")));
			this.wziardCtrl.HelpButton.Name = "helpButton";
			this.wziardCtrl.HelpButton.Text = resources.GetString("wziardCtrl.HelpButton.Text");
			this.wziardCtrl.HelpButton.Visible = ((bool)(resources.GetObject("wziardCtrl.HelpButton.Visible")));
			this.wziardCtrl.HelpButton.Click += new System.EventHandler(this.wziardCtrl_HelpButton_Click);
			this.wziardCtrl.Name = "wziardCtrl";
			this.wziardCtrl.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wziardCtrl.NextButton.Anchor")));
			this.wziardCtrl.NextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wziardCtrl.NextButton.ImeMode")));
			this.wziardCtrl.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wziardCtrl.NextButton.Location")));
			this.wziardCtrl.NextButton.Name = "nextButton";
			this.wziardCtrl.NextButton.Text = resources.GetString("wziardCtrl.NextButton.Text");
			this.wziardCtrl.SelectedWizardPage = this.pageSelectedDataColumns;
			this.wziardCtrl.Title = this.lblSelectedReportType;
			this.wziardCtrl.WizardPageContainer = this.wizardContainer1;
			this.wziardCtrl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
				this.pageSelectCreateorModify,
				this.pageModifyReport,
				this.pageReportTypeSelection,
				this.pagePeriodOrDevice,
				this.pageSelectAgentEvents,
				this.pageSelectDeviceTypes,
				this.pageSelectNewReportData,
				this.pageSelectedDataColumns,
				this.pageReportParameters};
			this.wziardCtrl.Load += new System.EventHandler(this.wziardCtrl_Load);
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.SystemColors.Control);
			this.gradientPanel1.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
			this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gradientPanel1.Controls.Add(this.lblDescription);
			this.gradientPanel1.Controls.Add(this.lblSelectedReportType);
			this.gradientPanel1.Controls.Add(this.lblDescriptionFrmMain);
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblDescription.Name = "lblDescription";
			// 
			// lblSelectedReportType
			// 
			resources.ApplyResources(this.lblSelectedReportType, "lblSelectedReportType");
			this.lblSelectedReportType.BackColor = System.Drawing.Color.Transparent;
			this.lblSelectedReportType.Name = "lblSelectedReportType";
			// 
			// wizardContainer1
			// 
			this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.wizardContainer1.Controls.Add(this.pageSelectCreateorModify);
			this.wizardContainer1.Controls.Add(this.pageModifyReport);
			this.wizardContainer1.Controls.Add(this.pageReportTypeSelection);
			this.wizardContainer1.Controls.Add(this.pagePeriodOrDevice);
			this.wizardContainer1.Controls.Add(this.pageSelectAgentEvents);
			this.wizardContainer1.Controls.Add(this.pageSelectDeviceTypes);
			this.wizardContainer1.Controls.Add(this.pageSelectNewReportData);
			this.wizardContainer1.Controls.Add(this.pageSelectedDataColumns);
			this.wizardContainer1.Controls.Add(this.pageReportParameters);
			resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
			this.wizardContainer1.Name = "wizardContainer1";
			// 
			// pageSelectCreateorModify
			// 
			this.pageSelectCreateorModify.BackEnabled = false;
			this.pageSelectCreateorModify.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageSelectCreateorModify.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelectCreateorModify.Controls.Add(this.label42);
			this.pageSelectCreateorModify.Controls.Add(this.label41);
			this.pageSelectCreateorModify.Controls.Add(this.label3);
			this.pageSelectCreateorModify.Controls.Add(this.rbModify);
			this.pageSelectCreateorModify.Controls.Add(this.rbNewReport);
			resources.ApplyResources(this.pageSelectCreateorModify, "pageSelectCreateorModify");
			this.pageSelectCreateorModify.FullPage = false;
			this.pageSelectCreateorModify.HelpEnabled = false;
			this.pageSelectCreateorModify.HelpVisible = false;
			this.pageSelectCreateorModify.LayoutName = "Card1";
			this.pageSelectCreateorModify.Name = "pageSelectCreateorModify";
			this.pageSelectCreateorModify.NextPage = this.pageReportTypeSelection;
			this.pageSelectCreateorModify.PreviousPage = null;
			this.pageSelectCreateorModify.NextClick += new System.EventHandler(this.pageSelectCreateorModify_NextClick);
			// 
			// label42
			// 
			this.label42.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// rbModify
			// 
			resources.ApplyResources(this.rbModify, "rbModify");
			this.rbModify.BackColor = System.Drawing.Color.Transparent;
			this.rbModify.Name = "rbModify";
			this.rbModify.UseVisualStyleBackColor = false;
			// 
			// rbNewReport
			// 
			resources.ApplyResources(this.rbNewReport, "rbNewReport");
			this.rbNewReport.BackColor = System.Drawing.Color.Transparent;
			this.rbNewReport.Checked = true;
			this.rbNewReport.Name = "rbNewReport";
			this.rbNewReport.TabStop = true;
			this.rbNewReport.UseVisualStyleBackColor = false;
			// 
			// pageModifyReport
			// 
			this.pageModifyReport.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageModifyReport.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageModifyReport.Controls.Add(this.label4);
			this.pageModifyReport.Controls.Add(this.label6);
			this.pageModifyReport.Controls.Add(this.lstReports);
			this.pageModifyReport.Controls.Add(this.label5);
			this.pageModifyReport.Controls.Add(this.cboAvailableDevices);
			resources.ApplyResources(this.pageModifyReport, "pageModifyReport");
			this.pageModifyReport.FullPage = false;
			this.pageModifyReport.HelpEnabled = false;
			this.pageModifyReport.HelpVisible = false;
			this.pageModifyReport.LayoutName = "Card2";
			this.pageModifyReport.Name = "pageModifyReport";
			this.pageModifyReport.NextPage = this.pageReportParameters;
			this.pageModifyReport.PreviousPage = this.pageSelectCreateorModify;
			this.pageModifyReport.NextClick += new System.EventHandler(this.pageModifyReport_NextClick);
			this.pageModifyReport.BackClick += new System.EventHandler(this.pageModifyReport_BackClick);
			this.pageModifyReport.PageLoad += new System.EventHandler(this.pageModifyReport_PageLoad);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// lstReports
			// 
			this.lstReports.DisplayMember = DEVICE_NAME;
			this.lstReports.FormattingEnabled = true;
			resources.ApplyResources(this.lstReports, "lstReports");
			this.lstReports.Name = "lstReports";
			this.lstReports.ValueMember = "PKey";
			this.lstReports.SelectedIndexChanged += new System.EventHandler(this.lstReports_SelectedIndexChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// cboAvailableDevices
			// 
			this.cboAvailableDevices.DisplayMember = DEVICE_NAME;
			this.cboAvailableDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAvailableDevices.FormattingEnabled = true;
			resources.ApplyResources(this.cboAvailableDevices, "cboAvailableDevices");
			this.cboAvailableDevices.Name = "cboAvailableDevices";
			this.cboAvailableDevices.ValueMember = "PKey";
			this.cboAvailableDevices.SelectedIndexChanged += new System.EventHandler(this.cboAvailableDevices_SelectedIndexChanged);
			// 
			// pageReportParameters
			// 
			this.pageReportParameters.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageReportParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageReportParameters.CancelEnabled = false;
			this.pageReportParameters.CancelOverFinish = false;
			this.pageReportParameters.CancelVisible = false;
			this.pageReportParameters.Controls.Add(this.label23);
			this.pageReportParameters.Controls.Add(this.chkOvermidnight);
			this.pageReportParameters.Controls.Add(this.chkSupportsDoW);
			this.pageReportParameters.Controls.Add(this.chkSupportIntervals);
			resources.ApplyResources(this.pageReportParameters, "pageReportParameters");
			this.pageReportParameters.FullPage = false;
			this.pageReportParameters.HelpVisible = false;
			this.pageReportParameters.LayoutName = "Card9";
			this.pageReportParameters.Name = "pageReportParameters";
			this.pageReportParameters.NextEnabled = false;
			this.pageReportParameters.NextPage = null;
			this.pageReportParameters.NextVisible = false;
			this.pageReportParameters.PreviousPage = this.pageSelectNewReportData;
			this.pageReportParameters.PageLoad += new System.EventHandler(this.pageReportParameters_PageLoad);
			this.pageReportParameters.BackClick += new System.EventHandler(this.pageReportParameters_BackClick);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// chkOvermidnight
			// 
			this.chkOvermidnight.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.chkOvermidnight, "chkOvermidnight");
			this.chkOvermidnight.Name = "chkOvermidnight";
			this.chkOvermidnight.UseVisualStyleBackColor = false;
			// 
			// chkSupportsDoW
			// 
			this.chkSupportsDoW.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.chkSupportsDoW, "chkSupportsDoW");
			this.chkSupportsDoW.Name = "chkSupportsDoW";
			this.chkSupportsDoW.UseVisualStyleBackColor = false;
			// 
			// chkSupportIntervals
			// 
			this.chkSupportIntervals.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.chkSupportIntervals, "chkSupportIntervals");
			this.chkSupportIntervals.Name = "chkSupportIntervals";
			this.chkSupportIntervals.UseVisualStyleBackColor = false;
			// 
			// pageSelectedDataColumns
			// 
			this.pageSelectedDataColumns.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageSelectedDataColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelectedDataColumns.Controls.Add(this.groupingFilteredSelectedList);
			this.pageSelectedDataColumns.Controls.Add(this.lblInstructions);
			this.pageSelectedDataColumns.Controls.Add(this.btnDelete);
			this.pageSelectedDataColumns.Controls.Add(this.btnUp);
			this.pageSelectedDataColumns.Controls.Add(this.btnDown);
			resources.ApplyResources(this.pageSelectedDataColumns, "pageSelectedDataColumns");
			this.pageSelectedDataColumns.FullPage = false;
			this.pageSelectedDataColumns.HelpVisible = false;
			this.pageSelectedDataColumns.LayoutName = "Card8";
			this.pageSelectedDataColumns.Name = "pageSelectedDataColumns";
			this.pageSelectedDataColumns.NextPage = this.pageReportParameters;
			this.pageSelectedDataColumns.PreviousPage = null;
			this.pageSelectedDataColumns.PageLoad += new System.EventHandler(this.pageSelectedDataColumns_PageLoad);
			// 
			// groupingFilteredSelectedList
			// 
			this.groupingFilteredSelectedList.AllwaysDisableDeleteButton = false;
			this.groupingFilteredSelectedList.EnableAddButton = true;
			this.groupingFilteredSelectedList.EnableGroupButton = true;
			this.groupingFilteredSelectedList.EnableUngroupButton = true;
			this.groupingFilteredSelectedList.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.groupingFilteredSelectedList.GroupByNothingText = "";
			this.groupingFilteredSelectedList.IsInSelectAllCheckboxToggle = false;
			this.groupingFilteredSelectedList.IsSupportedQuickSetUp = false;
			resources.ApplyResources(this.groupingFilteredSelectedList, "groupingFilteredSelectedList");
			this.groupingFilteredSelectedList.Name = "groupingFilteredSelectedList";
			this.groupingFilteredSelectedList.ShowAddButton = false;
			this.groupingFilteredSelectedList.ShowDeleteButton = false;
			this.groupingFilteredSelectedList.ShowExportButton = false;
			this.groupingFilteredSelectedList.ShowGroupByToolBar = false;
			this.groupingFilteredSelectedList.ShowImportButton = false;
			this.groupingFilteredSelectedList.ShowQuickSetup = false;
			this.groupingFilteredSelectedList.ShowSearchToolBar = false;
			this.groupingFilteredSelectedList.ShowToolStripTopContainer = false;
			// 
			// lblInstructions
			// 
			this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblInstructions, "lblInstructions");
			this.lblInstructions.Name = "lblInstructions";
			// 
			// btnDelete
			// 
			this.btnDelete.Image = jaltaRen.Reporting.Properties.Resources.delete2;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnUp
			// 
			this.btnUp.Image = jaltaRen.Reporting.Properties.Resources.navigate_up16x16;
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.Name = "btnUp";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Image = jaltaRen.Reporting.Properties.Resources.navigate_down16x16;
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.Name = "btnDown";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// pageReportTypeSelection
			// 
			this.pageReportTypeSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageReportTypeSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageReportTypeSelection.Controls.Add(this.picTrace);
			this.pageReportTypeSelection.Controls.Add(this.labTrace);
			this.pageReportTypeSelection.Controls.Add(this.rbTrace);
			this.pageReportTypeSelection.Controls.Add(this.picByDevice);
			this.pageReportTypeSelection.Controls.Add(this.labByDevice);
			this.pageReportTypeSelection.Controls.Add(this.rbByDevice);
			this.pageReportTypeSelection.Controls.Add(this.picByPeriod);
			this.pageReportTypeSelection.Controls.Add(this.labByPeriod);
			this.pageReportTypeSelection.Controls.Add(this.rbByPeriod);
			this.pageReportTypeSelection.Controls.Add(this.label8);
			resources.ApplyResources(this.pageReportTypeSelection, "pageReportTypeSelection");
			this.pageReportTypeSelection.FullPage = false;
			this.pageReportTypeSelection.HelpEnabled = false;
			this.pageReportTypeSelection.HelpVisible = false;
			this.pageReportTypeSelection.LayoutName = "Card3";
			this.pageReportTypeSelection.Name = "pageReportTypeSelection";
			this.pageReportTypeSelection.NextPage = this.pageSelectAgentEvents;
			this.pageReportTypeSelection.PreviousPage = this.pageSelectCreateorModify;
			this.pageReportTypeSelection.NextClick += new System.EventHandler(this.pageReportTypeSelection_NextClick);
			// 
			// picTrace
			// 
			this.picTrace.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.picTrace.Image = jaltaRen.Reporting.Properties.Resources.EventData;
			resources.ApplyResources(this.picTrace, "picTrace");
			this.picTrace.Name = "picTrace";
			this.picTrace.TabStop = false;
			// 
			// labTrace
			// 
			this.labTrace.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labTrace, "labTrace");
			this.labTrace.Name = "labTrace";
			// 
			// rbTrace
			// 
			this.rbTrace.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.rbTrace, "rbTrace");
			this.rbTrace.Name = "rbTrace";
			this.rbTrace.UseVisualStyleBackColor = true;
			// 
			// picByDevice
			// 
			this.picByDevice.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.picByDevice.Image = jaltaRen.Reporting.Properties.Resources.byDevice2;
			resources.ApplyResources(this.picByDevice, "picByDevice");
			this.picByDevice.Name = "picByDevice";
			this.picByDevice.TabStop = false;
			// 
			// labByDevice
			// 
			this.labByDevice.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labByDevice, "labByDevice");
			this.labByDevice.Name = "labByDevice";
			// 
			// rbByDevice
			// 
			this.rbByDevice.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.rbByDevice, "rbByDevice");
			this.rbByDevice.Name = "rbByDevice";
			this.rbByDevice.UseVisualStyleBackColor = false;
			// 
			// picByPeriod
			// 
			this.picByPeriod.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.picByPeriod.Image = jaltaRen.Reporting.Properties.Resources.byPeriod5;
			resources.ApplyResources(this.picByPeriod, "picByPeriod");
			this.picByPeriod.Name = "picByPeriod";
			this.picByPeriod.TabStop = false;
			// 
			// labByPeriod
			// 
			this.labByPeriod.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labByPeriod, "labByPeriod");
			this.labByPeriod.Name = "labByPeriod";
			// 
			// rbByPeriod
			// 
			this.rbByPeriod.BackColor = System.Drawing.Color.Transparent;
			this.rbByPeriod.Checked = true;
			resources.ApplyResources(this.rbByPeriod, "rbByPeriod");
			this.rbByPeriod.Name = "rbByPeriod";
			this.rbByPeriod.TabStop = true;
			this.rbByPeriod.UseVisualStyleBackColor = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// pageDeviceOrPeriod
			// 
			this.pageDeviceOrPeriod.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.pageDeviceOrPeriod, "pageDeviceOrPeriod");
			this.pageDeviceOrPeriod.FullPage = false;
			this.pageDeviceOrPeriod.LayoutName = "Card5";
			this.pageDeviceOrPeriod.Name = "pageDeviceOrPeriod";
			this.pageDeviceOrPeriod.NextPage = null;
			this.pageDeviceOrPeriod.PreviousPage = this.pageReportTypeSelection;
			// 
			// pagePeriodOrDevice
			// 
			this.pagePeriodOrDevice.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pagePeriodOrDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pagePeriodOrDevice.Controls.Add(this.label7);
			this.pagePeriodOrDevice.Controls.Add(this.rbPerfByDev);
			this.pagePeriodOrDevice.Controls.Add(this.perfByPeriodDetails);
			this.pagePeriodOrDevice.Controls.Add(this.rbPerfByPeriod);
			this.pagePeriodOrDevice.Controls.Add(this.perfByPeriodOrByDev);
			resources.ApplyResources(this.pagePeriodOrDevice, "pagePeriodOrDevice");
			this.pagePeriodOrDevice.FullPage = false;
			this.pagePeriodOrDevice.HelpEnabled = false;
			this.pagePeriodOrDevice.HelpVisible = false;
			this.pagePeriodOrDevice.LayoutName = "Card4";
			this.pagePeriodOrDevice.Name = "pagePeriodOrDevice";
			this.pagePeriodOrDevice.NextPage = this.pageSelectDeviceTypes;
			this.pagePeriodOrDevice.PreviousPage = this.pageReportTypeSelection;
			this.pagePeriodOrDevice.NextClick += new System.EventHandler(this.pagePeriodOrDevice_NextClick);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// rbPerfByDev
			// 
			resources.ApplyResources(this.rbPerfByDev, "rbPerfByDev");
			this.rbPerfByDev.BackColor = System.Drawing.Color.Transparent;
			this.rbPerfByDev.Name = "rbPerfByDev";
			this.rbPerfByDev.UseVisualStyleBackColor = false;
			// 
			// perfByPeriodDetails
			// 
			this.perfByPeriodDetails.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.perfByPeriodDetails, "perfByPeriodDetails");
			this.perfByPeriodDetails.Name = "perfByPeriodDetails";
			// 
			// rbPerfByPeriod
			// 
			resources.ApplyResources(this.rbPerfByPeriod, "rbPerfByPeriod");
			this.rbPerfByPeriod.BackColor = System.Drawing.Color.Transparent;
			this.rbPerfByPeriod.Checked = true;
			this.rbPerfByPeriod.Name = "rbPerfByPeriod";
			this.rbPerfByPeriod.TabStop = true;
			this.rbPerfByPeriod.UseVisualStyleBackColor = false;
			// 
			// perfByPeriodOrByDev
			// 
			resources.ApplyResources(this.perfByPeriodOrByDev, "perfByPeriodOrByDev");
			this.perfByPeriodOrByDev.BackColor = System.Drawing.Color.Transparent;
			this.perfByPeriodOrByDev.Name = "perfByPeriodOrByDev";
			// 
			// pageSelectDeviceTypes
			// 
			this.pageSelectDeviceTypes.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageSelectDeviceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelectDeviceTypes.Controls.Add(this.treeDevices);
			this.pageSelectDeviceTypes.Controls.Add(this.label24);
			resources.ApplyResources(this.pageSelectDeviceTypes, "pageSelectDeviceTypes");
			this.pageSelectDeviceTypes.FullPage = false;
			this.pageSelectDeviceTypes.HelpEnabled = false;
			this.pageSelectDeviceTypes.HelpVisible = false;
			this.pageSelectDeviceTypes.LayoutName = "Card6";
			this.pageSelectDeviceTypes.Name = "pageSelectDeviceTypes";
			this.pageSelectDeviceTypes.NextPage = this.pageSelectNewReportData;
			this.pageSelectDeviceTypes.PreviousPage = this.pageSelectAgentEvents;
			this.pageSelectDeviceTypes.NextClick += new System.EventHandler(this.pageSelectDeviceTypes_NextClick);
			this.pageSelectDeviceTypes.PageLoad += new System.EventHandler(this.pageSelectDeviceTypes_PageLoad);
			// 
			// treeDevices
			// 
			this.treeDevices.CheckBoxes = true;
			resources.ApplyResources(this.treeDevices, "treeDevices");
			this.treeDevices.Name = "treeDevices";
			this.treeDevices.ShowLines = false;
			this.treeDevices.ShowPlusMinus = false;
			this.treeDevices.ShowRootLines = false;
			this.treeDevices.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDevices_AfterCheck);
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// pageSelectNewReportData
			// 
			this.pageSelectNewReportData.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageSelectNewReportData.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelectNewReportData.Controls.Add(this.groupingFilteredList);
			this.pageSelectNewReportData.Controls.Add(this.labRequiredFields);
			this.pageSelectNewReportData.Controls.Add(this.label25);
			resources.ApplyResources(this.pageSelectNewReportData, "pageSelectNewReportData");
			this.pageSelectNewReportData.FullPage = false;
			this.pageSelectNewReportData.HelpEnabled = false;
			this.pageSelectNewReportData.HelpVisible = false;
			this.pageSelectNewReportData.LayoutName = "Card7";
			this.pageSelectNewReportData.Name = "pageSelectNewReportData";
			this.pageSelectNewReportData.NextPage = this.pageReportParameters;
			this.pageSelectNewReportData.PreviousPage = this.pageSelectDeviceTypes;
			this.pageSelectNewReportData.PageLoad += new System.EventHandler(this.pageSelectNewReportData_PageLoad);
			// 
			// groupingFilteredList
			// 
			this.groupingFilteredList.AllwaysDisableDeleteButton = false;
			this.groupingFilteredList.ClientSideFilteringEnabled = true;
			this.groupingFilteredList.EnableAddButton = true;
			this.groupingFilteredList.EnableGroupButton = true;
			this.groupingFilteredList.EnableUngroupButton = true;
			this.groupingFilteredList.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.groupingFilteredList.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + jaltaRen.Reporting.Properties.Resources.Items_Text;
			this.groupingFilteredList.GroupByNothingText = "";
			this.groupingFilteredList.IsInSelectAllCheckboxToggle = false;
			resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
			this.groupingFilteredList.Name = "groupingFilteredList";
			this.groupingFilteredList.ShowAddButton = false;
			this.groupingFilteredList.ShowDeleteButton = false;
			this.groupingFilteredList.ShowExportButton = false;
			this.groupingFilteredList.ShowGroupByToolBar = false;
			this.groupingFilteredList.ShowImportButton = false;
			this.groupingFilteredList.ShowQuickSetup = false;
			this.groupingFilteredList.ShowSearchToolBar = false;
			this.groupingFilteredList.ShowToolStripTopContainer = false;
			// 
			// labRequiredFields
			// 
			this.labRequiredFields.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labRequiredFields, "labRequiredFields");
			this.labRequiredFields.Name = "labRequiredFields";
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// pageSelectAgentEvents
			// 
			this.pageSelectAgentEvents.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.pageSelectAgentEvents.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(216, 228, 248));
			this.pageSelectAgentEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelectAgentEvents.Controls.Add(this.label9);
			this.pageSelectAgentEvents.Controls.Add(this.label2);
			this.pageSelectAgentEvents.Controls.Add(this.label1);
			this.pageSelectAgentEvents.Controls.Add(this.rbEventTrace);
			this.pageSelectAgentEvents.Controls.Add(this.rbEventSummary);
			resources.ApplyResources(this.pageSelectAgentEvents, "pageSelectAgentEvents");
			this.pageSelectAgentEvents.FullPage = false;
			this.pageSelectAgentEvents.HelpEnabled = false;
			this.pageSelectAgentEvents.HelpVisible = false;
			this.pageSelectAgentEvents.LayoutName = "Card5";
			this.pageSelectAgentEvents.Name = "pageSelectAgentEvents";
			this.pageSelectAgentEvents.NextPage = this.pageSelectDeviceTypes;
			this.pageSelectAgentEvents.PreviousPage = this.pageReportTypeSelection;
			this.pageSelectAgentEvents.NextClick += new System.EventHandler(this.pageSelectAgentEvents_NextClick);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// rbEventTrace
			// 
			resources.ApplyResources(this.rbEventTrace, "rbEventTrace");
			this.rbEventTrace.BackColor = System.Drawing.Color.Transparent;
			this.rbEventTrace.Name = "rbEventTrace";
			this.rbEventTrace.UseVisualStyleBackColor = false;
			// 
			// rbEventSummary
			// 
			resources.ApplyResources(this.rbEventSummary, "rbEventSummary");
			this.rbEventSummary.BackColor = System.Drawing.Color.Transparent;
			this.rbEventSummary.Checked = true;
			this.rbEventSummary.Name = "rbEventSummary";
			this.rbEventSummary.TabStop = true;
			this.rbEventSummary.UseVisualStyleBackColor = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// images
			// 
			this.images.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.images, "images");
			this.images.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblDescriptionFrmMain
			// 
			resources.ApplyResources(this.lblDescriptionFrmMain, "lblDescriptionFrmMain");
			this.lblDescriptionFrmMain.Text = this.pageModifyReport.Description;
			this.lblDescriptionFrmMain.BackColor = System.Drawing.Color.Transparent;
			this.lblDescriptionFrmMain.Name = "lblDescriptionFrmMain";
			// 
			// frmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.wziardCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.wziardCtrl.GridBagLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wziardCtrl)).EndInit();
			this.wziardCtrl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.wizardContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageSelectCreateorModify)).EndInit();
			this.pageSelectCreateorModify.ResumeLayout(false);
			this.pageSelectCreateorModify.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageModifyReport)).EndInit();
			this.pageModifyReport.ResumeLayout(false);
			this.pageModifyReport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageReportParameters)).EndInit();
			this.pageReportParameters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageSelectedDataColumns)).EndInit();
			this.pageSelectedDataColumns.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageReportTypeSelection)).EndInit();
			this.pageReportTypeSelection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picTrace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picByDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picByPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pageDeviceOrPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pagePeriodOrDevice)).EndInit();
			this.pagePeriodOrDevice.ResumeLayout(false);
			this.pagePeriodOrDevice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelectDeviceTypes)).EndInit();
			this.pageSelectDeviceTypes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageSelectNewReportData)).EndInit();
			this.pageSelectNewReportData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageSelectAgentEvents)).EndInit();
			this.pageSelectAgentEvents.ResumeLayout(false);
			this.pageSelectAgentEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private Syncfusion.Windows.Forms.Tools.WizardControl wziardCtrl;
		private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblSelectedReportType;
		private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelectCreateorModify;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rbModify;
		private System.Windows.Forms.RadioButton rbNewReport;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelectDeviceTypes;
		private System.Windows.Forms.Label label24;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelectNewReportData;
		private System.Windows.Forms.Label label25;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageReportParameters;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox chkOvermidnight;
		private System.Windows.Forms.CheckBox chkSupportsDoW;
		private System.Windows.Forms.CheckBox chkSupportIntervals;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageReportTypeSelection;
		private System.Windows.Forms.Label label8;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageModifyReport;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lstReports;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboAvailableDevices;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.PictureBox picByPeriod;
		private System.Windows.Forms.Label labByPeriod;
		private System.Windows.Forms.RadioButton rbByPeriod;
		private System.Windows.Forms.PictureBox picByDevice;
		private System.Windows.Forms.Label labByDevice;
		private System.Windows.Forms.RadioButton rbByDevice;
		private System.Windows.Forms.PictureBox picTrace;
		private System.Windows.Forms.Label labTrace;
		private System.Windows.Forms.RadioButton rbTrace;
		private System.Windows.Forms.ImageList images;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageDeviceOrPeriod;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pagePeriodOrDevice;
		private System.Windows.Forms.Label perfByPeriodOrByDev;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton rbPerfByDev;
		private System.Windows.Forms.Label perfByPeriodDetails;
		private System.Windows.Forms.RadioButton rbPerfByPeriod;
		private System.Windows.Forms.Label labRequiredFields;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelectedDataColumns;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.TreeView treeDevices;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelectAgentEvents;
		private System.Windows.Forms.RadioButton rbEventTrace;
		private System.Windows.Forms.RadioButton rbEventSummary;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label9;
		private jaltaRen.CustomControls.GroupingFilteredList groupingFilteredSelectedList;
		private jaltaRen.CustomControls.GroupingFilteredList groupingFilteredList;
		private System.Windows.Forms.Label lblDescriptionFrmMain;
	}
}
