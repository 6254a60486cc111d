/*
 * Checks crediting for one ACD call scenario: a caller reaches queue 1700, is offered in turn to
 * four agent groups and is answered at device 1002 with group 104, the fourth group. The test
 * registers the extension, agent and queue, loads the stats manager, then fetches the scenario's
 * call stats by the test method's own name. It then checks interaction, customer, queue, per-leg
 * device and merged device facts in that order. For each, it checks the property count, then
 * passes the fact dictionary and an expected ExpandoObject to AssertMock and AssertFacts and
 * records the expected object in mCallBible.Facts under its fact kind.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using NUnit.Framework;
    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using System;
    using System.Dynamic;
    using System.Linq;
    using System.Reflection;

    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACDCallQueue1AG4Agt4()
        {
            // The "2" passed here matches the NodeID "2" expected on the device facts below, and
            // "1002" is the device every device fact is keyed by.
            yf.AddExtn(Global.YoursiteDS, "2", "1002", ExtensionTypes.Phone);
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "2");
            // The media server key "1" and DNIS "1700" line up with the queue fact's expected
            // NodeID "1" and QueueID "1700".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P100", "1700");

            // Load follows the three configuration additions above, so keep new devices or queues
            // ahead of it.
            statsMgr.Load();

            // The method name doubles as the scenario key for GetStats and the label in every
            // message, so renaming the test changes which stats are fetched.
            string t = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats s = GetStats(t, null);

            Assert.IsNotNull(s);

            var caller = string.Format("CallScenarioCrediting.{0}", t);

            var iStats = s.InteractionFacts;
            var iFact = iStats.ToDictionary(true);
            // Each property-count check stops the test when the fact type gains or loses
            // properties, before any values are compared.
            Assert.IsTrue(iFact.Count == 6, $"[{caller}] Interaction Fact property count has changed [{iFact.Count}]");
            dynamic tmpIFactId = new ExpandoObject();
            tmpIFactId.InteractionID = iStats.InteractionID;
            // Start 12:41:24 to end 12:42:29 gives a 65 second interaction, and the same start and
            // end stamps reappear in the customer and device facts.
            tmpIFactId.StartTime = "20200304 124124";
            tmpIFactId.EndTime = "20200304 124229";
            tmpIFactId.DNIS = "1700";
            tmpIFactId.ANI = "1234567";
            tmpIFactId.CallerID = "C.Customer";
            AssertMock(iFact, tmpIFactId, $"{caller} InteractionFact");
            AssertFacts(iFact, tmpIFactId, $"{caller} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", tmpIFactId);

            var cFact = s.CustomerFacts.ToDictionary();
            Assert.IsTrue(cFact.Count == 13, $"[{caller}] Customer Fact property count has changed [{cFact.Count}]");
            dynamic tmpCustId = new ExpandoObject();
            tmpCustId.InteractionKey = s.CustomerFacts.InteractionKey;
            tmpCustId.CallerNumber = "1234567";
            // From the customer side the other party is the answering device 1002, while the
            // device fact below sees the caller number 1234567 as its other party.
            tmpCustId.OtherPartyDN = "1002";
            tmpCustId.GlobalCallID = "B3B229693A7907F2DF00";
            tmpCustId.IsInternal = false;
            tmpCustId.OfferedTimeStamp = "20200304 124124";
            // Answered at 12:42:07 against offered at 12:41:24 is 43 seconds, the TimeToAnswer
            // expected on the queue fact.
            tmpCustId.AnsweredTimeStamp = "20200304 124207";
            tmpCustId.CompletedTimeStamp = "20200304 124229";
            tmpCustId.DateKey = 20200304;
            // TimeKey is the HHmmss part of the offered stamp, and DateKey is its yyyyMMdd part.
            tmpCustId.TimeKey = 124124;
            AssertMock(cFact, tmpCustId, $"{caller} CustomerFact");
            AssertFacts(cFact, tmpCustId, $"{caller} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", tmpCustId);

            var qFacts = s.QueueFacts;
            Assert.AreEqual(1, qFacts.Count, $"AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("1700"), $"AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, qFacts["1700"].Values.Count, $"AllQueueFacts[1700].Values.Count");
            // Because exactly one key and one entry were asserted just above, this filtered loop
            // runs its body once, so "QueueFacts" is added to mCallBible once.
            foreach (var qqFact in qFacts)
                if (qqFact.Key == "1700")
                    foreach (var qqqFact in qqFact.Value)
                    {
                        QueueFacts tmpqFact = qqqFact.Value;
                        var qFact = tmpqFact.ToDictionary();
                        Assert.IsTrue(qFact.Count == 36, $"{caller} QueueFacts Property Count has changed [{qFact.Count}]");
                        Assert.IsTrue(tmpqFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(tmpqFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        dynamic tmpQueueId = new ExpandoObject();
                        tmpQueueId.QueueInteractionKey = tmpqFact.QueueInteractionKey;
                        tmpQueueId.InteractionKey = tmpqFact.InteractionKey;
                        tmpQueueId.NodeID = "1";
                        tmpQueueId.QueueID = "1700";
                        tmpQueueId.TimeToAnswer = 43;
                        tmpQueueId.AnswerCount = 1;
                        // The answering group 104 equals AgentGroup4, the last group offered.
                        tmpQueueId.AnsweringAgentGroup = 104;
                        tmpQueueId.AgentGroup1 = 100;
                        tmpQueueId.AgentGroup2 = 101;
                        tmpQueueId.AgentGroup3 = 102;
                        tmpQueueId.AgentGroup4 = 104;
                        // Offers to the four groups fall at 12:41:24, :34, :46 and :55, gaps of
                        // 10, 12 and 9 seconds; the first matches the customer offer time.
                        tmpQueueId.OfferedToAgentGroup1TimeStamp = "20200304 124124";
                        tmpQueueId.OfferedToAgentGroup2TimeStamp = "20200304 124134";
                        tmpQueueId.OfferedToAgentGroup3TimeStamp = "20200304 124146";
                        tmpQueueId.OfferedToAgentGroup4TimeStamp = "20200304 124155";
                        tmpQueueId.DateKey = 20200304;
                        tmpQueueId.TimeKey = 124124;
                        AssertMock(qFact, tmpQueueId, $"{caller} QueueFact");
                        AssertFacts(qFact, tmpQueueId, $"{caller} QueueFact");
                        mCallBible.Facts.Add("QueueFacts", tmpQueueId);
                        // The dictionary is not used after its expected values are recorded.
                        qFact.Clear();
                        qFact = null;
                    }

            var dFacts = s.DeviceFacts;
            Assert.AreEqual(1, dFacts.Count, $"AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1002"), $"AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, dFacts["1002"].Values.Count, $"AllDevicesFacts[1002].Values.Count");
            foreach (var dkFact in dFacts)
                if (dkFact.Key == "1002")
                {
                    // Reads the single entry asserted on the line above directly instead of using
                    // the loop variable.
                    var dFact = dFacts["1002"].Values.ElementAt(0);
                    var dqFact = dFact.ToDictionary();
                    Assert.IsTrue(dqFact.Count == 67, $"[{caller}] Device Fact property count has changed [{dqFact.Count}]");
                    // A device leg must carry its own key and link to both the interaction and the
                    // queue interaction through non-empty keys.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic tmpDeviceId = new ExpandoObject();
                    tmpDeviceId.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    tmpDeviceId.InteractionKey = dFact.InteractionKey;
                    tmpDeviceId.QueueInteractionKey = dFact.QueueInteractionKey;
                    tmpDeviceId.OtherPartyDN = "1234567";
                    tmpDeviceId.GlobalCallID = "B3B229693A7907F2DF00";
                    tmpDeviceId.NodeID = "2";
                    tmpDeviceId.DeviceID = "1002";
                    // Device TimeKey 12:41:56 to answer at 12:42:07 gives the 11 seconds of
                    // ringing, and answer to hangup at 12:42:29 gives the 22 second ACDDuration.
                    tmpDeviceId.ACDRingingTime = 11;
                    tmpDeviceId.ACDCount = 1;
                    tmpDeviceId.ACDDuration = 22;
                    tmpDeviceId.WorkTimerCount = 1;
                    // WorkTimerDuration and its count of 1 are stated as fixed expectations;
                    // nothing in the timestamps here derives them.
                    tmpDeviceId.WorkTimerDuration = 11;
                    tmpDeviceId.HangupTimeStamp = "20200304 124229";
                    tmpDeviceId.CompleteTimeStamp = "20200304 124229";
                    tmpDeviceId.DateKey = 20200304;
                    tmpDeviceId.TimeKey = 124156;
                    AssertMock(dqFact, tmpDeviceId, $"{caller} DeviceFact Legs");
                    AssertFacts(dqFact, tmpDeviceId, $"{caller} DeviceFact Legs");
                    dqFact.Clear();
                    dqFact = null;
                }

            var mdFacts = s.MergedDeviceFacts;
            Assert.AreEqual(1, mdFacts.Count, $"MergedDevicesFacts.Count");
            // Find returns null when no merged fact has DeviceID 1002, so this fails before the
            // loop silently skips its body.
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "1002"));
            foreach (var mdFact in mdFacts)
                if (mdFact.DeviceID == "1002")
                {
                    var mdqFact = mdFact.ToDictionary();
                    Assert.IsTrue(mdqFact.Count == 67, $"[{caller}] Device Fact property count has changed [{mdqFact.Count}]");
                    Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    // The merged expectation repeats the leg's durations and stamps but omits
                    // OtherPartyDN and GlobalCallID.
                    dynamic tmpmDeviceId = new ExpandoObject();
                    tmpmDeviceId.DeviceInteractionKey = mdFact.DeviceInteractionKey;
                    tmpmDeviceId.InteractionKey = mdFact.InteractionKey;
                    tmpmDeviceId.QueueInteractionKey = mdFact.QueueInteractionKey;
                    tmpmDeviceId.NodeID = "2";
                    tmpmDeviceId.DeviceID = "1002";
                    tmpmDeviceId.ACDRingingTime = 11;
                    tmpmDeviceId.ACDCount = 1;
                    tmpmDeviceId.ACDDuration = 22;
                    tmpmDeviceId.WorkTimerCount = 1;
                    tmpmDeviceId.WorkTimerDuration = 11;
                    tmpmDeviceId.HangupTimeStamp = "20200304 124229";
                    tmpmDeviceId.CompleteTimeStamp = "20200304 124229";
                    tmpmDeviceId.DateKey = 20200304;
                    tmpmDeviceId.TimeKey = 124156;
                    AssertMock(mdqFact, tmpmDeviceId, $"{caller} Merged DeviceFact");
                    AssertFacts(mdqFact, tmpmDeviceId, $"{caller} Merged DeviceFact");
                    // Only the merged device fact is recorded in mCallBible as "DeviceFacts"; the
                    // per-leg fact above is checked but not recorded.
                    mCallBible.Facts.Add("DeviceFacts", tmpmDeviceId);
                    mdqFact.Clear();
                    mdqFact = null;
                }
        }
    }
}
