/*
 * Carries wallboard data as a DSWallboard stored in the untyped Data slot of GetDataResponse and
 * exposed through a typed, hiding property.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetWallboardDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSWallboard))]
    public class GetWallboardDataResponse : GetDataResponse
    {
        public GetWallboardDataResponse()
        {
        }

        /// <summary>
        /// Because this hides the virtual base property, calls through a GetDataResponse reference
        /// bypass it and see an untyped DataSet; a mismatched set reads as null here.
        /// </summary>
        public new DSWallboard Data
        {
            get { return base.Data as DSWallboard; }
            set { base.Data = value; }
        }
        public override void CreateDataSet()
        {
            DSWallboard data = new DSWallboard();
            Data = data;
        }
    }
}
