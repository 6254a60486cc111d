/*
 * Callback receiving phantom data updates along with the provider that sent them.
 */
namespace Ignite.Extensibility.Utilities
{
    public interface IPhantomDataObserver
    {
        void OnPhantomDataUpdated(object provider, PhantomDataUpdatedArgs args);
    }
}
