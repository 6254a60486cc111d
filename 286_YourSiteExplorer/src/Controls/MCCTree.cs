using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    public class MCCTree : TreeBase
    {
        /// <summary>
        /// Tree panel for the multimedia section.
        /// </summary>
        public MCCTree()
            : base(App.MCCSectionIdentifier)
        {
        }
    }
}
