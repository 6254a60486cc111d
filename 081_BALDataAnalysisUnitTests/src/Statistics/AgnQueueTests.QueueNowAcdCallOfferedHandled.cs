/*
 * Replays a recorded sequence of JSON conversation events through InjectConversationEvent and
 * checks, at set points, the overriding state of fsAgent1 and the Offered, Answered and CW values
 * of fsQueue1. The events fall into stages: connection events with no call id, a first call
 * identified by one global call id, a second call with its own CId that still points back to the
 * first through GCId and bridge ids, IsNative events carrying a separate short id, and a closing
 * event with no call fields. Each assert block expects results that build on every earlier event,
 * so the injection order matters. Offered and Answered stay at zero through all call stages and
 * change only after the last event.
 */
using NUnit.Framework;
using jaltaRen.Configuration;
using cc = jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using jaltaRen.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics {
    public partial class AgnQueueTests : OffboardTesterBase {
        /// <summary>
        /// Each assert block checks the same four values, so a maintainer can see which stage moved
        /// which value. Moving, removing or reordering an InjectConversationEvent call can shift an
        /// expected value into a different block. The JSON strings are verbatim event payloads.
        /// Field names such as ET, Cause, DT, DS and CD are kept exactly as the parser receives
        /// them and should not be renamed here.
        /// </summary>
        [Test]
        public void QueueNowAcdCallOfferedHandled() {
            // agents have connected (extension, then agent ID). Still no telephony. FSID1 is on skill 114.
            InjectConversationEvent(@"{""T"":""2016-08-03T17:59:15.7596919Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""FSCId"":"""",""SS"":3}");
            // Uses the same T value and the same empty call ids as the event above. It adds a DIds
            // entry and a GRP list holding one group id. No call id is set, so these two events
            // belong to no call.
            InjectConversationEvent(@"{""T"":""2016-08-03T17:59:15.7596919Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2000@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""b1f9be6f-7f82-4be4-b862-ced4ece7a4f9""]}");// 114
            // Baseline before any call event: the agent is Idle and all three queue values are
            // zero. Any nonzero value in a later block therefore comes from the events injected
            // after this point.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Idle);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 0);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered, 0);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 0);

            // These two lines repeat the two connection events above character for character,
            // timestamps included. No assert sits between them and the first call, so the test
            // only shows that a repeated connection pair does not disturb the results checked at
            // the next block.
            InjectConversationEvent(@"{""T"":""2016-08-03T17:59:15.7596919Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""FSCId"":"""",""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T17:59:15.7596919Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2000@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""b1f9be6f-7f82-4be4-b862-ced4ece7a4f9""]}");// 114

            // From here to the next assert block, every event shares one GCId, so all of them
            // belong to the first call. The DIds list names four devices with DT values 4, 5, 15
            // and 9. DS starts at 1 here and moves to other values in later events.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.633"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""""},{""DT"":5,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // ET 36 events carry an MI entry whose CT is a small XML document of type CallDetail
            // with a single element. This one echoes the global call id. The run of ET 36 events
            // below each adds one more element for the same call.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.6717204Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>57cf0f08-adb2-4f34-b56f-b35f021169fd</GlobalCallId>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.633"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""""},{""DT"":5,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // Unlike its neighbours, this event has no ET field at all. It has Cause 77 and an
            // empty ConferenceID, and its device list matches the event above. It tests how the
            // parser handles a missing ET value.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.633"",""Cause"":77,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""""},{""DT"":5,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // Same payload as the ET 10 event two lines up except for a later T. The state fields
            // are simply sent twice for this call.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.734"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""""},{""DT"":5,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // DS changes to 16, the DIds order is rearranged, and FSCId is absent. The call keeps
            // the same GCId, so no new call is started.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.734"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":5,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""}],""DS"":16,""CD"":1,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // T ends in Z with three fraction digits. Other events in this test use no suffix, Z
            // with seven digits, or a -04:00 offset. The parser must accept every one of these
            // formats.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.984Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""CD"":1,""FSCId"":"""",""SS"":3}");
            // This T is earlier than the T of the event on the previous line. The sequence is
            // therefore not sorted by timestamp, and the expected results are tied to this listed
            // order.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9246291Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>6201</PFANI>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9251138Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>6201</ANI>""}],""SS"":3}");
            // Carries the same T as the next few events. Equal timestamps occur within this
            // sequence, so nothing here can tell them apart by time alone.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9256144Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>6201</PhoneNumber>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9256144Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>1007</PFDNIS>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9256144Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>1007</DNIS>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9261143Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>57cf0f08-adb2-4f34-b56f-b35f021169fd</TicketId>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9261143Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Alex Morgan</PFCALLERNAME>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:02.9266139Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Alex Morgan</CallerName>""}],""SS"":3}");
            // The DId inside CId switches from 1007 to 20000 while DS stays 3. The following ET 43
            // event goes back to DId 1007, so DId alone does not follow a single value through the
            // call.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:07.613"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""""},{""DT"":5,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:07.863Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""1007""},""DIds"":[{""DT"":3,""Id"":""1007"",""CLID"":"""",""DeviceCallid"":""""}],""CD"":1,""FSCId"":"""",""SS"":3}");
            // First event in the sequence with IsACD set to true. The DT 5 device Id also becomes
            // 20000 here, matching the DId.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:13.613"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // FSCId is filled with the global call id for the first time, and DIds holds two
            // identical DT 13 entries. After this event the block below expects CW to be 1.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:13.876Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""SS"":3}");

            // Only CW differs from the baseline. Offered and Answered are still 0 even though an
            // IsACD event has arrived, so these events alone do not raise the totals.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Idle);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 0);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered, 0);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 1);
            // QueueIsNx! Call interrupted by the Supervisor
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:14.628Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""sip:2000@10.47.32.159""},""DIds"":[{""DT"":9,""Id"":""90"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""SS"":3}");
            // Cause 39 with a DT 5 device whose Id is 1. Together with the ET 9 event above, it
            // brings CW back from 1 to 0 without changing Offered or Answered.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:14.879Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""1"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""SS"":3}");
            // Back to the baseline values. The rise and fall of CW within this call leaves no
            // trace in the totals at this point.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Idle);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 0);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered, 0);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 0);

            // next call- direct
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:14.893"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""6201""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:15.013"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""6201""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // IsNative event whose GCId, CId and FSCId all hold the same short id, unrelated to
            // either call id above. Its timestamp uses a -04:00 offset instead of Z. The block
            // below expects the agent to be Busy after it.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2016-08-03T14:00:15.024873-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""6411""},""CId"":{""CId"":""6411"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6411"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            
            // Busy is the only change from the previous block. The second call's events leave
            // Offered, Answered and CW at 0.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Busy);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 0);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered,  0);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 0);

            // CId switches back to the first call's id, while the DT 5 device's DeviceCallid holds
            // the second call's id. DS is 16, the same value seen earlier in the first call's ET 6
            // event.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:26.013"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""}],""DS"":16,""CD"":2,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // BridgeAId holds the first call's id and BridgeBId the second's, which pairs the two
            // calls explicitly. CD is 1 here, whereas the second call's own events use CD 2.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:26.033"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""BridgeBId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // ET 36 CallDetail events for the second call. GCId, CId and DId all hold that call's
            // id, unlike the first call's detail events, where DId was a dial string.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:26.2351012Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""DIds"":[{""DT"":3,""Id"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>4225db62-fd52-4d8d-bf4f-5f915b161e48</GlobalCallId>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:26.2351012Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""DIds"":[{""DT"":3,""Id"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>4225db62-fd52-4d8d-bf4f-5f915b161e48</TicketId>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:26.2351012Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""DIds"":[{""DT"":3,""Id"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Alex Morgan</PFCALLERNAME>""}],""SS"":3}");
            InjectConversationEvent(@"{""T"":""2016-08-03T18:00:26.2361017Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""DIds"":[{""DT"":3,""Id"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Alex Morgan</CallerName>""}],""SS"":3}");
            // Second IsNative event under the same short id as the earlier native event, this time
            // ET 6. The block below expects ACW once it has been processed.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2016-08-03T14:00:26.1680008-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""6411""},""CId"":{""CId"":""6411"",""DId"":""2000""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6411"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // The agent is in ACW while Offered, Answered and CW are still 0. The agent state and
            // the queue values change independently of each other.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.ACW);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 0);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered, 0);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 0);

            // ET 47 with the same bridge id pair as the ET 46 event above. DS is 5, and CId again
            // holds the first call's id.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:07:19.094"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},""CId"":{""CId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""6201"",""CLID"":""Alex Morgan"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":15,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""57cf0f08-adb2-4f34-b56f-b35f021169fd""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex 01"",""DeviceCallid"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""57cf0f08-adb2-4f34-b56f-b35f021169fd"",""BridgeBId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""SMACId"":"""",""HostIP"":""10.47.24.34""}");
            // Carries Cause 123, the second call's id in GCId, CId and FSCId, and no DIds list.
            InjectConversationEvent(@"{""T"":""2016-08-03T18:07:19.344Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48""},""CId"":{""CId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""DId"":""sip:2000@10.47.32.159""},""FSCId"":""4225db62-fd52-4d8d-bf4f-5f915b161e48"",""SS"":3}");
            // Two IsNative events under the native id, both with ET 1 and Cause 105. They differ
            // in T and in the Id of their DT 2 device, which is 6201 in the first and 2000 in the
            // second.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2016-08-03T14:07:19.2760279-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""6411""},""CId"":{""CId"":""6411"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""6201"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6411"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2016-08-03T14:07:19.4772267-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""6411""},""CId"":{""CId"":""6411"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6411"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // The agent is back to Idle, and every queue value is still 0 after all call events.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Idle);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 0);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered, 0);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 0); // because short

            // TEST CASE: ensure queue now idle is independent of offered. offered QN counts in term totals
            InjectConversationEvent(@"{""T"":""2016-08-03T18:12:19.6568543Z"",""ET"":37,""SS"":3}");
            // First block where the totals are nonzero: Offered and Answered are both 1, while the
            // agent stays Idle and CW stays 0. A change to how the closing event is handled shows
            // up in this block alone.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Idle);
            Assert.AreEqual(fsQueue1.QueueTotals.Offered, 1);
            Assert.AreEqual(fsQueue1.QueueTotals.Answered, 1);
            Assert.AreEqual(fsQueue1.QueueNow.CW, 0);
        }
    }
}
