using System;
using Elderix.Routing.Acd;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Helpers;
using System.Reactive.Concurrency;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The ACD router's queue rules (194's ConversationRouter.QueueConversation): a media record is
    /// queued only with a global conversation id and a queue the device manager knows; a new
    /// conversation is created, put in its queue device and counted once; queuing it again resyncs
    /// it without counting; one queued more than 50 times (circular interflow) is refused.
    /// </summary>
    public class ConversationRouterQueueTests : IDisposable
    {
        readonly IScheduler mScheduler = TimeManager.Scheduler;
        readonly ELRARIODeviceMgr mDeviceMgr = new ELRARIODeviceMgr(null, null, null);
        readonly ConversationMgr mConversations = new ConversationMgr(null, null, null, null);
        readonly ELRARIOQueueDevice mQueue;
        readonly ConversationRouter mRouter;

        public ConversationRouterQueueTests()
        {
            var node = new ELRARIONode(null, mDeviceMgr, null, Guid.NewGuid(), 1, "Voice", NodeTypes.VoiceSX2000ACD);
            mQueue = new ELRARIOQueueDevice(null, mDeviceMgr, node, Guid.NewGuid(), "7000", "Sales");
            mDeviceMgr.AddDeviceToGlobalList(mQueue);
            mRouter = new ConversationRouter(mConversations, mDeviceMgr, null, new NullServiceBus(), null, null, null, null, null,
                null, null, null, null, null, null);
        }

        public void Dispose()
        {
            TimeManager.Scheduler = mScheduler;
        }

        static MediaRecord Record(string conversationId, Guid queueId)
        {
            var globalCallId = LittleCallVariable.New(Guid.NewGuid(), "<<GlobalCallId>>");
            globalCallId.Data = conversationId;
            var queue = LittleCallVariable.New(Guid.NewGuid(), "<<QueueId>>");
            queue.Data = queueId;
            return new MediaRecord(null, null, new[] { globalCallId, queue });
        }

        [Fact]
        public void A_record_without_a_conversation_id_or_with_an_unknown_queue_is_not_queued()
        {
            Assert.False(mRouter.QueueConversation(Guid.NewGuid(), Record(null, mQueue.PKey)));
            Assert.False(mRouter.QueueConversation(Guid.NewGuid(), Record("conv-1", Guid.NewGuid())));

            Assert.Null(mConversations.GetConversation("conv-1"));
            Assert.Equal(0, mConversations.ConversationCount);
        }

        [Fact]
        public void A_new_conversation_is_queued_in_its_queue_once_and_a_requeue_only_resyncs_it()
        {
            var workflowId = Guid.NewGuid();
            Assert.True(mRouter.QueueConversation(workflowId, Record("conv-1", mQueue.PKey)));

            var conversation = (AcdConversation)mConversations.GetConversation("conv-1");
            Assert.Equal(AcdConversationState.Queued, conversation.State);
            Assert.Equal(mQueue.PKey, conversation.QueueId);
            Assert.Equal(workflowId, conversation.WorkflowId);
            Assert.True(mQueue.ContainsCall(conversation));
            Assert.Equal(1, conversation.NumberOfTimesQueued);

            Assert.True(mRouter.QueueConversation(workflowId, Record("conv-1", mQueue.PKey)));
            Assert.Same(conversation, mConversations.GetConversation("conv-1"));
            Assert.Equal(1, conversation.NumberOfTimesQueued);
            Assert.Equal(1, mConversations.ConversationCount);
        }

        [Fact]
        public void A_conversation_queued_more_than_fifty_times_is_refused()
        {
            Assert.True(mRouter.QueueConversation(Guid.NewGuid(), Record("conv-1", mQueue.PKey)));
            var conversation = (AcdConversation)mConversations.GetConversation("conv-1");

            conversation.NumberOfTimesQueued = 50;
            Assert.True(mRouter.QueueConversation(Guid.NewGuid(), Record("conv-1", mQueue.PKey)));

            conversation.NumberOfTimesQueued = 51;
            Assert.False(mRouter.QueueConversation(Guid.NewGuid(), Record("conv-1", mQueue.PKey)));
        }
    }
}
