using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// This is the test class for the DataAnalysis service report of the Elderix Stats Crediting
    /// </summary> 

    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
