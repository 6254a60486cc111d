/*
 * Replays a scripted stream of JSON conversation events through InjectConversationEvent and checks
 * how agent states, transfer metadata, consultation links and the collected statistics respond.
 * The events follow one CLD.GCId from its first appearance on 9000, through a move to 20000 and
 * two consultation legs with their own call ids to devices 2000 and 2002, then a later call
 * between those devices under a new GCId. Between injections the test reads GetOverridingState on
 * fsAgent1 and fsAgent3, the ConversationMetadata of one returned event, and each agent's
 * CurrentCredittingLine. Every assertion sees only the events injected before it, so moving a
 * payload or an assertion changes what is being checked. CheckAgent and CheckQueue then compare
 * both agents and fsQueue1 against fixed expected totals.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	[TestFixture]
	public partial class AgnTransferTests : OffboardTesterBase
	{
		/// <summary>
		/// With the Ignore attribute below, NUnit lists this test as ignored and does not execute
		/// it. Removing Ignore makes every injection and assertion run, top to bottom, in the order
		/// written.
		/// </summary>
		[Test]
		[Ignore("")]
		public void QueueAgentBlindTransferConferencedBack()
		{
			// The first payload has an empty CId.CId, a DId that holds only a host, and no DIds
			// list. It therefore names no device or call before the per-call events start. The
			// last two payloads of the test repeat its ET value with nothing but T and SS.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:13:29.0591487Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
			// Each of these two payloads carries an empty call id and an empty GCId, and its DId
			// is the SIP URI of device 2000 or device 2002. Their T values are rebuilt later as
			// startTime1 and startTime2, so the StartTime expectations in CheckAgent are tied to
			// these two timestamps.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:20\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:23\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// From here the original call id appears in both CLD.GCId and CId.CId, and DId is
			// 9000. The device list pairs 5902, whose DeviceCallid is that same call id, with
			// 9000. Over the next payloads DS on this call steps 1, 3, 4, 5, with CD staying 1.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:53.773\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This payload's T is later than the T of the three payloads injected after it. Events
			// are fed in the order the calls are written, not sorted by T, so keep this order when
			// editing. Its single DIds entry names 9000, and the ET 43 payload that ends this
			// stretch has the same shape.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.024Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
			// This payload repeats the device list of the DS 1 payload, with DS now 3 and the same
			// T. Only DS tells these two apart.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:53.773\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This payload has no ET key, unlike its neighbours. Otherwise it matches the
			// preceding DS 3 payload, except that Cause is 77 instead of 120.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:53.773\",\"Cause\":77,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// DS moves to 4 here, with a slightly later T than the three payloads before it.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:53.913\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// In this ET 6 payload the device order is changed: 9000 now comes first and carries
			// the call id as its DeviceCallid. A DT 16 entry with an empty Id replaces the DT 9
			// entry, and DS reaches 5.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:53.913\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// This is the same DS 5 state in the usual device-list shape, with FSCId, OLLU and the
			// PreTransfer fields present again.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:53.913\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This payload starts nine ET 36 events, each with one MI entry whose CTSt is
			// CallDetail and whose CT is a one-element XML fragment. In the source, \\\" becomes
			// \" inside the JSON text, and that in turn becomes a plain quote in the XML once the
			// JSON is parsed. This one carries the GlobalCallId element set to the call's own id.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.182875Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>a151db6a-12a0-4893-9ad6-f2227326e101</GlobalCallId>\"}],\"SS\":3}", 2);
			// The PFANI and ANI payloads that follow both carry 5902, the device listed first on
			// the call since it began.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2148661Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5902</PFANI>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2158663Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5902</ANI>\"}],\"SS\":3}", 2);
			// The PFDNIS and DNIS payloads both carry 9000, which matches the DId the call has had
			// so far.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2158663Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9000</PFDNIS>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2168656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9000</DNIS>\"}],\"SS\":3}", 2);
			// The CallID and TicketId payloads both repeat the original call id, the same value as
			// GlobalCallId above.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2168656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>a151db6a-12a0-4893-9ad6-f2227326e101</CallID>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2178657Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>a151db6a-12a0-4893-9ad6-f2227326e101</TicketId>\"}],\"SS\":3}", 2);
			// The PFCALLERNAME and CallerName payloads carry the same CLID string that 5902 has
			// had in every device list.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2178657Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>J.Smith</PFCALLERNAME>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.2188658Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>J.Smith</CallerName>\"}],\"SS\":3}", 2);
			// DId switches to 20000 here, while the device list still names 9000. DS restarts at 3
			// and then 5 on the next payload.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.493\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.493\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This ET 43 payload mirrors the earlier ET 42 one: a single DIds entry for 9000, with
			// CD 1 and no DS.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:14:54.744Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

			// This payload is the first in the 20000 block, and its T value is rebuilt as
			// endTime3, the latest time both agents and the queue are expected to report. Cause
			// changes to 103 while DS stays 5.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:00\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// FSCId is set to the original call id here for the first time; every earlier payload
			// left it empty. The only device entry is DT 13 with 20000.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:00\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"SS\":3}", 2);
			// This payload names device 2000 by its SIP URI, with a DT 9 entry for 9001. FSCId
			// keeps pointing at the original call.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"SS\":3}", 2);
			// This payload lists 20000 as DT 13 and 2000 as DT 5 together, under the original call
			// id.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01.506Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"SS\":3}", 2);
			// DId becomes the short form sip:2000, and the DT 5 device becomes a sofia/internal id
			// for 20000. DS runs 3, 5 and then 7 over this payload and the next two.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01.673\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01.673\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01.673\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// A second call id starts here, while CLD.GCId stays the original call. 5902 carries
			// the new id as its DeviceCallid, and 2000 carries the original id with CLID "Outbound
			// Call". CD is 2 for this leg, where the original call used 1.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01.673\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// T here has no fractional part and so is earlier than the previous payload. The CLID
			// of 2000 changes from "Outbound Call" to a name, and DS is 3.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:01\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// The cast to Agent gives access to GetOverridingState. With the leg to 2000 at DS 3
			// and not yet at DS 5, fsAgent1 is expected in PFID_Personal_Call.
			Assert.AreEqual((AgentStates.PFID_Personal_Call), ((Agent)fsAgent1).GetOverridingState()); 

			// This ET 6 payload for 2000 carries DS 5 and CD 2, with a DT 16 entry naming 20000.
			// After it the next assertion expects fsAgent1 to move from PFID_Personal_Call to
			// PFID_OnCall.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:06\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			Assert.AreEqual((AgentStates.PFID_OnCall), ((Agent)fsAgent1).GetOverridingState());

			// This payload brings both the consultation leg and the original call to DS 5 with DT
			// 9 set to 2000. Each side's DeviceCallid now points at the other call's id.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:06.273\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:06.293\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This ET 46 payload names the original call as BridgeAId and the consultation leg as
			// BridgeBId.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:06.293\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"BridgeBId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			
			// The return value is kept so its ConversationMetadata can be queried. Its DIds pair
			// DT 16 for 2000 with DT 17 for 2002, and both are given as SIP URIs.
			var evt1 = InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27.052Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":16,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"sip:2002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
			// The check is made on the metadata of this one returned event, just after it is
			// injected. It expects fsAgent1 to be reported as transferred out.
			Assert.IsTrue(evt1.ConversationMetadata.IsTransferredOut(fsAgent1)); 
			// The same metadata is expected to report fsAgent3 as transferred in, which makes the
			// 2000-to-2002 pairing of the previous payload count in both directions.
			Assert.IsTrue(evt1.ConversationMetadata.IsTransferredIn(fsAgent3));
	           
			// This ET 47 payload repeats the earlier bridge ids, with DId sip:2002. 20000's
			// DeviceCallid is now empty, and DS then runs 3, 5, 7 over the next three payloads.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27.654\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"sip:2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"BridgeBId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27.654\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"sip:2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27.654\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27.654\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// A third call id starts, again under the original GCId, this time with 2002 as the DT
			// 5 and DT 9 device. The pattern matches the first leg to 2000: CD 2, DS 1, CLID
			// "Outbound Call".
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27.654\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// The CLID of 2002 becomes a name, and DS 3 is the state that precedes answer on the
			// earlier leg.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// The first consultation leg gets Cause 81, DS 8 and an extra DT 2 entry for 2000. The
			// same combination later ends the other two calls, and each time the affected agent is
			// expected in PFID_DoNotDisturb.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:27\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// The first end of this kind is for 2000: fsAgent1 goes to PFID_DoNotDisturb, while
			// fsAgent3's leg at DS 3 shows PFID_Personal_Call.
			Assert.AreEqual(AgentStates.PFID_DoNotDisturb, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(AgentStates.PFID_Personal_Call, ((Agent)fsAgent3).GetOverridingState()); 
            // This ET 6 payload for 2002 repeats the answer pattern used for 2000: DS 5 and CD 2,
            // with DT 16 naming 20000 and DeviceCallid set to the new leg.
            InjectConversationEvent("{\"T\":\"2015-06-24T19:15:34\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// This assertion mirrors the earlier fsAgent1 check: after the answer payload,
			// fsAgent3 is expected in PFID_OnCall.
			Assert.AreEqual((AgentStates.PFID_OnCall), ((Agent)fsAgent3)
				.GetOverridingState());
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:34.353\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:34.373\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Robin\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This ET 46 payload bridges the original call with the second consultation leg, which
			// replaces the earlier BridgeBId.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:15:34.373\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Robin\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"BridgeBId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// T jumps about 44 seconds ahead, and DId becomes an id that appears nowhere else in
			// the payloads.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:18.574\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9c425d71-072d-40f0-ac03-d331baa7b115\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"BridgeBId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:18.574\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"9c425d71-072d-40f0-ac03-d331baa7b115\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:18.574\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},\"CId\":{\"CId\":\"a151db6a-12a0-4893-9ad6-f2227326e101\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// This is the first payload since the original call began whose CLD.GCId is a
			// different id. It starts a call between 5902 and 2000 at DS 3 and CD 2.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:18.693\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},\"CId\":{\"CId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
			// The devices here have no DT keys. 2002 carries the original call id and 2000 carries
			// the new call id, while CLD, CId and FSCId all name the first consultation leg.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:18.944Z\",\"ET\":2,\"Cause\":34,\"CLD\":{\"GCId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\"},\"CId\":{\"CId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"DId\":\"2000\"},\"DIds\":[{\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"a151db6a-12a0-4893-9ad6-f2227326e101\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"}],\"FSCId\":\"e015ea05-e90a-4645-b434-e07ea9906a7a\",\"SS\":3}", 2);
			          
			// Each agent's CurrentCredittingLine must list the other agent as a key of
			// DevicesInConsultation, so the link is checked from both sides.
			Assert.IsTrue(fsAgent1.CurrentCredittingLine.DevicesInConsultation.ContainsKey(fsAgent3)); 
			Assert.IsTrue(fsAgent3.CurrentCredittingLine.DevicesInConsultation.ContainsKey(fsAgent1));


			// This payload answers the newer call on 2000 in the same ET 6, DS 5 form as before.
			// The CLID for 5902 is empty here.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:24\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},\"CId\":{\"CId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The expected value is the raw AgentStates value 5, cast directly instead of named.
			Assert.AreEqual(((AgentStates)5), ((Agent)fsAgent1).GetOverridingState());
			// This payload takes the newer call to DS 5 on the 5902 side, which is what the later
			// end event closes.
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:24.133\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},\"CId\":{\"CId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            //  end the call
			InjectConversationEvent("{\"T\":\"2015-06-24T19:16:42\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},\"CId\":{\"CId\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"d2e29cbe-5b7b-449d-986e-0fd4de453ba7\"},{\"DT\":5,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2002\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);            
            // The second consultation leg has just been ended with the DS 8 and DT 2 pattern.
            // fsAgent3 is expected in PFID_DoNotDisturb, and fsAgent1 stays PFID_OnCall because
            // its newer call is still open.
            Assert.AreEqual((AgentStates.PFID_DoNotDisturb), ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual((AgentStates.PFID_OnCall), ((Agent)fsAgent1).GetOverridingState()); 
            //  end the call
            InjectConversationEvent("{\"T\":\"2015-06-24T19:16:52\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},\"CId\":{\"CId\":\"993fdca5-4455-418c-b944-d19eeccf36e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"993fdca5-4455-418c-b944-d19eeccf36e2\"},{\"DT\":5,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5902\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // Ending the newer call the same way puts fsAgent1 in PFID_DoNotDisturb, the third
            // time this pattern gives that state.
            Assert.AreEqual((AgentStates.PFID_DoNotDisturb), ((Agent)fsAgent1).GetOverridingState()); 
            // These two payloads have only T, ET and SS and are identical. The second argument is
            // 2 for the first and 1 for the second, the only call in the test that passes 1.
            InjectConversationEvent("{\"T\":\"2015-06-24T19:16:59\",\"ET\":37,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-24T19:16:59\",\"ET\":37,\"SS\":3}", 1);

            // A DateTime built this way has Kind Unspecified, and ToLocalTime treats such a value
            // as UTC before converting it to the machine's zone. The expectation is therefore the
            // T of the first device-2000 payload, read as UTC and shown in local time.
            DateTime startTime1 = new DateTime(2015, 6, 24, 19, 14, 20).ToLocalTime(); 
            // Built the same way, this value is three seconds after startTime1 and matches the T
            // of the first device-2002 payload.
            DateTime startTime2 = new DateTime(2015, 6, 24, 19, 14, 23).ToLocalTime();

            // This value matches the T of the first payload on 20000 after the bridge to 20000.
            // Both agents and the queue share it as their end time.
            DateTime endTime3 = new DateTime(2015, 6, 24, 19, 15, 0).ToLocalTime();
                     
			// The arguments are positional, and each trailing comment names the metric its value
			// is compared with. Inserting or reordering one shifts every expectation after it.
			// fsAgent1 is expected to have media credit ratio 1, hold time 54, handle time 31 and
			// two now-idle entries with 18 idle seconds.
			CheckAgent(
                fsAgent1, fsQueue1,
                // Media
                1,                      // AgentMediaCreditRatio
                5,                      // HandledStatus 
                1,                      // AgentHandleCount 
                54,                     // AgentHoldTime
                31,                     // AgentHandleTime
                0,                      // AgentSpeedOfAnswer
                0,                      // AgentAbandoned 
                0,                      // AgentTransfer 
                0,                      // AgentAbandonSeconds 
                startTime1,             // StartTime - earliest
                endTime3,               // EndTime - latest         
                // Now Metric
                2,                      // AgentNowIdle
                18,                     // AgentNowIdleSeconds
                1,                      // AgentNowOnAQueuedCall
                0,                      // AgentNowOnACallOutsideQueue
                0,                      // AgentNowOnCallOutPreview
                0,                      // AgentNowWorking
                0,                      // AgentNowWarning
                0,                      // AgentNowDoNotDisturb
                0,                      // AgentLastNowOut
                0,                      // AgentLastNowLogin
                1,                      // AgentNowOnVoicemail
                0,                      // AgentNowLogout
                0                       // AgentNowOutOfSkill

                );

			// Compared with fsAgent1, fsAgent3 expects media credit ratio 0, HandledStatus 7, hold
			// time 75 and handle time 68. It has no now-on-a-queued-call count and its idle
			// seconds are 0. It starts three seconds later, via startTime2, and ends at the same
			// endTime3.
			CheckAgent(
                fsAgent3, fsQueue1,
                // Media
                0,                      // AgentMediaCreditRatio
                7,                      // HandledStatus 
                1,                      // AgentHandleCount 
                75,                     // AgentHoldTime
                68,                     // AgentHandleTime
                0,                      // AgentSpeedOfAnswer
                0,                      // AgentAbandoned 
                0,                      // AgentTransfer 
                0,                      // AgentAbandonSeconds 
                startTime2,             // StartTime - earliest
                endTime3,               // EndTime - latest         
                // Now Metric
                1,                      // AgentNowIdle
                0,                      // AgentNowIdleSeconds
                0,                      // AgentNowOnAQueuedCall
                0,                      // AgentNowOnACallOutsideQueue
                0,                      // AgentNowOnCallOutPreview
                0,                      // AgentNowWorking
                0,                      // AgentNowWarning
                0,                      // AgentNowDoNotDisturb
                0,                      // AgentLastNowOut
                0,                      // AgentLastNowLogin
                1,                      // AgentNowOnVoicemail
                0,                      // AgentNowLogout
                0                       // AgentNowOutOfSkill
                );

	        // This call uses the same positional layout for fsQueue1. It expects one answered
	        // call, no transfers out and the shared endTime3. The final 0 follows
	        // NowQueueNumberOfOldestCall and has no label of its own.
	        CheckQueue(fsQueue1, 
                1,                      // QueueMediaCreditRatio 
                12,                     // QueueAgentDistribution 
                129,                    // QueueTransferIn 
                99,                     // QueueMaxHoldTime 
                0,                      // QueueTransferOut 
                1,                      // QueueAnswered 
                0,                      // QueueDisconnectedBeforeAnswered 
                0,                      // QueueInCallNeedAgentTransferCount 
                endTime3,               // QueueEndTime
                // Now
                1,                      // NowQueueTotalStaffed 
                1,                      // NowQueueMaxAgentAvailableTime 
                0,                      // NowQueueTotalQueuedCall 
                0,                      // NowQueueNumberOfOldestCall 
                0
          );			    
		}
	}
}
