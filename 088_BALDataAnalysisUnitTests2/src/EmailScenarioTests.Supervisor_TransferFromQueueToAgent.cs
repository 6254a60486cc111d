/*
 * Sets up one agent, two queues and one agent group, loads the stats manager, then checks the
 * statistics recorded for this test against fixed expected values. These are an email that was
 * offered on queue 3304, moved to the agent group and answered by agent 2301. It checks the
 * interaction, customer, queue, per-device and merged device facts in turn. Each check builds an
 * ExpandoObject of expected values and passes it, with the fact's property dictionary, to
 * AssertMock and AssertFacts. The property-count asserts fail as soon as a fact type gains or
 * loses a property, so they must be updated together with the fact classes.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Supervisor_TransferFromQueueToAgent()
        {
            // The same generated GUID identifies the agent group in AddAgentGroup and in both
            // AddAgentGroupToQueue calls, which is what links the group to the two queues.
            var dbGuid = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            // The returned queue GUIDs are kept because the group-to-queue links below need them.
            // The fourth arguments, 3304 and 3305, are the ids the queue facts are later keyed and
            // compared by.
            var queue1Guid = yf.AddQueueToMedia(Global.YoursiteDS,mMediaservers["1"],"Contoso Services","3304");
            var queue2Guid = yf.AddQueueToMedia(Global.YoursiteDS,mMediaservers["1"],"General Inquiries","3305");
            yf.AddAgentGroup(Global.YoursiteDS, dbGuid, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, dbGuid, queue1Guid, 1); 
            yf.AddAgentGroupToQueue(Global.YoursiteDS, dbGuid, queue2Guid, 1); 

            // Load must run after all the yf setup calls, so the lookups below can find the agent
            // and queues just added.
            statsMgr.Load();


            // The lookup keys end in the agent and queue ids added above (2301, 3304, 3305). If
            // those ids change, these keys must change with them.
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];
            mQueue2 = statsMgr.Queues["0013305"];


            // The current method's name selects the stats for this test from TestFolder. Renaming
            // the test changes what GetStats is asked for.
            var oTestMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var mmStats = GetStats(TestFolder, oTestMethodName);

            var label = string.Format("EmailScenarioTests.{0}", oTestMethodName);

            dynamic eInteractionFacts = new ExpandoObject();
            // The count below is taken from this dictionary, not from the expected object, so it
            // tracks the real property set of the fact type.
            var eInteractionFactsDic = mmStats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(eInteractionFactsDic.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", label, eInteractionFactsDic.Count));
            // The interaction id is copied from the actual fact, so only the remaining properties
            // are held to fixed values.
            eInteractionFacts.InteractionID = mmStats.InteractionFacts.InteractionID;
            eInteractionFacts.StartTime = "20200318 151724";
            eInteractionFacts.EndTime = "20200318 151824";
            eInteractionFacts.DNIS = "support.mailbox@mail.example";
            eInteractionFacts.ANI = "customer.one@corp.example";
            eInteractionFacts.CallerID = "Pat Sample";
            AssertMock(eInteractionFactsDic, eInteractionFacts, string.Format("{0} InteractionFacts", label));
            AssertFacts(eInteractionFactsDic, eInteractionFacts, "InteractionFacts", string.Format("{0} InteractionFacts", label));

            // The customer fact's InteractionKey is likewise taken from the actual result before
            // the fixed expectations are set.
            var eCustomerFactsDic = mmStats.CustomerFacts.ToDictionary();
            Assert.IsTrue(eCustomerFactsDic.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", label, eCustomerFactsDic.Count));
            dynamic eCustomerFacts = new ExpandoObject();
            eCustomerFacts.InteractionKey = mmStats.CustomerFacts.InteractionKey;
            eCustomerFacts.CallerNumber = "customer.one@corp.example";
            eCustomerFacts.IsInternal = false;
            eCustomerFacts.HoldCount = 0;
            eCustomerFacts.HoldDuration = 0;
            eCustomerFacts.OfferedTimeStamp = "20200318 151724";
            // Answered 18 seconds after the offer (151724 to 151742), which matches TimeToAnswer
            // in the queue fact below.
            eCustomerFacts.AnsweredTimeStamp = "20200318 151742";
            eCustomerFacts.CompletedTimeStamp = "20200318 151824";
            // DateKey and TimeKey are the integer forms of the offered timestamp's date and time
            // parts, e.g. time part "151724" gives 151724.
            eCustomerFacts.DateKey = 20200318;
            eCustomerFacts.TimeKey = 151724;
            AssertMock(eCustomerFactsDic, eCustomerFacts, string.Format("{0} CustomerFact", label));
            AssertFacts(eCustomerFactsDic, eCustomerFacts, "CustomerFacts", string.Format("{0} CustomerFact", label));

            // Queue facts are a two-level collection: the outer key is the queue id, and each
            // inner collection holds that queue's facts.
            var allQueue1Facts = mmStats.QueueFacts;

            // Only one queue has a fact, even though the group serves both queues. Queue 3305 must
            // not appear, and queue 3304 must hold exactly one fact.
            Assert.AreEqual(allQueue1Facts.Count,1,string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", label, allQueue1Facts.Count));
            Assert.IsTrue(allQueue1Facts.ContainsKey("3304"),string.Format("{0} AllQueueFacts Expected key 3304 not found.", label));
            Assert.AreEqual(allQueue1Facts["3304"].Values.Count,1,string.Format("{0} AllQueueFacts[3304].Values.Count Expected 1 was {1}", label, allQueue1Facts["3304"].Values.Count ));
     

            foreach (var qf1KVP in allQueue1Facts)
            {
                foreach (var qf2KVP in qf1KVP.Value )
                {
                    var qFact = qf2KVP.Value  ;
                    var qFactDic = qFact.ToDictionary();
                    // The 36-property count guards the queue fact's shape, and the keys must not
                    // be Guid.Empty, meaning they were assigned.
                    Assert.IsTrue(qFactDic.Count==36,string.Format("{0} QueueFacts property count has changed to {1}", label, qFactDic.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", label));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", label));
                    qFactDic = qFact.ToDictionary();
                    dynamic eQueueFact = new ExpandoObject();
                    // The queue fact's InteractionKey is expected to equal the interaction fact's
                    // InteractionID, which ties the two fact types to the same email.
                    eQueueFact.InteractionKey = mmStats.InteractionFacts.InteractionID;
                    eQueueFact.QueueInteractionKey = qFact.QueueInteractionKey;
                    eQueueFact.QueueID = qFact.QueueID;
                    eQueueFact.NodeID = qFact.NodeID;
                    eQueueFact.DateKey = 20200318;
                    // Answer-related expectations are set only for queue 3304, the queue the
                    // asserts above require.
                    if (qFact.QueueID=="3304")
                    {
                        eQueueFact.QueueID = "3304";
                        eQueueFact.AnswerCount = 1;
                        eQueueFact.Junk = 0;
                        eQueueFact.TimeKey = 151724;
                        // TimeToAnswer 18 is the answered time minus the offered time: 151742 -
                        // 151724 = 18 seconds.
                        eQueueFact.TimeToAnswer = 18;
                        eQueueFact.OfferedToAgentGroup1TimeStamp = "20200318 151735";
                        eQueueFact.AgentGroup1 = "101";
                        eQueueFact.AnsweringAgentGroup = "101";
                    }

                    AssertMock(qFactDic, eQueueFact, label);
                    AssertFacts(qFactDic, eQueueFact, "QueueFacts", string.Format("{0} {1}", label, qFact.QueueID));
                }
            }

            // One dictionary variable is reused by both device loops, and each iteration replaces
            // it with the current fact's dictionary.
            Dictionary<string, string> eDeviceFactsDictionary = new Dictionary<string, string>();
            var allDevice1234Facts = mmStats.DeviceFacts;
            
            // Exactly one device key is expected, since only agent 2301 handled the email.
            Assert.AreEqual(allDevice1234Facts.Count,1,string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", label, allDevice1234Facts.Count));

            foreach (var d1KVP in allDevice1234Facts )
            {
                foreach (var d2KVP in d1KVP.Value )
                {
                    var dFact = d2KVP.Value ;
                    eDeviceFactsDictionary.Clear();
                    eDeviceFactsDictionary = null;
                    eDeviceFactsDictionary = dFact.ToDictionary();
                    // Device facts have 67 properties. The three keys must be set, and
                    // QueueInteractionKey links the device fact back to the queue fact.
                    Assert.IsTrue(eDeviceFactsDictionary.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]", label,
                            eDeviceFactsDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", label));

                    dynamic eDeviceFact = new ExpandoObject();
                    eDeviceFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    eDeviceFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    eDeviceFact.InteractionKey = dFact.InteractionKey;
                    eDeviceFact.DeviceID = dFact.DeviceID;
                    eDeviceFact.NodeID = dFact.NodeID;
                    eDeviceFact.DateKey = 20200318;
                    // DeviceID is first copied from the fact and then overwritten with "2301", so
                    // the device must be agent 2301.
                    eDeviceFact.DeviceID = "2301";
                    eDeviceFact.ACDCount = 1;
                    // ACDRingingTime 7 runs from the offer to the agent group (151735) to the
                    // answer (151742). This is also why TimeKey is 151735 and not the
                    // interaction's start time.
                    eDeviceFact.ACDRingingTime = 7;
                    eDeviceFact.TimeKey = 151735;
                    eDeviceFact.GlobalCallID = "C6bDmc";
                    // ACDDuration 42 runs from the answer (151742) to completion (151824).
                    eDeviceFact.ACDDuration = 42;
                    eDeviceFact.TimeKey = 151735;
                    eDeviceFact.WorkTimerCount = 1;
                    eDeviceFact.WorkTimerDuration = 10;
                    eDeviceFact.Picked = 1;

                    eDeviceFact.CompleteTimeStamp = "20200318 151824";
                    // The other party is queue 3304, the queue the email was transferred from.
                    eDeviceFact.OtherPartyDN = "3304";

                    AssertMock(eDeviceFactsDictionary, eDeviceFact, string.Format("{0} {1}", label, dFact.DeviceID));
                    // Here the category argument is null, while the merged loop below passes
                    // "DeviceFacts".
                    AssertFacts(eDeviceFactsDictionary, eDeviceFact, null, string.Format("{0} {1}", label, dFact.DeviceID));
                }
            }

            // MergedDeviceFacts is a flat sequence, so one loop reaches each fact without a
            // per-device key. It is held to the same counts, keys and timing values as the
            // per-device facts.
            foreach (var d2KVP in mmStats.MergedDeviceFacts )
            {
                    var dFact = d2KVP;
                    eDeviceFactsDictionary.Clear();
                    eDeviceFactsDictionary = null;
                    eDeviceFactsDictionary = dFact.ToDictionary();
                    Assert.IsTrue(eDeviceFactsDictionary.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]", label,
                            eDeviceFactsDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", label));
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", label));

                    dynamic eDeviceFact = new ExpandoObject();
                    eDeviceFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    eDeviceFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    eDeviceFact.InteractionKey = dFact.InteractionKey;
                    eDeviceFact.DeviceID = dFact.DeviceID;
                    eDeviceFact.NodeID = dFact.NodeID;
                    eDeviceFact.DateKey = 20200318;
                    eDeviceFact.DeviceID = "2301";
                    eDeviceFact.ACDCount = 1;
                    eDeviceFact.ACDRingingTime = 7;
                    eDeviceFact.TimeKey = 151735;
                    eDeviceFact.ACDDuration = 42;
                    eDeviceFact.TimeKey = 151735;
                    eDeviceFact.WorkTimerCount = 1;
                    eDeviceFact.WorkTimerDuration = 10;
                    eDeviceFact.Picked = 1;

                    // This block sets neither GlobalCallID nor OtherPartyDN; every other
                    // expectation matches the per-device loop.
                    eDeviceFact.CompleteTimeStamp = "20200318 151824";

                    AssertMock(eDeviceFactsDictionary, eDeviceFact, string.Format("{0} {1}", label, dFact.DeviceID));
                    // The "DeviceFacts" category is passed to AssertFacts for the merged facts,
                    // unlike the per-device loop.
                    AssertFacts(eDeviceFactsDictionary, eDeviceFact, "DeviceFacts", string.Format("{0} {1}", label, dFact.DeviceID));
            }
        }
    }
}
