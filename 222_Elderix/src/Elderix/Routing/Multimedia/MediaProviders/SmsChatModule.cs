/*
 * Ninject module whose empty Load adds no bindings.
 */
using Ninject.Modules;
namespace Elderix.Routing.Multimedia.MediaProviders
{
    public class SmsChatModule : NinjectModule
    {
        public override void Load()
        {
        }
    }
}
