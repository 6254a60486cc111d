using AutomatedTestModule;
using BAL.DataAnalysis;
using System.Dynamic;
using System.Data.SqlClient;
using NUnit.Framework;
using ContactCenterManagement; 
using jaltaRen.Configuration;
using BAL.DataAnalysis.UnitTests2.MiTAIReports.ElderixStatsCrediting;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Declares no tests of its own; NUnit runs the test methods inherited from
    /// ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
