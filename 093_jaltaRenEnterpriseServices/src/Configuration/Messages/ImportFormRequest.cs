/*
 * Empty import request; unlike most requests here it derives from no Request base class.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "ImportFormRequest")]
    public class ImportFormRequest
    {
        public ImportFormRequest() { }
    }
}
