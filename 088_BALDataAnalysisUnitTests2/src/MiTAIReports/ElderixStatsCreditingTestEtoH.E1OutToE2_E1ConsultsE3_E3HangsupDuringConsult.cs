/*
 * NUnit scenario test for an outbound call from 2301 to 2302, during which 2301 consults 2303 and
 * 2303 hangs up before the consult completes. It registers three agents and two queues, loads the
 * stats manager, and fetches the MitaiCallStats for this scenario by the test method's name. It
 * then checks the interaction, customer, queue, per-leg device and merged device facts. Each
 * expected value is built as an ExpandoObject mock and passed to both AssertMock and AssertFacts
 * with the fact's dictionary form. The interaction, customer and merged device mocks are also
 * stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
        #region Scenario4
        /// <summary>
        /// Setup must come before statsMgr.Load, so that the loaded manager sees the three agents
        /// and two queues added here.
        /// </summary>
        [Test]
        public void E1OutToE2_E1ConsultsE3_E3HangsupDuringConsult()
        {
            //requires e3 and q2
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // Each agent is registered with node "2", which is the NodeID value every device mock
            // below expects.
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            // Both queues go on media server "1". The scenario still expects no queue facts,
            // because the call never enters a queue.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            // Load runs after all AddAgent and AddQueueToMedia calls, so that the agents and
            // queues above are in place before GetStats is called.
            statsMgr.Load();

            // The method name is found by reflection and passed to GetStats, so renaming this test
            // changes which stats it asks for.
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(method);


            // Every later step dereferences stats, so a null result stops the test here with a
            // clear failure.
            Assert.IsNotNull(stats);
            // This prefix starts every assertion message below, so a failure names the test that
            // raised it.
            var msg = string.Format("CallScenarioCrediting.{0}", method);

            #region Call Was Made ? Answered ? FROM: 2301, TO: 2302 => CONSULT TO: 2303, FROM: 2301 => 2303 HANGS UP DURING CONSULT!!! NO ACDs
            //Interactions
            dynamic mock = new ExpandoObject();
            // Only this one interaction fact is checked, unlike the device facts, which are keyed
            // by device and leg.
            var iFact = stats.InteractionFacts;
            var iDict = iFact.ToDictionary(true);
            // The property count guards the shape of the fact. Adding or removing a property on
            // the interaction fact fails here before any value is compared.
            Assert.IsTrue(iDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", msg, iDict.Count));
            mock = new ExpandoObject();
            // The key is copied from the fact itself, so only its presence is compared, not a
            // fixed value.
            mock.InteractionID = iFact.InteractionID;
            mock.ANI = "2301";
            mock.DNIS = "2302";
            // StartTime and EndTime span the whole call, from the offer at 09:49:58 to completion
            // at 09:51:51. They match the customer fact's OfferedTimeStamp and CompletedTimeStamp.
            mock.StartTime = "20200505 094958";
            mock.EndTime = "20200505 095151";
            mock.CallerID = "Morgan 01 01";
            // Both assertion helpers receive the same dictionary and mock, and only the label text
            // differs between the two fact types.
            AssertMock(iDict, mock, string.Format("{0} InteractionFacts", msg));
            AssertFacts(iDict, mock, string.Format("{0} InteractionFacts", msg));
            mCallBible.Facts.Add("InteractionFacts", mock);
            // The references are dropped after checking so that later sections cannot reuse
            // interaction data by mistake.
            iFact = null;
            iDict.Clear();
            iDict = null;
            //Customer
            var cFact = stats.CustomerFacts;
            var cDict = cFact.ToDictionary();
            // The key is checked for being non-empty because its actual value is generated and
            // cannot be fixed in the mock.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen is the current number of properties on a customer fact, and any change to
            // that set fails here.
            Assert.IsTrue(cDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", msg, cDict.Count));
            mock = new ExpandoObject();
            mock.InteractionKey = cFact.InteractionKey;
            mock.CallerNumber = "2301";
            // The call runs between two internal extensions with no outside party, so it is marked
            // internal.
            mock.IsInternal = true;
            mock.OtherPartyDN = "2302";
            // This GlobalCallID is the main call's id. The consult leg of 2301 below expects a
            // different one.
            mock.GlobalCallID = "E65DAB6BB902007529D4";
            mock.OfferedTimeStamp = "20200505 094958";
            // Answered 09:50:05 minus offered 09:49:58 gives the 7 seconds of ringing and dialling
            // that the device facts expect.
            mock.AnsweredTimeStamp = "20200505 095005";
            mock.CompletedTimeStamp = "20200505 095151";
            // DateKey is the date part of the offered timestamp. TimeKey 94958 is its time part
            // read as an integer, so the leading zero is dropped.
            mock.DateKey = 20200505;
            mock.TimeKey = 94958;
            AssertMock(cDict, mock, string.Format("{0} CustomerFacts", msg));
            AssertFacts(cDict, mock, string.Format("{0} CustomerFacts", msg));
            mCallBible.Facts.Add("CustomerFacts", mock);
            cFact = null;
            cDict.Clear();
            cDict = null;
            //Queues? NoQueue Facts with 0 Route Points
            Assert.AreEqual(stats.QueueFacts.Count, 0, "allQueueFacts.Count");

            //Devices            
            //E1OutToE2_E1ConsultsE3_E3HangsupDuringConsult

            var allDeviceFacts = stats.DeviceFacts;
            // Three devices take part: 2301, 2302 and 2303. The per-leg counts that follow say
            // 2301 has two legs and the others one each.
            Assert.AreEqual(allDeviceFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count"); //2 LEGs
            Assert.IsTrue(allDeviceFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDeviceFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count"); //1 LEGs
            Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDeviceFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count"); //1 LEGs
            // The loop checks each device under its own key branch. The count and ContainsKey
            // checks above ensure all three branches run exactly once.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvDevice in allDeviceFacts)
            {
                if (kvDevice.Key == "2303") //E3 FIRST LEG - INBOUND
                {
                    // Leg 0 is the first entry in the inner dictionary's enumeration order, and
                    // the leg numbers in the messages follow that order.
                    var dFact = kvDevice.Value.ElementAt(0).Value;
                    var dDict = dFact.ToDictionary();
                    // Device facts currently have 67 properties. This check repeats for every leg
                    // and every merged fact.
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The key must be empty because no queue handled this call, which matches the
                    // zero queue facts above.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are copied from the fact itself, so they pass
                    // whatever value they hold and are not really checked for this leg.
                    mock.OtherPartyDN = dFact.OtherPartyDN;
                    mock.GlobalCallID = dFact.GlobalCallID;
                    mock.NodeID = "2";
                    mock.DeviceID = "2303";
                    mock.DateKey = 20200505;
                    // The consult rang from 09:51:14 to 09:51:21, which gives 7 seconds of
                    // ringing. Talk lasted from 09:51:21 to the hangup at 09:51:38, which gives 17
                    // seconds. The same 17 seconds appears as the consult duration here and on
                    // 2301's consult leg.
                    mock.NonACDRingingTime = 7;
                    mock.NonACDCount = 1;
                    mock.NonACDDuration = 17;
                    mock.TransferInCount = 1;
                    // The source device is an integer here, not a string like DeviceID, so the
                    // mock uses a number.
                    mock.TransferInFromDevice = 2301;
                    mock.TransferInConsultDuration = 17;
                    // TimeKey 95114 is the start of the consult leg, not of the main call, because
                    // this device joined only through the consult.
                    mock.TimeKey = 95114;
                    mock.CompleteTimeStamp = "20200505 095138";
                    mock.HangupTimeStamp = "20200505 095138";
                    AssertMock(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 0));
                    AssertFacts(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 0));
                    dDict.Clear();
                    dDict = null;
                }
                if (kvDevice.Key == "2301") //E1 FIRST LEG - OUTBOUND, SECOND LEG - CONSULT
                {
                    // Leg 0 of 2301 is the original outbound call to 2302. Leg 1 below is the
                    // consult to 2303.
                    var dFact = kvDevice.Value.ElementAt(0).Value;
                    var dDict = dFact.ToDictionary();
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.OtherPartyDN = dFact.OtherPartyDN;
                    mock.GlobalCallID = dFact.GlobalCallID;
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200505;
                    mock.OutCount = 1;
                    mock.OutDialtime = 7;
                    // The outbound duration counts from answer at 09:50:05 to completion at
                    // 09:51:51, which is 106 seconds. Dial time is the 7 seconds before the
                    // answer.
                    mock.OutDuration = 106;
                    mock.OutHoldCount = 1;
                    // The 28 seconds of hold overlap the consult window on leg 1, because the
                    // original call is held while 2301 consults.
                    mock.OutHoldDuration = 28;
                    mock.CompleteTimeStamp = "20200505 095151";
                    mock.TimeKey = 94958;
                    AssertMock(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 0));
                    AssertFacts(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 0));
                    dDict.Clear();
                    dDict = null;
                    // The same variables are reused for the second leg after the first leg's
                    // dictionary has been cleared.
                    dFact = kvDevice.Value.ElementAt(1).Value;
                    dDict = dFact.ToDictionary();
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.OtherPartyDN = dFact.OtherPartyDN;
                    // Unlike the other legs, this GlobalCallID is fixed in the mock, so the
                    // consult leg must carry its own call id, distinct from the customer fact's.
                    mock.GlobalCallID = "E65DAB6BB90200752FC4";
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200505;
                    mock.TransferOutCount = 1;
                    mock.TransferOutDialTime = 7;
                    // TransferOutToDevice is an integer, matching TransferInFromDevice 2301 on the
                    // 2303 leg, so the two sides of the consult point at each other.
                    mock.TransferOutToDevice = 2303;
                    mock.TransferOutConsultDuration = 17;
                    // The consult leg ends at 09:51:38, when 2303 hangs up, which is earlier than
                    // the 09:51:51 completion of leg 0.
                    mock.CompleteTimeStamp = "20200505 095138";
                    mock.TimeKey = 95114;
                    AssertMock(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 1));
                    AssertFacts(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 1));
                    dDict.Clear();
                    dDict = null;
                }
                if (kvDevice.Key == "2302") //E2 FIRST LEG - INBOUND
                {
                    // 2302 has a single inbound leg that lasts the whole call, so its timing
                    // matches the customer fact.
                    var dFact = kvDevice.Value.ElementAt(0).Value;
                    var dDict = dFact.ToDictionary();
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.OtherPartyDN = dFact.OtherPartyDN;
                    mock.GlobalCallID = dFact.GlobalCallID;
                    mock.NodeID = "2";
                    mock.DeviceID = "2302";
                    mock.DateKey = 20200505;
                    mock.NonACDRingingTime = 7;
                    mock.NonACDCount = 1;
                    // 09:50:05 to 09:51:51 gives 106 seconds, equal to 2301's OutDuration on the
                    // same call.
                    mock.NonACDDuration = 106;
                    mock.TimeKey = 94958;
                    mock.CompleteTimeStamp = "20200505 095151";
                    mock.HangupTimeStamp = "20200505 095151";
                    AssertMock(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 0));
                    AssertFacts(dDict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", msg, kvDevice.Key, 0));
                    dDict.Clear();
                    dDict = null;
                }
            }

            //Merged - OtherPartyDN is not checked
            var mFactList = stats.MergedDeviceFacts;
            // Merging gives one fact per device, three in all, however many legs each device had.
            Assert.AreEqual(mFactList.Count, 3, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mFactList.Find(item => item.DeviceID == "2303"));
            Assert.IsNotNull(mFactList.Find(item => item.DeviceID == "2302"));
            Assert.IsNotNull(mFactList.Find(item => item.DeviceID == "2301"));
            // As in the per-leg loop, each branch tests DeviceID, and the Find checks above ensure
            // every branch is taken.
            foreach (DeviceFacts mFact in mFactList)
            {
                if (mFact.DeviceID == "2303")
                {
                    //MergedDeviceFacts #1: mFact.DeviceID == "2303"   
                    var dDict = mFact.ToDictionary();
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // Merged mocks set neither OtherPartyDN nor GlobalCallID, so the merged facts
                    // are checked without either field.
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    mock.InteractionKey = mFact.InteractionKey;
                    mock.QueueInteractionKey = mFact.QueueInteractionKey;
                    mock.NodeID = "2";
                    mock.DeviceID = "2303";
                    mock.DateKey = 20200505;
                    mock.NonACDRingingTime = 7;
                    mock.NonACDCount = 1;
                    mock.NonACDDuration = 17;
                    mock.TransferInCount = 1;
                    mock.TransferInFromDevice = 2301;
                    mock.TransferInConsultDuration = 17;
                    mock.TimeKey = 95114;
                    mock.CompleteTimeStamp = "20200505 095138";
                    mock.HangupTimeStamp = "20200505 095138";
                    AssertMock(dDict, mock, string.Format("{0} MergedDeviceFacts {1}", msg, mFact.DeviceID));
                    AssertFacts(dDict, mock, string.Format("{0} MergedDeviceFacts {1}", msg, mFact.DeviceID));
                    // The mCallBible keys are tied to the device, not to the enumeration order, so
                    // "DeviceFacts1" always holds 2303's mock.
                    mCallBible.Facts.Add("DeviceFacts1", mock);
                    dDict.Clear();
                    dDict = null;
                }

                if (mFact.DeviceID == "2301")
                {
                    //MergedDeviceFacts #2: mFact.DeviceID == "2301"                                                                        
                    var dDict = mFact.ToDictionary();
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    mock.InteractionKey = mFact.InteractionKey;
                    mock.QueueInteractionKey = mFact.QueueInteractionKey;
                    mock.NodeID = "2";
                    // The merged 2301 fact must combine both legs: the Out fields from leg 0 and
                    // the TransferOut fields from leg 1.
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200505;
                    mock.OutCount = 1;
                    mock.OutDialtime = 7;
                    mock.OutDuration = 106;
                    mock.OutHoldCount = 1;
                    mock.OutHoldDuration = 28;
                    // The completion time and TimeKey come from leg 0 (09:51:51 and 94958), not
                    // from the consult leg, so the merged fact keeps the original call's span.
                    mock.CompleteTimeStamp = "20200505 095151";
                    mock.TimeKey = 94958;
                    mock.TransferOutCount = 1;
                    mock.TransferOutDialTime = 7;
                    // The consult totals from leg 1 carry into the merged fact unchanged, because
                    // 2301 made only one consult.
                    mock.TransferOutToDevice = 2303;
                    mock.TransferOutConsultDuration = 17;
                    AssertMock(dDict, mock, string.Format("{0} MergedDeviceFacts {1}", msg, mFact.DeviceID));
                    AssertFacts(dDict, mock, string.Format("{0} MergedDeviceFacts {1}", msg, mFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", mock);
                    dDict.Clear();
                    dDict = null;
                }

                // The merged fact for 2302 has the same values as its single leg, since there was
                // nothing else to merge.
                if (mFact.DeviceID == "2302")
                {
                    //MergedDeviceFacts #3: mFact.DeviceID == "2302"                                                         
                    var dDict = mFact.ToDictionary();
                    Assert.IsTrue(dDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, dDict.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    mock.InteractionKey = mFact.InteractionKey;
                    mock.QueueInteractionKey = mFact.QueueInteractionKey;
                    mock.NodeID = "2";
                    mock.DeviceID = "2302";
                    mock.DateKey = 20200505;
                    mock.NonACDRingingTime = 7;
                    mock.NonACDCount = 1;
                    mock.NonACDDuration = 106;
                    mock.TimeKey = 94958;
                    mock.CompleteTimeStamp = "20200505 095151";
                    mock.HangupTimeStamp = "20200505 095151";
                    AssertMock(dDict, mock, string.Format("{0} MergedDeviceFacts {1}", msg, mFact.DeviceID));
                    AssertFacts(dDict, mock, string.Format("{0} MergedDeviceFacts {1}", msg, mFact.DeviceID));
                    // This is the third and last merged mock stored, after the interaction and
                    // customer entries saved earlier.
                    mCallBible.Facts.Add("DeviceFacts3", mock);
                    dDict.Clear();
                    dDict = null;
                }

                //No Queue Devices (for this case)
            }



            #endregion
        }
        #endregion
    }
}
