using System;
using System.Collections.Concurrent;
using System.Threading;
using Elderix.Routing.Multimedia.MediaProviders;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Configuration;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// 222's chat provider on the bus: it accepts the WorkItemCompleting of its own node type (and of
    /// a generic media provider), and publishes the WorkItemCompleted that ends the work item;
    /// transfers, consults and other media's items complete nothing here.
    /// </summary>
    public class ChatMediaProviderCompletionTests : IDisposable
    {
        const string Network = "chat_provider_completion_tests";
        readonly IServiceBus mProviderBus = ServiceBusFactory.New(c => c.Setup("msmq://localhost/chat_provider", Network));
        readonly IServiceBus mAgentBus = ServiceBusFactory.New(c => c.Setup("msmq://localhost/chat_provider_agent", Network));
        readonly BlockingCollection<WorkItemCompleted> mCompleted = new BlockingCollection<WorkItemCompleted>();

        public ChatMediaProviderCompletionTests()
        {
            var provider = new ChatMediaProvider(null, null, null, null, null, mProviderBus, null, null, null, null, null, null, null, null, null, null, null);
            mProviderBus.SubscribeInstance(provider);
            mAgentBus.SubscribeHandler<WorkItemCompleted>(m => mCompleted.Add(m));
        }

        public void Dispose()
        {
            mProviderBus.Dispose();
            mAgentBus.Dispose();
        }

        [Fact]
        public void A_chat_item_completing_is_published_as_completed()
        {
            var agentId = Guid.NewGuid();
            mAgentBus.Publish(new WorkItemCompleting("chat-1", WorkItemCompletedReason.CompletedByAgent, NodeTypes.Chat, DateTimeOffset.Now) { AgentID = agentId });

            Assert.True(mCompleted.TryTake(out var completed, TimeSpan.FromSeconds(10)));
            Assert.Equal("chat-1", completed.MessageID);
            Assert.Equal(WorkItemCompletedReason.CompletedByAgent, completed.Reason);
            Assert.Equal(NodeTypes.Chat, completed.NodeType);
            Assert.Equal(agentId, completed.AgentID);
        }

        [Fact]
        public void Transfers_and_other_media_complete_nothing()
        {
            mAgentBus.Publish(new WorkItemCompleting("chat-1", WorkItemCompletedReason.Transferred, NodeTypes.Chat, DateTimeOffset.Now));
            mAgentBus.Publish(new WorkItemCompleting("chat-2", WorkItemCompletedReason.TransferOrConference, NodeTypes.Chat, DateTimeOffset.Now));
            mAgentBus.Publish(new WorkItemCompleting("mail-1", WorkItemCompletedReason.CompletedByAgent, NodeTypes.Email, DateTimeOffset.Now));
            mAgentBus.Publish(new WorkItemCompleting("chat-3", WorkItemCompletedReason.CompletedByAgent, NodeTypes.Chat, DateTimeOffset.Now));

            Assert.True(mCompleted.TryTake(out var completed, TimeSpan.FromSeconds(10)));
            Assert.Equal("chat-3", completed.MessageID);
            Thread.Sleep(300);
            Assert.Equal(0, mCompleted.Count);
        }
    }
}
