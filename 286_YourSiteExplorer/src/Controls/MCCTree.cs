using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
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
