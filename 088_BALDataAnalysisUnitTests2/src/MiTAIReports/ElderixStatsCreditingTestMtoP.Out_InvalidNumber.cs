/*
 * Sets up three agents on node "2" and a queue on media server "1", loads the stats manager, then
 * fetches the call stats for the scenario named after this test method. It checks each fact group
 * in turn: interaction, customer, per-device legs and merged device facts. Each group is turned
 * into a dictionary, its property count is pinned, and it is compared with an ExpandoObject of
 * expected values through AssertMock and AssertFacts. The interaction, customer and merged device
 * expectations are stored in mCallBible.Facts under fixed keys.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The method name is also the scenario key, because it is read by reflection and passed to
        /// GetStats, so renaming the method changes which stats are fetched.
        /// </summary>
        [Test]
        public void Out_InvalidNumber()
        {
            // Agents 2301 to 2303 all use node "2", which is the NodeID expected on the device
            // facts below.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");

            // Load runs after the agents and the queue are added, so the configuration is in place
            // before any stats are fetched.
            statsMgr.Load();
            dynamic xEvent = new ExpandoObject();

            Dictionary<string, string> xDictionary;
            // GetCurrentMethod resolves to this test, so xTestName is "Out_InvalidNumber".
            var xTestName = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats xStats = GetStats(xTestName);
            Assert.IsNotNull(xStats);


            var xAssertPrefix = $"{nameof(CallScenarioCrediting)}.{xTestName}";

            InteractionFacts xFact = xStats.InteractionFacts;
            xDictionary = xFact.ToDictionary(true);

            // The count guard fails when InteractionFacts gains or loses a property, which forces
            // the expected values here to be reviewed.
            Assert.IsTrue(xDictionary.Count == 6,
                $"[{xAssertPrefix}] Interaction Fact property count has changed [{xDictionary.Count}]");

            xEvent.InteractionID = xFact.InteractionID;
            // Start and end are the same instant, so the expected interaction has no elapsed time.
            xEvent.StartTime = "20200403 152832";
            xEvent.EndTime = "20200403 152832";

            this.AssertMock(xDictionary, xEvent, $"{xAssertPrefix} InteractionFact");
            this.AssertFacts(xDictionary, xEvent, $"{xAssertPrefix} InteractionFact");

            mCallBible.Facts.Add("InteractionFacts", xEvent);

            CustomerFacts xCusFact = xStats.CustomerFacts;
            xDictionary = xCusFact.ToDictionary();

            Assert.IsTrue(xDictionary.Count == 13,
                $"[{xAssertPrefix}] Customer Fact property count has changed [{xDictionary.Count}]");

            xEvent = new ExpandoObject();
            xEvent.InteractionKey = xCusFact.InteractionKey;
            xEvent.IsInternal = false;
            xEvent.OfferedTimeStamp = "20200403 152832";
            // DateKey and TimeKey are the date and time halves of the timestamp as integers:
            // "20200403 152832" gives 20200403 and 152832.
            xEvent.DateKey = 20200403;
            xEvent.TimeKey = 152832;

            this.AssertMock(xDictionary, xEvent, $"{xAssertPrefix} CustomerFact");
            this.AssertFacts(xDictionary, xEvent, $"{xAssertPrefix} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", xEvent);

            Dictionary<string, Dictionary<string, DeviceFacts>> xAllDevicesFacts = xStats.DeviceFacts;
            // Only agent 2301 produces device facts, even though three agents are configured, and
            // it has exactly one leg.
            Assert.AreEqual(xAllDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(xAllDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(xAllDevicesFacts["2301"].Values.Count, 1,
                "AllDevicesFacts[2301].Values.Count");

            foreach (var dLeg in xAllDevicesFacts)
            {
                if (dLeg.Key == "2301")
                {
                    // ElementAt(0) cannot throw here because the single-leg count was asserted
                    // above.
                    DeviceFacts xDevicesFact = dLeg.Value.Values.ElementAt(0);

                    xDictionary = xDevicesFact.ToDictionary();
                    Assert.IsTrue(xDictionary.Count == 67,
                        $"[{xAssertPrefix}] Device Fact property count has changed [{xDictionary.Count}]");
                    Assert.IsTrue(xDevicesFact.DeviceInteractionKey != Guid.Empty,
                        $"dFact.{nameof(DeviceFacts.DeviceInteractionKey)} != {nameof(Guid)}.{nameof(Guid.Empty)}");
                    Assert.IsTrue(xDevicesFact.InteractionKey != Guid.Empty,
                        $"dFact.{nameof(DeviceFacts.InteractionKey)} != {nameof(Guid)}.{nameof(Guid.Empty)}");
                    // An empty QueueInteractionKey is required, so this leg must not be linked to
                    // queue P301.
                    Assert.IsTrue(xDevicesFact.QueueInteractionKey == Guid.Empty,
                        $"dFact.{nameof(DeviceFacts.QueueInteractionKey)} == {nameof(Guid)}.{nameof(Guid.Empty)}");

                    xEvent = new ExpandoObject();
                    xEvent.DeviceInteractionKey = xDevicesFact.DeviceInteractionKey;
                    xEvent.InteractionKey = xDevicesFact.InteractionKey;
                    xEvent.QueueInteractionKey = xDevicesFact.QueueInteractionKey;
                    // The per-leg expectation includes GlobalCallID and the merged expectation
                    // below does not, so the merged comparison does not check that value.
                    xEvent.GlobalCallID = "E65DAB6BB9020AD07338";
                    xEvent.NodeID = "2";
                    xEvent.DeviceID = "2301";
                    xEvent.OutCount = 1;
                    xEvent.CompleteTimeStamp = "20200403 152832";
                    xEvent.HangupTimeStamp = "20200403 152832";
                    xEvent.DateKey = 20200403;
                    xEvent.TimeKey = 152832;

                    AssertMock(xDictionary, xEvent, $"{xAssertPrefix} DeviceFact Legs {dLeg.Key}");
                    AssertFacts(xDictionary, xEvent, $"{xAssertPrefix} DeviceFact Legs {dLeg.Key}");

                    // The dictionary is cleared and released so that each matching leg builds a
                    // fresh one.
                    xDictionary.Clear();
                    xDictionary = null;
                }
            }

            var xMergedDevicesFacts = xStats.MergedDeviceFacts;

            // The merge must leave exactly one entry, the same device as the single raw leg.
            Assert.AreEqual(1, xMergedDevicesFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(xMergedDevicesFacts.Find(item => item.DeviceID == "2301"));

            foreach (var dLeg in xMergedDevicesFacts)
            {
                if (dLeg.DeviceID == "2301")
                {
                    xDictionary = dLeg.ToDictionary();
                    Assert.IsTrue(xDictionary.Count == 67,
                        $"[{xAssertPrefix}] Device Fact property count has changed [{xDictionary.Count}]");
                    Assert.IsTrue(dLeg.DeviceInteractionKey != Guid.Empty,
                        $"dFact.{nameof(DeviceFacts.DeviceInteractionKey)} != {nameof(Guid)}.{nameof(Guid.Empty)}");
                    Assert.IsTrue(dLeg.InteractionKey != Guid.Empty,
                        $"dFact.{nameof(DeviceFacts.InteractionKey)} != {nameof(Guid)}.{nameof(Guid.Empty)}");
                    Assert.IsTrue(dLeg.QueueInteractionKey == Guid.Empty,
                        $"dFact.{nameof(DeviceFacts.QueueInteractionKey)} == {nameof(Guid)}.{nameof(Guid.Empty)}");

                    // The merged expectation repeats the leg values except for GlobalCallID,
                    // taking the three keys from the merged entry itself.
                    xEvent = new ExpandoObject();
                    xEvent.DeviceInteractionKey = dLeg.DeviceInteractionKey;
                    xEvent.InteractionKey = dLeg.InteractionKey;
                    xEvent.QueueInteractionKey = dLeg.QueueInteractionKey;
                    xEvent.NodeID = "2";
                    xEvent.DeviceID = "2301";
                    xEvent.OutCount = 1;
                    xEvent.CompleteTimeStamp = "20200403 152832";
                    xEvent.HangupTimeStamp = "20200403 152832";
                    xEvent.DateKey = 20200403;
                    xEvent.TimeKey = 152832;

                    AssertMock(xDictionary, xEvent, $"{xAssertPrefix} Merged DeviceFact");
                    AssertFacts(xDictionary, xEvent, $"{xAssertPrefix} Merged DeviceFact");

                    // Only the merged device expectation is stored under "DeviceFacts". The
                    // per-leg expectation is used only for the assertions above.
                    mCallBible.Facts.Add("DeviceFacts", xEvent);

                    xDictionary.Clear();
                    xDictionary = null;
                }
            }
        }
    }
}
