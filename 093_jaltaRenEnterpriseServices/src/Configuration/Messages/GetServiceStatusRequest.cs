using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetServiceStatusRequest")]
    public class GetServiceStatusRequest : Request
    {
        public GetServiceStatusRequest() { }
        
        /// <summary>
        /// Returns a new instance on every read, so callers never share or change one instance.
        /// </summary>
        public static GetServiceStatusRequest Empty
        {
            get { return new GetServiceStatusRequest(); }
        }
    }
}
