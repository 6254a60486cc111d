/*
 * Checks how a call answered at extension 2601 on node "2" is credited outside any ACD queue. It
 * registers the extension and an agent, loads the stats manager, and then fetches the statistics
 * recorded under this test's name. It checks the interaction, customer, queue, raw device and
 * merged device facts in that order. Each fact group is copied into a dictionary, its property
 * count is pinned, and expected values are built in an ExpandoObject and passed with a label to
 * AssertMock and AssertFacts. The expected interaction, customer and merged device facts are also
 * added to mCallBible.Facts.
 */
using System;
using System.Dynamic;
using System.Linq;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void AnsNonACD()
        {
            // The device and agent must be registered before statsMgr.Load, so that the load can
            // see extension 2601.
            yf.AddExtn(Global.YoursiteDS, "2", "2601", 0);
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            statsMgr.Load();

            // The test's own method name is the key passed to GetStats and also appears in every
            // failure label, so renaming the method changes both.
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName);
            Assert.IsNotNull(stats);

            var methodLine = string.Format("CallScenarioCrediting.{0}", methodName);

            dynamic rFact = new ExpandoObject();
            // The property-count asserts pin each fact's shape: adding or removing a property
            // fails here first, with a message naming the new count.
            var tempFact = stats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(tempFact.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", methodLine, tempFact.Count));
            rFact.InteractionID = stats.InteractionFacts.InteractionID;
            rFact.StartTime = "20200331 153128";
            rFact.EndTime = "20200331 153153";
            rFact.DNIS = "2601";
            rFact.ANI = "12045550123";
            rFact.CallerID = "MTS Winnipeg";
            // Only the properties set on rFact are expected values; the generated InteractionID is
            // copied from the actual fact, so it is not compared against a fixed value.
            AssertMock(tempFact, rFact, methodLine);
            AssertFacts(tempFact, rFact, methodLine);
            mCallBible.Facts.Add("InteractionFacts", rFact);

            tempFact = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(tempFact.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", methodLine, tempFact.Count));
            rFact = new ExpandoObject();

            rFact.InteractionKey = stats.CustomerFacts.InteractionKey;
            rFact.OtherPartyDN = "2601";
            rFact.GlobalCallID = "3B45F580D65B03B60C01";
            rFact.CallerNumber = "12045550123";
            rFact.IsInternal = false;
            // Offered at 153128, answered at 153133 and completed at 153153; the device timings
            // below are derived from these three times.
            rFact.OfferedTimeStamp = "20200331 153128";
            rFact.AnsweredTimeStamp = "20200331 153133";
            rFact.CompletedTimeStamp = "20200331 153153";
            // DateKey and TimeKey are the date and the time of the offered timestamp, written as
            // integers.
            rFact.DateKey = 20200331;
            rFact.TimeKey = 153128;
            AssertMock(tempFact, rFact, string.Format("{0} CustomerFact", methodLine));
            AssertFacts(tempFact, rFact, string.Format("{0} CustomerFact", methodLine));
            mCallBible.Facts.Add("CustomerFacts", rFact);

            // No queue facts are expected, because the call never passes through a queue.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var deviceFacts = stats.DeviceFacts;
            Assert.AreEqual(deviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(deviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");

            // Only one device is expected, and it has one value, so the loop below runs once and
            // reads the single "2601" entry.
            Assert.AreEqual(deviceFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");
            foreach (var deviceFactTemp in deviceFacts)
            {
                var dFact = deviceFacts["2601"].Values.ElementAt(0);
                tempFact = dFact.ToDictionary();
                Assert.IsTrue(tempFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodLine, tempFact.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // The call is not queued, so the queue key must stay empty while the device and
                // interaction keys must be set.
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                rFact = new ExpandoObject();
                rFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                rFact.InteractionKey = dFact.InteractionKey;
                rFact.QueueInteractionKey = dFact.QueueInteractionKey;
                rFact.OtherPartyDN = "12045550123";
                rFact.GlobalCallID = "3B45F580D65B03B60C01";
                rFact.NodeID = "2";
                rFact.DeviceID = "2601";
                // Ringing time is 5, from 153133 answered minus 153128 offered. Duration is 20,
                // from 153153 completed minus 153133 answered. Both are credited as one non-ACD
                // call.
                rFact.NonACDCount = 1;
                rFact.NonACDDuration = 20;
                rFact.NonACDRingingTime = 5;
                rFact.CompleteTimeStamp = "20200331 153153";
                rFact.HangupTimeStamp = "20200331 153153";
                rFact.DateKey = 20200331;
                rFact.TimeKey = 153128;
                AssertMock(tempFact, rFact, methodLine);
                AssertFacts(tempFact, rFact, methodLine);
                // The dictionary is cleared and dropped, so a later pass cannot reuse stale
                // values.
                tempFact.Clear();
                tempFact = null;
            }

            // The merged device facts should match the raw ones, except that OtherPartyDN and
            // GlobalCallID are not in the expected set.
            var mergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));

            foreach (var dFact in mergedDeviceFacts)
            {
                tempFact = dFact.ToDictionary();
                Assert.IsTrue(tempFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodLine, tempFact.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                rFact = new ExpandoObject();
                rFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                rFact.InteractionKey = dFact.InteractionKey;
                rFact.QueueInteractionKey = dFact.QueueInteractionKey;
                rFact.NodeID = "2";
                rFact.DeviceID = "2601";
                rFact.NonACDRingingTime = 5;
                rFact.NonACDCount = 1;
                rFact.NonACDDuration = 20;
                rFact.HangupTimeStamp = "20200331 153153";
                rFact.CompleteTimeStamp = "20200331 153153";
                rFact.DateKey = 20200331;
                rFact.TimeKey = 153128;
                AssertMock(tempFact, rFact, string.Format("{0} Merged DeviceFact", methodLine));
                AssertFacts(tempFact, rFact, string.Format("{0} Merged DeviceFact", methodLine));
                // Only the merged device fact is recorded in mCallBible; the raw device fact is
                // checked but not added.
                mCallBible.Facts.Add("DeviceFacts", rFact);
                tempFact.Clear();
                tempFact = null;
            }
        }

    }
}
