// Stand-in for Xceed Grid for .NET (Xceed.Grid): groups of data rows and detail grids.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public abstract class GroupBase : VisualGridElement { }

    /// <summary>A group of data rows that share a key (by default the value of the GroupBy field).</summary>
    public class Group : GroupBase
    {
        internal List<DataRow> m_rows = new List<DataRow>();
        internal List<Group> m_groups = new List<Group>();
        internal IGridOwner m_owner;
        private bool m_collapsed;
        public Group() { HeaderRows = new RowList { OwnerGroup = this }; FooterRows = new RowList { OwnerGroup = this }; }
        public Group(string groupBy) : this() { GroupBy = groupBy; }
        public string GroupBy { get; set; }
        public object Key { get; private set; }
        public string Title { get; set; }
        public int Level { get; private set; }
        public new Group ParentGroup { get; private set; }
        public RowList HeaderRows { get; private set; }
        public RowList FooterRows { get; private set; }
        /// <summary>The margin drawn at the group's side (its visibility and width).</summary>
        public GroupMargin SideMargin { get; } = new GroupMargin();
        public ReadOnlyGroupList Groups => new ReadOnlyGroupList(m_groups);
        public int Index => (ParentGroup?.m_groups ?? m_owner?.Data.Groups.m_items)?.IndexOf(this) ?? -1;
        public bool Collapsed { get => m_collapsed; set { if (m_collapsed == value) return; m_collapsed = value; Redraw(); CollapsedChanged?.Invoke(this, EventArgs.Empty); } }
        public void Collapse() => Collapsed = true;
        public void Expand() => Collapsed = false;
        public event EventHandler CollapsedChanged;
        public ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            if (!recursive) return new ReadOnlyDataRowList(m_rows);
            return new ReadOnlyDataRowList(m_rows.Concat(m_groups.SelectMany(g => g.GetSortedDataRows(true))));
        }
        internal void Reset(object key, int level, Group parent, IGridOwner owner)
        {
            Key = key; Level = level; ParentGroup = parent; m_owner = owner; m_grid = owner.Grid;
            if (Title == null || Title == Convert.ToString(Key)) Title = Convert.ToString(key);
            m_rows.Clear(); m_groups.Clear();
            foreach (Row r in HeaderRows) { r.m_grid = m_grid; r.ParentGroup = this; }
        }
        internal void SortSubGroups() { foreach (var g in m_groups) g.SortSubGroups(); m_groups.Sort(CompareKeys); }
        internal static int CompareKeys(Group a, Group b)
        {
            try { return System.Collections.Comparer.Default.Compare(a.Key, b.Key); }
            catch (ArgumentException) { return string.Compare(Convert.ToString(a.Key), Convert.ToString(b.Key), StringComparison.CurrentCulture); }
        }
        public override object Clone()
        {
            var g = (Group)base.Clone();
            g.m_rows = new List<DataRow>(); g.m_groups = new List<Group>(); g.CollapsedChanged = null;
            g.HeaderRows = new RowList { OwnerGroup = g }; g.FooterRows = new RowList { OwnerGroup = g };
            foreach (Row r in HeaderRows) g.HeaderRows.Add((Row)r.Clone());
            foreach (Row r in FooterRows) g.FooterRows.Add((Row)r.Clone());
            return g;
        }
    }

    /// <summary>A grid of the child rows of a data row (a relation of its item, named by DataMember).</summary>
    public class DetailGrid : GroupBase, IGridOwner
    {
        private GridData m_dataManager;
        internal IGridOwner m_templateOwner;
        private bool m_collapsed = true;
        public DetailGrid()
        {
            m_dataManager = new GridData(this);
            Columns = new ColumnList(this); DataRows = new DataRowList(this);
            HeaderRows = new RowList(this); FooterRows = new RowList(this);
            GroupTemplates = new GroupList(this); DetailGridTemplates = new DetailGridList(this);
            SortedColumns = new SortedColumnList(this);
        }
        GridControl IGridOwner.Grid => m_grid;
        GridData IGridOwner.Data => m_dataManager;
        public override GridControl GridControl => m_grid;
        public ColumnList Columns { get; private set; }
        public DataRowList DataRows { get; private set; }
        public RowList HeaderRows { get; private set; }
        public RowList FooterRows { get; private set; }
        public GroupList GroupTemplates { get; private set; }
        public DetailGridList DetailGridTemplates { get; private set; }
        public SortedColumnList SortedColumns { get; private set; }
        public ReadOnlyGroupList Groups => m_dataManager.Groups;
        public DataRow ParentDataRow { get; private set; }
        public DetailGrid Template { get; private set; }
        public string Title { get; set; }
        /// <summary>The margin drawn at the detail grid's side (its visibility and width).</summary>
        public GroupMargin SideMargin { get; } = new GroupMargin();
        /// <summary>Whether lines join the detail grid to its parent row.</summary>
        public bool ShowTreeLines { get; set; } = true;
        public DataRow DataRowTemplate { get => m_dataManager.Template; set => m_dataManager.Template = value; }
        public string DataMember { get; set; }
        /// <summary>The blank rows above and below the detail grid's rows (their height is the margin).</summary>
        public Margin TopMargin { get; } = new Margin();
        public Margin BottomMargin { get; } = new Margin();
        public bool AllowCellNavigation { get; set; } = true;
        public object DataSource { get => m_dataManager.DataSource; set { m_dataManager.DataSource = value; m_dataManager.Bind(); } }
        public bool Collapsed { get => m_collapsed; set { if (m_collapsed == value) return; m_collapsed = value; Redraw(); CollapsedChanged?.Invoke(this, EventArgs.Empty); } }
        public void Collapse() => Collapsed = true;
        public void Expand() => Collapsed = false;
        public event EventHandler CollapsedChanged;
        /// <summary>Raised for each group made in this detail grid, as the grid's own GroupAdded.</summary>
        public event GroupAddedEventHandler GroupAdded;
        /// <summary>Raised when the detail grid's rows have been put into groups again.</summary>
        public event EventHandler GroupingUpdated;
        internal void RaiseGroupAdded(Group g, DataRow first) => GroupAdded?.Invoke(this, new GroupAddedEventArgs(g, first));
        public void UpdateGrouping() { m_dataManager.Regroup(); GroupingUpdated?.Invoke(this, EventArgs.Empty); }
        public void UpdateDetailGrids() { foreach (DataRow r in DataRows) foreach (DetailGrid d in r.DetailGrids) d.Rebind(); }
        void IGridOwner.OnColumnAdded(Column c) { foreach (DataRow r in DataRows) r.SyncCells(Columns); m_grid?.RaiseColumnAdded(c); }
        void IGridOwner.OnColumnRemoved(Column c) { SortedColumns.m_items.Remove(c); }
        void IGridOwner.OnSortChanged(Column c)
        {
            if (c.SortDirection == SortDirection.None) SortedColumns.m_items.Remove(c);
            else if (!SortedColumns.Contains(c)) SortedColumns.m_items.Add(c);
            m_dataManager.Resort(); Redraw();
        }

        internal void SetParentRow(DataRow row, DetailGrid template)
        {
            ParentDataRow = row; Template = template; m_grid = row.m_grid; ParentGrid = row.ParentGrid;
            m_grid?.RaiseInitializingDetailGrid(this);
            Rebind();
        }
        /// <summary>Takes the child rows of the parent row's item: a DataRowView's relation, or a list property.</summary>
        internal void Rebind()
        {
            var item = ParentDataRow?.SourceObject;
            if (item == null || string.IsNullOrEmpty(DataMember)) return;
            if (item is System.Data.DataRowView drv && drv.DataView.Table.ChildRelations.Contains(DataMember))
                m_dataManager.DataSource = drv.CreateChildView(DataMember);
            else
                m_dataManager.DataSource = System.Windows.Forms.ListBindingHelper.GetList(item, DataMember);
            m_dataManager.Bind();
        }

        public override object Clone()
        {
            var d = (DetailGrid)MemberwiseClone();
            d.m_dataManager = new GridData(d);
            d.m_dataManager.Template = m_dataManager.Template;
            d.CollapsedChanged = null; d.GroupAdded = null; d.GroupingUpdated = null;
            d.Columns = new ColumnList(d); foreach (Column c in Columns) d.Columns.Add((Column)c.Clone());
            d.DataRows = new DataRowList(d);
            d.HeaderRows = new RowList(d); foreach (Row r in HeaderRows) d.HeaderRows.Add((Row)r.Clone());
            d.FooterRows = new RowList(d); foreach (Row r in FooterRows) d.FooterRows.Add((Row)r.Clone());
            d.GroupTemplates = new GroupList(d); foreach (Group g in GroupTemplates) d.GroupTemplates.Add((Group)g.Clone());
            d.DetailGridTemplates = new DetailGridList(d); foreach (DetailGrid g in DetailGridTemplates) d.DetailGridTemplates.Add(g);
            d.SortedColumns = new SortedColumnList(d); foreach (Column c in SortedColumns) { var dc = d.Columns[c.FieldName]; if (dc != null) d.SortedColumns.m_items.Add(dc); }
            return d;
        }
    }
}
