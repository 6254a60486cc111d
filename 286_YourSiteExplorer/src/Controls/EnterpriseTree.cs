using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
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
