namespace BAL.DataAnalysis.UnitTests.Statistics
{
    using System;
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Stream;
    using jaltaRen.UnitTests.Common;

    [TestFixture]
    public class ExternalHotDeskAgentTests : StatisticTesterBase
    {
        #region BaseTester Implementation
        private StatisticsAgentGrp agentGroup;

        /// <summary>
        /// Sequence numbers are made valid so the injected records are processed in order rather
        /// than treated as out of sequence.
        /// </summary>
        public override void PostInit()
        {
            sim.UseValidSequenceNumbers = true;
            agentGroup = (StatisticsAgentGrp)m_stats.GetAgentGrp("1", "101");
        }

        #endregion

        [Test]
        public void ExternalAgentLogsInExternally()
        {
            // A fixed date keeps the expected timestamps and shift durations exact.
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            InjectRecord("1", sim.CreateRefreshRecord(time));                                                   // put agent in state idle
            // An empty extension ID is what marks the login as external.
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                                       // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());                             // Agent should be in login state
            Assert.AreEqual(time, agent.AgentNow.EventStartedAt);
        }

        /// <summary>
        /// Shift time counts only logged-in periods: 8:00 to 8:05 gives 300 s, logout at 8:10 gives
        /// 600 s, the gap from 8:10 to 8:15 adds nothing, and 8:15 to 8:20 adds 300 s for 900 s.
        /// </summary>
        [Test]
        public void AgentShiftTimeCorrectForExternalAgent()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());                    // Agent should be in login state
            Assert.AreEqual(time, agent.AgentNow.EventStartedAt);
            // ShiftDuration appears to be updated only when a new record arrives, so each check
            // follows an injected event.
            InjectRecord("1", sim.CreateACDSetMKB(time.AddMinutes(5), agent.ID, agent.ID, 0));
            Assert.AreEqual(300, agentGroup.AgentGroupTotals.ShiftDuration);
            InjectRecord("1", sim.CreateACDLogout(time.AddMinutes(10), agent.ID, agent.ID, 0));
            Assert.AreEqual(600, agentGroup.AgentGroupTotals.ShiftDuration);
            InjectRecord("1", sim.CreateACDLogin(time.AddMinutes(15), agent.ID, agent.ID, 0));
            // The login itself credits no time, because the agent was logged out since 8:10.
            Assert.AreEqual(600, agentGroup.AgentGroupTotals.ShiftDuration);
            InjectRecord("1", sim.CreateACDSetMKB(time.AddMinutes(20), agent.ID, agent.ID, 0));
            Assert.AreEqual(900, agentGroup.AgentGroupTotals.ShiftDuration);
        }

        [Test]
        public void ExternalAgentLogsInAndSetsReseizeTimer()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            // The cast requires the agent's media server to be a VoiceMediaServer.
            var hub = (VoiceMediaServer)agent.MediaServer;
            agent.IsHotdesking = true;
            // Ringing must be counted for the ACD ringing record to give the external agent a
            // reseize timer.
            hub.CalcRinging = true; // we want to ACD counter to be incremented

            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            InjectRecord("1", sim.CreateACDSetMKB(time, agent.ID, agent.ID, 0));
            // Entering and leaving make busy at the same instant returns the agent to idle before
            // ringing arrives.
            InjectRecord("1", sim.CreateACDRemoveMKB(time, agent.ID, agent.ID, 0));                     // agent comes out after setting MKB to prepare for outbound dial
            InjectRecord("1", sim.CreateACDRinging(time, queue.ID, agent.ID, 0));                       // This causes our external agent to get a reseize timer;
            Assert.IsTrue(agent.LoggedIn);
            // EventStartedAt stays at 08:00 because every record in this sequence carries the same
            // timestamp.
            Assert.AreEqual(AgentStates.IdleReSeize, agent.GetOverridingState());                       // Agent should be in ReSeize state
            Assert.AreEqual(time, agent.AgentNow.EventStartedAt);
            // A raw stream record is injected directly; it is expected to assign overflow
            // extension -2 and so move the agent to make busy.
            InjectRecord("1", $"--y{time:HHmmss}|29|2|49|{agent.ID}-|210876876|3027|1012|13|");        // assign agent an overflow extension -2
            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());
            Assert.AreEqual("-2", agent.AssocExtn.MKBCode.ID);                                          // overflow extn should have been assigned to the agent
            // The make busy start takes the raw record's time, which is formatted from the same
            // 08:00 value.
            Assert.AreEqual(time, agent.AssocExtn.MKBStart);
        }

        [Test]
        public void ExternalAgentLogsInAndGoesMakeBusy()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            agent.IsHotdesking = true;
            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());                    // Agent should be in login state
            Assert.AreEqual(time, agent.AgentNow.EventStartedAt);
            InjectRecord("1", sim.CreateACDSetMKB(time, agent.ID, agent.ID, 0));                        // Agent goes in Make Busy
            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());                      // agent should be in Make Busy state
            Assert.AreEqual(time, agent.AgentNow.EventStartedAt);
        }

        [Test]
        public void ExternalAgentLogsInAndAnswersAcdCall()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            agent.IsHotdesking = true;
            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            // Ringing comes before the answer, following the usual order of an ACD call.
            InjectRecord("1", sim.CreateACDRinging(time, queue.ID, agent.ID, 0));                       // agent is ringing
            InjectRecord("1", sim.CreateACDAnswerACD(time, queue.ID, agent.ID, 0));                     // agent answers call
            Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());                         // agent should in working state
        }

        [Test]
        public void ExternalAgentLogsInAndAnswersNonAcdCall()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            agent.IsHotdesking = true;
            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            InjectRecord("1", sim.CreateACDAnswerNonACD(time, agent.ID, agent.ID, 0));                  // agent answers non-acd call
            Assert.AreEqual(AgentStates.NonACD, agent.GetOverridingState());                 // agent should in TalkingNonACD state;
        }

        [Test]
        public void ExternalAgentLogsInAndMakesOutboundCall()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            agent.IsHotdesking = true;
            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());                    // Agent should be in login state
            InjectRecord("1", sim.CreateACDMakeOutbound(time, agent.ID, agent.ID, 0));                  // agent makes outbound call
            Assert.AreEqual(AgentStates.Outbound, agent.GetOverridingState());             // Agent should in making outbound call state
        }

        [Test]
        public void BustedIdleRecordAfterNonAcdCallMovesAgentToIdleState()
        {
            DateTime time = new DateTime(2013, 9, 6, 8, 0, 0);
            agent.IsHotdesking = true;
            InjectRecord("1", sim.CreateRefreshRecord(time));                                           // put agent in state idle
            InjectRecord("1", sim.CreateACDLogin(time, "", agent.ID, 0));                               // Agent logs in externally and stays logged in
            Assert.IsTrue(agent.LoggedIn);
            InjectRecord("1", sim.CreateACDAnswerNonACD(time, agent.ID, agent.ID, 0));                  // agent answers non-acd call
            Assert.AreEqual(AgentStates.NonACD, agent.GetOverridingState());                 // agent should in TalkingNonACD state;
            // This record is injected without a stream ID; the idle record with an empty extension
            // and IdlingZeroCalls closes the non-ACD call five seconds later.
            InjectRecord(sim.CreateACDIdle(time.AddSeconds(5), "", agent.ID, 0,                // call is ended/transfered/conferenced thus agent is idling
                IdleAgentModifier.IdlingZeroCalls));
            Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());                      // agent should come back to login state
        }
    }
}
