/*
 * NUnit tests for agent and extension state tracking. Each test feeds a timed sequence of
 * simulated ACD and MiTAI records, built by sim, through InjectRecord, and asserts after chosen
 * steps. The checks cover the agent's overriding state, the extn's
 * ClassificationCodeReceivedSinceLastIdle flag and, in one test, worktimer shift statistics. The
 * flag rules under test are: a classification code record sets the flag; worktimer start and
 * Direct idles inside worktimer keep it; a Direct idle outside worktimer or a worktimer removal
 * clears it. Each assertion reads state left by the records injected before it, so the order of
 * InjectRecord calls is part of what each test checks.
 */
using System;
using System.Data.SqlClient;
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace jaltaRen.BAL.DataAnalysis.UnitTests {
    public partial class TestAgentStateChanges : StatisticTesterBase {

        /// <summary>
        /// Runs one call, then a second call inside worktimer. It shows that a Direct idle during
        /// worktimer neither clears the flag nor leaves the agent idle; only the worktimer removal
        /// does both.
        /// </summary>
        [Test]
        /// <summary>
        /// Checks that TAIExtnClassCode processing for a call which ends before any records are received will not send Extn state up to equal
        /// that of the Agent (Worktimer)
        /// </summary>
        public void TestExtnDoesntForceExtraClassCodeAfterDirectCallDuringSoftwareWKT() {
            // Every record in this test is stamped DateTime.Now, so the order of events comes only
            // from the order of the calls. The first argument "1" is the same in every test of
            // this file.
            this.InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            // The ACD answer record takes queue.ID in the slot where the other records take
            // extn.ID.
            this.InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            this.InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            // The code arrives after worktimer has started, and the next assertion confirms that
            // this record leaves the agent in Worktimer.
            this.InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, extn.ID, agent.ID, classificationCode.ID));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn doesn't recognise that a classification code has been entered");
            // The NonACD call takes over from Worktimer as the overriding state while it lasts.
            InjectRecord("1", sim.CreateACDAnswerNonACD(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.NonACD, agent.GetOverridingState(), string.Format("Agent state should be NonACD, was {0}", agent.GetOverridingState()));
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.Direct));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's ClassificationCodeReceivedSinceLastIdle property was reset to false after direct call");
            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            // LoggedIn is the state these tests expect once worktimer ends with no call active,
            // whatever the message text says.
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's ClassificationCodeReceivedSinceLastIdle failed to reset at end of call");
        }

        /// <summary>
        /// Checks that one worktimer period is counted once and its length added to the current
        /// shift, measured from the worktimer record to the remove record.
        /// </summary>
        [Test]
        public void TestPFWorkTimerAgentShiftStats() {
            // baseTime is 01:00:00 today, so every timestamp below is a fixed offset from it and
            // the durations come out exact.
            DateTime baseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0);
            // The refresh at -3 s and the login at -1 s both come before the ACD answer at
            // baseTime.
            this.InjectRecord("1", sim.CreateRefreshRecord(baseTime.Subtract(new TimeSpan(0,0,3))));
            this.InjectRecord("1", sim.CreateACDLogin(baseTime.Subtract(new TimeSpan(0, 0, 1)), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            this.InjectRecord("1", sim.CreateACDAnswerACD(baseTime, queue.ID, agent.ID, 0));
            // Worktimer starts at 01:10:00, ten minutes after the answer.
            this.InjectRecord("1", sim.CreateACDWorktimer(baseTime.Add(new TimeSpan(0, 10, 0)), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
            this.InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.Add(new TimeSpan(0, 45, 0)), extn.ID, agent.ID, 0));
            // Worktimer runs 01:10:00 to 01:45:00, that is 35 minutes, or 35 × 60 = 2100, so
            // WTDuration is in seconds. The single start and remove pair gives a WTCount of 1.
            Assert.AreEqual(2100, agent.ShiftStats.CurrentShift.WTDuration, "Work timer duration invalid");
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.WTCount, "Work timer count invalid");
        }

        /// <summary>
        /// Follows the flag through a plain call with no worktimer: false after refresh, false
        /// after login, true after the code, false after a Direct idle.
        /// </summary>
        [Test]
        /// <summary>
        /// Checks that a TAIExtnClassCode is registered at all for a call which ends before any records are received will not send Extn state up to equal
        /// </summary>
        public void TestExtnRecognisesClassificationCodeEntered() {
            DateTime baseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.Subtract(new TimeSpan(0, 0, 3))));
            // Checked straight after the refresh record, before any login, so this covers the
            // flag's starting value.
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag incorrectly defaulted to true");
            InjectRecord("1", sim.CreateACDLogin(baseTime.Subtract(new TimeSpan(0, 0, 1)), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise start of call");
            InjectRecord("1", sim.CreateACDAnswerACD(baseTime, queue.ID, agent.ID, 0));
            // The code comes 10 s into the call answered at baseTime, and the Direct idle 10 s
            // after that.
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(10), extn.ID, agent.ID, classificationCode.ID));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to pick up that a classification code was entered");
            // With no worktimer active, the Direct idle alone must clear the flag.
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(20), extn.ID, agent.ID, 0, IdleAgentModifier.Direct));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise end of call");
        }

        [Test]
        /// <summary>
        /// Checks that a TAIExtnClassCode is registered at all by Extn when Extn is whisked in then out of worktimer
        /// </summary>
        public void TestExtnRecognisesClassificationCodeFlagResetForWorktimerEnd() {
            DateTime baseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.Subtract(new TimeSpan(0, 0, 3))));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag incorrectly defaulted to true");
            InjectRecord("1", sim.CreateACDLogin(baseTime.Subtract(new TimeSpan(0, 0, 1)), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise start of call");
            InjectRecord("1", sim.CreateACDAnswerACD(baseTime, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(10), extn.ID, agent.ID, classificationCode.ID));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to pick up that a classification code was entered");
            // Worktimer starts at +20 s with the flag already set, and the flag must survive it.
            // Removal at +25 s, five seconds later, must then clear it.
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(20), extn.ID, agent.ID, 0));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn shouldn't reset flag on worktimer start");
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(25), extn.ID, agent.ID, 0));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise end of call");
        }

        /// <summary>
        /// Uses Ringing followed by AnswerRemoteACD instead of AnswerACD, so the worktimer path is
        /// checked for a remotely answered queue call as well.
        /// </summary>
        [Test]
        /// <summary>
        /// Checks that a TAIExtnClassCode is registered at all by Extn when Extn has a call inside worktimer
        /// and ends inside worktimer - processing is a little different from standard idle, so needs to be tested
        /// </summary>
        public void TestExtnClassificationCodeFlagRetainedForCallDuringWorktimer() {
            // baseTime is 08:00 today. The refresh, login and ringing records fall at -3, -2 and
            // -1 s, in that order, before the answer.
            DateTime baseTime = DateTime.Now.Date.AddHours(8);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.AddSeconds(-3)));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag incorrectly defaulted to true");
            InjectRecord("1", sim.CreateACDLogin(baseTime.AddSeconds(-2), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise start of call");
            // Ringing and remote answer both carry queue.ID rather than extn.ID.
            InjectRecord("1", sim.CreateACDRinging(baseTime.AddSeconds(-1), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(baseTime, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(10), extn.ID, agent.ID, classificationCode.ID));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to pick up that a classification code was entered");
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(20), extn.ID, agent.ID, 0));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn shouldn't reset flag on worktimer start");
            // Checks the agent entered Worktimer, so that the removal below ends a real worktimer
            // period of 60 s, from +20 to +80.
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState());
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(80), extn.ID, agent.ID, 0));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise end of pfwkt");
        }

        [Test]
        public void TestExtnRecognisesClassificationCodeFlagResetForPFWorktimerEnd() {
            DateTime baseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.Subtract(new TimeSpan(0,0,3))));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn's class code flag incorrectly defaulted to true");
            InjectRecord("1", sim.CreateACDLogin(baseTime.Subtract(new TimeSpan(0,0,1)), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState());
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise start of call");
            InjectRecord("1", sim.CreateACDAnswerACD(baseTime, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(10), extn.ID, agent.ID, classificationCode.ID));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to pick up that a classification code was entered");
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(20), extn.ID, agent.ID, 0));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Extn shouldn't reset flag on worktimer start");
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(35), extn.ID, agent.ID, 0));
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Extn failed to recognise end of pfwkt");
        }


        [Test]
        public void TestAgentStateWithPFWorktimerAndOutboundCall() {
            // baseTime is 11:00 today. No refresh record is sent; the login at -10 s is the first
            // record.
            DateTime baseTime = DateTime.Now.Date.AddHours(11);

            InjectRecord("1", sim.CreateACDLogin(baseTime.AddSeconds(-10), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(baseTime, queue.ID, agent.ID, 0));
            // The agent is put on a remotely answered queue call before worktimer starts at +60 s.
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(baseTime.AddSeconds(5), queue.ID, agent.ID, 0));
            // From here on the worktimer, outbound and idle records pass extn.ID in the same slot
            // as the other tests. The assertions read the flag from extn.
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(60), extn.ID, agent.ID, 0));
            // The code arrives 5 s after worktimer starts, so the flag is set while the agent is
            // already in Worktimer.
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(65), extn.ID, agent.ID, classificationCode.ID));
            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Failed to recognise classification code");
            // First outbound call, at +70 s, ended by a Direct idle at +80 s, both inside
            // worktimer.
            InjectRecord("1", sim.CreateACDMakeOutbound(baseTime.AddSeconds(70), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(80), extn.ID, agent.ID, 0, IdleAgentModifier.Direct));

            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Lost knowledge of received classification code");

            // A second outbound call and Direct idle, at +90 s and +100 s, check that the flag
            // survives repeated calls and not only the first.
            InjectRecord("1", sim.CreateACDMakeOutbound(baseTime.AddSeconds(90), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(100), extn.ID, agent.ID, 0, IdleAgentModifier.Direct));

            Assert.IsTrue(extn.ClassificationCodeReceivedSinceLastIdle, "Lost knowledge of received classification code");

            // Removing worktimer at +120 s ends a 60 s worktimer period, after which the agent
            // must be back in LoggedIn.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(120), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState(), "Failed to return to idle");

        }

        [Test]
        /// <summary>
        /// Checks that if Extn WKT is ended by call, the agent still goes back to WKT after call ends
        /// </summary>
        public void TestExtnStateReturnsToWorktimerAfterInterveningCall() {
            DateTime baseTime = DateTime.Now.Date.AddHours(8);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(baseTime.AddSeconds(-2), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(baseTime.AddSeconds(-1), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(baseTime, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(10), extn.ID, agent.ID, classificationCode.ID));
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(20), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be set to worktimer");
            
            // A NonACD call answered at +40 s, 20 s into worktimer, takes over from the Worktimer
            // state until its Direct idle at +50 s.
            InjectRecord("1", sim.CreateACDAnswerNonACD(baseTime.AddSeconds(40), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(50), extn.ID, agent.ID, 0, IdleAgentModifier.Direct));
            // After the idle the agent must show Worktimer again, because worktimer has not been
            // removed.
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), "Agent state failed to be reset to worktimer after call during worktimer");
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(80), extn.ID, agent.ID, 0));
            // Only the removal at +80 s moves the agent out of Worktimer, back to LoggedIn.
            Assert.AreEqual(AgentStates.LoggedIn, agent.GetOverridingState(), "Agent state failed to return to idle after worktimer end");
        }

        [Test]
        /// <summary>
        /// Checks that if Extn WKT is ended by call and ext closes, the TAIExtnClassCode flag is still reset
        /// This is due to the fact that the flag is only reset at the time calls were Idle being processed. An extn that is closed
        /// inside a call blow WKT without finishing that call would then trigger WKT state back, but the flag would remain true,
        /// causing the next TAIExtnClassCode wrongly to update WKT state.
        /// </summary>
        public void TestExtnRetainsClassCodeFlagDuringCrazyStuff() {
            DateTime baseTime = DateTime.Now.Date.AddHours(8);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.AddSeconds(-3)));
            InjectRecord("1", sim.CreateACDLogin(baseTime.AddSeconds(-2), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(baseTime.AddSeconds(-1), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerRemoteACD(baseTime, queue.ID, agent.ID, 0));
            // Here worktimer starts at +20 s before any code is entered.
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(20), extn.ID, agent.ID, 0));
            // Passes the literal "-1" in place of classificationCode.ID, at +80 s, one second
            // before the worktimer removal.
            InjectRecord("1", sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(80), extn.ID, agent.ID, "-1"));
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(81), extn.ID, agent.ID, 0));
            // Even though a code record arrived inside this worktimer, the removal must leave the
            // flag false.
            Assert.IsFalse(extn.ClassificationCodeReceivedSinceLastIdle, "Flag failed to be reset after worktimer end");
        }



    }
}
