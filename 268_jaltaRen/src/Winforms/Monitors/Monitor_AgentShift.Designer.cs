using jaltaRen.WinForms.Monitors.Resources;
namespace jaltaRen.WinForms.Monitors
{
	partial class Monitor_AgentShift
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_AgentShift));
			this.parentBarItemContext = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.AlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.ClearAlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.AddRemoveItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.SizeGridToFrameItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.FilterItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.PrintGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.PropertiesItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.gridControlAgentShift = new Xceed.Grid.GridControl();
			this.colPKey = new Xceed.Grid.DataBoundColumn();
			this.colExtension = new Xceed.Grid.DataBoundColumn();
			this.colMediaServer = new Xceed.Grid.DataBoundColumn();
			this.colReporting = new Xceed.Grid.DataBoundColumn();
			this.colLogOnTime = new Xceed.Grid.DataBoundColumn();
			this.colLogOffTime = new Xceed.Grid.DataBoundColumn();
			this.colShiftDuration = new Xceed.Grid.DataBoundColumn();
			this.colDNDDuration = new Xceed.Grid.DataBoundColumn();
			this.colMakeBusyDuration = new Xceed.Grid.DataBoundColumn();
			this.colWorkTimerDuration = new Xceed.Grid.DataBoundColumn();
			this.colACDDuration = new Xceed.Grid.DataBoundColumn();
			this.colHoldACDDuration = new Xceed.Grid.DataBoundColumn();
			this.colNonACDDuration = new Xceed.Grid.DataBoundColumn();
			this.colHoldNonACDDuration = new Xceed.Grid.DataBoundColumn();
			this.colOutDuration = new Xceed.Grid.DataBoundColumn();
			this.colHoldOutDuration = new Xceed.Grid.DataBoundColumn();
			this.colDNDCount = new Xceed.Grid.DataBoundColumn();
			this.colMKBCount = new Xceed.Grid.DataBoundColumn();
			this.colACDCount = new Xceed.Grid.DataBoundColumn();
			this.colShortACDCount = new Xceed.Grid.DataBoundColumn();
			this.colHoldACDCount = new Xceed.Grid.DataBoundColumn();
			this.colNonACDCount = new Xceed.Grid.DataBoundColumn();
			this.colHoldNonACDCount = new Xceed.Grid.DataBoundColumn();
			this.colOutCount = new Xceed.Grid.DataBoundColumn();
			this.colHoldOutCount = new Xceed.Grid.DataBoundColumn();
			this.colAgentState = new Xceed.Grid.DataBoundColumn();
			this.colAvgHandle = new Xceed.Grid.DataBoundColumn();
			this.colCallsPerHour = new Xceed.Grid.DataBoundColumn();
			this.colAgentUnavailablePercent = new Xceed.Grid.DataBoundColumn();
			this.colOccupancy = new Xceed.Grid.DataBoundColumn();
			this.colIsSecondary = new Xceed.Grid.DataBoundColumn();
			this.colLoggedInNotPresentDuration = new Xceed.Grid.DataBoundColumn();
			this.colExternalTotalTalk = new Xceed.Grid.DataBoundColumn();
			this.colCurrentTalk = new Xceed.Grid.DataBoundColumn();
			this.colCurrentIdle = new Xceed.Grid.DataBoundColumn();
			this.colExternalInbound = new Xceed.Grid.DataBoundColumn();
			this.colExternalOutbound = new Xceed.Grid.DataBoundColumn();
			this.colEventStartedAt = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1PKey = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Extension = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1MediaServer = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Reporting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LogOnTime = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LogOffTime = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ShiftDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1DNDDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1MakeBusyDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1WorkTimerDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ACDDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HoldACDDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1NonACDDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HoldNonACDDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1OutDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HoldOutDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1DNDCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1MKBCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ACDCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ShortACDCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HoldACDCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1NonACDCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HoldNonACDCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1OutCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HoldOutCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AgentState = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AvgHandle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1CallsPerHour = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AgentUnavailablePercent = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Occupancy = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1IsSecondary = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1LoggedInNotPresentDuration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ExternalTotalTalk = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1CurrentTalk = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1CurrentIdle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ExternalInbound = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ExternalOutbound = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1EventStartedAt = new Xceed.Grid.DataCell();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1PKey = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Extension = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1MediaServer = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Reporting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LogOnTime = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LogOffTime = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ShiftDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1DNDDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1MakeBusyDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1WorkTimerDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ACDDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HoldACDDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1NonACDDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HoldNonACDDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1OutDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HoldOutDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1DNDCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1MKBCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ACDCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ShortACDCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HoldACDCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1NonACDCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HoldNonACDCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1OutCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HoldOutCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AgentState = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AvgHandle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1CallsPerHour = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AgentUnavailablePercent = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Occupancy = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1IsSecondary = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1LoggedInNotPresentDuration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ExternalTotalTalk = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1CurrentTalk = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1CurrentIdle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ExternalInbound = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ExternalOutbound = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1EventStartedAt = new Xceed.Grid.ColumnManagerCell();
			((System.ComponentModel.ISupportInitialize)(this.gridControlAgentShift)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// infoDisplayControl
			// 
            resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
			// 
			// parentBarItemContext
			// 
            this.parentBarItemContext.CategoryIndex = 0;
			this.parentBarItemContext.ID = "parentBarItemContext";
			this.parentBarItemContext.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.AlarmsItem,
            this.ClearAlarmsItem,
            this.AddRemoveItem,
            this.SizeGridToFrameItem,
            this.FilterItem,
            this.PrintGridItem,
            this.PropertiesItem});
			this.parentBarItemContext.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItemContext.SeparatorIndices"))),
            ((int)(resources.GetObject("parentBarItemContext.SeparatorIndices1"))),
            ((int)(resources.GetObject("parentBarItemContext.SeparatorIndices2"))),
            ((int)(resources.GetObject("parentBarItemContext.SeparatorIndices3"))),
            ((int)(resources.GetObject("parentBarItemContext.SeparatorIndices4")))});
            this.parentBarItemContext.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            resources.ApplyResources(this.parentBarItemContext, "parentBarItemContext");
			// 
			// AlarmsItem
			// 
			this.AlarmsItem.CategoryIndex = 0;
			this.AlarmsItem.ID = "AlarmsItem";
            this.AlarmsItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            resources.ApplyResources(this.AlarmsItem, "AlarmsItem");
			this.AlarmsItem.Click += new System.EventHandler(this.AlarmItem_Click);
			// 
			// ClearAlarmsItem
			// 
			this.ClearAlarmsItem.CategoryIndex = 0;
			this.ClearAlarmsItem.ID = "ClearAlarmsItem";
            this.ClearAlarmsItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			resources.ApplyResources(this.ClearAlarmsItem, "ClearAlarmsItem");
			this.ClearAlarmsItem.Click += new System.EventHandler(this.ClearAlarmsItem_Click);
			// 
			// AddRemoveItem
			// 
			this.AddRemoveItem.CategoryIndex = 0;
			this.AddRemoveItem.ID = "AddRemoveItem";
            this.AddRemoveItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			resources.ApplyResources(this.AddRemoveItem, "AddRemoveItem");
			this.AddRemoveItem.Click += new System.EventHandler(this.AddRemoveItem_Click);
			// 
			// SizeGridToFrameItem
			// 
			this.SizeGridToFrameItem.CategoryIndex = 0;
			this.SizeGridToFrameItem.ID = "SizeGridToFrameItem";
            this.SizeGridToFrameItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			resources.ApplyResources(this.SizeGridToFrameItem, "SizeGridToFrameItem");
			this.SizeGridToFrameItem.Click += new System.EventHandler(this.SizeGridToFrameItem_Click);
			// 
			// FilterItem
			// 
			this.FilterItem.CategoryIndex = 0;
			this.FilterItem.ID = "Filter";
            this.FilterItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			resources.ApplyResources(this.FilterItem, "FilterItem");
			this.FilterItem.Click += new System.EventHandler(this.FilterItem_Click);
			// 
			// PrintGridItem
			// 
			this.PrintGridItem.CategoryIndex = 0;
			this.PrintGridItem.ID = "PrintGridItem";
            this.PrintGridItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			resources.ApplyResources(this.PrintGridItem, "PrintGridItem");
			this.PrintGridItem.Click += new System.EventHandler(this.PrintGridItem_Click);
			// 
			// PropertiesItem
			// 
			this.PropertiesItem.CategoryIndex = 0;
			this.PropertiesItem.ID = "PropertiesItem";
            this.PropertiesItem.ShortcutText = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			resources.ApplyResources(this.PropertiesItem, "PropertiesItem");
			this.PropertiesItem.Click += new System.EventHandler(this.PropertiesItem_Click);
			// 
			// gridControlAgentShift
			//
			this.gridControlAgentShift.AllowCellNavigation = false;
			this.gridControlAgentShift.Columns.Add(this.colPKey);
			this.gridControlAgentShift.Columns.Add(this.colExtension);
			this.gridControlAgentShift.Columns.Add(this.colMediaServer);
			this.gridControlAgentShift.Columns.Add(this.colReporting);
			this.gridControlAgentShift.Columns.Add(this.colLogOnTime);
			this.gridControlAgentShift.Columns.Add(this.colLogOffTime);
			this.gridControlAgentShift.Columns.Add(this.colShiftDuration);
			this.gridControlAgentShift.Columns.Add(this.colDNDDuration);
			this.gridControlAgentShift.Columns.Add(this.colMakeBusyDuration);
			this.gridControlAgentShift.Columns.Add(this.colWorkTimerDuration);
			this.gridControlAgentShift.Columns.Add(this.colACDDuration);
			this.gridControlAgentShift.Columns.Add(this.colHoldACDDuration);
			this.gridControlAgentShift.Columns.Add(this.colNonACDDuration);
			this.gridControlAgentShift.Columns.Add(this.colHoldNonACDDuration);
			this.gridControlAgentShift.Columns.Add(this.colOutDuration);
			this.gridControlAgentShift.Columns.Add(this.colHoldOutDuration);
			this.gridControlAgentShift.Columns.Add(this.colLoggedInNotPresentDuration);
			this.gridControlAgentShift.Columns.Add(this.colDNDCount);
			this.gridControlAgentShift.Columns.Add(this.colMKBCount);
			this.gridControlAgentShift.Columns.Add(this.colACDCount);
			this.gridControlAgentShift.Columns.Add(this.colShortACDCount);
			this.gridControlAgentShift.Columns.Add(this.colHoldACDCount);
			this.gridControlAgentShift.Columns.Add(this.colNonACDCount);
			this.gridControlAgentShift.Columns.Add(this.colHoldNonACDCount);
			this.gridControlAgentShift.Columns.Add(this.colOutCount);
			this.gridControlAgentShift.Columns.Add(this.colHoldOutCount);
			this.gridControlAgentShift.Columns.Add(this.colAgentState);
			this.gridControlAgentShift.Columns.Add(this.colAvgHandle);
			this.gridControlAgentShift.Columns.Add(this.colCallsPerHour);
			this.gridControlAgentShift.Columns.Add(this.colIsSecondary);
			this.gridControlAgentShift.Columns.Add(this.colAgentUnavailablePercent);
			this.gridControlAgentShift.Columns.Add(this.colOccupancy);
			this.gridControlAgentShift.Columns.Add(this.colExternalTotalTalk);
			this.gridControlAgentShift.Columns.Add(this.colCurrentTalk);
			this.gridControlAgentShift.Columns.Add(this.colCurrentIdle);
			this.gridControlAgentShift.Columns.Add(this.colExternalInbound);
			this.gridControlAgentShift.Columns.Add(this.colExternalOutbound);
			this.gridControlAgentShift.Columns.Add(this.colEventStartedAt);
			this.gridControlAgentShift.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.gridControlAgentShift, "gridControlAgentShift");
			this.gridControlAgentShift.FixedColumnSplitter.Visible = false;
			this.gridControlAgentShift.FixedHeaderRows.Add(this.groupByRow1);
			this.gridControlAgentShift.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridControlAgentShift.Name = "gridControlAgentShift";
			this.gridControlAgentShift.ReadOnly = true;
			this.gridControlAgentShift.SelectionMode = System.Windows.Forms.SelectionMode.None;
			// 
			// colPKey
			//
			this.colPKey.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colPKey, "colPKey");
			this.colPKey.Initialize("Pkey");
			// 
			// colExtension
			//
			this.colExtension.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colExtension, "colExtension");
			this.colExtension.Initialize("Extension");
			// 
			// colMediaServer
			//
			this.colMediaServer.ReadOnly = true;
			this.colMediaServer.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colMediaServer, "colMediaServer");
			this.colMediaServer.Initialize("MediaServer");
			// 
			// colReporting
			//
			this.colReporting.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colReporting, "colReporting");
			this.colReporting.Initialize("Reporting");
			// 
			// colLogOnTime
			// 
            resources.ApplyResources(this.colLogOnTime, "colLogOnTime");
			this.colLogOnTime.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colLogOnTime.Initialize("LogOnTime");
			// 
			// colLogOffTime
			// 
            resources.ApplyResources(this.colLogOffTime, "colLogOffTime");
			this.colLogOffTime.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colLogOffTime.Initialize("LogOffTime");
			// 
			// colShiftDuration
			//
			this.colShiftDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colShiftDuration, "colShiftDuration");
			this.colShiftDuration.Initialize("ShiftDuration");
			// 
			// colDNDDuration
			//
			this.colDNDDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colDNDDuration, "colDNDDuration");
			this.colDNDDuration.Initialize("DNDDuration");
			// 
			// colMakeBusyDuration
			//
			this.colMakeBusyDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colMakeBusyDuration, "colMakeBusyDuration");
			this.colMakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// colWorkTimerDuration
			//
			this.colWorkTimerDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colWorkTimerDuration, "colWorkTimerDuration");
			this.colWorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// colACDDuration
			//
			this.colACDDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colACDDuration, "colACDDuration");
			this.colACDDuration.Initialize("ACDDuration");
			// 
			// colHoldACDDuration
			//
			this.colHoldACDDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colHoldACDDuration, "colHoldACDDuration");
			this.colHoldACDDuration.Initialize("HoldACDDuration");
			// 
			// colNonACDDuration
			//
			this.colNonACDDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colNonACDDuration, "colNonACDDuration");
			this.colNonACDDuration.Initialize("NonACDDuration");
			// 
			// colHoldNonACDDuration
			//
			this.colHoldNonACDDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colHoldNonACDDuration, "colHoldNonACDDuration");
			this.colHoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// colOutDuration
			//
			this.colOutDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colOutDuration, "colOutDuration");
			this.colOutDuration.Initialize("OutDuration");
			// 
			// colHoldOutDuration
			//
			this.colHoldOutDuration.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colHoldOutDuration, "colHoldOutDuration");
			this.colHoldOutDuration.Initialize("HoldOutDuration");
			// 
			// colDNDCount
			//
            resources.ApplyResources(this.colDNDCount, "colDNDCount");
			this.colDNDCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colDNDCount.Initialize("DNDCount");
			// 
			// colMKBCount
			//
            resources.ApplyResources(this.colMKBCount, "colMKBCount");
			this.colMKBCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colMKBCount.Initialize("MKBCount");
			// 
			// colACDCount
			//
            resources.ApplyResources(this.colACDCount, "colACDCount");
			this.colACDCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colACDCount.Initialize("ACDCount");
			// 
			// colShortACDCount
			//
            resources.ApplyResources(this.colShortACDCount, "colShortACDCount");
			this.colShortACDCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colShortACDCount.Initialize("ShortACDCount");
			// 
			// colHoldACDCount
			//
            resources.ApplyResources(this.colHoldACDCount, "colHoldACDCount");
			this.colHoldACDCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colHoldACDCount.Initialize("HoldACDCount");
			// 
			// colNonACDCount
			//
            resources.ApplyResources(this.colNonACDCount, "colNonACDCount");
			this.colNonACDCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colNonACDCount.Initialize("NonACDCount");
			// 
			// colHoldNonACDCount
			//
            resources.ApplyResources(this.colHoldNonACDCount, "colHoldNonACDCount");
			this.colHoldNonACDCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colHoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// colOutCount
			//
            resources.ApplyResources(this.colOutCount, "colOutCount");
			this.colOutCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colOutCount.Initialize("OutCount");
			// 
			// colHoldOutCount
			//
            resources.ApplyResources(this.colHoldOutCount, "colHoldOutCount");
			this.colHoldOutCount.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colHoldOutCount.Initialize("HoldOutCount");
			// 
			// colAgentState
			//
			this.colAgentState.ReadOnly = true;
			this.colAgentState.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colAgentState.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent; // initialization so column has a value, on init call language redirect will set right tittle
            resources.ApplyResources(this.colAgentState, "colAgentState");
			this.colAgentState.Initialize("AgentState");
			// 
			// colAvgHandle
			//
            resources.ApplyResources(this.colAvgHandle, "colAvgHandle");
			this.colAvgHandle.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colAvgHandle.Visible = false;
			this.colAvgHandle.Initialize("AvgHandle");
			// 
            // colCallsPerHour
			//
            resources.ApplyResources(this.colCallsPerHour, "colCallsPerHour");
			this.colCallsPerHour.Initialize("CallsPerHour");
			// 
			// colAgentUnavailablePercent
			//
            resources.ApplyResources(this.colAgentUnavailablePercent, "colAgentUnavailablePercent");
			this.colAgentUnavailablePercent.Initialize("AgentUnavailablePercent");
			// 
			// colOccupancy
			//
            resources.ApplyResources(this.colOccupancy, "colOccupancy");
            this.colOccupancy.Visible = false;
			this.colOccupancy.Initialize("Occupancy");
			// 
			// colIsSecondary
			//
            resources.ApplyResources(this.colIsSecondary, "colIsSecondary");
			this.colIsSecondary.Initialize("IsSecondary");

			//
			//colLoggedInNotPresentDuration
			//
			resources.ApplyResources(this.colLoggedInNotPresentDuration, "colLoggedInNotPresentDuration");
			this.colLoggedInNotPresentDuration.Initialize("LoggedInNotPresentDuration");

			// 
			// colExternalTotalTalk
			//
			this.colExternalTotalTalk.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colExternalTotalTalk, "colExternalTotalTalk");
            colExternalTotalTalk.Initialize("ExternalHandleDuration");
			colExternalTotalTalk.Visible = false;
			// 
			// colCurrentTalk
			//
			this.colCurrentTalk.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colCurrentTalk, "colCurrentTalk");
			colCurrentTalk.Initialize("AgentStateTalkDuration");
			colCurrentTalk.Visible = false;
			// 
			// colCurrentIdle
			//
			this.colCurrentIdle.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colCurrentIdle, "colCurrentIdle");
			colCurrentIdle.Initialize("AgentStateIdleDuration");
			colCurrentIdle.Visible = false;
			// 
			// colExternalInbound
			//
			this.colExternalInbound.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colExternalInbound, "colExternalInbound");
			colExternalInbound.Initialize("ExternalInboundCount");
			colExternalInbound.Visible = false;
			// 
			// colExternalOutbound
			//
			this.colExternalOutbound.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colExternalOutbound, "colExternalOutbound");
			colExternalOutbound.Initialize("ExternalOutboundCount");
			colExternalOutbound.Visible = false;
			// 
			// colEventStartedAt
			//
			this.colEventStartedAt.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colEventStartedAt, "colEventStartedAt");
			this.colEventStartedAt.Initialize("EventStartedAt");
			this.colEventStartedAt.Visible = false;
			// 
			// dataRowTemplate1
			//
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
			this.dataRowTemplate1.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.dataRowTemplate1.CanBeSelected = false;
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1PKey);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Extension);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1MediaServer);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Reporting);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1LogOnTime);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1LogOffTime);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ShiftDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DNDDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1MakeBusyDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1WorkTimerDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ACDDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HoldACDDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1NonACDDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HoldNonACDDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1OutDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HoldOutDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DNDCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1MKBCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ACDCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ShortACDCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HoldACDCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1NonACDCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HoldNonACDCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1OutCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HoldOutCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AgentState);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AvgHandle);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1CallsPerHour);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1IsSecondary);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1LoggedInNotPresentDuration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AgentUnavailablePercent);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Occupancy);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ExternalTotalTalk);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1CurrentTalk);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1CurrentIdle);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ExternalInbound);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ExternalOutbound);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1EventStartedAt);
			this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
			this.dataRowTemplate1.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
			// 
			// celldataRowTemplate1PKey
			//
            resources.ApplyResources(this.celldataRowTemplate1PKey, "celldataRowTemplate1PKey");
			this.celldataRowTemplate1PKey.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1PKey.Initialize("Pkey");
			// 
			// celldataRowTemplate1Extension
			//
            resources.ApplyResources(this.celldataRowTemplate1Extension, "celldataRowTemplate1Extension");
			this.celldataRowTemplate1Extension.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1Extension.Initialize("Extension");
			// 
			// celldataRowTemplate1MediaServer
			//
            resources.ApplyResources(this.celldataRowTemplate1MediaServer, "celldataRowTemplate1MediaServer");
			this.celldataRowTemplate1MediaServer.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1MediaServer.Initialize("MediaServer");
			// 
			// celldataRowTemplate1Reporting
			//
            resources.ApplyResources(this.celldataRowTemplate1Reporting, "celldataRowTemplate1Reporting");
			this.celldataRowTemplate1Reporting.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1Reporting.Initialize("Reporting");
			// 
			// celldataRowTemplate1LogOnTime
			// 
            resources.ApplyResources(this.celldataRowTemplate1LogOnTime, "celldataRowTemplate1LogOnTime");
			this.celldataRowTemplate1LogOnTime.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1LogOnTime.Initialize("LogOnTime");
			// 
			// celldataRowTemplate1LogOffTime
			// 
            resources.ApplyResources(this.celldataRowTemplate1LogOffTime, "celldataRowTemplate1LogOffTime");
			this.celldataRowTemplate1LogOffTime.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1LogOffTime.Initialize("LogOffTime");
			// 
			// celldataRowTemplate1ShiftDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1ShiftDuration, "celldataRowTemplate1ShiftDuration");
			this.celldataRowTemplate1ShiftDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1ShiftDuration.Initialize("ShiftDuration");
			// 
			// celldataRowTemplate1DNDDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1DNDDuration, "celldataRowTemplate1DNDDuration");
			this.celldataRowTemplate1DNDDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1DNDDuration.Initialize("DNDDuration");
			// 
			// celldataRowTemplate1MakeBusyDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1MakeBusyDuration, "celldataRowTemplate1MakeBusyDuration");
			this.celldataRowTemplate1MakeBusyDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1MakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// celldataRowTemplate1WorkTimerDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1WorkTimerDuration, "celldataRowTemplate1WorkTimerDuration");
			this.celldataRowTemplate1WorkTimerDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1WorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// celldataRowTemplate1ACDDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1ACDDuration, "celldataRowTemplate1ACDDuration");
			this.celldataRowTemplate1ACDDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1ACDDuration.Initialize("ACDDuration");
			// 
			// celldataRowTemplate1HoldACDDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1HoldACDDuration, "celldataRowTemplate1HoldACDDuration");
			this.celldataRowTemplate1HoldACDDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1HoldACDDuration.Initialize("HoldACDDuration");
			// 
			// celldataRowTemplate1NonACDDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1NonACDDuration, "celldataRowTemplate1NonACDDuration");
			this.celldataRowTemplate1NonACDDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1NonACDDuration.Initialize("NonACDDuration");
			// 
			// celldataRowTemplate1HoldNonACDDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1HoldNonACDDuration, "celldataRowTemplate1HoldNonACDDuration");
			this.celldataRowTemplate1HoldNonACDDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1HoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// celldataRowTemplate1OutDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1OutDuration, "celldataRowTemplate1OutDuration");
			this.celldataRowTemplate1OutDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1OutDuration.Initialize("OutDuration");
			// 
			// celldataRowTemplate1HoldOutDuration
			//
            resources.ApplyResources(this.celldataRowTemplate1HoldOutDuration, "celldataRowTemplate1HoldOutDuration");
			this.celldataRowTemplate1HoldOutDuration.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1HoldOutDuration.Initialize("HoldOutDuration");
			// 
			// celldataRowTemplate1DNDCount
			//
            resources.ApplyResources(this.celldataRowTemplate1DNDCount, "celldataRowTemplate1DNDCount");
			this.celldataRowTemplate1DNDCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1DNDCount.Initialize("DNDCount");
			// 
			// celldataRowTemplate1MKBCount
			//
            resources.ApplyResources(this.celldataRowTemplate1MKBCount, "celldataRowTemplate1MKBCount");
			this.celldataRowTemplate1MKBCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1MKBCount.Initialize("MKBCount");
			// 
			// celldataRowTemplate1ACDCount
			//
            resources.ApplyResources(this.celldataRowTemplate1ACDCount, "celldataRowTemplate1ACDCount");
			this.celldataRowTemplate1ACDCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1ACDCount.Initialize("ACDCount");
			// 
			// celldataRowTemplate1ShortACDCount
			//
            resources.ApplyResources(this.celldataRowTemplate1ShortACDCount, "celldataRowTemplate1ShortACDCount");
			this.celldataRowTemplate1ShortACDCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1ShortACDCount.Initialize("ShortACDCount");
			// 
			// celldataRowTemplate1HoldACDCount
			//
            resources.ApplyResources(this.celldataRowTemplate1HoldACDCount, "celldataRowTemplate1HoldACDCount");
			this.celldataRowTemplate1HoldACDCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1HoldACDCount.Initialize("HoldACDCount");
			// 
			// celldataRowTemplate1NonACDCount
			//
            resources.ApplyResources(this.celldataRowTemplate1NonACDCount, "celldataRowTemplate1NonACDCount");
			this.celldataRowTemplate1NonACDCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1NonACDCount.Initialize("NonACDCount");
			// 
			// celldataRowTemplate1HoldNonACDCount
			//
            resources.ApplyResources(this.celldataRowTemplate1HoldNonACDCount, "celldataRowTemplate1HoldNonACDCount");
			this.celldataRowTemplate1HoldNonACDCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1HoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// celldataRowTemplate1OutCount
			//
            resources.ApplyResources(this.celldataRowTemplate1OutCount, "celldataRowTemplate1OutCount");
			this.celldataRowTemplate1OutCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1OutCount.Initialize("OutCount");
			// 
			// celldataRowTemplate1HoldOutCount
			//
            resources.ApplyResources(this.celldataRowTemplate1HoldOutCount, "celldataRowTemplate1HoldOutCount");
			this.celldataRowTemplate1HoldOutCount.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1HoldOutCount.Initialize("HoldOutCount");
			// 
			// celldataRowTemplate1AgentState
			//
            resources.ApplyResources(this.celldataRowTemplate1AgentState, "celldataRowTemplate1AgentState");
			this.celldataRowTemplate1AgentState.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1AgentState.Initialize("AgentState");
			// 
			// celldataRowTemplate1AvgHandle
			//
            resources.ApplyResources(this.celldataRowTemplate1AvgHandle, "celldataRowTemplate1AvgHandle");
			this.celldataRowTemplate1AvgHandle.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1AvgHandle.Initialize("AvgHandle");
			// 
			// celldataRowTemplate1CallsPerHour
			//
            resources.ApplyResources(this.celldataRowTemplate1CallsPerHour, "celldataRowTemplate1CallsPerHour");
            this.celldataRowTemplate1CallsPerHour.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.celldataRowTemplate1CallsPerHour.Initialize("CallsPerHour");
			// 
			// celldataRowTemplate1AgentUnavailablePercent
			//
            resources.ApplyResources(this.celldataRowTemplate1AgentUnavailablePercent, "celldataRowTemplate1AgentUnavailablePercent");
            this.celldataRowTemplate1AgentUnavailablePercent.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.celldataRowTemplate1AgentUnavailablePercent.Initialize("AgentUnavailablePercent");
			// 
			// celldataRowTemplate1Occupancy
			//
            resources.ApplyResources(this.celldataRowTemplate1Occupancy, "celldataRowTemplate1Occupancy");
            this.celldataRowTemplate1Occupancy.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.celldataRowTemplate1Occupancy.Initialize("Occupancy");
			// 
			// celldataRowTemplate1ExternalTotalTalk
			//
            resources.ApplyResources(this.celldataRowTemplate1ExternalTotalTalk, "celldataRowTemplate1ExternalTotalTalk");
			celldataRowTemplate1ExternalTotalTalk.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			celldataRowTemplate1ExternalTotalTalk.Initialize("ExternalHandleDuration");
			// 
			// celldataRowTemplate1CurrentTalk
			//
            resources.ApplyResources(this.celldataRowTemplate1CurrentTalk, "celldataRowTemplate1CurrentTalk");
			celldataRowTemplate1CurrentTalk.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			celldataRowTemplate1CurrentTalk.Initialize("AgentStateTalkDuration");
			// 
			// celldataRowTemplate1CurrentIdle
			//
            resources.ApplyResources(this.celldataRowTemplate1CurrentIdle, "celldataRowTemplate1CurrentIdle");
			celldataRowTemplate1CurrentIdle.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			celldataRowTemplate1CurrentIdle.Initialize("AgentStateIdleDuration");
			// 
			// celldataRowTemplate1ExternalInbound
			//
            resources.ApplyResources(this.celldataRowTemplate1ExternalInbound, "celldataRowTemplate1ExternalInbound");
			celldataRowTemplate1ExternalInbound.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			celldataRowTemplate1ExternalInbound.Initialize("ExternalInboundCount");
			// 
			// celldataRowTemplate1ExternalOutbound
			//
            resources.ApplyResources(this.celldataRowTemplate1ExternalOutbound, "celldataRowTemplate1ExternalOutbound");
			celldataRowTemplate1ExternalOutbound.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			celldataRowTemplate1ExternalOutbound.Initialize("ExternalOutboundCount");
			// 
			// celldataRowTemplate1EventStartedAt
			//
            resources.ApplyResources(this.celldataRowTemplate1EventStartedAt, "celldataRowTemplate1EventStartedAt");
			celldataRowTemplate1EventStartedAt.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
				celldataRowTemplate1EventStartedAt.Initialize("EventStartedAt");
			// 
			// groupByRow1
			//
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
			this.groupByRow1.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
			this.groupByRow1.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			//
            resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
			this.columnManagerRow1.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1PKey);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Extension);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1MediaServer);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Reporting);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1LogOnTime);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1LogOffTime);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ShiftDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DNDDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1MakeBusyDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1WorkTimerDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ACDDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HoldACDDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1NonACDDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HoldNonACDDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1OutDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HoldOutDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1LoggedInNotPresentDuration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DNDCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1MKBCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ACDCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ShortACDCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HoldACDCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1NonACDCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HoldNonACDCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1OutCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HoldOutCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AgentState);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AvgHandle);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1CallsPerHour);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1IsSecondary);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AgentUnavailablePercent);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Occupancy);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ExternalTotalTalk);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1CurrentTalk);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1CurrentIdle);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ExternalInbound);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ExternalOutbound);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1EventStartedAt);
			this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
			this.columnManagerRow1.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
			// 
			// cellcolumnManagerRow1PKey
			//
            resources.ApplyResources(this.cellcolumnManagerRow1PKey, "cellcolumnManagerRow1PKey");
			this.cellcolumnManagerRow1PKey.Initialize("Pkey");
			// 
			// cellcolumnManagerRow1Extension
			//
            resources.ApplyResources(this.cellcolumnManagerRow1Extension, "cellcolumnManagerRow1Extension");
			this.cellcolumnManagerRow1Extension.Initialize("Extension");
			// 
			// cellcolumnManagerRow1MediaServer
			//
            resources.ApplyResources(this.cellcolumnManagerRow1MediaServer, "cellcolumnManagerRow1MediaServer");
			this.cellcolumnManagerRow1MediaServer.Initialize("MediaServer");
			// 
			// cellcolumnManagerRow1Reporting
			//
            resources.ApplyResources(this.cellcolumnManagerRow1Reporting, "cellcolumnManagerRow1Reporting");
			this.cellcolumnManagerRow1Reporting.Initialize("Reporting");
			// 
			// cellcolumnManagerRow1LogOnTime
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LogOnTime, "cellcolumnManagerRow1LogOnTime");
			this.cellcolumnManagerRow1LogOnTime.Initialize("LogOnTime");
			// 
			// cellcolumnManagerRow1LogOffTime
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LogOffTime, "cellcolumnManagerRow1LogOffTime");
			this.cellcolumnManagerRow1LogOffTime.Initialize("LogOffTime");
			// 
			// cellcolumnManagerRow1ShiftDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ShiftDuration, "cellcolumnManagerRow1ShiftDuration");
			this.cellcolumnManagerRow1ShiftDuration.Initialize("ShiftDuration");
			// 
			// cellcolumnManagerRow1DNDDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1DNDDuration, "cellcolumnManagerRow1DNDDuration");
			this.cellcolumnManagerRow1DNDDuration.Initialize("DNDDuration");
			// 
			// cellcolumnManagerRow1MakeBusyDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1MakeBusyDuration, "cellcolumnManagerRow1MakeBusyDuration");
			this.cellcolumnManagerRow1MakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// cellcolumnManagerRow1WorkTimerDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1WorkTimerDuration, "cellcolumnManagerRow1WorkTimerDuration");
			this.cellcolumnManagerRow1WorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// cellcolumnManagerRow1ACDDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ACDDuration, "cellcolumnManagerRow1ACDDuration");
			this.cellcolumnManagerRow1ACDDuration.Initialize("ACDDuration");
			// 
			// cellcolumnManagerRow1HoldACDDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1HoldACDDuration, "cellcolumnManagerRow1HoldACDDuration");
			this.cellcolumnManagerRow1HoldACDDuration.Initialize("HoldACDDuration");
			// 
			// cellcolumnManagerRow1NonACDDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1NonACDDuration, "cellcolumnManagerRow1NonACDDuration");
			this.cellcolumnManagerRow1NonACDDuration.Initialize("NonACDDuration");
			// 
			// cellcolumnManagerRow1HoldNonACDDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1HoldNonACDDuration, "cellcolumnManagerRow1HoldNonACDDuration");
			this.cellcolumnManagerRow1HoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// cellcolumnManagerRow1OutDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1OutDuration, "cellcolumnManagerRow1OutDuration");
			this.cellcolumnManagerRow1OutDuration.Initialize("OutDuration");
			// 
			// cellcolumnManagerRow1HoldOutDuration
			//
            resources.ApplyResources(this.cellcolumnManagerRow1HoldOutDuration, "cellcolumnManagerRow1HoldOutDuration");
			this.cellcolumnManagerRow1HoldOutDuration.Initialize("HoldOutDuration");
			// 
			// cellcolumnManagerRow1DNDCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1DNDCount, "cellcolumnManagerRow1DNDCount");
			this.cellcolumnManagerRow1DNDCount.Initialize("DNDCount");
			// 
			// cellcolumnManagerRow1MKBCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1MKBCount, "cellcolumnManagerRow1MKBCount");
			this.cellcolumnManagerRow1MKBCount.Initialize("MKBCount");
			// 
			// cellcolumnManagerRow1ACDCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ACDCount, "cellcolumnManagerRow1ACDCount");
			this.cellcolumnManagerRow1ACDCount.Initialize("ACDCount");
			// 
			// cellcolumnManagerRow1ShortACDCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ShortACDCount, "cellcolumnManagerRow1ShortACDCount");
			this.cellcolumnManagerRow1ShortACDCount.Initialize("ShortACDCount");
			// 
			// cellcolumnManagerRow1HoldACDCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1HoldACDCount, "cellcolumnManagerRow1HoldACDCount");
			this.cellcolumnManagerRow1HoldACDCount.Initialize("HoldACDCount");
			// 
			// cellcolumnManagerRow1NonACDCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1NonACDCount, "cellcolumnManagerRow1NonACDCount");
			this.cellcolumnManagerRow1NonACDCount.Initialize("NonACDCount");
			// 
			// cellcolumnManagerRow1HoldNonACDCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1HoldNonACDCount, "cellcolumnManagerRow1HoldNonACDCount");
			this.cellcolumnManagerRow1HoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// cellcolumnManagerRow1OutCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1OutCount, "cellcolumnManagerRow1OutCount");
			this.cellcolumnManagerRow1OutCount.Initialize("OutCount");
			// 
			// cellcolumnManagerRow1HoldOutCount
			//
            resources.ApplyResources(this.cellcolumnManagerRow1HoldOutCount, "cellcolumnManagerRow1HoldOutCount");
			this.cellcolumnManagerRow1HoldOutCount.Initialize("HoldOutCount");
			// 
			// cellcolumnManagerRow1AgentState
			//
            resources.ApplyResources(this.cellcolumnManagerRow1AgentState, "cellcolumnManagerRow1AgentState");
			this.cellcolumnManagerRow1AgentState.Initialize("AgentState");
			// 
			// cellcolumnManagerRow1AvgHandle
			//
            resources.ApplyResources(this.cellcolumnManagerRow1AvgHandle, "cellcolumnManagerRow1AvgHandle");
			this.cellcolumnManagerRow1AvgHandle.Initialize("AvgHandle");
			// 
			// cellcolumnManagerRow1CallsPerHour
			//
            resources.ApplyResources(this.cellcolumnManagerRow1CallsPerHour, "cellcolumnManagerRow1CallsPerHour");
            this.cellcolumnManagerRow1CallsPerHour.Initialize("CallsPerHour");
			// 
			// cellcolumnManagerRow1AgentUnavailablePercent
			//
            resources.ApplyResources(this.cellcolumnManagerRow1AgentUnavailablePercent, "cellcolumnManagerRow1AgentUnavailablePercent");
            this.cellcolumnManagerRow1AgentUnavailablePercent.Initialize("AgentUnavailablePercent");
			// 
			// cellcolumnManagerRow1Occupancy
			//
            resources.ApplyResources(this.cellcolumnManagerRow1Occupancy, "cellcolumnManagerRow1Occupancy");
			this.cellcolumnManagerRow1Occupancy.Initialize("Occupancy");
			// 
			// cellcolumnManagerRow1ExternalTotalTalk
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ExternalTotalTalk, "cellcolumnManagerRow1ExternalTotalTalk");
			cellcolumnManagerRow1ExternalTotalTalk.Initialize("ExternalHandleDuration");
			// 
			// cellcolumnManagerRow1CurrentTalk
			//
            resources.ApplyResources(this.cellcolumnManagerRow1CurrentTalk, "cellcolumnManagerRow1CurrentTalk");
			cellcolumnManagerRow1CurrentTalk.Initialize("AgentStateTalkDuration");
			// 
			// cellcolumnManagerRow1CurrentIdle
			//
            resources.ApplyResources(this.cellcolumnManagerRow1CurrentIdle, "cellcolumnManagerRow1CurrentIdle");
			cellcolumnManagerRow1CurrentIdle.Initialize("AgentStateIdleDuration");
			// 
			// cellcolumnManagerRow1ExternalInbound
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ExternalInbound, "cellcolumnManagerRow1ExternalInbound");
			cellcolumnManagerRow1ExternalInbound.Initialize("ExternalInboundCount");
			// 
			// cellcolumnManagerRow1ExternalOutbound
			//
            resources.ApplyResources(this.cellcolumnManagerRow1ExternalOutbound, "cellcolumnManagerRow1ExternalOutbound");
			cellcolumnManagerRow1ExternalOutbound.Initialize("ExternalOutboundCount");
			// 
			// cellcolumnManagerRow1EventStartedAt
			//
            resources.ApplyResources(this.cellcolumnManagerRow1EventStartedAt, "cellcolumnManagerRow1EventStartedAt");
			cellcolumnManagerRow1EventStartedAt.Initialize("EventStartedAt");
			// 
            // Monitor_AgentShift
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridControlAgentShift);
			this.Name = "Monitor_AgentShift";
			this.Controls.SetChildIndex(this.infoDisplayControl, 0);
			this.Controls.SetChildIndex(this.gridControlAgentShift, 0);
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlAgentShift)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		
		#region Fields

		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AddRemoveItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AlarmsItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ClearAlarmsItem;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AgentState;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AvgHandle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CallsPerHour;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CurrentIdle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CurrentTalk;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AgentUnavailablePercent;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Occupancy;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DNDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DNDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1EventStartedAt;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ExternalInbound;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ExternalOutbound;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ExternalTotalTalk;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Extension;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HoldACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HoldACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HoldNonACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HoldNonACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HoldOutCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HoldOutDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LogOffTime;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LogOnTime;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1MakeBusyDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1MediaServer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1MKBCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1NonACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1NonACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1OutCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1OutDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1PKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Reporting;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ShiftDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ShortACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1WorkTimerDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1ACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate1ACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1AgentState;
		private Xceed.Grid.DataCell celldataRowTemplate1AvgHandle;
		private Xceed.Grid.DataCell celldataRowTemplate1CallsPerHour;
		private Xceed.Grid.DataCell celldataRowTemplate1ExternalTotalTalk;
		private Xceed.Grid.DataCell celldataRowTemplate1CurrentIdle;
		private Xceed.Grid.DataCell celldataRowTemplate1CurrentTalk;
		private Xceed.Grid.DataCell celldataRowTemplate1AgentUnavailablePercent;
		private Xceed.Grid.DataCell celldataRowTemplate1Occupancy;
		private Xceed.Grid.DataCell celldataRowTemplate1DNDCount;
		private Xceed.Grid.DataCell celldataRowTemplate1DNDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1EventStartedAt;
		private Xceed.Grid.DataCell celldataRowTemplate1ExternalInbound;
		private Xceed.Grid.DataCell celldataRowTemplate1ExternalOutbound;
		private Xceed.Grid.DataCell celldataRowTemplate1Extension;
		private Xceed.Grid.DataCell celldataRowTemplate1HoldACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate1HoldACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1HoldNonACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate1HoldNonACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1HoldOutCount;
		private Xceed.Grid.DataCell celldataRowTemplate1HoldOutDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1LogOffTime;
		private Xceed.Grid.DataCell celldataRowTemplate1LogOnTime;
		private Xceed.Grid.DataCell celldataRowTemplate1MakeBusyDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1MediaServer;
		private Xceed.Grid.DataCell celldataRowTemplate1MKBCount;
		private Xceed.Grid.DataCell celldataRowTemplate1NonACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate1NonACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1OutCount;
		private Xceed.Grid.DataCell celldataRowTemplate1OutDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1PKey;
		private Xceed.Grid.DataCell celldataRowTemplate1Reporting;
		private Xceed.Grid.DataCell celldataRowTemplate1ShiftDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1ShortACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate1WorkTimerDuration;
		private Xceed.Grid.DataBoundColumn colACDCount;
		private Xceed.Grid.DataBoundColumn colACDDuration;
		private Xceed.Grid.DataBoundColumn colAgentState;
		private Xceed.Grid.DataBoundColumn colAvgHandle;
		private Xceed.Grid.DataBoundColumn colCallsPerHour;
		private Xceed.Grid.DataBoundColumn colCurrentIdle;
		private Xceed.Grid.DataBoundColumn colCurrentTalk;
		private Xceed.Grid.DataBoundColumn colAgentUnavailablePercent;
		private Xceed.Grid.DataBoundColumn colOccupancy;
		private Xceed.Grid.DataBoundColumn colHoldACDCount;
		private Xceed.Grid.DataBoundColumn colHoldACDDuration;
		private Xceed.Grid.DataBoundColumn colHoldNonACDCount;
		private Xceed.Grid.DataBoundColumn colHoldNonACDDuration;
		private Xceed.Grid.DataBoundColumn colHoldOutCount;
		private Xceed.Grid.DataBoundColumn colHoldOutDuration;
		private Xceed.Grid.DataBoundColumn colLogOffTime;
		private Xceed.Grid.DataBoundColumn colLogOnTime;
		private Xceed.Grid.DataBoundColumn colNonACDCount;
		private Xceed.Grid.DataBoundColumn colNonACDDuration;
		private Xceed.Grid.DataBoundColumn colOutCount;
		private Xceed.Grid.DataBoundColumn colOutDuration;
		private Xceed.Grid.DataBoundColumn colDNDCount;
		private Xceed.Grid.DataBoundColumn colDNDDuration;
		private Xceed.Grid.DataBoundColumn colMakeBusyDuration;
		private Xceed.Grid.DataBoundColumn colEventStartedAt;
		private Xceed.Grid.DataBoundColumn colExternalInbound;
		private Xceed.Grid.DataBoundColumn colExternalOutbound;
		private Xceed.Grid.DataBoundColumn colExternalTotalTalk;
		private Xceed.Grid.DataBoundColumn colExtension;
		private Xceed.Grid.DataBoundColumn colWorkTimerDuration;
		private Xceed.Grid.DataBoundColumn colMediaServer;
		private Xceed.Grid.DataBoundColumn colMKBCount;
		private Xceed.Grid.DataBoundColumn colPKey;
		private Xceed.Grid.DataBoundColumn colReporting;
		private Xceed.Grid.DataBoundColumn colShiftDuration;
		private Xceed.Grid.DataBoundColumn colShortACDCount;
		private Xceed.Grid.GridControl gridControlAgentShift;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem FilterItem;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemContext;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PrintGridItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PropertiesItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SizeGridToFrameItem;

		#endregion Fields

		private Xceed.Grid.DataBoundColumn colIsSecondary;
		private Xceed.Grid.DataCell celldataRowTemplate1IsSecondary;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1IsSecondary;
		private Xceed.Grid.DataBoundColumn colLoggedInNotPresentDuration;
		private Xceed.Grid.DataCell celldataRowTemplate1LoggedInNotPresentDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LoggedInNotPresentDuration;
	}
}
