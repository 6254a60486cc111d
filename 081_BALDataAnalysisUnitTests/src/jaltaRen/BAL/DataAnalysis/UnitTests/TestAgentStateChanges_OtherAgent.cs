/*
 * Drives one agent through a series of call-state records on an extension where agent ID "3000"
 * logged in first, and checks the agent's overriding state and the queue's per-state device counts
 * after each record. Records are built by sim and passed to InjectRecord, using the extn, agent
 * and queue fields from the base class. The sequence of answer, hold, retrieve and idle runs
 * twice: first for a call on queue.ID, then for one on "P200". The counts show that the first call
 * is counted as ACD and the second as NonACD.
 */
using System;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    public partial class TestAgentStateChanges : StatisticTesterBase
    {
        [Test]
        public void TestAnswerACDWithTMSRegKeyOtherAgentLoggedIn()
        {
            // Setup must run before any record is injected.
            TMSTestSetup();
            // Logs agent ID "3000" onto the same extension before the tested agent logs in.
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, "3000", 0));
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));

            // After answering a call on this queue, the agent is counted once in DevicesAvailable
            // and once in ACD. Every other agent of the queue is expected to be logged out, so the
            // earlier "3000" login adds nothing to the queue's logged-in counts.
            Assert.AreEqual(AgentStates.ACDTalking, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Hold changes only the overriding state; the agent stays in the ACD bucket because
            // the held call came from this queue.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.ACDOnHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Retrieving the held call returns the state to ACDTalking, and every count is the
            // same as before the hold.
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.ACDTalking, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Going idle with IdleAgentModifier.Idle moves the agent from ACD to Idle, while
            // DevicesAvailable stays at 1.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.Idle));
            Assert.AreEqual(AgentStates.ACDIdle, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // The same answer record with "P200" in place of queue.ID still yields ACDTalking. The
            // agent is now counted under NonACD rather than ACD, so the bucket depends on which
            // queue ID is passed in.
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, "P200", agent.ID, 0));
            Assert.AreEqual(AgentStates.ACDTalking, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Hold during the "P200" call keeps the agent in NonACD, just as the first hold kept
            // it in ACD.
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.ACDOnHold, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Retrieve again restores ACDTalking with NonACD unchanged.
            InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.ACDTalking, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Idle clears NonACD and puts the agent back in Idle. The LoggedOut count stays at
            // Agents.Count - 1 through every step.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.Idle));
            Assert.AreEqual(AgentStates.ACDIdle, agent.GetOverridingState());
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
