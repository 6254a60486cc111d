/*
 * Builds a small telephony configuration, loads it into the stats manager, and then checks the
 * facts computed for one recorded call against hand-written expectations. The scenario is two ring
 * groups, 3303 and 3304, each with one extension, plus agent 2301, a messaging port and a queue,
 * all added through `yf` to the shared `YoursiteDS` data set. `statsMgr.Load` must run after every
 * `yf.Add*` call and before any lookup, because the ring groups it returns are then adjusted in
 * place. `GetStats` then yields one `MitaiCallStats`, and its interaction, customer, queue and
 * device facts are checked in turn. Each expected object is passed to `AssertMock` and
 * `AssertFacts`, and most of them are also stored in `mCallBible.Facts`.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
		[Test]
		public void RingGroup_OverflowAfterWait_ToExtnNoIVR( )
		{
			// Extensions 6303 and 6304 are created first, because each is later attached to a ring
			// group by its number.
			yf.AddExtn( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "6303", default( jaltaRen.BAL.ExtensionTypes ) );
			yf.AddExtn( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "6304", default( jaltaRen.BAL.ExtensionTypes ) );
			// The messaging port is tied to the media server under key "1"; `mMediaservers` must
			// already hold that key, or the indexer throws.
			yf.AddMessagingPort( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers[ "1" ].PKey, "1313" );
			// Reuses the first exclusion list already in the data set, so repeated setups on the
			// same data set do not create another; a new list is added only when the table is
			// empty.
			Guid aExclusionKey = jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0
				? jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[ 0 ].PKey
				: yf.AddExclusionList( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS );
			// Passes seven identical (0, 90, true) groups after the name, all sharing the
			// exclusion key from above.
			Guid aScheduleKey = yf.AddSchedule( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, aExclusionKey, "Test"
					, 0, 90, true, 0, 90, true, 0, 90, true
					, 0, 90, true, 0, 90, true, 0, 90, true
					, 0, 90, true );
			// Ring group 3303 is the number the call arrives on: the interaction DNIS and the
			// queue QueueID below both expect "3303".
			Guid rg1Key = yf.AddRingGroup( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "3303", aScheduleKey, "3303",
				mMediaservers[ "1" ].PKey, "" );
			// Each ring group gets exactly one member: 3303 holds 6304 and 3304 holds 6303, so the
			// groups do not share extensions.
			yf.AddExtensionToRingGroup( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 6304, rg1Key );
			Guid rg2Key = yf.AddRingGroup( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "3304", aScheduleKey, "3304",
				mMediaservers[ "1" ].PKey, "" );
			yf.AddExtensionToRingGroup( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 6303, rg2Key );
			// Agent 2301 is created with node "2", which is why the device facts below expect
			// NodeID "2", while the queue facts for 3303 expect NodeID "1".
			yf.AddAgent( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2301, true, true, "2" );
			// Adds queue P301/3301 on media server "1". It is not expected in the results: the
			// queue facts must contain only 3303.
			yf.AddQueueToMedia( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers[ "1" ], "P301", "3301" );

			// Reads the configuration written above into the stats manager; lookups made before
			// this call would not see the new ring groups.
			statsMgr.Load( );

			// If the lookup returns something other than a `RingGroup`, `as` gives null and the
			// assignment on the next line throws `NullReferenceException`.
			RingGroup r1Stats = (RingGroup)( statsMgr.GetRingGroup( "1", "3303" ) as RingGroup );
			r1Stats.RingingAlgorithm = RingAlgorithm.Simultaneous;

			RingGroup r2Stats = (RingGroup)( statsMgr.GetRingGroup( "1", "3304" ) as RingGroup );
			r2Stats.RingingAlgorithm = RingAlgorithm.Simultaneous;

			// Test
			string methodName = MethodBase.GetCurrentMethod( ).Name;

			// The running method's name is passed in, so renaming this test changes what
			// `GetStats` is asked for.
			jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats stats = GetStats( methodName, null );
			NUnit.Framework.Assert.IsNotNull( stats, "Stats is NULL" );
			NUnit.Framework.Assert.IsNotNull( stats.DeviceMgr, "DeviceMgr is NULL" );
			const string csMethodName = "CallScenarioCrediting.{0}";
			var fullMethodName = string.Format( csMethodName, methodName );


			// ======== InteractionFacts ==============
			InteractionFacts intFact = stats.InteractionFacts;
			// Unlike the later `ToDictionary` calls, this one passes `true`.
			Dictionary<string, string> intFacts = intFact.ToDictionary( true );

			// The exact count makes the test fail whenever a property is added to or removed from
			// `InteractionFacts`, even if the values checked below still match.
			NUnit.Framework.Assert.IsTrue( intFacts.Count==6, String.Format( "[{0}] Interaction Fact property count has changed [{1}]", fullMethodName, intFacts.Count ) );


			// All six properties are listed here, matching the count of 6, with `InteractionID`
			// copied from the fact itself because it cannot be known in advance.
			dynamic expected = new ExpandoObject();
			expected.InteractionID = intFact.InteractionID;
			expected.ANI = "6135550199";
			expected.DNIS = "3303";
			expected.StartTime = "20200420 185125";
			expected.EndTime = "20200420 185220";
			expected.CallerID = "A.Sample";

			// log this so if it fails, we know what and what it should contain
			AssertMock( expected, intFacts, string.Format( "{0} InteractionFacts", fullMethodName ) );
			AssertFacts( expected, intFacts, string.Format( "{0} InteractionFacts", fullMethodName ) );

			// this is how we extract the fact from the framework to pass onto the mock
			mCallBible.Facts.Add( "InteractionFacts", expected );


			// ============ Customer Facts ================

			intFact = null;
			intFacts.Clear( );
			intFacts = null;
			CustomerFacts custFact = stats.CustomerFacts;
			// `intFacts` is reused for each fact type, and the earlier dictionary is cleared
			// before being replaced.
			intFacts = custFact.ToDictionary( );

			// Only non-emptiness of the key is checked; its value is copied into the expectation
			// so that the comparison does not depend on it.
			NUnit.Framework.Assert.IsTrue( custFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty" );
			NUnit.Framework.Assert.IsTrue( intFacts.Count==13, string.Format( "[{0}] CustomerFact Fact property count has changed [{1}]", fullMethodName, intFacts.Count ) );

			// Only 10 of the 13 customer properties are given values here; the rest are not set on
			// the expected object.
			expected = new ExpandoObject() as dynamic;
			expected.InteractionKey = custFact.InteractionKey;
			expected.CallerNumber = "6135550199";
			expected.OtherPartyDN = "2301";
			expected.GlobalCallID = "3B45F580D65B0005AC87";
			expected.IsInternal = false;
			expected.OfferedTimeStamp = "20200420 185125";
			// The answered and completed stamps are 32 apart in their last digits (185148 to
			// 185220), the same figure later expected as the agent's NonACDDuration.
			expected.AnsweredTimeStamp = "20200420 185148";
			expected.CompletedTimeStamp = "20200420 185220";
			expected.DateKey = 20200420;
			expected.TimeKey = 185125;

			// log this so if it fails, we know what and what it should contain
			AssertMock( expected, intFacts, string.Format( "{0} CustomerFacts", fullMethodName ) );
			AssertFacts( expected, intFacts, string.Format( "{0} CustomerFacts", fullMethodName ) );

			// this is how we extract the fact from the framework to pass onto the mock
			mCallBible.Facts.Add( "CustomerFacts", expected );


			// ============= Queue Facts ===================

			custFact = null;
			intFacts.Clear( );
			intFacts = null;

			// Queue facts are grouped by queue number first, then by an inner key, and every inner
			// entry for 3303 is checked against the same expectation.
			Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
			NUnit.Framework.Assert.AreEqual( allQueueFacts.Count, 1, "allQueueFacts.Count" );
			NUnit.Framework.Assert.IsTrue( allQueueFacts.ContainsKey( "3303" ), "AllQueueFacts.ContainsKey(3303)" );

			// The count of 1 and the `ContainsKey` assert above mean this loop handles only the
			// 3303 entry.
			foreach( KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in allQueueFacts )
			{
				if( kvp.Key=="3303" )
				{
					foreach( KeyValuePair<string, QueueFacts> devKvp in kvp.Value )
					{
						QueueFacts qFact = devKvp.Value;
						intFacts = qFact.ToDictionary( );
						if( kvp.Key=="3303" )
						{
							NUnit.Framework.Assert.IsTrue( intFacts.Count==36, string.Format( "{0} QueueFacts Property Count has changed [{1}]", fullMethodName, intFacts.Count ) );
							NUnit.Framework.Assert.IsTrue( qFact.QueueInteractionKey!= Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty" );
							NUnit.Framework.Assert.IsTrue( qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty" );

							expected = new ExpandoObject() as dynamic;
							expected.QueueInteractionKey = qFact.QueueInteractionKey;
							expected.InteractionKey = qFact.InteractionKey;
							// Copied from the fact, so any GlobalCallID passes here; the customer
							// facts are where the GlobalCallID value is actually checked.
							expected.GlobalCallID = qFact.GlobalCallID;
							expected.NodeID = "1";
							expected.QueueID = "3303";
							// One interflow to agent 2301 after 20: the offered TimeKey 185125
							// plus 20 gives 185145, the TimeKey expected for the device fact.
							expected.InterflowCount = 1;
							expected.TimeToInterflow = 20;
							expected.InterflowDestination = "2301";
							expected.DateKey = 20200420;
							expected.TimeKey = 185125;

							AssertMock( expected, intFacts, string.Format( "{0} QueueFacts {1}", fullMethodName, kvp.Key ) );
							AssertFacts( expected, intFacts, string.Format( "{0} QueueFacts {1}", fullMethodName, kvp.Key ) );

							intFacts.Clear( );
							intFacts = null;
						}
					}
				}
			}

			// Merged queue facts hold one `QueueFacts` per queue number; the same values are
			// expected here as in the per-device grouping, but without GlobalCallID.
			Dictionary<string, QueueFacts> mergedQueueFacts = stats.MergedQueueFacts;
			NUnit.Framework.Assert.AreEqual( mergedQueueFacts.Count, 1, "MergedQueueFacts.Count" );
			NUnit.Framework.Assert.IsTrue( mergedQueueFacts.ContainsKey( "3303" ), "MergedQueueFacts.ContainsKey(3303)" );

			// With the count asserted as 1, `mCallBible.Facts.Add("QueueFacts", …)` inside this
			// loop runs once.
			foreach( KeyValuePair<string, QueueFacts> kvp in mergedQueueFacts )
			{
				if( kvp.Key=="3303" )
				{
					QueueFacts qFact = kvp.Value;
					intFacts = qFact.ToDictionary( );
					NUnit.Framework.Assert.IsTrue( intFacts.Count==36, string.Format( "{0} QueueFacts Property Count has changed [{1}]", fullMethodName, intFacts.Count ) );
					NUnit.Framework.Assert.IsTrue( qFact.QueueInteractionKey!= Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty" );
					NUnit.Framework.Assert.IsTrue( qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty" );

					expected = new ExpandoObject() as dynamic;
					expected.QueueInteractionKey = qFact.QueueInteractionKey;
					expected.InteractionKey = qFact.InteractionKey;
					expected.NodeID = "1";
					expected.QueueID = "3303";
					expected.InterflowCount = 1;
					expected.TimeToInterflow = 20;
					expected.InterflowDestination = "2301";
					expected.DateKey = 20200420;
					expected.TimeKey = 185125;

					// log this so if it fails, we know what and what it should contain
					AssertMock( expected, intFacts, string.Format( "{0} QueueFacts", fullMethodName ) );
					AssertFacts( expected, intFacts, string.Format( "{0} QueueFacts", fullMethodName ) );

					// this is how we extract the fact from the framework to pass onto the mock
					mCallBible.Facts.Add( "QueueFacts", expected );

					intFacts.Clear( );
					intFacts = null;
				}
			}


			// ========== Device Facts =================

			Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
			// Only agent 2301 may appear; extensions 6303 and 6304 must produce no device facts in
			// this scenario.
			NUnit.Framework.Assert.AreEqual( allDevicesFacts.Count, 1, "AllDevicesFacts.Count" );
			NUnit.Framework.Assert.IsTrue( allDevicesFacts.ContainsKey( "2301" ), "AllDevicesFacts.ContainsKey(2301)" );
			NUnit.Framework.Assert.AreEqual( allDevicesFacts[ "2301" ].Values.Count, 1, "AllDevicesFacts[2301].Values.Count" );

			foreach( KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in allDevicesFacts )
			{
				if( kvp.Key=="2301" )
				{
					// `ElementAt(0)` is safe here only because the assert above requires exactly
					// one inner value for 2301.
					DeviceFacts dFact = kvp.Value.Values.ElementAt( 0 );
					intFacts = dFact.ToDictionary( );
					NUnit.Framework.Assert.IsTrue( intFacts.Count==67, String.Format( "[{0}] Device Fact property count has changed [{1}]", fullMethodName, intFacts.Count ) );
					NUnit.Framework.Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
					NUnit.Framework.Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
					// The agent's device fact must not be linked to a queue interaction, even
					// though the queue fact for 3303 names 2301 as its interflow destination.
					NUnit.Framework.Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );

					expected = new ExpandoObject() as dynamic;
					expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expected.InteractionKey = dFact.InteractionKey;
					expected.QueueInteractionKey = dFact.QueueInteractionKey;
					expected.OtherPartyDN = dFact.OtherPartyDN;
					expected.GlobalCallID = dFact.GlobalCallID;
					expected.NodeID = "2";
					expected.DeviceID = "2301";
					expected.DateKey = 20200420;
					// 185145 equals the offered time plus the queue's TimeToInterflow of 20.
					expected.TimeKey = 185145;
					expected.NonACDCount = 1;
					expected.NonACDDuration = 32;
					// Ringing from 185145 to the answer at 185148 gives 3, and talking from 185148
					// to the hangup at 185220 gives the NonACDDuration of 32.
					expected.NonACDRingingTime = 3;
					expected.HangupTimeStamp = "20200420 185220";
					expected.CompleteTimeStamp = "20200420 185220";

					// log this so if it fails, we know what and what it should contain
					AssertMock( expected, intFacts, string.Format( "{0} DeviceFacts {1}", fullMethodName, kvp.Key ) );
					AssertFacts( expected, intFacts, string.Format( "{0} DeviceFacts {1}", fullMethodName, kvp.Key ) );

					intFacts.Clear( );
					intFacts = null;
				}
			}

			// Merged device facts are a flat list rather than being keyed by device, so the device
			// is found by its `DeviceID`.
			List<DeviceFacts> mergedDevicesFacts = stats.MergedDeviceFacts;
			NUnit.Framework.Assert.AreEqual( mergedDevicesFacts.Count, 1, "MergedDevicesFacts.Count" );
			// `Find` returns null when no element matches, which makes this assert fail if 2301 is
			// missing.
			NUnit.Framework.Assert.IsNotNull( mergedDevicesFacts.Find( item => item.DeviceID=="2301" ) );

			foreach( DeviceFacts dFact in mergedDevicesFacts )
			{
				if( dFact.DeviceID=="2301" )
				{
					intFacts = dFact.ToDictionary( );
					NUnit.Framework.Assert.IsTrue( intFacts.Count==67, string.Format( "[{0}] Device Fact property count has changed [{1}]", fullMethodName, intFacts.Count ) );
					NUnit.Framework.Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
					NUnit.Framework.Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
					NUnit.Framework.Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );

					// Same expectation as the per-device check above, except that OtherPartyDN and
					// GlobalCallID are not copied in.
					expected = new ExpandoObject() as dynamic;
					expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expected.InteractionKey = dFact.InteractionKey;
					expected.QueueInteractionKey = dFact.QueueInteractionKey;
					expected.NodeID = "2";
					expected.DeviceID = "2301";
					expected.DateKey = 20200420;
					expected.TimeKey = 185145;
					expected.NonACDCount = 1;
					expected.NonACDDuration = 32;
					expected.NonACDRingingTime = 3;
					expected.HangupTimeStamp = "20200420 185220";
					expected.CompleteTimeStamp = "20200420 185220";

					// log this so if it fails, we know what and what it should contain
					AssertMock( expected, intFacts, string.Format( "{0} MergedDeviceFacts {1}", fullMethodName, dFact.DeviceID ) );
					AssertFacts( expected, intFacts, string.Format( "{0} MergedDeviceFacts {1}", fullMethodName, dFact.DeviceID ) );

					// this is how we extract the fact from the framework to pass onto the mock
					mCallBible.Facts.Add( "DeviceFacts", expected );

					// With a list count of 1, the `"DeviceFacts"` entry is added to
					// `mCallBible.Facts` exactly once.
					intFacts.Clear( );
					intFacts = null;
				}
			}
		}
	}
}
