using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using System.Dynamic;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP: ElderixStatsCreditingParent
    {     
    }
}
