using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    public class IQTree : TreeBase
    {
        /// <summary>
        /// Passes the intelligent-queue section identifier to the base tree.
        /// </summary>
        public IQTree()
            : base(App.IntelligentQueueSectionIdentifier)
        {

        }
    }
}
