/*
 * Contract for one alarm check, reporting its alert state and how alerting should be routed.
 */
using System;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IAlarmCheck
    {
        bool IsAlerting();
        string Classifier { get; }   
        Guid AlarmIdentifier { get; }
        bool AlertOnRemoteServer { get; }
        bool AlertAsync { get; }
    }
}
