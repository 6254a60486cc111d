using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// A request object to get the history for a particular client
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetClientHistoryRequest")]
    public class GetClientHistoryRequest : Request
    {
        #region Fields
        /// <summary>
        /// Zero by default when the client does not set a node.
        /// </summary>
        int m_nodeID;
        /// <summary>
        /// When this is null or empty, the search uses CustomerAddress, so set one of the two.
        /// </summary>
        string m_customerID;
        string m_customerAddress;
        #endregion
        #region public properties
        /// <summary>
        /// Gets or sets an <c>Integer</c> representing the node id of the customer.
        /// </summary>
        public int NodeID
        {
            get { return m_nodeID; }
            set { m_nodeID = value; }
        }
        /// <summary>
        /// Gets or sets the ID value of the client in the CRM.
        /// </summary>
        /// <remarks>If no client ID is specified, the search will be based on the client address value.</remarks>
        public string CustomerID
        {
            get { return m_customerID; }
            set { m_customerID = value; }
        }
        /// <summary>
        /// Gets and sets the address of the client
        /// </summary>
        public string CustomerAddress
        {
            get { return m_customerAddress; }
            set { m_customerAddress = value; }
        }
        #endregion
    }
}
