#region using...
using NUnit.Framework;
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Dynamic;
using System.Reflection;
using jaltaRen.Framework.ContactCenterManagement;
#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{		
	[TestFixture]
	internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
	{
		[Test]
		public void IVR_NonACD_CallerHangsUp()
		{
			//Files:	
			//MCD-EP9-ACD-1930-CALLER_HANGS_UP-MAIN-3-ACDDN-MAIN_3-16-APR11-20200303-183630.csv
			//MCD-EP9-ACD-1960-ONLY_CALLER_TALKS-2-ACDDN_2-APR11-20200303-184153.csv
			//AVAYA-NN-MCD-EP9-ACD-VDN-4000-CALLER_HANGS_UP-MAIN-400-4000-APR17-20200331-154301.csv
			//AVAYA-NN-MCD-EP9-ACD-VDN-4000-CALLER_HANGS_UP-MAIN-400-4000-APR17-20200331-154514.csv
			//AVAYA-NN-MCD-EP9-ACD-VDN-4000-ONLY_CALLER_TALKS-4-4000-APR11-20200331-155257.csv
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["7"].PKey, "1401");
			// Agent 2601 sits on node 9, which the 2601 device facts expect as NodeID.
			yf.AddAgent(Global.YoursiteDS, 2601, true, true, "9");
			// Load must run after the port and agent are added so that the stats manager sees both
			// devices.
			statsMgr.Load();

			// The method name also forms the assertion context and keys the stored expectations.
			string methodName = MethodBase.GetCurrentMethod().Name;
			// Stats are looked up by the test method's own name, so renaming the method detaches
			// it from its recorded data.
			var elderixStats = GetStats(methodName);
			Assert.IsNotNull(elderixStats);

			string context = string.Format("CallScenarioCrediting.{0}", methodName);
			dynamic interactionMock = new ExpandoObject();

			var iFact = elderixStats.InteractionFacts;
			// useInMocking is passed only for interaction facts; the resulting count of 6 depends
			// on that flag.
			var iFactDict = iFact.ToDictionary(useInMocking: true);
			// The property counts act as a tripwire: if a fact class gains or loses a property,
			// these asserts fail so that the mocks and stored expectations get revisited.
			Assert.IsTrue(iFactDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", context, iFactDict.Count));
			interactionMock.InteractionID = iFact.InteractionID;
			interactionMock.StartTime = "20200403 135042";
			interactionMock.EndTime = "20200403 135118";
			interactionMock.DNIS = "1600";
			interactionMock.ANI = "15550100187";
			interactionMock.CallerID = "MTS Winnipeg";
			// AssertMock and AssertFacts both run on each mock, taking the fact dictionary first
			// and the expected mock second.
			AssertMock(iFactDict, interactionMock, context);
			AssertFacts(iFactDict, interactionMock, context);
			// Each key added to mCallBible.Facts must be unique within this test, because
			// Facts.Add is called once per key.
			mCallBible.Facts.Add("InteractionFacts", interactionMock);

			var cFact = elderixStats.CustomerFacts;
			var cFactDict = cFact.ToDictionary();
			Assert.IsTrue(cFactDict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", context, cFactDict.Count));
			dynamic custMock = new ExpandoObject();
			custMock.InteractionKey = cFact.InteractionKey;
			// From the customer's side the other party is the extension that finally answered, not
			// the messaging port that took the call first.
			custMock.OtherPartyDN = "2601";
			// The customer fact carries the answering leg's GlobalCallID (…DA4), shared with the
			// 2601 device leg; the 1401 port legs carry different IDs (…D96 and …D9D).
			custMock.GlobalCallID = "3B45F580D65B04034DA4";
			custMock.CallerNumber = "15550100187";
			custMock.IsInternal = false;
			custMock.OfferedTimeStamp = "20200403 135042";
			custMock.AnsweredTimeStamp = "20200403 135047";
			custMock.CompletedTimeStamp = "20200403 135118";
			custMock.HangUpTimeStamp = "20200403 135118";
			custMock.DateKey = 20200403;
			custMock.TimeKey = 135042;
			AssertMock(cFactDict, custMock, context + " CustomerFact");
			AssertFacts(cFactDict, custMock, context + " CustomerFact");
			mCallBible.Facts.Add("CustomerFacts", custMock);

			// No queue is involved: the transfer goes to an ordinary extension, so no queue facts
			// are expected and every QueueInteractionKey is Guid.Empty.
			Assert.AreEqual(elderixStats.QueueFacts.Count, 0, "AllQueueFacts.Count");
			var allDeviceFacts = elderixStats.DeviceFacts;
			Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(allDeviceFacts.ContainsKey("1401"), "AllDevicesFacts.ContainsKey(1401)");
			// Port 1401 has two legs, the inbound trunk connection and the transfer it initiated;
			// 2601 has only the established leg.
			Assert.AreEqual(allDeviceFacts["1401"].Values.Count, 2, "AllDevicesFacts[1401].Values.Count");
			Assert.IsTrue(allDeviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
			Assert.AreEqual(allDeviceFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

			Dictionary<string, string> dFactDictionary = null;
			foreach (var aDeviceFFact in allDeviceFacts)
			{
				if (aDeviceFFact.Key == "1401")
				{
					//20200403 135042|01:51:42:398|09:61:d8:37:00:02|Start (e8)|Port 1401 Device 1930 Call 1 Conn 1 Domain 0 --> Trunk Port (x0020)   State:Connected Cause:Normal  DNIS 1600  UUI 4D556E2042722E204E756D62657220313632342031393330202005070122  Call Type 1  Bandwidth Type 0  Bandwidth 64  Service Provider Specific Call ID info: number 01:51:42:398 -> 09:61:d8:37:00:02 type origination-id,A:00  service-provider 100,  MCD:CallID:CallSeqNo 0x164, GateWay:TimeStamp 0x61b85682, local call-ID 354db,      type seqNo,A:00  service-provider 100,  MCD:CallSeqNo 356, IP:TimeStamp 0x0,  type seqNo,A:00  service-provider 1,  MCD:CallSeqNo 356, IP:TimeStamp 0x0,  type icid,A:07  service-provider 100,  EPN3_UDI:Local ICID cb8c89d6,  type h-323-conf-id,A:00  service-provider 6,  EPN3_H323:CallIdentifierGUID 00000000 20307f01 00000061 b856821c,  type call-router-number,A:00  service-provider 100,  EPN3_UDI:LCR call router number 1720,  type route-dn,A:00  service-provider 6,  EPN3_UDI:590 CAC UDI Route DN String format 590 CAC UDI Route DN String first 590, type remote-endpoint-name,A:00  service-provider 6,  EPN3_UDI:590 CAC UDI Remote endpoint name string format 590 CAC UDI Remote endpoint name string first, type resource-type,A:00  service-provider 100,  EPN3_UDI:Resource type 3, type lp-id,A:00  service-provider 100,  Service Provider Specific UDI-ID information: LP-ID = 33 ",
					//  dnis="1600" call-id-seq="356" cstate="aconnected" default-priority="0" fts="" icid="cb8c89d6" incoming-coverage="0" local-call-id="354db" local-gateway-timestamp="1630738050" picd="0" pickup-call-group="0" timestamp="20200403 135042" utc-timestamp="e8" uui-format="2" uui-value="4D556E2042722E204E756D62657220313632342031393330202005070122"  other-device-id="0x20"
					var dFact = allDeviceFacts["1401"].Values.ElementAt(0);
					dFactDictionary = dFact.ToDictionary();
					Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					dynamic deviceMock = new ExpandoObject();
					deviceMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
					deviceMock.InteractionKey = dFact.InteractionKey;
					deviceMock.QueueInteractionKey = dFact.QueueInteractionKey;
					// On the first port leg the other party is the outside caller.
					deviceMock.OtherPartyDN = "15550100187";
					deviceMock.GlobalCallID = "3B45F580D65B04034D96";
					deviceMock.NodeID = "7";
					deviceMock.DeviceID = "1401";
					deviceMock.NonACDCount = 1;
					// The port legs hang up at the same second they start, because the port hands
					// the call off immediately.
					deviceMock.HangupTimeStamp = "20200403 135042";
					deviceMock.CompleteTimeStamp = "20200403 135042";
					deviceMock.DateKey = 20200403;
					deviceMock.TimeKey = 135042;
					AssertMock(dFactDictionary, deviceMock, string.Format("{0} DeviceFact Legs", context));
					AssertFacts(dFactDictionary, deviceMock, string.Format("{0} DeviceFact Legs", context));
					// The dictionary is cleared and nulled so that no values carry over into the
					// next leg's check.
					dFactDictionary.Clear();
					dFactDictionary = null;
					//20200403 135042|01:51:42:413|09:61:d8:0d:e6:42|xInitiated (xff)|Port 1401 Device 1930 Call 1 Conn 0 Domain 0 --> Port 1402 Device 1961 DNIS 2601 Call Type 4 Call 1 Conn 1 Domain 0 Bandwidth Type 1 Bandwidth 64 UUI 4D556E2042722E204E756D62657220313632342031393330202005070122  Service Provider Specific Call ID info: number 01:51:42:398 -> 09:61:d8:37:00:02 type origination-id,A:00  service-provider 100, EPN3_UDI:Local ICID cb8c89d6, type h-323-conf-id,A:00  service-provider 6,  EPN3_H323:CallIdentifierGUID 00000000 20307f01 00000061 b8568216,  type alt-flag,A:00  service-provider 100,  EPN3_UDI:Alt Route Flag 0, type remote-name,A:00  service-provider 100,  EPN3_UDI:590 CAC UDI incoming remote-name format 590 CAC UDI incoming remote-name first Avaya-TEL2392     590 CAC UDI incoming remote-name scnd 35& 09:61:d8:37:00:03 type trunk-prefix,A:00  service-provider 100,  EPN3_UDI:590 CAC UDI Trunk Prefix String format 590 CAC UDI Trunk Prefix String first 99001234567, type new-call-type,A:00  service-provider 100,  EPN3_UDI:New Call Type 4, type fts,A:00  service-provider 6,  EPN3_UDI:590 CAC UDI 0x232- USP Based EPN Call format 590 CAC UDI 0x232- USP Based EPN Call hex 1"
					//dnis="2601" priority="0" skill="0" call-coverage="0" orig="1930" call-type="4" eqpt-type="0" port="1401" eqpt="1401" bandwidth-type="1" bandwidth="64" ucid="cb8c89d6" terminating-dn="30000" para="0" calling-party-type="2" calling-leg-gateway="set" orig-gateway-ip-addr="10.75.26.119" term-gateway-ip-addr="10.75.26.101" timestamp="20200403 135042" utc-timestamp="ff" con-port="0" conn-eqpt="0" cpn-ucid="0" local-call-id="354db" call-id-seq="356"
					dFact = allDeviceFacts["1401"].Values.ElementAt(1);
					dFactDictionary = dFact.ToDictionary();
					Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					deviceMock = new ExpandoObject();
					deviceMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
					deviceMock.InteractionKey = dFact.InteractionKey;
					deviceMock.QueueInteractionKey = dFact.QueueInteractionKey;
					deviceMock.OtherPartyDN = "2601";
					deviceMock.GlobalCallID = "3B45F580D65B04034D9D";
					deviceMock.NodeID = "7";
					deviceMock.DeviceID = "1401";
					deviceMock.TransferOutCount = 1;
					deviceMock.TransferOutToDevice = "2601";
					deviceMock.TransferOutResultIsTransferred = 1;
					deviceMock.HangupTimeStamp = "20200403 135042";
					deviceMock.CompleteTimeStamp = "20200403 135042";
					deviceMock.DateKey = 20200403;
					deviceMock.TimeKey = 135042;
					AssertMock(dFactDictionary, deviceMock, string.Format("{0} DeviceFact Legs", context));
					AssertFacts(dFactDictionary, deviceMock, string.Format("{0} DeviceFact Legs", context));
					dFactDictionary.Clear();
					dFactDictionary = null;
				}

				if (aDeviceFFact.Key == "2601")
				{
					//Files:	AVAYA-NN-MCD-EP9-ACD-VDN-4000-CALLER-HANGS-UP-MAIN-400-4000-APR11-20200331-154301.csv
					//20200403 135042|01:51:42:413|09:61:d8:0d:e6:42|xEstablished (xff)|Port 1402 Device 9 Call 1 Conn 1 Domain 0 --> Port 1930 Device 1401 DNIS 2601 Call Type 1 Call 1 Conn 0 Domain 0 Bandwidth Type 1 Bandwidth 64 UUI 00  Service Provider Specific Call ID info: number 01:51:42:398 -> 09:61:d8:37:00:02 type origination-id,A:00  service-provider 100, EPN3_UDI:Local ICID cb8c89d6, type h-323-conf-id,A:00  service-provider 6,  EPN3_H323:CallIdentifierGUID 00000000 20307f01 00000061 b8568216,  type alt-flag,A:00  service-provider 100,  EPN3_UDI:Alt Route Flag 0, type remote-name,A:00  service-provider 100,  EPN3_UDI:590 CAC UDI incoming remote-name format 590 CAC UDI incoming remote-name first Avaya-TEL2392     590 CAC UDI incoming remote-name scnd 35& 09:61:d8:37:00:03 type trunk-prefix,A:00  service-provider 100,  EPN3_UDI:590 CAC UDI Trunk Prefix String format 590 CAC UDI Trunk Prefix String first 99001234567, type new-call-type,A:00  service-provider 100,  EPN3_UDI:New Call Type 4, type fts,A:00  service-provider 6,  EPN3_UDI:590 CAC UDI 0x232- USP Based EPN Call format 590 CAC UDI 0x232- USP Based EPN Call hex 1
					//dnis="2601" priority="0" skill="0" call-coverage="0" orig="1402" call-type="1" eqpt-type="0" port="1930" eqpt="1401" bandwidth-type="1" bandwidth="64" uui-value="" calling-party-type="2" timestamp="20200403 135042" utc-timestamp="ff" con-port="0" conn-eqpt="0" local-call-id="354db" call-id-seq="356" 
					var dFact = allDeviceFacts["2601"].Values.ElementAt(0);
					dFactDictionary = dFact.ToDictionary();
					Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
					dynamic deviceMock = new ExpandoObject();
					deviceMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
					deviceMock.InteractionKey = dFact.InteractionKey;
					deviceMock.QueueInteractionKey = dFact.QueueInteractionKey;
					deviceMock.OtherPartyDN = "15550100187";
					deviceMock.GlobalCallID = "3B45F580D65B04034DA4";
					deviceMock.NodeID = "9";
					deviceMock.DeviceID = "2601";
					deviceMock.TransferInCount = 1;
					deviceMock.TransferInFromDevice = "1401";
					deviceMock.TransferInWasComplete = 1;
					deviceMock.NonACDCount = 1;
					// 31 seconds is answer to hang-up: 13:50:47 to 13:51:18, the customer's
					// AnsweredTimeStamp and CompletedTimeStamp.
					deviceMock.NonACDDuration = 31;
					// 5 seconds of ringing is offer to answer: 13:50:42 to 13:50:47.
					deviceMock.NonACDRingingTime = 5;
					deviceMock.CompleteTimeStamp = "20200403 135118";
					deviceMock.DateKey = 20200403;
					// The per-leg mock for 2601 is asserted like the 1401 legs; its TimeKey 135047
					// differs from the merged fact's 135042, so the answered time is expected per
					// leg and the offered time after merging.
					deviceMock.TimeKey = 135047;
					AssertMock(dFactDictionary, deviceMock, string.Format("{0} DeviceFact Legs", context));
					AssertFacts(dFactDictionary, deviceMock, string.Format("{0} DeviceFact Legs", context));
					dFactDictionary.Clear();
					dFactDictionary = null;
				}
			}

			var mFact = elderixStats.MergedDeviceFacts;
			Assert.AreEqual(mFact.Count, 2, "MergedDevicesFacts.Count");
			Assert.IsNotNull(mFact.Find(item => item.DeviceID == "1401"));
			Assert.IsNotNull(mFact.Find(item => item.DeviceID == "2601"));
			foreach (var aMergedFact in mFact)
			{
				if (aMergedFact.DeviceID == "1401")
				{
					// The merged 1401 fact combines both port legs: NonACDCount from the first leg
					// and the transfer-out fields from the second.
					dFactDictionary = aMergedFact.ToDictionary();
					Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDictionary.Count));
					Assert.IsTrue(aMergedFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(aMergedFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(aMergedFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					dynamic deviceMock = new ExpandoObject();
					deviceMock.DeviceInteractionKey = aMergedFact.DeviceInteractionKey;
					deviceMock.InteractionKey = aMergedFact.InteractionKey;
					deviceMock.QueueInteractionKey = aMergedFact.QueueInteractionKey;
					// OtherPartyDN and GlobalCallID are left out of the merged mocks because they
					// differ between the merged legs.
					deviceMock.NodeID = "7";
					deviceMock.DeviceID = "1401";
					deviceMock.NonACDCount = 1;
					deviceMock.TransferOutCount = 1;
					deviceMock.TransferOutToDevice = "2601";
					deviceMock.TransferOutResultIsTransferred = 1;
					deviceMock.HangupTimeStamp = "20200403 135042";
					deviceMock.CompleteTimeStamp = "20200403 135042";
					deviceMock.DateKey = 20200403;
					deviceMock.TimeKey = 135042;
					AssertMock(dFactDictionary, deviceMock, string.Format("{0} Merged DeviceFact", context));
					AssertFacts(dFactDictionary, deviceMock, string.Format("{0} Merged DeviceFact", context));
					// Only the merged device facts are stored as expectations; the per-leg mocks
					// are used for assertion only.
					mCallBible.Facts.Add("DeviceFacts1", deviceMock);
					dFactDictionary.Clear();
					dFactDictionary = null;
				}
				if (aMergedFact.DeviceID == "2601")
				{
					dFactDictionary = aMergedFact.ToDictionary();
					Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDictionary.Count));
					Assert.IsTrue(aMergedFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(aMergedFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(aMergedFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					dynamic deviceMock = new ExpandoObject();
					deviceMock.DeviceInteractionKey = aMergedFact.DeviceInteractionKey;
					deviceMock.InteractionKey = aMergedFact.InteractionKey;
					deviceMock.QueueInteractionKey = aMergedFact.QueueInteractionKey;
					deviceMock.NodeID = "9";
					deviceMock.DeviceID = "2601";
					deviceMock.NonACDRingingTime = 5;
					deviceMock.NonACDCount = 1;
					deviceMock.NonACDDuration = 31;
					deviceMock.TransferInCount = 1;
					deviceMock.TransferInFromDevice = "1401";
					deviceMock.TransferInWasComplete = 1;
					deviceMock.CompleteTimeStamp = "20200403 135118";
					deviceMock.DateKey = 20200403;
					// The merged 2601 fact keys on the call's offered time 135042, not the per-leg
					// answer time 135047.
					deviceMock.TimeKey = 135042;
					AssertMock(dFactDictionary, deviceMock, string.Format("{0} Merged DeviceFact", context));
					AssertFacts(dFactDictionary, deviceMock, string.Format("{0} Merged DeviceFact", context));
					mCallBible.Facts.Add("DeviceFacts2", deviceMock);
					dFactDictionary.Clear();
					dFactDictionary = null;

				}
			}
		}
	}
}
