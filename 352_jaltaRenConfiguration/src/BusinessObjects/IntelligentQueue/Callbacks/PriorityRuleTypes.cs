/*
 * Kinds of callback priority rule, numbered 0 to 5 and bound to a LocalizedEnumConverter; the
 * default is CallerPreferredDateTime.
 */
using System.ComponentModel;
using Csla;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    [TypeConverter(typeof(LocalizedEnumConverter<PriorityRuleTypes>))]
    public enum PriorityRuleTypes
    {
        CallerPreferredDateTime,
        MaintainPositionInQueue,
        QueuePriority,
        TimeInSystem,
        CallbackSubmittedTime,
        PriorityLevel,
    }
}
