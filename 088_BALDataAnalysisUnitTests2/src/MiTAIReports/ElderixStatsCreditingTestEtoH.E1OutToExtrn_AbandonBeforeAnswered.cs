/*
 * Checks the facts produced for one call scenario, keyed by this test's method name. Device 414038
 * is added, statsMgr is loaded and the stats are fetched, in that order. The interaction,
 * customer, per-device and merged-device facts are each turned into a property dictionary. Each
 * dictionary's property count is asserted, and then AssertMock and AssertFacts compare it with an
 * ExpandoObject mock of expected values. Each mock that passes is stored in mCallBible.Facts under
 * a name for its fact kind.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
	{
		[Test]
		public void E1OutToExtrn_AbandonBeforeAnswered()
		{
			// The number added here, 414038, shows up below as the ANI, the CallerNumber and the
			// only key in DeviceFacts.
			yf.AddAgent(Global.YoursiteDS, 414038, true, true, "1");
			statsMgr.Load();

			// The method name is both the key passed to GetStats and the label in every assertion
			// message, so renaming the test changes which stats are fetched.
			string testName = MethodBase.GetCurrentMethod().Name;

			MiTAIFacts.MitaiCallStats actStats = GetStats(testName);

			Assert.IsNotNull(actStats);
			string tagLine = $"CallScenarioCrediting.{testName}";


			dynamic mock = new ExpandoObject();

			// The exact count check fails whenever a property is added to or removed from the fact
			// type, which signals that the mocks below need updating.
			var iFacts = actStats.InteractionFacts.ToDictionary(true);
			Assert.IsTrue
				(iFacts.Count == 6,
				$"[{tagLine}] Interaction Fact property count has changed [{iFacts.Count}]");


			mock = new ExpandoObject();
			mock.InteractionID = actStats.InteractionFacts.InteractionID;
			// Timestamps use a "yyyyMMdd HHmmss" layout, so this call runs from 07:25:40 to
			// 07:26:03.
			mock.StartTime = "20201202 072540";
			mock.EndTime = "20201202 072603";
			mock.DNIS = "99727368465";
			mock.ANI = "414038";

			this.AssertMock(iFacts, mock, $"{tagLine} InteractionFact");
			this.AssertFacts(iFacts, mock, $"{tagLine} InteractionFact");
			// The mock is stored only after both checks pass, because a failing NUnit assert
			// throws before this line.
			mCallBible.Facts.Add("InteractionFacts", mock);

			iFacts.Clear();
			iFacts = null;

			var cFacts = actStats.CustomerFacts;
			var ums = cFacts.ToDictionary();
			// Interaction keys are generated values, so their expected values are copied from the
			// actual facts and only their non-emptiness is asserted.
			Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue
				(ums.Count == 13,
				$"[{tagLine}] CustomerFact Fact property count has changed [{ums.Count}]");

			mock = new ExpandoObject();
			mock.InteractionKey = cFacts.InteractionKey;
			mock.OtherPartyDN = "99727368465";
			mock.GlobalCallID = "42F3038A2D6104C79F45";
			mock.CallerNumber = "414038";
			mock.IsInternal = "True";
			mock.OfferedTimeStamp = "20201202 072540";
			mock.CompletedTimeStamp = "20201202 072603";
			mock.HangUpTimeStamp = "20201202 072603";
			mock.DateKey = "20201202";
			// TimeKey is the offered time 072540 with the leading zero dropped, giving "72540".
			mock.TimeKey = "72540";
			this.AssertMock(ums, mock, $"{tagLine} CustomerFact");
			this.AssertFacts(ums, mock, $"{tagLine} CustomerFact");

			mCallBible.Facts.Add("CustomerFacts", mock);

			cFacts = null;
			ums?.Clear();
			ums = null;

			var dfDict = actStats.DeviceFacts;
			// There is exactly one device entry, holding one value, so the loop below only ever
			// matches that entry.
			Assert.AreEqual(dfDict.Count, 1, "AllDevicesFacts.Count");
			Assert.IsTrue(dfDict.ContainsKey("414038"), "AllDevicesFacts.ContainsKey(414038)");
			Assert.AreEqual(dfDict["414038"].Values.Count, 1, "AllDevicesFacts[414038].Values.Count");

			foreach (var kvp in dfDict)
			{
				if (kvp.Key == "414038")
				{
					var dFact = kvp.Value.Values.ElementAt(0);

					ums = dFact.ToDictionary();
					Assert.IsTrue
						(ums.Count == 67,
						$"[{tagLine}] Device Fact property count has changed [{ums.Count}]");
					Assert.IsTrue
						(dFact.DeviceInteractionKey != Guid.Empty,
						"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue
						(dFact.InteractionKey != Guid.Empty,
						"dFact.InteractionKey != Guid.Empty");
					// This scenario expects no queue key on the device fact.
					Assert.IsTrue
						(dFact.QueueInteractionKey == Guid.Empty,
						"dFact.QueueInteractionKey == Guid.Empty");

					mock = new ExpandoObject();
					mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
					mock.InteractionKey = dFact.InteractionKey;
					mock.QueueInteractionKey = dFact.QueueInteractionKey;
					mock.OtherPartyDN = "99727368465";
					mock.GlobalCallID = "42F3038A2D6104C79F45";
					mock.NodeID = "1";
					mock.DeviceID = "414038";
					mock.OutCount = "1";
					mock.OutDialtime = "21";
					mock.HangupTimeStamp = "20201202 072603";
					mock.CompleteTimeStamp = "20201202 072603";
					mock.DateKey = "20201202";
					mock.TimeKey = "72540";

					this.AssertMock(ums, mock, $"{tagLine} DeviceFact Legs 1 {dFact.DeviceID}");
					this.AssertFacts(ums, mock, $"{tagLine} DeviceFact Legs 1 {dFact.DeviceID}");

					ums.Clear();
					ums = null;
				}
			}

			// Unlike the per-device mock, the merged mock below leaves out OtherPartyDN and
			// GlobalCallID.
			var mdfList = actStats.MergedDeviceFacts;
			Assert.AreEqual(mdfList.Count, 1, "MergedDevicesFacts.Count");

			var mFact = mdfList.Find((item) => item.DeviceID == "414038");
			Assert.IsNotNull(mFact);

			// si numbers the stored merged mocks from 1, so the single expected entry is stored as
			// "DeviceFacts1".
			var si = 1;
			foreach (var dFact in mdfList)
			{
				if (dFact.DeviceID == "414038")
				{
					ums = dFact.ToDictionary();
					Assert.IsTrue
						(ums.Count == 67,
						$"[{tagLine}] Device Fact property count has changed [{ums.Count}]");
					Assert.IsTrue
						(dFact.DeviceInteractionKey != Guid.Empty,
						"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue
						(dFact.InteractionKey != Guid.Empty,
						"dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue
						(dFact.QueueInteractionKey == Guid.Empty,
						"dFact.QueueInteractionKey != Guid.Empty");

					mock = new ExpandoObject();
					mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
					mock.InteractionKey = dFact.InteractionKey;
					mock.QueueInteractionKey = dFact.QueueInteractionKey;
					mock.NodeID = "1";
					mock.DeviceID = "414038";
					mock.OutCount = "1";
					mock.OutDialtime = "21";
					mock.HangupTimeStamp = "20201202 072603";
					mock.CompleteTimeStamp = "20201202 072603";
					mock.DateKey = "20201202";
					mock.TimeKey = "72540";

					this.AssertMock(ums, mock, $"{tagLine} Merged DeviceFact");
					this.AssertFacts(ums, mock, $"{tagLine} Merged DeviceFact");
					mCallBible.Facts.Add($"DeviceFacts{si++}", mock);

					ums.Clear();
					ums = null;
				}
			}
		}
	}
}
