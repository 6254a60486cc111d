/*
 * List of ActiveEntity whose Add ignores an entity already present, judged by ID, since
 * ActiveEntity equality compares only ID.
 */
using System;
using System.Collections.Generic;
using userprofile = YourSiteExplorer.ObjectModel.Profile;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for ActiveEntities.
	/// </summary>
	[Serializable]
	public class ActiveEntities : System.Collections.Generic.List<ActiveEntity>
	{
		public void Add(ActiveEntity item)
		{
			if (Contains(item))
				return;

			base.Add(item);
		}
	}
}
