/*
 * Replays a recorded sequence of JSON conversation events through InjectConversationEvent,
 * inherited from OffboardTesterBase, and checks the overriding state of three agents at each
 * stage. The first device's call gains a leg to a second device, the two legs are bridged, a call
 * to a third device is started and linked in, and then every leg ends. The events must stay in the
 * order shown, because each assertion reads the state left by everything injected before it. Three
 * call ids tie the events together: the first is the global id of the opening legs, the second
 * appears as a leg under that same global id, and the third starts its own global id until a
 * linking event joins it to the other two. After a closing event, CheckAgent compares each agent's
 * accumulated statistics with fixed expected values.
 */
using System;
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public partial class AgnTransferTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit skips this test because of the Ignore attribute, whose reason text is empty. To
        /// run it, remove the attribute; the seed events below must still come before any call
        /// event.
        /// </summary>
        [Test][Ignore("")]
        public void AgnAgentNonACDThreewayConferenceTest()
        {
            //Seed do not #
            InjectConversationEvent(@"{""T"":""2015-06-24T13:00:00"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""FSCId"":"""",""SS"":3}", 2);
            // This seed repeats the shape of the one above for the next device id, and the one
            // below does the same for a third id. All three seeds carry the same timestamp, and
            // that timestamp is rebuilt as time1 for the CheckAgent calls at the end. Every
            // InjectConversationEvent call in this test passes 2 as its second argument.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:00:00"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2001@10.47.32.159""},""FSCId"":"""",""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2015-06-24T13:00:00"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2002@10.47.32.159""},""FSCId"":"""",""SS"":3}", 2);

            // This is the first event under the first call id. Its PreTransferCallerNumber and
            // PreTransferCallerName are empty, and its DS value is 3; the two events that follow
            // repeat this payload with other DS values.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:57.912"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            //p17 -> p5
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:59.572"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":16,""Id"":"""",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""}],""DS"":5,""CD"":2,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

            // This repeats the first call's payload with DS 5 and takes the timestamp of the ET 6
            // event just above it, so both are stamped at the same instant.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:59.572"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            //announce
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:59.572"",""Cause"":77,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":""2000"",""PreTransferCallerName"":""2000 2000""}", 2);
            // The event above sets PreTransferCallerNumber and PreTransferCallerName; this one
            // clears them again and raises DS to 7, forty milliseconds later.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:59.612"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""""}],""DS"":7,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);
            // The second call id first appears here as CId, while CLD.GCId still holds the first
            // call id. The DeviceCallid values cross-reference the two legs: the leg on the first
            // device points at the second call id, and the leg on the second device points back at
            // the first.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:59.612"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""f6905003-ede2-484e-a684-e52b6644073b"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":5,""Id"":""2001"",""CLID"":""Outbound Call"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2001"",""CLID"":""Outbound Call"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);
            // This has the same leg layout as the ET 21 event above. The placeholder caller name
            // on the second device is replaced with a named one and DS becomes 3.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:04:59.632"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""f6905003-ede2-484e-a684-e52b6644073b"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":5,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // Once the second leg exists, the first agent is expected to be in ALL_CALLS_ON_HOLD
            // and the second agent in ON_CONSULT.
            Assert.AreEqual(AgentStates.ALL_CALLS_ON_HOLD, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.ON_CONSULT, fsAgent2.GetOverridingState());

            //complete
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:01.712"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2001""},""DIds"":[{""DT"":5,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":16,""Id"":""2000"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""}],""DS"":5,""CD"":2,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // An ET 6 event names the second device on the first call id, and then both call ids
            // report DS 5. Each one lists the other's id as DeviceCallid, so the two legs remain
            // linked through this step.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:01.712"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""f6905003-ede2-484e-a684-e52b6644073b"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":5,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:01.732"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // After that exchange the second agent drops back to Ready, while the first agent
            // stays in ALL_CALLS_ON_HOLD.
            Assert.AreEqual(AgentStates.Ready, fsAgent2.GetOverridingState());
            Assert.AreEqual(AgentStates.ALL_CALLS_ON_HOLD, fsAgent1.GetOverridingState());

            //add external leg
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:12.473"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""6cd3d10c-dbac-4a61-b6c8-09cd03e03339""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2000"",""CLID"":""Robin"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""BridgeBId"":""f6905003-ede2-484e-a684-e52b6644073b"",""PreTransferCallerNumber"":""2000"",""PreTransferCallerName"":""2000 2000""}", 2);

            // The event above is ET 47, which carries BridgeAId and BridgeBId set to the first and
            // second call ids. This event then opens the third call id, under its own GCId, toward
            // the third device.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:12.592"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},""CId"":{""CId"":""e77fd66c-c146-432d-ba80-40b6b82074a6"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""DT"":5,""Id"":""2002"",""CLID"":""Casey 2002"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2002"",""CLID"":""Casey 2002"",""DeviceCallid"":""""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // While the third call id is at DS 3, the third agent is expected to be in ON_CONSULT,
            // the same state the second agent held at the matching point.
            Assert.AreEqual(AgentStates.ON_CONSULT, fsAgent3.GetOverridingState());

            //link complete
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:12.843Z"",""ET"":2,""Cause"":34,""CLD"":{""GCId"":""f6905003-ede2-484e-a684-e52b6644073b""},""CId"":{""CId"":""f6905003-ede2-484e-a684-e52b6644073b"",""DId"":""2000""},""DIds"":[{""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""Id"":""2002"",""CLID"":"""",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""}],""FSCId"":""f6905003-ede2-484e-a684-e52b6644073b"",""SS"":3}", 2);
            // The ET 2 event above uses the second call id as GCId and FSCId, and its DIds list
            // has no DT fields and pairs each device with its call id. This ET 6 event follows for
            // the third device on the third call id.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:15.892"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},""CId"":{""CId"":""e77fd66c-c146-432d-ba80-40b6b82074a6"",""DId"":""2002""},""DIds"":[{""DT"":5,""Id"":""2002"",""CLID"":""Casey 2002"",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""DT"":16,""Id"":"""",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""}],""DS"":5,""CD"":2,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // This event brings the third call id to DS 5 with the same leg layout as its DS 3
            // event.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:15.892"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},""CId"":{""CId"":""e77fd66c-c146-432d-ba80-40b6b82074a6"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""DT"":5,""Id"":""2002"",""CLID"":""Casey 2002"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2002"",""CLID"":""Casey 2002"",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // After the link, only the first agent is expected to remain in ALL_CALLS_ON_HOLD; the
            // other two agents are back at Ready.
            Assert.AreEqual(AgentStates.ALL_CALLS_ON_HOLD, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.Ready, fsAgent2.GetOverridingState());
            Assert.AreEqual(AgentStates.Ready, fsAgent3.GetOverridingState());

            // Each call id now ends with an ET 10, Cause 81, DS 8 event whose DIds carries an
            // extra DT 2 entry naming that leg's own device. Each of these events is followed by
            // its own assertion, so every agent's state is read right after its own leg ends.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:32.253"",""ET"":10,""Cause"":81,""CLD"":{""GCId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},""CId"":{""CId"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""116c1f9e-5a7e-455a-9aad-8717cb3f6bcb""},{""DT"":5,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""""},{""DT"":2,""Id"":""2000""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // When its DS 8 event arrives, the first agent moves from ALL_CALLS_ON_HOLD to OnCall.
            Assert.AreEqual(AgentStates.OnCall, fsAgent1.GetOverridingState());

            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:37.813"",""ET"":10,""Cause"":81,""CLD"":{""GCId"":""f6905003-ede2-484e-a684-e52b6644073b""},""CId"":{""CId"":""f6905003-ede2-484e-a684-e52b6644073b"",""DId"":""2001""},""DIds"":[{""DT"":4,""Id"":""2001"",""CLID"":""Robin"",""DeviceCallid"":""f6905003-ede2-484e-a684-e52b6644073b""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex Moore"",""DeviceCallid"":""""},{""DT"":2,""Id"":""2001""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // The second call id ends here, roughly five seconds after the first, with the second
            // device as CId.DId.
            Assert.AreEqual(AgentStates.OnCall, fsAgent2.GetOverridingState());

            InjectConversationEvent(@"{""T"":""2015-06-24T13:05:37.853"",""ET"":10,""Cause"":81,""CLD"":{""GCId"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},""CId"":{""CId"":""e77fd66c-c146-432d-ba80-40b6b82074a6"",""DId"":""2002""},""DIds"":[{""DT"":4,""Id"":""2002"",""CLID"":""Casey 2002"",""DeviceCallid"":""e77fd66c-c146-432d-ba80-40b6b82074a6""},{""DT"":5,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""2000 2000"",""DeviceCallid"":""""},{""DT"":2,""Id"":""2002""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}", 2);

            // The third call id ends forty milliseconds after the second, and the third agent is
            // also expected to be in OnCall.
            Assert.AreEqual(AgentStates.OnCall, fsAgent3.GetOverridingState());

            // This closing event has no CLD or DIds and names only the switch address. It ends the
            // replay before the statistics are read, so the last hang-dalsalor are accounted for.
            InjectConversationEvent(@"{""T"":""2015-06-24T13:06:00.5986124Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}", 2);

            // The timestamps are built with Kind Unspecified, and ToLocalTime treats such values
            // as UTC. The expected times therefore shift with the machine's time zone rather than
            // staying fixed. time2 drops the milliseconds from the instant of the first ET 6
            // event.
            DateTime time1 = new DateTime(2015, 6, 24, 13, 0, 0).ToLocalTime();
            DateTime time2 = new DateTime(2015, 6, 24, 13, 4, 59).ToLocalTime();
            // The 33, 36 and 22 expected here and below match whole-second gaps in the replay. For
            // the first agent, the gap runs from the first ET 6 event at 13:04:59.572 to its DS 8
            // event at 13:05:32.253, which is 32.68 s and rounds to 33. The same figure appears
            // twice in the first agent's expectations.
            CheckAgent(fsAgent1, null, 0, 0, 0, 33, 0, 0, 0, 0, time1, time2, 0, 0, 0, 0, 0, 0, 0, 0, 33, 1, 1, 0, 0);
            // The second agent's 36 matches the gap from 13:05:01.712 to 13:05:37.813, which is
            // 36.10 s.
            CheckAgent(fsAgent2, null, 0, 0, 0, 36, 0, 0, 0, 0, time1, time2, 0, 36, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0);
            // The third agent's 22 matches the gap from 13:05:15.892 to 13:05:37.853, which is
            // 21.96 s. This is the same pattern as the two agents above, each measured from its
            // own ET 6 event to its DS 8 event.
            CheckAgent(fsAgent3, null, 0, 0, 0, 22, 0, 0, 0, 0, time1, time2, 0, 22, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0);
            
        }
    }
}
