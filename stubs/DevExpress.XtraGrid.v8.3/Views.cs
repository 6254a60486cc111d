// Stand-in for DevExpress XtraGrid views (DevExpress.XtraGrid.Views.*): the rows of the bound
// list by row handle, column values (bound through property descriptors, unbound through the
// CustomUnboundColumnData event), sorting, focus, selection, edits written back to the items,
// and the events the code handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class RowAllowEventArgs : EventArgs { public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; } public int RowHandle { get; } public bool Allow { get; set; } }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText) { RowHandle = rowHandle; Row = row; ErrorText = errorText; }
        public int RowHandle { get; }
        public object Row { get; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "Error";
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(Graphics g, Rectangle bounds, int rowHandle) { Graphics = g; Bounds = bounds; RowHandle = rowHandle; Cache = new DevExpress.Utils.Drawing.GraphicsCache(g); }
        public Graphics Graphics { get; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object Info { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string text) { Column = column; Value = value; DisplayText = text; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowFilterPanel { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowNewItemRow { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowFilterPanelMode { get; set; }
    }
    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool AllowDeleteRows { get; set; } = true;
        public bool AllowAddRows { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool AutoExpandAllGroups { get; set; }
    }
    public class ColumnViewOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowQuickHideColumns { get; set; } = true;
    }
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public Grid.GridMultiSelectMode MultiSelectMode { get; set; }
    }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }
    public class ViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }

    /// <summary>Base of the views: the grid control it belongs to, its name and update counting.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }
        public object Tag { get; set; }
        public string PaintStyleName { get; set; } = "Default";
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public ViewAppearances PaintAppearance => Appearance;
        public string ViewCaption { get; set; }
        internal void SetGridControl(GridControl grid) { GridControl = grid; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        protected int UpdateCount { get; private set; }
        public void BeginUpdate() { UpdateCount++; }
        public void EndUpdate() { if (UpdateCount > 0) UpdateCount--; if (UpdateCount == 0) { Bind(); } }
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() => EndUpdate();
        public virtual void RefreshData() => Bind();
        public void LayoutChanged() { if (UpdateCount == 0) GridControl?.Invalidate(); }
        public void Invalidate() => GridControl?.Invalidate();
        public bool Focus() => GridControl != null && GridControl.Focus();
        public bool IsDefaultState => true;
        internal abstract void Bind();
        internal abstract void Paint(Graphics g, Rectangle bounds);
        internal virtual void OnMouseDown(MouseEventArgs e) { }
        internal virtual void OnMouseDoubleClick(MouseEventArgs e) { }
        internal virtual void OnKeyDown(KeyEventArgs e) { }
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event KeyEventHandler KeyDown;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        public void ExportToXls(string fileName) => Export(fileName, "\t");
        public void ExportToText(string fileName) => Export(fileName, "\t");
        public void ExportToHtml(string fileName) => Export(fileName, null);
        protected virtual void Export(string fileName, string separator) { }
    }

    /// <summary>A view of rows and columns over the bound list.</summary>
    public abstract class ColumnView : BaseView
    {
        internal IList m_list;
        private IBindingList m_notifying;
        internal PropertyDescriptorCollection m_props;
        internal List<int> m_order = new List<int>();
        internal readonly List<int> m_selected = new List<int>();
        internal readonly Dictionary<(int, GridColumn), object> m_unbound = new Dictionary<(int, GridColumn), object>();
        private int m_focused = InvalidRowHandle;
        private GridColumn m_focusedColumn;
        protected ColumnView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        private StyleFormatConditionCollection m_formatConditions;
        public StyleFormatConditionCollection FormatConditions
        {
            get
            {
                if (m_formatConditions == null) { m_formatConditions = new StyleFormatConditionCollection(); m_formatConditions.Styles.Appearances = Appearance; }
                return m_formatConditions;
            }
        }
        public string ActiveFilterString { get; set; } = "";
        public bool ActiveFilterEnabled { get; set; } = true;
        public object DataSource => m_list;
        public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        public int RowCount => m_order.Count;
        public int DataRowCount => m_order.Count;
        public bool IsEditing { get; private set; }
        public object EditingValue { get; set; }
        public DevExpress.XtraEditors.BaseEdit ActiveEditor => null;

        public int FocusedRowHandle
        {
            get => m_focused;
            set
            {
                if (value != InvalidRowHandle && (value < 0 || value >= RowCount)) value = RowCount > 0 && value >= RowCount ? RowCount - 1 : InvalidRowHandle;
                if (m_focused == value) return;
                if (m_focused != InvalidRowHandle && BeforeLeaveRow != null)
                {
                    var leave = new RowAllowEventArgs(m_focused, true);
                    BeforeLeaveRow(this, leave);
                    if (!leave.Allow) return;
                }
                int prev = m_focused; m_focused = value;
                if (!OptionsSelection.MultiSelect) { m_selected.Clear(); if (value != InvalidRowHandle) m_selected.Add(value); }
                Invalidate();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, value));
            }
        }
        public GridColumn FocusedColumn
        {
            get => m_focusedColumn;
            set { if (m_focusedColumn == value) return; var prev = m_focusedColumn; m_focusedColumn = value; Invalidate(); FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value)); }
        }
        public object FocusedValue => m_focusedColumn == null ? null : GetRowCellValue(m_focused, m_focusedColumn);

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        /// <summary>Raised before the focus leaves a row; Allow = false keeps it there.</summary>
        public event RowAllowEventHandler BeforeLeaveRow;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler DataSourceChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        internal override void Bind()
        {
            if (m_notifying != null) m_notifying.ListChanged -= OnListChanged;
            m_notifying = null; m_list = null; m_props = null;
            var grid = GridControl;
            if (grid?.DataSource != null)
            {
                var list = ListBindingHelper.GetList(grid.DataSource, grid.DataMember);
                if (list is IListSource ls) list = ls.GetList();
                m_list = list as IList ?? (list as IEnumerable)?.Cast<object>().ToList();
            }
            if (m_list != null)
            {
                m_props = ListBindingHelper.GetListItemProperties(m_list);
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                    foreach (PropertyDescriptor pd in m_props) Columns.AddVisible(pd.Name);
                foreach (var c in Columns) { var pd = m_props.Find(c.FieldName, true); if (pd != null) c.ColumnType = pd.PropertyType; }
                m_notifying = m_list as IBindingList;
                if (m_notifying != null) m_notifying.ListChanged += OnListChanged;
            }
            Rebuild();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) return;
            if (e.ListChangedType != ListChangedType.ItemChanged) m_unbound.Clear();
            if (UpdateCount == 0) Rebuild();
        }
        /// <summary>Row handles in sorted order over the list's indexes.</summary>
        internal void Rebuild()
        {
            int count = m_list?.Count ?? 0;
            var order = Enumerable.Range(0, count).ToList();
            var sorts = Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ToList();
            if (sorts.Count > 0)
                order.Sort((a, b) =>
                {
                    foreach (var c in sorts)
                    {
                        int r = CompareValues(GetListSourceValue(a, c), GetListSourceValue(b, c));
                        if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                });
            m_order = order;
            m_selected.RemoveAll(h => h >= count);
            if (m_focused != InvalidRowHandle && m_focused >= count) FocusedRowHandle = count > 0 ? count - 1 : InvalidRowHandle;
            else if (m_focused == InvalidRowHandle && count > 0) FocusedRowHandle = 0;
            LayoutChanged();
        }
        private static int CompareValues(object x, object y)
        {
            bool nx = x == null || x is DBNull, ny = y == null || y is DBNull;
            if (nx || ny) return nx == ny ? 0 : nx ? -1 : 1;
            try { return Comparer.Default.Compare(x, y); } catch (ArgumentException) { return string.CompareOrdinal(x.ToString(), y.ToString()); }
        }

        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;
        public int GetDataSourceRowIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? m_order[rowHandle] : -1;
        public int GetRowHandle(int dataSourceIndex) => m_order.IndexOf(dataSourceIndex);
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? m_list[m_order[rowHandle]] : null;
        public object GetFocusedRow() => GetRow(m_focused);
        public System.Data.DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as System.Data.DataRowView)?.Row;
        public System.Data.DataRow GetFocusedDataRow() => GetDataRow(m_focused);

        internal object GetListSourceValue(int listIndex, GridColumn column)
        {
            if (m_list == null || listIndex < 0 || listIndex >= m_list.Count || column == null) return null;
            var item = m_list[listIndex];
            var pd = column.UnboundType == UnboundColumnType.Bound ? m_props?.Find(column.FieldName, true) : null;
            if (pd != null) return pd.GetValue(item);
            m_unbound.TryGetValue((listIndex, column), out var stored);
            if (CustomUnboundColumnData == null) return stored;
            var e = new CustomColumnDataEventArgs(column, listIndex, item, stored, true);
            CustomUnboundColumnData(this, e);
            return e.Value;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) => IsValidRowHandle(rowHandle) ? GetListSourceValue(m_order[rowHandle], column) : null;
        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns[fieldName]);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(m_focused, column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(m_focused, fieldName);
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var v = GetRowCellValue(rowHandle, column);
            string text = column?.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(v) : column?.DisplayFormat.GetDisplayText(v) ?? "";
            if (CustomColumnDisplayText != null) { var e = new CustomColumnDisplayTextEventArgs(column, v, text); CustomColumnDisplayText(this, e); text = e.DisplayText; }
            return text;
        }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns[fieldName]);
        public string GetFocusedDisplayText() => GetRowCellDisplayText(m_focused, m_focusedColumn);

        /// <summary>Writes a value to the row's item (or to the unbound store through CustomUnboundColumnData).</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            int listIndex = m_order[rowHandle];
            var item = m_list[listIndex];
            var pd = column.UnboundType == UnboundColumnType.Bound ? m_props?.Find(column.FieldName, true) : null;
            if (pd != null && !pd.IsReadOnly) pd.SetValue(item, value ?? (item is System.Data.DataRowView ? (object)DBNull.Value : null));
            else
            {
                m_unbound[(listIndex, column)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, item, value, false));
            }
            Invalidate();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns[fieldName], value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(m_focused, column, value);
        public void SetFocusedValue(object value) => SetRowCellValue(m_focused, m_focusedColumn, value);

        /// <summary>Runs the editor validation the view raises when a cell edit is committed; true when valid.</summary>
        public bool PostEditorValue(int rowHandle, GridColumn column, object value)
        {
            var v = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, v);
            if (!v.Valid) { InvalidValue?.Invoke(this, new InvalidValueExceptionEventArgs { ErrorText = v.ErrorText, Value = v.Value }); return false; }
            SetRowCellValue(rowHandle, column, v.Value);
            return ValidateFocusedRow(rowHandle);
        }
        public event InvalidValueExceptionEventHandler InvalidValue;
        private bool ValidateFocusedRow(int rowHandle)
        {
            if (ValidateRow == null) return true;
            var e = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow(this, e);
            if (e.Valid) return true;
            var x = new InvalidRowExceptionEventArgs(rowHandle, e.Row, e.ErrorText);
            InvalidRowException?.Invoke(this, x);
            return false;
        }
        internal bool RaiseShowingEditor() { var e = new CancelEventArgs(); ShowingEditor?.Invoke(this, e); return !e.Cancel; }
        internal void RaiseShown() => ShownEditor?.Invoke(this, EventArgs.Empty);
        internal void RaiseHidden() => HiddenEditor?.Invoke(this, EventArgs.Empty);

        public int[] GetSelectedRows() => m_selected.OrderBy(h => h).ToArray();
        public int SelectedRowsCount => m_selected.Count;
        public bool IsRowSelected(int rowHandle) => m_selected.Contains(rowHandle);
        public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && !m_selected.Contains(rowHandle)) { m_selected.Add(rowHandle); OnSelection(CollectionChangeAction.Add, rowHandle); } }
        public void UnselectRow(int rowHandle) { if (m_selected.Remove(rowHandle)) OnSelection(CollectionChangeAction.Remove, rowHandle); }
        public void SelectRows(int start, int end) { for (int i = Math.Min(start, end); i <= Math.Max(start, end); i++) if (IsValidRowHandle(i) && !m_selected.Contains(i)) m_selected.Add(i); OnSelection(CollectionChangeAction.Refresh, InvalidRowHandle); }
        public void SelectAll() { m_selected.Clear(); m_selected.AddRange(Enumerable.Range(0, RowCount)); OnSelection(CollectionChangeAction.Refresh, InvalidRowHandle); }
        public void ClearSelection() { if (m_selected.Count == 0) return; m_selected.Clear(); OnSelection(CollectionChangeAction.Refresh, InvalidRowHandle); }
        internal void OnSelection(CollectionChangeAction action, int row) { Invalidate(); SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, row)); }
        public void ClearSorting() { foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None; Rebuild(); }
        /// <summary>The sorted columns, by sort index.</summary>
        public IList<GridColumn> SortedColumns => Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ToList();
        public GridColumnSortInfoCollection SortInfo => new GridColumnSortInfoCollection(this);
        public void ClearColumnsFilter() { ActiveFilterString = ""; ColumnFilterChanged?.Invoke(this, EventArgs.Empty); }
        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = RowCount - 1;
        public void MoveNext() { if (m_focused + 1 < RowCount) FocusedRowHandle = m_focused + 1; }
        public void MovePrev() { if (m_focused > 0) FocusedRowHandle = m_focused - 1; }
        public void DeleteRow(int rowHandle)
        {
            var item = GetRow(rowHandle);
            if (item is System.Data.DataRowView drv) drv.Delete();
            else if (item != null && m_list != null && !m_list.IsFixedSize && !m_list.IsReadOnly) m_list.Remove(item);
            if (!(m_list is IBindingList)) Rebuild();
        }
        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().Reverse()) DeleteRow(h); }
        public void AddNewRow() { if (m_list is IBindingList bl && bl.AllowNew) { bl.AddNew(); (bl as ICancelAddNew)?.EndNew(bl.Count - 1); FocusedRowHandle = RowCount - 1; } }
        public bool UpdateCurrentRow() => ValidateFocusedRow(m_focused);
        public void CloseEditor() { }
        public void ShowEditor() { }
        public void HideEditor() { }
        public void PostEditor() { }
        public void InvalidateRow(int rowHandle) => Invalidate();
        public void InvalidateRows() => Invalidate();
        public void InvalidateRowCell(int rowHandle, GridColumn column) => Invalidate();
        public void InvalidateColumnHeader(GridColumn column) => Invalidate();
        public void RefreshRow(int rowHandle) => Invalidate();
        public void PopulateColumns() { Columns.Clear(); if (m_props != null) foreach (PropertyDescriptor pd in m_props) Columns.AddVisible(pd.Name); }
        public void BestFitColumns() { }

        protected override void Export(string fileName, string separator)
        {
            var cols = VisibleColumns;
            using (var w = new System.IO.StreamWriter(fileName))
            {
                if (separator == null)
                {
                    w.WriteLine("<table><tr>" + string.Concat(cols.Select(c => "<th>" + System.Net.WebUtility.HtmlEncode(c.GetTextCaption()) + "</th>")) + "</tr>");
                    for (int r = 0; r < RowCount; r++) w.WriteLine("<tr>" + string.Concat(cols.Select(c => "<td>" + System.Net.WebUtility.HtmlEncode(GetRowCellDisplayText(r, c)) + "</td>")) + "</tr>");
                    w.WriteLine("</table>");
                    return;
                }
                w.WriteLine(string.Join(separator, cols.Select(c => c.GetTextCaption())));
                for (int r = 0; r < RowCount; r++) w.WriteLine(string.Join(separator, cols.Select(c => GetRowCellDisplayText(r, c))));
            }
        }
        /// <summary>An export link that writes this view's visible columns and rows through the provider.</summary>
        public DevExpress.XtraGrid.Export.BaseExportLink CreateExportLink(DevExpress.XtraExport.IExportProvider provider) => new DevExpress.XtraGrid.Export.BaseExportLink(this, provider);
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; internal set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowStyleEventArgs : EventArgs { public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; } public int RowHandle { get; } public AppearanceObject Appearance { get; } }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs { public DevExpress.Utils.Menu.DXPopupMenu Menu { get; set; } public bool Allow { get; set; } = true; public Point Point { get; set; } }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(Menu.GridViewMenu menu, Point point) { Menu = menu; Point = point; }
        public Menu.GridViewMenu Menu { get; set; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
        public ViewInfo.GridHitInfo HitInfo { get; set; }
        public GridMenuType MenuType { get; set; }
    }
    public enum GridMenuType { Column, Group, Summary, User, Row }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    /// <summary>The tabular view: header captions above one line a row.</summary>
    public class GridView : ColumnView
    {
        private int m_rowHeight = -1;
        public GridView() { }
        public GridView(GridControl grid) { grid.MainView = this; }
        /// <summary>The name of the style the view paints an element with (the element's own name unless set).</summary>
        public ViewStyleNames ViewStyles { get; } = new ViewStyleNames();
        public DevExpress.XtraGrid.Views.Base.GridOptionsMenu OptionsMenu { get; } = new DevExpress.XtraGrid.Views.Base.GridOptionsMenu();
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int RowHeight { get => m_rowHeight; set => m_rowHeight = value; }
        public int BestFitMaxRowCount { get; set; } = -1;
        private int m_topRowIndex;
        public int TopRowIndex { get => m_topRowIndex; set { if (m_topRowIndex == value) return; m_topRowIndex = value; TopRowChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler TopRowChanged;
        /// <summary>Rows are not grouped here: a row's visible index is its handle.</summary>
        public int GetVisibleIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rowHandle : -1;
        public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : InvalidRowHandle;
        /// <summary>This grid has no master-detail levels: no row expands, and no row has a detail view.</summary>
        public void ExpandMasterRow(int rowHandle) { }
        public BaseView GetDetailView(int rowHandle, int relationIndex) => null;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public string GroupPanelText { get; set; } = "";
        public int GroupCount => 0;
        public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != InvalidRowHandle;
        public int GetChildRowCount(int rowHandle) => 0;
        public int GetChildRowHandle(int rowHandle, int childIndex) => InvalidRowHandle;
        public int GetParentRowHandle(int rowHandle) => InvalidRowHandle;
        public bool GetRowExpanded(int rowHandle) => false;
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void MakeRowVisible(int rowHandle) { if (rowHandle < TopRowIndex) TopRowIndex = Math.Max(0, rowHandle); Invalidate(); }
        public void MakeRowVisible(int rowHandle, bool invalidate) => MakeRowVisible(rowHandle);
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event GridMenuEventHandler ShowGridMenu;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowAllowEventHandler ShowingEditorRow;
        public event EventHandler RowCountChanged;

        public ViewInfo.GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new ViewInfo.GridHitInfo { HitPoint = pt };
            int header = HeaderHeight, rh = LineHeight;
            var col = ColumnAt(pt.X);
            hi.Column = col;
            if (pt.Y < header) { hi.HitTest = ViewInfo.GridHitTest.Column; hi.RowHandle = InvalidRowHandle; return hi; }
            int row = TopRowIndex + (pt.Y - header) / rh;
            if (IsValidRowHandle(row)) { hi.RowHandle = row; hi.HitTest = col == null ? ViewInfo.GridHitTest.Row : ViewInfo.GridHitTest.RowCell; }
            else { hi.RowHandle = InvalidRowHandle; hi.HitTest = ViewInfo.GridHitTest.EmptyRow; }
            return hi;
        }
        private int LineHeight => m_rowHeight > 0 ? m_rowHeight : (GridControl?.Font.Height ?? 13) + 6;
        private int HeaderHeight => OptionsView.ShowColumnHeaders ? (ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : LineHeight) : 0;
        private List<(GridColumn col, int x, int w)> Layout(int width)
        {
            var cols = VisibleColumns; var r = new List<(GridColumn, int, int)>();
            int total = cols.Sum(c => c.Width);
            int x = 0;
            foreach (var c in cols)
            {
                int w = OptionsView.ColumnAutoWidth && total > 0 ? Math.Max(c.MinWidth, c.Width * width / total) : c.Width;
                r.Add((c, x, w)); x += w;
            }
            return r;
        }
        private GridColumn ColumnAt(int x) => GridControl == null ? null : Layout(GridControl.ClientSize.Width).FirstOrDefault(l => x >= l.x && x < l.x + l.w).col;

        internal override void Paint(Graphics g, Rectangle bounds)
        {
            var layout = Layout(bounds.Width - (GridControl.VScroll.Visible ? GridControl.VScroll.Width : 0));
            int rh = LineHeight, y = 0, hh = HeaderHeight;
            var font = GridControl.Font;
            if (hh > 0)
            {
                foreach (var (col, x, w) in layout)
                {
                    var r = new Rectangle(x, 0, w, hh);
                    var e = new ColumnHeaderCustomDrawEventArgs(g, r, col);
                    CustomDrawColumnHeader?.Invoke(this, e);
                    if (e.Handled) continue;
                    g.FillRectangle(SystemBrushes.Control, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    var mark = col.SortOrder == ColumnSortOrder.Ascending ? " \u25B2" : col.SortOrder == ColumnSortOrder.Descending ? " \u25BC" : "";
                    TextRenderer.DrawText(g, col.GetTextCaption() + mark, font, Rectangle.Inflate(r, -3, 0), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                y = hh;
            }
            int visible = Math.Max(1, (bounds.Height - hh) / rh);
            var sb = GridControl.VScroll;
            bool needScroll = RowCount > visible && VertScrollVisibility != ScrollVisibility.Never;
            if (sb.Visible != needScroll) sb.Visible = needScroll;
            if (needScroll) { sb.Maximum = RowCount - 1; sb.LargeChange = visible; }
            TopRowIndex = Math.Max(0, Math.Min(TopRowIndex, Math.Max(0, RowCount - visible)));
            if (needScroll && sb.Value != TopRowIndex) sb.Value = TopRowIndex;
            for (int h = TopRowIndex; h < RowCount && y < bounds.Height; h++, y += rh)
            {
                bool sel = IsRowSelected(h) || (h == FocusedRowHandle && OptionsSelection.EnableAppearanceFocusedRow);
                foreach (var (col, x, w) in layout)
                {
                    var r = new Rectangle(x, y, w, rh);
                    var app = new AppearanceObject { BackColor = sel ? SystemColors.Highlight : SystemColors.Window, ForeColor = sel ? SystemColors.HighlightText : SystemColors.WindowText };
                    var value = GetRowCellValue(h, col);
                    foreach (var fc in FormatConditions) if (fc.Enabled && (fc.Column == col || fc.ApplyToRow) && fc.Matches(GetRowCellValue(h, fc.Column))) { if (!fc.Appearance.BackColor.IsEmpty) app.BackColor = fc.Appearance.BackColor; if (!fc.Appearance.ForeColor.IsEmpty) app.ForeColor = fc.Appearance.ForeColor; }
                    RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(h, col, app) { CellValue = value });
                    var text = GetRowCellDisplayText(h, col);
                    var cd = new RowCellCustomDrawEventArgs(g, r, h, col, value, text, app);
                    CustomDrawCell?.Invoke(this, cd);
                    if (cd.Handled) continue;
                    using (var b = new SolidBrush(app.BackColor)) g.FillRectangle(b, r);
                    if (OptionsView.ShowHorzLines) g.DrawLine(SystemPens.ControlLight, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                    if (col.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemColorEdit && (value is Color || value is int))
                    {
                        var c = value is Color cc ? cc : Color.FromArgb((int)value);
                        using (var b = new SolidBrush(c)) g.FillRectangle(b, Rectangle.Inflate(r, -3, -3));
                    }
                    TextRenderer.DrawText(g, cd.DisplayText, app.Font ?? font, Rectangle.Inflate(r, -3, 0), app.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        internal override void OnMouseDown(MouseEventArgs e)
        {
            RaiseMouseDown(e);
            var hi = CalcHitInfo(e.Location);
            if (hi.HitTest == ViewInfo.GridHitTest.Column && hi.Column != null && OptionsCustomization.AllowSort && hi.Column.OptionsColumn.AllowSort != DefaultBoolean.False && e.Button == MouseButtons.Left)
            {
                var c = hi.Column;
                var next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                foreach (var o in Columns) if (o != c) o.SortOrder = ColumnSortOrder.None;
                c.SortOrder = next; c.SortIndex = 0;
                Rebuild();
                return;
            }
            if (e.Button == MouseButtons.Right && ShowGridMenu != null)
            {
                var gm = new GridMenuEventArgs(null, e.Location) { HitInfo = hi, MenuType = hi.InColumn ? GridMenuType.Column : GridMenuType.Row };
                ShowGridMenu(this, gm);
            }
            if (!IsValidRowHandle(hi.RowHandle)) return;
            if (OptionsSelection.MultiSelect && (Control.ModifierKeys & Keys.Control) != 0)
            {
                if (IsRowSelected(hi.RowHandle)) UnselectRow(hi.RowHandle); else SelectRow(hi.RowHandle);
                FocusedRowHandle = hi.RowHandle;
            }
            else
            {
                m_selected.Clear();
                FocusedRowHandle = hi.RowHandle;
                if (!m_selected.Contains(hi.RowHandle)) m_selected.Add(hi.RowHandle);
                OnSelection(CollectionChangeAction.Refresh, hi.RowHandle);
            }
            if (hi.Column != null) FocusedColumn = hi.Column;
            RaiseClick();
            if (hi.Column?.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chk && Editable(hi.Column) && RaiseShowingEditor())
            {
                var cur = GetRowCellValue(hi.RowHandle, hi.Column);
                PostEditorValue(hi.RowHandle, hi.Column, Equals(cur, chk.ValueChecked) ? chk.ValueUnchecked : chk.ValueChecked);
            }
        }
        private bool Editable(GridColumn c) => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && !(c.ColumnEdit?.ReadOnly ?? false);

        /// <summary>Double click edits the cell: an editor made by the column's repository item is put over it.</summary>
        internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            RaiseDoubleClick();
            var hi = CalcHitInfo(e.Location);
            if (!IsValidRowHandle(hi.RowHandle) || hi.Column == null || !Editable(hi.Column) || !RaiseShowingEditor()) return;
            if (hi.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit) return;
            var layout = Layout(GridControl.ClientSize.Width).First(l => l.col == hi.Column);
            int rh = LineHeight;
            var edit = hi.Column.ColumnEdit?.CreateEditor() ?? new DevExpress.XtraEditors.TextEdit();
            if (hi.Column.ColumnEdit != null) edit.Properties.Assign(hi.Column.ColumnEdit);
            if (edit.Properties is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase lk && hi.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase src)
            { lk.DataSource = src.DataSource; lk.DisplayMember = src.DisplayMember; lk.ValueMember = src.ValueMember; }
            int row = hi.RowHandle; var col = hi.Column;
            edit.EditValue = GetRowCellValue(row, col);
            edit.Bounds = new Rectangle(layout.x, HeaderHeight + (row - TopRowIndex) * rh, layout.w, rh);
            GridControl.Controls.Add(edit); edit.BringToFront(); edit.Focus();
            RaiseShown();
            bool done = false;
            void Finish(bool commit)
            {
                if (done) return; done = true;
                if (commit) PostEditorValue(row, col, edit.EditValue);
                GridControl.Controls.Remove(edit); edit.Dispose(); RaiseHidden();
            }
            edit.Leave += (s, a) => Finish(true);
            edit.KeyDown += (s, a) => { if (a.KeyCode == Keys.Enter) Finish(true); else if (a.KeyCode == Keys.Escape) Finish(false); };
        }
        internal override void OnKeyDown(KeyEventArgs e)
        {
            RaiseKeyDown(e);
            if (e.KeyCode == Keys.Down) MoveNext();
            else if (e.KeyCode == Keys.Up) MovePrev();
        }
    }

    public class RowCellCustomDrawEventArgs : RowObjectCustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics g, Rectangle bounds, int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance) : base(g, bounds, rowHandle)
        { Column = column; CellValue = cellValue; DisplayText = displayText; Appearance.Assign(appearance); }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class ColumnHeaderCustomDrawEventArgs : RowObjectCustomDrawEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(Graphics g, Rectangle bounds, GridColumn column) : base(g, bounds, BaseView.InvalidRowHandle) { Column = column; }
        public GridColumn Column { get; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, ColumnEdge, RowCell, Row, RowIndicator, EmptyRow, GroupPanel, Footer, RowGroupButton, RowFooter }
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; } = int.MinValue;
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column;
        public bool InGroupRow => false;
        public bool IsValid => HitTest != GridHitTest.None;
    }
    public class GridViewInfo { }
}

namespace DevExpress.XtraGrid.Views { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { public class BandedGridView : Grid.GridView { } public class AdvBandedGridView : BandedGridView { } public class BandedGridColumn : DevExpress.XtraGrid.Columns.GridColumn { } }
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo { internal static class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The context menu of a grid view (its items are DX menu items).</summary>
    public class GridViewMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        public GridViewMenu(Views.Grid.GridView view) { View = view; }
        public Views.Grid.GridView View { get; }
        public virtual void Init(object info) { CreateItems(); }
        protected virtual void CreateItems() { }
        public DevExpress.Utils.Menu.DXMenuItem Add(DevExpress.Utils.Menu.DXMenuItem item) { Items.Add(item); return item; }
    }
    public class GridViewColumnMenu : GridViewMenu { public GridViewColumnMenu(Views.Grid.GridView view) : base(view) { } public DevExpress.XtraGrid.Columns.GridColumn Column { get; protected set; } }
}

namespace DevExpress.XtraGrid.Export
{
    public enum ExportPhase { Link, Exporting }
    public class ProgressEventArgs : EventArgs { public ProgressEventArgs(int position) { Position = position; } public int Position { get; } public ExportPhase Phase { get; set; } = ExportPhase.Exporting; }
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
    /// <summary>Writes a view's visible columns and rows through an export provider.</summary>
    public class BaseExportLink
    {
        private readonly Views.Base.ColumnView m_view; private readonly DevExpress.XtraExport.IExportProvider m_provider;
        public BaseExportLink(Views.Base.ColumnView view, DevExpress.XtraExport.IExportProvider provider) { m_view = view; m_provider = provider; }
        public bool ExportCellsAsDisplayText { get; set; } = true;
        public event ProgressEventHandler Progress;
        public void ExportTo(bool closeProvider)
        {
            var cols = m_view.VisibleColumns;
            m_provider.WriteRow(cols.Select(c => c.GetTextCaption()).ToArray());
            for (int r = 0; r < m_view.RowCount; r++)
            {
                m_provider.WriteRow(cols.Select(c => ExportCellsAsDisplayText ? m_view.GetRowCellDisplayText(r, c) : Convert.ToString(m_view.GetRowCellValue(r, c))).ToArray());
                Progress?.Invoke(this, new ProgressEventArgs(m_view.RowCount == 0 ? 100 : (r + 1) * 100 / m_view.RowCount));
            }
            if (closeProvider) m_provider.Dispose();
        }
    }
}

namespace DevExpress.XtraExport
{
    public interface IExportProvider : IDisposable { void WriteRow(string[] cells); }
    /// <summary>Writes rows as separated text.</summary>
    public class ExportTxtProvider : IExportProvider
    {
        private readonly System.IO.StreamWriter m_w;
        public ExportTxtProvider(string fileName) { m_w = new System.IO.StreamWriter(fileName); }
        public string Separator { get; set; } = "\t";
        public void WriteRow(string[] cells) => m_w.WriteLine(string.Join(Separator, cells));
        public void Dispose() => m_w.Dispose();
    }
    /// <summary>Writes rows as an HTML table.</summary>
    public class ExportHtmlProvider : IExportProvider
    {
        private readonly System.IO.StreamWriter m_w;
        public ExportHtmlProvider(string fileName) { m_w = new System.IO.StreamWriter(fileName); m_w.WriteLine("<table>"); }
        public void WriteRow(string[] cells) => m_w.WriteLine("<tr>" + string.Concat(cells.Select(c => "<td>" + System.Net.WebUtility.HtmlEncode(c) + "</td>")) + "</tr>");
        public void Dispose() { m_w.WriteLine("</table>"); m_w.Dispose(); }
    }
    public class ExportXlsProvider : ExportTxtProvider { public ExportXlsProvider(string fileName) : base(fileName) { } }
    /// <summary>Writes rows as XML: the first row gives the column names, each later row a Row element with one Cell a column.</summary>
    public class ExportXmlProvider : IExportProvider
    {
        private readonly System.Xml.XmlWriter m_w; private string[] m_names;
        public ExportXmlProvider(string fileName) { m_w = System.Xml.XmlWriter.Create(fileName, new System.Xml.XmlWriterSettings { Indent = true }); m_w.WriteStartElement("Rows"); }
        public void WriteRow(string[] cells)
        {
            if (m_names == null) { m_names = cells; return; }
            m_w.WriteStartElement("Row");
            for (int i = 0; i < cells.Length; i++) { m_w.WriteStartElement("Cell"); m_w.WriteAttributeString("Name", i < m_names.Length ? m_names[i] : ""); m_w.WriteString(cells[i] ?? ""); m_w.WriteEndElement(); }
            m_w.WriteEndElement();
        }
        public void Dispose() { m_w.WriteEndElement(); m_w.Dispose(); }
    }
}
namespace DevExpress.XtraGrid.Filter.Parser { internal static class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A view's sorting as sort infos: reading it reads the columns' sort orders, changing it sets them.</summary>
    public class GridColumnSortInfoCollection
    {
        private readonly DevExpress.XtraGrid.Views.Base.ColumnView m_view;
        public GridColumnSortInfoCollection(DevExpress.XtraGrid.Views.Base.ColumnView view) { m_view = view; }
        public int Count => m_view.SortedColumns.Count;
        public DevExpress.XtraGrid.Columns.GridColumnSortInfo this[int index] { get { var c = m_view.SortedColumns[index]; return new DevExpress.XtraGrid.Columns.GridColumnSortInfo(c, c.SortOrder); } }
        public void ClearSorting() => m_view.ClearSorting();
        public void Add(DevExpress.XtraGrid.Columns.GridColumnSortInfo info)
        {
            info.Column.SortIndex = Count;
            info.Column.SortOrder = info.SortOrder;
            m_view.Rebuild();
        }
    }
}
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The style name of each view element (SelectedRow, FocusedRow …), by element name.</summary>
    public class ViewStyleNames
    {
        private readonly System.Collections.Generic.Dictionary<string, string> m_names = new System.Collections.Generic.Dictionary<string, string>();
        public string this[string element] { get { string n; return m_names.TryGetValue(element, out n) ? n : element; } set { m_names[element] = value; } }
    }
}
