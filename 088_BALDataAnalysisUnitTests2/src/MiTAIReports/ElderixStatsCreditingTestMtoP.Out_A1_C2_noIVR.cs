/*
 * Checks the crediting statistics for one call scenario: extension 2301 makes a single outbound
 * call, enters two account codes, and no queue is involved. The test registers an agent and two
 * queues, loads the stats manager, and fetches the stats by the test method's own name. It then
 * checks interaction, customer, queue, device, classification and merged device facts in turn. For
 * each fact set it first pins the property count, then builds an ExpandoObject of expected values
 * and passes it to both AssertMock and AssertFacts. Most expected sets are also stored in
 * mCallBible.Facts under fixed keys.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using System;
    using System.Dynamic;
    using System.Linq;
    using System.Reflection;
    using Devices = jaltaRen.BAL.DataAnalysis.Devices;

    [TestFixture]
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        //
        // These tests all assume that Callstate codes are mapped in a specific way.
        // This could change...
        //

        [Test]
        public void Out_A1_C2_noIVR()
        {
            // Agent 2303 and queues P301/P302 are registered before statsMgr.Load(), but the
            // call's device is 2301. The assertions below therefore expect no queue facts and
            // device facts for 2301 only.
            yf.AddAgent(Devices.Global.YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            statsMgr.Load();

            // GetStats receives this method's name, so renaming the test changes which stats are
            // requested.
            string testName = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(testName);
            Assert.IsNotNull(stats);

            string testDescription = string.Format("CallScenarioCrediting.{0}", testName);
            dynamic testProperties = new ExpandoObject();

            var isFacts = stats.InteractionFacts;
            var dict = isFacts.ToDictionary(true);
            // Pinning the property count makes the test fail when the fact class gains or loses a
            // property, so the expected values below get reviewed too.
            Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testDescription, dict.Count));

            // Generated keys cannot be predicted, so they are copied from the actual facts; only
            // scenario values are hard-coded.
            testProperties.InteractionID = isFacts.InteractionID;
            // Start 15:31:35 to end 15:32:48 spans 73 seconds of the call.
            testProperties.StartTime = "20200228 153135";
            testProperties.EndTime = "20200228 153248";
            testProperties.DNIS = "86135555054";
            testProperties.ANI = "2301";
            AssertMock(dict, testProperties, testDescription);
            AssertFacts(dict, testProperties, testDescription);

            // Only the expected values are stored, keyed by fact type; the dict built from the
            // actual facts is not kept.
            mCallBible.Facts.Add("InteractionFacts", testProperties);

            var cFacts = stats.CustomerFacts;
            dict = cFacts.ToDictionary();
            Assert.IsTrue(dict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testDescription, dict.Count));
            testProperties = new ExpandoObject();
            testProperties.InteractionKey = cFacts.InteractionKey;
            testProperties.CallerNumber = "2301";
            testProperties.GlobalCallID = "E65DAB6BB9020736BB8F";
            testProperties.OtherPartyDN = "86135555054";
            testProperties.IsInternal = false;
            testProperties.OfferedTimeStamp = "20200228 153135";
            testProperties.AnsweredTimeStamp = "20200228 153139";
            testProperties.CompletedTimeStamp = "20200228 153248";
            // DateKey and TimeKey are the date and hhmmss parts of OfferedTimeStamp as integers,
            // e.g. 153135 from "... 153135".
            testProperties.DateKey = 20200228;
            testProperties.TimeKey = 153135;
            AssertMock(dict, testProperties, string.Format("{0} CustomerFact", testDescription));
            AssertFacts(dict, testProperties, string.Format("{0} CustomerFact", testDescription));
            mCallBible.Facts.Add("CustomerFacts", testProperties);

            // Call did not join a queue.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            // Just one device interaction? good.
            var deviceFactsAll = stats.DeviceFacts;
            // Exactly one device, 2301, with exactly one fact entry, is the shape the loop below
            // depends on.
            Assert.AreEqual(deviceFactsAll.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(deviceFactsAll.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(deviceFactsAll["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");
            // The body reads the 2301 entry directly rather than the loop variable; with the count
            // of one asserted above, it runs once.
            foreach (var deviceFacts in deviceFactsAll)
            {
                DeviceFacts dFact = deviceFactsAll["2301"].Values.ElementAt(0);
                dict = dFact.ToDictionary();
                Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDescription, dict.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // An empty QueueInteractionKey agrees with the zero queue facts asserted earlier.
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                testProperties = new ExpandoObject();
                testProperties.InteractionKey = dFact.InteractionKey;
                testProperties.QueueInteractionKey = dFact.QueueInteractionKey;
                testProperties.DeviceInteractionKey = dFact.DeviceInteractionKey;
                testProperties.DeviceID = dFact.DeviceID;
                testProperties.GlobalCallID = "E65DAB6BB9020736BB8F";
                // This value is the customer fact's OtherPartyDN without its leading 8; the device
                // fact is expected to carry the shorter form.
                testProperties.OtherPartyDN = "6135555054";
                testProperties.NodeID = dFact.NodeID;
                testProperties.DateKey = 20200228;
                testProperties.OutCount = 1;
                // From offered 15:31:35 to answered 15:31:39 is 4 seconds (OutDialtime), and from
                // answered to completed 15:32:48 is 69 seconds (OutDuration).
                testProperties.OutDuration = 69;
                testProperties.OutDialtime = 4;
                testProperties.CompleteTimeStamp = "20200228 153248";
                testProperties.TimeKey = 153135;
                AssertMock(dict, testProperties, string.Format("{0} DeviceFacts {1}", testDescription, dFact.DeviceID));
                AssertFacts(dict, testProperties, string.Format("{0} DeviceFacts {1}", testDescription, dFact.DeviceID));
            }

            var classificationFactsAll = stats.ClassificationFacts;
            // Two classification facts are expected, one for each account code entered during the
            // call.
            Assert.AreEqual(classificationFactsAll.Count, 2, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", testDescription, classificationFactsAll.Count));
            // ElementAt relies on the collection's order: the first is expected to be code 11
            // entered at 15:32:26, the second code 12 at 15:32:41.
            var cFacts1 = classificationFactsAll.ElementAt(0);
            Assert.IsTrue(cFacts1.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts1.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            dict = cFacts1.ToDictionary();
            Assert.IsTrue(dict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", testDescription, dict.Count));

            testProperties = new ExpandoObject();
            testProperties.ClassificationID = cFacts1.ClassificationID;
            // The classification's InteractionKey must equal the interaction fact's InteractionID,
            // tying both codes to this interaction.
            testProperties.InteractionKey = isFacts.InteractionID;
            testProperties.DeviceID = "2301";
            testProperties.DeviceNodeID = "2";
            testProperties.AccountCode = 11;
            testProperties.DateKey = 20200228;
            // TimeKey 153225 is one second before CodeEnteredTimeStamp 153226; the test expects
            // exactly that pairing.
            testProperties.TimeKey = 153225;
            testProperties.CodeEnteredTimeStamp = "20200228 153226";
            testProperties.GlobalCallID = "E65DAB6BB9020736BB8F";
            AssertMock(dict, testProperties, string.Format("{0} ClassificationFact 1", testDescription));
            AssertFacts(dict, testProperties, string.Format("{0} ClassificationFact 1", testDescription));

            mCallBible.Facts.Add("ClassificationFacts1", testProperties);
            // Clearing dict leaves mCallBible unaffected, since only testProperties was stored
            // there.
            dict.Clear();
            dict = null;

            var cFacts2 = classificationFactsAll.ElementAt(1);
            Assert.IsTrue(cFacts2.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts2.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            dict = cFacts2.ToDictionary();
            Assert.IsTrue(dict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", testDescription, dict.Count));

            testProperties = new ExpandoObject();
            testProperties.ClassificationID = cFacts2.ClassificationID;
            testProperties.InteractionKey = isFacts.InteractionID;
            testProperties.DeviceID = "2301";
            testProperties.DeviceNodeID = "2";
            testProperties.AccountCode = 12;
            testProperties.DateKey = 20200228;
            // The second code follows the first by 15 seconds, 15:32:25 to 15:32:40, and ends 7
            // seconds before completion.
            testProperties.TimeKey = 153240;
            testProperties.CodeEnteredTimeStamp = "20200228 153241";
            testProperties.GlobalCallID = "E65DAB6BB9020736BB8F";
            AssertMock(dict, testProperties, string.Format("{0} ClassificationFact 2", testDescription));
            AssertFacts(dict, testProperties, string.Format("{0} ClassificationFact 2", testDescription));

            mCallBible.Facts.Add("ClassificationFacts2", testProperties);
            dict.Clear();
            dict = null;

            // Merged device facts are checked separately from the raw device facts, with the same
            // counters expected for 2301.
            var mergedDeviceFactsAll = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFactsAll.Count, 1, "MergedDevicesFacts.Count");
            // Find confirms that the single merged fact belongs to device 2301, not merely that
            // one exists.
            DeviceFacts mdFact = mergedDeviceFactsAll.Find(item => item.DeviceID == "2301");
            Assert.IsNotNull(mdFact);
            foreach (var deviceFacts in mergedDeviceFactsAll)
            {
                dict = deviceFacts.ToDictionary();
                Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDescription, dict.Count));
                Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(deviceFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                testProperties = new ExpandoObject();
                testProperties.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                testProperties.InteractionKey = deviceFacts.InteractionKey;
                testProperties.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                // Unlike the raw device check, NodeID and DeviceID are fixed values here, so a
                // change in either fails the test.
                testProperties.NodeID = "2";
                testProperties.DeviceID = "2301";
                testProperties.DateKey = 20200228;
                testProperties.OutCount = 1;
                testProperties.OutDuration = 69;
                testProperties.OutDialtime = 4;
                testProperties.CompleteTimeStamp = "20200228 153248";
                testProperties.TimeKey = 153135;
                AssertMock(dict, testProperties, string.Format("{0} Merged DeviceFact", testDescription));
                AssertFacts(dict, testProperties, string.Format("{0} Merged DeviceFact", testDescription));
                // The key "DeviceFacts" holds the merged expectations, not the raw device ones,
                // and the asserted count of one means it is added only once.
                mCallBible.Facts.Add("DeviceFacts", testProperties);
                dict.Clear();
                dict = null;
            }
        }
    }
}
