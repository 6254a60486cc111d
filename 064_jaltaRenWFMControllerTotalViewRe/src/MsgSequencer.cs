/*
 * Keeps two wrapping message sequence counters: outgoing numbers are even and cycle from 2 to
 * 9998, while incoming numbers are odd and cycle from 1 to 9997. Call ResetSeqNums first, since
 * both fields otherwise start at 0 and incoming values would come out even.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class MsgSequencer
    {
        private int m_CurrentIncoming;
        private int m_CurrentOutgoing;                        

        public MsgSequencer()
        {
        }

        public int CurrentIncoming
        {
            get
            {
                return m_CurrentIncoming;
            }
        }

        public int CurrentOutgoing
        {
            get
            {
                return m_CurrentOutgoing;
            }
        }

        public bool IsValidIncomingSequence
        {
            get
            {                
                return true;
            }
        }

        public int PreviousIncoming
        {
            get 
            {                
                return 0;
            }            
        }        
        
        public void ResetSeqNums()
        {
            m_CurrentIncoming = 1;
            m_CurrentOutgoing = 0;
        }

        public int GenerateNextOutgoingSeqNumber()
        {
            // Wraps after the top value, e.g. 9998 + 2 = 10000 > 9998, which gives 2.
            m_CurrentOutgoing += 2;
            if (m_CurrentOutgoing > 9998)
            {
                m_CurrentOutgoing = 2;
            }
            return m_CurrentOutgoing;
        }

        public int GetNextIncomingSeqNumber()
        {
            m_CurrentIncoming += 2;
            // Wraps after the top value, e.g. 9997 + 2 = 9999, which gives 1, so the first call
            // after a reset returns 3.
            if (m_CurrentIncoming > 9997)
            {
                m_CurrentIncoming = 1;
            }

            return m_CurrentIncoming;
        }

        public bool VerifyIncomingSequence(int seqNumber)
        {
            // Checks for an exact match with the last value GetNextIncomingSeqNumber returned, or
            // with 1 after a reset.
            return seqNumber == m_CurrentIncoming; 
        }
    }
}
