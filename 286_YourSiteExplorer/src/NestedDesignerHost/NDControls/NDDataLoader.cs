/*
 * A loader scope type for data source writes, adding no behaviour to the base NDLoader.
 */
using YourSiteExplorer.NestedDesignerHost.Base;
namespace YourSiteExplorer.NestedDesignerHost.NDControls
{
    public class NDDataLoader<T> : NestedDesigner.NDLoader<T>
        where T : NestedDesigner
    {
        public NDDataLoader(T target)
            : base(target)
        {
        }
    }
}
