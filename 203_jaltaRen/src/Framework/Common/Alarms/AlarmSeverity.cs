/*
 * Serializable severities; values follow declaration order, so Minor (3) is numerically above High
 * (2).
 */
using System;

namespace jaltaRen.Framework.Common.Alarms
{
    [Serializable]
    public enum AlarmSeverity
    {
        Low,
        Medium,
        High,
        Minor,
        Information
    }
}
