/*
 * Checks the statistics produced for one outbound call scenario. It registers an agent and two
 * queues on media server "1", loads the stats manager, and fetches the computed stats under the
 * running method's name. Each fact group is then checked the same way: its properties are
 * flattened to a dictionary, the property count is pinned, an ExpandoObject of expected values is
 * built, and both AssertMock and AssertFacts compare them. The interaction, customer,
 * classification and merged device expectations are also stored in mCallBible.Facts under fixed
 * keys. Configuration comes before statsMgr.Load, and Load comes before GetStats.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

using BalCRL = jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using NUnit.Framework;


using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test()]
        public void Out_A1_SameC2_noIVR()
        {

            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            statsMgr.Load();

            // The method name, here "Out_A1_SameC2_noIVR", identifies the scenario for GetStats
            // and prefixes every assertion message through baseMsg.
            var cMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MitaiCallStats mitaiStats = GetStats(cMethod, null);

            Assert.IsNotNull(mitaiStats);

            var baseMsg = $"CallScenarioCrediting.{cMethod}";
            dynamic objProps = new ExpandoObject();
            Dictionary<string, string> ownInteractionFactsProps;

            var oIntFacts = mitaiStats.InteractionFacts;
            ownInteractionFactsProps = oIntFacts.ToDictionary(true);
            // A change in the number of flattened properties fails here before any value is
            // compared, so adding or removing a fact property means updating this count.
            Assert.IsTrue(ownInteractionFactsProps.Count == 6, $"[{baseMsg}] Interaction Fact property count has changed [{ownInteractionFactsProps.Count}]");

            // InteractionID is copied from the actual facts because it is generated. The
            // comparison then checks only the fixed call values below.
            objProps.InteractionID = oIntFacts.InteractionID;
            objProps.StartTime = "20200228 153135";
            objProps.EndTime = "20200228 153248";
            objProps.DNIS = "86135555054";
            objProps.ANI = "2301";


            AssertMock(this, ownInteractionFactsProps, objProps, $"{baseMsg}");
            AssertFacts(this, ownInteractionFactsProps, objProps, $"{baseMsg}");

            // The expected interaction values go into the shared Facts collection under
            // "InteractionFacts". The later groups use their own keys.
            mCallBible.Facts.Add("InteractionFacts", objProps);

            var ownCustomerFactsProps = mitaiStats.CustomerFacts.ToDictionary();
            Assert.IsTrue(ownCustomerFactsProps.Count == 13, $"[{baseMsg}] Customer Fact property count has changed [{ownCustomerFactsProps.Count}]");
            // A new ExpandoObject makes sure no interaction-fact expectations carry over into the
            // customer-fact comparison.
            objProps = new ExpandoObject();
            objProps.InteractionKey = mitaiStats.CustomerFacts.InteractionKey;
            objProps.CallerNumber = "2301";
            objProps.GlobalCallID = "E65DAB6BB9020736BB8F";
            objProps.OtherPartyDN = "86135555054";
            objProps.IsInternal = false;
            objProps.OfferedTimeStamp = "20200228 153135";
            objProps.AnsweredTimeStamp = "20200228 153139";
            objProps.CompletedTimeStamp = "20200228 153248";
            objProps.DateKey = 20200228;
            // DateKey and TimeKey match the date and the HHmmss part of OfferedTimeStamp "20200228
            // 153135".
            objProps.TimeKey = 153135;
            AssertMock(this, ownCustomerFactsProps, objProps, $"{baseMsg} CustomerFact");
            AssertFacts(this, ownCustomerFactsProps, objProps, $"{baseMsg} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", objProps);

            // No queue facts are expected, and that is why every device fact below must have an
            // empty QueueInteractionKey.
            Assert.AreEqual(mitaiStats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var allDevicesFacts = mitaiStats.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // Exactly one device, "2301", with exactly one fact value is expected. This also makes
            // the loop below run once.
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            foreach (var kvp in allDevicesFacts)
            {
                // The fact is always read from the "2301" entry. The loop variable kvp is not
                // used.
                var dfacts = allDevicesFacts["2301"].Values.ElementAt(0);
                ownCustomerFactsProps = dfacts.ToDictionary();

                Assert.IsTrue(ownCustomerFactsProps.Count == 67, $"[{baseMsg}] Device Fact property count has changed [{ownCustomerFactsProps.Count}]");

                // The generated keys must be set, except the queue key, which stays empty because
                // no queue facts exist.
                Assert.IsTrue(dfacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dfacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dfacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                objProps = new ExpandoObject();
                // The keys, DeviceID and NodeID are copied from the actual fact, so they match by
                // construction. The Guid checks above are what verify them.
                objProps.InteractionKey = dfacts.InteractionKey;
                objProps.QueueInteractionKey = dfacts.QueueInteractionKey;
                objProps.DeviceInteractionKey = dfacts.DeviceInteractionKey;
                objProps.DeviceID = dfacts.DeviceID;
                objProps.GlobalCallID = "E65DAB6BB9020736BB8F";
                // The device fact expects OtherPartyDN "6135555054", while the interaction and
                // customer facts expect "86135555054".
                objProps.OtherPartyDN = "6135555054";
                objProps.NodeID = dfacts.NodeID;
                objProps.DateKey = 20200228;
                objProps.OutCount = 1;
                // These values agree with the customer timestamps. 69 is the number of seconds
                // from AnsweredTimeStamp 15:31:39 to CompletedTimeStamp 15:32:48, and 4 is the
                // number of seconds from offer at 15:31:35 to answer at 15:31:39.
                objProps.OutDuration = 69;
                objProps.OutDialtime = 4;
                objProps.CompleteTimeStamp = "20200228 153248";
                objProps.TimeKey = 153135;

                AssertMock(this, ownCustomerFactsProps, objProps, $"{baseMsg} DeviceFacts {dfacts.DeviceID}");
                AssertFacts(this, ownCustomerFactsProps, objProps, $"{baseMsg} DeviceFacts {dfacts.DeviceID}");
            }

            var allClassificationFacts = mitaiStats.ClassificationFacts;
            // Two classification facts are expected for the one call. Each carries AccountCode 11
            // and is entered at a different time.
            Assert.AreEqual(allClassificationFacts.Count, 2, $"{baseMsg} AllClassificationFacts.Count Expected 2 was {allClassificationFacts.Count} ");

            {
                // ElementAt(0) depends on the collection's enumeration order. The first element
                // must be the code entered at 15:32:26, and the second the one at 15:32:41.
                var cFacts = allClassificationFacts.ElementAt(0);

                Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
                Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

                ownCustomerFactsProps = cFacts.ToDictionary();
                Assert.IsTrue(ownCustomerFactsProps.Count == 11, $"[{baseMsg}] ClassificationFacts property count has changed [{ownCustomerFactsProps.Count}]");

                objProps = new ExpandoObject();
                objProps.ClassificationID = cFacts.ClassificationID;
                // The expected InteractionKey is the interaction's InteractionID. This ties each
                // classification fact to the interaction checked at the top.
                objProps.InteractionKey = oIntFacts.InteractionID;
                objProps.AccountCode = 11;
                objProps.DeviceID = "2301";
                objProps.DeviceNodeID = "2";
                objProps.DateKey = 20200228;
                // In the expected values, TimeKey 153225 is one second earlier than
                // CodeEnteredTimeStamp 153226.
                objProps.TimeKey = 153225;
                objProps.CodeEnteredTimeStamp = "20200228 153226";
                objProps.GlobalCallID = "E65DAB6BB9020736BB8F";
                AssertMock(this, ownCustomerFactsProps, objProps, $"{baseMsg} ClassificationFact 1");
                AssertFacts(this, ownCustomerFactsProps, objProps, $"{baseMsg} ClassificationFact 1");

                // Each classification expectation gets its own key, "ClassificationFacts1" or
                // "ClassificationFacts2", so both can be stored.
                mCallBible.Facts.Add("ClassificationFacts1", objProps);

                ownCustomerFactsProps.Clear();
                ownCustomerFactsProps = null;
            }

            {
                var cFacts = allClassificationFacts.ElementAt(1);

                Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
                Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

                ownCustomerFactsProps = cFacts.ToDictionary();
                Assert.IsTrue(ownCustomerFactsProps.Count == 11, $"[{baseMsg}] ClassificationFacts property count has changed [{ownCustomerFactsProps.Count}]");

                objProps = new ExpandoObject();
                objProps.ClassificationID = cFacts.ClassificationID;
                objProps.InteractionKey = oIntFacts.InteractionID;
                objProps.DeviceID = "2301";
                objProps.DeviceNodeID = "2";
                objProps.AccountCode = 11;
                objProps.DateKey = 20200228;
                // The same one-second offset appears here: TimeKey 153240 against
                // CodeEnteredTimeStamp 153241.
                objProps.TimeKey = 153240;
                objProps.CodeEnteredTimeStamp = "20200228 153241";
                objProps.GlobalCallID = "E65DAB6BB9020736BB8F";
                AssertMock(this, ownCustomerFactsProps, objProps, $"{baseMsg} ClassificationFact 2");
                AssertFacts(this, ownCustomerFactsProps, objProps, $"{baseMsg} ClassificationFact 2");

                mCallBible.Facts.Add("ClassificationFacts2", objProps);

                ownCustomerFactsProps.Clear();
                ownCustomerFactsProps = null;
            }

            // The merged device facts are a list, not a keyed dictionary. So the search for "2301"
            // uses Find with a predicate.
            var mergedDevicesFacts = mitaiStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2301"));

            foreach (var dfacts in mergedDevicesFacts)
            {
                ownCustomerFactsProps = dfacts.ToDictionary();
                Assert.IsTrue(ownCustomerFactsProps.Count == 67, $"[{baseMsg}] Device Fact property count has changed [{ownCustomerFactsProps.Count}]");

                Assert.IsTrue(dfacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dfacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dfacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                objProps = new ExpandoObject();
                objProps.DeviceInteractionKey = dfacts.DeviceInteractionKey;
                objProps.InteractionKey = dfacts.InteractionKey;
                objProps.QueueInteractionKey = dfacts.QueueInteractionKey;
                // Here NodeID and DeviceID are literal expected values instead of copies of the
                // actual fact, so they are actually compared.
                objProps.NodeID = "2";
                objProps.DeviceID = "2301";
                objProps.DateKey = 20200228;
                objProps.OutCount = 1;
                objProps.OutDuration = 69;
                objProps.OutDialtime = 4;
                objProps.CompleteTimeStamp = "20200228 153248";
                objProps.TimeKey = 153135;

                AssertMock(this, ownCustomerFactsProps, objProps, $"{baseMsg} Merged DeviceFact");
                AssertFacts(this, ownCustomerFactsProps, objProps, $"{baseMsg} Merged DeviceFact");

                // The merged result is stored as "DeviceFacts". The per-device facts checked
                // earlier are not stored in mCallBible.
                mCallBible.Facts.Add("DeviceFacts", objProps);

                ownCustomerFactsProps.Clear();
                ownCustomerFactsProps = null;
            }
        }
    }
}
