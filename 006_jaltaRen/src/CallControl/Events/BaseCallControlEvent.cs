using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// <para>Base class for all Elderix events.</para>
    /// </summary>
    public abstract class BaseCallControlEvent : BaseEvent, IElderixCallControlEvent
    {
        #region Properties
       
        /// <summary>
        /// Required to uniquely identify the events
        /// </summary>
        public string LineDN
        {
            // Stored in the shared header, so it is visible through EventHeader along with the
            // base properties.
            get { return this.m_eventHeader.LineDN; }
            set { this.m_eventHeader.LineDN = value; }
        }

        public uint Monitor
        {
            get { return this.m_eventHeader.Monitor; }
            set { this.m_eventHeader.Monitor = value; }
        }

        /// <summary>
        /// Unlike LineDN and Monitor, this is held on the event itself and not in the header.
        /// </summary>
        public MiTAIGlobalCallId GlobalCallId { get; set; }
        #endregion

        protected BaseCallControlEvent()
        {
        }

        /// <summary>
        /// Events that have an MCC conversation form override this; the others have none.
        /// </summary>
        public virtual ConversationEvent ToConversationEvent()
        {
            return null;
        }

        /// <summary>
        /// The event's global call ids for a log line; an event that carries none is noted under
        /// the caller's token and gives an empty string.
        /// </summary>
        public string GetGlobalCallIDs(jaltaRen.Framework.Common.Logging.Token loggingToken)
        {
            if (GlobalCallId == null)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Trace, loggingToken, "{0} carries no global call id", EventType);
                return string.Empty;
            }
            return GlobalCallId.ToString();
        }
    }
}
