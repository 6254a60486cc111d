/*
 * Reply to a logout, carrying the logout time beside the inherited Response fields.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LogoutResponse" )]
    public class LogoutResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors

        public LogoutResponse()
        {
        }

        #endregion //Constructors

        #region Message Data

        /// <summary>
        /// Holds DateTime.MinValue until a handler sets it.
        /// </summary>
        private DateTime m_logoutTime;

        public DateTime LogoutTime
        {
            get
            {
                return m_logoutTime;
            }
            set
            {
                m_logoutTime = value;
            }
        }
        #endregion //Message Data
    }
}
