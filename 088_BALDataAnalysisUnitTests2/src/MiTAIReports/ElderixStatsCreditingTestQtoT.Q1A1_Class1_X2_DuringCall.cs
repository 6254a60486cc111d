/*
 * Checks that one recorded call scenario yields exactly the expected interaction, customer, queue,
 * per-device, classification and merged device facts. The expected values describe one call.
 * Caller 5555550100 reaches port 1401 for one second and is blind-transferred to queue 6601. Agent
 * 2601 answers 7 seconds after the offer, talks for 39 seconds and enters account code 2001 twice.
 * Each fact goes through the same steps: it is turned into a property dictionary, its property
 * count is pinned, an ExpandoObject expectation is built, and the two are compared with AssertMock
 * and AssertFacts. Most expectations are then stored in mCallBible.Facts under fixed keys.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using System.Collections.Generic;
using System.Dynamic;
using System;
using System.Reflection;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// NUnit runs this method as a test. It relies on the fields inherited from
        /// ElderixStatsCreditingParent (yf, mMediaservers, statsMgr, mCallBible) and on the helpers
        /// GetStats, AssertMock and AssertFacts.
        /// </summary>
        [Test]
        public void Q1A1_Class1_X2_DuringCall()
        {
            // Setup
            dynamic expectedInteractionFact = new ExpandoObject();
            // Left unassigned here; it is only set and used in the merged device section at the
            // end.
            dynamic expectedDeviceFact;

            /////////////////////////
            //add agent
            // add 2601 agent to node 9
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "9");
            // add 1401 messaging port to node 7
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["7"].PKey, "1401");
            // Queue P601 with number 6601 also sits on media server "7", matching the queue fact's
            // NodeID and the classification facts' QueueNodeID.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["7"], "P601", "6601");
            // Comes after all three setup calls above; new setup calls belong before this line.
            statsMgr.Load();

            Dictionary<string, string> factProperties;
            // Resolves to this method's own name, so renaming the test changes both the value
            // passed to GetStats and every assertion message prefix.
            string testName = MethodBase.GetCurrentMethod().Name;

            // Both the stats object and its DeviceMgr must be non-null before any fact is read.
            MitaiCallStats stats = GetStats(testName, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            // Used only as a prefix for assertion messages, so a failure shows which scenario and
            // which fact broke.
            string scenarioName = string.Format("CallScenarioCrediting.{0}", testName);

            InteractionFacts iFact = stats.InteractionFacts;
            // The interaction fact is the only fact converted with the extra true argument.
            factProperties = ElderixFactsExtensions.ToDictionary(iFact, true);
            // Pins the number of properties on the interaction fact; adding or removing a property
            // on that type fails here before any value is compared.
            Assert.IsTrue(factProperties.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", scenarioName, factProperties.Count));

            // Replaces the ExpandoObject created at the top of the method, so the earlier instance
            // is never used.
            expectedInteractionFact = new System.Dynamic.ExpandoObject();
            // Copied from the actual fact, so this property always matches itself; only the fixed
            // literals below actually test the output.
            expectedInteractionFact.InteractionID = iFact.InteractionID;
            expectedInteractionFact.ANI = "5555550100";
            expectedInteractionFact.DNIS = "1600";
            // Timestamps are compared as text in date, space, HHmmss form; StartTime 112833 to
            // EndTime 112919 spans 46 seconds.
            expectedInteractionFact.StartTime = "20200413 112833";
            expectedInteractionFact.EndTime = "20200413 112919";
            expectedInteractionFact.CallerID = "Example Store";
            AssertMock(factProperties, expectedInteractionFact, string.Format("{0} InteractionFact", scenarioName));
            AssertFacts(factProperties, expectedInteractionFact, string.Format("{0} InteractionFact", scenarioName));

            // Only the expectation object is stored, not the actual fact.
            mCallBible.Facts.Add("InteractionFacts", expectedInteractionFact);
            // The reference to the actual fact is dropped, and the dictionary is cleared so that
            // factProperties can be reused for the customer fact.
            iFact = null;
            factProperties.Clear();
            factProperties = null;


            // // //CUSTOMER FACT // // //
            CustomerFacts cFact = stats.CustomerFacts;
            factProperties = ElderixFactsExtensions.ToDictionary(cFact);

            // An empty key would mean the customer fact was never linked to the interaction, so
            // this is checked before the key is copied.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(factProperties.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", scenarioName, factProperties.Count));

            dynamic expectedCustomerFact = new System.Dynamic.ExpandoObject();
            // Taken from the actual fact like the other keys, so only a non-empty key is really
            // enforced, by the assertion above.
            expectedCustomerFact.InteractionKey = cFact.InteractionKey;


            expectedCustomerFact.CallerNumber = "5555550100";
            // The other party is the answering agent 2601, not the port 1401 that first took the
            // call.
            expectedCustomerFact.OtherPartyDN = "2601";
            expectedCustomerFact.IsInternal = false;
            // This GlobalCallID is shared with the agent 2601 device leg and both classification
            // facts; the two 1401 legs carry different ones.
            expectedCustomerFact.GlobalCallID = "3B45F580D65B05085F05";
            expectedCustomerFact.OfferedTimeStamp = "20200413 112833";
            // Answered at 112840, 7 seconds after the 112833 offer, which is the 7 seen in
            // TimeToAnswer and ACDRingingTime.
            expectedCustomerFact.AnsweredTimeStamp = "20200413 112840";
            expectedCustomerFact.CompletedTimeStamp = "20200413 112919";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp as integers, so
            // 112833 matches the offer time.
            expectedCustomerFact.DateKey = 20200413;
            expectedCustomerFact.TimeKey = 112833;

            AssertMock(factProperties, expectedCustomerFact, string.Format("{0} CustomerFact", scenarioName));
            AssertFacts(factProperties, expectedCustomerFact, string.Format("{0} CustomerFact", scenarioName));

            mCallBible.Facts.Add("CustomerFacts", expectedCustomerFact);
            cFact = null;
            factProperties.Clear();
            factProperties = null;



            // // // QUEUE FACT // // //

            Dictionary<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> qFacts;
            qFacts = stats.QueueFacts;
            // Exactly one queue key and one inner entry are required, so the loop below must visit
            // a single QueueFacts object.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
            Assert.AreEqual(qFacts["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");


            // With one key asserted above, the body runs once, for 6601.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> item in qFacts)
            {
                // 6601 is P601,6601 test is going to Skill Queue
                if (item.Key == "6601")
                {
                    foreach (KeyValuePair<string, QueueFacts> innerItem in item.Value)
                    {
                        QueueFacts qFact = innerItem.Value;

                        factProperties = ElderixFactsExtensions.ToDictionary(qFact);
                        // Pins the queue fact's property count at 36, so a change to the
                        // QueueFacts shape is caught here.
                        Assert.IsTrue(factProperties.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", scenarioName, factProperties.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");



                        dynamic expectedQueuFact = new System.Dynamic.ExpandoObject();

                        expectedQueuFact.QueueInteractionKey = qFact.QueueInteractionKey;
                        expectedQueuFact.InteractionKey = qFact.InteractionKey;
                        expectedQueuFact.NodeID = "7";
                        expectedQueuFact.QueueID = "6601";
                        // 112840 minus 112833 gives 7 seconds from offer to answer.
                        expectedQueuFact.TimeToAnswer = 7;
                        expectedQueuFact.AnswerCount = 1;
                        // AnsweringAgentGroup and AgentGroup1 must both carry the same group
                        // value.
                        expectedQueuFact.AnsweringAgentGroup = "161";
                        expectedQueuFact.AgentGroup1 = "161";
                        // The queue's incoming transfer came from port 1401 and is counted as a
                        // blind transfer, matching the transfer-out on the second 1401 leg.
                        expectedQueuFact.TransferInCount = 1;

                        expectedQueuFact.TransferInFromDevice = "1401";
                        expectedQueuFact.TransferInIsBlindTransfer = 1;

                        // The queue offers to its first agent group at 112833, the same second the
                        // call was offered overall.
                        expectedQueuFact.OfferedToAgentGroup1TimeStamp = "20200413 112833";
                        expectedQueuFact.DateKey = 20200413;
                        expectedQueuFact.TimeKey = 112833;


                        AssertMock(factProperties, expectedQueuFact, string.Format("{0} QueueFact", scenarioName));
                        AssertFacts(factProperties, expectedQueuFact, string.Format("{0} QueueFact", scenarioName));
                        // Runs inside the loop, but only once, because the inner dictionary holds
                        // a single entry.
                        mCallBible.Facts.Add("QueueFacts", expectedQueuFact);

                        factProperties.Clear();
                        factProperties = null;
                    }
                }
            }

            // // // DEVICE FACT // // //

            Dictionary<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>> dFacts;
            dFacts = stats.DeviceFacts;
            // Two device keys are expected, 1401 and 2601; the queue does not appear as a device.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(dFacts.ContainsKey("1401"), "AllDevicesFacts.ContainsKey(1401)");
            // Port 1401 has two legs under one key: one before the transfer with no queue key, and
            // one carrying the transfer to 6601.
            Assert.AreEqual(dFacts["1401"].Values.Count, 2, "AllDevicesFacts[1401].Values.Count"); // This is 2 because two dFacts has the same Key

            Assert.IsTrue(dFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(dFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");


            dynamic expectedDeviceFact1;
            dynamic expectedDeviceFact1_2;
            dynamic expectedDeviceFact2;

            // Each branch reads dFacts directly by key rather than through item, and since keys
            // are unique each branch runs at most once.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> item in dFacts)
            {
                if (item.Key == "1401")
                {
                    // The first value must be the leg without a queue key, so this test depends on
                    // the order in which the inner dictionary yields its values.
                    DeviceFacts dFact = dFacts["1401"].Values.ElementAt(0);

                    factProperties = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(factProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenarioName, factProperties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first port leg happens before the call reaches the queue, so its
                    // QueueInteractionKey must be empty.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    expectedDeviceFact1 = new System.Dynamic.ExpandoObject();


                    expectedDeviceFact1.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedDeviceFact1.InteractionKey = dFact.InteractionKey;
                    expectedDeviceFact1.QueueInteractionKey = dFact.QueueInteractionKey;
                    expectedDeviceFact1.OtherPartyDN = "5555550100";

                    // This leg's GlobalCallID differs from the agent leg and from the second 1401
                    // leg.
                    expectedDeviceFact1.GlobalCallID = "3B45F580D65B05085EF1";

                    expectedDeviceFact1.NodeID = "7";
                    expectedDeviceFact1.DeviceID = "1401";

                    expectedDeviceFact1.NonACDCount = 1;
                    // Hung up at 112834, one second after the 112833 start, giving NonACDDuration
                    // 1.
                    expectedDeviceFact1.NonACDDuration = 1;

                    expectedDeviceFact1.HangupTimeStamp = "20200413 112834";
                    expectedDeviceFact1.CompleteTimeStamp = "20200413 112834";
                    expectedDeviceFact1.DateKey = 20200413;
                    // TimeKey stays at 112833, the call's start, even though this leg ends at
                    // 112834.
                    expectedDeviceFact1.TimeKey = 112833;

                    AssertMock(factProperties, expectedDeviceFact1, string.Format("{0} DeviceFact Legs", scenarioName));
                    AssertFacts(factProperties, expectedDeviceFact1, string.Format("{0} DeviceFact Legs", scenarioName));


                    factProperties.Clear();
                    factProperties = null;


                    // The second value is the transfer leg; unlike the first leg, it must have a
                    // queue key.
                    dFact = dFacts["1401"].Values.ElementAt(1);
                    factProperties = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(factProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenarioName, factProperties.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // This leg is tied to the queue because it transfers the call into 6601.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expectedDeviceFact1_2 = new System.Dynamic.ExpandoObject();

                    expectedDeviceFact1_2.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedDeviceFact1_2.InteractionKey = dFact.InteractionKey;
                    expectedDeviceFact1_2.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On the transfer leg the other party is the queue number rather than the
                    // caller.
                    expectedDeviceFact1_2.OtherPartyDN = "6601";

                    expectedDeviceFact1_2.GlobalCallID = "3B45F580D65B05085EFB";

                    expectedDeviceFact1_2.NodeID = "7";
                    expectedDeviceFact1_2.DeviceID = "1401";

                    expectedDeviceFact1_2.TransferOutCount = 1;
                    expectedDeviceFact1_2.TransferOutToQueue = "6601";
                    // The transfer-out counters mirror the queue fact's TransferInCount and
                    // TransferInFromDevice.
                    expectedDeviceFact1_2.TransferOutResultIsTransferred = 1;

                    expectedDeviceFact1_2.HangupTimeStamp = "20200413 112834";
                    expectedDeviceFact1_2.CompleteTimeStamp = "20200413 112834";
                    expectedDeviceFact1_2.DateKey = 20200413;
                    expectedDeviceFact1_2.TimeKey = 112833;

                    AssertMock(factProperties, expectedDeviceFact1_2, string.Format("{0} DeviceFact Legs", scenarioName));
                    AssertFacts(factProperties, expectedDeviceFact1_2, string.Format("{0} DeviceFact Legs", scenarioName));

                    factProperties.Clear();
                    factProperties = null;

                }
                // Agent 2601 has a single leg, asserted at count 1 above.
                if (item.Key == "2601")
                {
                    DeviceFacts dFact = dFacts["2601"].Values.ElementAt(0);

                    factProperties = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(factProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenarioName, factProperties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The agent was reached through queue 6601, so a queue key is required on this
                    // leg.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expectedDeviceFact2 = new System.Dynamic.ExpandoObject();

                    expectedDeviceFact2.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedDeviceFact2.InteractionKey = dFact.InteractionKey;
                    expectedDeviceFact2.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The agent leg records the caller as the other party and shares the customer
                    // fact's GlobalCallID.
                    expectedDeviceFact2.OtherPartyDN = "5555550100";

                    expectedDeviceFact2.GlobalCallID = "3B45F580D65B05085F05";

                    expectedDeviceFact2.NodeID = "9";
                    expectedDeviceFact2.DeviceID = "2601";

                    // ACDDuration 39 runs from the 112840 answer to the 112919 hangup;
                    // ACDRingingTime 7 equals the queue's TimeToAnswer.
                    expectedDeviceFact2.ACDRingingTime = 7;
                    expectedDeviceFact2.ACDCount = 1;
                    expectedDeviceFact2.ACDDuration = 39;

                    expectedDeviceFact2.WorkTimerCount = 1;
                    expectedDeviceFact2.WorkTimerDuration = 30;

                    // The agent leg ends at 112919, the same as the interaction's EndTime and the
                    // customer fact's CompletedTimeStamp.
                    expectedDeviceFact2.HangupTimeStamp = "20200413 112919";
                    expectedDeviceFact2.CompleteTimeStamp = "20200413 112919";
                    expectedDeviceFact2.DateKey = 20200413;
                    expectedDeviceFact2.TimeKey = 112833;


                    AssertMock(factProperties, expectedDeviceFact2, string.Format("{0} DeviceFact Legs", scenarioName));
                    AssertFacts(factProperties, expectedDeviceFact2, string.Format("{0} DeviceFact Legs", scenarioName));

                    factProperties.Clear();
                    factProperties = null;
                }

            }

            // // // CLASSIFICATION FACT // // //

            List<ClassificationFacts> clsFacts = stats.ClassificationFacts;
            // Two classification facts are expected, one for each time the account code was
            // entered during the agent's call.
            Assert.AreEqual(clsFacts.Count, 2, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", scenarioName, clsFacts.Count));

            // Reading by index makes the list order significant: the first entry must be the code
            // entered at 112852.
            ClassificationFacts cFacts = clsFacts.ElementAt(0);
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            factProperties = ElderixFactsExtensions.ToDictionary(cFacts);
            Assert.IsTrue(factProperties.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", scenarioName, factProperties.Count));
            dynamic expectedClassificationFact = new System.Dynamic.ExpandoObject();
            expectedClassificationFact.InteractionKey = cFacts.InteractionKey;
            expectedClassificationFact.ClassificationID = cFacts.ClassificationID;

            // Each classification records both the device (2601 on node 9) and the queue (6601 on
            // node 7) active when the code was entered.
            expectedClassificationFact.AccountCode = "2001";
            expectedClassificationFact.DeviceID = "2601";
            expectedClassificationFact.DeviceNodeID = "9";

            expectedClassificationFact.QueueID = "6601";
            expectedClassificationFact.QueueNodeID = "7";
            expectedClassificationFact.CodeEnteredTimeStamp = "20200413 112852";
            expectedClassificationFact.DateKey = 20200413;
            // Here TimeKey follows CodeEnteredTimeStamp rather than the call's start time, unlike
            // the other facts.
            expectedClassificationFact.TimeKey = 112852;
            expectedClassificationFact.GlobalCallID = "3B45F580D65B05085F05";

            AssertMock(factProperties, expectedClassificationFact, string.Format("{0} ClassificationFact", scenarioName));
            AssertFacts(factProperties, expectedClassificationFact, string.Format("{0} ClassificationFact", scenarioName));
            mCallBible.Facts.Add("ClassificationFacts1", expectedClassificationFact);
            factProperties.Clear();
            factProperties = null;


            // The second entry differs from the first only in its keys and its entry time.
            cFacts = clsFacts.ElementAt(1);
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            factProperties = ElderixFactsExtensions.ToDictionary(cFacts);
            Assert.IsTrue(factProperties.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", scenarioName, factProperties.Count));


            expectedClassificationFact = new System.Dynamic.ExpandoObject();
            expectedClassificationFact.InteractionKey = cFacts.InteractionKey;
            expectedClassificationFact.ClassificationID = cFacts.ClassificationID;
            expectedClassificationFact.AccountCode = "2001";
            expectedClassificationFact.DeviceID = "2601";
            expectedClassificationFact.DeviceNodeID = "9";
            expectedClassificationFact.QueueID = "6601";
            expectedClassificationFact.QueueNodeID = "7";

            // 112906 falls between the agent's 112840 answer and 112919 hangup, like the first
            // entry at 112852.
            expectedClassificationFact.CodeEnteredTimeStamp = "20200413 112906";
            expectedClassificationFact.DateKey = 20200413;
            expectedClassificationFact.TimeKey = 112906;
            expectedClassificationFact.GlobalCallID = "3B45F580D65B05085F05";

            AssertMock(factProperties, expectedClassificationFact, string.Format("{0} ClassificationFact", scenarioName));
            AssertFacts(factProperties, expectedClassificationFact, string.Format("{0} ClassificationFact", scenarioName));
            // Stored under a separate key from the first classification expectation so that both
            // are kept.
            mCallBible.Facts.Add("ClassificationFacts2", expectedClassificationFact);
            factProperties.Clear();
            factProperties = null;


            // // CHECKING THE DEVICEFACTS ALL ONE LIST // //

            List<DeviceFacts> dfacts;
            // The merged list folds each device's legs into one fact, so port 1401's two legs
            // become a single entry.
            dfacts = stats.MergedDeviceFacts;
            Assert.AreEqual(dfacts.Count, 2, "MergedDevicesFacts.Count");

            // Each device must appear in the merged list before the loop checks its values.
            Assert.IsNotNull(dfacts.Find(item => item.DeviceID == "1401"));
            Assert.IsNotNull(dfacts.Find(item => item.DeviceID == "2601"));

            foreach (DeviceFacts df in dfacts)
            {
                if (df.DeviceID == "1401")
                {
                    factProperties = ElderixFactsExtensions.ToDictionary(df);
                    Assert.IsTrue(factProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenarioName, factProperties.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1401 fact has a non-empty queue key even though its first leg had
                    // none, so that value comes from the transfer leg.
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expectedDeviceFact = new System.Dynamic.ExpandoObject();

                    expectedDeviceFact.DeviceInteractionKey = df.DeviceInteractionKey;
                    expectedDeviceFact.InteractionKey = df.InteractionKey;
                    expectedDeviceFact.QueueInteractionKey = df.QueueInteractionKey;

                    expectedDeviceFact.NodeID = "7";
                    expectedDeviceFact.DeviceID = "1401";
                    // Counters from both 1401 legs appear together: NonACD values from the first
                    // leg and TransferOut values from the second.
                    expectedDeviceFact.NonACDCount = 1;
                    expectedDeviceFact.NonACDDuration = 1;
                    expectedDeviceFact.TransferOutCount = 1;
                    expectedDeviceFact.TransferOutToQueue = "6601";
                    expectedDeviceFact.TransferOutResultIsTransferred = 1;

                    // This expectation sets no OtherPartyDN or GlobalCallID, even though the two
                    // per-leg expectations had different values for them.
                    expectedDeviceFact.HangupTimeStamp = "20200413 112834";
                    expectedDeviceFact.CompleteTimeStamp = "20200413 112834";
                    expectedDeviceFact.DateKey = 20200413;
                    expectedDeviceFact.TimeKey = 112833;

                    AssertMock(factProperties, expectedDeviceFact, string.Format("{0} Merged DeviceFact", scenarioName));
                    AssertFacts(factProperties, expectedDeviceFact, string.Format("{0} Merged DeviceFact", scenarioName));
                    // Only the merged device expectations are stored in mCallBible.Facts; the
                    // per-leg expectations above are not.
                    mCallBible.Facts.Add("DeviceFacts1", expectedDeviceFact);
                    factProperties.Clear();
                    factProperties = null;

                }
                if (df.DeviceID == "2601")
                {
                    factProperties = ElderixFactsExtensions.ToDictionary(df);
                    Assert.IsTrue(factProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenarioName, factProperties.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expectedDeviceFact = new System.Dynamic.ExpandoObject();

                    expectedDeviceFact.DeviceInteractionKey = df.DeviceInteractionKey;
                    expectedDeviceFact.InteractionKey = df.InteractionKey;
                    expectedDeviceFact.QueueInteractionKey = df.QueueInteractionKey;

                    expectedDeviceFact.NodeID = "9";
                    expectedDeviceFact.DeviceID = "2601";
                    // The merged agent fact repeats the single-leg values, since 2601 had only one
                    // leg to merge.
                    expectedDeviceFact.ACDRingingTime = 7;
                    expectedDeviceFact.ACDCount = 1;
                    expectedDeviceFact.ACDDuration = 39;
                    expectedDeviceFact.WorkTimerCount = 1;
                    expectedDeviceFact.WorkTimerDuration = 30;

                    expectedDeviceFact.HangupTimeStamp = "20200413 112919";
                    expectedDeviceFact.CompleteTimeStamp = "20200413 112919";
                    expectedDeviceFact.DateKey = 20200413;
                    expectedDeviceFact.TimeKey = 112833;

                    AssertMock(factProperties, expectedDeviceFact, string.Format("{0} Merged DeviceFact", scenarioName));
                    AssertFacts(factProperties, expectedDeviceFact, string.Format("{0} Merged DeviceFact", scenarioName));
                    // Stored under DeviceFacts2, next to DeviceFacts1 for port 1401.
                    mCallBible.Facts.Add("DeviceFacts2", expectedDeviceFact);
                    factProperties.Clear();
                    factProperties = null;
                }
            }
        }
    }
}
