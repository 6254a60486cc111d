/*
 * Request with no fields of its own, asking for license information to be reloaded; only the
 * inherited Request data is serialized.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReloadLicenseInformationRequest" ) ]
    [DataContract]
    public class ReloadLicenseInformationRequest : Request
    {
        #region	Constructors

        public ReloadLicenseInformationRequest( )
        {
        }
        #endregion //Constructors

    }
}
