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
    }
}
