using System;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Numbers outgoing messages and checks incoming ones are consecutive, wrapping at 20000, so
    /// numbers run 0 to 19999.
    /// </summary>
    public class MsgSequencer : IMsgSequencer
    {
        /// <summary>
        /// Int16 holds 20000, so the wrap keeps values in range.
        /// </summary>
        protected const short m_cMAX_SEQ_NUMBER = 20000;
        //This guys doesn't change because especially incoming messges come in 2
        //or more threads and changing the current number would void the 
        //through off the ability to generate a new ack if we have to
        protected Int16 m_previousIncomingSeqNumber = -1;
        protected Int16 m_currentIncomingSeqNumber = -1;

        //This number changes so we need to keep track of changes we make
        //so we can roll back in case of a failure to write
        protected Int16 m_currentOutgoingSeqNumber = -1;

        //these sync objects are used to ensure that we are ONLY manipulating
        //their respective accessors directly.  
        protected Object mInSyncObject = new Object();
        protected Object mOutSyncObject = new Object();
        //This is just a default in case of failure to acquire lock
        //we go in a timely fashion, who this is a definitive timeout
        protected readonly System.TimeSpan mLockTimeout = System.TimeSpan.FromSeconds( 10 );

        public Int16 CurrentIncoming
        {
            get { return m_currentIncomingSeqNumber; }
        }

        public Int16 PreviousIncoming
        {
            get { return m_previousIncomingSeqNumber; }
        }

        public Int16 CurrentOutgoing
        {
            get { return m_currentOutgoingSeqNumber; }
        }

        public Int16 GenerateNextOutgoingSeqNumber()
        {
            Int16 result;
            if( System.Threading.Monitor.TryEnter( mOutSyncObject, mLockTimeout ) )
            {
                try
                {
                    // Starting at -1 the first number is 0; after 19999 comes 0.
                    m_currentOutgoingSeqNumber = (Int16)((m_currentOutgoingSeqNumber + 1) % m_cMAX_SEQ_NUMBER);
                    result = m_currentOutgoingSeqNumber;
                }
                finally
                {
                    System.Threading.Monitor.Exit( mOutSyncObject );
                }
            }
            else
            {
                // Timed out
                Logger.Log( Level.WARN, "MsgSequencer::GenerateNextOutgoingSeqNumber() failed to acquire lock in a timely manner" );
                // Changed without the lock, so a concurrent caller may get the same number.
                m_currentOutgoingSeqNumber = (Int16)((m_currentOutgoingSeqNumber + 1) % m_cMAX_SEQ_NUMBER);
                return m_currentOutgoingSeqNumber;
            }
            return result;
        }

        public void RollBackOutgoingSeqNumber()
        {
            if( System.Threading.Monitor.TryEnter(mOutSyncObject, mLockTimeout))
            {
                try
                {
                    // The C# remainder keeps the sign, so rolling back from 0 gives -1, not 19999.
                    m_currentOutgoingSeqNumber = (Int16)((m_currentOutgoingSeqNumber - 1) % m_cMAX_SEQ_NUMBER);
                }
                finally
                {
                    System.Threading.Monitor.Exit( mOutSyncObject );
                }
            }
            else
            {
                // Timed out
                Logger.Log(Level.WARN, "MsgSequencer::RollBackOutgoingSeqNumber() failed to acquire lock in a timely manner");

                // Do this anyway in a failsafe mode
                m_currentOutgoingSeqNumber = (Int16)((m_currentOutgoingSeqNumber - 1) % m_cMAX_SEQ_NUMBER);
            }
        }

        public void SetNextIncomingSeqNumber(Int16 seqNumber)
        {
            if( System.Threading.Monitor.TryEnter( mInSyncObject, mLockTimeout ) )
            {
                try
                {
                    // Previous and current move together so the check compares neighbours.
                    m_previousIncomingSeqNumber = m_currentIncomingSeqNumber;
                    m_currentIncomingSeqNumber = seqNumber;
                }
                finally
                {
                    System.Threading.Monitor.Exit( mInSyncObject );
                }
            }
            else
            {
                // Timed out
                Logger.Log( Level.WARN, "MsgSequencer::SetNextIncomingSeqNumber() failed to acquire lock in a timely manner" );

                // Do this anyway in a failsafe mode
                m_previousIncomingSeqNumber = m_currentIncomingSeqNumber;
                m_currentIncomingSeqNumber = seqNumber;
            }
        }

        /// <summary>
        /// Records the number first, then checks it; the number is kept even when the check fails.
        /// </summary>
        public bool VerifyIncomingSequence(Int16 seqNumber)
        {
            SetNextIncomingSeqNumber(seqNumber);
            return IsValidIncomingSequence;
        }

        public bool IsValidIncomingSequence
        {
            get
            {
                if( System.Threading.Monitor.TryEnter( mInSyncObject, mLockTimeout ) )
                {
                    try
                    {
                        // A negative number counts as unset here. A step to 0 is taken as the wrap from
                        // 19999 or a new connection's first number; a step from 0 is checked.
                        if( m_previousIncomingSeqNumber >= 0 && m_currentIncomingSeqNumber > 0 )
                        {
                            // For example previous 41 and current 42 pass; 41 then 43 fails.
                            return (m_currentIncomingSeqNumber == (m_previousIncomingSeqNumber + 1 ) % m_cMAX_SEQ_NUMBER);
                        }
                        else
                        {
                            //Looks like our first message, always go forward
                            //we shouldn't be able to fail here unless something is terribly wrong
                            // during connection handshake
                            return true;
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit( mInSyncObject );
                    }
                }
                else
                {
                    //Timed out, log it and return what probably should be expected
                    Logger.Log( Level.ERROR, "MsgSequencer::IsValidIncomingSequence failed to acquire lock in a timely manner" );
                    // On time-out the sequence is taken as valid, so a gap goes unreported.
                    return true;
                }
            }
        }
    }
}
