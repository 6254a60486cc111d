/*
 * Tracks raised Alarm objects: add one, clear one or all, test by alarm Guid, and list active
 * alarms keyed by Guid or by name.
 */
using CloudLinkProxy.Models;
using System;
using System.Collections.Generic;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IAlarmManagerService
    {

        void AddAlarm(Alarm alarm);
        
        void ClearAlarm(Alarm alarm);
        
        void ClearAlarms();
        
        bool IsAlarming(Guid alarmId);
        
        IDictionary<Guid, Alarm> ActiveAlarms();
        
        IDictionary<string, Alarm> AlarmsByName();
    }
}
