using System.Data.SqlClient;
using jaltaRen.Framework.Common.Configeration;
using jaltaRen.Framework.Common.DataAccess;
using jaltaRen.Framework.ContactCenterManagement.Common;
using jaltaRen.Framework.ContactCenterManagement.BAL.DataAnalysis;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common.FunctionLogger;
using jaltaRen.Framework.Common.Exceptions;
using jaltaRen.Framework.Common.Helpers;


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
