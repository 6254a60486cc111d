/*
 * Replays a recorded series of JSON conversation events for one agent on node 2 and checks the
 * agent's state and inbox afterwards. The test first registers the node, binds fsAgent1 to
 * "9200"/"200" and sets fsMedia1's buffer delay and PBX type. It then injects two baseline events
 * and asserts that the agent is idle, logged in and has an empty inbox. Next it injects two
 * batches of events for three call ids, 79444, 79998 and 79288, which all name device 200 with the
 * same DPkey. Finally it sleeps past the buffer delay and asserts the agent's state and its single
 * inbox item. The order matters: configuration comes before injection, and the sleep comes before
 * the final assertions.
 */
using System;
using System.Linq;
using System.Threading;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// The test only passes if the events are processed in the order they are injected. Two
        /// assertion points split it: one after the baseline events and one after both batches plus
        /// a wait. The shared fsAgent1 and fsMedia1 objects carry state from one step to the next.
        /// </summary>
        [Test]
        public void MiVCConf_CustomerCallA1_A1ConfInternal_InternalHangsUp()
        {
            // Node index 2 matches the second argument of every InjectConversationEvent call
            // below. If this index changes, all those calls must change with it, or the events
            // will name a node that was never set up here.
            UseNodeAs(2, "10.46.56.38");

            //sets the correct object model representation of each agent delegated to
            //and establishes the correct media/equipment used by them
            UseAgentAs(fsAgent1, "9200", "200");

            // The final wait is derived from this value: 500 + 500 = 1000 ms of Thread.Sleep.
            // Raising this delay lengthens the wait with it, so the sleep stays longer than the
            // delay.
            fsMedia1.EventBufferDueTime = 500;
            // This is set before any event is injected, so every event below is handled with this
            // PBX type already in place on the media.
            fsMedia1.PBXType =jaltaRen.Configuration.BusinessObjects.SIP.PbxType.FreeSwitch;

            // The first baseline event has empty call ids. It names the device by the same
            // "sip:...200" DId and DPkey that every later event uses for device 200.
            InjectConversationEvent(@"{""T"":""2019-09-12T14:42:01.1271991Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""FSCId"":"""",""SS"":3}", 2);
            // The second baseline event adds a DIds entry for device "200" and a GRP list with one
            // id. Both baseline events use the UTC "Z" time form, while all later events carry a
            // fixed offset.
            InjectConversationEvent(@"{""T"":""2019-09-12T14:42:01.1271991Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":"""",""SS"":3,""GRP"":[""eb40cbcb-cd88-4ad3-997c-410e5388cd6e""]}", 2);

            // These three checks run right after the baseline events, with no wait. They fix the
            // starting point (idle, logged in, empty inbox), so the changes asserted at the end
            // can only come from the call events below.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            #region inject
            // This is the first event for call id 79444. Its DIds list includes device 5705. The
            // final FromAddress assertion expects this same value, and it appears only in the
            // 79444 events.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:03.5753635-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""138200"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":4,""Id"":""5705"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // The 79444 event repeats devices 200, 138200 and 5705 in a different order and with
            // different DT codes.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:04.8098919-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":9,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""138200"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""5705"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:08.2686022-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":10,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // The CIds list of this event holds one entry, which repeats the event's own CId of
            // 79444. Its DIds also include an entry for "200" that has no DT field.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:08.2686022-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""CIds"":[{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DIds"":[{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":1,""Id"":""138200"",""CLID"":"""",""DeviceCallid"":""""},{""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This starts call id 79998 on the same device 200. Device 203 appears in this call
            // only.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:10.4926207-04:00"",""ET"":14,""Cause"":80,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:10.5966212-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""203"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Device 203 is listed twice here under two different DT codes, next to device 200.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:10.6976232-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""203"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""203"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:11.6054896-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":9,""Id"":""203"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""203"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:11.8070182-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":10,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This starts the third call id, 79288. Its events list device 138200, which also
            // appears in the 79444 events.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:13.018564-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""79288""},""CId"":{""CId"":""79288"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79288"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:13.1195495-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79288""},""CId"":{""CId"":""79288"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""138200"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""138200"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79288"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:13.1195495-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""79288""},""CId"":{""CId"":""79288"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":10,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79288"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Here the CId is 79444 but the CIds entry is 79288, so this one event names two of
            // the three call ids. The final checks still expect a single inbox item across all
            // three ids.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:13.1195495-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""CIds"":[{""CId"":""79288"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DIds"":[{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":1,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""},{""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            #endregion

            #region inject
            // The second batch begins. Its timestamps are about eighteen seconds later than the
            // end of the first batch. This event for 79288 lists device 200 under two DT codes.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:31.88266-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79288""},""CId"":{""CId"":""79288"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":2,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79288"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call id 79444 returns here with the same four-entry DIds layout it had at first,
            // including 5705.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:31.9836557-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":4,""Id"":""5705"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // In this later 79444 event, 5705 moves to the first DIds slot under DT 9. In the
            // first batch that slot held device 200.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:31.9836557-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79444""},""CId"":{""CId"":""79444"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":9,""Id"":""5705"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""138200"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79444"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This and the next event are both for 79998 with the same ET value. They differ only
            // in the DT 2 entry: its Id is empty here and "200" in the next event.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:32.084658-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This is the last event injected before the wait. Any change to this batch is only
            // observed after the sleep below.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-12T10:42:32.1856578-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79998""},""CId"":{""CId"":""79998"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":2,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""79998"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            #endregion

            ////wait for X number of milliseconds to ensure queued processing of the "buffered" events per device instance is complete
            //to avoid race conditions and non-determinate behaviour
            ////ensure the wait period is longer than the flush interval set on the FS instance
            Thread.Sleep(fsMedia1.EventBufferDueTime + 500);

            // This is checked only after the sleep, so every buffered event has been handled. The
            // state must have moved from the Idle asserted earlier.
            Assert.AreEqual(AgentStates.In, fsAgent1.GetOverridingState());


            // Exactly one item is expected, even though events for three call ids reached the
            // agent. An extra item made for 79998 or 79288 would fail this count.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            // The item's ToAddress is the agent's own "200", the value given to UseAgentAs.
            Assert.AreEqual("200", fsAgent1.Inbox.Items[0].ToAddress);
            // The FromAddress "5705" matches the device that appears only in the 79444 events. A
            // FromAddress of 203 or 138200 would show the item was built from another call's data.
            Assert.AreEqual("5705", fsAgent1.Inbox.Items[0].FromAddress);
        }
    }
}
