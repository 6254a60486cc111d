/*
 * Checks the facts produced for one call: an external caller rings device 2601 without ACD
 * routing, is answered and held once, and the call is then transferred to device 2602, which
 * completes it. The test registers both agents, loads the stats manager and fetches the stats for
 * this scenario by the test method's name. It then walks the fact groups in order (interaction,
 * customer, queue, per-device legs, merged device). For each fact it checks the property count,
 * builds an ExpandoObject of expected values, and hands both to AssertMock and AssertFacts.
 * Expected objects for interaction, customer and merged device facts are also stored in
 * mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using System.Dynamic;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test]
        public void NonACDA1_BlindXferA2()
        {                        
            // Declared dynamic so expected values can be set as ad hoc members; this first
            // ExpandoObject is replaced before any member is set on it.
            dynamic cParams = new ExpandoObject();

            // Both agents get the same trailing argument, "2", which matches the NodeID every
            // device fact below is expected to carry.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            this.statsMgr.Load();

            Dictionary<String, String> mCallBibleProps;

            // The method name selects which stats GetStats returns and prefixes every failure
            // message, so renaming the test changes what data it checks.
            string tMethodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(tMethodName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            string lProjName;
            
            lProjName =   $"CallScenarioCrediting.{tMethodName}";
            #region InteractionFacts
            InteractionFacts lInteractionFact = stats.InteractionFacts;
            // Only the interaction dictionary is built with the true argument; the other facts use
            // the parameterless overload.
            mCallBibleProps = lInteractionFact.ToDictionary(true);

            // The count of 6 equals the number of members set on the expected object below. A new
            // property on InteractionFacts fails here before any value comparison.
            Assert.IsTrue(mCallBibleProps.Count == 6, $"[{lProjName}] Interaction Fact property count has changed [{mCallBibleProps.Count}]");
            
            cParams = new ExpandoObject();
            cParams.InteractionID = lInteractionFact.InteractionID;
            cParams.ANI = "5550100100";
            cParams.DNIS = "2601"; 
            // The call spans from 14:34:11 to 14:35:33, 82 seconds, and these bounds reappear as
            // the customer offered and completed timestamps.
            cParams.StartTime = "20200420 143411";
            cParams.EndTime = "20200420 143533";
            cParams.CallerID = "Sample Caller";             

            AssertMock(mCallBibleProps, cParams, $"{lProjName} InteractionFact");                           

            AssertFacts(mCallBibleProps, cParams, $"{lProjName} InteractionFact");
                      
            // Has to be dynamic to serialize when reporting            
            this.mCallBible.Facts.Add("InteractionFacts", cParams);
            lInteractionFact = null;
            mCallBibleProps.Clear();
            mCallBibleProps = null;


            #endregion InteractionFacts

            #region CustomerFacts         
            // The customer fact's dictionary has 13 entries, while the expected object sets 12
            // members.
            CustomerFacts lCustomerFact = stats.CustomerFacts;
            mCallBibleProps = lCustomerFact.ToDictionary(); 

            // A missing link key is checked first, so a failed link is reported apart from a value
            // mismatch.
            Assert.IsTrue(lCustomerFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(mCallBibleProps.Count == 13, $"[{lProjName}] CustomerFact Fact property count has changed [{mCallBibleProps.Count}]");
           
            cParams = new ExpandoObject();
            cParams.InteractionKey = lCustomerFact.InteractionKey;
            cParams.CallerNumber = "5550100100";
            cParams.IsInternal = false;
            cParams.OtherPartyDN = "2602";
            cParams.GlobalCallID = "E65DAB6BB9020C8FB8D0";
            cParams.OfferedTimeStamp = "20200420 143411";
            // Offered at 14:34:11 and answered at 14:34:21 gives 10 seconds, the NonACDRingingTime
            // expected on 2601's first leg.
            cParams.AnsweredTimeStamp = "20200420 143421";
            cParams.CompletedTimeStamp = "20200420 143533";
            cParams.HoldCount = 1;
            cParams.HoldDuration = 1;
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, 20200420 and
            // 143411.
            cParams.DateKey = 20200420;
            cParams.TimeKey = 143411;


            AssertMock(mCallBibleProps, cParams, $"{lProjName} CustomerFact");

            AssertFacts(mCallBibleProps, cParams, $"{lProjName} CustomerFact");
           
            // Has to be dynamic to serialize when reporting            
            this.mCallBible.Facts.Add("CustomerFacts", cParams);
            lCustomerFact = null;
            mCallBibleProps.Clear();
            mCallBibleProps = null;

           #endregion CustomerFacts

            #region StrategyFacts             
            // The call never passes through a queue, so no queue facts may exist. This is also why
            // every device fact below expects an empty QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");           

            #endregion StrategyFacts

            #region AgentFacts
            // Device facts are keyed first by device ID and then by leg. 2601 is expected to hold
            // two legs and 2602 one.
            Dictionary<String, Dictionary<String, DeviceFacts>> lAllDevicesFacts = stats.DeviceFacts;
            Assert.AreEqual(lAllDevicesFacts.Count, 2, "AllDevicesFacts.Count");
                       
            Assert.IsTrue(lAllDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(lAllDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

            Assert.IsTrue(lAllDevicesFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(lAllDevicesFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            // Only keys "2601" and "2602" get value checks; the count and ContainsKey asserts
            // above rule out any other key.
            foreach (KeyValuePair<String, Dictionary<String, DeviceFacts>> lAFP in lAllDevicesFacts)
            {               
                if (lAFP.Key == "2601")
                {
                    int lLeg = 0;
                     // Legs are picked by position with ElementAt, so leg 0 and leg 1 follow the
                     // inner dictionary's enumeration order.
                     DeviceFacts lDeviceFacts = lAFP.Value.ElementAt(lLeg).Value;            
                    mCallBibleProps = lDeviceFacts.ToDictionary();

                    Assert.IsTrue(mCallBibleProps.Count == 67, $"[{lProjName}] Device Fact property count has changed [{mCallBibleProps.Count}]");                    
                    // Each device leg must link to the interaction and have its own key, but must
                    // not link to a queue.
                    Assert.IsTrue(lDeviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(lDeviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(lDeviceFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cParams = new ExpandoObject();
                    cParams.DeviceInteractionKey = lDeviceFacts.DeviceInteractionKey;
                    cParams.InteractionKey = lDeviceFacts.InteractionKey;
                    cParams.QueueInteractionKey = lDeviceFacts.QueueInteractionKey;
                    // Leg 0 is 2601's side of the caller's call: its other party is the caller's
                    // number and it carries the non-ACD ringing, talk and hold counters.
                    cParams.OtherPartyDN = "5550100100";
                    cParams.GlobalCallID = "3B45F580D65B0000F6BE";
                    cParams.NodeID = "2";
                    cParams.DeviceID = "2601";
                    cParams.NonACDRingingTime = 10;
                    cParams.NonACDCount = 1;
                    // Answered at 14:34:21 and hung up at 14:35:00 gives 39 seconds, matching
                    // NonACDDuration.
                    cParams.NonACDDuration = 39;
                    cParams.NonACDHoldCount = 1;
                    cParams.NonACDHoldDuration = 1;
                    cParams.CustomerHoldCount = 1;
                    cParams.CustomerHoldDuration = 1;
                    cParams.HangupTimeStamp = "20200420 143500";
                    cParams.CompleteTimeStamp = "20200420 143500";
                    cParams.DateKey = 20200420;
                    cParams.TimeKey = 143411;

                    AssertMock(mCallBibleProps, cParams, $"{lProjName} DeviceFacts {lAFP.Key} Leg {lLeg}");
                    AssertFacts(mCallBibleProps, cParams, $"{lProjName} DeviceFacts {lAFP.Key} Leg {lLeg}");

                    // The dictionary is dropped so the next leg builds its own and cannot compare
                    // against the previous leg's properties.
                    mCallBibleProps.Clear();
                    mCallBibleProps = null;

                    lLeg = 1;
                    lDeviceFacts = lAFP.Value.ElementAt(lLeg).Value;
                    mCallBibleProps = lDeviceFacts.ToDictionary();

                    Assert.IsTrue(mCallBibleProps.Count == 67, $"[{lProjName}] Device Fact property count has changed [{mCallBibleProps.Count}]");
                    Assert.IsTrue(lDeviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(lDeviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(lDeviceFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cParams = new ExpandoObject();
                    cParams.DeviceInteractionKey = lDeviceFacts.DeviceInteractionKey;
                    cParams.InteractionKey = lDeviceFacts.InteractionKey;
                    cParams.QueueInteractionKey = lDeviceFacts.QueueInteractionKey;
                    // Leg 1 is 2601's side of the transfer: its other party is 2602, it has a
                    // GlobalCallID different from leg 0's, and it carries only transfer-out
                    // counters.
                    cParams.OtherPartyDN = "2602";
                    cParams.GlobalCallID = "E65DAB6BB9020C8FB8C6";
                    cParams.NodeID = "2";
                    cParams.DeviceID = "2601";
                    cParams.TransferOutCount = 1;
                    cParams.TransferOutToDevice = "2602";
                    cParams.TransferOutResultIsTransferred = 1;                    
                    cParams.HangupTimeStamp = "20200420 143500";
                    cParams.CompleteTimeStamp = "20200420 143500";
                    cParams.DateKey = 20200420;
                    // This leg's TimeKey, 143459, is the same time at which 2602's leg starts.
                    cParams.TimeKey = 143459;

                    AssertMock(mCallBibleProps, cParams, $"{lProjName} DeviceFacts {lAFP.Key} Leg {lLeg}");
                    AssertFacts(mCallBibleProps, cParams, $"{lProjName} DeviceFacts {lAFP.Key} Leg {lLeg}");

                    mCallBibleProps.Clear();
                    mCallBibleProps = null;
                }
                if (lAFP.Key == "2602")
                {
                    int lLeg = 0;
                    DeviceFacts lDeviceFacts = lAFP.Value.ElementAt(lLeg).Value;
                    mCallBibleProps = lDeviceFacts.ToDictionary();

                    Assert.IsTrue(mCallBibleProps.Count == 67, $"[{lProjName}] Device Fact property count has changed [{mCallBibleProps.Count}]");                    
                    Assert.IsTrue(lDeviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(lDeviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(lDeviceFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cParams = new ExpandoObject();
                    cParams.DeviceInteractionKey = lDeviceFacts.DeviceInteractionKey;
                    cParams.InteractionKey = lDeviceFacts.InteractionKey;
                    cParams.QueueInteractionKey = lDeviceFacts.QueueInteractionKey;
                    cParams.OtherPartyDN = "5550100100";
                    // 2602's GlobalCallID equals the one in the customer fact, not the one on
                    // either 2601 leg.
                    cParams.GlobalCallID = "E65DAB6BB9020C8FB8D0";
                    cParams.NodeID = "2";
                    cParams.DeviceID = "2602";
                    cParams.NonACDRingingTime = 9;
                    cParams.NonACDCount = 1;
                    // From the 14:34:59 start to the 14:35:33 hangup is 34 seconds, split here
                    // into 9 seconds ringing and 25 seconds talking.
                    cParams.NonACDDuration= 25;
                    cParams.TransferInCount = 1;
                    cParams.TransferInFromDevice = "2601";
                    cParams.TransferInWasComplete = 1;                    
                    // 2602's hangup equals the call's EndTime, since this device completes the
                    // call.
                    cParams.HangupTimeStamp = "20200420 143533";
                    cParams.CompleteTimeStamp = "20200420 143533";                                        
                    cParams.DateKey = 20200420;
                    cParams.TimeKey = 143459;

                    AssertMock(mCallBibleProps, cParams, $"{lProjName} DeviceFacts {lAFP.Key} Leg {lLeg}"); 
                    AssertFacts(mCallBibleProps, cParams, $"{lProjName} DeviceFacts {lAFP.Key} Leg {lLeg}");

                    mCallBibleProps.Clear();
                    mCallBibleProps = null;
                }

            }

            // Merged facts hold one entry per device, so 2601's two legs must collapse into a
            // single entry.
            List<DeviceFacts> lMergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(lMergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no entry matches, so these asserts fail when either device is
            // missing from the merged list.
            Assert.IsNotNull(lMergedDeviceFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(lMergedDeviceFacts.Find(item => item.DeviceID == "2602"));

            foreach (DeviceFacts lADP in lMergedDeviceFacts)
            {
                if (lADP.DeviceID == "2601")
                {
                    mCallBibleProps = lADP.ToDictionary();
                    Assert.IsTrue(mCallBibleProps.Count == 67, $"[{lProjName}] Device Fact property count has changed [{mCallBibleProps.Count}]");
                    Assert.IsTrue(lADP.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(lADP.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(lADP.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged 2601 fact combines leg 0's non-ACD and hold counters with leg 1's
                    // transfer-out counters. It keeps leg 0's TimeKey, 143411, and sets no
                    // OtherPartyDN or GlobalCallID.
                    cParams = new ExpandoObject();
                    cParams.DeviceInteractionKey = lADP.DeviceInteractionKey;
                    cParams.InteractionKey = lADP.InteractionKey;
                    cParams.QueueInteractionKey = lADP.QueueInteractionKey;
                    cParams.NodeID = "2";
                    cParams.DeviceID = "2601";
                    cParams.NonACDRingingTime = 10;
                    cParams.NonACDCount = 1;
                    cParams.NonACDDuration = 39;
                    cParams.NonACDHoldCount = 1;
                    cParams.NonACDHoldDuration = 1;
                    cParams.CustomerHoldCount = 1;
                    cParams.CustomerHoldDuration = 1;
                    cParams.TransferOutCount = 1;
                    cParams.TransferOutToDevice = "2602";
                    cParams.TransferOutResultIsTransferred = 1;
                    cParams.HangupTimeStamp = "20200420 143500";
                    cParams.CompleteTimeStamp = "20200420 143500";
                    cParams.DateKey = 20200420;
                    cParams.TimeKey = 143411;

                    AssertMock(mCallBibleProps, cParams, $"{lProjName} MergedDeviceFacts {lADP.DeviceID}");
                    AssertFacts(mCallBibleProps, cParams, $"{lProjName} MergedDeviceFacts {lADP.DeviceID}");

                    // The expected object, not the fact itself, is stored, under a key that fixes
                    // 2601 as the first device.
                    this.mCallBible.Facts.Add("DeviceFacts1", cParams);
                    mCallBibleProps.Clear();
                    mCallBibleProps = null;
                }
                if (lADP.DeviceID == "2602")
                {
                    mCallBibleProps = lADP.ToDictionary();
                    Assert.IsTrue(mCallBibleProps.Count == 67, $"[{lProjName}] Device Fact property count has changed [{mCallBibleProps.Count}]");
                    Assert.IsTrue(lADP.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(lADP.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(lADP.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The single 2602 leg passes into the merged fact with the same values, apart
                    // from the OtherPartyDN and GlobalCallID that merged facts omit.
                    cParams = new ExpandoObject();
                    cParams.DeviceInteractionKey = lADP.DeviceInteractionKey;
                    cParams.InteractionKey = lADP.InteractionKey;
                    cParams.QueueInteractionKey = lADP.QueueInteractionKey;
                    cParams.NodeID = "2";
                    cParams.DeviceID = "2602";
                    cParams.NonACDRingingTime = 9;
                    cParams.NonACDCount = 1;
                    cParams.NonACDDuration = 25;
                    cParams.TransferInCount = 1;
                    cParams.TransferInFromDevice = "2601";
                    cParams.TransferInWasComplete = 1;
                    cParams.HangupTimeStamp = "20200420 143533";
                    cParams.CompleteTimeStamp = "20200420 143533";
                    cParams.DateKey = 20200420;
                    cParams.TimeKey = 143459;

                    AssertMock(mCallBibleProps, cParams, $"{lProjName} MergedDeviceFacts {lADP.DeviceID}");
                    AssertFacts(mCallBibleProps, cParams, $"{lProjName} MergedDeviceFacts {lADP.DeviceID}");

                    // Stored under the second device key; the interaction and customer keys were
                    // added earlier in this method.
                    this.mCallBible.Facts.Add("DeviceFacts2", cParams);
                    mCallBibleProps.Clear();
                    mCallBibleProps = null;
                }
            }
            #endregion AgentFacts

            
            
        }



    }
}
