/*
 * Marks an object that exposes an event aggregator for publish and subscribe messaging.
 */
using Ignite.Extensibility.Services;

namespace Ignite.Extensibility.Enterprise
{
   public interface ISupportEventAggregator
    {
        IEventAggregator Events { get; }
    }
}
