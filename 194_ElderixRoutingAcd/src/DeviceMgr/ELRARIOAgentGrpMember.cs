namespace Elderix.Routing.Acd.DeviceMgr
{
    /// <summary>
    /// Link between the agent group and agent devices
    /// </summary>
    public class ELRARIOAgentGrpMember
    {
        #region variables

        /// <summary>
        /// Pairs an agent with its skill level in one group. The same agent may have a different
        /// level in each group.
        /// </summary>
        private ELRARIOAgentDevice m_agent;
        private int m_iSkillLevel;

        #endregion variables

        #region constructors

        /// <summary> Initializes a new instance of the <see cref="ELRARIOAgentGrpMember"/> class. </summary>
        /// <param name="agentGrp"> The agent device.</param>
        /// <param name="skill">    The skill of the agent.</param>
        public ELRARIOAgentGrpMember(ELRARIOAgentDevice agentGrp, int skill)
        {
            m_agent = agentGrp;
            m_iSkillLevel = skill;
        }

        #endregion constructors

        /// <summary>
        /// Gets the agent.
        /// </summary>
        /// <value>The agent.</value>
        public ELRARIOAgentDevice Agent
        {
            get
            {
                return m_agent;
            }
        }

        /// <summary>
        /// Gets or sets the skill level.
        /// </summary>
        /// <value>The skill level.</value>
        public int SkillLevel
        {
            get
            {
                return m_iSkillLevel;
            }
            // Changing this does not move the agent between idle buckets. The next SetIdle puts it
            // in the new bucket, but the copy in the old bucket stays until the agent is next
            // removed from the idle lists.
            set
            {
                m_iSkillLevel = value;
            }
        }
    }
}
