using System;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Helpers;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Messaging
{
    /// <summary>
    /// ServiceBusVerifier walks the bus's pipelines with PipelineInformation: the inbound one
    /// holds the message types this bus consumes, the outbound one those that some bus of the
    /// network consumes.
    /// </summary>
    public class ServiceBusVerifierTests : IDisposable
    {
        readonly IServiceBus mRouterBus = ServiceBusFactory.New(c => c.ReceiveFrom("msmq://localhost/verifier_router"));
        readonly IServiceBus mMediaBus = ServiceBusFactory.New(c => c.ReceiveFrom("msmq://localhost/verifier_media"));

        public void Dispose()
        {
            mRouterBus.Dispose();
            mMediaBus.Dispose();
        }

        [Fact]
        public void The_pipelines_list_the_types_that_are_consumed()
        {
            mMediaBus.SubscribeHandler<AcdLoginRequest>(r => { });
            mRouterBus.SubscribeHandler<AcdLoginResponse>(r => { });
            var verifier = new ServiceBusVerifier(mRouterBus);

            verifier.Inspect();

            Assert.True(verifier.InboundPipelineContains(typeof(AcdLoginResponse)));
            Assert.False(verifier.InboundPipelineContains(typeof(AcdLoginRequest)));
            Assert.True(verifier.OutboundPiplelineContains(typeof(AcdLoginRequest)));
        }

        [Fact]
        public void Asking_before_Inspect_throws()
        {
            var verifier = new ServiceBusVerifier(mRouterBus);

            Assert.Throws<NullReferenceException>(() => verifier.InboundPipelineContains(typeof(AcdLoginResponse)));
        }
    }
}
