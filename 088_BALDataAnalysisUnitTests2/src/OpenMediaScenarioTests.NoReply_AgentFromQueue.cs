/*
 * Sets up two agents and two queues on media server "1", with one agent group attached to both
 * queues, then loads the device manager and looks up those devices. It then loads the recorded
 * stats for the scenario named after this method. Each fact set is checked the same way: turn it
 * into a property dictionary, assert its property count, and fill a dynamic filter with expected
 * values. AssertMock and AssertFacts then compare the dictionary against that filter. The scenario
 * is expected to yield one interaction, one customer fact and one queue fact on 3306 (answered
 * with one no-reply), and no device facts.
 */
using NUnit.Framework;
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Collections.Generic;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]

    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        #region Tests

        [Test]
        public void NoReply_AgentFromQueue()
        {
            #region Data Setup
            //prep data
            var DialingListID = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");
            var queueID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Sample Contractor", "3306");

            var queueID2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");

            yf.AddAgentGroup(Global.YoursiteDS, DialingListID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, DialingListID, queueID, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, DialingListID, queueID2, 1);

            ((DeviceMgr)statsMgr).Load();
            // Device keys here are the added extensions with a 001 prefix, so 2301 is found as
            // "0012301" and queue 3306 as "0013306".
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0012301"];
            mAgt2 = ((DeviceMgr)statsMgr).Agents["0012303"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0013306"];
            mQueue2 = ((DeviceMgr)statsMgr).Queues["0013307"];
            #endregion

            #region Test Setup
            // Reflection gives "NoReply_AgentFromQueue", so renaming the method changes which
            // stats GetStats loads and the prefix on every assertion message.
            var testName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, testName);

            var prefix = $"CallScenarioCrediting.{testName}";
            dynamic outputFilter = new System.Dynamic.ExpandoObject();
            #endregion




            Dictionary<string, string> actualProps;

            #region Interaction Fact
            var ifact = stats.InteractionFacts;
            actualProps = ifact.ToDictionary(true);

            // The property-count check fails whenever the fact type gains or loses a property,
            // which forces these expectations to be revisited.
            Assert.IsTrue(actualProps.Count == 6, $"[{prefix}] Interaction Fact property count has changed [{actualProps.Count}]");

            outputFilter.InteractionID = ifact.InteractionID;
            // Start 16:30:57 and end 16:31:11 are 14 seconds apart, the same value expected for
            // the queue fact's TimeToAnswer.
            outputFilter.StartTime = "20200323 163057";
            outputFilter.EndTime = "20200323 163111";
            outputFilter.DNIS = "PowersCommision";
            outputFilter.ANI = "HomeOwner1";
            outputFilter.CallerID = "HomeOwner1";
            AssertMock(actualProps, outputFilter, $"{prefix} InteractionFacts");
            AssertFacts(actualProps, outputFilter, "InteractionFacts", $"{prefix} InteractionFacts");
            #endregion

            #region Customer Fact
            var cfact = stats.CustomerFacts;

            actualProps = cfact.ToDictionary();
            Assert.IsTrue(actualProps.Count == 13, $"[{prefix}] Customer Fact property count has changed [{actualProps.Count}]");
            // A fresh ExpandoObject keeps the interaction expectations out of this comparison.
            outputFilter = new System.Dynamic.ExpandoObject();
            outputFilter.InteractionKey = cfact.InteractionKey;
            outputFilter.CallerNumber = "HomeOwner1";
            outputFilter.IsInternal = false;
            outputFilter.HoldCount = 0;
            outputFilter.HoldDuration = 0;
            outputFilter.OfferedTimeStamp = "20200323 163057";
            outputFilter.CompletedTimeStamp = "20200323 163111";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers:
            // 20200323 and 163057.
            outputFilter.DateKey = 20200323;
            outputFilter.TimeKey = 163057;
            AssertMock(actualProps, outputFilter, $"{prefix} CustomerFact");
            AssertFacts(actualProps, outputFilter, "CustomerFacts", $"{prefix} CustomerFact");
            #endregion

            #region Queue Fact
            var qfact = stats.QueueFacts;
            // The agent group serves both queues, yet only 3306 is expected to hold a fact, and it
            // holds exactly one entry.
            Assert.AreEqual(qfact.Count, 1, $"{prefix} AllQueueFacts.Count Expected 1 Was {qfact.Count}");
            Assert.IsTrue(qfact.ContainsKey("3306"), $"{prefix} AllQueueFacts Expected key 3306 not found.");
            Assert.AreEqual(qfact["3306"].Values.Count, 1, $"{prefix} AllQueueFacts[3306].Values.Count Expected 1 was {qfact["3306"].Values.Count}");
            foreach (var devQFacts in qfact)
            {
                // Queue facts are nested, with device ID mapping to a keyed set of facts, so every
                // fact under every queue is checked.
                foreach (var qFactPair in devQFacts.Value)
                {
                    var qFact = qFactPair.Value;

                    actualProps = qFact.ToDictionary();
                    Assert.IsTrue(actualProps.Count == 36, $"{prefix} QueueFacts property count has changed to {actualProps.Count}");

                    // The two keys are checked for non-empty here because the filter below copies
                    // them from the fact itself.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{prefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{prefix} qFact.InteractionKey != Guid.Empty");
                    outputFilter = new System.Dynamic.ExpandoObject();

                    // Expecting the interaction's ID here ties the queue fact to the interaction
                    // fact checked above.
                    outputFilter.InteractionKey = ifact.InteractionID;
                    outputFilter.QueueInteractionKey = qFact.QueueInteractionKey;
                    // QueueID and NodeID are copied from the actual fact, so they always match;
                    // the real expectations are the queue-specific ones below.
                    outputFilter.QueueID = qFact.QueueID;
                    outputFilter.NodeID = qFact.NodeID;
                    outputFilter.DateKey = 20200323;
                    if (qFact.QueueID == "3306")
                    {
                        outputFilter.QueueID = "3306";
                        // On 3306 the call was answered once and counted once as no-reply, with 14
                        // seconds to answer.
                        outputFilter.AnswerCount = 1;
                        outputFilter.NoReply = 1;
                        outputFilter.TimeToAnswer = 14;
                        outputFilter.TimeKey = 163057;
                    }

                    AssertMock(actualProps, outputFilter, prefix);
                    AssertFacts(actualProps, outputFilter, "QueueFacts", $"{prefix} {qFact.QueueID}");
                }

            }
            #endregion

            #region Device Fact
            var dfact = stats.DeviceFacts;
            // No per-device facts are expected, neither raw nor merged, so both collections must
            // be empty.
            Assert.AreEqual(dfact.Count, 0, $"{prefix} AllDevicesFacts.Count Expected 0 was {dfact.Count} ");
            var mdfact = stats.MergedDeviceFacts;
            Assert.AreEqual(mdfact.Count, 0, $"{prefix} MergedDevicesFacts.Count Expected 0 was {mdfact.Count} ");
            #endregion
        }

        #endregion
    }
}
