/*
 * Builds a single call scenario and checks every kind of fact produced for it. In the scenario, an
 * outside number reaches messaging port 1501, moves into call queue 1700, and is answered by agent
 * extension 1003. After the devices and queue are added and statsMgr is loaded, GetStats returns
 * one MitaiCallStats for the scenario. That result is checked in a fixed order: interaction fact,
 * customer fact, queue facts, per-device facts, then merged device facts. For each fact, an
 * ExpandoObject of expected values is built and passed with the fact's dictionary to AssertMock
 * and AssertFacts. Some of these expectations are then stored in mCallBible.Facts under fixed
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using Assert = NUnit.Framework.Assert;
using TestClass = NUnit.Framework.TestFixtureAttribute;
using TestInit = NUnit.Framework.SetUpAttribute;
using TestMethod = NUnit.Framework.TestAttribute;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestClass]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region Test Methods

        /// <summary>
        ///     1 ACD Call, Converse with agent1003
        /// </summary>
        [TestMethod]
        public void ACDCallQueue1AG3Agt3NoQueue()
        {
            dynamic mQueueInfo = new ExpandoObject();
            // Create 1003 Device/Extension 
            this.yf.AddExtn(Devices.Global.YoursiteDS, "3", "1003");
            // Add 1003 Extension to Agent
            this.yf.AddAgent(Devices.Global.YoursiteDS, 1003, true, true, "3");
            // Add QA Call Queue 1700 to Media Table
            this.yf.AddQueueToMedia(Devices.Global.YoursiteDS, this.mMediaservers["2"], "P170", "1700");
            // Add QA Messaging port 1501
            this.yf.AddMessagingPort( Devices.Global.YoursiteDS, this.mMediaservers["1"].PKey, "1501" );
            // statsMgr is used through a DeviceMgr variable, and Load is called only after the
            // extension, agent, queue and messaging port have been added above.
            DeviceMgr xdevices = this.statsMgr;
            xdevices.Load();
            // GetStats receives this test's own method name, so renaming the method changes what
            // is passed to it. The same name also builds sEntityName, which prefixes every
            // assertion message below.
            string sMethod = MethodInfo.GetCurrentMethod().Name;
            MitaiCallStats xstats = GetStats( sMethod, null );
            Assert.IsNotNull( xstats, "Stats is NULL" );
            Assert.IsNotNull( xstats.DeviceMgr, "DeviceMgr is NULL" );
            var sEntityName = $"CallScenarioCrediting." + sMethod;
            var cFact = xstats.InteractionFacts;
            // The count check fails whenever the interaction fact gains or loses a property, so a
            // change to that type needs the 6 updated here. The later blocks do the same with 13,
            // 36 and 67.
            var dictionary = cFact.ToDictionary( true );
            Assert.IsTrue( dictionary.Count == 6, $"[{sEntityName}] Interaction Fact property count has changed [{dictionary.Count}]" );

            mQueueInfo = new ExpandoObject();
            // The expectation takes the key from the actual fact because it is a value not known
            // in advance. The remaining members are fixed literals for this scenario.
            mQueueInfo.InteractionID = cFact.InteractionID;
            mQueueInfo.ANI = "2345678";
            mQueueInfo.DNIS = "1501";
            // The expected call spans 13 seconds, from second 34 to second 47 of the same minute.
            mQueueInfo.StartTime = "20200409 124834";
            mQueueInfo.EndTime = "20200409 124847";
            mQueueInfo.CallerID = "C.External 2";
            AssertMock( dictionary, mQueueInfo, $"{sEntityName} InteractionFact" );
            AssertFacts( dictionary, mQueueInfo, $"{sEntityName} InteractionFact" );
            // The expectation is recorded under a fixed key only after both assertion calls have
            // run on it.
            mCallBible.Facts.Add( "InteractionFacts", mQueueInfo );
            // Clearing and nulling lets the same dictionary and expectation variables be reused by
            // the customer fact block.
            cFact = null;
            dictionary.Clear();
            dictionary = null;

            var cFacts = xstats.CustomerFacts;
            dictionary = cFacts.ToDictionary();

            // Only that InteractionKey is non-empty is asserted; its actual value is then copied
            // into the expectation.
            Assert.IsTrue( cFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty" );
            Assert.IsTrue( dictionary.Count == 13, $"[{sEntityName}] CustomerFact Fact property count has changed [{dictionary.Count}]" );

            mQueueInfo = new ExpandoObject();
            mQueueInfo.InteractionKey = cFacts.InteractionKey;
            mQueueInfo.CallerNumber = "2345678";
            mQueueInfo.OtherPartyDN = "1003";
            mQueueInfo.IsInternal = false;
            // This GlobalCallID equals the one expected on the 1003 device leg below and differs
            // from both 1501 legs.
            mQueueInfo.GlobalCallID = "B3B229693A79015C1F06";
            // The offered, answered and completed times leave a 7 second gap (34 to 41) and then a
            // 6 second gap (41 to 47). DateKey and TimeKey repeat the date and time digits of
            // OfferedTimeStamp as integers.
            mQueueInfo.OfferedTimeStamp = "20200409 124834";
            mQueueInfo.AnsweredTimeStamp = "20200409 124841";
            mQueueInfo.CompletedTimeStamp = "20200409 124847";
            mQueueInfo.DateKey = 20200409;
            mQueueInfo.TimeKey = 124834;

            AssertMock( dictionary, mQueueInfo, $"{sEntityName} CustomerFact" );
            AssertFacts( dictionary, mQueueInfo, $"{sEntityName} CustomerFact" );
            mCallBible.Facts.Add( "CustomerFacts", mQueueInfo );
            cFacts = null;
            dictionary.Clear();
            dictionary = null;

            Dictionary<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> qFacts = xstats.QueueFacts;
            // Exactly one queue, 1700, holding exactly one entry is required. So the nested loops
            // below run their body once and add QueueFacts to mCallBible a single time.
            Assert.AreEqual( 1, qFacts.Count, "AllQueueFacts.Count" );
            Assert.IsTrue( qFacts.ContainsKey( "1700" ), "AllQueueFacts.ContainsKey(1700)" );
            Assert.AreEqual( 1, qFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count" );

            foreach ( KeyValuePair<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> item in qFacts )
            {
                foreach ( KeyValuePair<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts> leg in item.Value )
                {
                    jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts qFact = leg.Value;
                    dictionary = qFact.ToDictionary();
                    Assert.IsTrue( dictionary.Count == 36, $"{sEntityName} QueueFacts field count has changed to [{dictionary.Count}]" );
                    Assert.IsTrue( qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty" );
                    Assert.IsTrue( qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty" );

                    mQueueInfo = new ExpandoObject();
                    mQueueInfo.QueueInteractionKey = qFact.QueueInteractionKey;
                    mQueueInfo.InteractionKey = qFact.InteractionKey;
                    mQueueInfo.NodeID = 2;
                    mQueueInfo.QueueID = 1700;
                    // TimeToAnswer 6 matches the gap from OfferedToAgentGroup1TimeStamp (second
                    // 35) to the customer's AnsweredTimeStamp (second 41). TimeKey here uses
                    // second 35 rather than the customer fact's 34.
                    mQueueInfo.TimeToAnswer = 6;
                    mQueueInfo.AnswerCount = 1;
                    mQueueInfo.AnsweringAgentGroup = 102;
                    mQueueInfo.AgentGroup1 = 102;
                    mQueueInfo.OfferedToAgentGroup1TimeStamp = "20200409 124835";
                    // The call is expected to enter the queue by transfer from port 1501. This
                    // matches the second 1501 device leg, which reports TransferOutToQueue 1700.
                    mQueueInfo.TransferInFromDevice = 1501;
                    mQueueInfo.TransferInCount = 1;
                    mQueueInfo.TransferInIsBlindTransfer = 1;
                    mQueueInfo.DateKey = 20200409;
                    mQueueInfo.TimeKey = 124835;
                    AssertMock( dictionary, mQueueInfo, $"{sEntityName} QueueFact" );
                    AssertFacts( dictionary, mQueueInfo, $"{sEntityName} QueueFact" );
                    mCallBible.Facts.Add( "QueueFacts", mQueueInfo );
                    dictionary.Clear();
                    dictionary = null;
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> dFacts = xstats.DeviceFacts;
            // Two devices are expected: 1501 with two entries and 1003 with one. The per-device
            // blocks below pick those entries by position.
            Assert.AreEqual( 2, dFacts.Count, "AllDevicesFacts.Count" );
            Assert.IsTrue( dFacts.ContainsKey( "1501" ), "AllDevicesFacts.ContainsKey(1501)" );
            Assert.AreEqual( 2, dFacts["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count" );
            Assert.IsTrue( dFacts.ContainsKey( "1003" ), "AllDevicesFacts.ContainsKey(1003)" );
            Assert.AreEqual( 1, dFacts["1003"].Values.Count, "AllDevicesFacts[1003].Values.Count" );

            foreach ( KeyValuePair<string, Dictionary<string, jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>> item in dFacts )
            {
                if ( item.Key == "1501" )
                {
                    // ElementAt(0) and ElementAt(1) take entries in the order the inner dictionary
                    // enumerates them. The checks therefore assume the first 1501 entry is the leg
                    // from the outside number and the second is the leg toward queue 1700.
                    var dFact = item.Value.ElementAt( 0 ).Value;
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue( dictionary.Count == 67, $"[{sEntityName}] Device Fact property count has changed [{dictionary.Count}]" );
                    Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    // This first leg is expected to have no queue key, since it comes before the
                    // move into the queue. The second 1501 leg and the 1003 leg must both have
                    // one.
                    Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );

                    mQueueInfo = new ExpandoObject();
                    mQueueInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mQueueInfo.InteractionKey = dFact.InteractionKey;
                    mQueueInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    mQueueInfo.OtherPartyDN = "2345678";
                    mQueueInfo.GlobalCallID = "B3B229693A79015C1EDA";
                    mQueueInfo.NodeID = 1;
                    mQueueInfo.DeviceID = 1501;
                    mQueueInfo.NonACDCount = 1;
                    // NonACDDuration 2 matches the span from TimeKey second 34 to HangupTimeStamp
                    // second 36.
                    mQueueInfo.NonACDDuration = 2;
                    mQueueInfo.HangupTimeStamp = "20200409 124836";
                    mQueueInfo.CompleteTimeStamp = "20200409 124836";
                    mQueueInfo.DateKey = 20200409;
                    mQueueInfo.TimeKey = 124834;
                    AssertMock( dictionary, mQueueInfo, $"{sEntityName} DeviceFacts {item.Key} Leg {0}" );
                    AssertFacts( dictionary, mQueueInfo, $"{sEntityName} DeviceFacts {item.Key} Leg {0}" );
                    dictionary.Clear();
                    dictionary = null;

                    dFact = item.Value.ElementAt( 1 ).Value;
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue( dictionary.Count == 67, $"[{sEntityName}] Device Fact property count has changed [{dictionary.Count}]" );
                    Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    Assert.IsTrue( dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty" );

                    mQueueInfo = new ExpandoObject();
                    mQueueInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mQueueInfo.InteractionKey = dFact.InteractionKey;
                    mQueueInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN 1700 and TransferOutToQueue 1700 tie this leg to the queue
                    // fact's TransferInFromDevice 1501.
                    mQueueInfo.OtherPartyDN = "1700";
                    mQueueInfo.GlobalCallID = "B3B229693A79015C1EF2";
                    mQueueInfo.NodeID = 1;
                    mQueueInfo.DeviceID = 1501;
                    mQueueInfo.TransferOutCount = 1;
                    mQueueInfo.TransferOutToQueue = 1700;
                    mQueueInfo.TransferOutResultIsTransferred = 1;
                    mQueueInfo.HangupTimeStamp = "20200409 124836";
                    mQueueInfo.CompleteTimeStamp = "20200409 124836";
                    mQueueInfo.DateKey = 20200409;
                    // This leg's TimeKey, second 35, is the same second as the queue fact's
                    // OfferedToAgentGroup1TimeStamp.
                    mQueueInfo.TimeKey = 124835;
                    AssertMock( dictionary, mQueueInfo, $"{sEntityName} DeviceFacts {item.Key} Leg {1}" );
                    AssertFacts( dictionary, mQueueInfo, $"{sEntityName} DeviceFacts {item.Key} Leg {1}" );

                    dictionary.Clear();
                    dictionary = null;
                }
                if ( item.Key == "1003" )
                {
                    var dFact = item.Value.ElementAt( 0 ).Value;
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue( dictionary.Count == 67, $"[{sEntityName}] Device Fact property count has changed [{dictionary.Count}]" );
                    Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    // The agent leg must carry a queue key, unlike the first 1501 leg.
                    Assert.IsTrue( dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty" );

                    mQueueInfo = new ExpandoObject();
                    mQueueInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mQueueInfo.InteractionKey = dFact.InteractionKey;
                    mQueueInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    mQueueInfo.OtherPartyDN = "2345678";
                    mQueueInfo.GlobalCallID = "B3B229693A79015C1F06";
                    mQueueInfo.NodeID = 3;
                    mQueueInfo.DeviceID = 1003;
                    mQueueInfo.ACDCount = 1;
                    // ACDRingingTime 5 spans TimeKey second 36 to the answer at second 41.
                    // ACDDuration 6 spans that answer to HangupTimeStamp second 47, matching the
                    // customer fact's answered and completed times.
                    mQueueInfo.ACDRingingTime = 5;
                    mQueueInfo.ACDDuration = 6;
                    mQueueInfo.WorkTimerCount = 1;
                    mQueueInfo.WorkTimerDuration = 31;
                    mQueueInfo.HangupTimeStamp = "20200409 124847";
                    mQueueInfo.CompleteTimeStamp = "20200409 124847";
                    mQueueInfo.DateKey = 20200409;
                    mQueueInfo.TimeKey = 124836;
                    AssertMock( dictionary, mQueueInfo, $"{sEntityName} DeviceFacts {item.Key} Leg {0}" );
                    AssertFacts( dictionary, mQueueInfo, $"{sEntityName} DeviceFacts {item.Key} Leg {0}" );
                    dictionary.Clear();
                    dictionary = null;
                }
            }

            // The merged list must hold exactly one item per device, two in all, even though 1501
            // had two entries in DeviceFacts above.
            List<jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts> mFacts = xstats.MergedDeviceFacts;
            Assert.AreEqual( 2, mFacts.Count, "MergedDevicesFacts.Count" );
            Assert.IsNotNull( mFacts.Find( item => item.DeviceID == "1501" ) );
            Assert.IsNotNull( mFacts.Find( item => item.DeviceID == "1003" ) );

            foreach ( jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts item in mFacts )
            {
                if ( item.DeviceID == "1501" )
                {
                    dictionary = item.ToDictionary();
                    Assert.IsTrue( dictionary.Count == 67, $"[{sEntityName}] Device Fact property count has changed [{dictionary.Count}]" );
                    Assert.IsTrue( item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    Assert.IsTrue( item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty" );

                    mQueueInfo = new ExpandoObject();
                    mQueueInfo.DeviceInteractionKey = item.DeviceInteractionKey;
                    mQueueInfo.InteractionKey = item.InteractionKey;
                    mQueueInfo.QueueInteractionKey = item.QueueInteractionKey;
                    // The merged 1501 item is expected to combine both legs: NonACD fields from
                    // the first, TransferOut fields from the second, and the first leg's TimeKey
                    // 34. Its QueueInteractionKey must also be non-empty, although the first leg's
                    // was empty. OtherPartyDN and GlobalCallID are not set in this expectation, as
                    // the two legs expected different values for both.
                    mQueueInfo.NodeID = 1;
                    mQueueInfo.DeviceID = 1501;
                    mQueueInfo.NonACDCount = 1;
                    mQueueInfo.NonACDDuration = 2;
                    mQueueInfo.TransferOutCount = 1;
                    mQueueInfo.TransferOutToQueue = 1700;
                    mQueueInfo.TransferOutResultIsTransferred = 1;
                    mQueueInfo.HangupTimeStamp = "20200409 124836";
                    mQueueInfo.CompleteTimeStamp = "20200409 124836";
                    mQueueInfo.DateKey = 20200409;
                    mQueueInfo.TimeKey = 124834;
                    AssertMock( dictionary, mQueueInfo, $"{sEntityName} MergedDeviceFacts {item.DeviceID}" );
                    AssertFacts( dictionary, mQueueInfo, $"{sEntityName} MergedDeviceFacts {item.DeviceID}" );
                    // Only the merged device expectations are stored in mCallBible, under
                    // DeviceFacts1 and DeviceFacts2. The per-leg expectations above are checked
                    // but not kept.
                    mCallBible.Facts.Add( "DeviceFacts1", mQueueInfo );
                    dictionary.Clear();
                    dictionary = null;
                }

                if ( item.DeviceID == "1003" )
                {
                    dictionary = item.ToDictionary();
                    Assert.IsTrue( dictionary.Count == 67, $"[{sEntityName}] Device Fact property count has changed [{dictionary.Count}]" );
                    Assert.IsTrue( item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    Assert.IsTrue( item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty" );

                    mQueueInfo = new ExpandoObject();
                    mQueueInfo.DeviceInteractionKey = item.DeviceInteractionKey;
                    mQueueInfo.InteractionKey = item.InteractionKey;
                    mQueueInfo.QueueInteractionKey = item.QueueInteractionKey;
                    // The merged 1003 item expects the same values as the single 1003 leg, since
                    // there was only one entry to combine. As with 1501, OtherPartyDN and
                    // GlobalCallID are not set.
                    mQueueInfo.NodeID = 3;
                    mQueueInfo.DeviceID = 1003;
                    mQueueInfo.ACDCount = 1;
                    mQueueInfo.ACDRingingTime = 5;
                    mQueueInfo.ACDDuration = 6;
                    mQueueInfo.WorkTimerCount = 1;
                    mQueueInfo.WorkTimerDuration = 31;
                    mQueueInfo.HangupTimeStamp = "20200409 124847";
                    mQueueInfo.CompleteTimeStamp = "20200409 124847";
                    mQueueInfo.DateKey = 20200409;
                    mQueueInfo.TimeKey = 124836;
                    AssertMock( dictionary, mQueueInfo, $"{sEntityName} MergedDeviceFacts {item.DeviceID}" );
                    AssertFacts( dictionary, mQueueInfo, $"{sEntityName} MergedDeviceFacts {item.DeviceID}" );
                    mCallBible.Facts.Add( "DeviceFacts2", mQueueInfo );
                    dictionary.Clear();
                    dictionary = null;
                }
            }
        }
        #endregion // Test Methods
    }
}
