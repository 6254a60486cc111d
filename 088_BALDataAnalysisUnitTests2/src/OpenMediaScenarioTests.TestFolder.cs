/*
 * Gives the partial OpenMediaScenarioTests class one relative folder path, shared by its other
 * parts.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// The verbatim string keeps backslashes literal, and the relative path resolves against
        /// the process's current directory.
        /// </summary>
        private string TestFolder = @".\Multimedia\OpenMediaReportingData";


    }

}
