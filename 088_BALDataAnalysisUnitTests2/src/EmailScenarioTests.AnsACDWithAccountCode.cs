/*
 * Checks the statistics produced when an email is answered through ACD by one agent who then
 * enters an account code. The test sets up one agent, two email queues and one agent group through
 * yf, calls statsMgr.Load, and gets the MultiMediaStats for this test's name from GetStats. It
 * then checks interaction, customer, queue, device, merged device and classification facts in
 * turn. Each section turns a fact into a dictionary, checks its property count, builds expected
 * values on an ExpandoObject and passes both to AssertMock and AssertFacts.
 */
namespace BAL.DataAnalysis.UnitTests2
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using System;
    using System.Dynamic;
    using System.Reflection;

    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDWithAccountCode()
        {
            // A new group id is made on each run, so later steps reach this group only through the
            // agtGrp1 variable, never by a fixed Guid.
            Guid agtGrp1 = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            // Both queues go on media server "1", but the assertions below expect facts only for
            // 3101, so 3102 takes part in the setup and yields no queue facts here.
            Guid eQueue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            Guid eQueue2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Rowan", "3102");

            yf.AddAgentGroup(Global.YoursiteDS, agtGrp1, "101", "101");
            // Linking the one group to both queues with the same last argument, 1, puts agent 4010
            // behind either queue.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrp1, eQueue, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrp1, eQueue2, 1);

            // Load has to run after the yf setup calls and before the lookups below, because the
            // lookups read what Load builds.
            statsMgr.Load();
            // The lookup keys are the configured numbers with "001" in front, so 4010 becomes
            // "0014010" and 3101 becomes "0013101".
            mAgt1 = statsMgr.Agents["0014010"];
            mQueue1 = statsMgr.Queues["0013101"];
            mQueue2 = statsMgr.Queues["0013102"];

            string methodName = MethodBase.GetCurrentMethod().Name;
            // The test's own method name is passed to GetStats, so renaming the method changes
            // which stats are fetched.
            MultiMediaStats dralelioStats = GetStats(TestFolder, methodName);
            string methodNameExt = $"EmailScenarioTests.{methodName}";

            // A dynamic ExpandoObject lets each section add expected property names freely, and it
            // is made anew per section so that no expectation carries over into the next one.
            var interaction = new ExpandoObject() as dynamic;
            System.Collections.Generic.Dictionary<string, string> dic;

            InteractionFacts ifact = dralelioStats.InteractionFacts;
            dic = ifact.ToDictionary(true);
            // Each count check pins the size of a fact's property set, so adding or removing a
            // fact property fails the test until these expectations are updated.
            Assert.IsTrue(dic.Count == 6, $"[{methodNameExt}] Interaction Fact property count has changed [{dic.Count}]");

            interaction.InteractionID = ifact.InteractionID;
            // The timeline for all sections comes from these values: offered 114321, completed
            // 114430.
            interaction.StartTime = "20180314 114321";
            interaction.EndTime = "20180314 114430";
            interaction.DNIS = "queue.inbox@mail.example";
            interaction.ANI = "sample.customer@mail.example";
            interaction.CallerID = "Pat Sample";
            
            AssertMock(dic, interaction, $"{methodNameExt} InteractionFacts");
            
            AssertFacts(dic, interaction, "InteractionFacts", $"{methodNameExt} InteractionFacts");


            CustomerFacts cFact = dralelioStats.CustomerFacts;
            dic = cFact.ToDictionary();
            Assert.IsTrue(dic.Count == 13, $"[{methodNameExt}] Customer Fact property count has changed [{dic.Count}]");

            // Seen against the interaction times, AnsweredTimeStamp 114326 is five seconds after
            // 114321, the same gap that appears below as TimeToAnswer 5.
            interaction = new ExpandoObject();
            interaction.InteractionKey = cFact.InteractionKey;
            interaction.CallerNumber = "sample.customer@mail.example";
            interaction.IsInternal = false;
            interaction.HoldCount = 0;
            interaction.HoldDuration = 0;
            interaction.OfferedTimeStamp = "20180314 114321";
            interaction.AnsweredTimeStamp = "20180314 114326";
            interaction.CompletedTimeStamp = "20180314 114430";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp as integers,
            // 114321 here.
            interaction.DateKey = 20180314;
            interaction.TimeKey = 114321;
            AssertMock(dic, interaction, $"{methodNameExt} CustomerFact");
            AssertFacts(dic, interaction, "CustomerFacts", $"{methodNameExt} CustomerFact");

            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, QueueFacts>> qfGlobal = dralelioStats.QueueFacts;
            Assert.AreEqual(qfGlobal.Count,
                            1,
                            $"{methodNameExt} AllQueueFacts.Count Expected 1 Was {qfGlobal.Count}");
            // Only the key "3101" is expected, with one inner fact, which confirms the email never
            // reached queue 3102.
            Assert.IsTrue(qfGlobal.ContainsKey("3101"), $"{methodNameExt} AllQueueFacts Expected key 3101 not found.");
            Assert.AreEqual(qfGlobal["3101"].Values.Count,
                            1,
                            $"{methodNameExt} AllQueueFacts[3101].Values.Count Expected 1 was {qfGlobal["3101"].Values.Count}");

            foreach(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, QueueFacts>> gKVP in qfGlobal)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, QueueFacts> fKVP in gKVP.Value)
                {
                    QueueFacts qFact = fKVP.Value;
                    dic = qFact.ToDictionary();
                    Assert.IsTrue(dic.Count == 36, $"{methodNameExt} QueueFacts property count has changed to {dic.Count}");
                    
                    // Non-empty keys are asserted first because the expected values copy them from
                    // the fact itself, so the comparison alone would not catch an empty key.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{methodNameExt} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{methodNameExt} qFact.InteractionKey != Guid.Empty");
                    
                    dic = qFact.ToDictionary();
                    interaction = new ExpandoObject();
                    // InteractionKey is expected to equal the interaction fact's InteractionID,
                    // which is what ties the queue fact to that interaction.
                    interaction.InteractionKey = ifact.InteractionID;
                    interaction.QueueInteractionKey = qFact.QueueInteractionKey;
                    interaction.QueueID = qFact.QueueID;
                    interaction.NodeID = qFact.NodeID;
                    interaction.DateKey = 20180314;
                    // This second QueueID assignment replaces the value copied from the fact, so
                    // the expected value is the literal "3101".
                    interaction.QueueID = "3101";
                    interaction.AnswerCount = 1;
                    // TimeToAnswer 5 is answered 114326 minus offered 114321, and the group offer
                    // at 114322 is one second after the email arrived.
                    interaction.TimeToAnswer = 5;
                    interaction.TimeKey = 114321;
                    interaction.AgentGroup1 = "101";
                    interaction.AnsweringAgentGroup = "101";
                    interaction.OfferedToAgentGroup1TimeStamp = "20180314 114322";
                    AssertMock(dic, interaction, methodNameExt);
                    AssertFacts(dic, interaction, "QueueFacts", $"{methodNameExt} {qFact.QueueID}");
                }
            }

            Assert.AreEqual(dralelioStats.DeviceFacts.Count, 
                            1,
                            $"{methodNameExt} AllDevicesFacts.Count Expected 1 was {dralelioStats.DeviceFacts.Count} ");

            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary <string, DeviceFacts>> dfGlobal = dralelioStats.DeviceFacts;
            // The outer device key is the agent number 4010, and the test expects one fact under
            // it.
            Assert.IsTrue(dfGlobal.ContainsKey("4010"), $"{methodNameExt} AllDevicesFacts.ContainsKey(4010) does not exists ");
            Assert.AreEqual(dfGlobal["4010"].Values.Count,
                            1,
                            $"{methodNameExt} AllDevicesFacts[4010].Values.Count expected 1 was {dfGlobal["4010"].Values.Count}");


            foreach(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, DeviceFacts>> gKVP in dfGlobal)
            {
                foreach(System.Collections.Generic.KeyValuePair<string, DeviceFacts> fKVP in gKVP.Value)
                {
                    var dFact = fKVP.Value;
                    // The dictionary left from the queue section is emptied before the reference
                    // is replaced with this device's dictionary.
                    dic.Clear();
                    dic = null;

                    dic = dFact.ToDictionary();
                    Assert.IsTrue(dic.Count == 67,$"[{methodNameExt}] Device Fact property count has changed [{dic.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{methodNameExt} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{methodNameExt} dFact.InteractionKey != Guid.Empty");
                    // A device fact must carry all three keys, the interaction, queue and device
                    // keys, so it stays linked to both the queue fact and the interaction fact.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{methodNameExt} dFact.QueueInteractionKey != Guid.Empty");
                    
                    interaction = new ExpandoObject();
                    interaction.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    interaction.QueueInteractionKey = dFact.QueueInteractionKey;
                    interaction.InteractionKey = dFact.InteractionKey;
                    interaction.DeviceID = dFact.DeviceID;
                    interaction.NodeID = dFact.NodeID;
                    // The same GlobalCallID is expected on the classification fact below, which
                    // ties the account code to this device leg.
                    interaction.GlobalCallID = "6eLFtO";
                    interaction.DateKey = 20180314;
                    interaction.DeviceID = "4010";
                    interaction.ACDCount = 1;
                    // ACDDuration 64 is answered 114326 to completed 114430, and ACDRingingTime 4
                    // is offered to the agent at 114322 to answered at 114326.
                    interaction.ACDDuration = 64;
                    interaction.ACDRingingTime = 4;
                    interaction.CompleteTimeStamp = "20180314 114430";
                    interaction.TimeKey = 114322;
                    interaction.WorkTimerCount = 1;
                    interaction.WorkTimerDuration = 30;
                    // OtherPartyDN is the queue number the email came through.
                    interaction.OtherPartyDN = "3101";
                    AssertMock(dic, interaction, $"{methodNameExt} {dFact.DeviceID}");
                    AssertFacts(dic, interaction, null, $"{methodNameExt} {dFact.DeviceID}");
                }
            }

            // Merged device facts are expected to match the per-device values except that
            // GlobalCallID and OtherPartyDN are not among the expected properties here.
            foreach(DeviceFacts f in dralelioStats.MergedDeviceFacts)
            {
                dic.Clear();
                dic = null;

                dic = f.ToDictionary();
                Assert.IsTrue(dic.Count == 67, $"[{methodNameExt}] Device Fact property count has changed [{dic.Count}]");

                Assert.IsTrue(f.DeviceInteractionKey != Guid.Empty, $"{methodNameExt} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(f.InteractionKey != Guid.Empty, $"{methodNameExt} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(f.QueueInteractionKey != Guid.Empty, $"{methodNameExt} dFact.QueueInteractionKey != Guid.Empty");

                interaction = new ExpandoObject();
                interaction.DeviceInteractionKey = f.DeviceInteractionKey;
                interaction.QueueInteractionKey = f.QueueInteractionKey;
                interaction.InteractionKey = f.InteractionKey;
                interaction.DeviceID = f.DeviceID;
                interaction.NodeID = f.NodeID;
                interaction.DateKey = 20180314;
                interaction.DeviceID = "4010";
                interaction.ACDCount = 1;
                interaction.ACDDuration = 64;
                interaction.ACDRingingTime = 4;
                interaction.CompleteTimeStamp = "20180314 114430";
                interaction.TimeKey = 114322;
                interaction.WorkTimerCount = 1;
                interaction.WorkTimerDuration = 30;
                AssertMock(dic, interaction, $"{methodNameExt} {f.DeviceID}");
                AssertFacts(dic, interaction, null, $"{methodNameExt} {f.DeviceID}");
            }

            // Exactly one classification fact is expected, for the single account code entry.
            System.Collections.Generic.List<ClassificationFacts> cFactList = dralelioStats.ClassificationFacts;
            Assert.AreEqual(cFactList.Count,
                1,
                $"{methodNameExt} AllClassificationFacts.Count Expected 1 was {cFactList.Count} ");

            foreach (ClassificationFacts cfact in cFactList)
            {
                dic = cfact.ToDictionary();
                Assert.IsTrue(dic.Count == 11,
                    $"[{methodNameExt}] ClassificationFacts property count has changed [{dic.Count}]");

                interaction = new ExpandoObject();
                interaction.ClassificationID = cfact.ClassificationID;
                interaction.InteractionKey = ifact.InteractionID;
                // The account code is expected to carry both device 4010 and queue 3101, each on
                // node "1", so it links the agent and the queue.
                interaction.AccountCode = "5";
                interaction.DeviceID = "4010";
                interaction.DeviceNodeID = "1";
                interaction.DateKey = 20180314;
                interaction.QueueID = "3101";
                interaction.QueueNodeID = "1";
                // TimeKey equals the time part of CodeEnteredTimeStamp, 114357, which falls
                // between answer at 114326 and completion at 114430.
                interaction.TimeKey = 114357;
                interaction.CodeEnteredTimeStamp = "20180314 114357";
                interaction.GlobalCallID = "6eLFtO";

                AssertMock(dic, interaction, $"{methodNameExt} {cfact.AccountCode}");
                // Unlike the device sections, which pass null, this call passes "DeviceFacts" as
                // the third argument.
                AssertFacts(dic, interaction, "DeviceFacts", $"{methodNameExt}");
            }
        }
    }
}
