/*
 * Describes a configuration change: alarms changed or added, ids of deleted alarms, and the
 * classifiers that are disabled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Configuration
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public class AlarmConfigChangedEventArgs : EventArgs
   {
      public AlarmConfigChangedEventArgs ()
      {
         // Only these two lists are created here; DisabledClassifiers stays null until it is set.
         ChangedAlarms = new List<AlarmConfiguration> ();
         DeletedAlarms = new List<Guid> ();
      }

      [DataMember]
      public List<AlarmConfiguration> ChangedAlarms
      { get; set; }

      [DataMember]
      public List<Guid> DeletedAlarms
      { get; set; }

      [DataMember]
      public List<string> DisabledClassifiers
      { get; set; }
   }
}
