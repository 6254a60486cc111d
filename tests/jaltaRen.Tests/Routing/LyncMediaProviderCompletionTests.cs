using System;
using System.Collections.Concurrent;
using Elderix.PlatformGateway;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Microsoft.MediaProviders;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Elderix.Routing.Common;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Configuration;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// 211's Lync provider on the bus: an agent's complete request for a conversation that no call
    /// holds is answered with a WorkItemCompleted of the Lync node, reason Error.
    /// </summary>
    public class LyncMediaProviderCompletionTests : IDisposable
    {
        const string Network = "lync_provider_completion_tests";
        readonly IServiceBus mProviderBus = ServiceBusFactory.New(c => c.Setup("msmq://localhost/lync_provider", Network));
        readonly IServiceBus mAgentBus = ServiceBusFactory.New(c => c.Setup("msmq://localhost/lync_provider_agent", Network));
        readonly BlockingCollection<WorkItemCompleted> mCompleted = new BlockingCollection<WorkItemCompleted>();

        public LyncMediaProviderCompletionTests()
        {
            var provider = new LyncMediaProvider(null, null, null, null, null, new NoPrompts(), null, null, mProviderBus, null,
                new UcmaPlatform(), null, new ConversationMgr(null, null, null, null), null, null);
            mProviderBus.SubscribeInstance(provider);
            mAgentBus.SubscribeHandler<WorkItemCompleted>(m => mCompleted.Add(m));
        }

        public void Dispose()
        {
            mProviderBus.Dispose();
            mAgentBus.Dispose();
        }

        [Fact]
        public void Completing_an_unknown_call_is_published_as_an_error_of_the_lync_node()
        {
            var agentId = Guid.NewGuid();
            mAgentBus.Publish(new WorkItemCompleteRequest("lync-call-1", WorkItemCompletedReason.CompletedByAgent, NodeTypes.LyncNode, DateTimeOffset.Now) { AgentID = agentId });

            Assert.True(mCompleted.TryTake(out var completed, TimeSpan.FromSeconds(10)));
            Assert.Equal("lync-call-1", completed.MessageID);
            Assert.Equal(WorkItemCompletedReason.Error, completed.Reason);
            Assert.Equal(NodeTypes.LyncNode, completed.NodeType);
            Assert.Equal(agentId, completed.AgentID);
        }

        /// <summary>The provider needs a prompt factory to be built; this path plays no prompt.</summary>
        class NoPrompts : IPromptPlayerFactory
        {
            public IPromptHelper PromptHelper(IMediaRecord mediaRecord, Languages language, ITextToSpeechProvider textToSpeechProvider, IRealtimeProvider realtimeProvider, IConfigProvider configProvider) => throw new NotSupportedException();
            public IPromptPlayer PromptPlayer(IMediaRecord mediaRecord, Languages language, IAlarmProvider alarmProvider) => throw new NotSupportedException();
            public PromptRecorder PromptRecorder(IMediaRecord mediaRecord, Languages language) => throw new NotSupportedException();
            public PromptSwapper PromptSwapper(IPromptHelper promptHelper) => throw new NotSupportedException();
        }
    }
}
