/*
 * Checks the stats for a scenario in which device 2302 calls queue 3301. Per the expected values,
 * the call is requeued once from device 2303 and then answered by device 2301. After registering
 * three agents and the queue and loading the device manager, the test fetches the stats by its own
 * method name. It then walks the interaction, customer, queue, per-leg device and merged device
 * facts in turn. For each fact it checks the property count from ToDictionary, builds the expected
 * values in a fresh ExpandoObject, and passes both to AssertMock and AssertFacts with a label; all
 * but the per-leg device expectations are also added to mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        #region AcdANDQueue

        [Test]
        public void A1ToQ1_ReQueues()
        {
            // The three agents 2301, 2302 and 2303 are the devices later expected as keys in
            // DeviceFacts and as DeviceIDs in MergedDeviceFacts.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // Queue 3301 is attached to the media server keyed "1", which matches the NodeID "1"
            // expected on the queue fact, and 3301 is the DNIS expected on the interaction fact.
            yf.AddQueueToMedia(Global.YoursiteDS,
                                    mMediaservers["1"],"P301", "3301");
            ((DeviceMgr)statsMgr).Load();

            // The expected values for each fact are set as dynamic properties on this object, and
            // it is replaced by a new ExpandoObject before each later fact so no values carry
            // over.
            dynamic extra = new ExpandoObject();

            Dictionary<string, string> baseProperties;
            // GetStats receives this method's own name, A1ToQ1_ReQueues, so renaming the test
            // changes which stats are requested; the same name prefixes every assertion label
            // through msg.
            string currentMethod = MethodBase.GetCurrentMethod().Name;

            MiTAIFacts.MitaiCallStats stats = GetStats(currentMethod, null);
            Assert.IsNotNull(stats);
            string msg = string.Format("CallScenarioCrediting.{0}", currentMethod);

            InteractionFacts iFact = stats.InteractionFacts;
            baseProperties = iFact.ToDictionary(true);
            // The count check makes any added or removed property on InteractionFacts fail here
            // with the new count in the message, before the value checks run.
            Assert.IsTrue(baseProperties.Count == 6,
                string.Format("[{0}] Interaction Fact property count has changed [{1}]"
                    , msg, baseProperties.Count));

            extra.InteractionID = iFact.InteractionID;
            extra.StartTime = @"20200403 114056";
            // The interaction spans from 114056 to 114149, which is 53 seconds.
            extra.EndTime = @"20200403 114149";
            extra.DNIS = @"3301";
            extra.ANI = @"2302";
            extra.CallerID = @"K.02";

            AssertMock(baseProperties, extra,
                        string.Format("{0} InteractionFact", msg));

            AssertFacts(baseProperties, extra,
                        string.Format("{0} InteractionFact", msg));

            // The expectations are recorded under a fixed name per fact type, after both assertion
            // helpers have run on them.
            mCallBible.Facts.Add(@"InteractionFacts", extra);

            #region CustomerFacts

            CustomerFacts cFact = stats.CustomerFacts;
            baseProperties = cFact.ToDictionary();
            // CustomerFacts is expected to expose 13 properties through its parameterless
            // ToDictionary, while InteractionFacts was read with ToDictionary(true) and has 6.
            Assert.IsTrue(baseProperties.Count == 13,
                string.Format("[{0}] Customer Fact property count has changed [{1}]"
                    , msg, baseProperties.Count));

            extra = new ExpandoObject();
            extra.InteractionKey = cFact.InteractionKey;
            extra.OtherPartyDN = @"2301";
            extra.GlobalCallID = @"E65DAB6BB9020ACC4855";
            // CallerNumber 2302 matches the ANI on the interaction fact, and OtherPartyDN 2301 is
            // the agent whose device fact carries the ACD answer.
            extra.CallerNumber = @"2302";
            extra.IsInternal = true;
            extra.OfferedTimeStamp = @"20200403 114057";
            // Offered at 114057 and answered at 114117 gives the 20 seconds expected as
            // TimeToAnswer on the queue fact and as OutDialtime on the 2302 leg.
            extra.AnsweredTimeStamp = @"20200403 114117";
            extra.CompletedTimeStamp = @"20200403 114149";
            extra.DateKey = 20200403;
            // TimeKey repeats the time part of OfferedTimeStamp.
            extra.TimeKey = 114057;

            AssertMock(baseProperties, extra, string.Format("{0} CustomerFact", msg));

            AssertFacts(baseProperties, extra, string.Format("{0} CustomerFact", msg));
            mCallBible.Facts.Add(@"CustomerFacts", extra);

            #endregion

            #region QueueFacts

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
            // QueueFacts is keyed first by queue number and then by an inner key. This scenario
            // must produce exactly one queue with exactly one entry, so the loop below asserts a
            // single QueueFacts.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(allQueueFacts["3301"].Values.Count, 1, "AllQueueFacts[3301].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> foreignKey in allQueueFacts)
            {
                // The count and key asserts above guarantee that 3301 is the only outer key, so
                // this branch runs once.
                if (foreignKey.Key == "3301")
                {
                    foreach (KeyValuePair<string, QueueFacts> key in foreignKey.Value)
                    {
                        QueueFacts qFact = key.Value;
                        baseProperties = qFact.ToDictionary();
                        Assert.IsTrue(baseProperties.Count == 36,
                            string.Format("{0} QueueFacts Property Count has changed [{1}]"
                                , msg, baseProperties.Count));

                        // Both keys are read back from the fact itself rather than predicted, so
                        // these checks only require that they were assigned.
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        extra = new ExpandoObject();
                        extra.QueueInteractionKey = qFact.QueueInteractionKey;
                        extra.InteractionKey = qFact.InteractionKey;
                        extra.NodeID = @"1";
                        extra.QueueID = @"3301";
                        // 20 is the 114117 answer time minus the 114057 offer time from the
                        // customer fact.
                        extra.TimeToAnswer = 20;
                        extra.AnswerCount = 1;
                        // RequeueCount 1 pairs with ACDRequeueCount 1 on the 2303 device leg,
                        // while AnswerCount 1 pairs with ACDCount 1 on the 2301 leg.
                        extra.RequeueCount = 1;
                        extra.AnsweringAgentGroup = @"3";
                        extra.AgentGroup1 = @"3";
                        // The offer to agent group 1 is stamped at 114056, the interaction start,
                        // one second before the TimeKey 114057.
                        extra.OfferedToAgentGroup1TimeStamp = @"20200403 114056";
                        extra.DateKey = 20200403;
                        extra.TimeKey = 114057;

                        AssertMock(baseProperties, extra, string.Format("{0} QueueFacts", msg));

                        AssertFacts(baseProperties, extra, string.Format("{0} QueueFacts", msg));

                        mCallBible.Facts.Add(@"QueueFacts", extra);
                        // The dictionary is emptied and released after each fact; the next fact's
                        // ToDictionary call assigns a fresh one.
                        baseProperties.Clear();
                        baseProperties = null;
                    }
                }
            }

            #endregion

            #region DeviceFact

            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;
            // One per-leg entry is expected per agent, each with a single inner value, so
            // ElementAt(0) below reads the only DeviceFacts for that device.
            Assert.AreEqual(allDeviceFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDeviceFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDeviceFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> foreignKey in allDeviceFacts)
            {
                // The three asserted keys guarantee that each pass of the loop takes exactly one
                // of these branches, which set baseProperties and extra for the shared assertions
                // after them.
                if (foreignKey.Key == "2303")
                {
                    var dict = allDeviceFacts["2303"].Values.ElementAt(0);

                    baseProperties = dict.ToDictionary();
                    Assert.IsTrue(baseProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, baseProperties.Count));
                    Assert.IsTrue(dict.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dict.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The 2303 leg must link to the queue interaction, as it was reached through
                    // queue 3301.
                    Assert.IsTrue(dict.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extra = new ExpandoObject();
                    extra.DeviceInteractionKey = dict.DeviceInteractionKey;
                    extra.InteractionKey = dict.InteractionKey;
                    extra.QueueInteractionKey = dict.QueueInteractionKey;
                    extra.GlobalCallID = @"E65DAB6BB9020ACC4855";
                    extra.NodeID = @"2";
                    extra.DeviceID = @"2303";
                    extra.ACDRequeueCount = 1;
                    // 15 seconds is the span from the 114057 offer to the 114112 CompleteTimeStamp
                    // of this leg.
                    extra.ACDRequeueTime = 15;
                    extra.CompleteTimeStamp = @"20200403 114112";
                    extra.DateKey = 20200403;
                    extra.TimeKey = 114057;
                }
                else if (foreignKey.Key == "2301")
                {
                    // This leg, unlike the others, is expected to record the ACD answer and work
                    // timer.
                    var dict = allDeviceFacts["2301"].Values.ElementAt(0);

                    baseProperties = dict.ToDictionary();
                    Assert.IsTrue(baseProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, baseProperties.Count));
                    Assert.IsTrue(dict.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dict.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dict.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extra = new ExpandoObject();
                    extra.DeviceInteractionKey = dict.DeviceInteractionKey;
                    extra.InteractionKey = dict.InteractionKey;
                    extra.QueueInteractionKey = dict.QueueInteractionKey;
                    extra.OtherPartyDN = @"2302";
                    extra.GlobalCallID = @"E65DAB6BB9020ACC4855";
                    extra.NodeID = @"2";
                    extra.DeviceID = @"2301";
                    extra.ACDCount = 1;
                    // ACDDuration 32 runs from the 114117 answer to the 114149 completion, and
                    // ACDRingingTime 4 runs from this leg's TimeKey 114113 to that answer.
                    extra.ACDDuration = 32;
                    extra.ACDRingingTime = 4;
                    extra.WorkTimerCount = 1;
                    extra.WorkTimerDuration = 29;
                    extra.CompleteTimeStamp = @"20200403 114149";
                    extra.HangupTimeStamp = @"20200403 114149";
                    extra.DateKey = 20200403;
                    extra.TimeKey = 114113;
                }
                else if (foreignKey.Key == "2302")
                {
                    var dict = allDeviceFacts["2302"].Values.ElementAt(0);

                    baseProperties = dict.ToDictionary();
                    Assert.IsTrue(baseProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, baseProperties.Count));
                    Assert.IsTrue(dict.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dict.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only the 2302 leg is expected to have an empty QueueInteractionKey; it is
                    // the ANI and CallerNumber of the call, while the 2301 and 2303 legs carry
                    // queue keys.
                    Assert.IsTrue(dict.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    extra = new ExpandoObject();
                    extra.DeviceInteractionKey = dict.DeviceInteractionKey;
                    extra.InteractionKey = dict.InteractionKey;
                    extra.QueueInteractionKey = dict.QueueInteractionKey;
                    extra.OtherPartyDN = @"2301";
                    extra.GlobalCallID = @"E65DAB6BB9020ACC4855";
                    extra.NodeID = @"2";
                    extra.DeviceID = @"2302";
                    extra.OutCount = 1;
                    // OutDialtime 20 matches the time to answer, and OutDuration 32 matches the
                    // 2301 ACDDuration, since both end at 114149.
                    extra.OutDialtime = 20;
                    extra.OutDuration = 32;
                    extra.CompleteTimeStamp = @"20200403 114149";
                    extra.DateKey = 20200403;
                    extra.TimeKey = 114057;
                }

                // The label carries the device key so a failure names the leg; these per-leg
                // expectations are not added to mCallBible.Facts.
                AssertMock(baseProperties, extra, string.Format("{0} DeviceFact Legs {1}", msg, foreignKey.Key));

                AssertFacts(baseProperties, extra, string.Format("{0} DeviceFact Legs {1}", msg, foreignKey.Key));
                baseProperties.Clear();
                baseProperties = null;
            }

            // MergedDeviceFacts is a flat list with the same three devices; each is located by
            // DeviceID rather than by position.
            List<DeviceFacts> vrDevFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(vrDevFacts.Count, 3, "MergedDevicesFacts.Count");
            Assert.IsNotNull(vrDevFacts.Find(item => item.DeviceID == "2301"));
            Assert.IsNotNull(vrDevFacts.Find(item => item.DeviceID == "2303"));
            Assert.IsNotNull(vrDevFacts.Find(item => item.DeviceID == "2302"));

            // count numbers the merged entries as they are stored, starting at 1.
            int count = 1;
            foreach (DeviceFacts item in vrDevFacts)
            {
                // The merged expectations match the per-leg ones except that GlobalCallID is left
                // out here and OtherPartyDN is also left out for 2301 and 2302.
                if (item.DeviceID == "2303")
                {
                    baseProperties = item.ToDictionary();
                    Assert.IsTrue(baseProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, baseProperties.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extra = new ExpandoObject();
                    extra.DeviceInteractionKey = item.DeviceInteractionKey;
                    extra.InteractionKey = item.InteractionKey;
                    extra.QueueInteractionKey = item.QueueInteractionKey;
                    extra.NodeID = @"2";
                    extra.DeviceID = @"2303";
                    extra.ACDRequeueCount = 1;
                    extra.ACDRequeueTime = 15;
                    extra.CompleteTimeStamp = @"20200403 114112";
                    extra.DateKey = 20200403;
                    extra.TimeKey = 114057;
                }
                else if (item.DeviceID == "2301")
                {
                    baseProperties = item.ToDictionary();
                    Assert.IsTrue(baseProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, baseProperties.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extra = new ExpandoObject();
                    extra.DeviceInteractionKey = item.DeviceInteractionKey;
                    extra.InteractionKey = item.InteractionKey;
                    extra.QueueInteractionKey = item.QueueInteractionKey;
                    extra.NodeID = @"2";
                    extra.DeviceID = @"2301";
                    extra.ACDCount = 1;
                    extra.ACDDuration = 32;
                    extra.ACDRingingTime = 4;
                    extra.WorkTimerCount = 1;
                    extra.WorkTimerDuration = 29;
                    extra.CompleteTimeStamp = @"20200403 114149";
                    extra.HangupTimeStamp = @"20200403 114149";
                    extra.DateKey = 20200403;
                    extra.TimeKey = 114113;
                }
                else if (item.DeviceID == "2302")
                {
                    baseProperties = item.ToDictionary();
                    Assert.IsTrue(baseProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, baseProperties.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // As on the per-leg fact, the merged 2302 entry must have no queue link.
                    Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    extra = new ExpandoObject();
                    extra.DeviceInteractionKey = item.DeviceInteractionKey;
                    extra.InteractionKey = item.InteractionKey;
                    extra.QueueInteractionKey = item.QueueInteractionKey;
                    extra.NodeID = @"2";
                    extra.DeviceID = @"2302";
                    extra.OutCount = 1;
                    extra.OutDialtime = 20;
                    extra.OutDuration = 32;
                    extra.CompleteTimeStamp = @"20200403 114149";
                    extra.DateKey = 20200403;
                    extra.TimeKey = 114057;
                }

                AssertMock(baseProperties, extra, string.Format("{0} Merged DeviceFact {1}", msg, item.DeviceID));
                AssertFacts(baseProperties, extra, string.Format("{0} Merged DeviceFact {1}", msg, item.DeviceID));
                // The post-increment gives the keys DeviceFacts1, DeviceFacts2 and DeviceFacts3 in
                // the list's enumeration order, so the key a device gets depends on its position
                // in MergedDeviceFacts.
                mCallBible.Facts.Add(string.Format(@"DeviceFacts{0}", count++), extra);
                baseProperties.Clear();
                baseProperties = null;
            }

            #endregion
        }

        #endregion

    }
}
