/*
 * Checks the statistics built for one recorded call: a call reaches messaging port 80*08, is
 * blind-transferred into queue 31006, and interflows from there to device 60*02. The test first
 * registers the port and the queue on media server "1" and reloads the statistics manager. It then
 * fetches the stats for this test's own name. Each fact family (interaction, customer, queue,
 * per-device legs and merged per-device) gets the same treatment: its field count is checked, an
 * expected model is built as an ExpandoObject, and AssertMock and AssertFacts compare that model
 * with the fact's dictionary. The interaction, customer, queue and merged device models are then
 * stored in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Common;
using System.Linq;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region Q1InterflowedToUnmonitoredExtn

    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The expected values in this test are tied to one another through times and numbers.
        /// Changing one value, such as a TimeKey or a duration, usually means changing its partners
        /// in the other fact blocks as well.
        /// </summary>
        [Test]
        public void Q1InterflowedToUnmonitoredExtn_496325()
        {
            // The port and the queue are added before statsMgr.Load(), so the load that follows
            // runs with them in place. 80*08 is the device key that later holds two legs.
            yf.AddMessagingPort(YoursiteDS, (mMediaservers["1"] as Device).PKey, "80*08");
            // The queue's number 31006 is the key the queue facts are filed under, and it is also
            // the TransferOutToQueue value on the second 80*08 leg.
            yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "P301", "31006");
            statsMgr.Load();

            //Arrange
            string methodname = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The stats are looked up by this method's own name, so renaming the test changes the
            // argument GetStats receives.
            MitaiCallStats callStats = GetStats(methodname);

            //Action /Assert
            Assert.IsNotNull(callStats);

            // Every failure message starts with this label, so a failure names the scenario and
            // the fact family it came from.
            string methodNameWithModel = string.Format("CallScenarioCrediting.{0}", methodname);
            // The dynamic ExpandoObject lets each block set only the fields it expects by name. A
            // fresh object is created for each block, so the models stay separate from one
            // another.
            dynamic model = new ExpandoObject();
            Dictionary<string, string> colvalCollection;

            #region Test InteractionFact
            //Test InteractionFact
            InteractionFacts iFact = callStats.InteractionFacts;
            // Only the interaction fact passes true to ToDictionary; every other fact below calls
            // the overload with no argument.
            colvalCollection = iFact.ToDictionary(true);

            // The exact count of 6 makes the test fail whenever a field is added to or removed
            // from the interaction fact, even if the compared values still match.
            Assert.IsTrue(colvalCollection.Count.Equals(6), $"[{methodNameWithModel}] Interaction Fact property count has changed [{colvalCollection.Count}]");
            // InteractionID is copied from the fact itself, so this field is carried over as it
            // stands and is not checked against a literal.
            model.InteractionID = iFact.InteractionID;
            model.StartTime = "20200130 122712";
            // The end time is 110 seconds after the start (122712 to 122902). It is also the
            // CompletedTimeStamp of the customer fact and the completion time of the 60*02 leg.
            model.EndTime = "20200130 122902";
            model.DNIS = "80001";
            model.ANI = "5550101006"; ;
            model.CallerID = "A.Sample";

            this.AssertMock(colvalCollection, model, $"{methodNameWithModel} InteractionFact");
            this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", model);
            #endregion


            #region Test CustomersFact

            //Test CustomersFact
            CustomerFacts cFact = callStats.CustomerFacts;
            colvalCollection = cFact.ToDictionary();

            // The model below sets 10 of the 13 counted fields.
            Assert.IsTrue(colvalCollection.Count.Equals(13), $"[{methodNameWithModel}] Customer Fact property count has changed [{colvalCollection.Count}]");

            model = new ExpandoObject();
            model.InteractionKey = cFact.InteractionKey;
            model.CallerNumber = "5550101006";
            // 60*02 is the interflow destination. It appears again as the queue fact's
            // InterflowDestination and as the second device key.
            model.OtherPartyDN = "60*02";
            // This GlobalCallID matches the one on the 60*02 device leg. The two 80*08 legs carry
            // different IDs, ending in AD7 and B78.
            model.GlobalCallID = "9739FA383F8A016F0B82";
            model.IsInternal = false;
            model.OfferedTimeStamp = "20200130 122712";
            // The call is answered 47 seconds after it is offered (122712 to 122759).
            model.AnsweredTimeStamp = "20200130 122759";
            model.CompletedTimeStamp = "20200130 122902";
            model.DateKey = 20200130;
            // TimeKey repeats the time part of OfferedTimeStamp as an integer, and DateKey repeats
            // its date part.
            model.TimeKey = 122712;

            this.AssertMock(colvalCollection, model, $"{methodNameWithModel} CustomerFacts");
            this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", model);

            #endregion

            #region Test Call QueueFact
            // The outer key is the queue number and the inner dictionary holds that queue's facts.
            // The three asserts pin this scenario to exactly one queue with one fact.
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts = callStats.QueueFacts;
            Assert.AreEqual(1, queueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(queueFacts.ContainsKey("31006"), "AllQueueFacts.ContainsKey(31006)");
            Assert.AreEqual(1, queueFacts["31006"].Values.Count, "AllQueueFacts[31006].Values.Count");

            // Given the counts just asserted, both loops run exactly once. The loop form still
            // visits every entry if the counts are changed.
            foreach (var item in queueFacts)
            {
                foreach (var qItem in item.Value)
                {
                    var qFact = qItem.Value;
                    colvalCollection = qFact.ToDictionary();

                    Assert.IsTrue(colvalCollection.Count.Equals(36), $"{methodNameWithModel} QueueFacts field count has changed to [{colvalCollection.Count}]");

                    // The queue and interaction keys must be generated (non-empty). They are then
                    // copied into the model, so the comparison does not depend on their values.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"qFact.InteractionKey != Guid.Empty");

                    model = new ExpandoObject();
                    model.QueueInteractionKey = qFact.QueueInteractionKey;
                    model.InteractionKey = qFact.InteractionKey;
                    model.NodeID = "1";
                    model.QueueID = "31006";
                    model.InterflowCount = 1;
                    // The queue is entered at TimeKey 122720. Adding the 32-second TimeToInterflow
                    // gives 122752, which is the TimeKey of the 60*02 leg, where the interflowed
                    // call lands.
                    model.TimeToInterflow = 32;
                    model.InterflowDestination = "60*02";
                    // The call is offered to agent group 106 one second after entering the queue
                    // (122720 to 122721).
                    model.OfferedToAgentGroup1TimeStamp = "20200130 122721";
                    model.AgentGroup1 = "106";
                    model.TransferInCount = 1;
                    model.TransferInIsBlindTransfer = 1;
                    // The blind transfer in from 80*08 mirrors the second 80*08 leg, which shows
                    // TransferOutToQueue 31006 at the same TimeKey 122720.
                    model.TransferInFromDevice = "80*08";
                    model.DateKey = 20200130;
                    model.TimeKey = 122720;

                    this.AssertMock(colvalCollection, model, $"{methodNameWithModel} QueueFact");
                    this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} QueueFact");

                    mCallBible.Facts.Add("QueueFacts", model);
                    // The variable is reassigned by the next ToDictionary call before it is read
                    // again.
                    colvalCollection.Clear();
                    colvalCollection = null;
                }
            }

            #endregion

            #region Test Call DeviceFact
            // There are two device keys: 80*08 with two legs (the answer leg and the transfer leg)
            // and 60*02 with one leg.
            Dictionary<string, Dictionary<string, DeviceFacts>> deviceFacts = callStats.DeviceFacts;
            Assert.AreEqual(2, deviceFacts.Count, "AllDevicesFacts.Count");

            Assert.IsTrue(deviceFacts.ContainsKey("80*08"), "AllDevicesFacts.ContainsKey(80*08)");
            Assert.AreEqual(2, deviceFacts["80*08"].Values.Count, "AllDevicesFacts[80*08].Values.Count");

            Assert.IsTrue(deviceFacts.ContainsKey("60*02"), "AllDevicesFacts.ContainsKey(60*02)");
            Assert.AreEqual(1, deviceFacts["60*02"].Values.Count, "AllDevicesFacts[60*02].Values.Count");

            foreach (var item in deviceFacts)
            {
                if (item.Key == "80*08")
                {
                    // ElementAt(0) and ElementAt(1) depend on the order in which the inner
                    // dictionary yields its entries. The non-ACD answer leg is expected first and
                    // the transfer leg second.
                    var dFact = item.Value.ElementAt(0).Value;
                    colvalCollection = dFact.ToDictionary();

                    Assert.IsTrue(colvalCollection.Count.Equals(67), $"[{methodNameWithModel}] Device Fact property count has changed [{colvalCollection.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    model = new ExpandoObject();
                    model.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    model.InteractionKey = dFact.InteractionKey;
                    model.QueueInteractionKey = dFact.QueueInteractionKey;
                    model.OtherPartyDN = "5550101006";
                    model.GlobalCallID = "9739FA383F8A016F0AD7";
                    model.NodeID = "1";
                    model.DeviceID = "80*08";
                    model.NonACDCount = 1;
                    model.NonACDDuration = 5;
                    model.NonACDRingingTime = 5;
                    // This leg completes 10 seconds after its TimeKey of 122712.
                    model.CompleteTimeStamp = "20200130 122722";
                    model.HangupTimeStamp = "20200130 122722";
                    model.DateKey = 20200130;
                    model.TimeKey = 122712;
                    this.AssertMock(colvalCollection, model, $"{methodNameWithModel} DeviceFact Legs");
                    this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} DeviceFact Legs");
                    colvalCollection.Clear();
                    colvalCollection = null;

                    dFact = item.Value.ElementAt(1).Value;
                    colvalCollection = dFact.ToDictionary();

                    Assert.IsTrue(colvalCollection.Count.Equals(67), $"[{methodNameWithModel}] Device Fact property count has changed [{colvalCollection.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    model = new ExpandoObject();
                    model.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    model.InteractionKey = dFact.InteractionKey;
                    model.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On the transfer leg the other party is the queue 31006 rather than the
                    // caller. Its TimeKey of 122720 equals the queue entry time.
                    model.OtherPartyDN = "31006";
                    model.GlobalCallID = "9739FA383F8A016F0B78";
                    model.NodeID = "1";
                    model.DeviceID = "80*08";
                    model.TransferOutCount = 1;
                    model.TransferOutResultIsTransferred = 1;
                    model.TransferOutToQueue = "31006";
                    model.CompleteTimeStamp = "20200130 122722";
                    model.HangupTimeStamp = "20200130 122722";
                    model.DateKey = 20200130;
                    model.TimeKey = 122720;
                    this.AssertMock(colvalCollection, model, $"{methodNameWithModel} DeviceFact Legs 2");
                    this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} DeviceFact Legs 2");


                    colvalCollection.Clear();
                    colvalCollection = null;
                }

                // The 60*02 leg is expected on NodeID "2", while every 80*08 leg and the queue are
                // on NodeID "1".
                if (item.Key == "60*02")
                {
                    var dFact = item.Value.ElementAt(0).Value;
                    colvalCollection = dFact.ToDictionary();

                    Assert.IsTrue(colvalCollection.Count.Equals(67), $"[{methodNameWithModel}] Device Fact property count has changed [{colvalCollection.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    model = new ExpandoObject();
                    model.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    model.InteractionKey = dFact.InteractionKey;
                    model.QueueInteractionKey = dFact.QueueInteractionKey;
                    model.OtherPartyDN = "5550101006";
                    model.GlobalCallID = "9739FA383F8A016F0B82";
                    model.NodeID = "2";
                    model.DeviceID = "60*02";
                    model.NonACDCount = 1;
                    model.NonACDDuration = 63;
                    // The leg starts at 122752 and rings for 7 seconds, reaching 122759, which is
                    // the customer AnsweredTimeStamp. It then lasts 63 more seconds, reaching
                    // 122902, the completion time. 63 + 7 covers the whole 70 seconds.
                    model.NonACDRingingTime = 7;
                    model.CompleteTimeStamp = "20200130 122902";
                    model.HangupTimeStamp = "20200130 122902";
                    model.DateKey = 20200130;
                    model.TimeKey = 122752;

                    this.AssertMock(colvalCollection, model, $"{methodNameWithModel} DeviceFact Legs");
                    this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} DeviceFact Legs");


                    colvalCollection.Clear();
                    colvalCollection = null;
                }
            }
            #endregion

            #region Test Consolidated DeviceFacts
            // The merged list holds one fact per device. Find returns null for a missing DeviceID,
            // which makes the IsNotNull checks below fail.
            var allMergedDevicesFacts = callStats.MergedDeviceFacts;
            Assert.AreEqual(2, allMergedDevicesFacts.Count, "MergedDevicesFacts.Count");

            Assert.IsNotNull(allMergedDevicesFacts.Find(item => item.DeviceID == "80*08"));
            Assert.IsNotNull(allMergedDevicesFacts.Find(item => item.DeviceID == "60*02"));

            foreach (var item in allMergedDevicesFacts)
            {
                // The merged 60*02 fact is expected to match its single leg. OtherPartyDN and
                // GlobalCallID are not set in this model.
                if (item.DeviceID == "60*02")
                {
                    var dFact = item;

                    colvalCollection = dFact.ToDictionary();

                    Assert.IsTrue(colvalCollection.Count.Equals(67), $"[{methodNameWithModel}] Device Fact property count has changed [{colvalCollection.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    model = new ExpandoObject();
                    model.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    model.InteractionKey = dFact.InteractionKey;
                    model.QueueInteractionKey = dFact.QueueInteractionKey;
                    model.NodeID = "2";
                    model.DeviceID = "60*02";
                    model.NonACDCount = 1;
                    model.NonACDDuration = 63;
                    model.NonACDRingingTime = 7;
                    model.CompleteTimeStamp = "20200130 122902";
                    model.HangupTimeStamp = "20200130 122902";
                    model.DateKey = 20200130;
                    model.TimeKey = 122752;

                    this.AssertMock(colvalCollection, model, $"{methodNameWithModel} Merged DeviceFact");
                    this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} Merged DeviceFact");
                    // "DeviceFacts1" is used for the 60*02 model and "DeviceFacts2" for the 80*08
                    // model, following the order of the branches rather than the device order.
                    mCallBible.Facts.Add("DeviceFacts1", model);

                    colvalCollection.Clear();
                    colvalCollection = null;
                }

                // The merged 80*08 fact combines both legs. The non-ACD count, duration and
                // ringing time come from the first leg; the transfer-out fields and the non-empty
                // queue key come from the second leg; the TimeKey of 122712 comes from the first
                // leg.
                if (item.DeviceID == "80*08")
                {
                    var dFact = item;

                    colvalCollection = dFact.ToDictionary();

                    Assert.IsTrue(colvalCollection.Count.Equals(67), $"[{methodNameWithModel}] Device Fact property count has changed [{colvalCollection.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.!mpty");

                    model = new ExpandoObject();
                    model.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    model.InteractionKey = dFact.InteractionKey;
                    model.QueueInteractionKey = dFact.QueueInteractionKey;
                    model.NodeID = "1";
                    model.DeviceID = "80*08";
                    // CompleteTimeStamp and HangupTimeStamp are assigned again further down, so
                    // the values compared are the later 122722 ones.
                    model.CompleteTimeStamp = "20200130 160443";
                    model.HangupTimeStamp = "20200130 160443";
                    model.NonACDCount = 1;
                    model.NonACDDuration = 5;
                    model.NonACDRingingTime = 5;
                    model.TransferOutCount = 1;
                    model.TransferOutResultIsTransferred = 1;
                    model.TransferOutToQueue = "31006";
                    model.CompleteTimeStamp = "20200130 122722";
                    model.HangupTimeStamp = "20200130 122722";
                    model.DateKey = 20200130;
                    model.TimeKey = 122712;

                    this.AssertMock(colvalCollection, model, $"{methodNameWithModel} Merged DeviceFact");
                    this.AssertFacts(colvalCollection, model, $"{methodNameWithModel} Merged DeviceFact");
                    colvalCollection.Clear();
                    colvalCollection = null;
                    // The model is stored after the dictionary is cleared. The model is a separate
                    // object, so clearing the dictionary leaves it unchanged.
                    mCallBible.Facts.Add("DeviceFacts2", model);
                }
            }

            #endregion
        }
    }

    #endregion
}
