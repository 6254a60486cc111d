/*
 * Adds name lookups for columns in the queued-call and abandoned-call grids, a comparer that sorts
 * DateTime values newest first, and a two-value enum for drag feedback.
 */
using System;
using System.Collections;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Summary description for VisualQ.
    /// </summary>
    public partial class Monitor_VisualQ : MonitorBase
    {
        private Column GetQueuedCallsColumn(string column)
        {
            return queuedCallsGridControl.Columns[column];
        }

        private Column GetAbandonedCallsColumn(string column)
        {
            return abandonnedCallsGridControl.Columns[column];
        }

        #region Nested type: ReverseDataComparer

        public class ReverseDataComparer : IComparer
        {
            #region IComparer Members

            /// <summary>
            /// Negating CompareTo reverses the order, so when x is earlier than y the result is
            /// positive and later dates sort first.
            /// </summary>
            int IComparer.Compare(object x, object y)
            {
                // Only a pair of DateTime values is ordered; any other pair, including nulls,
                // compares as equal.
                if (x is DateTime && y is DateTime)
                    return ((DateTime) x).CompareTo((DateTime) y) * -1;

                return 0;
            }

            #endregion
        }

        #endregion

        #region Nested type: DragImage

        public enum DragImage
        {
            ValidDrop,
            InvalidDrop,
        }

        #endregion
    }
}
