/*
 * Typed enterprise response holding a DSEnterprise in the DataSet field of GetDataResponse.
 * Besides XML naming it declares a DataContract namespace, marks Data as a DataMember and lists
 * DSEnterprise as a known type, so the typed set is what data contract serialization writes.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages {
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// GetEnterpriseDataResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetEnterpriseDataResponse"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEnterprise))]
    public class GetEnterpriseDataResponse : GetDataResponse {
        /// <summary>
        /// Data
        /// </summary>
        [DataMemberAttribute]
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEnterprise Data {
            get {
                // A DataSet of another type, set through the base property, reads back here as
                // null.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEnterprise;
            }
            set {
                base.Data = value;
            }
        }
        
        public override void CreateDataSet() {
            Data = new DSEnterprise();
        }
    }
}
