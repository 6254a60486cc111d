// Stand-in for MassTransit 2.x's Castle Windsor integration: LoadFrom subscribes every consumer
// that the container has registered. Sagas are not subscribed: the in-process bus has no saga
// dispatch.
using System.Linq;
using Castle.Windsor;
using MassTransit.SubscriptionConfigurators;

namespace MassTransit
{
    public static class WindsorContainerExtensions
    {
        public static void LoadFrom(this SubscriptionBusServiceConfigurator configurator, IWindsorContainer container)
        {
            var consumers = container.Kernel.GetAssignableHandlers(typeof(object))
                .Where(h => typeof(IConsumer).IsAssignableFrom(h.ComponentModel.Implementation));
            foreach (var handler in consumers)
                configurator.Instance(container.Resolve(handler.ComponentModel.Services.First())).Permanent();
        }
    }
}
