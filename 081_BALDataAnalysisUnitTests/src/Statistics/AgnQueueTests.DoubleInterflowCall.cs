/*
 * Replays one recorded call conversation through the statistics engine and checks queue and agent
 * state at fixed points along the way. Each event is a JSON string passed to
 * InjectConversationEvent. The scenario is an outside call that enters queue 9000, is interflowed
 * to 20000, and is recalled twice to an extension while an agent is set to DND. All events share
 * state on the class members mStats, fsAgent1, fsAgent3 and fsQueue1, so the injection order is
 * the scenario: moving or dropping any record changes what every later assertion sees. The test
 * ends by checking fsQueue1's totals and calling mStats.Flush.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

#pragma warning disable 1591

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	public partial class AgnQueueTests : OffboardTesterBase
	{		
		/// <summary>
		/// NUnit's Ignore attribute marks this test as ignored, so the runner reports it without
		/// executing the body. None of these assertions run until the attribute is removed. The
		/// fixtures it uses are class members, not locals, so they carry state from setup into
		/// every injected event.
		/// </summary>
		[Test, Ignore("")]		
		public void DoubleInterflowCall()
		{
			// internal call from 2002
			var dndCode = mStats.GetDNDCode("1", Guid.Empty);
			// Each string below is a single event. T holds its timestamp, and CId.DId names the
			// device it concerns. This first record has no DIds list or CLD block, unlike most of
			// the records that follow.
			InjectConversationEvent("{\"T\":\"2015-07-15T20:16:33.4881105Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
			// This record and the next have the same timestamp and device. Only the second one
			// carries a DIds entry for that device and a GRP list.
			InjectConversationEvent("{\"T\":\"2015-07-15T20:17:03.4111105Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");
			// The GRP list here has two values. The matching record for the second extension
			// further down has only one.
			InjectConversationEvent("{\"T\":\"2015-07-15T20:17:03.4111105Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9003\",\"9007\"]}");

			// Make a call to external
			InjectConversationEvent("{\"T\":\"2015-07-15T20:17:22.8891105Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");
			// This record follows the same two-record pattern as the extension above, but its GRP
			// list has a single value. The DND record injected next targets this same device.
			InjectConversationEvent("{\"T\":\"2015-07-15T20:17:22.8891105Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9001\"]}");

			// Turn agent 3's DND on with an SLF event
			InjectConversationEvent("{\"T\":\"2015-07-15T20:17:29.6751105Z\",\"ET\":26,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"DND\":\"" + dndCode.PKey + "\"}");
			// The DND record just above is built by concatenating dndCode.PKey into its DND field.
			// That key comes from mStats before any event was injected, so the lookup has to
			// happen first or the string cannot be built. The check then reads fsAgent1's
			// overriding state and expects DNDCode9.
			Assert.AreEqual (AgentStates.DNDCode9, this.fsAgent1.GetOverridingState());
	
			// An outside call comes into agent queue
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.308\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// From here on, every call record carries the same CLD GCId value, up to the bare
			// record at the end. The first record for this call has DS 1. This one repeats the
			// same DIds list at the same timestamp with DS 3.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.308\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// This record has no ET key, only a Cause. It also adds a ConferenceID field. The
			// replay therefore feeds the engine a record missing that key in the middle of the
			// call.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.329\",\"Cause\":77,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}");
			// DS moves to 4 here. This is the only record in the conversation with that DS value.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.388\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// The DIds entries come in a different order here, with the DT 5 entry first. One
			// entry has DT 16 and no CLID key, and there are no FSCId or OLLU fields. This is the
			// same call in a different record shape.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.388\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
			// This record repeats DS 5 with the usual DIds layout, so two consecutive records
			// report the same DS for the call.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.388\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// CD = 1, but the queue is not Internal, so presumably it IS interflow
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.489\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// --> It's added to the callqueue (CD = 42, DIds is the queue)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.74Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}");

			// ET=10; DNIS changed to 20000...
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.489\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// The records are injected in listed order even where T runs backwards: a .489 record
			// follows a .74Z record. The call order, not the timestamps, defines the sequence.
			// Each CallDetail record carries one XML element in CT. The C# escape \\\" becomes \"
			// in the JSON text, and JSON decoding turns that into a plain quote inside the XML
			// declaration.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.5875111Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>dfac62d2-6ab8-4a67-8f46-b3929be4886a</GlobalCallId>\"}],\"SS\":3}");
			// The PFANI element's value equals the Id of the DT 4 entry in the earlier DIds lists.
			// The detail records therefore agree with the call records.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6229818Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5902</PFANI>\"}],\"SS\":3}");
			// The ANI element repeats the same value as PFANI. It arrives about ten milliseconds
			// later as its own record.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6335077Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5902</ANI>\"}],\"SS\":3}");
			// The PFDNIS element holds 9000, which is the same value as CId.DId on these detail
			// records.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6345066Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9000</PFDNIS>\"}],\"SS\":3}");
			// DNIS still reports 9000 here, even though the ET 10 records injected just before
			// already show CId.DId 20000.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6455002Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9000</DNIS>\"}],\"SS\":3}");
			// The CallID element's text equals the CLD GCId of the call.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6465014Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>dfac62d2-6ab8-4a67-8f46-b3929be4886a</CallID>\"}],\"SS\":3}");
			// This record has the same timestamp as the one before it. Two detail records with
			// identical T are processed in injection order.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6465014Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>dfac62d2-6ab8-4a67-8f46-b3929be4886a</TicketId>\"}],\"SS\":3}");
			// The PFCALLERNAME value matches the CLID on the DT 4 entry of the earlier call
			// records.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6474997Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>J.Carter</PFCALLERNAME>\"}],\"SS\":3}");
			// This is the last detail record before the removal record that follows.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.6485001Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>J.Carter</CallerName>\"}],\"SS\":3}");

			// It's removed from callqueue (CD 43)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:39.8975001Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}");

			// {VNR} InterflowSlip - v:20000 vq:9001 (CW:1)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:45.488\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}");
			// This record closes the first slip. Unlike the record before it, its DIds holds a
			// single DT 13 entry with Id 20000. Its FSCId is set to the GCId value instead of
			// being empty, and its Cause is 77 rather than 103.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:17:45.9295001Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"SS\":3}");

			// This reads the live QueueNow figures on fsQueue1, not the end-of-run QueueTotals.
			// The check happens after both slip records and before any callback record is
			// injected.
			Assert.AreEqual (1, this.fsQueue1.QueueNow.CW);

			// Callback to unanswered call
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16.128\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// These three records at the same timestamp take DS from 3 through 5 to 7. The first
			// uses CId.DId 2002 and the other two use 20000. The DT 5 entry now holds a device
			// path instead of 9000.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16.128\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// DS 7 appears only in these callback runs, once here and once in the second recall
			// below.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16.128\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// This record starts a new leg. Its CId value differs from the CLD GCId, and CD is 2
			// with DS 1. The DT 5 and DT 9 entries keep DeviceCallid equal to the GCId, which ties
			// this leg back to the original call.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16.128\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// InjectConversationEvent returns the processed event, and its ConversationMetadata is
			// queried next. This record's T has whole seconds, with no fraction and no Z suffix.
			var evt = this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16\",\"ET\":3,\"Cause\":1,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"SS\":3}");
			// The expected DateTime has an unspecified Kind, and ToLocalTime treats such a value
			// as UTC when converting. The assertion therefore expects mTime in local time.
			// DateTime equality compares ticks, so the expected value must match to the tick. It
			// has no fractional seconds.
			Assert.AreEqual (new DateTime (2015, 7, 15, 20, 18, 16).ToLocalTime(), evt.ConversationMetadata.GetLastDequeuedUnanswered (this.fsQueue1).mTime);
			// The same GetLastDequeuedUnanswered record for fsQueue1 must also have mIsInterflow
			// set. That links this dequeue to the slip rather than to a plain queue exit.
			Assert.IsTrue (evt.ConversationMetadata.GetLastDequeuedUnanswered (this.fsQueue1).mIsInterflow);

			// agent 3 is alerted
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16.2805529Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect>20000</Redirect>\"}],\"SS\":3}");
			// evt now holds the recall leg's record: the new CId value, CD 2 and DS 3. The checks
			// below read metadata through it. The Redirect detail record injected just before has
			// a later T than this one, which is another spot where injection order and timestamps
			// disagree.
			evt = this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:16.268\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// Since agent 3 is routing... RECALL --> shouldn't count against as an agent having anything to do with the queue.
			Assert.IsNull (evt.ConversationMetadata.GetQueueForDevice (this.fsAgent3));
			// While the recall leg is at DS 3, fsAgent3's overriding state is expected to be
			// DNDCode18. The next ET 6 record changes that expectation.
			Assert.AreEqual (AgentStates.DNDCode18, this.fsAgent3.GetOverridingState());

			// Agent 3 times out (back to DNDCode 18)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:19.547\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
			// After the ET 6 record, whose DT 16 entry carries Id 20000 and the recall leg's
			// DeviceCallid, fsAgent3 is expected to report DNDCode5.
			Assert.AreEqual (AgentStates.DNDCode5, this.fsAgent3.GetOverridingState());

			// The recall leg moves from DS 3 to DS 5 without any state assertion in between.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:19.547\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// RECALL is abandoned (CD = 47)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:19.568\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// Cause 81 and DS 8 appear here for the first time on the recall leg. The DIds list
			// gains a fifth entry, DT 2, carrying only an Id.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.228\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":2,\"Id\":\"2002\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// After that DS 8 record, fsAgent3's overriding state is expected to be Hold.
			Assert.AreEqual (AgentStates.Hold, this.fsAgent3.GetOverridingState());

			// agent turned back on 2002, hitting status to available
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.228\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"BridgeBId\":\"64b0f475-f0a9-4880-b652-6e4d18c706cb\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// The ET 47 record above carries BridgeAId equal to the GCId and BridgeBId equal to
			// the recall leg's CId. It pairs the two legs before the original call continues, here
			// at DS 3.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.228\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// The original call returns to DS 5 at the same timestamp.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.228\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// This record reuses the ET 12 and Cause 103 pair seen at the first slip, but with
			// CId.DId 9000 instead of 20000.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.228\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}");
			// This record's DIds has a DT 16 entry for the extension device and a DT 17 entry for
			// 9000. Its Cause of 116 appears nowhere else in the replay.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.479Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"sip:2002@10.47.32.159\"},\"DIds\":[{\"DT\":16,\"Id\":\"sip:2002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}");
			// This is the same ET 42 record shape as the first time the call reached queue 9000.
			// The call therefore enters fsQueue1 a second time, and the matching ET 43 record
			// comes a few records later.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.479Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}");

			// RECALL Dialog mgmt
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.388\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/9000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// In this run the DT 5 entry's device path refers to 9000 rather than 20000. Otherwise
			// the record matches the earlier DS 3 to DS 5 pattern.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.388\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/9000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// This removal mirrors the first one. It must follow the ET 42 record above for the
			// queue to see a matching exit.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:46.665Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}");

			// 20000 -> 9001 {VNR}		
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:52.388\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/9000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}");
			// This closes the second slip with Cause 102 instead of the 77 used for the first one.
			// FSCId is again set to the GCId value.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:18:52.692Z\",\"ET\":12,\"Cause\":102,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"SS\":3}");
			// The call has entered and left the queue a second time, yet QueueNow.CW is expected
			// to be 1, the same value as after the first slip.
			Assert.AreEqual (1, this.fsQueue1.QueueNow.CW);

			// Callback to unanswered call
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:23.326Z\",\"ET\":3,\"Cause\":1,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"SS\":3}");
			// evt was not reassigned by the injection above, so this check reads metadata from the
			// recall-leg event captured earlier. The expected time has whole seconds while the
			// record's T includes .326. Because DateTime equality compares ticks, the check passes
			// only if mTime has no fraction.
			Assert.AreEqual (new DateTime (2015, 7, 15, 20, 19, 23).ToLocalTime(), evt.ConversationMetadata.GetLastDequeuedUnanswered (this.fsQueue1).mTime);
			// The interflow flag is expected to be set again, on the record for the later dequeue
			// time.
			Assert.IsTrue (evt.ConversationMetadata.GetLastDequeuedUnanswered (this.fsQueue1).mIsInterflow);

			// The second callback repeats the first one's shape. It starts with CId.DId 2002 at DS
			// 3, followed by 20000 records at DS 5 and DS 7.
			InjectConversationEvent("{\"T\":\"2015-07-15T20:19:23.347\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// DS 5 on the original call at the same timestamp as the 2002 record.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:23.347\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// DS 7 closes this same-timestamp run before the new leg appears.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:23.347\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// This is a third distinct CId value, a second recall leg. Its DT 5 and DT 9 entries
			// again point their DeviceCallid at the GCId.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:23.347\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"17264529-3835-402d-9955-223072464461\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// evt is reassigned to the second recall leg's DS 3 record. The null-queue check just
			// below reads this event's metadata.
			evt = this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:23.488\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"17264529-3835-402d-9955-223072464461\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// RECALL is abandoned (CD = 47)	
			Assert.IsNull (evt.ConversationMetadata.GetQueueForDevice (this.fsAgent3));
			// The second recall is expected to give fsAgent3 the same DNDCode18 state as the
			// first.
			Assert.AreEqual (AgentStates.DNDCode18, this.fsAgent3.GetOverridingState());

			// Agent 3 times out (back to DNDCode 18)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:27.668\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
			// As in the first recall, the ET 6 record is expected to move fsAgent3 to DNDCode5.
			Assert.AreEqual (AgentStates.DNDCode5, this.fsAgent3.GetOverridingState());

			// The second recall leg reaches DS 5 before the original call's record at almost the
			// same time.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:27.668\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"17264529-3835-402d-9955-223072464461\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// RECALL is abandoned (CD = 47)
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:27.688\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// As on the first recall leg, a Cause 81 record with DS 8 and an extra DT 2 entry
			// follows.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:52.768\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"17264529-3835-402d-9955-223072464461\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":2,\"Id\":\"2002\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// fsAgent3 is expected to be on Hold again, the same outcome as the first recall.
			Assert.AreEqual (AgentStates.Hold, this.fsAgent3.GetOverridingState());

			// agent turned back on 2002, hitting status to available
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:52.788\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"BridgeBId\":\"17264529-3835-402d-9955-223072464461\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
			// Following the ET 47 bridge record for the second leg, this Cause 81, DS 8 record is
			// for the original call. Its DT 2 entry's Id matches the DT 4 entry, not the extension
			// as in the leg records.
			this.InjectConversationEvent("{\"T\":\"2015-07-15T20:19:52.788\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},\"CId\":{\"CId\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Carter\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"dfac62d2-6ab8-4a67-8f46-b3929be4886a\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Dana Brooks\",\"DeviceCallid\":\"17264529-3835-402d-9955-223072464461\"},{\"DT\":2,\"Id\":\"5902\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

			// This record carries only T, ET and SS, with no call or device data. It is the last
			// event processed before the totals are read.
			InjectConversationEvent("{\"T\":\"2015-07-15T20:20:00\",\"ET\":37,\"SS\":3}");

			// The call passes through the slip sequence twice, and the expected count treats each
			// pass as one interflow: 1 + 1 = 2.
			Assert.AreEqual (2, fsQueue1.QueueTotals.InterflowCount);
			// Offered equals InterflowCount, so both offers to fsQueue1 in this replay are
			// expected to be interflow offers.
			Assert.AreEqual (2, fsQueue1.QueueTotals.Offered);
			// Despite CD 1 on the call records, no ExternalACDCount is expected for this
			// conversation.
			Assert.AreEqual (0, fsQueue1.QueueTotals.ExternalACDCount);
			// No abandonment is expected to be counted in fsQueue1's totals after the two recalls.
			Assert.AreEqual (0, fsQueue1.QueueTotals.AbandonedCount);
			// The outbound recall legs are expected to add nothing to DialOutOfQueue.
			Assert.AreEqual (0, fsQueue1.QueueTotals.DialOutOfQueue);

			// Wrapping Flush makes any exception it throws fail the test as an assertion with the
			// exception text. Without the wrapper it would surface as a test error.
			try
			{
				// Flush runs only after every total has been asserted, so those checks see the
				// in-memory figures from before flushing.
				mStats.Flush ();	

			} catch (Exception e)
			{
				// Assert.Fail formats its message with the arguments, so the exception's ToString
				// output replaces {0} in the failure text.
				Assert.Fail ("Exception occurred during flush: {0}", e);
			}
		}
	}
}
