using jaltaRen.BAL;
using Microsoft.VisualBasic;
using System.Web;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using jaltaRen.Configuration;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using NUnit.Framework;
using jaltaRen.Framework.ContactCenterManagement;
using BAL.DataAnalysis.UnitTests2;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
    }
}
