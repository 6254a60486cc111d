/*
 * Tests how one call that starts before midnight and ends after it is credited. The test registers
 * agent 66180, queue 70068 on media server "5" and port 50721 through yf, then calls statsMgr.Load
 * and fetches the stats filed under this test's own method name. Each fact group (interaction,
 * customer, queue, per-leg device, merged device) is turned into a dictionary with ToDictionary,
 * its field count is pinned, and it is checked against an ExpandoObject of expected values through
 * AssertMock and AssertFacts. Some expected objects are then added to mCallBible.Facts under fixed
 * keys.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using System;
    using System.Dynamic;
    using System.Linq;
    using System.Reflection;
    using System.Data.SqlClient;
    using System.Collections.Generic;

    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

    using NUnit.Framework;

    [TestFixture]
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test]
        public void OverMidnightCall1_505595()
        {
            // Elderix Queues
            yf.AddAgent(Global.YoursiteDS, 66180, true, true, "3");
            // Queue 70068 sits on media server "5", so the queue fact and the 50721 device legs
            // below expect NodeID 5. Agent 66180 is added with "3" and its device fact expects
            // NodeID 3.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["5"], "P524", "70068");
            yf.AddMessagingPort(
                Global.YoursiteDS,
                mMediaservers["5"].PKey,
                "50721"
            );
            // Runs only after the agent, queue and port have been added, so the load sees all
            // three.
            statsMgr.Load();

            // Declared as dynamic so each assignment such as mock.ANI adds a member at run time.
            // Every section below makes a new ExpandoObject, so an object already added to
            // mCallBible.Facts never gets fields from a later section.
            dynamic mock = new ExpandoObject();
            Dictionary<string, string> dict;

            // Evaluates to "OverMidnightCall1_505595", so renaming the method changes the key
            // passed to GetStats.
            var mName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = this.GetStats(mName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            var logln = "CallScenarioCrediting.{0}";
            var logInContext = string.Format(logln, mName);

            //*1*****************************************************************
            var iFact =  stats.InteractionFacts;
            // This is the only ToDictionary call that passes true. The count of 6 matches the six
            // members set on the mock below, so adding or removing a property makes this assert
            // fail.
            dict = iFact.ToDictionary(true);
            Assert.IsTrue(dict.Count == 6,
                string.Format("[{0}] Interaction Fact property count has changed [{1}]",
                logInContext, dict.Count));
            mock = new ExpandoObject();
            mock.InteractionID = iFact.InteractionID;
            mock.ANI = "22189";
            mock.CallerID = "Private Name";
            mock.DNIS = "55559";
            // Start and end fall on different dates, 2020-06-01 23:59:57 and 2020-06-02 00:04:01,
            // which is the midnight crossing this test exercises.
            mock.EndTime = "20200602 000401";
            mock.StartTime = "20200601 235957";
            AssertMock(dict, mock, string.Format("{0} InteractionFact", logInContext));
            AssertFacts(dict, mock, string.Format("{0} InteractionFact", logInContext));
            mCallBible.Facts.Add("InteractionFacts", mock);
            iFact = null;
            dict.Clear();
            dict = null;

            //*2*****************************************************************
            var cFact = stats.CustomerFacts;
            dict = cFact.ToDictionary();
            // The real key is copied into the mock below, so an empty key has to be rejected here
            // or the mock comparison would accept it.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dict.Count == 13,
                string.Format("[{0}] CustomerFact Fact property count has changed [{1}]",
                logInContext, dict.Count));
            mock = new ExpandoObject();
            mock.InteractionKey = cFact.InteractionKey;
            mock.AnsweredTimeStamp = "20200602 000003";
            mock.CallerNumber = "22189";
            mock.CompletedTimeStamp = "20200602 000400";
            // DateKey and TimeKey follow the offered stamp "20200601 235957": date 20200601 and
            // time 235957. The call is therefore dated on the day it started, even though it was
            // answered and completed on 2020-06-02.
            mock.DateKey = 20200601;
            mock.GlobalCallID = "62193CDBD1CF011420DE";
            mock.OfferedTimeStamp = "20200601 235957";
            mock.OtherPartyDN = "66180";
            mock.TimeKey = 235957;
            AssertMock(dict, mock, string.Format("{0} CustomerFact", logInContext));
            AssertFacts(dict, mock, string.Format("{0} CustomerFact", logInContext));
            mCallBible.Facts.Add("CustomerFacts", mock);
            cFact = null;
            dict.Clear();
            dict = null;

            //*3*****************************************************************
            var qFacts = stats.QueueFacts;
            // Exactly one queue, 70068, with one fact is expected. The loop below therefore runs
            // its body once, and ElementAt(0) is the only entry.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("70068"), "AllQueueFacts.ContainsKey(70068)");
            Assert.AreEqual(qFacts["70068"].Values.Count, 1, "AllQueueFacts[70068].Values.Count");
            foreach (var item in qFacts)
            {
                if (item.Key == "70068") // 70068
                {
                    QueueFacts qFact = qFacts["70068"].Values.ElementAt(0);
                    dict = qFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 36,
                        string.Format("{0} QueueFacts field count has changed to [{1}]", logInContext, dict.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.QueueInteractionKey = qFact.QueueInteractionKey;
                    mock.InteractionKey = qFact.InteractionKey;
                    mock.AgentGroup1 = "523";
                    mock.AnswerCount = 1;
                    mock.AnsweringAgentGroup = "523";
                    // The queue leg is dated after midnight. The offered stamp "20200602 000001"
                    // gives DateKey 20200602 and TimeKey 1, because a time of 000001 is stored as
                    // the integer 1.
                    mock.DateKey = 20200602;
                    mock.NodeID = 5;
                    mock.OfferedToAgentGroup1TimeStamp = "20200602 000001";
                    mock.QueueID = "70068";
                    mock.TimeKey = 1;
                    // 2 seconds is the gap from offer to group at 00:00:01 to the customer
                    // answered stamp at 00:00:03.
                    mock.TimeToAnswer = 2;
                    mock.TransferInCount = 1;
                    // The call reached the queue as a blind transfer from port 50721. That matches
                    // the TransferOut fields on the second 50721 leg below.
                    mock.TransferInFromDevice = "50721";
                    mock.TransferInIsBlindTransfer = 1;
                    AssertMock(dict, mock, string.Format("{0} QueueFact", logInContext));
                    AssertFacts(dict, mock, string.Format("{0} QueueFact", logInContext));
                    mCallBible.Facts.Add("QueueFacts1", mock);
                    dict.Clear();
                    dict = null;
                }
            }

            //*4*****************************************************************
            var dFacts = stats.DeviceFacts;
            // Two devices are expected: port 50721 with two legs and agent 66180 with one leg.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("50721"), "AllDevicesFacts.ContainsKey(53001)");
            Assert.AreEqual(dFacts["50721"].Values.Count, 2, "AllDevicesFacts[53001].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("66180"), "AllDevicesFacts.ContainsKey(65177)");
            Assert.AreEqual(dFacts["66180"].Values.Count, 1, "AllDevicesFacts[65177].Values.Count");
            foreach (var item1 in dFacts)
            {
                if(item1.Key == "50721") //50721
                {
                    // ElementAt(0) and ElementAt(1) depend on the order in which Values
                    // enumerates. Leg 0 is expected to be the pre-midnight leg (DateKey 20200601),
                    // and leg 1 the post-midnight transfer leg (DateKey 20200602).
                    DeviceFacts dFact = dFacts["50721"].Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]",
                        logInContext, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // On the first leg, before the call reached the queue, no queue interaction is
                    // linked, so the key must be empty. The second leg and the merged fact both
                    // require it to be set.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.CompleteTimeStamp = "20200602 000002";
                    mock.DateKey = 20200601;
                    mock.DeviceID = "50721";
                    mock.GlobalCallID = "62193CDBD1CF0114207F";
                    mock.HangupTimeStamp = "20200602 000002";
                    mock.NodeID = 5;
                    mock.NonACDCount = 1;
                    // 5 seconds is the span from the start at 23:59:57 to hangup at 00:00:02
                    // across midnight.
                    mock.NonACDDuration = 5;
                    mock.OtherPartyDN = "22189";
                    mock.TimeKey = 235957;
                    AssertMock(dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}",
                        logInContext, item1.Key, 0));
                    AssertFacts(dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}",
                        logInContext, item1.Key, 0));
                    dict.Clear();
                    dict = null;

                    dFact = dFacts["50721"].Values.ElementAt(1);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]",
                        logInContext, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.CompleteTimeStamp = "20200602 000002";
                    mock.DateKey = 20200602;
                    mock.DeviceID = "50721";
                    mock.GlobalCallID = "62193CDBD1CF011420D4";
                    mock.HangupTimeStamp = "20200602 000002";
                    mock.NodeID = 5;
                    // On this leg the other party is queue 70068 rather than the caller, and the
                    // leg records one transfer out to that queue.
                    mock.OtherPartyDN = "70068";
                    mock.TimeKey = 1;
                    mock.TransferOutCount = 1;
                    mock.TransferOutResultIsTransferred = 1;
                    mock.TransferOutToQueue = "70068";
                    AssertMock(dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}",
                        logInContext, item1.Key, 1));
                    AssertFacts(dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}",
                        logInContext, item1.Key, 1));
                    dict.Clear();
                    dict = null;
                }
                if (item1.Key == "66180") // 66180
                {
                    DeviceFacts dFact = dFacts["66180"].Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]",
                        logInContext, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.ACDCount = 1;
                    // 237 seconds is 3 min 57 s, which equals the gap between the customer fact's
                    // answered stamp (00:00:03) and completed stamp (00:04:00). ACDRingingTime 1
                    // and TimeKey 2 put the agent's offer one second before that answer.
                    mock.ACDDuration = 237;
                    mock.ACDRingingTime = 1;
                    mock.CompleteTimeStamp = "20200602 000401";
                    mock.DateKey = 20200602;
                    mock.DeviceID = "66180";
                    mock.GlobalCallID = "62193CDBD1CF011420DE";
                    mock.HangupTimeStamp = "20200602 000401";
                    mock.NodeID = 3;
                    mock.OtherPartyDN = "22189";
                    mock.TimeKey = 2;
                    mock.WorkTimerCount = 1;
                    AssertMock(dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}",
                        logInContext, item1.Key, 0));
                    AssertFacts(dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}",
                        logInContext, item1.Key, 0));
                    dict.Clear();
                    dict = null;
                }
            }

            // The merged list holds one fact per device, two in total, and is searched with Find
            // by DeviceID instead of by dictionary key.
            var mDFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mDFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mDFacts.Find(item => item.DeviceID == "50721"));
            Assert.IsNotNull(mDFacts.Find(item => item.DeviceID == "66180"));
            foreach (var item2 in mDFacts)
            {
                if (item2.DeviceID == "50721")
                {
                    dict = item2.ToDictionary();
                    Assert.IsTrue(dict.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]",
                        logInContext, dict.Count));
                    Assert.IsTrue(item2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = item2.DeviceInteractionKey;
                    mock.InteractionKey = item2.InteractionKey;
                    mock.QueueInteractionKey = item2.QueueInteractionKey;
                    mock.CompleteTimeStamp = "20200602 000002";
                    // The merged 50721 fact keeps leg 0's date, time and NonACD values and takes
                    // leg 1's TransferOut fields and non-empty QueueInteractionKey. The two legs
                    // on either side of midnight therefore become one record dated 20200601.
                    mock.DateKey = 20200601;
                    mock.DeviceID = "50721";
                    mock.HangupTimeStamp = "20200602 000002";
                    mock.NodeID = 5;
                    mock.NonACDCount = 1;
                    mock.NonACDDuration = 5;
                    mock.TimeKey = 235957;
                    mock.TransferOutCount = 1;
                    mock.TransferOutResultIsTransferred = 1;
                    mock.TransferOutToQueue = "70068";
                    AssertMock(dict, mock, string.Format("{0} MergedDeviceFacts {1}",
                        logInContext, item2.DeviceID));
                    AssertFacts(dict, mock, string.Format("{0} MergedDeviceFacts {1}",
                        logInContext, item2.DeviceID));
                    // Only the merged device facts are added to mCallBible, as "DeviceFacts1" for
                    // 50721 and "DeviceFacts2" for 66180. The per-leg facts above are asserted but
                    // not stored.
                    mCallBible.Facts.Add("DeviceFacts1", mock);
                    dict.Clear();
                    dict = null;
                }
                if (item2.DeviceID == "66180")
                {
                    dict = item2.ToDictionary();
                    Assert.IsTrue(dict.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]",
                        logInContext, dict.Count));
                    Assert.IsTrue(item2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = item2.DeviceInteractionKey;
                    mock.InteractionKey = item2.InteractionKey;
                    mock.QueueInteractionKey = item2.QueueInteractionKey;
                    mock.ACDCount = 1;
                    mock.ACDDuration = 237;
                    mock.ACDRingingTime = 1;
                    mock.CompleteTimeStamp = "20200602 000401";
                    // The agent's merged fact is the same as its single leg, still dated 20200602
                    // with TimeKey 2, because there was no other leg to merge.
                    mock.DateKey = 20200602;
                    mock.DeviceID = "66180";
                    mock.HangupTimeStamp = "20200602 000401";
                    mock.NodeID = 3;
                    mock.TimeKey = 2;
                    mock.WorkTimerCount = 1;
                    AssertMock(dict, mock, string.Format("{0} MergedDeviceFacts {1}",
                        logInContext, item2.DeviceID));
                    AssertFacts(dict, mock, string.Format("{0} MergedDeviceFacts {1}",
                        logInContext, item2.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", mock);
                    dict.Clear();
                    dict = null;
                }
            }
        }
    }
}
