/*
 * Drives one recorded call scenario through the crediting statistics and checks each fact table it
 * produces. The test sets up two analog extensions, a messaging port and a ring group with its
 * schedule, loads the stats manager, then fetches the stats for the scenario named after this
 * method. For each fact kind it turns the fact into a property dictionary, pins the property
 * count, gathers the expected values into a dynamic object and passes the dictionary to AssertMock
 * and AssertFacts. Per-leg queue and device facts are checked before their merged forms, and only
 * the merged forms go into mCallBible.Facts. The merged queue loop must run before the merged
 * device loop, because it supplies the queue interaction key expected on the 6304 device fact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT:ElderixStatsCreditingParent
    {
        /// <summary>
        /// The call enters on messaging port 1313, is blind-transferred into ring group 3303 and is
        /// answered by member extension 6304, while the other member, 6303, gets no device fact at
        /// all.
        /// </summary>
        [Test]
         public void RingGroup_TerminalCascade_AnsByE1()
        {
            dynamic myExp = new System.Dynamic.ExpandoObject();
            // The same extension numbers are passed again as integers when they are added to the
            // ring group below, so change both places together.
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.Analog);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.Analog);
            // Port 1313 on media server "1" is the call's DNIS and the first device it reaches,
            // and the device facts below expect two legs on it.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            Guid tblConfigExclusion;
            // Reuses the first exclusion list already in the shared dataset and creates one only
            // when the list is empty, so repeated setups do not add extra lists.
            if (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0)
            {
                tblConfigExclusion = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey;
            }
            else
            {
                tblConfigExclusion = yf.AddExclusionList(Global.YoursiteDS);
            }
            // After the exclusion list and the name, the schedule takes seven identical (0, 90,
            // true) triples, so keep them consistent if the ring group needs a different schedule.
            Guid scheduleKey1 = yf.AddSchedule(Global.YoursiteDS, tblConfigExclusion, "Test",
                                  0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true,
                                  0, 90, true, 0, 90, true);
            // The ring group number "3303" is also the key used to look up queue facts below, so
            // both must change together.
            Guid ringGroupKey1 = yf.AddRingGroup(Global.YoursiteDS, @"3303", scheduleKey1, "3303",
                mMediaservers["1"].PKey, string.Empty);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGroupKey1);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGroupKey1);
            // Load comes after every configuration call, so keep any new configuration above it so
            // that it is present when the manager loads.
            statsMgr.Load();

            // The scenario passed to GetStats is this method's name, so renaming the method
            // changes which scenario is fetched.
            string callScenario = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(callScenario);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            // Every assertion message starts with this header, so a failure names both the
            // scenario and the fact section.
            string header = string.Format("CallScenarioCrediting.{0}", callScenario);

            // *** InteractionFacts
            InteractionFacts iFacts = stats.InteractionFacts;
            Dictionary<string, string> props = iFacts.ToDictionary(true);
            // The count check fails whenever a property is added to or removed from
            // InteractionFacts, so the expectations here must be revisited; the same guard pins 13
            // customer, 36 queue and 67 device properties below.
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", header, props.Count));

            // A fresh object is created so nothing from an earlier section lingers. Run-generated
            // values such as InteractionID, keys and GlobalCallID are copied from the fact itself,
            // and the rest are literal values from the recorded call.
            myExp = new System.Dynamic.ExpandoObject();
            myExp.InteractionID = iFacts.InteractionID;
            myExp.ANI = @"6135550100";
            myExp.DNIS = @"1313";
            myExp.StartTime = @"20200416 085251";
            myExp.EndTime = @"20200416 085330";
            myExp.CallerID = @"Private";
            AssertMock(props, string.Format("{0} InteractionFacts", header));
            AssertFacts(props, string.Format("{0} InteractionFacts", header));
            // Stored under "InteractionFacts"; of the later sections, only the merged queue and
            // merged device expectations are stored, not the per-leg ones.
            mCallBible.Facts.Add("InteractionFacts", myExp);
            iFacts = null;
            props.Clear();
            props = null;

            // *** CustomerFacts
            CustomerFacts cFact = stats.CustomerFacts;
            props = cFact.ToDictionary();
            // The customer fact must already be linked to an interaction, so its InteractionKey
            // cannot be empty.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, @"cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", header, props.Count));
            myExp = new System.Dynamic.ExpandoObject();
            myExp.InteractionKey = cFact.InteractionKey;
            myExp.CallerNumber = @"6135550100";
            myExp.IsInternal = false;
            myExp.GlobalCallID = cFact.GlobalCallID;
            myExp.OtherPartyDN = cFact.OtherPartyDN;
            myExp.OfferedTimeStamp = @"20200416 085251";
            myExp.CompletedTimeStamp = @"20200416 085330";
            // The answer at 085302 comes 11 seconds after the offer at 085251 and 28 seconds
            // before completion at 085330, which matches the ACDDuration of 28 expected on 6304
            // below.
            myExp.AnsweredTimeStamp = @"20200416 085302";
            myExp.DateKey = 20200416;
            // TimeKey is the clock part of the offered time stamp read as an integer, so "085251"
            // becomes 85251 with its leading zero dropped.
            myExp.TimeKey = 85251;
            AssertMock(props, string.Format("{0} CustomerFacts", header));
            AssertFacts(props, string.Format("{0} CustomerFacts", header));
            mCallBible.Facts.Add("CustomerFacts", myExp);
            cFact = null;
            props.Clear();
            props = null;
                         
            // *** QueueFacts
            Dictionary<string, Dictionary<string, QueueFacts>> mergedQueueFacts = stats.QueueFacts;
            // QueueFacts is keyed first by queue number and then by an inner key per queue leg,
            // and this scenario must produce exactly one queue, 3303.
            Assert.AreEqual(mergedQueueFacts.Count, 1, "MergedQueueFacts .Count");
            Assert.IsTrue(mergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts .ContainsKey(3303)");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in mergedQueueFacts)
            {
                if (kvp.Key == @"3303")
                {
                    foreach (KeyValuePair<string, QueueFacts> kvpmQ in kvp.Value)
                    {
                        QueueFacts qFact = kvpmQ.Value;
                        props = qFact.ToDictionary();
                        if (kvp.Key == "3303")
                        {
                            Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", header, props.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, @"qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, @"qFact.InteractionKey != Guid.Empty");

                            myExp = new System.Dynamic.ExpandoObject();
                            myExp.QueueInteractionKey = qFact.QueueInteractionKey;
                            myExp.InteractionKey = qFact.InteractionKey;
                            myExp.GlobalCallID = qFact.GlobalCallID;
                            myExp.NodeID = @"1";
                            myExp.QueueID = @"3303";
                            myExp.AnswerCount = 1;
                            // TimeToAnswer 3 is the gap from queue entry at 085259 (this fact's
                            // TimeKey and the moment port 1313's legs end) to the answer at
                            // 085302.
                            myExp.TimeToAnswer = 3;
                            myExp.TransferInCount = 1;
                            // The call reaches the queue by a blind transfer from port 1313, which
                            // matches TransferOutToQueue on that port's second leg.
                            myExp.TransferInFromDevice = @"1313";
                            myExp.TransferInIsBlindTransfer = 1;
                            myExp.DateKey = 20200416;
                            myExp.TimeKey = 85259;
                            AssertMock(props, string.Format("{0} QueueFacts", header));
                            AssertFacts(props, string.Format("{0} QueueFacts", header));
                            props.Clear();
                            props = null;
                        }
                    }
                }
            }

            // MergedQueueFacts flattens the inner level into one fact per queue number, and its
            // expectation leaves out the GlobalCallID that the per-leg one includes.
            Dictionary<string, QueueFacts> mergedQueueFacts1 = stats.MergedQueueFacts;
            Assert.AreEqual(mergedQueueFacts1.Count, 1, "MergedQueueFacts .Count");
            Assert.IsTrue(mergedQueueFacts1.ContainsKey("3303"), "MergedQueueFacts .ContainsKey(5501)");

            Guid queueInteractionKey = Guid.Empty;
            foreach (KeyValuePair<string, QueueFacts> kvp in mergedQueueFacts1)
            {
                if (kvp.Key == "3303")
                {
                    QueueFacts qFact = kvp.Value;
                    props = qFact.ToDictionary();
                    Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", header, props.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, @"qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, @"qFact.InteractionKey != Guid.Empty");
                    // This key is saved for the merged 6304 device fact, which is expected to
                    // point at this queue interaction; if 3303 were not found it would stay
                    // Guid.Empty.
                    queueInteractionKey = qFact.QueueInteractionKey;

                    myExp = new System.Dynamic.ExpandoObject();
                    myExp.QueueInteractionKey = qFact.QueueInteractionKey;
                    myExp.InteractionKey = qFact.InteractionKey;
                    myExp.NodeID = @"1";
                    myExp.QueueID = @"3303";
                    myExp.AnswerCount = 1;
                    myExp.TimeToAnswer = 3;
                    myExp.TransferInCount = 1;
                    myExp.TransferInFromDevice = @"1313";
                    myExp.TransferInIsBlindTransfer = 1;
                    myExp.DateKey = 20200416;
                    myExp.TimeKey = 85259;
                    AssertMock(props, string.Format("{0} QueueFacts", header));
                    AssertFacts(props, string.Format("{0} QueueFacts", header));
                    mCallBible.Facts.Add("QueueFacts", myExp);
                    props.Clear();
                    props = null;
                }
            }

            // ****** DeviceMgr part
            Dictionary<string, Dictionary<string, DeviceFacts>> devicesFacts = stats.DeviceFacts;
            // Only 1313 and 6304 get device facts: 1313 has two legs, one before and one for its
            // transfer into the queue, and 6304 has one.
            Assert.AreEqual(devicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(devicesFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            Assert.AreEqual(devicesFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");
            Assert.IsTrue(devicesFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            Assert.AreEqual(devicesFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in devicesFacts)
            {
                if (kvp.Key == "1313")
                {
                    // Legs are taken by position, so this relies on the inner dictionary yielding
                    // the pre-transfer leg first and the transfer leg second.
                    DeviceFacts dFact = devicesFacts["1313"].Values.ElementAt(0);
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    // The first leg happens before the call reaches the queue, so its
                    // QueueInteractionKey must be empty and its other party is the outside caller.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, @"dFact.QueueInteractionKey == Guid.Empty");
                    myExp = new System.Dynamic.ExpandoObject();
                    myExp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    myExp.InteractionKey = dFact.InteractionKey;
                    myExp.QueueInteractionKey = dFact.QueueInteractionKey;
                    myExp.OtherPartyDN = @"6135550100";
                    myExp.GlobalCallID = dFact.GlobalCallID;
                    myExp.NodeID = @"1";
                    myExp.DeviceID = @"1313";
                    myExp.NonACDRingingTime = 4;
                    myExp.NonACDCount = 1;
                    myExp.NonACDDuration = 4;
                    // Both port legs end at 085259, when the call is handed to the queue, which is
                    // also the TimeKey of the queue fact and of the second leg.
                    myExp.HangupTimeStamp = @"20200416 085259";
                    myExp.CompleteTimeStamp = @"20200416 085259";
                    myExp.DateKey = 20200416;
                    myExp.TimeKey = 85251;
                    AssertMock(props, string.Format("{0} DeviceFact Leg 1 {1}", header, kvp.Key));
                    AssertFacts(props, string.Format("{0} DeviceFact Leg 1 {1}", header, kvp.Key));
                    props.Clear();
                    props = null;

                    dFact = devicesFacts["1313"].Values.ElementAt(1);
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    // The second leg is the transfer into the queue, so it carries a queue key,
                    // its other party is 3303, and it credits a transfer out rather than a non-ACD
                    // call.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    myExp = new System.Dynamic.ExpandoObject();
                    myExp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    myExp.InteractionKey = dFact.InteractionKey;
                    myExp.QueueInteractionKey = dFact.QueueInteractionKey;
                    myExp.OtherPartyDN = @"3303";
                    myExp.GlobalCallID = dFact.GlobalCallID;
                    myExp.NodeID = @"1";
                    myExp.DeviceID = @"1313";
                    myExp.TransferOutCount = 1;
                    myExp.TransferOutToQueue = @"3303";
                    myExp.TransferOutResultIsTransferred = 1;
                    myExp.HangupTimeStamp = @"20200416 085259";
                    myExp.CompleteTimeStamp = @"20200416 085259";
                    myExp.DateKey = 20200416;
                    myExp.TimeKey = 85259;
                    AssertMock(props, string.Format("{0} DeviceFact Leg 2 {1}", header, kvp.Key));
                    AssertFacts(props, string.Format("{0} DeviceFact Leg 2 {1}", header, kvp.Key));
                    props.Clear();
                    props = null;
                }

                if (kvp.Key == "6304")
                {
                    DeviceFacts dFact = devicesFacts["6304"].Values.ElementAt(0);
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    // 6304 answered through the queue, so its fact is ACD: 3 seconds ringing
                    // (085259 to 085302) and 28 seconds connected (085302 to 085330).
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    myExp = new System.Dynamic.ExpandoObject();
                    myExp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    myExp.InteractionKey = dFact.InteractionKey;
                    myExp.QueueInteractionKey = dFact.QueueInteractionKey;
                    myExp.NodeID = @"1";
                    myExp.DeviceID = @"6304";
                    myExp.OtherPartyDN = dFact.OtherPartyDN;
                    myExp.GlobalCallID = dFact.GlobalCallID;
                    myExp.ACDCount = 1;
                    myExp.ACDDuration = 28;
                    myExp.ACDRingingTime = 3;
                    myExp.DateKey = 20200416;
                    myExp.CompleteTimeStamp = @"20200416 085330";
                    myExp.HangupTimeStamp = @"20200416 085330";
                    // TimeKey 85259 is when the call reached this device through the queue, not
                    // the call's offered time of 85251.
                    myExp.TimeKey = 85259;
                    AssertMock(props, string.Format("{0} DeviceFacts {1}", header, kvp.Key));
                    AssertFacts(props, string.Format("{0} DeviceFacts {1}", header, kvp.Key));
                    props.Clear();
                    props = null;
                }
            }

            // MergedDeviceFacts is a flat list with one entry per device, so the two 1313 legs
            // collapse into a single entry.
            List<DeviceFacts> deviceFactsList = stats.MergedDeviceFacts;
            Assert.AreEqual(deviceFactsList.Count, 2, @"MergedDevicesFacts.Count");
            Assert.IsNotNull(deviceFactsList.Find(item => { return item.DeviceID == @"1313"; }));
            Assert.IsNotNull(deviceFactsList.Find(item => { return item.DeviceID == @"6304"; }));

            foreach (DeviceFacts dFact in deviceFactsList)
            {
                if (dFact.DeviceID == @"1313")
                {
                    // The merged 1313 fact takes the non-ACD counts and TimeKey 85251 from the
                    // first leg and the queue key and TransferOut fields from the second, so its
                    // QueueInteractionKey is no longer empty.
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header
                        ,props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    myExp = new System.Dynamic.ExpandoObject();
                    myExp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    myExp.InteractionKey = dFact.InteractionKey;
                    myExp.QueueInteractionKey = dFact.QueueInteractionKey;
                    myExp.NodeID = @"1";
                    myExp.DeviceID = @"1313";
                    myExp.NonACDCount = 1;
                    myExp.NonACDDuration = 4;
                    myExp.NonACDRingingTime = 4;
                    myExp.HangupTimeStamp = @"20200416 085259";
                    myExp.CompleteTimeStamp = @"20200416 085259";
                    myExp.DateKey = 20200416;
                    myExp.TimeKey = 85251;
                    myExp.TransferOutCount = 1;
                    myExp.TransferOutToQueue = @"3303";
                    myExp.TransferOutResultIsTransferred = 1;
                    AssertMock(props, string.Format("{0} MergedDeviceFacts {1}", header, dFact.DeviceID));
                    AssertFacts(props, string.Format("{0} MergedDeviceFacts {1}", header, dFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts1", myExp);
                    props.Clear();
                    props = null;
                }
                if (dFact.DeviceID == @"6304")
                {
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header
                        , props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    myExp = new System.Dynamic.ExpandoObject();
                    myExp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    myExp.InteractionKey = dFact.InteractionKey;
                    // Set to the merged queue fact's key saved above rather than the device's own
                    // value, so the expectation ties 6304 to queue interaction 3303.
                    myExp.QueueInteractionKey = queueInteractionKey;
                    myExp.NodeID = @"1";
                    myExp.DeviceID = @"6304";
                    myExp.OtherPartyDN = dFact.OtherPartyDN;
                    myExp.GlobalCallID = dFact.GlobalCallID;
                    myExp.ACDCount = 1;
                    myExp.ACDDuration = 28;
                    myExp.ACDRingingTime = 3;
                    myExp.DateKey = 20200416;
                    myExp.CompleteTimeStamp = @"20200416 085330";
                    myExp.HangupTimeStamp = @"20200416 085330";
                    myExp.TimeKey = 85259;
                    AssertMock(props, string.Format("{0} MergedDeviceFacts {1}", header, dFact.DeviceID));
                    AssertFacts(props, string.Format("{0} MergedDeviceFacts {1}", header, dFact.DeviceID));
                    // Stored under "DeviceFacts2", separately from the 1313 entry under
                    // "DeviceFacts1", which keeps one stored expectation per device.
                    mCallBible.Facts.Add("DeviceFacts2", myExp);
                    props.Clear();
                    props = null;
                }
            }
        }
    }
}
