/*
 * Checks the stats produced for the call scenario named after this test, where external caller
 * 6135555054 reaches extension 2301 on node 2 directly, with no queue involved. It registers that
 * extension and agent, then loads the stats manager and fetches the stats by the test's own method
 * name. Each fact table is then checked in turn: interaction, customer, queue, device,
 * classification and merged device facts. Every section follows the same steps: turn the fact into
 * a dictionary, check its property count, build an expected ExpandoObject, and compare the two
 * through AssertMock and AssertFacts. Most sections then store the expected object in
 * mCallBible.Facts under a section key.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

        [TestAttribute]
        public void NonACD_A1_SameC2()
        {
            // Setup
            dynamic exp = new ExpandoObject();
            // The extension and agent are both added on node "2" for DN 2301 before Load is
            // called, and the device facts later expect NodeID "2" and DeviceID "2301".
            yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.Normal);
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            statsMgr.Load();

            Dictionary<string, string> d;
            // Evaluates to "NonACD_A1_SameC2", so GetStats is keyed by this method's name and
            // renaming the test changes which stats it fetches.
            var crmethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(crmethod);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            var msg = $"CallScenarioCrediting.{crmethod}";

            //------------------------------
            // IntFact
            //------------------------------
            InteractionFacts ifact = stats.InteractionFacts;
            d = ifact.ToDictionary(true);
            // The fixed count makes the test fail when a property is added to or removed from the
            // fact, so the expected objects below must be updated along with it.
            Assert.IsTrue(d.Count == 6, $"[{msg}] Interaction Fact property count has changed [{d.Count}]"); // 6
            exp = new ExpandoObject();
            // InteractionID is copied from the actual fact because its value is not known in
            // advance, which leaves the comparison to cover only the fixed values below.
            exp.InteractionID = ifact.InteractionID;
            exp.ANI = "6135555054";
            exp.DNIS = "2301";
            exp.StartTime = "20200228 144319";
            exp.EndTime = "20200228 144641";
            exp.CallerID = "K.External";
            AssertMock(d, exp, $"{msg} InteractionFact");
            AssertFacts(d, exp, $"{msg} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", exp);

            // Clearing and nulling d before the next section reassigns it means a section that
            // forgot to reassign would fail on null instead of comparing stale entries.
            ifact = null;
            d.Clear();
            d = null;

            //------------------------------
            // CustomerFact
            //------------------------------
            CustomerFacts cFacts = stats.CustomerFacts;
            d = cFacts.ToDictionary();
            // The key is generated, so the test only requires it to be set and then copies it into
            // the expectation.
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(d.Count == 13, $"[{msg}] CustomerFact Fact property count has changed [{d.Count}]"); // 13
            exp = new ExpandoObject();
            exp.InteractionKey = cFacts.InteractionKey;
            exp.CallerNumber = "6135555054";
            exp.OtherPartyDN = "2301";
            exp.IsInternal = false;
            exp.GlobalCallID = "3B45F580D65B006A84AF";
            exp.OfferedTimeStamp = "20200228 144319";
            // Answered three seconds after offered (144319 to 144322), which matches
            // NonACDRingingTime 3 on the device fact.
            exp.AnsweredTimeStamp = "20200228 144322";
            exp.CompletedTimeStamp = "20200228 144641";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp: 20200228 and
            // 144319.
            exp.DateKey = 20200228;
            exp.TimeKey = 144319;
            AssertMock(d, exp, $"{msg} CustomerFact");
            AssertFacts(d, exp, $"{msg} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", exp);

            cFacts = null;
            d.Clear();
            d = null;

            // No queue facts are expected, which agrees with QueueInteractionKey being required to
            // be Guid.Empty on the device facts.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            //------------------------------
            // DeviceFact(s)
            //------------------------------
            Dictionary<string, Dictionary<string, DeviceFacts>> devicesFacts = stats.DeviceFacts;
            Assert.AreEqual(devicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(devicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // Exactly one device is expected, with exactly one fact under it, so the loop below
            // runs its body once and ElementAt(0) takes that single fact.
            Assert.AreEqual(devicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            foreach (var entryKey in devicesFacts)
            {
                if (entryKey.Key == "2301")
                {
                    DeviceFacts f = entryKey.Value.Values.ElementAt(0);
                    d = f.ToDictionary();
                    Assert.IsTrue(d.Count == 67, $"[{msg}] Device Fact property count has changed [{d.Count}]"); // 67
                    Assert.IsTrue(f.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // An empty QueueInteractionKey means this device fact is not linked to any
                    // queue fact.
                    Assert.IsTrue(f.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    exp = new ExpandoObject();
                    exp.DeviceInteractionKey = f.DeviceInteractionKey;
                    exp.InteractionKey = f.InteractionKey;
                    exp.QueueInteractionKey = f.QueueInteractionKey;

                    exp.OtherPartyDN = "6135555054";
                    exp.GlobalCallID = "3B45F580D65B006A84AF";

                    exp.NodeID = "2";
                    exp.DeviceID = "2301";
                    exp.NonACDRingingTime = 3;
                    exp.NonACDCount = 1;
                    // 199 seconds is the span from answer at 144322 to completion at 144641 (3
                    // minutes 19 seconds).
                    exp.NonACDDuration = 199;

                    // Legs
                    exp.HangupTimeStamp = "20200228 144641";
                    exp.CompleteTimeStamp = "20200228 144641";
                    exp.DateKey = 20200228;
                    exp.TimeKey = 144319;
                    // This per-device fact is compared but not added to mCallBible.Facts; only the
                    // merged device fact below is stored.
                    AssertMock(d, exp, $"{msg} DeviceFact Legs");
					AssertFacts(d, exp, $"{msg} DeviceFact Legs");
					d.Clear();
                    d = null;

                }
            }

            //------------------------------
            // ClassificationFact(s)
            //------------------------------
            List<ClassificationFacts> classesFact = stats.ClassificationFacts;
            // Two classification facts are expected, one for each time account code "11" was
            // entered on 2301 during the call.
            Assert.AreEqual(classesFact.Count, 2, $"{msg} AllClassificationFacts.Count Expected 2 was {classesFact.Count} ");

            // Fact 0
            ClassificationFacts cls = classesFact.ElementAt(0);
            Assert.IsTrue(cls.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cls.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            d = cls.ToDictionary();
            Assert.IsTrue(d.Count == 11, $"[{msg}] ClassificationFacts property count has changed [{d.Count}]");  // 11

            exp = new ExpandoObject();
            exp.InteractionKey = cls.InteractionKey;
            exp.ClassificationID = cls.ClassificationID;

            exp.AccountCode = "11";
            exp.DeviceID = "2301";
            exp.DeviceNodeID = "2";
            exp.CodeEnteredTimeStamp = "20200228 144607";
            exp.DateKey = 20200228;
            // TimeKey here is one second before the time in CodeEnteredTimeStamp, so the two
            // values are set separately rather than one derived from the other.
            exp.TimeKey = 144606;

            exp.GlobalCallID = "3B45F580D65B006A84AF";
            AssertMock(d, exp, $"{msg} ClassificationFact");
            AssertFacts(d, exp, $"{msg} ClassificationFact");
            // The keys ClassificationFacts1 and ClassificationFacts2 follow list order, so a
            // change in ordering would swap which expectation fails.
            mCallBible.Facts.Add("ClassificationFacts1", exp);

            d.Clear();
            d = null;

            // Fact 1
            cls = classesFact.ElementAt(1);
            Assert.IsTrue(cls.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cls.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            d = cls.ToDictionary();
            Assert.IsTrue(d.Count == 11, $"[{msg}] ClassificationFacts property count has changed [{d.Count}]");  // 11

            exp = new ExpandoObject();
            exp.InteractionKey = cls.InteractionKey;
            exp.ClassificationID = cls.ClassificationID;

            exp.AccountCode = "11";
            exp.DeviceID = "2301";
            exp.DeviceNodeID = "2";
            // This second entry, at 144635, falls six seconds before the call ends at 144641.
            exp.CodeEnteredTimeStamp = "20200228 144635";
            exp.DateKey = 20200228;
            exp.TimeKey = 144634;

            exp.GlobalCallID = "3B45F580D65B006A84AF";
            AssertMock(d, exp, $"{msg} ClassificationFact");
            AssertFacts(d, exp, $"{msg} ClassificationFact");
            mCallBible.Facts.Add("ClassificationFacts2", exp);

            d.Clear();
            d = null;

            //------------------------------
            // MergedDeviceFact(s)
            //------------------------------
            List<DeviceFacts> mergedDevicesFacts = stats.MergedDeviceFacts;
            // The merged list holds one fact per device after merging; with a single device and a
            // single leg, it has one entry.
            Assert.AreEqual(mergedDevicesFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2301"));

            foreach (var f in mergedDevicesFacts)
            {
                if (f.DeviceID == "2301")
                {
                    // The merged fact has the same 67 properties as the per-device fact, and the
                    // same timing values are expected below.
                    d = f.ToDictionary();
                    Assert.IsTrue(d.Count == 67, $"[{msg}] Device Fact property count has changed [{d.Count}]"); // 67
                    Assert.IsTrue(f.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    exp = new ExpandoObject();
                    exp.DeviceInteractionKey = f.DeviceInteractionKey;
                    exp.InteractionKey = f.InteractionKey;
                    exp.QueueInteractionKey = f.QueueInteractionKey;

                    // OtherPartyDN and GlobalCallID are not set in this expectation, unlike the
                    // per-device fact, so they take no part in this comparison.
                    exp.NodeID = "2";
                    exp.DeviceID = "2301";

                    exp.NonACDRingingTime = 3;
                    exp.NonACDCount = 1;
                    exp.NonACDDuration = 199;

                    // Legs
                    exp.HangupTimeStamp = "20200228 144641";
                    exp.CompleteTimeStamp = "20200228 144641";
                    exp.DateKey = 20200228;
                    exp.TimeKey = 144319;
                    AssertMock(d, exp, $"{msg} Merged DeviceFact");
					AssertFacts(d, exp, $"{msg} Merged DeviceFact");
                    // Only this merged device fact is stored for devices, under DeviceFacts1.
                    mCallBible.Facts.Add("DeviceFacts1", exp);
					d.Clear();
                    d = null;

                }
            }


        }
    }
}
