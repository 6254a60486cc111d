using System.Dynamic;
using BAL.DataAnalysis.UnitTests2.JaltaRen.Processes.AnalysisJobAssistants;
using BAL.DataAnalysis.UnitTests2.JaltaRenFramework_Test;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.aIImp;
using jaltaRen.BAL.DataAnalysis.Utilities;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Contracts;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Enumerators;
using jaltaRen.Framework.ContactCenterManagement.EnumeratorsParser;
using BAL.DataAnalysis.UnitTests2.Helper;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP: ElderixStatsCreditingParent
    {
    }
}
