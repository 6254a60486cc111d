using BAL.DataAnalysis;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Tests (Q): MitAIReports.cs - to (T): MitAIReports.cs
    /// </summary>
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
