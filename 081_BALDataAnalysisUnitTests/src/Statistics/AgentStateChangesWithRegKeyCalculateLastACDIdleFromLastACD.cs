/*
 * Drives an agent through scripted ACD records with the CalculateLastACDIdleFromLastACD setting
 * on, then checks which state the agent ends in and when that state is taken to have started. Each
 * test builds a record sequence with the sim factory and feeds it to media key "1" through
 * InjectRecord. It then reads agent.AgentNow. PostInit swaps the settings object held by
 * StatisticGlobal, so all tests depend on that shared global setting. Most tests truncate their
 * reference time to whole seconds and compare only TimeOfDay, which checks the start time the
 * state machine chose rather than the time the last record arrived.
 */
using System;

using NUnit.Mocks;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;

using jaltaRen.UnitTests.Common;

using Rhino.Mocks;
using GlobalStats = jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Unit tests for agent state changes while the CalculateLastACDIdleFromLastACD
    /// state machine setting is set to true.
    /// </summary>
    [TestFixture]
    public class AgentStateChangesWithRegKeyCalculateLastACDIdleFromLastACD : StatisticTesterBase
    {

        /// <summary>
        /// Override hook from StatisticTesterBase that replaces the state-machine settings. The
        /// replacement goes through StatisticGlobal, so it affects any code reading those settings,
        /// not only this fixture's agent.
        /// </summary>
        public override void PostInit()
        {
            // A fresh test settings object with only the LastACD flag set explicitly; other
            // settings keep whatever defaults TestSMSettings gives them.
            GlobalStats.TestSMSettings settings = new GlobalStats.TestSMSettings();
            settings.SetCalculateLastACDIdleFromLastACD(true);
            GlobalStats.StatisticGlobal.TestReplace(settings);
        }

        [Test]
        public void TestCalcIdleFromLastACDWithOutboundDuringWorktimer()
        {
            // The login, ACD answer and two worktimer records all use the current time; only the
            // remove and idle records below get controlled timestamps.
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            // An outbound call is made while the worktimer is still active.
            InjectRecord("1", sim.CreateACDMakeOutbound(DateTime.Now, extn.ID, agent.ID, 0));

            // Drops milliseconds so the exact TimeOfDay assertion compares against a whole-second
            // value, e.g. 10:15:42.731 becomes 10:15:42.
            DateTime removeTime = DateTime.Now;
            removeTime = new DateTime(removeTime.Year, removeTime.Month, removeTime.Day, removeTime.Hour,
                                         removeTime.Minute, removeTime.Second);

            InjectRecord("1", sim.CreateACDRemoveWorktimer(removeTime, extn.ID, agent.ID, 0));
            // The idle record arrives one minute after the worktimer removal. The assertions
            // expect the available period to start at the removal, not at this record.
            InjectRecord("1", sim.CreateACDIdle(removeTime.AddMinutes(1), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // With removeTime 10:15:42 and idle at 10:16:42, the expected start is 10:15:42, so
            // the outbound call during the worktimer does not move the start.
            Assert.AreEqual(removeTime.TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestCalcIdleFromLastACDWithNonACDDuringWorktimer()
        {
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            // A non-ACD answer during the worktimer replaces the outbound call of the previous
            // test, and the expected outcome is the same.
            InjectRecord("1", sim.CreateACDAnswerNonACD(DateTime.Now, extn.ID, agent.ID, 0));

            DateTime removeTime = DateTime.Now;
            removeTime = new DateTime(removeTime.Year, removeTime.Month, removeTime.Day, removeTime.Hour,
                                         removeTime.Minute, removeTime.Second);

            InjectRecord("1", sim.CreateACDRemoveWorktimer(removeTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(removeTime.AddMinutes(1), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // The expected start is the worktimer removal time, not the idle time a minute later.
            Assert.AreEqual(removeTime.TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        
        [Test]
        public void TestCalcIdleFromLastACDWithOutboundWhileIdle()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            // The outbound call comes at +1 minute while the agent is idle after login, with no
            // ACD call since login.
            InjectRecord("1", sim.CreateACDMakeOutbound(startTime.AddMinutes(1), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(startTime.AddMinutes(2), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // The expected start is the login time. For example, login at 09:00:00, outbound at
            // 09:01:00 and idle at 09:02:00 still give 09:00:00, so neither the outbound call nor
            // the idle record resets the available start.
            Assert.AreEqual(startTime.TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        
        [Test]
        public void TestCalcIdleFromLastACDWithNonACDWhileIdle()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            // Same as the outbound case, but with a non-ACD answer at +1 minute.
            InjectRecord("1", sim.CreateACDAnswerNonACD(startTime.AddMinutes(1), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(startTime.AddMinutes(2), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // The login time is expected again, since no ACD event followed the login.
            Assert.AreEqual(startTime.TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        
        [Test]
        public void TestCalcIdleFromLastACDWithHoldAbandon()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));

            DateTime removeTime = DateTime.Now;
            removeTime = new DateTime(removeTime.Year, removeTime.Month, removeTime.Day, removeTime.Hour,
                                         removeTime.Minute, removeTime.Second);
            // Puts the hold abandon 15 seconds past the truncated current time, so it falls after
            // the answer and hold records stamped with DateTime.Now above, e.g. 11:20:03 gives
            // 11:20:18.
            removeTime = removeTime.AddSeconds(15);

            InjectRecord("1", sim.CreateACDHoldAbandon(removeTime, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // A hold abandon with no worktimer is expected to leave the agent available from the
            // abandon time itself.
            Assert.AreEqual(removeTime.TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestCalcIdleFromLastACDWithWorktimer()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));

            DateTime removeTime = DateTime.Now;
            removeTime = new DateTime(removeTime.Year, removeTime.Month, removeTime.Day, removeTime.Hour,
                                         removeTime.Minute, removeTime.Second);
            // The same 15-second offset keeps the removal after the untruncated worktimer record.
            removeTime = removeTime.AddSeconds(15);

            InjectRecord("1", sim.CreateACDRemoveWorktimer(removeTime, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // The available period is expected to start when the worktimer is removed.
            Assert.AreEqual(removeTime.TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);

        }

        [Test]
        public void TestCalcIdleFromLastACDWithOutboundWhileIdleAndMkBDuring()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);
            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDMakeOutbound(startTime.AddMinutes(1), queue.ID, agent.ID, 0));
            // MKB is set and removed after the outbound call, then idle follows at +4 minutes.
            InjectRecord("1", sim.CreateACDSetMKB(startTime.AddMinutes(2), extn.ID, agent.ID, 1));
            InjectRecord("1", sim.CreateACDRemoveMKB(startTime.AddMinutes(3), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(startTime.AddMinutes(4), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // A start of 09:00:00 gives an expected 09:03:00. That is the MKB removal time, not
            // the login at 09:00:00 or the idle at 09:04:00.
            Assert.AreEqual(startTime.AddMinutes(3).TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestCalcIdleFromLastACDSetMkBWhileIdle()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDSetMKB(startTime.AddMinutes(1), extn.ID, agent.ID, 1));
            InjectRecord("1", sim.CreateACDRemoveMKB(startTime.AddMinutes(2), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // Clearing MKB while idle restarts the available period at the removal, +2 minutes.
            // The outbound and non-ACD cases, by contrast, keep the login time.
            Assert.AreEqual(startTime.AddMinutes(2).TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestCalcIdleFromLastACDSetDNDWhileIdle()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDSetDND(startTime.AddMinutes(1), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRemoveDND(startTime.AddMinutes(2), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // DND behaves like MKB here: the expected start is the DND removal at +2 minutes.
            Assert.AreEqual(startTime.AddMinutes(2).TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestCalcIdleFromLastACDWithStopRinging()
        {
            // Looks up the media server under the same key "1" that InjectRecord uses. The assert
            // fails the test if the entry is missing or is not a VoiceMediaServer, before
            // CalcRinging is set on it.
            VoiceMediaServer media = m_stats.Media["1"] as VoiceMediaServer;
			Assert.IsNotNull(media);
            media.CalcRinging = true;

            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(startTime.AddMinutes(1), queue.ID, agent.ID, 0));
            // Ringing at +1 minute, then stop ringing at +2 minutes, with no answer in between.
            InjectRecord("1", sim.CreateACDStopRinging(startTime.AddMinutes(2), queue.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // The expected start is the stop-ringing time, so an unanswered ring restarts the
            // available period.
            Assert.AreEqual(startTime.AddMinutes(2).TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestCalcIdleFromLastACDLogoutLogin()
        {
            VoiceMediaServer media = m_stats.Media["1"] as VoiceMediaServer;
            Assert.IsNotNull(media);
            media.CalcRinging = true;

            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            // Logout at +1 minute, then a second login at +2 minutes.
            InjectRecord("1", sim.CreateACDLogout(startTime.AddMinutes(1), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDLogin(startTime.AddMinutes(2), extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
            // The second login, not the first, sets the expected start.
            Assert.AreEqual(startTime.AddMinutes(2).TimeOfDay, agent.AgentNow.EventStartedAt.TimeOfDay);
        }

        [Test]
        public void TestIdleDuringWorktimer()
        {
            DateTime startTime = DateTime.Now;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour,
                                         startTime.Minute, startTime.Second);

            InjectRecord("1", sim.CreateACDLogin(startTime, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDMakeOutbound(DateTime.Now, extn.ID, agent.ID, 0));
            // An outbound call, then idle, while the worktimer is still active.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));

            // An idle record during an active worktimer is expected to leave the state at
            // OutWorkTimerActivated.
            Assert.AreEqual(AgentStates.OutWorkTimerActivated, agent.AgentNow.EventState);
            
            // A second idle record is also expected to stay in the worktimer state.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));

            Assert.AreEqual(AgentStates.OutWorkTimerActivated, agent.AgentNow.EventState);

            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID, 0));

            // Only the worktimer removal moves the agent to Available.
            Assert.AreEqual(AgentStates.Available, agent.AgentNow.EventState);
        }
    }
}
