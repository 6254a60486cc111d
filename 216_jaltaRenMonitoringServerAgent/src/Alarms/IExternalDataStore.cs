using System;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    /// <summary>
    /// Lets code outside the evaluator report a check's alert state for an alarm.
    /// </summary>
    public interface IExternalDataStore
    {   
        /// <param name="id">The id of the alarm that this check is attached to</param>
        /// <param name="classifier">The classifier being checked in the alarm</param>
        /// <param name="value">A boolean value indicating if the check is in alert state.</param>
        void SetValue(Guid id, string classifier, bool value);
    }
}
