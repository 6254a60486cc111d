using BAL.DataAnalysis;
using NUnit.Framework;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.UnitTests.Common;
using BAL.DataAnalysis.UnitTests2.MiTAIReports;
using System.Runtime.CompilerServices;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
