/*
 * Response message carrying the current alarm statuses; the list is a public field, null until
 * assigned.
 */
using System.Collections.Generic;

namespace jaltaRen.Monitoring.Client.Alarms.Alerts
{
   [System.Runtime.Serialization.DataContract(Namespace="http://jaltaRen.com/Alarms/")]
   public class GetCurrentAlarmStatusesResponse : Response
   {
      [System.Runtime.Serialization.DataMember]
      public List<AlarmStatus> CurrentStatuses;
   }
}
