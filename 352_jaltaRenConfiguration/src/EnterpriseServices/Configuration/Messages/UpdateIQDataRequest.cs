/*
 * Request message that carries a DSIQ change set. It is marked for both XmlSerializer and
 * DataContractSerializer, and the two attributes name different namespaces, so each serializer
 * writes the message under its own namespace.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateIQDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class UpdateIQDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {

        #region Constructors

        public UpdateIQDataRequest()
        {
        }

        #endregion


        #region Accessor Methods

        private DSIQ m_dataChangeSet;
        /// <summary>
        /// Without this attribute the data contract serializer would leave DataChangeSet out of the
        /// message.
        /// </summary>
        [DataMember]
        public DSIQ DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { m_dataChangeSet = value; }
        }

        #endregion
    }

}
