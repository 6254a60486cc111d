/*
 * Drives one inbound ACD call through the conversation analysis and checks the conversation
 * summary it produces. The test first registers a SIP media server and an endpoint. It then adds
 * three agents, each in a group of its own, and three queues; only the first queue gets a work
 * timer and enforced classification codes. It also creates six account codes. A fixed series of
 * JSON events, all passed through InjectConversationEvent, then takes the call from the endpoint
 * into queue 3001, on to agent 4010, through talk and release, and finally to the entry of account
 * codes. The summary is read once at the end: eight segments are expected, and their linking,
 * timing, media, disposition and account code are each checked.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;
using AccountCode = jaltaRen.BAL.DataAnalysis.Statistics.AccountCode.VoiceAccCode;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	/// <summary>
	/// Class implementing test cases to verify Conversation Summary.
	/// </summary>
	public partial class ConversationSummaryTests : GenericSipTestBase
	{
		/// <summary>
		/// Test to verify segment when account codes are enforced, work timer is enabled and classification codes are enforced at
		/// the queue/event gateway level.
		/// </summary>
		/// <remarks>Performed for inbound ACD calls.</remarks>
		[Test]
		public void AcdCallWithMultipleAccountCodeWorktimerClassCode()
		{
			// The media server key is reused for the endpoint, every queue and the media assertion
			// at the end. The value 4 given here is also passed to every agent, group and injected
			// event below.
			VoiceMediaServer vMediaServer = CreateSipMediaServer(4, "10.47.32.159");
			// Registers 9913000 as an endpoint on that server. The first events of the call are
			// addressed to this number before the call moves on to queue 3001.
			CreateEndPoint(vMediaServer.PKey, "IVR", "9913000");

			// crete agents.
			AgAgent agent1 = CreateAgent(4, 4010, "4010", "Tom", "Baker");
			// No injected event names 4011 or 4012, so only agent 4010, its group 001 and queue
			// 3001 appear in the call.
			AgAgent agent2 = CreateAgent(4, 4011, "4011", "Sam", "Rivers");
			AgAgent agent3 = CreateAgent(4, 4012, "4012", "Lee", "Hart");

			// Groups: Each agent is a group by themselves.
			var grp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
			// Each group gets a fixed Guid. grp1's value shows up again in lowercase in two
			// places: the GRP list of the second opening event, and the DevicePkey of the group
			// entry when the call is offered to 4010.
			var grp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
			var grp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

			// Queues: having different group order.
			var queue1 = CreateQueue(vMediaServer.PKey, "3001", "3001", "Q1", grp1);
			// queue1 is passed by ref, so the helper can update or replace the caller's variable.
			// The expected Work and Classification segments belong to the call that passes through
			// this queue, number 3001.
			EnableWorkTimer(ref queue1, 30);
			// Runs on the same queue1 reference that EnableWorkTimer has just handled, so Q1 ends
			// up with both settings.
			EnforceClassificationCodes(ref queue1);

			// Q2 and Q3 keep the defaults of CreateQueue, so Q1 is the only queue with a work
			// timer or enforced classification codes.
			CreateQueue(vMediaServer.PKey, "3002", "3002", "Q2", grp2);
			CreateQueue(vMediaServer.PKey, "3003", "3003", "Q3", grp3);

			// Account Codes
			var nonscomplient = CreateAccountCode("-1", "Non Compliant", true);
			// Code IDs are strings. Later events refer to a code only through this ID value, as
			// the Id of a DT 1 entry in DIds.
			var dogmeat = CreateAccountCode("1", "Dog Meat", true);
			var fakenews = CreateAccountCode("2", "Fake News", true);
			var smile = CreateAccountCode("3", ": )", true);
			// The last argument is false for codes 4 and 5 and true for the other four. The two
			// Work segments are expected to carry exactly codes 4 and 5, while the Authorize
			// segment carries code 2, which was created with true.
			var bankacct = CreateAccountCode("4", "Bank Account", false);
			var bunterule = CreateAccountCode("5", "Account Dracula", false);

			// Inject messages, for time 7:47:08 AM to 7:49:21 AM
			// Injected acd call to 4010 
			// Creation of master record for native call, progressing to master record for Sip Call
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:46:45.8515969Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}",
				4);
			// Same stamp as the event before it, and likewise with an empty GCId, addressed to
			// agent 4010's SIP identity rather than to a call. Its GRP list holds grp1's Guid in
			// lowercase next to 4010's device.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:46:45.8515969Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"3901a951-763e-405c-a2c9-066e898ad53b\"]}",
				4);

			// From here on, every event of the original call shares GCId
			// 001e44c0-3532-4b12-964e-6963e0405c10. These first ones address the endpoint 9913000.
			// Their stamp, 13:47:08.375, is the earliest with a non-empty GCId, and it matches the
			// expected conversation start once shifted back four hours.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.375\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}",
				4);
			// Same call and stamp as the previous event; this one has DS 3 instead of DS 1, and
			// the DT 15 entry now carries the call id as DeviceCallid.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.375\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}",
				4);
			// This event carries no ET field at all, only Cause 77 and the same device list as the
			// one before.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.375\",\"Cause\":77,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}",
				4);
			// Repeats the previous payload with ET 10 and a later stamp of 13:47:08.515.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.515\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}",
				4);
			// A short event with a single DT 3 entry for the endpoint and no DS field.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.766Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
				4);
			// Injected after an event stamped 13:47:08.766 although its own stamp is 13:47:08.515,
			// so injection order and timestamp order differ at this point.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.515\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}",
				4);
			// Begins a run of events that each carry a single CallDetail XML fragment in MI, one
			// field per event. Between them they cover the global call id, the caller number in
			// three forms, the dialled number in two forms, a ticket id equal to the call id, and
			// the caller name in two forms.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.5767816Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>001e44c0-3532-4b12-964e-6963e0405c10</GlobalCallId>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6017802Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>8000</PFANI>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6037793Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>8000</ANI>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6037793Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>8000</PhoneNumber>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6047807Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9913000</PFDNIS>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6077802Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9913000</DNIS>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6087842Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>001e44c0-3532-4b12-964e-6963e0405c10</TicketId>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6087842Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Max Power</PFCALLERNAME>\"}],\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.6097812Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Max Power</CallerName>\"}],\"SS\":3}",
				4);

			// The call moves to DId 3001, queue Q1. This is the first event that carries a SiteId;
			// every later event of the original call and its second leg repeats the same SiteId.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.695\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// IsACD appears here for the first time, with queue 3001 as the DT 5 entry instead of
			// the endpoint.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.695\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// A closing counterpart to the earlier short endpoint event, again with only a DT 3
			// entry for 9913000.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:08.945Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
				4);

			// FSCId now equals the global call id, and the DIds list holds the same queue entry
			// twice.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:09.195Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}],\"FSCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"SS\":3}",
				4);

			// The call is offered toward 4010. The DT 9 entry names group 001, with grp1's Guid as
			// its DevicePkey, which matches the group created above.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:09.696Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3901a951-763e-405c-a2c9-066e898ad53b\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"SS\":3}",
				4);

			// Pairs queue 3001, as a DT 13 entry, with agent 4010, as a DT 5 entry.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:09.946Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"SS\":3}",
				4);

			// A second call id, 23e82e32-df1b-4a02-b0db-eba10a3cfc50, appears under the same GCId.
			// It names 4010 as its DT 5 device and 8000 as DId, and CD changes from 1 to 2.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:10.355\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// Same second call id, now with DS 3; the agent entries now show the agent's display
			// name in CLID.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:10.435\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Tom Baker\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Tom Baker\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// First native event. IsNative is set, the call id is 29493, and the time carries a
			// -04:00 offset: 09:47:10.45 here is 13:47:10.45 UTC, shortly after the SIP event
			// before it.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2018-03-14T09:47:10.452804-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"29493\"},\"CId\":{\"CId\":\"29493\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"29493\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				4);

			// CD 2 and DS 16 on the second call id, stamped 13:47:17.795.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:17.795\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Tom Baker\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Tom Baker\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// The first event with BridgeAId and BridgeBId, which join the original call id (A) to
			// the second call id (B). CD returns to 1 and DId becomes 4010.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:17.815\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"BridgeBId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// The native stamp 09:47:17.93 at -04:00 is 13:47:17.93 UTC, just after the bridge
			// event.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2018-03-14T09:47:17.9269026-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"29493\"},\"CId\":{\"CId\":\"29493\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"29493\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				4);

			// Carries a DT 1 entry with Id "4", the ID of the account code created as bankacct;
			// segs[4] expects that code.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:47:50.3169026Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":1,\"Id\":\"4\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
				4);
			// Same shape with Id "5", the ID of bunterule; segs[5] expects that code, so the two
			// Work segments follow the order of these two events.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:48:20.4349026Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":1,\"Id\":\"5\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
				4);

			// Release at 13:48:50.6550000
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:48:50.655\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"BridgeBId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}",
				4);
			// The two native events here share a stamp and differ only in the Id of the DT 2
			// entry: 8000 in the first and 4010 in the second.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2018-03-14T09:48:50.7931475-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"29493\"},\"CId\":{\"CId\":\"29493\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"29493\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				4);
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2018-03-14T09:48:50.7931475-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"29493\"},\"CId\":{\"CId\":\"29493\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"29493\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				4);
			// From here the second call id also serves as the GCId of its own events, instead of
			// the original global id.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:48:51.157Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"SS\":3}",
				4);
			// Stamped 13:48:51.044, earlier than the 13:48:51.157 event injected just before it.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:48:51.0441475Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"SS\":3}",
				4);
			// The last native event; 09:48:51.197 at -04:00 is 13:48:51.197 UTC.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2018-03-14T09:48:51.1970929-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"29493\"},\"CId\":{\"CId\":\"29493\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"29493\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				4);

			// Authorize at  7:49:12.030
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:49:12.0300929Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"001e44c0-3532-4b12-964e-6963e0405c10\"},\"CId\":{\"CId\":\"001e44c0-3532-4b12-964e-6963e0405c10\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":1,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
				4);
			// Its stamp, 13:49:21.314, is the latest before the final event. Shifted back four
			// hours it gives 09:49:21, the expected conversation end.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:49:21.3140929Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\"},\"CId\":{\"CId\":\"23e82e32-df1b-4a02-b0db-eba10a3cfc50\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"SS\":3}",
				4);

			// Empty GCId again, addressed to 4010's SIP identity, and stamped after the expected
			// end of the conversation.
			InjectConversationEvent(
				"{\"T\":\"2018-03-14T13:50:09.5040929Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}",
				4);

			// The summary is read only after every event has been injected.
			var res = GetConversationSummary("");
			// ToList runs the query once, so Count and the indexes used below all see the same
			// segments.
			var segs = res.ToList();

			// Eight segments are expected, in order: Abandon, Redirect, ActiveTalk, Authorize, two
			// Work, Classification and Release. The count is checked first so that every index
			// from 0 to 7 used below exists.
			Assert.AreEqual(8, segs.Count);
			ValidateSegments_AcdCallWithMultipleAccountCodeWorktimerClassCode(segs);

			// These helper checks cover the whole list at once, while the checks further down look
			// at single segments.
			Helper.AssertSegmentLinking(segs, "");
			Helper.AssertSegmentTimeLinking(segs, "");
			Helper.AssertSegmentId(segs, "");
			// Compares the segments against the key of the media server created at the start of
			// the test.
			Helper.AssertSegmentMedia(vMediaServer.PKey, segs, "");
			// The expected start and end are the UTC stamps 13:47:08 and 13:49:21 moved back four
			// hours, the -04:00 offset carried by the native events. Fractions of a second are
			// dropped.
			Helper.AssertSegmentConvStartEnd(new DateTime(2018, 03, 14, 09, 47, 08),
				new DateTime(2018, 03, 14, 09, 49, 21), segs, "");
			// 2 minutes 13 seconds is the span from 09:47:08 to 09:49:21.
			Helper.AssertSegmentConvDuration(new TimeSpan(0, 2, 13), segs, "");
			// Every segment is an AcdCall; only the disposition changes from one segment to the
			// next.
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Abandon, segs[0], "");
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Redirect, segs[1], "");
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.ActiveTalk, segs[2], "");
			// The Authorize segment comes before the two Work segments, even though its code, "2",
			// arrived last among the three coded events (13:49:12, after 13:47:50 and 13:48:20).
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Authorize, segs[3], "");
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Work, segs[4], "");
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Work, segs[5], "");
			// The Classification segment is expected only because classification codes are
			// enforced on queue 3001; it carries no account code.
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Classification, segs[6], "");
			Helper.AssertSegmentType(CallType.AcdCall, Disposition.Release, segs[7], "");

			// Segments without a code expect Guid.Empty and a null ID.
			Helper.AssertSegmentAccountCode(Guid.Empty, null, segs[0], "");
			Helper.AssertSegmentAccountCode(Guid.Empty, null, segs[1], "");
			Helper.AssertSegmentAccountCode(Guid.Empty, null, segs[2], "");
			// Code "2" comes from the event stamped 13:49:12.030 whose DT 1 entry has Id "2".
			Helper.AssertSegmentAccountCode(fakenews.PKey, fakenews.ID, segs[3], "");
			// Codes "4" and "5" come from the events stamped 13:47:50 and 13:48:20, in the same
			// order as the two Work segments.
			Helper.AssertSegmentAccountCode(bankacct.PKey, bankacct.ID, segs[4], "");
			Helper.AssertSegmentAccountCode(bunterule.PKey, bunterule.ID, segs[5], "");
			// Neither the Classification nor the Release segment carries a code, although the code
			// "2" event arrived between the work period and the end.
			Helper.AssertSegmentAccountCode(Guid.Empty, null, segs[6], "");
			Helper.AssertSegmentAccountCode(Guid.Empty, null, segs[7], "");
		}
	}
}
