/*
 * Response message that carries the quick-configuration status as a DataSet. It is serialized
 * under the configuration messages XML namespace and extends the common Response type.
 */
using System.Xml.Serialization;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("ProcessQuickConfigurationResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class ProcessQuickConfigurationResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        private DataSet m_qcStatus;
        public DataSet QcStatus
        {
            get { return m_qcStatus; }
            set { m_qcStatus = value; }
        }
    }
}
