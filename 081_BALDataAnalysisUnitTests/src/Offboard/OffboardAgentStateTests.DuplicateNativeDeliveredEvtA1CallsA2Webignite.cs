/*
 * Replays a recorded sequence of JSON conversation events in which agent 4903 calls agent 4904,
 * using helpers from OffboardTesterBase, and checks the resulting agent state. This part of the
 * partial OffboardAgentStateTests class sets up one node and two agents, then injects the events
 * in order. It asserts each agent's overriding state, login flag and inbox size twice: once after
 * a per-agent warm-up block and once after the call traffic. The call traffic includes two
 * identical native events, and the later assertions expect one inbox item per agent.
 */
using BAL.DataAnalysis.UnitTests;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this method as one test case; the test shares the fixture's fsAgent1 and
        /// fsAgent2 with the other partial parts of the class.
        /// </summary>
        [Test]
        public void DuplicateNativeDeliveredEvtA1CallsA2Webgnite()
        {
            // The first argument, 2, is the same value passed as the second argument to every
            // InjectConversationEvent call below, so all events target this node. The SIP device
            // ids in the events use the host given here.
            UseNodeAs(2, "10.47.32.159", "", 0, 0);
            // Each agent is bound to an extension that the event payloads use in their Id and DId
            // fields, 4903 for fsAgent1 and 4904 for fsAgent2.
            UseAgentAs(fsAgent1, "4903", "4903");
            UseAgentAs(fsAgent2, "4904", "4904");

            // This event and the next one share a timestamp and device key and prepare agent 4903
            // before any call exists. Their CId and GCId fields are empty.
            InjectConversationEvent(@"{""T"":""2019-05-30T19:42:19.1448182Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4903@10.47.32.159"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""FSCId"":"""",""SS"":3}" , 2);
            InjectConversationEvent(@"{""T"":""2019-05-30T19:42:19.1448182Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4903@10.47.32.159"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":3,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""}],""FSCId"":"""",""SS"":3,""GRP"":[""1f25362e-3147-411c-9253-b241dbc4e478""]}", 2);
			// This is the same two-event warm-up as for 4903, repeated for 4904 with its own
			// device key and GRP id about two seconds later.
			InjectConversationEvent(@"{""T"":""2019-05-30T19:42:21.2028182Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4904@10.47.32.159"",""DPkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},""FSCId"":"""",""SS"":3}" , 2);
			InjectConversationEvent(@"{""T"":""2019-05-30T19:42:21.2028182Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4904@10.47.32.159"",""DPkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},""DIds"":[{""DT"":3,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""}],""FSCId"":"""",""SS"":3,""GRP"":[""e7c1fa89-b3fd-40ad-8166-b62d6d4c3a8e""]}" , 2);

			// This checkpoint confirms the warm-up alone leaves agent 1 idle, logged in, and with
			// no inbox items, so later changes come from the call events.
			Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
			Assert.IsTrue(fsAgent1.LoggedIn);
			Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

			// Agent 2 must reach the same baseline as agent 1 before the call traffic begins.
			Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());
			Assert.IsTrue(fsAgent2.LoggedIn);
			Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

			// This is the first event carrying the shared call id in GCId and CId. Its DIds list
			// names both 4904 and 4903, linking the two agents to one conversation.
			InjectConversationEvent(@"{""T"":""2019-05-30T19:42:26.9718182Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360""},""CId"":{""CId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DId"":""sip:4903@10.47.32.159"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":8,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":3,""Id"":""4903"",""CLID"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""}],""FSCId"":"""",""SS"":3}", 2);
            // This event has the same call id with DS 1 and carries no timezone offset in its T
            // value, unlike the native events that follow.
            InjectConversationEvent(@"{""T"":""2019-05-30T19:42:27.126"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360""},""CId"":{""CId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":4,""Id"":""4903"",""CLID"":""F.4904 L.4904"",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":5,""Id"":""4903"",""CLID"":""Outbound Call"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":15,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":9,""Id"":""4903"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}" , 2);
            // This is a native event with short call id 2475, stamped -04:00; 15:42:27-04:00 is
            // the same instant as 19:42:27Z, so it falls between the neighbouring UTC events.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-05-30T15:42:27.2838819-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""2475""},""CId"":{""CId"":""2475"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":5,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":3,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":4,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""}],""FSCId"":""2475"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}" , 2);
            // This is an exact copy of the previous native event, which is the duplicate the test
            // name refers to. The assertion on fsAgent1's inbox count below expects 1, so the copy
            // must not add a second item.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-05-30T15:42:27.2838819-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""2475""},""CId"":{""CId"":""2475"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":5,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":3,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":4,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""}],""FSCId"":""2475"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // These two events continue the same call id with DS 3 and then DS 16, while the DIds
            // still list only device 4903.
            InjectConversationEvent(@"{""T"":""2019-05-30T19:42:27.685"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360""},""CId"":{""CId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":4,""Id"":""4903"",""CLID"":""F.4904 L.4904"",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":5,""Id"":""4903"",""CLID"":""QaBench"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":15,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":9,""Id"":""4903"",""CLID"":""QaBench"",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}" , 2);
            InjectConversationEvent(@"{""T"":""2019-05-30T19:42:28.405"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360""},""CId"":{""CId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":4,""Id"":""4903"",""CLID"":""F.4904 L.4904"",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":5,""Id"":""4903"",""CLID"":""QaBench"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":15,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":9,""Id"":""4903"",""CLID"":""QaBench"",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}" , 2);
			// This is a native event for 2475 whose FSCId matches the earlier native pair. Its
			// DIds order differs from those events and uses DT 9 first.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-05-30T15:42:28.4140986-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""2475""},""CId"":{""CId"":""2475"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":9,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":5,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":4,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""}],""FSCId"":""2475"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // This event keeps the first call's GCId but has a new CId, and its DT 5 and DT 9
            // entries now name 4904. The new leg is therefore tied to the original call through
            // GCId and DeviceCallid.
            InjectConversationEvent(@"{""T"":""2019-05-30T19:42:30.065"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360""},""CId"":{""CId"":""2ba162d4-ade6-4976-b9ef-e17ac10b04e2"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":4,""Id"":""4903"",""CLID"":""F.4903 L.4903"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":5,""Id"":""4904"",""CLID"":""Outbound Call"",""DeviceCallid"":""2ba162d4-ade6-4976-b9ef-e17ac10b04e2"",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":15,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":9,""Id"":""4904"",""CLID"":""Outbound Call"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}" , 2);
			// The new leg continues with DS 3, the same step the first leg took after its DS 1
			// event.
			InjectConversationEvent(@"{""T"":""2019-05-30T19:42:30.345"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""ec6485b7-5c3b-42f0-b86d-c5769692b360""},""CId"":{""CId"":""2ba162d4-ade6-4976-b9ef-e17ac10b04e2"",""DId"":""4903"",""DPkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},""DIds"":[{""DT"":4,""Id"":""4903"",""CLID"":""F.4903 L.4903"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""},{""DT"":5,""Id"":""4904"",""CLID"":""QaBench4904"",""DeviceCallid"":""2ba162d4-ade6-4976-b9ef-e17ac10b04e2"",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":15,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":9,""Id"":""4904"",""CLID"":""QaBench4904"",""DeviceCallid"":""ec6485b7-5c3b-42f0-b86d-c5769692b360"",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}", 2);
			// This is a native event with id 2476 from 4904's side, and it is the last event
			// before the final assertions. Its DIds list 4903 with DT 4.
			InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-05-30T15:42:30.2962352-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""2476""},""CId"":{""CId"":""2476"",""DId"":""4904"",""DPkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},""DIds"":[{""DT"":5,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":3,""Id"":""4904"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f2daa8c9-5df2-4a65-b09d-06cb1efaa627""},{""DT"":4,""Id"":""4903"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a""}],""FSCId"":""2476"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

			// After the full sequence agent 1 is expected in Outbound and still logged in.
			Assert.AreEqual(AgentStates.Outbound, fsAgent1.GetOverridingState());
			Assert.IsTrue(fsAgent1.LoggedIn);
			// The count must be exactly one item. The two identical native 2475 events and the
			// several events on the shared call id must not produce extra inbox items.
			Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

			// Agent 2 is expected to be RingingNonACD, reflecting the second leg and the 2476
			// native event aimed at 4904.
			Assert.AreEqual(AgentStates.RingingNonACD, fsAgent2.GetOverridingState());
			Assert.IsTrue(fsAgent2.LoggedIn);
			// Each agent is expected to hold exactly one inbox item, even though both agents
			// appear in events of both legs.
			Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
		}
	}
}
