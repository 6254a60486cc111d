/*
 * Checks the statistics produced for a chat that reaches queue 4001 and is answered by agent 1401
 * of agent group 101. The test adds the agent, the queue, the group and the group-to-queue link
 * through yf, then reloads statsMgr. It then gets stats from GetStats for a scenario named after
 * this method. Each fact set (interaction, customer, queue, device and merged device) is turned
 * into a dictionary and its property count is checked. The dictionary is then checked by
 * AssertMock and AssertFacts against an ExpandoObject of expected values.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Supervisor_TransferFromQueueToAgent()
        {
            var agd = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 1401, true,true,"1");
            var qd = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "SampleChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, agd, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agd, qd, 1);
            // Load runs after all the yf additions, and the Agents and Queues lookups just below
            // read from what it loads.
            statsMgr.Load();


            // The lookup keys "0011401" and "0014001" are used as they stand; they are not the
            // plain numbers 1401 and 4001.
            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The method name chooses the stats loaded by GetStats and starts every failure tag,
            // so renaming the test changes which scenario is read.
            var testName = MethodBase.GetCurrentMethod().Name;
            var cstats = GetStats(TestFolder, testName);

            var tag = $"CallScenarioCrediting.{testName}";

            dynamic d = new ExpandoObject();

            // This is the only ToDictionary call made with an argument (true); the later ones pass
            // none.
            var dict = cstats.InteractionFacts.ToDictionary(true);
            // This check fails as soon as InteractionFacts gains or loses a property, so the
            // expected object below must then be reviewed.
            Assert.IsTrue(dict.Count == 6, $"[{tag}] Interaction Fact property count has changed [{dict.Count}]");

            d.InteractionID = cstats.InteractionFacts.InteractionID;
            d.StartTime =  "20200323 174809";
            d.EndTime = "20200323 175029" ;
            d.DNIS =  "4001";
            d.ANI = "chat.customer@mail.example";
            d.CallerID = "ChatCustomer";
            AssertMock(dict, d, $"{tag} InteractionFacts");
            AssertFacts(dict, d, "InteractionFacts", $"{tag} InteractionFacts");


            dict = cstats.CustomerFacts.ToDictionary();
            Assert.IsTrue(dict.Count == 13, $"[{tag}] Customer Fact property count has changed [{dict.Count}]");
            d = new ExpandoObject();
            d.InteractionKey = cstats.CustomerFacts.InteractionKey;
            d.CallerNumber = "chat.customer@mail.example";
            d.IsInternal = false;
            d.HoldCount = 0;
            d.HoldDuration = 0;
            d.OfferedTimeStamp = "20200323 174809";
            d.AnsweredTimeStamp = "20200323 174958";
            d.CompletedTimeStamp = "20200323 175029";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp "20200323
            // 174809".
            d.DateKey = 20200323;
            d.TimeKey = 174809;
            AssertMock(dict, d, $"{tag} CustomerFact");
            AssertFacts(dict,d, "CustomerFacts", $"{tag} CustomerFact");



            var qfacts = cstats.QueueFacts;
            // These three checks make the nested loop below run exactly once.
            Assert.AreEqual(qfacts.Count, 1, $"{tag} AllQueueFacts.Count Expected 1 Was {qfacts.Count}");
            Assert.IsTrue(qfacts.ContainsKey("4001"), $"{tag} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(qfacts["4001"].Values.Count, 1, $"{tag} AllQueueFacts[4001].Values.Count Expected 1 was {qfacts["4001"].Values.Count}");

            // The outer dictionary is keyed by queue number ("4001"), and each inner dictionary
            // holds the queue facts as its values.
            foreach (var backupKvp in qfacts)
            {
                foreach (var deviceKvp in backupKvp.Value)
                {
                    var qFact = deviceKvp.Value;
                    dict = qFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 36, $"{tag} QueueFacts property count has changed to {dict.Count}");


                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{tag} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{tag} qFact.InteractionKey != Guid.Empty");

                    d = new ExpandoObject();

                    d.InteractionKey = cstats.InteractionFacts.InteractionID;
                    d.QueueInteractionKey = qFact.QueueInteractionKey;
                    d.QueueID = qFact.QueueID;
                    d.NodeID = qFact.NodeID;
                    d.DateKey = 20200323;
                    // This later assignment overwrites the QueueID copied from qFact, so the
                    // expected value is the literal "4001".
                    d.QueueID = "4001";
                    d.AnswerCount = 1;
                    // Offered at 17:48:09 and answered at 17:49:58 gives 1 min 49 s, which is 109
                    // seconds.
                    d.TimeToAnswer = 109;
                    d.TimeKey = 174809;
                    d.OfferedToAgentGroup1TimeStamp = "20200323 174953";
                    d.AgentGroup1 = "101";
                    d.AnsweringAgentGroup = "101";


                    AssertMock(dict, d, tag);

                    AssertFacts(dict, d, "QueueFacts",$"{tag} {qFact.QueueID}");
                }
            }


            var agtFacts = cstats.DeviceFacts;
            Assert.AreEqual(agtFacts.Count, 1, $"{tag} AllDevicesFacts.Count Expected 1 was {agtFacts.Count} ");
            Assert.IsTrue(agtFacts.ContainsKey("1401"), $"{tag} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(agtFacts["1401"].Values.Count, 1, $"{tag} AllDevicesFacts[1401].Values.Count expected 1 was {agtFacts["1401"].Values.Count}");

            foreach (var backupKvp in agtFacts)
            {
                foreach (var deviceKvp in backupKvp.Value)
                {
                    var dFact = deviceKvp.Value;
                    // dict still holds the last queue-fact dictionary; it is emptied and then
                    // replaced by this device fact's dictionary.
                    dict.Clear();
                    dict = null;
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, $"[{tag}] Device Fact property count has changed [{dict.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tag} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{tag} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tag} dFact.QueueInteractionKey != Guid.Empty");

                    d = new ExpandoObject();
                    d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    d.QueueInteractionKey = dFact.QueueInteractionKey;
                    d.InteractionKey = dFact.InteractionKey;

                    d.NodeID = "1";
                    d.GlobalCallID = "6rkeF4c";
                    d.DateKey = 20200323;
                    d.DeviceID = "1401";
                    d.ACDCount = 1;
                    d.Picked = 1;
                    // The group offer is at 17:49:53 (TimeKey 174953) and the answer at 17:49:58,
                    // so ringing is 5 s. Answer to completion at 17:50:29 gives the 31 s
                    // ACDDuration.
                    d.ACDRingingTime = 5;
                    d.ACDDuration = 31;
                    d.TimeKey = 174953;
                    d.CompleteTimeStamp = "20200323 175029";
                    d.OtherPartyDN = "4001";

                    AssertMock(dict, d, $"{tag} {dFact.DeviceID}");

                    // A null fact-set name is passed here, while the merged facts below pass
                    // "DeviceFacts".
                    AssertFacts(dict, d, null, $"{tag} {dFact.DeviceID}");
                }
            }
            // No count is asserted for MergedDeviceFacts, so this loop checks nothing when the
            // collection is empty.
            foreach (var dFact in cstats.MergedDeviceFacts)
            {
                dict.Clear();
                dict = null;
                dict = dFact.ToDictionary();
                Assert.IsTrue(dict.Count == 67, $"[{tag}] Device Fact property count has changed [{dict.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tag} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{tag} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tag} dFact.QueueInteractionKey != Guid.Empty");

                // The expected values match the device fact above, except that GlobalCallID and
                // OtherPartyDN are not set.
                d = new ExpandoObject();
                d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                d.QueueInteractionKey = dFact.QueueInteractionKey;
                d.InteractionKey = dFact.InteractionKey;
                d.NodeID = "1";
                d.DateKey = 20200323;
                d.DeviceID = "1401";
                d.ACDCount = 1;
                d.Picked = 1;
                d.ACDRingingTime = 5;
                d.ACDDuration = 31;
                d.TimeKey = 174953;
                d.CompleteTimeStamp = "20200323 175029";
                AssertMock(dict, d, $"{tag} {dFact.DeviceID}");

                AssertFacts(dict, d, "DeviceFacts", $"{tag} {dFact.DeviceID}");
            }
        }
    }
}
