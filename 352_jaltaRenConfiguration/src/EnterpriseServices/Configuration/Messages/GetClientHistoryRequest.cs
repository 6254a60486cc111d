/*
 * Request for a client's history, carrying a node id and a customer id and address on top of the
 * base Request. The properties store and return values as given, with no validation or defaults
 * beyond the language ones.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="GetClientHistoryRequest")]
    public class GetClientHistoryRequest : global::jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        
        /// <summary>
        /// An int, so a node left unset is sent as 0, not omitted.
        /// </summary>
        private int m_nodeID;
        
        /// <summary>
        /// The customer strings stay null unless set, and the XML serializer then leaves them out.
        /// </summary>
        private string m_customerID;

        private string m_customerAddress;

        /// <summary>
        /// NodeId
        /// </summary>
        public int NodeID
        {
            get {
                return this.m_nodeID;
            }
            set {
                this.m_nodeID = value;
            }
        }

        /// <summary>
        /// CustomerID
        /// </summary>
        public string CustomerID
        {
            get
            {
                return this.m_customerID;
            }
            set
            {
                this.m_customerID = value;
            }
        }
        /// <summary>
        /// CustomerAddress
        /// </summary>
        public string CustomerAddress
        {
            get
            {
                return this.m_customerAddress;
            }
            set
            {
                this.m_customerAddress = value;
            }
        }
    }
}
