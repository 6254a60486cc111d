/*
 * Checks the call statistics produced for a single inbound call scenario against fixed expected
 * values. The call arrives at messaging port 1313, is blind-transferred to ring group 3303, and is
 * answered at extension 6303. The test first builds the configuration in Global.YoursiteDS. It
 * then calls statsMgr.Load and fetches the stats for this test's name through GetStats. Each fact
 * family (interaction, customer, queue, per-device and merged-device) gets a property-count guard,
 * key checks and a dynamic object of expected values. Most of those objects are stored in
 * mCallBible.Facts under a fixed key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void RingGroup_Circular_CustHangup()
        {
            dynamic legCrit = new System.Dynamic.ExpandoObject();
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.VoiceExtension);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.VoiceExtension);
            // Number 1313 is the DNIS expected in the interaction facts and the device that
            // transfers the call into the queue.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            // Reuses the key of the first existing exclusion-days row when the table already has
            // one, and otherwise takes the key returned by yf.AddExclusionList.
            Guid pkey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ?
            Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);

            //add a Schedule
            Guid SchedulePkey = yf.AddSchedule(Global.YoursiteDS, pkey, "Test",
            0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            //add a ring group
            Guid rgPkey = yf.AddRingGroup(Global.YoursiteDS, "3303", SchedulePkey, "3303", mMediaservers["1"].PKey, "");


            //link the extension to the ring group
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, rgPkey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, rgPkey);

            // Runs only after the extensions, port, schedule and ring group exist, and before
            // GetStats reads the results for this test.
            statsMgr.Load();
            // With no renaming, key is "RingGroup_Circular_CustHangup", which also forms label as
            // "CallScenarioCrediting.RingGroup_Circular_CustHangup".
            string key = MethodInfo.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(key);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string label = string.Format("CallScenarioCrediting.{0}", key);
            #region Interaction Facts
            InteractionFacts iFact = stats.InteractionFacts;
            var mock = iFact.ToDictionary(true);
            // A property added to or removed from the fact type fails here, before any value
            // comparison, so the expected member sets below must be revisited whenever this count
            // changes.
            Assert.IsTrue(mock.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", label, mock.Count));

            // A fresh object for each fact keeps members set for one fact from carrying into the
            // expected values of the next.
            legCrit = new System.Dynamic.ExpandoObject();
            legCrit.InteractionID = iFact.InteractionID;
            legCrit.ANI = "5555550100";
            legCrit.DNIS = "1313";
            // The call lasts 42 seconds end to end: 14:36:51 to 14:37:33.
            legCrit.StartTime = "20200409 143651";
            legCrit.EndTime = "20200409 143733";
            legCrit.CallerID = "Private";
            AssertMock(mock, string.Format("{0} InteractionFacts", label));
            AssertFacts(mock, string.Format("{0} InteractionFacts", label));
            mCallBible.Facts.Add("InteractionFacts", legCrit);

            // The mock variable is reused by every later region, so it is emptied and released
            // before being reassigned.
            iFact = null;
            mock.Clear(); mock = null;

            #endregion Interaction Facts
            #region Customer Facts

            CustomerFacts cFact = stats.CustomerFacts;
            mock = cFact.ToDictionary();
            // InteractionKey is required to be non-empty before it is copied into the expected
            // values.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(mock.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", label, mock.Count));

            legCrit = new System.Dynamic.ExpandoObject();
            legCrit.InteractionKey = cFact.InteractionKey;
            legCrit.CallerNumber = "5555550100";
            legCrit.IsInternal = false;
            legCrit.OtherPartyDN = "6303";
            legCrit.GlobalCallID = "3B45F580D65B04A25A26";
            legCrit.OfferedTimeStamp = "20200409 143651";
            // Answered at 14:36:59, eight seconds after the 14:36:51 offer, which matches the
            // queue entry at 14:36:56 plus its three-second TimeToAnswer.
            legCrit.AnsweredTimeStamp = "20200409 143659";
            legCrit.CompletedTimeStamp = "20200409 143733";
            legCrit.HangUpTimeStamp = "20200409 143733";
            // The integer keys are the offered timestamp split into parts: "20200409 143651"
            // becomes DateKey 20200409 and TimeKey 143651.
            legCrit.DateKey = 20200409; legCrit.TimeKey = 143651;
            AssertMock(mock, string.Format("{0} CustomerFacts", label));
            AssertFacts(mock, string.Format("{0} CustomerFacts", label));
            mCallBible.Facts.Add("CustomerFacts", legCrit);

            cFact = null;
            mock.Clear(); mock = null;
            #endregion Customer Facts

            #region Queue Facts

            var AllQueueFacts = stats.QueueFacts;
            // Exactly one queue, holding exactly one fact, is allowed, so the loops below run
            // their body a single time and "QueueFacts" is added to mCallBible.Facts once.
            Assert.AreEqual(AllQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(AllQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(5501)");
            Assert.AreEqual(AllQueueFacts["3303"].Values.Count, 1, "AllQueueFacts[3303].Values.Count");

            Guid queueInteractionKey = Guid.Empty;

            foreach (var list in AllQueueFacts)
            {
                if (list.Key == "3303")
                {

                    foreach (var item in list.Value)
                    {
                        QueueFacts fact = item.Value;
                        mock = fact.ToDictionary();
                        // The queue fact type is guarded at 36 properties; a change here means the
                        // expected members below need review.
                        Assert.IsTrue(mock.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", label, mock.Count));
                        Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(fact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        queueInteractionKey = fact.QueueInteractionKey;

                        legCrit = new System.Dynamic.ExpandoObject();
                        legCrit.QueueInteractionKey = fact.QueueInteractionKey;
                        legCrit.InteractionKey = fact.InteractionKey;
                        legCrit.NodeID = "1";
                        legCrit.QueueID = "3303";
                        legCrit.TimeToAnswer = 3;
                        legCrit.AnswerCount = 1;
                        // The queue receives the call by a blind transfer from port 1313, the same
                        // device whose second leg reports TransferOutToQueue 3303.
                        legCrit.TransferInCount = 1;
                        legCrit.TransferInFromDevice = "1313"; legCrit.TransferInIsBlindTransfer = 1;
                        legCrit.DateKey = 20200409;
                        // Queue entry time 14:36:56 plus TimeToAnswer 3 gives 14:36:59, the
                        // AnsweredTimeStamp in the customer facts.
                        legCrit.TimeKey = 143656;

                        AssertMock(mock, string.Format("{0} QueueFacts", label));
                        AssertFacts(mock, string.Format("{0} QueueFacts", label));
                        mCallBible.Facts.Add("QueueFacts", legCrit);

                        mock.Clear(); mock = null;

                    }
                }
            }





            #endregion Queue Facts
            #region Device Facts

            var AllDevicesFacts = stats.DeviceFacts;
            // Only ports 1313 and 6303 carry device facts; 6304 is in the ring group but has none
            // in this scenario.
            Assert.AreEqual(AllDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            // Port 1313 has two legs: the inbound call before the transfer, and the transfer leg
            // into queue 3303.
            Assert.AreEqual(AllDevicesFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)");
            Assert.AreEqual(AllDevicesFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");
            foreach (var list in AllDevicesFacts)
            {
                if (list.Key == "1313")
                {
                    {
                        // The legs are taken by position 0 and 1, so the test depends on the order
                        // in which Values enumerates them.
                        DeviceFacts fact = list.Value.Values.ElementAt(0);
                        mock = fact.ToDictionary();
                        Assert.IsTrue(mock.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", label, mock.Count));
                        Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");


                        legCrit = new System.Dynamic.ExpandoObject();
                        legCrit.DeviceInteractionKey = fact.DeviceInteractionKey;
                        legCrit.InteractionKey = fact.InteractionKey;
                        legCrit.QueueInteractionKey = fact.QueueInteractionKey;
                        legCrit.OtherPartyDN = "5555550100";
                        legCrit.GlobalCallID = "3B45F580D65B04A259D0";
                        legCrit.NodeID = "1";
                        legCrit.DeviceID = "1313";
                        legCrit.NonACDCount = 1;
                        // A NonACDDuration of 4 is the span from the 14:36:51 offer to the
                        // 14:36:55 completion of this leg.
                        legCrit.NonACDDuration = 4;
                        legCrit.CompleteTimeStamp = "20200409 143655";
                        legCrit.HangupTimeStamp = "20200409 143655";
                        legCrit.DateKey = 20200409;
                        legCrit.TimeKey = 143651;

                        AssertMock(mock, string.Format("{0} DeviceFact Legs {1}", label, list.Key));
                        AssertFacts(mock, string.Format("{0} DeviceFact Legs {1}", label, list.Key));
                        mock.Clear(); mock = null;
                    }
                    {
                        DeviceFacts fact = list.Value.Values.ElementAt(1);
                        mock = fact.ToDictionary();
                        Assert.IsTrue(mock.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", label, mock.Count));
                        Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The transfer leg is the only 1313 leg expected to carry a queue key,
                        // since it hands the call to queue 3303.
                        Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                        legCrit = new System.Dynamic.ExpandoObject();
                        legCrit.DeviceInteractionKey = fact.DeviceInteractionKey;
                        legCrit.InteractionKey = fact.InteractionKey;
                        legCrit.QueueInteractionKey = fact.QueueInteractionKey;
                        legCrit.OtherPartyDN = "3303";
                        legCrit.GlobalCallID = "3B45F580D65B04A25A1C";
                        legCrit.NodeID = "1";
                        legCrit.DeviceID = "1313";
                        legCrit.TransferOutCount = 1;
                        legCrit.TransferOutToQueue = "3303";
                        legCrit.TransferOutResultIsTransferred = 1;
                        legCrit.CompleteTimeStamp = "20200409 143655";
                        legCrit.HangupTimeStamp = "20200409 143655";
                        legCrit.DateKey = 20200409;
                        // This leg is keyed at 14:36:56, the queue entry time, not at the port's
                        // 14:36:51 start.
                        legCrit.TimeKey = 143656;

                        AssertMock(mock, string.Format("{0} DeviceFact Legs {1}", label, list.Key));
                        AssertFacts(mock, string.Format("{0} DeviceFact Legs {1}", label, list.Key));
                        mock.Clear(); mock = null;
                    }
                }
                if (list.Key == "6303")
                {
                    {
                        // Extension 6303 has exactly one fact, the answered ring-group leg.
                        DeviceFacts fact = list.Value.Values.ElementAt(0);
                        mock = fact.ToDictionary();
                        Assert.IsTrue(mock.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", label, mock.Count));
                        Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                        legCrit = new System.Dynamic.ExpandoObject();
                        legCrit.DeviceInteractionKey = fact.DeviceInteractionKey;
                        legCrit.InteractionKey = fact.InteractionKey;
                        legCrit.QueueInteractionKey = fact.QueueInteractionKey;
                        legCrit.OtherPartyDN = "5555550100";
                        legCrit.GlobalCallID = "3B45F580D65B04A25A26";
                        legCrit.NodeID = "1";
                        legCrit.DeviceID = "6303";
                        legCrit.DateKey = 20200409;
                        legCrit.TimeKey = 143656;
                        legCrit.ACDCount = 1;
                        // An ACDDuration of 34 runs from the 14:36:59 answer to the 14:37:33
                        // completion, and an ACDRingingTime of 3 runs from the 14:36:56 queue
                        // entry to the 14:36:59 answer.
                        legCrit.ACDDuration = 34;
                        legCrit.ACDRingingTime = 3;
                        legCrit.CompleteTimeStamp = "20200409 143733";
                        AssertMock(mock, string.Format("{0} DeviceFacts {1}", label, list.Key));
                        AssertFacts(mock, string.Format("{0} DeviceFacts {1}", label, list.Key));
                        mock.Clear(); mock = null;
                    }
                }
            }

            #endregion Device Facts

            #region Merged Facts

            // Merged facts hold one entry per device, so the two 1313 legs from the previous
            // region appear here as a single row.
            var MergedDevicesFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(MergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(MergedDevicesFacts.Find(item => item.DeviceID == "1313"));
            Assert.IsNotNull(MergedDevicesFacts.Find(item => item.DeviceID == "6303"));
            foreach (var fact in MergedDevicesFacts)
            {
                if (fact.DeviceID == "1313")
                {
                    mock = fact.ToDictionary();
                    Assert.IsTrue(mock.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", label, mock.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike the first raw 1313 leg, the merged 1313 row must carry a queue key,
                    // taken over from the transfer leg.
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    legCrit = new System.Dynamic.ExpandoObject();
                    legCrit.DeviceInteractionKey = fact.DeviceInteractionKey;
                    legCrit.InteractionKey = fact.InteractionKey;
                    legCrit.QueueInteractionKey = fact.QueueInteractionKey;
                    legCrit.NodeID = "1";
                    legCrit.DeviceID = "1313";
                    // The expected merged row combines both raw legs: NonACD counts and TimeKey
                    // 143651 come from the first leg, and the TransferOut members come from the
                    // second.
                    legCrit.NonACDCount = 1;
                    legCrit.NonACDDuration = 4;
                    legCrit.CompleteTimeStamp = "20200409 143655";
                    legCrit.HangupTimeStamp = "20200409 143655";
                    legCrit.TransferOutCount = 1;
                    legCrit.TransferOutToQueue = "3303";
                    legCrit.TransferOutResultIsTransferred = 1;
                    legCrit.DateKey = 20200409;
                    legCrit.TimeKey = 143651;

                    AssertMock(mock, string.Format("{0} MergedDeviceFacts {1}", label, fact.DeviceID));
                    AssertFacts(mock, string.Format("{0} MergedDeviceFacts {1}", label, fact.DeviceID));
                    // Merged 1313 is stored as "DeviceFacts1" and merged 6303 as "DeviceFacts2",
                    // whatever order the list enumerates them in.
                    mCallBible.Facts.Add("DeviceFacts1", legCrit);
                    mock.Clear(); mock = null;
                }
                if (fact.DeviceID == "6303")
                {
                    mock = fact.ToDictionary();
                    Assert.IsTrue(mock.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", label, mock.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    legCrit = new System.Dynamic.ExpandoObject();
                    legCrit.DeviceInteractionKey = fact.DeviceInteractionKey;
                    legCrit.InteractionKey = fact.InteractionKey;
                    legCrit.QueueInteractionKey = queueInteractionKey;
                    legCrit.NodeID = "1";
                    legCrit.DeviceID = "6303";
                    legCrit.DateKey = 20200409;
                    legCrit.TimeKey = 143656;
                    legCrit.ACDCount = 1;
                    legCrit.ACDDuration = 34;
                    legCrit.ACDRingingTime = 3;
                    legCrit.CompleteTimeStamp = "20200409 143733";
                    AssertMock(mock, string.Format("{0} MergedDeviceFacts {1}", label, fact.DeviceID));
                    AssertFacts(mock, string.Format("{0} MergedDeviceFacts {1}", label, fact.DeviceID));

                    mCallBible.Facts.Add("DeviceFacts2", legCrit);
                    mock.Clear(); mock = null;
                }
            }
            #endregion Merged Facts


        }
       
    }
}
