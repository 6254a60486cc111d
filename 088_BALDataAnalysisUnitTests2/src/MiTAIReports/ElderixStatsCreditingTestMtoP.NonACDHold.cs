/*
 * Runs a NonACDHold call scenario test and checks its stats. It registers extension 2601 on node
 * "2" as a voice extension and as an agent, then loads the stats manager and fetches the stats for
 * this test. It compares the interaction, customer, queue and device facts against expected
 * values. The interaction and customer expectations are also stored in mCallBible.Facts under
 * their fact names.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	#region EstablishedMToP

	[TestFixture]
	partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
	{
		[Test]
		public void NonACDHold()
		{
			yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "2601", jaltaRen.BAL.ExtensionTypes.VoiceExtension);
			yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2601, true, true, "2");
			statsMgr.Load();
			// The test's own name is passed to GetStats and used in the testCase label, so
			// renaming the method changes both.
			var method = MethodInfo.GetCurrentMethod().Name;
			var stats = this.GetStats(method);
			Assert.IsNotNull(stats);

			// AllInteractionFacts
			var testCase = $"CallScenarioCrediting.{method}";
			dynamic dContext = new ExpandoObject();
			var dict = stats.InteractionFacts.ToDictionary(true);
			// The property counts here and below make the test fail whenever a fact type gains or
			// loses properties, so the expectations get reviewed.
			Assert.IsTrue(dict.Count == 6, $"[{testCase}] Interaction Fact property count has changed [{dict.Count}]");

			dContext.InteractionID = stats.InteractionFacts.InteractionID;
			dContext.StartTime = "20200401 114405";
			dContext.EndTime = "20200401 114440";
			dContext.DNIS = "2601";
			dContext.ANI = "12045550100";
			dContext.CallerID = "MTS Winnipeg";
			this.AssertMock(dict, dContext, testCase);
			this.AssertFacts(dict, dContext, testCase);
			mCallBible.Facts.Add("InteractionFacts", dContext);

			var cFact = stats.CustomerFacts;
			dict = cFact.ToDictionary();
			Assert.IsTrue(dict.Count == 13, $"[{testCase}] Customer Fact property count has changed [{dict.Count}]");

			dContext = new ExpandoObject();
			dContext.InteractionKey = cFact.InteractionKey;
			dContext.OtherPartyDN = "2601";
			dContext.GlobalCallID = "3B45F580D65B03CC4020";
			dContext.CallerNumber = "12045550100";
			dContext.IsInternal = false;
			dContext.HoldCount = 1;
			// The 10 seconds of hold from the caller's side must match NonACDHoldDuration and
			// CustomerHoldDuration in the device fact below.
			dContext.HoldDuration = 10;
			dContext.OfferedTimeStamp = "20200401 114405";
			dContext.AnsweredTimeStamp = "20200401 114409";
			dContext.CompletedTimeStamp = @"20200401 114440";
			dContext.DateKey = 20200401;
			// DateKey and TimeKey are the date and HHmmss parts of the offered time, 20200401
			// 114405.
			dContext.TimeKey = 114405;
			this.AssertMock(dict, dContext, $"{testCase} CustomerFact");
			this.AssertFacts(dict, dContext, $"{testCase} CustomerFact");
			mCallBible.Facts.Add("CustomerFacts", dContext);


			// Zero queue facts here match the empty QueueInteractionKey asserted on the device
			// fact.
			Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

			var allDevFacts = stats.DeviceFacts;
			Assert.AreEqual(allDevFacts.Count, 1, "AllDevicesFacts.Count");
			Assert.IsTrue(allDevFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
			Assert.AreEqual(allDevFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");


			foreach (var dFacts in allDevFacts)
			{
				// The assertion above allows exactly one value for 2601, so ElementAt(0) is that
				// device's only fact.
				var dFact = dFacts.Value.Values.ElementAt(0);

				dict = dFact.ToDictionary();
				Assert.IsTrue(dict.Count == 67, $"[{testCase}] Device Fact property count has changed [{dict.Count}]");

				Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

				dContext = new ExpandoObject();
				dContext.DeviceInteractionKey = dFact.DeviceInteractionKey;
				dContext.InteractionKey = dFact.InteractionKey;
				dContext.QueueInteractionKey = dFact.QueueInteractionKey;
				// From the device's side the other party is the caller's number, whereas the
				// customer fact's OtherPartyDN is the extension 2601.
				dContext.OtherPartyDN = "12045550100";
				dContext.GlobalCallID = "3B45F580D65B03CC4020";
				dContext.NodeID = "2";
				dContext.DeviceID = "2601";
				dContext.NonACDHoldCount = 1;
				dContext.NonACDHoldDuration = 10;
				dContext.CustomerHoldCount = 1;
				dContext.CustomerHoldDuration = 10;
				dContext.NonACDCount = 1;
				// This is the time from answer to completion, 114409 to 114440, which is 31
				// seconds. The ringing time is offered to answered, 114405 to 114409, which is 4
				// seconds.
				dContext.NonACDDuration = 31;
				dContext.NonACDRingingTime = 4;
				dContext.CompleteTimeStamp = "20200401 114440";
				dContext.HangupTimeStamp = "20200401 114440";
				dContext.DateKey = 20200401;
				dContext.TimeKey = 114405;
				this.AssertMock(dict, dContext, testCase);
				this.AssertFacts(dict, dContext, testCase);
				dict.Clear();
				dict = null;
			}
		}
	}
	#endregion EstablishedMToP
}
