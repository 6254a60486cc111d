/*
 * Builds a configuration with one agent, two media queues and one agent group serving both queues,
 * loads it into the device manager, then reads the statistics recorded for a supervisor
 * transferring an email from queue 3304 to queue 3305. Each fact table (interaction, customer,
 * queue, device and merged device facts) is converted to a name/value dictionary and its property
 * count is checked. An ExpandoObject of expected values is then built and passed with the
 * dictionary to AssertMock and AssertFacts. Generated keys are copied from the actual facts, while
 * timestamps and durations are fixed values that must agree with one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using system = System;
using NUnit.Framework;
using NUnit.Framework.Internal;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.Configuration;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    // These tests cover Supervisor scenarios for Email and Web chat

    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// Expected timeline: offered to 3304 at 14:08:36, moved to 3305 seven seconds later,
        /// offered to group 101 at 14:08:51, answered by agent 2301 at 14:08:56 and completed at
        /// 14:09:11.
        /// </summary>
        [Test()]
        public void Supervisor_TransferFromQueueToQueue()
        {
            var agentGroupKey = Guid.NewGuid();

            // Agent 2301 is placed on media server "1", the same server as both queues, so the
            // configuration can route the email to it.
            yf.AddAgent(Devices.Global.YoursiteDS, 2301, true, true, "1");

            // The returned keys are needed to attach the agent group to each queue.
            var queueKey = yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "Harbor Supply", "3304");
            var mailboxKey = yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "General Inquiries", "3305");

            yf.AddAgentGroup(Devices.Global.YoursiteDS, agentGroupKey, "101", "101");
            // Group 101 is linked to both queues with the same last argument, so queue 3305 can
            // offer the email to it and record 101 as AgentGroup1.
            yf.AddAgentGroupToQueue(Devices.Global.YoursiteDS, agentGroupKey, queueKey, 1);
            yf.AddAgentGroupToQueue(Devices.Global.YoursiteDS, agentGroupKey, mailboxKey, 1);
            ((DeviceMgr)statsMgr).Load();

            // These lookups only succeed after the Load above; the keys are the configured number
            // with 001 in front, so 2301 becomes 0012301.
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0012301"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0013304"];
            mQueue2 = ((DeviceMgr)statsMgr).Queues["0013305"];


            // The method name locates this scenario's recorded input under TestFolder and labels
            // every assertion message.
            var TestName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, TestName);

            var Mark = $"EmailScenarioTests.{TestName}";


            // A dynamic ExpandoObject lets each section set only the properties it expects; a new
            // one is created per section and per fact so earlier values cannot carry over.
            dynamic result = new ExpandoObject();
            Dictionary<string, string> dict;

            dict = stats.InteractionFacts.ToDictionary(true);
            // The count guard fails whenever a property is added to or removed from the fact type,
            // forcing these expectations to be revisited.
            Assert.IsTrue(dict.Count == 6, $"[{Mark}] Interaction Fact property count has changed [{dict.Count}]");
            // The interaction ID is generated, so it is copied from the actual facts rather than
            // predicted.
            result.InteractionID = stats.InteractionFacts.InteractionID;
            result.StartTime = "20200318 140836";
            result.EndTime = "20200318 140911";
            result.DNIS = "support.inbox@mail.example";
            result.ANI = "sample.sender@contact.example";
            result.CallerID = "Sample Sender";

            AssertMock(dict, result, $"{Mark} InteractionFacts");

            AssertFacts(dict, result, "InteractionFacts", $"{Mark} InteractionFacts");


            //	# CustomerFacts
            dict = stats.CustomerFacts.ToDictionary();
            // Customer facts are held to 13 properties, of which the ones below are checked.
            Assert.IsTrue(dict.Count == 13, $"[{Mark}] Customer Fact property count has changed [{dict.Count}]");

            result = new ExpandoObject();

            // The key is generated at run time, so it is taken from the actual facts.
            result.InteractionKey = stats.CustomerFacts.InteractionKey;
            result.CallerNumber = "sample.sender@contact.example";
            result.IsInternal = false;
            result.HoldCount = 0;
            result.HoldDuration = 0;
            // The wait is 20 seconds (140836 to 140856) and the talk time 15 seconds (140856 to
            // 140911).
            result.OfferedTimeStamp = "20200318 140836";
            result.AnsweredTimeStamp = "20200318 140856";
            result.CompletedTimeStamp = "20200318 140911";
            // DateKey and TimeKey are the date and time parts of the offered timestamp.
            result.DateKey = 20200318;
            result.TimeKey = 140836;

            AssertMock(dict, result, $"{Mark} CustomerFact");

            AssertFacts(dict, result, "CustomerFacts", $"{Mark} CustomerFact");


            //	# QueueFacts
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts;

            queueFacts = stats.QueueFacts;
            // Both queues must appear, each with exactly one fact, because the email visited each
            // queue once.
            Assert.AreEqual(queueFacts.Count, 2, $"{Mark} AllQueueFacts.Count Expected 2 Was {queueFacts.Count}");

            Assert.IsTrue(queueFacts.ContainsKey("3304"), $"{Mark} AllQueueFacts Expected key 3304 not found.");
            Assert.AreEqual(queueFacts["3304"].Values.Count, 1, $"{Mark} AllQueueFacts[3304].Values.Count Expected 1 was {queueFacts["3304"].Values.Count}");

            Assert.IsTrue(queueFacts.ContainsKey("3305"), $"{Mark} AllQueueFacts Expected key 3305 not found.");
            Assert.AreEqual(queueFacts["3305"].Values.Count, 1, $"{Mark} AllQueueFacts[3305].Values.Count Expected 1 was {queueFacts["3305"].Values.Count}");


            // The outer key is the queue ID; the inner dictionary holds that queue's facts.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> pair in queueFacts)// from QueueFacts["3304"] or QueueFacts["3305"])
            {
                foreach (KeyValuePair<string, QueueFacts> qPair in pair.Value) // from QueueFacts["3304"] or QueueFacts["3305"] as above
                {
                    var qFact = qPair.Value;
                    dict = qFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 36, $"{Mark} QueueFacts property count has changed to {dict.Count}");

                    // The keys are copied into the expected values below, so they are checked for
                    // non-empty values first.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{Mark} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{Mark} qFact.InteractionKey != Guid.Empty");

                    dict = qFact.ToDictionary();

                    result = new ExpandoObject();

                    // Linking each queue fact to the interaction means its InteractionKey must
                    // equal InteractionFacts.InteractionID.
                    result.InteractionKey = stats.InteractionFacts.InteractionID;
                    result.QueueInteractionKey = qFact.QueueInteractionKey;
                    result.QueueID = qFact.QueueID;
                    result.NodeID = qFact.NodeID;
                    result.DateKey = 20200318;
                    // Queue 3304 answers nothing and interflows to 3305 after 7 seconds, at 140836
                    // + 7 = 140843.
                    if (qFact.QueueID == "3304")
                    {
                        result.QueueID = "3304";
                        result.AnswerCount = 0;
                        result.InterflowCount = 1;
                        result.TimeToInterflow = 7;
                        result.InterflowDestination = "3305";
                        result.Junk = 0;
                        result.TimeKey = 140836;
                    }
                    // 3305 starts at 140843, where 3304 left off; 13 seconds to answer gives
                    // 140856, the customer's answered time, and it offered to group 101 at 140851.
                    if (qFact.QueueID == "3305")
                    {
                        result.QueueID = "3305";
                        result.AnswerCount = 1;
                        result.TimeToAnswer = 13;
                        result.TimeKey = 140843;

                        result.OfferedToAgentGroup1TimeStamp = "20200318 140851";
                        result.AgentGroup1 = "101";
                        result.AnsweringAgentGroup = "101";
                    }

                    AssertMock(dict, result, Mark);

                    AssertFacts(dict, result, "QueueFacts", $"{Mark} {qFact.QueueID}");
                }
            }

            //	# DeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> deviceFacts;

            deviceFacts = stats.DeviceFacts;

            // Only agent 2301 handled the email, so a single device entry is expected.
            Assert.AreEqual(deviceFacts.Count, 1, $"{Mark} AllDevicesFacts.Count Expected 1 was {deviceFacts.Count} ");


            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> pair in deviceFacts)
            {
                foreach (KeyValuePair<string, DeviceFacts> devPair in pair.Value)
                {
                    DeviceFacts dFact = devPair.Value;
                    dict.Clear();
                    dict = null;
                    dict = (dFact.ToDictionary());

                    // Device facts carry 67 properties.
                    Assert.IsTrue(dict.Count == 67, $"[{Mark}] Device Fact property count has changed [{dict.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{Mark} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{Mark} dFact.InteractionKey != Guid.Empty");
                    // A device fact must point back to both the interaction and the queue visit
                    // that delivered it.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{Mark} dFact.QueueInteractionKey != Guid.Empty");

                    result = new ExpandoObject();

                    result.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    result.QueueInteractionKey = dFact.QueueInteractionKey;
                    result.InteractionKey = dFact.InteractionKey;
                    result.DeviceID = dFact.DeviceID;
                    result.NodeID = dFact.NodeID;
                    result.DateKey = 20200318;


                    // Agent 2301 has one ACD contact.
                    result.DeviceID = "2301";
                    result.ACDCount = 1;
                    // Ringing 5 seconds from the group offer at 140851 reaches the 140856 answer.
                    result.ACDRingingTime = 5;
                    result.TimeKey = 140851;
                    result.GlobalCallID = "avJmd8";


                    // The ACD duration of 15 seconds runs from 140856 to the 140911 completion.
                    result.ACDDuration = 15;
                    result.TimeKey = 140851;
                    result.CompleteTimeStamp = "20200318 140911";
                    // The other party is queue 3305, which delivered the email, not 3304.
                    result.OtherPartyDN = "3305";

                    AssertMock(dict, result, $"{Mark} {dFact.DeviceID}");

                    // Here the section name is null, while the merged loop below passes
                    // "DeviceFacts".
                    AssertFacts(dict, result, null, $"{Mark} {dFact.DeviceID}");
                }
            }

            // Merged device facts are held to the same expected values as the per-device facts, so
            // both views must agree for this single-agent scenario.
            foreach (DeviceFacts dFact in stats.MergedDeviceFacts)
            {
                dict.Clear();
                dict = null;
                dict = (dFact.ToDictionary());

                Assert.IsTrue(dict.Count == 67, $"[{Mark}] Device Fact property count has changed [{dict.Count}]");

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{Mark} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{Mark} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{Mark} dFact.QueueInteractionKey != Guid.Empty");

                result = new ExpandoObject();

                result.DeviceInteractionKey = dFact.DeviceInteractionKey;
                result.QueueInteractionKey = dFact.QueueInteractionKey;
                result.InteractionKey = dFact.InteractionKey;
                result.DeviceID = dFact.DeviceID;
                result.NodeID = dFact.NodeID;
                result.DateKey = 20200318;


                // The expected values repeat the per-device block above, so a change to one block
                // needs the same change in the other.
                result.DeviceID = "2301";
                result.ACDCount = 1;
                result.ACDRingingTime = 5;
                result.TimeKey = 140851;
                result.GlobalCallID = "avJmd8";


                result.ACDDuration = 15;
                result.TimeKey = 140851;
                result.CompleteTimeStamp = "20200318 140911";
                result.OtherPartyDN = "3305";

                AssertMock(dict, result, $"{Mark} {dFact.DeviceID}");

                // The section name "DeviceFacts" is passed here, where the per-device loop passes
                // null.
                AssertFacts(dict, result, "DeviceFacts", $"{Mark} {dFact.DeviceID}");
            }
        }
    }
}
