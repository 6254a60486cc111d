// Stand-in for Syncfusion.Grid.Grouping.Windows: what the filtered and membership lists of 201 call
// beyond GroupingCore. Record filters ("[Field] LIKE '*x*' OR ..."), the table control's rows and
// rectangles, its mouse events, the table options that raise Changed, the grid's own events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace Syncfusion.Grouping
{
    /// <summary>Filter expressions on the records: each of the form the callers build,
    /// <c>([A] LIKE '*x*' OR [A] = 'y') AND (...)</c>; the list's LogicalOperator joins them.</summary>
    public partial class RecordFilterDescriptorCollection : List<string>
    {
        internal TableDescriptor Owner { get; set; }
        public FilterLogicalOperator LogicalOperator { get; set; }

        public new void Add(string expression) { base.Add(expression); Owner?.OnFiltersChanged(); }
        public new void Clear() { if (Count == 0) return; base.Clear(); Owner?.OnFiltersChanged(); }

        internal bool Matches(Record r)
        {
            return LogicalOperator == FilterLogicalOperator.Or
                ? this.Any(x => new FilterExpression(x, r).Evaluate())
                : this.All(x => new FilterExpression(x, r).Evaluate());
        }
    }

    /// <summary>Evaluates one filter expression against a record: parentheses, AND, OR, NOT,
    /// <c>[Field] LIKE 'pattern'</c> (* and % any text, ? one character) and <c>[Field] = 'value'</c>/<c>&lt;&gt;</c>.
    /// An empty group <c>()</c> holds for every record.</summary>
    internal class FilterExpression
    {
        static readonly Regex Token = new Regex(@"\s*(\(|\)|\[[^\]]*\]|'(?:[^']|'')*'|<>|=|[A-Za-z_]+|\S)", RegexOptions.Compiled);
        readonly List<string> tokens = new List<string>();
        readonly Record record;
        int pos;

        public FilterExpression(string text, Record record)
        {
            this.record = record;
            foreach (Match m in Token.Matches(text ?? "")) tokens.Add(m.Groups[1].Value);
        }

        string Peek => pos < tokens.Count ? tokens[pos] : null;
        bool Is(string word) => Peek != null && string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase);

        public bool Evaluate() => tokens.Count == 0 || Or();

        bool Or()
        {
            var v = And();
            while (Is("OR")) { pos++; v = And() | v; }
            return v;
        }

        bool And()
        {
            var v = Not();
            while (Is("AND")) { pos++; v = Not() & v; }
            return v;
        }

        bool Not()
        {
            if (Is("NOT")) { pos++; return !Not(); }
            if (Is("("))
            {
                pos++;
                if (Is(")")) { pos++; return true; }
                var v = Or();
                if (Is(")")) pos++;
                return v;
            }
            return Compare();
        }

        bool Compare()
        {
            var field = Peek ?? "";
            pos++;
            var op = (Peek ?? "").ToUpperInvariant();
            pos++;
            var literal = Peek ?? "''";
            pos++;
            var name = field.Trim('[', ']');
            var value = record.GetValue(name);
            var text = value == null || value is DBNull ? "" : Convert.ToString(value);
            var pattern = literal.Length >= 2 && literal[0] == '\'' ? literal.Substring(1, literal.Length - 2).Replace("''", "'") : literal;
            switch (op)
            {
                case "LIKE":
                    var regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace("%", ".*").Replace(@"\?", ".") + "$";
                    return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                case "=": return string.Equals(text, pattern, StringComparison.OrdinalIgnoreCase);
                case "<>": return !string.Equals(text, pattern, StringComparison.OrdinalIgnoreCase);
                default: return false;
            }
        }
    }

    public partial class TableDescriptor
    {
        RecordFilterDescriptorCollection recordFilters;
        public RecordFilterDescriptorCollection RecordFilters => recordFilters ?? (recordFilters = new RecordFilterDescriptorCollection { Owner = this });
        internal event EventHandler FiltersChanged;
        internal void OnFiltersChanged() { FiltersChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>The table's current record, as the grid's record manager sees it.</summary>
    public partial class CurrentRecordManager
    {
        readonly Table table;
        internal CurrentRecordManager(Table table) { this.table = table; }
        public Record CurrentRecord { get { return table.CurrentRecord; } set { table.CurrentRecord = value; } }
        /// <summary>Ends the edit of the current record and leaves it; true when it was left.</summary>
        public bool LeaveRecord(bool endEdit)
        {
            if (table.CurrentRecord == null) return true;
            if (endEdit) table.CurrentRecord.EndEdit(); else table.CurrentRecord.CancelEdit();
            table.CurrentRecord = null;
            return true;
        }
    }

    public partial class Record
    {
        /// <summary>A field's value by name.</summary>
        public object this[string name] => GetValue(name);
    }

    public partial class Table
    {
        CurrentRecordManager currentRecordManager;
        public CurrentRecordManager CurrentRecordManager => currentRecordManager ?? (currentRecordManager = new CurrentRecordManager(this));
        public Element CurrentElement => CurrentRecord;
        public void EndEdit() { CurrentRecord?.EndEdit(); }
        /// <summary>The stand-in keeps no caches beside Records; nothing to clear.</summary>
        public void ClearCollectionCaches() { }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridRangeOptions { None, MergeCoveredCells, MergeFloatedCells, MergeAllSpannedCells, IncludeFrozen }
    public enum GridSetCurrentCellOptions { None, SetFocus, ScrollInView, BeginEndUpdate }
    public enum GridResizeToFitOptions { None, NoShrinkSize, IncludeHeaders, ResizeCoveredCells }

    public partial class GridRangeInfo
    {
        /// <summary>A row for (row, -1), a column for (-1, col), else a cell.</summary>
        public static GridRangeInfo Auto(int row, int col) => col < 0 ? Row(row) : row < 0 ? Col(col) : Cell(row, col);
    }

    public partial class GridUtil
    {
        public static bool IsEmpty(object value) => value == null || value is DBNull || (value is string s && s.Length == 0);
    }

    public partial class GridStyleInfo
    {
        public StringTrimming Trimming { get; set; } = StringTrimming.Character;
        public void ResetTextColor() { TextColor = SystemColors.WindowText; }
        /// <summary>The most characters a text cell takes (0: no limit).</summary>
        public int MaxLength { get; set; }
        /// <summary>The range of a NumericUpDown cell.</summary>
        public GridNumericUpDownCellInfo NumericUpDown { get; set; } = new GridNumericUpDownCellInfo();
    }

    public class GridNumericUpDownCellInfo
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
    }

    /// <summary>How many header rows or columns a grid has: row 0 and column 0.</summary>
    public class GridModelRowColOperations
    {
        public int HeaderCount => 0;
        public int FrozenCount => 0;
    }

    /// <summary>Graphics to measure the grid's text with.</summary>
    public class GridGraphicsProvider
    {
        readonly GridModel model;
        Graphics graphics;
        internal GridGraphicsProvider(GridModel model) { this.model = model; }
        public Graphics Graphics => graphics ?? (graphics = model.ActiveGridView != null ? model.ActiveGridView.CreateGraphics() : Graphics.FromImage(new Bitmap(1, 1)));
    }

    public partial class GridModel
    {
        GridGraphicsProvider graphicsProvider;
        public GridModelRowColOperations Rows { get; } = new GridModelRowColOperations();
        public GridModelRowColOperations Cols { get; } = new GridModelRowColOperations();
        public GridGraphicsProvider GetGraphicsProvider() => graphicsProvider ?? (graphicsProvider = new GridGraphicsProvider(this));
    }

    public partial class GridRowColSizes
    {
        /// <summary>The sizes of from..to added up.</summary>
        public int GetTotal(int from, int to) { int t = 0; for (int i = from; i <= to; i++) t += this[i]; return t; }
        public void ResizeToFit(GridRangeInfo range, GridResizeToFitOptions options) { ResizeToFit(range); }
    }

    public partial class GridCurrentCell
    {
        public bool MoveTo(int row, int col, GridSetCurrentCellOptions options)
        {
            var moved = MoveTo(row, col);
            if (options == GridSetCurrentCellOptions.SetFocus) Grid?.Focus();
            return moved;
        }
        public bool HasCurrentCellAt(int row, int col) => HasCurrentCell && RowIndex == row && ColIndex == col;
    }

    public partial class GridCurrentCellInfo
    {
        /// <summary>Where the current cell is shown.</summary>
        public GridStyleInfoIdentity CellView => new GridStyleInfoIdentity(RowIndex, ColIndex) { Model = Model };
    }

    public partial class GridCellModelCollection
    {
        /// <summary>Entries as DictionaryEntry (name, cell model).</summary>
        public new IDictionaryEnumerator GetEnumerator() => ((IDictionary)this).GetEnumerator();
    }

    /// <summary>The mouse controller that resizes rows and columns; the stand-in grid resizes on double click only, so none is ever active.</summary>
    public class GridResizeCellsMouseController { }

    public partial class GridListControl : Control
    {
        public object DataSource { get; set; }
    }

    /// <summary>The model of a list control's grid.</summary>
    public class GridListControlModel : GridModel
    {
        public GridListControl ListControl { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    using Syncfusion.Grouping;

    public partial class GridTableCellStyleInfoIdentity
    {
        public GridModel GetGridModel() => Table?.Owner?.TableModel;
    }

    public partial class GridTable
    {
        internal GridGroupingControl Owner { get; set; }
        public GridTableModel TableModel => Owner?.TableModel;
        /// <summary>The height of a record's row: the table model's default row height.</summary>
        public int DefaultRecordRowHeight => TableModel?.RowHeights.DefaultSize ?? 20;
        /// <summary>The style of a cell as the grid shows it (after QueryCellStyleInfo).</summary>
        public GridTableCellStyleInfo GetTableCellStyle(int row, int col) => Owner.TableCellStyle(row, col);
        /// <summary>Shows the records of every group; the stand-in's table lists all records, never collapsed, so nothing is hidden to open.</summary>
        public void ExpandAllGroups() { }
    }

    public partial class GridTableModel
    {
        /// <summary>The indent columns left of the record fields (one a group level); the stand-in's table draws no group indent.</summary>
        public int GetColumnIndentCount() => 0;
    }

    public partial class GridColumnDescriptor
    {
        FieldDescriptor field;
        public GridColumnDescriptor(FieldDescriptor field) : this(field.Name) { this.field = field; MappingName = field.MappingName ?? field.Name; }
        public FieldDescriptor FieldDescriptor => field ?? (field = new FieldDescriptor(MappingName ?? Name));
        public void ResetWidth() { Width = 100; }
    }

    public partial class GridColumnDescriptorCollection
    {
        public GridColumnDescriptor FindByMappingName(string mappingName) => this.FirstOrDefault(c => c.MappingName == mappingName);
    }

    public partial class GridTableDescriptor
    {
        /// <summary>A column's place in the table: the row within a record (one row a record, so 0) and the column index.</summary>
        public void ColumnToRowColIndex(string name, out int rowIndex, out int colIndex)
        {
            rowIndex = 0;
            colIndex = ColumnToRowColIndex(name);
        }

        /// <summary>The index in Columns of the column shown at a grid column index.</summary>
        public int ColIndexToField(int colIndex)
        {
            var shown = ShownColumns();
            return colIndex >= 1 && colIndex <= shown.Count ? Columns.IndexOf(shown[colIndex - 1]) : -1;
        }

        /// <summary>Groups by no column.</summary>
        public void ResetGroupedColumns() { GroupedColumns.Clear(); }
    }

    public partial class AppearanceValues
    {
        public GridTableCellStyleInfo TopLeftHeaderCell { get; } = new GridTableCellStyleInfo { CellType = "RowHeaderCell" };
    }

    public partial class AnyRecordFieldCellValues
    {
        public bool Enabled { get; set; } = true;
    }

    public partial class ChildGroupOptionsValues
    {
        public bool ShowSummaries { get; set; }
    }

    public partial class TopLevelGroupOptionsValues
    {
        public bool ShowAddNewRecordAfterDetails { get; set; }
    }

    public partial class TableOptionsValues
    {
        SelectionMode listBoxSelectionMode = SelectionMode.MultiExtended;
        GridVisualStyles gridVisualStyles;

        public event EventHandler<StyleChangedEventArgs> Changing;
        public event EventHandler<StyleChangedEventArgs> Changed;

        void Set<T>(ref T field, T value, string name)
        {
            if (Equals(field, value)) return;
            var e = new StyleChangedEventArgs(new StyleInfoProperty(typeof(TableOptionsValues), name));
            Changing?.Invoke(this, e);
            field = value;
            Changed?.Invoke(this, e);
        }

        /// <summary>One: a click selects only its record; None: clicks select nothing; Multi*: Ctrl adds.</summary>
        public SelectionMode ListBoxSelectionMode { get { return listBoxSelectionMode; } set { Set(ref listBoxSelectionMode, value, nameof(ListBoxSelectionMode)); } }
        public GridVisualStyles GridVisualStyles { get { return gridVisualStyles; } set { Set(ref gridVisualStyles, value, nameof(GridVisualStyles)); } }
        public GridListBoxSelectionColorOptions ListBoxSelectionColorOptions { get; set; }
        public GridListBoxSelectionCurrentCellOptions ListBoxSelectionCurrentCellOptions { get; set; }
        /// <summary>Whether a click on a column header sorts by it.</summary>
        public bool AllowSortColumns { get; set; } = true;
        /// <summary>Whether column headers may be dragged (the stand-in's headers are not dragged).</summary>
        public bool AllowDragColumns { get; set; } = true;
        /// <summary>The width of one group level's indent column.</summary>
        public int IndentWidth { get; set; } = 20;
    }

    public class GridTableViewLayout
    {
        readonly GridTableControl control;
        internal GridTableViewLayout(GridTableControl control) { this.control = control; }
        /// <summary>Rows that fit in the control, the header row counted.</summary>
        public int VisibleRows
        {
            get
            {
                int y = 0, rows = control.Model.GetRowCount(), n = 0;
                for (int r = 0; r <= rows && y < control.Height; r++, n++) y += control.Model.GetRowHeight(r);
                return n;
            }
        }
        /// <summary>The last row on screen (rows are not scrolled here).</summary>
        public int LastVisibleRow => VisibleRows - 1;
    }

    public partial class GridTableControl
    {
        public GridGroupingControl GroupingControl => owner;
        public GridRangeInfoList Selections => Model.Selections;
        public GridTableViewLayout ViewLayout => new GridTableViewLayout(this);
        public GridResizeCellsMouseController ActiveController => null;
        /// <summary>Whether the rows are taller than the control, so that a vertical scroll bar is wanted.</summary>
        public bool VScroll
        {
            get
            {
                int y = 0, rows = Model.GetRowCount();
                for (int r = 0; r <= rows && y <= Height; r++) y += Model.GetRowHeight(r);
                return y > Height;
            }
        }

        /// <summary>Raised before the grid handles a mouse press; cancelling it keeps the grid from handling it.</summary>
        public event CancelMouseEventHandler GridControlMouseDown;
        /// <summary>Raised after the grid handled a mouse press.</summary>
        public event MouseEventHandler ScrollControlHandledMouseDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var c = new CancelMouseEventArgs(e);
            GridControlMouseDown?.Invoke(this, c);
            if (c.Cancel) return;
            base.OnMouseDown(e);
            ScrollControlHandledMouseDown?.Invoke(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            var c = new CancelMouseEventArgs(e);
            GridControlMouseDown?.Invoke(this, c);
            if (!c.Cancel) base.OnMouseClick(e);
        }

        /// <summary>The grid row of the index-th shown record (row 0 is the header).</summary>
        public int GetRow(int recordIndex) => recordIndex + 1;

        /// <summary>The index of a row among the rows on screen (rows are not scrolled here, so the record index).</summary>
        public int GetClientRow(int rowIndex) => rowIndex - TopRowIndex;

        public GridRangeInfo PointToRangeInfo(Point pt)
        {
            int r, c;
            return PointToRowCol(pt, out r, out c) ? GridRangeInfo.Cell(r, c) : GridRangeInfo.Empty;
        }

        /// <summary>The rectangle a range covers, clipped to the rows and columns there are.</summary>
        public Rectangle RangeInfoToRectangle(GridRangeInfo range, GridRangeOptions options)
        {
            if (range == null || range.IsEmpty) return Rectangle.Empty;
            int rows = Model.GetRowCount(), cols = Model.GetColCount();
            int top = Math.Max(0, range.Top), bottom = Math.Min(rows, range.Bottom);
            int left = Math.Max(0, range.Left), right = Math.Min(cols, range.Right);
            int y = 0, x = 0, h = 0, w = 0;
            for (int r = 0; r < top; r++) y += Model.GetRowHeight(r);
            for (int r = top; r <= bottom; r++) h += Model.GetRowHeight(r);
            for (int c = 0; c < left; c++) x += Model.GetColWidth(c);
            for (int c = left; c <= right; c++) w += Model.GetColWidth(c);
            return new Rectangle(x, y, w, h);
        }
    }

    public partial class GridGroupingControl
    {
        public GridVisualStyles GridVisualStyles { get; set; }
        public bool BindToCurrencyManager { get; set; } = true;
        public EngineOptimizations AllowedOptimizations { get; set; }
        public bool AutoPopulateRelations { get; set; } = true;

        /// <summary>The current cell moved.</summary>
        public event GridTableControlEventHandler TableControlCurrentCellChanged;
        /// <summary>The current cell is about to be edited; the stand-in grid has no in-place editor, so this and EditingComplete are not raised.</summary>
        public event GridTableControlCancelEventHandler TableControlCurrentCellStartEditing;
        /// <summary>An edit of the current cell was ended.</summary>
        public event GridTableControlEventHandler TableControlCurrentCellEditingComplete;
        /// <summary>A record of the data source was changed or removed.</summary>
        public event RecordChangedEventHandler SourceListRecordChanged;
        /// <summary>Text typed into a cell is about to be stored (not raised: no in-place editor).</summary>
        public event GridCellTextEventHandler SaveCellText;

        /// <summary>Builds the table from the data source again.</summary>
        public void Reinitialize() { Reload(); }

        /// <summary>Hands the table's and the current cell's changes on as the grid's events.</summary>
        void ForwardGroupingEvents()
        {
            Table.Owner = this;
            TableControl.CurrentCell.MoveCurrentCell += (s, e) => TableControlCurrentCellChanged?.Invoke(this, new GridTableControlEventArgs(TableControl));
            Table.RecordChanged += (s, e) => SourceListRecordChanged?.Invoke(this, e);
            TableDescriptor.RecordValueChanged += (s, e) => SourceListRecordChanged?.Invoke(this, new RecordChangedEventArgs(RecordChangedType.ItemChanged, e.Record));
            TableDescriptor.FiltersChanged += (s, e) => Reload();
        }
    }
}
