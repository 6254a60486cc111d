/*
 * Builds a small contact-centre configuration, loads it into the stats manager, and then checks
 * the facts produced for one recorded SMS transfer scenario. The configuration is one agent, two
 * queues on media server "1", and one agent group serving both queues. The scenario data is
 * fetched by the test method's own name. Interaction, customer, per-queue, per-device and merged
 * device facts are each checked the same way. First their property count is pinned, then an
 * ExpandoObject of expected values is built and passed to both AssertMock and AssertFacts.
 * Generated keys are copied from the actual facts rather than fixed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using Global = jaltaRen.BAL.DataAnalysis.Devices.Global;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region Transfer Tests
        [Test]
        public void Transfer_SupervisorFromQueueToAgent()
        {
            // The group key is new on every run, so no expected value mentions it; it only links
            // the group to both queues below.
            Guid agentGroupKey = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var qKey1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Ixvono Electric", "3310");
            // Queue 3311 is configured and served by group 101, yet the queue-fact checks below
            // expect only 3310 to appear.
            var qKey2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "General Business", "3311");

            yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, qKey1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, qKey2, 1);

            // Load runs after every setup call, so the agent and queue just added exist for the
            // lookups; their keys are the agent and queue numbers with "001" in front.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];

            // The method name both selects the recorded scenario in GetStats and labels every
            // failure message, so renaming the test changes which data is read.
            string testName = MethodBase.GetCurrentMethod().Name;
            MultiMediaStats draleLioStats = GetStats(TestFolder, testName);
            string msg = string.Format("CallScenarioCrediting.{0}", testName);

            dynamic resultFacts;
            Dictionary<string, string> odFacts;

            InteractionFacts iFact = draleLioStats.InteractionFacts;
            odFacts = iFact.ToDictionary(true); 
            // Pinning the property count makes the test fail when InteractionFacts gains or loses
            // a property, so the expectations below get revisited.
            Assert.IsTrue(odFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", msg, odFacts.Count));
            resultFacts = new ExpandoObject();
            // InteractionID is copied from the actual fact because it is generated, so a fixed
            // value cannot be written here.
            resultFacts.InteractionID = iFact.InteractionID;
            // Timestamps use the form yyyyMMdd HHmmss; this interaction runs from 15:28:21 to
            // 15:29:22, 61 seconds.
            resultFacts.StartTime = "20200325 152821";
            resultFacts.EndTime = "20200325 152922";
            resultFacts.DNIS = "12345678901";
            resultFacts.ANI = "6135550123";
            resultFacts.CallerID = "6135550123";
            AssertMock(odFacts, resultFacts, string.Format("{0} InteractionFacts", msg));
            AssertFacts(odFacts, resultFacts, "InteractionFacts", string.Format("{0} InteractionFacts", msg));

            CustomerFacts cFact = draleLioStats.CustomerFacts;
            odFacts = cFact.ToDictionary();
            // Only ten of the thirteen customer properties are given expected values below.
            Assert.IsTrue(odFacts.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", msg, odFacts.Count));
            resultFacts = new ExpandoObject();
            resultFacts.InteractionKey = cFact.InteractionKey;
            resultFacts.CallerNumber = "6135550123";
            resultFacts.IsInternal = false;
            resultFacts.HoldCount = 0;
            resultFacts.HoldDuration = 0;
            resultFacts.OfferedTimeStamp = "20200325 152821";
            // The answer at 152847 comes 26 seconds after the offer at 152821, matching the queue
            // TimeToAnswer expected later.
            resultFacts.AnsweredTimeStamp = "20200325 152847";
            resultFacts.CompletedTimeStamp = "20200325 152922";
            // DateKey and TimeKey repeat the date and time of OfferedTimeStamp as integers.
            resultFacts.DateKey = 20200325;
            resultFacts.TimeKey = 152821;
            AssertMock(odFacts, resultFacts, string.Format("{0} CustomerFact", msg));
            AssertFacts(odFacts, resultFacts, "CustomerFacts", string.Format("{0} CustomerFact", msg));

            // get the main queues from the queue facts
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = draleLioStats.QueueFacts;
            // The scenario must yield exactly one queue, 3310, with one entry.
            Assert.AreEqual(allQueueFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", msg, allQueueFacts.Count));
            Assert.IsTrue(allQueueFacts.ContainsKey("3310"), string.Format("{0} AllQueueFacts Expected key 3310 not found.", msg));
            Assert.AreEqual(allQueueFacts["3310"].Values.Count, 1, string.Format("{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", msg, allQueueFacts["3310"].Values.Count));
            // if there are subqueues check those counts also
            foreach (var queueFact in allQueueFacts)
            {
                foreach(var item in queueFact.Value)
                {
                    QueueFacts qFact = item.Value;
                    odFacts = qFact.ToDictionary();
                    Assert.IsTrue(odFacts.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", msg, odFacts.Count));
                    // Both keys are generated, so they are only required to be non-empty and are
                    // then copied into the expectation.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", msg));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", msg));
                    resultFacts = new ExpandoObject();
                    // The queue row's InteractionKey must equal the InteractionID from
                    // InteractionFacts, which ties the queue fact to this interaction.
                    resultFacts.InteractionKey = iFact.InteractionID;
                    resultFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                    resultFacts.QueueID = qFact.QueueID;
                    resultFacts.NodeID = qFact.NodeID;
                    resultFacts.DateKey = 20200325;
                    // Only queue 3310 gets scenario-specific values; any other entry would be
                    // compared on the copied keys and DateKey alone.
                    if (qFact.QueueID == "3310")
                    {
                        resultFacts.QueueID = "3310";
                        resultFacts.AnswerCount = 1;
                        // 26 seconds is 152847 minus 152821, from entering the queue to being
                        // answered.
                        resultFacts.TimeToAnswer = 26;
                        resultFacts.TimeKey = 152821;
                        resultFacts.AnsweringAgentGroup = "101";
                        resultFacts.AgentGroup1 = "101";
                        // The offer to group 101 at 152841 comes 20 seconds after the call entered
                        // the queue.
                        resultFacts.OfferedToAgentGroup1TimeStamp = "20200325 152841";
                    }
                    AssertMock(odFacts, resultFacts, msg);
                    AssertFacts(odFacts, resultFacts, "QueueFacts", string.Format("{0} {1}", msg, qFact.QueueID));
                }
            }

            // get the agent/device facts from the device facts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = draleLioStats.DeviceFacts;
            // Exactly one device, 2303, with one entry, is expected.
            Assert.AreEqual(allDevicesFacts.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 12 was {1} ", msg, allDevicesFacts.Count));
            Assert.IsTrue(allDevicesFacts.ContainsKey("2303"), string.Format("{0} AllDevicesFacts.ContainsKey(2303) does not exists ", msg));
            Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2303].Values.Count expected 1 was {1}", msg, allDevicesFacts["2303"].Values.Count));
            foreach (var deviceFact in allDevicesFacts)
            {
                foreach (var item in deviceFact.Value)
                {
                    DeviceFacts dFact = item.Value;
                    odFacts.Clear(); odFacts = null;
                    odFacts = dFact.ToDictionary();
                    Assert.IsTrue(odFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, odFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", msg));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", msg));
                    // Every device fact must carry a queue interaction key, linking the device leg
                    // to the queue row checked above.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", msg));
                    resultFacts = new ExpandoObject();
                    resultFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    resultFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    resultFacts.InteractionKey = dFact.InteractionKey;
                    resultFacts.DeviceID = dFact.DeviceID;
                    resultFacts.NodeID = "1";
                    // NodeID and GlobalCallID are fixed literals from the recorded scenario data.
                    resultFacts.GlobalCallID = "YZ9Xkfjc";
                    resultFacts.DateKey = 20200325;
                    if (dFact.DeviceID == "2303")
                    {
                        // TimeKey 152841 matches the time the call was offered to the agent group.
                        resultFacts.TimeKey = 152841;
                        resultFacts.ACDCount = 1;
                        // ACDDuration 35 runs from the answer at 152847 to completion at 152922.
                        resultFacts.ACDDuration = 35;
                        // ACDRingingTime 6 runs from the offer at 152841 to the answer at 152847.
                        resultFacts.ACDRingingTime = 6;
                        resultFacts.CompleteTimeStamp = "20200325 152922";
                        // The other party for this device is the queue number 3310.
                        resultFacts.OtherPartyDN = "3310";
                        resultFacts.Picked = 1;
                    }
                    AssertMock(odFacts, resultFacts, string.Format("{0} {1}", msg, dFact.DeviceID));
                    // A null category is passed here, while the merged-fact check below passes
                    // "DeviceFacts"; the expected object is otherwise built the same way.
                    AssertFacts(odFacts, resultFacts, null, string.Format("{0} {1}", msg, dFact.DeviceID));
                }
            }
            // here need to test the merged device facts
            foreach (DeviceFacts dFact in draleLioStats.MergedDeviceFacts)
            {
                odFacts.Clear(); odFacts = null;
                odFacts = dFact.ToDictionary();
                Assert.IsTrue(odFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, odFacts.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", msg));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", msg));
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", msg));
                resultFacts = new ExpandoObject();
                resultFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                resultFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                resultFacts.InteractionKey = dFact.InteractionKey;
                resultFacts.DeviceID = dFact.DeviceID;
                // Unlike the per-device expectation, GlobalCallID and OtherPartyDN are not set for
                // merged facts.
                resultFacts.NodeID = "1";
                resultFacts.DateKey = 20200325;
                if (dFact.DeviceID == "2303")
                {
                    resultFacts.TimeKey = 152841;
                    // These ACD values equal those expected for device 2303 in the per-device
                    // facts above.
                    resultFacts.ACDCount = 1;
                    resultFacts.ACDDuration = 35;
                    resultFacts.ACDRingingTime = 6;
                    resultFacts.CompleteTimeStamp = "20200325 152922";
                    resultFacts.Picked = 1;
                }
                AssertMock(odFacts, resultFacts, string.Format("{0} {1}", msg, dFact.DeviceID));
                AssertFacts(odFacts, resultFacts, "DeviceFacts", string.Format("{0} {1}", msg, dFact.DeviceID));
            }
        }
        
        #endregion // Transfer Tests

    } // class SMSScenarioTests

} // namespace BAL.DataAnalysis.UnitTests2
