using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	public partial class ConversationSummaryTests : GenericSipTestBase
	{
		/// <summary>
		/// Replays one inbound call, from IVR through queue 3001, a consult and conference with
		/// agent 4010, hold and a 30 second work timer, and checks that it folds into exactly seven
		/// linked summary segments.
		/// </summary>
		[Test]
		public void AcdCallWithHoldWorkTimer()
		{
			// Only some switch events (queue, consult, conference and hold events) carry this site
			// id in their SiteId field. The IVR, native and work-timer events carry none, so the
			// summary has to join events with and without a site.
			const string site2id = "e4df388a-ee5c-449b-8c3e-5e098440c446";

			var sipMedia = CreateSipMediaServer(4, "10.47.32.159");
			// The IVR endpoint number 9913000 is the DId that the IVR-stage events report.
			var inboundEp = CreateEndPoint(sipMedia.PKey, "IVR", "9913000");

			var agent1 = CreateAgent(4, 4010, "4010", "Dana", "Whitfield");
			var agent2 = CreateAgent(4, 4011, "4011", "Sam", "Porter");
			var agent3 = CreateAgent(4, 4012, "4012", "Lee", "Hartley");

			// This group Guid is the same value, in lower case, that the events send as GRP and as
			// the DevicePkey of the DT 9 agent-group entry. Changing it breaks the link between
			// the offer and this group.
			var agentGrp = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
			var agentGrp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
			var agentGrp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

			// The queue is passed by ref so that EnableWorkTimer can update the caller's copy.
			var queue = CreateQueue(sipMedia.PKey, "3001", "3001", "Q1", agentGrp);	// provides work scope for agent 1
			// The 30 second work timer is what produces the final segment. The work-timed
			// TransferComplete at 15:38:58.695Z comes about 30.1 s after the logout
			// TransferComplete at 15:38:28.599Z, and segment 6 is asserted at 30 s.
			EnableWorkTimer(ref queue, 30);
			CreateQueue(sipMedia.PKey, "3002", "3002", "Q2", agentGrp2);
			CreateQueue(sipMedia.PKey, "3003", "3003", "Q3", agentGrp3);

			// Account codes exist in the configuration, but no event selects one. The final
			// assertion therefore expects an empty Guid and a null code on every segment.
			CreateAccountCode("-1", "Non Compliant", true);
			CreateAccountCode("1", "Dog Meat", true);
			CreateAccountCode("2", "Fake News", true);
			CreateAccountCode("3", ": )", true);

			//
			// inbound call even on switch
			//
			InjectConversationEvent(
				"{\"T\":\"2018-03-07T15:36:19.5794094Z\"," +
				"\"ET\":22," + //Connected
				"\"Cause\":120," + //ACDAnswer
				"\"CLD\":" +
				"{\"GCId\":\"\"}," +
				"\"CId\":" +
				"{\"CId\":\"\"," +
				"\"DId\":\"sip:4010@10.47.32.159\"," +
				"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}," +
				"\"FSCId\":\"\"," +
				"\"SS\":3}",
				4
			);
			// Injection order here is not time order. For example, the event at line 148 is
			// stamped 48.032 but comes after one stamped 48.283Z. Reordering these calls changes
			// the sequence the engine is fed.
			InjectConversationEvent(
				"{\"T\":\"2018-03-07T15:36:19.5794094Z\"," +
				$"\"ET\":28," +
				"\"Cause\":120," + //ACDAnswer
				"\"CLD\":" +
				"{\"GCId\":\"\"}," +
				"\"CId\":" +
				"{\"CId\":\"\"," +
				"\"DId\":\"sip:4010@10.47.32.159\"," +
				"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}," +
				"\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}]," + //Agent
				"\"FSCId\":\"\"," +
				"\"SS\":3," +
				"\"GRP\":[\"3901a951-763e-405c-a2c9-066e898ad53b\"]}",
				4
			);
			// From here on the call is tracked under global call id 30572b89-.... Timestamps
			// without a suffix line up with the Z-suffixed ones (48.032 versus 48.283Z), so they
			// are read as UTC in the same timeline.
			InjectConversationEvent(
				"{\"T\":\"2018-03-07T15:36:48.032\"," +
				$"\"ET\":21," + //InitiatedConference
				"\"Cause\":120," + //ACDAnswer
				"\"CLD\":{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}," +
				"\"CId\":" +
				"{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				"\"DId\":\"9913000\"," + // IVR device
				"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}," +
				"\"DIds\":" +
				"[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}," + // external party
				$"{{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," + // IVR device
				"{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}," + // first ACD queue(15 Is A Queue) with External party as call Id
				"{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}]," +
				"\"DS\":1," + // Initiated
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.032\"," +
				$"\"ET\":10," + //Initiated
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," + // IVR device
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // first ACD queue(15 Is A Queue) with External party as call Id
				$"{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"DS\":3," + // InitiatedTransfer
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.283Z\"," +
				$"\"ET\":42," + //TransferredAccepted
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR Device
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.032\"," +
				$"\"Cause\":77," +
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," + // IVR device
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // first ACD queue(15 Is A Queue) with External party as call Id
				$"{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"DS\":3," + // TransferredAccepted
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				"}",
				4);
			// The ET 36 events each carry one CallDetail XML fragment in MI. Here the fragment is
			// the global call id, and the following ones carry caller and dialed numbers one field
			// per event.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.2252007Z\"," +
				$"\"ET\":36," +
				$"\"Cause\":80," +
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				$"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>30572b89-e8ae-443d-b721-05ed0e51e8a1</GlobalCallId>\"}}]," +
				$"\"SS\":3" +
				$"}}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.162\"," +
				$"\"ET\":10," + //Initiated
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," + // IVR device
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // first ACD queue(15 Is A Queue) with External party as call Id
				$"{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"DS\":3," + // initiated
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				"}",
				4);
			// The escaped quotes inside CT must stay as \\\" in C#. That makes them \" in the JSON
			// and a plain quote in the XML declaration.
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2392017Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>8000</PFANI>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2412018Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>8000</ANI>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2422018Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>8000</PhoneNumber>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2432017Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9913000</PFDNIS>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2432017Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9913000</DNIS>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2442019Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>30572b89-e8ae-443d-b721-05ed0e51e8a1</TicketId>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2442019Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Max Power</PFCALLERNAME>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				 $"{{\"T\":\"2018-03-07T15:36:48.2452013Z\"," +
				 $"\"ET\":36," + //The vMail has an ANI, a DNIS and a CallerName so it will get parsed.
				 $"\"Cause\":80," +
				 $"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				 $"\"CId\":" +
				 $"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				 $"\"DId\":\"9913000\"," + // IVR device
				 $"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				 $"\"DIds\":" +
				 $"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR device
				 $"\"MI\":[{{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Max Power</CallerName>\"}}]," +
				 $"\"SS\":3" +
				 $"}}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.162\"," +
				$"\"ET\":6," +
				$"\"Cause\":77," +
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," + // IVR device
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // first ACD queue(15 Is A Queue) with External party as call Id
				$"{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"DS\":16," + // unspecified
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				"}",
				4);
			// The call moves from the IVR device to queue 3001. This is the first event with a
			// SiteId.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.302\"," + //ACD Call Detected.
				$"\"ET\":10," + //Initiated
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"3001\"," + // Queue
				$"\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," + // This assumes that the Q device pkey will be in '34' format...
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," + // IVR device
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // first ACD queue(15 Is A Queue) with External party as call Id
				$"{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"DS\":3," + // initiated
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\""+ site2id +"\"" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.302\"," +
				$"\"ET\":12," + //RoutedCall
				$"\"Cause\":103," + //RoutingQueue
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"3001\"," + // Queue
				$"\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," + // This assumes that the Q device pkey will be in '34' format...
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," + // IVR device
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // first ACD queue(15 Is A Queue) with External party as call Id
				$"{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"DS\":5," + // routed
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"IsACD\":true," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.553Z\"," +
				$"\"ET\":43," + //QueuedConferenceInTransfer
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"9913000\"," + // IVR device
				$"\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}}]," + // IVR Device
				$"\"CD\":1," + // inbound - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"SS\":3" +
				"}",
				4);
			// FSCId becomes the global call id from this point on. The queue and agent-offer
			// events are correlated through it rather than through CLD alone.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:48.803Z\"," + //Routed1
				$"\"ET\":12," + //RoutedCall
				$"\"Cause\":77," + //Unspecified
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"3001\"," + // Queue
				$"\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," + // This assumes that the Q device pkey will be in '34' format...
				$"\"DIds\":" +
				$"[{{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," + // Q device
				$"{{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}]," +
				$"\"FSCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," +
				$"\"SS\":3" +
				"}",
				4);
			// The DT 9 entry's DevicePkey is the ag1 group Guid created above, and its Id "001" is
			// that group's number.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:49.305Z\"," + //Agent Offered One second after
				$"\"ET\":9," + //AgentOffered
				$"\"Cause\":77," + //Unspecified
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id
				$"\"DId\":\"sip:4010@10.47.32.159\"," + // Agent
				$"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":9,\"Id\":\"001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3901a951-763e-405c-a2c9-066e898ad53b\"}}," + // Agent group
				$"{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"FSCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," +
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:49.556Z\"," +
				$"\"ET\":3," +
				$"\"Cause\":39," + //directTransfer to agent 4010
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," + // CallDetail Id (queue - note xfer just occurred)
				$"\"DId\":\"3001\"," +
				$"\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}}," + // Queue with FSCID/work timer enabled
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," + // Agent
				$"\"FSCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," +
				$"\"SS\":3" +
				"}",
				4);
			// The consult leg gets its own call id, 051bb452-.... The DeviceCallid entries
			// cross-reference it with the original 30572b89-... id, and that pairing is what lets
			// the consult leg join the same conversation.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:49.982\"," +
				$"\"ET\":21," + //InitiatedConference
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"DId\":\"8000\"}}," + // Consult from original external party to consult with agent 4010
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + // external party
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," + // external party as call Id is correlator for conslut conv
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}," + // ACD Queue with ext. party as DeviceCallID
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," + // external party as call Id is correlator for conslut conv
				$"\"DS\":1," + //Initiated
				$"\"CD\":2," + //internal - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"IsACD\":true," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:50.162\"," +
				$"\"ET\":10," + //Initiated
				$"\"Cause\":120," + //ACDAnswer
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"DId\":\"8000\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}," +
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"DS\":3," + //Inital
				$"\"CD\":2," + //internal - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			// IsNative events use the switch's own call id 28837 as both GCId and FSCId, and they
			// carry a -05:00 offset. 10:36:50.146-05:00 is 15:36:50.146Z, which places them on the
			// same timeline as the UTC events.
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:36:50.1462866-05:00\"," +
				$"\"ET\":4," + //agentOffered
				$"\"Cause\":77," + //unspecified
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:56.272\"," + //Agent-Answered
				$"\"ET\":6," + //agentAnswered
				$"\"Cause\":77," + //unspecified
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"DId\":\"8000\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //Original-agent
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," + //Consult agent
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}," + //Queue without fscid
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," + //Orginal-call
				$"\"DS\":16," + //specified
				$"\"CD\":2," + //internal - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"IsACD\":true," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			// BridgeAId and BridgeBId name the original leg and the consult leg that are joined.
			// The same pair is repeated on the HeldQueued event below.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:36:56.282\"," + //Conferenced/Bridged
				$"\"ET\":46," + //Conferenced
				$"\"Cause\":120," + //Succeeded
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," + //id of call conferenced, original external party number
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //original external party
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," + //consult agent
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //queue with external party callid
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," + //consult call
				$"\"DS\":15," + //Succeeded
				$"\"CD\":1," + //internal - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"IsACD\":true," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"BridgeAId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," +
				$"\"BridgeBId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:36:56.4083459-05:00\"," +
				$"\"ET\":6," + //agentAnswered
				$"\"Cause\":77," + //unspecified
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:37:29.262\"," + //agentDisconnected
				$"\"ET\":10," + //agentDisconnected
				$"\"Cause\":120," + //Succeeded
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," + //id of call conferenced, original external party number
				$"\"DId\":\"8000\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //original call/external party
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," + //Consult agent
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}," + //Queue without fscid
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," + //Original Call
				$"\"DS\":6," + //agentDisconnected
				$"\"CD\":2," + //internal - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			// The native agent-cancel at 10:37:29.45-05:00 lines up with the boundary at 10:37:29
			// where segment 2 ends and the CallHold segment 3 begins.
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:37:29.4527334-05:00\"," +
				$"\"ET\":8," + //agentCanceled
				$"\"Cause\":105," + //Succeeded
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":10,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" + // succeeded
				"}",
				4);
			// The native work-timed leave at 10:38:00.97-05:00 lines up with the boundary at
			// 10:38:00 between segment 3 and segment 4.
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:38:00.9771325-05:00\"," +
				$"\"ET\":13," + //agentLeftAcdWorkTimed
				$"\"Cause\":105," + //worktimed
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":14,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" + // succeeded
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:38:01.125\"," + //Completed
				$"\"ET\":10," + //Completed
				$"\"Cause\":120," + //Succeeded
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," + //id of call conferenced, original external party number
				$"\"DId\":\"8000\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //external party for original call conferenced to 4010
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," + //Consult agent
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}," + //Queue without fscid or spawning calls
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"DS\":9," + //Completed
				$"\"CD\":2," + //internal - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);

			// idle queue agent now
			//we agent <-r1 <-q (Logout)

			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:38:28.282\"," + //HeldQueued
				$"\"ET\":47," + //HeldQueued
				$"\"Cause\":120," + //Succeeded
				$"\"CLD\":{{\"GCId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," + //id of call conferenced, original external party number
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //original call/external party
				$"{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," + //Consult agent
				$"{{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"}}," + //Queue without fscid or spawning calls
				$"{{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"051bb452-171b-462e-8040-d0ed264505cb\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"DS\":5," + //HeldQueued
				$"\"CD\":1," + //external - we MUST have step and callmode specified
				$"\"FSCId\":\"\"," +
				$"\"OLLU\":\"\"," +
				$"\"IsACD\":true," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3," + // succeeded
				$"\"BridgeAId\":\"30572b89-e8ae-443d-b721-05ed0e51e8a1\"," +
				$"\"BridgeBId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"ConferenceID\":\"\"," +
				$"\"SMACId\":\"\"" + // optional param no conference may be ignored
				",\"HostIP\":\"10.47.22.131\"" +
				",\"SiteId\":\"" + site2id + "\"" +
				"}",
				4);
			// From here the consult id 051bb452-... is used as CLD GCId and FSCId, no longer the
			// original global id.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:38:28.532Z\"," +
				$"\"ET\":1," + //TransferStarted
				$"\"Cause\":123," + //Unspecified
				$"\"CLD\":{{\"GCId\":\"051bb452-171b-462e-8040-d0ed264505cb\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"DId\":\"sip:4010@10.47.32.159\"," +
				$"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"FSCId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:38:28.3484831-05:00\"," +
				$"\"ET\":1," + //TransferStarted
				$"\"Cause\":105," + //Unspecified
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":2,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:38:28.5994831Z\"," +
				$"\"ET\":38," + //TransferComplete
				$"\"Cause\":122," + //NormalClearing (Triggered when Agent Logs Out)
				$"\"CLD\":{{\"GCId\":\"051bb452-171b-462e-8040-d0ed264505cb\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"DId\":\"sip:4010@10.47.32.159\"," +
				$"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:38:28.4495602-05:00\"," +
				$"\"ET\":1," + //TransferStarted
				$"\"Cause\":105," + //Unspecified
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" +
				"}",
				4);
			InjectConversationEvent(
				$"{{\"IsNative\":true,\"T\":\"2018-03-07T10:38:28.752488-05:00\"," +
				$"\"ET\":1," +
				$"\"Cause\":18," +
				$"\"CLD\":{{\"GCId\":\"28837\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"28837\"," +
				$"\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"DIds\":" +
				$"[{{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"{{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}]," +
				$"\"FSCId\":\"28837\"," +
				$"\"OIP\":\"10.47.32.159\"," +
				$"\"MT\":2," + // voice gtw in config
				$"\"SS\":3" +
				"}",
				4);
			// This is the last event inside the asserted conversation window, which ends at
			// 10:38:58.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:38:58.695488Z\"," +
				$"\"ET\":38," + //TransferComplete
				$"\"Cause\":123," + //WorkTimed
				$"\"CLD\":{{\"GCId\":\"051bb452-171b-462e-8040-d0ed264505cb\"}}," +
				$"\"CId\":" +
				$"{{\"CId\":\"051bb452-171b-462e-8040-d0ed264505cb\"," +
				$"\"DId\":\"sip:4010@10.47.32.159\"," +
				$"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"SS\":3" +
				"}",
				4);

			// Moving on with details
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:39:58.695488Z\"," +
				$"\"ET\":23," + // final released event
				$"\"Cause\":120," + // remote release
				$"\"CLD\":{{\"GCId\":\"\"}}," + 
				$"\"CId\":" +
				$"{{\"CId\":\"\"," +
				$"\"DId\":\"sip:4010@10.47.32.159\"," +
				$"\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}}," +
				$"\"FSCId\":\"\"," +
				$"\"SS\":3" +
				"}",
				4);
			// This event and the release at 15:39:58 fall after the asserted conversation end of
			// 10:38:58. The conversation end is therefore not simply the timestamp of the last
			// event injected.
			InjectConversationEvent(
				$"{{\"T\":\"2018-03-07T15:58:50.2833067Z\"," +
				$"\"ET\":37," +
				$"\"Cause\":80," +
				$"\"CId\":" +
				$"{{\"CId\":\"\"," +
				$"\"DId\":\"10.47.32.159\"}}," +
				$"\"SS\":3" +
				"}",
				4);

			var summary = GetConversationSummary();
			// The summary is materialized once, so the many assertions below do not enumerate it
			// again.
			var conversationDetailSegments = summary as IList<ConversationDetailSegment> ?? summary.ToList();

			// Exactly seven segments are expected, indexed 0 to 6 in the type assertions below.
			Assert.AreEqual(7, conversationDetailSegments.Count);
			// The next calls check the chain as a whole: segment links, contiguous times, ids, no
			// note and the media server.
			Helper.AssertSegmentLinking(conversationDetailSegments);
			Helper.AssertSegmentTimeLinking(conversationDetailSegments);
			Helper.AssertSegmentId(conversationDetailSegments);
			Helper.AssertSegmentNote(null, conversationDetailSegments);
			Helper.AssertSegmentMedia(sipMedia.PKey, conversationDetailSegments);
			// Expected times are wall-clock values at a -05:00 offset. 15:36:48Z becomes 10:36:48,
			// and the fractional seconds are not part of the expected values.
			Helper.AssertSegmentConvStartEnd(
				new DateTime(2018, 3, 07, 10, 36, 48),
				new DateTime(2018, 3, 07, 10, 38, 58),
				conversationDetailSegments);
			// 10:38:58 minus 10:36:48 is 2 min 10 s.
			Helper.AssertSegmentConvDuration(
				new TimeSpan(0, 2, 10),
				conversationDetailSegments);
			// Segment order follows the call: IVR screen pop, abandon, routed, hold, routed,
			// bridged, disconnect.
			Helper.AssertSegmentType(CallType.Inbound, Disposition.IvrScreenPop, conversationDetailSegments[0]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Abandon, conversationDetailSegments[1]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.CallRouted, conversationDetailSegments[2]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.CallHold, conversationDetailSegments[3]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.CallRouted, conversationDetailSegments[4]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.CallBridged, conversationDetailSegments[5]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Disconnect, conversationDetailSegments[6]);
			// Each segment starts where the previous one ends. No start and end are asserted for
			// segment 6, only its duration.
			Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 07, 10, 36, 48),
				new DateTime(2018, 3, 07, 10, 36, 50), conversationDetailSegments[0]);
			Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 07, 10, 36, 50),
				new DateTime(2018, 3, 07, 10, 36, 56), conversationDetailSegments[1]);
			Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 07, 10, 36, 56),
				new DateTime(2018, 3, 07, 10, 37, 29), conversationDetailSegments[2]);
			Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 07, 10, 37, 29),
				new DateTime(2018, 3, 07, 10, 38, 0), conversationDetailSegments[3]);
			Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 07, 10, 38, 0),
				new DateTime(2018, 3, 07, 10, 38, 28), conversationDetailSegments[4]);
			// The bridged segment starts and ends at 10:38:28, which matches its zero duration
			// below.
			Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 07, 10, 38, 28),
				new DateTime(2018, 3, 07, 10, 38, 28), conversationDetailSegments[5]);
			// Duration and start/end are asserted separately. For segment 2, 10:36:56 to 10:37:29
			// gives 33 s, and for segment 4, 10:38:00 to 10:38:28 gives 28 s.
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 1), conversationDetailSegments[0]);
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 7), conversationDetailSegments[1]);
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 33), conversationDetailSegments[2]);
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 32), conversationDetailSegments[3]);
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 28), conversationDetailSegments[4]);
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), conversationDetailSegments[5]);
			// Segment 6 is the 30 second work timer set on the queue.
			Helper.AssertSegmentDuration(new TimeSpan(0, 0, 30), conversationDetailSegments[6]);
			Helper.AssertSegmentAccountCode(
				Guid.Empty,
				null, conversationDetailSegments);
		}

	}
}
