using jaltaRen.Framework.Common.PropertyServices;
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// Holds statistical information regarding an cateogry 1 correlated to a group of agents.
    /// </summary>
    public class AgentGroupState : NotifyPropertyChangedBase
    {
        #region Members

        /// <summary>
        /// Counts and durations for one agent group. The "Today" fields hold whatever totals the
        /// writer supplies; this class does no summing or daily reset of its own.
        /// </summary>
        private int mAgentsAcdConversationsToday;
        private int mAgentsNonAcdConversationsToday;
        private int mAgentsOutboundConversationsToday;
        private int mAgentsDoNotDisturbCountToday;
        private int mAgentsHoldAcdConversationsToday;
        private int mAgentsHoldNonAcdConversationsToday;
        private int mAgentsHoldOutboundConversationsToday;
        private int mAgentsMakeBusyToday;
        private TimeSpan mAgentsAcdDurationToday;
        private TimeSpan mAgentsDoNotDisturbDurationToday;
        private TimeSpan mAgentsHoldAcdDurationToday;
        private TimeSpan mAgentsHoldNonAcdDurationToday;
        private TimeSpan mAgentsHoldOutboundDurationToday;
        private TimeSpan mAgentsMakeBusyDurationToday;
        private TimeSpan mAgentsNonAcdDurationToday;
        private TimeSpan mAgentsOutboundDurationToday;
        /// <summary>
        /// Identity of the group. Equals and GetHashCode use only this field.
        /// </summary>
        private Guid mAgentGroupId;
        private string mAgentGroupName;
        /// <summary>
        /// Held as a string even though it is described as a flag, so callers compare text rather
        /// than a bool.
        /// </summary>
        private string mAgentGroupReporting;
        private TimeSpan mAgentsOccupiedDurationToday;
        private int mAgentsShortAcdConversationsToday;
        private TimeSpan mAgentsWorkTimerDurationToday;
        private TimeSpan mAgentsLoggedInDurationToday;
        /// <summary>
        /// Stored as a duration that has already been worked out. It is not derived here from the
        /// counts and durations above.
        /// </summary>
        private TimeSpan mAgentsAverageAnsweredDurationToday;

        #endregion

        #region Public Properties

        /// <summary>
        /// Equals and GetHashCode read this value, so changing it while the object is held in a
        /// hashed set or dictionary leaves it in the wrong bucket.
        /// </summary>
        public Guid AgentGroupId
        {
            get => this.mAgentGroupId;
            set => this.SetPropertyValue(ref this.mAgentGroupId, value, nameof(AgentGroupId));
        }

        /// <summary>
        /// Name of the agent group that cooresponds with this object
        /// </summary>
        public string AgentGroupName 
        {
            get => this.mAgentGroupName;
            set => this.SetPropertyValue(ref mAgentGroupName, value, nameof(AgentGroupName));
        }

        /// <summary>
        /// Flag stating whether this agent group will be reported on within the Web Analytics portal
        /// </summary>
        public string AgentGroupReporting
        {
            get => this.mAgentGroupReporting;
            // Uses nameof(this.AgentGroupReporting), which yields the same "AgentGroupReporting"
            // as the plain form used elsewhere.
            set => this.SetPropertyValue(ref this.mAgentGroupReporting, value, nameof(this.AgentGroupReporting));
        }

        /// <summary>
        /// Overall accumulative occupied time for agents within this category 1
        /// </summary>
        public TimeSpan AgentsOccupiedDurationToday
        {
            get => this.mAgentsOccupiedDurationToday;
            // Occupied time has no matching count field. It is set independently of the per-type
            // durations below.
            set => this.SetPropertyValue(ref this.mAgentsOccupiedDurationToday, value, nameof(AgentsOccupiedDurationToday));
        }

        /// <summary>
        /// Overall total acd conversation count today for agents within this category 1
        /// </summary>
        public int AgentsAcdConversationsToday
        {
            get => this.mAgentsAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mAgentsAcdConversationsToday, value, nameof(AgentsAcdConversationsToday));
        }
        
        /// <summary>
        /// Overall total do not disturb count today for agents within this category 1
        /// </summary>
        public int AgentsDoNotDisturbCountToday
        {
            get => this.mAgentsDoNotDisturbCountToday;
            set => this.SetPropertyValue(ref this.mAgentsDoNotDisturbCountToday, value, nameof(AgentsDoNotDisturbCountToday));
        }
        
        /// <summary>
        /// Overall total acd hold conversation count today for agents within this category 1
        /// </summary>
        public int AgentsHoldAcdConversationsToday
        {
            get => this.mAgentsHoldAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mAgentsHoldAcdConversationsToday, value, nameof(AgentsHoldAcdConversationsToday));
        }
        
        /// <summary>
        /// Overall total non acd hold count today for agents within this category 1
        /// </summary>
        public int AgentsHoldNonAcdConversationsToday
        {
            get => this.mAgentsHoldNonAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mAgentsHoldNonAcdConversationsToday, value, nameof(AgentsHoldNonAcdConversationsToday));
        }
        
        /// <summary>
        /// Overall total holc outbound dial count today for agents within this category 1
        /// </summary>
        public int AgentsHoldOutboundConversationsToday
        {
            get => this.mAgentsHoldOutboundConversationsToday;
            set => this.SetPropertyValue(ref this.mAgentsHoldOutboundConversationsToday, value, nameof(AgentsHoldOutboundConversationsToday));
        }
        
        /// <summary>
        /// Overall total make busy conversation count today for agents within this category 1
        /// </summary>
        public int AgentsMakeBusyToday
        {
            get => this.mAgentsMakeBusyToday;
            set => this.SetPropertyValue(ref this.mAgentsMakeBusyToday, value, nameof(AgentsMakeBusyToday));
        }
        
        /// <summary>
        /// Overall total non acd conversation count today for agents within this category 1
        /// </summary>
        public int AgentsNonAcdConversationsToday
        {
            get => this.mAgentsNonAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mAgentsNonAcdConversationsToday, value, nameof(AgentsNonAcdConversationsToday));
        }
        
        /// <summary>
        /// Overall total outbound dial count today for agents within this category 1
        /// </summary>
        public int AgentsOutboundConversationsToday
        {
            get => this.mAgentsOutboundConversationsToday;
            set => this.SetPropertyValue(ref this.mAgentsOutboundConversationsToday, value, nameof(AgentsOutboundConversationsToday));
        }
        
        /// <summary>
        /// Overall total acd conversation duration today for agents within this category 1
        /// </summary>
        public TimeSpan AgentsAcdDurationToday
        {
            get => this.mAgentsAcdDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsAcdDurationToday, value, nameof(AgentsAcdDurationToday));
        }
        
        /// <summary>
        /// Overall total do not disturb duration for agents within this category 1
        /// </summary>
        public TimeSpan AgentsDoNotDisturbDurationToday
        {
            get => this.mAgentsDoNotDisturbDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsDoNotDisturbDurationToday, value, nameof(AgentsDoNotDisturbDurationToday));
        }
        
        /// <summary>
        /// Overall total acd hold conversation duration today for agents within this category 1
        /// </summary>
        public TimeSpan AgentsHoldAcdDurationToday
        {
            get => this.mAgentsHoldAcdDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsHoldAcdDurationToday, value, nameof(AgentsHoldAcdDurationToday));
        }
        
        /// <summary>
        /// Overall total non acd hold conversation duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsHoldNonAcdDurationToday
        {
            get => this.mAgentsHoldNonAcdDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsHoldNonAcdDurationToday, value, nameof(AgentsHoldNonAcdDurationToday));
        }
        
        /// <summary>
        /// Overall total outbound hold conversation duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsHoldOutboundDurationToday
        {
            get => this.mAgentsHoldOutboundDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsHoldOutboundDurationToday, value, nameof(AgentsHoldOutboundDurationToday));
        }
        
        /// <summary>
        /// Overall total make busy duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsMakeBusyDurationToday
        {
            get => this.mAgentsMakeBusyDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsMakeBusyDurationToday, value, nameof(AgentsMakeBusyDurationToday));
        }
        
        /// <summary>
        /// Overall total non acd conversation duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsNonAcdDurationToday
        {
            get => this.mAgentsNonAcdDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsNonAcdDurationToday, value, nameof(AgentsNonAcdDurationToday));
        }
        
        /// <summary>
        /// Overall total outbound conversation duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsOutboundDurationToday
        {
            get => this.mAgentsOutboundDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsOutboundDurationToday, value, nameof(AgentsOutboundDurationToday));
        }

        
        /// <summary>
        /// Overall total work timer duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsWorkTimerDurationToday
        {
            get => this.mAgentsWorkTimerDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsWorkTimerDurationToday, value, nameof(AgentsWorkTimerDurationToday));
        }
        
        /// <summary>
        /// Overall total short acd conversation count today for all agents within this category 1
        /// </summary>
        public int AgentsShortAcdConversationsToday
        {
            get => this.mAgentsShortAcdConversationsToday;
            // Short ACD conversations have no duration field here. Only the count is kept.
            set => this.SetPropertyValue(ref this.mAgentsShortAcdConversationsToday, value, nameof(AgentsShortAcdConversationsToday));
        }
        
        /// <summary>
        /// Overall total logged in duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsLoggedInDurationToday
        {
            get => this.mAgentsLoggedInDurationToday;
            set => this.SetPropertyValue(ref this.mAgentsLoggedInDurationToday, value, nameof(AgentsLoggedInDurationToday));
        }

        /// <summary>
        /// Overall total average answer duration today for all agents within this category 1
        /// </summary>
        public TimeSpan AgentsAverageAnsweredDurationToday
        {
            get => this.mAgentsAverageAnsweredDurationToday;
            // An average, not an accumulation. Summing this value across groups does not give an
            // overall average.
            set => this.SetPropertyValue(ref this.mAgentsAverageAnsweredDurationToday, value, nameof(AgentsAverageAnsweredDurationToday));
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Determines if objets are equal
        /// </summary>
        /// <param name="obj">The object to check to see if they are equal</param>
        /// <returns>Boolean based on agent group Id attribute</returns>
        public override bool Equals(object obj)
        {
            // Two group states are equal when their AgentGroupId values match, whatever their
            // counts. Null and other types are never equal.
            if (obj is AgentGroupState)
                return ((AgentGroupState)obj).AgentGroupId == AgentGroupId;
            else
                return false;
        }

        /// <summary>
        /// Generates a unique hashcode for the object instances using the AgentGroupId
        /// </summary>
        /// <returns>An integer based on the AgentGroupId of this instance</returns>
        public override int GetHashCode() => this.mAgentGroupId.GetHashCode();
        #endregion

    }
}
