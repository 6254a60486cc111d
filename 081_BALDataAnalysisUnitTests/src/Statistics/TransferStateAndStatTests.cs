/*
 * Replays fixed sequences of call records through the statistics engine and checks the state that
 * each tracked extension or agent reports at set points in each call. Setup replaces the global
 * statistics settings once for the whole fixture, and TearDown puts a second settings object in
 * place when all tests are done. Each test feeds its records through InjectRecord strictly in
 * order and checks GetOverridingState between blocks of records. Every check sees the state built
 * up by all earlier records in that test, so the blocks cannot be reordered. The Path tests first
 * call AdditionalSetup, which turns on ringing calculation on mediaServer1; only TearDown turns it
 * off again.
 */
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// The devices whose states are checked come from RingGroupBase, along with InjectRecord and
    /// mediaServer1: mAgent, mAgent2, mOtherExtn, mOtherOtherExtn, mHDExtn and the extns list. The
    /// tests here never create or configure those devices. They only inject records and read the
    /// resulting states, so the expected states depend on how the base class sets these devices up.
    /// </summary>
    [TestFixture]
    class TransferStateAndStatTests : RingGroupBase
    {
        /// <summary>
        /// Runs once before any test in the fixture, not before each test. Every test below
        /// therefore runs under the settings installed here. Only the tests themselves change state
        /// between runs, and only through the records they inject.
        /// </summary>
        [OneTimeSetUp]
        public void Setup()
        {
            // ForceLoad is called before TestReplace both here and in TearDown. Keep that order if
            // either method changes, because the replacement settings are handed over only after
            // the global statistics have been loaded.
            StatisticGlobal.ForceLoad();
            // A new settings object is built each time rather than the current one being changed.
            // Both options are set on it before TestReplace hands it over, so no test sees a
            // half-configured object.
            TestSMSettings localHelper = new TestSMSettings();
            // Every ACD, NonACD, NonACDHold and ACCWorkTimed expectation in this fixture is taken
            // with this flag true. No test here runs with it false, so those expectations say
            // nothing about the engine's behaviour under the other setting.
            localHelper.SetCreditTransferredACDCallsAsACDForAllTransferredSegments(true);
            // Auditing stays off only while this fixture runs. TearDown installs settings with
            // auditing switched back on, so the change does not carry past the fixture.
            localHelper.PerformStatAuditing = false;
            // After this call the engine uses localHelper for all the records the tests inject,
            // until TearDown replaces it again.
            StatisticGlobal.TestReplace(localHelper);
        }

        /// <summary>
        /// Runs once after every test in the fixture has finished. It installs a fresh settings
        /// object, following the same ForceLoad-then-TestReplace order as Setup, and clears the
        /// ringing flag.
        /// </summary>
        [OneTimeTearDown]
        public void TearDown()
        {
            StatisticGlobal.ForceLoad();
            TestSMSettings localHelper = new TestSMSettings();
            localHelper.SetCreditTransferredACDCallsAsACDForAllTransferredSegments(true);
            // This is the only setting that differs from Setup. After the fixture the
            // transfer-credit flag is still true, but auditing is back on.
            localHelper.PerformStatAuditing = true;
            StatisticGlobal.TestReplace(localHelper);
            // Clears the flag that AdditionalSetup sets. No per-test teardown does this, so once a
            // Path test has run the flag stays true for any test that runs after it in the
            // fixture, until this point.
            mediaServer1.CalcRinging = false;
        }

        /// <summary>
        /// Each Path test calls this as its first step, before any record is injected. No RingGroup
        /// test calls it. The change it makes is undone only by TearDown, not at the end of the
        /// test that made it.
        /// </summary>
        private void AdditionalSetup()
        {
            mediaServer1.CalcRinging = true;
        }

        /// <summary>
        /// One call passes through extns[0] and on to mAgent. extns[0] moves from Ringing to ACD to
        /// Dialing and then to Available. mAgent moves from Acquired to NonACD. mOtherExtn is
        /// Outbound throughout, except for OutboundHold while extns[0] is Dialing. The test ends
        /// with mOtherExtn and mAgent both Available.
        /// </summary>
        [Test]
        public void RingGroupCallBlindTransferredToAgent()
        {
            // Each test's first injected record has this same form and comes before any login or
            // call record.
            InjectRecord("92R11200020151126");
            // The five records up to the LoggedIn check set up mAgent. The later Acquired and
            // NonACD checks on mAgent only mean something if this block has left it logged in.
            InjectRecord("00A1121455202   2003   00");
            InjectRecord("--y112144|37|2|49|5202-|215168988|3019|1300|13|2003|5202|1|");
            InjectRecord("--y112144|38|2|49|2003-|214969540|3019|1300|13|2003|5202|1|");
            InjectRecord("--y112144|40|1|50|5202-|215168988|3017|278|11|0|");
            InjectRecord("--y112144|41|1|50|2003-|214969540|3015|270|6|0|");
            // Guards the rest of the test. If the login records were not applied, the test fails
            // here instead of failing later with a misleading state.
            Assert.IsTrue(mAgent.LoggedIn);
            // From here records come in blocks, each followed by state checks. The first block is
            // four records, and the Ringing check is taken only after a fifth record of a
            // different form.
            InjectRecord("--y112323|27|1|50|7103-|215317772|3008|158|7|3285|F913F072A5C302FAE3E4|||");
            InjectRecord("--y112323|29|1|49|1001-|215145452|3010|197|10|3286|7|9204|7103|Sam2 Porter2|1000||3285|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FAE3E4|||7|9204|1000||1000||0|");
            InjectRecord("--y112323|31|1|49|1000-|214804884|3032|541|10|3286|7|9204|7103|Sam2 Porter2|1000||3285|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FAE3E4|||");
            InjectRecord("--y112323|32|1|49|7103-|215317772|3003|32|1|3285|7|9204|1000||1000||3286|7|9204|||1000||0|F913F072A5C302FAE3E4|||");
            InjectRecord("83I1123287103          00");
            // While extns[0] is Ringing, mOtherExtn already reports Outbound. The two devices are
            // checked together at every step from here on.
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            // These three records move extns[0] from Ringing to ACD. mOtherExtn stays Outbound, as
            // the next two checks confirm.
            InjectRecord("--y112328|33|1|49|1000-|214804884|3032|545|6|3286|7|9204|7103|Sam2 Porter2|||3285|7|9204|1001|Samuel1 Porter1|||3286|F913F072A5C302FAE3E4|||");
            InjectRecord("--y112328|34|1|49|1001-|215145452|3005|78|2|3286|7|9204|7103|Sam2 Porter2|1000||3285|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FAE3E4|||");
            InjectRecord("--y112328|36|1|49|7103-|215317772|3005|73|2|3285|7|9204|1001|Samuel1 Porter1|1000||3286|7|9204|1001|Samuel1 Porter1|1000||3286|F913F072A5C302FAE3E4|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            // After just these two records, mOtherExtn drops to OutboundHold and extns[0] to
            // Dialing. Both changes come from the same pair of records.
            InjectRecord("--y112400|44|1|50|7103-|215317772|3007|133|5|3285|F913F072A5C302FAE3E4|||");
            InjectRecord("--y112400|45|1|50|1001-|215145452|3008|150|7|3286|F913F072A5C302FAE6D5|F913F072A5C302FAE3E4||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // This pair changes neither mOtherExtn nor extns[0]. It is the first point at which
            // mAgent leaves its logged-in state, reporting Acquired.
            InjectRecord("--y112404|46|1|49|2003-|214969540|3010|197|10|3289|7|9204|1001|Samuel1 Porter1|2003||3286|7|9204|||2003||0|7|9204|||||0|2003|F913F072A5C302FAE6D5|||7|9204|||2003||0|");
            InjectRecord("--y112404|47|1|49|1001-|215145452|3003|32|1|3286|7|9204|2003|Ravi Mendes|2003||3289|7|9204|||2003||0|F913F072A5C302FAE6D5|F913F072A5C302FAE3E4||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mAgent.GetOverridingState());
            // After this block extns[0] is Available and mOtherExtn is back to Outbound, while
            // mAgent is still only Acquired. The call leaves extns[0] before mAgent's state moves
            // on.
            InjectRecord("--y112405|48|1|49|7103-|215317772|3003|56|1|3285|7|9204|2003|Ravi Mendes|1000||3289|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FAE730|F913F072A5C302FAE3E4||");
            InjectRecord("--y112405|49|1|49|2003-|214969540|3010|217|10|3289|7|9204|7103|Sam2 Porter2|1000||3285|7|9204|1001|Samuel1 Porter1|1000||0|7|9204|||||0|1000|F913F072A5C302FAE730|F913F072A5C302FAE6D5||7|9204|1001|Samuel1 Porter1|1000||0|");
            InjectRecord("--y112405|50|1|50|1001-|215145452|3012|238|6|3286|0|F913F072A5C302FAE730|F913F072A5C302FAE3E4|F913F072A5C302FAE6D5|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mAgent.GetOverridingState());
            // These three records take mAgent from Acquired to NonACD. In this scenario the
            // transferred call is reported as NonACD for mAgent, not ACD, even with the
            // transfer-credit setting on.
            InjectRecord("27H1124092003   2003   00");
            InjectRecord("--y112408|51|1|49|2003-|214969540|3005|78|2|3289|7|9204|7103|Sam2 Porter2|1000||3285|7|9204|2003|Ravi Mendes|1000||0|F913F072A5C302FAE730|||");
            InjectRecord("--y112408|52|1|49|7103-|215317772|3005|73|2|3285|7|9204|2003|Ravi Mendes|1000||3289|7|9204|2003|Ravi Mendes|1000||3289|F913F072A5C302FAE730|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent.GetOverridingState());
            // The closing block is two records of the short form and two of the pipe-separated
            // form. Only after all four do mOtherExtn and mAgent both report Available.
            InjectRecord("49J1124302003   2003   000");
            InjectRecord("50J1124307103          002");
            InjectRecord("--y112429|53|1|49|2003-|214969540|3001|10|6|3289|0|F913F072A5C302FAE730|||");
            InjectRecord("--y112429|54|1|49|7103-|215317772|3001|5|6|3285|0|F913F072A5C302FAE730|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
        }

        /// <summary>
        /// Same opening as the blind case, but mAgent reaches NonACD while extns[0] is still
        /// Dialing and mOtherExtn still OutboundHold. Only after that does extns[0] become
        /// Available. mAgent stays NonACD until the closing block.
        /// </summary>
        [Test]
        public void RingGroupCallSupervisedTransferredToAgent()
        {
            // Same opening record and the same five login records as
            // RingGroupCallBlindTransferredToAgent. The LoggedIn check below depends on them.
            InjectRecord("92R11200020151126");
            InjectRecord("00A1121455202   2003   00");
            InjectRecord("--y112144|37|2|49|5202-|215168988|3019|1300|13|2003|5202|1|");
            InjectRecord("--y112144|38|2|49|2003-|214969540|3019|1300|13|2003|5202|1|");
            InjectRecord("--y112144|40|1|50|5202-|215168988|3017|278|11|0|");
            InjectRecord("--y112144|41|1|50|2003-|214969540|3015|270|6|0|");
            Assert.IsTrue(mAgent.LoggedIn);
            // The call blocks follow the same pattern as the blind case up to the Acquired check.
            // The states checked at each point are identical: Ringing, then ACD, then Dialing with
            // OutboundHold.
            InjectRecord("--y112523|55|1|50|7103-|215317772|3008|158|7|3288|F913F072A5C302FAED4E|||");
            InjectRecord("--y112524|57|1|49|1001-|215145452|3010|197|10|3287|7|9204|7103|Sam2 Porter2|1000||3288|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FAED4E|||7|9204|1000||1000||0|");
            InjectRecord("--y112524|59|1|49|1000-|214804884|3032|541|10|3287|7|9204|7103|Sam2 Porter2|1000||3288|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FAED4E|||");
            InjectRecord("--y112524|60|1|49|7103-|215317772|3003|32|1|3288|7|9204|1000||1000||3287|7|9204|||1000||0|F913F072A5C302FAED4E|||");
            InjectRecord("08I1125267103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            InjectRecord("--y112526|61|1|49|1000-|214804884|3032|545|6|3287|7|9204|7103|Sam2 Porter2|||3288|7|9204|1001|Samuel1 Porter1|||3287|F913F072A5C302FAED4E|||");
            InjectRecord("--y112526|62|1|49|1001-|215145452|3005|78|2|3287|7|9204|7103|Sam2 Porter2|1000||3288|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FAED4E|||");
            InjectRecord("--y112526|64|1|49|7103-|215317772|3005|73|2|3288|7|9204|1001|Samuel1 Porter1|1000||3287|7|9204|1001|Samuel1 Porter1|1000||3287|F913F072A5C302FAED4E|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            InjectRecord("--y112539|65|1|50|7103-|215317772|3007|133|5|3288|F913F072A5C302FAED4E|||");
            InjectRecord("--y112539|66|1|50|1001-|215145452|3008|150|7|3287|F913F072A5C302FAEE85|F913F072A5C302FAED4E||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // After this pair mAgent reports Acquired, while mOtherExtn stays OutboundHold and
            // extns[0] stays Dialing.
            InjectRecord("--y112541|67|1|49|2003-|214969540|3010|197|10|3290|7|9204|1001|Samuel1 Porter1|2003||3287|7|9204|||2003||0|7|9204|||||0|2003|F913F072A5C302FAEE85|||7|9204|||2003||0|");
            InjectRecord("--y112541|68|1|49|1001-|215145452|3003|32|1|3287|7|9204|2003|Ravi Mendes|2003||3290|7|9204|||2003||0|F913F072A5C302FAEE85|F913F072A5C302FAED4E||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mAgent.GetOverridingState());
            // This block moves mAgent from Acquired to NonACD while extns[0] is still Dialing and
            // mOtherExtn still OutboundHold. In the blind case, extns[0] was already Available
            // before mAgent left Acquired.
            InjectRecord("26H1125442003   2003   00");
            InjectRecord("--y112543|69|1|49|2003-|214969540|3005|78|2|3290|7|9204|1001|Samuel1 Porter1|2003||3287|7|9204|2003|Ravi Mendes|2003||0|F913F072A5C302FAEE85|||");
            InjectRecord("--y112543|70|1|49|1001-|215145452|3005|73|2|3287|7|9204|2003|Ravi Mendes|2003||3290|7|9204|2003|Ravi Mendes|2003||3290|F913F072A5C302FAEE85|F913F072A5C302FAED4E||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent.GetOverridingState());
            // A single record moves extns[0] from Dialing to Available. It is checked on its own
            // here, before the two records that return mOtherExtn to Outbound.
            InjectRecord("--y112552|71|1|50|1001-|215145452|3012|238|6|3287|0|F913F072A5C302FAEF94|F913F072A5C302FAED4E|F913F072A5C302FAEE85|");
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            // After these two records mOtherExtn is Outbound again, and mAgent keeps the NonACD
            // state it reached before extns[0] dropped out.
            InjectRecord("--y112552|72|1|49|7103-|215317772|3005|97|2|3288|7|9204|2003|Ravi Mendes|||3290|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FAEF94|F913F072A5C302FAED4E||");
            InjectRecord("--y112552|73|1|49|2003-|214969540|3005|97|2|3290|7|9204|7103|Sam2 Porter2|1000||3288|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FAEF94|F913F072A5C302FAEE85||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent.GetOverridingState());
            // Two short-form and two pipe-separated records end the call. mOtherExtn and mAgent
            // are checked for Available only after all four.
            InjectRecord("52J1126092003   2003   000");
            InjectRecord("53J1126097103          002");
            InjectRecord("--y112608|74|1|49|2003-|214969540|3001|10|6|3290|0|F913F072A5C302FAEF94|||");
            InjectRecord("--y112608|75|1|49|7103-|215317772|3001|5|6|3288|0|F913F072A5C302FAEF94|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
        }

        /// <summary>
        /// extns[0] moves between mOtherExtn and mAgent before the transfer completes. While mAgent
        /// is NonACD, a further block puts extns[0] back to ACD and mAgent to NonACDHold. Then
        /// extns[0] drops to Available and mAgent returns to NonACD.
        /// </summary>
        [Test]
        public void RingGroupCallConsultAgentSwappedThenTransferredToAgent()
        {
            // Same opening and login records as the other tests that check mAgent.LoggedIn.
            InjectRecord("92R11200020151126");
            InjectRecord("00A1121455202   2003   00");
            InjectRecord("--y112144|37|2|49|5202-|215168988|3019|1300|13|2003|5202|1|");
            InjectRecord("--y112144|38|2|49|2003-|214969540|3019|1300|13|2003|5202|1|");
            InjectRecord("--y112144|40|1|50|5202-|215168988|3017|278|11|0|");
            InjectRecord("--y112144|41|1|50|2003-|214969540|3015|270|6|0|");
            Assert.IsTrue(mAgent.LoggedIn);
            InjectRecord("--y112640|76|1|50|7103-|215317772|3008|158|7|3293|F913F072A5C302FAF358|||");
            InjectRecord("--y112641|78|1|49|1001-|215145452|3010|197|10|3294|7|9204|7103|Sam2 Porter2|1000||3293|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FAF358|||7|9204|1000||1000||0|");
            InjectRecord("--y112641|80|1|49|1000-|214804884|3032|541|10|3294|7|9204|7103|Sam2 Porter2|1000||3293|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FAF358|||");
            InjectRecord("--y112641|81|1|49|7103-|215317772|3003|32|1|3293|7|9204|1000||1000||3294|7|9204|||1000||0|F913F072A5C302FAF358|||");
            InjectRecord("92I1126467103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            // The message "Ringing 1" tells this check apart from the later Ringing checks in
            // other tests when the assertion fails.
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState(), "Ringing 1");
            InjectRecord("--y112646|82|1|49|1000-|214804884|3032|545|6|3294|7|9204|7103|Sam2 Porter2|||3293|7|9204|1001|Samuel1 Porter1|||3294|F913F072A5C302FAF358|||");
            InjectRecord("--y112646|83|1|49|1001-|215145452|3005|78|2|3294|7|9204|7103|Sam2 Porter2|1000||3293|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FAF358|||");
            InjectRecord("--y112646|85|1|49|7103-|215317772|3005|73|2|3293|7|9204|1001|Samuel1 Porter1|1000||3294|7|9204|1001|Samuel1 Porter1|1000||3294|F913F072A5C302FAF358|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            InjectRecord("--y112705|86|1|50|7103-|215317772|3007|133|5|3293|F913F072A5C302FAF358|||");
            InjectRecord("--y112705|87|1|50|1001-|215145452|3008|150|7|3294|F913F072A5C302FAF555|F913F072A5C302FAF358||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // As in the supervised case, mAgent reaches Acquired with extns[0] Dialing and
            // mOtherExtn on OutboundHold.
            InjectRecord("--y112707|88|1|49|2003-|214969540|3010|197|10|3297|7|9204|1001|Samuel1 Porter1|2003||3294|7|9204|||2003||0|7|9204|||||0|2003|F913F072A5C302FAF555|||7|9204|||2003||0|");
            InjectRecord("--y112707|89|1|49|1001-|215145452|3003|32|1|3294|7|9204|2003|Ravi Mendes|2003||3297|7|9204|||2003||0|F913F072A5C302FAF555|F913F072A5C302FAF358||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mAgent.GetOverridingState());
            // After this block mAgent is NonACD while extns[0] is still Dialing. The states match
            // the supervised case so far.
            InjectRecord("17H1127112003   2003   00");
            InjectRecord("--y112710|90|1|49|2003-|214969540|3005|78|2|3297|7|9204|1001|Samuel1 Porter1|2003||3294|7|9204|2003|Ravi Mendes|2003||0|F913F072A5C302FAF555|||");
            InjectRecord("--y112710|91|1|49|1001-|215145452|3005|73|2|3294|7|9204|2003|Ravi Mendes|2003||3297|7|9204|2003|Ravi Mendes|2003||3297|F913F072A5C302FAF555|F913F072A5C302FAF358||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent.GetOverridingState());
            // These three records swap which side is held. mOtherExtn goes from OutboundHold to
            // Outbound, extns[0] from Dialing back to ACD, and mAgent from NonACD to NonACDHold.
            // This is the step that the blind and supervised tests do not have.
            InjectRecord("--y112721|92|1|50|2003-|214969540|3007|133|5|3297|F913F072A5C302FAF555|||");
            InjectRecord("--y112721|93|1|49|1001-|215145452|3011|226|2|3294|7|9204|7103|Sam2 Porter2|1000||3293|7|9204|||||0|F913F072A5C302FAF358|F913F072A5C302FAF555||");
            InjectRecord("--y112721|94|1|49|7103-|215317772|3011|229|2|3293|7|9204|1001|Samuel1 Porter1|2003||3294|7|9204|||||0|F913F072A5C302FAF358|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, mAgent.GetOverridingState());
            // A single record takes extns[0] from ACD straight to Available. It is checked before
            // the next pair moves the other two devices.
            InjectRecord("--y112729|95|1|50|1001-|215145452|3012|238|6|3294|0|F913F072A5C302FAF72B|F913F072A5C302FAF555|F913F072A5C302FAF358|");
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            // After this pair mOtherExtn is Outbound and mAgent leaves NonACDHold for NonACD. The
            // held state is cleared when the call leaves extns[0].
            InjectRecord("--y112729|96|1|49|2003-|214969540|3005|97|2|3297|7|9204|7103|Sam2 Porter2|1000||3293|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FAF72B|F913F072A5C302FAF555||");
            InjectRecord("--y112729|97|1|49|7103-|215317772|3005|97|2|3293|7|9204|2003|Ravi Mendes|||3297|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FAF72B|F913F072A5C302FAF358||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent.GetOverridingState());
            // The closing block has the same shape as in the other mAgent tests and leaves both
            // remaining parties Available.
            InjectRecord("52J1127442003   2003   000");
            InjectRecord("53J1127447103          002");
            InjectRecord("--y112744|98|1|49|2003-|214969540|3001|10|6|3297|0|F913F072A5C302FAF72B|||");
            InjectRecord("--y112744|99|1|49|7103-|215317772|3001|5|6|3293|0|F913F072A5C302FAF72B|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
        }

        /// <summary>
        /// No login records come before the call here, and the target of the transfer is mHDExtn
        /// rather than mAgent. mHDExtn goes from Acquired to Ringing to ACD, and finally to
        /// Available. In the mAgent blind case the agent ended at NonACD instead.
        /// </summary>
        [Test]
        public void RingGroupCallBlindTransferACDEnabledExtn()
        {
            // After the opening record this test goes straight to the call records. Any state
            // mHDExtn reports comes from the base class setup and the records below, not from a
            // login sequence.
            InjectRecord("92R11200020151126");
            // The first four call records and the next short-form record are needed before
            // extns[0] reports Ringing.
            InjectRecord("--y121813|66|1|50|7103-|215317772|3008|158|7|3321|F913F072A5C302FBE4F0|||");
            InjectRecord("--y121813|67|1|49|1001-|215145452|3010|197|10|3322|7|9204|7103|Sam2 Porter2|1000||3321|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FBE4F0|||7|9204|1000||1000||0|");
            InjectRecord("--y121813|68|1|49|1000-|214804884|3032|541|10|3322|7|9204|7103|Sam2 Porter2|1000||3321|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FBE4F0|||");
            InjectRecord("--y121813|69|1|49|7103-|215317772|3003|32|1|3321|7|9204|1000||1000||3322|7|9204|||1000||0|F913F072A5C302FBE4F0|||");
            InjectRecord("09I1218167103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            // The message distinguishes this Ringing check from the "Ringing 2" check on mHDExtn
            // later in the same test.
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState(), "Ringing 1");
            InjectRecord("--y121815|70|1|49|1000-|214804884|3032|545|6|3322|7|9204|7103|Sam2 Porter2|||3321|7|9204|1001|Samuel1 Porter1|||3322|F913F072A5C302FBE4F0|||");
            InjectRecord("--y121815|71|1|49|1001-|215145452|3005|78|2|3322|7|9204|7103|Sam2 Porter2|1000||3321|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FBE4F0|||");
            InjectRecord("--y121815|72|1|49|7103-|215317772|3005|73|2|3321|7|9204|1001|Samuel1 Porter1|1000||3322|7|9204|1001|Samuel1 Porter1|1000||3322|F913F072A5C302FBE4F0|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            InjectRecord("--y121850|73|1|50|7103-|215317772|3007|133|5|3321|F913F072A5C302FBE4F0|||");
            InjectRecord("--y121850|74|1|50|1001-|215145452|3008|150|7|3322|F913F072A5C302FBE7F4|F913F072A5C302FBE4F0||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // After this pair mHDExtn reports Acquired, while extns[0] is still Dialing and
            // mOtherExtn on OutboundHold.
            InjectRecord("--y121854|75|1|49|5202-|215168988|3010|197|10|3323|7|9204|1001|Samuel1 Porter1|5202||3322|7|9204|||5202||0|7|9204|||||0|5202|F913F072A5C302FBE7F4|||7|9204|||5202||0|");
            InjectRecord("--y121854|76|1|49|1001-|215145452|3003|32|1|3322|7|9204|5202|Samuel4 Porter4|5202||3323|7|9204|||5202||0|F913F072A5C302FBE7F4|F913F072A5C302FBE4F0||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mHDExtn.GetOverridingState());
            // After this block extns[0] is Available, mOtherExtn Outbound and mHDExtn Ringing.
            // mHDExtn goes from Acquired to Ringing, which the mAgent blind case never checked.
            InjectRecord("--y121855|77|1|49|7103-|215317772|3003|56|1|3321|7|9204|5202|Samuel4 Porter4|1000||3323|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FBE834|F913F072A5C302FBE4F0||");
            InjectRecord("--y121855|78|1|49|5202-|215168988|3010|217|10|3323|7|9204|7103|Sam2 Porter2|1000||3321|7|9204|1001|Samuel1 Porter1|1000||0|7|9204|||||0|1000|F913F072A5C302FBE834|F913F072A5C302FBE7F4||7|9204|1001|Samuel1 Porter1|1000||0|");
            InjectRecord("--y121855|79|1|50|1001-|215145452|3012|238|6|3322|0|F913F072A5C302FBE834|F913F072A5C302FBE4F0|F913F072A5C302FBE7F4|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            // "Ringing 2" marks the second Ringing check in this test, this time on mHDExtn.
            Assert.AreEqual(AgentStates.Ringing, mHDExtn.GetOverridingState(), "Ringing 2");
            // These three records move mHDExtn from Ringing to ACD. The transferred call is
            // reported as ACD here, where mAgent reached NonACD in the matching step.
            InjectRecord("56H1219015202          00");
            InjectRecord("--y121901|80|1|49|5202-|215168988|3005|78|2|3323|7|9204|7103|Sam2 Porter2|1000||3321|7|9204|5202|Samuel4 Porter4|1000||0|F913F072A5C302FBE834|||");
            InjectRecord("--y121901|81|1|49|7103-|215317772|3005|73|2|3321|7|9204|5202|Samuel4 Porter4|1000||3323|7|9204|5202|Samuel4 Porter4|1000||3323|F913F072A5C302FBE834|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mHDExtn.GetOverridingState());
            // The closing block has two short-form and two pipe-separated records. After them,
            // mOtherExtn and mHDExtn both report Available.
            InjectRecord("84J1219285202          002");
            InjectRecord("85J1219287103          002");
            InjectRecord("--y121928|82|1|49|5202-|215168988|3001|10|6|3323|0|F913F072A5C302FBE834|||");
            InjectRecord("--y121928|83|1|49|7103-|215317772|3001|5|6|3321|0|F913F072A5C302FBE834|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mHDExtn.GetOverridingState());
        }

        /// <summary>
        /// Supervised transfer to mHDExtn without any login records. mHDExtn goes from Acquired to
        /// NonACD while extns[0] is Dialing. When extns[0] becomes Available it switches to ACD,
        /// unlike the mAgent supervised case, where the agent stayed NonACD.
        /// </summary>
        [Test]
        public void RingGroupCallSupervisedTransferToACDEnabledExtn()
        {
            InjectRecord("92R11200020151126");
            InjectRecord("--y121952|84|1|50|7103-|215317772|3008|158|7|3324|F913F072A5C302FBECA6|||");
            InjectRecord("--y121952|85|1|49|1001-|215145452|3010|197|10|3325|7|9204|7103|Sam2 Porter2|1000||3324|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FBECA6|||7|9204|1000||1000||0|");
            InjectRecord("--y121952|86|1|49|1000-|214804884|3032|541|10|3325|7|9204|7103|Sam2 Porter2|1000||3324|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FBECA6|||");
            InjectRecord("--y121952|87|1|49|7103-|215317772|3003|32|1|3324|7|9204|1000||1000||3325|7|9204|||1000||0|F913F072A5C302FBECA6|||");
            // Unlike most tests, the Ringing check on extns[0] is taken after only the four
            // pipe-separated records, with no short-form record before it.
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            InjectRecord("--y121956|88|1|49|1000-|214804884|3032|545|6|3325|7|9204|7103|Sam2 Porter2|||3324|7|9204|1001|Samuel1 Porter1|||3325|F913F072A5C302FBECA6|||");
            InjectRecord("--y121956|89|1|49|1001-|215145452|3005|78|2|3325|7|9204|7103|Sam2 Porter2|1000||3324|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FBECA6|||");
            InjectRecord("--y121956|90|1|49|7103-|215317772|3005|73|2|3324|7|9204|1001|Samuel1 Porter1|1000||3325|7|9204|1001|Samuel1 Porter1|1000||3325|F913F072A5C302FBECA6|||");
            // Here the short-form record comes after the three records that produce ACD, and the
            // ACD check follows it.
            InjectRecord("14I1219567103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            InjectRecord("--y122006|91|1|50|7103-|215317772|3007|133|5|3324|F913F072A5C302FBECA6|||");
            InjectRecord("--y122006|92|1|50|1001-|215145452|3008|150|7|3325|F913F072A5C302FBEDCF|F913F072A5C302FBECA6||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // After this pair mHDExtn is Acquired, with extns[0] Dialing and mOtherExtn on
            // OutboundHold.
            InjectRecord("--y122009|93|1|49|5202-|215168988|3010|197|10|3326|7|9204|1001|Samuel1 Porter1|5202||3325|7|9204|||5202||0|7|9204|||||0|5202|F913F072A5C302FBEDCF|||7|9204|||5202||0|");
            InjectRecord("--y122009|94|1|49|1001-|215145452|3003|32|1|3325|7|9204|5202|Samuel4 Porter4|5202||3326|7|9204|||5202||0|F913F072A5C302FBEDCF|F913F072A5C302FBECA6||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mHDExtn.GetOverridingState());
            // This block moves mHDExtn from Acquired to NonACD while extns[0] is still Dialing.
            InjectRecord("30H1220125202          00");
            InjectRecord("--y122011|95|1|49|5202-|215168988|3005|78|2|3326|7|9204|1001|Samuel1 Porter1|5202||3325|7|9204|5202|Samuel4 Porter4|5202||0|F913F072A5C302FBEDCF|||");
            InjectRecord("--y122011|96|1|49|1001-|215145452|3005|73|2|3325|7|9204|5202|Samuel4 Porter4|5202||3326|7|9204|5202|Samuel4 Porter4|5202||3326|F913F072A5C302FBEDCF|F913F072A5C302FBECA6||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mHDExtn.GetOverridingState());
            // These three records leave extns[0] Available, mOtherExtn Outbound and mHDExtn ACD.
            // mHDExtn changes from NonACD to ACD in this step, while in the supervised mAgent test
            // the agent stayed NonACD here.
            InjectRecord("--y122024|97|1|50|1001-|215145452|3012|238|6|3325|0|F913F072A5C302FBEF33|F913F072A5C302FBECA6|F913F072A5C302FBEDCF|");
            InjectRecord("--y122024|98|1|49|7103-|215317772|3005|97|2|3324|7|9204|5202|Samuel4 Porter4|||3326|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FBEF33|F913F072A5C302FBECA6||");
            InjectRecord("--y122024|99|1|49|5202-|215168988|3005|97|2|3326|7|9204|7103|Sam2 Porter2|1000||3324|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FBEF33|F913F072A5C302FBEDCF||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mHDExtn.GetOverridingState());
            // After these four closing records mOtherExtn and mHDExtn both report Available.
            InjectRecord("59J1220405202          002");
            InjectRecord("60J1220407103          002");
            InjectRecord("--y122039|01|1|49|5202-|215168988|3001|10|6|3326|0|F913F072A5C302FBEF33|||");
            InjectRecord("--y122039|02|1|49|7103-|215317772|3001|5|6|3324|0|F913F072A5C302FBEF33|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mHDExtn.GetOverridingState());
        }

        /// <summary>
        /// Consult and swap with mHDExtn as the target. mHDExtn moves from Acquired to NonACD to
        /// NonACDHold, and then to ACD once extns[0] has left. The final ACD matches the supervised
        /// mHDExtn case, not the NonACD end of the mAgent consult case.
        /// </summary>
        [Test]
        public void RingGroupCallConsultACDEnabledExtnSwappedThenTransferredToExtn()
        {
            InjectRecord("92R11200020151126");
            InjectRecord("--y122056|03|1|50|7103-|215317772|3008|158|7|3327|F913F072A5C302FBF1B9|||");
            InjectRecord("--y122057|04|1|49|1001-|215145452|3010|197|10|3328|7|9204|7103|Sam2 Porter2|1000||3327|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FBF1B9|||7|9204|1000||1000||0|");
            InjectRecord("--y122057|05|1|49|1000-|214804884|3032|541|10|3328|7|9204|7103|Sam2 Porter2|1000||3327|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FBF1B9|||");
            InjectRecord("--y122057|06|1|49|7103-|215317772|3003|32|1|3327|7|9204|1000||1000||3328|7|9204|||1000||0|F913F072A5C302FBF1B9|||");
            // The short-form record comes before the Ringing check here, as in the mAgent tests.
            InjectRecord("82I1221007103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            InjectRecord("--y122100|07|1|49|1000-|214804884|3032|545|6|3328|7|9204|7103|Sam2 Porter2|||3327|7|9204|1001|Samuel1 Porter1|||3328|F913F072A5C302FBF1B9|||");
            InjectRecord("--y122100|08|1|49|1001-|215145452|3005|78|2|3328|7|9204|7103|Sam2 Porter2|1000||3327|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FBF1B9|||");
            InjectRecord("--y122100|09|1|49|7103-|215317772|3005|73|2|3327|7|9204|1001|Samuel1 Porter1|1000||3328|7|9204|1001|Samuel1 Porter1|1000||3328|F913F072A5C302FBF1B9|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            InjectRecord("--y122112|10|1|50|7103-|215317772|3007|133|5|3327|F913F072A5C302FBF1B9|||");
            InjectRecord("--y122112|11|1|50|1001-|215145452|3008|150|7|3328|F913F072A5C302FBF2F5|F913F072A5C302FBF1B9||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // After this pair mHDExtn reports Acquired, with extns[0] Dialing and mOtherExtn on
            // OutboundHold.
            InjectRecord("--y122115|12|1|49|5202-|215168988|3010|197|10|3329|7|9204|1001|Samuel1 Porter1|5202||3328|7|9204|||5202||0|7|9204|||||0|5202|F913F072A5C302FBF2F5|||7|9204|||5202||0|");
            InjectRecord("--y122115|13|1|49|1001-|215145452|3003|32|1|3328|7|9204|5202|Samuel4 Porter4|5202||3329|7|9204|||5202||0|F913F072A5C302FBF2F5|F913F072A5C302FBF1B9||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, mHDExtn.GetOverridingState());
            // After this block mHDExtn is NonACD while extns[0] is still Dialing.
            InjectRecord("00H1221185202          00");
            InjectRecord("--y122117|14|1|49|5202-|215168988|3005|78|2|3329|7|9204|1001|Samuel1 Porter1|5202||3328|7|9204|5202|Samuel4 Porter4|5202||0|F913F072A5C302FBF2F5|||");
            InjectRecord("--y122117|15|1|49|1001-|215145452|3005|73|2|3328|7|9204|5202|Samuel4 Porter4|5202||3329|7|9204|5202|Samuel4 Porter4|5202||3329|F913F072A5C302FBF2F5|F913F072A5C302FBF1B9||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mHDExtn.GetOverridingState());
            // The swap: mOtherExtn goes back to Outbound, extns[0] back to ACD, and mHDExtn to
            // NonACDHold.
            InjectRecord("--y122129|16|1|50|5202-|215168988|3007|133|5|3329|F913F072A5C302FBF2F5|||");
            InjectRecord("--y122129|17|1|49|1001-|215145452|3011|226|2|3328|7|9204|7103|Sam2 Porter2|1000||3327|7|9204|||||0|F913F072A5C302FBF1B9|F913F072A5C302FBF2F5||");
            InjectRecord("--y122129|18|1|49|7103-|215317772|3011|229|2|3327|7|9204|1001|Samuel1 Porter1|5202||3328|7|9204|||||0|F913F072A5C302FBF1B9|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, mHDExtn.GetOverridingState());
            // After these three records extns[0] is Available, mOtherExtn Outbound and mHDExtn
            // ACD. mHDExtn goes from NonACDHold straight to ACD, not through NonACD as mAgent did
            // in the matching test.
            InjectRecord("--y122136|19|1|50|1001-|215145452|3012|238|6|3328|0|F913F072A5C302FBF4CC|F913F072A5C302FBF2F5|F913F072A5C302FBF1B9|");
            InjectRecord("--y122136|20|1|49|5202-|215168988|3005|97|2|3329|7|9204|7103|Sam2 Porter2|1000||3327|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FBF4CC|F913F072A5C302FBF2F5||");
            InjectRecord("--y122136|21|1|49|7103-|215317772|3005|97|2|3327|7|9204|5202|Samuel4 Porter4|||3329|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FBF4CC|F913F072A5C302FBF1B9||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mHDExtn.GetOverridingState());
            // The closing block leaves mOtherExtn and mHDExtn Available.
            InjectRecord("31J1221485202          002");
            InjectRecord("32J1221487103          002");
            InjectRecord("--y122147|22|1|49|5202-|215168988|3001|10|6|3329|0|F913F072A5C302FBF4CC|||");
            InjectRecord("--y122147|23|1|49|7103-|215317772|3001|5|6|3327|0|F913F072A5C302FBF4CC|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mHDExtn.GetOverridingState());
        }

        /// <summary>
        /// Two members of extns ring for the same call. extns[0] takes it and extns[1] returns to
        /// Available. Later extns[1] receives the blind transfer and moves from Acquired to Ringing
        /// to ACD, and it ends Available.
        /// </summary>
        [Test]
        public void RingGroupCallBlindTransferredToSecondRingGroupExtension()
        {
            InjectRecord("92R11200020151126");
            // This block has six records, two more than the single-target tests. Both extns[0] and
            // extns[1] must report Ringing after it and the next short-form record.
            InjectRecord("--y123527|25|1|50|7103-|215317772|3008|158|7|3351|F913F072A5C302FC35C2|||");
            InjectRecord("--y123528|26|1|49|1002-|215131084|3010|197|10|3352|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FC35C2|||7|9204|1000||1000||0|");
            InjectRecord("--y123528|27|1|49|1001-|215145452|3010|197|10|3352|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FC35C2|||7|9204|1000||1000||0|");
            InjectRecord("--y123528|28|1|49|1000-|214804884|3032|541|10|3352|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|1002|Samuel Porter|||0|F913F072A5C302FC35C2|||");
            InjectRecord("--y123528|29|1|49|1000-|214804884|3032|541|10|3352|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FC35C2|||");
            InjectRecord("--y123528|30|1|49|7103-|215317772|3003|32|1|3351|7|9204|1000||1000||3352|7|9204|||1000||0|F913F072A5C302FC35C2|||");
            InjectRecord("57I1235317103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());
            // After these four records extns[0] is ACD while extns[1] is Available. Only one of
            // the two ringing devices keeps the call.
            InjectRecord("--y123531|31|1|49|1000-|214804884|3032|545|6|3352|7|9204|7103|Sam2 Porter2|||3351|7|9204|1001|Samuel1 Porter1|||3352|F913F072A5C302FC35C2|||");
            InjectRecord("--y123531|32|1|49|1001-|215145452|3005|78|2|3352|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FC35C2|||");
            InjectRecord("--y123531|33|1|49|1002-|215131084|3001|5|6|3352|0|F913F072A5C302FC35C2|||");
            InjectRecord("--y123531|34|1|49|7103-|215317772|3005|73|2|3351|7|9204|1001|Samuel1 Porter1|1000||3352|7|9204|1001|Samuel1 Porter1|1000||3352|F913F072A5C302FC35C2|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            // After this pair mOtherExtn is on OutboundHold and extns[0] Dialing. extns[1] is not
            // checked at this point.
            InjectRecord("--y123546|35|1|50|7103-|215317772|3007|133|5|3351|F913F072A5C302FC35C2|||");
            InjectRecord("--y123546|36|1|50|1001-|215145452|3008|150|7|3352|F913F072A5C302FC373A|F913F072A5C302FC35C2||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // After this pair extns[1] reports Acquired, the same state mAgent and mHDExtn reached
            // at this step in the earlier tests.
            InjectRecord("--y123549|37|1|49|1002-|215131084|3010|197|10|3353|7|9204|1001|Samuel1 Porter1|1002||3352|7|9204|||1002||0|7|9204|||||0|1002|F913F072A5C302FC373A|||7|9204|||1002||0|");
            InjectRecord("--y123549|38|1|49|1001-|215145452|3003|32|1|3352|7|9204|1002|Samuel Porter|1002||3353|7|9204|||1002||0|F913F072A5C302FC373A|F913F072A5C302FC35C2||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, extns[1].GetOverridingState());
            // After this block extns[0] is Available and extns[1] Ringing, matching the
            // Acquired-then-Ringing path mHDExtn took in the blind ACD-enabled test.
            InjectRecord("--y123550|39|1|49|7103-|215317772|3003|56|1|3351|7|9204|1002|Samuel Porter|1000||3353|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FC378E|F913F072A5C302FC35C2||");
            InjectRecord("--y123550|40|1|49|1002-|215131084|3010|217|10|3353|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|1001|Samuel1 Porter1|1000||0|7|9204|||||0|1000|F913F072A5C302FC378E|F913F072A5C302FC373A||7|9204|1001|Samuel1 Porter1|1000||0|");
            InjectRecord("--y123550|41|1|50|1001-|215145452|3012|238|6|3352|0|F913F072A5C302FC378E|F913F072A5C302FC35C2|F913F072A5C302FC373A|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());
            // These two records move extns[1] from Ringing to ACD while mOtherExtn stays Outbound.
            InjectRecord("--y123554|42|1|49|1002-|215131084|3005|78|2|3353|7|9204|7103|Sam2 Porter2|1000||3351|7|9204|1002|Samuel Porter|1000||0|F913F072A5C302FC378E|||");
            InjectRecord("--y123554|43|1|49|7103-|215317772|3005|73|2|3351|7|9204|1002|Samuel Porter|1000||3353|7|9204|1002|Samuel Porter|1000||3353|F913F072A5C302FC378E|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[1].GetOverridingState());
            // This closing block has only one short-form record, against two in the earlier tests.
            // mOtherExtn and extns[1] are still expected to reach Available after the two
            // pipe-separated records.
            InjectRecord("00J1236147103          002");
            InjectRecord("--y123613|44|1|49|1002-|215131084|3001|10|6|3353|0|F913F072A5C302FC378E|||");
            InjectRecord("--y123613|45|1|49|7103-|215317772|3001|5|6|3351|0|F913F072A5C302FC378E|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
        }

        /// <summary>
        /// The two-device ring as in the previous test, followed by a consult with extns[1] and a
        /// swap. extns[1] moves from Acquired to NonACD to NonACDHold, then to ACD when extns[0]
        /// leaves. It ends Available.
        /// </summary>
        [Test]
        public void RingGroupCallConsultSecondRingGroupExtnSwappedThenTransferred()
        {
            InjectRecord("92R11200020151126");
            // The same six-record ring block as the blind second-extension test, with both extns
            // members expected to ring.
            InjectRecord("--y123635|46|1|50|7103-|215317772|3008|158|7|3354|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123635|47|1|49|1002-|215131084|3010|197|10|3355|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FC3B0E|||7|9204|1000||1000||0|");
            InjectRecord("--y123635|48|1|49|1001-|215145452|3010|197|10|3355|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|||1000||0|7|9204|||||0|1000|F913F072A5C302FC3B0E|||7|9204|1000||1000||0|");
            InjectRecord("--y123635|49|1|49|1000-|214804884|3032|541|10|3355|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|1002|Samuel Porter|||0|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123635|50|1|49|1000-|214804884|3032|541|10|3355|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123635|51|1|49|7103-|215317772|3003|32|1|3354|7|9204|1000||1000||3355|7|9204|||1000||0|F913F072A5C302FC3B0E|||");
            InjectRecord("27I1236397103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());
            // extns[0] becomes ACD and extns[1] returns to Available. This is the same split as in
            // the blind second-extension test.
            InjectRecord("--y123639|52|1|49|1000-|214804884|3032|545|6|3355|7|9204|7103|Sam2 Porter2|||3354|7|9204|1001|Samuel1 Porter1|||3355|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123639|53|1|49|1001-|215145452|3005|78|2|3355|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123639|54|1|49|1002-|215131084|3001|5|6|3355|0|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123639|55|1|49|7103-|215317772|3005|73|2|3354|7|9204|1001|Samuel1 Porter1|1000||3355|7|9204|1001|Samuel1 Porter1|1000||3355|F913F072A5C302FC3B0E|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            InjectRecord("--y123645|56|1|50|7103-|215317772|3007|133|5|3354|F913F072A5C302FC3B0E|||");
            InjectRecord("--y123645|57|1|50|1001-|215145452|3008|150|7|3355|F913F072A5C302FC3BD0|F913F072A5C302FC3B0E||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            // After this pair extns[1] is Acquired, with extns[0] Dialing and mOtherExtn on
            // OutboundHold.
            InjectRecord("--y123647|58|1|49|1002-|215131084|3010|197|10|3356|7|9204|1001|Samuel1 Porter1|1002||3355|7|9204|||1002||0|7|9204|||||0|1002|F913F072A5C302FC3BD0|||7|9204|||1002||0|");
            InjectRecord("--y123647|59|1|49|1001-|215145452|3003|32|1|3355|7|9204|1002|Samuel Porter|1002||3356|7|9204|||1002||0|F913F072A5C302FC3BD0|F913F072A5C302FC3B0E||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, extns[1].GetOverridingState());
            // This pair moves extns[1] to NonACD while extns[0] is still Dialing.
            InjectRecord("--y123649|60|1|49|1002-|215131084|3005|78|2|3356|7|9204|1001|Samuel1 Porter1|1002||3355|7|9204|1002|Samuel Porter|1002||0|F913F072A5C302FC3BD0|||");
            InjectRecord("--y123649|61|1|49|1001-|215145452|3005|73|2|3355|7|9204|1002|Samuel Porter|1002||3356|7|9204|1002|Samuel Porter|1002||3356|F913F072A5C302FC3BD0|F913F072A5C302FC3B0E||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extns[1].GetOverridingState());
            // The swap: mOtherExtn back to Outbound, extns[0] to ACD, extns[1] to NonACDHold.
            InjectRecord("--y123659|62|1|50|1002-|215131084|3007|133|5|3356|F913F072A5C302FC3BD0|||");
            InjectRecord("--y123659|63|1|49|1001-|215145452|3011|226|2|3355|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|||||0|F913F072A5C302FC3B0E|F913F072A5C302FC3BD0||");
            InjectRecord("--y123659|64|1|49|7103-|215317772|3011|229|2|3354|7|9204|1001|Samuel1 Porter1|1002||3355|7|9204|||||0|F913F072A5C302FC3B0E|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, extns[1].GetOverridingState());
            // After these three records extns[0] is Available and extns[1] ACD. This is the same
            // NonACDHold-to-ACD step mHDExtn made in the matching test.
            InjectRecord("--y123706|65|1|50|1001-|215145452|3012|238|6|3355|0|F913F072A5C302FC3D75|F913F072A5C302FC3BD0|F913F072A5C302FC3B0E|");
            InjectRecord("--y123706|66|1|49|1002-|215131084|3005|97|2|3356|7|9204|7103|Sam2 Porter2|1000||3354|7|9204|1001|Samuel1 Porter1|1000||0|F913F072A5C302FC3D75|F913F072A5C302FC3BD0||");
            InjectRecord("--y123706|67|1|49|7103-|215317772|3005|97|2|3354|7|9204|1002|Samuel Porter|||3356|7|9204|1001|Samuel1 Porter1|||0|F913F072A5C302FC3D75|F913F072A5C302FC3B0E||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, extns[1].GetOverridingState());
            // As in the blind second-extension test, the closing block has one short-form record
            // before the two pipe-separated ones.
            InjectRecord("62J1237137103          002");
            InjectRecord("--y123713|68|1|49|1002-|215131084|3001|10|6|3356|0|F913F072A5C302FC3D75|||");
            InjectRecord("--y123713|69|1|49|7103-|215317772|3001|5|6|3354|0|F913F072A5C302FC3D75|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
        }

        /// <summary>
        /// Both mAgent and mAgent2 are logged in, with ringing calculation on. mAgent is the one
        /// who rings, takes the call as ACD and then goes Dialing. After the transfer block mAgent
        /// is ACCWorkTimed and mAgent2 still Available. Only a later block puts mAgent2 into ACD.
        /// </summary>
        [Test]
        public void PathCallAnsweredBlindTransferredToAnotherAgent()
        {
            // Must run before the first record, so that ringing is calculated for every record in
            // this test.
            AdditionalSetup();
            // Each Path test opens with this same record, in place of the one the RingGroup tests
            // use.
            InjectRecord("33R12480020151126");
            // This block logs in the second agent first and mAgent after it. Both LoggedIn checks
            // come only after the whole block.
            InjectRecord("83A1249137104   2004   00");
            InjectRecord("--y124913|70|2|49|7104-|215168988|3019|1300|13|2004|7104|1|");
            InjectRecord("--y124913|71|2|49|2004-|214969540|3019|1300|13|2004|7104|1|");
            InjectRecord("--y124913|73|1|50|7104-|215168988|3017|278|11|0|");
            InjectRecord("--y124913|74|1|50|2004-|214969540|3015|270|6|0|");
            InjectRecord("98A1249265202   2003   00");
            // This record is injected twice in a row, as is the pair two lines down. The LoggedIn
            // checks are taken after both copies, so the duplicates must not undo the login.
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            Assert.IsTrue(mAgent2.LoggedIn);
            // These four records put mOtherExtn in Outbound and mAgent in Ringing. A short-form
            // record sits between the second and the third.
            InjectRecord("--y125023|81|1|50|7103-|215317772|3008|158|7|3357|F913F072A5C302FC7BC1|||");
            InjectRecord("--y125024|83|1|49|7103-|215317772|3003|32|1|3357|10|9203|9000|Sam Hot Queue|9000||3358|11209|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC7BC1|||");
            InjectRecord("58T125025P900   2003   00");
            InjectRecord("--y125024|84|1|49|5202-|215314180|3010|385|10|3362|10|9203|7103|Sam2 Porter2|570||3361|11212|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC7BC1|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // After this block mAgent is ACD and mOtherExtn Outbound. Two short-form records come
            // before the last pipe-separated record.
            InjectRecord("62S125027P900   2003   00");
            InjectRecord("--y125027|86|1|49|5202-|215314180|3005|78|2|3362|10|9203|7103|Sam2 Porter2|570||3361|11212|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC7BC1|||");
            InjectRecord("63I1250277103          00");
            InjectRecord("--y125027|87|1|49|7103-|215317772|3005|73|2|3357|10|9203|5202|Sam Hot Queue|9000||3358|11209|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3358|11209|Sam Hot Queue|1|F913F072A5C302FC7BC1|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // After these three records mAgent is Dialing and mOtherExtn on OutboundHold. This is
            // the same pair of states as the Dialing step in the RingGroup tests.
            InjectRecord("87N1250505202   2003   00");
            InjectRecord("--y125050|88|1|50|5202-|215314180|3008|150|7|3362|F913F072A5C302FC7DD3|F913F072A5C302FC7BC1||");
            InjectRecord("--y125050|89|1|50|7103-|215317772|3007|133|5|3357|F913F072A5C302FC7BC1|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // mAgent2 is checked here and is still Available, not Acquired. So the Path blind case
            // differs from the RingGroup blind cases at this step.
            InjectRecord("--y125052|90|1|49|2004-|214969540|3010|197|10|3364|7|9204|5202||2004||3362|7|9204|||2004||0|7|9204|||||0|2004|F913F072A5C302FC7DD3|||7|9204|||2004||0|");
            InjectRecord("--y125052|91|1|49|5202-|215314180|3003|32|1|3362|7|9204|2004|Ravi Mendes|2004||3364|7|9204|||2004||0|F913F072A5C302FC7DD3|F913F072A5C302FC7BC1||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
            // This eight-record block ends the transfer on mAgent's side. Afterwards mAgent is
            // ACCWorkTimed, mOtherExtn Outbound and mAgent2 still Available.
            InjectRecord("91L1250535202   2003   00");
            InjectRecord("--y125053|92|1|49|2004-|214969540|3010|217|10|3364|10|9203|7103|Sam2 Porter2|570||3361|11212|Sam2 Porter2|1|7|9204|5202||570||0|7|9204|||||0|570|F913F072A5C302FC7E12|F913F072A5C302FC7DD3||7|9204|5202||570||0|");
            InjectRecord("--y125053|93|1|50|5202-|215314180|3012|238|6|3362|1|F913F072A5C302FC7E12|F913F072A5C302FC7BC1|F913F072A5C302FC7DD3|");
            InjectRecord("--y125053|94|1|50|7103-|215317772|3025|537|1|3357|10|9203|2004|R.Mendes|||3358|11209|R.Mendes|1|F913F072A5C302FC7E12|F913F072A5C302FC7BC1||");
            InjectRecord("--y125053|95|1|49|7103-|215317772|3040|613|2|3357|10|9203|2004|R.Mendes|||3358|11209|R.Mendes|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125053|96|1|49|7103-|215317772|3003|56|1|3357|10|9203|2004|R.Mendes|9000||3358|11209|R.Mendes|1|10|9203|5202|Sam Hot Queue|9000||3358|11209|Sam Hot Queue|1|F913F072A5C302FC7E12|F913F072A5C302FC7BC1||");
            InjectRecord("--y125053|97|1|50|7103-|215317772|3025|473|1|3357|10|9203|2004|R.Mendes|||3358|11209|R.Mendes|1|F913F072A5C302FC7E12|||");
            InjectRecord("--y125053|98|1|49|7103-|215317772|3003|32|1|3357|10|9203|2004|R.Mendes|9000||3358|11209|R.Mendes|1|7|9204|||9000||0|F913F072A5C302FC7E12|||");
            // ACCWorkTimed appears only in the Path tests. It is checked on mAgent right after the
            // transfer block.
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
            // These three records move mAgent2 from Available to ACD while mOtherExtn stays
            // Outbound.
            InjectRecord("96G1250572004   2004   00");
            InjectRecord("--y125056|99|1|49|2004-|214969540|3005|78|2|3364|10|9203|7103|Sam2 Porter2|570||3361|11212|Sam2 Porter2|1|7|9204|2004|Ravi Mendes|570||0|F913F072A5C302FC7E12|||");
            InjectRecord("--y125056|01|1|49|7103-|215317772|3005|73|2|3357|10|9203|2004|R.Mendes|9000||3358|11209|R.Mendes|1|10|9203|2004|R.Mendes|9000||3358|11209|R.Mendes|1|F913F072A5C302FC7E12|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent2.GetOverridingState());
            // The closing block mixes short-form and pipe-separated records for all three parties.
            // mAgent, mOtherExtn and mAgent2 are checked for Available only after the last one.
            InjectRecord("09M1251095202   2003   00");
            InjectRecord("--y125109|02|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("18L1251182004   2004   00");
            InjectRecord("--y125117|03|1|49|2004-|214969540|3001|10|6|3364|1|F913F072A5C302FC7E12|||");
            InjectRecord("19J1251187103          002");
            InjectRecord("--y125117|04|1|49|7103-|215317772|3001|5|6|3357|0|F913F072A5C302FC7E12|||");
            InjectRecord("22M1251202004   2004   00");
            InjectRecord("--y125119|05|1|50|2004-|214969540|3018|322|6|0|");
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
        }

        /// <summary>
        /// Like the blind Path case, but mAgent2 goes from Available to NonACD while mAgent is
        /// still Dialing. After the transfer block mAgent2 switches to ACD, at the same point
        /// mAgent becomes ACCWorkTimed.
        /// </summary>
        [Test]
        public void PathCallAnsweredSupervisedTransferToAnotherAgent()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            InjectRecord("83A1249137104   2004   00");
            InjectRecord("--y124913|70|2|49|7104-|215168988|3019|1300|13|2004|7104|1|");
            InjectRecord("--y124913|71|2|49|2004-|214969540|3019|1300|13|2004|7104|1|");
            InjectRecord("--y124913|73|1|50|7104-|215168988|3017|278|11|0|");
            InjectRecord("--y124913|74|1|50|2004-|214969540|3015|270|6|0|");
            // Two extra records, again injected twice, come after the first login here. The blind
            // Path case has no such records. Both agents must still pass the LoggedIn checks.
            InjectRecord("--y124913|75|2|52|2004-|214969540|3033|5|13|2|830|270||2|");
            InjectRecord("--y124913|76|2|52|2004-|214969540|3033|5|13|2|830|270||2|");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            Assert.IsTrue(mAgent2.LoggedIn);
            // The same four-record pattern as the blind Path case brings mAgent to Ringing with
            // mOtherExtn Outbound.
            InjectRecord("--y125153|06|1|50|7103-|215317772|3008|158|7|3365|F913F072A5C302FC82C0|||");
            InjectRecord("--y125154|08|1|49|7103-|215317772|3003|32|1|3365|10|9203|9000|Sam Hot Queue|9000||3366|11213|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC82C0|||");
            InjectRecord("58T125155P900   2003   00");
            InjectRecord("--y125154|09|1|49|5202-|215314180|3010|385|10|3370|10|9203|7103|Sam2 Porter2|570||3369|11216|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC82C0|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // After this block mAgent is ACD and mOtherExtn Outbound.
            InjectRecord("61S125157P900   2003   00");
            InjectRecord("--y125156|11|1|49|5202-|215314180|3005|78|2|3370|10|9203|7103|Sam2 Porter2|570||3369|11216|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC82C0|||");
            InjectRecord("63I1251577103          00");
            InjectRecord("--y125157|12|1|49|7103-|215317772|3005|73|2|3365|10|9203|5202|Sam Hot Queue|9000||3366|11213|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3366|11213|Sam Hot Queue|1|F913F072A5C302FC82C0|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // These three records put mAgent in Dialing and mOtherExtn on OutboundHold.
            InjectRecord("69N1252035202   2003   00");
            InjectRecord("--y125201|13|1|50|5202-|215314180|3008|150|7|3370|F913F072A5C302FC837E|F913F072A5C302FC82C0||");
            InjectRecord("--y125201|14|1|50|7103-|215317772|3007|133|5|3365|F913F072A5C302FC82C0|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // mAgent2 is still Available after this pair, not Acquired, the same as in the blind
            // Path case.
            InjectRecord("--y125204|15|1|49|2004-|214969540|3010|197|10|3372|7|9204|5202||2004||3370|7|9204|||2004||0|7|9204|||||0|2004|F913F072A5C302FC837E|||7|9204|||2004||0|");
            InjectRecord("--y125204|16|1|49|5202-|215314180|3003|32|1|3370|7|9204|2004|Ravi Mendes|2004||3372|7|9204|||2004||0|F913F072A5C302FC837E|F913F072A5C302FC82C0||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
            // This block moves mAgent2 to NonACD while mAgent is still Dialing and mOtherExtn on
            // OutboundHold.
            InjectRecord("74H1252072004   2004   00");
            InjectRecord("--y125206|17|1|49|2004-|214969540|3005|78|2|3372|7|9204|5202||2004||3370|7|9204|2004|Ravi Mendes|2004||0|F913F072A5C302FC837E|||");
            InjectRecord("--y125206|18|1|49|5202-|215314180|3005|73|2|3370|7|9204|2004|Ravi Mendes|2004||3372|7|9204|2004|Ravi Mendes|2004||3372|F913F072A5C302FC837E|F913F072A5C302FC82C0||");
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent2.GetOverridingState());
            // After these ten records mAgent is ACCWorkTimed, mOtherExtn Outbound and mAgent2 ACD.
            // mAgent2 goes from NonACD to ACD within this one block.
            InjectRecord("82G1252132004   2004   00");
            InjectRecord("83L1252135202   2003   00");
            InjectRecord("--y125213|19|1|50|5202-|215314180|3012|238|6|3370|1|F913F072A5C302FC8452|F913F072A5C302FC82C0|F913F072A5C302FC837E|");
            InjectRecord("--y125213|20|1|49|2004-|214969540|3005|97|2|3372|10|9203|7103|Sam2 Porter2|570||3369|11216|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC8452|F913F072A5C302FC837E||");
            InjectRecord("--y125213|21|1|50|7103-|215317772|3025|537|2|3365|10|9203|2004|R.Mendes|||3366|11213|R.Mendes|1|F913F072A5C302FC8452|F913F072A5C302FC82C0||");
            InjectRecord("--y125213|22|1|49|7103-|215317772|3005|97|2|3365|10|9203|2004|R.Mendes|||3366|11213|R.Mendes|1|10|9203|5202|Sam Hot Queue|||3366|11213|Sam Hot Queue|1|F913F072A5C302FC8452|F913F072A5C302FC82C0||");
            InjectRecord("--y125213|23|1|50|7103-|215317772|3025|473|2|3365|10|9203|2004|R.Mendes|||3366|11213|R.Mendes|1|F913F072A5C302FC8452|||");
            InjectRecord("--y125213|24|1|49|7103-|215317772|3040|613|2|3365|10|9203|2004|R.Mendes|||3366|11213|R.Mendes|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125213|25|1|50|2004-|214969540|3025|473|2|3372|10|9203|7103|Sam2 Porter2|570||3369|11216|Sam2 Porter2|1|F913F072A5C302FC8452|||");
            InjectRecord("--y125213|26|1|49|2004-|214969540|3040|613|2|3372|10|9203|7103|Sam2 Porter2|570||3369|11216|Sam2 Porter2|1|7|9204|2004|Ravi Mendes|||0|");
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent2.GetOverridingState());
            // The closing records leave mOtherExtn and mAgent2 Available. Unlike the blind Path
            // case, mAgent is not checked at the end of this test.
            InjectRecord("88M1252185202   2003   00");
            InjectRecord("--y125217|27|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("92L1252202004   2004   00");
            InjectRecord("--y125220|28|1|49|2004-|214969540|3001|10|6|3372|1|F913F072A5C302FC8452|||");
            InjectRecord("93J1252207103          002");
            InjectRecord("--y125220|29|1|49|7103-|215317772|3001|5|6|3365|0|F913F072A5C302FC8452|||");
            InjectRecord("95M1252222004   2004   00");
            InjectRecord("--y125220|30|1|50|2004-|214969540|3018|322|6|0|");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
        }

        /// <summary>
        /// Consult and swap between mAgent and mAgent2. mAgent2 goes from Available to NonACD to
        /// NonACDHold while mAgent is back in ACD. After the transfer block mAgent2 is ACD and
        /// mAgent ACCWorkTimed.
        /// </summary>
        [Test]
        public void PathCallAnsweredConsultOtherAgentSwappedThenTransferred()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            // The same login block as the supervised Path case, duplicate records included. Both
            // LoggedIn checks depend on all of it.
            InjectRecord("83A1249137104   2004   00");
            InjectRecord("--y124913|70|2|49|7104-|215168988|3019|1300|13|2004|7104|1|");
            InjectRecord("--y124913|71|2|49|2004-|214969540|3019|1300|13|2004|7104|1|");
            InjectRecord("--y124913|73|1|50|7104-|215168988|3017|278|11|0|");
            InjectRecord("--y124913|74|1|50|2004-|214969540|3015|270|6|0|");
            InjectRecord("--y124913|75|2|52|2004-|214969540|3033|5|13|2|830|270||2|");
            InjectRecord("--y124913|76|2|52|2004-|214969540|3033|5|13|2|830|270||2|");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            Assert.IsTrue(mAgent2.LoggedIn);
            // mAgent reaches Ringing with mOtherExtn Outbound.
            InjectRecord("--y125241|31|1|50|7103-|215317772|3008|158|7|3373|F913F072A5C302FC868B|||");
            InjectRecord("--y125242|33|1|49|7103-|215317772|3003|32|1|3373|10|9203|9000|Sam Hot Queue|9000||3374|11217|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC868B|||");
            InjectRecord("18T125243P900   2003   00");
            InjectRecord("--y125243|34|1|49|5202-|215314180|3010|385|10|3378|10|9203|7103|Sam2 Porter2|570||3377|11220|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC868B|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // mAgent moves to ACD.
            InjectRecord("21S125246P900   2003   00");
            InjectRecord("--y125245|36|1|49|5202-|215314180|3005|78|2|3378|10|9203|7103|Sam2 Porter2|570||3377|11220|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC868B|||");
            InjectRecord("22I1252467103          00");
            InjectRecord("--y125245|37|1|49|7103-|215317772|3005|73|2|3373|10|9203|5202|Sam Hot Queue|9000||3374|11217|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3374|11217|Sam Hot Queue|1|F913F072A5C302FC868B|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherExtn to OutboundHold.
            InjectRecord("27N1252495202   2003   00");
            InjectRecord("--y125249|38|1|50|5202-|215314180|3008|150|7|3378|F913F072A5C302FC8720|F913F072A5C302FC868B||");
            InjectRecord("--y125249|39|1|50|7103-|215317772|3007|133|5|3373|F913F072A5C302FC868B|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // mAgent2 is still Available after this pair.
            InjectRecord("--y125251|40|1|49|2004-|214969540|3010|197|10|3380|7|9204|5202||2004||3378|7|9204|||2004||0|7|9204|||||0|2004|F913F072A5C302FC8720|||7|9204|||2004||0|");
            InjectRecord("--y125251|41|1|49|5202-|215314180|3003|32|1|3378|7|9204|2004|Ravi Mendes|2004||3380|7|9204|||2004||0|F913F072A5C302FC8720|F913F072A5C302FC868B||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
            // mAgent2 becomes NonACD while mAgent is still Dialing.
            InjectRecord("31H1252532004   2004   00");
            InjectRecord("--y125251|42|1|49|2004-|214969540|3005|78|2|3380|7|9204|5202||2004||3378|7|9204|2004|Ravi Mendes|2004||0|F913F072A5C302FC8720|||");
            InjectRecord("--y125251|43|1|49|5202-|215314180|3005|73|2|3378|7|9204|2004|Ravi Mendes|2004||3380|7|9204|2004|Ravi Mendes|2004||3380|F913F072A5C302FC8720|F913F072A5C302FC868B||");
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mAgent2.GetOverridingState());
            // The swap: mAgent goes from Dialing back to ACD, mOtherExtn to Outbound, and mAgent2
            // to NonACDHold.
            InjectRecord("--y125257|44|1|50|2004-|214969540|3007|133|5|3380|F913F072A5C302FC8720|||");
            InjectRecord("--y125257|45|1|49|5202-|215314180|3011|226|2|3378|10|9203|7103|Sam2 Porter2|570||3377|11220|Sam2 Porter2|1|7|9204|||||0|F913F072A5C302FC868B|F913F072A5C302FC8720||");
            InjectRecord("--y125257|46|1|49|7103-|215317772|3011|229|2|3373|10|9203|5202|Sam Hot Queue|||3374|11217|Sam Hot Queue|1|7|9204|||||0|F913F072A5C302FC868B|||");
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, mAgent2.GetOverridingState());
            // After this block mAgent is ACCWorkTimed, mOtherExtn Outbound and mAgent2 ACD.
            // mAgent2 goes from NonACDHold to ACD within the block.
            InjectRecord("45L1253045202   2003   00");
            InjectRecord("--y125304|47|1|50|5202-|215314180|3012|238|6|3378|1|F913F072A5C302FC8848|F913F072A5C302FC8720|F913F072A5C302FC868B|");
            InjectRecord("--y125304|48|1|49|2004-|214969540|3005|97|2|3380|10|9203|7103|Sam2 Porter2|570||3377|11220|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC8848|F913F072A5C302FC8720||");
            InjectRecord("--y125304|49|1|50|7103-|215317772|3025|537|2|3373|10|9203|2004|R.Mendes|||3374|11217|R.Mendes|1|F913F072A5C302FC8848|F913F072A5C302FC868B||");
            InjectRecord("--y125304|50|1|49|7103-|215317772|3005|97|2|3373|10|9203|2004|R.Mendes|||3374|11217|R.Mendes|1|10|9203|5202|Sam Hot Queue|||3374|11217|Sam Hot Queue|1|F913F072A5C302FC8848|F913F072A5C302FC868B||");
            InjectRecord("--y125304|51|1|50|7103-|215317772|3025|473|2|3373|10|9203|2004|R.Mendes|||3374|11217|R.Mendes|1|F913F072A5C302FC8848|||");
            InjectRecord("--y125304|52|1|49|7103-|215317772|3040|613|2|3373|10|9203|2004|R.Mendes|||3374|11217|R.Mendes|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125304|53|1|50|2004-|214969540|3025|473|2|3380|10|9203|7103|Sam2 Porter2|570||3377|11220|Sam2 Porter2|1|F913F072A5C302FC8848|||");
            InjectRecord("--y125304|54|1|49|2004-|214969540|3040|613|2|3380|10|9203|7103|Sam2 Porter2|570||3377|11220|Sam2 Porter2|1|7|9204|2004|Ravi Mendes|||0|");
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent2.GetOverridingState());
            // The closing records for all three parties. Each of them is expected to be Available
            // at the end.
            InjectRecord("50M1253085202   2003   00");
            InjectRecord("--y125308|55|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("52L1253102004   2004   00");
            InjectRecord("--y125309|56|1|49|2004-|214969540|3001|10|6|3380|1|F913F072A5C302FC8848|||");
            InjectRecord("54J1253107103          002");
            InjectRecord("--y125310|57|1|49|7103-|215317772|3001|5|6|3373|0|F913F072A5C302FC8848|||");
            InjectRecord("55M1253112004   2004   00");
            InjectRecord("--y125310|58|1|50|2004-|214969540|3018|322|6|0|");
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent2.GetOverridingState());
        }

        /// <summary>
        /// Only mAgent logs in here. The transfer target is extns[0]: Acquired after the consult
        /// records, then NonACD after the transfer block, while mAgent becomes ACCWorkTimed. In the
        /// RingGroup tests a transferred member reached ACD at this point.
        /// </summary>
        [Test]
        public void PathCallAnsweredBlindTransferToRingGroupExtn()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            // Only the mAgent part of the Path login block is used here, duplicate records
            // included.
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            // mAgent reaches Ringing with mOtherExtn Outbound.
            InjectRecord("--y125341|64|1|50|7103-|215317772|3008|158|7|3381|F913F072A5C302FC8B2F|||");
            InjectRecord("--y125342|66|1|49|7103-|215317772|3003|32|1|3381|10|9203|9000|Sam Hot Queue|9000||3382|11221|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC8B2F|||");
            InjectRecord("91T125343P900   2003   00");
            InjectRecord("--y125342|67|1|49|5202-|215314180|3010|385|10|3386|10|9203|7103|Sam2 Porter2|570||3385|11224|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC8B2F|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // After this block mAgent is ACD.
            InjectRecord("95S125345P900   2003   00");
            InjectRecord("--y125344|69|1|49|5202-|215314180|3005|78|2|3386|10|9203|7103|Sam2 Porter2|570||3385|11224|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC8B2F|||");
            InjectRecord("96I1253457103          00");
            InjectRecord("--y125344|70|1|49|7103-|215317772|3005|73|2|3381|10|9203|5202|Sam Hot Queue|9000||3382|11221|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3382|11221|Sam Hot Queue|1|F913F072A5C302FC8B2F|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherExtn to OutboundHold.
            InjectRecord("08N1253565202   2003   00");
            InjectRecord("--y125356|71|1|50|5202-|215314180|3008|150|7|3386|F913F072A5C302FC8C58|F913F072A5C302FC8B2F||");
            InjectRecord("--y125356|72|1|50|7103-|215317772|3007|133|5|3381|F913F072A5C302FC8B2F|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // After this pair extns[0] reports Acquired. In the Path agent cases mAgent2 stayed
            // Available at this step.
            InjectRecord("--y125359|73|1|49|1001-|215145452|3010|197|10|3388|7|9204|5202||1001||3386|7|9204|||1001||0|7|9204|||||0|1001|F913F072A5C302FC8C58|||7|9204|||1001||0|");
            InjectRecord("--y125359|74|1|49|5202-|215314180|3003|32|1|3386|7|9204|1001|Samuel1 Porter1|1001||3388|7|9204|||1001||0|F913F072A5C302FC8C58|F913F072A5C302FC8B2F||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, extns[0].GetOverridingState());
            // This twelve-record block completes the transfer. Afterwards mOtherExtn is Outbound,
            // mAgent ACCWorkTimed and extns[0] NonACD, not ACD.
            InjectRecord("13L1254005202   2003   00");
            InjectRecord("--y125400|75|1|49|1001-|215145452|3010|217|10|3388|10|9203|7103|Sam2 Porter2|570||3385|11224|Sam2 Porter2|1|7|9204|5202||570||0|7|9204|||||0|570|F913F072A5C302FC8CA9|F913F072A5C302FC8C58||7|9204|5202||570||0|");
            InjectRecord("--y125400|76|1|50|5202-|215314180|3012|238|6|3386|1|F913F072A5C302FC8CA9|F913F072A5C302FC8B2F|F913F072A5C302FC8C58|");
            InjectRecord("--y125400|77|1|50|7103-|215317772|3025|537|1|3381|10|9203|1001|S.Porter1|||3382|11221|S.Porter1|1|F913F072A5C302FC8CA9|F913F072A5C302FC8B2F||");
            InjectRecord("--y125400|78|1|49|7103-|215317772|3040|613|2|3381|10|9203|1001|S.Porter1|||3382|11221|S.Porter1|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125400|79|1|49|7103-|215317772|3003|56|1|3381|10|9203|1001|S.Porter1|9000||3382|11221|S.Porter1|1|10|9203|5202|Sam Hot Queue|9000||3382|11221|Sam Hot Queue|1|F913F072A5C302FC8CA9|F913F072A5C302FC8B2F||");
            InjectRecord("--y125400|80|1|50|7103-|215317772|3025|473|1|3381|10|9203|1001|S.Porter1|||3382|11221|S.Porter1|1|F913F072A5C302FC8CA9|||");
            InjectRecord("--y125400|81|1|49|7103-|215317772|3003|32|1|3381|10|9203|1001|S.Porter1|9000||3382|11221|S.Porter1|1|7|9204|||9000||0|F913F072A5C302FC8CA9|||");
            InjectRecord("--y125403|82|1|49|1001-|215145452|3005|78|2|3388|10|9203|7103|Sam2 Porter2|570||3385|11224|Sam2 Porter2|1|7|9204|1001|Samuel1 Porter1|570||0|F913F072A5C302FC8CA9|||");
            InjectRecord("--y125404|83|1|49|7103-|215317772|3005|73|2|3381|10|9203|1001|S.Porter1|9000||3382|11221|S.Porter1|1|10|9203|1001|S.Porter1|9000||3382|11221|S.Porter1|1|F913F072A5C302FC8CA9|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extns[0].GetOverridingState());
            // After the closing records all three parties are Available. extns[0] leaves NonACD
            // only at this point.
            InjectRecord("28M1254155202   2003   00");
            InjectRecord("--y125414|84|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("--y125416|85|1|49|1001-|215145452|3001|10|6|3388|0|F913F072A5C302FC8CA9|||");
            InjectRecord("31J1254167103          002");
            InjectRecord("--y125416|86|1|49|7103-|215317772|3001|5|6|3381|0|F913F072A5C302FC8CA9|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
        }

        /// <summary>
        /// Supervised transfer to extns[0]. extns[0] goes from Acquired to NonACD while mAgent is
        /// Dialing, and it stays NonACD after the transfer block, when mAgent becomes ACCWorkTimed.
        /// </summary>
        [Test]
        public void PathCallAnsweredSupervisedTransferToRingGroupExtn()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            // mAgent reaches Ringing with mOtherExtn Outbound.
            InjectRecord("--y125432|87|1|50|7103-|215317772|3008|158|7|3389|F913F072A5C302FC8F30|||");
            InjectRecord("--y125433|89|1|49|7103-|215317772|3003|32|1|3389|10|9203|9000|Sam Hot Queue|9000||3390|11225|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC8F30|||");
            InjectRecord("49T125434P900   2003   00");
            InjectRecord("--y125433|90|1|49|5202-|215314180|3010|385|10|3394|10|9203|7103|Sam2 Porter2|570||3393|11228|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC8F30|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // Here the short-form record comes after the ACD-producing records and before the ACD
            // check.
            InjectRecord("52S125435P900   2003   00");
            InjectRecord("--y125435|92|1|49|5202-|215314180|3005|78|2|3394|10|9203|7103|Sam2 Porter2|570||3393|11228|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC8F30|||");
            InjectRecord("--y125435|93|1|49|7103-|215317772|3005|73|2|3389|10|9203|5202|Sam Hot Queue|9000||3390|11225|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3390|11225|Sam Hot Queue|1|F913F072A5C302FC8F30|||");
            InjectRecord("53I1254357103          00");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherExtn to OutboundHold.
            InjectRecord("58N1254405202   2003   00");
            InjectRecord("--y125439|94|1|50|5202-|215314180|3008|150|7|3394|F913F072A5C302FC8FBE|F913F072A5C302FC8F30||");
            InjectRecord("--y125439|95|1|50|7103-|215317772|3007|133|5|3389|F913F072A5C302FC8F30|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // extns[0] reports Acquired after this pair.
            InjectRecord("--y125442|96|1|49|1001-|215145452|3010|197|10|3396|7|9204|5202||1001||3394|7|9204|||1001||0|7|9204|||||0|1001|F913F072A5C302FC8FBE|||7|9204|||1001||0|");
            InjectRecord("--y125442|97|1|49|5202-|215314180|3003|32|1|3394|7|9204|1001|Samuel1 Porter1|1001||3396|7|9204|||1001||0|F913F072A5C302FC8FBE|F913F072A5C302FC8F30||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, extns[0].GetOverridingState());
            // After this pair extns[0] is NonACD while mAgent is still Dialing.
            InjectRecord("--y125445|98|1|49|1001-|215145452|3005|78|2|3396|7|9204|5202||1001||3394|7|9204|1001|Samuel1 Porter1|1001||0|F913F072A5C302FC8FBE|||");
            InjectRecord("--y125445|99|1|49|5202-|215314180|3005|73|2|3394|7|9204|1001|Samuel1 Porter1|1001||3396|7|9204|1001|Samuel1 Porter1|1001||3396|F913F072A5C302FC8FBE|F913F072A5C302FC8F30||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extns[0].GetOverridingState());
            // After the transfer block extns[0] is still NonACD. Unlike mAgent2 in the supervised
            // Path agent case, it does not switch to ACD here.
            InjectRecord("73L1254535202   2003   00");
            InjectRecord("--y125452|01|1|50|5202-|215314180|3012|238|6|3394|1|F913F072A5C302FC90D0|F913F072A5C302FC8F30|F913F072A5C302FC8FBE|");
            InjectRecord("--y125452|02|1|49|1001-|215145452|3005|97|2|3396|10|9203|7103|Sam2 Porter2|570||3393|11228|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC90D0|F913F072A5C302FC8FBE||");
            InjectRecord("--y125452|03|1|50|7103-|215317772|3025|537|2|3389|10|9203|1001|S.Porter1|||3390|11225|S.Porter1|1|F913F072A5C302FC90D0|F913F072A5C302FC8F30||");
            InjectRecord("--y125452|04|1|49|7103-|215317772|3005|97|2|3389|10|9203|1001|S.Porter1|||3390|11225|S.Porter1|1|10|9203|5202|Sam Hot Queue|||3390|11225|Sam Hot Queue|1|F913F072A5C302FC90D0|F913F072A5C302FC8F30||");
            InjectRecord("--y125452|05|1|50|7103-|215317772|3025|473|2|3389|10|9203|1001|S.Porter1|||3390|11225|S.Porter1|1|F913F072A5C302FC90D0|||");
            InjectRecord("--y125452|06|1|49|7103-|215317772|3040|613|2|3389|10|9203|1001|S.Porter1|||3390|11225|S.Porter1|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125452|07|1|50|1001-|215145452|3025|473|2|3396|10|9203|7103|Sam2 Porter2|570||3393|11228|Sam2 Porter2|1|F913F072A5C302FC90D0|||");
            InjectRecord("--y125452|08|1|49|1001-|215145452|3040|613|2|3396|10|9203|7103|Sam2 Porter2|570||3393|11228|Sam2 Porter2|1|7|9204|1001|Samuel1 Porter1|||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extns[0].GetOverridingState());
            // After the closing records mOtherExtn, mAgent and extns[0] all report Available.
            InjectRecord("77M1254575202   2003   00");
            InjectRecord("--y125456|09|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("--y125459|10|1|49|1001-|215145452|3001|10|6|3396|0|F913F072A5C302FC90D0|||");
            InjectRecord("81J1254597103          002");
            InjectRecord("--y125459|11|1|49|7103-|215317772|3001|5|6|3389|0|F913F072A5C302FC90D0|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
        }

        /// <summary>
        /// Consult and swap with extns[0]. extns[0] goes from Acquired to NonACD to NonACDHold
        /// while mAgent is back in ACD. After the transfer block extns[0] is NonACD, where mAgent2
        /// reached ACD in the matching agent test.
        /// </summary>
        [Test]
        public void PathCallAnsweredConsultRingGroupExtnSwappedThenTransferred()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            // mAgent reaches Ringing with mOtherExtn Outbound.
            InjectRecord("--y125514|12|1|50|7103-|215317772|3008|158|7|3397|F913F072A5C302FC9271|||");
            InjectRecord("--y125515|14|1|49|7103-|215317772|3003|32|1|3397|10|9203|9000|Sam Hot Queue|9000||3398|11229|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC9271|||");
            InjectRecord("98T125516P900   2003   00");
            InjectRecord("--y125515|15|1|49|5202-|215314180|3010|385|10|3402|10|9203|7103|Sam2 Porter2|570||3401|11232|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC9271|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // mAgent moves to ACD.
            InjectRecord("03S125519P900   2003   00");
            InjectRecord("--y125519|17|1|49|5202-|215314180|3005|78|2|3402|10|9203|7103|Sam2 Porter2|570||3401|11232|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC9271|||");
            InjectRecord("04I1255197103          00");
            InjectRecord("--y125519|18|1|49|7103-|215317772|3005|73|2|3397|10|9203|5202|Sam Hot Queue|9000||3398|11229|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3398|11229|Sam Hot Queue|1|F913F072A5C302FC9271|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherExtn to OutboundHold.
            InjectRecord("11N1255265202   2003   00");
            InjectRecord("--y125525|19|1|50|5202-|215314180|3008|150|7|3402|F913F072A5C302FC9354|F913F072A5C302FC9271||");
            InjectRecord("--y125525|20|1|50|7103-|215317772|3007|133|5|3397|F913F072A5C302FC9271|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // After this pair extns[0] is Acquired.
            InjectRecord("--y125528|21|1|49|1001-|215145452|3010|197|10|3404|7|9204|5202||1001||3402|7|9204|||1001||0|7|9204|||||0|1001|F913F072A5C302FC9354|||7|9204|||1001||0|");
            InjectRecord("--y125528|22|1|49|5202-|215314180|3003|32|1|3402|7|9204|1001|Samuel1 Porter1|1001||3404|7|9204|||1001||0|F913F072A5C302FC9354|F913F072A5C302FC9271||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Acquired, extns[0].GetOverridingState());
            // After this pair extns[0] is NonACD.
            InjectRecord("--y125530|23|1|49|1001-|215145452|3005|78|2|3404|7|9204|5202||1001||3402|7|9204|1001|Samuel1 Porter1|1001||0|F913F072A5C302FC9354|||");
            InjectRecord("--y125530|24|1|49|5202-|215314180|3005|73|2|3402|7|9204|1001|Samuel1 Porter1|1001||3404|7|9204|1001|Samuel1 Porter1|1001||3404|F913F072A5C302FC9354|F913F072A5C302FC9271||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extns[0].GetOverridingState());
            // The swap: mAgent back to ACD, mOtherExtn Outbound, extns[0] NonACDHold.
            InjectRecord("--y125535|25|1|50|1001-|215145452|3007|133|5|3404|F913F072A5C302FC9354|||");
            InjectRecord("--y125535|26|1|49|5202-|215314180|3011|226|2|3402|10|9203|7103|Sam2 Porter2|570||3401|11232|Sam2 Porter2|1|7|9204|||||0|F913F072A5C302FC9271|F913F072A5C302FC9354||");
            InjectRecord("--y125536|27|1|49|7103-|215317772|3011|229|2|3397|10|9203|5202|Sam Hot Queue|||3398|11229|Sam Hot Queue|1|7|9204|||||0|F913F072A5C302FC9271|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, extns[0].GetOverridingState());
            // After the transfer block mAgent is ACCWorkTimed and extns[0] NonACD. extns[0] goes
            // from NonACDHold back to NonACD, not to ACD.
            InjectRecord("32L1255455202   2003   00");
            InjectRecord("--y125543|28|1|50|5202-|215314180|3012|238|6|3402|1|F913F072A5C302FC94D0|F913F072A5C302FC9354|F913F072A5C302FC9271|");
            InjectRecord("--y125543|29|1|49|1001-|215145452|3005|97|2|3404|10|9203|7103|Sam2 Porter2|570||3401|11232|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC94D0|F913F072A5C302FC9354||");
            InjectRecord("--y125543|30|1|50|7103-|215317772|3025|537|2|3397|10|9203|1001|S.Porter1|||3398|11229|S.Porter1|1|F913F072A5C302FC94D0|F913F072A5C302FC9271||");
            InjectRecord("--y125543|31|1|49|7103-|215317772|3005|97|2|3397|10|9203|1001|S.Porter1|||3398|11229|S.Porter1|1|10|9203|5202|Sam Hot Queue|||3398|11229|Sam Hot Queue|1|F913F072A5C302FC94D0|F913F072A5C302FC9271||");
            InjectRecord("--y125543|32|1|50|7103-|215317772|3025|473|2|3397|10|9203|1001|S.Porter1|||3398|11229|S.Porter1|1|F913F072A5C302FC94D0|||");
            InjectRecord("--y125543|33|1|49|7103-|215317772|3040|613|2|3397|10|9203|1001|S.Porter1|||3398|11229|S.Porter1|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125543|34|1|50|1001-|215145452|3025|473|2|3404|10|9203|7103|Sam2 Porter2|570||3401|11232|Sam2 Porter2|1|F913F072A5C302FC94D0|||");
            InjectRecord("--y125543|35|1|49|1001-|215145452|3040|613|2|3404|10|9203|7103|Sam2 Porter2|570||3401|11232|Sam2 Porter2|1|7|9204|1001|Samuel1 Porter1|||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extns[0].GetOverridingState());
            // After the closing records all three parties report Available.
            InjectRecord("36M1255475202   2003   00");
            InjectRecord("--y125547|36|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("--y125551|37|1|49|1001-|215145452|3001|10|6|3404|0|F913F072A5C302FC94D0|||");
            InjectRecord("41J1255517103          002");
            InjectRecord("--y125551|38|1|49|7103-|215317772|3001|5|6|3397|0|F913F072A5C302FC94D0|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
        }

        /// <summary>
        /// The roles change in this test. mOtherOtherExtn holds the Outbound and OutboundHold
        /// states, and mOtherExtn is the target. After the consult records mOtherExtn stays
        /// Available rather than Acquired, and after the transfer block it is NonACD.
        /// </summary>
        [Test]
        public void PathCallAnsweredBlindTransferredToACDEnabledExtn()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            // mOtherOtherExtn, not mOtherExtn, is the device expected to report Outbound after
            // this block, while mAgent reports Ringing.
            InjectRecord("--y125615|39|1|50|7104-|215317772|3008|158|7|3405|F913F072A5C302FC9738|||");
            InjectRecord("--y125616|41|1|49|7104-|215317772|3003|32|1|3405|10|9203|9000|Sam Hot Queue|9000||3406|11233|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC9738|||");
            InjectRecord("67T125617P900   2003   00");
            InjectRecord("--y125616|42|1|49|5202-|215314180|3010|385|10|3410|10|9203|7104|Sam2 Porter2|570||3409|11236|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC9738|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // mAgent moves to ACD while mOtherOtherExtn stays Outbound.
            InjectRecord("70S125618P900   2003   00");
            InjectRecord("--y125618|44|1|49|5202-|215314180|3005|78|2|3410|10|9203|7104|Sam2 Porter2|570||3409|11236|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC9738|||");
            InjectRecord("71I1256197104          00");
            InjectRecord("--y125618|45|1|49|7104-|215317772|3005|73|2|3405|10|9203|5202|Sam Hot Queue|9000||3406|11233|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3406|11233|Sam Hot Queue|1|F913F072A5C302FC9738|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherOtherExtn to OutboundHold.
            InjectRecord("78N1256245202   2003   00");
            InjectRecord("--y125624|46|1|50|5202-|215314180|3008|150|7|3410|F913F072A5C302FC97EB|F913F072A5C302FC9738||");
            InjectRecord("--y125624|47|1|50|7104-|215317772|3007|133|5|3405|F913F072A5C302FC9738|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // After this pair mOtherExtn is still Available, not Acquired as the RingGroup
            // extensions were at this step.
            InjectRecord("--y125627|48|1|49|7103-|215168988|3010|197|10|3412|7|9204|5202||7103||3410|7|9204|||7103||0|7|9204|||||0|7103|F913F072A5C302FC97EB|||7|9204|||7103||0|");
            InjectRecord("--y125627|49|1|49|5202-|215314180|3003|32|1|3410|7|9204|7103|Samuel4 Porter4|7103||3412|7|9204|||7103||0|F913F072A5C302FC97EB|F913F072A5C302FC9738||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            // These records complete the transfer. mOtherExtn moves from Available straight to
            // NonACD, and mAgent to ACCWorkTimed.
            InjectRecord("84L1256295202   2003   00");
            InjectRecord("--y125628|50|1|49|7103-|215168988|3010|217|10|3412|10|9203|7104|Sam2 Porter2|570||3409|11236|Sam2 Porter2|1|7|9204|5202||570||0|7|9204|||||0|570|F913F072A5C302FC9849|F913F072A5C302FC97EB||7|9204|5202||570||0|");
            InjectRecord("--y125628|51|1|50|5202-|215314180|3012|238|6|3410|1|F913F072A5C302FC9849|F913F072A5C302FC9738|F913F072A5C302FC97EB|");
            InjectRecord("--y125629|52|1|50|7104-|215317772|3025|537|1|3405|10|9203|7103|S.Porter4|||3406|11233|S.Porter4|1|F913F072A5C302FC9849|F913F072A5C302FC9738||");
            InjectRecord("--y125629|53|1|49|7104-|215317772|3040|613|2|3405|10|9203|7103|S.Porter4|||3406|11233|S.Porter4|1|7|9204|7104|Sam2 Porter2|9000||0|");
            InjectRecord("--y125629|54|1|49|7104-|215317772|3003|56|1|3405|10|9203|7103|S.Porter4|9000||3406|11233|S.Porter4|1|10|9203|5202|Sam Hot Queue|9000||3406|11233|Sam Hot Queue|1|F913F072A5C302FC9849|F913F072A5C302FC9738||");
            InjectRecord("--y125629|55|1|50|7104-|215317772|3025|473|1|3405|10|9203|7103|S.Porter4|||3406|11233|S.Porter4|1|F913F072A5C302FC9849|||");
            InjectRecord("--y125629|56|1|49|7104-|215317772|3003|32|1|3405|10|9203|7103|S.Porter4|9000||3406|11233|S.Porter4|1|7|9204|||9000||0|F913F072A5C302FC9849|||");
            InjectRecord("89G1256347103          00");
            InjectRecord("--y125632|57|1|49|7103-|215168988|3005|78|2|3412|10|9203|7104|Sam2 Porter2|570||3409|11236|Sam2 Porter2|1|7|9204|7103|Samuel4 Porter4|570||0|F913F072A5C302FC9849|||");
            InjectRecord("--y125632|58|1|49|7104-|215317772|3005|73|2|3405|10|9203|7103|S.Porter4|9000||3406|11233|S.Porter4|1|10|9203|7103|S.Porter4|9000||3406|11233|S.Porter4|1|F913F072A5C302FC9849|||");
            // The ACD-enabled target ends the transfer at NonACD here, while mHDExtn ended at ACD
            // in the RingGroup blind test.
            Assert.AreEqual(AgentStates.Outbound, mOtherOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mOtherExtn.GetOverridingState());
            // The closing block ends with mOtherOtherExtn, mAgent and mOtherExtn all Available.
            InjectRecord("95M1256395202   2003   00");
            InjectRecord("--y125638|59|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("13J1256557104          002");
            InjectRecord("--y125655|60|1|49|7104-|215317772|3001|10|6|3405|0|F913F072A5C302FC9849|||");
            InjectRecord("14J1256557103          002");
            InjectRecord("--y125655|61|1|49|7103-|215168988|3001|5|6|3412|0|F913F072A5C302FC9849|||");
            Assert.AreEqual(AgentStates.Available, mOtherOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
        }

        /// <summary>
        /// Supervised transfer where mOtherExtn holds the Outbound states and mOtherOtherExtn is
        /// the target. The target is Available after the consult records, becomes NonACD while
        /// mAgent is Dialing, and stays NonACD after the transfer block.
        /// </summary>
        [Test]
        public void PathCallAnsweredSupervisedTransferToACDEnabledExtn()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            // mOtherExtn is the Outbound device here, the reverse of the blind ACD-enabled Path
            // test.
            InjectRecord("--y125720|62|1|50|7103-|215317772|3008|158|7|3413|F913F072A5C302FC9C46|||");
            InjectRecord("--y125721|64|1|49|7103-|215317772|3003|32|1|3413|10|9203|9000|Sam Hot Queue|9000||3414|11237|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FC9C46|||");
            InjectRecord("41T125721P900   2003   00");
            InjectRecord("--y125721|65|1|49|5202-|215314180|3010|385|10|3418|10|9203|7103|Sam2 Porter2|570||3417|11240|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FC9C46|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // mAgent moves to ACD.
            InjectRecord("44S125724P900   2003   00");
            InjectRecord("--y125723|67|1|49|5202-|215314180|3005|78|2|3418|10|9203|7103|Sam2 Porter2|570||3417|11240|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC9C46|||");
            InjectRecord("45I1257247103          00");
            InjectRecord("--y125723|68|1|49|7103-|215317772|3005|73|2|3413|10|9203|5202|Sam Hot Queue|9000||3414|11237|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3414|11237|Sam Hot Queue|1|F913F072A5C302FC9C46|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherExtn to OutboundHold.
            InjectRecord("63N1257405202   2003   00");
            InjectRecord("--y125740|69|1|50|5202-|215314180|3008|150|7|3418|F913F072A5C302FC9DD5|F913F072A5C302FC9C46||");
            InjectRecord("--y125740|70|1|50|7103-|215317772|3007|133|5|3413|F913F072A5C302FC9C46|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // mOtherOtherExtn stays Available after this pair rather than reporting Acquired.
            InjectRecord("--y125742|71|1|49|7104-|215168988|3010|197|10|3420|7|9204|5202||7104||3418|7|9204|||7104||0|7|9204|||||0|7104|F913F072A5C302FC9DD5|||7|9204|||7104||0|");
            InjectRecord("--y125742|72|1|49|5202-|215314180|3003|32|1|3418|7|9204|7104|Samuel4 Porter4|7104||3420|7|9204|||7104||0|F913F072A5C302FC9DD5|F913F072A5C302FC9C46||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherOtherExtn.GetOverridingState());
            // After this block mOtherOtherExtn is NonACD while mAgent is still Dialing.
            InjectRecord("69H1257467104          00");
            InjectRecord("--y125745|73|1|49|7104-|215168988|3005|78|2|3420|7|9204|5202||7104||3418|7|9204|7104|Samuel4 Porter4|7104||0|F913F072A5C302FC9DD5|||");
            InjectRecord("--y125745|74|1|49|5202-|215314180|3005|73|2|3418|7|9204|7104|Samuel4 Porter4|7104||3420|7|9204|7104|Samuel4 Porter4|7104||3420|F913F072A5C302FC9DD5|F913F072A5C302FC9C46||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mOtherOtherExtn.GetOverridingState());
            // After the transfer block mOtherOtherExtn is still NonACD and mAgent ACCWorkTimed.
            InjectRecord("75L1257505202   2003   00");
            InjectRecord("--y125750|75|1|50|5202-|215314180|3012|238|6|3418|1|F913F072A5C302FC9EA5|F913F072A5C302FC9C46|F913F072A5C302FC9DD5|");
            InjectRecord("--y125750|76|1|49|7104-|215168988|3005|97|2|3420|10|9203|7103|Sam2 Porter2|570||3417|11240|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FC9EA5|F913F072A5C302FC9DD5||");
            InjectRecord("--y125750|77|1|50|7103-|215317772|3025|537|2|3413|10|9203|7104|S.Porter4|||3414|11237|S.Porter4|1|F913F072A5C302FC9EA5|F913F072A5C302FC9C46||");
            InjectRecord("--y125750|78|1|49|7103-|215317772|3005|97|2|3413|10|9203|7104|S.Porter4|||3414|11237|S.Porter4|1|10|9203|5202|Sam Hot Queue|||3414|11237|Sam Hot Queue|1|F913F072A5C302FC9EA5|F913F072A5C302FC9C46||");
            InjectRecord("--y125750|79|1|50|7103-|215317772|3025|473|2|3413|10|9203|7104|S.Porter4|||3414|11237|S.Porter4|1|F913F072A5C302FC9EA5|||");
            InjectRecord("--y125750|80|1|49|7103-|215317772|3040|613|2|3413|10|9203|7104|S.Porter4|||3414|11237|S.Porter4|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125750|81|1|50|7104-|215168988|3025|473|2|3420|10|9203|7103|Sam2 Porter2|570||3417|11240|Sam2 Porter2|1|F913F072A5C302FC9EA5|||");
            InjectRecord("--y125750|82|1|49|7104-|215168988|3040|613|2|3420|10|9203|7103|Sam2 Porter2|570||3417|11240|Sam2 Porter2|1|7|9204|7104|Samuel4 Porter4|||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mOtherOtherExtn.GetOverridingState());
            // After the closing records all three parties report Available.
            InjectRecord("78M1257535202   2003   00");
            InjectRecord("--y125751|83|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("82J1257567104          002");
            InjectRecord("--y125755|84|1|49|7104-|215168988|3001|10|6|3420|0|F913F072A5C302FC9EA5|||");
            InjectRecord("83J1257567103          002");
            InjectRecord("--y125755|85|1|49|7103-|215317772|3001|5|6|3413|0|F913F072A5C302FC9EA5|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherOtherExtn.GetOverridingState());
        }

        /// <summary>
        /// Consult and swap where mOtherOtherExtn is the target. It goes from Available to NonACD
        /// to NonACDHold while mAgent is back in ACD, then to NonACD after the transfer block. It
        /// ends Available with mAgent and mOtherExtn.
        /// </summary>
        [Test]
        public void PathCallAnsweredConsultACDEnabledExtnSwappedThenTransferred()
        {
            // Enables ringing calculation before any record is injected.
            AdditionalSetup();
            InjectRecord("33R12480020151126");
            InjectRecord("98A1249265202   2003   00");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|77|2|50|5202-|215314180|3028|1100|13|2003|");
            InjectRecord("--y124924|78|2|50|5202|117034212|3028|1100|13|2003|");
            InjectRecord("--y124924|79|2|52|2003-|0|3033|5|13|1|570||1|");
            InjectRecord("--y124924|80|2|52|2003-|0|3033|5|13|1|570||1|");
            Assert.IsTrue(mAgent.LoggedIn);
            // mAgent reaches Ringing with mOtherExtn Outbound.
            InjectRecord("--y125812|86|1|50|7103-|215317772|3008|158|7|3421|F913F072A5C302FCA05B|||");
            InjectRecord("--y125813|88|1|49|7103-|215317772|3003|32|1|3421|10|9203|9000|Sam Hot Queue|9000||3422|11241|Sam Hot Queue|1|7|9204|||9000||0|F913F072A5C302FCA05B|||");
            InjectRecord("02T125814P900   2003   00");
            InjectRecord("--y125813|89|1|49|5202-|215314180|3010|385|10|3426|10|9203|7103|Sam2 Porter2|570||3425|11244|Sam2 Porter2|1|7|9204|9000|Sam Hot Queue|570||0|7|9204|||||0|570|F913F072A5C302FCA05B|||7|9204|9000|Sam Hot Queue|570||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, mAgent.GetOverridingState());
            // mAgent moves to ACD.
            InjectRecord("05S125816P900   2003   00");
            InjectRecord("--y125815|91|1|49|5202-|215314180|3005|78|2|3426|10|9203|7103|Sam2 Porter2|570||3425|11244|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FCA05B|||");
            InjectRecord("06I1258167103          00");
            InjectRecord("--y125815|92|1|49|7103-|215317772|3005|73|2|3421|10|9203|5202|Sam Hot Queue|9000||3422|11241|Sam Hot Queue|1|10|9203|5202|Sam Hot Queue|9000||3422|11241|Sam Hot Queue|1|F913F072A5C302FCA05B|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            // mAgent goes Dialing and mOtherExtn to OutboundHold.
            InjectRecord("11N1258195202   2003   00");
            InjectRecord("--y125819|93|1|50|5202-|215314180|3008|150|7|3426|F913F072A5C302FCA0E8|F913F072A5C302FCA05B||");
            InjectRecord("--y125819|94|1|50|7103-|215317772|3007|133|5|3421|F913F072A5C302FCA05B|||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            // mOtherOtherExtn is still Available after this pair.
            InjectRecord("--y125821|95|1|49|7104-|215168988|3010|197|10|3428|7|9204|5202||7104||3426|7|9204|||7104||0|7|9204|||||0|7104|F913F072A5C302FCA0E8|||7|9204|||7104||0|");
            InjectRecord("--y125821|96|1|49|5202-|215314180|3003|32|1|3426|7|9204|7104|Samuel4 Porter4|7104||3428|7|9204|||7104||0|F913F072A5C302FCA0E8|F913F072A5C302FCA05B||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherOtherExtn.GetOverridingState());
            // After this block mOtherOtherExtn is NonACD.
            InjectRecord("16H1258237104          00");
            InjectRecord("--y125823|97|1|49|7104-|215168988|3005|78|2|3428|7|9204|5202||7104||3426|7|9204|7104|Samuel4 Porter4|7104||0|F913F072A5C302FCA0E8|||");
            InjectRecord("--y125823|98|1|49|5202-|215314180|3005|73|2|3426|7|9204|7104|Samuel4 Porter4|7104||3428|7|9204|7104|Samuel4 Porter4|7104||3428|F913F072A5C302FCA0E8|F913F072A5C302FCA05B||");
            Assert.AreEqual(AgentStates.OutboundHold, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Dialing, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mOtherOtherExtn.GetOverridingState());
            // The swap: mAgent back to ACD, mOtherExtn Outbound, and mOtherOtherExtn NonACDHold.
            InjectRecord("--y125826|99|1|50|7104-|215168988|3007|133|5|3428|F913F072A5C302FCA0E8|||");
            InjectRecord("--y125826|01|1|49|5202-|215314180|3011|226|2|3426|10|9203|7103|Sam2 Porter2|570||3425|11244|Sam2 Porter2|1|7|9204|||||0|F913F072A5C302FCA05B|F913F072A5C302FCA0E8||");
            InjectRecord("--y125827|02|1|49|7103-|215317772|3011|229|2|3421|10|9203|5202|Sam Hot Queue|||3422|11241|Sam Hot Queue|1|7|9204|||||0|F913F072A5C302FCA05B|||");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, mOtherOtherExtn.GetOverridingState());
            // After the transfer block mAgent is ACCWorkTimed and mOtherOtherExtn NonACD. The held
            // state clears back to NonACD, as it did for extns[0] in the matching
            // ring-group-extension test.
            InjectRecord("26L1258315202   2003   00");
            InjectRecord("--y125831|03|1|50|5202-|215314180|3012|238|6|3426|1|F913F072A5C302FCA1D1|F913F072A5C302FCA0E8|F913F072A5C302FCA05B|");
            InjectRecord("--y125831|04|1|49|7104-|215168988|3005|97|2|3428|10|9203|7103|Sam2 Porter2|570||3425|11244|Sam2 Porter2|1|7|9204|5202||570||0|F913F072A5C302FCA1D1|F913F072A5C302FCA0E8||");
            InjectRecord("--y125831|05|1|50|7103-|215317772|3025|537|2|3421|10|9203|7104|S.Porter4|||3422|11241|S.Porter4|1|F913F072A5C302FCA1D1|F913F072A5C302FCA05B||");
            InjectRecord("--y125831|06|1|49|7103-|215317772|3005|97|2|3421|10|9203|7104|S.Porter4|||3422|11241|S.Porter4|1|10|9203|5202|Sam Hot Queue|||3422|11241|Sam Hot Queue|1|F913F072A5C302FCA1D1|F913F072A5C302FCA05B||");
            InjectRecord("--y125831|07|1|50|7103-|215317772|3025|473|2|3421|10|9203|7104|S.Porter4|||3422|11241|S.Porter4|1|F913F072A5C302FCA1D1|||");
            InjectRecord("--y125831|08|1|49|7103-|215317772|3040|613|2|3421|10|9203|7104|S.Porter4|||3422|11241|S.Porter4|1|7|9204|7103|Sam2 Porter2|9000||0|");
            InjectRecord("--y125831|09|1|50|7104-|215168988|3025|473|2|3428|10|9203|7103|Sam2 Porter2|570||3425|11244|Sam2 Porter2|1|F913F072A5C302FCA1D1|||");
            InjectRecord("--y125831|10|1|49|7104-|215168988|3040|613|2|3428|10|9203|7103|Sam2 Porter2|570||3425|11244|Sam2 Porter2|1|7|9204|7104|Samuel4 Porter4|||0|");
            Assert.AreEqual(AgentStates.Outbound, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACCWorkTimed, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, mOtherOtherExtn.GetOverridingState());
            // After the closing records all three parties must report Available.
            InjectRecord("32M1258365202   2003   00");
            InjectRecord("--y125836|11|1|50|5202-|215314180|3018|322|6|0|");
            InjectRecord("40J1258437104          002");
            InjectRecord("--y125843|12|1|49|7104-|215168988|3001|10|6|3428|0|F913F072A5C302FCA1D1|||");
            InjectRecord("41J1258437103          002");
            InjectRecord("--y125843|13|1|49|7103-|215317772|3001|5|6|3421|0|F913F072A5C302FCA1D1|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mAgent.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, mOtherOtherExtn.GetOverridingState());
        }
    }
}
