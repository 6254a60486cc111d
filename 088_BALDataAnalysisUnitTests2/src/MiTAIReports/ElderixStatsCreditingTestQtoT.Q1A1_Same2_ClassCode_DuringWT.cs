/*
 * Checks one call scenario end to end: extension 2303 is set up as an agent, queue 3302 is added
 * to a media server, and the stats manager loads the scenario's call records. The test then walks
 * each fact family the stats row produces (interaction, customer, queue, device, classification
 * and merged device facts). For each one it checks the property count, builds an ExpandoObject
 * with the expected values, and compares the two through AssertMock and AssertFacts. Generated
 * keys cannot be predicted, so they are copied from the actual facts. Every checked expected
 * object except the per-leg device fact is also stored in mCallBible.Facts under a family key.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region Tests
        [Test]
        public void Q1A1_Same2_ClassCode_DuringWT()
        {
            // Arrange
            dynamic cf;

            yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.Ctd);
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");

            // Setup has to finish before Load, because the loaded records are resolved against the
            // extension, agent and queue registered above.
            statsMgr.Load();
            // The scenario is chosen by this test method's name. Renaming the test changes what
            // GetStats is asked for and also changes the callscenario label used in every
            // assertion message.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var MiTAIRow = GetStats(methodName);
            Assert.IsNotNull(MiTAIRow, "Stats is NULL");
            Assert.IsNotNull(MiTAIRow.DeviceMgr, "DeviceMgr is NULL");
            string callscenario = $"CallScenarioCrediting.{methodName}";

            //  InteractionFacts   
            var iFact = MiTAIRow.InteractionFacts;
            var dictIFact = iFact.ToDictionary(true);
            // The exact count makes the test fail when a property is added to or removed from the
            // fact type. The expected object below then has to be reviewed.
            Assert.IsTrue(dictIFact.Count == 6, $"[{callscenario}] Interaction Fact property count has changed [{dictIFact.Count}]");
            //Fill Mock
            cf = new ExpandoObject();
            // The key is copied from the actual fact, so this property only checks that the two
            // agree and never fails on its own value.
            cf.InteractionID = iFact.InteractionID;
            cf.ANI = "6135555054";
            cf.DNIS = "3302";
            cf.StartTime = "20200304 082854"; //4425                            
            cf.EndTime = "20200304 083011"; //4579
            cf.CallerID = "K.External";
            AssertMock(this, dictIFact, cf, $"{callscenario} InteractionFact");
            AssertFacts(this, dictIFact, cf, $"{callscenario} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", cf);
            // Clearing and nulling the locals here ensures that later sections work only from
            // their own fact and dictionary.
            iFact = null; dictIFact.Clear(); dictIFact = null;

            //CustomerFacts
            var cFact = MiTAIRow.CustomerFacts;
            var dictCFact = cFact.ToDictionary();
            // The key check comes before the count check, so an unassigned key is reported before
            // any change in the schema.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dictCFact.Count == 13, $"[{callscenario}] CustomerFact Fact property count has changed [{dictCFact.Count}]");            
            //Fill Mock
            cf = new ExpandoObject();
            // This InteractionKey is the generated key. The queue, device and classification facts
            // are each expected to carry a non-empty InteractionKey of their own.
            cf.InteractionKey = cFact.InteractionKey;
            cf.CallerNumber = "6135555054";
            cf.OtherPartyDN = "2303";
            cf.IsInternal = false;
            cf.GlobalCallID = "3B45F580D65B00E77F63";
            cf.OfferedTimeStamp = "20200304 082854"; //4425
            // The answer comes 6 seconds after the offer (082854 to 082900). That matches the
            // queue fact's TimeToAnswer of 6.
            cf.AnsweredTimeStamp = "20200304 082900"; //4431 
            cf.CompletedTimeStamp = "20200304 083011"; //4579
            cf.DateKey = 20200304;
            // The TimeKey is the HHmmss part of OfferedTimeStamp written as an integer. That is
            // 082854 with the leading zero dropped, giving 82854.
            cf.TimeKey = 82854;  
            AssertMock(this, dictCFact, cf, $"{callscenario} CustomerFact");
            AssertFacts(this, dictCFact, cf, $"{callscenario} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", cf);
            cFact = null; dictCFact.Clear(); dictCFact = null;

            //Queue CallStats
            var queueCallStats = MiTAIRow.QueueFacts;
            Assert.AreEqual(queueCallStats.Count, 1, "AllQueueFacts.Count");
            // The count and key checks above guarantee that the loop below finds key 3302 with
            // exactly one value. The body therefore runs once, and the "QueueFacts" key is added
            // once.
            Assert.IsTrue(queueCallStats.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(queueCallStats["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");
            foreach (var allQueueFacts in queueCallStats)
            {
                if (allQueueFacts.Key == "3302")
                {                
                    foreach (var queueSelected in allQueueFacts.Value)
                    {
                        var qFact = queueSelected.Value;
                        var dictQFact = qFact.ToDictionary();
                        Assert.IsTrue(dictQFact.Count == 36, $"{callscenario} QueueFacts Property Count has changed [{dictQFact.Count}]");
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");                        
                        cf = new ExpandoObject();
                        cf.QueueInteractionKey = qFact.QueueInteractionKey;
                        cf.InteractionKey = qFact.InteractionKey;
                        cf.NodeID = "1";
                        cf.QueueID = "3302";
                        // TimeToAnswer is measured from the offer, not from when the call reached
                        // the agent group. 082854 to 082900 is 6 seconds, while
                        // OfferedToAgentGroup1TimeStamp is one second later at 082855.
                        cf.TimeToAnswer = 6;
                        cf.AnswerCount = 1;
                        cf.AnsweringAgentGroup = "303";
                        cf.AgentGroup1 = "303";
                        cf.OfferedToAgentGroup1TimeStamp = "20200304 082855"; //4426                     
                        cf.DateKey = 20200304;
                        // The queue fact's TimeKey follows the interaction offer time (82854), not
                        // the agent-group offer time (082855). The device fact does the opposite.
                        cf.TimeKey = 82854; //4425
                        AssertMock(this, dictQFact, cf, $"{callscenario} QueueFact");
                        AssertFacts(this, dictQFact, cf, $"{callscenario} QueueFact");
                        mCallBible.Facts.Add("QueueFacts", cf);
                        dictQFact.Clear(); dictQFact = null;                        
                    }
                }
            }
            
            //Device CallStats
            var deviceCallStats = MiTAIRow.DeviceFacts;
            Assert.AreEqual(deviceCallStats.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(deviceCallStats.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(deviceCallStats["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
            foreach (var allDevicesFacts in deviceCallStats)
            {
                if (allDevicesFacts.Key == "2303")
                {                    
                    var dFact = allDevicesFacts.Value.Values.ElementAt(0);
                    var dictDFact = dFact.ToDictionary();
                    Assert.IsTrue(dictDFact.Count == 67, $"[{callscenario}] Device Fact property count has changed [{dictDFact.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");                   
                    cf = new ExpandoObject();
                    cf.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cf.InteractionKey = dFact.InteractionKey;
                    cf.QueueInteractionKey = dFact.QueueInteractionKey;
                    cf.OtherPartyDN = "6135555054";
                    cf.GlobalCallID = "3B45F580D65B00E77F63";
                    cf.NodeID = "2";
                    cf.DeviceID = "2303";
                    // The ringing time runs from the agent-group offer at 082855 to the answer at
                    // 082900, which is 5 seconds.
                    cf.ACDRingingTime = 5;
                    cf.ACDCount = 1;
                    // The ACD duration runs from the answer at 082900 to the hangup at 083011,
                    // which is 71 seconds.
                    cf.ACDDuration = 71;
                    cf.WorkTimerCount = 1;
                    cf.WorkTimerDuration = 21;
                    cf.HangupTimeStamp = "20200304 083011"; //4579
                    cf.CompleteTimeStamp = "20200304 083011"; //4579
                    cf.DateKey = 20200304;
                    cf.TimeKey = 82855; //4426
                    // This per-leg device fact is only compared and is not stored in mCallBible.
                    // The merged fact below is the one stored under "DeviceFacts".
                    AssertMock(this, dictDFact, cf, $"{callscenario} DeviceFact Legs");
                    AssertFacts(this, dictDFact, cf, $"{callscenario} DeviceFact Legs");
                    dictDFact.Clear(); dictDFact = null;
                }
            }

            //ClassificationFacts
            var classificationFacts = MiTAIRow.ClassificationFacts;
            // Two classification facts are expected from the same device and queue, with the same
            // AccountCode "13". They differ only in their entry times and keys.
            Assert.AreEqual(classificationFacts.Count, 2, $"{callscenario} AllClassificationFacts.Count Expected {2} was {classificationFacts.Count} ");
            // The expected values below assume a fixed order in the collection. If the order
            // changes, the two CodeEnteredTimeStamp and TimeKey values swap and both comparisons
            // fail.
            var cf1 = classificationFacts.ElementAt(0);
            Assert.IsTrue(cf1.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cf1.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            var dictCFact1 = cf1.ToDictionary();
            Assert.IsTrue(dictCFact1.Count == 11, $"[{callscenario}] ClassificationFacts property count has changed [{dictCFact1.Count}]");            
            //Fill Mock
            cf = new ExpandoObject();
            cf.InteractionKey = cf1.InteractionKey;
            cf.ClassificationID = cf1.ClassificationID;
            cf.AccountCode = "13";
            cf.DeviceID = "2303";
            cf.DeviceNodeID = "2";
            cf.QueueID = "3302";
            cf.QueueNodeID = "1";
            // The code is entered at 083020, 9 seconds after the 083011 hangup. So the
            // classification happens after the call has ended, not while it is connected.
            cf.CodeEnteredTimeStamp = "20200304 083020";
            cf.DateKey = 20200304;
            // As with the other facts, the TimeKey is the HHmmss of the event time, here
            // CodeEnteredTimeStamp.
            cf.TimeKey = 83020;
            cf.GlobalCallID = "3B45F580D65B00E77F63";
            AssertMock(this, dictCFact1, cf, $"{callscenario} ClassificationFact");
            AssertFacts(this, dictCFact1, cf, $"{callscenario} ClassificationFact");
            // Distinct keys ("ClassificationFacts1" and "ClassificationFacts2") keep both
            // classification entries in mCallBible.Facts.
            mCallBible.Facts.Add("ClassificationFacts1", cf); //add all fact to the Faccts of Crediting CallBible
            dictCFact1.Clear(); dictCFact1 = null;

            var cf2 = classificationFacts.ElementAt(1);
            Assert.IsTrue(cf2.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(cf2.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            var dictCFact2 = cf2.ToDictionary();
            Assert.IsTrue(dictCFact2.Count == 11, $"[{callscenario}] ClassificationFacts property count has changed [{dictCFact2.Count}]");            
            //Fill Mock
            cf = new ExpandoObject();
            cf.InteractionKey = cf2.InteractionKey;
            cf.ClassificationID = cf2.ClassificationID;
            cf.AccountCode = "13";
            cf.DeviceID = "2303";
            cf.DeviceNodeID = "2";
            cf.QueueID = "3302";
            cf.QueueNodeID = "1";
            // The second entry comes 7 seconds after the first and 16 seconds after the hangup.
            // Its TimeKey follows in the same way as the first.
            cf.CodeEnteredTimeStamp = "20200304 083027";
            cf.DateKey = 20200304;
            cf.TimeKey = 83027;
            cf.GlobalCallID = "3B45F580D65B00E77F63";
            AssertMock(this, dictCFact2, cf, $"{callscenario} ClassificationFact");
            AssertFacts(this, dictCFact2, cf, $"{callscenario} ClassificationFact");
            mCallBible.Facts.Add("ClassificationFacts2", cf); //add all fact to the Facts of Crediting CallBible
            dictCFact2.Clear(); dictCFact2 = null;

            var mergedDeviceFacts = MiTAIRow.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            // Find returns null when no merged fact has DeviceID 2303, so this assertion fails
            // before the loop would silently skip.
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2303"));
            foreach (var dFact in mergedDeviceFacts)
            {
                if (dFact.DeviceID == "2303")
                { 
                    var dictMDFact = dFact.ToDictionary();
                    Assert.IsTrue(dictMDFact.Count == 67, $"[{callscenario}] Device Fact property count has changed [{dictMDFact.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");                    
                    cf = new ExpandoObject();
                    cf.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cf.InteractionKey = dFact.InteractionKey;
                    cf.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The merged fact expects the same timing values as the per-leg device fact.
                    // However, it sets no OtherPartyDN or GlobalCallID, unlike the per-leg
                    // expectation.
                    cf.NodeID = "2";
                    cf.DeviceID = "2303";
                    cf.ACDRingingTime = 5;
                    cf.ACDCount = 1;
                    cf.ACDDuration = 71;
                    cf.WorkTimerCount = 1;
                    cf.WorkTimerDuration = 21;
                    cf.HangupTimeStamp = "20200304 083011"; //4579
                    cf.CompleteTimeStamp = "20200304 083011"; //4579
                    cf.DateKey = 20200304;
                    cf.TimeKey = 82855; //4426
                    AssertMock(this, dictMDFact, cf, $"{callscenario} Merged DeviceFact");
                    AssertFacts(this, dictMDFact, cf, $"{callscenario} Merged DeviceFact");
                    // Only the merged device fact is stored for crediting. With one merged fact
                    // asserted above, "DeviceFacts" is added once.
                    mCallBible.Facts.Add("DeviceFacts", cf); //add all fact to the Faccts of Crediting CallBible 
                    dictMDFact.Clear(); dictMDFact = null;
                }
            }
        }        
        #endregion Tests       
    }
}
