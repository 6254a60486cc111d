using System.Data;
using BAL.DataAnalysis;
using BAL.DataAnalysis.UnitTests;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2
{
    /// <summary>
    /// Declares no tests itself; NUnit runs only what this fixture inherits from
    /// MCCScenarioTestsBase.
    /// </summary>
    [NUnit.Framework.TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
    }
}
