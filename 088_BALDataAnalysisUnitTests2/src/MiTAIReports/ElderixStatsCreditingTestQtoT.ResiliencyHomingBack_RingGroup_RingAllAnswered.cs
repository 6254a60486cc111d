/*
 * Checks how the statistics crediting code records one external call into ring group 1850 on node
 * "2". The ring group has three member extensions, uses least-recently-used ringing, and the call
 * is answered by extension 1602. The test builds the configuration in the shared site dataset
 * through yf, loads statsMgr, then fetches results for this method's name through GetStats. Each
 * fact kind (interaction, customer, queue, device, merged device) is turned into a property
 * dictionary, its property count is pinned, and selected expected values go with it to AssertMock
 * and AssertFacts. Expected values for most kinds are then stored in mCallBible.Facts under that
 * kind's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using System.Dynamic;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>Ring group</summary>
        /// <remarks>Ring Group: Ring all answered</remarks>
        [Test]
        public void ResiliencyHomingBack_RingGroup_RingAllAnswered()
        {
            // detail is replaced by a fresh ExpandoObject for every fact kind, so expected values
            // for one kind never carry into the next.
            dynamic? detail = new ExpandoObject();

            #region Setup

            // Three extensions on node "2"; the returned statuses are not read again in this test.
            var ExtensionAddUpdateStatus1 = yf.AddExtn(Global.YoursiteDS, "2", "1601");
            var ExtensionAddUpdateStatus2 = yf.AddExtn(Global.YoursiteDS, "2", "1602");
            var ExtensionAddUpdateStatus3 = yf.AddExtn(Global.YoursiteDS, "2", "1608");

            // Reuses the first exclusion list already in the dataset, or creates one when there is
            // none, so the schedule below always gets an exclusion list key.
            var schedule_ExclusionDaysList = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList;
            Guid excludeListKey;
            if (schedule_ExclusionDaysList.Count > 0)
                excludeListKey = schedule_ExclusionDaysList[0].PKey;
            else
                excludeListKey = yf.AddExclusionList(Global.YoursiteDS);

            // The schedule is tied to the exclusion list found or created above and is then handed
            // to the ring group.
            Guid globalScheduleKey = yf.AddSchedule(Global.YoursiteDS, excludeListKey, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // Ring group 1850 is bound to node "2" through mMediaservers["2"], so mMediaservers
            // must hold an entry keyed "2" when setup runs.
            Guid rgKey = yf.AddRingGroup(Global.YoursiteDS, "1850", globalScheduleKey, "1850", mMediaservers["2"].PKey);

            //We are using commadn centre thus Destination is always a ring group -only the number changes
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1601, rgKey);
            // Members are added by extension number and linked to the group through rgKey.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1602, rgKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1608, rgKey);

            // Load runs after all dataset changes so the ring group and its members are visible to
            // statsMgr; the ringing algorithm is changed only afterwards, on the loaded object. If
            // GetRingGroup returned something other than a RingGroup, the as cast would give null
            // and the null-forgiving operator would not prevent a NullReferenceException.
            statsMgr.Load();

            // Least Recently Used Extension
            (statsMgr.GetRingGroup("2", "1850") as RingGroup)!.RingingAlgorithm = RingAlgorithm.LeastRecentlyUsed;
            #endregion

            // GetStats is given this method's own name, so renaming the test method changes which
            // stats it asks for.
            var testName = System.Reflection.MethodBase.GetCurrentMethod()!.Name;
            var stats = GetStats(testName);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            {
                #region InteractionFacts
                var iFact = stats.InteractionFacts;

                // Test is affected by the changes to SetDestinations
                // Destinations are now pre-set before calling AddFacts
                Dictionary<string, string> factExclusionList = (Dictionary<string, string>)iFact!.ToDictionary(true);
                // Pins the number of properties ToDictionary(true) reports; adding or removing a
                // property on the interaction fact fails here before any values are compared.
                Assert.IsTrue(factExclusionList.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, factExclusionList.Count));

                detail = new ExpandoObject();
                // InteractionID is copied from the fact itself, so it is carried through rather
                // than checked against a fixed value; the call runs from 18:04:35 to 18:28:03.
                detail.InteractionID = iFact!.InteractionID;
                detail.ANI = "5555550123";
                detail.DNIS = "1850";
                detail.StartTime = "20200513 180435";
                detail.EndTime = "20200513 182803";
                detail.CallerID = "ELDERIX";

                AssertMock(iFact, factExclusionList, detail, string.Format("{0} InteractionFacts", testName));
                AssertFacts(iFact, factExclusionList, detail, string.Format("{0} InteractionFacts", testName));
                mCallBible.Facts.Add("InteractionFacts", detail);
                #endregion
                // The interaction fact and its dictionary are released before the next region
                // assigns a new dictionary to factExclusionList.
                iFact = null;
                factExclusionList.Clear();
                factExclusionList = null;

                #region CustomerFacts
                var cFact = stats.CustomerFacts;

                factExclusionList = (Dictionary<string, string>)cFact!.ToDictionary();

                // The customer fact must carry a non-empty InteractionKey, since that key is
                // copied into the expectation and not otherwise checked.
                Assert.IsTrue(cFact!.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(factExclusionList.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testName, factExclusionList.Count));

                detail = new ExpandoObject();
                detail.InteractionKey = cFact!.InteractionKey;
                detail.CallerNumber = "5555550123";
                detail.IsInternal = false;
                // OtherPartyDN is taken from the fact, so only its presence in the comparison is
                // exercised, not a fixed value.
                detail.OtherPartyDN = cFact!.OtherPartyDN;
                detail.GlobalCallID = "3B45F580D65B015E1CEE";
                detail.OfferedTimeStamp = "20200513 180435";
                // Answered at 18:04:39, four seconds after the offer at 18:04:35; the queue fact
                // below expects the same four seconds.
                detail.AnsweredTimeStamp = "20200513 180439";
                detail.CompletedTimeStamp = "20200513 182803";
                detail.HangUpTimeStamp = "20200513 182803";
                // DateKey and TimeKey are the two halves of OfferedTimeStamp as integers:
                // "20200513 180435" gives 20200513 and 180435.
                detail.DateKey = 20200513;
                detail.TimeKey = 180435;

                AssertMock(cFact, factExclusionList, detail, string.Format("{0} CustomerFacts", testName));
                AssertFacts(cFact, factExclusionList, detail, string.Format("{0} CustomerFacts", testName));
                mCallBible.Facts.Add("CustomerFacts", detail);
                #endregion
                cFact = null;
                factExclusionList.Clear();
                factExclusionList = null;

                #region QueueFacts
                var allQueueFacts = stats.QueueFacts;

                // Exactly one queue is expected, keyed by the ring group number 1850, holding a
                // single fact.
                Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
                Assert.IsTrue(allQueueFacts.ContainsKey("1850"), "AllQueueFacts.ContainsKey(1850)");
                Assert.AreEqual(allQueueFacts["1850"].Values.Count, 1, "AllQueueFacts[1850].Values.Count");

                // Given the assertions above, the inner body runs once, so "QueueFacts" is added
                // to mCallBible only once.
                foreach (var queue in allQueueFacts)
                {
                    if (queue.Key == "1850")
                    {
                        foreach (var item in queue.Value)
                        {
                            var qFact = item.Value;

                            factExclusionList = (Dictionary<string, string>)qFact!.ToDictionary();

                            // Pins the queue fact at 36 reported properties.
                            Assert.IsTrue(factExclusionList.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testName, factExclusionList.Count));
                            Assert.IsTrue(qFact!.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact!.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            detail = new ExpandoObject();
                            detail.QueueInteractionKey = qFact!.QueueInteractionKey;
                            detail.InteractionKey = qFact!.InteractionKey;
                            detail.NodeID = "2";
                            detail.QueueID = "1850";
                            // TimeToAnswer 4 is answered 180439 minus offered 180435.
                            detail.TimeToAnswer = 4;
                            detail.AnswerCount = 1;
                            detail.DateKey = 20200513;
                            detail.TimeKey = 180435;

                            AssertMock(qFact, factExclusionList, detail, string.Format("{0} QueueFacts", testName));
                            AssertFacts(qFact, factExclusionList, detail, string.Format("{0} QueueFacts", testName));
                            mCallBible.Facts.Add("QueueFacts", detail);
                            factExclusionList.Clear();
                            factExclusionList = null;
                        }
                    }
                }
                #endregion

                #region DeviceFacts
                var allDeviceFacts = stats.DeviceFacts;

                //Device 1602 is first target with zero ring time so it is the lowest ID in the ring group so it will be used to answer using LRU
                Assert.AreEqual(allDeviceFacts.Count, 1, "AllDevicesFacts.Count");
                // Only the answering extension 1602 gets a device fact; members 1601 and 1608
                // produce none.
                Assert.IsTrue(allDeviceFacts.ContainsKey("1602"), "AllDevicesFacts.ContainsKey(1602)");
                Assert.AreEqual(allDeviceFacts["1602"].Values.Count, 1, "AllDevicesFacts[1602].Values.Count");

                foreach (var device in allDeviceFacts)
                {
                    if (device.Key == "1602")
                    {
                        // Reads the first value of the 1602 entry straight from the dictionary;
                        // with one value asserted above, this is the same fact the loop is
                        // visiting.
                        var dFact = allDeviceFacts["1602"].Values.ElementAt(0);

                        factExclusionList = (Dictionary<string, string>)dFact!.ToDictionary();

                        Assert.IsTrue(factExclusionList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, factExclusionList.Count));
                        Assert.IsTrue(dFact!.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact!.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The device fact must link to the interaction and to the queue
                        // interaction, all by non-empty keys.
                        Assert.IsTrue(dFact!.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        detail = new ExpandoObject();
                        detail.DeviceInteractionKey = dFact!.DeviceInteractionKey;
                        detail.InteractionKey = dFact!.InteractionKey;
                        detail.QueueInteractionKey = dFact!.QueueInteractionKey;
                        // The per-device expectation includes OtherPartyDN and GlobalCallID
                        // matching the customer side; the merged expectation below leaves both
                        // out.
                        detail.OtherPartyDN = "5555550123";
                        detail.GlobalCallID = "3B45F580D65B015E1CEE";
                        detail.NodeID = "2";
                        detail.DeviceID = "1602";
                        detail.ACDCount = 1;
                        detail.ACDRingingTime = 4;
                        // ACDDuration 1404 is the talk time from answer 18:04:39 to completion
                        // 18:28:03, which is 23 minutes 24 seconds.
                        detail.ACDDuration = 1404;
                        detail.DateKey = 20200513;
                        detail.CompleteTimeStamp = "20200513 182803";
                        detail.TimeKey = 180435;

                        AssertMock(dFact, factExclusionList, detail, string.Format("{0} DeviceFacts {1}", testName, device.Key));
                        AssertFacts(dFact, factExclusionList, detail, string.Format("{0} DeviceFacts {1}", testName, device.Key));
                        // This region records nothing in mCallBible; the device entry is stored
                        // from the merged facts instead.
                        factExclusionList.Clear();
                        factExclusionList = null;
                    }
                }
                #endregion

                #region MergedDeviceFacts
                var mergedDeviceFacts = stats.MergedDeviceFacts;

                // The merged list must hold exactly one fact, for 1602; Find returns null when no
                // element matches, failing the IsNotNull check.
                Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
                Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "1602"));
                foreach (var device in mergedDeviceFacts)
                {
                    if (device.DeviceID == "1602")
                    {
                        factExclusionList = (Dictionary<string, string>)device.ToDictionary();

                        // Merged device facts report the same 67 properties as per-device facts.
                        Assert.IsTrue(factExclusionList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, factExclusionList.Count));
                        Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        detail = new ExpandoObject();
                        detail.DeviceInteractionKey = device.DeviceInteractionKey;
                        detail.InteractionKey = device.InteractionKey;
                        detail.QueueInteractionKey = device.QueueInteractionKey;
                        detail.NodeID = "2";
                        detail.DeviceID = "1602";
                        detail.ACDCount = 1;
                        detail.ACDRingingTime = 4;
                        detail.ACDDuration = 1404;
                        detail.DateKey = 20200513;
                        detail.CompleteTimeStamp = "20200513 182803";
                        detail.TimeKey = 180435;

                        AssertMock(device, factExclusionList, detail, string.Format("{0} MergedDeviceFacts", testName));
                        AssertFacts(device, factExclusionList, detail, string.Format("{0} MergedDeviceFacts", testName));
                        // Stored under the key "DeviceFacts", so the recorded device expectation
                        // is the merged one, without OtherPartyDN and GlobalCallID.
                        mCallBible.Facts.Add("DeviceFacts", detail);
                        factExclusionList.Clear();
                        factExclusionList = null;
                    }
                }
                #endregion
            }
        }
    }
}
