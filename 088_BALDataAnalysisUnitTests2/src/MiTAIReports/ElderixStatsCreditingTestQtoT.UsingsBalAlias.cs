using System.Dynamic;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using BAL = BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    
    }
}
