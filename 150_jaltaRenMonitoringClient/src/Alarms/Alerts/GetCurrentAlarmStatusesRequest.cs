/*
 * Empty request message asking a callback for current alarm statuses.
 */
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Alerts
{
   [DataContract(Namespace="http://jaltaRen.com/Alarms/")]
   public class GetCurrentAlarmStatusesRequest
   { }
}
