/*
 * Replays one chat in which the first agent declines and the second answers, then checks the facts
 * the stats pipeline produces for it. Setup registers two agents, a chat queue on media server "1"
 * and an agent group linked to that queue, then loads the stats manager and fetches the stats for
 * this test's folder and method name. Interaction, customer, queue, device and merged device facts
 * are each turned into dictionaries. Each must keep its exact property count, and is then compared
 * with expected values held in an ExpandoObject through AssertMock and AssertFacts. All
 * registrations must happen before statsMgr.Load so the lookups that follow can find them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        #region Chat Tests

        [Test]
        // This is a test Chat, the first agent DECLINES the chat, and it is answered by the second agent
        // We should see :
        //           IXNID        START               END                 DN          CDN         Direction   ICR                     RC      CONNID
        // ARCHIVE   -1   20200319 155346    20200319 155409 20200319 155425       4001                        Chat        ChatInbound             TXC     25 0511d91c-9559-4d6d-82f0-4a6d54b51cfa       0 
        // CALL      -1   20200319 155425    20200319 155425 20200319 155425       1402 4001   ChatInbound ChatACDQueue    CTQ     15 0511d91c-9559-4d6d-82f0-4a6d54b51cfa       0 
        // CALL      -1   20200319 155356    20200319 155425 20200319 155425       1401 4001   ChatInbound SampleChatQ DTX     10 0511d91c-9559-4d6d-82f0-4a6d54b51cfa       0 

        public void A1Decline_A2Ans()
        {
            // SETUP : The example is setup in a previous step
            //     Global
            //          2 Agents, plus media server is configured for Chat, CLH Publish Enabled
            //          1 chat workflow, no lacp
            //     MCC
            //          1 agent group, no lacp; 1 chat queue with report time 5 seconds; 2 agent in group
            #region Setup

            var agentGroup1ID = Guid.NewGuid();
            //YS
            yf.AddAgent(Devices.Global.YoursiteDS, 1401, true, true, "1");
            // The second agent is registered with the same arguments as the first; only its
            // extension differs, and it is the one that ends up answering.
            yf.AddAgent(Devices.Global.YoursiteDS, 1402, true, true, "1");
            // The returned queue object is kept because the agent group is attached to it below;
            // 4001 is also the DNIS and queue key checked later.
            var ChatQueue = yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "SampleChatQ", "4001");

            //MCC
            yf.AddAgentGroup(Devices.Global.YoursiteDS, agentGroup1ID, "101", "101");
            // Without this link the group would not serve the queue, and the expected
            // AnsweringAgentGroup and AgentGroup1 of 101 could not arise.
            yf.AddAgentGroupToQueue(Devices.Global.YoursiteDS, agentGroup1ID, ChatQueue, 1);


            // Load reads the configuration built above, so the three dictionary lookups that
            // follow would fail if it ran earlier; each key ends in the extension or line
            // registered in setup.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0011401"];
            mAgt2 = statsMgr.Agents["0011402"];
            mQueue1 = statsMgr.Queues["0014001"];


            #endregion    // Setup

            // The method name both selects the stored stats and forms the label, so renaming the
            // test changes which data is read.
            string mthdName = MethodBase.GetCurrentMethod().Name;
            var statsDTO = GetStats(TestFolder, mthdName);

            // Every assertion message starts with this label, so a failure names the scenario.
            string label = string.Format("CallScenarioCrediting.{0}", mthdName);

            #region Validate Interaction Facts

            // Only the fields this scenario pins down are put in the expando; the rest of the fact
            // is left to the helpers.
            dynamic vars = new System.Dynamic.ExpandoObject();
            var iFact = statsDTO.InteractionFacts;
            var ifDictionary = iFact.ToDictionary(true);
            // The count check fails as soon as a property is added to or removed from the
            // interaction fact, which forces this test to be reviewed.
            Assert.IsTrue(
                (ifDictionary.Count == 6
                ),
                string.Format("[{0}] Interaction Fact property count has changed [{1}]", label, ifDictionary.Count));

            // The interaction ID is generated, so it is copied from the actual fact rather than
            // predicted.
            vars.InteractionID = iFact.InteractionID;
            // Start and end match the ARCHIVE row in the header: 15:53:46 to 15:54:25.
            vars.StartTime = "20200319 155346";
            vars.EndTime = "20200319 155425";
            vars.DNIS = "4001";
            vars.ANI = "visitor@chat.example";
            vars.CallerID = "Visitor";

            AssertMock(ifDictionary, vars, string.Format("{0} InteractionFacts", label));

            AssertFacts(ifDictionary, vars, "InteractionFacts", string.Format("{0} InteractionFacts", label));
            #endregion // Validate InteractionFact data

            #region Validate Customer Fact
            var cFact = statsDTO.CustomerFacts;
            var ctDictionary = cFact.ToDictionary();
            // Customer facts must have exactly 13 properties.
            Assert.IsTrue((ctDictionary.Count == 13), string.Format("[{0}] Customer Fact property count has changed [{1}]", label, ctDictionary.Count));

            dynamic ctVars = new System.Dynamic.ExpandoObject();

            // Like the interaction ID, the key is generated and so is taken from the fact itself.
            ctVars.InteractionKey = cFact.InteractionKey;
            ctVars.CallerNumber = "visitor@chat.example";
            ctVars.IsInternal = false;
            ctVars.HoldCount = 0;
            ctVars.HoldDuration = 0;
            ctVars.OfferedTimeStamp = "20200319 155346";
            // Answered at 15:54:09, 23 seconds after the 15:53:46 offer, which is the queue's
            // TimeToAnswer below.
            ctVars.AnsweredTimeStamp = "20200319 155409";
            ctVars.CompletedTimeStamp = "20200319 155425";
            // DateKey and TimeKey split the offered timestamp: "20200319 155346" gives 20200319
            // and 155346.
            ctVars.DateKey = 20200319;
            ctVars.TimeKey = 155346;

            AssertMock(ctDictionary, ctVars, string.Format("{0} CustomerFact", label));

            AssertFacts(ctDictionary, ctVars, "CustomerFacts", string.Format("{0} CustomerFact", label));
            #endregion  // Validate Customer Fact Data

            #region Validate Queue Facts

            // Queue facts are keyed by queue line and then by segment, so each level is counted
            // before the values are inspected.
            var AllQueueFacts = statsDTO.QueueFacts;
            // We have one Queue
            Assert.AreEqual(AllQueueFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", label, AllQueueFacts.Count));
            Assert.IsTrue(AllQueueFacts.ContainsKey("4001"), string.Format("{0} AllQueueFacts Expected key 4001 not found.", label));
            // And in AllQueueFacts[Queue LineID] - we have 1 dictionary for 1 segments
            Assert.AreEqual(AllQueueFacts["4001"].Values.Count, 1, string.Format("{0} AllQueueFacts[4001].Values.Count Expected 1 was {1}", label, AllQueueFacts["4001"].Values.Count));


            // With one queue and one segment the nested loops run once, but they would check every
            // segment if more appeared.
            foreach (var dev in AllQueueFacts)
            {
                foreach (var segment in dev.Value)
                {
                    var qFact = segment.Value;
                    ifDictionary = qFact.ToDictionary();
                    Assert.IsTrue((ifDictionary.Count == 36), string.Format("{0} QueueFacts property count has changed to {1}", label, ifDictionary.Count));
                    // Both keys are generated GUIDs, so only their presence is checked, not their
                    // value.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", label));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", label));

                    vars = new System.Dynamic.ExpandoObject();
                    vars.InteractionKey = iFact.InteractionID;
                    vars.QueueInteractionKey = qFact.QueueInteractionKey;
                    vars.QueueID = qFact.QueueID;
                    vars.NodeID = qFact.NodeID;
                    vars.DateKey = 20200319;

                    // This overwrites the QueueID copied from the fact above, so the literal
                    // "4001" is what gets compared.
                    vars.QueueID = "4001";

                    vars.AnswerCount = 1;
                    // One answer and one requeue: the decline by agent 1401 sends the chat back to
                    // the queue before 1402 answers.
                    vars.RequeueCount = 1;

                    // 155346 to 155409 is 14 seconds to the minute plus 9, giving 23.
                    vars.TimeToAnswer = 23;

                    vars.TimeKey = 155346;
                    vars.AnsweringAgentGroup = 101;
                    vars.AgentGroup1 = 101;
                    // The chat reaches the agent group one second after the interaction starts.
                    vars.OfferedToAgentGroup1TimeStamp = "20200319 155347";

                    AssertMock(ifDictionary, vars, label);

                    AssertFacts(ifDictionary, vars, "QueueFacts", string.Format("{0} {1}", label, qFact.QueueID));
                }
            }

            #endregion // Validate Queue Fact Data

            #region Validate Device Facts

            // Check A1
            var AllDeviceFacts = statsDTO.DeviceFacts;

            // One device entry per agent, each with exactly one segment.
            Assert.AreEqual(AllDeviceFacts.Count, 2, string.Format("{0} AllDevicesFacts.Count Expected 2 was {1} ", label, AllDeviceFacts.Count));
            Assert.IsTrue(AllDeviceFacts.ContainsKey("1401"), string.Format("{0} AllDevicesFacts.ContainsKey(1401) does not exists ", label));
            //And in AllDeviceFacts[Callingdevice LineID] - we have 1 dictionary for 1 segment
            Assert.AreEqual(AllDeviceFacts["1401"].Values.Count, 1, string.Format("{0} AllDevicesFacts[1401].Values.Count expected 1 was {1}", label, AllDeviceFacts["1401"].Values.Count));

            // Check A2
            Assert.IsTrue(AllDeviceFacts.ContainsKey("1402"), string.Format("{0} AllDevicesFacts.ContainsKey(1402) does not exists ", label));
            //And in AllDeviceFacts[Callingdevice LineID] - we have 1 dictionary for 1 segment
            Assert.AreEqual(AllDeviceFacts["1402"].Values.Count, 1, string.Format("{0} AllDevicesFacts[1402].Values.Count expected 1 was {1}", label, AllDeviceFacts["1402"].Values.Count));

            foreach (var dev in AllDeviceFacts)
            {
                foreach (var segment in dev.Value)
                {
                    var dFact = segment.Value;
                    // The old dictionary is emptied in place before the variable is pointed at the
                    // new device dictionary.
                    ifDictionary.Clear(); ifDictionary = null;
                    ifDictionary = dFact.ToDictionary();
                    // Device facts carry 67 properties, and merged device facts are held to the
                    // same count below.
                    Assert.IsTrue((ifDictionary.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", label, ifDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", label));
                    // A device fact must link back to both the interaction and the queue
                    // interaction, so all three keys must be set.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", label));

                    vars = new System.Dynamic.ExpandoObject();
                    vars.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    vars.QueueInteractionKey = dFact.QueueInteractionKey;
                    vars.InteractionKey = dFact.InteractionKey;
                    vars.NodeID = "1";
                    // GlobalCallID is expected only on the per-segment device facts; the merged
                    // checks below do not set it.
                    vars.GlobalCallID = "YgrhS4q";
                    vars.DateKey = 20200319;

                    // Each agent gets its own expectations; a device that is neither 1401 nor 1402
                    // is checked against the common fields only.
                    if (dFact.DeviceID == "1401")
                    {
                        vars.DeviceID = "1401";
                        // The decliner gets a decline and a requeue but no ACD count.
                        vars.ACDDeclineCount = 1;
                        vars.ACDCount = 0;
                        vars.ACDRequeueCount = 1;
                        vars.ACDRequeueTime = 8;
                        vars.TimeKey = 155347;
                    }
                    else if (dFact.DeviceID == "1402")
                    {
                        vars.DeviceID = "1402";
                        vars.ACDDeclineCount = 0;
                        vars.ACDCount = 1;
                        // Ringing runs from TimeKey 155356 to the answer at 155409, which is 13
                        // seconds; the duration runs from 155409 to completion at 155425, which is
                        // 16.
                        vars.ACDRingingTime = 13;
                        vars.ACDDuration = 16;
                        vars.TimeKey = 155356;
                        vars.CompleteTimeStamp = "20200319 155425";
                        // OtherPartyDN is the chat queue line, and it is expected only on the
                        // per-segment fact.
                        vars.OtherPartyDN = "4001";
                    }

                    AssertMock(ifDictionary, vars, string.Format("{0} {1}", label, dFact.DeviceID));

                    // Unlike the other categories, no category name is passed here; the merged
                    // loop passes "DeviceFacts".
                    AssertFacts(ifDictionary, vars, null, string.Format("{0} {1}", label, dFact.DeviceID));
                }
            }
            //Merged DeviceFacts
            var AllMergedDeviceFacts = statsDTO.MergedDeviceFacts;
            // Merged facts are a flat sequence with no segment level, so each element is a fact in
            // its own right.
            foreach (var dev in AllMergedDeviceFacts)
            {
                {
                    ifDictionary.Clear(); ifDictionary = null;
                    ifDictionary = dev.ToDictionary();
                    Assert.IsTrue((ifDictionary.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", label, ifDictionary.Count));
                    Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dev.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dev.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", label));

                    vars = new System.Dynamic.ExpandoObject();
                    vars.DeviceInteractionKey = dev.DeviceInteractionKey;
                    vars.QueueInteractionKey = dev.QueueInteractionKey;
                    vars.InteractionKey = dev.InteractionKey;
                    vars.NodeID = "1";
                    vars.DateKey = 20200319;

                    // The expectations are the same as for the segment facts, except that
                    // GlobalCallID and OtherPartyDN are not set.
                    if (dev.DeviceID == "1401")
                    {
                        vars.DeviceID = "1401";
                        vars.ACDDeclineCount = 1;
                        vars.ACDCount = 0;
                        vars.ACDRequeueCount = 1;
                        vars.ACDRequeueTime = 8;
                        vars.TimeKey = 155347;
                    }
                    else if (dev.DeviceID == "1402")
                    {
                        vars.DeviceID = "1402";
                        vars.ACDDeclineCount = 0;
                        vars.ACDCount = 1;
                        vars.ACDRingingTime = 13;
                        vars.ACDDuration = 16;
                        vars.TimeKey = 155356;
                        vars.CompleteTimeStamp = "20200319 155425";
                    }

                    AssertMock(ifDictionary, vars, string.Format("{0} {1}", label, dev.DeviceID));

                    AssertFacts(ifDictionary, vars, "DeviceFacts", string.Format("{0} {1}", label, dev.DeviceID));
                }
            }
            #endregion // Validate Device Fact Data
        }
        #endregion  // Chat Tests
    }
}
