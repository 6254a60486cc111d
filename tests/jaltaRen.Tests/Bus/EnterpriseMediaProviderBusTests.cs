using System;
using System.Threading.Tasks;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Server.Messaging.Helpers;
using MassTransit;
using Routing.EnterpriseServer;
using Xunit;

namespace jaltaRen.Tests.Bus
{
    /// <summary>
    /// The routing service subscribes its EnterpriseMediaProvider through ServiceBusResolver; an
    /// offer published by another node of the network reaches it, and it answers with an ack.
    /// </summary>
    public class EnterpriseMediaProviderBusTests : IDisposable
    {
        const string Network = "bus_tests";
        readonly ServiceBusHolder mRouterBus = new ServiceBusHolder();
        readonly IServiceBus mMediaBus = ServiceBusFactory.New(c => c.Setup("msmq://localhost/bus_media", Network));
        readonly TaskCompletionSource<OfferToAgentAck> mAck = new TaskCompletionSource<OfferToAgentAck>();

        public EnterpriseMediaProviderBusTests()
        {
            mMediaBus.SubscribeHandler<OfferToAgentAck>(a => mAck.TrySetResult(a));
        }

        public void Dispose()
        {
            mRouterBus.Bus?.Dispose();
            mMediaBus.Dispose();
        }

        WorkItemOfferedToAgent SubscribeProviderAndOffer(bool sendAcks)
        {
            var provider = new EnterpriseMediaProvider(mRouterBus) { SendOfferedToAgentAcks = sendAcks };
            mRouterBus.SetupServiceBus("msmq://localhost/bus_router", Network, new object[] { provider }).Wait();
            var offer = new WorkItemOfferedToAgent(Guid.NewGuid(), "offer-1", Guid.NewGuid(),
                default(WorkItemOfferedToAgentReason), DateTimeOffset.Now, TimeSpan.Zero);
            mMediaBus.Publish(offer);
            return offer;
        }

        [Fact]
        public void An_offer_published_on_the_bus_is_acknowledged_by_the_provider()
        {
            var offer = SubscribeProviderAndOffer(true);

            Assert.True(mAck.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(offer.CorrelationId, mAck.Task.Result.CorrelationId);
            Assert.Equal(offer.AgentID, mAck.Task.Result.AgentId);
            Assert.Equal("offer-1", mAck.Task.Result.MessageID);
        }

        [Fact]
        public void Without_acks_switched_on_the_offer_is_dropped()
        {
            SubscribeProviderAndOffer(false);

            Assert.False(mAck.Task.Wait(TimeSpan.FromSeconds(1)));
        }
    }
}
