using Framework.Contracts.Data.Employee;
using Framework.DataAccess;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Crediting;
using jaltaRen.BAL.DataAnalysis.DAO;
using jaltaRen.BAL.DataAnalysis.MiTAIReports;
using jaltaRen.BAL.DataAnalysis.Utilities;
using jaltaRen.UnitTests.Common;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestItoL: ElderixStatsCreditingParent
    {
    }
}
