using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{

    /// <summary>
    /// Defines the ReceivedEventArgs class.
    /// </summary>
    [DataContractAttribute()]
    [Serializable()]
    public class ReceivedEventArgs : EventArgs {
        /// <summary>
        /// Null when the parameterless constructor is used and the setter is never called, so
        /// handlers must allow for a missing message.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message m_message;

        /// <summary>
        /// Create a new instance of the ReceivedEventArgs class.
        /// </summary>
        public ReceivedEventArgs()
        {
        }

        /// <summary>
        /// Create a new instance of the ReceivedEventArgs class.
        /// </summary>
        public ReceivedEventArgs(jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message message)
        {
            // Stores the reference as given; later changes to that message object are visible
            // through this event data.
            m_message = message;
        }

        /// <summary>
        /// Gets or sets the Message value.
        /// </summary>
        [DataMemberAttribute()]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message Message {
            // Marked as a data member, so this value is what gets carried when the event data is
            // serialized.
            get { return m_message; }
            set { m_message = value; }
        }
    }
}
