/*
 * Checks the facts produced for one recorded chat interaction against fixed expected values. Setup
 * first registers an agent, a queue on media server "1", and an agent group tied to that queue
 * through the shared `yf` helper, then has `statsMgr` load them. `GetStats` then reads the
 * recorded data under `TestFolder`, keyed by the test method's name. Interaction, customer, queue,
 * device and merged device facts are each checked the same way: first the property count of the
 * fact's dictionary, then `AssertMock` and `AssertFacts` against an `ExpandoObject` holding the
 * expected values.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;

// jaltaRen specific:
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;


namespace BAL.DataAnalysis.UnitTests2
{
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void PerfChatException_505013()
        {
            // Agent
            Guid agentGuid  = Guid.NewGuid();
            // The agent number 65343 here reappears below as the device key and DeviceID, so all
            // three must change together.
            yf.AddAgent(Global.YoursiteDS, 65343, true, true, "1");
            
            // The DN "3004" and the caller name "TestName21130" match the expected DNIS, queue
            // key, OtherPartyDN and CallerID further down.
            Guid queueGuid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"],
                                        "TestName21130", "3004");

            // The same fresh `agentGuid` is passed both when creating the group and when linking
            // it to the queue, so the two calls refer to one group.
            yf.AddAgentGroup(Global.YoursiteDS, agentGuid, "1", "1");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGuid, queueGuid, 1);

            // `Load` comes after all setup calls and before the keyed lookups into `Agents` and
            // `Queues` just below.
            statsMgr.Load();

            mAgt1 = statsMgr.Agents["00165343"];
            mQueue1 = statsMgr.Queues["0013004"];

            // The method name is both the key for the recorded stats and the prefix of every
            // assertion message.
            string testName = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, testName);

            var methodName = testName;

            dynamic dInteractionInfo = new ExpandoObject();

            var dif = stats.InteractionFacts.ToDictionary(true);
            // Each property count is checked before values are compared, so adding or removing a
            // property on a fact type fails here rather than going unnoticed. The expected objects
            // set only some of the properties.
            Assert.IsTrue(dif.Count == 6, $"[{methodName}] Interaction Fact property count has changed [{dif.Count}]");

            dInteractionInfo.InteractionID = stats.InteractionFacts.InteractionID;
            // `EndTime` is 16 minutes 20 seconds after `StartTime`, which is 980 seconds. The
            // device and queue timings below are derived from that span.
            dInteractionInfo.StartTime = "20200525 142656";
            dInteractionInfo.EndTime = "20200525 144316";
            dInteractionInfo.DNIS = "3004";
            dInteractionInfo.ANI = "WFRChatPounder@ChatPounder21130.com";
            dInteractionInfo.CallerID = "TestName21130";

            AssertMock(dif, dInteractionInfo, $"{methodName} InteractionFacts");
            AssertFacts(dif, dInteractionInfo, "InteractionFacts", $"{methodName} InteractionFacts");


            var cif = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(cif.Count == 13, $"[{methodName}] Customer Fact property count has changed [{cif.Count}]");

            dynamic dCustomerInfo = new ExpandoObject();
            dCustomerInfo.InteractionKey = stats.CustomerFacts.InteractionKey;
            dCustomerInfo.CallerNumber = "WFRChatPounder@ChatPounder21130.com";
            dCustomerInfo.IsInternal = false;
            dCustomerInfo.OfferedTimeStamp = "20200525 142656";
            // Answered 7 seconds after offered. This 7 is the queue's `TimeToAnswer` and the
            // device's `ACDRingingTime`.
            dCustomerInfo.AnsweredTimeStamp = "20200525 142703";
            dCustomerInfo.CompletedTimeStamp = "20200525 144316";
            dCustomerInfo.DateKey = 20200525;
            // `TimeKey` matches the time part of `OfferedTimeStamp`. The same key is expected on
            // the queue and device facts.
            dCustomerInfo.TimeKey = 142656;

            AssertMock(cif, dCustomerInfo, $"{methodName} CustomerFact");
            AssertFacts(cif, dCustomerInfo, "CustomerFacts", $"{methodName} CustomerFact");



            var allQfacts = stats.QueueFacts;
            // `QueueFacts` is a two-level dictionary keyed first by the queue DN. The test expects
            // exactly one queue with exactly one inner fact, so each loop below runs once.
            Assert.AreEqual(allQfacts.Count, 1, $"{methodName} AllQueueFacts.Count Expected 1 Was {allQfacts.Count}");
            Assert.IsTrue(allQfacts.ContainsKey("3004"), $"{methodName} AllQueueFacts Expected key 3004 not found.");
            Assert.AreEqual(allQfacts["3004"].Values.Count, 1, $"{methodName} AllQueueFacts[3004].Values.Count Expected 1 was {allQfacts["3004"].Values.Count}");


            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> topLevel in allQfacts)
            {


                foreach (KeyValuePair<string, QueueFacts> qInnerFacts in topLevel.Value)
                {

                    var qFact = qInnerFacts.Value;

                    dif = qFact.ToDictionary();
                    Assert.IsTrue(dif.Count == 36, $"{methodName} QueueFacts property count has changed to {dif.Count}");


                    // The interaction keys are generated rather than recorded, so only their being
                    // set is checked. Their actual values are copied into the expected object.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{methodName} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{methodName} qFact.InteractionKey != Guid.Empty");


                    dynamic dQueueFacts = new ExpandoObject();
                    // The queue fact's `InteractionKey` is expected to equal the interaction
                    // fact's `InteractionID`, which links the two fact types.
                    dQueueFacts.InteractionKey = stats.InteractionFacts.InteractionID;
                    dQueueFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                    dQueueFacts.QueueID = qFact.QueueID;
                    dQueueFacts.NodeID = qFact.NodeID;
                    dQueueFacts.DateKey = 20200525;
                    dQueueFacts.QueueID = "3004";  
                    dQueueFacts.AnswerCount = 1;
                    dQueueFacts.TimeToAnswer = 7;
                    dQueueFacts.TimeKey = 142656;
                    // Agent group 1 both received the offer and answered it, in line with the
                    // single group linked to the queue during setup.
                    dQueueFacts.AnsweringAgentGroup = 1;
                    dQueueFacts.AgentGroup1 = 1;
                    dQueueFacts.OfferedToAgentGroup1TimeStamp = "20200525 142656";

                    AssertMock(dif, dQueueFacts, $"{methodName}");
                    AssertFacts(dif, dQueueFacts, "QueueFacts", $"{methodName} {qFact.QueueID}");
                    
                   
                }
            }



            var allDfacts = stats.DeviceFacts;
            Assert.AreEqual(allDfacts.Count, 1, $"{methodName} AllDevicesFacts.Count Expected 1 was {allDfacts.Count} ");
            // Device facts are keyed by the agent number used in `AddAgent`.
            Assert.IsTrue(allDfacts.ContainsKey("65343"), $"{methodName} AllDevicesFacts.ContainsKey(65343) does not exists ");
            Assert.AreEqual(allDfacts["65343"].Values.Count, 1, $"{methodName} AllDevicesFacts[65343].Values.Count expected 1 was {allDfacts["65343"].Values.Count}");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> topLevel in allDfacts)
            {


                foreach (KeyValuePair<string, DeviceFacts> innerFacts in topLevel.Value)
                {
                    var dFact = innerFacts.Value;

                    // `dif` is reused across sections, so it is cleared and then replaced with
                    // this device fact's dictionary.
                    dif.Clear();
                    dif = null;
                    dif = dFact.ToDictionary();
                    // Device facts have 67 properties. Merged device facts below are expected to
                    // have the same count.
                    Assert.IsTrue(dif.Count == 67, $"[{methodName}] Device Fact property count has changed [{dif.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{methodName} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{methodName} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{methodName} dFact.QueueInteractionKey != Guid.Empty");

                    dynamic dDeviceInfo = new ExpandoObject();
                    dDeviceInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dDeviceInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    dDeviceInfo.InteractionKey = dFact.InteractionKey;
                    dDeviceInfo.DeviceID = "65343";
                    dDeviceInfo.NodeID = "1";
                    dDeviceInfo.GlobalCallID = "ALu4Cbt";
                    dDeviceInfo.DateKey = 20200525;
                    dDeviceInfo.TimeKey = 142656;

                    dDeviceInfo.ACDCount = 1; 
                    // `ACDDuration` is the 980-second offered-to-completed span minus the 7
                    // seconds of ringing, giving 973.
                    dDeviceInfo.ACDDuration = 973;
                    dDeviceInfo.ACDRingingTime = 7;   
                    
                    dDeviceInfo.CompleteTimeStamp = "20200525 144316";
                    dDeviceInfo.OtherPartyDN = "3004";

                    AssertMock(dif, dDeviceInfo, $"{methodName} {dFact.DeviceID}");
                    AssertFacts(dif, dDeviceInfo, "DeviceFacts", $"{methodName} {dFact.DeviceID}");

                }
            }
            // Merged device facts are checked against the same values as the device facts. The
            // exceptions are `OtherPartyDN`, which is not set here, and the "MergedDeviceFacts"
            // category passed to `AssertFacts`.
            foreach (var fact in stats.MergedDeviceFacts)
            {

                dif.Clear();
                dif = null;
                dif = fact.ToDictionary();
                Assert.IsTrue(dif.Count == 67, $"[{methodName}] Device Fact property count has changed [{dif.Count}]");
                Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, $"{methodName} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(fact.InteractionKey != Guid.Empty, $"{methodName} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, $"{methodName} dFact.QueueInteractionKey != Guid.Empty");

                dynamic dDeviceInfo = new ExpandoObject();
                dDeviceInfo.DeviceInteractionKey = fact.DeviceInteractionKey;
                dDeviceInfo.QueueInteractionKey = fact.QueueInteractionKey;
                dDeviceInfo.InteractionKey = fact.InteractionKey;
                dDeviceInfo.DeviceID = "65343";
                dDeviceInfo.NodeID = "1";
                dDeviceInfo.GlobalCallID = "ALu4Cbt";
                dDeviceInfo.DateKey = 20200525;
                dDeviceInfo.TimeKey = 142656;

                dDeviceInfo.ACDCount = 1; 
                dDeviceInfo.ACDDuration = 973;
                dDeviceInfo.ACDRingingTime = 7;   
                
                dDeviceInfo.CompleteTimeStamp = "20200525 144316";

                AssertMock(dif, dDeviceInfo, $"{methodName} {fact.DeviceID}");
                // The device ID in the message tells apart failures from different merged facts
                // when more than one is present.
                AssertFacts(dif, dDeviceInfo, "MergedDeviceFacts", $"{methodName} {fact.DeviceID}");

            }
            
        }






    }
}
