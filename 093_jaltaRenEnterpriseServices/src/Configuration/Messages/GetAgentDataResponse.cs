/*
 * Wraps agent data for the reply, storing a DSAgent in the DataSet slot that GetDataResponse keeps
 * and reading it back typed.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetAgentDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSAgent))]
    public class GetAgentDataResponse : GetDataResponse
    {
        public GetAgentDataResponse()
        {
        }

        /// <summary>
        /// Hides rather than overrides the base property, so code holding a GetDataResponse
        /// reference still sees a plain DataSet.
        /// </summary>
        public new DSAgent Data
        {
            get { return base.Data as DSAgent; }
            set { base.Data = value; }
        }
        public override void CreateDataSet()
        {
            DSAgent data = new DSAgent();
            Data = data;
        }
    }
}
