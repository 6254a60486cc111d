/*
 * Exposes a Syncfusion grouping grid to accessibility clients as a table whose children are first
 * one column-header object per table-descriptor column and then one object per record. The control
 * builds its accessible object on demand. That object fills the shared name-to-position hashtable
 * when it is constructed and refills it whenever the visible columns change, and header objects
 * read the hashtable to decide whether they have bounds. Header and record objects come from
 * lazily created indexers, and header objects call back into the grid's accessible object for
 * navigation and focus. A child's flat position is its column index, or the column count plus its
 * record index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using System.Collections;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// Grid grouping control that swaps in a custom accessibility object and caches one indexer
    /// each for header and record accessible children.
    /// </summary>
    public class AccessibleGridGroupingControl : GridGroupingControl
    {
        private FieldHeaderAccessibleObjectsIndexer colHeaderAccessibleObjects;
        private RecordAccessibleObjectsIndexer recordAccessibleObjects;
        /// <summary>
        /// Maps each visible column's Name to its position in VisibleColumns; within this file it
        /// is filled only by GridGroupingControlAccessibleObject, so it stays empty until the
        /// control's accessible object has been created.
        /// </summary>
        internal Hashtable hashtable = new Hashtable();

        public AccessibleGridGroupingControl()
            : base()
        {
        }

        /// <summary>
        /// Overridden. Create custom accessibility class.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            // Windows Forms calls this the first time AccessibilityObject is read; header objects
            // later cast that same object back through GridAccessibilityObject to reach
            // NavigateFromChild and GetFocused.
            return new GridGroupingControlAccessibleObject(this);
        }

        internal FieldHeaderAccessibleObject CreateFieldHeaderAccessibilityInstance(int index)
        {
            // Each call builds a new header object holding only the column position, so two calls
            // for the same index give distinct objects.
            return new FieldHeaderAccessibleObject(this, index);
        }

        // used from the gridGroupingControlAccessibebleObject.GetChild()
        internal FieldHeaderAccessibleObjectsIndexer FieldHeaderAccessibleObjects
        {
            get
            {
                // Created on first use and then reused, so every GetChild call on this control
                // goes through the same indexer.
                if (colHeaderAccessibleObjects == null)
                {
                    colHeaderAccessibleObjects = new FieldHeaderAccessibleObjectsIndexer(this);
                }

                return colHeaderAccessibleObjects;
            }
        }

        /// <summary>
        /// Each call builds a new record object for the given record position.
        /// </summary>
        internal RecordAccessibleObject CreateRecordAccessibilityInstance(int index)
        {
            return new RecordAccessibleObject(this, index);
        }

        // used from the gridGroupingControlAccessibebleObject.GetChild()
        internal RecordAccessibleObjectsIndexer RecordAccessibleObjects
        {
            get
            {
                if (recordAccessibleObjects == null)
                {
                    recordAccessibleObjects = new RecordAccessibleObjectsIndexer(this);
                }
                return recordAccessibleObjects;
            }
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // AccessibleGridGroupingControl
            // 
            this.AccessibleName = "Grid";
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Accessible root of the grid, reporting role Table, taking name and description from the
    /// control and laying its children out as all headers followed by all records.
    /// </summary>
    internal class GridGroupingControlAccessibleObject : Control.ControlAccessibleObject
    {
        private AccessibleGridGroupingControl gridGroupingControl;

        public GridGroupingControlAccessibleObject(GridGroupingControl owner)
            : base(owner)
        {
            gridGroupingControl = owner as AccessibleGridGroupingControl;

            // The subscription keeps the hashtable in step with any change the VisibleColumns
            // collection reports for the life of this object; the call below fills it for the
            // columns already present.
            gridGroupingControl.TableDescriptor.VisibleColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(VisibleColumns_Changed);
            updateHashtable();
        }

        void VisibleColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            updateHashtable();
        }

        /// <summary>
        /// Rebuilds from scratch so positions stay contiguous: with visible columns A, B, C the
        /// table holds A→0, B→1, C→2, and after B is hidden it holds A→0, C→1. Hashtable.Add throws
        /// if two visible columns share a Name.
        /// </summary>
        void updateHashtable()
        {
            gridGroupingControl.hashtable.Clear();
            for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
            {
                gridGroupingControl.hashtable.Add(gridGroupingControl.TableDescriptor.VisibleColumns[i].Name, i);
            }
        }


        public override void Select(AccessibleSelection flags)
        {
            // Reads Records[0] before the base selection runs, so the table needs at least one
            // record for this call to succeed.
            gridGroupingControl.Table.Records[0].SetSelected(true);
            base.Select(flags);
        }
        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.Table;
            }
        }

        public override string Name
        {
            get
            {
                return gridGroupingControl.AccessibleName;
            }
        }


        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                // The Bounds of the grid in screen coordinates.
                return gridGroupingControl.RectangleToScreen(gridGroupingControl.ClientRectangle);
            }
        }


        public override string Description
        {
            get
            {
                return gridGroupingControl.AccessibleDescription;
            }
        }
        public override string Help
        {
            get
            {
                // no support for help. return an empty string.
                return "";
            }
        }


        public override AccessibleObject Parent
        {
            get
            {
                return base.Parent;
            }
        }


        public override AccessibleStates State
        {
            get
            {
                return AccessibleStates.None;
            }
        }


        /// <summary>
        /// With 3 columns and 5 records this reports 8 children.
        /// </summary>
        public override int GetChildCount()
        {
            // the number of records and the size of the header collection.
            return gridGroupingControl.Table.Records.Count + gridGroupingControl.Table.TableDescriptor.Columns.Count;
        }


        public override AccessibleObject GetChild(int index)
        {
            // Index space example: with 3 columns and 5 records, 0–2 are headers, 3–7 become
            // records 0–4 after the subtraction below, and 8 or more returns null.
            if (index < gridGroupingControl.Table.TableDescriptor.Columns.Count)
            {
                // return a field header
                return gridGroupingControl.FieldHeaderAccessibleObjects[index];
            }

            // return a record
            index = index - gridGroupingControl.Table.TableDescriptor.Columns.Count;
            if (index < gridGroupingControl.Table.Records.Count)
            {
                return gridGroupingControl.RecordAccessibleObjects[index];
            }

            return null;
        }


        public override string Value
        {
            get
            {
                return gridGroupingControl.Text;
            }
            set
            {
                gridGroupingControl.Text = value;
            }
        }


        /// <summary>
        /// Turns the child back into its flat index, moves it and resolves the result through
        /// GetChild. Up, Left and Previous all step back one position in the flat list, and Down,
        /// Right and Next all step forward one, so Down from a header lands on the next header
        /// rather than on a record. Any child that is not a record is cast as a header. Example:
        /// with 3 columns, record 0 has index 3, and Previous gives 2, the last header.
        /// </summary>
        internal AccessibleObject NavigateFromChild(AccessibleObject child, AccessibleNavigation navdir)
        {
            int index = -1;
            if (child is RecordAccessibleObject)
            {
                index = ((RecordAccessibleObject)child).Index + gridGroupingControl.Table.TableDescriptor.Columns.Count;
            }
            else
            {
                index = ((FieldHeaderAccessibleObject)child).Index;
            }
            // Navigation values not listed leave the index unchanged, so the same child comes
            // back.
            switch (navdir)
            {
                case AccessibleNavigation.FirstChild:
                    index = 0;
                    break;
                case AccessibleNavigation.LastChild:
                    index = this.GetChildCount() - 1;
                    break;
                case AccessibleNavigation.Up:
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Previous:
                    if (index > 0)
                    {
                        --index;
                    }
                    break;
                case AccessibleNavigation.Down:
                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                    // The increment stops only once the index equals the child count, so Next from
                    // the last child yields an index equal to the count, for which GetChild
                    // returns null.
                    if (index < this.GetChildCount())
                    {
                        ++index;
                    }
                    break;

            }
            return this.GetChild(index);
        }


        // used by the record accessibility object
        internal void SelectChild(RecordAccessibleObject child, AccessibleSelection selection)
        {
            // Converts the record position to a grid row with GetRow. Each flag below is then
            // applied on its own, and none of them has any effect unless TakeFocus is also set.
            int index = child.Index;
            int rowIndex = gridGroupingControl.TableControl.GetRow(index);

            if ((selection & System.Windows.Forms.AccessibleSelection.TakeFocus) != 0)
            {
                if ((selection & System.Windows.Forms.AccessibleSelection.TakeSelection) != 0)
                {
                    // Select the row
                    gridGroupingControl.TableControl.CurrentCell.MoveTo(rowIndex, gridGroupingControl.TableControl.CurrentCell.ColIndex, GridSetCurrentCellOptions.SetFocus);
                }
                if ((selection & System.Windows.Forms.AccessibleSelection.AddSelection) != 0)
                {
                    gridGroupingControl.TableControl.Selections.Add(GridRangeInfo.Row(rowIndex));
                }
                if ((selection & System.Windows.Forms.AccessibleSelection.RemoveSelection) != 0)
                {
                    gridGroupingControl.TableControl.Selections.Remove(GridRangeInfo.Row(rowIndex));
                }
                if ((selection & System.Windows.Forms.AccessibleSelection.ExtendSelection) != 0)
                {
                    int currentIndex = gridGroupingControl.TableControl.CurrentCell.RowIndex;
                    // Adds the whole span between the current row and the target row in either
                    // direction; for example, a current row of 7 and a target of 4 add Rows(4, 7).
                    gridGroupingControl.TableControl.Selections.Add(GridRangeInfo.Rows(System.Math.Min(rowIndex, currentIndex), System.Math.Max(rowIndex, currentIndex)));
                }
            }
        }


        public override AccessibleObject GetFocused()
        {
            // While the grid has keyboard focus, the focused child is whatever GetSelected
            // reports.
            if (gridGroupingControl.Focused)
            {
                return GetSelected();
            }

            return base.GetFocused();
        }


        public override AccessibleObject GetSelected()
        {
            // A RowIndex of -1 means there is no current row. The child index is the current row
            // plus, when CurrentCellInfo exists, its view column; for row 4 and column 2 this asks
            // GetChild(6).
            if (gridGroupingControl.TableControl.CurrentCell != null && gridGroupingControl.TableControl.CurrentCell.RowIndex != -1)
            {
                return GetChild(gridGroupingControl.TableControl.CurrentCell.RowIndex + (gridGroupingControl.TableModel.CurrentCellInfo == null ? 0 : gridGroupingControl.TableModel.CurrentCellInfo.CellView.ColIndex));
            }
            else
            {
                return base.GetSelected();
            }
        }


        public override AccessibleObject HitTest(int x, int y)
        {
            // Accessibility clients pass screen coordinates, which are converted to client
            // coordinates before the grid range lookup.
            Point pt = gridGroupingControl.PointToClient(new Point(x, y));

            GridRangeInfo ri = gridGroupingControl.TableControl.PointToRangeInfo(pt);
            // Empty ranges, grid row 0 and rows that GetClientRow maps below zero fall through to
            // the base hit test; all other rows return the record accessible object at that client
            // row.
            if (!ri.IsEmpty && ri.Top > 0)
            {
                int clientRow = gridGroupingControl.TableControl.GetClientRow(ri.Top);
                if (clientRow >= 0)
                {
                    return gridGroupingControl.RecordAccessibleObjects[clientRow];
                }
            }
            return base.HitTest(x, y);
        }


        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            // Only a selected record drives child navigation; when GetSelected returns a header,
            // null or any other object, the base control navigation is used.
            RecordAccessibleObject recordAccessibleObject = GetSelected() as RecordAccessibleObject;
            if (recordAccessibleObject != null)
            {
                return NavigateFromChild(recordAccessibleObject, navdir);
            }

            return base.Navigate(navdir);
        }


        private void dataBoundGrid_TableControlCurrentCellActivated(object sender, GridTableControlEventArgs e)
        {
        }
    }

    /// <summary>
    /// Accessible column header for one position in TableDescriptor.Columns. It stores only the
    /// index, so each property re-reads the descriptor and reflects whatever column currently sits
    /// at that position.
    /// </summary>
    internal class FieldHeaderAccessibleObject : AccessibleObject
    {
        private AccessibleGridGroupingControl gridGroupingControl;
        int index;

        public FieldHeaderAccessibleObject(AccessibleGridGroupingControl grid, int index)
        {
            gridGroupingControl = grid;
            this.index = index;
        }

        public int Index
        {
            get
            {
                return index;
            }
        }


        internal GridGroupingControlAccessibleObject GridAccessibilityObject
        {
            get
            {
                return gridGroupingControl.AccessibilityObject as GridGroupingControlAccessibleObject;
            }
        }


        public override void Select(AccessibleSelection flags)
        {
            // Only TakeFocus has an effect. It focuses the grid if needed, then moves the current
            // cell to this field's column, keeping the current row plus the row offset that
            // ColumnToRowColIndex reports for the field.
            if ((flags & System.Windows.Forms.AccessibleSelection.TakeFocus) != 0)
            {
                if (!gridGroupingControl.Focused)
                {
                    // give the grid the focus
                    gridGroupingControl.Focus();
                }
                // move the current cell.
                int rowIndex, columnIndex;
                gridGroupingControl.TableDescriptor.ColumnToRowColIndex(gridGroupingControl.TableDescriptor.Fields[index].Name, out rowIndex, out columnIndex);
                gridGroupingControl.TableControl.CurrentCell.MoveTo(gridGroupingControl.TableControl.CurrentCell.RowIndex + rowIndex, columnIndex, GridSetCurrentCellOptions.SetFocus);

            }
        }


        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            return GridAccessibilityObject.NavigateFromChild(this, navdir);
        }

        public override void DoDefaultAction()
        {
            // The default action takes both focus and selection, but Select acts only on the
            // TakeFocus bit.
            this.Select(System.Windows.Forms.AccessibleSelection.TakeFocus | System.Windows.Forms.AccessibleSelection.TakeSelection);
        }


        public override AccessibleObject GetFocused()
        {
            return GridAccessibilityObject.GetFocused();
        }


        public override AccessibleStates State
        {
            get
            {
                // Every header is Selectable. One with an empty MappingName is also Invisible, and
                // any other is Invisible and Offscreen while the view shows fewer than two rows.
                AccessibleStates states = AccessibleStates.Selectable;

                if (GridUtil.IsEmpty(gridGroupingControl.TableDescriptor.Columns[index].MappingName))
                {
                    states |= AccessibleStates.Invisible;
                }
                else
                {
                    int rowIndex, columnIndex;
                    gridGroupingControl.TableDescriptor.ColumnToRowColIndex(gridGroupingControl.TableDescriptor.Fields[index].Name, out rowIndex, out columnIndex);
                    if (gridGroupingControl.TableControl.ViewLayout.VisibleRows < 2)
                    {
                        states |= AccessibleStates.Invisible | AccessibleStates.Offscreen;
                    }
                }

                return states;
            }
        }


        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.ColumnHeader;
            }
        }


        public override AccessibleObject Parent
        {
            get
            {
                return gridGroupingControl.AccessibilityObject;
            }
        }


        public override string Name
        {
            get
            {
                return gridGroupingControl.TableDescriptor.Columns[index].MappingName;
            }
        }


        public override string DefaultAction
        {
            get
            {
                return "Select";
            }
        }

        public override System.Drawing.Rectangle Bounds
        {
            get
            {

                // Hidden column headers give an empty rectangle.
                if (!gridGroupingControl.TopLevelGroupOptions.ShowColumnHeaders)
                {
                    return new Rectangle(0, 0, 0, 0);
                }

                int captionRows = 0;
                if (gridGroupingControl.TopLevelGroupOptions.ShowCaption)
                {
                    captionRows++;
                }
                // Only columns in the visible-name hashtable get bounds. The header sits in grid
                // row 1, moved down one row when the caption is shown, and in column columnIndex +
                // 1. For example, with a caption and a column index of 2 from ColumnToRowColIndex,
                // cell (2, 3) is converted to screen coordinates.
                if (gridGroupingControl.hashtable.ContainsKey(gridGroupingControl.TableDescriptor.Columns[index].MappingName))
                {
                    int rowIndex, columnIndex;
                    gridGroupingControl.TableDescriptor.ColumnToRowColIndex(gridGroupingControl.TableDescriptor.Columns[index].MappingName, out rowIndex, out columnIndex);
                    return gridGroupingControl.RectangleToScreen(gridGroupingControl.TableControl.RangeInfoToRectangle(GridRangeInfo.Cell(1 + captionRows, columnIndex + 1), GridRangeOptions.IncludeFrozen));
                }

                return new Rectangle(0, 0, 0, 0);
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string Value
        {
            get
            {
                // Value is the displayed header text, while Name is the column's MappingName.
                return gridGroupingControl.TableDescriptor.Columns[index].HeaderText;
            }
        }
    }
}
