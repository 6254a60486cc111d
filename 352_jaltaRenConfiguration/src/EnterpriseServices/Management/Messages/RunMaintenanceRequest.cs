/*
 * Request with no fields of its own, asking for maintenance to run now.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RunMaintenanceRequest" )]
    public class RunMaintenanceRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors
        public RunMaintenanceRequest()
        {
        }
        #endregion //Constructors
    }
}
