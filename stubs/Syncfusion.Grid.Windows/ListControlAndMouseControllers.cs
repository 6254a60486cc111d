// Stand-in members of Syncfusion Grid (WinForms) for 286's pages, third set: the list control's
// selection, the grid's mouse hit test and raised cell clicks, the current cell's renderer,
// sizes set one at a time, and the descriptor and row types the pages cast to.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridListControl
    {
        int selectedIndex = -1;

        /// <summary>The items of DataSource (a list, or any sequence copied in order).</summary>
        public IList Items
        {
            get
            {
                var list = DataSource as IList;
                if (list != null) return list;
                var items = new ArrayList();
                var sequence = DataSource as IEnumerable;
                if (sequence != null) foreach (var item in sequence) items.Add(item);
                return items;
            }
        }

        /// <summary>The property of an item that SelectedValue gives (none: the item itself).</summary>
        public string ValueMember { get; set; }

        public event System.EventHandler SelectedIndexChanged;

        /// <summary>The selected item's index; -1 when none is selected.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex < Items.Count ? selectedIndex : -1; }
            set
            {
                if (value == selectedIndex) return;
                selectedIndex = value;
                SelectedIndexChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? Items[SelectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        public object SelectedValue
        {
            get
            {
                var item = SelectedItem;
                if (item == null || string.IsNullOrEmpty(ValueMember)) return item;
                var property = TypeDescriptor.GetProperties(item)[ValueMember];
                return property == null ? null : property.GetValue(item);
            }
        }

        /// <summary>Selects the item at index, or clears the selection when it is that item and value is false.</summary>
        public void SetSelected(int index, bool value)
        {
            if (value) SelectedIndex = index;
            else if (SelectedIndex == index) SelectedIndex = -1;
        }
    }

    /// <summary>What handles a mouse press at a point of the grid.</summary>
    public interface IMouseController
    {
        string Name { get; }
    }

    /// <summary>Clicks on a cell: the grid moves its current cell and raises CellClick.</summary>
    public class GridClickCellsMouseController : IMouseController
    {
        public string Name => "ClickCells";
    }

    /// <summary>Presses on a header cell, which select its row or column.</summary>
    public class GridSelectCellsMouseController : IMouseController
    {
        public string Name => "SelectCells";
    }

    /// <summary>A part of a grid that knows its grid.</summary>
    public class GridSubComponent
    {
        public GridControlBase Grid { get; internal set; }
    }

    public partial class GridCurrentCell : GridSubComponent
    {
        /// <summary>The renderer of the current cell's type.</summary>
        public GridCellRendererBase Renderer => Grid != null && HasCurrentCell ? Grid.GetCellRenderer(RowIndex, ColIndex) : null;
    }

    public partial class GridControlBase
    {
        /// <summary>
        /// The controller that a press at point goes to: clicks on a record cell, selects on a
        /// header cell, none outside the cells. Answers 1 on a cell, else 0.
        /// </summary>
        public int HitTest(Point point, MouseButtons button, ref IMouseController controller)
        {
            int row, col;
            if (!PointToRowCol(point, out row, out col)) { controller = null; return 0; }
            controller = row == 0 || col == 0 ? (IMouseController)new GridSelectCellsMouseController() : new GridClickCellsMouseController();
            return 1;
        }

        /// <summary>The cell at the point; the last argument (the out-of-range mode) changes nothing here, as a point outside the cells gives none.</summary>
        public bool PointToRowCol(Point pt, out int row, out int col, int outOfRange) => PointToRowCol(pt, out row, out col);

        /// <summary>Raises CellClick for the cell as a mouse click on it would.</summary>
        public void RaiseCellClick(int rowIndex, int colIndex, MouseEventArgs e)
        {
            CellClick?.Invoke(this, new GridCellClickEventArgs(rowIndex, colIndex, e));
        }
    }

    public partial class GridRowColSizes
    {
        public void SetSize(int index, int size) { this[index] = size; }
    }
}

namespace Syncfusion.Grouping
{
    /// <summary>A descriptor of a list source: its name.</summary>
    public class SourceListDescriptor
    {
        public string Name { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    using Syncfusion.Grouping;

    /// <summary>
    /// The row that shows a record. The stand-in's table shows each record as the record itself
    /// (its DisplayElement, a GridRecord), so it makes none.
    /// </summary>
    public class GridRecordRow : GridRecord
    {
        public GridRecordRow(Table table, object data) : base(table, data) { }
    }

    public partial class GridTableCellStyleInfo
    {
        /// <summary>The model of the cell's type in its table's grid.</summary>
        public GridCellModelBase CellModel => TableCellIdentity?.Table?.TableModel?.CellModels.GetCellModel(CellType ?? "Static");
    }

}
