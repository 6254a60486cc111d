namespace jaltaRen.Reporting.Controls
{
    partial class DeviceControl
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGrouping;
        private System.Windows.Forms.Panel pnlLoading;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceControl));
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor5 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor6 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor7 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor8 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            this.gridGrouping = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.pnlLoading = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridGrouping
            // 
            this.gridGrouping.Appearance.AlternateRecordFieldCell.AutoSize = false;
            this.gridGrouping.Appearance.AlternateRecordFieldCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            this.gridGrouping.Appearance.AnyRecordFieldCell.AutoSize = true;
            this.gridGrouping.Appearance.AnyRecordFieldCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.gridGrouping.Appearance.GroupCaptionCell.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Sunken;
            this.gridGrouping.Appearance.GroupCaptionCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Info);
            this.gridGrouping.Appearance.RecordFieldCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.gridGrouping.BackColor = System.Drawing.Color.AliceBlue;
            this.gridGrouping.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridGrouping.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Devices} - {RecordCount} " + Properties.Resources.Items_Text;
            this.gridGrouping.ChildGroupOptions.ShowCaption = true;
            resources.ApplyResources(this.gridGrouping, "gridGrouping");
            this.gridGrouping.Name = "gridGrouping";
            this.gridGrouping.ShowRelationFields = Syncfusion.Grouping.ShowRelationFields.ShowAllRelatedFields;
            this.gridGrouping.TableDescriptor.AllowNew = false;
            this.gridGrouping.TableDescriptor.AllowRemove = false;
            this.gridGrouping.TableDescriptor.Appearance.AnyCell.ReadOnly = false;
            this.gridGrouping.TableDescriptor.Appearance.GroupCaptionCell.Font.Bold = true;
            this.gridGrouping.TableDescriptor.Appearance.GroupHeaderSectionCell.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Raised;
            this.gridGrouping.TableDescriptor.Appearance.GroupHeaderSectionCell.CellType = "PushButton";
            this.gridGrouping.TableDescriptor.ChildGroupOptions.CaptionText = "{Category} - {RecordCount} " + Properties.Resources.Items_Text;
            this.gridGrouping.TableDescriptor.ChildGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGrouping.TableDescriptor.ChildGroupOptions.ShowCaption = true;
            this.gridGrouping.TableDescriptor.ChildGroupOptions.ShowColumnHeaders = true;
            this.gridGrouping.TableDescriptor.ChildGroupOptions.ShowEmptyGroups = true;
            this.gridGrouping.TableDescriptor.ChildGroupOptions.ShowGroupHeader = false;
            gridColumnDescriptor5.Appearance.AnyRecordFieldCell.CellType = "CheckBox";
            gridColumnDescriptor5.Appearance.AnyRecordFieldCell.CellValueType = typeof(bool);
            resources.ApplyResources(gridColumnDescriptor5, "gridColumnDescriptor5");
            gridColumnDescriptor5.MappingName = "selectDevice";
            resources.ApplyResources(gridColumnDescriptor6, "gridColumnDescriptor6");
            gridColumnDescriptor6.Appearance.ColumnHeaderCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridColumnDescriptor6.MappingName = "Reporting";
            gridColumnDescriptor6.Name = "Reporting";
            gridColumnDescriptor6.ReadOnly = true;
            gridColumnDescriptor6.Width = 73;
            gridColumnDescriptor7.Appearance.ColumnHeaderCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            resources.ApplyResources(gridColumnDescriptor7, "gridColumnDescriptor7");
            gridColumnDescriptor7.MappingName = "FullName";
            gridColumnDescriptor7.Name = "FullName";
            gridColumnDescriptor7.ReadOnly = true;
            gridColumnDescriptor8.Appearance.ColumnHeaderCell.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Editable;
            gridColumnDescriptor8.Appearance.ColumnHeaderCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridColumnDescriptor8.Appearance.ColumnHeaderCell.WrapText = false;
            resources.ApplyResources(gridColumnDescriptor8, "gridColumnDescriptor8");
            gridColumnDescriptor8.MappingName = "DisplayMediaServer";
            gridColumnDescriptor8.Name = "Media Server";
            gridColumnDescriptor8.ReadOnly = true;
            gridColumnDescriptor8.Width = 182;
            this.gridGrouping.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] {
            gridColumnDescriptor5,
            gridColumnDescriptor6,
            gridColumnDescriptor7,
            gridColumnDescriptor8});
            this.gridGrouping.TableDescriptor.ForceEmptyRelations = true;
            this.gridGrouping.TableDescriptor.GroupedColumns.AddRange(new Syncfusion.Grouping.SortColumnDescriptor[] {
            new Syncfusion.Grouping.SortColumnDescriptor("DisplayDeviceType", System.ComponentModel.ListSortDirection.Ascending)});
            this.gridGrouping.TableDescriptor.Name = "DisplayDeviceType";
            this.gridGrouping.TableDescriptor.TableOptions.CaptionRowHeight = 23;
            this.gridGrouping.TableDescriptor.TableOptions.DefaultColumnWidth = 60;
            this.gridGrouping.TableDescriptor.TableOptions.DrawTextWithGdiInterop = true;
            this.gridGrouping.TableDescriptor.TableOptions.GroupHeaderSectionHeight = 23;
            this.gridGrouping.TableDescriptor.TopLevelGroupOptions.CaptionText = "Loading....";
            this.gridGrouping.TableDescriptor.TopLevelGroupOptions.IsExpandedInitialValue = false;
            this.gridGrouping.TableDescriptor.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGrouping.TableDescriptor.TopLevelGroupOptions.ShowCaption = true;
            this.gridGrouping.TableDescriptor.TopLevelGroupOptions.ShowColumnHeaders = false;
            this.gridGrouping.TableDescriptor.VisibleColumns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor[] {
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("selectDevice"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("Reporting"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("FullName"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("Media Server")});
            this.gridGrouping.TableOptions.ShowRowHeader = false;
            this.gridGrouping.ThemesEnabled = false;
            this.gridGrouping.TopLevelGroupOptions.CaptionText = "Loading....";
            this.gridGrouping.TopLevelGroupOptions.IsExpandedInitialValue = false;
            this.gridGrouping.TopLevelGroupOptions.ShowCaption = true;
            this.gridGrouping.TopLevelGroupOptions.ShowColumnHeaders = true;
            this.gridGrouping.TopLevelGroupOptions.ShowGroupHeader = false;
            this.gridGrouping.TopLevelGroupOptions.ShowGroupPreview = true;
            this.gridGrouping.VersionInfo = "4.302.0.30";
            this.gridGrouping.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(this.gridGrouping_QueryCellStyleInfo);
            // 
            // pnlLoading
            // 
            this.pnlLoading.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlLoading.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlLoading, "pnlLoading");
            this.pnlLoading.Name = "pnlLoading";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DeviceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLoading);
            this.Controls.Add(this.gridGrouping);
            this.Name = "DeviceControl";
            this.pnlLoading.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
