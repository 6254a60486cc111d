/*
 * Request with no fields of its own, asking for the license to be updated; only inherited Request
 * data is serialized.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "UpdateLicenseRequest" ) ]
    [DataContract]
    public class UpdateLicenseRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors

        public UpdateLicenseRequest()
        {
        }
        #endregion //Constructors

    }
}
