/*
 * NUnit tests that replay simulated ACD event records for one agent and check how that agent's
 * overriding state and the queue's live bucket counts (QueueNow) change after each record. Each
 * step passes a record built by this.sim for the shared extn, agent and queue fields to
 * InjectRecord, then asserts the full set of counts. Every block therefore checks the combined
 * effect of all earlier records in the same test. The order of records inside a test matters:
 * moving one changes what every later block should expect.
 */
using System;
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

using jaltaRen.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public partial class TestAgentStateChanges : jaltaRen.UnitTests.Common.StatisticTesterBase
	{
		/// <summary>
		/// Walks an agent through an ACD call on the default line while an outbound call is made
		/// and held with trailing argument 1, which the test name treats as the second line. It
		/// then idles each line in turn, showing that the agent only reaches Available once both
		/// lines are cleared.
		/// </summary>
		[Test]
		public void TestAnswerACDOutboundOnSecondLine()
		{
			// Logging in first means the answer starts from a logged-in agent;
			// TestAnswerACDWithNoLogin expects the same counts without this record.
			InjectRecord("1", this.sim.CreateACDLogin(DateTime.Now, this.extn.ID, this.agent.ID));
			InjectRecord("1", this.sim.CreateACDAnswerACD(DateTime.Now, this.queue.ID, this.agent.ID));
			Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            // Only the agent under test leaves the LoggedOut bucket, so with five agents in the
            // queue the expected count is four at every step.
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

			// Holding the ACD call changes the overriding state to ACDHold but keeps the agent
			// counted in the ACD bucket.
			InjectRecord("1", this.sim.CreateACDHold(DateTime.Now, this.extn.ID, this.agent.ID));
            Assert.AreEqual(AgentStates.ACDHold, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // The outbound record on the second line neither moves the agent into Outbound nor
            // changes its state, because the held ACD call still overrides.
            InjectRecord("1", this.sim.CreateACDMakeOutbound(DateTime.Now, this.extn.ID, this.agent.ID, 1));
            Assert.AreEqual(AgentStates.ACDHold, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // Holding the second-line call leaves every expected value the same as in the previous
            // block.
            InjectRecord("1", this.sim.CreateACDHold(DateTime.Now, this.extn.ID, this.agent.ID, 1));
            Assert.AreEqual(AgentStates.ACDHold, this.agent.GetOverridingState());
            Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
            Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
            Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

			// Retrieving without a trailing argument restores the ACD state even though the
			// second-line call is still held.
			InjectRecord("1", this.sim.CreateACDRetrieveHold(DateTime.Now, this.extn.ID, this.agent.ID));
            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // Idling the first line with AUX empties the ACD bucket. The call still open on the
            // second line now counts in Outbound, the overriding state is IDLE_AUX rather than
            // Available, and DevicesAvailable stays at 1.
            InjectRecord("1", this.sim.CreateACDIdle(DateTime.Now, this.extn.ID, this.agent.ID, 0, IdleAgentModifier.AUX));
			Assert.AreEqual(AgentStates.IDLE_AUX, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
            Assert.AreEqual(1, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // Idling the second line as well empties Outbound and puts the agent in Idle with
            // state Available, even though AUX is passed again.
            InjectRecord("1", this.sim.CreateACDIdle(DateTime.Now, this.extn.ID, this.agent.ID, 1, IdleAgentModifier.AUX));
			Assert.AreEqual(AgentStates.Available, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);
		}

		/// <summary>
		/// Runs a shorter hold and retrieve sequence with no login record and no second line.
		/// Answering an ACD call alone is expected to count the agent among the available devices
		/// and take it out of LoggedOut.
		/// </summary>
		[Test]
		public void TestAnswerACDWithNoLogin()
		{
			InjectRecord("1", this.sim.CreateACDAnswerACD(DateTime.Now, this.queue.ID, this.agent.ID));
            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

			// Hold behaves here exactly as in the logged-in test: state ACDHold, still counted in
			// ACD.
			InjectRecord("1", this.sim.CreateACDHold(DateTime.Now, this.extn.ID, this.agent.ID));
            Assert.AreEqual(AgentStates.ACDHold, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

			// Retrieving restores the ACD state, with counts unchanged from the held step.
			InjectRecord("1", this.sim.CreateACDRetrieveHold(DateTime.Now, this.extn.ID, this.agent.ID));
            Assert.AreEqual(AgentStates.ACD, this.agent.GetOverridingState());
			Assert.AreEqual(1, this.queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, this.queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, this.queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, this.queue.QueueNow.DND.Count);
			Assert.AreEqual(0, this.queue.QueueNow.MKB.Count);
            Assert.AreEqual(this.queue.Agents.Count - 1, this.queue.QueueNow.LoggedOut.Count);

            // With nothing open on another line, idling the first line with AUX goes straight to
            // Available and the Idle bucket, unlike the IDLE_AUX step in
            // TestAnswerACDOutboundOnSecondLine.
            InjectRecord("1", this.sim.CreateACDIdle(DateTime.Now, this.extn.ID, this.agent.ID, 0, IdleAgentModifier.AUX));
            Assert.AreEqual(AgentStates.Available, this.agent.GetOverridingState());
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
