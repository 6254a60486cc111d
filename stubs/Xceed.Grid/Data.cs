// Stand-in for Xceed Grid for .NET (Xceed.Grid): the binding of a grid (or detail grid) to its
// data source. Each item of the source list gets a data row cloned from the data row template,
// its cells filled by field name; edits are written back to the item; list changes are followed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    internal interface IGridOwner
    {
        GridControl Grid { get; }
        GridData Data { get; }
        ColumnList Columns { get; }
        DataRowList DataRows { get; }
        GroupList GroupTemplates { get; }
        DetailGridList DetailGridTemplates { get; }
        SortedColumnList SortedColumns { get; }
        void OnColumnAdded(Column column);
        void OnColumnRemoved(Column column);
        void OnSortChanged(Column column);
    }

    internal class GridData
    {
        private readonly IGridOwner m_owner;
        private IList m_list;
        private IBindingList m_notifying;
        private PropertyDescriptorCollection m_props;
        private bool m_writing;
        internal bool Filling;
        internal object DataSource;
        internal string DataMember;
        internal DataRow Template;
        internal readonly ReadOnlyGroupList Groups = new ReadOnlyGroupList();

        internal GridData(IGridOwner owner) { m_owner = owner; }

        internal IList List => m_list;

        /// <summary>Reads the data source again and rebuilds the data rows from it.</summary>
        internal void Bind()
        {
            Unhook();
            var rows = m_owner.DataRows;
            rows.m_items.RemoveAll(r => r.m_source != null || m_list != null);
            m_list = null; m_props = null;
            if (DataSource == null) { Resort(); return; }
            if (m_owner.Grid != null && m_owner.Grid.Initializing) return;
            // A data source still being initialised (a DataSet before its EndInit) is bound once it is.
            if (DataSource is ISupportInitializeNotification pending && !pending.IsInitialized)
            {
                EventHandler bindWhenReady = null;
                bindWhenReady = (sender, e) => { pending.Initialized -= bindWhenReady; if (DataSource == pending) Bind(); };
                pending.Initialized += bindWhenReady;
                return;
            }
            m_list = ResolveList(DataSource, DataMember);
            if (m_list == null) return;
            m_props = ListBindingHelper.GetListItemProperties(m_list);
            bool addMissing = m_owner is GridControl || m_owner.Columns.Count == 0;
            foreach (PropertyDescriptor pd in m_props)
            {
                // A bound column takes its field's type from the source.
                var type = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                var col = m_owner.Columns[pd.Name];
                if (col is DataBoundColumn && col.DataType == typeof(object)) col.DataType = type;
                else if (col == null && addMissing && !typeof(IList).IsAssignableFrom(pd.PropertyType))
                    m_owner.Columns.Add(new DataBoundColumn(pd.Name, type));
            }
            m_notifying = m_list as IBindingList;
            if (m_notifying != null) m_notifying.ListChanged += OnListChanged;
            int i = 0;
            foreach (var item in m_list) { var r = NewRow(item); r.SourceIndex = i++; rows.m_items.Add(r); }
            Resort();
            m_owner.Grid?.OnDataRowsChanged();
        }

        internal static IList ResolveList(object source, string member)
        {
            var list = ListBindingHelper.GetList(source, member);
            if (list is IListSource ls) list = ls.GetList();
            if (list is IList l) return l;
            if (list is IEnumerable e) return e.Cast<object>().ToList();
            return null;
        }

        internal void Unhook()
        {
            if (m_notifying != null) m_notifying.ListChanged -= OnListChanged;
            m_notifying = null;
        }

        /// <summary>Called through reflection by callers that want a detail grid to stop following its source.</summary>
        public void UnbindFromDataSource(bool keepRows)
        {
            Unhook();
            if (!keepRows) m_owner.DataRows.m_items.Clear();
            m_list = null;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (m_writing) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < m_list.Count)
            {
                var item = m_list[e.NewIndex];
                var row = m_owner.DataRows.FirstOrDefault(r => ReferenceEquals(r.m_source, item) || Equals(r.m_source, item));
                if (row != null) { Reload(row); Resort(); m_owner.Grid?.Invalidate(); return; }
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                return;
            Bind();
        }

        internal DataRow NewRow(object item)
        {
            var row = Template != null ? (DataRow)Template.Clone() : new DataRow();
            row.m_grid = m_owner.Grid;
            row.ParentGrid = m_owner as DetailGrid;
            row.SyncCells(m_owner.Columns);
            row.m_source = item;
            if (item != null) Reload(row);
            (m_owner as GridControl)?.RaiseAddingDataRow(row);
            foreach (DetailGrid t in m_owner.DetailGridTemplates)
            {
                var d = (DetailGrid)t.Clone();
                d.SetParentRow(row, t);
                row.DetailGrids.Add(d);
            }
            return row;
        }

        /// <summary>Copies the item's field values into the row's cells.</summary>
        internal void Reload(DataRow row)
        {
            if (row.m_source == null || m_props == null) return;
            Filling = true;
            try
            {
                foreach (Cell c in row.Cells)
                {
                    var pd = c.FieldName == null ? null : m_props.Find(c.FieldName, true);
                    if (pd != null) { c.m_value = pd.GetValue(row.m_source); c.OnValueChanged(); }
                }
            }
            finally { Filling = false; }
        }

        /// <summary>Writes the row's cell values to its item (a new item for a new row, where the list allows).</summary>
        internal void WriteBack(DataRow row)
        {
            if (m_props == null || m_list == null) return;
            m_writing = true;
            try
            {
                if (row.m_source == null)
                {
                    if (m_list is IBindingList bl && bl.AllowNew) row.m_source = bl.AddNew();
                    else if (!m_list.IsFixedSize && !m_list.IsReadOnly && m_props.Count > 0)
                    {
                        var t = ListBindingHelper.GetListItemType(m_list);
                        if (t != null && t.GetConstructor(Type.EmptyTypes) != null) { row.m_source = Activator.CreateInstance(t); m_list.Add(row.m_source); }
                    }
                    if (row.m_source == null) return;
                }
                foreach (Cell c in row.Cells)
                {
                    var pd = c.FieldName == null ? null : m_props.Find(c.FieldName, true);
                    if (pd == null || pd.IsReadOnly) continue;
                    var v = c.Value;
                    if (!Equals(pd.GetValue(row.m_source), v)) pd.SetValue(row.m_source, v ?? (row.m_source is System.Data.DataRowView ? (object)DBNull.Value : null));
                }
                (row.m_source as IEditableObject)?.EndEdit();
            }
            finally { m_writing = false; }
        }

        internal void OnRowEdited(DataRow row)
        {
            row.RaiseEditEnded();
            Resort();
            m_owner.Grid?.Invalidate();
        }

        internal void AddRow(DataRow row)
        {
            if (row.m_grid == null) { row.m_grid = m_owner.Grid; row.ParentGrid = m_owner as DetailGrid; row.SyncCells(m_owner.Columns); }
            m_owner.DataRows.m_items.Add(row);
            Regroup();
            m_owner.Grid?.OnDataRowsChanged();
        }

        internal void RemoveRow(DataRow row)
        {
            if (row.m_source != null && m_list != null)
            {
                m_writing = true;
                try
                {
                    if (row.m_source is System.Data.DataRowView drv) drv.Delete();
                    else if (!m_list.IsFixedSize && !m_list.IsReadOnly) m_list.Remove(row.m_source);
                }
                finally { m_writing = false; }
            }
            m_owner.DataRows.m_items.Remove(row);
            m_owner.Grid?.SelectedRows.Remove(row);
            Regroup();
            m_owner.Grid?.OnDataRowsChanged();
        }

        internal void ClearRows()
        {
            foreach (var r in m_owner.DataRows.ToArray()) m_owner.Grid?.SelectedRows.Remove(r);
            m_owner.DataRows.m_items.Clear();
            Regroup();
            m_owner.Grid?.OnDataRowsChanged();
        }

        /// <summary>Orders the data rows by the sorted columns (stable).</summary>
        internal void Resort()
        {
            var sorted = m_owner.SortedColumns?.Where(c => c.SortDirection != SortDirection.None).ToList();
            if (sorted != null && sorted.Count > 0)
            {
                var rows = m_owner.DataRows.m_items;
                var order = rows.Select((r, i) => (r, i)).ToList();
                order.Sort((a, b) =>
                {
                    foreach (var col in sorted)
                    {
                        int c = CompareValues(col, a.r.Cells[col]?.Value, b.r.Cells[col]?.Value);
                        if (c != 0) return col.SortDirection == SortDirection.Descending ? -c : c;
                    }
                    return a.i.CompareTo(b.i);
                });
                rows.Clear(); rows.AddRange(order.Select(o => o.r));
            }
            Regroup();
        }

        internal static int CompareValues(Column col, object x, object y)
        {
            bool nx = x == null || x is DBNull, ny = y == null || y is DBNull;
            if (nx || ny) return nx == ny ? 0 : nx ? -1 : 1;
            if (col.DataComparer != null) return col.DataComparer.Compare(x, y);
            try { return Comparer.Default.Compare(x, y); }
            catch (ArgumentException) { return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture); }
        }

        /// <summary>Puts the data rows into groups by the group templates' keys.</summary>
        internal void Regroup()
        {
            var templates = m_owner.GroupTemplates;
            var old = Groups.ToList();
            if (templates == null || templates.Count == 0) { Groups.Set(Enumerable.Empty<Group>()); return; }
            var top = new List<Group>();
            foreach (DataRow row in m_owner.DataRows)
            {
                var keys = new object[templates.Count];
                for (int i = 0; i < keys.Length; i++) keys[i] = row.Cells[templates[i].GroupBy]?.Value;
                var args = new QueryGroupKeysEventArgs(row, keys);
                m_owner.Grid?.RaiseQueryGroupKeys(args);
                var level = top; Group parent = null;
                for (int i = 0; i < keys.Length; i++)
                {
                    if (keys[i] == null) break;
                    var g = level.FirstOrDefault(x => Equals(x.Key, keys[i]));
                    if (g == null)
                    {
                        g = old.FirstOrDefault(x => Equals(x.Key, keys[i]) && x.Level == i) ?? (Group)templates[i].Clone();
                        g.Reset(keys[i], i, parent, m_owner);
                        level.Add(g);
                        if (!old.Contains(g)) { m_owner.Grid?.RaiseGroupAdded(g, row); (m_owner as DetailGrid)?.RaiseGroupAdded(g, row); }
                    }
                    parent = g; level = g.m_groups;
                }
                if (parent != null) { parent.m_rows.Add(row); row.ParentGroup = parent; }
                else row.ParentGroup = null;
            }
            foreach (var g in top) g.SortSubGroups();
            top.Sort(Group.CompareKeys);
            Groups.Set(top);
            m_owner.Grid?.Invalidate();
        }
    }

}
