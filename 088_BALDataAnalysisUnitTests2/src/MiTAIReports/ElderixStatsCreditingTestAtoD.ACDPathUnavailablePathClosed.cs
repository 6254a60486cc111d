/*
 * Checks the facts the stats manager produces for one call scenario, found by the test method's
 * name. In that scenario, caller 1234567 reaches agent extension 1002 and queue 1700 lists 1002 as
 * unavailable. The test adds the extension, agent and queue, reloads the stats manager, and
 * fetches the stats with GetStats. It then checks the interaction, customer, queue, per-leg device
 * and merged device facts in turn. Each check asserts the property count, builds an ExpandoObject
 * of expected values and passes both to AssertMock and AssertFacts. Most expectations are then
 * stored in mCallBible.Facts under a name.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region - Leg Tests -

        [Test]
        public void ACDPathUnavailablePathClosed()
        {
            // Declared dynamic so each ExpandoObject can take whatever property names the fact
            // being checked uses.
            dynamic expected;
            // The extension is added on node "2", and the device facts below expect NodeID 2.
            yf.AddExtn(Global.YoursiteDS, "2", "1002", ExtensionTypes.Agent);
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "2");
            // The queue is added on media server "1", and the queue fact below expects NodeID 1.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "1700");
            // Load runs after the extension, agent and queue are added, so they are part of what
            // it loads.
            statsMgr.Load();
            Dictionary<string, string> fieldsToCheck;
            // The test's own name is the key GetStats uses to find the scenario and also the
            // prefix of every message, so renaming the method changes which stats are loaded.
            var methodName = MethodBase.GetCurrentMethod().Name;

            var sm = GetStats(methodName);
            Assert.IsNotNull(sm, "Stats is NULL");
            Assert.IsNotNull((object)sm.DeviceMgr, "DeviceMgr is NULL");
            var msg = $"CallScenarioCrediting.{methodName}";

            var iFact = sm.InteractionFacts;
            // Only the interaction fact is converted with the true argument; every other fact uses
            // the parameterless ToDictionary.
            fieldsToCheck = iFact.ToDictionary(true);

            // The count fails the test as soon as a property is added to or removed from the fact;
            // the six expected properties below match it exactly.
            Assert.IsTrue(fieldsToCheck.Count == 6,
                $"[{msg}] Interaction Fact property count has changed [{fieldsToCheck.Count}]");

            //Build an expected fact to compare the actual fact to
            expected = new ExpandoObject();
            // The identifier is produced at run time and can't be known in advance, so it is
            // copied from the actual fact to make that field compare equal.
            expected.InteractionID = iFact.InteractionID;
            expected.ANI = "1234567";
            expected.DNIS = "1002";
            expected.StartTime = "20200303 131239";
            // StartTime and EndTime are 20 seconds apart, 131239 to 131259, which is the whole
            // call.
            expected.EndTime = "20200303 131259";
            expected.CallerID = "C.Customer";
            AssertMock(fieldsToCheck, expected, $"{msg} InteractionFact");
            AssertFacts(fieldsToCheck, expected, $"{msg} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", expected);

            //Check CustomerFact
            iFact = null;
            fieldsToCheck.Clear();
            fieldsToCheck = null;
            var cFact = sm.CustomerFacts;
            fieldsToCheck = cFact.ToDictionary();

            // The key must be set even though its value is copied into the expectation below, so
            // an empty key still fails here.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(fieldsToCheck.Count == 13, $"[{msg}] CustomerFact Fact property count has changed [{fieldsToCheck.Count}]");

            //Build an expected fact to compare the actual fact to
            expected = new ExpandoObject();
            expected.InteractionKey = cFact.InteractionKey;
            expected.CallerNumber = "1234567";
            expected.OtherPartyDN = "1002";
            expected.IsInternal = false;
            expected.GlobalCallID = "B3B229693A7907D91372";
            expected.OfferedTimeStamp = "20200303 131239";
            // Answered 10 seconds after offered and completed 10 seconds after that; these two
            // gaps are the 10-second ringing time and duration the device facts expect.
            expected.AnsweredTimeStamp = "20200303 131249";
            expected.CompletedTimeStamp = "20200303 131259";
            // DateKey and TimeKey are the date and time halves of the offered timestamp "20200303
            // 131239" as integers, 20200303 and 131239.
            expected.DateKey = 20200303;
            expected.TimeKey = 131239;
            AssertMock(fieldsToCheck, expected, $"{msg} CustomerFact");
            AssertFacts(fieldsToCheck, expected, $"{msg} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", expected);
            cFact = null;
            fieldsToCheck.Clear();
            fieldsToCheck = null;

            //Check Queues
            var qFacts = sm.QueueFacts;
            // These three asserts pin down exactly one queue, "1700", holding one fact, so the
            // loops below run once and "QueueFacts" is added once.
            Assert.AreEqual(1, qFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, qFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

            foreach (var g in qFacts)
            {
                foreach (var file in g.Value)
                {
                    var qFact = file.Value;
                    fieldsToCheck = qFact.ToDictionary();
                    Assert.IsTrue(fieldsToCheck.Count == 36,
                        $"{msg} QueueFacts field count has changed to [{fieldsToCheck.Count}]");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    //Build an expected fact to compare the actual fact to
                    expected = new ExpandoObject();
                    expected.QueueInteractionKey = qFact.QueueInteractionKey;
                    expected.InteractionKey = qFact.InteractionKey;
                    expected.NodeID = 1;
                    expected.QueueID = 1700;
                    expected.UnavailableCount = 1;
                    // The unavailable destination is the agent extension set up at the top, 1002.
                    expected.UnavailableDestination = 1002;
                    expected.DateKey = 20200303;
                    expected.TimeKey = 131239;
                    AssertMock(fieldsToCheck, expected, $"{msg} QueueFact");
                    AssertFacts(fieldsToCheck, expected, $"{msg} QueueFact");
                    mCallBible.Facts.Add("QueueFacts", expected);
                    fieldsToCheck.Clear();
                    fieldsToCheck = null;
                }
            }

            //Check Devices
            var dFacts = sm.DeviceFacts;
            // As with the queues, exactly one device, "1002", with one fact, so the nested loops
            // run once.
            Assert.AreEqual(1, dFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, dFacts["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");

            foreach (var g in dFacts)
            {
                foreach (var file in g.Value)
                {
                    var dFact = file.Value;
                    fieldsToCheck = dFact.ToDictionary();
                    Assert.IsTrue(fieldsToCheck.Count == 67,
                        $"[{msg}] Device Fact property count has changed [{fieldsToCheck.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The device leg must carry no queue key; copying it on the next lines
                    // therefore puts Guid.Empty into the expectation.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    //Build an expected fact to compare the actual fact to
                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    // From the device's side the other party is the caller 1234567, while the
                    // customer fact's OtherPartyDN is the device 1002.
                    expected.OtherPartyDN = "1234567";
                    expected.GlobalCallID = "B3B229693A7907D91372";
                    expected.NodeID = 2;
                    expected.DeviceID = 1002;
                    
                    // Ringing time 10 matches offered 131239 to answered 131249; duration 10
                    // matches answered 131249 to completed 131259.
                    expected.NonACDRingingTime = 10;
                    expected.NonACDCount = 1;
                    expected.NonACDDuration = 10;
                    expected.HangupTimeStamp = "20200303 131259";
                    expected.CompleteTimeStamp = "20200303 131259";
                    expected.DateKey = 20200303;
                    expected.TimeKey = 131239;
                    AssertMock(fieldsToCheck, expected, $"{msg} DeviceFact Legs");
                    AssertFacts(fieldsToCheck, expected, $"{msg} DeviceFact Legs");
                    // The per-leg expectation is not stored in mCallBible.Facts; only the merged
                    // one below is recorded as "DeviceFacts".
                    fieldsToCheck.Clear();
                    fieldsToCheck = null;
                }
            }

            //Check Merged Stats
            var mdFacts = sm.MergedDeviceFacts;
            Assert.AreEqual(1, mdFacts.Count, "MergedDevicesFacts.Count");
            // Together with the count of 1, this means the single merged fact is device 1002 and
            // the filtered loop checks it once.
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "1002"));
            foreach (var mdf in mdFacts)
            {
                if (mdf.DeviceID == "1002")
                {
                    fieldsToCheck = mdf.ToDictionary();
                    // Merged device facts are expected to carry the same 67 properties and the
                    // same values as the single leg, since only one leg exists.
                    Assert.IsTrue(fieldsToCheck.Count == 67,
                        $"[{msg}] Device Fact property count has changed [{fieldsToCheck.Count}]");
                    Assert.IsTrue(mdf.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mdf.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mdf.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    //Build an expected fact to compare the actual fact to

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = mdf.DeviceInteractionKey;
                    expected.InteractionKey = mdf.InteractionKey;
                    expected.QueueInteractionKey = mdf.QueueInteractionKey;
                    expected.OtherPartyDN = "1234567";
                    expected.GlobalCallID = "B3B229693A7907D91372";
                    expected.NodeID = 2;
                    expected.DeviceID = 1002;
                    expected.NonACDRingingTime = 10;
                    expected.NonACDCount = 1;
                    expected.NonACDDuration = 10;
                    expected.HangupTimeStamp = "20200303 131259";
                    expected.CompleteTimeStamp = "20200303 131259";
                    expected.DateKey = 20200303;
                    expected.TimeKey = 131239;
                    AssertMock(fieldsToCheck, expected, $"{msg} Merged DeviceFact");
                    AssertFacts(fieldsToCheck, expected, $"{msg} Merged DeviceFact");
                    // The merged fact's expectation, not the leg's, is what gets recorded as the
                    // device facts for this scenario.
                    mCallBible.Facts.Add("DeviceFacts", expected);
                    fieldsToCheck.Clear();
                    fieldsToCheck = null;
                }
            }
        }

        #endregion
    }
}
