/*
 * Replays a scripted series of JSON conversation events through InjectConversationEvent and checks
 * how the two agent objects, fsAgent1 and fsAgent2, respond. At each checkpoint the test compares
 * GetOverridingState with an AgentStates value. That value is built by adding an RtRoutingState
 * member to a HalfCallState member and casting the sum. Some checkpoints also read
 * AgentNow.RoutingAllowed. Events go in strictly in order, and every assertion reflects all events
 * injected before it, so inserting, removing or reordering an event can change what every later
 * checkpoint must expect.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        #region Outbound

        /// <summary>
        /// Runs one outbound scenario end to end. Both agents start at RING plus WAITINGCALL.
        /// fsAgent1 moves to RING plus TALKING, while fsAgent2 reaches TALKING plus TALKING and
        /// then WRAPUP plus TALKING. Both end at READY plus WAITINGCALL with routing allowed again.
        /// </summary>
        [Test]
        public void OffboardOutboundTest()
        {
            //ring (connection establishment) 
            InjectConversationEvent(@"{""T"":""2015-03-01T15:24:18.3051601Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""2000""},""DIds"":[{""DT"":3,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""SS"":3}");
            // This event matches the previous one except for the device id, 2001 instead of 2000.
            // Both of these opening timestamps carry a zone suffix and seven fractional digits,
            // unlike most of the later events.
            InjectConversationEvent(@"{""T"":""2015-03-01T15:24:18.3051601Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""2001""},""DIds"":[{""DT"":3,""Id"":""2001"",""CLID"":"""",""DeviceCallid"":""""}],""SS"":3}");

            //RINGING
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.WAITINGCALL), fsAgent1.GetOverridingState());
            // The expected value is the sum of two enum members cast to AgentStates, so
            // renumbering either enum also changes the combined state expected here.
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.WAITINGCALL), fsAgent2.GetOverridingState());

            // Routing is expected to be allowed at the start, but only fsAgent1 is checked at this
            // point.
            Assert.IsTrue(fsAgent1.AgentNow.RoutingAllowed);

            //WaitActiveAgent
            // an event about the call being connected
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:38.688"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan2 Blake2"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":"""",""MT"":2,""SS"":3}");
            // This event uses the same call id and device as the previous one but a different ET
            // and DS value. fsAgent1 is checked only after both, so the assertion cannot show
            // which of the two moves its half-call part to TALKING.
            InjectConversationEvent(@"{""T"":""2015-03-01T19:03:38.828"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan2 Blake2"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //RING
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.TALKING), fsAgent1.GetOverridingState());

            //WaitActiveAgent
            //an event about the order to play music
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:41.148"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan2 Blake2"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //WaitingAgent RING 
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.TALKING), fsAgent1.GetOverridingState());

            // the event about the agent to be connected
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:41.168"",""Cause"":77,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //WaitingAgent RING 
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.TALKING), fsAgent1.GetOverridingState());

            // an event about the Ringing being ended and called being established
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:41.529"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":7,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Here CId switches to a second call id while CLD's GCId keeps the first. A DT 5 entry
            // now names device 2001 with the first call id as its DeviceCallid, making this the
            // first event since the opening pair to reference 2001.
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:41.529"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""9e942910-c7ad-463b-b625-fb4b84f7da4d"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":5,""Id"":""2001"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // This event follows the new call id with DS changed from 1 to 3 and ET from 21 to 10.
            // That mirrors the pair injected for the first call id earlier.
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:41.669"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""9e942910-c7ad-463b-b625-fb4b84f7da4d"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":5,""Id"":""2001"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // fsAgent1 keeps the RING plus TALKING value from the earlier checkpoints even though
            // the second call id is now in use. fsAgent2 is expected to be TALKING in both parts.
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.TALKING), fsAgent1.GetOverridingState());
            Assert.AreEqual((AgentStates) (RtRoutingState.TALKING + HalfCallState.TALKING), fsAgent2.GetOverridingState());

            // At the start, fsAgent1 allowed routing in RING plus WAITINGCALL. Now it is still in
            // a RING routing state but with a TALKING half-call, and routing must be refused.
            Assert.IsFalse(fsAgent1.AgentNow.RoutingAllowed);

            // hangup
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:50.069"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""9e942910-c7ad-463b-b625-fb4b84f7da4d"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":5,""Id"":""2001"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // All three events in this group carry DS 5. The first uses the second call id, and
            // this one and the next use the first.
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:50.089"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Only this event uses ET 6 together with Cause 77 and names device 2001 in CId. It
            // lists four DIds entries, including a DT 16 entry, whereas the earlier multi-device
            // events list three.
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:50.089"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2001"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":16,""Id"":""2000"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // The events since the previous checkpoint leave fsAgent1 unchanged.
            Assert.AreEqual((AgentStates) (RtRoutingState.RING + HalfCallState.TALKING), fsAgent1.GetOverridingState());
            // fsAgent2 moves from TALKING to WRAPUP in its routing part and keeps TALKING as its
            // half-call part.
            Assert.AreEqual((AgentStates) (RtRoutingState.WRAPUP + HalfCallState.TALKING), fsAgent2.GetOverridingState());

            // Neither agent may take routing while fsAgent2 is in WRAPUP and fsAgent1 still shows
            // a TALKING half-call.
            Assert.IsFalse(fsAgent1.AgentNow.RoutingAllowed);
            Assert.IsFalse(fsAgent2.AgentNow.RoutingAllowed);

            // Hangup
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:52.849"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""9e942910-c7ad-463b-b625-fb4b84f7da4d"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""Jordan Blake"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":5,""Id"":""2001"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2000""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // This is the second of the ET 1 and Cause 123 pair. Unlike the first, its DT 4 and DT
            // 2 entries name device 2001, and both events of the pair add a DT 2 entry not seen
            // earlier.
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:52.869"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2001"",""CLID"":""Jordan Blake"",""DeviceCallid"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},{""DT"":5,""Id"":""2000"",""DeviceCallid"":""9e942910-c7ad-463b-b625-fb4b84f7da4d""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2001""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            //after the Hangup
            InjectConversationEvent(
                @"{""T"":""2015-03-01T19:03:53.4446672Z"",""ET"":3,""Cause"":18,""CLD"":{""GCId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5""},""CId"":{""CId"":""12a8c3a2-5f16-4caf-beff-eff3b02a72a5"",""DId"":""sip:2000@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2000@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""SS"":3}");

            // After the final event, whose device id is written in URI form rather than as a bare
            // number, both agents are expected at the same READY plus WAITINGCALL value.
            Assert.AreEqual((AgentStates) (RtRoutingState.READY + HalfCallState.WAITINGCALL), fsAgent1.GetOverridingState());
            Assert.AreEqual((AgentStates) (RtRoutingState.READY + HalfCallState.WAITINGCALL), fsAgent2.GetOverridingState());

            // Routing is allowed again for both agents, closing the cycle that began with routing
            // allowed for fsAgent1 at the first checkpoint.
            Assert.IsTrue(fsAgent1.AgentNow.RoutingAllowed);
            Assert.IsTrue(fsAgent2.AgentNow.RoutingAllowed);
        }
        #endregion
    }
}
