/*
 * Reply to a stop request, with one flag saying whether the stop succeeded.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StopResponse" )]
    public class StopResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors

        public StopResponse()
        {
        }

        #endregion //Constructors

        #region Message Data

        /// <summary>
        /// Defaults to false, so a handler that never sets it reports nothing stopped.
        /// </summary>
        private bool m_isStopped;
        public bool IsStopped
        {
            get
            {
                return m_isStopped;
            }
            set
            {
                m_isStopped = value;
            }
        }

        #endregion //Message Data
    }
}
