/*
 * Response to PostAlarmStatuses with no members beyond its Response base.
 */
namespace jaltaRen.Monitoring.Client.Alarms.Alerts
{
   [System.Runtime.Serialization.DataContract(Namespace="http://jaltaRen.com/Alarms/")]
   public class PostAlarmStatusesResponse : Response
   { }
}
