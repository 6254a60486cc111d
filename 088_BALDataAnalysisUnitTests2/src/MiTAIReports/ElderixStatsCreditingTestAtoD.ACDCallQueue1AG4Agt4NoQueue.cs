/*
 * Checks the statistics for one recorded call: an external caller reaches messaging port 1501,
 * which blind-transfers the call into queue 1700, and agent 1004 of agent group 103 answers there.
 * The setup calls before statsMgr.Load() supply the agent, queue and port. GetStats then reads the
 * result using the test method's own name. Each fact group (interaction, customer, queue, per-leg
 * device and merged device) is turned into a dictionary and its field count is checked. The
 * dictionary is then passed to AssertMock and AssertFacts together with an ExpandoObject of
 * expected values. The expected objects for the interaction, customer, queue and merged device
 * facts are stored in mCallBible.Facts under fixed keys, while the per-leg device expectations are
 * only asserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
        [Test]
        public void ACDCallQueue1AG4Agt4NoQueue()
        {
            // Declared dynamic so each expected field can be added as a member by name at run
            // time; the variable is reused for every fact group's expected values.
            dynamic yourDS = new System.Dynamic.ExpandoObject();
            // Extension 1004 is passed with "3" and type Agent, and the agent call repeats 1004
            // and "3"; the device and merged facts later expect NodeID 3 for 1004.
            yf.AddExtn(Global.YoursiteDS, "3", "1004", ExtensionTypes.Agent);
            yf.AddAgent(Global.YoursiteDS, 1004, true, true, "3");

            // Queue 1700 is passed with media server "2", matching the NodeID 2 and QueueID 1700
            // that the queue fact expects.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            // Port 1501 is passed with media server "1", matching the NodeID 1 expected for both
            // 1501 legs and the merged 1501 fact.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
            // All setup comes before Load, so the agent, queue and port above are in place when it
            // runs.
            statsMgr.Load();

            // The running test's name is the argument to GetStats and also forms the tag that
            // labels every failure message.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(methodName);
            // Every later step dereferences stats, so a null here stops the test with a clear
            // message instead of an exception further down.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            Dictionary<string, string> factResults;
            // For this test the tag reads CallScenarioCrediting.ACDCallQueue1AG4Agt4NoQueue.
            string tag = string.Format("CallScenarioCrediting.{0}", methodName);

            InteractionFacts iFact = stats.InteractionFacts;
            factResults = iFact.ToDictionary(true);
            // The exact count trips whenever a field is added to or removed from the interaction
            // fact, which forces the expected values below to be looked at again.
            Assert.IsTrue(factResults.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", tag, factResults.Count));

            yourDS = new System.Dynamic.ExpandoObject();
            yourDS.InteractionID = iFact.InteractionID;
            yourDS.ANI = "2345678";
            yourDS.DNIS = "1501";
            // A start of 131126 and an end of 131151 give a 25-second call; the customer fact's
            // offered and completed stamps repeat these two times.
            yourDS.StartTime = "20200409 131126";
            yourDS.EndTime = "20200409 131151";
            yourDS.CallerID = "C.External 2";

            AssertMock(factResults, yourDS, string.Format("{0} InteractionFact", tag));
            AssertFacts(factResults, yourDS, string.Format("{0} InteractionFact", tag));
            // Only the values set on the expected object are stored, not the whole fact
            // dictionary.
            mCallBible.Facts.Add("InteractionFacts", yourDS);

            iFact = null;
            factResults.Clear(); factResults = null;

            CustomerFacts custFact = stats.CustomerFacts;
            factResults = custFact.ToDictionary();
            Assert.IsTrue(custFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(factResults.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", tag, factResults.Count));

            yourDS = new System.Dynamic.ExpandoObject();
            // The key is copied from the actual fact, so comparing it cannot catch a wrong key;
            // the non-empty check above is the only real test of it.
            yourDS.InteractionKey = custFact.InteractionKey;
            yourDS.CallerNumber = "2345678";
            yourDS.OtherPartyDN = "1004";
            yourDS.IsInternal = false;
            yourDS.GlobalCallID = "B3B229693A79015C8A26";
            yourDS.OfferedTimeStamp = "20200409 131126";
            // Answered at 131131, 5 seconds after the 131126 offer; the queue and agent figures
            // below count from 131127, which gives 4.
            yourDS.AnsweredTimeStamp = "20200409 131131";
            yourDS.CompletedTimeStamp = "20200409 131151";
            // DateKey and TimeKey split the offered stamp 20200409 131126 into its date and time
            // parts as integers.
            yourDS.DateKey = 20200409;
            yourDS.TimeKey = 131126;

            AssertMock(factResults, yourDS, string.Format("{0} CustomerFact", tag));
            AssertFacts(factResults, yourDS, string.Format("{0} CustomerFact", tag));
            mCallBible.Facts.Add("CustomerFacts", yourDS);

            custFact = null;
            factResults.Clear(); factResults = null;

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
            // Exactly one queue, 1700, with one fact under it is expected, so the nested loops
            // below run once and store only QueueFacts1.
            Assert.AreEqual(1, allQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1,  allQueueFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

            // Numbering starts at 1 and is post-incremented, so the first stored key is
            // QueueFacts1.
            int queueFactKey = 1;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> agentQueues in allQueueFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> agentQueue in agentQueues.Value)
                {
                    QueueFacts qFact = agentQueue.Value;
                    factResults = qFact.ToDictionary();
                    Assert.IsTrue(factResults.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", tag, factResults.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    yourDS = new System.Dynamic.ExpandoObject();
                    yourDS.QueueInteractionKey = qFact.QueueInteractionKey; 
                    yourDS.InteractionKey = qFact.InteractionKey;
                    yourDS.NodeID = 2; 
                    yourDS.QueueID = 1700;
                    // TimeToAnswer 4 runs from the 131127 offer to agent group 103 up to the
                    // 131131 answer stamp.
                    yourDS.TimeToAnswer = 4;
                    yourDS.AnswerCount = 1;
                    yourDS.AnsweringAgentGroup = 103; 
                    yourDS.AgentGroup1 = 103;
                    yourDS.OfferedToAgentGroup1TimeStamp = "20200409 131127"; 
                    // The transfer-in fields record the single blind transfer from port 1501 that
                    // brought the call into the queue.
                    yourDS.TransferInFromDevice = 1501; 
                    yourDS.TransferInCount = 1;
                    yourDS.TransferInIsBlindTransfer = 1;
                    yourDS.DateKey = 20200409;
                    // TimeKey is the 131126 interaction start, not the 131127 offer to the group.
                    yourDS.TimeKey = 131126;

                    AssertMock(factResults, yourDS, string.Format("{0} QueueFact", tag));
                    AssertFacts(factResults, yourDS, string.Format("{0} QueueFact", tag));
                    mCallBible.Facts.Add(string.Format("QueueFacts{0}", queueFactKey++), yourDS);

                    factResults.Clear(); factResults = null;
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
            // Two devices are expected: port 1501 with two legs and agent 1004 with one.
            Assert.AreEqual(2, allDevicesFacts.Count, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
            Assert.AreEqual(2, allDevicesFacts["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("1004"), "AllDevicesFacts.ContainsKey(1004)");
            Assert.AreEqual(1, allDevicesFacts["1004"].Values.Count, "AllDevicesFacts[1004].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> agentDevice in allDevicesFacts)
            {
                // The first inner entry is treated as leg 0, with an empty QueueInteractionKey,
                // and the second as leg 1, which carries the transfer to the queue; the checks
                // depend on the entries being enumerated in that order.
                if (agentDevice.Key == "1501")
                {
                    DeviceFacts dFact = agentDevice.Value.ElementAt(0).Value;
                    factResults = dFact.ToDictionary();
                    Assert.IsTrue(factResults.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tag, factResults.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    yourDS = new System.Dynamic.ExpandoObject();
                    yourDS.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    yourDS.InteractionKey = dFact.InteractionKey;
                    yourDS.QueueInteractionKey = dFact.QueueInteractionKey;
                    yourDS.OtherPartyDN = "2345678";
                    yourDS.GlobalCallID = "B3B229693A79015C8A09";
                    yourDS.NodeID = 1;
                    yourDS.DeviceID = 1501;
                    yourDS.NonACDCount = 1;
                    // NonACDDuration 1 spans the 131126 start to the 131127 hangup.
                    yourDS.NonACDDuration = 1;
                    yourDS.HangupTimeStamp = "20200409 131127";
                    yourDS.CompleteTimeStamp = "20200409 131127";
                    yourDS.DateKey = 20200409;
                    yourDS.TimeKey = 131126;

                    AssertMock(factResults, yourDS, string.Format("{0} DeviceFacts {1} Leg {2}", tag, agentDevice.Key, 0));
                    AssertFacts(factResults, yourDS, string.Format("{0} DeviceFacts {1} Leg {2}", tag, agentDevice.Key, 0));

                    factResults.Clear(); factResults = null;

                    dFact = agentDevice.Value.ElementAt(1).Value;
                    factResults = dFact.ToDictionary();
                    Assert.IsTrue(factResults.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tag, factResults.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    yourDS = new System.Dynamic.ExpandoObject();
                    yourDS.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    yourDS.InteractionKey = dFact.InteractionKey;
                    yourDS.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On this leg the other party is queue 1700, the transfer target, rather than
                    // the caller.
                    yourDS.OtherPartyDN = "1700";
                    yourDS.GlobalCallID = "B3B229693A79015C8A13";
                    yourDS.NodeID = 1;
                    yourDS.DeviceID = 1501;
                    // Together the three transfer-out fields mark one completed transfer from 1501
                    // to queue 1700.
                    yourDS.TransferOutCount = 1;
                    yourDS.TransferOutToQueue = 1700;
                    yourDS.TransferOutResultIsTransferred = 1;
                    yourDS.HangupTimeStamp = "20200409 131127";
                    yourDS.CompleteTimeStamp = "20200409 131127";
                    yourDS.DateKey = 20200409;
                    yourDS.TimeKey = 131126;

                    AssertMock(factResults, yourDS, string.Format("{0} DeviceFacts {1} Leg {2}", tag, agentDevice.Key, 1));
                    AssertFacts(factResults, yourDS, string.Format("{0} DeviceFacts {1} Leg {2}", tag, agentDevice.Key, 1));

                    factResults.Clear(); factResults = null;
                }
                if (agentDevice.Key == "1004")
                {
                    // 1004 has a single leg, the ACD answer from the queue, so only ElementAt(0)
                    // is read.
                    DeviceFacts dFact = agentDevice.Value.ElementAt(0).Value;
                    factResults = dFact.ToDictionary();
                    Assert.IsTrue(factResults.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tag, factResults.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    yourDS = new System.Dynamic.ExpandoObject();
                    yourDS.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    yourDS.InteractionKey = dFact.InteractionKey;
                    yourDS.QueueInteractionKey = dFact.QueueInteractionKey;
                    yourDS.OtherPartyDN = "2345678";
                    yourDS.GlobalCallID = "B3B229693A79015C8A26";
                    yourDS.NodeID = 3;
                    yourDS.DeviceID = 1004;
                    yourDS.ACDCount = 1;
                    // ACDRingingTime 4 matches the queue's TimeToAnswer: offered at 131127 and
                    // answered at 131131.
                    yourDS.ACDRingingTime = 4;
                    // ACDDuration 20 runs from the 131131 answer to the 131151 hangup.
                    yourDS.ACDDuration = 20;
                    yourDS.WorkTimerCount = 1;
                    // WorkTimerDuration 9 is fixed by the scenario; no timestamp set here yields
                    // it.
                    yourDS.WorkTimerDuration = 9;
                    yourDS.HangupTimeStamp = "20200409 131151";
                    yourDS.CompleteTimeStamp = "20200409 131151";
                    yourDS.DateKey = 20200409;
                    // TimeKey 131127 is the agent leg's own start, one second after the 131126
                    // start of the port legs.
                    yourDS.TimeKey = 131127;

                    AssertMock(factResults, yourDS, string.Format("{0} DeviceFacts {1} Leg {2}", tag, agentDevice.Key, 0));
                    AssertFacts(factResults, yourDS, string.Format("{0} DeviceFacts {1} Leg {2}", tag, agentDevice.Key, 0));

                    factResults.Clear(); factResults = null;
                }
            }

            // Here the merged list is expected to hold one fact per device, so 1501's two legs
            // must appear as one entry while 1004 keeps its single leg.
            List<DeviceFacts> allMergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(2, allMergedDeviceFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "1501"));
            Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "1004"));

            foreach (var mf in allMergedDeviceFacts)
            {
                if (mf.DeviceID == "1501")
                {
                    factResults = mf.ToDictionary();
                    Assert.IsTrue(factResults.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tag, factResults.Count));
                    Assert.IsTrue(mf.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mf.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike leg 0, the merged 1501 fact must carry a non-empty
                    // QueueInteractionKey, as leg 1 does.
                    Assert.IsTrue(mf.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    yourDS = new System.Dynamic.ExpandoObject();
                    yourDS.DeviceInteractionKey = mf.DeviceInteractionKey;
                    yourDS.InteractionKey = mf.InteractionKey;
                    yourDS.QueueInteractionKey = mf.QueueInteractionKey;
                    yourDS.NodeID = 1;
                    yourDS.DeviceID = 1501;
                    // The expected values combine both 1501 legs: the non-ACD count and duration
                    // of leg 0 with the transfer-out fields of leg 1; OtherPartyDN and
                    // GlobalCallID, which differ between the legs, are not set.
                    yourDS.NonACDCount = 1;
                    yourDS.NonACDDuration = 1;
                    yourDS.TransferOutCount = 1;
                    yourDS.TransferOutToQueue = 1700;
                    yourDS.TransferOutResultIsTransferred = 1;
                    yourDS.HangupTimeStamp = "20200409 131127";
                    yourDS.CompleteTimeStamp = "20200409 131127";
                    yourDS.DateKey = 20200409;
                    yourDS.TimeKey = 131126;

                    AssertMock(factResults, yourDS, string.Format("{0} MergedDeviceFacts {1}", tag, mf.DeviceID));
                    AssertFacts(factResults, yourDS, string.Format("{0} MergedDeviceFacts {1}", tag, mf.DeviceID));
                    // DeviceFacts1 and DeviceFacts2 are chosen by device ID rather than by list
                    // position, so the list's order does not change which key each device gets.
                    mCallBible.Facts.Add("DeviceFacts1", yourDS);

                    factResults.Clear(); factResults = null;
                }
                if (mf.DeviceID == "1004")
                {
                    factResults = mf.ToDictionary();
                    Assert.IsTrue(factResults.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tag, factResults.Count));
                    Assert.IsTrue(mf.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mf.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mf.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    yourDS = new System.Dynamic.ExpandoObject();
                    yourDS.DeviceInteractionKey = mf.DeviceInteractionKey;
                    yourDS.InteractionKey = mf.InteractionKey;
                    yourDS.QueueInteractionKey = mf.QueueInteractionKey;
                    // Every value equals the single 1004 leg checked above, since that device has
                    // only one leg to merge.
                    yourDS.NodeID = 3;
                    yourDS.DeviceID = 1004;
                    yourDS.ACDCount = 1;
                    yourDS.ACDRingingTime = 4;
                    yourDS.ACDDuration = 20;
                    yourDS.WorkTimerCount = 1;
                    yourDS.WorkTimerDuration = 9;
                    yourDS.HangupTimeStamp = "20200409 131151";
                    yourDS.CompleteTimeStamp = "20200409 131151";
                    yourDS.DateKey = 20200409;
                    yourDS.TimeKey = 131127;

                    AssertMock(factResults, yourDS, string.Format("{0} MergedDeviceFacts {1}", tag, mf.DeviceID));
                    AssertFacts(factResults, yourDS, string.Format("{0} MergedDeviceFacts {1}", tag, mf.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", yourDS);

                    factResults.Clear(); factResults = null;
                }
            }
        }
    }
}
