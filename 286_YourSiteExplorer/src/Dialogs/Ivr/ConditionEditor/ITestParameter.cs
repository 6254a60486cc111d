/*
 * A test input: a read-only identifier paired with a settable value.
 */
using System;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public interface ITestParameter
    {
        Object ID { get; }
        Object Value { get; set; }
    }
}
