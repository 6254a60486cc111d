// Stand-in for Syncfusion.Grid.Windows: the data-bound grid (rows of its DataSource, one column a
// property or data column), base styles, and the grid namespaces imported without a type used.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridBaseStyle
    {
        public GridBaseStyle() { }
        public GridBaseStyle(string name, bool system) { Name = name; }
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public partial class GridModelDataBinder
    {
        internal IList List;
        internal PropertyDescriptorCollection Props;
        public object DataSource { get; internal set; }
        public string DataMember { get; set; }
        public int RecordCount => List?.Count ?? 0;
        public object GetRecordAt(int index) => List != null && index >= 0 && index < List.Count ? List[index] : null;
        public int RowIndexToPosition(int rowIndex) => rowIndex - 1;
        public int RowIndexToListManagerPosition(int rowIndex) => rowIndex - 1;
        public int PositionToRowIndex(int position) => position + 1;

        /// <summary>Removes the records at list positions from..to (both included).</summary>
        public void RemoveRecords(int from, int to)
        {
            if (List == null) return;
            for (int i = System.Math.Min(to, List.Count - 1); i >= System.Math.Max(from, 0); i--) List.RemoveAt(i);
        }
    }

    /// <summary>A grid of the rows of its DataSource, one column a field.</summary>
    public partial class GridDataBoundGrid : GridControlBase
    {
        object dataSource;

        public GridDataBoundGrid()
        {
            Model.QueryRowCount += (s, e) => e.Count = Binder.RecordCount;
            Model.QueryColCount += (s, e) => e.Count = Binder.Props?.Count ?? 0;
            Model.QueryCellInfo += (s, e) =>
            {
                var p = e.ColIndex >= 1 && Binder.Props != null && e.ColIndex <= Binder.Props.Count ? Binder.Props[e.ColIndex - 1] : null;
                if (p == null) return;
                if (e.RowIndex == 0) e.Style.CellValue = p.DisplayName;
                else { var o = Binder.GetRecordAt(e.RowIndex - 1); if (o != null) e.Style.CellValue = p.GetValue(o); }
            };
        }

        public GridModelDataBinder Binder { get; } = new GridModelDataBinder();
        public GridRangeInfoList Selections => Model.SelectedRanges;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                var ls = value as IListSource;
                Binder.List = ls != null ? ls.GetList() : value as IList;
                Binder.DataSource = value;
                var typed = Binder.List as ITypedList;
                Binder.Props = typed != null ? typed.GetItemProperties(null)
                    : Binder.List != null && Binder.List.Count > 0 ? TypeDescriptor.GetProperties(Binder.List[0]) : null;
                Invalidate();
            }
        }

        public string DataMember { get { return Binder.DataMember; } set { Binder.DataMember = value; } }

        /// <summary>Raised when the current cell's edit ends.</summary>
        public event EventHandler CurrentCellEditingComplete;
        internal override void OnCurrentCellEditEnded() { CurrentCellEditingComplete?.Invoke(this, EventArgs.Empty); }

        /// <summary>Ends the current cell's edit and the edit of its record, so the value reaches the list.</summary>
        public void CommitChanges()
        {
            CurrentCell.EndEdit();
            (Binder.GetRecordAt(CurrentCell.RowIndex - 1) as IEditableObject)?.EndEdit();
        }
    }
}

namespace Syncfusion.Grid { internal static class NamespaceHolder { } }
namespace Syncfusion.Grid.Grouping { internal static class NamespaceHolder { } }
namespace Syncfusion.Linq { internal static class NamespaceHolder { } }
namespace Syncfusion.Data { internal static class NamespaceHolder { } }
namespace Syncfusion.Data.Extensions { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.GridHelperClasses { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.GridSizeChanger { internal static class NamespaceHolder { } }
namespace Syncfusion.GridExcelConverter.ExcelConversionImpl { internal static class NamespaceHolder { } }
namespace Syncfusion.Linq.Base { internal static class NamespaceHolder { } }

namespace Syncfusion.ComponentModel
{
    /// <summary>Marks a property whose value an event's trace output shows.</summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class TracePropertyAttribute : System.Attribute
    {
        public TracePropertyAttribute(bool traceProperty) { TraceProperty = traceProperty; }
        public bool TraceProperty { get; }
    }
}
