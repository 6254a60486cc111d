namespace jaltaRen.Services.SipBroadcaster.Listener
{
    using System;

    /// <summary>
    /// Captures the state of the OCS Listener
    /// </summary>
    public class ListenerEventArgs : EventArgs
    {
        /// <summary>
        /// Sets the state of the OCS Listner
        /// </summary>
        public enum ServiceState
        {
            /// <summary>
            /// The unknown state
            /// </summary>
            Unknown,

            /// <summary>
            /// The starting state
            /// </summary>
            Starting,

            /// <summary>
            /// The OCS unavailable state
            /// </summary>
            OCSFrontEndUnavailable,

            /// <summary>
            /// The application not registered state
            /// </summary>
            ApplicationNotRegistered,

            /// <summary>
            /// The running state
            /// </summary>
            Running,

            /// <summary>
            /// The requested stop state
            /// </summary>
            RequestedStop,

            /// <summary>
            /// The not started state
            /// </summary>
            NotStarted,

            /// <summary>
            /// A listener isn't configured
            /// </summary>
            NoConfig
        }

        /// <summary>
        /// Gets or Sets the state
        /// </summary>
        public ServiceState State { get; set; }

    }
}
