namespace jaltaRen.WinForms.Monitors {
    using Xceed.Grid;
    
    
    /// <summary>
    /// Monitor_VisualQ.
    /// </summary>
    public partial class Monitor_VisualQ : MonitorBase {
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_VisualQ));
            this.queuedCallsGridControl = new Xceed.Grid.GridControl();
            this.colQueue = new Xceed.Grid.DataBoundColumn();
            this.colQueueMediaServer = new Xceed.Grid.DataBoundColumn();
            this.colState = new Xceed.Grid.DataBoundColumn();
            this.colPosition = new Xceed.Grid.DataBoundColumn();
            this.colTimeOffered = new Xceed.Grid.DataBoundColumn();
            this.colTotalQueuedTime = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.DataBoundColumn();
            this.colQueueName = new Xceed.Grid.DataBoundColumn();
            this.colQueueDialable = new Xceed.Grid.DataBoundColumn();
            this.colTransferCount = new Xceed.Grid.DataBoundColumn();
            this.colOriginalTimeOffered = new Xceed.Grid.DataBoundColumn();
            this.colTotalTime = new Xceed.Grid.Column();
            this.colPriority = new Xceed.Grid.DataBoundColumn();
            this.colTimeAbandoned = new Xceed.Grid.DataBoundColumn();
            this.colTotalAbandonTime = new Xceed.Grid.Column();
            this.colLastCallbackTime = new Xceed.Grid.DataBoundColumn();
            this.colLastCallbackEmployee = new Xceed.Grid.DataBoundColumn();
            this.colTimeSinceLastCallback = new Xceed.Grid.Column();
            this.colFromAddress = new Xceed.Grid.DataBoundColumn();
            this.colDNISNumber = new Xceed.Grid.DataBoundColumn();
            this.colDNISName = new Xceed.Grid.DataBoundColumn();
            this.colCollectedDigits = new Xceed.Grid.DataBoundColumn();
            this.colCollectedInfo = new Xceed.Grid.DataBoundColumn();
            this.colHPiQ = new Xceed.Grid.DataBoundColumn();
            this.colIsCallback = new Xceed.Grid.DataBoundColumn();
            this.colTargetTimeForServiceLevel = new Xceed.Grid.DataBoundColumn();
            this.colServiceLevelCountDown = new Xceed.Grid.Column();
            this.colQueueReporting = new Xceed.Grid.DataBoundColumn();
            this.colQueueMediaServerType = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1Queue = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1QueueMediaServer = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1State = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Position = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TimeOffered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalQueuedTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1DN = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TransferCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1OriginalTimeOffered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Priority = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TimeAbandoned = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalAbandonTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastCallbackTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastCallbackEmployee = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TimeSinceLastCallback = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1FrommAddress = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1DNISNumber = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1DNISName = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1CollectedDigits = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1CollectedInfo = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HPiQ = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1IsCallback = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TargetTimeForServiceLevel = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1ServiceLevelCountDown = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1QueueReporting = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1QueueMediaServerType = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1Queue = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1QueueMediaServer = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1State = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Position = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TimeOffered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalQueuedTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1DN = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TransferCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1OriginalTimeOffered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Priority = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TimeAbandoned = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalAbandonTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastCallbackTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastCallbackEmployee = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TimeSinceLastCallback = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1FromAddress = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1DNISNumber = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1DNISName = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1CollectedDigits = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1CollectedInfo = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HPiQ = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1IsCallback = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TargetTimeForServiceLevel = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1ServiceLevelCountDown = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1QueueReporting = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1QueueMediaServerType = new Xceed.Grid.ColumnManagerCell();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.countLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dialableLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.popupMenu1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
            this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.abandonnedCallsGridControl = new Xceed.Grid.GridControl();
            this.colQueue1 = new Xceed.Grid.DataBoundColumn();
            this.colQueueMediaServer1 = new Xceed.Grid.DataBoundColumn();
            this.colFromAddress1 = new Xceed.Grid.DataBoundColumn();
            this.colState1 = new Xceed.Grid.DataBoundColumn();
            this.colPosition1 = new Xceed.Grid.DataBoundColumn();
            this.colTimeOffered1 = new Xceed.Grid.DataBoundColumn();
            this.colTotalQueuedTime1 = new Xceed.Grid.Column();
            this.colDN1 = new Xceed.Grid.DataBoundColumn();
            this.colName1 = new Xceed.Grid.DataBoundColumn();
            this.colQueueName1 = new Xceed.Grid.DataBoundColumn();
            this.colQueueDialable1 = new Xceed.Grid.DataBoundColumn();
            this.colTransferCount1 = new Xceed.Grid.DataBoundColumn();
            this.colOriginalTimeOffered1 = new Xceed.Grid.DataBoundColumn();
            this.colTotalTime1 = new Xceed.Grid.Column();
            this.colPriority1 = new Xceed.Grid.DataBoundColumn();
            this.colTimeAbandoned1 = new Xceed.Grid.DataBoundColumn();
            this.colTotalAbandonTime1 = new Xceed.Grid.Column();
            this.colLastCallbackTime1 = new Xceed.Grid.DataBoundColumn();
            this.colLastCallbackEmployee1 = new Xceed.Grid.DataBoundColumn();
            this.colTimeSinceLastCallback1 = new Xceed.Grid.Column();
            this.colDNISNumber1 = new Xceed.Grid.DataBoundColumn();
            this.colDNISName1 = new Xceed.Grid.DataBoundColumn();
            this.colCollectedDigits1 = new Xceed.Grid.DataBoundColumn();
            this.colCollectedInfo1 = new Xceed.Grid.DataBoundColumn();
            this.colHPiQ1 = new Xceed.Grid.DataBoundColumn();
            this.colIsCallback1 = new Xceed.Grid.DataBoundColumn();
            this.colTargetTimeForServiceLevel1 = new Xceed.Grid.DataBoundColumn();
            this.colServiceLevelCountDown1 = new Xceed.Grid.Column();
            this.colQueueReporting1 = new Xceed.Grid.DataBoundColumn();
            this.colQueueMediaServerType1 = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2Queue = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2QueueMediaServer = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2FromAddress = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2State = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Position = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TimeOffered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TotalQueuedTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2DN = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TransferCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2OriginalTimeOffered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TotalTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Priority = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TimeAbandoned = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TotalAbandonTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2LastCallbackTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2LastCallbackEmployee = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TimeSinceLastCallback = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2IsCallback = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2TargetTimeForServiceLevel = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ServiceLevelCountDown = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2QueueReporting = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2QueueMediaServerType = new Xceed.Grid.DataCell();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2Queue = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2QueueMediaServer = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2FromAddress = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2State = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Position = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TimeOffered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TotalQueuedTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2DN = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TransferCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2OriginalTimeOffered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TotalTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Priority = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TimeAbandoned = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TotalAbandonTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2LastCallbackTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2LastCallbackEmployee = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TimeSinceLastCallback = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2IsCallback = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2TargetTimeForServiceLevel = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ServiceLevelCountDown = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2QueueReporting = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2QueueMediaServerType = new Xceed.Grid.ColumnManagerCell();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.celldataRowTemplate2DNISNumber = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2DNISName = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2CollectedDigits = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2CollectedInfo = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HPiQ = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow2DNISNumber = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2DNISName = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2CollectedDigits = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2CollectedInfo = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HPiQ = new Xceed.Grid.ColumnManagerCell();
            this.cell = new Xceed.Grid.DataCell();
            ((System.ComponentModel.ISupportInitialize)(this.queuedCallsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abandonnedCallsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoDisplayControl
            // 
            this.infoDisplayControl.Size = new System.Drawing.Size(844, 22);
            // 
            // queuedCallsGridControl
            // 
            // 
            // queuedCallsGridControl.ColumnManagerRow
            // 
            this.queuedCallsGridControl.Columns.Add(this.colQueue);
            this.queuedCallsGridControl.Columns.Add(this.colQueueMediaServer);
            this.queuedCallsGridControl.Columns.Add(this.colState);
            this.queuedCallsGridControl.Columns.Add(this.colPosition);
            this.queuedCallsGridControl.Columns.Add(this.colQueueMediaServerType);
            this.queuedCallsGridControl.Columns.Add(this.colTimeOffered);
            this.queuedCallsGridControl.Columns.Add(this.colTotalQueuedTime);
            this.queuedCallsGridControl.Columns.Add(this.colName);
            this.queuedCallsGridControl.Columns.Add(this.colQueueName);
            this.queuedCallsGridControl.Columns.Add(this.colQueueDialable);
            this.queuedCallsGridControl.Columns.Add(this.colTransferCount);
            this.queuedCallsGridControl.Columns.Add(this.colOriginalTimeOffered);
            this.queuedCallsGridControl.Columns.Add(this.colTotalTime);
            this.queuedCallsGridControl.Columns.Add(this.colPriority);
            this.queuedCallsGridControl.Columns.Add(this.colTimeAbandoned);
            this.queuedCallsGridControl.Columns.Add(this.colTotalAbandonTime);
            this.queuedCallsGridControl.Columns.Add(this.colLastCallbackTime);
            this.queuedCallsGridControl.Columns.Add(this.colLastCallbackEmployee);
            this.queuedCallsGridControl.Columns.Add(this.colTimeSinceLastCallback);
            this.queuedCallsGridControl.Columns.Add(this.colFromAddress);
            this.queuedCallsGridControl.Columns.Add(this.colDNISNumber);
            this.queuedCallsGridControl.Columns.Add(this.colDNISName);
            this.queuedCallsGridControl.Columns.Add(this.colCollectedDigits);
            this.queuedCallsGridControl.Columns.Add(this.colCollectedInfo);
            this.queuedCallsGridControl.Columns.Add(this.colHPiQ);
            this.queuedCallsGridControl.Columns.Add(this.colIsCallback);
            this.queuedCallsGridControl.Columns.Add(this.colTargetTimeForServiceLevel);
            this.queuedCallsGridControl.Columns.Add(this.colServiceLevelCountDown);
            this.queuedCallsGridControl.Columns.Add(this.colQueueReporting);
            this.queuedCallsGridControl.DataRowTemplate = this.dataRowTemplate1;
            this.queuedCallsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queuedCallsGridControl.FixedHeaderRows.Add(this.groupByRow1);
            this.queuedCallsGridControl.FixedHeaderRows.Add(this.columnManagerRow1);
            this.queuedCallsGridControl.InactiveSelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.queuedCallsGridControl.Location = new System.Drawing.Point(0, 20);
            this.queuedCallsGridControl.Name = "queuedCallsGridControl";
            this.queuedCallsGridControl.ReadOnly = true;
            this.queuedCallsGridControl.SelectionBackColor = System.Drawing.Color.Transparent;
            this.queuedCallsGridControl.SelectionForeColor = System.Drawing.Color.Transparent;
            this.queuedCallsGridControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.queuedCallsGridControl.Size = new System.Drawing.Size(844, 119);
            this.queuedCallsGridControl.TabIndex = 0;
            this.queuedCallsGridControl.KeyUp += gridControl1_KeyUp;
            // 
            // colPosition
            // 
            this.colPosition.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colPosition.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.PositionNumber;
            this.colPosition.VisibleIndex = 1;
            this.colPosition.Width = 25;
            this.colPosition.Initialize("Position");
            // 
            // colQueueMediaServerType
            // 
            this.colQueueMediaServerType.Title = "QueueMediaServerType";
            this.colQueueMediaServerType.VisibleIndex = 2;
            this.colQueueMediaServerType.Width = 45;
            this.colQueueMediaServerType.Initialize("QueueMediaServerType");
            // 
            // colQueueName
            // 
            this.colQueueName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueName.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.QueueName1;
            this.colQueueName.VisibleIndex = 3;
            this.colQueueName.Width = 103;
            this.colQueueName.Initialize("QueueName");
            // 
            // colQueueDialable
            // 
            this.colQueueDialable.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueDialable.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.QueueDialable1;
            this.colQueueDialable.VisibleIndex = 4;
            this.colQueueDialable.Visible = false;
            this.colQueueDialable.Width = 103;
            this.colQueueDialable.Initialize("QueueDialable");
            // 
            // colPriority
            // 
            this.colPriority.SortDirection = Xceed.Grid.SortDirection.None;
            this.colPriority.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.Priority;
            this.colPriority.VisibleIndex = 5;
            this.colPriority.Width = 45;
            this.colPriority.Initialize("Priority");
            // 
            // colTotalQueuedTime
            // 
            this.colTotalQueuedTime.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTotalQueuedTime.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalQueuedTime_Full;
            this.colTotalQueuedTime.VisibleIndex = 6;
            this.colTotalQueuedTime.Width = 99;
            this.colTotalQueuedTime.Initialize("TotalQueuedTime", typeof(System.DateTime));
            // 
            // colOriginalTimeOffered
            // 
            this.colOriginalTimeOffered.FormatSpecifier = "g";
            this.colOriginalTimeOffered.SortDirection = Xceed.Grid.SortDirection.None;
            this.colOriginalTimeOffered.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.OriginalTimeOffered_Full;
            this.colOriginalTimeOffered.VisibleIndex = 7;
            this.colOriginalTimeOffered.Width = 84;
            this.colOriginalTimeOffered.Initialize("OriginalTimeOffered");
            // 
            // colTotalTime
            // 
            this.colTotalTime.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTotalTime.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalTime_Full;
            this.colTotalTime.VisibleIndex = 8;
            this.colTotalTime.Width = 69;
            this.colTotalTime.Initialize("TotalTime", typeof(System.DateTime));
            // 
            // colTransferCount
            // 
            this.colTransferCount.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTransferCount.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TransferCount;
            this.colTransferCount.VisibleIndex = 9;
            this.colTransferCount.Width = 71;
            this.colTransferCount.Initialize("TransferCount");
            // 
            // colFromAddress
            // 
            this.colFromAddress.SortDirection = Xceed.Grid.SortDirection.None;
            this.colFromAddress.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ContactId;
            this.colFromAddress.VisibleIndex = 10;
            this.colFromAddress.Width = 45;
            this.colFromAddress.Initialize("Dialable");
            // 
            // colCollectedDigits
            // 
            this.colCollectedDigits.SortDirection = Xceed.Grid.SortDirection.None;
            this.colCollectedDigits.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.Subject;
            this.colCollectedDigits.VisibleIndex = 11;
            this.colCollectedDigits.Width = 140;
            this.colCollectedDigits.Initialize("CollectedDigits");
            // 
            // colIsCallback
            // 
            this.colIsCallback.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.IsCallback;
            this.colIsCallback.VisibleIndex = 12;
            this.colIsCallback.Initialize("IsCallback");
            // 
            // colServiceLevelCountDown
            // 
            this.colServiceLevelCountDown.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ServiceLevelCountDown_Full;
            this.colServiceLevelCountDown.VisibleIndex = 13;
            this.colServiceLevelCountDown.Initialize("ServiceLevelCountDown", typeof(System.DateTime));
            // 
            // colName
            // 
            this.colName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colName.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ContactName;
            this.colName.VisibleIndex = 14;
            this.colName.Width = 103;
            this.colName.Initialize("Name");
            // 
            // colTimeOffered
            // 
            this.colTimeOffered.FormatSpecifier = "g";
            this.colTimeOffered.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTimeOffered.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TimeOffered_Full;
            this.colTimeOffered.VisibleIndex = 15;
            this.colTimeOffered.Width = 97;
            this.colTimeOffered.Initialize("TimeOffered");
            // 
            // colDNISNumber
            // 
            this.colDNISNumber.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDNISNumber.Title = "To Address";
            this.colDNISNumber.VisibleIndex = 16;
            this.colDNISNumber.Width = 84;
            this.colDNISNumber.Initialize("DNISNumber");
            // 
            // colDNISName
            // 
            this.colDNISName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDNISName.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ToName;
            this.colDNISName.VisibleIndex = 17;
            this.colDNISName.Width = 140;
            this.colDNISName.Initialize("DNISName");
            // 
            // colCollectedInfo
            // 
            this.colCollectedInfo.SortDirection = Xceed.Grid.SortDirection.None;
            this.colCollectedInfo.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.CollectedInfo;
            this.colCollectedInfo.VisibleIndex = 18;
            this.colCollectedInfo.Width = 140;
            this.colCollectedInfo.Initialize("CollectedInfo");
            // 
            // colHPiQ
            // 
            this.colHPiQ.SortDirection = Xceed.Grid.SortDirection.None;
            this.colHPiQ.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.HoldPositionInQueueRes;
            this.colHPiQ.VisibleIndex = 23;
            this.colHPiQ.Width = 140;
            this.colHPiQ.Initialize("IsHPiQ");
            // 
            // colQueueReporting
            // 
            this.colQueueReporting.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.QueueReporting1;
            this.colQueueReporting.VisibleIndex = 19;
            this.colQueueReporting.Visible = false;
            this.colQueueReporting.Initialize("QueueReporting");
            // 
            // colQueue
            // 
            this.colQueue.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueue.Title = "Queue";
            this.colQueue.Visible = false;
            this.colQueue.VisibleIndex = 1;
            this.colQueue.Initialize("QueueId");
            // 
            // colQueueMediaServer
            // 
            this.colQueueMediaServer.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueMediaServer.Title = "Queue media server";
            this.colQueueMediaServer.Visible = false;
            this.colQueueMediaServer.VisibleIndex = 12;
            this.colQueueMediaServer.Initialize("QueueMediaServerId");
            // 
            // colState
            // 
            this.colState.SortDirection = Xceed.Grid.SortDirection.None;
            this.colState.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.State;
            this.colState.Visible = false;
            this.colState.VisibleIndex = 12;
            this.colState.Width = 73;
            this.colState.Initialize("State");
            // 
            // colTimeAbandoned
            // 
            this.colTimeAbandoned.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TimeAbandoned;
            this.colTimeAbandoned.Visible = false;
            this.colTimeAbandoned.VisibleIndex = 13;
            this.colTimeAbandoned.Initialize("TimeAbandoned");
            // 
            // colTotalAbandonTime
            // 
            this.colTotalAbandonTime.Title = "Total Abandon Time";
            this.colTotalAbandonTime.Visible = false;
            this.colTotalAbandonTime.VisibleIndex = 14;
            this.colTotalAbandonTime.Initialize("TotalAbandonTime", typeof(System.TimeSpan));
            // 
            // colLastCallbackTime
            // 
            this.colLastCallbackTime.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.LastCallbackTime;
            this.colLastCallbackTime.Visible = false;
            this.colLastCallbackTime.VisibleIndex = 15;
            this.colLastCallbackTime.Initialize("LastCallbackTime");
            // 
            // colLastCallbackEmployee
            // 
            this.colLastCallbackEmployee.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.LastCallbackEmployee;
            this.colLastCallbackEmployee.Visible = false;
            this.colLastCallbackEmployee.VisibleIndex = 16;
            this.colLastCallbackEmployee.Initialize("LastCallbackEmployee");
            // 
            // colTimeSinceLastCallback
            // 
            this.colTimeSinceLastCallback.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TimeSinceLastCallback_Full;
            this.colTimeSinceLastCallback.Visible = false;
            this.colTimeSinceLastCallback.VisibleIndex = 17;
            this.colTimeSinceLastCallback.Initialize("TimeSinceLastCallback", typeof(System.TimeSpan));
            // 
            // colTargetTimeForServiceLevel
            // 
            this.colTargetTimeForServiceLevel.Title = "Target Time For Service Level";
            this.colTargetTimeForServiceLevel.VisibleIndex = 22;
            this.colTargetTimeForServiceLevel.Visible = false;
            this.colTargetTimeForServiceLevel.Initialize("TargetTimeForServiceLevel");
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Queue);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1QueueMediaServer);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1State);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Position);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1QueueMediaServerType);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TimeOffered);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalQueuedTime);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DN);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Name);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TransferCount);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1OriginalTimeOffered);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalTime);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Priority);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TimeAbandoned);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalAbandonTime);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1LastCallbackTime);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1LastCallbackEmployee);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TimeSinceLastCallback);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1FrommAddress);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DNISNumber);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DNISName);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1CollectedDigits);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1CollectedInfo);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HPiQ);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1IsCallback);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TargetTimeForServiceLevel);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ServiceLevelCountDown);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1QueueReporting);
            this.dataRowTemplate1.CellValueChanged += this.OnCellValueChanged;
            // 
            // celldataRowTemplate1Queue
            // 
            this.celldataRowTemplate1Queue.Initialize("QueueId");
            // 
            // celldataRowTemplate1QueueMediaServer
            // 
            this.celldataRowTemplate1QueueMediaServer.Initialize("QueueMediaServerId");
            // 
            // celldataRowTemplate1State
            // 
            this.celldataRowTemplate1State.Initialize("State");
            // 
            // celldataRowTemplate1Position
            // 
            this.celldataRowTemplate1Position.Initialize("Position");
            // 
            // celldataRowTemplate1TimeOffered
            // 
            this.celldataRowTemplate1TimeOffered.Initialize("TimeOffered");
            // 
            // celldataRowTemplate1TotalQueuedTime
            // 
            this.celldataRowTemplate1TotalQueuedTime.Initialize("TotalQueuedTime");
            // 
            // celldataRowTemplate1DN
            // 
            this.celldataRowTemplate1DN.Initialize("Dialable");
            // 
            // celldataRowTemplate1Name
            // 
            this.celldataRowTemplate1Name.Initialize("Name");
            // 
            // celldataRowTemplate1TransferCount
            // 
            this.celldataRowTemplate1TransferCount.Initialize("TransferCount");
            // 
            // celldataRowTemplate1OriginalTimeOffered
            // 
            this.celldataRowTemplate1OriginalTimeOffered.Initialize("OriginalTimeOffered");
            // 
            // celldataRowTemplate1TotalTime
            // 
            this.celldataRowTemplate1TotalTime.Initialize("TotalTime");
            // 
            // celldataRowTemplate1Priority
            // 
            this.celldataRowTemplate1Priority.Initialize("Priority");
            // 
            // celldataRowTemplate1TimeAbandoned
            // 
            this.celldataRowTemplate1TimeAbandoned.Initialize("TimeAbandoned");
            // 
            // celldataRowTemplate1TotalAbandonTime
            // 
            this.celldataRowTemplate1TotalAbandonTime.Initialize("TotalAbandonTime");
            // 
            // celldataRowTemplate1LastCallbackTime
            // 
            this.celldataRowTemplate1LastCallbackTime.Initialize("LastCallbackTime");
            // 
            // celldataRowTemplate1LastCallbackEmployee
            // 
            this.celldataRowTemplate1LastCallbackEmployee.Initialize("LastCallbackEmployee");
            // 
            // celldataRowTemplate1TimeSinceLastCallback
            // 
            this.celldataRowTemplate1TimeSinceLastCallback.Initialize("TimeSinceLastCallback");
            // 
            // celldataRowTemplate1FrommAddress
            // 
            this.celldataRowTemplate1FrommAddress.Initialize("Dialable");
            // 
            // celldataRowTemplate1DNISNumber
            // 
            this.celldataRowTemplate1DNISNumber.Initialize("DNISNumber");
            // 
            // celldataRowTemplate1DNISName
            // 
            this.celldataRowTemplate1DNISName.Initialize("DNISName");
            // 
            // celldataRowTemplate1CollectedDigits
            // 
            this.celldataRowTemplate1CollectedDigits.Initialize("CollectedDigits");
            // 
            // celldataRowTemplate1CollectedInfo
            // 
            this.celldataRowTemplate1CollectedInfo.Initialize("CollectedInfo");
            // 
            // celldataRowTemplate1HPiQ
            // 
            this.celldataRowTemplate1HPiQ.Initialize("IsHPiQ");
            // 
            // celldataRowTemplate1IsCallback
            // 
            this.celldataRowTemplate1IsCallback.Initialize("IsCallback");
            // 
            // celldataRowTemplate1TargetTimeForServiceLevel
            // 
            this.celldataRowTemplate1TargetTimeForServiceLevel.Initialize("TargetTimeForServiceLevel");
            // 
            // celldataRowTemplate1ServiceLevelCountDown
            // 
            this.celldataRowTemplate1ServiceLevelCountDown.Initialize("ServiceLevelCountDown");
            // 
            // celldataRowTemplate1QueueReporting
            // 
            this.celldataRowTemplate1QueueReporting.Initialize("QueueReporting");
            // 
            // celldataRowTemplate1QueueMediaServerType
            // 
            this.celldataRowTemplate1QueueMediaServerType.Initialize("QueueMediaServerType");
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            this.groupByRow1.NoGroupText = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.NoGroupText;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowSort = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Queue);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1QueueMediaServer);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1State);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Position);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1QueueMediaServerType);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TimeOffered);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalQueuedTime);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DN);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Name);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TransferCount);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1OriginalTimeOffered);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalTime);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Priority);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TimeAbandoned);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalAbandonTime);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1LastCallbackTime);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1LastCallbackEmployee);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TimeSinceLastCallback);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1FromAddress);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DNISNumber);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DNISName);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1CollectedDigits);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1CollectedInfo);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HPiQ);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1IsCallback);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TargetTimeForServiceLevel);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ServiceLevelCountDown);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1QueueReporting);
            // 
            // cellcolumnManagerRow1Queue
            // 
            this.cellcolumnManagerRow1Queue.Initialize("QueueId");
            // 
            // cellcolumnManagerRow1QueueMediaServer
            // 
            this.cellcolumnManagerRow1QueueMediaServer.Initialize("QueueMediaServerId");
            // 
            // cellcolumnManagerRow1State
            // 
            this.cellcolumnManagerRow1State.Initialize("State");
            // 
            // cellcolumnManagerRow1Position
            // 
            this.cellcolumnManagerRow1Position.Initialize("Position");
            // 
            // cellcolumnManagerRow1QueueMediaServerType
            // 
            this.cellcolumnManagerRow1QueueMediaServerType.Initialize("QueueMediaServerType");
            // 
            // cellcolumnManagerRow1TimeOffered
            // 
            this.cellcolumnManagerRow1TimeOffered.Initialize("TimeOffered");
            // 
            // cellcolumnManagerRow1TotalQueuedTime
            // 
            this.cellcolumnManagerRow1TotalQueuedTime.Initialize("TotalQueuedTime");
            // 
            // cellcolumnManagerRow1DN
            // 
            this.cellcolumnManagerRow1DN.Initialize("Dialable");
            // 
            // cellcolumnManagerRow1Name
            // 
            this.cellcolumnManagerRow1Name.Initialize("Name");
            // 
            // cellcolumnManagerRow1TransferCount
            // 
            this.cellcolumnManagerRow1TransferCount.Initialize("TransferCount");
            // 
            // cellcolumnManagerRow1OriginalTimeOffered
            // 
            this.cellcolumnManagerRow1OriginalTimeOffered.Initialize("OriginalTimeOffered");
            // 
            // cellcolumnManagerRow1TotalTime
            // 
            this.cellcolumnManagerRow1TotalTime.Initialize("TotalTime");
            // 
            // cellcolumnManagerRow1Priority
            // 
            this.cellcolumnManagerRow1Priority.Initialize("Priority");
            // 
            // cellcolumnManagerRow1TimeAbandoned
            // 
            this.cellcolumnManagerRow1TimeAbandoned.Initialize("TimeAbandoned");
            // 
            // cellcolumnManagerRow1TotalAbandonTime
            // 
            this.cellcolumnManagerRow1TotalAbandonTime.Initialize("TotalAbandonTime");
            // 
            // cellcolumnManagerRow1LastCallbackTime
            // 
            this.cellcolumnManagerRow1LastCallbackTime.Initialize("LastCallbackTime");
            // 
            // cellcolumnManagerRow1LastCallbackEmployee
            // 
            this.cellcolumnManagerRow1LastCallbackEmployee.Initialize("LastCallbackEmployee");
            // 
            // cellcolumnManagerRow1TimeSinceLastCallback
            // 
            this.cellcolumnManagerRow1TimeSinceLastCallback.Initialize("TimeSinceLastCallback");
            // 
            // cellcolumnManagerRow1FromAddress
            // 
            this.cellcolumnManagerRow1FromAddress.Initialize("Dialable");
            // 
            // cellcolumnManagerRow1DNISNumber
            // 
            this.cellcolumnManagerRow1DNISNumber.Initialize("DNISNumber");
            // 
            // cellcolumnManagerRow1DNISName
            // 
            this.cellcolumnManagerRow1DNISName.Initialize("DNISName");
            // 
            // cellcolumnManagerRow1CollectedDigits
            // 
            this.cellcolumnManagerRow1CollectedDigits.Initialize("CollectedDigits");
            // 
            // cellcolumnManagerRow1CollectedInfo
            // 
            this.cellcolumnManagerRow1CollectedInfo.Initialize("CollectedInfo");
            // 
            // cellcolumnManagerRow1HPiQ
            // 
            this.cellcolumnManagerRow1HPiQ.Initialize("IsHPiQ");
            // 
            // cellcolumnManagerRow1IsCallback
            // 
            this.cellcolumnManagerRow1IsCallback.Initialize("IsCallback");
            // 
            // cellcolumnManagerRow1TargetTimeForServiceLevel
            // 
            this.cellcolumnManagerRow1TargetTimeForServiceLevel.Initialize("TargetTimeForServiceLevel");
            // 
            // cellcolumnManagerRow1ServiceLevelCountDown
            // 
            this.cellcolumnManagerRow1ServiceLevelCountDown.Initialize("ServiceLevelCountDown");
            // 
            // cellcolumnManagerRow1QueueReporting
            // 
            this.cellcolumnManagerRow1QueueReporting.Initialize("QueueReporting");
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream"));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "");
            this.iconImageList.Images.SetKeyName(1, "");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.countLabel,
            this.dialableLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 445);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(844, 24);
            this.statusStrip1.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(43, 19);
            this.statusLabel.Text = "Ready";
            // 
            // countLabel
            // 
            this.countLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(94, 19);
            this.countLabel.Text = string.Format(global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources.ContactsInQueue, 0);
            // 
            // dialableLabel
            // 
            this.dialableLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.dialableLabel.Name = "dialableLabel";
            this.dialableLabel.Size = new System.Drawing.Size(80, 19);
            this.dialableLabel.Text = "Dialable 1080";
            // 
            // popupMenu1
            // 
            this.popupMenu1.ParentBarItem = this.parentBarItem1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 22);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.queuedCallsGridControl);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1MinSize = 20;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 20;
            this.splitContainer1.Size = new System.Drawing.Size(844, 423);
            this.splitContainer1.SplitterDistance = 139;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.SplitterMoved += this.OnSplitterMoved;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(844, 20);
            this.panel2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources.QueuedMedia;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.abandonnedCallsGridControl);
            this.splitContainer2.Panel1.Controls.Add(this.panel3);
            this.splitContainer2.Panel1.SizeChanged += this.CallbackSizeChanged;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel4);
            this.splitContainer2.Size = new System.Drawing.Size(844, 280);
            this.splitContainer2.SplitterDistance = 134;
            this.splitContainer2.TabIndex = 1;
            // 
            // abandonnedCallsGridControl
            // 
            this.abandonnedCallsGridControl.AllowCellNavigation = false;
            // 
            // abandonnedCallsGridControl.ColumnManagerRow
            // 
            this.abandonnedCallsGridControl.Columns.Add(this.colQueue1);
            this.abandonnedCallsGridControl.Columns.Add(this.colQueueMediaServer1);
            this.abandonnedCallsGridControl.Columns.Add(this.colFromAddress1);
            this.abandonnedCallsGridControl.Columns.Add(this.colState1);
            this.abandonnedCallsGridControl.Columns.Add(this.colPosition1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTimeOffered1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTotalQueuedTime1);
            this.abandonnedCallsGridControl.Columns.Add(this.colDN1);
            this.abandonnedCallsGridControl.Columns.Add(this.colName1);
            this.abandonnedCallsGridControl.Columns.Add(this.colQueueName1);
            this.abandonnedCallsGridControl.Columns.Add(this.colQueueDialable1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTransferCount1);
            this.abandonnedCallsGridControl.Columns.Add(this.colOriginalTimeOffered1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTotalTime1);
            this.abandonnedCallsGridControl.Columns.Add(this.colPriority1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTimeAbandoned1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTotalAbandonTime1);
            this.abandonnedCallsGridControl.Columns.Add(this.colLastCallbackTime1);
            this.abandonnedCallsGridControl.Columns.Add(this.colLastCallbackEmployee1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTimeSinceLastCallback1);
            this.abandonnedCallsGridControl.Columns.Add(this.colDNISNumber1);
            this.abandonnedCallsGridControl.Columns.Add(this.colDNISName1);
            this.abandonnedCallsGridControl.Columns.Add(this.colCollectedDigits1);
            this.abandonnedCallsGridControl.Columns.Add(this.colCollectedInfo1);
            this.abandonnedCallsGridControl.Columns.Add(this.colHPiQ1);
            this.abandonnedCallsGridControl.Columns.Add(this.colIsCallback1);
            this.abandonnedCallsGridControl.Columns.Add(this.colTargetTimeForServiceLevel1);
            this.abandonnedCallsGridControl.Columns.Add(this.colServiceLevelCountDown1);
            this.abandonnedCallsGridControl.Columns.Add(this.colQueueReporting1);
            this.abandonnedCallsGridControl.Columns.Add(this.colQueueMediaServerType1);
            this.abandonnedCallsGridControl.DataRowTemplate = this.dataRowTemplate2;
            this.abandonnedCallsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.abandonnedCallsGridControl.FixedHeaderRows.Add(this.groupByRow2);
            this.abandonnedCallsGridControl.FixedHeaderRows.Add(this.columnManagerRow2);
            this.abandonnedCallsGridControl.Location = new System.Drawing.Point(0, 20);
            this.abandonnedCallsGridControl.Name = "abandonnedCallsGridControl";
            this.abandonnedCallsGridControl.ReadOnly = true;
            this.abandonnedCallsGridControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.abandonnedCallsGridControl.SelectionVisualStyle.OverrideUIStyle = false;
            this.abandonnedCallsGridControl.Size = new System.Drawing.Size(844, 114);
            this.abandonnedCallsGridControl.TabIndex = 0;
            // 
            // colQueue1
            // 
            this.colQueue1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueue1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.Queue;
            this.colQueue1.Visible = false;
            this.colQueue1.VisibleIndex = 15;
            this.colQueue1.Width = 88;
            this.colQueue1.Initialize("QueueId");
            // 
            // colQueueMediaServer1
            // 
            this.colQueueMediaServer1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueMediaServer1.Title = "Queue media server";
            this.colQueueMediaServer1.Visible = false;
            this.colQueueMediaServer1.VisibleIndex = 15;
            this.colQueueMediaServer1.Width = 88;
            this.colQueueMediaServer1.Initialize("QueueMediaServerId");
            // 
            // colFromAddress1
            // 
            this.colFromAddress1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colFromAddress1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.FromAddress;
            this.colFromAddress1.VisibleIndex = 13;
            this.colFromAddress1.Width = 45;
            this.colFromAddress1.Initialize("Dialable");
            // 
            // colState1
            // 
            this.colState1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colState1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.State;
            this.colState1.Visible = false;
            this.colState1.VisibleIndex = 19;
            this.colState1.Initialize("State");
            // 
            // colPosition1
            // 
            this.colPosition1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colPosition1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.Position;
            this.colPosition1.Visible = false;
            this.colPosition1.VisibleIndex = 17;
            this.colPosition1.Width = 39;
            this.colPosition1.Initialize("Position");
            // 
            // colTimeOffered1
            // 
            this.colTimeOffered1.FormatSpecifier = "g";
            this.colTimeOffered1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTimeOffered1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TimeOffered_Full;
            this.colTimeOffered1.VisibleIndex = 7;
            this.colTimeOffered1.Width = 140;
            this.colTimeOffered1.Initialize("TimeOffered");
            // 
            // colTotalQueuedTime1
            // 
            this.colTotalQueuedTime1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTotalQueuedTime1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalQueuedTime_Full;
            this.colTotalQueuedTime1.VisibleIndex = 8;
            this.colTotalQueuedTime1.Width = 99;
            this.colTotalQueuedTime1.Initialize("TotalQueuedTime", typeof(System.TimeSpan));
            // 
            // colDN1
            // 
            this.colDN1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDN1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ContactId;
            this.colDN1.VisibleIndex = 0;
            this.colDN1.Width = 84;
            this.colDN1.Initialize("Dialable");
            // 
            // colName1
            // 
            this.colName1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colName1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ContactName;
            this.colName1.VisibleIndex = 1;
            this.colName1.Width = 103;
            this.colName1.Initialize("Name");
            // 
            // colQueueName1
            // 
            this.colQueueName1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueName1.Title = "QueueName";
            this.colQueueName1.VisibleIndex = 1;
            this.colQueueName1.Width = 103;
            this.colQueueName1.Initialize("QueueName");
            // 
            // colQueueDialable1
            // 
            this.colQueueDialable1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueDialable1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.QueueDialable1;
            this.colQueueDialable1.VisibleIndex = 1;
            this.colQueueDialable1.Width = 103;
            this.colQueueDialable1.Initialize("QueueDialable");
            // 
            // colTransferCount1
            // 
            this.colTransferCount1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTransferCount1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TransferCount;
            this.colTransferCount1.VisibleIndex = 11;
            this.colTransferCount1.Width = 71;
            this.colTransferCount1.Initialize("TransferCount");
            // 
            // colOriginalTimeOffered1
            // 
            this.colOriginalTimeOffered1.FormatSpecifier = "g";
            this.colOriginalTimeOffered1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colOriginalTimeOffered1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.OriginalTimeOffered_Full;
            this.colOriginalTimeOffered1.VisibleIndex = 9;
            this.colOriginalTimeOffered1.Width = 140;
            this.colOriginalTimeOffered1.Initialize("OriginalTimeOffered");
            // 
            // colTotalTime1
            // 
            this.colTotalTime1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTotalTime1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalTime_Full;
            this.colTotalTime1.VisibleIndex = 10;
            this.colTotalTime1.Width = 86;
            this.colTotalTime1.Initialize("TotalTime", typeof(System.TimeSpan));
            // 
            // colPriority1
            // 
            this.colPriority1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colPriority1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.Priority;
            this.colPriority1.Visible = false;
            this.colPriority1.VisibleIndex = 20;
            this.colPriority1.Width = 45;
            this.colPriority1.Initialize("Priority");
            // 
            // colTimeAbandoned1
            // 
            this.colTimeAbandoned1.FormatSpecifier = "g";
            this.colTimeAbandoned1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTimeAbandoned1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TimeAbandoned;
            this.colTimeAbandoned1.VisibleIndex = 2;
            this.colTimeAbandoned1.Width = 123;
            this.colTimeAbandoned1.Initialize("TimeAbandoned");
            // 
            // colTotalAbandonTime1
            // 
            this.colTotalAbandonTime1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTotalAbandonTime1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalAbandonTime;
            this.colTotalAbandonTime1.VisibleIndex = 3;
            this.colTotalAbandonTime1.Width = 130;
            this.colTotalAbandonTime1.Initialize("TotalAbandonTime", typeof(System.TimeSpan));
            // 
            // colLastCallbackTime1
            // 
            this.colLastCallbackTime1.FormatSpecifier = "g";
            this.colLastCallbackTime1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colLastCallbackTime1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.LastCallbackTime;
            this.colLastCallbackTime1.VisibleIndex = 5;
            this.colLastCallbackTime1.Width = 113;
            this.colLastCallbackTime1.Initialize("LastCallbackTime");
            // 
            // colLastCallbackEmployee1
            // 
            this.colLastCallbackEmployee1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colLastCallbackEmployee1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.LastCallbackEmployee;
            this.colLastCallbackEmployee1.VisibleIndex = 4;
            this.colLastCallbackEmployee1.Width = 135;
            this.colLastCallbackEmployee1.Initialize("LastCallbackEmployee");
            // 
            // colTimeSinceLastCallback1
            // 
            this.colTimeSinceLastCallback1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTimeSinceLastCallback1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TimeSinceLastCallback;
            this.colTimeSinceLastCallback1.VisibleIndex = 6;
            this.colTimeSinceLastCallback1.Initialize("TimeSinceLastCallback", typeof(System.TimeSpan));
            // 
            // colDNISNumber1
            // 
            this.colDNISNumber1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDNISNumber1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.DNISNumber;
            this.colDNISNumber1.Visible = false;
            this.colDNISNumber1.VisibleIndex = 12;
            this.colDNISNumber1.Width = 84;
            this.colDNISNumber1.Initialize("DNISNumber");
            // 
            // colDNISName1
            // 
            this.colDNISName1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDNISName1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.DNISName;
            this.colDNISName1.Visible = false;
            this.colDNISName1.VisibleIndex = 14;
            this.colDNISName1.Width = 140;
            this.colDNISName1.Initialize("DNISName");
            // 
            // colCollectedDigits1
            // 
            this.colCollectedDigits1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colCollectedDigits1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.CollectedDigits;
            this.colCollectedDigits1.Visible = false;
            this.colCollectedDigits1.VisibleIndex = 16;
            this.colCollectedDigits1.Width = 140;
            this.colCollectedDigits1.Initialize("CollectedDigits");
            // 
            // colCollectedInfo1
            // 
            this.colCollectedInfo1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colCollectedInfo1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.CollectedInfo;
            this.colCollectedInfo1.Visible = false;
            this.colCollectedInfo1.VisibleIndex = 18;
            this.colCollectedInfo1.Width = 140;
            this.colCollectedInfo1.Initialize("CollectedInfo");
            // 
            // colHPiQ1
            // 
            this.colHPiQ1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colHPiQ1.Title = "colHPiQ1_Res";
            this.colHPiQ1.Visible = false;
            this.colHPiQ1.VisibleIndex = 23;
            this.colHPiQ1.Width = 140;
            this.colHPiQ1.Initialize("colHPiQ");
            // 
            // colIsCallback1
            // 
            this.colIsCallback1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colIsCallback1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.IsCallback;
            this.colIsCallback1.VisibleIndex = 21;
            this.colIsCallback1.Initialize("IsCallback");
            // 
            // colTargetTimeForServiceLevel1
            // 
            this.colTargetTimeForServiceLevel1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTargetTimeForServiceLevel1.Title = "TargetTimeForServiceLevel";
            this.colTargetTimeForServiceLevel1.VisibleIndex = 21;
            this.colTargetTimeForServiceLevel1.Visible = false;
            this.colTargetTimeForServiceLevel1.Initialize("TargetTimeForServiceLevel");
            // 
            // colServiceLevelCountDown1
            // 
            this.colServiceLevelCountDown1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colServiceLevelCountDown1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ServiceLevelCountDown;
            this.colServiceLevelCountDown1.VisibleIndex = 21;
            this.colServiceLevelCountDown1.Visible = true;
            this.colServiceLevelCountDown1.Initialize("ServiceLevelCountDown", typeof(System.TimeSpan));
            // 
            // colQueueReporting1
            // 
            this.colQueueReporting1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueReporting1.Title = "QueueReporting";
            this.colQueueReporting1.VisibleIndex = 21;
            this.colQueueReporting1.Visible = false;
            this.colQueueReporting1.Initialize("QueueReporting");
            // 
            // colQueueMediaServerType1
            // 
            this.colQueueMediaServerType1.SortDirection = Xceed.Grid.SortDirection.None;
            this.colQueueMediaServerType1.Title = "QueueMediaServerType";
            this.colQueueMediaServerType1.VisibleIndex = 22;
            this.colQueueMediaServerType1.Visible = false;
            this.colQueueMediaServerType1.Initialize("QueueMediaServerType");
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Queue);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2QueueMediaServer);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2FromAddress);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2State);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Position);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2QueueMediaServerType);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TimeOffered);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TotalQueuedTime);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2DN);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Name);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TransferCount);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2OriginalTimeOffered);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TotalTime);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Priority);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TimeAbandoned);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TotalAbandonTime);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2LastCallbackTime);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2LastCallbackEmployee);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TimeSinceLastCallback);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2IsCallback);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2TargetTimeForServiceLevel);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2ServiceLevelCountDown);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2QueueReporting);
            // 
            // celldataRowTemplate2Queue
            // 
            this.celldataRowTemplate2Queue.Initialize("QueueId");
            // 
            // celldataRowTemplate2QueueMediaServer
            // 
            this.celldataRowTemplate2QueueMediaServer.Initialize("QueueMediaServerId");
            // 
            // celldataRowTemplate2FromAddress
            // 
            this.celldataRowTemplate2FromAddress.Initialize("Dialable");
            // 
            // celldataRowTemplate2State
            // 
            this.celldataRowTemplate2State.Initialize("State");
            // 
            // celldataRowTemplate2Position
            // 
            this.celldataRowTemplate2Position.Initialize("Position");
            // 
            // celldataRowTemplate2TimeOffered
            // 
            this.celldataRowTemplate2TimeOffered.Initialize("TimeOffered");
            // 
            // celldataRowTemplate2TotalQueuedTime
            // 
            this.celldataRowTemplate2TotalQueuedTime.Initialize("TotalQueuedTime");
            // 
            // celldataRowTemplate2DN
            // 
            this.celldataRowTemplate2DN.Initialize("Dialable");
            // 
            // celldataRowTemplate2Name
            // 
            this.celldataRowTemplate2Name.Initialize("Name");
            // 
            // celldataRowTemplate2TransferCount
            // 
            this.celldataRowTemplate2TransferCount.Initialize("TransferCount");
            // 
            // celldataRowTemplate2OriginalTimeOffered
            // 
            this.celldataRowTemplate2OriginalTimeOffered.Initialize("OriginalTimeOffered");
            // 
            // celldataRowTemplate2TotalTime
            // 
            this.celldataRowTemplate2TotalTime.Initialize("TotalTime");
            // 
            // celldataRowTemplate2Priority
            // 
            this.celldataRowTemplate2Priority.Initialize("Priority");
            // 
            // celldataRowTemplate2TimeAbandoned
            // 
            this.celldataRowTemplate2TimeAbandoned.Initialize("TimeAbandoned");
            // 
            // celldataRowTemplate2TotalAbandonTime
            // 
            this.celldataRowTemplate2TotalAbandonTime.Initialize("TotalAbandonTime");
            // 
            // celldataRowTemplate2LastCallbackTime
            // 
            this.celldataRowTemplate2LastCallbackTime.Initialize("LastCallbackTime");
            // 
            // celldataRowTemplate2LastCallbackEmployee
            // 
            this.celldataRowTemplate2LastCallbackEmployee.Initialize("LastCallbackEmployee");
            // 
            // celldataRowTemplate2TimeSinceLastCallback
            // 
            this.celldataRowTemplate2TimeSinceLastCallback.Initialize("TimeSinceLastCallback");
            // 
            // celldataRowTemplate2IsCallback
            // 
            this.celldataRowTemplate2IsCallback.Initialize("IsCallback");
            // 
            // celldataRowTemplate2TargetTimeForServiceLevel
            // 
            this.celldataRowTemplate2TargetTimeForServiceLevel.Initialize("TargetTimeForServiceLevel");
            // 
            // celldataRowTemplate2ServiceLevelCountDown
            // 
            this.celldataRowTemplate2ServiceLevelCountDown.Initialize("ServiceLevelCountDown");
            // 
            // celldataRowTemplate2QueueReporting
            // 
            this.celldataRowTemplate2QueueReporting.Initialize("QueueReporting");
            // 
            // celldataRowTemplate2QueueMediaServerType
            // 
            this.celldataRowTemplate2QueueMediaServerType.Initialize("QueueMediaServerType");
            // 
            // groupByRow2
            // 
            this.groupByRow2.Visible = false;
            this.groupByRow2.NoGroupText = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.NoGroupText;
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Queue);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2QueueMediaServer);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2FromAddress);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2State);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Position);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2QueueMediaServerType);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TimeOffered);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TotalQueuedTime);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2DN);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Name);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TransferCount);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2OriginalTimeOffered);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TotalTime);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Priority);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TimeAbandoned);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TotalAbandonTime);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2LastCallbackTime);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2LastCallbackEmployee);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TimeSinceLastCallback);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2IsCallback);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2TargetTimeForServiceLevel);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2ServiceLevelCountDown);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2QueueReporting);
            // 
            // cellcolumnManagerRow2Queue
            // 
            this.cellcolumnManagerRow2Queue.Initialize("QueueId");
            // 
            // cellcolumnManagerRow2QueueMediaServer
            // 
            this.cellcolumnManagerRow2QueueMediaServer.Initialize("QueueMediaServerId");
            // 
            // cellcolumnManagerRow2FromAddress
            // 
            this.cellcolumnManagerRow2FromAddress.Initialize("Dialable");
            // 
            // cellcolumnManagerRow2State
            // 
            this.cellcolumnManagerRow2State.Initialize("State");
            // 
            // cellcolumnManagerRow2Position
            // 
            this.cellcolumnManagerRow2Position.Initialize("Position");
            // 
            // cellcolumnManagerRow2TimeOffered
            // 
            this.cellcolumnManagerRow2TimeOffered.Initialize("TimeOffered");
            // 
            // cellcolumnManagerRow2TotalQueuedTime
            // 
            this.cellcolumnManagerRow2TotalQueuedTime.Initialize("TotalQueuedTime");
            // 
            // cellcolumnManagerRow2DN
            // 
            this.cellcolumnManagerRow2DN.Initialize("Dialable");
            // 
            // cellcolumnManagerRow2Name
            // 
            this.cellcolumnManagerRow2Name.Initialize("Name");
            // 
            // cellcolumnManagerRow2TransferCount
            // 
            this.cellcolumnManagerRow2TransferCount.Initialize("TransferCount");
            // 
            // cellcolumnManagerRow2OriginalTimeOffered
            // 
            this.cellcolumnManagerRow2OriginalTimeOffered.Initialize("OriginalTimeOffered");
            // 
            // cellcolumnManagerRow2TotalTime
            // 
            this.cellcolumnManagerRow2TotalTime.Initialize("TotalTime");
            // 
            // cellcolumnManagerRow2Priority
            // 
            this.cellcolumnManagerRow2Priority.Initialize("Priority");
            // 
            // cellcolumnManagerRow2TimeAbandoned
            // 
            this.cellcolumnManagerRow2TimeAbandoned.Initialize("TimeAbandoned");
            // 
            // cellcolumnManagerRow2TotalAbandonTime
            // 
            this.cellcolumnManagerRow2TotalAbandonTime.Initialize("TotalAbandonTime");
            // 
            // cellcolumnManagerRow2LastCallbackTime
            // 
            this.cellcolumnManagerRow2LastCallbackTime.Initialize("LastCallbackTime");
            // 
            // cellcolumnManagerRow2LastCallbackEmployee
            // 
            this.cellcolumnManagerRow2LastCallbackEmployee.Initialize("LastCallbackEmployee");
            // 
            // cellcolumnManagerRow2TimeSinceLastCallback
            // 
            this.cellcolumnManagerRow2TimeSinceLastCallback.Initialize("TimeSinceLastCallback");
            // 
            // cellcolumnManagerRow2IsCallback
            // 
            this.cellcolumnManagerRow2IsCallback.Initialize("IsCallback");
            // 
            // cellcolumnManagerRow2TargetTimeForServiceLevel
            // 
            this.cellcolumnManagerRow2TargetTimeForServiceLevel.Initialize("TargetTimeForServiceLevel");
            // 
            // cellcolumnManagerRow2ServiceLevelCountDown
            // 
            this.cellcolumnManagerRow2ServiceLevelCountDown.Initialize("ServiceLevelCountDown");
            // 
            // cellcolumnManagerRow2QueueReporting
            // 
            this.cellcolumnManagerRow2QueueReporting.Initialize("QueueReporting");
            // 
            // cellcolumnManagerRow2QueueMediaServerType
            // 
            this.cellcolumnManagerRow2QueueMediaServerType.Initialize("QueueMediaServerType");
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(844, 20);
            this.panel3.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.AbandonedMedia;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.label4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(844, 18);
            this.panel4.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(151, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.CallbackToBeProcessed;
            // 
            // Monitor_VisualQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 469);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Monitor_VisualQ";
            this.Text = "Interactive Visual Queue";
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.statusStrip1, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.queuedCallsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.abandonnedCallsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
