using System;
using System.Dynamic;
using NUnit.Framework;
using static System.Console;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
