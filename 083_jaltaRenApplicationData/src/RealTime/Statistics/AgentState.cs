using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Lookup;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// This provides a transitory holder for the snapshot real time agent information that does not get passed between client and server.
    /// </summary>
    public class AgentState : NotifyPropertyChangedBase, IDisposable
    {
        #region Members

        /// <summary>
        /// Backing fields for one agent's live snapshot and today's totals. The two collections
        /// below also need event wiring whenever they are replaced.
        /// </summary>
        private Guid mAgentId;
        private string mAgentFirstName;
        private string mAgentReporting;
        /// <summary>
        /// Has no access modifier, so it is private by default like the fields around it. It is
        /// exposed through AvailableState near the end of the class.
        /// </summary>
        AgentAvailableState mAgentAvailableState;
        private string mExtensionDialable;
        private CurrentState mCurrentState;
        private System.DateTime mEnteredStateOn;
        private Guid mMakeBusyId;
        private Guid mDoNotDisturbId;
        private TimeSpan mOccupiedDurationToday;
        private int mAcdConversationsToday;
        private int mDoNotDisturbCountToday;
        private int mHoldAcdConversationsToday;
        private int mHoldNonAcdConversationsToday;
        private int mHoldOutboundConversationsToday;
        private int mMakeBusyToday;
        private int mNonAcdConversationsToday;
        private int mOutboundConversationsToday;
        private TimeSpan mAcdDurationToday;
        private TimeSpan mDoNotDisturbDurationToday;
        private TimeSpan mHoldAcdDurationToday;
        private TimeSpan mHoldNonAcdDurationToday;
        private TimeSpan mHoldOutboundDurationToday;
        private TimeSpan mMakeBusyDurationToday;
        private TimeSpan mNonAcdDurationToday;
        private TimeSpan mOutboundDurationToday;
        private TimeSpan mWorkTimerDurationToday;
        private int mShortAcdConversationsToday;
        private TimeSpan mAverageAnsweredDurationToday;
        private TimeSpan mLoggedInDurationToday;
        private DateTime mLastLoginTime;
        private DateTime mLastLogoffTime;
        private int mConversationsPerHour;
        private int mUnavailablePercentToday;
        private TimeSpan mLoggedInNotPresentDurationToday;
        private int mExternalInboundConversationsToday;
        private int mExternalOutboundConversationsToday;
        private TimeSpan mExternalAnswerDurationToday;
        private bool mIsFailedOver;
        private string mUnavailableNotes;
        private Guid mAgentMediaServerId;
        private NodeTypes mAgentMediaServerType;
        private bool mExtensionOutOfService;
        private bool mClassificationCodeEntered;
        private string mAgentLastName;
        /// <summary>
        /// Both collections may be null. The register and unregister helpers check for null before
        /// wiring events.
        /// </summary>
        private ObservableCollection<Guid> mPresentInGroups;
        private int mMaxAllowedConversations;
        private int mWorkTimerCount;
        private bool mAvailableToRouteTo;
        private Guid mQueueId;
        private ObservableCollection<string> mConversationIds;
        private string mCoacherDN;
        /// <summary>
        /// Explicitly starts false, the same as the default for a bool.
        /// </summary>
        private bool mIsSilentMonitored = false;

        #endregion
        #region Public Properties
        #region Agent Snapshot Real Time Info

        /// <summary>
        /// The current agent's system ID
        /// </summary>
        public Guid AgentId
        {
            get => this.mAgentId;
            // Equals and GetHashCode use this value, so it should not change while the object is
            // in a hashed collection.
            set => this.SetPropertyValue(ref this.mAgentId, value, nameof(AgentId));
        }

        /// <summary>
        /// No "Today" suffix, unlike WorkTimerDurationToday. How it resets is up to whoever writes
        /// it.
        /// </summary>
        public int WorkTimerCount
        {
            get => this.mWorkTimerCount;
            set => this.SetPropertyValue(ref this.mWorkTimerCount, value, nameof(WorkTimerCount));
        }

        /// <summary>
        /// The current agent's first name
        /// </summary>
        public string AgentFirstName 
        {
            get => this.mAgentFirstName;
            set => this.SetPropertyValue(ref this.mAgentFirstName, value, nameof(AgentFirstName));
        }

        /// <summary>
        /// THe current agent's last name
        /// </summary>
        public string AgentLastName
        {
            get => this.mAgentLastName;
            set => this.SetPropertyValue(ref this.mAgentLastName, value, nameof(AgentLastName));
        }

        /// <summary>
        /// THe current agent's reporting status.
        /// </summary>
        public string AgentReporting
        {
            get => this.mAgentReporting;
            set => this.SetPropertyValue(ref this.mAgentReporting, value, nameof(AgentReporting));
        }
        /// <summary>
        /// Gets or Sets the agent's Media Server
        /// </summary>
        public Guid AgentMediaServerId
        {
            get => this.mAgentMediaServerId;
            set => this.SetPropertyValue(ref this.mAgentMediaServerId, value, nameof(AgentMediaServerId));
        }
        /// <summary>
        /// Gets or sets the agent's Media Server Type
        /// </summary>
        public NodeTypes AgentMediaServerType
        {
            get => this.mAgentMediaServerType;
            set => this.SetPropertyValue(ref this.mAgentMediaServerType, value, nameof(AgentMediaServerType));
        }

        /// <summary>
        /// Extension number that the agent has logged in as that is dialable
        /// </summary>
        public string ExtensionDialable
        {
            get => this.mExtensionDialable;
            set => this.SetPropertyValue(ref this.mExtensionDialable, value, nameof(ExtensionDialable));
        }

        /// <summary>
        /// The current state of the agent
        /// </summary>
        public CurrentState CurrentState 
        {
            get => this.mCurrentState;
            // EnteredStateOn is a separate property, so a writer updating the state must set both
            // for the time in state to be right.
            set =>  this.SetPropertyValue(ref this.mCurrentState, value, nameof(CurrentState));
        }

        /// <summary>
        /// The current time that the agent entered the current state
        /// </summary>
        public DateTime EnteredStateOn
        {
            get => this.mEnteredStateOn;
            set => this.SetPropertyValue(ref this.mEnteredStateOn, value, nameof(EnteredStateOn));
        }

        /// <summary>
        /// The Make Busy reason ID that is currently applied to the agent
        /// </summary>
        public Guid MakeBusyId
        {
            get => this.mMakeBusyId;
            set => this.SetPropertyValue(ref this.mMakeBusyId, value, nameof(MakeBusyId));
        }

        /// <summary>
        /// The Do Not Disturb reason ID that is currently applied to the agent
        /// </summary>
        public Guid DoNotDisturbId
        {
            get => this.mDoNotDisturbId;
            set => this.SetPropertyValue(ref this.mDoNotDisturbId, value, nameof(DoNotDisturbId));
        }

        /// <summary>
        /// If the agent is in an Unavailable state, any notes entered by the agent can be provided here.
        /// </summary>
        public string UnavailableNotes
        {
            get => this.mUnavailableNotes;
            set => this.SetPropertyValue(ref this.mUnavailableNotes, value, nameof(UnavailableNotes));
        }

        /// <summary>
        /// Determines if the agent has been forced logged out by the system
        /// </summary>
        public bool IsFailedOver 
        {
            get => this.mIsFailedOver;
            set => this.SetPropertyValue(ref this.mIsFailedOver, value, nameof(IsFailedOver));
        }

        /// <summary>
        /// Determines if the agent's extension has been ruled out of service for any reason (link down, internal system failure, etc)
        /// </summary>
        public bool ExtensionOutOfService
        {
            get => this.mExtensionOutOfService;
            set => this.SetPropertyValue(ref this.mExtensionOutOfService, value, nameof(ExtensionOutOfService));   
        }

        /// <summary>
        /// Determines if the agent has entered a classification code upon the completion of their current work
        /// </summary>
        public bool ClassificationCodeEntered
        {
            get => this.mClassificationCodeEntered;
            set => this.SetPropertyValue(ref this.mClassificationCodeEntered, value, nameof(ClassificationCodeEntered));
        }

        /// <summary>
        /// Actual average conversation count per hour during the work day
        /// </summary>
        public int ConversationsPerHour
        {
            // Stored as a whole number, so any fraction of an average is lost before it gets here.
            get => this.mConversationsPerHour;
            set => this.SetPropertyValue(ref this.mConversationsPerHour, value, nameof(ConversationsPerHour));
        }
        
        /// <summary>
        /// Percentage of time in the unavailable state
        /// </summary>
        public int UnavailablePercentToday
        {
            // A whole-number percentage. Nothing in this class limits it to the range 0 to 100.
            get => this.mUnavailablePercentToday;
            set => this.SetPropertyValue(ref this.mUnavailablePercentToday, value, nameof(UnavailablePercentToday));
        }

        public int ExternalInboundConversationsToday
        {
            get => this.mExternalInboundConversationsToday;
            set => this.SetPropertyValue(ref this.mExternalInboundConversationsToday, value, nameof(ExternalInboundConversationsToday));

        }

        public int ExternalOutboundConversationsToday
        {
            get => this.mExternalOutboundConversationsToday;
            set => this.SetPropertyValue(ref this.mExternalOutboundConversationsToday, value, nameof(ExternalOutboundConversationsToday));
        }

        public TimeSpan ExternalAnswerDurationToday
        {
            get => this.mExternalAnswerDurationToday;
            set => this.SetPropertyValue(ref this.mExternalAnswerDurationToday, value, nameof(ExternalAnswerDurationToday));
        }

        /// <summary>
        /// Last login time
        /// </summary>
        public DateTime LastLoginTime
        {
            get => this.mLastLoginTime;
            set => this.SetPropertyValue(ref this.mLastLoginTime, value, nameof(LastLoginTime));
        }

        /// <summary>
        /// Last logoff time
        /// </summary>
        public DateTime LastLogoffTime
        {
            get => this.mLastLogoffTime;
            set => this.SetPropertyValue(ref this.mLastLogoffTime, value, nameof(LastLogoffTime));
        }

        /// <summary>
        /// Accumulated Logged In, Not Present time today
        /// </summary>
        public TimeSpan LoggedInNotPresentDurationToday
        {
            get => this.mLoggedInNotPresentDurationToday;
            set => this.SetPropertyValue(ref this.mLoggedInNotPresentDurationToday, value, nameof(LoggedInNotPresentDurationToday));
        }

        #endregion
        #region Agent Accumulative Today Information
        /// <summary>
        /// Accumulated occupied time today
        /// </summary>
        public TimeSpan OccupiedDurationToday
        {
            get => this.mOccupiedDurationToday; 
            set => this.SetPropertyValue(ref this.mOccupiedDurationToday, value, nameof(this.OccupiedDurationToday));
        }

        /// <summary>
        /// Accumulated ACD conversation count today
        /// </summary>
        public int AcdConversationsToday
        {
            get => this.mAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mAcdConversationsToday, value, nameof(this.AcdConversationsToday));
        }

        /// <summary>
        /// Accumulated do not disturb count today
        /// </summary>
        public int DoNotDisturbCountToday
        {
            get => this.mDoNotDisturbCountToday;
            set => this.SetPropertyValue(ref this.mDoNotDisturbCountToday, value, nameof(this.DoNotDisturbCountToday));
        }

        /// <summary>
        /// Accumulated ACD on hold count today
        /// </summary>
        public int HoldAcdConversationsToday
        {
            get => this.mHoldAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mHoldAcdConversationsToday, value, nameof(this.HoldAcdConversationsToday));
        }

        /// <summary>
        /// Accumulated non ACD on hold count today
        /// </summary>
        public int HoldNonAcdConversationsToday
        {
            get => this.mHoldNonAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mHoldNonAcdConversationsToday, value, nameof(this.HoldNonAcdConversationsToday));
        }

        /// <summary>
        /// Accumulated outbound on hold count today
        /// </summary>
        public int HoldOutboundConversationsToday
        {
            get => this.mHoldOutboundConversationsToday;
            set => this.SetPropertyValue(ref this.mHoldOutboundConversationsToday, value, nameof(this.HoldOutboundConversationsToday));
        }

        /// <summary>
        /// Accumulated make busy count today
        /// </summary>
        public int MakeBusyToday
        {
            get => this.mMakeBusyToday;
            set => this.SetPropertyValue(ref this.mMakeBusyToday, value, nameof(this.MakeBusyToday));
        }

        /// <summary>
        /// Accumulated non ACD conversation count today
        /// </summary>
        public int NonAcdConversationsToday
        {
            get => this.mNonAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mNonAcdConversationsToday, value, nameof(this.NonAcdConversationsToday));
        }

        /// <summary>
        /// Accumulated outbound dial count today
        /// </summary>
        public int OutboundConversationsToday
        {
            get => this.mOutboundConversationsToday;
            set => this.SetPropertyValue(ref this.mOutboundConversationsToday, value, nameof(this.OutboundConversationsToday));
        }

        /// <summary>
        /// Accumulated ACD conversation durations today
        /// </summary>
        public TimeSpan AcdDurationToday
        {
            get => this.mAcdDurationToday;
            set => this.SetPropertyValue(ref this.mAcdDurationToday, value, nameof(this.AcdDurationToday));
        }

        /// <summary>
        /// Accumulated do not disturb durations today
        /// </summary>
        public TimeSpan DoNotDisturbDurationToday
        {
            get => this.mDoNotDisturbDurationToday;
            set => this.SetPropertyValue(ref this.mDoNotDisturbDurationToday, value, nameof(this.DoNotDisturbDurationToday));
        }

        /// <summary>
        /// Accumulated ACD conversation hold times today
        /// </summary>
        public TimeSpan HoldAcdDurationToday
        {
            get => this.mHoldAcdDurationToday; 
            set => this.SetPropertyValue(ref this.mHoldAcdDurationToday, value, nameof(this.HoldAcdDurationToday));
        }

        /// <summary>
        /// Accumulated Non ACD conversation hold times today
        /// </summary>
        public TimeSpan HoldNonAcdDurationToday
        {
            get => this.mHoldNonAcdDurationToday;
            set => this.SetPropertyValue(ref this.mHoldNonAcdDurationToday, value, nameof(this.HoldNonAcdDurationToday));
        }

        /// <summary>
        /// Accumulated outbound conversation hold times today
        /// </summary>
        public TimeSpan HoldOutboundDurationToday
        {
            get => this.mHoldOutboundDurationToday;
            set => this.SetPropertyValue(ref this.mHoldOutboundDurationToday, value, nameof(this.HoldOutboundDurationToday));
        }

        /// <summary>
        /// Accumulated make busy times today
        /// </summary>
        public TimeSpan MakeBusyDurationToday
        {
            get => this.mMakeBusyDurationToday;
            set => this.SetPropertyValue(ref this.mMakeBusyDurationToday, value, nameof(this.MakeBusyDurationToday));
        }

        /// <summary>
        /// Accumulated non ACD conversation durations today
        /// </summary>
        public TimeSpan NonAcdDurationToday
        {
            get => this.mNonAcdDurationToday;
            set => this.SetPropertyValue(ref this.mNonAcdDurationToday, value, nameof(this.NonAcdDurationToday));
        }
        /// <summary>
        /// Accumulated outbound conversation durations today
        /// </summary>
        public TimeSpan OutboundDurationToday
        {
            get => this.mOutboundDurationToday;
            set => this.SetPropertyValue(ref this.mOutboundDurationToday, value, nameof(this.OutboundDurationToday));
        }

        /// <summary>
        /// Accumulated work timer durations today
        /// </summary>
        public TimeSpan WorkTimerDurationToday
        {
            get => this.mWorkTimerDurationToday;
            set => this.SetPropertyValue(ref this.mWorkTimerDurationToday, value, nameof(this.WorkTimerDurationToday));
        }

        /// <summary>
        /// Accumulated short ACD conversation count today
        /// </summary>
        public int ShortAcdConversationsToday
        {
            get => this.mShortAcdConversationsToday;
            set => this.SetPropertyValue(ref this.mShortAcdConversationsToday, value, nameof(this.ShortAcdConversationsToday));
        }

        /// <summary>
        /// Accumulated logged in durations today
        /// </summary>
        public TimeSpan LoggedInDurationToday
        {
            get => this.mLoggedInDurationToday;
            set => this.SetPropertyValue(ref this.mLoggedInDurationToday, value, nameof(this.LoggedInDurationToday));
        }

        /// <summary>
        /// Accumulated average duration of answered conversations today
        /// </summary>
        public TimeSpan AverageAnsweredDurationToday
        {
            get => this.mAverageAnsweredDurationToday;
            // An average, not an accumulation, even though it sits among the running totals.
            set => this.SetPropertyValue(ref this.mAverageAnsweredDurationToday, value, nameof(this.AverageAnsweredDurationToday));
        }

        #endregion
        #region Monitoring
        /// <summary>
        /// Stored as a plain string with no format checks here.
        /// </summary>
        public string CoacherDN
        {
            get => this.mCoacherDN;
            set => this.SetPropertyValue(ref this.mCoacherDN, value, nameof(this.CoacherDN));
        }

        public bool IsSilentMonitored
        {
            get => this.mIsSilentMonitored;
            set => this.SetPropertyValue(ref this.mIsSilentMonitored, value, nameof(this.IsSilentMonitored));
        }
        #endregion
        /// <summary>
        /// All of the conversation Id's (call ids) that the agent is currently present on
        /// </summary>
        public ObservableCollection<string> ConversationIds
        {
            get => mConversationIds;
            set
            {
                // Detaches from the old collection first. Otherwise its later changes would still
                // raise ConversationIds notifications on this object, and setting the same
                // instance twice would attach the handler twice.
                UnregisterFromConversationIdChanges();

                // The old reference must still be in the field when the unregister call runs,
                // which is why unregistering comes before this assignment.
                this.SetPropertyValue(ref this.mConversationIds, value, nameof(ConversationIds));

                // Attaches to the new collection after it is stored, so changes made inside it
                // raise ConversationIds. A null value leaves no handler attached.
                RegisterForConversationIdChanges();
            }
        }
        /// <summary>
        /// Retrieves the maximum amount of concurrent conversations that the current agent is allowed to handle.
        /// </summary>
        public int MaxAllowedConversations
        {
            get => this.mMaxAllowedConversations;
            set => this.SetPropertyValue(ref this.mMaxAllowedConversations, value, nameof(this.MaxAllowedConversations));
        }
        /// <summary>
        /// Determines if the agent is actively available to route to based on their status.
        /// </summary>
        public bool AvailableToRouteTo
        {
            get => this.mAvailableToRouteTo;
            set => this.SetPropertyValue(ref this.mAvailableToRouteTo, value, nameof(AvailableToRouteTo));   
        }
        /// <summary>
        /// All groups that the agent is currently present with.
        /// </summary>
        public ObservableCollection<Guid> PresentInGroups
        {
            get => this.mPresentInGroups;
            set
            {
                // Unregister from the observable 
                UnregisterFromPresenceChanges();

                // Set the new object to the property
                this.SetPropertyValue(ref this.mPresentInGroups, value, nameof(PresentInGroups));

                // Reregister with the new collection
                RegisterForPresenceChanges();
            }
        }
        /// <summary>
        /// Gets the id of the queue that the agent is actively presence on
        /// </summary>
        public Guid QueueId
        {
            get => this.mQueueId;
            set => this.SetPropertyValue(ref this.mQueueId, value, nameof(QueueId));
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Determines if the two objects are equal or not.
        /// </summary>
        /// <param name="other">The other agent state read form another datasource</param>
        public override bool Equals(object other)
        {
            // Agents are equal when their AgentId values match. Null and other types are never
            // equal.
            if (other is AgentState)
                return ((AgentState)other).AgentId == mAgentId;
            else
                return false;
        }
        /// <summary>
        /// Calculates the agent state's unique hash code
        /// </summary>
        /// <returns>The agent's unique hash code which is based on its Id.</returns>
        public override int GetHashCode()
        {
            return this.AgentId.GetHashCode();
        }

        #endregion
        #region Management
        /// <summary>
        /// Detaches both collection handlers, so collections that outlive this object stop calling
        /// back into it. The collections themselves are left alone.
        /// </summary>
        public void Dispose()
        {
            UnregisterFromPresenceChanges();
            UnregisterFromConversationIdChanges();
        }
        #endregion
        #region Private

        private void OnPresentInGroupsChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // A Move only reorders items without changing membership, so it raises no
            // notification. Add, Remove, Replace and Reset all report that the property changed.
            if (args.Action != NotifyCollectionChangedAction.Move)
            {
                this.RaisePropertyChanged(nameof(PresentInGroups));
            }
        }

        private void UnregisterFromPresenceChanges()
        {
            // Remove the present groups observer.
            if (mPresentInGroups != null)
            {
                // Removing a handler that was never attached has no effect, so calling this twice,
                // as Dispose after a setter might, does no harm.
                this.mPresentInGroups.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnPresentInGroupsChanged);
            }
        }

        private void RegisterForPresenceChanges()
        {
            // Add the present group observer
            if (mPresentInGroups != null)
            {
                // Each call adds one more handler. Only the setter's unregister-then-register
                // order keeps it to one per collection.
                this.mPresentInGroups.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPresentInGroupsChanged);
            }
        }

        private void OnConversationIdsChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Same rule as for group presence: reordering conversation ids raises no notification.
            if (args.Action != NotifyCollectionChangedAction.Move)
            {
                this.RaisePropertyChanged(nameof(ConversationIds));
            }
        }

        private void UnregisterFromConversationIdChanges()
        {
            // Remove the conversation ids observer.
            if (mConversationIds != null)
            {
                this.mConversationIds.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnConversationIdsChanged);
            }
        }

        private void RegisterForConversationIdChanges()
        {
            // Add the conversation ids observer
            if (mConversationIds != null)
            {
                this.mConversationIds.CollectionChanged += new NotifyCollectionChangedEventHandler(OnConversationIdsChanged);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Uses the fully qualified BAL.DataAnalysis type, which is the same AgentAvailableState
        /// type as the backing field.
        /// </summary>
        public BAL.DataAnalysis.AgentAvailableState AvailableState
        {           
            get
            {
                return mAgentAvailableState;
            }
            set
            {
                this.SetPropertyValue(ref mAgentAvailableState, value, nameof(this.AvailableState));
            }
        }
        #endregion
    }
}
