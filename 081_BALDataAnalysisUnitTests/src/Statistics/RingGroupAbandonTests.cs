/*
 * Runs ring group statistics by feeding raw record strings through InjectRecord, then checks
 * extension states and the ring group's QueueNow and QueueTotals. Every scenario ends in an
 * abandoned call. In the first, the call is abandoned at the group. In the second, it is abandoned
 * after interflow to a second group. In the third and fourth, it is abandoned after a transfer
 * into the second group. In the last, it is abandoned while both members are busy. InjectRecord,
 * ringGroup, ringGroup2, extns, extnsRg2, m_NextSequenceNumber and REP_RING_GROUP2 are not
 * declared here, so they come from RingGroupBase. Assertions in the middle of a test sit after
 * specific records, so moving or removing a record changes the state they see.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
   
    /// <summary>
    /// Unit Test Class
    /// </summary>
    [TestFixture]
    class RingGroupAbandonTests : RingGroupBase
    {

        /// <summary>
        /// Tests that a ring group with dnd calls that are abandoned at the RG are tracked correctly.
        /// </summary>
        [Test]
        public void RingGroupAbandon()
        {
            // Set the Ring group to cut off calls at 4 seconds.
            ringGroup.ShortAbdn = 4;

            // Inject the Ring group call event.
            InjectRecord("28R09122820140725");

            // Set each extension to DND state
            foreach (var ext in ringGroup.Extensions.Values)
            {
                // Post-increment gives the first record the current m_NextSequenceNumber and each
                // later extension the next value. ext.ID fills placeholder {0} and the counter
                // fills {1}. The loop walks ringGroup.Extensions.Values, so it sends one record
                // per extension in the group.
                var rec = string.Format("--y091227|{1}|1|50|{0}-|216862348|3015|270|6|0|", ext.ID, m_NextSequenceNumber++);
                InjectRecord(rec);
            }

            // These ten records differ only in the sequence field and the device field, 1001
            // through 1010. The checks that follow expect each record to leave one member Ringing,
            // so dropping one would break both the Ringing loop and the ACD count of 10.
            InjectRecord("--y091227|33|1|49|1001-|291943140|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|34|1|49|1002-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|35|1|49|1003-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|36|1|49|1004-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|37|1|49|1005-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|38|1|49|1006-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|39|1|49|1007-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|40|1|49|1008-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|41|1|49|1009-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|42|1|49|1010-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");

            // The loop indexes extns from 0 to 9 directly, so extns must hold at least ten
            // entries, matching the ten devices rung above.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));

            }
            // With all ten members ringing, the test expects all of them in ACD and
            // DevicesAvailable and none in DND or Idle.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // There is one record per ringing member on group device 1000, each naming that member
            // near the end of the string. From the second record on, the sequence field stays at
            // 36, so these records share a sequence value.
            InjectRecord("--y091227|35|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1001|1001 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1002|1002 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1003|1003 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1004|1004 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1005|1005 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1006|1006 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1007|1007 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1008|1008 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1009|1009 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1010|1010 RGE|||0|BBD450D22B6003E2AED9|||");

            // A short-form record sits between the group records and the release records. A second
            // one follows the releases, and the totals are only checked after that.
            InjectRecord("35R09123520140725");

            // The group device 1000 record comes ahead of the per-member records for 1001 to 1010.
            InjectRecord("--y091235|37|1|49|1000-|287880052|3032|549|6|2181|10|9203|||||2180|10663||0|7|9204|||||0|BBD450D22B6003E2AED9|||");
            // Each of these records names one member. After all ten, the test expects every member
            // back to Available.
            InjectRecord("--y091235|38|1|49|1001-|291943140|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1002-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1003-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1004-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1005-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1006-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1007-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1008-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1009-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091235|39|1|49|1010-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            // This is the last record before the assertions, so the totals below are read after
            // it.
            InjectRecord("35R09183520140725");

            // Every member is expected Available with zero ACD and non-ACD call and hold counts,
            // so ringing alone must not count as handling a call.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Available));
                Assert.AreEqual(extns[i].ExtensionNow.ACDCount, 0, "Scenario should not have an ACD calls counted.");
                Assert.AreEqual(extns[i].ExtensionNow.ACDHoldCount, 0, "Scenario should not have any acd holds.");
                Assert.AreEqual(extns[i].ExtensionNow.NonACDCount, 0);
                Assert.AreEqual(extns[i].ExtensionNow.NonACDHoldCount, 0);
            }
            // ACD is expected to drop from 10 to 0 and Idle to rise from 0 to 10, while
            // DevicesAvailable and DevicesPresent stay at 10. Members should therefore move into
            // Idle rather than leave the present set.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // Nothing was answered, so the answered counts, answer percent, talk time and
            // time-to-answer are all expected at zero.
            Assert.AreEqual(ringGroup.QueueTotals.Answered,  0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            // The single call is expected to count as one abandon, with AbandonPercent at 100 and
            // Answered at 0.
            Assert.AreEqual(1, ringGroup.QueueTotals.AbandonedCount);
            // ShortAbdn was set to 4 at the start, and TotalTTAbd is expected to be 8. With those
            // values the call is expected not to count as a short abandon.
            Assert.AreEqual(ringGroup.QueueTotals.ShortAbandonedCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAbd, 8);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 100);
            // This test sets no OverflowPointID, and the expected interflow count is 0.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);
        }


        /// <summary>
        /// Checks a ring group call that overflows to a second group and is abandoned there. The
        /// first group is expected to record only the interflow, and the second group the abandon.
        /// </summary>
        [Test]
        public void RingGroupInterflowThenAbandon()
        {
            // This sets the overflow target for ringGroup. The final assertions expect one
            // interflow on ringGroup and the abandon on ringGroup2.
            ringGroup.OverflowPointID = REP_RING_GROUP2;
            // Of the four tests, only this one assigns RingingAlgorithm. The value is used as it
            // stands.
            ringGroup.RingingAlgorithm = RingAlgorithm.PriorityRundRobin;

            // Inject the Ring group call event.
            InjectRecord("18R10134720140725");

            // Set each extension to DND state
            foreach (var ext in ringGroup.Extensions.Values)
            {
                // This follows the same pattern as RingGroupAbandon: one record per extension,
                // built from ext.ID and a post-incremented m_NextSequenceNumber.
                var rec = string.Format("--y101347|{1}|1|50|{0}-|216862348|3015|270|6|0|", ext.ID, m_NextSequenceNumber++);
                InjectRecord(rec);
            }

            // The first ringing record is for 1002 with sequence 82, and the rest carry 83. Member
            // order does not affect the checks that follow, because they loop over all ten.
            InjectRecord("--y101347|82|1|49|1002-|291943140|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1001-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1003-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1004-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1005-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1006-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1007-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1008-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1009-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
            InjectRecord("--y101347|83|1|49|1010-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");

            // All ten members are expected Ringing once their ringing records are in.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }
            // The queue snapshot is expected to match the first test: ten in ACD and
            // DevicesAvailable, none in DND or Idle.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // There are ten group device records, one per member. Unlike in the first test, the
            // checks right after them expect every member still Ringing, so these records alone
            // must not release the members.
            InjectRecord("--y101347|84|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1002|1002 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1001|1001 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1003|1003 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1004|1004 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1005|1005 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1006|1006 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1007|1007 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1008|1008 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1009|1009 RGE|||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1010|1010 RGE|||0|BBD450D22B6003E3CE50|||");

            // The Ringing check is repeated after the group device records.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Ringing));
            }
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            // DevicesPresent is also expected at 10 while the members ring.
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // A short-form record comes first, then records for devices 7000 and 1100. After those
            // come the group device 1000 record and the release records for 1001 to 1010.
            InjectRecord("39R10140820140725");
            // The 7000 record has the same form as the member ringing records but names 1100 near
            // the end.
            InjectRecord("--y101407|86|1|49|7000-|290566756|3010|189|10|2192|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1000||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1100||1000||0|");
            InjectRecord("--y101407|87|1|49|1100-|287475556|3032|541|10|2192|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|7000||||0|BBD450D22B6003E3CE50|||");
            // The group device 1000 record falls between the 7000/1100 records and the member
            // release records.
            InjectRecord("--y101407|88|1|49|1000-|287880052|3032|553|6|2191|10|9203|6103|6103|||2190|10667|6103|3|7|9204|1100||||0|BBD450D22B6003E3CE50|||");
            // These are release records, one per member. Each member is expected back to Available
            // below.
            InjectRecord("--y101407|89|1|49|1002-|291943140|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1001-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1003-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1004-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1005-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1006-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1007-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1008-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1009-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101407|90|1|49|1010-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");

            // These are the same per-member checks as in the first test: Available, with zero ACD
            // and non-ACD counts.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Available));
                Assert.AreEqual(extns[i].ExtensionNow.ACDCount, 0, "Scenario should not have an ACD calls counted.");
                Assert.AreEqual(extns[i].ExtensionNow.ACDHoldCount, 0, "Scenario should not have any acd holds.");
                Assert.AreEqual(extns[i].ExtensionNow.NonACDCount, 0);
                Assert.AreEqual(extns[i].ExtensionNow.NonACDHoldCount, 0);
            }

            // The closing sequence is a short-form record, the 1100 and 7000 records, then two
            // more short-form records before the totals.
            InjectRecord("42R10141120140725");
            InjectRecord("--y101420|91|1|49|1100-|287475556|3032|549|6|2192|10|9203|||||2190|10667||0|7|9204|7000||||0|BBD450D22B6003E3CE50|||");
            InjectRecord("--y101420|92|1|49|7000-|290566756|3001|5|6|2192|0|BBD450D22B6003E3CE50|||");
            InjectRecord("43R10142020140725");
            InjectRecord("43R10153120140725");

            // ringGroup is expected to show exactly one interflow, no answers and an
            // AbandonPercent of 0, because the abandon is expected on the second group.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);

            // ringGroup2 is expected to carry the abandon: AbandonedCount 1, AbandonPercent 100,
            // TotalTTAbd 13, and no interflow of its own.
            Assert.AreEqual(ringGroup2.QueueTotals.Answered, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.AbandonedCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.AbandonPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTTAbd, 13);
            Assert.AreEqual(ringGroup2.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTTAns, 0);
        }

        /// <summary>
        /// Covers a call on extension 1001 (extns[0]) that moves to the second group's devices,
        /// rings two members there and is abandoned. The abandon is expected on ringGroup2 only.
        /// </summary>
        [Test]
        public void ExtnBlindTransferToRGAbandoned()
        {
            // A short-form record opens the test, and no ring group property is changed first.
            InjectRecord("90R10503020150127");
            InjectRecord("--y105156|42|1|49|1001-|239165148|3010|197|10|3263|10|9203|8112|Chris2 Test2|1001||3262|11395|Chris2 Test2|1|7|9204|||1001||0|7|9204|||||0|1001|717F9FBCB5640D33E178|||7|9204|||1001||0|");
            InjectRecord("--y105159|43|1|49|1001-|239165148|3005|78|2|3263|10|9203|8112|Chris2 Test2|1001||3262|11395|Chris2 Test2|1|7|9204|1001|M1 RG2|1001||0|717F9FBCB5640D33E178|||");
            // After two records for 1001, extns[0] is expected in NonACD.
            Assert.AreEqual(AgentStates.NonACD, extns[0].GetOverridingState());
            // This record is the first to carry the call identifier that the following 1100, 7000
            // and 7001 records use. It also carries the identifier from 1001's earlier records.
            InjectRecord("--y105208|44|1|50|1001-|239165148|3008|150|7|3263|F913F072A5C30D33F0BF|717F9FBCB5640D33E178||");
            // These records are for devices 7000 and 7001, which the checks below read as
            // extnsRg2[0] and extnsRg2[1].
            InjectRecord("--y105212|46|1|49|7000-|149920052|3010|197|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D33F0BF|||7|9204|1100||8331100||0|");
            InjectRecord("--y105212|47|1|49|7001-|149923644|3010|197|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D33F0BF|||7|9204|1100||8331100||0|");
            // There is one 1100 record per ringing device, each naming 7000 or 7001 near the end.
            InjectRecord("--y105212|48|1|49|1100-|149916460|3032|541|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|7|9204|7000|Chris Doe|||0|F913F072A5C30D33F0BF|||");
            InjectRecord("--y105212|49|1|49|1100-|149916460|3032|541|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|7|9204|7001|Chris2 Doe|||0|F913F072A5C30D33F0BF|||");
            // This 1001 record carries sequence 45 although it arrives after 49, so the sequence
            // field is not in send order.
            InjectRecord("--y105213|45|1|49|1001-|239165148|3003|32|1|3263|10|9203|1100||1100||3264|11396||1|7|9204|||1100||0|F913F072A5C30D33F0BF|717F9FBCB5640D33E178||");
            // From here on, the 1100, 7000 and 7001 records carry a further identifier alongside
            // the previous one.
            InjectRecord("--y105216|50|1|49|1100-|149916460|3010|217|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|10|9203|||8331100||1307|11383||1|7|9204|||||0|8331100|F913F072A5C30D33F177|F913F072A5C30D33F0BF||10|9203|||8331100||1307|11383||1|");
            InjectRecord("--y105216|51|1|49|7000-|149920052|3040|613|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|7|9204|7000|Chris Doe|||0|");
            InjectRecord("--y105216|52|1|49|7001-|149923644|3040|613|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|7|9204|7001|Chris2 Doe|||0|");
            InjectRecord("--y105216|53|1|50|7000-|149920052|3025|537|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|F913F072A5C30D33F177|F913F072A5C30D33F0BF||");
            InjectRecord("--y105216|54|1|49|7000-|149920052|3010|217|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|10|9203|||8331100||1307|11383||1|7|9204|||||0|8331100|F913F072A5C30D33F177|F913F072A5C30D33F0BF||7|9204|1100||8331100||0|");
            InjectRecord("--y105216|55|1|50|7001-|149923644|3025|537|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|F913F072A5C30D33F177|F913F072A5C30D33F0BF||");
            InjectRecord("--y105216|56|1|49|7001-|149923644|3010|217|10|1308|10|9203|8112|Chris2 Test2|8331100||1307|11383|Chris2 Test2|1|10|9203|||8331100||1307|11383||1|7|9204|||||0|8331100|F913F072A5C30D33F177|F913F072A5C30D33F0BF||7|9204|1100||8331100||0|");
            // At this point extns[0] is expected Talking while both members of the second group
            // ring.
            Assert.AreEqual(AgentStates.Talking, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extnsRg2[1].GetOverridingState());
            // This 1001 record carries three identifiers. After it, extns[0] is expected Available
            // again.
            InjectRecord("--y105217|46|1|50|1001-|239165148|3012|238|6|3263|0|F913F072A5C30D33F177|717F9FBCB5640D33E178|F913F072A5C30D33F0BF|");
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            // The 1100 record is followed by release records for 7000 and 7001. All three devices
            // are then expected Available.
            InjectRecord("--y105224|57|1|49|1100-|149916460|3032|549|6|1308|10|9203|||||1307|11383||0|7|9204|||||0|F913F072A5C30D33F177|||");
            InjectRecord("--y105224|58|1|49|7000-|149920052|3001|5|6|1308|0|F913F072A5C30D33F177|||");
            InjectRecord("--y105224|59|1|49|7001-|149923644|3001|5|6|1308|0|F913F072A5C30D33F177|||");
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState()); 
            
            // This final short-form record comes before the totals are read.
            InjectRecord("95R12523020150127");

            // The abandon is expected only on ringGroup2, with TotalTTAbd 12. ringGroup gets none,
            // although the call started at its member.
            Assert.AreEqual(0, ringGroup.QueueTotals.AbandonedCount);
            Assert.AreEqual(1, ringGroup2.QueueTotals.AbandonedCount);
            Assert.AreEqual(12, ringGroup2.QueueTotals.TotalTTAbd);
        }

        /// <summary>
        /// Covers a call to the first group that member 1001 takes, moving to ACD, before the call
        /// reaches the second group and is abandoned. The abandon is expected on ringGroup2, not on
        /// ringGroup.
        /// </summary>
        [Test]
        public void RingGroupCallTransferredToRingGroupThenAbandoned()
        {
            // No short-form record opens this test. Members 1001 and 1002 start ringing straight
            // away.
            InjectRecord("--y133500|67|1|49|1001-|239165148|3010|197|10|3298|10|9203|8112|Chris2 Test2|1000||3293|11424|Chris2 Test2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D36DDD7|||7|9204|1000||1000||0|");
            InjectRecord("--y133500|68|1|49|1002-|239168740|3010|197|10|3298|10|9203|8112|Chris2 Test2|1000||3293|11424|Chris2 Test2|1|7|9204|||1000||0|7|9204|||||0|1000|717F9FBCB5640D36DDD7|||7|9204|1000||1000||0|");
            Assert.AreEqual(AgentStates.Ringing, extns[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extns[1].GetOverridingState());
            // There is one group device 1000 record per ringing member.
            InjectRecord("--y133500|69|1|49|1000-|239161556|3032|541|10|3298|10|9203|8112|Chris2 Test2|1000||3293|11424|Chris2 Test2|1|7|9204|1001|M1 RG2|||0|717F9FBCB5640D36DDD7|||");
            InjectRecord("--y133500|70|1|49|1000-|239161556|3032|541|10|3298|10|9203|8112|Chris2 Test2|1000||3293|11424|Chris2 Test2|1|7|9204|1002|1002 1002|||0|717F9FBCB5640D36DDD7|||");
            // A short-form record is placed in the middle of the call, before any member takes it.
            InjectRecord("75R13350120150127");
            // After the group device record and the 1001 record, extns[0] is expected in ACD.
            InjectRecord("--y133506|71|1|49|1000-|239161556|3032|545|6|3298|10|9203|8112|Chris2 Test2|||3293|11424|Chris2 Test2|1|7|9204|1001|M1 RG2|||3298|717F9FBCB5640D36DDD7|||");
            InjectRecord("--y133506|72|1|49|1001-|239165148|3005|78|2|3298|10|9203|8112|Chris2 Test2|1000||3293|11424|Chris2 Test2|1|7|9204|1001|M1 RG2|1000||0|717F9FBCB5640D36DDD7|||");
            Assert.AreEqual(AgentStates.ACD, extns[0].GetOverridingState());
            // 1002 is released and expected Available while 1001 stays on the call.
            InjectRecord("--y133506|73|1|49|1002-|239168740|3001|5|6|3298|0|717F9FBCB5640D36DDD7|||");
            Assert.AreEqual(AgentStates.Available, extns[1].GetOverridingState());
            // As in the previous test, this record links 1001's call identifier to the one used by
            // the second group's records that follow.
            InjectRecord("--y133515|74|1|50|1001-|239165148|3008|150|7|3298|F913F072A5C30D36ED51|717F9FBCB5640D36DDD7||");
            InjectRecord("--y133521|89|1|49|7000-|149920052|3010|197|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D36ED51|||7|9204|1100||8331100||0|");
            InjectRecord("--y133521|90|1|49|7001-|149923644|3010|197|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|7|9204|||8331100||0|7|9204|||||0|8331100|F913F072A5C30D36ED51|||7|9204|1100||8331100||0|");
            // Both second group members are expected to ring while extns[0] is expected in
            // Screening.
            Assert.AreEqual(AgentStates.Ringing, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Ringing, extnsRg2[1].GetOverridingState());
            Assert.AreEqual(AgentStates.Screening, extns[0].GetOverridingState());
            InjectRecord("--y133521|91|1|49|1100-|149916460|3032|541|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|7|9204|7000|Chris Doe|||0|F913F072A5C30D36ED51|||");
            InjectRecord("--y133521|92|1|49|1100-|149916460|3032|541|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|7|9204|7001|Chris2 Doe|||0|F913F072A5C30D36ED51|||");
            // This 1001 record carries sequence 75 although it is sent after records numbered up
            // to 92.
            InjectRecord("--y133523|75|1|49|1001-|239165148|3003|32|1|3298|10|9203|1100||1100||3303|11425||1|7|9204|||1100||0|F913F072A5C30D36ED51|717F9FBCB5640D36DDD7||");
            InjectRecord("--y133526|94|1|49|1100-|149916460|3010|217|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|10|9203|||8331100||1348|11411||1|7|9204|||||0|8331100|F913F072A5C30D36EE57|F913F072A5C30D36ED51||10|9203|||8331100||1348|11411||1|");
            InjectRecord("--y133526|95|1|49|7000-|149920052|3040|613|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|7|9204|7000|Chris Doe|||0|");
            InjectRecord("--y133526|96|1|49|7001-|149923644|3040|613|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|7|9204|7001|Chris2 Doe|||0|");
            InjectRecord("--y133526|97|1|50|7000-|149920052|3025|537|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|F913F072A5C30D36EE57|F913F072A5C30D36ED51||");
            InjectRecord("--y133526|98|1|49|7000-|149920052|3010|217|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|10|9203|||8331100||1348|11411||1|7|9204|||||0|8331100|F913F072A5C30D36EE57|F913F072A5C30D36ED51||7|9204|1100||8331100||0|");
            InjectRecord("--y133526|99|1|50|7001-|149923644|3025|537|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|F913F072A5C30D36EE57|F913F072A5C30D36ED51||");
            // The sequence field goes from 99 to 01, 02 and onward. The records are injected
            // exactly as listed.
            InjectRecord("--y133526|01|1|49|7001-|149923644|3010|217|10|1349|10|9203|8112|Chris2 Test2|8331100||1348|11411|Chris2 Test2|1|10|9203|||8331100||1348|11411||1|7|9204|||||0|8331100|F913F072A5C30D36EE57|F913F072A5C30D36ED51||7|9204|1100||8331100||0|");
            // This 1001 record carries three identifiers. The group device and both second group
            // members are then released.
            InjectRecord("--y133528|76|1|50|1001-|239165148|3012|238|6|3298|0|F913F072A5C30D36EE57|717F9FBCB5640D36DDD7|F913F072A5C30D36ED51|");
            InjectRecord("--y133536|02|1|49|1100-|149916460|3032|549|6|1349|10|9203|||||1348|11411||0|7|9204|||||0|F913F072A5C30D36EE57|||");
            InjectRecord("--y133536|03|1|49|7000-|149920052|3001|5|6|1349|0|F913F072A5C30D36EE57|||");
            InjectRecord("--y133536|04|1|49|7001-|149923644|3001|5|6|1349|0|F913F072A5C30D36EE57|||");
            // Two short-form records close the scenario before the final checks.
            InjectRecord("76R13353620150127");
            InjectRecord("76R13363720150127");

            // All three devices are expected Available at the end.
            Assert.AreEqual(AgentStates.Available, extnsRg2[0].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extnsRg2[1].GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extns[0].GetOverridingState());
            // One abandon is expected on ringGroup2 with TotalTTAbd 15, and none on ringGroup,
            // even though its member took the call first.
            Assert.AreEqual(0, ringGroup.QueueTotals.AbandonedCount);
            Assert.AreEqual(1, ringGroup2.QueueTotals.AbandonedCount);
            Assert.AreEqual(15, ringGroup2.QueueTotals.TotalTTAbd);
        }

        /// <summary>
        /// Covers two group calls on device 1000 that arrive while members 1001 and 1002 are in
        /// call with each other. Both calls are expected to count as abandons on ringGroup.
        /// </summary>
        [Test]
        public void RingGroupAbandonWhenAllExtnsAreBusy()
        {
            // A short-form record comes first, then a record of a different shape for 1000 that
            // lists 1001 and 1002 among its fields.
            InjectRecord("95R12523020150925");
            InjectRecord("--y163218|58|2|52|1000-|234298044|3033|5|13|7|8301|8302|1001|1002|8305|8300|5202||7|");
            // The records from here name 1001 and 1002 as each other's parties, which sets up both
            // members as busy.
            InjectRecord("--y163229|60|1|50|1001-|234416300|3008|158|7|3023|DD383541FC9F025F27C1|||");
            InjectRecord("--y163230|61|1|49|1002-|234427076|3010|197|10|3024|7|9204|1001|Chris 1001|1002||3023|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F025F27C1|||7|9204|||1002||0|");
            InjectRecord("--y163230|62|1|49|1001-|234416300|3003|32|1|3023|7|9204|1002|Chris 1002|1002||3024|7|9204|||1002||0|DD383541FC9F025F27C1|||");
            InjectRecord("--y163230|63|1|49|1002-|234427076|3005|78|2|3024|7|9204|1001|Chris 1001|1002||3023|7|9204|1002|Chris 1002|1002||0|DD383541FC9F025F27C1|||");
            InjectRecord("--y163230|64|1|49|1001-|234416300|3005|73|2|3023|7|9204|1002|Chris 1002|1002||3024|7|9204|1002|Chris 1002|1002||3024|DD383541FC9F025F27C1|||");
            // This is the first group call record for 1000, sent while 1001 and 1002 are still in
            // call together.
            InjectRecord("--y163243|65|1|49|1000-|234298044|3032|169|10|3026|10|9203|5902|C.Doe|||3025|564|C.Doe|3|DD383541FC9F025F28D0|||");
            // The call between the members ends. Then 1001 and 1002 ring for the group call, and
            // the group device records name each of them.
            InjectRecord("--y163305|66|1|49|1001-|234416300|3001|10|6|3023|0|DD383541FC9F025F27C1|||");
            InjectRecord("--y163305|67|1|49|1002-|234427076|3001|5|6|3024|0|DD383541FC9F025F27C1|||");
            InjectRecord("--y163305|68|1|49|1001-|234416300|3010|197|10|3026|10|9203|5902|C.Doe|1000||3025|564|C.Doe|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F025F28D0|||7|9204|1000|Queue - 1000|1000||0|");
            InjectRecord("--y163305|69|1|49|1002-|234427076|3010|197|10|3026|10|9203|5902|C.Doe|1000||3025|564|C.Doe|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F025F28D0|||7|9204|1000|Queue - 1000|1000||0|");
            InjectRecord("--y163305|70|1|49|1000-|234298044|3032|541|10|3026|10|9203|5902|C.Doe|1000||3025|564|C.Doe|3|7|9204|1001|Chris 1001|||0|DD383541FC9F025F28D0|||");
            InjectRecord("--y163305|71|1|49|1000-|234298044|3032|541|10|3026|10|9203|5902|C.Doe|1000||3025|564|C.Doe|3|7|9204|1002|Chris 1002|||0|DD383541FC9F025F28D0|||");
            // The group device record and the member release records end the first call without
            // any member taking it.
            InjectRecord("--y163316|72|1|49|1000-|234298044|3032|549|6|3026|10|9203|||||3025|564||0|7|9204|||||0|DD383541FC9F025F28D0|||");
            InjectRecord("--y163316|73|1|49|1001-|234416300|3001|5|6|3026|0|DD383541FC9F025F28D0|||");
            InjectRecord("--y163316|74|1|49|1002-|234427076|3001|5|6|3026|0|DD383541FC9F025F28D0|||");
            // A second call between 1001 and 1002 starts the same way as the first.
            InjectRecord("--y163321|75|1|50|1001-|234416300|3008|158|7|3027|DD383541FC9F025F2BC4|||");
            InjectRecord("--y163321|76|1|49|1002-|234427076|3010|197|10|3028|7|9204|1001|Chris 1001|1002||3027|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F025F2BC4|||7|9204|||1002||0|");
            InjectRecord("--y163321|77|1|49|1001-|234416300|3003|32|1|3027|7|9204|1002|Chris 1002|1002||3028|7|9204|||1002||0|DD383541FC9F025F2BC4|||");
            InjectRecord("--y163322|78|1|49|1002-|234427076|3005|78|2|3028|7|9204|1001|Chris 1001|1002||3027|7|9204|1002|Chris 1002|1002||0|DD383541FC9F025F2BC4|||");
            InjectRecord("--y163322|79|1|49|1001-|234416300|3005|73|2|3027|7|9204|1002|Chris 1002|1002||3028|7|9204|1002|Chris 1002|1002||3028|DD383541FC9F025F2BC4|||");
            // Unlike the first group call, this one has no member ringing records before its
            // closing group device record. It therefore ends while both members are still busy.
            InjectRecord("--y163329|80|1|49|1000-|234298044|3032|169|10|3030|10|9203|5902|C.Doe|||3029|565|C.Doe|3|DD383541FC9F025F2C6C|||");
            InjectRecord("--y163355|81|1|49|1000-|234298044|3032|557|6|3030|10|9203|||||0|565||0|DD383541FC9F025F2C6C|||");
            // This closing short-form record comes before the totals are read.
            InjectRecord("95R16345520150925");

            // Both group calls are expected as abandons, with a combined TotalTTAbd of 59.
            Assert.AreEqual(2, ringGroup.QueueTotals.AbandonedCount);
            Assert.AreEqual(59, ringGroup.QueueTotals.TotalTTAbd);

            // No interflow, answers or talk time are expected, and AbandonPercent is expected to
            // be 100.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);
        }
    }

}
