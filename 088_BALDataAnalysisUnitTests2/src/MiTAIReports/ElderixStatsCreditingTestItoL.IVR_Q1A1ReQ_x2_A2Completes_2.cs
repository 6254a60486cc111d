/*
 * Builds a ring group 7241 with two DN members, 7244 and 7243, loads the stats manager, and
 * switches the group to longest-idle-time ringing. It then fetches the stats result keyed by this
 * method's own name and checks each fact layer in turn: interaction, customer, per-leg queue,
 * merged queue and device facts. Each fact is flattened to a dictionary, and its property count is
 * pinned first. The fact is then compared through AssertMock and AssertFacts with an ExpandoObject
 * holding only the expected fields. Configuration must come before Load, and the algorithm can
 * only be set on the group that Load produced.
 */
using System;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using NUnit.Framework;
using System.Dynamic;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [global::NUnit.Framework.TestFixtureAttribute]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {

        [global::NUnit.Framework.TestAttribute()]
        public void IVR_Q1A1ReQ_x2_A2Completes_2()
        {
            yf.AddExtn(Global.YoursiteDS, "2", "7244", ExtensionTypes.DN);
            yf.AddExtn(Global.YoursiteDS, "2", "7243", ExtensionTypes.DN);

            // Reuses the first exclusion list already in the shared dataset and creates one only
            // when none exists, so repeated test runs on Global.YoursiteDS do not pile up lists.
            Guid id_exclusionlist = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The same argument triple is passed seven times; every entry of the schedule gets
            // identical settings.
            Guid id_schedule = yf.AddSchedule(Global.YoursiteDS, id_exclusionlist, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // The group is placed on the media server for this fixture's NodeID, which is why the
            // expected queue and device facts carry NodeID "2".
            Guid id_ringgroup =
                yf.AddRingGroup(Global.YoursiteDS
                , "7241"
                , id_schedule, "7241", mMediaservers[NodeID].PKey, "");

            // Membership is added after both extensions exist; here the numbers are passed as
            // ints, while AddExtn above took strings.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 7244, id_ringgroup);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 7243, id_ringgroup);

            // Load reads the configuration added above, so moving it earlier would leave the ring
            // group or its members unknown to statsMgr.
            base.statsMgr.Load();

            (statsMgr.GetRingGroup(NodeID, "7241") as RingGroup).RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.Longest_Idle_Time;


            // The method name doubles as the stats lookup key and the label prefix, so renaming
            // the test changes which result GetStats returns.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var c = this.GetStats(testName);
            Assert.IsNotNull(c);

            string dbgTestName = string.Format("CallScenarioCrediting.{0}", testName);

            {
                // Pinning the count to 6 makes any added or removed interaction property fail here
                // before the field comparison; the expectation below sets exactly those six
                // fields.
                var dict = c.InteractionFacts.ToDictionary(true);
                Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", dbgTestName, dict.Count));

                dynamic iFact = new ExpandoObject();
                // Generated identifiers cannot be predicted, so they are copied from the result
                // and compared against themselves, while the rest are fixed literals.
                iFact.InteractionID = c.InteractionFacts.InteractionID;
                iFact.StartTime = @"20211116 161816";
                iFact.EndTime = @"20211116 161843";
                iFact.DNIS = @"441632960123";
                iFact.ANI = @"07700900123";
                iFact.CallerID = @"Private Name";

                // AssertMock and AssertFacts receive the same dictionary, expectation and label
                // for every fact checked in this test.
                AssertMock(dict, iFact, string.Format("{0} InteractionFact", dbgTestName));
                AssertFacts(dict, iFact, string.Format("{0} InteractionFact", dbgTestName));
                // The expectation object, not the actual fact, is recorded in mCallBible under a
                // fixed key.
                mCallBible.Facts.Add("InteractionFacts", iFact);
                dict.Clear(); dict = null;
            }


            {
                var dict = c.CustomerFacts.ToDictionary();

                var cFact = c.CustomerFacts;
                // The key is checked as non-empty before being copied into the expectation, since
                // copying alone would let an empty Guid pass the comparison.
                Assert.IsTrue(cFact.InteractionKey != System.Guid.Empty, "cFact.InteractionKey != Guid.Empty");

                // Thirteen properties exist, but only nine are named in the expectation below.
                Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", dbgTestName, dict.Count));

                dynamic cust = new ExpandoObject();
                cust.InteractionKey = cFact.InteractionKey;
                cust.GlobalCallID = cFact.GlobalCallID;
                // The customer is credited against 7244, the member that also carries the caller
                // number as its other party in the device facts.
                cust.OtherPartyDN = @"7244";
                cust.CallerNumber = @"07700900123";
                cust.OfferedTimeStamp = @"20211116 161816";
                cust.CompletedTimeStamp = @"20211116 161843";
                cust.HangUpTimeStamp = @"20211116 161843";
                cust.DateKey = @"20211116";
                cust.TimeKey = @"161816";

                AssertMock(dict, cust, string.Format("{0} CustomerFact", dbgTestName));
                AssertFacts(dict, cust, string.Format("{0} CustomerFact", dbgTestName));
                mCallBible.Facts.Add("CustomerFacts", cust);
                dict.Clear(); dict = null;
            }

            var allQueueFacts = c.QueueFacts;

            // Exactly one queue, 7241, with exactly one leg; the loop below therefore runs once
            // and ElementAt(0) takes that single leg.
            Assert.AreEqual(1, allQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("7241"), "AllQueueFacts.ContainsKey(7241)");
            Assert.AreEqual(1, allQueueFacts["7241"].Values.Count, "AllQueueFacts[7241].Values.Count");

            // Counter for the recorded key; the post-increment below stores this leg as
            // "QueueFacts1".
            int qf = 1; //MAGIC
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in allQueueFacts)
            {
                if (kvp.Key == "7241")
                {
                    QueueFacts qFact = allQueueFacts["7241"].Values.ElementAt(0);
                    {
                        var dict = qFact.ToDictionary();
                        Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", dbgTestName, dict.Count));

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        dynamic q = new ExpandoObject();
                        q.QueueInteractionKey = qFact.QueueInteractionKey;
                        q.InteractionKey = qFact.InteractionKey;
                        q.NodeID = @"2";
                        q.QueueID = @"7241";

                        q.AbandonCount = "1";
                        // 27 matches the 27-second span between the interaction's start and end
                        // stamps, with the abandon count at 1.
                        q.TimeToAbandon = "27";

                        q.DateKey = @"20211116";
                        q.TimeKey = @"161816";

                        AssertMock(dict, q, string.Format("{0} QueueFact Leg 1 {1}", dbgTestName, kvp.Key));
                        AssertFacts(dict, q, string.Format("{0} QueueFact Leg 1 {1}", dbgTestName, kvp.Key));
                        mCallBible.Facts.Add(String.Format("QueueFacts{0}", qf++), q);

                        dict.Clear(); dict = null;
                    }
                }


            }

            // The merged fact for 7241 is expected to equal the single leg, so its expectation
            // repeats the per-leg values.
            var mergedQueueFacts = c.MergedQueueFacts;
            Assert.AreEqual(mergedQueueFacts.Count, 1, "MergedQueueFacts .Count");
            Assert.IsTrue(mergedQueueFacts.ContainsKey("7241"), "MergedQueueFacts .ContainsKey(5501)");
            foreach (KeyValuePair<string, QueueFacts> kvp in mergedQueueFacts)
            {
                if (kvp.Key == "7241")
                {
                    QueueFacts qFact = kvp.Value;
                    {
                        var dict = qFact.ToDictionary();
                        Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", dbgTestName, dict.Count));

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        dynamic q = new ExpandoObject();
                        q.QueueInteractionKey = qFact.QueueInteractionKey;
                        q.InteractionKey = qFact.InteractionKey;
                        q.NodeID = @"2";
                        q.QueueID = @"7241";

                        q.AbandonCount = "1";
                        q.TimeToAbandon = "27";

                        q.DateKey = @"20211116";
                        q.TimeKey = @"161816";

                        AssertMock(dict, q, string.Format("{0} QueueFacts", dbgTestName));
                        AssertFacts(dict, q, string.Format("{0} QueueFacts", dbgTestName));
                        // Stored under "QueueFacts" with no suffix, keeping it apart from the
                        // per-leg "QueueFacts1" entry.
                        mCallBible.Facts.Add("QueueFacts", q);

                        dict.Clear(); dict = null;
                    }
                }
            }

            // One device fact dictionary per ring group member, each holding a single leg.
            var allDevicesFacts = c.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("7244"), "AllDevicesFacts.ContainsKey(7244)");
            Assert.AreEqual(allDevicesFacts["7244"].Values.Count, 1, "AllDevicesFacts[7244].Values.Count");


            Assert.IsTrue(allDevicesFacts.ContainsKey("7243"), "AllDevicesFacts.ContainsKey(7243)");
            Assert.AreEqual(allDevicesFacts["7243"].Values.Count, 1, "AllDevicesFacts[7243].Values.Count");

            // Each member is matched by key and checked against its own expectation; the device
            // expectations are not recorded in mCallBible.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in allDevicesFacts)
            {

                if (kvp.Key == "7243")
                {
                    DeviceFacts dFact = allDevicesFacts["7243"].Values.ElementAt(0);
                    {
                        var dict = dFact.ToDictionary();
                        Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", dbgTestName, dict.Count));

                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // A non-empty QueueInteractionKey ties each device leg to the ring group's
                        // queue fact.
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        dynamic d = new ExpandoObject();
                        d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        d.InteractionKey = dFact.InteractionKey;
                        d.QueueInteractionKey = dFact.QueueInteractionKey;
                        d.GlobalCallID = @"D41B1ED379DA004B7A30";
                        d.NodeID = @"2";
                        d.DeviceID = @"7243";
                        d.CompleteTimeStamp = @"20211116 161843";
                        // This member has a ring-all count of 1 and 27 seconds of ringing, and no
                        // OtherPartyDN is expected for it.
                        d.RingGroupRingAllCount = "1";
                        d.RingGroupRingAllRinging = "27";
                        d.DateKey = @"20211116";
                        d.TimeKey = @"161816";


                        AssertMock(dict, d, string.Format("{0} DeviceFacts {1} Leg {2}", dbgTestName, kvp.Key, 0));
                        AssertFacts(dict, d, string.Format("{0} DeviceFacts {1} Leg {2}", dbgTestName, kvp.Key, 0));

                        dict.Clear(); dict = null;
                    }
                }

                if (kvp.Key == "7244")
                {
                    DeviceFacts dFact = allDevicesFacts["7244"].Values.ElementAt(0);
                    {
                        var dict = dFact.ToDictionary();
                        Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", dbgTestName, dict.Count));

                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        dynamic d = new ExpandoObject();
                        d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        d.InteractionKey = dFact.InteractionKey;
                        d.QueueInteractionKey = dFact.QueueInteractionKey;

                        // Unlike 7243, this leg expects the caller's number as its other party,
                        // matching the customer fact's OtherPartyDN of 7244.
                        d.OtherPartyDN = @"07700900123";
                        d.GlobalCallID = @"D41B1ED379DA004B7A30";

                        d.NodeID = @"2";
                        d.DeviceID = @"7244";

                        // Two ring-all offers totalling 21 seconds of ringing, against one offer
                        // of 27 seconds on 7243.
                        d.RingGroupRingAllCount = "2";
                        d.RingGroupRingAllRinging = "21";

                        d.CompleteTimeStamp = @"20211116 161843";
                        d.DateKey = @"20211116";
                        // This leg's TimeKey is later than the interaction's 161816, while 7243
                        // shares the interaction's TimeKey.
                        d.TimeKey = @"161820";


                        // The leg index in the label is fixed at 0 because each device holds only
                        // one leg.
                        AssertMock(dict, d, string.Format("{0} DeviceFacts {1} Leg {2}", dbgTestName, kvp.Key, 0));
                        AssertFacts(dict, d, string.Format("{0} DeviceFacts {1} Leg {2}", dbgTestName, kvp.Key, 0));

                        dict.Clear(); dict = null;
                    }
                }

            }

        }


    }
}
