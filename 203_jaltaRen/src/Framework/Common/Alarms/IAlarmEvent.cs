/*
 * Describes a source that raises AlarmEventRaised with AlarmEventArgs.
 */
using System;

namespace jaltaRen.Framework.Common.Alarms
{
    public interface IAlarmEvent
    {
        event EventHandler<AlarmEventArgs> AlarmEventRaised;

        void RaiseAlarmEvent(AlarmEventArgs e); 
    }
}
