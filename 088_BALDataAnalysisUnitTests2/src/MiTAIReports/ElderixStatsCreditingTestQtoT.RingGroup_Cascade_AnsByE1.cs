/*
 * Sets up two extensions, a messaging port and a ring group with a schedule, loads call
 * statistics, and checks each fact collection the statistics produce against hand-written expected
 * values. One call arrives on port 1313, is blind-transferred to ring group 3303 and is answered
 * by member 6304. The assertions follow that call through interaction, customer, queue, per-leg
 * device and merged device facts. Each section turns a fact object into a string dictionary,
 * checks its field count, builds an ExpandoObject of expected values and passes both to AssertMock
 * and AssertFacts. Several expectations are stored in mCallBible.Facts, and the queue interaction
 * key is carried forward to check the merged fact of the answering extension.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Configuration rows are added before statsMgr.Load, and statistics are read afterwards
        /// through GetStats. Expected values in every section depend on the single call scenario
        /// selected by this method's name.
        /// </summary>
        [Test]
        public void RingGroup_Cascade_AnsByE1()
        {
            dynamic oExpandoObject = new ExpandoObject();
            yf.AddExtn(Global.YoursiteDS, "1", "6303");
            yf.AddExtn(Global.YoursiteDS, "1", "6304");
            // Port 1313 is the DNIS of the interaction and the device that owns the two transfer
            // legs checked below.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");

            // Takes the first existing exclusion list when the dataset has one and otherwise
            // creates one, so the schedule receives a key in either case.
            Guid exclusionDaysKey = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0)
                ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey
                : yf.AddExclusionList(Global.YoursiteDS);

            // The same three values are passed for each of the seven entries. The returned key
            // binds the schedule to the ring group.
            Guid scheduleKey = yf.AddSchedule(Global.YoursiteDS, exclusionDaysKey,
                "Test",
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true);

            // The ring group number 3303 is later used as the queue key in QueueFacts and as the
            // transfer target of the 1313 leg.
            Guid ringGroupKey = yf.AddRingGroup(Global.YoursiteDS, "3303", scheduleKey,
                "3303", mMediaservers["1"].PKey, "");
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGroupKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGroupKey);

            // Load runs only after the extensions, port, schedule and ring group have all been
            // added.
            statsMgr.Load();

            // The method name becomes both the key passed to GetStats and part of every assertion
            // label, so renaming the test changes which statistics are fetched.
            string testName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats oStats = GetStats(testName);
            #region Stats
            Assert.IsNotNull(oStats, "Stats is NULL");
            Assert.IsNotNull(oStats.DeviceMgr, "DeviceMgr is NULL");

            string strLabel = string.Format("CallScenarioCrediting.{0}", testName);

            InteractionFacts iFact = oStats.InteractionFacts;
            // A count of 6 guards the property set. If a property is added to or removed from the
            // fact, this count and the expected object must change together.
            Dictionary<string, string> dictIFacts = iFact.ToDictionary(true);
            Assert.IsTrue(dictIFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
            oExpandoObject = new ExpandoObject();
            // The generated ID is copied from the actual fact, so it always matches. The remaining
            // fields carry the real literal expectations.
            oExpandoObject.InteractionID = iFact.InteractionID;
            oExpandoObject.ANI = "6135808009";
            oExpandoObject.DNIS = "1313";
            // StartTime and EndTime equal the offered and completed timestamps expected in
            // CustomerFacts below.
            oExpandoObject.StartTime = "20200409 083113";
            oExpandoObject.EndTime = "20200409 083444";
            oExpandoObject.CallerID = "Private";
            AssertMock(dictIFacts, oExpandoObject, string.Format("{0} InteractionFacts", strLabel));
            AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} InteractionFacts", strLabel));
            // The expectation object is kept for later use after the assertions pass; a fresh
            // object is created for each section.
            mCallBible.Facts.Add("InteractionFacts", oExpandoObject);
            // The dictionary variable is reused for each section, so it is cleared and released
            // before the next fact is read.
            iFact = null;
            dictIFacts.Clear();
            dictIFacts = null;

            CustomerFacts cFact = oStats.CustomerFacts;
            dictIFacts = cFact.ToDictionary();
            // The key is checked for emptiness before it is copied into the expectation, because
            // the copy alone would let an empty key pass.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dictIFacts.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
            oExpandoObject = new ExpandoObject();
            oExpandoObject.InteractionKey = cFact.InteractionKey;
            oExpandoObject.CallerNumber = "6135808009";
            oExpandoObject.IsInternal = false;
            oExpandoObject.OtherPartyDN = "6304";
            oExpandoObject.GlobalCallID = "3B45F580D65B049BA849";
            oExpandoObject.OfferedTimeStamp = "20200409 083113";
            // Answered ten seconds after being offered (083113 to 083123).
            oExpandoObject.AnsweredTimeStamp = "20200409 083123";
            oExpandoObject.CompletedTimeStamp = "20200409 083444";
            // Time is formated as HHmmss Elderix Grid is dmyyHHmmss
            oExpandoObject.DateKey = 20200409;
            // Written as an integer, so the time 083113 loses its leading zero and becomes 83113.
            oExpandoObject.TimeKey = 83113;
            AssertMock(dictIFacts, oExpandoObject, string.Format("{0} CustomerFacts", strLabel));
            AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} CustomerFacts", strLabel));
            mCallBible.Facts.Add("CustomerFacts", oExpandoObject);
            cFact = null;
            dictIFacts.Clear();
            dictIFacts = null;

            // Queue facts are grouped by queue number, with an inner dictionary of facts for each
            // queue interaction.
            Dictionary<string, Dictionary<string, QueueFacts>> qFacts = oStats.QueueFacts;
            Assert.AreEqual(qFacts.Count(), 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(5501)");
            Assert.AreEqual(qFacts["3303"].Values.Count, 1, "AllQueueFacts[3303].Values.Count");
            Guid queueIKey = Guid.Empty;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> aQFact in qFacts)
            {
                if (aQFact.Key == "3303")
                {
                    foreach (KeyValuePair<string, QueueFacts> qFacts1 in aQFact.Value)
                    {
                        QueueFacts qFact = qFacts1.Value;
                        dictIFacts = qFact.ToDictionary();
                        // A count of 36 guards the QueueFacts property set.
                        Assert.IsTrue(dictIFacts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", strLabel, dictIFacts.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        queueIKey = qFact.QueueInteractionKey;
                        oExpandoObject = new ExpandoObject();
                        oExpandoObject.QueueInteractionKey = qFact.QueueInteractionKey;
                        oExpandoObject.InteractionKey = qFact.InteractionKey;
                        oExpandoObject.NodeID = "1";
                        oExpandoObject.QueueID = "3303";
                        // Five seconds pass from queue entry at 083118 (TimeKey 83118) to the
                        // answer at 083123.
                        oExpandoObject.TimeToAnswer = 5;
                        oExpandoObject.AnswerCount = 1;
                        // The call came into the queue by a blind transfer from port 1313,
                        // matching the TransferOut fields on the second 1313 leg.
                        oExpandoObject.TransferInCount = 1;
                        oExpandoObject.TransferInFromDevice = "1313";
                        oExpandoObject.TransferInIsBlindTransfer = 1;
                        oExpandoObject.DateKey = 20200409;
                        // The queue interaction starts at 083118, the same time both 1313 legs
                        // complete.
                        oExpandoObject.TimeKey = 83118;
                        AssertMock(dictIFacts, oExpandoObject, string.Format("{0} QueueFacts", strLabel));
                        AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} QueueFacts", strLabel));
                        mCallBible.Facts.Add("QueueFacts", oExpandoObject);
                        dictIFacts.Clear();
                        dictIFacts = null;
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> dFacts = oStats.DeviceFacts;
            // Only 1313 and 6304 have device facts. The ring group member 6303 does not appear.
            Assert.AreEqual(dFacts.Count(), 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            Assert.AreEqual(dFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count"); //Transfer Leg
            Assert.IsTrue(dFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            Assert.AreEqual(dFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> aDFact in dFacts)
            {
                if (aDFact.Key == "1313")
                {
                    DeviceFacts dFact = aDFact.Value.ElementAt(0).Value;
                    dictIFacts = dFact.ToDictionary();
                    Assert.IsTrue(dictIFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    oExpandoObject = new ExpandoObject();
                    oExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    oExpandoObject.InteractionKey = dFact.InteractionKey;
                    oExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    oExpandoObject.OtherPartyDN = "6135808009";
                    oExpandoObject.GlobalCallID = "3B45F580D65B049BA7DA";
                    oExpandoObject.NodeID = "1";
                    oExpandoObject.DeviceID = "1313";
                    // A ringing time of 1 plus a duration of 4 spans the five seconds from 083113
                    // to 083118.
                    oExpandoObject.NonACDRingingTime = 1;
                    oExpandoObject.NonACDCount = 1;
                    oExpandoObject.NonACDDuration = 4;
                    oExpandoObject.CompleteTimeStamp = "20200409 083118";
                    oExpandoObject.HangupTimeStamp = "20200409 083118";
                    oExpandoObject.DateKey = 20200409;
                    oExpandoObject.TimeKey = 83113;
                    AssertMock(dictIFacts, oExpandoObject, string.Format("{0} DeviceFact Legs {1}", strLabel, aDFact.Key));
                    AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} DeviceFact Legs {1}", strLabel, aDFact.Key));
                    dictIFacts.Clear();
                    dictIFacts = null;

                    DeviceFacts dFact1 = aDFact.Value.ElementAt(1).Value;
                    dictIFacts = dFact1.ToDictionary();
                    Assert.IsTrue(dictIFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
                    Assert.IsTrue(dFact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact1.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    oExpandoObject = new ExpandoObject();
                    oExpandoObject.DeviceInteractionKey = dFact1.DeviceInteractionKey;
                    oExpandoObject.InteractionKey = dFact1.InteractionKey;
                    oExpandoObject.QueueInteractionKey = dFact1.QueueInteractionKey;
                    // The other party on this leg is the ring group, not the caller.
                    oExpandoObject.OtherPartyDN = "3303";
                    oExpandoObject.GlobalCallID = "3B45F580D65B049BA842";
                    oExpandoObject.NodeID = "1";
                    oExpandoObject.DeviceID = "1313";
                    oExpandoObject.TransferOutCount = 1;
                    oExpandoObject.TransferOutToQueue = "3303";
                    oExpandoObject.TransferOutResultIsTransferred = 1;
                    oExpandoObject.CompleteTimeStamp = "20200409 083118";
                    oExpandoObject.HangupTimeStamp = "20200409 083118";
                    oExpandoObject.DateKey = 20200409;
                    // The transfer leg starts at 083118, five seconds after the direct leg.
                    oExpandoObject.TimeKey = 83118;
                    AssertMock(dictIFacts, oExpandoObject, string.Format("{0} DeviceFact Legs {1}", strLabel, aDFact.Key));
                    AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} DeviceFact Legs {1}", strLabel, aDFact.Key));
                    dictIFacts.Clear();
                    dictIFacts = null;
                }
                if (aDFact.Key == "6304")
                {
                    DeviceFacts dFact = aDFact.Value.ElementAt(0).Value;
                    dictIFacts = dFact.ToDictionary();
                    Assert.IsTrue(dictIFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    oExpandoObject = new ExpandoObject();
                    oExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    oExpandoObject.InteractionKey = dFact.InteractionKey;
                    oExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    oExpandoObject.OtherPartyDN = "6135808009";
                    oExpandoObject.GlobalCallID = "3B45F580D65B049BA849";
                    oExpandoObject.NodeID = "1";
                    oExpandoObject.DeviceID = "6304";
                    // An ACD ringing time of 5 runs from 083118 to the answer at 083123. The ACD
                    // duration of 201 runs from 083123 to 083444, which is 3 minutes 21 seconds.
                    oExpandoObject.ACDRingingTime = 5;
                    oExpandoObject.ACDCount = 1;
                    oExpandoObject.ACDDuration = 201;
                    oExpandoObject.CompleteTimeStamp = "20200409 083444";
                    oExpandoObject.HangupTimeStamp = "20200409 083444";
                    oExpandoObject.DateKey = 20200409;
                    oExpandoObject.TimeKey = 83118;
                    AssertMock(dictIFacts, oExpandoObject, string.Format("{0} DeviceFacts {1}", strLabel, aDFact.Key));
                    AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} DeviceFacts {1}", strLabel, aDFact.Key));
                    dictIFacts.Clear();
                    dictIFacts = null;
                }
            }

            // The merged list holds one fact per device, so the two 1313 legs are expected as a
            // single entry.
            List<DeviceFacts> dFacts1 = oStats.MergedDeviceFacts;
            Assert.AreEqual(dFacts1.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(dFacts1.Find(item => item.DeviceID == "1313"));
            Assert.IsNotNull(dFacts1.Find(item => item.DeviceID == "6304"));
            foreach (DeviceFacts dFact in dFacts1)
            {
                if (dFact.DeviceID == "1313")
                {
                    dictIFacts = dFact.ToDictionary();
                    Assert.IsTrue(dictIFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike the first per-leg fact of 1313, the merged fact is expected to have a
                    // queue interaction key.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The expectation combines the NonACD fields of the direct leg with the
                    // TransferOut fields of the transfer leg. It keeps the direct leg's TimeKey of
                    // 83113 and sets no OtherPartyDN or GlobalCallID.
                    oExpandoObject = new ExpandoObject();
                    oExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    oExpandoObject.InteractionKey = dFact.InteractionKey;
                    oExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    oExpandoObject.NodeID = "1";
                    oExpandoObject.DeviceID = "1313";
                    oExpandoObject.NonACDRingingTime = 1;
                    oExpandoObject.NonACDCount = 1;
                    oExpandoObject.NonACDDuration = 4;
                    oExpandoObject.TransferOutCount = 1;
                    oExpandoObject.TransferOutToQueue = "3303";
                    oExpandoObject.TransferOutResultIsTransferred = 1;
                    oExpandoObject.CompleteTimeStamp = "20200409 083118";
                    oExpandoObject.HangupTimeStamp = "20200409 083118";
                    oExpandoObject.DateKey = 20200409;
                    oExpandoObject.TimeKey = 83113;
                    AssertMock(dictIFacts, oExpandoObject, string.Format("{0} MergedDeviceFacts", strLabel));
                    AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} MergedDeviceFacts", strLabel));
                    // The two merged expectations are stored under separate keys, DeviceFacts1 and
                    // DeviceFacts2.
                    mCallBible.Facts.Add("DeviceFacts1", oExpandoObject);
                    dictIFacts.Clear();
                    dictIFacts = null;
                }
                if (dFact.DeviceID == "6304")
                {
                    dictIFacts = dFact.ToDictionary();
                    Assert.IsTrue(dictIFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strLabel, dictIFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    oExpandoObject = new ExpandoObject();
                    oExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    oExpandoObject.InteractionKey = dFact.InteractionKey;
                    oExpandoObject.QueueInteractionKey = queueIKey;
                    oExpandoObject.NodeID = "1";
                    oExpandoObject.DeviceID = "6304";
                    // The ACD figures are the same as the per-leg 6304 fact, because that device
                    // had a single leg to merge.
                    oExpandoObject.ACDRingingTime = 5;
                    oExpandoObject.ACDCount = 1;
                    oExpandoObject.ACDDuration = 201;
                    oExpandoObject.CompleteTimeStamp = "20200409 083444";
                    oExpandoObject.HangupTimeStamp = "20200409 083444";
                    oExpandoObject.DateKey = 20200409;
                    oExpandoObject.TimeKey = 83118;
                    AssertMock(dictIFacts, oExpandoObject, string.Format("{0} MergedDeviceFacts", strLabel));
                    AssertFacts(dictIFacts, oExpandoObject, string.Format("{0} MergedDeviceFacts", strLabel));
                    mCallBible.Facts.Add("DeviceFacts2", oExpandoObject);
                    dictIFacts.Clear();
                    dictIFacts = null;
                }
            }

            #endregion
        }

    }
}
