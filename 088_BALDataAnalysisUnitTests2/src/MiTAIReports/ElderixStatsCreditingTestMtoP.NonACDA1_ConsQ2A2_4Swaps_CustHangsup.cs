/*
 * Runs one NUnit scenario against the call statistics built for this test and checks each fact
 * group in turn: interaction, customer, queue, raw per-device legs, then merged per-device facts.
 * For each group it asserts the field count and the non-empty keys, builds an expected
 * ExpandoObject, and passes both to AssertMock and AssertFacts. The local dictionary f and the
 * expected object d are reused for every group, so each block fills them fresh and then clears
 * them. Expected sets for interaction, customer, queue and merged device facts are stored in
 * mCallBible.Facts under fixed names.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Scenario: a direct call to agent 2601 with hold swaps, then a supervised transfer from
        /// 2601 into queue 6602 that agent 2602 answers, and the customer hangs up. Expected values
        /// below are cross-consistent, so changing one timestamp usually means changing durations
        /// in several groups.
        /// </summary>
        [Test]
        public void NonACDA1_ConsQ2A2_4Swaps_CustHangsup()
        {
            // dynamic lets each expected set name only the fields it sets. d is replaced by a new
            // ExpandoObject before every group, so no field from one group reaches the next.
            dynamic d = new ExpandoObject();

            /// This unit test examines
            /// 1) Call Staffed by a,a - elderix staffed call
            /// 2) Call Swap (from a to b and then back)
            /// 3) Agent b flips the hold button,  but the call is staffed (isCallEstablished == TRUE)
            /// 4) comsult transfer from a, into queue 2
            /// 5) somebody picks up and the transfer is complete
            /// 6) customer hangs up
            /// 
            // Setup data to be returned to the agent
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            // The agent numbers 2601 and 2602 passed here are the device keys that the DeviceFacts
            // and MergedDeviceFacts blocks later require.
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            // The queue number 6602 given here is the only key allowed in QueueFacts and is the
            // TransferOutToQueue value expected on agent 2601's second leg.
            yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "P602", "6602");

            // Make sure the data we're creating for this unit test does not maintain phantom associations
            ((DeviceMgr)statsMgr).Load();

            // Holds the label prefix for assert messages; it is set from the test name before the
            // first group is checked.
            string elderixInteractionDescriptor;

            // Reused for every fact's ToDictionary result and set to null between groups, so a
            // block that forgets to reload it fails at once instead of checking stale entries.
            Dictionary<string, string> f;

            // The method name is both the argument to GetStats and the label prefix, so renaming
            // the test changes what GetStats is asked for.
            string unitTestName = MethodInfo.GetCurrentMethod().Name;

            // Test stats construction
            MitaiCallStats calls = this.GetStats(unitTestName, null);
            // Both checks must pass before any group is read, because every later block casts
            // stats to BaseStats and reads its collections.
            Assert.IsNotNull(calls, "Stats is NULL");
            Assert.IsNotNull(((BaseStats)calls).DeviceMgr, "DeviceMgr is NULL");

            ///
            /// 1) InteractionFact
            /// 
            elderixInteractionDescriptor = unitTestName;

            // Alias of calls; all later reads go through stats.
            MitaiCallStats stats = calls;

            // The inner brace block below only groups the statements for this fact;
            // interactionfact stays in scope after it.
            InteractionFacts interactionfact = ((BaseStats)stats).InteractionFacts;
            {
                // Only the interaction fact is converted with the true argument; every other group
                // calls ToDictionary with none.
                f = interactionfact.ToDictionary(true);
                // The count 6 equals the six properties set on d below, so every interaction field
                // has an expected value here; later groups expect more fields than they list.
                Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));

    #region Set values used in building the unit test data (no comparison);
                d = new ExpandoObject();
                // Copied from the fact itself, so this field agrees by construction and only the
                // shape of the rest is really pinned.
                d.InteractionID = interactionfact.InteractionID;
                d.ANI = "5555550123";
                d.DNIS = "2601";
                // Timestamps use the form yyyyMMdd HHmmss. Start 135529 to end 135800 spans 151
                // seconds, and the end matches the completion of 2601's transfer leg and of 2602.
                d.StartTime = "20200511 135529";
                d.EndTime = "20200511 135800";
                d.CallerID = "ELDERIX";
    #endregion

                // Both checks receive the same dictionary, expected object and label.
                AssertMock(f, d, string.Format("{0} InteractionFacts", elderixInteractionDescriptor));
                AssertFacts(f, d, string.Format("{0} InteractionFacts", elderixInteractionDescriptor));

                // Stored under a fixed name; the queue, and the merged device sets added later,
                // use their own keys.
                mCallBible.Facts.Add("InteractionFacts", d);
            }

            interactionfact = null; // 		* NEVER FORGET THIS LINE ! *
            f.Clear();
            f = null;

            /// 
            /// 2) CustomerFacts (Listener should have created one CustomerFact record in this scenario)
            /// 
            CustomerFacts customerFact = ((BaseStats)stats).CustomerFacts;
            {
                // Unlike the interaction fact, ToDictionary is called here without an argument.
                f = customerFact.ToDictionary();


                #region ****************** PRE-COMPARISON(int == val) ****************** 
                // InteractionKey is copied into d below, so this separate non-empty check is what
                // actually tests the key.
                Assert.IsTrue(customerFact.InteractionKey != System.Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                // 13 fields are expected while d below sets only 12 properties.
                Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));
                #endregion

    #region Set values used in building the unit test data (no comparison);
                d = new ExpandoObject();
                d.InteractionKey = customerFact.InteractionKey;
                d.CallerNumber = "5555550123";
                d.OtherPartyDN = "2601";
                // Same call ID as agent 2601's second leg and agent 2602's leg; 2601's first leg
                // has a different one.
                d.GlobalCallID = "E65DAB6BB9020117E001";
                // Three holds totalling 62 seconds, the same as CustomerHold and NonACDHold on
                // 2601's first leg.
                d.HoldCount = 3;
                d.HoldDuration = 62;
                d.OfferedTimeStamp = "20200511 135529";
                // Offered 135529 to answered 135534 gives 5 seconds, the NonACDRingingTime
                // expected on 2601.
                d.AnsweredTimeStamp = "20200511 135534";
                // Answered 135534 to completed 135745 gives 131 seconds, the NonACDDuration
                // expected on 2601's first leg.
                d.CompletedTimeStamp = "20200511 135745";
                d.HangUpTimeStamp = "20200511 135745";
                // DateKey and TimeKey are the two halves of OfferedTimeStamp as integers:
                // "20200511 135529" becomes 20200511 and 135529.
                d.DateKey = 20200511;
                d.TimeKey = 135529;
    #endregion

                AssertMock(f, d, string.Format("{0} CustomerFacts", elderixInteractionDescriptor));
                AssertFacts(f, d, string.Format("{0} CustomerFacts", elderixInteractionDescriptor));

                mCallBible.Facts.Add("CustomerFacts", d);
            }

            customerFact = null; // NEVER FORGET THIS LINE!
            f.Clear();
            f = null;

            /// 
            /// 3) QueueFacts
            /// 
            Dictionary<string, Dictionary<string, QueueFacts>> queues = ((BaseStats)stats).QueueFacts;
            // Exactly one queue key, 6602, with one entry, so both loops below run once and store
            // only "QueueFacts1".
            Assert.AreEqual(queues.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(queues.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, queues["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");
            // Suffix for the stored names, incremented after each use, so a second queue fact
            // would be stored as QueueFacts2.
            int v = 1;
            foreach (var deviceQueues in queues) // for each set of queues
            {
                foreach (var queue in deviceQueues.Value) // iterate trough each queue
                {
                    QueueFacts queueFacts = queue.Value;
                    f = queueFacts.ToDictionary();

                    #region ************** PRE-COMPARISON(int == val) ************** 
                    // 36 fields are expected, far more than the 14 set on d below.
                    Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 36, string.Format("{0} QueueFacts field count has changed to [{1}]", elderixInteractionDescriptor, f.Count));
                    Assert.IsTrue(queueFacts.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(queueFacts.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    #endregion

    #region Set values used in building the unit test data (no comparison);
                    d = new ExpandoObject();
                    d.QueueInteractionKey = queueFacts.QueueInteractionKey;
                    d.InteractionKey = queueFacts.InteractionKey;
                    d.NodeID = 1;
                    // QueueID is an int here while the dictionary key checked above is the string
                    // "6602".
                    d.QueueID = 6602;
                    d.AnswerCount = 1;
                    // Offered to the agent group at 135614 plus 15 seconds gives 135629, which is
                    // also 2602's TimeKey 135624 plus its ACDRingingTime 5.
                    d.TimeToAnswer = 15;
                    d.AnsweringAgentGroup = "162";
                    d.AgentGroup1 = "162";
                    d.OfferedToAgentGroup1TimeStamp = "20200511 135614";
                    d.TransferInCount = 1;
                    // Mirrors 2601's TransferOutToQueue 6602; the transfer is flagged supervised
                    // because 2601 consulted before completing.
                    d.TransferInFromDevice = "2601";
                    d.TransferInIsSupervisedTransfer = 1;
                    d.DateKey = 20200511;
                    d.TimeKey = 135614;
    #endregion

                    AssertMock(f, d, string.Format("{0} QueueFact", elderixInteractionDescriptor));
                    AssertFacts(f, d, string.Format("{0} QueueFact", elderixInteractionDescriptor));

                    // Post-increment: the first queue fact is stored as QueueFacts1 and v becomes
                    // 2.
                    mCallBible.Facts.Add(string.Format("QueueFacts{0}", v++), d);

                    f.Clear();
                    f = null;
                }
            }


            /// 
            /// 4) DeviceFacts
            /// 
            Dictionary<string, Dictionary<string, DeviceFacts>> devices = ((BaseStats) stats).DeviceFacts;
            // Three raw legs in all: two for 2601 (direct call, then consult transfer) and one for
            // 2602.
            Assert.AreEqual(devices.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(devices.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(devices["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(devices.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(devices["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            foreach (var deviceGroups in devices)
            {
                // Keys are checked with two separate ifs rather than else-if; the count asserts
                // above leave no other key.
                if (deviceGroups.Key == "2601")
                {
                    // Legs are picked by position in the inner dictionary's values, so leg 0 is
                    // expected to be the direct call whose QueueInteractionKey is empty.
                    DeviceFacts deviceFacts = deviceGroups.Value.Values.ElementAt(0);
                    f = deviceFacts.ToDictionary();

                    #region ********** PRE-COMPARISON(int == val) **********
                    Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));
                    Assert.IsTrue(deviceFacts.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg reached 2601 directly (DNIS 2601), not through a queue, so it
                    // must carry no queue key.
                    Assert.IsTrue(deviceFacts.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    #endregion

    #region Set values used in building the unit test data (no comparison);
                    d = new ExpandoObject();
                    d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                    d.InteractionKey = deviceFacts.InteractionKey;
                    d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                    d.OtherPartyDN = "5555550123";
                    d.GlobalCallID = "3B45F580D65B0124D14B";
                    d.NodeID = "2";
                    d.DeviceID = "2601";
                    // 5 seconds ringing and 131 seconds talking match the customer fact: 135529 to
                    // 135534 and 135534 to 135745.
                    d.NonACDRingingTime = 5;
                    d.NonACDCount = 1;
                    d.NonACDDuration = 131;
                    d.CustomerHoldCount = 3;
                    d.CustomerHoldDuration = 62;
                    d.NonACDHoldCount = 3;
                    d.NonACDHoldDuration = 62;
                    // This leg completes at 135745, the customer fact's completion, while the
                    // transfer leg runs on to 135800.
                    d.CompleteTimeStamp = "20200511 135745";
                    d.DateKey = 20200511;
                    d.TimeKey = 135529;
    #endregion

                    AssertMock(f, d, string.Format("{0} DeviceFacts {1} Leg {2}", elderixInteractionDescriptor, deviceGroups.Key, 0));
                    AssertFacts(f, d, string.Format("{0} DeviceFacts {1} Leg {2}", elderixInteractionDescriptor, deviceGroups.Key, 0));

                    f.Clear();
                    f = null;

                    // Second leg of 2601: the consult call to 2602 through queue 6602, so its
                    // queue key must be set.
                    deviceFacts = deviceGroups.Value.Values.ElementAt(1);
                    f = deviceFacts.ToDictionary();

                    #region ************** PRE-COMPARISON(int == val) **************
                    Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));
                    Assert.IsTrue(deviceFacts.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.QueueInteractionKey != System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    #endregion

    #region Set values used in building the unit test data (no comparison);
                    d = new ExpandoObject();
                    d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                    d.InteractionKey = deviceFacts.InteractionKey;
                    d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                    // Other party is agent 2602, not the customer number seen on leg 0.
                    d.OtherPartyDN = "2602";
                    d.GlobalCallID = "E65DAB6BB9020117E001";
                    d.NodeID = "2";
                    d.DeviceID = "2601";
                    d.TransferOutCount = 1;
                    // Leg begins at TimeKey 135614 and the transfer dial time is 4 seconds.
                    d.TransferOutDialTime = 4;
                    d.TransferOutConsultDuration = 58;
                    d.TransferOutConsultHoldDuration = 29;
                    d.TransferOutConsultHoldCount = 2;
                    // Matches the single queue key and the queue fact's TransferInFromDevice 2601.
                    d.TransferOutToQueue = "6602";
                    // Completion and hangup at 135800 equal the interaction EndTime.
                    d.CompleteTimeStamp = "20200511 135800";
                    d.HangupTimeStamp = "20200511 135800";
                    d.DateKey = 20200511;
                    // 135614 is the same instant the queue fact was offered to its agent group.
                    d.TimeKey = 135614;
    #endregion

                    AssertMock(f, d, string.Format("{0} DeviceFacts {1} Leg {2}", elderixInteractionDescriptor, deviceGroups.Key, 1));
                    AssertFacts(f, d, string.Format("{0} DeviceFacts {1} Leg {2}", elderixInteractionDescriptor, deviceGroups.Key, 1));

                    f.Clear();
                    f = null;
                }

                // Only one leg is expected for 2602, so ElementAt(0) below is the sole entry.
                if (deviceGroups.Key == "2602")
                {

                    DeviceFacts deviceFacts = deviceGroups.Value.Values.ElementAt(0);
                    f = deviceFacts.ToDictionary();

                    #region ********** PRE-COMPARISON(int == val) **********
                    Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));
                    Assert.IsTrue(deviceFacts.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.QueueInteractionKey != System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    #endregion

    #region Set values used in building the unit test data (no comparison);
                    d = new ExpandoObject();
                    d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                    d.InteractionKey = deviceFacts.InteractionKey;
                    d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                    d.OtherPartyDN = "2601";
                    d.GlobalCallID = "E65DAB6BB9020117E001";
                    d.NodeID = "2";
                    d.DeviceID = "2602";
                    d.ACDRingingTime = 5;
                    d.ACDCount = 1;
                    // Answered at 135629 (135624 plus 5 seconds ringing) and completed at 135800
                    // gives 91 seconds.
                    d.ACDDuration = 91;
                    d.WorkTimerCount = 1;
                    d.WorkTimerDuration = 21;
                    // Mirrors the transfer out from 2601 and the queue fact's
                    // TransferInFromDevice.
                    d.TransferInCount = 1;
                    d.TransferInFromDevice = "2601";
                    d.TransferInConsultDuration = 76;
                    d.CompleteTimeStamp = "20200511 135800";
                    d.DateKey = 20200511;
                    // Later than 2601's transfer leg start 135614 and than the queue offer at
                    // 135614.
                    d.TimeKey = 135624;
    #endregion

                    AssertMock(f, d, string.Format("{0} DeviceFacts {1} Leg {2}", elderixInteractionDescriptor, deviceGroups.Key, 0));
                    AssertFacts(f, d, string.Format("{0} DeviceFacts {1} Leg {2}", elderixInteractionDescriptor, deviceGroups.Key, 0));

                    f.Clear();
                    f = null;
                }
            }

            /// 
            /// 5) MergedDeviceFacts
            /// 
            List<DeviceFacts> mergedDeviceFacts = ((BaseStats) stats).MergedDeviceFacts;
            // Merging folds 2601's two legs into one, leaving one fact per device instead of three
            // raw legs.
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => (item.DeviceID == "2601")));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => (item.DeviceID == "2602")));

            foreach (DeviceFacts mergedFact in mergedDeviceFacts)
            {
                if (mergedFact.DeviceID == "2601")
                {
                    // The merged 2601 fact expects leg 0's NonACD and hold values together with
                    // leg 1's TransferOut values; OtherPartyDN and GlobalCallID are not listed.
                    f = mergedFact.ToDictionary();

                    #region ********** PRE-COMPARISON(int == val) **********
                    Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));
                    Assert.IsTrue(mergedFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike raw leg 0, the merged fact must carry a queue key, taken on from the
                    // transfer leg.
                    Assert.IsTrue(mergedFact.QueueInteractionKey != System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    #endregion

#region Set values used in building the unit test data (no comparison);
                    d = new ExpandoObject();
                    d.DeviceInteractionKey = mergedFact.DeviceInteractionKey;
                    d.InteractionKey = mergedFact.InteractionKey;
                    d.QueueInteractionKey = mergedFact.QueueInteractionKey;
                    d.NodeID = "2";
                    d.DeviceID = "2601";
                    d.NonACDRingingTime = 5;
                    d.NonACDCount = 1;
                    d.NonACDDuration = 131;
                    d.CustomerHoldCount = 3;
                    d.CustomerHoldDuration = 62;
                    d.NonACDHoldCount = 3;
                    d.NonACDHoldDuration = 62;
                    d.TransferOutCount = 1;
                    d.TransferOutDialTime = 4;
                    d.TransferOutConsultDuration = 58;
                    d.TransferOutConsultHoldDuration = 29;
                    d.TransferOutConsultHoldCount = 2;
                    d.TransferOutToQueue = "6602";
                    // Completion comes from the later transfer leg, 135800, not leg 0's 135745.
                    d.CompleteTimeStamp = "20200511 135800";
                    d.HangupTimeStamp = "20200511 135800";
                    d.DateKey = 20200511;
                    // TimeKey 135529 comes from leg 0, the earliest leg, while completion above
                    // comes from leg 1.
                    d.TimeKey = 135529;
#endregion

                    AssertMock(f, d, string.Format("{0} MergedDeviceFacts {1}", elderixInteractionDescriptor, mergedFact.DeviceID));
                    AssertFacts(f, d, string.Format("{0} MergedDeviceFacts {1}", elderixInteractionDescriptor, mergedFact.DeviceID));

                    // The merged sets, not the raw legs, are stored as DeviceFacts1 and
                    // DeviceFacts2; raw legs are asserted but never stored.
                    mCallBible.Facts.Add("DeviceFacts1", d);

                    f.Clear();
                    f = null;
                }

                if (mergedFact.DeviceID == "2602")
                {
                    // With a single raw leg, the merged 2602 fact expects the same values as that
                    // leg minus OtherPartyDN and GlobalCallID.
                    f = mergedFact.ToDictionary();

                    #region *********** PRE-COMPARISON(int == val) ***********
                    Assert.IsTrue(f.Count == /* Change me if there is a chance this is invalid: */ 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixInteractionDescriptor, f.Count));
                    Assert.IsTrue(mergedFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedFact.QueueInteractionKey != System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    #endregion

#region Set values used in building the unit test data (no comparison);
                    d = new ExpandoObject();
                    d.DeviceInteractionKey = mergedFact.DeviceInteractionKey;
                    d.InteractionKey = mergedFact.InteractionKey;
                    d.QueueInteractionKey = mergedFact.QueueInteractionKey;
                    d.NodeID = "2";
                    d.DeviceID = "2602";
                    d.ACDRingingTime = 5;
                    d.ACDCount = 1;
                    d.ACDDuration = 91;
                    d.WorkTimerCount = 1;
                    d.WorkTimerDuration = 21;
                    d.TransferInCount = 1;
                    d.TransferInFromDevice = "2601";
                    d.TransferInConsultDuration = 76;
                    d.CompleteTimeStamp = "20200511 135800";
                    d.DateKey = 20200511;
                    // Same TimeKey as the raw leg, since there was nothing earlier to merge in.
                    d.TimeKey = 135624;
#endregion

                    AssertMock(f, d, string.Format("{0} MergedDeviceFacts {1}", elderixInteractionDescriptor, mergedFact.DeviceID));
                    AssertFacts(f, d, string.Format("{0} MergedDeviceFacts {1}", elderixInteractionDescriptor, mergedFact.DeviceID));

                    // Stored under DeviceFacts2 whatever the list order, because the name is
                    // chosen by DeviceID, not by position.
                    mCallBible.Facts.Add("DeviceFacts2", d);

                    f.Clear();
                    f = null;
                }
            }
        }
    }
}
