/*
 * Replays a recorded sequence of conversation events from one node and checks the agent states
 * that result. The test maps three agents and one queue to extensions. It then injects a pair of
 * events per extension that brings each agent to a logged-in idle state, and checks that baseline.
 * Next it injects a call between extensions 200 and 202 that is carried over two call ids plus
 * several native events, and then a call from 202 to queue 521 and that call's closing events. The
 * order of injection matters: each set of asserts reads state built up by the events injected
 * before it.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
  public partial class OffboardAgentStateTests : OffboardTesterBase
	{
		/// <summary>
		/// Drives one scenario from start to end through InjectConversationEvent and checks the
		/// agents only twice, once after the login events and once after the last event. A wrong
		/// intermediate state is therefore caught only if it lasts to the end.
		/// </summary>
		[Test]
		public void MiVoiceConnectAgentMakeNativeConsultCallToQueueAndCancels()
		{
			// Registers node 2. Every InjectConversationEvent call below passes 2 as its node
			// argument, so all the events are tied to this node. The empty string and the two
			// zeros are passed as they stand.
			this.UseNodeAs(2, "10.46.56.38", "", 0, 0);
			// Maps each agent field to a pair of strings. The second string (200, 202, 201) is the
			// extension that appears as Id or in DId in the events below. So fsAgent1 is extension
			// 200, fsAgent2 is 202 and fsAgent3 is 201, and the final asserts rely on this
			// mapping.
			this.UseAgentAs(this.fsAgent1, "9200", "200");
			this.UseAgentAs(this.fsAgent2, "9202", "202");
			this.UseAgentAs(this.fsAgent3, "9201", "201");
			// Maps fsQueue1 to 521, the number used as DId and Id on the queue call injected near
			// the end.
			this.UseQueueAs(this.fsQueue1, "521", "521");

			// Each extension gets the same pair of events: an ET 22 event, then an ET 28 event
			// that lists the extension in DIds and carries one GRP entry. The three pairs differ
			// only in extension, DPkey, GRP and time. The asserts that follow expect every agent
			// logged in, idle and with an empty inbox, so these pairs set up the starting point
			// for the call events.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:08.9300585Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""FSCId"":"""",""SS"":3}", 2);
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:08.9300585Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":3,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":"""",""SS"":3,""GRP"":[""a82b0fa3-c5d5-4f92-ba87-2e84526c113f""]}", 2);
			// The same pair for extension 200, the extension mapped to fsAgent1, which later
			// becomes one party of the bridged call.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:11.4380585Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""FSCId"":"""",""SS"":3}", 2);
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:11.4380585Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":"""",""SS"":3,""GRP"":[""eb40cbcb-cd88-4ad3-997c-410e5388cd6e""]}", 2);
			// The same pair for extension 201, mapped to fsAgent3. This agent takes no part in the
			// calls that follow and is expected to stay idle to the end.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:13.6970585Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""FSCId"":"""",""SS"":3}", 2);
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:13.6970585Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""FSCId"":"""",""SS"":3,""GRP"":[""2b8c34b7-3526-4ba7-b094-2859a93effb4""]}", 2);
			
			/*
			 * Validate that the devices are logged in and devices are in a valid state.
			 */
			Assert.AreEqual(AgentStates.Idle, ((Agent)this.fsAgent1).GetOverridingState());
			// The agent fields are cast to Agent to reach LoggedIn, Inbox and GetOverridingState.
			// These baseline checks make sure a later failure comes from the call events and not
			// from the login events.
			Assert.IsTrue(((Agent)this.fsAgent1).LoggedIn);
			// An empty inbox here is the baseline for the final checks, which expect exactly one
			// item on each agent in the call.
			Assert.AreEqual(0, ((Agent)this.fsAgent1).Inbox.Items.Count);
			Assert.AreEqual(AgentStates.Idle, ((Agent)this.fsAgent2).GetOverridingState());
			Assert.IsTrue(((Agent)this.fsAgent2).LoggedIn);
			Assert.AreEqual(0, ((Agent)this.fsAgent2).Inbox.Items.Count);
			Assert.AreEqual(AgentStates.Idle, ((Agent)this.fsAgent3).GetOverridingState());
			Assert.IsTrue(((Agent)this.fsAgent3).LoggedIn);
			Assert.AreEqual(0, ((Agent)this.fsAgent3).Inbox.Items.Count);
			
			// An ET 41 event for extension 201 with a call id that no other event uses. The final
			// asserts still expect fsAgent3 to be idle with an empty inbox, so this event must
			// leave neither an item nor a changed state on that agent.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:36.8180585Z"",""ET"":41,""Cause"":124,""CLD"":{""GCId"":""51198212-9e24-4567-ae55-3803209df5aa""},""CId"":{""CId"":""51198212-9e24-4567-ae55-3803209df5aa"",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""FSCId"":"""",""SS"":3}", 2);
			// Starts the first call. Its global call id is shared by every non-native event up to
			// the bridge event and again by the queue event near the end. The DId is extension
			// 200, and DIds lists 202, whose DeviceCallid is set to that call id, together with
			// 200 itself, so 200 and 202 are the two parties.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:44.3600585Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":8,""Id"":""202"",""CLID"":"""",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":3,""Id"":""200"",""CLID"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":"""",""SS"":3}", 2);
			// An ET 21 event and then an ET 10 event for the same call on 200. They are identical
			// apart from DS (1, then 3) and time. DIds repeats 200 under DT 4, 5, 15 and 9, and
			// some entries carry CLID text.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:45.923"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.202 L.202"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:46.103"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.202 L.202"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// The first event flagged IsNative. It uses a short numeric call id, which also fills
			// FSCId, instead of the global call id. Only the extensions and DevicePkey values in
			// DIds match the non-native events. Its stamp carries a local offset, while the
			// non-native stamps are in UTC or have no zone.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:46.3459254-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85613""},""CId"":{""CId"":""85613"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85613"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// Carries IgnoreEvent set to true, which no other event in this test does. Otherwise
			// it matches the two events on 200 before it, except that DS is 16.
			this.InjectConversationEvent(@"{""IgnoreEvent"":true,""T"":""2019-09-24T19:07:48.703"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.202 L.202"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// A native follow-up with the same numeric call id as the previous native event. It
			// now lists 200 under DT 9 and has no DT 6 entry with an empty Id.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:48.8909452-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""85613""},""CId"":{""CId"":""85613"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":9,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85613"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// A second leg under the same global call id but with a new CId. Here 202 is the DT 5
			// device with the new call id, while the DT 4 entry for 200 carries the first call id
			// in DeviceCallid. This links the two legs by id.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:50.143"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// The same event as the previous one with DS 3, following the same DS 1 then DS 3
			// order as the first leg.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:50.323"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// The native counterpart of the second leg, under another numeric id. The roles of 202
			// and 200 are swapped compared with the first native ET 4 event.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:50.4079582-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85222""},""CId"":{""CId"":""85222"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":3,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85222"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// A DS 16 event for the second leg. Unlike the earlier DS 16 event on the first leg,
			// it has no IgnoreEvent flag, so both forms are exercised.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:51.903"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// An ET 46 event naming the first call id as BridgeAId and the second as BridgeBId.
			// Its DIds list 200 with the first id and 202 with the second.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:51.923"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""BridgeBId"":""1c21a25b-34e6-473b-8a26-b9a1cdb14bf5"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// A native ET 6 event for the second numeric id, keyed to 202. It has the same shape
			// as the native ET 6 event that followed the first leg.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:52.2969731-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""85222""},""CId"":{""CId"":""85222"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":9,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""85222"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// Two ET 8 native events for the second numeric id. One has DId 202 and the other DId
			// 200, and each lists 202 under DT 10, so the same event arrives once per party.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:55.4219973-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""85222""},""CId"":{""CId"":""85222"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":10,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85222"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:55.4219973-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""85222""},""CId"":{""CId"":""85222"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":10,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85222"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// A new call with a fresh global call id whose DId is queue 521, with 202 as the DT 4
			// entry. Extension 202, already in the bridged call with 200, now calls the queue;
			// this is the consult that the test name describes.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:58.043"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426""},""CId"":{""CId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Robin Desk 202"",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// The same shape with DS 3. The DT 15 entry for 202 now carries the queue call id in
			// DeviceCallid.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:58.043"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426""},""CId"":{""CId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Robin Desk 202"",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:07:58.043"",""Cause"":77,""CLD"":{""GCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426""},""CId"":{""CId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Robin Desk 202"",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// Native events for a third numeric id, all naming 202 and 521. The ET 4 event lists
			// 521 first and adds a DT 6 entry with an empty Id, like the earlier native ET 4
			// events.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:58.4850595-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""85158""},""CId"":{""CId"":""85158"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:58.4850595-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""85158""},""CId"":{""CId"":""85158"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""FSCId"":""85158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:07:58.4850595-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85158""},""CId"":{""CId"":""85158"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":3,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// An ET 12 event on the queue call that lists 521 twice under DT 13. From here on,
			// FSCId equals the queue call's global id instead of being empty.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:08:00.9930595Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426""},""CId"":{""CId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""FSCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""SS"":3}", 2);
			// Two ET 3 events with Cause 18 for the queue call id, one keyed to 202 and one to
			// 521. The final asserts expect one inbox item per agent, so the queue call must not
			// leave an extra item on fsAgent2 after these events.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:08:01.4940595Z"",""ET"":3,""Cause"":18,""CLD"":{""GCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426""},""CId"":{""CId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""FSCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""SS"":3}", 2);
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:08:01.4940595Z"",""ET"":3,""Cause"":18,""CLD"":{""GCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426""},""CId"":{""CId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""FSCId"":""c0f60f3b-e641-4d99-958c-4defd2fe8426"",""SS"":3}", 2);
			// An ET 36 event on queue 521 keyed by the first call's global id. Its MI entry of
			// type CallDetail wraps that same id in an XML GlobalCallId element, which carries the
			// first call's id into the queue's events.
			this.InjectConversationEvent(@"{""T"":""2019-09-24T19:08:01.7790871Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf""},""CId"":{""CId"":""97a831be-fe2c-40d5-b23c-a20b367e2faf"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":3,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>97a831be-fe2c-40d5-b23c-a20b367e2faf</GlobalCallId>""}],""SS"":3}", 2);
			// Two native ET 1 events for the queue's numeric id on 202. The first has a DT 2 entry
			// with an empty Id, and the second has 202 filled in. Their stamps differ only in the
			// fractional seconds.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:08:01.7570847-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85158""},""CId"":{""CId"":""85158"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:08:01.758086-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85158""},""CId"":{""CId"":""85158"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":2,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// Two native ET 13 events for the second numeric id, one per party (202 and 200), each
			// listing 202 under DT 14. They are the last input before the checks.
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:08:01.9590881-04:00"",""ET"":13,""Cause"":131,""CLD"":{""GCId"":""85222""},""CId"":{""CId"":""85222"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":14,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85222"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			this.InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-24T15:08:01.9590881-04:00"",""ET"":13,""Cause"":131,""CLD"":{""GCId"":""85222""},""CId"":{""CId"":""85222"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":14,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85222"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
			// Extension 200 is expected to end in InternalOnCallWithAnotherAgent and extension 202
			// in TalkingInternal. The two sides of the same call therefore report different
			// states, and the consult to the queue must leave neither agent idle.
			Assert.AreEqual(AgentStates.InternalOnCallWithAnotherAgent, ((Agent)this.fsAgent1).GetOverridingState());
			// Exactly one item on each agent in the call. The events above carry several call ids
			// (two legs, their native numeric ids and the queue call), yet each agent involved
			// must end with a single item.
			Assert.AreEqual(1, ((Agent)this.fsAgent1).Inbox.Items.Count);
			Assert.AreEqual(AgentStates.TalkingInternal, ((Agent)this.fsAgent2).GetOverridingState());
			Assert.AreEqual(1, ((Agent)this.fsAgent2).Inbox.Items.Count);
			// fsAgent3 (extension 201) received only its login pair and the lone ET 41 event. It
			// must therefore still be idle with an empty inbox, as it was at the baseline.
			Assert.AreEqual(AgentStates.Idle, ((Agent)this.fsAgent3).GetOverridingState());
			Assert.AreEqual(0, ((Agent)this.fsAgent3).Inbox.Items.Count);
		}
	}
}
