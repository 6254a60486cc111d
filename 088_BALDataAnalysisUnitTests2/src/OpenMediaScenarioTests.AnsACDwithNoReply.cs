/*
 * Runs one call scenario test: it adds an agent, a queue and an agent group to the test data
 * source, loads statistics, reads the recorded multimedia stats for the scenario named after this
 * method, and checks each fact set against expected values. The interaction, customer, queue,
 * device and merged device facts are each turned into a dictionary, their property count is
 * pinned, and then AssertMock and AssertFacts compare that dictionary with an ExpandoObject of
 * expected values. One dynamic variable and one dictionary variable are reused across sections, so
 * each section replaces them first. All expected times come from one call: offered at 12:37:14,
 * answered at 12:37:21 and completed at 12:37:26.
 */
using System;
using System.Dynamic;
using System.Runtime;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using MultiMediaFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;


namespace BAL.DataAnalysis.UnitTests2
{
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDwithNoReply()
        {
            // A new id is made on each run and used twice: once to create the group and once to
            // link that group to the queue.
            Guid agtGrp1Id = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid queueAId = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Lakeside Supply", "3306");
            yf.AddAgentGroup(Global.YoursiteDS, agtGrp1Id, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrp1Id, queueAId, 1);
            // Load runs after all the setup calls so the lookups below can find the new agent and
            // queue; their keys end with the extensions 2301 and 3306 used in setup.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013306"];
            
            // The method name selects which stats GetStats reads and also prefixes every message,
            // so renaming this test changes its input data.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;

       
            MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, testName);

            string msgPrefix = $"CallScenarioCrediting.{testName}";

            
            // Assert: Validate interactionFact
            dynamic interactionData = new ExpandoObject();
            string inGCID = "d0e2179d06054320a21ca38edcbf27b0";
            var interactDict = stats.InteractionFacts.ToDictionary(true);
            // Pinning the property count makes an added or removed fact property fail here, before
            // any value is compared.
            Assert.IsTrue(interactDict.Count == 6,
                $"[{msgPrefix}] Interaction Fact property count has changed [{interactDict.Count}]");
            
            // InteractionID is taken from the result rather than hard-coded, so only the fixed
            // scenario fields are checked for exact values.
            interactionData.InteractionID = stats.InteractionFacts.InteractionID;
            interactionData.StartTime = "20200321 123714";
            interactionData.EndTime = "20200321 123726";
            interactionData.DNIS = "this is my to value";
            interactionData.ANI = "this is my from value";
            interactionData.CallerID = "this is my from value";

            
            // Both helpers get the same dictionary and expectations; AssertFacts also takes the
            // fact set name.
            AssertMock(interactDict, interactionData, $"{msgPrefix} InteractionFacts");
            AssertFacts(interactDict, interactionData, "InteractionFacts", $"{msgPrefix} InteractionFacts");
            
            // Assert: Validate CustomerFact
            CustomerFacts custFacts = stats.CustomerFacts;
            var customerdict = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(customerdict.Count == 13,
                $"[{msgPrefix}] Customer Fact property count has changed [{customerdict.Count}]");

            // A fresh object keeps members from the interaction expectations out of the customer
            // comparison.
            interactionData = new ExpandoObject();
            interactionData.InteractionKey = custFacts.InteractionKey;
            interactionData.CallerNumber = "this is my from value";
            interactionData.IsInternal = false;
            interactionData.HoldCount = 0;
            interactionData.HoldDuration = 0;
            interactionData.OfferedTimeStamp = "20200321 123714";
            // Answered at 123721 is 7 seconds after the offer at 123714, which matches
            // TimeToAnswer in the queue facts.
            interactionData.AnsweredTimeStamp = "20200321 123721";
            interactionData.CompletedTimeStamp = "20200321 123726";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers.
            interactionData.DateKey = 20200321;
            interactionData.TimeKey = 123714;


            AssertMock(customerdict, interactionData, $"{msgPrefix} CustomerFact");
            AssertFacts(customerdict, interactionData, "CustomerFacts", $"{msgPrefix} CustomerFact");
            

            // Assert: Validate QueueFacts
            var queueFacts = stats.QueueFacts;
            // Assert.AreEqual gets the actual value in the expected position, so the custom
            // message is what shows the real count.
            Assert.AreEqual(queueFacts.Count, 1, $"{msgPrefix} AllQueueFacts.Count Expected 1 Was {queueFacts.Count}");
            Assert.IsTrue(queueFacts.ContainsKey("3306"), $"{msgPrefix} AllQueueFacts Expected key 3306 not found.");
            Assert.AreEqual(queueFacts["3306"].Values.Count, 1,
                $"{msgPrefix} AllQueueFacts[3306].Values.Count Expected 1 was {queueFacts["3306"].Values.Count}");

            // The checks above leave exactly one outer entry, "3306", holding one inner value, so
            // this nested loop runs once.
            foreach (var qFactByQueueId in queueFacts)
            {
                foreach (var qFactByDNIS in qFactByQueueId.Value)
                {
                    QueueFacts qFact = qFactByDNIS.Value;
                    var queuedict = qFact.ToDictionary();
                    Assert.IsTrue(queuedict.Count == 36,
                        $"{msgPrefix} QueueFacts property count has changed to {queuedict.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                        $"{msgPrefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{msgPrefix} qFact.InteractionKey != Guid.Empty");

                    interactionData = new ExpandoObject();
                    // The queue fact's InteractionKey is expected to equal the interaction fact's
                    // InteractionID, which links the two records.
                    interactionData.InteractionKey = stats.InteractionFacts.InteractionID;
                    interactionData.QueueInteractionKey = qFact.QueueInteractionKey;
                    interactionData.QueueID = qFact.QueueID;
                    interactionData.NodeID = qFact.NodeID;
                    interactionData.DateKey = 20200321;
                    interactionData.QueueID = "3306";
                    interactionData.AnswerCount = 1;
                    // 7 seconds = answered 123721 minus offered 123714.
                    interactionData.TimeToAnswer = 7;
                    interactionData.NoReply = 1;
                    interactionData.TimeKey = 123714;
                    interactionData.AnsweringAgentGroup = 101;
                    interactionData.AgentGroup1 = 101;
                    // The offer to the agent group is one second after the queue offer, the same
                    // second as the device TimeKey 123715.
                    interactionData.OfferedToAgentGroup1TimeStamp = "20200321 123715";

                    AssertMock(queuedict, interactionData, msgPrefix);
                   AssertFacts(queuedict, interactionData, "QueueFacts", $"{msgPrefix} {qFact.QueueID}");
                }
            }

            // Assert: Validate DeviceFacts
            var allDeviceFacts = stats.DeviceFacts;
            Assert.AreEqual(allDeviceFacts.Count, 1,
                $"{msgPrefix} AllDevicesFacts.Count Expected 1 was {allDeviceFacts.Count} ");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), $"{msgPrefix} AllDevicesFacts.ContainsKey(2301) does not exists ");
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 1,
                $"{msgPrefix} AllDevicesFacts[2301].Values.Count expected 1 was {allDeviceFacts["2301"].Values.Count}");

            foreach (var devFactDict in allDeviceFacts)
            {
                foreach (var devFact in devFactDict.Value)
                {
                    DeviceFacts dFact = devFact.Value;
                    // The interaction dictionary has already been checked, so the variable is
                    // reused to hold this device's dictionary.
                    interactDict.Clear();
                    interactDict = null;
                    interactDict = dFact.ToDictionary();
                    Assert.IsTrue(interactDict.Count == 67,
                        $"[{msgPrefix}] Device Fact property count has changed [{interactDict.Count}]");
                    
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty,
                        $"{msgPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msgPrefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msgPrefix} dFact.QueueInteractionKey != Guid.Empty");

                    interactionData = new ExpandoObject();
                    interactionData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    interactionData.QueueInteractionKey = dFact.QueueInteractionKey;
                    interactionData.InteractionKey = dFact.InteractionKey;
                    interactionData.DeviceID = "2301";
                    interactionData.NodeID = "1";
                    // Only the per-device check compares GlobalCallID with inGCID; the merged
                    // check below leaves it out.
                    interactionData.GlobalCallID = inGCID;
                    interactionData.DateKey = 20200321;
                    interactionData.TimeKey = 123715;
                    interactionData.ACDCount = 1;
                    interactionData.NoReply = 1;
                    // Both values follow from the timestamps: ACDDuration 5 = completed 123726
                    // minus answered 123721, and ACDRingingTime 6 = answered 123721 minus offered
                    // to the device at 123715.
                    interactionData.ACDDuration = 5;
                    interactionData.ACDRingingTime = 6;
                    interactionData.CompleteTimeStamp = "20200321 123726";
                    // The other party is the queue's extension, because the call reached the agent
                    // through queue 3306.
                    interactionData.OtherPartyDN = "3306";
                    AssertMock(interactDict, interactionData, $"{msgPrefix} {dFact.DeviceID}");
                    // Here the fact set name is null, while the merged check below passes
                    // "DeviceFacts".
                    AssertFacts(interactDict, interactionData, null, $"{msgPrefix} {dFact.DeviceID}");
                }
            }
            
            //-------------------------------------------------------------------------------------------
            //--------------------------MERGED DEVICE FACT ASSERTIONS------------------------------------
            //-------------------------------------------------------------------------------------------
            var mergedDeviceFacts = stats.MergedDeviceFacts;
            
            // No count is asserted for the merged facts, so an empty collection makes this loop
            // skip all its checks. The Clear call depends on interactDict being set, and the
            // device loop above always sets it because its count was asserted as one.
            foreach (DeviceFacts dFact in mergedDeviceFacts)
            {
                
                interactDict.Clear();
                interactDict = null;
                
                interactDict = dFact.ToDictionary();
                Assert.IsTrue(interactDict.Count == 67,
                    $"[{msgPrefix}] Device Fact property count has changed [{interactDict.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty,
                    $"{msgPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msgPrefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msgPrefix} dFact.QueueInteractionKey != Guid.Empty");

                //-------------------------------------------------------------
                interactionData = new ExpandoObject();;
                interactionData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                interactionData.QueueInteractionKey = dFact.QueueInteractionKey;
                interactionData.InteractionKey = dFact.InteractionKey;
                interactionData.DeviceID = "2301";
                interactionData.NodeID = "1";
                interactionData.DateKey = 20200321;
                interactionData.TimeKey = 123715;
                interactionData.ACDCount = 1;
                interactionData.NoReply = 1;
                interactionData.ACDDuration = 5;
                interactionData.ACDRingingTime = 6;
                interactionData.CompleteTimeStamp = "20200321 123726";
                AssertMock(interactDict, interactionData, $"{msgPrefix} {dFact.DeviceID}");
                AssertFacts(interactDict, interactionData, "DeviceFacts", $"{msgPrefix} {dFact.DeviceID}");
            }
            
        }
    }
}
