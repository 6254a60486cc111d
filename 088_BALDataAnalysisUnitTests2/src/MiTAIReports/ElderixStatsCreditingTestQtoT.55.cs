using System.Dynamic;
using BAL.DataAnalysis.Calculators;
using BAL.DataAnalysis.Constants;
using BAL.DataAnalysis.KPICalculators;
using BAL.DataAnalysis.MiTAIReports;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.Helpers.CommonMethods;
using StatSetDetail = MinervaObjectStore_BLL.ContactCenterManagement.StatSetDetail;
using BAL = BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    
    }
}
