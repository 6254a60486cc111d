namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using BAL.DataAnalysis;
    using Framework.Common;
    using Framework.ContactCenterManagement;
    using Framework.Utilities.RequestResponseGenerator;
    using NUnit.Framework;
    using System.Dynamic;

    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT:ElderixStatsCreditingParent
    {
    }
}
