#region Using

using System;
using System.Collections;
using System.Data;
using System.Reflection;

#endregion

namespace jaltaRen.WinForms.CustomControls
{
	#region Comparer support

	/// <summary>
	/// Base class to perform item comparison
	/// </summary>
	public abstract class ItemComparer : IComparer
	{
		protected SortItem[]	m_sortItems;

		/// <summary>
		/// Compares two items
		/// </summary>
		/// <param name="x">First item</param>
		/// <param name="y">Second item</param>
		/// <returns>-1 if x is less then y, 0 if x and y are equal, 1 if x is greater then y</returns>
		public abstract int Compare(object x, object y);

		/// <summary>
		/// Creates a new instance of ItemComparer
		/// </summary>
		/// <param name="sortString">A string representing sorting columns</param>
		public ItemComparer(string sortString)
		{
			m_sortItems = ParseSortString(sortString);
		}
		
		/// <summary>
		/// Splits on top-level commas into sort items. A bracketed group such as "[A, B] DESC"
		/// becomes one item whose properties are tried in order. Empty or whitespace input gives an
		/// empty array, so Compare returns 0.
		/// </summary>
		private SortItem[]		ParseSortString(string sortString)
		{
			ArrayList		items = new ArrayList();
			string			ss = sortString.Trim();

			while (ss.Length > 0)
			{
				int		idx = -1;
	
				if (ss.StartsWith("["))
				{
					// At least one composite sort item found
					idx = ss.IndexOf(",", ss.IndexOf("]"));
				}
				else
				{
					idx = ss.IndexOf(",");
				}

				string	curItem = string.Empty;

				if (idx > -1)
				{
					curItem = ss.Substring(0, idx).Trim();
				}
				else
				{
					curItem = ss.Trim();
				}

				if (curItem.StartsWith("["))
				{
					// Parse the composite sort item
					SortItem[]	sis = ParseSortString(curItem.Substring(1, curItem.IndexOf("]") - 1));
					int			index = curItem.IndexOf(" ", curItem.IndexOf("]"));
					SortDirection	dir = SortDirection.Ascending;
					string[]		props;

					if (index > -1)
					{
						string		subStr = curItem.Substring(index + 1, curItem.Length - (index + 1));

						// Only a trailing "DESC" (any case) reverses the order. Anything else
						// after the first space past the bracket counts as ascending.
						if (subStr.ToUpper().Equals("DESC"))
						{
							dir = SortDirection.Decending;
						}
					}

					props = new string[sis.Length];
					for (int i = 0; i < sis.Length; i++)
					{
						SortItem	si = sis[i];
						props[i] = si.Properties[0];
					}

					items.Add(new SortItem(props, dir));
				}
				else
				{
					// A name and direction must be separated by exactly one space. "Name DESC"
					// gives Name, descending.
					int		pos = curItem.IndexOf(" ");

					if (pos > -1)
					{
						string	propName = curItem.Substring(0, pos);
						string	direction = curItem.Substring(pos + 1, curItem.Length - (pos+1));
						SortDirection		dir;

						if (direction.ToUpper().Equals("DESC"))
						{
							dir = SortDirection.Decending;
						}
						else
						{
							dir = SortDirection.Ascending;
						}

						items.Add(new SortItem(new string[] { propName }, dir));
					}
					else
					{
						items.Add(new SortItem(new string[] { curItem }, SortDirection.Ascending));
					}
				}

				if (idx > -1)
				{
					// Drops the consumed item and its comma. The rest is trimmed here so that
					// a leading bracket is seen on the next pass.
					ss = ss.Remove(0, idx + 1).Trim();
				}
				else
				{
					ss = string.Empty;
				}
			}

			SortItem[]		retVal = new SortItem[items.Count];

			items.CopyTo(retVal);

			return retVal;
		}
	}

	/// <summary>
	/// An ItemComparer that can compare DataRow's and basic .NET types
	/// </summary>
	public class DefaultItemComparer : ItemComparer
	{
		/// <summary>
		/// Creates a new instance of a DefaultItemComparer
		/// </summary>
		/// <param name="sortString">The sort string to use</param>
		public DefaultItemComparer(string sortString) : 
			base(sortString)
		{
		}

		/// <summary>
		/// Compares two items
		/// </summary>
		/// <param name="x">First item</param>
		/// <param name="y">Second item</param>
		/// <returns>-1 if x is less then y, 0 if x and y are equal, 1 if x is greater then y</returns>
		public override int Compare(object x, object y)
		{
			int			retVal = 0;

			// Sort items are applied in order, and the first one that differs decides the result.
			foreach (SortItem si in m_sortItems)
			{
				object	xValue = null;
				object	yValue = null;

				if (x is DataRow && y is DataRow)
				{
					DataRow		xRow = x as DataRow;
					DataRow		yRow = y as DataRow;

					// Takes the first property in the group whose value is not null. A DataRow
					// column that holds DBNull counts as non-null, so the search stops there.
					for (int i = 0; xValue == null && i < si.Properties.Length; i++)
					{
						xValue = xRow[si.Properties[i]];
					}

					for (int i = 0; yValue == null && i < si.Properties.Length; i++)
					{
						yValue = yRow[si.Properties[i]];
					}
				}
				else
				{
					for (int i = 0; xValue == null && i < si.Properties.Length; i++)
					{
						PropertyInfo		pi = x.GetType().GetProperty(si.Properties[i]);

						if (pi != null)
						{
							xValue = pi.GetValue(x, null);
						}
					}

					for (int i = 0; yValue == null && i < si.Properties.Length; i++)
					{
						PropertyInfo		pi = y.GetType().GetProperty(si.Properties[i]);

						if (pi != null)
						{
							yValue = pi.GetValue(y, null);
						}
					}
				}

				// If either value is null or DBNull, retVal stays as it was, which is 0 here because earlier
				// items broke out on non-zero. Nulls therefore compare equal on this item.
				if (xValue != null && yValue != null && !(xValue is DBNull) && !(yValue is DBNull))
				{
					if (xValue is IComparable)
					{
						IComparable			s = xValue as IComparable;

						retVal = s.CompareTo(yValue);
					}
					else
					{
						retVal = Comparer.Default.Compare(xValue, yValue);
					}

					if (si.SortDirection == SortDirection.Decending)
					{
						retVal *= -1;
					}
				}

				if (retVal != 0)
				{
					break;
				}
			}

			return retVal;
		}
	}

	#endregion
}
