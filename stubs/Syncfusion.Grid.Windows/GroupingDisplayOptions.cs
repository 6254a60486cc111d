// Stand-in members of Syncfusion Grid (WinForms) that 286's category and data pages call: the
// grouping grid's display options are kept as set (the stand-in grid redraws whole), its key-press,
// current-cell and record-deleting events are raised, and column descriptors are copied.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Grouping
{
    public partial class SortColumnDescriptor
    {
        /// <summary>The field that the column sorts or groups by (its name is the mapping name).</summary>
        public FieldDescriptor FieldDescriptor => new FieldDescriptor(Name);

        /// <summary>A copy: same column, direction and comparer.</summary>
        public SortColumnDescriptor Clone() => new SortColumnDescriptor(Name, SortDirection) { Comparer = Comparer };
    }

    public partial class Element
    {
        /// <summary>The record that the element shows (the element itself when it is one).</summary>
        public Record ParentRecord => GetRecord();
    }

    public partial class Record : IDisposable
    {
        /// <summary>The stand-in's record holds nothing to release; the engine drops it on the next reload.</summary>
        public void Dispose() { }
    }

    public partial class SelectedRecordsCollection
    {
        public void CopyTo(SelectedRecord[] array, int index) => list.CopyTo(array, index);
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public partial class GridTable
    {
        /// <summary>The column shown at a cell's column index (1 is the first column after the row header); null outside.</summary>
        public GridColumnDescriptor GetColumnDescriptorAt(int rowIndex, int colIndex)
        {
            var columns = TableDescriptor?.ShownColumns();
            return columns != null && colIndex >= 1 && colIndex <= columns.Count ? columns[colIndex - 1] : null;
        }
    }

    public partial class GridEngine
    {
        /// <summary>Whether cell styles are cached between paints (the stand-in builds them on each paint).</summary>
        public bool AllowCacheStyles { get; set; }
    }

    public partial class AnyRecordFieldCellValues
    {
        public bool WrapText { get; set; } = true;
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridModelOptions
    {
        /// <summary>Whether the grid redraws while its control is resized.</summary>
        public bool SmoothControlResize { get; set; } = true;
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public enum GridColumnsMaxLengthStrategy { None, FirstNRecords, AllRecords }

    public partial class GridColumnDescriptor
    {
        /// <summary>A column with the given name, mapping and header; editable, default width.</summary>
        public GridColumnDescriptor(string name, string mappingName, string headerText)
        {
            Name = name; MappingName = mappingName; HeaderText = headerText;
        }

        /// <summary>A copy of this column descriptor.</summary>
        public GridColumnDescriptor Clone() => (GridColumnDescriptor)MemberwiseClone();
    }

    public partial class GridColumnDescriptorCollection
    {
        /// <summary>A new collection holding copies of these columns.</summary>
        public GridColumnDescriptorCollection Clone()
        {
            var copy = new GridColumnDescriptorCollection();
            foreach (var column in this.ToList()) copy.Add(column.Clone());
            return copy;
        }
    }

    public partial class TableOptionsValues
    {
        /// <summary>Whether a drop-down cell may open its list.</summary>
        public bool AllowDropDownCell { get; set; }
        /// <summary>How the columns' maximum text lengths are found.</summary>
        public GridColumnsMaxLengthStrategy ColumnsMaxLengthStrategy { get; set; }
        /// <summary>Whether a header click keeps the other sorted columns (the header sort here sorts by one column).</summary>
        public bool AllowMultiColumnSort { get; set; } = true;
        /// <summary>The height of the column header row.</summary>
        public int ColumnHeaderRowHeight { get; set; } = 22;
    }

    public partial class GridTableControl
    {
        public bool OptimizeInsertRemoveCells { get; set; }
        public bool FocusOnMouseDown { get; set; } = true;
        public bool ForceCurrentCellMoveTo { get; set; } = true;
        public bool WantEscapeKey { get; set; } = true;
        /// <summary>A drop-down of the current cell was closed.</summary>
        public event PopupClosedEventHandler CurrentCellCloseDropDown;

        /// <summary>Makes the element's record the current one, so that it is shown.</summary>
        public void ScrollInView(Element element)
        {
            var record = element as Record;
            if (record != null && record.ParentTable != null) record.ParentTable.CurrentRecord = record;
            Invalidate();
        }
    }

    public partial class GridGroupingControl
    {
        GridTableControlKeyPressEventHandler tableControlKeyPress;
        GridTableControlEventHandler tableControlCurrentCellActivated;
        bool keyPressHooked, activatedHooked;

        public bool CacheRecordValues { get; set; } = true;
        public bool InvalidateAllWhenListChanged { get; set; } = true;
        public int UpdateDisplayFrequency { get; set; } = 1;
        public bool UseDefaultsForFasterDrawing { get; set; }
        public GridListChangedInsertRemoveBehavior InsertRemoveBehavior { get; set; }
        public GridListChangedInsertRemoveBehavior SortPositionChangedBehavior { get; set; }
        public GridCellActivateAction ActivateCurrentCellBehavior { get; set; }

        /// <summary>True: the grid's cells can't be edited.</summary>
        public bool BrowseOnly
        {
            get { return TableDescriptor.AllowEdit == false; }
            set { TableDescriptor.AllowEdit = !value; }
        }

        /// <summary>Redraws the grid.</summary>
        public void InvalidateDisplay() { Invalidate(true); }

        /// <summary>A key was pressed in the table.</summary>
        public event GridTableControlKeyPressEventHandler TableControlKeyPress
        {
            add
            {
                if (!keyPressHooked)
                {
                    keyPressHooked = true;
                    TableControl.KeyPress += (s, e) => tableControlKeyPress?.Invoke(this, new GridTableControlKeyPressEventArgs(TableControl, e));
                }
                tableControlKeyPress += value;
            }
            remove { tableControlKeyPress -= value; }
        }

        /// <summary>A cell became the current cell.</summary>
        public event GridTableControlEventHandler TableControlCurrentCellActivated
        {
            add
            {
                if (!activatedHooked)
                {
                    activatedHooked = true;
                    TableControl.CurrentCell.MoveCurrentCell += (s, e) => tableControlCurrentCellActivated?.Invoke(this, new GridTableControlEventArgs(TableControl));
                }
                tableControlCurrentCellActivated += value;
            }
            remove { tableControlCurrentCellActivated -= value; }
        }

        /// <summary>A record is about to be deleted from the table.</summary>
        public event RecordEventHandler RecordDeleting
        {
            add { Table.RecordDeleting += value; }
            remove { Table.RecordDeleting -= value; }
        }

        /// <summary>The data source's list changed (a record added, removed or changed).</summary>
        public event TableListChangedEventHandler SourceListListChanged
        {
            add { Table.RecordChanged += (s, e) => value(this, new TableListChangedEventArgs(Table, new ListChangedEventArgs(ToListChangedType(e.Action), Table.Records.IndexOf(e.Record)))); }
            remove { }
        }

        static ListChangedType ToListChangedType(RecordChangedType action)
        {
            switch (action)
            {
                case RecordChangedType.Added: return ListChangedType.ItemAdded;
                case RecordChangedType.Removed: return ListChangedType.ItemDeleted;
                default: return ListChangedType.ItemChanged;
            }
        }
    }
}
