/*
 * Implements ICallSequencer so that code under test can be given a sequencer object that carries
 * no behavior. Every method and the RealtimeEnabled getter throw, either a plain Exception with a
 * fixed message or NotImplementedException. A test that passes this object therefore fails if the
 * path it exercises calls into the sequencer.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    internal class TestingCallSequencer : ICallSequencer
    {
        #region ICallSequencer Members

        /// <summary>
        /// Throws System.Exception rather than NotImplementedException, so a test that catches only
        /// the latter type will not catch this one. The same holds for every member here that
        /// throws the fixed message.
        /// </summary>
        public void ClearAllEventDelegates()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public void ClearCallAnalyzedDelegates()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public void ClearRecordAnalyzedDelegates()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public bool ListenOnCallAnalyzedEvents( CallAnalyzedEvent onCallAnalyzed )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public bool ListenOnRecordAnalyzedEvents( RecordAnalyzed onRecordAnalyzed )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public void ProcessNewRecord( IRecord newRecord )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public void OnAllRecordsReceived()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public void ProcessRecordStore()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public Call GetCall( string callId )
        {
            throw new NotImplementedException();
        }

        public void Pulse()
        {
            throw new NotImplementedException();
        }

        public bool ListenOnRecordAnalyzingEvents(RecordAnalyzed onRecordAnalyzing)
        {
            throw new NotImplementedException();
        }

        public bool RealtimeEnabled
        {
            get { throw new Exception( "The method or operation is not implemented." ); }
        }

        public void SetStream(IStream dataStream)
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Declared to satisfy the interface. Handlers can be subscribed, but nothing in this class
        /// raises the event.
        /// </summary>
        public event RecordAnalyzed OnRecordAnalyzing;
        #endregion
    }
}
