/*
 * Tree control built on TreeBase for the section named by App.IntelligentQueueSectionIdentifier.
 */
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class IQTree : TreeBase
    {
        public IQTree()
            : base(App.IntelligentQueueSectionIdentifier)
        {

        }
    }
}
