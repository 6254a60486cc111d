using CloudLinkProxy.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Keeps the proxy's active alarms in memory, one entry an alarm id: raising an alarm that is
    /// already active keeps the first one, clearing one that is not active does nothing.
    /// </summary>
    public class AlarmManagerService : IAlarmManagerService
    {
        private readonly ConcurrentDictionary<Guid, Alarm> mActiveAlarms = new ConcurrentDictionary<Guid, Alarm>();

        public void AddAlarm(Alarm alarm)
        {
            if (mActiveAlarms.TryAdd(alarm.Id, alarm))
            {
                Logger.Log(this, Level.Warning, "Alarm raised: {0}.", alarm.Name);
            }
        }

        public void ClearAlarm(Alarm alarm)
        {
            if (mActiveAlarms.TryRemove(alarm.Id, out _))
            {
                Logger.Log(this, Level.Info, "Alarm cleared: {0}.", alarm.Name);
            }
        }

        public void ClearAlarms()
        {
            mActiveAlarms.Clear();
        }

        public bool IsAlarming(Guid alarmId)
        {
            return mActiveAlarms.ContainsKey(alarmId);
        }

        public IDictionary<Guid, Alarm> ActiveAlarms()
        {
            return new Dictionary<Guid, Alarm>(mActiveAlarms);
        }

        public IDictionary<string, Alarm> AlarmsByName()
        {
            return mActiveAlarms.Values.ToDictionary(a => a.Name);
        }
    }
}
