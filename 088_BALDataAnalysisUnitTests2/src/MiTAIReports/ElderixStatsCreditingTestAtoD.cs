/*
 * Checks the call statistics built for one scenario: agents are added, statistics are loaded, and
 * the stats fetched under this test's name are compared group by group. Each group (interaction,
 * customer, queue and device, merged device, classification) follows the same pattern. The fact is
 * turned into a dictionary, its property count is pinned, an ExpandoObject of expected values is
 * built, and both are passed to AssertMock and AssertFacts with a label built from the header.
 * After checking, the interaction, customer, merged device and classification expectations are
 * added to mCallBible.Facts under fixed group names.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using DraleLio = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Agents 2301 and 2303 are added and statsMgr.Load is called before any statistics are
        /// requested. The device assertions later expect only 2301, so 2303 is present without
        /// producing a device leg in this scenario.
        /// </summary>
        [Test]
        public void A1CallExternal()
        {
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            statsMgr.Load();

            dynamic facts = new ExpandoObject();
            Dictionary<string, string> myDict = null;
            // The running method's name is both the key passed to GetStats and part of every
            // assertion label, so renaming this test changes which stats are fetched.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats mitaiCallStats = GetStats(methodName);
            Assert.IsNotNull(mitaiCallStats);

            string header = string.Format("CallScenarioCrediting.{0}", methodName);
            var iFact = mitaiCallStats.InteractionFacts;

            //Validate Interaction Properties Count 6
            myDict = iFact.ToDictionary(true);
            // The fixed count guards the expected set: if a property is added to or removed from
            // the fact, this fails even when every listed value still matches, signalling that the
            // expectations below need revisiting.
            Assert.IsTrue(myDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", header,
                myDict.Count));

            #region FACT Values for Interaction
            facts.InteractionID = iFact.InteractionID;
            // Timestamps are written as yyyyMMdd HHmmss; from start 153135 to end 153248 is 1 min
            // 13 s.
            facts.StartTime = "20200228 153135";
            facts.EndTime = "20200228 153248";
            facts.DNIS = "86135555054";
            facts.ANI = "2301";

            // Both helpers receive the same dictionary, expected object and label; facts sets five
            // values against the six counted properties.
            AssertMock(myDict, facts, string.Format("{0} InteractionFact", header));
            AssertFacts(myDict, facts, string.Format("{0} InteractionFact", header));

            //Updates the fact
            //It affects InteractionFact summary data
            mCallBible.Facts.Add("InteractionFacts", facts);            
            #endregion FACT Values for Interaction

            #region Facts CustomerFact	
            var cFact = mitaiCallStats.CustomerFacts;

            //Validate CustomerFact Properties Count 13
            myDict = cFact.ToDictionary();
            Assert.IsTrue(myDict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", header,
                myDict.Count));

            facts = new ExpandoObject();
            // Guid keys are copied from the actual fact rather than written as literals, so their
            // value comparison can only pass; the separate non-empty checks further down are what
            // test them.
            facts.InteractionKey = cFact.InteractionKey;
            facts.OtherPartyDN = "86135555054";
            facts.GlobalCallID = "E65DAB6BB9020736BB8F";
            facts.CallerNumber = "2301";
            facts.IsInternal = true;
            facts.OfferedTimeStamp = "20200228 153135";
            facts.AnsweredTimeStamp = "20200228 153139";
            facts.CompletedTimeStamp = "20200228 153248";
            facts.DateKey = 20200228;
            // DateKey and TimeKey split OfferedTimeStamp into its date and time halves, so 153135
            // is the time part of the offered stamp.
            facts.TimeKey = 153135;

            AssertMock(myDict, facts, string.Format("{0} CustomerFact", header));
            AssertFacts(myDict, facts, string.Format("{0} CustomerFact", header));

            //Updates the fact
            //It affects CustomerFact summary data
            mCallBible.Facts.Add("CustomerFacts", facts);
            #endregion Facts CustomerFact

            #region Queue and Device
            // No queue facts are expected, which matches the requirement below that
            // QueueInteractionKey is Guid.Empty on each device fact.
            Assert.AreEqual(mitaiCallStats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            Dictionary<string, Dictionary<string, DeviceFacts>> deviceFactsByDevice = mitaiCallStats.DeviceFacts;

            Assert.AreEqual(deviceFactsByDevice.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(deviceFactsByDevice.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(deviceFactsByDevice["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");
            
            // The count and key assertions above restrict this loop to the single entry 2301, so
            // the if branch always fills myDict and facts before the shared assertions that follow
            // it.
            foreach (var deviceFactsByGid in deviceFactsByDevice)
            {
                if (deviceFactsByGid.Key == "2301")
                {
                    DeviceFacts dFact = deviceFactsByDevice["2301"].Values.ElementAt(0);
                    myDict = dFact.ToDictionary();

                    Assert.IsTrue(myDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header,
                        myDict.Count));                    
                    Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    #region FACT Values for DeviceFacts

                    facts = new ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = System.Guid.Empty;
                    facts.OtherPartyDN = "6135555054";
                    facts.GlobalCallID = "E65DAB6BB9020736BB8F";
                    facts.NodeID = "2";
                    facts.DeviceID = "2301";
                    facts.OutCount = 1;
                    // OutDialtime 4 matches answered minus offered (153139 - 153135 = 4 s), and
                    // OutDuration 69 matches completed minus answered (15:32:48 - 15:31:39 = 69
                    // s).
                    facts.OutDialtime = 4;
                    facts.OutDuration = 69;
                    facts.CompleteTimeStamp = "20200228 153248";
                    facts.DateKey = 20200228;
                    facts.TimeKey = 153135;                    
                    #endregion FACT Values for DeviceFacts                    
                }//End Device Validations

                AssertMock(myDict, facts, string.Format("{0} DeviceFact Legs {1}", header, deviceFactsByGid.Key));
                AssertFacts(myDict, facts, string.Format("{0} DeviceFact Legs {1}", header, deviceFactsByGid.Key));
                // The dictionary is emptied and dropped after each device, and the next section
                // assigns a new one before using it.
                myDict.Clear(); myDict = null;
            }
            #endregion Queue and Device


            #region MergedDeviceFacts
            // Merged facts repeat the per-device checks, but their expected set leaves out
            // OtherPartyDN and GlobalCallID, so those two properties get no expected values here.
            var mergedFacts = mitaiCallStats.MergedDeviceFacts;
            Assert.AreEqual(mergedFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "2301"));

            foreach (var dFact in mergedFacts)
            {
                if (dFact.DeviceID == "2301")
                {
                    myDict = dFact.ToDictionary();

                    Assert.IsTrue(myDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", header,
                        myDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    #region FACT Values for DeviceFacts
                    facts = new ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = System.Guid.Empty;
                    facts.NodeID = "2";
                    facts.DeviceID = "2301";
                    facts.OutCount = 1;
                    facts.OutDialtime = 4;
                    facts.OutDuration = 69;
                    facts.CompleteTimeStamp = "20200228 153248";
                    facts.DateKey = 20200228;
                    facts.TimeKey = 153135;                    
                    #endregion FACT Values for DeviceFacts                    
                }//End Device Validations

                // The add to mCallBible.Facts sits inside this loop and runs once per merged fact;
                // the count assertion of 1 limits it to a single add under DeviceFacts.
                AssertMock(myDict, facts, string.Format("{0} Merged DeviceFact {1}", header, dFact.DeviceID));
                AssertFacts(myDict, facts, string.Format("{0} Merged DeviceFact {1}", header, dFact.DeviceID));

                //Updates the fact
                //It affects MergedDeviceFacts summary data
                mCallBible.Facts.Add("DeviceFacts", facts);
                myDict.Clear(); myDict = null;
            }
            #endregion MergedDeviceFacts

            #region ClassificationFacts
            var clsFacts = mitaiCallStats.ClassificationFacts;
            // Exactly one classification fact is expected, and ElementAt(0) below relies on this
            // count having passed.
            Assert.AreEqual(clsFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", header, clsFacts.Count));
            var clsFact = clsFacts.ElementAt(0);

            Assert.IsTrue(clsFact.InteractionKey != System.Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFact.ClassificationID != System.Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");            
            myDict = clsFact.ToDictionary();
            Assert.IsTrue(myDict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]",
                header, myDict.Count));

            #region FACT Values for Classification
            facts = new ExpandoObject();
            facts.InteractionKey = clsFact.InteractionKey;
            facts.ClassificationID = clsFact.ClassificationID;
            // AccountCode, DeviceID and DeviceNodeID tie the classification to device 2301 with
            // the same "2" that was passed as the last AddAgent argument and expected as NodeID on
            // the device facts.
            facts.AccountCode = "11";
            facts.DeviceID = "2301";
            facts.DeviceNodeID = "2";
            facts.CodeEnteredTimeStamp = "20200228 153226";
            facts.DateKey = 20200228;
            facts.TimeKey = 153225;
            facts.GlobalCallID = "E65DAB6BB9020736BB8F";

            AssertMock(myDict, facts, string.Format("{0} ClassificationFact", header));
            AssertFacts(myDict, facts, string.Format("{0} ClassificationFact", header));

            //Updates the fact
            //It affects ClassificationFacts summary data
            mCallBible.Facts.Add("ClassificationFacts", facts);
            #endregion FACT Values for Classification

            // Cleared after the last group, in the same way as the cleanup done inside each device
            // loop.
            myDict.Clear(); myDict = null;

            #endregion ClassificationFacts
        }
    }
}
