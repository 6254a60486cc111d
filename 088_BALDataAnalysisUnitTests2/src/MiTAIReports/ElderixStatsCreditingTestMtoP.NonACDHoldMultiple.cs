/*
 * Checks the stats produced for one call on a non-ACD agent extension that was put on hold three
 * times. It registers extension 2601 as an agent on node 2, loads the stats manager, and fetches
 * the stats for the scenario named after this test method. It then checks the interaction,
 * customer and device facts in turn. Each fact set has its property count checked, gets an
 * ExpandoObject of expected values, goes through AssertMock and AssertFacts, and is stored in
 * mCallBible.Facts under its kind.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MiB = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using MiF = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.InteractionFacts;
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.Devices;


    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test]
        public void NonACDHoldMultiple()
        {
            // Extension 2601 is set up as an agent on node 2 before statsMgr.Load() is called.
            yf.AddExtn(Global.YoursiteDS, "2", "2601", jaltaRen.BAL.ExtensionTypes.Agent);
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");


            statsMgr.Load();

            // The method name picks the scenario in GetStats and also prefixes every failure
            // message.
            String aTestName = System.Reflection.MethodInfo.GetCurrentMethod().Name;

            MiB.MiTAIFacts.MitaiCallStats aStats = GetStats(aTestName);
            Assert.IsNotNull(aStats);

            String aFail = String.Format("CallScenarioCrediting.{0}", aTestName);


            dynamic aKV = new System.Dynamic.ExpandoObject();

            Dictionary<String, String> aActuals;

            MiF aIFact = aStats.InteractionFacts;
            {
                aActuals = aIFact.ToDictionary(true);
                // The exact count makes the test fail when a property is added to or removed from
                // the fact, so the expected values below get revisited.
                Assert.IsTrue(aActuals.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", aFail, aActuals.Count));

                aKV.InteractionID = aIFact.InteractionID;
                aKV.StartTime = "20200401 123656";
                aKV.EndTime = "20200401 123812";
                aKV.DNIS = "2601";
                aKV.ANI = "15555550100";
                aKV.CallerID = "MTS Winnipeg";
                // Only the properties set on aKV are supplied as expectations; the same set is
                // passed to both assertion helpers.
                AssertMock(aActuals, aKV, aFail);
                AssertFacts(aActuals, aKV, aFail);

                mCallBible.Facts.Add("InteractionFacts", aKV);
            }

            MiB.CustomerFacts aCFact = aStats.CustomerFacts;
            {
                aActuals = aCFact.ToDictionary();
                Assert.IsTrue(aActuals.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", aFail, aActuals.Count));

                aKV = new System.Dynamic.ExpandoObject();

                aKV.InteractionKey = aCFact.InteractionKey;
                aKV.OtherPartyDN = "2601";
                aKV.GlobalCallID = "3B45F580D65B03CD37E4";
                aKV.CallerNumber = "15555550100";

                aKV.IsInternal = false;
                // Three holds totalling 32 seconds; the device facts below expect the same figures
                // as both non-ACD and customer hold.
                aKV.HoldCount = 3;
                aKV.HoldDuration = 32;

                aKV.OfferedTimeStamp = "20200401 123656"; //2020-04-01T12:36:56.000
                aKV.AnsweredTimeStamp = "20200401 123702";
                aKV.CompletedTimeStamp = "20200401 123812";

                // DateKey and TimeKey split the offered time 20200401 123656 into its date and
                // time parts.
                aKV.DateKey = 20200401;
                aKV.TimeKey = 123656;

                AssertMock(aActuals, aKV, string.Format("{0} CustomerFact", aFail));
                AssertFacts(aActuals, aKV, string.Format("{0} CustomerFact", aFail));

                mCallBible.Facts.Add("CustomerFacts", aKV);
            }

            // The call never entered a queue, so no queue facts are expected.
            Assert.AreEqual(aStats.QueueFacts.Count, 0, "AllQueueFacts.Count");


            Dictionary<String, Dictionary<String, MiB.DeviceFacts>> aAllDevicesFacts = aStats.DeviceFacts;
            Assert.AreEqual(aAllDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(aAllDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(aAllDevicesFacts[(String)"2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

            // The count check above limits this loop to one pass, and the body reads the 2601
            // entry directly rather than po.
            foreach (KeyValuePair<string, Dictionary<string, MiB.DeviceFacts>> po in aAllDevicesFacts)
            {
                MiB.DeviceFacts aDFact = aAllDevicesFacts["2601"].Values.ElementAt(0);

                aActuals = aDFact.ToDictionary();
                Assert.IsTrue(aActuals.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aFail, aActuals.Count));

                Assert.IsTrue(aDFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(aDFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // The queue key stays empty because the call was not queue-routed.
                Assert.IsTrue(aDFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                aKV = new System.Dynamic.ExpandoObject();

                aKV.DeviceInteractionKey = aDFact.DeviceInteractionKey;
                aKV.InteractionKey = aDFact.InteractionKey;
                aKV.QueueInteractionKey = aDFact.QueueInteractionKey;

                aKV.OtherPartyDN = "15555550100";
                aKV.GlobalCallID = "3B45F580D65B03CD37E4";

                aKV.NodeID = "2";
                aKV.DeviceID = "2601";

                aKV.NonACDHoldCount = 3;
                aKV.NonACDHoldDuration = 32;
                aKV.CustomerHoldCount = 3;
                aKV.CustomerHoldDuration = 32;

                aKV.NonACDCount = 1;
                // Duration 70 runs from answer 12:37:02 to completion 12:38:12. Ringing time 6
                // runs from offer 12:36:56 to answer 12:37:02.
                aKV.NonACDDuration = 70;
                aKV.NonACDRingingTime = 6;

                aKV.CompleteTimeStamp = "20200401 123812";
                aKV.HangupTimeStamp = "20200401 123812";

                aKV.DateKey = 20200401;
                aKV.TimeKey = 123656;

                AssertMock(aActuals, aKV, aFail);
                AssertFacts(aActuals, aKV, aFail);
                mCallBible.Facts.Add("DeviceFacts", aKV);
                // The dictionary is cleared and released after its expectations are recorded.
                aActuals.Clear();
                aActuals = null;
            }
        }
    }
}
