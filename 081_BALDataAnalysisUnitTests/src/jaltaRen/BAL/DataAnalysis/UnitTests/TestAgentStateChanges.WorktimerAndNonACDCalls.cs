using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	public partial class TestAgentStateChanges : StatisticTesterBase
	{

		/// <summary>
		/// Testing the flag on the extension which is set when a classification code is entered
		/// and cleared when the agent goes back to idle, but not cleared when the agent leaves idle
		/// during worktimer state.  Called TestExtnClassCodeFlagNotSetForCodeEnteredDuringNonACDCallDuringWorktimer.
		/// </summary>
		[Test]
		public void TestExtnClassCodeFlagNotSetForCodeEnteredDuringNonACDCallDuringWorktimer()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			// A refresh record placed before the login gives the stream its starting point. Every
			// later record is injected in time order after it.
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));

			// The flag must start false before any agent activity, or the later checks prove
			// nothing.
			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag incorrectly defaulted to true");

			//start with agent in talk state after an acd call
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));
			//inject ACD ringing and talking
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(-1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerRemoteACD(datetime, queue.ID, agent.ID, 0));
			//inject worktimer
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));
			// Entering worktimer alone must not set the flag, because only a classification code
			// entry does.
			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag shouldn't have been set to true yet");
			//inject non-acd call
			InjectRecord("1", sim.CreateACDAnswerNonACD(datetime.AddSeconds(40), extn.ID, agent.ID, 0));

			//inject classification code, shouldn't set the flag to true since a call was not active at the time
			//this results in an agent transition to idle, which we filter off except for classification codes
			//however, since the call wasn't an ACD call, no classification code should be entered.
			//therefore, the extension's flag should be set to false
			InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(datetime.AddSeconds(45), extn.ID, agent.ID, classificationCode.ID));
			// The code arrives during the non-ACD call at 40s. Even though the agent is still in
			// worktimer from the ACD call, it must not set the flag.
			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Code entered during non-ACD call shouldn't set extension's flag");

			//idle the agent, shouldn't reset the flag to false
			InjectRecord("1", sim.CreateACDIdle(datetime.AddSeconds(50), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
			// Nothing set the flag before this point, so this checks that an idle inside worktimer
			// leaves the flag alone rather than setting it.
			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Flag should not have been set by idle record");

			//inject classification code, should set the flag to true
			InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(datetime.AddSeconds(65), extn.ID, agent.ID, classificationCode.ID));
			// The code comes after the idle at 50s but while the worktimer is still in force, so
			// here it counts and sets the flag.
			Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Flag should have been set by classification code entry");

			//remove worktimer, agent goes idle, flag should be back to false
			InjectRecord("1", sim.CreateACDRemoveWorktimer(datetime.AddSeconds(80), extn.ID, agent.ID, 0));
			// Only the removal of the worktimer returns the agent to real idle, and that clears
			// the flag.
			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Flag should have been cleared by idle");
		}

		/// <summary>
		/// Testing the setting that specifies if a worktimer state should 
		/// be rolled out of by an orphaned idle record
		/// </summary>
		[Test]
		public void OrphanedIdleDuringWorktimerIsProperlyIgnored()
		{
			// The setting is static and shared by every test, so its value is saved here and put
			// back in finally, whatever the assertions do.
			bool orig = Settings.Server.IgnoreOrphanedIdleDuringWorktimer;
			try
			{
				// start my datetime 3:01 PM.
				DateTime dt = DateTime.Now.Date.AddHours(15).AddMinutes(1);
				Settings.Server.IgnoreOrphanedIdleDuringWorktimer = true;

				InjectRecord("1", sim.CreateACDLogin(dt.AddMinutes(-1), extn.ID, agent.ID, 0));
				InjectRecord("1", sim.CreateACDAnswerACD(dt, queue.ID, agent.ID, 0));
				InjectRecord("1", sim.CreateACDWorktimer(dt.AddMinutes(1), extn.ID, agent.ID, 0));
				// The ACD answer at dt followed by the worktimer at dt+1min puts the agent in
				// worktimer. Both orphaned-idle tests rely on this starting state.
				Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent failed to enter worktimer state");
				// The idle comes one second after the worktimer (dt+60s to dt+61s) with no call
				// between them, which makes it an orphaned idle. With the setting on, it must
				// leave the agent in worktimer.
				InjectRecord("1", sim.CreateACDIdle(dt.AddSeconds(61), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
				Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state incorrectly moved out of worktimer");

			}
			finally
			{
				Settings.Server.IgnoreOrphanedIdleDuringWorktimer = orig;
			}

		}

		/// <summary>
		/// Testing the setting that specifies if a worktimer state should 
		/// be rolled out of by an orphaned idle record
		/// </summary>
		[Test]
		public void OrphanedIdleDuringWorktimerIsProperlyRespected()
		{
			// Saved and put back in finally so that forcing the setting off here does not leak
			// into other tests.
			bool orig = Settings.Server.IgnoreOrphanedIdleDuringWorktimer;
			try
			{
				// start my datetime 3:01 PM.
				DateTime dt = DateTime.Now.Date.AddHours(15).AddMinutes(1);
				Settings.Server.IgnoreOrphanedIdleDuringWorktimer = false;

				InjectRecord("1", sim.CreateACDLogin(dt.AddMinutes(-1), extn.ID, agent.ID, 0));
				InjectRecord("1", sim.CreateACDAnswerACD(dt, queue.ID, agent.ID, 0));
				InjectRecord("1", sim.CreateACDWorktimer(dt.AddMinutes(1), extn.ID, agent.ID, 0));
				Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent failed to enter worktimer state");
				// Same one-second orphaned idle as in the ignore test, now with the setting turned
				// off.
				InjectRecord("1", sim.CreateACDIdle(dt.AddSeconds(61), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
				Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState(), "Agent state failed to be reset to idle");

			}
			finally
			{
				Settings.Server.IgnoreOrphanedIdleDuringWorktimer = orig;
			}
		}

		/// <summary>
		/// Testing the flag on the extension which is cleared when an MiTAI classification code is entered
		/// and an active call is deleted after a worktimer input by an agent without a call.
		/// </summary>
		[Test]
		public void TestExtnClassCodeFlagClearedForPBXWorktimerCancel()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));

			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag incorrectly defaulted to true");

			// Start with agent in talk state after an acd call
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(-1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerRemoteACD(datetime, queue.ID, agent.ID, 0));

			//inject classification code, should set the flag to true
			InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(datetime.AddSeconds(15), extn.ID, agent.ID, classificationCode.ID));
			Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Flag should have been set by classification code entry");

			// inject worktimer
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));

			// remove worktimer ( without having an active call )--> agent goes idle, flag should be back to false
			InjectRecord("1", sim.CreateACDRemoveWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));
			// The worktimer and its removal share the 20s timestamp, so no call is active when the
			// agent goes idle. The flag set at 15s must still be cleared.
			Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Flag should have been cleared by idle");
			
		}

		/// <summary>
		/// Testing worktimer during non-ACD call
		/// </summary>
		[Test]
		public void TestWorktimerTimeoutDuringNonACDCall()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(-1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerRemoteACD(datetime, queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));
			// The agent must be in worktimer before the non-ACD call, or the return to idle below
			// proves nothing.
			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be set to worktimer");

			//inject non acd call, go back to idle
			InjectRecord("1", sim.CreateACDAnswerNonACD(datetime.AddSeconds(40), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRemoveWorktimer(datetime.AddSeconds(60), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDIdle(datetime.AddSeconds(80), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
			// The removal of the worktimer at 60s ends worktimer even though a non-ACD call came
			// in at 40s. The idle at 80s then leaves the agent idle.
			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState(), "Agent state failed to return to idle after worktimer end");
		}

		/// <summary>
		/// Make sure the time in worktimer state isn't reset once the PF "un-enter" worktimer state
		/// record is injected after a non-ACD call.
		/// </summary>
		[Test]
		public void TimeInWorktimerStateNotResetAfterNonACDCallDuringPFWorktimer()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(-1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerRemoteACD( datetime, queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be set to worktimer");

			// we get our original time in worktimer state out of the extension
			DateTime timeStartedAt = extn.ExtensionNow.EventStartedAt;

			//inject non acd call, go back to idle
			InjectRecord("1", sim.CreateACDAnswerNonACD(datetime.AddSeconds(40), extn.ID, agent.ID, 0));
			// Time in state runs from the worktimer record at 20s to this idle at 60s, giving 40
			// seconds. The non-ACD call at 40s must not restart that count.
			InjectRecord("1", sim.CreateACDIdle(datetime.AddSeconds(60), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));

			// make sure they're the same
			Assert.AreEqual(timeStartedAt, extn.ExtensionNow.EventStartedAt, "Worktimer start time doesn't match after non-ACD call");
			// and the time in state kept counting
			Assert.AreEqual(40, (int)extn.ExtensionNow.TimeInState.TotalSeconds, "Time in worktimer state incorrect");
		}

		
		/// <summary>
		/// Make sure the time in worktimer state isn't reset once the PF "un-enter" worktimer state
		/// record is injected after a non-ACD call DURING a real worktimer state.
		/// </summary>
		[Test]
		public void TimeInWorktimerStateNotResetAfterNonACDCallDuringRealWorktimer()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(-1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerRemoteACD( datetime, queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be set to worktimer");
			

			// we get our original time in worktimer state out of the extension
			DateTime timeStartedAt = extn.ExtensionNow.EventStartedAt;

			//inject non acd call, leaves the worktimer state an goes back to idle
			InjectRecord("1", sim.CreateACDAnswerNonACD(datetime.AddSeconds(40), extn.ID, agent.ID, 0));
			// As in the PF case, 60s minus the worktimer start at 20s gives 40 seconds in state.
			// The non-ACD call must neither move EventStartedAt nor restart the count.
			InjectRecord("1", sim.CreateACDIdle(datetime.AddSeconds(60), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));

			// make sure they're the same
			Assert.AreEqual(timeStartedAt, extn.ExtensionNow.EventStartedAt, "Worktimer start time doesn't match after non-ACD call");
			// and the time in state kept counting
			Assert.AreEqual(40, (int)extn.ExtensionNow.TimeInState.TotalSeconds, "Time in worktimer state incorrect");
		}

		/// <summary>
		/// Check to make sure that the time in worktimer state works correctly after a worktimer timeout
		/// during a personal call
		/// </summary>
		[Test]
		public void TimeInWorktimerStateResetAfterWorktimerTimeoutDuringPersonalCall()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(-1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerRemoteACD( datetime, queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(20), extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be set to worktimer");

			//inject non acd call, leaves the worktimer state an goes back to idle
			InjectRecord("1", sim.CreateACDAnswerNonACD(datetime.AddSeconds(40), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRemoveWorktimer(datetime.AddSeconds(60), extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDIdle(datetime.AddSeconds(90), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
			// This checks the extension's overriding state, not the agent's, after the worktimer
			// was removed at 60s and the idle came at 90s.
			Assert.AreEqual(AgentStates.Idle, extn.GetOverridingState(), "Agent should have returned to idle");

			//go through an acd call, enter worktimer again
			InjectRecord("1", sim.CreateACDRinging(datetime.AddSeconds(95), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerACD(datetime.AddSeconds(100), queue.ID, agent.ID, 0));
			// The earlier worktimer began at 20s. Once it ended at 60s and the agent took a fresh
			// ACD call, this worktimer at 120s must begin a new state instead of carrying over the
			// earlier time. No later record moves the clock, so the count stays at 0.
			InjectRecord("1", sim.CreateACDWorktimer(datetime.AddSeconds(120), extn.ID, agent.ID, 0));

			// so time in state should be 0
			Assert.AreEqual(0, (int)extn.ExtensionNow.TimeInState.TotalSeconds, "Time in worktimer state incorrect");
		}

		/// <summary>
		/// Make sure that last acd call type is set on calls entering ACD.
		/// </summary>
		[Test]
		public void ExtnLastAcdCallTypeSetByAcdCall()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));

			// Right after login with no call yet, the last call type reads NonAcd.
			Assert.AreEqual(Statistics.Extension.AcdCallType.NonAcd, extn.LastAcdCallType, "Last call type not set to unknown.");

			InjectRecord("1", sim.CreateACDAnswerACD(datetime, queue.ID, agent.ID, 0));

			// Answering a queued call records Acd as the last call type.
			Assert.AreEqual(Statistics.Extension.AcdCallType.Acd, extn.LastAcdCallType, "Failed to pick up ACD call type");

			// The record is built with fixed-width spacing. The call's month, day and time come
			// from datetime, and the queue and agent IDs fill their own columns, so the spacing
			// must not change.
			string smdrASCII = string.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:31 X9999   0003 {1} 823 823                {2}                                  002   61273                                   A0061586 D                 ",
				datetime, queue.ID, agent.ID);
		
			this.InjectSmdrRecord(smdrASCII, "1");

			// The SMDR record for the finished call must not overwrite the call type recorded at
			// answer time.
			Assert.AreEqual(Statistics.Extension.AcdCallType.Acd, extn.LastAcdCallType, "Last call type changed unexpectedly.");
		}

		/// <summary>
		/// Make sure that last acd call type is set on calls entering remote ACD-answer state.
		/// </summary>
		[Test]
		public void ExtnLastAcdCallTypeSetByRemoteAcdAnswer()
		{
			DateTime datetime = DateTime.Now.Date.AddHours(8);
			InjectRecord("1", sim.CreateRefreshRecord(datetime.AddSeconds(-3)));
			InjectRecord("1", sim.CreateACDLogin(datetime.AddSeconds(-2), extn.ID, agent.ID, 0));

			Assert.AreEqual(Statistics.Extension.AcdCallType.NonAcd, extn.LastAcdCallType, "Last call type not set to unknown.");

			// A remote ACD answer must record the call type just as a local ACD answer does.
			InjectRecord("1", sim.CreateACDAnswerRemoteACD(datetime, queue.ID, agent.ID, 0));

			Assert.AreEqual(Statistics.Extension.AcdCallType.Acd, extn.LastAcdCallType, "Failed to pick up ACD call type");

			string smdrASCII = string.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:31 X9999   0003 {1} 823 823                {2}                                  002   61273                                   A0061586 D                 ",
				datetime, queue.ID, agent.ID);
		
			this.InjectSmdrRecord(smdrASCII, "1");

			// The call type must survive the SMDR record in the same way as after a local ACD
			// answer.
			Assert.AreEqual(Statistics.Extension.AcdCallType.Acd, extn.LastAcdCallType, "Acd call type has changed unexpectedly.");
		}
		
	}
}
