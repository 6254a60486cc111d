using System.Dynamic;
using jaltaRen.BAL.DataAnalysis;

using NUnit.Framework;
using System.Collections.Concurrent;

using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
