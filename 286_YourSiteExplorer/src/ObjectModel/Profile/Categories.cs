/*
 * List of CategoryView whose Add skips a view already present, with presence decided by ID alone.
 */
using System;
using System.Collections.Generic;


namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for Categories.
	/// </summary>
	[Serializable]
	public class Categories : System.Collections.Generic.List<CategoryView>
	{
		public void Add(CategoryView item)
		{
			if (Contains(item))
				return;

			base.Add(item);
		}
	}
}
