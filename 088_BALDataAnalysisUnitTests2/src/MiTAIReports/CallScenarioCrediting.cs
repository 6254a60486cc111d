namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// The crediting scenarios' name: the fixtures label each assertion "CallScenarioCrediting.&lt;test&gt;"
    /// (some by <c>nameof</c> this class), whichever fixture class holds the test.
    /// </summary>
    internal static class CallScenarioCrediting
    {
    }
}
