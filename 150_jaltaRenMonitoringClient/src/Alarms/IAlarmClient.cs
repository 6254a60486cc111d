using System;

namespace jaltaRen.Monitoring.Client.Alarms
{
   public interface IAlarmClient
   {
      /// <summary>
      /// Posts a new Alarm Data to the Alarm Manager.
      /// </summary>
      /// <param name="alarmId">Id of the Alarm configuration that needs updating.</param>
      /// <param name="classifier">Classifer id</param>
      /// <param name="isAlerting">True if alerting</param>
      /// <param name="additionalDetails">Alert dialog message details</param>
      void PostGeneralAlarm( Guid alarmId, string classifier, bool isAlerting, string additionalDetails = null );

      /// <summary>
      /// The media server id stands in for the classifier, with an optional secondary classifier to
      /// tell apart several alarms on one server.
      /// </summary>
      void PostMediaServerAlarm(Guid alarmId, Guid mediaServerId, bool isAlerting, string secondaryClassifier = null, string addtionalDetails = null);
   }
}
