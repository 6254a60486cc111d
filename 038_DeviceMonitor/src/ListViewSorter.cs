using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// ListViewSorter for sorting the columns of a ListView using the
	/// ListView.ListViewItemSorter property.
	/// </summary>
	public class ListViewSorter : System.Collections.IComparer
	{
		/// <summary>
		/// Gets the index of the column that was sorted.
		/// </summary>
		public int Column
		{
			get { return column; }
		}

		/// <summary>
		/// Gets a flag indicating whether the column was sorted ascending.
		/// </summary>
		public bool Ascending
		{
			get { return ascending; }
		}

		private int column;
		private bool ascending = true;

		public ListViewSorter(int column, bool ascending)
		{
			this.column = column;
			this.ascending = ascending;
		}

		/// <summary>
		/// Items must be ListViewItems with a subitem at column, or this throws. Comparison is
		/// culture-sensitive text, so "10" sorts before "9".
		/// </summary>
		public int Compare(object x, object y)
		{
			ListViewItem item1, item2;

			item1 = x as ListViewItem;
			item2 = y as ListViewItem;

			if (ascending)
			{
				return String.Compare(item1.SubItems[column].Text, item2.SubItems[column].Text);
			}
			// Descending order swaps the arguments instead of negating the result.
			return String.Compare(item2.SubItems[column].Text, item1.SubItems[column].Text);
		}		
	}
}
