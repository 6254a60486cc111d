/*
 * An NUnit test that replays a recorded series of JSON conversation events for three agents and
 * checks, at several checkpoints, each agent's overriding state and the items in its inbox. Every
 * event goes through InjectConversationEvent one at a time. Each assertion checks the state built
 * up by all earlier injections, so moving, dropping or duplicating an event changes what later
 * checkpoints must expect. Two kinds of events are mixed: ones without IsNative, keyed by GUID
 * call ids, and ones with IsNative set to true, keyed by the numeric ids 27733 to 27736. The test
 * ends by requiring all three inboxes to be empty and IsAllCallsFinished to return true.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
	public partial class OffboardAgentStateTests : OffboardTesterBase { 
        #region bugs

        /// <summary>
        /// Registers the method as an NUnit test. It has no setup or teardown of its own. The agent
        /// fields, InjectConversationEvent, Helper and IsAllCallsFinished come from the fixture or
        /// its base OffboardTesterBase. Each call to Helper.AssertInboxItem passes the item, its
        /// expected state, two name/URI pairs, Guid.Empty, 0, false, an empty string and the
        /// expected call id. Only the state, the two pairs and the call id change from one check to
        /// the next.
        /// </summary>
        [Test]
        public void BlindTranferToEmployee_TFS441667()
        {
            // Binds fsAgent1 to extension 4007. The same extension strings appear later as DIds Id
            // values and inside the sip URI of DId. Every later assertion assumes that fsAgent1,
            // fsAgent2 and fsAgent3 stand for 4007, 4005 and 3012, so changing an extension here
            // breaks every expected call id and name pairing below.
            SetCurrentAgentAs(ref fsAgent1, "4007", "4007", "Alex_4007", "Morgan");
            // fsAgent2 is bound to 4005. In the inbox assertions this agent first appears as the
            // party reached from 4007 on call 4eff71db…, and later as the other party to 3012.
            SetCurrentAgentAs(ref fsAgent2, "4005", "4005", "Chris_4005", "Taylor");
            // fsAgent3 is bound to 3012. Its inbox stays unchecked until the events for the
            // numeric id 27735 have been injected.
            SetCurrentAgentAs(ref fsAgent3, "3012", "3012", "Jamie", "Parker");

            //Device: 10.47.26.162:64080 Dn: 8160 State: Ringing Direction: Inbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:16:36.9668203Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}");

            //Device: 10.47.26.162:64080 Dn: 8160 Callid: a55634cf ANI: 14167974375 DNIS: Err 
            //Device: 10.47.26.162:64080 Callid: a55634cf State: Ringing to Device: 10.47.32.159 EnterpriseDN: 4007 State: Ringing Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:16:54.6238706Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""FSCId"":"""",""SS"":3}");
            // Has the same timestamp and DPkey as the event just above it. This second event adds
            // a DIds entry for the device itself (DT 3, Id 4007) and a GRP list of three GUIDs.
            // CId and GCId are still empty in every event so far, so no call id exists yet for any
            // inbox item to carry.
            InjectConversationEvent(@"{""T"":""2018-04-09T15:16:54.6238706Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":3,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":"""",""SS"":3,""GRP"":[""b70efa5d-9706-477c-a776-61d4b4d07b94"",""c0198bcb-c090-41b7-b438-a745623a1778"",""17194b98-ffb8-4fb2-aa31-ba7a1971f749""]}");

            //Device: 10.47.26.151:64080 Dn: 3012 State: Ringing Direction: Inbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:16:56.8910704Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3012@10.47.32.159"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""FSCId"":"""",""SS"":3}");
            // The pair for 3012 differs only in GRP. It holds two GUIDs, and both also appear in
            // the three-entry list sent for 4007.
            InjectConversationEvent(@"{""T"":""2018-04-09T15:16:56.8910704Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3012@10.47.32.159"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":3,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":"""",""SS"":3,""GRP"":[""17194b98-ffb8-4fb2-aa31-ba7a1971f749"",""b70efa5d-9706-477c-a776-61d4b4d07b94""]}");
           
                        
            //Device: 10.47.26.155:64080 Dn: 4005 State: Ringing Direction: Inbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:02.4110704Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""FSCId"":"""",""SS"":3}");
 // The pair for 4005 repeats the same three GRP GUIDs as 4007. The state checks below run only
 // after all three extensions have received their pair.
 InjectConversationEvent(@"{""T"":""2018-04-09T15:17:02.4110704Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":3,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":"""",""SS"":3,""GRP"":[""b70efa5d-9706-477c-a776-61d4b4d07b94"",""c0198bcb-c090-41b7-b438-a745623a1778"",""17194b98-ffb8-4fb2-aa31-ba7a1971f749""]}");


            // This is the first checkpoint. No event so far has carried a call id, yet each agent
            // must already report Reserved. The same three checks come back near the end, after
            // every call has been torn down, so Reserved is expected both before and after the
            // calls.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent1).GetOverridingState());
            // The check for fsAgent2 (4005) depends only on the pair of events for 4005 injected
            // above.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent2).GetOverridingState());
            // The check for fsAgent3 (3012) also depends only on its own pair of events, since
            // 3012 takes no part in a call until the events for 27735.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent3).GetOverridingState());
            //Device: 10.47.26.162:64080 Dn: 4007 Event: Conferenced ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Dialing Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:07.4290704Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":8,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":3,""Id"":""4007"",""CLID"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":"""",""SS"":3}");


            //Device: 10.47.26.162:64080 Dn: 4007 Callid: e8ce4fec ANI: 4007 DNIS: Err Event: TargetDialing ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Ringing to Device: 10.47.32.159 EnterpriseDN: 4005 State: Ringing Direction: Outbound 
             InjectConversationEvent(@"{""T"":""2018-04-09T15:17:07.652"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Chris Taylor"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4007"",""CLID"":""Outbound Call"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");
             // Repeats the previous call event for e8ce4fec… with DS changed from 1 to 3. On the
             // DT 5 and DT 9 entries, CLID changes from the "Outbound Call" placeholder to a
             // caller name. The inbox check below depends on both events having been applied in
             // this order.
             InjectConversationEvent(@"{""T"":""2018-04-09T15:17:07.752"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Chris Taylor"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            // fsAgent1 must now hold one item in ActiveLocalLeft under call id e8ce4fec…. The
            // first name/URI pair is still empty, because no event has yet named a second
            // extension with a call id. Both slots of the second pair hold fsAgent1's line URI
            // rather than its name, and later checks replace that with the name.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[0], InboxItemState.ActiveLocalLeft, "", "", ((Agent)fsAgent1).Employee.LineUri, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "e8ce4fec-8e07-4f0f-b654-76ca561f5e95");

            //Device: 10.47.32.159 Event: Diverted ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Dialing Direction: Outbound 
            //Device: 10.47.32.159 Event: Delivered ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Ringing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:07.8042245-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27733""},""CId"":{""CId"":""27733"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":3,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":4,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""27733"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.26.162:64080 Event: Exitted ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:08.492"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Chris Taylor"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            //Device: 10.47.32.159 Event: Established ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:08.6142355-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""27733""},""CId"":{""CId"":""27733"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":9,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":4,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""27733"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.26.193:64080 Dn: 4005 Event: Conferenced ConnID: 4eff71db-3f11-4bf7-baf3-ff365960e6d1 State: Dialing Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:08.952"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Alex Morgan"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4005"",""CLID"":""Outbound Call"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4005"",""CLID"":""Outbound Call"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            // The event just injected has CId 4eff71db… but keeps CLD GCId e8ce4fec…. The expected
            // call id of fsAgent1's item switches to 4eff71db…, so the item follows CId rather
            // than GCId. The first pair now names fsAgent2, taken from the DT 5 entry for 4005.
            // The second pair now carries fsAgent1's name instead of its URI.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[0], InboxItemState.ActiveLocalLeft, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "4eff71db-3f11-4bf7-baf3-ff365960e6d1");
            //Device: 10.47.32.155 Event: Delivered ConnID: 4eff71db-3f11-4bf7-baf3-ff365960e6d1 State: Ringing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:09.1192418-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27734""},""CId"":{""CId"":""27734"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":3,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27734"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // fsAgent2 gains its first item, in OnHoldLocal. Its call id is 4eff71db…, the CId of
            // the earlier event without IsNative, not 27734 from the native event just injected.
            // The first pair names fsAgent2 itself and the second names fsAgent1, the same pairing
            // as fsAgent1's item.
            Helper.AssertInboxItem(((Agent)fsAgent2).Inbox.Items[0], InboxItemState.OnHoldLocal, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "4eff71db-3f11-4bf7-baf3-ff365960e6d1");
            // Checks that fsAgent1's item is exactly as it was before the native event for 27734,
            // which shows that event changed only fsAgent2's side.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[0], InboxItemState.ActiveLocalLeft, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "4eff71db-3f11-4bf7-baf3-ff365960e6d1");
            //Device: 10.47.26.193:64080 Dn: 4005 Event: Entered ConnID: 4eff71db-3f11-4bf7-baf3-ff365960e6d1 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:09.632"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Alex Morgan"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            //Device: 10.47.32.159 Event: Established ConnID: 4eff71db-3f11-4bf7-baf3-ff365960e6d1 State: Established Direction: Outbound 
            //Device: 10.47.32.155 Event: Established ConnID: 4eff71db-3f11-4bf7-baf3-ff365960e6d1 State: Established Direction: Outbound 
            //Device: 10.47.26.193:64080 Dn: 4005 Event: Bridged ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Hold Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:09.652"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""BridgeBId"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            // The event just injected carries BridgeAId e8ce4fec… and BridgeBId 4eff71db….
            // fsAgent2's item moves to ActiveBridgedLeft, and its call id switches from 4eff71db…
            // to e8ce4fec…. The two agents now show different legs of the bridge: fsAgent2 shows
            // the A leg and fsAgent1 the B leg.
            Helper.AssertInboxItem(((Agent)fsAgent2).Inbox.Items[0], InboxItemState.ActiveBridgedLeft, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "e8ce4fec-8e07-4f0f-b654-76ca561f5e95");
            // fsAgent1 keeps ActiveLocalLeft and 4eff71db… through the bridge event, so that event
            // changed only fsAgent2's item.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[0], InboxItemState.ActiveLocalLeft, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "4eff71db-3f11-4bf7-baf3-ff365960e6d1");


            // Native timestamps carry a -04:00 offset, while the others are in UTC. Here
            // 11:17:09.7367699-04:00 is 15:17:09.7367699 UTC, which falls after the bridge event
            // at 15:17:09.652 and before the next one at 15:17:14.052. The order of injection
            // therefore matches time order. No assertion follows directly, so this event's effect
            // is checked only together with the next one.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:09.7367699-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""27734""},""CId"":{""CId"":""27734"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":9,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27734"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.32.155 Event: Exitted ConnID: 4eff71db-3f11-4bf7-baf3-ff365960e6d1 State: Established Direction: Outbound 
            //Device: 10.47.26.162:64080 Dn: 4007 Event: Exitted ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Dialing Direction: Outbound 
            //Device: 10.47.32.159 Event: Exitted ConnID: 27733 State: Dialing Direction: Outbound 
            //Device: 10.47.32.155 Event: Exitted ConnID: 27734 State: Dialing Direction: Outbound 
            
            //Device: 10.47.32.159 Event: Established ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:14.052"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4007"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":6,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");
            
            // The event just injected has DS 6. In it, the DeviceCallid values are crossed: the DT
            // 4 entry for 4007 carries 4eff71db…, and the DT 5 entry for 4005 carries e8ce4fec….
            // fsAgent2's item moves from ActiveBridgedLeft to Monitored and keeps call id
            // e8ce4fec….
            Helper.AssertInboxItem(((Agent)fsAgent2).Inbox.Items[0], InboxItemState.Monitored, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "e8ce4fec-8e07-4f0f-b654-76ca561f5e95");
            // fsAgent1's item moves from ActiveLocalLeft to ActiveBridgedRight and keeps call id
            // 4eff71db…. After this step neither agent's call id changes until the events for
            // 27735 and 27736.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[0], InboxItemState.ActiveBridgedRight, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "4eff71db-3f11-4bf7-baf3-ff365960e6d1");

            // This is a native event for 27733 on 4007 with a single DT 10 entry and Cause 105. No
            // check follows directly. The later checkpoint still finds fsAgent1's item 0
            // unchanged, so this event must not remove or alter it.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:14.1908283-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""27733""},""CId"":{""CId"":""27733"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":10,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27733"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            
            //Device: 10.47.32.159 Event: Delivered ConnID: 27735 State: Ringing Direction: Outbound 
            //Device: 10.47.32.159 Event: Diverted ConnID: 27735 State: Dialing Direction: Outbound 
            //Device: 10.47.26.162:64080 Dn: 4007 Event: Diverted ConnID: 27735 State: Dialing Direction: Outbound 
            //Device: 10.47.32.159 Event: Diverted ConnID: 27735 State: Dialing Direction: Outbound 
            //Device: 10.47.26.162:64080 Dn: 4007 Event: Diverted ConnID: 27735 State: Dialing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:18.2328836-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27735""},""CId"":{""CId"":""27735"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":3,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.32.159 Event: Established ConnID: 27735 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:18.2328836-04:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""27735""},""CId"":{""CId"":""27735"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");



            // After the native events for 27735, fsAgent1 holds two items. Item 0 is unchanged:
            // ActiveBridgedRight with 4eff71db…. The check on the next line shows the new call
            // appended at index 1 rather than inserted in front.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[0], InboxItemState.ActiveBridgedRight, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "4eff71db-3f11-4bf7-baf3-ff365960e6d1");
            // The new item at index 1 is in ActiveLocalLeft under the native id 27735. Its first
            // pair names fsAgent3 (3012), taken from the native events whose DIds list 3012 and
            // 4007.
            Helper.AssertInboxItem(((Agent)fsAgent1).Inbox.Items[1], InboxItemState.ActiveLocalLeft, ((Agent)fsAgent3).Name, ((Agent)fsAgent3).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "27735");
            
            // fsAgent2 is untouched by the events for 27735. It stays Monitored under e8ce4fec…
            // with the same pairs.
            Helper.AssertInboxItem(((Agent)fsAgent2).Inbox.Items[0], InboxItemState.Monitored, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "e8ce4fec-8e07-4f0f-b654-76ca561f5e95");
            // fsAgent3's first item is in OnHoldLocal under 27735. Its second pair names fsAgent1
            // as the other side, mirroring fsAgent1's item at index 1.
            Helper.AssertInboxItem(((Agent)fsAgent3).Inbox.Items[0], InboxItemState.OnHoldLocal, ((Agent)fsAgent3).Name, ((Agent)fsAgent3).Employee.LineUri, ((Agent)fsAgent1).Name, ((Agent)fsAgent1).Employee.LineUri, Guid.Empty, 0, false, "", "27735");

            // Repeats the native event for 27735 with DId 4007 and the same DIds. The only
            // difference from the next line is the timestamp, about four seconds later. The test
            // feeds this duplicate on purpose and checks only item 0 of each inbox afterwards, so
            // no item count is checked until the end.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:18.4398857-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27735""},""CId"":{""CId"":""27735"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":3,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // This is the second copy of the same native event for 27735, injected back to back
            // with the first copy and no check in between.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:22.6949408-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""27735""},""CId"":{""CId"":""27735"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":3,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.32.159 Event: ConferenceStarted ConnID: 27735 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:22.7959396-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""27735"",""SId"":""0""},""CId"":{""CId"":""27735"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""CIds"":[{""CId"":""27736"",""DId"":""4005""},{""CId"":""27736"",""DId"":""3012""}],""DIds"":[{""DT"":16,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":17,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.32.159 Event: ConferenceStarted ConnID: 27733 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:22.7959396-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""27733"",""SId"":""27735""},""CId"":{""CId"":""27733"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""CIds"":[{""CId"":""27736"",""DId"":""4005""},{""CId"":""27736"",""DId"":""3012""}],""DIds"":[{""DT"":16,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":17,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":""27733"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // Two events with CLD PId/SId have just been injected. The first has PId 27735 and SId
            // 0. The second has PId 27733 and SId 27735. Both list CId 27736 for 4005 and for 3012
            // under CIds. fsAgent1 must still report Reserved, and its own items are not checked
            // at this step.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent1).GetOverridingState());
            // fsAgent2 keeps ActiveBridgedLeft and e8ce4fec…, but its pairs change. The first pair
            // now names fsAgent3 instead of fsAgent2, and the second names fsAgent2 instead of
            // fsAgent1. This matches the 27736 entries for 4005 and 3012 in CIds.
            Helper.AssertInboxItem(((Agent)fsAgent2).Inbox.Items[0], InboxItemState.ActiveBridgedLeft, ((Agent)fsAgent3).Name, ((Agent)fsAgent3).Employee.LineUri, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, Guid.Empty, 0, false, "", "e8ce4fec-8e07-4f0f-b654-76ca561f5e95");
            // fsAgent3 stays in OnHoldLocal, but its call id moves from 27735 to 27736, the id
            // from CIds. Its second pair moves from fsAgent1 to fsAgent2. So the item is carried
            // over to the new id rather than replaced.
            Helper.AssertInboxItem(((Agent)fsAgent3).Inbox.Items[0], InboxItemState.OnHoldLocal, ((Agent)fsAgent3).Name, ((Agent)fsAgent3).Employee.LineUri, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, Guid.Empty, 0, false, "", "27736");
           
            
            //Device: 10.47.26.151:64080 Dn: 3012 Event: Exitted ConnID: 27736 State: Dialing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:31.5360568-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""27736""},""CId"":{""CId"":""27736"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":9,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":4,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""27736"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.26.162:64080 Dn: 4007 Event: Unbridged ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Established Direction: Outbound 
            //Device: 10.47.32.159 Event: Unbridged ConnID: e8ce4fec-8e07-4f0f-b654-76ca561f5e95 State: Established Direction: Outbound 
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:32.092"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4007"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            // Transfer complete			
            InjectConversationEvent(@"{""T"":""2018-04-09T15:17:50.912"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95""},""CId"":{""CId"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4007"",""CLID"":""Sam Reed"",""DeviceCallid"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4005"",""CLID"":""Robin Hale"",""DeviceCallid"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""e8ce4fec-8e07-4f0f-b654-76ca561f5e95"",""BridgeBId"":""4eff71db-3f11-4bf7-baf3-ff365960e6d1"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}");

            // The events since the last checkpoint are a native event for 27736, an event for
            // e8ce4fec… with DS 9, and an event with BridgeAId/BridgeBId and DS 5. fsAgent2's item
            // is unchanged from the previous checkpoint.
            Helper.AssertInboxItem(((Agent)fsAgent2).Inbox.Items[0], InboxItemState.ActiveBridgedLeft, ((Agent)fsAgent3).Name, ((Agent)fsAgent3).Employee.LineUri, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, Guid.Empty, 0, false, "", "e8ce4fec-8e07-4f0f-b654-76ca561f5e95");
            // fsAgent3's item moves from OnHoldLocal to ActiveBridgedLeft while keeping 27736 and
            // the same pairs. This is the only change this group of events makes to the checked
            // items.
            Helper.AssertInboxItem(((Agent)fsAgent3).Inbox.Items[0], InboxItemState.ActiveBridgedLeft, ((Agent)fsAgent3).Name, ((Agent)fsAgent3).Employee.LineUri, ((Agent)fsAgent2).Name, ((Agent)fsAgent2).Employee.LineUri, Guid.Empty, 0, false, "", "27736");

            //Device: 10.47.32.155 Event: Delivered ConnID: 27734 State: Ringing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:51.0454935-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27734""},""CId"":{""CId"":""27734"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":2,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""27734"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.32.155 Event: Diverted ConnID: 27734 State: Dialing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:51.0454935-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27734""},""CId"":{""CId"":""27734"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":2,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""27734"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");


            //Device: 10.47.26.151:64080 Dn: 3012 Event: Delivered ConnID: 27736 State: Ringing Direction: Outbound 
             InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:51.0454935-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27736""},""CId"":{""CId"":""27736"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":2,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""27736"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.26.151:64080 Dn: 3012 Event: Diverted ConnID: 27736 State: Dialing Direction: Outbound 
             InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:51.0454935-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""27736""},""CId"":{""CId"":""27736"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":2,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":""27736"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");


            //Device: 10.47.26.151:64080 Dn: 3012 Event: Failed ConnID: 27735 State: Ringing Direction: Outbound 
             InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:51.348494-04:00"",""ET"":1,""Cause"":18,""CLD"":{""GCId"":""27735""},""CId"":{""CId"":""27735"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":2,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //Device: 10.47.32.159 Event: Failed ConnID: 27735 State: Dialing Direction: Outbound 
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-04-09T11:17:51.4494966-04:00"",""ET"":1,""Cause"":18,""CLD"":{""GCId"":""27735""},""CId"":{""CId"":""27735"",""DId"":""3012"",""DPkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},""DIds"":[{""DT"":5,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""},{""DT"":2,""Id"":""3012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""4b76cddc-b77f-465b-a366-098767ed8629""}],""FSCId"":""27735"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");


            // Seven more native events have been injected since the last checkpoint. All carry
            // only the numeric ids 27734, 27736 and 27735, with Causes 105 and 18. After them, all
            // three agents must still report Reserved, the same result as at the first checkpoint.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent1).GetOverridingState());
            // fsAgent2's state check comes after its last event, for 27734, which listed 4005
            // under both DT 5 and DT 2.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent2).GetOverridingState());
            // fsAgent3's state check comes after the two last events, for 27735, both with Cause
            // 18.
            Assert.AreEqual(AgentStates.Reserved, ((Agent)fsAgent3).GetOverridingState());

            // fsAgent1 must have no items left. That includes the one under 4eff71db…, even though
            // no event since the last checkpoint carries that GUID. Clearing it relies only on the
            // native ids injected after it.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);
            // fsAgent2's item under e8ce4fec… must also be gone, again without any event since the
            // last checkpoint that names that GUID as CId.
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);
            // fsAgent3's item under 27736 must be gone after the native events for 27736 and
            // 27735.
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);
            // This final check runs after the inbox counts. It requires that IsAllCallsFinished
            // report true once every event has been replayed.
            Assert.AreEqual(true, IsAllCallsFinished());
        }
        #endregion
	}
}
