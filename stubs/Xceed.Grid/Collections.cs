// Stand-in for Xceed Grid for .NET (Xceed.Grid.Collections): the lists a grid keeps its
// columns, rows, cells, groups and detail grids in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xceed.Grid.Collections
{
    /// <summary>A typed list with change notification to its owner.</summary>
    public abstract class GridList<T> : IList, IEnumerable<T> where T : class
    {
        internal readonly List<T> m_items = new List<T>();
        public int Count => m_items.Count;
        public T this[int index] => m_items[index];
        public bool Contains(T item) => m_items.Contains(item);
        public int IndexOf(T item) => m_items.IndexOf(item);
        public void CopyTo(Array array, int index) => ((ICollection)m_items).CopyTo(array, index);
        public IEnumerator<T> GetEnumerator() => m_items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_items.GetEnumerator();
        public T[] ToArray() => m_items.ToArray();
        internal virtual void OnAdded(T item) { }
        internal virtual void OnRemoved(T item) { }
        internal void AddItem(T item) { m_items.Add(item); OnAdded(item); }
        internal void InsertItem(int index, T item) { m_items.Insert(index, item); OnAdded(item); }
        internal bool RemoveItem(T item) { if (!m_items.Remove(item)) return false; OnRemoved(item); return true; }
        internal void ClearItems() { foreach (var i in m_items.ToArray()) RemoveItem(i); }
        object IList.this[int index] { get => m_items[index]; set => throw new NotSupportedException(); }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        int IList.Add(object value) { AddItem((T)value); return m_items.Count - 1; }
        void IList.Clear() => ClearItems();
        bool IList.Contains(object value) => m_items.Contains(value as T);
        int IList.IndexOf(object value) => m_items.IndexOf(value as T);
        void IList.Insert(int index, object value) => InsertItem(index, (T)value);
        void IList.Remove(object value) => RemoveItem((T)value);
        void IList.RemoveAt(int index) => RemoveItem(m_items[index]);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    /// <summary>The columns of a grid; by index or by field name.</summary>
    public class ColumnList : GridList<Column>
    {
        internal IGridOwner Owner;
        internal readonly List<Column> m_visibleOrder = new List<Column>();
        public ColumnList() { }
        internal ColumnList(IGridOwner owner) { Owner = owner; }
        public Column this[string fieldName] => m_items.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        public int Add(Column column) { AddItem(column); return m_items.Count - 1; }
        public void AddRange(Column[] columns) { foreach (var c in columns) AddItem(c); }
        public void Insert(int index, Column column) => InsertItem(index, column);
        public void Remove(Column column) => RemoveItem(column);
        public void RemoveAt(int index) => RemoveItem(m_items[index]);
        public void Clear() => ClearItems();
        public Column this[Column column] => column;
        internal override void OnAdded(Column c)
        {
            c.ParentColumns = this;
            if (Owner is GridElement ge) c.ParentGrid = ge as DetailGrid;
            c.m_grid = Owner?.Grid;
            int vi = c.m_visibleIndex;
            if (vi >= 0 && vi <= m_visibleOrder.Count) m_visibleOrder.Insert(vi, c); else m_visibleOrder.Add(c);
            Owner?.OnColumnAdded(c);
        }
        internal override void OnRemoved(Column c)
        {
            m_visibleOrder.Remove(c); c.ParentColumns = null;
            Owner?.OnColumnRemoved(c);
        }
        internal int VisibleIndexOf(Column c) => m_visibleOrder.IndexOf(c);
        internal void MoveVisible(Column c, int index)
        {
            if (!m_visibleOrder.Remove(c)) return;
            m_visibleOrder.Insert(Math.Max(0, Math.Min(index, m_visibleOrder.Count)), c);
        }
        /// <summary>Columns in display order.</summary>
        internal IEnumerable<Column> Displayed => m_visibleOrder.Where(c => c.Visible);
    }

    public class ReadOnlyColumnList : GridList<Column>
    {
        internal ReadOnlyColumnList(IEnumerable<Column> items) { m_items.AddRange(items); }
        public Column this[string fieldName] => m_items.FirstOrDefault(c => c.FieldName == fieldName);
    }

    /// <summary>The columns a grid is sorted by, in order.</summary>
    public class SortedColumnList : GridList<Column>
    {
        internal IGridOwner Owner;
        internal SortedColumnList(IGridOwner owner) { Owner = owner; }
        public void Add(Column column) { if (!Contains(column)) AddItem(column); }
        public void Add(Column column, SortDirection direction) { Add(column); if (column.SortDirection != direction) column.SortDirection = direction; }
        public void AddRange(Column[] columns) { foreach (var c in columns) Add(c); }
        public void Remove(Column column) => RemoveItem(column);
        public void RemoveAt(int index) => RemoveItem(m_items[index]);
        public void Clear() => ClearItems();
        internal override void OnAdded(Column c) { if (c.SortDirection == SortDirection.None) c.SortDirection = SortDirection.Ascending; else Owner?.Data.Resort(); }
        internal override void OnRemoved(Column c) { Owner?.Data.Resort(); }
    }

    /// <summary>The cells of a row; by index, by field name or by column.</summary>
    public class CellList : GridList<Cell>
    {
        private readonly CellRow m_row;
        public CellList() { }
        internal CellList(CellRow row) { m_row = row; }
        /// <summary>The index of the cell under the column of this field name; -1 when there is none.</summary>
        public int IndexOf(string fieldName) => IndexOf(this[fieldName]);
        public Cell this[string fieldName] => m_items.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        public Cell this[Column column] => column == null ? null : m_items.FirstOrDefault(c => c.ParentColumn == column) ?? this[column.FieldName];
        public void Add(Cell cell) => AddItem(cell);
        public void AddRange(Cell[] cells) { foreach (var c in cells) AddItem(c); }
        public void Remove(Cell cell) => RemoveItem(cell);
        public void Clear() => ClearItems();
        internal override void OnAdded(Cell c) { c.ParentRow = m_row; }
    }

    /// <summary>Header or footer rows of a grid or group.</summary>
    public class RowList : GridList<Row>
    {
        internal IGridOwner Owner;
        internal Group OwnerGroup;
        public RowList() { }
        internal RowList(IGridOwner owner) { Owner = owner; }
        public void Add(Row row) => AddItem(row);
        public void AddRange(Row[] rows) { foreach (var r in rows) AddItem(r); }
        public void Insert(int index, Row row) => InsertItem(index, row);
        public void Remove(Row row) => RemoveItem(row);
        public void RemoveAt(int index) => RemoveItem(m_items[index]);
        public void Clear() => ClearItems();
        internal override void OnAdded(Row r)
        {
            r.m_grid = Owner?.Grid; r.ParentGroup = OwnerGroup;
            if (Owner is DetailGrid dg) r.ParentGrid = dg;
            if (r is CellRow cr) cr.SyncCells(Owner?.Columns);
            Owner?.Grid?.Invalidate();
        }
    }

    public class ReadOnlyDataRowList : GridList<DataRow>
    {
        public ReadOnlyDataRowList() { }
        internal ReadOnlyDataRowList(IEnumerable<DataRow> rows) { m_items.AddRange(rows); }
    }

    /// <summary>The data rows of a grid: the bound items' rows, and rows added in code.</summary>
    public class DataRowList : ReadOnlyDataRowList
    {
        internal IGridOwner Owner;
        internal DataRowList(IGridOwner owner) { Owner = owner; }
        /// <summary>Adds a row made from the data row template; call EndEdit on it to commit.</summary>
        public DataRow AddNew()
        {
            var row = Owner.Data.NewRow(null);
            Owner.Data.AddRow(row);
            row.BeginEdit();
            return row;
        }
        public void Add(DataRow row) => Owner.Data.AddRow(row);
        public void Remove(DataRow row) => Owner.Data.RemoveRow(row);
        public void RemoveAt(int index) => Owner.Data.RemoveRow(m_items[index]);
        public void Clear() => Owner.Data.ClearRows();
    }

    public class SelectedRowList : GridList<Row>
    {
        private readonly GridControl m_grid;
        internal SelectedRowList(GridControl grid) { m_grid = grid; }
        public void Add(Row row) { if (!Contains(row)) { AddItem(row); m_grid.OnSelectionChanged(); } }
        public void AddRange(Row[] rows) { foreach (var r in rows) if (!Contains(r)) AddItem(r); m_grid.OnSelectionChanged(); }
        public void Remove(Row row) { if (RemoveItem(row)) m_grid.OnSelectionChanged(); }
        /// <summary>Makes the row the only selected one.</summary>
        public void ResetTo(Row row) { ClearItems(); if (row != null) AddItem(row); m_grid.OnSelectionChanged(); }
        public void Clear() { if (Count == 0) return; m_items.Clear(); m_grid.OnSelectionChanged(); }
    }

    public class GroupList : GridList<Group>
    {
        internal IGridOwner Owner;
        public GroupList() { }
        internal GroupList(IGridOwner owner) { Owner = owner; }
        public void Add(Group group) => AddItem(group);
        public void Insert(int index, Group group) => InsertItem(index, group);
        public void Remove(Group group) => RemoveItem(group);
        public void RemoveAt(int index) => RemoveItem(m_items[index]);
        public void Clear() => ClearItems();
        internal override void OnAdded(Group g) { g.m_owner = Owner; Owner?.Data.Regroup(); }
        internal override void OnRemoved(Group g) { Owner?.Data.Regroup(); }
    }

    public class ReadOnlyGroupList : GridList<Group>
    {
        internal ReadOnlyGroupList() { }
        internal ReadOnlyGroupList(IEnumerable<Group> groups) { m_items.AddRange(groups); }
        internal void Set(IEnumerable<Group> groups) { m_items.Clear(); m_items.AddRange(groups); }
    }

    public class DetailGridList : GridList<DetailGrid>
    {
        internal IGridOwner Owner;
        public DetailGridList() { }
        internal DetailGridList(IGridOwner owner) { Owner = owner; }
        public DetailGrid this[string dataMember] => m_items.FirstOrDefault(d => d.DataMember == dataMember);
        public void Add(DetailGrid grid) => AddItem(grid);
        public void Remove(DetailGrid grid) => RemoveItem(grid);
        public void Clear() => ClearItems();
        internal override void OnAdded(DetailGrid d) { if (Owner != null) { d.m_templateOwner = Owner; d.m_grid = Owner.Grid; } }
    }
}
