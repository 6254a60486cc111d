using System;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.WorkflowExtensions;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The ACD conversation manager: the conversation each FreeSWITCH call session gets, its state,
    /// and how a call session whose id it does not know is matched to a conversation.
    /// </summary>
    public class ConversationMgrTests
    {
        readonly ConversationMgr mConversations = new ConversationMgr(null, null, null, null);

        static FreeswitchAudioVideoCallSession Call(string callId, string fromUri = null, string fromId = null)
        {
            return new FreeswitchAudioVideoCallSession(null, false) { CallId = callId, FromUri = fromUri, FromId = fromId };
        }

        [Fact]
        public void A_call_gets_one_conversation_whose_state_follows_the_acd_flag()
        {
            var call = Call("call-1");

            var conversation = mConversations.CreateConversation(call, null, null);
            Assert.Equal("call-1", conversation.ConversationId);
            Assert.Equal(AcdConversationState.Active, conversation.State);

            var again = mConversations.CreateConversation(Call("call-1"), null, null, isAcd: false);
            Assert.Same(conversation, again);
            Assert.Equal(AcdConversationState.Transferring, again.State);
            Assert.Equal(1, mConversations.ConversationCount);
            Assert.Same(conversation, mConversations.GetConversation("call-1"));
        }

        [Fact]
        public void An_unknown_call_is_matched_by_the_callers_id_but_never_by_a_blank_one()
        {
            var known = mConversations.CreateConversation(Call("call-1", fromId: "caller-7"), null, null);
            mConversations.CreateConversation(Call("call-2"), null, null);

            Assert.Same(known, mConversations.GetConversation(Call("other-leg", fromId: "caller-7")));
            Assert.Null(mConversations.GetConversation(Call("other-leg", fromId: "caller-8")));
            Assert.Null(mConversations.GetConversation(Call("other-leg")));
        }

        [Fact]
        public void Only_the_callers_conversation_that_dialled_a_special_dn_is_its_original()
        {
            mConversations.CreateConversation(Call("call-1", "sip:2001@pbx"), null, null);
            var dialling = Call("call-2", "sip:2001@pbx");
            var original = mConversations.CreateConversation(dialling, null, null);
            Assert.Null(mConversations.GetOrignalConversationCallingSpecialDN("sip:2001@pbx"));

            dialling.SpecialDestinationDn = "7000";
            Assert.Same(original, mConversations.GetOrignalConversationCallingSpecialDN("sip:2001@pbx"));
            Assert.Null(mConversations.GetOrignalConversationCallingSpecialDN("sip:2002@pbx"));
        }

        [Fact]
        public void A_new_conversation_keeps_the_workflow_queue_and_state_it_is_created_with()
        {
            var workflowId = Guid.NewGuid();
            var queueId = Guid.NewGuid();
            var changed = new DateTimeOffset(2020, 1, 2, 3, 4, 5, TimeSpan.Zero);

            var conversation = mConversations.CreateConversation(workflowId, "case-1", "conv-1", queueId, AcdConversationState.Queued, changed.AddMinutes(-1), changed, null);

            Assert.Equal(workflowId, conversation.WorkflowId);
            Assert.Equal(queueId, conversation.QueueId);
            Assert.Equal(AcdConversationState.Queued, conversation.State);
            Assert.Equal(changed, conversation.TimeOfLastStateChange);
        }
    }
}
