/*
 * Exercises the queue call data held by a VoiceQueue by feeding it event records through the base
 * fixture's InjectRecord and then reading back call counts, positions, presence and abandoned-call
 * counts from its QueueConvData. Most tests start from InitializeIVQ, which queues two calls. The
 * others build their own record sequence from scratch. Records are built with string.Format, which
 * fills in the base fixture's queue, queue2 and trunk objects and this class's global call ID
 * constants, and each record carries its time as HHmmss. QueueConvData.AbandonedCallsTTL is
 * static, so its value is shared across tests. Every test except ValidateIvqWithIvrData sets it to
 * 24 hours, either directly or through InitializeIVQ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Configuration;


namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// NUnit fixture built on StatisticTesterBase. The simulator (sim), queues, trunk and
    /// InjectRecord used throughout are inherited from that base and are not declared here.
    /// </summary>
    [TestFixture]
    public class IVQTests : StatisticTesterBase
    {
        #region Constants

        /// <summary>
        /// Global call ID used as the lookup key for GetCall and GetCallPosition and substituted
        /// into most injected records. InitializeIVQ queues this call first.
        /// </summary>
        private const string mMiTaiGlobalCallID1 = @"F913F072A5C303147BF9";
        /// <summary>
        /// Second call ID. InitializeIVQ queues it after call 1, so the tests expect it at position
        /// 1 until call 1 leaves the queue.
        /// </summary>
        private const string mMiTaiGlobalCallID2 = @"F913F072A5C303147C24";
        /// <summary>
        /// Third call ID, referenced only by ValidateIvqWithIvrData, where it links back to call 2
        /// through a SecondaryGlobalCallId data record.
        /// </summary>
        private const string mMiTaiGlobalCallID3 = @"F913F072A5C30362D829";
        #endregion // Constants

        #region TestFixtureSetUp

        /// <summary>
        /// The live-mode flag is set before base.PreInit is called, so it is already in place while
        /// the base fixture initialises.
        /// </summary>
        public override void PreInit()
        {
            Global.IsRunningInLiveRealtimeMode = true;
            base.PreInit();
        }
        #endregion // TestFixtureSetUp

        /// <summary>
        /// Checks that an abandoned call stays counted until its 24-hour TTL has passed, even when
        /// a date change occurs in between. Here baseTime is today at 08:00. The abandon record is
        /// at 08:00:30, so under the TTL it should expire at 08:00:30 the next day.
        /// </summary>
        [Test]
        public void AbandonedCallsDontResetTooEarly()
        {
            // Anchoring to 08:00 today keeps every later offset (+1h, +16h, +23h, +25h) on a known
            // clock position whatever time the test runs.
            DateTime baseTime = DateTime.Today.AddHours(8);
            // The reference is taken once and reused for every later assertion, so all the checks
            // read the object CallData returned at this point.
            QueueConvData ivq = GetIvqData(queue);
            // Set before any record is injected so the expiry window used by
            // ClearExpiredAbandonedCalls is known. With 24 hours, the 08:00:30 abandon is expected
            // to survive the +23h check and to be gone at the +25h check.
            QueueConvData.AbandonedCallsTTL = TimeSpan.FromHours(24);

            // A refresh record at baseTime is injected before the call records, which all carry
            // the same 08:00 time of day.
            InjectRecord(sim.CreateRefreshRecord(baseTime));

            // The literal call ID in these three records is not shared with the class constants,
            // so this call cannot collide with calls queued by other helpers.
            InjectRecord(string.Format(@"--y{0:HHmmss}|74|4|50|{1}-|70089036|3030|357|10|137|0|10|9203|1277||3124000||136|{2}||1|7|9204|||||0|{3}||", baseTime, queue.Dialable, trunk.ID, @"0XDEADBEEF"));
            InjectRecord(string.Format(@"--y{0:HHmmss}|75|4|52|{1}-|70089036|3030|289|10|137|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], @"0XDEADBEEF"));
            // The third record is stamped 30 seconds after the first two; this is the abandoned
            // call whose age the later checks measure.
            InjectRecord(string.Format(@"--y{0:HHmmss}|76|4|49|{1}-|70089036|3030|309|6|137|0|{2}|||", baseTime.AddSeconds(30), queue.Dialable, @"0XDEADBEEF"));
            
            // check abandoned call count
            // new abandoned call
            InjectRecord(sim.CreateRefreshRecord(baseTime.AddHours(1)));
            // Expiry is triggered explicitly after each clock advance rather than left to the
            // refresh records.
            ivq.ClearExpiredAbandonedCalls(); 

            Assert.IsNotNull(ivq);
            // At 09:00 the abandon is about one hour old, well inside the 24-hour TTL, so one
            // abandoned call is expected.
            Assert.AreEqual(1, GetAbandonedCallCount(ivq), "Wrong number of abandoned calls. 1hr:{0}", GetAbandonedCallCount(ivq));

            // still have abandoned, the first one was before 8 am today
            // forced a day change from the testing simulator
            // should remove the first abandon and add a new one
            InjectRecord(sim.CreateRefreshRecord(baseTime.AddHours(15).AddMinutes(59)));
            // baseTime + 16h is midnight, so these three refreshes at 23:59, 00:00 and 00:01
            // straddle the day boundary. The HHmmss format carries only the time of day.
            InjectRecord(sim.CreateRefreshRecord(baseTime.AddHours(16)));
            InjectRecord(sim.CreateRefreshRecord(baseTime.AddHours(16).AddMinutes(1)));
            // The date change is raised explicitly on the queue before expiry runs and the
            // statistic manager reloads. The assertion below checks that the day change alone does
            // not drop the abandoned call.
            queue.ACDDateChanged();
            ivq.ClearExpiredAbandonedCalls();
            queue.StatisticManager.Load();

            Assert.IsNotNull(ivq);
            // At 00:01 the abandon is about 16 hours old, so one abandoned call is still expected
            // after the date change.
            Assert.AreEqual(1, GetAbandonedCallCount(ivq), "Wrong number of abandoned calls. 6hr:{0}", GetAbandonedCallCount(ivq));


            // still have abandoned, the first one was before 8 am today
            // forced a day change from the testing simulator
            // it will reset the time stamps of the second one that was just re-added
            // so removing it and adding a new one as the firset one is still not beyond 8 am today
            InjectRecord(sim.CreateRefreshRecord(baseTime.AddHours(23)));
            // At baseTime + 23h, which is 07:00 the next day, the abandon is 22 h 59 m 30 s old.
            ivq.ClearExpiredAbandonedCalls();

            Assert.IsNotNull(ivq);
            // Still under the 24-hour TTL, so the count stays at 1.
            Assert.AreEqual(1, GetAbandonedCallCount(ivq), "Wrong number of abandoned calls. 23hr:{0}", GetAbandonedCallCount(ivq));


            // new abandon
            InjectRecord(sim.CreateRefreshRecord(baseTime.AddHours(25)));
            // At baseTime + 25h, which is 09:00 the next day, the abandon is 24 h 59 m 30 s old
            // and past the TTL.
            ivq.ClearExpiredAbandonedCalls();

            Assert.IsNotNull(ivq);
            // The count is expected to reach 0 only once the full TTL has elapsed, not earlier at
            // the date change.
            Assert.AreEqual(0, GetAbandonedCallCount(ivq), "Wrong number of abandoned calls. 25hr:{0}", GetAbandonedCallCount(ivq));
        }


        /// <summary>
        /// After InitializeIVQ, both queued call IDs must be retrievable from the queue's call
        /// data.
        /// </summary>
        [Test]
        public void ValidateCallExistsInIvq()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);
            QueueConvData ivqData = GetIvqData(queue);
            // GetCall returning non-null is the presence test, and the ID is echoed in the failure
            // message.
            Assert.IsTrue(GetCall(ivqData, mMiTaiGlobalCallID1) != null, "Couldn't find call in IVQ: {0}", mMiTaiGlobalCallID1);
            Assert.IsTrue(GetCall(ivqData, mMiTaiGlobalCallID2) != null, "Couldn't find call in IVQ: {0}", mMiTaiGlobalCallID2);
        }

        /// <summary>
        /// Sends a call through IVR, enqueues it on the queue, then sends another IVR record for
        /// the same global ID. The expectation is that the later record removes the call from the
        /// queue.
        /// </summary>
        [Test]
        public void ValidateCallNotExistsInIvq_TFS436732() // TFS 436732
        {
            DateTime baseTime = DateTime.Now;
            // InitializeIVQ is not used here, so the TTL is set directly and the queue holds only
            // the call injected below.
            QueueConvData.AbandonedCallsTTL = TimeSpan.FromHours(24);


            // route to vdn in the middle of the ivr flow -> QueueCallEvent with Queue Null
            InjectRecord(string.Format(@"--y{0:HHmmss}|18|1|50|6666-|186829308|3008|158|7|1770|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // enqueue the call on the original queue -> INVITE
            InjectRecord(string.Format(@"--y{0:HHmmss}|36|4|50|{1}-|186344868|3030|357|10|2196|0|10|9203|6666||8330314||1803|{2}||1|7|9204|||||0|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // After this record the call is queued; the following IVR record is what should take
            // it out again.
            InjectRecord(string.Format(@"--y{0:HHmmss}|37|4|52|{1}-|186344868|3030|289|10|2196|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID1));
            // flow again in IVR -> QueueCallEvent with Queue Null, this is a disjoinned call so it should be removed
            InjectRecord(string.Format(@"--y{0:HHmmss}|96|1|49|8629-|186344868|3001|5|6|2196|1|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // The call data is fetched after the last record, and the lookup by call 1's ID is
            // expected to return null.
            Assert.IsNull(GetCall(GetIvqData(queue), mMiTaiGlobalCallID1));
        }

        /// <summary>
        /// Abandoned-call counting. The two abandon records differ in the field the existing
        /// comments label TransferReasonCode (8 versus 0), and both are expected to add one
        /// abandoned call.
        /// </summary>
        [Test]
        public void ValidateIvqAbandonedCounts()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);
            QueueConvData ivqData = GetIvqData(queue);
            // Right after InitializeIVQ nothing has abandoned yet, so the baseline is 0.
            Assert.AreEqual(0, GetAbandonedCallCount(ivqData), "AbandonedCallCount is not 0");
            // Abandon Call 1 - TransferReasonCode:8
            InjectRecord(string.Format(@"--y{0:HHmmss}|08|4|49|{1}-|177560948|3030|309|6|2915|8|{2}|||", baseTime.AddMinutes(3), queue.Dialable, mMiTaiGlobalCallID1));
            // Call count INCREASE
            Assert.AreEqual(1, GetAbandonedCallCount(ivqData), "AbandonedCallCount is not 1");

            // Abandon Call 2 - TransferReasonCode:0
            InjectRecord(string.Format(@"--y{0:HHmmss}|09|4|49|{1}-|177560948|3030|309|6|3285|0|{2}|||", baseTime.AddMinutes(3), queue.Dialable, mMiTaiGlobalCallID2));
            // Call count INCREASE
            Assert.AreEqual(2, GetAbandonedCallCount(ivqData), "AbandonedCallCount is not 2");
        }

        /// <summary>
        /// Call 1 is answered from the queue and transferred to agent 3141, followed by outbound
        /// and release records for the same global ID. One call should remain and call 1 should be
        /// gone.
        /// </summary>
        [Test]
        public void ValidateIvqAnswerCount()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);

            // Call 1 Answered
            // Transfer Call 1 to Agent
            // a) Agent 3141 (Equals AGENT_RING)
            // TransferSourceConnID 186491988
            // TransferDestinationConnID 186512732
            InjectRecord(string.Format(@"--y{0:HHmmss}|49|4|53|{1}-|186344868|3030|293|6|1790|8|7|9204|{2}||||0|7|9204|3141||||1790|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID1));
            // The placeholder order here differs from the line below: {1} is the queue dialable
            // and {2} is the queue group, while below {1} is the group. Each line's indices match
            // its own argument list.
            InjectRecord(string.Format(@"--y{0:HHmmss}|57|1|49|3141-|186491988|3010|385|10|2061|10|9203|6666||{2}||1985|{3}||1|7|9204|{1}||{2}||0|7|9204|||||0|{2}|{4}|||7|9204|{1}||{2}||0|", baseTime, queue.Dialable, queue.QueueGroups[0], trunk.ID, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--y{0:HHmmss}|59|1|49|3141-|186491988|3005|78|2|2061|10|9203|6666||{1}||1985|{2}||1|7|9204|3141||{1}||0|{3}|||", baseTime, queue.QueueGroups[0], trunk.ID, mMiTaiGlobalCallID1));

            // b) Outbound Call from Agent 3141
            // TransferSourceConnID 186614996
            InjectRecord(string.Format(@"--y{0:HHmmss}|61|1|49|6666-|186829308|3005|73|2|1997|10|9203|3141||{1}||2057|{2}||1|10|9203|3141||{1}||2057|{2}||1|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // Release records for both connections of call 1 are injected before the call data is
            // read.
            InjectRecord(string.Format(@"--y{0:HHmmss}|63|1|49|3141-|186491988|3001|10|6|2061|1|{1}|||", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--y{0:HHmmss}|64|1|49|6666-|186829308|3001|5|6|1997|0|{1}|||", baseTime, mMiTaiGlobalCallID1));

            // Call count UNCHANGED
            QueueConvData ivqData = GetIvqData(queue);
            // InitializeIVQ queued two calls; with call 1 dequeued, only call 2 should remain,
            // giving a count of 1.
            Assert.AreEqual(1, GetCallCount(ivqData), "There are {0} calls in the IVQ instead of 1", GetCallCount(ivqData));
            // Call 1 has DEQUEUED
            Assert.IsNull(GetCall(ivqData, mMiTaiGlobalCallID1), "Call {0} still exists in the IVQ", mMiTaiGlobalCallID1);
        }

        /// <summary>
        /// Confirms that InitializeIVQ leaves exactly two calls in the queue; other tests rely on
        /// that starting point.
        /// </summary>
        [Test]
        public void ValidateIvqCallCounts()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);
            QueueConvData ivqData = GetIvqData(queue);
            Assert.AreEqual(2, GetCallCount(ivqData), "There are {0} calls in the IVQ instead of 2", GetCallCount(ivqData));
        }

        /// <summary>
        /// Moves call 1 from queue to queue2 and back, checking both queues' counts after each
        /// move. Both queues start from InitializeIVQ's state: queue has 2 calls and queue2 has
        /// none.
        /// </summary>
        [Test]
        public void ValidateIvqInterflowCounts()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);
            QueueConvData ivq = GetIvqData(queue);
            // Two separate call-data objects are read, one per queue, so each count can be checked
            // independently.
            QueueConvData ivq2 = GetIvqData(queue2);

            // Make "test" call to double check behavior of the real event
            // Don't compare against the production call events due to timestamp differences
            // we could send one party hangup etcs.. but that doens't validate the number
            //  of calls in the different queues.                       

            // Interflow Call 3 to another Queue
            InjectRecord(string.Format(@"--y{0:HHmmss}|17|4|50|{1}-|177611788|3030|357|10|3034|0|10|9203|6666||8330314||2568|{2}||1|7|9204|{3}||||0|{4}|||", baseTime, queue2.Dialable, trunk.ID, queue.Dialable, mMiTaiGlobalCallID1));
            // In this block {1} is queue.Dialable and {2} is queue2.Dialable. In the return block
            // below, the two are swapped to reverse the direction.
            InjectRecord(string.Format(@"--y{0:HHmmss}|18|4|57|{1}-|177560948|3030|353|6|2134|0|7|9204|{2}||||0|7|9204|{1}||||0|{3}|||", baseTime, queue.Dialable, queue2.Dialable, mMiTaiGlobalCallID1));
            // not needed for dequeue, but lots of calls have enqueue time without RING events on the original queuee
            InjectRecord(string.Format(@"--y{0:HHmmss}|19|4|52|{1}-|177611788|3030|289|10|3034|8|7|9204|{2}||||0|{3}|||", baseTime, queue2.Dialable, queue2.QueueGroups[0], mMiTaiGlobalCallID1));

            // After the first interflow, call 1 has left queue, so 2 becomes 1, and queue2 holds
            // it, so 0 becomes 1.
            Assert.AreEqual(1, GetCallCount(ivq));
            Assert.AreEqual(1, GetCallCount(ivq2));

            // Interflow Call 3 to a Service
            InjectRecord(string.Format(@"--y{0:HHmmss}|20|4|50|{1}-|177560948|3030|357|10|2837|0|10|9203|6666||8330314||2568|{2}||1|7|9204|{3}||||0|{4}|||", baseTime, queue.Dialable, trunk.ID, queue2.Dialable, mMiTaiGlobalCallID1));
            // Same record pattern as above with queue and queue2 exchanged, sending call 1 back to
            // the first queue.
            InjectRecord(string.Format(@"--y{0:HHmmss}|21|4|57|{1}-|177611788|3030|353|6|3034|0|7|9204|{2}||||0|7|9204|{1}||||0|{3}|||", baseTime, queue2.Dialable, queue.Dialable, mMiTaiGlobalCallID1));
            // not needed for dequeue, but lots of calls have enqueue time without RING events on the original queuee
            InjectRecord(string.Format(@"--y{0:HHmmss}|22|4|52|{1}-|177560948|3030|289|10|2837|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID1));

            // After returning, queue is back to 2 calls (call 2 plus call 1) and queue2 is empty
            // again.
            Assert.AreEqual(2, GetCallCount(ivq));
            Assert.AreEqual(0, GetCallCount(ivq2));
        }

        /// <summary>
        /// Agent 3141 picks up call 1 while call 2 stays queued. After the release records, only
        /// call 2 should remain.
        /// </summary>
        [Test]
        public void ValidateIvqPickCounts()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);

            // Agent 3141 - Pickup Call 1 (Call 2 is still in IVQ)
            // UnboundConnID 177560948
            // BoundConnID 177702028
            InjectRecord(string.Format(@"--y{0:HHmmss}|42|4|54|{1}-|177560948|3030|345|6|2268|0|10|9203|3141||||2996|{2}||1|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // This record and the next carry agent 3141 and the trunk together with call 1's
            // global ID. The queue dialable appears only in this one.
            InjectRecord(string.Format(@"--y{0:HHmmss}|40|1|49|3141-|177702028|3010|189|10|2507|10|9203|6666||3141||2463|{2}||1|7|9204|{1}||3141||0|7|9204|||||0|3141|{3}|||7|9204|{1}||3141||0|", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--y{0:HHmmss}|41|1|49|3141-|177702028|3005|78|2|2507|10|9203|6666||3141||2463|{1}||1|7|9204|3141||3141||0|{2}|||", baseTime, trunk.ID, mMiTaiGlobalCallID1));
            // 3141 has outbound calls back-to-back
            InjectRecord(string.Format(@"--y{0:HHmmss}|43|1|49|6666-|177903804|3005|73|2|2435|10|9203|3141||{1}||2429|{2}||1|10|9203|3141||{1}||2429|11853||1|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // Dequeue Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|45|1|49|3141-|177702028|3001|10|6|2507|0|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Both of agent 3141's connections for call 1 are released before the queue is
            // inspected.
            InjectRecord(string.Format(@"--y{0:HHmmss}|46|1|49|6666-|177903804|3001|5|6|2435|0|{1}|||", baseTime, mMiTaiGlobalCallID1));

            QueueConvData ivq = GetIvqData(queue);
            // Call 1 has DEQUEUED
            Assert.AreEqual(1, GetCallCount(ivq));
            // Call 1 is gone while the count is 1, which means the remaining call must be call 2.
            Assert.IsNull(GetCall(ivq, mMiTaiGlobalCallID1));
            // Calls QueueConvData.GetCall directly instead of the private helper; the result is
            // the same lookup.
            Assert.IsTrue(ivq.GetCall(mMiTaiGlobalCallID2) != null);
        }

        /// <summary>
        /// Call 1 is transferred from queue to queue2. The test expects queue to drop from
        /// InitializeIVQ's 2 calls to 1, and queue2 to gain 1.
        /// </summary>
        [Test]
        public void ValidateIvqTransferCounts()
        {
            DateTime baseTime = DateTime.Now;
            InitializeIVQ(baseTime);

            //No 4|52 for queue so cannot create a call in the source queue. 

            // No ring on original queue
            // a) Blind Transfer Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|45|4|50|{1}-|177611788|3030|357|10|1334|0|10|9203|6666||8330314||1810|{3}||1|7|9204|{2}||||0|{4}|||", baseTime, queue2.Dialable, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // The arguments are passed with the call ID before the queue group, but the
            // placeholders {3} and {2} still put the group in the group field and the call ID
            // last.
            InjectRecord(string.Format(@"--y{0:HHmmss}|46|4|52|{1}-|177611788|3030|289|10|1334|8|7|9204|{3}||||0|{2}|||", baseTime, queue2.Dialable, mMiTaiGlobalCallID1, queue2.QueueGroups[0]));
            // {2} (queue.Dialable) is the record's device here, while {1} (queue2.Dialable)
            // appears later in the fields.
            InjectRecord(string.Format(@"--y{0:HHmmss}|47|4|54|{2}-|177560948|3030|345|6|1120|0|7|9204|{1}||||0|{3}|||", baseTime, queue2.Dialable, queue.Dialable, mMiTaiGlobalCallID1));

            // Both call-data objects are read only after all three transfer records have been
            // injected.
            QueueConvData ivq = GetIvqData(queue);
            QueueConvData ivq2 = GetIvqData(queue2);
            // Call 1 has not left the IVQ
            Assert.AreEqual(1, GetCallCount(ivq));
            // Call 1 has been transferred to IVQ2
            Assert.AreEqual(1, GetCallCount(ivq2));
        }

        /// <summary>
        /// Builds a three-call chain entirely from IVR and call-data records, without
        /// InitializeIVQ. Call 2 is linked to call 1 by PrimaryGlobalCallId, and call 3 is linked
        /// to call 2 by SecondaryGlobalCallId. Only call 2 is expected in the queue.
        /// </summary>
        [Test]
        public void ValidateIvqWithIvrData()
        {
            // Every record in this test uses the same baseTime, so their effect depends only on
            // the order in which they are injected.
            DateTime baseTime = DateTime.Now;

            // Initial Inbound Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|87|1|50|6666-|172634516|3008|158|7|163|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Call Data Record
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><GlobalCallId>{1}</GlobalCallId>", baseTime, mMiTaiGlobalCallID1));
            // The '--w' records pair a fixed header with an XML fragment and carry call 1's global
            // ID in the header. Each fragment sets one field.
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><PFANI>6666</PFANI>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><ANI>6666</ANI>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><CallID>84</CallID>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><PFCALLERNAME>Pat5 Sample5</PFCALLERNAME>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><CallerName>Pat5 Sample5</CallerName>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><PFDNIS>6600</PFDNIS>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><DNIS>6600</DNIS>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><CallReceivedTime>6/3/2013 1:19:12 PM</CallReceivedTime>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><Now>6/3/2013 1:19:12 PM</Now>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><LastDeviceState>RINGING</LastDeviceState>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><Language>1</Language>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><WorkflowName>Voice 2013-06-03-01-07-06-PM</WorkflowName>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><Today>6/3/2013 12:00:00 AM</Today>", baseTime, mMiTaiGlobalCallID1));
            // Initial Queue Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|88|1|49|6666-|172634516|3003|32|1|163|7|9204|6600||6600||84|7|9204|||6600||0|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Call 1 is still in IVR at this point; no record so far has carried the queue
            // dialable.
            InjectRecord(string.Format(@"--y{0:HHmmss}|89|1|49|6666-|172634516|3005|73|2|163|7|9204|6600||6600||84|7|9204|6600||6600||84|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Call Data Record
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><LastDeviceState>TALKING</LastDeviceState>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><Now>6/3/2013 1:19:15 PM</Now>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><PFVERIFIEDCOLLECTEDDIGITS>1234</PFVERIFIEDCOLLECTEDDIGITS>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><LastCollectedDigits>1234</LastCollectedDigits>", baseTime, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><CollectedDigits>1234</CollectedDigits>", baseTime, mMiTaiGlobalCallID1));
            // Agent Outred Call 2
            InjectRecord(string.Format(@"--y{0:HHmmss}|98|1|50|6666-|172634516|3007|133|5|163|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // This record carries queue.Dialable with call 2's ID, and is where call 2 first
            // appears on the queue.
            InjectRecord(string.Format(@"--y{0:HHmmss}|42|4|50|{1}-|172227100|3030|357|10|2609|0|10|9203|6600||8330314||2852|{2}||1|7|9204|||||0|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID2));
            // Call Data Record
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><GlobalCallId>{1}</GlobalCallId>", baseTime, mMiTaiGlobalCallID2));
            // Ties call 2 to call 1: {1} is call 2's ID in the header and {2} is call 1's ID
            // inside the XML.
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><PrimaryGlobalCallId>{2}</PrimaryGlobalCallId>", baseTime, mMiTaiGlobalCallID2, mMiTaiGlobalCallID1));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><LastDeviceState>DIALING</LastDeviceState>", baseTime, mMiTaiGlobalCallID2));
            // Queue Call 2
            InjectRecord(string.Format(@"--y{0:HHmmss}|43|4|52|{1}-|172227100|3030|289|10|2609|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID2));
            // This record carries both call 3's ID ({3}) and call 2's ID ({4}).
            InjectRecord(string.Format(@"--y{0:HHmmss}|44|1|49|{1}-|172227100|3010|217|10|2609|10|9203|6666||8330314||2852|{2}||1|10|9203|||8330314||2852|{2}||1|7|9204|||||0|8330314|{3}|{4}||10|9203|||8330314||2852|{2}||1|", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID3, mMiTaiGlobalCallID2));
            // Pull Agent
            InjectRecord(string.Format(@"--y{0:HHmmss}|99|1|49|6666-|172634516|3003|56|1|163|10|9203|{1}||6600||93|{2}||1|7|9204|6600||6600||0|{3}|{4}||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID3, mMiTaiGlobalCallID1));
            // Call Data Record
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><GlobalCallId>{1}</GlobalCallId>", baseTime, mMiTaiGlobalCallID3));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><SecondaryGlobalCallId>{2}</SecondaryGlobalCallId>", baseTime, mMiTaiGlobalCallID3, mMiTaiGlobalCallID2));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><LastDeviceState>IDLE</LastDeviceState>", baseTime, mMiTaiGlobalCallID3));
            InjectRecord(string.Format(@"--w{0:HHmmss}G84    6600   {1}                    <?xml version=""1.0"" encoding=""utf-16""?><Now>6/3/2013 1:19:16 PM</Now>", baseTime, mMiTaiGlobalCallID3));

            // Check
            QueueConvData ivqData = GetIvqData(queue);
            // Only call 2 ever appears on the queue in these records, so the expected count is 1
            // and call 2 must be present.
            Assert.AreEqual(1, GetCallCount(ivqData));
            Assert.IsTrue(GetCall(ivqData, mMiTaiGlobalCallID2) != null);
        }

        /// <summary>
        /// Tracks queue positions while call 1 is answered, called back, requeued on hold and
        /// finally picked up. Call 2's position should move between 0 and 1 accordingly.
        /// </summary>
        [Test]
        public void ValidateIvqWithRequeue()
        {
            DateTime baseTime = DateTime.Now;

            // Starting from InitializeIVQ gives call 1 at position 0 and call 2 at position 1,
            // which the next two asserts confirm.
            InitializeIVQ(baseTime);

            // Check Initial Order
            QueueConvData ivqData = GetIvqData(queue);
            // Positions are zero-based: the first queued call reports 0.
            Assert.AreEqual(0, GetCallPosition(ivqData, mMiTaiGlobalCallID1));
            Assert.AreEqual(1, GetCallPosition(ivqData, mMiTaiGlobalCallID2));

            // Inbound Call 3
            InjectRecord(string.Format(@"--y{0:HHmmss}|05|1|49|3142-|172357636|3005|73|2|631|10|9203|{1}||{1}||591|{2}||1|10|9203|{1}||{1}||591|{2}||1|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // Answer Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|01|4|53|{1}-|172227100|3030|293|6|3256|8|7|9204|{2}||||0|7|9204|3141||||3256|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID1));
            // Transfer afer "x" seconds to Agent 3

            // a) Agent 3141 (Equals AGENT_RING)
            // TransferSourceConnID 172212884
            // TransferDestinationConnID 172363276
            InjectRecord(string.Format(@"--y{0:HHmmss}|09|1|49|3141-|172363276|3010|385|10|665|10|9203|3142||{1}||657|{3}||1|7|9204|{2}||{1}||0|7|9204|||||0|{1}|{4}|||7|9204|{2}||{1}||0|", baseTime, queue.QueueGroups[0], queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            
            // Requeued Call 1
            Assert.AreEqual(1, GetCallCount(ivqData));
            // Once call 1 has left the queue, call 2 moves up from position 1 to 0.
            Assert.AreEqual(0, GetCallPosition(ivqData, mMiTaiGlobalCallID2));

            // Call back Call 3
            baseTime = baseTime.AddSeconds(40);
            // Advancing baseTime by 40 seconds changes the HHmmss stamp on this record and the two
            // that follow.
            InjectRecord(string.Format(@"--y{0:HHmmss}|88|1|49|3141-|172363276|3001|381|6|665|0|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Place Call 1 on hold
            InjectRecord(string.Format(@"--y{0:HHmmss}|30|4|51|{1}-|172227100|3030|369|10|3556|0|10|9203|3142||8330314||3369|{2}||1|10|9203|3142||8330314||3369|{2}||1|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // This record puts call 1 back on the queue's group at the new time.
            InjectRecord(string.Format(@"--y{0:HHmmss}|31|4|52|{1}-|172227100|3030|289|10|3556|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID1));
            // Requeued Call 3 (Hold Call 1 promotes and Call 2 goes down because Call 1 was answered while on hold)
            Assert.AreEqual(2, GetCallCount(ivqData));
            // The requeued call 1 is expected ahead of call 2 (0 and 1), not appended behind it.
            Assert.AreEqual(0, GetCallPosition(ivqData, mMiTaiGlobalCallID1));
            // Call 2 is pushed back from 0 to 1 by call 1's return.
            Assert.AreEqual(1, GetCallPosition(ivqData, mMiTaiGlobalCallID2));

            // Pickup Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|40|4|49|{1}-|172227100|3030|309|6|3556|0|{2}|||", baseTime, queue.Dialable, mMiTaiGlobalCallID1));
            // Dequeue Call 3
            InjectRecord(string.Format(@"--y{0:HHmmss}|19|1|49|3142-|172357636|3001|10|6|631|0|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Call 2 gets promoted
            Assert.AreEqual(0, GetCallPosition(ivqData, mMiTaiGlobalCallID2));

        }

        /// <summary>
        /// Compares the queue's Delta entries, rendered with ToString, against two expected strings
        /// built from the same baseTime. NUnit compares the two lists element by element, in order.
        /// </summary>
        [Test]
        [Ignore("")]
        public void ValidateIvqDeltaUsingInitializeData()
        {
            // The expected strings format baseTime as HH:mm:ss, matching the seconds-only
            // precision of the injected records, so milliseconds from DateTime.Now do not affect
            // the comparison.
            DateTime baseTime = DateTime.Now;
            
            // Initialize
            InitializeIVQ(baseTime);
            
            // Get Current Ivq Data
            QueueConvData currentIVQData = GetIvqData(queue);

            // Get Base Ivq List
            List<string> delta = GetBaseIvqDeltaRecords(baseTime);
            
            // Get Current Records
            List<string> currentRecords = GetCurrentIvqDeltaRecords(currentIVQData);

            // Both the order and the exact text of each entry must match, including Pos:[0] and
            // Pos:[1].
            Assert.AreEqual(delta, currentRecords);
        }
        

        /// <summary>
        /// Same comparison as the delta test but against SnapShotWithAbandoned. The expected
        /// strings have no Path prefix or Pos field, and they report State Queued.
        /// </summary>
        [Test]
        [Ignore("")]
        public void ValidateIvqSnapShotUsingInitializeData()
        {
            // baseTime is shared by InitializeIVQ and the expected strings, so the SysOff and QOff
            // values line up.
            DateTime baseTime = DateTime.Now;

            // Initialize
            InitializeIVQ(baseTime);

            // Get Current Ivq Data
            QueueConvData currentIVQData = GetIvqData(queue);

            // Get Base Ivq List
            List<string> snapShotWithAbandonded = GetBaseIvqSnapShotRecords(baseTime);

            // Get Current Records
            List<string> currentRecords = GetCurrentIvqDSnapShotRecords(currentIVQData);

            // A list mismatch in length, order or any string fails the assertion.
            Assert.AreEqual(snapShotWithAbandonded, currentRecords);
        }


        #region Private Methods

        /// <summary>
        /// LINQ Count() enumerates AbandonedCalls on every call; the tests call this helper twice
        /// per assertion, once for the check and once for the message.
        /// </summary>
        private static Int32 GetAbandonedCallCount(QueueConvData ivqData)
        {
            return ivqData.AbandonedCalls.Count();
        }

        private static Int32 GetCallCount(QueueConvData ivqData)
        {
            // Thin wrapper so the test bodies read uniformly; it returns whatever
            // QueueConvData.GetCallCount reports.
            return ivqData.GetCallCount();
        }

        private static BaseRecord GetCall(QueueConvData ivqData, String globalCallID)
        {
            // Returns the call record for the given global ID. The tests treat null as "not in the
            // queue".
            return ivqData.GetCall(globalCallID);
        }

        private static Int32 GetCallPosition(QueueConvData ivqData, String globalCallID)
        {
            // Zero-based position of the call among those queued, as reported by QueueConvData.
            return ivqData.GetCallPosition(globalCallID);
        }

        private List<String> GetBaseIvqDeltaRecords(DateTime baseTime)
        {
            List<string> ivqDelta = new List<string>();

            // {0} is queue.PKey, used for both Path and Queue; {1} is baseTime for both offsets;
            // {2} is call 1's global ID, which also appears in AllCallIDs.
            ivqDelta.Add(string.Format("Path:[{0}] - ID:[2196] RefID:[1803] Calling #:[6666] Caller:[] State:[Requesting] Priority:[1] SysOff:[{1:HH:mm:ss}] QOff:[{1:HH:mm:ss}] Abnd:[] Xfer:[0] FwddSrc:[] FwdDest:[] Queue:[{0}] MiTAIGlobalId:[{2}] CallDetails:[<?xml version=\"1.0\" encoding=\"utf-16\"?><Root><IsConference>False</IsConference><CallParticipants>6666;10100</CallParticipants><Queue>{0}</Queue><PFANI>6666</PFANI><PFDNIS>8330314</PFDNIS><AllCallIDs>{2}|</AllCallIDs></Root>] Pos:[0]", queue.PKey, baseTime, mMiTaiGlobalCallID1));

            // Second entry for call 2, with caller 3141 and position 1. The order must match the
            // queue's Delta order for the list comparison to pass.
            ivqDelta.Add(string.Format("Path:[{0}] - ID:[2463] RefID:[1768] Calling #:[3141] Caller:[] State:[Requesting] Priority:[1] SysOff:[{1:HH:mm:ss}] QOff:[{1:HH:mm:ss}] Abnd:[] Xfer:[0] FwddSrc:[] FwdDest:[] Queue:[{0}] MiTAIGlobalId:[{2}] CallDetails:[<?xml version=\"1.0\" encoding=\"utf-16\"?><Root><IsConference>False</IsConference><CallParticipants>3141;10100</CallParticipants><Queue>{0}</Queue><PFANI>3141</PFANI><PFDNIS>8330314</PFDNIS><AllCallIDs>{2}|</AllCallIDs></Root>] Pos:[1]", queue.PKey, baseTime, mMiTaiGlobalCallID2));

            return ivqDelta;
        }

        private static List<string> GetCurrentIvqDeltaRecords(QueueConvData ivqData)
        {
            // Each Delta entry is rendered with its own ToString, so the expected strings must
            // reproduce that exact format.
            return ivqData.Delta.Select(callrecord => callrecord.ToString()).ToList();
        }

        private List<String> GetBaseIvqSnapShotRecords(DateTime baseTime)
        {
            // Snapshot strings use a different placeholder order from the delta list: {0} is
            // baseTime and {1} is queue.PKey.
            List<string> ivqSnapShotRecords = new List<string>();
            
            // Same call 1 values as the delta entry, but without the Path prefix or Pos suffix,
            // and with State Queued.
            ivqSnapShotRecords.Add(string.Format("ID:[2196] RefID:[1803] Calling #:[6666] Caller:[] State:[Queued] Priority:[1] SysOff:[{0:HH:mm:ss}] QOff:[{0:HH:mm:ss}] Abnd:[] Xfer:[0] FwddSrc:[] FwdDest:[] Queue:[{1}] MiTAIGlobalId:[{2}] CallDetails:[<?xml version=\"1.0\" encoding=\"utf-16\"?><Root><IsConference>False</IsConference><CallParticipants>6666;10100</CallParticipants><Queue>{1}</Queue><PFANI>6666</PFANI><PFDNIS>8330314</PFDNIS><AllCallIDs>{2}|</AllCallIDs></Root>]", baseTime, queue.PKey, mMiTaiGlobalCallID1));

            // Call 2's snapshot entry. Its position in the list is what fixes the expected order.
            ivqSnapShotRecords.Add(string.Format("ID:[2463] RefID:[1768] Calling #:[3141] Caller:[] State:[Queued] Priority:[1] SysOff:[{0:HH:mm:ss}] QOff:[{0:HH:mm:ss}] Abnd:[] Xfer:[0] FwddSrc:[] FwdDest:[] Queue:[{1}] MiTAIGlobalId:[{2}] CallDetails:[<?xml version=\"1.0\" encoding=\"utf-16\"?><Root><IsConference>False</IsConference><CallParticipants>3141;10100</CallParticipants><Queue>{1}</Queue><PFANI>3141</PFANI><PFDNIS>8330314</PFDNIS><AllCallIDs>{2}|</AllCallIDs></Root>]", baseTime, queue.PKey, mMiTaiGlobalCallID2));

            return ivqSnapShotRecords;
        }

        private static List<String> GetCurrentIvqDSnapShotRecords(QueueConvData ivqData)
        {
            // Renders SnapShotWithAbandoned entries the same way as the delta helper, for a direct
            // list comparison.
            return ivqData.SnapShotWithAbandoned.Select(baserecord => baserecord.ToString()).ToList();
        }

        /// <summary>
        /// Retrieves the queue convo data from a VoiceQueue object.
        /// </summary>
        /// <param name="voiceQueue">An instance of VoiceQueue</param>
        /// <returns>The internal queue conv data contained in the VoiceQueue instance</returns>
        public QueueConvData GetIvqData(VoiceQueue voiceQueue)
        {
            // Every test reads queue state through this accessor, so each assertion sees CallData
            // as it is at the moment of the call.
            return voiceQueue.CallData;
        }

        /// <summary>
        /// Shared starting state: two calls queued on queue, all at baseTime. Call 1 is injected
        /// fully before call 2, and the tests expect call 1 at position 0 and call 2 at position 1.
        /// </summary>
        private void InitializeIVQ(DateTime baseTime)
        {
            // Resetting the static TTL here keeps abandoned-call expiry at 24 hours for every test
            // that starts from this method.
            QueueConvData.AbandonedCallsTTL = TimeSpan.FromHours(24);

            // Inbound Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|18|1|50|6666-|186829308|3008|158|7|1770|{1}|||", baseTime, mMiTaiGlobalCallID1));
            // Queue Call 1
            InjectRecord(string.Format(@"--y{0:HHmmss}|36|4|50|{1}-|186344868|3030|357|10|2196|0|10|9203|6666||8330314||1803|{2}||1|7|9204|||||0|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));
            // Between them, this record and the previous one carry the queue dialable, trunk,
            // queue group and call 1's ID. They are what the tests treat as call 1 being queued on
            // queue.
            InjectRecord(string.Format(@"--y{0:HHmmss}|37|4|52|{1}-|186344868|3030|289|10|2196|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID1));
            // The IVR-side record for call 1's first connection is injected after the queue
            // records, with the queue dialable filled in.
            InjectRecord(string.Format(@"--y{0:HHmmss}|19|1|49|6666-|186829308|3003|32|1|1770|10|9203|{1}||{1}||1782|{2}||1|7|9204|||{1}||0|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID1));

            // Inbound Call 2
            InjectRecord(string.Format(@"--y{0:HHmmss}|20|1|50|3141-|186491988|3008|158|7|1808|{1}|||", baseTime, mMiTaiGlobalCallID2));
            // Queue Call 2
            InjectRecord(string.Format(@"--y{0:HHmmss}|38|4|50|{1}-|186344868|3030|357|10|2463|8|10|9203|3141||8330314||1768|{2}||1|7|9204|||||0|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID2));
            // Call 2's queue records mirror call 1's but with its own connection values and global
            // ID.
            InjectRecord(string.Format(@"--y{0:HHmmss}|39|4|52|{1}-|186344868|3030|289|10|2463|8|7|9204|{2}||||0|{3}|||", baseTime, queue.Dialable, queue.QueueGroups[0], mMiTaiGlobalCallID2));
            // After this record the tests expect queue to hold exactly two calls.
            InjectRecord(string.Format(@"--y{0:HHmmss}|21|1|49|3141-|186491988|3003|32|1|1808|10|9203|{1}||{1}||1750|{2}||1|7|9204|||{1}||0|{3}|||", baseTime, queue.Dialable, trunk.ID, mMiTaiGlobalCallID2));
        }
        #endregion // Private Methods
    }
}
