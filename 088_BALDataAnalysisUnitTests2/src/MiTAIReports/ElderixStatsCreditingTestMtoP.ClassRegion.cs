using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region ElderixStatsCreditingTestMtoP

    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }

    #endregion
}
