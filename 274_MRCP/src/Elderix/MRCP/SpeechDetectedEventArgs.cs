namespace Elderix.MRCP
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// MRCP Event Arguments.
    /// </summary>
    public class MrcpEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the event cause.
        /// </summary>
        public string EventCause { get; set; }
        /// <summary>
        /// Gets or sets the session id.
        /// </summary>
        public string SessionId { get; set; }
    }

    /// <summary>
    /// Speech Detected Event Arguments.
    /// </summary>
    public class SpeechDetectedEventArgs : MrcpEventArgs
    {
        /// <summary>
        /// List of interpreted speech elements.
        /// </summary>
        public List<Routing.Workflow.Common.MRCP.SpeechInterpretation> Speech;
    }
}
