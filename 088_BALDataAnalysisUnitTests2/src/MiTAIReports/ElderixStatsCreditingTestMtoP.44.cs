using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Contracts;
using jaltaRen.Framework.Common.Contracts;
using jaltaRen.Framework.ContactCenterManagement.Contracts;
using jaltaRen.Utility;
using System.ComponentModel.Design;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
