using System.Data.SqlClient;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;


using Microsoft.CSharp.RuntimeBinder;
using System.Dynamic;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Summary description for ElderixStatsCreditingTestAtoD.
    /// </summary>
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
