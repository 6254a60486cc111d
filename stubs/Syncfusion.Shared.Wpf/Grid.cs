// Stand-in for Syncfusion.Grid.Wpf (GridDataControl): a WPF control that holds the grid's columns,
// its group and sort columns and its selected records, raises the selection and grouping events
// when those change, filters the bound items by the columns' filter predicates, saves and restores
// its column layout as a string, and shows a column chooser that hides and shows columns. Rows are
// not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syncfusion.Linq;
using Syncfusion.Windows.Data;

namespace Syncfusion.Windows.Data
{
    public enum PredicateType { And, Or }

    /// <summary>One condition of a column's filter: the column's value compared with FilterValue.</summary>
    public class FilterPredicate
    {
        public FilterType FilterType { get; set; }
        public PredicateType PredicateType { get; set; }
        public object FilterValue { get; set; }
        public bool IsCaseSensitive { get; set; }
        public FilterBehavior FilterBehavior { get; set; }

        internal bool Matches(object value)
        {
            if (FilterType == FilterType.LessThan)
            {
                double a, b;
                return double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out a)
                    && double.TryParse(Convert.ToString(FilterValue, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out b)
                    && a < b;
            }
            return string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(FilterValue, CultureInfo.InvariantCulture),
                IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace Syncfusion.Windows.Controls.Grid
{
    /// <summary>A column's width: a number of pixels, or sized to its cells or its header.</summary>
    public struct GridDataControlLength
    {
        public GridDataControlLength(double value) : this() { Value = value; }
        private GridDataControlLength(bool toCells, bool toHeader) : this() { IsSizeToCells = toCells; IsSizeToHeader = toHeader; }
        public double Value { get; private set; }
        public bool IsSizeToCells { get; private set; }
        public bool IsSizeToHeader { get; private set; }
        public static GridDataControlLength SizeToCells { get { return new GridDataControlLength(true, false); } }
        public static GridDataControlLength SizeToHeader { get { return new GridDataControlLength(false, true); } }
    }

    public class GridDataColumnStyle
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }
    }

    /// <summary>The filter pane of a column holding whole numbers.</summary>
    public class GridDataInt32SliderFilteringPane : Control
    {
        public PredicateType PredicateType { get; set; }
        public FilterType CurrentFilterType { get; set; }
        public bool IsThemed { get; set; }
    }

    public class GridDataVisibleColumn
    {
        private Type m_columnType;

        public GridDataVisibleColumn()
        {
            AllowResize = AllowSort = AllowDrag = AllowGroup = AllowFilter = true;
            Filters = new ObservableCollection<FilterPredicate>();
        }

        public string HeaderText { get; set; }
        /// <summary>The property path, from a bound item, of the column's value.</summary>
        public string MappingName { get; set; }
        public bool AllowResize { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowFilter { get; set; }
        public bool IsHidden { get; set; }
        public double MinimumWidth { get; set; }
        public GridDataControlLength Width { get; set; }
        public GridDataColumnStyle ColumnStyle { get; set; }
        public Control FilterPane { get; set; }
        public ObservableCollection<FilterPredicate> Filters { get; private set; }
        internal GridDataControl Grid { get; set; }

        /// <summary>The type of the column's value: set, or else the type the mapping path reaches from the
        /// grid's first bound item (null when there is none).</summary>
        public Type ColumnType
        {
            get
            {
                if (m_columnType != null || Grid == null || Grid.ItemsSource == null)
                    return m_columnType;
                object item = Grid.ItemsSource.Cast<object>().FirstOrDefault();
                Type type = item == null ? null : item.GetType();
                foreach (string name in (MappingName ?? "").Split('.'))
                {
                    var property = type == null ? null : type.GetProperty(name);
                    type = property == null ? null : property.PropertyType;
                }
                return type;
            }
            set { m_columnType = value; }
        }

        internal object ValueOf(object item)
        {
            foreach (string name in (MappingName ?? "").Split('.'))
            {
                var property = item == null ? null : item.GetType().GetProperty(name);
                item = property == null ? null : property.GetValue(item, null);
            }
            return item;
        }
    }

    /// <summary>The grid's columns, left to right; a column is also found by its mapping name.</summary>
    public class GridDataVisibleColumnCollection : ObservableCollection<GridDataVisibleColumn>
    {
        private readonly GridDataControl m_grid;
        internal GridDataVisibleColumnCollection(GridDataControl grid) { m_grid = grid; }

        public GridDataVisibleColumn this[string mappingName]
        {
            get { return this.FirstOrDefault(c => c.MappingName == mappingName); }
        }

        protected override void InsertItem(int index, GridDataVisibleColumn item)
        {
            item.Grid = m_grid;
            base.InsertItem(index, item);
        }
    }

    public class GridDataSortColumn
    {
        public string ColumnName { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    public class GridDataGroupColumn
    {
        public string ColumnName { get; set; }
        public IValueConverter Converter { get; set; }
    }

    public class GridDataGroupedColumnsChangedEventArgs : EventArgs
    {
        public GridDataGroupedColumnsChangedEventArgs(NotifyCollectionChangedAction action, IList<GridDataGroupColumn> addedItems, IList<GridDataGroupColumn> removedItems)
        {
            Action = action;
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public NotifyCollectionChangedAction Action { get; private set; }
        public IList<GridDataGroupColumn> AddedItems { get; private set; }
        public IList<GridDataGroupColumn> RemovedItems { get; private set; }
    }

    public class GridDataRecordsSelectionChangedEventArgs : EventArgs
    {
        public GridDataRecordsSelectionChangedEventArgs(IList addedItems, IList removedItems)
        {
            AddedItems = addedItems ?? new object[0];
            RemovedItems = removedItems ?? new object[0];
        }

        public IList AddedItems { get; private set; }
        public IList RemovedItems { get; private set; }
    }

    /// <summary>The grid's table: its groups and the event raised when the grouped columns change.</summary>
    public class GridDataTableModel
    {
        private readonly GridDataControl m_grid;
        internal GridDataTableModel(GridDataControl grid) { m_grid = grid; }

        public event EventHandler<GridDataGroupedColumnsChangedEventArgs> GroupedColumnsChanged;
        public bool HasGroups { get { return m_grid.GroupedColumns.Count > 0; } }
        public void ExpandAllGroups() { m_grid.IsGroupsExpanded = true; }

        internal void OnGroupedColumnsChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = GroupedColumnsChanged;
            if (handler != null)
                handler(m_grid, new GridDataGroupedColumnsChangedEventArgs(e.Action,
                    (e.NewItems ?? new object[0]).Cast<GridDataGroupColumn>().ToList(),
                    (e.OldItems ?? new object[0]).Cast<GridDataGroupColumn>().ToList()));
        }
    }

    /// <summary>The view of the bound items: shows those that pass every column's filter.</summary>
    public class GridDataView
    {
        private readonly GridDataControl m_grid;
        internal GridDataView(GridDataControl grid) { m_grid = grid; }

        public void RefreshFiltering()
        {
            if (m_grid.ItemsSource == null)
                return;
            ICollectionView view = CollectionViewSource.GetDefaultView(m_grid.ItemsSource);
            var filtered = m_grid.VisibleColumns.Where(c => c.Filters.Count > 0).ToList();
            view.Filter = filtered.Count == 0 ? (Predicate<object>)null : item => filtered.All(c =>
            {
                object value = c.ValueOf(item);
                bool passes = c.Filters[0].Matches(value);
                foreach (FilterPredicate p in c.Filters.Skip(1))
                    passes = p.PredicateType == PredicateType.And ? passes && p.Matches(value) : passes || p.Matches(value);
                return passes;
            });
        }
    }

    /// <summary>The grid's model: its table, its view and the saving of its layout.</summary>
    public class GridDataControlModel
    {
        private readonly GridDataControl m_grid;

        internal GridDataControlModel(GridDataControl grid)
        {
            m_grid = grid;
            Table = new GridDataTableModel(grid);
            View = new GridDataView(grid);
        }

        public GridDataTableModel Table { get; private set; }
        public GridDataView View { get; private set; }

        /// <summary>The layout as lines: "C" hidden-flag mapping name, "G" group column, "S" sort column.</summary>
        public string SerializeAsString()
        {
            var text = new StringBuilder();
            foreach (GridDataVisibleColumn c in m_grid.VisibleColumns)
                text.Append("C\t").Append(c.IsHidden).Append('\t').Append(c.MappingName).Append('\n');
            foreach (GridDataGroupColumn g in m_grid.GroupedColumns)
                text.Append("G\t").Append(g.ColumnName).Append('\n');
            foreach (GridDataSortColumn s in m_grid.SortColumns)
                text.Append("S\t").Append(s.SortDirection).Append('\t').Append(s.ColumnName).Append('\n');
            return text.ToString();
        }

        public void DeserializeFromString(string layout)
        {
            m_grid.GroupedColumns.Clear();
            m_grid.SortColumns.Clear();
            foreach (string line in (layout ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = line.Split('\t');
                if (f[0] == "C" && f.Length == 3 && m_grid.VisibleColumns[f[2]] != null)
                    m_grid.VisibleColumns[f[2]].IsHidden = bool.Parse(f[1]);
                else if (f[0] == "G" && f.Length == 2)
                    m_grid.GroupedColumns.Add(new GridDataGroupColumn { ColumnName = f[1] });
                else if (f[0] == "S" && f.Length == 3)
                    m_grid.SortColumns.Add(new GridDataSortColumn { ColumnName = f[2], SortDirection = (ListSortDirection)Enum.Parse(typeof(ListSortDirection), f[1]) });
                else
                    throw new FormatException("Not a grid layout line: " + line);
            }
        }
    }

    /// <summary>The window listing the grid's columns, each with a box that shows or hides it.</summary>
    public class GridDataColumnChooser : Window
    {
        public bool CanAddHiddenColumns { get; set; }
    }

    public class GridDataControl : Control
    {
        public GridDataControl()
        {
            VisibleColumns = new GridDataVisibleColumnCollection(this);
            GroupedColumns = new ObservableCollection<GridDataGroupColumn>();
            SortColumns = new ObservableCollection<GridDataSortColumn>();
            SelectedItems = new ObservableCollection<object>();
            Model = new GridDataControlModel(this);
            GroupedColumns.CollectionChanged += (s, e) => Model.Table.OnGroupedColumnsChanged(e);
            SelectedItems.CollectionChanged += (s, e) =>
            {
                var handler = RecordsSelectionChanged;
                if (handler != null)
                    handler(this, new GridDataRecordsSelectionChangedEventArgs(e.NewItems, e.OldItems));
            };
        }

        public event EventHandler<GridDataRecordsSelectionChangedEventArgs> RecordsSelectionChanged;
        public GridDataControlModel Model { get; private set; }
        public GridDataVisibleColumnCollection VisibleColumns { get; private set; }
        public ObservableCollection<GridDataGroupColumn> GroupedColumns { get; private set; }
        public ObservableCollection<GridDataSortColumn> SortColumns { get; private set; }
        public ObservableCollection<object> SummaryRows { get; } = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedItems { get; private set; }
        public object SelectedItem { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public bool AutoFocusCurrentItem { get; set; }
        public bool IsGroupsExpanded { get; set; }
        public bool PersistGroupsExpandState { get; set; }
        public bool ExpandGroupsWhenGrouped { get; set; }

        /// <summary>Opens the column chooser, set up by the caller's action, over the grid.</summary>
        public void ShowColumnChooser(Action<GridDataColumnChooser> setUp)
        {
            var list = new StackPanel();
            foreach (GridDataVisibleColumn column in VisibleColumns)
            {
                GridDataVisibleColumn c = column;
                var box = new CheckBox { Content = c.HeaderText, IsChecked = !c.IsHidden };
                box.Click += (s, e) => c.IsHidden = box.IsChecked != true;
                list.Children.Add(box);
            }
            var chooser = new GridDataColumnChooser { Content = new ScrollViewer { Content = list }, Width = 240, Height = 360, Owner = Window.GetWindow(this) };
            if (setUp != null)
                setUp(chooser);
            chooser.Show();
        }
    }
}
