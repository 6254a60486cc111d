/*
 * List of GridView whose Add silently skips a view whose ID is already in the list.
 */
using System;
using System.Collections.Generic;


namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for Grids.
	/// </summary>
	[Serializable]

	public class Grids : System.Collections.Generic.List<GridView>
	{
		public void Add(GridView item)
		{
			if (Contains(item))
				return;

			base.Add(item);
		}
	}
}
