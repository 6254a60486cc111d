/*
 * Response carrying all configured alarms and the disabled classifiers; the constructor starts
 * both lists empty, so a freshly built response holds empty lists rather than null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Configuration
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public class GetConfigurationResponse : Response
   {
      public GetConfigurationResponse()
      {
         ConfiguredAlarms = new List<AlarmConfiguration>();
         DisabledClassifiers = new List<string>();
      }

      [DataMember]
      public List<AlarmConfiguration> ConfiguredAlarms
      { get; set; }

      [DataMember]
      public List<string> DisabledClassifiers
      { get; set; }
   }
}
