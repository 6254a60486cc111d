/*
 * Replays a recorded stream of JSON conversation events, one InjectConversationEvent call at a
 * time, to drive a queue call through ringing at a supervisor, answer, hold, a consultation call
 * to an employee, and the end of all calls without the transfer finishing. At each stage it checks
 * the two agents' overriding states and their inbox items field by field. fsAgent1, fsAgent2 and
 * fsQueue1 are fixture members that this method reads but does not create, and every assertion
 * reads them after the events before it have been applied, so the injection order is part of the
 * test. After the last event it reads one interval's agent and queue statistics, checks counts and
 * durations in seconds, and requires IsAllCallsFinished to return true.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
	public partial class SIPCallScenarioTests : OffboardTesterBase
	{
		/// <summary>
		/// Test for Bug: 11295 (Supervisor transfers call to an employee. The employee hangs up before transfer is finalized. The call results in a hard wrap for the supervisor.
		/// </summary>
		[Test]
		public void ACDSupTransToEmpCallerHangsUpBeforeTransComplete()
		{
			// SetupInhouseConfig runs before any event is injected, because every later assertion
			// reads fsAgent1, fsAgent2 and fsQueue1. The value 60 is passed to the helper
			// unchanged.
			SetupInhouseConfig(60);
			
			// The stream opens with an event that has an empty call id and only an address as DId.
			// The last event in the method has the same shape, so the whole scenario sits between
			// the two.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:18:33.6938872Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}");
			
			// The call id is empty here, so this pair concerns device 3025 itself and not a call.
			// The assertions further down show that 3025 is the line of fsAgent1, the supervisor,
			// and 4006 is the line of fsAgent2, the employee.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:22:48.8318872Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");

			// The second event of the pair gives the device key for 3025 and, under GRP, the key
			// e1008140. That same key appears again as a device key in the first event addressed
			// to the supervisor for the queued call.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:22:48.8318872Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}");
                                              
			// This is the same two-event setup for device 4006, with its own GRP key e60aae46.
			// That key appears in no later event, and every item fsAgent2 receives is expected to
			// have QueueID equal to Guid.Empty.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:01.3658872Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":"""",""SS"":3}");

			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:01.3658872Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":"""",""SS"":3,""GRP"":[""e60aae46-ee8d-44f2-a39b-2314d9855862""]}");

			// Check Agent States
			Assert.IsTrue((fsAgent1).GetOverridingState() == AgentStates.Idle);
			// Both agents are checked as Idle before the caller's events begin. This pins the
			// starting point, so each later state can be traced to the call events that follow.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle);
			
			//Caller places call to queue
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.921"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			//Added this because otherwise the Get Overridden States sometimes come back OnWrap
			// in Cisco callid = 30284
            InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.921"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			//Adding this one because Cause is blank
            InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.921"",""Cause"":77,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			// These nine events share the caller's global call id 90487a21. Each carries one
			// CallDetail XML fragment in MI: GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS, DNIS,
			// TicketId, PFCALLERNAME and CallerName. They repeat the caller number 2998 and the
			// caller name seen in the DIds of the surrounding events, which the supervisor's item
			// later shows as FromAddress and FromName.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9984921Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>90487a21-63de-48a4-bde2-508416b6e807</GlobalCallId>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9984921Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>2998</PFANI>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9984921Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>2998</ANI>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9984921Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>2998</PhoneNumber>""}],""SS"":3}");
			// The timestamp moves forward by about 1 ms from this event on. The remaining
			// CallDetail events keep the same call id and device.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9994913Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9994913Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9994913Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>90487a21-63de-48a4-bde2-508416b6e807</TicketId>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9994913Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:08.9994913Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>K.MiVCR</CallerName>""}],""SS"":3}");

			// This event and the next have the same timestamp on queue device 9912000 and differ
			// in ET, Cause and DS (3, then 16). Their relative order therefore comes only from the
			// order of injection.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.041"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.041"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			// The call id stays 90487a21, but DId switches to device 8021 with its own device key.
			// SiteId appears here for the first time in the stream.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.162"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
			// This is the first event in the stream flagged IsACD. Its DIds put 8021 in the slot
			// that 9912000 held in the queue-device events above.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.162"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");

			// These two events on queue device 9912000 share one instant and carry CD but no DS.
			// Both follow the switch to device 8021.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.412Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.412Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}");
			// Device 8021 is listed twice under DT 13. FSCId now holds the caller's id 90487a21,
			// which the next two events also carry.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:09.663Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""FSCId"":""90487a21-63de-48a4-bde2-508416b6e807"",""SS"":3}");
			
			// This is the first event for this call addressed to the supervisor's SIP address. Its
			// DIds name device key e1008140, the GRP key given for 3025 during setup, together
			// with caller 2998.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:10.164Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""1"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e1008140-2e7d-43cf-bb16-add9f58b207c""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""90487a21-63de-48a4-bde2-508416b6e807"",""SS"":3}");
			// This event names 8021 and 3025 together under the caller's FSCId, just before the
			// new call id f9ae031a appears for the leg that rings 3025.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:10.414Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""90487a21-63de-48a4-bde2-508416b6e807"",""SS"":3}");			
			
			// This event opens the supervisor's leg: new call id f9ae031a on DId 2998, still under
			// global call id 90487a21, with 3025 as the called party. It sets IsACD and uses CD 2,
			// where the caller's own events used CD 1.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:10.681"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":5,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
			// IsNative events use a numeric call id, 30284, as CId, GCId and FSCId, and a time
			// with a -04:00 offset instead of Z. Here 15:23:10.73-04:00 is 19:23:10.73Z, right
			// after the leg event above. The only values this event shares with the GUID-based
			// events are device 3025, its key and caller 2998.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:23:10.7335127-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""30284""},""CId"":{""CId"":""30284"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30284"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
			
			//Rings the supervisor
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.CallRinging);
			// The ringing item must already carry the caller's number and name from the earlier
			// events and the queue key fsQueue1.PKey. Its ToAddress and ToName are the
			// supervisor's own line and name.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.RingingACD, string.Format("Expected fsAgent1.Inbox.Items[0].State == InboxItemState.RingingACD Was [{0}]", fsAgent1.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromAddress == "2998", string.Format("Expected fsAgent1.Inbox.Items[0].FromAddress == 2998 Was [{0}]", fsAgent1.Inbox.Items[0].FromAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromName == "K.MiVCR", string.Format("Expected fsAgent1.Inbox.Items[0].FromName == K.MiVCR Was[{0}]", fsAgent1.Inbox.Items[0].FromName));
			// While the call is ringing, MessageID is the id of the supervisor's leg, f9ae031a,
			// not the caller's global id.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].MessageID == "f9ae031a-8cac-4c03-9247-ac5b3220e35b", string.Format("Expected fsAgent1.Inbox.Items[0].MessageID == f9ae031a-8cac-4c03-9247-ac5b3220e35b Was[{0}]", fsAgent1.Inbox.Items[0].MessageID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].QueueID == fsQueue1.PKey, string.Format("Expected fsAgent1.Inbox.Items[0].QueueID == fsQueue1.PKey Was[{0}]", fsAgent1.Inbox.Items[0].QueueID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[0].ToAddress == fsAgent1.Employee.LineUri Was[{0}]", fsAgent1.Employee.LineUri));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToName == fsAgent1.Name, string.Format("Expected fsAgent1.Inbox.Items[0].ToName == fsAgent1.Name Was[{0}]", fsAgent1.Name));

			// This event is on the same leg with DS 3. The supervisor's display label replaces the
			// generic label used at ring time. No assertion follows it directly.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:10.822"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");

			//Supervisor accepts the call
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:15.441"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
			// This event arrives 20 ms after the answer. It pairs the two ids as BridgeAId, the
			// caller's 90487a21, and BridgeBId, the leg f9ae031a. The answer at 19:23:15.441 is
			// 6.52 s after the caller's first event at 19:23:08.921, and the expected ACDTimeToAns
			// and TotalTTAns are both 6.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:15.461"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90487a21-63de-48a4-bde2-508416b6e807"",""BridgeBId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
			
			// This is the native answer for 30284 on device 3025, at 15:23:15.56 local, about 0.1
			// s after the bridge event.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:23:15.5625693-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""30284""},""CId"":{""CId"":""30284"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30284"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

			//Supervisor is on call
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.OnAcdCall);
			// Apart from State and MessageID, every field checked here is expected to equal its
			// value in the ringing checks.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.HandlingACD, string.Format("Expected fsAgent1.Inbox.Items[0].State == InboxItemState.HandlingACD Was [{0}]", fsAgent1.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromAddress == "2998", string.Format("Expected fsAgent1.Inbox.Items[0].FromAddress == 2998 Was [{0}]", fsAgent1.Inbox.Items[0].FromAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromName == "K.MiVCR", string.Format("Expected fsAgent1.Inbox.Items[0].FromName == K.MiVCR Was[{0}]", fsAgent1.Inbox.Items[0].FromName));
			// After the answer, MessageID is expected to be the caller's global id 90487a21, where
			// the ringing item reported the leg id f9ae031a.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].MessageID == "90487a21-63de-48a4-bde2-508416b6e807", string.Format("Expected fsAgent1.Inbox.Items[0].MessageID == 90487a21-63de-48a4-bde2-508416b6e807 Was[{0}]", fsAgent1.Inbox.Items[0].MessageID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].QueueID == fsQueue1.PKey, string.Format("Expected fsAgent1.Inbox.Items[0].QueueID == fsQueue1.PKey Was[{0}]", fsAgent1.Inbox.Items[0].QueueID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[0].ToAddress == fsAgent1.Employee.LineUri Was[{0}]", fsAgent1.Employee.LineUri));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToName == fsAgent1.Name, string.Format("Expected fsAgent1.Inbox.Items[0].ToName == fsAgent1.Name Was[{0}]", fsAgent1.Name));

			//Supervisor transfers the call
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:57.6310634Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferWaiting</TransferringState>""}],""SS"":3}");
			// The transfer starts with a CallDetail event on leg f9ae031a carrying
			// TransferringState TransferWaiting, followed by this event on the bridged pair at
			// :57.761. From the answer at 19:23:15.441 to here is 42.32 s, and the expected queue
			// AnsACDByAgentDuration is 42.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:57.761"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90487a21-63de-48a4-bde2-508416b6e807"",""BridgeBId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
			// This event has the same instant, on the caller's id with DS 6, and the supervisor
			// must be OnHold after it. From here to the supervisor's hang-up at 19:24:18.946 is
			// 21.19 s, and the expected HoldACDByAgentDuration is 21.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:57.761"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90487a21-63de-48a4-bde2-508416b6e807""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Doe 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			//Supervisor is on hold
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.OnHold);
			// The held item keeps the queue key, the caller's details and the caller's MessageID.
			// Only its state moves from HandlingACD to OnHold.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.OnHold, string.Format("Expected fsAgent1.Inbox.Items[0].State == InboxItemState.OnHold Was [{0}]", fsAgent1.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromAddress == "2998", string.Format("Expected fsAgent1.Inbox.Items[0].FromAddress == 2998 Was [{0}]", fsAgent1.Inbox.Items[0].FromAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromName == "K.MiVCR", string.Format("Expected fsAgent1.Inbox.Items[0].FromName == K.MiVCR Was[{0}]", fsAgent1.Inbox.Items[0].FromName));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].MessageID == "90487a21-63de-48a4-bde2-508416b6e807", string.Format("Expected fsAgent1.Inbox.Items[0].MessageID == 90487a21-63de-48a4-bde2-508416b6e807 Was[{0}]", fsAgent1.Inbox.Items[0].MessageID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].QueueID == fsQueue1.PKey, string.Format("Expected fsAgent1.Inbox.Items[0].QueueID == fsQueue1.PKey Was[{0}]", fsAgent1.Inbox.Items[0].QueueID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[0].ToAddress == fsAgent1.Employee.LineUri Was[{0}]", fsAgent1.Employee.LineUri));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToName == fsAgent1.Name, string.Format("Expected fsAgent1.Inbox.Items[0].ToName == fsAgent1.Name Was[{0}]", fsAgent1.Name));

			// The consultation call gets a new global id, 2e1b5536, with 3025 as caller and 4006
			// as called party. Its caller entry's DeviceCallid points back to the held leg
			// f9ae031a. From this start at 19:23:58.301 to the final hang-up batch at 19:24:36.372
			// is 38.07 s, and the expected OutDuration and InternalOutDuration are 38.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:58.301"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Doe"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			// This is the native counterpart for 4006 under a second numeric id, 30285. The later
			// native end events also use that id.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:23:58.3682499-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""30285""},""CId"":{""CId"":""30285"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""30285"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

			//Employee rings
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDCallRinging);
			// The employee rings as a non-queue call: state RingingNonACD, with FromAddress and
			// FromName set to the supervisor's line and name.
			Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.RingingNonACD, string.Format("Expected fsAgent2.Inbox.Items[0].State == InboxItemState.OnHold Was [{0}]", fsAgent2.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent2.Inbox.Items[0].FromAddress == fsAgent1.Employee.LineUri Was [{0}]", fsAgent2.Inbox.Items[0].FromAddress));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == fsAgent1.Name, string.Format("Expected fsAgent2.Inbox.Items[0].FromName == fsAgent1.Name Was[{0}]", fsAgent2.Inbox.Items[0].FromName));
			// The employee's item reports the consultation id as its MessageID from the start,
			// while the supervisor's ringing item reported a leg id.
			Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "2e1b5536-72b9-459a-8f78-ef5868f16a88", string.Format("Expected fsAgent2.Inbox.Items[0].MessageID == 2e1b5536-72b9-459a-8f78-ef5868f16a88 Was[{0}]", fsAgent2.Inbox.Items[0].MessageID));
			// The expected QueueID is Guid.Empty. No consultation event so far names the group key
			// linked to 3025.
			Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == Guid.Empty, string.Format("Expected fsAgent2.Inbox.Items[0].QueueID == Guid.Empty Was[{0}]", fsAgent2.Inbox.Items[0].QueueID));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri, string.Format("Expected fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri Was[{0}]", fsAgent2.Employee.LineUri));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name, string.Format("Expected fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name Was[{0}]", fsAgent2.Name));

			// The Items[1] checks below come after this event and index the supervisor's inbox
			// directly, with no count check, so they need a second item to exist by now.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:58.74"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Doe"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");


			//Outbound item is added to the supervisor
			Assert.IsTrue(fsAgent1.Inbox.Items[1].State == InboxItemState.Outbound, string.Format("Expected fsAgent1.Inbox.Items[1].State == InboxItemState.Outbound Was [{0}]", fsAgent1.Inbox.Items[1].State));
			// The supervisor's second item shows the consultation from the supervisor's side:
			// Outbound, from the supervisor to the employee, with the consultation id and no
			// queue. Items[0] still holds the queue call on hold.
			Assert.IsTrue(fsAgent1.Inbox.Items[1].FromAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[1].FromAddress == fsAgent1.Employee.LineUri Was [{0}]", fsAgent1.Inbox.Items[1].FromAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].FromName == fsAgent1.Name, string.Format("Expected fsAgent1.Inbox.Items[1].FromName == fsAgent1.Name Was[{0}]", fsAgent1.Inbox.Items[1].FromName));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].MessageID == "2e1b5536-72b9-459a-8f78-ef5868f16a88", string.Format("Expected fsAgent1.Inbox.Items[1].MessageID == 90487a21-63de-48a4-bde2-508416b6e807 Was[{0}]", fsAgent1.Inbox.Items[1].MessageID));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].QueueID == Guid.Empty, string.Format("Expected fsAgent1.Inbox.Items[1].QueueID == Guid.Empty Was[{0}]", fsAgent1.Inbox.Items[1].QueueID));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].ToAddress == fsAgent2.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[1].ToAddress == fsAgent2.Employee.LineUri Was[{0}]", fsAgent1.Inbox.Items[1].ToAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].ToName == fsAgent2.Name, string.Format("Expected fsAgent1.Inbox.Items[1].ToName == fsAgent2.Name Was[{0}]", fsAgent1.Inbox.Items[1].ToName));

			// TransferringState moves to TransferRinging. This detail event names the consultation
			// id 2e1b5536 as CId but the held leg f9ae031a as DId.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:23:58.8846367Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}");

			// The employee answers at 19:24:02.241. The expected NonACDDuration of 34 fits both
			// the span to the bridged pair's last event at :36.121 (33.88 s) and the span to the
			// hang-up batch at :36.372 (34.13 s).
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:02.241"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Doe"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

			//Employee is on the call
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.OnNonACDCall);
			// The employee is now on an ordinary call, HandlingNonACD and OnNonACDCall. The item's
			// addresses, names, id and empty queue are unchanged from the ringing checks.
			Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.HandlingNonACD, string.Format("Expected fsAgent2.Inbox.Items[0].State == InboxItemState.HandlingNonACD Was [{0}]", fsAgent2.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent2.Inbox.Items[0].FromAddress == fsAgent1.Employee.LineUri Was [{0}]", fsAgent2.Inbox.Items[0].FromAddress));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == fsAgent1.Name, string.Format("Expected fsAgent2.Inbox.Items[0].FromName == fsAgent1.Name Was[{0}]", fsAgent2.Inbox.Items[0].FromName));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "2e1b5536-72b9-459a-8f78-ef5868f16a88", string.Format("Expected fsAgent2.Inbox.Items[0].MessageID == 2e1b5536-72b9-459a-8f78-ef5868f16a88 Was[{0}]", fsAgent2.Inbox.Items[0].MessageID));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == Guid.Empty, string.Format("Expected fsAgent2.Inbox.Items[0].QueueID == Guid.Empty Was[{0}]", fsAgent2.Inbox.Items[0].QueueID));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri, string.Format("Expected fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri Was[{0}]", fsAgent2.Employee.LineUri));
			Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name, string.Format("Expected fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name Was[{0}]", fsAgent2.Name));

			// This is the native answer for 30285 on device 4006, about 80 ms after the GUID-based
			// answer event.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:24:02.3249733-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""30285""},""CId"":{""CId"":""30285"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":9,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""30285"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

			//Supervisor is still on hold
			Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.OnHold);
			// The consultation answer leaves the supervisor's side as it was: the queue item stays
			// first and on hold, and the overriding state remains OnHold even though the second
			// item is Outbound.
			Assert.IsTrue(fsAgent1.Inbox.Items[1].State == InboxItemState.Outbound);
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.OnHold);

			//Conference is established between the supervisor and the employee.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:02.4000478Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}");
			// TransferAnswered is reported twice, 1 ms apart, on the consultation id, and once
			// more at :04.15 on the held leg f9ae031a.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:02.401048Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}");
			// This event names the held leg f9ae031a as BridgeAId and the consultation 2e1b5536 as
			// BridgeBId, under global id f9ae031a. It is also the first event on the consultation
			// side flagged IsACD.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:02.54"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Doe"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""BridgeBId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:04.153537Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}");						

			//Supervisor hangs up.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:18.946537Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""90487a21-63de-48a4-bde2-508416b6e807"",""SS"":3}");
			// The supervisor's hang-up event on the caller's id at :18.946 is followed 250 ms
			// later by this event on the leg id f9ae031a. The checks below run after both.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:19.196537Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}");

			// The supervisor's items have changed places. The consultation, still Outbound, is now
			// Items[0], and the queue call is Items[1], so these index-based checks depend on that
			// order.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.Outbound, string.Format("Expected fsAgent1.Inbox.Items[0].State == InboxItemState.Outbound Was [{0}]", fsAgent1.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[0].FromAddress == fsAgent1.Employee.LineUri Was [{0}]", fsAgent1.Inbox.Items[0].FromAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].FromName == fsAgent1.Name, string.Format("Expected fsAgent1.Inbox.Items[0].FromName == fsAgent1.Name Was[{0}]", fsAgent1.Inbox.Items[0].FromName));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].MessageID == "2e1b5536-72b9-459a-8f78-ef5868f16a88", string.Format("Expected fsAgent1.Inbox.Items[0].MessageID == 90487a21-63de-48a4-bde2-508416b6e807 Was[{0}]", fsAgent1.Inbox.Items[0].MessageID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].QueueID == Guid.Empty, string.Format("Expected fsAgent1.Inbox.Items[0].QueueID == Guid.Empty Was[{0}]", fsAgent1.Inbox.Items[0].QueueID));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri Was[{0}]", fsAgent1.Inbox.Items[0].ToAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[0].ToName == fsAgent2.Name, string.Format("Expected fsAgent1.Inbox.Items[0].ToName == fsAgent2.Name Was[{0}]", fsAgent1.Inbox.Items[0].ToName));
			// The queue call is now Transferring, and the overriding state is Outbound, taken from
			// the consultation item rather than from the ended queue call.
			Assert.IsTrue(fsAgent1.Inbox.Items[1].State == InboxItemState.Transferring);
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound);
			// Items[1] keeps the queue call's original values: caller 2998, the caller's name, the
			// caller's global id as MessageID and the queue key.
			Assert.IsTrue(fsAgent1.Inbox.Items[1].FromAddress == "2998", string.Format("Expected fsAgent1.Inbox.Items[1].FromAddress == 2998 Was [{0}]", fsAgent1.Inbox.Items[1].FromAddress));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].FromName == "K.MiVCR", string.Format("Expected fsAgent1.Inbox.Items[1].FromName == K.MiVCR Was[{0}]", fsAgent1.Inbox.Items[1].FromName));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].MessageID == "90487a21-63de-48a4-bde2-508416b6e807", string.Format("Expected fsAgent1.Inbox.Items[1].MessageID == 90487a21-63de-48a4-bde2-508416b6e807 Was[{0}]", fsAgent1.Inbox.Items[1].MessageID));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].QueueID == fsQueue1.PKey, string.Format("Expected fsAgent1.Inbox.Items[1].QueueID == fsQueue1.PKey Was[{0}]", fsAgent1.Inbox.Items[1].QueueID));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].ToAddress == fsAgent1.Employee.LineUri, string.Format("Expected fsAgent1.Inbox.Items[1].ToAddress == fsAgent1.Employee.LineUri Was[{0}]", fsAgent1.Employee.LineUri));
			Assert.IsTrue(fsAgent1.Inbox.Items[1].ToName == fsAgent1.Name, string.Format("Expected fsAgent1.Inbox.Items[1].ToName == fsAgent1.Name Was[{0}]", fsAgent1.Name));

			// TransferringState becomes Unknown on both the held leg and the consultation id at
			// the same instant. No completed transfer state is reported anywhere in the stream.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:20.9733772Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:20.9733772Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}");

			// These are two events on the supervisor's SIP address: the first also names device
			// 5432, and the second has no call id. The checks that follow confirm that neither
			// moves the supervisor off Outbound or the employee off the call.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:29.2413772Z"",""ET"":35,""Cause"":80,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":1,""Id"":""5432"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:31.4963772Z"",""ET"":30,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}");

			// Items[0] is still the Outbound consultation, and the supervisor's overriding state
			// stays Outbound after the two events above.
			Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.Outbound, string.Format("Expected fsAgent1.Inbox.Items[0].State == InboxItemState.Outbound Was[{0}]", fsAgent1.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, string.Format("Expected fsAgent1.GetOverridingState == AgentStates.Outbound Was[{0}]", fsAgent1.GetOverridingState()));
			// The employee's item and state are expected to be unchanged from when the
			// consultation was answered.
			Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.HandlingNonACD, string.Format("Expected fsAgent2.Inbox.Items[0].State == InboxItemState.HandlingNonACD Was[{0}]", fsAgent2.Inbox.Items[0].State));
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.OnNonACDCall, string.Format("Expected fsAgent2.GetOverridingState == AgentStates.Outbound Was[{0}]", fsAgent2.GetOverridingState()));

			// Caller Completed
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.121"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Doe"",""DeviceCallid"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Roe"",""DeviceCallid"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""BridgeBId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
			// After the bridged pair's last event at :36.121, six events at :36.372 follow. Four
			// are on the supervisor's address: 90487a21, f9ae031a with and without FSCId, and
			// 2e1b5536. Two are on the employee's address: 90487a21 and 2e1b5536.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.372Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""90487a21-63de-48a4-bde2-508416b6e807"",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.372Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.372Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""CId"":{""CId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.372Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.372Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""90487a21-63de-48a4-bde2-508416b6e807""},""CId"":{""CId"":""90487a21-63de-48a4-bde2-508416b6e807"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":""90487a21-63de-48a4-bde2-508416b6e807"",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.372Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""SS"":3}");

			//After the calls go to Idle
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, string.Format("Expected fsAgent1.GetOverridingState == AgentStates.Idle Was[{0}]", fsAgent1.GetOverridingState()));
			// Both inboxes must be empty and both agents Idle right after that batch, before the
			// native end events below are injected.
			Assert.IsTrue(fsAgent1.Inbox.Items.Count == 0, string.Format("Expected fsAgent1.Inbox.Items.Count == 0 Was[{0}]", fsAgent1.Inbox.Items.Count));
			Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, string.Format("Expected fsAgent2.Inbox.Items.Count == 0 Was[{0}]", fsAgent2.Inbox.Items.Count));
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, string.Format("Expected fsAgent2.GetOverridingState == AgentStates.Idle Was[{0}]", fsAgent2.GetOverridingState()));

			// The native end events for 30284 and 30285 carry local times 15:24:36.11 to :36.31.
			// Those equal 19:24:36.11Z to :36.31Z, earlier than the :36.372 batch, yet they are
			// injected after it and after the idle checks. The test therefore expects Idle to be
			// reached from the GUID-based events alone.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:24:36.1124015-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30284""},""CId"":{""CId"":""30284"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""30284"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:24:36.2127468-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30285""},""CId"":{""CId"":""30285"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""30285"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

			// A final TransferringState of Unknown arrives on the consultation id, after both
			// inboxes are already empty.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:36.2697841Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88""},""CId"":{""CId"":""2e1b5536-72b9-459a-8f78-ef5868f16a88"",""DId"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b""},""DIds"":[{""DT"":3,""Id"":""f9ae031a-8cac-4c03-9247-ac5b3220e35b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}");
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-19T15:24:36.3138132-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30285""},""CId"":{""CId"":""30285"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":2,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":""30285"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

			// These device-only events with empty call ids come for 3025 at 19:24:46.85 and for
			// 4006 at :50.11, after both agents are already Idle.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:46.8508132Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:24:50.1068132Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":"""",""SS"":3}");


			// The setup pair for 3025 is repeated with the same GRP key three minutes later.
			// Nothing matching is injected for 4006.
			InjectConversationEvent(@"{""T"":""2018-03-19T19:27:48.5588132Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");
			InjectConversationEvent(@"{""T"":""2018-03-19T19:27:48.5588132Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}");

			// The stream closes with the same address-only shape as its first event, about an hour
			// after the calls. All statistics are read after this event.
			InjectConversationEvent(@"{""T"":""2018-03-19T20:29:48.5588132Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}");    

			#region Verify Stats

			// The native events show that local time is UTC minus four hours. The calls therefore
			// ran from 15:23:08 to 15:24:36 local, after this key's 15:15 start.
			var date18Inter = new DateTime(2018, 3, 19, 15, 15, 0);

			// The supervisor's record is read with the same key as the queue and employee records,
			// so all three sets of statistics refer to one interval.
			AgnAgentInterval supervisorPerf = fsAgent1.AgentByPeriod.GetCreateAgentInterval(date18Inter);

			// The result is cast with as, so an object of another type becomes null. The first
			// queuePerf assertion would then throw a NullReferenceException rather than report an
			// assertion failure.
			QueueByPeriodData queuePerf = fsQueue1.IntervalData.GetCreateInterval(date18Inter, false) as QueueByPeriodData;

			AgnAgentInterval employeePerf = fsAgent2.AgentByPeriod.GetCreateAgentInterval(date18Inter);
			
			//Verify supervisor stats
			Assert.IsTrue(supervisorPerf.ACDCount == 1, string.Format("Expected supervisorPerf.ACDCount == 1 was [{0}]", supervisorPerf.ACDCount));
			// From the answer at 19:23:15.441 to the supervisor's hang-up at 19:24:18.946 is 63.5
			// s, which includes the 21.19 s on hold. InternalACDDuration and the queue's TotalTalk
			// expect the same 63.
			Assert.IsTrue(supervisorPerf.ACDDuration == 63, string.Format("Expected supervisorPerf.ACDDuration == 63 was [{0}]", supervisorPerf.ACDDuration));
			// The queue call's first event at :08.921 and the answer at :15.441 are 6.52 s apart,
			// and the expected value is 6.
			Assert.IsTrue(supervisorPerf.ACDTimeToAns == 6, string.Format("Expected supervisorPerf.ACDTimeToAns == 6 was [{0}]", supervisorPerf.ACDTimeToAns));
			// Both account-code counters and InternalACDCount expect 1, matching the single queue
			// call the supervisor handled.
			Assert.IsTrue(supervisorPerf.ACDCountWithAccountCode == 1, string.Format("Expected supervisorPerf.ACDCountWithAccountCode == 1 was [{0}]", supervisorPerf.InboundAccountCodesCount));
			Assert.IsTrue(supervisorPerf.InboundAccountCodesCount == 1, string.Format("Expected supervisorPerf.InboundAccountCodesCount == 1 was [{0}]", supervisorPerf.InternalACDCount));
			Assert.IsTrue(supervisorPerf.InternalACDCount == 1, string.Format("Expected supervisorPerf.InternalACDCount == 1 was [{0}]", supervisorPerf.InternalACDCount));
			Assert.IsTrue(supervisorPerf.InternalACDDuration == 63, string.Format("Expected supervisorPerf.InternalACDDuration == 63 was [{0}]", supervisorPerf.InternalACDDuration));
			// The consultation counts once as an outbound call and once as an internal outbound
			// call, with 38 s for each. That is the 38.07 s from its start at :58.301 to the
			// hang-up batch at :36.372.
			Assert.IsTrue(supervisorPerf.InternalOutCount == 1, string.Format("Expected supervisorPerf.InternalOutCount == 1 was [{0}]", supervisorPerf.InternalOutCount));
			Assert.IsTrue(supervisorPerf.InternalOutDuration == 38, string.Format("Expected supervisorPerf.InternalOutDuration == 1 was [{0}]", supervisorPerf.InternalOutDuration));
			Assert.IsTrue(supervisorPerf.OutCount == 1, string.Format("Expected supervisorPerf.OutCount == 1 was [{0}]", supervisorPerf.OutCount));
			Assert.IsTrue(supervisorPerf.OutDuration == 38, string.Format("Expected supervisorPerf.OutDuration == 38 was [{0}]", supervisorPerf.OutDuration));
			// The expected zero for TransOutCount, and for the employee's TransInCount, goes with
			// TransferringState having ended at Unknown rather than at a completed value.
			Assert.IsTrue(supervisorPerf.TransOutCount == 0, string.Format("Expected supervisorPerf.TransOutCount == 0 was [{0}]", supervisorPerf.TransOutCount));
			//Verify employee stats
			Assert.IsTrue(employeePerf.NonACDCount == 1, string.Format("Expected employeePerf.NonACDCount == 1 was [{0}]", employeePerf.NonACDCount));
			// The employee has one non-queue call of 34 s, from the answer at 19:24:02.241 to the
			// end of the calls at about 19:24:36.
			Assert.IsTrue(employeePerf.NonACDDuration == 34, string.Format("Expected employeePerf.NonACDDuration == 34 was [{0}]", employeePerf.NonACDDuration));
			Assert.IsTrue(employeePerf.TransInCount == 0, string.Format("Expected employeePerf.TransInCount == 0 was [{0}]", employeePerf.TransInCount));
			//Verify Queue stats
			Assert.IsTrue(queuePerf.ACDCount == 1, string.Format("Expected queuePerf.ACDCount == 1 was [{0}]", queuePerf.ACDCount));
			Assert.IsTrue(queuePerf.AnsACDByAgentCount == 1, string.Format("Expected queuePerf.AnsACDByAgentCount == 1 was [{0}]", queuePerf.AnsACDByAgentCount));
			// This is talk time before hold: from the answer at :15.441 to the hold at
			// 19:23:57.761, 42.32 s.
			Assert.IsTrue(queuePerf.AnsACDByAgentDuration == 42, string.Format("Expected queuePerf.AnsACDByAgentDuration == 1 was [{0}]", queuePerf.AnsACDByAgentDuration));
			Assert.IsTrue(queuePerf.AnsBy1Count == 1, string.Format("Expected queuePerf.AnsBy1Count == 1 was [{0}]", queuePerf.AnsBy1Count));
			Assert.IsTrue(queuePerf.HoldACDByAgentCount == 1, string.Format("Expected queuePerf.HoldACDByAgentCount == 1 was [{0}]", queuePerf.HoldACDByAgentCount));
			// This is the single hold from 19:23:57.761 to the hang-up at 19:24:18.946, 21.19 s.
			Assert.IsTrue(queuePerf.HoldACDByAgentDuration == 21, string.Format("Expected queuePerf.HoldACDByAgentDuration == 21 was [{0}]", queuePerf.HoldACDByAgentDuration));
			// Offered, AnsBy1Count and ServiceCount all expect 1, for the one caller who entered
			// the queue in this interval.
			Assert.IsTrue(queuePerf.Offered == 1, string.Format("Expected queuePerf.Offered == 1 was [{0}]", queuePerf.Offered));
			Assert.IsTrue(queuePerf.ServiceCount == 1, string.Format("Expected queuePerf.ServiceCount == 1 was [{0}]", queuePerf.ServiceCount));
			// The queue's talk time equals the supervisor's ACD duration, and it spans both the
			// connected and held parts: 42 + 21 = 63.
			Assert.IsTrue(queuePerf.TotalTalk == 63, string.Format("Expected queuePerf.TotalTalk == 63 was [{0}]", queuePerf.TotalTalk));
			Assert.IsTrue(queuePerf.TotalTTAns == 6, string.Format("Expected queuePerf.TotalTTAns == 6 was [{0}]", queuePerf.TotalTTAns));

			// IsAllCallsFinished must return true once every event above has been applied, so no
			// call from this scenario may be left open.
			Assert.AreEqual(true, IsAllCallsFinished());
			#endregion
		}
	}
}
