/*
 * Builds one extension, one agent and one queue on the site, loads the stats manager, then fetches
 * the stats computed for this test by its method name and checks each fact table in turn:
 * interaction, customer, queue, per-leg device and merged device facts. Each stage turns a fact
 * into a dictionary and checks its field count, so any schema change is caught. It then builds an
 * ExpandoObject of expected values and passes both to AssertMock and AssertFacts. Expected objects
 * for every table except the device legs are added to mCallBible.Facts under the table's name. The
 * variables d and o are reused from stage to stage.
 */
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    // Real Plot Test For CallCrediting of Stats

    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        //  ACD - Call Queued To Queue
        //           - 1. ACD
        //               A. ACD - Queued to single NoIVR SPLIT/Skill and answer
        //                       - Assert Stats
        //               B. ACD - Queued to single Stage1 IVR SPLIT/Skill and answer 

        [Test]
        public void ACDCallToQueue1A1NoIVR()
        {
            // Each stage replaces o with a fresh ExpandoObject, so properties expected for one
            // table never carry into the next; dynamic lets expected fields be added by name.
            dynamic o = new ExpandoObject();

            // Arrange - agent
        
            yf.AddExtn(Global.YoursiteDS, "2", "2501", ExtensionTypes.None);
            // The agent uses ID 2501, the same number as the extension above, and the same "2"
            // argument; the device facts later expect DeviceID "2501" and NodeID "2".
            yf.AddAgent(Global.YoursiteDS, 2501, true, true, "2");

            // Queue 5501 goes on media server "1"; the queue fact later expects NodeID "1" and
            // QueueID "5501", and the interaction fact expects DNIS "5501".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P201", "5501");

            // Load runs after the setup calls so the stats manager sees the extension, agent and
            // queue added above.
            statsMgr.Load();
           
            Dictionary<string, string> d;
            // The test's own method name selects the stats returned by GetStats, so renaming this
            // method changes which stats are fetched.
            string testName = System.Reflection.MethodInfo.GetCurrentMethod().Name;

            var stats = GetStats(testName);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string testID = string.Format("CallScenarioCrediting.{0}", testName);
            // 2. Check a call to Queue, answer, call end - then Call Fact data
            var iFact = stats.InteractionFacts;
            // This is the only ToDictionary call here that passes an argument; the other fact
            // types use the parameterless form.
            d = iFact.ToDictionary(true);
           
            // The expected count of 6 matches the six expected properties set on o below.
            Assert.IsTrue(d.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testID, d.Count));
           
            o = new ExpandoObject();
            o.InteractionID = iFact.InteractionID;
            o.ANI = "6135550100";
            o.DNIS = "5501";
            // Times are "yyyyMMdd HHmmss" strings; this call runs from 105648 to 105656, eight
            // seconds.
            o.StartTime = "20200210 105648";
            o.EndTime = "20200210 105656";
            o.CallerID = "H.AAF7500";

            // Every stage checks the same dictionary and expected object with both AssertMock and
            // AssertFacts, under the same label.
            AssertMock(d, o, string.Format("{0} InteractionFact", testID));
            AssertFacts(d, o, string.Format("{0} InteractionFact", testID));

            // Add the ANI and DNIS to the record
            mCallBible.Facts.Add("InteractionFacts", o);

            // The interaction stage's references are dropped before d is reused for the customer
            // fact.
            iFact = null;
            d.Clear();
            d = null;

            var cFact = stats.CustomerFacts;
            d = cFact.ToDictionary();

            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen fields exist, but only nine expected values are set on o below.
            Assert.IsTrue(d.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testID  ,d.Count));

            o = new ExpandoObject();
            o.InteractionKey = cFact.InteractionKey;
            o.CallerNumber = "6135550100";
            o.OtherPartyDN = "2501";
            o.IsInternal = false;
            o.GlobalCallID = "3B45F580D65B05570FF1";
            // Offered at 105649, one second after the interaction start; answered at 105652, so
            // the queue's TimeToAnswer is 105652 - 105649 = 3.
            o.OfferedTimeStamp = "20200210 105649";

            o.AnsweredTimeStamp = "20200210 105652";

            o.CompletedTimeStamp = "20200210 105656";

            // DateKey 20200210 and TimeKey 105649 are the date and time parts of OfferedTimeStamp,
            // written as integers.
            o.DateKey = 20200210;

            o.TimeKey = 105649;
            
            AssertMock(d, o, string.Format("{0} CustomerFact", testID));
            AssertFacts(d, o, string.Format("{0} CustomerFact", testID));

            mCallBible.Facts.Add("CustomerFacts", o);
            cFact = null;

            d.Clear();
            d = null;

            // 3. Check a call to Queue, answer, call end - then Queue Fact data
            var dict2 = stats.QueueFacts;
            // Exactly one queue, keyed "5501", with one entry, so the nested loops below run their
            // body once.
            Assert.AreEqual(dict2.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(dict2.ContainsKey("5501"), "AllQueueFacts.ContainsKey(5501)");

            Assert.AreEqual(dict2["5501"].Values.Count, 1, "AllQueueFacts[5501].Values.Count");

            // The outer loop walks queue IDs; the inner loop walks each queue's entries, whose
            // values are the queue facts.
            foreach (var dq1 in dict2)
            {
                foreach (var dq2 in dq1.Value)
                {
                    var qFact = dq2.Value;
                    d = qFact.ToDictionary();

                    Assert.IsTrue(d.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", testID, d.Count));

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    o = new ExpandoObject();
                    o.QueueInteractionKey = qFact.QueueInteractionKey;
                    o.InteractionKey = qFact.InteractionKey;
                    o.NodeID = "1";
                    o.QueueID = "5501";
                    // 3 seconds, from offered 105649 to answered 105652.
                    o.TimeToAnswer = 3;

                    o.AnswerCount = 1;

                    // The answering agent group must equal AgentGroup1, the first group the call
                    // was offered to.
                    o.AnsweringAgentGroup = "151";
                    o.AgentGroup1 = "151";
                    o.OfferedToAgentGroup1TimeStamp = "20200210 105649";

                    o.DateKey = 20200210;

                    // The queue's TimeKey matches the customer fact's offered time rather than the
                    // interaction start.
                    o.TimeKey = 105649;

                    AssertMock(d, o, string.Format("{0} QueueFact", testID));
                    AssertFacts(d, o, string.Format("{0} QueueFact", testID));

                    mCallBible.Facts.Add("QueueFacts", o);
                    d.Clear();
                    d = null;

                }
            }
            // 4. Check a call to Queue, answer, call end - then Device Fact Leg data
            var dict3 = stats.DeviceFacts;
            // One device, "2501", with a single leg, so the loops below run once.
            Assert.AreEqual(dict3.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(dict3.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");

            Assert.AreEqual(dict3["2501"].Values.Count, 1, "AllDevicesFacts[2501].Values.Count");

            foreach (var pair in dict3)
            {
                foreach (var item in pair.Value)
                {
                    var dFact = item.Value;
                    d = dFact.ToDictionary();
                  
                    Assert.IsTrue(d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testID, d.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    o = new ExpandoObject();
                    o.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    o.InteractionKey = dFact.InteractionKey;
                    o.QueueInteractionKey = dFact.QueueInteractionKey;

                    // From the device's side the other party is the caller; the customer fact has
                    // the reverse, with OtherPartyDN "2501".
                    o.OtherPartyDN = "6135550100";

                    o.GlobalCallID = "3B45F580D65B05570FF1";
                    o.NodeID = "2";
                    o.DeviceID = "2501";
                    o.ACDRingingTime = 4;

                    o.ACDCount = 1;
           
                    // ACDDuration 4 matches answered 105652 to hangup 105656.
                    o.ACDDuration = 4;

                    o.WorkTimerCount = 1;
                 
                    o.WorkTimerDuration = 4;

                    o.HangupTimeStamp = "20200210 105656";

                    o.CompleteTimeStamp = "20200210 105656";

                    o.DateKey = 20200210;

                    // Device legs use TimeKey 105648, the interaction start, not the offered time
                    // 105649 used by the customer and queue facts.
                    o.TimeKey = 105648;

                    // Leg expectations are checked but not added to mCallBible; only the merged
                    // device fact below is recorded.
                    AssertMock(d, o, string.Format("{0} DeviceFact Legs", testID));
                    AssertFacts(d, o, string.Format("{0} DeviceFact Legs", testID));

                    d.Clear();
                    d = null;
                }
            }

            // 4. Check Merged Device Fact Legs for Calls to extn2501
            var dict4 = stats.MergedDeviceFacts;
            // Merged device facts form a list rather than a keyed dictionary, so the device is
            // located with Find.
            Assert.AreEqual(dict4.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(dict4.Find((jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts item) => { return item.DeviceID == "2501"; }));
       
            foreach (var dFact in dict4)
            {
                // Only the "2501" fact is checked; any other merged entry would be skipped
                // silently, though the count check above allows just one.
                if (dFact.DeviceID == "2501")
                {
                    d = dFact.ToDictionary();

                    Assert.IsTrue(d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testID, d.Count));
                   
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The expected values repeat the leg's, except that OtherPartyDN and
                    // GlobalCallID are not set here.
                    o = new ExpandoObject();
                    o.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    o.InteractionKey = dFact.InteractionKey;
                    o.QueueInteractionKey = dFact.QueueInteractionKey;

                    o.NodeID = "2";
                    o.DeviceID = "2501";

                    o.ACDRingingTime = 4;

                    o.ACDCount = 1;

                    o.ACDDuration = 4;

                    o.WorkTimerCount = 1;

                    o.WorkTimerDuration = 4;

                    o.HangupTimeStamp = "20200210 105656";

                    o.CompleteTimeStamp = "20200210 105656";

                    o.DateKey = 20200210;

                    o.TimeKey = 105648;

                    AssertMock(d, o, string.Format("{0} Merged DeviceFact", testID));
                    AssertFacts(d, o, string.Format("{0} Merged DeviceFact", testID));

                    // The merged expectation is recorded under "DeviceFacts", completing the set
                    // of tables added to mCallBible.
                    mCallBible.Facts.Add("DeviceFacts", o);
                    d.Clear();
                    d = null;
                }
            }
        }

    }
}
