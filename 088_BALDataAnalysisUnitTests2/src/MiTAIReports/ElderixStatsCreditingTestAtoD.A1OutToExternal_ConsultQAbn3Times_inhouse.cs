/*
 * Checks one call scenario end to end: it calls yf.AddAgent for device 2302 and yf.AddQueueToMedia
 * for queue "3301", then calls statsMgr.Load() and fetches the stats stored under this test
 * method's name. It then walks the result in a fixed order: interaction facts, customer facts, the
 * four per-leg device facts for 2302, and the single merged device fact. Each step turns the
 * actual fact into a property dictionary, guards its property count, and builds an ExpandoObject
 * of expected values. That dictionary and expected object go to AssertMock and AssertFacts. The
 * interaction, customer and merged expected objects are then stored in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using System.Dynamic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region ElderixStatsCreditingTestAToD inherits ElderixStatsCreditingParent

    /// <summary>
    ///   This is a test class for ElderixStatsCreditingTestAToD and is intended to contain all ElderixStatsCreditingTestAToD Unit Tests
    /// </summary>
    [TestFixture()]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test()]
        public void A1OutToExternal_ConsultQAbn3Times_inhouse()
        {
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "4");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");

            statsMgr.Load();
            // Reflection yields "A1OutToExternal_ConsultQAbn3Times_inhouse", and that string is
            // the key passed to GetStats. Renaming this method changes which stats are fetched.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MiTAIFacts.MitaiCallStats stats = GetStats(methodName);

            Assert.IsNotNull(stats);
            
            // For this method the prefix is
            // "CallScenarioCrediting.A1OutToExternal_ConsultQAbn3Times_inhouse". It labels every
            // assertion message below, so a failure names both the scenario and the fact.
            string methodPrefix = string.Format("CallScenarioCrediting.{0}", methodName);
            dynamic expandoObject = new ExpandoObject();
            var fact = stats.InteractionFacts;
            var property = ElderixFactsExtensions.ToDictionary(fact, true);
            // The count check catches a property being added to or removed from the interaction
            // fact type. The expected object below sets five of the six properties.
            Assert.IsTrue( property.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", methodPrefix, property.Count));


            expandoObject = new ExpandoObject();
            // InteractionID is copied from the actual fact, so the comparison cannot catch a wrong
            // ID. Only the timestamps and numbers below are truly checked.
            expandoObject.InteractionID = fact.InteractionID;
            expandoObject.StartTime = "20210106 125305";
            expandoObject.EndTime = "20210106 125654";
            // The DNIS keeps a leading 8 that the customer and first-leg OtherPartyDN values
            // ("6135550199") do not have.
            expandoObject.DNIS = "86135550199";
            expandoObject.ANI = "2302";

            AssertMock( property, expandoObject, string.Format("{0} InteractionFact", methodPrefix));
            AssertFacts(property, expandoObject, string.Format("{0} InteractionFact", methodPrefix));
            // NUnit assertion failures throw, so the expected object is stored only when both
            // checks above pass.
            mCallBible.Facts.Add("InteractionFacts", expandoObject);


            /// Done with Interaction facts
            fact = null;
            // The dictionary is cleared and released before property is reassigned for the
            // customer fact.
            property.Clear();
            property = null;

            var cFact = stats.CustomerFacts;
            property = ElderixFactsExtensions.ToDictionary(cFact);
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(property.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", methodPrefix, property.Count));


            expandoObject = new ExpandoObject();
            expandoObject.InteractionKey = cFact.InteractionKey;
            expandoObject.OtherPartyDN = "6135550199";
            expandoObject.GlobalCallID = "E65DAB6BB902157C123E";
            expandoObject.CallerNumber = "2302";
            expandoObject.IsInternal = "True";
            expandoObject.OfferedTimeStamp = "20210106 125305";
            // Answered 12:53:08 to completed 12:56:54 is 3 min 46 s, which is 226 s. That matches
            // the OutDuration expected for the outbound leg and the merged fact.
            expandoObject.AnsweredTimeStamp = "20210106 125308";
            expandoObject.CompletedTimeStamp = "20210106 125654";
            expandoObject.HangUpTimeStamp = "20210106 125654";
            expandoObject.DateKey = "20210106";
            expandoObject.TimeKey = "125305";            
            AssertMock(property, expandoObject, string.Format("{0} CustomerFact", methodPrefix));
            AssertFacts(property, expandoObject, string.Format("{0} CustomerFact", methodPrefix));
            mCallBible.Facts.Add("CustomerFacts", expandoObject);



            /// Done with Customer facts
            cFact = null;
            property.Clear();
            property = null;
            

            Dictionary<string,Dictionary<string,DeviceFacts>> sourceDeviceFacts = stats.DeviceFacts;
            // Exactly one device (2302) is expected, and it must hold four leg entries: one
            // outbound leg and three transfer legs to the queue.
            Assert.AreEqual(sourceDeviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(sourceDeviceFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(sourceDeviceFacts["2302"].Values.Count, 4, "AllDevicesFacts[2302].Values.Count");
            
            int i;

            // Because the outer dictionary is asserted to hold only "2302", this loop body runs
            // once.
            foreach (KeyValuePair<string,Dictionary<string,DeviceFacts>> kvp  in sourceDeviceFacts)
            {
                if (kvp.Key == "2302")
                {
                    // Legs are read by position 0 to 3 in the order the inner dictionary
                    // enumerates its values. Each position is tied to the expected values of one
                    // specific leg.
                    DeviceFacts dFact = sourceDeviceFacts["2302"].Values.ElementAt(0);

                    property = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(property.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodPrefix, property.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg is the direct outbound call, so it is expected to carry no
                    // queue key. Legs 2 to 4 below expect a non-empty one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");


                    expandoObject = new ExpandoObject();
                    // The three keys are copied from the actual fact after the Guid.Empty checks
                    // above, so only those checks validate them.
                    expandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expandoObject.InteractionKey = dFact.InteractionKey;
                    expandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    expandoObject.OtherPartyDN = "6135550199";
                    expandoObject.GlobalCallID = "E65DAB6BB902157C123E";
                    expandoObject.NodeID = "4";
                    expandoObject.DeviceID = "2302";

                    // The outbound leg carries the Out* counters. The dial time of 3 s matches
                    // offered 12:53:05 to answered 12:53:08.
                    expandoObject.OutCount = "1";
                    expandoObject.OutDialtime = "3";
                    expandoObject.OutDuration = "226";
                    expandoObject.OutHoldCount = 3;
                    expandoObject.OutHoldDuration = 43;
                    // Hangup and completion share the interaction end time, 12:56:54.
                    expandoObject.HangupTimeStamp = "20210106 125654";
                    expandoObject.CompleteTimeStamp = "20210106 125654";
                    expandoObject.DateKey = "20210106";
                    expandoObject.TimeKey = "125305";
                    // The label includes the leg number and dFact.DeviceID, so failures from the
                    // four legs can be told apart.
                    AssertMock(property, expandoObject, string.Format("{0} DeviceFact Legs 1 {1}", methodPrefix, dFact.DeviceID));
                    AssertFacts(property, expandoObject, string.Format("{0} DeviceFact Legs 1 {1}", methodPrefix, dFact.DeviceID));

                    property.Clear();
                    property = null;



                    /// Done with Device facts Leg1
                    dFact = sourceDeviceFacts["2302"].Values.ElementAt(1);

                    property = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(property.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodPrefix, property.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expandoObject = new ExpandoObject();
                    expandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expandoObject.InteractionKey = dFact.InteractionKey;
                    expandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The transfer legs have the queue "3301" as the other party. Each has its own
                    // GlobalCallID, unlike the outbound leg, which shares the customer fact's
                    // GlobalCallID.
                    expandoObject.OtherPartyDN = "3301";
                    expandoObject.GlobalCallID =  "E65DAB6BB902157C1915";
                    expandoObject.NodeID = "4";
                    expandoObject.DeviceID =  "2302";

                    // Each transfer leg counts one transfer out. These per-leg values add up to
                    // the merged totals checked later.
                    expandoObject.TransferOutCount =  "1";
                    expandoObject.TransferOutDialTime =  "9";
                    expandoObject.TransferOutToQueue =  "3301";
                    expandoObject.CompleteTimeStamp =  "20210106 125442";
                    expandoObject.DateKey =  "20210106";
                    // This leg starts at 12:54:32 and completes at 12:54:42.
                    expandoObject.TimeKey =  "125432";
                    AssertMock(property, expandoObject, string.Format("{0} DeviceFact Legs 2 {1}", methodPrefix, dFact.DeviceID));
                    AssertFacts(property, expandoObject, string.Format("{0} DeviceFact Legs 2 {1}", methodPrefix, dFact.DeviceID));

                    property.Clear();
                    property = null;
                    

                    /// Done with Device facts Leg 2
                    dFact = sourceDeviceFacts["2302"].Values.ElementAt(2);

                    property = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(property.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodPrefix, property.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expandoObject = new ExpandoObject();
                    expandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expandoObject.InteractionKey = dFact.InteractionKey;
                    expandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    expandoObject.OtherPartyDN = "3301";
                    expandoObject.GlobalCallID =  "E65DAB6BB902157C1C3F";
                    expandoObject.NodeID = "4";
                    expandoObject.DeviceID = "2302";

                    expandoObject.TransferOutCount =  "1";
                    // The second transfer leg expects a dial time of 14 s, within 12:55:13 to
                    // 12:55:27.
                    expandoObject.TransferOutDialTime =  "14";
                    expandoObject.TransferOutToQueue = "3301";
                    expandoObject.CompleteTimeStamp =  "20210106 125527";
                    expandoObject.DateKey =  "20210106";
                    expandoObject.TimeKey =  "125513";
                    AssertMock(property, expandoObject, string.Format("{0} DeviceFact Legs 3 {1}", methodPrefix, dFact.DeviceID));
                    AssertFacts(property, expandoObject, string.Format("{0} DeviceFact Legs 3 {1}", methodPrefix, dFact.DeviceID));

                    property.Clear();
                    property = null;


                    /// Done with Device facts Leg 3
                    dFact = sourceDeviceFacts["2302"].Values.ElementAt(3);

                    property = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(property.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodPrefix, property.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expandoObject = new ExpandoObject();
                    expandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expandoObject.InteractionKey = dFact.InteractionKey;
                    expandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    expandoObject.OtherPartyDN = "3301";
                    expandoObject.GlobalCallID = "E65DAB6BB902157C2121";
                    expandoObject.NodeID = "4";
                    expandoObject.DeviceID = "2302";

                    expandoObject.TransferOutCount =  "1";
                    // The third transfer leg expects 15 s, within 12:56:15 to 12:56:31.
                    expandoObject.TransferOutDialTime =  "15";
                    expandoObject.TransferOutToQueue =  "3301";
                    expandoObject.CompleteTimeStamp =  "20210106 125631";
                    expandoObject.DateKey =  "20210106";
                    expandoObject.TimeKey =  "125615";
                    AssertMock(property, expandoObject, string.Format("{0} DeviceFact Legs 4 {1}", methodPrefix, dFact.DeviceID));
                    AssertFacts(property, expandoObject, string.Format("{0} DeviceFact Legs 4 {1}", methodPrefix, dFact.DeviceID));

                    property.Clear();
                    property = null;

                    /// Done with Device facts Leg 4
                }
            }


            // The four legs of device 2302 are expected to collapse into a single merged entry.
            List<DeviceFacts> targetDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(targetDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(targetDeviceFacts.Find(delegate (DeviceFacts item) { return item.DeviceID == "2302"; }));

            // Starting at 1 gives the stored key "DeviceFacts1" for the one merged fact.
            i = 1;
            foreach (DeviceFacts dFact in targetDeviceFacts)
            {
                if (dFact.DeviceID == "2302")
                {
                    property = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(property.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodPrefix, property.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike the outbound leg, the merged fact must carry a non-empty queue key.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    expandoObject = new ExpandoObject();
                    expandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expandoObject.InteractionKey = dFact.InteractionKey;
                    expandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are not set here, because they differ between
                    // the legs being merged.
                    expandoObject.NodeID = "4";
                    expandoObject.DeviceID = "2302";

                    // The Out* values are exactly those of the first leg: count 1, dial 3,
                    // duration 226, hold count 3, hold duration 43.
                    expandoObject.OutCount = "1";
                    expandoObject.OutDialtime = "3";
                    expandoObject.OutDuration = "226";
                    expandoObject.OutHoldCount = 3;
                    expandoObject.OutHoldDuration = 43;
                    // The transfer totals sum the three transfer legs: count 1+1+1 = 3 and dial
                    // time 9+14+15 = 38.
                    expandoObject.TransferOutCount = "3";
                    expandoObject.TransferOutDialTime = "38";
                    expandoObject.TransferOutToQueue = "3301";
                    // The hangup and complete times come from the latest leg end, 12:56:54.
                    // TimeKey comes from the earliest start, 12:53:05.
                    expandoObject.HangupTimeStamp = "20210106 125654";
                    expandoObject.CompleteTimeStamp = "20210106 125654";
                    expandoObject.DateKey = "20210106";
                    expandoObject.TimeKey = "125305";
                    AssertMock(property, expandoObject, string.Format("{0} Merged DeviceFact", methodPrefix));
                    AssertFacts(property, expandoObject, string.Format("{0} Merged DeviceFact", methodPrefix));

                    property.Clear();
                    property = null;
                    /// Done with Merged Device facts
                    mCallBible.Facts.Add( string.Format("DeviceFacts{0}",i++), expandoObject);
                }
            }
        }
    }

    #endregion
}
