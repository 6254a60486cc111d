/*
 * Checks how one recorded chat scenario is credited after it is abandoned while in the intent
 * stage. The test seeds one agent, a chat queue "4001" on media server "1", and an agent group
 * tied to that queue, then reloads the stats manager. It reads the stats recorded for this test's
 * folder and method name. Each fact table is compared with an expected object through both
 * AssertMock and AssertFacts.
 */
namespace BAL.DataAnalysis.UnitTests2
{
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

    using global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using global::jaltaRen.BAL.DataAnalysis.Devices;

    using NUnit.Framework;

    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void CC_GoogleBotAnsACD_AbandonFromIntent()
        {
            Guid GUID_1 = Guid.NewGuid();

            // Agent 1401 is later looked up in statsMgr as "0011401", and queue 4001 as "0014001".
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            var queue1_int = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "JordanChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, GUID_1, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, GUID_1, queue1_int, 1);

            // NOTE: we don't have to create a DB entry for the bot. It only relates to CCLite config

            statsMgr.Load();

            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The method name picks the recorded stats and also tags each assertion message.
            var testName = MethodBase.GetCurrentMethod().Name;
            global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, testName);


            string message = String.Format("CallScenarioCrediting.{0}", testName);
            dynamic eo;

            Dictionary<string, string> d = stats.InteractionFacts.ToDictionary(true);
            // The property counts (6, 13, 36) make any added or removed fact column fail this test
            // until the expectations are revisited.
            Assert.IsTrue(d.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", message, d.Count));

            // The expected objects hold only the properties this scenario fixes, not every fact
            // property.
            eo = new ExpandoObject();
            eo.InteractionID = stats.InteractionFacts.InteractionID;
            eo.StartTime = "20200327 095305";
            // Start 095305 to end 095319 is 14 seconds, which is the TimeToAbandon expected on the
            // queue fact.
            eo.EndTime = "20200327 095319";
            eo.DNIS = "4001";
            eo.ANI = "jordan.sample@mail.example";
            eo.CallerID = "Jordan";

            AssertMock(d, eo, string.Format("{0} InteractionFacts", message));

            AssertFacts(d, eo, "InteractionFacts", string.Format("{0} InteractionFacts", message));

            CustomerFacts iCust = stats.CustomerFacts;
            d = iCust.ToDictionary();
            Assert.IsTrue(d.Count == 13, String.Format("[{0}] Customer Fact property count has changed [{1}]", message, d.Count));

            eo = new ExpandoObject();
            eo.InteractionKey = stats.CustomerFacts.InteractionKey;
            eo.CallerNumber = "jordan.sample@mail.example";
            eo.IsInternal = false;
            eo.HoldCount = 0;
            eo.HoldDuration = 0;
            eo.OfferedTimeStamp = "20200327 095305";
            eo.DateKey = 20200327;
            // The integer literal 095305 is decimal 95305, because C# reads leading zeros as
            // decimal.
            eo.TimeKey = 095305;

            AssertMock(d, eo, string.Format("{0} CustomerFact", message));

            AssertFacts(d, eo, "CustomerFacts", string.Format("{0} CustomerFact", message));

            // The outer key is the queue number and the inner dictionary holds that queue's facts,
            // so the two counts below allow exactly one queue fact.
            Dictionary<string, Dictionary<string, QueueFacts>> iQ = stats.QueueFacts;

            Assert.AreEqual(iQ.Count, 1, String.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", message, iQ.Count));

            Assert.IsTrue(iQ.ContainsKey("4001"), String.Format("{0} AllQueueFacts Expected key 4001 not found.", message));

            Assert.AreEqual(iQ["4001"].Values.Count, 1, string.Format("{0} AllQueueFacts[4001].Values.Count Expected 1 was {1}", message, iQ["4001"].Values.Count));

            foreach (var kp in iQ)
            {
                foreach (var kp1 in kp.Value)
                {
                    QueueFacts qFact = kp1.Value;
                    d = qFact.ToDictionary();
                    Assert.IsTrue(d.Count == 36, String.Format("{0} QueueFacts property count has changed to {1}", message, d.Count));

                    // Both keys are read back from the fact itself, so these checks ensure they
                    // were actually generated.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, String.Format("{0} qFact.QueueInteractionKey != Guid.Empty", message));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, String.Format("{0} qFact.InteractionKey != Guid.Empty", message));

                    eo = new ExpandoObject();
                    // The queue fact must link back to the interaction through its InteractionID.
                    eo.InteractionKey = stats.InteractionFacts.InteractionID;
                    eo.QueueInteractionKey = qFact.QueueInteractionKey;
                    eo.QueueID = qFact.QueueID;
                    eo.NodeID = qFact.NodeID;
                    eo.DateKey = 20200327;
                    eo.QueueID = "4001";
                    eo.AnswerCount = 0;
                    // The abandoned chat gives one abandon and no answer on queue 4001.
                    eo.AbandonCount = 1;
                    eo.TimeToAbandon = 14;
                    // 0095305 evaluates to 95305, the same TimeKey as the customer fact.
                    eo.TimeKey = 0095305;

                    AssertMock(d, eo, message);

                    AssertFacts(d, eo, "QueueFacts", string.Format("{0} {1}", message, qFact.QueueID));
                }
            }
        }
    }
}
