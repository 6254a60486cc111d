/*
 * Reply with no fields of its own to a run-maintenance request; only inherited Response data is
 * returned.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RunMaintenanceResponse" )]
    public class RunMaintenanceResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors

        public RunMaintenanceResponse()
        {
        }

        #endregion //Constructors
    }

}
