/*
 * Reply with no fields of its own to a license violation report; only inherited Response data is
 * returned.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReportLicenseViolationResponse" ) ]
    [DatContract]
    public class ReportLicenseViolationResponse : Response
    {
        #region Constructors

        public ReportLicenseViolationResponse()
        {
        }
        #endregion //Constructors
    }

}
