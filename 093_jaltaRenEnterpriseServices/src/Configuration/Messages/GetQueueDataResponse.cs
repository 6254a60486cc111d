/*
 * Returns queue data as a DSQueue kept in the untyped Data slot of GetDataResponse.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetQueueDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSQueue))]
    public class GetQueueDataResponse : GetDataResponse
    {
        public GetQueueDataResponse()
        {
        }

        /// <summary>
        /// Reads and writes the same storage as base.Data; the as cast gives null when that storage
        /// holds another DataSet type.
        /// </summary>
        public new DSQueue Data
        {
            get { return base.Data as DSQueue; }
            set { base.Data = value; }
        }
        public override void CreateDataSet()
        {
            DSQueue data = new DSQueue();
            Data = data;
        }
    }
}
