/*
 * Typed reply for enterprise data; CreateDataSet fills the base Data slot with a DSEnterprise, and
 * the hiding Data property casts it back on read.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetEnterpriseDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSEnterprise))]
    public class GetEnterpriseDataResponse : GetDataResponse
    {
        public GetEnterpriseDataResponse()
        {
        }

        public new DSEnterprise Data
        {
            get { return base.Data as DSEnterprise; }
            set { base.Data = value; }
        }
        /// <summary>
        /// Goes through the hiding setter, which writes base.Data, so any set already held is
        /// replaced, not merged.
        /// </summary>
        public override void CreateDataSet()
        {
            DSEnterprise data = new DSEnterprise();
            Data = data;
        }
    }
}
