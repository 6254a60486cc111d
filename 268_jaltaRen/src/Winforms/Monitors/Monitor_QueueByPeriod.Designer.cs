namespace jaltaRen.WinForms.Monitors {
	public partial class Monitor_QueueByPeriod : MonitorBase {
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Monitor_QueueByPeriod));
			this.mDSCCC = new jaltaRen.Application.Data.Configuration.ApplicationData();
			this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.ClearAlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.SizeGridToFrameItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.FilterItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.AlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.PropertiesItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.PrintGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.gridControl1 = new Xceed.Grid.GridControl();
			this.colPKey = new Xceed.Grid.DataBoundColumn();
			this.colInterval1 = new Xceed.Grid.DataBoundColumn();
			this.colIntervalTime = new Xceed.Grid.DataBoundColumn();
			this.colOfferred1 = new Xceed.Grid.DataBoundColumn();
			this.colHandled1 = new Xceed.Grid.DataBoundColumn();
			this.colShortAbandon1 = new Xceed.Grid.DataBoundColumn();
			this.colAbandon1 = new Xceed.Grid.DataBoundColumn();
			this.colInterflow1 = new Xceed.Grid.DataBoundColumn();
			this.colRequeue1 = new Xceed.Grid.DataBoundColumn();
			this.colHandleByOnePercent1 = new Xceed.Grid.DataBoundColumn();
			this.colHandleByTwoPercent1 = new Xceed.Grid.DataBoundColumn();
			this.colHandleByThreePercent1 = new Xceed.Grid.DataBoundColumn();
			this.colHandleByFourPercent1 = new Xceed.Grid.DataBoundColumn();
			this.colAverageTimeToHandle1 = new Xceed.Grid.DataBoundColumn();
			this.colAverageTimeToAbandon1 = new Xceed.Grid.DataBoundColumn();
			this.colAverageTimeToInterflow1 = new Xceed.Grid.DataBoundColumn();
			this.colTotalTalk1 = new Xceed.Grid.DataBoundColumn();
			this.colAverageTalk1 = new Xceed.Grid.DataBoundColumn();
			this.colServiceLevelPercentToday1 = new Xceed.Grid.DataBoundColumn();
			this.colHandlePercent1 = new Xceed.Grid.DataBoundColumn();
			this.colTotalWorktimer = new Xceed.Grid.DataBoundColumn();
			this.colTotalMakeBusy = new Xceed.Grid.DataBoundColumn();
			this.colTotalOccupancy = new Xceed.Grid.DataBoundColumn();
			this.colHandleByOneCount = new Xceed.Grid.DataBoundColumn();
			this.colHandleByTwoCount = new Xceed.Grid.DataBoundColumn();
			this.colHandleByThreeCount = new Xceed.Grid.DataBoundColumn();
			this.colHandleByFourCount = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1PKey = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Interval = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1IntervalTime = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Offerred = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Handled = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ShortAbandon = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Abandon = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Interflow = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Requeue = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByOnePercent = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByTwoPercent = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByThreePercent = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByFourPercent = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTimeToHandle = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTimeToAbandon = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTimeToInterflow = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalTalk = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1AverageTalk = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ServiceLevelPercentToday = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandlePercent = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalWorktimer = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalMakeBusy = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1TotalOccupancy = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByOneCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByTwoCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByThreeCount = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1HandleByFourCount = new Xceed.Grid.DataCell();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1PKey = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Interval = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1IntervalTime = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Offerred = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Handled = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ShortAbandon = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Abandon = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Interflow = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Requeue = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByOnePercent = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByTwoPercent = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByThreePercent = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByFourPercent = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTimeToHandle = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTimeToAbandon = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTimeToInterflow = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalTalk = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1AverageTalk = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ServiceLevelPercentToday = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandlePercent = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalWorktimer = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalMakeBusy = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1TotalOccupancy = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByOneCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByTwoCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByThreeCount = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1HandleByFourCount = new Xceed.Grid.ColumnManagerCell();
			((System.ComponentModel.ISupportInitialize)(this.mDSCCC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// infoDisplayControl
			// 
			this.infoDisplayControl.Name = "infoDisplayControl";
			this.infoDisplayControl.Size = ((System.Drawing.Size)(resources.GetObject("infoDisplayControl.Size")));
			// 
			// mDSCCC
			// 
			this.mDSCCC.DataSetName = "DSCCC";
			this.mDSCCC.Locale = new System.Globalization.CultureInfo("en-US");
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
			this.SizeGridToFrameItem,
			this.FilterItem,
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
			// gridControl1
			// 
			this.gridControl1.AccessibleDescription = resources.GetString("gridControl1.AccessibleDescription");
			this.gridControl1.AccessibleName = resources.GetString("gridControl1.AccessibleName");
			this.gridControl1.AllowCellNavigation = false;
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.Anchor")));
			this.gridControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.BackgroundImage")));
			this.gridControl1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridControl1.BackgroundImageAlignment")));
			this.gridControl1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridControl1.BackgroundImageStyle")));
			this.gridControl1.Columns.Add(this.colPKey);
			this.gridControl1.Columns.Add(this.colInterval1);
			this.gridControl1.Columns.Add(this.colIntervalTime);
			this.gridControl1.Columns.Add(this.colOfferred1);
			this.gridControl1.Columns.Add(this.colHandled1);
			this.gridControl1.Columns.Add(this.colShortAbandon1);
			this.gridControl1.Columns.Add(this.colAbandon1);
			this.gridControl1.Columns.Add(this.colInterflow1);
			this.gridControl1.Columns.Add(this.colRequeue1);
			this.gridControl1.Columns.Add(this.colHandleByOnePercent1);
			this.gridControl1.Columns.Add(this.colHandleByTwoPercent1);
			this.gridControl1.Columns.Add(this.colHandleByThreePercent1);
			this.gridControl1.Columns.Add(this.colHandleByFourPercent1);
			this.gridControl1.Columns.Add(this.colAverageTimeToHandle1);
			this.gridControl1.Columns.Add(this.colAverageTimeToAbandon1);
			this.gridControl1.Columns.Add(this.colAverageTimeToInterflow1);
			this.gridControl1.Columns.Add(this.colTotalTalk1);
			this.gridControl1.Columns.Add(this.colAverageTalk1);
			this.gridControl1.Columns.Add(this.colServiceLevelPercentToday1);
			this.gridControl1.Columns.Add(this.colHandlePercent1);
			this.gridControl1.Columns.Add(this.colTotalWorktimer);
			this.gridControl1.Columns.Add(this.colTotalMakeBusy);
			this.gridControl1.Columns.Add(this.colTotalOccupancy);
			this.gridControl1.Columns.Add(this.colHandleByOneCount);
			this.gridControl1.Columns.Add(this.colHandleByTwoCount);
			this.gridControl1.Columns.Add(this.colHandleByThreeCount);
			this.gridControl1.Columns.Add(this.colHandleByFourCount);
			this.gridControl1.DataRowTemplate = this.dataRowTemplate1;
			this.gridControl1.DataSource = this.mDSCCC.QueueByPeriod;
			this.gridControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridControl1.Dock")));
			this.gridControl1.Enabled = ((bool)(resources.GetObject("gridControl1.Enabled")));
			this.gridControl1.FixedColumnSplitter.Visible = false;
			this.gridControl1.FixedHeaderRows.Add(this.groupByRow1);
			this.gridControl1.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridControl1.Font = ((System.Drawing.Font)(resources.GetObject("gridControl1.Font")));
			this.gridControl1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("gridControl1.HorizontalAlignment")));
			this.gridControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.ImeMode")));
			this.gridControl1.Location = ((System.Drawing.Point)(resources.GetObject("gridControl1.Location")));
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ReadOnly = true;
			this.gridControl1.RowSelectorPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.RowSelectorPane.BackgroundImage")));
			this.gridControl1.RowSelectorPane.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridControl1.RowSelectorPane.BackgroundImageAlignment")));
			this.gridControl1.RowSelectorPane.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridControl1.RowSelectorPane.BackgroundImageStyle")));
			this.gridControl1.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.CurrentImageIndex")));
			this.gridControl1.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.DefaultImageIndex")));
			this.gridControl1.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.EditImageIndex")));
			this.gridControl1.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.ErrorImageIndex")));
			this.gridControl1.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.InsertImageIndex")));
			this.gridControl1.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.SelectedImageIndex")));
			this.gridControl1.RowSelectorPane.Width = ((int)(resources.GetObject("gridControl1.RowSelectorPane.Width")));
			this.gridControl1.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.gridControl1.SideMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.SideMargin.BackgroundImage")));
			this.gridControl1.SideMargin.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridControl1.SideMargin.BackgroundImageAlignment")));
			this.gridControl1.SideMargin.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridControl1.SideMargin.BackgroundImageStyle")));
			this.gridControl1.SideMargin.Width = ((int)(resources.GetObject("gridControl1.SideMargin.Width")));
			this.gridControl1.Size = ((System.Drawing.Size)(resources.GetObject("gridControl1.Size")));
			this.gridControl1.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colIntervalTime});
			this.gridControl1.TabIndex = ((int)(resources.GetObject("gridControl1.TabIndex")));
			this.gridControl1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("gridControl1.VerticalAlignment")));
			this.gridControl1.Visible = ((bool)(resources.GetObject("gridControl1.Visible")));
			// 
			// colPKey
			// 
			this.colPKey.Font = ((System.Drawing.Font)(resources.GetObject("colPKey.Font")));
			this.colPKey.FormatSpecifier = resources.GetString("colPKey.FormatSpecifier");
			this.colPKey.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colPKey.HorizontalAlignment")));
			this.colPKey.MaxWidth = ((int)(resources.GetObject("colPKey.MaxWidth")));
			this.colPKey.MinWidth = ((int)(resources.GetObject("colPKey.MinWidth")));
			this.colPKey.NullText = resources.GetString("colPKey.NullText");
			this.colPKey.Title = resources.GetString("colPKey.Title");
			this.colPKey.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colPKey.VerticalAlignment")));
			this.colPKey.Visible = false;
			this.colPKey.VisibleIndex = ((int)(resources.GetObject("colPKey.VisibleIndex")));
			this.colPKey.Width = ((int)(resources.GetObject("colPKey.Width")));
			this.colPKey.Initialize(cPkey);
			// 
			// colInterval
			// 
			this.colInterval1.Font = ((System.Drawing.Font)(resources.GetObject("colInterval1.Font")));
			this.colInterval1.FormatSpecifier = resources.GetString("colInterval1.FormatSpecifier");
			this.colInterval1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colInterval1.HorizontalAlignment")));
			this.colInterval1.MaxWidth = ((int)(resources.GetObject("colInterval1.MaxWidth")));
			this.colInterval1.MinWidth = ((int)(resources.GetObject("colInterval1.MinWidth")));
			this.colInterval1.NullText = resources.GetString("colInterval1.NullText");
			this.colInterval1.Title = resources.GetString("colInterval1.Title");
			this.colInterval1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colInterval1.VerticalAlignment")));
			this.colInterval1.Visible = false;
			this.colInterval1.VisibleIndex = ((int)(resources.GetObject("colInterval1.VisibleIndex")));
			this.colInterval1.Width = ((int)(resources.GetObject("colInterval1.Width")));
			this.colInterval1.Initialize("Interval");
			// 
			// colIntervalTime
			// 
			this.colIntervalTime.CanBeSorted = true;
			this.colIntervalTime.Font = ((System.Drawing.Font)(resources.GetObject("colIntervalTime.Font")));
			this.colIntervalTime.FormatSpecifier = resources.GetString("colIntervalTime.FormatSpecifier");
			this.colIntervalTime.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colIntervalTime.HorizontalAlignment")));
			this.colIntervalTime.MaxWidth = ((int)(resources.GetObject("colIntervalTime.MaxWidth")));
			this.colIntervalTime.MinWidth = ((int)(resources.GetObject("colIntervalTime.MinWidth")));
			this.colIntervalTime.NullText = resources.GetString("colIntervalTime.NullText");
			this.colIntervalTime.ReadOnly = true;
			this.colIntervalTime.SortDirection = Xceed.Grid.SortDirection.Descending;
			this.colIntervalTime.Title = resources.GetString("colIntervalTime.Title");
			this.colIntervalTime.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colIntervalTime.VerticalAlignment")));
			this.colIntervalTime.VisibleIndex = ((int)(resources.GetObject("colIntervalTime.VisibleIndex")));
			this.colIntervalTime.Width = ((int)(resources.GetObject("colIntervalTime.Width")));
			this.colIntervalTime.Initialize("IntervalTime");
			// 
			// colOfferred1
			// 
			this.colOfferred1.CanBeSorted = false;
			this.colOfferred1.Font = ((System.Drawing.Font)(resources.GetObject("colOfferred1.Font")));
			this.colOfferred1.FormatSpecifier = resources.GetString("colOfferred1.FormatSpecifier");
			this.colOfferred1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colOfferred1.HorizontalAlignment")));
			this.colOfferred1.MaxWidth = ((int)(resources.GetObject("colOfferred1.MaxWidth")));
			this.colOfferred1.MinWidth = ((int)(resources.GetObject("colOfferred1.MinWidth")));
			this.colOfferred1.NullText = resources.GetString("colOfferred1.NullText");
			this.colOfferred1.ReadOnly = true;
			this.colOfferred1.Title = resources.GetString("colOfferred1.Title");
			this.colOfferred1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colOfferred1.VerticalAlignment")));
			this.colOfferred1.VisibleIndex = ((int)(resources.GetObject("colOfferred1.VisibleIndex")));
			this.colOfferred1.Width = ((int)(resources.GetObject("colOfferred1.Width")));
			this.colOfferred1.Initialize("Offerred");
			// 
			// colHandled
			// 
			this.colHandled1.CanBeSorted = false;
			this.colHandled1.Font = ((System.Drawing.Font)(resources.GetObject("colHandled1.Font")));
			this.colHandled1.FormatSpecifier = resources.GetString("colHandled1.FormatSpecifier");
			this.colHandled1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandled1.HorizontalAlignment")));
			this.colHandled1.MaxWidth = ((int)(resources.GetObject("colHandled1.MaxWidth")));
			this.colHandled1.MinWidth = ((int)(resources.GetObject("colHandled1.MinWidth")));
			this.colHandled1.NullText = resources.GetString("colHandled1.NullText");
			this.colHandled1.ReadOnly = true;
			this.colHandled1.Tag = resources.GetString("colHandled1.ToolTip");
			this.colHandled1.Title = resources.GetString("colHandled1.Title");
			this.colHandled1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandled1.VerticalAlignment")));
			this.colHandled1.VisibleIndex = ((int)(resources.GetObject("colHandled1.VisibleIndex")));
			this.colHandled1.Width = ((int)(resources.GetObject("colHandled1.Width")));
			this.colHandled1.Initialize("Handled");
			// 
			// colShortAbandon
			// 
			this.colShortAbandon1.CanBeSorted = false;
			this.colShortAbandon1.Font = ((System.Drawing.Font)(resources.GetObject("colShortAbandon1.Font")));
			this.colShortAbandon1.FormatSpecifier = resources.GetString("colShortAbandon1.FormatSpecifier");
			this.colShortAbandon1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colShortAbandon1.HorizontalAlignment")));
			this.colShortAbandon1.MaxWidth = ((int)(resources.GetObject("colShortAbandon1.MaxWidth")));
			this.colShortAbandon1.MinWidth = ((int)(resources.GetObject("colShortAbandon1.MinWidth")));
			this.colShortAbandon1.NullText = resources.GetString("colShortAbandon1.NullText");
			this.colShortAbandon1.ReadOnly = true;
			this.colShortAbandon1.Tag = resources.GetString("colShortAbandon1.ToolTip");
			this.colShortAbandon1.Title = resources.GetString("colShortAbandon1.Title");
			this.colShortAbandon1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colShortAbandon1.VerticalAlignment")));
			this.colShortAbandon1.VisibleIndex = ((int)(resources.GetObject("colShortAbandon1.VisibleIndex")));
			this.colShortAbandon1.Width = ((int)(resources.GetObject("colShortAbandon1.Width")));
			this.colShortAbandon1.Initialize("ShortAbandon");
			// 
			// colAbandon
			// 
			this.colAbandon1.CanBeSorted = false;
			this.colAbandon1.Font = ((System.Drawing.Font)(resources.GetObject("colAbandon1.Font")));
			this.colAbandon1.FormatSpecifier = resources.GetString("colAbandon1.FormatSpecifier");
			this.colAbandon1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAbandon1.HorizontalAlignment")));
			this.colAbandon1.MaxWidth = ((int)(resources.GetObject("colAbandon1.MaxWidth")));
			this.colAbandon1.MinWidth = ((int)(resources.GetObject("colAbandon1.MinWidth")));
			this.colAbandon1.NullText = resources.GetString("colAbandon1.NullText");
			this.colAbandon1.ReadOnly = true;
			this.colAbandon1.Tag = resources.GetString("colAbandon1.ToolTip");
			this.colAbandon1.Title = resources.GetString("colAbandon1.Title");
			this.colAbandon1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAbandon1.VerticalAlignment")));
			this.colAbandon1.VisibleIndex = ((int)(resources.GetObject("colAbandon1.VisibleIndex")));
			this.colAbandon1.Width = ((int)(resources.GetObject("colAbandon1.Width")));
			this.colAbandon1.Initialize("Abandon");
			// 
			// colInterflow
			// 
			this.colInterflow1.CanBeSorted = false;
			this.colInterflow1.Font = ((System.Drawing.Font)(resources.GetObject("colInterflow1.Font")));
			this.colInterflow1.FormatSpecifier = resources.GetString("colInterflow1.FormatSpecifier");
			this.colInterflow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colInterflow1.HorizontalAlignment")));
			this.colInterflow1.MaxWidth = ((int)(resources.GetObject("colInterflow1.MaxWidth")));
			this.colInterflow1.MinWidth = ((int)(resources.GetObject("colInterflow1.MinWidth")));
			this.colInterflow1.NullText = resources.GetString("colInterflow1.NullText");
			this.colInterflow1.ReadOnly = true;
			this.colInterflow1.Tag = resources.GetString("colInterflow1.ToolTip");
			this.colInterflow1.Title = resources.GetString("colInterflow1.Title");
			this.colInterflow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colInterflow1.VerticalAlignment")));
			this.colInterflow1.VisibleIndex = ((int)(resources.GetObject("colInterflow1.VisibleIndex")));
			this.colInterflow1.Width = ((int)(resources.GetObject("colInterflow1.Width")));
			this.colInterflow1.Initialize("Interflow");
			// 
			// colRequeue
			// 
			this.colRequeue1.CanBeSorted = false;
			this.colRequeue1.Font = ((System.Drawing.Font)(resources.GetObject("colRequeue1.Font")));
			this.colRequeue1.FormatSpecifier = resources.GetString("colRequeue1.FormatSpecifier");
			this.colRequeue1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colRequeue1.HorizontalAlignment")));
			this.colRequeue1.MaxWidth = ((int)(resources.GetObject("colRequeue1.MaxWidth")));
			this.colRequeue1.MinWidth = ((int)(resources.GetObject("colRequeue1.MinWidth")));
			this.colRequeue1.NullText = resources.GetString("colRequeue1.NullText");
			this.colRequeue1.ReadOnly = true;
			this.colRequeue1.Title = resources.GetString("colRequeue1.Title");
			this.colRequeue1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colRequeue1.VerticalAlignment")));
			this.colRequeue1.VisibleIndex = ((int)(resources.GetObject("colRequeue1.VisibleIndex")));
			this.colRequeue1.Width = ((int)(resources.GetObject("colRequeue1.Width")));
			this.colRequeue1.Initialize("Requeue");
			// 
			// colHandleByOnePercent
			// 
			this.colHandleByOnePercent1.CanBeSorted = false;
			this.colHandleByOnePercent1.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByOnePercent1.Font")));
			this.colHandleByOnePercent1.FormatSpecifier = resources.GetString("colHandleByOnePercent1.FormatSpecifier");
			this.colHandleByOnePercent1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByOnePercent1.HorizontalAlignment")));
			this.colHandleByOnePercent1.MaxWidth = ((int)(resources.GetObject("colHandleByOnePercent1.MaxWidth")));
			this.colHandleByOnePercent1.MinWidth = ((int)(resources.GetObject("colHandleByOnePercent1.MinWidth")));
			this.colHandleByOnePercent1.NullText = resources.GetString("colHandleByOnePercent1.NullText");
			this.colHandleByOnePercent1.ReadOnly = true;
			this.colHandleByOnePercent1.Tag = resources.GetString("colHandleByOnePercent1.ToolTip");
			this.colHandleByOnePercent1.Title = resources.GetString("colHandleByOnePercent1.Title");
			this.colHandleByOnePercent1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByOnePercent1.VerticalAlignment")));
			this.colHandleByOnePercent1.VisibleIndex = ((int)(resources.GetObject("colHandleByOnePercent1.VisibleIndex")));
			this.colHandleByOnePercent1.Width = ((int)(resources.GetObject("colHandleByOnePercent1.Width")));
			this.colHandleByOnePercent1.Initialize("HandleByOnePercent");
			// 
			// colHandleByTwoPercent
			// 
			this.colHandleByTwoPercent1.CanBeSorted = false;
			this.colHandleByTwoPercent1.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByTwoPercent1.Font")));
			this.colHandleByTwoPercent1.FormatSpecifier = resources.GetString("colHandleByTwoPercent1.FormatSpecifier");
			this.colHandleByTwoPercent1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByTwoPercent1.HorizontalAlignment")));
			this.colHandleByTwoPercent1.MaxWidth = ((int)(resources.GetObject("colHandleByTwoPercent1.MaxWidth")));
			this.colHandleByTwoPercent1.MinWidth = ((int)(resources.GetObject("colHandleByTwoPercent1.MinWidth")));
			this.colHandleByTwoPercent1.NullText = resources.GetString("colHandleByTwoPercent1.NullText");
			this.colHandleByTwoPercent1.ReadOnly = true;
			this.colHandleByTwoPercent1.Tag = resources.GetString("colHandleByTwoPercent1.ToolTip");
			this.colHandleByTwoPercent1.Title = resources.GetString("colHandleByTwoPercent1.Title");
			this.colHandleByTwoPercent1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByTwoPercent1.VerticalAlignment")));
			this.colHandleByTwoPercent1.VisibleIndex = ((int)(resources.GetObject("colHandleByTwoPercent1.VisibleIndex")));
			this.colHandleByTwoPercent1.Width = ((int)(resources.GetObject("colHandleByTwoPercent1.Width")));
			this.colHandleByTwoPercent1.Initialize("HandleByTwoPercent");
			// 
			// colHandleByThreePercent
			// 
			this.colHandleByThreePercent1.CanBeSorted = false;
			this.colHandleByThreePercent1.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByThreePercent1.Font")));
			this.colHandleByThreePercent1.FormatSpecifier = resources.GetString("colHandleByThreePercent1.FormatSpecifier");
			this.colHandleByThreePercent1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByThreePercent1.HorizontalAlignment")));
			this.colHandleByThreePercent1.MaxWidth = ((int)(resources.GetObject("colHandleByThreePercent1.MaxWidth")));
			this.colHandleByThreePercent1.MinWidth = ((int)(resources.GetObject("colHandleByThreePercent1.MinWidth")));
			this.colHandleByThreePercent1.NullText = resources.GetString("colHandleByThreePercent1.NullText");
			this.colHandleByThreePercent1.ReadOnly = true;
			this.colHandleByThreePercent1.Tag = resources.GetString("colHandleByThreePercent1.ToolTip");
			this.colHandleByThreePercent1.Title = resources.GetString("colHandleByThreePercent1.Title");
			this.colHandleByThreePercent1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByThreePercent1.VerticalAlignment")));
			this.colHandleByThreePercent1.VisibleIndex = ((int)(resources.GetObject("colHandleByThreePercent1.VisibleIndex")));
			this.colHandleByThreePercent1.Width = ((int)(resources.GetObject("colHandleByThreePercent1.Width")));
			this.colHandleByThreePercent1.Initialize("HandleByThreePercent");
			// 
			// colHandleByFourPercent
			// 
			this.colHandleByFourPercent1.CanBeSorted = false;
			this.colHandleByFourPercent1.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByFourPercent1.Font")));
			this.colHandleByFourPercent1.FormatSpecifier = resources.GetString("colHandleByFourPercent1.FormatSpecifier");
			this.colHandleByFourPercent1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByFourPercent1.HorizontalAlignment")));
			this.colHandleByFourPercent1.MaxWidth = ((int)(resources.GetObject("colHandleByFourPercent1.MaxWidth")));
			this.colHandleByFourPercent1.MinWidth = ((int)(resources.GetObject("colHandleByFourPercent1.MinWidth")));
			this.colHandleByFourPercent1.NullText = resources.GetString("colHandleByFourPercent1.NullText");
			this.colHandleByFourPercent1.ReadOnly = true;
			this.colHandleByFourPercent1.Tag = resources.GetString("colHandleByFourPercent1.ToolTip");
			this.colHandleByFourPercent1.Title = resources.GetString("colHandleByFourPercent1.Title");
			this.colHandleByFourPercent1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByFourPercent1.VerticalAlignment")));
			this.colHandleByFourPercent1.VisibleIndex = ((int)(resources.GetObject("colHandleByFourPercent1.VisibleIndex")));
			this.colHandleByFourPercent1.Width = ((int)(resources.GetObject("colHandleByFourPercent1.Width")));
			this.colHandleByFourPercent1.Initialize("HandleByFourPercent");
			// 
			// colAverageTimeToHandle
			// 
			this.colAverageTimeToHandle1.CanBeSorted = false;
			this.colAverageTimeToHandle1.Font = ((System.Drawing.Font)(resources.GetObject("colAverageTimeToHandle1.Font")));
			this.colAverageTimeToHandle1.FormatSpecifier = resources.GetString("colAverageTimeToHandle1.FormatSpecifier");
			this.colAverageTimeToHandle1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAverageTimeToHandle1.HorizontalAlignment")));
			this.colAverageTimeToHandle1.MaxWidth = ((int)(resources.GetObject("colAverageTimeToHandle1.MaxWidth")));
			this.colAverageTimeToHandle1.MinWidth = ((int)(resources.GetObject("colAverageTimeToHandle1.MinWidth")));
			this.colAverageTimeToHandle1.NullText = resources.GetString("colAverageTimeToHandle1.NullText");
			this.colAverageTimeToHandle1.ReadOnly = true;
			this.colAverageTimeToHandle1.Tag = resources.GetString("colAverageTimeToHandle1.ToolTip");
			this.colAverageTimeToHandle1.Title = resources.GetString("colAverageTimeToHandle1.Title");
			this.colAverageTimeToHandle1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAverageTimeToHandle1.VerticalAlignment")));
			this.colAverageTimeToHandle1.VisibleIndex = ((int)(resources.GetObject("colAverageTimeToHandle1.VisibleIndex")));
			this.colAverageTimeToHandle1.Width = ((int)(resources.GetObject("colAverageTimeToHandle1.Width")));
			this.colAverageTimeToHandle1.Initialize("AverageTimeToHandle");
			// 
			// colAverageTimeToAbandon
			// 
			this.colAverageTimeToAbandon1.CanBeSorted = false;
			this.colAverageTimeToAbandon1.Font = ((System.Drawing.Font)(resources.GetObject("colAverageTimeToAbandon1.Font")));
			this.colAverageTimeToAbandon1.FormatSpecifier = resources.GetString("colAverageTimeToAbandon1.FormatSpecifier");
			this.colAverageTimeToAbandon1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAverageTimeToAbandon1.HorizontalAlignment")));
			this.colAverageTimeToAbandon1.MaxWidth = ((int)(resources.GetObject("colAverageTimeToAbandon1.MaxWidth")));
			this.colAverageTimeToAbandon1.MinWidth = ((int)(resources.GetObject("colAverageTimeToAbandon1.MinWidth")));
			this.colAverageTimeToAbandon1.NullText = resources.GetString("colAverageTimeToAbandon1.NullText");
			this.colAverageTimeToAbandon1.ReadOnly = true;
			this.colAverageTimeToAbandon1.Tag = resources.GetString("colAverageTimeToAbandon1.ToolTip");
			this.colAverageTimeToAbandon1.Title = resources.GetString("colAverageTimeToAbandon1.Title");
			this.colAverageTimeToAbandon1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAverageTimeToAbandon1.VerticalAlignment")));
			this.colAverageTimeToAbandon1.VisibleIndex = ((int)(resources.GetObject("colAverageTimeToAbandon1.VisibleIndex")));
			this.colAverageTimeToAbandon1.Width = ((int)(resources.GetObject("colAverageTimeToAbandon1.Width")));
			this.colAverageTimeToAbandon1.Initialize("AverageTimeToAbandon");
			// 
			// colAverageTimeToInterflow
			// 
			this.colAverageTimeToInterflow1.CanBeSorted = false;
			this.colAverageTimeToInterflow1.Font = ((System.Drawing.Font)(resources.GetObject("colAverageTimeToInterflow1.Font")));
			this.colAverageTimeToInterflow1.FormatSpecifier = resources.GetString("colAverageTimeToInterflow1.FormatSpecifier");
			this.colAverageTimeToInterflow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAverageTimeToInterflow1.HorizontalAlignment")));
			this.colAverageTimeToInterflow1.MaxWidth = ((int)(resources.GetObject("colAverageTimeToInterflow1.MaxWidth")));
			this.colAverageTimeToInterflow1.MinWidth = ((int)(resources.GetObject("colAverageTimeToInterflow1.MinWidth")));
			this.colAverageTimeToInterflow1.NullText = resources.GetString("colAverageTimeToInterflow1.NullText");
			this.colAverageTimeToInterflow1.ReadOnly = true;
			this.colAverageTimeToInterflow1.Tag = resources.GetString("colAverageTimeToInterflow1.ToolTip");
			this.colAverageTimeToInterflow1.Title = resources.GetString("colAverageTimeToInterflow1.Title");
			this.colAverageTimeToInterflow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAverageTimeToInterflow1.VerticalAlignment")));
			this.colAverageTimeToInterflow1.VisibleIndex = ((int)(resources.GetObject("colAverageTimeToInterflow1.VisibleIndex")));
			this.colAverageTimeToInterflow1.Width = ((int)(resources.GetObject("colAverageTimeToInterflow1.Width")));
			this.colAverageTimeToInterflow1.Initialize("AverageTimeToInterflow");
			// 
			// colTotalTalk
			// 
			this.colTotalTalk1.CanBeSorted = false;
			this.colTotalTalk1.Font = ((System.Drawing.Font)(resources.GetObject("colTotalTalk1.Font")));
			this.colTotalTalk1.FormatSpecifier = resources.GetString("colTotalTalk1.FormatSpecifier");
			this.colTotalTalk1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colTotalTalk1.HorizontalAlignment")));
			this.colTotalTalk1.MaxWidth = ((int)(resources.GetObject("colTotalTalk1.MaxWidth")));
			this.colTotalTalk1.MinWidth = ((int)(resources.GetObject("colTotalTalk1.MinWidth")));
			this.colTotalTalk1.NullText = resources.GetString("colTotalTalk1.NullText");
			this.colTotalTalk1.ReadOnly = true;
			this.colTotalTalk1.Tag = resources.GetString("colTotalTalk1.ToolTip");
			this.colTotalTalk1.Title = resources.GetString("colTotalTalk1.Title");
			this.colTotalTalk1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colTotalTalk1.VerticalAlignment")));
			this.colTotalTalk1.VisibleIndex = ((int)(resources.GetObject("colTotalTalk1.VisibleIndex")));
			this.colTotalTalk1.Width = ((int)(resources.GetObject("colTotalTalk1.Width")));
			this.colTotalTalk1.Initialize("TotalTalk");
			// 
			// colTotalWorktimer
			// 
			this.colTotalWorktimer.CanBeSorted = false;
			this.colTotalWorktimer.Font = ((System.Drawing.Font)(resources.GetObject("colTotalWorktimer.Font")));
			this.colTotalWorktimer.FormatSpecifier = resources.GetString("colTotalWorktimer.FormatSpecifier");
			this.colTotalWorktimer.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colTotalWorktimer.HorizontalAlignment")));
			this.colTotalWorktimer.MaxWidth = ((int)(resources.GetObject("colTotalWorktimer.MaxWidth")));
			this.colTotalWorktimer.MinWidth = ((int)(resources.GetObject("colTotalWorktimer.MinWidth")));
			this.colTotalWorktimer.NullText = resources.GetString("colTotalWorktimer.NullText");
			this.colTotalWorktimer.ReadOnly = true;
			this.colTotalWorktimer.Tag = resources.GetString("colTotalWorktimer.ToolTip");
			this.colTotalWorktimer.Title = resources.GetString("colTotalWorktimer.Title");
			this.colTotalWorktimer.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colTotalWorktimer.VerticalAlignment")));
			this.colTotalWorktimer.Visible = false;
			this.colTotalWorktimer.VisibleIndex = ((int)(resources.GetObject("colTotalWorktimer.VisibleIndex")));
			this.colTotalWorktimer.Width = ((int)(resources.GetObject("colTotalWorktimer.Width")));
			this.colTotalWorktimer.Initialize("TotalWorktimer");
			// 
			// colTotalMakeBusy
			// 
			this.colTotalMakeBusy.CanBeSorted = false;
			this.colTotalMakeBusy.Font = ((System.Drawing.Font)(resources.GetObject("colTotalMakeBusy.Font")));
			this.colTotalMakeBusy.FormatSpecifier = resources.GetString("colTotalMakeBusy.FormatSpecifier");
			this.colTotalMakeBusy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colTotalMakeBusy.HorizontalAlignment")));
			this.colTotalMakeBusy.MaxWidth = ((int)(resources.GetObject("colTotalMakeBusy.MaxWidth")));
			this.colTotalMakeBusy.MinWidth = ((int)(resources.GetObject("colTotalMakeBusy.MinWidth")));
			this.colTotalMakeBusy.NullText = resources.GetString("colTotalMakeBusy.NullText");
			this.colTotalMakeBusy.ReadOnly = true;
			this.colTotalMakeBusy.Tag = resources.GetString("colTotalMakeBusy.ToolTip");
			this.colTotalMakeBusy.Title = resources.GetString("colTotalMakeBusy.Title");
			this.colTotalMakeBusy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colTotalMakeBusy.VerticalAlignment")));
			this.colTotalMakeBusy.Visible = false;
			this.colTotalMakeBusy.VisibleIndex = ((int)(resources.GetObject("colTotalMakeBusy.VisibleIndex")));
			this.colTotalMakeBusy.Width = ((int)(resources.GetObject("colTotalMakeBusy.Width")));
			this.colTotalMakeBusy.Initialize("TotalMakeBusy");
			// 
			// colTotalOccupancy
			// 
			this.colTotalOccupancy.CanBeSorted = false;
			this.colTotalOccupancy.Font = ((System.Drawing.Font)(resources.GetObject("colTotalOccupancy.Font")));
			this.colTotalOccupancy.FormatSpecifier = resources.GetString("colTotalOccupancy.FormatSpecifier");
			this.colTotalOccupancy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colTotalOccupancy.HorizontalAlignment")));
			this.colTotalOccupancy.MaxWidth = ((int)(resources.GetObject("colTotalOccupancy.MaxWidth")));
			this.colTotalOccupancy.MinWidth = ((int)(resources.GetObject("colTotalOccupancy.MinWidth")));
			this.colTotalOccupancy.NullText = resources.GetString("colTotalOccupancy.NullText");
			this.colTotalOccupancy.ReadOnly = true;
			this.colTotalOccupancy.Tag = resources.GetString("colTotalOccupancy.ToolTip");
			this.colTotalOccupancy.Title = resources.GetString("colTotalOccupancy.Title");
			this.colTotalOccupancy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colTotalOccupancy.VerticalAlignment")));
			this.colTotalOccupancy.Visible = false;
			this.colTotalOccupancy.VisibleIndex = ((int)(resources.GetObject("colTotalOccupancy.VisibleIndex")));
			this.colTotalOccupancy.Width = ((int)(resources.GetObject("colTotalOccupancy.Width")));
			this.colTotalOccupancy.Initialize("TotalOccupancy");
			// 
			// colAverageTalk
			// 
			this.colAverageTalk1.CanBeSorted = false;
			this.colAverageTalk1.Font = ((System.Drawing.Font)(resources.GetObject("colAverageTalk1.Font")));
			this.colAverageTalk1.FormatSpecifier = resources.GetString("colAverageTalk1.FormatSpecifier");
			this.colAverageTalk1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colAverageTalk1.HorizontalAlignment")));
			this.colAverageTalk1.MaxWidth = ((int)(resources.GetObject("colAverageTalk1.MaxWidth")));
			this.colAverageTalk1.MinWidth = ((int)(resources.GetObject("colAverageTalk1.MinWidth")));
			this.colAverageTalk1.NullText = resources.GetString("colAverageTalk1.NullText");
			this.colAverageTalk1.ReadOnly = true;
			this.colAverageTalk1.Tag = resources.GetString("colAverageTalk1.ToolTip");
			this.colAverageTalk1.Title = resources.GetString("colAverageTalk1.Title");
			this.colAverageTalk1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colAverageTalk1.VerticalAlignment")));
			this.colAverageTalk1.VisibleIndex = ((int)(resources.GetObject("colAverageTalk1.VisibleIndex")));
			this.colAverageTalk1.Width = ((int)(resources.GetObject("colAverageTalk1.Width")));
			this.colAverageTalk1.Initialize("AverageTalk");
			// 
			// colServiceLevelPercentToday
			// 
			this.colServiceLevelPercentToday1.CanBeSorted = false;
			this.colServiceLevelPercentToday1.Font = ((System.Drawing.Font)(resources.GetObject("colServiceLevelPercentToday1.Font")));
			this.colServiceLevelPercentToday1.FormatSpecifier = resources.GetString("colServiceLevelPercentToday1.FormatSpecifier");
			this.colServiceLevelPercentToday1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colServiceLevelPercentToday1.HorizontalAlignment")));
			this.colServiceLevelPercentToday1.MaxWidth = ((int)(resources.GetObject("colServiceLevelPercentToday1.MaxWidth")));
			this.colServiceLevelPercentToday1.MinWidth = ((int)(resources.GetObject("colServiceLevelPercentToday1.MinWidth")));
			this.colServiceLevelPercentToday1.NullText = resources.GetString("colServiceLevelPercentToday1.NullText");
			this.colServiceLevelPercentToday1.ReadOnly = true;
			this.colServiceLevelPercentToday1.Tag = resources.GetString("colServiceLevelPercentToday1.ToolTip");
			this.colServiceLevelPercentToday1.Title = resources.GetString("colServiceLevelPercentToday1.Title");
			this.colServiceLevelPercentToday1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colServiceLevelPercentToday1.VerticalAlignment")));
			this.colServiceLevelPercentToday1.VisibleIndex = ((int)(resources.GetObject("colServiceLevelPercentToday1.VisibleIndex")));
			this.colServiceLevelPercentToday1.Width = ((int)(resources.GetObject("colServiceLevelPercentToday1.Width")));
			this.colServiceLevelPercentToday1.Initialize("ServiceLevelPercentToday");
			// 
			// colHandlePercent
			// 
			this.colHandlePercent1.CanBeSorted = false;
			this.colHandlePercent1.Font = ((System.Drawing.Font)(resources.GetObject("colHandlePercent1.Font")));
			this.colHandlePercent1.FormatSpecifier = resources.GetString("colHandlePercent1.FormatSpecifier");
			this.colHandlePercent1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandlePercent1.HorizontalAlignment")));
			this.colHandlePercent1.MaxWidth = ((int)(resources.GetObject("colHandlePercent1.MaxWidth")));
			this.colHandlePercent1.MinWidth = ((int)(resources.GetObject("colHandlePercent1.MinWidth")));
			this.colHandlePercent1.NullText = resources.GetString("colHandlePercent1.NullText");
			this.colHandlePercent1.ReadOnly = true;
			this.colHandlePercent1.Tag = resources.GetString("colHandlePercent1.ToolTip");
			this.colHandlePercent1.Title = resources.GetString("colHandlePercent1.Title");
			this.colHandlePercent1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandlePercent1.VerticalAlignment")));
			this.colHandlePercent1.VisibleIndex = ((int)(resources.GetObject("colHandlePercent1.VisibleIndex")));
			this.colHandlePercent1.Width = ((int)(resources.GetObject("colHandlePercent1.Width")));
			this.colHandlePercent1.Initialize("HandlePercent");
			// 
			// colHandleByOneCount
			// 
			this.colHandleByOneCount.CanBeSorted = false;
			this.colHandleByOneCount.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByOneCount.Font")));
			this.colHandleByOneCount.FormatSpecifier = resources.GetString("colHandleByOneCount.FormatSpecifier");
			this.colHandleByOneCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByOneCount.HorizontalAlignment")));
			this.colHandleByOneCount.MaxWidth = ((int)(resources.GetObject("colHandleByOneCount.MaxWidth")));
			this.colHandleByOneCount.MinWidth = ((int)(resources.GetObject("colHandleByOneCount.MinWidth")));
			this.colHandleByOneCount.NullText = resources.GetString("colHandleByOneCount.NullText");
			this.colHandleByOneCount.ReadOnly = true;
			this.colHandleByOneCount.Tag = resources.GetString("colHandleByOneCount.ToolTip");
			this.colHandleByOneCount.Title = resources.GetString("colHandleByOneCount.Title");
			this.colHandleByOneCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByOneCount.VerticalAlignment")));
			this.colHandleByOneCount.VisibleIndex = ((int)(resources.GetObject("colHandleByOneCount.VisibleIndex")));
			this.colHandleByOneCount.Visible = false;
			this.colHandleByOneCount.Width = ((int)(resources.GetObject("colHandleByOneCount.Width")));
			this.colHandleByOneCount.Initialize("HandleBy1Count");
			// 
			// colHandleByTwoCount
			// 
			this.colHandleByTwoCount.CanBeSorted = false;
			this.colHandleByTwoCount.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByTwoCount.Font")));
			this.colHandleByTwoCount.FormatSpecifier = resources.GetString("colHandleByTwoCount.FormatSpecifier");
			this.colHandleByTwoCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByTwoCount.HorizontalAlignment")));
			this.colHandleByTwoCount.MaxWidth = ((int)(resources.GetObject("colHandleByTwoCount.MaxWidth")));
			this.colHandleByTwoCount.MinWidth = ((int)(resources.GetObject("colHandleByTwoCount.MinWidth")));
			this.colHandleByTwoCount.NullText = resources.GetString("colHandleByTwoCount.NullText");
			this.colHandleByTwoCount.ReadOnly = true;
			this.colHandleByTwoCount.Tag = resources.GetString("colHandleByTwoCount.ToolTip");
			this.colHandleByTwoCount.Title = resources.GetString("colHandleByTwoCount.Title");
			this.colHandleByTwoCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByTwoCount.VerticalAlignment")));
			this.colHandleByTwoCount.VisibleIndex = ((int)(resources.GetObject("colHandleByTwoCount.VisibleIndex")));
			this.colHandleByTwoCount.Visible = false;
			this.colHandleByTwoCount.Width = ((int)(resources.GetObject("colHandleByTwoCount.Width")));
			this.colHandleByTwoCount.Initialize("HandleBy2Count");
			// 
			// colHandleByThreeCount
			// 
			this.colHandleByThreeCount.CanBeSorted = false;
			this.colHandleByThreeCount.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByThreeCount.Font")));
			this.colHandleByThreeCount.FormatSpecifier = resources.GetString("colHandleByThreeCount.FormatSpecifier");
			this.colHandleByThreeCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByThreeCount.HorizontalAlignment")));
			this.colHandleByThreeCount.MaxWidth = ((int)(resources.GetObject("colHandleByThreeCount.MaxWidth")));
			this.colHandleByThreeCount.MinWidth = ((int)(resources.GetObject("colHandleByThreeCount.MinWidth")));
			this.colHandleByThreeCount.NullText = resources.GetString("colHandleByThreeCount.NullText");
			this.colHandleByThreeCount.ReadOnly = true;
			this.colHandleByThreeCount.Tag = resources.GetString("colHandleByThreeCount.ToolTip");
			this.colHandleByThreeCount.Title = resources.GetString("colHandleByThreeCount.Title");
			this.colHandleByThreeCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByThreeCount.VerticalAlignment")));
			this.colHandleByThreeCount.VisibleIndex = ((int)(resources.GetObject("colHandleByThreeCount.VisibleIndex")));
			this.colHandleByThreeCount.Visible = false;
			this.colHandleByThreeCount.Width = ((int)(resources.GetObject("colHandleByThreeCount.Width")));
			this.colHandleByThreeCount.Initialize("HandleBy3Count");
			// 
			// colHandleByFourCount
			// 
			this.colHandleByFourCount.CanBeSorted = false;
			this.colHandleByFourCount.Font = ((System.Drawing.Font)(resources.GetObject("colHandleByFourCount.Font")));
			this.colHandleByFourCount.FormatSpecifier = resources.GetString("colHandleByFourCount.FormatSpecifier");
			this.colHandleByFourCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colHandleByFourCount.HorizontalAlignment")));
			this.colHandleByFourCount.MaxWidth = ((int)(resources.GetObject("colHandleByFourCount.MaxWidth")));
			this.colHandleByFourCount.MinWidth = ((int)(resources.GetObject("colHandleByFourCount.MinWidth")));
			this.colHandleByFourCount.NullText = resources.GetString("colHandleByFourCount.NullText");
			this.colHandleByFourCount.ReadOnly = true;
			this.colHandleByFourCount.Tag = resources.GetString("colHandleByFourCount.ToolTip");
			this.colHandleByFourCount.Title = resources.GetString("colHandleByFourCount.Title");
			this.colHandleByFourCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colHandleByFourCount.VerticalAlignment")));
			this.colHandleByFourCount.VisibleIndex = ((int)(resources.GetObject("colHandleByFourCount.VisibleIndex")));
			this.colHandleByFourCount.Visible = false;
			this.colHandleByFourCount.Width = ((int)(resources.GetObject("colHandleByFourCount.Width")));
			this.colHandleByFourCount.Initialize("HandleBy4Count");
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.AccessibleDefaultActionDescription");
			this.dataRowTemplate1.AccessibleDescription = resources.GetString("dataRowTemplate1.AccessibleDescription");
			this.dataRowTemplate1.AccessibleName = resources.GetString("dataRowTemplate1.AccessibleName");
			this.dataRowTemplate1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.BackgroundImage")));
			this.dataRowTemplate1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.BackgroundImageAlignment")));
			this.dataRowTemplate1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.BackgroundImageStyle")));
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1PKey);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Interval);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1IntervalTime);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Offerred);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Handled);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ShortAbandon);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Abandon);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Interflow);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Requeue);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByOnePercent);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByTwoPercent);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByThreePercent);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByFourPercent);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AverageTimeToHandle);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AverageTimeToAbandon);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AverageTimeToInterflow);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalTalk);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AverageTalk);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ServiceLevelPercentToday);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandlePercent);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalWorktimer);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalMakeBusy);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1TotalOccupancy);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByOneCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByTwoCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByThreeCount);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1HandleByFourCount);
			this.dataRowTemplate1.Font = ((System.Drawing.Font)(resources.GetObject("dataRowTemplate1.Font")));
			this.dataRowTemplate1.Height = ((int)(resources.GetObject("dataRowTemplate1.Height")));
			this.dataRowTemplate1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("dataRowTemplate1.HorizontalAlignment")));
			this.dataRowTemplate1.MaxHeight = ((int)(resources.GetObject("dataRowTemplate1.MaxHeight")));
			this.dataRowTemplate1.MinHeight = ((int)(resources.GetObject("dataRowTemplate1.MinHeight")));
			this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
			this.dataRowTemplate1.RowSelector.AccessibleDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDescription");
			this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
			this.dataRowTemplate1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImage")));
			this.dataRowTemplate1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageAlignment")));
			this.dataRowTemplate1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageStyle")));
			this.dataRowTemplate1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.CurrentImageIndex")));
			this.dataRowTemplate1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.DefaultImageIndex")));
			this.dataRowTemplate1.RowSelector.EditImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.EditImageIndex")));
			this.dataRowTemplate1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.ErrorImageIndex")));
			this.dataRowTemplate1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.InsertImageIndex")));
			this.dataRowTemplate1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.SelectedImageIndex")));
			this.dataRowTemplate1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("dataRowTemplate1.VerticalAlignment")));
			// 
			// celldataRowTemplate1PKey
			// 
			this.celldataRowTemplate1PKey.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1PKey.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1PKey.AccessibleDescription = resources.GetString("celldataRowTemplate1PKey.AccessibleDescription");
			this.celldataRowTemplate1PKey.AccessibleName = resources.GetString("celldataRowTemplate1PKey.AccessibleName");
			this.celldataRowTemplate1PKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1PKey.BackgroundImage")));
			this.celldataRowTemplate1PKey.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1PKey.BackgroundImageAlignment")));
			this.celldataRowTemplate1PKey.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1PKey.BackgroundImageStyle")));
			this.celldataRowTemplate1PKey.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1PKey.Font")));
			this.celldataRowTemplate1PKey.FormatSpecifier = resources.GetString("celldataRowTemplate1PKey.FormatSpecifier");
			this.celldataRowTemplate1PKey.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1PKey.HorizontalAlignment")));
			this.celldataRowTemplate1PKey.NullText = resources.GetString("celldataRowTemplate1PKey.NullText");
			this.celldataRowTemplate1PKey.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1PKey.VerticalAlignment")));
			this.celldataRowTemplate1PKey.Initialize(cPkey);
			// 
			// celldataRowTemplate1Interval
			// 
			this.celldataRowTemplate1Interval.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Interval.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1Interval.AccessibleDescription = resources.GetString("celldataRowTemplate1Interval.AccessibleDescription");
			this.celldataRowTemplate1Interval.AccessibleName = resources.GetString("celldataRowTemplate1Interval.AccessibleName");
			this.celldataRowTemplate1Interval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Interval.BackgroundImage")));
			this.celldataRowTemplate1Interval.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Interval.BackgroundImageAlignment")));
			this.celldataRowTemplate1Interval.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Interval.BackgroundImageStyle")));
			this.celldataRowTemplate1Interval.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Interval.Font")));
			this.celldataRowTemplate1Interval.FormatSpecifier = resources.GetString("celldataRowTemplate1Interval.FormatSpecifier");
			this.celldataRowTemplate1Interval.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Interval.HorizontalAlignment")));
			this.celldataRowTemplate1Interval.NullText = resources.GetString("celldataRowTemplate1Interval.NullText");
			this.celldataRowTemplate1Interval.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Interval.VerticalAlignment")));
			this.celldataRowTemplate1Interval.Initialize("Interval");
			// 
			// celldataRowTemplate1IntervalTime
			// 
			this.celldataRowTemplate1IntervalTime.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1IntervalTime.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1IntervalTime.AccessibleDescription = resources.GetString("celldataRowTemplate1IntervalTime.AccessibleDescription");
			this.celldataRowTemplate1IntervalTime.AccessibleName = resources.GetString("celldataRowTemplate1IntervalTime.AccessibleName");
			this.celldataRowTemplate1IntervalTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1IntervalTime.BackgroundImage")));
			this.celldataRowTemplate1IntervalTime.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1IntervalTime.BackgroundImageAlignment")));
			this.celldataRowTemplate1IntervalTime.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1IntervalTime.BackgroundImageStyle")));
			this.celldataRowTemplate1IntervalTime.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1IntervalTime.Font")));
			this.celldataRowTemplate1IntervalTime.FormatSpecifier = resources.GetString("celldataRowTemplate1IntervalTime.FormatSpecifier");
			this.celldataRowTemplate1IntervalTime.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1IntervalTime.HorizontalAlignment")));
			this.celldataRowTemplate1IntervalTime.NullText = resources.GetString("celldataRowTemplate1IntervalTime.NullText");
			this.celldataRowTemplate1IntervalTime.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1IntervalTime.VerticalAlignment")));
			this.celldataRowTemplate1IntervalTime.Initialize("IntervalTime");
			// 
			// celldataRowTemplate1Offerred
			// 
			this.celldataRowTemplate1Offerred.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Offerred.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1Offerred.AccessibleDescription = resources.GetString("celldataRowTemplate1Offerred.AccessibleDescription");
			this.celldataRowTemplate1Offerred.AccessibleName = resources.GetString("celldataRowTemplate1Offerred.AccessibleName");
			this.celldataRowTemplate1Offerred.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Offerred.BackgroundImage")));
			this.celldataRowTemplate1Offerred.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Offerred.BackgroundImageAlignment")));
			this.celldataRowTemplate1Offerred.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Offerred.BackgroundImageStyle")));
			this.celldataRowTemplate1Offerred.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Offerred.Font")));
			this.celldataRowTemplate1Offerred.FormatSpecifier = resources.GetString("celldataRowTemplate1Offerred.FormatSpecifier");
			this.celldataRowTemplate1Offerred.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Offerred.HorizontalAlignment")));
			this.celldataRowTemplate1Offerred.NullText = resources.GetString("celldataRowTemplate1Offerred.NullText");
			this.celldataRowTemplate1Offerred.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Offerred.VerticalAlignment")));
			this.celldataRowTemplate1Offerred.Initialize("Offerred");
			// 
			// celldataRowTemplate1Handled
			// 
			this.celldataRowTemplate1Handled.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Handled.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1Handled.AccessibleDescription = resources.GetString("celldataRowTemplate1Handled.AccessibleDescription");
			this.celldataRowTemplate1Handled.AccessibleName = resources.GetString("celldataRowTemplate1Handled.AccessibleName");
			this.celldataRowTemplate1Handled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Handled.BackgroundImage")));
			this.celldataRowTemplate1Handled.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Handled.BackgroundImageAlignment")));
			this.celldataRowTemplate1Handled.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Handled.BackgroundImageStyle")));
			this.celldataRowTemplate1Handled.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Handled.Font")));
			this.celldataRowTemplate1Handled.FormatSpecifier = resources.GetString("celldataRowTemplate1Handled.FormatSpecifier");
			this.celldataRowTemplate1Handled.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Handled.HorizontalAlignment")));
			this.celldataRowTemplate1Handled.NullText = resources.GetString("celldataRowTemplate1Handled.NullText");
			this.celldataRowTemplate1Handled.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Handled.VerticalAlignment")));
			this.celldataRowTemplate1Handled.Initialize("Handled");
			// 
			// celldataRowTemplate1ShortAbandon
			// 
			this.celldataRowTemplate1ShortAbandon.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1ShortAbandon.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1ShortAbandon.AccessibleDescription = resources.GetString("celldataRowTemplate1ShortAbandon.AccessibleDescription");
			this.celldataRowTemplate1ShortAbandon.AccessibleName = resources.GetString("celldataRowTemplate1ShortAbandon.AccessibleName");
			this.celldataRowTemplate1ShortAbandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1ShortAbandon.BackgroundImage")));
			this.celldataRowTemplate1ShortAbandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1ShortAbandon.BackgroundImageAlignment")));
			this.celldataRowTemplate1ShortAbandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1ShortAbandon.BackgroundImageStyle")));
			this.celldataRowTemplate1ShortAbandon.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1ShortAbandon.Font")));
			this.celldataRowTemplate1ShortAbandon.FormatSpecifier = resources.GetString("celldataRowTemplate1ShortAbandon.FormatSpecifier");
			this.celldataRowTemplate1ShortAbandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1ShortAbandon.HorizontalAlignment")));
			this.celldataRowTemplate1ShortAbandon.NullText = resources.GetString("celldataRowTemplate1ShortAbandon.NullText");
			this.celldataRowTemplate1ShortAbandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1ShortAbandon.VerticalAlignment")));
			this.celldataRowTemplate1ShortAbandon.Initialize("ShortAbandon");
			// 
			// celldataRowTemplate1Abandon
			// 
			this.celldataRowTemplate1Abandon.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Abandon.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1Abandon.AccessibleDescription = resources.GetString("celldataRowTemplate1Abandon.AccessibleDescription");
			this.celldataRowTemplate1Abandon.AccessibleName = resources.GetString("celldataRowTemplate1Abandon.AccessibleName");
			this.celldataRowTemplate1Abandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Abandon.BackgroundImage")));
			this.celldataRowTemplate1Abandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Abandon.BackgroundImageAlignment")));
			this.celldataRowTemplate1Abandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Abandon.BackgroundImageStyle")));
			this.celldataRowTemplate1Abandon.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Abandon.Font")));
			this.celldataRowTemplate1Abandon.FormatSpecifier = resources.GetString("celldataRowTemplate1Abandon.FormatSpecifier");
			this.celldataRowTemplate1Abandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Abandon.HorizontalAlignment")));
			this.celldataRowTemplate1Abandon.NullText = resources.GetString("celldataRowTemplate1Abandon.NullText");
			this.celldataRowTemplate1Abandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Abandon.VerticalAlignment")));
			this.celldataRowTemplate1Abandon.Initialize("Abandon");
			// 
			// celldataRowTemplate1Interflow
			// 
			this.celldataRowTemplate1Interflow.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Interflow.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1Interflow.AccessibleDescription = resources.GetString("celldataRowTemplate1Interflow.AccessibleDescription");
			this.celldataRowTemplate1Interflow.AccessibleName = resources.GetString("celldataRowTemplate1Interflow.AccessibleName");
			this.celldataRowTemplate1Interflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Interflow.BackgroundImage")));
			this.celldataRowTemplate1Interflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Interflow.BackgroundImageAlignment")));
			this.celldataRowTemplate1Interflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Interflow.BackgroundImageStyle")));
			this.celldataRowTemplate1Interflow.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Interflow.Font")));
			this.celldataRowTemplate1Interflow.FormatSpecifier = resources.GetString("celldataRowTemplate1Interflow.FormatSpecifier");
			this.celldataRowTemplate1Interflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Interflow.HorizontalAlignment")));
			this.celldataRowTemplate1Interflow.NullText = resources.GetString("celldataRowTemplate1Interflow.NullText");
			this.celldataRowTemplate1Interflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Interflow.VerticalAlignment")));
			this.celldataRowTemplate1Interflow.Initialize("Interflow");
			// 
			// celldataRowTemplate1Requeue
			// 
			this.celldataRowTemplate1Requeue.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Requeue.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1Requeue.AccessibleDescription = resources.GetString("celldataRowTemplate1Requeue.AccessibleDescription");
			this.celldataRowTemplate1Requeue.AccessibleName = resources.GetString("celldataRowTemplate1Requeue.AccessibleName");
			this.celldataRowTemplate1Requeue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Requeue.BackgroundImage")));
			this.celldataRowTemplate1Requeue.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Requeue.BackgroundImageAlignment")));
			this.celldataRowTemplate1Requeue.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Requeue.BackgroundImageStyle")));
			this.celldataRowTemplate1Requeue.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Requeue.Font")));
			this.celldataRowTemplate1Requeue.FormatSpecifier = resources.GetString("celldataRowTemplate1Requeue.FormatSpecifier");
			this.celldataRowTemplate1Requeue.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Requeue.HorizontalAlignment")));
			this.celldataRowTemplate1Requeue.NullText = resources.GetString("celldataRowTemplate1Requeue.NullText");
			this.celldataRowTemplate1Requeue.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Requeue.VerticalAlignment")));
			this.celldataRowTemplate1Requeue.Initialize("Requeue");
			// 
			// celldataRowTemplate1HandleByOnePercent
			// 
			this.celldataRowTemplate1HandleByOnePercent.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByOnePercent.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByOnePercent.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByOnePercent.AccessibleDescription");
			this.celldataRowTemplate1HandleByOnePercent.AccessibleName = resources.GetString("celldataRowTemplate1HandleByOnePercent.AccessibleName");
			this.celldataRowTemplate1HandleByOnePercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByOnePercent.BackgroundImage")));
			this.celldataRowTemplate1HandleByOnePercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByOnePercent.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByOnePercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByOnePercent.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByOnePercent.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByOnePercent.Font")));
			this.celldataRowTemplate1HandleByOnePercent.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByOnePercent.FormatSpecifier");
			this.celldataRowTemplate1HandleByOnePercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByOnePercent.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByOnePercent.NullText = resources.GetString("celldataRowTemplate1HandleByOnePercent.NullText");
			this.celldataRowTemplate1HandleByOnePercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByOnePercent.VerticalAlignment")));
			this.celldataRowTemplate1HandleByOnePercent.Initialize("HandleByOnePercent");
			// 
			// celldataRowTemplate1HandleByTwoPercent
			// 
			this.celldataRowTemplate1HandleByTwoPercent.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByTwoPercent.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByTwoPercent.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByTwoPercent.AccessibleDescription");
			this.celldataRowTemplate1HandleByTwoPercent.AccessibleName = resources.GetString("celldataRowTemplate1HandleByTwoPercent.AccessibleName");
			this.celldataRowTemplate1HandleByTwoPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByTwoPercent.BackgroundImage")));
			this.celldataRowTemplate1HandleByTwoPercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByTwoPercent.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByTwoPercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByTwoPercent.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByTwoPercent.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByTwoPercent.Font")));
			this.celldataRowTemplate1HandleByTwoPercent.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByTwoPercent.FormatSpecifier");
			this.celldataRowTemplate1HandleByTwoPercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByTwoPercent.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByTwoPercent.NullText = resources.GetString("celldataRowTemplate1HandleByTwoPercent.NullText");
			this.celldataRowTemplate1HandleByTwoPercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByTwoPercent.VerticalAlignment")));
			this.celldataRowTemplate1HandleByTwoPercent.Initialize("HandleByTwoPercent");
			// 
			// celldataRowTemplate1HandleByThreePercent
			// 
			this.celldataRowTemplate1HandleByThreePercent.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByThreePercent.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByThreePercent.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByThreePercent.AccessibleDescription");
			this.celldataRowTemplate1HandleByThreePercent.AccessibleName = resources.GetString("celldataRowTemplate1HandleByThreePercent.AccessibleName");
			this.celldataRowTemplate1HandleByThreePercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByThreePercent.BackgroundImage")));
			this.celldataRowTemplate1HandleByThreePercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByThreePercent.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByThreePercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByThreePercent.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByThreePercent.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByThreePercent.Font")));
			this.celldataRowTemplate1HandleByThreePercent.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByThreePercent.FormatSpecifier");
			this.celldataRowTemplate1HandleByThreePercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByThreePercent.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByThreePercent.NullText = resources.GetString("celldataRowTemplate1HandleByThreePercent.NullText");
			this.celldataRowTemplate1HandleByThreePercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByThreePercent.VerticalAlignment")));
			this.celldataRowTemplate1HandleByThreePercent.Initialize("HandleByThreePercent");
			// 
			// celldataRowTemplate1HandleByFourPercent
			// 
			this.celldataRowTemplate1HandleByFourPercent.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByFourPercent.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByFourPercent.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByFourPercent.AccessibleDescription");
			this.celldataRowTemplate1HandleByFourPercent.AccessibleName = resources.GetString("celldataRowTemplate1HandleByFourPercent.AccessibleName");
			this.celldataRowTemplate1HandleByFourPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByFourPercent.BackgroundImage")));
			this.celldataRowTemplate1HandleByFourPercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByFourPercent.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByFourPercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByFourPercent.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByFourPercent.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByFourPercent.Font")));
			this.celldataRowTemplate1HandleByFourPercent.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByFourPercent.FormatSpecifier");
			this.celldataRowTemplate1HandleByFourPercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByFourPercent.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByFourPercent.NullText = resources.GetString("celldataRowTemplate1HandleByFourPercent.NullText");
			this.celldataRowTemplate1HandleByFourPercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByFourPercent.VerticalAlignment")));
			this.celldataRowTemplate1HandleByFourPercent.Initialize("HandleByFourPercent");
			// 
			// celldataRowTemplate1AverageTimeToHandle
			// 
			this.celldataRowTemplate1AverageTimeToHandle.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1AverageTimeToHandle.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1AverageTimeToHandle.AccessibleDescription = resources.GetString("celldataRowTemplate1AverageTimeToHandle.AccessibleDescription");
			this.celldataRowTemplate1AverageTimeToHandle.AccessibleName = resources.GetString("celldataRowTemplate1AverageTimeToHandle.AccessibleName");
			this.celldataRowTemplate1AverageTimeToHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1AverageTimeToHandle.BackgroundImage")));
			this.celldataRowTemplate1AverageTimeToHandle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToHandle.BackgroundImageAlignment")));
			this.celldataRowTemplate1AverageTimeToHandle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1AverageTimeToHandle.BackgroundImageStyle")));
			this.celldataRowTemplate1AverageTimeToHandle.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1AverageTimeToHandle.Font")));
			this.celldataRowTemplate1AverageTimeToHandle.FormatSpecifier = resources.GetString("celldataRowTemplate1AverageTimeToHandle.FormatSpecifier");
			this.celldataRowTemplate1AverageTimeToHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToHandle.HorizontalAlignment")));
			this.celldataRowTemplate1AverageTimeToHandle.NullText = resources.GetString("celldataRowTemplate1AverageTimeToHandle.NullText");
			this.celldataRowTemplate1AverageTimeToHandle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToHandle.VerticalAlignment")));
			this.celldataRowTemplate1AverageTimeToHandle.Initialize("AverageTimeToHandle");
			// 
			// celldataRowTemplate1AverageTimeToAbandon
			// 
			this.celldataRowTemplate1AverageTimeToAbandon.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1AverageTimeToAbandon.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1AverageTimeToAbandon.AccessibleDescription = resources.GetString("celldataRowTemplate1AverageTimeToAbandon.AccessibleDescription");
			this.celldataRowTemplate1AverageTimeToAbandon.AccessibleName = resources.GetString("celldataRowTemplate1AverageTimeToAbandon.AccessibleName");
			this.celldataRowTemplate1AverageTimeToAbandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1AverageTimeToAbandon.BackgroundImage")));
			this.celldataRowTemplate1AverageTimeToAbandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToAbandon.BackgroundImageAlignment")));
			this.celldataRowTemplate1AverageTimeToAbandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1AverageTimeToAbandon.BackgroundImageStyle")));
			this.celldataRowTemplate1AverageTimeToAbandon.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1AverageTimeToAbandon.Font")));
			this.celldataRowTemplate1AverageTimeToAbandon.FormatSpecifier = resources.GetString("celldataRowTemplate1AverageTimeToAbandon.FormatSpecifier");
			this.celldataRowTemplate1AverageTimeToAbandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToAbandon.HorizontalAlignment")));
			this.celldataRowTemplate1AverageTimeToAbandon.NullText = resources.GetString("celldataRowTemplate1AverageTimeToAbandon.NullText");
			this.celldataRowTemplate1AverageTimeToAbandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToAbandon.VerticalAlignment")));
			this.celldataRowTemplate1AverageTimeToAbandon.Initialize("AverageTimeToAbandon");
			// 
			// celldataRowTemplate1AverageTimeToInterflow
			// 
			this.celldataRowTemplate1AverageTimeToInterflow.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1AverageTimeToInterflow.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1AverageTimeToInterflow.AccessibleDescription = resources.GetString("celldataRowTemplate1AverageTimeToInterflow.AccessibleDescription");
			this.celldataRowTemplate1AverageTimeToInterflow.AccessibleName = resources.GetString("celldataRowTemplate1AverageTimeToInterflow.AccessibleName");
			this.celldataRowTemplate1AverageTimeToInterflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1AverageTimeToInterflow.BackgroundImage")));
			this.celldataRowTemplate1AverageTimeToInterflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToInterflow.BackgroundImageAlignment")));
			this.celldataRowTemplate1AverageTimeToInterflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1AverageTimeToInterflow.BackgroundImageStyle")));
			this.celldataRowTemplate1AverageTimeToInterflow.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1AverageTimeToInterflow.Font")));
			this.celldataRowTemplate1AverageTimeToInterflow.FormatSpecifier = resources.GetString("celldataRowTemplate1AverageTimeToInterflow.FormatSpecifier");
			this.celldataRowTemplate1AverageTimeToInterflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToInterflow.HorizontalAlignment")));
			this.celldataRowTemplate1AverageTimeToInterflow.NullText = resources.GetString("celldataRowTemplate1AverageTimeToInterflow.NullText");
			this.celldataRowTemplate1AverageTimeToInterflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1AverageTimeToInterflow.VerticalAlignment")));
			this.celldataRowTemplate1AverageTimeToInterflow.Initialize("AverageTimeToInterflow");
			// 
			// celldataRowTemplate1TotalTalk
			// 
			this.celldataRowTemplate1TotalTalk.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1TotalTalk.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1TotalTalk.AccessibleDescription = resources.GetString("celldataRowTemplate1TotalTalk.AccessibleDescription");
			this.celldataRowTemplate1TotalTalk.AccessibleName = resources.GetString("celldataRowTemplate1TotalTalk.AccessibleName");
			this.celldataRowTemplate1TotalTalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1TotalTalk.BackgroundImage")));
			this.celldataRowTemplate1TotalTalk.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1TotalTalk.BackgroundImageAlignment")));
			this.celldataRowTemplate1TotalTalk.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1TotalTalk.BackgroundImageStyle")));
			this.celldataRowTemplate1TotalTalk.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1TotalTalk.Font")));
			this.celldataRowTemplate1TotalTalk.FormatSpecifier = resources.GetString("celldataRowTemplate1TotalTalk.FormatSpecifier");
			this.celldataRowTemplate1TotalTalk.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1TotalTalk.HorizontalAlignment")));
			this.celldataRowTemplate1TotalTalk.NullText = resources.GetString("celldataRowTemplate1TotalTalk.NullText");
			this.celldataRowTemplate1TotalTalk.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1TotalTalk.VerticalAlignment")));
			this.celldataRowTemplate1TotalTalk.Initialize("TotalTalk");
			// 
			// celldataRowTemplate1TotalWorktimer
			// 
			this.celldataRowTemplate1TotalWorktimer.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1TotalWorktimer.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1TotalWorktimer.AccessibleDescription = resources.GetString("celldataRowTemplate1TotalWorktimer.AccessibleDescription");
			this.celldataRowTemplate1TotalWorktimer.AccessibleName = resources.GetString("celldataRowTemplate1TotalWorktimer.AccessibleName");
			this.celldataRowTemplate1TotalWorktimer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1TotalWorktimer.BackgroundImage")));
			this.celldataRowTemplate1TotalWorktimer.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1TotalWorktimer.BackgroundImageAlignment")));
			this.celldataRowTemplate1TotalWorktimer.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1TotalWorktimer.BackgroundImageStyle")));
			this.celldataRowTemplate1TotalWorktimer.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1TotalWorktimer.Font")));
			this.celldataRowTemplate1TotalWorktimer.FormatSpecifier = resources.GetString("celldataRowTemplate1TotalWorktimer.FormatSpecifier");
			this.celldataRowTemplate1TotalWorktimer.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1TotalWorktimer.HorizontalAlignment")));
			this.celldataRowTemplate1TotalWorktimer.NullText = resources.GetString("celldataRowTemplate1TotalWorktimer.NullText");
			this.celldataRowTemplate1TotalWorktimer.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1TotalWorktimer.VerticalAlignment")));
			this.celldataRowTemplate1TotalWorktimer.Initialize("TotalWorktimer");
			// 
			// celldataRowTemplate1TotalMakeBusy
			// 
			this.celldataRowTemplate1TotalMakeBusy.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1TotalMakeBusy.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1TotalMakeBusy.AccessibleDescription = resources.GetString("celldataRowTemplate1TotalMakeBusy.AccessibleDescription");
			this.celldataRowTemplate1TotalMakeBusy.AccessibleName = resources.GetString("celldataRowTemplate1TotalMakeBusy.AccessibleName");
			this.celldataRowTemplate1TotalMakeBusy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1TotalMakeBusy.BackgroundImage")));
			this.celldataRowTemplate1TotalMakeBusy.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1TotalMakeBusy.BackgroundImageAlignment")));
			this.celldataRowTemplate1TotalMakeBusy.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1TotalMakeBusy.BackgroundImageStyle")));
			this.celldataRowTemplate1TotalMakeBusy.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1TotalMakeBusy.Font")));
			this.celldataRowTemplate1TotalMakeBusy.FormatSpecifier = resources.GetString("celldataRowTemplate1TotalMakeBusy.FormatSpecifier");
			this.celldataRowTemplate1TotalMakeBusy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1TotalMakeBusy.HorizontalAlignment")));
			this.celldataRowTemplate1TotalMakeBusy.NullText = resources.GetString("celldataRowTemplate1TotalMakeBusy.NullText");
			this.celldataRowTemplate1TotalMakeBusy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1TotalMakeBusy.VerticalAlignment")));
			this.celldataRowTemplate1TotalMakeBusy.Initialize("TotalMakeBusy");
			// 
			// celldataRowTemplate1TotalOccupancy
			// 
			this.celldataRowTemplate1TotalOccupancy.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1TotalOccupancy.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1TotalOccupancy.AccessibleDescription = resources.GetString("celldataRowTemplate1TotalOccupancy.AccessibleDescription");
			this.celldataRowTemplate1TotalOccupancy.AccessibleName = resources.GetString("celldataRowTemplate1TotalOccupancy.AccessibleName");
			this.celldataRowTemplate1TotalOccupancy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1TotalOccupancy.BackgroundImage")));
			this.celldataRowTemplate1TotalOccupancy.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1TotalOccupancy.BackgroundImageAlignment")));
			this.celldataRowTemplate1TotalOccupancy.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1TotalOccupancy.BackgroundImageStyle")));
			this.celldataRowTemplate1TotalOccupancy.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1TotalOccupancy.Font")));
			this.celldataRowTemplate1TotalOccupancy.FormatSpecifier = resources.GetString("celldataRowTemplate1TotalOccupancy.FormatSpecifier");
			this.celldataRowTemplate1TotalOccupancy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1TotalOccupancy.HorizontalAlignment")));
			this.celldataRowTemplate1TotalOccupancy.NullText = resources.GetString("celldataRowTemplate1TotalOccupancy.NullText");
			this.celldataRowTemplate1TotalOccupancy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1TotalOccupancy.VerticalAlignment")));
			this.celldataRowTemplate1TotalOccupancy.Initialize("TotalOccupancy");
			// 
			// celldataRowTemplate1AverageTalk
			// 
			this.celldataRowTemplate1AverageTalk.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1AverageTalk.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1AverageTalk.AccessibleDescription = resources.GetString("celldataRowTemplate1AverageTalk.AccessibleDescription");
			this.celldataRowTemplate1AverageTalk.AccessibleName = resources.GetString("celldataRowTemplate1AverageTalk.AccessibleName");
			this.celldataRowTemplate1AverageTalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1AverageTalk.BackgroundImage")));
			this.celldataRowTemplate1AverageTalk.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1AverageTalk.BackgroundImageAlignment")));
			this.celldataRowTemplate1AverageTalk.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1AverageTalk.BackgroundImageStyle")));
			this.celldataRowTemplate1AverageTalk.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1AverageTalk.Font")));
			this.celldataRowTemplate1AverageTalk.FormatSpecifier = resources.GetString("celldataRowTemplate1AverageTalk.FormatSpecifier");
			this.celldataRowTemplate1AverageTalk.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1AverageTalk.HorizontalAlignment")));
			this.celldataRowTemplate1AverageTalk.NullText = resources.GetString("celldataRowTemplate1AverageTalk.NullText");
			this.celldataRowTemplate1AverageTalk.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1AverageTalk.VerticalAlignment")));
			this.celldataRowTemplate1AverageTalk.Initialize("AverageTalk");
			// 
			// celldataRowTemplate1ServiceLevelPercentToday
			// 
			this.celldataRowTemplate1ServiceLevelPercentToday.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1ServiceLevelPercentToday.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1ServiceLevelPercentToday.AccessibleDescription = resources.GetString("celldataRowTemplate1ServiceLevelPercentToday.AccessibleDescription");
			this.celldataRowTemplate1ServiceLevelPercentToday.AccessibleName = resources.GetString("celldataRowTemplate1ServiceLevelPercentToday.AccessibleName");
			this.celldataRowTemplate1ServiceLevelPercentToday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1ServiceLevelPercentToday.BackgroundImage")));
			this.celldataRowTemplate1ServiceLevelPercentToday.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1ServiceLevelPercentToday.BackgroundImageAlignment")));
			this.celldataRowTemplate1ServiceLevelPercentToday.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1ServiceLevelPercentToday.BackgroundImageStyle")));
			this.celldataRowTemplate1ServiceLevelPercentToday.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1ServiceLevelPercentToday.Font")));
			this.celldataRowTemplate1ServiceLevelPercentToday.FormatSpecifier = resources.GetString("celldataRowTemplate1ServiceLevelPercentToday.FormatSpecifier");
			this.celldataRowTemplate1ServiceLevelPercentToday.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1ServiceLevelPercentToday.HorizontalAlignment")));
			this.celldataRowTemplate1ServiceLevelPercentToday.NullText = resources.GetString("celldataRowTemplate1ServiceLevelPercentToday.NullText");
			this.celldataRowTemplate1ServiceLevelPercentToday.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1ServiceLevelPercentToday.VerticalAlignment")));
			this.celldataRowTemplate1ServiceLevelPercentToday.Initialize("ServiceLevelPercentToday");
			// 
			// celldataRowTemplate1HandlePercent
			// 
			this.celldataRowTemplate1HandlePercent.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandlePercent.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandlePercent.AccessibleDescription = resources.GetString("celldataRowTemplate1HandlePercent.AccessibleDescription");
			this.celldataRowTemplate1HandlePercent.AccessibleName = resources.GetString("celldataRowTemplate1HandlePercent.AccessibleName");
			this.celldataRowTemplate1HandlePercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandlePercent.BackgroundImage")));
			this.celldataRowTemplate1HandlePercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandlePercent.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandlePercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandlePercent.BackgroundImageStyle")));
			this.celldataRowTemplate1HandlePercent.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandlePercent.Font")));
			this.celldataRowTemplate1HandlePercent.FormatSpecifier = resources.GetString("celldataRowTemplate1HandlePercent.FormatSpecifier");
			this.celldataRowTemplate1HandlePercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandlePercent.HorizontalAlignment")));
			this.celldataRowTemplate1HandlePercent.NullText = resources.GetString("celldataRowTemplate1HandlePercent.NullText");
			this.celldataRowTemplate1HandlePercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandlePercent.VerticalAlignment")));
			this.celldataRowTemplate1HandlePercent.Initialize("HandlePercent");
			// 
			// celldataRowTemplate1HandleByOneCount
			// 
			this.celldataRowTemplate1HandleByOneCount.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByOneCount.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByOneCount.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByOneCount.AccessibleDescription");
			this.celldataRowTemplate1HandleByOneCount.AccessibleName = resources.GetString("celldataRowTemplate1HandleByOneCount.AccessibleName");
			this.celldataRowTemplate1HandleByOneCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByOneCount.BackgroundImage")));
			this.celldataRowTemplate1HandleByOneCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByOneCount.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByOneCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByOneCount.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByOneCount.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByOneCount.Font")));
			this.celldataRowTemplate1HandleByOneCount.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByOneCount.FormatSpecifier");
			this.celldataRowTemplate1HandleByOneCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByOneCount.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByOneCount.NullText = resources.GetString("celldataRowTemplate1HandleByOneCount.NullText");
			this.celldataRowTemplate1HandleByOneCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByOneCount.VerticalAlignment")));
			this.celldataRowTemplate1HandleByOneCount.Initialize("HandleBy1Count");
			// 
			// celldataRowTemplate1HandleByTwoCount
			// 
			this.celldataRowTemplate1HandleByTwoCount.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByTwoCount.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByTwoCount.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByTwoCount.AccessibleDescription");
			this.celldataRowTemplate1HandleByTwoCount.AccessibleName = resources.GetString("celldataRowTemplate1HandleByTwoCount.AccessibleName");
			this.celldataRowTemplate1HandleByTwoCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByTwoCount.BackgroundImage")));
			this.celldataRowTemplate1HandleByTwoCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByTwoCount.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByTwoCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByTwoCount.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByTwoCount.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByTwoCount.Font")));
			this.celldataRowTemplate1HandleByTwoCount.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByTwoCount.FormatSpecifier");
			this.celldataRowTemplate1HandleByTwoCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByTwoCount.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByTwoCount.NullText = resources.GetString("celldataRowTemplate1HandleByTwoCount.NullText");
			this.celldataRowTemplate1HandleByTwoCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByTwoCount.VerticalAlignment")));
			this.celldataRowTemplate1HandleByTwoCount.Initialize("HandleBy2Count");
			// 
			// celldataRowTemplate1HandleByThreeCount
			// 
			this.celldataRowTemplate1HandleByThreeCount.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByThreeCount.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByThreeCount.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByThreeCount.AccessibleDescription");
			this.celldataRowTemplate1HandleByThreeCount.AccessibleName = resources.GetString("celldataRowTemplate1HandleByThreeCount.AccessibleName");
			this.celldataRowTemplate1HandleByThreeCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByThreeCount.BackgroundImage")));
			this.celldataRowTemplate1HandleByThreeCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByThreeCount.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByThreeCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByThreeCount.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByThreeCount.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByThreeCount.Font")));
			this.celldataRowTemplate1HandleByThreeCount.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByThreeCount.FormatSpecifier");
			this.celldataRowTemplate1HandleByThreeCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByThreeCount.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByThreeCount.NullText = resources.GetString("celldataRowTemplate1HandleByThreeCount.NullText");
			this.celldataRowTemplate1HandleByThreeCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByThreeCount.VerticalAlignment")));
			this.celldataRowTemplate1HandleByThreeCount.Initialize("HandleBy3Count");
			// 
			// celldataRowTemplate1HandleByFourCount
			// 
			this.celldataRowTemplate1HandleByFourCount.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1HandleByFourCount.AccessibleDefaultActionDescription");
			this.celldataRowTemplate1HandleByFourCount.AccessibleDescription = resources.GetString("celldataRowTemplate1HandleByFourCount.AccessibleDescription");
			this.celldataRowTemplate1HandleByFourCount.AccessibleName = resources.GetString("celldataRowTemplate1HandleByFourCount.AccessibleName");
			this.celldataRowTemplate1HandleByFourCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1HandleByFourCount.BackgroundImage")));
			this.celldataRowTemplate1HandleByFourCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1HandleByFourCount.BackgroundImageAlignment")));
			this.celldataRowTemplate1HandleByFourCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1HandleByFourCount.BackgroundImageStyle")));
			this.celldataRowTemplate1HandleByFourCount.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1HandleByFourCount.Font")));
			this.celldataRowTemplate1HandleByFourCount.FormatSpecifier = resources.GetString("celldataRowTemplate1HandleByFourCount.FormatSpecifier");
			this.celldataRowTemplate1HandleByFourCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1HandleByFourCount.HorizontalAlignment")));
			this.celldataRowTemplate1HandleByFourCount.NullText = resources.GetString("celldataRowTemplate1HandleByFourCount.NullText");
			this.celldataRowTemplate1HandleByFourCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1HandleByFourCount.VerticalAlignment")));
			this.celldataRowTemplate1HandleByFourCount.Initialize("HandleBy4Count");
			// 
			// groupByRow1
			// 
			this.groupByRow1.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.AccessibleDefaultActionDescription");
			this.groupByRow1.AccessibleDescription = resources.GetString("groupByRow1.AccessibleDescription");
			this.groupByRow1.AccessibleName = resources.GetString("groupByRow1.AccessibleName");
			this.groupByRow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.BackgroundImage")));
			this.groupByRow1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.BackgroundImageAlignment")));
			this.groupByRow1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.BackgroundImageStyle")));
			this.groupByRow1.CellFont = ((System.Drawing.Font)(resources.GetObject("groupByRow1.CellFont")));
			this.groupByRow1.Font = ((System.Drawing.Font)(resources.GetObject("groupByRow1.Font")));
			this.groupByRow1.Height = ((int)(resources.GetObject("groupByRow1.Height")));
			this.groupByRow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("groupByRow1.HorizontalAlignment")));
			this.groupByRow1.MaxHeight = ((int)(resources.GetObject("groupByRow1.MaxHeight")));
			this.groupByRow1.MinHeight = ((int)(resources.GetObject("groupByRow1.MinHeight")));
			this.groupByRow1.NoGroupText = resources.GetString("groupByRow1.NoGroupText");
			this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
			this.groupByRow1.RowSelector.AccessibleDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDescription");
			this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
			this.groupByRow1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.RowSelector.BackgroundImage")));
			this.groupByRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageAlignment")));
			this.groupByRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageStyle")));
			this.groupByRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.CurrentImageIndex")));
			this.groupByRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.DefaultImageIndex")));
			this.groupByRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.EditImageIndex")));
			this.groupByRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.ErrorImageIndex")));
			this.groupByRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.InsertImageIndex")));
			this.groupByRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.SelectedImageIndex")));
			this.groupByRow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("groupByRow1.VerticalAlignment")));
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.AccessibleDefaultActionDescription");
			this.columnManagerRow1.AccessibleDescription = resources.GetString("columnManagerRow1.AccessibleDescription");
			this.columnManagerRow1.AccessibleName = resources.GetString("columnManagerRow1.AccessibleName");
			this.columnManagerRow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.BackgroundImage")));
			this.columnManagerRow1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.BackgroundImageAlignment")));
			this.columnManagerRow1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.BackgroundImageStyle")));
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1PKey);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Interval);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1IntervalTime);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Offerred);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Handled);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ShortAbandon);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Abandon);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Interflow);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Requeue);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByOnePercent);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByTwoPercent);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByThreePercent);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByFourPercent);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AverageTimeToHandle);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AverageTimeToAbandon);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AverageTimeToInterflow);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalTalk);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AverageTalk);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ServiceLevelPercentToday);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandlePercent);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalWorktimer);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalMakeBusy);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1TotalOccupancy);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByOneCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByTwoCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByThreeCount);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1HandleByFourCount);
			this.columnManagerRow1.Font = ((System.Drawing.Font)(resources.GetObject("columnManagerRow1.Font")));
			this.columnManagerRow1.Height = ((int)(resources.GetObject("columnManagerRow1.Height")));
			this.columnManagerRow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("columnManagerRow1.HorizontalAlignment")));
			this.columnManagerRow1.MaxHeight = ((int)(resources.GetObject("columnManagerRow1.MaxHeight")));
			this.columnManagerRow1.MinHeight = ((int)(resources.GetObject("columnManagerRow1.MinHeight")));
			this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
			this.columnManagerRow1.RowSelector.AccessibleDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDescription");
			this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
			this.columnManagerRow1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImage")));
			this.columnManagerRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageAlignment")));
			this.columnManagerRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageStyle")));
			this.columnManagerRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.CurrentImageIndex")));
			this.columnManagerRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.DefaultImageIndex")));
			this.columnManagerRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.EditImageIndex")));
			this.columnManagerRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.ErrorImageIndex")));
			this.columnManagerRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.InsertImageIndex")));
			this.columnManagerRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.SelectedImageIndex")));
			this.columnManagerRow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("columnManagerRow1.VerticalAlignment")));
			// 
			// cellcolumnManagerRow1PKey
			// 
			this.cellcolumnManagerRow1PKey.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1PKey.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1PKey.AccessibleDescription = resources.GetString("cellcolumnManagerRow1PKey.AccessibleDescription");
			this.cellcolumnManagerRow1PKey.AccessibleName = resources.GetString("cellcolumnManagerRow1PKey.AccessibleName");
			this.cellcolumnManagerRow1PKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1PKey.BackgroundImage")));
			this.cellcolumnManagerRow1PKey.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1PKey.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1PKey.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1PKey.BackgroundImageStyle")));
			this.cellcolumnManagerRow1PKey.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1PKey.Font")));
			this.cellcolumnManagerRow1PKey.FormatSpecifier = resources.GetString("cellcolumnManagerRow1PKey.FormatSpecifier");
			this.cellcolumnManagerRow1PKey.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1PKey.HorizontalAlignment")));
			this.cellcolumnManagerRow1PKey.NullText = resources.GetString("cellcolumnManagerRow1PKey.NullText");
			this.cellcolumnManagerRow1PKey.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1PKey.VerticalAlignment")));
			this.cellcolumnManagerRow1PKey.Initialize(cPkey);
			// 
			// cellcolumnManagerRow1Interval
			// 
			this.cellcolumnManagerRow1Interval.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Interval.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1Interval.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Interval.AccessibleDescription");
			this.cellcolumnManagerRow1Interval.AccessibleName = resources.GetString("cellcolumnManagerRow1Interval.AccessibleName");
			this.cellcolumnManagerRow1Interval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Interval.BackgroundImage")));
			this.cellcolumnManagerRow1Interval.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Interval.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1Interval.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Interval.BackgroundImageStyle")));
			this.cellcolumnManagerRow1Interval.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Interval.Font")));
			this.cellcolumnManagerRow1Interval.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Interval.FormatSpecifier");
			this.cellcolumnManagerRow1Interval.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Interval.HorizontalAlignment")));
			this.cellcolumnManagerRow1Interval.NullText = resources.GetString("cellcolumnManagerRow1Interval.NullText");
			this.cellcolumnManagerRow1Interval.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Interval.VerticalAlignment")));
			this.cellcolumnManagerRow1Interval.Initialize("Interval");
			// 
			// cellcolumnManagerRow1IntervalTime
			// 
			this.cellcolumnManagerRow1IntervalTime.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1IntervalTime.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1IntervalTime.AccessibleDescription = resources.GetString("cellcolumnManagerRow1IntervalTime.AccessibleDescription");
			this.cellcolumnManagerRow1IntervalTime.AccessibleName = resources.GetString("cellcolumnManagerRow1IntervalTime.AccessibleName");
			this.cellcolumnManagerRow1IntervalTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1IntervalTime.BackgroundImage")));
			this.cellcolumnManagerRow1IntervalTime.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1IntervalTime.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1IntervalTime.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1IntervalTime.BackgroundImageStyle")));
			this.cellcolumnManagerRow1IntervalTime.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1IntervalTime.Font")));
			this.cellcolumnManagerRow1IntervalTime.FormatSpecifier = resources.GetString("cellcolumnManagerRow1IntervalTime.FormatSpecifier");
			this.cellcolumnManagerRow1IntervalTime.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1IntervalTime.HorizontalAlignment")));
			this.cellcolumnManagerRow1IntervalTime.NullText = resources.GetString("cellcolumnManagerRow1IntervalTime.NullText");
			this.cellcolumnManagerRow1IntervalTime.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1IntervalTime.VerticalAlignment")));
			this.cellcolumnManagerRow1IntervalTime.Initialize("IntervalTime");
			// 
			// cellcolumnManagerRow1Offerred
			// 
			this.cellcolumnManagerRow1Offerred.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Offerred.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1Offerred.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Offerred.AccessibleDescription");
			this.cellcolumnManagerRow1Offerred.AccessibleName = resources.GetString("cellcolumnManagerRow1Offerred.AccessibleName");
			this.cellcolumnManagerRow1Offerred.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Offerred.BackgroundImage")));
			this.cellcolumnManagerRow1Offerred.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Offerred.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1Offerred.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Offerred.BackgroundImageStyle")));
			this.cellcolumnManagerRow1Offerred.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Offerred.Font")));
			this.cellcolumnManagerRow1Offerred.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Offerred.FormatSpecifier");
			this.cellcolumnManagerRow1Offerred.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Offerred.HorizontalAlignment")));
			this.cellcolumnManagerRow1Offerred.NullText = resources.GetString("cellcolumnManagerRow1Offerred.NullText");
			this.cellcolumnManagerRow1Offerred.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Offerred.VerticalAlignment")));
			this.cellcolumnManagerRow1Offerred.Initialize("Offerred");
			// 
			// cellcolumnManagerRow1Handled
			// 
			this.cellcolumnManagerRow1Handled.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Handled.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1Handled.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Handled.AccessibleDescription");
			this.cellcolumnManagerRow1Handled.AccessibleName = resources.GetString("cellcolumnManagerRow1Handled.AccessibleName");
			this.cellcolumnManagerRow1Handled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Handled.BackgroundImage")));
			this.cellcolumnManagerRow1Handled.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Handled.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1Handled.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Handled.BackgroundImageStyle")));
			this.cellcolumnManagerRow1Handled.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Handled.Font")));
			this.cellcolumnManagerRow1Handled.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Handled.FormatSpecifier");
			this.cellcolumnManagerRow1Handled.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Handled.HorizontalAlignment")));
			this.cellcolumnManagerRow1Handled.NullText = resources.GetString("cellcolumnManagerRow1Handled.NullText");
			this.cellcolumnManagerRow1Handled.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Handled.VerticalAlignment")));
			this.cellcolumnManagerRow1Handled.Initialize("Handled");
			// 
			// cellcolumnManagerRow1ShortAbandon
			// 
			this.cellcolumnManagerRow1ShortAbandon.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1ShortAbandon.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1ShortAbandon.AccessibleDescription = resources.GetString("cellcolumnManagerRow1ShortAbandon.AccessibleDescription");
			this.cellcolumnManagerRow1ShortAbandon.AccessibleName = resources.GetString("cellcolumnManagerRow1ShortAbandon.AccessibleName");
			this.cellcolumnManagerRow1ShortAbandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1ShortAbandon.BackgroundImage")));
			this.cellcolumnManagerRow1ShortAbandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1ShortAbandon.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1ShortAbandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1ShortAbandon.BackgroundImageStyle")));
			this.cellcolumnManagerRow1ShortAbandon.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1ShortAbandon.Font")));
			this.cellcolumnManagerRow1ShortAbandon.FormatSpecifier = resources.GetString("cellcolumnManagerRow1ShortAbandon.FormatSpecifier");
			this.cellcolumnManagerRow1ShortAbandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1ShortAbandon.HorizontalAlignment")));
			this.cellcolumnManagerRow1ShortAbandon.NullText = resources.GetString("cellcolumnManagerRow1ShortAbandon.NullText");
			this.cellcolumnManagerRow1ShortAbandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1ShortAbandon.VerticalAlignment")));
			this.cellcolumnManagerRow1ShortAbandon.Initialize("ShortAbandon");
			// 
			// cellcolumnManagerRow1Abandon
			// 
			this.cellcolumnManagerRow1Abandon.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Abandon.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1Abandon.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Abandon.AccessibleDescription");
			this.cellcolumnManagerRow1Abandon.AccessibleName = resources.GetString("cellcolumnManagerRow1Abandon.AccessibleName");
			this.cellcolumnManagerRow1Abandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Abandon.BackgroundImage")));
			this.cellcolumnManagerRow1Abandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Abandon.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1Abandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Abandon.BackgroundImageStyle")));
			this.cellcolumnManagerRow1Abandon.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Abandon.Font")));
			this.cellcolumnManagerRow1Abandon.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Abandon.FormatSpecifier");
			this.cellcolumnManagerRow1Abandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Abandon.HorizontalAlignment")));
			this.cellcolumnManagerRow1Abandon.NullText = resources.GetString("cellcolumnManagerRow1Abandon.NullText");
			this.cellcolumnManagerRow1Abandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Abandon.VerticalAlignment")));
			this.cellcolumnManagerRow1Abandon.Initialize("Abandon");
			// 
			// cellcolumnManagerRow1Interflow
			// 
			this.cellcolumnManagerRow1Interflow.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Interflow.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1Interflow.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Interflow.AccessibleDescription");
			this.cellcolumnManagerRow1Interflow.AccessibleName = resources.GetString("cellcolumnManagerRow1Interflow.AccessibleName");
			this.cellcolumnManagerRow1Interflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Interflow.BackgroundImage")));
			this.cellcolumnManagerRow1Interflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Interflow.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1Interflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Interflow.BackgroundImageStyle")));
			this.cellcolumnManagerRow1Interflow.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Interflow.Font")));
			this.cellcolumnManagerRow1Interflow.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Interflow.FormatSpecifier");
			this.cellcolumnManagerRow1Interflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Interflow.HorizontalAlignment")));
			this.cellcolumnManagerRow1Interflow.NullText = resources.GetString("cellcolumnManagerRow1Interflow.NullText");
			this.cellcolumnManagerRow1Interflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Interflow.VerticalAlignment")));
			this.cellcolumnManagerRow1Interflow.Initialize("Interflow");
			// 
			// cellcolumnManagerRow1Requeue
			// 
			this.cellcolumnManagerRow1Requeue.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Requeue.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1Requeue.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Requeue.AccessibleDescription");
			this.cellcolumnManagerRow1Requeue.AccessibleName = resources.GetString("cellcolumnManagerRow1Requeue.AccessibleName");
			this.cellcolumnManagerRow1Requeue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Requeue.BackgroundImage")));
			this.cellcolumnManagerRow1Requeue.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Requeue.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1Requeue.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Requeue.BackgroundImageStyle")));
			this.cellcolumnManagerRow1Requeue.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Requeue.Font")));
			this.cellcolumnManagerRow1Requeue.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Requeue.FormatSpecifier");
			this.cellcolumnManagerRow1Requeue.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Requeue.HorizontalAlignment")));
			this.cellcolumnManagerRow1Requeue.NullText = resources.GetString("cellcolumnManagerRow1Requeue.NullText");
			this.cellcolumnManagerRow1Requeue.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Requeue.VerticalAlignment")));
			this.cellcolumnManagerRow1Requeue.Initialize("Requeue");
			// 
			// cellcolumnManagerRow1HandleByOnePercent
			// 
			this.cellcolumnManagerRow1HandleByOnePercent.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByOnePercent.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByOnePercent.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByOnePercent.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByOnePercent.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByOnePercent.AccessibleName");
			this.cellcolumnManagerRow1HandleByOnePercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByOnePercent.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByOnePercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByOnePercent.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByOnePercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByOnePercent.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByOnePercent.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByOnePercent.Font")));
			this.cellcolumnManagerRow1HandleByOnePercent.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByOnePercent.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByOnePercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByOnePercent.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByOnePercent.NullText = resources.GetString("cellcolumnManagerRow1HandleByOnePercent.NullText");
			this.cellcolumnManagerRow1HandleByOnePercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByOnePercent.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByOnePercent.Initialize("HandleByOnePercent");
			// 
			// cellcolumnManagerRow1HandleByTwoPercent
			// 
			this.cellcolumnManagerRow1HandleByTwoPercent.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByTwoPercent.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByTwoPercent.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByTwoPercent.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByTwoPercent.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByTwoPercent.AccessibleName");
			this.cellcolumnManagerRow1HandleByTwoPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByTwoPercent.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByTwoPercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByTwoPercent.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByTwoPercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByTwoPercent.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByTwoPercent.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByTwoPercent.Font")));
			this.cellcolumnManagerRow1HandleByTwoPercent.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByTwoPercent.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByTwoPercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByTwoPercent.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByTwoPercent.NullText = resources.GetString("cellcolumnManagerRow1HandleByTwoPercent.NullText");
			this.cellcolumnManagerRow1HandleByTwoPercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByTwoPercent.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByTwoPercent.Initialize("HandleByTwoPercent");
			// 
			// cellcolumnManagerRow1HandleByThreePercent
			// 
			this.cellcolumnManagerRow1HandleByThreePercent.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByThreePercent.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByThreePercent.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByThreePercent.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByThreePercent.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByThreePercent.AccessibleName");
			this.cellcolumnManagerRow1HandleByThreePercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByThreePercent.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByThreePercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByThreePercent.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByThreePercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByThreePercent.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByThreePercent.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByThreePercent.Font")));
			this.cellcolumnManagerRow1HandleByThreePercent.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByThreePercent.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByThreePercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByThreePercent.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByThreePercent.NullText = resources.GetString("cellcolumnManagerRow1HandleByThreePercent.NullText");
			this.cellcolumnManagerRow1HandleByThreePercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByThreePercent.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByThreePercent.Initialize("HandleByThreePercent");
			// 
			// cellcolumnManagerRow1HandleByFourPercent
			// 
			this.cellcolumnManagerRow1HandleByFourPercent.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByFourPercent.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByFourPercent.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByFourPercent.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByFourPercent.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByFourPercent.AccessibleName");
			this.cellcolumnManagerRow1HandleByFourPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByFourPercent.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByFourPercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByFourPercent.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByFourPercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByFourPercent.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByFourPercent.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByFourPercent.Font")));
			this.cellcolumnManagerRow1HandleByFourPercent.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByFourPercent.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByFourPercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByFourPercent.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByFourPercent.NullText = resources.GetString("cellcolumnManagerRow1HandleByFourPercent.NullText");
			this.cellcolumnManagerRow1HandleByFourPercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByFourPercent.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByFourPercent.Initialize("HandleByFourPercent");
			// 
			// cellcolumnManagerRow1AverageTimeToHandle
			// 
			this.cellcolumnManagerRow1AverageTimeToHandle.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTimeToHandle.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1AverageTimeToHandle.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTimeToHandle.AccessibleDescription");
			this.cellcolumnManagerRow1AverageTimeToHandle.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTimeToHandle.AccessibleName");
			this.cellcolumnManagerRow1AverageTimeToHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTimeToHandle.BackgroundImage")));
			this.cellcolumnManagerRow1AverageTimeToHandle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToHandle.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1AverageTimeToHandle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTimeToHandle.BackgroundImageStyle")));
			this.cellcolumnManagerRow1AverageTimeToHandle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTimeToHandle.Font")));
			this.cellcolumnManagerRow1AverageTimeToHandle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTimeToHandle.FormatSpecifier");
			this.cellcolumnManagerRow1AverageTimeToHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToHandle.HorizontalAlignment")));
			this.cellcolumnManagerRow1AverageTimeToHandle.NullText = resources.GetString("cellcolumnManagerRow1AverageTimeToHandle.NullText");
			this.cellcolumnManagerRow1AverageTimeToHandle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToHandle.VerticalAlignment")));
			this.cellcolumnManagerRow1AverageTimeToHandle.Initialize("AverageTimeToHandle");
			// 
			// cellcolumnManagerRow1AverageTimeToAbandon
			// 
			this.cellcolumnManagerRow1AverageTimeToAbandon.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTimeToAbandon.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1AverageTimeToAbandon.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTimeToAbandon.AccessibleDescription");
			this.cellcolumnManagerRow1AverageTimeToAbandon.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTimeToAbandon.AccessibleName");
			this.cellcolumnManagerRow1AverageTimeToAbandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTimeToAbandon.BackgroundImage")));
			this.cellcolumnManagerRow1AverageTimeToAbandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToAbandon.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1AverageTimeToAbandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTimeToAbandon.BackgroundImageStyle")));
			this.cellcolumnManagerRow1AverageTimeToAbandon.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTimeToAbandon.Font")));
			this.cellcolumnManagerRow1AverageTimeToAbandon.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTimeToAbandon.FormatSpecifier");
			this.cellcolumnManagerRow1AverageTimeToAbandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToAbandon.HorizontalAlignment")));
			this.cellcolumnManagerRow1AverageTimeToAbandon.NullText = resources.GetString("cellcolumnManagerRow1AverageTimeToAbandon.NullText");
			this.cellcolumnManagerRow1AverageTimeToAbandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToAbandon.VerticalAlignment")));
			this.cellcolumnManagerRow1AverageTimeToAbandon.Initialize("AverageTimeToAbandon");
			// 
			// cellcolumnManagerRow1AverageTimeToInterflow
			// 
			this.cellcolumnManagerRow1AverageTimeToInterflow.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTimeToInterflow.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1AverageTimeToInterflow.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTimeToInterflow.AccessibleDescription");
			this.cellcolumnManagerRow1AverageTimeToInterflow.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTimeToInterflow.AccessibleName");
			this.cellcolumnManagerRow1AverageTimeToInterflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTimeToInterflow.BackgroundImage")));
			this.cellcolumnManagerRow1AverageTimeToInterflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToInterflow.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1AverageTimeToInterflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTimeToInterflow.BackgroundImageStyle")));
			this.cellcolumnManagerRow1AverageTimeToInterflow.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTimeToInterflow.Font")));
			this.cellcolumnManagerRow1AverageTimeToInterflow.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTimeToInterflow.FormatSpecifier");
			this.cellcolumnManagerRow1AverageTimeToInterflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToInterflow.HorizontalAlignment")));
			this.cellcolumnManagerRow1AverageTimeToInterflow.NullText = resources.GetString("cellcolumnManagerRow1AverageTimeToInterflow.NullText");
			this.cellcolumnManagerRow1AverageTimeToInterflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTimeToInterflow.VerticalAlignment")));
			this.cellcolumnManagerRow1AverageTimeToInterflow.Initialize("AverageTimeToInterflow");
			// 
			// cellcolumnManagerRow1TotalTalk
			// 
			this.cellcolumnManagerRow1TotalTalk.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalTalk.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1TotalTalk.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalTalk.AccessibleDescription");
			this.cellcolumnManagerRow1TotalTalk.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalTalk.AccessibleName");
			this.cellcolumnManagerRow1TotalTalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalTalk.BackgroundImage")));
			this.cellcolumnManagerRow1TotalTalk.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalTalk.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1TotalTalk.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalTalk.BackgroundImageStyle")));
			this.cellcolumnManagerRow1TotalTalk.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalTalk.Font")));
			this.cellcolumnManagerRow1TotalTalk.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalTalk.FormatSpecifier");
			this.cellcolumnManagerRow1TotalTalk.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalTalk.HorizontalAlignment")));
			this.cellcolumnManagerRow1TotalTalk.NullText = resources.GetString("cellcolumnManagerRow1TotalTalk.NullText");
			this.cellcolumnManagerRow1TotalTalk.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalTalk.VerticalAlignment")));
			this.cellcolumnManagerRow1TotalTalk.Initialize("TotalTalk");
			// 
			// cellcolumnManagerRow1TotalWorktimer
			// 
			
			this.cellcolumnManagerRow1TotalWorktimer.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalWorktimer.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1TotalWorktimer.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalWorktimer.AccessibleDescription");
			this.cellcolumnManagerRow1TotalWorktimer.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalWorktimer.AccessibleName");
			this.cellcolumnManagerRow1TotalWorktimer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.BackgroundImage")));
			this.cellcolumnManagerRow1TotalWorktimer.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1TotalWorktimer.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.BackgroundImageStyle")));
			this.cellcolumnManagerRow1TotalWorktimer.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.Font")));
			this.cellcolumnManagerRow1TotalWorktimer.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalWorktimer.FormatSpecifier");
			this.cellcolumnManagerRow1TotalWorktimer.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.HorizontalAlignment")));
			this.cellcolumnManagerRow1TotalWorktimer.NullText = resources.GetString("cellcolumnManagerRow1TotalWorktimer.NullText");
			this.cellcolumnManagerRow1TotalWorktimer.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.VerticalAlignment")));
			this.cellcolumnManagerRow1TotalWorktimer.Initialize("TotalWorktimer");
			// 
			// cellcolumnManagerRow1TotalMakeBusy
			// 
			this.cellcolumnManagerRow1TotalMakeBusy.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1TotalMakeBusy.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.AccessibleDescription");
			this.cellcolumnManagerRow1TotalMakeBusy.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.AccessibleName");
			this.cellcolumnManagerRow1TotalMakeBusy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.BackgroundImage")));
			this.cellcolumnManagerRow1TotalMakeBusy.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1TotalMakeBusy.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.BackgroundImageStyle")));
			this.cellcolumnManagerRow1TotalMakeBusy.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.Font")));
			this.cellcolumnManagerRow1TotalMakeBusy.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.FormatSpecifier");
			this.cellcolumnManagerRow1TotalMakeBusy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.HorizontalAlignment")));
			this.cellcolumnManagerRow1TotalMakeBusy.NullText = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.NullText");
			this.cellcolumnManagerRow1TotalMakeBusy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.VerticalAlignment")));
			this.cellcolumnManagerRow1TotalMakeBusy.Initialize("TotalMakeBusy");
			// 
			// cellcolumnManagerRow1TotalOccupancy
			// 
			this.cellcolumnManagerRow1TotalOccupancy.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalOccupancy.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1TotalOccupancy.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalOccupancy.AccessibleDescription");
			this.cellcolumnManagerRow1TotalOccupancy.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalOccupancy.AccessibleName");
			this.cellcolumnManagerRow1TotalOccupancy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.BackgroundImage")));
			this.cellcolumnManagerRow1TotalOccupancy.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1TotalOccupancy.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.BackgroundImageStyle")));
			this.cellcolumnManagerRow1TotalOccupancy.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.Font")));
			this.cellcolumnManagerRow1TotalOccupancy.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalOccupancy.FormatSpecifier");
			this.cellcolumnManagerRow1TotalOccupancy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.HorizontalAlignment")));
			this.cellcolumnManagerRow1TotalOccupancy.NullText = resources.GetString("cellcolumnManagerRow1TotalOccupancy.NullText");
			this.cellcolumnManagerRow1TotalOccupancy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.VerticalAlignment")));
			this.cellcolumnManagerRow1TotalOccupancy.Initialize("TotalOccupancy");
			// 
			// cellcolumnManagerRow1AverageTalk
			// 
			this.cellcolumnManagerRow1AverageTalk.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTalk.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1AverageTalk.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTalk.AccessibleDescription");
			this.cellcolumnManagerRow1AverageTalk.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTalk.AccessibleName");
			this.cellcolumnManagerRow1AverageTalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTalk.BackgroundImage")));
			this.cellcolumnManagerRow1AverageTalk.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTalk.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1AverageTalk.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTalk.BackgroundImageStyle")));
			this.cellcolumnManagerRow1AverageTalk.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTalk.Font")));
			this.cellcolumnManagerRow1AverageTalk.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTalk.FormatSpecifier");
			this.cellcolumnManagerRow1AverageTalk.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTalk.HorizontalAlignment")));
			this.cellcolumnManagerRow1AverageTalk.NullText = resources.GetString("cellcolumnManagerRow1AverageTalk.NullText");
			this.cellcolumnManagerRow1AverageTalk.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTalk.VerticalAlignment")));
			this.cellcolumnManagerRow1AverageTalk.Initialize("AverageTalk");
			// 
			// cellcolumnManagerRow1ServiceLevelPercentToday
			// 
			this.cellcolumnManagerRow1ServiceLevelPercentToday.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentToday.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1ServiceLevelPercentToday.AccessibleDescription = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentToday.AccessibleDescription");
			this.cellcolumnManagerRow1ServiceLevelPercentToday.AccessibleName = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentToday.AccessibleName");
			this.cellcolumnManagerRow1ServiceLevelPercentToday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentToday.BackgroundImage")));
			this.cellcolumnManagerRow1ServiceLevelPercentToday.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentToday.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1ServiceLevelPercentToday.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentToday.BackgroundImageStyle")));
			this.cellcolumnManagerRow1ServiceLevelPercentToday.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentToday.Font")));
			this.cellcolumnManagerRow1ServiceLevelPercentToday.FormatSpecifier = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentToday.FormatSpecifier");
			this.cellcolumnManagerRow1ServiceLevelPercentToday.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentToday.HorizontalAlignment")));
			this.cellcolumnManagerRow1ServiceLevelPercentToday.NullText = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentToday.NullText");
			this.cellcolumnManagerRow1ServiceLevelPercentToday.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentToday.VerticalAlignment")));
			this.cellcolumnManagerRow1ServiceLevelPercentToday.Initialize("ServiceLevelPercentToday");
			// 
			// cellcolumnManagerRow1HandlePercent
			// 
			this.cellcolumnManagerRow1HandlePercent.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandlePercent.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandlePercent.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandlePercent.AccessibleDescription");
			this.cellcolumnManagerRow1HandlePercent.AccessibleName = resources.GetString("cellcolumnManagerRow1HandlePercent.AccessibleName");
			this.cellcolumnManagerRow1HandlePercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandlePercent.BackgroundImage")));
			this.cellcolumnManagerRow1HandlePercent.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandlePercent.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandlePercent.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandlePercent.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandlePercent.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandlePercent.Font")));
			this.cellcolumnManagerRow1HandlePercent.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandlePercent.FormatSpecifier");
			this.cellcolumnManagerRow1HandlePercent.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandlePercent.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandlePercent.NullText = resources.GetString("cellcolumnManagerRow1HandlePercent.NullText");
			this.cellcolumnManagerRow1HandlePercent.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandlePercent.VerticalAlignment")));
			this.cellcolumnManagerRow1HandlePercent.Initialize("HandlePercent");
			// 
			// cellcolumnManagerRow1HandleByOneCount
			// 
			this.cellcolumnManagerRow1HandleByOneCount.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByOneCount.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByOneCount.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByOneCount.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByOneCount.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByOneCount.AccessibleName");
			this.cellcolumnManagerRow1HandleByOneCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByOneCount.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByOneCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByOneCount.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByOneCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByOneCount.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByOneCount.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByOneCount.Font")));
			this.cellcolumnManagerRow1HandleByOneCount.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByOneCount.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByOneCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByOneCount.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByOneCount.NullText = resources.GetString("cellcolumnManagerRow1HandleByOneCount.NullText");
			this.cellcolumnManagerRow1HandleByOneCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByOneCount.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByOneCount.Initialize("HandleBy1Count");
			// 
			// cellcolumnManagerRow1HandleByTwoCount
			// 
			this.cellcolumnManagerRow1HandleByTwoCount.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByTwoCount.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByTwoCount.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByTwoCount.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByTwoCount.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByTwoCount.AccessibleName");
			this.cellcolumnManagerRow1HandleByTwoCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByTwoCount.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByTwoCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByTwoCount.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByTwoCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByTwoCount.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByTwoCount.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByTwoCount.Font")));
			this.cellcolumnManagerRow1HandleByTwoCount.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByTwoCount.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByTwoCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByTwoCount.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByTwoCount.NullText = resources.GetString("cellcolumnManagerRow1HandleByTwoCount.NullText");
			this.cellcolumnManagerRow1HandleByTwoCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByTwoCount.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByTwoCount.Initialize("HandleBy2Count");
			// 
			// cellcolumnManagerRow1HandleByThreeCount
			// 
			this.cellcolumnManagerRow1HandleByThreeCount.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByThreeCount.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByThreeCount.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByThreeCount.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByThreeCount.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByThreeCount.AccessibleName");
			this.cellcolumnManagerRow1HandleByThreeCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByThreeCount.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByThreeCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByThreeCount.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByThreeCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByThreeCount.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByThreeCount.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByThreeCount.Font")));
			this.cellcolumnManagerRow1HandleByThreeCount.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByThreeCount.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByThreeCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByThreeCount.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByThreeCount.NullText = resources.GetString("cellcolumnManagerRow1HandleByThreeCount.NullText");
			this.cellcolumnManagerRow1HandleByThreeCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByThreeCount.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByThreeCount.Initialize("HandleBy3Count");
			// 
			// cellcolumnManagerRow1HandleByFourCount
			// 
			this.cellcolumnManagerRow1HandleByFourCount.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleByFourCount.AccessibleDefaultActionDescription");
			this.cellcolumnManagerRow1HandleByFourCount.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleByFourCount.AccessibleDescription");
			this.cellcolumnManagerRow1HandleByFourCount.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleByFourCount.AccessibleName");
			this.cellcolumnManagerRow1HandleByFourCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleByFourCount.BackgroundImage")));
			this.cellcolumnManagerRow1HandleByFourCount.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByFourCount.BackgroundImageAlignment")));
			this.cellcolumnManagerRow1HandleByFourCount.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleByFourCount.BackgroundImageStyle")));
			this.cellcolumnManagerRow1HandleByFourCount.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleByFourCount.Font")));
			this.cellcolumnManagerRow1HandleByFourCount.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleByFourCount.FormatSpecifier");
			this.cellcolumnManagerRow1HandleByFourCount.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByFourCount.HorizontalAlignment")));
			this.cellcolumnManagerRow1HandleByFourCount.NullText = resources.GetString("cellcolumnManagerRow1HandleByFourCount.NullText");
			this.cellcolumnManagerRow1HandleByFourCount.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleByFourCount.VerticalAlignment")));
			this.cellcolumnManagerRow1HandleByFourCount.Initialize("HandleBy4Count");
			// 
			// Monitor_QueueByPeriod
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.gridControl1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "Monitor_QueueByPeriod";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.infoDisplayControl, 0);
			this.Controls.SetChildIndex(this.gridControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.mDSCCC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);
		}

	}
}
