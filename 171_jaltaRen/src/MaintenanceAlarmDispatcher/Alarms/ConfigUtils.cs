/*
 * Gives an alarm status a display name: the alarm config's name from the lookup cache or, failing
 * that, from Entity<AlarmConfig>.GetByID, else the status's own non-blank name, else its id as
 * text.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;


namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    static class ConfigUtils
    {
        public static string TranslateAlarmName(this AlarmStatus status)
        {
            var alarmId = status.Id;
            var config = LookUpManager.AlarmConfigs[alarmId] ?? Entity<AlarmConfig>.GetByID(alarmId);
            if (config == null)
            {
                // The log token is only created once a config lookup fails.
                mLogToken = new Token(typeof(ConfigUtils));
                Logger.Log(Level.Debug, mLogToken, "Unable to find alarm config for received status [{0}]-[{1}]", status.Name, alarmId);
            }
            return config != null ? config.Name :
                   !string.IsNullOrWhiteSpace(status.Name) ? status.Name : status.Id.ToString();
        }
        private static Token mLogToken;
    }
}
