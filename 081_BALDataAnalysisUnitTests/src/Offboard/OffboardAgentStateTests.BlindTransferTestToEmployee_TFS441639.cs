/*
 * Drives two offboard agents through a scripted series of conversation events and checks the agent
 * and inbox states that the analysis code reaches along the way. Two agents are bound to
 * extensions 4005 and 4007, and each event is fed in as a JSON string through
 * InjectConversationEvent. Assertions then read fsAgent1 and fsAgent2 after selected steps. The
 * events build on each other, since later ones refer to call ids that earlier ones introduced, so
 * their order is part of what is tested.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using jaltaRen.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        #region States

        [Test]
        public void BlindTransferTestToEmployee_TFS441639()
        {
            // Binds fsAgent1 to extension 4005. The field is passed by ref so the helper can
            // assign it, and the events below identify this agent by 4005 in their DId and Id
            // fields.
            SetCurrentAgentAs(ref fsAgent1, "4005", "4005", "Tom_4005", "Walker");
            // The second agent uses extension 4007, the device that the 27487 call events below
            // refer to.
            SetCurrentAgentAs(ref fsAgent2, "4007", "4007", "Ann_4007", "Parker");

            // Both durations are the same string and are passed unchanged to every AssertInboxItem
            // call below, so changing one changes what all four inbox checks expect.
            string agent1duration = "4000";
            string agent2duration = "4000";

            #region Conversation Events

            // The first five events carry an empty CId, so none of them is tied to a call. The
            // first names only the host in DId, and then each agent's device gets an ET 22 and ET
            // 28 pair, 4007 before 4005.
            string json = @"{""T"":""2018-04-05T17:36:57.294875Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}";
            // Every injection in this test passes 2 as the second argument.
            InjectConversationEvent(json, 2);

            json = @"{""T"":""2018-04-05T17:37:07.3808745Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(json, 2);

            // This ET 28 event lists device 4007 in DIds and carries a GRP array of three ids. The
            // 4005 pair below repeats the same GRP list.
            json = @"{""T"":""2018-04-05T17:37:07.3808745Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":3,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":"""",""SS"":3,""GRP"":[""b70efa5d-9706-477c-a776-61d4b4d07b94"",""c0198bcb-c090-41b7-b438-a745623a1778"",""17194b98-ffb8-4fb2-aa31-ba7a1971f749""]}";
            InjectConversationEvent(json, 2);

            json = @"{""T"":""2018-04-05T17:37:10.1408745Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(json, 2);

            json = @"{""T"":""2018-04-05T17:37:10.1408745Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":3,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":"""",""SS"":3,""GRP"":[""b70efa5d-9706-477c-a776-61d4b4d07b94"",""c0198bcb-c090-41b7-b438-a745623a1778"",""17194b98-ffb8-4fb2-aa31-ba7a1971f749""]}";
            InjectConversationEvent(json, 2);

            #endregion

            // Checked after the setup events and before any event with a call id. Both agents must
            // therefore reach this overriding state from the device and group events alone.
            Assert.AreEqual(AgentStates.Press1RingingCallWaiting, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.Press1RingingCallWaiting, fsAgent2.GetOverridingState());


            #region Conversation Events

            // Call 27486 starts on device 4005. Each inbox assertion reads Items[0] right after
            // its event, so it sees the state that this one event produced.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:18.4482903-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27486""},""CId"":{""CId"":""27486"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":3,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":4,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Ringing, fsAgent1.Name, fsAgent1.Employee.LineUri, agent1duration, agent2duration, Guid.Empty, 0, false, "", "27486");

            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:18.8522993-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""27486""},""CId"":{""CId"":""27486"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":9,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":4,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);
            // Same call id and the next event, so Items[0] must still carry 27486 and now be in
            // WAITING instead of Ringing.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.WAITING, fsAgent1.Name, fsAgent1.Employee.LineUri, agent1duration, agent2duration, Guid.Empty, 0, false, "", "27486");

            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:21.1073432-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""27486""},""CId"":{""CId"":""27486"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":10,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);
            // This event lists only device 4000 in DIds and not the agent's own device, yet the
            // agent's item is expected to move to ACTIVE.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.ACTIVE, fsAgent1.Name, fsAgent1.Employee.LineUri, agent1duration, agent2duration, Guid.Empty, 0, false, "", "27486");

            // A second call, 27487, starts on device 4007 the same way 27486 did, and is checked
            // on fsAgent2's inbox.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:23.3383878-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27487""},""CId"":{""CId"":""27487"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":3,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":4,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27487"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Ringing, fsAgent2.Name, fsAgent2.Employee.LineUri, agent1duration, agent2duration, Guid.Empty, 0, false, "", "27487");

            // Two ET 15 events follow, one for each original call. CLD.PId names 27487 here and
            // 27486 next, while both events list 27488 in CIds for devices 4005 and 4007. Both
            // original calls thus point at the single call id 27488 that the remaining events use.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:26.2884418-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""27487"",""SId"":""0""},""CId"":{""CId"":""27487"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""CIds"":[{""CId"":""27488"",""DId"":""4005""},{""CId"":""27488"",""DId"":""4007""}],""DIds"":[{""DT"":16,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27487"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            // Its DIds matches the previous event and names device 4007, even though its CId is on
            // device 4005.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:26.2894452-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""27486"",""SId"":""0""},""CId"":{""CId"":""27486"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""CIds"":[{""CId"":""27488"",""DId"":""4005""},{""CId"":""27488"",""DId"":""4007""}],""DIds"":[{""DT"":16,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            // No assertions follow from here on. The remaining events on 27488 are only injected,
            // so the test still passes as long as processing them throws nothing.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:56.2610353-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""27488""},""CId"":{""CId"":""27488"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":10,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27488"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            // The ET 1 event for device 4007 on 27488 lists 4007 under both DT 5 and DT 2.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:37:56.3620374-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27488""},""CId"":{""CId"":""27488"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":2,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27488"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            // ET 13 on device 4005 lists only device 4000 in DIds, like the ET 8 event above.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:38:06.6782421-04:00"",""ET"":13,""Cause"":105,""CLD"":{""GCId"":""27488""},""CId"":{""CId"":""27488"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":14,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27488"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            // This event and the next share the same timestamp and call. They differ only in the
            // Id of the DT 2 entry, 4000 here and 4005 in the second, so two near-identical events
            // for the same device are processed back to back.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:38:06.9822462-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27488""},""CId"":{""CId"":""27488"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":2,""Id"":""4000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""27488"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            // Last step of the sequence. Any state check on the final outcome would go after this
            // injection.
            json = @"{""IsNative"":true,""T"":""2018-04-05T13:38:06.9822462-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27488""},""CId"":{""CId"":""27488"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":2,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""27488"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(json, 2);

            #endregion
        }
        #endregion
    }
}
