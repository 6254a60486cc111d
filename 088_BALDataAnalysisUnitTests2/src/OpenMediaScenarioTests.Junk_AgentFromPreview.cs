/*
 * Checks the facts produced for an open-media interaction that reaches queue 3306 and rings agent
 * 2301 until it is counted as Junk and NoReply. The test first builds the device setup: two
 * agents, two queues on media server "1", and one agent group serving both queues. It then loads
 * the DeviceMgr and reads the stats stored under this test's method name. Interaction, customer,
 * queue, device and merged device facts are each flattened with ToDictionary and their property
 * count checked. Each is then compared, through AssertMock and AssertFacts, with an ExpandoObject
 * holding only the expected values; the single mock variable is reused from one section to the
 * next.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using Global = jaltaRen.BAL.DataAnalysis.Devices.Global;
using MultiMediaFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {

        [Test]
        public void Junk_AgentFromPreview( )
        {
            // One fresh group key is used both to create group 101 and to link it to each queue,
            // so both links point at the same group.
            Guid agentGroup1 = Guid.NewGuid( );
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");
            // The returned keys are needed below to attach the agent group; the queue numbers 3306
            // and 3307 reappear later as fact keys and expected QueueID values.
            Guid queue1IK = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers[ "1" ], "Example Contractor", "3306");
            Guid queue2IK = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers[ "1" ], "Genenal Inquiries", "3307");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroup1, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1, queue1IK, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1, queue2IK, 1);
            ((DeviceMgr)statsMgr).Load( );
            // These lookups only succeed after the Load call above has read the configuration
            // added just before it; the keys are "001" followed by the extension or queue number.
            mAgt1 = ( ( DeviceMgr )statsMgr ).Agents[ "0012301" ];
            mAgt2 = ( ( DeviceMgr )statsMgr ).Agents[ "0012303" ];
            mQueue1 = ( ( DeviceMgr )statsMgr ).Queues[ "0013306" ];
            mQueue2 = ( ( DeviceMgr )statsMgr ).Queues[ "0013307" ];

            //------------------------------

            string testName = MethodBase.GetCurrentMethod( ).Name;

            // testName comes from reflection, so renaming this method changes the name passed to
            // GetStats together with TestFolder.
            MultiMediaFacts.MultiMediaStats multiMediaStats = GetStats( TestFolder, testName );
            string testID = $"CallScenarioCrediting.{testName}";
            // Properties are added to the ExpandoObject by assignment, so only the values set
            // before each assert are compared.
            dynamic expecteds = new ExpandoObject( );

            //------------------------------

            //Interaction
            string callID = "06f69e90e3994907b09e24894a1dcb45";
            InteractionFacts intFact = multiMediaStats.InteractionFacts;
            Dictionary<string, string> mock = intFact.ToDictionary(true);
            // The expected count of 6 equals the six properties set below, so adding a property to
            // InteractionFacts fails here before any value is checked.
            Assert.IsTrue(mock.Count == 6, $"[{testID}] Interaction Fact property count has changed [{mock.Count}]");
            // InteractionID is copied from the fact itself, so it is not checked by value here; it
            // is reused below as the expected InteractionKey of the queue fact.
            expecteds.InteractionID = intFact.InteractionID;
            expecteds.StartTime = "20200323 142826";
            expecteds.EndTime = "20200323 142837";
            expecteds.DNIS = "PowersCommision";
            expecteds.ANI = "HomeOwner1";
            expecteds.CallerID = "HomeOwner1";
            AssertMock( mock , expecteds, $"{testID} InteractionFacts" );
            AssertFacts(mock, expecteds, "InteractionFacts", $"{testID} InteractionFacts");

            //Customer Fact
            CustomerFacts custFact = multiMediaStats.CustomerFacts;
            mock = custFact.ToDictionary( );
            // The dictionary holds 13 entries, but only ten of them are given expected values
            // below.
            Assert.IsTrue(mock.Count == 13, $"[{testID}] Customer Fact property count has changed [{mock.Count}]");
            // A new ExpandoObject keeps the interaction expectations from being compared against
            // the customer dictionary.
            expecteds = new ExpandoObject( );
            expecteds.InteractionKey = custFact.InteractionKey;
            expecteds.CallerNumber = "HomeOwner1";
            expecteds.IsInternal = false;
            expecteds.HoldCount = 0;
            expecteds.HoldDuration = 0;
            expecteds.OfferedTimeStamp = "20200323 142826";
            expecteds.AnsweredTimeStamp = "20200323 142837";
            // Answered and completed share the same second, and the offer came 11 seconds earlier
            // at 142826.
            expecteds.CompletedTimeStamp = "20200323 142837";
            expecteds.DateKey = 20200323;
            expecteds.TimeKey = 142826;
            AssertMock( mock , expecteds, $"{testID} CustomerFact" );
            AssertFacts(mock, expecteds, "CustomerFacts", $"{testID} CustomerFact");

            //Queue Facts
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts = multiMediaStats.QueueFacts;
            // Although group 101 serves both queues, exactly one queue entry, 3306, is expected;
            // any facts for 3307 would fail this count.
            Assert.AreEqual(queueFacts.Count,1, $"{testID} AllQueueFacts.Count Expected 1 Was {queueFacts.Count}");
            Assert.IsTrue(queueFacts.ContainsKey("3306"),$"{testID} AllQueueFacts Expected key 3306 not found." );
            Assert.AreEqual(queueFacts["3306"].Values.Count, 1, $"{testID} AllQueueFacts[3306].Values.Count Expected 1 was {queueFacts["3306"].Values.Count}");
            foreach ( KeyValuePair< string, Dictionary< string, QueueFacts > > intTypes in queueFacts )
                foreach ( KeyValuePair< string, QueueFacts > deviceTypes in intTypes.Value )
                {
                    QueueFacts qFact = deviceTypes.Value;
                    mock = qFact.ToDictionary();
                    Assert.IsTrue(mock.Count == 36, $"{testID} QueueFacts property count has changed to {mock.Count}");
                    // QueueInteractionKey is copied from the fact into the expectations below, so
                    // this non-empty check is the only test applied to its value.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{testID} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{testID} qFact.InteractionKey != Guid.Empty");

                    expecteds = new ExpandoObject();
                    // Taken from the interaction fact rather than the queue fact, so this ties the
                    // queue row to the interaction checked above.
                    expecteds.InteractionKey = intFact.InteractionID;
                    expecteds.QueueInteractionKey = qFact.QueueInteractionKey;
                    expecteds.QueueID = qFact.QueueID;
                    expecteds.NodeID = qFact.NodeID;
                    expecteds.DateKey = 20200323;

                    // Detailed values are given only for 3306; the checks above already rule out
                    // any other queue.
                    if(qFact.QueueID == "3306")
                    {
                        expecteds.QueueID = "3306";
                        expecteds.AnswerCount = 1;
                        expecteds.NoReply = 1;
                        expecteds.Junk = 1;
                        // 11 is the offer-to-answer gap: 142826 to 142837 is 11 seconds.
                        expecteds.TimeToAnswer = 11;
                        expecteds.TimeKey = 142826;
                        expecteds.AnsweringAgentGroup = "101";
                        expecteds.AgentGroup1 = "101";
                        // One second after the queue offer at 142826, which matches the device
                        // TimeKey of 142827 below.
                        expecteds.OfferedToAgentGroup1TimeStamp = "20200323 142827";
                    }
                    AssertMock( mock , expecteds, testID );
                    AssertFacts(mock, expecteds, "QueueFacts", $"{testID} {qFact.QueueID}");
                }

            //Device Facts
            Dictionary<string, Dictionary<string, DeviceFacts>> devicesFacts = multiMediaStats.DeviceFacts;
            // Only agent 2301 is expected to have device facts; agent 2303 must not appear.
            Assert.AreEqual(devicesFacts.Count, 1, $"{testID} AllDevicesFacts.Count Expected 1 was {devicesFacts.Count} " );
            Assert.IsTrue(devicesFacts.ContainsKey("2301"), $"{testID} AllDevicesFacts.ContainsKey(2301) does not exists "  );
            Assert.AreEqual(devicesFacts["2301"].Values.Count, 1, $"{testID} AllDevicesFacts[2301].Values.Count expected 1 was {devicesFacts["2301"].Values.Count}" );
            foreach( KeyValuePair< string, Dictionary< string, DeviceFacts > > intTypes in devicesFacts )
                foreach ( KeyValuePair< string, DeviceFacts > deviceTypes in intTypes.Value )
                {
                    DeviceFacts dFact = deviceTypes.Value;
                    // The dictionary from the previous section is emptied before being replaced by
                    // this device's dictionary.
                    mock.Clear();mock=null;
                    mock = dFact.ToDictionary( );
                    Assert.IsTrue(mock.Count == 67, $"[{testID}] Device Fact property count has changed [{mock.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testID} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testID} dFact.InteractionKey != Guid.Empty");
                    // The device fact must carry a queue key because the ring came through queue
                    // 3306.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testID} dFact.QueueInteractionKey != Guid.Empty");
                    expecteds = new ExpandoObject();
                    expecteds.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expecteds.QueueInteractionKey = dFact.QueueInteractionKey;
                    expecteds.InteractionKey = dFact.InteractionKey;
                    if(dFact.DeviceID == "2301")
                    {
                        //top level detail device
                        expecteds.DeviceID = "2301";
                        expecteds.NodeID = "1";
                        // The device's GlobalCallID is compared with the call ID string declared
                        // with the interaction checks.
                        expecteds.GlobalCallID = callID;
                        expecteds.DateKey = 20200323;
                        expecteds.TimeKey = 142827;
                        expecteds.ACDCount = 1;
                        expecteds.Junk = 1;
                        expecteds.NoReply = 1;
                        expecteds.ACDDuration = 0;
                        // 10 seconds of ringing runs from the device start at 142827 to completion
                        // at 142837; ACDDuration stays 0 because no talk time is expected.
                        expecteds.ACDRingingTime = 10;
                        expecteds.CompleteTimeStamp = "20200323 142837";
                        // The other party is the queue number, not the caller, since the ring
                        // arrived through queue 3306.
                        expecteds.OtherPartyDN = "3306";
                    }
                    AssertMock( mock , expecteds, $"{testID} {dFact.DeviceID}" );
                    AssertFacts(mock, expecteds, null, $"{testID} {dFact.DeviceID}");
                }

            //repeat the above stats for the merged device facts
            foreach ( DeviceFacts dFact in multiMediaStats.MergedDeviceFacts )
            {
                // The merged list's length is not asserted; every entry goes through the same key
                // and count checks.
                mock.Clear();mock=null;
                mock = dFact.ToDictionary();
                Assert.IsTrue(mock.Count == 67, $"[{testID}] Device Fact property count has changed [{mock.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testID} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testID} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testID} dFact.QueueInteractionKey != Guid.Empty");
                expecteds = new ExpandoObject();
                expecteds.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expecteds.QueueInteractionKey = dFact.QueueInteractionKey;
                expecteds.InteractionKey = dFact.InteractionKey;
                // GlobalCallID and OtherPartyDN are left out of the merged expectations, so those
                // merged values are not compared.
                if(dFact.DeviceID == "2301")
                {
                    //top level detail device
                    expecteds.DeviceID = "2301";
                    expecteds.NodeID = "1";
                    expecteds.DateKey = 20200323;
                    expecteds.TimeKey = 142827;
                    expecteds.ACDCount = 1;
                    expecteds.Junk = 1;
                    expecteds.NoReply = 1;
                    expecteds.ACDDuration = 0;
                    expecteds.ACDRingingTime = 10;
                    expecteds.CompleteTimeStamp = "20200323 142837";
                }
                AssertMock( mock , expecteds, $"{testID} {dFact.DeviceID}" );
                // "DeviceFacts" is passed as the third argument here, where the per-interaction
                // loop passes null.
                AssertFacts(mock, expecteds, "DeviceFacts", $"{testID} {dFact.DeviceID}");
            }
        }

    }

}
