/*
 * Checks the stats produced for an outbound call from agent 2301 with no IVR. The test registers
 * the agent and two queues, loads the stats manager, and fetches the stats under its own method
 * name. It then checks interaction, customer, per-device, classification and merged device facts
 * in that order. For each group it first pins the property count, then fills an ExpandoObject with
 * expected values and passes it with the actual dictionary to AssertMock and AssertFacts. Keys
 * generated at runtime are copied from the actual facts.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test]
        public void Out_A1_C1_noIVR()
        {
            // The agent and both queues are added before statsMgr.Load is called.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            this.statsMgr.Load();
            // The method's own name, "Out_A1_C1_noIVR", both selects the stats and builds the key
            // "CallScenarioCrediting.Out_A1_C1_noIVR", which labels every assertion message.
            var testName = MethodBase.GetCurrentMethod().Name;

            var omg = GetStats(testName);
            Assert.IsNotNull(omg);

            var key = string.Format("CallScenarioCrediting.{0}", testName);
            dynamic iDict = new ExpandoObject();
            var iDictFacts = omg.InteractionFacts.ToDictionary(true);
            // The fixed count fails the test when a property is added to or removed from the fact
            // type, so the expected set below must be kept in step.
            Assert.IsTrue(iDictFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", key, iDictFacts.Count));

            //InteractionFacts
            iDict.InteractionID = omg.InteractionFacts.InteractionID;
            iDict.StartTime = "20200228 153135";
            iDict.EndTime = "20200228 153248";
            iDict.DNIS = "86135555054";
            iDict.ANI = "2301";
            AssertMock(iDictFacts, iDict, key);
            AssertFacts(iDictFacts, iDict, key);
            // Each verified expected set is stored in mCallBible.Facts under its fact group name.
            mCallBible.Facts.Add("InteractionFacts", iDict);

            var cDict = omg.CustomerFacts.ToDictionary();
            Assert.IsTrue(cDict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", key, cDict.Count));

            iDict = new ExpandoObject();
            iDict.InteractionKey = omg.CustomerFacts.InteractionKey;
            iDict.OtherPartyDN = "86135555054";
            // The same GlobalCallID is expected on the customer, device and classification facts,
            // tying them to one call.
            iDict.GlobalCallID = "E65DAB6BB9020736BB8F";
            iDict.CallerNumber = "2301";
            iDict.IsInternal = true;
            iDict.OfferedTimeStamp = "20200228 153135";
            // Answered is 4 seconds after offered (153135 to 153139), matching OutDialtime 4 on
            // the device facts.
            iDict.AnsweredTimeStamp = "20200228 153139";
            iDict.CompletedTimeStamp = "20200228 153248";
            iDict.DateKey = 20200228;
            iDict.TimeKey = 153135;
            AssertMock(cDict, iDict, string.Format("{0} CustomerFact", key));
            AssertFacts(cDict, iDict, string.Format("{0} CustomerFact", key));
            mCallBible.Facts.Add("CustomerFacts", iDict);

            var allDevicesFacts = omg.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // These three checks guarantee the loop below runs exactly once and that the lookup of
            // "2301" inside it succeeds.
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            foreach (var outterDict in allDevicesFacts)
            {
                // The loop variable is ignored; the single value under "2301" is read directly.
                var dFact = allDevicesFacts["2301"].Values.ElementAt(0);
                cDict = dFact.ToDictionary();
                Assert.IsTrue(cDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", key, cDict.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // No queue key is expected because the call never passed through a queue.
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                iDict = new ExpandoObject();
                iDict.InteractionKey = dFact.InteractionKey;
                iDict.QueueInteractionKey = dFact.QueueInteractionKey;
                iDict.DeviceInteractionKey = dFact.DeviceInteractionKey;
                iDict.DeviceID = "2301";
                // The device fact expects the number without the leading 8 that DNIS and the
                // customer OtherPartyDN carry.
                iDict.OtherPartyDN = "6135555054";
                iDict.GlobalCallID = "E65DAB6BB9020736BB8F";
                iDict.NodeID = "2";
                iDict.DateKey = 20200228;
                iDict.OutCount = 1;
                // 69 seconds is the span from answer at 153139 to completion at 153248; adding the
                // 4-second dial time gives the 73 seconds between StartTime and EndTime.
                iDict.OutDuration = 69;
                iDict.OutDialtime = 4;
                iDict.CompleteTimeStamp = "20200228 153248";
                iDict.TimeKey = 153135;
                AssertMock(cDict, iDict, string.Format("{0} {1}", key, dFact.DeviceID));
                AssertFacts(cDict, iDict, string.Format("{0} {1}", key, dFact.DeviceID));
            }

            var cFacts = omg.ClassificationFacts;
            Assert.AreEqual(cFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", key, cFacts.Count));
            var cFact = cFacts.ElementAt(0);
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFact.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            cDict = cFact.ToDictionary();
            Assert.IsTrue(cDict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", key, cDict.Count));
            iDict = new ExpandoObject();
            iDict.InteractionKey = cFact.InteractionKey;
            iDict.ClassificationID = cFact.ClassificationID;
            iDict.AccountCode = "11";
            iDict.DeviceID = "2301";
            iDict.DeviceNodeID = "2";
            iDict.QueueNodeID = "0";
            iDict.DateKey = 20200228;
            // TimeKey is one second earlier than CodeEnteredTimeStamp (153225 against 153226), so
            // the two are compared as separate values.
            iDict.TimeKey = 153225;
            iDict.CodeEnteredTimeStamp = "20200228 153226";
            iDict.GlobalCallID = "E65DAB6BB9020736BB8F";
            AssertMock(cDict, iDict, string.Format("{0} ClassificationFact", key));
            AssertFacts(cDict, iDict, string.Format("{0} ClassificationFact", key));
            mCallBible.Facts.Add("ClassificationFacts", iDict);
            // cDict is cleared and released before the merged device section assigns a new
            // dictionary to it.
            cDict.Clear();
            cDict = null;

            var dFacts = omg.MergedDeviceFacts;
            Assert.AreEqual(dFacts.Count, 1, "MergedDevicesFacts.Count");
            // List.Find returns null when no fact has DeviceID 2301, which fails this assertion
            // before the loop.
            Assert.IsNotNull(dFacts.Find(item => item.DeviceID == "2301"));
            foreach (var dFact in dFacts)
            {
                // Only the 2301 fact is checked, and the count of 1 above means it is the only
                // one, so DeviceFacts is added to mCallBible once.
                if (dFact.DeviceID == "2301")
                {
                    cDict = dFact.ToDictionary();
                    Assert.IsTrue(cDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", key, cDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iDict = new ExpandoObject();
                    iDict.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iDict.InteractionKey = dFact.InteractionKey;
                    iDict.QueueInteractionKey = dFact.QueueInteractionKey;
                    iDict.NodeID = "2";
                    iDict.DeviceID = "2301";
                    // The explicit int casts keep the expected values typed as int in the
                    // ExpandoObject.
                    iDict.OutCount = (int)1;
                    iDict.OutDuration = (int)69;
                    iDict.OutDialtime = (int)4;
                    iDict.CompleteTimeStamp = "20200228 153248";
                    iDict.DateKey = "20200228";
                    iDict.TimeKey = 153135;
                    AssertMock(cDict, iDict, string.Format("{0} Merged DeviceFact", key));
                    AssertFacts(cDict, iDict, string.Format("{0} Merged DeviceFact", key));
                    mCallBible.Facts.Add("DeviceFacts", iDict);
                    cDict.Clear();
                    cDict = null;
                }
            }

        }


    }
}
