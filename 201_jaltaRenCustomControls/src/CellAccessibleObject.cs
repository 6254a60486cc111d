/*
 * Describes one grid cell to MSAA clients by reading everything live from the owning grid at call
 * time. The column at index in TableDescriptor.Columns supplies the name, description and value
 * key, and the record supplies the value. Instances are built on demand by RecordAccessibleObject
 * through CellAccessibleObjectsIndexer. Navigation and focus queries go back to the grid's
 * accessibility object.
 */
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// A representation of a single cell in a GridGroupingControl.
    /// </summary>
    /// <remarks>
    /// Additional information: 
    /// 
    /// This and all related classes to provide proper MSAA support for the GridGroupingControl.  This is not currently provided within 
    /// the grid control so we must extend it ourselves.  See the Microsoft Developer Network(MSDN) for more information on MSAA.
    /// </remarks>
    internal class CellAccessibleObject : AccessibleObject
    {
        #region Private Fields

        private AccessibleGridGroupingControl gridGroupingControl;
        private GridRecord record;
        /// <summary>
        /// Position in TableDescriptor.Columns; Value, Name, Description and Bounds all read the
        /// column there.
        /// </summary>
        private int index;
        /// <summary>
        /// Row is the record position passed in from the owning RecordAccessibleObject and is
        /// mapped to its grid row when computing bounds.
        /// </summary>
        private int row;

        #endregion 
        
        #region Constructor(s)

        public CellAccessibleObject(AccessibleGridGroupingControl grid, GridRecord record, int index, int row)
        {
            this.gridGroupingControl = grid;
            this.record = record;
            this.index = index;
            this.row = row;
        }

        #endregion

        #region Methods

        public override void Select(AccessibleSelection flags)
        {
        }

        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            // Navigation is resolved by the grid's accessibility object, with this cell as the
            // starting child.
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
                // The grid's accessibility object, viewed as the
                // GridGroupingControlAccessibleObject that handles navigation and focus for rows
                // and cells.
                return gridGroupingControl.AccessibilityObject as GridGroupingControlAccessibleObject;
            }
        }

        public override AccessibleStates State
        {
            get
            {
                return AccessibleStates.Focusable | AccessibleStates.Selectable;
            }
        }

        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.Cell;
            }
        }

        public override string Value
        {
            get
            {
                // The record is indexed by the column's MappingName, and a null field yields an
                // empty string.
                if (record[gridGroupingControl.TableDescriptor.Columns[index].MappingName] != null)
                {
                    return (record[gridGroupingControl.TableDescriptor.Columns[index].MappingName]).ToString();
                }
                return string.Empty;
            }
        }

        public override AccessibleObject Parent
        {
            // Parent is the grid itself, not the RecordAccessibleObject that built this cell.
            get { return ((Control)gridGroupingControl).AccessibilityObject; }
        }

        public override string Name
        {
            get { return gridGroupingControl.TableDescriptor.Columns[index].MappingName; }
        }

        public override string DefaultAction
        {
            get { return "Click"; }
        }

        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                // hashtable maps a MappingName to a column position that is shifted by one to give
                // the grid column; for example, a stored 2 gives grid column 3. The row goes
                // through GetRow first. Columns without an entry report an empty rectangle at the
                // origin.
                if (gridGroupingControl.hashtable.ContainsKey(gridGroupingControl.TableDescriptor.Columns[index].MappingName))
                    return ((Control)gridGroupingControl).RectangleToScreen(gridGroupingControl.TableControl.RangeInfoToRectangle(GridRangeInfo.Cell(gridGroupingControl.TableControl.GetRow(row), (int)gridGroupingControl.hashtable[gridGroupingControl.TableDescriptor.Columns[index].MappingName] + 1), GridRangeOptions.MergeCoveredCells));
                return new System.Drawing.Rectangle(0, 0, 0, 0);
            }
        }

        public override string Description
        {
            get
            {
                // Header text serves as the description, while Name carries the MappingName.
                return gridGroupingControl.TableDescriptor.Columns[index].HeaderText;
            }
        }



        #endregion
    }

}
