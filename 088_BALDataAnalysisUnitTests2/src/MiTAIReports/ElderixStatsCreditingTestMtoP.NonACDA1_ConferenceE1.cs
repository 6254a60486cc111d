/*
 * Checks the stats built for a recorded call in which an outside caller reaches 2601, 2601
 * transfers to 8205, and the transfer ends as a conference. The test registers the two devices,
 * loads the stats manager, and fetches the stats for this scenario. It then compares each fact
 * object against an ExpandoObject of expected values, in this order: interaction, customer, queue,
 * device legs, and merged devices. Each fact is turned into a name/value dictionary and checked
 * with the parent's AssertMock and AssertFacts. The expected interaction, customer and
 * merged-device mocks are stored in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	/*
	MiTAI Conference Parting Parties tests
	CurrentCall = Device 2601 OutboundCall to INTEXT Number using a Conference
	HeldCall = Same as Conference Scenario 1 below

	Scenario #1
	CurrentCall = Device 2601
	LinkageID 1 of 2	GUID_1
	T(1)ConferenceE1	T(2)Establish(T3)Transfer	T(4)Merged												T(5)Clear(4)Clear	HangUp-First
					Device ( 2601)	Device ( 2601)	Device ( 8205)
						InboundCall		InboundCall		IntExt_1	SendCall	CurrentCall(2601)	ConferenceE1	Establish	Conference#2	Transfer	Conference#1	InteractionFacts
																								CustomerFacts
																														MergedDeviceFacts_1( 2601)	Outboard151(3)	DeviceFacts1_1(2601)	PickLift		SendCall(4)	Clear	Hangup	MissedCall	Ignore		DeviceFacts1_2(2601)	
																																														
																														MergedDeviceFacts_2( 8205)	Inboard481(1)	DeviceFacts2_1(8205)	ConferenceE3	Establish		Conference#2	Transfer		ConferenceE5	Clear(2)	HangUp
																																														
																																														
																																														
			HeldCall		HeldCall		HeldCall

	*/
	[TestFixture]
	internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
	{

		/// <summary>
		/// Known call times (HHmmss): offered 124010, answered 124015, transfer started 124033,
		/// 8205 answers 124041, conference from 124043, customer hangs up 124100, 2601 clears
		/// 124104. Most expected durations below are differences between these times.
		/// </summary>
		[Test]
		public void NonACDA1_ConferenceE1()
		{
			// The "2" passed here is the NodeID that every device mock below expects, for both
			// 2601 and 8205.
			yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2601, true, true, "2");
			// 8205 is registered under the same "2", which is why its facts also carry NodeID "2".
			yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "8205");
			// Both registrations come before Load, so the loaded state includes these two devices.
			statsMgr.Load();

			// The running method's own name is the key passed to GetStats, so renaming this test
			// changes which stats are requested.
			var mName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			var stats = this.GetStats(mName);

			Assert.IsNotNull(stats);

			// Each section below builds a fresh mock and clears and nulls dict when it ends, so no
			// expectation carries over into the next fact.
			dynamic mock;
			Dictionary<string, string> dict;

			#region T(1) CallerX - Start New Inbound InteractionFacts, New InboundCall, New CustomerFacts
			{
				#region InteractionFacts
				var iFact = (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.InteractionFacts)stats.InteractionFacts;
				dict = iFact.ToDictionary(true);

				// This guards the property set. Adding or removing a property on the fact fails
				// here first, which means the mock needs updating.
				Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", mName, dict.Count));

				mock = new System.Dynamic.ExpandoObject();
				// The ID is copied from the fact itself, so this property can't fail the
				// comparison; only the remaining values are real expectations.
				mock.InteractionID = iFact.InteractionID;
				mock.ANI = "6135805900";				//caller who initiated  **THE** call
				mock.DNIS = "2601";
				// Timestamps are strings in "yyyyMMdd HHmmss" form. Here the end is 124104, when
				// 2601 clears, not the customer's 124100 hangup.
				mock.StartTime = "20200508 124010";		//start of **THE** call
				mock.EndTime = "20200508 124104";		//end of **THE** call
				mock.CallerID = "ELDERIX";				//Info that came across with call GenericCLIReceived, "" or "ELDERIX" actionString:"5" interesting, but not impt				

				// Both assertions get the same dict, mock and label. The label names the test and
				// the fact type so a failure points at this section.
				AssertMock(this, dict, mock, string.Format("{0} InteractionFacts", mName));
				AssertFacts(this, dict, mock, string.Format("{0} InteractionFacts", mName));
				mCallBible.Facts.Add("InteractionFacts", mock);
				iFact = null;
				dict.Clear(); dict = null;
				#endregion

				#region CustomerFacts
				var cFact = (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.CustomerFacts)stats.CustomerFacts;
				dict = cFact.ToDictionary();

				// The key is checked for non-emptiness on its own because the mock copies it from
				// the fact and can't catch an empty value.
				Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

				Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", mName, dict.Count));

				mock = new System.Dynamic.ExpandoObject();
				mock.InteractionKey = cFact.InteractionKey;
				mock.CallerNumber = "6135805900";
				mock.IsInternal = false;
				mock.OtherPartyDN = "2601";
				mock.GlobalCallID = "E65DAB6BB90200C76359";
				// One hold of 10 seconds; device 2601 leg 0 and the merged 2601 fact expect the
				// same 1 and 10.
				mock.HoldCount = 1;
				mock.HoldDuration = 10;
				mock.OfferedTimeStamp = "20200508 124010";
				// Answered 5 seconds after offered (124010 to 124015), which is the
				// NonACDRingingTime 5 expected on 2601.
				mock.AnsweredTimeStamp = "20200508 124015"; //see device1 for reason : 5; see device 2
				mock.CompletedTimeStamp = "20200508 124100";
				mock.HangUpTimeStamp = "20200508 124100";
				mock.DateKey = 20200508;
				// TimeKey is the HHmmss part of OfferedTimeStamp, and DateKey is the date part.
				mock.TimeKey = 124010;

				AssertMock(this, dict, mock, string.Format("{0} CustomerFacts", mName));
				AssertFacts(this, dict, mock, string.Format("{0} CustomerFacts", mName));
				mCallBible.Facts.Add("CustomerFacts", mock);
				cFact = null;
				dict.Clear(); dict = null;
				#endregion

				#region Analyze QueueFacts
				// No queue takes part in this call, so there are no queue facts, and every device
				// fact below expects an empty QueueInteractionKey.
				Assert.AreEqual(stats.QueueFacts.Count, 0, "allQueueFacts.Count");
				#endregion

				#region Analyze DeviceFacts
				var allDevicesFacts = stats.DeviceFacts;

				// Two devices are expected: 2601 with three legs (answer, transfer, conference)
				// and 8205 with one.
				Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");

				Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
				Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 3, "AllDevicesFacts[2601].Values.Count");

				Assert.IsTrue(allDevicesFacts.ContainsKey("8205"), "AllDevicesFacts.ContainsKey(8205)");
				Assert.AreEqual(allDevicesFacts["8205"].Values.Count, 1, "AllDevicesFacts[8205].Values.Count");

				// Keys are matched by value. The count check above limits the keys to these two,
				// so every entry is checked.
				foreach (var device in allDevicesFacts)
				{
					#region Device [2601]
					if (device.Key == "2601")
					{
						#region Device 2601 Leg 0
						// Legs are taken by position, so this relies on Values being in call
						// order; the expected TimeKeys rise with it (124010, 124033, 124041).
						var dFact1 = device.Value.Values.ElementAt(0);

						dict = dFact1.ToDictionary();
						Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mName, dict.Count));

						Assert.IsTrue(dFact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						// Non-empty interaction keys but an empty queue key mark a call that never
						// went through a queue.
						Assert.IsTrue(dFact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						mock = new System.Dynamic.ExpandoObject();
						mock.DeviceInteractionKey = dFact1.DeviceInteractionKey;
						mock.InteractionKey = dFact1.InteractionKey;
						mock.QueueInteractionKey = dFact1.QueueInteractionKey;
						// OtherPartyDN and GlobalCallID are copied from the fact, so they are not
						// real expectations here.
						mock.OtherPartyDN = dFact1.OtherPartyDN;
						mock.GlobalCallID = dFact1.GlobalCallID;
						mock.NodeID = "2";//add
						mock.DeviceID = "2601"; //add
						mock.NonACDCount = 1; //add
						// 49 = answered at 124015 until 2601 clears at 124104.
						mock.NonACDDuration = 49; //add
						mock.NonACDRingingTime = 5; //add
						mock.CustomerHoldCount = 1;
						mock.CustomerHoldDuration = 10;
						mock.NonACDHoldCount = 1;
						mock.NonACDHoldDuration = 10;
						// Legs 0 and 2 both complete at 124104, while leg 1 ends earlier at
						// 124043.
						mock.CompleteTimeStamp = "20200508 124104";
						mock.HangupTimeStamp = "20200508 124104";
						mock.TimeKey = 124010;
						mock.DateKey = 20200508;

						AssertMock(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 0));
						AssertFacts(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 0));
						dict.Clear(); dict = null;
						#endregion

						#region Device 2601 Leg 1
						// Leg 1 is the transfer consultation that 2601 starts at 124033.
						var dFact2 = device.Value.Values.ElementAt(1);

						dict = dFact2.ToDictionary();
						Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mName, dict.Count));

						Assert.IsTrue(dFact2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(dFact2.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						mock = new System.Dynamic.ExpandoObject();
						mock.DeviceInteractionKey = dFact2.DeviceInteractionKey;
						mock.InteractionKey = dFact2.InteractionKey;
						mock.QueueInteractionKey = dFact2.QueueInteractionKey;
						mock.OtherPartyDN = dFact2.OtherPartyDN;
						mock.GlobalCallID = dFact2.GlobalCallID;
						mock.NodeID = "2";//add
						mock.DeviceID = "2601"; //add
						mock.TransferOutCount = 1;
						// 8 = 124033 until 8205 answers at 124041, which equals 8205's
						// NonACDRingingTime.
						mock.TransferOutDialTime = 8;
						mock.TransferOutToDevice = 8205;
						// Completes at 124043, when the consultation turns into the conference
						// counted on leg 2.
						mock.CompleteTimeStamp = "20200508 124043";
						mock.TimeKey = 124033;
						mock.DateKey = 20200508;

						AssertMock(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 1));
						AssertFacts(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 1));
						dict.Clear(); dict = null;
						#endregion

						#region Device 2601 Leg 2
						var dFact3 = device.Value.Values.ElementAt(2);

						dict = dFact3.ToDictionary();
						Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mName, dict.Count));

						Assert.IsTrue(dFact3.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact3.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(dFact3.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						mock = new System.Dynamic.ExpandoObject();
						mock.DeviceInteractionKey = dFact3.DeviceInteractionKey;
						mock.InteractionKey = dFact3.InteractionKey;
						mock.QueueInteractionKey = dFact3.QueueInteractionKey;
						mock.OtherPartyDN = dFact3.OtherPartyDN;
						mock.GlobalCallID = dFact3.GlobalCallID;
						mock.NodeID = "2";//add
						mock.DeviceID = "2601"; //add
						// This leg marks the transfer as ended in a conference and credits 2601 as
						// the initiator.
						mock.TransferOutResultIsConferenced = 1;
						mock.ConferenceInitiatorCount = 1;
						// 17 = conference start 124043 until the customer hangs up at 124100;
						// 8205's ConferenceJoinDuration is the same 17.
						mock.ConferenceInitiatorDuration = 17;
						mock.CompleteTimeStamp = "20200508 124104";
						mock.HangupTimeStamp = "20200508 124104";
						mock.TimeKey = 124041;
						mock.DateKey = 20200508;

						AssertMock(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 2));
						AssertFacts(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 2));
						dict.Clear(); dict = null;
						#endregion

					}
					#endregion

					#region Device [8205]
					if (device.Key == "8205")
					{
						#region Device 8205 Leg 0
						// 8205 has one leg, which covers both the consultation and the conference.
						var dFact1 = device.Value.Values.ElementAt(0);

						dict = dFact1.ToDictionary();
						Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mName, dict.Count));

						Assert.IsTrue(dFact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(dFact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						mock = new System.Dynamic.ExpandoObject();
						mock.DeviceInteractionKey = dFact1.DeviceInteractionKey;
						mock.InteractionKey = dFact1.InteractionKey;
						mock.QueueInteractionKey = dFact1.QueueInteractionKey;
						mock.OtherPartyDN = dFact1.OtherPartyDN;
						mock.GlobalCallID = dFact1.GlobalCallID;
						mock.NodeID = "2";//add
						mock.DeviceID = "8205"; //add
						mock.NonACDCount = 1; //add
						// 23 = answered at 124041 until 124104.
						mock.NonACDDuration = 23; //add
						mock.NonACDRingingTime = 8; //add
						mock.TransferInCount = 1; //add
						// The single leg carries both the incoming transfer and its conference
						// result, together with the join count and duration.
						mock.TransferInResultIsConference = 1; //add x2
						mock.TransferInFromDevice = "2601";
						mock.ConferenceJoinCount = 1;
						mock.ConferenceJoinDuration = 17;
						mock.CompleteTimeStamp = "20200508 124104";
						// Starts at 124033, when the transfer call reached 8205, not when 8205
						// answered.
						mock.TimeKey = 124033;
						mock.DateKey = 20200508;

						AssertMock(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 0));
						AssertFacts(this, dict, mock, string.Format("{0} DeviceFacts {1} Leg {2}", mName, device.Key, 0));
						dict.Clear(); dict = null;
						#endregion
					}
					#endregion
				}
				#endregion

				#region Analyze MergedDeviceFacts
				// One merged fact per device: the legs of each device folded into a single record.
				var allMergedDeviceFacts = stats.MergedDeviceFacts;

				Assert.AreEqual(allMergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");

				// Find returns null when no item matches, so these two asserts prove both devices
				// have a merged fact.
				Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "2601"));
				Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "8205"));


				foreach (var mFact in allMergedDeviceFacts)
				{
					#region Device 2601
					if (mFact.DeviceID == "2601")
					{
						dict = mFact.ToDictionary();
						Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mName, dict.Count));

						Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(mFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						// The expected merge for 2601 is the union of its legs: hold and non-ACD
						// values from leg 0, transfer-out values from leg 1, and conference values
						// from leg 2. TimeKey comes from the earliest leg (124010) and the
						// timestamps from the last.
						mock = new System.Dynamic.ExpandoObject();
						mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
						mock.InteractionKey = mFact.InteractionKey;
						// Unlike the per-leg mocks, no OtherPartyDN or GlobalCallID is set here.
						mock.QueueInteractionKey = mFact.QueueInteractionKey;
						mock.NodeID = "2";//add
						mock.DeviceID = "2601"; //add
						mock.NonACDCount = 1; //add
						mock.NonACDDuration = 49; //add
						mock.NonACDRingingTime = 5; //add
						mock.CustomerHoldCount = 1;
						mock.CustomerHoldDuration = 10;
						mock.NonACDHoldCount = 1;
						mock.NonACDHoldDuration = 10;
						mock.TransferOutCount = 1;
						mock.TransferOutDialTime = 8;
						mock.TransferOutResultIsConferenced = 1;
						mock.TransferOutToDevice = 8205;
						mock.ConferenceInitiatorCount = 1;
						mock.ConferenceInitiatorDuration = 17;
						mock.CompleteTimeStamp = "20200508 124104";
						mock.HangupTimeStamp = "20200508 124104";
						mock.TimeKey = 124010;
						mock.DateKey = 20200508;

						AssertMock(this, dict, mock, string.Format("{0} MergedDeviceFacts {1}", mName, mFact.DeviceID));
						AssertFacts(this, dict, mock, string.Format("{0} MergedDeviceFacts {1}", mName, mFact.DeviceID));
						// Stored as "DeviceFacts1", next to the interaction and customer mocks.
						mCallBible.Facts.Add("DeviceFacts1", mock);
						dict.Clear(); dict = null;

					}
					#endregion

					#region Device 8205
					if (mFact.DeviceID == "8205")
					{
						dict = mFact.ToDictionary();
						Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mName, dict.Count));

						Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(mFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						// With only one leg, the expected merged values for 8205 match its leg 0
						// values.
						mock = new System.Dynamic.ExpandoObject();
						mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
						mock.InteractionKey = mFact.InteractionKey;
						mock.QueueInteractionKey = mFact.QueueInteractionKey;
						mock.NodeID = "2"; //add
						mock.DeviceID = "8205"; //add
						mock.NonACDCount = 1; //add
						mock.NonACDDuration = 23; //add
						mock.NonACDRingingTime = 8; //add
						mock.TransferInCount = 1; //add
						mock.TransferInResultIsConference = 1; //add x2
						mock.TransferInFromDevice = "2601";
						mock.ConferenceJoinCount = 1;
						mock.ConferenceJoinDuration = 17;
						mock.CompleteTimeStamp = "20200508 124104";
						mock.TimeKey = 124033;
						mock.DateKey = 20200508;

						AssertMock(this, dict, mock, string.Format("{0} MergedDeviceFacts {1}", mName, mFact.DeviceID));
						AssertFacts(this, dict, mock, string.Format("{0} MergedDeviceFacts {1}", mName, mFact.DeviceID));
						// Stored as "DeviceFacts2", completing the set of four mocks recorded for
						// this call.
						mCallBible.Facts.Add("DeviceFacts2", mock);
						dict.Clear(); dict = null;

					}
					#endregion
				}
				#endregion
			}
			#endregion
		}
	}
}
