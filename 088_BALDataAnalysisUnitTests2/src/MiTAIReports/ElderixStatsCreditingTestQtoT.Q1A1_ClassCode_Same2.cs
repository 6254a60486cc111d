/*
 * Checks the statistics produced for one crediting scenario. It sets up an extension, an agent and
 * a queue, loads the stats for this test's name, then checks each fact family in turn:
 * interaction, customer, queue, device, classification and merged device. For each fact, the test
 * turns it into a dictionary and checks the property count, so any added or removed property fails
 * the test. It then builds an ExpandoObject of expected values and passes both to AssertMock and
 * AssertFacts. Generated keys are copied from the actual fact after being asserted non-empty, and
 * each passing expected object is recorded in mCallBible.Facts under a fact-family key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Reflection;
using System.Dynamic;
using System.Data.Common;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// NUnit assertions throw on failure, so the first mismatch ends the method and later
        /// sections never run.
        /// </summary>
        [Test]
        public void Q1A1_ClassCode_Same2()
        {
            #region Creditng Scenerio
            // We have highjacked ClassCode two Calls for one credit
            // 
            // Call1
            // A --> 2303
            // 2303 --> E  
            // ( Classified H [Hold])
            // 2303 --> Q
            // T --> 2303   
            // 
            // Call2
            // 6135555054 -->2303
            // 2303 --> A
            // 2303 --> X

            dynamic data = new ExpandoObject();
            // The extension and the agent both use 2303 on node "2", which the device and
            // classification facts below expect as DeviceID and NodeID or DeviceNodeID.
            yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.Sip);
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // Queue 3302 is the DNIS expected on the interaction and the QueueID on the queue and
            // classification facts, which expect it on node "1".
            yf.AddQueueToMedia
            (
                Global.YoursiteDS,
                mMediaservers["1"],
                "P170",
                "3302"
            );

            // Called after the extension, agent and queue are added and before GetStats reads the
            // results.
            statsMgr.Load();

            Dictionary<string, string> diffs;
            // The running method's name, Q1A1_ClassCode_Same2, selects the stats and prefixes
            // every assertion label, so renaming the method changes what GetStats is asked for.
            string testName = MethodBase.GetCurrentMethod().Name;

            // The null checks come first so that later sections fail with a clear message rather
            // than a null reference.
            MiTAIFacts.MitaiCallStats stats = this.GetStats(testName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // Labels then read as CallScenarioCrediting.Q1A1_ClassCode_Same2 followed by the fact
            // name.
            string mpfx = string.Format("CallScenarioCrediting.{0}", testName);

            InteractionFacts iFact = stats.InteractionFacts;

            // The count guards the expected objects: adding a property to the fact or removing one
            // changes the count and fails here, signalling that the expected values below need
            // review.
            diffs = iFact.ToDictionary(true);
            Assert.IsTrue(diffs.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
                mpfx, diffs.Count));

            data = new ExpandoObject();
            // Key values are copied from the actual fact, so only the literal fields below are
            // compared against the scenario.
            data.InteractionID = iFact.InteractionID;
            data.ANI = "6135555054"; // Triggers creation of CustomerFacts
            data.DNIS = "3302";           // Triggers creation of QueueFacts
            // Start and end span 08:28:54 to 08:30:11, the same window as the customer fact's
            // offered and completed stamps.
            data.StartTime = "20200304 082854";
            data.EndTime = "20200304 083011";
            data.CallerID = "K.External";

            // Both checks receive the same dictionary, expected object and label.
            AssertMock(diffs, data,
                string.Format("{0} InteractionFact", mpfx));
            AssertFacts(diffs, data,
                string.Format("{0} InteractionFact", mpfx));


            // Stored only after both checks pass, since a failed assertion ends the test first.
            mCallBible.Facts.Add("InteractionFacts", data);

            iFact = null;
            // diffs is reassigned in every section, so clearing and nulling it keeps one section's
            // dictionary from being checked against the next expected object.
            diffs.Clear();
            diffs = null;

            CustomerFacts cFact = stats.CustomerFacts;

            diffs = cFact.ToDictionary();

            // The key is asserted non-empty before it is copied into the expected data, because
            // copying it alone would let an empty key pass.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

            Assert.IsTrue(diffs.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]",
                mpfx, diffs.Count));

            data = new ExpandoObject();
            data.InteractionKey = cFact.InteractionKey;
            // The caller number matches the interaction's ANI, and OtherPartyDN is the extension
            // 2303 that the call reached.
            data.CallerNumber = "6135555054";
            data.OtherPartyDN = "2303";
            data.IsInternal = false;
            data.GlobalCallID = "3B45F580D65B00E77F63";
            data.OfferedTimeStamp = "20200304 082854";
            // Answered six seconds after the offer (08:28:54 to 08:29:00), the same six seconds
            // the queue fact expects as TimeToAnswer.
            data.AnsweredTimeStamp = "20200304 082900";
            data.CompletedTimeStamp = "20200304 083011";
            // DateKey is the yyyyMMdd part of the offered stamp, and TimeKey is its HHmmss read as
            // an integer, so the leading zero drops: 082854 becomes 82854.
            data.DateKey = 20200304;
            data.TimeKey = 82854;

            AssertMock(diffs, data,
                string.Format("{0} CustomerFact", mpfx));
            AssertFacts(diffs, data,
                string.Format("{0} CustomerFact", mpfx));

            mCallBible.Facts.Add("CustomerFacts", data);

            cFact = null;
            diffs.Clear();
            diffs = null;

            // QueueFacts
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts
                = stats.QueueFacts;

            // There must be exactly one queue, keyed 3302, holding exactly one fact, and the loop
            // below relies on this.
            Assert.AreEqual(queueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(queueFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(queueFacts["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

            foreach (var kvp1 in queueFacts)
            {
                if (kvp1.Key == "3302")
                {
                    foreach (var kvp2 in kvp1.Value)
                    {
                        var item = kvp2.Value;

                        diffs = item.ToDictionary();
                        Assert.IsTrue(diffs.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]",
                            mpfx, diffs.Count));
                        Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(item.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        
                        data = new ExpandoObject();
                        data.QueueInteractionKey = item.QueueInteractionKey;
                        data.InteractionKey = item.InteractionKey;
                        data.NodeID = "1";
                        data.QueueID = "3302";
                        // Six seconds: offered at 08:28:54 and answered at 08:29:00, matching the
                        // customer fact's times.
                        data.TimeToAnswer = 6;
                        data.AnswerCount = 1;
                        // Both group fields expect 303, and the offer to that group is stamped one
                        // second after the call itself was offered.
                        data.AnsweringAgentGroup = "303";
                        data.AgentGroup1 = "303";
                        data.OfferedToAgentGroup1TimeStamp = "20200304 082855";
                        data.DateKey = 20200304;
                        data.TimeKey = 82854;

                        AssertMock(diffs, data,
                            string.Format("{0} QueueFact", mpfx));
                        AssertFacts(diffs, data,
                            string.Format("{0} QueueFact", mpfx));

                        // The key is fixed, so only the single-fact assertion above keeps this to
                        // one entry under QueueFacts.
                        mCallBible.Facts.Add("QueueFacts", data);

                        diffs.Clear();
                        diffs = null;
                    }
                }
            }

            // DeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> devFacts
                = stats.DeviceFacts;

            // Only device 2303 has facts, and it holds a single one, so ElementAt(0) below picks
            // that fact.
            Assert.AreEqual(devFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(devFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(devFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
            // Take inventory of what we have
            foreach (var kvp1 in devFacts)
            {
                if (kvp1.Key == "2303")
                {
                    var item = kvp1.Value.Values.ElementAt(0);

                    diffs = item.ToDictionary();
                    Assert.IsTrue(diffs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                        mpfx, diffs.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // A device fact must also carry the queue key, which ties it to the queue fact
                    // for 3302.
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    data = new ExpandoObject();
                    data.DeviceInteractionKey = item.DeviceInteractionKey;
                    data.InteractionKey = item.InteractionKey;
                    data.QueueInteractionKey = item.QueueInteractionKey;
                    // 6135555054 --> 2303 --> 3302
                    data.OtherPartyDN = "6135555054";
                    data.GlobalCallID = "3B45F580D65B00E77F63";
                    data.NodeID = "2";
                    data.DeviceID = "2303";
                    // Ringing lasts 5 seconds, from 08:28:55 to the 08:29:00 answer, followed by
                    // 71 seconds of ACD duration up to the 08:30:11 hangup.
                    data.ACDRingingTime = 5;
                    data.ACDCount = 1;
                    data.ACDDuration = 71;
                    // Exactly one work timer period, totalling 21 seconds, is expected.
                    data.WorkTimerCount = 1;
                    data.WorkTimerDuration = 21;
                    data.HangupTimeStamp = "20200304 083011";
                    data.CompleteTimeStamp = "20200304 083011";
                    data.DateKey = 20200304;
                    // TimeKey follows the 08:28:55 offer to the device, not the 08:28:54 offer
                    // used by the customer and queue facts.
                    data.TimeKey = 82855;
                   
                    
                    // This per-device fact is checked but not stored; the merged fact below is the
                    // one recorded under DeviceFacts.
                    AssertMock(diffs, data,
                        string.Format("{0} DeviceFact Legs", mpfx));
                    AssertFacts(diffs, data,
                        string.Format("{0} DeviceFact Legs", mpfx));

                    diffs.Clear();
                    diffs = null;

                }
            }

            // ClassificationFacts
            List<ClassificationFacts> clsFacts = stats.ClassificationFacts;
            // Two classification facts are expected, one per code entry in the scenario comment;
            // they share account code 13 and differ only in entry time and keys.
            Assert.AreEqual(clsFacts.Count, 2, 
                string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ",
                    mpfx, clsFacts.Count));

            // The test relies on list order: index 0 must be the entry at 08:29:11 and index 1 the
            // entry at 08:29:28.
            var item2 = clsFacts.ElementAt(0);

            Assert.IsTrue(item2.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(item2.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            diffs = item2.ToDictionary();
            Assert.IsTrue(diffs.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]",
                mpfx, diffs.Count));

            data = new ExpandoObject();
            data.InteractionKey = item2.InteractionKey;
            data.ClassificationID = item2.ClassificationID;
            data.AccountCode = "13";
            data.DeviceID = "2303";
            data.DeviceNodeID = "2";
            data.QueueID = "3302";
            data.QueueNodeID = "1";
            data.CodeEnteredTimeStamp = "20200304 082911";
            data.DateKey = 20200304;
            data.TimeKey = 82911;
            data.GlobalCallID = "3B45F580D65B00E77F63";

            AssertMock(diffs, data,
                string.Format("{0} ClassificationFact", mpfx));
            AssertFacts(diffs, data,
                string.Format("{0} ClassificationFact", mpfx));


            // The separate keys ClassificationFacts1 and ClassificationFacts2 keep the two
            // expected objects apart.
            mCallBible.Facts.Add("ClassificationFacts1", data);

            diffs.Clear();
            diffs = null;

            var item3 = clsFacts.ElementAt(1);

            Assert.IsTrue(item3.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(item3.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            diffs = item3.ToDictionary();
            Assert.IsTrue(diffs.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]",
                mpfx, diffs.Count));

            data = new ExpandoObject();
            data.InteractionKey = item3.InteractionKey;
            data.ClassificationID = item3.ClassificationID;
            data.AccountCode = "13";
            data.DeviceID = "2303";
            data.DeviceNodeID = "2";
            data.QueueID = "3302";
            data.QueueNodeID = "1";
            data.CodeEnteredTimeStamp = "20200304 082928";
            data.DateKey = 20200304;
            data.TimeKey = 82928;
            data.GlobalCallID = "3B45F580D65B00E77F63";

            AssertMock(diffs, data,
                string.Format("{0} ClassificationFact", mpfx));
            AssertFacts(diffs, data,
                string.Format("{0} ClassificationFact", mpfx));


            mCallBible.Facts.Add("ClassificationFacts2", data);

            diffs.Clear();
            diffs = null;


            // MergedDeviceFacts
            var merged = stats.MergedDeviceFacts;

            // Merged facts form a list rather than a keyed dictionary, so the device is looked up
            // by DeviceID.
            Assert.AreEqual(merged.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(merged.Find(item => item.DeviceID == "2303"));

            foreach (var dev in merged)
            {
                if (dev.DeviceID == "2303")
                {
                    diffs = dev.ToDictionary();
                    Assert.IsTrue(diffs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                        mpfx, diffs.Count));
                    Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dev.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dev.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The expected values match the per-device fact above, except that
                    // OtherPartyDN and GlobalCallID are not set here.
                    data = new ExpandoObject();
                    data.DeviceInteractionKey = dev.DeviceInteractionKey;
                    data.InteractionKey = dev.InteractionKey;
                    data.QueueInteractionKey = dev.QueueInteractionKey;
                    data.NodeID = "2";
                    data.DeviceID = "2303";
                    data.ACDRingingTime = 5;
                    data.ACDCount = 1;
                    data.ACDDuration = 71;
                    data.WorkTimerCount = 1;
                    data.WorkTimerDuration = 21;
                    data.HangupTimeStamp = "20200304 083011";
                    data.CompleteTimeStamp = "20200304 083011";
                    data.DateKey = 20200304;
                    data.TimeKey = 82855;

                    AssertMock(diffs, data,
                        string.Format("{0} Merged DeviceFact", mpfx));
                    AssertFacts(diffs, data,
                        string.Format("{0} Merged DeviceFact", mpfx));

                    // The merged fact, not the per-device one, is what gets recorded as
                    // DeviceFacts.
                    mCallBible.Facts.Add("DeviceFacts", data);

                    diffs.Clear();
                    diffs = null;
                }
            }
            #endregion
        }
    }
}
