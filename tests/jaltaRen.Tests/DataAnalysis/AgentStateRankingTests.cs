using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// A device with two conversations reports one state: each line's state is taken as an agent
    /// state (LineStateHelper) and, when two conversations merge, the more crucial of the two is
    /// kept (AgentStateHelper, as DeviceNowData merges them).
    /// </summary>
    public class AgentStateRankingTests
    {
        private static AgentStates Merged(LineStates kept, LineStates other)
        {
            return AgentStateHelper.GetOverridingState(kept.GetAgentStateForLineState(), other.GetAgentStateForLineState());
        }

        [Fact]
        public void MergedConversationsReportTheMoreCrucialState()
        {
            // A new ACD ring outranks an ACD talk, an ACD hold a non-ACD talk, wrap-up an idle line.
            Assert.Equal(AgentStates.Ringing, Merged(LineStates.ACD, LineStates.Ringing));
            Assert.Equal(AgentStates.ACDHold, Merged(LineStates.NonACD, LineStates.ACDHold));
            Assert.Equal(AgentStates.Worktimer, Merged(LineStates.Idle, LineStates.Worktimer));
            // On a tie the state already held stays.
            Assert.Equal(AgentStates.NonACD, Merged(LineStates.NonACD, LineStates.NonACD));
        }

        [Fact]
        public void OnlyADirectTalkWithADirectHoldIsOutAndOutHold()
        {
            Assert.True(AgentStateHelper.IsOutAndOutHold(AgentStates.HoldDirect, AgentStates.TalkingDirect));
            Assert.False(AgentStateHelper.IsOutAndOutHold(AgentStates.ACD, AgentStates.ACDHold));
        }
    }
}
