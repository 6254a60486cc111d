/*
 * Scenario test for one email interaction. It registers an agent, two queues and an agent group
 * serving both, loads the stats manager, and then reads the multimedia stats recorded for the
 * scenario named after this method. It checks the interaction, customer, queue, device and merged
 * device facts in turn. Each section turns a fact object into a string dictionary, asserts its
 * property count, builds the expected values on a fresh ExpandoObject, and passes both to
 * AssertMock and then AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
   [TestFixture]
   public partial class EmailScenarioTests : MCCScenarioTestsBase
   {
      [Test]
      public void AgentLogoutDuringEmailLogsIn()
      {
         // A fresh group code is used on each run. The same value must be passed to AddAgentGroup
         // and to both AddAgentGroupToQueue calls so that the group is attached to both queues.
         Guid agtGrpCode = Guid.NewGuid();
         // Set up Mock MCC
         yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
         // Each queue's Guid is kept so that the agent group can be linked to it below.
         Guid queuetmp_1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Harbor Supply", "3304"); 
         Guid queuetmp_2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "General Inquiries", "3305"); 
         yf.AddAgentGroup(Global.YoursiteDS, agtGrpCode, "101", "101");
         yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrpCode, queuetmp_1, 1);
         yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrpCode, queuetmp_2, 1);

         // Load runs after every setup call. The lookups that follow expect entries whose keys end
         // in the agent number 2301 and the queue numbers 3304 and 3305 registered above.
         statsMgr.Load();

         mAgt1 = statsMgr.Agents["0012301"];
         mQueue1 = statsMgr.Queues["0013304"];
         mQueue2 = statsMgr.Queues["0013305"];

         // The scenario data is chosen by this method's name, so renaming the test changes which
         // recorded data GetStats loads.
         string scenarioID = MethodBase.GetCurrentMethod().Name;
         MultiMediaStats stats = GetStats(TestFolder, scenarioID);

         string prefix = "EmailScenarioTests." + scenarioID;

         #region Interaction Fact
         dynamic expectedIntFacts = new ExpandoObject();

         Dictionary<string, string> test = stats.InteractionFacts.ToDictionary(true);

         // The fixed property counts here and below fail the test whenever a property is added to
         // or removed from a fact type, so the expectations must be reviewed at the same time.
         Assert.IsTrue(test.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
                                             prefix,
                                  test.Count));

         // Keys are generated during processing, so they are copied from the actual facts rather
         // than written as literals. For queue and device facts, the Guid.Empty assertions are
         // what really check them.
         expectedIntFacts.InteractionID = stats.InteractionFacts.InteractionID;
         expectedIntFacts.StartTime = "20200319 083337";
         // The interaction ran from 08:33:37 to 08:35:30 on the same date, a span of 113 seconds.
         expectedIntFacts.EndTime = "20200319 083530";
         expectedIntFacts.DNIS = "support.inbox@mailhost.example";
         expectedIntFacts.ANI = "jane.doe@customer.example";
         expectedIntFacts.CallerID = "Jane Doe";

         AssertMock(test, expectedIntFacts, $"{prefix} InteractionFacts");
 
         AssertFacts(test, expectedIntFacts, "InteractionFacts", $"{prefix} InteractionFacts");
         #endregion
         #region Customer Fact
         Dictionary<string, string> customerFact = stats.CustomerFacts.ToDictionary();

         Assert.IsTrue(customerFact.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]",
                                             prefix,
                                  customerFact.Count));

         expectedIntFacts = new ExpandoObject();

         expectedIntFacts.InteractionKey = stats.CustomerFacts.InteractionKey;
         expectedIntFacts.CallerNumber = "jane.doe@customer.example";
         expectedIntFacts.IsInternal = false;
         // Answered at 083345 and completed at 083530, the interaction lasted 105 seconds after
         // answer, and 78 of those were spent on one hold.
         expectedIntFacts.HoldCount = 1;
         expectedIntFacts.HoldDuration = 78;
         expectedIntFacts.OfferedTimeStamp = "20200319 083337";
         expectedIntFacts.AnsweredTimeStamp = "20200319 083345";
         expectedIntFacts.CompletedTimeStamp = "20200319 083530";
         // The date and time keys are the two halves of OfferedTimeStamp read as integers, so the
         // leading zero of 083337 is dropped and the result is 83337.
         expectedIntFacts.DateKey = 20200319;
         expectedIntFacts.TimeKey = 83337;  


         AssertMock(customerFact, expectedIntFacts, $"{prefix} CustomerFact");

         AssertFacts(customerFact, expectedIntFacts, "CustomerFacts", $"{prefix} CustomerFact");
         #endregion
         #region Queue Facts

         Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = stats.QueueFacts;

         // Two queues were configured but only 3304 is expected to yield facts. The outer key is
         // the queue number and the inner dictionary holds that queue's facts per interaction.
         Assert.AreEqual(AllQueueFacts.Count, 1, $"{prefix} AllQueueFacts.Count Expected 1 Was {AllQueueFacts.Count}");
         Assert.IsTrue(AllQueueFacts.ContainsKey("3304"), $"{prefix} AllQueueFacts Expected key 3304 not found.");

         Assert.AreEqual(AllQueueFacts["3304"].Values.Count, 1, $"{prefix} AllQueueFacts[3304].Values.Count Expected 1 was {AllQueueFacts["3304"].Values.Count}");

         foreach (var kvpQueue in AllQueueFacts)
         {
            foreach (var kvpInteraction in kvpQueue.Value)
            {
               QueueFacts qFact = kvpInteraction.Value;

               test = qFact.ToDictionary();
                
               Assert.IsTrue(test.Count == 36, $"{prefix} QueueFacts property count has changed to {test.Count}");

               Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{prefix} qFact.QueueInteractionKey != Guid.Empty");
               Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{prefix} qFact.InteractionKey != Guid.Empty");

               test = qFact.ToDictionary();

               expectedIntFacts = new ExpandoObject();

               // The queue fact's InteractionKey is expected to equal the interaction's
               // InteractionID, which ties the two fact types together.
               expectedIntFacts.InteractionKey = stats.InteractionFacts.InteractionID;
               expectedIntFacts.QueueInteractionKey = qFact.QueueInteractionKey;

               expectedIntFacts.QueueID = qFact.QueueID;
               expectedIntFacts.NodeID = qFact.NodeID;

               expectedIntFacts.DateKey = 20200319;
               // Given the count assertions above, this loop runs once, for 3304. Any other queue
               // would be checked only against the copied keys and DateKey.
               if (qFact.QueueID == "3304")
               {
                  expectedIntFacts.QueueID = "3304";
                  expectedIntFacts.AnswerCount = 1;
                  expectedIntFacts.TimeKey = 83337;
                  // TimeToAnswer is 8 seconds, from offered at 083337 to answered at 083345.
                  expectedIntFacts.TimeToAnswer = 8;
                  expectedIntFacts.OfferedToAgentGroup1TimeStamp = "20200319 083338";
                  expectedIntFacts.AgentGroup1 = "101";
                  expectedIntFacts.AnsweringAgentGroup = "101";
               }

               AssertMock(test, expectedIntFacts, prefix);

               AssertFacts(test, expectedIntFacts, "QueueFacts", $"{prefix} {qFact.QueueID}");
            }
         }


         #endregion
         #region Device Facts

         // The device facts are nested like the queue facts, and exactly one device entry is
         // expected.
         var AllDevicesFacts = stats.DeviceFacts;

         Assert.AreEqual(AllDevicesFacts.Count, 1, $"{prefix} AllDevicesFacts.Count Expected 1 was {AllDevicesFacts.Count} ");

         foreach (var kvp in AllDevicesFacts)
         {
            foreach (var kvpInteraction in kvp.Value)
            {
               DeviceFacts dFact = kvpInteraction.Value;

               // The dictionary from the last queue fact is cleared before the device fact's own
               // dictionary replaces it.
               test.Clear();
               test = null;
               test = dFact.ToDictionary();

               Assert.IsTrue(test.Count == 67, $"[{prefix}] Device Fact property count has changed [{test.Count}]");

               Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{prefix} dFact.DeviceInteractionKey != Guid.Empty");
               Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{prefix} dFact.InteractionKey != Guid.Empty");
               Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{prefix} dFact.QueueInteractionKey != Guid.Empty");

               expectedIntFacts = new ExpandoObject();

               expectedIntFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
               expectedIntFacts.QueueInteractionKey = dFact.QueueInteractionKey;
               expectedIntFacts.InteractionKey = dFact.InteractionKey;
               expectedIntFacts.DeviceID = dFact.DeviceID;
               expectedIntFacts.NodeID = dFact.NodeID;
               expectedIntFacts.DateKey = 20200319;

               // Device 2301 is the agent registered in setup, so the agent's measurements are
               // asserted only for it.
               if (dFact.DeviceID == "2301")
               {
                  expectedIntFacts.DeviceID = "2301";
                  expectedIntFacts.ACDCount = 1;
                  expectedIntFacts.Parked = 1;
                  // The ringing time is 7 seconds, from offered to the agent group at 083338 to
                  // answered at 083345. The ACD duration is 105 seconds, from 083345 to completion
                  // at 083530.
                  expectedIntFacts.ACDRingingTime = 7;
                  expectedIntFacts.TimeKey = 83338;
                  expectedIntFacts.GlobalCallID = "gtyqs2";
                  expectedIntFacts.ACDDuration = 105;
                  expectedIntFacts.TimeKey = 83338;
                  expectedIntFacts.WorkTimerCount = 1;
                  expectedIntFacts.WorkTimerDuration = 10;
                  expectedIntFacts.ACDHoldCount = 1;
                  // The agent-side hold totals match the customer fact's HoldCount of 1 and
                  // HoldDuration of 78.
                  expectedIntFacts.ACDHoldDuration = 78;
                  expectedIntFacts.CustomerHoldCount = 1;
                  expectedIntFacts.CustomerHoldDuration = 78;
                  expectedIntFacts.CompleteTimeStamp = "20200319 083530";
                  // The other party is expected to be queue 3304, the only queue that produced
                  // facts.
                  expectedIntFacts.OtherPartyDN = "3304";
               }
               AssertMock(test, expectedIntFacts, $"{prefix} {dFact.DeviceID}");

               // This call passes null as the third argument, whereas the merged loop below passes
               // "DeviceFacts".
               AssertFacts(test, expectedIntFacts, null, $"{prefix} {dFact.DeviceID}");
            }
         }

         // The merged device facts are enumerated as a flat sequence rather than a nested
         // dictionary. Each element goes through the same key and count checks as the per-device
         // facts.
         foreach (var dFact in stats.MergedDeviceFacts)
         {
            test.Clear();
            test = null;
            test = dFact.ToDictionary();

            Assert.IsTrue(test.Count == 67, $"[{prefix}] Device Fact property count has changed [{test.Count}]");

            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{prefix} dFact.DeviceInteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{prefix} dFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{prefix} dFact.QueueInteractionKey != Guid.Empty");

            expectedIntFacts = new ExpandoObject();

            expectedIntFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
            expectedIntFacts.QueueInteractionKey = dFact.QueueInteractionKey;
            expectedIntFacts.InteractionKey = dFact.InteractionKey;
            expectedIntFacts.DeviceID = dFact.DeviceID;
            expectedIntFacts.NodeID = dFact.NodeID;
            expectedIntFacts.DateKey = 20200319;

            // Unlike the per-device expectations above, GlobalCallID and OtherPartyDN are not set
            // for merged facts. The remaining values for 2301 are the same.
            if (dFact.DeviceID == "2301")
            {
               expectedIntFacts.DeviceID = "2301";
               expectedIntFacts.ACDCount = 1;
               expectedIntFacts.Parked = 1;
               expectedIntFacts.ACDRingingTime = 7;
               expectedIntFacts.TimeKey = 83338;
               expectedIntFacts.ACDDuration = 105;
               expectedIntFacts.TimeKey = 83338;
               expectedIntFacts.WorkTimerCount = 1;
               expectedIntFacts.WorkTimerDuration = 10;
               expectedIntFacts.ACDHoldCount = 1;
               expectedIntFacts.ACDHoldDuration = 78;
               expectedIntFacts.CustomerHoldCount = 1;
               expectedIntFacts.CustomerHoldDuration = 78;
               expectedIntFacts.CompleteTimeStamp = "20200319 083530";
            }
            AssertMock(test, expectedIntFacts, $"{prefix} {dFact.DeviceID}");

            AssertFacts(test, expectedIntFacts, "DeviceFacts", $"{prefix} {dFact.DeviceID}");
         }


         #endregion
      }
   }
}
