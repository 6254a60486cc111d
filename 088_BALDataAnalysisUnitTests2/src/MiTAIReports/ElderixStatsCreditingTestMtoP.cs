/*
 * Checks the statistics built from one recorded call against hand-written expected values, for
 * every fact table the call produces. The test registers an agent, a queue and a messaging port,
 * loads the stats, and fetches the result for this scenario. It then walks the tables in order:
 * the interaction fact, the customer fact, the queue facts, the device facts per leg, and the
 * merged device facts. Each expected row is an ExpandoObject passed with the fact's dictionary to
 * AssertMock and AssertFacts. Rows for the interaction, customer, queue and merged device tables
 * are also stored in mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        // [505297] - Negative TimeWorking is causing constraint errors
        [Test]
        public void NegativeWorktimer_505297()
        {
            // The agent extension 65542 is the device that later shows up on node 2 and takes the
            // ACD leg, so its number must match the DeviceID expected in the 65542 device facts.
            yf.AddAgent(Global.YoursiteDS, 65542, true, true, "2");
            // Queue 70074 must exist before loading, because the queue facts and the port's
            // transfer-out leg are both keyed or targeted by this number.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "70074");

            // The virtual receptionist
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "50806");

            // Load runs only after the devices above are added, so the loaded stats can resolve
            // 65542, 70074 and 50806 instead of treating them as unknown numbers.
            statsMgr.Load();

            // The method's own name selects the scenario and forms the table prefix in every
            // failure message, so renaming the test changes which stats GetStats is asked for.
            string currentMethodName = MethodBase.GetCurrentMethod().Name;

            // Every later assertion reads from this one result, so a null here would turn every
            // check below into a null reference failure.
            MitaiCallStats mitaiStats = GetStats(currentMethodName);

            Assert.IsNotNull(mitaiStats, "Stats is NULL");
            Assert.IsNotNull(mitaiStats.DeviceMgr, "DeviceMgr is NULL");

            // Prefixes each assertion message so a failure names both the scenario and the table
            // being checked.
            var tableNamePrefix = string.Format("CallScenarioCrediting.{0}", currentMethodName);

            // The VR InteractionFact
            var iFact = mitaiStats.InteractionFacts;
            // The count check below compares against this dictionary, so adding or removing a
            // field on the fact makes the test fail until the count is updated.
            var iDict = iFact.ToDictionary(true);
            // Guards the field set: with a new field present, the expected object would silently
            // leave it unchecked.
            Assert.IsTrue(iDict.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

            dynamic testObj = new ExpandoObject();

            // The interaction ID is generated during loading, so the expectation copies it from
            // the fact rather than fixing a literal value.
            testObj.InteractionID = iFact.InteractionID;
            testObj.ANI = "22100";
            testObj.DNIS = "55559";
            // Start and end times use the "yyyyMMdd HHmmss" form, which matches the call's offered
            // and cleared timestamps in the customer fact.
            testObj.StartTime = "20200601 152449";
            testObj.EndTime = "20200601 152849";
            testObj.CallerID = "Private Name"; // NAM = Private Name

            // Both checks get the same dictionary and expectation, and any mismatch stops the test
            // here before the row is recorded.
            AssertMock(iDict, testObj, string.Format("{0} InteractionFact", tableNamePrefix));
            AssertFacts(iDict, testObj, string.Format("{0} InteractionFact", tableNamePrefix));

            // The expectation is stored under its table name only after it has passed both checks.
            mCallBible.Facts.Add("InteractionFacts", testObj);

            // Clearing and nulling the locals before reuse keeps one table's values from being
            // compared with the next table's expectation.
            iFact = null;
            iDict.Clear();
            iDict = null; 

            // The CustomerFact
            CustomerFacts cFact = mitaiStats.CustomerFacts;
            // The customer fact's dictionary is built without the argument given to the
            // interaction fact, and its fixed count is 13 rather than 6.
            iDict = cFact.ToDictionary();

            // The interaction key is random, so only its presence is checked and the value itself
            // is copied into the expectation.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iDict.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

            testObj = new ExpandoObject();

            // The copied key ties the customer row to the same interaction the previous table
            // described.
            testObj.InteractionKey = cFact.InteractionKey;
            testObj.CallerNumber = "22100";
            testObj.OtherPartyDN = "65542";
            testObj.IsInternal = false;
            testObj.GlobalCallID = "62193CDBD1CF010AB229"; // Global CallID
            testObj.OfferedTimeStamp = "20200601 152449"; // Card:      <COARns1:EvCall ECD="20200601 152449" ... EvCall>
            testObj.AnsweredTimeStamp = "20200601 152454";// Lna:       <COARns1:EvTalking ECD="20200601 152454" ... EvTalking>
            testObj.CompletedTimeStamp = "20200601 152849";//Hangup:   <COARns1:EvConnectionCleared ECD="20200601 152849"
            // DateKey and TimeKey are the two halves of the offered timestamp: "20200601 152449"
            // splits into 20200601 and 152449.
            testObj.DateKey = 20200601;
            testObj.TimeKey = 152449;

            // test rejected candidate li[0][1]  <COARns1:EvTalking ECD="20200601 152451" 
            // test rejected candidate lx[0][21] <COARns1:EvSplit ECD="20200601 152851"

            AssertMock(iDict, testObj, string.Format("{0} CustomerFact", tableNamePrefix));
            // The rejected candidates noted above, talking at 152451 and split at 152851, must not
            // win. The expected answer time stays 152454 and the completion time stays 152849.
            AssertFacts(iDict, testObj, string.Format("{0} CustomerFact", tableNamePrefix));

            // Stored as the customer row only after both checks pass.
            mCallBible.Facts.Add("CustomerFacts", testObj);

            cFact = null;
            iDict.Clear();
            iDict = null; 

            // 1 agent QueueCandidate
             var allQueueFacts  = mitaiStats.QueueFacts; 
             // Exactly one queue was offered the call, and it holds exactly one fact. That lets
             // the loop below check a single row.
             Assert.AreEqual(1, allQueueFacts.Count, "AllQueueFacts.Count");
             Assert.IsTrue(allQueueFacts.ContainsKey("70074"), "AllQueueFacts.ContainsKey(70074)");
             Assert.AreEqual(1, allQueueFacts["70074"].Values.Count, "AllQueueFacts[70074].Values.Count");

            // Only key 70074 exists after the count checks above, so the outer loop body runs
            // once. The inner loop also runs once, because that key holds a single fact.
            foreach (var aFact in allQueueFacts)
             {
                 if (aFact.Key == "70074")
                 {
                     foreach (var iKV in aFact.Value)
                     {
                         // Each queue fact carries both its own key and the parent interaction
                         // key. Both are asserted non-empty and then copied, since their values
                         // are generated.
                         QueueFacts qFact = iKV.Value;
                         iDict = qFact.ToDictionary();

                         // A queue fact exposes 36 fields. The expectation sets only a few of
                         // them.
                         Assert.IsTrue(iDict.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", tableNamePrefix, iDict.Count));

                         Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                         Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                         testObj = new ExpandoObject();

                         testObj.QueueInteractionKey = qFact.QueueInteractionKey;
                         testObj.InteractionKey = qFact.InteractionKey;
                         testObj.NodeID = 1;
                         testObj.QueueID = 70074;
                         // The time to answer is expected to be one second, as the inline
                         // subtraction shows.
                         testObj.TimeToAnswer = 1; // 152451 Talking - 152450 Offered = 1
                         testObj.AnswerCount = 1;

                         // Agent group 529 is both the group first offered the call and the group
                         // that answered it.
                         testObj.AnsweringAgentGroup = 529;
                         testObj.AgentGroup1 = 529;
                         testObj.OfferedToAgentGroup1TimeStamp = "20200601 152453"; // .136932 ICS CTI Connect r (2, 1)
                         // The call reached the queue by a blind transfer from the port 50806,
                         // counted once.
                         testObj.TransferInFromDevice = 50806; // VR
                         testObj.TransferInCount = 1;
                         testObj.TransferInIsBlindTransfer = 1;

                         // The queue row's TimeKey, 152453, comes from the time it was offered to
                         // the first agent group, not from the call's start at 152449.
                         testObj.DateKey = 20200601;
                         testObj.TimeKey = 152453;

                         // The checked row is stored as the queue row after both assertions pass.
                         AssertMock(iDict, testObj, string.Format("{0} QueueFact", tableNamePrefix));
                         AssertFacts(iDict, testObj, string.Format("{0} QueueFact", tableNamePrefix));

                         mCallBible.Facts.Add("QueueFacts", testObj);

                         iDict.Clear();
                         iDict = null; 
                     }
                 }
             }

            // 1 agent DeviceCandidate
             var allDevFacts  = mitaiStats.DeviceFacts;
             // Two devices carry legs: the port 50806 with two facts and the agent 65542 with one.
             Assert.AreEqual(2, allDevFacts.Count, "AllDevicesFacts.Count");
             Assert.IsTrue(allDevFacts.ContainsKey("50806"), "AllDevicesFacts.ContainsKey(50806)");
             Assert.AreEqual(2, allDevFacts["50806"].Values.Count, "AllDevicesFacts[50806].Values.Count");
             Assert.IsTrue(allDevFacts.ContainsKey("65542"), "AllDevicesFacts.ContainsKey(65542)");
             Assert.AreEqual(1, allDevFacts["65542"].Values.Count, "AllDevicesFacts[65542].Values.Count");

             // The two branches below pick out each device by its number, so the order in which
             // devices are visited does not matter.
             foreach (var aFact in allDevFacts)
             {
                 if (aFact.Key == "50806")
                 {
                     DeviceFacts dFact;
                     // Reading by position relies on the port's collection yielding the direct
                     // call leg at index 0 and the transfer leg at index 1. The two legs expect
                     // different OtherPartyDN values.
                     dFact = aFact.Value.ElementAt<KeyValuePair<string, DeviceFacts>>(0).Value;
                     iDict = dFact.ToDictionary();

                     Assert.IsTrue(iDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

                     Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                     Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                     // The first port leg happens before any queue is involved, so its queue key
                     // is expected to be empty.
                     Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                     testObj = new ExpandoObject();

                     testObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                     testObj.InteractionKey = dFact.InteractionKey;
                     testObj.QueueInteractionKey = dFact.QueueInteractionKey;

                     testObj.OtherPartyDN = "22100";
                     testObj.GlobalCallID = "62193CDBD1CF010AB1C9"; // Global CallID
                     testObj.NodeID = 1;
                     testObj.DeviceID = 50806;

                     // The port answered the call outside ACD, counted once.
                     testObj.NonACDCount = 1;
                     // Five seconds is the time from the call's start at 152449 to the port's
                     // hangup at 152454.
                     testObj.NonACDDuration = 5;

                     testObj.HangupTimeStamp = "20200601 152454";
                     testObj.CompleteTimeStamp = "20200601 152454";
                     testObj.DateKey = 20200601;
                     // TimeKey 152449 is the start of this leg, which matches the call's offered
                     // time.
                     testObj.TimeKey = 152449;

                     AssertMock(iDict, testObj, string.Format("{0} DeviceFact Legs", tableNamePrefix));
                     AssertFacts(iDict, testObj, string.Format("{0} DeviceFact Legs", tableNamePrefix));

                     iDict.Clear();
                     iDict = null; 

                     dFact = null;
                     // The second leg is the consult to the queue. It has its own call ID and a
                     // non-empty queue key.
                     dFact = aFact.Value.ElementAt<KeyValuePair<string, DeviceFacts>>(1).Value;
                     iDict = dFact.ToDictionary();

                     Assert.IsTrue(iDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

                     Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                     Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                     Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                     testObj = new ExpandoObject();

                     testObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                     testObj.InteractionKey = dFact.InteractionKey;
                     testObj.QueueInteractionKey = dFact.QueueInteractionKey;

                     // This leg's other party is the queue number, not the caller.
                     testObj.OtherPartyDN = "70074";
                     testObj.GlobalCallID = "62193CDBD1CF010AB21F";
                     testObj.NodeID = 1;
                     testObj.DeviceID = 50806;

                     // One transfer out to queue 70074, whose result is that the call was
                     // transferred. This matches the transfer-in counts on the queue row.
                     testObj.TransferOutCount = 1;
                     testObj.TransferOutToQueue = 70074;
                     testObj.TransferOutResultIsTransferred = 1;

                     testObj.HangupTimeStamp = "20200601 152454";
                     testObj.CompleteTimeStamp = "20200601 152454";

                     testObj.DateKey = 20200601;
                     testObj.TimeKey = 152453;

                     AssertMock(iDict, testObj, string.Format("{0} DeviceFact Legs", tableNamePrefix));
                     AssertFacts(iDict, testObj, string.Format("{0} DeviceFact Legs", tableNamePrefix));

                     iDict.Clear();
                     iDict = null; 

                 }

                 // The agent's single leg is checked on its own. Its values must line up with the
                 // queue row: same start TimeKey 152453 and same queue key.
                 if (aFact.Key == "65542")
                 {
                     DeviceFacts dFact;
                     dFact = aFact.Value.ElementAt<KeyValuePair<string, DeviceFacts>>(0).Value;
                     iDict = dFact.ToDictionary();

                     Assert.IsTrue(iDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

                     Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                     Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                     Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                     testObj = new ExpandoObject();

                     testObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                     testObj.InteractionKey = dFact.InteractionKey;
                     testObj.QueueInteractionKey = dFact.QueueInteractionKey;

                     testObj.OtherPartyDN = "22100";
                     testObj.GlobalCallID = "62193CDBD1CF010AB229";
                     // The agent sits on node 2, while the port and queue rows expect node 1.
                     testObj.NodeID = 2;
                     testObj.DeviceID = 65542;

                     testObj.ACDCount = 1;
                     testObj.ACDRingingTime = 1;
                     // 235 seconds is the talk time from the answer at 152454 to the hangup at
                     // 152849, which is 3 minutes 55 seconds.
                     testObj.ACDDuration = 235;

                     testObj.CompleteTimeStamp = "20200601 152849";
                     testObj.HangupTimeStamp = "20200601 152849";
                     testObj.DateKey = 20200601;
                     // The agent leg starts when the queue offered it to the group, so its TimeKey
                     // matches the queue row's 152453.
                     testObj.TimeKey = 152453;

                     AssertMock(iDict, testObj, string.Format("{0} DeviceFact Legs", tableNamePrefix));
                     AssertFacts(iDict, testObj, string.Format("{0} DeviceFact Legs", tableNamePrefix));

                     iDict.Clear();
                     iDict = null; 
                 }
             }

             // The merged list holds one row per device, so the port's two legs must collapse into
             // one row.
             var allMergedDevFacts = mitaiStats.MergedDeviceFacts;
             Assert.AreEqual(2, allMergedDevFacts.Count, "MergedDevicesFacts.Count");

             // Both devices must be present before the loop, because the loop itself would pass
             // silently if either were missing.
             Assert.IsNotNull(allMergedDevFacts.Find(item => item.DeviceID == "50806"));
             Assert.IsNotNull(allMergedDevFacts.Find(item => item.DeviceID == "65542"));

             foreach (var d in allMergedDevFacts)
             {
                 // The merged port row is expected to combine both legs: the non-ACD counters come
                 // from the first leg and the transfer-out counters from the second.
                 if (d.DeviceID == "50806")  
                 {
                     iDict = d.ToDictionary();

                     Assert.IsTrue(iDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

                     Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                     Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                     Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                     testObj = new ExpandoObject();

                     testObj.DeviceInteractionKey = d.DeviceInteractionKey;
                     testObj.InteractionKey = d.InteractionKey;
                     testObj.QueueInteractionKey = d.QueueInteractionKey;

                     // No OtherPartyDN or GlobalCallID is set for merged rows, since the two legs
                     // disagree on both.
                     testObj.NodeID = 1;
                     testObj.DeviceID = 50806;

                     testObj.NonACDCount = 1;
                     testObj.NonACDDuration = 5;

                     // These values match the second leg, showing that the merge keeps the
                     // transfer-out result alongside the non-ACD work.
                     testObj.TransferOutCount = 1;
                     testObj.TransferOutToQueue = 70074;
                     testObj.TransferOutResultIsTransferred = 1;

                     testObj.HangupTimeStamp = "20200601 152454";
                     testObj.CompleteTimeStamp = "20200601 152454";
                     testObj.DateKey = 20200601;
                     // The merged TimeKey is the earlier leg's 152449, and its queue key is
                     // expected non-empty, taken from the transfer leg.
                     testObj.TimeKey = 152449;

                     AssertMock(iDict, testObj, string.Format("{0} Merged DeviceFact", tableNamePrefix));
                     AssertFacts(iDict, testObj, string.Format("{0} Merged DeviceFact", tableNamePrefix));

                     // The two merged rows are stored under separate numbered keys, so both
                     // devices can be recorded for the same table.
                     mCallBible.Facts.Add("DeviceFacts1", testObj);

                     iDict.Clear();
                     iDict = null; 
                 }

                 // The agent had one leg, so its merged row is expected to repeat that leg's ACD
                 // values unchanged.
                 if (d.DeviceID == "65542")
                 {
                     iDict = d.ToDictionary();

                     Assert.IsTrue(iDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", tableNamePrefix, iDict.Count));

                     Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                     Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                     Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                     testObj = new ExpandoObject();

                     testObj.DeviceInteractionKey = d.DeviceInteractionKey;
                     testObj.InteractionKey = d.InteractionKey;
                     testObj.QueueInteractionKey = d.QueueInteractionKey;

                     testObj.NodeID = 2;
                     testObj.DeviceID = 65542;

                     // The expected count is 1, the ringing time 1 second and the talk time 235
                     // seconds, the same as the single agent leg above.
                     testObj.ACDCount = 1;
                     testObj.ACDRingingTime = 1;
                     testObj.ACDDuration = 235;

                     testObj.HangupTimeStamp = "20200601 152849";
                     testObj.CompleteTimeStamp = "20200601 152849";
                     testObj.DateKey = 20200601;
                     testObj.TimeKey = 152453;

                     AssertMock(iDict, testObj, string.Format("{0} Merged DeviceFact", tableNamePrefix));
                     AssertFacts(iDict, testObj, string.Format("{0} Merged DeviceFact", tableNamePrefix));

                     // The second device row is recorded after both merged checks pass, which
                     // completes the expected facts for this scenario.
                     mCallBible.Facts.Add("DeviceFacts2", testObj);

                     iDict.Clear();
                     iDict = null; 

                 }
            }
        }
    }

}
