/*
 * Request message to update the license. It holds nothing beyond the Request base and serializes
 * under the management XML namespace.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "UpdateLicenseRequest")]
    public class UpdateLicenseRequest : Request
    {
        public UpdateLicenseRequest()
        {

        }
    }
}
