/*
 * Checks the stored statistics for one open-media contact that reaches one of two queues served by
 * a shared agent group and leaves no device facts. Setup adds two agents, two queues on media
 * server "1" and a group linked to both queues. It then loads the statistics manager and caches
 * the agents and queues in the fixture's fields. The stats saved for this test are read back and
 * checked layer by layer: interaction facts, customer facts, per-queue facts, then device facts.
 * Each layer pairs an exact property count with expected values built in an ExpandoObject and
 * handed to the shared assertion helpers.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Junk_SupervisorFromQueue()
        {
            //Add an agent group
            Guid lAgtGroupID = Guid.NewGuid();

            //Add agents
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

            //Add Queues
            Guid lQueue1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Sample Contractors", "3306");
            Guid lQueue2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");
            yf.AddAgentGroup(Global.YoursiteDS, lAgtGroupID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, lAgtGroupID, lQueue1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, lAgtGroupID, lQueue2, 1);

            // Runs after every add, so the lookups below can find the new agents and queues.
            statsMgr.Load();

            mAgt1 = statsMgr.Agents["0012301"];
            mAgt2 = statsMgr.Agents["0012303"];
            mQueue1 = statsMgr.Queues["0013306"];
            mQueue2 = statsMgr.Queues["0013307"];
            // Resolves to this method's name, so GetStats reads the stats stored for this scenario
            // under TestFolder.
            String lTestScenario = MethodBase.GetCurrentMethod().Name;

            // Validation
            var mmf = GetStats(TestFolder, lTestScenario);
            string dbgMsg = String.Format("CallScenarioCrediting.{0}", lTestScenario);
            dynamic lAssertData;

            // Validate InteractionFacts
            Dictionary<string, string> vals = mmf.InteractionFacts.ToDictionary(true);
            // An exact count means that adding or removing a fact property fails the test until
            // the expected data is updated.
            Assert.IsTrue(vals.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", dbgMsg, vals.Count));

            lAssertData = new ExpandoObject();
            lAssertData.InteractionID = mmf.InteractionFacts.InteractionID;
            lAssertData.StartTime = "20200323 144756";
            lAssertData.EndTime = "20200323 144808";
            lAssertData.DNIS = "PowersCommision";
            lAssertData.ANI = "HomeOwner1";
            lAssertData.CallerID = "HomeOwner1";

            // Every layer is checked by both helpers with the same expected data.
            AssertMock(vals, lAssertData, String.Format("{0} InteractionFacts", dbgMsg));
            AssertFacts(vals, lAssertData, "InteractionFacts", String.Format("{0} InteractionFacts", dbgMsg));

            // Validate CustomerFacts
            vals = mmf.CustomerFacts.ToDictionary();
            Assert.IsTrue(vals.Count == 13, String.Format("[{0}] Customer Fact property count has changed [{1}]", dbgMsg, vals.Count));

            lAssertData = new ExpandoObject();
            // Copied from the actual facts because the key differs on each run, so only the other
            // fields are really compared.
            lAssertData.InteractionKey = mmf.CustomerFacts.InteractionKey;
            lAssertData.CallerNumber = "HomeOwner1";
            lAssertData.IsInternal = false;
            lAssertData.HoldCount = 0;
            lAssertData.HoldDuration = 0;
            lAssertData.OfferedTimeStamp = "20200323 144756";
            lAssertData.CompletedTimeStamp = "20200323 144808";
            lAssertData.DateKey = 20200323;
            lAssertData.TimeKey = 144756;
            AssertMock(vals, lAssertData, String.Format("{0} CustomerFact", dbgMsg));
            AssertFacts(vals, lAssertData, "CustomerFacts", String.Format("{0} CustomerFact", dbgMsg));

            // Validate 1st layer of QueueFacts
            Dictionary<String, Dictionary<String, QueueFacts>> lQueueFacts = mmf.QueueFacts;
            // Although two queues are linked to the group, only one queue fact set is expected.
            Assert.AreEqual(lQueueFacts.Count, 1, String.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", dbgMsg, lQueueFacts.Count));

            Assert.IsTrue(lQueueFacts.ContainsKey("3306"), String.Format("{0} AllQueueFacts Expected key 3306 not found.", dbgMsg));
            // Queue 3306 should hold exactly one inner entry.
            Assert.AreEqual(lQueueFacts["3306"].Values.Count, 1, String.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", dbgMsg, lQueueFacts["3306"].Values.Count));

            // iterate through all queue facts
            foreach (var lQueueIDPair in lQueueFacts)
            {
                // Each inner value is one QueueFacts record, checked on its own.
                foreach (var lStreamPair in lQueueIDPair.Value)
                {
                    QueueFacts lQFact = lStreamPair.Value;

                    vals = lQFact.ToDictionary();
                    Assert.IsTrue(vals.Count == 36, String.Format("{0} QueueFacts property count has changed to {1}", dbgMsg, vals.Count));

                    // Both keys must be set, but their exact values vary from run to run.
                    Assert.IsTrue(lQFact.QueueInteractionKey != Guid.Empty, String.Format("{0} qFact.QueueInteractionKey != Guid.Empty", dbgMsg));
                    Assert.IsTrue(lQFact.InteractionKey != Guid.Empty, String.Format("{0} qFact.InteractionKey != Guid.Empty", dbgMsg));

                    lAssertData = new ExpandoObject();
                    // Expected to match the interaction's ID, which ties each queue fact to its
                    // interaction.
                    lAssertData.InteractionKey = mmf.InteractionFacts.InteractionID;
                    // These three fields copy the actual record, so they only have to be present,
                    // not equal to a fixed value.
                    lAssertData.QueueInteractionKey = lQFact.QueueInteractionKey;
                    lAssertData.QueueID = lQFact.QueueID;
                    lAssertData.NodeID = lQFact.NodeID;
                    lAssertData.DateKey = 20200323;

                    // Only 3306 gets counters. Any other queue would be checked only on the shared
                    // fields, but the count asserts above already rule such queues out.
                    if (lQFact.QueueID == "3306")
                    {
                        lAssertData.QueueID = "3306";
                        lAssertData.AnswerCount = 1;
                        lAssertData.NoReply = 1;
                        lAssertData.Junk = 1;
                        // Equals the 12-second span between the expected start stamp 144756 and
                        // end stamp 144808.
                        lAssertData.TimeToAnswer = 12;
                        lAssertData.TimeKey = 144756;
                    }

                    AssertMock(vals, lAssertData, dbgMsg);
                    AssertFacts(vals, lAssertData, "QueueFacts", String.Format("{0} {1}", dbgMsg, lQFact.QueueID));
                }
            }

            // Validate outstanding Device Facts should be 0...
            Dictionary<String, Dictionary<String, DeviceFacts>> lAllDevicesFacts = mmf.DeviceFacts;
            // This scenario should produce no device facts, whether per device or merged.
            Assert.AreEqual(lAllDevicesFacts.Count, 0, String.Format("{0} AllDevicesFacts.Count Expected 0 was {1} ", dbgMsg, lAllDevicesFacts.Count));

            List<DeviceFacts> lMergedDevicesFacts = mmf.MergedDeviceFacts;
            Assert.AreEqual(lMergedDevicesFacts.Count, 0, String.Format("{0} MergedDevicesFacts.Count Expected 0 was {1} ", dbgMsg, lMergedDevicesFacts.Count));
        }
    }
}
