/*
 * Reply with no fields of its own; only inherited Response data, such as its error state, goes
 * back to the caller.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReloadLicenseInformationResponse" ) ]
    [DataContract]
    public class ReloadLicenseInformationResponse : Response
    {
        #region Constructors

        public ReloadLicenseInformationResponse( )
        {
        }

        #endregion //Constructors
    }
}
