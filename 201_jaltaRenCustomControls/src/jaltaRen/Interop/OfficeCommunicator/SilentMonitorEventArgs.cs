using System;

namespace jaltaRen.Interop.OfficeCommunicator
{
    /// <summary>
    /// Provides event data for silent monitoring.
    /// </summary>
    public class SilentMonitorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets whether the request was a whisper.
        /// </summary>
        /// <value><c>true</c> if whisper; otherwise, <c>false</c>.</value>
        public bool IsWhisper { get; set; }

        /// <summary>
        /// Gets or sets the conference URI.
        /// </summary>
        public string ConferenceURI { get; set; }
    }
}
