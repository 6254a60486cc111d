/*
 * Gives the partial chat scenario test class a relative folder path, set at construction.
 */
namespace BAL.DataAnalysis.UnitTests2 {
    using NUnit.Framework;

    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        string TestFolder = @".\Multimedia\ChatReportingData";
        public ChatScenarioTests()
        {
        }

    }
}
