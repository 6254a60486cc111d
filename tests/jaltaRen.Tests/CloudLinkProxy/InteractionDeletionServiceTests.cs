using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Chat;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using Ninject;
using Xunit;
using Tag = JalreNo.Chat.Generated.Model.Tag;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's deletion worker: each ended conversation queued for deletion is deleted from
    /// CloudLink once its time to live has passed, with the agent assist conversation linked to it.
    /// </summary>
    public class InteractionDeletionServiceTests
    {
        /// <summary>Answers an interface's calls by name and keeps each call's arguments.</summary>
        private sealed class Fake<T> : RealProxy
        {
            public readonly ConcurrentQueue<Tuple<string, object[]>> Calls = new ConcurrentQueue<Tuple<string, object[]>>();
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Enqueue(Tuple.Create(call.MethodName, call.Args));
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        private static InteractionDeletionService NewService(Fake<ICloudlinkChatService> chat, out CachedInteractionService cache)
        {
            var settings = new Fake<IApplicationSettingsService>((name, args) => new ApplicationSettings
            {
                DeletedConversationTimeToLive = TimeSpan.Zero,
                InteractionForTranscriptProcessingLifetime = TimeSpan.FromHours(1)
            });
            cache = new CachedInteractionService(settings.Object);
            var kernel = new StandardKernel();
            kernel.Bind<IApplicationSettingsService>().ToConstant(settings.Object);
            kernel.Bind<ICachedInteractionService>().ToConstant(cache);
            kernel.Bind<ICloudlinkChatService>().ToConstant(chat.Object);
            kernel.Bind<ICloudlinkAdminService>().ToConstant(new Fake<ICloudlinkAdminService>((name, args) => null).Object);
            return new InteractionDeletionService(kernel);
        }

        private static void Queue(CachedInteractionService cache, Guid interactionId)
        {
            cache.InteractionsForDeletion.TryAdd(interactionId, DateTime.Now);
            cache.InteractionsDeletionQueue.Enqueue(new DeleteInteractionRequest { InteractionId = interactionId, ConversationEnded = DateTime.Now.AddMinutes(-1) });
        }

        private static int Deletes(Fake<ICloudlinkChatService> chat, Guid interactionId)
        {
            return chat.Calls.Count(c => c.Item1 == "DeleteConversation" && (Guid)c.Item2[0] == interactionId);
        }

        [Fact]
        public async Task AConversationWhoseLinkedIdIsNoGuidIsDeletedOnceAndLeavesTheQueue()
        {
            var interactionId = Guid.NewGuid();
            var chat = new Fake<ICloudlinkChatService>((name, args) =>
                name == "GetTag" ? Task.FromResult(new Tag { Id = "suggestionsConversationId", Value = "none" })
                : name == "DeleteConversation" ? (object)Task.FromResult(0) : null);
            var service = NewService(chat, out var cache);
            Queue(cache, interactionId);

            await service.Start();
            for (int i = 0; i < 50 && !cache.InteractionsDeletionQueue.IsEmpty; i++) Thread.Sleep(100);
            await service.Stop();

            Assert.True(cache.InteractionsDeletionQueue.IsEmpty);
            Assert.False(cache.InteractionsForDeletion.ContainsKey(interactionId));
            Assert.Equal(1, Deletes(chat, interactionId));
        }

        [Fact]
        public async Task AConversationThatCannotBeDeletedHoldsUpNeitherTheApiNorTheDeletionsBehindIt()
        {
            var failing = Guid.NewGuid();
            var next = Guid.NewGuid();
            var chat = new Fake<ICloudlinkChatService>((name, args) =>
            {
                if (name == "GetTag") return Task.FromResult<Tag>(null);
                if (name != "DeleteConversation") return null;
                var source = new TaskCompletionSource<int>();
                if ((Guid)args[0] == failing) source.SetException(new JalreNo.ApiException(500, "Internal Server Error"));
                else source.SetResult(0);
                return (Task)source.Task;
            });
            var service = NewService(chat, out var cache);
            Queue(cache, failing);
            Queue(cache, next);

            await service.Start();
            for (int i = 0; i < 50 && Deletes(chat, next) == 0; i++) Thread.Sleep(100);
            await service.Stop();

            Assert.Equal(1, Deletes(chat, next));
            Assert.InRange(Deletes(chat, failing), 1, 10);
            Assert.Equal(failing, Assert.Single(cache.InteractionsDeletionQueue).InteractionId);
        }
    }
}
