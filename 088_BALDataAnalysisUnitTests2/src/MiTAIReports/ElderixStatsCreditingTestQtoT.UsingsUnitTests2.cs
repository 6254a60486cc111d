using NUnit.Framework;
using System.Dynamic;
using jaltaRen.UnitTests.Common;
using jaltaRen.Configuration;
using BAL.DataAnalysis;
using BAL.DataAnalysis.UnitTests2;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
