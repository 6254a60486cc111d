using BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using System.Dynamic;
using NUnit.Framework;
using Microsoft.CSharp.RuntimeBinder;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
