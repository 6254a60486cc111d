/*
 * Checks how one call in the "EH" scenario is credited to a non-ACD device, using the hand-written
 * call records in the leading comments. One device (2604, node "9") is registered and the
 * statistics are loaded. The test then reads the stats for this scenario and compares each fact
 * group against an ExpandoObject of expected values: interaction, customer, queue, per-device and
 * merged device facts. The order matters because each group's expected values are stored in
 * mCallBible.Facts as it passes.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq;

using NUnit;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
        #region public methods
        #region tests
        [Test]
        public void EHDA_NonACD()
        {
            // E1		1	0	0	2604	Rng	Disc	EH	19	0	4	2020-04-06 12:17:45.797	2020-04-06 12:18:27.733	92	0	6132873912	Best Buy	0	EH	Best Buy											
            // E2		2	0		2604	CFwdI	Disc	EH	19	0	4	2020-04-06 12:17:45.813	2020-04-06 12:17:45.847	34	6132873912	6132873912	0	2604	Rng	EH	19	0	4	2020-04-06 12:17:45.813	2020-04-06 12:17:52.081	6268	0	6132873912			2604
            // E3		3	0		2604	Rng	Answered	EH	19	0	4	2020-04-06 12:17:52.057	2020-04-06 12:17:56.269	4212	0	6132873912	Best Buy	0	EH	Best Buy		2604	CFwdI	Disc	EH	19	0	4	2020-04-06 12:17:45.813	2020-04-06 12:17:45.847	34	6132873912	6132873912		2604
            // E4		4	0		2604	Talk	Disc	EH	19	0	4	2020-04-06 12:17:52.071	2020-04-06 12:18:27.733	35662	6132873912	6132873912	Best Buy	0	2604	Rng	Disc	EH	19	0	4	2020-04-06 12:17:45.797	2020-04-06 12:18:27.733	41936		6132873912		0#2604	2604
            // E2					2604	CFwdI	Disc	EH	19	0	4	2020-04-06 12:17:45.813	2020-04-06 12:17:45.847	34	6132873912	6132873912	0	2604	Rng	EH	19	0	4	2020-04-06 12:17:45.813	2020-04-06 12:17:52.081	6268	0	6132873912			2604
            // E3					2604	Rng	Answered	EH	19	0	4	2020-04-06 12:17:52.057	2020-04-06 12:17:56.269	4212	0	6132873912	Best Buy	0	EH	Best Buy		2604	CFwdI	Disc	EH	19	0	4	2020-04-06 12:17:45.813	2020-04-06 12:17:45.847	34	6132873912	6132873912		2604
            // E4					2604	Talk	Disc	EH	19	0	4	2020-04-06 12:17:52.071	2020-04-06 12:18:27.733	35662	6132873912	6132873912	Best Buy	0	2604	Rng	Disc	EH	19	0	4	2020-04-06 12:17:45.797	2020-04-06 12:18:27.733	41936		6132873912		0#2604	2604

            this.yf.AddAgent(Global.YoursiteDS, 2604, true, true, "9");
            // Runs after the setup call above and before GetStats reads the statistics for this
            // scenario.
            this.statsMgr.Load();
            // The test method's own name ("EHDA_NonACD") is passed to GetStats and is also put
            // into every assertion message.
            string mname = MethodBase.GetCurrentMethod().Name;

            #region stats
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats stats = GetStats(mname);
            Assert.IsNotNull(stats);
            // For example, this gives "CallScenarioCrediting.EHDA_NonACD", which tags each failure
            // message with the scenario.
            string assertFmt = string.Format("CallScenarioCrediting.{0}", mname);
            dynamic correlator = new ExpandoObject();
            #endregion stats

            #region InteractionFact
            Dictionary<string, string> derivedCollection;
            InteractionFacts iFact = stats.InteractionFacts;
            // Flattens the fact into name/value strings so it can be compared key by key with the
            // expected values.
            derivedCollection = iFact.ToDictionary(true);
            // Guards the property count, so adding or removing a fact property forces someone to
            // review the expected values. The six properties set on correlator below cover this
            // group.
            Assert.IsTrue(derivedCollection.Count == 6, $"[{assertFmt}] Interaction Fact property count has changed [{derivedCollection.Count}]");

            // Copied from the fact itself rather than written as a literal, so this key matches
            // whatever value the run produced.
            correlator.InteractionID = iFact.InteractionID;
            // Timestamps are compared as "yyyyMMdd HHmmss" strings, so they hold whole seconds
            // only.
            correlator.StartTime = "20200406 121747";
            correlator.EndTime = "20200406 121827";
            correlator.DNIS = "2604";
            correlator.ANI = "6132873912";
            correlator.CallerID = "Best Buy";
            AssertMock(derivedCollection, correlator, $"{assertFmt} InteractionFact");

            AssertFacts(derivedCollection, correlator, $"{assertFmt} InteractionFact");
            // Stores the expected values under the group name, so the correlator must not be
            // changed after this point.
            this.mCallBible.Facts.Add("InteractionFacts", correlator);
            #endregion InteractionFact

            #region CustomerFact
            CustomerFacts cFact = stats.CustomerFacts;
            derivedCollection = cFact.ToDictionary();
            Assert.IsTrue(derivedCollection.Count == 13, $"[{assertFmt}] Customer Fact property count has changed [{derivedCollection.Count}]");

            // A new object is needed here: assigning to the old one would also change the copy
            // already stored under "InteractionFacts".
            correlator = new ExpandoObject();
            correlator.InteractionKey = cFact.InteractionKey;
            // From the customer's side the other party is the device 2604. The device facts below
            // expect the caller number instead.
            correlator.OtherPartyDN = "2604";
            correlator.GlobalCallID = "3B45F580D65B0450B3F3";
            correlator.CallerNumber = "6132873912";
            correlator.IsInternal = false;
            correlator.OfferedTimeStamp = "20200406 121747";
            correlator.AnsweredTimeStamp = "20200406 121756";
            correlator.CompletedTimeStamp = "20200406 121827";
            // DateKey and TimeKey are the integer date and time parts of the offered time 20200406
            // 121747.
            correlator.DateKey = 20200406;
            correlator.TimeKey = 121747;
            AssertMock(derivedCollection, correlator, $"{assertFmt} CustomerFact");

            AssertFacts(derivedCollection, correlator, $"{assertFmt} CustomerFact");
            this.mCallBible.Facts.Add("CustomerFacts", correlator);
            #endregion CustomerFact

            #region Queues
            // The scenario produces no queue facts, which matches the empty QueueInteractionKey
            // expected on the device facts below.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");
            #endregion Queues

            #region Devices
            // The outer key is the device ID. The inner dictionary holds that device's facts.
            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;
            Assert.AreEqual(allDeviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2604"), "AllDevicesFacts.ContainsKey(2604)");
            Assert.AreEqual(allDeviceFacts["2604"].Values.Count, 1, "AllDevicesFacts[2604].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in allDeviceFacts)
            {
                // One outer entry and one inner value are asserted above, so this loop runs once
                // and reads that single fact for 2604.
                DeviceFacts dFact = allDeviceFacts["2604"].Values.ElementAt(0);
                derivedCollection = dFact.ToDictionary();
                // Only a subset of the 67 properties is given expected values below.
                Assert.IsTrue(derivedCollection.Count == 67, $"[{assertFmt}] Device Fact property count has changed [{derivedCollection.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                correlator = new ExpandoObject();
                correlator.DeviceInteractionKey = dFact.DeviceInteractionKey;
                correlator.InteractionKey = dFact.InteractionKey;
                correlator.QueueInteractionKey = dFact.QueueInteractionKey;
                // Seen from the device, the other party is the caller, which mirrors OtherPartyDN
                // on the customer fact.
                correlator.OtherPartyDN = "6132873912";
                correlator.GlobalCallID = "3B45F580D65B0450B3F3";
                correlator.NodeID = "9";
                correlator.DeviceID = "2604";
                correlator.NonACDCount = 1;
                // Worked example: the call is answered at 12:17:56 and completed at 12:18:27,
                // which gives 31 seconds of duration. Offered at 12:17:47 and answered at 12:17:56
                // gives the 9 seconds of ringing time.
                correlator.NonACDDuration = 31;
                correlator.NonACDRingingTime = 9;
                correlator.CompleteTimeStamp = "20200406 121827";
                correlator.HangupTimeStamp = "20200406 121827";
                correlator.DateKey = 20200406;
                correlator.TimeKey = 121747;
                AssertMock(derivedCollection, correlator, $"{assertFmt} DeviceFact {dFact.DeviceID}");

                AssertFacts(derivedCollection, correlator, $"{assertFmt} DeviceFact {dFact.DeviceID}");

                // clean-up
                derivedCollection.Clear();
                // Clears the collection so the next pass or section starts from a fresh dictionary
                // from ToDictionary.
                derivedCollection = null;
            }
            #endregion Fact

            #region MergedDeviceFacts
            // The merged list is expected to hold the same single fact for 2604 as the per-device
            // view above.
            List<DeviceFacts> mergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            // Find returns null when nothing matches, so with a count of 1 this confirms that the
            // one merged entry belongs to 2604.
            Assert.IsNotNull(mergedDeviceFacts.Find(delegate (DeviceFacts item)
            {
                return item.DeviceID == "2604";
            }));

            foreach (DeviceFacts dFact in mergedDeviceFacts)
            {
                derivedCollection = dFact.ToDictionary();
                Assert.IsTrue(derivedCollection.Count == 67, $"[{assertFmt}] Device Fact property count has changed [{derivedCollection.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                // Unlike the per-device check, OtherPartyDN and GlobalCallID are not given
                // expected values here.
                correlator = new ExpandoObject();
                correlator.DeviceInteractionKey = dFact.DeviceInteractionKey;
                correlator.InteractionKey = dFact.InteractionKey;
                correlator.QueueInteractionKey = dFact.QueueInteractionKey;
                correlator.NodeID = "9";
                correlator.DeviceID = "2604";
                correlator.NonACDRingingTime = 9;
                correlator.NonACDCount = 1;
                correlator.NonACDDuration = 31;
                correlator.HangupTimeStamp = "20200406 121827";
                correlator.CompleteTimeStamp = "20200406 121827";
                correlator.DateKey = 20200406;
                correlator.TimeKey = 121747;
                AssertMock(derivedCollection, correlator, $"{assertFmt} Merged DeviceFact {dFact.DeviceID}");

                AssertFacts(derivedCollection, correlator, $"{assertFmt} Merged DeviceFact {dFact.DeviceID}");

                #region MiCallBible
                // With exactly one merged fact, this adds the "DeviceFacts" entry once.
                this.mCallBible.Facts.Add("DeviceFacts", correlator);
                #endregion MiCallBible

                // clean-up
                derivedCollection.Clear();
                derivedCollection = null;
            }
            #endregion Merged
        }
        #endregion tests
        #endregion public methods
    }
}
