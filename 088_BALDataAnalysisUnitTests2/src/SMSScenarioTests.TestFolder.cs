/*
 * One part of an NUnit fixture for SMS scenarios, built on a shared base class and holding its
 * data folder path.
 */
using BAL.DataAnalysis.UnitTests;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// The path is relative, so it resolves against the working directory of the test process.
        /// </summary>
        string TestFolder = ".\\Multimedia\\SMSReportingData";
        public SMSScenarioTests()
        {
        }
    }
}
