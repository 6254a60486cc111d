/*
 * Tests that an agent's presence shift collects the same MKB, DND, ACD, non-ACD, hold and WT
 * counts and durations as the agent's ordinary shift, but only while the agent is present in a
 * group. Each test injects timestamped records from the inherited simulator into site "1" in time
 * order, then reads agent.ShiftStats: CurrentShift and CurrentPresenceShift for totals, and
 * ShiftIntervalData or PresenceShiftIntervalData for per-interval figures. Durations are in
 * seconds, and the interval assertions expect 15-minute buckets. Setup fixes baseTime and resolves
 * two agent groups before any test runs its records.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// The inherited fixture supplies agent, extn, queue, sim, m_stats, mediaServer1 and
    /// InjectRecord; the tests here only add the scenarios and checks.
    /// </summary>
    [TestFixture]
    public class AgentPresenceShiftReportingTests : StatisticTesterBase
    {
        #region Setup/Teardown

        /// <summary>
        /// Group 101 on site "1". Its ID is the one placed in every presence event that makes the
        /// agent present.
        /// </summary>
        private StatisticsAgentGrp agentGroup1;
        private StatisticsAgentGrp agentGroup2;
        /// <summary>
        /// Today at 08:00, set in PostInit. Tests add minutes or hours to it, and one test
        /// reassigns it partway through.
        /// </summary>
        private DateTime baseTime;

        /// <summary>
        /// Runs as the base hook before the database load, so the typed dataset rows are changed
        /// before the statistics objects read them.
        /// </summary>
        protected override void PreDBLoad()
        {
            // OfType keeps only rows of the typed row class. Each row then gets the same
            // PbxVersion, so every node of that table is configured alike.
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow mitai in YoursiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Rows.OfType<DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow>())
            {
                mitai.PbxVersion = "10.0.0.0";
            }
        }

        /// <summary>
        /// Runs after the base initialisation, once m_stats is populated, and resolves the groups
        /// the tests refer to.
        /// </summary>
        public override void PostInit()
        {
            // Starting at 08:00 keeps whole-minute offsets on the quarter-hour grid: 8:00 plus 15
            // hours is 23:00, and AddDays(1).Date is the next midnight.
            baseTime = DateTime.Today.AddHours(8);
            // The as cast yields null either when the lookup finds nothing or when it returns
            // another type, so the assertion below catches both cases.
            agentGroup1 = m_stats.GetAgentGrp("1", "101") as StatisticsAgentGrp;
            Assert.IsNotNull(agentGroup1);
            agentGroup2 = m_stats.GetAgentGrp("1", "102") as StatisticsAgentGrp;
            Assert.IsNotNull(agentGroup2);
        }

        #endregion

        #region Reporting
        /// <summary>
        /// Baseline case: the agent is present in group 101 for the whole MKB, so the shift and the
        /// presence shift both record one 60-second episode.
        /// </summary>
        [Test]
        public void OneMinuteOfMakeBusyReportedCorrectlyInPresenceShift()
        {
            // Standard opening used by most tests: a refresh record at the start time, a presence
            // event listing group 101, then the ACD login. The assertion that follows confirms a
            // presence shift exists before any state is recorded.
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(1), extn.ID, agent.ID));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.MKBDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.MKBDuration);
        }

        /// <summary>
        /// A 20-minute MKB starting at 08:00 is split by the presence interval data into 900
        /// seconds for 08:00–08:15 and 300 seconds for 08:15–08:20. The presence shift still holds
        /// one episode of 1200 seconds in total.
        /// </summary>
        [Test]
        public void LongMakeBusyBreaksAcrossIntervalsInPresenceShift()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(20), extn.ID, agent.ID));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(1200, agent.ShiftStats.CurrentShift.MKBDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.MKBCount);
            Assert.AreEqual(1200, agent.ShiftStats.CurrentPresenceShift.MKBDuration);

            // Each interval is looked up by its start time: baseTime for the 08:00 bucket and
            // baseTime plus 15 minutes for the 08:15 bucket.
            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);
            AgentShiftInterval shiftDataAt8Quarter = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime.AddMinutes(15));

            Assert.AreEqual(900, shiftDataAt8.MKBDuration);
            Assert.AreEqual(300, shiftDataAt8Quarter.MKBDuration);
        }

        /// <summary>
        /// The agent drops out of presence at 8:01 and comes back at 8:02. This must produce a new
        /// presence shift object, and only the MKB from 8:02 to 8:03 belongs to it.
        /// </summary>
        [Test]
        public void OneMinuteOfMakeBusyReportedCorrectlyInPresenceShiftWhenAgentWasSystemIdleEarlier()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            // Keeps a reference to the first presence shift so it can be compared with the one
            // current after re-entry.
            AgentShift existingPresenceShift = agent.ShiftStats.CurrentPresenceShift;
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddMinutes(1), extn.ID, agent.ID, 0));
            // A Busy presence event with an empty group array is how these tests make the agent
            // not present. It is paired with an ACDIdle at the same time.
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime.AddMinutes(1), agent.ID, GroupPresenceFeatureType.Busy, new string[0]));
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddMinutes(2), extn.ID, agent.ID, 0));
            // Presence in group 101 returns at 8:02, before the MKB starts at that same moment.
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime.AddMinutes(2), agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDSetMKB(baseTime.AddMinutes(2), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(3), extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            // Reference inequality proves that re-entering presence starts a fresh presence shift
            // instead of reusing the earlier one.
            Assert.AreNotSame(existingPresenceShift, agent.ShiftStats.CurrentPresenceShift);

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.MKBDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.MKBDuration);
        }

        /// <summary>
        /// The agent is logged in but never present. The shift records the MKB, while
        /// CurrentPresenceShift stays null throughout.
        /// </summary>
        [Test]
        public void OneMinuteOfMakeBusyNotReportedInPresenceShiftWhenNotPresent()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            // Busy with no groups comes before the login, so the login alone does not create a
            // presence shift.
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.Busy, new string[0]));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(false);
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(1), extn.ID, agent.ID));
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.MKBDuration);
            AssertCurrentPresenceShiftExists(false);

            // Even with no presence shift, the presence interval data can be queried for 08:00,
            // and it reports zero count and zero duration.
            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);

            Assert.AreEqual(0, shiftDataAt8.MKBCount);
            Assert.AreEqual(0, shiftDataAt8.MKBDuration);
        }

        /// <summary>
        /// Presence ends at baseTime, before the MKB is set. The abandoned presence shift must stay
        /// at zero, while CurrentShift still counts the 60 seconds.
        /// </summary>
        [Test]
        public void OneMinuteOfMakeBusyNotReportedInPresenceShiftWhenAgentNotPresentAfterBeingPresentEarlier()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            AgentShift existingShift = agent.ShiftStats.CurrentPresenceShift;
            // Same timestamp as the login. Presence ends before the MKB record is injected, so it
            // never reaches the old presence shift.
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.Busy, new string[0]));
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(1), extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(false);
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.MKBDuration);
            // Reads the saved shift object, because CurrentPresenceShift is null by this point.
            Assert.AreEqual(0, existingShift.MKBCount);
            Assert.AreEqual(0, existingShift.MKBDuration);
        }
        /// <summary>
        /// Same pattern as the first MKB test, applied to DND. It also checks the 08:00 presence
        /// interval, which should hold the whole 60 seconds.
        /// </summary>
        [Test]
        public void OneMinuteOfDndReportedCorrectlyInPresenceShift()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDSetDND(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveDND(baseTime.AddMinutes(1), extn.ID, agent.ID));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.DNDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.DNDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.DNDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.DNDDuration);

            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, shiftDataAt8.DNDCount);
            Assert.AreEqual(60, shiftDataAt8.DNDDuration);
        }

        /// <summary>
        /// MKB runs from 8:00 to 8:02, but presence only begins at 8:01. The shift gets 120
        /// seconds, and the presence shift gets one episode of 60 seconds, counted from when
        /// presence starts.
        /// </summary>
        [Test]
        public void OneMinuteOfMakeBusyReportedCorrectlyInPresenceShiftWhenMakeBusyStartsBeforeAgentJoinsGroup()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            // The agent starts as not present, so the MKB set at 8:00 has no presence shift to go
            // into.
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.Busy, new string[0]));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID));
            // A refresh at 8:01 precedes the presence event that adds group 101.
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.AddMinutes(1)));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime.AddMinutes(1), agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            AssertCurrentPresenceShiftExists(true);
            //At this point, the MAKE BUSY events had not arrived, nor was the agent a part of the group.
            //Under these circumstances - Agent Presence should not know about this event, but Shift Stats should.
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(2), extn.ID, agent.ID));
            // Shift total is 8:00 to 8:02, 120 seconds. Presence total is 8:01 to 8:02, 60
            // seconds, yet the count is still 1 because the episode is carried into the new
            // presence shift.
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(120, agent.ShiftStats.CurrentShift.MKBDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.MKBCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.MKBDuration);

            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, shiftDataAt8.MKBCount);
            Assert.AreEqual(60, shiftDataAt8.MKBDuration);
        }

        /// <summary>
        /// The mirror of the previous case. Presence ends at 8:01 during an MKB that lasts until
        /// 8:02, so the old presence shift keeps 60 seconds and the shift keeps 120.
        /// </summary>
        [Test]
        public void OneMinuteOfMakeBusyReportedCorrectlyInPresenceShiftWhenAgentLeavesGroupWhileInMakeBusy()
        {
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            AgentShift existingPresenceShift = agent.ShiftStats.CurrentPresenceShift;
            InjectRecord("1", sim.CreateACDSetMKB(baseTime, extn.ID, agent.ID));
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.AddMinutes(1)));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime.AddMinutes(1), agent.ID, GroupPresenceFeatureType.Busy, new string[0]));
            //At this point, the stats handling library should automatically ACDRemoveMaintenanceBusy. Agent Presence Handling will not.
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(2), extn.ID, agent.ID));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.MKBCount);
            Assert.AreEqual(120, agent.ShiftStats.CurrentShift.MKBDuration);
            // The saved object is checked because the presence shift current at the end is not the
            // one that saw the MKB.
            Assert.AreEqual(1, existingPresenceShift.MKBCount);
            Assert.AreEqual(60, existingPresenceShift.MKBDuration);

            // The 08:00 presence bucket holds only the 60 present seconds, not the full 120.
            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, shiftDataAt8.MKBCount);
            Assert.AreEqual(60, shiftDataAt8.MKBDuration);
        }

        /// <summary>
        /// An ACD call with ringing from 0 to 10 seconds, talk from 10 to 70 and WT from 70 to 130
        /// should give 10, 60 and 60 seconds, one of each, in both shift and presence shift.
        /// </summary>
        [Test]
        public void SimpleAcdCallReportedCorrectlyInPresenceShift()
        {
            // Ringing is only computed when CalcRinging is set on the media server, so the
            // RingingACD assertions depend on this flag.
            mediaServer1.CalcRinging = true;
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDRinging(baseTime, queue.ID, agent.ID));
            InjectRecord("1", sim.CreateACDAnswerACD(baseTime.AddSeconds(10), queue.ID, agent.ID));
            // The worktimer record ends the talk segment: 70 − 10 = 60 seconds of ACD, and the
            // removal at 130 gives 60 seconds of WT.
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(70), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(130), extn.ID, agent.ID));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.RingingACDCount);
            Assert.AreEqual(10, agent.ShiftStats.CurrentShift.RingingACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.ACDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.ACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.WTCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.WTDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.RingingACDCount);
            Assert.AreEqual(10, agent.ShiftStats.CurrentPresenceShift.RingingACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.ACDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.ACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.WTCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.WTDuration);
        }

        /// <summary>
        /// Ringing 0–10 s, answer at 10, hold 40–70, WT 100–160. The asserted ACD duration of 60 is
        /// the 90 seconds from answer to worktimer minus the 30 seconds on hold, so hold time is
        /// kept apart from ACD time.
        /// </summary>
        [Test]
        public void AcdHoldReportedCorrectlyInPresenceShift()
        {
            mediaServer1.CalcRinging = true;
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDRinging(baseTime, queue.ID, agent.ID));
            InjectRecord("1", sim.CreateACDAnswerACD(baseTime.AddSeconds(10), queue.ID, agent.ID));
            InjectRecord("1", sim.CreateACDHold(baseTime.AddSeconds(40), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRetrieveHold(baseTime.AddSeconds(70), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDWorktimer(baseTime.AddSeconds(100), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(160), extn.ID, agent.ID));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.RingingACDCount);
            Assert.AreEqual(10, agent.ShiftStats.CurrentShift.RingingACDDuration);
            // 100 − 10 = 90 seconds connected, less 30 seconds of hold, gives 60.
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.ACDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.ACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.HoldACDCount);
            Assert.AreEqual(30, agent.ShiftStats.CurrentShift.HoldACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.WTCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.WTDuration);

            // The ordinary shift's 08:00 interval must match the shift totals, because the whole
            // call falls within 08:00–08:15.
            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, shiftDataAt8.RingingACDCount);
            Assert.AreEqual(10, shiftDataAt8.RingingACDDuration);
            Assert.AreEqual(1, shiftDataAt8.ACDCount);
            Assert.AreEqual(60, shiftDataAt8.ACDDuration);
            Assert.AreEqual(1, shiftDataAt8.HoldACDCount);
            Assert.AreEqual(30, shiftDataAt8.HoldACDDuration);
            Assert.AreEqual(1, shiftDataAt8.WTCount);
            Assert.AreEqual(60, shiftDataAt8.WTDuration);

            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.RingingACDCount);
            Assert.AreEqual(10, agent.ShiftStats.CurrentPresenceShift.RingingACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.ACDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.ACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.HoldACDCount);
            Assert.AreEqual(30, agent.ShiftStats.CurrentPresenceShift.HoldACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.WTCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.WTDuration);

            // The presence interval for 08:00 must carry the same eight figures as the ordinary
            // interval, because the agent was present for the whole call.
            AgentShiftInterval presenceShiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, presenceShiftDataAt8.RingingACDCount);
            Assert.AreEqual(10, presenceShiftDataAt8.RingingACDDuration);
            Assert.AreEqual(1, presenceShiftDataAt8.ACDCount);
            Assert.AreEqual(60, presenceShiftDataAt8.ACDDuration);
            Assert.AreEqual(1, presenceShiftDataAt8.HoldACDCount);
            Assert.AreEqual(30, presenceShiftDataAt8.HoldACDDuration);
            Assert.AreEqual(1, presenceShiftDataAt8.WTCount);
            Assert.AreEqual(60, presenceShiftDataAt8.WTDuration);
        }

        /// <summary>
        /// A non-ACD call answered at 10 s, held 40–70 and ended by Idle at 100 gives 60 seconds of
        /// non-ACD (90 minus 30 hold) and 30 seconds of non-ACD hold. No ringing record is injected
        /// for this call.
        /// </summary>
        [Test]
        public void NonAcdHoldReportedCorrectlyInPresenceShift()
        {
            mediaServer1.CalcRinging = true;
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDAnswerNonACD(baseTime.AddSeconds(10), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDHold(baseTime.AddSeconds(40), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDRetrieveHold(baseTime.AddSeconds(70), extn.ID, agent.ID));
            // The Idle record closes the non-ACD call, so no worktimer is involved here.
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(100), extn.ID, agent.ID, 0));

            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.NonACDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentShift.NonACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentShift.HoldNonACDCount);
            Assert.AreEqual(30, agent.ShiftStats.CurrentShift.HoldNonACDDuration);

            AgentShiftInterval shiftDataAt8 = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, shiftDataAt8.NonACDCount);
            Assert.AreEqual(60, shiftDataAt8.NonACDDuration);
            Assert.AreEqual(1, shiftDataAt8.HoldNonACDCount);
            Assert.AreEqual(30, shiftDataAt8.HoldNonACDDuration);

            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.NonACDCount);
            Assert.AreEqual(60, agent.ShiftStats.CurrentPresenceShift.NonACDDuration);
            Assert.AreEqual(1, agent.ShiftStats.CurrentPresenceShift.HoldNonACDCount);
            Assert.AreEqual(30, agent.ShiftStats.CurrentPresenceShift.HoldNonACDDuration);

            AgentShiftInterval presenceShiftDataAt8 = agent.ShiftStats.PresenceShiftIntervalData.GetCreateShiftInterval(baseTime);
            Assert.AreEqual(1, presenceShiftDataAt8.NonACDCount);
            Assert.AreEqual(60, presenceShiftDataAt8.NonACDDuration);
            Assert.AreEqual(1, presenceShiftDataAt8.HoldNonACDCount);
            Assert.AreEqual(30, presenceShiftDataAt8.HoldNonACDDuration);
        }

        /// <summary>
        /// With 24-hour mode on, midnight splits the presence shift even without agent activity.
        /// MKB starts at 23:00, and a refresh at 01:00 next day lands after the boundary.
        /// </summary>
        [Test]
        public void AgentLoggedInOverMidnightCreatesNewPresenceShift()
        {
            // This flag selects the midnight behaviour. The next test sets it to false and expects
            // a different split.
            mediaServer1.Is24HourEnabled = true;
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            AgentShift existingPresenceShift = agent.ShiftStats.CurrentPresenceShift;
            // baseTime plus 15 hours is 23:00 today.
            InjectRecord("1", sim.CreateACDSetMKB(baseTime.AddHours(15), extn.ID, agent.ID));
            // The refresh time is next-day 01:00, computed from the date of baseTime plus one day.
            InjectRecord("1", sim.CreateRefreshRecord(baseTime.AddDays(1).Date.AddHours(1)));
            AssertCurrentPresenceShiftExists(true);

            Assert.AreEqual(1, existingPresenceShift.MKBCount);
            // The old presence shift is asserted to hold 3599 seconds for the 23:00–midnight
            // stretch, one second under a full hour.
            double expectedMKBDuration = 1 * 60 * 60 - 1;//23:00:00 to 00:00:00 (next day)
            Assert.AreEqual((int)expectedMKBDuration, existingPresenceShift.MKBDuration);

            AgentShift currentShift = agent.ShiftStats.CurrentPresenceShift;
            Assert.AreNotSame(existingPresenceShift, currentShift);
            // The new presence shift holds 3600 seconds of MKB carried from midnight to 01:00, but
            // its MKB count is 0 because the episode began in the old shift.
            Assert.AreEqual(0, currentShift.MKBCount);
            double expectedCurrentShiftMKBDuration = 1 * 60 * 60;//00:00:00 to 01:00:00 (next day)
            Assert.AreEqual((int)expectedCurrentShiftMKBDuration, currentShift.MKBDuration);
        }

        /// <summary>
        /// Without 24-hour mode, the 01:00 refresh does not start a new presence shift. The old
        /// shift's MKB stops at the 23:45 Idle, and the new presence shift appears only with the
        /// 08:00 activity.
        /// </summary>
        [Test]
        public void AgentLoggedInOverMidnightInNon24HourDoesntCreateNewPresenceShiftUntilFirstAgentActivity()
        {
            mediaServer1.Is24HourEnabled = false;
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(baseTime, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            AgentShift existingPresenceShift = agent.ShiftStats.CurrentPresenceShift;
            InjectRecord("1", sim.CreateACDSetMKB(baseTime.AddHours(15), extn.ID, agent.ID));
            // An Idle with the MKBSet modifier at 23:45 is the last agent record before midnight.
            // The asserted 2700 seconds shows that the old shift's MKB stops here, not at 01:00.
            InjectRecord("1", sim.CreateACDIdle(baseTime.AddHours(15).AddMinutes(45), extn.ID, agent.ID, 0, IdleAgentModifier.MKBSet));

            // Reassigns the field to next-day 01:00 so the following records are built from the
            // new day.
            baseTime = baseTime.AddDays(1).Date.AddHours(1);
            InjectRecord("1", sim.CreateRefreshRecord(baseTime));
            Assert.AreEqual(1, existingPresenceShift.MKBCount);
            // 23:00 to 23:45 is 45 × 60 = 2700 seconds. The 01:00 refresh adds nothing.
            Assert.AreEqual(45 * 60, existingPresenceShift.MKBDuration); // 23:00:00[SetMKB] to 23:45:00 [Idle] to 01:00:00 [Refresh]

            // Moves to 08:00 on the new day, where the first agent activity opens the new presence
            // shift.
            baseTime = baseTime.Date.AddHours(8);
            InjectRecord("1", sim.CreateACDIdle(baseTime, extn.ID, agent.ID, 0, IdleAgentModifier.MKBSet));
            InjectRecord("1", sim.CreateACDRemoveMKB(baseTime.AddMinutes(10), extn.ID, agent.ID));

            AgentShift currentShift = agent.ShiftStats.CurrentPresenceShift;
            Assert.AreNotSame(existingPresenceShift, currentShift);
            // MKB is removed at 08:10, so both the shift and the new presence shift report 600
            // seconds. Nothing from the previous night is carried over.
            Assert.AreEqual(10 * 60, agent.ShiftStats.CurrentShift.MKBDuration);
            Assert.AreEqual(10 * 60, currentShift.MKBDuration);
        }

        /// <summary>
        /// A presence Refresh event in the middle of an MKB must not split or reset the ordinary
        /// shift's interval figures. The fixed date keeps the 13:00 quarter-hours exact.
        /// </summary>
        [Test]
        public void AgentShiftStatsNotUpdatedByPresenceRefreshEvent()
        {
            var t1 = new DateTime(2013, 12, 1, 13, 0, 0);
            InjectRecord("1", sim.CreateRefreshRecord(t1));
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(t1, agent.ID, GroupPresenceFeatureType.LoginPresenceFeatureOn, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDLogin(t1, extn.ID, agent.ID));
            AssertCurrentPresenceShiftExists(true);
            InjectRecord("1", sim.CreateACDSetMKB(t1.AddMinutes(10), extn.ID, agent.ID));
            // The presence Refresh at 13:20 falls inside the MKB that runs from 13:10 to 13:35.
            InjectRecord("1", sim.CreateMiTAIEventAgentPresence(t1.AddMinutes(20), agent.ID, GroupPresenceFeatureType.Refresh, new[] { agentGroup1.ID }));
            InjectRecord("1", sim.CreateACDRemoveMKB(t1.AddMinutes(35), extn.ID, agent.ID));
            InjectRecord("1", sim.CreateACDLogout(t1.AddMinutes(35), extn.ID, agent.ID));
            // Only the ordinary ShiftIntervalData is inspected, in the three quarter-hours
            // starting 13:00, 13:15 and 13:30.
            AgentShiftInterval atOne = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(t1);
            AgentShiftInterval atOneFifteen = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(t1.AddMinutes(15));
            AgentShiftInterval atOneThirty = agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(t1.AddMinutes(30));

            // 13:00 bucket: logged in for the full 900 seconds, and the MKB from 13:10 to 13:15
            // gives 300.
            Assert.AreEqual(900, atOne.Shift);
            Assert.AreEqual(300, atOne.MKBDuration);
            // 13:15 bucket: MKB for all 900 seconds, so the 13:20 Refresh did not break it.
            Assert.AreEqual(900, atOneFifteen.Shift);
            Assert.AreEqual(900, atOneFifteen.MKBDuration);
            // 13:30 bucket: logout and MKB removal both at 13:35 give 300 seconds each.
            Assert.AreEqual(300, atOneThirty.Shift);
            Assert.AreEqual(300, atOneThirty.MKBDuration);
        }

        #endregion

        /// <summary>
        /// Passes when a presence shift exists exactly when expected is true, so the helper can
        /// check both presence and absence.
        /// </summary>
        private void AssertCurrentPresenceShiftExists(bool expected)
        {
            Assert.AreEqual(expected, agent.ShiftStats.CurrentPresenceShift != null);
        }
    }
}
