using NUnit.Framework;

using JaltaRen.BAL.DataAnalysis.Dashboards.Elderix.Models;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
    }
}
