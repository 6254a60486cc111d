using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using jaltaRen.UnitTests.Common;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
   [TestFixture]
   internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
   {
   }
}
