/*
 * A loader scope type for designer property writes, adding no behaviour to the base NDLoader.
 */
using YourSiteExplorer.NestedDesignerHost.Base;
namespace YourSiteExplorer.NestedDesignerHost.NDControls
{
    public class NDPropertyLoader<T> : NestedDesigner.NDLoader<T>
        where T : NestedDesigner
    {
        public NDPropertyLoader(T target)
            : base(target)
        {
        }
    }
}
