/*
 * Reply to a start request, with one flag saying whether the start succeeded.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StartResponse" )]
    public class StartResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors

        public StartResponse()
        {
        }

        #endregion //Constructors

        #region Message Data

        /// <summary>
        /// Defaults to false, so a handler that never sets it reports nothing started.
        /// </summary>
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

        #endregion //Message Data
    }
}
