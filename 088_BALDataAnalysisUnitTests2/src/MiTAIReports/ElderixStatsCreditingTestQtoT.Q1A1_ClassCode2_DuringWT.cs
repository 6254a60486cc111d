/*
 * Checks the statistics built for one call scenario: an external call reaches queue 3302 and is
 * answered at extension 2303, and two classification codes are entered after the hangup, inside
 * the 21-second work timer. Setup registers the extension, agent and queue and loads the stats
 * manager, then GetStats fetches the result for the scenario named after this test method. Each
 * fact type is flattened to a string dictionary, its property count is pinned, and it is compared
 * with an ExpandoObject of expected values through AssertMock and AssertFacts. Most expected
 * objects are also stored in mCallBible.Facts under fixed keys.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1_ClassCode2_DuringWT()
        {

            dynamic fExpect = new ExpandoObject();
            // The node given for the extension ("2") and the media server used for the queue ("1")
            // match the NodeID values expected later on the device fact and the queue fact.
            yf.AddExtn(YoursiteDS, "2", "2303");
            yf.AddAgent(YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "P170", "3302");
            // Load comes after all the Add calls, so those entries are in place before loading.
            statsMgr.Load();

            //-------------------------------------------------

            string testName = MethodBase.GetCurrentMethod().Name;
            // This prefix goes into every assert message, so a failure names the scenario and
            // test.
            string fileTestContext = $"CallScenarioCrediting.{testName}";

            Dictionary<String, String> temp;

            // The scenario is looked up by the current method name, so renaming the test changes
            // which stats GetStats returns.
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats stats = GetStats(testName);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            var facts = stats.InteractionFacts;
            temp = facts.ToDictionary(true);
            // Pinning the count at 6 makes any property added to or removed from InteractionFacts
            // fail here, before any values are compared.
            Assert.IsTrue((temp.Count == 6), String.Format("[{0}] Interaction Fact property count has changed [{1}]", fileTestContext, temp.Count));
            fExpect = new ExpandoObject();
            // Generated identifiers are copied from the actual fact, so they always match; only
            // the literal values below are really checked.
            fExpect.InteractionID = facts.InteractionID;
            fExpect.ANI = "6135555054";
            fExpect.DNIS = "3302";
            // These match the customer fact's OfferedTimeStamp (082854) and CompletedTimeStamp
            // (083011) further down.
            fExpect.StartTime = "20200304 082854";
            fExpect.EndTime = "20200304 083011";
            fExpect.CallerID = "K.External";
            AssertMock(temp, fExpect, String.Format("{0} InteractionFact", fileTestContext));
            AssertFacts(temp, fExpect, String.Format("{0} InteractionFact", fileTestContext));
            mCallBible.Facts.Add("InteractionFacts", fExpect);
            facts = null;

            //---------------------------------------------
            temp.Clear();
            temp = null;

            CustomerFacts cFact = stats.CustomerFacts;
            temp = cFact.ToDictionary();
            // The key must be non-empty before it is copied into the expectation, or an empty key
            // would compare equal to itself.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue((temp.Count == 13), String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", fileTestContext, temp.Count));
            fExpect = new ExpandoObject();
            fExpect.InteractionKey = cFact.InteractionKey;
            fExpect.CallerNumber = "6135555054";
            fExpect.OtherPartyDN = "2303";
            fExpect.IsInternal = false;
            fExpect.GlobalCallID = "3B45F580D65B00E77F63";
            fExpect.OfferedTimeStamp = "20200304 082854";
            // The answer comes 6 seconds after the offer (082854 to 082900), which is the
            // TimeToAnswer expected on the queue fact.
            fExpect.AnsweredTimeStamp = "20200304 082900";
            fExpect.CompletedTimeStamp = "20200304 083011";
            // DateKey and TimeKey are the offered timestamp as integers: "20200304 082854" gives
            // 20200304 and 82854, the leading zero being dropped.
            fExpect.DateKey = 20200304;
            fExpect.TimeKey = 82854;
            AssertMock(temp, fExpect, String.Format("{0} CustomerFact", fileTestContext));
            AssertFacts(temp, fExpect, String.Format("{0} CustomerFact", fileTestContext));
            mCallBible.Facts.Add("CustomerFacts", fExpect);
            cFact = null;

            //---------------------------------------------
            temp.Clear();
            temp = null;

            Dictionary<String, Dictionary<String, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> aqf = stats.QueueFacts;
            // One queue key with one inner entry is required, so the nested loop body runs exactly
            // once and "QueueFacts" is added only once.
            Assert.AreEqual(aqf.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(aqf.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(aqf["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

            foreach (var entry in aqf)
            {
                if (entry.Key == "3302")
                {
                    foreach (var sentry in entry.Value)
                    {
                        var qFact = sentry.Value;
                        temp = qFact.ToDictionary();
                        Assert.IsTrue((temp.Count == 36), string.Format("{0} QueueFacts Property Count has changed [{1}]", fileTestContext, temp.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        fExpect = new ExpandoObject();
                        fExpect.QueueInteractionKey = qFact.QueueInteractionKey;
                        fExpect.InteractionKey = qFact.InteractionKey;
                        fExpect.NodeID = "1";
                        fExpect.QueueID = "3302";
                        // 6 seconds is 082900 minus 082854, the same gap seen on the customer
                        // fact.
                        fExpect.TimeToAnswer = 6;
                        fExpect.AnswerCount = 1;
                        fExpect.AnsweringAgentGroup = "303";
                        fExpect.AgentGroup1 = "303";
                        // The offer to the agent group comes one second after the call offer;
                        // 082855 reappears as the device fact's TimeKey.
                        fExpect.OfferedToAgentGroup1TimeStamp = "20200304 082855";
                        fExpect.DateKey = 20200304;
                        // Unlike the agent-group offer, the queue fact's TimeKey keeps the call's
                        // offered time, 82854.
                        fExpect.TimeKey = 82854;
                        AssertMock(temp, fExpect, String.Format("{0} QueueFact", fileTestContext));
                        AssertFacts(temp, fExpect, String.Format("{0} QueueFact", fileTestContext));
                        mCallBible.Facts.Add("QueueFacts", fExpect);
                        temp.Clear();
                        temp = null;
                    }
                }
            }

            ///----------------------------------------
            Dictionary<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>> devFacts = stats.DeviceFacts;
            Assert.AreEqual(devFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(devFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(devFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            foreach (var entry in devFacts)
            {
                if (entry.Key == "2303")
                {
                    // The first value is taken straight from the "2303" entry rather than through
                    // entry; the assert above allows exactly one value, so both give the same
                    // fact.
                    var dFact = devFacts["2303"].Values.ElementAt(0);
                    temp = dFact.ToDictionary();
                    Assert.IsTrue((temp.Count == 67), String.Format("[{0}] Device Fact property count has changed [{1}]", fileTestContext, temp.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    fExpect = new ExpandoObject();
                    fExpect.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    fExpect.InteractionKey = dFact.InteractionKey;
                    fExpect.QueueInteractionKey = dFact.QueueInteractionKey;
                    fExpect.OtherPartyDN = "6135555054";
                    fExpect.GlobalCallID = "3B45F580D65B00E77F63";
                    fExpect.NodeID = "2";
                    fExpect.DeviceID = "2303";
                    // Ringing runs from the agent-group offer at 082855 to the answer at 082900, 5
                    // seconds; ACD time runs from 082900 to the hangup at 083011, 71 seconds (60 +
                    // 11).
                    fExpect.ACDRingingTime = 5;
                    fExpect.ACDCount = 1;
                    fExpect.ACDDuration = 71;
                    fExpect.WorkTimerCount = 1;
                    // A 21-second work timer counted from the 083011 hangup ends at 083032, so
                    // both code entries (083020 and 083027) fall inside it.
                    fExpect.WorkTimerDuration = 21;
                    fExpect.HangupTimeStamp = "20200304 083011";
                    fExpect.CompleteTimeStamp = "20200304 083011";
                    fExpect.DateKey = 20200304;
                    fExpect.TimeKey = 82855;
                    // The per-leg expectation is only asserted; only the merged device expectation
                    // is stored in mCallBible.
                    AssertMock(temp, fExpect, String.Format("{0} DeviceFact Legs", fileTestContext));
                    AssertFacts(temp, fExpect, String.Format("{0} DeviceFact Legs", fileTestContext));
                    temp.Clear();
                    temp = null;
                }
            }

            //--------
            List<ClassificationFacts> cFacts = stats.ClassificationFacts;
            // Two classification facts are expected, read by list position: code 13 entered at
            // 083020 first, then code 14 at 083027.
            Assert.AreEqual(cFacts.Count, 2, String.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", fileTestContext, cFacts.Count));
            var clsFacts = cFacts.ElementAt(0);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            temp = clsFacts.ToDictionary();
            Assert.IsTrue((temp.Count == 11), string.Format("[{0}] ClassificationFacts property count has changed [{1}]", fileTestContext, temp.Count));
            fExpect = new ExpandoObject();
            fExpect.InteractionKey = clsFacts.InteractionKey;
            fExpect.ClassificationID = clsFacts.ClassificationID;
            fExpect.AccountCode = "13";
            fExpect.DeviceID = "2303";
            // Node IDs come from the device ("2") and the queue ("1") the call passed through,
            // matching the device and queue facts above.
            fExpect.DeviceNodeID = "2";
            fExpect.QueueID = "3302";
            fExpect.QueueNodeID = "1";
            fExpect.CodeEnteredTimeStamp = "20200304 083020";
            fExpect.DateKey = 20200304;
            // A classification fact's TimeKey follows its own CodeEnteredTimeStamp (083020 gives
            // 83020), not the call's offered time.
            fExpect.TimeKey = 83020;
            fExpect.GlobalCallID = "3B45F580D65B00E77F63";
            AssertMock(temp, fExpect, String.Format("{0} ClassificationFact", fileTestContext));
            AssertFacts(temp, fExpect, String.Format("{0} ClassificationFact", fileTestContext));
            mCallBible.Facts.Add("ClassificationFacts1", fExpect);

            temp.Clear();
            temp = null;

            // The second fact differs from the first only in account code and entry time, and its
            // TimeKey 83027 follows from 083027.
            clsFacts = cFacts.ElementAt(1);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            temp = clsFacts.ToDictionary();
            Assert.IsTrue((temp.Count == 11), string.Format("[{0}] ClassificationFacts property count has changed [{1}]", fileTestContext, temp.Count));
            fExpect = new ExpandoObject();
            fExpect.InteractionKey = clsFacts.InteractionKey;
            fExpect.ClassificationID = clsFacts.ClassificationID;
            fExpect.AccountCode = "14";
            fExpect.DeviceID = "2303";
            fExpect.DeviceNodeID = "2";
            fExpect.QueueID = "3302";
            fExpect.QueueNodeID = "1";
            fExpect.CodeEnteredTimeStamp = "20200304 083027";
            fExpect.DateKey = 20200304;
            fExpect.TimeKey = 83027;
            fExpect.GlobalCallID = "3B45F580D65B00E77F63";
            AssertMock(temp, fExpect, String.Format("{0} ClassificationFact", fileTestContext));
            AssertFacts(temp, fExpect, String.Format("{0} ClassificationFact", fileTestContext));
            mCallBible.Facts.Add("ClassificationFacts2", fExpect);
            temp.Clear();
            temp = null;

            //--------
            List<DeviceFacts> mdFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mdFacts.Count, 1, "MergedDevicesFacts.Count");
            // Find returns null when no element matches, so this asserts that a merged fact for
            // 2303 exists.
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID=="2303"));
            foreach (var entry in mdFacts)
            {
                if (entry.DeviceID == "2303")
                {
                    temp = entry.ToDictionary();
                    Assert.IsTrue((temp.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", fileTestContext, temp.Count));
                    Assert.IsTrue(entry.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(entry.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(entry.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    fExpect = new ExpandoObject();
                    fExpect.DeviceInteractionKey = entry.DeviceInteractionKey;
                    fExpect.InteractionKey = entry.InteractionKey;
                    fExpect.QueueInteractionKey = entry.QueueInteractionKey;
                    // The merged expectation sets no OtherPartyDN or GlobalCallID, unlike the
                    // per-leg one; all the timing values are the same, since only one leg was
                    // merged.
                    fExpect.NodeID = "2";
                    fExpect.DeviceID = "2303";
                    fExpect.ACDRingingTime = 5;
                    fExpect.ACDCount = 1;
                    fExpect.ACDDuration = 71;
                    fExpect.WorkTimerCount = 1;
                    fExpect.WorkTimerDuration = 21;
                    fExpect.HangupTimeStamp = "20200304 083011";
                    fExpect.CompleteTimeStamp = "20200304 083011";
                    fExpect.DateKey = 20200304;
                    fExpect.TimeKey = 82855;
                    AssertMock(temp, fExpect, String.Format("{0} Merged DeviceFact", fileTestContext));
                    AssertFacts(temp, fExpect, String.Format("{0} Merged DeviceFact", fileTestContext));
                    // This merged expectation, not the per-leg one, is what gets stored under
                    // "DeviceFacts".
                    mCallBible.Facts.Add("DeviceFacts", fExpect);
                    temp.Clear();
                    temp = null;
                }
            }
        }
    }
}
