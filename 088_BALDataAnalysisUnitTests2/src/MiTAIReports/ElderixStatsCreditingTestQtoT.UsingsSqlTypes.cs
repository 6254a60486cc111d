namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using System.Data.SqlTypes;
    using System.Dynamic;

    using NUnit.Framework;

    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {


    }
}
