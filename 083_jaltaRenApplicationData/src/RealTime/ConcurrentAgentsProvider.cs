/*
 * Caches the latest concurrent-agent licensing and alarm figures pushed by the real-time client
 * and re-raises them as one change event. The constructor subscribes to the client's
 * ConcurrentAgentsChanged event. Each notification overwrites every cached field from args.Stats,
 * then raises ConcurrentAgentsChangedArgs with a snapshot. The getter methods return only the last
 * cached values, so before the first notification they give zero, false or null. Dispose detaches
 * the handler from the client.
 */
namespace jaltaRen.Application.Data.RealTime
{
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.RTClient;
    using System;

    internal class ConcurrentAgentsProvider : IConcurrentAgentsProvider
    {
        #region Fields

        /// <summary>
        /// Kept so that Dispose can detach the same handler from the same client instance that the
        /// constructor subscribed to.
        /// </summary>
        private readonly IRealTimeClient mRealTimeClient;

        private int mActiveVoiceAgentLogins;

        private int mMaximumVoiceAgentLogins;

        private int mActiveMultimediaAgentLogins;

        private int mMaximumMultimediaAgentLogins;

        private string mBlockedVoiceAgents;

        private string mBlockedMultimediaAgents;

        private int mBlockedEmployeeCount;

        private bool mIsVoiceLicenseAvailable;

        private bool mIsMultimediaLicenseAvailable;

        private bool mInVoiceAlarmState;

        private bool mInMultimediaAlarmState;

        private string mLastAlarmUpdate;

        /// <summary>
        /// Set to true by the first notification and never reset in this class, so callers can tell
        /// cached defaults apart from real figures.
        /// </summary>
        private bool isInitialized;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised only after every cached field has been updated, so a handler that reads the
        /// getters instead of the event args still sees the new values.
        /// </summary>
        public event EventHandler<ConcurrentAgentsChangedArgs> ConcurrentAgentsChangedArgs;

        #endregion Events

        #region Constructors

        public ConcurrentAgentsProvider(IRealTimeClient realTimeClient)
        {
            Logger.Log(
                this,
                Level.Debug,
                "Creating new ConcurrentAgentsProvider and listening for OnConcurrentAgentsChanged events....");

            mRealTimeClient = realTimeClient;
            // Subscribing here means figures are cached from creation onward. The client holds a
            // reference to this provider until Dispose removes the handler.
            mRealTimeClient.ConcurrentAgentsChanged += OnConcurrentAgentsChanged;
        }

        #endregion Constructors

        #region Methods

        public int ActiveVoiceAgentLogins()
        {
            return mActiveVoiceAgentLogins;
        }

        public int MaximumVoiceAgentLogins()
        {
            return mMaximumVoiceAgentLogins;
        }

        public int ActiveMultimediaAgentLogins()
        {
            return mActiveMultimediaAgentLogins;
        }

        public int MaximumMultimediaAgentLogins()
        {
            return mMaximumMultimediaAgentLogins;
        }

        public string BlockedVoiceAgents()
        {
            return mBlockedVoiceAgents;
        }

        public string BlockedMultimediaAgents()
        {
            return mBlockedMultimediaAgents;
        }

        public int BlockedEmployeeCount()
        {
            return mBlockedEmployeeCount;
        }

        public bool IsVoiceLicenseAvailable()
        {
            return mIsVoiceLicenseAvailable;
        }

        public bool IsMultimediaLicenseAvailable()
        {
            return mIsMultimediaLicenseAvailable;
        }

        public bool InVoiceAlarmState()
        {
            return mInVoiceAlarmState;
        }

        public bool InMultimediaAlarmState()
        {
            return mInMultimediaAlarmState;
        }

        public string LastAlarmUpdate()
        {
            return mLastAlarmUpdate;
        }

        /// <summary>
        /// Returns false until at least one notification has arrived; while it is false, the other
        /// getters return default values rather than real data.
        /// </summary>
        public bool IsInitialized()
        {
            return isInitialized;
        }

        /// <summary>
        /// Only unsubscribes; cached values stay readable afterwards but will no longer change.
        /// </summary>
        public void Dispose()
        {
            mRealTimeClient.ConcurrentAgentsChanged -= OnConcurrentAgentsChanged;
        }

        /// <summary>
        /// Copies all twelve statistics without filtering or comparing, so a notification identical
        /// to the previous one still raises the event.
        /// </summary>
        private void OnConcurrentAgentsChanged(object sender, ConcurrentAgentsEventArgs args)
        {
            isInitialized = true;
            mActiveVoiceAgentLogins = args.Stats.ActiveVoiceAgentLogins;
            mMaximumVoiceAgentLogins = args.Stats.MaximumVoiceAgentLogins;
            mActiveMultimediaAgentLogins = args.Stats.ActiveMultimediaAgentLogins;
            mMaximumMultimediaAgentLogins = args.Stats.MaximumMultimediaAgentLogins;
            mBlockedVoiceAgents = args.Stats.BlockedVoiceAgents;
            mBlockedMultimediaAgents = args.Stats.BlockedMultimediaAgents;
            mBlockedEmployeeCount = args.Stats.BlockedEmployeeCount;
            mIsVoiceLicenseAvailable = args.Stats.IsVoiceLicenseAvailable;
            mIsMultimediaLicenseAvailable = args.Stats.IsMultimediaLicenseAvailable;
            mInVoiceAlarmState = args.Stats.InVoiceAlarmState;
            mInMultimediaAlarmState = args.Stats.InMultimediaAlarmState;
            mLastAlarmUpdate = args.Stats.LastAlarmUpdate;

            // Raising is skipped when no handler is attached. The snapshot is built from the
            // getters, so it matches the fields just assigned.
            if (ConcurrentAgentsChangedArgs != null)
            {
                ConcurrentAgentsChangedArgs(
                    this,
                    new ConcurrentAgentsChangedArgs(
                        ActiveVoiceAgentLogins(),
                        MaximumVoiceAgentLogins(),
                        ActiveMultimediaAgentLogins(),
                        MaximumMultimediaAgentLogins(),
                        BlockedVoiceAgents(),
                        BlockedMultimediaAgents(),
                        BlockedEmployeeCount(),
                        IsVoiceLicenseAvailable(),
                        IsMultimediaLicenseAvailable(),
                        InVoiceAlarmState(),
                        InMultimediaAlarmState(),
                        LastAlarmUpdate()));
            }
        }

        #endregion Methods
    }
}
