/*
 * Checks the statistics built for one recorded call scenario, fetched by the test method's own
 * name, in which extensions 2601 and 2602 end up in a conference after a transfer from 2601 to
 * 2602. After statsMgr.Load, the test walks the interaction, customer, queue, per-leg device and
 * merged device facts in that order. Each is compared with an ExpandoObject of expected values
 * through AssertMock and AssertFacts. The expected interaction, customer and merged device states
 * are also stored in mCallBible.Facts under fixed keys, and property-count checks make the test
 * fail whenever a facts type gains or loses a property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Reflection;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  [TestFixture]
  partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
  {
    #region Merged2 - Creds

    [Test]
    public void NonACDA1_ConferenceA2()
    {
      // The extensions 2601 and 2602 and the string "2" passed here come back below as the
      // DeviceID keys and the NodeID expected on every device fact.
      yf.AddAgent( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2601, true, true, "2" );
      yf.AddAgent( jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2602, true, true, "2" );

      statsMgr.Load();

      // The method's own name is passed to GetStats and put into every assertion message, so
      // renaming the test changes the argument GetStats receives.
      string line = MethodBase.GetCurrentMethod().Name;
      MitaiCallStats stats = GetStats( line );

      Assert.IsNotNull( stats );

      var iVals = stats.InteractionFacts.ToDictionary( true );
      // Six is also the number of properties set on the mock below, so every interaction property
      // has an expected value.
      Assert.IsTrue( iVals.Count == 6, 
                     string.Format( "[{0}] Interaction Fact property count has changed [{1}]", 
                                    line, iVals.Count ) );

      dynamic mockState = new ExpandoObject();
      mockState.InteractionID = stats.InteractionFacts.InteractionID;
      mockState.ANI = "6135550100";
      mockState.DNIS = "2601";
      // Start and end are 70 seconds apart, 15:19:26 to 15:20:36, and the end matches the device
      // CompleteTimeStamp values below.
      mockState.StartTime = "20200506 151926";
      mockState.EndTime = "20200506 152036";
      mockState.CallerID = "ELDERIX";
      AssertMock( iVals, mockState, string.Format( "{0} InteractionFacts", line ) );
      AssertFacts( iVals, mockState, string.Format( "{0} InteractionFacts", line ) );
      mCallBible.Facts.Add( "InteractionFacts", mockState );
      iVals.Clear();
      iVals = null;


      var cVals = stats.CustomerFacts.ToDictionary();
      var cFacts = stats.CustomerFacts;
      Assert.IsTrue( cFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty" );
      // Thirteen again equals the number of properties set on the customer mock, so no customer
      // property is left without an expected value.
      Assert.IsTrue( cVals.Count == 13,
                     string.Format( "[{0}] CustomerFact Fact property count has changed [{1}]", 
                                    line, cVals.Count ) );

      mockState = new ExpandoObject();
      mockState.InteractionKey = cFacts.InteractionKey;
      mockState.CallerNumber = "6135550100";
      mockState.IsInternal = false;
      mockState.OtherPartyDN = "2601";
      mockState.GlobalCallID = "E65DAB6BB902009592B8";
      // One hold of 10 seconds, the same values expected as CustomerHoldCount and
      // CustomerHoldDuration on leg 0 of 2601.
      mockState.HoldCount = 1;
      mockState.HoldDuration = 10;
      mockState.OfferedTimeStamp = "20200506 151926";
      // Offered at 151926 and answered at 151931 gives 5 seconds, the NonACDRingingTime expected
      // on leg 0 of 2601.
      mockState.AnsweredTimeStamp = "20200506 151931";
      mockState.CompletedTimeStamp = "20200506 152032";
      mockState.HangUpTimeStamp = "20200506 152032";
      // DateKey and TimeKey are the two halves of OfferedTimeStamp split at the space, as numbers.
      mockState.DateKey = 20200506;
      mockState.TimeKey = 151926;
      AssertMock( cVals, mockState, string.Format( "{0} CustomerFacts", line ) );
      AssertFacts( cVals, mockState, string.Format( "{0} CustomerFacts", line ) );
      mCallBible.Facts.Add( "CustomerFacts", mockState );
      cVals.Clear();
      cVals = null;


      // No queue facts, which agrees with every device fact below expecting an empty
      // QueueInteractionKey.
      Assert.AreEqual( stats.QueueFacts.Count, 0, "allQueueFacts.Count" );


      var devFacts = stats.DeviceFacts;
      // Two devices: 2601 with three legs and 2602 with one, so the ElementAt indexes used in the
      // loop stay in range.
      Assert.AreEqual( devFacts.Count, 2, "AllDevicesFacts.Count" );

      Assert.IsTrue( devFacts.ContainsKey( "2601" ), "AllDevicesFacts.ContainsKey(2601)" );
      Assert.AreEqual( devFacts["2601"].Values.Count, 3, "AllDevicesFacts[2601].Values.Count" );

      Assert.IsTrue( devFacts.ContainsKey( "2602" ), "AllDevicesFacts.ContainsKey(2602)" );
      Assert.AreEqual( devFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count" );

      // Only the keys 2601 and 2602 are handled; the count and ContainsKey checks above already
      // rule out any other key.
      foreach( KeyValuePair< string, Dictionary< string, DeviceFacts > > kvp in devFacts )
      {
        if( kvp.Key == "2601" )
        {
          // Legs are picked by position in the inner dictionary's Values, so Leg 0, 1 and 2 depend
          // on that enumeration order, not on the inner keys.
          var dVals = kvp.Value.Values.ElementAt( 0 ).ToDictionary();
          var dFact = kvp.Value.Values.ElementAt( 0 );
          Assert.IsTrue( dVals.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", 
                                                        line, dVals.Count ) );

          // Each leg must carry its own device key and the interaction key, and no queue key.
          Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );


          mockState = new ExpandoObject();
          // The keys, OtherPartyDN and GlobalCallID are copied from the fact itself, so they match
          // by construction; only the Guid checks above constrain the keys.
          mockState.DeviceInteractionKey = dFact.DeviceInteractionKey;
          mockState.InteractionKey = dFact.InteractionKey;
          mockState.QueueInteractionKey = dFact.QueueInteractionKey;
          mockState.OtherPartyDN = dFact.OtherPartyDN;
          mockState.GlobalCallID = dFact.GlobalCallID;
          mockState.NodeID = "2";
          mockState.DeviceID = "2601";
          mockState.NonACDCount = 1;
          // 65 seconds runs from the answer at 151931 to the hang-up at 152036.
          mockState.NonACDDuration = 65;
          mockState.NonACDRingingTime = 5;
          mockState.CustomerHoldCount = 1;
          mockState.CustomerHoldDuration = 10;
          mockState.NonACDHoldCount = 1;
          mockState.NonACDHoldDuration = 10;
          mockState.CompleteTimeStamp = "20200506 152036";
          mockState.HangupTimeStamp = "20200506 152036";
          mockState.TimeKey = 151926;
          mockState.DateKey = 20200506;
          // The leg index in the message tells which of the three legs failed.
          AssertMock( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 0 ) );
          AssertFacts( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 0 ) );
          dVals.Clear();
          dVals = null;


          // Leg 1 of 2601 holds the transfer attempt, not the answered-call figures of leg 0.
          dVals = kvp.Value.Values.ElementAt( 1 ).ToDictionary();
          dFact = kvp.Value.Values.ElementAt( 1 );
          Assert.IsTrue( dVals.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", 
                                                        line, dVals.Count ) );

          Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );


          mockState = new ExpandoObject();
          mockState.DeviceInteractionKey = dFact.DeviceInteractionKey;
          mockState.InteractionKey = dFact.InteractionKey;
          mockState.QueueInteractionKey = dFact.QueueInteractionKey;
          mockState.OtherPartyDN = dFact.OtherPartyDN;
          mockState.GlobalCallID = dFact.GlobalCallID;
          mockState.NodeID = "2";
          mockState.DeviceID = "2601";
          mockState.TransferOutCount = 1;
          mockState.TransferOutDialTime = 8;
          mockState.TransferOutToDevice = 2602;
          mockState.CompleteTimeStamp = "20200506 152009";
          // This leg starts at 151959, the same TimeKey expected for 2602's only leg, and
          // completes 10 seconds later at 152009.
          mockState.TimeKey = 151959;
          mockState.DateKey = 20200506;
          AssertMock( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 1 ) );
          AssertFacts( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 1 ) );
          dVals.Clear();
          dVals = null;


          // Leg 2 of 2601 holds the conference result of the transfer.
          dVals = kvp.Value.Values.ElementAt( 2 ).ToDictionary();
          dFact = kvp.Value.Values.ElementAt( 2 );
          Assert.IsTrue( dVals.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", 
                                                        line, dVals.Count ) );

          Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );


          mockState = new ExpandoObject();
          mockState.DeviceInteractionKey = dFact.DeviceInteractionKey;
          mockState.InteractionKey = dFact.InteractionKey;
          mockState.QueueInteractionKey = dFact.QueueInteractionKey;
          mockState.OtherPartyDN = dFact.OtherPartyDN;
          mockState.GlobalCallID = dFact.GlobalCallID;
          mockState.NodeID = "2";
          mockState.DeviceID = "2601";
          mockState.TransferOutResultIsConferenced = 1;
          mockState.ConferenceInitiatorCount = 1;
          mockState.ConferenceInitiatorDuration = 23;
          mockState.CompleteTimeStamp = "20200506 152036";
          mockState.HangupTimeStamp = "20200506 152036";
          // 152007 equals 2602's TimeKey 151959 plus its ringing time of 8 seconds.
          mockState.TimeKey = 152007;
          mockState.DateKey = 20200506;
          AssertMock( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 2 ) );
          AssertFacts( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 2 ) );
          dVals.Clear();
          dVals = null;
        }
        else if( kvp.Key == "2602" )
        {
          // 2602 has a single leg, so index 0 is its only element.
          var dVals = kvp.Value.Values.ElementAt( 0 ).ToDictionary();
          var dFact = kvp.Value.Values.ElementAt( 0 );
          Assert.IsTrue( dVals.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", 
                                                        line, dVals.Count ) );

          Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
          Assert.IsTrue( dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );


          mockState = new ExpandoObject();
          mockState.DeviceInteractionKey = dFact.DeviceInteractionKey;
          mockState.InteractionKey = dFact.InteractionKey;
          mockState.QueueInteractionKey = dFact.QueueInteractionKey;
          mockState.OtherPartyDN = dFact.OtherPartyDN;
          mockState.GlobalCallID = dFact.GlobalCallID;
          mockState.NodeID = "2";
          mockState.DeviceID = "2602";
          mockState.NonACDCount = 1;
          // Answered at 152007, 151959 plus 8 seconds of ringing, and ended at 152036, giving 29
          // seconds.
          mockState.NonACDDuration = 29;
          mockState.NonACDRingingTime = 8;
          mockState.TransferInCount = 1;
          mockState.TransferInResultIsConference = 1;
          // The same transfer as leg 1 of 2601, seen from the receiving side.
          mockState.TransferInFromDevice = "2601";
          mockState.ConferenceJoinCount = 1;
          mockState.ConferenceJoinDuration = 23;
          mockState.CompleteTimeStamp = "20200506 152036";
          mockState.TimeKey = 151959;
          mockState.DateKey = 20200506;
          AssertMock( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 0 ) );
          AssertFacts( dVals, mockState, string.Format( "{0} DeviceFacts {1} Leg {2}", line, kvp.Key, 0 ) );
          dVals.Clear();
          dVals = null;
        }
      }


      // Merged facts hold one DeviceFacts per device, found by DeviceID rather than by position.
      var devFacts1 = stats.MergedDeviceFacts;
      Assert.AreEqual( devFacts1.Count, 2, "MergedDevicesFacts.Count" );
      Assert.IsNotNull( devFacts1.Find( item => item.DeviceID == "2601" ) );
      Assert.IsNotNull( devFacts1.Find( item => item.DeviceID == "2602" ) );
      foreach( DeviceFacts dvcF in devFacts1 )
      {
        if( dvcF.DeviceID == "2601" )
        {
          var dVals = dvcF.ToDictionary();
          Assert.IsTrue( dVals.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", 
                                                        line, dVals.Count ) );

          Assert.IsTrue( dvcF.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
          Assert.IsTrue( dvcF.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
          Assert.IsTrue( dvcF.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );


          // The merged 2601 entry combines the three legs: NonACD and hold values from leg 0,
          // transfer values from leg 1 and conference values from leg 2. TimeKey 151926 comes from
          // the earliest leg and the completion times from the last. OtherPartyDN and GlobalCallID
          // are not set on this mock.
          mockState = new ExpandoObject();
          mockState.DeviceInteractionKey = dvcF.DeviceInteractionKey;
          mockState.InteractionKey = dvcF.InteractionKey;
          mockState.QueueInteractionKey = dvcF.QueueInteractionKey;
          mockState.NodeID = "2";
          mockState.DeviceID = "2601";
          mockState.NonACDCount = 1;
          mockState.NonACDDuration = 65;
          mockState.NonACDRingingTime = 5;
          mockState.CustomerHoldCount = 1;
          mockState.CustomerHoldDuration = 10;
          mockState.NonACDHoldCount = 1;
          mockState.NonACDHoldDuration = 10;
          mockState.TransferOutCount = 1;
          mockState.TransferOutDialTime = 8;
          mockState.TransferOutResultIsConferenced = 1;
          mockState.ConferenceInitiatorCount = 1;
          mockState.ConferenceInitiatorDuration = 23;
          mockState.TransferOutToDevice = 2602;
          mockState.CompleteTimeStamp = "20200506 152036";
          mockState.HangupTimeStamp = "20200506 152036";
          mockState.TimeKey = 151926;
          mockState.DateKey = 20200506;
          AssertMock( dVals, mockState, string.Format( "{0} MergedDeviceFacts {1}", line, dvcF.DeviceID ) );
          AssertFacts( dVals, mockState, string.Format( "{0} MergedDeviceFacts {1}", line, dvcF.DeviceID ) );
          // The merged expectations are stored per device, 2601 under DeviceFacts1 and 2602 under
          // DeviceFacts2.
          mCallBible.Facts.Add( "DeviceFacts1", mockState );
          dVals.Clear();
          dVals = null;
        }
        else if( dvcF.DeviceID == "2602" )
        {
          var dVals = dvcF.ToDictionary();
          Assert.IsTrue( dVals.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", 
                                                        line, dVals.Count ) );

          Assert.IsTrue( dvcF.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
          Assert.IsTrue( dvcF.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
          Assert.IsTrue( dvcF.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty" );


          // With one leg, the merged 2602 values repeat that leg's expectations, except that
          // OtherPartyDN and GlobalCallID are not set here.
          mockState = new ExpandoObject();
          mockState.DeviceInteractionKey = dvcF.DeviceInteractionKey;
          mockState.InteractionKey = dvcF.InteractionKey;
          mockState.QueueInteractionKey = dvcF.QueueInteractionKey;
          mockState.NodeID = "2";
          mockState.DeviceID = "2602";
          mockState.NonACDCount = 1;
          mockState.NonACDDuration = 29;
          mockState.NonACDRingingTime = 8;
          mockState.TransferInCount = 1;
          mockState.TransferInResultIsConference = 1;
          mockState.ConferenceJoinCount = 1;
          mockState.ConferenceJoinDuration = 23;
          mockState.TransferInFromDevice = "2601";
          mockState.CompleteTimeStamp = "20200506 152036";
          mockState.TimeKey = 151959;
          mockState.DateKey = 20200506;
          AssertMock( dVals, mockState, string.Format( "{0} MergedDeviceFacts {1}", line, dvcF.DeviceID ) );
          AssertFacts( dVals, mockState, string.Format( "{0} MergedDeviceFacts {1}", line, dvcF.DeviceID ) );
          mCallBible.Facts.Add( "DeviceFacts2", mockState );
          dVals.Clear();
          dVals = null;
        }
      }
    }

    #endregion
  }
}
