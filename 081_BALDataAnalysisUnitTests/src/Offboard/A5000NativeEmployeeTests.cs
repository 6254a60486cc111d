/*
 * Replays a recorded sequence of telephony conversation events, written as JSON strings, into the
 * inherited offboard test harness and checks the overriding agent state that results. Events go in
 * one at a time through InjectConversationEvent, and each event acts on the harness state left by
 * the ones before it, so the order of calls matters. The sequence covers an early call, a stretch
 * of non-native device events, two further calls, and an event that joins those two calls under a
 * new call id. Assertions run once after the join and once after three closing events on the new
 * call.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using jaltaRen.BAL.DataAnalysis;
    using NUnit.Framework;
    using jaltaRen.UnitTests.Common;

    /// <summary>
    /// InjectConversationEvent and the fsAgent1, fsAgent2 and fsAgent4 fields are not declared in
    /// this class, so they come from OffboardTesterBase or its ancestors.
    /// </summary>
    [TestFixture]
    public class A5000NativeEmployeeTests : OffboardTesterBase
    {
        /// <summary>
        /// The scenario has two checkpoints, and NUnit stops at the first failing Assert. A failure
        /// at the first checkpoint therefore hides the outcome of the closing events.
        /// </summary>
        [Test]
        public void BlindTransfer_TestCase365553()
        {
            // Verbatim strings double each quote, so "" inside is one JSON quote and """" is an
            // empty JSON string. The three opening events share one call id and alternate CId.DId
            // between 2001, 2004 and 2001, each carrying a -04:00 offset and IsNative set to true.
            string ev = @"{""IsNative"":true,""T"":""2016-08-12T09:35:06.2868535-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33620808""},""CId"":{""CId"":""33620808"",""DId"":""2001""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33620808"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            // Every injection in this test passes 2 as the second argument.
            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:35:06.3879282-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33620808""},""CId"":{""CId"":""33620808"",""DId"":""2004""},""DIds"":[{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33620808"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:35:06.6891501-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33620808""},""CId"":{""CId"":""33620808"",""DId"":""2001""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33620808"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Timestamps switch from -04:00 to UTC here. Normalised, the opening events fall at
            // 13:35:06 UTC (09:35:06 plus 4 h), before this 13:40:06 UTC event, so the replay
            // stays in time order.
            ev = @"{""T"":""2016-08-12T13:40:06.8852194Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.48.41""},""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Each ET 22 event is followed by an ET 28 event with the identical timestamp and
            // device URI. The second event of the pair adds a DIds entry and a GRP list, and the
            // same GRP value appears in all three such pairs.
            ev = @"{""T"":""2016-08-12T13:41:56.4752194Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.48.41""},""FSCId"":"""",""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""T"":""2016-08-12T13:41:56.4752194Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.48.41""},""DIds"":[{""DT"":3,""Id"":""sip:2000@10.47.48.41"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""221ba309-27bd-4f68-aa41-13c5703db782""]}";

            InjectConversationEvent(ev, 2);

            ev = @"{""T"":""2016-08-12T13:42:13.0342194Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2001@10.47.48.41""},""FSCId"":"""",""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""T"":""2016-08-12T13:42:13.0342194Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2001@10.47.48.41""},""DIds"":[{""DT"":3,""Id"":""sip:2001@10.47.48.41"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""221ba309-27bd-4f68-aa41-13c5703db782""]}";

            InjectConversationEvent(ev, 2);

            // These ET 37 events carry a DId but an empty CId. The two here are 5:00.1 apart
            // (13:47:13.27 to 13:52:13.38 UTC).
            ev = @"{""T"":""2016-08-12T13:47:13.2713508Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.48.41""},""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""T"":""2016-08-12T13:52:13.3805023Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.48.41""},""SS"":3}";

            InjectConversationEvent(ev, 2);

            // The last ET 22/28 pair, 12 min 13 s after the previous one (13:42:13 to 13:54:26
            // UTC).
            ev = @"{""T"":""2016-08-12T13:54:26.2515023Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.48.41""},""FSCId"":"""",""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""T"":""2016-08-12T13:54:26.2515023Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.48.41""},""DIds"":[{""DT"":3,""Id"":""sip:2004@10.47.48.41"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""221ba309-27bd-4f68-aa41-13c5703db782""]}";

            InjectConversationEvent(ev, 2);

            // Back to -04:00 timestamps. 09:54:35 at -04:00 is 13:54:35 UTC, nine seconds after
            // the last UTC event at 13:54:26, so time order still holds across the switch. This
            // starts the second call id.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:35.3609564-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2000""},""DIds"":[{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:35.4611914-04:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Events for one call id often come in pairs that differ only in CId.DId, with
            // identical DIds. Examples are the two ET 4 events here and the two ET 6 events below.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:35.4611914-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2001""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:35.5619654-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:36.7687993-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:36.8689615-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2001""},""DIds"":[{""DT"":9,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Two ET 8 events on the second call, 0.5 s apart (54.328 to 54.830). Both list only
            // device 2000 in DIds, although CId.DId differs between them.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:54.3284564-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2000""},""DIds"":[{""DT"":10,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:54:54.8298815-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2001""},""DIds"":[{""DT"":10,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // A third call id starts with the same ET 14, 11, 4, 4 sequence as the second call. It
            // receives no ET 6 or ET 8 event before the two calls are joined.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:03.8598497-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""33683564""},""CId"":{""CId"":""33683564"",""DId"":""2000""},""DIds"":[{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33683564"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:03.960003-04:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""33683564""},""CId"":{""CId"":""33683564"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33683564"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:03.960003-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33683564""},""CId"":{""CId"":""33683564"",""DId"":""2004""},""DIds"":[{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33683564"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:03.960003-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33683564""},""CId"":{""CId"":""33683564"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33683564"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Repeats the second call's earlier ET 8 event for device 2001, with the same CId, DId
            // and DIds, 11.05 s later (09:54:54.83 to 09:55:05.88).
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:05.8785332-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""33676652""},""CId"":{""CId"":""33676652"",""DId"":""2001""},""DIds"":[{""DT"":10,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // CLD carries PId and SId here instead of GCId: PId is the second call id and SId the
            // third. CIds names a new call id for devices 2004 and 2001, and every later event in
            // the test uses that new id as GCId.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:05.9791039-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""33676652"",""SId"":""33683564""},""CId"":{""CId"":""33676652"",""DId"":""2000""},""CIds"":[{""CId"":""33677420"",""DId"":""2004""},{""CId"":""33677420"",""DId"":""2001""}],""DIds"":[{""DT"":16,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // The join event repeats at the identical timestamp for device 2001 with SId "0". The
            // next copy, for device 2004, takes the third call id as PId, also with SId "0".
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:05.9791039-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""33676652"",""SId"":""0""},""CId"":{""CId"":""33676652"",""DId"":""2001""},""CIds"":[{""CId"":""33677420"",""DId"":""2001""},{""CId"":""33677420"",""DId"":""2004""}],""DIds"":[{""DT"":16,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33676652"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:05.9791039-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""33683564"",""SId"":""0""},""CId"":{""CId"":""33683564"",""DId"":""2004""},""CIds"":[{""CId"":""33677420"",""DId"":""2004""},{""CId"":""33677420"",""DId"":""2001""}],""DIds"":[{""DT"":16,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33683564"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Two ET 6 events on the new call, one each for devices 2001 and 2004, with Cause 105
            // and then 77. The first checkpoint follows them.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:09.0447935-04:00"",""ET"":6,""Cause"":105,""CLD"":{""GCId"":""33677420""},""CId"":{""CId"":""33677420"",""DId"":""2001""},""DIds"":[{""DT"":9,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33677420"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:09.1448637-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33677420""},""CId"":{""CId"":""33677420"",""DId"":""2004""},""DIds"":[{""DT"":9,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33677420"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // First checkpoint, taken after the join but before any ET 1 event on the new call.
            // The expected states are mixed here, with only fsAgent1 in ACW.
            Assert.AreEqual(AgentStates.ACW, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.Held, fsAgent2.GetOverridingState());
            Assert.AreEqual(AgentStates.Held, fsAgent4.GetOverridingState());

            // Three ET 1 events close the new call. They repeat the DIds pattern of the three
            // opening events: 2001 with 2004, then 2004 twice, then 2001 twice.
            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:14.895543-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33677420""},""CId"":{""CId"":""33677420"",""DId"":""2001""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33677420"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:14.895543-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33677420""},""CId"":{""CId"":""33677420"",""DId"":""2004""},""DIds"":[{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33677420"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            ev = @"{""IsNative"":true,""T"":""2016-08-12T09:55:15.196752-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33677420""},""CId"":{""CId"":""33677420"",""DId"":""2001""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33677420"",""OIP"":""10.47.48.41"",""MT"":2,""SS"":3}";

            InjectConversationEvent(ev, 2);

            // Second checkpoint: all three agents are expected in ACW. fsAgent2 and fsAgent4 must
            // therefore leave Held through the three ET 1 events alone.
            Assert.AreEqual(AgentStates.ACW, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.ACW, fsAgent2.GetOverridingState());
            Assert.AreEqual(AgentStates.ACW, fsAgent4.GetOverridingState());
        }
    }
}
