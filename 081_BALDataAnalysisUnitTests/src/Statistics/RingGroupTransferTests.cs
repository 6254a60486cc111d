/*
 * Runs the ring group statistics engine through scripted call scenarios and checks the results.
 * Each test passes raw pipe-delimited records one at a time to the inherited InjectRecord, in the
 * order a phone system would send them. It then reads agent states from the extension objects and
 * counters from the ring groups' QueueNow, QueueTotals and interval views. The scenarios cover
 * consult calls that are cancelled, consult calls that return to the original caller, supervised
 * and blind transfers, transfers between ring groups, and transfers between plain extensions.
 * State builds up record by record, so assertions placed between injections check intermediate
 * states, and the order of records inside a test is part of what is tested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using GlobalStats = jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Fixture built on RingGroupBase, which supplies ringGroup, ringGroup2, the extns and extnsRg2
    /// lists, mHDExtn, m_NextSequenceNumber and InjectRecord; none of these are declared here. The
    /// exact totals asserted at the end of each test, such as one answered call or zero interflows,
    /// hold only if the ring groups and extensions begin the test with empty totals, so any change
    /// to how the base class prepares them can shift every expected number below.
    /// </summary>
    [TestFixture]
    internal class RingGroupTransferTests : RingGroupBase
    {
        /// <summary>
        /// One external call rings all ten members, is answered by the first, then goes into a
        /// consult that is abandoned before any other party rings. The test checks that the
        /// abandoned consult still leaves exactly one ACD call with one hold on the answering
        /// member, and no extra call anywhere in the group.
        /// </summary>
        [Test]
        public void RingGroupConsultCallCancel()
        {
            // Set before the first record is injected so that the whole scenario is processed
            // under this algorithm. It is the only test in this class that sets RingingAlgorithm;
            // the others run with whatever value ringGroup holds when they start.
            ringGroup.RingingAlgorithm = RingAlgorithm.AssignCallTypeStat;
            // A short record that opens the scenario ahead of any call record. Every test in this
            // class except SupervisedTransferFromRingGroupToExtension injects one before its call
            // records, and most inject another after the last call record, before the end-of-test
            // totals are read.
            base.InjectRecord("08R15470420140807");
            // Sends one record per ring group member before the call starts, so every member has
            // had a record of its own before ringing begins. The order follows the Extensions
            // dictionary's Values; each record carries its own extension ID, so the order in which
            // members are visited does not decide which record belongs to whom.
            foreach (VoiceExtn voiceExtn in ringGroup.Extensions.Values)
            {
                // In the format string, {0} receives the extension ID and {1} the shared counter.
                // The post-increment gives each member's record a distinct value in that second
                // field and leaves m_NextSequenceNumber advanced, so the next test that uses the
                // counter continues from where this one stopped.
                string extSLog = string.Format("--y154832|{1}|1|50|{0}-|216862348|3015|270|6|0|", voiceExtn.ID, m_NextSequenceNumber++);
                base.InjectRecord(extSLog);
            }

            #region RG Ringing
            // Ten ringing records, one per member, identical apart from the extension, a device
            // field and the second field, and all ending in the same call identifier. The first
            // uses 44 in the second field and the other nine all reuse 45. The checks below expect
            // all ten members to ring, so the repeated value must not cause any record to be
            // dropped.
            base.InjectRecord("--y154832|44|1|49|1001-|339353764|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1002-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1003-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1004-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1005-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1006-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1007-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1008-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1009-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1010-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            #endregion RG Ringing

            #region RG Answered
            // Member state is always read through GetOverridingState in this region, not a raw
            // field, so an overriding state would win over an underlying one. The loop relies on
            // extns holding at least ten entries, indexed from 0, in line with the ten records
            // just injected.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            // While every member rings, all ten count in QueueNow.ACD and DevicesAvailable and
            // none in Idle. ACD plus Idle adds up to ten here, and the same sum holds at each
            // later check in this test (1 plus 9, then 0 plus 10). DND stays at zero throughout.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // Ten records whose extension field is 1000 rather than a member, each naming one
            // member further along and carrying the same call identifier. The checks that follow
            // show they leave every member in Ringing and do not change the queue counts.
            base.InjectRecord("--y154832|46|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Alex Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1002|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1003|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1004|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1005|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1006|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1007|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1008|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1009|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1010|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            // Repeats the ringing checks after the 1000 records, to prove they altered no member
            // state. This time DevicesPresent is also checked, and all ten members must still be
            // present.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // A further 1000 record, then one record for member 1001, then one record for each of
            // the other nine members under the same call identifier. The region below shows the
            // combined effect: the first member talks and the other nine are released.
            base.InjectRecord("--y154834|48|1|49|1000-|331146604|3032|545|6|373|10|9203|1997302|7.RGE|||372|48|7.RGE|3|7|9204|1001|Alex Morgan|||373|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|49|1|49|1001-|339353764|3005|78|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1002-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1003-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1004-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1005-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1006-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1007-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1008-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1009-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1010-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            #endregion RG Answered

            #region Extension consult and then cancel.
            // After the answer, only one member holds the call. ACD falls from 10 to 1 and the
            // nine released members move to Idle, while all ten stay available and present. Any of
            // these counts changing before the consult starts would point to the answer records
            // being handled differently, not to the consult.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // A 1001 record that names a new call identifier first and the original one second.
            // The assertion right after it expects Hold, so from this record on the original call
            // is parked while the second identifier is in use.
            base.InjectRecord("--y154840|51|1|50|1001-|339353764|3008|150|7|373|DD383541FC9F01904D85|DD383541FC9F01904CE2||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());
            // The next 1001 record lists the original identifier first and the consult identifier
            // second. Afterwards the member is Talking again and the ACD and Idle counts are
            // unchanged. No record for any other member appears between the two, which is the
            // cancel path this test covers.
            base.InjectRecord("--y154842|52|1|49|1001-|339353764|3011|234|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||||0|DD383541FC9F01904CE2|DD383541FC9F01904D85||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);

            // The final 1001 record for the original identifier, then a closing short record.
            // Every end-of-call check below is made only after both have been injected.
            base.InjectRecord("--y154848|53|1|49|1001-|339353764|3001|10|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("09R15540420140807");

            // With the call finished, the answering member is Available again and the queue is
            // back to ten idle members with no ACD entry, the same shape as before the call apart
            // from the totals.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            // Per-member counters: the abandoned consult creates no call of its own. extns[0]
            // keeps one ACD call and one hold, and has no non-ACD call. extns[1], which only rang,
            // has no ACD call and no hold.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 0, "Scenario should count as no ACD calls for extn 1.");
            Assert.AreEqual(1, extns[0].ExtensionNow.ACDHoldCount, "Scenario should count as 0 holds.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDHoldCount, 0, "Scenario should count as no ACD holds for extn 0.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            // Queue totals for the single call: one answered external ACD call, 100 percent
            // answered, nothing abandoned or interflowed. TotalTalk and ExternalACDDuration are
            // both 14 because this call is the only external ACD call the ring group recorded, and
            // TotalTTAns is 2.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(14, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(14, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 2);
            #endregion

        }

        /// <summary>
        /// Same ringing and answer sequence as RingGroupConsultCallCancel, with a different set of
        /// call identifiers, and one extra record on the consult leg before the member returns to
        /// the original call. The end-of-call counts must match the cancel test; only the durations
        /// differ.
        /// </summary>
        [Test]
        public void RingGroupConsultCallBadDigits()
        {
            // Unlike the cancel test, RingingAlgorithm is not set here, so ringing is processed
            // with whatever value ringGroup holds when this test starts.
            base.InjectRecord("08R15470420140807");
            // Same per-member loop as the cancel test. The shared counter continues from its
            // current value, so the second field of these records depends on how many records
            // earlier tests in the fixture instance already consumed.
            foreach (VoiceExtn voiceExtn in ringGroup.Extensions.Values)
            {
                string extSLog = string.Format("--y154832|{1}|1|50|{0}-|216862348|3015|270|6|0|", voiceExtn.ID, m_NextSequenceNumber++);
                base.InjectRecord(extSLog);
            }

            #region RG Ringing
            // The ringing block is identical, record for record, to the cancel test, including the
            // reuse of 45 in the second field for nine members.
            base.InjectRecord("--y154832|44|1|49|1001-|339353764|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1002-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1003-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1004-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1005-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1006-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1007-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1008-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1009-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1010-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            #endregion RG Ringing

            #region RG Answered
            // The same intermediate checks as the cancel test, so any difference at the end of
            // this test comes from the consult records alone and not from the ringing or answer
            // phase.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // The 1000 records again leave every member ringing, as the loop below confirms.
            base.InjectRecord("--y154832|46|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Alex Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1002|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1003|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1004|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1005|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1006|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1007|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1008|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1009|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1010|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // Answer and release records, identical to the cancel test, leaving one talking member
            // and nine idle.
            base.InjectRecord("--y154834|48|1|49|1000-|331146604|3032|545|6|373|10|9203|1997302|7.RGE|||372|48|7.RGE|3|7|9204|1001|Alex Morgan|||373|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|49|1|49|1001-|339353764|3005|78|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1002-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1003-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1004-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1005-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1006-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1007-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1008-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1009-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1010-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            #endregion RG Answered

            #region Extension consult and then cancel.
            // Baseline before the consult: one ACD entry, nine idle, all present and available.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // The consult record uses a different new identifier from the cancel test and a
            // different value in the field after the device field, but it leads to the same Hold
            // state.
            base.InjectRecord("--y155339|61|1|50|1001-|339353764|3008|150|7|375|DD383541FC9F019064E7|DD383541FC9F01904CE2||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Hold));
            // A 1001 record on the consult identifier alone, with nothing in the fields where
            // other records name the other party. The cancel test has no record like it; the
            // checks after the next record still expect Talking with ACD 1 and Idle 9, so this
            // extra record must not leave the member stuck in Hold or count a new call.
            base.InjectRecord("--y155341|62|1|49|1001-|339353764|3006|124|4|375|7|9204|||||0|DD383541FC9F019064E7|||");
            // Return to the original call: the original identifier is listed first and the consult
            // identifier second, as in the cancel test.
            base.InjectRecord("--y155344|63|1|49|1001-|339353764|3011|234|2|375|10|9203|1997302|7.RGE|1000||374|49|7.RGE|3|7|9204|||||0|DD383541FC9F01904CE2|DD383541FC9F019064E7||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);

            // End of the call and then the closing short record, after which the end-of-test state
            // is read.
            base.InjectRecord("--y155350|64|1|49|1001-|339353764|3001|10|6|375|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("08R15580420140807");

            // The final queue state matches the cancel test: ten idle members, no ACD entry, all
            // available and present.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            // Counts match the cancel test exactly: one ACD call and one hold on extns[0], nothing
            // on extns[1], and no non-ACD call on either, so the extra consult record adds no call
            // or hold.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 0, "Scenario should count as no ACD calls for extn 1.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDHoldCount, 1, "Scenario should count as 1 holds.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDHoldCount, 0, "Scenario should count as no ACD holds for extn 0.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            // Queue totals: one answered external call, 100 percent answered, no abandon or
            // interflow, TotalTTAns 2 as in the cancel test.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            // TotalTalk and ExternalACDDuration are 316 here against 14 in the cancel test, even
            // though every count is the same. The difference comes only from the contents of the
            // records, so editing any record in this test can move these two values and must be
            // matched here.
            Assert.AreEqual(316, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(316, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 2);
            #endregion

        }
        /// <summary>
        /// One external call is answered by the first member, who consults the second member; the
        /// second answers, then hangs up, and the first returns to the original caller. The test
        /// checks that the consult leg is counted as a non-ACD call for the consulted member and
        /// that the queue's talk time includes the hold.
        /// </summary>
        [Test]
        public void RingGroupConsultCallReturnToOriginalCall()
        {
            base.InjectRecord("08R15470420140807");
            // Per-member setup records, as in the other ten-member tests, using the shared
            // counter.
            foreach (VoiceExtn voiceExtn in ringGroup.Extensions.Values)
            {
                string extSLog = string.Format("--y154832|{1}|1|50|{0}-|216862348|3015|270|6|0|", voiceExtn.ID, m_NextSequenceNumber++);
                base.InjectRecord(extSLog);
            }

            #region RG Ringing
            // Ringing records, identical to the first two tests.
            base.InjectRecord("--y154832|44|1|49|1001-|339353764|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1002-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1003-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1004-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1005-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1006-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1007-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1008-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1009-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1010-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            #endregion RG Ringing

            #region RG Answered
            // All ten must be ringing before the 1000 records.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // The 1000 records naming each member; member state must stay Ringing through them.
            base.InjectRecord("--y154832|46|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Alex Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1002|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1003|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1004|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1005|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1006|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1007|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1008|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1009|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1010|Alex2 Morgan|||0|DD383541FC9F01904CE2|||");
            // Checks after the 1000 records, including DevicesPresent.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // Answer by 1001 and release of the other nine members.
            base.InjectRecord("--y154834|48|1|49|1000-|331146604|3032|545|6|373|10|9203|1997302|7.RGE|||372|48|7.RGE|3|7|9204|1001|Alex Morgan|||373|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|49|1|49|1001-|339353764|3005|78|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1002-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1003-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1004-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1005-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1006-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1007-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1008-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1009-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1010-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");

            #endregion RG Answered

            #region Extension consult and then return to original call.
            // Baseline before the consult.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // Consult record for 1001 with a new identifier; the original call goes on Hold, as
            // the next assertion shows.
            base.InjectRecord("--y165701|72|1|50|1001-|339353764|3008|150|7|377|DD383541FC9F01918E01|DD383541FC9F01904CE2||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());
            // A 1002 record under the consult identifier that names the first member. After the
            // 1001 record that follows, extns[1] is LocalRinging rather than Ringing, so a ring
            // caused by the consult is told apart from ring group ringing.
            base.InjectRecord("--y165706|73|1|49|1002-|339398884|3010|197|10|378|7|9204|1001|Alex Morgan|1002||377|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F01918E01|||7|9204|||1002||0|");
            base.InjectRecord("--y165706|74|1|49|1001-|339353764|3003|32|1|377|7|9204|1002|Alex2 Morgan|1002||378|7|9204|||1002||0|DD383541FC9F01918E01|DD383541FC9F01904CE2||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.LocalRinging));
            // Records for both ends under the consult identifier. Afterwards the consulting member
            // is still on Hold and the consulted member is LocalBusy, which is the state its
            // non-ACD time is counted in.
            base.InjectRecord("--y165709|75|1|49|1002-|339398884|3005|78|2|378|7|9204|1001|Alex Morgan|1002||377|7|9204|1002|Alex2 Morgan|1002||0|DD383541FC9F01918E01|||");
            base.InjectRecord("--y165709|76|1|49|1001-|339353764|3005|73|2|377|7|9204|1002|Alex2 Morgan|1002||378|7|9204|1002|Alex2 Morgan|1002||378|DD383541FC9F01918E01|DD383541FC9F01904CE2||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.LocalBusy));

            // 1002 ends its consult leg. Then 1001 gets a record with yet another identifier that
            // lists the consult one as related, and finally one that puts the original identifier
            // first again and the newest identifier second.
            base.InjectRecord("--y165721|77|1|49|1002-|339398884|3001|10|6|378|0|DD383541FC9F01918E01|||");
            base.InjectRecord("--y165721|78|1|50|1001-|339353764|3008|161|7|377|DD383541FC9F01918F7F|DD383541FC9F01918E01||");
            base.InjectRecord("--y165726|79|1|49|1001-|339353764|3011|234|2|377|10|9203|1997302|7.RGE|1000||376|50|7.RGE|3|7|9204|||||0|DD383541FC9F01904CE2|DD383541FC9F01918F7F||");
            // After the return, the first member is Talking on the original call and the consulted
            // member is Available again, so nothing from the consult leg is left open.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));

            // The original call ends and the closing short record follows; the end-of-test checks
            // are made after both.
            base.InjectRecord("--y165735|80|1|49|1001-|339353764|3001|10|6|377|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("09R17030420140807");

            // Queue state back to ten idle members with no ACD entry.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            // Per-member counters: extns[0] keeps one ACD call and one hold with no non-ACD call.
            // extns[1] has no ACD call but one non-ACD call of 12 from the consult leg, so the
            // consulted member's time is counted outside the ring group's ACD figures.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 0, "Scenario should count as no ACD calls for extn 1.");
            Assert.AreEqual(1, extns[0].ExtensionNow.ACDHoldCount, "Scenario should count as 1 holds.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDHoldCount, 0, "Scenario should count as no ACD holds for extn 0.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDCount, 1, "Scenario should have one non acd for the consulted extension.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDDuration, 12);
            // Queue totals: one answered external call, none internal, 100 percent answered,
            // nothing abandoned or interflowed.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            // Rather than fixed numbers, talk time is tied to extns[0]: TotalTalk and
            // ExternalACDDuration must each equal its ACDDuration plus ACDHoldDuration. So the
            // time the caller spent on hold during the consult is part of the queue's talk time,
            // and the consulted member's 12 of non-ACD time is not.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, extns[0].ExtensionNow.ACDDuration + extns[0].ExtensionNow.ACDHoldDuration);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, extns[0].ExtensionNow.ACDDuration + extns[0].ExtensionNow.ACDHoldDuration);
            // InternalACDDuration stays 0 and TotalTTAns is 2, as in the other consult tests.
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 2);
            #endregion
        }

        /// <summary>
        /// One external call is answered by the first member, who consults the second; the second
        /// answers and the first completes a supervised transfer, leaving the second member on the
        /// caller. The test checks that each member gets one ACD call and the second also keeps its
        /// consult leg as a non-ACD call.
        /// </summary>
        [Test]
        public void RingGroupConsultCallSupervisedTransfer()
        {
            // Opening short record; this test uses a different identifier set and a different time
            // prefix in its records from the first three.
            base.InjectRecord("92R09250020140808");

            // Per-member setup records, built with the same format and shared counter as before.
            foreach (VoiceExtn voiceExtn in ringGroup.Extensions.Values)
            {
                string extSLog = string.Format("--y092843|{1}|1|50|{0}-|216862348|3015|270|6|0|", voiceExtn.ID, m_NextSequenceNumber++);
                base.InjectRecord(extSLog);
            }

            #region RG Ringing
            // Ringing records for all ten members; 81 and 82 appear in the second field, with 82
            // reused for nine members.
            base.InjectRecord("--y092843|81|1|49|1001-|339353764|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1002-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1003-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1004-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1005-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1006-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1007-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1008-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1009-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            base.InjectRecord("--y092843|82|1|49|1010-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            #endregion RG Ringing

            #region RG Answered
            // All ten must ring before the answer records are injected.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // Unlike the earlier tests, the 1000 records, the answer and the releases are injected
            // as one block with no intermediate checks, so only the state after all of them is
            // verified.
            base.InjectRecord("--y092843|83|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1001|Alex Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1002|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1003|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1004|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1005|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1006|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1007|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1008|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1009|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1010|Alex2 Morgan|||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|85|1|49|1000-|331146604|3032|545|6|380|10|9203|1997302|7.RGE|||379|51|7.RGE|3|7|9204|1001|Alex Morgan|||380|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|86|1|49|1001-|339353764|3005|78|2|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1002-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1003-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1004-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1005-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1006-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1007-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1008-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1009-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            base.InjectRecord("--y092848|87|1|49|1010-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");

            #endregion RG Answered

            #region Extension consult and then supervised transfer.
            // Baseline before the consult: one ACD entry, nine idle.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // Consult record; the original call goes on Hold.
            base.InjectRecord("--y092901|88|1|50|1001-|339353764|3008|150|7|380|DD383541FC9F01A3B7E8|DD383541FC9F01A3B688||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());
            // The consulted member 1002 is reached and answers under the consult identifier, as in
            // the return test; the checks after these four records expect the first member on Hold
            // and the second LocalBusy.
            base.InjectRecord("--y092903|89|1|49|1002-|339398884|3010|197|10|381|7|9204|1001|Alex Morgan|1002||380|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F01A3B7E8|||7|9204|||1002||0|");
            base.InjectRecord("--y092903|90|1|49|1001-|339353764|3003|32|1|380|7|9204|1002|Alex2 Morgan|1002||381|7|9204|||1002||0|DD383541FC9F01A3B7E8|DD383541FC9F01A3B688||");
            base.InjectRecord("--y092908|91|1|49|1002-|339398884|3005|78|2|381|7|9204|1001|Alex Morgan|1002||380|7|9204|1002|Alex2 Morgan|1002||0|DD383541FC9F01A3B7E8|||");
            base.InjectRecord("--y092908|92|1|49|1001-|339353764|3005|73|2|380|7|9204|1002|Alex2 Morgan|1002||381|7|9204|1002|Alex2 Morgan|1002||381|DD383541FC9F01A3B7E8|DD383541FC9F01A3B688||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.LocalBusy));

            // A 1001 record listing three identifiers: a new one, the original and the consult
            // one. With the 1002 record that follows under the new identifier, it hands the caller
            // to the second member: extns[0] becomes Available and extns[1] Talking. Here the
            // first member's record comes before the target's record.
            base.InjectRecord("--y092927|93|1|50|1001-|339353764|3012|238|6|380|0|DD383541FC9F01A3B9FB|DD383541FC9F01A3B688|DD383541FC9F01A3B7E8|");
            base.InjectRecord("--y092927|94|1|49|1002-|339398884|3005|97|2|381|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|DD383541FC9F01A3B9FB|DD383541FC9F01A3B7E8||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));

            // The transferred call ends on the second member, then the closing short record.
            base.InjectRecord("--y092949|95|1|49|1002-|339398884|3001|10|6|381|0|DD383541FC9F01A3B9FB|||");
            base.InjectRecord("93R09295920140808");

            // Both members end Available and the queue returns to ten idle with no ACD entry.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            // Each member now has one ACD call: the transfer passes the ACD call on to the second
            // member. The hold stays with the first member. The second member also keeps one
            // non-ACD call of 19 from the consult leg, during which it was LocalBusy.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Scenario should count as one ACD call for extn 1.");
            Assert.AreEqual(1, extns[0].ExtensionNow.ACDHoldCount, "Scenario should count as 1 holds.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDHoldCount, 0, "Scenario should count as no ACD holds for extn 0.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDCount, 1, "Scenario should have one non acd for the consulted extension.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDDuration, 19);
            // At queue level the transfer is still one answered external call, 100 percent
            // answered, with no interflow. TotalTalk and ExternalACDDuration are 61.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(61, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(61, ringGroup.QueueTotals.ExternalACDDuration);
            // TotalTTAns is 5 here against 2 in the earlier consult tests, although the answer
            // phase has the same shape, so this value comes from the contents of this test's
            // records.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 5);
            #endregion
        }

        /// <summary>
        /// Same start as the supervised transfer, but the first member completes the transfer while
        /// the second is still ringing, so the second picks up the caller directly. The test checks
        /// that each member gets one ACD call and that the target gets no non-ACD call.
        /// </summary>
        [Test]
        public void RingGroupConsultCallBlindTransfer()
        {
            // Opening short record, with its own identifier set and time prefix.
            base.InjectRecord("16R10300020140808");

            // Per-member setup records.
            foreach (VoiceExtn voiceExtn in ringGroup.Extensions.Values)
            {
                string extSLog = string.Format("--y103055|{1}|1|50|{0}-|216862348|3015|270|6|0|", voiceExtn.ID, m_NextSequenceNumber++);
                base.InjectRecord(extSLog);
            }

            #region RG Ringing
            // Ringing records; here the second field holds 06 and 07, with leading zeros.
            base.InjectRecord("--y103055|06|1|49|1001-|339353764|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1002-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1003-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1004-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1005-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1006-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1007-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1008-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1009-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            base.InjectRecord("--y103055|07|1|49|1010-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            #endregion RG Ringing

            #region RG Answered
            // All ten must ring before the answer phase.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }

            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // 1000 records, answer and release in one block, as in the supervised test.
            base.InjectRecord("--y103055|08|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1001|Alex Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1002|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1003|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1004|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1005|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1006|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1007|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1008|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1009|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1010|Alex2 Morgan|||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|10|1|49|1000-|331146604|3032|545|6|385|10|9203|1997302|7.RGE|||384|53|7.RGE|3|7|9204|1001|Alex Morgan|||385|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|11|1|49|1001-|339353764|3005|78|2|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1002-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1003-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1004-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1005-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1006-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1007-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1008-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1009-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            base.InjectRecord("--y103059|12|1|49|1010-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");

            #endregion RG Answered

            #region Extension consult and then blind transfer.
            // Baseline before the consult.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 9);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // Consult record, then a 1002 record under the consult identifier and a 1001 record
            // naming 1002. Only after the third record is the first member checked to be on Hold.
            base.InjectRecord("--y103105|13|1|50|1001-|339353764|3008|150|7|385|DD383541FC9F01A4DAE1|DD383541FC9F01A4DA19||");
            base.InjectRecord("--y103108|14|1|49|1002-|339398884|3010|197|10|386|7|9204|1001|Alex Morgan|1002||385|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F01A4DAE1|||7|9204|||1002||0|");
            base.InjectRecord("--y103108|15|1|49|1001-|339353764|3003|32|1|385|7|9204|1002|Alex2 Morgan|1002||386|7|9204|||1002||0|DD383541FC9F01A4DAE1|DD383541FC9F01A4DA19||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());

            // The target 1002 gets a record with a new identifier that lists the consult
            // identifier as related, before the first member's three-identifier record. This
            // order, target first and then 1001, is the reverse of the supervised test, and after
            // it the first member is already Available.
            base.InjectRecord("--y103111|16|1|49|1002-|339398884|3010|217|10|386|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1001|Alex Morgan|1000||0|7|9204|||||0|1000|DD383541FC9F01A4DB5D|DD383541FC9F01A4DAE1||7|9204|1001|Alex Morgan|1000||0|");
            base.InjectRecord("--y103111|17|1|50|1001-|339353764|3012|238|6|385|0|DD383541FC9F01A4DB5D|DD383541FC9F01A4DA19|DD383541FC9F01A4DAE1|");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));

            // Only now does the target get a record that leaves it Talking; it is never checked as
            // LocalBusy before the hand-over.
            base.InjectRecord("--y103114|18|1|49|1002-|339398884|3005|78|2|386|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1002|Alex2 Morgan|1000||0|DD383541FC9F01A4DB5D|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));

            // The transferred call ends, then the closing short record.
            base.InjectRecord("--y103125|19|1|49|1002-|339398884|3001|10|6|386|0|DD383541FC9F01A4DB5D|||");
            base.InjectRecord("17R10370020140808");

            // Both members end Available and the queue returns to ten idle members.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            // Each member has one ACD call, and the hold stays with the first member. Unlike the
            // supervised test, the target has no non-ACD call and no non-ACD time, since it was
            // never busy on the consult leg.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Scenario should count as one ACD call for extn 1.");
            Assert.AreEqual(1, extns[0].ExtensionNow.ACDHoldCount, "Scenario should count as 1 holds.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDHoldCount, 0, "Scenario should count as no ACD holds for extn 0.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDCount, 0, "Scenario should count no non-acd for the consulted extension.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDDuration, 0);
            // Queue totals: one answered external call, none internal, 100 percent answered, no
            // abandon or interflow.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            // TotalTalk equals ExternalACDDuration at 23 and InternalACDDuration is 0, so the
            // whole call, both ACD segments, counts as external talk time. TotalTTAns is 7.
            Assert.AreEqual(23, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(0, ringGroup.QueueTotals.InternalACDDuration);
            Assert.AreEqual(23, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(7, ringGroup.QueueTotals.TotalTTAns);
            #endregion
        }

        /// <summary>
        /// In this case, we have the agents and agents do a call transfer.
        /// </summary>
        [Test]
        public void RingGroupBlindTransferToExtension()
        {
            // Two-member version of a blind transfer out of the ring group: only extns[0] and
            // extns[1] ring. The transfer goes to 7001, whose state is read through extnsRg2[1], a
            // member of the second ring group.
            base.InjectRecord("33R09400020150127");
            // Ringing records for the two members; the second field follows one series (17, 18,
            // and so on) for these records.
            base.InjectRecord("--y094433|17|1|49|1001-|239165148|3010|197|10|3238|10|9203|8112|Alex2 Trad2|1000||3237|11380|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D32A5A2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y094433|18|1|49|1002-|239168740|3010|197|10|3238|10|9203|8112|Alex2 Trad2|1000||3237|11380|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D32A5A2|||7|9204|1000||1000||0|");
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());

            // Records on 1000 naming each member, then the answer by 1001 and the release of 1002;
            // the checks that follow expect Talking and Available.
            base.InjectRecord("--y094433|19|1|49|1000-|239161556|3032|541|10|3238|10|9203|8112|Alex2 Trad2|1000||3237|11380|Alex2 Trad2|1|7|9204|1001|M1 RG2|||0|717F9FBCB5640D32A5A2|||");
            base.InjectRecord("--y094433|20|1|49|1000-|239161556|3032|541|10|3238|10|9203|8112|Alex2 Trad2|1000||3237|11380|Alex2 Trad2|1|7|9204|1002|1002 1002|||0|717F9FBCB5640D32A5A2|||");
            base.InjectRecord("--y094439|21|1|49|1000-|239161556|3032|545|6|3238|10|9203|8112|Alex2 Trad2|||3237|11380|Alex2 Trad2|1|7|9204|1001|M1 RG2|||3238|717F9FBCB5640D32A5A2|||");
            base.InjectRecord("--y094439|22|1|49|1001-|239165148|3005|78|2|3238|10|9203|8112|Alex2 Trad2|1000||3237|11380|Alex2 Trad2|1|7|9204|1001|M1 RG2|1000||0|717F9FBCB5640D32A5A2|||");
            base.InjectRecord("--y094439|23|1|49|1002-|239168740|3001|5|6|3238|0|717F9FBCB5640D32A5A2|||");
            Assert.AreEqual(AgentStates.Talking, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            // Consult record for 1001 with a new identifier, then a 1001 record naming 7001.
            base.InjectRecord("--y094449|24|1|50|1001-|239165148|3008|150|7|3238|F913F072A5C30D32B53B|717F9FBCB5640D32A5A2||");
            base.InjectRecord("--y094453|25|1|49|1001-|239165148|3003|32|1|3238|10|9203|7001|A.Morgan|7001||3231|11381|A.Morgan|1|7|9204|||7001||0|F913F072A5C30D32B53B|717F9FBCB5640D32A5A2||");
            // A 7001 record under the consult identifier. Its second field jumps to 83, a separate
            // series from the 1001 and 1002 records, and the two series interleave from here on
            // (25, 83, 84, 85, 26, 86).
            base.InjectRecord("--y094452|83|1|49|7001-|149923644|3010|197|10|1294|10|9203|8112|Alex2 Trad2|8337001||1293|11376|Alex2 Trad2|1|7|9204|||8337001||0|7|9204|||||0|8337001|F913F072A5C30D32B53B|||7|9204|||8337001||0|");
            // Two 7001 records that move it to a new identifier listing the consult one as
            // related, followed by 1001's three-identifier record that completes the transfer.
            base.InjectRecord("--y094455|84|1|50|7001-|149923644|3025|537|10|1294|10|9203|8112|Alex2 Trad2|8337001||1293|11376|Alex2 Trad2|1|F913F072A5C30D32B5C2|F913F072A5C30D32B53B||");
            base.InjectRecord("--y094455|85|1|49|7001-|149923644|3010|217|10|1294|10|9203|8112|Alex2 Trad2|8337001||1293|11376|Alex2 Trad2|1|10|9203|||8337001||1293|11376||1|7|9204|||||0|8337001|F913F072A5C30D32B5C2|F913F072A5C30D32B53B||10|9203|||8337001||1293|11376||1|");
            base.InjectRecord("--y094456|26|1|50|1001-|239165148|3012|238|6|3238|0|F913F072A5C30D32B5C2|717F9FBCB5640D32A5A2|F913F072A5C30D32B53B|");
            // After this 7001 record the target is LocalBusy, not Talking, so the transferred call
            // counts as a local call on that member and not as an ACD call of its own ring group.
            base.InjectRecord("--y094457|86|1|49|7001-|149923644|3005|78|2|1294|10|9203|8112|Alex2 Trad2|8337001||1293|11376|Alex2 Trad2|1|7|9204|7001|Alex2 Morgan|8337001||0|F913F072A5C30D32B5C2|||");
            Assert.AreEqual(AgentStates.LocalBusy, extnsRg2[1].GetOverridingState());
            // A short record arrives in the middle of the call; the target must still end up
            // Available after its last record.
            base.InjectRecord("34R09450020150127");
            base.InjectRecord("--y094513|87|1|49|7001-|149923644|3001|10|6|1294|0|F913F072A5C30D32B5C2|||");
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState());
            // Two closing short records, after which the totals of both ring groups are read.
            base.InjectRecord("35R09451320150127");
            base.InjectRecord("35R09461420150127");
            // The whole call stays with ringGroup: one external ACD call of 17, no interflow, no
            // abandon.
            Assert.AreEqual(1, ringGroup.QueueTotals.ExternalACDCount);
            Assert.AreEqual(17, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup.QueueTotals.AbandonedCount);
            // ringGroup2's totals stay at zero even though its member took the transferred call.
            // That member's 16 is counted only as non-ACD duration.
            Assert.AreEqual(0, ringGroup2.QueueTotals.ExternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonedCount);
            Assert.AreEqual(16, extnsRg2[1].ExtensionNow.NonACDDuration);
        }

        /// <summary>
        /// Transfer to an HDU
        /// 
        /// If RNA's are asymetic - which is the default - then the single ACD call is broken down into two 
        /// segments - one ACD to the other HD/mono extension and the second segment a non-ACD to the final extension.
        /// 
        /// If RNA's are symetic then.... the ACD should be asymetric and is broken into 2 segments?  4 if we take HD into account.
        /// </summary>
        [Test]
        public void RingGroupBlindTransferToHDExtension()
        {
            // For this test, we need to assure that we take credit for the agent state.
            GlobalStats.StatisticGlobal.ForceLoad();
            // TestSMSettings is built, set to credit transferred ACD calls as ACD for every
            // transferred segment, and put into the global statistics with TestReplace after
            // ForceLoad. The replacement has to be in place before the first InjectRecord, because
            // the assertions at the end depend on the setting being active while the records are
            // processed.
            TestSMSettings testSmSettings = new TestSMSettings();
            testSmSettings.SetCreditTransferredACDCallsAsACDForAllTransferredSegments(true);
            GlobalStats.StatisticGlobal.TestReplace(testSmSettings);
            // Opening short record for this scenario.
            base.InjectRecord("33R12300020150616");
            // Four setup records for 7103 and 5202 before the call. The first two each name both
            // numbers, and the last two take the shapes of the per-member setup record and the
            // record used for 1002 in ExtnTransfersNonACDToExtn.
            base.InjectRecord("--y142335|43|2|49|7103-|236640724|3019|1300|13|5202|7103|1|");
            base.InjectRecord("--y142335|44|2|49|5202-|236901836|3019|1300|13|5202|7103|1|");
            base.InjectRecord("--y142335|45|1|50|7103-|236640724|3017|278|11|0|");
            base.InjectRecord("--y142335|46|1|50|5202-|236901836|3015|270|6|0|");
            // Only 1001 rings here, then the 1000 records and 1001's answer follow, so there is no
            // release phase for other members.
            base.InjectRecord("--y142409|47|1|49|1001-|236622764|3010|197|10|1079|10|9203|9004|Alex 9004|91331000||1078|365|Alex 9004|3|7|9204|||91331000||0|7|9204|||||0|91331000|DD383541FC9F013D24B3|||7|9204|1000|Queue - 1000|91331000||0|");
            base.InjectRecord("--y142409|48|1|49|1000-|236619172|3032|541|10|1079|10|9203|9004|Alex 9004|91331000||1078|365|Alex 9004|3|7|9204|1001|Alex Morgan|||0|DD383541FC9F013D24B3|||");
            base.InjectRecord("--y142415|49|1|49|1000-|236619172|3032|545|6|1079|10|9203|9004|Alex 9004|||1078|365|Alex 9004|3|7|9204|1001|Alex Morgan|||1079|DD383541FC9F013D24B3|||");
            base.InjectRecord("--y142415|50|1|49|1001-|236622764|3005|78|2|1079|10|9203|9004|Alex 9004|91331000||1078|365|Alex 9004|3|7|9204|1001|Alex Morgan|91331000||0|DD383541FC9F013D24B3|||");
            // Consult record for 1001 with a new identifier.
            base.InjectRecord("--y142424|51|1|50|1001-|236622764|3008|150|7|1079|DD383541FC9F013D25DE|DD383541FC9F013D24B3||");
            // 5202 rings under the consult identifier and 1001 gets a record naming it.
            base.InjectRecord("--y142430|52|1|49|5202-|236901836|3010|197|10|1080|7|9204|1001|Alex Morgan|5202||1079|7|9204|||5202||0|7|9204|||||0|5202|DD383541FC9F013D25DE|||7|9204|||5202||0|");
            base.InjectRecord("--y142430|53|1|49|1001-|236622764|3003|32|1|1079|7|9204|5202|HDU2 HDU2|5202||1080|7|9204|||5202||0|DD383541FC9F013D25DE|DD383541FC9F013D24B3||");
            // 5202 gets a record under a new identifier with the consult one as related, before
            // 1001's three-identifier record: the same target-first order as the blind transfer
            // test.
            base.InjectRecord("--y142435|54|1|49|5202-|236901836|3010|217|10|1080|10|9203|9004|Alex 9004|91331000||1078|365|Alex 9004|3|7|9204|1001|Alex Morgan|91331000||0|7|9204|||||0|91331000|DD383541FC9F013D26BA|DD383541FC9F013D25DE||7|9204|1001|Alex Morgan|91331000||0|");
            base.InjectRecord("--y142435|55|1|50|1001-|236622764|3012|238|6|1079|0|DD383541FC9F013D26BA|DD383541FC9F013D24B3|DD383541FC9F013D25DE|");
            // 5202's record under the transfer identifier, then the end of the call.
            base.InjectRecord("--y142441|56|1|49|5202-|236901836|3005|78|2|1080|10|9203|9004|Alex 9004|91331000||1078|365|Alex 9004|3|7|9204|5202|HDU2 HDU2|91331000||0|DD383541FC9F013D26BA|||");
            base.InjectRecord("--y142447|57|1|49|5202-|236901836|3001|10|6|1080|0|DD383541FC9F013D26BA|||");
            // Two closing short records before the totals are read.
            base.InjectRecord("33R14244720150616");
            base.InjectRecord("33R14254820150616");
            // The ring group sees one external ACD call of 26, with no interflow or abandon.
            Assert.AreEqual(1, ringGroup.QueueTotals.ExternalACDCount);
            Assert.AreEqual(26, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup.QueueTotals.AbandonedCount);
            // With the setting enabled, mHDExtn has one ACD call of 6 and no non-ACD call, so its
            // transferred segment is credited as ACD.
            Assert.AreEqual(0, mHDExtn.ExtensionNow.NonACDCount);
            Assert.AreEqual(1, mHDExtn.ExtensionNow.ACDCount);
            Assert.AreEqual(6, mHDExtn.ExtensionNow.ACDDuration);
        }

        /// <summary>
        /// Supervised transfer from a ring group member to 7001, the reverse-side member checked
        /// through extnsRg2[1]. Only agent states are checked; no totals.
        /// </summary>
        [Test]
        public void SupervisedTransferFromRingGroupToExtension()
        {
            // This test has no opening short record; the ringing records are the first thing
            // injected.
            base.InjectRecord("--y095044|27|1|49|1001-|239165148|3010|197|10|3242|10|9203|8112|Alex2 Trad2|1000||3232|11382|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D32C28B|||7|9204|1000||1000||0|");
            base.InjectRecord("--y095044|28|1|49|1002-|239168740|3010|197|10|3242|10|9203|8112|Alex2 Trad2|1000||3232|11382|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D32C28B|||7|9204|1000||1000||0|");
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());
            // Records on 1000 naming each member, the answer by 1001 and the release of 1002.
            base.InjectRecord("--y095044|29|1|49|1000-|239161556|3032|541|10|3242|10|9203|8112|Alex2 Trad2|1000||3232|11382|Alex2 Trad2|1|7|9204|1001|M1 RG2|||0|717F9FBCB5640D32C28B|||");
            base.InjectRecord("--y095044|30|1|49|1000-|239161556|3032|541|10|3242|10|9203|8112|Alex2 Trad2|1000||3232|11382|Alex2 Trad2|1|7|9204|1002|1002 1002|||0|717F9FBCB5640D32C28B|||");
            base.InjectRecord("--y095048|31|1|49|1000-|239161556|3032|545|6|3242|10|9203|8112|Alex2 Trad2|||3232|11382|Alex2 Trad2|1|7|9204|1001|M1 RG2|||3242|717F9FBCB5640D32C28B|||");
            base.InjectRecord("--y095048|32|1|49|1001-|239165148|3005|78|2|3242|10|9203|8112|Alex2 Trad2|1000||3232|11382|Alex2 Trad2|1|7|9204|1001|M1 RG2|1000||0|717F9FBCB5640D32C28B|||");
            base.InjectRecord("--y095048|33|1|49|1002-|239168740|3001|5|6|3242|0|717F9FBCB5640D32C28B|||");
            Assert.AreEqual(AgentStates.Talking, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            // Consult record, then 7001 rings and 1001 gets a record naming it. The second field
            // again alternates between two series (34, 88, 35, 89).
            base.InjectRecord("--y095137|34|1|50|1001-|239165148|3008|150|7|3242|F913F072A5C30D32D513|717F9FBCB5640D32C28B||");
            base.InjectRecord("--y095138|88|1|49|7001-|149923644|3010|197|10|1296|10|9203|8112|Alex2 Trad2|8337001||1295|11377|Alex2 Trad2|1|7|9204|||8337001||0|7|9204|||||0|8337001|F913F072A5C30D32D513|||7|9204|||8337001||0|");
            base.InjectRecord("--y095140|35|1|49|1001-|239165148|3003|32|1|3242|10|9203|7001|A.Morgan|7001||3243|11383|A.Morgan|1|7|9204|||7001||0|F913F072A5C30D32D513|717F9FBCB5640D32C28B||");
            // 7001 answers the consult; the target is LocalBusy, and after the next 1001 record
            // the first member is on Hold.
            base.InjectRecord("--y095142|89|1|49|7001-|149923644|3005|78|2|1296|10|9203|8112|Alex2 Trad2|8337001||1295|11377|Alex2 Trad2|1|7|9204|7001|Alex2 Morgan|8337001||0|F913F072A5C30D32D513|||");
            Assert.AreEqual(AgentStates.LocalBusy, extnsRg2[1].GetOverridingState());
            base.InjectRecord("--y095144|36|1|49|1001-|239165148|3005|73|2|3242|10|9203|7001|A.Morgan|7001||3243|11383|A.Morgan|1|10|9203|7001|A.Morgan|7001||3243|11383|A.Morgan|1|F913F072A5C30D32D513|717F9FBCB5640D32C28B||");
            Assert.AreEqual(AgentStates.Hold, extns[0].GetOverridingState());
            // Four 7001 records around a new identifier that lists the consult one as related. The
            // last of them has no trailing identifiers. All four come before the 1001
            // three-identifier record that completes the hand-over.
            base.InjectRecord("--y095155|90|1|50|7001-|149923644|3025|537|2|1296|10|9203|8112||8337001||1295|11377||1|F913F072A5C30D32D68F|F913F072A5C30D32D513||");
            base.InjectRecord("--y095155|91|1|49|7001-|149923644|3005|97|2|1296|10|9203|8112|Alex2 Trad2|8337001||1295|11377|Alex2 Trad2|1|10|9203|||8337001||1295|11377||1|F913F072A5C30D32D68F|F913F072A5C30D32D513||");
            base.InjectRecord("--y095155|92|1|50|7001-|149923644|3025|473|2|1296|10|9203|8112|Alex2 Trad2|8337001||1295|11377|Alex2 Trad2|1|F913F072A5C30D32D68F|||");
            base.InjectRecord("--y095155|93|1|49|7001-|149923644|3040|613|2|1296|10|9203|8112|Alex2 Trad2|8337001||1295|11377|Alex2 Trad2|1|7|9204|7001|Alex2 Morgan|||0|");
            base.InjectRecord("--y095156|37|1|50|1001-|239165148|3012|238|6|3242|0|F913F072A5C30D32D68F|717F9FBCB5640D32C28B|F913F072A5C30D32D513|");
            // A later 1001 record with its own identifier and no related identifiers, then the
            // ends of the 7001 call and of that later 1001 call.
            base.InjectRecord("--y095213|38|1|50|1001-|239165148|3008|158|7|3244|F913F072A5C30D32D7D7|||");
            base.InjectRecord("--y095218|94|1|49|7001-|149923644|3001|5|6|1296|0|F913F072A5C30D32D68F|||");
            base.InjectRecord("--y095221|39|1|49|1001-|239165148|3001|10|6|3244|0|F913F072A5C30D32D7D7|||");
            // No totals are checked here. After the transfer and both hang-ups, all four members
            // across both ring groups must be Available, so no member is left in Hold, LocalBusy
            // or Talking.
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState());
        }

        /// <summary>
        /// The first member starts a transfer to 7001 and completes it before 7001 is checked as
        /// ringing; the call then reaches 1001 again. The test checks that only the first answer
        /// counts for the ring group and that the target gets nothing.
        /// </summary>
        [Test]
        public void RingGroupCallTransferIgnored()
        {
            // Opening short record.
            base.InjectRecord("97R10150120150127");
            // Ringing records for the two members; the second field wraps from 99 to 01 between
            // the 1000 records, so these values are not in increasing order here.
            base.InjectRecord("--y101530|97|1|49|1001-|239165148|3010|197|10|3250|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D3336B7|||7|9204|1000||1000||0|");
            base.InjectRecord("--y101530|98|1|49|1002-|239168740|3010|197|10|3250|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D3336B7|||7|9204|1000||1000||0|");
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());

            // Records on 1000 naming each member, the answer by 1001 and the release of 1002.
            base.InjectRecord("--y101530|99|1|49|1000-|239161556|3032|541|10|3250|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|7|9204|1001|M1 RG2|||0|717F9FBCB5640D3336B7|||");
            base.InjectRecord("--y101530|01|1|49|1000-|239161556|3032|541|10|3250|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|7|9204|1002|1002 1002|||0|717F9FBCB5640D3336B7|||");
            base.InjectRecord("--y101532|02|1|49|1000-|239161556|3032|545|6|3250|10|9203|8112|Alex2 Trad2|||3249|11387|Alex2 Trad2|1|7|9204|1001|M1 RG2|||3250|717F9FBCB5640D3336B7|||");
            base.InjectRecord("--y101532|03|1|49|1001-|239165148|3005|78|2|3250|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|7|9204|1001|M1 RG2|1000||0|717F9FBCB5640D3336B7|||");
            base.InjectRecord("--y101532|04|1|49|1002-|239168740|3001|5|6|3250|0|717F9FBCB5640D3336B7|||");
            // Consult record, a 1001 record naming 7001, then 1001's three-identifier record, all
            // before any 7001 record. Both members are Available right after.
            base.InjectRecord("--y101536|05|1|50|1001-|239165148|3008|150|7|3250|F913F072A5C30D334599|717F9FBCB5640D3336B7||");
            base.InjectRecord("--y101538|06|1|49|1001-|239165148|3003|32|1|3250|10|9203|7001|A.Morgan|7001||3253|11388|A.Morgan|1|7|9204|||7001||0|F913F072A5C30D334599|717F9FBCB5640D3336B7||");
            base.InjectRecord("--y101540|07|1|50|1001-|239165148|3012|238|6|3250|0|F913F072A5C30D3345D7|717F9FBCB5640D3336B7|F913F072A5C30D334599|");
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            // 7001 records injected after the transfer was completed, including a final one that
            // ends its call. The checks below expect them to leave extnsRg2[1] Available and with
            // no recorded time.
            base.InjectRecord("--y101541|99|1|49|7001-|149923644|3010|197|10|1300|10|9203|8112|Alex2 Trad2|8337001||1299|11379|Alex2 Trad2|1|7|9204|||8337001||0|7|9204|||||0|8337001|F913F072A5C30D334599|||7|");
            base.InjectRecord("--y101542|01|1|50|7001-|149923644|3025|537|10|1300|10|9203|8112|Alex2 Trad2|8337001||1299|11379|Alex2 Trad2|1|F913F072A5C30D3345D7|F913F072A5C30D334599||");
            base.InjectRecord("--y101543|02|1|49|7001-|149923644|3010|217|10|1300|10|9203|8112|Alex2 Trad2|8337001||1299|11379|Alex2 Trad2|1|10|9203|||8337001||1299|11379||1|7|9204|||||0|8337001|F913F072A5C3");
            base.InjectRecord("--y101611|03|1|49|7001-|149923644|3001|5|6|1300|0|F913F072A5C30D3345D7|||");
            // 1001 rings and answers under the transfer identifier, with its second field back in
            // the first series (08, 09).
            base.InjectRecord("--y101622|08|1|49|1001-|239165148|3010|209|10|3255|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|10|9203|||1000||3253|11388||0|7|9204|||||0|1000|F913F072A5C30D3345D7|||10|9203|||1000||3253|11388||0|");
            base.InjectRecord("--y101626|09|1|49|1001-|239165148|3005|78|2|3255|10|9203|8112|Alex2 Trad2|1000||3249|11387|Alex2 Trad2|1|7|9204|1001|M1 RG2|1000||0|F913F072A5C30D3345D7|||");
            // The first member's second answer leaves it LocalBusy, not Talking, so it is not
            // counted as a new ACD call. The target stays Available.
            Assert.AreEqual(AgentStates.LocalBusy, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState());
            // End of the call, then the closing short record.
            base.InjectRecord("--y101634|10|1|49|1001-|239165148|3001|10|6|3255|0|F913F072A5C30D3345D7|||");
            base.InjectRecord("98R10164020150127");

            // Only the first answer counts: ringGroup has one external ACD call of 8, no interflow
            // or abandon.
            Assert.AreEqual(1, ringGroup.QueueTotals.ExternalACDCount);
            Assert.AreEqual(8, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup.QueueTotals.AbandonedCount);
            // Neither ringGroup2 nor extnsRg2[1] gets any ACD or non-ACD time from the attempted
            // transfer.
            Assert.AreEqual(0, ringGroup2.QueueTotals.ExternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonedCount);
            Assert.AreEqual(0, extnsRg2[1].ExtensionNow.ACDCount);
            Assert.AreEqual(0, extnsRg2[1].ExtensionNow.ACDDuration);
            Assert.AreEqual(0, extnsRg2[1].ExtensionNow.NonACDDuration);
        }

        /// <summary>
        /// Blind transfer from a member of the first ring group into the second ring group, reached
        /// through 1100. The test checks that the call is counted once in each group and that only
        /// the members who answered are credited.
        /// </summary>
        [Test]
        public void RingGroupBlindTransferToRingGroup()
        {
            // Opening short record, then ringing records for the two members of ringGroup.
            base.InjectRecord("96R10400120150127");
            base.InjectRecord("--y104447|21|1|49|1001-|239165148|3010|197|10|3258|10|9203|8112|Alex2 Trad2|1000||3257|11391|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D33BFED|||7|9204|1000||1000||0|");
            base.InjectRecord("--y104447|22|1|49|1002-|239168740|3010|197|10|3258|10|9203|8112|Alex2 Trad2|1000||3257|11391|Alex2 Trad2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D33BFED|||7|9204|1000||1000||0|");
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());

            // Records on 1000 naming each member, then the answer by 1001 and the release of 1002.
            base.InjectRecord("--y104447|23|1|49|1000-|239161556|3032|541|10|3258|10|9203|8112|Alex2 Trad2|1000||3257|11391|Alex2 Trad2|1|7|9204|1001|M1 RG2|||0|717F9FBCB5640D33BFED|||");
            base.InjectRecord("--y104447|24|1|49|1000-|239161556|3032|541|10|3258|10|9203|8112|Alex2 Trad2|1000||3257|11391|Alex2 Trad2|1|7|9204|1002|1002 1002|||0|717F9FBCB5640D33BFED|||");
            base.InjectRecord("--y104451|25|1|49|1000-|239161556|3032|545|6|3258|10|9203|8112|Alex2 Trad2|||3257|11391|Alex2 Trad2|1|7|9204|1001|M1 RG2|||3258|717F9FBCB5640D33BFED|||");
            base.InjectRecord("--y104451|26|1|49|1001-|239165148|3005|78|2|3258|10|9203|8112|Alex2 Trad2|1000||3257|11391|Alex2 Trad2|1|7|9204|1001|M1 RG2|1000||0|717F9FBCB5640D33BFED|||");
            base.InjectRecord("--y104451|27|1|49|1002-|239168740|3001|5|6|3258|0|717F9FBCB5640D33BFED|||");
            Assert.AreEqual(AgentStates.Talking, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());

            // Consult record for 1001, then a short record injected in the middle of the call,
            // before the second ring group starts ringing.
            base.InjectRecord("--y104455|28|1|50|1001-|239165148|3008|150|7|3258|F913F072A5C30D33CEE6|717F9FBCB5640D33BFED||");
            base.InjectRecord("97R10450120150127");
            // ringGroup2's members 7000 and 7001 ring under the consult identifier; both are
            // checked as Ringing.
            base.InjectRecord("--y104501|19|1|49|7000-|149920052|3010|197|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D33CEE6|||7|9204|1100||8331100||0|");
            base.InjectRecord("--y104501|20|1|49|7001-|149923644|3010|197|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D33CEE6|||7|9204|1100||8331100||0|");
            Assert.AreEqual(AgentStates.Ringing, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extnsRg2[1].GetOverridingState());

            // Records on 1100 naming each ringGroup2 member, then a 1001 record naming 1100.
            base.InjectRecord("--y104501|21|1|49|1100-|149916460|3032|541|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|7000|Alex Morgan|||0|F913F072A5C30D33CEE6|||");
            base.InjectRecord("--y104501|22|1|49|1100-|149916460|3032|541|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|7001|Alex2 Morgan|||0|F913F072A5C30D33CEE6|||");
            base.InjectRecord("--y104502|29|1|49|1001-|239165148|3003|32|1|3258|10|9203|1100||1100||3251|11392||1|7|9204|||1100||0|F913F072A5C30D33CEE6|717F9FBCB5640D33BFED||");
            // Before the first member's hand-over record, the 1100, 7000 and 7001 records move to
            // a new identifier that lists the consult one as related.
            base.InjectRecord("--y104504|23|1|49|1100-|149916460|3010|217|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|10|9203|||8331100||1303|11381||1|7|9204|||||0|8331100|F913F072A5C30D33CFB5|F913F072A5C30D33CEE6||10|9203|||8331100||1303|11381||1|");
            base.InjectRecord("--y104504|24|1|49|7000-|149920052|3040|613|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|7000|Alex Morgan|||0|");
            base.InjectRecord("--y104504|25|1|49|7001-|149923644|3040|613|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|7001|Alex2 Morgan|||0|");
            base.InjectRecord("--y104504|26|1|50|7000-|149920052|3025|537|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|F913F072A5C30D33CFB5|F913F072A5C30D33CEE6||");
            base.InjectRecord("--y104504|27|1|49|7000-|149920052|3010|217|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|10|9203|||8331100||1303|11381||1|7|9204|||||0|8331100|F913F072A5C30D33CFB5|F913F072A5C30D33CEE6||7|9204|1100||8331100||0|");
            base.InjectRecord("--y104504|28|1|50|7001-|149923644|3025|537|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|F913F072A5C30D33CFB5|F913F072A5C30D33CEE6||");
            base.InjectRecord("--y104504|29|1|49|7001-|149923644|3010|217|10|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|10|9203|||8331100||1303|11381||1|7|9204|||||0|8331100|F913F072A5C30D33CFB5|F913F072A5C30D33CEE6||7|9204|1100||8331100||0|");
            // 1001's three-identifier record completes the transfer. Then records on 1100, the
            // answer by 7000 and the release of 7001 follow.
            base.InjectRecord("--y104505|30|1|50|1001-|239165148|3012|238|6|3258|0|F913F072A5C30D33CFB5|717F9FBCB5640D33BFED|F913F072A5C30D33CEE6|");
            base.InjectRecord("--y104510|30|1|49|1100-|149916460|3032|545|6|1304|10|9203|8112|Alex2 Trad2|||1303|11381|Alex2 Trad2|1|7|9204|7000|Alex Morgan|||1304|F913F072A5C30D33CFB5|||");
            base.InjectRecord("--y104510|31|1|49|7000-|149920052|3005|78|2|1304|10|9203|8112|Alex2 Trad2|8331100||1303|11381|Alex2 Trad2|1|7|9204|7000|Alex Morgan|8331100||0|F913F072A5C30D33CFB5|||");
            base.InjectRecord("--y104510|32|1|49|7001-|149923644|3001|5|6|1304|0|F913F072A5C30D33CFB5|||");
            // Both ringGroup members are Available, extnsRg2[0] is Talking and extnsRg2[1] is
            // Available.
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            Assert.AreEqual(AgentStates.Talking, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState());

            // 7000 ends the call; extnsRg2[1] must still be Available afterwards.
            base.InjectRecord("--y104515|33|1|49|7000-|149920052|3001|10|6|1304|0|F913F072A5C30D33CFB5|||");
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState());
            // Two closing short records before the totals of both groups are read.
            base.InjectRecord("98R10451520150127");
            base.InjectRecord("98R10461620150127");

            // The call is counted once in each ring group: ringGroup has one external ACD call of
            // 14 and ringGroup2 one of 5. Neither group has an interflow or an abandon.
            Assert.AreEqual(1, ringGroup.QueueTotals.ExternalACDCount);
            Assert.AreEqual(14, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup.QueueTotals.AbandonedCount);
            Assert.AreEqual(1, ringGroup2.QueueTotals.ExternalACDCount);
            Assert.AreEqual(5, ringGroup2.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonedCount);
            // ringGroup2's 5 equals extnsRg2[0]'s ACDDuration of 5, but ringGroup's 14 differs
            // from extns[0]'s 4, so the first group's queue duration is not just its answering
            // member's ACD time. Members that only rang get nothing.
            Assert.AreEqual(1, extns[0].ExtensionNow.ACDCount);
            Assert.AreEqual(4, extns[0].ExtensionNow.ACDDuration);
            Assert.AreEqual(0, extns[0].ExtensionNow.NonACDDuration);
            Assert.AreEqual(0, extns[1].ExtensionNow.ACDCount);
            Assert.AreEqual(0, extns[1].ExtensionNow.ACDDuration);
            Assert.AreEqual(0, extns[1].ExtensionNow.NonACDDuration);
            Assert.AreEqual(1, extnsRg2[0].ExtensionNow.ACDCount);
            Assert.AreEqual(5, extnsRg2[0].ExtensionNow.ACDDuration);
            Assert.AreEqual(0, extnsRg2[0].ExtensionNow.NonACDDuration);
            Assert.AreEqual(0, extnsRg2[1].ExtensionNow.ACDCount);
            Assert.AreEqual(0, extnsRg2[1].ExtensionNow.ACDDuration);
            Assert.AreEqual(0, extnsRg2[1].ExtensionNow.NonACDDuration);
        }

        /// <summary>
        /// Given an atempt is asssigned - if that attempt is not answered by the ring attempt 
        /// then another ring attempt is given. We need to ignore the assigned attempts
        /// that were not ringing.
        /// </summary>
        [Test]
        public void ExtnBlindTransfersToRingGroup()
        {
            // AgentRingingStateTime is set on extnsRg2[0] before any record, so it is already in
            // force when that member's ringing record arrives later in the test.
            extnsRg2[0].AgentRingingStateTime = 20;
            // Opening short record.
            base.InjectRecord("36R14500020140714");
            // The call starts between two plain extensions, 1002 and 1001, with no ring group
            // involved, until 1001 consults the ring group number 1100.
            base.InjectRecord("--y145506|41|1|50|1002-|213451860|3008|158|7|3328|F913F072A5C30D3863AB|||");
            base.InjectRecord("--y145507|42|1|49|1001-|213513900|3010|197|10|3329|7|9204|1002|Robin2 Lee2|1001||3328|7|9204|||1001||0|7|9204|||||0|1001|F913F072A5C30D3863AB|||7|9204|||6101||0|");
            base.InjectRecord("--y145507|43|1|49|1002-|213451860|3003|32|1|3328|7|9204|1001|Robin1 Lee1|1001||3329|7|9204|||1001||0|F913F072A5C30D3863AB|||");
            base.InjectRecord("--y145513|44|1|49|1001-|213513900|3005|78|2|3329|7|9204|1002|Robin2 Lee2|1001||3328|7|9204|1001|Robin1 Lee1|1001||0|F913F072A5C30D3863AB|||");
            base.InjectRecord("--y145513|45|1|49|1002-|213451860|3005|73|2|3328|7|9204|1001|Robin1 Lee1|6101||3329|7|9204|1001|Robin1 Lee1|1001||3329|F913F072A5C30D3863AB|||");
            // A 1002 record on the first call, then 1001's consult record with a new identifier.
            // This test reads ExtensionNow.EventState directly rather than GetOverridingState, and
            // expects Consult after these records.
            base.InjectRecord("--y145536|53|1|50|1002-|213451860|3007|133|5|3328|F913F072A5C30D3863AB|||");
            base.InjectRecord("--y145536|54|1|50|1001-|213513900|3008|150|7|3329|F913F072A5C30D3865F6|F913F072A5C30D3863AB||");
            Assert.AreEqual(extns[1].ExtensionNow.EventState, AgentStates.Consult);
            // 7000 rings under the consult identifier. Its EventState is Ringing while its
            // AvailableState is still Available.
            base.InjectRecord("--y145540|37|1|49|7000-|212956476|3010|197|10|1367|10|9203|1001|Robin1 Lee|8331100||1366|11420|Robin1 Lee|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D3865F6|||7|9204|1100||8331100||0|");
            Assert.AreEqual(extnsRg2[0].ExtensionNow.EventState, AgentStates.Ringing);
            Assert.AreEqual(extnsRg2[0].ExtensionNow.AvailableState, AgentAvailableState.Available);
            // A 1100 record naming 7000, then a 1001 record naming 1100.
            base.InjectRecord("--y145540|38|1|49|1100-|202641852|3032|541|10|1367|10|9203|1001|Robin1 Lee|8331100||1366|11420|Robin1 Lee|1|7|9204|7000|jordan blake|||0|F913F072A5C30D3865F6|||");
            base.InjectRecord("--y145541|55|1|49|1001-|213513900|3003|32|1|3329|10|9203|1100||1100||3332|11434||1|7|9204|||1100||0|F913F072A5C30D3865F6|F913F072A5C30D3863AB||");
            // 1002 and then 1001 records under a new identifier; after 1001's three-identifier
            // record, extns[1] is in Transfer.
            base.InjectRecord("--y145546|56|1|49|1002-|213451860|3003|56|1|3328|10|9203|1100||1001||3332|11434||1|7|9204|1001|Robin1 Lee1|1001||0|F913F072A5C30D3866D0|F913F072A5C30D3863AB||");
            base.InjectRecord("--y145546|57|1|50|1001-|213513900|3012|238|6|3329|0|F913F072A5C30D3866D0|F913F072A5C30D3863AB|F913F072A5C30D3865F6|");
            Assert.AreEqual(extns[1].ExtensionNow.EventState, AgentStates.Transfer);
            // 1100 and 7000 move to the new identifier, then a further 1100 record naming 7000.
            base.InjectRecord("--y145546|39|1|49|1100-|202641852|3010|217|10|1367|10|9203|1002|Robin2 Lee|8331100||1366|11420|Robin2 Lee|1|10|9203|||8331100||1366|11420||1|7|9204|||||0|8331100|F913F072A5C30D3866D0|F913F072A5C30D3865F6||10|9203|||8331100||1366|11420||1|");
            base.InjectRecord("--y145546|42|1|49|7000-|212956476|3010|217|10|1367|10|9203|1002|Robin2 Lee|8331100||1366|11420|Robin2 Lee|1|10|9203|||8331100||1366|11420||1|7|9204|||||0|8331100|F913F072A5C30D3866D0|F913F072A5C30D3865F6||7|9204|1100||8331100||0|");
            base.InjectRecord("--y145546|43|1|49|1100-|202641852|3032|545|6|1367|10|9203|1002|Robin2 Lee|||1366|11420|Robin2 Lee|1|7|9204|7000|jordan blake|||1367|F913F072A5C30D3866D0|||");
            // A short record in the middle of the call, just before 7000 answers.
            base.InjectRecord("36R14554620140714");
            // 7000 answers and 1002 gets a record naming it. extnsRg2[0] is then Talking, extns[1]
            // stays in Transfer and ringGroup2 has one ACD entry.
            base.InjectRecord("--y145546|44|1|49|7000-|212956476|3005|78|2|1367|10|9203|1002|Robin2 Lee|8331100||1366|11420|Robin2 Lee|1|7|9204|7000|jordan blake|8331100||0|F913F072A5C30D3866D0|||");
            base.InjectRecord("--y145548|58|1|49|1002-|213451860|3005|73|2|3328|10|9203|7000|j.blake|1001||3332|11434|j.blake|1|10|9203|7000|j.blake|1001||3332|11434|j.blake|1|F913F072A5C30D3866D0|||");
            Assert.AreEqual(extnsRg2[0].ExtensionNow.EventState, AgentStates.Talking);
            Assert.AreEqual(extns[1].ExtensionNow.EventState, AgentStates.Transfer);
            Assert.AreEqual(ringGroup2.QueueNow.ACD.Count, 1);
            // Both ends hang up; both members go to Idle and ringGroup2 has no ACD entry left.
            base.InjectRecord("--y145552|45|1|49|7000-|212956476|3001|10|6|1367|0|F913F072A5C30D3866D0|||");
            base.InjectRecord("--y145553|59|1|49|1002-|213451860|3001|5|6|3328|0|F913F072A5C30D3866D0|||");
            Assert.AreEqual(extnsRg2[0].ExtensionNow.EventState, AgentStates.Idle);
            Assert.AreEqual(extns[1].ExtensionNow.EventState, AgentStates.Idle);
            // The answering member of the second group is credited one ACD call of 6.
            Assert.AreEqual(extnsRg2[0].ExtensionNow.ACDDuration, 6);
            Assert.AreEqual(extnsRg2[0].ExtensionNow.ACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueNow.ACD.Count, 0);
            // Two closing short records, after which the running totals of ringGroup2 are read.
            base.InjectRecord("37R14555320140714");
            base.InjectRecord("37R14565420140714");

            // One offered and one answered external ACD call of 6, so AnswerPercent is 100 (1
            // answered out of 1 offered). ShortTalkCount is 1, no abandon, no interflow and
            // nothing internal.
            Assert.AreEqual(6, ringGroup2.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.ExternalACDCount);
            Assert.AreEqual(6, ringGroup2.QueueTotals.TotalTTAns);
            Assert.AreEqual(1, ringGroup2.QueueTotals.ShortTalkCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonedCount);
            Assert.AreEqual(100, ringGroup2.QueueTotals.AnswerPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.Offered);

            // Last15Mins and Last60Mins match the running totals while the call is recent.
            Assert.AreEqual(6, ringGroup2.QueueTotals.Last15Mins.ExternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.Last15Mins.ExternalACDCount);
            Assert.AreEqual(6, ringGroup2.QueueTotals.Last15Mins.TotalTTAns);
            Assert.AreEqual(100, ringGroup2.QueueTotals.Last15Mins.AnswerPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.InternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.InternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.Last15Mins.Offered);

            Assert.AreEqual(6, ringGroup2.QueueTotals.Last60Mins.ExternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.Last60Mins.ExternalACDCount);
            Assert.AreEqual(6, ringGroup2.QueueTotals.Last60Mins.TotalTTAns);
            Assert.AreEqual(100, ringGroup2.QueueTotals.Last60Mins.AnswerPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.InternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.InternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.Last60Mins.Offered);

            // A later short record. After it, QueueTotals keeps every value, while Last15Mins and
            // Last60Mins drop to zero: the windows stop holding the call while the running totals
            // keep it. With Offered at 0, the windows report AnswerPercent as 0.
            base.InjectRecord("38R16555120140714");
            Assert.AreEqual(6, ringGroup2.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.ExternalACDCount);
            Assert.AreEqual(6, ringGroup2.QueueTotals.TotalTTAns);
            Assert.AreEqual(1, ringGroup2.QueueTotals.ShortTalkCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.AbandonedCount);
            Assert.AreEqual(100, ringGroup2.QueueTotals.AnswerPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InterflowCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.InternalACDDuration);
            Assert.AreEqual(1, ringGroup2.QueueTotals.Offered);

            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.ExternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.TotalTTAns);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.AnswerPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last15Mins.Offered);

            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.ExternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.TotalTTAns);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.AnswerPercent);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.InternalACDCount);
            Assert.AreEqual(0, ringGroup2.QueueTotals.Last60Mins.Offered);
        }
        
        /// <summary>
        /// Help the states of the ring group extensions are correct along with the queue stats.
        /// </summary>
        [Test]
        public void RingGroupExtnStatesBlindTransfer()
        {
            // Opening short record, then two members ring and 1002 answers; the check right after
            // reads extns[1], and 1001's release leaves extns[0] Available.
            base.InjectRecord("36R10400020140714");
            base.InjectRecord("--y104447|33|1|49|1002-|257743020|3010|197|10|24|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C2570A|||7|9204|1000||1000||0|");
            base.InjectRecord("--y104447|34|1|49|1001-|257686620|3010|197|10|24|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C2570A|||7|9204|1000||1000||0|");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Ringing));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Ringing));

            base.InjectRecord("--y104447|35|1|49|1000-|253411332|3032|541|10|24|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|1002|7905 RGE|||0|BBD450D22B6002C2570A|||");
            base.InjectRecord("--y104447|36|1|49|1000-|253411332|3032|541|10|24|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|1001|7904 RGE|||0|BBD450D22B6002C2570A|||");
            base.InjectRecord("--y104453|37|1|49|1000-|253411332|3032|545|6|24|10|9203|6103|6103|||23|10425|6103|3|7|9204|1002|7905 RGE|||24|BBD450D22B6002C2570A|||");
            base.InjectRecord("--y104453|38|1|49|1002-|257743020|3005|78|2|24|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|1002|7905 RGE|1000||0|BBD450D22B6002C2570A|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));
            base.InjectRecord("--y104453|39|1|49|1001-|257686620|3001|5|6|24|0|BBD450D22B6002C2570A|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            // A short record before the consult; the member on the call must still go on Hold at
            // the next record.
            base.InjectRecord("35R10450020140714");
            // Consult record for 1002 with a new identifier; extns[1] goes on Hold.
            base.InjectRecord("--y104501|40|1|50|1002-|257743020|3008|150|7|24|2B2CE6D3F06403CCBE19|BBD450D22B6002C2570A||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            // 1001 rings under the consult identifier and 1002 gets a record naming it. extns[1]
            // is still on Hold.
            base.InjectRecord("--y104505|41|1|49|1001-|257686620|3010|197|10|25|7|9204|1002|7905 RGE|1001||24|7|9204|||1001||0|7|9204|||||0|1001|2B2CE6D3F06403CCBE19|||7|9204|||1001||0|");
            base.InjectRecord("--y104505|42|1|49|1002-|257743020|3003|32|1|24|7|9204|1001|7904 RGE|1001||25|7|9204|||1001||0|2B2CE6D3F06403CCBE19|BBD450D22B6002C2570A||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            // 1001 gets a record under a new identifier before 1002's three-identifier record: the
            // target-first order of a blind transfer. extns[1] is Available right after.
            base.InjectRecord("--y104508|43|1|49|1001-|257686620|3010|217|10|25|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|1002|7905 RGE|1000||0|7|9204|||||0|1000|2B2CE6D3F06403CCBEA5|2B2CE6D3F06403CCBE19||7|9204|1002|7905 RGE|1000||0|");
            base.InjectRecord("--y104508|44|1|50|1002-|257743020|3012|238|6|24|0|2B2CE6D3F06403CCBEA5|BBD450D22B6002C2570A|2B2CE6D3F06403CCBE19|");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            // The target answers and is Talking, then ends the call.
            base.InjectRecord("--y104511|45|1|49|1001-|257686620|3005|78|2|25|10|9203|6103|6103|1000||23|10425|6103|3|7|9204|1001|7904 RGE|1000||0|2B2CE6D3F06403CCBEA5|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            base.InjectRecord("--y104517|46|1|49|1001-|257686620|3001|10|6|25|0|2B2CE6D3F06403CCBEA5|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            // Each member is credited one ACD call, 8 for the first answerer and 6 for the
            // transfer target, so the call's ACD time is split between the two members.
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Extension 1 should have had exactly one ACD call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDDuration, 8, "Extension 0 ACD duration should be 8.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Extension 0 should have had exactly one ACD call.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDDuration, 6, "Extension 0 ACD duration should be 6.");
        }

        /// <summary>
        /// Help the states of the ring group extensions are correct along with the queue stats.
        /// </summary>
        [Test]
        public void RingGroupExtnStatesSupervisedTransfer()
        {
            // Opening short record, then two members ring and 1002 answers, with 1001 released.
            base.InjectRecord("7R11500020140714");
            base.InjectRecord("--y115025|59|1|49|1002-|257743020|3010|197|10|28|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C38A93|||7|9204|1000||1000||0|");
            base.InjectRecord("--y115025|60|1|49|1001-|257686620|3010|197|10|28|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C38A93|||7|9204|1000||1000||0|");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Ringing));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Ringing));
            base.InjectRecord("--y115025|61|1|49|1000-|253411332|3032|541|10|28|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|1002|7905 RGE|||0|BBD450D22B6002C38A93|||");
            base.InjectRecord("--y115025|62|1|49|1000-|253411332|3032|541|10|28|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|1001|7904 RGE|||0|BBD450D22B6002C38A93|||");
            base.InjectRecord("--y115028|63|1|49|1000-|253411332|3032|545|6|28|10|9203|6103|6103|||27|10426|6103|3|7|9204|1002|7905 RGE|||28|BBD450D22B6002C38A93|||");
            base.InjectRecord("--y115028|64|1|49|1002-|257743020|3005|78|2|28|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|1002|7905 RGE|1000||0|BBD450D22B6002C38A93|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));
            base.InjectRecord("--y115028|65|1|49|1001-|257686620|3001|5|6|28|0|BBD450D22B6002C38A93|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            // Consult record; extns[1] goes on Hold and stays on Hold after 1001 rings and gets a
            // record naming it.
            base.InjectRecord("--y115031|66|1|50|1002-|257743020|3008|150|7|28|2B2CE6D3F06403CDF118|BBD450D22B6002C38A93||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            base.InjectRecord("--y115037|67|1|49|1001-|257686620|3010|197|10|29|7|9204|1002|7905 RGE|1001||28|7|9204|||1001||0|7|9204|||||0|1001|2B2CE6D3F06403CDF118|||7|9204|||1001||0|");
            base.InjectRecord("--y115037|68|1|49|1002-|257743020|3003|32|1|28|7|9204|1001|7904 RGE|1001||29|7|9204|||1001||0|2B2CE6D3F06403CDF118|BBD450D22B6002C38A93||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            // 1001 answers the consult; extns[1] stays on Hold and extns[0] is LocalBusy.
            base.InjectRecord("--y115041|69|1|49|1001-|257686620|3005|78|2|29|7|9204|1002|7905 RGE|1001||28|7|9204|1001|7904 RGE|1001||0|2B2CE6D3F06403CDF118|||");
            base.InjectRecord("--y115041|70|1|49|1002-|257743020|3005|73|2|28|7|9204|1001|7904 RGE|1001||29|7|9204|1001|7904 RGE|1001||29|2B2CE6D3F06403CDF118|BBD450D22B6002C38A93||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.LocalBusy));
            // 1002's three-identifier record is injected before the target's record, the
            // supervised order; extns[1] is Available right after.
            base.InjectRecord("--y115048|71|1|50|1002-|257743020|3012|238|6|28|0|2B2CE6D3F06403CDF260|BBD450D22B6002C38A93|2B2CE6D3F06403CDF118|");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            // Target record under the transfer identifier; extns[0] is Talking.
            base.InjectRecord("--y115048|72|1|49|1001-|257686620|3005|97|2|29|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|1002|7905 RGE|1000||0|2B2CE6D3F06403CDF260|2B2CE6D3F06403CDF118||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Talking));
            // Two further 1001 records, the second with no trailing identifier, then the end of
            // the call.
            base.InjectRecord("--y115048|73|1|50|1001-|257686620|3025|473|2|29|10|9203|6103|6103|1000||27|10426|6103|3|2B2CE6D3F06403CDF260|||");
            base.InjectRecord("--y115048|74|1|49|1001-|257686620|3040|613|2|29|10|9203|6103|6103|1000||27|10426|6103|3|7|9204|1001|7904 RGE|||0|");
            base.InjectRecord("--y115053|75|1|49|1001-|257686620|3001|10|6|29|0|2B2CE6D3F06403CDF260|||");
            // Both members end Available.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            // As in the blind case each member gets one ACD call, here 3 and 5. The target's
            // LocalBusy consult period before the hand-over gives it no second ACD call.
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Extension 1 should have had exactly one ACD call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDDuration, 3, "Extension 0 ACD duration should be 3.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Extension 0 should have had exactly one ACD call.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDDuration, 5, "Extension 0 ACD duration should be 5.");
        }

        /// <summary>
        /// Help the states of the ring group extensions are correct along with the queue stats.
        /// </summary>
        [Test]
        public void RingGroupExtnStatesTransferFailed()
        {
            // Opening short record, then two members ring and 1002 answers, with 1001 released.
            base.InjectRecord("R12550020140714");
            base.InjectRecord("--y125534|88|1|49|1002-|257743020|3010|197|10|32|10|9203|6103|6103|1000||31|10427|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C4BC05|||7|9204|1000||1000||0|");
            base.InjectRecord("--y125534|89|1|49|1001-|257686620|3010|197|10|32|10|9203|6103|6103|1000||31|10427|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C4BC05|||7|9204|1000||1000||0|");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Ringing));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Ringing));
            base.InjectRecord("--y125534|90|1|49|1000-|253411332|3032|541|10|32|10|9203|6103|6103|1000||31|10427|6103|3|7|9204|1002|7905 RGE|||0|BBD450D22B6002C4BC05|||");
            base.InjectRecord("--y125534|91|1|49|1000-|253411332|3032|541|10|32|10|9203|6103|6103|1000||31|10427|6103|3|7|9204|1001|7904 RGE|||0|BBD450D22B6002C4BC05|||");
            base.InjectRecord("--y125537|92|1|49|1000-|253411332|3032|545|6|32|10|9203|6103|6103|||31|10427|6103|3|7|9204|1002|7905 RGE|||32|BBD450D22B6002C4BC05|||");
            base.InjectRecord("--y125537|93|1|49|1002-|257743020|3005|78|2|32|10|9203|6103|6103|1000||31|10427|6103|3|7|9204|1002|7905 RGE|1000||0|BBD450D22B6002C4BC05|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));
            base.InjectRecord("--y125537|94|1|49|1001-|257686620|3001|5|6|32|0|BBD450D22B6002C4BC05|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            // Consult record; extns[1] goes on Hold.
            base.InjectRecord("--y125546|95|1|50|1002-|257743020|3008|150|7|32|2B2CE6D3F06403CF22FF|BBD450D22B6002C4BC05||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            // A 1002 record on the consult identifier alone, as in RingGroupConsultCallBadDigits.
            // No other extension takes part in the consult, and the next record lists the original
            // identifier first, so the member returns to Talking.
            base.InjectRecord("--y125550|96|1|49|1002-|257743020|3006|124|4|32|7|9204|||||0|2B2CE6D3F06403CF22FF|||");
            base.InjectRecord("--y125558|97|1|49|1002-|257743020|3011|234|2|32|10|9203|6103|6103|1000||31|10427|6103|3|7|9204|||||0|BBD450D22B6002C4BC05|2B2CE6D3F06403CF22FF||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));
            // End of the call; extns[1] is Available.
            base.InjectRecord("--y125606|98|1|49|1002-|257743020|3001|10|6|32|0|BBD450D22B6002C4BC05|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            // Only the answering member has an ACD call, and its duration covers time both before
            // and after the consult. extns[0], which only rang at the start, has no ACD call and
            // no duration.
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Extension 1 should have had exactly one ACD call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDDuration, 17, "Extension 0 ACD duration should be 9+8=17.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 0, "Extension 0 should have had exactly one ACD call.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDDuration, 0, "Extension 0 ACD duration should be 0.");
        }

        /// <summary>
        /// Conference, and then return.
        /// </summary>
        [Test]
        public void RingGroupExtnStatesConferenceAndReturn()
        {
            // Opening short record, then two members ring and 1002 answers, with 1001 released.
            base.InjectRecord("R13150020140714");
            base.InjectRecord("--y131854|99|1|49|1002-|257743020|3010|197|10|34|10|9203|6103|6103|1000||35|10428|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C5295A|||7|9204|1000||1000||0|");
            base.InjectRecord("--y131854|01|1|49|1001-|257686620|3010|197|10|34|10|9203|6103|6103|1000||35|10428|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6002C5295A|||7|9204|1000||1000||0|");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Ringing));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Ringing));
            base.InjectRecord("--y131854|02|1|49|1000-|253411332|3032|541|10|34|10|9203|6103|6103|1000||35|10428|6103|3|7|9204|1002|7905 RGE|||0|BBD450D22B6002C5295A|||");
            base.InjectRecord("--y131854|03|1|49|1000-|253411332|3032|541|10|34|10|9203|6103|6103|1000||35|10428|6103|3|7|9204|1001|7904 RGE|||0|BBD450D22B6002C5295A|||");
            base.InjectRecord("--y131856|04|1|49|1000-|253411332|3032|545|6|34|10|9203|6103|6103|||35|10428|6103|3|7|9204|1002|7905 RGE|||34|BBD450D22B6002C5295A|||");
            base.InjectRecord("--y131856|05|1|49|1002-|257743020|3005|78|2|34|10|9203|6103|6103|1000||35|10428|6103|3|7|9204|1002|7905 RGE|1000||0|BBD450D22B6002C5295A|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));
            base.InjectRecord("--y131856|06|1|49|1001-|257686620|3001|5|6|34|0|BBD450D22B6002C5295A|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            // Consult record; extns[1] goes on Hold and stays on Hold while 1001 rings under the
            // consult identifier.
            base.InjectRecord("--y131859|07|1|50|1002-|257743020|3008|150|7|34|2B2CE6D3F06403CF8FD1|BBD450D22B6002C5295A||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            base.InjectRecord("--y131903|08|1|49|1001-|257686620|3010|197|10|36|7|9204|1002|7905 RGE|1001||34|7|9204|||1001||0|7|9204|||||0|1001|2B2CE6D3F06403CF8FD1|||7|9204|||1001||0|");
            base.InjectRecord("--y131903|09|1|49|1002-|257743020|3003|32|1|34|7|9204|1001|7904 RGE|1001||36|7|9204|||1001||0|2B2CE6D3F06403CF8FD1|BBD450D22B6002C5295A||");
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            // 1001 answers the consult; extns[0] is LocalBusy and extns[1] stays on Hold.
            base.InjectRecord("--y131908|10|1|49|1001-|257686620|3005|78|2|36|7|9204|1002|7905 RGE|1001||34|7|9204|1001|7904 RGE|1001||0|2B2CE6D3F06403CF8FD1|||");
            base.InjectRecord("--y131908|11|1|49|1002-|257743020|3005|73|2|34|7|9204|1001|7904 RGE|1001||36|7|9204|1001|7904 RGE|1001||36|2B2CE6D3F06403CF8FD1|BBD450D22B6002C5295A||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.LocalBusy));
            Assert.AreEqual(AgentStates.Hold, extns[1].GetOverridingState());
            // 1001 ends its consult leg and is Available again.
            base.InjectRecord("--y131913|12|1|49|1001-|257686620|3001|10|6|36|0|2B2CE6D3F06403CF8FD1|||");
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Available));
            // A 1002 record with a new identifier that lists the consult one as related, then one
            // that puts the original identifier first again; extns[1] is Talking.
            base.InjectRecord("--y131913|13|1|50|1002-|257743020|3008|161|7|34|2B2CE6D3F06403CF90ED|2B2CE6D3F06403CF8FD1||");
            base.InjectRecord("--y131916|14|1|49|1002-|257743020|3011|234|2|34|10|9203|6103|6103|1000||35|10428|6103|3|7|9204|||||0|BBD450D22B6002C5295A|2B2CE6D3F06403CF90ED||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Talking));
            // End of the call; extns[1] is Available.
            base.InjectRecord("--y131924|15|1|49|1002-|257743020|3001|10|6|34|0|BBD450D22B6002C5295A|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Available));
            // extns[1] has a single ACD call covering time before and after the consult. extns[0]
            // gets no ACD call even though it was LocalBusy on the consult.
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Extension 1 should have had exactly one ACD call.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDDuration, 11, "Extension 0 ACD duration should be 3+8=11.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 0, "Extension 0 should have had exactly one ACD call.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDDuration, 0, "Extension 0 ACD duration should be 0.");
        }

        [Test]
        public void ExtnTransfersNonACDToExtn()
        {
            // Opening short record. Two calls pass between the plain extensions 1001 and 1002,
            // each transferred once, and the interval data of both extensions is checked at the
            // end.
            base.InjectRecord("10R12400120150925");
            // 1001 rings and answers a call in which 1001 itself fills the field where the ring
            // group tests have 1000, and the checks at the end expect no ACD call.
            base.InjectRecord("--y143352|15|1|49|1001-|241502180|3010|197|10|3013|10|9203|5902|A.Morgan|1001||3012|562|A.Morgan|3|7|9204|||1001||0|7|9204|||||0|1001|DD383541FC9F025CFBCB|||7|9204|||1001||0|");
            base.InjectRecord("--y143358|16|1|49|1001-|241502180|3005|78|2|3013|10|9203|5902|A.Morgan|1001||3012|562|A.Morgan|3|7|9204|1001|Alex 1001|1001||0|DD383541FC9F025CFBCB|||");
            // A 1002 record with the same shape as the per-member setup records the ring group
            // tests send in their loop.
            base.InjectRecord("--y143601|29|1|50|1002-|241505772|3015|270|6|0|");
            // 1001 consults 1002 with a new identifier. 1002 then gets a record under a further
            // identifier, before 1001's three-identifier record hands the first call to 1002.
            base.InjectRecord("--y143608|30|1|50|1001-|241502180|3008|150|7|3013|DD383541FC9F025D065F|DD383541FC9F025CFBCB||");
            base.InjectRecord("--y143611|31|1|49|1002-|241505772|3010|197|10|3019|7|9204|1001|Alex 1001|1002||3013|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F025D065F|||7|9204|||1002||0|");
            base.InjectRecord("--y143611|32|1|49|1001-|241502180|3003|32|1|3013|7|9204|1002|Alex 1002|1002||3019|7|9204|||1002||0|DD383541FC9F025D065F|DD383541FC9F025CFBCB||");
            base.InjectRecord("--y143614|33|1|49|1002-|241505772|3010|217|10|3019|10|9203|5902|A.Morgan|1001||3012|562|A.Morgan|3|7|9204|1001|Alex 1001|1001||0|7|9204|||||0|1001|DD383541FC9F025D06C5|DD383541FC9F025D065F||7|9204|1001|Alex 1001|1001||0|");
            base.InjectRecord("--y143614|34|1|50|1001-|241502180|3012|238|6|3013|0|DD383541FC9F025D06C5|DD383541FC9F025CFBCB|DD383541FC9F025D065F|");
            base.InjectRecord("--y143617|35|1|49|1002-|241505772|3005|78|2|3019|10|9203|5902|A.Morgan|1001||3012|562|A.Morgan|3|7|9204|1002|Alex 1002|1001||0|DD383541FC9F025D06C5|||");
            // A 1002 record with the same shape as the one sent for 7103 in the HD test, then the
            // end of the first call, then another setup-shaped record.
            base.InjectRecord("--y143700|36|1|50|1002-|241505772|3017|278|11|0|");
            base.InjectRecord("--y143700|37|1|49|1002-|241505772|3001|10|6|3019|0|DD383541FC9F025D06C5|||");
            base.InjectRecord("--y143704|38|1|50|1002-|241505772|3015|270|6|0|");
            // Second call: this time 1002 answers, consults 1001 and hands the call over once 1001
            // has answered, so it moves the opposite way from the first call.
            base.InjectRecord("--y143807|39|1|49|1002-|241505772|3010|197|10|3021|10|9203|5902|A.Morgan|1002||3020|563|A.Morgan|3|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F025D0F9B|||7|9204|||1002||0|");
            base.InjectRecord("--y143808|40|1|49|1002-|241505772|3005|78|2|3021|10|9203|5902|A.Morgan|1002||3020|563|A.Morgan|3|7|9204|1002|Alex 1002|1002||0|DD383541FC9F025D0F9B|||");
            base.InjectRecord("--y143814|41|1|50|1002-|241505772|3008|150|7|3021|DD383541FC9F025D103C|DD383541FC9F025D0F9B||");
            base.InjectRecord("--y143819|42|1|49|1001-|241502180|3010|197|10|3022|7|9204|1002|Alex 1002|1001||3021|7|9204|||1001||0|7|9204|||||0|1001|DD383541FC9F025D103C|||7|9204|||1001||0|");
            base.InjectRecord("--y143819|43|1|49|1002-|241505772|3003|32|1|3021|7|9204|1001|Alex 1001|1001||3022|7|9204|||1001||0|DD383541FC9F025D103C|DD383541FC9F025D0F9B||");
            base.InjectRecord("--y143821|44|1|49|1001-|241502180|3005|78|2|3022|7|9204|1002|Alex 1002|1001||3021|7|9204|1001|Alex 1001|1001||0|DD383541FC9F025D103C|||");
            base.InjectRecord("--y143821|45|1|49|1002-|241505772|3005|73|2|3021|7|9204|1001|Alex 1001|1001||3022|7|9204|1001|Alex 1001|1001||3022|DD383541FC9F025D103C|DD383541FC9F025D0F9B||");
            base.InjectRecord("--y143829|46|1|50|1002-|241505772|3012|238|6|3021|0|DD383541FC9F025D1160|DD383541FC9F025D0F9B|DD383541FC9F025D103C|");
            base.InjectRecord("--y143829|47|1|49|1001-|241502180|3005|97|2|3022|10|9203|5902|A.Morgan|1002||3020|563|A.Morgan|3|7|9204|1002|Alex 1002|1002||0|DD383541FC9F025D1160|DD383541FC9F025D103C||");
            base.InjectRecord("--y143841|48|1|49|1001-|241502180|3001|10|6|3022|0|DD383541FC9F025D1160|||");
            // Closing short record before the interval data is read.
            base.InjectRecord("10R14400120150925");
            // 14:33:52
            DateTime dt = new DateTime(2015, 9, 25, 14, 33, 52);
            // GetCreateExtnInterval is asked for the interval that contains dt, the first call's
            // starting time. The counts asserted below, two non-ACD calls for each extension, show
            // that both calls are recorded in the interval returned for that time.
            ExtnInterval ei = extns[0].IntervalData.GetCreateExtnInterval(dt);
            Assert.NotNull(ei);
            // The two calls went opposite ways, so extns[0] shows one transfer in and one out.
            // Each extension handled both calls, so NonACDCount is 2 and ACDCount is 0.
            Assert.AreEqual(1, ei.TransInCount);
            Assert.AreEqual(1, ei.TransOutCount);
            Assert.AreEqual(2, ei.NonACDCount);
            Assert.AreEqual(0, ei.ACDCount);

            // extns[1] mirrors extns[0]: one transfer in, one out, two non-ACD calls and no ACD
            // call in the same interval.
            ei = extns[1].IntervalData.GetCreateExtnInterval(dt);
            Assert.NotNull(ei);
            Assert.AreEqual(1, ei.TransInCount);
            Assert.AreEqual(1, ei.TransOutCount);
            Assert.AreEqual(2, ei.NonACDCount);
            Assert.AreEqual(0, ei.ACDCount);
        }
    }
}
