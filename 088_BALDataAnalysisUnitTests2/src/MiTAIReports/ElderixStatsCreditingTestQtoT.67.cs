using BAL.DataAnalysis;
using NUnit.Framework;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

    }
}
