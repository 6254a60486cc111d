using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using static jaltaRen.Utility;
using System.ComponentModel.Design;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
