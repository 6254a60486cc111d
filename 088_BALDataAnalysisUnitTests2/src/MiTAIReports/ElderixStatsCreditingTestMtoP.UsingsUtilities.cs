using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Utilities;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP: ElderixStatsCreditingParent
    {
    }
}
