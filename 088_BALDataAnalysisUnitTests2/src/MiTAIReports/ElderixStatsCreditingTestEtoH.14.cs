using NUnit.Framework;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
    }
}
