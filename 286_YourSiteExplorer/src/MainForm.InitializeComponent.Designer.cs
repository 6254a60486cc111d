namespace YourSiteExplorer
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.ToolStripTabGroup toolStripTabGroup1 = new Syncfusion.Windows.Forms.Tools.ToolStripTabGroup();
            Syncfusion.Windows.Forms.Tools.ToolStripTabGroup toolStripTabGroup2 = new Syncfusion.Windows.Forms.Tools.ToolStripTabGroup();
            Syncfusion.Windows.Forms.Tools.ToolStripTabGroup toolStripTabGroup3 = new Syncfusion.Windows.Forms.Tools.ToolStripTabGroup();
            Syncfusion.Windows.Forms.Tools.ToolStripTabGroup toolStripTabGroup4 = new Syncfusion.Windows.Forms.Tools.ToolStripTabGroup();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YourSiteExplorer.MainForm));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo4 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo5 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo6 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo7 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo8 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo9 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo10 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo11 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo12 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo13 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo14 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo15 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo16 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo17 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            this.ribbonControlAdv = new Syncfusion.Windows.Forms.Tools.RibbonControlAdv();
            this.backStageView1 = new Syncfusion.Windows.Forms.BackStageView(this.components);
            this.backStageMain = new Syncfusion.Windows.Forms.BackStage();
            this.backStageButtonSave = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonSaveAll = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonRefresh = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageTabInfo = new Syncfusion.Windows.Forms.BackStageTab();
            this.backStageButtonHelp = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonLogout = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonExit = new Syncfusion.Windows.Forms.BackStageButton();
            this.tabHome = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripClipboard = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripBtnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanelItem2 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.toolStripCopyButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripExEditing = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPanelItem4 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.toolStripClearButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.tabView = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripPageLayout = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripViewPageLayoutHorzButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripViewPageLayoutVerticalButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripExOptions = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItem9 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsLabelPageSize = new System.Windows.Forms.ToolStripLabel();
            this.tsCmbPageSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripPanelItemCheckOptions = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.chkTSFilterBar = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.chkShowPagingBar = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.chkShowStartPage = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.toolStripShowHideWindows = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.checkboxToolStripItemToggleTaskListWindow = new YourSiteExplorer.Controls.CheckboxToolStripItem();
            this.checkboxToolStripItemToggleYourSiteTreeWindow = new YourSiteExplorer.Controls.CheckboxToolStripItem();
            this.toolStripToolsItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripTools = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButtonToolsForceSync = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolsResetAndSync = new System.Windows.Forms.ToolStripButton();
            this.mValidationToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButtonToolsValidate = new System.Windows.Forms.ToolStripButton();
            this.mAlarmsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mClearSelectedAlarms = new System.Windows.Forms.ToolStripButton();
            this.mDataLinkToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButtonDataLink = new System.Windows.Forms.ToolStripButton();
            this.mSiteSwitchToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mSiteSwitchToolStripButtonEx = new System.Windows.Forms.ToolStripButton();
            this.mCopySiteIdToolStripEx = new System.Windows.Forms.ToolStripButton();
            this.toolStripTabCAItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripExCAInsert = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripInsertPanel = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.toolStripCallTypeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripCarrierPlanButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanelItem3 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.toolStripCarrierRateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDigitPatternButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanelItem5 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.toolStripButtonDNIS = new System.Windows.Forms.ToolStripButton();
            this.mTimeSlotButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripInsertSS = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItem11 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsButtonSubscriberPlan = new System.Windows.Forms.ToolStripButton();
            this.tsButtonBillingOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanelItem12 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsButtonSubscriber = new System.Windows.Forms.ToolStripButton();
            this.tsButtonSubscriberGroup = new System.Windows.Forms.ToolStripButton();
            this.mRateCalculatorToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mRateCalculatorToolStripItem = new YourSiteExplorer.Controls.RateCalculatorToolStripItem();
            this.toolStripCAExport = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.buttonImportCA = new System.Windows.Forms.ToolStripButton();
            this.buttonExportCA = new System.Windows.Forms.ToolStripButton();
            this.toolStripCallAccountingTollFraud = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.currencyEditTollFraudToolStripItem = new YourSiteExplorer.Controls.CurrencyEditToolStripItem();
            this.toolStripTabYourSiteItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripExYourSiteConfigInsert = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsGalleryYSEConfig = new Syncfusion.Windows.Forms.Tools.ToolStripGallery();
            this.toolStripTabQueueItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripExQueueTools = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButtonQueueApplyAllBusinessHours = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonQueueApplyAllSpectrum = new System.Windows.Forms.ToolStripButton();
            this.toolStripExQueueToolsUnifiedQueueGroup = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButtonCreateVirtualQueueGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCreateUnifiedQueueGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripTabSyncPBX = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripSyncSettings = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsPanelSyncSettings = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsRadioButtonDisableSync = new Syncfusion.Windows.Forms.Tools.ToolStripRadioButton();
            this.tsRadioButtonReadSync = new Syncfusion.Windows.Forms.Tools.ToolStripRadioButton();
            this.tsRadioButtonReadWriteSync = new Syncfusion.Windows.Forms.Tools.ToolStripRadioButton();
            this.tsPBXSyncReadOptions = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsPanelSyncReadOptions = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.mCreateEmployeessForVoiceExtensions = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.chkSyncOptionUpdateDeviceNames = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.tsPBXSyncWriteOptions = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsPanelWriteOptions = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsCheckBoxUpdateTelDirNames = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.toolStripSyncOperations = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsButtonExecutePBXSync = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMainMenuSave = new System.Windows.Forms.ToolStripButton();
            this.tsbMainMenuSaveAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonMainMenuRefreshTab = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMainMenuClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLogout = new System.Windows.Forms.ToolStripButton();
            this.entityPropertyToolStripItemMaxHourIP = new YourSiteExplorer.Controls.EnterpriseRibbonControls.EntityPropertyToolStripItem();
            this.toolStripButtonCopyQueueID = new System.Windows.Forms.ToolStripButton();
            this.mRealTimeConnectionWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAll = new System.Windows.Forms.ToolStripButton();
            this.kryptonHeaderGroupDevices = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.deviceTree = new YourSiteExplorer.Controls.DeviceTree();
            this.kryptonHeaderGroupEnterprise = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.enterpriseTree = new YourSiteExplorer.Controls.EnterpriseTree();
            this.mRefreshToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.mToolStripButtonQuickMainMenuRefreshTab = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonQuickMainMenuRefresh = new System.Windows.Forms.ToolStripButton();
            this.kryptonHeaderGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.collapseButton = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.groupBar = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.YourSitePanel = new System.Windows.Forms.Panel();
            this.splitterYourSitePanel = new System.Windows.Forms.Splitter();
            this.groupBarItemYourSiteTree = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.groupBarItemCA = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.groupBarItemCCS = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.groupBarItemIQ = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.groupBarItemMcc = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.tsbPort = new System.Windows.Forms.ToolStripButton();
            this.tsbPortGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripTabItem1 = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripTabItem2 = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.toolStripDropDownButtonFile = new System.Windows.Forms.ToolStripDropDownButton();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonView = new System.Windows.Forms.ToolStripDropDownButton();
            this.yourSiteTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStripEx = new Syncfusion.Windows.Forms.Tools.StatusStripEx();
            this.statusStripUsername = new Syncfusion.Windows.Forms.Tools.StatusStripLabel();
            this.statusStripStatusButton = new Syncfusion.Windows.Forms.Tools.StatusStripButton();
            this.toolStripSaveStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSaveProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripPanelItem1 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.superToolTip1 = new Syncfusion.Windows.Forms.Tools.SuperToolTip(this);
            this.openFileDialogImportCA = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogExportCA = new System.Windows.Forms.SaveFileDialog();
            this.splitterMainYourSite = new System.Windows.Forms.Splitter();
            this.toolboxControl = new YourSiteExplorer.Controls.ToolboxControl();
            this.callflowPropertyGrid = new YourSiteExplorer.Controls.CallflowPropertyGrid();
            this.caTree = new YourSiteExplorer.Controls.CATree();
            this.ccsTree1 = new YourSiteExplorer.Controls.CCSTree();
            this.iqTree = new YourSiteExplorer.Controls.IQTree();
            this.mccTree = new YourSiteExplorer.Controls.MCCTree();
            this.toolStripButtonMainMenuRefresh = new System.Windows.Forms.ToolStripButton();
            this.saveWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlAdv)).BeginInit();
            this.ribbonControlAdv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backStageMain)).BeginInit();
            this.backStageMain.SuspendLayout();
            this.tabHome.Panel.SuspendLayout();
            this.toolStripClipboard.SuspendLayout();
            this.toolStripExEditing.SuspendLayout();
            this.tabView.Panel.SuspendLayout();
            this.toolStripPageLayout.SuspendLayout();
            this.toolStripExOptions.SuspendLayout();
            this.toolStripShowHideWindows.SuspendLayout();
            this.toolStripToolsItem.Panel.SuspendLayout();
            this.toolStripTools.SuspendLayout();
            this.mValidationToolStrip.SuspendLayout();
            this.mAlarmsToolStrip.SuspendLayout();
            this.mDataLinkToolStrip.SuspendLayout();
            this.mSiteSwitchToolStripEx.SuspendLayout();
            this.toolStripTabCAItem.Panel.SuspendLayout();
            this.toolStripExCAInsert.SuspendLayout();
            this.toolStripInsertSS.SuspendLayout();
            this.mRateCalculatorToolStrip.SuspendLayout();
            this.toolStripCAExport.SuspendLayout();
            this.toolStripCallAccountingTollFraud.SuspendLayout();
            this.toolStripTabYourSiteItem.Panel.SuspendLayout();
            this.toolStripExYourSiteConfigInsert.SuspendLayout();
            this.toolStripTabQueueItem.Panel.SuspendLayout();
            this.toolStripExQueueTools.SuspendLayout();
            this.toolStripExQueueToolsUnifiedQueueGroup.SuspendLayout();
            this.toolStripTabSyncPBX.Panel.SuspendLayout();
            this.toolStripSyncSettings.SuspendLayout();
            this.tsPBXSyncReadOptions.SuspendLayout();
            this.tsPBXSyncWriteOptions.SuspendLayout();
            this.toolStripSyncOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupDevices.Panel)).BeginInit();
            this.kryptonHeaderGroupDevices.Panel.SuspendLayout();
            this.kryptonHeaderGroupDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupEnterprise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupEnterprise.Panel)).BeginInit();
            this.kryptonHeaderGroupEnterprise.Panel.SuspendLayout();
            this.kryptonHeaderGroupEnterprise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup.Panel)).BeginInit();
            this.kryptonHeaderGroup.Panel.SuspendLayout();
            this.kryptonHeaderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBar)).BeginInit();
            this.groupBar.SuspendLayout();
            this.YourSitePanel.SuspendLayout();
            this.statusStripEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControlAdv
            // 
            this.ribbonControlAdv.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ribbonControlAdv.BackStageView = this.backStageView1;
            this.ribbonControlAdv.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ribbonControlAdv, "ribbonControlAdv");
            this.ribbonControlAdv.ForeColor = System.Drawing.Color.White;
            this.ribbonControlAdv.Header.AddMainItem(this.tabHome);
            this.ribbonControlAdv.Header.AddMainItem(this.tabView);
            this.ribbonControlAdv.Header.AddMainItem(this.toolStripToolsItem);
            this.ribbonControlAdv.Header.AddMainItem(this.toolStripTabCAItem);
            this.ribbonControlAdv.Header.AddMainItem(this.toolStripTabYourSiteItem);
            this.ribbonControlAdv.Header.AddMainItem(this.toolStripTabQueueItem);
            this.ribbonControlAdv.Header.AddMainItem(this.toolStripTabSyncPBX);
            this.ribbonControlAdv.MaximizeToolTip = "Maximize Ribbon";
            this.ribbonControlAdv.MenuButtonEnabled = true;
            this.ribbonControlAdv.MenuButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ribbonControlAdv.MenuButtonText = "File";
            this.ribbonControlAdv.MenuButtonWidth = 56;
            this.ribbonControlAdv.MenuColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            this.ribbonControlAdv.MinimizeToolTip = "Minimize Ribbon";
            this.ribbonControlAdv.Name = "ribbonControlAdv";
            this.ribbonControlAdv.Office2013ColorScheme = Syncfusion.Windows.Forms.Tools.Office2013ColorScheme.White;
            this.ribbonControlAdv.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Managed;
            this.ribbonControlAdv.OfficeMenu.AuxPanel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.ribbonControlAdv.OfficeMenu.AuxPanel.Text = "Recent Items";
            resources.ApplyResources(this.ribbonControlAdv.OfficeMenu, "ribbonControlAdv.OfficeMenu");
            this.ribbonControlAdv.OfficeMenu.MainPanel.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.ribbonControlAdv.OfficeMenu.MainPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMainMenuSave,
            this.tsbMainMenuSaveAll,
            this.toolStripSeparator5,
            this.mToolStripButtonMainMenuRefreshTab,
            this.toolStripButtonMainMenuClose});
            this.ribbonControlAdv.OfficeMenu.Name = "OfficeMenu";
            this.ribbonControlAdv.OfficeMenu.SystemPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExit,
            this.toolStripButtonLogout});
            this.ribbonControlAdv.QuickPanelImageLayout = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ribbonControlAdv.RibbonHeaderImage = Syncfusion.Windows.Forms.Tools.RibbonHeaderImage.None;
            this.ribbonControlAdv.RibbonStyle = Syncfusion.Windows.Forms.Tools.RibbonStyle.Office2010;
            this.ribbonControlAdv.SelectedTab = this.toolStripToolsItem;
            this.ribbonControlAdv.ShowMinimizeButton = true;
            this.ribbonControlAdv.ShowQuickItemsDropDownButton = false;
            this.ribbonControlAdv.SystemText.QuickAccessDialogDropDownName = "Start menu";
            toolStripTabGroup1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            toolStripTabGroup1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolStripTabGroup1.Name = "Call Accounting";
            toolStripTabGroup1.Visible = true;
            toolStripTabGroup2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(253)))));
            toolStripTabGroup2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolStripTabGroup2.Name = "YourSite";
            toolStripTabGroup2.Visible = true;
            toolStripTabGroup4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            toolStripTabGroup4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolStripTabGroup4.Name = "Synchronization";
            toolStripTabGroup4.Visible = true;
            this.ribbonControlAdv.TabGroups.Add(toolStripTabGroup1);
            this.ribbonControlAdv.TabGroups.Add(toolStripTabGroup2);
            this.ribbonControlAdv.TabGroups.Add(toolStripTabGroup4);
            this.ribbonControlAdv.TabGroups.SetTabGroup(this.toolStripTabSyncPBX, toolStripTabGroup4);
            this.ribbonControlAdv.TabGroups.SetTabGroup(this.toolStripTabQueueItem, toolStripTabGroup2);
            this.ribbonControlAdv.TabGroups.SetTabGroup(this.toolStripTabYourSiteItem, toolStripTabGroup2);
            this.ribbonControlAdv.TabGroups.SetTabGroup(this.toolStripTabCAItem, toolStripTabGroup1);
            this.ribbonControlAdv.TitleAlignment = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            this.ribbonControlAdv.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            // 
            // backStageView1
            // 
            this.backStageView1.BackStage = this.backStageMain;
            this.backStageView1.HostControl = null;
            this.backStageView1.HostForm = this;
            // 
            // backStageMain
            // 
            this.backStageMain.AllowDrop = true;
            this.backStageMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.backStageMain.Controls.Add(this.backStageButtonSave);
            this.backStageMain.Controls.Add(this.backStageButtonSaveAll);
            this.backStageMain.Controls.Add(this.backStageButtonRefresh);
            this.backStageMain.Controls.Add(this.backStageButtonHelp);
            this.backStageMain.Controls.Add(this.backStageButtonLogout);
            this.backStageMain.Controls.Add(this.backStageButtonExit);
            this.backStageMain.Controls.Add(this.backStageTabInfo);
            this.backStageMain.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageMain, "backStageMain");
            this.backStageMain.Name = "backStageMain";
            this.backStageMain.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Managed;
            this.backStageMain.VisibleChanged += new System.EventHandler(this.backStageMain_VisibleChanged);
            // 
            // backStageButtonSave
            // 
            this.backStageButtonSave.Accelerator = "";
            this.backStageButtonSave.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSave.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageButtonSave, "backStageButtonSave");
            this.backStageButtonSave.Image = global::YourSiteExplorer.Properties.Resources.save_icon16x16;
            this.backStageButtonSave.Name = "backStageButtonSave";
            this.backStageButtonSave.Click += new System.EventHandler(this.backStageButtonSave_Click);
            // 
            // backStageButtonSaveAll
            // 
            this.backStageButtonSaveAll.Accelerator = "";
            this.backStageButtonSaveAll.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSaveAll.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageButtonSaveAll, "backStageButtonSaveAll");
            this.backStageButtonSaveAll.Image = global::YourSiteExplorer.Properties.Resources.saveAll_icon16x16;
            this.backStageButtonSaveAll.Name = "backStageButtonSaveAll";
            this.backStageButtonSaveAll.Click += new System.EventHandler(this.backStageButtonSaveAll_Click);
            // 
            // backStageButtonRefresh
            // 
            this.backStageButtonRefresh.Accelerator = "";
            this.backStageButtonRefresh.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonRefresh.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageButtonRefresh, "backStageButtonRefresh");
            this.backStageButtonRefresh.Image = global::YourSiteExplorer.Properties.Resources.refresh_16x16;
            this.backStageButtonRefresh.Name = "backStageButtonRefresh";
            this.backStageButtonRefresh.Click += new System.EventHandler(this.backStageButtonRefresh_Click);
            // 
            // backStageTabInfo
            // 
            this.backStageTabInfo.Accelerator = "";
            this.backStageTabInfo.BackColor = System.Drawing.Color.White;
            this.backStageTabInfo.BackgroundImage = global::YourSiteExplorer.Properties.Resources.SwishBottomRight;
            resources.ApplyResources(this.backStageTabInfo, "backStageTabInfo");
            this.backStageTabInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.backStageTabInfo.Image = null;
            this.backStageTabInfo.ImageSize = new System.Drawing.Size(16, 16);
            this.backStageTabInfo.Name = "backStageTabInfo";
            this.backStageTabInfo.Position = new System.Drawing.Point(124, 162);
            this.backStageTabInfo.ShowCloseButton = true;
            this.backStageTabInfo.ThemesEnabled = false;
            // 
            // backStageButtonHelp
            // 
            this.backStageButtonHelp.Accelerator = "";
            this.backStageButtonHelp.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonHelp.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageButtonHelp, "backStageButtonHelp");
            this.backStageButtonHelp.Name = "backStageButtonHelp";
            this.backStageButtonHelp.Click += new System.EventHandler(this.backStageButtonHelp_Click);
            // 
            // backStageButtonLogout
            // 
            this.backStageButtonLogout.Accelerator = "";
            this.backStageButtonLogout.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonLogout.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageButtonLogout, "backStageButtonLogout");
            this.backStageButtonLogout.Image = global::YourSiteExplorer.Properties.Resources.exitword_icon_16;
            this.backStageButtonLogout.Name = "backStageButtonLogout";
            this.backStageButtonLogout.Click += new System.EventHandler(this.backStageButtonLogout_Click);
            // 
            // backStageButtonExit
            // 
            this.backStageButtonExit.Accelerator = "";
            this.backStageButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonExit.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.backStageButtonExit, "backStageButtonExit");
            this.backStageButtonExit.Image = global::YourSiteExplorer.Properties.Resources.exit;
            this.backStageButtonExit.Name = "backStageButtonExit";
            this.backStageButtonExit.Click += new System.EventHandler(this.backStageButtonExit_Click);
            // 
            // tabHome
            // 
            this.tabHome.Name = "tabHome";
            // 
            // tabHome.Panel
            // 
            this.tabHome.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.tabHome.Panel.Controls.Add(this.toolStripClipboard);
            this.tabHome.Panel.Controls.Add(this.toolStripExEditing);
            this.tabHome.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabHome.Panel, "ribbonControlAdv.ribbonPanel1");
            this.tabHome.Panel.Name = "ribbonPanel1";
            this.tabHome.Panel.ScrollPosition = 0;
            this.tabHome.Position = 0;
            resources.ApplyResources(this.tabHome, "tabHome");
            // 
            // toolStripClipboard
            // 
            this.toolStripClipboard.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            resources.ApplyResources(this.toolStripClipboard, "toolStripClipboard");
            this.toolStripClipboard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripClipboard.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripClipboard.Image = ((System.Drawing.Image)(resources.GetObject("toolStripClipboard.Image")));
            this.toolStripClipboard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnPaste,
            this.toolStripPanelItem2});
            this.toolStripClipboard.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripClipboard.Name = "toolStripClipboard";
            this.toolStripClipboard.Office12Mode = false;
            this.toolStripClipboard.ShowLauncher = false;
            // 
            // toolStripBtnPaste
            // 
            this.toolStripBtnPaste.AutoToolTip = false;
            resources.ApplyResources(this.toolStripBtnPaste, "toolStripBtnPaste");
            this.toolStripBtnPaste.Name = "toolStripBtnPaste";
            toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo1.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo1.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Body.Text = resources.GetString("resource.Text");
            // 
            // 
            // 
            toolTipInfo1.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo1.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Footer.Hidden = true;
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo1.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo1.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Text = resources.GetString("resource.Text1");
            toolTipInfo1.Separator = false;
            this.superToolTip1.SetToolTip(this.toolStripBtnPaste, toolTipInfo1);
            this.toolStripBtnPaste.Click += new System.EventHandler(this.toolStripBtnPaste_Click);
            // 
            // toolStripPanelItem2
            // 
            this.toolStripPanelItem2.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem2, "toolStripPanelItem2");
            this.toolStripPanelItem2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCopyButton});
            this.toolStripPanelItem2.Name = "toolStripPanelItem2";
            this.toolStripPanelItem2.RowCount = 2;
            this.toolStripPanelItem2.Transparent = true;
            // 
            // toolStripCopyButton
            // 
            resources.ApplyResources(this.toolStripCopyButton, "toolStripCopyButton");
            this.toolStripCopyButton.Name = "toolStripCopyButton";
            toolTipInfo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo2.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo2.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Body.Text = resources.GetString("resource.Text2");
            // 
            // 
            // 
            toolTipInfo2.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo2.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Footer.Hidden = true;
            toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo2.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo2.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Text = resources.GetString("resource.Text3");
            toolTipInfo2.Separator = false;
            this.superToolTip1.SetToolTip(this.toolStripCopyButton, toolTipInfo2);
            this.toolStripCopyButton.Click += new System.EventHandler(this.toolStripCopyButton_Click);
            // 
            // toolStripExEditing
            // 
            resources.ApplyResources(this.toolStripExEditing, "toolStripExEditing");
            this.toolStripExEditing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripExEditing.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExEditing.Image = null;
            this.toolStripExEditing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolStripSeparator4,
            this.toolStripPanelItem4});
            this.toolStripExEditing.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripExEditing.Name = "toolStripExEditing";
            this.toolStripExEditing.Office12Mode = false;
            // 
            // toolStripButton5
            // 
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            toolTipInfo3.BackColor = System.Drawing.Color.SkyBlue;
            // 
            // 
            // 
            toolTipInfo3.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo3.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Body.Text = resources.GetString("resource.Text4");
            // 
            // 
            // 
            toolTipInfo3.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo3.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo3.Footer.Hidden = true;
            toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo3.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo3.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Text = resources.GetString("resource.Text5");
            toolTipInfo3.Separator = false;
            this.superToolTip1.SetToolTip(this.toolStripButton5, toolTipInfo3);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripPanelItem4
            // 
            this.toolStripPanelItem4.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem4, "toolStripPanelItem4");
            this.toolStripPanelItem4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripClearButton,
            this.toolStripDeleteButton});
            this.toolStripPanelItem4.Name = "toolStripPanelItem4";
            this.toolStripPanelItem4.RowCount = 2;
            this.toolStripPanelItem4.Transparent = true;
            // 
            // toolStripClearButton
            // 
            resources.ApplyResources(this.toolStripClearButton, "toolStripClearButton");
            this.toolStripClearButton.Name = "toolStripClearButton";
            // 
            // toolStripDeleteButton
            // 
            resources.ApplyResources(this.toolStripDeleteButton, "toolStripDeleteButton");
            this.toolStripDeleteButton.Name = "toolStripDeleteButton";
            // 
            // tabView
            // 
            this.tabView.Name = "tabView";
            // 
            // tabView.Panel
            // 
            this.tabView.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.tabView.Panel.Controls.Add(this.toolStripPageLayout);
            this.tabView.Panel.Controls.Add(this.toolStripExOptions);
            this.tabView.Panel.Controls.Add(this.toolStripShowHideWindows);
            this.tabView.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabView.Panel, "ribbonControlAdv.ribbonPanel2");
            this.tabView.Panel.Name = "ribbonPanel2";
            this.tabView.Panel.ScrollPosition = 0;
            this.tabView.Position = 1;
            resources.ApplyResources(this.tabView, "tabView");
            // 
            // toolStripPageLayout
            // 
            resources.ApplyResources(this.toolStripPageLayout, "toolStripPageLayout");
            this.toolStripPageLayout.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolStripPageLayout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripPageLayout.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPageLayout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPageLayout.Image")));
            this.toolStripPageLayout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripViewPageLayoutHorzButton,
            this.toolStripViewPageLayoutVerticalButton});
            this.toolStripPageLayout.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripPageLayout.Name = "toolStripPageLayout";
            this.toolStripPageLayout.Office12Mode = false;
            this.toolStripPageLayout.ShowLauncher = false;
            // 
            // toolStripViewPageLayoutHorzButton
            // 
            this.toolStripViewPageLayoutHorzButton.CheckOnClick = true;
            this.toolStripViewPageLayoutHorzButton.Image = global::YourSiteExplorer.Properties.Resources.window_split_horz;
            resources.ApplyResources(this.toolStripViewPageLayoutHorzButton, "toolStripViewPageLayoutHorzButton");
            this.toolStripViewPageLayoutHorzButton.Name = "toolStripViewPageLayoutHorzButton";
            toolTipInfo4.BackColor = System.Drawing.Color.SkyBlue;
            // 
            // 
            // 
            toolTipInfo4.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo4.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo4.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo4.Body.Text = resources.GetString("resource.Text6");
            // 
            // 
            // 
            toolTipInfo4.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo4.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo4.Footer.Hidden = true;
            toolTipInfo4.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo4.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo4.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo4.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo4.Header.Text = resources.GetString("resource.Text7");
            toolTipInfo4.Separator = false;
            this.superToolTip1.SetToolTip(this.toolStripViewPageLayoutHorzButton, toolTipInfo4);
            this.toolStripViewPageLayoutHorzButton.Click += new System.EventHandler(this.toolStripViewPageLayoutHorzButton_Click);
            // 
            // toolStripViewPageLayoutVerticalButton
            // 
            this.toolStripViewPageLayoutVerticalButton.Image = global::YourSiteExplorer.Properties.Resources.window_split_ver;
            resources.ApplyResources(this.toolStripViewPageLayoutVerticalButton, "toolStripViewPageLayoutVerticalButton");
            this.toolStripViewPageLayoutVerticalButton.Name = "toolStripViewPageLayoutVerticalButton";
            toolTipInfo5.BackColor = System.Drawing.Color.SkyBlue;
            // 
            // 
            // 
            toolTipInfo5.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo5.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo5.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo5.Body.Text = resources.GetString("resource.Text8");
            // 
            // 
            // 
            toolTipInfo5.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo5.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo5.Footer.Hidden = true;
            toolTipInfo5.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo5.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo5.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo5.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo5.Header.Text = resources.GetString("resource.Text9");
            toolTipInfo5.Separator = false;
            this.superToolTip1.SetToolTip(this.toolStripViewPageLayoutVerticalButton, toolTipInfo5);
            this.toolStripViewPageLayoutVerticalButton.Click += new System.EventHandler(this.toolStripViewPageLayoutVerticalButton_Click);
            // 
            // toolStripExOptions
            // 
            resources.ApplyResources(this.toolStripExOptions, "toolStripExOptions");
            this.toolStripExOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripExOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExOptions.Image = null;
            this.toolStripExOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItem9,
            this.toolStripPanelItemCheckOptions});
            this.toolStripExOptions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripExOptions.Name = "toolStripExOptions";
            this.toolStripExOptions.Office12Mode = false;
            this.toolStripExOptions.ShowLauncher = false;
            // 
            // toolStripPanelItem9
            // 
            resources.ApplyResources(this.toolStripPanelItem9, "toolStripPanelItem9");
            this.toolStripPanelItem9.CausesValidation = false;
            this.toolStripPanelItem9.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem9.GroupedButtons = true;
            this.toolStripPanelItem9.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelPageSize,
            this.tsCmbPageSize});
            this.toolStripPanelItem9.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripPanelItem9.Name = "toolStripPanelItem9";
            this.toolStripPanelItem9.RowCount = 2;
            this.toolStripPanelItem9.Transparent = true;
            this.toolStripPanelItem9.UseStandardLayout = true;
            // 
            // tsLabelPageSize
            // 
            this.tsLabelPageSize.Margin = new System.Windows.Forms.Padding(0, 5, 0, 2);
            this.tsLabelPageSize.Name = "tsLabelPageSize";
            resources.ApplyResources(this.tsLabelPageSize, "tsLabelPageSize");
            // 
            // tsCmbPageSize
            // 
            this.tsCmbPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCmbPageSize.DropDownWidth = 50;
            this.tsCmbPageSize.Name = "tsCmbPageSize";
            resources.ApplyResources(this.tsCmbPageSize, "tsCmbPageSize");
            this.tsCmbPageSize.SelectedIndexChanged += new System.EventHandler(this.tsCmbPageSize_SelectedIndexChanged);
            // 
            // toolStripPanelItemCheckOptions
            // 
            this.toolStripPanelItemCheckOptions.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItemCheckOptions, "toolStripPanelItemCheckOptions");
            this.toolStripPanelItemCheckOptions.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItemCheckOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkTSFilterBar,
            this.chkShowPagingBar,
            this.chkShowStartPage});
            this.toolStripPanelItemCheckOptions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripPanelItemCheckOptions.Name = "toolStripPanelItemCheckOptions";
            this.toolStripPanelItemCheckOptions.Transparent = true;
            // 
            // chkTSFilterBar
            // 
            this.chkTSFilterBar.Name = "chkTSFilterBar";
            resources.ApplyResources(this.chkTSFilterBar, "chkTSFilterBar");
            this.chkTSFilterBar.CheckedChanged += new System.EventHandler(this.chkTSFilterBar_CheckedChanged);
            // 
            // chkShowPagingBar
            // 
            this.chkShowPagingBar.Name = "chkShowPagingBar";
            resources.ApplyResources(this.chkShowPagingBar, "chkShowPagingBar");
            this.chkShowPagingBar.CheckedChanged += new System.EventHandler(this.chkShowPagingBar_CheckedChanged);
            // 
            // chkShowStartPage
            // 
            this.chkShowStartPage.Name = "chkShowStartPage";
            resources.ApplyResources(this.chkShowStartPage, "chkShowStartPage");
            this.chkShowStartPage.Click += new System.EventHandler(this.chkShowStartPage_Click);
            // 
            // toolStripShowHideWindows
            // 
            resources.ApplyResources(this.toolStripShowHideWindows, "toolStripShowHideWindows");
            this.toolStripShowHideWindows.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripShowHideWindows.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripShowHideWindows.Image = null;
            this.toolStripShowHideWindows.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkboxToolStripItemToggleTaskListWindow,
            this.checkboxToolStripItemToggleYourSiteTreeWindow});
            this.toolStripShowHideWindows.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripShowHideWindows.Name = "toolStripShowHideWindows";
            this.toolStripShowHideWindows.Office12Mode = false;
            // 
            // checkboxToolStripItemToggleTaskListWindow
            // 
            this.checkboxToolStripItemToggleTaskListWindow.BackColor = System.Drawing.Color.Transparent;
            this.checkboxToolStripItemToggleTaskListWindow.LabelText = "";
            this.checkboxToolStripItemToggleTaskListWindow.Name = "checkboxToolStripItemToggleTaskListWindow";
            resources.ApplyResources(this.checkboxToolStripItemToggleTaskListWindow, "checkboxToolStripItemToggleTaskListWindow");
            // 
            // checkboxToolStripItemToggleYourSiteTreeWindow
            // 
            this.checkboxToolStripItemToggleYourSiteTreeWindow.BackColor = System.Drawing.Color.Transparent;
            this.checkboxToolStripItemToggleYourSiteTreeWindow.LabelText = "";
            this.checkboxToolStripItemToggleYourSiteTreeWindow.Name = "checkboxToolStripItemToggleYourSiteTreeWindow";
            resources.ApplyResources(this.checkboxToolStripItemToggleYourSiteTreeWindow, "checkboxToolStripItemToggleYourSiteTreeWindow");
            // 
            // toolStripToolsItem
            // 
            this.toolStripToolsItem.Name = "toolStripToolsItem";
            // 
            // toolStripToolsItem.Panel
            // 
            this.toolStripToolsItem.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripToolsItem.Panel.CaptionTextStyle = Syncfusion.Windows.Forms.Tools.CaptionTextStyle.Left;
            this.toolStripToolsItem.Panel.Controls.Add(this.toolStripTools);
            this.toolStripToolsItem.Panel.Controls.Add(this.mValidationToolStrip);
            this.toolStripToolsItem.Panel.Controls.Add(this.mAlarmsToolStrip);
            this.toolStripToolsItem.Panel.Controls.Add(this.mDataLinkToolStrip);
            this.toolStripToolsItem.Panel.Controls.Add(this.mSiteSwitchToolStripEx);
            this.toolStripToolsItem.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.toolStripToolsItem.Panel, "ribbonControlAdv.ribbonPanel3");
            this.toolStripToolsItem.Panel.Name = "ribbonPanel3";
            this.toolStripToolsItem.Panel.ScrollPosition = 0;
            this.toolStripToolsItem.Position = 2;
            resources.ApplyResources(this.toolStripToolsItem, "toolStripToolsItem");
            // 
            // toolStripTools
            // 
            resources.ApplyResources(this.toolStripTools, "toolStripTools");
            this.toolStripTools.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTools.Image = null;
            this.toolStripTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonToolsForceSync,
            this.toolStripButtonToolsResetAndSync});
            this.toolStripTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.toolStripTools.Name = "toolStripTools";
            this.toolStripTools.Office12Mode = false;
            this.toolStripTools.ShowLauncher = false;
            this.toolStripTools.Stretch = true;
            // 
            // toolStripButtonToolsForceSync
            // 
            this.toolStripButtonToolsForceSync.Image = global::YourSiteExplorer.Properties.Resources.data_refresh;
            resources.ApplyResources(this.toolStripButtonToolsForceSync, "toolStripButtonToolsForceSync");
            this.toolStripButtonToolsForceSync.Name = "toolStripButtonToolsForceSync";
            this.toolStripButtonToolsForceSync.Click += new System.EventHandler(this.toolStripButtonToolsForceSync_Click);
            // 
            // toolStripButtonToolsResetAndSync
            // 
            this.toolStripButtonToolsResetAndSync.Image = global::YourSiteExplorer.Properties.Resources.data_replace;
            resources.ApplyResources(this.toolStripButtonToolsResetAndSync, "toolStripButtonToolsResetAndSync");
            this.toolStripButtonToolsResetAndSync.Name = "toolStripButtonToolsResetAndSync";
            this.toolStripButtonToolsResetAndSync.Click += new System.EventHandler(this.toolStripButtonToolsResetAndSync_Click);
            // 
            // mValidationToolStrip
            // 
            resources.ApplyResources(this.mValidationToolStrip, "mValidationToolStrip");
            this.mValidationToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.mValidationToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mValidationToolStrip.Image = null;
            this.mValidationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonToolsValidate});
            this.mValidationToolStrip.LauncherStyle = Syncfusion.Windows.Forms.Tools.LauncherStyle.VS2010;
            this.mValidationToolStrip.Name = "mValidationToolStrip";
            this.mValidationToolStrip.Office12Mode = false;
            this.mValidationToolStrip.ShowLauncher = false;
            this.mValidationToolStrip.Stretch = true;
            // 
            // toolStripButtonToolsValidate
            // 
            this.toolStripButtonToolsValidate.Image = global::YourSiteExplorer.Properties.Resources.data_ok1;
            resources.ApplyResources(this.toolStripButtonToolsValidate, "toolStripButtonToolsValidate");
            this.toolStripButtonToolsValidate.Name = "toolStripButtonToolsValidate";
            this.toolStripButtonToolsValidate.Click += new System.EventHandler(this.toolStripButtonToolsValidate_Click);
            // 
            // mAlarmsToolStrip
            // 
            resources.ApplyResources(this.mAlarmsToolStrip, "mAlarmsToolStrip");
            this.mAlarmsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.mAlarmsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mAlarmsToolStrip.Image = null;
            this.mAlarmsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mClearSelectedAlarms});
            this.mAlarmsToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.mAlarmsToolStrip.Name = "mAlarmsToolStrip";
            this.mAlarmsToolStrip.Office12Mode = false;
            this.mAlarmsToolStrip.ShowLauncher = false;
            this.mAlarmsToolStrip.Stretch = true;
            // 
            // mClearSelectedAlarms
            // 
            resources.ApplyResources(this.mClearSelectedAlarms, "mClearSelectedAlarms");
            this.mClearSelectedAlarms.Name = "mClearSelectedAlarms";
            this.mClearSelectedAlarms.Click += new System.EventHandler(this.OnClearSelectedAlarmsClick);
            // 
            // mDataLinkToolStrip
            // 
            resources.ApplyResources(this.mDataLinkToolStrip, "mDataLinkToolStrip");
            this.mDataLinkToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.mDataLinkToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mDataLinkToolStrip.Image = null;
            this.mDataLinkToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDataLink});
            this.mDataLinkToolStrip.Name = "mDataLinkToolStrip";
            this.mDataLinkToolStrip.Office12Mode = false;
            this.mDataLinkToolStrip.ShowLauncher = false;
            this.mDataLinkToolStrip.Stretch = true;
            // 
            // toolStripButtonDataLink
            // 
            this.toolStripButtonDataLink.Image = global::YourSiteExplorer.Properties.Resources.datalink32;
            resources.ApplyResources(this.toolStripButtonDataLink, "toolStripButtonDataLink");
            this.toolStripButtonDataLink.Name = "toolStripButtonDataLink";
            this.toolStripButtonDataLink.Click += new System.EventHandler(this.toolStripButtonDataLink_Click);
            // 
            // mSiteSwitchToolStripEx
            // 
            resources.ApplyResources(this.mSiteSwitchToolStripEx, "mSiteSwitchToolStripEx");
            this.mSiteSwitchToolStripEx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.mSiteSwitchToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mSiteSwitchToolStripEx.Image = null;
            this.mSiteSwitchToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSiteSwitchToolStripButtonEx,
            this.mCopySiteIdToolStripEx});
            this.mSiteSwitchToolStripEx.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mSiteSwitchToolStripEx.Name = "mSiteSwitchToolStripEx";
            this.mSiteSwitchToolStripEx.Office12Mode = false;
            this.mSiteSwitchToolStripEx.ShowLauncher = false;
            this.mSiteSwitchToolStripEx.Stretch = true;
            // 
            // mSiteSwitchToolStripButtonEx
            // 
            this.mSiteSwitchToolStripButtonEx.Image = global::YourSiteExplorer.Properties.Resources.cloud_sync_icon;
            resources.ApplyResources(this.mSiteSwitchToolStripButtonEx, "mSiteSwitchToolStripButtonEx");
            this.mSiteSwitchToolStripButtonEx.Name = "mSiteSwitchToolStripButtonEx";
            this.mSiteSwitchToolStripButtonEx.Click += new System.EventHandler(this.OnmSiteSwitchToolStripButtonExClicked);
            // 
            // mCopySiteIdToolStripEx
            // 
            this.mCopySiteIdToolStripEx.Image = global::YourSiteExplorer.Properties.Resources.copy32x32;
            resources.ApplyResources(this.mCopySiteIdToolStripEx, "mCopySiteIdToolStripEx");
            this.mCopySiteIdToolStripEx.Name = "mCopySiteIdToolStripEx";
            this.mCopySiteIdToolStripEx.Click += new System.EventHandler(this.OnmCopySiteIdToolStripEx_Click);
            // 
            // toolStripTabCAItem
            // 
            resources.ApplyResources(this.toolStripTabCAItem, "toolStripTabCAItem");
            this.toolStripTabCAItem.Name = "toolStripTabCAItem";
            // 
            // toolStripTabCAItem.Panel
            // 
            this.toolStripTabCAItem.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripTabCAItem.Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.toolStripTabCAItem.Panel.Controls.Add(this.toolStripExCAInsert);
            this.toolStripTabCAItem.Panel.Controls.Add(this.toolStripInsertSS);
            this.toolStripTabCAItem.Panel.Controls.Add(this.mRateCalculatorToolStrip);
            this.toolStripTabCAItem.Panel.Controls.Add(this.toolStripCAExport);
            this.toolStripTabCAItem.Panel.Controls.Add(this.toolStripCallAccountingTollFraud);
            this.toolStripTabCAItem.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.toolStripTabCAItem.Panel, "ribbonControlAdv.ribbonPanel4");
            this.toolStripTabCAItem.Panel.Name = "ribbonPanel4";
            this.toolStripTabCAItem.Panel.ScrollPosition = 0;
            this.toolStripTabCAItem.Position = 3;
            // 
            // toolStripExCAInsert
            // 
            resources.ApplyResources(this.toolStripExCAInsert, "toolStripExCAInsert");
            this.toolStripExCAInsert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripExCAInsert.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExCAInsert.Image = null;
            this.toolStripExCAInsert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripInsertPanel,
            this.toolStripPanelItem3,
            this.toolStripPanelItem5});
            this.toolStripExCAInsert.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripExCAInsert.Name = "toolStripExCAInsert";
            this.toolStripExCAInsert.Office12Mode = false;
            this.toolStripExCAInsert.ShowLauncher = false;
            // 
            // toolStripInsertPanel
            // 
            this.toolStripInsertPanel.CausesValidation = false;
            resources.ApplyResources(this.toolStripInsertPanel, "toolStripInsertPanel");
            this.toolStripInsertPanel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripInsertPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCallTypeButton,
            this.toolStripCarrierPlanButton});
            this.toolStripInsertPanel.Name = "toolStripInsertPanel";
            this.toolStripInsertPanel.RowCount = 2;
            this.toolStripInsertPanel.Transparent = true;
            // 
            // toolStripCallTypeButton
            // 
            this.toolStripCallTypeButton.Image = global::YourSiteExplorer.Properties.Resources.zenvafenAnswerPointSmallIcon;
            resources.ApplyResources(this.toolStripCallTypeButton, "toolStripCallTypeButton");
            this.toolStripCallTypeButton.Name = "toolStripCallTypeButton";
            this.toolStripCallTypeButton.Click += new System.EventHandler(this.toolStripCallTypeButton_Click);
            // 
            // toolStripCarrierPlanButton
            // 
            this.toolStripCarrierPlanButton.Image = global::YourSiteExplorer.Properties.Resources.carrierPlan16x16;
            resources.ApplyResources(this.toolStripCarrierPlanButton, "toolStripCarrierPlanButton");
            this.toolStripCarrierPlanButton.Name = "toolStripCarrierPlanButton";
            this.toolStripCarrierPlanButton.Click += new System.EventHandler(this.toolStripCarrierPlanButton_Click);
            // 
            // toolStripPanelItem3
            // 
            this.toolStripPanelItem3.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem3, "toolStripPanelItem3");
            this.toolStripPanelItem3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCarrierRateButton,
            this.toolStripDigitPatternButton});
            this.toolStripPanelItem3.Name = "toolStripPanelItem3";
            this.toolStripPanelItem3.Transparent = true;
            // 
            // toolStripCarrierRateButton
            // 
            this.toolStripCarrierRateButton.Image = global::YourSiteExplorer.Properties.Resources.zenvafenRateIcon16x16;
            resources.ApplyResources(this.toolStripCarrierRateButton, "toolStripCarrierRateButton");
            this.toolStripCarrierRateButton.Name = "toolStripCarrierRateButton";
            this.toolStripCarrierRateButton.Click += new System.EventHandler(this.toolStripCarrierRateButton_Click);
            // 
            // toolStripDigitPatternButton
            // 
            this.toolStripDigitPatternButton.Image = global::YourSiteExplorer.Properties.Resources.DigitPattern16x16;
            resources.ApplyResources(this.toolStripDigitPatternButton, "toolStripDigitPatternButton");
            this.toolStripDigitPatternButton.Name = "toolStripDigitPatternButton";
            this.toolStripDigitPatternButton.Click += new System.EventHandler(this.toolStripDigitPatternButton_Click);
            // 
            // toolStripPanelItem5
            // 
            this.toolStripPanelItem5.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem5, "toolStripPanelItem5");
            this.toolStripPanelItem5.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDNIS,
            this.mTimeSlotButton});
            this.toolStripPanelItem5.Name = "toolStripPanelItem5";
            this.toolStripPanelItem5.Transparent = true;
            // 
            // toolStripButtonDNIS
            // 
            this.toolStripButtonDNIS.Image = global::YourSiteExplorer.Properties.Resources.dnis16x16;
            resources.ApplyResources(this.toolStripButtonDNIS, "toolStripButtonDNIS");
            this.toolStripButtonDNIS.Name = "toolStripButtonDNIS";
            // 
            // mTimeSlotButton
            // 
            this.mTimeSlotButton.Image = global::YourSiteExplorer.Properties.Resources.date_time_16x16;
            resources.ApplyResources(this.mTimeSlotButton, "mTimeSlotButton");
            this.mTimeSlotButton.Name = "mTimeSlotButton";
            this.mTimeSlotButton.Click += new System.EventHandler(this.mTimeSlotButton_Click);
            // 
            // toolStripInsertSS
            // 
            resources.ApplyResources(this.toolStripInsertSS, "toolStripInsertSS");
            this.toolStripInsertSS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripInsertSS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripInsertSS.Image = null;
            this.toolStripInsertSS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItem11,
            this.toolStripPanelItem12});
            this.toolStripInsertSS.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripInsertSS.Name = "toolStripInsertSS";
            this.toolStripInsertSS.Office12Mode = false;
            this.toolStripInsertSS.ShowLauncher = false;
            // 
            // toolStripPanelItem11
            // 
            this.toolStripPanelItem11.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem11, "toolStripPanelItem11");
            this.toolStripPanelItem11.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem11.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButtonSubscriberPlan,
            this.tsButtonBillingOption});
            this.toolStripPanelItem11.Name = "toolStripPanelItem11";
            this.toolStripPanelItem11.Transparent = true;
            // 
            // tsButtonSubscriberPlan
            // 
            this.tsButtonSubscriberPlan.Image = global::YourSiteExplorer.Properties.Resources.subscriberPlanIcon16x16;
            resources.ApplyResources(this.tsButtonSubscriberPlan, "tsButtonSubscriberPlan");
            this.tsButtonSubscriberPlan.Name = "tsButtonSubscriberPlan";
            this.tsButtonSubscriberPlan.Click += new System.EventHandler(this.tsButtonSubscriberPlan_Click);
            // 
            // tsButtonBillingOption
            // 
            this.tsButtonBillingOption.Image = global::YourSiteExplorer.Properties.Resources.BillingOptoins16x16;
            resources.ApplyResources(this.tsButtonBillingOption, "tsButtonBillingOption");
            this.tsButtonBillingOption.Name = "tsButtonBillingOption";
            this.tsButtonBillingOption.Click += new System.EventHandler(this.tsButtonBillingOption_Click);
            // 
            // toolStripPanelItem12
            // 
            this.toolStripPanelItem12.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem12, "toolStripPanelItem12");
            this.toolStripPanelItem12.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem12.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButtonSubscriber,
            this.tsButtonSubscriberGroup});
            this.toolStripPanelItem12.Name = "toolStripPanelItem12";
            this.toolStripPanelItem12.Transparent = true;
            // 
            // tsButtonSubscriber
            // 
            this.tsButtonSubscriber.Image = global::YourSiteExplorer.Properties.Resources.Subscriber16x16;
            resources.ApplyResources(this.tsButtonSubscriber, "tsButtonSubscriber");
            this.tsButtonSubscriber.Name = "tsButtonSubscriber";
            this.tsButtonSubscriber.Click += new System.EventHandler(this.tsButtonSubscriber_Click);
            // 
            // tsButtonSubscriberGroup
            // 
            this.tsButtonSubscriberGroup.Image = global::YourSiteExplorer.Properties.Resources.SubscriberGroup16x16;
            resources.ApplyResources(this.tsButtonSubscriberGroup, "tsButtonSubscriberGroup");
            this.tsButtonSubscriberGroup.Name = "tsButtonSubscriberGroup";
            this.tsButtonSubscriberGroup.Click += new System.EventHandler(this.tsButtonSubscriberGroup_Click);
            // 
            // mRateCalculatorToolStrip
            // 
            resources.ApplyResources(this.mRateCalculatorToolStrip, "mRateCalculatorToolStrip");
            this.mRateCalculatorToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.mRateCalculatorToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mRateCalculatorToolStrip.Image = null;
            this.mRateCalculatorToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRateCalculatorToolStripItem});
            this.mRateCalculatorToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mRateCalculatorToolStrip.Name = "mRateCalculatorToolStrip";
            this.mRateCalculatorToolStrip.Office12Mode = false;
            this.mRateCalculatorToolStrip.ShowLauncher = false;
            // 
            // mRateCalculatorToolStripItem
            // 
            this.mRateCalculatorToolStripItem.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mRateCalculatorToolStripItem, "mRateCalculatorToolStripItem");
            this.mRateCalculatorToolStripItem.Name = "mRateCalculatorToolStripItem";
            // 
            // toolStripCAExport
            // 
            resources.ApplyResources(this.toolStripCAExport, "toolStripCAExport");
            this.toolStripCAExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripCAExport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCAExport.Image = null;
            this.toolStripCAExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonImportCA,
            this.buttonExportCA});
            this.toolStripCAExport.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripCAExport.Name = "toolStripCAExport";
            this.toolStripCAExport.Office12Mode = false;
            this.toolStripCAExport.ShowLauncher = false;
            // 
            // buttonImportCA
            // 
            this.buttonImportCA.Image = global::YourSiteExplorer.Properties.Resources.import1;
            resources.ApplyResources(this.buttonImportCA, "buttonImportCA");
            this.buttonImportCA.Name = "buttonImportCA";
            this.buttonImportCA.Click += new System.EventHandler(this.buttonImportCA_Click);
            // 
            // buttonExportCA
            // 
            this.buttonExportCA.Image = global::YourSiteExplorer.Properties.Resources.export1;
            resources.ApplyResources(this.buttonExportCA, "buttonExportCA");
            this.buttonExportCA.Name = "buttonExportCA";
            this.buttonExportCA.Click += new System.EventHandler(this.buttonExportCA_Click);
            // 
            // toolStripCallAccountingTollFraud
            // 
            resources.ApplyResources(this.toolStripCallAccountingTollFraud, "toolStripCallAccountingTollFraud");
            this.toolStripCallAccountingTollFraud.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripCallAccountingTollFraud.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCallAccountingTollFraud.Image = null;
            this.toolStripCallAccountingTollFraud.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currencyEditTollFraudToolStripItem});
            this.toolStripCallAccountingTollFraud.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripCallAccountingTollFraud.Name = "toolStripCallAccountingTollFraud";
            this.toolStripCallAccountingTollFraud.Office12Mode = false;
            this.toolStripCallAccountingTollFraud.ShowLauncher = false;
            // 
            // currencyEditTollFraudToolStripItem
            // 
            this.currencyEditTollFraudToolStripItem.BackColor = System.Drawing.Color.Transparent;
            this.currencyEditTollFraudToolStripItem.LabelPosition = YourSiteExplorer.Controls.CurrencyEditToolStripLabelPosition.Above;
            resources.ApplyResources(this.currencyEditTollFraudToolStripItem, "currencyEditTollFraudToolStripItem");
            this.currencyEditTollFraudToolStripItem.Name = "currencyEditTollFraudToolStripItem";
            // 
            // toolStripTabYourSiteItem
            // 
            resources.ApplyResources(this.toolStripTabYourSiteItem, "toolStripTabYourSiteItem");
            this.toolStripTabYourSiteItem.Name = "toolStripTabYourSiteItem";
            // 
            // toolStripTabYourSiteItem.Panel
            // 
            this.toolStripTabYourSiteItem.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripTabYourSiteItem.Panel.Controls.Add(this.toolStripExYourSiteConfigInsert);
            this.toolStripTabYourSiteItem.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.toolStripTabYourSiteItem.Panel, "ribbonControlAdv.ribbonPanel5");
            this.toolStripTabYourSiteItem.Panel.Name = "ribbonPanel5";
            this.toolStripTabYourSiteItem.Panel.ScrollPosition = 0;
            this.toolStripTabYourSiteItem.Position = 4;
            // 
            // toolStripExYourSiteConfigInsert
            // 
            resources.ApplyResources(this.toolStripExYourSiteConfigInsert, "toolStripExYourSiteConfigInsert");
            this.toolStripExYourSiteConfigInsert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripExYourSiteConfigInsert.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExYourSiteConfigInsert.Image = null;
            this.toolStripExYourSiteConfigInsert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsGalleryYSEConfig});
            this.toolStripExYourSiteConfigInsert.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripExYourSiteConfigInsert.Name = "toolStripExYourSiteConfigInsert";
            this.toolStripExYourSiteConfigInsert.Office12Mode = false;
            this.toolStripExYourSiteConfigInsert.ShowItemToolTips = true;
            this.toolStripExYourSiteConfigInsert.ShowLauncher = false;
            // 
            // tsGalleryYSEConfig
            // 
            resources.ApplyResources(this.tsGalleryYSEConfig, "tsGalleryYSEConfig");
            this.tsGalleryYSEConfig.CaptionText = "";
            this.tsGalleryYSEConfig.Dimensions = new System.Drawing.Size(0, 0);
            this.tsGalleryYSEConfig.DropDownDimensions = new System.Drawing.Size(4, 0);
            this.tsGalleryYSEConfig.DropDownMinimumSize = new System.Drawing.Size(70, 500);
            this.tsGalleryYSEConfig.ItemBackColor = System.Drawing.Color.Empty;
            this.tsGalleryYSEConfig.ItemImageSize = new System.Drawing.Size(24, 24);
            this.tsGalleryYSEConfig.ItemSize = new System.Drawing.Size(150, 35);
            this.tsGalleryYSEConfig.ItemTextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsGalleryYSEConfig.Name = "tsGalleryYSEConfig";
            this.tsGalleryYSEConfig.Padding = new System.Windows.Forms.Padding(1);
            this.tsGalleryYSEConfig.ScrollerType = Syncfusion.Windows.Forms.Tools.ToolStripGalleryScrollerType.Both;
            this.tsGalleryYSEConfig.ShowToolTip = true;
            this.tsGalleryYSEConfig.GalleryItemClicked += new Syncfusion.Windows.Forms.Tools.ToolStripGalleryItemEventHandler(this.toolStripGallery1_GalleryItemClicked);
            // 
            // toolStripTabQueueItem
            // 
            resources.ApplyResources(this.toolStripTabQueueItem, "toolStripTabQueueItem");
            this.toolStripTabQueueItem.Name = "toolStripTabQueueItem";
            // 
            // toolStripTabQueueItem.Panel
            // 
            this.toolStripTabQueueItem.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripTabQueueItem.Panel.Controls.Add(this.toolStripExQueueTools);
            this.toolStripTabQueueItem.Panel.Controls.Add(this.toolStripExQueueToolsUnifiedQueueGroup);
            this.toolStripTabQueueItem.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.toolStripTabQueueItem.Panel, "ribbonControlAdv.ribbonPanel6");
            this.toolStripTabQueueItem.Panel.Name = "ribbonPanel6";
            this.toolStripTabQueueItem.Panel.ScrollPosition = 0;
            this.toolStripTabQueueItem.Position = 5;
            // 
            // toolStripExQueueTools
            // 
            resources.ApplyResources(this.toolStripExQueueTools, "toolStripExQueueTools");
            this.toolStripExQueueTools.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripExQueueTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExQueueTools.Image = null;
            this.toolStripExQueueTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonQueueApplyAllBusinessHours,
            this.toolStripButtonQueueApplyAllSpectrum});
            this.toolStripExQueueTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripExQueueTools.Name = "toolStripExQueueTools";
            this.toolStripExQueueTools.Office12Mode = false;
            this.toolStripExQueueTools.ShowLauncher = false;
            // 
            // toolStripButtonQueueApplyAllBusinessHours
            // 
            this.toolStripButtonQueueApplyAllBusinessHours.Image = global::YourSiteExplorer.Properties.Resources.schedule32x32;
            resources.ApplyResources(this.toolStripButtonQueueApplyAllBusinessHours, "toolStripButtonQueueApplyAllBusinessHours");
            this.toolStripButtonQueueApplyAllBusinessHours.Name = "toolStripButtonQueueApplyAllBusinessHours";
            this.toolStripButtonQueueApplyAllBusinessHours.Click += new System.EventHandler(this.toolStripButtonQueueApplyAllBusinessHours_Click);
            // 
            // toolStripButtonQueueApplyAllSpectrum
            // 
            this.toolStripButtonQueueApplyAllSpectrum.Image = global::YourSiteExplorer.Properties.Resources.prism32x32;
            resources.ApplyResources(this.toolStripButtonQueueApplyAllSpectrum, "toolStripButtonQueueApplyAllSpectrum");
            this.toolStripButtonQueueApplyAllSpectrum.Name = "toolStripButtonQueueApplyAllSpectrum";
            this.toolStripButtonQueueApplyAllSpectrum.Click += new System.EventHandler(this.toolStripButtonQueueApplyAllSpectrum_Click);
            // 
            // toolStripExQueueToolsUnifiedQueueGroup
            // 
            resources.ApplyResources(this.toolStripExQueueToolsUnifiedQueueGroup, "toolStripExQueueToolsUnifiedQueueGroup");
            this.toolStripExQueueToolsUnifiedQueueGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripExQueueToolsUnifiedQueueGroup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExQueueToolsUnifiedQueueGroup.Image = null;
            this.toolStripExQueueToolsUnifiedQueueGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCreateVirtualQueueGroup,
            this.toolStripButtonCreateUnifiedQueueGroup,
            this.toolStripButton6});
            this.toolStripExQueueToolsUnifiedQueueGroup.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripExQueueToolsUnifiedQueueGroup.Name = "toolStripExQueueToolsUnifiedQueueGroup";
            this.toolStripExQueueToolsUnifiedQueueGroup.Office12Mode = false;
            this.toolStripExQueueToolsUnifiedQueueGroup.ShowLauncher = false;
            // 
            // toolStripButtonCreateVirtualQueueGroup
            // 
            resources.ApplyResources(this.toolStripButtonCreateVirtualQueueGroup, "toolStripButtonCreateVirtualQueueGroup");
            this.toolStripButtonCreateVirtualQueueGroup.Image = global::YourSiteExplorer.Properties.Resources.zenvafenQueueSymbolLargeIcon;
            this.toolStripButtonCreateVirtualQueueGroup.Name = "toolStripButtonCreateVirtualQueueGroup";
            this.toolStripButtonCreateVirtualQueueGroup.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonCreateVirtualQueueGroup.Click += new System.EventHandler(this.toolStripButtonCreateVirtualQueueGroup_Click);
            // 
            // toolStripButtonCreateUnifiedQueueGroup
            // 
            this.toolStripButtonCreateUnifiedQueueGroup.Image = global::YourSiteExplorer.Properties.Resources.zenvafenQueueSymbolLargeIcon;
            resources.ApplyResources(this.toolStripButtonCreateUnifiedQueueGroup, "toolStripButtonCreateUnifiedQueueGroup");
            this.toolStripButtonCreateUnifiedQueueGroup.Name = "toolStripButtonCreateUnifiedQueueGroup";
            this.toolStripButtonCreateUnifiedQueueGroup.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonCreateUnifiedQueueGroup.Click += new System.EventHandler(this.toolStripButtonCreateUnifiedQueueGroup_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = global::YourSiteExplorer.Properties.Resources.copy32x32;
            resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
            this.toolStripButton6.Name = "toolStripButton6";
            // 
            // toolStripTabSyncPBX
            // 
            resources.ApplyResources(this.toolStripTabSyncPBX, "toolStripTabSyncPBX");
            this.toolStripTabSyncPBX.Name = "toolStripTabSyncPBX";
            // 
            // toolStripTabSyncPBX.Panel
            // 
            this.toolStripTabSyncPBX.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripTabSyncPBX.Panel.Controls.Add(this.toolStripSyncSettings);
            this.toolStripTabSyncPBX.Panel.Controls.Add(this.tsPBXSyncReadOptions);
            this.toolStripTabSyncPBX.Panel.Controls.Add(this.tsPBXSyncWriteOptions);
            this.toolStripTabSyncPBX.Panel.Controls.Add(this.toolStripSyncOperations);
            this.toolStripTabSyncPBX.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.toolStripTabSyncPBX.Panel, "ribbonControlAdv.ribbonPanel7");
            this.toolStripTabSyncPBX.Panel.Name = "ribbonPanel7";
            this.toolStripTabSyncPBX.Panel.ScrollPosition = 0;
            this.toolStripTabSyncPBX.Position = 6;
            // 
            // toolStripSyncSettings
            // 
            resources.ApplyResources(this.toolStripSyncSettings, "toolStripSyncSettings");
            this.toolStripSyncSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripSyncSettings.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSyncSettings.Image = null;
            this.toolStripSyncSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPanelSyncSettings});
            this.toolStripSyncSettings.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripSyncSettings.Name = "toolStripSyncSettings";
            this.toolStripSyncSettings.Office12Mode = false;
            this.toolStripSyncSettings.ShowLauncher = false;
            // 
            // tsPanelSyncSettings
            // 
            this.tsPanelSyncSettings.CausesValidation = false;
            resources.ApplyResources(this.tsPanelSyncSettings, "tsPanelSyncSettings");
            this.tsPanelSyncSettings.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tsPanelSyncSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRadioButtonDisableSync,
            this.tsRadioButtonReadSync,
            this.tsRadioButtonReadWriteSync});
            this.tsPanelSyncSettings.Name = "tsPanelSyncSettings";
            this.tsPanelSyncSettings.Transparent = true;
            // 
            // tsRadioButtonDisableSync
            // 
            this.tsRadioButtonDisableSync.Name = "tsRadioButtonDisableSync";
            resources.ApplyResources(this.tsRadioButtonDisableSync, "tsRadioButtonDisableSync");
            toolTipInfo6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo6.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo6.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo6.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo6.Body.Text = global::YourSiteExplorer.Properties.Resources.SyncDisabledTooltip;
            // 
            // 
            // 
            toolTipInfo6.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo6.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo6.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo6.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo6.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo6.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo6.Header.Text = global::YourSiteExplorer.Properties.Resources.SyncDisabledOption;
            this.superToolTip1.SetToolTip(this.tsRadioButtonDisableSync, toolTipInfo6);
            // 
            // tsRadioButtonReadSync
            // 
            this.tsRadioButtonReadSync.Checked = true;
            this.tsRadioButtonReadSync.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsRadioButtonReadSync.Name = "tsRadioButtonReadSync";
            resources.ApplyResources(this.tsRadioButtonReadSync, "tsRadioButtonReadSync");
            toolTipInfo7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo7.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo7.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo7.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo7.Body.Text = global::YourSiteExplorer.Properties.Resources.SyncReadTooltip;
            // 
            // 
            // 
            toolTipInfo7.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo7.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo7.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo7.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo7.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo7.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo7.Header.Text = global::YourSiteExplorer.Properties.Resources.SyncReadOption;
            this.superToolTip1.SetToolTip(this.tsRadioButtonReadSync, toolTipInfo7);
            // 
            // tsRadioButtonReadWriteSync
            // 
            this.tsRadioButtonReadWriteSync.Name = "tsRadioButtonReadWriteSync";
            resources.ApplyResources(this.tsRadioButtonReadWriteSync, "tsRadioButtonReadWriteSync");
            toolTipInfo8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo8.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo8.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo8.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo8.Body.Text = global::YourSiteExplorer.Properties.Resources.SyncReadTooltip;
            // 
            // 
            // 
            toolTipInfo8.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo8.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo8.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo8.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo8.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo8.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo8.Header.Text = global::YourSiteExplorer.Properties.Resources.SyncReadWriteOption;
            this.superToolTip1.SetToolTip(this.tsRadioButtonReadWriteSync, toolTipInfo8);
            // 
            // tsPBXSyncReadOptions
            // 
            resources.ApplyResources(this.tsPBXSyncReadOptions, "tsPBXSyncReadOptions");
            this.tsPBXSyncReadOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.tsPBXSyncReadOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPBXSyncReadOptions.Image = null;
            this.tsPBXSyncReadOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPanelSyncReadOptions});
            this.tsPBXSyncReadOptions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsPBXSyncReadOptions.Name = "tsPBXSyncReadOptions";
            this.tsPBXSyncReadOptions.Office12Mode = false;
            this.tsPBXSyncReadOptions.ShowLauncher = false;
            // 
            // tsPanelSyncReadOptions
            // 
            this.tsPanelSyncReadOptions.CausesValidation = false;
            resources.ApplyResources(this.tsPanelSyncReadOptions, "tsPanelSyncReadOptions");
            this.tsPanelSyncReadOptions.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tsPanelSyncReadOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents,
            this.mCreateEmployeessForVoiceExtensions,
            this.chkSyncOptionUpdateDeviceNames});
            this.tsPanelSyncReadOptions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsPanelSyncReadOptions.Name = "tsPanelSyncReadOptions";
            this.tsPanelSyncReadOptions.Transparent = true;
            // 
            // chkSyncOptionIsEmployeeIDCreatedWithNewAgents
            // 
            this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.Name = "chkSyncOptionIsEmployeeIDCreatedWithNewAgents";
            resources.ApplyResources(this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents, "chkSyncOptionIsEmployeeIDCreatedWithNewAgents");
            toolTipInfo9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo9.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo9.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo9.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo9.Body.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewAgentsTooltip;
            // 
            // 
            // 
            toolTipInfo9.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo9.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo9.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo9.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo9.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo9.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo9.Header.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewAgents;
            this.superToolTip1.SetToolTip(this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents, toolTipInfo9);
            // 
            // mCreateEmployeessForVoiceExtensions
            // 
            this.mCreateEmployeessForVoiceExtensions.Name = "mCreateEmployeessForVoiceExtensions";
            resources.ApplyResources(this.mCreateEmployeessForVoiceExtensions, "mCreateEmployeessForVoiceExtensions");
            toolTipInfo10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo10.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo10.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo10.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo10.Body.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewExtensionsTooltip;
            // 
            // 
            // 
            toolTipInfo10.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo10.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo10.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo10.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo10.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo10.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo10.Header.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewExtensions;
            this.superToolTip1.SetToolTip(this.mCreateEmployeessForVoiceExtensions, toolTipInfo10);
            // 
            // chkSyncOptionUpdateDeviceNames
            // 
            this.chkSyncOptionUpdateDeviceNames.Name = "chkSyncOptionUpdateDeviceNames";
            resources.ApplyResources(this.chkSyncOptionUpdateDeviceNames, "chkSyncOptionUpdateDeviceNames");
            toolTipInfo11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo11.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo11.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo11.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo11.Body.Text = global::YourSiteExplorer.Properties.Resources.UseTelephoneSystemDeviceNamesTooltip;
            // 
            // 
            // 
            toolTipInfo11.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo11.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo11.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo11.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo11.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo11.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo11.Header.Text = global::YourSiteExplorer.Properties.Resources.UseTelephoneSystemDeviceNames;
            this.superToolTip1.SetToolTip(this.chkSyncOptionUpdateDeviceNames, toolTipInfo11);
            // 
            // tsPBXSyncWriteOptions
            // 
            resources.ApplyResources(this.tsPBXSyncWriteOptions, "tsPBXSyncWriteOptions");
            this.tsPBXSyncWriteOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.tsPBXSyncWriteOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPBXSyncWriteOptions.Image = null;
            this.tsPBXSyncWriteOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPanelWriteOptions});
            this.tsPBXSyncWriteOptions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsPBXSyncWriteOptions.Name = "tsPBXSyncWriteOptions";
            this.tsPBXSyncWriteOptions.Office12Mode = false;
            this.tsPBXSyncWriteOptions.ShowLauncher = false;
            // 
            // tsPanelWriteOptions
            // 
            this.tsPanelWriteOptions.CausesValidation = false;
            resources.ApplyResources(this.tsPanelWriteOptions, "tsPanelWriteOptions");
            this.tsPanelWriteOptions.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tsPanelWriteOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCheckBoxUpdateTelDirNames});
            this.tsPanelWriteOptions.Name = "tsPanelWriteOptions";
            this.tsPanelWriteOptions.Transparent = true;
            // 
            // tsCheckBoxUpdateTelDirNames
            // 
            this.tsCheckBoxUpdateTelDirNames.Name = "tsCheckBoxUpdateTelDirNames";
            resources.ApplyResources(this.tsCheckBoxUpdateTelDirNames, "tsCheckBoxUpdateTelDirNames");
            toolTipInfo12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            // 
            // 
            // 
            toolTipInfo12.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo12.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo12.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo12.Body.Text = global::YourSiteExplorer.Properties.Resources.UpdateTelephoneDirectoryNamesTooltip;
            // 
            // 
            // 
            toolTipInfo12.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            toolTipInfo12.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo12.Footer.Size = new System.Drawing.Size(20, 20);
            // 
            // 
            // 
            toolTipInfo12.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo12.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo12.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo12.Header.Text = global::YourSiteExplorer.Properties.Resources.UpdateTelephoneDirectoryNames;
            this.superToolTip1.SetToolTip(this.tsCheckBoxUpdateTelDirNames, toolTipInfo12);
            // 
            // toolStripSyncOperations
            // 
            resources.ApplyResources(this.toolStripSyncOperations, "toolStripSyncOperations");
            this.toolStripSyncOperations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.toolStripSyncOperations.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSyncOperations.Image = null;
            this.toolStripSyncOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButtonExecutePBXSync});
            this.toolStripSyncOperations.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripSyncOperations.Name = "toolStripSyncOperations";
            this.toolStripSyncOperations.Office12Mode = false;
            this.toolStripSyncOperations.ShowCaption = true;
            this.toolStripSyncOperations.ShowLauncher = false;
            this.toolStripSyncOperations.Stretch = true;
            // 
            // tsButtonExecutePBXSync
            // 
            this.tsButtonExecutePBXSync.CheckOnClick = true;
            this.tsButtonExecutePBXSync.Image = global::YourSiteExplorer.Properties.Resources.synchronize32x32;
            resources.ApplyResources(this.tsButtonExecutePBXSync, "tsButtonExecutePBXSync");
            this.tsButtonExecutePBXSync.Margin = new System.Windows.Forms.Padding(0);
            this.tsButtonExecutePBXSync.Name = "tsButtonExecutePBXSync";
            this.tsButtonExecutePBXSync.Padding = new System.Windows.Forms.Padding(5);
            // 
            // toolStripButtonMainMenuSave
            // 
            resources.ApplyResources(this.toolStripButtonMainMenuSave, "toolStripButtonMainMenuSave");
            this.toolStripButtonMainMenuSave.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripButtonMainMenuSave.Image = global::YourSiteExplorer.Properties.Resources.save_icon;
            this.toolStripButtonMainMenuSave.Name = "toolStripButtonMainMenuSave";
            this.toolStripButtonMainMenuSave.Padding = new System.Windows.Forms.Padding(4);
            this.SetShortcut(this.toolStripButtonMainMenuSave, ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control))));
            this.ribbonControlAdv.SetUseInQuickAccessMenu(this.toolStripButtonMainMenuSave, true);
            this.toolStripButtonMainMenuSave.Click += new System.EventHandler(this.toolStripButtonMainMenuSave_Click);
            // 
            // tsbMainMenuSaveAll
            // 
            this.tsbMainMenuSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMainMenuSaveAll.Image = global::YourSiteExplorer.Properties.Resources.saveAll_icon;
            resources.ApplyResources(this.tsbMainMenuSaveAll, "tsbMainMenuSaveAll");
            this.tsbMainMenuSaveAll.Name = "tsbMainMenuSaveAll";
            this.tsbMainMenuSaveAll.Click += new System.EventHandler(this.tsbSaveAll_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // mToolStripButtonMainMenuRefreshTab
            // 
            this.mToolStripButtonMainMenuRefreshTab.Image = global::YourSiteExplorer.Properties.Resources.refresh;
            resources.ApplyResources(this.mToolStripButtonMainMenuRefreshTab, "mToolStripButtonMainMenuRefreshTab");
            this.mToolStripButtonMainMenuRefreshTab.Name = "mToolStripButtonMainMenuRefreshTab";
            this.mToolStripButtonMainMenuRefreshTab.Text = global::YourSiteExplorer.Properties.Resources.RefreshText;
            this.mToolStripButtonMainMenuRefreshTab.ToolTipText = global::YourSiteExplorer.Properties.Resources.RefreshText;
            this.mToolStripButtonMainMenuRefreshTab.Click += new System.EventHandler(this.toolStripButtonMainMenuRefreshSingle_Click);
            // 
            // toolStripButtonMainMenuClose
            // 
            this.toolStripButtonMainMenuClose.Image = global::YourSiteExplorer.Properties.Resources.close_icon;
            resources.ApplyResources(this.toolStripButtonMainMenuClose, "toolStripButtonMainMenuClose");
            this.toolStripButtonMainMenuClose.Name = "toolStripButtonMainMenuClose";
            this.toolStripButtonMainMenuClose.Click += new System.EventHandler(this.toolStripButtonMainMenuClose_Click_1);
            // 
            // toolStripButtonExit
            // 
            resources.ApplyResources(this.toolStripButtonExit, "toolStripButtonExit");
            this.toolStripButtonExit.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripButtonExit.Image = global::YourSiteExplorer.Properties.Resources.exitword_icon_16;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // toolStripButtonLogout
            // 
            resources.ApplyResources(this.toolStripButtonLogout, "toolStripButtonLogout");
            this.toolStripButtonLogout.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripButtonLogout.Image = global::YourSiteExplorer.Properties.Resources.auction_hammer;
            this.toolStripButtonLogout.Name = "toolStripButtonLogout";
            this.toolStripButtonLogout.Click += new System.EventHandler(this.toolStripButtonLogout_Click);
            // 
            // toolStripButtonCopyQueueID
            // 
            this.toolStripButtonCopyQueueID.Image = global::YourSiteExplorer.Properties.Resources.copy32x32;
            this.toolStripButtonCopyQueueID.Name = "toolStripButtonCopyQueueID";
            resources.ApplyResources(this.toolStripButtonCopyQueueID, "toolStripButtonCopyQueueID");
            this.toolStripButtonCopyQueueID.Click += new System.EventHandler(this.toolStripButtonCopyQueueID_Click);
            // 
            // mRealTimeConnectionWorker
            // 
            this.mRealTimeConnectionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnRealTimeConnectionWorkerDoWork);
            this.mRealTimeConnectionWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRealTimeConnectionWorkerRunWorkerCompleted);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            toolTipInfo15.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo15.Body.Text = resources.GetString("resource.Text10");
            toolTipInfo15.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo15.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.toolStripButtonSave, toolTipInfo15);
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonSaveAll
            // 
            this.toolStripButtonSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveAll.Image = global::YourSiteExplorer.Properties.Resources.saveall;
            this.toolStripButtonSaveAll.Name = "toolStripButtonSaveAll";
            resources.ApplyResources(this.toolStripButtonSaveAll, "toolStripButtonSaveAll");
            toolTipInfo16.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo16.Body.Text = resources.GetString("resource.Text11");
            toolTipInfo16.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo16.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.toolStripButtonSaveAll, toolTipInfo16);
            this.toolStripButtonSaveAll.Click += new System.EventHandler(this.tsbSaveAll_Click);
            // 
            // kryptonHeaderGroupDevices
            // 
            this.kryptonHeaderGroupDevices.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup2});
            resources.ApplyResources(this.kryptonHeaderGroupDevices, "kryptonHeaderGroupDevices");
            this.kryptonHeaderGroupDevices.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeaderGroupDevices.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlStandalone;
            this.kryptonHeaderGroupDevices.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroupDevices.Name = "kryptonHeaderGroupDevices";
            this.kryptonHeaderGroupDevices.Panel.Controls.Add(this.deviceTree);
            this.kryptonHeaderGroupDevices.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeaderGroupDevices.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kryptonHeaderGroupDevices.StateCommon.HeaderPrimary.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonHeaderGroupDevices.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.kryptonHeaderGroupDevices.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroupDevices.ValuesPrimary.Heading");
            this.kryptonHeaderGroupDevices.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroupDevices.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup2
            // 
            this.buttonSpecHeaderGroup2.UniqueName = "6210473E8BCC4F2D6210473E8BCC4F2D";
            // 
            // deviceTree
            // 
            this.deviceTree.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.deviceTree.BackColor = System.Drawing.SystemColors.Window;
            this.deviceTree.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.deviceTree, "deviceTree");
            this.deviceTree.Name = "deviceTree";
            // 
            // kryptonHeaderGroupEnterprise
            // 
            this.kryptonHeaderGroupEnterprise.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this.kryptonHeaderGroupEnterprise.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonHeaderGroupEnterprise, "kryptonHeaderGroupEnterprise");
            this.kryptonHeaderGroupEnterprise.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlStandalone;
            this.kryptonHeaderGroupEnterprise.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroupEnterprise.Name = "kryptonHeaderGroupEnterprise";
            this.kryptonHeaderGroupEnterprise.Panel.Controls.Add(this.enterpriseTree);
            this.kryptonHeaderGroupEnterprise.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeaderGroupEnterprise.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonHeaderGroupEnterprise.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.kryptonHeaderGroupEnterprise.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroupEnterprise.ValuesPrimary.Heading");
            this.kryptonHeaderGroupEnterprise.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroupEnterprise.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.UniqueName = "3856CD8BFE0F4FA73856CD8BFE0F4FA7";
            // 
            // enterpriseTree
            // 
            this.enterpriseTree.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.enterpriseTree.BackColor = System.Drawing.SystemColors.Window;
            this.enterpriseTree.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.enterpriseTree, "enterpriseTree");
            this.enterpriseTree.Name = "enterpriseTree";
            // 
            // mRefreshToolStripSplitButton
            // 
            resources.ApplyResources(this.mRefreshToolStripSplitButton, "mRefreshToolStripSplitButton");
            this.mRefreshToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonQuickMainMenuRefreshTab,
            this.toolStripButtonQuickMainMenuRefresh});
            this.mRefreshToolStripSplitButton.Image = global::YourSiteExplorer.Properties.Resources.refresh;
            this.mRefreshToolStripSplitButton.Name = "mRefreshToolStripSplitButton";
            toolTipInfo17.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo17.Body.Text = resources.GetString("resource.Text12");
            toolTipInfo17.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo17.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.mRefreshToolStripSplitButton, toolTipInfo17);
            this.mRefreshToolStripSplitButton.ToolTipText = global::YourSiteExplorer.Properties.Resources.RefreshText;
            this.mRefreshToolStripSplitButton.ButtonClick += new System.EventHandler(this.toolStripButtonMainMenuRefreshSingle_Click);
            // 
            // mToolStripButtonQuickMainMenuRefreshTab
            // 
            this.mToolStripButtonQuickMainMenuRefreshTab.Image = global::YourSiteExplorer.Properties.Resources.refresh_16x16;
            this.mToolStripButtonQuickMainMenuRefreshTab.Name = "mToolStripButtonQuickMainMenuRefreshTab";
            resources.ApplyResources(this.mToolStripButtonQuickMainMenuRefreshTab, "mToolStripButtonQuickMainMenuRefreshTab");
            this.mToolStripButtonQuickMainMenuRefreshTab.Text = global::YourSiteExplorer.Properties.Resources.RefreshText;
            this.mToolStripButtonQuickMainMenuRefreshTab.ToolTipText = global::YourSiteExplorer.Properties.Resources.RefreshText;
            this.mToolStripButtonQuickMainMenuRefreshTab.Click += new System.EventHandler(this.toolStripButtonMainMenuRefreshSingle_Click);
            // 
            // toolStripButtonQuickMainMenuRefresh
            // 
            this.toolStripButtonQuickMainMenuRefresh.Image = global::YourSiteExplorer.Properties.Resources.refreshAll_16x16;
            this.toolStripButtonQuickMainMenuRefresh.Name = "toolStripButtonQuickMainMenuRefresh";
            resources.ApplyResources(this.toolStripButtonQuickMainMenuRefresh, "toolStripButtonQuickMainMenuRefresh");
            this.toolStripButtonQuickMainMenuRefresh.Text = global::YourSiteExplorer.Properties.Resources.RefreshAll;
            this.toolStripButtonQuickMainMenuRefresh.ToolTipText = global::YourSiteExplorer.Properties.Resources.RefreshAll;
            this.toolStripButtonQuickMainMenuRefresh.Click += new System.EventHandler(this.toolStripButtonMainMenuRefresh_Click);
            // 
            // kryptonHeaderGroup
            // 
            this.kryptonHeaderGroup.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.collapseButton});
            this.kryptonHeaderGroup.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonHeaderGroup, "kryptonHeaderGroup");
            this.kryptonHeaderGroup.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup.Name = "kryptonHeaderGroup";
            this.kryptonHeaderGroup.Panel.Controls.Add(this.groupBar);
            this.kryptonHeaderGroup.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeaderGroup.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.kryptonHeaderGroup.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup.ValuesPrimary.Heading");
            this.kryptonHeaderGroup.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup.ValuesPrimary.Image")));
            // 
            // collapseButton
            // 
            resources.ApplyResources(this.collapseButton, "collapseButton");
            this.collapseButton.UniqueName = "E2D06E3FCB18457CE2D06E3FCB18457C";
            this.collapseButton.Click += new System.EventHandler(this.collapseButton_Click);
            // 
            // groupBar
            // 
            this.groupBar.AllowDrop = true;
            this.groupBar.AnimatedSelection = false;
            this.groupBar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(146)))), ((int)(((byte)(206)))));
            this.groupBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupBar.CollapseImage = ((System.Drawing.Image)(resources.GetObject("groupBar.CollapseImage")));
            this.groupBar.Controls.Add(this.YourSitePanel);
            resources.ApplyResources(this.groupBar, "groupBar");
            this.groupBar.ExpandButtonToolTip = null;
            this.groupBar.ExpandImage = ((System.Drawing.Image)(resources.GetObject("groupBar.ExpandImage")));
            this.groupBar.FlatLook = true;
            this.groupBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(77)))), ((int)(((byte)(140)))));
            this.groupBar.GroupBarDropDownToolTip = null;
            this.groupBar.GroupBarItems.AddRange(new Syncfusion.Windows.Forms.Tools.GroupBarItem[] {
            this.groupBarItemYourSiteTree,
            this.groupBarItemCA,
            this.groupBarItemCCS,
            this.groupBarItemIQ,
            this.groupBarItemMcc});
            this.groupBar.IndexOnVisibleItems = true;
            this.groupBar.MinimizeButtonToolTip = null;
            this.groupBar.Name = "groupBar";
            this.groupBar.NavigationPaneTooltip = null;
            this.groupBar.PopupClientSize = new System.Drawing.Size(0, 0);
            this.groupBar.SelectedItem = 2;
            this.groupBar.StackedMode = true;
            this.groupBar.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.groupBar.GroupBarItemSelectionChanging += new Syncfusion.Windows.Forms.Tools.GroupBarItemSelectionChangingEventHandler(this.groupBar_GroupBarItemSelectionChanging);
            this.groupBar.ShowChevron = false;
            // 
            // YourSitePanel
            // 
            resources.ApplyResources(this.YourSitePanel, "YourSitePanel");
            this.YourSitePanel.Controls.Add(this.kryptonHeaderGroupDevices);
            this.YourSitePanel.Controls.Add(this.splitterYourSitePanel);
            this.YourSitePanel.Controls.Add(this.kryptonHeaderGroupEnterprise);
            this.YourSitePanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.YourSitePanel.Name = "YourSitePanel";
            // 
            // splitterYourSitePanel
            // 
            this.splitterYourSitePanel.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.splitterYourSitePanel, "splitterYourSitePanel");
            this.splitterYourSitePanel.Name = "splitterYourSitePanel";
            this.splitterYourSitePanel.TabStop = false;
            // 
            // groupBarItemYourSiteTree
            // 
            this.groupBarItemYourSiteTree.BackColor = System.Drawing.Color.White;
            this.groupBarItemYourSiteTree.Client = this.YourSitePanel;
            resources.ApplyResources(this.groupBarItemYourSiteTree, "groupBarItemYourSiteTree");
            this.groupBarItemYourSiteTree.Padding = 5;
            // 
            // groupBarItemCA
            // 
            this.groupBarItemCA.BackColor = System.Drawing.Color.White;
            this.groupBarItemCA.Client = null;
            resources.ApplyResources(this.groupBarItemCA, "groupBarItemCA");
            this.groupBarItemCA.Padding = 5;
            // 
            // groupBarItemCCS
            // 
            this.groupBarItemCCS.BackColor = System.Drawing.Color.White;
            this.groupBarItemCCS.Client = null;
            resources.ApplyResources(this.groupBarItemCCS, "groupBarItemCCS");
            this.groupBarItemCCS.Padding = 5;
            // 
            // groupBarItemIQ
            // 
            this.groupBarItemIQ.BackColor = System.Drawing.Color.White;
            this.groupBarItemIQ.Client = null;
            resources.ApplyResources(this.groupBarItemIQ, "groupBarItemIQ");
            this.groupBarItemIQ.Padding = 5;
            // 
            // groupBarItemMcc
            // 
            this.groupBarItemMcc.BackColor = System.Drawing.Color.White;
            this.groupBarItemMcc.Client = null;
            resources.ApplyResources(this.groupBarItemMcc, "groupBarItemMcc");
            this.groupBarItemMcc.Padding = 5;
            // 
            // tsbPort
            // 
            this.tsbPort.Name = "tsbPort";
            resources.ApplyResources(this.tsbPort, "tsbPort");
            // 
            // tsbPortGroup
            // 
            this.tsbPortGroup.Name = "tsbPortGroup";
            resources.ApplyResources(this.tsbPortGroup, "tsbPortGroup");
            // 
            // toolStripTabItem1
            // 
            this.toolStripTabItem1.Name = "toolStripTabItem1";
            // 
            // toolStripTabItem1.Panel
            // 
            this.toolStripTabItem1.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripTabItem1.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolStripTabItem1.Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resource.ImeMode")));
            this.toolStripTabItem1.Panel.Name = "toolStripTabItem1Panel";
            this.toolStripTabItem1.Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resource.RightToLeft")));
            this.toolStripTabItem1.Panel.ScrollPosition = 0;
            this.toolStripTabItem1.Panel.TabIndex = ((int)(resources.GetObject("resource.TabIndex")));
            this.toolStripTabItem1.Panel.Text = resources.GetString("resource.Text13");
            this.toolStripTabItem1.Position = -1;
            resources.ApplyResources(this.toolStripTabItem1, "toolStripTabItem1");
            // 
            // toolStripTabItem2
            // 
            this.toolStripTabItem2.Name = "toolStripTabItem2";
            // 
            // toolStripTabItem2.Panel
            // 
            this.toolStripTabItem2.Panel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolStripTabItem2.Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolStripTabItem2.Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resource.ImeMode1")));
            this.toolStripTabItem2.Panel.Name = "toolStripTabItem2Panel";
            this.toolStripTabItem2.Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resource.RightToLeft1")));
            this.toolStripTabItem2.Panel.ScrollPosition = 0;
            this.toolStripTabItem2.Panel.TabIndex = ((int)(resources.GetObject("resource.TabIndex1")));
            this.toolStripTabItem2.Panel.Text = resources.GetString("resource.Text14");
            this.toolStripTabItem2.Position = -1;
            resources.ApplyResources(this.toolStripTabItem2, "toolStripTabItem2");
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BottomToolStripPanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.RightToolStripPanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.LeftToolStripPanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            // 
            // toolStripDropDownButtonFile
            // 
            this.toolStripDropDownButtonFile.AutoToolTip = false;
            this.toolStripDropDownButtonFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButtonFile, "toolStripDropDownButtonFile");
            this.toolStripDropDownButtonFile.Name = "toolStripDropDownButtonFile";
            // 
            // newToolStripMenuItem
            // 
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            // 
            // toolStripDropDownButtonView
            // 
            this.toolStripDropDownButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yourSiteTreeToolStripMenuItem,
            this.propertiesWindowToolStripMenuItem,
            this.taskWindowToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButtonView, "toolStripDropDownButtonView");
            this.toolStripDropDownButtonView.Name = "toolStripDropDownButtonView";
            // 
            // yourSiteTreeToolStripMenuItem
            // 
            this.yourSiteTreeToolStripMenuItem.Checked = true;
            this.yourSiteTreeToolStripMenuItem.CheckOnClick = true;
            this.yourSiteTreeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.yourSiteTreeToolStripMenuItem.Name = "yourSiteTreeToolStripMenuItem";
            resources.ApplyResources(this.yourSiteTreeToolStripMenuItem, "yourSiteTreeToolStripMenuItem");
            // 
            // propertiesWindowToolStripMenuItem
            // 
            this.propertiesWindowToolStripMenuItem.Checked = true;
            this.propertiesWindowToolStripMenuItem.CheckOnClick = true;
            this.propertiesWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.propertiesWindowToolStripMenuItem.Name = "propertiesWindowToolStripMenuItem";
            resources.ApplyResources(this.propertiesWindowToolStripMenuItem, "propertiesWindowToolStripMenuItem");
            // 
            // taskWindowToolStripMenuItem
            // 
            this.taskWindowToolStripMenuItem.Checked = true;
            this.taskWindowToolStripMenuItem.CheckOnClick = true;
            this.taskWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.taskWindowToolStripMenuItem.Name = "taskWindowToolStripMenuItem";
            resources.ApplyResources(this.taskWindowToolStripMenuItem, "taskWindowToolStripMenuItem");
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            // 
            // stateImageList
            // 
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImageList.Images.SetKeyName(0, "folder.png");
            this.stateImageList.Images.SetKeyName(1, "folder.png");
            this.stateImageList.Images.SetKeyName(2, "folder_closed.png");
            // 
            // statusStripEx
            // 
            this.statusStripEx.Dock = Syncfusion.Windows.Forms.Tools.DockStyleEx.Bottom;
            resources.ApplyResources(this.statusStripEx, "statusStripEx");
            this.statusStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripUsername,
            this.statusStripStatusButton,
            this.toolStripSaveStatus,
            this.toolStripSaveProgress});
            this.statusStripEx.MetroColor = System.Drawing.Color.Empty;
            this.statusStripEx.Name = "statusStripEx";
            this.statusStripEx.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Managed;
            this.statusStripEx.ShowItemToolTips = true;
            // 
            // statusStripUsername
            // 
            this.statusStripUsername.EndOfGroup = true;
            this.statusStripUsername.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.statusStripUsername.Name = "statusStripUsername";
            this.statusStripUsername.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            resources.ApplyResources(this.statusStripUsername, "statusStripUsername");
            // 
            // statusStripStatusButton
            // 
            this.statusStripStatusButton.AutoToolTip = false;
            this.statusStripStatusButton.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.statusStripStatusButton.MergeIndex = -2;
            this.statusStripStatusButton.Name = "statusStripStatusButton";
            resources.ApplyResources(this.statusStripStatusButton, "statusStripStatusButton");
            // 
            // toolStripSaveStatus
            // 
            this.toolStripSaveStatus.Name = "toolStripSaveStatus";
            resources.ApplyResources(this.toolStripSaveStatus, "toolStripSaveStatus");
            // 
            // toolStripSaveProgress
            // 
            this.toolStripSaveProgress.Name = "toolStripSaveProgress";
            resources.ApplyResources(this.toolStripSaveProgress, "toolStripSaveProgress");
            this.toolStripSaveProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // toolStripPanelItem1
            // 
            this.toolStripPanelItem1.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem1, "toolStripPanelItem1");
            this.toolStripPanelItem1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem1.Name = "toolStripPanelItem1";
            this.toolStripPanelItem1.Transparent = true;
            // 
            // openFileDialogImportCA
            // 
            resources.ApplyResources(this.openFileDialogImportCA, "openFileDialogImportCA");
            // 
            // saveFileDialogExportCA
            // 
            resources.ApplyResources(this.saveFileDialogExportCA, "saveFileDialogExportCA");
            // 
            // splitterMainYourSite
            // 
            this.splitterMainYourSite.Cursor = System.Windows.Forms.Cursors.VSplit;
            resources.ApplyResources(this.splitterMainYourSite, "splitterMainYourSite");
            this.splitterMainYourSite.Name = "splitterMainYourSite";
            this.splitterMainYourSite.TabStop = false;
            // 
            // toolboxControl
            // 
            this.toolboxControl.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.toolboxControl.BackColor = System.Drawing.Color.Transparent;
            this.toolboxControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolboxControl.DockingManager = null;
            resources.ApplyResources(this.toolboxControl, "toolboxControl");
            this.toolboxControl.Name = "toolboxControl";
            this.toolboxControl.ViewStyle = YourSiteExplorer.Controls.ToolboxItemViewStyle.IconsAndNames;
            // 
            // callflowPropertyGrid
            // 
            this.callflowPropertyGrid.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.callflowPropertyGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.callflowPropertyGrid.DockingManager = null;
            resources.ApplyResources(this.callflowPropertyGrid, "callflowPropertyGrid");
            this.callflowPropertyGrid.Name = "callflowPropertyGrid";
            // 
            // caTree
            // 
            resources.ApplyResources(this.caTree, "caTree");
            this.caTree.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.caTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.caTree.Name = "caTree";
            // 
            // ccsTree1
            // 
            this.ccsTree1.AllowDrop = true;
            resources.ApplyResources(this.ccsTree1, "ccsTree1");
            this.ccsTree1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ccsTree1.Cursor = System.Windows.Forms.Cursors.Default;
            this.ccsTree1.Name = "ccsTree1";
            // 
            // iqTree
            // 
            this.iqTree.AllowDrop = true;
            resources.ApplyResources(this.iqTree, "iqTree");
            this.iqTree.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.iqTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.iqTree.Name = "iqTree";
            // 
            // mccTree
            // 
            this.mccTree.AllowDrop = true;
            this.mccTree.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.mccTree.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mccTree, "mccTree");
            this.mccTree.Name = "mccTree";
            // 
            // toolStripButtonMainMenuRefresh
            // 
            this.toolStripButtonMainMenuRefresh.Image = global::YourSiteExplorer.Properties.Resources.replace2;
            resources.ApplyResources(this.toolStripButtonMainMenuRefresh, "toolStripButtonMainMenuRefresh");
            this.toolStripButtonMainMenuRefresh.Name = "toolStripButtonMainMenuRefresh";
            this.toolStripButtonMainMenuRefresh.Text = global::YourSiteExplorer.Properties.Resources.RefreshAll;
            this.toolStripButtonMainMenuRefresh.ToolTipText = global::YourSiteExplorer.Properties.Resources.RefreshAll;
            this.toolStripButtonMainMenuRefresh.Click += new System.EventHandler(this.toolStripButtonMainMenuRefresh_Click);
            // 
            // saveWorker
            // 
            this.saveWorker.WorkerReportsProgress = true;
            this.saveWorker.WorkerSupportsCancellation = true;
            this.saveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnSaveWorkerStart);
            this.saveWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnSaveWorkerProgress);
            this.saveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSaveWorkerComplete);
            // 
            // MainForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.ColorScheme = Syncfusion.Windows.Forms.Tools.RibbonForm.ColorSchemeType.Metro;
            this.Controls.Add(this.backStageMain);
            this.Controls.Add(this.splitterMainYourSite);
            this.Controls.Add(this.toolboxControl);
            this.Controls.Add(this.kryptonHeaderGroup);
            this.Controls.Add(this.ribbonControlAdv);
            this.Controls.Add(this.statusStripEx);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.HelpButton = true;
            this.HelpButtonImage = ((System.Drawing.Image)(resources.GetObject("$this.HelpButtonImage")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlAdv)).EndInit();
            this.ribbonControlAdv.ResumeLayout(false);
            this.ribbonControlAdv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backStageMain)).EndInit();
            this.backStageMain.ResumeLayout(false);
            this.tabHome.Panel.ResumeLayout(false);
            this.tabHome.Panel.PerformLayout();
            this.toolStripClipboard.ResumeLayout(false);
            this.toolStripClipboard.PerformLayout();
            this.toolStripExEditing.ResumeLayout(false);
            this.toolStripExEditing.PerformLayout();
            this.tabView.Panel.ResumeLayout(false);
            this.toolStripPageLayout.ResumeLayout(false);
            this.toolStripPageLayout.PerformLayout();
            this.toolStripExOptions.ResumeLayout(false);
            this.toolStripExOptions.PerformLayout();
            this.toolStripShowHideWindows.ResumeLayout(false);
            this.toolStripShowHideWindows.PerformLayout();
            this.toolStripToolsItem.Panel.ResumeLayout(false);
            this.toolStripToolsItem.Panel.PerformLayout();
            this.toolStripTools.ResumeLayout(false);
            this.toolStripTools.PerformLayout();
            this.mValidationToolStrip.ResumeLayout(false);
            this.mValidationToolStrip.PerformLayout();
            this.mAlarmsToolStrip.ResumeLayout(false);
            this.mAlarmsToolStrip.PerformLayout();
            this.mDataLinkToolStrip.ResumeLayout(false);
            this.mDataLinkToolStrip.PerformLayout();
            this.mSiteSwitchToolStripEx.ResumeLayout(false);
            this.mSiteSwitchToolStripEx.PerformLayout();
            this.toolStripTabCAItem.Panel.ResumeLayout(false);
            this.toolStripTabCAItem.Panel.PerformLayout();
            this.toolStripExCAInsert.ResumeLayout(false);
            this.toolStripExCAInsert.PerformLayout();
            this.toolStripInsertSS.ResumeLayout(false);
            this.toolStripInsertSS.PerformLayout();
            this.mRateCalculatorToolStrip.ResumeLayout(false);
            this.mRateCalculatorToolStrip.PerformLayout();
            this.toolStripCAExport.ResumeLayout(false);
            this.toolStripCAExport.PerformLayout();
            this.toolStripCallAccountingTollFraud.ResumeLayout(false);
            this.toolStripCallAccountingTollFraud.PerformLayout();
            this.toolStripTabYourSiteItem.Panel.ResumeLayout(false);
            this.toolStripExYourSiteConfigInsert.ResumeLayout(false);
            this.toolStripExYourSiteConfigInsert.PerformLayout();
            this.toolStripTabQueueItem.Panel.ResumeLayout(false);
            this.toolStripTabQueueItem.Panel.PerformLayout();
            this.toolStripExQueueTools.ResumeLayout(false);
            this.toolStripExQueueTools.PerformLayout();
            this.toolStripExQueueToolsUnifiedQueueGroup.ResumeLayout(false);
            this.toolStripExQueueToolsUnifiedQueueGroup.PerformLayout();
            this.toolStripTabSyncPBX.Panel.ResumeLayout(false);
            this.toolStripTabSyncPBX.Panel.PerformLayout();
            this.toolStripSyncSettings.ResumeLayout(false);
            this.toolStripSyncSettings.PerformLayout();
            this.tsPBXSyncReadOptions.ResumeLayout(false);
            this.tsPBXSyncReadOptions.PerformLayout();
            this.tsPBXSyncWriteOptions.ResumeLayout(false);
            this.tsPBXSyncWriteOptions.PerformLayout();
            this.toolStripSyncOperations.ResumeLayout(false);
            this.toolStripSyncOperations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupDevices.Panel)).EndInit();
            this.kryptonHeaderGroupDevices.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupDevices)).EndInit();
            this.kryptonHeaderGroupDevices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupEnterprise.Panel)).EndInit();
            this.kryptonHeaderGroupEnterprise.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroupEnterprise)).EndInit();
            this.kryptonHeaderGroupEnterprise.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup.Panel)).EndInit();
            this.kryptonHeaderGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup)).EndInit();
            this.kryptonHeaderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBar)).EndInit();
            this.groupBar.ResumeLayout(false);
            this.YourSitePanel.ResumeLayout(false);
            this.YourSitePanel.PerformLayout();
            this.statusStripEx.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.RibbonControlAdv ribbonControlAdv;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripToolsItem;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem tabHome;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem tabView;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabCAItem;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabYourSiteItem;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripExOptions;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripExEditing;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem4;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripShowHideWindows;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripCallAccountingTollFraud;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripExCAInsert;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripExYourSiteConfigInsert;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabItem1;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabItem2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonFile;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonView;
        private System.Windows.Forms.ToolStripMenuItem yourSiteTreeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskWindowToolStripMenuItem;
        private Syncfusion.Windows.Forms.Tools.GroupBar groupBar;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem groupBarItemYourSiteTree;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem groupBarItemCA;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem groupBarItemCCS;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem groupBarItemIQ;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem groupBarItemMcc;
        private YourSiteExplorer.Controls.DeviceTree deviceTree;
        private YourSiteExplorer.Controls.EnterpriseTree enterpriseTree;
        public YourSiteExplorer.Controls.CATree caTree;
        public YourSiteExplorer.Controls.CCSTree ccsTree1;
        public YourSiteExplorer.Controls.IQTree iqTree;
        public YourSiteExplorer.Controls.MCCTree mccTree;
        private YourSiteExplorer.Controls.CallflowPropertyGrid callflowPropertyGrid;
        private System.Windows.Forms.Panel YourSitePanel;
        private YourSiteExplorer.Controls.ToolboxControl toolboxControl;
        private System.Windows.Forms.Splitter splitterYourSitePanel;
        private System.Windows.Forms.Splitter splitterMainYourSite;
        private System.Windows.Forms.ToolStripButton toolStripButtonMainMenuRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButtonMainMenuSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonMainMenuClose;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem1;
        private System.Windows.Forms.ToolStripButton toolStripButtonLogout;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopyQueueID;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroupDevices;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroupEnterprise;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup collapseButton;
        private System.Windows.Forms.ToolStripButton toolStripBtnPaste;
        private System.Windows.Forms.ToolStripButton toolStripCopyButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripClipboard;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox chkShowStartPage;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox chkShowPagingBar;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem9;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox chkTSFilterBar;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItemCheckOptions;
        private System.Windows.Forms.ToolStripLabel tsLabelPageSize;
        private System.Windows.Forms.ToolStripComboBox tsCmbPageSize;
        private System.Windows.Forms.ToolStripButton toolStripViewPageLayoutVerticalButton;
        private System.Windows.Forms.ToolStripButton toolStripViewPageLayoutHorzButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripPageLayout;
        private System.Windows.Forms.ToolStripSplitButton mRefreshToolStripSplitButton;
        private System.Windows.Forms.ToolStripButton mToolStripButtonMainMenuRefreshTab;
        private System.Windows.Forms.ToolStripButton mToolStripButtonQuickMainMenuRefreshTab;
        private System.Windows.Forms.ToolStripButton toolStripButtonQuickMainMenuRefresh;
        private System.Windows.Forms.ToolStripButton toolStripCallTypeButton;
        private System.Windows.Forms.ToolStripButton toolStripCarrierPlanButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem3;
        private System.Windows.Forms.ToolStripButton toolStripCarrierRateButton;
        private System.Windows.Forms.ToolStripButton toolStripDigitPatternButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripSyncSettings;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem tsPanelSyncSettings;
        private Syncfusion.Windows.Forms.Tools.ToolStripRadioButton tsRadioButtonDisableSync;
        private Syncfusion.Windows.Forms.Tools.ToolStripRadioButton tsRadioButtonReadSync;
        private Syncfusion.Windows.Forms.Tools.ToolStripRadioButton tsRadioButtonReadWriteSync;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx tsPBXSyncReadOptions;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem tsPanelSyncReadOptions;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox chkSyncOptionIsEmployeeIDCreatedWithNewAgents;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox chkSyncOptionUpdateDeviceNames;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx tsPBXSyncWriteOptions;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem tsPanelWriteOptions;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox tsCheckBoxUpdateTelDirNames;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripSyncOperations;
        private System.Windows.Forms.ToolStripButton tsButtonExecutePBXSync;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabSyncPBX;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox mCreateEmployeessForVoiceExtensions;
        private Controls.EnterpriseRibbonControls.EntityPropertyToolStripItem entityPropertyToolStripItemMaxHourIP;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripTools;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mValidationToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolsValidate;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolsForceSync;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolsResetAndSync;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mAlarmsToolStrip;
        private System.Windows.Forms.ToolStripButton mClearSelectedAlarms;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabQueueItem;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripExQueueTools;
        private System.Windows.Forms.ToolStripButton toolStripButtonQueueApplyAllBusinessHours;
        private System.Windows.Forms.ToolStripButton toolStripButtonQueueApplyAllSpectrum;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripExQueueToolsUnifiedQueueGroup;
        private System.Windows.Forms.ToolStripButton toolStripButtonCreateVirtualQueueGroup;
        private System.Windows.Forms.ToolStripButton toolStripButtonCreateUnifiedQueueGroup;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.ComponentModel.BackgroundWorker mRealTimeConnectionWorker;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mDataLinkToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonDataLink;
        private System.Windows.Forms.ToolStripButton toolStripButtonDNIS;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem5;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripInsertPanel;
        private System.Windows.Forms.ToolStripButton toolStripClearButton;
        private System.Windows.Forms.ToolStripButton toolStripDeleteButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private YourSiteExplorer.Controls.RateCalculatorToolStripItem mRateCalculatorToolStripItem;
        private YourSiteExplorer.Controls.CurrencyEditToolStripItem currencyEditTollFraudToolStripItem;
        private YourSiteExplorer.Controls.CheckboxToolStripItem checkboxToolStripItemToggleTaskListWindow;
        private YourSiteExplorer.Controls.CheckboxToolStripItem checkboxToolStripItemToggleYourSiteTreeWindow;
        private System.Windows.Forms.ToolStripButton tsbPortGroup;
        private System.Windows.Forms.ToolStripButton tsbPort;
        private System.Windows.Forms.OpenFileDialog openFileDialogImportCA;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExportCA;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripInsertSS;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripCAExport;
        private System.Windows.Forms.ToolStripButton buttonImportCA;
        private System.Windows.Forms.ToolStripButton buttonExportCA;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem11;
        private System.Windows.Forms.ToolStripButton tsButtonSubscriberPlan;
        private System.Windows.Forms.ToolStripButton tsButtonBillingOption;
        private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem toolStripPanelItem12;
        private System.Windows.Forms.ToolStripButton tsButtonSubscriber;
        private System.Windows.Forms.ToolStripButton tsButtonSubscriberGroup;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mRateCalculatorToolStrip;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mSiteSwitchToolStripEx;
        private System.Windows.Forms.ToolStripButton mSiteSwitchToolStripButtonEx;
        private System.Windows.Forms.ToolStripButton mCopySiteIdToolStripEx;
        private System.Windows.Forms.ToolStripButton mTimeSlotButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbMainMenuSaveAll;

        private Syncfusion.Windows.Forms.Tools.ToolStripGallery tsGalleryYSEConfig;
        private Syncfusion.Windows.Forms.BackStage backStageMain;
        private Syncfusion.Windows.Forms.BackStageButton backStageButtonHelp;
        private Syncfusion.Windows.Forms.BackStageButton backStageButtonLogout;
        private Syncfusion.Windows.Forms.BackStageButton backStageButtonExit;
        private Syncfusion.Windows.Forms.BackStageTab backStageTabInfo;
        private Syncfusion.Windows.Forms.Tools.StatusStripEx statusStripEx;
        private Syncfusion.Windows.Forms.Tools.StatusStripLabel statusStripUsername;
        private Syncfusion.Windows.Forms.Tools.StatusStripButton statusStripStatusButton;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSaveStatus;
        private System.Windows.Forms.ToolStripProgressBar toolStripSaveProgress;
        private System.ComponentModel.BackgroundWorker saveWorker;

        private System.Windows.Forms.ImageList stateImageList;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip1;

        private Syncfusion.Windows.Forms.BackStageView backStageView1;
        private Syncfusion.Windows.Forms.BackStageButton backStageButtonRefresh;
        private Syncfusion.Windows.Forms.BackStageButton backStageButtonSaveAll;
        private Syncfusion.Windows.Forms.BackStageButton backStageButtonSave;
    }
}
