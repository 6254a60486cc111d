/*
 * Caches one RecordAccessibleObject per record position for the grid. Missing ones are built on
 * first access with CreateRecordAccessibilityInstance. Because each record object owns its cell
 * cache, reusing the record object also keeps its cell objects stable.
 */
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    internal class RecordAccessibleObjectsIndexer
    {
        #region Private Fields
        
        private System.Collections.ArrayList data;
        private AccessibleGridGroupingControl gridGroupingControl;
        
        #endregion

        internal RecordAccessibleObjectsIndexer(AccessibleGridGroupingControl grid)
        {
            gridGroupingControl = grid;
            data = new System.Collections.ArrayList();
        }

        internal RecordAccessibleObject GetItem(int index)
        {
            // Negative or past-the-end positions return null, so the indexer creates them.
            if (index < 0 || index >= data.Count)
            {
                return null;
            }

            return data[index] as RecordAccessibleObject;
        }

        internal void SetItem(int index, RecordAccessibleObject accObj)
        {
            if (index >= data.Count)
            {
                // Example: with Count 3 and index 3, one null is added, growing the list to 4
                // before the assignment.
                object[] nullItems = new object[index - data.Count + 1];
                data.AddRange(nullItems);
            }
            data[index] = accObj;
        }

        internal void ResetItem(int index)
        {
            // A reset position gets a freshly built object on its next access; positions past the
            // end are ignored.
            if (index < data.Count)
            {
                data[index] = null;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public RecordAccessibleObject this[int index]
        {
            get
            {
                // Each position is built once and then reused until it is reset.
                RecordAccessibleObject accObj = GetItem(index);
                if (accObj == null)
                {
                    accObj = gridGroupingControl.CreateRecordAccessibilityInstance(index);
                    SetItem(index, accObj);
                }
                return accObj;
            }
        }
    }
}
