/*
 * Replays a recorded sequence of JSON conversation events for one inbound call through
 * InjectConversationEvent, then checks the statistics that fsQueue1 and fsAgent1 hold once the
 * last event is in. The test configures the queue and the time-keeping media first and feeds every
 * event in the exact order written. Only after that does it read queue totals, the current-state
 * snapshot, an interval record, per-agent-per-queue data, the agent's shift-day totals, an agent
 * interval and two spectrum tables. Because every read comes after the final event, each assertion
 * checks end state rather than intermediate values. Several expected figures are arithmetically
 * linked, as noted at the assertions, so they must be edited together.
 */
using System;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
   [TestFixture]
   public partial class AgnQueueTests : OffboardTesterBase
   {
      /// <summary>
      /// NUnit reports this test as ignored and does not run it while the Ignore attribute is
      /// present. The name's two holds match the hold count of 2 asserted on both the queue
      /// interval and the agent shift totals.
      /// </summary>
      [Test]
      [Ignore("")]
      public void TestSimpleCallWithTwoHolds()
      {
         // Wrap-up is switched off on the queue before any event arrives. The later expectations
         // of zero work-timer entries, a zero WkTimerByAgentCount and a zero WTCount are all made
         // with this setting off.
         fsQueue1.IsWrapUpTimeEnabled = false;
         // Assigned before the first injection, so every event below is processed with fsMedia1
         // already set as the call-tracking time-keeping media.
         mStats.CallTracking.TimeKeepingMedia = fsMedia1;
         // The opening event carries ET 37 and an empty CId with no device list. Its timestamp is
         // the earliest in the sequence. Like every call in this test, it passes 2 as the second
         // argument.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:27:26.4338795Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
         // Created with DateTimeKind.Unspecified. Its value is the whole-second part of the
         // timestamps on the two events injected just below. The login assertion compares it with
         // the agent's login time converted to UTC and cut to whole seconds.
         DateTime setupTime = new DateTime(2015, 5, 21, 14, 29, 54);
         // Also Unspecified. DateTime.ToLocalTime treats an Unspecified value as UTC, so
         // stupTime.ToLocalTime() is the local instant matching the UTC-marked event timestamps
         // near 14:30:50. That local value is the key for every interval and spectrum lookup
         // below.
         DateTime stupTime = new DateTime(2015, 5, 21, 14, 30, 50);
         // This event and the next name the same sip device and are timestamped microseconds
         // apart. The second one adds a GRP array with one entry.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:29:54.784942Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:29:54.784952Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"200\"]}", 2);
         // The call proper starts here, keyed by a single CId value that every event up to the
         // second call shares. This event and the next two carry a timestamp without a Z suffix,
         // while most others end in Z, so the parser receives both forms.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:49.171\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Same instant and same device list as the event above, but with DS 3 instead of DS 1.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:49.171\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Unlike its neighbours, this event has no ET field; only Cause, the call ids and the
         // device list are given.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:49.171\",\"Cause\":77,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Starts a run of ET 36 events. Each one carries a single MI entry whose CTSt is
         // CallDetail and whose CT is an XML fragment with one element, such as GlobalCallId,
         // PortDN, PFANI, ANI, DNIS, CallID, TicketId or CallerName. The details therefore arrive
         // one element per event.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:49.9886328Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>a68568c9-4747-44f4-af72-844b035f5ba3</GlobalCallId>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0126355Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN>1007</PortDN>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0126355Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>6001</PFANI>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0136358Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>6001</ANI>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0136358Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>1007</PFDNIS>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0136358Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>1007</DNIS>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0136358Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>a68568c9-4747-44f4-af72-844b035f5ba3</CallID>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0146365Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>a68568c9-4747-44f4-af72-844b035f5ba3</TicketId>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0146365Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>T.Sample Caller</PFCALLERNAME>\"}],\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0156372Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>T.Sample Caller</CallerName>\"}],\"SS\":3}", 2);
         // Injection order here is not timestamp order. This event is stamped earlier than the
         // whole ET 36 run above, and the next two also go back in time. Whatever consumes these
         // events sees them in the order written, not sorted by T.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:49.9506286Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:50.0086357Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
         // The CId device changes from 1007 to 20000 on this event. The Redirect detail injected
         // next names the same 20000.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:49.971\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // An ET 36 detail event whose XML fragment holds a Redirect element of 20000, matching
         // the DId used by the surrounding events.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:57.5071738Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect>20000</Redirect>\"}],\"SS\":3}", 2);

         // Stamped earlier than the Redirect event above, yet injected after it.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:57.471\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

         // This event and the next carry FSCId equal to the call id and a single DT 13 device of
         // 20000. The two differ only in the fractional part of their timestamps, so the same
         // content is delivered twice.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:57.5051731Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:57.5121743Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"SS\":3}", 2);
         // First event that lists device 908 next to the sip device; FSCId is again the call id.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:58.361287Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"908\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:58.9053603Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"SS\":3}", 2);
         // From here the DT 5 entry names a sofia channel for 20000 instead of 1007, while the
         // caller entry stays 6001.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:58.93\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:58.93\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Introduces a second CId value on device 6001. Its DIds entry for 2000 points back to
         // the first call id through DeviceCallid. Every event carrying this second CId has CD 2,
         // while most events of the first call have CD 1.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:58.93\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:30:59.07\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // An ET 6 event on the first call id whose DT 5 entry for 2000 points at the second call
         // id, and whose DT 16 entry names 20000. It is the only event keyed by the first call id
         // with CD 2.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:01.611\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:01.611\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Same instant pattern as the pair above, but now for the sofia channel on the first
         // call; its DT 16 entry has an empty Id.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:01.631\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sofia/internal/20000@10.47.24.34\"},\"DIds\":[{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:01.631\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // BridgeAId and BridgeBId name the two call ids, linking the first call to the second.
         // The ET 47 event further down carries the same pair.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:01.631\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"BridgeBId\":\"504de8ac-3f10-4461-8a20-39440c198661\"}", 2);
         // From here the second call's events move DS through 6, 9, 5, 6, 9 and 8, each near an ET
         // 8 or ET 13 event on the sip device. The gaps 14:31:14.87 to 14:31:31.17 (16.3 s) and
         // 14:31:39.55 to 14:32:01.77 (22.2 s) sum to 38.5 s. That is in line with the two holds
         // and 39 seconds asserted later.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:14.87\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Stamped slightly before the event above but injected after it, another place where the
         // consumer must cope with order that does not follow T.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:14.8681772Z\",\"ET\":8,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":5,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:31.17\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Again stamped a few milliseconds before the event injected just above it.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:31.1634409Z\",\"ET\":13,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":5,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:31.19\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:39.55\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:31:39.5541914Z\",\"ET\":8,\"Cause\":80,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":5,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
         // This event and the next share one timestamp and differ in Cause (120 then 81) and DS (9
         // then 8), so both states arrive at the same instant.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:32:01.77\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         InjectConversationEvent("{\"T\":\"2015-05-21T14:32:01.77\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"504de8ac-3f10-4461-8a20-39440c198661\",\"DId\":\"6001\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // ET 47 repeats the bridge id pair from the ET 46 event, at the same instant as the
         // second call's final DS 8 event.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:32:01.77\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"BridgeBId\":\"504de8ac-3f10-4461-8a20-39440c198661\"}", 2);
         // The first call reaches DS 8 with Cause 81 at the same timestamp, mirroring the second
         // call's last event two injections up.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:32:01.77\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6001\",\"CLID\":\"T.Sample Caller\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"Sample 01\",\"DeviceCallid\":\"504de8ac-3f10-4461-8a20-39440c198661\"},{\"DT\":15,\"Id\":\"6001\",\"CLID\":\"\",\"DeviceCallid\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
         // Final event of the call itself: ET 1 on the sip device, with FSCId set to the call id.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:32:02.2343207Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\"},\"CId\":{\"CId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":5,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a68568c9-4747-44f4-af72-844b035f5ba3\",\"SS\":3}", 2);
         // A bare ET 37 event holding only T and SS, stamped about thirteen and a half minutes
         // after the call. It is injected last, and all reads below happen after it.
         InjectConversationEvent("{\"T\":\"2015-05-21T14:45:28Z\",\"ET\":37,\"SS\":3}", 2);

         // Queue totals expect exactly one call offered and answered, with no abandon and no
         // interflow.
         Assert.AreEqual(1, fsQueue1.QueueTotals.Offered);
         Assert.AreEqual(1, fsQueue1.QueueTotals.Answered);
         Assert.AreEqual(0, fsQueue1.QueueTotals.AbandonedCount);
         Assert.AreEqual(0, fsQueue1.QueueTotals.InterflowCount);
         // With one answered call, the expected average speed of answer equals the expected total
         // time to answer a few asserts below: 3 / 1 = 3.
         Assert.AreEqual(3, fsQueue1.QueueTotals.AverageSpeedOfAnswer);
         // Expected occupancy 63 is talk 61 plus 2, the same 2 seconds the agent's
         // RingingACDDuration expects. Talk 61 is in turn the agent's ACD 22 plus hold 39.
         Assert.AreEqual(63, fsQueue1.QueueTotals.TotalOccupancy);
         Assert.AreEqual(61, fsQueue1.QueueTotals.TotalTalk);
         // ExternalACDDuration matches TotalTalk, so all 61 talk seconds are expected to be
         // counted as external ACD time.
         Assert.AreEqual(61, fsQueue1.QueueTotals.ExternalACDDuration);
         Assert.AreEqual(3, fsQueue1.QueueTotals.TotalTTAns);

         // QueueNow is the current-state view after the last event. No work timers are expected
         // while wrap-up is off, no call waiting, and nobody on ACD, non-ACD or outbound.
         Assert.AreEqual(0, fsQueue1.QueueNow.Worktimer.Count);
         Assert.AreEqual(0, fsQueue1.QueueNow.CW);
         Assert.AreEqual(0, fsQueue1.QueueNow.LW);
         // The one device expected available is also the one expected idle, so a single device
         // accounts for both counts.
         Assert.AreEqual(1, fsQueue1.QueueNow.DevicesAvailable.Count);
         Assert.AreEqual(0, fsQueue1.QueueNow.ACD.Count);
         Assert.AreEqual(1, fsQueue1.QueueNow.Idle.Count);
         Assert.AreEqual(0, fsQueue1.QueueNow.NonACD.Count);
         Assert.AreEqual(0, fsQueue1.QueueNow.Outbound.Count);
         Assert.AreEqual(0, fsQueue1.QueueNow.NumberUnavailable);

         // The interval is fetched by the local form of stupTime. The `as` cast yields null if no
         // entry exists or the entry is another type, and the NotNull check that follows stops the
         // test before any member is read.
         QueueByPeriodData qInty = fsQueue1.IntervalData.GetInterval(stupTime.ToLocalTime()) as QueueByPeriodData;
         Assert.NotNull(qInty);

         // The interval figures repeat the totals: ExternalACDDuration 61 and Occupancy 63. Hold
         // count 2 and duration 39 match the agent's shift HoldACDCount and HoldACDDuration.
         Assert.AreEqual(1, qInty.ACDCount);
         Assert.AreEqual(61, qInty.ExternalACDDuration);
         Assert.AreEqual(1, qInty.ExternalACDCount);
         Assert.AreEqual(2, qInty.HoldACDByAgentCount);
         Assert.AreEqual(39, qInty.HoldACDByAgentDuration);
         Assert.AreEqual(0, qInty.InterflowCount);
         Assert.AreEqual(0, qInty.InterflowDuration);
         Assert.AreEqual(63, qInty.Occupancy);
         Assert.AreEqual(0, qInty.AbandonCount);
         // A zero work-timer count is expected because wrap-up was disabled before the first
         // event.
         Assert.AreEqual(0, qInty.WkTimerByAgentCount);

         // Per-agent-per-queue data is looked up with fsAgent1 as the key. The `as` cast plus
         // NotNull works the same way as for the interval record above.
         AgentByQueueData aqInty = fsQueue1.DeviceByDeviceManager.GetData(fsAgent1) as AgentByQueueData;
         Assert.NotNull(aqInty);
         Assert.AreEqual(1, aqInty.ACDCount);
         // ACDDuration here expects 61, while the agent's shift ACDDuration expects 22. The two
         // differ by exactly the 39 hold seconds, so a change to the hold spans moves them apart.
         Assert.AreEqual(61, aqInty.ACDDuration);
         // ACDTimeToAns 3 equals the queue's TotalTTAns and AverageSpeedOfAnswer for this single
         // call.
         Assert.AreEqual(3, aqInty.ACDTimeToAns);



         // Login is converted to UTC and cut to whole seconds by subtracting its sub-second ticks.
         // For example, a login at 14:29:54.784942 leaves a remainder of 7,849,420 ticks, and
         // removing them gives 14:29:54.0, equal to setupTime. The remainder is taken from the
         // unconverted Login, which gives the same result because UTC offsets are whole minutes.
         // DateTime equality compares ticks only, so Utc and Unspecified kinds still compare
         // equal.
         Assert.AreEqual(setupTime, fsAgent1.ShiftStats.ShiftDayTotals.Login.ToUniversalTime().AddTicks(-fsAgent1.ShiftStats.ShiftDayTotals.Login.Ticks % TimeSpan.TicksPerSecond));

         // Shift-day totals expect one ACD call of 22 seconds, excluding the hold time counted
         // separately below.
         Assert.AreEqual(1, fsAgent1.ShiftStats.ShiftDayTotals.ACDCount);
         Assert.AreEqual(22, fsAgent1.ShiftStats.ShiftDayTotals.ACDDuration);
         // With one ACD call, the average equals the total: 22 / 1 = 22.
         Assert.AreEqual(22, fsAgent1.ShiftStats.ShiftDayTotals.AvgACDDuration);
         Assert.AreEqual(2, fsAgent1.ShiftStats.ShiftDayTotals.HoldACDCount);
         Assert.AreEqual(39, fsAgent1.ShiftStats.ShiftDayTotals.HoldACDDuration);
         // One ringing period of 2 seconds, the same 2 seconds by which queue occupancy exceeds
         // talk.
         Assert.AreEqual(1, fsAgent1.ShiftStats.ShiftDayTotals.RingingACDCount);
         Assert.AreEqual(2, fsAgent1.ShiftStats.ShiftDayTotals.RingingACDDuration);
         // Agent occupancy is the sum of the expected ACD, hold and ringing seconds: 22 + 39 + 2 =
         // 63.
         Assert.AreEqual(63, fsAgent1.ShiftStats.ShiftDayTotals.Occupancy);
         // Everything not tied to the single inbound ACD call is expected to be zero: outbound,
         // MKB, non-ACD, DND and work-timer counts and durations.
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.OutCount);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.OutDuration);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.HoldOutCount);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.HoldOutDuration);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.MKBCount);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.MKBDuration);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.NonACDCount);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.NonACDDuration);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.HoldNonACDCount);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.HoldNonACDDuration);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.DNDCount);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.DNDDuration);
         Assert.AreEqual(0, fsAgent1.ShiftStats.ShiftDayTotals.WTCount);

         // The agent interval for the same local instant is read directly, without the cast and
         // null check used for the queue interval and the per-queue data.
         AgentInterval ai = fsAgent1.AgentByPeriod.GetCreateAgentInterval(stupTime.ToLocalTime());
         
         // One ACD call, classed as external, with the same 3 seconds to answer that the queue
         // figures expect.
         Assert.AreEqual(1, ai.ACDCount);
         Assert.AreEqual(3, ai.ACDTimeToAns);
         Assert.AreEqual(1, ai.ExternalACDCount);
         // All transfer, conference, requeue, account-code, internal and non-ACD or outbound
         // figures are expected to stay at zero for this single external ACD call.
         Assert.AreEqual(0, ai.NonACDCount);
         Assert.AreEqual(0, ai.NonACDDuration);
         Assert.AreEqual(0, ai.OutCount);
         Assert.AreEqual(0, ai.OutDuration);
         Assert.AreEqual(0, ai.AbandonCount);
         Assert.AreEqual(0, ai.TotalTTAbd);
         Assert.AreEqual(0, ai.TransInCount);
         Assert.AreEqual(0, ai.TransOutCount);
         Assert.AreEqual(0, ai.ConfCount);
         Assert.AreEqual(0, ai.RequeueCount);
         Assert.AreEqual(0, ai.InboundAccountCodesCount);
         Assert.AreEqual(0, ai.OutboundAccountCodesCount);
         Assert.AreEqual(0, ai.InternalACDCount);
         Assert.AreEqual(0, ai.InternalACDDuration);
         Assert.AreEqual(0, ai.InternalNonACDCount);
         Assert.AreEqual(0, ai.InternalNonACDDuration);
         Assert.AreEqual(0, ai.ExternalNonACDCount);
         Assert.AreEqual(0, ai.ExternalNonACDDuration);
         Assert.AreEqual(0, ai.InternalOutCount);
         Assert.AreEqual(0, ai.InternalOutDuration);
         Assert.AreEqual(0, ai.ExternalOutCount);
         Assert.AreEqual(0, ai.ExternalOutDuration);

         //check spectrum data
         QueueSpectrumData spectrumData = (QueueSpectrumData)fsQueue1.SpectrumDataMgr.GetIntervalIfExists(stupTime.ToLocalTime(), SpectrumTypes.CountTime);
         // colcount is one less than what Credit returns for the argument 4. It is the first
         // column expected to hold 1; columns below it must hold 0.
         int colcount = fsQueue1.Spectrums[SpectrumTypes.CountTime].Credit(4) - 1;
         // Covers columns 0 through MaxBuckets - 1. For example, if Credit(4) returned 5, colcount
         // would be 4, columns 0 to 3 would expect 0, and columns 4 to MaxBuckets - 1 would expect
         // 1.
         for (int col = 0; col < fsQueue1.Spectrums[SpectrumTypes.CountTime].MaxBuckets; col++)
         {
            // The comparison is inclusive, so column colcount itself is expected to hold 1.
            if (col >= colcount)
               Assert.AreEqual(1, spectrumData.GetColumn(col));
            else
               Assert.AreEqual(0, spectrumData.GetColumn(col));
         }
         // Column MaxBuckets lies one past the looped range. It expects 0 when colcount fell
         // inside the buckets and 1 when colcount reached or passed MaxBuckets, so exactly one
         // side of the boundary carries the count.
         Assert.AreEqual(colcount < fsQueue1.Spectrums[SpectrumTypes.CountTime].MaxBuckets ? 0 : 1, spectrumData.GetColumn(fsQueue1.Spectrums[SpectrumTypes.CountTime].MaxBuckets));

         //check spectrum avg
         spectrumData = (QueueSpectrumData)fsQueue1.SpectrumDataMgr.GetIntervalIfExists(stupTime.ToLocalTime(), SpectrumTypes.AvgTime);
         // The average-time spectrum is read for the same interval, replacing spectrumData.
         for (int col = 0; col < fsQueue1.Spectrums[SpectrumTypes.AvgTime].MaxBuckets; col++)
         {
            // The comparison is strict here, so columns 0 through 15 expect 0 and only columns
            // from 16 up to MaxBuckets - 1 expect 1.
            if (col > 15)
               Assert.AreEqual(1, spectrumData.GetColumn(col));
            else
               Assert.AreEqual(0, spectrumData.GetColumn(col));
         }
         // The final expectation reads the column at the count-time spectrum's MaxBuckets index
         // from the average-time data and expects 1 there.
         Assert.AreEqual(1, spectrumData.GetColumn(fsQueue1.Spectrums[SpectrumTypes.CountTime].MaxBuckets));
      }
   }
}
