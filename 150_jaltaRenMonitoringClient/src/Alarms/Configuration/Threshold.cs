/*
 * Describes one threshold over a comparable value: the value, the severity it maps to, a duration
 * to trigger, an upper- or lower-bound flag, whether the boundary itself is included, and an
 * enabled flag.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Configuration
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public class Threshold<T> where T : IComparable<T>
   {
      public Threshold()
      {}

      public Threshold ( TimeSpan aDurationToTrigger, T aValue, AlarmSeverity aSeverity )
         :this( aDurationToTrigger, aValue, aSeverity, true, false, true )
      {}

      public Threshold(TimeSpan aDurationToTrigger, T aValue, AlarmSeverity aSeverity, bool aIsUpperBound, bool aIncludeBoundary, bool aEnabled)
      {
         DurationToTrigger  = aDurationToTrigger;
         Value = aValue;
         Severity = aSeverity;
         IsUpperBound = aIsUpperBound;
         IncludeBoundary = aIncludeBoundary;
         Enabled = aEnabled;
      }

      [DataMember]
      public TimeSpan DurationToTrigger
      { get; set; }

      [DataMember]
      public T Value
      { get; set; }

      [DataMember]
      public AlarmSeverity Severity
      { get; set; }

      [DataMember]
      public bool IsUpperBound
      { get; set; }

      [DataMember]
      public bool IncludeBoundary
      { get; set; }

      [DataMember]
      public bool Enabled
      { get; set; }

      /// <summary>
      /// Overwrites all six properties in place from the given threshold, so references to this
      /// instance see the new values; a null argument throws NullReferenceException.
      /// </summary>
      public void Copy(Threshold<T> aThreshold)
      {
         Severity = aThreshold.Severity;
         DurationToTrigger = aThreshold.DurationToTrigger;
         IsUpperBound = aThreshold.IsUpperBound;
         IncludeBoundary = aThreshold.IncludeBoundary;
         Value = aThreshold.Value;
         Enabled = aThreshold.Enabled;
      }
   }
}
