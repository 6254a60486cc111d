/*
 * Replays a recorded sequence of JSON conversation events for one node and checks how an agent's
 * overriding state and inbox react. The test first registers the node and the agent, then injects
 * events that name the agent's device 2444 and several other devices. It asserts twice while the
 * events are still arriving. Because each assertion reads state built up by every earlier
 * injection, the events must stay in this order.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Checks state at two points: before call 33682842 appears, and after its first three
        /// events.
        /// </summary>
        [Test]
        public void InternalNonMiccbDevicePutsAgentOnHold()
        {
            // The node number 2 passed here matches the second argument of every
            // InjectConversationEvent call below, so the events are processed for this node.
            UseNodeAs(2, "10.47.48.41", "", 0, 0);

            // Binds fsAgent1 to "92004" and "2444". Device 2444 is the one named in the DId and
            // DIds fields of the later events, which ties those events to this agent.
            UseAgentAs(fsAgent1, "92004", "2444");

            // Each of these four events names a single device (2000, 2444, 8008, 8007) with its
            // own DevicePkey and carries UD "MonitorSet". Only 2444 is the agent's device.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:31.8141053-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""2000"",""DPkey"":""307eaa7d-d52f-48f9-adc2-54da3a7cd6ff""},""DIds"":[{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""307eaa7d-d52f-48f9-adc2-54da3a7cd6ff"",""Dialable"":""2000""}],""UD"":""MonitorSet"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:31.8141053-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":15,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""}],""UD"":""MonitorSet"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:31.8141053-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""8008"",""DPkey"":""cf0304bc-4f9d-40f4-8fdf-d657b24710b0""},""DIds"":[{""DT"":15,""Id"":""8008"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""cf0304bc-4f9d-40f4-8fdf-d657b24710b0"",""Dialable"":""8008""}],""UD"":""MonitorSet"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:31.8151043-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""8007"",""DPkey"":""bbec63ca-3dc9-4833-beda-200982f7177c""},""DIds"":[{""DT"":15,""Id"":""8007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bbec63ca-3dc9-4833-beda-200982f7177c"",""Dialable"":""8007""}],""UD"":""MonitorSet"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);

            // These three events carry only a CId block for one device each and have no DIds list.
            // Device 2000 gets no event in this group.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:34.0461886-04:00"",""ET"":53,""Cause"":131,""CId"":{""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:34.0471893-04:00"",""ET"":54,""Cause"":131,""CId"":{""DId"":""8008"",""DPkey"":""cf0304bc-4f9d-40f4-8fdf-d657b24710b0""},""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:13:34.1521869-04:00"",""ET"":54,""Cause"":131,""CId"":{""DId"":""8007"",""DPkey"":""bbec63ca-3dc9-4833-beda-200982f7177c""},""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);

            // These two events have no IsNative flag, use UTC timestamps and give the device as a
            // SIP URI of 2444, so they arrive in a different shape from the events above.
            InjectConversationEvent(@"{""T"":""2024-08-30T20:13:44.3411869Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2444@10.47.48.41"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""FSCId"":"""",""SS"":3}", 2);
            // This event also carries a GRP list of two identifiers, alongside a DIds entry for
            // 2444 with DT 3.
            InjectConversationEvent(@"{""T"":""2024-08-30T20:13:44.3411869Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2444@10.47.48.41"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":3,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""sip:2444@10.47.48.41""}],""FSCId"":"""",""SS"":3,""GRP"":[""5e0e0a1c-1690-47eb-bbca-2f5bfaeb44a1"",""a974f7d5-e3d6-4348-a0dd-f0b12776dbaa""]}", 2);

            // At this point every injected event has an empty CId and GCId. The agent is expected
            // to be Ringing while its inbox is still empty.
            Assert.AreEqual(AgentStates.Ringing, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.Count);

            // Call 33682842 starts here. The DIds list names 2444 twice with different DT values,
            // plus 3009 and an entry with an empty Id. Device 3009 has no DevicePkey, unlike the
            // devices introduced at the start.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:15:01.607079-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33682842""},""CId"":{""CId"":""33682842"",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":5,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""},{""DT"":3,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""},{""DT"":4,""Id"":""3009"",""CLID"":"""",""DeviceCallid"":"""",""Dialable"":""3009""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":"""",""Dialable"":""""}],""FSCId"":""33682842"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            // Same call, with 2444 listed under DT 9 and DT 5 and 3009 under DT 4.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:15:05.8003069-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33682842""},""CId"":{""CId"":""33682842"",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":9,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""},{""DT"":5,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""},{""DT"":4,""Id"":""3009"",""CLID"":"""",""DeviceCallid"":"""",""Dialable"":""3009""}],""FSCId"":""33682842"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            // The only DIds entry in this event is 3009, with DT 10.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:15:10.2388725-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""33682842""},""CId"":{""CId"":""33682842"",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":10,""Id"":""3009"",""CLID"":"""",""DeviceCallid"":"""",""Dialable"":""3009""}],""FSCId"":""33682842"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            // After the three call events the agent must be Talking, and exactly one inbox item
            // must exist for the call.
            Assert.AreEqual(AgentStates.Talking, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.Count);
            // Matches an exact substring of ClientInfo. Changing the tag name, the order 3009 then
            // 2444, the ';' separator or the trailing '|' makes this assertion fail.
            Assert.IsTrue(((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.ElementAt(0).ClientInfo.Contains("<HoldInitiatorHeldDevice>3009;2444|</HoldInitiatorHeldDevice>"));

            // No assertion follows the remaining events, so the test only needs them to be
            // processed without throwing.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:15:26.3421984-04:00"",""ET"":13,""Cause"":131,""CLD"":{""GCId"":""33682842""},""CId"":{""CId"":""33682842"",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":14,""Id"":""3009"",""CLID"":"""",""DeviceCallid"":"""",""Dialable"":""3009""}],""FSCId"":""33682842"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            // This event and the next share ET 1 and Cause 81, but their DT 2 entry differs: 3009
            // here and 2444 next.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:15:27.7353042-04:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33682842""},""CId"":{""CId"":""33682842"",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":5,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""},{""DT"":2,""Id"":""3009"",""CLID"":"""",""DeviceCallid"":"""",""Dialable"":""3009""}],""FSCId"":""33682842"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2024-08-30T16:15:27.8393079-04:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33682842""},""CId"":{""CId"":""33682842"",""DId"":""2444"",""DPkey"":""97da49c9-7a9d-419b-aac3-7403502a5390""},""DIds"":[{""DT"":5,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""},{""DT"":2,""Id"":""2444"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""97da49c9-7a9d-419b-aac3-7403502a5390"",""Dialable"":""2444""}],""FSCId"":""33682842"",""OIP"":""10.47.48.41"",""MT"":3,""SS"":3}", 2);
        }
    }
}
