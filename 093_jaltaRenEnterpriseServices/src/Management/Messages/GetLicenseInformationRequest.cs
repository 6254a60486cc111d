/*
 * Request for license information with two opt-in flags, named for allocation details and a
 * license text file. Both are false unless set.
 */
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("GetLicenseInformationRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetLicenseInformationRequest : Request
    {
        public bool IncludeAllocationInformation { get; set; }

        public bool WriteLicenseInformationTextFile { get; set; }
    }
}
