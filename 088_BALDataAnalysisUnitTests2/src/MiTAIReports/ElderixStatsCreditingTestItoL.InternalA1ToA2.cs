/*
 * Checks how a recorded internal call from agent 2301 to agent 2303 is credited. The test
 * registers both agents and a queue, reloads the stats manager's cache, then fetches the computed
 * call stats under the test method's name. It compares the interaction fact, customer fact, queue
 * facts, per-device leg facts and merged device facts with hand-built expectations. Each
 * comparison runs through both AssertMock and AssertFacts, and each expectation is then stored in
 * mCallBible.Facts under a fixed key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        #region  Internal Call Scenarios - Accepted  

        /// <summary>
        /// Agents and the queue must be added before statsMgr.Load so that the reloaded cache
        /// contains them.
        /// </summary>
        [Test]
        public void InternalA1ToA2()
        {
            /*
             * Create an internal-to-internal call between two A1 agents.
             */
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // Both extensions reappear below as ANI and DNIS and as the device keys of the two
            // legs.
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            // The queue is registered, yet the call never reaches it, so the queue-fact count
            // asserted later is zero.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P601", "6601");

            // Load the new cache of agent/queue facts.
            this.statsMgr.Load();

            // The method name is both the GetStats argument and part of every message, so renaming
            // the test changes which stats are requested.
            string currentMethod = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats te = GetStats(currentMethod, null);
            // Every later step dereferences te, so this stops the test cleanly when no stats are
            // returned.
            Assert.IsNotNull(te);

            // Get proper names.
            string testname = string.Format("CallScenarioCrediting.{0}", currentMethod);
            // Only the properties set on this ExpandoObject are compared, so the separate
            // property-count asserts are what catch fields being added or removed.
            dynamic expected = new ExpandoObject();
            Dictionary<string, string> fm;

            // Call Facts and Rolling Intervals WILL all include the CompletedTimeStamp = ConnectedTimeStamp because the Hangup WAS recieved since originating leg is not ongoing. 
            var interactionFact = te.InteractionFacts;
            // The interaction fact is flattened with ToDictionary(true), unlike the other facts,
            // and must yield exactly six entries.
            fm = interactionFact.ToDictionary(true);
            Assert.IsTrue(fm.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testname, fm.Count));
            // The interaction ID is copied from the actual fact rather than fixed, so it is never
            // really tested beyond being present.
            expected.InteractionID = interactionFact.InteractionID;
            expected.StartTime = "20200223 171942";
            // The 40 seconds between start and end split into 7 seconds before answer and 33
            // seconds after it, which are the dial, ringing and duration values expected further
            // down.
            expected.EndTime = "20200223 172022";
            expected.DNIS = "2303";
            expected.ANI = "2301";
            expected.CallerID = "Sample 01 01";
            AssertMock(fm, expected, string.Format("{0} InteractionFact", testname));

            // Second Time using Generic.
            AssertFacts(fm, expected, string.Format("{0} InteractionFact", testname));
            // The expectation object itself is stored, so later reassignments of expected create
            // new objects rather than mutating this one.
            mCallBible.Facts.Add("InteractionFacts", expected);


            var cFact = te.CustomerFacts;
            fm = cFact.ToDictionary();
            Assert.IsTrue(fm.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testname, fm.Count));
            expected = new ExpandoObject();
            // The key is generated at run time, so it is copied from the actual fact.
            expected.InteractionKey = cFact.InteractionKey; 
            expected.OtherPartyDN = "2303";
            expected.GlobalCallID = "E65DAB6BB90206B4DF93";
            expected.CallerNumber = "2301";
            expected.IsInternal = true;
            expected.OfferedTimeStamp = "20200223 171942";
            // The answer comes 7 seconds after the offer (171942 to 171949), which gives the
            // 7-second dial and ringing times.
            expected.AnsweredTimeStamp = "20200223 171949";
            expected.CompletedTimeStamp = "20200223 172022";
            // DateKey and TimeKey are integer forms of the offered time stamp's date part and its
            // hhmmss part, so TimeKey is 171942.
            expected.DateKey = 20200223;
            expected.TimeKey = 171942;
            AssertMock(fm, expected, string.Format("{0} CustomerFact", testname));
            AssertFacts(fm, expected, string.Format("{0} CustomerFact", testname));
            mCallBible.Facts.Add("CustomerFacts", expected);

            // An agent-to-agent call creates no queue facts.
            Assert.AreEqual(te.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var mApple = te.DeviceFacts;
            // DeviceFacts maps each device ID to an inner dictionary of leg facts, and here each
            // inner dictionary must hold exactly one entry.
            Assert.AreEqual(mApple.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(mApple.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(mApple["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            Assert.IsTrue(mApple.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(mApple["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            // Now get the 2301 Out-Bound Leg Facts and assert...            
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> item in mApple)
            {
                if (item.Key == "2301")
                {
                    // ElementAt(0) takes the only leg, which relies on the single-entry counts
                    // asserted above.
                    DeviceFacts dFact = item.Value.ElementAt(0).Value;
                    fm = dFact.ToDictionary();
                    // A device fact flattens to 67 properties, and a change in that count fails
                    // the test before any values are compared.
                    Assert.IsTrue(fm.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, fm.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only the originating leg must have an empty queue key, while the 2303 leg
                    // just copies whatever key it has.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = Guid.Empty;
                    expected.OtherPartyDN = "2303";
                    expected.GlobalCallID = "E65DAB6BB90206B4DF93";
                    expected.NodeID = "2";
                    expected.DeviceID = "2301";
                    expected.OutCount = 1;
                    // Outbound dial time is answer minus offer (7 s) and duration is completion
                    // minus answer (172022 − 171949 = 33 s).
                    expected.OutDialtime = 7;
                    expected.OutDuration = 33;
                    expected.CompleteTimeStamp = "20200223 172022";
                    expected.DateKey = 20200223;
                    expected.TimeKey = 171942;
                }
                else if (item.Key == "2303")
                {
                    // To-Device...
                    DeviceFacts dFact = item.Value.ElementAt(0).Value;
                    fm = dFact.ToDictionary();
                    Assert.IsTrue(fm.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, fm.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.OtherPartyDN = "2301";
                    expected.GlobalCallID = "E65DAB6BB90206B4DF93";
                    expected.NodeID = "2";
                    expected.DeviceID = "2303";
                    // The receiving leg reports the same 7 and 33 seconds through the NonACD
                    // counters instead of the outbound ones.
                    expected.NonACDCount = 1;
                    expected.NonACDDuration = 33;
                    expected.NonACDRingingTime = 7;
                    expected.CompleteTimeStamp = "20200223 172022";
                    // Only the receiving leg is expected to carry a hangup time stamp, equal to
                    // its completion time.
                    expected.HangupTimeStamp = "20200223 172022";
                    expected.DateKey = 20200223;
                    expected.TimeKey = 171942;
                }              

                // fm and expected were set by whichever branch matched this key.
                AssertMock(fm, expected, string.Format("{0} DeviceFact Legs {1}", testname, item.Key));
                AssertFacts(fm, expected, string.Format("{0} DeviceFact Legs {1}", testname, item.Key));
                // fm is reset after each leg, so every iteration must reassign it in one of the
                // branches above.
                fm.Clear();
                fm = null;
            }


            // Should be two merged device facts.
            List<DeviceFacts> mergedDFacts = te.MergedDeviceFacts;
            // Merged facts come as a flat list with one entry per device.
            Assert.AreEqual(mergedDFacts.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no element matches, so this confirms the originating device
            // survived merging.
            Assert.IsNotNull(mergedDFacts.Find(item => item.DeviceID == "2301"));

            // x numbers the stored expectations DeviceFacts1, DeviceFacts2 in list order, not by
            // device ID.
            int x = 1;
            foreach (DeviceFacts dFact in mergedDFacts)
            {
                if (dFact.DeviceID == "2301")
                {
                    fm = dFact.ToDictionary();
                    Assert.IsTrue(fm.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, fm.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged expectations match the leg expectations but leave out
                    // OtherPartyDN and GlobalCallID, so those fields go unchecked here.
                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = Guid.Empty;
                    expected.NodeID = "2";
                    expected.DeviceID = "2301";
                    expected.OutCount = 1;
                    expected.OutDialtime = 7;
                    expected.OutDuration = 33;
                    expected.CompleteTimeStamp = "20200223 172022";
                    expected.DateKey = 20200223;
                    expected.TimeKey = 171942;
                }
                else if (dFact.DeviceID == "2303")
                {
                    // The 2303 merged fact must give the same 67-property shape and the same
                    // NonACD values as its single leg.
                    fm = dFact.ToDictionary();
                    Assert.IsTrue(fm.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, fm.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.NodeID = "2";
                    expected.DeviceID = "2303";
                    expected.NonACDCount = 1;
                    expected.NonACDDuration = 33;
                    expected.NonACDRingingTime = 7;
                    expected.CompleteTimeStamp = "20200223 172022";
                    expected.HangupTimeStamp = "20200223 172022";
                    expected.DateKey = 20200223;
                    expected.TimeKey = 171942;
                }

                AssertMock(fm, expected, string.Format("{0} Merged DeviceFact {1}", testname, dFact.DeviceID));
                AssertFacts(fm, expected, string.Format("{0} Merged DeviceFact {1}", testname, dFact.DeviceID));
                // Reordering the merged list changes which device's expectation is stored under
                // each numbered key.
                mCallBible.Facts.Add(string.Format("DeviceFacts{0}", x), expected);
                x++;
                // fm is cleared and nulled after use here as well, so each element must set it
                // again in one of the branches.
                fm.Clear();
                fm = null;
            }
        }


        #endregion

    }
}
