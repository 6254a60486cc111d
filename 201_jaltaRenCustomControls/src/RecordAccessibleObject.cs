/*
 * Represents one record of the grid as an MSAA row whose children are its cells, one per table
 * column. The record position is mapped to a grid row with TableControl.GetRow wherever selection,
 * focus, visibility or bounds are computed. Cells come from a per-record
 * CellAccessibleObjectsIndexer created on first use. Selection and navigation are delegated to the
 * grid's GridGroupingControlAccessibleObject.
 */
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// A representation of a Record in a GridGroupingControl along with all of the cells.
    /// </summary>
    /// <remarks>
    /// Additional information: 
    /// 
    /// This and all related classes to provide proper MSAA support for the GridGroupingControl.  This is not currently provided within 
    /// the grid control so we must extend it ourselves.  See the Microsoft Developer Network(MSDN) for more information on MSAA.
    /// </remarks>
    internal class RecordAccessibleObject : AccessibleObject
    {
        #region Private Fields

        /// <summary>
        /// Created lazily by CellAccessibleObjects, giving one cell cache per record.
        /// </summary>
        private CellAccessibleObjectsIndexer cellAccessibleObjects;
        private AccessibleGridGroupingControl gridGroupingControl;
        /// <summary>
        /// Position in Table.Records, mapped to a grid row wherever row-based grid APIs are used.
        /// </summary>
        private int index;

        #endregion

        #region Constructor(s)

        public RecordAccessibleObject(AccessibleGridGroupingControl grid, int index)
        {
            gridGroupingControl = grid;
            this.index = index;
        }


        #endregion

        #region Methods

        internal CellAccessibleObject CreateCellAccessibilityInstance(int colIndex)
        {
            // Index serves both as the record position and as the row argument, which
            // CellAccessibleObject maps through GetRow for its bounds.
            return new CellAccessibleObject(gridGroupingControl, (GridRecord)((RecordsInTableCollectionBase)((Table)gridGroupingControl.Table).Records)[index], colIndex, index);
        }


        /// <summary>
        /// One child per table column, matching the column positions GetChild accepts.
        /// </summary>
        public override int GetChildCount()
        {
            return gridGroupingControl.Table.TableDescriptor.Columns.Count;
        }

        public override AccessibleObject GetChild(int colIndex)
        {
            // Cells are cached per column in this record's indexer, so repeated calls return the
            // same object.
            return CellAccessibleObjects[index, colIndex];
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
            // TakeFocus moves keyboard focus to the grid only when it lacks it. TakeSelection is
            // handed to the grid's accessibility object, so passing both flags focuses and
            // selects.
            if ((((uint)flags & (uint)AccessibleSelection.TakeFocus) != 0) && !((Control)gridGroupingControl).Focused)
            {
                ((Control)gridGroupingControl).Focus();
            }
            if ((((uint)flags & (uint)AccessibleSelection.TakeSelection) != 0))
            {
                GridAccessibilityObject.SelectChild(this, flags);
            }
        }


        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            return GridAccessibilityObject.NavigateFromChild(this, navdir);
        }

        public override void DoDefaultAction()
        {
            Select(AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection);
        }

        public override AccessibleObject GetFocused()
        {
            return GridAccessibilityObject.GetFocused();
        }

        #endregion

        #region Properties

        public override AccessibleStates State
        {
            get
            {
                // Every row starts Focusable and Selectable and always ends MultiSelectable; the
                // remaining flags depend on grid state read at call time.
                AccessibleStates itemState = AccessibleStates.Focusable | AccessibleStates.Selectable;
                GridGroupingControl grid = new GridGroupingControl();
                int row = (gridGroupingControl.TableControl).GetRow(Index);

                // Selected only when the selected ranges contain the whole-row range for this row.
                if ((gridGroupingControl.TableModel).SelectedRanges.Contains(GridRangeInfo.Row(row)))
                {
                    itemState |= AccessibleStates.Selected;
                }
                // The focused check compares the current cell row against the mapped row number.
                if (gridGroupingControl.TableControl.CurrentCell.RowIndex == row)
                {
                    itemState |= AccessibleStates.Focused;
                }
                // A row is reported as offscreen when it lies above the top row or below the last
                // visible row.
                if (row < gridGroupingControl.TableControl.TopRowIndex || row > gridGroupingControl.TableControl.ViewLayout.LastVisibleRow)
                {
                    itemState |= AccessibleStates.Invisible | AccessibleStates.Offscreen;
                }
                itemState |= AccessibleStates.MultiSelectable;
                return itemState;
            }
        }

        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.Row;
            }
        }

        public override string Value
        {
            get
            {
                return string.Empty;
            }
        }

        public override AccessibleObject Parent
        {
            get { return ((Control)gridGroupingControl).AccessibilityObject; }
        }

        public override string Name
        {
            // Example: index 0 reads as "Record 1".
            get { return "Record " + (Index + 1).ToString(); }
        }

        public override string DefaultAction
        {
            get { return "Click"; }
        }

        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                int row = (gridGroupingControl.TableControl).GetRow(Index);
                // The mapped row is passed directly; the grid accounts for the scrolled view when
                // computing the rectangle.
                System.Drawing.Rectangle rect = gridGroupingControl.TableControl.RangeInfoToRectangle(GridRangeInfo.Row(row), GridRangeOptions.MergeCoveredCells);
                // Clipping to the client area trims a partly visible row, and a row entirely
                // outside it intersects to an empty rectangle before the screen conversion.
                rect.Intersect(((Control)gridGroupingControl).ClientRectangle);
                return ((Control)gridGroupingControl).RectangleToScreen(rect);
            }
        }

        public override string Description
        {
            get
            {
                int row = (gridGroupingControl.TableControl).GetRow(Index);
                // Same text as Name.
                return "Record " + (Index + 1).ToString();
            }
        }

        internal CellAccessibleObjectsIndexer CellAccessibleObjects
        {
            get
            {
                // Created on first access and kept for this object's lifetime.
                if (cellAccessibleObjects == null)
                {
                    cellAccessibleObjects = new CellAccessibleObjectsIndexer(gridGroupingControl);
                }
                return cellAccessibleObjects;
            }
        }

        #endregion
    }
}
