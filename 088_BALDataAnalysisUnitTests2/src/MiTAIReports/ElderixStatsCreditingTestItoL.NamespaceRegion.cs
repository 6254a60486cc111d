namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region namespace -------------------------------------------------------------------------------------------------

    using System.Dynamic;
    using jaltaRen.UnitTests.Common;
    using NUnit.Framework;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.BAL.DataAnalysis;
    #endregion -------------------------------------------------------------------------------------------------

    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
