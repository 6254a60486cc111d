/*
 * Links one agent group to a queue and holds the settings for that link: the answer-by position,
 * an overflow time and two offer flags. The one-argument constructor marks position and overflow
 * time as unset with -1 and leaves both flags false. The full constructor sets the flags
 * explicitly and defaults the per-queue offer restriction to true. OverflowTimeSkipped starts
 * false in both constructors.
 */
namespace Elderix.Routing.Acd.DeviceMgr
{
    public class ELRARIOQueueAgentGrpMember
    {
        private ELRARIOAgentGrpDevice m_agentGrp;
        private int m_iAnswerByPosition;
        private int m_iOverflowTime;

        public ELRARIOQueueAgentGrpMember(ELRARIOAgentGrpDevice agentGrp)
        {
            m_agentGrp = agentGrp;
            // -1 marks the position and overflow time as not set.
            m_iAnswerByPosition = -1;
	        m_iOverflowTime = -1;
            OverflowTimeSkipped = false;
        }

        public ELRARIOQueueAgentGrpMember(ELRARIOAgentGrpDevice agentGrp, int ansByPos, int overflowTime, bool pushItemToAgent, bool onlyOfferToAgentsAnsweringForThisQueue = true)
        {
            m_agentGrp = agentGrp;
            m_iAnswerByPosition = ansByPos;
            m_iOverflowTime = overflowTime;
            PushItemToAgent = pushItemToAgent;
            // With the default argument, a member built by ELRARIOQueueDevice.SetAssocAgentGrp
            // gets true here and false for PushItemToAgent.
            OnlyOfferToAgentsAnsweringForThisQueue = onlyOfferToAgentsAnsweringForThisQueue;
            OverflowTimeSkipped = false;
        }

        public ELRARIOAgentGrpDevice AgentGrp 
		{ 
			get 
            { 
                return m_agentGrp; 
            } 
		}	
        public int AnswerByPosition
        {
            get
            {
                return m_iAnswerByPosition;
            }
            set
            {
                m_iAnswerByPosition = value;
            }
        }
        public int OverflowTime
        {
            get
            {
                return m_iOverflowTime;
            }
            set
            {
                m_iOverflowTime = value;
            }
        }
        public bool PushItemToAgent { get; set; }
        public bool OnlyOfferToAgentsAnsweringForThisQueue { get; set; }
        public bool OverflowTimeSkipped { get; set; }
    }
}
