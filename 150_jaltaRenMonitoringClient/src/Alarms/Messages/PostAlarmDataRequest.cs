/*
 * Message holding one numeric alarm value for an alarm id and classifier, with optional details;
 * its setters are private.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Messages
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public class PostAlarmDataRequest
   {
      public PostAlarmDataRequest ( Guid aId, string aClassifier, bool aValue, string aAddtionalDetails )
         : this ( aId, aClassifier, Convert.ToDouble ( aValue ), aAddtionalDetails )
      { }

      public PostAlarmDataRequest ( Guid aId, string aClassifier, double aValue, string aAddtionalDetails )
      {
         AlarmId = aId;
         // A null classifier is stored as the empty string, so Classifier is never null after
         // construction.
         Classifier = aClassifier ?? string.Empty;
         Value = aValue;
         AdditionalDetails = aAddtionalDetails;
      }

      [DataMember]
      public Guid AlarmId
      { get; private set; }

      [DataMember]
      public string Classifier
      { get; private set; }

      [DataMember]
      public double Value
      { get; private set; }

      [DataMember]
      public string AdditionalDetails
      { get; private set; }
   }
}
