/*
 * Checks the stats built for a junk email that a supervisor takes from a queue. The test first
 * adds an agent, a queue on media server "1" and an agent group linked to that queue, then loads
 * statsMgr and reads the agent and the queue back from it. It then gets the MultiMediaStats for
 * this test's folder and name. The interaction, customer and queue facts are each checked by
 * property count and by expected values, and the test asserts that no device facts were produced.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using MultiMediaStats = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats;



namespace BAL.DataAnalysis.UnitTests2
{
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void JunkEmail_SupervisorFromQueue()
        {
            Guid agtGrpId = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");

            var queueID1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"],
               "Maple Ridge Services", "3304");

            yf.AddAgentGroup(Global.YoursiteDS, agtGrpId, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrpId, queueID1, 1);
            
            // Load runs after all the setup calls, so the agent and queue added above can be
            // looked up just below.
            statsMgr.Load();

            // The lookup keys are the agent number 2301 and queue number 3304 with "001" in front.
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];

            // The test name is used both to find the stats data and in every assertion message.
            string testName = MethodBase.GetCurrentMethod().Name;

            MultiMediaStats mmStats = GetStats(TestFolder, testName);

            
            var unitTestProps = string.Format("EmailScenarioTests.{0}", testName);

            dynamic expando = new ExpandoObject();
            var properties = mmStats.InteractionFacts.ToDictionary(true);
            // A count check fails the test as soon as a fact type gains or loses a property,
            // before the values are compared.
            Assert.IsTrue(properties.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", unitTestProps, properties.Count));
            // InteractionID is copied from the result itself, so it matches by construction and
            // only the other fields test real values.
            expando.InteractionID = mmStats.InteractionFacts.InteractionID;
            expando.StartTime = "20200318 120602";
            expando.EndTime = "20200318 121038";
            expando.DNIS = "email.queue@mail.example";
            expando.ANI = "jordan.reed@customer.example";
            expando.CallerID = "Jordan Reed";
            AssertMock(properties, expando, string.Format("{0} InteractionFacts", unitTestProps));
            AssertFacts(properties, expando, "InteractionFacts", string.Format("{0} InteractionFacts", unitTestProps));

            properties = mmStats.CustomerFacts.ToDictionary();
            Assert.IsTrue(properties.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", unitTestProps, properties.Count));
            expando = new ExpandoObject();
            expando.InteractionKey = mmStats.CustomerFacts.InteractionKey;
            expando.CallerNumber = "jordan.reed@customer.example";
            expando.IsInternal = false;
            expando.HoldCount = 0;
            expando.HoldDuration = 0;
            expando.OfferedTimeStamp = "20200318 120602";
            // The completed time is one second before the interaction EndTime of 121038.
            expando.CompletedTimeStamp = "20200318 121037";
            // DateKey and TimeKey are the date and the HHmmss time of the offered timestamp,
            // 20200318 and 120602.
            expando.DateKey = 20200318;
            expando.TimeKey = 120602;
            AssertMock(properties, expando, string.Format("{0} CustomerFact", unitTestProps));
            AssertFacts(properties, expando, "CustomerFacts", string.Format("{0} CustomerFact", unitTestProps));

            var queueFacts = mmStats.QueueFacts;
            Assert.AreEqual(queueFacts.Count, 1,
                string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", unitTestProps, queueFacts.Count));
            Assert.IsTrue(queueFacts.ContainsKey("3304"),
                string.Format("{0} AllQueueFacts Expected key 3304 not found.", unitTestProps));
            Assert.AreEqual(queueFacts["3304"].Values.Count, 1,
                string.Format("{0} AllQueueFacts[3304].Values.Count Expected 1 was {1}", unitTestProps, queueFacts["3304"].Values.Count));

            // queueFacts maps a queue id to a dictionary of facts; with one key holding one value,
            // this loop body runs once.
            foreach (var item in queueFacts)
            {
                foreach (var facts in item.Value)
                {
                    var qFact = facts.Value;
                    properties = qFact.ToDictionary();
                    Assert.IsTrue(properties.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", unitTestProps, properties.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", unitTestProps));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", unitTestProps));

                    properties = qFact.ToDictionary();
                    expando = new ExpandoObject();
                    // The queue fact must carry the same key as the interaction's InteractionID,
                    // which links the two facts.
                    expando.InteractionKey = mmStats.InteractionFacts.InteractionID;
                    // QueueInteractionKey and NodeID are taken from the fact itself, so the only
                    // checks on those keys are the non-empty asserts above.
                    expando.QueueInteractionKey = qFact.QueueInteractionKey;
                    expando.QueueID = qFact.QueueID;
                    expando.NodeID = qFact.NodeID;
                    expando.DateKey = 20200318;
                    expando.QueueID = "3304";
                    expando.AnswerCount = 1;
                    expando.Junk = 1;
                    expando.NoReply = 1;
                    // 275 seconds after the 12:06:02 offer gives 12:10:37, the customer fact's
                    // CompletedTimeStamp.
                    expando.TimeToAnswer = 275;
                    expando.TimeKey = 120602;
                    AssertMock(properties, expando, unitTestProps);
                    AssertFacts(properties, expando, "QueueFacts", string.Format("{0} {1}", unitTestProps, qFact.QueueID));

                }
            }

            // An email interaction is expected to leave both the device facts and the merged
            // device facts empty.
            var deviceFacts = mmStats.DeviceFacts;
            Assert.AreEqual(deviceFacts.Count, 0,
              string.Format("{0} AllDevicesFacts.Count Expected 0 was {1} ", unitTestProps, deviceFacts.Count));
            var mergedDeviceFacts = mmStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 0,
              string.Format("{0} AllDevicesFacts.Count Expected 0 was {1} ", unitTestProps, mergedDeviceFacts.Count));
        }
    }
}
