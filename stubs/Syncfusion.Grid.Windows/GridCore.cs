// Stand-in for Syncfusion.Grid.Windows: a cell grid. GridModel keeps the rows, columns and the
// style (value, text, type, colours) of each cell and gives them back; GridControlBase paints
// them, raises QueryCellInfo/QueryColWidth/CellClick, and cell models/renderers are registered
// by name in CellModels as the code does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridRangeInfoType { Empty, Cells, Rows, Cols, Table }

    /// <summary>A block of cells: one cell, rows, columns or the whole table.</summary>
    public partial class GridRangeInfo
    {
        public GridRangeInfo() { RangeType = GridRangeInfoType.Empty; }
        GridRangeInfo(GridRangeInfoType t, int top, int left, int bottom, int right)
        {
            RangeType = t; Top = top; Left = left; Bottom = bottom; Right = right;
        }

        public GridRangeInfoType RangeType { get; }
        public int Top { get; }
        public int Left { get; }
        public int Bottom { get; }
        public int Right { get; }
        public bool IsEmpty => RangeType == GridRangeInfoType.Empty;
        public bool IsCells => RangeType == GridRangeInfoType.Cells;
        public bool IsRows => RangeType == GridRangeInfoType.Rows;
        public bool IsCols => RangeType == GridRangeInfoType.Cols;
        public bool IsTable => RangeType == GridRangeInfoType.Table;
        public int Height => Bottom - Top + 1;
        public int Width => Right - Left + 1;

        public static GridRangeInfo Empty => new GridRangeInfo();
        public static GridRangeInfo Cell(int row, int col) => new GridRangeInfo(GridRangeInfoType.Cells, row, col, row, col);
        public static GridRangeInfo Cells(int top, int left, int bottom, int right) => new GridRangeInfo(GridRangeInfoType.Cells, top, left, bottom, right);
        public static GridRangeInfo Row(int row) => new GridRangeInfo(GridRangeInfoType.Rows, row, 0, row, int.MaxValue);
        public static GridRangeInfo Rows(int top, int bottom) => new GridRangeInfo(GridRangeInfoType.Rows, top, 0, bottom, int.MaxValue);
        public static GridRangeInfo Col(int col) => new GridRangeInfo(GridRangeInfoType.Cols, 0, col, int.MaxValue, col);
        public static GridRangeInfo Cols(int left, int right) => new GridRangeInfo(GridRangeInfoType.Cols, 0, left, int.MaxValue, right);
        public static GridRangeInfo Table() => new GridRangeInfo(GridRangeInfoType.Table, 0, 0, int.MaxValue, int.MaxValue);

        public GridRangeInfo ExpandRange(int top, int left, int bottom, int right) =>
            new GridRangeInfo(RangeType == GridRangeInfoType.Empty ? GridRangeInfoType.Cells : RangeType, Math.Max(Top, top), Math.Max(Left, left), Math.Min(Bottom, bottom), Math.Min(Right, right));
        public bool Contains(int row, int col) => !IsEmpty && row >= Top && row <= Bottom && col >= Left && col <= Right;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}({1},{2},{3},{4})", RangeType, Top, Left, Bottom, Right);
    }

    public partial class GridRangeInfoList : List<GridRangeInfo>
    {
        public GridRangeInfo ActiveRange => Count > 0 ? this[Count - 1] : GridRangeInfo.Empty;
        public void AddRange(GridRangeInfo r) { Add(r); }
        public GridRangeInfoList Ranges => this;
        public bool GetSelectedRanges(out GridRangeInfoList ranges, bool considerCurrentCell)
        {
            ranges = new GridRangeInfoList();
            ranges.AddRange(this);
            return ranges.Count > 0;
        }
        public bool AnyRangeContains(GridRangeInfo r) => Exists(x => x.Top <= r.Top && x.Bottom >= r.Bottom && x.Left <= r.Left && x.Right >= r.Right);
        public GridRangeInfoList GetRangesContaining(GridRangeInfo r)
        {
            var l = new GridRangeInfoList();
            foreach (var x in this) if (x.Top <= r.Top && x.Bottom >= r.Bottom && x.Left <= r.Left && x.Right >= r.Right) l.Add(x);
            return l;
        }
        public GridRangeInfoList GetSelectedRows(bool includeCurrent, bool considerCurrentCell)
        {
            var l = new GridRangeInfoList();
            foreach (var r in this) if (r.IsRows || r.IsCells) l.Add(GridRangeInfo.Rows(r.Top, r.Bottom));
            return l;
        }
        public event GridSelectionChangingEventHandler SelectionChanging;
        public event EventHandler SelectionChanged;
        /// <summary>Adds or removes a range, asking SelectionChanging first.</summary>
        public bool ChangeSelection(GridRangeInfo oldRange, GridRangeInfo newRange)
        {
            var e = new GridSelectionChangingEventArgs();
            SelectionChanging?.Invoke(this, e);
            if (e.Cancel) return false;
            if (oldRange != null) RemoveAll(x => x.ToString() == oldRange.ToString());
            if (newRange != null && !newRange.IsEmpty) Add(newRange);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }
        public bool AnyRangeIntersects(GridRangeInfo r) => this.Exists(x => x.Top <= r.Bottom && r.Top <= x.Bottom && x.Left <= r.Right && r.Left <= x.Right);
    }

    /// <summary>The value and look of one cell.</summary>
    public partial class GridStyleInfo
    {
        object cellValue;
        readonly Dictionary<object, object> values = new Dictionary<object, object>();

        public GridStyleInfo() { }
        public GridStyleInfo(GridStyleInfo other) { if (other != null) CopyFrom(other); }

        public object CellValue { get { return cellValue; } set { cellValue = value; } }
        public Type CellValueType { get; set; }

        public string Text
        {
            get { return FormatValue(cellValue); }
            set { cellValue = value; }
        }

        public string FormattedText { get { return Text; } set { Text = value; } }

        public string FormatValue(object v)
        {
            if (v == null || v is DBNull) return "";
            if (!string.IsNullOrEmpty(Format) && v is IFormattable f) return f.ToString(Format, CultureInfo ?? CultureInfo.CurrentCulture);
            return Convert.ToString(v, CultureInfo ?? CultureInfo.CurrentCulture);
        }

        public string CellType { get; set; } = "TextBox";
        public string Format { get; set; }
        public CultureInfo CultureInfo { get; set; }
        public bool ReadOnly { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; } = true;
        public bool WrapText { get; set; }
        public Color BackColor { get; set; } = SystemColors.Window;
        public Color TextColor { get; set; } = SystemColors.WindowText;
        public GridFontInfo Font { get; set; } = new GridFontInfo();
        public Font GdipFont => Font.GdipFont;
        public GridHorizontalAlignment HorizontalAlignment { get; set; }
        public GridVerticalAlignment VerticalAlignment { get; set; }
        public GridTextAlign TextAlign { get; set; }
        public GridFontInfo ReadOnlyFont { get; set; } = new GridFontInfo();
        public string CellTipText { get; set; }
        public RightToLeft RightToLeft { get; set; } = RightToLeft.Inherit;
        public string Description { get; set; }
        public string Error { get; set; }
        public object Tag { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public System.Collections.Specialized.StringCollection ChoiceList { get; set; } = new System.Collections.Specialized.StringCollection();
        public Syncfusion.Drawing.BrushInfo Interior { get; set; }
        public GridBordersInfo Borders { get; } = new GridBordersInfo();
        public string BaseStyle { get; set; }
        public GridCheckBoxCellInfo CheckBoxOptions { get; set; } = new GridCheckBoxCellInfo();
        public GridDropDownStyle DropDownStyle { get; set; }
        /// <summary>Where the cell's buttons show: always, on the current row or cell, while editing, or never.</summary>
        public GridShowButtons ShowButtons { get; set; }
        public bool IsEmpty => cellValue == null;
        public GridStyleInfoIdentity CellIdentity { get; set; }

        /// <summary>The value under key; a style that holds none takes the default style's (a cloneable one is copied in first, so changes stay in this style).</summary>
        public object GetValue(object key)
        {
            object v;
            if (values.TryGetValue(key, out v)) return v;
            if (this == Default || !Default.values.TryGetValue(key, out v)) return null;
            var c = v as ICloneable;
            return c == null ? v : (values[key] = c.Clone());
        }
        public void SetValue(object key, object value) { values[key] = value; }
        public bool HasValue(object key) => values.ContainsKey(key);

        public virtual void CopyFrom(GridStyleInfo o)
        {
            cellValue = o.cellValue; CellValueType = o.CellValueType; CellType = o.CellType; Format = o.Format;
            ReadOnly = o.ReadOnly; Enabled = o.Enabled; BackColor = o.BackColor; TextColor = o.TextColor;
            HorizontalAlignment = o.HorizontalAlignment; VerticalAlignment = o.VerticalAlignment; CellTipText = o.CellTipText;
            Tag = o.Tag; DataSource = o.DataSource; DisplayMember = o.DisplayMember; ValueMember = o.ValueMember;
            foreach (var kv in o.values) values[kv.Key] = kv.Value;
        }

        public void ModifyStyle(GridStyleInfo style, Syncfusion.Styles.StyleModifyType how) { if (style != null) CopyFrom(style); }
        public override string ToString() => Text;
    }

    public enum GridTextAlign { Left, Right }
    public enum GridShowButtons { Show, ShowCurrentRow, ShowCurrentCell, ShowCurrentCellEditing, Hide }
    public enum GridScrollCurrentCellReason { MoveTo }
    public static class GridCellTypeName { public const string Header = "Header"; }

    /// <summary>The row and column of the cell a style belongs to.</summary>
    public class GridStyleInfoIdentity
    {
        public GridStyleInfoIdentity(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        internal GridModel Model { get; set; }
        /// <summary>The text of the cell in its grid's model (empty when the identity belongs to no grid).</summary>
        public string ControlText
        {
            get { return Model == null ? string.Empty : Model[RowIndex, ColIndex].Text; }
            set { if (Model != null) Model[RowIndex, ColIndex].Text = value; }
        }
    }

    public partial class GridBordersInfo
    {
        public GridBorder All { get; set; }
        public GridBorder Top { get; set; }
        public GridBorder Bottom { get; set; }
        public GridBorder Left { get; set; }
        public GridBorder Right { get; set; }
    }

    public partial class GridCheckBoxCellInfo
    {
        public GridCheckBoxCellInfo() { }
        public GridCheckBoxCellInfo(string checkedValue, string uncheckedValue, string indeterminateValue, bool flatLook)
        {
            CheckedValue = checkedValue; UncheckedValue = uncheckedValue; IndeterminateValue = indeterminateValue; FlatLook = flatLook;
        }
        public string CheckedValue { get; set; } = "True";
        public string UncheckedValue { get; set; } = "False";
        public string IndeterminateValue { get; set; } = "";
        public bool FlatLook { get; set; }
    }

    public partial class GridFontInfo
    {
        float size;
        public string Facename { get; set; }
        /// <summary>The size in points; a font with none set has the default font's.</summary>
        public float Size { get { return size > 0 ? size : SystemFonts.DefaultFont.Size; } set { size = value; } }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }

        public Font GdipFont
        {
            get
            {
                var b = SystemFonts.DefaultFont;
                var st = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0);
                return new Font(Facename ?? b.FontFamily.Name, Size, st);
            }
        }
    }

    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridVerticalAlignment { Top, Middle, Bottom }

    /// <summary>Widths of columns or heights of rows, with a default.</summary>
    public partial class GridRowColSizes
    {
        readonly Dictionary<int, int> sizes = new Dictionary<int, int>();
        public GridRowColSizes(int def) { DefaultSize = def; }
        public int DefaultSize { get; set; }
        public int this[int index] { get { int v; return sizes.TryGetValue(index, out v) ? v : DefaultSize; } set { sizes[index] = value; } }
        public void ResizeToFit(GridRangeInfo range) { }
        public void SetRange(int from, int to, int size) { for (int i = from; i <= to; i++) sizes[i] = size; }
    }

    public partial class GridModelOptions
    {
    }

    /// <summary>The cells of a grid.</summary>
    public partial class GridModel : Component
    {
        readonly Dictionary<long, GridStyleInfo> cells = new Dictionary<long, GridStyleInfo>();
        int rowCount, colCount;

        public GridModel()
        {
            CellModels = new GridCellModelCollection(this);
            ColWidths = new GridRowColSizes(64);
            RowHeights = new GridRowColSizes(20);
        }

        public int RowCount { get { return rowCount; } set { rowCount = value; OnChanged(); } }
        public int ColCount { get { return colCount; } set { colCount = value; OnChanged(); } }
        public GridRowColSizes ColWidths { get; }
        public GridRowColSizes RowHeights { get; }
        public GridCellModelCollection CellModels { get; }
        public GridModelOptions Options { get; } = new GridModelOptions();
        public GridRangeInfoList SelectedRanges { get; } = new GridRangeInfoList();
        public GridRangeInfoList Selections => SelectedRanges;
        public GridTextDataExchange TextDataExchange => new GridTextDataExchange(this);
        public event GridQueryOleDataSourceDataEventHandler QueryOleDataSourceData;
        public void RaiseQueryOleDataSourceData(GridQueryOleDataSourceDataEventArgs e) { QueryOleDataSourceData?.Invoke(this, e); }
        public event GridSelectionChangingEventHandler SelectionChanging { add { SelectedRanges.SelectionChanging += value; } remove { SelectedRanges.SelectionChanging -= value; } }
        GridCurrentCellInfo currentCellInfo;
        /// <summary>The current cell of the grid that shows the model, unless one was set.</summary>
        public GridCurrentCellInfo CurrentCellInfo
        {
            get
            {
                var cc = ActiveGridView?.CurrentCell;
                if (currentCellInfo == null && cc != null && cc.HasCurrentCell) return new GridCurrentCellInfo(cc.RowIndex, cc.ColIndex) { Model = this };
                return currentCellInfo;
            }
            set { currentCellInfo = value; }
        }
        public GridStyleInfo BaseStylesMap { get; set; }
        public GridControlBase ActiveGridView { get; internal set; }
        public GridStyleInfo TableStyle { get; } = new GridStyleInfo();

        public event GridQueryCellInfoEventHandler QueryCellInfo;
        public event GridSaveCellInfoEventHandler SaveCellInfo;
        public event GridRowColSizeEventHandler QueryColWidth;
        public event GridRowColSizeEventHandler QueryRowHeight;
        public event GridRowColCountEventHandler QueryRowCount;
        public event GridRowColCountEventHandler QueryColCount;
        public event EventHandler Changed;
        /// <summary>Raised after cells' contents or styles were set, changed or cleared.</summary>
        public event GridCellsChangedEventHandler CellsChanged;
        private void OnCellsChanged(GridRangeInfo range) { CellsChanged?.Invoke(this, new GridCellsChangedEventArgs(range)); OnChanged(); }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); ActiveGridView?.Invalidate(); }

        static long Key(int r, int c) => ((long)r << 32) | (uint)c;

        /// <summary>The stored style of a cell, then what QueryCellInfo puts in it.</summary>
        public GridStyleInfo this[int row, int col]
        {
            get
            {
                GridStyleInfo s;
                if (!cells.TryGetValue(Key(row, col), out s))
                {
                    s = new GridStyleInfo { CellIdentity = new GridStyleInfoIdentity(row, col) { Model = this } };
                    cells[Key(row, col)] = s;
                }
                var q = QueryCellInfo;
                if (q != null) q(this, new GridQueryCellInfoEventArgs(row, col, s));
                return s;
            }
            set
            {
                cells[Key(row, col)] = value;
                SaveCellInfo?.Invoke(this, new GridSaveCellInfoEventArgs(row, col, value));
                OnCellsChanged(GridRangeInfo.Cell(row, col));
            }
        }

        public int GetRowCount()
        {
            var e = new GridRowColCountEventArgs(rowCount);
            QueryRowCount?.Invoke(this, e);
            return e.Count;
        }

        public int GetColCount()
        {
            var e = new GridRowColCountEventArgs(colCount);
            QueryColCount?.Invoke(this, e);
            return e.Count;
        }

        public int GetColWidth(int col)
        {
            var e = new GridRowColSizeEventArgs(col, ColWidths[col]);
            QueryColWidth?.Invoke(this, e);
            return e.Size;
        }

        public int GetRowHeight(int row)
        {
            var e = new GridRowColSizeEventArgs(row, RowHeights[row]);
            QueryRowHeight?.Invoke(this, e);
            return e.Size;
        }

        public void ChangeCells(GridRangeInfo range, GridStyleInfo style)
        {
            int rows = GetRowCount(), cols = GetColCount();
            for (int r = Math.Max(0, range.Top); r <= Math.Min(range.Bottom, rows); r++)
                for (int c = Math.Max(0, range.Left); c <= Math.Min(range.Right, cols); c++)
                    this[r, c].CopyFrom(style);
            OnCellsChanged(range);
        }

        public void ClearCells(GridRangeInfo range, bool clearStyle)
        {
            var keys = new List<long>(cells.Keys);
            foreach (var k in keys)
                if (range.Contains((int)(k >> 32), (int)(k & 0xffffffff))) cells.Remove(k);
            OnCellsChanged(range);
        }

        public void ResetVolatileData() { ActiveGridView?.Invalidate(); }
        public void Refresh() { ActiveGridView?.Refresh(); }
        public void BeginUpdate() { }
        public void EndUpdate() { OnChanged(); }
        public void EndUpdate(bool b) { OnChanged(); }
        public void ScrollCellInView(GridRangeInfo range) { }
        public void ScrollCellInView(GridRangeInfo range, GridScrollCurrentCellReason reason) { }
        public GridModel Model => this;
        public void ScrollCellInView(int row, int col) { }
    }

    /// <summary>Copies cells as text: a tab between cells, a line a row.</summary>
    public class GridTextDataExchange
    {
        readonly GridModel model;
        internal GridTextDataExchange(GridModel model) { this.model = model; }

        public bool CopyTextToBuffer(out string buffer, GridRangeInfoList ranges, out int left, out int top)
        {
            var sb = new System.Text.StringBuilder();
            left = top = int.MaxValue;
            foreach (var r in ranges)
            {
                int bottom = Math.Min(r.Bottom, model.GetRowCount()), right = Math.Min(r.Right, model.GetColCount());
                top = Math.Min(top, r.Top); left = Math.Min(left, r.Left);
                for (int row = Math.Max(r.Top, 0); row <= bottom; row++)
                {
                    for (int col = Math.Max(r.Left, 0); col <= right; col++)
                    {
                        if (col > Math.Max(r.Left, 0)) sb.Append('\t');
                        sb.Append(model[row, col].Text);
                    }
                    sb.Append("\r\n");
                }
            }
            if (top == int.MaxValue) top = left = 0;
            buffer = sb.ToString();
            return buffer.Length > 0;
        }
    }

    public partial class GridQueryOleDataSourceDataEventArgs : HandledEventArgs
    {
        public GridQueryOleDataSourceDataEventArgs(DataObject dataObject, GridRangeInfoList rangeList, GridDragDropFlags flags, int left, int top)
        {
            DataObject = dataObject; RangeList = rangeList; Flags = flags; Left = left; Top = top;
        }
        public DataObject DataObject { get; }
        public GridRangeInfoList RangeList { get; }
        public GridDragDropFlags Flags { get; }
        public int Left { get; }
        public int Top { get; }
    }
    public delegate void GridQueryOleDataSourceDataEventHandler(object sender, GridQueryOleDataSourceDataEventArgs e);

    public partial class GridCurrentCellInfo
    {
        public GridCurrentCellInfo(int row, int col) { RowIndex = row; ColIndex = col; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        internal GridModel Model { get; set; }
    }

    /// <summary>Cell models by their cell type name.</summary>
    public partial class GridCellModelCollection : Dictionary<string, GridCellModelBase>
    {
        readonly GridModel model;
        internal GridCellModelCollection(GridModel model) : base(StringComparer.OrdinalIgnoreCase) { this.model = model; }

        public new void Add(string name, GridCellModelBase cellModel) { this[name] = cellModel; }
        public void AddIfMissing(string name, GridCellModelBase cellModel) { if (!ContainsKey(name)) this[name] = cellModel; }
        public GridCellModelBase GetCellModel(string name) { GridCellModelBase m; return TryGetValue(name, out m) ? m : null; }
    }

    /// <summary>A kind of cell: makes the renderer that draws and edits it.</summary>
    public abstract partial class GridCellModelBase
    {
        protected GridCellModelBase(GridModel grid) { Grid = grid; }
        protected GridCellModelBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }
        public GridModel Grid { get; }
        public GridModel Model => Grid;
        public bool AllowFloating { get; set; }
        public Type CellValueType { get; set; }
        public Size ButtonBarSize { get; set; } = new Size(16, 20);
        public bool AcceptAlphaKeys { get; set; } = true;
        public abstract GridCellRendererBase CreateRenderer(GridControlBase control);

        public virtual string GetFormattedText(GridStyleInfo style, object value, int textInfo) => style.FormatValue(value);
        public string GetFormattedOrActiveTextAt(int rowIndex, int colIndex, GridStyleInfo style) => GetFormattedText(style, style.CellValue, 0);
        public virtual bool ApplyFormattedText(GridStyleInfo style, string text, int textInfo) { style.CellValue = text; return true; }
        public virtual bool ApplyText(GridStyleInfo style, string text) { style.CellValue = text; return true; }
        public Size CalculatePreferredCellSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds) => OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, queryBounds);
        protected virtual Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds) => new Size(64, 20);
        protected virtual string GetLocalizedString(string value) => value;
        public virtual string GetActivateState(GridStyleInfo style) => "";
        public virtual TypeConverter GetTypeConverter(GridStyleInfo style) => TypeDescriptor.GetConverter(style.CellValueType ?? typeof(string));
        public virtual void FillWithChoices(ListBox listBox, GridStyleInfo style, out bool exclusive)
        {
            exclusive = false;
            foreach (var c in style.ChoiceList) listBox.Items.Add(c);
        }
    }

    public enum GridQueryBounds { Width, Height }

    public partial class GridStaticCellModel : GridCellModelBase
    {
        public GridStaticCellModel(GridModel grid) : base(grid) { }
        protected GridStaticCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridStaticCellRenderer(control, this);
    }

    /// <summary>A cell that shows a control; the model's renderer hosts and draws it.</summary>
    public partial class GridGenericControlCellModel : GridCellModelBase
    {
        public GridGenericControlCellModel(GridModel grid) : base(grid) { }
        protected GridGenericControlCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridStaticCellRenderer(control, this);
    }

    public partial class GridTextBoxCellModel : GridCellModelBase
    {
        public GridTextBoxCellModel(GridModel grid) : base(grid) { }
        protected GridTextBoxCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridTextBoxCellRenderer(control, this);
    }

    public partial class GridComboBoxCellModel : GridTextBoxCellModel
    {
        public GridComboBoxCellModel(GridModel grid) : base(grid) { }
        protected GridComboBoxCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridComboBoxCellRenderer(control, this);
    }

    public partial class GridNumericUpDownCellModel : GridTextBoxCellModel
    {
        public GridNumericUpDownCellModel(GridModel grid) : base(grid) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridNumericUpDownCellRenderer(control, this);
    }

    public partial class GridDropDownGridCellModel : GridComboBoxCellModel
    {
        public GridDropDownGridCellModel(GridModel grid) : base(grid) { }
        protected GridDropDownGridCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridDropDownGridCellRenderer(control, this);
    }

    /// <summary>Draws a cell and edits its value.</summary>
    public abstract partial class GridCellRendererBase : IDisposable
    {
        protected GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel) { Grid = grid; Model = cellModel; }
        public GridControlBase Grid { get; }
        public GridCellModelBase Model { get; }
        public int RowIndex { get; protected set; }
        public int ColIndex { get; protected set; }
        public Control CurrentCellControl { get; protected set; }
        public virtual object ControlValue { get; set; }
        public virtual string ControlText { get { return Convert.ToString(ControlValue); } set { ControlValue = value; } }
        public bool IsModified { get; set; }
        public GridCurrentCell CurrentCell => Grid.CurrentCell;
        /// <summary>The style of the cell the renderer was last initialized or drawn for.</summary>
        public GridStyleInfo StyleInfo => Grid.Model[RowIndex, ColIndex];
        public bool IsReadOnly() => StyleInfo.ReadOnly;
        public GridStyleInfo CurrentStyle => StyleInfo;
        protected virtual bool OnQueryShowButtons(int rowIndex, int colIndex, GridStyleInfo style) => true;

        public void Draw(Graphics g, Rectangle r, int row, int col, GridStyleInfo style)
        {
            RowIndex = row; ColIndex = col;
            OnDraw(g, r, row, col, style);
        }

        protected virtual void OnDraw(Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            using (var b = new SolidBrush(style.BackColor)) g.FillRectangle(b, clientRectangle);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                        (style.HorizontalAlignment == GridHorizontalAlignment.Right ? TextFormatFlags.Right :
                         style.HorizontalAlignment == GridHorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : 0);
            TextRenderer.DrawText(g, Model.GetFormattedText(style, style.CellValue, 0), style.GdipFont, clientRectangle, style.TextColor, flags);
        }

        protected virtual void OnInitialize(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
        protected virtual void InitializeControlText(object value) { ControlValue = value; }
        protected virtual bool OnSaveChanges() { Grid.Model[RowIndex, ColIndex].CellValue = ControlValue; return true; }
        protected virtual bool OnValidate() => true;
        protected virtual void OnKeyDown(KeyEventArgs e) { }
        protected virtual void OnKeyPress(KeyPressEventArgs e) { }
        protected virtual bool ProcessKeyEventArgs(ref Message m) => false;
        protected virtual void OnButtonClicked(int rowIndex, int colIndex, int button) { }
        protected virtual void OnClick(int rowIndex, int colIndex, MouseEventArgs e) { }
        protected virtual void OnDeactivated(int rowIndex, int colIndex) { }
        protected virtual void OnActivated(int rowIndex, int colIndex) { }
        public virtual void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e) { }
        protected virtual void OnDrawCellButton(GridCellButton button, Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style) { }
        protected virtual Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds) => innerBounds;
        protected virtual void OnSetControlText(string text) { ControlValue = text; }
        protected virtual void OnDeactived(int rowIndex, int colIndex) { }
        public virtual bool ValidateString(string text) => true;
        Syncfusion.Windows.Forms.PopupControlContainer dropDownContainer;
        /// <summary>The popup of a drop-down cell, made by InitializeDropDownContainer when first asked for.</summary>
        public Syncfusion.Windows.Forms.PopupControlContainer DropDownContainer
        {
            get { if (dropDownContainer == null) InitializeDropDownContainer(); return dropDownContainer; }
        }
        protected virtual void InitializeDropDownContainer() { dropDownContainer = new GridDropDownContainer(); }
        public virtual void DropDownContainerCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e) { }
        public virtual void DropDownContainerShowingDropDown(object sender, CancelEventArgs e) { }
        protected virtual void OnMouseDown(int rowIndex, int colIndex, MouseEventArgs e) { }
        public GridCellButton[] Buttons_ { get; set; }
        /// <summary>The buttons drawn in the cell, in the order added.</summary>
        public List<GridCellButton> Buttons { get; } = new List<GridCellButton>();
        protected void AddButton(GridCellButton button) { Buttons.Add(button); }
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>A button drawn in a cell.</summary>
    public partial class GridCellButton
    {
        public GridCellButton(GridCellRendererBase control) { Renderer = control; }
        public GridCellRendererBase Renderer { get; }
        public Rectangle Bounds { get; set; }
        public virtual void Draw(Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
        {
            DrawButton(g, Bounds, IsMouseDown(rowIndex, colIndex) ? ButtonState.Pushed : ButtonState.Normal, style);
        }
        public GridControlBase Grid => Renderer?.Grid;
        public virtual void DrawButton(Graphics g, Rectangle rect, ButtonState state, GridStyleInfo style) { ControlPaint.DrawButton(g, rect, state); }
        /// <summary>Whether the mouse is over this button of the cell.</summary>
        protected bool IsHovering(int rowIndex, int colIndex)
        {
            var grid = Renderer?.Grid;
            return grid != null && grid.IsHandleCreated && Bounds.Contains(grid.PointToClient(Control.MousePosition));
        }
        /// <summary>Whether the left button is held down on this button of the cell.</summary>
        protected bool IsMouseDown(int rowIndex, int colIndex) => (Control.MouseButtons & MouseButtons.Left) != 0 && IsHovering(rowIndex, colIndex);
    }

    /// <summary>A cell button that steps the value up or down.</summary>
    public class GridCellUpDownButton : GridCellButton
    {
        public GridCellUpDownButton(GridCellRendererBase control, ScrollButton button) : base(control) { Button = button; }
        public ScrollButton Button { get; }
        public override void DrawButton(Graphics g, Rectangle rect, ButtonState state, GridStyleInfo style) { ControlPaint.DrawScrollButton(g, rect, Button, state); }
    }

    /// <summary>The drop-down button of a combo box cell.</summary>
    public class GridCellComboBoxButton : GridCellButton
    {
        public GridCellComboBoxButton(GridCellRendererBase control) : base(control) { }
        public override void DrawButton(Graphics g, Rectangle rect, ButtonState state, GridStyleInfo style) { ControlPaint.DrawComboButton(g, rect, state); }
    }

    public partial class GridStaticCellRenderer : GridCellRendererBase
    {
        public GridStaticCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        /// <summary>The part that drops the cell's popup down; a cell without one has no popup.</summary>
        public GridDropDownCellImp DropDownPart { get; set; }
        /// <summary>The button that drops the popup down.</summary>
        public GridCellButton DropDownButton { get; set; }

        /// <summary>Tells the grid the current cell's value is about to change; false if a handler cancels it.</summary>
        protected bool NotifyCurrentCellChanging()
        {
            var e = new CancelEventArgs();
            Grid.RaiseCurrentCellChanging(e);
            return !e.Cancel;
        }

        /// <summary>Tells the grid the current cell's value changed.</summary>
        protected void NotifyCurrentCellChanged() { Grid.RaiseCurrentCellChanged(); }
    }

    /// <summary>The drop-down part of a cell renderer: the renderer whose popup it shows.</summary>
    public class GridDropDownCellImp
    {
        public GridDropDownCellImp(GridCellRendererBase renderer) { Renderer = renderer; }
        public GridCellRendererBase Renderer { get; }
    }

    public partial class GridTextBoxCellRenderer : GridStaticCellRenderer
    {
        public GridTextBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        public TextBox TextBox { get; } = new TextBox();
        /// <summary>Whether the cell's text can't be typed, only chosen (a drop-down or browse button sets it).</summary>
        public bool DisableTextBox { get; set; }
        protected virtual string TextBoxText { get { return TextBox.Text; } set { TextBox.Text = value; } }
        protected virtual void OnBeginEdit() { }
    }

    public partial class GridComboBoxCellRenderer : GridTextBoxCellRenderer
    {
        public GridComboBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        public GridComboBoxListBoxPart ListBoxPart { get; } = new GridComboBoxListBoxPart();
        public Syncfusion.Windows.Forms.PopupControlContainer PopupControlContainer => DropDownContainer;
        /// <summary>Shows the list item at index as the cell's text.</summary>
        protected virtual void SynchronizeDisplayText(int index)
        {
            if (index >= 0 && index < ListBoxPart.Items.Count) TextBoxText = ListBoxPart.GetItemText(ListBoxPart.Items[index]);
        }
        protected virtual void OnCloseDropDown(Syncfusion.Windows.Forms.PopupCloseType reason) { }
        protected virtual void OnDropDownContainerShowing(object sender, CancelEventArgs e) { }
    }

    public class GridDropDownContainer : Syncfusion.Windows.Forms.PopupControlContainer
    {
    }

    public partial class GridComboBoxListBoxPart : ListBox
    {
    }

    public partial class GridNumericUpDownCellRenderer : GridTextBoxCellRenderer
    {
        public GridNumericUpDownCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
    }

    public partial class GridDropDownGridCellRenderer : GridComboBoxCellRenderer
    {
        public GridDropDownGridCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        Control innerControl;
        /// <summary>The grid shown in the popup; made once, on the first initialize.</summary>
        protected virtual Control CreateInnerControl(out GridControlBase grid) { grid = new GridControl(); return grid; }
        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            base.OnInitialize(rowIndex, colIndex);
            if (innerControl != null) return;
            GridControlBase grid;
            innerControl = CreateInnerControl(out grid);
            DropDownContainer.Controls.Add(innerControl);
        }
    }

    /// <summary>A grid on screen: paints the model's cells with their renderers.</summary>
    public partial class GridControlBase : Control, ISupportInitialize
    {
        readonly Dictionary<string, GridCellRendererBase> renderers = new Dictionary<string, GridCellRendererBase>(StringComparer.OrdinalIgnoreCase);
        GridModel model;

        public GridControlBase() : this(new GridModel()) { }

        public GridControlBase(GridModel model)
        {
            Model = model;
            CurrentCell.Grid = this;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.Window;
        }

        public GridModel Model
        {
            get { return model; }
            set { model = value; if (model != null) model.ActiveGridView = this; Invalidate(); }
        }

        public GridCurrentCell CurrentCell { get; } = new GridCurrentCell();
        void BindCurrentCell() { CurrentCell.Grid = this; }
        public int TopRowIndex { get; set; } = 1;
        public int LeftColIndex { get; set; } = 1;
        public bool ThemesEnabled { get; set; }
        public bool PrintingMode { get; set; }
        public bool IsRightToLeft() => RightToLeft == RightToLeft.Yes;

        public event GridCellClickEventHandler CellClick;
        public event GridCellClickEventHandler CellDoubleClick;
        public event GridDrawCellEventHandler DrawCell;

        public GridCellRendererBase GetCellRenderer(int row, int col)
        {
            var type = Model[row, col].CellType ?? "Static";
            GridCellRendererBase r;
            if (renderers.TryGetValue(type, out r)) return r;
            var cm = Model.CellModels.GetCellModel(type) ?? new GridStaticCellModel(Model);
            r = cm.CreateRenderer(this);
            renderers[type] = r;
            return r;
        }

        public bool PointToRowCol(Point pt, out int row, out int col)
        {
            row = col = -1;
            int y = 0, rows = Model.GetRowCount(), cols = Model.GetColCount();
            for (int r = 0; r <= rows; r++)
            {
                int h = Model.GetRowHeight(r);
                if (pt.Y >= y && pt.Y < y + h) { row = r; break; }
                y += h;
            }
            int x = 0;
            for (int c = 0; c <= cols; c++)
            {
                int w = Model.GetColWidth(c);
                if (pt.X >= x && pt.X < x + w) { col = c; break; }
                x += w;
            }
            return row >= 0 && col >= 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int rows = Model.GetRowCount(), cols = Model.GetColCount(), y = 0;
            for (int r = 0; r <= rows && y < Height; r++)
            {
                int h = Model.GetRowHeight(r), x = 0;
                for (int c = 0; c <= cols && x < Width; c++)
                {
                    int w = Model.GetColWidth(c);
                    if (w > 0 && h > 0)
                    {
                        var rect = new Rectangle(x, y, w, h);
                        var style = Model[r, c];
                        if (r == 0 || c == 0) style.BackColor = SystemColors.Control;
                        var prepare = new GridPrepareViewStyleInfoEventArgs(r, c, style);
                        GetCellRenderer(r, c).OnPrepareViewStyleInfo(prepare);
                        RaisePrepareViewStyleInfo(prepare);
                        var args = new GridDrawCellEventArgs(e.Graphics, r, c, rect, style);
                        DrawCell?.Invoke(this, args);
                        if (!args.Cancel) GetCellRenderer(r, c).Draw(e.Graphics, rect, r, c, style);
                        RaiseCellDrawn(new GridDrawCellEventArgs(e.Graphics, r, c, rect, style));
                        e.Graphics.DrawRectangle(SystemPens.ControlLight, rect);
                    }
                    x += w;
                }
                y += h;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int r, c;
            if (PointToRowCol(e.Location, out r, out c))
            {
                CurrentCell.MoveTo(r, c);
                CellClick?.Invoke(this, new GridCellClickEventArgs(r, c, e));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int r, c;
            if (PointToRowCol(e.Location, out r, out c))
            {
                CellDoubleClick?.Invoke(this, new GridCellClickEventArgs(r, c, e));
                if (r == 0 && c > 0) ResizeColumnToFit(c);
            }
        }

        public void BeginUpdate() { }
        public void EndUpdate() { Invalidate(); }
        public void EndUpdate(bool b) { Invalidate(); }
        public void RefreshRange(GridRangeInfo range) { Invalidate(); }
        public void RefreshRange(GridRangeInfo range, bool invalidateCells) { Invalidate(); }
        public void InvalidateRange(GridRangeInfo range, GridRangeOptions options) { Invalidate(); }
        public event CancelEventHandler CurrentCellChanging;
        public event EventHandler CurrentCellChanged;
        internal void RaiseCurrentCellChanging(CancelEventArgs e) { CurrentCellChanging?.Invoke(this, e); }
        internal void RaiseCurrentCellChanged() { CurrentCellChanged?.Invoke(this, EventArgs.Empty); }
        internal virtual void OnCurrentCellEditEnded() { }
        public void ScrollCellInView(int row, int col) { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class GridCurrentCell
    {
        public GridCurrentCell() { }
        public GridCurrentCell(GridControlBase grid) { Grid = grid; }
        public int MoveFromRowIndex { get; private set; } = -1;
        public int MoveFromColIndex { get; private set; } = -1;
        public bool IsModified { get; set; }
        public bool IsInEditMode => IsEditing;
        public bool IsDroppedDown { get; private set; }
        public void ShowDropDown() { IsDroppedDown = true; }
        public void CloseDropDown(Syncfusion.Windows.Forms.PopupCloseType reason) { IsDroppedDown = false; }
        public void Refresh() { Grid?.Invalidate(); }
        public void Reactivate() { }
        public void NotifyChanged() { IsModified = true; }
        public bool Move(GridDirectionType direction, int count, bool extendSelection)
        {
            switch (direction)
            {
                case GridDirectionType.Up: return MoveTo(RowIndex - count, ColIndex);
                case GridDirectionType.Down: return MoveTo(RowIndex + count, ColIndex);
                case GridDirectionType.Left: return MoveTo(RowIndex, ColIndex - count);
                default: return MoveTo(RowIndex, ColIndex + count);
            }
        }
        public bool MoveUp() => Move(GridDirectionType.Up, 1, false);
        public bool MoveDown() => Move(GridDirectionType.Down, 1, false);
        public int RowIndex { get; private set; } = -1;
        public int ColIndex { get; private set; } = -1;
        public bool HasCurrentCell => RowIndex >= 0;
        public bool IsEditing { get; set; }
        public event EventHandler MoveCurrentCell;
        public bool MoveTo(int row, int col) { if (locks > 0 && (row != RowIndex || col != ColIndex)) return false; if (RowIndex >= 0 && (row != RowIndex || col != ColIndex)) Grid?.RaiseCurrentCellDeactivated(RowIndex, ColIndex); MoveFromRowIndex = RowIndex; MoveFromColIndex = ColIndex; RowIndex = row; ColIndex = col; MoveCurrentCell?.Invoke(this, EventArgs.Empty); Grid?.RaiseCurrentCellActivated(); return true; }
        public bool MoveTo(GridRangeInfo r) => MoveTo(r.Top, r.Left);
        public void Deactivate(bool discardChanges) { IsEditing = false; }
        public bool EndEdit() { bool was = IsEditing; IsEditing = false; if (was) Grid?.OnCurrentCellEditEnded(); return true; }
        public void CancelEdit() { IsEditing = false; }
        public void BeginEdit() { IsEditing = true; }
    }

    /// <summary>A grid holding its own cells: grid[row, col].</summary>
    public partial class GridControl : GridControlBase
    {
        public GridStyleInfo this[int row, int col] { get { return Model[row, col]; } set { Model[row, col] = value; } }
        public int RowCount { get { return Model.RowCount; } set { Model.RowCount = value; } }
        public int ColCount { get { return Model.ColCount; } set { Model.ColCount = value; } }
        public GridRowColSizes ColWidths => Model.ColWidths;
        public GridRowColSizes RowHeights => Model.RowHeights;
        public event GridQueryCellInfoEventHandler QueryCellInfo { add { Model.QueryCellInfo += value; } remove { Model.QueryCellInfo -= value; } }
        public event GridRowColSizeEventHandler QueryColWidth { add { Model.QueryColWidth += value; } remove { Model.QueryColWidth -= value; } }
        public event GridCellsChangedEventHandler CellsChanged { add { Model.CellsChanged += value; } remove { Model.CellsChanged -= value; } }
    }

    public class GridCellsChangedEventArgs : EventArgs
    {
        public GridCellsChangedEventArgs(GridRangeInfo range) { Range = range; }
        public GridRangeInfo Range { get; }
    }
    public delegate void GridCellsChangedEventHandler(object sender, GridCellsChangedEventArgs e);

    public enum GridDirectionType { Up, Down, Left, Right, Home, End }

    public class GridCellTextEventArgs : HandledEventArgs
    {
        public GridCellTextEventArgs(string text, GridStyleInfo style) { Text = text; Style = style; }
        public string Text { get; set; }
        public GridStyleInfo Style { get; }
    }
    public delegate void GridCellTextEventHandler(object sender, GridCellTextEventArgs e);

    public class GridQueryCellInfoEventArgs : HandledEventArgs
    {
        public GridQueryCellInfoEventArgs(int row, int col, GridStyleInfo style) { RowIndex = row; ColIndex = col; Style = style; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        public GridStyleInfo Style { get; }
    }
    public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);

    public class GridSaveCellInfoEventArgs : GridQueryCellInfoEventArgs
    {
        public GridSaveCellInfoEventArgs(int row, int col, GridStyleInfo style) : base(row, col, style) { }
    }
    public delegate void GridSaveCellInfoEventHandler(object sender, GridSaveCellInfoEventArgs e);

    public partial class GridRowColSizeEventArgs : HandledEventArgs
    {
        public GridRowColSizeEventArgs(int index, int size) { Index = index; Size = size; }
        public int Index { get; }
        public int Size { get; set; }
    }

    public class GridRowColCountEventArgs : HandledEventArgs
    {
        public GridRowColCountEventArgs(int count) { Count = count; }
        public int Count { get; set; }
    }
    public delegate void GridRowColCountEventHandler(object sender, GridRowColCountEventArgs e);

    public partial class GridCellClickEventArgs : CancelEventArgs
    {
        public GridCellClickEventArgs(int row, int col, MouseEventArgs e) { RowIndex = row; ColIndex = col; MouseEventArgs = e; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        public MouseEventArgs MouseEventArgs { get; }
    }

    public class GridDrawCellEventArgs : CancelEventArgs
    {
        public GridDrawCellEventArgs(Graphics g, int row, int col, Rectangle bounds, GridStyleInfo style)
        {
            Graphics = g; RowIndex = row; ColIndex = col; Bounds = bounds; Style = style;
        }
        public Graphics Graphics { get; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        public Rectangle Bounds { get; }
        public GridStyleInfo Style { get; }
    }
    public delegate void GridDrawCellEventHandler(object sender, GridDrawCellEventArgs e);

    public class GridPrepareViewStyleInfoEventArgs : GridQueryCellInfoEventArgs
    {
        public GridPrepareViewStyleInfoEventArgs(int row, int col, GridStyleInfo style) : base(row, col, style) { }
    }
    public delegate void GridPrepareViewStyleInfoEventHandler(object sender, GridPrepareViewStyleInfoEventArgs e);
}

