/*
 * Reply to a restart, reporting whether the target started and whether a message was sent to a
 * remote service.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RestartResponse" )]
    public class RestartResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors

        public RestartResponse()
        {
        }

        #endregion //Constructors

        #region Message Data

        private bool m_isStarted;
        public bool IsStarted
        {
            get
            {
                return m_isStarted;
            }
            set
            {
                m_isStarted = value;
            }
        }

        /// <summary>
        /// Both flags default to false, so a handler that sets neither reports that nothing started
        /// and nothing was sent.
        /// </summary>
        private bool m_remotemessageSent;
        public bool RemoteMessageSent
        {
            get
            {
                return m_remotemessageSent;
            }
            set
            {
                m_remotemessageSent = value;
            }
        }

        #endregion //Message Data
    }
}
