namespace DeviceMonitor
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        //
        // Clean up any resources being used.
        //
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusConnectionState = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevicesRetrieveAgentsForCurrentLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevicesRetrieveAgentsForAllEmployees = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevicesSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDevicesRetrieveAllAgents = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevicesRetrieveAllExtensions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevicesRetrieveAllQueues = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevicesSep02 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDevicesRetrieveAllDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetPhoneMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetRealtimeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetMonitorSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsSetAllMonitors = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemoveMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemovePhoneMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemoveRealtimeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemoveMonitorSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsRemoveAllMonitors = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetMakeBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemoveMakeBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetDND = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemoveDND = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsCancelWorkTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsCancelReseizeTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSep02 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsMakeCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsAnswerCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsHoldCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRetrieveCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsTransferCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsConferenceCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsTradeCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsClearCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSep03 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsMakeConsultationCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsTransferConsultationCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsCancelConsultationCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSep04 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsAddCallNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallReceived = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallDelivered = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallHeld = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallCleared = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallDeviceDropped = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallTransferred = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallConferenced = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallEstablished = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallFailed = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallDiverted = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallOriginated = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsCallRetrieved = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEventsSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEventsCallInfoReceived = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewCallEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewLargeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewSmallIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.devicesListView = new System.Windows.Forms.ListView();
            this.columnDeviceName = new System.Windows.Forms.ColumnHeader();
            this.columnDeviceID = new System.Windows.Forms.ColumnHeader();
            this.columnDeviceType = new System.Windows.Forms.ColumnHeader();
            this.columnPBXIPAddress = new System.Windows.Forms.ColumnHeader();
            this.columnMonitorsSet = new System.Windows.Forms.ColumnHeader();
            this.columnLastOperationName = new System.Windows.Forms.ColumnHeader();
            this.columnLastOperationStatus = new System.Windows.Forms.ColumnHeader();
            this.columnLastOperationReason = new System.Windows.Forms.ColumnHeader();
            this.contextActionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextActionsSetMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsSetPhoneMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsSetRealtimeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextActionsSetAllMonitors = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRemoveMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRemovePhoneMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRemoveRealtimeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRemoveMonitorSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.contextActionsRemoveAllMonitors = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.contextActionsLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsSetMakeBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRemoveMakeBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsSetDND = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRemoveDND = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsCancelWorkTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsCancelReseizeTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSep02 = new System.Windows.Forms.ToolStripSeparator();
            this.contextActionsMakeCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsAnswerCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsHoldCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsRetrieveCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsTransferCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsConferenceCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsTradeCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsClearCall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextActionsMakeConsultationCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsTransferConsultationCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextActionsCancelConsultationCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSep03 = new System.Windows.Forms.ToolStripSeparator();
            this.contextActionsAddCallNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.callEventsListView = new System.Windows.Forms.ListView();
            this.columnEventName = new System.Windows.Forms.ColumnHeader();
            this.columnEventTime = new System.Windows.Forms.ColumnHeader();
            this.columnDevice = new System.Windows.Forms.ColumnHeader();
            this.columnAgentID = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnNumber = new System.Windows.Forms.ColumnHeader();
            this.columnCollectedDigits = new System.Windows.Forms.ColumnHeader();
            this.columnDNIS = new System.Windows.Forms.ColumnHeader();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.devicesAndCallsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.agentsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelAgentsTitle = new System.Windows.Forms.Label();
            this.callsReceivedTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelCallsReceivedTitle = new System.Windows.Forms.Label();
            this.deviceErrorsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelErrors = new System.Windows.Forms.Label();
            this.deviceErrorsGridView = new System.Windows.Forms.DataGridView();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.enableAllEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableAllEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.contextActionsMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicesAndCallsSplitContainer)).BeginInit();
            this.devicesAndCallsSplitContainer.Panel1.SuspendLayout();
            this.devicesAndCallsSplitContainer.Panel2.SuspendLayout();
            this.devicesAndCallsSplitContainer.SuspendLayout();
            this.agentsTableLayoutPanel.SuspendLayout();
            this.callsReceivedTableLayoutPanel.SuspendLayout();
            this.deviceErrorsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceErrorsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusConnectionState,
            this.statusMessage,
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 542);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(752, 22);
            this.statusStrip.TabIndex = 8;
            // 
            // statusConnectionState
            // 
            this.statusConnectionState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusConnectionState.Name = "statusConnectionState";
            this.statusConnectionState.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.statusConnectionState.Size = new System.Drawing.Size(89, 17);
            this.statusConnectionState.Text = "Disconnected";
            this.statusConnectionState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusMessage
            // 
            this.statusMessage.BackColor = System.Drawing.SystemColors.Control;
            this.statusMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusMessage.Name = "statusMessage";
            this.statusMessage.Size = new System.Drawing.Size(546, 17);
            this.statusMessage.Spring = true;
            this.statusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuDevices,
            this.menuActions,
            this.menuEvents,
            this.menuView,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(752, 24);
            this.menuStrip.TabIndex = 9;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileConnect,
            this.menuFileDisconnect,
            this.menuFileSep01,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "File";
            // 
            // menuFileConnect
            // 
            this.menuFileConnect.Name = "menuFileConnect";
            this.menuFileConnect.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.menuFileConnect.Size = new System.Drawing.Size(207, 22);
            this.menuFileConnect.Text = "Connect...";
            this.menuFileConnect.Click += new System.EventHandler(this.menuFileConnect_Click);
            // 
            // menuFileDisconnect
            // 
            this.menuFileDisconnect.Name = "menuFileDisconnect";
            this.menuFileDisconnect.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D)));
            this.menuFileDisconnect.Size = new System.Drawing.Size(207, 22);
            this.menuFileDisconnect.Text = "Disconnect";
            this.menuFileDisconnect.Click += new System.EventHandler(this.menuFileDisconnect_Click);
            // 
            // menuFileSep01
            // 
            this.menuFileSep01.Name = "menuFileSep01";
            this.menuFileSep01.Size = new System.Drawing.Size(204, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.menuFileExit.Size = new System.Drawing.Size(207, 22);
            this.menuFileExit.Text = "Exit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuDevices
            // 
            this.menuDevices.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDevicesRetrieveAgentsForCurrentLogin,
            this.menuDevicesRetrieveAgentsForAllEmployees,
            this.menuDevicesSep01,
            this.menuDevicesRetrieveAllAgents,
            this.menuDevicesRetrieveAllExtensions,
            this.menuDevicesRetrieveAllQueues,
            this.menuDevicesSep02,
            this.menuDevicesRetrieveAllDevices});
            this.menuDevices.Name = "menuDevices";
            this.menuDevices.Size = new System.Drawing.Size(59, 20);
            this.menuDevices.Text = "Devices";
            // 
            // menuDevicesRetrieveAgentsForCurrentLogin
            // 
            this.menuDevicesRetrieveAgentsForCurrentLogin.Name = "menuDevicesRetrieveAgentsForCurrentLogin";
            this.menuDevicesRetrieveAgentsForCurrentLogin.Size = new System.Drawing.Size(251, 22);
            this.menuDevicesRetrieveAgentsForCurrentLogin.Text = "Retrieve Agents for Current Login";
            this.menuDevicesRetrieveAgentsForCurrentLogin.Click += new System.EventHandler(this.menuDevicesRetrieveAgentsForCurrentLogin_Click);
            // 
            // menuDevicesRetrieveAgentsForAllEmployees
            // 
            this.menuDevicesRetrieveAgentsForAllEmployees.Name = "menuDevicesRetrieveAgentsForAllEmployees";
            this.menuDevicesRetrieveAgentsForAllEmployees.Size = new System.Drawing.Size(251, 22);
            this.menuDevicesRetrieveAgentsForAllEmployees.Text = "Retrieve Agents for All Employees";
            this.menuDevicesRetrieveAgentsForAllEmployees.Click += new System.EventHandler(this.menuDevicesRetrieveAgentsForAllEmployees_Click);
            // 
            // menuDevicesSep01
            // 
            this.menuDevicesSep01.Name = "menuDevicesSep01";
            this.menuDevicesSep01.Size = new System.Drawing.Size(248, 6);
            // 
            // menuDevicesRetrieveAllAgents
            // 
            this.menuDevicesRetrieveAllAgents.Name = "menuDevicesRetrieveAllAgents";
            this.menuDevicesRetrieveAllAgents.Size = new System.Drawing.Size(251, 22);
            this.menuDevicesRetrieveAllAgents.Text = "Retrieve All Agents";
            this.menuDevicesRetrieveAllAgents.Click += new System.EventHandler(this.menuDevicesRetrieveAllAgents_Click);
            // 
            // menuDevicesRetrieveAllExtensions
            // 
            this.menuDevicesRetrieveAllExtensions.Name = "menuDevicesRetrieveAllExtensions";
            this.menuDevicesRetrieveAllExtensions.Size = new System.Drawing.Size(251, 22);
            this.menuDevicesRetrieveAllExtensions.Text = "Retrieve All Extensions";
            this.menuDevicesRetrieveAllExtensions.Click += new System.EventHandler(this.menuDevicesRetrieveAllExtensions_Click);
            // 
            // menuDevicesRetrieveAllQueues
            // 
            this.menuDevicesRetrieveAllQueues.Name = "menuDevicesRetrieveAllQueues";
            this.menuDevicesRetrieveAllQueues.Size = new System.Drawing.Size(251, 22);
            this.menuDevicesRetrieveAllQueues.Text = "Retrieve All Queues";
            this.menuDevicesRetrieveAllQueues.Click += new System.EventHandler(this.menuDevicesRetrieveAllQueues_Click);
            // 
            // menuDevicesSep02
            // 
            this.menuDevicesSep02.Name = "menuDevicesSep02";
            this.menuDevicesSep02.Size = new System.Drawing.Size(248, 6);
            // 
            // menuDevicesRetrieveAllDevices
            // 
            this.menuDevicesRetrieveAllDevices.Name = "menuDevicesRetrieveAllDevices";
            this.menuDevicesRetrieveAllDevices.Size = new System.Drawing.Size(251, 22);
            this.menuDevicesRetrieveAllDevices.Text = "Retrieve All Devices";
            this.menuDevicesRetrieveAllDevices.Click += new System.EventHandler(this.menuDevicesRetrieveAllDevices_Click);
            // 
            // menuActions
            // 
            this.menuActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionsSetMonitor,
            this.menuActionsRemoveMonitor,
            this.menuActionsSep01,
            this.menuActionsLogin,
            this.menuActionsLogout,
            this.menuActionsSetMakeBusy,
            this.menuActionsRemoveMakeBusy,
            this.menuActionsSetDND,
            this.menuActionsRemoveDND,
            this.menuActionsCancelWorkTimer,
            this.menuActionsCancelReseizeTimer,
            this.menuActionsSep02,
            this.menuActionsMakeCall,
            this.menuActionsAnswerCall,
            this.menuActionsHoldCall,
            this.menuActionsRetrieveCall,
            this.menuActionsTransferCall,
            this.menuActionsConferenceCall,
            this.menuActionsTradeCall,
            this.menuActionsClearCall,
            this.menuActionsSep03,
            this.menuActionsMakeConsultationCall,
            this.menuActionsTransferConsultationCall,
            this.menuActionsCancelConsultationCall,
            this.menuActionsSep04,
            this.menuActionsAddCallNotes});
            this.menuActions.Name = "menuActions";
            this.menuActions.Size = new System.Drawing.Size(59, 20);
            this.menuActions.Text = "Actions";
            // 
            // menuActionsSetMonitor
            // 
            this.menuActionsSetMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionsSetPhoneMonitor,
            this.menuActionsSetRealtimeMonitor,
            this.menuActionsSetMonitorSep01,
            this.menuActionsSetAllMonitors});
            this.menuActionsSetMonitor.Name = "menuActionsSetMonitor";
            this.menuActionsSetMonitor.Size = new System.Drawing.Size(211, 22);
            this.menuActionsSetMonitor.Text = "Set Monitor";
            // 
            // menuActionsSetPhoneMonitor
            // 
            this.menuActionsSetPhoneMonitor.Name = "menuActionsSetPhoneMonitor";
            this.menuActionsSetPhoneMonitor.Size = new System.Drawing.Size(120, 22);
            this.menuActionsSetPhoneMonitor.Text = "Phone";
            this.menuActionsSetPhoneMonitor.Click += new System.EventHandler(this.menuActionsSetPhoneMonitor_Click);
            // 
            // menuActionsSetRealtimeMonitor
            // 
            this.menuActionsSetRealtimeMonitor.Name = "menuActionsSetRealtimeMonitor";
            this.menuActionsSetRealtimeMonitor.Size = new System.Drawing.Size(120, 22);
            this.menuActionsSetRealtimeMonitor.Text = "Realtime";
            this.menuActionsSetRealtimeMonitor.Click += new System.EventHandler(this.menuActionsSetRealtimeMonitor_Click);
            // 
            // menuActionsSetMonitorSep01
            // 
            this.menuActionsSetMonitorSep01.Name = "menuActionsSetMonitorSep01";
            this.menuActionsSetMonitorSep01.Size = new System.Drawing.Size(117, 6);
            // 
            // menuActionsSetAllMonitors
            // 
            this.menuActionsSetAllMonitors.Name = "menuActionsSetAllMonitors";
            this.menuActionsSetAllMonitors.Size = new System.Drawing.Size(120, 22);
            this.menuActionsSetAllMonitors.Text = "All";
            this.menuActionsSetAllMonitors.Click += new System.EventHandler(this.menuActionsSetAllMonitors_Click);
            // 
            // menuActionsRemoveMonitor
            // 
            this.menuActionsRemoveMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionsRemovePhoneMonitor,
            this.menuActionsRemoveRealtimeMonitor,
            this.menuActionsRemoveMonitorSep01,
            this.menuActionsRemoveAllMonitors});
            this.menuActionsRemoveMonitor.Name = "menuActionsRemoveMonitor";
            this.menuActionsRemoveMonitor.Size = new System.Drawing.Size(211, 22);
            this.menuActionsRemoveMonitor.Text = "Remove Monitor";
            // 
            // menuActionsRemovePhoneMonitor
            // 
            this.menuActionsRemovePhoneMonitor.Name = "menuActionsRemovePhoneMonitor";
            this.menuActionsRemovePhoneMonitor.Size = new System.Drawing.Size(120, 22);
            this.menuActionsRemovePhoneMonitor.Text = "Phone";
            this.menuActionsRemovePhoneMonitor.Click += new System.EventHandler(this.menuActionsRemovePhoneMonitor_Click);
            // 
            // menuActionsRemoveRealtimeMonitor
            // 
            this.menuActionsRemoveRealtimeMonitor.Name = "menuActionsRemoveRealtimeMonitor";
            this.menuActionsRemoveRealtimeMonitor.Size = new System.Drawing.Size(120, 22);
            this.menuActionsRemoveRealtimeMonitor.Text = "Realtime";
            this.menuActionsRemoveRealtimeMonitor.Click += new System.EventHandler(this.menuActionsRemoveRealtimeMonitor_Click);
            // 
            // menuActionsRemoveMonitorSep01
            // 
            this.menuActionsRemoveMonitorSep01.Name = "menuActionsRemoveMonitorSep01";
            this.menuActionsRemoveMonitorSep01.Size = new System.Drawing.Size(117, 6);
            // 
            // menuActionsRemoveAllMonitors
            // 
            this.menuActionsRemoveAllMonitors.Name = "menuActionsRemoveAllMonitors";
            this.menuActionsRemoveAllMonitors.Size = new System.Drawing.Size(120, 22);
            this.menuActionsRemoveAllMonitors.Text = "All";
            this.menuActionsRemoveAllMonitors.Click += new System.EventHandler(this.menuActionsRemoveAllMonitors_Click);
            // 
            // menuActionsSep01
            // 
            this.menuActionsSep01.Name = "menuActionsSep01";
            this.menuActionsSep01.Size = new System.Drawing.Size(208, 6);
            // 
            // menuActionsLogin
            // 
            this.menuActionsLogin.Name = "menuActionsLogin";
            this.menuActionsLogin.Size = new System.Drawing.Size(211, 22);
            this.menuActionsLogin.Text = "Login";
            this.menuActionsLogin.Click += new System.EventHandler(this.menuActionsLogin_Click);
            // 
            // menuActionsLogout
            // 
            this.menuActionsLogout.Name = "menuActionsLogout";
            this.menuActionsLogout.Size = new System.Drawing.Size(211, 22);
            this.menuActionsLogout.Text = "Logout";
            this.menuActionsLogout.Click += new System.EventHandler(this.menuActionsLogout_Click);
            // 
            // menuActionsSetMakeBusy
            // 
            this.menuActionsSetMakeBusy.Name = "menuActionsSetMakeBusy";
            this.menuActionsSetMakeBusy.Size = new System.Drawing.Size(211, 22);
            this.menuActionsSetMakeBusy.Text = "Set Make Busy";
            this.menuActionsSetMakeBusy.Click += new System.EventHandler(this.menuActionsSetMakeBusy_Click);
            // 
            // menuActionsRemoveMakeBusy
            // 
            this.menuActionsRemoveMakeBusy.Name = "menuActionsRemoveMakeBusy";
            this.menuActionsRemoveMakeBusy.Size = new System.Drawing.Size(211, 22);
            this.menuActionsRemoveMakeBusy.Text = "Remove Make Busy";
            this.menuActionsRemoveMakeBusy.Click += new System.EventHandler(this.menuActionsRemoveMakeBusy_Click);
            // 
            // menuActionsSetDND
            // 
            this.menuActionsSetDND.Name = "menuActionsSetDND";
            this.menuActionsSetDND.Size = new System.Drawing.Size(211, 22);
            this.menuActionsSetDND.Text = "Set DND";
            this.menuActionsSetDND.Click += new System.EventHandler(this.menuActionsSetDND_Click);
            // 
            // menuActionsRemoveDND
            // 
            this.menuActionsRemoveDND.Name = "menuActionsRemoveDND";
            this.menuActionsRemoveDND.Size = new System.Drawing.Size(211, 22);
            this.menuActionsRemoveDND.Text = "Remove DND";
            this.menuActionsRemoveDND.Click += new System.EventHandler(this.menuActionsRemoveDND_Click);
            // 
            // menuActionsCancelWorkTimer
            // 
            this.menuActionsCancelWorkTimer.Name = "menuActionsCancelWorkTimer";
            this.menuActionsCancelWorkTimer.Size = new System.Drawing.Size(211, 22);
            this.menuActionsCancelWorkTimer.Text = "Cancel Work Timer";
            this.menuActionsCancelWorkTimer.Click += new System.EventHandler(this.menuActionsCancelWorkTimer_Click);
            // 
            // menuActionsCancelReseizeTimer
            // 
            this.menuActionsCancelReseizeTimer.Name = "menuActionsCancelReseizeTimer";
            this.menuActionsCancelReseizeTimer.Size = new System.Drawing.Size(211, 22);
            this.menuActionsCancelReseizeTimer.Text = "Cancel Reseize Timer";
            this.menuActionsCancelReseizeTimer.Click += new System.EventHandler(this.menuActionsCancelReseizeTimer_Click);
            // 
            // menuActionsSep02
            // 
            this.menuActionsSep02.Name = "menuActionsSep02";
            this.menuActionsSep02.Size = new System.Drawing.Size(208, 6);
            // 
            // menuActionsMakeCall
            // 
            this.menuActionsMakeCall.Name = "menuActionsMakeCall";
            this.menuActionsMakeCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsMakeCall.Text = "Make Call";
            this.menuActionsMakeCall.Click += new System.EventHandler(this.menuActionsMakeCall_Click);
            // 
            // menuActionsAnswerCall
            // 
            this.menuActionsAnswerCall.Name = "menuActionsAnswerCall";
            this.menuActionsAnswerCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsAnswerCall.Text = "Answer Call";
            this.menuActionsAnswerCall.Click += new System.EventHandler(this.menuActionsAnswerCall_Click);
            // 
            // menuActionsHoldCall
            // 
            this.menuActionsHoldCall.Name = "menuActionsHoldCall";
            this.menuActionsHoldCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsHoldCall.Text = "Hold Call";
            this.menuActionsHoldCall.Click += new System.EventHandler(this.menuActionsHoldCall_Click);
            // 
            // menuActionsRetrieveCall
            // 
            this.menuActionsRetrieveCall.Name = "menuActionsRetrieveCall";
            this.menuActionsRetrieveCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsRetrieveCall.Text = "Retrieve Call";
            this.menuActionsRetrieveCall.Click += new System.EventHandler(this.menuActionsRetrieveCall_Click);
            // 
            // menuActionsTransferCall
            // 
            this.menuActionsTransferCall.Name = "menuActionsTransferCall";
            this.menuActionsTransferCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsTransferCall.Text = "Transfer Call";
            this.menuActionsTransferCall.Click += new System.EventHandler(this.menuActionsTransferCall_Click);
            // 
            // menuActionsConferenceCall
            // 
            this.menuActionsConferenceCall.Name = "menuActionsConferenceCall";
            this.menuActionsConferenceCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsConferenceCall.Text = "Conference Call";
            this.menuActionsConferenceCall.Click += new System.EventHandler(this.menuActionsConferenceCall_Click);
            // 
            // menuActionsTradeCall
            // 
            this.menuActionsTradeCall.Name = "menuActionsTradeCall";
            this.menuActionsTradeCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsTradeCall.Text = "Trade Call";
            this.menuActionsTradeCall.Click += new System.EventHandler(this.menuActionsTradeCall_Click);
            // 
            // menuActionsClearCall
            // 
            this.menuActionsClearCall.Name = "menuActionsClearCall";
            this.menuActionsClearCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsClearCall.Text = "Clear Call";
            this.menuActionsClearCall.Click += new System.EventHandler(this.menuActionsClearCall_Click);
            // 
            // menuActionsSep03
            // 
            this.menuActionsSep03.Name = "menuActionsSep03";
            this.menuActionsSep03.Size = new System.Drawing.Size(208, 6);
            // 
            // menuActionsMakeConsultationCall
            // 
            this.menuActionsMakeConsultationCall.Name = "menuActionsMakeConsultationCall";
            this.menuActionsMakeConsultationCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsMakeConsultationCall.Text = "Make Consultation Call";
            this.menuActionsMakeConsultationCall.Click += new System.EventHandler(this.menuActionsMakeConsultationCall_Click);
            // 
            // menuActionsTransferConsultationCall
            // 
            this.menuActionsTransferConsultationCall.Name = "menuActionsTransferConsultationCall";
            this.menuActionsTransferConsultationCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsTransferConsultationCall.Text = "Transfer Consultation Call";
            this.menuActionsTransferConsultationCall.Click += new System.EventHandler(this.menuActionsTransferConsultationCall_Click);
            // 
            // menuActionsCancelConsultationCall
            // 
            this.menuActionsCancelConsultationCall.Name = "menuActionsCancelConsultationCall";
            this.menuActionsCancelConsultationCall.Size = new System.Drawing.Size(211, 22);
            this.menuActionsCancelConsultationCall.Text = "Cancel Consultation Call";
            this.menuActionsCancelConsultationCall.Click += new System.EventHandler(this.menuActionsCancelConsultationCall_Click);
            // 
            // menuActionsSep04
            // 
            this.menuActionsSep04.Name = "menuActionsSep04";
            this.menuActionsSep04.Size = new System.Drawing.Size(208, 6);
            // 
            // menuActionsAddCallNotes
            // 
            this.menuActionsAddCallNotes.Name = "menuActionsAddCallNotes";
            this.menuActionsAddCallNotes.Size = new System.Drawing.Size(211, 22);
            this.menuActionsAddCallNotes.Text = "Add Call Notes";
            this.menuActionsAddCallNotes.Click += new System.EventHandler(this.menuActionsAddCallNotes_Click);
            // 
            // menuEvents
            // 
            this.menuEvents.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEventsCallCleared,
            this.menuEventsCallConferenced,
            this.menuEventsCallDelivered,
            this.menuEventsCallDeviceDropped,
            this.menuEventsCallDiverted,
            this.menuEventsCallEstablished,
            this.menuEventsCallFailed,
            this.menuEventsCallHeld,
            this.menuEventsCallOriginated,
            this.menuEventsCallReceived,
            this.menuEventsCallRetrieved,
            this.menuEventsCallTransferred,
            this.menuEventsSep01,
            this.menuEventsCallInfoReceived,
            this.toolStripMenuItem3,
            this.enableAllEventsToolStripMenuItem,
            this.disableAllEventsToolStripMenuItem});
            this.menuEvents.Name = "menuEvents";
            this.menuEvents.Size = new System.Drawing.Size(53, 20);
            this.menuEvents.Text = "Events";
            // 
            // menuEventsCallReceived
            // 
            this.menuEventsCallReceived.Checked = true;
            this.menuEventsCallReceived.CheckOnClick = true;
            this.menuEventsCallReceived.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallReceived.Name = "menuEventsCallReceived";
            this.menuEventsCallReceived.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallReceived.Text = "Call Received";
            this.menuEventsCallReceived.CheckStateChanged += new System.EventHandler(this.menuEventsCallReceived_Click);
            // 
            // menuEventsCallDelivered
            // 
            this.menuEventsCallDelivered.Checked = true;
            this.menuEventsCallDelivered.CheckOnClick = true;
            this.menuEventsCallDelivered.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallDelivered.Name = "menuEventsCallDelivered";
            this.menuEventsCallDelivered.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallDelivered.Text = "Call Delivered";
            this.menuEventsCallDelivered.CheckStateChanged += new System.EventHandler(this.menuEventsCallDelivered_Click);
            // 
            // menuEventsCallHeld
            // 
            this.menuEventsCallHeld.Checked = true;
            this.menuEventsCallHeld.CheckOnClick = true;
            this.menuEventsCallHeld.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallHeld.Name = "menuEventsCallHeld";
            this.menuEventsCallHeld.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallHeld.Text = "Call Held";
            this.menuEventsCallHeld.CheckStateChanged += new System.EventHandler(this.menuEventsCallHeld_CheckStateChanged);
            // 
            // menuEventsCallCleared
            // 
            this.menuEventsCallCleared.Checked = true;
            this.menuEventsCallCleared.CheckOnClick = true;
            this.menuEventsCallCleared.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallCleared.Name = "menuEventsCallCleared";
            this.menuEventsCallCleared.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallCleared.Text = "Call Cleared";
            this.menuEventsCallCleared.CheckStateChanged += new System.EventHandler(this.menuEventsCallCleared_Click);
            // 
            // menuEventsCallDeviceDropped
            // 
            this.menuEventsCallDeviceDropped.Checked = true;
            this.menuEventsCallDeviceDropped.CheckOnClick = true;
            this.menuEventsCallDeviceDropped.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallDeviceDropped.Name = "menuEventsCallDeviceDropped";
            this.menuEventsCallDeviceDropped.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallDeviceDropped.Text = "Call Device Dropped";
            this.menuEventsCallDeviceDropped.CheckStateChanged += new System.EventHandler(this.menuEventsCallDeviceDropped_CheckStateChanged);
            // 
            // menuEventsCallTransferred
            // 
            this.menuEventsCallTransferred.Checked = true;
            this.menuEventsCallTransferred.CheckOnClick = true;
            this.menuEventsCallTransferred.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallTransferred.Name = "menuEventsCallTransferred";
            this.menuEventsCallTransferred.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallTransferred.Text = "Call Transferred";
            this.menuEventsCallTransferred.CheckStateChanged += new System.EventHandler(this.menuEventsCallTransferred_CheckStateChanged);
            // 
            // menuEventsCallConferenced
            // 
            this.menuEventsCallConferenced.Checked = true;
            this.menuEventsCallConferenced.CheckOnClick = true;
            this.menuEventsCallConferenced.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallConferenced.Name = "menuEventsCallConferenced";
            this.menuEventsCallConferenced.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallConferenced.Text = "Call Conferenced";
            this.menuEventsCallConferenced.CheckStateChanged += new System.EventHandler(this.menuEventsCallConferenced_CheckStateChanged);
            // 
            // menuEventsCallEstablished
            // 
            this.menuEventsCallEstablished.Checked = true;
            this.menuEventsCallEstablished.CheckOnClick = true;
            this.menuEventsCallEstablished.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallEstablished.Name = "menuEventsCallEstablished";
            this.menuEventsCallEstablished.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallEstablished.Text = "Call Established";
            this.menuEventsCallEstablished.CheckStateChanged += new System.EventHandler(this.menuEventsCallEstablished_CheckStateChanged);
            // 
            // menuEventsCallFailed
            // 
            this.menuEventsCallFailed.Checked = true;
            this.menuEventsCallFailed.CheckOnClick = true;
            this.menuEventsCallFailed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallFailed.Name = "menuEventsCallFailed";
            this.menuEventsCallFailed.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallFailed.Text = "Call Failed";
            this.menuEventsCallFailed.CheckStateChanged += new System.EventHandler(this.menuEventsCallFailed_CheckStateChanged);
            // 
            // menuEventsCallDiverted
            // 
            this.menuEventsCallDiverted.Checked = true;
            this.menuEventsCallDiverted.CheckOnClick = true;
            this.menuEventsCallDiverted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallDiverted.Name = "menuEventsCallDiverted";
            this.menuEventsCallDiverted.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallDiverted.Text = "Call Diverted";
            this.menuEventsCallDiverted.CheckStateChanged += new System.EventHandler(this.menuEventsCallDiverted_CheckStateChanged);
            // 
            // menuEventsCallOriginated
            // 
            this.menuEventsCallOriginated.Checked = true;
            this.menuEventsCallOriginated.CheckOnClick = true;
            this.menuEventsCallOriginated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallOriginated.Name = "menuEventsCallOriginated";
            this.menuEventsCallOriginated.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallOriginated.Text = "Call Originated";
            this.menuEventsCallOriginated.CheckStateChanged += new System.EventHandler(this.menuEventsCallOriginated_CheckStateChanged);
            // 
            // menuEventsCallRetrieved
            // 
            this.menuEventsCallRetrieved.Checked = true;
            this.menuEventsCallRetrieved.CheckOnClick = true;
            this.menuEventsCallRetrieved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallRetrieved.Name = "menuEventsCallRetrieved";
            this.menuEventsCallRetrieved.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallRetrieved.Text = "Call Retrieved";
            this.menuEventsCallRetrieved.CheckStateChanged += new System.EventHandler(this.menuEventsCallRetrieved_CheckStateChanged);
            // 
            // menuEventsSep01
            // 
            this.menuEventsSep01.Name = "menuEventsSep01";
            this.menuEventsSep01.Size = new System.Drawing.Size(178, 6);
            // 
            // menuEventsCallInfoReceived
            // 
            this.menuEventsCallInfoReceived.Checked = true;
            this.menuEventsCallInfoReceived.CheckOnClick = true;
            this.menuEventsCallInfoReceived.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEventsCallInfoReceived.Name = "menuEventsCallInfoReceived";
            this.menuEventsCallInfoReceived.Size = new System.Drawing.Size(181, 22);
            this.menuEventsCallInfoReceived.Text = "Call Info Received";
            this.menuEventsCallInfoReceived.CheckStateChanged += new System.EventHandler(this.menuEventsCallInfoReceived_CheckStateChanged);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewDevices,
            this.menuViewCallEvents,
            this.menuViewErrors,
            this.menuViewSep01,
            this.menuViewLargeIcons,
            this.menuViewSmallIcons,
            this.menuViewList,
            this.menuViewDetails});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(44, 20);
            this.menuView.Text = "View";
            // 
            // menuViewDevices
            // 
            this.menuViewDevices.Checked = true;
            this.menuViewDevices.CheckOnClick = true;
            this.menuViewDevices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewDevices.Name = "menuViewDevices";
            this.menuViewDevices.Size = new System.Drawing.Size(134, 22);
            this.menuViewDevices.Text = "Devices";
            this.menuViewDevices.CheckStateChanged += new System.EventHandler(this.menuViewDevices_CheckStateChanged);
            // 
            // menuViewCallEvents
            // 
            this.menuViewCallEvents.Checked = true;
            this.menuViewCallEvents.CheckOnClick = true;
            this.menuViewCallEvents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewCallEvents.Name = "menuViewCallEvents";
            this.menuViewCallEvents.Size = new System.Drawing.Size(134, 22);
            this.menuViewCallEvents.Text = "Call Events";
            this.menuViewCallEvents.CheckStateChanged += new System.EventHandler(this.menuViewCallEvents_CheckStateChanged);
            // 
            // menuViewErrors
            // 
            this.menuViewErrors.CheckOnClick = true;
            this.menuViewErrors.Name = "menuViewErrors";
            this.menuViewErrors.Size = new System.Drawing.Size(134, 22);
            this.menuViewErrors.Text = "Errors";
            this.menuViewErrors.CheckStateChanged += new System.EventHandler(this.menuViewErrors_CheckStateChanged);
            // 
            // menuViewSep01
            // 
            this.menuViewSep01.Name = "menuViewSep01";
            this.menuViewSep01.Size = new System.Drawing.Size(131, 6);
            // 
            // menuViewLargeIcons
            // 
            this.menuViewLargeIcons.Name = "menuViewLargeIcons";
            this.menuViewLargeIcons.Size = new System.Drawing.Size(134, 22);
            this.menuViewLargeIcons.Text = "Large Icons";
            this.menuViewLargeIcons.Click += new System.EventHandler(this.menuViewLargeIcons_Click);
            // 
            // menuViewSmallIcons
            // 
            this.menuViewSmallIcons.Name = "menuViewSmallIcons";
            this.menuViewSmallIcons.Size = new System.Drawing.Size(134, 22);
            this.menuViewSmallIcons.Text = "Small Icons";
            this.menuViewSmallIcons.Click += new System.EventHandler(this.menuViewSmallIcons_Click);
            // 
            // menuViewList
            // 
            this.menuViewList.Name = "menuViewList";
            this.menuViewList.Size = new System.Drawing.Size(134, 22);
            this.menuViewList.Text = "List";
            this.menuViewList.Click += new System.EventHandler(this.menuViewList_Click);
            // 
            // menuViewDetails
            // 
            this.menuViewDetails.Checked = true;
            this.menuViewDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewDetails.Name = "menuViewDetails";
            this.menuViewDetails.Size = new System.Drawing.Size(134, 22);
            this.menuViewDetails.Text = "Details";
            this.menuViewDetails.Click += new System.EventHandler(this.menuViewDetails_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 20);
            this.menuHelp.Text = "Help";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(107, 22);
            this.menuHelpAbout.Text = "About";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // devicesListView
            // 
            this.devicesListView.AllowColumnReorder = true;
            this.devicesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDeviceName,
            this.columnDeviceID,
            this.columnDeviceType,
            this.columnPBXIPAddress,
            this.columnMonitorsSet,
            this.columnLastOperationName,
            this.columnLastOperationStatus,
            this.columnLastOperationReason});
            this.devicesListView.ContextMenuStrip = this.contextActionsMenu;
            this.devicesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicesListView.FullRowSelect = true;
            this.devicesListView.LargeImageList = this.largeImageList;
            this.devicesListView.Location = new System.Drawing.Point(3, 30);
            this.devicesListView.Name = "devicesListView";
            this.devicesListView.ShowItemToolTips = true;
            this.devicesListView.Size = new System.Drawing.Size(746, 326);
            this.devicesListView.SmallImageList = this.smallImageList;
            this.devicesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.devicesListView.TabIndex = 19;
            this.devicesListView.UseCompatibleStateImageBehavior = false;
            this.devicesListView.View = System.Windows.Forms.View.Details;
            // 
            // columnDeviceName
            // 
            this.columnDeviceName.Text = "Name";
            this.columnDeviceName.Width = 120;
            // 
            // columnDeviceID
            // 
            this.columnDeviceID.Text = "Device ID";
            // 
            // columnDeviceType
            // 
            this.columnDeviceType.Text = "Type";
            // 
            // columnPBXIPAddress
            // 
            this.columnPBXIPAddress.Text = "PBX IP Address";
            this.columnPBXIPAddress.Width = 100;
            // 
            // columnMonitorsSet
            // 
            this.columnMonitorsSet.Text = "Monitors Set";
            this.columnMonitorsSet.Width = 103;
            // 
            // columnLastOperationName
            // 
            this.columnLastOperationName.Text = "Last Operation";
            this.columnLastOperationName.Width = 115;
            // 
            // columnLastOperationStatus
            // 
            this.columnLastOperationStatus.Text = "Status";
            this.columnLastOperationStatus.Width = 50;
            // 
            // columnLastOperationReason
            // 
            this.columnLastOperationReason.Text = "Reason";
            this.columnLastOperationReason.Width = 98;
            // 
            // contextActionsMenu
            // 
            this.contextActionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextActionsSetMonitor,
            this.contextActionsRemoveMonitor,
            this.contextSep01,
            this.contextActionsLogin,
            this.contextActionsLogout,
            this.contextActionsSetMakeBusy,
            this.contextActionsRemoveMakeBusy,
            this.contextActionsSetDND,
            this.contextActionsRemoveDND,
            this.contextActionsCancelWorkTimer,
            this.contextActionsCancelReseizeTimer,
            this.contextSep02,
            this.contextActionsMakeCall,
            this.contextActionsAnswerCall,
            this.contextActionsHoldCall,
            this.contextActionsRetrieveCall,
            this.contextActionsTransferCall,
            this.contextActionsConferenceCall,
            this.contextActionsTradeCall,
            this.contextActionsClearCall,
            this.toolStripMenuItem2,
            this.contextActionsMakeConsultationCall,
            this.contextActionsTransferConsultationCall,
            this.contextActionsCancelConsultationCall,
            this.contextSep03,
            this.contextActionsAddCallNotes});
            this.contextActionsMenu.Name = "agentsContextMenuStrip";
            this.contextActionsMenu.Size = new System.Drawing.Size(212, 534);
            // 
            // contextActionsSetMonitor
            // 
            this.contextActionsSetMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextActionsSetPhoneMonitor,
            this.contextActionsSetRealtimeMonitor,
            this.toolStripMenuItem1,
            this.contextActionsSetAllMonitors});
            this.contextActionsSetMonitor.Name = "contextActionsSetMonitor";
            this.contextActionsSetMonitor.Size = new System.Drawing.Size(211, 22);
            this.contextActionsSetMonitor.Text = "Set Monitor";
            // 
            // contextActionsSetPhoneMonitor
            // 
            this.contextActionsSetPhoneMonitor.Name = "contextActionsSetPhoneMonitor";
            this.contextActionsSetPhoneMonitor.Size = new System.Drawing.Size(120, 22);
            this.contextActionsSetPhoneMonitor.Text = "Phone";
            this.contextActionsSetPhoneMonitor.Click += new System.EventHandler(this.menuActionsSetPhoneMonitor_Click);
            // 
            // contextActionsSetRealtimeMonitor
            // 
            this.contextActionsSetRealtimeMonitor.Name = "contextActionsSetRealtimeMonitor";
            this.contextActionsSetRealtimeMonitor.Size = new System.Drawing.Size(120, 22);
            this.contextActionsSetRealtimeMonitor.Text = "Realtime";
            this.contextActionsSetRealtimeMonitor.Click += new System.EventHandler(this.menuActionsSetRealtimeMonitor_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(117, 6);
            // 
            // contextActionsSetAllMonitors
            // 
            this.contextActionsSetAllMonitors.Name = "contextActionsSetAllMonitors";
            this.contextActionsSetAllMonitors.Size = new System.Drawing.Size(120, 22);
            this.contextActionsSetAllMonitors.Text = "All";
            this.contextActionsSetAllMonitors.Click += new System.EventHandler(this.menuActionsSetAllMonitors_Click);
            // 
            // contextActionsRemoveMonitor
            // 
            this.contextActionsRemoveMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextActionsRemovePhoneMonitor,
            this.contextActionsRemoveRealtimeMonitor,
            this.contextActionsRemoveMonitorSep01,
            this.contextActionsRemoveAllMonitors});
            this.contextActionsRemoveMonitor.Name = "contextActionsRemoveMonitor";
            this.contextActionsRemoveMonitor.Size = new System.Drawing.Size(211, 22);
            this.contextActionsRemoveMonitor.Text = "Remove Monitor";
            // 
            // contextActionsRemovePhoneMonitor
            // 
            this.contextActionsRemovePhoneMonitor.Name = "contextActionsRemovePhoneMonitor";
            this.contextActionsRemovePhoneMonitor.Size = new System.Drawing.Size(120, 22);
            this.contextActionsRemovePhoneMonitor.Text = "Phone";
            this.contextActionsRemovePhoneMonitor.Click += new System.EventHandler(this.menuActionsRemovePhoneMonitor_Click);
            // 
            // contextActionsRemoveRealtimeMonitor
            // 
            this.contextActionsRemoveRealtimeMonitor.Name = "contextActionsRemoveRealtimeMonitor";
            this.contextActionsRemoveRealtimeMonitor.Size = new System.Drawing.Size(120, 22);
            this.contextActionsRemoveRealtimeMonitor.Text = "Realtime";
            this.contextActionsRemoveRealtimeMonitor.Click += new System.EventHandler(this.menuActionsRemoveRealtimeMonitor_Click);
            // 
            // contextActionsRemoveMonitorSep01
            // 
            this.contextActionsRemoveMonitorSep01.Name = "contextActionsRemoveMonitorSep01";
            this.contextActionsRemoveMonitorSep01.Size = new System.Drawing.Size(117, 6);
            // 
            // contextActionsRemoveAllMonitors
            // 
            this.contextActionsRemoveAllMonitors.Name = "contextActionsRemoveAllMonitors";
            this.contextActionsRemoveAllMonitors.Size = new System.Drawing.Size(120, 22);
            this.contextActionsRemoveAllMonitors.Text = "All";
            this.contextActionsRemoveAllMonitors.Click += new System.EventHandler(this.menuActionsRemoveAllMonitors_Click);
            // 
            // contextSep01
            // 
            this.contextSep01.Name = "contextSep01";
            this.contextSep01.Size = new System.Drawing.Size(208, 6);
            // 
            // contextActionsLogin
            // 
            this.contextActionsLogin.Name = "contextActionsLogin";
            this.contextActionsLogin.Size = new System.Drawing.Size(211, 22);
            this.contextActionsLogin.Text = "Login";
            this.contextActionsLogin.Click += new System.EventHandler(this.menuActionsLogin_Click);
            // 
            // contextActionsLogout
            // 
            this.contextActionsLogout.Name = "contextActionsLogout";
            this.contextActionsLogout.Size = new System.Drawing.Size(211, 22);
            this.contextActionsLogout.Text = "Logout";
            this.contextActionsLogout.Click += new System.EventHandler(this.menuActionsLogout_Click);
            // 
            // contextActionsSetMakeBusy
            // 
            this.contextActionsSetMakeBusy.Name = "contextActionsSetMakeBusy";
            this.contextActionsSetMakeBusy.Size = new System.Drawing.Size(211, 22);
            this.contextActionsSetMakeBusy.Text = "Set Make Busy";
            this.contextActionsSetMakeBusy.Click += new System.EventHandler(this.menuActionsSetMakeBusy_Click);
            // 
            // contextActionsRemoveMakeBusy
            // 
            this.contextActionsRemoveMakeBusy.Name = "contextActionsRemoveMakeBusy";
            this.contextActionsRemoveMakeBusy.Size = new System.Drawing.Size(211, 22);
            this.contextActionsRemoveMakeBusy.Text = "Remove Make Busy";
            this.contextActionsRemoveMakeBusy.Click += new System.EventHandler(this.menuActionsRemoveMakeBusy_Click);
            // 
            // contextActionsSetDND
            // 
            this.contextActionsSetDND.Name = "contextActionsSetDND";
            this.contextActionsSetDND.Size = new System.Drawing.Size(211, 22);
            this.contextActionsSetDND.Text = "Set DND";
            this.contextActionsSetDND.Click += new System.EventHandler(this.menuActionsSetDND_Click);
            // 
            // contextActionsRemoveDND
            // 
            this.contextActionsRemoveDND.Name = "contextActionsRemoveDND";
            this.contextActionsRemoveDND.Size = new System.Drawing.Size(211, 22);
            this.contextActionsRemoveDND.Text = "Remove DND";
            this.contextActionsRemoveDND.Click += new System.EventHandler(this.menuActionsRemoveDND_Click);
            // 
            // contextActionsCancelWorkTimer
            // 
            this.contextActionsCancelWorkTimer.Name = "contextActionsCancelWorkTimer";
            this.contextActionsCancelWorkTimer.Size = new System.Drawing.Size(211, 22);
            this.contextActionsCancelWorkTimer.Text = "Cancel Work Timer";
            this.contextActionsCancelWorkTimer.Click += new System.EventHandler(this.menuActionsCancelWorkTimer_Click);
            // 
            // contextActionsCancelReseizeTimer
            // 
            this.contextActionsCancelReseizeTimer.Name = "contextActionsCancelReseizeTimer";
            this.contextActionsCancelReseizeTimer.Size = new System.Drawing.Size(211, 22);
            this.contextActionsCancelReseizeTimer.Text = "Cancel Reseize Timer";
            this.contextActionsCancelReseizeTimer.Click += new System.EventHandler(this.menuActionsCancelReseizeTimer_Click);
            // 
            // contextSep02
            // 
            this.contextSep02.Name = "contextSep02";
            this.contextSep02.Size = new System.Drawing.Size(208, 6);
            // 
            // contextActionsMakeCall
            // 
            this.contextActionsMakeCall.Name = "contextActionsMakeCall";
            this.contextActionsMakeCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsMakeCall.Text = "Make Call";
            this.contextActionsMakeCall.Click += new System.EventHandler(this.menuActionsMakeCall_Click);
            // 
            // contextActionsAnswerCall
            // 
            this.contextActionsAnswerCall.Name = "contextActionsAnswerCall";
            this.contextActionsAnswerCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsAnswerCall.Text = "Answer Call";
            this.contextActionsAnswerCall.Click += new System.EventHandler(this.menuActionsAnswerCall_Click);
            // 
            // contextActionsHoldCall
            // 
            this.contextActionsHoldCall.Name = "contextActionsHoldCall";
            this.contextActionsHoldCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsHoldCall.Text = "Hold Call";
            this.contextActionsHoldCall.Click += new System.EventHandler(this.menuActionsHoldCall_Click);
            // 
            // contextActionsRetrieveCall
            // 
            this.contextActionsRetrieveCall.Name = "contextActionsRetrieveCall";
            this.contextActionsRetrieveCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsRetrieveCall.Text = "Retrieve Call";
            this.contextActionsRetrieveCall.Click += new System.EventHandler(this.menuActionsRetrieveCall_Click);
            // 
            // contextActionsTransferCall
            // 
            this.contextActionsTransferCall.Name = "contextActionsTransferCall";
            this.contextActionsTransferCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsTransferCall.Text = "Transfer Call";
            this.contextActionsTransferCall.Click += new System.EventHandler(this.menuActionsTransferCall_Click);
            // 
            // contextActionsConferenceCall
            // 
            this.contextActionsConferenceCall.Name = "contextActionsConferenceCall";
            this.contextActionsConferenceCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsConferenceCall.Text = "Conference Call";
            this.contextActionsConferenceCall.Click += new System.EventHandler(this.menuActionsConferenceCall_Click);
            // 
            // contextActionsTradeCall
            // 
            this.contextActionsTradeCall.Name = "contextActionsTradeCall";
            this.contextActionsTradeCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsTradeCall.Text = "Trade Call";
            this.contextActionsTradeCall.Click += new System.EventHandler(this.menuActionsTradeCall_Click);
            // 
            // contextActionsClearCall
            // 
            this.contextActionsClearCall.Name = "contextActionsClearCall";
            this.contextActionsClearCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsClearCall.Text = "Clear Call";
            this.contextActionsClearCall.Click += new System.EventHandler(this.menuActionsClearCall_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(208, 6);
            // 
            // contextActionsMakeConsultationCall
            // 
            this.contextActionsMakeConsultationCall.Name = "contextActionsMakeConsultationCall";
            this.contextActionsMakeConsultationCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsMakeConsultationCall.Text = "Make Consultation Call";
            this.contextActionsMakeConsultationCall.Click += new System.EventHandler(this.menuActionsMakeConsultationCall_Click);
            // 
            // contextActionsTransferConsultationCall
            // 
            this.contextActionsTransferConsultationCall.Name = "contextActionsTransferConsultationCall";
            this.contextActionsTransferConsultationCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsTransferConsultationCall.Text = "Transfer Consultation Call";
            this.contextActionsTransferConsultationCall.Click += new System.EventHandler(this.menuActionsTransferConsultationCall_Click);
            // 
            // contextActionsCancelConsultationCall
            // 
            this.contextActionsCancelConsultationCall.Name = "contextActionsCancelConsultationCall";
            this.contextActionsCancelConsultationCall.Size = new System.Drawing.Size(211, 22);
            this.contextActionsCancelConsultationCall.Text = "Cancel Consultation Call";
            this.contextActionsCancelConsultationCall.Click += new System.EventHandler(this.menuActionsCancelConsultationCall_Click);
            // 
            // contextSep03
            // 
            this.contextSep03.Name = "contextSep03";
            this.contextSep03.Size = new System.Drawing.Size(208, 6);
            // 
            // contextActionsAddCallNotes
            // 
            this.contextActionsAddCallNotes.Name = "contextActionsAddCallNotes";
            this.contextActionsAddCallNotes.Size = new System.Drawing.Size(211, 22);
            this.contextActionsAddCallNotes.Text = "Add Call Notes";
            this.contextActionsAddCallNotes.Click += new System.EventHandler(this.menuActionsAddCallNotes_Click);
            // 
            // largeImageList
            // 
            this.largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("largeImageList.ImageStream")));
            this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.largeImageList.Images.SetKeyName(0, "VOICE_UNKNOWN");
            this.largeImageList.Images.SetKeyName(1, "VOICE_LOGGED_OUT");
            this.largeImageList.Images.SetKeyName(2, "VOICE_IDLE");
            this.largeImageList.Images.SetKeyName(3, "VOICE_TALK_ACD");
            this.largeImageList.Images.SetKeyName(4, "VOICE_HOLD_ACD");
            this.largeImageList.Images.SetKeyName(5, "VOICE_TALK_NONACD");
            this.largeImageList.Images.SetKeyName(6, "VOICE_HOLD_NONACD");
            this.largeImageList.Images.SetKeyName(7, "VOICE_TALK_OUT");
            this.largeImageList.Images.SetKeyName(8, "VOICE_HOLD_OUT");
            this.largeImageList.Images.SetKeyName(9, "VOICE_DND");
            this.largeImageList.Images.SetKeyName(10, "VOICE_WORK_TIMER");
            this.largeImageList.Images.SetKeyName(11, "VOICE_MAKE_BUSY");
            this.largeImageList.Images.SetKeyName(12, "VOICE_RINGING");
            this.largeImageList.Images.SetKeyName(13, "VOICE_SYSTEM_MAKE_BUSY");
            this.largeImageList.Images.SetKeyName(14, "VOICE_OFF_HOOK");
            this.largeImageList.Images.SetKeyName(15, "VOICE_CAMP_ON");
            this.largeImageList.Images.SetKeyName(16, "VOICE_FORWARDED_TO");
            this.largeImageList.Images.SetKeyName(17, "EXT_UNKNOWN");
            this.largeImageList.Images.SetKeyName(18, "EXT_LOGGED_OUT");
            this.largeImageList.Images.SetKeyName(19, "EXT_IDLE");
            this.largeImageList.Images.SetKeyName(20, "EXT_TALK_NONACD");
            this.largeImageList.Images.SetKeyName(21, "EXT_HOLD_NONACD");
            this.largeImageList.Images.SetKeyName(22, "EXT_TALK_OUT");
            this.largeImageList.Images.SetKeyName(23, "EXT_HOLD_OUT");
            this.largeImageList.Images.SetKeyName(24, "EXT_DND");
            this.largeImageList.Images.SetKeyName(25, "EXT_RINGING");
            this.largeImageList.Images.SetKeyName(26, "EXT_OFF_HOOK");
            this.largeImageList.Images.SetKeyName(27, "EXT_CAMP_ON");
            this.largeImageList.Images.SetKeyName(28, "EXT_FORWARDED_TO");
            // 
            // smallImageList
            // 
            this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImageList.Images.SetKeyName(0, "VOICE_UNKNOWN");
            this.smallImageList.Images.SetKeyName(1, "VOICE_LOGGED_OUT");
            this.smallImageList.Images.SetKeyName(2, "VOICE_IDLE");
            this.smallImageList.Images.SetKeyName(3, "VOICE_TALK_ACD");
            this.smallImageList.Images.SetKeyName(4, "VOICE_HOLD_ACD");
            this.smallImageList.Images.SetKeyName(5, "VOICE_TALK_NONACD");
            this.smallImageList.Images.SetKeyName(6, "VOICE_HOLD_NONACD");
            this.smallImageList.Images.SetKeyName(7, "VOICE_TALK_OUT");
            this.smallImageList.Images.SetKeyName(8, "VOICE_HOLD_OUT");
            this.smallImageList.Images.SetKeyName(9, "VOICE_DND");
            this.smallImageList.Images.SetKeyName(10, "VOICE_WORK_TIMER");
            this.smallImageList.Images.SetKeyName(11, "VOICE_MAKE_BUSY");
            this.smallImageList.Images.SetKeyName(12, "VOICE_RINGING");
            this.smallImageList.Images.SetKeyName(13, "VOICE_SYSTEM_MAKE_BUSY");
            this.smallImageList.Images.SetKeyName(14, "VOICE_OFF_HOOK");
            this.smallImageList.Images.SetKeyName(15, "VOICE_CAMP_ON");
            this.smallImageList.Images.SetKeyName(16, "VOICE_FORWARDED_TO");
            this.smallImageList.Images.SetKeyName(17, "EXT_UNKNOWN");
            this.smallImageList.Images.SetKeyName(18, "EXT_LOGGED_OUT");
            this.smallImageList.Images.SetKeyName(19, "EXT_IDLE");
            this.smallImageList.Images.SetKeyName(20, "EXT_TALK_NONACD");
            this.smallImageList.Images.SetKeyName(21, "EXT_HOLD_NONACD");
            this.smallImageList.Images.SetKeyName(22, "EXT_TALK_OUT");
            this.smallImageList.Images.SetKeyName(23, "EXT_HOLD_OUT");
            this.smallImageList.Images.SetKeyName(24, "EXT_DND");
            this.smallImageList.Images.SetKeyName(25, "EXT_RINGING");
            this.smallImageList.Images.SetKeyName(26, "EXT_OFF_HOOK");
            this.smallImageList.Images.SetKeyName(27, "EXT_CAMP_ON");
            this.smallImageList.Images.SetKeyName(28, "EXT_FORWARDED_TO");
            // 
            // callEventsListView
            // 
            this.callEventsListView.AllowColumnReorder = true;
            this.callEventsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnEventName,
            this.columnEventTime,
            this.columnDevice,
            this.columnAgentID,
            this.columnName,
            this.columnNumber,
            this.columnCollectedDigits,
            this.columnDNIS});
            this.callEventsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callEventsListView.FullRowSelect = true;
            this.callEventsListView.Location = new System.Drawing.Point(3, 30);
            this.callEventsListView.Name = "callEventsListView";
            this.callEventsListView.ShowItemToolTips = true;
            this.callEventsListView.Size = new System.Drawing.Size(746, 122);
            this.callEventsListView.TabIndex = 21;
            this.callEventsListView.UseCompatibleStateImageBehavior = false;
            this.callEventsListView.View = System.Windows.Forms.View.Details;
            // 
            // columnEventName
            // 
            this.columnEventName.Text = "Event";
            this.columnEventName.Width = 120;
            // 
            // columnEventTime
            // 
            this.columnEventTime.Text = "Time";
            // 
            // columnDevice
            // 
            this.columnDevice.Text = "Device";
            // 
            // columnAgentID
            // 
            this.columnAgentID.Text = "Agent ID";
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 107;
            // 
            // columnNumber
            // 
            this.columnNumber.Text = "Number";
            this.columnNumber.Width = 109;
            // 
            // columnCollectedDigits
            // 
            this.columnCollectedDigits.Text = "Collected Digits";
            this.columnCollectedDigits.Width = 103;
            // 
            // columnDNIS
            // 
            this.columnDNIS.Text = "DNIS";
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.devicesAndCallsSplitContainer);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.deviceErrorsTableLayoutPanel);
            this.mainSplitContainer.Panel2Collapsed = true;
            this.mainSplitContainer.Size = new System.Drawing.Size(752, 518);
            this.mainSplitContainer.SplitterDistance = 335;
            this.mainSplitContainer.TabIndex = 19;
            // 
            // devicesAndCallsSplitContainer
            // 
            this.devicesAndCallsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicesAndCallsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.devicesAndCallsSplitContainer.Name = "devicesAndCallsSplitContainer";
            this.devicesAndCallsSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // devicesAndCallsSplitContainer.Panel1
            // 
            this.devicesAndCallsSplitContainer.Panel1.Controls.Add(this.agentsTableLayoutPanel);
            // 
            // devicesAndCallsSplitContainer.Panel2
            // 
            this.devicesAndCallsSplitContainer.Panel2.Controls.Add(this.callsReceivedTableLayoutPanel);
            this.devicesAndCallsSplitContainer.Size = new System.Drawing.Size(752, 518);
            this.devicesAndCallsSplitContainer.SplitterDistance = 359;
            this.devicesAndCallsSplitContainer.TabIndex = 0;
            // 
            // agentsTableLayoutPanel
            // 
            this.agentsTableLayoutPanel.ColumnCount = 1;
            this.agentsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.agentsTableLayoutPanel.Controls.Add(this.labelAgentsTitle, 0, 0);
            this.agentsTableLayoutPanel.Controls.Add(this.devicesListView, 0, 1);
            this.agentsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agentsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.agentsTableLayoutPanel.Name = "agentsTableLayoutPanel";
            this.agentsTableLayoutPanel.RowCount = 2;
            this.agentsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.agentsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.agentsTableLayoutPanel.Size = new System.Drawing.Size(752, 359);
            this.agentsTableLayoutPanel.TabIndex = 21;
            // 
            // labelAgentsTitle
            // 
            this.labelAgentsTitle.BackColor = System.Drawing.SystemColors.Info;
            this.labelAgentsTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAgentsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAgentsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAgentsTitle.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelAgentsTitle.Location = new System.Drawing.Point(3, 0);
            this.labelAgentsTitle.Name = "labelAgentsTitle";
            this.labelAgentsTitle.Size = new System.Drawing.Size(746, 27);
            this.labelAgentsTitle.TabIndex = 20;
            this.labelAgentsTitle.Text = "Devices";
            this.labelAgentsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // callsReceivedTableLayoutPanel
            // 
            this.callsReceivedTableLayoutPanel.ColumnCount = 1;
            this.callsReceivedTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.callsReceivedTableLayoutPanel.Controls.Add(this.labelCallsReceivedTitle, 0, 0);
            this.callsReceivedTableLayoutPanel.Controls.Add(this.callEventsListView, 0, 1);
            this.callsReceivedTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callsReceivedTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.callsReceivedTableLayoutPanel.Name = "callsReceivedTableLayoutPanel";
            this.callsReceivedTableLayoutPanel.RowCount = 2;
            this.callsReceivedTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.callsReceivedTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.callsReceivedTableLayoutPanel.Size = new System.Drawing.Size(752, 155);
            this.callsReceivedTableLayoutPanel.TabIndex = 23;
            // 
            // labelCallsReceivedTitle
            // 
            this.labelCallsReceivedTitle.BackColor = System.Drawing.SystemColors.Info;
            this.labelCallsReceivedTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCallsReceivedTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCallsReceivedTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCallsReceivedTitle.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelCallsReceivedTitle.Location = new System.Drawing.Point(3, 0);
            this.labelCallsReceivedTitle.Name = "labelCallsReceivedTitle";
            this.labelCallsReceivedTitle.Size = new System.Drawing.Size(746, 27);
            this.labelCallsReceivedTitle.TabIndex = 22;
            this.labelCallsReceivedTitle.Text = "Call Events";
            this.labelCallsReceivedTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceErrorsTableLayoutPanel
            // 
            this.deviceErrorsTableLayoutPanel.ColumnCount = 1;
            this.deviceErrorsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.deviceErrorsTableLayoutPanel.Controls.Add(this.labelErrors, 0, 0);
            this.deviceErrorsTableLayoutPanel.Controls.Add(this.deviceErrorsGridView, 0, 1);
            this.deviceErrorsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceErrorsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.deviceErrorsTableLayoutPanel.Name = "deviceErrorsTableLayoutPanel";
            this.deviceErrorsTableLayoutPanel.RowCount = 2;
            this.deviceErrorsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.deviceErrorsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.deviceErrorsTableLayoutPanel.Size = new System.Drawing.Size(150, 46);
            this.deviceErrorsTableLayoutPanel.TabIndex = 1;
            // 
            // labelErrors
            // 
            this.labelErrors.BackColor = System.Drawing.SystemColors.Info;
            this.labelErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrors.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelErrors.Location = new System.Drawing.Point(3, 0);
            this.labelErrors.Name = "labelErrors";
            this.labelErrors.Size = new System.Drawing.Size(746, 27);
            this.labelErrors.TabIndex = 23;
            this.labelErrors.Text = "Errors";
            this.labelErrors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceErrorsGridView
            // 
            this.deviceErrorsGridView.AllowUserToAddRows = false;
            this.deviceErrorsGridView.AllowUserToDeleteRows = false;
            this.deviceErrorsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.deviceErrorsGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.deviceErrorsGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceErrorsGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.deviceErrorsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.deviceErrorsGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.deviceErrorsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceErrorsGridView.Location = new System.Drawing.Point(3, 30);
            this.deviceErrorsGridView.MultiSelect = false;
            this.deviceErrorsGridView.Name = "deviceErrorsGridView";
            this.deviceErrorsGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceErrorsGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.deviceErrorsGridView.RowHeadersVisible = false;
            this.deviceErrorsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.deviceErrorsGridView.Size = new System.Drawing.Size(746, 105);
            this.deviceErrorsGridView.TabIndex = 0;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(178, 6);
            // 
            // enableAllEventsToolStripMenuItem
            // 
            this.enableAllEventsToolStripMenuItem.Name = "enableAllEventsToolStripMenuItem";
            this.enableAllEventsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F11)));
            this.enableAllEventsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.enableAllEventsToolStripMenuItem.Text = "Enable All";
            this.enableAllEventsToolStripMenuItem.Click += new System.EventHandler(this.enableAllEventsToolStripMenuItem_Click);
            // 
            // disableAllEventsToolStripMenuItem
            // 
            this.disableAllEventsToolStripMenuItem.Name = "disableAllEventsToolStripMenuItem";
            this.disableAllEventsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F12)));
            this.disableAllEventsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.disableAllEventsToolStripMenuItem.Text = "Disable All";
            this.disableAllEventsToolStripMenuItem.Click += new System.EventHandler(this.disableAllEventsToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 564);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Main";
            this.Text = "Device Monitor";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextActionsMenu.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.devicesAndCallsSplitContainer.Panel1.ResumeLayout(false);
            this.devicesAndCallsSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.devicesAndCallsSplitContainer)).EndInit();
            this.devicesAndCallsSplitContainer.ResumeLayout(false);
            this.agentsTableLayoutPanel.ResumeLayout(false);
            this.callsReceivedTableLayoutPanel.ResumeLayout(false);
            this.deviceErrorsTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceErrorsGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusConnectionState;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileConnect;
        private System.Windows.Forms.ToolStripMenuItem menuFileDisconnect;
        private System.Windows.Forms.ToolStripSeparator menuFileSep01;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripStatusLabel statusMessage;
        private System.Windows.Forms.ToolStripMenuItem menuActions;
        private System.Windows.Forms.ToolStripMenuItem menuActionsLogin;
        private System.Windows.Forms.ToolStripMenuItem menuActionsLogout;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetMakeBusy;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveMakeBusy;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetDND;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveDND;
        private System.Windows.Forms.ToolStripSeparator menuActionsSep01;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuDevices;
        private System.Windows.Forms.ToolStripMenuItem menuDevicesRetrieveAgentsForCurrentLogin;
        private System.Windows.Forms.ToolStripMenuItem menuDevicesRetrieveAgentsForAllEmployees;
        private System.Windows.Forms.ImageList largeImageList;
        private System.Windows.Forms.ListView devicesListView;
        private System.Windows.Forms.ColumnHeader columnDeviceName;
        private System.Windows.Forms.ColumnHeader columnDeviceID;
        private System.Windows.Forms.ColumnHeader columnPBXIPAddress;
        private System.Windows.Forms.ColumnHeader columnLastOperationName;
        private System.Windows.Forms.ContextMenuStrip contextActionsMenu;
        private System.Windows.Forms.ToolStripMenuItem contextActionsSetMonitor;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRemoveMonitor;
        private System.Windows.Forms.ListView callEventsListView;
        private System.Windows.Forms.ColumnHeader columnEventTime;
        private System.Windows.Forms.ColumnHeader columnDevice;
        private System.Windows.Forms.ColumnHeader columnAgentID;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnNumber;
        private System.Windows.Forms.ColumnHeader columnCollectedDigits;
        private System.Windows.Forms.ColumnHeader columnDNIS;
        private System.Windows.Forms.ToolStripSeparator contextSep01;
        private System.Windows.Forms.ToolStripMenuItem contextActionsLogin;
        private System.Windows.Forms.ToolStripMenuItem contextActionsLogout;
        private System.Windows.Forms.ToolStripMenuItem contextActionsSetMakeBusy;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRemoveMakeBusy;
        private System.Windows.Forms.ToolStripMenuItem contextActionsSetDND;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRemoveDND;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveMonitor;
        private System.Windows.Forms.SplitContainer devicesAndCallsSplitContainer;
        private System.Windows.Forms.DataGridView deviceErrorsGridView;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewErrors;
        private System.Windows.Forms.ToolStripMenuItem menuViewDevices;
        private System.Windows.Forms.ToolStripMenuItem menuViewCallEvents;
        private System.Windows.Forms.ToolStripSeparator menuViewSep01;
        private System.Windows.Forms.Label labelAgentsTitle;
        private System.Windows.Forms.Label labelCallsReceivedTitle;
        private System.Windows.Forms.TableLayoutPanel agentsTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel callsReceivedTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel deviceErrorsTableLayoutPanel;
        private System.Windows.Forms.Label labelErrors;
        private System.Windows.Forms.ColumnHeader columnLastOperationStatus;
        private System.Windows.Forms.ColumnHeader columnLastOperationReason;
        private System.Windows.Forms.ImageList smallImageList;
        private System.Windows.Forms.ToolStripMenuItem menuViewLargeIcons;
        private System.Windows.Forms.ToolStripMenuItem menuViewSmallIcons;
        private System.Windows.Forms.ToolStripMenuItem menuViewList;
        private System.Windows.Forms.ToolStripMenuItem menuViewDetails;
        private System.Windows.Forms.ToolStripMenuItem menuActionsCancelWorkTimer;
        private System.Windows.Forms.ToolStripMenuItem contextActionsCancelWorkTimer;
        private System.Windows.Forms.ToolStripSeparator menuActionsSep02;
        private System.Windows.Forms.ToolStripMenuItem menuActionsMakeCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsAddCallNotes;
        private System.Windows.Forms.ToolStripSeparator contextSep02;
        private System.Windows.Forms.ToolStripMenuItem contextActionsMakeCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsAddCallNotes;
        private System.Windows.Forms.ColumnHeader columnDeviceType;
        private System.Windows.Forms.ToolStripSeparator menuDevicesSep01;
        private System.Windows.Forms.ToolStripMenuItem menuDevicesRetrieveAllAgents;
        private System.Windows.Forms.ToolStripMenuItem menuDevicesRetrieveAllExtensions;
        private System.Windows.Forms.ToolStripMenuItem menuDevicesRetrieveAllDevices;
        private System.Windows.Forms.ToolStripMenuItem menuActionsTransferCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsClearCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsTransferCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsClearCall;
        private System.Windows.Forms.ToolStripSeparator menuActionsSep03;
        private System.Windows.Forms.ToolStripMenuItem menuActionsConferenceCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsConferenceCall;
        private System.Windows.Forms.ToolStripSeparator contextSep03;
        private System.Windows.Forms.ToolStripMenuItem menuActionsAnswerCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsHoldCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRetrieveCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsAnswerCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsHoldCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRetrieveCall;
        private System.Windows.Forms.ToolStripMenuItem menuEvents;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallReceived;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallDelivered;
        private System.Windows.Forms.ToolStripSeparator menuEventsSep01;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallInfoReceived;
        private System.Windows.Forms.ColumnHeader columnEventName;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallCleared;
        private System.Windows.Forms.ToolStripMenuItem menuDevicesRetrieveAllQueues;
        private System.Windows.Forms.ToolStripSeparator menuDevicesSep02;
        private System.Windows.Forms.ColumnHeader columnMonitorsSet;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetPhoneMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetRealtimeMonitor;
        private System.Windows.Forms.ToolStripSeparator menuActionsSetMonitorSep01;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetAllMonitors;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemovePhoneMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveRealtimeMonitor;
        private System.Windows.Forms.ToolStripSeparator menuActionsRemoveMonitorSep01;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveAllMonitors;
        private System.Windows.Forms.ToolStripMenuItem contextActionsSetPhoneMonitor;
        private System.Windows.Forms.ToolStripMenuItem contextActionsSetRealtimeMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem contextActionsSetAllMonitors;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRemovePhoneMonitor;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRemoveRealtimeMonitor;
        private System.Windows.Forms.ToolStripSeparator contextActionsRemoveMonitorSep01;
        private System.Windows.Forms.ToolStripMenuItem contextActionsRemoveAllMonitors;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallTransferred;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallConferenced;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallEstablished;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallFailed;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallDiverted;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallOriginated;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallRetrieved;
        private System.Windows.Forms.ToolStripMenuItem menuActionsMakeConsultationCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsTransferConsultationCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsCancelConsultationCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsMakeConsultationCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsTransferConsultationCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsCancelConsultationCall;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator menuActionsSep04;
        private System.Windows.Forms.ToolStripMenuItem menuActionsCancelReseizeTimer;
        private System.Windows.Forms.ToolStripMenuItem contextActionsCancelReseizeTimer;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallHeld;
        private System.Windows.Forms.ToolStripMenuItem menuEventsCallDeviceDropped;
        private System.Windows.Forms.ToolStripMenuItem menuActionsTradeCall;
        private System.Windows.Forms.ToolStripMenuItem contextActionsTradeCall;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem enableAllEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableAllEventsToolStripMenuItem;
    }
}
