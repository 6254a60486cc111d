using NUnit.Framework;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
