/*
 * Runs one NUnit scenario in which a call on DNIS 3303 rings a ring group and ends up answered at
 * 2304, then checks the facts GetStats produces for it. The method first adds rows to
 * Global.YoursiteDS: extensions, messaging ports, a schedule, two ring groups with one extension
 * each, two agents and a queue-to-media mapping. It then calls statsMgr.Load and switches both
 * ring groups to LongestIdle. Next it checks interaction, customer, queue and device facts, the
 * last two in both raw and merged form, through AssertMock and AssertFacts. Expected values for
 * the merged views are also stored in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region Instructions
    ////// documentation
    ////// http://www.nunit.org/index.php?p=assert&r=2.6.4
    #endregion
    
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Every fact section follows the same pattern: check the property count and keys, build an
        /// ExpandoObject of expected values, run AssertMock and AssertFacts on the dictionary, then
        /// clear it so the variable can be reused.
        /// </summary>
        [Test]
        public void RingGroup_OverflowToEHDA()
        {
            // OVERRIDES
            
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.Phone);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.Phone);
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
            
            // SCHEDULES

            Guid exclusionDaysKey =
                 Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ?
                 Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey :
                 yf.AddExclusionList(Global.YoursiteDS);

            // Both SCHEDULES steps reuse the first existing exclusion list's key if the dataset
            // has one and create a list only when it is empty. The schedule then gets the same 0,
            // 90, true triple seven times.
            Guid schPKey = yf.AddSchedule(Global.YoursiteDS, exclusionDaysKey, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // QUEUES

            Guid o3303PK = yf.AddRingGroup(Global.YoursiteDS, "3303", schPKey, "3303", mMediaservers["1"].PKey, "");
            // Ring group 3303 holds extension 6304, and 3304 holds 6303. DNIS 3303 in the
            // interaction facts is the first of these groups.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, o3303PK);
            Guid o3304PK = yf.AddRingGroup(Global.YoursiteDS, "3304", schPKey, "3304", mMediaservers["1"].PKey, "");
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, o3304PK);

            // AGENTS

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // Both agents are added with "2" as the last argument, the same value the device facts
            // later expect as NodeID, while queue facts expect node "1".
            yf.AddAgent(Global.YoursiteDS, 2304, true, true, "2");

            // QUEUE/MEDIA SERVERS

            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");

            // All configuration rows are added before Load. The ring-group changes below are made
            // only afterwards, on the objects statsMgr returns.
            statsMgr.Load();
            
            ((RingGroup)statsMgr.GetRingGroup("1", "3303")).RingingAlgorithm = RingAlgorithm.LongestIdle;
            // Unlike the direct cast above, which throws if 3303 is missing or not a RingGroup,
            // the lookup for 3304 uses as, so a missing or different group skips the change
            // without failing.
            RingGroup overflowRingGroup = statsMgr.GetRingGroup("1", "3304") as RingGroup;
            if (overflowRingGroup != null)
                overflowRingGroup.RingingAlgorithm = RingAlgorithm.LongestIdle;

            // The same dynamic variable is replaced with a fresh ExpandoObject in each section, so
            // expected values never carry over between fact types.
            dynamic state = new ExpandoObject();

            ////////////////////////////////////////////////////////////////////////////

            String test = MethodBase.GetCurrentMethod().Name;

            // The name from GetCurrentMethod is "RingGroup_OverflowToEHDA". Renaming the method
            // changes both the key passed to GetStats and the metric prefix used in every
            // assertion message.
            MitaiCallStats actual = GetStats(test);
            Assert.IsNotNull(actual, "Stats is NULL");
            Assert.IsNotNull(actual.DeviceMgr, "DeviceMgr is NULL");
            // The metric string prefixes all failure messages, so a failing check shows both
            // scenario and fact type.
            String metric = String.Format("CallScenarioCrediting.{0}", test);

            #region *** INTERACTION  ***

            InteractionFacts iFact = actual.InteractionFacts;

            // This is the only ToDictionary call that passes true. The other fact types use the
            // parameterless overload.
            Dictionary<String, String> iFactDict = iFact.ToDictionary(true);
            // The count of 6 equals the six expected fields set below. A change to the
            // InteractionFacts properties fails here before any value is compared.
            Assert.IsTrue(iFactDict.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", metric, iFactDict.Count));

            state = new ExpandoObject();
            state.InteractionID = iFact.InteractionID;
            state.ANI = "5555550100";
            state.DNIS = "3303";
            state.StartTime = "20200423 133812";
            // End 133912 minus start 133812 gives one minute for the whole interaction.
            state.EndTime = "20200423 133912";
            state.CallerID = "J.Sample";

            AssertMock(iFactDict, $"{metric} InteractionFacts");
            AssertFacts(iFactDict, $"{metric} InteractionFacts");
            // The interaction expectations are stored under "InteractionFacts" only after both
            // assertions pass, because a failed assert ends the test first.
            mCallBible.Facts.Add("InteractionFacts", state);

            // The variables are cleared and nulled so the next region starts from a new dictionary
            // returned by ToDictionary.
            iFact = null;
            iFactDict.Clear();
            iFactDict = null;

            #endregion
            #region *** CUSTOMER ***

            CustomerFacts cFact = actual.CustomerFacts;
            iFactDict = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The count of 13 guards the CustomerFacts shape. Only ten of those properties get
            // expected values here.
            Assert.IsTrue(iFactDict.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", metric, iFactDict.Count));

            state = new ExpandoObject();
            state.InteractionKey = cFact.InteractionKey;
            state.CallerNumber = "5555550100";
            state.IsInternal = false;
            // OtherPartyDN is the agent 2304, not either ring-group extension, so the customer is
            // credited to the party that answered.
            state.OtherPartyDN = "2304";
            state.GlobalCallID = "3B45F580D65B004F0A3C";
            state.OfferedTimeStamp = "20200423 133812";
            // Answered 133836 minus offered 133812 gives 24 seconds from offer to answer.
            state.AnsweredTimeStamp = "20200423 133836";
            state.CompletedTimeStamp = "20200423 133912";
            state.DateKey = 20200423;
            state.TimeKey = 133812;

            AssertMock(iFactDict, $"{metric} CustomerFacts");
            AssertFacts(iFactDict, $"{metric} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", state);

            cFact = null;
            iFactDict.Clear();
            iFactDict = null;

            #endregion
            #region *** QUEUES ***

            Dictionary<String, Dictionary<String, QueueFacts>> allQueueFacts = actual.QueueFacts;
            // Only 3303 produces queue facts. The overflow ring group 3304 is configured but must
            // not appear here.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");

            foreach (KeyValuePair<String, Dictionary<String, QueueFacts>> kvp in allQueueFacts)
            {
                if (kvp.Key == "3303")
                {
                    foreach (KeyValuePair<String, QueueFacts> kvp1 in kvp.Value)
                    {
                        QueueFacts qFact = kvp1.Value;
                        iFactDict = qFact.ToDictionary();

                        // This repeats the outer key test, so the assertions run for every inner
                        // entry under 3303.
                        if (kvp.Key == "3303")
                        {
                            Assert.IsTrue(iFactDict.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", metric, iFactDict.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");


                            state = new ExpandoObject();
                            state.QueueInteractionKey = qFact.QueueInteractionKey;
                            state.InteractionKey = qFact.InteractionKey;
                            state.GlobalCallID = qFact.GlobalCallID;
                            state.NodeID = "1";
                            state.QueueID = "3303";
                            state.InterflowCount = 1;
                            // TimeToInterflow 21 is the gap from the offer at 133812 to the
                            // device's TimeKey of 133833, when the call reached 2304.
                            state.TimeToInterflow = 21;
                            // The interflow destination is the agent DN 2304, and InterflowCount 1
                            // means a single hop.
                            state.InterflowDestination = "2304";
                            state.DateKey = 20200423;
                            state.TimeKey = 133812;

                            AssertMock(iFactDict, $"{metric} QueueFacts {kvp.Key}");
                            AssertFacts(iFactDict, $"{metric} QueueFacts {kvp.Key}");

                            iFactDict.Clear();
                            iFactDict = null;
                        }
                    }
                }
            }

            // The merged view is keyed by queue ID alone, without the inner dictionary level. It
            // must still hold exactly one entry for 3303.
            Dictionary<String, QueueFacts> mergedQueueFacts = actual.MergedQueueFacts;
            Assert.AreEqual(mergedQueueFacts.Count, 1, "MergedQueueFacts.Count");
            Assert.IsTrue(mergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");

            foreach (KeyValuePair<String, QueueFacts> kvp in mergedQueueFacts)
            {
                if (kvp.Key == "3303")
                {
                    QueueFacts qFact = kvp.Value;
                    iFactDict = qFact.ToDictionary();

                    Assert.IsTrue(iFactDict.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", metric, iFactDict.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    // These expectations match the per-queue ones except that GlobalCallID is not
                    // set here.
                    state = new ExpandoObject();
                    state.QueueInteractionKey = qFact.QueueInteractionKey;
                    state.InteractionKey = qFact.InteractionKey;
                    state.NodeID = "1";
                    state.QueueID = "3303";
                    state.InterflowCount = 1;
                    state.TimeToInterflow = 21;
                    state.InterflowDestination = "2304";
                    state.DateKey = 20200423;
                    state.TimeKey = 133812;

                    AssertMock(iFactDict, $"{metric} QueueFacts");
                    AssertFacts(iFactDict, $"{metric} QueueFacts");
                    // Only the merged queue expectations go into mCallBible, under "QueueFacts".
                    mCallBible.Facts.Add("QueueFacts", state);

                    iFactDict.Clear();
                    iFactDict = null;
                }
            }

            #endregion
            #region *** DEVICES ***

            Dictionary<String, Dictionary<String, DeviceFacts>> allDevicesFacts = actual.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2304"), "AllDevicesFacts.ContainsKey(2304)");
            // This check ensures the inner dictionary has exactly one entry, so ElementAt(0) below
            // reads that sole fact.
            Assert.AreEqual(allDevicesFacts["2304"].Values.Count, 1, "AllDevicesFacts[2304].Values.Count");

            
            foreach (KeyValuePair<String, Dictionary<String, DeviceFacts>> kvp in allDevicesFacts)
            {
                if (kvp.Key == "2304")
                {
                    DeviceFacts dFact = kvp.Value.ElementAt(0).Value;
                    iFactDict = dFact.ToDictionary();
                    Assert.IsTrue(iFactDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", metric, iFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // An empty QueueInteractionKey means the device fact is not linked to the 3303
                    // queue interaction, as the scenario expects.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    state = new ExpandoObject();
                    state.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    state.InteractionKey = dFact.InteractionKey;
                    state.QueueInteractionKey = dFact.QueueInteractionKey;
                    state.OtherPartyDN = dFact.OtherPartyDN;
                    state.GlobalCallID = dFact.GlobalCallID;
                    state.NodeID = "2";
                    state.DeviceID = "2304";
                    state.DateKey = 20200423;
                    state.NonACDCount = 1;
                    // NonACDDuration 36 runs from the answer at 133836 to completion at 133912.
                    state.NonACDDuration = 36;
                    // NonACDRingingTime 3 runs from the device TimeKey of 133833 to the answer at
                    // 133836.
                    state.NonACDRingingTime = 3;
                    state.TimeKey = 133833;
                    state.CompleteTimeStamp = "20200423 133912";
                    state.HangupTimeStamp = "20200423 133912";

                    AssertMock(iFactDict, $"{metric} DeviceFacts {kvp.Key}");
                    AssertFacts(iFactDict, $"{metric} DeviceFacts {kvp.Key}");

                    iFactDict.Clear();
                    iFactDict = null;
                }
            }

            // Merged device facts come as a flat list, so the device is found by DeviceID rather
            // than by key.
            List<DeviceFacts> mergedDevicesFacts = actual.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 1, "MergedDevicesFacts.Count");
            // Find returns null when no item matches, and IsNotNull turns that into a failure.
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2304"));

            foreach (DeviceFacts dFact in mergedDevicesFacts)
            {
                if (dFact.DeviceID == "2304")
                {
                    iFactDict = dFact.ToDictionary();
                    Assert.IsTrue(iFactDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", metric, iFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    state = new ExpandoObject();
                    state.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    state.InteractionKey = dFact.InteractionKey;
                    state.QueueInteractionKey = dFact.QueueInteractionKey;
                    state.OtherPartyDN = dFact.OtherPartyDN;
                    state.GlobalCallID = dFact.GlobalCallID;
                    state.NodeID = "2";
                    state.DeviceID = "2304";
                    state.DateKey = 20200423;
                    state.NonACDCount = 1;
                    state.NonACDDuration = 36;
                    state.NonACDRingingTime = 3;
                    state.TimeKey = 133833;
                    state.CompleteTimeStamp = "20200423 133912";
                    state.HangupTimeStamp = "20200423 133912";

                    AssertMock(iFactDict, $"{metric} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(iFactDict, $"{metric} MergedDeviceFacts {dFact.DeviceID}");
                    // Only the merged device expectations go into mCallBible, under "DeviceFacts".
                    mCallBible.Facts.Add("DeviceFacts", state);

                    iFactDict.Clear();
                    iFactDict = null;
                }
            }
            #endregion
        }
    }
}
