// Stand-in for Syncfusion.Grid.Windows: the grid's cell events (prepare-view-style, cell drawn,
// current cell deactivated, arrow-key moves, header double-click column resizing) and the grouping
// grid's record value events (unbound field values, value changing/changed), the header-click sort
// with its QueryAllowSortColumn, and the table-control forms of those events.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridResizingColumnsEventArgs
    {
        public GridResizingColumnsEventArgs(GridRangeInfo columns, GridResizeCellsReason reason) { Columns = columns; Reason = reason; }
        public GridRangeInfo Columns { get; }
        public GridResizeCellsReason Reason { get; }
        /// <summary>The new width; 0 fits the column to its cells.</summary>
        public int Width { get; set; }
    }

    public class GridCurrentCellDeactivatedEventArgs : EventArgs
    {
        public GridCurrentCellDeactivatedEventArgs(int row, int col) { RowIndex = row; ColIndex = col; }
        public int RowIndex { get; }
        public int ColIndex { get; }
    }
    public delegate void GridCurrentCellDeactivatedEventHandler(object sender, GridCurrentCellDeactivatedEventArgs e);

    public class GridMoveCurrentCellDirectionEventArgs : HandledEventArgs
    {
        public GridMoveCurrentCellDirectionEventArgs(GridDirectionType direction, int row, int col) { Direction = direction; RowIndex = row; ColIndex = col; }
        public GridDirectionType Direction { get; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        public bool Result { get; set; }
    }
    public delegate void GridMoveCurrentCellDirectionEventHandler(object sender, GridMoveCurrentCellDirectionEventArgs e);

    public partial class GridControlBase
    {
        public event GridPrepareViewStyleInfoEventHandler PrepareViewStyleInfo;
        public event GridDrawCellEventHandler CellDrawn;
        public event GridCurrentCellDeactivatedEventHandler CurrentCellDeactivated;
        public event EventHandler CurrentCellActivated;
        internal void RaiseCurrentCellActivated() => CurrentCellActivated?.Invoke(this, EventArgs.Empty);
        public event GridMoveCurrentCellDirectionEventHandler MoveCurrentCellDirection;
        public event GridResizingColumnsEventHandler ResizingColumns;

        internal void RaisePrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e) { OnPrepareViewStyleInfo(e); PrepareViewStyleInfo?.Invoke(this, e); }
        protected virtual void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e) { }
        internal void RaiseCellDrawn(GridDrawCellEventArgs e) => CellDrawn?.Invoke(this, e);
        internal void RaiseCurrentCellDeactivated(int row, int col) => CurrentCellDeactivated?.Invoke(this, new GridCurrentCellDeactivatedEventArgs(row, col));

        /// <summary>Arrow keys move the current cell unless a MoveCurrentCellDirection handler handles the move.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            GridDirectionType dir;
            switch (keyData)
            {
                case Keys.Up: dir = GridDirectionType.Up; break;
                case Keys.Down: dir = GridDirectionType.Down; break;
                case Keys.Left: dir = GridDirectionType.Left; break;
                case Keys.Right: dir = GridDirectionType.Right; break;
                default: return base.ProcessCmdKey(ref msg, keyData);
            }
            var e = new GridMoveCurrentCellDirectionEventArgs(dir, CurrentCell.RowIndex, CurrentCell.ColIndex);
            MoveCurrentCellDirection?.Invoke(this, e);
            if (!e.Handled)
            {
                int r = CurrentCell.RowIndex + (dir == GridDirectionType.Down ? 1 : dir == GridDirectionType.Up ? -1 : 0);
                int c = CurrentCell.ColIndex + (dir == GridDirectionType.Right ? 1 : dir == GridDirectionType.Left ? -1 : 0);
                if (r >= 1 && r <= Model.GetRowCount() && c >= 1 && c <= Model.GetColCount()) { CurrentCell.MoveTo(r, c); Invalidate(); }
            }
            return true;
        }

        /// <summary>A double click on a column header asks ResizingColumns, then fits the column to its cells.</summary>
        internal void ResizeColumnToFit(int col)
        {
            var e = new GridResizingColumnsEventArgs(GridRangeInfo.Cols(col, col), GridResizeCellsReason.DoubleClick);
            ResizingColumns?.Invoke(this, e);
            if (e.Cancel) return;
            int width = e.Width;
            if (width <= 0)
                using (var g = CreateGraphics())
                    for (int r = 0; r <= Model.GetRowCount(); r++)
                    {
                        var s = Model[r, col];
                        width = Math.Max(width, TextRenderer.MeasureText(g, s.FormatValue(s.CellValue) ?? "", s.GdipFont).Width + 8);
                    }
            Model.ColWidths[col] = width;
            Invalidate();
        }
    }
}

namespace Syncfusion.Grouping
{
    public enum FilterLogicalOperator { And, Or }

    public class FieldValueEventArgs : EventArgs
    {
        public FieldValueEventArgs(Record record, FieldDescriptor field, object value) { Record = record; Field = field; Value = value; }
        public Record Record { get; }
        public FieldDescriptor Field { get; }
        public object Value { get; set; }
    }
    public delegate void FieldValueEventHandler(object sender, FieldValueEventArgs e);

    public class RecordValueChangingEventArgs : CancelEventArgs
    {
        public RecordValueChangingEventArgs(Record record, FieldDescriptor field, object newValue) { Record = record; FieldDescriptor = field; NewValue = newValue; }
        public Record Record { get; }
        public FieldDescriptor FieldDescriptor { get; }
        public string Column => FieldDescriptor.Name;
        public object NewValue { get; set; }
    }
    public delegate void RecordValueChangingEventHandler(object sender, RecordValueChangingEventArgs e);

    public class RecordValueChangedEventArgs : EventArgs
    {
        public RecordValueChangedEventArgs(Record record, FieldDescriptor field) { Record = record; FieldDescriptor = field; }
        public Record Record { get; }
        public FieldDescriptor FieldDescriptor { get; }
        public string Column => FieldDescriptor.Name;
    }
    public delegate void RecordValueChangedEventHandler(object sender, RecordValueChangedEventArgs e);

    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(object group) { Group = group; }
        public object Group { get; }
    }
    public delegate void GroupEventHandler(object sender, GroupEventArgs e);

    public partial class Table
    {
        /// <summary>Raised when a group is collapsed; the stand-in table shows no groups, so it never collapses one.</summary>
        public event GroupEventHandler GroupCollapsed;
        public event GroupEventHandler GroupExpanded;
    }

    public partial class TableDescriptor
    {
        public event FieldValueEventHandler QueryValue;
        public event FieldValueEventHandler SaveValue;
        public event RecordValueChangingEventHandler RecordValueChanging;
        public event RecordValueChangedEventHandler RecordValueChanged;

        internal FieldDescriptor Unbound(string name) => UnboundFields.FirstOrDefault(f => f.Name == name);
        internal object QueryUnbound(Record r, FieldDescriptor f) { var e = new FieldValueEventArgs(r, f, null); QueryValue?.Invoke(this, e); return e.Value; }
        internal void SaveUnbound(Record r, FieldDescriptor f, object v) => SaveValue?.Invoke(this, new FieldValueEventArgs(r, f, v));
        internal bool Changing(Record r, FieldDescriptor f, ref object v)
        {
            var e = new RecordValueChangingEventArgs(r, f, v);
            RecordValueChanging?.Invoke(this, e);
            v = e.NewValue;
            return !e.Cancel;
        }
        internal void Changed(Record r, FieldDescriptor f) => RecordValueChanged?.Invoke(this, new RecordValueChangedEventArgs(r, f));
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridQueryAllowSortColumnEventArgs : EventArgs
    {
        public GridQueryAllowSortColumnEventArgs(GridColumnDescriptor column, GridCellClickEventArgs click) { Column = column; CellClickEventArgs = click; }
        public GridColumnDescriptor Column { get; }
        public GridCellClickEventArgs CellClickEventArgs { get; }
        public bool AllowSort { get; set; } = true;
        /// <summary>The table control whose header was clicked.</summary>
        public GridTableControl TableControl { get; internal set; }
    }
    public delegate void GridQueryAllowSortColumnEventHandler(object sender, GridQueryAllowSortColumnEventArgs e);

    public class GridTableControlResizingColumnsEventArgs : GridTableControlEventArgs
    {
        public GridTableControlResizingColumnsEventArgs(GridTableControl tc, GridResizingColumnsEventArgs inner) : base(tc) { Inner = inner; }
        public GridResizingColumnsEventArgs Inner { get; }
    }
    public class GridTableControlDrawCellEventArgs : GridTableControlEventArgs
    {
        public GridTableControlDrawCellEventArgs(GridTableControl tc, GridDrawCellEventArgs inner) : base(tc) { Inner = inner; }
        public GridDrawCellEventArgs Inner { get; }
    }
    public delegate void GridTableControlDrawCellEventHandler(object sender, GridTableControlDrawCellEventArgs e);
    public class GridTableControlPrepareViewStyleInfoEventArgs : GridTableControlEventArgs
    {
        public GridTableControlPrepareViewStyleInfoEventArgs(GridTableControl tc, GridPrepareViewStyleInfoEventArgs inner) : base(tc) { Inner = inner; }
        public GridPrepareViewStyleInfoEventArgs Inner { get; }
    }
    public delegate void GridTableControlPrepareViewStyleInfoEventHandler(object sender, GridTableControlPrepareViewStyleInfoEventArgs e);
    public class GridTableControlMoveCurrentCellDirectionEventArgs : GridTableControlEventArgs
    {
        public GridTableControlMoveCurrentCellDirectionEventArgs(GridTableControl tc, GridMoveCurrentCellDirectionEventArgs inner) : base(tc) { Inner = inner; }
        public GridMoveCurrentCellDirectionEventArgs Inner { get; }
    }
    public delegate void GridTableControlMoveCurrentCellDirectionEventHandler(object sender, GridTableControlMoveCurrentCellDirectionEventArgs e);

    public partial class GridTableControl
    {
        public event GridQueryAllowSortColumnEventHandler QueryAllowSortColumn;

        /// <summary>A header click sorts by the column (toggling its direction) when QueryAllowSortColumn allows it.</summary>
        internal void HeaderClicked(GridCellClickEventArgs click, GridColumnDescriptor column)
        {
            var e = new GridQueryAllowSortColumnEventArgs(column, click) { TableControl = this };
            QueryAllowSortColumn?.Invoke(this, e);
            if (!owner.TableOptions.AllowSortColumns || !e.AllowSort || (click.MouseEventArgs != null && click.MouseEventArgs.Button != MouseButtons.Left)) return;
            var sorted = TableDescriptor.SortedColumns;
            var name = column.MappingName ?? column.Name;
            var old = sorted.FirstOrDefault(s => s.Name == name);
            var dir = old != null && old.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            sorted.Clear();
            sorted.Add(new SortColumnDescriptor(name, dir));
        }
    }

    public partial class GridGroupingControl
    {
        public event GridTableControlResizingColumnsEventHandler TableControlResizingColumns;
        public event GridTableControlDrawCellEventHandler TableControlCellDrawn;
        public event GridTableControlPrepareViewStyleInfoEventHandler TableControlPrepareViewStyleInfo;
        public event GridTableControlMoveCurrentCellDirectionEventHandler TableControlMoveCurrentCellDirection;
        public event FieldValueEventHandler QueryValue { add { TableDescriptor.QueryValue += value; } remove { TableDescriptor.QueryValue -= value; } }
        public event FieldValueEventHandler SaveValue { add { TableDescriptor.SaveValue += value; } remove { TableDescriptor.SaveValue -= value; } }

        /// <summary>Hands the table control's cell events on as the grouping grid's TableControl... events.</summary>
        void ForwardTableControlEvents()
        {
            TableControl.ResizingColumns += (s, e) => TableControlResizingColumns?.Invoke(this, new GridTableControlResizingColumnsEventArgs(TableControl, e));
            TableControl.CellDrawn += (s, e) => TableControlCellDrawn?.Invoke(this, new GridTableControlDrawCellEventArgs(TableControl, e));
            TableControl.PrepareViewStyleInfo += (s, e) => TableControlPrepareViewStyleInfo?.Invoke(this, new GridTableControlPrepareViewStyleInfoEventArgs(TableControl, e));
            TableControl.MoveCurrentCellDirection += (s, e) => TableControlMoveCurrentCellDirection?.Invoke(this, new GridTableControlMoveCurrentCellDirectionEventArgs(TableControl, e));
        }
    }
}
