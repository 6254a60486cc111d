/*
 * Checks the crediting of one chat interaction on queue 4001, where agent 1401 ends up with a
 * decline and a requeue and agent 1402 answers and completes it. The test registers two agents,
 * the queue and agent group 101 through yf, then loads statsMgr and reads the stats for the
 * scenario named after the test method. Each fact set is turned into a string dictionary, its
 * property count is pinned, and the expected values are gathered in an ExpandoObject before being
 * passed to AssertMock and AssertFacts with a label for failure messages.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {

        [Test]
        public void CC_A1Decline_A2Ans()
        {
            // Group id is generated per run, so no expected value depends on it; only the display
            // number "101" shows up later as AnsweringAgentGroup and AgentGroup1.
            Guid aq101 = Guid.NewGuid();

            // Both agents get the same trailing "1" argument, the same value used as the
            // mMediaservers key and as the expected NodeID on device facts.
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 1402, true, true, "1");

            Guid chatq1  = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "TestChatQ", "4001");

            yf.AddAgentGroup(Global.YoursiteDS, aq101, "101", "101");

            // Links group 101 to the chat queue with 1 as the final argument; this link is what
            // makes the queue facts report group 101 as offered and answering group.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, aq101, chatq1, 1);

            // Load must follow the yf setup calls; the agent and queue lookups below use the
            // device numbers with a "001" prefix, e.g. 1401 becomes "0011401".
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0011401"];
            mAgt2 = statsMgr.Agents["0011402"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The current method name doubles as the scenario name passed to GetStats and as the
            // prefix of every assertion label.
            string by = MethodInfo.GetCurrentMethod().Name;
            MultiMediaStats mms = GetStats(TestFolder, by);


            string key = $"CallScenarioCrediting.{by}";
            dynamic dyn = new ExpandoObject();

            Dictionary<string, string> d1;
            InteractionFacts iFact = mms.InteractionFacts;
            // The true argument is passed only for interaction facts; the other fact types call
            // ToDictionary with no arguments.
            d1 = iFact.ToDictionary(true);
            // Pinning the property count makes any added or removed fact property fail here,
            // before the value checks.
            Assert.IsTrue(d1.Count == 6, $"[{key}] Interaction Fact property count has changed [{d1.Count}]");

            dyn.InteractionID       = iFact.InteractionID;
            dyn.StartTime           = "20200324 143921";
            dyn.EndTime             = "20200324 144017";
            dyn.DNIS                = "4001";
            // ANI and CallerID are expected empty, matching the empty CallerNumber on the customer
            // fact.
            dyn.ANI                 = "";
            dyn.CallerID            = "";
            AssertMock(d1, dyn, $"{key} InteractionFacts");

            AssertFacts(d1, dyn, $"InteractionFacts", $"{key} InteractionFacts");

            #region CustomerFact
            CustomerFacts cFact = mms.CustomerFacts;
            d1 = cFact.ToDictionary();
            Assert.IsTrue(d1.Count == 13, $"[{key}] Customer Fact property count has changed [{d1.Count}]");

            dyn = new ExpandoObject();
            dyn.InteractionKey  = cFact.InteractionKey;
            dyn.CallerNumber    = "";
            dyn.IsInternal      = false;
            dyn.HoldCount       = 0;
            dyn.HoldDuration    = 0;
            dyn.OfferedTimeStamp= "20200324 143921";
            // Answered at 14:39:47 after being offered at 14:39:21, so the queue fact expects
            // TimeToAnswer 143947 - 143921 = 26 seconds.
            dyn.AnsweredTimeStamp= "20200324 143947";
            dyn.CompletedTimeStamp = "20200324 144017";
            // DateKey and TimeKey are the offered timestamp split into its yyyyMMdd and HHmmss
            // parts as integers.
            dyn.DateKey         = 20200324;
            dyn.TimeKey         = 143921;
            AssertMock(d1, dyn, $"{key} CustomerFact");

            AssertFacts(d1, dyn, $"CustomerFacts", $"{key} CustomerFact");
            #endregion

            #region Queue Facts
            // Queue facts are keyed first by queue number and then by an inner key; exactly one
            // outer key, "4001", with one entry is required.
            Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = mms.QueueFacts;
            Assert.AreEqual(AllQueueFacts.Count, 1, $"{key} AllQueueFacts.Count Expected 1 Was {AllQueueFacts.Count}");
            Assert.IsTrue(AllQueueFacts.ContainsKey("4001"), $"{key} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(AllQueueFacts["4001"].Values.Count, 1, $"{key} AllQueueFacts[4001].Values.Count Expected 1 was {AllQueueFacts["4001"].Values.Count}");

            foreach (var qKeyList in AllQueueFacts)
            {
                foreach (var qKey in qKeyList.Value)
                {
                    QueueFacts qFact = qKey.Value;
                    d1 = qFact.ToDictionary();
                    Assert.IsTrue(d1.Count == 36, $"{key} QueueFacts property count has changed to {d1.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{key} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey      != Guid.Empty, $"{key} qFact.InteractionKey != Guid.Empty");

                    dyn = new ExpandoObject();
                    // The queue fact's InteractionKey is expected to equal the interaction fact's
                    // InteractionID, tying the two fact sets together.
                    dyn.InteractionKey = iFact.InteractionID;
                    dyn.QueueInteractionKey = qFact.QueueInteractionKey;
                    dyn.QueueID = qFact.QueueID;
                    dyn.NodeID = qFact.NodeID;
                    dyn.DateKey = 20200324;
                    dyn.QueueID = "4001";
                    dyn.AnswerCount = 1;
                    // RequeueCount 1 reflects the single pass back to the queue after 1401
                    // declined.
                    dyn.RequeueCount = 1;
                    dyn.TimeToAnswer = 26;
                    dyn.TimeKey = 143921;
                    dyn.AnsweringAgentGroup = 101;
                    dyn.AgentGroup1 = 101;
                    // Offered to group 101 one second after the interaction started, which is also
                    // the TimeKey of agent 1401's device fact.
                    dyn.OfferedToAgentGroup1TimeStamp = "20200324 143922";
                    AssertMock(d1, dyn, $"{key}");
                    AssertFacts(d1, dyn, $"QueueFacts", $"{key} {qFact.QueueID}");
                }
            }
            #endregion

            #region Device Facts
            // One outer entry per agent device is required, each holding a single fact.
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = mms.DeviceFacts;
            Assert.AreEqual(AllDevicesFacts.Count, 2, $"{key} AllDevicesFacts.Count Expected 2 was {AllDevicesFacts.Count} ");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("1401"), $"{key} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(AllDevicesFacts["1401"].Values.Count, 1, $"{key} AllDevicesFacts[1401].Values.Count expected 1 was {AllDevicesFacts["1401"].Values.Count}");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("1402"), $"{key} AllDevicesFacts.ContainsKey(1402) does not exists ");
            Assert.AreEqual(AllDevicesFacts["1402"].Values.Count, 1, $"{key} AllDevicesFacts[1402].Values.Count expected 1 was {AllDevicesFacts["1402"].Values.Count}");

            foreach (var deviceKeyList in AllDevicesFacts)
            {
                foreach (var deviceKeyValue in deviceKeyList.Value)
                {
                    DeviceFacts dFact = deviceKeyValue.Value;
                    d1.Clear();
                    d1 = null;
                    // The queue loop leaves its last dictionary in d1, so it is cleared and
                    // replaced before each device fact is read.
                    d1 = dFact.ToDictionary();
                    Assert.IsTrue(d1.Count == 67, $"[{key}] Device Fact property count has changed [{d1.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{key} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey       != Guid.Empty, $"{key} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey  != Guid.Empty, $"{key} dFact.QueueInteractionKey != Guid.Empty");

                    dyn = new ExpandoObject();
                    dyn.DeviceInteractionKey    = dFact.DeviceInteractionKey;
                    dyn.QueueInteractionKey     = dFact.QueueInteractionKey;
                    dyn.InteractionKey          = dFact.InteractionKey;
                    dyn.NodeID                  = "1";
                    // GlobalCallID is compared as a fixed string, so it must match the value
                    // recorded in the scenario's stats data.
                    dyn.GlobalCallID            = "1ddc56c9-cdfd-42cb-90ca-51628db88789";
                    dyn.DateKey                 = 20200324;

                    // Only the two expected devices get DeviceID and counter expectations; any
                    // other id would reach the asserts with just the shared keys set.
                    if (dFact.DeviceID == "1401")
                    {
                        dyn.DeviceID                = "1401";
                        dyn.ACDDeclineCount         = 1;
                        dyn.ACDCount                = 0;
                        dyn.ACDRequeueCount         = 1;
                        // 1401 was offered at 14:39:22 and held the item 14 seconds before the
                        // requeue, giving 143922 + 14 = 143936, the TimeKey of 1402.
                        dyn.ACDRequeueTime          = 14;
                        dyn.ACDRingingTime          = 0;
                        dyn.TimeKey                 = 143922;
                    }
                    else if (dFact.DeviceID == "1402")
                    {
                        dyn.DeviceID                = "1402";
                        dyn.ACDDeclineCount         = 0;
                        dyn.ACDCount                = 1;
                        // 1402 rang 11 seconds from 14:39:36, so 143936 + 11 = 143947, the
                        // answered timestamp on the customer fact.
                        dyn.ACDRingingTime          = 11;
                        // ACDDuration runs from the answer at 14:39:47 to completion at 14:40:17,
                        // i.e. 30 seconds.
                        dyn.ACDDuration             = 30;
                        dyn.TimeKey                 = 143936;
                        dyn.CompleteTimeStamp       = "20200324 144017";
                        // OtherPartyDN is expected only for the answering device and names the
                        // queue number.
                        dyn.OtherPartyDN            = "4001";
                    }
                    #endregion

                    AssertMock(d1, dyn, $"{key} {dFact.DeviceID}");
                    // Per-device checks pass null as the fact name, while the merged checks below
                    // pass "DeviceFacts".
                    AssertFacts(d1, dyn, null, $"{key} {dFact.DeviceID}");
                }
            }

            // Merged device facts are checked against the same per-device values, without
            // GlobalCallID or OtherPartyDN in the expectations.
            foreach(DeviceFacts mFact in mms.MergedDeviceFacts)
            {
                // d1 still holds the last per-device dictionary at this point, so it is cleared
                // and replaced for every merged fact.
                d1.Clear();
                d1 = null;
                d1 = mFact.ToDictionary();
                Assert.IsTrue(d1.Count == 67, $"[{key}] Device Fact property count has changed [{d1.Count}]");

                Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, $"{key} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mFact.InteractionKey != Guid.Empty, $"{key} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, $"{key} dFact.QueueInteractionKey != Guid.Empty");

                dyn = new ExpandoObject();
                dyn.DeviceInteractionKey = mFact.DeviceInteractionKey;
                dyn.QueueInteractionKey = mFact.QueueInteractionKey;
                dyn.InteractionKey = mFact.InteractionKey;
                dyn.NodeID = "1";
                dyn.DateKey = 20200324;

                if (mFact.DeviceID == "1401")
                {
                    dyn.DeviceID = "1401";
                    dyn.ACDDeclineCount = 1;
                    dyn.ACDCount = 0;
                    dyn.ACDRequeueCount = 1;
                    dyn.ACDRequeueTime = 14;
                    dyn.ACDRingingTime = 0;
                    dyn.TimeKey = 143922;
                }
                else if (mFact.DeviceID == "1402")
                {
                    dyn.DeviceID = "1402";
                    dyn.ACDDeclineCount = 0;
                    dyn.ACDCount = 1;
                    dyn.ACDRingingTime = 11;
                    dyn.ACDDuration = 30;
                    dyn.TimeKey = 143936;
                    dyn.CompleteTimeStamp = "20200324 144017";
                }

                AssertMock(d1, dyn, $"{key} {mFact.DeviceID}");
                // Labels include the device id so a failure names which agent's merged fact
                // differed.
                AssertFacts(d1, dyn, $"DeviceFacts", $"{key} {mFact.DeviceID}");
            }
        }
    }
}
