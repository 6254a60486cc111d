using jaltaRen.Framework.Common.PropertyServices;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// Holds concurrency state for our Real Time engine
    /// </summary>
    public class ConcurrentAgentState : NotifyPropertyChangedBase
    {
        #region Members

        /// <summary>
        /// Backing fields for the licence and concurrency figures. Each one is written only through
        /// SetPropertyValue, so views hear about changes.
        /// </summary>
        private int mActiveVoiceAgents;
        private int mMaxVoiceAgents;
        private int mActiveMultimediaAgents;
        private int mMaxMultimediaAgents;
        /// <summary>
        /// The blocked agent lists are held as single strings, not collections. Whatever format
        /// they use is set by the writer of these properties.
        /// </summary>
        private string mBlockedVoiceAgents;
        private string mBlockedMultimediaAgents;
        private int mBlockedEmployeeCount;
        private bool mIsVoiceLicenseAvailable;
        private bool mIsMultimediaLicenseAvailable;
        private bool mInVoiceAlarmState;
        private bool mInMultimediaAlarmState;
        private string mLastAlarmUpdate;

        #endregion

        #region Public Properties

        /// <summary>
        /// The total number of voice enabled agents that are actively logged in - does not include idle state
        /// </summary>
        public int ActiveVoiceAgents
        {
            get => this.mActiveVoiceAgents;
            // Equals and GetHashCode read this value, so changing it while the object sits in a
            // hashed collection moves it to a different bucket.
            set => this.SetPropertyValue(ref this.mActiveVoiceAgents, value, nameof(ActiveVoiceAgents));
        }

        /// <summary>
        /// The total number of voice enabled agents that may be logged in for this enterprise
        /// </summary>
        public int MaximumVoiceAgents 
        {
            get => this.mMaxVoiceAgents;
            set => this.SetPropertyValue(ref this.mMaxVoiceAgents, value, nameof(MaximumVoiceAgents));
        }

        /// <summary>
        /// The total number of multimedia enabled agents that are actively logged in - does not include idle state
        /// </summary>
        public int ActiveMultimediaAgents
        {
            get => this.mActiveMultimediaAgents;
            set => this.SetPropertyValue(ref this.mActiveMultimediaAgents, value, nameof(ActiveMultimediaAgents));
        }

        /// <summary>
        /// The total number of multimedia enabled agents that may be logged in for this enterprise
        /// </summary>
        public int MaximumMultimediaAgents 
        {
            get => this.mMaxMultimediaAgents;
            set => this.SetPropertyValue(ref this.mMaxMultimediaAgents, value, nameof(MaximumMultimediaAgents));
        }

        /// <summary>
        /// The list of currently blocked voice-alarm users
        /// </summary>
        public string BlockedVoiceAgents 
        {
            get => this.mBlockedVoiceAgents;
            set => this.SetPropertyValue(ref this.mBlockedVoiceAgents, value, nameof(BlockedVoiceAgents));
        }

        /// <summary>
        /// The list of currently blocked multimedia-alarm users
        /// </summary>
        public string BlockedMultimediaAgents
        {
            get => this.mBlockedMultimediaAgents;
            set => this.SetPropertyValue(ref this.mBlockedMultimediaAgents, value, nameof(BlockedMultimediaAgents));
        }

        /// <summary>
        /// The count of blocked employees within the current enterprise
        /// </summary>
        public int BlockedEmployeeCount
        {
            get => this.mBlockedEmployeeCount;
            set => this.SetPropertyValue(ref this.mBlockedEmployeeCount, value, nameof(BlockedEmployeeCount));
        }

        /// <summary>
        /// Boolean value determining if the system is in a voice license alarm state for the current enterprise
        /// </summary>
        public bool IsVoiceLicenseAvailable
        {
            // Despite the name, the summary describes an alarm state. InVoiceAlarmState is a
            // separate flag, so read both before assuming they are each other's inverse.
            get => this.mIsVoiceLicenseAvailable;
            set => this.SetPropertyValue(ref this.mIsVoiceLicenseAvailable, value, nameof(IsVoiceLicenseAvailable));
        }

        /// <summary>
        /// Boolean value determining if the system is in a multimedia license alarm state for the current enterprise
        /// </summary>
        public bool IsMultimediaLicenseAvailable
        {
            // Pairs with InMultimediaAlarmState in the same way IsVoiceLicenseAvailable pairs with
            // InVoiceAlarmState. The two flags are set independently here.
            get => this.mIsMultimediaLicenseAvailable;
            set => this.SetPropertyValue(ref this.mIsMultimediaLicenseAvailable, value, nameof(IsMultimediaLicenseAvailable));
        }

        /// <summary>
        /// Set separately from IsVoiceLicenseAvailable. Nothing in this class keeps the two flags
        /// consistent.
        /// </summary>
        public bool InVoiceAlarmState
        {
            get => this.mInVoiceAlarmState;
            set => this.SetPropertyValue(ref this.mInVoiceAlarmState, value, nameof(InVoiceAlarmState));
        }

        public bool InMultimediaAlarmState
        {
            get => this.mInMultimediaAlarmState;
            set => this.SetPropertyValue(ref this.mInMultimediaAlarmState, value, nameof(InMultimediaAlarmState));
        }

        /// <summary>
        /// Stored as a string, not a DateTime, so no parsing or time zone handling is done here.
        /// </summary>
        public string LastAlarmUpdate 
        {
            get => this.mLastAlarmUpdate;
            set => this.SetPropertyValue(ref this.mLastAlarmUpdate, value, nameof(LastAlarmUpdate));
        }

        #endregion

        #region Overrides 

        /// <summary>
        /// Determines if the two objects are equal 
        /// </summary>
        /// <param name="object">The real time statistics agent object</param>
        public override bool Equals(object @object)
        {
            // Equality rests on ActiveVoiceAgents alone. Two states with the same active voice
            // count compare equal whatever their other values, and the hash code below follows the
            // same single field.
            if (@object is ConcurrentAgentState concurrentAgentState)
                return this.ActiveVoiceAgents == concurrentAgentState.ActiveVoiceAgents;

            // Null and objects of any other type are never equal.
            return false;
        }

        /// <summary>
        /// Gets a unique hashcode for this object
        /// </summary>
        public override int GetHashCode() => this.mActiveVoiceAgents.GetHashCode();

        #endregion
    }
}
