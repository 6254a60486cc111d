/*
 * Runs one crediting scenario: a queue 1700 is registered on media server "2" and messaging port
 * 1501 on server "1", the stats manager is reloaded, and the stats for this test method's name are
 * fetched. The test then checks interaction, customer, queue, per-leg device and merged device
 * facts, in that order. For each fact it flattens the object to a dictionary, checks the property
 * count, builds an expected ExpandoObject and passes both to AssertMock and AssertFacts. The
 * expected objects for every kind except the per-leg device facts are also added to
 * mCallBible.Facts under fixed keys.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACDCallToQueue1InterflowToUnmonitoredDevice()
        {
            // Declared dynamic so expected fields can be added just by assigning them. The
            // instance made here is replaced before each fact is checked.
            dynamic liveStats = new ExpandoObject();

            // Both configuration entries are added before statsMgr.Load is called, and the queue
            // and port numbers reappear below as QueueID 1700 and DeviceID 1501.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
            statsMgr.Load();

            // One dictionary variable is reused for every fact. It is cleared and set to null
            // after each check so the next section starts empty.
            Dictionary<string, string> len;

            // The running method's name selects the stats through GetStats, so renaming this test
            // changes which scenario is fetched.
            var method = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(method);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // Prefix for failure messages, for example
            // "CallScenarioCrediting.ACDCallToQueue1InterflowToUnmonitoredDevice InteractionFact".
            var product = string.Format("CallScenarioCrediting.{0}", method);

            var iFact = stats.InteractionFacts;
            len = iFact.ToDictionary(true);
            // Count checks fail as soon as a fact type gains or loses a property, and the message
            // reports the new count.
            Assert.IsTrue(len.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", product, len.Count));
            liveStats = new ExpandoObject();
            // Generated keys are copied from the actual fact, so only the remaining fields are
            // really compared.
            liveStats.InteractionID = iFact.InteractionID;
            liveStats.ANI = "2345678";
            liveStats.DNIS = "1501";
            liveStats.StartTime = "20200401 141724";
            liveStats.EndTime = "20200401 141730";
            liveStats.CallerID = "C.External 2";
            // Each fact goes through both AssertMock and AssertFacts, with identical inputs and
            // the same message label.
            AssertMock(len, liveStats, string.Format("{0} InteractionFact", product));
            AssertFacts(len, liveStats, string.Format("{0} InteractionFact", product));

            mCallBible.Facts.Add("InteractionFacts", liveStats);

            iFact = null;
            len.Clear();
            len = null;

            var fact = stats.CustomerFacts;
            len = fact.ToDictionary();
            // The customer fact must carry a generated interaction key before its fields are
            // compared.
            Assert.IsTrue(fact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(len.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", product, len.Count));
            liveStats = new ExpandoObject();
            liveStats.InteractionKey = fact.InteractionKey;
            liveStats.CallerNumber = "2345678";
            liveStats.OtherPartyDN = "1501";
            liveStats.GlobalCallID = "B3B229693A79008ACF06";
            liveStats.IsInternal = false;
            liveStats.OfferedTimeStamp = "20200401 141724";
            // DateKey and TimeKey split OfferedTimeStamp "20200401 141724" into 20200401 and
            // 141724.
            liveStats.DateKey = 20200401;
            liveStats.TimeKey = 141724;
            AssertMock(len, liveStats, string.Format("{0} CustomerFact", product));
            AssertFacts(len, liveStats, string.Format("{0} CustomerFact", product));

            mCallBible.Facts.Add("CustomerFacts", liveStats);

            fact = null;
            len.Clear();
            len = null;

            var qfs = stats.QueueFacts;
            // Exactly one queue with exactly one fact is required, so the loop below runs once and
            // "QueueFacts" is added a single time.
            Assert.AreEqual(1, qfs.Count, "AllQueueFacts.Count");
            Assert.IsTrue(qfs.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, qfs["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");
            foreach (var kvp in qfs)
                foreach (var subkvp in kvp.Value)
                {
                    var item = subkvp.Value;
                    len = item.ToDictionary();
                    Assert.IsTrue(len.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", product, len.Count));
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    liveStats = new ExpandoObject();
                    liveStats.QueueInteractionKey = item.QueueInteractionKey;
                    liveStats.InteractionKey = item.InteractionKey;
                    liveStats.NodeID = 2;
                    liveStats.QueueID = 1700;
                    liveStats.InterflowCount = 1;
                    // The value 5 matches the gap from the agent group offer at 141725 to the
                    // interaction end at 141730.
                    liveStats.TimeToInterflow = 5;
                    liveStats.InterflowDestination = 1999;
                    liveStats.AgentGroup1 = 100;
                    liveStats.OfferedToAgentGroup1TimeStamp = "20200401 141725";
                    liveStats.TransferInFromDevice = 1501;
                    liveStats.TransferInCount = 1;
                    liveStats.TransferInIsBlindTransfer = 1;
                    liveStats.DateKey = 20200401;
                    // TimeKey follows OfferedToAgentGroup1TimeStamp (141725), not the interaction
                    // start.
                    liveStats.TimeKey = 141725;
                    AssertMock(len, liveStats, string.Format("{0} QueueFact", product));
                    AssertFacts(len, liveStats, string.Format("{0} QueueFact", product));

                    mCallBible.Facts.Add("QueueFacts", liveStats);

                    len.Clear();
                    len = null;
                }

            var dfs = stats.DeviceFacts;
            Assert.AreEqual(1, dfs.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(dfs.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");// MergeStats could change DeviceIDs
            // Device 1501 must have two legs. Leg 0 carries the non-ACD call with the external
            // caller, and leg 1 carries the transfer out to queue 1700.
            Assert.AreEqual(2, dfs["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");
            // dfs holds exactly one key, so the body runs once. It reads dfs["1501"] directly and
            // uses kvp only in message labels.
            foreach (var kvp in dfs)
            {
                // Which leg is checked first depends on the enumeration order of Values.
                var item = dfs["1501"].Values.ElementAt(0);
                len = item.ToDictionary();
                Assert.IsTrue(len.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", product, len.Count));
                Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // Leg 0 never touched the queue, so its QueueInteractionKey is expected to be
                // empty. Leg 1 expects it to be set.
                Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                liveStats = new ExpandoObject();
                liveStats.DeviceInteractionKey = item.DeviceInteractionKey;
                liveStats.InteractionKey = item.InteractionKey;
                liveStats.QueueInteractionKey = item.QueueInteractionKey;
                liveStats.OtherPartyDN = "2345678";
                liveStats.GlobalCallID = "B3B229693A79008ACEEC";
                liveStats.NodeID = 1;
                liveStats.DeviceID = 1501;
                liveStats.NonACDCount = 1;
                // One second, from the start at 141724 to the hangup at 141725.
                liveStats.NonACDDuration = 1;
                liveStats.HangupTimeStamp = "20200401 141725";
                liveStats.CompleteTimeStamp = "20200401 141725";
                liveStats.DateKey = 20200401;
                liveStats.TimeKey = 141724;
                AssertMock(len, liveStats, string.Format("{0} DeviceFacts {1} Leg {2}", product, kvp.Key, 0));
                AssertFacts(len, liveStats, string.Format("{0} DeviceFacts {1} Leg {2}", product, kvp.Key, 0));
                len.Clear();
                len = null;

                item = dfs["1501"].Values.ElementAt(1);
                len = item.ToDictionary();
                Assert.IsTrue(len.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", product, len.Count));
                Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // This leg is linked to the queue interaction, unlike leg 0.
                Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                liveStats = new ExpandoObject();
                liveStats.DeviceInteractionKey = item.DeviceInteractionKey;
                liveStats.InteractionKey = item.InteractionKey;
                liveStats.QueueInteractionKey = item.QueueInteractionKey;
                liveStats.OtherPartyDN = "1700";
                liveStats.GlobalCallID = "B3B229693A79008ACEFC";
                liveStats.NodeID = 1;
                liveStats.DeviceID = 1501;
                liveStats.TransferOutCount = 1;
                // The transfer target 1700 matches the queue registered in setup and the
                // TransferInFromDevice 1501 on the queue fact.
                liveStats.TransferOutToQueue = 1700;
                liveStats.TransferOutResultIsTransferred = 1;
                liveStats.HangupTimeStamp = "20200401 141725";
                liveStats.CompleteTimeStamp = "20200401 141725";
                liveStats.DateKey = 20200401;
                liveStats.TimeKey = 141725;
                AssertMock(len, liveStats, string.Format("{0} DeviceFacts {1} Leg {2}", product, kvp.Key, 1));
                AssertFacts(len, liveStats, string.Format("{0} DeviceFacts {1} Leg {2}", product, kvp.Key, 1));

                len.Clear();
                len = null;
            }

            // Merging must reduce the two legs of 1501 to one fact.
            var mdfs = stats.MergedDeviceFacts;
            Assert.AreEqual(1, mdfs.Count, "MergedDevicesFacts.Count");
            // Find on the merged list fails the test early if device 1501 is missing, before the
            // loop filters for it.
            Assert.IsNotNull(mdfs.Find(item => item.DeviceID == "1501"));
            foreach (var item in mdfs)
                if (item.DeviceID == "1501")
                {
                    len = item.ToDictionary();
                    Assert.IsTrue(len.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", product, len.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged fact takes its non-empty QueueInteractionKey from leg 1.
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    liveStats = new ExpandoObject();
                    liveStats.DeviceInteractionKey = item.DeviceInteractionKey;
                    liveStats.InteractionKey = item.InteractionKey;
                    liveStats.QueueInteractionKey = item.QueueInteractionKey;
                    liveStats.NodeID = 1;
                    liveStats.DeviceID = 1501;
                    // The expected merged values combine both legs: NonACD fields from leg 0,
                    // TransferOut fields from leg 1, and TimeKey 141724 from the earlier leg.
                    liveStats.NonACDCount = 1;
                    liveStats.NonACDDuration = 1;
                    liveStats.TransferOutCount = 1;
                    liveStats.TransferOutToQueue = 1700;
                    liveStats.TransferOutResultIsTransferred = 1;
                    liveStats.HangupTimeStamp = "20200401 141725";
                    liveStats.CompleteTimeStamp = "20200401 141725";
                    liveStats.DateKey = 20200401;
                    liveStats.TimeKey = 141724;
                    AssertMock(len, liveStats, string.Format("{0} MergedDeviceFacts {1}", product, item.DeviceID));
                    AssertFacts(len, liveStats, string.Format("{0} MergedDeviceFacts {1}", product, item.DeviceID));

                    // Only the merged device fact is recorded under "DeviceFacts". The per-leg
                    // expectations above are checked but not stored.
                    mCallBible.Facts.Add("DeviceFacts", liveStats);

                    len.Clear();
                    len = null;
                }

        }
    }
}
