/*
 * Exercises agent, extension and queue statistics by feeding simulated telephony records through
 * InjectRecord, then reading counters back from shifts, interval managers and queue period data.
 * Each test builds its timeline from one base time plus offsets in seconds, so every expected
 * duration is a difference of those offsets. Several tests first set private state on the queue or
 * extension through TypeUtil reflection, and this must happen before the records that depend on
 * it. The groups cover worktimer crediting, shift creation across a midnight rollover in 24-hour
 * and non-24-hour setups, ringing totals, and SMDR pegging across two nodes. PostInit and small
 * private helpers prepare shared settings.
 */
using System;

using NUnit.Framework;

using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
  /// <summary>
  /// The tests use the members sim, agent, extn, queue, m_stats and m_media. These are not declared
  /// in this class, so they are inherited from StatisticTesterBase.
  /// </summary>
  [TestFixture]
  public class TestAgentStats : StatisticTesterBase
  {
    #region Make Busy Codes
    /// <summary>
    /// Make busy codes "1" and "0" for mediaServer1's site. PostInit fills them and asserts that
    /// neither is null.
    /// </summary>
    MKBCode mkbCode1;
    MKBCode mkbCode0;
    #endregion

    #region Test Worktimers
    [Test]
    public void TestWorktimerHandlingTimeCreditedForAgent()
    {
      // IncludeWorkTimer is set on the queue through reflection. With true, the worktimer span
      // that follows the ACD call is expected to appear in the agent's interval ACD figures.
      TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", true);
      // Forces the extension's private last call domain to None before any record is injected.
      TypeUtil.SetFieldValue(extn, "m_LastAcdCallDomain", CallDomain.None);
      // The base time is 11:35:00 today. The login is stamped 10 seconds earlier, so the agent is
      // logged in before the answer at the base time.
      DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
      InjectRecord("1", sim.CreateRefreshRecord(time));
      InjectRecord("1", sim.CreateACDLogin(time.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));
      // This is set after the answer record and before the worktimer record, so the extension's
      // last ACD call type is Virtual when the worktimer is processed.
      TypeUtil.SetFieldValue(extn, "m_lastAcdCallType", AcdCallType.Virtual);
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      // Removing the worktimer at +75 ends a worktimer that began at +60.
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(75), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
      // The agent's interval manager is a private field, so it is read by reflection. The as-cast
      // yields null if the field holds another type, and the next assert catches that.
      VoiceAgentIntervalDataMgr intervalMgr = TypeUtil.GetFieldValue(agent, "m_IntervalData") as VoiceAgentIntervalDataMgr;
      Assert.IsNotNull(intervalMgr, "Interval mgr should not be null");
      VoiceAgentInterval interval = intervalMgr.GetCreateAgentInterval(time);
      // Expected 15 = 75 - 60, which is the worktimer span only. The 60 seconds from the answer to
      // the worktimer are not part of the asserted value; the flag-off test expects 0 for the same
      // timeline.
      Assert.AreEqual(15, interval.ACDDuration, "ACD Duration failed to include worktimer");
      Assert.AreEqual(15, interval.InternalACDDuration, "Internal ACD duration failed to include worktimer");
    }

    [Test]
    public void TestWorktimerHandlingTimeNotCreditedForAgentWhenNotWanted()
    {
      // This uses the same timeline as the test above with IncludeWorkTimer false. Only the
      // expected durations differ.
      TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", false);
      TypeUtil.SetFieldValue(extn, "m_LastAcdCallDomain", CallDomain.None);
      DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
      InjectRecord("1", sim.CreateRefreshRecord(time));
      InjectRecord("1", sim.CreateACDLogin(time.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));
      TypeUtil.SetFieldValue(extn, "m_lastAcdCallType", AcdCallType.Virtual);
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(75), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
      VoiceAgentIntervalDataMgr intervalMgr = TypeUtil.GetFieldValue(agent, "m_IntervalData") as VoiceAgentIntervalDataMgr;
      Assert.IsNotNull(intervalMgr, "Interval mgr should not be null");
      VoiceAgentInterval interval = intervalMgr.GetCreateAgentInterval(time);
      // Zero: with the flag off, the 15-second worktimer is not added to the interval's ACD
      // durations.
      Assert.AreEqual(0, interval.ACDDuration, "ACD Duration incorrectly included worktimer");
      Assert.AreEqual(0, interval.InternalACDDuration, "Internal ACD duration incorrectly included worktimer");
    }

    [Test]
    public void TestWorktimerHandlingTimeCreditedForExtn()
    {
      TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", true);
      TypeUtil.SetFieldValue(extn, "m_LastAcdCallDomain", CallDomain.None);
      DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
      InjectRecord("1", sim.CreateRefreshRecord(time));
      InjectRecord("1", sim.CreateACDLogin(time.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));
      TypeUtil.SetFieldValue(extn, "m_lastAcdCallType", AcdCallType.Virtual);
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(75), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
      // The same scenario is checked on the extension side. Extension interval data is reachable
      // through a property, so no reflection is needed here.
      ExtnIntervalDataMgr intervalMgr = extn.IntervalData;
      Assert.IsNotNull(intervalMgr, "Interval mgr should not be null");
      ExtnInterval interval = intervalMgr.GetCreateExtnInterval(time);
      // 15 = 75 - 60, matching the figure expected on the agent side.
      Assert.AreEqual(15, interval.ACDDuration, "ACD Duration failed to include worktimer");
      Assert.AreEqual(15, interval.InternalACDDuration, "Internal ACD duration failed to include worktimer");
    }

    [Test]
    public void TestWorktimerHandlingTimeNotCreditedForExtnWhenNotNeeded()
    {
      TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", false);
      TypeUtil.SetFieldValue(extn, "m_LastAcdCallDomain", CallDomain.None);
      DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
      InjectRecord("1", sim.CreateRefreshRecord(time));
      InjectRecord("1", sim.CreateACDLogin(time.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));
      TypeUtil.SetFieldValue(extn, "m_lastAcdCallType", AcdCallType.Virtual);
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(75), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
      ExtnIntervalDataMgr intervalMgr = extn.IntervalData;
      Assert.IsNotNull(intervalMgr, "Interval mgr should not be null");
      ExtnInterval interval = intervalMgr.GetCreateExtnInterval(time);
      // With the flag off the expected value is 0, mirroring the agent-side test.
      Assert.AreEqual(0, interval.ACDDuration, "ACD Duration incorrectly included worktimer");
      Assert.AreEqual(0, interval.InternalACDDuration, "Internal ACD duration incorrectly included worktimer");
    }

    [Test]
    public void TestOldPFWorkTimerPegCounts()
    {
      DateTime now = DateTime.Now;
      // The base time is minute 15 of the current hour. This keeps every offset, up to +205
      // seconds, inside the same hour.
      DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, 15, 0);
      InjectRecord("1", sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());
      // The login must link the agent to this extension, because the later records address the
      // extension by its ID.
      Assert.IsNotNull(agent.AssocExtn);
      Assert.AreEqual(extn.ID, agent.AssocExtn.ID);
      InjectRecord("1", sim.CreateACDAnswerACD(time.AddSeconds(10), queue.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(20), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(),
                      string.Format ("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      // This request is stamped +19, earlier than the +20 worktimer record already injected, and
      // carries reason -3. The asserts that follow expect the worktimer state to survive and the
      // extension not to enter MKB.
      InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(time.AddSeconds(19), extn.ID, agent.ID, -3));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(),
                      string.Format ("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      Assert.AreEqual(AgentStates.Worktimer, extn.ExtensionNow.EventState,
                      "ExtensionNow not being set to worktimer");
      Assert.IsFalse(extn.IsMKB,
                      "Extension set to make busy");
      Assert.IsTrue(extn.Lines[0].IsWorktimer,
                      "Line not set to worktimer state");
      // Here, removing the worktimer at +60 does not return the agent to Available, unlike in
      // TestPFWorkTimerPegCounts; the state is still expected to be Worktimer.
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(),
                     string.Format("Agent state should be worktimer, was {0}", agent.GetOverridingState()));
      // After the earlier request, this set-MKB record turns on IsOldPFWorkTimer while the state
      // stays Worktimer.
      InjectRecord("1", sim.CreateACDSetMKB(time.AddSeconds(20), extn.ID, agent.ID, 0));
      Assert.IsTrue(extn.IsOldPFWorkTimer, "OldPFWorktimer not engaged");
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(),
                     string.Format("Agent state should be worktimer, was {0}", agent.GetOverridingState()));
      // A duplicate set-MKB record with the same timestamp is expected to leave the state
      // unchanged.
      InjectRecord("1", sim.CreateACDSetMKB(time.AddSeconds(20), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(),
                     string.Format("Agent state should be worktimer, was {0}", agent.GetOverridingState()));
      // Remove-MKB at +205 is expected to end the worktimer, return the agent to Available and
      // clear IsOldPFWorkTimer.
      InjectRecord("1", sim.CreateACDRemoveMKB(time.AddSeconds(205), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(),
             string.Format("Agent state should be worktimer, was {0}", agent.GetOverridingState()));
      Assert.IsFalse(extn.IsOldPFWorkTimer, "OldPFWorktimer is still on.");

      // The whole episode is pegged as worktimer, not MKB: count 1 and duration 185 = 205 - 20,
      // measured from the worktimer start to the remove-MKB record.
      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.MKBCount, "Agent should not have been credited with make busy count");
      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.MKBDuration, "Agent should not have been credited with make busy time");
      Assert.AreEqual(1, agent.ShiftStats.CurrentShift.WTCount, "Agent should have been credited with worktimer count");
      Assert.AreEqual(185, agent.ShiftStats.CurrentShift.WTDuration, "Agent should have been credited with worktimer time");

      // Queue period data is fetched for the interval that holds the +20 worktimer start, with
      // false as the second argument. The as-cast yields null for any other type, and the next
      // assert catches that.
      VoiceQueueByPeriodData queIndexData = queue.IntervalData.GetCreateInterval(time.AddSeconds(20), false) as VoiceQueueByPeriodData;
      Assert.IsNotNull(queIndexData, "Queue data unavailable");
      Assert.AreEqual(0, queIndexData.MKBCount, "Agent should not have been credited with make busy count");
      Assert.AreEqual(0, queIndexData.MKBDuration, "Agent should not have been credited with make busy time");
      // The queue's worktimer counters are expected to match the agent's shift: 1 and 185.
      Assert.AreEqual(1, queIndexData.WkTimerByAgentCount, "Agent should have been credited with worktimer count");
      Assert.AreEqual(185, queIndexData.WkTimerByAgentDuration, "Agent should have been credited with worktimer time");
     }

    [Test]
    public void TestOldPFWorkTimerExpiredEventPegCounts()
    {
      DateTime now = DateTime.Now;
      DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, 15, 0);
      InjectRecord("1", sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());
      Assert.IsNotNull(agent.AssocExtn);
      Assert.AreEqual(extn.ID, agent.AssocExtn.ID);
      InjectRecord("1", sim.CreateACDAnswerACD(time.AddSeconds(10), queue.ID, agent.ID, 0));
      // The worktimer is set and removed at the same +30 second.
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(30), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(30), extn.ID, agent.ID, 0));
      // The requests and set-MKB records arrive slightly out of order (+29, +31, +31, +30, +31)
      // and include duplicates.
      InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(time.AddSeconds(29), extn.ID, agent.ID, -3));
      InjectRecord("1", sim.CreateACDSetMKB(time.AddSeconds(31), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDSetMKB(time.AddSeconds(31), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(time.AddSeconds(30), extn.ID, agent.ID, -3));
      InjectRecord("1", sim.CreateACDSetMKB(time.AddSeconds(31), extn.ID, agent.ID, 0));
      // DND and remove-MKB, both at +331, close the episode.
      InjectRecord("1", sim.CreateACDSetDND(time.AddSeconds(331), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDRemoveMKB(time.AddSeconds(331), extn.ID, agent.ID, 0));

      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.MKBCount, "Agent should not have been credited with make busy count");
      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.MKBDuration, "Agent should not have been credited with make busy time");
      // One worktimer is counted. The duration is expected to be 300 = 331 - 31, measured from the
      // set-MKB records at +31 rather than from the +30 worktimer.
      Assert.AreEqual(1, agent.ShiftStats.CurrentShift.WTCount, "Agent should have been credited with worktimer count");
      Assert.AreEqual(300, agent.ShiftStats.CurrentShift.WTDuration, "Agent should have been credited with worktimer time");
    }

    [Test]
    public void TestPFWorkTimerPegCounts()
    {
      DateTime now = DateTime.Now;
      DateTime time = new DateTime(now.Year, now.Month, now.Day, now.Hour, 15, 0);
      InjectRecord("1", sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());
      Assert.IsNotNull(agent.AssocExtn);
      Assert.AreEqual(extn.ID, agent.AssocExtn.ID);
      InjectRecord("1", sim.CreateACDAnswerACD(time.AddSeconds(10), queue.ID, agent.ID, 0));
      // This is a plain worktimer set at +20 and removed at +60. That gives 40 seconds and one
      // count, with no MKB credit.
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(20), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), 
        string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(),
        string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));

      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.MKBCount, "Agent should not have been credited with make busy count");
      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.MKBDuration, "Agent should not have been credited with make busy time");
      Assert.AreEqual(1, agent.ShiftStats.CurrentShift.WTCount, "Agent should have been credited with worktimer count");
      Assert.AreEqual(40, agent.ShiftStats.CurrentShift.WTDuration, "Agent should have been credited with worktimer time");

      // The same 1 and 40 are expected in the queue's period data for the interval that holds +20.
      VoiceQueueByPeriodData queIndexData = queue.IntervalData.GetCreateInterval(time.AddSeconds(20), false) as VoiceQueueByPeriodData;
      Assert.IsNotNull(queIndexData, "Queue data unavailable");
      Assert.AreEqual(0, queIndexData.MKBCount, "Agent should not have been credited with make busy count");
      Assert.AreEqual(0, queIndexData.MKBDuration, "Agent should not have been credited with make busy time");
      Assert.AreEqual(1, queIndexData.WkTimerByAgentCount, "Agent should have been credited with worktimer count");
      Assert.AreEqual(40, queIndexData.WkTimerByAgentDuration, "Agent should have been credited with worktimer time");
    }
    #endregion

    #region 2.3 Statistics
    [Test]
    public void WorktimerCreditedTimeDoesntIncludeInterveningPersonalCall()
    {
      TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", true);
      TypeUtil.SetFieldValue(extn, "m_LastAcdCallDomain", CallDomain.None);
      DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
      InjectRecord("1", sim.CreateRefreshRecord(time));
      InjectRecord("1", sim.CreateACDLogin(time.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));
      TypeUtil.SetFieldValue(extn, "m_lastAcdCallType", AcdCallType.Virtual);
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      // A non-ACD call answered at +80 interrupts the worktimer that began at +60.
      InjectRecord("1", sim.CreateACDAnswerNonACD(time.AddSeconds(80), extn.ID, agent.ID, 0));
      // Idle with the WorkTimer modifier at +90 resumes the worktimer until its removal at +100.
      InjectRecord("1", sim.CreateACDIdle(time.AddSeconds(90), extn.ID, agent.ID, 0, IdleAgentModifier.WorkTimer));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(100), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
      ExtnIntervalDataMgr intervalMgr = extn.IntervalData;
      Assert.IsNotNull(intervalMgr, "Interval mgr should not be null");
      ExtnInterval interval = intervalMgr.GetCreateExtnInterval(time);
      // 30 = (80 - 60) + (100 - 90). The 10 seconds of the non-ACD call are left out.
      Assert.AreEqual(30, interval.ACDDuration, "ACD Duration failed to include worktimer");
      Assert.AreEqual(30, interval.InternalACDDuration, "Internal ACD duration failed to include worktimer");
    }

    [Test]
    public void TestPeggingWhenWorktimerIsClearedByAudit()
    {
      // A fixed timestamp is used so the worktimer starts at 15:59:58, 2 seconds before 16:00:00.
      DateTime startTime = new DateTime(2009, 5, 1, 15, 46, 00);
      InjectRecord("1", sim.CreateRefreshRecord(startTime.AddSeconds(-15)));
      InjectRecord("1", sim.CreateACDLogin(startTime.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(startTime, queue.ID, agent.ID, 0));
      DateTime wtTime = new DateTime(2009, 5, 1, 15, 59, 58);
      InjectRecord("1", sim.CreateACDWorktimer(wtTime, extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Worktimer, extn.GetOverridingState(), "Extension state should have been worktimer");
      // The refresh jumps 14415 seconds (4 hours 15 seconds) past the worktimer start. AuditLines
      // then processes the lines, and the next assert expects the worktimer to have been ended.
      InjectRecord("1", sim.CreateRefreshRecord(wtTime.AddSeconds(14415)));
      extn.AuditLines();
      Assert.AreEqual(AgentStates.Available, extn.GetOverridingState(), "Failed to time out the worktimer");
      // Reads the shift interval that holds wtTime. The direct cast throws if a different type
      // comes back.
      VoiceAgentShiftInterval intervalGauge = (VoiceAgentShiftInterval)agent.ShiftStats.ShiftIntervalData.GetCreateInterval(wtTime, false);
      // The expected duration 2 equals the seconds from 15:59:58 to 16:00:00. A worktimer cleared
      // by the audit is expected to add nothing to the count.
      Assert.AreEqual(2, intervalGauge.WTDuration, string.Format("Worktimer duration incorrect {0}", intervalGauge.WTDuration));
      Assert.AreEqual(0, intervalGauge.WTCount, string.Format("Worktimer count non-zero {0}", intervalGauge.WTCount));
    }

    [Test]
    public void WorktimerDurationCorrectInShiftStats()
    {
      TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", true);
      TypeUtil.SetFieldValue(extn, "m_LastAcdCallDomain", CallDomain.None);
      DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
      InjectRecord("1", sim.CreateRefreshRecord(time));
      InjectRecord("1", sim.CreateACDLogin(time.AddSeconds(-10), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));
      TypeUtil.SetFieldValue(extn, "m_lastAcdCallType", AcdCallType.Virtual);
      InjectRecord("1", sim.CreateACDWorktimer(time.AddSeconds(60), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDAnswerNonACD(time.AddSeconds(80), extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDIdle(time.AddSeconds(90), extn.ID, agent.ID, 0, IdleAgentModifier.WorkTimer));
      InjectRecord("1", sim.CreateACDRemoveWorktimer(time.AddSeconds(100), extn.ID, agent.ID, 0));
      Assert.AreEqual(AgentStates.Available, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
      // This is the same timeline as WorktimerCreditedTimeDoesntIncludeInterveningPersonalCall,
      // checked on the current shift: 20 + 10 = 30 seconds.
      Assert.AreEqual(30, agent.ShiftStats.CurrentShift.WTDuration, "Shift's worktimer duration is incorrect");
    }
    #endregion

    #region Shift Tests
    [Test]
    public void NoCurrentShiftAfterMidnightRollover()
    {
      // The date is today at midnight, and the login is 08:00 on that day.
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");
      // A refresh one day later rolls past midnight. With no new agent event, no current shift is
      // expected.
      InjectRecord("1", sim.CreateRefreshRecord(login.AddDays(1)));
      Assert.IsNull(agent.ShiftStats.CurrentShift, "No shift should have been created for the new day");
    }

    [Test]
    public void NewShiftCreatedForAgentRingingEventWhenRingingCalculated()
    {
      // CalcRinging is turned on for the media identified by m_media's MediaID.
      m_stats.GetMedia(m_media.MediaID).CalcRinging = true;
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");
      // The first login's shift is current rather than historical, so the historical list is
      // empty.
      Assert.AreEqual(0, agent.ShiftStats.Shifts.Count, "Should have 0 historical shifts after first login");

      InjectRecord("1", sim.CreateRefreshRecord(login.AddDays(1)));
      Assert.IsNull(agent.ShiftStats.CurrentShift, "No shift should have been created for the new day");
      // The rollover moves the first shift into history.
      Assert.AreEqual(1, agent.ShiftStats.Shifts.Count, "Should have 1 historical shift after midnight rollover");

      login = login.AddDays(1);
      // Ringing and stop-ringing at 08:00 the next day open a new current shift. The historical
      // count stays at 1 because that new shift is still current.
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDStopRinging(login.AddMinutes(1), queue.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Should have created a shift for the ringing event");
      Assert.AreEqual(1, agent.ShiftStats.Shifts.Count, "Should have 1 historical shift after ringing event creates new shift");
    }

    [Test]
    public void NewShiftCreatedForAgentRingingEventWhenRingingNotCalculated()
    {
      // With CalcRinging off, a ringing event is still expected to open a shift after the
      // rollover.
      m_stats.GetMedia(m_media.MediaID).CalcRinging = false;
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");

      InjectRecord("1", sim.CreateRefreshRecord(login.AddDays(1)));
      Assert.IsNull(agent.ShiftStats.CurrentShift, "No shift should have been created for the new day");

      login = login.AddDays(1);
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDStopRinging(login.AddMinutes(1), queue.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Should have created a shift for the ringing event");
    }

    [Test]
    public void NewShiftNotCreatedForAgentLogoutEventInNon24Hour()
    {
      // In non-24-hour mode, the rollover closes the shift and opens none.
      Set24Hour(agent.MediaServer, false);
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");

      InjectRecord("1", sim.CreateRefreshRecord(login.AddDays(1)));
      Assert.IsNull(agent.ShiftStats.CurrentShift, "No shift should have been created for the new day");
      Assert.AreEqual(1, agent.ShiftStats.Shifts.Count, "Should only have one shift at this point");

      login = login.AddDays(1);
      // A logout that arrives with no current shift is expected to create no shift.
      InjectRecord("1", sim.CreateACDLogout(login, extn.ID, agent.ID, 0));

      Assert.AreEqual(1, agent.ShiftStats.Shifts.Count, "Should not have created a shift for the logout event");
      Assert.IsNull(agent.ShiftStats.CurrentShift, "Should not have a current shift after a logout");
    }

    [Test]
    public void NewShiftCreatedForAgentLogoutEventIn24Hour()
    {
      // In 24-hour mode, the rollover moves the first shift into history and opens a current one
      // at once.
      Set24Hour(agent.MediaServer, true);
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");

      InjectRecord("1", sim.CreateRefreshRecord(login.AddDays(1)));
      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should have been created for the new day");
      Assert.AreEqual(1, agent.ShiftStats.Shifts.Count, "Should only have one shift at this point");

      login = login.AddDays(1);
      InjectRecord("1", sim.CreateACDLogout(login, extn.ID, agent.ID, 0));

      // The logout closes the shift opened at the rollover, which gives 2 historical shifts.
      Assert.AreEqual(2, agent.ShiftStats.Shifts.Count, "Should have created a shift for the logout event");
      Assert.IsNull(agent.ShiftStats.CurrentShift, "Should no longer have a current shift after the logout");
    }

    [Test]
    public void OnlySingleShiftCreatedForRingingEvent()
    {
      SetCalcRinging(true);
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      // Ringing without a prior login is expected to create exactly one current shift and nothing
      // in history.
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");
      Assert.AreEqual(0, agent.ShiftStats.Shifts.Count, "Should have no historical shifts");
    }

    [Test]
    public void ShiftStartsAtMidnightFor24HourCallCenter()
    {
      Set24Hour(agent.MediaServer, true);
      SetCalcRinging(true);
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");
      // In 24-hour mode, the shift created by the 08:00 ringing event is expected to report its
      // login as midnight of that day.
      Assert.AreEqual(login.Date, agent.ShiftStats.CurrentShift.Login, "Agent should have logged in at midnight");
    }

    /// <summary>
    /// Sets CalcRinging on the media found by m_media's MediaID. Some tests make the same change
    /// inline.
    /// </summary>
    private void SetCalcRinging(bool calcRinging)
    {
      m_stats.GetMedia(m_media.MediaID).CalcRinging = calcRinging;
    }

    [Test]
    public void ShiftStartsAtMidnightFor24HourCallCenterWhenFirstRecordIsLogout()
    {
      Set24Hour(agent.MediaServer, true);
      m_stats.GetMedia(m_media.MediaID).CalcRinging = true;
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      // A logout is the first agent record. In 24-hour mode, each resulting historical shift is
      // expected to run from midnight to the logout time.
      InjectRecord("1", sim.CreateACDLogout(login, extn.ID, agent.ID, 0));

      foreach (AgentShift shift in agent.ShiftStats.Shifts)
      {
        Assert.AreEqual(login.Date, shift.Login);
        Assert.AreEqual(login, shift.Logout);
      }
    }

    [Test]
    public void ShiftDoesntStartAtMidnightForNon24HourCallCenter()
    {
      Set24Hour(agent.MediaServer, false);
      m_stats.GetMedia(m_media.MediaID).CalcRinging = true;
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);
      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));
      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");
      // In non-24-hour mode, the shift's login equals the 08:00 event time.
      Assert.AreEqual(login, agent.ShiftStats.CurrentShift.Login, "Agent should not have logged in at midnight");
    }

    [Test]
    public void ShiftIncludesRingCountAndDurationWhenCalcRingStateIsEnabled()
    {
      // Here CalcRinging is set directly on the agent's MediaServer object.
      agent.MediaServer.CalcRinging = true;
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));
      // The answer comes 5 seconds after ringing, so ring count 1 and duration 5 are expected
      // alike in the shift, its interval and the day totals.
      InjectRecord("1", sim.CreateACDAnswerACD(login.AddSeconds(5), queue.ID, agent.ID, 0));

      Assert.AreEqual(1, agent.ShiftStats.CurrentShift.RingingACDCount, "Ringing count is wrong");
      Assert.AreEqual(5, agent.ShiftStats.CurrentShift.RingingACDDuration, "Ringing duration wrong");

      AgentShiftInterval interval = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(login);
      Assert.IsNotNull(interval, "Interval doesn't exist");
      Assert.AreEqual(1, interval.RingingACDCount, "Interval ring count wrong");
      Assert.AreEqual(5, interval.RingingACDDuration, "Interval ring duration wrong");

      Assert.AreEqual(1, agent.ShiftStats.ShiftDayTotals.RingingACDCount, "Ringing count wrong for day totals");
      Assert.AreEqual(5, agent.ShiftStats.ShiftDayTotals.RingingACDDuration, "Ringing duration wrong for day totals");
    }

    [Test]
    public void ShiftDoesntIncludeRingCountAndDurationWhenCalcRingStateIsNotEnabled()
    {
      agent.MediaServer.CalcRinging = false;
      // IgnoreSecondaryLineActivity is set together with CalcRinging false before any record is
      // injected.
      agent.MediaServer.IgnoreSecondaryLineActivity = true;
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDRinging(login, queue.ID, agent.ID, 0));
      // A remote ACD answer at +5 followed by idle at +10 gives the interval one ACD call.
      InjectRecord("1", sim.CreateACDAnswerRemoteACD(login.AddSeconds(5), queue.ID, agent.ID, 0));
      InjectRecord("1", sim.CreateACDIdle(login.AddSeconds(10), extn.ID, agent.ID, 0, IdleAgentModifier.WorkTimer));

      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.RingingACDCount, "Ringing count is wrong");
      Assert.AreEqual(0, agent.ShiftStats.CurrentShift.RingingACDDuration, "Ringing duration wrong");

      AgentShiftInterval interval = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(login);
      Assert.IsNotNull(interval, "Interval doesn't exist");
      // ACDCount 1 shows that the interval did record the call, so the zero ring figures below are
      // not caused by an empty interval.
      Assert.AreEqual(1, interval.ACDCount, "Interval has no data");
      Assert.AreEqual(0, interval.RingingACDCount, "Interval ring count wrong");
      Assert.AreEqual(0, interval.RingingACDDuration, "Interval ring duration wrong");

      Assert.AreEqual(0, agent.ShiftStats.ShiftDayTotals.RingingACDCount, "Ringing count wrong for day totals");
      Assert.AreEqual(0, agent.ShiftStats.ShiftDayTotals.RingingACDDuration, "Ringing duration wrong for day totals");
    }

    [Test]
    public void AcdTimeCreditedWhenLastRecordForAgentDoesntCauseStateChange()
    {
      Set24Hour(agent.MediaServer, false);
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(8);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsNotNull(agent.ShiftStats.CurrentShift, "Shift should exist");
      // The reference is kept because CurrentShift becomes null after the rollover, while the
      // final asserts still read this shift.
      AgentShift shift = agent.ShiftStats.CurrentShift;

      InjectRecord("1", sim.CreateACDAnswerACD(login, queue.ID, agent.ID, 0));
      // Set-MKB 30 seconds into the ACD call does not cause a state change, so nothing has been
      // credited yet.
      InjectRecord("1", sim.CreateACDSetMKB(login.AddSeconds(30), extn.ID, agent.ID, 0));

      Assert.AreEqual(0, shift.ACDDuration, "Still shouldn't have ACD time");
      Assert.AreEqual(0, shift.ACDCount, "Shouldn't have credit for the ACD count yet");

      // The rollover credits the call: 30 = set-MKB time minus answer time, with count 1.
      InjectRecord("1", sim.CreateRefreshRecord(login.AddDays(1)));
      Assert.IsNull(agent.ShiftStats.CurrentShift, "Shouldn't have a new shift the next day");
      Assert.AreEqual(30, shift.ACDDuration, "Wrong ACD duration");
      Assert.AreEqual(1, shift.ACDCount, "Failed to get credit for ACD count");
    }

    [Test]
    public void ExtensionLoggedInAfterMidnightIn24HourEnvironment()
    {
      Set24Hour(agent.MediaServer, true);
      DateTime yesterday = DateTime.Now.Date;
      // The login is at 23:00, so the one-hour refresh below lands exactly on the next midnight.
      DateTime login = yesterday.AddHours(23);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsTrue(IsExtnLoggedIn(extn), "Extension failed to have agent logged in");
      // The answer at 23:58 keeps the agent active just before midnight. These calls use the
      // InjectRecord overload without the leading "1" argument.
      InjectRecord(sim.CreateACDAnswerACD(login.AddMinutes(58), queue.ID, agent.ID, 0));
      InjectRecord(sim.CreateRefreshRecord(login.AddHours(1)));
      // In 24-hour mode, the agent is expected to be logged in on the extension right after
      // midnight with no further events.
      Assert.IsTrue(IsExtnLoggedIn(extn), "Extension should be logged in automatically after midnight");
    }

    [Test]
    public void ExtensionLoggedInAfterFirstAgentActionInNon24HourEnvironment()
    {
      Set24Hour(agent.MediaServer, false);
      DateTime yesterday = DateTime.Now.Date;
      DateTime login = yesterday.AddHours(23);

      InjectRecord("1", sim.CreateRefreshRecord(login));
      InjectRecord("1", sim.CreateACDLogin(login, extn.ID, agent.ID, 0));

      Assert.IsTrue(IsExtnLoggedIn(extn), "Extension failed to have agent logged in");
      InjectRecord(sim.CreateACDAnswerACD(login.AddMinutes(58), queue.ID, agent.ID, 0));
      InjectRecord(sim.CreateRefreshRecord(login.AddHours(1)));
      // In non-24-hour mode, this idle at 00:01, after the midnight refresh, is the agent action
      // after which the extension is expected to show the agent logged in.
      InjectRecord(sim.CreateACDIdle(login.AddMinutes(61), extn.ID, agent.ID, 0, IdleAgentModifier.WorkTimer));
      Assert.IsTrue(IsExtnLoggedIn(extn), "Extension still logged off even after agent activity");
    }
    #endregion

    #region Account Code Tests
    [Test]
    public void AgentDoesNotDoublePegWhenIdenticalConsecutiveAccountCodes()
    {
      int siteNumber1 = 4;
      int siteNumber2 = 5;
      // Two nodes with site numbers 4 and 5 are created on mediaServer1's cluster. Each gets a
      // queue named P400 with its own number, and both queues are put into queue group 29.
      Guid media4PKey = yf.Add3300MiTAINode(Global.YoursiteDS, siteNumber1, false, mediaServer1.Cluster.PKey);
      Guid media5PKey = yf.Add3300MiTAINode(Global.YoursiteDS, siteNumber2, false, mediaServer1.Cluster.PKey);
      Guid queue4PKey = yf.AddQueueToMedia(Global.YoursiteDS, media4PKey, "P400", "11400");
      Guid queue5PKey = yf.AddQueueToMedia(Global.YoursiteDS, media5PKey, "P400", "11500");

      Guid queue29PKey = yf.AddQueueGrp(Global.YoursiteDS, "29", new Guid[] {queue4PKey, queue5PKey});
      // Agent 5001 is added for site 5, the site that receives most of the records below.
      Guid agent5001PKey = yf.AddAgent(Global.YoursiteDS, 5001, true, true, siteNumber2.ToString());

      // Statistics are reloaded so the devices just added can be looked up by primary key.
      m_stats.Load();
      var media4 = m_stats.GetDeviceByPkey(media4PKey) as MediaServer;
      var media5 = m_stats.GetDeviceByPkey(media5PKey) as MediaServer;
      Assert.IsNotNull(media4, "Media4 is null");
      Assert.IsNotNull(media5, "Media5 is null");

      Queue queue29 = m_stats.GetDeviceByPkey(queue29PKey) as Queue;
      VoiceAgent agent5001 = m_stats.GetDeviceByPkey(agent5001PKey) as VoiceAgent;

      MediaObjectLinker link0 = new MediaObjectLinker(media4PKey, media4.ID, NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
      // Each linker's state machine gets the primary stream and then the secondary stream before
      // the linker is added with AddMedia.
      link0.StateMachine.SetStream(link0.PrimaryStream);
      link0.StateMachine.SetStream(link0.SecondaryStream);

      MediaObjectLinker link1 = new MediaObjectLinker(media5PKey, media5.ID, NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
      link1.StateMachine.SetStream(link1.PrimaryStream);
      link1.StateMachine.SetStream(link1.SecondaryStream);

      AddMedia(link0);
      AddMedia(link1);

      // mgr.Load runs only after both linkers have been added.
      mgr.Load(null, license, false);

      // Raw SMDR lines are injected verbatim. The first three go to site "4" and the other six to
      // site "5", in the order shown.
      string data1 = @" 01/29 14:33:33  0000:01:13 X9999   0001 150087 4000                S1000           X P982                 001   T33104               150087             M0036939 C M0010952";
      string data2 = @"-01/29 14:34:48  0000:07:35 X9999   0002 P400 130 130                X9999                                 001   T33104               150087             S0013408 A M0036939";
      string data3 = @"-01/29 14:34:48  0000:07:35 1000         1000 69042030             ASX9999                                 001   11000                                   M0010952 A S0013408";
      string data4 = @" 01/29 14:34:48  0000:00:10 X9999   0002 1000 P400 69042030          5001                                  004   11000                                   M0010952 B";
      string data5 = @" 01/29 14:34:58  0000:00:35 X9999   0000 1000 P400 69042030          5001                              802 004   11000                                   M0010952 B";
      string data6 = @" 01/29 14:35:33  0000:02:16 X9999   0000 1000 P400 69042030          5001                              804 004   11000                                   M0010952 B";
      string data7 = @" 01/29 14:37:49  0000:00:07 X9999   0000 1000 P400 69042030          5001                              806 004   11000                                   M0010952 B";
      string data8 = @" 01/29 14:37:56  0000:02:14 X9999   0000 1000 P400 69042030          5001                              803 004   11000                                   M0010952 B";
      string data9 = @" 01/29 14:40:10  0000:00:06 X9999   0000 1000 P400 69042030          5001                              803 004   11000                                   M0010952 B";

      InjectSmdrRecord(data1, "4");
      InjectSmdrRecord(data2, "4");
      InjectSmdrRecord(data3, "4");
      InjectSmdrRecord(data4, "5");
      InjectSmdrRecord(data5, "5");
      InjectSmdrRecord(data6, "5");
      InjectSmdrRecord(data7, "5");
      InjectSmdrRecord(data8, "5");
      InjectSmdrRecord(data9, "5");

      VoiceAgentIntervalDataMgr intervalMgr = agent5001.AgentByPeriod;
      Assert.IsNotNull(intervalMgr, "Interval mgr should not be null");
      
      // The records carry a month and day but no year, so the current year is prefixed to build
      // the interval time.
      DateTime time = DateTime.Parse(DateTime.Now.Year.ToString() +"/01/29 14:30:00");
      VoiceAgentInterval interval = intervalMgr.GetCreateAgentInterval(time);
      // Agent 5001 is expected to have exactly one ACD count in that interval. As the test name
      // states, consecutive identical account codes must not peg twice.
      Assert.AreEqual(1, interval.ACDCount);
   }
#endregion

    #region Setup and Helpers

    /// <summary>
    /// This override resolves MKB codes "0" and "1" for mediaServer1's site and fails the setup if
    /// either code is missing.
    /// </summary>
    public override void PostInit()
    {
      mkbCode0 = m_stats.GetMKBCode("0", mediaServer1.FKSite);
      Assert.IsNotNull(mkbCode0);
      mkbCode1 = m_stats.GetMKBCode("1", mediaServer1.FKSite);
      Assert.IsNotNull(mkbCode1);
    }

    /// <summary>
    /// The cast result is asserted before use, so passing any device that is not a MediaServer
    /// fails the test instead of throwing a NullReferenceException.
    /// </summary>
    private static void Set24Hour(Device mediaServer, bool is24Hour)
    {
      MediaServer sd = mediaServer as MediaServer;
      Assert.IsNotNull(sd);
      sd.Is24HourEnabled = is24Hour;
    }

    /// <summary>
    /// Returns true only when the link holds both ways: the extension names an agent, that agent's
    /// associated extension is this same extension (compared with ==), and that agent is LoggedIn.
    /// A null AssocAgent gives false.
    /// </summary>
    private static bool IsExtnLoggedIn(VoiceExtn extn)
    {
      bool loggedIn = false;
      if (extn.AssocAgent != null)
      {
        VoiceAgent agent = extn.AssocAgent;
        loggedIn = agent.AssocExtn == extn && agent.LoggedIn;
      }
      return loggedIn;
    }
    #endregion
  }
}
