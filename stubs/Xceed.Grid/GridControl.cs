// Stand-in for Xceed Grid for .NET (Xceed.Grid.GridControl): a Control that holds columns,
// header/footer rows, data rows (bound or added in code), groups and selection; it draws the
// header titles and the cells' text (or a cell viewer's drawing), scrolls, selects rows on
// click, sorts on a header click and edits a cell in a text box (or the column's editor).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    /// <summary>The way GridControl.Scroll moves the view.</summary>
    public enum ScrollDirection { Left }

    public class GridControl : Control, ISupportInitialize, IGridOwner
    {
        private readonly GridData m_data;
        private readonly VScrollBar m_vscroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private readonly List<(Rectangle rect, VisualGridElement element)> m_layout = new List<(Rectangle, VisualGridElement)>();
        private Row m_currentRow;
        private Cell m_currentCell;
        private Control m_editor;
        private Cell m_editCell;
        private VisualGridElement m_hover;
        internal bool Initializing;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            m_data = new GridData(this);
            Columns = new ColumnList(this); DataRows = new DataRowList(this);
            FixedHeaderRows = new RowList(this); FixedFooterRows = new RowList(this);
            HeaderRows = new RowList(this); FooterRows = new RowList(this);
            GroupTemplates = new GroupList(this); DetailGridTemplates = new DetailGridList(this);
            SortedColumns = new SortedColumnList(this); SelectedRows = new SelectedRowList(this);
            BackColor = SystemColors.Window;
            m_vscroll.Scroll += (s, e) => Invalidate();
            m_vscroll.ValueChanged += (s, e) => FirstVisibleRowChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(m_vscroll);
        }

        GridControl IGridOwner.Grid => this;
        GridData IGridOwner.Data => m_data;
        public ColumnList Columns { get; }
        public DataRowList DataRows { get; }
        public RowList FixedHeaderRows { get; }
        public RowList FixedFooterRows { get; }
        public RowList HeaderRows { get; }
        public RowList FooterRows { get; }
        public GroupList GroupTemplates { get; }
        public ReadOnlyGroupList Groups => m_data.Groups;
        public DetailGridList DetailGridTemplates { get; }
        public SortedColumnList SortedColumns { get; }
        public SelectedRowList SelectedRows { get; }
        public DataRow DataRowTemplate { get => m_data.Template; set { m_data.Template = value; if (value != null) { value.m_grid = this; value.SyncCells(Columns); } } }
        public object DataSource { get => m_data.DataSource; set { m_data.DataSource = value; m_data.Bind(); Invalidate(); DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public string DataMember { get => m_data.DataMember; set { m_data.DataMember = value; if (m_data.DataSource != null) m_data.Bind(); DataMemberChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler DataSourceChanged;
        public event EventHandler DataMemberChanged;
        public bool ReadOnly { get; set; }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.MultiExtended;
        public GridScrollBars ScrollBars { get; set; } = GridScrollBars.Both;
        public bool SingleClickEdit { get; set; }
        public bool AllowCellNavigation { get; set; } = true;
        public bool AllowDrop2 { get; set; }
        public Xceed.UI.UIStyle UIStyle { get; set; }
        public object Theme { get; set; }
        public bool OverrideUIStyle { get; set; }
        public Color GridLineColor { get; set; } = SystemColors.ControlLight;
        public GridLineStyle GridLineStyle { get; set; } = GridLineStyle.Solid;
        public int GridLineWidth { get; set; } = 1;
        public FixedColumnSplitter FixedColumnSplitter { get; } = new FixedColumnSplitter();
        public RowSelectorPane RowSelectorPane { get; } = new RowSelectorPane { Visible = false };
        public GroupMargin GroupMargin { get; } = new GroupMargin();
        public GroupMargin SideMargin { get; } = new GroupMargin();
        /// <summary>Whether lines join the detail grids to their parent rows.</summary>
        public bool ShowTreeLines { get; set; } = true;
        public VisualGridElementStyle SelectionVisualStyle { get; set; } = new VisualGridElementStyle();
        public VisualGridElementStyle InactiveSelectionVisualStyle { get; set; } = new VisualGridElementStyle();
        public VisualGridElementStyle ErrorVisualStyle { get; set; } = new VisualGridElementStyle();
        public VisualGridElementStyle HighlightVisualStyle { get; set; } = new VisualGridElementStyle();
        /// <summary>Colours of selected rows (empty: the system's highlight; Transparent: the row's own).</summary>
        public Color SelectionBackColor { get => SelectionVisualStyle.BackColor; set { SelectionVisualStyle.BackColor = value; Invalidate(); } }
        public Color SelectionForeColor { get => SelectionVisualStyle.ForeColor; set { SelectionVisualStyle.ForeColor = value; Invalidate(); } }
        public Color InactiveSelectionBackColor { get => InactiveSelectionVisualStyle.BackColor; set { InactiveSelectionVisualStyle.BackColor = value; Invalidate(); } }
        public ImageStyle BackgroundImageStyle { get; set; }
        public ContentAlignment BackgroundImageAlignment { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public BorderStyle BorderStyle { get => m_border; set { m_border = value; UpdateStyles(); Invalidate(); } }
        private BorderStyle m_border;
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                if (m_border == BorderStyle.FixedSingle) cp.Style |= 0x00800000; // WS_BORDER
                else if (m_border == BorderStyle.Fixed3D) cp.ExStyle |= 0x00000200; // WS_EX_CLIENTEDGE
                return cp;
            }
        }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
        public bool DetailGridsExpandedByDefault { get; set; }
        /// <summary>Whether a column change in one detail grid goes to the other detail grids of its template.
        /// The stand-in's detail grids each keep their own columns, as with false.</summary>
        public bool SynchronizeDetailGrids { get; set; } = true;
        /// <summary>The grid's caption, printed above its columns.</summary>
        public string Title { get; set; }
        public bool ShowDetailGridsInline { get; set; }
        public int RowCount => DataRows.Count;
        public int ColumnCount => Columns.Count;
        public StyleSheet StyleSheet { get; private set; }

        public Row CurrentRow
        {
            get => m_currentRow;
            set
            {
                if (m_currentRow == value) return;
                // Leaving a row ends its edit (an insertion row inserts); a refused edit keeps the row current.
                if (m_currentRow is CellRow editing && editing.IsBeingEdited && editing.GridControl == this)
                {
                    try { editing.EndEdit(); } catch (GridValidationException) { return; }
                }
                m_currentRow = value; Invalidate(); CurrentRowChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public Cell CurrentCell
        {
            get => m_currentCell;
            set
            {
                if (m_currentCell == value) return;
                m_currentCell = value;
                if (value?.ParentRow != null) CurrentRow = value.ParentRow;
                Invalidate(); CurrentCellChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public Column CurrentColumn
        {
            get => m_currentCell?.ParentColumn;
            // the current row's cell of that column becomes the current cell
            set { if ((m_currentRow as CellRow)?.Cells[value] is Cell cell) CurrentCell = cell; }
        }
        public Column FirstVisibleColumn { get => Columns.Displayed.FirstOrDefault(); set { } }
        public Row FirstVisibleRow
        {
            get { var rows = BodyRows().ToList(); int i = m_vscroll.Visible ? m_vscroll.Value : 0; return i < rows.Count ? rows[i] : null; }
            set { var i = BodyRows().ToList().IndexOf(value); if (i >= 0 && m_vscroll.Visible) m_vscroll.Value = Math.Min(i, m_vscroll.Maximum); Invalidate(); }
        }

        public event ColumnAddedEventHandler ColumnAdded;
        public event GroupAddedEventHandler GroupAdded;
        public event QueryGroupKeysEventHandler QueryGroupKeys;
        public event EventHandler SelectedRowsChanged;
        public event EventHandler CurrentRowChanged;
        public event EventHandler CurrentCellChanged;
        public event EventHandler DataRowsChanged;
        public event EventHandler GroupingUpdated;
        public event EventHandler FirstVisibleColumnChanged;
        public event InitializingDetailGridEventHandler InitializingDetailGrid;
        public event EnteringEditEventHandler EnteringEdit;
        public event CellValidationErrorEventHandler ValidationError;

        public void BeginInit() { Initializing = true; }
        public void EndInit() { Initializing = false; if (m_data.DataSource != null) m_data.Bind(); Invalidate(); }
        public void UpdateGrouping() { m_data.Regroup(); GroupingUpdated?.Invoke(this, EventArgs.Empty); }
        public void UpdateDetailGrids() { foreach (DataRow r in DataRows) foreach (DetailGrid d in r.DetailGrids) d.Rebind(); Invalidate(); }
        public void ApplyStyleSheet(StyleSheet styleSheet) { StyleSheet = styleSheet; Invalidate(); }
        public void ClearSelection() => SelectedRows.Clear();
        /// <summary>Scrolls the view one way. The stand-in lays every column from the left edge (it has no
        /// horizontal scrolling), so scrolling left leaves the view where it is and redraws it.</summary>
        public void Scroll(ScrollDirection direction) { Invalidate(); }
        public void SetGroupByRowVisibility(bool visible) { foreach (Row r in FixedHeaderRows) if (r is GroupByRow) r.Visible = visible; }

        /// <summary>The element (cell, row, header cell) drawn at a point of the control.</summary>
        public VisualGridElement GetVisualGridElementAtPoint(Point point)
        {
            foreach (var (rect, el) in m_layout) if (el is Cell && rect.Contains(point)) return el;
            foreach (var (rect, el) in m_layout) if (rect.Contains(point)) return el;
            return null;
        }

        internal void RaiseColumnAdded(Column c) => ColumnAdded?.Invoke(this, new ColumnAddedEventArgs(c));
        internal void RaiseGroupAdded(Group g, DataRow first) => GroupAdded?.Invoke(this, new GroupAddedEventArgs(g, first));
        internal void RaiseQueryGroupKeys(QueryGroupKeysEventArgs e) => QueryGroupKeys?.Invoke(this, e);
        internal void RaiseInitializingDetailGrid(DetailGrid d) => InitializingDetailGrid?.Invoke(this, new InitializingDetailGridEventArgs(d));
        internal void RaiseEnteringEdit(EnteringEditEventArgs e) => EnteringEdit?.Invoke(this, e);
        internal void RaiseValidationError(CellValidationErrorEventArgs e) => ValidationError?.Invoke(this, e);
        /// <summary>Commits the editor open over a cell of the row, if any.</summary>
        internal void CommitCellEditOf(CellRow row) { if (m_editCell != null && m_editCell.ParentRow == row) CommitEdit(); }
        internal void OnSelectionChanged() { Invalidate(); SelectedRowsChanged?.Invoke(this, EventArgs.Empty); }
        internal void OnDataRowsChanged()
        {
            if (m_currentRow is DataRow dr && !DataRows.Contains(dr)) { m_currentRow = null; m_currentCell = null; }
            Invalidate(); DataRowsChanged?.Invoke(this, EventArgs.Empty);
        }
        void IGridOwner.OnSortChanged(Column c) => OnSortChanged(c);
        internal void OnSortChanged(Column c)
        {
            if (c.SortDirection == SortDirection.None) SortedColumns.m_items.Remove(c);
            else if (!SortedColumns.Contains(c)) SortedColumns.m_items.Add(c);
            m_data.Resort(); Invalidate();
            Sorted?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>The rows were put in a new order (a column's sort changed).</summary>
        public event EventHandler Sorted;
        public event EventHandler FirstVisibleRowChanged;
        /// <summary>Raised for each row made from the data source, before it is shown.</summary>
        public event AddingDataRowEventHandler AddingDataRow;
        internal void RaiseAddingDataRow(DataRow row) => AddingDataRow?.Invoke(this, new AddingDataRowEventArgs(row));
        /// <summary>Sets the data source and member together and binds once.</summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            m_data.DataMember = dataMember;
            DataSource = dataSource;
            DataMemberChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>The data rows in display order; recursive takes the rows of every group.</summary>
        public ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            if (Groups.Count == 0) return new ReadOnlyDataRowList(DataRows.Cast<DataRow>());
            return new ReadOnlyDataRowList(recursive ? Groups.Cast<Group>().SelectMany(g => g.GetSortedDataRows(true)) : Enumerable.Empty<DataRow>());
        }
        void IGridOwner.OnColumnAdded(Column c)
        {
            m_data.Template?.SyncCells(Columns);
            foreach (var list in new[] { FixedHeaderRows, HeaderRows, FixedFooterRows, FooterRows })
                foreach (Row r in list) (r as CellRow)?.SyncCells(Columns);
            foreach (DataRow r in DataRows) r.SyncCells(Columns);
            if (c.SortDirection != SortDirection.None && !SortedColumns.Contains(c)) SortedColumns.m_items.Add(c);
            RaiseColumnAdded(c);
            Invalidate();
        }
        void IGridOwner.OnColumnRemoved(Column c)
        {
            SortedColumns.m_items.Remove(c);
            foreach (DataRow r in DataRows) { var cell = r.Cells[c]; if (cell != null) r.Cells.Remove(cell); }
            Invalidate();
        }

        /// <summary>The rows below the fixed headers, in display order (groups flattened).</summary>
        internal IEnumerable<Row> BodyRows()
        {
            foreach (Row r in HeaderRows) if (r.Visible) yield return r;
            if (Groups.Count == 0) { foreach (var r in RowsWithDetails(DataRows)) yield return r; }
            else foreach (Group g in Groups) foreach (var r in GroupRows(g)) yield return r;
            foreach (Row r in FooterRows) if (r.Visible) yield return r;
        }
        private IEnumerable<Row> GroupRows(Group g)
        {
            var header = g.HeaderRows.Count > 0 ? g.HeaderRows.Cast<Row>() : new Row[] { new GroupManagerRow { ParentGroup = g, m_grid = this } };
            foreach (var r in header) if (r.Visible) { r.ParentGroup = g; yield return r; }
            if (g.Collapsed) yield break;
            foreach (Group sub in g.Groups) foreach (var r in GroupRows(sub)) yield return r;
            foreach (var r in RowsWithDetails(g.GetSortedDataRows(false))) yield return r;
        }
        private IEnumerable<Row> RowsWithDetails(IEnumerable<DataRow> rows)
        {
            foreach (var r in rows)
            {
                if (!r.Visible) continue;
                yield return r;
                if (r.m_details == null) continue;
                foreach (DetailGrid d in r.DetailGrids)
                    if (!d.Collapsed) foreach (DataRow dr in d.DataRows) if (dr.Visible) yield return dr;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            m_layout.Clear();
            var g = e.Graphics;
            int width = ClientSize.Width - (m_vscroll.Visible ? m_vscroll.Width : 0);
            int y = 0;
            var cols = Columns.Displayed.ToList();
            foreach (Row r in FixedHeaderRows) if (r.Visible) y = PaintRow(g, r, cols, y, width);
            int footerHeight = FixedFooterRows.Cast<Row>().Where(r => r.Visible).Sum(r => r.Height);
            var body = BodyRows().ToList();
            int avail = ClientSize.Height - y - footerHeight;
            int fit = 0, h = 0;
            for (int i = body.Count - 1; i >= 0 && h + body[i].Height <= avail; i--) { h += body[i].Height; fit++; }
            bool scroll = fit < body.Count && (ScrollBars & GridScrollBars.Vertical) != 0;
            if (scroll != m_vscroll.Visible) { m_vscroll.Visible = scroll; }
            if (scroll) { m_vscroll.Maximum = body.Count - 1; m_vscroll.LargeChange = Math.Max(1, fit); }
            int first = scroll ? Math.Min(m_vscroll.Value, body.Count - 1) : 0;
            var clip = g.Clip; g.SetClip(new Rectangle(0, y, width, Math.Max(0, avail)));
            for (int i = Math.Max(0, first); i < body.Count && y < ClientSize.Height - footerHeight; i++) y = PaintRow(g, body[i], cols, y, width);
            g.Clip = clip;
            y = ClientSize.Height - footerHeight;
            foreach (Row r in FixedFooterRows) if (r.Visible) y = PaintRow(g, r, cols, y, width);
        }

        private int PaintRow(Graphics g, Row row, List<Column> cols, int y, int width)
        {
            int h = row.Height;
            var rowRect = new Rectangle(0, y, width, h);
            m_layout.Add((rowRect, row));
            if (row is CellRow cr && !(row is GroupManagerRow))
            {
                int x = 0;
                bool selected = SelectedRows.Contains(row);
                int indent = row is DataRow d && d.ParentGrid != null ? 16 : 0;
                x += indent;
                foreach (var col in cols)
                {
                    var cell = cr.Cells[col];
                    var rect = new Rectangle(x, y, col.Width, h);
                    x += col.Width;
                    if (cell == null || !cell.Visible) continue;
                    cell.DisplayRectangle = rect;
                    m_layout.Add((rect, cell));
                    PaintCell(g, cell, rect, selected, row is ColumnManagerRow);
                }
            }
            else
            {
                string text = row is GroupManagerRow gm ? gm.Text : row is TextRow tr ? tr.Text : row is GroupByRow gb ? (SortedColumns.Count == 0 && GroupTemplates.Count == 0 ? gb.NoGroupText : string.Join(" ", GroupTemplates.Cast<Group>().Select(x => Columns[x.GroupBy]?.Title ?? x.GroupBy))) : null;
                using (var b = new SolidBrush(row.BackColor.IsEmpty ? SystemColors.Control : row.BackColor)) g.FillRectangle(b, rowRect);
                int indent = row.ParentGroup == null ? 0 : row.ParentGroup.Level * 12;
                if (row is GroupManagerRow && row.ParentGroup != null)
                    TextRenderer.DrawText(g, row.ParentGroup.Collapsed ? "+" : "-", row.Font, new Rectangle(indent, y, 12, h), SystemColors.ControlText);
                TextRenderer.DrawText(g, text ?? "", row.Font, new Rectangle(indent + 14, y, width - indent - 14, h), row.ForeColor.IsEmpty ? SystemColors.ControlText : row.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            return y + h;
        }

        private void PaintCell(Graphics g, Cell cell, Rectangle rect, bool selected, bool header)
        {
            var style = cell.GetDisplayVisualStyle(selected ? VisualGridElementState.Selected : VisualGridElementState.Normal);
            var back = style.BackColor.IsEmpty ? (header ? SystemColors.Control : BackColor) : style.BackColor;
            var sheet = selected ? null : StyleSheet?.StyleFor(cell.ParentRow);
            if (sheet != null && cell.IsBackColorAmbient && !sheet.BackColor.IsEmpty) back = sheet.BackColor;
            var fore = sheet != null && cell.IsForeColorAmbient && !sheet.ForeColor.IsEmpty ? sheet.ForeColor : style.ForeColor;
            var font = sheet?.Font != null && cell.IsFontAmbient ? sheet.Font : cell.Font;
            using (var b = new SolidBrush(back)) g.FillRectangle(b, rect);
            using (var p = new Pen(GridLineColor)) g.DrawRectangle(p, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            var args = new GridPaintEventArgs(g, new Rectangle(Point.Empty, rect.Size), rect, rect, cell);
            if (cell.RaisePaint(args)) return;
            var viewer = header ? null : cell.CellViewer ?? cell.ParentColumn?.CellViewer ?? (cell.CellViewerManager ?? cell.ParentColumn?.CellViewerManager) as ICellViewer;
            if (viewer != null)
            {
                var state = g.Save();
                g.TranslateTransform(rect.X, rect.Y);
                g.IntersectClip(new Rectangle(Point.Empty, rect.Size));
                var local = new GridPaintEventArgs(g, new Rectangle(Point.Empty, rect.Size), rect, rect, cell);
                bool done = viewer.PaintCellValue(local, cell);
                g.Restore(state);
                if (done) return;
            }
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            switch (cell.HorizontalAlignment != HorizontalAlignment.Default ? cell.HorizontalAlignment : cell.ParentColumn?.HorizontalAlignment ?? HorizontalAlignment.Default)
            {
                case HorizontalAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HorizontalAlignment.Right: flags |= TextFormatFlags.Right; break;
            }
            var text = header ? (cell.ParentColumn?.Title ?? cell.FieldName) + SortMark(cell.ParentColumn) : cell.GetDisplayText();
            TextRenderer.DrawText(g, text, font, Rectangle.Inflate(rect, -2, 0), fore, flags);
        }
        private static string SortMark(Column c) => c == null ? "" : c.SortDirection == SortDirection.Ascending ? " \u25B2" : c.SortDirection == SortDirection.Descending ? " \u25BC" : "";

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            CommitEdit();
            var el = GetVisualGridElementAtPoint(e.Location);
            el?.RaiseMouseDown(e);
            if (el is ColumnManagerCell hc && hc.ParentColumn != null && hc.ParentColumn.CanBeSorted
                && (!(hc.ParentRow is ColumnManagerRow cmr) || cmr.AllowSort) && e.Button == MouseButtons.Left)
            {
                var col = hc.ParentColumn;
                var dir = col.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
                if ((ModifierKeys & Keys.Shift) == 0) foreach (var other in SortedColumns.ToArray()) if (other != col) { other.SortDirection = SortDirection.None; }
                col.SortDirection = dir;
                return;
            }
            if (el is GroupManagerRow gm && gm.ParentGroup != null) { gm.ParentGroup.Collapsed = !gm.ParentGroup.Collapsed; return; }
            var cell = el as Cell;
            var row = cell?.ParentRow ?? el as Row;
            if (row is DataRow && row.CanBeCurrent)
            {
                if (SelectionMode != SelectionMode.None)
                {
                    bool multi = SelectionMode == SelectionMode.MultiExtended || SelectionMode == SelectionMode.MultiSimple;
                    if (multi && (ModifierKeys & Keys.Control) != 0) { if (SelectedRows.Contains(row)) SelectedRows.Remove(row); else SelectedRows.Add(row); }
                    else { SelectedRows.m_items.Clear(); SelectedRows.Add(row); }
                }
                CurrentRow = row;
                if (cell != null) CurrentCell = cell;
                if (cell != null && SingleClickEdit && e.Button == MouseButtons.Left) BeginCellEdit(cell);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); GetVisualGridElementAtPoint(e.Location)?.RaiseMouseUp(e); }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var el = GetVisualGridElementAtPoint(e.Location);
            el?.RaiseClick();
            if (el is Cell c) c.ParentRow?.RaiseClick();
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var el = GetVisualGridElementAtPoint(e.Location);
            el?.RaiseDoubleClick();
            if (el is Cell c) { c.ParentRow?.RaiseDoubleClick(); if (c.ParentRow is DataRow) BeginCellEdit(c); }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var el = GetVisualGridElementAtPoint(e.Location);
            if (el != m_hover) { m_hover?.RaiseMouseLeave(); m_hover = el; el?.RaiseMouseEnter(); }
            el?.RaiseMouseMove(e);
        }
        /// <summary>Hands a drag over or a drop to the cell under the pointer when that cell takes drops.</summary>
        private Cell DropCellAt(DragEventArgs e) => GetVisualGridElementAtPoint(PointToClient(new Point(e.X, e.Y))) is Cell c && c.AllowDrop ? c : null;
        protected override void OnDragOver(DragEventArgs e) { base.OnDragOver(e); DropCellAt(e)?.RaiseDragOver(e); }
        protected override void OnDragDrop(DragEventArgs e) { base.OnDragDrop(e); DropCellAt(e)?.RaiseDragDrop(e); }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!m_vscroll.Visible) return;
            m_vscroll.Value = Math.Max(0, Math.Min(m_vscroll.Maximum - m_vscroll.LargeChange + 1, m_vscroll.Value - Math.Sign(e.Delta) * 3));
            Invalidate();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            m_currentCell?.RaiseKeyDown(e);
            var rows = DataRows.Where(r => r.Visible).ToList();
            int i = m_currentRow is DataRow d ? rows.IndexOf(d) : -1;
            if (e.KeyCode == Keys.Down && i + 1 < rows.Count) MoveTo(rows[i + 1]);
            else if (e.KeyCode == Keys.Up && i > 0) MoveTo(rows[i - 1]);
            else if ((e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) && m_currentCell != null) BeginCellEdit(m_currentCell);
        }
        private void MoveTo(DataRow row)
        {
            SelectedRows.m_items.Clear(); SelectedRows.Add(row);
            CurrentCell = m_currentCell == null ? row.Cells.FirstOrDefault() : row.Cells[m_currentCell.ParentColumn] ?? row.Cells.FirstOrDefault();
            CurrentRow = row;
        }

        /// <summary>Puts the cell's editor (its ICellEditor's control, or a text box) over the cell.</summary>
        internal void BeginCellEdit(Cell cell)
        {
            if (cell.ReadOnly || ReadOnly || cell.DisplayRectangle.IsEmpty) return;
            CommitEdit();
            cell.EnterEdit();
            if (!cell.IsBeingEdited) return;
            var editor = cell.CellEditor ?? cell.ParentColumn?.CellEditor ?? (cell.CellEditorManager ?? cell.ParentColumn?.CellEditorManager) as ICellEditor;
            Control ctl;
            if (editor != null) { ctl = editor.Control; editor.SetControlValue(cell.Value, cell.FormatProvider); editor.ActivateControl(cell); }
            else
            {
                var tb = new TextBox { Text = cell.GetDisplayText(), BorderStyle = BorderStyle.None };
                tb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CommitEdit(); else if (e.KeyCode == Keys.Escape) CancelCellEdit(); };
                ctl = tb;
            }
            ctl.Bounds = cell.DisplayRectangle;
            ctl.Tag = editor;
            m_editor = ctl; m_editCell = cell;
            if (ctl.Parent != this) Controls.Add(ctl);
            ctl.Visible = true; ctl.BringToFront(); ctl.Focus();
            ctl.Leave += OnEditorLeave;
        }
        private void OnEditorLeave(object sender, EventArgs e) => CommitEdit();
        private void CommitEdit() => EndCellEdit(true);
        private void CancelCellEdit() => EndCellEdit(false);
        private void EndCellEdit(bool commit)
        {
            var ctl = m_editor; var cell = m_editCell;
            if (ctl == null) return;
            m_editor = null; m_editCell = null;
            ctl.Leave -= OnEditorLeave;
            object value = ctl.Tag is ICellEditor ed ? ed.GetControlValue() : ParseValue(cell, ctl.Text);
            ctl.Visible = false;
            if (!(ctl.Tag is ICellEditor)) { Controls.Remove(ctl); ctl.Dispose(); }
            var args = new LeavingEditEventArgs(cell, value, commit);
            cell.SetPendingValue(args);
            Focus();
        }
        private static object ParseValue(Cell cell, string text)
        {
            var t = cell.ParentColumn?.DataType;
            if (t == null || t == typeof(object) || t == typeof(string)) return text;
            if (string.IsNullOrEmpty(text)) return DBNull.Value;
            try { return TypeDescriptor.GetConverter(t).ConvertFromString(null, cell.FormatProvider as System.Globalization.CultureInfo ?? System.Globalization.CultureInfo.CurrentCulture, text); }
            catch (Exception ex)
            {
                var e = new CellValidationErrorEventArgs(cell, ex, text);
                cell.RaiseValidationError(e);
                cell.GridControl?.RaiseValidationError(e);
                return cell.Value;
            }
        }
    }
}
