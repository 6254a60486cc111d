/*
 * Checks the statistics produced for one call: a customer call arrives on queue 3301 and is
 * answered by agent 2301, 2301 consults 2303, and the customer hangs up while that consult is
 * still ringing. The test sets up agents, queues and an extension, calls statsMgr.Load, and then
 * fetches the stats named after this test method. It then checks the interaction, customer, queue,
 * per-leg device and merged device facts in turn. For each one it compares a dictionary of the
 * fact's properties against an ExpandoObject of expected values using both AssertMock and
 * AssertFacts. Most expectations are also recorded in mCallBible.Facts under a section key.
 */
using System;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using System.Reflection;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Collections.Concurrent;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

        /// <summary>
        /// The method name is passed to GetStats and starts every failure message, so renaming the
        /// test changes which stats are requested.
        /// </summary>
        [Test]
        public void Q1A1_ConsultEmp2_CustHangsUpBeforeConnection_Emp2Answers()
        {
            // Agents 2301 and 2303 are the two ends of the consult checked in the device facts,
            // and both are set up with the same arguments.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            // Only 3301 receives the call. 3302 is set up too, but the queue section expects
            // exactly one queue entry, so 3302 must produce no facts.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.Normal);
            statsMgr.Load();

            string xTestName = MethodInfo.GetCurrentMethod().Name;

            var stats = GetStats(xTestName);

            Assert.IsNotNull(stats);

            // Every failure message starts with xAssertName, so a failure names both the scenario
            // and the section.
            var xAssertName = string.Format("CallScenarioCrediting.{0}", xTestName);


            /*interact*/
            {
                var iFact = stats.InteractionFacts;

                var iFacts = iFact.ToDictionary(true);

                // The count fails if the fact type gains or loses properties, and the message
                // shows the new count so the expected values here can be revisited; the later
                // counts of 13, 36 and 67 do the same for the other sections.
                Assert.IsTrue(iFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", xAssertName, iFacts.Count));

                dynamic dynObj = new ExpandoObject();

                // InteractionID is copied from the fact rather than fixed, so it is not pinned to
                // a value.
                dynObj.InteractionID = iFact.InteractionID;
                dynObj.ANI = "5555550100";
                dynObj.DNIS = "3301";
                dynObj.StartTime = "20200430 152331";
                // The expected interaction end of 15:25:09 is not the customer's hang-up at
                // 15:24:12. It matches the CompleteTimeStamp of the device legs instead.
                dynObj.EndTime = "20200430 152509";
                dynObj.CallerID = "A.Sample";

                // Both checks receive the same dictionary, expectation and label, and the label
                // names the section in any failure.
                AssertMock(iFacts, dynObj, string.Format("{0} InteractionFacts", xAssertName));
                AssertFacts(iFacts, dynObj, string.Format("{0} InteractionFacts", xAssertName));
                mCallBible.Facts.Add("InteracionFacts", dynObj);

                iFact = null;
                iFacts.Clear();
                iFacts = null;
            }

            /*customer*/
            {
                var cFact = stats.CustomerFacts;

                var cFacts = cFact.ToDictionary();

                // InteractionKey is generated, so the test only checks that it was set and then
                // copies it into the expectation.
                Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

                Assert.IsTrue(cFacts.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", xAssertName, cFacts.Count));

                dynamic dynObj = new ExpandoObject();

                dynObj.InteractionKey = cFact.InteractionKey;
                dynObj.CallerNumber = "5555550100";
                dynObj.IsInternal = false;
                // The customer's other party is 2301, the agent reached through the queue, not the
                // consulted 2303.
                dynObj.OtherPartyDN = "2301";
                dynObj.GlobalCallID = "E65DAB6BB90200046E94";
                // The customer fact expects one hold of 5 seconds. The same count and duration
                // appear as ACDHold and CustomerHold on 2301's first leg.
                dynObj.HoldCount = 1;
                dynObj.HoldDuration = 5;
                // Answered minus offered is 15:23:41 − 15:23:31 = 10 seconds, which is also the
                // queue TimeToAnswer and 2301's ACDRingingTime. Completed minus answered is
                // 15:24:12 − 15:23:41 = 31 seconds, which is 2301's ACDDuration.
                dynObj.OfferedTimeStamp = "20200430 152331";
                dynObj.AnsweredTimeStamp = "20200430 152341";
                dynObj.CompletedTimeStamp = "20200430 152412";
                // HangUp equals Completed at 15:24:12. That falls after the consult starts at
                // 15:24:07 and before 2303's 8 seconds of ringing end at 15:24:15, so the customer
                // is gone before 2303 answers.
                dynObj.HangUpTimeStamp = "20200430 152412";
                // DateKey and TimeKey are the date part and the HHmmss time part of
                // OfferedTimeStamp, so TimeKey 152331 is 15:23:31.
                dynObj.DateKey = 20200430;
                dynObj.TimeKey = 152331;

                AssertMock(cFacts, dynObj, string.Format("{0} CustomerFacts", xAssertName));
                AssertFacts(cFacts, dynObj, string.Format("{0} CustomerFacts", xAssertName));

                mCallBible.Facts.Add("CustomerFacts", dynObj);

                cFact = null;
                cFacts.Clear();
                cFacts = null;
            }

            /*queue*/
            {
                var qFactDict = stats.QueueFacts;

                // Exactly one queue is expected even though two were set up, so a fact for 3302
                // fails here.
                Assert.AreEqual(qFactDict.Count, 1, "allQueueFacts.Count");

                Assert.IsTrue(qFactDict.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3303)");

                // Each queue key maps to a nested collection of facts, and only the entries under
                // 3301 are examined.
                foreach (var kvp in qFactDict)
                {
                    if (kvp.Key == "3301")
                        foreach (var qf in kvp.Value)
                        {
                            var qFact = qf.Value;

                            var qFacts = qFact.ToDictionary();

                            if (kvp.Key == "3301")
                            {
                                Assert.IsTrue(qFacts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", xAssertName, qFacts.Count));
                                Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                                Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                                dynamic dynObj = new ExpandoObject();

                                // The keys and GlobalCallID are taken from the fact itself; the
                                // two Guid.Empty checks above are what verify that the keys were
                                // set.
                                dynObj.QueueInteractionKey = qFact.QueueInteractionKey;
                                dynObj.InteractionKey = qFact.InteractionKey;
                                dynObj.GlobalCallID = qFact.GlobalCallID;
                                dynObj.NodeID = "1";
                                dynObj.QueueID = "3301";
                                // The queue fact expects one answer after 10 seconds, the same gap
                                // as between OfferedTimeStamp and AnsweredTimeStamp on the
                                // customer fact.
                                dynObj.AnswerCount = 1;
                                dynObj.TimeToAnswer = 10;
                                dynObj.DateKey = 20200430;
                                dynObj.TimeKey = 152331;
                                dynObj.AnsweringAgentGroup = "3";
                                dynObj.AgentGroup1 = "3";
                                // The offer to agent group 1 is expected at 15:23:31, the same
                                // second as the customer's OfferedTimeStamp and the queue TimeKey.
                                dynObj.OfferedToAgentGroup1TimeStamp = "20200430 152331";

                                AssertMock(qFacts, dynObj, string.Format("{0} QueueFacts {1}", xAssertName, kvp.Key));
                                AssertFacts(qFacts, dynObj, string.Format("{0} QueueFacts {1}", xAssertName, kvp.Key));
                                mCallBible.Facts.Add("QueueFacts", dynObj);

                                qFacts.Clear();
                                qFacts = null;
                            }
                        }
                }
            }

            /*device*/
            {

                // Device facts are keyed by device ID, and each entry holds that device's legs.
                // 2301 is expected to have two legs (its queued call and its consult) and 2303 to
                // have one.
                var dFactDict = stats.DeviceFacts;

                Assert.AreEqual(dFactDict.Count, 2, "AllDevicesFacts.Count");

                Assert.IsTrue(dFactDict.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
                Assert.AreEqual(dFactDict["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
                Assert.IsTrue(dFactDict.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
                Assert.AreEqual(dFactDict["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");

                foreach (var kvp in dFactDict)
                {
                    if (kvp.Key == "2301")
                    {
                        /*leg 1*/
                        {   
                            // ElementAt picks legs by position, so the order of Values matters:
                            // the first 2301 leg must be the queued ACD leg and the second must be
                            // the consult leg.
                            var dFact = dFactDict["2301"].Values.ElementAt(0);

                            var dFacts = dFact.ToDictionary();

                            Assert.IsTrue(dFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", xAssertName, dFacts.Count));

                            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                            // Only this first leg must carry a QueueInteractionKey. The consult
                            // legs below require it to be empty.
                            Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                            dynamic dynObj = new ExpandoObject();
                            dynObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                            dynObj.InteractionKey = dFact.InteractionKey;
                            dynObj.QueueInteractionKey = dFact.QueueInteractionKey;
                            // OtherPartyDN and GlobalCallID are copied from the fact, so the
                            // per-leg checks do not pin them.
                            dynObj.OtherPartyDN = dFact.OtherPartyDN;
                            dynObj.GlobalCallID = dFact.GlobalCallID;
                            dynObj.NodeID = "2";
                            dynObj.DeviceID = "2301";
                            dynObj.DateKey = 20200430;
                            dynObj.ACDCount = 1;
                            dynObj.ACDDuration = 31;
                            dynObj.ACDRingingTime = 10;
                            dynObj.ACDHoldCount = 1;
                            dynObj.ACDHoldDuration = 5;
                            dynObj.CustomerHoldCount = 1;
                            dynObj.CustomerHoldDuration = 5;
                            dynObj.TimeKey = 152331;
                            // The 30-second work timer appears on this leg and again in 2301's
                            // merged fact, but not in the consult leg's expectation.
                            dynObj.WorkTimerCount = 1;
                            dynObj.WorkTimerDuration = 30;
                            // This leg's CompleteTimeStamp of 15:25:09 is the end of the consult,
                            // not the end of the ACD talk at 15:24:12, so both 2301 legs share it.
                            dynObj.CompleteTimeStamp = "20200430 152509";

                            AssertMock(dFacts, dynObj, string.Format("{0} DeviceFacts {1} Leg {2}", xAssertName, kvp.Key, 0));
                            AssertFacts(dFacts, dynObj, string.Format("{0} DeviceFacts {1} Leg {2}", xAssertName, kvp.Key, 0));
                            dFacts.Clear();
                            dFacts = null;

                            // The second value must be the consult leg, which starts at 15:24:07
                            // and has no queue key.
                            dFact = dFactDict["2301"].Values.ElementAt(1);

                            dFacts = dFact.ToDictionary();

                            Assert.IsTrue(dFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", xAssertName, dFacts.Count));

                            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKe27y == Guid.Empty");

                            dynObj = new ExpandoObject();
                            dynObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                            dynObj.InteractionKey = dFact.InteractionKey;
                            dynObj.QueueInteractionKey = dFact.QueueInteractionKey;
                            dynObj.OtherPartyDN = dFact.OtherPartyDN;
                            dynObj.GlobalCallID = dFact.GlobalCallID;
                            dynObj.NodeID = "2";
                            dynObj.DeviceID = "2301";
                            dynObj.DateKey = 20200430;
                            // Dial time plus consult duration covers the whole leg: starting at
                            // TimeKey 15:24:07, 8 seconds of dialing and 54 seconds of consult
                            // reach 15:25:09, the CompleteTimeStamp.
                            dynObj.TransferOutDialTime = 8;
                            dynObj.TransferOutCount = 1;
                            dynObj.TransferOutConsultDuration = 54;
                            // TransferOutToDevice is expected as the integer 2303, while DeviceID
                            // is the string "2301". It pairs with TransferInFromDevice 2301 on the
                            // 2303 leg.
                            dynObj.TransferOutToDevice = 2303;
                            dynObj.TimeKey = 152407;
                            dynObj.CompleteTimeStamp = "20200430 152509";

                            AssertMock(dFacts, dynObj, string.Format("{0} DeviceFacts {1} Leg {2}", xAssertName, kvp.Key, 1));
                            AssertFacts(dFacts, dynObj, string.Format("{0} DeviceFacts {1} Leg {2}", xAssertName, kvp.Key, 1));
                            dFacts.Clear();
                            dFacts = null;
                        }
                    }
                    if (kvp.Key == "2303")
                    {
                        /*leg 1*/
                        {   
                            // 2303 has a single leg, the receiving end of the consult.
                            var dFact = dFactDict["2303"].Values.ElementAt(0);

                            var dFacts = dFact.ToDictionary();

                            Assert.IsTrue(dFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", xAssertName, dFacts.Count));

                            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                            // This leg did not come through a queue, so its QueueInteractionKey
                            // must be empty.
                            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                            dynamic dynObj = new ExpandoObject();
                            dynObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                            dynObj.InteractionKey = dFact.InteractionKey;
                            dynObj.QueueInteractionKey = dFact.QueueInteractionKey;
                            dynObj.OtherPartyDN = dFact.OtherPartyDN;
                            dynObj.GlobalCallID = dFact.GlobalCallID;
                            dynObj.NodeID = "2";
                            dynObj.DeviceID = "2303";
                            dynObj.DateKey = 20200430;
                            // 2303's ringing and talk time equal 2301's dial time and consult
                            // duration (8 and 54 seconds), so both ends of the consult report the
                            // same times.
                            dynObj.NonACDCount = 1;
                            dynObj.NonACDRingingTime = 8;
                            dynObj.NonACDDuration = 54;
                            dynObj.TransferInCount = 1;
                            dynObj.TransferInFromDevice = 2301;
                            dynObj.CompleteTimeStamp = "20200430 152509";
                            // Only this leg's expectation includes a HangupTimeStamp; the 2301
                            // legs do not set one.
                            dynObj.HangupTimeStamp = "20200430 152509";
                            dynObj.TimeKey = 152407;

                            AssertMock(dFacts, dynObj, string.Format("{0} DeviceFacts {1} Leg {2}", xAssertName, kvp.Key, 0));
                            AssertFacts(dFacts, dynObj, string.Format("{0} DeviceFacts {1} Leg {2}", xAssertName, kvp.Key, 0));
                            dFacts.Clear();
                            dFacts = null;
                        }
                    }
                }

                // MergedDeviceFacts holds one entry per device. 2301's two legs collapse into one
                // entry, which is why the expected count is 2, matching the number of device keys.
                var dFactsA = stats.MergedDeviceFacts;

                Assert.AreEqual(dFactsA.Count, 2, "MergedDevicesFacts.Count");
                Assert.IsNotNull(dFactsA.Find((e)=>{ return e.DeviceID == "2303"; }));
                Assert.IsNotNull(dFactsA.Find((e) => { return e.DeviceID == "2301"; }));

                // Entries here are matched by DeviceID rather than by position, unlike the per-leg
                // checks above.
                foreach (var dFacts in dFactsA)
                {
                    if (dFacts.DeviceID == "2303")
                    {
                        var dFactsB = dFacts.ToDictionary();

                        Assert.IsTrue(dFactsB.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", xAssertName, dFactsB.Count));

                        Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // 2303's merged expectation repeats its single leg, except that
                        // OtherPartyDN and GlobalCallID are left out.
                        Assert.IsTrue(dFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKe y== Guid.Empty");

                        dynamic dynObj = new ExpandoObject();
                        dynObj.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                        dynObj.InteractionKey = dFacts.InteractionKey;
                        dynObj.QueueInteractionKey = dFacts.QueueInteractionKey;
                        dynObj.NodeID = "2";
                        dynObj.DeviceID = "2303";
                        dynObj.DateKey = 20200430;
                        dynObj.NonACDCount = 1;
                        dynObj.NonACDRingingTime = 8;
                        dynObj.NonACDDuration = 54;
                        dynObj.TransferInCount = 1;
                        dynObj.TransferInFromDevice = 2301;
                        dynObj.CompleteTimeStamp = "20200430 152509";
                        dynObj.HangupTimeStamp = "20200430 152509";
                        dynObj.TimeKey = 152407;

                        AssertMock(dFactsB, dynObj, string.Format("{0} MergedDeviceFacts {1}", xAssertName, dFacts.DeviceID));
                        AssertFacts(dFactsB, dynObj, string.Format("{0} MergedDeviceFacts {1}", xAssertName, dFacts.DeviceID));
                        mCallBible.Facts.Add("DeviceFacts1", dynObj);

                        dFactsB.Clear();
                        dFactsB = null;
                    }
                    // 2301's merged expectation combines the fields of both legs: ACD, hold and
                    // work-timer values from the queued leg, and transfer values from the consult
                    // leg.
                    if (dFacts.DeviceID == "2301")
                    {
                        var dFactsB = dFacts.ToDictionary();

                        Assert.IsTrue(dFactsB.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", xAssertName, dFactsB.Count));

                        Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        dynamic dynObj = new ExpandoObject();
                        dynObj.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                        dynObj.InteractionKey = dFacts.InteractionKey;
                        dynObj.QueueInteractionKey = dFacts.QueueInteractionKey;
                        dynObj.NodeID = "2";
                        dynObj.DeviceID = "2301";
                        dynObj.DateKey = 20200430;
                        dynObj.ACDCount = 1;
                        dynObj.ACDDuration = 31;
                        dynObj.ACDRingingTime = 10;
                        // The merged TimeKey keeps the first leg's 15:23:31, not the consult leg's
                        // 15:24:07.
                        dynObj.TimeKey = 152331;
                        dynObj.WorkTimerCount = 1;
                        dynObj.WorkTimerDuration = 30;
                        dynObj.TransferOutDialTime = 8;
                        dynObj.TransferOutCount = 1;
                        dynObj.ACDHoldDuration = 5;
                        dynObj.ACDHoldCount = 1;
                        dynObj.CustomerHoldDuration = 5;
                        dynObj.CustomerHoldCount = 1;
                        dynObj.TransferOutToDevice = 2303;
                        dynObj.TransferOutConsultDuration = 54;
                        dynObj.CompleteTimeStamp = "20200430 152509";

                        AssertMock(dFactsB, dynObj, string.Format("{0} MergedDeviceFacts {1}", xAssertName, dFacts.DeviceID));
                        AssertFacts(dFactsB, dynObj, string.Format("{0} MergedDeviceFacts {1}", xAssertName, dFacts.DeviceID));
                        // The merged expectations are recorded as DeviceFacts1 for 2303 and
                        // DeviceFacts2 for 2301. The per-leg expectations above are not recorded.
                        mCallBible.Facts.Add("DeviceFacts2", dynObj);

                        dFactsB.Clear();
                        dFactsB = null;
                    }
                }

            }

        }
    }
}
