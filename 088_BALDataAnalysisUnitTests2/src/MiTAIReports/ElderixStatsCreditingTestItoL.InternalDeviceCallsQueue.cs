using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
	{
		[Test]
		public void InternalDeviceCallsQueue()
		{
			#region mDevice 2: reason 0 - callid E65DAB6BB9020A1A2BCE - Customer - Internal
			// Setup
			// - ext 1603
			yf.AddExtn(Devices.Global.YoursiteDS, "2", "1603", ExtensionTypes.Agent);
			// - agent 2601
			yf.AddAgent(Devices.Global.YoursiteDS, 2601, true, true, "2");
			// - 1 Queue added to media1
			yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P601", "6601");

			statsMgr.Load();

			string test = MethodInfo.GetCurrentMethod().Name;

			MitaiCallStats stats = GetStats(test);

			Assert.IsNotNull(stats);

			string mocks = string.Format("CallScenarioCrediting.{0}", test);

			#region mInteractionFact
			dynamic ef = new ExpandoObject();
			var facts = stats.InteractionFacts.ToDictionary(true);
			#if DEBUG
			Assert.IsTrue(facts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", mocks, facts.Count));
			#endif
			ef.InteractionID = stats.InteractionFacts.InteractionID;
			ef.StartTime = "20200327 173354";
			ef.EndTime = "20200327 173437";
			ef.DNIS = "6601";
			ef.ANI = "1603";
			ef.CallerID = "Tester03 Sample";

			AssertMock(facts, ef, string.Format("{0} InteractionFact", mocks));

			AssertFacts(facts, ef, string.Format("{0} InteractionFact", mocks));

			mCallBible.Facts.Add("InteractionFacts", ef);
			#endregion
			#region mCustomerFact
			var cFact = stats.CustomerFacts;
			facts = cFact.ToDictionary();
			#if DEBUG
			Assert.IsTrue(facts.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", mocks, facts.Count));
			#endif
			ef = new ExpandoObject();
			ef.InteractionKey = cFact.InteractionKey;
			ef.OtherPartyDN = "2601";
			ef.GlobalCallID = "E65DAB6BB9020A1A2BCE";
			ef.CallerNumber = "1603";
			ef.IsInternal = true;
			ef.OfferedTimeStamp = "20200327 173355";
			ef.AnsweredTimeStamp = "20200327 173405";
			ef.CompletedTimeStamp = "20200327 173437";
			ef.DateKey = 20200327;
			ef.TimeKey = 173355;

			AssertMock(facts, ef, string.Format("{0} CustomerFact", mocks));
			AssertFacts(facts, ef, string.Format("{0} CustomerFact", mocks));

			mCallBible.Facts.Add("CustomerFacts", ef);

			#endregion
			#region mQueueFact
			var queues = stats.QueueFacts;

			//focus: assert it's been added to the right places
			Assert.AreEqual(queues.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(queues.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
			Assert.AreEqual(queues["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");

			//focus: assert its content
			foreach (var queuegroup in queues)
			{
				foreach (var queue in queuegroup.Value)
				{
					QueueFacts qFact = queue.Value;
					facts = qFact.ToDictionary();
					#if DEBUG
					Assert.IsTrue(facts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", mocks, facts.Count));
					#endif

					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

					ef = new ExpandoObject();
					ef.QueueInteractionKey = qFact.QueueInteractionKey;
					ef.InteractionKey = qFact.InteractionKey;
					ef.NodeID = "1";
					ef.QueueID = "6601";
					ef.AnswerCount = 1;
					ef.TimeToAnswer = 10;
					ef.AnsweringAgentGroup = "161";
					ef.AgentGroup1 = "161";
					ef.OfferedToAgentGroup1TimeStamp = "20200327 173355";
					ef.DateKey = 20200327;
					ef.TimeKey = 173355;

					AssertMock(facts, ef, string.Format("{0} QueueFact", mocks));
					AssertFacts(facts, ef, string.Format("{0} QueueFact", mocks));

					mCallBible.Facts.Add("QueueFacts", ef);

					facts.Clear();
					facts = null;
				}
			}

			#endregion
			#region mDeviceFacts
			var devices = stats.DeviceFacts;

			//focus: assert it's been added to the right places
			Assert.AreEqual(devices.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(devices.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
			Assert.AreEqual(devices["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

			//focus: assert its content
			foreach (var devicegroup in devices)
			{
				#region Device 2601, Reason 0
				if (devicegroup.Key == "2601")
				{
					DeviceFacts dFact = devices["2601"].Values.ElementAt<DeviceFacts>(0);
					facts = dFact.ToDictionary();
					#if DEBUG
					Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mocks, facts.Count));
					#endif

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					ef = new ExpandoObject();
					ef.DeviceInteractionKey = dFact.DeviceInteractionKey;
					ef.InteractionKey = dFact.InteractionKey;
					ef.QueueInteractionKey = dFact.QueueInteractionKey;
					ef.OtherPartyDN = "1603";
					ef.GlobalCallID = "E65DAB6BB9020A1A2BCE";
					ef.NodeID = "2";
					ef.DeviceID = "2601";
					ef.ACDRingingTime = 10;
					ef.ACDCount = 1;
					ef.ACDDuration = 32;
					ef.CompleteTimeStamp = "20200327 173437";
					ef.HangupTimeStamp = "20200327 173437";
					ef.DateKey = 20200327;
					ef.TimeKey = 173355;

					AssertMock(facts, ef, string.Format("{0} DeviceFact Legs", mocks));
					AssertFacts(facts, ef, string.Format("{0} DeviceFact Legs", mocks));

					facts.Clear();
					facts = null;
				}
				#endregion
				#region Device 1603, Reason 65536
				if (devicegroup.Key == "1603")
				{
					DeviceFacts dFact = devices["1603"].Values.ElementAt<DeviceFacts>(0);
					facts = dFact.ToDictionary();
					#if DEBUG
					Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mocks, facts.Count));
					#endif

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");

					ef = new ExpandoObject();
					ef.DeviceInteractionKey = dFact.DeviceInteractionKey;
					ef.InteractionKey = dFact.InteractionKey;
					ef.QueueInteractionKey = dFact.QueueInteractionKey;
					ef.OtherPartyDN = "2601";
					ef.GlobalCallID = "E65DAB6BB9020A1A2BCE";
					ef.NodeID = "2";
					ef.DeviceID = "1603";
					ef.OutCount = "1";
					ef.OutDialtime = "11";
					ef.OutDuration = "32";
					ef.CompleteTimeStamp = "20200327 173437";
					ef.DateKey = 20200327;
					ef.TimeKey = 173354;

					AssertMock(facts, ef, string.Format("{0} DeviceFact Legs", mocks));
					AssertFacts(facts, ef, string.Format("{0} DeviceFact Legs", mocks));

					facts.Clear();
					facts = null;
				}
				#endregion
			}
			#endregion
			#region mMergedDevices
			var mDevices = stats.MergedDeviceFacts;

			//focus: assert it's been added to the right places
			Assert.AreEqual(mDevices.Count, 2, "MergedDevicesFacts.Count");
			Assert.IsNotNull(mDevices.Find(item => item.DeviceID == "2601"));
			//focus: assert its content
			foreach (var mDevice in mDevices)
			{
				#region Device 2601, Reason 76
				if (mDevice.DeviceID == "2601")
				{
					facts = mDevice.ToDictionary();

					#if DEBUG
					Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mocks, facts.Count));
					#endif

					Assert.IsTrue(mDevice.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(mDevice.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(mDevice.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					ef = new ExpandoObject();
					ef.DeviceInteractionKey = mDevice.DeviceInteractionKey;
					ef.InteractionKey = mDevice.InteractionKey;
					ef.QueueInteractionKey = mDevice.QueueInteractionKey;
					ef.NodeID = "2";
					ef.DeviceID = "2601";
					ef.ACDRingingTime = 10;
					ef.ACDCount = 1;
					ef.ACDDuration = 32;
					ef.CompleteTimeStamp = "20200327 173437";
					ef.HangupTimeStamp = "20200327 173437";
					ef.DateKey = 20200327;
					ef.TimeKey = 173355;

					AssertMock(facts, ef, string.Format("{0} Merged DeviceFact", mocks));
					AssertFacts(facts, ef, string.Format("{0} Merged DeviceFact", mocks));

					mCallBible.Facts.Add("DeviceFacts", ef);

					facts.Clear();
					facts = null;
				}
				#endregion
			}
			#endregion
			#endregion
		}
	}
}
