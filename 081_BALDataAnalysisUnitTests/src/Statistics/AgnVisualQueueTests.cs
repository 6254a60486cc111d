/*
 * Drives queue statistics end to end by feeding JSON conversation events, one string at a time,
 * through InjectConversationEvent. It then checks how many calls fsQueue1's CallData reports in
 * its two snapshots, SnapShotWithAbandoned and SnapShotWithoutAbandoned. Each test injects two
 * batches and asserts after each, so the later assertions depend on the state the first batch left
 * behind. Events go in array order, which is not always timestamp order, so the order of the
 * strings is part of what is tested. The abandoned-call test also sets a static TTL and advances
 * the test tracker's clock, calling ClearExpiredAbandonedCalls after each step to find when an
 * abandoned entry is dropped.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using System;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Uses fsQueue1, mStats, fsMedia1 and InjectConversationEvent from OffboardTesterBase; nothing
    /// in these tests resets state between batches, so each test's second set of assertions builds
    /// on its first.
    /// </summary>
    [TestFixture]
    class AgnVisualQueueTests : OffboardTesterBase
    {
        /// <summary>
        /// Checks that the call left on fsQueue1 by the first batch leaves both snapshots once the
        /// second batch is processed, instead of staying in SnapShotWithAbandoned as it does in
        /// AbandonedCall.
        /// </summary>
        [Test]
        public void QueueCallAgentLogsInAndAnswers()
        {

            // First batch: an opening event with an empty GCId and DId 2000, then events that all
            // share one conversation GCId, with the second DIds entry changing its Id partway
            // through; that shared GCId is the single call the assertions below count.
            string[] convEvents = new string[]{
@"{""T"":""2014-11-17T16:24:04.2941322Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""2000""},""DIds"":[{""DT"":3,""Id"":""2000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:24:28.264"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""3800""}],""DS"":1,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:28.264"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""3800""}],""DS"":3,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:28.264"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""3800""}],""DS"":4,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:29.764"",""Cause"":77,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""3800""}],""DS"":4,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:30.324"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""3800""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:30.684"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""20000""}],""DS"":3,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:30.684"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""20000""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:30.784"",""Cause"":77,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""20000""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:32.0069032Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":""""}],""SS"":3}"

};
            // Each string is injected separately and in array order.
            foreach (var convEvent in convEvents)
            {
                InjectConversationEvent(convEvent);
            }

            // After the first batch one call is expected in each snapshot; the two counts agree
            // because nothing has been recorded as abandoned yet.
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);


            // Second batch: another DId 2000 event, then a new conversation whose first event's
            // FSCId holds the first conversation's GCId, interleaved with more events on the first
            // GCId. Two timestamps run backwards relative to the event before them (a 04.27 s
            // event precedes a 03.88 s one, and a 04.29 s event precedes a 04.26 s one), so the
            // list order, not the time field, sets the processing order.
            string[] moreConvEvents = new string[]{
@"{""T"":""2014-11-17T16:24:50.57676Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""2000""},""DIds"":[{""DT"":3,""Id"":""2000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:24:51.7698793Z"",""Cause"":58,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:24:56.484"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""073b1b45-6f52-4ba0-95ff-310693f7c632""},""CId"":{""CId"":""073b1b45-6f52-4ba0-95ff-310693f7c632"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""8507""}],""DS"":1,""CD"":2,""FSCId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""OIP"":"""",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:24:56.844"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""073b1b45-6f52-4ba0-95ff-310693f7c632""},""CId"":{""CId"":""073b1b45-6f52-4ba0-95ff-310693f7c632"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""8507""}],""DS"":3,""CD"":2,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:25:03.884"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""073b1b45-6f52-4ba0-95ff-310693f7c632""},""CId"":{""CId"":""073b1b45-6f52-4ba0-95ff-310693f7c632"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""8507""}],""DS"":5,""CD"":2,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:25:04.2731295Z"",""ET"":6,""Cause"":29,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:25:03.884"",""Cause"":77,""CLD"":{""GCId"":""073b1b45-6f52-4ba0-95ff-310693f7c632""},""CId"":{""CId"":""073b1b45-6f52-4ba0-95ff-310693f7c632"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""Outbound Call""},{""DT"":5,""Id"":""8507""}],""DS"":5,""CD"":2,""FSCId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:25:04.2901312Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:25:04.264"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""20000""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:25:08.7525774Z"",""ET"":6,""Cause"":29,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:25:09.6326654Z"",""ET"":6,""Cause"":29,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":""""}],""SS"":3}",
@"{""T"":""2014-11-17T16:25:34.304"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""8507""}],""DS"":8,""CD"":2,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:25:34.324"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""8506""},""DIds"":[{""DT"":4,""Id"":""8506"",""CLID"":""8.8506""},{""DT"":5,""Id"":""20000""}],""DS"":8,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T16:25:34.9021921Z"",""ET"":1,""Cause"":47,""CLD"":{""GCId"":""38d7b31d-a800-43ac-9afc-f80037905afc""},""CId"":{""CId"":""38d7b31d-a800-43ac-9afc-f80037905afc"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":""""}],""SS"":3}"
};
            // These events are applied on top of the state left by the first batch, not to a fresh
            // queue.
            foreach (var convEvent in moreConvEvents)
            {
                InjectConversationEvent(convEvent);
            }
            // Both counts drop to 0: the call is removed outright rather than kept in
            // SnapShotWithAbandoned, which is the difference from AbandonedCall's second batch.
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);
        }

        /// <summary>
        /// Checks that a call that ends up counted as abandoned stays in SnapShotWithAbandoned
        /// until AbandonedCallsTTL runs out, while SnapShotWithoutAbandoned drops it as soon as it
        /// becomes abandoned.
        /// </summary>
        [Test]
        public void AbandonedCall()
        {
            // The TTL is set through the type, so 30 seconds stays in effect for any test that
            // runs after this one in the same process; it is set before any event is injected so
            // the abandoned entry is aged against this value.
            QueueConvData.AbandonedCallsTTL = new TimeSpan(0, 0, 0, 30);
            // The later casts of mStats.CallTracking to TestConversationTracker work on this same
            // tracker object, and a cast would throw InvalidCastException if the base set up a
            // different tracker type.
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;

            // First batch: every event shares one GCId, with the second DIds entry changing its Id
            // partway through, leaving one call on fsQueue1.
            string[] convEvents = new string[]{
@"{""T"":""2014-11-17T15:06:10.624"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""3800""}],""DS"":1,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:10.624"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""3800""}],""DS"":3,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:10.624"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""3800""}],""DS"":4,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:12.124"",""Cause"":77,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""3800""}],""DS"":4,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:13.584"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""3800""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:13.944"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""20000""}],""DS"":3,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:13.944"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""20000""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:14.084"",""Cause"":77,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""20000""}],""DS"":5,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:06:15.2762771Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":""""}],""SS"":3}"
};
            foreach (var convEvent in convEvents)
            {
                InjectConversationEvent(convEvent);
            }

            // One call, not yet abandoned, so both snapshots hold it.
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);

            // Second batch: two more events on the same GCId; after them the call is expected to
            // be counted as abandoned.
            string[] moreConvEvents = new string[]{
@"{""T"":""2014-11-17T15:07:06.804"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""8507""},""DIds"":[{""DT"":4,""Id"":""8507"",""CLID"":""8.8507""},{""DT"":5,""Id"":""20000""}],""DS"":8,""CD"":1,""FSCId"":"""",""OIP"":""10.47.41.141"",""MT"":2,""SS"":3}",
@"{""T"":""2014-11-17T15:07:07.2424732Z"",""ET"":3,""Cause"":18,""CLD"":{""GCId"":""97406258-2073-493b-a5ef-f0a1e32e808a""},""CId"":{""CId"":""97406258-2073-493b-a5ef-f0a1e32e808a"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":""""}],""SS"":3}"
};
            foreach (var convEvent in moreConvEvents)
            {
                InjectConversationEvent(convEvent);
            }
            // The call leaves SnapShotWithoutAbandoned but is kept in SnapShotWithAbandoned; that
            // kept entry is what the clock steps below age out.
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);

            ((TestConversationTracker)mStats.CallTracking).AdjustClock(10);
            // Clock steps add up: 10, then 20, 29 and 31 units past the clock before the first
            // step. With AbandonedCallsTTL at 30 seconds the test expects the entry to survive the
            // checks at 10, 20 and 29 and be gone at 31, so it pins the expiry boundary between 29
            // and 31.
            fsQueue1.CallData.ClearExpiredAbandonedCalls();
            // At 10 the abandoned entry is still inside its TTL and remains.
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);

            ((TestConversationTracker)mStats.CallTracking).AdjustClock(10);
            // Each step calls ClearExpiredAbandonedCalls itself before the counts are read.
            fsQueue1.CallData.ClearExpiredAbandonedCalls();
            // At a cumulative 20 the entry is still kept.
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);

            ((TestConversationTracker)mStats.CallTracking).AdjustClock(9);
            // Cumulative 29, one short of the 30-second TTL.
            fsQueue1.CallData.ClearExpiredAbandonedCalls();
            // Still kept at 29, so an entry is not cleared before the TTL has passed.
            Assert.AreEqual(1, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);

            ((TestConversationTracker)mStats.CallTracking).AdjustClock(2);
            // Cumulative 31, past the 30-second TTL, so this call is expected to remove the entry.
            fsQueue1.CallData.ClearExpiredAbandonedCalls();
            // SnapShotWithoutAbandoned stays 0 through every ageing step, because the call left it
            // as soon as it was counted as abandoned.
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithAbandoned.Count);
            Assert.AreEqual(0, fsQueue1.CallData.SnapShotWithoutAbandoned.Count);
        }
    }
}
