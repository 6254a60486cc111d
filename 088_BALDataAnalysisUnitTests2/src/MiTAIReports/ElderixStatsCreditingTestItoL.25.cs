using jaltaRen.BAL.DataAnalysis.Queries.Reference;
using jaltaRen.BAL.DataAnalysis.Queries.RawTables;
using jaltaRen.Framework.ContactCenterManagement.BAL.Entities;
using jaltaRen.Framework.ContactCenterManagement.BAL.Entities.Reference;
using NUnit.Framework;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
