/*
 * Typed queue response storing a DSQueue in the base DataSet field. Like the enterprise response
 * it adds a DataContract namespace and marks Data as a DataMember, with DSQueue listed as a known
 * type; CreateDataSet replaces the base's plain DataSet with an empty DSQueue.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetQueueDataResponse"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue))]
    public class GetQueueDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data
        /// </summary>
        [DataMemberAttribute]
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue Data
        {
            get {
                // Reads null, rather than throwing, if the stored set is missing or is not a
                // DSQueue.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue;
            }
            set {
                base.Data = value;
            }
        }
        
        public override void CreateDataSet()
        {
            Data = new DSQueue();
        }
    }
}
