/*
 * String constants naming the real-time server link alarm and the alarm commands (add or update,
 * delete, test, configuration change), shared by their callers.
 */
namespace jaltaRen.Alarms.ServiceAlarms
{
    public class ServiceAlarms
    {
        public const string c_REALTIMESERVERLINKALARM = "REALTIMESERVERLINKALARM";
    }

    #region "-- Alarm Constants --"
    public class RealTimeAlarmConstants
    {
        public const string c_ADDUPDATEALARM = "AddUpdateAlarm";
        public const string c_DELETEALARM = "DeleteAlarm";
        public const string c_TESTALARM = "TestAlarm";
        public const string c_CONFIGURATIONCHANGE = "ConfigurationChange";
    }
    #endregion "-- Alarm Constants --"
}
