/*
 * Checks the crediting facts for one recorded call into queue 3301 that agent extension 2301
 * answers. The test registers the extension, agent and queue, reloads the stats manager, and
 * fetches the stats for the scenario named after the method. It then walks the fact families in a
 * fixed order: interaction, customer, queue, device, classification and merged device. Each family
 * is turned into a dictionary, its property count is checked, and an ExpandoObject of expected
 * values is passed to AssertMock and AssertFacts. Most expectation objects are also stored in the
 * shared mCallBible.Facts, but the per-leg device fact is not.
 */
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using jaltaRen.BAL;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1_Code1()
        {
            ///////////////////////  Setup Devices /////////////////////////////////////////////////
            dynamic oMetaData = new ExpandoObject();
            // Extension 2301 is created with node "2", which is the NodeID and DeviceNodeID the
            // device and classification facts expect later.
            yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.Phone);
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // The queue sits on media server "1", which matches the QueueNodeID "1" and the queue
            // fact's NodeID "1" below.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3301");
            // Load runs after the extension, agent and queue are added, so the manager loads with
            // all three in place.
            statsMgr.Load();

            Dictionary<string, string> dict_;
            // The method name selects the recorded scenario passed to GetStats and also labels
            // every assertion message through cMethod.
            const string cName = nameof(Q1A1_Code1);
            var stats = GetStats(cName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            var cMethod = String.Format("CallScenarioCrediting.{0}", cName);

            /////////////////////////  InteractionFact  //////////////////////////////////////////////
            var iFact = stats.InteractionFacts;
            // Interaction facts are the only ones converted with the true argument; every other
            // family calls ToDictionary with no argument.
            dict_ = iFact.ToDictionary(true);
            // The exact property counts (6 here, then 13, 36, 67, 11 and 67) make the test fail
            // whenever a fact class gains or loses a property, even when the listed values still
            // match.
            Assert.IsTrue(dict_.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", cMethod, dict_.Count));

            oMetaData = new ExpandoObject();
            // InteractionID is copied from the fact itself, so only its presence is compared and
            // not a fixed value.
            oMetaData.InteractionID = iFact.InteractionID;
            oMetaData.ANI = "6135555054";
            oMetaData.DNIS = "3301";
            oMetaData.StartTime = "20200226 121250";
            oMetaData.EndTime = "20200226 121329";
            oMetaData.CallerID = "K.External";

            // Both helpers receive the same dictionary and expectation object, so any new expected
            // field must be added to oMetaData before these calls.
            AssertMock(dict_, oMetaData, string.Format("{0} InteractionFact", cMethod));
            AssertFacts(dict_, oMetaData, string.Format("{0} InteractionFact", cMethod));
            // The expectation object is stored under a fixed key, so the shared call record
            // gathers one entry per fact family.
            mCallBible.Facts.Add("InteractionFacts", oMetaData);
            iFact = null;
            // The dictionary is cleared and nulled at the end of each section, and the next
            // section always reassigns dict_ before reading it.
            dict_.Clear(); dict_ = null;

            /////////////////////////  CustomerFact  /////////////////////////////////////////////////
            var cFact = stats.CustomerFacts;
            dict_ = cFact.ToDictionary();
            // Generated keys cannot be predicted, so the test checks only that they are not empty
            // and then copies them into the expectations.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dict_.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", cMethod, dict_.Count));

            oMetaData = new ExpandoObject(); 
            oMetaData.InteractionKey = cFact.InteractionKey;
            oMetaData.CallerNumber = "6135555054";
            oMetaData.OtherPartyDN = "2301";
            oMetaData.IsInternal = false;
            oMetaData.GlobalCallID = "3B45F580D65B00330756";
            oMetaData.OfferedTimeStamp = "20200226 121250";
            oMetaData.AnsweredTimeStamp = "20200226 121255";
            oMetaData.CompletedTimeStamp = "20200226 121329";
            // DateKey and TimeKey are the date and time parts of the offered timestamp "20200226
            // 121250": 20200226 and 121250.
            oMetaData.DateKey = 20200226;
            oMetaData.TimeKey = 121250;

            AssertMock(dict_, oMetaData, string.Format("{0} CustomerFact", cMethod));
            AssertFacts(dict_, oMetaData, string.Format("{0} CustomerFact", cMethod));
            mCallBible.Facts.Add("CustomerFacts", oMetaData); 
            cFact = null;
            dict_.Clear(); dict_ = null;

            /////////////////////////  QueueFact  ////////////////////////////////////////////////////
            var qFacts = stats.QueueFacts;
            // Only queue 3301 may produce facts, and it may hold exactly one entry, so the nested
            // loops below check a single queue fact.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(qFacts["3301"].Values.Count, 1, "AllQueueFacts[3301].Values.Count");
            // The outer dictionary is keyed by queue ID, and each value is itself a keyed
            // collection whose Value is the fact.
            foreach (var facts in qFacts)
            {
                if (facts.Key == "3301")
                {
                    foreach (var queue in facts.Value)
                    {
                        var qFact = queue.Value;

                        dict_ = qFact.ToDictionary();
                        Assert.IsTrue(dict_.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", cMethod, dict_.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        oMetaData = new ExpandoObject();
                        oMetaData.QueueInteractionKey = qFact.QueueInteractionKey;
                        oMetaData.InteractionKey = qFact.InteractionKey;
                        oMetaData.NodeID = "1";
                        oMetaData.QueueID = "3301";
                        // TimeToAnswer follows from the customer timestamps: answered at 121255
                        // minus offered at 121250 gives 5 seconds.
                        oMetaData.TimeToAnswer = 5;
                        oMetaData.AnswerCount = 1;
                        oMetaData.AnsweringAgentGroup = "3";
                        oMetaData.AgentGroup1 = "3";
                        oMetaData.OfferedToAgentGroup1TimeStamp = "20200226 121250";
                        oMetaData.DateKey = 20200226;
                        oMetaData.TimeKey = 121250;

                        AssertMock(dict_, oMetaData, string.Format("{0} QueueFact", cMethod));
                        AssertFacts(dict_, oMetaData, string.Format("{0} QueueFact", cMethod));
                        // The count checks above ensure this Add runs once. A second queue fact
                        // would reach the same key again.
                        mCallBible.Facts.Add("QueueFacts", oMetaData);
                        dict_.Clear(); dict_ = null;
                    }
                }
            }

            /////////////////////////  DeviceFact  ///////////////////////////////////////////////////
            var dFacts = stats.DeviceFacts;
            // The device dictionary is keyed by extension number, and only 2301 is expected to
            // hold a single leg.
            Assert.AreEqual(dFacts.Count, 1, "AllDevicesFacts.Count");    // mTELPHONE2
            Assert.IsTrue(dFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(dFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");  // mTELPHONE2
            foreach (var facts in dFacts)
            {
                if (facts.Key == "2301")                                            // mTELPHONE2
                {
                    // The count check above ensures ElementAt(0) is the only leg for 2301.
                    var dFact = facts.Value.ElementAt(0).Value;                     // mTELPHONE2
                    dict_ = dFact.ToDictionary();
                    Assert.IsTrue(dict_.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", cMethod, dict_.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The device leg must link to the interaction and to the queue entry, so all
                    // three keys must be set.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    oMetaData = new ExpandoObject();
                    oMetaData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    oMetaData.InteractionKey = dFact.InteractionKey;
                    oMetaData.QueueInteractionKey = dFact.QueueInteractionKey;
                    // From the device's side, the other party is the external caller, whereas the
                    // customer fact's OtherPartyDN is the agent extension.
                    oMetaData.OtherPartyDN = "6135555054";
                    oMetaData.GlobalCallID = "3B45F580D65B00330756";
                    oMetaData.NodeID = "2";
                    oMetaData.DeviceID = "2301"; // mTELPHONE2;

                    // Ringing time matches TimeToAnswer (121250 to 121255, 5 seconds). ACDDuration
                    // runs from answer at 121255 to hangup at 121329, which is 34 seconds.
                    oMetaData.ACDRingingTime = 5;
                    oMetaData.ACDCount = 1;
                    oMetaData.ACDDuration = 34;
                    oMetaData.WorkTimerCount = 1;
                    oMetaData.WorkTimerDuration = 30;

                    oMetaData.HangupTimeStamp = "20200226 121329";
                    oMetaData.CompleteTimeStamp = "20200226 121329";
                    oMetaData.DateKey = 20200226;
                    // TimeKey is the call's offered time 121250, not the leg's answer time.
                    oMetaData.TimeKey = 121250;

                    AssertMock(dict_, oMetaData, string.Format("{0} DeviceFact Legs", cMethod));
                    AssertFacts(dict_, oMetaData, string.Format("{0} DeviceFact Legs", cMethod));
                    // Unlike the other sections, this expectation is not added to
                    // mCallBible.Facts. Only the merged device fact below is stored.
                    dict_.Clear(); dict_ = null;
                }
            }

            /////////////////////////  ClassificationFact  ///////////////////////////////////////////
            var clsFacts = stats.ClassificationFacts;
            Assert.AreEqual(clsFacts.Count, 1, String.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", cMethod, clsFacts.Count));
            // With the count asserted as 1, ElementAt(0) is the single classification record.
            var cFacts = clsFacts.ElementAt(0);
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            dict_ = cFacts.ToDictionary();
            Assert.IsTrue(dict_.Count == 11, String.Format("[{0}] ClassificationFacts property count has changed [{1}]", cMethod, dict_.Count));
            oMetaData = new ExpandoObject();
            oMetaData.InteractionKey = cFacts.InteractionKey;
            oMetaData.ClassificationID = cFacts.ClassificationID;
            oMetaData.AccountCode = "11"; // Inbound
            oMetaData.DeviceID = "2301";    // mTELPHONE2
            oMetaData.DeviceNodeID = "2";
            oMetaData.QueueID = "3301";
            oMetaData.QueueNodeID = "1";
            // The code-entry time 121320 falls between answer (121255) and hangup (121329). Note
            // that TimeKey here is 121319, not 121320.
            oMetaData.CodeEnteredTimeStamp = "20200226 121320";
            oMetaData.DateKey = 20200226;
            oMetaData.TimeKey = 121319;
            oMetaData.GlobalCallID = "3B45F580D65B00330756";

            AssertMock(dict_, oMetaData, String.Format("{0} ClassificationFact", cMethod));
            AssertFacts(dict_, oMetaData, String.Format("{0} ClassificationFact", cMethod));
            // The key carries the suffix 1, unlike the plain family names used for the
            // interaction, customer and queue entries.
            mCallBible.Facts.Add("ClassificationFacts1", oMetaData);
            dict_.Clear(); dict_ = null;

            /////////////////////////  Merged DeviceFact  ////////////////////////////////////////////
            var dMergedFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(dMergedFacts.Count, 1, "MergedDevicesFacts.Count");
            // Merged device facts form a list searched by DeviceID, not a dictionary keyed by
            // extension like the per-leg facts.
            Assert.IsNotNull(dMergedFacts.Find(item => item.DeviceID == "2301"));       // mTELPHONE2/2301
            foreach (var mFact in dMergedFacts)
            {
                if (mFact.DeviceID == "2301")                                              // mTELPHONE2/2301
                {
                    dict_ = mFact.ToDictionary();
                    // A merged fact has the same 67 properties as a per-leg device fact.
                    Assert.IsTrue(dict_.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", cMethod, dict_.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // These expectations repeat the per-leg durations and timestamps but leave out
                    // OtherPartyDN and GlobalCallID, so those two fields are not among the values
                    // listed for the merged fact.
                    oMetaData = new ExpandoObject();
                    oMetaData.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    oMetaData.InteractionKey = mFact.InteractionKey;
                    oMetaData.QueueInteractionKey = mFact.QueueInteractionKey;
                    oMetaData.NodeID = "2";
                    oMetaData.DeviceID = "2301"; // mTELPHONE2;

                    oMetaData.ACDRingingTime = 5;
                    oMetaData.ACDCount = 1;
                    oMetaData.ACDDuration = 34;
                    oMetaData.WorkTimerCount = 1;
                    oMetaData.WorkTimerDuration = 30;

                    oMetaData.HangupTimeStamp = "20200226 121329";
                    oMetaData.CompleteTimeStamp = "20200226 121329";
                    oMetaData.DateKey = 20200226;
                    oMetaData.TimeKey = 121250;

                    AssertMock(dict_, oMetaData, string.Format("{0} Merged DeviceFact", cMethod));
                    AssertFacts(dict_, oMetaData, string.Format("{0} Merged DeviceFact", cMethod));
                    // This merged fact, rather than the per-leg one, is the device expectation
                    // stored in the shared call record.
                    mCallBible.Facts.Add("DeviceFacts1", oMetaData);
                    dict_.Clear(); dict_ = null;
                }
            }
        }
    }
}
