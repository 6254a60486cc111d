/*
 * Receiver for forwarded collection change events, with the sender passed explicitly.
 */
using System.Collections.Specialized;

namespace Ignite.Extensibility.UI
{
    public interface IObserveCollectionChanged
    {
        void OnCollectionChanged(object source, NotifyCollectionChangedEventArgs args);
    }
}
