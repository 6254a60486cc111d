/*
 * A TreeBase bound to the CCS section, showing only that section's categories.
 */
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class CCSTree : TreeBase
	{


        public CCSTree() : base(App.CCSSectionIdentifier)
		{
		}

	}
}
