/*
 * Parameterless request for service status.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetServiceStatusRequest")]
    public class GetServiceStatusRequest : Request
    {
        public GetServiceStatusRequest() { }
        
        /// <summary>
        /// Builds a new instance on every read, so callers never share one request object and
        /// changes to it stay local.
        /// </summary>
        public static GetServiceStatusRequest Empty
        {
            get { return new GetServiceStatusRequest(); }
        }
    }
}
