/*
 * Supplies default test parameters and runs a test against values looked up by parameter ID.
 */
using System.Collections.Generic;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public interface ITestable
    {
        IList<ITestParameter> DefaultTestParameters();
        ITestResult RunTest(ITestParameterSource parameters);
    }
}
