/*
 * Outcome of a test: a success flag plus message and detail text.
 */
using System;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public interface ITestResult
    {
        Boolean IsSuccessful { get; }
        String Message();
        String Details();
    }
}
