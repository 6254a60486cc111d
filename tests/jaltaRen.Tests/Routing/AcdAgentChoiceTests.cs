using System;
using System.Collections.ObjectModel;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Lookup;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The ACD router's target choice: an agent group hands a conversation to the idle agent of its
    /// best skill level, among the agents that Enterprise Server reports available and present in
    /// the group (the device manager's agent, group and node devices, as the router loads them).
    /// </summary>
    public class AcdAgentChoiceTests
    {
        readonly ELRARIODeviceMgr mDeviceMgr = new ELRARIODeviceMgr(null, null, null);
        readonly ELRARIONode mNode;
        readonly ELRARIOAgentGrpDevice mGroup;

        public AcdAgentChoiceTests()
        {
            mNode = new ELRARIONode(null, mDeviceMgr, null, Guid.NewGuid(), 1, "Voice", NodeTypes.VoiceSX2000ACD);
            mGroup = new ELRARIOAgentGrpDevice(mNode, mNode.PKey, Guid.NewGuid(), "500", "Sales");
            mDeviceMgr.AddDeviceToGlobalList(mGroup);
        }

        ELRARIOAgentDevice Agent(string reporting, int skillLevel)
        {
            var agent = new ELRARIOAgentDevice(mDeviceMgr, mNode, Guid.NewGuid(), reporting, "Agent " + reporting);
            agent.SetAssocAgentGrp(mGroup);
            mGroup.SetAssocAgent(agent, skillLevel);
            return agent;
        }

        void Report(ELRARIOAgentDevice agent, CurrentState state, bool available = true, bool present = true, int conversations = 0)
        {
            var conversationIds = new ObservableCollection<string>();
            for (var i = 0; i < conversations; i++)
            {
                conversationIds.Add(agent.Reporting + "-" + i);
            }
            agent.SetAvailable(new AgentState
            {
                AvailableToRouteTo = available,
                CurrentState = state,
                PresentInGroups = present ? new ObservableCollection<Guid> { mGroup.PKey } : new ObservableCollection<Guid>(),
                ConversationIds = conversationIds,
            });
        }

        [Fact]
        public void The_idle_agent_of_the_best_skill_level_is_chosen()
        {
            var junior = Agent("2001", 2);
            var senior = Agent("2002", 1);
            Report(junior, CurrentState.Idle);
            Report(senior, CurrentState.Idle);

            Assert.Same(senior, mGroup.GetLongestAvailableAndMostlySkilledAgent());
        }

        [Fact]
        public void Within_a_skill_level_an_idle_agent_wins_then_the_one_with_fewest_conversations()
        {
            var busy = Agent("2001", 1);
            var idle = Agent("2002", 1);
            Report(busy, CurrentState.Acd, conversations: 2);
            Report(idle, CurrentState.Idle);

            Assert.Same(idle, mGroup.GetLongestAvailableAndMostlySkilledAgent());

            var lighter = Agent("2003", 1);
            Report(idle, CurrentState.Acd, conversations: 3);
            Report(lighter, CurrentState.Acd, conversations: 1);

            Assert.Same(lighter, mGroup.GetLongestAvailableAndMostlySkilledAgent());
        }

        [Fact]
        public void An_agent_that_is_unavailable_or_not_present_in_the_group_is_not_chosen()
        {
            var away = Agent("2001", 1);
            var elsewhere = Agent("2002", 1);
            Report(away, CurrentState.Idle, available: false);
            Report(elsewhere, CurrentState.Idle, present: false);

            Assert.Null(mGroup.GetLongestAvailableAndMostlySkilledAgent());

            Report(elsewhere, CurrentState.Idle);
            Assert.Same(elsewhere, mGroup.GetLongestAvailableAndMostlySkilledAgent());
        }

        [Fact]
        public void An_agent_with_a_conversation_ringing_is_passed_over_for_the_next_skill_level()
        {
            var senior = Agent("2001", 1);
            var junior = Agent("2002", 2);
            Report(senior, CurrentState.Idle);
            Report(junior, CurrentState.Idle);
            senior.BeginRingingItem(new global::Elderix.Routing.Acd.DeviceMgr.AcdConversation { ConversationId = "c1", State = AcdConversationState.Ringing }, TimeSpan.Zero, DateTimeOffset.Now);

            Assert.Same(junior, mGroup.GetLongestAvailableAndMostlySkilledAgent());
        }

        [Fact]
        public void A_preferred_agent_who_answers_for_none_of_the_queues_groups_is_offered_only_when_the_queue_allows_it()
        {
            var agent = Agent("2001", 1);
            var queue = new ELRARIOQueueDevice(null, mDeviceMgr, mNode, Guid.NewGuid(), "700", "Support");
            mDeviceMgr.AddDeviceToGlobalList(queue);
            queue.SetAssocAgentGrp(mGroup, 1, 30);
            Report(agent, CurrentState.Idle, present: false);

            var onlyThisQueue = new global::Elderix.Routing.Acd.DeviceMgr.AcdConversation { ConversationId = "c1", QueueId = queue.PKey };
            onlyThisQueue.SetAnsweringAgentGroup(agent.PreferredAgentGroup, TimeSpan.Zero, onlyOfferToAgentsAnsweringForThisQueue: true);
            Assert.Null(agent.PreferredAgentGroup.GetLongestAvailableAndMostlySkilledAgent(onlyThisQueue));

            var anyQueue = new global::Elderix.Routing.Acd.DeviceMgr.AcdConversation { ConversationId = "c2", QueueId = queue.PKey };
            anyQueue.SetAnsweringAgentGroup(agent.PreferredAgentGroup, TimeSpan.Zero, onlyOfferToAgentsAnsweringForThisQueue: false);
            Assert.Same(agent, agent.PreferredAgentGroup.GetLongestAvailableAndMostlySkilledAgent(anyQueue));
        }
    }
}
