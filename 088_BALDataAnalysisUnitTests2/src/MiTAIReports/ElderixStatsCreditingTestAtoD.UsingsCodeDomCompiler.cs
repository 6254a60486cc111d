namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    using System.Dynamic;
    using BAL.DataAnalysis;
    using jaltaRen.BAL;

    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Framework.Common;
    using NUnit.Framework;
    using System.CodeDom.Compiler;
    using System.Data.SqlClient;
    using jaltaRen.BAL.DataAnalysis;

    /// <summary>
    /// Declares no tests of its own; NUnit runs the test methods inherited from
    /// ElderixStatsCreditingParent under this fixture.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent {
    }
}
