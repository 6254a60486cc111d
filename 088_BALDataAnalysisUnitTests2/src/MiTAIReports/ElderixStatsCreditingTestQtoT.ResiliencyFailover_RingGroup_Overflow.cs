/*
 * Sets up node 2 with extensions 1601, 1602, 1608 and 8203 and a ring group 1850 whose members are
 * 1601, 1602 and 1608. It then loads the statistics manager, switches the ring group to sequential
 * ringing, fetches the MiTAI call statistics for this test and checks each fact set against fixed
 * expectations. The expected call comes from 6135550100 to 1850, spends 120 seconds in the ring
 * group, then interflows to 8203, which rings for 12 seconds and is connected for 27. Each fact
 * set is checked twice: AssertMock compares its ToDictionary output with an ExpandoObject, and
 * AssertFacts compares the fact object itself. Expectations for interaction, customer, queue and
 * merged device facts are also stored in mCallBible.Facts.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using NUnit.Framework;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region [ Resiliency ]

        [Test]
        public void ResiliencyFailover_RingGroup_Overflow()
        {
            dynamic eDef = new System.Dynamic.ExpandoObject();

            // extensions
            yf.AddExtn(Global.YoursiteDS, "2", "1601");
            yf.AddExtn(Global.YoursiteDS, "2", "1602");
            yf.AddExtn(Global.YoursiteDS, "2", "1608");
            // 8203 is deliberately not added to the ring group below; it is the interflow
            // destination that the queue and device facts expect.
            yf.AddExtn(Global.YoursiteDS, "2", "8203");
            // ring group
            Guid exclusionPkey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // An existing exclusion list is reused when the dataset already has one, so repeated
            // fixture setup does not depend on a fresh list.
            Guid spkey = yf.AddSchedule(Global.YoursiteDS, exclusionPkey, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // The ring group is bound to media server "2", which matches the NodeID of "2"
            // expected in the queue and device facts.
            Guid rkey = yf.AddRingGroup(Global.YoursiteDS, "1850", spkey, "1850", ((Device)mMediaservers["2"]).PKey, string.Empty);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1601, rkey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1602, rkey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1608, rkey);


            // Load must run after all the dataset rows above are added, because GetRingGroup below
            // reads the ring group from the loaded manager.
            statsMgr.Load();

            ((RingGroup)statsMgr.GetRingGroup("2", "1850")).RingingAlgorithm = RingAlgorithm.Sequential;

            // The test's own method name is the key handed to GetStats, so renaming this method
            // changes which statistics are fetched.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = (MitaiCallStats)base.GetStats(methodName, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string pass = methodName;

            InteractionFacts icFact = stats.InteractionFacts;
            Dictionary<string, string> propList = icFact.ToDictionary(true);

            // These property counts act as tripwires: adding or removing a property on a fact
            // class fails the test until the expectations are reviewed.
            Assert.IsTrue(propList.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", pass, propList.Count));

            eDef = new System.Dynamic.ExpandoObject();
            eDef.InteractionID = icFact.InteractionID;
            eDef.ANI = "6135550100";
            eDef.DNIS = "1850";
            // The interaction spans 14:39:28 to 14:42:07, which is 159 seconds and matches the
            // customer offered and completed stamps.
            eDef.StartTime = "20200512 143928";
            eDef.EndTime = "20200512 144207";
            eDef.CallerID = "ELDERIX";

            AssertMock(propList, eDef, string.Format("{0} InteractionFacts", pass));
            AssertFacts(icFact, eDef, string.Format("{0} InteractionFacts", pass));
            mCallBible.Facts.Add("InteractionFacts", eDef);

            // cleanup - annihilate stats - we don't need to test them to this level
            icFact = null; propList.Clear(); propList = null;


            CustomerFacts cFact = stats.CustomerFacts;
            propList = cFact.ToDictionary();

            // Keys copied from the fact into eDef below can never mismatch, so non-empty checks
            // like this one are their only real test.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

            Assert.IsTrue(propList.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", pass, propList.Count));

            eDef = new System.Dynamic.ExpandoObject();
            eDef.InteractionKey = cFact.InteractionKey;
            eDef.CallerNumber = "6135550100";
            eDef.IsInternal = false;
            // OtherPartyDN is copied from the fact, so only its consistency between the dictionary
            // and the object is checked, not a fixed value.
            eDef.OtherPartyDN = cFact.OtherPartyDN;
            eDef.GlobalCallID = "3B45F580D65B013FFD74";
            eDef.OfferedTimeStamp = "20200512 143928";
            // Answered at 14:41:40, which is 132 seconds after the 14:39:28 offer: 120 seconds in
            // the ring group plus 12 seconds ringing on 8203.
            eDef.AnsweredTimeStamp = "20200512 144140";
            eDef.CompletedTimeStamp = "20200512 144207";
            eDef.DateKey = 20200512;
            // DateKey and TimeKey here come from the offered stamp of 20200512 143928.
            eDef.TimeKey = 143928;

            AssertMock(propList, eDef, string.Format("{0} CustomerFacts", pass));
            AssertFacts(cFact, eDef, string.Format("{0} CustomerFacts", pass));
            mCallBible.Facts.Add("CustomerFacts", eDef);

            // cleanup - annihilate stats - we don't need to test them to this level
            cFact = null; propList.Clear(); propList = null;


            #region [ QueueFacts ]

            // AllQueueFacts[SkillGroup.Pkey][InteractionID/CallLegID] = QueueFacts
            var qFacts = stats.QueueFacts;
            // Only one queue entry, keyed by the ring group number, and one leg within it are
            // expected. The loop below therefore checks that single leg.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("1850"), "AllQueueFacts.ContainsKey(1850)");
            Assert.AreEqual(qFacts["1850"].Values.Count, 1, "AllQueueFacts[1850].Values.Count");

            foreach (var qPair in qFacts)
            {
                if (qPair.Key == "1850")
                {
                    foreach (var qLeg in qPair.Value)
                    {
                        var qFact = qLeg.Value;

                        propList = qFact.ToDictionary();
                        Assert.IsTrue(propList.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", pass, propList.Count));

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        eDef = new System.Dynamic.ExpandoObject();
                        eDef.QueueInteractionKey = qFact.QueueInteractionKey;
                        eDef.InteractionKey = qFact.InteractionKey;
                        eDef.NodeID = "2";
                        eDef.QueueID = "1850";
                        // One interflow to 8203 after 120 seconds: 14:39:28 plus 120 s gives
                        // 14:41:28, the TimeKey expected on the 8203 device fact.
                        eDef.InterflowCount = 1;
                        eDef.InterflowDestination = "8203";
                        eDef.TimeToInterflow = 120;
                        eDef.DateKey = 20200512;
                        eDef.TimeKey = 143928;

                        AssertMock(propList, eDef, string.Format("{0} QueueFacts", pass));
                        AssertFacts(qFact, eDef, string.Format("{0} QueueFacts", pass));
                        mCallBible.Facts.Add("QueueFacts", eDef);

                        // cleanup - annihilate stats - we don't need to test them to this level
                        propList.Clear(); propList = null;
                    }
                }
            }

            #endregion


            #region [ DeviceFacts : Legs ]

            // Only 8203 produces a device fact. The ring group members 1601, 1602 and 1608 are
            // expected to have none, or the count of 1 fails.
            var dFacts = stats.DeviceFacts;
            Assert.AreEqual(dFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("8203"), "AllDevicesFacts.ContainsKey(8203)");
            Assert.AreEqual(dFacts["8203"].Values.Count, 1, "AllDevicesFacts[8203].Values.Count");
            foreach (var dPair in dFacts)
            {
                if (dPair.Key == "8203")
                {
                    // The single value is taken directly, which relies on the count assertion
                    // above having proven there is exactly one.
                    DeviceFacts dFact = dFacts["8203"].Values.ElementAt(0);

                    propList = dFact.ToDictionary();
                    Assert.IsTrue(propList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", pass, propList.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The 8203 leg is expected to have no queue link, because it is reached by
                    // interflow rather than answered in the ring group.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    eDef = new System.Dynamic.ExpandoObject();
                    eDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    eDef.InteractionKey = dFact.InteractionKey;
                    eDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    eDef.OtherPartyDN = "6135550100";
                    eDef.GlobalCallID = "3B45F580D65B013FFD74";
                    eDef.NodeID = "2";
                    eDef.DeviceID = "8203";
                    eDef.NonACDCount = 1;
                    // Ringing 12 s from 14:41:28 reaches the 14:41:40 answer, and 27 s of duration
                    // reaches the 14:42:07 completion and hangup.
                    eDef.NonACDRingingTime = 12;
                    eDef.NonACDDuration = 27;
                    eDef.CompleteTimeStamp = "20200512 144207";
                    eDef.HangupTimeStamp = "20200512 144207";
                    eDef.DateKey = 20200512;
                    // The device TimeKey is the leg start of 14:41:28, not the 14:39:28 offer used
                    // by the customer and queue facts.
                    eDef.TimeKey = 144128;

                    AssertMock(propList, eDef, string.Format("{0} DeviceFact Legs {1}", pass, dPair.Key));
                    AssertFacts(dFact, eDef, string.Format("{0} DeviceFact Legs {1}", pass, dPair.Key));

                    // cleanup - annihilate stats - we don't need to test them to this level
                    propList.Clear(); propList = null;
                }
            }

            #endregion


            #region [ MergedDeviceFacts : Legs ]

            // MergedDeviceFacts
            var mFacts = stats.MergedDeviceFacts;
            // The merged device facts are a list, so the match is made on DeviceID rather than on
            // a dictionary key.
            Assert.AreEqual(mFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mFacts.Find(item => item.DeviceID == "8203"));

            foreach (var dPair in mFacts)
            {
                if (dPair.DeviceID == "8203")
                {
                    DeviceFacts dFact = dPair;

                    propList = dFact.ToDictionary();
                    Assert.IsTrue(propList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", pass, propList.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // These expectations are the same as the device leg's, except that
                    // OtherPartyDN and GlobalCallID are not set here.
                    eDef = new System.Dynamic.ExpandoObject();
                    eDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    eDef.InteractionKey = dFact.InteractionKey;
                    eDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    eDef.NodeID = "2";
                    eDef.DeviceID = "8203";
                    eDef.NonACDCount = 1;
                    eDef.NonACDRingingTime = 12;
                    eDef.NonACDDuration = 27;
                    eDef.CompleteTimeStamp = "20200512 144207";
                    eDef.HangupTimeStamp = "20200512 144207";
                    eDef.DateKey = 20200512;
                    eDef.TimeKey = 144128;

                    AssertMock(propList, eDef, string.Format("{0} MergedDeviceFacts", pass));
                    AssertFacts(dFact, eDef, string.Format("{0} MergedDeviceFacts", pass));
                    // Only the merged device expectation is recorded under "DeviceFacts"; the
                    // per-leg device expectation above is asserted but not stored.
                    mCallBible.Facts.Add("DeviceFacts", eDef);

                    // cleanup - annihilate stats - we don't need to test them to this level
                    propList.Clear(); propList = null;
                }
            }

            #endregion
        }

        #endregion
    }
}
