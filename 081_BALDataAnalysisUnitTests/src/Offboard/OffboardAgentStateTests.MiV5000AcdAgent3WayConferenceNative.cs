/*
 * Replays a recorded stream of conversation events through the offboard pipeline and checks how
 * the two test agents' states and inbox counts change during a three-way conference. Each
 * InjectConversationEvent call hands one JSON event to the fixture, and the assertions between
 * batches read the state that the events so far have built up on fsAgent1, fsAgent2 and the call
 * tracker in mStats. Two streams are interleaved. Most events identify calls by GUID, while those
 * flagged "IsNative" use numeric call ids and timestamps with an offset. The state at each
 * assertion depends on every earlier injection, so the order of the calls is part of the scenario.
 */
using NUnit.Framework;
using System;
using jaltaRen.Framework.Common;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using Rhino.Mocks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using System.Linq;
using NUnit.Framework.Internal;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
	public partial class OffboardAgentStateTests : OffboardTesterBase
	{
		#region Tests
		
		/// <summary>
		/// Represent a three-way conference call as the MiV5000 monitor agents.
		/// </summary>
		[Test]
		public void MiV5000AcdAgent3WayConferenceNative()
		{
			// The fixture's media, node, agents and queue are configured before any event is
			// injected, because every later event refers to them only by these ids and this
			// address.
			fsMedia1.PBXType = PbxType.MiV5000;
			// This address is the host part of every sip URI and the OIP value in the events. An
			// event naming a different host would not match this node.
			UseNodeAs(NodeType.Avaya, "10.47.48.41");
			// Agent ids "3009" and "2014" reappear as the user part of the sip DIds and as plain
			// Id values inside DIds entries. Both arguments are given the same value for each
			// agent.
			UseAgentAs(fsAgent1, "3009", "3009");
			UseAgentAs(fsAgent2, "2014", "2014");
			// "8000" is the DId of the first GUID call's events and of its CallDetail metadata,
			// which is what ties that call to fsQueue1.
			UseQueueAs(fsQueue1, "8000", "8000");
			
			// Agent 1 is ringing
			InjectConversationEvent("{\"T\":\"2016-08-10T14:48:35.4328651Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3009@10.47.48.41\"},\"FSCId\":\"\",\"SS\":3}");
			// Each ringing step is a pair of events. The first carries only a DId. The second
			// repeats that DId in a single DIds entry and adds a GRP GUID. Both have an empty
			// GCId, so neither is tied to any call yet.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:48:35.4328651Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3009@10.47.48.41\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:3009@10.47.48.41\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2a1c8293-9068-4585-9809-6632d78689eb\"]}");
			// Agent 2 is ringing
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:03.3668651Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2014@10.47.48.41\"},\"FSCId\":\"\",\"SS\":3}");
			// This is the same two-event pattern for agent 2, 28 seconds later, with its own GRP
			// value.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:03.3668651Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2014@10.47.48.41\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2014@10.47.48.41\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9c2c452b-3fcb-43cd-9b55-ee21ee29350e\"]}");
			
			// Validate agent states
			Assert.IsTrue(fsAgent1.LoggedIn);
			// Login is expected to follow from the two ringing pairs alone. No call id has been
			// seen at this point, so the later call events do not affect these checks.
			Assert.IsTrue(fsAgent2.LoggedIn);
			
			// Agent 1 is answering
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.352\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.352\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.372\",\"Cause\":77,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.432\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			// Unlike its neighbours, this event lists the DT 5 queue entry first, gives the DT 4
			// entry a DeviceCallid, has no DT 9 entry, and reports DS 16.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.432\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.532\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.532\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			// The ET 36 events carry call metadata in MI as a "CallDetail" XML fragment. The
			// escapes are layered: the C# text \\\" becomes \" in the JSON, which the JSON reader
			// turns into a plain quote inside the XML declaration.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.576674Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>6b61e42b-da31-42a4-890e-c3c4fb59b067</GlobalCallId>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5896753Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>7001</PFANI>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5906754Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>7001</ANI>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5906754Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>7001</PhoneNumber>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5906754Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>8000</PFDNIS>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5916755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>8000</DNIS>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5916755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>6b61e42b-da31-42a4-890e-c3c4fb59b067</CallID>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5926756Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>6b61e42b-da31-42a4-890e-c3c4fb59b067</TicketId>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5926756Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - Alex Doe</PFCALLERNAME>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.5926756Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - Alex Doe</CallerName>\"}],\"SS\":3}");
			// FSCId switches from empty to the GUID here, and the DIds entries now use DT 13 with
			// the queue id. These are the first events in this sequence to fill FSCId.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:20.8416756Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":13,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"SS\":3}");
			// The DId changes to agent 1's sip URI while the CId stays the first GUID. This is the
			// first event on the call that names agent 1's device directly.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:21.0906756Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"sip:3009@10.47.48.41\"},\"DIds\":[{\"DT\":9,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"SS\":3}");
			// Once more the DId is the queue id, and the second DIds entry is a DT 5 Id whose last
			// four digits are agent 1's id.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:21.3396756Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":13,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"50003009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"SS\":3}");
			// A second GUID, 3082af5f…, appears as CId while GCId keeps the first GUID, and CD is
			// 2 instead of 1. The DT 4 entry's DeviceCallid is the first GUID and the DT 5 entry's
			// is the second, which links the two legs.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:21.752\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:21.832\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");					
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:22.0108174-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33623304\"},\"CId\":{\"CId\":\"33623304\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"8327001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33623304\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			// The CId is the first GUID but the DId is agent 1's plain id "3009" instead of a sip
			// URI. The DT 5 entry's DeviceCallid is the second GUID.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:23.451\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:23.451\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"BridgeBId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:23.5619725Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"DIds\":[{\"DT\":3,\"Id\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>3082af5f-7852-435c-9146-618964e5dfe6</GlobalCallId>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:23.5629726Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"DIds\":[{\"DT\":3,\"Id\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3082af5f-7852-435c-9146-618964e5dfe6</TicketId>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:23.5629726Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"DIds\":[{\"DT\":3,\"Id\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - Alex Doe</PFCALLERNAME>\"}],\"SS\":3}");
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:23.5639727Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},\"DIds\":[{\"DT\":3,\"Id\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - Alex Doe</CallerName>\"}],\"SS\":3}");
			// The DT 9 and DT 5 entries both name agent 1's id. Converted, the timestamp is
			// 14:49:23.6119 UTC, after the previous GUID metadata.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:23.6119775-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33623304\"},\"CId\":{\"CId\":\"33623304\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"8327001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33623304\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");

			// At this point the two GUID legs and native call 33623304 have all named agent 1. The
			// expected state is the ACD one.
			Assert.AreEqual(AgentStates.WorkingAcdCall, fsAgent1.GetOverridingState());
			// Exactly one inbox item is expected, so the GUID legs and the native id must all be
			// counted as a single item for agent 1.
			Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
			
			// This event is on the second leg (CId 3082af5f…) and reports DS 6, a value not used
			// earlier in this stream.
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:27.451\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			// Native ET 8 on agent 1's call 33623304 is the last event on that id before agent 2's
			// native call begins.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:27.6253788-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"33623304\"},\"CId\":{\"CId\":\"33623304\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":10,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33623304\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");

			// Agent 2 is answering
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:30.7246887-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			// Native call 33629960 has no GUID counterpart. Its DIds name agent 1 as DT 4 and
			// agent 2 as DT 5, so one call involves both agents.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:30.9237086-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:30.9237086-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"2014\"},\"DIds\":[{\"DT\":5,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:30.9237086-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":5,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:36.5312693-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":9,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:36.7302892-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"2014\"},\"DIds\":[{\"DT\":9,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			
			// None of the 33629960 events carries IsACD or the queue id, and the expected state
			// for agent 2 is the non-ACD one.
			Assert.AreEqual(AgentStates.WorkingNonAcdCall, fsAgent2.GetOverridingState());
			// Agent 2 has only call 33629960, so one item is expected.
			Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
			Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);
			
			// Agent 2 starts a conference
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:43.9470108-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"33623304\"},\"CId\":{\"CId\":\"33623304\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":14,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33623304\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			
			// The lookup is by the first GUID, not by the native id 33623304 that the ET 13 event
			// above used. The next checks therefore rely on the tracker having linked that native
			// id to this conversation.
			ConvMetadata confConv = mStats.CallTracking.GetCallById("6b61e42b-da31-42a4-890e-c3c4fb59b067");
			
			Assert.IsTrue(confConv.IsConferenced(fsAgent1));
			// Agent 2 never appears in any GUID-keyed event. This check passes only if the native
			// events link agent 2 into the conversation.
			Assert.IsTrue(confConv.IsConferenced(fsAgent2));
			
			Assert.AreEqual(AgentStates.WorkingAcdCall, fsAgent2.GetOverridingState());
			
			// Three-way conference
			InjectConversationEvent("{\"T\":\"2016-08-10T14:49:44.171\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			
			// Agent 2 ends wrapping and goes into Not-Ready
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:59.5455705-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:59.7455905-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			// This is the last event for agent 2. After it, no event in the stream names 2014.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:49:59.7455905-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33629960\"},\"CId\":{\"CId\":\"33629960\",\"DId\":\"2014\"},\"DIds\":[{\"DT\":5,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2014\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33629960\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			
			Assert.AreEqual(AgentStates.NotReady, fsAgent2.GetOverridingState());
			// Call 33629960 is expected to leave agent 2's inbox, emptying it.
			Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);
			// Agent 1 stays on the ACD call even though the shared native call 33629960 has just
			// ended.
			Assert.AreEqual(AgentStates.WorkingAcdCall, fsAgent1.GetOverridingState());
			// Agent 1's count drops from 2 to 1 as call 33629960 goes. The remaining item is the
			// GUID call.
			Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
			
			// Agent 1 is still on a call
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T14:50:15.071\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},\"CId\":{\"CId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Alex Doe\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"},{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\"},{\"DT\":9,\"Id\":\"3009\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3082af5f-7852-435c-9146-618964e5dfe6\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"6b61e42b-da31-42a4-890e-c3c4fb59b067\",\"BridgeBId\":\"3082af5f-7852-435c-9146-618964e5dfe6\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}");
			
			// Agent 1 ends wrapping, then going into Not-Ready
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-10T10:50:15.2491407-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33623304\"},\"CId\":{\"CId\":\"33623304\",\"DId\":\"3009\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33623304\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}");
			
			Assert.AreEqual(AgentStates.NotReady, fsAgent1.GetOverridingState());
			// Native id 33623304 is tied to the remaining GUID call, so its ET 1 event is expected
			// to clear agent 1's last inbox item.
			Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
		}

		#endregion Tests
	}
}
