namespace jaltaRen.WinForms.SoftPhone
{
    partial class SoftPhoneConfig
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftPhoneConfig));
            this.preAnnounceContainer = new System.Windows.Forms.ToolStripContainer();
            this.dskPhonePreAnnoucentSettingsGroup = new System.Windows.Forms.GroupBox();
            this.cbEnableRingingDskPhone = new System.Windows.Forms.CheckBox();
            this.ruleDisplayArea = new jaltaRen.WinForms.SoftPhone.ScrollableLinkArea();
            this.rulesGrid = new Xceed.Grid.GridControl();
            this.colSelected = new Xceed.Grid.Column();
            this.colRule = new Xceed.Grid.Column();
            this.colFile = new Xceed.Grid.Column();
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate5column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate5column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate5column12 = new Xceed.Grid.DataCell();
            this.groupByRow5 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow5 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow5column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow5column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow5column12 = new Xceed.Grid.ColumnManagerCell();
            this.preAnnouceToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnNewRule = new System.Windows.Forms.ToolStripButton();
            this.btnEditRule = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteRule = new System.Windows.Forms.ToolStripButton();
            this.btnMoveRuleUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveRuleDown = new System.Windows.Forms.ToolStripButton();
            this.mainTabStrip = new System.Windows.Forms.TabControl();
            this.settingsPage = new System.Windows.Forms.TabPage();
            this.cbRememberExtension = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.mAddExternalAgentsButton = new System.Windows.Forms.Button();
            this.mAddExtensionsButton = new System.Windows.Forms.Button();
            this.rbHardPhone = new System.Windows.Forms.RadioButton();
            this.rbSoftPhone = new System.Windows.Forms.RadioButton();
            this.cbDisableToaster = new System.Windows.Forms.CheckBox();
            this.cbBringToFrontRing = new System.Windows.Forms.CheckBox();
            this.cbUseAudioDevice = new System.Windows.Forms.CheckBox();
            this.btnSoftphoneSettings = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbBringToFrontCallNotes = new System.Windows.Forms.CheckBox();
            this.cbDisplayAnnotations = new System.Windows.Forms.CheckBox();
            this.grpPhoneSync = new System.Windows.Forms.GroupBox();
            this.cbSyncPhone = new System.Windows.Forms.CheckBox();
            this.addressBookProviderGroup = new System.Windows.Forms.GroupBox();
            this.cbAddrBookProvider = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbAutoLaunchIgnite = new System.Windows.Forms.CheckBox();
            this.cbAutoLogOutACD = new System.Windows.Forms.CheckBox();
            this.gridExtensions = new Xceed.Grid.GridControl();
            this.colID = new Xceed.Grid.DataBoundColumn();
            this.colMediaServerName = new Xceed.Grid.DataBoundColumn();
            this.colDialable = new Xceed.Grid.DataBoundColumn();
            this.colName1 = new Xceed.Grid.DataBoundColumn();
            this.colReporting = new Xceed.Grid.DataBoundColumn();
            this.colFKNode = new Xceed.Grid.DataBoundColumn();
            this.colIsRealTime = new Xceed.Grid.DataBoundColumn();
            this.colExternalHotDeskingType = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2ID = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2MediaServerName = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Dialable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Reporting = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2FKNode = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2IsRealTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ExternalHotDeskingType = new Xceed.Grid.DataCell();
            this.phoneConfigData = new jaltaRen.WinForms.SoftPhone.SoftPhoneConfigData();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2ID = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2MediaServerName = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Dialable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Reporting = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2FKNode = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2IsRealTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ExternalHotDeskingType = new Xceed.Grid.ColumnManagerCell();
            this.filterMediaServer = new Xceed.Grid.Group();
            this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
            this.softPhoneGroup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbAudioOutput = new System.Windows.Forms.ComboBox();
            this.cbAudioInput = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnHeadsetSettings = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.functionButtonsPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cbPhoneBarIconSize = new System.Windows.Forms.ComboBox();
            this.cbFunctionBarIconSize = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.toolbarEditor1 = new jaltaRen.WinForms.SoftPhone.ToolbarEditor();
            this.soundsPage = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.treeLineSounds = new System.Windows.Forms.TreeView();
            this.treeNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbRingPlayDevice = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cbShowPopup = new System.Windows.Forms.CheckBox();
            this.cbSecIncomingCall = new System.Windows.Forms.CheckBox();
            this.cbDialedDigit = new System.Windows.Forms.CheckBox();
            this.cbIncomingCall = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbSoundSelect = new System.Windows.Forms.ComboBox();
            this.btnSoundApplyAll = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.forwardPage = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.btnDeleteForwardDestination = new System.Windows.Forms.Button();
            this.gridForwardDestinations = new Xceed.Grid.GridControl();
            this.colPKey2 = new Xceed.Grid.DataBoundColumn();
            this.colName2 = new Xceed.Grid.DataBoundColumn();
            this.colNumber1 = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate3PKey = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3Number = new Xceed.Grid.DataCell();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow3PKey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3Number = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow2 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow2PKey = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow2Name = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow2Number = new Xceed.Grid.InsertionCell();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAlwaysDestination = new System.Windows.Forms.TextBox();
            this.cbAlwaysEnabled = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtExtBusyDestination = new System.Windows.Forms.TextBox();
            this.cbExtBusyEnabled = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtExtNADestination = new System.Windows.Forms.TextBox();
            this.txtIntBusyDestination = new System.Windows.Forms.TextBox();
            this.txtIntNADestination = new System.Windows.Forms.TextBox();
            this.cbExtNAEnabled = new System.Windows.Forms.CheckBox();
            this.cbIntBusyEnabled = new System.Windows.Forms.CheckBox();
            this.cbIntNAEnabled = new System.Windows.Forms.CheckBox();
            this.speedCallPage = new System.Windows.Forms.TabPage();
            this.btnSpeedCallDelete = new System.Windows.Forms.Button();
            this.gridSpeedCall = new Xceed.Grid.GridControl();
            this.colPKey = new Xceed.Grid.DataBoundColumn();
            this.colName = new Xceed.Grid.DataBoundColumn();
            this.colNumber = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1PKey = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Number = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1PKey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Number = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1PKey = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1Name = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1Number = new Xceed.Grid.InsertionCell();
            this.label5 = new System.Windows.Forms.Label();
            this.shortcutKeyPage = new System.Windows.Forms.TabPage();
            this.gridShortcutKeys = new Xceed.Grid.GridControl();
            this.colPKey3 = new Xceed.Grid.DataBoundColumn();
            this.colShortcutKey = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate4PKey = new Xceed.Grid.DataCell();
            this.celldataRowTemplate4ShortcutKey = new Xceed.Grid.DataCell();
            this.groupByRow4 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow4PKey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4ShortcutKey = new Xceed.Grid.ColumnManagerCell();
            this.label19 = new System.Windows.Forms.Label();
            this.preAnnouncePage = new System.Windows.Forms.TabPage();
            this.rulesGroup = new System.Windows.Forms.GroupBox();
            this.screenPopPage = new System.Windows.Forms.TabPage();
            this.btnTest = new System.Windows.Forms.Button();
            this.cbDisableScreenPop = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtScreenPopCommand = new System.Windows.Forms.TextBox();
            this.dsCccData = new jaltaRen.Application.Data.Configuration.ApplicationData();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.soundOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.preAnnounceContainer.ContentPanel.SuspendLayout();
            this.preAnnounceContainer.TopToolStripPanel.SuspendLayout();
            this.preAnnounceContainer.SuspendLayout();
            this.dskPhonePreAnnoucentSettingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rulesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).BeginInit();
            this.preAnnouceToolStrip.SuspendLayout();
            this.mainTabStrip.SuspendLayout();
            this.settingsPage.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpPhoneSync.SuspendLayout();
            this.addressBookProviderGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExtensions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneConfigData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.softPhoneGroup.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.functionButtonsPage.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.soundsPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.forwardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridForwardDestinations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.speedCallPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSpeedCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            this.shortcutKeyPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridShortcutKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.preAnnouncePage.SuspendLayout();
            this.rulesGroup.SuspendLayout();
            this.screenPopPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsCccData)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // preAnnounceContainer
            // 
            this.preAnnounceContainer.BottomToolStripPanelVisible = false;
            // 
            // preAnnounceContainer.ContentPanel
            // 
            this.preAnnounceContainer.ContentPanel.Controls.Add(this.dskPhonePreAnnoucentSettingsGroup);
            this.preAnnounceContainer.ContentPanel.Controls.Add(this.ruleDisplayArea);
            this.preAnnounceContainer.ContentPanel.Controls.Add(this.rulesGrid);
            resources.ApplyResources(this.preAnnounceContainer.ContentPanel, "preAnnounceContainer.ContentPanel");
            resources.ApplyResources(this.preAnnounceContainer, "preAnnounceContainer");
            this.preAnnounceContainer.LeftToolStripPanelVisible = false;
            this.preAnnounceContainer.Name = "preAnnounceContainer";
            this.preAnnounceContainer.RightToolStripPanelVisible = false;
            // 
            // preAnnounceContainer.TopToolStripPanel
            // 
            this.preAnnounceContainer.TopToolStripPanel.Controls.Add(this.preAnnouceToolStrip);
            // 
            // dskPhonePreAnnoucentSettingsGroup
            // 
            this.dskPhonePreAnnoucentSettingsGroup.Controls.Add(this.cbEnableRingingDskPhone);
            resources.ApplyResources(this.dskPhonePreAnnoucentSettingsGroup, "dskPhonePreAnnoucentSettingsGroup");
            this.dskPhonePreAnnoucentSettingsGroup.Name = "dskPhonePreAnnoucentSettingsGroup";
            this.dskPhonePreAnnoucentSettingsGroup.TabStop = false;
            // 
            // cbEnableRingingDskPhone
            // 
            resources.ApplyResources(this.cbEnableRingingDskPhone, "cbEnableRingingDskPhone");
            this.cbEnableRingingDskPhone.Checked = true;
            this.cbEnableRingingDskPhone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEnableRingingDskPhone.Name = "cbEnableRingingDskPhone";
            this.cbEnableRingingDskPhone.UseVisualStyleBackColor = true;
            this.cbEnableRingingDskPhone.CheckedChanged += new System.EventHandler(this.cbEnableRingingDskPhone_CheckedChanged);
            this.cbEnableRingingDskPhone.Click += new System.EventHandler(this.cbEnableRingingDskPhone_Click);
            // 
            // ruleDisplayArea
            // 
            resources.ApplyResources(this.ruleDisplayArea, "ruleDisplayArea");
            this.ruleDisplayArea.BackColor = System.Drawing.Color.White;
            this.ruleDisplayArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ruleDisplayArea.Name = "ruleDisplayArea";
            this.ruleDisplayArea.LinkClicked += new System.EventHandler<jaltaRen.WinForms.SoftPhone.ScrollableLinkArea.ScrollableLinkAreaLinkClickedEventArgs>(this.ruleDisplayArea_LinkClicked);
            // 
            // rulesGrid
            // 
            this.rulesGrid.Columns.Add(this.colSelected);
            this.rulesGrid.Columns.Add(this.colRule);
            this.rulesGrid.Columns.Add(this.colFile);
            this.rulesGrid.DataRowTemplate = this.dataRowTemplate5;
            this.rulesGrid.FixedColumnSplitter.Visible = false;
            this.rulesGrid.FixedHeaderRows.Add(this.groupByRow5);
            this.rulesGrid.FixedHeaderRows.Add(this.columnManagerRow5);
            resources.ApplyResources(this.rulesGrid, "rulesGrid");
            this.rulesGrid.Name = "rulesGrid";
            this.rulesGrid.RowSelectorPane.AllowRowResize = false;
            this.rulesGrid.CurrentRowChanged += new System.EventHandler(this.rulesGrid_CurrentRowChanged);
            // 
            // colSelected
            // 
            this.colSelected.CanBeGrouped = false;
            this.colSelected.CanBeSorted = false;
            resources.ApplyResources(this.colSelected, "colSelected");
            this.colSelected.Initialize("Selected", typeof(bool));
            // 
            // colRule
            // 
            this.colRule.CanBeGrouped = false;
            this.colRule.CanBeSorted = false;
            resources.ApplyResources(this.colRule, "colRule");
            this.colRule.Initialize("Rule", typeof(string));
            // 
            // colFile
            // 
            this.colFile.CanBeGrouped = false;
            this.colFile.CanBeSorted = false;
            resources.ApplyResources(this.colFile, "colFile");
            this.colFile.Initialize("File", typeof(string));
            // 
            // dataRowTemplate5
            // 
            this.dataRowTemplate5.Cells.Add(this.celldataRowTemplate5column1);
            this.dataRowTemplate5.Cells.Add(this.celldataRowTemplate5column11);
            this.dataRowTemplate5.Cells.Add(this.celldataRowTemplate5column12);
            this.dataRowTemplate5.EditEnded += new System.EventHandler(this.dataRowTemplate5_EditEnded);
            // 
            // celldataRowTemplate5column1
            // 
            this.celldataRowTemplate5column1.Initialize("Selected");
            // 
            // celldataRowTemplate5column11
            // 
            this.celldataRowTemplate5column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate5column11_LeavingEdit);
            this.celldataRowTemplate5column11.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate5column11_ValidationError);
            this.celldataRowTemplate5column11.Initialize("Rule");
            // 
            // celldataRowTemplate5column12
            // 
            this.celldataRowTemplate5column12.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate5column12_LeavingEdit);
            this.celldataRowTemplate5column12.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate5column12_ValidationError);
            this.celldataRowTemplate5column12.Initialize("File");
            // 
            // groupByRow5
            // 
            this.groupByRow5.Visible = false;
            // 
            // columnManagerRow5
            // 
            this.columnManagerRow5.Cells.Add(this.cellcolumnManagerRow5column1);
            this.columnManagerRow5.Cells.Add(this.cellcolumnManagerRow5column11);
            this.columnManagerRow5.Cells.Add(this.cellcolumnManagerRow5column12);
            this.cellcolumnManagerRow5column1.Initialize("Selected");
            this.cellcolumnManagerRow5column11.Initialize("Rule");
            this.cellcolumnManagerRow5column12.Initialize("File");
            // 
            // preAnnouceToolStrip
            // 
            this.preAnnouceToolStrip.AllowMerge = false;
            resources.ApplyResources(this.preAnnouceToolStrip, "preAnnouceToolStrip");
            this.preAnnouceToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.preAnnouceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewRule,
            this.btnEditRule,
            this.btnDeleteRule,
            this.btnMoveRuleUp,
            this.btnMoveRuleDown});
            this.preAnnouceToolStrip.Name = "preAnnouceToolStrip";
            // 
            // btnNewRule
            // 
            resources.ApplyResources(this.btnNewRule, "btnNewRule");
            this.btnNewRule.Name = "btnNewRule";
            this.btnNewRule.Click += new System.EventHandler(this.btnNewRule_Click);
            // 
            // btnEditRule
            // 
            resources.ApplyResources(this.btnEditRule, "btnEditRule");
            this.btnEditRule.Name = "btnEditRule";
            this.btnEditRule.Click += new System.EventHandler(this.btnEditRule_Click);
            // 
            // btnDeleteRule
            // 
            resources.ApplyResources(this.btnDeleteRule, "btnDeleteRule");
            this.btnDeleteRule.Name = "btnDeleteRule";
            this.btnDeleteRule.Click += new System.EventHandler(this.btnDeleteRule_Click);
            // 
            // btnMoveRuleUp
            // 
            this.btnMoveRuleUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnMoveRuleUp, "btnMoveRuleUp");
            this.btnMoveRuleUp.Name = "btnMoveRuleUp";
            this.btnMoveRuleUp.Click += new System.EventHandler(this.btnMoveRuleUp_Click);
            // 
            // btnMoveRuleDown
            // 
            this.btnMoveRuleDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnMoveRuleDown, "btnMoveRuleDown");
            this.btnMoveRuleDown.Name = "btnMoveRuleDown";
            this.btnMoveRuleDown.Click += new System.EventHandler(this.btnMoveRuleDown_Click);
            // 
            // mainTabStrip
            // 
            this.mainTabStrip.Controls.Add(this.settingsPage);
            this.mainTabStrip.Controls.Add(this.functionButtonsPage);
            this.mainTabStrip.Controls.Add(this.soundsPage);
            this.mainTabStrip.Controls.Add(this.forwardPage);
            this.mainTabStrip.Controls.Add(this.speedCallPage);
            this.mainTabStrip.Controls.Add(this.shortcutKeyPage);
            this.mainTabStrip.Controls.Add(this.preAnnouncePage);
            this.mainTabStrip.Controls.Add(this.screenPopPage);
            resources.ApplyResources(this.mainTabStrip, "mainTabStrip");
            this.mainTabStrip.Name = "mainTabStrip";
            this.mainTabStrip.SelectedIndex = 0;
            this.mainTabStrip.Selected += new System.Windows.Forms.TabControlEventHandler(this.mainTabStrip_Selected);
            this.mainTabStrip.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.mainTabStrip_Deselecting);
            // 
            // settingsPage
            // 
            this.settingsPage.Controls.Add(this.cbRememberExtension);
            this.settingsPage.Controls.Add(this.flowLayoutPanel2);
            this.settingsPage.Controls.Add(this.rbHardPhone);
            this.settingsPage.Controls.Add(this.rbSoftPhone);
            this.settingsPage.Controls.Add(this.cbDisableToaster);
            this.settingsPage.Controls.Add(this.cbBringToFrontRing);
            this.settingsPage.Controls.Add(this.cbUseAudioDevice);
            this.settingsPage.Controls.Add(this.btnSoftphoneSettings);
            this.settingsPage.Controls.Add(this.groupBox2);
            this.settingsPage.Controls.Add(this.grpPhoneSync);
            this.settingsPage.Controls.Add(this.addressBookProviderGroup);
            this.settingsPage.Controls.Add(this.groupBox1);
            this.settingsPage.Controls.Add(this.gridExtensions);
            this.settingsPage.Controls.Add(this.softPhoneGroup);
            this.settingsPage.Controls.Add(this.label2);
            this.settingsPage.Controls.Add(this.label1);
            resources.ApplyResources(this.settingsPage, "settingsPage");
            this.settingsPage.Name = "settingsPage";
            this.settingsPage.UseVisualStyleBackColor = true;
            // 
            // cbRememberExtension
            // 
            resources.ApplyResources(this.cbRememberExtension, "cbRememberExtension");
            this.cbRememberExtension.Name = "cbRememberExtension";
            this.cbRememberExtension.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.mAddExternalAgentsButton);
            this.flowLayoutPanel2.Controls.Add(this.mAddExtensionsButton);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // mAddExternalAgentsButton
            // 
            resources.ApplyResources(this.mAddExternalAgentsButton, "mAddExternalAgentsButton");
            this.mAddExternalAgentsButton.Name = "mAddExternalAgentsButton";
            this.mAddExternalAgentsButton.UseVisualStyleBackColor = true;
            this.mAddExternalAgentsButton.Click += new System.EventHandler(this.mAddExternalAgentsButton_Click);
            // 
            // mAddExtensionsButton
            // 
            resources.ApplyResources(this.mAddExtensionsButton, "mAddExtensionsButton");
            this.mAddExtensionsButton.Name = "mAddExtensionsButton";
            this.mAddExtensionsButton.UseVisualStyleBackColor = true;
            this.mAddExtensionsButton.Click += new System.EventHandler(this.mAddExtensionsButton_Click);
            // 
            // rbHardPhone
            // 
            this.rbHardPhone.Checked = true;
            resources.ApplyResources(this.rbHardPhone, "rbHardPhone");
            this.rbHardPhone.Name = "rbHardPhone";
            this.rbHardPhone.TabStop = true;
            this.rbHardPhone.UseVisualStyleBackColor = true;
            // 
            // rbSoftPhone
            // 
            resources.ApplyResources(this.rbSoftPhone, "rbSoftPhone");
            this.rbSoftPhone.Name = "rbSoftPhone";
            this.rbSoftPhone.UseVisualStyleBackColor = true;
            this.rbSoftPhone.CheckedChanged += new System.EventHandler(this.rbSoftPhone_CheckedChanged);
            // 
            // cbDisableToaster
            // 
            resources.ApplyResources(this.cbDisableToaster, "cbDisableToaster");
            this.cbDisableToaster.Name = "cbDisableToaster";
            this.cbDisableToaster.UseVisualStyleBackColor = true;
            // 
            // cbBringToFrontRing
            // 
            resources.ApplyResources(this.cbBringToFrontRing, "cbBringToFrontRing");
            this.cbBringToFrontRing.Name = "cbBringToFrontRing";
            this.cbBringToFrontRing.UseVisualStyleBackColor = true;
            // 
            // cbUseAudioDevice
            // 
            resources.ApplyResources(this.cbUseAudioDevice, "cbUseAudioDevice");
            this.cbUseAudioDevice.Name = "cbUseAudioDevice";
            this.cbUseAudioDevice.UseVisualStyleBackColor = true;
            this.cbUseAudioDevice.CheckedChanged += new System.EventHandler(this.cbUseAudioDevice_CheckedChanged);
            this.cbUseAudioDevice.Click += new System.EventHandler(this.cbUseAudioDevice_Click);
            // 
            // btnSoftphoneSettings
            // 
            resources.ApplyResources(this.btnSoftphoneSettings, "btnSoftphoneSettings");
            this.btnSoftphoneSettings.Name = "btnSoftphoneSettings";
            this.btnSoftphoneSettings.UseVisualStyleBackColor = true;
            this.btnSoftphoneSettings.Click += new System.EventHandler(this.btnSoftphoneSettings_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbBringToFrontCallNotes);
            this.groupBox2.Controls.Add(this.cbDisplayAnnotations);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbBringToFrontCallNotes
            // 
            this.cbBringToFrontCallNotes.Checked = true;
            this.cbBringToFrontCallNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbBringToFrontCallNotes, "cbBringToFrontCallNotes");
            this.cbBringToFrontCallNotes.Name = "cbBringToFrontCallNotes";
            this.cbBringToFrontCallNotes.UseVisualStyleBackColor = true;
            // 
            // cbDisplayAnnotations
            // 
            this.cbDisplayAnnotations.Checked = true;
            this.cbDisplayAnnotations.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbDisplayAnnotations, "cbDisplayAnnotations");
            this.cbDisplayAnnotations.Name = "cbDisplayAnnotations";
            this.cbDisplayAnnotations.UseVisualStyleBackColor = true;
            // 
            // grpPhoneSync
            // 
            this.grpPhoneSync.Controls.Add(this.cbSyncPhone);
            resources.ApplyResources(this.grpPhoneSync, "grpPhoneSync");
            this.grpPhoneSync.Name = "grpPhoneSync";
            this.grpPhoneSync.TabStop = false;
            // 
            // cbSyncPhone
            // 
            resources.ApplyResources(this.cbSyncPhone, "cbSyncPhone");
            this.cbSyncPhone.Name = "cbSyncPhone";
            this.cbSyncPhone.UseVisualStyleBackColor = true;
            // 
            // addressBookProviderGroup
            // 
            this.addressBookProviderGroup.Controls.Add(this.cbAddrBookProvider);
            resources.ApplyResources(this.addressBookProviderGroup, "addressBookProviderGroup");
            this.addressBookProviderGroup.Name = "addressBookProviderGroup";
            this.addressBookProviderGroup.TabStop = false;
            // 
            // cbAddrBookProvider
            // 
            this.cbAddrBookProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAddrBookProvider.FormattingEnabled = true;
            resources.ApplyResources(this.cbAddrBookProvider, "cbAddrBookProvider");
            this.cbAddrBookProvider.Name = "cbAddrBookProvider";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbAutoLaunchIgnite);
            this.groupBox1.Controls.Add(this.cbAutoLogOutACD);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbAutoLaunchIgnite
            // 
            resources.ApplyResources(this.cbAutoLaunchIgnite, "cbAutoLaunchIgnite");
            this.cbAutoLaunchIgnite.Name = "cbAutoLaunchIgnite";
            this.cbAutoLaunchIgnite.UseVisualStyleBackColor = true;
            // 
            // cbAutoLogOutACD
            // 
            resources.ApplyResources(this.cbAutoLogOutACD, "cbAutoLogOutACD");
            this.cbAutoLogOutACD.Name = "cbAutoLogOutACD";
            this.cbAutoLogOutACD.UseVisualStyleBackColor = true;
            // 
            // gridExtensions
            // 
            this.gridExtensions.Columns.Add(this.colID);
            this.gridExtensions.Columns.Add(this.colMediaServerName);
            this.gridExtensions.Columns.Add(this.colDialable);
            this.gridExtensions.Columns.Add(this.colName1);
            this.gridExtensions.Columns.Add(this.colReporting);
            this.gridExtensions.Columns.Add(this.colFKNode);
            this.gridExtensions.Columns.Add(this.colIsRealTime);
            this.gridExtensions.Columns.Add(this.colExternalHotDeskingType);
            this.gridExtensions.DataMember = "tblSelectableDevices";
            this.gridExtensions.DataRowTemplate = this.dataRowTemplate2;
            this.gridExtensions.DataSource = this.phoneConfigData;
            this.gridExtensions.FixedColumnSplitter.Visible = false;
            this.gridExtensions.FixedHeaderRows.Add(this.groupByRow2);
            this.gridExtensions.FixedHeaderRows.Add(this.columnManagerRow2);
            this.gridExtensions.GroupTemplates.Add(this.filterMediaServer);
            resources.ApplyResources(this.gridExtensions, "gridExtensions");
            this.gridExtensions.Name = "gridExtensions";
            this.gridExtensions.RowSelectorPane.AllowRowResize = false;
            this.gridExtensions.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridExtensions.SelectedRowsChanged += new System.EventHandler(this.gridExtensions_SelectedRowsChanged);
            this.gridExtensions.QueryGroupKeys += new Xceed.Grid.QueryGroupKeysEventHandler(this.gridExtensions_QueryGroupKeys);
            this.gridExtensions.GroupingUpdated += new System.EventHandler(this.gridExtensions_GroupingUpdated);
            // 
            // colID
            // 
            this.colID.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colID, "colID");
            this.colID.Initialize("ID");
            // 
            // colMediaServerName
            // 
            this.colMediaServerName.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colMediaServerName, "colMediaServerName");
            this.colMediaServerName.Initialize("MediaServerName");
            // 
            // colDialable
            // 
            this.colDialable.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colDialable, "colDialable");
            this.colDialable.Initialize("Dialable");
            // 
            // colName1
            // 
            this.colName1.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colName1, "colName1");
            this.colName1.Initialize(NAME);
            // 
            // colReporting
            // 
            this.colReporting.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colReporting, "colReporting");
            this.colReporting.Initialize("Reporting");
            // 
            // colFKNode
            // 
            this.colFKNode.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colFKNode, "colFKNode");
            this.colFKNode.Initialize("FKNode");
            // 
            // colIsRealTime
            // 
            this.colIsRealTime.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colIsRealTime, "colIsRealTime");
            this.colIsRealTime.Initialize("IsRealTime");
            // 
            // colExternalHotDeskingType
            // 
            this.colExternalHotDeskingType.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colExternalHotDeskingType, "colExternalHotDeskingType");
            this.colExternalHotDeskingType.Initialize("ExternalHotDeskingType");
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2ID);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2MediaServerName);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Dialable);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Name);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Reporting);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2FKNode);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2IsRealTime);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2ExternalHotDeskingType);
            // 
            // celldataRowTemplate2ID
            // 
            this.celldataRowTemplate2ID.Initialize("ID");
            // 
            // celldataRowTemplate2MediaServerName
            // 
            this.celldataRowTemplate2MediaServerName.Initialize("MediaServerName");
            // 
            // celldataRowTemplate2Dialable
            // 
            this.celldataRowTemplate2Dialable.Initialize("Dialable");
            // 
            // celldataRowTemplate2Name
            // 
            this.celldataRowTemplate2Name.Initialize(NAME);
            // 
            // celldataRowTemplate2Reporting
            // 
            this.celldataRowTemplate2Reporting.Initialize("Reporting");
            // 
            // celldataRowTemplate2FKNode
            // 
            this.celldataRowTemplate2FKNode.Initialize("FKNode");
            // 
            // celldataRowTemplate2IsRealTime
            // 
            this.celldataRowTemplate2IsRealTime.Initialize("IsRealTime");
            // 
            // celldataRowTemplate2ExternalHotDeskingType
            // 
            this.celldataRowTemplate2ExternalHotDeskingType.Initialize("ExternalHotDeskingType");
            // 
            // phoneConfigData
            // 
            this.phoneConfigData.DataSetName = "SoftPhoneConfigData";
            this.phoneConfigData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupByRow2
            // 
            this.groupByRow2.RowSelector.Visible = false;
            this.groupByRow2.Visible = false;
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2ID);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2MediaServerName);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Dialable);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Name);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Reporting);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2FKNode);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2IsRealTime);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2ExternalHotDeskingType);
            this.cellcolumnManagerRow2ID.Initialize("ID");
            this.cellcolumnManagerRow2MediaServerName.Initialize("MediaServerName");
            this.cellcolumnManagerRow2Dialable.Initialize("Dialable");
            this.cellcolumnManagerRow2Name.Initialize(NAME);
            this.cellcolumnManagerRow2Reporting.Initialize("Reporting");
            this.cellcolumnManagerRow2FKNode.Initialize("FKNode");
            this.cellcolumnManagerRow2IsRealTime.Initialize("IsRealTime");
            this.cellcolumnManagerRow2ExternalHotDeskingType.Initialize("ExternalHotDeskingType");
            // 
            // filterMediaServer
            // 
            this.filterMediaServer.HeaderRows.Add(this.groupManagerRow1);
            this.filterMediaServer.SideMargin.Visible = false;
            this.filterMediaServer.SideMargin.Width = ((int)(resources.GetObject("filterMediaServer.SideMargin.Width")));
            // 
            // groupManagerRow1
            // 
            this.groupManagerRow1.Visible = false;
            // 
            // softPhoneGroup
            // 
            this.softPhoneGroup.Controls.Add(this.tableLayoutPanel2);
            this.softPhoneGroup.Controls.Add(this.btnHeadsetSettings);
            resources.ApplyResources(this.softPhoneGroup, "softPhoneGroup");
            this.softPhoneGroup.Name = "softPhoneGroup";
            this.softPhoneGroup.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbAudioOutput, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbAudioInput, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbAudioOutput
            // 
            resources.ApplyResources(this.cbAudioOutput, "cbAudioOutput");
            this.cbAudioOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAudioOutput.FormattingEnabled = true;
            this.cbAudioOutput.Name = "cbAudioOutput";
            // 
            // cbAudioInput
            // 
            resources.ApplyResources(this.cbAudioInput, "cbAudioInput");
            this.cbAudioInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAudioInput.FormattingEnabled = true;
            this.cbAudioInput.Name = "cbAudioInput";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnHeadsetSettings
            // 
            resources.ApplyResources(this.btnHeadsetSettings, "btnHeadsetSettings");
            this.btnHeadsetSettings.Name = "btnHeadsetSettings";
            this.btnHeadsetSettings.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // functionButtonsPage
            // 
            this.functionButtonsPage.Controls.Add(this.tableLayoutPanel3);
            this.functionButtonsPage.Controls.Add(this.label22);
            this.functionButtonsPage.Controls.Add(this.toolbarEditor1);
            resources.ApplyResources(this.functionButtonsPage, "functionButtonsPage");
            this.functionButtonsPage.Name = "functionButtonsPage";
            this.functionButtonsPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label20, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label21, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbPhoneBarIconSize, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbFunctionBarIconSize, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // cbPhoneBarIconSize
            // 
            this.cbPhoneBarIconSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPhoneBarIconSize.FormattingEnabled = true;
            this.cbPhoneBarIconSize.Items.AddRange(new object[] {
            resources.GetString("cbPhoneBarIconSize.Items"),
            resources.GetString("cbPhoneBarIconSize.Items1")});
            resources.ApplyResources(this.cbPhoneBarIconSize, "cbPhoneBarIconSize");
            this.cbPhoneBarIconSize.Name = "cbPhoneBarIconSize";
            // 
            // cbFunctionBarIconSize
            // 
            this.cbFunctionBarIconSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFunctionBarIconSize.FormattingEnabled = true;
            this.cbFunctionBarIconSize.Items.AddRange(new object[] {
            resources.GetString("cbFunctionBarIconSize.Items"),
            resources.GetString("cbFunctionBarIconSize.Items1")});
            resources.ApplyResources(this.cbFunctionBarIconSize, "cbFunctionBarIconSize");
            this.cbFunctionBarIconSize.Name = "cbFunctionBarIconSize";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // toolbarEditor1
            // 
            resources.ApplyResources(this.toolbarEditor1, "toolbarEditor1");
            this.toolbarEditor1.Name = "toolbarEditor1";
            // 
            // soundsPage
            // 
            this.soundsPage.Controls.Add(this.label17);
            this.soundsPage.Controls.Add(this.treeLineSounds);
            this.soundsPage.Controls.Add(this.label16);
            this.soundsPage.Controls.Add(this.panel2);
            this.soundsPage.Controls.Add(this.panel1);
            resources.ApplyResources(this.soundsPage, "soundsPage");
            this.soundsPage.Name = "soundsPage";
            this.soundsPage.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // treeLineSounds
            // 
            resources.ApplyResources(this.treeLineSounds, "treeLineSounds");
            this.treeLineSounds.Name = "treeLineSounds";
            this.treeLineSounds.ShowPlusMinus = false;
            this.treeLineSounds.StateImageList = this.treeNodeImageList;
            this.treeLineSounds.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeLineSounds_AfterSelect);
            // 
            // treeNodeImageList
            // 
            this.treeNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeNodeImageList.ImageStream")));
            this.treeNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeNodeImageList.Images.SetKeyName(0, "phone.png");
            this.treeNodeImageList.Images.SetKeyName(1, "loudspeaker.png");
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbRingPlayDevice);
            this.panel2.Controls.Add(this.label24);
            this.panel2.Controls.Add(this.cbShowPopup);
            this.panel2.Controls.Add(this.cbSecIncomingCall);
            this.panel2.Controls.Add(this.cbDialedDigit);
            this.panel2.Controls.Add(this.cbIncomingCall);
            this.panel2.Controls.Add(this.label18);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cbRingPlayDevice
            // 
            this.cbRingPlayDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRingPlayDevice.FormattingEnabled = true;
            resources.ApplyResources(this.cbRingPlayDevice, "cbRingPlayDevice");
            this.cbRingPlayDevice.Name = "cbRingPlayDevice";
            this.cbRingPlayDevice.SelectedIndexChanged += new System.EventHandler(this.cbRingPlayDevice_SelectedIndexChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // cbShowPopup
            // 
            resources.ApplyResources(this.cbShowPopup, "cbShowPopup");
            this.cbShowPopup.Name = "cbShowPopup";
            this.cbShowPopup.UseVisualStyleBackColor = true;
            this.cbShowPopup.CheckedChanged += new System.EventHandler(this.cbShowPopup_CheckedChanged);
            // 
            // cbSecIncomingCall
            // 
            resources.ApplyResources(this.cbSecIncomingCall, "cbSecIncomingCall");
            this.cbSecIncomingCall.Name = "cbSecIncomingCall";
            this.cbSecIncomingCall.UseVisualStyleBackColor = true;
            // 
            // cbDialedDigit
            // 
            resources.ApplyResources(this.cbDialedDigit, "cbDialedDigit");
            this.cbDialedDigit.Name = "cbDialedDigit";
            this.cbDialedDigit.UseVisualStyleBackColor = true;
            // 
            // cbIncomingCall
            // 
            resources.ApplyResources(this.cbIncomingCall, "cbIncomingCall");
            this.cbIncomingCall.Name = "cbIncomingCall";
            this.cbIncomingCall.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbSoundSelect);
            this.panel1.Controls.Add(this.btnSoundApplyAll);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnPlay);
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Controls.Add(this.label7);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cbSoundSelect
            // 
            this.cbSoundSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSoundSelect.FormattingEnabled = true;
            this.cbSoundSelect.Items.AddRange(new object[] {
            resources.GetString("cbSoundSelect.Items")});
            resources.ApplyResources(this.cbSoundSelect, "cbSoundSelect");
            this.cbSoundSelect.Name = "cbSoundSelect";
            this.cbSoundSelect.SelectedIndexChanged += new System.EventHandler(this.cbSoundSelect_SelectedIndexChanged);
            // 
            // btnSoundApplyAll
            // 
            resources.ApplyResources(this.btnSoundApplyAll, "btnSoundApplyAll");
            this.btnSoundApplyAll.Name = "btnSoundApplyAll";
            this.btnSoundApplyAll.UseVisualStyleBackColor = true;
            this.btnSoundApplyAll.Click += new System.EventHandler(this.btnSoundApplyAll_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPlay
            // 
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // forwardPage
            // 
            this.forwardPage.Controls.Add(this.label6);
            this.forwardPage.Controls.Add(this.btnDeleteForwardDestination);
            this.forwardPage.Controls.Add(this.gridForwardDestinations);
            this.forwardPage.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.forwardPage, "forwardPage");
            this.forwardPage.Name = "forwardPage";
            this.forwardPage.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnDeleteForwardDestination
            // 
            resources.ApplyResources(this.btnDeleteForwardDestination, "btnDeleteForwardDestination");
            this.btnDeleteForwardDestination.Name = "btnDeleteForwardDestination";
            this.btnDeleteForwardDestination.UseVisualStyleBackColor = true;
            this.btnDeleteForwardDestination.Click += new System.EventHandler(this.btnDeleteForwardDestination_Click);
            // 
            // gridForwardDestinations
            // 
            this.gridForwardDestinations.Columns.Add(this.colPKey2);
            this.gridForwardDestinations.Columns.Add(this.colName2);
            this.gridForwardDestinations.Columns.Add(this.colNumber1);
            this.gridForwardDestinations.DataMember = "tblCallForwardDestination";
            this.gridForwardDestinations.DataRowTemplate = this.dataRowTemplate3;
            this.gridForwardDestinations.DataSource = this.phoneConfigData;
            this.gridForwardDestinations.FixedColumnSplitter.Visible = false;
            this.gridForwardDestinations.FixedHeaderRows.Add(this.groupByRow3);
            this.gridForwardDestinations.FixedHeaderRows.Add(this.columnManagerRow3);
            this.gridForwardDestinations.HeaderRows.Add(this.insertionRow2);
            resources.ApplyResources(this.gridForwardDestinations, "gridForwardDestinations");
            this.gridForwardDestinations.Name = "gridForwardDestinations";
            this.gridForwardDestinations.RowSelectorPane.AllowRowResize = false;
            this.gridForwardDestinations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridForwardDestinations_KeyUp);
            // 
            // colPKey2
            // 
            resources.ApplyResources(this.colPKey2, "colPKey2");
            this.colPKey2.Visible = false;
            this.colPKey2.Initialize("PKey");
            // 
            // colName2
            // 
            resources.ApplyResources(this.colName2, "colName2");
            this.colName2.Initialize(NAME);
            // 
            // colNumber1
            // 
            resources.ApplyResources(this.colNumber1, "colNumber1");
            this.colNumber1.Initialize(NUMBER);
            // 
            // dataRowTemplate3
            // 
            this.dataRowTemplate3.Cells.Add(this.celldataRowTemplate3PKey);
            this.dataRowTemplate3.Cells.Add(this.celldataRowTemplate3Name);
            this.dataRowTemplate3.Cells.Add(this.celldataRowTemplate3Number);
            // 
            // celldataRowTemplate3PKey
            // 
            this.celldataRowTemplate3PKey.Initialize("PKey");
            // 
            // celldataRowTemplate3Name
            // 
            this.celldataRowTemplate3Name.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate3Name_LeavingEdit);
            this.celldataRowTemplate3Name.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate3Name_EditLeft);
            this.celldataRowTemplate3Name.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate3Name_ValidationError);
            this.celldataRowTemplate3Name.Initialize(NAME);
            // 
            // celldataRowTemplate3Number
            // 
            this.celldataRowTemplate3Number.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate3Name_LeavingEdit);
            this.celldataRowTemplate3Number.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate3Name_EditLeft);
            this.celldataRowTemplate3Number.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate3Name_ValidationError);
            this.celldataRowTemplate3Number.Initialize(NUMBER);
            // 
            // groupByRow3
            // 
            this.groupByRow3.Visible = false;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.Cells.Add(this.cellcolumnManagerRow3PKey);
            this.columnManagerRow3.Cells.Add(this.cellcolumnManagerRow3Name);
            this.columnManagerRow3.Cells.Add(this.cellcolumnManagerRow3Number);
            this.cellcolumnManagerRow3PKey.Initialize("PKey");
            this.cellcolumnManagerRow3Name.Initialize(NAME);
            this.cellcolumnManagerRow3Number.Initialize(NUMBER);
            // 
            // insertionRow2
            // 
            this.insertionRow2.Cells.Add(this.cellinsertionRow2PKey);
            this.insertionRow2.Cells.Add(this.cellinsertionRow2Name);
            this.insertionRow2.Cells.Add(this.cellinsertionRow2Number);
            this.insertionRow2.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow2_EndingEdit);
            this.insertionRow2.ValidationError += new Xceed.Grid.RowValidationErrorEventHandler(this.insertionRow2_ValidationError);
            this.insertionRow2.EditEnded += new System.EventHandler(this.insertionRow2_EditEnded);
            this.cellinsertionRow2PKey.Initialize("PKey");
            resources.ApplyResources(this.cellinsertionRow2Name, "cellinsertionRow2Name");
            this.cellinsertionRow2Name.Initialize(NAME);
            resources.ApplyResources(this.cellinsertionRow2Number, "cellinsertionRow2Number");
            this.cellinsertionRow2Number.Initialize(NUMBER);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label9, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtAlwaysDestination, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbAlwaysEnabled, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtExtBusyDestination, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbExtBusyEnabled, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtExtNADestination, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtIntBusyDestination, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtIntNADestination, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbExtNAEnabled, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbIntBusyEnabled, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbIntNAEnabled, 2, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtAlwaysDestination
            // 
            resources.ApplyResources(this.txtAlwaysDestination, "txtAlwaysDestination");
            this.txtAlwaysDestination.Name = "txtAlwaysDestination";
            this.txtAlwaysDestination.Validating += new System.ComponentModel.CancelEventHandler(this.txtAlwaysDestination_Validating);
            // 
            // cbAlwaysEnabled
            // 
            resources.ApplyResources(this.cbAlwaysEnabled, "cbAlwaysEnabled");
            this.cbAlwaysEnabled.Name = "cbAlwaysEnabled";
            this.cbAlwaysEnabled.UseVisualStyleBackColor = true;
            this.cbAlwaysEnabled.CheckedChanged += new System.EventHandler(this.cbAlwaysEnabled_CheckedChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtExtBusyDestination
            // 
            resources.ApplyResources(this.txtExtBusyDestination, "txtExtBusyDestination");
            this.txtExtBusyDestination.Name = "txtExtBusyDestination";
            this.txtExtBusyDestination.Validating += new System.ComponentModel.CancelEventHandler(this.txtExtBusyDestination_Validating);
            // 
            // cbExtBusyEnabled
            // 
            resources.ApplyResources(this.cbExtBusyEnabled, "cbExtBusyEnabled");
            this.cbExtBusyEnabled.Name = "cbExtBusyEnabled";
            this.cbExtBusyEnabled.UseVisualStyleBackColor = true;
            this.cbExtBusyEnabled.CheckedChanged += new System.EventHandler(this.cbExtBusyEnabled_CheckedChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtExtNADestination
            // 
            resources.ApplyResources(this.txtExtNADestination, "txtExtNADestination");
            this.txtExtNADestination.Name = "txtExtNADestination";
            this.txtExtNADestination.Validating += new System.ComponentModel.CancelEventHandler(this.txtExtNADestination_Validating);
            // 
            // txtIntBusyDestination
            // 
            resources.ApplyResources(this.txtIntBusyDestination, "txtIntBusyDestination");
            this.txtIntBusyDestination.Name = "txtIntBusyDestination";
            this.txtIntBusyDestination.Validating += new System.ComponentModel.CancelEventHandler(this.txtIntBusyDestination_Validating);
            // 
            // txtIntNADestination
            // 
            resources.ApplyResources(this.txtIntNADestination, "txtIntNADestination");
            this.txtIntNADestination.Name = "txtIntNADestination";
            this.txtIntNADestination.Validating += new System.ComponentModel.CancelEventHandler(this.txtIntNADestination_Validating);
            // 
            // cbExtNAEnabled
            // 
            resources.ApplyResources(this.cbExtNAEnabled, "cbExtNAEnabled");
            this.cbExtNAEnabled.Name = "cbExtNAEnabled";
            this.cbExtNAEnabled.UseVisualStyleBackColor = true;
            this.cbExtNAEnabled.CheckedChanged += new System.EventHandler(this.cbExtNAEnabled_CheckedChanged);
            // 
            // cbIntBusyEnabled
            // 
            resources.ApplyResources(this.cbIntBusyEnabled, "cbIntBusyEnabled");
            this.cbIntBusyEnabled.Name = "cbIntBusyEnabled";
            this.cbIntBusyEnabled.UseVisualStyleBackColor = true;
            this.cbIntBusyEnabled.CheckedChanged += new System.EventHandler(this.cbIntBusyEnabled_CheckedChanged);
            // 
            // cbIntNAEnabled
            // 
            resources.ApplyResources(this.cbIntNAEnabled, "cbIntNAEnabled");
            this.cbIntNAEnabled.Name = "cbIntNAEnabled";
            this.cbIntNAEnabled.UseVisualStyleBackColor = true;
            this.cbIntNAEnabled.CheckedChanged += new System.EventHandler(this.cbIntNAEnabled_CheckedChanged);
            // 
            // speedCallPage
            // 
            this.speedCallPage.Controls.Add(this.btnSpeedCallDelete);
            this.speedCallPage.Controls.Add(this.gridSpeedCall);
            this.speedCallPage.Controls.Add(this.label5);
            resources.ApplyResources(this.speedCallPage, "speedCallPage");
            this.speedCallPage.Name = "speedCallPage";
            this.speedCallPage.UseVisualStyleBackColor = true;
            // 
            // btnSpeedCallDelete
            // 
            resources.ApplyResources(this.btnSpeedCallDelete, "btnSpeedCallDelete");
            this.btnSpeedCallDelete.Name = "btnSpeedCallDelete";
            this.btnSpeedCallDelete.UseVisualStyleBackColor = true;
            this.btnSpeedCallDelete.Click += new System.EventHandler(this.btnSpeedCallDelete_Click);
            // 
            // gridSpeedCall
            // 
            resources.ApplyResources(this.gridSpeedCall, "gridSpeedCall");
            this.gridSpeedCall.Columns.Add(this.colPKey);
            this.gridSpeedCall.Columns.Add(this.colName);
            this.gridSpeedCall.Columns.Add(this.colNumber);
            this.gridSpeedCall.DataMember = "tblSpeedCall";
            this.gridSpeedCall.DataRowTemplate = this.dataRowTemplate1;
            this.gridSpeedCall.DataSource = this.phoneConfigData;
            this.gridSpeedCall.FixedColumnSplitter.Visible = false;
            this.gridSpeedCall.FixedHeaderRows.Add(this.groupByRow1);
            this.gridSpeedCall.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridSpeedCall.HeaderRows.Add(this.insertionRow1);
            this.gridSpeedCall.Name = "gridSpeedCall";
            this.gridSpeedCall.RowSelectorPane.AllowRowResize = false;
            this.gridSpeedCall.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridSpeedCall_KeyUp);
            // 
            // colPKey
            // 
            resources.ApplyResources(this.colPKey, "colPKey");
            this.colPKey.Visible = false;
            this.colPKey.Initialize("PKey");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Initialize(NAME);
            // 
            // colNumber
            // 
            resources.ApplyResources(this.colNumber, "colNumber");
            this.colNumber.Initialize(NUMBER);
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1PKey);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Name);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Number);
            this.dataRowTemplate1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.SpeedCallRow_EndingEdit);
            this.dataRowTemplate1.ValidationError += new Xceed.Grid.RowValidationErrorEventHandler(this.SpeedCallRow_ValidationError);
            this.dataRowTemplate1.EditEnded += new System.EventHandler(this.SpeedCallRow_EditEnded);
            // 
            // celldataRowTemplate1PKey
            // 
            this.celldataRowTemplate1PKey.Initialize("PKey");
            // 
            // celldataRowTemplate1Name
            // 
            this.celldataRowTemplate1Name.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.SpeedCallColumn_LeavingEdit);
            this.celldataRowTemplate1Name.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.SpeedCallColumn_EditLeft);
            this.celldataRowTemplate1Name.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.SpeedCallColumn_ValidationError);
            this.celldataRowTemplate1Name.Initialize(NAME);
            // 
            // celldataRowTemplate1Number
            // 
            this.celldataRowTemplate1Number.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.SpeedCallColumn_LeavingEdit);
            this.celldataRowTemplate1Number.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.SpeedCallColumn_EditLeft);
            this.celldataRowTemplate1Number.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.SpeedCallColumn_ValidationError);
            this.celldataRowTemplate1Number.Initialize(NUMBER);
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1PKey);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Name);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Number);
            this.cellcolumnManagerRow1PKey.Initialize("PKey");
            this.cellcolumnManagerRow1Name.Initialize(NAME);
            this.cellcolumnManagerRow1Number.Initialize(NUMBER);
            // 
            // insertionRow1
            // 
            this.insertionRow1.Cells.Add(this.cellinsertionRow1PKey);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1Name);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1Number);
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.SpeedCallRow_EndingEdit);
            this.insertionRow1.ValidationError += new Xceed.Grid.RowValidationErrorEventHandler(this.SpeedCallRow_ValidationError);
            this.insertionRow1.EditEnded += new System.EventHandler(this.SpeedCallRow_EditEnded);
            this.cellinsertionRow1PKey.Initialize("PKey");
            resources.ApplyResources(this.cellinsertionRow1Name, "cellinsertionRow1Name");
            this.cellinsertionRow1Name.Initialize(NAME);
            resources.ApplyResources(this.cellinsertionRow1Number, "cellinsertionRow1Number");
            this.cellinsertionRow1Number.Initialize(NUMBER);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // shortcutKeyPage
            // 
            this.shortcutKeyPage.Controls.Add(this.gridShortcutKeys);
            this.shortcutKeyPage.Controls.Add(this.label19);
            resources.ApplyResources(this.shortcutKeyPage, "shortcutKeyPage");
            this.shortcutKeyPage.Name = "shortcutKeyPage";
            this.shortcutKeyPage.UseVisualStyleBackColor = true;
            // 
            // gridShortcutKeys
            // 
            this.gridShortcutKeys.Columns.Add(this.colPKey3);
            this.gridShortcutKeys.Columns.Add(this.colShortcutKey);
            this.gridShortcutKeys.DataMember = "tblShortcutKeys";
            this.gridShortcutKeys.DataRowTemplate = this.dataRowTemplate4;
            this.gridShortcutKeys.DataSource = this.phoneConfigData;
            this.gridShortcutKeys.FixedColumnSplitter.Visible = false;
            this.gridShortcutKeys.FixedHeaderRows.Add(this.groupByRow4);
            this.gridShortcutKeys.FixedHeaderRows.Add(this.columnManagerRow4);
            resources.ApplyResources(this.gridShortcutKeys, "gridShortcutKeys");
            this.gridShortcutKeys.Name = "gridShortcutKeys";
            this.gridShortcutKeys.RowSelectorPane.Visible = false;
            this.gridShortcutKeys.SideMargin.Visible = false;
            this.gridShortcutKeys.SingleClickEdit = true;
            // 
            // colPKey3
            // 
            this.colPKey3.ReadOnly = true;
            resources.ApplyResources(this.colPKey3, "colPKey3");
            this.colPKey3.Initialize("PKey");
            // 
            // colShortcutKey
            // 
            resources.ApplyResources(this.colShortcutKey, "colShortcutKey");
            this.colShortcutKey.Initialize("ShortcutKey");
            // 
            // dataRowTemplate4
            // 
            this.dataRowTemplate4.Cells.Add(this.celldataRowTemplate4PKey);
            this.dataRowTemplate4.Cells.Add(this.celldataRowTemplate4ShortcutKey);
            resources.ApplyResources(this.dataRowTemplate4, "dataRowTemplate4");
            // 
            // celldataRowTemplate4PKey
            // 
            this.celldataRowTemplate4PKey.Initialize("PKey");
            // 
            // celldataRowTemplate4ShortcutKey
            // 
            this.celldataRowTemplate4ShortcutKey.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate4ShortcutKey_LeavingEdit);
            this.celldataRowTemplate4ShortcutKey.ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate4ShortcutKey_ValidationError);
            this.celldataRowTemplate4ShortcutKey.Initialize("ShortcutKey");
            // 
            // groupByRow4
            // 
            this.groupByRow4.Visible = false;
            // 
            // columnManagerRow4
            // 
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4PKey);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4ShortcutKey);
            this.cellcolumnManagerRow4PKey.Initialize("PKey");
            this.cellcolumnManagerRow4ShortcutKey.Initialize("ShortcutKey");
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // preAnnouncePage
            // 
            this.preAnnouncePage.Controls.Add(this.rulesGroup);
            resources.ApplyResources(this.preAnnouncePage, "preAnnouncePage");
            this.preAnnouncePage.Name = "preAnnouncePage";
            this.preAnnouncePage.UseVisualStyleBackColor = true;
            // 
            // rulesGroup
            // 
            resources.ApplyResources(this.rulesGroup, "rulesGroup");
            this.rulesGroup.Controls.Add(this.preAnnounceContainer);
            this.rulesGroup.Name = "rulesGroup";
            this.rulesGroup.TabStop = false;
            // 
            // screenPopPage
            // 
            this.screenPopPage.Controls.Add(this.btnTest);
            this.screenPopPage.Controls.Add(this.cbDisableScreenPop);
            this.screenPopPage.Controls.Add(this.label25);
            this.screenPopPage.Controls.Add(this.txtScreenPopCommand);
            resources.ApplyResources(this.screenPopPage, "screenPopPage");
            this.screenPopPage.Name = "screenPopPage";
            this.screenPopPage.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cbDisableScreenPop
            // 
            resources.ApplyResources(this.cbDisableScreenPop, "cbDisableScreenPop");
            this.cbDisableScreenPop.Name = "cbDisableScreenPop";
            this.cbDisableScreenPop.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtScreenPopCommand
            // 
            resources.ApplyResources(this.txtScreenPopCommand, "txtScreenPopCommand");
            this.txtScreenPopCommand.Name = "txtScreenPopCommand";
            this.txtScreenPopCommand.ReadOnly = true;
            // 
            // dsCccData
            // 
            this.dsCccData.DataSetName = "DSCCC";
            this.dsCccData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.btnCancel);
            this.flowLayoutPanel3.Controls.Add(this.btnOK);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // soundOpenDialog
            // 
            resources.ApplyResources(this.soundOpenDialog, "soundOpenDialog");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // SoftPhoneConfig
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.mainTabStrip);
            this.Controls.Add(this.flowLayoutPanel1);
            this.KeyPreview = true;
            this.Name = "SoftPhoneConfig";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SoftPhoneConfig_Load);
            this.preAnnounceContainer.ContentPanel.ResumeLayout(false);
            this.preAnnounceContainer.TopToolStripPanel.ResumeLayout(false);
            this.preAnnounceContainer.TopToolStripPanel.PerformLayout();
            this.preAnnounceContainer.ResumeLayout(false);
            this.preAnnounceContainer.PerformLayout();
            this.dskPhonePreAnnoucentSettingsGroup.ResumeLayout(false);
            this.dskPhonePreAnnoucentSettingsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rulesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).EndInit();
            this.preAnnouceToolStrip.ResumeLayout(false);
            this.preAnnouceToolStrip.PerformLayout();
            this.mainTabStrip.ResumeLayout(false);
            this.settingsPage.ResumeLayout(false);
            this.settingsPage.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.grpPhoneSync.ResumeLayout(false);
            this.addressBookProviderGroup.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExtensions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneConfigData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.softPhoneGroup.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.functionButtonsPage.ResumeLayout(false);
            this.functionButtonsPage.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.soundsPage.ResumeLayout(false);
            this.soundsPage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.forwardPage.ResumeLayout(false);
            this.forwardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridForwardDestinations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.speedCallPage.ResumeLayout(false);
            this.speedCallPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSpeedCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.shortcutKeyPage.ResumeLayout(false);
            this.shortcutKeyPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridShortcutKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.preAnnouncePage.ResumeLayout(false);
            this.rulesGroup.ResumeLayout(false);
            this.screenPopPage.ResumeLayout(false);
            this.screenPopPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsCccData)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
