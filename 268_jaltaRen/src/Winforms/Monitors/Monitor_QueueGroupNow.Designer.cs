namespace jaltaRen.WinForms.Monitors
{
	partial class Monitor_QueueGroupNow
	{

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_QueueGroupNow));
			this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.ClearAlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.FilterItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.AddRemoveItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.SizeGridToFrameItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.AlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.PropertiesItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.PrintGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.gridQueueGroupNow = new Xceed.Grid.GridControl();
			this.colPkey = new Xceed.Grid.DataBoundColumn();
			this.colName = new Xceed.Grid.DataBoundColumn();
			this.colMediaServer = new Xceed.Grid.DataBoundColumn();
			this.colCallsWaiting = new Xceed.Grid.DataBoundColumn();
			this.colLongestWaiting = new Xceed.Grid.DataBoundColumn();
			this.colAgentsAvailable = new Xceed.Grid.DataBoundColumn();
			this.colACD = new Xceed.Grid.DataBoundColumn();
			this.colIdle = new Xceed.Grid.DataBoundColumn();
			this.colNonACD = new Xceed.Grid.DataBoundColumn();
			this.colOut = new Xceed.Grid.DataBoundColumn();
			this.colUnavailable = new Xceed.Grid.DataBoundColumn();
			this.colOffered = new Xceed.Grid.DataBoundColumn();
			this.colHandled = new Xceed.Grid.DataBoundColumn();
			this.colAbandoned = new Xceed.Grid.DataBoundColumn();
			this.colInterflow = new Xceed.Grid.DataBoundColumn();
			this.colRequeue = new Xceed.Grid.DataBoundColumn();
			this.colAverageTTHandle = new Xceed.Grid.DataBoundColumn();
			this.colAverageTTAbandon = new Xceed.Grid.DataBoundColumn();
			this.colAverageTalk = new Xceed.Grid.DataBoundColumn();
			this.colServiceLevelPercentage = new Xceed.Grid.DataBoundColumn();
			this.colHandledPercentage = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy1 = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy2 = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy3 = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy4 = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy1Count = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy2Count = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy3Count = new Xceed.Grid.DataBoundColumn();
			this.colHandleBy4Count = new Xceed.Grid.DataBoundColumn();
			this.colTotalTalk = new Xceed.Grid.DataBoundColumn();
			this.colTotalQUnavailable = new Xceed.Grid.DataBoundColumn();
			this.colCurrentQUnavailable = new Xceed.Grid.DataBoundColumn();
			this.colLastHourOffered = new Xceed.Grid.DataBoundColumn();
			this.colLastHourTTHandle = new Xceed.Grid.DataBoundColumn();
			this.colLastHourHandlePerc = new Xceed.Grid.DataBoundColumn();
			this.colLastHourTSF = new Xceed.Grid.DataBoundColumn();
			this.colLastHourHandle = new Xceed.Grid.DataBoundColumn();
			this.colLastHourAbdn = new Xceed.Grid.DataBoundColumn();
			this.colLastHourInterflow = new Xceed.Grid.DataBoundColumn();
			this.colLastHourUnavailable = new Xceed.Grid.DataBoundColumn();
			this.colLastHourAvgHandle = new Xceed.Grid.DataBoundColumn();
			this.colLast15Offered = new Xceed.Grid.DataBoundColumn();
			this.colLast15TT = new Xceed.Grid.DataBoundColumn();
			this.colLast15HandlePerc = new Xceed.Grid.DataBoundColumn();
			this.colLast15TSF = new Xceed.Grid.DataBoundColumn();
			this.colLast15Handle = new Xceed.Grid.DataBoundColumn();
			this.colLast15Abdn = new Xceed.Grid.DataBoundColumn();
			this.colLast15Interflow = new Xceed.Grid.DataBoundColumn();
			this.colLast15Unavailable = new Xceed.Grid.DataBoundColumn();
			this.colLast15HandleAvg = new Xceed.Grid.DataBoundColumn();
			this.colAbdnPerc = new Xceed.Grid.DataBoundColumn();
			this.colLastHourAbdnPerc = new Xceed.Grid.DataBoundColumn();
			this.colLast15AbdnPerc = new Xceed.Grid.DataBoundColumn();
			this.colMitaiQueueStatus = new Xceed.Grid.DataBoundColumn();
			this.colTotalWorktimer = new Xceed.Grid.DataBoundColumn();
			this.colTotalMakeBusy = new Xceed.Grid.DataBoundColumn();
			this.colTotalOccupancy = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1Pkey = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1MitaiQueueStatus = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1MediaServer = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1CallsWaiting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LongestWaiting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AgentsAvailable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ACD = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Idle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1NonACD = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Out = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Unavailable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Offered = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Handled = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Abandoned = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Interflow = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Requeue = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTTHandle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTTAbandon = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTalk = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ServiceLevelPercentage = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandledPercentage = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy2 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy3 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy4 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy1Count = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy2Count = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy3Count = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleBy4Count = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalTalk = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalWorktimer = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalMakeBusy = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalOccupancy = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalQUnavailable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1CurrentQUnavailable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourOffered = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourTTHandle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourHandlePerc = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourTSF = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourHandle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourAbdn = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourInterflow = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourUnavailable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourAvgHandle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15Offered = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15TT = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15HandlePerc = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15TSF = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15Handle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15Abdn = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15Interflow = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15Unavailable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15HandleAvg = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AbdnPerc = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LastHourAbdnPerc = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Last15AbdnPerc = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1RemoteCallsWaiting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1RemoteLongestWaiting = new Xceed.Grid.DataCell();
			this.mQueueDetailGrid = new Xceed.Grid.DetailGrid();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1Pkey = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1MitaiQueueStatus = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1MediaServer = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1CallsWaiting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LongestWaiting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AgentsAvailable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ACD = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Idle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1NonACD = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Out = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Unavailable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Offered = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Handled = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Abandoned = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Interflow = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Requeue = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTTHandle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTTAbandon = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTalk = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ServiceLevelPercentage = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandledPercentage = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy2 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy3 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy4 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy1Count = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy2Count = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy3Count = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleBy4Count = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalTalk = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalWorktimer = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalMakeBusy = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalOccupancy = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalQUnavailable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1CurrentQUnavailable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourOffered = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourTTHandle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourHandlePerc = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourTSF = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourHandle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourAbdn = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourInterflow = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourUnavailable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourAvgHandle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15Offered = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15TT = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15HandlePerc = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15TSF = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15Handle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15Abdn = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15Interflow = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15Unavailable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15HandleAvg = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AbdnPerc = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LastHourAbdnPerc = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Last15AbdnPerc = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1RemoteCallsWaiting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1RemoteLongestWaiting = new Xceed.Grid.ColumnManagerCell();
			this.mQueueColManager = new Xceed.Grid.ColumnManagerRow();
			((System.ComponentModel.ISupportInitialize)(this.gridQueueGroupNow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mQueueDetailGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mQueueColManager)).BeginInit();
			this.SuspendLayout();
            // 
            // infoDisplayControl
            // 
            this.infoDisplayControl.Name = "infoDisplayControl";
            this.infoDisplayControl.Size = ((System.Drawing.Size)(resources.GetObject("infoDisplayControl.Size")));
            // 
            // parentBarItem1
            // 
            this.parentBarItem1.CategoryIndex = 0;
            this.parentBarItem1.CloseOnClick = ((bool)(resources.GetObject("parentBarItem1.CloseOnClick")));
            this.parentBarItem1.Enabled = ((bool)(resources.GetObject("parentBarItem1.Enabled")));
            this.parentBarItem1.ID = "parentItemContext";
            this.parentBarItem1.ImageIndex = ((int)(resources.GetObject("parentBarItem1.ImageIndex")));
            this.parentBarItem1.IsRecentlyUsedItem = ((bool)(resources.GetObject("parentBarItem1.IsRecentlyUsedItem")));
            this.parentBarItem1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.ClearAlarmsItem,
            this.FilterItem,
            this.AddRemoveItem,
            this.SizeGridToFrameItem,
            this.AlarmsItem,
            this.PropertiesItem,
            this.PrintGridItem});
            this.parentBarItem1.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("parentBarItem1.PaintStyle")));
            this.parentBarItem1.ParentStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItemStyle)(resources.GetObject("parentBarItem1.ParentStyle")));
            this.parentBarItem1.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices1"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices2")))});
            this.parentBarItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("parentBarItem1.Shortcut")));
            this.parentBarItem1.ShortcutText = resources.GetString("parentBarItem1.ShortcutText");
            this.parentBarItem1.Text = resources.GetString("parentBarItem1.Text");
            this.parentBarItem1.Tooltip = resources.GetString("parentBarItem1.Tooltip");
            this.parentBarItem1.UsePartialMenus = ((bool)(resources.GetObject("parentBarItem1.UsePartialMenus")));
            this.parentBarItem1.Visible = ((bool)(resources.GetObject("parentBarItem1.Visible")));
            // 
            // ClearAlarmsItem
            // 
            this.ClearAlarmsItem.CategoryIndex = 0;
            this.ClearAlarmsItem.Enabled = ((bool)(resources.GetObject("ClearAlarmsItem.Enabled")));
            this.ClearAlarmsItem.ID = "Clear Alarms";
            this.ClearAlarmsItem.ImageIndex = ((int)(resources.GetObject("ClearAlarmsItem.ImageIndex")));
            this.ClearAlarmsItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("ClearAlarmsItem.IsRecentlyUsedItem")));
            this.ClearAlarmsItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("ClearAlarmsItem.PaintStyle")));
            this.ClearAlarmsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ClearAlarmsItem.Shortcut")));
            this.ClearAlarmsItem.ShortcutText = resources.GetString("ClearAlarmsItem.ShortcutText");
            this.ClearAlarmsItem.Text = resources.GetString("ClearAlarmsItem.Text");
            this.ClearAlarmsItem.Tooltip = resources.GetString("ClearAlarmsItem.Tooltip");
            this.ClearAlarmsItem.Visible = ((bool)(resources.GetObject("ClearAlarmsItem.Visible")));
            this.ClearAlarmsItem.Click += new System.EventHandler(this.ClearAlarmsItem_Click);
            // 
            // FilterItem
            // 
            this.FilterItem.CategoryIndex = 0;
            this.FilterItem.Enabled = ((bool)(resources.GetObject("FilterItem.Enabled")));
            this.FilterItem.ID = "Filter";
            this.FilterItem.ImageIndex = ((int)(resources.GetObject("FilterItem.ImageIndex")));
            this.FilterItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("FilterItem.IsRecentlyUsedItem")));
            this.FilterItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("FilterItem.PaintStyle")));
            this.FilterItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("FilterItem.Shortcut")));
            this.FilterItem.ShortcutText = resources.GetString("FilterItem.ShortcutText");
            this.FilterItem.Text = resources.GetString("FilterItem.Text");
            this.FilterItem.Tooltip = resources.GetString("FilterItem.Tooltip");
            this.FilterItem.Visible = ((bool)(resources.GetObject("FilterItem.Visible")));
            this.FilterItem.Click += new System.EventHandler(this.FilterItem_Click);
            // 
            // AddRemoveItem
            // 
            this.AddRemoveItem.CategoryIndex = 0;
            this.AddRemoveItem.Enabled = ((bool)(resources.GetObject("AddRemoveItem.Enabled")));
            this.AddRemoveItem.ID = "Add/Remove Device IDs";
            this.AddRemoveItem.ImageIndex = ((int)(resources.GetObject("AddRemoveItem.ImageIndex")));
            this.AddRemoveItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("AddRemoveItem.IsRecentlyUsedItem")));
            this.AddRemoveItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("AddRemoveItem.PaintStyle")));
            this.AddRemoveItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AddRemoveItem.Shortcut")));
            this.AddRemoveItem.ShortcutText = resources.GetString("AddRemoveItem.ShortcutText");
            this.AddRemoveItem.Text = resources.GetString("AddRemoveItem.Text");
            this.AddRemoveItem.Tooltip = resources.GetString("AddRemoveItem.Tooltip");
            this.AddRemoveItem.Visible = ((bool)(resources.GetObject("AddRemoveItem.Visible")));
            this.AddRemoveItem.Click += new System.EventHandler(this.AddRemoveItem_Click);
            // 
            // SizeGridToFrameItem
            // 
            this.SizeGridToFrameItem.CategoryIndex = 0;
            this.SizeGridToFrameItem.Enabled = ((bool)(resources.GetObject("SizeGridToFrameItem.Enabled")));
            this.SizeGridToFrameItem.ID = "SizeGridToFrameItem";
            this.SizeGridToFrameItem.ImageIndex = ((int)(resources.GetObject("SizeGridToFrameItem.ImageIndex")));
            this.SizeGridToFrameItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SizeGridToFrameItem.IsRecentlyUsedItem")));
            this.SizeGridToFrameItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SizeGridToFrameItem.PaintStyle")));
            this.SizeGridToFrameItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SizeGridToFrameItem.Shortcut")));
            this.SizeGridToFrameItem.ShortcutText = resources.GetString("SizeGridToFrameItem.ShortcutText");
            this.SizeGridToFrameItem.Text = resources.GetString("SizeGridToFrameItem.Text");
            this.SizeGridToFrameItem.Tooltip = resources.GetString("SizeGridToFrameItem.Tooltip");
            this.SizeGridToFrameItem.Visible = ((bool)(resources.GetObject("SizeGridToFrameItem.Visible")));
            this.SizeGridToFrameItem.Click += new System.EventHandler(this.SizeGridToFrameItem_Click);
            // 
            // AlarmsItem
            // 
            this.AlarmsItem.CategoryIndex = 0;
            this.AlarmsItem.Enabled = ((bool)(resources.GetObject("AlarmsItem.Enabled")));
            this.AlarmsItem.ID = "Alarms";
            this.AlarmsItem.ImageIndex = ((int)(resources.GetObject("AlarmsItem.ImageIndex")));
            this.AlarmsItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("AlarmsItem.IsRecentlyUsedItem")));
            this.AlarmsItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("AlarmsItem.PaintStyle")));
            this.AlarmsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AlarmsItem.Shortcut")));
            this.AlarmsItem.ShortcutText = resources.GetString("AlarmsItem.ShortcutText");
            this.AlarmsItem.Text = resources.GetString("AlarmsItem.Text");
            this.AlarmsItem.Tooltip = resources.GetString("AlarmsItem.Tooltip");
            this.AlarmsItem.Visible = ((bool)(resources.GetObject("AlarmsItem.Visible")));
            // 
            // PropertiesItem
            // 
            this.PropertiesItem.CategoryIndex = 0;
            this.PropertiesItem.Enabled = ((bool)(resources.GetObject("PropertiesItem.Enabled")));
            this.PropertiesItem.ID = "Properties";
            this.PropertiesItem.ImageIndex = ((int)(resources.GetObject("PropertiesItem.ImageIndex")));
            this.PropertiesItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("PropertiesItem.IsRecentlyUsedItem")));
            this.PropertiesItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("PropertiesItem.PaintStyle")));
            this.PropertiesItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("PropertiesItem.Shortcut")));
            this.PropertiesItem.ShortcutText = resources.GetString("PropertiesItem.ShortcutText");
            this.PropertiesItem.Text = resources.GetString("PropertiesItem.Text");
            this.PropertiesItem.Tooltip = resources.GetString("PropertiesItem.Tooltip");
            this.PropertiesItem.Visible = ((bool)(resources.GetObject("PropertiesItem.Visible")));
            this.PropertiesItem.Click += new System.EventHandler(this.PropertiesItem_Click);
            // 
            // PrintGridItem
            // 
            this.PrintGridItem.CategoryIndex = 0;
            this.PrintGridItem.Enabled = ((bool)(resources.GetObject("PrintGridItem.Enabled")));
            this.PrintGridItem.ID = "Print Grid";
            this.PrintGridItem.ImageIndex = ((int)(resources.GetObject("PrintGridItem.ImageIndex")));
            this.PrintGridItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("PrintGridItem.IsRecentlyUsedItem")));
            this.PrintGridItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("PrintGridItem.PaintStyle")));
            this.PrintGridItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("PrintGridItem.Shortcut")));
            this.PrintGridItem.ShortcutText = resources.GetString("PrintGridItem.ShortcutText");
            this.PrintGridItem.Text = resources.GetString("PrintGridItem.Text");
            this.PrintGridItem.Tooltip = resources.GetString("PrintGridItem.Tooltip");
            this.PrintGridItem.Visible = ((bool)(resources.GetObject("PrintGridItem.Visible")));
            this.PrintGridItem.Click += new System.EventHandler(this.PrintGridItem_Click);
            // 
            // gridQueueGroupNow
            // 
            this.gridQueueGroupNow.AccessibleDescription = resources.GetString("gridQueueGroupNow.AccessibleDescription");
            this.gridQueueGroupNow.AccessibleName = resources.GetString("gridQueueGroupNow.AccessibleName");
            this.gridQueueGroupNow.AllowCellNavigation = false;
            this.gridQueueGroupNow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridQueueGroupNow.Anchor")));
            this.gridQueueGroupNow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridQueueGroupNow.BackgroundImage")));
            this.gridQueueGroupNow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridQueueGroupNow.BackgroundImageAlignment")));
            this.gridQueueGroupNow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridQueueGroupNow.BackgroundImageStyle")));
            this.gridQueueGroupNow.Columns.Add(this.colPkey);
            this.gridQueueGroupNow.Columns.Add(this.colName);
            this.gridQueueGroupNow.Columns.Add(this.colMediaServer);
            this.gridQueueGroupNow.Columns.Add(this.colCallsWaiting);
            this.gridQueueGroupNow.Columns.Add(this.colLongestWaiting);
            this.gridQueueGroupNow.Columns.Add(this.colAgentsAvailable);
            this.gridQueueGroupNow.Columns.Add(this.colACD);
            this.gridQueueGroupNow.Columns.Add(this.colIdle);
            this.gridQueueGroupNow.Columns.Add(this.colNonACD);
            this.gridQueueGroupNow.Columns.Add(this.colOut);
            this.gridQueueGroupNow.Columns.Add(this.colUnavailable);
            this.gridQueueGroupNow.Columns.Add(this.colOffered);
            this.gridQueueGroupNow.Columns.Add(this.colHandled);
            this.gridQueueGroupNow.Columns.Add(this.colAbandoned);
            this.gridQueueGroupNow.Columns.Add(this.colInterflow);
            this.gridQueueGroupNow.Columns.Add(this.colRequeue);
            this.gridQueueGroupNow.Columns.Add(this.colAverageTTHandle);
            this.gridQueueGroupNow.Columns.Add(this.colAverageTTAbandon);
            this.gridQueueGroupNow.Columns.Add(this.colAverageTalk);
            this.gridQueueGroupNow.Columns.Add(this.colServiceLevelPercentage);
            this.gridQueueGroupNow.Columns.Add(this.colHandledPercentage);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy1);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy2);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy3);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy4);
            this.gridQueueGroupNow.Columns.Add(this.colTotalTalk);
            this.gridQueueGroupNow.Columns.Add(this.colTotalQUnavailable);
            this.gridQueueGroupNow.Columns.Add(this.colCurrentQUnavailable);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourOffered);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourTTHandle);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourHandlePerc);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourTSF);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourHandle);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourAbdn);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourInterflow);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourUnavailable);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourAvgHandle);
            this.gridQueueGroupNow.Columns.Add(this.colLast15Offered);
            this.gridQueueGroupNow.Columns.Add(this.colLast15TT);
            this.gridQueueGroupNow.Columns.Add(this.colLast15HandlePerc);
            this.gridQueueGroupNow.Columns.Add(this.colLast15TSF);
            this.gridQueueGroupNow.Columns.Add(this.colLast15Handle);
            this.gridQueueGroupNow.Columns.Add(this.colLast15Abdn);
            this.gridQueueGroupNow.Columns.Add(this.colLast15Interflow);
            this.gridQueueGroupNow.Columns.Add(this.colLast15Unavailable);
            this.gridQueueGroupNow.Columns.Add(this.colLast15HandleAvg);
            this.gridQueueGroupNow.Columns.Add(this.colAbdnPerc);
            this.gridQueueGroupNow.Columns.Add(this.colLastHourAbdnPerc);
            this.gridQueueGroupNow.Columns.Add(this.colLast15AbdnPerc);
            this.gridQueueGroupNow.Columns.Add(this.colMitaiQueueStatus);
            this.gridQueueGroupNow.Columns.Add(this.colTotalWorktimer);
            this.gridQueueGroupNow.Columns.Add(this.colTotalMakeBusy);
            this.gridQueueGroupNow.Columns.Add(this.colTotalOccupancy);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy1Count);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy2Count);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy3Count);
            this.gridQueueGroupNow.Columns.Add(this.colHandleBy4Count);
            this.gridQueueGroupNow.DataRowTemplate = this.dataRowTemplate1;
            this.gridQueueGroupNow.DetailGridTemplates.Add(this.mQueueDetailGrid);
            this.gridQueueGroupNow.DataSource = mDSCCC.QueueGroupNow;
            this.gridQueueGroupNow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridQueueGroupNow.Dock")));
            this.gridQueueGroupNow.Enabled = ((bool)(resources.GetObject("gridQueueGroupNow.Enabled")));
            this.gridQueueGroupNow.FixedColumnSplitter.Visible = false;
            this.gridQueueGroupNow.FixedHeaderRows.Add(this.groupByRow1);
            this.gridQueueGroupNow.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridQueueGroupNow.Font = ((System.Drawing.Font)(resources.GetObject("gridQueueGroupNow.Font")));
            this.gridQueueGroupNow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("gridQueueGroupNow.HorizontalAlignment")));
            this.gridQueueGroupNow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridQueueGroupNow.ImeMode")));
            this.gridQueueGroupNow.Location = ((System.Drawing.Point)(resources.GetObject("gridQueueGroupNow.Location")));
            this.gridQueueGroupNow.Name = "gridQueueGroupNow";
            this.gridQueueGroupNow.ReadOnly = true;
            this.gridQueueGroupNow.RowSelectorPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.BackgroundImage")));
            this.gridQueueGroupNow.RowSelectorPane.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.BackgroundImageAlignment")));
            this.gridQueueGroupNow.RowSelectorPane.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.BackgroundImageStyle")));
            this.gridQueueGroupNow.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.CurrentImageIndex")));
            this.gridQueueGroupNow.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.DefaultImageIndex")));
            this.gridQueueGroupNow.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.EditImageIndex")));
            this.gridQueueGroupNow.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.ErrorImageIndex")));
            this.gridQueueGroupNow.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.InsertImageIndex")));
            this.gridQueueGroupNow.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.SelectedImageIndex")));
            this.gridQueueGroupNow.RowSelectorPane.Width = ((int)(resources.GetObject("gridQueueGroupNow.RowSelectorPane.Width")));
            this.gridQueueGroupNow.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.gridQueueGroupNow.SideMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridQueueGroupNow.SideMargin.BackgroundImage")));
            this.gridQueueGroupNow.SideMargin.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridQueueGroupNow.SideMargin.BackgroundImageAlignment")));
            this.gridQueueGroupNow.SideMargin.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridQueueGroupNow.SideMargin.BackgroundImageStyle")));
            this.gridQueueGroupNow.SideMargin.Width = ((int)(resources.GetObject("gridQueueGroupNow.SideMargin.Width")));
            this.gridQueueGroupNow.Size = ((System.Drawing.Size)(resources.GetObject("gridQueueGroupNow.Size")));
            this.gridQueueGroupNow.TabIndex = ((int)(resources.GetObject("gridQueueGroupNow.TabIndex")));
            this.gridQueueGroupNow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("gridQueueGroupNow.VerticalAlignment")));
            this.gridQueueGroupNow.Visible = ((bool)(resources.GetObject("gridQueueGroupNow.Visible")));
            // 
            // colPkey
            // 
            this.colPkey.Font = ((System.Drawing.Font)(resources.GetObject("colPkey.Font")));
            this.colPkey.FormatSpecifier = resources.GetString("colPkey.FormatSpecifier");
            this.colPkey.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colPkey.HorizontalAlignment")));
            this.colPkey.MaxWidth = ((int)(resources.GetObject("colPkey.MaxWidth")));
            this.colPkey.MinWidth = ((int)(resources.GetObject("colPkey.MinWidth")));
            this.colPkey.NullText = resources.GetString("colPkey.NullText");
            this.colPkey.SortDirection = Xceed.Grid.SortDirection.None;
            this.colPkey.Title = resources.GetString("colPkey.Title");
            this.colPkey.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colPkey.VerticalAlignment")));
            this.colPkey.VisibleIndex = ((int)(resources.GetObject("colPkey.VisibleIndex")));
            this.colPkey.Width = ((int)(resources.GetObject("colPkey.Width")));
            this.colPkey.Initialize(cPkey);
            // 
            // colName
            // 
            this.colName.Font = ((System.Drawing.Font)(resources.GetObject("colName.Font")));
            this.colName.FormatSpecifier = resources.GetString("colName.FormatSpecifier");
            this.colName.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colName.HorizontalAlignment")));
            this.colName.MaxWidth = ((int)(resources.GetObject("colName.MaxWidth")));
            this.colName.MinWidth = ((int)(resources.GetObject("colName.MinWidth")));
            this.colName.NullText = resources.GetString("colName.NullText");
            this.colName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colName.Title = resources.GetString("colName.Title");
            this.colName.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colName.VerticalAlignment")));
            this.colName.VisibleIndex = ((int)(resources.GetObject("colName.VisibleIndex")));
            this.colName.Width = ((int)(resources.GetObject("colName.Width")));
            this.colName.Initialize("Name");
            // 
            // colMediaServer
            // 
            this.colMediaServer.Font = ((System.Drawing.Font)(resources.GetObject("colMediaServer.Font")));
            this.colMediaServer.FormatSpecifier = resources.GetString("colMediaServer.FormatSpecifier");
            this.colMediaServer.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colMediaServer.HorizontalAlignment")));
            this.colMediaServer.MaxWidth = ((int)(resources.GetObject("colMediaServer.MaxWidth")));
            this.colMediaServer.MinWidth = ((int)(resources.GetObject("colMediaServer.MinWidth")));
            this.colMediaServer.NullText = resources.GetString("colMediaServer.NullText");
            this.colMediaServer.SortDirection = Xceed.Grid.SortDirection.None;
            this.colMediaServer.Title = resources.GetString("colMediaServer.Title");
            this.colMediaServer.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colMediaServer.VerticalAlignment")));
            this.colMediaServer.Visible = false;
            this.colMediaServer.VisibleIndex = ((int)(resources.GetObject("colMediaServer.VisibleIndex")));
            this.colMediaServer.Width = ((int)(resources.GetObject("colMediaServer.Width")));
            this.colMediaServer.Initialize("MediaServer");
            // 
            // colCallsWaiting
            // 
            this.colCallsWaiting.Font = ((System.Drawing.Font)(resources.GetObject("colCallsWaiting.Font")));
            this.colCallsWaiting.FormatSpecifier = resources.GetString("colCallsWaiting.FormatSpecifier");
            this.colCallsWaiting.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colCallsWaiting.HorizontalAlignment")));
            this.colCallsWaiting.MaxWidth = ((int)(resources.GetObject("colCallsWaiting.MaxWidth")));
            this.colCallsWaiting.MinWidth = ((int)(resources.GetObject("colCallsWaiting.MinWidth")));
            this.colCallsWaiting.NullText = resources.GetString("colCallsWaiting.NullText");
            this.colCallsWaiting.SortDirection = Xceed.Grid.SortDirection.None;
            this.colCallsWaiting.Tag = resources.GetString("colCallsWaiting.ToolTip");
            this.colCallsWaiting.Title = resources.GetString("colCallsWaiting.Title");
            this.colCallsWaiting.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colCallsWaiting.VerticalAlignment")));
            this.colCallsWaiting.VisibleIndex = ((int)(resources.GetObject("colCallsWaiting.VisibleIndex")));
            this.colCallsWaiting.Width = ((int)(resources.GetObject("colCallsWaiting.Width")));
            this.colCallsWaiting.Initialize("CallsWaiting");
            // 
            // colLongestWaiting
            // 
            this.colLongestWaiting.Font = ((System.Drawing.Font)(resources.GetObject("colLongestWaiting.Font")));
            this.colLongestWaiting.FormatSpecifier = resources.GetString("colLongestWaiting.FormatSpecifier");
            this.colLongestWaiting.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colLongestWaiting.HorizontalAlignment")));
            this.colLongestWaiting.MaxWidth = ((int)(resources.GetObject("colLongestWaiting.MaxWidth")));
            this.colLongestWaiting.MinWidth = ((int)(resources.GetObject("colLongestWaiting.MinWidth")));
            this.colLongestWaiting.NullText = resources.GetString("colLongestWaiting.NullText");
            this.colLongestWaiting.SortDirection = Xceed.Grid.SortDirection.None;
            this.colLongestWaiting.Tag = resources.GetString("colLongestWaiting.ToolTip");
            this.colLongestWaiting.Title = resources.GetString("colLongestWaiting.Title");
            this.colLongestWaiting.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colLongestWaiting.VerticalAlignment")));
            this.colLongestWaiting.VisibleIndex = ((int)(resources.GetObject("colLongestWaiting.VisibleIndex")));
            this.colLongestWaiting.Width = ((int)(resources.GetObject("colLongestWaiting.Width")));
            this.colLongestWaiting.Initialize("LongestWaiting");
            // 
            // colAgentsAvailable
            // 
            this.colAgentsAvailable.Font = ((System.Drawing.Font)(resources.GetObject("colAgentsAvailable.Font")));
            this.colAgentsAvailable.FormatSpecifier = resources.GetString("colAgentsAvailable.FormatSpecifier");
            this.colAgentsAvailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAgentsAvailable.HorizontalAlignment")));
            this.colAgentsAvailable.MaxWidth = ((int)(resources.GetObject("colAgentsAvailable.MaxWidth")));
            this.colAgentsAvailable.MinWidth = ((int)(resources.GetObject("colAgentsAvailable.MinWidth")));
            this.colAgentsAvailable.NullText = resources.GetString("colAgentsAvailable.NullText");
            this.colAgentsAvailable.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAgentsAvailable.Tag = resources.GetString("colAgentsAvailable.ToolTip");
            this.colAgentsAvailable.Title = resources.GetString("colAgentsAvailable.Title");
            this.colAgentsAvailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAgentsAvailable.VerticalAlignment")));
            this.colAgentsAvailable.VisibleIndex = ((int)(resources.GetObject("colAgentsAvailable.VisibleIndex")));
            this.colAgentsAvailable.Width = ((int)(resources.GetObject("colAgentsAvailable.Width")));
            this.colAgentsAvailable.Initialize("AgentsAvailable");
            // 
            // colACD
            // 
            this.colACD.Font = ((System.Drawing.Font)(resources.GetObject("colACD.Font")));
            this.colACD.FormatSpecifier = resources.GetString("colACD.FormatSpecifier");
            this.colACD.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colACD.HorizontalAlignment")));
            this.colACD.MaxWidth = ((int)(resources.GetObject("colACD.MaxWidth")));
            this.colACD.MinWidth = ((int)(resources.GetObject("colACD.MinWidth")));
            this.colACD.NullText = resources.GetString("colACD.NullText");
            this.colACD.SortDirection = Xceed.Grid.SortDirection.None;
            this.colACD.Title = resources.GetString("colACD.Title");
            this.colACD.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colACD.VerticalAlignment")));
            this.colACD.VisibleIndex = ((int)(resources.GetObject("colACD.VisibleIndex")));
            this.colACD.Width = ((int)(resources.GetObject("colACD.Width")));
            this.colACD.Initialize("ACD");
            // 
            // colIdle
            // 
            this.colIdle.Font = ((System.Drawing.Font)(resources.GetObject("colIdle.Font")));
            this.colIdle.FormatSpecifier = resources.GetString("colIdle.FormatSpecifier");
            this.colIdle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colIdle.HorizontalAlignment")));
            this.colIdle.MaxWidth = ((int)(resources.GetObject("colIdle.MaxWidth")));
            this.colIdle.MinWidth = ((int)(resources.GetObject("colIdle.MinWidth")));
            this.colIdle.NullText = resources.GetString("colIdle.NullText");
            this.colIdle.SortDirection = Xceed.Grid.SortDirection.None;
            this.colIdle.Title = resources.GetString("colIdle.Title");
            this.colIdle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colIdle.VerticalAlignment")));
            this.colIdle.VisibleIndex = ((int)(resources.GetObject("colIdle.VisibleIndex")));
            this.colIdle.Width = ((int)(resources.GetObject("colIdle.Width")));
            this.colIdle.Initialize("Idle");
            // 
            // colNonACD
            // 
            this.colNonACD.Font = ((System.Drawing.Font)(resources.GetObject("colNonACD.Font")));
            this.colNonACD.FormatSpecifier = resources.GetString("colNonACD.FormatSpecifier");
            this.colNonACD.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colNonACD.HorizontalAlignment")));
            this.colNonACD.MaxWidth = ((int)(resources.GetObject("colNonACD.MaxWidth")));
            this.colNonACD.MinWidth = ((int)(resources.GetObject("colNonACD.MinWidth")));
            this.colNonACD.NullText = resources.GetString("colNonACD.NullText");
            this.colNonACD.SortDirection = Xceed.Grid.SortDirection.None;
            this.colNonACD.Title = resources.GetString("colNonACD.Title");
            this.colNonACD.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colNonACD.VerticalAlignment")));
            this.colNonACD.VisibleIndex = ((int)(resources.GetObject("colNonACD.VisibleIndex")));
            this.colNonACD.Width = ((int)(resources.GetObject("colNonACD.Width")));
            this.colNonACD.Initialize("NonACD");
            // 
            // colOut
            // 
            this.colOut.Font = ((System.Drawing.Font)(resources.GetObject("colOut.Font")));
            this.colOut.FormatSpecifier = resources.GetString("colOut.FormatSpecifier");
            this.colOut.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colOut.HorizontalAlignment")));
            this.colOut.MaxWidth = ((int)(resources.GetObject("colOut.MaxWidth")));
            this.colOut.MinWidth = ((int)(resources.GetObject("colOut.MinWidth")));
            this.colOut.NullText = resources.GetString("colOut.NullText");
            this.colOut.SortDirection = Xceed.Grid.SortDirection.None;
            this.colOut.Tag = resources.GetString("colOut.ToolTip");
            this.colOut.Title = resources.GetString("colOut.Title");
            this.colOut.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colOut.VerticalAlignment")));
            this.colOut.VisibleIndex = ((int)(resources.GetObject("colOut.VisibleIndex")));
            this.colOut.Width = ((int)(resources.GetObject("colOut.Width")));
            this.colOut.Initialize("Out");
            // 
            // colUnavailable
            // 
            this.colUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("colUnavailable.Font")));
            this.colUnavailable.FormatSpecifier = resources.GetString("colUnavailable.FormatSpecifier");
            this.colUnavailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colUnavailable.HorizontalAlignment")));
            this.colUnavailable.MaxWidth = ((int)(resources.GetObject("colUnavailable.MaxWidth")));
            this.colUnavailable.MinWidth = ((int)(resources.GetObject("colUnavailable.MinWidth")));
            this.colUnavailable.NullText = resources.GetString("colUnavailable.NullText");
            this.colUnavailable.SortDirection = Xceed.Grid.SortDirection.None;
            this.colUnavailable.Tag = resources.GetString("colUnavailable.ToolTip");
            this.colUnavailable.Title = resources.GetString("colUnavailable.Title");
            this.colUnavailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colUnavailable.VerticalAlignment")));
            this.colUnavailable.VisibleIndex = ((int)(resources.GetObject("colUnavailable.VisibleIndex")));
            this.colUnavailable.Width = ((int)(resources.GetObject("colUnavailable.Width")));
            this.colUnavailable.Initialize("Unavailable");
            // 
            // colOffered
            // 
            this.colOffered.Font = ((System.Drawing.Font)(resources.GetObject("colOffered.Font")));
            this.colOffered.FormatSpecifier = resources.GetString("colOffered.FormatSpecifier");
            this.colOffered.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colOffered.HorizontalAlignment")));
            this.colOffered.MaxWidth = ((int)(resources.GetObject("colOffered.MaxWidth")));
            this.colOffered.MinWidth = ((int)(resources.GetObject("colOffered.MinWidth")));
            this.colOffered.NullText = resources.GetString("colOffered.NullText");
            this.colOffered.SortDirection = Xceed.Grid.SortDirection.None;
            this.colOffered.Tag = resources.GetString("colOffered.ToolTip");
            this.colOffered.Title = resources.GetString("colOffered.Title");
            this.colOffered.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colOffered.VerticalAlignment")));
            this.colOffered.VisibleIndex = ((int)(resources.GetObject("colOffered.VisibleIndex")));
            this.colOffered.Width = ((int)(resources.GetObject("colOffered.Width")));
            this.colOffered.Initialize("Offered");
            // 
            // colHandled
            // 
            this.colHandled.Font = ((System.Drawing.Font)(resources.GetObject("colHandled.Font")));
            this.colHandled.FormatSpecifier = resources.GetString("colHandled.FormatSpecifier");
            this.colHandled.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandled.HorizontalAlignment")));
            this.colHandled.MaxWidth = ((int)(resources.GetObject("colHandled.MaxWidth")));
            this.colHandled.MinWidth = ((int)(resources.GetObject("colHandled.MinWidth")));
            this.colHandled.NullText = resources.GetString("colHandled.NullText");
            this.colHandled.SortDirection = Xceed.Grid.SortDirection.None;
            this.colHandled.Tag = resources.GetString("colHandled.ToolTip");
            this.colHandled.Title = resources.GetString("colHandled.Title");
            this.colHandled.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandled.VerticalAlignment")));
            this.colHandled.VisibleIndex = ((int)(resources.GetObject("colHandled.VisibleIndex")));
            this.colHandled.Width = ((int)(resources.GetObject("colHandled.Width")));
            this.colHandled.Initialize("Handled");
            // 
            // colAbandoned
            // 
            this.colAbandoned.Font = ((System.Drawing.Font)(resources.GetObject("colAbandoned.Font")));
            this.colAbandoned.FormatSpecifier = resources.GetString("colAbandoned.FormatSpecifier");
            this.colAbandoned.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAbandoned.HorizontalAlignment")));
            this.colAbandoned.MaxWidth = ((int)(resources.GetObject("colAbandoned.MaxWidth")));
            this.colAbandoned.MinWidth = ((int)(resources.GetObject("colAbandoned.MinWidth")));
            this.colAbandoned.NullText = resources.GetString("colAbandoned.NullText");
            this.colAbandoned.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAbandoned.Tag = resources.GetString("colAbandoned.ToolTip");
            this.colAbandoned.Title = resources.GetString("colAbandoned.Title");
            this.colAbandoned.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAbandoned.VerticalAlignment")));
            this.colAbandoned.VisibleIndex = ((int)(resources.GetObject("colAbandoned.VisibleIndex")));
            this.colAbandoned.Width = ((int)(resources.GetObject("colAbandoned.Width")));
            this.colAbandoned.Initialize("Abandoned");
            // 
            // colInterflow
            // 
            this.colInterflow.Font = ((System.Drawing.Font)(resources.GetObject("colInterflow.Font")));
            this.colInterflow.FormatSpecifier = resources.GetString("colInterflow.FormatSpecifier");
            this.colInterflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colInterflow.HorizontalAlignment")));
            this.colInterflow.MaxWidth = ((int)(resources.GetObject("colInterflow.MaxWidth")));
            this.colInterflow.MinWidth = ((int)(resources.GetObject("colInterflow.MinWidth")));
            this.colInterflow.NullText = resources.GetString("colInterflow.NullText");
            this.colInterflow.SortDirection = Xceed.Grid.SortDirection.None;
            this.colInterflow.Tag = resources.GetString("colInterflow.ToolTip");
            this.colInterflow.Title = resources.GetString("colInterflow.Title");
            this.colInterflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colInterflow.VerticalAlignment")));
            this.colInterflow.VisibleIndex = ((int)(resources.GetObject("colInterflow.VisibleIndex")));
            this.colInterflow.Width = ((int)(resources.GetObject("colInterflow.Width")));
            this.colInterflow.Initialize("Interflow");
            // 
            // colRequeue
            // 
            this.colRequeue.Font = ((System.Drawing.Font)(resources.GetObject("colRequeue.Font")));
            this.colRequeue.FormatSpecifier = resources.GetString("colRequeue.FormatSpecifier");
            this.colRequeue.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colRequeue.HorizontalAlignment")));
            this.colRequeue.MaxWidth = ((int)(resources.GetObject("colRequeue.MaxWidth")));
            this.colRequeue.MinWidth = ((int)(resources.GetObject("colRequeue.MinWidth")));
            this.colRequeue.NullText = resources.GetString("colRequeue.NullText");
            this.colRequeue.SortDirection = Xceed.Grid.SortDirection.None;
            this.colRequeue.Tag = resources.GetString("colRequeue.ToolTip");
            this.colRequeue.Title = resources.GetString("colRequeue.Title");
            this.colRequeue.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colRequeue.VerticalAlignment")));
            this.colRequeue.VisibleIndex = ((int)(resources.GetObject("colRequeue.VisibleIndex")));
            this.colRequeue.Width = ((int)(resources.GetObject("colRequeue.Width")));
            this.colRequeue.Initialize("Requeue");
            // 
            // colAverageTTHandle
            // 
            this.colAverageTTHandle.Font = ((System.Drawing.Font)(resources.GetObject("colAverageTTHandle.Font")));
            this.colAverageTTHandle.FormatSpecifier = resources.GetString("colAverageTTHandle.FormatSpecifier");
            this.colAverageTTHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAverageTTHandle.HorizontalAlignment")));
            this.colAverageTTHandle.MaxWidth = ((int)(resources.GetObject("colAverageTTHandle.MaxWidth")));
            this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
			this.InitializeComponentPart6();
			this.InitializeComponentPart7();
        }
		#endregion
	}
}
