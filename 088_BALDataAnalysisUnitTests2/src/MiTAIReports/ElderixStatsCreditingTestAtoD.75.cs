using System.Data.SqlClient;
using jaltaRen.Framework.Common.Configeration;
using jaltaRen.Framework.ContactCenterManagement.Common;
using jaltaRen.Framework.ContactCenterManagement.BAL.DataAnalysis;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common.FunctionLogger;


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
