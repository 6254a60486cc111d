/*
 * Typed agent response: a DSAgent is stored in the DataSet field of GetDataResponse, and this Data
 * property hides the base one to return it typed, leaving copying and cache flags to the base.
 * CreateDataSet stores a new, empty DSAgent.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// GetAgentDataResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="GetAgentDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent))]
    public class GetAgentDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data
        /// </summary>
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent Data
        {
            get {
                // Returns null when the stored set is null or is not a DSAgent.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent;
            }
            set {
                base.Data = value;
            }
        }
        
        public override void CreateDataSet()
        {
            Data = new DSAgent();
        }
    }
}
