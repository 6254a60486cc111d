/*
 * Raises and clears alarms by id and classifier, either generally or scoped to a media server id;
 * the raise methods take optional details that default to null.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;

namespace Elderix.Routing.Common
{
    public interface IAlarmProvider
    {
        void ClearAlarm(Guid alarmId, string classifier);
        void ClearMediaServerAlarm(Guid alarmId, Guid mediaServerId, string classifier);
        void RaiseAlarm(Guid alarmId, string classifier, string additionalDetails = null);
        void RaiseMediaServerAlarm(Guid alarmId, Guid mediaServerId, string classifier, string additionalDetails = null);
    }
}
