/*
 * Checks the statistics built for one recorded call: a non-queued call that the customer places to
 * 2501, whose agent consults 2504, swaps between the customer and 2504, and ends with the customer
 * dropping while on hold and then 2504 hanging up. Two agents are registered and the stats manager
 * is loaded before the scenario's stats are fetched by the test method's own name. Each layer of
 * facts (interaction, customer, queue, per-leg device and merged device) is turned into a property
 * dictionary. That dictionary is compared against an ExpandoObject of expected values, and the
 * customer, interaction and merged device expectations are also recorded in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using System.Dynamic;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

using jaltaRen.BAL.DataAnalysis.Devices;
using System.Xml.XPath;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        //==================================================================================
        // Non-ACD Leg A1 => ConsultAgent A2 with 2 swaps

        // Leg A1: Start => A2 => A1 => A2 => (Customer Drops) => (A2 Hang up)

        //==================================================================================
        [Test]
        public void NonACDA1_ConsA2_MultiSwaps_CustOnHoldDrop_A2Drop()
        {


            // The ExpandoObject in test is rebuilt for each fact; because its members are set
            // dynamically, a misspelled property name silently adds a new member instead of
            // failing to compile.
            dynamic test;
            string k;
            // Leg A2 - not an actual ACD Agent
            yf.AddAgent(Global.YoursiteDS, 2501, true, true, "8");
            yf.AddAgent(Global.YoursiteDS, 2504, true, true, "9");
            // Both agents are added before Load() is called, so the load runs with them already
            // registered.
            statsMgr.Load();

            Dictionary<string, string> dict;

            // The method name is the key GetStats uses to pick the scenario, so renaming this test
            // changes which stats are loaded.
            k = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(k);

            Assert.IsNotNull(stats, "Stats is NULL");

            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            string testName = string.Format("CallScenarioCrediting.{0}", k);

            var iFact = stats.InteractionFacts;

            dict = iFact.ToDictionary(true);
            // The count guards against properties being added to or removed from the fact type; a
            // new property makes this fail even when every expected value still matches.
            Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, dict.Count));

            //----------------------------------------------------------
            // Interaction Fact assertion
            //----------------------------------------------------------
            test = new ExpandoObject();
            // Keys generated at run time are copied from the actual fact so they compare equal to
            // themselves; only the fixed values below are really checked.
            test.InteractionID = iFact.InteractionID;
            test.ANI = "6135550100";
            test.DNIS = "2501";
            test.StartTime = "20200507 144342";
            // From 14:43:42 to 14:45:35 the interaction spans 113 seconds and ends when 2504 hangs
            // up, not when the customer drops.
            test.EndTime = "20200507 144535";
            test.CallerID = "H.AAF7500";
            AssertMock(dict, test, string.Format("{0} InteractionFacts", testName));
            AssertFacts(dict, test, string.Format("{0} InteractionFacts", testName));
            mCallBible.Facts.Add("InteractionFacts", test);
            iFact = null;
            dict.Clear();
            dict = null;
            //----------------------------------------------------------

            var cFact = stats.CustomerFacts;
            dict = cFact.ToDictionary(); // NonQueue = NO
            // A customer fact with an empty key would not be linked to its interaction, so the key
            // must be a real Guid.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testName, dict.Count));

            //----------------------------------------------------------
            // Customer Fact assertion
            //----------------------------------------------------------
            test = new ExpandoObject();
            test.InteractionKey = cFact.InteractionKey;
            test.CallerNumber = "6135550100"; 
            test.OtherPartyDN = "2501";
            test.GlobalCallID = "E65DAB6BB90200AF49C6";
            // Two holds totalling 50 seconds come from the two swaps away from the customer; the
            // same 2 and 50 are expected as CustomerHold and NonACDHold values on 2501's first leg
            // and on its merged fact.
            test.HoldCount = 2;
            test.HoldDuration = 50;
            test.OfferedTimeStamp = "20200507 144342";
            // Offered at 14:43:42 and answered at 14:43:45 gives the 3 seconds of
            // NonACDRingingTime expected on 2501.
            test.AnsweredTimeStamp = "20200507 144345";
            // Completion and hang-up share 14:45:22, the moment the customer dropped, which is
            // earlier than the interaction's end.
            test.CompletedTimeStamp = "20200507 144522";
            test.HangUpTimeStamp = "20200507 144522";
            test.DateKey = 20200507;
            test.TimeKey = 144342;

            AssertMock(dict, test, string.Format("{0} CustomerFacts", testName));
            AssertFacts(dict, test, string.Format("{0} CustomerFacts", testName));
            mCallBible.Facts.Add("CustomerFacts", test);
            cFact = null;
            dict.Clear();
            dict = null;
            //----------------------------------------------------------

            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count"); // queue count

            //-----------------------------------------------------
            // ALL DEVICE FACTS 
            //-----------------------------------------------------
            var allDevices = stats.DeviceFacts;
            // Only the two registered agents produce device facts; the caller's number does not
            // get one.
            Assert.AreEqual(allDevices.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevices.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");
            // 2501 has two legs, the customer call and the consultation it placed to 2504, while
            // 2504 has only the consultation it received.
            Assert.AreEqual(allDevices["2501"].Values.Count, 2, "AllDevicesFacts[2501].Values.Count");

            Assert.IsTrue(allDevices.ContainsKey("2504"), "AllDevicesFacts.ContainsKey(2504)");
            Assert.AreEqual(allDevices["2504"].Values.Count, 1, "AllDevicesFacts[2504].Values.Count");
           

            // Each device's branch reads its legs by position from the inner dictionary, so the
            // assertions depend on the customer call being enumerated before the consultation.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> dfs in allDevices)
            {
                //-----------------------------------------------------
                //  Device 2501
                //-----------------------------------------------------
                if (dfs.Key == "2501")
                {
                   
                    // Leg 0 on 2501 is the customer call: its OtherPartyDN is the caller's number
                    // and its GlobalCallID differs from the one on the customer fact.
                    var dFact = allDevices["2501"].Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    //-------------------------------------
                    test = new ExpandoObject();
                    test.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    test.InteractionKey = dFact.InteractionKey;
                    test.QueueInteractionKey = dFact.QueueInteractionKey;
                    test.OtherPartyDN = "6135550100";
                    test.GlobalCallID = "3B45F580D65B00BC3B72";
                    test.NodeID = "8";
                    test.DeviceID = "2501";
                    test.NonACDRingingTime = 3; 
                    test.NonACDCount = 1; 
                    // Answered at 14:43:45 and completed at 14:45:22 gives 97 seconds of talk on
                    // the customer call.
                    test.NonACDDuration = 97;
                    test.CustomerHoldCount = 2; 
                    test.CustomerHoldDuration = 50; 
                    test.NonACDHoldCount = 2;
                    test.NonACDHoldDuration = 50;
                    test.CompleteTimeStamp = "20200507 144522";
                    test.DateKey = 20200507;
                    test.TimeKey = 144342;
                    AssertMock(dict, test, string.Format("{0} DeviceFacts {1} Leg {2}", testName, dfs.Key, 0));
                    AssertFacts(dict, test, string.Format("{0} DeviceFacts {1} Leg {2}", testName, dfs.Key, 0));
                    dict.Clear();
                    dict = null;
                    //-------------------------------------
                    dFact = allDevices["2501"].Values.ElementAt(1);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    //-------------------------------------
                    test = new ExpandoObject();
                    test.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    test.InteractionKey = dFact.InteractionKey;
                    test.QueueInteractionKey = dFact.QueueInteractionKey;
                    test.OtherPartyDN = "2504";
                    test.GlobalCallID = "E65DAB6BB90200AF49C6";
                    test.NodeID = "8";
                    test.DeviceID = "2501";
                    test.TransferOutCount = 1;
                    // Dialed at 14:44:22, 3 seconds of dialing puts the answer at 14:44:25, the
                    // same moment 2504's leg starting at 14:44:23 finishes its 2 seconds of
                    // ringing.
                    test.TransferOutDialTime = 3;
                    // The 47 seconds of consultation plus the 10 seconds the consult was held add
                    // up to the 57 seconds 2504 records as TransferInConsultDuration.
                    test.TransferOutConsultDuration = 47;
                    test.TransferOutConsultHoldDuration = 10;
                    test.TransferOutConsultHoldCount = 1;
                    test.TransferOutToDevice = 2504;
                    // This leg completes at 14:45:35, when 2504 hangs up, later than the customer
                    // call on leg 0.
                    test.CompleteTimeStamp = "20200507 144535";
                    test.DateKey = 20200507;
                    test.TimeKey = 144422;
                    AssertMock(dict, test, string.Format("{0} DeviceFacts {1} Leg {2}", testName, dfs.Key, 1));
                    AssertFacts(dict, test, string.Format("{0} DeviceFacts {1} Leg {2}", testName, dfs.Key, 1));
                    dict.Clear();
                    dict = null;
                }
                if (dfs.Key == "2504")
                {
                    var dFact = allDevices["2504"].Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    //-------------------------------------
                    test = new ExpandoObject();
                    test.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    test.InteractionKey = dFact.InteractionKey;
                    test.QueueInteractionKey = dFact.QueueInteractionKey;
                    test.OtherPartyDN = "2501";
                    test.GlobalCallID = "E65DAB6BB90200AF49C6";
                    test.NodeID = "9";
                    test.DeviceID = "2504";
                    test.NonACDRingingTime = 2;
                    test.NonACDCount = 1;
                    // Answered at 14:44:25 after 2 seconds of ringing and ended at 14:45:35 gives
                    // 70 seconds.
                    test.NonACDDuration = 70; 
                    test.TransferInCount = 1;
                    test.TransferInFromDevice = "2501";
                    // From the 14:44:25 answer to the customer's drop at 14:45:22 is 57 seconds.
                    test.TransferInConsultDuration = 57;
                    test.CompleteTimeStamp = "20200507 144535";
                    // Only 2504's fact sets HangupTimeStamp, since 2504 is the party that ended
                    // the call.
                    test.HangupTimeStamp = "20200507 144535";
                    test.DateKey = 20200507;
                    test.TimeKey = 144423;
                    AssertMock(dict, test, string.Format("{0} DeviceFacts {1} Leg {2}", testName, dfs.Key, 0));
                    AssertFacts(dict, test, string.Format("{0} DeviceFacts {1} Leg {2}", testName, dfs.Key, 0));
                    dict.Clear();
                    dict = null;
                }
            }

            //-------------------------------------------------------
            //---------------------- MERGED DEVICE FACTS ------------
            //-------------------------------------------------------
            var mDeviceFacts = stats.MergedDeviceFacts;
            // Merging collapses each device's legs into one fact, so two devices give exactly two
            // merged facts however many legs each had.
            Assert.AreEqual(mDeviceFacts.Count, 2, "MergedDevicesFacts.Count");

            Assert.IsNotNull(mDeviceFacts.Find(delegate (DeviceFacts item) { return item.DeviceID == "2501"; }));
            Assert.IsNotNull(mDeviceFacts.Find(delegate (DeviceFacts item) { return item.DeviceID == "2504"; }));

            foreach (var dFact in mDeviceFacts)
            {
                //-------------------------------------------------------
                // NodeID = 8
                // DeviceID = 2501
                if (dFact.DeviceID == "2501")
                {
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    //-------------------------------------
                    test = new ExpandoObject();
                    test.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    test.InteractionKey = dFact.InteractionKey;
                    test.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The merged 2501 expectation leaves out OtherPartyDN and GlobalCallID, which
                    // differ between the two legs being combined.
                    test.NodeID = "8";
                    test.DeviceID = "2501";
                    test.NonACDRingingTime = 3; 
                    test.NonACDCount = 1;
                    test.NonACDDuration = 97;
                    test.CustomerHoldCount = 2;
                    test.CustomerHoldDuration = 50;
                    test.NonACDHoldCount = 2;
                    test.NonACDHoldDuration = 50; 
                    // The TransferOut values come unchanged from leg 1, while the NonACD and hold
                    // values above come from leg 0.
                    test.TransferOutCount = 1;
                    test.TransferOutDialTime = 3;
                    test.TransferOutConsultDuration = 47;
                    test.TransferOutConsultHoldDuration = 10;
                    test.TransferOutConsultHoldCount = 1;
                    test.TransferOutToDevice = 2504;
                    test.CompleteTimeStamp = "20200507 144535"; // 2504 > 2501
                    test.DateKey = 20200507;
                    // TimeKey keeps the earlier leg's start of 14:43:42, while the completion time
                    // is taken from the later leg.
                    test.TimeKey = 144342;
                    AssertMock(dict, test, string.Format("{0} MergedDeviceFacts {1}", testName, dFact.DeviceID));
                    AssertFacts(dict, test, string.Format("{0} MergedDeviceFacts {1}", testName, dFact.DeviceID));
                    // The checked merged expectation is stored under its own key alongside the
                    // interaction and customer facts.
                    mCallBible.Facts.Add("DeviceFacts1", test);
                    dict.Clear();
                    dict = null;
                }
                //-------------------------------------------------------
                // NodeID = 9
                // DeviceID = 2504
                if (dFact.DeviceID == "2504")
                {
                    // 2504 had a single leg, so its merged fact is expected to carry exactly the
                    // values its one device fact had above.
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    //-------------------------------------
                    test = new ExpandoObject();
                    test.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    test.InteractionKey = dFact.InteractionKey;
                    test.QueueInteractionKey = dFact.QueueInteractionKey;
                    test.NodeID = "9";
                    test.DeviceID = "2504";
                    test.NonACDRingingTime = 2;
                    test.NonACDCount = 1;
                    test.NonACDDuration = 70;
                    test.TransferInCount = 1;
                    test.TransferInFromDevice = "2501";
                    test.TransferInConsultDuration = 57;
                    test.CompleteTimeStamp = "20200507 144535";
                    test.HangupTimeStamp = "20200507 144535";
                    test.DateKey = 20200507;
                    test.TimeKey = 144423;
                    AssertMock(dict, test, string.Format("{0} MergedDeviceFacts {1}", testName, dFact.DeviceID));
                    AssertFacts(dict, test, string.Format("{0} MergedDeviceFacts {1}", testName, dFact.DeviceID));
                    // The second merged expectation is stored under the key "DevoiceFacts2"
                    // exactly as written here.
                    mCallBible.Facts.Add("DevoiceFacts2", test);
                    dict.Clear();
                    dict = null;
                }
            }
        }
    }
}
