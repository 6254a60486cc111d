/*
 * Checks the multimedia statistics built for a chat that is first offered to queue 4002,
 * interflows to queue 4001 and is answered there. The test registers two agents, two queues and
 * two agent groups through yf, loads statsMgr, then fetches recorded stats through GetStats using
 * the test's own method name. It then compares each fact set in turn (interaction, customer,
 * per-queue, per-device and merged device facts) against ExpandoObject expectations via AssertMock
 * and AssertFacts. Before each comparison it asserts the fact's property count, and it copies
 * generated keys from the actual facts into the expectations after checking them to be non-empty.
 */
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Common;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        #region Supervised Transfer / Transfer / Conferenced

        /// <summary>
        /// Runs as an NUnit test; the method's name also matters at run time, because it is read
        /// back through reflection further down.
        /// </summary>
        [NUnit.Framework.Test()]
        public void CC_Supervisor_TransferFromQueueToQueue()
        {
            // Arrange
            var ag1 = Guid.NewGuid();
            // The two group Guids are new on every run, so no expectation can rest on their
            // values; they only link each group to its queue below.
            var ag2 = Guid.NewGuid();

            // Both agents use node "1", the same key the queues below use to pick their media
            // server from mMediaservers.
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1"); //add agent
            yf.AddAgent(Global.YoursiteDS, 1402, true, true, "1"); //add agent
                                         //add queues
            var chatQueueId = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "FirstChatQ", "4001");
            // Despite its name, emailQueueId holds the second chat queue, 4002, which is the queue
            // the interaction's DNIS points to.
            var emailQueueId = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "SecondChatQ", "4002");

            //add agentgroups
            yf.AddAgentGroup(Global.YoursiteDS, ag1, "101", "101");
            yf.AddAgentGroup(Global.YoursiteDS, ag2, "102", "102");
            // Group 101 is linked to queue 4001 and group 102 to queue 4002, each at level 1; the
            // 4001 queue fact later expects "101" as both AgentGroup1 and AnsweringAgentGroup.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, ag1, chatQueueId, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, ag2, emailQueueId, 1);

            // Load is called only after every yf setup call, and the Agents and Queues lookups
            // that follow read from what it loaded.
            statsMgr.Load();
            // Results go into fields of the partial class rather than locals, so they stay visible
            // to other members of ChatScenarioTests.
            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            mAgt2 = statsMgr.Agents["0011402"];
            mQueue2 = statsMgr.Queues["0014002"];
            #region Setup mock object data

            // GetCurrentMethod returns this test method, so mockName is
            // "CC_Supervisor_TransferFromQueueToQueue"; renaming the method changes the name
            // passed to GetStats and the context text in every assertion message.
            var methodBase = MethodBase.GetCurrentMethod();
            string mockName = methodBase.Name;

            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats actualMulti = GetStats(TestFolder, mockName);

            string contextInfo = string.Format("CallScenarioCrediting.{0}", mockName);
            Dictionary<string, string> actualFactDict = actualMulti.InteractionFacts.ToDictionary(true);
            // The count check pins the fact's shape, so whenever properties are added or removed
            // the expectations below must be revisited before the test passes again.
            Assert.IsTrue(actualFactDict.Count == 6, $"[{contextInfo}] Interaction Fact property count has changed [{actualFactDict.Count}]");

            dynamic expected = new System.Dynamic.ExpandoObject();
            // InteractionID is generated, so it is copied from the actual facts; only the fixed
            // fields after it carry real expectations.
            expected.InteractionID = actualMulti.InteractionFacts.InteractionID;

            expected.StartTime = "20200324 171120";
            expected.EndTime = "20200324 171220";
            // DNIS is 4002, the queue whose fact later records the interflow, not 4001 where the
            // answer is counted.
            expected.DNIS = "4002";
            expected.ANI = "visitor@mail.example";
            expected.CallerID = "Visitor";
            AssertMock(actualFactDict, expected, $"{contextInfo} InteractionFacts");
            AssertFacts(actualFactDict, expected, "InteractionFacts", $"{contextInfo} InteractionFacts");

            #endregion

            #region CustomerFacts

            var actualCustomerFact = actualMulti.CustomerFacts;
            actualFactDict = actualCustomerFact.ToDictionary();

            Assert.IsTrue(actualFactDict.Count == 13, $"[{contextInfo}] Customer Fact property count has changed [{actualFactDict.Count}]");

            expected = new System.Dynamic.ExpandoObject();
            // InteractionKey is copied from the actual fact; the hold values must be zero, and the
            // three time stamps run 30 seconds apart in turn: offered 171120, answered 171150,
            // completed 171220.
            expected.InteractionKey = actualCustomerFact.InteractionKey;
            expected.CallerNumber = "visitor@mail.example";
            expected.IsInternal = false;
            expected.HoldCount = 0;
            expected.HoldDuration = 0;
            expected.OfferedTimeStamp = "20200324 171120";
            expected.AnsweredTimeStamp = "20200324 171150"; expected.CompletedTimeStamp = "20200324 171220";
            // DateKey and TimeKey are integers matching the date and time parts of the offered
            // time stamp.
            expected.DateKey = 20200324;
            expected.TimeKey = 171120;

            AssertMock(actualFactDict, expected, $"{contextInfo} CustomerFact");
            AssertFacts(actualFactDict, expected, "CustomerFacts", $"{contextInfo} CustomerFact");

            #endregion CustomerFacts

            #region QueueFacts

            var actualQueueFactDict = actualMulti.QueueFacts;
            // Exactly one queue fact per queue is expected: one for 4002, where the chat was
            // offered first, and one for 4001, where it interflowed to.
            Assert.AreEqual(actualQueueFactDict.Count, 2, $"{contextInfo} AllQueueFacts.Count Expected 2 Was {actualQueueFactDict.Count}");

            Assert.IsTrue(actualQueueFactDict.ContainsKey("4001"), $"{contextInfo} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(actualQueueFactDict["4001"].Values.Count, 1, $"{contextInfo} AllQueueFacts[4001].Values.Count Expected 1 was {actualQueueFactDict["4001"].Values.Count}");

            Assert.IsTrue(actualQueueFactDict.ContainsKey("4002"), $"{contextInfo} AllQueueFacts Expected key 4002 not found.");
            Assert.AreEqual(actualQueueFactDict["4002"].Values.Count, 1, $"{contextInfo} AllQueueFacts[4002].Values.Count Expected 1 was {actualQueueFactDict["4002"].Values.Count}");

            // The outer key is the queue number and the inner dictionary holds that queue's facts;
            // expectations are rebuilt from scratch for each fact.
            foreach (KeyValuePair<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> pair in actualQueueFactDict)
            {
                //Dictionary <"4001", Queue Fact> pair
                foreach (KeyValuePair<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts> kp in pair.Value)
                {
                    jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts actualQFact = kp.Value;

                    actualFactDict = actualQFact.ToDictionary();
                    Assert.IsTrue(actualFactDict.Count == 36, $"{contextInfo} QueueFacts property count has changed to {actualFactDict.Count}");

                    Assert.IsTrue(actualQFact.QueueInteractionKey != Guid.Empty, $"{contextInfo} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(actualQFact.InteractionKey != Guid.Empty, $"{contextInfo} qFact.InteractionKey != Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    // A queue fact's InteractionKey must equal the interaction's InteractionID,
                    // tying both fact sets to the same chat; the other keys are copied from the
                    // actual fact.
                    expected.InteractionKey = actualMulti.InteractionFacts.InteractionID;
                    expected.QueueInteractionKey = actualQFact.QueueInteractionKey;
                    expected.QueueID = actualQFact.QueueID;
                    expected.NodeID = actualQFact.NodeID;
                    expected.DateKey = 20200324;

                    // A QueueID other than 4002 or 4001 would fall through with only the shared
                    // expectations, but the key checks above already rule that case out.
                    if (actualQFact.QueueID == "4002")
                    {
                        expected.QueueID = "4002";
                        expected.AnswerCount = 0;
                        expected.InterflowCount = 1;
                        // The numbers agree across queues: 26 seconds after this fact's 171120
                        // TimeKey is 171146, the TimeKey expected on queue 4001.
                        expected.TimeToInterflow = 26;
                        expected.InterflowDestination = "4001";
                        expected.TimeToAnswer = 0;
                        expected.TimeKey = 171120;
                    }
                    else if (actualQFact.QueueID == "4001")
                    {
                        expected.QueueID = "4001";
                        expected.AnswerCount = 1;
                        // Four seconds after 171146 gives 171150, the customer's answered time;
                        // the offer to group 101 at 171147 falls in between.
                        expected.TimeToAnswer = 4;
                        expected.TimeKey = 171146;
                        expected.OfferedToAgentGroup1TimeStamp = "20200324 171147";
                        expected.AgentGroup1 = "101";
                        expected.AnsweringAgentGroup = "101";
                    }
                    AssertMock(actualFactDict, expected, contextInfo);
                    // The section name passed to AssertFacts names the fact type, while the
                    // per-device check below passes null instead.
                    AssertFacts(actualFactDict, expected, "QueueFacts", $"{contextInfo} {actualQFact.QueueID}");
                }

            }
            #endregion QueueFacts

            #region DeviceFacts

            var actualDeviceFactDict = actualMulti.DeviceFacts;
            // Only device 1401 is expected to have a fact; the count of 1 means none may appear
            // for 1402.
            Assert.AreEqual(actualDeviceFactDict.Count, 1, $"{contextInfo} AllDevicesFacts.Count Expected 1 was {actualDeviceFactDict.Count} ");
            Assert.IsTrue(actualDeviceFactDict.ContainsKey("1401"), $"{contextInfo} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(actualDeviceFactDict["1401"].Values.Count, 1, $"{contextInfo} AllDevicesFacts[1401].Values.Count expected 1 was {actualDeviceFactDict["1401"].Values.Count}");

            foreach (KeyValuePair<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>> pair in actualDeviceFactDict)
            {
                //Dictionary < "1401", Device Fact> pair
                foreach (KeyValuePair<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts> kp in pair.Value)
                {
                    jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts actualDFact = kp.Value;
                    // Clear empties the dictionary left from the previous fact before the variable
                    // is replaced; it is null only until the next line, so later Clear calls
                    // always find a dictionary.
                    actualFactDict.Clear();
                    actualFactDict = null;
                    actualFactDict = actualDFact.ToDictionary(); 
                    Assert.IsTrue(actualFactDict.Count == 67, $"[{contextInfo}] Device Fact property count has changed [{actualFactDict.Count}]");

                    Assert.IsTrue(actualDFact.DeviceInteractionKey != Guid.Empty, $"{contextInfo} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(actualDFact.InteractionKey != Guid.Empty, $"{contextInfo} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(actualDFact.QueueInteractionKey != Guid.Empty, $"{contextInfo} dFact.QueueInteractionKey != Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    expected.DeviceInteractionKey = actualDFact.DeviceInteractionKey;
                    expected.QueueInteractionKey = actualDFact.QueueInteractionKey;
                    expected.InteractionKey = actualDFact.InteractionKey;
                    expected.NodeID = "1";
                    // GlobalCallID is a fixed literal rather than copied from the actual fact, so
                    // it must match the recorded data exactly.
                    expected.GlobalCallID = "4fc676bb-06d7-4dc0-ac52-5e1d6f63b772";
                    expected.DateKey = 20200324;

                    expected.DeviceID = "1401";
                    expected.ACDCount = 1;
                    // Three seconds of ringing from the 171147 TimeKey reaches 171150, and 30
                    // seconds of ACD duration from there reaches the 171220 completion.
                    expected.ACDRingingTime = 3;
                    expected.ACDDuration = 30;
                    expected.TimeKey = 171147;
                    expected.CompleteTimeStamp = "20200324 171220";
                    // OtherPartyDN is expected to be 4001, not 4002, the interaction's DNIS.
                    expected.OtherPartyDN = "4001";

                    AssertMock(actualFactDict, expected, $"{contextInfo} {actualDFact.DeviceID}");
                    AssertFacts(actualFactDict, expected, null, $"{contextInfo} {actualDFact.DeviceID}");
                }
            }

            // The merged device facts have no count assertion, so an empty collection passes this
            // loop without any check.
            foreach (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts mergedDFact in actualMulti.MergedDeviceFacts)
            {

                actualFactDict.Clear();
                actualFactDict = null;
                actualFactDict = mergedDFact.ToDictionary();

                Assert.IsTrue(actualFactDict.Count == 67, $"[{contextInfo}] Device Fact property count has changed [{actualFactDict.Count}]");

                Assert.IsTrue(mergedDFact.DeviceInteractionKey != Guid.Empty, $"{contextInfo} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mergedDFact.InteractionKey != Guid.Empty, $"{contextInfo} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mergedDFact.QueueInteractionKey != Guid.Empty, $"{contextInfo} dFact.QueueInteractionKey != Guid.Empty");

                expected = new System.Dynamic.ExpandoObject();
                expected.DeviceInteractionKey = mergedDFact.DeviceInteractionKey;
                expected.QueueInteractionKey = mergedDFact.QueueInteractionKey;
                expected.InteractionKey = mergedDFact.InteractionKey;
                // The merged expectations match the per-device ones, except that GlobalCallID and
                // OtherPartyDN are left unset here.
                expected.NodeID = "1";
                expected.DateKey = 20200324;

                expected.DeviceID = "1401";
                expected.ACDCount = 1;
                expected.ACDRingingTime = 3;
                expected.ACDDuration = 30;
                expected.TimeKey = 171147;
                expected.CompleteTimeStamp = "20200324 171220";

                AssertMock(actualFactDict, expected, $"{contextInfo} {mergedDFact.DeviceID}");
                // Unlike the per-device loop, this call passes "DeviceFacts" as the section name.
                AssertFacts(actualFactDict, expected, "DeviceFacts", $"{contextInfo} {mergedDFact.DeviceID}");

            }
            #endregion DeviceFacts

        }

        #endregion

    }
}
