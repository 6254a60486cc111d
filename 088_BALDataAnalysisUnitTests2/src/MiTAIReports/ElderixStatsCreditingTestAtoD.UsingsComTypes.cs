using System.Data.SqlClient;
using System.Dynamic;
using System.Runtime.InteropServices.ComTypes;

using NUnit.Framework;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration;
using jaltaRen.BAL.DataAnalysis;



namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
