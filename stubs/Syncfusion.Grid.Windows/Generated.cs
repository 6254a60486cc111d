// Stand-in for Syncfusion.Grid.Windows: designer-set members of the controls, written by the helper from the
// properties, events and enum values that the parts' files set and name. Plain storage only.
#pragma warning disable CS0067
namespace Syncfusion.Grouping
{
    [System.Flags] public enum EngineOptimizations { DisableCounters = 1, PassThroughSort = 2, VirtualMode = 4, OptimizedSelectionChanged = 8 }
    public delegate void RecordEventHandler(object sender, global::Syncfusion.Grouping.RecordEventArgs e);
    public enum RelationKind { RelatedMasterDetails }
    public enum ShowRelationFields { ShowAllRelatedFields }
}
namespace Syncfusion.Linq
{
    public enum FilterBehavior { StringTyped }
    public enum FilterType { Equals, LessThan }
}
namespace Syncfusion.Windows.Forms.Grid
{
    public partial class FontValues
    {
        public bool Bold { get; set; }
        public string Facename { get; set; }
        public bool Italic { get; set; }
        public float Size { get; set; }
        public bool Strikeout { get; set; }
        public bool Underline { get; set; }
        public global::System.Drawing.GraphicsUnit Unit { get; set; }
    }
    public partial class GridBorder
    {
        public GridBorder() { }
        public GridBorder(global::Syncfusion.Windows.Forms.Grid.GridBorderStyle p0) { }
    }
    public enum GridBorderStyle { Custom, FixedSingle, None, Solid }
    public partial class GridBoundColumn
    {
        public GridBoundColumn() { }
        public string HeaderText { get; set; }
        public string MappingName { get; set; }
        public bool ReadOnly { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.StyleInfoValues StyleInfo { get; } = new global::Syncfusion.Windows.Forms.Grid.StyleInfoValues();
    }
    public enum GridCellActivateAction { ClickOnCell, DblClickOnCell, SelectAll }
    public enum GridCellAppearance { Flat, Raised, Sunken }
    public delegate void GridCellClickEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e);
    public partial class GridColWidth
    {
        public GridColWidth() { }
        public GridColWidth(int p0, int p1) { }
    }
    public partial class GridControlBaseImp : GridControlBase
    {
        public GridControlBaseImp() { }
    }
    public partial class GridDataBoundGrid
    {
        public bool AllowDragSelectedCols { get; set; }
        public bool AllowResizeToFit { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public int DefaultColWidth { get; set; }
        public bool EnableAddNew { get; set; }
        public bool EnableEdit { get; set; }
        public bool EnableRemove { get; set; }
        public global::Syncfusion.Windows.Forms.GridVisualStyles GridVisualStyles { get; set; }
        public object ListBoxSelectionMode { get; set; }
        public bool OptimizeInsertRemoveCells { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.PropertiesValues Properties { get; } = new global::Syncfusion.Windows.Forms.Grid.PropertiesValues();
        public global::Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
        public bool ShowDisabledGridAsGray { get; set; }
        public bool SmartSizeBox { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.GridSortBehavior SortBehavior { get; set; }
        public object TableStyle { get; set; }
        public bool TransparentBackground { get; set; }
        public bool UseListChangedEvent { get; set; }
        public bool UseRightToLeftCompatibleTextBox { get; set; }
        public global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Grid.GridBaseStyle> BaseStylesMap { get; } = new global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Grid.GridBaseStyle>();
        public global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Grid.GridBoundColumn> GridBoundColumns { get; } = new global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Grid.GridBoundColumn>();
    }
    public enum GridDragDropFlags { Compose }
    public enum GridDropDownStyle { Editable, Exclusive }
    public partial class GridFontInfo
    {
        public bool Strikeout { get; set; }
    }
    public partial class GridListControl
    {
        public GridListControl() { }
    }
    public partial class GridRangeStyle
    {
        public GridRangeStyle() { }
        public global::Syncfusion.Windows.Forms.Grid.GridRangeInfo Range { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.StyleInfoValues StyleInfo { get; } = new global::Syncfusion.Windows.Forms.Grid.StyleInfoValues();
    }
    public enum GridResizeCellsReason { DoubleClick }
    public partial class GridResizingColumnsEventArgs : global::System.ComponentModel.CancelEventArgs
    {

    }
    public delegate void GridResizingColumnsEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e);
    public partial class GridResizingRowsEventArgs : global::System.EventArgs
    {

    }
    public delegate void GridResizingRowsEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridResizingRowsEventArgs e);
    public partial class GridRowColSizeChangedEventArgs : global::System.EventArgs
    {

    }
    public delegate void GridRowColSizeChangedEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventArgs e);
    public partial class GridRowColSizeChangingEventArgs : global::System.ComponentModel.CancelEventArgs
    {

    }
    public delegate void GridRowColSizeChangingEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridRowColSizeChangingEventArgs e);
    public delegate void GridRowColSizeEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e);
    public partial class GridRowHeight
    {
        public GridRowHeight() { }
        public GridRowHeight(int p0, int p1) { }
    }
    public partial class GridSelectionChangingEventArgs : global::System.ComponentModel.CancelEventArgs
    {

    }
    public delegate void GridSelectionChangingEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventArgs e);
    public enum GridSerializeCellsBehavior { CurrentGridMetrics }
    public enum GridShowCurrentCellBorder { GrayWhenLostFocus }
    public enum GridSortBehavior { DoubleClick }
    public partial class GridUtil
    {
        /// <summary>Takes width off the left of r.</summary>
        public static void OffsetLeft(ref global::System.Drawing.Rectangle r, int width) { r.X += width; r.Width -= width; }
        /// <summary>A rectangle of the given size centred in r.</summary>
        public static global::System.Drawing.Rectangle CenterInRect(global::System.Drawing.Rectangle r, global::System.Drawing.Size size) => new global::System.Drawing.Rectangle(r.X + (r.Width - size.Width) / 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);

    }
    public partial class PropertiesValues
    {
        public object BackgroundColor { get; set; }
    }
    public partial class StyleInfoValues
    {
        public bool AllowEnter { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.GridCellAppearance CellAppearance { get; set; }
        public string CellType { get; set; }
        public object CellValueType { get; set; }
        public global::System.Windows.Forms.BindingSource DataSource { get; set; }
        public string DisplayMember { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.GridDropDownStyle DropDownStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.FontValues Font { get; } = new global::Syncfusion.Windows.Forms.Grid.FontValues();
        public global::Syncfusion.Drawing.BrushInfo Interior { get; set; }
        public string ValueMember { get; set; }
    }
}
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public partial class AlternateRecordFieldCellValues
    {
        public bool AutoSize { get; set; }
        public global::Syncfusion.Drawing.BrushInfo Interior { get; set; }
    }
    public partial class AnyRecordFieldCellValues
    {
        public bool AutoSize { get; set; }
        public global::Syncfusion.Drawing.BrushInfo Interior { get; set; }
    }
    public partial class AppearanceValues
    {
        public global::Syncfusion.Windows.Forms.Grid.Grouping.AlternateRecordFieldCellValues AlternateRecordFieldCell { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.AlternateRecordFieldCellValues();
        public global::Syncfusion.Windows.Forms.Grid.Grouping.AnyRecordFieldCellValues AnyRecordFieldCell { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.AnyRecordFieldCellValues();
        public global::Syncfusion.Windows.Forms.Grid.Grouping.GroupCaptionCellValues GroupCaptionCell { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.GroupCaptionCellValues();
        public global::Syncfusion.Windows.Forms.Grid.Grouping.RecordFieldCellValues RecordFieldCell { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.RecordFieldCellValues();
    }
    public partial class ChildGroupOptionsValues
    {
        public string CaptionText { get; set; }
        public bool ShowAddNewRecordBeforeDetails { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowEmptyGroups { get; set; }
        public bool ShowGroupHeader { get; set; }
    }
    public partial class FontValues
    {
        public bool Bold { get; set; }
    }
    public partial class GridColumnAppearance
    {
        public global::Syncfusion.Windows.Forms.Grid.Grouping.GroupCaptionCellValues GroupCaptionCell { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.GroupCaptionCellValues();
        public global::Syncfusion.Windows.Forms.Grid.Grouping.GroupHeaderSectionCellValues GroupHeaderSectionCell { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.GroupHeaderSectionCellValues();
    }
    public partial class GridColumnDescriptor
    {
        public bool SortByDisplayMember { get; set; }
    }
    public partial class GridGroupingControl
    {
        public global::Syncfusion.Windows.Forms.Grid.Grouping.AppearanceValues Appearance { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.AppearanceValues();
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.Grouping.ChildGroupOptionsValues ChildGroupOptions { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.ChildGroupOptionsValues();
        public string DataMember { get; set; }
        public bool FilterRuntimeProperties { get; set; }
        public global::Syncfusion.Grouping.ShowRelationFields ShowRelationFields { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.Grouping.TableOptionsValues TableOptions { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.TableOptionsValues();
        public bool ThemesEnabled { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.Grouping.TopLevelGroupOptionsValues TopLevelGroupOptions { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.TopLevelGroupOptionsValues();
        public string VersionInfo { get; set; }
    }
    public enum GridListBoxSelectionColorOptions { ApplySelectionColor }
    public enum GridListBoxSelectionCurrentCellOptions { WhiteCurrentCell }
    public enum GridListChangedInsertRemoveBehavior { Activate, Default, DoNothing, InvalidateAll, InvalidateVisible, Never, NoAction, None, Reset, ScrollWithImmediateUpdate, SortOnInsertRemove }
    public delegate void GridTableCellStyleInfoEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e);
    public delegate void GridTableControlResizingColumnsEventHandler(object sender, global::Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingColumnsEventArgs e);
    public partial class GridTableDescriptor
    {
        public global::Syncfusion.Windows.Forms.Grid.Grouping.ChildGroupOptionsValues ChildGroupOptions { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.ChildGroupOptionsValues();
        public bool ForceEmptyRelations { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.Grouping.TableOptionsValues TableOptions { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.TableOptionsValues();
        public global::Syncfusion.Windows.Forms.Grid.Grouping.TopLevelGroupOptionsValues TopLevelGroupOptions { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.TopLevelGroupOptionsValues();
    }
    public partial class GroupCaptionCellValues
    {
        public global::Syncfusion.Windows.Forms.Grid.GridCellAppearance CellAppearance { get; set; }
        public global::Syncfusion.Windows.Forms.Grid.Grouping.FontValues Font { get; } = new global::Syncfusion.Windows.Forms.Grid.Grouping.FontValues();
        public global::Syncfusion.Drawing.BrushInfo Interior { get; set; }
    }
    public partial class GroupHeaderSectionCellValues
    {
        public global::Syncfusion.Windows.Forms.Grid.GridCellAppearance CellAppearance { get; set; }
        public string CellType { get; set; }
    }
    public partial class RecordFieldCellValues
    {
        public global::Syncfusion.Drawing.BrushInfo Interior { get; set; }
    }
    public partial class TableOptionsValues
    {
        public int CaptionRowHeight { get; set; }
        public int DefaultColumnWidth { get; set; }
        public bool DrawTextWithGdiInterop { get; set; }
        public int GroupHeaderSectionHeight { get; set; }
        public bool ShowRowHeader { get; set; }
    }
    public partial class TopLevelGroupOptionsValues
    {
        public string CaptionText { get; set; }
        public bool IsExpandedInitialValue { get; set; }
        public bool ShowAddNewRecordBeforeDetails { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowGroupHeader { get; set; }
        public bool ShowGroupPreview { get; set; }
    }
}
