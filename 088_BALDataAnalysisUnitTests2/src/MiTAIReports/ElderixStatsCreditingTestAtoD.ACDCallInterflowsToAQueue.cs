/*
 * Checks the call statistics computed for one recorded scenario: an external call is offered to
 * queue 3301, interflows after 60 seconds to queue 3302, and is answered there by extension 2303.
 * The test registers two extensions and two queues, loads the stats manager, then fetches the
 * stats under a key built from the test method name. It checks each fact family in turn: the
 * interaction fact, the customer fact, one queue fact per queue, one device fact per extension,
 * and the merged device facts. Each fact is turned into a string dictionary, its property count is
 * asserted, and an expected ExpandoObject is passed with it to AssertMock and AssertFacts; most
 * expected objects are then kept in mCallBible.Facts under fixed keys.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NUnit.Framework;
using System.Reflection;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        [Test]
        public void ACDCallInterflowsToAQueue()
        {
            // Extensions 2301 and 2303 on node "2" and queues 3301 and 3302 are the same
            // identifiers the expected facts below use as dictionary keys and DeviceID or QueueID
            // values, so changing them here means changing those expectations too.
            yf.AddExtn(Devices.Global.YoursiteDS, "2", "2301", ExtensionTypes.Phone);
            yf.AddExtn(Devices.Global.YoursiteDS, "2", "2303", ExtensionTypes.Phone);
            yf.AddAgent(Devices.Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Devices.Global.YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            // Load runs after all setup calls so it sees both extensions, both agents and both
            // queues before any stats are read.
            statsMgr.Load();

            // GetCurrentMethod().Name yields "ACDCallInterflowsToAQueue", so the stats lookup and
            // the fixture name both key off the test name; renaming the method changes which
            // scenario is fetched.
            string testID = MethodBase.GetCurrentMethod().Name;
            string testPhase = null;
            MitaiCallStats stats = GetStats(testID, testPhase);

            Assert.IsNotNull(stats);
            // For this test the label is "CallScenarioCrediting.ACDCallInterflowsToAQueue", and
            // each section appends the fact type so a failure message names the fact that
            // differed.
            string fixtureName = string.Format("CallScenarioCrediting.{0}", testID);
            dynamic prototype = new ExpandoObject();
            Dictionary<string, string> actuals = null;

            #region ==== InteractionFacts ====
            InteractionFacts iFact = stats.InteractionFacts;

            // The count check fails whenever the fact class gains or loses a property, which
            // forces these expectations to be revisited. Here all six properties also appear in
            // the prototype.
            actuals = ElderixFactsExtensions.ToDictionary(iFact, true);
            Assert.IsTrue(actuals.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", fixtureName, actuals.Count));
            // The interaction ID is copied from the actual fact, so it is never compared against a
            // fixed value.
            prototype.InteractionID = iFact.InteractionID;
            prototype.ANI = "6135555054";
            // DNIS matches queue 3301, the queue the call was first offered to.
            prototype.DNIS = "3301";
            prototype.StartTime = "20200212 102712";
            prototype.EndTime = "20200212 102904";
            prototype.CallerID = "K.External";
            AssertMock(actuals, prototype, string.Format("{0} InteractionFact", fixtureName));
            AssertFacts(actuals, prototype, string.Format("{0} InteractionFact", fixtureName));
            // The expected object is kept for later use, which is why each section below assigns a
            // fresh ExpandoObject instead of overwriting fields on this one; reuse would alter the
            // stored expectation.
            mCallBible.Facts.Add("InteractionFacts", prototype);

            #endregion ==== end of InteractionFacts ====
            #region ==== CustomerFacts ====
            CustomerFacts customer = stats.CustomerFacts;
            actuals = ElderixFactsExtensions.ToDictionary(customer);
            // Thirteen properties exist, but the prototype names only ten of them.
            Assert.IsTrue(actuals.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", fixtureName, actuals.Count));
            prototype = new ExpandoObject();
            prototype.InteractionKey = customer.InteractionKey;
            // The other party is 2303, the agent that finally answered in queue 3302, not 2301,
            // whose leg is not the one named here.
            prototype.OtherPartyDN = "2303";
            prototype.GlobalCallID = "3B45F580D65B058B410D";
            prototype.CallerNumber = "6135555054";
            prototype.IsInternal = false;
            prototype.OfferedTimeStamp = "20200212 102712";
            // Offered 10:27:12 and answered 10:28:16 gives 64 seconds in all: 60 seconds waiting
            // in 3301 before the interflow plus 4 seconds in 3302 before the answer.
            prototype.AnsweredTimeStamp = "20200212 102816";
            prototype.CompletedTimeStamp = "20200212 102904";
            // DateKey and TimeKey are the date part and the HHMMSS time part of the offered
            // timestamp.
            prototype.DateKey = 20200212;
            prototype.TimeKey = 102712;
            AssertMock(actuals, prototype, string.Format("{0} CustomerFact", fixtureName));
            AssertFacts(actuals, prototype, string.Format("{0} CustomerFact", fixtureName));
            mCallBible.Facts.Add("CustomerFacts", prototype);
            #endregion ==== end of CustomerFacts ====

            #region ==== QueueFacts ====
            Dictionary<string, Dictionary<string, QueueFacts>> allQFacts = stats.QueueFacts;
            // Both queues must have exactly one fact each; these checks mean each inner loop below
            // runs exactly once, so each Add under a fixed key is reached once.
            Assert.AreEqual(2, allQFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(1, allQFacts["3301"].Values.Count, "AllQueueFacts[3301].Values.Count");
            Assert.IsTrue(allQFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(1, allQFacts["3302"].Values.Count, "AllQueueFacts[3302].Values.Count");

            // The outer loop visits entries in dictionary order; the key test picks the
            // expectation block, so either order produces the same checks.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> de in allQFacts)
            {
                if (de.Key == "3301")
                    foreach (KeyValuePair<string, QueueFacts> fde in de.Value)
                    {
                        QueueFacts qFact = fde.Value;

                        actuals = ElderixFactsExtensions.ToDictionary(qFact);
                        Assert.IsTrue(actuals.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", fixtureName, actuals.Count));

                        // These keys are copied into the prototype below rather than compared with
                        // fixed values, so these non-empty checks are the only constraint on them.
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");


                        prototype = new ExpandoObject();
                        prototype.QueueInteractionKey = qFact.QueueInteractionKey;
                        prototype.InteractionKey = qFact.InteractionKey;
                        prototype.NodeID = "1";
                        prototype.QueueID = "3301";
                        // The first queue records one requeue and one interflow. TimeToInterflow
                        // of 60 matches the gap from its offer at 10:27:12 to the offer to 3302 at
                        // 10:28:12.
                        prototype.RequeueCount = "1";
                        prototype.InterflowCount = "1";
                        prototype.TimeToInterflow = "60";
                        // The interflow destination points at 3302, whose fact is checked in the
                        // next block.
                        prototype.InterflowDestination = "3302";
                        prototype.AgentGroup1 = "3";
                        // Offered timestamp and TimeKey both reflect the first offer, when the
                        // call entered the system.
                        prototype.OfferedToAgentGroup1TimeStamp = "20200212 102712";
                        prototype.DateKey = 20200212;
                        prototype.TimeKey = 102712;

                        AssertMock(actuals, prototype, string.Format("{0} QueueFact", fixtureName));
                        AssertFacts(actuals, prototype, string.Format("{0} QueueFact", fixtureName));
                        mCallBible.Facts.Add("QueueFacts1", prototype);
                        actuals.Clear();
                        actuals = null;
                    }

                if (de.Key == "3302")
                    foreach (KeyValuePair<string, QueueFacts> fde in de.Value)
                    {
                        QueueFacts qFact = fde.Value;

                        actuals = ElderixFactsExtensions.ToDictionary(qFact);
                        Assert.IsTrue(actuals.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", fixtureName, actuals.Count));

                        // The queue and interaction keys must be set on the second queue fact as
                        // well, because they are copied unchecked into the prototype.
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");


                        prototype = new ExpandoObject();
                        prototype.QueueInteractionKey = qFact.QueueInteractionKey;
                        prototype.InteractionKey = qFact.InteractionKey;
                        prototype.NodeID = "1";
                        prototype.QueueID = "3302";
                        // TimeToAnswer of 4 is the gap from the offer to 3302 at 10:28:12 to the
                        // answer at 10:28:16 shown in the customer fact.
                        prototype.TimeToAnswer = 4;
                        prototype.AnswerCount = 1;
                        // The answering group and the first offered group are the same here, since
                        // 3302 answered on its first offer.
                        prototype.AnsweringAgentGroup = "303";
                        prototype.AgentGroup1 = "303";
                        prototype.OfferedToAgentGroup1TimeStamp = "20200212 102812";
                        prototype.DateKey = 20200212;
                        // TimeKey follows this queue's own offer time, 10:28:12, not the
                        // interaction start.
                        prototype.TimeKey = 102812;

                        AssertMock(actuals, prototype, string.Format("{0} QueueFact", fixtureName));
                        AssertFacts(actuals, prototype, string.Format("{0} QueueFact", fixtureName));
                        mCallBible.Facts.Add("QueueFacts2", prototype);
                        actuals.Clear();
                        actuals = null;
                    }
            }
            #endregion ==== end of QueueFacts ====

            #region ==== DeviceFacts ====
            Dictionary<string, Dictionary<string, DeviceFacts>> allDFacts = stats.DeviceFacts;
            // One device fact per extension is expected: 2301 for the leg that was requeued, 2303
            // for the leg that was answered.
            Assert.AreEqual(allDFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(allDFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> de in allDFacts)
            {
                if (de.Key == "2301")
                {
                    // ElementAt(0) is enough because the count check above guarantees exactly one
                    // fact for this device.
                    DeviceFacts dFact = allDFacts["2301"].Values.ElementAt(0);
                    actuals = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(actuals.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fixtureName, actuals.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Device facts must point back to a queue interaction, so an empty queue key
                    // here would mean the leg was not linked to a queue.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    prototype = new ExpandoObject();
                    prototype.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    prototype.InteractionKey = dFact.InteractionKey;
                    prototype.QueueInteractionKey = dFact.QueueInteractionKey;
                    prototype.GlobalCallID = "3B45F580D65B058B410D";
                    prototype.NodeID = "2";
                    prototype.DeviceID = "2301";
                    // Extension 2301 never answered. It holds one requeue lasting 14 seconds, from
                    // 10:27:13 (its TimeKey) to the completion at 10:27:27.
                    prototype.ACDRequeueCount = 1;
                    prototype.ACDRequeueTime = 14;
                    prototype.CompleteTimeStamp = "20200212 102727";
                    prototype.DateKey = 20200212;
                    prototype.TimeKey = 102713;

                    AssertMock(actuals, prototype, string.Format("{0} DeviceFact Legs", fixtureName));
                    AssertFacts(actuals, prototype, string.Format("{0} DeviceFact Legs", fixtureName));
                    actuals.Clear();
                    actuals = null;
                }

                if (de.Key == "2303")
                {
                    // As for 2301, the count check guarantees this element exists.
                    DeviceFacts dFact = allDFacts["2303"].Values.ElementAt(0);
                    actuals = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(actuals.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fixtureName, actuals.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    prototype = new ExpandoObject();
                    prototype.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    prototype.InteractionKey = dFact.InteractionKey;
                    prototype.QueueInteractionKey = dFact.QueueInteractionKey;
                    prototype.OtherPartyDN = "6135555054";
                    prototype.GlobalCallID = "3B45F580D65B058B410D";
                    prototype.NodeID = "2";
                    prototype.DeviceID = "2303";
                    // Ringing 4 seconds matches the queue's TimeToAnswer. ACDDuration of 48 runs
                    // from the answer at 10:28:16 to the hangup at 10:29:04.
                    prototype.ACDRingingTime = 4;
                    prototype.ACDCount = 1;
                    prototype.ACDDuration = 48;
                    prototype.HangupTimeStamp = "20200212 102904";
                    prototype.CompleteTimeStamp = "20200212 102904";
                    // One work timer of 29 seconds is expected after the call.
                    prototype.WorkTimerCount = 1;
                    prototype.WorkTimerDuration = 29;
                    prototype.DateKey = 20200212;
                    prototype.TimeKey = 102812;

                    AssertMock(actuals, prototype, string.Format("{0} DeviceFact Legs", fixtureName));
                    AssertFacts(actuals, prototype, string.Format("{0} DeviceFact Legs", fixtureName));
                    actuals.Clear();
                    actuals = null;
                }
            }

            // The merged list must also hold exactly one entry per extension, found by DeviceID
            // rather than by dictionary key.
            List<DeviceFacts> mergedFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "2301"));
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "2303"));

            foreach (DeviceFacts dFact in mergedFacts)
            {
                if (dFact.DeviceID == "2301")
                {
                    actuals = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(actuals.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fixtureName, actuals.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    // Compared with the per-device prototype for 2301, this one leaves out
                    // GlobalCallID. It passes the plain fixture name, so a failure here can be
                    // told apart from the "DeviceFact Legs" checks.
                    prototype = new ExpandoObject();
                    prototype.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    prototype.InteractionKey = dFact.InteractionKey;
                    prototype.QueueInteractionKey = dFact.QueueInteractionKey;
                    prototype.NodeID = "2";
                    prototype.DeviceID = "2301";
                    prototype.ACDRequeueCount = 1;
                    prototype.ACDRequeueTime = 14;
                    prototype.CompleteTimeStamp = "20200212 102727";
                    prototype.DateKey = 20200212;
                    prototype.TimeKey = 102713;

                    AssertMock(actuals, prototype, fixtureName);
                    AssertFacts(actuals, prototype, fixtureName);
                    // The merged facts, not the per-device ones, are the device expectations kept
                    // in mCallBible.
                    mCallBible.Facts.Add("DeviceFacts1", prototype);
                    actuals.Clear();
                    actuals = null;
                }

                if (dFact.DeviceID == "2303")
                {
                    actuals = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(actuals.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fixtureName, actuals.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    // This prototype repeats the per-device expectations for 2303 but leaves out
                    // OtherPartyDN and GlobalCallID.
                    prototype = new ExpandoObject();
                    prototype.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    prototype.InteractionKey = dFact.InteractionKey;
                    prototype.QueueInteractionKey = dFact.QueueInteractionKey;
                    prototype.NodeID = "2";
                    prototype.DeviceID = "2303";
                    prototype.ACDRingingTime = 4;
                    prototype.ACDCount = 1;
                    prototype.ACDDuration = 48;
                    prototype.HangupTimeStamp = "20200212 102904";
                    prototype.CompleteTimeStamp = "20200212 102904";
                    prototype.WorkTimerCount = 1;
                    prototype.WorkTimerDuration = 29;
                    prototype.DateKey = 20200212;
                    prototype.TimeKey = 102812;

                    AssertMock(actuals, prototype, fixtureName);
                    AssertFacts(actuals, prototype, fixtureName);
                    // The stored key pairs with "DeviceFacts1" above; both are reached once
                    // because the merged list holds exactly one entry for each extension.
                    mCallBible.Facts.Add("DeviceFacts2", prototype);
                    actuals.Clear();
                    actuals = null;
                }
            }
            #endregion ==== end of DeviceFacts ====
        }
    }
}
