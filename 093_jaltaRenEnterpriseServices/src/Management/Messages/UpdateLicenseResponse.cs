/*
 * Response to a license update, reporting an install error result and a text description alongside
 * the Response base fields.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "UpdateLicenseResponse")]
    public class UpdateLicenseResponse : Response
    {
        public InstallErrorResults InstallErrorResults { get; set; }
        public string InstallErrorDescription { get; set; }

        public UpdateLicenseResponse()
        {

        }
    }
}
