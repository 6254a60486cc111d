/*
 * Runs one call-crediting scenario from start to finish: it configures an extension, an agent and
 * a queue, loads the stats manager, and fetches the stats for the scenario named after the test
 * method. It then checks each fact type in turn. For every fact it turns the object into a
 * property dictionary, checks the property count, builds an expected ExpandoObject and passes both
 * to AssertMock and AssertFacts. Generated GUID keys cannot be predicted, so they are only checked
 * against Guid.Empty and then copied into the expected object. Each expected object is then stored
 * in mCallBible.Facts under a section name.
 */
using BAL.DataAnalysis.UnitTests2.MiTAIReports;
using NUnit.Framework;
using NUnit.Framework.Internal;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture()]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

        [Test()]
        public void Q1A1_Code2()
        {
            // This first ExpandoObject is replaced before it is used; eachStat is dynamic so that
            // each section can add whatever properties its fact needs.
            dynamic eachStat = new System.Dynamic.ExpandoObject();

            // The device facts below expect DeviceID "2301" and NodeID "2", the same values passed
            // here, so changing these arguments changes those expectations.
            yf.AddExtn(Global.YoursiteDS, "2", "2301");
            yf.AddAgent(Global.YoursiteDS, 2301, extnLoggedIn: true, isSkilled: true, vmgbx: "2");
            // Queue "3301" is attached to media server "1"; the queue and classification facts
            // expect QueueID "3301" with node "1".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], portSearchStr: "P170", queueName: "3301");

            // Load runs after all configuration so that the stats manager sees the extension,
            // agent and queue added above.
            statsMgr.Load();

            Dictionary<string, string> assertsDefinition;

            // The scenario is looked up by the name of the running test method, so renaming this
            // method changes which scenario GetStats loads.
            var scenarioName = MethodInfo.GetCurrentMethod().Name;
            var stat1 = GetStats(scenarioName);
            Assert.IsNotNull(stat1, "Stats is NULL");
            Assert.IsNotNull(stat1.DeviceMgr, "DeviceMgr is NULL");
            var statDetail = $"CallScenarioCrediting.{scenarioName}";
            var iFact = stat1.InteractionFacts;

            // Only the interaction fact is converted with ToDictionary(true); the other sections
            // call ToDictionary with no argument.
            assertsDefinition = iFact.ToDictionary(true);
            // The property count stops the test as soon as a property is added to or removed from
            // the fact class, before any values are compared.
            Assert.IsTrue((assertsDefinition.Count == 6), $"[{statDetail}] Interaction Fact property count has changed [{assertsDefinition.Count}]");

            eachStat = new ExpandoObject();
            // InteractionID is copied from the actual fact, so only the other five values are
            // fixed by this test.
            eachStat.InteractionID = iFact.InteractionID;
            eachStat.ANI = "6135555054";
            eachStat.DNIS = "3301";
            // Timestamps are date and time text; this call runs from 12:27:17 to 12:28:45, which
            // is 88 seconds.
            eachStat.StartTime = "20200226 122717";
            eachStat.EndTime = "20200226 122845";
            eachStat.CallerID = "K.External";
            // Both helpers receive the same dictionary and expected object, and the label string
            // names the section in failure messages.
            AssertMock(assertsDefinition, eachStat, $"{statDetail} InteractionFact");
            AssertFacts(assertsDefinition, eachStat, $"{statDetail} InteractionFact");

            // The expected object, not the actual fact, is what gets recorded in mCallBible.Facts.
            mCallBible.Facts.Add("InteractionFacts", eachStat);

            iFact = null;
            assertsDefinition.Clear();
            assertsDefinition = null;

            //////////// CustomerFact  - Start

            var cFact = stat1.CustomerFacts;
            assertsDefinition = cFact.ToDictionary();
            // InteractionKey is generated, so it can only be checked for being non-empty before it
            // is copied into the expected object.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue((assertsDefinition.Count == 13), $"[{statDetail}] CustomerFact Fact property count has changed [{assertsDefinition.Count}]");

            eachStat = new ExpandoObject();
            eachStat.InteractionKey = cFact.InteractionKey;
            eachStat.CallerNumber = "6135555054";
            eachStat.OtherPartyDN = "2301";
            eachStat.IsInternal = false;
            // The same global call ID is expected again on the device and classification facts,
            // which ties them to this one call.
            eachStat.GlobalCallID = "3B45F580D65B00334B1E";
            eachStat.OfferedTimeStamp = "20200226 122717";
            // The call is answered at 12:27:23, six seconds after the offer at 12:27:17; this gap
            // shows up as the queue fact's TimeToAnswer of 6.
            eachStat.AnsweredTimeStamp = "20200226 122723";
            eachStat.CompletedTimeStamp = "20200226 122845";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp as integers: "20200226
            // 122717" gives 20200226 and 122717.
            eachStat.DateKey = 20200226;
            eachStat.TimeKey = 122717;
            AssertMock(assertsDefinition, eachStat, $"{statDetail} CustomerFact");
            AssertFacts(assertsDefinition, eachStat, $"{statDetail} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", eachStat);

            cFact = null;
            assertsDefinition.Clear();
            assertsDefinition = null;

            //////////// CustomerFact - End


            var allQueueFacts = stat1.QueueFacts;


            // Exactly one queue holding one fact is expected, so the loop body below runs once and
            // "QueueFacts" is added to mCallBible.Facts once.
            Assert.AreEqual(allQueueFacts.Count, 1, $"AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(allQueueFacts["3301"].Values.Count, 1, $"AllQueueFacts[3301].Values.Count");

            foreach (var eachQueue in allQueueFacts)
            {
                // Any queue other than 3301 would be skipped here, but the count check above
                // already rules that out.
                if (eachQueue.Key == "3301")
                {
                    foreach (var queue in eachQueue.Value)
                    {
                        var qFact = queue.Value;
                        // The 36-property count is specific to queue facts; interaction, customer
                        // and device facts each have their own expected count.
                        assertsDefinition = qFact.ToDictionary();
                        Assert.IsTrue((assertsDefinition.Count == 36), $"{statDetail} QueueFacts Property Count has changed [{assertsDefinition.Count}]");
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"qFact.InteractionKey != Guid.Empty");


                        eachStat = new ExpandoObject();
                        eachStat.QueueInteractionKey = qFact.QueueInteractionKey;
                        eachStat.InteractionKey = qFact.InteractionKey;
                        eachStat.NodeID = "1";
                        eachStat.QueueID = "3301";
                        // 122723 minus 122717 gives the 6 seconds between offer and answer.
                        eachStat.TimeToAnswer = 6;
                        eachStat.AnswerCount = 1;
                        eachStat.AnsweringAgentGroup = "3";
                        eachStat.AgentGroup1 = "3";
                        eachStat.OfferedToAgentGroup1TimeStamp = "20200226 122717";
                        eachStat.DateKey = 20200226;
                        eachStat.TimeKey = 122717;

                        AssertMock(assertsDefinition, eachStat, $"{statDetail} QueueFact");
                        AssertFacts(assertsDefinition, eachStat, $"{statDetail} QueueFact");

                        mCallBible.Facts.Add("QueueFacts", eachStat);

                        assertsDefinition.Clear();
                        assertsDefinition = null;
                    }
                }
            }

            var allDevicesFacts = stat1.DeviceFacts;
            // One device with one leg is expected; the count check lets the code below take the
            // first leg with ElementAt(0).
            Assert.AreEqual(allDevicesFacts.Count, 1, $"AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, $"AllDevicesFacts[2301].Values.Count");

            foreach (var eachDevice in allDevicesFacts)
            {
                if (eachDevice.Key == "2301")
                {
                    // Only the first leg's value is checked, and the count assertion guarantees
                    // that it is the only leg.
                    var dFact = eachDevice.Value.ElementAt(0).Value;
                    assertsDefinition = dFact.ToDictionary();
                    Assert.IsTrue((assertsDefinition.Count == 67), $"[{statDetail}] Device Fact property count has changed [{assertsDefinition.Count}]");

                    // All three keys must be set, which links this leg to the interaction and to
                    // the queue fact checked above.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    eachStat = new ExpandoObject();
                    eachStat.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    eachStat.InteractionKey = dFact.InteractionKey;
                    eachStat.QueueInteractionKey = dFact.QueueInteractionKey;
                    eachStat.OtherPartyDN = "6135555054";
                    eachStat.GlobalCallID = "3B45F580D65B00334B1E";
                    eachStat.NodeID = "2";
                    eachStat.DeviceID = "2301";
                    // The leg's TimeKey is 122718 and the answer comes at 122723, giving 5 seconds
                    // of ringing. The talk time from 12:27:23 to the hangup at 12:28:45 gives the
                    // ACDDuration of 82 seconds.
                    eachStat.ACDRingingTime = 5;
                    eachStat.ACDCount = 1;
                    eachStat.ACDDuration = 82;
                    eachStat.WorkTimerCount = 1;
                    eachStat.WorkTimerDuration = 29;
                    eachStat.HangupTimeStamp = "20200226 122845";
                    eachStat.CompleteTimeStamp = "20200226 122845";
                    eachStat.DateKey = 20200226;
                    // This TimeKey is one second later than the 122717 used by the customer and
                    // queue facts, so the device leg is keyed from its own start.
                    eachStat.TimeKey = 122718;

                    AssertMock(assertsDefinition, eachStat, $"{statDetail} DeviceFact Legs");
                    AssertFacts(assertsDefinition, eachStat, $"{statDetail} DeviceFact Legs");

                    assertsDefinition.Clear();
                    assertsDefinition = null;

                }
            }

            var cFacts = stat1.ClassificationFacts;
            // Two classification facts are expected, and they are checked by position rather than
            // by key.
            Assert.AreEqual(cFacts.Count, 2, $"{statDetail} AllClassificationFacts.Count Expected 2 was {cFacts.Count} ");

            // ElementAt(0) relies on collection order: the first entry must carry account code
            // "11" and the second must carry "12".
            var eachClassification = cFacts.ElementAt(0);
            Assert.IsTrue(eachClassification.InteractionKey != Guid.Empty, $"cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(eachClassification.ClassificationID != Guid.Empty, $"clsFacts.ClassificationID != Guid.Empty");

            //////////// ClassificationFact1  - Start

            assertsDefinition = eachClassification.ToDictionary();
            Assert.IsTrue((assertsDefinition.Count == 11), $"[{statDetail}] ClassificationFacts property count has changed [{assertsDefinition.Count}]");

            eachStat = new ExpandoObject();
            eachStat.InteractionKey = eachClassification.InteractionKey;
            eachStat.ClassificationID = eachClassification.ClassificationID;
            eachStat.AccountCode = "11";
            eachStat.DeviceID = "2301";
            eachStat.DeviceNodeID = "2";
            eachStat.QueueID = "3301";
            eachStat.QueueNodeID = "1";
            // The code is entered 24 seconds after the answer at 12:27:23 and before completion at
            // 12:28:45.
            eachStat.CodeEnteredTimeStamp = "20200226 122747";
            eachStat.DateKey = 20200226;
            // Here TimeKey follows CodeEnteredTimeStamp rather than the offer time, unlike the
            // customer and queue facts.
            eachStat.TimeKey = 122747;
            eachStat.GlobalCallID = "3B45F580D65B00334B1E";
            AssertMock(assertsDefinition, eachStat, $"{statDetail} ClassificationFact");
            AssertFacts(assertsDefinition, eachStat, $"{statDetail} ClassificationFact");

            mCallBible.Facts.Add("ClassificationFacts1", eachStat);

            assertsDefinition.Clear();
            assertsDefinition = null;

            //////////// ClassificationFact1 - End


            //////////// ClassificationFact2  - Start


            eachClassification = cFacts.ElementAt(1);
            Assert.IsTrue(eachClassification.InteractionKey != Guid.Empty, $"cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(eachClassification.ClassificationID != Guid.Empty, $"clsFacts.ClassificationID != Guid.Empty");

            assertsDefinition = eachClassification.ToDictionary();
            Assert.IsTrue((assertsDefinition.Count == 11), $"[{statDetail}] ClassificationFacts property count has changed [{assertsDefinition.Count}]");

            eachStat = new ExpandoObject();
            eachStat.InteractionKey = eachClassification.InteractionKey;
            eachStat.ClassificationID = eachClassification.ClassificationID;
            // The second classification differs from the first only in its account code and its
            // entry time, 12:28:14.
            eachStat.AccountCode = "12";
            eachStat.DeviceID = "2301";
            eachStat.DeviceNodeID = "2";
            eachStat.QueueID = "3301";
            eachStat.QueueNodeID = "1";
            eachStat.CodeEnteredTimeStamp = "20200226 122814";  // ClassificationEvent_Timestamp  : CallRecordSegmentEnd_Timestamp
            eachStat.DateKey = 20200226;
            eachStat.TimeKey = 122814;
            eachStat.GlobalCallID = "3B45F580D65B00334B1E";
            AssertMock(assertsDefinition, eachStat, $"{statDetail} ClassificationFact");
            AssertFacts(assertsDefinition, eachStat, $"{statDetail} ClassificationFact");

            mCallBible.Facts.Add("ClassificationFacts2", eachStat);

            assertsDefinition.Clear();
            assertsDefinition = null;

            //////////// ClassificationFact - End

            var mergedDeviceFacts = stat1.MergedDeviceFacts;
            // Find returns null when no entry matches, so the IsNotNull check confirms that the
            // single merged fact is for device 2301.
            Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2301"));

            foreach (var eachDevice in mergedDeviceFacts)
            {
                if (eachDevice.DeviceID == "2301")
                {
                    var dFact = eachDevice;
                    assertsDefinition = dFact.ToDictionary();
                    // A merged device fact has the same 67 properties as a per-leg device fact.
                    Assert.IsTrue((assertsDefinition.Count == 67), $"[{statDetail}] Device Fact property count has changed [{assertsDefinition.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    eachStat = new ExpandoObject();
                    // The expected values match the single leg checked above, except that
                    // OtherPartyDN and GlobalCallID are not set on this expected object.
                    eachStat.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    eachStat.InteractionKey = dFact.InteractionKey;
                    eachStat.QueueInteractionKey = dFact.QueueInteractionKey;
                    eachStat.NodeID = "2";
                    eachStat.DeviceID = "2301";
                    eachStat.ACDRingingTime = 5;
                    eachStat.ACDCount = 1;
                    eachStat.ACDDuration = 82;
                    eachStat.WorkTimerCount = 1;
                    eachStat.WorkTimerDuration = 29;
                    eachStat.HangupTimeStamp = "20200226 122845";
                    eachStat.CompleteTimeStamp = "20200226 122845";
                    eachStat.DateKey = 20200226;
                    eachStat.TimeKey = 122718;

                    AssertMock(assertsDefinition, eachStat, $"{statDetail} Merged DeviceFact");
                    AssertFacts(assertsDefinition, eachStat, $"{statDetail} Merged DeviceFact");


                    // Only the merged device fact is recorded, under "DeviceFacts1"; the per-leg
                    // device fact is checked but not stored in mCallBible.Facts.
                    mCallBible.Facts.Add("DeviceFacts1",  eachStat);

                    assertsDefinition.Clear();
                    assertsDefinition = null;
                }
            }
        }



    }
}
