/*
 * Message hub: objects subscribe whole, publishers send typed messages, and IHandle receives them;
 * its in modifier accepts derived messages.
 */
namespace Ignite.Extensibility.Services
{
    public interface IEventAggregator
    {
        void Subscribe(object instance);
        void Unsubscribe(object instance);
        void Publish<T>(T message);
    }

    public interface IHandle<in TMessage> : IHandle
    {
        void Handle(TMessage msg);
    }
}
