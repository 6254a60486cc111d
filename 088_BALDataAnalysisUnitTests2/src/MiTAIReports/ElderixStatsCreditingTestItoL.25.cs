using NUnit.Framework;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
