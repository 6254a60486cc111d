/*
 * Verifies the statistics computed for one internal call scenario: extension 2301 calls 2302,
 * starts a consult to 2303 and swaps between them, and the consult leg ends while on hold. The
 * test registers three agents and two queues, calls statsMgr.Load(), then fetches the stats stored
 * under this method's name. It checks interaction facts, customer facts, the raw per-leg device
 * facts and the merged per-device facts in that order. For each set it builds an ExpandoObject of
 * expected values and passes it, together with the actual property dictionary, to AssertMock and
 * AssertFacts. The interaction, customer and merged expectations are also stored in
 * mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
       


        /// <summary>
        /// Drives a fixed three-party scenario through the loaded stats and checks every fact level
        /// against hand-computed durations and timestamps.
        /// </summary>
        [Test()]
        public void E1OutToE2_E1ConsultsE3_Swaps_E3HangsUpWhileHolding()
        {
            // Registers the three extensions the scenario uses, all with node "2"; each later
            // DeviceFacts key and NodeID value refers back to these calls.
            yf.AddAgent(Global.YoursiteDS, (int)2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, (int)2302, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, (int)2303, true, true, "2");
            // Two queues are registered, but the call never goes through a queue, so the test
            // later expects no queue facts and an empty QueueInteractionKey on every device fact.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Setup must be finished before loading; the stats read by GetStats come after this
            // call.
            statsMgr.Load();

            // The method's own name is the lookup key passed to GetStats, so renaming the test
            // changes which stats are fetched.
            string testName = MethodBase.GetCurrentMethod().Name;
            BaseStats cStats = this.GetStats(testName);
            Assert.IsNotNull(cStats);
            // Prefix for every assertion message, so a failure names both the suite and this
            // scenario.
            string msg = string.Format("CallScenarioCrediting.{0}", testName);

            //Interaction Facts
            InteractionFacts intFact = cStats.InteractionFacts;
            // The property count is checked before the values: if a property is added to or
            // removed from the fact type, the test fails here instead of passing with unchecked
            // fields.
            var resInt = intFact.ToDictionary(true);
            Assert.IsTrue(resInt.Count == 6, $"[{msg}] Interaction Fact property count has changed [{resInt.Count}]");

            // Only the properties set on this object are expected values; InteractionID is copied
            // from the actual fact because it is generated and can't be known ahead of time.
            dynamic oInter = new ExpandoObject();
            {
                oInter.InteractionID = intFact.InteractionID;
                oInter.ANI = "2301";
                oInter.DNIS = "2302";
                // Start and end span 130040 to 130515, which is 4 minutes 35 seconds in all, ring
                // time included.
                oInter.StartTime = "20200507 130040"; //actual start of call to delivery of an agent
                oInter.EndTime = "20200507 130515";//actual end of the call (hangs up)
                oInter.CallerID = "Morgan 01 01";
            };
            // Both helpers receive the same dictionary, expected object and label, so each reports
            // failures under the same message.
            AssertMock(resInt, oInter, $"{msg} InteractionFacts");
            AssertFacts(resInt, oInter, $"{msg} InteractionFacts");
            // The expected object, not the cleared dictionary, is stored, so the Clear on the next
            // lines doesn't affect what is kept.
            mCallBible.Facts.Add("InteractionFacts", oInter);
            intFact = null;
            resInt.Clear(); resInt = null;

            //Customer Facts
            CustomerFacts cFact = cStats.CustomerFacts;
            var resCust = cFact.ToDictionary();
            // InteractionKey is generated, so only its being set is checked; its value is then
            // copied into the expectation.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(resCust.Count == 13, $"[{msg}] CustomerFact Fact property count has changed [{resCust.Count}]");

            dynamic oCust = new ExpandoObject();
            {
                oCust.InteractionKey = cFact.InteractionKey;
                oCust.CallerNumber = "2301";
                oCust.IsInternal = true;
                oCust.OtherPartyDN = "2302";
                // Copied exactly as a literal, so any change in how the call identifier is
                // produced fails this check.
                oCust.GlobalCallID = "E65DAB6BB90200AD63A0";
                oCust.OfferedTimeStamp = "20200507 130040";
                // Answered three seconds after offered (130040 to 130043); that gap reappears as
                // the 3-second dial and ring times in the device facts.
                oCust.AnsweredTimeStamp = "20200507 130043";
                oCust.CompletedTimeStamp = "20200507 130515";
                // DateKey and TimeKey are the offered timestamp split into its date part and its
                // time part.
                oCust.DateKey = 20200507;
                oCust.TimeKey = 130040;
            };
            AssertMock(resCust, oCust, $"{msg} CustomerFacts");
            AssertFacts(resCust, oCust, $"{msg} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", oCust);
            cFact = null;
            resCust.Clear(); resCust = null;

            // No queue facts are expected because every leg is a direct extension-to-extension
            // call.
            Assert.AreEqual(cStats.QueueFacts.Count, 0, "allQueueFacts.Count");
            var allDevicesFacts = cStats.DeviceFacts;
            // One entry per extension; the value counts below say 2301 owns two legs (the original
            // call and the consult) while 2302 and 2303 each own one.
            Assert.AreEqual(allDevicesFacts.Count, 3, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDevicesFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            // Each key matches at most one of the branches below, since the keys differ; a fourth
            // key would pass through this loop unchecked, but the count of 3 above rules that out.
            foreach (var kvpair in allDevicesFacts)
            {
                if (kvpair.Key == "2303")
                {
                    // 2303 has a single leg, so ElementAt(0) is that leg.
                    var df0 = kvpair.Value.Values.ElementAt(0);
                    var res = df0.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(df0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Every device leg must have its own key and a link to the interaction, but no
                    // queue link.
                    Assert.IsTrue(df0.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic d0 = new ExpandoObject();
                    {
                        d0.DeviceInteractionKey = df0.DeviceInteractionKey;
                        d0.InteractionKey = df0.InteractionKey;
                        d0.QueueInteractionKey = df0.QueueInteractionKey;
                        // OtherPartyDN and GlobalCallID are copied from the actual fact, so they
                        // are not checked against fixed values here.
                        d0.OtherPartyDN = df0.OtherPartyDN;
                        d0.GlobalCallID = df0.GlobalCallID;
                        d0.NodeID = "2";
                        d0.DeviceID = "2303";
                        d0.DateKey = 20200507;
                        // The leg runs from 130258 to 130505, 127 seconds; 3 seconds of ringing
                        // leaves the 124-second NonACDDuration, which also equals the consult
                        // duration.
                        d0.NonACDRingingTime = 3;
                        d0.NonACDCount = 1;
                        d0.NonACDDuration = 124;
                        d0.TransferInCount = 1;
                        d0.TransferInConsultDuration = 124;
                        // Compared as a number, although the DeviceID keys are strings.
                        d0.TransferInFromDevice = 2301;
                        d0.TimeKey = 130258;
                        d0.CompleteTimeStamp = "20200507 130505";
                        d0.HangupTimeStamp = "20200507 130505";
                    };

                    AssertMock(res, d0, $"{msg} DeviceFacts {kvpair.Key} Leg {0}");
                    AssertFacts(res, d0, $"{msg} DeviceFacts {kvpair.Key} Leg {0}");
                    res.Clear(); res = null;
                }
                if (kvpair.Key == "2301")
                {
                    // ElementAt depends on the order of Values: index 0 must be the original
                    // outbound call and index 1 the consult, otherwise the two expectations below
                    // are swapped.
                    var df1 = kvpair.Value.Values.ElementAt(0);
                    var res = df1.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(df1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic d1 = new ExpandoObject();
                    {
                        d1.DeviceInteractionKey = df1.DeviceInteractionKey;
                        d1.InteractionKey = df1.InteractionKey;
                        d1.QueueInteractionKey = df1.QueueInteractionKey;
                        d1.OtherPartyDN = df1.OtherPartyDN;
                        d1.GlobalCallID = df1.GlobalCallID;
                        d1.NodeID = "2";
                        d1.DeviceID = "2301";
                        d1.DateKey = 20200507;
                        d1.OutCount = 1;
                        // Traced from the customer facts: dial is 130040 to 130043 = 3 seconds,
                        // and OutDuration is 130043 to 130515 = 272 seconds.
                        d1.OutDialtime = 3;
                        d1.OutDuration = 272;
                        d1.OutHoldCount = 1;
                        // 109 seconds matches 130258 to 130447, where 130447 is the consult start
                        // 130258 plus the 3-second dial and the 106 seconds of consult talk.
                        d1.OutHoldDuration = 109;
                        d1.CompleteTimeStamp = "20200507 130515";
                        d1.TimeKey = 130040;
                    };
                    AssertMock(res, d1, $"{msg} DeviceFacts {kvpair.Key} Leg {0}");
                    AssertFacts(res, d1, $"{msg} DeviceFacts {kvpair.Key} Leg {0}");
                    res.Clear(); res = null;
                    
                    // Second leg of 2301: the consult that starts at 130258 and ends at 130505,
                    // when the 2303 leg completes.
                    var df2 = kvpair.Value.Values.ElementAt(1);
                    res = df2.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(df2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df2.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic d2 = new ExpandoObject();
                    {
                        d2.DeviceInteractionKey = df2.DeviceInteractionKey;
                        d2.InteractionKey = df2.InteractionKey;
                        d2.QueueInteractionKey = df2.QueueInteractionKey;
                        d2.OtherPartyDN = df2.OtherPartyDN;
                        d2.GlobalCallID = df2.GlobalCallID;
                        d2.NodeID = "2";
                        d2.DeviceID = "2301";
                        d2.DateKey = 20200507;

                        d2.TransferOutCount = 1;
                        d2.TransferOutDialTime = 3;
                        // Consult talk plus consult hold, 106 + 18 = 124 seconds, equals 2303's
                        // TransferInConsultDuration and NonACDDuration; 130447 + 18 reaches the
                        // 130505 completion time.
                        d2.TransferOutConsultDuration = 106;
                        d2.TransferOutConsultHoldCount = 1;
                        d2.TransferOutConsultHoldDuration = 18;
                        // Ties this leg to 2303, mirroring TransferInFromDevice = 2301 on the 2303
                        // fact.
                        d2.TransferOutToDevice = 2303;
                        d2.CompleteTimeStamp = "20200507 130505";
                        d2.TimeKey = 130258;

                    };
                    // The label carries the leg index so a failure names which of 2301's two legs
                    // is wrong.
                    AssertMock(res, d2, $"{msg} DeviceFacts {kvpair.Key} Leg {1}");
                    AssertFacts(res, d2, $"{msg} DeviceFacts {kvpair.Key} Leg {1}");
                    res.Clear(); res = null;
                }
                if (kvpair.Key == "2302")
                {
                    // 2302 has only the original call leg.
                    var df0 = kvpair.Value.Values.ElementAt(0);
                    var res = df0.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(df0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df0.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic d0 = new ExpandoObject();
                    {
                        d0.DeviceInteractionKey = df0.DeviceInteractionKey;
                        d0.InteractionKey = df0.InteractionKey;
                        d0.QueueInteractionKey = df0.QueueInteractionKey;
                        d0.OtherPartyDN = df0.OtherPartyDN;
                        d0.GlobalCallID = df0.GlobalCallID;
                        d0.NodeID = "2";
                        d0.DeviceID = "2302";
                        d0.DateKey = 20200507;
                        d0.NonACDRingingTime = 3;
                        d0.NonACDCount = 1;
                        // Same span as 2301's outbound leg: 3 seconds ringing from 130040, then
                        // 272 seconds until 130515; its hold time is counted on 2301's fact, not
                        // here.
                        d0.NonACDDuration = 272;
                        d0.TimeKey = 130040;
                        d0.CompleteTimeStamp = "20200507 130515";
                        d0.HangupTimeStamp = "20200507 130515";
                    };
                    AssertMock(res, d0, $"{msg} DeviceFacts {kvpair.Key} Leg {0}");
                    AssertFacts(res, d0, $"{msg} DeviceFacts {kvpair.Key} Leg {0}");
                    res.Clear(); res = null;
                }
            }

            //DeviceFacts
            var lstDeviceFacts = cStats.MergedDeviceFacts;
            Assert.AreEqual(lstDeviceFacts.Count, 3, "MergedDevicesFacts.Count");
            // Each device must be present before the loop; without these checks a missing device
            // would skip its branch and pass silently.
            var df6 = lstDeviceFacts.Find(item => item.DeviceID == "2303");
            Assert.IsNotNull(df6);
            var df7 = lstDeviceFacts.Find(item => item.DeviceID == "2302");
            Assert.IsNotNull(df7);
            var df8 = lstDeviceFacts.Find(item => item.DeviceID == "2301");
            Assert.IsNotNull(df8);
            foreach (var data in lstDeviceFacts)
            {

                if (data.DeviceID == "2303")
                {
                    var res = data.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged 2303 fact has the same values as its only leg; OtherPartyDN and
                    // GlobalCallID are left out of the expected object, unlike the per-leg checks.
                    dynamic d3 = new ExpandoObject();
                    {
                        d3.DeviceInteractionKey = data.DeviceInteractionKey;
                        d3.InteractionKey = data.InteractionKey;
                        d3.QueueInteractionKey = data.QueueInteractionKey;
                        d3.NodeID = "2";
                        d3.DeviceID = "2303";
                        d3.DateKey = 20200507;
                        d3.NonACDRingingTime = 3;
                        d3.NonACDCount = 1;
                        d3.NonACDDuration = 124;
                        d3.TransferInCount = 1;
                        d3.TransferInConsultDuration = 124;
                        d3.TransferInFromDevice = 2301;
                        d3.TimeKey = 130258;
                        d3.CompleteTimeStamp = "20200507 130505";
                        d3.HangupTimeStamp = "20200507 130505";
                    };
                    AssertMock(res, d3, $"{msg} MergedDeviceFacts {data.DeviceID}");
                    AssertFacts(res, d3, $"{msg} MergedDeviceFacts {data.DeviceID}");
                    // Stored under DeviceFacts1, DeviceFacts2 and DeviceFacts3 by device,
                    // independent of the order the loop visits them in.
                    mCallBible.Facts.Add("DeviceFacts1", d3);
                    res.Clear(); res = null;
                }

                if (data.DeviceID == "2301")
                {
                    var res = data.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");

                    // Expected 2301 merged values are the union of its two legs: the outbound
                    // counters from leg 0 and the transfer-out counters from leg 1.
                    dynamic d4 = new ExpandoObject();
                    {
                        d4.DeviceInteractionKey = data.DeviceInteractionKey;
                        d4.InteractionKey = data.InteractionKey;
                        d4.QueueInteractionKey = data.QueueInteractionKey;
                        d4.NodeID = "2";
                        d4.DeviceID = "2301";
                        d4.DateKey = 20200507;
                        d4.OutCount = 1;
                        d4.OutDialtime = 3;
                        d4.OutDuration = 272;
                        d4.OutHoldCount = 1;
                        d4.OutHoldDuration = 109;
                        // When the legs are combined, TimeKey and CompleteTimeStamp take the
                        // outbound leg's values (130040 and 130515), not the consult leg's 130258
                        // and 130505.
                        d4.CompleteTimeStamp = "20200507 130515";
                        d4.TimeKey = 130040;

                        // These six values are the same as on the consult leg, so merging carries
                        // them over unchanged and doesn't add them to the outbound counters.
                        d4.TransferOutCount = 1;
                        d4.TransferOutDialTime = 3;
                        d4.TransferOutConsultDuration = 106;
                        d4.TransferOutConsultHoldCount = 1;
                        d4.TransferOutConsultHoldDuration = 18;
                        d4.TransferOutToDevice = 2303;

                    };
                    AssertMock(res, d4, $"{msg} MergedDeviceFacts {data.DeviceID}");
                    AssertFacts(res, d4, $"{msg} MergedDeviceFacts {data.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts2", d4);
                    res.Clear(); res = null;
                }

                if (data.DeviceID == "2302")
                {
                    var res = data.ToDictionary();
                    Assert.IsTrue(res.Count == 67, $"[{msg}] Device Fact property count has changed [{res.Count}]");

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");

                    // 2302 has one leg, so its merged values repeat that leg's values without
                    // OtherPartyDN and GlobalCallID.
                    dynamic d5 = new ExpandoObject();
                    {
                        d5.DeviceInteractionKey = data.DeviceInteractionKey;
                        d5.InteractionKey = data.InteractionKey;
                        d5.QueueInteractionKey = data.QueueInteractionKey;
                        d5.NodeID = "2";
                        d5.DeviceID = "2302";
                        d5.DateKey = 20200507;

                        d5.NonACDRingingTime = 3;
                        d5.NonACDCount = 1;
                        d5.NonACDDuration = 272;

                        d5.TimeKey = 130040;
                        d5.CompleteTimeStamp = "20200507 130515";
                        d5.HangupTimeStamp = "20200507 130515";
                    };
                    AssertMock(res, d5, $"{msg} MergedDeviceFacts {data.DeviceID}");
                    AssertFacts(res, d5, $"{msg} MergedDeviceFacts {data.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts3", d5);
                    // Clearing the actual dictionary after each check doesn't affect the expected
                    // object just stored.
                    res.Clear(); res = null;
                }
            }
        }



    }
}
