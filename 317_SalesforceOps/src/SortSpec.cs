/*
 * Holds one sort key, a column index and a direction, with '+' and '-' as the markers for
 * ascending and descending.
 */
namespace SalesforceOps
{
	internal class SortSpec
	{
		public static string AscendingMarker = "+";
		public static string DescendingMarker = "-";
		private int columnIndex;
		private bool descending;
		public int GetColumnIndex()
		{
			int index = columnIndex;
			return index;
		}
		public bool IsDescending()
		{
			bool result = descending;
			return result;
		}
	}
}
