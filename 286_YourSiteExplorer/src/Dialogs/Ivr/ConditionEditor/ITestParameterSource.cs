/*
 * Indexer that maps a parameter identifier to its value for a test run.
 */
using System;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public interface ITestParameterSource
    {
        Object this[Object parameterID] { get; set; }
    }
}
