/*
 * Declares one part of an NUnit test fixture and its relative folder path for reporting data.
 */
using NUnit.Framework;
using jaltaRen.Common;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {

        /// <summary>
        /// A relative path, so file APIs would resolve it against the current working directory.
        /// </summary>
        string TestFolder = @".\Multimedia\ReportingData";

        /// <summary>
        /// NUnit can build this fixture without arguments because it has a public parameterless
        /// constructor.
        /// </summary>
        public EmailScenarioTests()
        {
        }
    }
}
