/*
 * Asks for a logout of the given identity, with a flag for whether a logout event should be sent.
 * Only XmlType is applied, so XML serialization writes its public read/write properties.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LogoutRequest" )]
    public class LogoutRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors

        public LogoutRequest()
        {
        }
        #endregion //Constructors

        #region Message Data

        /// <summary>
        /// Null until the caller sets it.
        /// </summary>
        private Identity m_identity;
        public jaltaRen.Configuration.EnterpriseServices.Management.Types.Identity Identity
        {
            get
            {
                return m_identity;
            }
            set
            {
                m_identity = value;
            }
        }

        /// <summary>
        /// Defaults to false, so no logout event is requested unless the caller sets the flag.
        /// </summary>
        private bool m_sendLogoutEvent;

        public bool SendLogoutEvent
        {
            get
            {
                return m_sendLogoutEvent;
            }
            set
            {
                m_sendLogoutEvent = value;
            }
        }

        #endregion //Message Data
    }
}
