using System.Dynamic;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// MiTAIReports
    /// 
    /// Class that tests the MiTAI reports
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        
    }
}
