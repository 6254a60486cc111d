using BAL.DataAnalysis.ElderixAgentPollingDetailedReport;
using BAL.Framework.DB;
using Configuration;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.ContactCenterManagement.ElderixAgentState;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.DB;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
