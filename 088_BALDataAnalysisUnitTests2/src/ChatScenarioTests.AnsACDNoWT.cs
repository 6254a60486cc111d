/*
 * Checks that one answered chat contact routed through an ACD chat queue to a single agent, with
 * no wait time listed, produces the expected analytics facts. The test registers an agent, a chat
 * queue and an agent group bound to that queue, loads them through statsMgr, then obtains the
 * computed MultiMediaStats through GetStats. Each fact family (interaction, customer, queue,
 * device and merged device) is turned into a dictionary and compared against an ExpandoObject
 * holding the expected values. AssertMock and AssertFacts each receive the same dictionary,
 * expectations and context label.
 */
using System;
using System.Dynamic;
using System.Reflection;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;


namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// Runs the ACD chat scenario end to end and asserts the interaction, customer, queue,
        /// device and merged device facts, including their exact property counts and non-empty
        /// linking keys.
        /// </summary>
        [Test]
        public void AnsACDNoWT()
        {
            // The same generated ID is passed to both AddAgentGroup and AddAgentGroupToQueue,
            // which is how the group "401" gets tied to the chat queue.
            var yoursiteID = Guid.NewGuid();
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 40001, true, true, "1");
            var chatQueue = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "SampleChatQ", "4001");
            
            yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, yoursiteID, "401", "401");
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, yoursiteID, chatQueue, 1);
            
            // Load runs after all configuration calls, and the Agents and Queues lookups read
            // afterwards use keys ("00140001", "0014001") that differ in form from the IDs given
            // to the add calls.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["00140001"];
            mQueue1 = statsMgr.Queues["0014001"];
            // The running test's own name is passed to GetStats together with TestFolder, so
            // renaming this method changes what GetStats is asked to load.
            string methodName = MethodBase.GetCurrentMethod().Name;
            
            MultiMediaStats stats = GetStats(TestFolder, methodName);
            string classContext = string.Format("CallScenarioCrediting.{0}", methodName);
            // ExpandoObject lets each section add only the properties it expects; a fresh instance
            // is created per section so earlier expectations never carry into the next comparison.
            dynamic expando = new ExpandoObject();

            
            var fAct = stats.InteractionFacts.ToDictionary(true);
            // The exact property count guards the fact shape: adding or removing a property on the
            // fact type fails here before any values are compared.
            Assert.IsTrue(fAct.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", classContext, fAct.Count));
            
            // The interaction ID is copied from the computed facts rather than hard-coded, since
            // it cannot be fixed in advance, while the times and caller details are fixed
            // expectations.
            expando.InteractionID = stats.InteractionFacts.InteractionID; 
            expando.StartTime = "20200318 153118";
            expando.EndTime = "20200318 153235";
            expando.DNIS = "4001";
            expando.ANI = "chatuser@mail.example";
            expando.CallerID = "Sam";
            
            AssertMock(fAct, expando, String.Format("{0} InteractionFacts", classContext));
            AssertFacts(fAct, expando, "InteractionFacts", String.Format("{0} InteractionFacts", classContext));
            
            var cFact = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(cFact.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", classContext, cFact.Count));
            
            expando = new ExpandoObject();
            expando.InteractionKey = stats.CustomerFacts.InteractionKey;
            expando.CallerNumber = "chatuser@mail.example";
            expando.IsInternal = false;
            expando.HoldCount = 0;
            expando.HoldDuration = 0;
            expando.OfferedTimeStamp = "20200318 153118";
            // Answered is 7 seconds after offered (153118 to 153125) and completed is 70 seconds
            // after answered (153125 to 153235); these gaps reappear below as TimeToAnswer and
            // ACDDuration.
            expando.AnsweredTimeStamp = "20200318 153125";
            expando.CompletedTimeStamp = "20200318 153235";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers.
            expando.DateKey = 20200318;
            expando.TimeKey = 153118;

            
            AssertMock(cFact, expando, String.Format("{0} CustomerFact", classContext));
            AssertFacts(cFact, expando, "CustomerFacts", String.Format("{0} CustomerFact", classContext));
            

            var queueStats = stats.QueueFacts;
            // Exactly one queue, keyed "4001", with exactly one fact is required, so the nested
            // loops below check a single queue fact.
            Assert.AreEqual(queueStats.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", classContext, queueStats.Count) );
            Assert.IsTrue(queueStats.ContainsKey("4001"), string.Format("{0} AllQueueFacts Expected key 4001 not found.", classContext));
            Assert.AreEqual(queueStats["4001"].Values.Count, 1, string.Format("{0} AllQueueFacts[4001].Values.Count Expected 1 was {1}", classContext, queueStats["4001"].Values.Count));

            foreach (var queueStat in queueStats)
            {
                foreach (var queueFact in queueStat.Value)
                {
                    var qFact = queueFact.Value;
                    
                    fAct = qFact.ToDictionary();
                    Assert.IsTrue(fAct.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", classContext, fAct.Count) );
                    // Generated keys cannot be predicted, so they are only required to be
                    // non-empty, then echoed into the expectation so the comparison still covers
                    // them.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", classContext) );
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", classContext) );
                    
                    expando = new ExpandoObject();
                    expando.InteractionKey = stats.InteractionFacts.InteractionID;
                    expando.QueueInteractionKey = qFact.QueueInteractionKey;
                    expando.QueueID = qFact.QueueID;
                    expando.NodeID = qFact.NodeID;
                    expando.DateKey = 20200318;
                    expando.QueueID = "4001";
                    expando.AnswerCount = 1;
                    // TimeToAnswer 7 matches AnsweredTimeStamp minus OfferedTimeStamp in the
                    // customer facts (153125 minus 153118).
                    expando.TimeToAnswer = 7;
                    expando.TimeKey = 153118;
                    expando.AnsweringAgentGroup = 401;
                    expando.AgentGroup1 = 401;
                    // Offering to the agent group is one second after the interaction start, which
                    // is why the device facts below use TimeKey 153119 rather than 153118.
                    expando.OfferedToAgentGroup1TimeStamp = "20200318 153119";

                    AssertMock(fAct, expando, classContext);
                    
                    AssertFacts(fAct, expando, "QueueFacts", String.Format("{0} {1}", classContext, qFact.QueueID));
                  
                }
            }

            var deviceFacts = stats.DeviceFacts;
            Assert.AreEqual(deviceFacts.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", classContext, deviceFacts.Count));
            Assert.IsTrue(deviceFacts.ContainsKey("40001"), string.Format("{0} AllDevicesFacts.ContainsKey(40001) does not exists ", classContext));
            // As with queues, exactly one device ("40001") with one fact is required, so the loops
            // run once.
            Assert.AreEqual(deviceFacts["40001"].Values.Count, 1, string.Format("{0} AllDevicesFacts[40001].Values.Count expected 1 was {1}", classContext, deviceFacts["40001"].Values.Count));
  
            foreach (var deviceFact in deviceFacts)
            {
                foreach (var deviceFactAgt in deviceFact.Value)
                {
                    var dFact = deviceFactAgt.Value;

                    // fAct still points at the last queue dictionary; it is emptied before being
                    // replaced by the device dictionary.
                    fAct.Clear();
                    fAct = null;
                    
                    fAct = dFact.ToDictionary();
                    Assert.IsTrue(fAct.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", classContext, fAct.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", classContext));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", classContext));
                    // Device facts must carry a QueueInteractionKey, which links the agent's
                    // handling back to the queue fact checked above.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", classContext));
                    
                    expando = new ExpandoObject();
                    expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expando.QueueInteractionKey = dFact.QueueInteractionKey;
                    expando.InteractionKey = dFact.InteractionKey;
                    expando.DeviceID = "40001";
                    expando.NodeID = "1";
                    expando.GlobalCallID = "2iLf2DL";
                    expando.DateKey = 20200318;
                    expando.TimeKey = 153119;
                    expando.ACDCount = 1;
                    // ACDDuration 70 is answered to completed (153125 to 153235), and
                    // ACDRingingTime 6 is offered-to-group to answered (153119 to 153125).
                    expando.ACDDuration = 70;
                    expando.ACDRingingTime = 6;
                    expando.CompleteTimeStamp = "20200318 153235";
                    expando.OtherPartyDN = "4001";

                    AssertMock(fAct, expando, String.Format("{0} {1}", classContext, dFact.DeviceID));
                    
                    // The category argument is null here, while the merged device check below
                    // passes "DeviceFacts" for facts with the same expected values.
                    AssertFacts(fAct, expando, null, String.Format("{0} {1}", classContext, dFact.DeviceID));
                }
            }
            
            // MergedDeviceFacts gets no count assertion, so these checks run once per merged entry
            // and do nothing if the collection is empty.
            foreach (var merged in stats.MergedDeviceFacts)
            {
                // fAct here is the device dictionary left from the previous loop, which the
                // assertions above require to have run exactly once.
                fAct.Clear();
                fAct = null;

                fAct = merged.ToDictionary();
                Assert.IsTrue(fAct.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", classContext, fAct.Count));

                Assert.IsTrue(merged.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", classContext));
                Assert.IsTrue(merged.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", classContext));
                Assert.IsTrue(merged.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", classContext));
                
                expando = new ExpandoObject();
                expando.DeviceInteractionKey = merged.DeviceInteractionKey;
                expando.QueueInteractionKey = merged.QueueInteractionKey;
                expando.InteractionKey = merged.InteractionKey;
                // Expectations mirror the device fact except GlobalCallID, which is not checked
                // for merged facts.
                expando.DeviceID = "40001";
                expando.NodeID = "1";
                expando.DateKey = 20200318;
                expando.TimeKey = 153119;
                expando.ACDCount = 1;
                expando.ACDDuration = 70;
                expando.ACDRingingTime = 6;
                expando.CompleteTimeStamp = "20200318 153235";
                expando.OtherPartyDN = "4001";

                AssertMock(fAct, expando, String.Format("{0} {1}", classContext, merged.DeviceID));

                AssertFacts(fAct, expando, "DeviceFacts", String.Format("{0} {1}", classContext, merged.DeviceID));
            }
        }
    }
}
