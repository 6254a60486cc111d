/*
 * Caches CellAccessibleObject instances for one record by column position. Each cell is created on
 * first request through the record's CreateCellAccessibilityInstance and kept in an ArrayList
 * padded with nulls.
 */
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    internal class CellAccessibleObjectsIndexer
    {
        #region Private Fields

        private System.Collections.ArrayList data;
        private AccessibleGridGroupingControl gridGroupingControl;
        #endregion

        internal CellAccessibleObjectsIndexer(AccessibleGridGroupingControl grid)
        {
            gridGroupingControl = grid;
            data = new System.Collections.ArrayList();
        }

        internal CellAccessibleObject GetItem(int index)
        {
            // Out-of-range positions return null, which the indexer treats as not yet created.
            if (index < 0 || index >= data.Count)
            {
                return null;
            }

            return data[index] as CellAccessibleObject;
        }

        internal void SetItem(int index, CellAccessibleObject accObj)
        {
            if (index >= data.Count)
            {
                // Example: with Count 2, SetItem(5, x) appends 4 nulls so Count becomes 6 and slot
                // 5 can be assigned.
                object[] nullItems = new object[index - data.Count + 1];
                data.AddRange(nullItems);
            }
            data[index] = accObj;
        }

        internal void ResetItem(int index)
        {
            // A cleared slot is rebuilt on its next indexer access; positions past the end are
            // ignored.
            if (index < data.Count)
            {
                data[index] = null;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public CellAccessibleObject this[int index, int colIndex]
        {
            get
            {
                // Only colIndex keys the cache, and index only chooses which record builds a
                // missing cell. Each RecordAccessibleObject therefore owns its own indexer and
                // always passes its own index.
                CellAccessibleObject accObj = GetItem(colIndex);
                if (accObj == null)
                {
                    accObj = gridGroupingControl.RecordAccessibleObjects[index].CreateCellAccessibilityInstance(colIndex);
                    SetItem(colIndex, accObj);
                }
                return accObj;
            }
        }
    }
}
