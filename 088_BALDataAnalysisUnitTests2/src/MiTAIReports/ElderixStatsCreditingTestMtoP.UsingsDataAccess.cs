using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using System.Dynamic;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

    }
}
