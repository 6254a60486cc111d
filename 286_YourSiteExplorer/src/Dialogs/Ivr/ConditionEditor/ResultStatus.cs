/*
 * Flags, so Errors and Warnings can combine; the value 3 means both.
 */
using System;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    [Flags]
    public enum ResultStatus
    {
        None = 0,
        Errors = 1,
        Warnings = 2,
    }
}
