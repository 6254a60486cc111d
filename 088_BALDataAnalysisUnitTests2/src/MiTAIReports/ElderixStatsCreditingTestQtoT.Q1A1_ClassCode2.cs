/*
 * Runs one recorded call scenario through the stats manager and checks each kind of fact it
 * produces: interaction, customer, queue, device, classification and merged device. An extension
 * and agent 2303 on node "2" and a queue 3302 on media server "1" are registered through yf, then
 * statsMgr is loaded and the stats for this test are fetched by the method's own name. For each
 * fact, the test converts it to a property dictionary and asserts a fixed property count, then
 * checks that its keys are non-empty. It then builds an ExpandoObject of expected values and
 * passes both to AssertMock and AssertFacts. The expectation sets are then stored in
 * mCallBible.Facts, except the per-leg device fact, whose merged form is stored instead.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1_ClassCode2()
        {
            // Declared dynamic so expected values can be added as properties by plain assignment;
            // it is replaced with a new ExpandoObject before every fact, so no property from one
            // check carries into the next.
            dynamic mitFacts = new ExpandoObject();
            // The extension, agent and queue are registered before statsMgr.Load() runs below, so
            // the loaded stats can credit the call to device 2303 and queue 3302.
            yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.eRegularDevice);
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");

            statsMgr.Load();
            Dictionary<string, string> mitFactsProp;

            // GetStats is keyed by this method's name, so renaming the test changes which stats
            // are looked up; the direct cast throws InvalidCastException if a non-null object of
            // another type comes back.
            var currentTest = MethodInfo.GetCurrentMethod().Name;
            var stat = (MitaiCallStats)GetStats(currentTest);
            
            Assert.IsNotNull(stat, "Stats is NULL");
            Assert.IsNotNull(stat.DeviceMgr, "DeviceMgr is NULL");

            // Prefixes every assertion message so a failure names both the scenario and the fact
            // being checked.
            var testName = $"CallScenarioCrediting.{currentTest}";

            //Manually check the Interaction Fact
            var iFact = stat.InteractionFacts;
            // The exact property count makes the test fail whenever a property is added to or
            // removed from the fact type, until the count and the expectations here are updated
            // together.
            mitFactsProp = iFact.ToDictionary(true);
            Assert.IsTrue(mitFactsProp.Count == 6, $"[{testName}] Interaction Fact property count has changed [{mitFactsProp.Count}]");


            mitFacts = new ExpandoObject();
            mitFacts.InteractionID = iFact.InteractionID;
            mitFacts.ANI = "6135555054";
            mitFacts.DNIS = "3302";
            mitFacts.StartTime = "20200304 082854";
            mitFacts.EndTime = "20200304 083011";
            mitFacts.CallerID = "K.External";
            // Both helpers receive the same dictionary and expectation object, and the test only
            // passes if both accept them.
            AssertMock(this, mitFactsProp, mitFacts, $"{testName} InteractionFact");
            AssertFacts(this, mitFactsProp, mitFacts, $"{testName} InteractionFact");
           
            // Keeps the verified expectations in the shared call record under a name per fact
            // kind.
            mCallBible.Facts.Add("InteractionFacts", mitFacts);
            iFact = null;
            mitFactsProp.Clear();
            mitFactsProp = null;


            //Manually check the Customer Fact
            var cFact = stat.CustomerFacts;
            mitFactsProp = cFact.ToDictionary();

            // The key is checked here because the expectation below copies it from the fact
            // itself, so the value comparison alone could never catch an empty key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            
            
            Assert.IsTrue(mitFactsProp.Count == 13, $"[{testName}] CustomerFact Fact property count has changed [{mitFactsProp.Count}]");

            mitFacts = new ExpandoObject();
            mitFacts.InteractionKey = cFact.InteractionKey;
            mitFacts.CallerNumber = "6135555054";
            mitFacts.OtherPartyDN = "2303";
            mitFacts.IsInternal = false;
            mitFacts.GlobalCallID = "3B45F580D65B00E77F63";
            mitFacts.OfferedTimeStamp = "20200304 082854";
            mitFacts.AnsweredTimeStamp = "20200304 082900";
            mitFacts.CompletedTimeStamp = "20200304 083011";
            mitFacts.DateKey = 20200304;
            // TimeKey is the offered time as hhmmss without its leading zero: 08:28:54 gives
            // 82854, and DateKey 20200304 is the date part of the same timestamp.
            mitFacts.TimeKey = 82854;
            AssertMock(this, mitFactsProp, mitFacts, $"{testName} CustomerFact");
            AssertFacts(this, mitFactsProp, mitFacts, $"{testName} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", mitFacts);
            cFact = null;
            mitFactsProp.Clear();
            mitFactsProp = null;


            //Manually check the Queue Facts
            var allQFacts = stat.QueueFacts;
            // With exactly one queue entry holding one value, the loops below run their body once;
            // more entries would add "QueueFacts" to mCallBible more than once.
            Assert.AreEqual(allQFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(allQFacts["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

            foreach (var q in allQFacts)
            {
                if (q.Key == "3302")
                {
                    foreach (var v in q.Value)
                    {
                        var qFact = v.Value;

                        //Manually check Queue Fact
                        mitFactsProp = qFact.ToDictionary();
                        Assert.IsTrue(mitFactsProp.Count == 36, $"{testName} QueueFacts Property Count has changed [{mitFactsProp.Count}]");

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        mitFacts = new ExpandoObject();
                        mitFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                        mitFacts.InteractionKey = qFact.InteractionKey;
                        mitFacts.NodeID = "1";
                        mitFacts.QueueID = "3302";
                        // Answered 08:29:00 minus offered 08:28:54 gives the 6 seconds to answer.
                        mitFacts.TimeToAnswer = 6;
                        mitFacts.AnswerCount = 1;
                        mitFacts.AnsweringAgentGroup = "303";
                        mitFacts.AgentGroup1 = "303";
                        // The call reached agent group 303 at 08:28:55, one second after it was
                        // offered.
                        mitFacts.OfferedToAgentGroup1TimeStamp = "20200304 082855";
                        mitFacts.DateKey = 20200304;
                        mitFacts.TimeKey = 82854;
                        AssertMock(this, mitFactsProp, mitFacts, string.Format("{0} QueueFact", testName));
                        AssertFacts(this, mitFactsProp, mitFacts, $"{testName} QueueFact");

                        mCallBible.Facts.Add("QueueFacts", mitFacts);
                        mitFactsProp.Clear();
                        mitFactsProp = null;
                    }
                }
            }


            //Manually check the Device Fact
            var allDFacts = stat.DeviceFacts;
            Assert.AreEqual(allDFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            foreach (var d in allDFacts)
            {
                if (d.Key == "2303")
                {
                    // Takes the first leg by position, which is the only leg given the count
                    // asserted above.
                    var dFact = d.Value.ElementAt(0).Value;

                    //Manually check Device Fact
                    mitFactsProp = dFact.ToDictionary();
                    Assert.IsTrue(mitFactsProp.Count == 67, $"[{testName}] Device Fact property count has changed [{mitFactsProp.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mitFacts = new ExpandoObject();
                    mitFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mitFacts.InteractionKey = dFact.InteractionKey;
                    mitFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mitFacts.OtherPartyDN = "6135555054";
                    mitFacts.GlobalCallID = "3B45F580D65B00E77F63";
                    mitFacts.NodeID = "2";
                    mitFacts.DeviceID = "2303";
                    // Ringing ran from 08:28:55 to the answer at 08:29:00, giving 5 seconds; the
                    // ACD duration runs from the answer to the hangup at 08:30:11, giving 71
                    // seconds.
                    mitFacts.ACDRingingTime = 5;
                    mitFacts.ACDCount = 1;
                    mitFacts.ACDDuration = 71;
                    mitFacts.WorkTimerCount = 1;
                    mitFacts.WorkTimerDuration = 21;
                    mitFacts.HangupTimeStamp = "20200304 083011";
                    mitFacts.CompleteTimeStamp = "20200304 083011";
                    mitFacts.DateKey = 20200304;
                    // Unlike the customer and queue facts, this TimeKey comes from the leg's own
                    // start at 08:28:55 rather than the call's offer time.
                    mitFacts.TimeKey = 82855;
                    AssertMock(this, mitFactsProp, mitFacts, string.Format("{0} DeviceFact Legs", testName));
                    AssertFacts(this, mitFactsProp, mitFacts, $"{testName} DeviceFact Legs");

                    // These per-leg expectations are not stored; the merged device fact checked
                    // later is stored as "DeviceFacts" instead.
                    mitFactsProp.Clear();
                    mitFactsProp = null;
                }
            }


            //Manually check the Classification Fact
            var allCFacts = stat.ClassificationFacts;
            // The two classification facts are read by position, so the test depends on their
            // order: code 13 entered at 08:29:11 first, then code 14 at 08:29:28.
            Assert.AreEqual(allCFacts.Count, 2, $"{testName} AllClassificationFacts.Count Expected 2 was {allCFacts.Count} ");

            var cFacts = allCFacts.ElementAt(0);
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            
            
            mitFactsProp = cFacts.ToDictionary();
            Assert.IsTrue(mitFactsProp.Count == 11, $"[{testName}] ClassificationFacts property count has changed [{mitFactsProp.Count}]");

            mitFacts = new ExpandoObject();
            mitFacts.InteractionKey = cFacts.InteractionKey;
            mitFacts.ClassificationID = cFacts.ClassificationID;
            mitFacts.AccountCode = "13";
            mitFacts.DeviceID = "2303";
            mitFacts.DeviceNodeID = "2";
            mitFacts.QueueID = "3302";
            mitFacts.QueueNodeID = "1";
            mitFacts.CodeEnteredTimeStamp = "20200304 082911";
            mitFacts.DateKey = 20200304;
            // TimeKey follows the code-entry time, 08:29:11 giving 82911, not the call's start.
            mitFacts.TimeKey = 82911;
            mitFacts.GlobalCallID = "3B45F580D65B00E77F63";
            AssertMock(this, mitFactsProp, mitFacts, $"{testName} ClassificationFact");
            AssertFacts(this, mitFactsProp, mitFacts, $"{testName} ClassificationFact");

            // Each classification expectation set gets its own key, so both sets are kept in the
            // call record.
            mCallBible.Facts.Add("ClassificatoinFacts1", mitFacts);
            mitFactsProp.Clear();
            mitFactsProp = null;

            cFacts = allCFacts.ElementAt(1);
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");


            mitFactsProp = cFacts.ToDictionary();
            Assert.IsTrue(mitFactsProp.Count == 11, $"[{testName}] ClassificationFacts property count has changed [{mitFactsProp.Count}]");

            mitFacts = new ExpandoObject();
            mitFacts.InteractionKey = cFacts.InteractionKey;
            mitFacts.ClassificationID = cFacts.ClassificationID;
            mitFacts.AccountCode = "14";
            mitFacts.DeviceID = "2303";
            mitFacts.DeviceNodeID = "2";
            mitFacts.QueueID = "3302";
            mitFacts.QueueNodeID = "1";
            mitFacts.CodeEnteredTimeStamp = "20200304 082928";
            mitFacts.DateKey = 20200304;
            // Same rule as the first code: 08:29:28 gives 82928.
            mitFacts.TimeKey = 82928;
            mitFacts.GlobalCallID = "3B45F580D65B00E77F63";
            AssertMock(this, mitFactsProp, mitFacts, $"{testName} ClassificationFact");
            AssertFacts(this, mitFactsProp, mitFacts, $"{testName} ClassificationFact");

            mCallBible.Facts.Add("ClassificationFacts2", mitFacts);
            mitFactsProp.Clear();
            mitFactsProp = null;

            //Manually check the merged Device Fact
            var allMergedFacts = stat.MergedDeviceFacts;
            // The merged facts form a list searched by DeviceID rather than a dictionary keyed by
            // device, so the presence check uses Find.
            Assert.AreEqual(allMergedFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allMergedFacts.Find(item => (item.DeviceID == "2303")));

            foreach (var kvp in allMergedFacts)
            {
                if (kvp.DeviceID == "2303")
                {
                    //Manually check merged Device Fact
                    mitFactsProp = kvp.ToDictionary();
                    Assert.IsTrue(mitFactsProp.Count == 67, $"[{testName}] Device Fact property count has changed [{mitFactsProp.Count}]");

                    Assert.IsTrue(kvp.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(kvp.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(kvp.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					// Timings and timestamps match the per-leg device fact; OtherPartyDN and
					// GlobalCallID, set in that check, are left out of this expectation.
					mitFacts = new ExpandoObject();
					mitFacts.DeviceInteractionKey = kvp.DeviceInteractionKey;
                    mitFacts.InteractionKey = kvp.InteractionKey;
                    mitFacts.QueueInteractionKey = kvp.QueueInteractionKey;
                    mitFacts.NodeID = "2";
                    mitFacts.DeviceID = "2303";
                    mitFacts.ACDRingingTime = 5;
                    mitFacts.ACDCount = 1;
                    mitFacts.ACDDuration = 71;
                    mitFacts.WorkTimerCount = 1;
                    mitFacts.WorkTimerDuration = 21;
                    mitFacts.HangupTimeStamp = "20200304 083011";
                    mitFacts.CompleteTimeStamp = "20200304 083011";
                    mitFacts.DateKey = 20200304;
                    mitFacts.TimeKey = 82855;
                    AssertMock(this, mitFactsProp, mitFacts, $"{testName} Merged DeviceFact");
                    AssertFacts(this, mitFactsProp, mitFacts, $"{testName} Merged DeviceFact");

                    // The merged result, not the per-leg fact, is what gets recorded as the device
                    // facts for this call.
                    mCallBible.Facts.Add("DeviceFacts", mitFacts);
                    mitFactsProp.Clear();
                    mitFactsProp = null;
                }
            }
        }
    }
}
