/*
 * Response paired with the re-index request. It adds one outcome flag to the Response base and
 * serializes under the management XML namespace.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ExecuteDBReIndexResponse")]
    public class ExecuteDBReIndexResponse : Response
    {
        /// <summary>
        /// Holds false until the setter is called.
        /// </summary>
        private bool m_DBReIndexStatus;
     
        public ExecuteDBReIndexResponse()
        {

        }

        public bool DBReIndexStatus
        {
            get { return m_DBReIndexStatus; }
            set { m_DBReIndexStatus = value; }
        }

    }
}
