using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System.CodeDom;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
