/*
 * Response that carries client history as an untyped DataSet, unlike the typed GetDataResponse
 * subclasses; the property only stores and returns the reference, so it is null until the handler
 * sets it, and its tables and schema are whatever that handler put in.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using System.Data;
    using System.Xml.Serialization;
    
    /// <summary>
    /// GetClientHistoryResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="GetClientHistoryResponse")]
    public class GetClientHistoryResponse : global::jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        
        private DataSet m_history;

        /// <summary>
        /// History
        /// </summary>
        public DataSet History
        {                    
            get {
                return this.m_history;
            }
            set {
                this.m_history = value;
            }
        }
    }
}
