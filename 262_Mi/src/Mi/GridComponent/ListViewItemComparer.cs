using System;
using System.Collections;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    /// <summary>
    /// Sorts list view rows by one column. A sub item's Tag, where set, is the value compared,
    /// so counts and sizes sort by number; otherwise the text is compared (written for this build
    /// from its caller, FormIndexArchiveWizard.SortIndexList).
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private readonly int column;
        private readonly SortOrder order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            this.column = column;
            this.order = order;
        }

        public int Compare(object x, object y)
        {
            var item1 = ((ListViewItem)x).SubItems[column];
            var item2 = ((ListViewItem)y).SubItems[column];

            int result = item1.Tag is IComparable && item2.Tag != null && item1.Tag.GetType() == item2.Tag.GetType()
                ? ((IComparable)item1.Tag).CompareTo(item2.Tag)
                : String.Compare(item1.Text, item2.Text, StringComparison.CurrentCulture);

            return order == SortOrder.Descending ? -result : result;
        }
    }
}
