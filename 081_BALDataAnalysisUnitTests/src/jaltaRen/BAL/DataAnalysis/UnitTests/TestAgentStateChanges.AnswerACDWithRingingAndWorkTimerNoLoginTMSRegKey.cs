/*
 * Drives one agent through a series of simulated ACD call records and checks, after each record,
 * the agent's overriding state and the per-category agent counts on the queue's QueueNow snapshot.
 * TMSTestSetup runs first, and the other steps depend on the media server it registers under key
 * "1". The sequence runs twice: first with ringing calculation off and no login record at all,
 * then with ringing calculation on after a logout. Each step checks state that earlier records
 * have built up, so the order of InjectRecord calls matters.
 */
using NUnit.Framework;

namespace jaltaRen.BAL.DataAnalysis.UnitTests {

    public partial class TestAgentStateChanges : jaltaRen.UnitTests.Common.StatisticTesterBase {

        /// <summary>
        /// Every record goes to media "1", and each one's timestamp is taken from
        /// System.DateTime.Now at the moment it is created.
        /// </summary>
        [Test()]
        public void TestAnswerACDWithRingingAndWorkTimerWIthNoLoginWithTMSRegKey() {
            // Must run before m_stats.Media["1"] is read; the IsNotNull check below fails if no
            // media server is registered under that key.
            TMSTestSetup();

            // The as-cast gives null if the media is not a VoiceMediaServer, and the next assert
            // catches that before CalcRinging is set.
            jaltaRen.BAL.DataAnalysis.Statistics.VoiceMediaServer testMedia = m_stats.Media["1"] as jaltaRen.BAL.DataAnalysis.Statistics.VoiceMediaServer;
            Assert.IsNotNull(testMedia);

            // With ringing calculation off, the ringing record below is expected to leave the
            // agent's state unchanged.
            testMedia.CalcRinging = false;

            // Ringing is sent against the queue ID; no login record for the agent is sent before
            // it.
            InjectRecord("1", sim.CreateACDRinging(System.DateTime.Now, queue.ID, agent.ID, 0));

            // Ringing alone does not log the agent in, so every active category is empty.
            Assert.AreEqual(AgentStates.LoggedOut, agent.GetOverridingState());
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // Every agent in the queue counts as logged out, e.g. 3 of 3 when the queue has three
            // agents.
            Assert.AreEqual(queue.Agents.Count, queue.QueueNow.LoggedOut.Count);

            // Answering an ACD call is enough to make the agent logged in on ACD, even without a
            // login record.
            InjectRecord("1", sim.CreateACDAnswerACD(System.DateTime.Now, queue.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // Exactly one agent has left LoggedOut, e.g. 3 agents gives 2.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Hold and retrieve records carry extn.ID rather than queue.ID. The held agent stays
            // counted under ACD and DevicesAvailable.
            InjectRecord("1", sim.CreateACDHold(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINHOLD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Retrieving the held call returns the agent to LOGGEDINACD with the same counts as
            // before the hold.
            InjectRecord("1", sim.CreateACDRetrieveHold(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // The work timer takes the agent out of DevicesAvailable and ACD and puts it under
            // Worktimer.
            InjectRecord("1", sim.CreateACDWorktimer(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINUNAVAILABLE, agent.GetOverridingState());
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(1, queue.QueueNow.Worktimer.Count);
            // UnavailableCount is cast to int so that AreEqual compares two ints.
            Assert.AreEqual(1, (int)queue.QueueNow.UnavailableCount);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Removing the work timer leaves the agent logged in and idle: one idle agent, also
            // counted as available.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // From here on ringing is calculated, so the same ringing record should now change the
            // agent's state.
            testMedia.CalcRinging = true;
            // No state is asserted after the logout; the ringing record follows straight away.
            InjectRecord("1", sim.CreateACDLogout(System.DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(System.DateTime.Now, queue.ID, agent.ID, 0));
            // With ringing counted, the ringing agent is treated as logged in, is available and
            // sits under ACD.
            Assert.AreEqual(AgentStates.LOGGEDINRINGING, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // Even after the logout, ringing leaves only Agents.Count - 1 agents counted as logged
            // out.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // The second pass repeats answer, hold, retrieve, work timer and removal, and expects
            // the same results as the first pass.
            InjectRecord("1", sim.CreateACDAnswerACD(System.DateTime.Now, queue.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Hold again keeps ACD and DevicesAvailable at one, as it did in the first pass.
            InjectRecord("1", sim.CreateACDHold(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINHOLD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            InjectRecord("1", sim.CreateACDRetrieveHold(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINACD, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // With the work timer on, Worktimer and UnavailableCount are each one and
            // DevicesAvailable is zero.
            InjectRecord("1", sim.CreateACDWorktimer(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LOGGEDINUNAVAILABLE, agent.GetOverridingState());
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(1, queue.QueueNow.Worktimer.Count);
            Assert.AreEqual(1, (int)queue.QueueNow.UnavailableCount);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // The final state matches the end of the first pass: the agent is logged in and idle,
            // and one agent is out of LoggedOut.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(System.DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // LoggedOut is still one below the agent total when the test ends.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
        }
    }
}
