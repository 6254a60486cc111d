namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using BAL.DataAnalysis;
    using NUnit.Framework;
    using System.Dynamic;

    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT:ElderixStatsCreditingParent
    {
    }
}
