/*
 * Tests how the statistics engine handles make-busy records for one logged-in agent. It covers
 * setting, changing, repeating and removing make-busy reason codes, and how each case pegs counts
 * and durations into the agent's shift totals and per-code interval stats. Each test first injects
 * a refresh record and an ACD login at baseTime. It then feeds a timed sequence of simulated
 * set-MKB and remove-MKB records through InjectRecord, mostly via the helpers, and asserts on the
 * extension, agent and employee state. PostInit resolves codes "0", "1" and "2" for the media
 * server's site and fixes baseTime before the tests use them.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using NUnit.Framework;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// The base class supplies sim, extn, agent, employee, mediaServer1, m_stats and InjectRecord,
    /// and calls PostInit to fill the fields below.
    /// </summary>
    [TestFixture]
    public class AgentMakeBusyTests : StatisticTesterBase
    {
        #region Fields

        /// <summary>
        /// Reason codes looked up by ID "2", "1" and "0"; the helpers turn each ID back into an int
        /// with int.Parse when building records.
        /// </summary>
        MKBCode mkbCode2;
        MKBCode mkbCode1;
        MKBCode mkbCode0;
        /// <summary>
        /// Set to 08:00 today in PostInit; every record time in the tests is an offset in seconds
        /// from it.
        /// </summary>
        DateTime baseTime;
        #endregion

        #region Tests

        /// <summary>
        /// Code 1 is set first, then code 0 five seconds later while still in make-busy; the zero
        /// code must replace it and move every state start time to the second record's time.
        /// </summary>
        [Test]
        public void SetMakeBusyUpdatesAssociatedMakeBusyCodeWhenAlreadyInMakeBusyForZeroCode()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID, 0));

            // Both set records target the same extension and agent, so the second one arrives
            // while already in make-busy.
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID, 1));
            DateTime newMakeBusyTime = baseTime.AddSeconds(5);
            InjectRecord("1", sim.CreateACDSetMKB(newMakeBusyTime, extn.ID, agent.ID, 0));

            Assert.AreEqual(mkbCode0, extn.MKBCode, "Extension's associated MKBCode failed to update properly");
            Assert.AreEqual(mkbCode0, extn.ExtensionNow.IfMakeBusyThisIsTheReason, "ExtensionNow data failed to update properly");
            Assert.AreEqual(newMakeBusyTime, extn.ExtensionNow.EventStartedAt, "Extension time in state failed to reset");
            Assert.AreEqual(mkbCode0, agent.AgentNow.IfMakeBusyThisIsTheReason, "AgentNow data failed to update properly");
            Assert.AreEqual(newMakeBusyTime, agent.AgentNow.EventStartedAt, "Agent time in state failed to reset");
            Assert.AreEqual(mkbCode0, employee.EmployeeNow.IfMakeBusyThisIsTheReason, "EmployeeNow data failed to update properly");
            Assert.AreEqual(newMakeBusyTime, employee.EmployeeNow.EventStartedAt, "Employee time in state failed to reset");
        }

        /// <summary>
        /// Mirror of the previous test, with code 0 first and code 1 one second later.
        /// </summary>
        [Test]
        public void SetMakeBusyUpdatesAssociatedMakeBusyCodeImmediatelyWhenAlreadyInMakeBusyForNonZeroCode()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID, 0));

            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID, 0));            
            DateTime newMakeBusyTime = baseTime.AddSeconds(1);
            InjectRecord("1", sim.CreateACDSetMKB(newMakeBusyTime, extn.ID, agent.ID, 1));

            Assert.AreEqual(mkbCode1, extn.MKBCode, "Extension's associated MKBCode failed to update properly");
            Assert.AreEqual(mkbCode1, extn.ExtensionNow.IfMakeBusyThisIsTheReason, "ExtensionNow data failed to update properly");
            Assert.AreEqual(newMakeBusyTime, extn.ExtensionNow.EventStartedAt, "Extension time in state failed to reset");
            Assert.AreEqual(mkbCode1, agent.AgentNow.IfMakeBusyThisIsTheReason, "AgentNow data failed to update properly");
            Assert.AreEqual(newMakeBusyTime, agent.AgentNow.EventStartedAt, "Agent time in state failed to reset");
            Assert.AreEqual(mkbCode1, employee.EmployeeNow.IfMakeBusyThisIsTheReason, "EmployeeNow data failed to update properly");
            Assert.AreEqual(newMakeBusyTime, employee.EmployeeNow.EventStartedAt, "Employee time in state failed to reset");
        }

        /// <summary>
        /// Reason code duration is counted, only when it changes
        /// </summary>
        [Test]
        public void SetMakeBusyWithReasonCodeDoesntCausePegForZeroMakeBusy()
        {
            // Code 0 at baseTime and code 1 at +1s, then removal at +10s, give one shift peg of
            // 10s, all of it credited to code 1 and none to code 0.
            SetupAndLogin();
            InjectNonDefaultMakeBusy(baseTime, mkbCode1 , 1);
            InjectRemoveMakeBusy(baseTime.AddSeconds(10));

            AssertAgentShiftStats(1, 10);
            AssertAgentByMakeBusyStats(mkbCode0, 0, 0);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
        }

        /// <summary>
        /// Reason code duration is counted, only when it changes
        /// </summary>
        [Test]
        public void SetMakeBusyWithNewReasonCodePegsCorrectly()
        {
            // Code 0 at 0s and code 1 at +1s, then code 0 and code 2 together at +10s, then
            // removal at +20s: code 1 covers 0–10s and code 2 covers 10–20s, giving two shift pegs
            // totalling 20s.
            SetupAndLogin();
            InjectNonDefaultMakeBusy(baseTime, mkbCode1, 1);
            InjectNonDefaultMakeBusy(baseTime.AddSeconds(10), mkbCode2, 0);
            InjectRemoveMakeBusy(baseTime.AddSeconds(20));

            AssertAgentShiftStats(2, 20);
            AssertAgentByMakeBusyStats(mkbCode0, 0, 0);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
            AssertAgentByMakeBusyStats(mkbCode2, 1, 10);
        }

        [Test]
        public void SetMakeBusyWithNewReasonCodeSetsTimesCorrectly()
        {
            SetupAndLogin();
            DateTime expectedStart = baseTime;
            //first inject a zero code, then a reason code
            InjectRecord("1", sim.CreateACDSetMKB(expectedStart, agent.ID, agent.ID, int.Parse(mkbCode0.ID)));
            InjectRecord("1", sim.CreateACDSetMKB(expectedStart, agent.ID, agent.ID, int.Parse(mkbCode1.ID)));
            Assert.AreEqual(agent.AssocExtn.MKBStart, expectedStart);

            //send a false extra zero reason code
            string message = string.Format("--j{0}{1}   {1}   0{2} 127.0.0.1:51413_test1          ",
                expectedStart.ToString("HHmmss"),
                agent.ID,
                mkbCode2.ID);
            InjectRecord(message);
            Assert.AreEqual(agent.GetLastACDIdleTime(baseTime), expectedStart);

            //now inject a new code
            expectedStart = expectedStart.AddSeconds(10);
            InjectRecord("1", sim.CreateACDSetMKB(expectedStart, agent.ID, agent.ID, int.Parse(mkbCode2.ID)));            
            Assert.AreEqual(agent.AssocExtn.MKBStart, expectedStart);

            expectedStart = expectedStart.AddSeconds(10);
            InjectRecord("1", sim.CreateACDRemoveMKB(expectedStart, agent.ID, agent.ID, 0));
            Assert.AreEqual(agent.GetLastACDIdleTime(baseTime), expectedStart);

            // baseTime has a seconds component of 0 and expectedStart is 20 seconds later, so this
            // yields 20; the subtraction holds only while the offsets stay under one minute.
            AssertAgentShiftStats(2, expectedStart.Second - baseTime.Second);
            AssertAgentByMakeBusyStats(mkbCode0, 0, 0);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
            AssertAgentByMakeBusyStats(mkbCode2, 1, 10);
        }

        [Test]
        public void SetMakeBusyWithNewReasonCodePegsCorrectlyWhenNewReasonCodeIsZero()
        {
            SetupAndLogin();

            InjectNonDefaultMakeBusy(baseTime, mkbCode1, 1);
            // Here code 0 is sent alone at +10s, so it is pegged as a new reason for 10s, like any
            // other code.
            InjectMakeBusy(baseTime.AddSeconds(10), mkbCode0);
            InjectRemoveMakeBusy(baseTime.AddSeconds(20));

            AssertAgentShiftStats(2, 20);
            AssertAgentByMakeBusyStats(mkbCode0, 1, 10);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
        }

        [Test]
        public void SetMakeBusyWithNewReasonCodePegsCorrectlyWhenNewReasonCodeIsZeroAndDuplicateSetMKBRecord()
        {
            SetupAndLogin();

            InjectNonDefaultMakeBusy(baseTime, mkbCode1, 1);
            // The delay of 0 sends code 0 twice at +10s; the expected totals match the
            // single-record test above, so the duplicate adds no peg.
            InjectNonDefaultMakeBusy(baseTime.AddSeconds(10), mkbCode0, 0);
            InjectRemoveMakeBusy(baseTime.AddSeconds(20));

            AssertAgentShiftStats(2, 20);
            AssertAgentByMakeBusyStats(mkbCode0, 1, 10);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
        }

        [Test]
        public void SameMakeBusyRepeatedCausesNewPegCount()
        {
            SetupAndLogin();

            // Setting code 1 again at +10s while already in code 1 still counts as a new peg: two
            // pegs, 20s in total.
            InjectNonDefaultMakeBusy(baseTime, mkbCode1, 0);
            InjectNonDefaultMakeBusy(baseTime.AddSeconds(10), mkbCode1, 0);
            InjectRemoveMakeBusy(baseTime.AddSeconds(20));

            AssertAgentShiftStats(2, 20);
            AssertAgentByMakeBusyStats(mkbCode1, 2, 20);
        }

        [Test]
        public void SwitchingToNewCodeThenBackToOldCausesNewPegCount()
        {
            SetupAndLogin();

            // Sequence 1 → 2 → 1 at 0s, 10s and 20s; code 1 collects two 10s pegs and code 2 one.
            InjectNonDefaultMakeBusy(baseTime, mkbCode1, 0);
            InjectNonDefaultMakeBusy(baseTime.AddSeconds(10), mkbCode2, 0);
            InjectNonDefaultMakeBusy(baseTime.AddSeconds(20), mkbCode1, 0);
            InjectRemoveMakeBusy(baseTime.AddSeconds(30));

            AssertAgentShiftStats(3, 30);
            AssertAgentByMakeBusyStats(mkbCode1, 2, 20);
            AssertAgentByMakeBusyStats(mkbCode2, 1, 10);
        }

        [Test]
        public void RealReasonCodeAfterExcessiveDelayCausesZeroCodeToBePegged()
        {
            SetupAndLogin();

            // The gap between code 0 and code 1 is one second past
            // VoiceExtn.IgnoreDefaultMKBTimeout. With that timeout as T, code 0 is pegged for T+1
            // seconds, code 1 for the final 10, and the shift total is T+11.
            int secondSwitch = VoiceExtn.IgnoreDefaultMKBTimeout + 1;
            InjectNonDefaultMakeBusy(baseTime, mkbCode1, secondSwitch);
            InjectRemoveMakeBusy(baseTime.AddSeconds(secondSwitch + 10));

            AssertAgentShiftStats(2, secondSwitch + 10);
            AssertAgentByMakeBusyStats(mkbCode0, 1, secondSwitch);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
        }

        [Test]
        public void RequestRecordDoesntCauseOverpegging()
        {
            SetupAndLogin();

            // The request record at baseTime comes before the ACD set records for the same code;
            // totals must still show a single peg of 10s.
            InjectMakeBusyRequest(baseTime, mkbCode1);
            InjectNonDefaultMakeBusy(baseTime, mkbCode1, 0);
            InjectRemoveMakeBusy(baseTime.AddSeconds(10));

            AssertAgentShiftStats(1, 10);
            AssertAgentByMakeBusyStats(mkbCode1, 1, 10);
        }

        /// <summary>
        /// Builds the request record from the code's ID; a non-numeric ID would make int.Parse
        /// throw.
        /// </summary>
        void InjectMakeBusyRequest(DateTime time, MKBCode code)
        {
            InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(time, extn.ID, agent.ID, int.Parse(code.ID)));
        }

        #endregion

        #region Assert Methods

        /// <summary>
        /// Reads the current shift's make-busy totals; the expected durations in the tests are
        /// whole seconds.
        /// </summary>
        void AssertAgentShiftStats(int expectedCount, int expectedDuration)
        {
            Assert.AreEqual(expectedCount, agent.ShiftStats.CurrentShift.MKBCount, "Agent shift MKB Count is incorrect");
            Assert.AreEqual(expectedDuration, agent.ShiftStats.CurrentShift.MKBDuration, "Agent shift MKB Duration is incorrect");
        }

        void AssertAgentByMakeBusyStats(MKBCode makeBusyCode, int expectedCount, int expectedDuration)
        {
            // Gets the interval data for baseTime and calls GetCreateMkBInterval by its name
            // through reflection, so renaming that method breaks this only at run time.
            MakeBusyCodeByAgentInterval interval = (MakeBusyCodeByAgentInterval) TypeUtil.Invoke(agent.ShiftStats.ShiftIntervalData.GetCreateInterval(baseTime, false), "GetCreateMkBInterval", new object[] { makeBusyCode });
            Assert.AreEqual(expectedCount, interval.MkBCount, "Wrong count for MKB " + makeBusyCode.ID);
            Assert.AreEqual(expectedDuration, interval.MkBDuration, "Wrong duration for MKB " + makeBusyCode.ID);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The refresh comes before the login, and both use baseTime, which the other helpers'
        /// offsets build on.
        /// </summary>
        void SetupAndLogin()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID, 0));
        }

        /// <summary>
        /// Sends code 0 at time, then the given code at time plus the delay. For example, time =
        /// baseTime+10s with delay 0 puts both records at +10s, and delay 1 puts the real code one
        /// second later.
        /// </summary>
        void InjectNonDefaultMakeBusy(DateTime time, MKBCode code, int delayAfterZeroMKB)
        {
            InjectMakeBusy(time, mkbCode0);
            InjectMakeBusy(time.AddSeconds(delayAfterZeroMKB), code);
        }

        /// <summary>
        /// Set-MKB record for extn and agent, with the code's ID parsed to an int as the reason.
        /// </summary>
        void InjectMakeBusy(DateTime time, MKBCode code)
        {
            InjectRecord("1", sim.CreateACDSetMKB(time, extn.ID, agent.ID, int.Parse(code.ID)));
        }

        /// <summary>
        /// The remove record always passes 0 in the final argument and ends whatever code is
        /// active.
        /// </summary>
        void InjectRemoveMakeBusy(DateTime time)
        {
            InjectRecord("1", sim.CreateACDRemoveMKB(time, extn.ID, agent.ID, 0));
        }
        #endregion

        #region Common Simulation Test Methods

        /// <summary>
        /// Each lookup is asserted non-null, so a code missing for the site fails setup before any
        /// test dereferences it.
        /// </summary>
        public override void PostInit()
        {
            mkbCode0 = m_stats.GetMKBCode("0", mediaServer1.FKSite);
            Assert.IsNotNull(mkbCode0);
            mkbCode1 = m_stats.GetMKBCode("1", mediaServer1.FKSite);
            Assert.IsNotNull(mkbCode1);
            mkbCode2 = m_stats.GetMKBCode("2", mediaServer1.FKSite);
            Assert.IsNotNull(mkbCode2);

            // A fixed hour keeps all offsets used here within the same day.
            baseTime = DateTime.Today.AddHours(8);
        }

        #endregion
    }
}
