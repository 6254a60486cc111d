/*
 * Feeds simulated telephony records through InjectRecord and checks the agent's do-not-disturb
 * state and its DND reason code afterwards. Each test first injects a refresh record and then an
 * ACD login for the same extension and agent, so the agent is logged in before any DND record
 * arrives. The reason code comes from a MiTAI set-DND request and is expected to stay pending
 * until an ACD set-DND record for the agent follows. The tests cover these rules: the latest
 * request wins, DND is deferred while an ACD call is in progress, and a request that is too old is
 * discarded. PreDBLoad registers the reason codes "0" and "3" that the requests refer to.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using Rhino.Mocks.Constraints;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics {
	[TestFixture]
	public class AgentDNDTests : StatisticTesterBase
	{
		[Test]
		public void SetDndUpdatesAgentState() {
			// A fixed 8:00 on today's date gives every record the same time base, and later
			// records are offset from it with AddSeconds or AddMinutes.
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDSetDND(time, extn.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.DND, agent.GetOverridingState());
		}

		[Test]
		public void SetDndWithSetDndRequestUpdatesAgentStateAndStoresReasonCode() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 3));
			InjectRecord(sim.CreateACDSetDND(time, extn.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.DND, agent.GetOverridingState());
			// AgentNow is cast to DeviceNowData to reach the reason, and a null reason here would
			// mean the request code was never attached.
			Assert.IsNotNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
			// The request passed the integer 3, and the stored reason ID is compared as the string
			// "3", which matches the code added in PreDBLoad.
			Assert.AreEqual("3", ((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason.ID);
		}

		[Test]
		public void SetDndRequestChangesExistingDndReasonCode() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 3));
			InjectRecord(sim.CreateACDSetDND(time, extn.ID, agent.ID, 0));
			((DeviceNowData)agent.AgentNow).Dirty=false;

			// No ACD set-DND follows this request, so the test expects a request made while the
			// agent is already in DND to replace the reason directly.
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 0));

			Assert.IsNotNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
			Assert.AreEqual("0", ((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason.ID);
			Assert.IsTrue(((DeviceNowData)agent.AgentNow).Dirty);
		}

		[Test]
		public void SetDndRequestDoesntStoreReasonCodeBeforeAcdRecordComesIn() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			// With no ACD set-DND after it, the request must leave the reason null because the
			// code is only pending.
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 3));

			Assert.IsNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
		}

		[Test]
		public void SetDndUsesOnlyLatestRequestForReasonCode() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 3));
			// Code 3 and then code 0 are requested before the set-DND, and the expected "0" shows
			// that the later request overwrites the pending one.
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDSetDND(time, extn.ID, agent.ID, 0));

			Assert.IsNotNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
			Assert.AreEqual("0", ((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason.ID);
		}

		[Test]
		public void SetDndDuringAcdCallDoesntChangeStateToDnd() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRinging(time, queue.ID, agent.ID, 0));
			// The answer at +2s puts the agent on an ACD call before the DND request and the
			// set-DND arrive at +15s.
			InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(2), queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time.AddSeconds(15), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDSetDND(time.AddSeconds(15), extn.ID, agent.ID, 0));

			// Only the absence of DND is asserted, so any other state is accepted while the call
			// is active.
			Assert.AreNotEqual(AgentStates.DND, agent.GetOverridingState());
		}

		[Test]
		public void SetDndDuringAcdCallUsesCodeWhenCallEnds() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRinging(time, queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(2), queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time.AddSeconds(15), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDSetDND(time.AddSeconds(15), extn.ID, agent.ID, 0));
			// The idle record at +30s ends the call, and the deferred DND and pending code 0 are
			// expected to take effect only then.
			InjectRecord(sim.CreateACDIdle(time.AddSeconds(30), extn.ID, agent.ID, 0, IdleAgentModifier.IdleMod2));

			Assert.AreEqual(AgentStates.DND, agent.GetOverridingState());
			Assert.IsNotNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
			Assert.AreEqual("0", ((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason.ID);
		}

		[Test]
		public void ChangeDndCodeRequestDuringAcdCallDoesntChangeState() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRinging(time, queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(2), queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time.AddSeconds(15), extn.ID, agent.ID, 3));
			// Both requests land during the call, so the second one must replace code 3 while the
			// DND itself is still held back.
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time.AddSeconds(15), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDSetDND(time.AddSeconds(15), extn.ID, agent.ID, 0));

			Assert.AreNotEqual(AgentStates.DND, agent.GetOverridingState());
		}

		[Test]
		public void ChangeDndCodeRequestDuringAcdCallUsesLastProvidedDndCodeAfterCallEnds() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRinging(time, queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(2), queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time.AddSeconds(15), extn.ID, agent.ID, 3));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time.AddSeconds(15), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDSetDND(time.AddSeconds(15), extn.ID, agent.ID, 0));
			// After the call ends, the reason must be "0", the last code requested during the
			// call, and not the earlier 3.
			InjectRecord(sim.CreateACDIdle(time.AddSeconds(30), extn.ID, agent.ID, 0, IdleAgentModifier.IdleMod2));

			Assert.AreEqual(AgentStates.DND, agent.GetOverridingState());
			Assert.IsNotNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
			Assert.AreEqual("0", ((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason.ID);
		}

		[Test]
		public void OldDndCodeRequestDiscardedAfterTimeout() {
			DateTime time=DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 3));
			// The set-DND arrives 16 minutes after the request, so the agent still enters DND, but
			// the reason must stay null because the pending request has expired by then.
			InjectRecord(sim.CreateACDSetDND(time.AddMinutes(16), extn.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.DND, agent.GetOverridingState());
			Assert.IsNull(((DeviceNowData)agent.AgentNow).IfDNDThisIsTheReason);
		}

		/// <summary>
		/// Overrides the base hook to add reason codes "0" ("Default") and "3" ("Sample Code")
		/// through yf, so that the reason IDs the tests request have matching entries.
		/// </summary>
		protected override void PreDBLoad() {
			yf.AddDndReasonCode(Global.YoursiteDS, "0", "Default");
			yf.AddDndReasonCode(Global.YoursiteDS, "3", "Sample Code");
		}
	}
}
