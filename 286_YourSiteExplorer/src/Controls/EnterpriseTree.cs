using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class EnterpriseTree : TreeBase
    {
        /// <summary>
        /// Tree panel for the enterprise section.
        /// </summary>
        public EnterpriseTree()
            : base(App.EnterpriseSectionIdentifier)
        {
        }
    }
}
