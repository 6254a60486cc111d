// Stand-in for Xceed Grid for .NET (Xceed.Grid): the grid elements (rows, cells, columns,
// groups, styles). Rows hold cells, cells hold values; a data row's cells are filled from the
// bound data source by field name and written back to it when an edit ends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public enum HorizontalAlignment { Default, Left, Center, Right }
    public enum VerticalAlignment { Default, Top, Center, Bottom }
    public enum ImageStyle { Default, Centered, Stretched, Tiled, TopLeft, Normal }
    public enum SortDirection { None, Ascending, Descending, AutomaticDateAscending }
    public enum AutoHeightMode { None, Cells, AllContent }
    public enum VisualGridElementState { None, Idle, Normal, Selected, Highlighted, InactiveSelection }
    [Flags] public enum GridScrollBars { None = 0, Horizontal = 1, Vertical = 2, Both = 3, ForcedHorizontal = 5, ForcedVertical = 10, ForcedBoth = 15 }
    public enum GridLineStyle { None, Solid, Dot, Dash }

    /// <summary>Style values of an element: null/empty means "inherit".</summary>
    public class GridElementStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public Image BackgroundImage { get; set; }
        public ImageStyle BackgroundImageStyle { get; set; }
        public ContentAlignment BackgroundImageAlignment { get; set; }
        public string FormatSpecifier { get; set; }
        public IFormatProvider FormatProvider { get; set; }
        public Image Image { get; set; }
        public bool WordWrap { get; set; }
        public bool OverrideUIStyle { get; set; }
    }

    public class VisualGridElementStyle : GridElementStyle
    {
        public VisualGridElementStyle() { }
        public VisualGridElementStyle(VisualGridElementStyle other)
        {
            if (other == null) return;
            BackColor = other.BackColor; ForeColor = other.ForeColor; Font = other.Font;
            HorizontalAlignment = other.HorizontalAlignment; VerticalAlignment = other.VerticalAlignment;
            BackgroundImage = other.BackgroundImage; BackgroundImageStyle = other.BackgroundImageStyle;
            BackgroundImageAlignment = other.BackgroundImageAlignment;
            FormatSpecifier = other.FormatSpecifier; FormatProvider = other.FormatProvider;
        }
    }

    /// <summary>A style sheet: the grid's style, the column manager row's and the data rows' (taken in turn, row by row).</summary>
    public class StyleSheet
    {
        public VisualGridElementStyle Grid { get; } = new VisualGridElementStyle();
        public List<VisualGridElementStyle> DataRows { get; } = new List<VisualGridElementStyle>();
        public VisualGridElementStyle ColumnManagerRow { get; } = new VisualGridElementStyle();

        private static StyleSheet Make(Color back, Color fore, Color header, Color headerFore, params Color[] rows)
        {
            var s = new StyleSheet();
            s.Grid.BackColor = back; s.Grid.ForeColor = fore;
            s.ColumnManagerRow.BackColor = header; s.ColumnManagerRow.ForeColor = headerFore;
            foreach (var c in rows) s.DataRows.Add(new VisualGridElementStyle { BackColor = c, ForeColor = fore });
            return s;
        }
        public static StyleSheet Default => new StyleSheet();
        public static StyleSheet Xceed => Make(Color.White, Color.Black, Color.FromArgb(214, 223, 247), Color.Navy, Color.White, Color.FromArgb(238, 243, 255));
        public static StyleSheet WinForm => Make(SystemColors.Window, SystemColors.WindowText, SystemColors.Control, SystemColors.ControlText, SystemColors.Window);
        public static StyleSheet Army => Make(Color.FromArgb(75, 83, 32), Color.White, Color.FromArgb(51, 56, 22), Color.Khaki, Color.FromArgb(85, 94, 37), Color.FromArgb(107, 117, 48));
        public static StyleSheet Classic => Make(Color.White, Color.Black, Color.Silver, Color.Black, Color.White, Color.Gainsboro);
        public static StyleSheet Document => Make(Color.White, Color.Black, Color.White, Color.Black, Color.White);
        public static StyleSheet Gradient => Make(Color.AliceBlue, Color.Black, Color.SteelBlue, Color.White, Color.AliceBlue, Color.LightSteelBlue);
        public static StyleSheet InverseGreen => Make(Color.Black, Color.Lime, Color.DarkGreen, Color.Lime, Color.Black);
        public static StyleSheet Sunshine => Make(Color.LightYellow, Color.Black, Color.Gold, Color.Black, Color.LightYellow, Color.PaleGoldenrod);
        public static StyleSheet Tan => Make(Color.Linen, Color.Black, Color.Tan, Color.Black, Color.Linen, Color.Wheat);
        public static StyleSheet Terminal => Make(Color.Black, Color.Silver, Color.DimGray, Color.White, Color.Black);
        public static StyleSheet TheBlues => Make(Color.LightSteelBlue, Color.Navy, Color.Navy, Color.White, Color.LightSteelBlue, Color.LightBlue);
        public static StyleSheet TheLargeBlues
        {
            get
            {
                var s = TheBlues; var f = new Font(FontFamily.GenericSansSerif, 12f);
                s.Grid.Font = s.ColumnManagerRow.Font = f;
                foreach (var r in s.DataRows) r.Font = f;
                return s;
            }
        }

        /// <summary>The style a cell of this row takes when its own values are ambient; null when the sheet sets none.</summary>
        internal VisualGridElementStyle StyleFor(Row row)
        {
            if (row is ColumnManagerRow) return ColumnManagerRow;
            if (row is DataRow d && DataRows.Count > 0) return DataRows[System.Math.Max(0, d.Index) % DataRows.Count];
            return Grid;
        }

        public void Save(string path) { using (var f = System.IO.File.Create(path)) Save(f); }
        public void Save(System.IO.Stream stream)
        {
            new System.Xml.Linq.XElement("StyleSheet", Xml("Grid", Grid), Xml("ColumnManagerRow", ColumnManagerRow), DataRows.Select(r => Xml("DataRow", r))).Save(stream);
        }
        public static StyleSheet Load(string path) { using (var f = System.IO.File.OpenRead(path)) return Load(f); }
        public static StyleSheet Load(System.IO.Stream stream)
        {
            var x = System.Xml.Linq.XElement.Load(stream);
            var s = new StyleSheet();
            Read(x.Element("Grid"), s.Grid); Read(x.Element("ColumnManagerRow"), s.ColumnManagerRow);
            foreach (var r in x.Elements("DataRow")) { var v = new VisualGridElementStyle(); Read(r, v); s.DataRows.Add(v); }
            return s;
        }

        private static readonly FontConverter s_fonts = new FontConverter();
        private static System.Xml.Linq.XElement Xml(string name, VisualGridElementStyle v) => new System.Xml.Linq.XElement(name,
            v.BackColor.IsEmpty ? null : new System.Xml.Linq.XAttribute("BackColor", v.BackColor.ToArgb()),
            v.ForeColor.IsEmpty ? null : new System.Xml.Linq.XAttribute("ForeColor", v.ForeColor.ToArgb()),
            v.Font == null ? null : new System.Xml.Linq.XAttribute("Font", s_fonts.ConvertToInvariantString(v.Font)),
            new System.Xml.Linq.XAttribute("HorizontalAlignment", v.HorizontalAlignment));
        private static void Read(System.Xml.Linq.XElement x, VisualGridElementStyle v)
        {
            if (x == null) return;
            if (x.Attribute("BackColor") != null) v.BackColor = Color.FromArgb((int)x.Attribute("BackColor"));
            if (x.Attribute("ForeColor") != null) v.ForeColor = Color.FromArgb((int)x.Attribute("ForeColor"));
            if (x.Attribute("Font") != null) v.Font = (Font)s_fonts.ConvertFromInvariantString((string)x.Attribute("Font"));
            if (x.Attribute("HorizontalAlignment") != null) v.HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), (string)x.Attribute("HorizontalAlignment"));
        }
    }

    /// <summary>Base of everything a grid is made of.</summary>
    public abstract class GridElement : ICloneable, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        internal GridControl m_grid;
        public virtual GridControl GridControl => m_grid ?? ParentGrid?.GridControl;
        public virtual DetailGrid ParentGrid { get; internal set; }
        public object Tag { get; set; }
        public virtual Color ForeColor { get; set; }
        public virtual Font Font { get; set; }
        public virtual HorizontalAlignment HorizontalAlignment { get; set; }
        public virtual VerticalAlignment VerticalAlignment { get; set; }
        public virtual object Clone() => MemberwiseClone();
        /// <summary>Scrolls the grid so the element shows (a row: to the top).</summary>
        public virtual void BringIntoView() { }
        internal void Redraw() { GridControl?.Invalidate(); }
        private bool m_visible = true;
        public virtual bool Visible { get => m_visible; set { if (m_visible == value) return; m_visible = value; Redraw(); VisibleChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler VisibleChanged;
        internal void ClearVisibleChanged() => VisibleChanged = null;
    }

    /// <summary>An element that is drawn: colours, font, alignment.</summary>
    public abstract class VisualGridElement : GridElement
    {
        private Color m_back = Color.Empty, m_fore = Color.Empty;
        private Font m_font;
        public virtual Color BackColor { get => m_back.IsEmpty && InheritFrom != null ? InheritFrom.BackColor : m_back; set { m_back = value; Redraw(); } }
        public override Color ForeColor { get => m_fore.IsEmpty && InheritFrom != null ? InheritFrom.ForeColor : m_fore; set { m_fore = value; Redraw(); } }
        public override Font Font { get => m_font ?? InheritFrom?.Font ?? GridControl?.Font ?? Control.DefaultFont; set { m_font = value; Redraw(); } }
        public Image BackgroundImage { get; set; }
        public ImageStyle BackgroundImageStyle { get; set; }
        public ContentAlignment BackgroundImageAlignment { get; set; }
        public Image Image { get; set; }
        public bool WordWrap { get; set; }
        public string ToolTipText { get; set; }
        public string Description { get; set; }
        public Cursor Cursor { get; set; }
        public virtual bool ReadOnly { get; set; }
        public bool CanBeSelected { get; set; } = true;
        public bool CanBeCurrent { get; set; } = true;
        public VisualGridElementStyle VisualStyle { get; set; }
        /// <summary>The style the element takes while the mouse is over it.</summary>
        public VisualGridElementStyle HotVisualStyle { get; set; } = new VisualGridElementStyle();
        public virtual ContextMenu ContextMenu { get; set; }
        public virtual ContextMenuStrip ContextMenuStrip { get; set; }
        internal virtual VisualGridElement InheritFrom => null;

        /// <summary>The style the element shows in its present state (selected when its row is).</summary>
        public VisualGridElementStyle GetDisplayVisualStyle()
        {
            var row = this as Row ?? (this as Cell)?.ParentRow;
            return GetDisplayVisualStyle(row != null && row.IsSelected ? VisualGridElementState.Selected : VisualGridElementState.Normal);
        }

        public VisualGridElementStyle GetDisplayVisualStyle(VisualGridElementState state)
        {
            var s = new VisualGridElementStyle(VisualStyle)
            {
                BackColor = BackColor, ForeColor = ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor, Font = Font,
                HorizontalAlignment = HorizontalAlignment, VerticalAlignment = VerticalAlignment
            };
            if (state == VisualGridElementState.Selected || state == VisualGridElementState.Highlighted)
            {
                // The grid's selection colours, where set (Transparent keeps the element's own).
                var g = GridControl;
                Color back = g?.SelectionBackColor ?? Color.Empty, fore = g?.SelectionForeColor ?? Color.Empty;
                s.BackColor = back.IsEmpty ? SystemColors.Highlight : back == Color.Transparent ? s.BackColor : back;
                s.ForeColor = fore.IsEmpty ? SystemColors.HighlightText : fore == Color.Transparent ? s.ForeColor : fore;
            }
            return s;
        }
        public void ResetBackColor() { m_back = Color.Empty; Redraw(); }
        public void ResetForeColor() { m_fore = Color.Empty; Redraw(); }
        public void ResetFont() { m_font = null; Redraw(); }
        public bool IsBackColorAmbient => m_back.IsEmpty;
        public bool IsForeColorAmbient => m_fore.IsEmpty;
        public bool IsFontAmbient => m_font == null;
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public string AccessibleDefaultActionDescription { get; set; }
        public void Invalidate() { Redraw(); }
        public Rectangle DisplayRectangle { get; internal set; }
        public Rectangle ClientRectangle => new Rectangle(Point.Empty, DisplayRectangle.Size);

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event GridPaintEventHandler Paint;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        internal void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        internal void RaiseMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal bool RaisePaint(GridPaintEventArgs e) { if (Paint == null) return false; Paint(this, e); return true; }

        public override object Clone()
        {
            var c = (VisualGridElement)base.Clone();
            c.ClearVisibleChanged(); c.Click = null; c.DoubleClick = null; c.MouseDown = null; c.MouseUp = null;
            c.MouseMove = null; c.MouseEnter = null; c.MouseLeave = null; c.KeyDown = null; c.Paint = null;
            return c;
        }
    }

    public class GridPaintEventArgs : EventArgs
    {
        public GridPaintEventArgs(Graphics graphics, Rectangle clientRectangle, Rectangle displayRectangle, Rectangle clipRectangle)
        { Graphics = graphics; ClientRectangle = clientRectangle; DisplayRectangle = displayRectangle; ClipRectangle = clipRectangle; }
        public GridPaintEventArgs(Graphics graphics, Rectangle clientRectangle, Rectangle displayRectangle, Rectangle clipRectangle, VisualGridElement element)
            : this(graphics, clientRectangle, displayRectangle, clipRectangle) { Element = element; }
        public Graphics Graphics { get; }
        public Rectangle ClientRectangle { get; }
        public Rectangle DisplayRectangle { get; }
        public Rectangle ClipRectangle { get; }
        public VisualGridElement Element { get; }
        public bool Handled { get; set; }
    }
    public delegate void GridPaintEventHandler(object sender, GridPaintEventArgs e);

    /// <summary>Draws a cell's value in place of the grid's text drawing.</summary>
    public interface ICellViewer
    {
        int GetFittedHeight(Cell cell, AutoHeightMode mode);
        int GetFittedWidth(Cell cell);
        bool PaintCellValue(GridPaintEventArgs e, Cell cell);
    }

    /// <summary>A control that edits a cell's value.</summary>
    public interface ICellEditor
    {
        void ActivateControl(Cell cell);
        Control Control { get; }
        object GetControlValue();
        int GetFittedHeight(AutoHeightMode mode);
        int GetFittedWidth();
        bool HandleActivationClick { get; }
        bool InPlace { get; }
        bool IsActivationChar(char charCode);
        bool IsActivationKey(Keys keyData);
        bool IsInputChar(char charCode);
        bool IsInputKey(Keys keyData);
        void SetControlValue(object value, IFormatProvider customFormatProvider);
    }

    /// <summary>A column: title, field, width, order, sorting and the viewer/editor of its cells.</summary>
    public class Column : VisualGridElement
    {
        private string m_title;
        private int m_width = 75;
        private SortDirection m_sort;
        internal int m_visibleIndex = -1;
        public Column() { }
        public Column(string fieldName) { FieldName = fieldName; }
        public Column(string fieldName, Type dataType) { FieldName = fieldName; DataType = dataType; }
        public virtual string FieldName { get; set; }
        public void Initialize(string fieldName, Type dataType) { FieldName = fieldName; DataType = dataType; }
        public void Initialize(string fieldName) { FieldName = fieldName; }
        public string Title { get => m_title ?? FieldName; set { m_title = value; Redraw(); } }
        public Type DataType { get; set; } = typeof(object);
        public int Width { get => m_width; set { if (m_width == value) return; m_width = value; Redraw(); WidthChanged?.Invoke(this, EventArgs.Empty); } }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public int Index => ParentColumns == null ? -1 : ParentColumns.IndexOf(this);
        public int VisibleIndex
        {
            get => ParentColumns == null ? m_visibleIndex : ParentColumns.VisibleIndexOf(this);
            set { m_visibleIndex = value; ParentColumns?.MoveVisible(this, value); Redraw(); VisibleIndexChanged?.Invoke(this, EventArgs.Empty); }
        }
        public SortDirection SortDirection
        {
            get => m_sort;
            set
            {
                bool changed = m_sort != value;
                m_sort = value;
                ParentColumns?.Owner?.OnSortChanged(this);
                if (changed) SortDirectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler SortDirectionChanged;
        public bool Fixed { get; set; }
        public bool CanBeSorted { get; set; } = true;
        public bool CanBeGrouped { get; set; } = true;
        public bool CanBeReordered { get; set; } = true;
        public bool CanBeResized { get; set; } = true;
        public string FormatSpecifier { get; set; }
        public IFormatProvider FormatProvider { get; set; }
        public string NullText { get; set; }
        public object DefaultValue { get; set; }
        public IComparer DataComparer { get; set; }
        public ICellViewer CellViewer { get; set; }
        public ICellEditor CellEditor { get; set; }
        public Editors.CellViewerManager CellViewerManager { get; set; }
        private Editors.CellEditorManager m_editorManager;
        /// <summary>The editor of the column's cells; a bool column edits with a check box unless another is set.</summary>
        public Editors.CellEditorManager CellEditorManager
        {
            get => m_editorManager ?? (DataType == typeof(bool) ? m_editorManager = new Editors.CheckBoxEditor() : null);
            set => m_editorManager = value;
        }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public bool Selected { get; set; }
        internal ColumnList ParentColumns { get; set; }
        public event EventHandler WidthChanged;
        public event EventHandler VisibleIndexChanged;

        /// <summary>The width that shows the title and every data row's cell of this column in full.</summary>
        public int GetFittedWidth()
        {
            int w = TextRenderer.MeasureText(Title ?? "", Font).Width + 16;
            var rows = ParentColumns?.Owner?.DataRows;
            if (rows != null)
                foreach (DataRow r in rows) { var c = r.Cells[this]; if (c != null) w = Math.Max(w, c.GetFittedWidth()); }
            return w;
        }
        public override object Clone()
        {
            var c = (Column)base.Clone();
            c.ParentColumns = null; c.WidthChanged = null; c.VisibleIndexChanged = null;
            return c;
        }
        public override string ToString() => Title;
    }

    /// <summary>A column bound to a field of the data source.</summary>
    public class DataBoundColumn : Column
    {
        public DataBoundColumn() { }
        public DataBoundColumn(string fieldName) : base(fieldName) { }
        public DataBoundColumn(string fieldName, Type dataType) : base(fieldName, dataType) { }
        public bool IsPrimaryKey { get; set; }
    }

    /// <summary>One cell: a value in a row under a column.</summary>
    public class Cell : VisualGridElement
    {
        internal object m_value;
        internal string m_fieldName;
        public Cell() { }
        public Cell(Column parentColumn) { m_column = parentColumn; m_fieldName = parentColumn?.FieldName; }
        internal Column m_column;
        public CellRow ParentRow { get; internal set; }
        /// <summary>The cell's rectangle in its grid, as last laid out (empty before the first paint).</summary>
        public Rectangle Bounds => DisplayRectangle;
        public Column ParentColumn => m_column ?? FindColumn();
        public string FieldName => m_fieldName ?? m_column?.FieldName;
        public override GridControl GridControl => ParentRow?.GridControl ?? base.GridControl;
        public override DetailGrid ParentGrid { get => ParentRow?.ParentGrid ?? base.ParentGrid; internal set => base.ParentGrid = value; }
        internal override VisualGridElement InheritFrom => (VisualGridElement)ParentRow ?? ParentColumn;
        public void Initialize(string fieldName) { m_fieldName = fieldName; }
        public virtual object Value
        {
            get => m_value;
            set
            {
                if (Equals(m_value, value)) return;
                m_value = value;
                OnValueChanged();
            }
        }
        internal virtual void OnValueChanged()
        {
            ParentRow?.OnCellValueChanged(this);
            Redraw();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
        public string ValueText => GetDisplayText();
        public virtual string GetDisplayText()
        {
            var v = m_value;
            if (v == null || v is DBNull) return ParentColumn?.NullText ?? "";
            var fmt = FormatSpecifier ?? ParentColumn?.FormatSpecifier;
            var fp = FormatProvider ?? ParentColumn?.FormatProvider;
            if (!string.IsNullOrEmpty(fmt) && v is IFormattable f) return f.ToString(fmt, fp);
            return Convert.ToString(v, fp ?? System.Globalization.CultureInfo.CurrentCulture);
        }
        public string FormatSpecifier { get; set; }
        public IFormatProvider FormatProvider { get; set; }
        public string NullText { get; set; }
        public ICellViewer CellViewer { get; set; }
        public ICellEditor CellEditor { get; set; }
        public Editors.CellViewerManager CellViewerManager { get; set; }
        public Editors.CellEditorManager CellEditorManager { get; set; }
        public string ErrorDescription { get; set; }
        /// <summary>Clears the cell's error text.</summary>
        public void ResetErrorDescription() { ErrorDescription = null; }
        public Image ErrorImage { get; set; }
        public bool IsBeingEdited { get; private set; }
        public bool IsCurrent => GridControl?.CurrentCell == this;
        public override bool ReadOnly { get => base.ReadOnly || (ParentColumn?.ReadOnly ?? false) || (GridControl?.ReadOnly ?? false); set => base.ReadOnly = value; }
        /// <summary>The editor that edits the cell: its own, else its column's.</summary>
        internal ICellEditor EditorInUse => CellEditor ?? ParentColumn?.CellEditor ?? (ICellEditor)(CellEditorManager ?? ParentColumn?.CellEditorManager);
        /// <summary>Starts editing the cell unless an EnteringEdit handler (the cell's or the grid's) cancels; the row's edit begins with it.</summary>
        public void EnterEdit()
        {
            if (ReadOnly || IsBeingEdited) return;
            var args = new EnteringEditEventArgs(this);
            EnteringEdit?.Invoke(this, args);
            GridControl?.RaiseEnteringEdit(args);
            if (args.Cancel) return;
            ParentRow?.OnCellEnteringEdit(this);
            IsBeingEdited = true;
        }
        public void LeaveEdit(bool commit) => SetPendingValue(new LeavingEditEventArgs(this, m_value, commit));
        /// <summary>
        /// Leaves the edit with the editor's value. A commit that a LeavingEdit handler refuses raises
        /// ValidationError: the edit is then cancelled (the old value stays) unless the handler keeps
        /// it open (CancelEdit false). False while the cell stays in edit.
        /// </summary>
        internal bool SetPendingValue(LeavingEditEventArgs args)
        {
            if (!IsBeingEdited) return true;
            LeavingEdit?.Invoke(this, args);
            bool commit = args.Commit;
            if (args.Cancel && commit)
            {
                var e = new CellValidationErrorEventArgs(this, new GridValidationException("The cell's new value was refused."), args.NewValue);
                RaiseValidationError(e);
                GridControl?.RaiseValidationError(e);
                if (!e.CancelEdit) return false;
                commit = false;
            }
            IsBeingEdited = false;
            if (commit) Value = args.NewValue;
            EditLeft?.Invoke(this, new EditLeftEventArgs(this, commit));
            return true;
        }
        public void CancelEdit() => LeaveEdit(false);
        public void EndEdit() => LeaveEdit(true);
        public int GetFittedWidth() => CellViewer?.GetFittedWidth(this) ?? TextRenderer.MeasureText(GetDisplayText(), Font).Width + 6;
        public int GetFittedHeight() => GetFittedHeight(AutoHeightMode.Cells);
        internal int GetFittedHeight(AutoHeightMode mode) => (CellViewer ?? ParentColumn?.CellViewer)?.GetFittedHeight(this, mode) ?? Font.Height + 4;
        /// <summary>Takes drops: the grid hands the control's DragOver/DragDrop to the cell under the pointer.</summary>
        public bool AllowDrop { get; set; }
        public event DragEventHandler DragDrop;
        public event DragEventHandler DragOver;
        internal void RaiseDragDrop(DragEventArgs e) => DragDrop?.Invoke(this, e);
        internal void RaiseDragOver(DragEventArgs e) => DragOver?.Invoke(this, e);
        /// <summary>Starts a drag from the grid control that shows the cell.</summary>
        public DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects)
        {
            var grid = GridControl;
            if (grid == null) return DragDropEffects.None;
            // The control's feedback during this drag goes to the cell the drag started from.
            GiveFeedbackEventHandler forward = (s, e) => GiveFeedback?.Invoke(this, e);
            grid.GiveFeedback += forward;
            try { return grid.DoDragDrop(data, allowedEffects); }
            finally { grid.GiveFeedback -= forward; }
        }
        public event GiveFeedbackEventHandler GiveFeedback;
        public bool IsValueAtDefault => m_value == null || m_value is DBNull;
        internal Column FindColumn()
        {
            var cols = ParentRow?.OwnerColumns;
            var fn = m_fieldName;
            if (cols == null || fn == null) return null;
            return cols[fn];
        }
        public event EventHandler ValueChanged;
        public event LeavingEditEventHandler LeavingEdit;
        public event EditLeftEventHandler EditLeft;
        public event EnteringEditEventHandler EnteringEdit;
        public event CellValidationErrorEventHandler ValidationError;
        internal void RaiseValidationError(CellValidationErrorEventArgs e) => ValidationError?.Invoke(this, e);
        public override object Clone()
        {
            var c = (Cell)base.Clone();
            // A template cell's edit handlers go with the cells made from it.
            c.ParentRow = null; c.ValueChanged = null; c.DragDrop = null; c.DragOver = null;
            c.IsBeingEdited = false;
            return c;
        }
        public override string ToString() => GetDisplayText();
    }

    public class DataCell : Cell
    {
        public DataCell() { }
        public DataCell(Column parentColumn) : base(parentColumn) { }
        public new DataRow ParentRow => (DataRow)base.ParentRow;
    }
    public class ValueCell : Cell
    {
        public ValueCell() { }
        public ValueCell(Column parentColumn) : base(parentColumn) { }
    }
    public class InsertionCell : Cell
    {
        public InsertionCell() { }
        public InsertionCell(Column parentColumn) : base(parentColumn) { }
    }
    /// <summary>A column header cell: shows the column's title and sorts it when clicked.</summary>
    public class ColumnManagerCell : Cell
    {
        public ColumnManagerCell() { }
        public ColumnManagerCell(Column parentColumn) : base(parentColumn) { }
        public override string GetDisplayText() => ParentColumn?.Title ?? FieldName ?? "";
        public override object Value { get => ParentColumn?.Title; set { if (ParentColumn != null) ParentColumn.Title = value as string; } }
    }
    public class SummaryCell : Cell
    {
        public SummaryCell() { }
        public SummaryCell(Column parentColumn) : base(parentColumn) { }
        public string StatFieldName { get; set; }
        public string TitleFormat { get; set; }
    }

    /// <summary>Base of all rows.</summary>
    public abstract class Row : VisualGridElement
    {
        private int m_height = -1;
        public int Height { get => m_height < 0 ? Font.Height + 6 : m_height; set { m_height = value; Redraw(); HeightChanged?.Invoke(this, EventArgs.Empty); } }
        public RowSelector RowSelector { get; } = new RowSelector();
        public Group ParentGroup { get; internal set; }
        public virtual int Index => -1;
        public bool IsSelected
        {
            get => GridControl?.SelectedRows.Contains(this) ?? false;
            set { var g = GridControl; if (g == null) return; if (value) g.SelectedRows.Add(this); else g.SelectedRows.Remove(this); }
        }
        public bool IsCurrent => GridControl?.CurrentRow == this;
        public AutoHeightMode AutoHeightMode { get; set; }
        /// <summary>Bounds of a fitted height (0: none).</summary>
        public int MinHeight { get; set; }
        public int MaxHeight { get; set; }
        internal int Bound(int h) => Math.Max(MinHeight, MaxHeight > 0 ? Math.Min(MaxHeight, h) : h);
        /// <summary>The height that shows the row's content in full.</summary>
        public virtual int GetFittedHeight(AutoHeightMode mode) => mode == AutoHeightMode.None ? Height : Bound(Font.Height + 6);
        public event EventHandler HeightChanged;
        public override void BringIntoView() { var g = GridControl; if (g != null) g.FirstVisibleRow = this; }
        internal virtual ColumnList OwnerColumns => ParentGrid?.Columns ?? m_grid?.Columns;
        public virtual void Remove()
        {
            var g = GridControl;
            g?.FixedHeaderRows.Remove(this); g?.FixedFooterRows.Remove(this); g?.HeaderRows.Remove(this); g?.FooterRows.Remove(this);
        }
        public override object Clone() { var r = (Row)base.Clone(); r.HeightChanged = null; return r; }
    }

    /// <summary>A blank row that spaces a detail grid from its neighbours.</summary>
    public class Margin : Row
    {
    }

    public class RowSelector : VisualGridElement
    {
        public int Width { get; set; } = 20;
        /// <summary>Indexes in the grid's image list of the glyph shown for each row state (-1: none).</summary>
        public int CurrentImageIndex { get; set; } = -1;
        public int DefaultImageIndex { get; set; } = -1;
        public int EditImageIndex { get; set; } = -1;
        public int ErrorImageIndex { get; set; } = -1;
        public int InsertImageIndex { get; set; } = -1;
        public int SelectedImageIndex { get; set; } = -1;
    }

    /// <summary>A row made of cells, one a column.</summary>
    public abstract class CellRow : Row
    {
        public CellRow() { Cells = new CellList(this); }
        public CellList Cells { get; private set; }
        /// <summary>The tallest fitted height of the row's visible cells.</summary>
        public override int GetFittedHeight(AutoHeightMode mode)
        {
            if (mode == AutoHeightMode.None) return Height;
            int h = 0;
            foreach (Cell c in Cells) if (c.Visible && (c.ParentColumn?.Visible ?? true)) h = Math.Max(h, c.GetFittedHeight(mode));
            return h > 0 ? Bound(h) : base.GetFittedHeight(mode);
        }
        internal virtual void OnCellValueChanged(Cell cell) { }

        // The cells' values when the row's edit began (null: not being edited).
        private Dictionary<Cell, object> m_original;
        /// <summary>Whether the row is being edited: from a cell's EnterEdit (or BeginEdit) until EndEdit or CancelEdit.</summary>
        public virtual bool IsBeingEdited => m_original != null;
        public virtual void BeginEdit()
        {
            if (m_original != null) return;
            m_original = new Dictionary<Cell, object>();
            foreach (Cell c in Cells) m_original[c] = c.Value;
            EditBegun?.Invoke(this, EventArgs.Empty);
        }
        internal virtual void OnCellEnteringEdit(Cell cell) => BeginEdit();
        /// <summary>
        /// Ends the row's edit: its cells leave their edits, EndingEdit may refuse, then the row's
        /// values are committed and EditEnded is raised. A refusal throws GridValidationException.
        /// </summary>
        public virtual void EndEdit()
        {
            if (!IsBeingEdited) return;
            ValidateEdit();
            m_original = null;
            OnEditCommitted();
            RaiseEditEnded();
        }
        /// <summary>What the row does with its committed values (an insertion row inserts them).</summary>
        internal virtual void OnEditCommitted() { }
        /// <summary>Leaves the cells' edits and puts back the values the row had when its edit began.</summary>
        public virtual void CancelEdit()
        {
            foreach (Cell c in Cells) if (c.IsBeingEdited) c.LeaveEdit(false);
            var original = m_original;
            if (original == null) return;
            m_original = null;
            foreach (var kv in original) kv.Key.Value = kv.Value;
            EditCanceled?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Commits the cells that are still being edited and asks the EndingEdit handlers. A cell that
        /// stays in edit, or a refusal, throws GridValidationException; a refusal first raises
        /// ValidationError, whose CancelEdit (the default) cancels the row's edit.
        /// </summary>
        internal void ValidateEdit()
        {
            GridControl?.CommitCellEditOf(this);
            foreach (Cell c in Cells)
                if (c.IsBeingEdited && !c.SetPendingValue(new LeavingEditEventArgs(c, c.Value, true)))
                    throw new GridValidationException("A cell of the row is still being edited with a refused value.");
            var ending = new CancelEventArgs();
            EndingEdit?.Invoke(this, ending);
            if (!ending.Cancel) return;
            var ex = new GridValidationException("The row's values were refused.");
            var e = new RowValidationErrorEventArgs(this, ex);
            ValidationError?.Invoke(this, e);
            if (e.CancelEdit) CancelEdit(); else BeginEdit();
            throw ex;
        }
        internal void RaiseEditEnded() => EditEnded?.Invoke(this, EventArgs.Empty);
        public event EventHandler EditBegun;
        public event CancelEventHandler EndingEdit;
        public event EventHandler EditEnded;
        public event EventHandler EditCanceled;
        public event RowValidationErrorEventHandler ValidationError;
        /// <summary>The row's error text (shown on its row selector).</summary>
        public string ErrorDescription { get; set; }
        public void ResetErrorDescription() { ErrorDescription = null; }
        internal virtual Cell CreateCell(Column column) => new DataCell(column);
        /// <summary>Gives the row a cell for each column that has none.</summary>
        internal void SyncCells(ColumnList columns)
        {
            if (columns == null) return;
            foreach (Column c in columns)
                if (Cells[c.FieldName] == null) Cells.Add(CreateCell(c));
        }
        public override object Clone()
        {
            var r = (CellRow)base.Clone();
            // A template's edit handlers (EndingEdit, ValidationError, EditEnded …) go with the rows made from it.
            r.m_original = null;
            r.Cells = new CellList(r);
            foreach (Cell c in Cells) r.Cells.Add((Cell)c.Clone());
            return r;
        }
    }

    /// <summary>A row of a data source item (or added in code).</summary>
    public class DataRow : CellRow
    {
        internal object m_source;
        private bool m_editing;
        internal DetailGridList m_details;
        public DataRow() { }
        public object SourceObject => m_source;
        public int SourceIndex { get; internal set; } = -1;
        public override int Index => Owner?.DataRows.IndexOf(this) ?? -1;
        internal IGridOwner Owner => (IGridOwner)ParentGrid ?? GridControl;
        public DetailGridList DetailGrids => m_details ?? (m_details = new DetailGridList());
        public bool AllowDrop { get; set; }
        public override bool IsBeingEdited => m_editing;
        public bool IsDirty { get; private set; }
        public override void BeginEdit() { m_editing = true; }
        // A data row's cells commit one by one (the row's edit is begun in code).
        internal override void OnCellEnteringEdit(Cell cell) { }
        public override void EndEdit()
        {
            ValidateEdit();
            m_editing = false;
            if (IsDirty) { IsDirty = false; Owner?.Data.WriteBack(this); }
            Owner?.Data.OnRowEdited(this);
        }
        public override void CancelEdit()
        {
            foreach (Cell c in Cells) if (c.IsBeingEdited) c.LeaveEdit(false);
            m_editing = false; IsDirty = false; Owner?.Data.Reload(this);
        }
        public override void Remove() { Owner?.Data.RemoveRow(this); }
        public bool Expanded { get; set; }
        internal override Cell CreateCell(Column column) => new DataCell(column);
        internal override void OnCellValueChanged(Cell cell)
        {
            // Raised for every change, a fill from the data source included; the sender is the row.
            CellValueChanged?.Invoke(this, EventArgs.Empty);
            if (Owner == null || Owner.Data.Filling) return;
            IsDirty = true;
            // A refused value leaves the row as ValidateEdit's handlers chose (cancelled, or in edit).
            if (!m_editing) { try { EndEdit(); } catch (GridValidationException) { } }
        }
        /// <summary>A cell of the row changed value; a template's handlers go with the rows made from it.</summary>
        public event EventHandler CellValueChanged;
        public override object Clone()
        {
            var r = (DataRow)base.Clone();
            r.m_source = null; r.m_details = null; r.SourceIndex = -1; r.m_editing = false;
            return r;
        }
    }

    public class ValueRow : CellRow { internal override Cell CreateCell(Column column) => new ValueCell(column); }
    /// <summary>The row where new data rows are typed: ending its edit adds a data row with its values, then it is blank again.</summary>
    public class InsertionRow : CellRow
    {
        internal override Cell CreateCell(Column column) => new InsertionCell(column);
        internal override void OnEditCommitted()
        {
            var owner = (IGridOwner)ParentGrid ?? GridControl;
            if (owner == null) return;
            var row = owner.DataRows.AddNew();
            foreach (Cell c in Cells)
            {
                var target = c.FieldName == null ? null : row.Cells[c.FieldName];
                if (target != null) target.Value = c.Value;
            }
            row.EndEdit();
            foreach (Cell c in Cells) c.Value = null;
        }
    }
    public class SummaryRow : CellRow
    {
        public string TitleFormat { get; set; }
        internal override Cell CreateCell(Column column) => new SummaryCell(column);
    }

    /// <summary>The row of column headers.</summary>
    public class ColumnManagerRow : CellRow
    {
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowColumnResize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowCellNavigation { get; set; } = true;
        /// <summary>Whether the row is indented like the data rows under their group margins.</summary>
        public bool Indented { get; set; }
        internal override Cell CreateCell(Column column) => new ColumnManagerCell(column);
    }

    /// <summary>The row where columns are dropped to group by them.</summary>
    public class GroupByRow : Row
    {
        public string NoGroupText { get; set; }
        public int CellSpacing { get; set; }
        /// <summary>Font of the column cells dropped on the row (the row's own when null).</summary>
        public Font CellFont { get => m_cellFont ?? Font; set { m_cellFont = value; Redraw(); } }
        private Font m_cellFont;
    }

    /// <summary>A text row (title, note).</summary>
    public class TextRow : Row
    {
        public TextRow() { }
        public TextRow(string text) { Text = text; }
        public string Text { get; set; }
    }

    /// <summary>The header row of a group: shows the group's title.</summary>
    public class GroupManagerRow : Row
    {
        public string TitleFormat { get; set; } = "%GroupTitle%";
        public string Text => ParentGroup == null ? "" : (TitleFormat ?? "%GroupTitle%")
            .Replace("%GroupTitle%", ParentGroup.Title ?? "").Replace("%GroupKey%", Convert.ToString(ParentGroup.Key))
            .Replace("%DataRowCount%", ParentGroup.GetSortedDataRows(false).Count.ToString());
    }

    public class GroupMargin : VisualGridElement { public int Width { get; set; } = 16; }
    public class RowSelectorPane : GroupMargin
    {
        public RowSelectorPane() { Width = 20; }
        public bool AllowRowResize { get; set; } = true;
        /// <summary>Image indexes the rows' selectors start from.</summary>
        public int CurrentImageIndex { get; set; } = -1;
        public int DefaultImageIndex { get; set; } = -1;
        public int EditImageIndex { get; set; } = -1;
        public int ErrorImageIndex { get; set; } = -1;
        public int InsertImageIndex { get; set; } = -1;
        public int SelectedImageIndex { get; set; } = -1;
    }
    public class FixedColumnSplitter : VisualGridElement { public int Width { get; set; } = 4; }
    public class ScrollBarStyle { }
}
