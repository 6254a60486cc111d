using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using CloudLinkProxy.Services.ProxyServices;
using JalreNo.Chat.Generated.Model;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's hand-over of queued chats to the router: a queued interaction is sent with the
    /// variable data its chat tags carry.
    /// </summary>
    public class InteractionDistributionServiceTests
    {
        private sealed class Fake<T> : RealProxy
        {
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public async Task AChatWhoseTagHoldsAJsonArrayIsStillSentToTheRouterWithItsOtherTagData()
        {
            var interaction = new CloudlinkInteractionModel { InteractionId = Guid.NewGuid(), ChannelType = "chat" };
            var queue = new ConcurrentQueue<CloudlinkInteractionModel>();
            queue.Enqueue(interaction);
            var queuedIds = new ConcurrentDictionary<Guid, DateTime>();
            queuedIds[interaction.InteractionId] = DateTime.Now;
            var tags = new List<Tag>
            {
                new Tag { Id = "initial", Value = "{\"email\":\"ann@example.com\"}" },
                new Tag { Id = "dialogflowHandoffData", Value = "[\"billing\",\"refund\"]" }
            };
            var sent = new TaskCompletionSource<RouteInteractionRequest>();

            var cache = new Fake<ICachedInteractionService>((name, args) =>
                name == "get_DraleLioRouterQueue" ? queue :
                name == "get_DraleLioRouterQueueInteractionIds" ? queuedIds :
                name == "GetTags" ? tags :
                name == "DoCustomerMessagesExist" ? (object)false : null);
            var router = new Fake<IDralelioRouterService>((name, args) =>
                name == "IsReady" ? Task.FromResult(true) :
                name == "IsAtCapacity" ? Task.FromResult(false) :
                name == "RouteInteraction" ? (object)Task.FromResult(sent.TrySetResult((RouteInteractionRequest)args[0])) : null);
            var presence = new Fake<IPresenceAuditorService>((name, args) => name == "get_IsRunning" ? (object)false : null);
            var chat = new Fake<IChatService>((name, args) => null);

            var kernel = new StandardKernel();
            kernel.Bind<ICachedInteractionService>().ToConstant(cache.Object);
            kernel.Bind<IDralelioRouterService>().ToConstant(router.Object);
            kernel.Bind<IPresenceAuditorService>().ToConstant(presence.Object);
            kernel.Bind<IChatService>().ToConstant(chat.Object);
            var distributor = new InteractionDistributionService(kernel);

            await distributor.Start();
            try
            {
                Assert.Same(sent.Task, await Task.WhenAny(sent.Task, Task.Delay(TimeSpan.FromSeconds(10))));
                var request = await sent.Task;
                Assert.Equal(interaction.InteractionId, request.ConversationId);
                Assert.Equal("ann@example.com", request.From);
            }
            finally
            {
                await distributor.Stop();
            }
        }
    }
}
