/*
 * These tests check how an agent who never logged in is tracked once they answer an ACD call. Each
 * step builds an event with the sim factory and feeds it in through InjectRecord. After each
 * event, the test checks the agent's overriding state and the per-category device counts in
 * queue.QueueNow. Events must come in the order answer, hold, retrieve, idle, because each check
 * assumes the state left by the step before it. Both tests use the shared fields sim, queue, agent
 * and extn, which they read but never assign.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.UnitTests.Common;
using System;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    public partial class TestAgentStateChanges : StatisticTesterBase
    {
        /// <summary>
        /// Runs the full answer-hold-retrieve-idle cycle twice. The second pass must give exactly
        /// the same counts as the first, so nothing from the finished call may carry over once the
        /// agent goes idle.
        /// </summary>
        [Test]
        public void TestAnswerACDWithNoLoginAndSecondCall()
        {
            //Agent has not logged in..
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            // With no login event, answering the ACD call alone is enough for the agent to count
            // as available and in a call. That puts exactly one device in DevicesAvailable and one
            // in ACD.
            Assert.AreEqual(AgentStates.Available_InACall, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // Only the agent under test leaves the logged-out set, so LoggedOut is the queue's
            // agent count minus one. With three agents in the queue, for example, two stay logged
            // out.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            // The answer event was keyed by queue.ID, but hold and the later events are keyed by
            // extn.ID. Putting the call on hold changes only the overriding state; the agent is
            // still counted under ACD and as available.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_ACallOnHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Retrieving the held call returns the state to Available_InACall, and every count
            // matches the first answer step.
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_InACall, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            // Going idle with Default__JustIdle moves the agent from the ACD bucket to the Idle
            // bucket. DevicesAvailable stays at 1, so idle still counts as available.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.Default__JustIdle));
            Assert.AreEqual(AgentStates.Available_Idle, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Second answer after idle: Idle has to fall back to 0 and ACD rise to 1 again, even
            // though the agent still has no login record.
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_InACall, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            // Hold during the second call must behave the same as during the first, leaving ACD at
            // 1 rather than adding a second entry.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_ACallOnHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Retrieving the second held call must again leave exactly one ACD entry.
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_InACall, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            // Ending the second call in idle must restore the same counts as after the first call,
            // with Idle at 1 and every call bucket at 0.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.Default__JustIdle));
            Assert.AreEqual(AgentStates.Available_Idle, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

        }

        /// <summary>
        /// Runs one answer-hold-retrieve-idle cycle after TMSTestSetup. It expects the same states
        /// and counts as the test without that setup, so the setup must not change how the events
        /// are classified.
        /// </summary>
        [Test]
        public void TestAnswerACDWithNoLoginWithTMSKey()
        {
            // Called before any record is injected, so every event in this test is handled with
            // the TMS setup in place.
            TMSTestSetup();
            //Agent has not logged in..
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            // The first answer under the TMS setup must still report the agent as in a call and
            // available.
            Assert.AreEqual(AgentStates.Available_InACall, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // The logged-out count must still be the queue's agent count minus one with the TMS
            // setup, so that setup marks no extra agents as logged in.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_ACallOnHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available_InACall, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            // The final idle event must leave one available, one idle and no calls, the same end
            // state as each cycle in the first test.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.Default__JustIdle));
            Assert.AreEqual(AgentStates.Available_Idle, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

        }
    }
}
