using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Parked call support for the embedded email retrieval and storage engine.
    /// </summary>
    [DataContract]
    public class ParkRefreshEventArgs : QueueEventArgs
    {
        /// <summary>
        /// Gets the last logout time for the email engine.
        /// </summary>
        [DataMember]
        public DateTime LastLogoutTime;
        
        /// <summary>
        /// Gets time in milliseconds for the next login.
        /// </summary>
        [DataMember]
        public int LogoutDuration;
    }

    /// <summary>
    /// An extention of the QueueEvents for the embedded email engine.
    /// </summary>
    public class ParkRefreshEvent : BaseQueueEvent
    {
        #region All Properties

        /// <summary>
        /// Gets the last logout time for the email engine.
        /// </summary>
        public DateTime LastLogoutTime;

        
        /// <summary>
        /// Gets time in milliseconds for the next login.
        /// </summary>
        public int LogoutDuration;

        #endregion Properties

        /// <summary>
        /// Throws when args is null, and args is also passed to the base constructor.
        /// </summary>
        public ParkRefreshEvent(ParkRefreshEventArgs args)
            : base(args)
        {
            LastLogoutTime  = args.LastLogoutTime;
            // Both values are value types, so they are copied and later changes to args do not
            // reach this event.
            LogoutDuration  = args.LogoutDuration;
        }
    }
}
