// Stand-in for Syncfusion.Grouping.Base / Syncfusion.Grid.Grouping.Windows: a grouping grid.
// The engine reads its DataSource (IList, DataTable/DataView, IListSource) into records whose
// field values come back by column name, keeps the sorted columns and the selected and current
// records, and the control shows them in a grid whose cells ask QueryCellStyleInfo for their look.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Collections;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace Syncfusion.Grouping
{
    public partial class Element
    {
        public Element(Table table) { ParentTable = table; }
        public Table ParentTable { get; }
        public virtual Record GetRecord() => this as Record;
        /// <summary>The data source item of the element's record.</summary>
        public object GetData() => GetRecord()?.Data;
        public Element ParentElement => null;
        public virtual DisplayElementKind Kind => DisplayElementKind.None;
        public bool IsRecord() => this is Record;
    }

    public enum DisplayElementKind { None, Record, Caption, ColumnHeader, Summary, GroupPreview, AddNewRecord }

    /// <summary>One row of the data source.</summary>
    public partial class Record : Element
    {
        public Record(Table table, object data) : base(table) { Data = data; }
        public object Data { get; }
        public override DisplayElementKind Kind => DisplayElementKind.Record;
        public object GetSourceObject() => Data;

        public object GetValue(string name)
        {
            var unbound = ParentTable?.TableDescriptor.Unbound(name);
            if (unbound != null) return ParentTable.TableDescriptor.QueryUnbound(this, unbound);
            var row = Data as DataRowView;
            if (row != null) return row.Row.Table.Columns.Contains(name) ? row[name] : null;
            var dr = Data as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(name) ? dr[name] : null;
            if (Data == null) return null;
            var p = TypeDescriptor.GetProperties(Data).Find(name, true);
            return p?.GetValue(Data);
        }

        public object GetValue(FieldDescriptor f) => GetValue(f.Name);

        /// <summary>Sets a field's value (RecordValueChanging may cancel or change it; an unbound field goes to SaveValue), then raises RecordValueChanged.</summary>
        public void SetValue(string name, object value)
        {
            var td = ParentTable?.TableDescriptor;
            var field = td == null ? null : td.Unbound(name) ?? td.Fields.FirstOrDefault(f => f.Name == name) ?? new FieldDescriptor(name);
            if (td != null && !td.Changing(this, field, ref value)) return;
            if (td != null && td.Unbound(name) != null) td.SaveUnbound(this, field, value);
            else Store(name, value);
            td?.Changed(this, field);
        }

        void Store(string name, object value)
        {
            var row = Data as DataRowView;
            if (row != null) { row[name] = value ?? DBNull.Value; return; }
            var p = Data == null ? null : TypeDescriptor.GetProperties(Data).Find(name, true);
            p?.SetValue(Data, value);
        }

        public bool IsSelected() => ParentTable.SelectedRecords.Contains(this);
        public void SetSelected(bool selected)
        {
            if (selected) ParentTable.SelectedRecords.Add(this);
            else ParentTable.SelectedRecords.Remove(this);
        }

        public bool SetCurrent() { ParentTable.CurrentRecord = this; return true; }
        public void BeginEdit() { }
        public void EndEdit() { }
        public void CancelEdit() { }
        public void Delete() { ParentTable.DeleteRecord(this); }
        public int GetSourceIndex() => ParentTable.Records.IndexOf(this);
        public int GetRowIndex() => ParentTable.Records.IndexOf(this) + 1;
    }

    public partial class SelectedRecord
    {
        public SelectedRecord(Record r) { Record = r; }
        public Record Record { get; }
        /// <summary>The record's index in the data source.</summary>
        public int GetSourcePosition() => Record.ParentTable.UnsortedRecords.IndexOf(Record);
    }

    public partial class SelectedRecordsCollection : IEnumerable<SelectedRecord>
    {
        readonly Table table;
        readonly List<SelectedRecord> list = new List<SelectedRecord>();
        internal SelectedRecordsCollection(Table table) { this.table = table; }

        public int Count => list.Count;
        public SelectedRecord this[int i] => list[i];
        public bool Contains(Record r) => list.Any(s => s.Record == r);

        int eventsDisabled;

        /// <summary>Holds SelectedRecordsChanged until EnableEvents is called as often.</summary>
        public void DisableEvents() { eventsDisabled++; }
        public void EnableEvents() { if (eventsDisabled > 0) eventsDisabled--; }

        void Raise(SelectedRecordsChangedType type, Record r)
        {
            if (eventsDisabled == 0) table.OnSelectedRecordsChanged(type, r);
        }

        public void Add(Record r)
        {
            if (r == null || Contains(r)) return;
            list.Add(new SelectedRecord(r));
            Raise(SelectedRecordsChangedType.Added, r);
        }

        public void Remove(Record r)
        {
            if (list.RemoveAll(s => s.Record == r) > 0) Raise(SelectedRecordsChangedType.Removed, r);
        }

        public void Remove(SelectedRecord r) { if (r != null) Remove(r.Record); }

        public void Clear()
        {
            if (list.Count == 0) return;
            list.Clear();
            Raise(SelectedRecordsChangedType.Clear, null);
        }

        public SelectedRecord[] GetItems() => list.ToArray();
        public IEnumerator<SelectedRecord> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public enum SelectedRecordsChangedType { Added, Removed, Clear, Clearing, Changed }

    public partial class SelectedRecordsChangedEventArgs : EventArgs
    {
        public SelectedRecordsChangedEventArgs(Table table, SelectedRecordsChangedType action, Record record)
        {
            Table = table; Action = action; Record = record;
            SelectedRecord = record == null ? null : new SelectedRecord(record);
        }
        public Table Table { get; }
        public SelectedRecordsChangedType Action { get; }
        public Record Record { get; }
        public SelectedRecord SelectedRecord { get; }
    }
    public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);

    public enum SortOrder { Ascending, Descending, None }

    public class TableListChangedEventArgs : EventArgs
    {
        public TableListChangedEventArgs(Table table, ListChangedEventArgs inner) { Table = table; Inner = inner; }
        public Table Table { get; }
        public ListChangedEventArgs Inner { get; }
        public ListChangedType ListChangedType => Inner.ListChangedType;
    }
    public delegate void TableListChangedEventHandler(object sender, TableListChangedEventArgs e);

    public enum RecordChangedType { Added, Removed, Changed, ItemChanged }

    public partial class RecordChangedEventArgs : EventArgs
    {
        public RecordChangedEventArgs(RecordChangedType action, Record record) { Action = action; Record = record; }
        public RecordChangedType Action { get; }
        public Record Record { get; }
    }
    public delegate void RecordChangedEventHandler(object sender, RecordChangedEventArgs e);

    public partial class RecordEventArgs : CancelEventArgs
    {
        public RecordEventArgs(Record record) { Record = record; }
        public Record Record { get; }
    }

    public partial class RecordsInTableCollectionBase : List<Record>
    {
    }

    public partial class RecordsInTableCollection : RecordsInTableCollectionBase
    {
    }

    /// <summary>The records of the engine's data source, as shown (sorted) and as they came.</summary>
    public partial class Table
    {
        Record current;

        public Table(TableDescriptor descriptor) { TableDescriptor = descriptor; SelectedRecords = new SelectedRecordsCollection(this); }

        public TableDescriptor TableDescriptor { get; internal set; }
        public RecordsInTableCollection Records { get; } = new RecordsInTableCollection();
        public RecordsInTableCollection UnsortedRecords { get; } = new RecordsInTableCollection();
        public RecordsInTableCollection FilteredRecords => Records;
        public RecordsInTableCollection DisplayElements => Records;
        public RecordsInTableCollection NestedDisplayElements => Records;
        public SelectedRecordsCollection SelectedRecords { get; }
        public string TableName => TableDescriptor.Name;

        public event SelectedRecordsChangedEventHandler SelectedRecordsChanged;
        public event RecordChangedEventHandler RecordChanged;
        public event EventHandler CurrentRecordChanged;
        public event RecordEventHandler RecordDeleting;

        public Record CurrentRecord
        {
            get { return current; }
            set { current = value; CurrentRecordChanged?.Invoke(this, EventArgs.Empty); }
        }

        public int GetRecordCount() => Records.Count;
        public void ResetCurrentRecord() { CurrentRecord = null; }

        internal void OnSelectedRecordsChanged(SelectedRecordsChangedType type, Record r)
        {
            SelectedRecordsChanged?.Invoke(this, new SelectedRecordsChangedEventArgs(this, type, r));
        }

        internal void DeleteRecord(Record r)
        {
            var e = new RecordEventArgs(r);
            RecordDeleting?.Invoke(this, e);
            if (e.Cancel) return;
            var list = TableDescriptor.List;
            var drv = r.Data as DataRowView;
            if (drv != null) drv.Delete();
            else if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(r.Data);
            Records.Remove(r); UnsortedRecords.Remove(r); SelectedRecords.Remove(r);
            RecordChanged?.Invoke(this, new RecordChangedEventArgs(RecordChangedType.Removed, r));
        }

        /// <summary>Reads the data source again and sorts by the sorted columns.</summary>
        public void Reload()
        {
            Records.Clear(); UnsortedRecords.Clear();
            var list = TableDescriptor.List;
            if (list != null)
                foreach (var o in list) UnsortedRecords.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridRecord(this, o));
            var filters = TableDescriptor.RecordFilters;
            IEnumerable<Record> sorted = filters.Count == 0 ? UnsortedRecords : UnsortedRecords.Where(filters.Matches).ToList();
            IOrderedEnumerable<Record> ordered = null;
            foreach (var s in TableDescriptor.SortedColumns)
            {
                var name = s.Name;
                Func<Record, object> key = r => r.GetValue(name);
                var own = s.Comparer;
                var cmp = own != null ? Comparer<object>.Create(own.Compare) : Comparer<object>.Create(CompareValues);
                if (ordered == null)
                    ordered = s.SortDirection == ListSortDirection.Descending ? sorted.OrderByDescending(key, cmp) : sorted.OrderBy(key, cmp);
                else
                    ordered = s.SortDirection == ListSortDirection.Descending ? ordered.ThenByDescending(key, cmp) : ordered.ThenBy(key, cmp);
            }
            Records.AddRange(ordered ?? sorted);
            if (current != null && !Records.Contains(current)) current = null;
        }

        static int CompareValues(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            var ca = a as IComparable;
            if (ca != null && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }

    public partial class SourceListSetEntry
    {
        public SourceListSetEntry(string name, object list) { Name = name; List = list; }
        public string Name { get; }
        public object List { get; }
    }

    /// <summary>Data sources by name, for related tables.</summary>
    public partial class SourceListSet : System.Collections.ObjectModel.KeyedCollection<string, SourceListSetEntry>
    {
        protected override string GetKeyForItem(SourceListSetEntry item) => item.Name;
        public new SourceListSetEntry this[string name]
        {
            get { return Contains(name) ? base[name] : null; }
            set { Remove(name); if (value != null) Add(value); }
        }
    }

    public partial class FieldDescriptor
    {
        public FieldDescriptor() { }
        public FieldDescriptor(string name) { Name = name; MappingName = name; }
        public FieldDescriptor(string name, Type type) : this(name) { FieldPropertyType = type; }
        public string Name { get; set; }
        public string MappingName { get; set; }
        public Type FieldPropertyType { get; set; }
        public bool ReadOnly { get; set; }
    }

    public partial class SortColumnDescriptor
    {
        public SortColumnDescriptor() { }
        public SortColumnDescriptor(string name) { Name = name; }
        public SortColumnDescriptor(string name, ListSortDirection direction) { Name = name; SortDirection = direction; }
        public string Name { get; set; }
        public ListSortDirection SortDirection { get; set; }
        /// <summary>Orders the column's values instead of their own comparison, when set.</summary>
        public IComparer Comparer { get; set; }
    }

    /// <summary>A list that says what was added or removed, before and after.</summary>
    public partial class NotifyList<T> : System.Collections.ObjectModel.Collection<T>
    {
        public event ListPropertyChangedEventHandler Changing;
        public event ListPropertyChangedEventHandler Changed;

        protected override void InsertItem(int index, T item)
        {
            Changing?.Invoke(this, new ListPropertyChangedEventArgs(ListPropertyChangedType.Insert, index, item));
            base.InsertItem(index, item);
            Changed?.Invoke(this, new ListPropertyChangedEventArgs(ListPropertyChangedType.Add, index, item));
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            Changing?.Invoke(this, new ListPropertyChangedEventArgs(ListPropertyChangedType.Remove, index, item));
            base.RemoveItem(index);
            Changed?.Invoke(this, new ListPropertyChangedEventArgs(ListPropertyChangedType.Remove, index, item));
        }

        protected override void ClearItems()
        {
            if (Count == 0) return; // nothing to clear: nothing changes, nothing is raised
            Changing?.Invoke(this, new ListPropertyChangedEventArgs(ListPropertyChangedType.Clear, -1, null));
            base.ClearItems();
            Changed?.Invoke(this, new ListPropertyChangedEventArgs(ListPropertyChangedType.Clear, -1, null));
        }

        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
    }

    public partial class SortColumnDescriptorCollection : NotifyList<SortColumnDescriptor>
    {
        public void Add(string name) { Add(new SortColumnDescriptor(name)); }
        public void Add(string name, ListSortDirection d) { Add(new SortColumnDescriptor(name, d)); }
        public SortColumnDescriptor this[string name] => this.FirstOrDefault(s => s.Name == name);
        public bool Contains(string name) => this.Any(s => s.Name == name);
        public int IndexOf(string name) { for (int i = 0; i < Count; i++) if (this[i].Name == name) return i; return -1; }
        public void Remove(string name) { var s = this[name]; if (s != null) Remove(s); }
        /// <summary>Drops the sorted columns (and their handlers' work) when the grid goes.</summary>
        public void Dispose() { Clear(); }
    }

    public partial class FieldDescriptorCollection : List<FieldDescriptor>
    {
        public FieldDescriptor this[string name] => Find(f => f.Name == name);
        public bool Contains(string name) => Exists(f => f.Name == name);
        public void Add(string name) { Add(new FieldDescriptor(name)); }
        public void Remove(string name) { RemoveAll(f => f.Name == name); }
    }

    /// <summary>What the engine shows of its data source: fields, sort, grouping.</summary>
    public partial class TableDescriptor : SourceListDescriptor
    {
        public IList List { get; set; }
        public FieldDescriptorCollection Fields { get; } = new FieldDescriptorCollection();
        public FieldDescriptorCollection UnboundFields { get; } = new FieldDescriptorCollection();
        public SortColumnDescriptorCollection SortedColumns { get; } = new SortColumnDescriptorCollection();
        public SortColumnDescriptorCollection GroupedColumns { get; } = new SortColumnDescriptorCollection();
        public bool AllowEdit { get; set; } = true;
        public bool AllowNew { get; set; } = true;
        public bool AllowRemove { get; set; } = true;
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    using Syncfusion.Grouping;

    /// <summary>A record of a grouping grid's table.</summary>
    public partial class GridRecord : Record
    {
        public GridRecord(Table table, object data) : base(table, data) { }
    }

    public partial class GridColumnDescriptor
    {
        public GridColumnDescriptor() { }
        public GridColumnDescriptor(string name) { Name = name; MappingName = name; }
        public GridColumnDescriptor(string name, string mappingName, string headerText, bool readOnly, int width)
        {
            Name = name; MappingName = mappingName; HeaderText = headerText; ReadOnly = readOnly; Width = width;
        }

        public string Name { get; set; }
        public string MappingName { get; set; }
        string headerText;
        public string HeaderText { get { return headerText ?? Name; } set { headerText = value; } }
        public int Width { get; set; } = 100;
        public bool ReadOnly { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroupByColumn { get; set; } = true;
        public GridColumnAppearance Appearance { get; } = new GridColumnAppearance();
        public override string ToString() => Name;
    }

    public partial class GridColumnAppearance
    {
        public GridTableCellStyleInfo AnyRecordFieldCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AlternateRecordFieldCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo ColumnHeaderCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AnyCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AnyHeaderCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo RecordFieldCell { get; } = new GridTableCellStyleInfo();
    }

    public partial class GridVisibleColumnDescriptor
    {
        public GridVisibleColumnDescriptor() { }
        public GridVisibleColumnDescriptor(string name) { Name = name; }
        public string Name { get; set; }
        public override string ToString() => Name;
    }

    public partial class GridColumnDescriptorCollection : NotifyList<GridColumnDescriptor>
    {
        public GridColumnDescriptor this[string name] => this.FirstOrDefault(c => c.Name == name || c.MappingName == name);
        public int IndexOf(string name) { for (int i = 0; i < Count; i++) if (this[i].Name == name) return i; return -1; }
        public bool Contains(string name) => IndexOf(name) >= 0;
        public void Add(string name) { Add(new GridColumnDescriptor(name)); }
        public void Remove(string name) { var c = this[name]; if (c != null) Remove(c); }
        public void LoadDefault() { }
    }

    public partial class GridVisibleColumnDescriptorCollection : NotifyList<GridVisibleColumnDescriptor>
    {
        public void Move(int from, int to)
        {
            var c = this[from];
            RemoveAt(from);
            Insert(Math.Min(to, Count), c);
        }
        public GridVisibleColumnDescriptor this[string name] => this.FirstOrDefault(c => c.Name == name);
        public int IndexOf(string name) { for (int i = 0; i < Count; i++) if (this[i].Name == name) return i; return -1; }
        public bool Contains(string name) => IndexOf(name) >= 0;
        public void Add(string name) { Add(new GridVisibleColumnDescriptor(name)); }
        public void Remove(string name) { var c = this[name]; if (c != null) Remove(c); }
        public void LoadDefault() { }
    }

    /// <summary>A master-details relation of a table to a child table.</summary>
    public partial class GridRelationDescriptor
    {
        public string Name { get; set; }
        public string ChildTableName { get; set; }
        public Syncfusion.Grouping.RelationKind RelationKind { get; set; }
    }

    public partial class GridRelationDescriptorCollection : NotifyList<GridRelationDescriptor>
    {
        /// <summary>A new collection with the same relations.</summary>
        public object Clone() { var c = new GridRelationDescriptorCollection(); c.AddRange(this); return c; }
        /// <summary>Drops every relation.</summary>
        public void Reset() { Clear(); }
    }

    public partial class GridTableDescriptor : TableDescriptor
    {
        public GridRelationDescriptorCollection Relations { get; set; } = new GridRelationDescriptorCollection();
        public GridColumnDescriptorCollection Columns { get; } = new GridColumnDescriptorCollection();
        public GridVisibleColumnDescriptorCollection VisibleColumns { get; } = new GridVisibleColumnDescriptorCollection();
        public GridColumnAppearance Appearance { get; } = new GridColumnAppearance();

        /// <summary>The columns on screen: the visible ones if listed, else all.</summary>
        public IList<GridColumnDescriptor> ShownColumns()
        {
            if (VisibleColumns.Count == 0) return Columns.ToList();
            return VisibleColumns.Select(v => Columns[v.Name]).Where(c => c != null).ToList();
        }

        public int ColumnToRowColIndex(string name) { var l = ShownColumns(); for (int i = 0; i < l.Count; i++) if (l[i].Name == name) return i + 1; return -1; }
    }

    public enum GridTableCellType { None, RecordFieldCell, AlternateRecordFieldCell, ColumnHeaderCell, CaptionCell, RecordRowHeaderCell, AlternateRecordRowHeaderCell, ColumnHeaderRowHeaderCell, AddNewRecordFieldCell, CaptionLabelCell, CaptionSection, CaptionSummaryCell, DetailsRecordFieldCell, ExpandableGroupCaptionCell, GroupCaptionCell, NestedTableControl }

    public partial class GridTableCellStyleInfo : GridStyleInfo
    {
        GridTableCellStyleInfoIdentity tableCellIdentity;
        public GridTableCellStyleInfoIdentity TableCellIdentity { get { return tableCellIdentity; } internal set { tableCellIdentity = value; CellIdentity = value; } }
    }

    public partial class GridTableCellStyleInfoIdentity : GridStyleInfoIdentity
    {
        public GridTableCellStyleInfoIdentity(GridTable table, int row, int col, GridTableCellType type, Element element, GridColumnDescriptor column)
            : base(row, col)
        {
            Table = table; TableCellType = type; DisplayElement = element; Column = column;
        }
        public GridTable Table { get; }
        public GridTableCellType TableCellType { get; }
        public Element DisplayElement { get; }
        public GridColumnDescriptor Column { get; }
        public SortColumnDescriptor GroupedColumn => null;
    }

    public partial class GridTableCellStyleInfoEventArgs : EventArgs
    {
        public GridTableCellStyleInfoEventArgs(GridTableCellStyleInfo style) { Style = style; TableCellIdentity = style.TableCellIdentity; }
        public GridTableCellStyleInfo Style { get; }
        public GridTableCellStyleInfoIdentity TableCellIdentity { get; }
        /// <summary>Set by a handler that has given the cell its value itself.</summary>
        public bool Handled { get; set; }
    }

    public partial class GridTable : Table
    {
        public GridTable(GridTableDescriptor d) : base(d) { }
        public new GridTableDescriptor TableDescriptor => (GridTableDescriptor)base.TableDescriptor;
        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;
        internal void OnQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e) { QueryCellStyleInfo?.Invoke(this, e); }
    }

    public partial class GridEngine
    {
        public GridEngine() { }
        internal GridEngine(GridGroupingControl owner) { Owner = owner; }
        internal GridGroupingControl Owner { get; }
        public GridTableDescriptor TableDescriptor => Owner?.TableDescriptor;
        public bool AllowResetTableDescriptorWhenDataSourceSetNull { get; set; } = true;
        public event EventHandler DataSourceChanged;
        internal void OnDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>The grid that shows the table: header row, then one row a record.</summary>
    public partial class GridTableControl : GridControlBase
    {
        readonly GridGroupingControl owner;

        internal GridTableControl(GridGroupingControl owner) : base(new GridTableModel())
        {
            this.owner = owner;
            Model.Owner = owner;
            Dock = DockStyle.Fill;
            Model.QueryRowCount += (s, e) => e.Count = owner.Table.Records.Count;
            Model.QueryColCount += (s, e) => e.Count = owner.TableDescriptor.ShownColumns().Count;
            Model.QueryColWidth += (s, e) =>
            {
                var cols = owner.TableDescriptor.ShownColumns();
                if (e.Index == 0) e.Size = 18;
                else if (e.Index <= cols.Count) e.Size = cols[e.Index - 1].Width;
            };
            Model.QueryCellInfo += (s, e) => owner.FillCell(e.RowIndex, e.ColIndex, e.Style);
            CellClick += (s, e) =>
            {
                var cols = owner.TableDescriptor.ShownColumns();
                if (e.RowIndex == 0 && e.ColIndex >= 1 && e.ColIndex <= cols.Count) { HeaderClicked(e, cols[e.ColIndex - 1]); return; }
                var r = owner.RecordAt(e.RowIndex);
                if (r == null) return;
                owner.Table.CurrentRecord = r;
                var mode = owner.TableOptions.ListBoxSelectionMode;
                if (mode == SelectionMode.None) return;
                if ((ModifierKeys & Keys.Control) == 0 || mode == SelectionMode.One) owner.Table.SelectedRecords.Clear();
                owner.Table.SelectedRecords.Add(r);
                Invalidate();
            };
        }

        public GridTable Table => owner.Table;
        public GridTableDescriptor TableDescriptor => owner.TableDescriptor;
        public new GridTableModel Model => (GridTableModel)base.Model;
        public GridTableModel TableModel => Model;
    }

    public class GridTableControlEventArgs : EventArgs
    {
        public GridTableControlEventArgs(GridTableControl tableControl) { TableControl = tableControl; }
        public GridTableControl TableControl { get; }
    }
    public delegate void GridTableControlEventHandler(object sender, GridTableControlEventArgs e);

    public class GridTableControlCancelEventArgs : CancelEventArgs
    {
        public GridTableControlCancelEventArgs(GridTableControl tableControl) { TableControl = tableControl; }
        public GridTableControl TableControl { get; }
    }
    public delegate void GridTableControlCancelEventHandler(object sender, GridTableControlCancelEventArgs e);

    public class GridTableControlKeyPressEventArgs : GridTableControlEventArgs
    {
        public GridTableControlKeyPressEventArgs(GridTableControl tableControl, KeyPressEventArgs inner) : base(tableControl) { Inner = inner; }
        public KeyPressEventArgs Inner { get; }
    }
    public delegate void GridTableControlKeyPressEventHandler(object sender, GridTableControlKeyPressEventArgs e);

    public class GridTableControlKeyEventArgs : GridTableControlEventArgs
    {
        public GridTableControlKeyEventArgs(GridTableControl tableControl, KeyEventArgs inner) : base(tableControl) { Inner = inner; }
        public KeyEventArgs Inner { get; }
    }
    public delegate void GridTableControlKeyEventHandler(object sender, GridTableControlKeyEventArgs e);

    /// <summary>The cells of a grouping grid's table: row 0 the column headers, then a row a shown record.</summary>
    public partial class GridTableModel : GridModel
    {
        public GridTableModel() { }
        internal GridGroupingControl Owner { get; set; }
        public new int RowCount => GetRowCount();
        public new int ColCount => GetColCount();
        /// <summary>The record shown in a row (null for the header row).</summary>
        public Element GetDisplayElementAt(int rowIndex) => Owner?.RecordAt(rowIndex);
        /// <summary>A cell's style with its table identity (row, column, kind of cell, record).</summary>
        public new GridTableCellStyleInfo this[int rowIndex, int colIndex] => Owner.TableCellStyle(rowIndex, colIndex);
    }

    /// <summary>A grid of the records of its DataSource, sortable and selectable.</summary>
    public partial class GridGroupingControl : Control, ISupportInitialize
    {
        object dataSource;

        public GridGroupingControl()
        {
            Engine = new GridEngine(this);
            tableDescriptor = new GridTableDescriptor();
            Table = new GridTable(tableDescriptor);
            TableControl = new GridTableControl(this);
            Controls.Add(TableControl);
            ForwardTableControlEvents();
            ForwardGroupingEvents();
            Watch(tableDescriptor, true);
            Size = new Size(240, 150);
        }

        GridTableDescriptor tableDescriptor;

        /// <summary>The shown table's descriptor; a new one takes over the table and its data.</summary>
        public GridTableDescriptor TableDescriptor
        {
            get { return tableDescriptor; }
            set
            {
                if (value == null || value == tableDescriptor) return;
                Watch(tableDescriptor, false);
                value.List = tableDescriptor.List;
                tableDescriptor = value;
                ((Syncfusion.Grouping.Table)Table).TableDescriptor = value;
                Watch(value, true);
                Reload();
            }
        }

        void Watch(GridTableDescriptor d, bool on)
        {
            if (on)
            {
                d.SortedColumns.Changed += DescriptorSortChanged;
                d.Columns.Changed += DescriptorColumnsChanged;
                d.VisibleColumns.Changed += DescriptorColumnsChanged;
            }
            else
            {
                d.SortedColumns.Changed -= DescriptorSortChanged;
                d.Columns.Changed -= DescriptorColumnsChanged;
                d.VisibleColumns.Changed -= DescriptorColumnsChanged;
            }
        }

        void DescriptorSortChanged(object sender, ListPropertyChangedEventArgs e) { Reload(); }
        void DescriptorColumnsChanged(object sender, ListPropertyChangedEventArgs e) { TableControl.Invalidate(); }
        public GridTable Table { get; }
        public GridTableControl TableControl { get; }
        public GridTableModel TableModel => TableControl.TableModel;
        public GridEngine Engine { get; }
        public SourceListSet SourceListSet { get; } = new SourceListSet();
        public event EventHandler DataSourceChanged;

        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo
        {
            add { Table.QueryCellStyleInfo += value; }
            remove { Table.QueryCellStyleInfo -= value; }
        }

        public event SelectedRecordsChangedEventHandler SelectedRecordsChanged
        {
            add { Table.SelectedRecordsChanged += value; }
            remove { Table.SelectedRecordsChanged -= value; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                var ls = value as IListSource;
                TableDescriptor.List = ls != null ? ls.GetList() : value as IList ?? (value as IEnumerable)?.Cast<object>().ToList();
                if (TableDescriptor.Columns.Count == 0) LoadColumns();
                Reload();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
                Engine.OnDataSourceChanged();
            }
        }

        void LoadColumns()
        {
            var typed = TableDescriptor.List as ITypedList;
            PropertyDescriptorCollection props = typed != null ? typed.GetItemProperties(null)
                : TableDescriptor.List != null && TableDescriptor.List.Count > 0 ? TypeDescriptor.GetProperties(TableDescriptor.List[0]) : null;
            if (props == null) return;
            foreach (PropertyDescriptor p in props)
                if (p.IsBrowsable) TableDescriptor.Columns.Add(new GridColumnDescriptor(p.Name));
        }

        public void Reload() { Table.Reload(); TableControl.Invalidate(); }
        public override void Refresh() { Reload(); base.Refresh(); }

        internal Record RecordAt(int row) => row >= 1 && row <= Table.Records.Count ? Table.Records[row - 1] : null;

        internal void FillCell(int row, int col, GridStyleInfo style) { style.CopyFrom(TableCellStyle(row, col)); }

        internal GridTableCellStyleInfo TableCellStyle(int row, int col)
        {
            var cols = TableDescriptor.ShownColumns();
            var column = col >= 1 && col <= cols.Count ? cols[col - 1] : null;
            var record = RecordAt(row);
            var type = row == 0 ? GridTableCellType.ColumnHeaderCell : col == 0 ? GridTableCellType.RecordRowHeaderCell : GridTableCellType.RecordFieldCell;
            var cell = new GridTableCellStyleInfo();
            if (column != null)
                cell.CopyFrom(row == 0 ? column.Appearance.ColumnHeaderCell : column.Appearance.AnyRecordFieldCell);
            else if (row == 0 && col == 0)
                cell.CopyFrom(Appearance.TopLeftHeaderCell);
            cell.TableCellIdentity = new GridTableCellStyleInfoIdentity(Table, row, col, type, record, column);
            if (row == 0) cell.CellValue = column?.HeaderText;
            else if (record != null && column != null) cell.CellValue = record.GetValue(column.MappingName ?? column.Name);
            if (record != null && record.IsSelected()) cell.BackColor = SystemColors.Highlight;
            Table.OnQueryCellStyleInfo(new GridTableCellStyleInfoEventArgs(cell));
            return cell;
        }

        public void BeginUpdate() { }
        public void EndUpdate() { Reload(); }
        public void EndUpdate(bool rebindingDataSource) { Reload(); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
