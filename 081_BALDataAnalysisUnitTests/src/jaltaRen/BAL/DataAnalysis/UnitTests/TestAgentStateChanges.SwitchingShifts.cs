/*
 * Drives the agent statistics through a shift change on one extension. agent2 takes a full ACD
 * call (ring, answer, hold, retrieve, worktimer, worktimer removal) and logs out, then agent logs
 * in on the same extension. The test then replays that call cycle for agent twice. Every record
 * goes through InjectRecord with source "1" in strict order, and each expected count assumes the
 * state left by the step before. After each step the test checks agent.GetOverridingState() and
 * the per-state buckets of queue.QueueNow.
 */
using System;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Tests all opportunities of events that arrive out of order, such as Answered before
    /// Ringing and others.
    /// </summary>
    [TestFixture]
    public partial class TestAgentStateChanges : StatisticTesterBase
    {

        /// <summary>
        /// Test opportunities that could be caused by a shiftchange and cause the 
        /// Records to get back into an incorrect state
        /// </summary>
        [Test]
        public void TestSwitchingShifts()
        {
            //Simulate arrive/ring on agent
            InjectRecord("1", sim.CreateACDRinging(DateTime.Now, queue.ID, agent2.ID, 0));
            // agent2 answers here, so its shift and group totals each gain an ACD answer that is
            // checked later, after the new agent has answered too.
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent2.ID, 0));
            // Hold, retrieve and worktimer for agent2 are reported against extn rather than the
            // queue, the same device agent later logs in on.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent2.ID, 0));
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent2.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent2.ID, 0));
            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent2.ID, 0));
            // Logging agent2 out and agent in on the same extension is the shift switch. Any state
            // agent2 leaves on the device must not carry over to agent.
            InjectRecord("1", sim.CreateACDLogout(DateTime.Now, extn.ID, agent2.ID, 0));
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            //Simulate arrive/ring on agent
            InjectRecord("1", sim.CreateACDRinging(DateTime.Now, queue.ID, agent.ID, 0));

            //Should be Ringing now
            Assert.AreEqual(AgentStates.ACDRinging, agent.GetOverridingState());
            // The extension is the single available device. The newly rung agent counts as Idle,
            // not ACD, until the answer arrives.
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // All queue agents but one are logged out, so agent2's logout was counted and only
            // agent is logged in.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            //Simulate opposite answer then hold
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));

            // After the answer the agent moves from Idle to ACD. The device stays available, so
            // DevicesAvailable keeps its value of 1.
            Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // The logged-out count stays at agents minus one through the rest of the test.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Hold is injected against extn while the answer came from queue.ID, so both device
            // IDs must resolve to the same agent.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));

            // A held ACD call reports ACDHold as the overriding state but stays in the ACD bucket,
            // so the queue counts match the answered state.
            Assert.AreEqual(AgentStates.ACDHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            //Make extra sure shift switching is working correctly
            Assert.AreEqual(1, agent2.ShiftStats.ShiftDayTotals.ACDCount);
            // Expected values: agent2's shift day total is 1, from its single answer in the
            // opening sequence, while the "001101" group total is 2. The cast assumes that entry
            // is a StatisticsAgentGrp; otherwise the as-cast yields null and the property access
            // throws.
            Assert.AreEqual(2, (agent2.AgentGrps["001101"] as StatisticsAgentGrp).AgentGroupTotals.ACDCount);

            //Simulate Retrieve/Work
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));

            // Retrieving the hold returns the overriding state to ACD with unchanged queue counts.
            Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Starting the worktimer is the only step that takes the device out of the available
            // set.
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));

            Assert.AreEqual(AgentStates.ACDUnavailWorktimer, agent.GetOverridingState());
            // With the worktimer running, DevicesAvailable drops from 1 to 0. The agent leaves
            // every other bucket and is counted once in Worktimer and once in UnavailableCount.
            Assert.AreEqual(0 , queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual( 0, queue.QueueNow.Idle.Count);
            Assert.AreEqual( 0,queue.QueueNow.ACD.Count);
            Assert.AreEqual( 0,queue.QueueNow.NonACD.Count);
            Assert.AreEqual( 0,queue.QueueNow.Outbound.Count);
            Assert.AreEqual( 0,queue.QueueNow.DND.Count);
            Assert.AreEqual( 0,queue.QueueNow.MKB.Count);
            Assert.AreEqual( 1,queue.QueueNow.Worktimer.Count);
            Assert.AreEqual(1, queue.QueueNow.UnavailableCount);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Removing the worktimer ends the first post-shift cycle.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID, 0));

            // After removal the agent is counted Idle and available again, and the overriding
            // state is expected to be ACDRinging.
            Assert.AreEqual(AgentStates.ACDRinging, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // This block does not check Worktimer or UnavailableCount; only the final block
            // confirms both return to 0.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            //Meanwhile the agent is rung from another device
            //This facilitates any searching for other states
            InjectRecord("1", sim.CreateACDRinging(DateTime.Now, "P200", agent.ID, 0));

            //Simulate arrive/ring on agent
            InjectRecord("1", sim.CreateACDRinging(DateTime.Now, queue.ID, agent.ID, 0));

            //Should be Ringing now
            Assert.AreEqual(AgentStates.ACDRinging, agent.GetOverridingState());
            // Between the previous check and this one, agent was rung both from "P200" and from
            // the queue. The counts must match the first ringing block: one available, one Idle.
            // The extra ring from another device adds nothing to any queue bucket.
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            //Simulate opposite answer then hold
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));

            // The second cycle repeats the first one step for step. The expected counts are
            // identical, so nothing from the earlier cycle or from agent2 may leak into these
            // totals.
            Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Hold again goes through extn while the answer went through queue.ID.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));

            // The overriding state is ACDHold, with the agent still counted under ACD.
            Assert.AreEqual(AgentStates.ACDHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            //Simulate Retrieve/Work
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));

            // Retrieve brings the state back to ACD without moving any bucket.
            Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // The second worktimer must again empty DevicesAvailable, from 1 to 0.
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));

            // Worktimer and UnavailableCount both rise from 0 to 1, showing that the first cycle's
            // worktimer was fully cleared.
            Assert.AreEqual(AgentStates.ACDUnavailWorktimer, agent.GetOverridingState());
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(1, queue.QueueNow.Worktimer.Count);
            Assert.AreEqual(1, queue.QueueNow.UnavailableCount);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // This final worktimer removal is followed by the strictest check in the test.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID, 0));

            // Unlike the first removal block, this one also asserts that Worktimer and
            // UnavailableCount are back to 0. The test thus ends with one Idle, available agent
            // and no leftover unavailable state.
            Assert.AreEqual(AgentStates.ACDRinging, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(0, queue.QueueNow.Worktimer.Count);
            Assert.AreEqual(0, queue.QueueNow.UnavailableCount);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
        }

    }
}
