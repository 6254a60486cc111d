namespace Elderix.Routing.Acd.DeviceMgr
{
    using System;

    using global::Elderix.Routing.Common;

    /// <summary>
    /// Preferred Agent Group Device
    /// </summary>
    public class ELRARIOPreferredAgentGroupDevice : ELRARIOAgentGrpDevice
    {
        #region variables

        private IPFDeviceMgr mDeviceMgr;

        #endregion variables

        #region constructors

        /// <summary>Initializes a new instance of the <see cref="ELRARIOPreferredAgentGroupDevice" /> class.</summary>
        /// <param name="node">The ELRARIO Node.</param>
        /// <param name="mediaID">The Media ID.</param>
        /// <param name="PKey">The PKey.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceMgr">The device manager.</param>
        public ELRARIOPreferredAgentGroupDevice(ELRARIONode node, Guid mediaID, Guid PKey, string reporting, string name, IPFDeviceMgr deviceMgr) : base(node, mediaID, PKey, reporting, name)
        {
            mDeviceMgr = deviceMgr;
        }

        #endregion constructors

        /// <summary> Gets a value indicating whether any logged in agent is present in the group. </summary>
        /// <value> <c>true</c> if are agents present in group; otherwise, <c>false</c>.</value>
        public override bool AreAgentsPresentInGroup
        {
            get
            {
                // Presence is not enough here. At least one present agent must also be logged in,
                // and the owning agent is always present.
                lock (mSync)
                {
                    bool bResult = false;
                    foreach (ELRARIOAgentDevice agent in mPresentAgents)
                    {
                        if (agent.IsLoggedIn)
                        {
                            bResult = true;
                            break;
                        }
                    }
                    return bResult;
                }
            }
        }

        /// <summary> Query if an agent is available for routing.
        /// NB: This function assumes that all agents at the highest skill level 
        /// will be idle before dropping down to a lower level. </summary>
        /// <remarks> Me - 24/10/2007.</remarks>
        /// <param name="conversation">The conversation.</param>
        /// <returns> ELRARIOAgentDevice that is the longest idle agent in the group;otherwise null.</returns>
        public override ELRARIOAgentDevice GetLongestAvailableAndMostlySkilledAgent(AcdConversation conversation)
        {
            ELRARIOAgentDevice agent = base.GetLongestAvailableAndMostlySkilledAgent(conversation);
            if (agent != null && conversation != null)
            {
                // Both the queue lookup and the current member are used without a null check, so
                // the conversation must carry a known QueueId and a current member.
                ELRARIOQueueDevice queueDevice = mDeviceMgr.GetQueueByPKey(conversation.QueueId);  // queue device
                ELRARIOQueueAgentGrpMember member = conversation.GetCurrentQueueAgentGrpMember();  // get the current queue member
                // The conditional operator binds looser than ||, so when the setting
                // RouteToPreferredAgentEvenIfNotAvailable is on, the agent is returned regardless
                // of availability or queue. Otherwise it needs Available, and also queue presence
                // when the member offers only to agents answering for this queue.
                agent = (agent.Available && (queueDevice.IsAgentPresentInQueue(agent) || !member.OnlyOfferToAgentsAnsweringForThisQueue)) || 
                    AcdRouterSettings.Default.RouteToPreferredAgentEvenIfNotAvailable ? 
                    agent : null;
            }

            return agent;
        }
    }
}
