namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : Microsoft.ApplicationBlocks.UIProcess.WindowsFormRibbonView, jaltaRen.ApplicationBlockExtensions.UIProcess.IDynamicUI
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolnoVanForm));
            this.ribbonControlAdv1 = new Syncfusion.Windows.Forms.Tools.RibbonControlAdv();
            this.backStageView1 = new Syncfusion.Windows.Forms.BackStageView(this.components);
            this.backStage1 = new Syncfusion.Windows.Forms.BackStage();
            this.backStageButtonNew = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonOpen = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonOpenFromFile = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonSave = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonSaveAs = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonSaveAsFile = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonOptions = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonAbout = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonLogout = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonExit = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageTabInfo = new Syncfusion.Windows.Forms.BackStageTab();
            this.realTimeToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.stateByPositionToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.stateByPositionToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.agentStateByPositionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeStateByPositionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.extensionStateByPositionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stateByTimeToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.stateByTimeToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.agentStateByTimeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentStateByQueueByTimeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeStateByTimeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.shiftToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.shiftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.periodToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.periodToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.periodToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queuePerformanceChartToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queueGroupPerformanceChartToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nowToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.nowToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.queueToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queueGroupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.interactiveVisualQueueToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queueChartToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queueGroupChartToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mExtensionNowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.adherenceToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.adherenceToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.detailGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timebarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marqueeToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.marqueeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.callbacksToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.callbacksToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.portsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.portsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.endpointsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.endpointsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.webToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.webToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.auditorToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.auditorModeToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.auditorModeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.softPhoneToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.softPhoneToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.softPhoneToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.softPhoneToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.softPhoneConfigToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.softPhoneFloatToolStripCheckBox = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.toolsToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.managementToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.managementToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.diagnosticsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.diagnosticsToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.logMonitorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.errorMonitorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.dataMiningToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.dataMiningStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.forecastingToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.inspectorsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.viewToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.windowDockingToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.windowDockingToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.cascadeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tileVerticallyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tileHorizontallyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.screenDockingToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.screenDockingToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.screenDockingLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.screenDockingRightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.screenDockingTopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.screenDockingBottomToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.screenDockingNoneToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.alwaysOnTopToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.AlwaysOnTopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusBarToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.statusBarToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.legendToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.legendToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.voiceLegendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.emailLegendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chatLegendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mSmsLedgendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mOpenMediaLegendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.switchWindowsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.switchWindowsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mPluginToolStripButton = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mPluginVisibleToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartOptionsToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.chartAlarmsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.chartClearAlarmsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartSetAlarmsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartPropertiesToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.chartPropertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartLegendToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.chartLegendEnabledToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartLegendPositionToolStripGallery = new Syncfusion.Windows.Forms.Tools.ToolStripGallery();
            this.chartColorToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.chartColorToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.default1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.default2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.greenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.violetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aquaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.darkShadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.caravanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picassoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dullShadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sandyShadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spiderWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.candleLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartPointLabelToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.chartPointsLabelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartTypeToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.chartTypeToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.columnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.employeeEmployeeToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.employeeSoftPhoneToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.employeeSoftPhoneToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mEmployeeChatToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mEmployeeChatToolStripDrownDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mEmployeeEmployeeAllMediaToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mEmployeeAllMediaToolStripPanel = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.mEmployeeAllMediaSetMakeBusyToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mEmployeeAllMediaSetDndToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.employeeEmployeeVoiceCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeAllMediaRemoveMakeBusyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeAllMediaRemoveDndToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeAllMediaLogOffAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeEmployeeVoiceCancelReseizeTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeVoiceJoinLeaveAgentGroupToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.employeeEmployeeVoiceLogInToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.employeeMonitorToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.mEmployeeMonitorAllMediaToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItem1 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.mEmployeeMonitorAllMediaSetMakeBusyToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mEmployeeMonitorAllMediaSetDndToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.employeeMonitorVoiceCancelReseizeTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeMonitorAllMediaRemoveDndToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeMonitorAllMediaLogOffToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeMonitorVoiceCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentAgentToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.agentAgentToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentAgentToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.agentAgentSetMakeBusyToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentAgentSetDoNotDisturbToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mAgentMultimediaAgentCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentAgentRemoveMakeBusyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentAgentRemoveDoNotDisturbToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mAgentVoiceAgentLogOffToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentAgentGroupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mAgentVoiceAgentCancelReseizeTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mAgentVoiceAgentLogInDropDownToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentConversationToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentConversationSilentMonitorTagToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.agentConversationTagSilentMonitorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentConversationToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.agentConversationSilentMonitorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentConversationCoachToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentConversationBargeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentSoftPhoneToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentSoftPhoneToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentChatToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentChatToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentCallRecordingToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentCallRecordingToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentMonitorToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.agentMonitorToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentMonitorToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.agentMonitorSetMakeBusyToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentMonitorSetDoNotDisturbToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.agentMonitorCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentMonitorRemoveMakeBusyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentMonitorRemoveDoNotDisturbToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mAgentMonitorVoiceAgentsLogOffToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.agentMonitorAgentGroupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mAgentMonitorVoiceCancelReseizeTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.monitorOptionsToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.monitorAlarmsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.monitorAlarmsClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.monitorAlarmsSetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.monitorOptionsToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.monitorOptionsToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.monitorAddRemoveDevicesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.monitorPropertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queueControlToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.queueControlToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.queueControlSetDndToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.queueControlRemoveDndToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.monitorControlToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.monitorControlToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.monitorControlSetDndToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.monitorControlRemoveDndToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.extensionExtensionToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.mExtensionChatToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mExtensionChatToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.extensionExtensionToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.extensionExtensionToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.extensionExtensionLogInToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.extensionExtensionSetDoNotDisturbToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.extensionExtensionRemoveDoNotDisturbToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mJoinLeaveRingGroup = new System.Windows.Forms.ToolStripButton();
            this.extensionSoftPhoneToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.extensionSoftPhoneToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.extensionCallRecordingToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.extensionCallRecordingToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.extensionMonitorToolStripTabItem = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.extensionMonitorToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.extensionMonitorToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.extensionMonitorSetDoNotDisturbToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.extensionMonitorRemoveDoNotDisturbToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openFromFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.officeMenuToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveAsFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.officeMenuToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.logoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusBarLyncChat = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tmrRealTimeState = new System.Windows.Forms.Timer(this.components);
            this.ShellNotifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RestoreSystemTraytoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseSystemTraytoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListSysTray = new System.Windows.Forms.ImageList(this.components);
            this.profileName = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.timeStatus = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.progressStatus = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.connectingBar = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.connectStatus = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.mainStatusBar = new Syncfusion.Windows.Forms.Tools.StatusBarAdv();
            this.rssFeedPanel = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.enterpriseStatusControlsHolder = new System.Windows.Forms.TableLayoutPanel();
            this.rssFeedButton = new System.Windows.Forms.Button();
            this.alarmStatusPicture = new System.Windows.Forms.PictureBox();
            this.alarmStatusLabel = new System.Windows.Forms.Label();
            this.screenDockFormEx1 = new jaltaRen.WinForms.Controls.ExtenderProviders.ScreenDockFormEx();
            this.ClientShellDockingManager = new global::jaltaRen.WinForm_Applications.ClientShell.PFDockingManager(this.components);
            this.m_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.dockCCCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.alwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuStrip = new System.Windows.Forms.MenuStrip();
            this.ClientFormBarManager = new Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager(this);
            this.errorMonitorToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripEx1 = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.agentAgentCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeMonitorVoiceLogOffToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mEmployeeMonitorFaxCancelWorkTimerToolstripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeMonitorFaxToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.employeeMonitorFaxToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mEmployeeMonitorChatCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeMonitorChatToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.employeeMonitorChatToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.mEmployeeMonitorEmailCancelWorkTimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeeMonitorEmailToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.employeeMonitorEmailToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlAdv1)).BeginInit();
            this.ribbonControlAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backStage1)).BeginInit();
            this.backStage1.SuspendLayout();
            this.realTimeToolStripTabItem.Panel.SuspendLayout();
            this.stateByPositionToolStripEx.SuspendLayout();
            this.stateByTimeToolStripEx.SuspendLayout();
            this.shiftToolStripEx.SuspendLayout();
            this.periodToolStripEx.SuspendLayout();
            this.nowToolStripEx.SuspendLayout();
            this.adherenceToolStripEx.SuspendLayout();
            this.marqueeToolStripEx.SuspendLayout();
            this.callbacksToolStripEx.SuspendLayout();
            this.portsToolStripEx.SuspendLayout();
            this.endpointsToolStripEx.SuspendLayout();
            this.webToolStripEx.SuspendLayout();
            this.auditorToolStripTabItem.Panel.SuspendLayout();
            this.auditorModeToolStripEx.SuspendLayout();
            this.softPhoneToolStripTabItem.Panel.SuspendLayout();
            this.softPhoneToolStripEx.SuspendLayout();
            this.toolsToolStripTabItem.Panel.SuspendLayout();
            this.managementToolStripEx.SuspendLayout();
            this.diagnosticsToolStripEx.SuspendLayout();
            this.dataMiningToolStripEx.SuspendLayout();
            this.viewToolStripTabItem.Panel.SuspendLayout();
            this.windowDockingToolStripEx.SuspendLayout();
            this.screenDockingToolStripEx.SuspendLayout();
            this.alwaysOnTopToolStripEx.SuspendLayout();
            this.statusBarToolStripEx.SuspendLayout();
            this.legendToolStripEx.SuspendLayout();
            this.switchWindowsToolStripEx.SuspendLayout();
            this.mPluginToolStripButton.SuspendLayout();
            this.chartOptionsToolStripTabItem.Panel.SuspendLayout();
            this.chartAlarmsToolStripEx.SuspendLayout();
            this.chartPropertiesToolStripEx.SuspendLayout();
            this.chartLegendToolStripEx.SuspendLayout();
            this.chartColorToolStripEx.SuspendLayout();
            this.chartPointLabelToolStripEx.SuspendLayout();
            this.chartTypeToolStripEx.SuspendLayout();
            this.employeeEmployeeToolStripTabItem.Panel.SuspendLayout();
            this.employeeSoftPhoneToolStripEx.SuspendLayout();
            this.mEmployeeChatToolStripEx.SuspendLayout();
            this.mEmployeeEmployeeAllMediaToolStripEx.SuspendLayout();
            this.employeeMonitorToolStripTabItem.Panel.SuspendLayout();
            this.mEmployeeMonitorAllMediaToolStripEx.SuspendLayout();
            this.agentAgentToolStripTabItem.Panel.SuspendLayout();
            this.agentAgentToolStripEx.SuspendLayout();
            this.agentConversationToolStripEx.SuspendLayout();
            this.agentSoftPhoneToolStripEx.SuspendLayout();
            this.agentChatToolStripEx.SuspendLayout();
            this.agentCallRecordingToolStripEx.SuspendLayout();
            this.agentMonitorToolStripTabItem.Panel.SuspendLayout();
            this.agentMonitorToolStripEx.SuspendLayout();
            this.monitorOptionsToolStripTabItem.Panel.SuspendLayout();
            this.monitorAlarmsToolStripEx.SuspendLayout();
            this.monitorOptionsToolStripEx.SuspendLayout();
            this.queueControlToolStripEx.SuspendLayout();
            this.monitorControlToolStripEx.SuspendLayout();
            this.extensionExtensionToolStripTabItem.Panel.SuspendLayout();
            this.mExtensionChatToolStripEx.SuspendLayout();
            this.extensionExtensionToolStripEx.SuspendLayout();
            this.extensionSoftPhoneToolStripEx.SuspendLayout();
            this.extensionCallRecordingToolStripEx.SuspendLayout();
            this.extensionMonitorToolStripTabItem.Panel.SuspendLayout();
            this.extensionMonitorToolStripEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarLyncChat)).BeginInit();
            this.ShellNotifyIconContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressStatus)).BeginInit();
            this.progressStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectingBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainStatusBar)).BeginInit();
            this.mainStatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rssFeedPanel)).BeginInit();
            this.rssFeedPanel.SuspendLayout();
            this.enterpriseStatusControlsHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmStatusPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientShellDockingManager)).BeginInit();
            this.m_ContextMenu.SuspendLayout();
            this.m_MenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClientFormBarManager)).BeginInit();
            this.employeeMonitorFaxToolStripEx.SuspendLayout();
            this.employeeMonitorChatToolStripEx.SuspendLayout();
            this.employeeMonitorEmailToolStripEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControlAdv1
            // 
            this.ribbonControlAdv1.BackColor = System.Drawing.SystemColors.Control;
            this.ribbonControlAdv1.BackStageView = this.backStageView1;
            this.ribbonControlAdv1.Header.AddMainItem(this.realTimeToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.auditorToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.softPhoneToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.toolsToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.viewToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.chartOptionsToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.employeeEmployeeToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.employeeMonitorToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.agentAgentToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.agentMonitorToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.monitorOptionsToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.extensionExtensionToolStripTabItem);
            this.ribbonControlAdv1.Header.AddMainItem(this.extensionMonitorToolStripTabItem);
            this.ribbonControlAdv1.Header.AddQuickItem(new Syncfusion.Windows.Forms.Tools.QuickButtonReflectable(this.newToolStripButton));
            this.ribbonControlAdv1.Header.AddQuickItem(new Syncfusion.Windows.Forms.Tools.QuickButtonReflectable(this.openToolStripButton));
            this.ribbonControlAdv1.Header.AddQuickItem(new Syncfusion.Windows.Forms.Tools.QuickButtonReflectable(this.saveToolStripButton));
            resources.ApplyResources(this.ribbonControlAdv1, "ribbonControlAdv1");
            this.ribbonControlAdv1.MaximizeToolTip = "Maximize Ribbon";
            this.ribbonControlAdv1.MenuButtonEnabled = true;
            this.ribbonControlAdv1.MenuButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonControlAdv1.MenuButtonText = "File";
            this.ribbonControlAdv1.MenuButtonWidth = 56;
            this.ribbonControlAdv1.MenuColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            this.ribbonControlAdv1.MinimizeToolTip = "Minimize Ribbon";
            this.ribbonControlAdv1.Name = "ribbonControlAdv1";
            this.ribbonControlAdv1.Office2013ColorScheme = Syncfusion.Windows.Forms.Tools.Office2013ColorScheme.White;
            this.ribbonControlAdv1.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Silver;
            this.ribbonControlAdv1.OfficeMenu.MainPanel.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.ribbonControlAdv1.OfficeMenu.MainPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.openFromFileToolStripButton,
            this.officeMenuToolStripSeparator1,
            this.saveToolStripButton,
            this.saveAsToolStripButton,
            this.saveAsFileToolStripButton,
            this.officeMenuToolStripSeparator2,
            this.optionsToolStripButton});
            this.ribbonControlAdv1.OfficeMenu.Name = "OfficeMenu";
            resources.ApplyResources(this.ribbonControlAdv1.OfficeMenu, "ribbonControlAdv1.OfficeMenu");
            this.ribbonControlAdv1.OfficeMenu.SystemPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripButton,
            this.logoutToolStripButton,
            this.aboutToolStripButton});
            this.ribbonControlAdv1.QuickPanelImageLayout = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ribbonControlAdv1.RibbonHeaderImage = Syncfusion.Windows.Forms.Tools.RibbonHeaderImage.None;
            this.ribbonControlAdv1.RibbonStyle = Syncfusion.Windows.Forms.Tools.RibbonStyle.Office2010;
            this.ribbonControlAdv1.SelectedTab = this.viewToolStripTabItem;
            this.ribbonControlAdv1.ShowMinimizeButton = true;
            this.ribbonControlAdv1.SystemText.QuickAccessDialogDropDownName = "Start menu";
            this.ribbonControlAdv1.TitleAlignment = Syncfusion.Windows.Forms.Tools.TextAlignment.Right;
            this.ribbonControlAdv1.BeforeContextMenuOpen += new Syncfusion.Windows.Forms.Tools.RibbonControlAdv.OnRightClick(this.ribbonControlAdv1_BeforeContextMenuOpen);
            this.ribbonControlAdv1.BeforeCustomizeDropDownPopup += new Syncfusion.Windows.Forms.Tools.DropDownEventHandler(this.ribbonControlAdv1_BeforeCustomizeDropDownPopup);
            // 
            // backStageView1
            // 
            this.backStageView1.BackStage = this.backStage1;
            this.backStageView1.HostControl = null;
            this.backStageView1.HostForm = this;
            // 
            // backStage1
            // 
            resources.ApplyResources(this.backStage1, "backStage1");
            this.backStage1.AllowDrop = true;
            this.backStage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.backStage1.Controls.Add(this.backStageButtonNew);
            this.backStage1.Controls.Add(this.backStageButtonOpen);
            this.backStage1.Controls.Add(this.backStageButtonOpenFromFile);
            this.backStage1.Controls.Add(this.backStageButtonSave);
            this.backStage1.Controls.Add(this.backStageButtonSaveAs);
            this.backStage1.Controls.Add(this.backStageButtonSaveAsFile);
            this.backStage1.Controls.Add(this.backStageButtonOptions);
            this.backStage1.Controls.Add(this.backStageButtonAbout);
            this.backStage1.Controls.Add(this.backStageButtonLogout);
            this.backStage1.Controls.Add(this.backStageButtonExit);
            this.backStage1.Controls.Add(this.backStageTabInfo);
            this.backStage1.Name = "backStage1";
            this.backStage1.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Silver;
            // 
            // backStageButtonNew
            // 
            this.backStageButtonNew.Accelerator = "";
            this.backStageButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonNew.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.new_icon16x16;
            resources.ApplyResources(this.backStageButtonNew, "backStageButtonNew");
            this.backStageButtonNew.Name = "backStageButtonNew";
            this.backStageButtonNew.Click += new System.EventHandler(this.backStageButtonNew_Click);
            // 
            // backStageButtonOpen
            // 
            this.backStageButtonOpen.Accelerator = "";
            this.backStageButtonOpen.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonOpen.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Open32_16x16;
            resources.ApplyResources(this.backStageButtonOpen, "backStageButtonOpen");
            this.backStageButtonOpen.Name = "backStageButtonOpen";
            this.backStageButtonOpen.Click += new System.EventHandler(this.backStageButtonOpen_Click);
            // 
            // backStageButtonOpenFromFile
            // 
            this.backStageButtonOpenFromFile.Accelerator = "";
            this.backStageButtonOpenFromFile.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonOpenFromFile.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.open_icon16x16;
            resources.ApplyResources(this.backStageButtonOpenFromFile, "backStageButtonOpenFromFile");
            this.backStageButtonOpenFromFile.Name = "backStageButtonOpenFromFile";
            this.backStageButtonOpenFromFile.Tag = "Open from file";
            this.backStageButtonOpenFromFile.Click += new System.EventHandler(this.backStageButtonOpenFromFile_Click);
            // 
            // backStageButtonSave
            // 
            this.backStageButtonSave.Accelerator = "";
            this.backStageButtonSave.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSave.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.save_icon16x16;
            resources.ApplyResources(this.backStageButtonSave, "backStageButtonSave");
            this.backStageButtonSave.Name = "backStageButtonSave";
            this.backStageButtonSave.Click += new System.EventHandler(this.backStageButtonSave_Click);
            // 
            // backStageButtonSaveAs
            // 
            this.backStageButtonSaveAs.Accelerator = "";
            this.backStageButtonSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSaveAs.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.saveas_icon16x16;
            resources.ApplyResources(this.backStageButtonSaveAs, "backStageButtonSaveAs");
            this.backStageButtonSaveAs.Name = "backStageButtonSaveAs";
            this.backStageButtonSaveAs.Click += new System.EventHandler(this.backStageButtonSaveAs_Click);
            // 
            // backStageButtonSaveAsFile
            // 
            this.backStageButtonSaveAsFile.Accelerator = "";
            this.backStageButtonSaveAsFile.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSaveAsFile.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.saveas_wordother_icon16x16;
            resources.ApplyResources(this.backStageButtonSaveAsFile, "backStageButtonSaveAsFile");
            this.backStageButtonSaveAsFile.Name = "backStageButtonSaveAsFile";
            this.backStageButtonSaveAsFile.Click += new System.EventHandler(this.backStageButtonSaveAsFile_Click);
            // 
            // backStageButtonOptions
            // 
            this.backStageButtonOptions.Accelerator = "";
            this.backStageButtonOptions.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonOptions.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Configuration;
            resources.ApplyResources(this.backStageButtonOptions, "backStageButtonOptions");
            this.backStageButtonOptions.Name = "backStageButtonOptions";
            this.backStageButtonOptions.Click += new System.EventHandler(this.backStageButtonOptions_Click);
            // 
            // backStageButtonAbout
            // 
            this.backStageButtonAbout.Accelerator = "";
            this.backStageButtonAbout.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonAbout.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.CCCIcon;
            resources.ApplyResources(this.backStageButtonAbout, "backStageButtonAbout");
            this.backStageButtonAbout.Name = "backStageButtonAbout";
            this.backStageButtonAbout.Click += new System.EventHandler(this.backStageButtonAbout_Click);
            // 
            // backStageButtonLogout
            // 
            this.backStageButtonLogout.Accelerator = "";
            this.backStageButtonLogout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.backStageButtonLogout, "backStageButtonLogout");
            this.backStageButtonLogout.Name = "backStageButtonLogout";
            this.backStageButtonLogout.Click += new System.EventHandler(this.backStageButtonLogout_Click);
            // 
            // backStageButtonExit
            // 
            this.backStageButtonExit.Accelerator = "";
            this.backStageButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonExit.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.exit;
            resources.ApplyResources(this.backStageButtonExit, "backStageButtonExit");
            this.backStageButtonExit.Name = "backStageButtonExit";
            this.backStageButtonExit.Click += new System.EventHandler(this.backStageButtonExit_Click);
            // 
            // backStageTabInfo
            // 
            this.backStageTabInfo.Accelerator = "";
            this.backStageTabInfo.BackColor = System.Drawing.Color.White;
            this.backStageTabInfo.BackgroundImage = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.SwishBottomRight;
            resources.ApplyResources(this.backStageTabInfo, "backStageTabInfo");
            this.backStageTabInfo.Image = null;
            this.backStageTabInfo.ImageSize = new System.Drawing.Size(16, 16);
            this.backStageTabInfo.Name = "backStageTabInfo";
            this.backStageTabInfo.Position = new System.Drawing.Point(261, 301);
            this.backStageTabInfo.ShowCloseButton = true;
            this.backStageTabInfo.ThemesEnabled = false;
            // 
            // realTimeToolStripTabItem
            // 
            resources.ApplyResources(this.realTimeToolStripTabItem, "realTimeToolStripTabItem");
            this.realTimeToolStripTabItem.Name = "realTimeToolStripTabItem";
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.stateByPositionToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.stateByTimeToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.shiftToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.periodToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.nowToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.adherenceToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.marqueeToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.callbacksToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.portsToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.endpointsToolStripEx);
            this.realTimeToolStripTabItem.Panel.Controls.Add(this.webToolStripEx);
            resources.ApplyResources(this.realTimeToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel1");
            this.realTimeToolStripTabItem.Panel.Name = "ribbonPanel1";
            this.realTimeToolStripTabItem.Panel.ScrollPosition = 0;
            this.realTimeToolStripTabItem.Position = 0;
            this.SetShortcut(this.realTimeToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // stateByPositionToolStripEx
            // 
            resources.ApplyResources(this.stateByPositionToolStripEx, "stateByPositionToolStripEx");
            this.stateByPositionToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.stateByPositionToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stateByPositionToolStripEx.Image = null;
            this.stateByPositionToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stateByPositionToolStripPanelItem});
            this.stateByPositionToolStripEx.Name = "stateByPositionToolStripEx";
            this.stateByPositionToolStripEx.Office12Mode = false;
            this.stateByPositionToolStripEx.ShowItemToolTips = true;
            this.stateByPositionToolStripEx.ShowLauncher = false;
            // 
            // stateByPositionToolStripPanelItem
            // 
            this.stateByPositionToolStripPanelItem.CausesValidation = false;
            this.stateByPositionToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.stateByPositionToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentStateByPositionToolStripButton,
            this.employeeStateByPositionToolStripButton,
            this.extensionStateByPositionToolStripButton});
            this.stateByPositionToolStripPanelItem.Name = "stateByPositionToolStripPanelItem";
            this.stateByPositionToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.stateByPositionToolStripPanelItem, System.Windows.Forms.Keys.None);
            this.stateByPositionToolStripPanelItem.ShowItemToolTips = true;
            resources.ApplyResources(this.stateByPositionToolStripPanelItem, "stateByPositionToolStripPanelItem");
            this.stateByPositionToolStripPanelItem.Transparent = true;
            // 
            // agentStateByPositionToolStripButton
            // 
            resources.ApplyResources(this.agentStateByPositionToolStripButton, "agentStateByPositionToolStripButton");
            this.agentStateByPositionToolStripButton.Name = "agentStateByPositionToolStripButton";
            this.SetShortcut(this.agentStateByPositionToolStripButton, System.Windows.Forms.Keys.None);
            this.agentStateByPositionToolStripButton.Click += new System.EventHandler(this.AgentStateByPosition_Click);
            // 
            // employeeStateByPositionToolStripButton
            // 
            this.employeeStateByPositionToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Employee;
            resources.ApplyResources(this.employeeStateByPositionToolStripButton, "employeeStateByPositionToolStripButton");
            this.employeeStateByPositionToolStripButton.Name = "employeeStateByPositionToolStripButton";
            this.SetShortcut(this.employeeStateByPositionToolStripButton, System.Windows.Forms.Keys.None);
            this.employeeStateByPositionToolStripButton.Click += new System.EventHandler(this.EmployeeStateByPosition_Click);
            // 
            // extensionStateByPositionToolStripButton
            // 
            this.extensionStateByPositionToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Extension;
            resources.ApplyResources(this.extensionStateByPositionToolStripButton, "extensionStateByPositionToolStripButton");
            this.extensionStateByPositionToolStripButton.Name = "extensionStateByPositionToolStripButton";
            this.SetShortcut(this.extensionStateByPositionToolStripButton, System.Windows.Forms.Keys.None);
            this.extensionStateByPositionToolStripButton.Click += new System.EventHandler(this.ExtensionStateByPosition_Click);
            // 
            // stateByTimeToolStripEx
            // 
            resources.ApplyResources(this.stateByTimeToolStripEx, "stateByTimeToolStripEx");
            this.stateByTimeToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.stateByTimeToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stateByTimeToolStripEx.Image = null;
            this.stateByTimeToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stateByTimeToolStripPanelItem});
            this.stateByTimeToolStripEx.Name = "stateByTimeToolStripEx";
            this.stateByTimeToolStripEx.Office12Mode = false;
            this.stateByTimeToolStripEx.ShowItemToolTips = true;
            this.stateByTimeToolStripEx.ShowLauncher = false;
            // 
            // stateByTimeToolStripPanelItem
            // 
            this.stateByTimeToolStripPanelItem.CausesValidation = false;
            this.stateByTimeToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.stateByTimeToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentStateByTimeToolStripButton,
            this.agentStateByQueueByTimeToolStripButton,
            this.employeeStateByTimeToolStripButton});
            this.stateByTimeToolStripPanelItem.Name = "stateByTimeToolStripPanelItem";
            this.stateByTimeToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.stateByTimeToolStripPanelItem, System.Windows.Forms.Keys.None);
            this.stateByTimeToolStripPanelItem.ShowItemToolTips = true;
            resources.ApplyResources(this.stateByTimeToolStripPanelItem, "stateByTimeToolStripPanelItem");
            this.stateByTimeToolStripPanelItem.Transparent = true;
            // 
            // agentStateByTimeToolStripButton
            // 
            resources.ApplyResources(this.agentStateByTimeToolStripButton, "agentStateByTimeToolStripButton");
            this.agentStateByTimeToolStripButton.Name = "agentStateByTimeToolStripButton";
            this.SetShortcut(this.agentStateByTimeToolStripButton, System.Windows.Forms.Keys.None);
            this.agentStateByTimeToolStripButton.Click += new System.EventHandler(this.AgentStateByTime_Click);
            // 
            // agentStateByQueueByTimeToolStripButton
            // 
            resources.ApplyResources(this.agentStateByQueueByTimeToolStripButton, "agentStateByQueueByTimeToolStripButton");
            this.agentStateByQueueByTimeToolStripButton.Name = "agentStateByQueueByTimeToolStripButton";
            this.SetShortcut(this.agentStateByQueueByTimeToolStripButton, System.Windows.Forms.Keys.None);
            this.agentStateByQueueByTimeToolStripButton.Click += new System.EventHandler(this.AgentStateByQueueByTime_Click);
            // 
            // employeeStateByTimeToolStripButton
            // 
            this.employeeStateByTimeToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Employee;
            resources.ApplyResources(this.employeeStateByTimeToolStripButton, "employeeStateByTimeToolStripButton");
            this.employeeStateByTimeToolStripButton.Name = "employeeStateByTimeToolStripButton";
            this.SetShortcut(this.employeeStateByTimeToolStripButton, System.Windows.Forms.Keys.None);
            this.employeeStateByTimeToolStripButton.Click += new System.EventHandler(this.EmployeeStateByTime_Click);
            // 
            // shiftToolStripEx
            // 
            resources.ApplyResources(this.shiftToolStripEx, "shiftToolStripEx");
            this.shiftToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.shiftToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.shiftToolStripEx.Image = null;
            this.shiftToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shiftToolStripButton});
            this.shiftToolStripEx.Name = "shiftToolStripEx";
            this.shiftToolStripEx.Office12Mode = false;
            this.shiftToolStripEx.ShowItemToolTips = true;
            this.shiftToolStripEx.ShowLauncher = false;
            // 
            // shiftToolStripButton
            // 
            this.shiftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.shiftToolStripButton, "shiftToolStripButton");
            this.shiftToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.shiftToolStripButton.Name = "shiftToolStripButton";
            this.SetShortcut(this.shiftToolStripButton, System.Windows.Forms.Keys.None);
            this.shiftToolStripButton.Click += new System.EventHandler(this.AgentShift_Click);
            // 
            // periodToolStripEx
            // 
            resources.ApplyResources(this.periodToolStripEx, "periodToolStripEx");
            this.periodToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.periodToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.periodToolStripEx.Image = null;
            this.periodToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.periodToolStripPanelItem});
            this.periodToolStripEx.Name = "periodToolStripEx";
            this.periodToolStripEx.Office12Mode = false;
            this.periodToolStripEx.ShowLauncher = false;
            // 
            // periodToolStripPanelItem
            // 
            this.periodToolStripPanelItem.CausesValidation = false;
            this.periodToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.periodToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.periodToolStripButton,
            this.queuePerformanceChartToolStripButton,
            this.queueGroupPerformanceChartToolStripButton});
            this.periodToolStripPanelItem.Name = "periodToolStripPanelItem";
            this.periodToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.periodToolStripPanelItem, System.Windows.Forms.Keys.None);
            this.periodToolStripPanelItem.ShowItemToolTips = true;
            resources.ApplyResources(this.periodToolStripPanelItem, "periodToolStripPanelItem");
            this.periodToolStripPanelItem.Transparent = true;
            // 
            // periodToolStripButton
            // 
            this.periodToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.QueueGroup;
            resources.ApplyResources(this.periodToolStripButton, "periodToolStripButton");
            this.periodToolStripButton.Name = "periodToolStripButton";
            this.SetShortcut(this.periodToolStripButton, System.Windows.Forms.Keys.None);
            this.periodToolStripButton.Click += new System.EventHandler(this.QueueByPeriod_Click);
            // 
            // queuePerformanceChartToolStripButton
            // 
            this.queuePerformanceChartToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Chart;
            resources.ApplyResources(this.queuePerformanceChartToolStripButton, "queuePerformanceChartToolStripButton");
            this.queuePerformanceChartToolStripButton.Name = "queuePerformanceChartToolStripButton";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
