/*
 * Sets up agent 2301, queue 3306 on media server "1" and agent group 101 in the test data source,
 * then reloads the device manager. It loads the scenario's multimedia statistics by test method
 * name and checks each fact family in turn: interaction, customer, queue, device and merged device
 * facts. For each family it first pins the number of properties that ToDictionary returns, so
 * adding or removing a fact property fails here. It then builds an ExpandoObject of expected
 * values and passes it, with the dictionary, to AssertMock and then AssertFacts. The expected
 * times form one timeline: offered 12:38:40, offered to group 12:38:41, answered 12:38:46,
 * completed 12:39:16.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using NUnit.Framework;
using System.Dynamic;
using MultiMediaFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDNoReplyJunk()
        {
            // The key is generated fresh each run and used both to create agent group 101 and to
            // link it to the queue, so the two calls must share it.
            Guid ag1Key = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            // The returned queue key is needed below to link agent group 101 to queue 3306.
            Guid qKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Sample Media Queue", "3306");
            yf.AddAgentGroup(Global.YoursiteDS, ag1Key, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, ag1Key, qKey, 1);

            //=== Load the new station and queue
            ((DeviceMgr)statsMgr).Load();
            // Load runs after the setup calls so the new agent and queue are present; the lookup
            // keys end in the agent number 2301 and queue number 3306 added above.
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0012301"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0013306"];

            // The test's own method name is passed with TestFolder to GetStats and appears in
            // every assertion message, so renaming the method changes what GetStats is asked to
            // load.
            string by = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, by);

            string logby=string.Format("CallScenarioCrediting.{0}", by);

            //=== make sure the number of Properties in InteractionFacts has not changed.
            dynamic logContext = new ExpandoObject();
            Dictionary<string, string> pd = ElderixFactsExtensions.ToDictionary(stats.InteractionFacts, true);
            // Pins the InteractionFacts property count at 6, so a changed fact shape fails before
            // any value is compared.
            Assert.IsTrue(pd.Count==6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", logby, pd.Count));
            logContext.InteractionID = stats.InteractionFacts.InteractionID;

            // Start 12:38:40 to end 12:39:16 spans 36 seconds for the whole interaction.
            logContext.StartTime = "20200321 123840";
            logContext.EndTime = "20200321 123916";
            logContext.DNIS = "3306";
            logContext.ANI = "dc06f76ba7024f1288b05082b296fc16";
            logContext.CallerID = "dc06f76ba7024f1288b05082b296fc16";
            
            AssertMock(pd, logContext, string.Format("{0} InteractionFacts", logby));
            AssertFacts(pd, logContext, "InteractionFacts", string.Format("{0} InteractionFacts", logby));

            //=== make sure the number of Properties in CustomerFacts has not changed.
            pd = ElderixFactsExtensions.ToDictionary(stats.CustomerFacts);
            // Pins the CustomerFacts property count at 13.
            Assert.IsTrue(pd.Count==13, string.Format("[{0}] Customer Fact property count has changed [{1}]", logby, pd.Count));
            
            logContext = new ExpandoObject();
            logContext.InteractionKey = stats.CustomerFacts.InteractionKey;
            logContext.CallerNumber = "dc06f76ba7024f1288b05082b296fc16";
            logContext.IsInternal = false;
            logContext.HoldCount = 0;
            logContext.HoldDuration = 0;
            logContext.OfferedTimeStamp = "20200321 123840";
            // Answered 6 seconds after the offer (12:38:46 minus 12:38:40), which matches the
            // TimeToAnswer expected on the queue fact.
            logContext.AnsweredTimeStamp = "20200321 123846";
            logContext.CompletedTimeStamp = "20200321 123916";
            // DateKey and TimeKey restate the offered timestamp's date and hhmmss as integers.
            logContext.DateKey = 20200321;
            logContext.TimeKey = 123840;

            AssertMock(pd, logContext, string.Format("{0} CustomerFact", logby));
            AssertFacts(pd, logContext, "CustomerFacts", string.Format("{0} CustomerFact", logby));


			//=== make sure the correct "Queue" rows exist for the scenario.
            var qfacts=stats.QueueFacts;
            
            // Exactly one queue with one inner entry is required, so the loops below run once and
            // their expectations describe that single fact.
            Assert.AreEqual(qfacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", logby, qfacts.Count));
            Assert.IsTrue(qfacts.ContainsKey("3306"), string.Format("{0} AllQueueFacts Expected key 3306 not found.", logby));
            Assert.AreEqual(qfacts["3306"].Values.Count, 1, string.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", logby, qfacts["3306"].Values.Count));
            
			foreach(var queueID in qfacts)
            {
                foreach(var dateKey in queueID.Value)
                {
                    var qfact = dateKey.Value;

                    
                    pd = ElderixFactsExtensions.ToDictionary(qfact);

                    // Pins the QueueFacts property count at 36.
                    Assert.IsTrue(pd.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", logby, pd.Count));
                    // The keys are generated at run time, so only non-emptiness is asserted; their
                    // actual values are then copied into the expected context.
                    Assert.IsTrue(qfact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", logby));
                    Assert.IsTrue(qfact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", logby));
                    
                    logContext = new ExpandoObject();
                    logContext.InteractionKey = stats.InteractionFacts.InteractionID;
                    logContext.QueueInteractionKey = qfact.QueueInteractionKey;
                    logContext.QueueID = qfact.QueueID;
                    logContext.NodeID = qfact.NodeID;

                    // The QueueID copied from the fact is replaced by the literal 3306, so the
                    // value compared is the expected queue number rather than whatever the fact
                    // holds.
                    logContext.QueueID = "3306";
                    logContext.DateKey = 20200321;
                    logContext.AnswerCount = 1;
                    // 6 seconds is answered 12:38:46 minus offered 12:38:40.
                    logContext.TimeToAnswer = 6;
                    logContext.NoReply = 1;
                    logContext.Junk = 1;
                    logContext.TimeKey = 123840;
                    logContext.AnsweringAgentGroup = 101;
                    logContext.AgentGroup1 = 101;

                    // The group offer comes one second after the queue offer; this 12:38:41 is the
                    // TimeKey expected on the device fact.
                    logContext.OfferedToAgentGroup1TimeStamp = "20200321 123841";
 
                    AssertMock(pd, logContext, logby);
                    AssertFacts(pd, logContext, "QueueFacts", string.Format("{0} {1}", logby, qfact.QueueID));

                }
            }


            //=== the scenario should produce one device fact
            var dfacts=stats.DeviceFacts;
            // The scenario must yield facts for agent 2301 only, with a single inner entry.
            Assert.AreEqual(dfacts.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", logby,dfacts.Count));
            Assert.IsTrue(dfacts.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", logby));
            Assert.AreEqual(dfacts["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", logby, dfacts["2301"].Values.Count));
			
            foreach (var deviceID in dfacts)
            {
                foreach (var dateKey in deviceID.Value)
                {
                    DeviceFacts dfact = dateKey.Value;

                    // Drops the previous fact's dictionary before the device fact's dictionary is
                    // built.
                    pd.Clear();
                    pd = null;

                    pd = ElderixFactsExtensions.ToDictionary(dfact);

                    // Pins the DeviceFacts property count at 67; the merged check below expects
                    // the same count.
                    Assert.IsTrue(pd.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logby, pd.Count));
                    Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", logby));
                    Assert.IsTrue(dfact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", logby));
                    Assert.IsTrue(dfact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", logby));

                    logContext = new ExpandoObject();
                    logContext.DeviceInteractionKey = dfact.DeviceInteractionKey;
                    logContext.QueueInteractionKey = dfact.QueueInteractionKey;
                    logContext.InteractionKey = dfact.InteractionKey;
                    logContext.DeviceID = "2301";
                    logContext.NodeID = "1";
                    // The GlobalCallID is expected to equal the string used above for ANI,
                    // CallerID and CallerNumber.
                    logContext.GlobalCallID = "dc06f76ba7024f1288b05082b296fc16";
                    logContext.DateKey = 20200321;
                    // 123841 is the group offer time, one second later than the queue fact's
                    // TimeKey of 123840.
                    logContext.TimeKey = 123841;


                    logContext.ACDCount = 1;
                    logContext.NoReply = 1;
                    logContext.Junk = 1;
                    // ACDDuration 30 is completed 12:39:16 minus answered 12:38:46; ACDRingingTime
                    // 5 is answered 12:38:46 minus offered to group 12:38:41.
                    logContext.ACDDuration = 30;
                    logContext.ACDRingingTime = 5;
                    logContext.CompleteTimeStamp = "20200321 123916";
                    logContext.OtherPartyDN = "3306";

                    AssertMock(pd, logContext, string.Format("{0} {1}", logby, dfact.DeviceID));
                    // Passes null as the fact family name, whereas the merged check below passes
                    // "DeviceFacts".
                    AssertFacts(pd, logContext, null, string.Format("{0} {1}", logby, dfact.DeviceID));

                }
            }
            
            // Check that merged dev facts
            foreach (var devFacts in stats.MergedDeviceFacts)
            {
                // MergedDeviceFacts has no count assertion, so when it is empty this body never
                // runs; each merged fact is expected to carry the same keys, counts and timings as
                // the per-device fact.
                pd.Clear();
                pd = null;

                pd = ElderixFactsExtensions.ToDictionary(devFacts);

                Assert.IsTrue(pd.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logby, pd.Count));
                Assert.IsTrue(devFacts.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", logby));
                Assert.IsTrue(devFacts.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", logby));
                Assert.IsTrue(devFacts.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", logby));

                logContext = new ExpandoObject();
                logContext.DeviceInteractionKey = devFacts.DeviceInteractionKey;
                logContext.QueueInteractionKey = devFacts.QueueInteractionKey;
                logContext.InteractionKey = devFacts.InteractionKey;
                logContext.DeviceID = "2301";
                logContext.NodeID = "1";
                logContext.DateKey = 20200321;
                // The expected context here leaves out GlobalCallID and OtherPartyDN, which the
                // per-device check includes.
                logContext.TimeKey = 123841;

                logContext.ACDCount = 1;
                logContext.NoReply = 1;
                logContext.Junk = 1;
                logContext.ACDDuration = 30;
                logContext.ACDRingingTime = 5;
                logContext.CompleteTimeStamp = "20200321 123916";

                AssertMock(pd, logContext, string.Format("{0} {1}", logby, devFacts.DeviceID));
                AssertFacts(pd, logContext, "DeviceFacts", string.Format("{0} {1}", logby, devFacts.DeviceID));
            }
        }
    }
}
