/*
 * Checks the facts produced for one recorded interaction that is answered by agent 2301 from queue
 * 3310 and put on hold three times. The test registers the agent, queue and agent group through
 * yf, loads statsMgr, then reads the statistics by passing the test method's name to GetStats.
 * Each fact type goes through the same steps: convert it to a property dictionary, check the
 * property count, fill an ExpandoObject with expected values, and hand both to AssertMock and
 * AssertFacts. The same mock variable is reused and rebuilt for each fact type.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region Tests

        [Test]
        public void Hold_MultiplesPerCall()
        {
            // The group id is random on each run, and it only ties the agent group to the queue
            // inside this test.
            var mGroup1 = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var queue1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Lakeside Hardware", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, mGroup1, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, mGroup1, queue1, 1);

            // Load runs after the agent, queue and group are registered, so the lookups just below
            // can find them.
            statsMgr.Load();

            // The lookup keys are the ids with "001" in front: agent 2301 is "0012301" and queue
            // 3310 is "0013310".
            mAgt1   = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];

            // The method name is passed to GetStats and is also used in every assertion label, so
            // renaming the test changes the name GetStats receives.
            var method = MethodBase.GetCurrentMethod().Name;


            var stats = GetStats(TestFolder, method);
            var reasonCode = $"CallScenarioCrediting.{method}";

            dynamic mock = new ExpandoObject();
            var iFactProperties = stats.InteractionFacts.ToDictionary(true);
            // The count check fails when a property is added to or removed from the fact class, so
            // the expected values below must be reviewed whenever it changes.
            Assert.IsTrue(iFactProperties.Count == 6, $"[{reasonCode}] Interaction Fact property count has changed [{iFactProperties.Count}]");

            mock.InteractionID = stats.InteractionFacts.InteractionID;
            // The start and end times span 14:01:09 to 14:10:32 on the same day.
            mock.StartTime = "20200325 140109";
            mock.EndTime = "20200325 141032";
            mock.DNIS = "12345678901";
            mock.ANI = "5555550123";
            mock.CallerID = "5555550123";
            AssertMock(iFactProperties, mock, $"{reasonCode} InteractionFacts");
            AssertFacts(iFactProperties, mock, "InteractionFacts", $"{reasonCode} InteractionFacts");

            //Test Customer Facts
            var cFactProperties = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(cFactProperties.Count == 13, $"[{reasonCode}] Customer Fact property count has changed [{cFactProperties.Count}]");

            mock = new ExpandoObject();
            mock.InteractionKey = stats.CustomerFacts.InteractionKey;
            mock.CallerNumber = "5555550123";
            mock.IsInternal   = false;
            // The three holds add up to 155 seconds. The device facts below expect the same totals
            // for both the ACD and the customer hold fields.
            mock.HoldCount    = 3;
            mock.HoldDuration = 155;

            mock.OfferedTimeStamp    = "20200325 140109";
            // The call is answered 8 seconds after it is offered: 140117 − 140109 = 8. This gives
            // TimeToAnswer and ACDRingingTime below.
            mock.AnsweredTimeStamp   = "20200325 140117";
            mock.CompletedTimeStamp  = "20200325 141032";

            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, written as
            // integers.
            mock.DateKey =               20200325;
            mock.TimeKey =               140109;

            AssertMock(cFactProperties, mock, $"{reasonCode} CustomerFact");
            AssertFacts(cFactProperties, mock, "CustomerFacts", $"{reasonCode} CustomerFact");

            //
            //  Test the queue facts
            //
            var allQueueFacts = stats.QueueFacts;

            // QueueFacts is keyed by queue id, and each value is itself a keyed collection of
            // facts. The three assertions require exactly one queue, "3310", holding exactly one
            // fact.
            Assert.AreEqual
            (
                allQueueFacts.Count,
                1,
                $"{reasonCode} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}"
            );
            Assert.IsTrue
            (allQueueFacts.ContainsKey("3310"),
                $"{reasonCode} AllQueueFacts Expected key 3310 not found.");

            Assert.AreEqual
            (
                allQueueFacts["3310"].Values.Count,
                1,
                $"{reasonCode} AllQueueFacts[3310].Values.Count Expected 1 was {allQueueFacts["3310"].Values.Count}"
            );

            foreach (var q in allQueueFacts)
            {
                foreach (var kvp in q.Value)
                {
                    var qFact = kvp.Value;
                    var qFactProperties = qFact.ToDictionary();

                    // make sure the dictionary contains all the fields in the QueueFacts class
                    Assert.IsTrue(qFactProperties.Count == 36, $"{reasonCode} QueueFacts property count has changed to {qFactProperties.Count}");

                    // The keys are generated, so the test can only require that they are not
                    // Guid.Empty. It then copies them into the mock.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{reasonCode} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{reasonCode} qFact.InteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    // The queue fact's InteractionKey is expected to equal the InteractionID of
                    // the interaction fact, which links the two records.
                    mock.InteractionKey          = stats.InteractionFacts.InteractionID;
                    mock.QueueInteractionKey     = qFact.QueueInteractionKey;
                    mock.QueueID                 = qFact.QueueID;
                    mock.NodeID                  = qFact.NodeID;

                    mock.DateKey             = 20200325;
                    // This assignment replaces the QueueID copied from the fact above, so the
                    // expected QueueID is "3310".
                    mock.QueueID             = "3310";
                    mock.AnswerCount         = 1;
                    mock.TimeToAnswer        = 8;

                    mock.TimeKey             = 140109;
                    // Group "101" is the only group added to queue 3310, so it is both the first
                    // group offered the call and the answering group.
                    mock.AnsweringAgentGroup = "101";
                    mock.AgentGroup1         = "101";

                    mock.OfferedToAgentGroup1TimeStamp = "20200325 140109";

                    AssertMock(qFactProperties, mock, reasonCode);
                    AssertFacts(qFactProperties, mock, "QueueFacts", $"{reasonCode} {qFact.QueueID}");
                }
            }

            // should only have one device 2301
            var allDeviceFacts = stats.DeviceFacts;
            // Device facts are keyed like queue facts. Only device 2301 is expected, with a single
            // fact.
            Assert.AreEqual(allDeviceFacts.Count, 1, $"{reasonCode} AllDevicesFacts.Count Expected 1 was {allDeviceFacts.Count} ");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), $"{reasonCode} AllDevicesFacts.ContainsKey(2301) does not exists ");
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 1, $"{reasonCode} AllDevicesFacts[2301].Values.Count expected 1 was {allDeviceFacts["2301"].Values.Count}");

            foreach (var kvp in allDeviceFacts)
            {
                foreach (var qFactKvp in kvp.Value)
                {
                    var dFact = qFactKvp.Value;
                    // iFactProperties now holds device properties in place of the interaction-fact
                    // dictionary.
                    iFactProperties.Clear();

                    iFactProperties = dFact.ToDictionary();

                    // make sure the dictionary contains all the fields in the DeviceFacts class
                    Assert.IsTrue(iFactProperties.Count == 67, $"[{reasonCode}] Device Fact property count has changed [{iFactProperties.Count}]");

                    // A device fact carries three keys: its own key, the interaction key and the
                    // queue interaction key. All three must be set.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{reasonCode} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{reasonCode} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{reasonCode} dFact.QueueInteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.DeviceID = dFact.DeviceID;
                    mock.NodeID = "1";
                    // The expected GlobalCallID is a fixed value from the recorded data. It is
                    // checked for per-device facts only, and not for merged facts.
                    mock.GlobalCallID = "ROX5WIJi";

                    mock.DateKey = 20200325;
                    // The timing expectations are set only for device 2301. A fact for any other
                    // device would be compared on the common fields alone.
                    if (dFact.DeviceID == "2301")
                    {
                        mock.TimeKey = 140109;
                        mock.ACDCount = 1;
                        // ACDDuration runs from answer to completion: 14:10:32 − 14:01:17 = 9 min
                        // 15 s = 555 seconds.
                        mock.ACDDuration = 555;
                        mock.ACDRingingTime = 8;
                        mock.CompleteTimeStamp = "20200325 141032";
                        mock.OtherPartyDN = "3310";
                        mock.ACDHoldCount = 3;
                        mock.ACDHoldDuration = 155;
                        mock.CustomerHoldCount = 3;
                        mock.CustomerHoldDuration = 155;

                    }

                    AssertMock(iFactProperties, mock, $"{reasonCode} {dFact.DeviceID}");
                    AssertFacts(iFactProperties, mock, null, $"{reasonCode} {dFact.DeviceID}");
                }
            }

            // MergedDeviceFacts is enumerated as plain facts, not as a keyed collection. Each
            // merged fact must match the same timing and hold values as the per-device fact.
            foreach (var mFact in stats.MergedDeviceFacts)
            {
                iFactProperties.Clear();
                iFactProperties = mFact.ToDictionary();

                // make sure the dictionary contains all the fields in the DeviceFacts class
                Assert.IsTrue(iFactProperties.Count == 67, $"[{reasonCode}] Device Fact property count has changed [{iFactProperties.Count}]");

                Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, $"{reasonCode} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mFact.InteractionKey != Guid.Empty, $"{reasonCode} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, $"{reasonCode} dFact.QueueInteractionKey != Guid.Empty");

                mock = new ExpandoObject();
                mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
                mock.QueueInteractionKey = mFact.QueueInteractionKey;
                mock.InteractionKey = mFact.InteractionKey;
                mock.DeviceID = mFact.DeviceID;
                mock.NodeID = "1";
                mock.DateKey = 20200325;

                // As with the per-device facts, only device 2301 receives the detailed timing and
                // hold expectations.
                if (mFact.DeviceID == "2301")
                {
                    mock.TimeKey = 140109;
                    mock.ACDCount = 1;
                    mock.ACDDuration = 555;
                    mock.ACDRingingTime = 8;
                    mock.CompleteTimeStamp = "20200325 141032";
                    mock.OtherPartyDN = "3310";
                    mock.ACDHoldCount = 3;
                    mock.ACDHoldDuration = 155;
                    mock.CustomerHoldCount = 3;
                    mock.CustomerHoldDuration = 155;

                }

                AssertMock(iFactProperties, mock, $"{reasonCode} {mFact.DeviceID}");
                // Here the fact-type name "DeviceFacts" is passed, while the per-device check
                // above passes null.
                AssertFacts(iFactProperties, mock, "DeviceFacts", $"{reasonCode} {mFact.DeviceID}");
            }
        
        }

        #endregion
    }
}
