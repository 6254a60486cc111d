/*
 * Calls the yf setup helpers to add an outbound extension, a messaging port, a hunt group, an
 * agent and a queue, then loads statistics. It fetches the interaction facts for the scenario
 * named after this test, checks their count and values against an expected object, and stores that
 * object in the shared call record.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestEtoH: ElderixStatsCreditingParent
    {
		[Test]
        public void E1OutToIVR_HG_Queue_A1_864()
        {
			//  Configuration 
			yf.AddExtn(Global.YoursiteDS, "1", "5516", ExtensionTypes.OUTBOUND);
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "61*02");
			yf.AddHuntGroup(Global.YoursiteDS, "1", "6102", HuntGroupType.NORMAL);
			yf.AddAgent(Global.YoursiteDS, 7031, true, true, "1");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P100", "6301");

			statsMgr.Load();

			dynamic c = new ExpandoObject();
			Dictionary<string, string> lIntFacts;

			// what is the expected state of the interaction facts
			var ltgName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
			// The scenario key is the current method's name, so renaming the test changes which
			// stats are looked up.
			var bm = GetStats(ltgName, null);
			Assert.IsNotNull(bm);

			// Do you have the correct number of column
			var actualLabelT = string.Format("CallScenarioCrediting.{0}", ltgName);

			var founf = bm.InteractionFacts;
			lIntFacts = founf.ToDictionary(true);
            
            // Exactly six fact properties are expected, so adding or removing a fact field fails
            // here before any value is compared.
            Assert.IsTrue(lIntFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", actualLabelT, lIntFacts.Count));

            // Do you have the correct content for the fixture
            c.InteractionID = founf.InteractionID;
            // Only InteractionID is taken from the result; the other expected values are fixed
            // literals.
            c.StartTime = "20250322 161059"; 
            c.EndTime = "20250322 161113";
            c.DNIS = "6102";
            c.ANI = "5516";
            c.CallerID = "John Doe";

            AssertMock(lIntFacts, c, actualLabelT + " InteractionFact");
            AssertFacts(lIntFacts, c, actualLabelT + " InteractionFact");

            // Put the content into the data structure
            mCallBible.Facts.Add("InteractionFacts", c);
        }
	}

}
