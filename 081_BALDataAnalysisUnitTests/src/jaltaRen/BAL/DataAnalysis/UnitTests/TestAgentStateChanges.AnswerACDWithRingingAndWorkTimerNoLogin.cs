/*
 * Drives one agent through a scripted sequence of simulated ACD records and checks the agent's
 * overriding state and the queue's live per-state counts after each record. The agent is never
 * sent a login record, so the test shows that answering an ACD call is enough to take the agent
 * out of the logged-out count. The sequence of answer, hold, retrieve, work timer and remove work
 * timer runs twice. Ringing calculation is off on the media server for the first pass and on for
 * the second, which begins with a logout followed at once by a new ringing record.
 */
using System;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;

using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public partial class TestAgentStateChanges : StatisticTesterBase
    {
        /// <summary>
        /// The asserts check a fixed list of QueueNow buckets after each step, so a new bucket that
        /// the agent could enter would not be caught here unless it is added to every block.
        /// </summary>
        [Test]
        public void TestAnswerACDWithRingingAndWorkTimerWIthNoLogin()
        {
            // The "as" cast yields null rather than throwing if media "1" is not a
            // VoiceMediaServer, so the IsNotNull assert is what stops the test early with a clear
            // failure.
            VoiceMediaServer ms = this.m_stats.Media["1"] as VoiceMediaServer;
            Assert.IsNotNull(ms);

            // Ringing calculation is switched off before the first record. The ringing record that
            // follows then leaves the agent NOT_SIGNED_IN instead of moving it into Ringing.
            ms.CalcRinging = false;

            // Every record is injected under the same key "1" used to look up ms above. Each one
            // is stamped with DateTime.Now and a trailing 0.
            this.InjectRecord("1", this.sim.CreateACDRinging(DateTime.Now, this.queue.ID, this.agent.ID, 0));

            // Before any answer the agent is still not signed in and sits in no live bucket.
            Assert.AreEqual(AgentStates.NOT_SIGNED_IN, this.agent.GetOverridingState());
            Assert.AreEqual(0, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            // All of the queue's agents count as logged out, including this one, because no login
            // record has been injected.
            Assert.AreEqual(this.queue.Agents.Count, this.queue.QueueNow.LoggedOut.Count);

            // An answered ACD call with no earlier login is expected to sign the agent in
            // implicitly.
            this.InjectRecord("1", this.sim.CreateACDAnswerACD(DateTime.Now, this.queue.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
            // With one agent on an ACD call, DevicesAvailable is 1 and ACD is 1. LoggedOut drops
            // by exactly one, to Agents.Count - 1.
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // Hold and the records after it carry the extension ID, while ringing and answer carry
            // the queue ID.
            this.InjectRecord("1", this.sim.CreateACDHold(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.HOLD, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            // Hold changes only the agent's overriding state. At the queue level the agent still
            // counts as one ACD device and one available device.
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // Retrieving the held call brings the overriding state back to ACD, with the same
            // counts as before the hold.
            this.InjectRecord("1", this.sim.CreateACDRetrieveHold(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // The work timer takes the agent off the call and out of the available set.
            this.InjectRecord("1", this.sim.CreateACDWorktimer(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.Worktimer, this.agent.GetOverridingState());
            // DevicesAvailable and ACD both fall to 0 while the Worktimer bucket holds the single
            // agent. The agent stays out of LoggedOut.
            Assert.AreEqual(0, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(1, this.queue.QueueNow.Worktimer.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // Removing the work timer ends the wrap-up period.
            this.InjectRecord("1", this.sim.CreateACDRemoveWorktimer(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            // The agent's own state is Busy, yet the queue counts it as Idle and available, so
            // agent state and queue bucket are checked separately here.
            Assert.AreEqual(AgentStates.Busy, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            //Now make sure the ringing for the logout is included
            ms.CalcRinging = true;

            // Ringing calculation is turned on before this pair of records so that the ringing
            // record which follows the logout is counted.
            this.InjectRecord("1", this.sim.CreateACDLogout(DateTime.Now, this.extn.ID, this.agent.ID, 0));
            // The ringing record comes straight after the logout with the same timestamp source.
            this.InjectRecord("1", this.sim.CreateACDRinging(DateTime.Now, this.queue.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.Ringing, this.agent.GetOverridingState());     // Agent State should be ringing because we're ringing just after logout
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            // While ringing, the queue counts the agent as one ACD device and one available
            // device. LoggedOut stays at Agents.Count - 1, so the logout does not show in the
            // counts once ringing follows it.
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // The second pass repeats answer, hold, retrieve and work timer with ringing
            // calculation on, and expects the same results as the first pass.
            this.InjectRecord("1", this.sim.CreateACDAnswerACD(DateTime.Now, this.queue.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            this.InjectRecord("1", this.sim.CreateACDHold(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.HOLD, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            this.InjectRecord("1", this.sim.CreateACDRetrieveHold(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            this.InjectRecord("1", this.sim.CreateACDWorktimer(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            Assert.AreEqual(AgentStates.Worktimer, this.agent.GetOverridingState());
            Assert.AreEqual(0, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(1, this.queue.QueueNow.Worktimer.Count);
            // UnavailableCount is cast to int before comparing so that the assert compares two
            // values of the same type. It is 1 because the agent's work timer makes it
            // unavailable.
            Assert.AreEqual(1, (int)this.queue.QueueNow.UnavailableCount);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            this.InjectRecord("1", this.sim.CreateACDRemoveWorktimer(DateTime.Now, this.extn.ID, this.agent.ID, 0));

            // After the second removal of the work timer the agent again reads Busy while the
            // queue places it in Idle. All of the queue's other agents remain logged out.
            Assert.AreEqual(AgentStates.Busy, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);
        }
    }
}
