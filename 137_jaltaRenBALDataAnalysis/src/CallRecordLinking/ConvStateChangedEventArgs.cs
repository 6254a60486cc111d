using System;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{

    /// <summary>
    /// Sent to listeners when a conversation's state changes; it carries the metadata, the media id
    /// and, for direct events, the event that caused the change.
    /// </summary>
    public class ConvStateChangedEventArgs : EventArgs
    {
        private ConvMetadata m_callInfo;
        private Guid m_media;
        private CallEvent m_event;
        public String GlobalCallID { get; set; }

        internal ConvStateChangedEventArgs(ConvMetadata callInfo, Guid media, CallEvent evt)
        {
            m_callInfo = callInfo;
            m_media = media;
            m_event = evt;
            // GlobalCallID stays null when there is no event or the event has no global call id,
            // which is the case for state changes that no event triggered directly.
            if (evt != null && evt.GlobalCallId != null)
            {
                GlobalCallID = evt.GlobalCallId.GetFirstCallID();
            }
        }

        /// <summary>
        /// The ConvMetadata object, containing all the necessary call parameters
        /// </summary>
        public ConvMetadata CallInfo
        {
            get { return m_callInfo; }
        }

        /// <summary>
        /// The unique Call ID for this call.
        /// </summary>
        public Guid PFCallID
        {
            // This throws when the args were built with null metadata, because the value is read
            // from m_callInfo on every access.
            get { return m_callInfo.UniqueID; }
        }

        /// <summary>
        /// The ID of the governing Media (MiTAI server) that this call resides on.
        /// </summary>
        public Guid Media
        {
            get { return m_media; }
        }

        /// <summary>
        /// For direct events only, the Event that triggered the state change
        /// </summary>
        public CallEvent Event
        {
            get { return m_event; }
        }
    }
}
