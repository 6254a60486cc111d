using System.Data;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using DataRow = System.Data.DataRow;
using DataColumnCollection = System.Data.DataColumnCollection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture()]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {

        

    }
}
