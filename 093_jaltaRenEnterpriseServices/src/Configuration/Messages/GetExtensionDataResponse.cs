/*
 * Carries extension data as a DSExtension held in the base class's untyped Data field, with a
 * typed property and a typed factory over it.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetExtensionDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSExtension))]
    public class GetExtensionDataResponse : GetDataResponse
    {
        public GetExtensionDataResponse()
        {
        }

        /// <summary>
        /// The as cast makes a mismatched stored set read as null; the base Copy keeps this
        /// response type because it uses MemberwiseClone.
        /// </summary>
        public new DSExtension Data
        {
            get { return base.Data as DSExtension; }
            set { base.Data = value; }
        }
        public override void CreateDataSet()
        {
            DSExtension data = new DSExtension();
            Data = data;
        }
    }
}
