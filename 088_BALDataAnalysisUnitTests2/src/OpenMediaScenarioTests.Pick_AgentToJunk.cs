/*
 * Registers two agents and two queues on media server "1", both queues served by one agent group,
 * then loads the stats manager and the stored multimedia stats for this scenario. The produced
 * interaction, customer and queue facts are each turned into a property dictionary, its size is
 * checked, and it is compared through AssertMock and AssertFacts with an ExpandoObject of expected
 * values. Device facts, raw and merged, are expected to be empty. All setup calls must come before
 * statsMgr.Load, since the lookups that follow read what Load picked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests: MCCScenarioTestsBase
    {
        [Test]
        public void Pick_AgentToJunk()
        {
            // The same group Guid is passed to AddAgentGroup and to both AddAgentGroupToQueue
            // calls, which links one group to both queues.
            Guid agentGroup1 = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS,2301, true,true,"1");
            yf.AddAgent(Global.YoursiteDS, 2303,true,true,"1");

            Guid queue1 = yf.AddQueueToMedia(Global.YoursiteDS,mMediaservers["1"], "Riverside Wiring", "3306");
            Guid queue2 = yf.AddQueueToMedia(Global.YoursiteDS,mMediaservers["1"], "Genenal Inquiries", "3307");
            yf.AddAgentGroup(Global.YoursiteDS,agentGroup1, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS,agentGroup1, queue1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS,agentGroup1, queue2, 1);
            // Load runs after all setup rows are added, so Agents and Queues can contain them.
            this.statsMgr.Load();

            

         
             // Keys are the added numbers 2301, 2303, 3306 and 3307 with a leading "001"; they
             // must match how the stats manager keys entries after Load.
             mAgt1  = this.statsMgr.Agents["0012301"];
            mAgt2 = this.statsMgr.Agents["0012303"];
             mQueue1 = this.statsMgr.Queues["0013306"];
             mQueue2 = this.statsMgr.Queues["0013307"];

            // The running method's name selects the stats data under TestFolder, so renaming the
            // test changes which data GetStats loads.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MultiMediaStats sc = GetStats(TestFolder,methodName);
            var id = "CallScenarioCrediting." + methodName;

            dynamic ifox = new ExpandoObject();

            Dictionary<string, string> defaultDic;

            var iFact = sc.InteractionFacts;

            defaultDic = iFact.ToDictionary(true);
            // Fixed property counts make the test fail whenever a fact type gains or loses a
            // property, so the expected values get revisited.
            Assert.IsTrue(defaultDic.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", id, defaultDic.Count));


            // InteractionID is copied from the fact itself, so only the remaining fields are
            // checked against fixed values.
            ifox.InteractionID = iFact.InteractionID;
           ifox.StartTime = "20200323 152744"; //15:27:44
            // End is 11 seconds after start (152744 to 152755).
            ifox.EndTime = "20200323 152755";
            
            ifox.DNIS = "PowersCommision";
            ifox.ANI = "HomeOwner1";
            ifox.CallerID = "HomeOwner1";

            AssertMock(defaultDic,ifox,  id + " InteractionFacts");

            AssertFacts(defaultDic, ifox, "InteractionFacts", id + " InteractionFacts");

            // Customer Fact
            var cFact = sc.CustomerFacts;
            defaultDic = cFact.ToDictionary();
            Assert.IsTrue(defaultDic.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", id, defaultDic.Count));


            // A fresh ExpandoObject keeps interaction expectations from leaking into the customer
            // checks.
            ifox = new ExpandoObject();
            ifox.InteractionKey = cFact.InteractionKey;
            ifox.CallerNumber = "HomeOwner1";
            ifox.IsInternal = false;
            ifox.HoldCount = 0;
            ifox.HoldDuration = 0;
            ifox.OfferedTimeStamp = "20200323 152744";
            ifox.CompletedTimeStamp = "20200323 152755";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers.
            ifox.DateKey = 20200323;
            ifox.TimeKey = 152744;
            AssertMock(defaultDic,ifox,  id + " CustomerFact");


            AssertFacts(defaultDic,ifox,  "CustomerFacts", id + " CustomerFact");

           

           

            // Check Queue Facts

            var qFacts = sc.QueueFacts;
           

            // Only queue 3306 is expected to have facts, with a single entry, even though 3307
            // shares the agent group.
            Assert.AreEqual(qFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", id, qFacts.Count));
            Assert.IsTrue(qFacts.ContainsKey("3306"), string.Format("{0} AllQueueFacts Expected key 3306 not found.", id));
            Assert.AreEqual(qFacts["3306"].Values.Count, 1, string.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", id, qFacts["3306"].Values.Count));

               //check fact properties
                foreach (var item in qFacts)
                {
                    foreach (var item2 in item.Value)
                    {
                        // Queue facts are nested: outer key is the queue ID, inner values are the
                        // individual facts.
                        var qFact = item2.Value;
                    defaultDic = qFact.ToDictionary();
                    Assert.IsTrue(defaultDic.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", id, defaultDic.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", id));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", id));

                    ifox = new ExpandoObject();
                    // Expecting the interaction's ID here ties each queue fact back to the
                    // interaction checked above.
                    ifox.InteractionKey = iFact.InteractionID;
                    ifox.QueueInteractionKey = qFact.QueueInteractionKey;
                    ifox.QueueID = qFact.QueueID;
                    ifox.NodeID = qFact.NodeID;
                    ifox.DateKey = 20200323;
                    if (qFact.QueueID == "3306")
                    {
                        ifox.QueueID = "3306";
                        ifox.AnswerCount = 1;
                        // TimeToAnswer of 11 matches the 11 seconds between start and end; Junk
                        // and NoReply of 1 are the outcome this scenario checks.
                        ifox.TimeToAnswer = 11;
                        ifox.TimeKey = 152744;
                        ifox.Junk = 1;
                       ifox.NoReply = 1;
                    }
                    AssertMock(defaultDic,ifox,  id);

                            AssertFacts(defaultDic,ifox,  "QueueFacts", id + " " + qFact.QueueID);

                    }

                }

            // Device Facts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevFacts = sc.DeviceFacts;
            Assert.AreEqual(allDevFacts.Count, 0, string.Format("{0} AllDevicesFacts.Count Expected 0 was {1} ", id, allDevFacts.Count));

            // Merged device facts are checked separately from the per-device dictionary; both must
            // be empty.
            List<DeviceFacts> mergeDevFacts = sc.MergedDeviceFacts;
            Assert.AreEqual(mergeDevFacts.Count, 0, string.Format("{0} MergedDevicesFacts.Count Expected 0 was {1} ", id, mergeDevFacts.Count));


        }


    }
}
