/*
 * Request message carrying a batch of alarm statuses for PostAlarmStatuses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Alerts
{
   [DataContract(Namespace="http://jaltaRen.com/Alarms/")]
   public class PostAlarmStatusesRequest
   {
      [DataMember]
      public List<AlarmStatus> StatusData { get; set; }
   }
}
