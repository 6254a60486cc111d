/*
 * Verifies, as an NUnit test, the interaction, customer and device facts computed for one call. In
 * that call the caller first reaches device 1402, which transfers the call to device 2601, and
 * 2601 later records a transfer out to a number that is neither of the two devices. The test sets
 * up the two devices, loads the stats manager and fetches the stats by the test's own method name.
 * Each fact is then exported to a dictionary, its property count is checked, and the export is
 * passed with an ExpandoObject of expected values to AssertMock and AssertFacts. Per-leg device
 * facts are checked first, then one merged fact per device that combines its legs, and the
 * interaction, customer and merged device mocks are kept in mCallBible.Facts under fixed keys.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [NUnit.Framework.TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Every expected value below is fixed data for this one call, so a change in how calls are
        /// credited shows up as a mismatch in one named fact rather than as a general failure.
        /// </summary>
        [NUnit.Framework.Test]
        public void IVRNonACDA1_BlindXferInvalid()
        {
            #region Queue Agent List
            {
                // The device numbers used in this block, 2601 and 1402, are the keys the
                // DeviceFacts checks later look up, so changing one here means changing those
                // checks too.
                yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");

                // The "1" used here and the "2" passed with 2601 above match the NodeID values
                // expected later for 1402 and 2601.
                yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1402");

                // Kept after the two set-up calls above, so both are done before the stats manager
                // is loaded.
                statsMgr.Load();
            }

            #endregion

            Dictionary<string, string> dMockExport;

            #region 1.CitelStats IVR rec

            // The running method's name, IVRNonACDA1_BlindXferInvalid, is the argument passed to
            // GetStats, so renaming the test changes that argument.
            string sMethod = MethodBase.GetCurrentMethod().Name;
            var recordstats = GetStats(sMethod);

            // These checks stop the test with a clear message before the lines below dereference
            // recordstats and its members.
            Assert.IsNotNull(recordstats, "Stats is NULL");
            Assert.IsNotNull(recordstats.DeviceMgr, "DeviceMgr is NULL");




            // Prefix such as "CallScenarioCrediting.IVRNonACDA1_BlindXferInvalid", placed in front
            // of every assertion label so a failure names this scenario and the fact involved.
            string sLogPrefix = string.Format("{0}.{1}", "CallScenarioCrediting", MethodBase.GetCurrentMethod().Name);
            InteractionFacts f_ElderixInteraction = recordstats.InteractionFacts;
            dMockExport = f_ElderixInteraction.ToDictionary(true);
            // If a property is added to or removed from InteractionFacts, the count no longer
            // equals 6 and the message reports the new count.
            Assert.IsTrue(dMockExport.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
            {
                dynamic dMockInteraction = new ExpandoObject();

                #region InteractionFacts
                // Copying the ID from the actual fact makes that property match by construction,
                // so only the fixed values after it are really tested.
                dMockInteraction.InteractionID = f_ElderixInteraction.InteractionID;
                dMockInteraction.ANI = "6135550199";
                dMockInteraction.DNIS = "1402";
                // Start 145639 to end 145754 spans 75 seconds, the same end second as the
                // customer's completion and the hangup of 2601's first leg below.
                dMockInteraction.StartTime = "20200417 145639";
                dMockInteraction.EndTime = "20200417 145754";
                dMockInteraction.CallerID = "Best Buy";
                
                AssertMock(dMockExport, dMockInteraction, string.Format("{0} InteractionFact", sLogPrefix));
                AssertFacts(dMockExport, dMockInteraction, string.Format("{0} InteractionFact", sLogPrefix));
                // Stores the expected interaction under "InteractionFacts"; it is the
                // ExpandoObject, not the export dictionary, so the Clear below leaves the stored
                // mock intact.
                mCallBible.Facts.Add("InteractionFacts", dMockInteraction);
                #endregion
            }
            f_ElderixInteraction = null;
            // dMockExport is reused for every fact, so each check ends by clearing and nulling it
            // before the next export is assigned.
            dMockExport.Clear(); dMockExport = null;



            CustomerFacts f_ElderixCustomer = recordstats.CustomerFacts;
            dMockExport = f_ElderixCustomer.ToDictionary();
            // The customer's InteractionKey is a Guid that can't be given a fixed expected value,
            // so the test only demands that it is non-empty and then copies it into the mock.
            Assert.IsTrue(f_ElderixCustomer.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dMockExport.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
            {
                dynamic dMockCustomer = new ExpandoObject();

                #region 1.CustomerFacts CustLoggedIn
                dMockCustomer.InteractionKey = f_ElderixCustomer.InteractionKey;
                dMockCustomer.CallerNumber = "6135550199";
                // OtherPartyDN 2601 and this GlobalCallID are the same values expected on 2601's
                // first device leg, while both 1402 legs carry different call IDs.
                dMockCustomer.OtherPartyDN = "2601";

                dMockCustomer.IsInternal = false;
                // HoldCount 1 and HoldDuration 6 equal the CustomerHoldCount and
                // CustomerHoldDuration expected on 2601's first leg.
                dMockCustomer.HoldCount = 1;
                dMockCustomer.HoldDuration = 6;
                dMockCustomer.GlobalCallID = "3B45F580D65B0575A663";

                // Offered 145639 to answered 145645 is 6 seconds: the 1 second on 1402 from 145639
                // to 145640, plus the 5 seconds of 2601 ringing counted from its TimeKey 145640.
                dMockCustomer.OfferedTimeStamp = "20200417 145639";
                dMockCustomer.AnsweredTimeStamp = "20200417 145645";
                dMockCustomer.CompletedTimeStamp = "20200417 145754";
                // DateKey and TimeKey are the offered timestamp's date and time parts written as
                // integers, so TimeKey is 145639 here.
                dMockCustomer.DateKey = 20200417;
                dMockCustomer.TimeKey = 145639;

                AssertMock(dMockExport, dMockCustomer, string.Format("{0} CustomerFact", sLogPrefix));
                AssertFacts(dMockExport, dMockCustomer, string.Format("{0} CustomerFact", sLogPrefix));
                mCallBible.Facts.Add("CustomerFacts", dMockCustomer);
                #endregion
            }
            f_ElderixCustomer = null;
            dMockExport.Clear(); dMockExport = null;



            // No queue facts are expected, which agrees with every device leg below asserting an
            // empty QueueInteractionKey.
            Assert.AreEqual(recordstats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            #region DeviceFacts
            var all = recordstats.DeviceFacts;
            // Two devices with two legs each gives four per-leg facts, which the loop below checks
            // by position.
            Assert.AreEqual(all.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(all.ContainsKey("1402"), "AllDevicesFacts.ContainsKey(1402)");
            Assert.AreEqual(all["1402"].Values.Count, 2, "AllDevicesFacts[1402].Values.Count");
            Assert.IsTrue(all.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(all["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

            // The count and ContainsKey checks above ensure that exactly these two keys are
            // present, so each branch below runs once.
            foreach (var fg in all)
            {
                if (fg.Key == "1402")
                {
                    #region 1402 - queue

                    // ElementAt takes legs by position, so the test depends on the order in which
                    // fg.Value.Values enumerates them; leg 1 of 1402 is expected to be the one
                    // with TimeKey 145639.
                    DeviceFacts f_MiL1402Leg1 = fg.Value.Values.ElementAt(0);

                    dMockExport = f_MiL1402Leg1.ToDictionary();
                    // The same 67-property count is checked on every device fact, both per leg and
                    // merged.
                    Assert.IsTrue(dMockExport.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
                    Assert.IsTrue(f_MiL1402Leg1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL1402Leg1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL1402Leg1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    {
                        dynamic dMock1402Leg1 = new ExpandoObject();

                        #region DeviceFacts Legs 1
                        dMock1402Leg1.DeviceInteractionKey = f_MiL1402Leg1.DeviceInteractionKey;
                        dMock1402Leg1.InteractionKey = f_MiL1402Leg1.InteractionKey;
                        dMock1402Leg1.QueueInteractionKey = f_MiL1402Leg1.QueueInteractionKey;
                        dMock1402Leg1.OtherPartyDN = "6135550199";

                        dMock1402Leg1.GlobalCallID = "3B45F580D65B0575A64B";
                        dMock1402Leg1.NodeID = "1";
                        dMock1402Leg1.DeviceID = "1402";

                        // NonACDDuration 1 is the single second from TimeKey 145639 to the hangup
                        // at 145640.
                        dMock1402Leg1.NonACDCount = 1;
                        dMock1402Leg1.NonACDDuration = 1;
                        dMock1402Leg1.HangupTimeStamp = "20200417 145640";
                        dMock1402Leg1.CompleteTimeStamp = "20200417 145640";
                        dMock1402Leg1.DateKey = 20200417;
                        dMock1402Leg1.TimeKey = 145639;

                        AssertMock(dMockExport, dMock1402Leg1, string.Format("{0} DeviceFact Legs {1} part {2}", sLogPrefix, f_MiL1402Leg1.DeviceID, 1));
                        AssertFacts(dMockExport, dMock1402Leg1, string.Format("{0} DeviceFact Legs {1} part {2}", sLogPrefix, f_MiL1402Leg1.DeviceID, 1));
                        #endregion
                        dMockExport.Clear(); dMockExport = null;
                    }

                    // The second 1402 leg carries the transfer to 2601; its
                    // TransferOutResultIsTransferred 1 pairs with TransferInFromDevice 1402 and
                    // TransferInWasComplete 1 on 2601's first leg.
                    DeviceFacts f_MiL1402Leg2 = fg.Value.Values.ElementAt(1);

                    dMockExport = f_MiL1402Leg2.ToDictionary();
                    Assert.IsTrue(dMockExport.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
                    Assert.IsTrue(f_MiL1402Leg2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL1402Leg2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL1402Leg2.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    {
                        dynamic dMock1402Leg2 = new ExpandoObject();

                        #region DeviceFacts Legs 2
                        dMock1402Leg2.DeviceInteractionKey = f_MiL1402Leg2.DeviceInteractionKey;
                        dMock1402Leg2.InteractionKey = f_MiL1402Leg2.InteractionKey;
                        dMock1402Leg2.QueueInteractionKey = f_MiL1402Leg2.QueueInteractionKey;
                        dMock1402Leg2.OtherPartyDN = "2601";

                        dMock1402Leg2.GlobalCallID = "3B45F580D65B0575A659";
                        dMock1402Leg2.NodeID = "1";
                        dMock1402Leg2.DeviceID = "1402";

                        dMock1402Leg2.TransferOutCount = 1;
                        dMock1402Leg2.TransferOutToDevice = "2601";
                        dMock1402Leg2.TransferOutResultIsTransferred = 1;
                        dMock1402Leg2.HangupTimeStamp = "20200417 145640";
                        dMock1402Leg2.CompleteTimeStamp = "20200417 145640";
                        dMock1402Leg2.DateKey = 20200417;
                        // This leg starts at 145640, the second in which the first leg hung up,
                        // and it completes in that same second.
                        dMock1402Leg2.TimeKey = 145640;

                        AssertMock(dMockExport, dMock1402Leg2, string.Format("{0} DeviceFact Legs {1} part {2}", sLogPrefix, f_MiL1402Leg2.DeviceID, 2));
                        AssertFacts(dMockExport, dMock1402Leg2, string.Format("{0} DeviceFact Legs {1} part {2}", sLogPrefix, f_MiL1402Leg2.DeviceID, 2));
                        #endregion
                        dMockExport.Clear(); dMockExport = null;
                    }
                    #endregion
                }

                if (fg.Key == "2601")
                {
                    #region 2601 - agent

                    DeviceFacts f_MiL2601Leg1 = fg.Value.Values.ElementAt(0);

                    dMockExport = f_MiL2601Leg1.ToDictionary();
                    Assert.IsTrue(dMockExport.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
                    Assert.IsTrue(f_MiL2601Leg1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL2601Leg1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL2601Leg1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    {
                        dynamic dMock2601Leg1 = new ExpandoObject();

                        #region DeviceFacts Legs 1
                        dMock2601Leg1.DeviceInteractionKey = f_MiL2601Leg1.DeviceInteractionKey;
                        dMock2601Leg1.InteractionKey = f_MiL2601Leg1.InteractionKey;
                        dMock2601Leg1.QueueInteractionKey = f_MiL2601Leg1.QueueInteractionKey;
                        dMock2601Leg1.OtherPartyDN = "6135550199";

                        dMock2601Leg1.GlobalCallID = "3B45F580D65B0575A663";
                        dMock2601Leg1.NodeID = "2";
                        dMock2601Leg1.DeviceID = "2601";

                        // Ringing 5 plus NonACDDuration 69 gives 74 seconds, which is exactly
                        // TimeKey 145640 to the hangup at 145754.
                        dMock2601Leg1.NonACDRingingTime = 5;
                        dMock2601Leg1.NonACDCount = 1;
                        dMock2601Leg1.NonACDDuration = 69;
                        // On this leg, the customer hold and the non-ACD hold are each expected as
                        // one hold of 6 seconds.
                        dMock2601Leg1.CustomerHoldCount = 1;
                        dMock2601Leg1.CustomerHoldDuration = 6;
                        dMock2601Leg1.NonACDHoldCount = 1;
                        dMock2601Leg1.NonACDHoldDuration = 6;

                        dMock2601Leg1.TransferInCount = 1;
                        dMock2601Leg1.TransferInFromDevice = "1402";
                        dMock2601Leg1.TransferInWasComplete = 1;

                        dMock2601Leg1.HangupTimeStamp = "20200417 145754";
                        dMock2601Leg1.CompleteTimeStamp = "20200417 145754";
                        dMock2601Leg1.DateKey = 20200417;
                        dMock2601Leg1.TimeKey = 145640;
                    
                        AssertMock(dMockExport, dMock2601Leg1, string.Format("{0} DeviceFact Legs {1}", sLogPrefix, f_MiL2601Leg1.DeviceID));
                        AssertFacts(dMockExport, dMock2601Leg1, string.Format("{0} DeviceFact Legs {1}", sLogPrefix, f_MiL2601Leg1.DeviceID));
                        #endregion
                        dMockExport.Clear(); dMockExport = null;
                    }

                    // The second 2601 fact is held in a variable named f_MiL2601Leg3 but is read
                    // from position 1, like every second leg, and its label passes part 2.
                    DeviceFacts f_MiL2601Leg3 = fg.Value.Values.ElementAt(1);

                    dMockExport = f_MiL2601Leg3.ToDictionary();
                    Assert.IsTrue(dMockExport.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
                    Assert.IsTrue(f_MiL2601Leg3.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL2601Leg3.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f_MiL2601Leg3.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    {
                        dynamic dMock2601Leg3 = new ExpandoObject();

                        #region DeviceFacts Legs 2
                        dMock2601Leg3.DeviceInteractionKey = f_MiL2601Leg3.DeviceInteractionKey;
                        dMock2601Leg3.InteractionKey = f_MiL2601Leg3.InteractionKey;
                        dMock2601Leg3.QueueInteractionKey = f_MiL2601Leg3.QueueInteractionKey;
                        dMock2601Leg3.OtherPartyDN = "";

                        // This GlobalCallID differs from both the customer's and the first 2601
                        // leg's.
                        dMock2601Leg3.GlobalCallID = "E65DAB6BB9020C4106C5";
                        dMock2601Leg3.NodeID = "2";
                        dMock2601Leg3.DeviceID = "2601";

                        // The transfer target is neither device key in DeviceFacts, and unlike
                        // 1402's transfer to 2601, no TransferOutResultIsTransferred is set here.
                        dMock2601Leg3.TransferOutCount = 1;
                        dMock2601Leg3.TransferOutToDevice = "81234567890";

                        // No HangupTimeStamp is set, and CompleteTimeStamp matches TimeKey 145717,
                        // a moment inside the first leg's span from 145640 to 145754.
                        dMock2601Leg3.CompleteTimeStamp = "20200417 145717";
                        dMock2601Leg3.DateKey = 20200417;
                        dMock2601Leg3.TimeKey = 145717;

                        AssertMock(dMockExport, dMock2601Leg3, string.Format("{0} DeviceFact Legs {1} part {2}", sLogPrefix, f_MiL2601Leg3.DeviceID, 2));
                        AssertFacts(dMockExport, dMock2601Leg3, string.Format("{0} DeviceFact Legs {1} part {2}", sLogPrefix, f_MiL2601Leg3.DeviceID, 2));
                        #endregion
                        dMockExport.Clear(); dMockExport = null;
                    }
                    #endregion
                }
            }

            // Merged facts hold one entry per device and are found by DeviceID rather than by
            // position, so their order in the list does not matter.
            var merged = recordstats.MergedDeviceFacts;
            Assert.AreEqual(merged.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(merged.Find(item => item.DeviceID == "1402"));
            Assert.IsNotNull(merged.Find(item => item.DeviceID == "2601"));

            foreach (var fg in merged)
            {
                if (fg.DeviceID == "1402")
                {
                    #region 1402 - queue
                    dMockExport = fg.ToDictionary();
                    Assert.IsTrue(dMockExport.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
                    Assert.IsTrue(fg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    {
                        dynamic dMockDeviceFacts = new ExpandoObject();

                        #region DeviceFacts
                        dMockDeviceFacts.DeviceInteractionKey = fg.DeviceInteractionKey;
                        dMockDeviceFacts.InteractionKey = fg.InteractionKey;
                        dMockDeviceFacts.QueueInteractionKey = fg.QueueInteractionKey;

                        // The merged 1402 mock joins leg 1's non-ACD values with leg 2's
                        // transfer-out values; TimeKey 145639 is the earlier of the two legs'
                        // 145639 and 145640. The legs' OtherPartyDN and GlobalCallID differ, and
                        // neither is set on this mock.
                        dMockDeviceFacts.NodeID = "1";
                        dMockDeviceFacts.DeviceID = "1402";

                        dMockDeviceFacts.NonACDCount = 1;
                        dMockDeviceFacts.NonACDDuration = 1;

                        dMockDeviceFacts.TransferOutCount = 1;
                        dMockDeviceFacts.TransferOutToDevice = "2601";
                        dMockDeviceFacts.TransferOutResultIsTransferred = 1;

                        dMockDeviceFacts.HangupTimeStamp = "20200417 145640";
                        dMockDeviceFacts.CompleteTimeStamp = "20200417 145640";
                        dMockDeviceFacts.DateKey = 20200417;
                        dMockDeviceFacts.TimeKey = 145639;

                        AssertMock(dMockExport, dMockDeviceFacts, string.Format("{0} Merged DeviceFact {1}", sLogPrefix, fg.DeviceID));
                        AssertFacts(dMockExport, dMockDeviceFacts, string.Format("{0} Merged DeviceFact {1}", sLogPrefix, fg.DeviceID));
                        // Stored under "DeviceFacts1", with the 2601 merged mock under
                        // "DeviceFacts2", so each key follows the device and not the loop order.
                        mCallBible.Facts.Add("DeviceFacts1", dMockDeviceFacts);
                        #endregion
                        dMockExport.Clear(); dMockExport = null;
                    }
                    #endregion
                }

                if (fg.DeviceID == "2601")
                {
                    #region 2601 - agent
                    dMockExport = fg.ToDictionary();
                    Assert.IsTrue(dMockExport.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sLogPrefix, dMockExport.Count));
                    Assert.IsTrue(fg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    {
                        dynamic dMockDeviceFacts = new ExpandoObject();

                        #region DeviceFacts
                        dMockDeviceFacts.DeviceInteractionKey = fg.DeviceInteractionKey;
                        dMockDeviceFacts.InteractionKey = fg.InteractionKey;
                        dMockDeviceFacts.QueueInteractionKey = fg.QueueInteractionKey;

                        // The merged 2601 mock joins leg 1's non-ACD, hold and transfer-in values
                        // with the second leg's transfer out. Its hangup, completion and TimeKey
                        // 145640 match leg 1, whose span contains the second leg's 145717.
                        dMockDeviceFacts.NodeID = "2";
                        dMockDeviceFacts.DeviceID = "2601";

                        dMockDeviceFacts.NonACDRingingTime = 5;
                        dMockDeviceFacts.NonACDCount = 1;
                        dMockDeviceFacts.NonACDDuration = 69;
                        dMockDeviceFacts.NonACDHoldCount = 1;
                        dMockDeviceFacts.NonACDHoldDuration = 6;

                        dMockDeviceFacts.TransferOutCount = 1;
                        // The merged transfer-out target is the second leg's outside number, while
                        // TransferInFromDevice 1402 comes from leg 1, so both directions appear on
                        // one fact.
                        dMockDeviceFacts.TransferOutToDevice = "81234567890";

                        dMockDeviceFacts.TransferInCount = 1;
                        dMockDeviceFacts.TransferInFromDevice = "1402";
                        dMockDeviceFacts.TransferInWasComplete = 1;

                        dMockDeviceFacts.CustomerHoldCount = 1;
                        dMockDeviceFacts.CustomerHoldDuration = 6;

                        dMockDeviceFacts.HangupTimeStamp = "20200417 145754";
                        dMockDeviceFacts.CompleteTimeStamp = "20200417 145754";
                        dMockDeviceFacts.DateKey = 20200417;
                        dMockDeviceFacts.TimeKey = 145640;

                        AssertMock(dMockExport, dMockDeviceFacts, string.Format("{0} Merged DeviceFact {1}", sLogPrefix, fg.DeviceID));
                        AssertFacts(dMockExport, dMockDeviceFacts, string.Format("{0} Merged DeviceFact {1}", sLogPrefix, fg.DeviceID));
                        mCallBible.Facts.Add("DeviceFacts2", dMockDeviceFacts);
                        #endregion
                        dMockExport.Clear(); dMockExport = null;
                    }
                    #endregion
                }
            }

            #endregion

            #endregion
        }
    }
}
