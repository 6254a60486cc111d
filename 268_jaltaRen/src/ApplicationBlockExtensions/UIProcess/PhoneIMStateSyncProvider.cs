using System;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    #region Class Declaration

    /// <summary>
    /// This supports the Event handler classes designed to handle changes to Phone State and IM State
    /// </summary>
    public class PhoneStateChangedEventArgs : EventArgs
    {
        private PhoneState m_newState;
        /// <summary>
        /// The Constructor supporting EventArgs calls for Phone State Change and IM State Change.
        /// </summary>
        /// <param name="newState"></param>
        public PhoneStateChangedEventArgs(PhoneState newState)
        {
            m_newState = newState;
        }

        /// <summary>
        /// The new Phone State
        /// </summary>
        public PhoneState NewState { get { return m_newState; } }
    }

    /// <summary>
    /// This supports the Event handler classes designed to handle changes to Phone State and IM State
    /// </summary>
    public class IMStateChangedEventArgs : EventArgs
    {
        private IMState m_newState;
        /// <summary>
        /// Constructor for EventArgs class for IM switching
        /// </summary>
        /// <param name="newState"></param>
        public IMStateChangedEventArgs(IMState newState)
        {
            m_newState = newState;
        }

        /// <summary>
        /// The New IM State
        /// </summary>
        public IMState NewState { get { return m_newState; } }
    }
    #endregion Class Declaration

    /// <summary>
    /// The provder class is a Singleton that returns the instance of the Provider for all tasks
    /// </summary>
    public class PhoneIMStateSyncProvider
    {
        /// <summary>
        /// Created lazily without locking, so calls are meant to come from one thread.
        /// </summary>
        private static PhoneIMStateSyncProvider s_instance;

        /// <summary>
        /// The EventHandler for Phone State Changes
        /// </summary>
        public event EventHandler<PhoneStateChangedEventArgs> PhoneStateChanged;
        /// <summary>
        /// The Event Handler for changes to IM State
        /// </summary>
        public event EventHandler<IMStateChangedEventArgs> IMStateChanged;

        private bool m_bDoSync;
        private PhoneIMStateSyncProvider()
        {
            m_bDoSync = true;
        }

        /// <summary>
        /// The Flag to enable/disable the synchronization mechanism.
        /// </summary>
        public bool SyncEnabled { get { return m_bDoSync; } set { m_bDoSync = value; } }

        /// <summary>
        /// Time of the last IM state request; MinValue means none yet, so phone events pass at
        /// first.
        /// </summary>
        private DateTime _IMStateRequest = DateTime.MinValue;

        /// <summary>
        /// Called by any task when the state of the Phone changes
        /// </summary>
        /// <param name="newState"></param>
        public void FirePhoneStateChanged(PhoneState newState)
        {
            // We don't want to bother doing anything while we're waiting for an IM state request.
            if (DateTime.Now.Subtract(_IMStateRequest).TotalSeconds > 2
                && m_bDoSync && PhoneStateChanged != null)
            {
                // Phone changes within 2 seconds of an IM request are dropped so the IM change is
                // not echoed back as a phone change; for example an IM request at 10:00:00 blocks
                // phone events until after 10:00:02.
                PhoneStateChanged(this, new PhoneStateChangedEventArgs(newState));
            }
        }

        /// <summary>
        /// Called by any task when the state of the IM changes
        /// </summary>
        /// <param name="newState"></param>
        public void FireIMStateChanged(IMState newState)
        {
            if (m_bDoSync && IMStateChanged != null)
            {
                // Stamped only when sync is on and someone listens, so no listener means no
                // 2-second block on phone events.
                _IMStateRequest = DateTime.Now;
                IMStateChanged(this, new IMStateChangedEventArgs(newState));
            }
        }

        /// <summary>
        /// Returns the instance of the singleton (although that is not strictly required)
        /// </summary>
        /// <returns></returns>
        public static PhoneIMStateSyncProvider GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new PhoneIMStateSyncProvider();
            }
            return s_instance;
        }
    }    
}
