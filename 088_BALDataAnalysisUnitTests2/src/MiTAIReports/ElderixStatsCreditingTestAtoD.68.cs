using NUnit.Framework;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
