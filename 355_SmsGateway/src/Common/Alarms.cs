// Sms.Common alarms, written from their callers in 355 (the first commit does not hold the
// Sms.Common library). One alarm a type is active at a time; clearing goes by type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sms.Common.Alarms
{
    public abstract class SmsAlarm
    {
        protected SmsAlarm(string value, string description)
        {
            Value = value;
            Description = description;
            RaisedTime = DateTime.UtcNow;
        }

        public string Name => GetType().Name;
        /// <summary>What the alarm is about: a configuration, phone number or file path.</summary>
        public string Value { get; }
        public string Description { get; }
        public DateTime RaisedTime { get; }
    }

    public class InvalidServiceConfigurationAlarm : SmsAlarm
    {
        public InvalidServiceConfigurationAlarm(string configuration)
            : base(configuration, "The service configuration is invalid.") { }
    }

    public class InvalidConnectionConfigurationAlarm : SmsAlarm
    {
        public InvalidConnectionConfigurationAlarm(string configuration)
            : base(configuration, "A connection configuration is invalid.") { }
    }

    public class ConnectionCreationAlarm : SmsAlarm
    {
        public ConnectionCreationAlarm(string phoneNumber)
            : base(phoneNumber, "A connection could not be created.") { }
    }

    public class FailedToSaveConfigurationLocallyAlarm : SmsAlarm
    {
        public FailedToSaveConfigurationLocallyAlarm(string filePath)
            : base(filePath, "The configuration could not be saved locally.") { }
    }

    public interface IAlarmManager
    {
        void AddAlarm(SmsAlarm alarm);
        void ClearAlarm(SmsAlarm alarm);
        ICollection<SmsAlarm> ActiveAlarms();
    }

    public class AlarmManager : IAlarmManager
    {
        private readonly Dictionary<Type, SmsAlarm> mAlarms = new Dictionary<Type, SmsAlarm>();

        public void AddAlarm(SmsAlarm alarm)
        {
            lock (mAlarms)
            {
                mAlarms[alarm.GetType()] = alarm;
            }
        }

        public void ClearAlarm(SmsAlarm alarm)
        {
            lock (mAlarms)
            {
                mAlarms.Remove(alarm.GetType());
            }
        }

        public ICollection<SmsAlarm> ActiveAlarms()
        {
            lock (mAlarms)
            {
                return mAlarms.Values.ToList();
            }
        }
    }
}
