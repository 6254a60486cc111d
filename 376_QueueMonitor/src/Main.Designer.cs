namespace QueueMonitor
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelConnectionStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelProgressStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanelStatistics = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewQueueTotals = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridViewQueueNow = new System.Windows.Forms.DataGridView();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsOpenQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsCloseQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsRemoveDND = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSetDND = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActionsRedirectCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRemoveCall = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewShowCallHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewShowStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuQueueControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuRemoveDND = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSetDND = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuOpenQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuCloseQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuCallControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuRedirectCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuRemoveCall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewQueueTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewQueueNow)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.contextMenuQueueControl.SuspendLayout();
            this.contextMenuCallControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainer);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(784, 518);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(784, 564);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer1";
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuStrip);
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus,
            this.labelConnectionStatus,
            this.labelProgressStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.Size = new System.Drawing.Size(79, 17);
            this.labelConnectionStatus.Text = "Disconnected";
            this.labelConnectionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelProgressStatus
            // 
            this.labelProgressStatus.Name = "labelProgressStatus";
            this.labelProgressStatus.Size = new System.Drawing.Size(690, 17);
            this.labelProgressStatus.Spring = true;
            this.labelProgressStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelStatistics);
            this.splitContainer.Size = new System.Drawing.Size(784, 518);
            this.splitContainer.SplitterDistance = 576;
            this.splitContainer.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tabControl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(576, 518);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.smallImageList;
            this.tabControl.Location = new System.Drawing.Point(3, 16);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(570, 499);
            this.tabControl.TabIndex = 0;
            // 
            // smallImageList
            // 
            this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImageList.Images.SetKeyName(0, "Voice_Unknown.ico");
            this.smallImageList.Images.SetKeyName(1, "Voice_Logout.ico");
            this.smallImageList.Images.SetKeyName(2, "Voice_Idle.ico");
            this.smallImageList.Images.SetKeyName(3, "Voice_ACD.ico");
            this.smallImageList.Images.SetKeyName(4, "Voice_Hold_ACD.ico");
            this.smallImageList.Images.SetKeyName(5, "Non_ACD.ico");
            this.smallImageList.Images.SetKeyName(6, "Non_Hold_ACD.ico");
            this.smallImageList.Images.SetKeyName(7, "OutboundCall.ico");
            this.smallImageList.Images.SetKeyName(8, "OutboundHold.ico");
            this.smallImageList.Images.SetKeyName(9, "DND.ico");
            this.smallImageList.Images.SetKeyName(10, "Worktimer.ico");
            this.smallImageList.Images.SetKeyName(11, "Voice_MKB.ico");
            this.smallImageList.Images.SetKeyName(12, "Voice_Ringing.ico");
            this.smallImageList.Images.SetKeyName(13, "Voice_System_MKB.ico");
            this.smallImageList.Images.SetKeyName(14, "Ext_Unknown.ico");
            this.smallImageList.Images.SetKeyName(15, "Ext_Logout.ico");
            this.smallImageList.Images.SetKeyName(16, "Ext_Idle.ico");
            this.smallImageList.Images.SetKeyName(17, "Ext_Non_ACD.ico");
            this.smallImageList.Images.SetKeyName(18, "Ext_Non_Hold_ACD.ico");
            this.smallImageList.Images.SetKeyName(19, "Ext_OutboundCall.ico");
            this.smallImageList.Images.SetKeyName(20, "Ext_OutboundHold.ico");
            this.smallImageList.Images.SetKeyName(21, "Ext_DND.ico");
            this.smallImageList.Images.SetKeyName(22, "Ext_Voice_Ringing.ico");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Calls in Queue && History";
            // 
            // tableLayoutPanelStatistics
            // 
            this.tableLayoutPanelStatistics.ColumnCount = 1;
            this.tableLayoutPanelStatistics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelStatistics.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelStatistics.Controls.Add(this.dataGridViewQueueTotals, 0, 3);
            this.tableLayoutPanelStatistics.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanelStatistics.Controls.Add(this.dataGridViewQueueNow, 0, 1);
            this.tableLayoutPanelStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelStatistics.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelStatistics.Name = "tableLayoutPanelStatistics";
            this.tableLayoutPanelStatistics.RowCount = 4;
            this.tableLayoutPanelStatistics.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStatistics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelStatistics.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStatistics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelStatistics.Size = new System.Drawing.Size(204, 518);
            this.tableLayoutPanelStatistics.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Queue Now Statistics";
            // 
            // dataGridViewQueueTotals
            // 
            this.dataGridViewQueueTotals.AllowUserToAddRows = false;
            this.dataGridViewQueueTotals.AllowUserToDeleteRows = false;
            this.dataGridViewQueueTotals.AllowUserToResizeColumns = false;
            this.dataGridViewQueueTotals.AllowUserToResizeRows = false;
            this.dataGridViewQueueTotals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewQueueTotals.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewQueueTotals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewQueueTotals.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewQueueTotals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewQueueTotals.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewQueueTotals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewQueueTotals.Location = new System.Drawing.Point(3, 275);
            this.dataGridViewQueueTotals.Name = "dataGridViewQueueTotals";
            this.dataGridViewQueueTotals.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewQueueTotals.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewQueueTotals.RowHeadersVisible = false;
            this.dataGridViewQueueTotals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewQueueTotals.Size = new System.Drawing.Size(198, 240);
            this.dataGridViewQueueTotals.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 259);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Queue Totals Statistics";
            // 
            // dataGridViewQueueNow
            // 
            this.dataGridViewQueueNow.AllowUserToAddRows = false;
            this.dataGridViewQueueNow.AllowUserToDeleteRows = false;
            this.dataGridViewQueueNow.AllowUserToResizeColumns = false;
            this.dataGridViewQueueNow.AllowUserToResizeRows = false;
            this.dataGridViewQueueNow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewQueueNow.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewQueueNow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewQueueNow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewQueueNow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewQueueNow.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewQueueNow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewQueueNow.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewQueueNow.Name = "dataGridViewQueueNow";
            this.dataGridViewQueueNow.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewQueueNow.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewQueueNow.RowHeadersVisible = false;
            this.dataGridViewQueueNow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewQueueNow.Size = new System.Drawing.Size(198, 240);
            this.dataGridViewQueueNow.TabIndex = 1;
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuActions,
            this.menuView,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileConnect,
            this.menuFileDisconnect,
            this.menuFileSeparator01,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "File";
            // 
            // menuFileConnect
            // 
            this.menuFileConnect.Name = "menuFileConnect";
            this.menuFileConnect.Size = new System.Drawing.Size(133, 22);
            this.menuFileConnect.Text = "Connect...";
            this.menuFileConnect.Click += new System.EventHandler(this.action_Connect);
            // 
            // menuFileDisconnect
            // 
            this.menuFileDisconnect.Name = "menuFileDisconnect";
            this.menuFileDisconnect.Size = new System.Drawing.Size(133, 22);
            this.menuFileDisconnect.Text = "Disconnect";
            this.menuFileDisconnect.Click += new System.EventHandler(this.action_Disconnect);
            // 
            // menuFileSeparator01
            // 
            this.menuFileSeparator01.Name = "menuFileSeparator01";
            this.menuFileSeparator01.Size = new System.Drawing.Size(130, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(133, 22);
            this.menuFileExit.Text = "Exit";
            this.menuFileExit.Click += new System.EventHandler(this.action_Exit);
            // 
            // menuActions
            // 
            this.menuActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionsOpenQueue,
            this.menuActionsCloseQueue,
            this.menuActionsSeparator01,
            this.menuActionsRemoveDND,
            this.menuActionsSetDND,
            this.menuActionsSeparator02,
            this.menuActionsRedirectCall,
            this.menuActionsRemoveCall});
            this.menuActions.Name = "menuActions";
            this.menuActions.Size = new System.Drawing.Size(59, 20);
            this.menuActions.Text = "Actions";
            // 
            // menuActionsOpenQueue
            // 
            this.menuActionsOpenQueue.Name = "menuActionsOpenQueue";
            this.menuActionsOpenQueue.Size = new System.Drawing.Size(145, 22);
            this.menuActionsOpenQueue.Text = "Open Queue";
            this.menuActionsOpenQueue.Click += new System.EventHandler(this.action_OpenQueue);
            // 
            // menuActionsCloseQueue
            // 
            this.menuActionsCloseQueue.Name = "menuActionsCloseQueue";
            this.menuActionsCloseQueue.Size = new System.Drawing.Size(145, 22);
            this.menuActionsCloseQueue.Text = "Close Queue";
            this.menuActionsCloseQueue.Click += new System.EventHandler(this.action_CloseQueue);
            // 
            // menuActionsSeparator01
            // 
            this.menuActionsSeparator01.Name = "menuActionsSeparator01";
            this.menuActionsSeparator01.Size = new System.Drawing.Size(142, 6);
            // 
            // menuActionsRemoveDND
            // 
            this.menuActionsRemoveDND.Name = "menuActionsRemoveDND";
            this.menuActionsRemoveDND.Size = new System.Drawing.Size(145, 22);
            this.menuActionsRemoveDND.Text = "Remove DND";
            this.menuActionsRemoveDND.Click += new System.EventHandler(this.action_RemoveDND);
            // 
            // menuActionsSetDND
            // 
            this.menuActionsSetDND.Name = "menuActionsSetDND";
            this.menuActionsSetDND.Size = new System.Drawing.Size(145, 22);
            this.menuActionsSetDND.Text = "Set DND";
            this.menuActionsSetDND.Click += new System.EventHandler(this.action_SetDND);
            // 
            // menuActionsSeparator02
            // 
            this.menuActionsSeparator02.Name = "menuActionsSeparator02";
            this.menuActionsSeparator02.Size = new System.Drawing.Size(142, 6);
            // 
            // menuActionsRedirectCall
            // 
            this.menuActionsRedirectCall.Name = "menuActionsRedirectCall";
            this.menuActionsRedirectCall.Size = new System.Drawing.Size(145, 22);
            this.menuActionsRedirectCall.Text = "Redirect Call";
            this.menuActionsRedirectCall.Click += new System.EventHandler(this.action_RedirectCall);
            // 
            // menuActionsRemoveCall
            // 
            this.menuActionsRemoveCall.Name = "menuActionsRemoveCall";
            this.menuActionsRemoveCall.Size = new System.Drawing.Size(145, 22);
            this.menuActionsRemoveCall.Text = "Remove Call";
            this.menuActionsRemoveCall.Click += new System.EventHandler(this.action_RemoveCall);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewShowCallHistory,
            this.menuViewShowStatistics});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(44, 20);
            this.menuView.Text = "View";
            // 
            // menuViewShowCallHistory
            // 
            this.menuViewShowCallHistory.Name = "menuViewShowCallHistory";
            this.menuViewShowCallHistory.Size = new System.Drawing.Size(167, 22);
            this.menuViewShowCallHistory.Text = "Show Call History";
            this.menuViewShowCallHistory.Click += new System.EventHandler(this.action_ShowCallHistory);
            // 
            // menuViewShowStatistics
            // 
            this.menuViewShowStatistics.Checked = true;
            this.menuViewShowStatistics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewShowStatistics.Name = "menuViewShowStatistics";
            this.menuViewShowStatistics.Size = new System.Drawing.Size(167, 22);
            this.menuViewShowStatistics.Text = "Show Statistics";
            this.menuViewShowStatistics.Click += new System.EventHandler(this.action_ShowStatistics);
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
            this.menuHelpAbout.Click += new System.EventHandler(this.action_About);
            // 
            // contextMenuQueueControl
            // 
            this.contextMenuQueueControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuRemoveDND,
            this.contextMenuSetDND,
            this.contextMenuSeparator01,
            this.contextMenuOpenQueue,
            this.contextMenuCloseQueue});
            this.contextMenuQueueControl.Name = "contextMenuStrip";
            this.contextMenuQueueControl.Size = new System.Drawing.Size(146, 98);
            // 
            // contextMenuRemoveDND
            // 
            this.contextMenuRemoveDND.Name = "contextMenuRemoveDND";
            this.contextMenuRemoveDND.Size = new System.Drawing.Size(145, 22);
            this.contextMenuRemoveDND.Text = "Remove DND";
            this.contextMenuRemoveDND.Click += new System.EventHandler(this.context_RemoveDND);
            // 
            // contextMenuSetDND
            // 
            this.contextMenuSetDND.Name = "contextMenuSetDND";
            this.contextMenuSetDND.Size = new System.Drawing.Size(145, 22);
            this.contextMenuSetDND.Text = "Set DND";
            this.contextMenuSetDND.Click += new System.EventHandler(this.context_SetDND);
            // 
            // contextMenuSeparator01
            // 
            this.contextMenuSeparator01.Name = "contextMenuSeparator01";
            this.contextMenuSeparator01.Size = new System.Drawing.Size(142, 6);
            // 
            // contextMenuOpenQueue
            // 
            this.contextMenuOpenQueue.Name = "contextMenuOpenQueue";
            this.contextMenuOpenQueue.Size = new System.Drawing.Size(145, 22);
            this.contextMenuOpenQueue.Text = "Open Queue";
            this.contextMenuOpenQueue.Click += new System.EventHandler(this.action_OpenQueue);
            // 
            // contextMenuCloseQueue
            // 
            this.contextMenuCloseQueue.Name = "contextMenuCloseQueue";
            this.contextMenuCloseQueue.Size = new System.Drawing.Size(145, 22);
            this.contextMenuCloseQueue.Text = "Close Queue";
            this.contextMenuCloseQueue.Click += new System.EventHandler(this.context_CloseQueue);
            // 
            // contextMenuCallControl
            // 
            this.contextMenuCallControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuRedirectCall,
            this.contextMenuRemoveCall});
            this.contextMenuCallControl.Name = "contextMenuCallControl";
            this.contextMenuCallControl.Size = new System.Drawing.Size(141, 48);
            // 
            // contextMenuRedirectCall
            // 
            this.contextMenuRedirectCall.Name = "contextMenuRedirectCall";
            this.contextMenuRedirectCall.Size = new System.Drawing.Size(140, 22);
            this.contextMenuRedirectCall.Text = "Redirect Call";
            this.contextMenuRedirectCall.Click += new System.EventHandler(this.action_RedirectCall);
            // 
            // contextMenuRemoveCall
            // 
            this.contextMenuRemoveCall.Name = "contextMenuRemoveCall";
            this.contextMenuRemoveCall.Size = new System.Drawing.Size(140, 22);
            this.contextMenuRemoveCall.Text = "Remove Call";
            this.contextMenuRemoveCall.Click += new System.EventHandler(this.action_RemoveCall);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.toolStripContainer);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Main";
            this.Text = "Queue Monitor";
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanelStatistics.ResumeLayout(false);
            this.tableLayoutPanelStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewQueueTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewQueueNow)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuQueueControl.ResumeLayout(false);
            this.contextMenuCallControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridView dataGridViewQueueNow;
        private System.Windows.Forms.DataGridView dataGridViewQueueTotals;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatistics;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
        private System.Windows.Forms.ToolStripStatusLabel labelConnectionStatus;
        private System.Windows.Forms.ImageList smallImageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuQueueControl;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRemoveDND;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSetDND;
        private System.Windows.Forms.ToolStripMenuItem menuActions;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveDND;
        private System.Windows.Forms.ToolStripMenuItem menuActionsSetDND;
        private System.Windows.Forms.ToolStripMenuItem menuActionsOpenQueue;
        private System.Windows.Forms.ToolStripMenuItem menuActionsCloseQueue;
        private System.Windows.Forms.ToolStripSeparator menuActionsSeparator01;
        private System.Windows.Forms.ToolStripSeparator contextMenuSeparator01;
        private System.Windows.Forms.ToolStripMenuItem contextMenuOpenQueue;
        private System.Windows.Forms.ToolStripMenuItem contextMenuCloseQueue;
        private System.Windows.Forms.ToolStripMenuItem menuFileConnect;
        private System.Windows.Forms.ToolStripMenuItem menuFileDisconnect;
        private System.Windows.Forms.ToolStripSeparator menuFileSeparator01;
        private System.Windows.Forms.ContextMenuStrip contextMenuCallControl;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRedirectCall;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRemoveCall;
        private System.Windows.Forms.ToolStripSeparator menuActionsSeparator02;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRedirectCall;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRemoveCall;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewShowCallHistory;
        private System.Windows.Forms.ToolStripMenuItem menuViewShowStatistics;
        private System.Windows.Forms.ToolStripStatusLabel labelProgressStatus;
    }
}
