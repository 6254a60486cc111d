/*
 * Caches FieldHeaderAccessibleObject instances by header position. Each missing one is built on
 * first access through the grid's CreateFieldHeaderAccessibilityInstance and kept in an ArrayList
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
    internal class FieldHeaderAccessibleObjectsIndexer
    {
        #region Private Fields

        private System.Collections.ArrayList data;
        private AccessibleGridGroupingControl gridGroupingControl;
        #endregion

        internal FieldHeaderAccessibleObjectsIndexer(AccessibleGridGroupingControl grid)
        {
            gridGroupingControl = grid;
            data = new System.Collections.ArrayList();
        }

        internal FieldHeaderAccessibleObject GetItem(int index)
        {
            // Positions at or past the end report null so that the indexer builds them.
            if (index >= data.Count)
            {
                return null;
            }

            return data[index] as FieldHeaderAccessibleObject;
        }

        internal void SetItem(int index, FieldHeaderAccessibleObject accObj)
        {
            if (index >= data.Count)
            {
                // Padding example: with Count 0 and index 2, three nulls are added, then slot 2 is
                // set.
                object[] nullItems = new object[index - data.Count + 1];
                data.AddRange(nullItems);
            }
            data[index] = accObj;
        }

        internal void ResetItem(int index)
        {
            // Clearing a slot forces a fresh instance on the next lookup; out-of-range positions
            // are ignored.
            if (index < data.Count)
            {
                data[index] = null;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public FieldHeaderAccessibleObject this[int index]
        {
            get
            {
                // Each position is built once and then reused until it is reset.
                FieldHeaderAccessibleObject accObj = GetItem(index);
                if (accObj == null)
                {
                    accObj = gridGroupingControl.CreateFieldHeaderAccessibilityInstance(index);
                    SetItem(index, accObj);
                }
                return accObj;
            }
        }
    }
}
