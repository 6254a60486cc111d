/*
 * Loader for a designer that, when disposed, removes itself from its target's active loaders and
 * refreshes the host's designer tree.
 */
namespace YourSiteExplorer.NestedDesignerHost
{
    public class NDViewLoader<T> : NestedDesigner.NDLoader<T>
        where T : NestedDesigner
    {
        public NDViewLoader(T target) : base(target) { }
        public override void Dispose()
        {
            // The loader is removed before the recursive refresh runs.
            this.Target.ActiveLoaders.Remove(this);
            this.Target.Host.RootDesigner.UpdateAppearence_RECURSIVE();
        }
    }
}
