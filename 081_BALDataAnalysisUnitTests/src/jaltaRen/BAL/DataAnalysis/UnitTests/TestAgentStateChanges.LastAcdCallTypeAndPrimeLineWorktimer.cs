/*
 * These NUnit tests feed simulated telephony records into the statistics engine through
 * InjectRecord and InjectSmdrRecord, which come from StatisticTesterBase along with the sim, extn,
 * agent, queue, secondNodeAgent and m_stats fixtures. After each step they assert on extension and
 * agent state. The tests cover which ACD call type an extension keeps as its last one, how
 * make-busy ends a PF worktimer, worktimers combined with calls on more than one line, agents
 * logged in from another node, and the dirty flag on live device data. Each test injects records
 * in timestamp order, and most begin with a refresh record followed by a login.
 */
using System;
using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public partial class TestAgentStateChanges : StatisticTesterBase
	{
		// This maybe should not be here, but in another test fixture
        [Test]
        public void ExtnLastAcdCallTypeSetByNonAcd()
        {
            // The anchor is 08:00 of the current day, so the setup records at -3 s and -2 s and
            // every later offset fall on the same date.
            DateTime timestamp = DateTime.Now.Date.AddHours(8);
            string smdrRecord;
            InjectRecord("1", sim.CreateRefreshRecord(timestamp.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(timestamp.AddSeconds(-2), extn.ID, agent.ID, 0));
            // Right after a login, the extension has no last ACD call type yet, which gives the
            // later assertions a known starting value.
            Assert.AreEqual(AcdCallType.Unknown, extn.LastAcdCallType, "Last call type not set to unknown.");
            InjectRecord("1", sim.CreateACDAnswerNonACD(timestamp, extn.ID, agent.ID, 0));
            Assert.AreEqual(AcdCallType.NonAcd, extn.LastAcdCallType, "Failed to pick up Non-ACD call type");
            // This is a fixed-width SMDR call record whose date and time come from the same
            // timestamp as the answer event and which carries the agent ID twice. The test checks
            // that a call detail record arriving after the live event leaves the stored call type
            // unchanged.
            smdrRecord = String.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:38 X9999   0000 {1}                        {1}                                2 002   61273                                   A0020001 A                 ", timestamp, agent.ID);
            InjectSmdrRecord(smdrRecord, "1");
            Assert.AreEqual(AcdCallType.NonAcd, extn.LastAcdCallType, "Last call type changed unexpectedly.");
        }

        // This maybe should not be here, but in another test fixture
        [Test]
        public void ExtnLastAcdCallTypeSetByOutbound()
        {
            // This uses the same 08:00 anchor and setup order as the Non-ACD test, with an
            // outbound call in place of the answered call.
            DateTime timestamp = DateTime.Now.Date.AddHours(8);
            string smdrRecord;
            InjectRecord("1", sim.CreateRefreshRecord(timestamp.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(timestamp.AddSeconds(-2), extn.ID, agent.ID, 0));
            Assert.AreEqual(AcdCallType.Unknown, extn.LastAcdCallType, "Last call type not set to unknown.");
            InjectRecord("1", sim.CreateACDMakeOutbound(timestamp, extn.ID, agent.ID, 0));
            Assert.AreEqual(AcdCallType.Outbound, extn.LastAcdCallType, "Failed to pick up Outbound call type");
			// This SMDR line carries both the agent ID and the extension ID. Its 1 s duration only
			// needs to be parsed, not matched to the live event.
			smdrRecord = String.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:01 {1}         {2} 6011103              A X9999                                 002   21999                                   A0020076 A                 ", timestamp, agent.ID, extn.ID);
            InjectSmdrRecord(smdrRecord, "1");
            Assert.AreEqual(AcdCallType.Outbound, extn.LastAcdCallType, "Outbound call type changed unexpectedly.");
        }

        // This maybe should not be here, but in another test fixture
        [Test]
        public void ExtnLastAcdCallTypeNotResetByCallDuringWorktimer()
        {
            DateTime timestamp = DateTime.Now.Date.AddHours(8);
            string smdrRecord;
            InjectRecord("1", sim.CreateRefreshRecord(timestamp.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(timestamp.AddSeconds(-2), extn.ID, agent.ID, 0));
            // The ACD call is answered through the queue ID rather than the extension. The
            // worktimer 31 s later is what the following assertion relies on to report the call
            // type as Acd.
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(timestamp, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(timestamp.AddSeconds(31), extn.ID, agent.ID, 0));
            Assert.AreEqual(AcdCallType.Acd, extn.LastAcdCallType, "Failed to pick up ACD call type");
            // The 31 s duration equals the gap between the answer and the worktimer start, so this
            // record describes the same ACD call.
            smdrRecord = String.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:31 X9999   0003 {1} 823 823                {2}                                  002   61273                                   A0061586 D                 ", timestamp, queue.ID, agent.ID);
            InjectSmdrRecord(smdrRecord, "1");
            Assert.AreEqual(AcdCallType.Acd, extn.LastAcdCallType, "Failed to pick up ACD call type");
            // An outbound call made at +40 s, while the worktimer is still running, must not
            // replace the remembered Acd type.
            InjectRecord("1", sim.CreateACDMakeOutbound(timestamp.AddSeconds(40), extn.ID, agent.ID, 0));
            Assert.AreEqual(AcdCallType.Acd, extn.LastAcdCallType, "Improperly overrode ACD call type");
            // At +41 s the idle record ends ACD work, which closes the worktimer period.
            InjectRecord("1", sim.CreateACDIdle(timestamp.AddSeconds(41), extn.ID, agent.ID, 0, IdleAgentModifier.EndAcdWork));
            // This record is stamped at +41 s, the same
            // moment as the idle record, so the outbound call ends as ACD work ends.
            smdrRecord = String.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:01 {1}         {2} 6011103              A X9999                                 002   21999                                   A0020076 A                 ", timestamp.AddSeconds(41), agent.ID, extn.ID);
            InjectSmdrRecord(smdrRecord, "1");
            // Even after the outbound call's SMDR record, the type stays Acd because that call
            // happened inside the worktimer.
            Assert.AreEqual(AcdCallType.Acd, extn.LastAcdCallType, "Improperly overrode ACD call type");
        }

        [Test]
        public void SetMKBKillsPFWorktimer()
        {
            // The answer happens at the anchor time, ringing starts 1 s before it, and the
            // worktimer starts 20 s after it.
            DateTime worktimerStart = DateTime.Now.Date.AddHours(8);
            InjectRecord("1", sim.CreateRefreshRecord(worktimerStart.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(worktimerStart.AddSeconds(-2), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(worktimerStart.AddSeconds(-1), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(worktimerStart, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(worktimerStart.AddSeconds(20), extn.ID, agent.ID, 0));

            // The agent's overriding state and the extension's PF worktimer flag are both checked,
            // so the test starts from a real PF worktimer.
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be set to worktimer");
            Assert.IsTrue(extn.IsPFWorktimer, "Extension not in PF Worktimer");

            // The MiTAI request and the ACD make-busy record share the +60 s stamp, and the
            // request is injected first.
            InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(worktimerStart.AddSeconds(60), extn.ID, agent.ID, 1));
            InjectRecord("1", sim.CreateACDSetMKB(worktimerStart.AddSeconds(60), extn.ID, agent.ID, 1));

            // The assertion is made on the extension's overriding state, and the PF flag must also
            // be cleared, not just hidden behind the make-busy state.
            Assert.AreEqual(AgentStates.ManualMakeBusy, extn.GetOverridingState(), "Failed to move to make busy when make busy record received");
            Assert.IsFalse(extn.IsPFWorktimer, "Failed to clear PF Worktimer");
        }

        [Test]
        public void SetMakeBusyWithReasonCodeKillsPFWorktimerEvenAtStart()
        {
            // This uses the same setup as SetMKBKillsPFWorktimer, with a worktimer starting at +20
            // s.
            DateTime worktimerStart = DateTime.Now.Date.AddHours(8);
            InjectRecord("1", sim.CreateRefreshRecord(worktimerStart.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(worktimerStart.AddSeconds(-2), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(worktimerStart.AddSeconds(-1), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(worktimerStart, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(worktimerStart.AddSeconds(20), extn.ID, agent.ID, 0));

            Assert.AreEqual(AgentStates.Worktimer, extn.GetOverridingState(), "Failed to enter worktimer state");

            // Only 3 s into the worktimer, and without a preceding MiTAI request, the make-busy
            // record alone has to end the worktimer.
            InjectRecord("1", sim.CreateACDSetMKB(worktimerStart.AddSeconds(23), extn.ID, agent.ID, 1));
            Assert.AreEqual(AgentStates.ManualMakeBusy, extn.GetOverridingState(), "Failed to leave worktimer state");
        }

        [Test]
        public void PFWorktimerDoesntConflictWithIgnoreSecondaryLinesSetting()
        {
            // No refresh record is injected, and every record is stamped with DateTime.Now.
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            ((VoiceMediaServer) m_stats.GetMedia("1")).IgnoreSecondaryLineActivity = true;
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(),
                String.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
        }

        [Test]
        public void AgentAndExtensionOnDifferentNodes()
        {
            // Without a corresponding device there is no way to determine
            // the node an agent is on in VoIP anyway.
            // We have to set hotdesking here so statistics get created for both agents - in non-test code
            // they will be created when a DN is configured (MediaServer.UpdateDeviceMap)
            agent.IsHotdesking = true;
            // Both agents need hotdesking because the first agent never logs in during this test,
            // while statistics still have to exist for it.
            secondNodeAgent.IsHotdesking = true;

            DateTime loginTime = DateTime.Now.Date.AddHours(8);
            // Each node, "1" and "2", gets its own refresh record before anything is sent on node
            // "2".
            InjectRecord("1", sim.CreateRefreshRecord(loginTime));
            InjectRecord("2", sim.CreateRefreshRecord(loginTime));
            
            // Give agent B an outbound call by logging in
            InjectRecord("2", sim.CreateACDLogin(loginTime, extn.ID, secondNodeAgent.ID, 0));
            Assert.AreEqual(AgentStates.Idle, secondNodeAgent.GetOverridingState(), "Agent should be idle");
            Assert.AreEqual(AgentStates.Idle, extn.GetOverridingState(), "Extn should be idle");
            
            // The outbound record passes secondNodeAgent.ID in both ID positions. The extension
            // still shows Outbound, because it follows the agent logged into it from node 2.
            InjectRecord("2", sim.CreateACDMakeOutbound(loginTime, secondNodeAgent.ID, secondNodeAgent.ID, 0));
            Assert.AreEqual(AgentStates.Outbound, secondNodeAgent.GetOverridingState(), "Agent should be on outbound");
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState(), "extn should be on outbound");
            
            InjectRecord("2", sim.CreateACDIdle(loginTime.AddSeconds(60), secondNodeAgent.ID, secondNodeAgent.ID, 0, IdleAgentModifier.EndAcdWork));
            Assert.AreEqual(AgentStates.Idle, secondNodeAgent.GetOverridingState(), "Agent should be back to idle");
            Assert.AreEqual(AgentStates.Idle, extn.GetOverridingState(), "Extn should be back to idle");
            
            // The logout comes 2 s after the idle record, while the extension is already idle.
            InjectRecord("2", sim.CreateACDLogout(loginTime.AddSeconds(62), secondNodeAgent.ID, secondNodeAgent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedOut, secondNodeAgent.GetOverridingState(), "Agent should be logged out");
            // After logout the extension's overriding state remains Idle, but IsLoggedIn, checked
            // 1 s later, must report it logged out.
            Assert.AreEqual(AgentStates.Idle, extn.GetOverridingState(), "Extn should still be idle");
            Assert.IsFalse(extn.IsLoggedIn(loginTime.AddSeconds(63)), "Extn should be logged out");
        }
        
        /// <summary>
        /// Tests that the agent's in-memory dirty flag is set when the underlying
        /// devices are changed.
        /// </summary>
		[Test]
		public void AgentLogoutWhileOnCallSetsDirtyFlag()
		{
			// These tests use the InjectRecord overload without a media argument.
			DateTime time = DateTime.Now.Date.AddHours(8);
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            // The outbound call and the idle record that ends ACD work come before the flags are
            // reset, so the logout is the only change the dirty assertions can detect.
            InjectRecord(sim.CreateACDMakeOutbound(time, extn.ID, agent.ID, 0));
            InjectRecord(sim.CreateACDIdle(time.AddSeconds(5), extn.ID, agent.ID, 0, IdleAgentModifier.EndAcdWork));
            
			//Clear the dirty flags so we can verify them being set after the next operation
			((DeviceNowData)agent.AgentNow).Dirty = false;
            ((DeviceNowData)extn.ExtensionNow).Dirty = false;
            
            // The logout is the single operation whose effect on both dirty flags is verified
            // below.
            InjectRecord(sim.CreateACDLogout(time.AddSeconds(10), extn.ID, agent.ID, 0));

			Assert.IsTrue(((DeviceNowData)agent.AgentNow).Dirty);
			Assert.IsTrue(((DeviceNowData)extn.ExtensionNow).Dirty);
		}
		
		/// <summary>
		/// A worktimer on a prime line should appear if a worktimer is detected on a secondary when no call is present.
		/// </summary>
		[Test]
		public void WorktimerAppearsOnPrimeLineForSecondaryLineCallStillRecognised()
		{
			// Get8Am supplies the same kind of fixed daily anchor that the earlier tests build by
			// hand.
			DateTime time = Get8Am();
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            // Ringing and answer use 1 as their final argument, while the login and worktimer use
            // 0. The test name ties that difference to secondary line versus prime line.
            InjectRecord(sim.CreateACDRinging(time, queue.ID, agent.ID, 1));
            InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(5), queue.ID, agent.ID, 1));
			
			InjectRecord(sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRemoveWorktimer(time.AddSeconds(90), extn.ID, agent.ID, 0));
			// Once the worktimer is removed at +90 s, the agent must fall back to Idle instead of
			// staying in a state taken from the secondary-line call.
			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
		}
		
		/// <summary>
		/// A worktimer on a prime line should appear if a worktimer is detected on a secondary line without an auxilliary call.
		/// </summary>
		[Test]
		public void WorktimerOnPrimeLineForSecondaryLineCallStillRecognisedEvenWithNonACDOnPrimeLine()
		{
			DateTime time = Get8Am();
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            // An outbound call starts on the prime line first. It is put on hold at +12 s, before
            // the secondary-line ACD call is answered at +15 s.
            InjectRecord(sim.CreateACDMakeOutbound(time, extn.ID, agent.ID, 0));
            InjectRecord(sim.CreateACDRinging(time.AddSeconds(10), queue.ID, agent.ID, 1));
			InjectRecord(sim.CreateACDHold(time.AddSeconds(12), extn.ID, agent.ID, 0));
            InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(15), queue.ID, agent.ID, 1));
			
			// The worktimer starts while the prime-line outbound call is still on hold.
			InjectRecord(sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
			// Retrieving the held call at +65 s, inside the worktimer, makes the outbound call
			// active again before the worktimer ends.
			InjectRecord(sim.CreateACDRetrieveHold(time.AddSeconds(65), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRemoveWorktimer(time.AddSeconds(90), extn.ID, agent.ID, 0));
			// When the worktimer is removed, the retrieved outbound call decides the agent's
			// state, so Outbound is expected rather than Idle.
			Assert.AreEqual(AgentStates.Outbound, agent.GetOverridingState());
		}
		
		/// <summary>
		/// A worktimer on a prime line should appear if a worktimer is detected on a secondary line without an auxilliary call.
		/// </summary>
		[Test]
		public void WorktimerForPrimeLineRecognisedWithSecondaryLineOnNonACD()
		{
			DateTime time = Get8Am();
			InjectRecord(sim.CreateRefreshRecord(time));
			InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            // This mirrors the previous test with the lines swapped: the outbound call and its
            // hold use 1, and the ringing, answer and worktimer use 0.
            InjectRecord(sim.CreateACDMakeOutbound(time, extn.ID, agent.ID, 1));
            InjectRecord(sim.CreateACDRinging(time.AddSeconds(10), queue.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDHold(time.AddSeconds(12), extn.ID, agent.ID, 1));
            InjectRecord(sim.CreateACDAnswerACD(time.AddSeconds(15), queue.ID, agent.ID, 0));
			
			InjectRecord(sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
			InjectRecord(sim.CreateACDRetrieveHold(time.AddSeconds(65), extn.ID, agent.ID, 1));
			InjectRecord(sim.CreateACDRemoveWorktimer(time.AddSeconds(90), extn.ID, agent.ID, 0));
            // The outbound call retrieved at +65 s is still active after the worktimer is removed
            // at +90 s, so the agent ends in Outbound.
            Assert.AreEqual(AgentStates.Outbound, agent.GetOverridingState());
		}
	}
}
