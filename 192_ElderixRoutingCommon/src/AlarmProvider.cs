/*
 * Reports alarms to the monitoring client: each method logs an info line, then posts a general or
 * media-server alarm through AsyncAlarmClient, passing true to raise and false to clear. Raise
 * calls add the host machine and process names to the details before posting. Every method catches
 * and logs any exception instead of rethrowing, so a failed post never reaches the caller.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Concurrent;
using System.Net.Http;
using jaltaRen.Monitoring.Client.Alarms;


namespace Elderix.Routing.Common
{
   public class AlarmProvider : IAlarmProvider
   {
      #region Private Data

      /// <summary>
      /// Logging token shared by all four methods, so every log line from this class carries the
      /// same tag.
      /// </summary>
      private Token mToken = new Token("AlarmMonitor");

      #endregion



      #region IAlarmProvider Members

      public void ClearAlarm(Guid alarmId, string classifier)
      {
         try
         {
            Logger.Log(Level.Info, mToken, "Clearing Alarm {0} - {1}", alarmId, classifier);

            // The false flag clears the alarm, and no details are sent when clearing.
            AsyncAlarmClient.PostGeneralAlarm(alarmId, classifier, false);
         }
         catch (Exception exc)
         {
            Logger.Log(Level.Error, mToken, "An Error occurred Clearing Alarm {0} - {1} : {2}", alarmId, classifier, exc);
            // The exception appears in the formatted message above and is also passed on its own
            // to the exception overload.
            Logger.Log(exc);
         }
      }

      public void ClearMediaServerAlarm(Guid alarmId, Guid mediaServerId, string classifier)
      {
         try
         {
            Logger.Log(Level.Info, mToken, "Clearing Media Server Alarm {0} - {1} - {2}", alarmId, mediaServerId, classifier);

            AsyncAlarmClient.PostMediaServerAlarm(alarmId, mediaServerId, false, classifier);
         }
         catch (Exception exc)
         {
            Logger.Log(Level.Error, mToken, "An Error occurred Clearing Media Server Alarm{0} - {1} - {2} : {3}", alarmId, mediaServerId, classifier, exc);
            Logger.Log(exc);
         }
      }

      public void RaiseAlarm(Guid alarmId, string classifier, string additionalDetails = null)
      {
         try
         {
            //append additionalDetails with the current Machine Name and Process Name
            if (additionalDetails == null)
            {
               // A null value becomes empty so the append below produces only the machine and
               // process text. Existing details get that text appended with no separator, so "disk
               // full" becomes "disk fullMachineName: [...] ProcessName: [...]".
               additionalDetails = string.Empty;
            }
            additionalDetails += string.Format("MachineName: [{0}] ProcessName: [{1}]", System.Environment.MachineName, jaltaRen.Framework.Common.ProcessInfoHelper.CurrentProcessName);
            
            Logger.Log(Level.Info, mToken, "Raising Alarm {0} - {1} - {2}", alarmId, classifier, additionalDetails);

            AsyncAlarmClient.PostGeneralAlarm(alarmId, classifier, true, additionalDetails);
         }
         catch (Exception exc)
         {
            Logger.Log(Level.Error, mToken, "An Error occurred Raising Alarm {0} - {1} : {2}", alarmId, classifier, exc);
            Logger.Log(exc);
         }
      }

      public void RaiseMediaServerAlarm(Guid alarmId, Guid mediaServerId, string classifier, string additionalDetails = null)
      {
         try
         {
            if (additionalDetails == null)
            {
               additionalDetails = string.Empty;
            }
            additionalDetails += string.Format("MachineName: [{0}] ProcessName: [{1}]", System.Environment.MachineName, jaltaRen.Framework.Common.ProcessInfoHelper.CurrentProcessName);
            
            Logger.Log(Level.Info, mToken, "Raising Media Server Alarm {0} - {1} - {2}- {3}", alarmId, mediaServerId, classifier, additionalDetails);
            
            // For media server alarms the raise flag comes before the classifier, the reverse of
            // the order PostGeneralAlarm takes.
            AsyncAlarmClient.PostMediaServerAlarm(alarmId, mediaServerId, true, classifier, additionalDetails);
         }
         catch (Exception exc)
         {
            Logger.Log(Level.Error, mToken, "An Error occurred Raising Media Server Alarm{0} - {1} - {2} : {3}", alarmId, mediaServerId, classifier, exc);
            Logger.Log(exc);
         }
      }

      #endregion
   }
}
