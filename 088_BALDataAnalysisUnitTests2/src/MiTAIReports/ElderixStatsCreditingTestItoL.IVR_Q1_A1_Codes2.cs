/*
 * Checks one recorded call against hand-written expectations. It registers an agent, a queue and a
 * messaging port, reloads the stats manager, then fetches the computed statistics for this test.
 * It compares each fact family with its expected values: interaction, customer, queue, device,
 * classification and merged device facts. Each section turns a fact into a property dictionary,
 * asserts its property count and non-empty keys, and builds an ExpandoObject of expected values.
 * It passes both to AssertMock and AssertFacts, and most sections then store the expected object
 * in mCallBible.Facts. The expected numbers are linked through the call's timestamps, so changing
 * one time usually means changing several values.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using NUnit.Framework;

using jaltaRen.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Description of ElderixStatsCreditingTestItoL.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {

        [Test]
        public void IVR_Q1_A1_Codes2()
        {
            // callBible is dynamic so that expected fields can be assigned by name without a
            // class. Each section replaces it with a fresh ExpandoObject, so fields set for one
            // fact never carry over into the next.
            dynamic callBible = new System.Dynamic.ExpandoObject();
            // Agent 2302, queue 3301 and messaging port 1312 are the IDs the later sections expect
            // as device key, queue key and transfer source. They are added before statsMgr.Load()
            // so they are in place when it runs.
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "P301", "3301");
            yf.AddMessagingPort(Global.YoursiteDS, this.mMediaservers["1"].PKey, "1312");
            this.statsMgr.Load();

            Dictionary<string, string> props;
            // The test's own method name is both the argument to GetStats and part of every
            // assertion message, so renaming the method changes the value requested.
            string currentFuncName = MethodBase.GetCurrentMethod().Name;
            var testItem = this.GetStats(currentFuncName, null);
            Assert.IsNotNull(testItem, "Stats is NULL");
            Assert.IsNotNull(testItem.DeviceMgr, "DeviceMgr is NULL");

            string assertText = string.Format("CallScenarioCrediting.{0}", currentFuncName);
            //InteractionFact
            var iFact = testItem.InteractionFacts;
            props = iFact.ToDictionary(true);
            // The exact property count is a tripwire: adding or removing a property on the fact
            // class fails here until the expected count is updated. Unlike the other facts, this
            // one is converted with ToDictionary(true).
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertText, props.Count));

            callBible = new System.Dynamic.ExpandoObject();
            // The generated key is copied from the fact under test, so it matches by construction;
            // the remaining fields are the real expectations. The call spans 144434 to 144556,
            // which is 82 seconds.
            callBible.InteractionID = iFact.InteractionID;
            callBible.ANI = "6135555054";
            callBible.DNIS = "1330";
            callBible.StartTime = "20200225 144434";
            callBible.EndTime = "20200225 144556";
            callBible.CallerID = "K.External";
            // Both checks receive the same dictionary and expected object; the label only tells
            // the sections apart in failure messages.
            this.AssertMock(props, callBible, string.Format("{0} InteractionFact", assertText));
            this.AssertFacts(props, callBible, string.Format("{0} InteractionFact", assertText));
            this.mCallBible.Facts.Add("InteractionFacts", callBible);
            // References are dropped and props is emptied before the next section reassigns it.
            iFact = null;
            props.Clear();
            props = null;

            //CustomerFact
            var cFact = testItem.CustomerFacts;
            props = cFact.ToDictionary();
            // A customer fact with an empty InteractionKey fails before any field comparison is
            // made.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertText, props.Count));

            callBible = new System.Dynamic.ExpandoObject();
            callBible.InteractionKey = cFact.InteractionKey;
            // CallerNumber repeats the interaction's ANI, and OtherPartyDN is agent 2302. The call
            // was answered at 144447, 13 seconds after the 144434 offer.
            callBible.CallerNumber = "6135555054";
            callBible.OtherPartyDN = "2302";
            callBible.IsInternal = false;
            callBible.GlobalCallID = "3B45F580D65B001B7105";
            callBible.OfferedTimeStamp = "20200225 144434";
            callBible.AnsweredTimeStamp = "20200225 144447";
            callBible.CompletedTimeStamp = "20200225 144556";
            // DateKey and TimeKey match the date and time parts of OfferedTimeStamp.
            callBible.DateKey = 20200225;
            callBible.TimeKey = 144434;
            this.AssertMock(props, callBible, string.Format("{0} CustomerFact", assertText));
            this.AssertFacts(props, callBible, string.Format("{0} CustomerFact", assertText));
            this.mCallBible.Facts.Add("CustomerFacts", callBible);
            cFact = null;
            props.Clear();
            props = null;

            //QueueFacts
            var allQueueFacts = testItem.QueueFacts;
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            // Exactly one queue fact is required under 3301, so the inner loop below runs once and
            // the QueueFacts entry is added once.
            Assert.AreEqual(allQueueFacts["3301"].Values.Count, 1, "AllQueueFacts[3301].Values.Count");
            foreach (var lq in allQueueFacts)
            {
                if (lq.Key == "3301")
                {
                    foreach (var cq in lq.Value)
                    {
                        var qFact = cq.Value;
                        props = qFact.ToDictionary();
                        // A queue fact must expose 36 properties; a change to the queue fact class
                        // fails here first.
                        Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", assertText, props.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        callBible = new System.Dynamic.ExpandoObject();
                        callBible.QueueInteractionKey = qFact.QueueInteractionKey;
                        callBible.InteractionKey = qFact.InteractionKey;
                        callBible.NodeID = "1";
                        callBible.QueueID = "3301";
                        // TimeToAnswer 9 is the gap from OfferedToAgentGroup1TimeStamp 144438 to
                        // the 144447 answer. The call entered the queue through a blind transfer
                        // from messaging port 1312. TimeKey 144438 follows the agent group offer,
                        // not the 144434 interaction start.
                        callBible.TimeToAnswer = 9;
                        callBible.AnswerCount = 1;
                        callBible.TransferInCount = 1;
                        callBible.TransferInFromDevice = "1312";
                        callBible.TransferInIsBlindTransfer = 1;
                        callBible.AnsweringAgentGroup = "3";
                        callBible.AgentGroup1 = "3";
                        callBible.OfferedToAgentGroup1TimeStamp = "20200225 144438";
                        callBible.DateKey = 20200225;
                        callBible.TimeKey = 144438;
                        this.AssertMock(props, callBible, string.Format("{0} QueueFact", assertText));
                        this.AssertFacts(props, callBible, string.Format("{0} QueueFact", assertText));
                        this.mCallBible.Facts.Add("QueueFacts", callBible);
                        props.Clear();
                        props = null;
                    }
                }
            }

            //Device Facts
            var allDevicesFacts = testItem.DeviceFacts;
            // Two device keys are expected: agent 2302 and messaging port 1312.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDevicesFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
            // Port 1312 must have two device facts, but only agent 2302 is checked field by field
            // below.
            Assert.AreEqual(allDevicesFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");
            foreach (var d in allDevicesFacts)
            {
                if (d.Key == "2302")
                {
                    // Only the first value is read, and the count assertion above guarantees there
                    // is exactly one.
                    var dFact = d.Value.Values.ElementAt(0);
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    callBible = new System.Dynamic.ExpandoObject();
                    callBible.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    callBible.InteractionKey = dFact.InteractionKey;
                    callBible.QueueInteractionKey = dFact.QueueInteractionKey;
                    callBible.OtherPartyDN = "6135555054";
                    callBible.GlobalCallID = "3B45F580D65B001B7105";
                    callBible.NodeID = "2";
                    callBible.DeviceID = "2302";
                    // ACDRingingTime 8 runs from 144439 (the TimeKey) to the 144447 answer.
                    // ACDDuration 69 runs from 144447 to the 144556 hangup, which is 1 minute 9
                    // seconds.
                    callBible.ACDRingingTime = 8;
                    callBible.ACDCount = 1;
                    callBible.ACDDuration = 69;
                    callBible.WorkTimerCount = 1;
                    callBible.WorkTimerDuration = 30;
                    callBible.HangupTimeStamp = "20200225 144556";
                    callBible.CompleteTimeStamp = "20200225 144556";
                    callBible.DateKey = 20200225;
                    callBible.TimeKey = 144439;
                    this.AssertMock(props, callBible, string.Format("{0} DeviceFact Legs", assertText));
                    this.AssertFacts(props, callBible, string.Format("{0} DeviceFact Legs", assertText));
                    // These per-leg expectations are not stored in mCallBible; only the merged
                    // device fact below is recorded.
                    props.Clear();
                    props = null;
                }
            }

            //Classification Facts
            var allClassificationFacts = testItem.ClassificationFacts;
            // Two classification facts are expected, one for each account code entered during the
            // call.
            Assert.AreEqual(allClassificationFacts.Count, 2, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", assertText, allClassificationFacts.Count));
            // The test depends on collection order. Element 0 must be code 11, entered at 144520,
            // and element 1 must be code 12, entered at 144543.
            var clsFacts = allClassificationFacts.ElementAt(0);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            props = clsFacts.ToDictionary();
            Assert.IsTrue(props.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", assertText, props.Count));
            callBible = new System.Dynamic.ExpandoObject();
            callBible.InteractionKey = clsFacts.InteractionKey;
            callBible.ClassificationID = clsFacts.ClassificationID;
            callBible.AccountCode = "11";
            callBible.DeviceID = "2302";
            callBible.DeviceNodeID = "2";
            callBible.QueueID = "3301";
            callBible.QueueNodeID = "1";
            callBible.CodeEnteredTimeStamp = "20200225 144520";
            callBible.DateKey = 20200225;
            // TimeKey 144519 is one second before CodeEnteredTimeStamp 144520, and the second code
            // pairs 144542 with 144543. Both values are pinned exactly as given.
            callBible.TimeKey = 144519;
            callBible.GlobalCallID = "3B45F580D65B001B7105";
            this.AssertMock(props, callBible, string.Format("{0} ClassificationFact", assertText));
            this.AssertFacts(props, callBible, string.Format("{0} ClassificationFact", assertText));
            // The separate keys ClassificationFacts1 and ClassificationFacts2 keep the two
            // expectations apart in mCallBible.Facts.
            this.mCallBible.Facts.Add("ClassificationFacts1", callBible);

            props.Clear();
            props = null;

            // The second fact must share the device, queue and global call ID of the first and
            // differ only in code and times.
            clsFacts = allClassificationFacts.ElementAt(1);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            props = clsFacts.ToDictionary();
            Assert.IsTrue(props.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", assertText, props.Count));
            callBible = new System.Dynamic.ExpandoObject();
            callBible.InteractionKey = clsFacts.InteractionKey;
            callBible.ClassificationID = clsFacts.ClassificationID;
            callBible.AccountCode = "12";
            callBible.DeviceID = "2302";
            callBible.DeviceNodeID = "2";
            callBible.QueueID = "3301";
            callBible.QueueNodeID = "1";
            callBible.CodeEnteredTimeStamp = "20200225 144543";
            callBible.DateKey = 20200225;
            callBible.TimeKey = 144542;
            callBible.GlobalCallID = "3B45F580D65B001B7105";
            this.AssertMock(props, callBible, string.Format("{0} ClassificationFact", assertText));
            this.AssertFacts(props, callBible, string.Format("{0} ClassificationFact", assertText));
            this.mCallBible.Facts.Add("ClassificationFacts2", callBible);

            props.Clear();
            props = null;

            //Merged Device Facts
            var mergedDeviceFacts = testItem.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            // The cast to Predicate<DeviceFacts> selects the list's Find method. This assertion
            // only proves that a 2302 entry exists; the loop below checks its fields.
            Assert.IsNotNull(mergedDeviceFacts.Find((System.Predicate<jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>)((item) => { return (item.DeviceID == "2302"); })));

            // Merged facts that are not for device 2302 pass through without field checks.
            foreach (var md in mergedDeviceFacts)
            {
                if (md.DeviceID == "2302")
                {
                    props = md.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, props.Count));
                    Assert.IsTrue(md.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(md.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(md.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    // The expected values match the per-leg 2302 fact except OtherPartyDN and
                    // GlobalCallID, which are left out of this expected object.
                    callBible = new System.Dynamic.ExpandoObject();
                    callBible.DeviceInteractionKey = md.DeviceInteractionKey;
                    callBible.InteractionKey = md.InteractionKey;
                    callBible.QueueInteractionKey = md.QueueInteractionKey;
                    callBible.NodeID = "2";
                    callBible.DeviceID = "2302";
                    callBible.ACDRingingTime = 8;
                    callBible.ACDCount = 1;
                    callBible.ACDDuration = 69;
                    callBible.WorkTimerCount = 1;
                    callBible.WorkTimerDuration = 30;
                    callBible.HangupTimeStamp = "20200225 144556";
                    callBible.CompleteTimeStamp = "20200225 144556";
                    callBible.DateKey = 20200225;
                    callBible.TimeKey = 144439;

                    this.AssertMock(props, callBible, string.Format("{0} Merged DeviceFact", assertText));
                    this.AssertFacts(props, callBible, string.Format("{0} Merged DeviceFact", assertText));

                    // Only the merged 2302 fact is recorded, under DeviceFacts1.
                    this.mCallBible.Facts.Add("DeviceFacts1", callBible);
                    props.Clear();
                    props = null;
                }
            }
        }
    }
}
