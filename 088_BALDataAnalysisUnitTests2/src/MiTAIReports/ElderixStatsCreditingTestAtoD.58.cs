using System.Dynamic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
