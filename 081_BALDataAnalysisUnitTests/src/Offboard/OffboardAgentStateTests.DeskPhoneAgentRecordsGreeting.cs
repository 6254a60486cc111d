/*
 * Feeds a scripted sequence of JSON conversation events through InjectConversationEvent and
 * asserts how fsAgent1Dect's state changes after each stage. First it checks the login flag, then
 * the overriding state Greeting, then Transition. Each event is processed in order, so later
 * assertions depend on the state left by the earlier injections.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        [Test]
        public void DeskPhoneAgentRecordsGreeting()
        {
            // The first two events identify the device only by its SIP address and carry empty
            // call ids, and they must run before the login check.
            string json = @"{""T"":""2016-07-27T14:35:51.2531101Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1532@10.47.32.159""},""FSCId"":"""",""SS"":3}";
            this.InjectConversationEvent(json, 2);

            json = @"{""T"":""2016-07-27T14:35:51.2531101Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1532@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:1532@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""b1f9be6f-7f82-4be4-b862-ced4ece7a4f9""]}";
            this.InjectConversationEvent(json, 2);

            // Once the two SIP-addressed events are in, the agent is expected to report as logged
            // in.
            Assert.AreEqual(fsAgent1Dect.LoggedIn, true);

            // The next three events share call id 3857 and device "1532" and are marked IsNative.
            // Their ET and DIds DT codes change at each step.
            json = @"{""IsNative"":true,""T"":""2016-07-27T11:45:38.8057336-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""3857""},""CId"":{""CId"":""3857"",""DId"":""1532""},""DIds"":[{""DT"":15,""Id"":""1532"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""3857"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            this.InjectConversationEvent(json, 2);

            json = @"{""IsNative"":true,""T"":""2016-07-27T11:45:39.0067559-04:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""3857""},""CId"":{""CId"":""3857"",""DId"":""1532""},""DIds"":[{""DT"":4,""Id"":""1532"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""3857"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            this.InjectConversationEvent(json, 2);

            json = @"{""IsNative"":true,""T"":""2016-07-27T11:45:39.1073565-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""3857""},""CId"":{""CId"":""3857"",""DId"":""1532""},""DIds"":[{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""1532"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""3857"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            this.InjectConversationEvent(json, 2);

            // After the three call events, the agent's overriding state should be Greeting.
            Assert.AreEqual(fsAgent1Dect.GetOverridingState(), jaltaRen.BAL.DataAnalysis.AgentStates.Greeting);

            // This event keeps the same call id but has a different Cause and ET code, and lists
            // device "1532" under two DT values.
            json = @"{""IsNative"":true,""T"":""2016-07-27T11:45:54.1725994-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""3857""},""CId"":{""CId"":""3857"",""DId"":""1532""},""DIds"":[{""DT"":5,""Id"":""1532"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""1532"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""3857"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            this.InjectConversationEvent(json, 2);

            // The final event moves the overriding state from Greeting to Transition.
            Assert.AreEqual(fsAgent1Dect.GetOverridingState(), jaltaRen.BAL.DataAnalysis.AgentStates.Transition);
        }        
    }
}
