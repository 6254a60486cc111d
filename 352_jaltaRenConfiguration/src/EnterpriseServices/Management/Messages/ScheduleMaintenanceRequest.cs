/*
 * Request with no fields of its own, asking for maintenance to be scheduled.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ScheduleMaintenanceRequest" )]
    public class ScheduleMaintenanceRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Constructors
        public ScheduleMaintenanceRequest( )
        {
        }
        #endregion // Constructors
    }
}
