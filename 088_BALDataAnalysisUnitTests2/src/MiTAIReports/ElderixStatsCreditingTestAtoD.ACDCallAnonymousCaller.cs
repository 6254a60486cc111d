/*
 * Builds a small configuration (extension and agent 1001 on node "3", queue 1700 on media server
 * "2"), loads the stats manager, and asks GetStats for the call statistics under this test
 * method's name. It then checks each fact family in turn: interaction, customer, queue, per-device
 * and merged device facts. Each family is checked by property count, then by non-empty linking
 * keys, then against expected values that AssertMock and AssertFacts compare with the fact's
 * dictionary. The expectations for every family except the per-device one are added to
 * mCallBible.Facts as they are checked.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region Test Fixtures
        // ---------------------------------------------------------------------
        [ Test ]
        public void ACDCallAnonymousCaller()
        {
            // dynamic lets each expectation be built as arbitrary named properties; a fresh
            // ExpandoObject is made before each fact family so that properties from the previous
            // family do not carry over.
            dynamic customMeta     = new ExpandoObject();

            // The node names here reappear as expected values below: queue facts expect NodeID 2
            // (the media server key) and device facts expect NodeID 3 (the extension's node).
            yf.AddExtn( Global.YoursiteDS, "3", "1001" );
            yf.AddAgent( Global.YoursiteDS, 1001, true, true, "3" );
            yf.AddQueueToMedia( Global.YoursiteDS, mMediaservers[ "2" ], "P170", "1700" );
            statsMgr.Load( );

            Dictionary<string, string> dict = null;
            // The method name, "ACDCallAnonymousCaller", is both the key passed to GetStats and
            // the suffix of every assertion label, so renaming the method changes both.
            var method = MethodBase.GetCurrentMethod( );
            string caller = method.Name;
            MitaiCallStats cs;
            cs = GetStats( caller );

            // These null checks come before any fact is read, so a failed lookup reports a clear
            // message rather than a NullReferenceException further down.
            Assert.IsNotNull( cs, "Stats is NULL" );
            Assert.IsNotNull( cs.DeviceMgr, "DeviceMgr is NULL" );

            // For example, "CallScenarioCrediting.ACDCallAnonymousCaller", used to prefix every
            // assertion message.
            string ident = string.Format( "CallScenarioCrediting.{0}", caller );

            // InteractionFact
            // -----------------------------------------------------------------
            var iFact = cs.InteractionFacts;
            dict = iFact.ToDictionary( true );
            // The count of 6 matches the six expected properties set below, so adding a property
            // to the fact makes this assertion fail until the expectations are updated.
            Assert.IsTrue( dict.Count == 6, string.Format( "[{0}] Interaction Fact property count has changed [{1}]", ident, dict.Count ) ); 

            customMeta = new ExpandoObject( );
            // InteractionID is copied from the fact itself, so only the fixed fields that follow
            // are real expectations; the call runs from 135548 to 135604, which is 16 seconds.
            customMeta.InteractionID   = iFact.InteractionID;
            customMeta.ANI             = "Private Number";
            customMeta.DNIS            = "1700";
            customMeta.StartTime       = "20200515 135548";
            customMeta.EndTime         = "20200515 135604";
            customMeta.CallerID        = "Anonymous";

            // Both helpers receive the same dictionary, expectation and label.
            AssertMock( this, dict, customMeta, string.Format( "{0} InteractionFact", ident ) );
            AssertFacts( this, dict, customMeta, string.Format( "{0} InteractionFact", ident ) );

            // Add Facts to Bible
            mCallBible.Facts.Add( "InteractionFacts", customMeta );
            iFact = null;
            dict.Clear( );
            dict = null;

            // CustomerFact
            // -----------------------------------------------------------------
            var cFact = cs.CustomerFacts;
            dict = cFact.ToDictionary( );
            // The key must be checked separately here because it is copied into the expectation
            // below, so comparing against the expectation alone could not catch an empty key.
            Assert.IsTrue( cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty" );

            // 13 properties; only those set on customMeta get fixed expectations.
            Assert.IsTrue( dict.Count == 13, string.Format( "[{0}] CustomerFact Fact property count has changed [{1}]", ident, dict.Count ) ); 
            customMeta = new ExpandoObject( );
            customMeta.InteractionKey   = cFact.InteractionKey;
            // From the customer side the other party is the answering extension 1001; the device
            // facts below mirror this with OtherPartyDN "Private Number".
            customMeta.CallerNumber     = "Private Number";
            customMeta.OtherPartyDN     = "1001";
            customMeta.IsInternal       = false;

            // Offered at 135548 and answered at 135553 (5 seconds later, matching TimeToAnswer and
            // ACDRingingTime below), then completed at 135604.
            customMeta.GlobalCallID           = "B3B229693A7901A5E342";
            customMeta.OfferedTimeStamp       = "20200515 135548"; 
            customMeta.AnsweredTimeStamp      = "20200515 135553";
            customMeta.CompletedTimeStamp     = "20200515 135604";

            // DateKey and TimeKey are the two parts of the offered timestamp "20200515 135548"
            // written as integers.
            customMeta.DateKey          = 20200515;
            customMeta.TimeKey          = 135548;
            AssertMock( this, dict, customMeta, string.Format( "{0} CustomerFact", ident ) );
            AssertFacts( this, dict, customMeta, string.Format( "{0} CustomerFact", ident ) );

            mCallBible.Facts.Add( "CustomerFacts", customMeta );
            cFact = null;
            dict.Clear( );
            dict = null;

            // QueueFact
            // -----------------------------------------------------------------
            var dictOfQueueFacts = cs.QueueFacts;

            // Exactly one queue, keyed "1700", holding exactly one entry, so the nested loops
            // below run their body once.
            Assert.AreEqual( 1,    dictOfQueueFacts.Count ,           "AllQueueFacts.Count" );
            Assert.IsTrue(         dictOfQueueFacts.ContainsKey( "1700" ),  "AllQueueFacts.ContainsKey(1700)" );
            Assert.AreEqual( 1,    dictOfQueueFacts["1700"].Values.Count,   "AllQueueFacts[1700].Values.Count" );

            foreach( var qfDict in dictOfQueueFacts )
            {
                if( qfDict.Key == "1700" )
                {
                    foreach( var qfInter in qfDict.Value )
                    {
                        QueueFacts qFact = qfInter.Value;
                        dict = qFact.ToDictionary( );
                        // 36 properties; as with the other facts, this catches schema changes.
                        Assert.IsTrue( dict.Count == 36, string.Format( "{0} QueueFacts field count has changed to [{1}]", ident, dict.Count ) );
                        // QueueInteractionKey and InteractionKey are the links from this queue
                        // entry back to the interaction; both are asserted non-empty before being
                        // copied.
                        Assert.IsTrue( qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty" );

                        Assert.IsTrue( qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty" );
                        customMeta = new ExpandoObject( );
                        customMeta.QueueInteractionKey  = qFact.QueueInteractionKey;
                        customMeta.InteractionKey       = qFact.InteractionKey;

                        customMeta.NodeID               = 2;
                        // QueueID is expected as the integer 1700 even though the dictionary key
                        // is the string "1700".
                        customMeta.QueueID              = 1700;
                        
                        // TimeToAnswer = 135553 - 135548 = 5 seconds.
                        customMeta.TimeToAnswer         = 5;
                        customMeta.AnswerCount          = 1;

                        customMeta.AnsweringAgentGroup  = 100;
                        customMeta.AgentGroup1          = 100;
                        customMeta.OfferedToAgentGroup1TimeStamp = "20200515 135548";

                        customMeta.DateKey              = 20200515;
                        customMeta.TimeKey              = 135548;

                        AssertMock( this, dict, customMeta, string.Format( "{0} QueueFact", ident ) );
                        AssertFacts( this, dict, customMeta, string.Format( "{0} QueueFact", ident ) );

                        // Runs once per matching entry, which is once given the counts asserted
                        // above.
                        mCallBible.Facts.Add( "QueueFacts", customMeta );
                        dict.Clear( );
                        dict = null;

                    } //foreach( QueueFacts qf in qfDict.Value )
                } // if( qfDict.Key == "1700" )
            }
            //NOTE :  AgentFacts do not appear in this scenario, connected on originating call but not part of the queue activity (no intereaction key does not link with interaction facts)

            // DeviceFacts
            // -----------------------------------------------------------------
            var dictOfDeviceFacts = cs.DeviceFacts;
            // One device, keyed "1001", with one entry.
            Assert.AreEqual( 1,    dictOfDeviceFacts.Count ,           "AllDevicesFacts.Count" );
            Assert.IsTrue(         dictOfDeviceFacts.ContainsKey( "1001" ),  "AllDevicesFacts.ContainsKey(1001)" );
            Assert.AreEqual( 1,    dictOfDeviceFacts["1001"].Values.Count,   "AllDevicesFacts[1001].Values.Count" );

            foreach( var  dfDict in dictOfDeviceFacts )
            {
                if( dfDict.Key == "1001" )
                {
                    // ElementAt( 0 ) takes the single entry asserted above.
                    DeviceFacts dFact = dfDict.Value.ElementAt( 0 ).Value;
                    dict = dFact.ToDictionary( );
                    Assert.IsTrue( dict.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", ident, dict.Count ) ); 

                    Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    // Device facts carry all three keys, linking the device leg to both the queue
                    // entry and the interaction.
                    Assert.IsTrue( dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty" );
                    customMeta = new ExpandoObject( );
                    customMeta.DeviceInteractionKey  = dFact.DeviceInteractionKey;
                    customMeta.InteractionKey        = dFact.InteractionKey;
                    customMeta.QueueInteractionKey   = dFact.QueueInteractionKey;
                    customMeta.OtherPartyDN          = "Private Number";

                    customMeta.GlobalCallID          = "B3B229693A7901A5E342";
                    customMeta.NodeID                = 3;
                    customMeta.DeviceID              = 1001;

                    // Ringing 5 seconds (135548 to 135553) plus ACD duration 11 seconds (135553 to
                    // 135604) gives the 16-second call.
                    customMeta.ACDCount              = 1;
                    customMeta.ACDRingingTime        = 5;
                    customMeta.ACDDuration           = 11;

                    customMeta.WorkTimerCount        = 1;
                    customMeta.WorkTimerDuration     = 8;

                    customMeta.CompleteTimeStamp     = "20200515 135604";
                    // Both equal the interaction EndTime, 135604.
                    customMeta.HangupTimeStamp       = "20200515 135604";

                    customMeta.DateKey               = 20200515;
                    customMeta.TimeKey               = 135548;

                    AssertMock( this, dict, customMeta, string.Format( "{0} DeviceFact Legs", ident ) );
                    AssertFacts( this, dict, customMeta, string.Format( "{0} DeviceFact Legs", ident ) );
                    // This per-device expectation is only asserted; the merged one below is what
                    // gets added to mCallBible.
                    dict.Clear( );
                    dict = null;
                }
            }

            // MergedDeviceFacts is a list searched by the string DeviceID; the expected values
            // repeat the per-device ones, so merging the single leg must leave every checked value
            // unchanged.
            var listOfDevices = cs.MergedDeviceFacts;
            Assert.AreEqual( 1,    listOfDevices.Count ,          "MergedDevicesFacts.Count" );
            Assert.IsNotNull(      listOfDevices.Find( item=> item.DeviceID == "1001") );

            foreach( var  dfDict in listOfDevices )
            {
                if( dfDict.DeviceID == "1001" )
                {
                    dict = dfDict.ToDictionary( );
                    // Same count of 67 as the per-device fact.
                    Assert.IsTrue( dict.Count == 67, string.Format( "[{0}] Device Fact property count has changed [{1}]", ident, dict.Count ) ); 

                    Assert.IsTrue( dfDict.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty" );
                    Assert.IsTrue( dfDict.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty" );
                    Assert.IsTrue( dfDict.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty" );
                    customMeta = new ExpandoObject( );
                    customMeta.DeviceInteractionKey  = dfDict.DeviceInteractionKey;
                    customMeta.InteractionKey        = dfDict.InteractionKey;
                    customMeta.QueueInteractionKey   = dfDict.QueueInteractionKey;
                    customMeta.OtherPartyDN          = "Private Number";

                    customMeta.GlobalCallID          = "B3B229693A7901A5E342";
                    customMeta.NodeID                = 3;
                    customMeta.DeviceID              = 1001;

                    customMeta.ACDCount              = 1;
                    customMeta.ACDRingingTime        = 5;
                    customMeta.ACDDuration           = 11;

                    customMeta.WorkTimerCount        = 1;
                    customMeta.WorkTimerDuration     = 8;

                    customMeta.CompleteTimeStamp     = "20200515 135604";
                    customMeta.HangupTimeStamp       = "20200515 135604";

                    customMeta.DateKey               = 20200515;
                    customMeta.TimeKey               = 135548;
                    AssertMock( this, dict, customMeta, string.Format( "{0} Merged DeviceFact", ident ) );
                    AssertFacts( this, dict, customMeta, string.Format( "{0} Merged DeviceFact", ident ) );

                    // Stored under "DeviceFacts", so the bible holds the merged device expectation
                    // rather than the per-device one.
                    mCallBible.Facts.Add( "DeviceFacts", customMeta );
                    dict.Clear( );
                    dict = null;
                }
            }
        }


        #endregion Test Fixtures
    }
}
